/*
 * xUnit tests that play the bar's three arcade games by sending key presses and frames through
 * TestGame, then reading the shared static game state. Each test gets a fresh cosmos and the
 * player placed in the bar. The helpers chain together: Open enters a game, SpacejackRound and
 * MazeWithAhead build on it, and Ahead and Settle edit the maze between moves. Between presses the
 * tests write fields such as rocks, hands or tiles directly, so each case is fixed rather than
 * random. Because the state is static, each write must land before the frame that reads it.
 */
using System;
using Startron.MazeBase;
using Startron.RockBlaster;
using Startron.Spacejack;
using Xunit;

namespace Startron.Tests
{
    /// <summary>
    /// The bar's arcade at Space Dock 1 (system 0): Rock Blaster (room 7), Spacejack (room 9) and
    /// Maze Base (room 11), opened and played with the keys a player presses.
    /// </summary>
    public class ArcadeTests : IDisposable
    {
        public ArcadeTests()
        {
            // A new cosmos for every test, then the player is placed in room 1 of system 0 with
            // 100 chits. The Spacejack asserts count from those 100: for example 100 → 97 after a
            // 3-chit bet → 109 after a pot of 12.
            TestGame.PlayNewCosmos("arcade-cosmos");
            GameState.transitionCinematics = false;
            GameState.location = 2;
            GameState.inSystem = 0;
            GameState.perspective = 5;
            GameState.room = 1;
            GameState.storyPoint = 1;
            GameState.chits = 100;
            GameState.conversation = null;
            GameState.captainsLogOpen = false;
            GameState.transmissionsOpen = false;
        }

        /// <summary>
        /// Leaves the game for the bar as a player does, which gives the maze's 3D view back to
        /// the station.
        /// </summary>
        public void Dispose()
        {
            TestGame.Press(i => i.lKey = true);
        }

        /// <summary>
        /// Opens a bar game with its key; the bar's entity number picks Rock Blaster (0) or Maze
        /// Base (1) for A.
        /// </summary>
        static void Open(byte entity, Action<Input> key, byte room)
        {
            // inEntity has to be set before the press, because the same key opens a different game
            // depending on it. The room assert stops the test at once if the wrong game opened.
            GameState.inEntity = entity;
            TestGame.Press(key);
            Assert.Equal(room, GameState.room);
        }

        [Fact]
        public void RockBlasterShotBreaksARockAndScores()
        {
            Open(0, i => i.aKey = true, 7);
            // The first Space starts a round. Only after it does the test check alive and replace
            // rocks[0], so the round's setup cannot overwrite the planted rock.
            TestGame.Press(i => i.spaceKey = true);
            Assert.True(RockBlasterGameState.alive);
            // A rock with health 6 placed where the ship's shot hits it. The test expects the
            // first hit to take it to 5 and score 100, and a second hit to add 10, for 110.
            Rock rock = new Rock(40, 8, 0, 0, 6);
            RockBlasterGameState.rocks[0] = rock;
            TestGame.Press(i => i.spaceKey = true);
            // Waits for the shot to reach the rock. The asserts after it then see exactly one hit.
            TestGame.FramesUntil(() => RockBlasterGameState.points > 0, 2);

            Assert.Equal(100, RockBlasterGameState.points);
            Assert.Equal(5, rock.health);
            TestGame.Press(i => i.spaceKey = true);
            TestGame.FramesUntil(() => RockBlasterGameState.points > 100, 2);
            Assert.Equal(110, RockBlasterGameState.points);
            // The score line must show the new total directly after the localised "score" text.
            Assert.Contains(ProgramState.text.GetText("score") + "110", TestGame.ScreenText());
            TestGame.Press(i => i.lKey = true);
            Assert.Equal(1, GameState.room);
        }

        [Fact]
        public void RockBlasterCrashEndsTheGameAndKeepsTheHighScore()
        {
            // Resets the high score to its starting value, so that 2000 is the only higher score
            // this test makes.
            GameState.rockBlasterHighScore = RockBlasterConstant.ROCK_BLASTER_START_HIGH_SCORE;
            Open(0, i => i.aKey = true, 7);
            TestGame.Press(i => i.spaceKey = true);
            // Left from the starting position is expected to put the ship at x 39, facing
            // direction 3. The crash rock at (44, 21) is placed against that position.
            TestGame.Press(i => i.leftKey = true);
            Assert.Equal(39, RockBlasterGameState.shipX);
            Assert.Equal(3, RockBlasterGameState.shipDirection);
            RockBlasterGameState.points = 2000;
            RockBlasterGameState.rocks[0] = new Rock(44, 21, 0, 0, 8);
            // One empty frame is enough for the collision: the round ends and 2000 becomes the
            // high score.
            TestGame.Frame(new Input());

            Assert.False(RockBlasterGameState.alive);
            Assert.Equal(2000, GameState.rockBlasterHighScore);
            Assert.Contains(ProgramState.text.GetText("gameOver"), TestGame.ScreenText());
            // Space starts a new round. Crashing it with only 10 points must leave the high score
            // at 2000, because a lower score never replaces it.
            TestGame.Press(i => i.spaceKey = true);
            RockBlasterGameState.points = 10;
            RockBlasterGameState.rocks[0] = new Rock(40, 20, 0, 0, 2);
            TestGame.Frame(new Input());
            Assert.Equal(2000, GameState.rockBlasterHighScore);
        }

