using System;
using Startron.MazeBase;
using Xunit;

namespace Startron.Tests
{
    /// <summary>
    /// Maze Base's maps as a new game in the bar's arcade (Space Dock 1, system 0) builds them.
    /// </summary>
    public class MazeBaseTests : IDisposable
    {
        public MazeBaseTests()
        {
            if (GameState.mode != GameState.Mode.Playing || GameState.systems == null)
            {
                GameState.cosmosName = "maze-cosmos";
                TestGame.NewCosmos();
                ProgramState.savingTick = 0;
                TestGame.Press(i => i.pKey = true);
            }
            GameState.transitionCinematics = false;
            GameState.location = 2;
            GameState.inSystem = 0;
            GameState.inEntity = 1;
            GameState.perspective = 5;
            GameState.room = 1;
            GameState.conversation = null;
            GameState.captainsLogOpen = false;
            GameState.transmissionsOpen = false;
        }

        public void Dispose()
        {
            TestGame.Press(i => i.lKey = true);
        }

        /// <summary>
        /// Every new level-0 map holds all its points where they can be picked up: none on the
        /// start cell, which is cleared, and none under the enemy beside the goal.
        /// </summary>
        [Fact]
        public void NewMapsHoldEveryPointOfTheLevel()
        {
            TestGame.Press(i => i.aKey = true);
            Assert.Equal(11, GameState.room);
            for (int n = 0; n < 300; n++)
            {
                MazeBaseGameState.state = MazeBaseConstant.STATE_MENU;
                TestGame.Press(i => i.nKey = true);
                int points = 0;
                foreach (byte tile in MazeBaseGameState.tiles)
                {
                    if (tile == MazeBaseConstant.ITEM) { points++; }
                }
                Assert.Equal(MazeBaseConstant.POINTS_PER_LEVEL[0], points);
            }
        }
    }
}
