namespace Startron
{
    /// <summary>
    /// The 3D views' renderer (the station ring and the maze): faces are put column by column
    /// into three depth layers (0 solid, 1 and 2 see-through), then ceilings, floors, lines and
    /// walls are drawn into a buffer of one console cell a pixel, 16 transparent, and the buffer
    /// is copied to the screen. A larger half-height is nearer.
    /// </summary>
    class Graphics3DUtil
    {
        public static int screenWidth;
        public static int screenHeight;
        public static int midScreenX;
        public static int midScreenY;

        /// <summary>
        /// 0 in the station; above 0 (the maze's 16), walls lower than it and floor and ceiling
        /// rows within it of the horizon are dark.
        /// </summary>
        public static int ambientLight;

        static short[,] buffer;
        static double[,] depthHeight;
        static byte[,] depthTexture;
        static int[,] depthU;
        static int[,] depthYOffset;

        public static void SetUp(int width, int height)
        {
            screenWidth = width;
            screenHeight = height;
            midScreenX = width / 2;
            midScreenY = height / 2;
            buffer = new short[width, height];
            depthHeight = new double[3, width];
            depthTexture = new byte[3, width];
            depthU = new int[3, width];
            depthYOffset = new int[3, width];
            ClearBuffers();
        }

        public static void ClearBuffers()
        {
            for (int x = 0; x < screenWidth; x++)
            {
                for (int y = 0; y < screenHeight; y++) { buffer[x, y] = 16; }
                for (int layer = 0; layer < 3; layer++) { depthHeight[layer, x] = -1; }
            }
        }

        /// <summary>
        /// Puts a face into a depth layer, from its left edge's top to its right edge's bottom,
        /// where it is nearer than what the layer holds.
        /// </summary>
        public static void AddFaceToDepthBuffer(byte layer, byte textureIndex, int leftX, int leftTopY, int rightX, int rightBottomY, int yOffset)
        {
            Texture texture = Resource.textures[textureIndex];
            // A node on the camera gives an endless height: it is kept to a few screens.
            double leftHeight = global::System.Math.Min(midScreenY - (double)leftTopY, screenHeight * 4);
            double rightHeight = global::System.Math.Min(rightBottomY - (double)midScreenY, screenHeight * 4);

            for (int x = global::System.Math.Max(0, leftX); x < global::System.Math.Min(screenWidth, rightX); x++)
            {
                double t = (x - leftX) / (double)(rightX - leftX);
                double height = leftHeight + (rightHeight - leftHeight) * t;
                if (height > depthHeight[layer, x])
                {
                    depthHeight[layer, x] = height;
                    depthTexture[layer, x] = textureIndex;
                    depthU[layer, x] = global::System.Math.Min(texture.width - 1, (int)(t * texture.width));
                    depthYOffset[layer, x] = yOffset;
                }
            }
        }

        /// <summary>
        /// Above and below the solid wall of each column (or the nearest face where there is
        /// none), the ceiling and floor colours of its texture: light near the viewer, dark
        /// toward the horizon.
        /// </summary>
        public static void DrawCeilingsAndFloors()
        {
            for (int x = 0; x < screenWidth; x++)
            {
                int layer = GetFloorLayer(x);
                if (layer == -1) { continue; }

                Texture texture = Resource.textures[depthTexture[layer, x]];
                int horizon = midScreenY - depthYOffset[layer, x];
                int top = (int)(horizon - depthHeight[layer, x]);
                int bottom = (int)(horizon + depthHeight[layer, x]);

                if (texture.drawCeiling)
                {
                    for (int y = 0; y < top && y < screenHeight; y++)
                    {
                        buffer[x, y] = IsDark(horizon - y, horizon) ? texture.darkCeiling : texture.lightCeiling;
                    }
                }

                if (texture.drawFloor)
                {
                    short light = texture.useFloorOverride ? GameState.stationFloorLightColourOverride : texture.lightFloor;
                    short dark = texture.useFloorOverride ? GameState.stationFloorDarkColourOverride : texture.darkFloor;
                    for (int y = global::System.Math.Max(0, bottom + 1); y < screenHeight; y++)
                    {
                        buffer[x, y] = IsDark(y - horizon, screenHeight - horizon) ? dark : light;
                    }
                }
            }
        }

