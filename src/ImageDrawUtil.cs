namespace Startron
{
    /// <summary>
    /// Draws colour images, background scenes and character portraits.
    /// </summary>
    class ImageDrawUtil
    {
        /// <summary>
        /// Draws img (indexed [x, y]) with one '█' per pixel. Colour 16 is transparent; a null image
        /// draws nothing.
        /// </summary>
        public static void DrawImage(short[,] img, int x, int y)
        {
            if (img == null) return;
            for (int px = 0; px < img.GetLength(0); px++)
            {
                for (int py = 0; py < img.GetLength(1); py++)
                {
                    short colour = img[px, py];
                    if (colour >= 0 && colour < 16) GeneralDrawUtil.DrawCharacter(colour, colour, '█', x + px, y + py);
                }
            }
        }

        /// <summary>
        /// Draws full-screen background art, one string per row from (0, 0), in colour 8. Spaces are
        /// left as they are.
        /// </summary>
        public static void DrawScene(string[] scene)
        {
            if (scene == null) return;
            for (int y = 0; y < scene.Length; y++)
            {
                if (scene[y] == null) continue;
                for (int x = 0; x < scene[y].Length; x++)
                {
                    if (scene[y][x] != ' ') GeneralDrawUtil.DrawCharacter(8, scene[y][x], x, y);
                }
            }
        }

        /// <summary>
        /// Draws the scene as DrawScene(scene) does; the flag is not read.
        /// </summary>
        public static void DrawScene(string[] scene, bool flag)
        {
            DrawScene(scene);
        }

        /// <summary>
        /// A character portrait by frame number. The portrait art is not part of the game files, so
        /// an 8 x 6 frame stands in for it.
        /// </summary>
        public static void DrawCharacterFrame(byte frame, int x, int y)
        {
            GeneralDrawUtil.DrawBox(8, x, y, x + 7, y + 5);
        }

        /// <summary>
        /// The palette for the picture editor: colour c at column 1, row 10 + c.
        /// </summary>
        public static void DrawColourTest()
        {
            for (short c = 0; c < 16; c++)
            {
                GeneralDrawUtil.DrawCharacter(c, c, '█', 1, 10 + c);
            }
        }
    }
}
