/*
 * Drives the game's front end through the shared TestGame instance, one frame or key press at a
 * time, and checks the mode it ends in, the text on screen and the files it writes. xUnit builds a
 * new instance of the class for each test, so the constructor runs before every test. Each test
 * sets the GameState and ProgramState statics it depends on before pressing keys, because the game
 * and its state are shared by all tests. Cosmos() turns the generated systems into one string, so
 * a saved and reloaded cosmos can be compared with the one that was saved.
 */
using System.IO;
using Xunit;

namespace Startron.Tests
{
    /// <summary>
    /// The front end: splash, intro, main menu, options, and a new cosmos saved and loaded.
    /// </summary>
    public class StartTests
    {
        /// <summary>
        /// Runs before every test, so each test starts with no config file and reset settings,
        /// whatever the test before it left behind.
        /// </summary>
        public StartTests()
        {
            // File.Delete does not throw when the file is absent, so this also works on the first
            // run.
            File.Delete("startron.cfg");
            InitialisationUtil.ResetSettings();
            // Reading the static field runs TestGame's static constructor, which builds the game
            // before any test changes state.
            _ = TestGame.game;
        }

        [Fact]
        public void SplashRunsIntoTheIntroWhenNoCosmosIsSavedAndAKeySkipsToTheMenu()
        {
            // A cosmos name with no saved file, so the splash goes on to the intro.
            GameState.cosmosName = "no-cosmos-here";
            ProgramState.creditsSplashPosition1 = 150;
            GameState.mode = GameState.Mode.Splash;
            // Waits at most 10 seconds of real frames for the splash to end.
            TestGame.FramesUntil(() => GameState.mode != GameState.Mode.Splash, 10);
            Assert.Equal(GameState.Mode.Started, GameState.mode);

            // The intro text is checked only after the first slide has passed.
            TestGame.FramesUntil(() => GameState.introSlide > 0, 10);
            Assert.Contains("IN A.D. 2101", TestGame.ScreenText());

            TestGame.Press(i => i.spaceKey = true);
            TestGame.Frame(new Input());
            Assert.Equal(GameState.Mode.MainMenu, GameState.mode);
            // Expected text comes from ProgramState.text, so the check holds for whichever
            // language is loaded.
            Assert.Contains(ProgramState.text.GetText("options"), TestGame.ScreenText());
        }

        [Fact]
        public void OptionsChangedInTheMenuAreWrittenAndReadBackAtTheNextStart()
        {
            GameState.mode = GameState.Mode.MainMenu;
            // menuMode 0 is the main menu; o switches it to 2, the options screen.
            ProgramState.menuMode = 0;
            TestGame.Press(i => i.oKey = true);
            Assert.Equal(2, ProgramState.menuMode);
            // The first option row is the language: right moves it from the en-gb default to en-us
            // and swaps in the matching text object.
            TestGame.Press(i => i.rightKey = true);
            Assert.Equal("en-us", ProgramState.language);
            Assert.IsType<TextEnUs>(ProgramState.text);
            // Each down moves to the next option row and the left or right after it changes that
            // row; the reload below shows the results: autosave at 10000, the player-data flag and
            // transition cinematics both off, and the neutral colour changed.
            TestGame.Press(i => i.downKey = true);
            TestGame.Press(i => i.leftKey = true);
            TestGame.Press(i => i.downKey = true);
            TestGame.Press(i => i.leftKey = true);
            TestGame.Press(i => i.downKey = true);
            TestGame.Press(i => i.leftKey = true);
            for (int n = 0; n < 3; n++) { TestGame.Press(i => i.downKey = true); }
            TestGame.Press(i => i.rightKey = true);
            // The colour is read after the change, so the reload can be compared with it.
            short neutral = GameState.neutralInterfaceColour;
            // l leaves the options and returns to the main menu, which is when the settings are
            // written.
            TestGame.Press(i => i.lKey = true);
            Assert.Equal(0, ProgramState.menuMode);

            // Resetting before loading proves that the values below come from startron.cfg and not
            // from memory.
            InitialisationUtil.ResetSettings();
            ReadUtil.LoadConfig();
            Assert.Equal("en-us", ProgramState.language);
            Assert.IsType<TextEnUs>(ProgramState.text);
            Assert.Equal(10000, ProgramState.autosaveInterval);
            Assert.False(ProgramState.obfuscatePlayerData);
            Assert.False(GameState.transitionCinematics);
            Assert.Equal(neutral, GameState.neutralInterfaceColour);
            Assert.NotEqual(1, neutral);
        }

        [Fact]
        public void CreditsOpenAndCloseAndQuitEndsTheGame()
        {
            GameState.mode = GameState.Mode.MainMenu;
            ProgramState.menuMode = 0;
            TestGame.Press(i => i.cKey = true);
            Assert.Contains(ProgramState.text.GetText("credits3"), TestGame.ScreenText());
            // Escape closes the credits and returns to menuMode 0.
            TestGame.Press(i => i.escapeKey = true);
            Assert.Equal(0, ProgramState.menuMode);
            TestGame.Press(i => i.qKey = true);
            Assert.Equal(GameState.Mode.Quit, GameState.mode);
        }

