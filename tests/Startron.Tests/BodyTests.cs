/*
 * xUnit tests that drive the player's view of a planet or moon's surface with key presses. They
 * check cursor movement, building, deconstruction, beaming up, mining, pumps, docking and the
 * surface tools. One generated cosmos is cached in a static field and reused across test
 * instances. Stand picks a body and Cell writes its map, so each case is set up exactly before the
 * key press. Tests that change shared entities or system types put them back, because the next
 * test reuses the same cosmos.
 */
using System;
using Xunit;

namespace Startron.Tests
{
    /// <summary>
    /// The viewscreen on a body: moving, building and the surface's tools, played with the keys on
    /// a generated cosmos.
    /// </summary>
    public class BodyTests
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so the cosmos is kept in a static field to
        /// generate it only once.
        /// </summary>
        static System[] cosmos;

        public BodyTests()
        {
            // The value is discarded; the read only touches TestGame.game before GameState is
            // used.
            _ = TestGame.game;
            // Regenerates when nothing is cached yet, or when GameState.systems is no longer the
            // cached array, for example after a test loads a save.
            if (cosmos == null || GameState.systems != cosmos)
            {
                GameState.cosmosName = "body-cosmos";
                TestGame.NewCosmos();
                cosmos = GameState.systems;
            }
            GameState.mode = GameState.Mode.Playing;
            GameState.transitionCinematics = false;
            GameState.captainsLogOpen = false;
            GameState.transmissionsOpen = false;
            GameState.perspective = 0;
            GameState.location = 2;
            // Every test starts with the cursor at x −10. Cell and several asserts (−9 after
            // Right, −10 when a key does not move it) count from this value.
            GameState.bodyPosX = -10;
            GameState.bodyPosY = 0;
            GameState.flipSide = false;
            GameState.userInterface = 0;
            GameState.buildMenuOpen = false;
            GameState.buildChoice = 0;
            GameState.buildUnlimited = false;
            GameState.mineTick = 0;
            // Thirty empty two-column slots. The full-cargo test fills exactly these thirty.
            GameState.inventory = new short[30, 2];
            GameState.damages = new byte[4];
            GameState.collectibles = new byte[16];
            // Cleared so that GetLastTransmission sees only this test's messages.
            GameState.transmissions.Clear();
        }

        /// <summary>
        /// Stands on the first body of the type in an ordinary system with a sun.
        /// </summary>
        static Entity Stand(byte type)
        {
            // Starts at 1, so system 0 is never chosen here; tests that need it set inSystem
            // themselves. Lintorian, Beeboop, Grog and sunless systems are skipped. The first
            // match in system-then-entity order is taken, so the same body comes back for a given
            // cosmos. If none matches, the test fails with the exception below.
            for (int s = 1; s < GameState.systems.Length; s++)
            {
                System system = GameState.systems[s];
                if (system == null || s == GameState.lintorianSystem || s == GameState.beeboopSystem || s == GameState.grogSystem || !GameUtil.SystemHasSun(system)) { continue; }
                for (int e = 0; e < system.entities.Length; e++)
                {
                    if (system.entities[e] != null && system.entities[e].type == type)
                    {
                        GameState.inSystem = s;
                        GameState.inEntity = e;
                        return system.entities[e];
                    }
                }
            }
            throw new InvalidOperationException("no body of type " + type);
        }

        /// <summary>
        /// Sets the ground and air of the cell under the cursor (dx, dy away).
        /// </summary>
        static void Cell(Entity e, byte ground, byte air, int dx = 0, int dy = 0)
        {
            // The cursor's x is offset by half the width. On the far side, which applies only to
            // types 2 and 3, another half is added. For example, bodyPosX −10 with dx 1 on a
            // 64-wide body gives −9 + 32 = 23.
            int x = GameState.bodyPosX + dx + e.width / 2 + (GameState.flipSide && (e.type == 2 || e.type == 3) ? e.width / 2 : 0);
            int y = GameState.bodyPosY + dy + e.height / 4;
            e.map[x, y] = ground;
            // The ground is in row bodyPosY + dy + height/4. The air for the same cell is height/2
            // rows further down the same array.
            e.map[x, y + e.height / 2] = air;
        }

