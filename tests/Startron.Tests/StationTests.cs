/*
 * Puts a played cosmos at a fixed place on the ring of Space Dock 1 and drives its venues with key
 * presses. The cosmos is generated only once, but the constructor resets position, money,
 * inventory, story and messages before each test, so no test depends on the one before it. Enter
 * sets the ring angle first, so a venue key enters the venue at once instead of walking to its
 * door. Buy picks a menu row and presses enter once for each item. Expected chits are written as
 * sums of the prices, starting from the 1000 the constructor gives.
 */
using System;
using Xunit;

namespace Startron.Tests
{
    /// <summary>
    /// The space station: docked at Space Dock 1 (system 0, body 1), walking the ring and using
    /// its venues with the keys a player presses.
    /// </summary>
    public class StationTests
    {
        public StationTests()
        {
            // Generates and plays a cosmos only if one is not already being played.
            TestGame.PlayNewCosmos("station-cosmos");
            GameState.transitionCinematics = false;
            // Location 2 with system 0 and entity 1 is Space Dock 1; room 5 with perspective 5 is
            // the ring, where l at the exit leaves to perspective 0.
            GameState.location = 2;
            GameState.inSystem = 0;
            GameState.inEntity = 1;
            GameState.perspective = 5;
            GameState.room = 5;
            // 254 is away from the bar's door, which the walk test reaches at 282, so a venue key
            // here starts a walk.
            GameState.stationTorusAngle = 254;
            // -1 means no walk is in progress.
            GameState.target3DAngleFrom = GameState.target3DAngleTo = -1;
            GameState.chits = 1000;
            GameState.bankChits = 0;
            // A step of 1 lets the bank test work through 10, 100 and 1000.
            GameState.bankTransactionSize = 1;
            GameState.fine = 0;
            GameState.storyPoint = 1;
            GameState.engineColour = 12;
            // An empty inventory of 30 rows, two values each.
            GameState.inventory = new short[30, 2];
            GameState.addons = new byte[4];
            GameState.transmissions.Clear();
            GameState.conversation = null;
            GameState.jobIndex = -1;
            GameState.menuChoice = 0;
            GameState.captainsLogOpen = false;
            GameState.transmissionsOpen = false;
            ProgramState.warning = null;
            ProgramState.message = null;
        }

        /// <summary>
        /// Puts the player at the given angle, so the key enters the venue whose door is there.
        /// </summary>
        static void Enter(double angle, Action<Input> key)
        {
            GameState.stationTorusAngle = angle;
            TestGame.Press(key);
        }

        static void Buy(int row, int count)
        {
            GameState.menuChoice = (byte)row;
            // Each enter buys one item from the chosen row.
            for (int n = 0; n < count; n++) { TestGame.Press(i => i.enterKey = true); }
        }

        [Fact]
        public void AVenueKeyAwayFromItsDoorWalksThereAndAtTheDoorEntersIt()
        {
            TestGame.Press(i => i.bKey = true);
            // b starts a walk that begins at 282.
            Assert.Equal(282, GameState.target3DAngleFrom);
            TestGame.FramesUntil(() => GameState.target3DAngleFrom == -1, 5);
            // The walk ends somewhere on the bar's stretch of the ring, from 282 to 312, with the
            // camera turned to match.
            Assert.InRange(GameState.stationTorusAngle, 282, 312);
            Assert.Equal(GameState.stationTorusAngle, GameState.cam3DAY);
            Assert.Contains("Planck's Bar", TestGame.ScreenText());

            // Now at the door, the same key enters the bar, room 1.
            TestGame.Press(i => i.bKey = true);
            Assert.Equal(1, GameState.room);
            Assert.Same(Constant.BAR_MENU, GameState.currentMenu);
            Assert.Contains("Planck's Bar", TestGame.ScreenText());
        }

