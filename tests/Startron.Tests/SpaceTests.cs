/*
 * Exercises the viewscreen in space: it sets location and position fields directly, presses single
 * keys through TestGame, and asserts on the resulting state. The constructor generates a cosmos
 * only if none is loaded yet, then resets the player and leaves play running with the interface
 * shown and keys unlocked. It does not reload, so tests that empty slots, change system types or
 * add a ship undo it in a finally block. OnMap, Arrow and Link share one direction order (north,
 * east, south, west), so an index from OnMap can be passed unchanged to Arrow or Link.
 */
using System;
using System.Linq;
using Xunit;

namespace Startron.Tests
{
    /// <summary>
    /// The viewscreen in space: hops on the cosmos map, bodies in a star system, zooming, worm
    /// holes and flags.
    /// </summary>
    public class SpaceTests
    {
        public SpaceTests()
        {
            // A null systems array means nothing has been generated yet; otherwise the cosmos
            // already in memory is reused as it stands.
            if (GameState.systems == null) { TestGame.NewCosmos(); }
            GameState.transitionCinematics = false;
            GameUtil.ResetPlayer();
            GameState.mode = GameState.Mode.Playing;
            ProgramState.showUi = true;
            ProgramState.keyLock = false;
        }

        /// <summary>
        /// Puts the ship at rest on the cosmos map at the system, and returns the direction
        /// (0 north, 1 east, 2 south, 3 west) of one of its links.
        /// </summary>
        static int OnMap(int systemIndex)
        {
            System system = GameState.systems[systemIndex];
            GameState.location = 0;
            GameState.inSystem = systemIndex;
            GameState.cosmosPosX = system.x;
            GameState.cosmosPosY = system.y;
            // Returns the first direction whose link is above -1. For example, with n = -1 and e =
            // 4 it returns 1 (east). It returns -1 when there are no links.
            return new[] { system.n, system.e, system.s, system.w }.ToList().FindIndex(link => link > -1);
        }

        static void Arrow(int direction)
        {
            // Only a value from 0 to 3 sets one arrow; any other value presses no key.
            TestGame.Press(i => { i.upKey = direction == 0; i.rightKey = direction == 1; i.downKey = direction == 2; i.leftKey = direction == 3; });
        }

        static int Link(System system, int direction)
        {
            // Uses the same north, east, south, west order that OnMap returns.
            return new[] { system.n, system.e, system.s, system.w }[direction];
        }

        [Fact]
        public void AnArrowHopsAlongItsLinkForAPetroopAndTheShipArrivesThere()
        {
            int direction = OnMap(0);
            int target = Link(GameState.systems[0], direction);
            // One hop is expected to leave petroop at 9, with the system unavailable until the
            // ship arrives.
            Arrow(direction);
            Assert.Equal(9, GameState.petroop);
            Assert.False(GameState.systemAvailable);

            // Within ten frames, the ship must be at the target system's coordinates, with two
            // systems visited and the target's name on screen.
            TestGame.FramesUntil(() => GameState.systemAvailable, 10);
            Assert.Equal(target, GameState.inSystem);
            Assert.Equal(GameState.systems[target].x, GameState.cosmosPosX);
            Assert.Equal(GameState.systems[target].y, GameState.cosmosPosY);
            Assert.Equal(2, GameState.visitedSystems);
            Assert.Contains(GameState.systems[target].name, TestGame.ScreenText());
        }

        [Fact]
        public void NoHopWithoutPetroopOrWithAWornCosmosDriveAndAWarningForTheLastOne()
        {
            int direction = OnMap(0);
            // With no petroop, the hop is refused with petroopEmpty and the system stays
            // available.
            GameState.petroop = 0;
            Arrow(direction);
            Assert.Equal(ProgramState.text.GetText("petroopEmpty"), ProgramState.warning);
            Assert.True(GameState.systemAvailable);

            // With damage 1, the hop is refused with damagedCosmosDrive even with two petroop, and
            // none is spent.
            GameState.petroop = 2;
            AttributeUtil.Add(GameState.damages, 1);
            Arrow(direction);
            Assert.Equal(ProgramState.text.GetText("damagedCosmosDrive"), ProgramState.warning);
            Assert.Equal(2, GameState.petroop);

            // With the damages cleared, a hop made with two petroop leaves one and warns
            // lowPetroop.
            GameState.damages = new byte[4];
            Arrow(direction);
            Assert.Equal(ProgramState.text.GetText("lowPetroop"), ProgramState.warning);
            Assert.Equal(1, GameState.petroop);
        }