        /// <summary>
        /// Always returns five slots. Those after the faces given stay null, and every card is
        /// built face-up with zeroed placement fields.
        /// </summary>
        static Card[] Hand(params byte[] faces)
        {
            Card[] hand = new Card[5];
            for (int n = 0; n < faces.Length; n++) { hand[n] = new Card(faces[n], false, 0, 0, 0, 0, false); }
            return hand;
        }

        /// <summary>
        /// Opens Spacejack and deals, then gives the player the cards named and the others 17, 18
        /// and 18, so they draw no more and only call.
        /// </summary>
        static void SpacejackRound(params byte[] playerCards)
        {
            // Entity 1 with P opens Spacejack in room 9, and D deals until mode 2. The hands are
            // overwritten after the deal, so the dealt cards are discarded. playerBottomLastCard
            // is the card count, so a further draw lands in slot 2 of a two-card hand.
            Open(1, i => i.pKey = true, 9);
            TestGame.Press(i => i.dKey = true);
            TestGame.FramesUntil(() => SpacejackGameState.mode == 2, 5);
            SpacejackGameState.playerBottomHand = Hand(playerCards);
            SpacejackGameState.playerBottomLastCard = playerCards.Length;
            // Fixed totals for the others: king + 7 = 17, king + 8 = 18, queen + 8 = 18.
            SpacejackGameState.playerLeftHand = Hand(MiniGameConstant.CLUBS_KING, MiniGameConstant.CLUBS_7);
            SpacejackGameState.playerTopHand = Hand(MiniGameConstant.SPADES_KING, MiniGameConstant.SPADES_8);
            SpacejackGameState.playerRightHand = Hand(MiniGameConstant.DIAMONDS_QUEEN, MiniGameConstant.DIAMONDS_8);
        }

        static void UntilYourBet()
        {
            // Waits for mode 4 with playerBetting 0, meaning the bottom seat (the player's) is to
            // bet.
            TestGame.FramesUntil(() => SpacejackGameState.mode == 4 && SpacejackGameState.playerBetting == 0, 5);
        }

        [Fact]
        public void SpacejackRoundPaysTheWinnerThePot()
        {
            // Ace + king = 21, which beats 17, 18 and 18. From mode 2, B leads into the betting.
            SpacejackRound(MiniGameConstant.HEARTS_ACE, MiniGameConstant.HEARTS_KING);
            TestGame.Press(i => i.bKey = true);
            UntilYourBet();
            // Two Up presses then P stake 3 chits, since chits go 100 → 97. The pot of 12 is then
            // paid in full: 97 + 12 = 109.
            TestGame.Press(i => i.upKey = true);
            TestGame.Press(i => i.upKey = true);
            TestGame.Press(i => i.pKey = true);
            Assert.Equal(97, GameState.chits);
            TestGame.FramesUntil(() => SpacejackGameState.mode == 5, 5);

            Assert.Equal(0, SpacejackGameState.playerWon);
            Assert.Equal(12, SpacejackGameState.pot);
            Assert.Equal(109, GameState.chits);
            Assert.Contains(ProgramState.text.GetText("youWin"), TestGame.ScreenText());
            // P after the result returns Spacejack to mode 0, and L leaves for room 1.
            TestGame.Press(i => i.pKey = true);
            Assert.Equal(0, SpacejackGameState.mode);
            TestGame.Press(i => i.lKey = true);
            Assert.Equal(1, GameState.room);
        }

        [Fact]
        public void SpacejackFoldLosesTheChitsAlreadyBet()
        {
            SpacejackRound(MiniGameConstant.HEARTS_10, MiniGameConstant.HEARTS_9);
            TestGame.Press(i => i.bKey = true);
            UntilYourBet();
            // Calls at the table's opening bet, which costs 1 chit, given the 99 at the end.
            TestGame.Press(i => i.pKey = true);
            // The left player raises to 5, so the turn comes back round.
            SpacejackGameState.playerLeftBet = 5;
            SpacejackGameState.lastHighestBet = 5;
            UntilYourBet();
            // To meet the raise to 5 the player owes 5 − 1 = 4.
            Assert.Equal(4, SpacejackProcessing.stake);
            // Folding loses only the 1 chit already bet (100 → 99), and seat 2 is expected to win.
            TestGame.Press(i => i.fKey = true);
            TestGame.FramesUntil(() => SpacejackGameState.mode == 5, 5);

            Assert.True(SpacejackGameState.playerBottomFold);
            Assert.Equal(99, GameState.chits);
            Assert.Equal(2, SpacejackGameState.playerWon);
        }