        [Fact]
        public void QuitAndPlayBringThePlayerBackToTheCursorOnTheBody()
        {
            Stand(3);
            TestGame.Press(i => i.rightKey = true);
            // Right has moved the cursor to −9, the value the load must bring back.
            int x = GameState.bodyPosX;
            TestGame.Press(i => i.qKey = true);
            // The task is captured right after Q, so the wait below follows this save.
            global::System.Threading.Tasks.Task save = WriteUtil.saveThread;
            TestGame.FramesUntil(() => save.IsCompleted && GameState.cosmosExists, 20);
            // Zeroed so that only loading can restore −9.
            GameState.bodyPosX = 0;
            TestGame.Press(i => i.pKey = true);
            Assert.Equal(2, GameState.location);
            Assert.Equal(x, GameState.bodyPosX);
            // Loading replaced GameState.systems, so the cache is pointed at the loaded cosmos;
            // otherwise the next constructor would regenerate it.
            cosmos = GameState.systems;
        }

        [Fact]
        public void ArrowsMoveTheCursorAndFlipShowsTheOtherHalf()
        {
            Entity e = Stand(3);
            // Writes ground 7 and air 93 one cell right of the cursor. Right is expected to step
            // −10 → −9, face direction 1, and read both values into levelGround and levelAir.
            Cell(e, 7, 93, 1);
            TestGame.Press(i => i.rightKey = true);
            Assert.Equal(-9, GameState.bodyPosX);
            Assert.Equal(1, GameState.shipDirection);
            Assert.Equal(7, GameState.levelGround);
            Assert.Equal(93, GameState.levelAir);

            // With the cursor at −9, the flipped cell is −9 + width/2 + width/2. For a 256-wide
            // body that is 247, the 119 + 128 written here, in ground row 32.
            e.map[119 + 128, 32] = 101;
            TestGame.Press(i => i.fKey = true);
            Assert.True(GameState.flipSide);
            Assert.Equal(101, GameState.levelGround);
        }

        [Theory]
        [InlineData(1, 31, 15)]
        [InlineData(3, -1, 31)]
        public void TheCursorStopsAtTheEdgesOfTheMap(byte type, int maxX, int maxY)
        {
            // For type 1 the cursor must stay within x −width/2..31 and y −16..15. For type 3 it
            // must stay within x −width/2..−1 and y −32..31. Each press past an edge leaves the
            // position unchanged.
            Entity e = Stand(type);
            GameState.bodyPosX = maxX;
            GameState.bodyPosY = maxY;
            TestGame.Press(i => i.rightKey = true);
            TestGame.Press(i => i.downKey = true);
            Assert.Equal(maxX, GameState.bodyPosX);
            Assert.Equal(maxY, GameState.bodyPosY);
            GameState.bodyPosX = -e.width / 2;
            GameState.bodyPosY = -maxY - 1;
            TestGame.Press(i => i.leftKey = true);
            TestGame.Press(i => i.upKey = true);
            Assert.Equal(-e.width / 2, GameState.bodyPosX);
            Assert.Equal(-maxY - 1, GameState.bodyPosY);
        }