        /// <summary>
        /// The solid layer of a column, else the nearest see-through one; -1 for none.
        /// </summary>
        static int GetFloorLayer(int x)
        {
            if (depthHeight[0, x] >= 0) { return 0; }
            if (depthHeight[1, x] < 0 && depthHeight[2, x] < 0) { return -1; }
            return depthHeight[1, x] >= depthHeight[2, x] ? 1 : 2;
        }

        /// <summary>
        /// Whether a row the distance from the horizon is dark: within ambientLight rows of it,
        /// or with no ambient light within half of the span it shares with the screen edge.
        /// </summary>
        static bool IsDark(int distance, int span)
        {
            return ambientLight > 0 ? distance < ambientLight : distance < span / 2;
        }

        /// <summary>
        /// A line into the buffer (Bresenham), clipped to it.
        /// </summary>
        public static void DrawLine(short colour, int x1, int y1, int x2, int y2)
        {
            int dx = global::System.Math.Abs(x2 - x1);
            int dy = -global::System.Math.Abs(y2 - y1);
            int stepX = x1 < x2 ? 1 : -1;
            int stepY = y1 < y2 ? 1 : -1;
            int error = dx + dy;

            while (true)
            {
                if (x1 >= 0 && x1 < screenWidth && y1 >= 0 && y1 < screenHeight) { buffer[x1, y1] = colour; }
                if (x1 == x2 && y1 == y2) { break; }
                int error2 = error * 2;
                if (error2 >= dy) { error += dy; x1 += stepX; }
                if (error2 <= dx) { error += dx; y1 += stepY; }
            }
        }

        /// <summary>
        /// The textured walls: the solid layer in every column, then the see-through layers,
        /// farther first, where they stand nearer than it. Transparent texels of a see-through
        /// layer let what is behind show; on a solid wall they are grey, dark in the dark and at the
        /// face's left edge, so walls show without pictures.
        /// </summary>
        public static void DrawWalls()
        {
            for (int x = 0; x < screenWidth; x++)
            {
                if (depthHeight[0, x] >= 0) { DrawColumn(0, x, true); }

                int first = depthHeight[1, x] <= depthHeight[2, x] ? 1 : 2;
                int second = first == 1 ? 2 : 1;
                if (depthHeight[first, x] >= 0 && depthHeight[first, x] > depthHeight[0, x]) { DrawColumn(first, x, false); }
                if (depthHeight[second, x] >= 0 && depthHeight[second, x] > depthHeight[0, x]) { DrawColumn(second, x, false); }
            }
        }

        static void DrawColumn(int layer, int x, bool solid)
        {
            Texture texture = Resource.textures[depthTexture[layer, x]];
            double height = depthHeight[layer, x];
            int top = (int)(midScreenY - depthYOffset[layer, x] - height);
            int bottom = (int)(midScreenY - depthYOffset[layer, x] + height);
            bool dark = ambientLight > 0 && height < ambientLight;
            short blank = dark || depthU[layer, x] == 0 ? (short)8 : (short)7;

            for (int y = global::System.Math.Max(0, top); y <= bottom && y < screenHeight; y++)
            {
                short colour = texture.bitmap[depthU[layer, x], (y - top) * texture.height / (bottom - top + 1)];
                if (colour != 16)
                {
                    // The dark variant of a colour is the colour without its bright bit.
                    buffer[x, y] = dark ? (short)(colour & 7) : colour;
                }
                else if (solid)
                {
                    buffer[x, y] = blank;
                }
            }
        }

        /// <summary>
        /// Copies the buffer's drawn cells to the screen at the offset; transparent cells keep
        /// what is drawn there.
        /// </summary>
        public static void DrawScreenBuffer(int offsetX, int offsetY)
        {
            for (int x = 0; x < screenWidth; x++)
            {
                for (int y = 0; y < screenHeight; y++)
                {
                    if (buffer[x, y] != 16) { GeneralDrawUtil.DrawCharacter(buffer[x, y], buffer[x, y], '█', offsetX + x, offsetY + y); }
                }
            }
        }
    }
}
