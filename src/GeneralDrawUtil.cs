using System;

namespace Startron
{
    /// <summary>
    /// The screen buffer and every drawing primitive. A cell holds a character, a fore colour and a
    /// back colour (0-15 in Windows console order; 16 means transparent, leave what is there).
    /// Every primitive clips silently at the screen edges.
    /// </summary>
    class GeneralDrawUtil
    {
        public const short TEXT_COLOUR = 15;
        public const short TRANSPARENT = 16;

        internal static char[,] chars;
        internal static short[,] fores;
        internal static short[,] backs;

        /// <summary>
        /// Frame characters per button style: top-left, top-right, bottom-left, bottom-right,
        /// horizontal, vertical.
        /// </summary>
        private static readonly string SINGLE_FRAME = "┌┐└┘─│";
        private static readonly string DOUBLE_FRAME = "╔╗╚╝═║";

        /// <summary>
        /// Spaces between the frame and the text for button styles 0-4. The 4-argument DrawButton
        /// uses style 1: the frame plus one space, so a button is text length + 4 wide.
        /// </summary>
        private static readonly int[] BUTTON_PADDING = { 0, 1, 2, 3, 3 };

        private static long lastMarqueeStep;

        public static void CreateScreen()
        {
            chars = new char[ProgramState.screenWidth, ProgramState.screenHeight];
            fores = new short[ProgramState.screenWidth, ProgramState.screenHeight];
            backs = new short[ProgramState.screenWidth, ProgramState.screenHeight];
            ClearScreenBuffer();
        }

        public static void ClearScreenBuffer()
        {
            for (int x = 0; x < chars.GetLength(0); x++)
            {
                for (int y = 0; y < chars.GetLength(1); y++)
                {
                    chars[x, y] = ' ';
                    fores[x, y] = 7;
                    backs[x, y] = 0;
                }
            }
        }

        /// <summary>
        /// Writes the buffer to the console: the Windows console API on Windows, ncursesw elsewhere.
        /// </summary>
        public static void Render()
        {
#pragma warning disable CA1416
            if (ProgramUtil.isWindows) { WindowsConsole.Draw(chars, fores, backs); }
#pragma warning restore CA1416
            else { LinuxConsole.Draw(chars, fores, backs); }
        }

        private static bool OnScreen(int x, int y)
        {
            return chars != null && x >= 0 && y >= 0 && x < chars.GetLength(0) && y < chars.GetLength(1);
        }

        /// <summary>
        /// Sets one cell. A fore colour of 16 keeps the cell's character and fore colour; a back
        /// colour of 16 keeps its back colour.
        /// </summary>
        private static void SetCell(char c, short fore, short back, int x, int y)
        {
            if (!OnScreen(x, y)) return;
            if (fore >= 0 && fore < TRANSPARENT)
            {
                chars[x, y] = c;
                fores[x, y] = fore;
            }
            if (back >= 0 && back < TRANSPARENT) backs[x, y] = back;
        }

        // Text

        public static void DrawText(string text, int x, int y)
        {
            DrawColouredText(text, TEXT_COLOUR, x, y);
        }

        /// <summary>
        /// Draws the text with the first case-insensitive occurrence of hotkey in the action
        /// interface colour. If the hotkey is not in the text, nothing is highlighted.
        /// </summary>
        public static void DrawText(string text, int x, int y, char hotkey)
        {
            if (text == null) return;
            int hotkeyIndex = text.IndexOf(hotkey.ToString(), StringComparison.OrdinalIgnoreCase);
            for (int i = 0; i < text.Length; i++)
            {
                SetCell(text[i], i == hotkeyIndex ? GameState.actionInterfaceColour : TEXT_COLOUR, TRANSPARENT, x + i, y);
            }
        }

        public static void DrawCentreText(string text, int centreX, int y)
        {
            if (text == null) return;
            DrawText(text, centreX - text.Length / 2, y);
        }

        public static void DrawCentreText(string text, int centreX, int y, char hotkey)
        {
            if (text == null) return;
            DrawText(text, centreX - text.Length / 2, y, hotkey);
        }

        /// <summary>
        /// Draws the text so that its last character is at rightX.
        /// </summary>
        public static void DrawRightText(string text, int rightX, int y)
        {
            if (text == null) return;
            DrawText(text, rightX - text.Length + 1, y);
        }

