/*
 * Renders the galaxy-scale map as text cells: a thinned, wrapping star backdrop, the galaxy image,
 * the links between systems, each system's centre character and flag, the player's ship at screen
 * centre and, when showUi is set, a menu. Draw is the only public entry point and runs these steps
 * in a fixed order, so each later layer is painted over the earlier ones. A map position becomes a
 * screen position by subtracting the camera position GameState.cosmosPosX/Y and adding the screen
 * middle, so the point the camera sits on is drawn at midScreenX/midScreenY. Link lines come from
 * a recursive walk starting at system 0 that never steps back along the link it came in on.
 */
namespace Startron
{
    class CosmosRendering
    {
        /// <summary>
        /// Star field built once, when the class is first used, from the screen size at that
        /// moment; DrawStars reads it as stars[column, row], so it must cover at least screenWidth
        /// by screenHeight cells.
        /// </summary>
        private static readonly byte[,] stars = InitialisationUtil.GenerateStarField(ProgramState.screenWidth, ProgramState.screenHeight);

        public static void Draw()
        {
            DrawStars();
            DrawSystems();
            DrawFlags();
            DrawEntities();

            if (ProgramState.showUi)
            {
                DrawUi();
            }
        }

        private static void DrawStars()
        {
            // starCounter goes up once per column and once per cell, so a cell's count is column *
            // (screenHeight + 1) + row + 2 and depends only on its position; each star therefore
            // keeps the same colour and character every frame. With screenHeight 24, cell (0, 11)
            // gets count 13 and (1, 11) gets 38.
            int starCounter = 0;

            for (short screenX = 0; screenX < ProgramState.screenWidth; screenX++)
            {
                starCounter++;
                for (short screenY = 0; screenY < ProgramState.screenHeight; screenY++)
                {
                    starCounter++;
                    // Only counts divisible by 13 can show a star, which thins the field; the
                    // extra per-column increment shifts the qualifying row from column to column
                    // (row 11 in column 0, row 12 in column 1 when screenHeight is 24).
                    if (stars[screenX, screenY] > 0 && starCounter % 13 == 0)
                    {
                        // Stars move one cell per unit of camera movement, and the while loops
                        // wrap the result back onto the screen so the backdrop tiles endlessly:
                        // with screenWidth 80 and cosmosPosX 10, column 5 lands at -5 and wraps to
                        // 75.
                        int x = screenX - GameState.cosmosPosX;
                        int y = screenY - GameState.cosmosPosY;
                        while (x < 0)
                        {
                            x += ProgramState.screenWidth;
                        }
                        while (x >= ProgramState.screenWidth)
                        {
                            x -= ProgramState.screenWidth;
                        }
                        while (y < 0)
                        {
                            y += ProgramState.screenHeight;
                        }
                        while (y >= ProgramState.screenHeight)
                        {
                            y -= ProgramState.screenHeight;
                        }

                        // Count modulo 8 picks the colour and count modulo 10 the character; the
                        // background is the current wipeColour.
                        GeneralDrawUtil.DrawCharacter(SpaceDrawUtil.GetGalaxyColour(starCounter % 8), GameState.wipeColour, SpaceDrawUtil.GetGalaxyCharacter(starCounter % 10), x, y);
                    }
                }
            }
        }