        [Fact]
        public void TheBuildMenuBuildsAMineWithTheResourcesAndARoadInTheGround()
        {
            Entity e = Stand(3);
            // Ground 7 and air 15 under the cursor; ground 99 and air 15 in the next cell for the
            // road at the end.
            Cell(e, 7, 15);
            Cell(e, 99, 15, 1);
            // Gives 2 of 141, 2 of 133 and 3 of 130. The mine is expected to use 2 of 130 (leaving
            // 1) and all of 141.
            InventoryUtil.Give(GameState.inventory, 141, 2);
            InventoryUtil.Give(GameState.inventory, 133, 2);
            InventoryUtil.Give(GameState.inventory, 130, 3);
            TestGame.Press(i => i.uKey = true);
            Assert.True(GameState.buildMenuOpen);
            // Eight + presses take buildChoice from 0 to 8. Space builds there, putting 105 in the
            // air.
            for (int n = 0; n < 8; n++) { TestGame.Press(i => i.plusKey = true); }
            TestGame.Press(i => i.spaceKey = true);
            Assert.Equal(105, GameState.levelAir);
            Assert.Equal("Mine built", ProgramState.message);
            Assert.Equal(1, InventoryUtil.GetAmount(GameState.inventory, 130));
            Assert.False(InventoryUtil.Contains(GameState.inventory, 141));
            Assert.InRange(GameState.supplyTicks, 1, 8);

            // Minus from 8 gives 7; seven more give 0. Right moves onto the 99 cell, and Enter
            // builds choice 0, setting its ground to 192 and keeping air 15.
            TestGame.Press(i => i.minusKey = true);
            Assert.Equal(7, GameState.buildChoice);
            for (int n = 0; n < 7; n++) { TestGame.Press(i => i.minusKey = true); }
            TestGame.Press(i => i.rightKey = true);
            TestGame.Press(i => i.enterKey = true);
            Assert.Equal(192, GameState.levelGround);
            Assert.Equal(15, GameState.levelAir);
        }

        [Fact]
        public void BuildingWarnsOffTheGroundOnSomethingAndWithoutTheResources()
        {
            Entity e = Stand(1);
            GameState.buildMenuOpen = true;
            GameState.buildChoice = 8;
            // Checked in order: ground 0 is invalid; air 102 or ground 196 is not clear. Ground 98
            // with air 0 is a valid spot, but without resources it fails and air stays 0.
            Cell(e, 0, 0);
            TestGame.Press(i => i.spaceKey = true);
            Assert.Equal(ProgramState.text.GetText("buildWarningInvalid"), ProgramState.warning);
            Cell(e, 98, 102);
            TestGame.Press(i => i.spaceKey = true);
            Assert.Equal(ProgramState.text.GetText("buildWarningNotClear"), ProgramState.warning);
            Cell(e, 196, 0);
            TestGame.Press(i => i.spaceKey = true);
            Assert.Equal(ProgramState.text.GetText("buildWarningNotClear"), ProgramState.warning);
            Cell(e, 98, 0);
            TestGame.Press(i => i.spaceKey = true);
            Assert.Equal(ProgramState.text.GetText("buildWarningInsufficient"), ProgramState.warning);
            Assert.Equal(0, GameState.levelAir);

            // With buildUnlimited the same cell builds without resources.
            GameState.buildUnlimited = true;
            TestGame.Press(i => i.spaceKey = true);
            Assert.Equal(105, GameState.levelAir);
        }

        [Fact]
        public void AConveyorIsLaidUnderAResourceLyingThereAndCarriesItButABuildingWaits()
        {
            Entity e = Stand(1);
            GameState.buildMenuOpen = true;
            GameState.buildUnlimited = true;
            // Air 5 under the cursor and an empty cell above (dy −1), for the conveyor to carry
            // the 5 into.
            Cell(e, 98, 5);
            Cell(e, 98, 0, 0, -1);
            GameState.buildChoice = 8;
            // Choice 8 is refused on the occupied cell, and air 5 stays.
            TestGame.Press(i => i.spaceKey = true);
            Assert.Equal(ProgramState.text.GetText("buildWarningNotClear"), ProgramState.warning);
            Assert.Equal(5, GameState.levelAir);

            // Choice 13 is expected to lay ground 112 under the lying 5, not refuse it. Within the
            // frame limit the 5 leaves the cell, and Up then finds it in the cell above.
            GameState.buildChoice = 13;
            TestGame.Press(i => i.spaceKey = true);
            Assert.Equal(112, GameState.levelGround);
            TestGame.FramesUntil(() => GameState.levelAir != 5, 3);
            TestGame.Press(i => i.upKey = true);
            Assert.Equal(5, GameState.levelAir);
        }