        [Fact]
        public void SpacejackAceCountsOneOrElevenAndABustHandFolds()
        {
            // Ace + 9 + 9: the ace as 11 would make 29, so it counts as 1, giving 19. That beats
            // 18, so seat 0 wins. The one empty frame checks that mode stays 2 until the player
            // acts.
            SpacejackRound(MiniGameConstant.HEARTS_ACE, MiniGameConstant.HEARTS_9, MiniGameConstant.CLUBS_9);
            TestGame.Frame(new Input());
            Assert.Equal(2, SpacejackGameState.mode);
            TestGame.Press(i => i.bKey = true);
            UntilYourBet();
            TestGame.Press(i => i.pKey = true);
            TestGame.FramesUntil(() => SpacejackGameState.mode == 5, 5);
            Assert.Equal(0, SpacejackGameState.playerWon);

            // Marks every card except HEARTS_5 as in play, so D must draw that card into slot 2.
            // King + queen + 5 = 25, which is over 21: mode 3, then the hand folds and seat 2
            // wins.
            SpacejackRound(MiniGameConstant.HEARTS_KING, MiniGameConstant.HEARTS_QUEEN);
            SpacejackGameState.cardsInPlay = new bool[MiniGameConstant.CARDS_IN_DECK];
            for (int n = 0; n < MiniGameConstant.CARDS_IN_DECK; n++) { SpacejackGameState.cardsInPlay[n] = n != MiniGameConstant.HEARTS_5; }
            TestGame.Press(i => i.dKey = true);
            Assert.Equal(MiniGameConstant.HEARTS_5, SpacejackGameState.playerBottomHand[2].face);
            Assert.Equal(3, SpacejackGameState.mode);
            TestGame.FramesUntil(() => SpacejackGameState.mode == 5, 5);
            Assert.True(SpacejackGameState.playerBottomFold);
            Assert.Equal(2, SpacejackGameState.playerWon);
        }

        /// <summary>
        /// Opens Maze Base, starts a new game facing +Z, and puts the tile given in front.
        /// </summary>
        static void MazeWithAhead(byte tile)
        {
            // Entity 1 with A opens Maze Base in room 11, and N starts a game. Setting direction
            // and camAngle to 0 makes positionZ + 1 the cell in front, which is the cell Ahead
            // writes.
            Open(1, i => i.aKey = true, 11);
            TestGame.Press(i => i.nKey = true);
            Assert.Equal(MazeBaseConstant.STATE_GAME, MazeBaseGameState.state);
            MazeBaseGameState.direction = 0;
            MazeBaseGameState.camAngle = 0;
            Ahead(tile);
        }

        static void Ahead(byte tile)
        {
            // Recalculates the geometry after every tile change, so the view is built from the
            // edited grid.
            MazeBaseGameState.tiles[MazeBaseGameState.positionX, MazeBaseGameState.positionZ + 1] = tile;
            MazeBaseGenerationUtil.CalculateGeometry();
        }

        static void Settle()
        {
            // Waits until the camera's Z reaches 4 × positionZ × wallSize, the world position of
            // the current cell (positionZ 5 with wallSize 2 gives 40). The next tile edit and key
            // press then start with the camera at rest.
            TestGame.FramesUntil(() => ProgramUtil.IsSimilar(GameState.cam3DZ, 4.0 * MazeBaseGameState.positionZ * MazeBaseGameState.wallSize), 5);
        }

        [Fact]
        public void MazeStepCollectsPointsAndAWallBlocksIt()
        {
            MazeWithAhead(MazeBaseConstant.ITEM);
            int z = MazeBaseGameState.positionZ;
            // Stepping onto ITEM moves one cell and scores 1. Later, a WALL_TILE in front leaves
            // positionZ unchanged.
            TestGame.Press(i => i.upKey = true);
            Assert.Equal(z + 1, MazeBaseGameState.positionZ);
            Assert.Equal(1, MazeBaseGameState.points);
            Settle();

            Ahead(MazeBaseConstant.WALL_TILE);
            TestGame.Press(i => i.upKey = true);
            Assert.Equal(z + 1, MazeBaseGameState.positionZ);
            TestGame.Press(i => i.lKey = true);
            Assert.Equal(1, GameState.room);
            // Leaving the game is expected to restore the 3D screen width to the program's width.
            Assert.Equal(ProgramState.screenWidth, Graphics3DUtil.screenWidth);
        }