        [Fact]
        public void ArrivingInTheLintorianSystemBringsTheirWelcomeButNotTwiceInARow()
        {
            // Takes the first system linked to the Lintorian system and hops from there into it
            // twice. Only one transmission must result, tagged with the Lintorian system index.
            System neighbour = GameState.systems.First(s => s != null && new[] { s.n, s.e, s.s, s.w }.Contains(GameState.lintorianSystem));
            for (int n = 0; n < 2; n++)
            {
                OnMap(Array.IndexOf(GameState.systems, neighbour));
                Arrow(new[] { neighbour.n, neighbour.e, neighbour.s, neighbour.w }.ToList().IndexOf(GameState.lintorianSystem));
                TestGame.FramesUntil(() => GameState.systemAvailable, 10);
            }
            Assert.Single(GameState.transmissions);
            Assert.Equal(ProgramState.text.GetText("lintorianWelcome"), GameState.GetLastTransmission().text);
            Assert.Equal(GameState.lintorianSystem, GameState.GetLastTransmission().systemIndex);
        }

        [Fact]
        public void UpAndDownSelectABodyAndGFliesTheShipThereWithItsEngineTrail()
        {
            GameState.targetEntity = -1;
            // From -1, each Down steps one slot, 0 then 1.
            TestGame.Press(i => i.downKey = true);
            TestGame.Press(i => i.downKey = true);
            Assert.Equal(1, GameState.targetEntity);
            Entity dock = GameState.systems[0].entities[1];

            // G leaves the ship between bodies (inEntity -1, body unavailable) with live
            // engine-coloured particles. Within ten frames it must arrive at the dock's
            // coordinates.
            TestGame.Press(i => i.gKey = true);
            Assert.Equal(-1, GameState.inEntity);
            Assert.False(GameState.bodyAvailable);
            Assert.Contains(GameState.particles, p => p != null && p.ticks > 0 && p.colour == GameState.engineColour);
            TestGame.FramesUntil(() => GameState.bodyAvailable, 10);
            Assert.Equal(1, GameState.inEntity);
            Assert.Equal(dock.x, GameState.systemPosX);
            Assert.Equal(dock.y, GameState.systemPosY);
        }

        [Fact]
        public void SelectionPassesOverEmptySlotsAndWrapsAndAWornSystemDriveStaysPut()
        {
            System system = GameState.systems[0];
            // The last slot is emptied. Up from 0 wraps past it to Length - 2. Two Downs then skip
            // it, wrap to 0 and reach 1. For example, with five slots, Up gives 3, then Down gives
            // 0 and then 1.
            Entity last = system.entities[^1];
            system.entities[^1] = null;
            try
            {
                GameState.targetEntity = 0;
                TestGame.Press(i => i.upKey = true);
                Assert.Equal(system.entities.Length - 2, GameState.targetEntity);
                TestGame.Press(i => i.downKey = true);
                TestGame.Press(i => i.downKey = true);
                Assert.Equal(1, GameState.targetEntity);
            }
            finally
            {
                system.entities[^1] = last;
            }

            // With damage 2, G is refused with damagedSystemDrive and the ship stays at body 0.
            AttributeUtil.Add(GameState.damages, 2);
            TestGame.Press(i => i.gKey = true);
            Assert.Equal(ProgramState.text.GetText("damagedSystemDrive"), ProgramState.warning);
            Assert.Equal(0, GameState.inEntity);
        }

        [Fact]
        public void ZoomInToASystemAndABodyAndOutToTheMapOnceATransmissionHasCome()
        {
            OnMap(0);
            TestGame.Press(i => i.iKey = true);
            Assert.Equal(1, GameState.location);
            Assert.Equal(-1, GameState.inEntity);
            Assert.False(GameState.bodyAvailable);

            TestGame.Press(i => i.oKey = true);
            Assert.Equal(1, GameState.location);

            GameState.inEntity = GameState.targetEntity = 0;
            GameState.bodyAvailable = true;
            Entity cattus = GameState.systems[0].entities[0];
            TestGame.Press(i => i.iKey = true);
            Assert.Equal(2, GameState.location);
            Assert.Equal(cattus.lastPlayerX, GameState.bodyPosX);
            Assert.Equal(cattus.lastPlayerX, GameState.camPosX);

            // After a transmission, O from the system returns to the map, clears the target and
            // puts the ship at the system's coordinates.
            GameState.location = 1;
            GameUtil.SendTransmission(0, "hello");
            TestGame.Press(i => i.oKey = true);
            Assert.Equal(0, GameState.location);
            Assert.True(GameState.systemAvailable);
            Assert.Equal(-1, GameState.targetEntity);
            Assert.Equal(GameState.systems[0].x, GameState.cosmosPosX);
        }