        [Fact]
        public void StoryTwosShoppingListIsBoughtAtSpaceDockOneAndSoldBack()
        {
            Enter(290, i => i.bKey = true);
            Buy(0, 1);
            Buy(1, 1);
            Buy(2, 2);
            TestGame.Press(i => i.lKey = true);
            // p at angle 27 enters room 3, the second shop on the list.
            Enter(27, i => i.pKey = true);
            Assert.Equal(3, GameState.room);
            Buy(0, 4);
            Buy(1, 2);

            // Completing the list moves the story from 1 to 2 and sends the story3 transmission.
            Assert.Equal(2, GameState.storyPoint);
            Assert.Equal(ProgramState.text.GetText("story3"), GameState.GetLastTransmission().text);
            // 1000 - 20 - 30 - 50 - 160 - 60 leaves 680 chits.
            Assert.Equal(1000 - 20 - 30 - 2 * 25 - 4 * 40 - 2 * 30, GameState.chits);

            // Row 1 is still chosen, so backspace sells back one of the two items bought there:
            // one of item 141 remains and 12 chits come back, giving 692.
            TestGame.Press(i => i.backSpaceKey = true);
            Assert.Equal(1, InventoryUtil.GetAmount(GameState.inventory, 141));
            Assert.Equal(1000 - 20 - 30 - 2 * 25 - 4 * 40 - 2 * 30 + 12, GameState.chits);
        }

        [Fact]
        public void ShopsRefuseWhatIsNotForSaleOrTooDearAndBuyOnlyWhatIsHeld()
        {
            Enter(117, i => i.cKey = true);
            Assert.Equal(6, GameState.room);
            // Row 0 of room 6 is not for sale.
            TestGame.Press(i => i.enterKey = true);
            Assert.Equal(ProgramState.text.GetText("notAvailable"), ProgramState.warning);
            // Nothing is held, so selling takes nothing and pays nothing.
            TestGame.Press(i => i.backSpaceKey = true);
            Assert.Equal(1000, GameState.chits);
            TestGame.Press(i => i.lKey = true);

            GameState.chits = 10;
            Enter(27, i => i.pKey = true);
            // Row 0 of room 3 costs 40, more than the 10 chits held, so nothing is bought and
            // nothing is charged.
            TestGame.Press(i => i.enterKey = true);
            Assert.Equal(ProgramState.text.GetText("noFunds"), ProgramState.warning);
            Assert.Equal(10, GameState.chits);
            Assert.Equal(0, InventoryUtil.GetAmount(GameState.inventory, 136));
        }

        [Fact]
        public void TheAddonShopFitsAnAddonOnceAndChangesTheThrusterTrails()
        {
            // Entity 0 of the same system, where the addon shop is room 4.
            GameState.inEntity = 0;
            Enter(27, i => i.aKey = true);
            Assert.Equal(4, GameState.room);
            Buy(0, 1);
            Assert.True(AttributeUtil.Contains(GameState.addons, 1));
            Assert.Equal(1000 - Constant.ADDONS_MENU[0, 1], GameState.chits);
            // Buying the same addon again is refused and costs nothing.
            Buy(0, 1);
            Assert.Equal(ProgramState.text.GetText("alreadyPurchased"), ProgramState.warning);
            Assert.Equal(1000 - Constant.ADDONS_MENU[0, 1], GameState.chits);

            // Row 2 is also refused as already purchased.
            Buy(2, 1);
            Assert.Equal(ProgramState.text.GetText("alreadyPurchased"), ProgramState.warning);
            Buy(3, 1);
            // Row 3 changes the engine colour from 12 to 10.
            Assert.Equal(10, GameState.engineColour);
            // The addon on row 5 costs more than the chits left, so addon 6 is not fitted.
            Buy(5, 1);
            Assert.Equal(ProgramState.text.GetText("noFunds"), ProgramState.warning);
            Assert.False(AttributeUtil.Contains(GameState.addons, 6));
        }

        [Fact]
        public void ABarJobIsHandedInOnlyWithItsGoodsForChitsAndARating()
        {
            Entity dock = GameUtil.GetCurrentEntity();
            int varC = dock.varC;
            Enter(290, i => i.bKey = true);
            TestGame.Press(i => i.oKey = true);
            // The offered job is (0 + 1 + varC) mod the number of WORK_OPTIONS rows; with varC 2
            // it is row 3, if the table has more than three rows.
            int job = (0 + 1 + varC) % Constant.WORK_OPTIONS.GetLength(0);
            Assert.Equal(job, GameState.jobIndex);
            Assert.Contains(ProgramState.text.GetText("handIn"), TestGame.ScreenText());

            // Without the job's goods the hand-in is refused and the conversation stays open.
            TestGame.Press(i => i.hKey = true);
            Assert.Equal(ProgramState.text.GetText("cannotHandIn"), ProgramState.warning);
            Assert.NotNull(GameState.conversation);

            // Column 0 of the job's row is the item and column 1 the amount needed.
            InventoryUtil.Give(GameState.inventory, (byte)Constant.WORK_OPTIONS[job, 0], Constant.WORK_OPTIONS[job, 1]);
            int ratings = dock.ratingScience + dock.ratingTourism + dock.ratingProduction;
            TestGame.Press(i => i.hKey = true);
            // Handing in pays column 3, takes the goods, adds 50 spread over the three ratings,
            // moves varC on so the next job differs, and ends the conversation.
            Assert.Equal(1000 + Constant.WORK_OPTIONS[job, 3], GameState.chits);
            Assert.Equal(0, InventoryUtil.GetAmount(GameState.inventory, (byte)Constant.WORK_OPTIONS[job, 0]));
            Assert.Equal(ratings + 50, dock.ratingScience + dock.ratingTourism + dock.ratingProduction);
            Assert.Equal(varC + 1, dock.varC);
            Assert.Null(GameState.conversation);
            Assert.Equal(-1, GameState.jobIndex);
        }