        private static void DrawSystems()
        {
            // The galaxy image is centred on map position (0, 0); 120 and galaxyAngle are passed
            // straight to SpaceDrawUtil.DrawGalaxy.
            SpaceDrawUtil.DrawGalaxy(0 - GameState.cosmosPosX + ProgramState.midScreenX, 0 - GameState.cosmosPosY + ProgramState.midScreenY, 120, GameState.galaxyAngle);

            // Links are drawn before the system characters so those characters sit on the line
            // ends; 255 matches none of the direction codes 0 to 3, so the walk from system 0
            // follows every link.
            DrawLines(0, 255);

            // foundCentre stays false until the loop reaches inSystem, becomes true there only if
            // the camera is exactly on that system, and then keeps that value for the rest of the
            // loop.
            bool foundCentre = false;
            System currentSystem = GameUtil.GetCurrentSystem();
            for (int s = 0; s < GameState.systemCount; s++)
            {
                System system = GameState.systems[s];

                int x = system.x - GameState.cosmosPosX + ProgramState.midScreenX;
                int y = system.y - GameState.cosmosPosY + ProgramState.midScreenY;

                if (s == GameState.inSystem)
                {
                    // While the camera is off the current system, a colour-10 line runs from the
                    // screen centre to it, and no neighbour markers or name are shown.
                    if (x != ProgramState.midScreenX || y != ProgramState.midScreenY)
                    {
                        foundCentre = false;
                        GeneralDrawUtil.DrawLine(10, ProgramState.midScreenX, ProgramState.midScreenY, x, y);
                    }
                    else
                    {
                        foundCentre = true;
                    }
                }

                // n, s, e and w hold neighbour system indices; a matching neighbour gets a
                // colour-1 line from the centre with direction code 0, 2, 1 or 3 and an arrow one
                // cell down and right of it.
                if (foundCentre && ProgramState.showUi)
                {
                    if (s == currentSystem.n)
                    {
                        GeneralDrawUtil.DrawLine(1, ProgramState.midScreenX, ProgramState.midScreenY, x, y, 0);
                        GeneralDrawUtil.DrawCharacter(10, '↑', x + 1, y + 1);
                    }
                    if (s == currentSystem.s)
                    {
                        GeneralDrawUtil.DrawLine(1, ProgramState.midScreenX, ProgramState.midScreenY, x, y, 2);
                        GeneralDrawUtil.DrawCharacter(10, '↓', x + 1, y + 1);
                    }
                    if (s == currentSystem.e)
                    {
                        GeneralDrawUtil.DrawLine(1, ProgramState.midScreenX, ProgramState.midScreenY, x, y, 1);
                        GeneralDrawUtil.DrawCharacter(10, '→', x + 1, y + 1);
                    }
                    if (s == currentSystem.w)
                    {
                        GeneralDrawUtil.DrawLine(1, ProgramState.midScreenX, ProgramState.midScreenY, x, y, 3);
                        GeneralDrawUtil.DrawCharacter(10, '←', x + 1, y + 1);
                    }
                }

                // If the type has no entry, TryGetValue leaves the default char. The centre
                // character gets background 1 when the last transmission came from this system and
                // the UI is shown, otherwise background 0.
                Constant.CENTRE_CHARACTERS.TryGetValue(system.type, out char centreCharacter);
                if (GameState.GetLastTransmission() != null && GameState.GetLastTransmission().systemIndex == s && ProgramState.showUi)
                {
                    GeneralDrawUtil.DrawCharacter(15, 1, centreCharacter, x, y);
                }
                else
                {
                    GeneralDrawUtil.DrawCharacter(15, 0, centreCharacter, x, y);
                }
            }

            // The current system's name is placed one cell below and right of it, and only when
            // the camera is centred on it.
            if (foundCentre && ProgramState.showUi)
            {
                currentSystem = GameUtil.GetCurrentSystem();
                int x2 = currentSystem.x - GameState.cosmosPosX + ProgramState.midScreenX;
                int y2 = currentSystem.y - GameState.cosmosPosY + ProgramState.midScreenY;
                GeneralDrawUtil.DrawText(currentSystem.name, x2 + 1, y2 + 1);
            }
        }

        private static void DrawFlags()
        {
            for (int s = 0; s < GameState.systemCount; s++)
            {
                System system = GameState.systems[s];
                int x = system.x - GameState.cosmosPosX + ProgramState.midScreenX;
                int y = system.y - GameState.cosmosPosY + ProgramState.midScreenY;

                // Flag 0 means no flag; any other value indexes FLAG_COLOURS for a diamond one row
                // above the system.
                if (system.flag > 0)
                {
                    GeneralDrawUtil.DrawCharacter(Constant.FLAG_COLOURS[system.flag], 0, '♦', x, y - 1);
                }
            }
        }