        /// <summary>
        /// The maze's timers step every 2 and 5 ms while frames come each 16 ms at the most, so a
        /// frame takes every step that has passed: a quarter turn (90 steps), the sword (20) and
        /// the hurt vignette (25) end within a dozen frames, not a step a frame.
        /// </summary>
        [Fact]
        public void MazeTurnSwordAndVignetteKeepTheirPaceAtTheFrameRate()
        {
            MazeWithAhead(MazeBaseConstant.EMPTY_TILE);
            int frames = 0;
            TestGame.Press(i => i.rightKey = true);
            // The predicate increments frames on each check, so frames counts the frames waited. A
            // quarter turn must reach camAngle 90 within 15 of them.
            TestGame.FramesUntil(() => ++frames > 0 && MazeBaseGameState.camAngle == 90, 5);
            Assert.InRange(frames, 1, 15);

            MazeBaseGameState.direction = 0;
            MazeBaseGameState.camAngle = 0;
            // Space against an attacking enemy is expected to cost 1 health, leaving 9. The sword
            // and the vignette must then both return to 0 within 12 frames.
            Ahead(MazeBaseConstant.TILE_BADDY_ATTACK);
            TestGame.Press(i => i.spaceKey = true);
            Assert.Equal(9, MazeBaseGameState.health);
            frames = 0;
            TestGame.FramesUntil(() => ++frames > 0 && MazeBaseGameState.swordPosition == 0 && MazeBaseGameState.vignetteTicks == 0, 5);
            Assert.InRange(frames, 1, 12);
        }

        [Fact]
        public void MazeKeyOpensADoorThatStaysShutWithout()
        {
            MazeWithAhead(MazeBaseConstant.DOOR);
            // Without a key the door stays shut and the mazeBaseKey message shows.
            TestGame.Press(i => i.spaceKey = true);
            Assert.Equal(MazeBaseConstant.DOOR, MazeBaseGameState.tiles[MazeBaseGameState.positionX, MazeBaseGameState.positionZ + 1]);
            Assert.Equal(ProgramState.text.GetText("mazeBaseKey"), ProgramState.message);

            Ahead(MazeBaseConstant.KEY);
            // Walking onto KEY gives 1 key. Space at a door then spends it, turns the tile into
            // TILE_OPEN_DOOR, and lets Up walk through.
            TestGame.Press(i => i.upKey = true);
            Assert.Equal(1, MazeBaseGameState.keys);
            Settle();
            Ahead(MazeBaseConstant.DOOR);
            TestGame.Press(i => i.spaceKey = true);
            Assert.Equal(MazeBaseConstant.TILE_OPEN_DOOR, MazeBaseGameState.tiles[MazeBaseGameState.positionX, MazeBaseGameState.positionZ + 1]);
            Assert.Equal(0, MazeBaseGameState.keys);
            int z = MazeBaseGameState.positionZ;
            TestGame.Press(i => i.upKey = true);
            Assert.Equal(z + 1, MazeBaseGameState.positionZ);
        }

        [Fact]
        public void MazeGoalGoesToTheNextLevelAndAfterTheLastWins()
        {
            MazeWithAhead(MazeBaseConstant.EXIT);
            // Space at EXIT moves to level 1 and restarts the player at halfMapSize.
            TestGame.Press(i => i.spaceKey = true);
            Assert.Equal(1, MazeBaseGameState.level);
            Assert.Equal(MazeBaseGameState.halfMapSize, MazeBaseGameState.positionZ);

            // Sets level 4 so the next exit is past the last level: the state becomes STATE_WIN
            // and the win text shows. B then returns to STATE_MENU.
            MazeBaseGameState.level = 4;
            Ahead(MazeBaseConstant.EXIT);
            TestGame.Press(i => i.spaceKey = true);
            Assert.Equal(MazeBaseConstant.STATE_WIN, MazeBaseGameState.state);
            Assert.Contains(ProgramState.text.GetText("mazeBaseAliensSaved"), TestGame.ScreenText());
            TestGame.Press(i => i.bKey = true);
            Assert.Equal(MazeBaseConstant.STATE_MENU, MazeBaseGameState.state);
        }

        /// <summary>
        /// Every new level-0 map holds all its points where they can be picked up: none on the
        /// start cell, which is cleared, and none under the enemy beside the goal.
        /// </summary>
        [Fact]
        public void NewMapsHoldEveryPointOfTheLevel()
        {
            Open(1, i => i.aKey = true, 11);
            // 300 new maps, each counted for ITEM tiles against POINTS_PER_LEVEL[0]. state is
            // forced back to STATE_MENU before each N, so every press starts a new map.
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