        [Fact]
        public void OnlyBodiesWithASurfaceCanBeZoomedInto()
        {
            System system = GameState.systems.First(s => s != null && s.entities.Any(e => e != null && e.type >= 5 && e.type != 7));
            GameState.inSystem = Array.IndexOf(GameState.systems, system);
            GameState.inEntity = Array.FindIndex(system.entities, e => e != null && e.type >= 5 && e.type != 7);
            TestGame.Press(i => i.iKey = true);
            Assert.Equal(1, GameState.location);
        }

        [Fact]
        public void TheWormHoleLeadsToTheNextWormHoleOnlyWithTheIntegrityFieldEmitter()
        {
            // Systems of type 3, in index order; the test needs at least two of them. Without
            // addon 2, H does nothing.
            int[] wormHoles = Enumerable.Range(0, GameState.systemCount).Where(s => GameState.systems[s].type == 3).ToArray();
            GameState.inSystem = wormHoles[0];
            GameState.targetEntity = -1;
            TestGame.Press(i => i.hKey = true);
            Assert.Equal(wormHoles[0], GameState.inSystem);

            AttributeUtil.Add(GameState.addons, 2);
            TestGame.Press(i => i.hKey = true);
            Assert.Equal(wormHoles[1], GameState.inSystem);
            Assert.Equal(1, GameState.location);
            Assert.Equal(GameState.systems[wormHoles[1]].x, GameState.cosmosPosX);
            Assert.Equal(ProgramState.text.GetText("wormHoled1") + GameState.systems[wormHoles[1]].name + ProgramState.text.GetText("wormHoled2"), ProgramState.message);

            // Every other worm hole is set to type 12, so H from wormHoles[1] finds no next one
            // and warns wormHoledFail. The finally block sets all of them back to 3.
            foreach (int s in wormHoles.Skip(2)) { GameState.systems[s].type = 12; }
            GameState.systems[wormHoles[0]].type = 12;
            try
            {
                TestGame.Press(i => i.hKey = true);
                Assert.Equal(ProgramState.text.GetText("wormHoledFail"), ProgramState.warning);
                Assert.Equal(wormHoles[1], GameState.inSystem);
            }
            finally
            {
                foreach (int s in wormHoles) { GameState.systems[s].type = 3; }
            }
        }

        [Fact]
        public void FFlagsTheSystemOnTheMapAndInTheSystemRoundTheFlagColours()
        {
            OnMap(0);
            // On the map, F sets flag 1 and draws ♦ one row above the centre of the screen.
            TestGame.Press(i => i.fKey = true);
            Assert.Equal(1, GameState.systems[0].flag);
            Assert.Equal('♦', GeneralDrawUtil.chars[ProgramState.midScreenX, ProgramState.midScreenY - 1]);

            GameState.location = 1;
            // In the system, Length - 1 more presses bring the flag round to 0. For example, with
            // four colours, flag 1 plus three presses wraps to 0.
            for (int n = 1; n < Constant.FLAG_COLOURS.Length; n++) { TestGame.Press(i => i.fKey = true); }
            Assert.Equal(0, GameState.systems[0].flag);
        }

        [Fact]
        public void AShipMakesForItsTargetAndAttacksItUnlessTheBridgeHoldsItBack()
        {
            System system = GameState.systems[0];
            Entity dock = system.entities[1];
            // The ship starts one column east of the dock, targeting it with varB 2. It is added
            // to a copy of the array, so restoring the system is a single assignment.
            Entity ship = new Entity("Raider", 6, 0, 0, 0, true, 0, 100, 100) { x = dock.x + 1, y = dock.y, target = dock, varB = 2 };
            Entity[] entities = system.entities;
            system.entities = entities.Append(ship).ToArray();
            try
            {
                // Within three frames, varB must become 1 while the ship has not yet moved. Within
                // five more frames, it must reach the dock's column and the attack headline must
                // name the dock and the system.
                TestGame.FramesUntil(() => ship.varB == 1, 3);
                Assert.Equal(dock.x + 1, ship.x);
                TestGame.FramesUntil(() => ship.x == dock.x, 5);
                Assert.Equal(ProgramState.text.GetText("eventSpaceStationAttack") + dock.name + ProgramState.text.GetText("eventIn") + system.name + ProgramState.text.GetText("eventSystem"), GameState.headline);
            }
            finally
            {
                system.entities = entities;
            }
        }
    }
}