        [Fact]
        public void TheBankDepositsAndWithdrawsInStepsOfOneToAThousand()
        {
            Enter(75, i => i.kKey = true);
            Assert.Equal(10, GameState.room);
            // i raises the step from 1 to 10, so d moves 10 chits into the bank.
            TestGame.Press(i => i.iKey = true);
            TestGame.Press(i => i.dKey = true);
            Assert.Equal(990, GameState.chits);
            Assert.Equal(10, GameState.bankChits);
            // Three more presses go to 100, then 1000, and then stay at 1000.
            for (int n = 0; n < 3; n++) { TestGame.Press(i => i.iKey = true); }
            Assert.Equal(1000, GameState.bankTransactionSize);
            // A deposit of 1000 with 990 chits and a withdrawal of 1000 with 10 in the bank both
            // change nothing.
            TestGame.Press(i => i.dKey = true);
            TestGame.Press(i => i.wKey = true);
            Assert.Equal(990, GameState.chits);
            // Each e lowers the step: 1000, then 100, then 10, so w takes back the 10 held and
            // restores 1000 chits.
            TestGame.Press(i => i.eKey = true);
            TestGame.Press(i => i.eKey = true);
            TestGame.Press(i => i.wKey = true);
            Assert.Equal(1000, GameState.chits);
            Assert.Equal(0, GameState.bankChits);
        }

        [Fact]
        public void LeavingAtTheExitReturnsToTheBody()
        {
            // With no fine, l at the exit leaves the station; location and room are unchanged.
            TestGame.Press(i => i.lKey = true);
            Assert.Equal(0, GameState.perspective);
            Assert.Equal(2, GameState.location);
            Assert.Equal(5, GameState.room);
        }

        [Fact]
        public void AFineSendsTheExitToTheAdministrationWhichTakesChitsThenTheBank()
        {
            GameState.fine = 1200;
            GameState.bankChits = 500;
            // An unpaid fine sends the exit to the administration, room 12, still inside the
            // station.
            TestGame.Press(i => i.lKey = true);
            Assert.Equal(12, GameState.room);
            Assert.Equal(5, GameState.perspective);
            // p pays 1000 from chits and the other 200 from the bank, leaving 300 there, then
            // leaves.
            TestGame.Press(i => i.pKey = true);
            Assert.Equal(0, GameState.fine);
            Assert.Equal(0, GameState.chits);
            Assert.Equal(300, GameState.bankChits);
            Assert.Equal(0, GameState.perspective);
        }

        [Fact]
        public void AFineIsRefusedWithoutFundsAndTheAdministrationCanBeLeftForTheRing()
        {
            GameState.fine = 100;
            GameState.chits = 0;
            TestGame.Press(i => i.lKey = true);
            // A second l leaves the administration for the ring.
            TestGame.Press(i => i.lKey = true);
            Assert.Equal(5, GameState.room);
            Assert.Equal(5, GameState.perspective);

            TestGame.Press(i => i.lKey = true);
            // With no funds the fine stays, a fineNotPaid transmission is sent, and the player
            // still leaves.
            TestGame.Press(i => i.pKey = true);
            Assert.Equal(100, GameState.fine);
            Assert.Equal(ProgramState.text.GetText("fineNotPaid"), GameState.GetLastTransmission().text);
            Assert.Equal(0, GameState.perspective);
        }