        /// <summary>
        /// Draws every link leaving systemIndex except the one in excludeDirection, then recurses
        /// into each neighbour, passing the direction that points back, so each link is drawn once
        /// from the side reached first. Direction codes are 0 north, 1 east, 2 south, 3 west, and
        /// -1 marks no neighbour. There is no visited set, so the walk ends only if following links
        /// without going back never reaches a system twice.
        /// </summary>
        private static void DrawLines(int systemIndex, byte excludeDirection)
        {
            System from = GameState.systems[systemIndex];

            // Links leaving the current system are drawn in colour 1 when the UI is shown; all
            // other links use colour 8.
            short lineColour = systemIndex == GameState.inSystem && ProgramState.showUi ? (short)1 : (short)8;

            int fromX = from.x - GameState.cosmosPosX + ProgramState.midScreenX;
            int fromY = from.y - GameState.cosmosPosY + ProgramState.midScreenY;

            if (excludeDirection != 0 && from.n > -1)
            {
                // North
                int toX = GameState.systems[from.n].x - GameState.cosmosPosX + ProgramState.midScreenX;
                int toY = GameState.systems[from.n].y - GameState.cosmosPosY + ProgramState.midScreenY;

                // A link coming into the current system is also drawn in colour 1, and its arrow
                // at the far end points away from the current system.
                if (from.n == GameState.inSystem && ProgramState.showUi)
                {
                    GeneralDrawUtil.DrawLine(1, fromX, fromY, toX, toY, 0);
                    GeneralDrawUtil.DrawCharacter(10, '↓', fromX + 1, fromY + 1);
                }
                else
                {
                    GeneralDrawUtil.DrawLine(lineColour, fromX, fromY, toX, toY, 0);
                }

                // The neighbour is told to skip south, the link that leads back here.
                DrawLines(from.n, 2);
            }
            if (excludeDirection != 2 && from.s > -1)
            {
                // South
                int toX = GameState.systems[from.s].x - GameState.cosmosPosX + ProgramState.midScreenX;
                int toY = GameState.systems[from.s].y - GameState.cosmosPosY + ProgramState.midScreenY;

                if (from.s == GameState.inSystem && ProgramState.showUi)
                {
                    GeneralDrawUtil.DrawLine(1, fromX, fromY, toX, toY, 2);
                    GeneralDrawUtil.DrawCharacter(10, '↑', fromX + 1, fromY + 1);
                }
                else
                {
                    GeneralDrawUtil.DrawLine(lineColour, fromX, fromY, toX, toY, 2);
                }

                // Mirrors the north case: the neighbour skips north, and an incoming link gets an
                // up arrow here.
                DrawLines(from.s, 0);
            }
            if (excludeDirection != 1 && from.e > -1)
            {
                // East
                int toX = GameState.systems[from.e].x - GameState.cosmosPosX + ProgramState.midScreenX;
                int toY = GameState.systems[from.e].y - GameState.cosmosPosY + ProgramState.midScreenY;

                if (from.e == GameState.inSystem && ProgramState.showUi)
                {
                    GeneralDrawUtil.DrawLine(1, fromX, fromY, toX, toY, 1);
                    GeneralDrawUtil.DrawCharacter(10, '←', fromX + 1, fromY + 1);
                }
                else
                {
                    GeneralDrawUtil.DrawLine(lineColour, fromX, fromY, toX, toY, 1);
                }

                // The neighbour skips west, the link back here; an incoming link gets a left arrow
                // pointing away from the current system.
                DrawLines(from.e, 3);
            }
            if (excludeDirection != 3 && from.w > -1)
            {
                // West
                int toX = GameState.systems[from.w].x - GameState.cosmosPosX + ProgramState.midScreenX;
                int toY = GameState.systems[from.w].y - GameState.cosmosPosY + ProgramState.midScreenY;

                if (from.w == GameState.inSystem && ProgramState.showUi)
                {
                    GeneralDrawUtil.DrawLine(1, fromX, fromY, toX, toY, 3);
                    GeneralDrawUtil.DrawCharacter(10, '→', fromX + 1, fromY + 1);
                }
                else
                {
                    GeneralDrawUtil.DrawLine(lineColour, fromX, fromY, toX, toY, 3);
                }

                // The neighbour skips east, the link back here.
                DrawLines(from.w, 1);
            }
        }

        private static void DrawEntities()
        {
            // The ship is always drawn at screen centre; GetArrow4 picks its arrow from
            // shipDirection.
            GeneralDrawUtil.DrawCharacter(15, GeneralDrawUtil.GetArrow4(GameState.shipDirection), ProgramState.midScreenX, ProgramState.midScreenY);
        }

        private static void DrawUi()
        {
            System inSystem = GameUtil.GetCurrentSystem();

            Constant.CENTRE_CHARACTERS.TryGetValue(inSystem.type, out char centreCharacter);
            // The current system's centre character and name fill a button in the top-left corner.
            GeneralDrawUtil.DrawButton(centreCharacter + " " + inSystem.name, GameState.actionInterfaceColour, 0, 0);

            // Menu rows are fixed offsets from the bottom of the screen, so a hidden option leaves
            // a blank row instead of moving the others up.
            GeneralDrawUtil.DrawBox(GameState.neutralInterfaceColour, 0, ProgramState.screenHeight - 6, 16, ProgramState.screenHeight);
            GeneralDrawUtil.DrawText(ProgramState.text.GetText("flag"), 1, ProgramState.screenHeight - 5, 'f');

            if (GameState.systemAvailable)
            {
                GeneralDrawUtil.DrawText(ProgramState.text.GetText("zoomIn"), 1, ProgramState.screenHeight - 4, 'i');
            }

            if (ProgramUtil.isWindows)
            {
                GeneralDrawUtil.DrawText(ProgramState.text.GetText("music"), 1, ProgramState.screenHeight - 3, 'm');
            }

            GeneralDrawUtil.DrawText(ProgramState.text.GetText("quit"), 1, ProgramState.screenHeight - 2, 'q');

            // The pan button appears beside the menu only while petroop is above zero.
            if (GameState.petroop > 0)
            {
                GeneralDrawUtil.DrawButton(ProgramState.text.GetText("pan"), GameState.actionInterfaceColour, 18, ProgramState.screenHeight - 3);
            }
        }
    }
}