        [Fact]
        public void DeconstructTakesDownABuildingThenTheRoadUnderItAndGivesTheCostBack()
        {
            Entity e = Stand(3);
            // The first T is expected to clear air 121 to 15, leave ground 192, and give 2 of 132.
            // The second T turns 192 back into 99 and gives 1 of 130.
            Cell(e, 194, 121);
            TestGame.Press(i => i.tKey = true);
            Assert.Equal(15, GameState.levelAir);
            Assert.Equal(192, GameState.levelGround);
            Assert.Equal(2, InventoryUtil.GetAmount(GameState.inventory, 132));
            TestGame.Press(i => i.tKey = true);
            Assert.Equal(99, GameState.levelGround);
            Assert.Equal(1, InventoryUtil.GetAmount(GameState.inventory, 130));

            // Ground 98 with air 93 is expected to be left as it is by T.
            Cell(e, 98, 93);
            TestGame.Press(i => i.tKey = true);
            Assert.Equal(93, GameState.levelAir);
            Assert.Equal(98, GameState.levelGround);
        }

        [Fact]
        public void DeconstructingAStationOnlyBringsAWarningFromManagement()
        {
            // Entity 1 of system 0, which Stand never picks. T leaves ground 134 and only adds the
            // spaceStationDamage transmission.
            GameState.inSystem = 0;
            GameState.inEntity = 1;
            Entity e = GameUtil.GetCurrentEntity();
            Cell(e, 134, 0);
            TestGame.Press(i => i.tKey = true);
            Assert.Equal(134, GameState.levelGround);
            Assert.Equal(ProgramState.text.GetText("spaceStationDamage"), GameState.GetLastTransmission().text);
        }

        [Fact]
        public void SpaceBeamsUpAResourceAndACollectible()
        {
            Entity e = Stand(3);
            // Space moves air 7 into the cargo as 1 of item 7 and leaves 15 behind.
            Cell(e, 99, 7);
            TestGame.Press(i => i.spaceKey = true);
            Assert.Equal(1, InventoryUtil.GetAmount(GameState.inventory, 7));
            Assert.Equal(15, GameState.levelAir);

            // Air 245 goes to collectibles instead of the cargo, with a message and a headline
            // that names the body.
            Cell(e, 99, 245);
            TestGame.Press(i => i.spaceKey = true);
            Assert.True(AttributeUtil.Contains(GameState.collectibles, 245));
            Assert.Equal(ProgramState.text.GetText("collectedCollectible") + ProgramState.text.GetTileName(245), ProgramState.message);
            Assert.Equal(ProgramState.text.GetText("eventCollectible") + e.name, GameState.headline);
        }

        [Fact]
        public void BeamingUpNeedsRoomInTheCargoAndTheTelepopper()
        {
            Entity e = Stand(2);
            // Thirty different ids, 101 to 130, fill all thirty slots, so beaming up 7 warns and
            // leaves the cell alone.
            for (byte id = 1; id <= 30; id++) { InventoryUtil.Give(GameState.inventory, (byte)(id + 100), 1); }
            Cell(e, 98, 7);
            TestGame.Press(i => i.spaceKey = true);
            Assert.Equal(ProgramState.text.GetText("fullInventory"), ProgramState.warning);
            Assert.Equal(7, GameState.levelAir);

            GameState.inventory = new short[30, 2];
            // With empty cargo, damages[0] at 4 is expected to block beaming with the
            // damagedTelepopper warning.
            GameState.damages[0] = 4;
            TestGame.Press(i => i.spaceKey = true);
            Assert.Equal(ProgramState.text.GetText("damagedTelepopper"), ProgramState.warning);
            Assert.Equal(7, GameState.levelAir);
        }

        [Fact]
        public void MiningTakesItsTimeThenTheDepositsResourceArrives()
        {
            Entity e = Stand(2);
            Cell(e, 9, 0);
            // Mining ground 9 sets mineTick to about 40. Left does not move the cursor while it
            // runs.
            TestGame.Press(i => i.nKey = true);
            Assert.InRange(GameState.mineTick, 38, 40);
            TestGame.Press(i => i.leftKey = true);
            Assert.Equal(-10, GameState.bodyPosX);
            // Set to 1 to skip the wait. The next tick is expected to deliver 1 of resource 9 and
            // the received message.
            GameState.mineTick = 1;
            TestGame.FramesUntil(() => GameState.mineTick == 0, 5);
            Assert.Equal(1, InventoryUtil.GetAmount(GameState.inventory, 9));
            Assert.Equal(ProgramState.text.GetText("received") + ProgramState.text.GetResourceName(9), ProgramState.message);

            // With damages[0] at 4 the same mining is expected to take about 80 ticks, twice as
            // long.
            GameState.damages[0] = 4;
            TestGame.Press(i => i.nKey = true);
            Assert.InRange(GameState.mineTick, 78, 80);
            Assert.Equal(ProgramState.text.GetText("telepopperMiningDoubled"), ProgramState.message);
        }