        [Fact]
        public void WithoutAConfigFileTheDefaultsStay()
        {
            // The constructor deleted the config file, so loading leaves every default in place.
            ReadUtil.LoadConfig();
            Assert.Equal("en-gb", ProgramState.language);
            Assert.Equal(600000, ProgramState.autosaveInterval);
            Assert.True(GameState.transitionCinematics);
        }

        /// <summary>
        /// Runs once with the player-data flag on and once with it off.
        /// </summary>
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void NewGameSavesTheCosmosAndPlayLoadsTheSameOneBack(bool obfuscated)
        {
            ProgramState.obfuscatePlayerData = obfuscated;
            GameState.cosmosName = "test-cosmos";
            TestGame.NewCosmos();
            Assert.Contains("playerDataObfuscated:" + obfuscated, File.ReadAllText("test-cosmos.cms"));
            // g again while the new cosmos is still being made, once its save tick has run out, is
            // passed over.
            ProgramState.savingTick = 0;
            TestGame.Press(i => i.gKey = true);
            // The first g starts a fresh generation, which clears cosmosExists until it finishes.
            Assert.False(GameState.cosmosExists);
            ProgramState.savingTick = 0;
            TestGame.Press(i => i.gKey = true);
            // Generation can take a long time, so the wait allows up to 120 seconds.
            TestGame.FramesUntil(() => GameState.cosmosExists && GameState.cosmosReadout != null, 120);
            string before = Cosmos();
            // The transmission text holds a comma and markup, and the log line below holds a
            // colon, so the save and load must keep such characters intact.
            GameState.transmissions.Add(new Transmission(0, 1, 2, -1, -1, "Hello, there<br/>again"));
            GameState.captainsLog[3] = "log: line";
            // Running the save task on this thread means the file is complete before the state
            // below is wiped.
            WriteUtil.GetNewSaveThread().RunSynchronously();

            GameState.systems = null;
            GameState.transmissions.Clear();
            GameState.captainsLog = GameState.NewCaptainsLog();
            // cosmosExists is set again so that p is accepted and reads the file back.
            GameState.cosmosExists = true;
            ProgramState.savingTick = 0;
            TestGame.Press(i => i.pKey = true);

            Assert.Equal(GameState.Mode.Playing, GameState.mode);
            Assert.Equal(before, Cosmos());
            Assert.Equal("Hello, there<br/>again", GameState.transmissions[0].text);
            Assert.Equal(2, GameState.transmissions[0].entityIndex);
            Assert.Equal("log: line", GameState.captainsLog[3]);
            // Log entries that were never written load back empty.
            Assert.Equal("", GameState.captainsLog[4]);
        }

        [Fact]
        public void PlayWithoutTheCosmosFileWarns()
        {
            GameState.mode = GameState.Mode.MainMenu;
            ProgramState.menuMode = 0;
            GameState.cosmosName = "missing-cosmos";
            // p is allowed, but the file for this name does not exist, so the game stays in the
            // menu and shows a warning.
            GameState.cosmosExists = true;
            ProgramState.savingTick = 0;
            TestGame.Press(i => i.pKey = true);
            Assert.Equal(GameState.Mode.MainMenu, GameState.mode);
            Assert.Equal(ProgramState.text.GetText("missingFile"), ProgramState.warning);
        }

        [Fact]
        public void ThePictureEditorExportsWhatIsPainted()
        {
            GameState.mode = GameState.Mode.MainMenu;
            ProgramState.menuMode = 0;
            ProgramState.devMode = false;
            // With devMode off, this sequence of presses paints and then exports picture.txt.
            TestGame.Press(i => i.dKey = true);
            TestGame.Press(i => i.plusKey = true);
            TestGame.Press(i => i.rightKey = true);
            TestGame.Press(i => i.eKey = true);
            TestGame.Press(i => i.oKey = true);
            TestGame.Press(i => i.dKey = true);
            string[] rows = File.ReadAllLines("picture.txt");
            Assert.Equal(32, rows.Length);
            // The exported grid has 32 rows; after these presses the first row starts 0,1,0.
            Assert.StartsWith("0,1,0,", rows[0]);
        }

        /// <summary>
        /// Joins the current system index, chits, petroop and headline with each system's Serialise
        /// output; null slots in the array are skipped.
        /// </summary>
        static string Cosmos()
        {
            string text = GameState.inSystem + " " + GameState.chits + " " + GameState.petroop + " " + GameState.headline + "\n";
            foreach (System system in GameState.systems)
            {
                if (system != null) { text += system.Serialise(); }
            }
            return text;
        }
    }
}
