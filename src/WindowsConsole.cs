using System;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Text;

namespace Startron
{
    /// <summary>
    /// Sets up the Windows console window and writes the screen buffer to it.
    /// </summary>
    [SupportedOSPlatform("windows")]
    class WindowsConsole
    {
        private const int STD_OUTPUT_HANDLE = -11;
        private const uint SWP_NOSIZE = 0x0001;
        private const uint SWP_NOZORDER = 0x0004;

        [StructLayout(LayoutKind.Sequential)]
        private struct Coord
        {
            public short x;
            public short y;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct SmallRect
        {
            public short left;
            public short top;
            public short right;
            public short bottom;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct CharInfo
        {
            public char character;
            public short attributes;
        }

        [DllImport("kernel32.dll")] private static extern IntPtr GetConsoleWindow();
        [DllImport("kernel32.dll")] private static extern IntPtr GetStdHandle(int handle);
        [DllImport("kernel32.dll", EntryPoint = "WriteConsoleOutputW")]
        private static extern bool WriteConsoleOutput(IntPtr output, CharInfo[] buffer, Coord bufferSize, Coord bufferCoord, ref SmallRect writeRegion);
        [DllImport("user32.dll")] private static extern bool SetWindowPos(IntPtr window, IntPtr insertAfter, int x, int y, int width, int height, uint flags);

        private static CharInfo[] cells;

        /// <summary>
        /// Sets the title, the window and buffer size (these throw when the screen cannot hold
        /// width x height), hides the cursor and moves the window to (x, y).
        /// </summary>
        public static void SetupConsole(string title, int width, short height, int x, int y)
        {
            Console.Title = title;
            Console.OutputEncoding = Encoding.UTF8;

            // The window must fit inside the buffer at every step, so it is shrunk first.
            Console.SetWindowSize(1, 1);
            Console.SetBufferSize(width, height);
            Console.SetWindowSize(width, height);

            Console.CursorVisible = false;

            IntPtr window = GetConsoleWindow();
            if (window != IntPtr.Zero) SetWindowPos(window, IntPtr.Zero, x, y, 0, 0, SWP_NOSIZE | SWP_NOZORDER);
        }

        /// <summary>
        /// Writes the whole buffer in one call; a cell's attribute is fore | back &lt;&lt; 4.
        /// </summary>
        internal static void Draw(char[,] chars, short[,] fores, short[,] backs)
        {
            if (chars == null) return;
            int width = chars.GetLength(0);
            int height = chars.GetLength(1);
            if (cells == null || cells.Length != width * height) cells = new CharInfo[width * height];

            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    cells[y * width + x].character = chars[x, y];
                    cells[y * width + x].attributes = (short)((fores[x, y] & 15) | ((backs[x, y] & 15) << 4));
                }
            }

            Coord size = new Coord { x = (short)width, y = (short)height };
            SmallRect region = new SmallRect { left = 0, top = 0, right = (short)(width - 1), bottom = (short)(height - 1) };
            WriteConsoleOutput(GetStdHandle(STD_OUTPUT_HANDLE), cells, size, new Coord(), ref region);
        }
    }
}