        [Fact]
        public void APumpSellsPetroopWhileThereIsRoomAndChits()
        {
            GameState.inSystem = 0;
            GameState.inEntity = 0;
            Entity e = GameUtil.GetCurrentEntity();
            Cell(e, 126, 15);
            // 150 chits, and 9 of 10 petroop. One pump fills the last unit and costs 100, leaving
            // 50.
            GameState.chits = 150;
            GameState.maxPetroop = 10;
            GameState.petroop = 9;
            TestGame.Press(i => i.spaceKey = true);
            Assert.Equal(10, GameState.petroop);
            Assert.Equal(50, GameState.chits);
            Assert.Equal(ProgramState.text.GetText("fuelPumpSuccess"), ProgramState.message);
            // Once full, the pump only warns.
            TestGame.Press(i => i.spaceKey = true);
            Assert.Equal(ProgramState.text.GetText("fuelPumpFull"), ProgramState.warning);
            // Now there is room (5 of 10), but the 50 chits left are too few, so it warns and
            // petroop stays 5.
            GameState.petroop = 5;
            TestGame.Press(i => i.spaceKey = true);
            Assert.Equal(ProgramState.text.GetText("fuelPumpWarning"), ProgramState.warning);
            Assert.Equal(5, GameState.petroop);
        }

        [Fact]
        public void DockingOnADockEntersTheStationAndZoomingOutLeavesForTheSystem()
        {
            GameState.inSystem = 0;
            GameState.inEntity = 1;
            Entity e = GameUtil.GetCurrentEntity();
            // Ground 104 at system 0's entity 1. K is expected to dock into perspective 5, room 5.
            Cell(e, 104, 0);
            TestGame.Press(i => i.kKey = true);
            Assert.Equal(5, GameState.perspective);
            Assert.Equal(5, GameState.room);

            GameState.perspective = 0;
            // O from perspective 0 is expected to leave for the system (location 1) and record −10
            // as the body's lastPlayerX.
            TestGame.Press(i => i.oKey = true);
            Assert.Equal(1, GameState.location);
            Assert.Equal(-10, e.lastPlayerX);
        }

        [Fact]
        public void CollectAllEmptiesTheYardsStorageIntoTheCargo()
        {
            Entity e = Stand(4);
            // Puts 5 of id 33 in storage slot 0. Without air 109 under the cursor, L only warns
            // noYard.
            e.storage[0, 0] = 33;
            e.storage[0, 1] = 5;
            TestGame.Press(i => i.lKey = true);
            Assert.Equal(ProgramState.text.GetText("noYard"), ProgramState.warning);
            Cell(e, 3, 109);
            // On air 109, L moves the 5 into the cargo and zeroes the slot's count.
            TestGame.Press(i => i.lKey = true);
            Assert.Equal(5, InventoryUtil.GetAmount(GameState.inventory, 33));
            Assert.Equal(0, e.storage[0, 1]);
            Assert.Equal(ProgramState.text.GetText("collected"), ProgramState.message);
        }

        [Fact]
        public void TheTerraformerSetsTheSoilColourAndGrowsTreesOnTheSoil()
        {
            Entity e = Stand(3);
            e.subType = 0;
            Cell(e, 99, 215);
            Cell(e, 99, 15, 1);
            TestGame.Press(i => i.iKey = true);
            Assert.Equal(1, GameState.userInterface);
            TestGame.Press(i => i.rightKey = true);
            Assert.Equal(1, e.subType);
            Assert.Equal(-10, GameState.bodyPosX);
            // T is expected to turn the cursor's ground 99 into 101. L closes the interface.
            TestGame.Press(i => i.tKey = true);
            Assert.Equal(101, GameState.levelGround);
            TestGame.Press(i => i.lKey = true);
            Assert.Equal(0, GameState.userInterface);
        }

