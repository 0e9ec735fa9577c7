/*
 * Drives the playing game frame by frame through TestGame, pressing single keys and then asserting
 * on the static GameState and ProgramState fields, which every test shares. The constructor loads
 * one cosmos that is generated only once per run. Before loading, it waits for any save still in
 * flight. It then resets location, perspective, transitions, overlays and the self-destruct state,
 * so each test starts at location 1 in perspective 4 with transitions off. FrameWaitsForSave is
 * called there and again after actions that start a save, so that a later load or assertion does
 * not overlap the background write. Each test then sets the few fields it needs before pressing
 * keys.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace Startron.Tests
{
    /// <summary>
    /// Play: the in-game frame (doors, log, transmissions, timers, quit, music, F1) and the ship's
    /// rooms (bridge, cargo bay, engineering, ready room).
    /// </summary>
    public class RoomsTests
    {
        /// <summary>
        /// Set after the first NewCosmos call. Because it is static, later instances of this class
        /// reuse the same named cosmos and only reload it.
        /// </summary>
        static bool generated;

        /// <summary>
        /// Plays a fresh load of one generated cosmos, in the given perspective with the doors off.
        /// </summary>
        public RoomsTests()
        {
            // Touching TestGame.game makes sure TestGame is set up before any of the state below
            // is written; the discard keeps only that side effect.
            _ = TestGame.game;
            GameState.cosmosName = "rooms-cosmos";
            if (!generated)
            {
                TestGame.NewCosmos();
                generated = true;
            }
            // A save started by an earlier test may still be writing this cosmos, so frames run
            // until it ends before the load below reads it.
            FrameWaitsForSave();
            // Reloading for every test replaces the world state that earlier tests changed. For
            // example, bodies, inventory and the clock come back from the file.
            Assert.True(ReadUtil.LoadCosmos(GameState.cosmosName));
            GameState.mode = GameState.Mode.Playing;
            // Both the current and the seeking value are set, so no move toward another place or
            // room is pending when the first frame runs.
            GameState.location = GameState.seekingLocation = 1;
            GameState.perspective = GameState.seekingPerspective = 4;
            GameState.transitionCinematics = false;
            ProgramState.transitionStage = 0;
            ProgramState.transitionDoor = 0;
            // An earlier test may have left these overlays or action stations on, so all three are
            // cleared together.
            GameState.captainsLogOpen = GameState.transmissionsOpen = GameState.actionStations = false;
            GameState.destructionSystemOn = false;
            GameState.destructionCountdown = 0;
            GameState.destructionCode = 0;
            ProgramState.showUi = true;
            // One empty frame applies the reset before a test presses anything.
            TestGame.Frame(new Input());
        }

        /// <summary>
        /// Runs up to 20 frames until the save task captured here has completed, or was never
        /// started (status Created). The reference is taken once, so a save that begins during
        /// these frames is not waited on.
        /// </summary>
        static void FrameWaitsForSave()
        {
            Task save = WriteUtil.saveThread;
            TestGame.FramesUntil(() => save.IsCompleted || save.Status == TaskStatus.Created, 20);
        }

        [Fact]
        public void RoomKeysMoveThroughTheDoorsWhichLockTheKeys()
        {
            // With cinematics on, E keeps perspective 4. C only sets the seeking perspective to 1,
            // and the move finishes once transitionStage is back at 0, within five frames. After
            // that the damage text is on screen.
            GameState.transitionCinematics = true;
            TestGame.Press(i => i.eKey = true);
            Assert.Equal(4, GameState.perspective);
            TestGame.Press(i => i.cKey = true);
            Assert.Equal(1, GameState.seekingPerspective);
            TestGame.FramesUntil(() => ProgramState.transitionStage == 0, 5);
            Assert.Equal(1, GameState.perspective);
            Assert.Contains(ProgramState.text.GetText("damage"), TestGame.ScreenText());

            // With cinematics off, the move is immediate: the same C key from perspective 1 lands
            // on 2 in one press, and B then A end on 6.
            GameState.transitionCinematics = false;
            TestGame.Press(i => i.cKey = true);
            Assert.Equal(2, GameState.perspective);
            TestGame.Press(i => i.bKey = true);
            TestGame.Press(i => i.aKey = true);
            Assert.Equal(6, GameState.perspective);
            // Two steps right and one step back are expected to leave the selected collectible at
            // 1.
            TestGame.Press(i => i.rightKey = true);
            TestGame.Press(i => i.rightKey = true);
            TestGame.Press(i => i.leftKey = true);
            Assert.Equal(1, GameState.lookingAtCollectible);
        }

        [Fact]
        public void TheViewscreenIsRefusedWhileTheSelfDestructSystemIsOn()
        {
            GameState.destructionSystemOn = true;
            // Each of rooms 1, 2 and 6 is tried in turn, and in every one V must leave the
            // perspective unchanged.
            foreach (byte room in new byte[] { 1, 2, 6 })
            {
                GameState.perspective = room;
                TestGame.Press(i => i.vKey = true);
                Assert.Equal(room, GameState.perspective);
            }
        }

        [Fact]
        public void TheLogKeepsATypedLineAndTheTransmissionsOverlayOpensOnR()
        {
            // The grave key opens the log. The text is appended to typedString directly instead of
            // being typed key by key. Enter then stores it at index 0 and shows it, and grave
            // closes the log again.
            TestGame.Press(i => i.gravKey = true);
            Assert.True(GameState.captainsLogOpen);
            ProgramState.typedString += "Landed safely";
            TestGame.Press(i => i.enterKey = true);
            Assert.Equal("Landed safely", GameState.captainsLog[0]);
            Assert.Contains("Landed safely", TestGame.ScreenText());
            TestGame.Press(i => i.gravKey = true);
            Assert.False(GameState.captainsLogOpen);

            // Two transmissions are sent so the overlay has to show the newest one. R opens the
            // overlay and marks that last transmission as seen.
            GameUtil.SendTransmission(0, "Old news");
            GameUtil.SendTransmission(0, "Hello captain");
            TestGame.Press(i => i.rKey = true);
            Assert.True(GameState.transmissionsOpen);
            Assert.True(GameState.GetLastTransmission().seen);
            Assert.Contains("Hello captain", TestGame.ScreenText());
        }

        [Fact]
        public void Story1ArrivesAtClock10AndBlinksUntilSeen()
        {
            // With the list emptied, story point 0 and the clock at 9, story1 must appear as the
            // clock ticks to exactly 10, within three frames.
            GameState.transmissions.Clear();
            GameState.storyPoint = 0;
            GameState.cosmosClock = 9;
            TestGame.FramesUntil(() => GameState.transmissions.Count > 0, 3);
            Assert.Equal(10, GameState.cosmosClock);
            Assert.Equal(ProgramState.text.GetText("story1"), GameState.GetLastTransmission().text);
            // The unseen transmission turns flashTransmission on and draws the ‼ marker, and R
            // turns it off again.
            TestGame.FramesUntil(() => GameState.flashTransmission, 2);
            Assert.Contains("‼", TestGame.ScreenText());
            TestGame.Press(i => i.rKey = true);
            TestGame.FramesUntil(() => !GameState.flashTransmission, 2);
            // One more frame, and the list still holds only story1, so it is not sent again once
            // seen.
            TestGame.Frame(new Input());
            Assert.Single(GameState.transmissions);
        }

        [Fact]
        public void StoryStagesFollowTheirGoals()
        {
            GameState.storyPoint = 1;
            // Gives the listed ids one at a time, so repeated ids count up: 133 twice, 136 four
            // times, 141 twice. A single frame must then move story point 1 to 2.
            foreach (byte id in new byte[] { 133, 133, 128, 129, 136, 136, 136, 136, 141, 141 }) { InventoryUtil.Give(GameState.inventory, id); }
            TestGame.Frame(new Input());
            Assert.Equal(2, GameState.storyPoint);

            // A mine over dirt hints once; a refinery among the buildings moves the story on.
            Entity entity = GameUtil.GetCurrentEntity();
            // Tile 105 goes at column 3, three rows below half the height, and cell [3, 3] is
            // cleared.
            entity.map[3, entity.height / 2 + 3] = 105;
            entity.map[3, 3] = 0;
            // Three frames give the hint three chances to repeat, and the Single assertion
            // requires it was sent only once.
            for (int n = 0; n < 3; n++) { TestGame.Frame(new Input()); }
            Assert.Equal(ProgramState.text.GetText("story4N"), GameState.GetLastTransmission().text);
            Assert.Single(GameState.transmissions.FindAll(t => t.text == ProgramState.text.GetText("story4N")));
            // The story point is forced to 4, and tile 107 at column 5 must move it to 5 in one
            // frame.
            GameState.storyPoint = 4;
            entity.map[5, entity.height / 2 + 5] = 107;
            TestGame.Frame(new Input());
            Assert.Equal(5, GameState.storyPoint);
        }

        [Fact]
        public void AMeteorSkipsSlotsGrabbingEmptied()
        {
            // Empties every body slot of every non-null system. The clock must then still get from
            // 999 to 1001 within three frames.
            foreach (System system in GameState.systems) { for (int e = 0; system != null && e < system.entities.Length; e++) { system.entities[e] = null; } }
            GameState.cosmosClock = 999;
            TestGame.FramesUntil(() => GameState.cosmosClock == 1001, 3);
        }

        [Fact]
        public void ARepairTakesItsResourcesAndClearsTheDamage()
        {
            // Starts from 30 empty two-value inventory slots and damage 2 in slot 0. P with
            // nothing held leaves the damage as it is.
            GameState.inventory = new short[30, 2];
            GameState.perspective = 1;
            GameState.damages[0] = 2;
            TestGame.Press(i => i.pKey = true);
            Assert.Equal(2, GameState.damages[0]);
            // With two of 132 and one of 135, P clears the damage and uses up both ids completely.
            InventoryUtil.Give(GameState.inventory, 132, 2);
            InventoryUtil.Give(GameState.inventory, 135, 1);
            TestGame.Press(i => i.pKey = true);
            Assert.Equal(0, GameState.damages[0]);
            Assert.False(InventoryUtil.Contains(GameState.inventory, 132) || InventoryUtil.Contains(GameState.inventory, 135));

            // With ten each of 144 and 138 and petroop at 5, U then F must give a maximum of 11
            // and petroop 6. A second F then shows fuelConvertWarning.
            InventoryUtil.Give(GameState.inventory, 144, 10);
            InventoryUtil.Give(GameState.inventory, 138, 10);
            GameState.petroop = 5;
            TestGame.Press(i => i.uKey = true);
            TestGame.Press(i => i.fKey = true);
            Assert.Equal(11, GameState.maxPetroop);
            Assert.Equal(6, GameState.petroop);
            TestGame.Press(i => i.fKey = true);
            Assert.Equal(ProgramState.text.GetText("fuelConvertWarning"), ProgramState.warning);
        }

        [Fact]
        public void DeadThenTheCountdownRunsTheCutsceneAndGivesANewShip()
        {
            // After three of 130 are given, T then D turns the destruction system on, and B turns
            // it off again.
            InventoryUtil.Give(GameState.inventory, 130, 3);
            TestGame.Press(i => i.tKey = true);
            TestGame.Press(i => i.dKey = true);
            Assert.True(GameState.destructionSystemOn);
            TestGame.Press(i => i.bKey = true);
            Assert.False(GameState.destructionSystemOn);
            TestGame.Press(i => i.dKey = true);
            // Each character is one press with only its own key down. Typing d, e, a, d starts a
            // countdown of 30, or 29 if a tick has already passed, which the range allows.
            foreach (char key in "dead")
            {
                TestGame.Press(i => { i.dKey = key == 'd'; i.eKey = key == 'e'; i.aKey = key == 'a'; });
            }
            Assert.InRange(GameState.destructionCountdown, 29, 30);
            // Room keys still work during the countdown: C moves to perspective 2.
            TestGame.Press(i => i.cKey = true);
            Assert.Equal(2, GameState.perspective);

            // A countdown of 1 must reach the cutscene at slide 0 within three frames. Space and
            // one frame then return to play at perspective 0, with no 130 left and the
            // selfDestructed message shown.
            GameState.destructionCountdown = 1;
            TestGame.FramesUntil(() => GameState.mode == GameState.Mode.Cutscene, 3);
            Assert.Equal(0, GameState.cutsceneSlide);
            TestGame.Press(i => i.spaceKey = true);
            TestGame.Frame(new Input());
            Assert.Equal(GameState.Mode.Playing, GameState.mode);
            Assert.Equal(0, GameState.perspective);
            Assert.False(InventoryUtil.Contains(GameState.inventory, 130));
            Assert.Equal(ProgramState.text.GetText("selfDestructed"), ProgramState.message);
        }

        [Fact]
        public void WithTheHomeworldGoneTheNewShipWaitsAtTheStar()
        {
            // The homeworld in slot 0 of system 0 is taken out before the countdown ends. It is
            // put back as soon as the cutscene starts, and the new ship is then expected at the
            // star, at position 0 in system 0.
            Entity home = GameState.systems[0].entities[0];
            GameState.systems[0].entities[0] = null;
            GameState.destructionCountdown = 1;
            TestGame.FramesUntil(() => GameState.mode == GameState.Mode.Cutscene, 3);
            GameState.systems[0].entities[0] = home;
            Assert.Equal(0, GameState.systemPosX);
            Assert.Equal(0, GameState.inSystem);
        }

        [Fact]
        public void ActionStationsScanAndGrabMaterial()
        {
            // Puts a new entity named Rubble in the last slot of the current system, and adds
            // addon 1. T then N must post scanMaterial as the first left bridge line.
            System system = GameUtil.GetCurrentSystem();
            GameState.inEntity = system.entities.Length - 1;
            Entity material = new Entity("Rubble", 5, 0, 0, 0);
            system.entities[GameState.inEntity] = material;
            AttributeUtil.Add(GameState.addons, 1);
            TestGame.Press(i => i.tKey = true);
            TestGame.Press(i => i.nKey = true);
            Assert.Equal(ProgramState.text.GetText("scanMaterial"), GameState.leftBridgeChat[0]);
            // G must empty the slot. The last assertion accepts either outcome: the receivedLoot
            // message, or collectible 242 held.
            TestGame.Press(i => i.gKey = true);
            Assert.Null(system.entities[GameState.inEntity]);
            Assert.True(ProgramState.message == ProgramState.text.GetText("receivedLoot") || AttributeUtil.Contains(GameState.collectibles, 242));
        }

        [Fact]
        public void TheCargoBayBeamsTheChosenCargoOntoTheBody()
        {
            // The index is raised before each search, so the search starts with the system after
            // the current one. It stops at the first system that has a body of type 3.
            do
            {
                GameState.inSystem++;
                GameState.inEntity = global::System.Array.FindIndex(GameUtil.GetCurrentSystem().entities, e => e != null && e.type == 3);
            }
            while (GameState.inEntity < 0);
            Entity planet = GameUtil.GetCurrentEntity();
            GameState.location = 2;
            GameState.perspective = 2;
            GameState.bodyPosX = 0;
            GameState.bodyPosY = 0;
            GameState.flipSide = false;
            // The cell that the later assertions read, [128, 96], is cleared first, along with the
            // inventory and the cargo choice.
            planet.map[128, 32 + 64] = 0;
            GameState.inventory = new short[30, 2];
            GameState.cargoChoice = 0;
            InventoryUtil.Give(GameState.inventory, 131, 2);
            // Right moves the choice off 131 to a slot holding nothing, so Enter warns
            // nothingToBeam. Left goes back, and Enter puts 131's tile in the cell and leaves one
            // of the two.
            TestGame.Press(i => i.rightKey = true);
            TestGame.Press(i => i.enterKey = true);
            Assert.Equal(ProgramState.text.GetText("nothingToBeam"), ProgramState.warning);
            TestGame.Press(i => i.leftKey = true);
            TestGame.Press(i => i.enterKey = true);
            Assert.Equal(TileUtil.GetTileFromResource(131), planet.map[128, 32 + 64]);
            Assert.Equal(1, InventoryUtil.GetAmount(GameState.inventory, 131));

            // With damage 4 added, the same Enter is refused with damagedTelepopper.
            AttributeUtil.Add(GameState.damages, 4);
            TestGame.Press(i => i.enterKey = true);
            Assert.Equal(ProgramState.text.GetText("damagedTelepopper"), ProgramState.warning);
        }

        [Fact]
        public void QuitSavesAndPlayComesBackToTheSameRoom()
        {
            // Q from room 2 goes to the main menu and starts a save. The test waits for the save
            // and for cosmosExists before going on.
            GameState.perspective = 2;
            ProgramState.menuMode = 0;
            ProgramState.devMode = false;
            TestGame.Press(i => i.qKey = true);
            Assert.Equal(GameState.Mode.MainMenu, GameState.mode);
            Assert.True(ProgramState.savingTick > 0);
            FrameWaitsForSave();
            TestGame.FramesUntil(() => GameState.cosmosExists, 10);
            // The perspective is set to 0 before P is pressed on the menu, so getting back 2 shows
            // the room was restored by the load.
            GameState.perspective = 0;
            TestGame.Press(i => i.pKey = true);
            Assert.Equal(GameState.Mode.Playing, GameState.mode);
            Assert.Equal(2, GameState.perspective);
        }

        /// <summary>
        /// The program's input and beeper loops never end and hold the thread pool's threads;
        /// loops like them here. The save still begins as play is left, so the menu's quit right
        /// after is refused while it runs, or comes once the file is written.
        /// </summary>
        [Fact]
        public void QuitOnTheMenuRightAfterPlayWaitsForTheSaveWhileLoopsHoldThePool()
        {
            // Starts twice the processor count of tasks that poll the token every millisecond,
            // keeping thread-pool threads busy.
            CancellationTokenSource stop = new CancellationTokenSource();
            Task[] loops = new Task[Environment.ProcessorCount * 2];
            for (int n = 0; n < loops.Length; n++)
            {
                loops[n] = Task.Run(() => { while (!stop.IsCancellationRequested) { Thread.Sleep(1); } });
            }
            try
            {
                ProgramState.menuMode = 0;
                ProgramState.devMode = false;
                TestGame.Press(i => i.qKey = true);
                // The second Q is pressed on the menu right after leaving play. The assertion
                // accepts either staying on the menu or a save that has already finished.
                TestGame.Press(i => i.qKey = true);
                Assert.True(GameState.mode == GameState.Mode.MainMenu || WriteUtil.saveThread.IsCompleted);
            }
            finally
            {
                // The loops are cancelled even when the assertion fails; they stop on their own
                // and are not awaited.
                stop.Cancel();
            }
        }

        [Fact]
        public void F1HidesTheInterfaceAndMusicTogglesOnWindowsOnly()
        {
            // F1 hides the quit label, and a second F1 brings it back.
            TestGame.Press(i => i.f1Key = true);
            Assert.DoesNotContain(ProgramState.text.GetText("quit"), TestGame.ScreenText());
            TestGame.Press(i => i.f1Key = true);
            Assert.Contains(ProgramState.text.GetText("quit"), TestGame.ScreenText());

            // With both music flags off, M leaves playMusic off. With isWindows set, M starts the
            // music player and M again stops it. isWindows is cleared before the last assertion.
            ProgramState.playMusic = ProgramState.lastPlayMusic = false;
            TestGame.Press(i => i.mKey = true);
            Assert.False(ProgramState.playMusic);
            ProgramUtil.isWindows = true;
            TestGame.Press(i => i.mKey = true);
            Assert.True(Game.musicPlayer.controls.playing);
            TestGame.Press(i => i.mKey = true);
            ProgramUtil.isWindows = false;
            Assert.False(Game.musicPlayer.controls.playing);
        }

        [Fact]
        public void AutosaveComesEveryIntervalOfTheClockWhenOn()
        {
            // With an interval of 600000, the clock ticking from 599 to 600 must start a save,
            // which is waited out.
            ProgramState.autosaveInterval = 600000;
            ProgramState.savingTick = 0;
            GameState.cosmosClock = 599;
            TestGame.FramesUntil(() => GameState.cosmosClock == 600, 3);
            Assert.True(ProgramState.savingTick > 0);
            FrameWaitsForSave();

            // With an interval of 10000, the clock ticking from 9 to 10 must start no save.
            ProgramState.savingTick = 0;
            ProgramState.autosaveInterval = 10000;
            GameState.cosmosClock = 9;
            TestGame.FramesUntil(() => GameState.cosmosClock == 10, 3);
            Assert.Equal(0, ProgramState.savingTick);
        }
    }
}