        public static void DrawRightText(string text, int rightX, int y, char hotkey)
        {
            if (text == null) return;
            DrawText(text, rightX - text.Length + 1, y, hotkey);
        }

        /// <summary>
        /// Draws the text in the given fore colour, keeping the cells' back colour.
        /// </summary>
        public static void DrawColouredText(string text, short colour, int x, int y)
        {
            if (text == null) return;
            for (int i = 0; i < text.Length; i++)
            {
                SetCell(text[i], colour, TRANSPARENT, x + i, y);
            }
        }

        /// <summary>
        /// Draws text split on "&lt;br/&gt;", one row per part.
        /// </summary>
        public static void DrawMultilineText(string text, int x, int y)
        {
            if (text == null) return;
            string[] lines = text.Split("<br/>");
            for (int i = 0; i < lines.Length; i++)
            {
                DrawText(lines[i], x, y + i);
            }
        }

        /// <summary>
        /// Scrolls the text leftwards through columns x1..x2 on row y, one column every 150 ms.
        /// </summary>
        public static void DrawMarquee(string text, int x1, int y, int x2)
        {
            if (text == null || text.Length == 0 || x2 < x1) return;
            int width = x2 - x1 + 1;
            string track = new string(' ', width) + text;

            long now = ProgramUtil.GetMillis();
            if (now >= lastMarqueeStep + 150)
            {
                lastMarqueeStep = now;
                ProgramState.marqueeIndex = (short)((ProgramState.marqueeIndex + 1) % track.Length);
            }
            int start = ProgramState.marqueeIndex % track.Length;
            for (int i = 0; i < width; i++)
            {
                SetCell(track[(start + i) % track.Length], TEXT_COLOUR, TRANSPARENT, x1 + i, y);
            }
        }

        // Buttons and boxes

        public static void DrawButton(string text, short colour, int x, int y)
        {
            DrawButton(text, colour, x, y, 1);
        }

        public static void DrawButton(string text, short colour, int x, int y, int style)
        {
            DrawButton(text, colour, x, y, style, '\0');
        }

        /// <summary>
        /// A framed label 3 rows tall: frame at y, text at y + 1, frame at y + 2. The style picks the
        /// frame (0, 1, 3 single; 2, 4 double) and the padding (0, 1, 2, 3, 3 spaces), so a button
        /// is text length + 2 + 2 * padding wide.
        /// </summary>
        public static void DrawButton(string text, short colour, int x, int y, int style, char hotkey)
        {
            if (text == null) return;
            int padding = BUTTON_PADDING[Math.Clamp(style, 0, 4)];
            DrawFrame(colour, x, y, x + text.Length + 1 + padding * 2, y + 2, GetFrame(style));
            DrawText(text, x + 1 + padding, y + 1, hotkey);
        }

        /// <summary>
        /// A button around "&lt;br/&gt;"-split lines, the longest line + 4 wide.
        /// </summary>
        public static void DrawMultilineButton(string text, short colour, int x, int y, int style)
        {
            if (text == null) return;
            string[] lines = text.Split("<br/>");
            int longest = 0;
            foreach (string line in lines) longest = Math.Max(longest, line.Length);
            DrawFrame(colour, x, y, x + longest + 3, y + lines.Length + 1, GetFrame(style));
            for (int i = 0; i < lines.Length; i++)
            {
                DrawText(lines[i], x + 2, y + 1 + i);
            }
        }

        /// <summary>
        /// An inclusive frame in the colour with its interior cleared to spaces on black, so a
        /// colour-0 box erases the area.
        /// </summary>
        public static void DrawBox(short colour, int x1, int y1, int x2, int y2)
        {
            DrawFrame(colour, Math.Min(x1, x2), Math.Min(y1, y2), Math.Max(x1, x2), Math.Max(y1, y2), SINGLE_FRAME);
        }

        private static string GetFrame(int style)
        {
            return style == 2 || style == 4 ? DOUBLE_FRAME : SINGLE_FRAME;
        }

