/*
 * Builds small layouts into the map of a generated planet and lets the game's own tick run them.
 * Each cell has an upper value at (x, y) and a lower value at (x, y + h), half the map's height
 * further down, and the tests write both. The constructor generates and plays a cosmos only once
 * and keeps the chosen body in static fields. Before each test it clears the same area and empties
 * the body's storage. Supply runs the supply ticks that hand out workers and power, and then
 * frames run production until the expected tile appears.
 */
using System;
using Xunit;

namespace Startron.Tests
{
    /// <summary>
    /// The surface economy: workers, power, production, conveyors, yards and superstructures,
    /// built into a generated planet's map and run by the game's own tick.
    /// </summary>
    public class SurfaceTests
    {
        /// <summary>
        /// Static, so it survives xUnit's new instance per test; it stays null until the first test
        /// has generated a cosmos.
        /// </summary>
        static Entity body;
        /// <summary>
        /// Offset from a cell's upper value to its lower value.
        /// </summary>
        static int h;

        public SurfaceTests()
        {
            if (body == null)
            {
                TestGame.NewCosmos();
                TestGame.Press(i => i.pKey = true);
            }
            GameState.mode = GameState.Mode.Playing;
            GameState.perspective = 0;
            GameState.location = 2;
            GameState.supplyTicks = 0;
            // A planet other than Cattus Prime, in a system with a sun.
            for (int s = 1; s < GameState.systems.Length; s++)
            {
                // System 0 is skipped; the first later system that has a type 3 entity and a sun
                // is chosen.
                Startron.System system = GameState.systems[s];
                int e = system == null ? -1 : Array.FindIndex(system.entities, x => x != null && x.type == 3);
                if (e >= 0 && GameUtil.SystemHasSun(system))
                {
                    GameState.inSystem = s;
                    GameState.inEntity = e;
                    body = system.entities[e];
                    break;
                }
            }
            h = body.height / 2;
            body.storage = new short[30, 2];
            for (int x = 30; x < 100; x++)
            {
                for (int y = 10; y < 50; y++)
                {
                    // Clears x 30–99 and y 10–49: 99 in the upper layer and 15 in the lower, the
                    // value later checks read as a cell with nothing on it.
                    body.map[x, y] = 99;
                    body.map[x, y + h] = 15;
                }
            }
        }

        /// <summary>
        /// An occupied dwelling west over a road and an explosion chamber east over a conduit.
        /// </summary>
        static void Staff(int x, int y)
        {
            // Placed around a building at (x, y), so it gets both workers and power.
            body.map[x - 2, y + h] = 121;
            body.map[x - 1, y] = 192;
            body.map[x + 2, y + h] = 111;
            body.map[x + 1, y] = 196;
        }

        static void Supply()
        {
            // Eight supply ticks, waiting at most 5 seconds for them to run down to 0.
            GameState.supplyTicks = 8;
            TestGame.FramesUntil(() => GameState.supplyTicks == 0, 5);
        }

        [Fact]
        public void AMineWithADwellingAndAnAbsorberJoinedByRoadAndConduitProducesNorthAndSetsItsFlag()
        {
            body.map[50, 30 + h] = 121;
            body.map[51, 30] = 192; body.map[52, 30] = 192; body.map[53, 30] = 192;
            body.map[54, 30] = 5; body.map[54, 30 + h] = 105;
            body.map[54, 31] = 196; body.map[54, 32] = 196; body.map[54, 33 + h] = 110;
            Supply();

            // The mine's output appears one row north, in the lower layer.
            TestGame.FramesUntil(() => body.map[54, 29 + h] == 5 && GameState.poweredMineFlag, 5);
        }

        [Fact]
        public void WorkersAndPowerFallOffWithDistanceAndAMineShortOfEitherStandsStill()
        {
            body.map[40, 20 + h] = 121;
            for (int x = 41; x <= 45; x++) { body.map[x, 20] = 192; body.map[x, 22] = 184; body.map[x, 24] = 196; body.map[x, 26] = 196; }
            body.map[40, 22 + h] = 121;
            body.map[40, 24 + h] = 110;
            body.map[40, 26 + h] = 111;
            // A dwelling not yet supplied gives no workers.
            body.map[40, 28 + h] = 103; body.map[41, 28] = 192;
            body.map[46, 20 + h] = 105; body.map[46, 20] = 5; body.map[46, 21] = 196; body.map[47, 21 + h] = 111;
            Supply();

            // A road next to a supplied dwelling counts down by one per tile from 195 and stops at
            // 192; with 184 beside a dwelling it runs 191 to 187.
            Assert.Equal(new byte[] { 195, 194, 193, 192, 192 }, Row(20));
            Assert.Equal(new byte[] { 191, 190, 189, 188, 187 }, Row(22));
            // A conduit from an absorber runs 200 to 196, and one from an explosion chamber runs
            // 203 to 199.
            Assert.Equal(new byte[] { 200, 199, 198, 197, 196 }, Row(24));
            Assert.Equal(new byte[] { 203, 202, 201, 200, 199 }, Row(26));
            // The dwelling still at 103 has not been supplied, so its road stays 192.
            Assert.Equal(192, body.map[41, 28]);
            // Waits over two seconds of real time, so the mine has its chance to produce.
            global::System.Threading.Thread.Sleep(2100);
            TestGame.Frame(new Input());
            // The mine at the end of row 20 has no workers on its road, so nothing appears north
            // of it and the flag stays false.
            Assert.Equal(15, body.map[46, 19 + h]);
            Assert.False(GameState.poweredMineFlag);
        }