        [Fact]
        public void TheDatabaseTurnsItsPages()
        {
            Enter(5, i => i.dKey = true);
            Assert.Equal(0, GameState.room);
            // Left on page 0 stays on page 0.
            TestGame.Press(i => i.leftKey = true);
            Assert.Equal(0, GameState.page);
            TestGame.Press(i => i.rightKey = true);
            Assert.Equal(1, GameState.page);
            // page is zero-based but shown from 1, so page 1 reads "Page 2".
            Assert.Contains("Page 2", TestGame.ScreenText());
            TestGame.Press(i => i.lKey = true);
            Assert.Equal(5, GameState.room);
        }

        [Fact]
        public void APiratePortHasTheHideoutWhichBuysBackForLessAndItsDatabaseSendsTheGrogSignal()
        {
            // Shared cosmos: the changed system fields are saved and restored in finally so later
            // tests see the original system.
            System system = GameState.systems[0];
            int n = system.n, s = system.s, e = system.e, w = system.w;
            byte type = system.type;
            try
            {
                // These are the link and type values this test needs for system 0 to be a pirate
                // port.
                system.n = 1;
                system.s = system.e = system.w = -1;
                system.type = 3;
                GameState.storyPoint = 7;
                GameState.collectibles = new byte[16];

                // t enters the hideout, room 8, which adds collectible 253.
                TestGame.Press(i => i.tKey = true);
                Assert.Equal(8, GameState.room);
                Assert.True(AttributeUtil.Contains(GameState.collectibles, 253));
                Assert.Same(Constant.PIRATE_MENU, GameState.currentMenu);
                Buy(2, 1);
                TestGame.Press(i => i.backSpaceKey = true);
                // Buying from row 2 and selling it back leaves none of item 97 and fewer chits
                // than the 1000 at the start.
                Assert.Equal(0, InventoryUtil.GetAmount(GameState.inventory, 97));
                Assert.InRange(GameState.chits, 0, 999);
                TestGame.Press(i => i.lKey = true);

                Enter(180, i => i.dKey = true);
                // Leaving the database at story 7 moves the story to 8 and sends the signal for
                // grogSystem.
                TestGame.Press(i => i.lKey = true);
                Assert.Equal(8, GameState.storyPoint);
                Assert.Equal(ProgramState.text.GetText("grogEnergySignature"), GameState.GetLastTransmission().text);
                Assert.Equal(GameState.grogSystem, GameState.GetLastTransmission().systemIndex);
            }
            finally
            {
                system.n = n;
                system.s = s;
                system.e = e;
                system.w = w;
                system.type = type;
            }
        }

        [Fact]
        public void TheRendererPutsAWallInFrontOfTheCameraWhereTheMapHasOne()
        {
            Map3D station = GameState.spaceStationMap;
            try
            {
                // The station map is replaced by a map holding one wall, and restored in finally.
                GameState.spaceStationMap = new Map3D(2, 1, 0, false, true);
                // 30 ahead of the camera at angle 50, 16 wide.
                double a = 50 * Math.PI / 180, b = 35 * Math.PI / 180;
                // The wall's centre is the point (-20 cos 35°, 20 sin 35°) moved 30 along the
                // heading (sin 50°, cos 50°).
                double x = -20 * Math.Cos(b) + 30 * Math.Sin(a), z = 20 * Math.Sin(b) + 30 * Math.Cos(a);
                // The two nodes lie 8 either side of the centre along (cos 50°, -sin 50°), which
                // is at right angles to the heading.
                GameState.spaceStationMap.AddNode(x - 8 * Math.Cos(a), 0, z + 8 * Math.Sin(a));
                GameState.spaceStationMap.AddNode(x + 8 * Math.Cos(a), 0, z - 8 * Math.Sin(a));
                GameState.spaceStationMap.AddFace(0, 1, 0);
                GameState.stationTorusAngle = 50;
                TestGame.Frame(new Input());

                // Column 60 is the middle of the 120-wide screen, where the wall is drawn as a
                // full block in colour 7; the cell higher up and the cell near the left edge stay
                // clear, so the wall has limited height and width.
                Assert.Equal('█', GeneralDrawUtil.chars[60, 40]);
                Assert.Equal(7, GeneralDrawUtil.fores[60, 40]);
                Assert.NotEqual('█', GeneralDrawUtil.chars[60, 10]);
                Assert.NotEqual('█', GeneralDrawUtil.chars[5, 40]);
            }
            finally
            {
                GameState.spaceStationMap = station;
            }
        }
    }
}