        [Fact]
        public void TheEnergyFunnelChargesAimsAndPurgesTheBodyItIsAimedAt()
        {
            Entity e = Stand(3);
            Cell(e, 98, 216);
            TestGame.Press(i => i.iKey = true);
            Assert.Equal(2, GameState.userInterface);
            TestGame.Press(i => i.fKey = true);
            Assert.Equal(217, GameState.levelAir);

            System system = GameUtil.GetCurrentSystem();
            TestGame.Press(i => i.upKey = true);
            // Up aims at system.n if it is set, otherwise at the current system.
            Assert.Equal(system.n > -1 ? system.n : GameState.inSystem, GameState.energyFunnelAimSystem);
            // Aims at system 0, then zooms in with I. Down then Up lands the aim on entity 0.
            GameState.energyFunnelAimSystem = 0;
            TestGame.Press(i => i.iKey = true);
            Assert.True(GameState.energyFunnelZoomedIn);
            TestGame.Press(i => i.downKey = true);
            TestGame.Press(i => i.upKey = true);
            Assert.Equal(0, GameState.energyFunnelAimEntity);
            Entity cattus = GameState.systems[0].entities[0];
            // P removes entity 0 of system 0. It is put back straight away, because later tests
            // reuse that cosmos.
            TestGame.Press(i => i.pKey = true);
            Assert.Null(GameState.systems[0].entities[0]);
            GameState.systems[0].entities[0] = cattus;
            // After firing, air is back to 216, energyFunnelFired is between 9 and 16, and the
            // last transmission reports the destroyed body.
            Assert.Equal(216, GameState.levelAir);
            Assert.InRange(GameState.energyFunnelFired, 9, 16);
            Assert.Equal(ProgramState.text.GetText("cattusPrimeDestroyed"), GameState.GetLastTransmission().text);
        }

        [Fact]
        public void TheFunnelWillNotFireAtItsOwnBodyNorChargeWithoutASun()
        {
            Entity e = Stand(3);
            Cell(e, 98, 217);
            GameState.userInterface = 2;
            GameState.energyFunnelZoomedIn = true;
            GameState.energyFunnelAimSystem = GameState.inSystem;
            GameState.energyFunnelAimEntity = GameState.inEntity;
            // Aimed at its own body, P warns and the entity stays in place.
            TestGame.Press(i => i.pKey = true);
            Assert.Equal(ProgramState.text.GetText("energyFunnelSelf"), ProgramState.warning);
            Assert.Same(e, GameUtil.GetCurrentEntity());

            System system = GameUtil.GetCurrentSystem();
            byte type = system.type;
            // Sets the system's type to 1, with the test name reading this as having no sun, so F
            // leaves 216 uncharged. The type is restored before the assert, so a failure does not
            // leave it changed.
            system.type = 1;
            Cell(e, 98, 216);
            TestGame.Press(i => i.fKey = true);
            system.type = type;
            Assert.Equal(216, GameState.levelAir);
        }

        [Fact]
        public void OnCattusPrimeTheTallerBoxKeepsTheInterfaceAndFlipPromptsAndTheFarSideDrawsAtItsEdge()
        {
            GameState.inSystem = 0;
            GameState.inEntity = 0;
            Entity e = GameUtil.GetCurrentEntity();
            Cell(e, 98, 215);
            // An empty press draws one frame of entity 0 of system 0. Its screen must show both
            // the interface and the flip prompts.
            TestGame.Press(i => { });
            Assert.Contains(ProgramState.text.GetText("interface"), TestGame.ScreenText());
            Assert.Contains(ProgramState.text.GetText("flip"), TestGame.ScreenText());

            int angle = e.angle;
            // Angle 135 on the far side with air 93 at x 255 has no assert. The test passes if
            // this frame draws without throwing, and the angle is restored afterwards.
            e.angle = 135;
            GameState.flipSide = true;
            e.map[255, 64 + 32] = 93;
            TestGame.Press(i => { });
            e.angle = angle;
        }
    }
}