        [Fact]
        public void AnAbsorberGivesNoPowerWithoutASun()
        {
            Startron.System system = GameUtil.GetCurrentSystem();
            byte type = system.type;
            // Type 1 makes the system sunless; the type is restored straight after Supply.
            system.type = 1;
            body.map[40, 20 + h] = 110; body.map[41, 20] = 196;
            Supply();
            system.type = type;

            Assert.Equal(196, body.map[41, 20]);
        }

        static byte[] Row(int y)
        {
            byte[] row = new byte[5];
            // The five upper values from x 41 to 45 on row y.
            for (int i = 0; i < 5; i++) { row[i] = body.map[41 + i, y]; }
            return row;
        }

        [Fact]
        public void AConveyorCarriesAResourceIntoAPoweredYardAndAllYardsShareOneStore()
        {
            Staff(50, 30);
            body.map[50, 30 + h] = 109;
            // Two conveyors carry resource 5 north into the yard at 50, 30.
            body.map[50, 32] = 112; body.map[50, 31] = 112; body.map[50, 32 + h] = 5;
            Staff(70, 30);
            body.map[70, 30 + h] = 109;
            body.map[70, 31] = 112; body.map[70, 31 + h] = 36;
            Supply();

            // Each yard receives a different resource, and both arrive in the one body.storage.
            TestGame.FramesUntil(() => InventoryUtil.GetAmount(body.storage, 5) == 1 && InventoryUtil.GetAmount(body.storage, 36) == 1, 5);
            Assert.Equal(15, body.map[50, 32 + h]);
            Assert.True(GameState.poweredYardFlag);
        }

        [Fact]
        public void ResourcesMovedIntoSpaceAreLostAndOnesFacingAnUnpoweredYardWait()
        {
            // The conveyor moves resource 5 east onto 0, so it is lost and both cells end at 15.
            body.map[60, 30] = 113; body.map[61, 30] = 0; body.map[60, 30 + h] = 5;
            // This conveyor faces a yard with no staff, so resource 6 stays where it is and is not
            // stored.
            body.map[60, 34] = 113; body.map[61, 34 + h] = 109; body.map[60, 34 + h] = 6;
            TestGame.FramesUntil(() => body.map[60, 30 + h] != 5, 3);
            Assert.Equal(15, body.map[60, 30 + h]);
            Assert.Equal(15, body.map[61, 30 + h]);
            Assert.Equal(6, body.map[60, 34 + h]);
            Assert.Equal(0, InventoryUtil.GetAmount(body.storage, 6));
        }

        [Fact]
        public void ASplitterTakesTurnsAndWithAControllerSortsWhatLiesOnIt()
        {
            body.map[50, 30] = 116; body.map[50, 30 + h] = 5;
            // The splitter sends its first resource north and changes to 118; the next goes south
            // and it changes back to 116.
            TestGame.FramesUntil(() => body.map[50, 29 + h] == 5, 3);
            Assert.Equal(118, body.map[50, 30]);
            body.map[50, 30 + h] = 6;
            TestGame.FramesUntil(() => body.map[50, 31 + h] == 6, 3);
            Assert.Equal(116, body.map[50, 30]);

            // The controller under the splitter holds resource 9: another resource goes west, and
            // resource 9 goes east.
            body.map[70, 30] = 117; body.map[70, 31] = 120; body.map[70, 31 + h] = 9;
            body.map[70, 30 + h] = 5;
            TestGame.FramesUntil(() => body.map[69, 30 + h] == 5, 3);
            body.map[70, 30 + h] = 9;
            TestGame.FramesUntil(() => body.map[71, 30 + h] == 9, 3);
            Assert.Equal(117, body.map[70, 30]);
        }

        [Fact]
        public void TheRefineryAndFactoryMakeWhatTheProductionPagesSay()
        {
            Staff(50, 30);
            body.map[50, 30 + h] = 107;
            body.map[50, 31] = 112; body.map[50, 31 + h] = 5;
            Staff(70, 30);
            body.map[70, 30 + h] = 108;
            body.map[70, 31] = 112; body.map[70, 31 + h] = 36;
            Staff(50, 40);
            body.map[50, 40 + h] = 107;
            body.map[50, 41] = 112; body.map[50, 41 + h] = 12;
            body.map[50, 39 + h] = 38;
            Supply();

            // Resource 5 is refined to 36, 36 is made into 132, and 12 with 38 north of it becomes
            // 64.
            TestGame.FramesUntil(() => body.map[50, 29 + h] == 36 && body.map[70, 29 + h] == 132 && body.map[50, 39 + h] == 64, 5);
            Assert.True(GameState.poweredRefineryFlag);
        }

        [Fact]
        public void ARefineryBuiltOnTheBodyBringsStory6()
        {
            // One frame with a refinery on the body moves the story from 4 to 5.
            GameState.storyPoint = 4;
            body.map[50, 30 + h] = 107;
            TestGame.Frame(new Input());
            Assert.Equal(5, GameState.storyPoint);
            Assert.Equal(ProgramState.text.GetText("story6"), GameState.transmissions[GameState.transmissions.Count - 1].text);
        }

        [Fact]
        public void AShipFactoryBuiltAsDrawnBecomesItsTile()
        {
            // 108 at the corners, 95 on the edges and 109 in the centre; after supply the centre
            // becomes 214.
            body.map[50, 30 + h] = 108; body.map[51, 30 + h] = 95; body.map[52, 30 + h] = 108;
            body.map[50, 31 + h] = 95; body.map[51, 31 + h] = 109; body.map[52, 31 + h] = 95;
            body.map[50, 32 + h] = 108; body.map[51, 32 + h] = 95; body.map[52, 32 + h] = 108;
            Supply();

            Assert.Equal(214, body.map[51, 31 + h]);
        }
    }
}