        private static void DrawFrame(short colour, int x1, int y1, int x2, int y2, string frame)
        {
            // Only the part of the box on screen is visited.
            for (int y = Math.Max(y1, 0); y <= Math.Min(y2, ProgramState.screenHeight - 1); y++)
            {
                for (int x = Math.Max(x1, 0); x <= Math.Min(x2, ProgramState.screenWidth - 1); x++)
                {
                    char c;
                    if (y == y1 && x == x1) c = frame[0];
                    else if (y == y1 && x == x2) c = frame[1];
                    else if (y == y2 && x == x1) c = frame[2];
                    else if (y == y2 && x == x2) c = frame[3];
                    else if (y == y1 || y == y2) c = frame[4];
                    else if (x == x1 || x == x2) c = frame[5];
                    else
                    {
                        SetCell(' ', 7, 0, x, y);
                        continue;
                    }
                    SetCell(c, colour, 0, x, y);
                }
            }
        }

        // Lines

        /// <summary>
        /// A Bresenham line whose glyph follows the slope on screen (cells are about twice as tall
        /// as they are wide): ─ │ / \, or · for a single point.
        /// </summary>
        public static void DrawLine(short colour, int x1, int y1, int x2, int y2)
        {
            int dx = Math.Abs(x2 - x1);
            int dy = Math.Abs(y2 - y1);
            char c;
            if (dx == 0 && dy == 0) c = '·';
            else if (dy * 5 < dx) c = '─';        // under about 22 degrees
            else if (dy > dx * 1.2) c = '│';      // over about 67 degrees
            else c = ((x2 - x1) > 0) == ((y2 - y1) > 0) ? '\\' : '/';
            DrawLineOf(colour, c, x1, y1, x2, y2, 1);
        }

        /// <summary>
        /// A line whose glyph is set by its direction: 0 north and 2 south use │, 1 east and 3 west
        /// use ─.
        /// </summary>
        public static void DrawLine(short colour, int x1, int y1, int x2, int y2, int direction)
        {
            DrawLineOf(colour, direction % 2 == 0 ? '│' : '─', x1, y1, x2, y2, 1);
        }

        /// <summary>
        /// A beam two cells thick, drawn in solid blocks.
        /// </summary>
        public static void DrawThickLine(short colour, int x1, int y1, int x2, int y2)
        {
            DrawLineOf(colour, '█', x1, y1, x2, y2, 2);
        }

        private static void DrawLineOf(short colour, char c, int x1, int y1, int x2, int y2, int thickness)
        {
            int dx = Math.Abs(x2 - x1), sx = x1 < x2 ? 1 : -1;
            int dy = -Math.Abs(y2 - y1), sy = y1 < y2 ? 1 : -1;
            // A mostly horizontal line thickens downwards, a mostly vertical one to the right.
            bool horizontal = dx >= -dy;
            int error = dx + dy;
            int x = x1, y = y1;
            while (true)
            {
                for (int t = 0; t < thickness; t++)
                {
                    DrawCharacter(colour, c, horizontal ? x : x + t, horizontal ? y + t : y);
                }
                if (x == x2 && y == y2) break;
                int e2 = 2 * error;
                if (e2 >= dy) { error += dy; x += sx; }
                if (e2 <= dx) { error += dx; y += sy; }
            }
        }

        // Characters

        /// <summary>
        /// Sets the character and fore colour, keeping the back colour. Colour 16 draws nothing.
        /// </summary>
        public static void DrawCharacter(short colour, char c, int x, int y)
        {
            SetCell(c, colour, TRANSPARENT, x, y);
        }

        /// <summary>
        /// Sets the character and both colours. A fore colour of 16 keeps the character; a back
        /// colour of 16 keeps the back colour.
        /// </summary>
        public static void DrawCharacter(short fore, short back, char c, int x, int y)
        {
            SetCell(c, fore, back, x, y);
        }

        public static void DrawCharacterRaw(short colour, char c, int x, int y)
        {
            SetCell(c, colour, TRANSPARENT, x, y);
        }

        /// <summary>
        /// 0 ↑, 1 →, 2 ↓, 3 ←.
        /// </summary>
        public static char GetArrow4(byte dir)
        {
            return "↑→↓←"[dir % 4];
        }

        /// <summary>
        /// Twelve directions 30 degrees apart, 0 up and turning clockwise, shown with the nearest of
        /// the eight arrows.
        /// </summary>
        public static char GetArrow12(byte dir)
        {
            int angle = (dir % 12) * 30;
            return "↑↗→↘↓↙←↖"[(angle * 2 + 45) / 90 % 8];
        }
    }
}
