/*
 * Starts the console program. It detects the platform, resets and loads settings, builds a
 * 120-column console and a Game of the same size, and starts an input task and a beeper task. Each
 * frame the game processes input and sound, the screen buffer is cleared, and the game draws and
 * renders. This repeats until GameState.mode is Quit, after which the Linux console is ended, the
 * beeper flag is cleared and the process exits.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading.Tasks;

namespace Startron
{
    class Program
    {
        static Input input;
        static Beeper beeper;

        static Game game;

        static Task inputThread;
        static Task beepThread;

        static void Main(string[] arguments)
        {
            ProgramUtil.isWindows = RuntimeInformation.IsOSPlatform(OSPlatform.Windows);

            // Both run before console setup, which reads squished, windowX, windowY and the title
            // text from ProgramState.
            InitialisationUtil.ResetSettings();
            ReadUtil.LoadConfig();

            // Ctrl+C then arrives as a key press instead of ending the process.
            Console.TreatControlCAsInput = true;

            if (ProgramUtil.isWindows) { SetupWindows(); }
            else { SetupLinux(); }

            input = new Input();
            // The lambda reads GameState.mode when the task runs, and Update receives that single
            // value.
            inputThread = new Task(() => { input.Update(GameState.mode); });
            inputThread.Start();

            beeper = new Beeper();
            beepThread = new Task(beeper.Update);
            beepThread.Start();

            GeneralDrawUtil.CreateScreen();
            // The game loop runs until mode becomes Quit.
            while (GameState.mode != GameState.Mode.Quit)
            {
                game.Process(input, beeper);
                GeneralDrawUtil.ClearScreenBuffer();
                game.Draw();
                GeneralDrawUtil.Render();
            }

            if (!ProgramUtil.isWindows) { LinuxConsole.End(); }

            beeper.running = false;
            // Environment.Exit ends the whole process, including the input and beeper tasks.
            Environment.Exit(0);
        }

        /// <summary>
        /// If setup at the chosen height throws, squished is forced on and setup is retried once at
        /// 50 rows. A second failure escapes Main.
        /// </summary>
        private static void SetupWindows()
        {
            try
            {
                WindowsConsole.SetupConsole(ProgramState.text.GetText("title"), 120, ProgramState.squished ? (short)50 : (short)60, ProgramState.windowX, ProgramState.windowY);
                game = new Game(120, ProgramState.squished ? (short)50 : (short)60);
            }
            catch (Exception) { ProgramState.squished = true; WindowsConsole.SetupConsole(ProgramState.text.GetText("title"), 120, ProgramState.squished ? (short)50 : (short)60, ProgramState.windowX, ProgramState.windowY); game = new Game(120, ProgramState.squished ? (short)50 : (short)60); }
        }

        private static void SetupLinux()
        {
            try
            {
                LinuxConsole.SetupConsole(120, ProgramState.squished ? (short)50 : (short)60);
                game = new Game(120, ProgramState.squished ? (short)50 : (short)60);
            }
            catch (Exception) { ProgramState.squished = true; LinuxConsole.SetupConsole(120, ProgramState.squished ? (short)50 : (short)60); game = new Game(120, ProgramState.squished ? (short)50 : (short)60); }
        }
    }
}
