using System;
using System.Text;
using System.Threading.Tasks;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Startron.Tests
{
    /// <summary>
    /// One game for all tests, as the program makes it (Resource.Load runs once), with the keys a
    /// player presses set on Input as its own thread sets them.
    /// </summary>
    static class TestGame
    {
        public static readonly Game game;
        public static readonly Beeper beeper = new Beeper();

        static TestGame()
        {
            ProgramUtil.isWindows = false;
            InitialisationUtil.ResetSettings();
            game = new Game(120, 60);
            GeneralDrawUtil.CreateScreen();
        }

        /// <summary>
        /// A frame with the keys set, then a frame with none, so the next keys are not locked.
        /// </summary>
        public static void Press(Action<Input> keys)
        {
            Input input = new Input();
            keys(input);
            Frame(input);
            Frame(new Input());
        }

        public static void Frame(Input input)
        {
            game.Process(input, beeper);
            GeneralDrawUtil.ClearScreenBuffer();
            game.Draw();
        }

        /// <summary>
        /// Runs frames until the condition holds, failing after the given seconds.
        /// </summary>
        public static void FramesUntil(Func<bool> condition, int seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Frame(new Input());
            }
        }

        public static string ScreenText()
        {
            StringBuilder text = new StringBuilder();
            for (int y = 0; y < GeneralDrawUtil.chars.GetLength(1); y++)
            {
                for (int x = 0; x < GeneralDrawUtil.chars.GetLength(0); x++) { text.Append(GeneralDrawUtil.chars[x, y]); }
                text.Append('\n');
            }
            return text.ToString();
        }

        /// <summary>
        /// Unless a cosmos is already being played, generates one and plays it with the menu's p.
        /// </summary>
        public static void PlayNewCosmos(string name)
        {
            if (GameState.mode != GameState.Mode.Playing || GameState.systems == null)
            {
                GameState.cosmosName = name;
                NewCosmos();
                ProgramState.savingTick = 0;
                Press(i => i.pKey = true);
            }
        }

        /// <summary>
        /// Generates a cosmos with the menu's g key and waits until it is saved.
        /// </summary>
        public static void NewCosmos()
        {
            GameState.mode = GameState.Mode.MainMenu;
            ProgramState.menuMode = 0;
            ProgramState.devMode = false;
            FramesUntil(() => ProgramState.savingTick == 0 && WriteUtil.generationThread.Status == TaskStatus.Created, 20);
            Press(i => i.gKey = true);
            FramesUntil(() => GameState.cosmosExists && GameState.cosmosReadout != null, 120);
        }
    }
}
