using System;
using System.Runtime.InteropServices;

namespace Startron
{
    /// <summary>
    /// Draws the screen buffer through ncursesw. Curses only draws here: keys are read by .NET's
    /// Console.ReadKey on the input thread, so keypad mode and curses input are left alone.
    /// </summary>
    class LinuxConsole
    {
        private const string NCURSES = "libncursesw.so.6";
        private const uint A_BOLD = 1u << 21;

        [DllImport(NCURSES)] private static extern IntPtr initscr();
        [DllImport(NCURSES)] private static extern int endwin();
        [DllImport(NCURSES)] private static extern int start_color();
        [DllImport(NCURSES)] private static extern int init_pair(short pair, short fore, short back);
        [DllImport(NCURSES)] private static extern int noecho();
        [DllImport(NCURSES)] private static extern int raw();
        [DllImport(NCURSES)] private static extern int typeahead(int fd);
        [DllImport(NCURSES)] private static extern int curs_set(int visibility);
        [DllImport(NCURSES)] private static extern int getmaxx(IntPtr window);
        [DllImport(NCURSES)] private static extern int getmaxy(IntPtr window);
        [DllImport(NCURSES)] private static extern int attr_set(uint attributes, short pair, IntPtr options);
        [DllImport(NCURSES)] private static extern int mvaddnwstr(int y, int x, int[] text, int length);
        [DllImport(NCURSES)] private static extern int wredrawln(IntPtr window, int firstLine, int lineCount);
        [DllImport(NCURSES)] private static extern int clear();
        [DllImport(NCURSES)] private static extern int refresh();

        private static IntPtr stdscr;
        private static int colours;
        private static int pairOffset;

        private static char[,] lastChars;
        private static short[,] lastFores;
        private static short[,] lastBacks;
        private static int[] run;

        /// <summary>
        /// Starts curses and the colour pairs. Throws, with the terminal restored, if the terminal is
        /// smaller than width x height.
        /// </summary>
        public static void SetupConsole(int width, short height)
        {
            Libc.setlocale(Libc.LC_ALL, "");
            stdscr = initscr();

            int columns = getmaxx(stdscr);
            int lines = getmaxy(stdscr);
            if (columns < width || lines < height)
            {
                endwin();
                throw new Exception("The terminal is " + columns + "x" + lines + "; the game needs " + width + "x" + height + ".");
            }

            start_color();
            IntPtr library = NativeLibrary.Load(NCURSES);
            colours = Math.Min(Marshal.ReadInt32(NativeLibrary.GetExport(library, "COLORS")), 16);
            int pairs = Marshal.ReadInt32(NativeLibrary.GetExport(library, "COLOR_PAIRS"));
            if (colours < 8) colours = 8;
            // Pair 0 is gray on black and cannot be changed; it is avoided when the terminal has a
            // spare pair for every combination.
            pairOffset = pairs > colours * colours ? 1 : 0;
            for (short fore = 0; fore < colours; fore++)
            {
                for (short back = 0; back < colours; back++)
                {
                    short pair = (short)(((fore ^ 7) * colours) + back + pairOffset);
                    if (pair > 0 && pair < pairs) init_pair(pair, fore, back);
                }
            }

            // initscr turns signal keys back on; raw turns them off again, so that Ctrl+C reaches
            // the input thread as a key (Console.TreatControlCAsInput) instead of killing the game
            // with the terminal still in curses mode.
            raw();
            noecho();
            // Curses would put off drawing while keys wait to be read; .NET reads them instead.
            typeahead(-1);
            curs_set(0);
            clear();
            refresh();

            lastChars = null;
        }

        /// <summary>
        /// Leaves curses and gives the terminal back as it was.
        /// </summary>
        public static void End()
        {
            endwin();
        }

        /// <summary>
        /// Maps a Windows console colour (blue 1, green 2, red 4, bright 8) to a curses colour (red 1,
        /// green 2, blue 4, bright 8).
        /// </summary>
        private static int ToCursesColour(short colour)
        {
            int curses = ((colour & 1) << 2) | (colour & 2) | ((colour & 4) >> 2);
            return (colour & 8) != 0 && colours >= 16 ? curses + 8 : curses;
        }

        private static void SetColours(short fore, short back)
        {
            int cursesFore = ToCursesColour(fore);
            int cursesBack = ToCursesColour(back);
            // Without 16 colours a bright fore colour is shown bold.
            uint attributes = colours < 16 && (fore & 8) != 0 ? A_BOLD : 0;
            attr_set(attributes, (short)(((cursesFore ^ 7) * colours) + cursesBack + pairOffset), IntPtr.Zero);
        }

        /// <summary>
        /// Writes the cells that changed since the last frame (every cell when
        /// refreshLinuxTerminalOnDraw is on, which also repaints the whole terminal), in runs of one
        /// colour, then refreshes.
        /// </summary>
        internal static void Draw(char[,] chars, short[,] fores, short[,] backs)
        {
            if (chars == null) return;
            int width = chars.GetLength(0);
            int height = chars.GetLength(1);
            bool full = ProgramState.refreshLinuxTerminalOnDraw || lastChars == null || lastChars.GetLength(0) != width || lastChars.GetLength(1) != height;
            if (lastChars == null || lastChars.GetLength(0) != width || lastChars.GetLength(1) != height)
            {
                lastChars = new char[width, height];
                lastFores = new short[width, height];
                lastBacks = new short[width, height];
                run = new int[width];
            }

            for (int y = 0; y < height; y++)
            {
                int x = 0;
                while (x < width)
                {
                    if (!full && chars[x, y] == lastChars[x, y] && fores[x, y] == lastFores[x, y] && backs[x, y] == lastBacks[x, y])
                    {
                        x++;
                        continue;
                    }

                    short fore = (short)(fores[x, y] & 15);
                    short back = (short)(backs[x, y] & 15);
                    int start = x;
                    int length = 0;
                    while (x < width && (fores[x, y] & 15) == fore && (backs[x, y] & 15) == back
                        && (full || chars[x, y] != lastChars[x, y] || fores[x, y] != lastFores[x, y] || backs[x, y] != lastBacks[x, y]))
                    {
                        char c = chars[x, y];
                        // Control characters would take two cells as ^X, so they are drawn as spaces.
                        run[length++] = c < ' ' || c == 127 ? ' ' : c;
                        lastChars[x, y] = c;
                        lastFores[x, y] = fores[x, y];
                        lastBacks[x, y] = backs[x, y];
                        x++;
                    }
                    SetColours(fore, back);
                    mvaddnwstr(y, start, run, length);
                }
            }

            if (ProgramState.refreshLinuxTerminalOnDraw) wredrawln(stdscr, 0, height);
            refresh();
        }
    }
}
