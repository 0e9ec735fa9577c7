/*
 * Renders the view inside the current system as text cells. Draw first sets GameState.wipeColour
 * from the system's spaceColour, because later calls use it as the background. It then paints
 * stars, dust and corona particles, the central body, lines from entities to their targets, the
 * entities, the remaining particles, the ship at screen centre and, when showUi is set, the
 * panels, each over the previous layer. A world position becomes a screen position by subtracting
 * GameState.systemPosX/Y and adding the screen middle, so the camera point lands at
 * midScreenX/midScreenY. The last transmission, GameState.targetEntity and the system's entity
 * array decide which bodies get highlight halos, markers and the ratings panel.
 */
using System;

namespace Startron
{
    class SystemRendering
    {
        /// <summary>
        /// Star field separate from the cosmos view's, built once when this class is first used and
        /// read as stars[column, row].
        /// </summary>
        private static readonly byte[,] stars = InitialisationUtil.GenerateStarField(ProgramState.screenWidth, ProgramState.screenHeight);

        public static void Draw()
        {
            System inSystem = GameUtil.GetCurrentSystem();

            // Any spaceColour other than 1, 2 or 3 falls back to background 0; the value is
            // written to shared state and stays there after this call.
            switch (inSystem.spaceColour)
            {
                case 0:
                default:
                    GameState.wipeColour = 0;
                    break;
                case 1:
                    GameState.wipeColour = 1;
                    break;
                case 2:
                    GameState.wipeColour = 8;
                    break;
                case 3:
                    GameState.wipeColour = 5;
                    break;
            }

            DrawStars();
            DrawBackgroundParticles();
            DrawCentre(inSystem);
            DrawEntityExtras(inSystem);
            DrawEntities(inSystem);
            DrawParticles();

            // The ship is drawn after all bodies and particles, so none of them covers it;
            // GetArrow12 picks its arrow from shipDirection.
            GeneralDrawUtil.DrawCharacter(15, GeneralDrawUtil.GetArrow12(GameState.shipDirection), ProgramState.midScreenX, ProgramState.midScreenY);

            if (ProgramState.showUi)
            {
                DrawUi(inSystem);
            }
        }

        private static void DrawStars()
        {
            for (short screenX = 0; screenX < ProgramState.screenWidth; screenX++)
            {
                for (short screenY = 0; screenY < ProgramState.screenHeight; screenY++)
                {
                    if (stars[screenX, screenY] > 0)
                    {
                        // Unlike the cosmos view, every star cell is drawn. Adding the system
                        // index shifts the field diagonally, so the same array gives each system a
                        // different backdrop. With inSystem 3 and systemPosX 10 on an 80-wide
                        // screen, column 0 maps to -7 and wraps to 73.
                        int x = screenX + GameState.inSystem - GameState.systemPosX;
                        int y = screenY + GameState.inSystem - GameState.systemPosY;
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

                        // Star values 1 and 2 give colours 15 and 7; any other non-zero value
                        // gives 8.
                        GeneralDrawUtil.DrawCharacter(stars[screenX, screenY] == 1 ? (short)15 : stars[screenX, screenY] == 2 ? (short)7 : (short)8, GameState.wipeColour, '·', x, y);
                    }
                }
            }
        }

        private static void DrawBackgroundParticles()
        {
            // Null slots and particles with no ticks left are skipped; the int casts drop any
            // fraction of the dust position.
            foreach (DustParticle dustParticle in GameState.dustParticles)
            {
                if (dustParticle != null)
                {
                    if (dustParticle.ticks > 0)
                    {
                        GeneralDrawUtil.DrawCharacter(dustParticle.colour, '•', ProgramState.midScreenX + (int)dustParticle.x - GameState.systemPosX, ProgramState.midScreenY + (int)dustParticle.y - GameState.systemPosY);
                    }
                }
            }

            foreach (CoronaParticle coronaParticle in GameState.coronaParticles)
            {
                if (coronaParticle != null)
                {
                    if (coronaParticle.ticks > 0)
                    {
                        // Corona particles are drawn as rings around their world position; the
                        // radius, '≡' and 20 go straight to SpaceDrawUtil.DrawCircle.
                        SpaceDrawUtil.DrawCircle(coronaParticle.colour, 0, ProgramState.midScreenX + coronaParticle.x - GameState.systemPosX, ProgramState.midScreenY + coronaParticle.y - GameState.systemPosY, coronaParticle.radius, '≡', 20);
                    }
                }
            }
        }

        private static void DrawCentre(System inSystem)
        {
            // The central body sits at world position (0, 0) and is scaled by
            // GameState.centreScale.
            int x = 0 - GameState.systemPosX + ProgramState.midScreenX;
            int y = 0 - GameState.systemPosY + ProgramState.midScreenY;
            SpaceDrawUtil.DrawCentre(inSystem.type, x, y, GameState.centreScale);
        }

        private static void DrawEntityExtras(System inSystem)
        {
            if (inSystem.entities.Length > 0)
            {
                for (int e = 0; e < inSystem.entities.Length; e++)
                {
                    Entity entity = inSystem.entities[e];

                    // Only type-6 entities with a target get a colour-4 line to it. Because this
                    // runs before DrawEntities, the bodies at both ends are drawn over the line
                    // ends.
                    if (entity != null && entity.type == 6 && entity.target != null)
                    {
                        int x = entity.x - GameState.systemPosX + ProgramState.midScreenX;
                        int y = entity.y - GameState.systemPosY + ProgramState.midScreenY;
                        int tX = entity.target.x - GameState.systemPosX + ProgramState.midScreenX;
                        int tY = entity.target.y - GameState.systemPosY + ProgramState.midScreenY;
                        GeneralDrawUtil.DrawLine(4, x, y, tX, tY);
                    }
                }
            }
        }

        private static void DrawEntities(System inSystem)
        {
            // System types 1, 3 and 7 draw bodies as flat filled circles, and all other types use
            // shaded spheres; DrawUi titles type 7 as a nebula and type 3 as a worm hole.
            bool spheres = inSystem.type != 1 && inSystem.type != 7 && inSystem.type != 3;

            if (inSystem.entities.Length > 0)
            {
                for (int e = 0; e < inSystem.entities.Length; e++)
                {
                    Entity entity = inSystem.entities[e];

                    if (entity != null)
                    {
                        int x = entity.x - GameState.systemPosX + ProgramState.midScreenX;
                        int y = entity.y - GameState.systemPosY + ProgramState.midScreenY;

                        // The targeted entity gets a colour-10 line from the ship, skipped when it
                        // sits exactly under the ship.
                        if (e == GameState.targetEntity && ProgramState.showUi)
                        {
                            if (x != ProgramState.midScreenX || y != ProgramState.midScreenY)
                            {
                                GeneralDrawUtil.DrawLine(10, ProgramState.midScreenX, ProgramState.midScreenY, x, y);
                            }
                        }

                        switch (entity.type)
                        {
                            // Moons
                            case 2:
                                // When the last transmission came from this body, a larger
                                // colour-1 disc is drawn first, so the body covers its middle and
                                // only a rim shows: radius 9 around a moon of 7, 11 around a
                                // planet of 10, and 13 around a belt of 11.
                                if (GameState.GetLastTransmission() != null && GameState.GetLastTransmission().systemIndex == GameState.inSystem && GameState.GetLastTransmission().entityIndex == e && ProgramState.showUi)
                                {
                                    SpaceDrawUtil.DrawFilledCircle(1, x, y, 9);
                                }
                                if (spheres)
                                {
                                    // Every sphere of an entity gets its angle and its distance
                                    // divided by 10.
                                    SpaceDrawUtil.DrawSphere(7, 8, x, y, 7, entity.angle, entity.distance / 10);
                                }
                                else
                                {
                                    SpaceDrawUtil.DrawFilledCircle(8, x, y, 7);
                                }
                                if (ProgramState.showUi)
                                {
                                    GeneralDrawUtil.DrawColouredText(entity.name, 10, x + 1, y + 1);
                                }
                                break;

                            // Planets
                            case 3:
                                if (GameState.GetLastTransmission() != null && GameState.GetLastTransmission().systemIndex == GameState.inSystem && GameState.GetLastTransmission().entityIndex == e && ProgramState.showUi)
                                {
                                    SpaceDrawUtil.DrawSphere(1, 9, x, y, 11, entity.angle, entity.distance / 10);
                                }
                                if (spheres)
                                {
                                    SpaceDrawUtil.DrawSphere(9, 1, x, y, 10, entity.angle, entity.distance / 10);
                                    // The planet is redrawn one size smaller in the colours of its
                                    // subType, leaving a thin outer rim in the base colour.
                                    // Unknown subTypes use the ruins colours.
                                    switch (entity.subType)
                                    {
                                        // Ruins
                                        case 0:
                                        default:
                                            SpaceDrawUtil.DrawSphere(12, 4, x, y, 9, entity.angle, entity.distance / 10);
                                            break;
                                        // Tech
                                        case 1:
                                            SpaceDrawUtil.DrawSphere(14, 6, x, y, 9, entity.angle, entity.distance / 10);
                                            break;
                                        // Refinery
                                        case 2:
                                            SpaceDrawUtil.DrawSphere(13, 5, x, y, 9, entity.angle, entity.distance / 10);
                                            break;
                                        // Battery
                                        case 3:
                                            SpaceDrawUtil.DrawSphere(7, 8, x, y, 9, entity.angle, entity.distance / 10);
                                            break;
                                        // Supercomputer
                                        case 4:
                                            SpaceDrawUtil.DrawEgg(7, 14, x, y, 9, entity.angle);
                                            break;
                                    }
                                }
                                else
                                {
                                    SpaceDrawUtil.DrawFilledCircle(1, x, y, 10);
                                    SpaceDrawUtil.DrawFilledCircle(4, x, y, 9);
                                }
                                if (ProgramState.showUi)
                                {
                                    GeneralDrawUtil.DrawColouredText(entity.name, 10, x + 1, y + 1);
                                }
                                break;

                            // Belts
                            case 4:
                                if (GameState.GetLastTransmission() != null && GameState.GetLastTransmission().systemIndex == GameState.inSystem && GameState.GetLastTransmission().entityIndex == e && ProgramState.showUi)
                                {
                                    SpaceDrawUtil.DrawFilledCircle(1, x, y, 13);
                                }
                                if (spheres)
                                {
                                    SpaceDrawUtil.DrawSphere(10, 2, x, y, 11, entity.angle, entity.distance / 10);
                                }
                                else
                                {
                                    SpaceDrawUtil.DrawFilledCircle(2, x, y, 11);
                                }
                                // The ring of radius 19 is drawn around belts in every system
                                // type, over the body, on the current space colour.
                                SpaceDrawUtil.DrawCircle(15, GameState.wipeColour, x, y, 19, '≡');
                                if (ProgramState.showUi)
                                {
                                    // Belt names use colour 15, where other bodies use colour 10.
                                    GeneralDrawUtil.DrawColouredText(entity.name, 15, x + 1, y + 1);
                                }
                                break;

                            // Worm Holes
                            case 8:
                                if (GameState.GetLastTransmission() != null && GameState.GetLastTransmission().systemIndex == GameState.inSystem && GameState.GetLastTransmission().entityIndex == e && ProgramState.showUi)
                                {
                                    // Worm hole markers sit wider, at x - 5, x + 16 and y ± 3, to
                                    // frame the whole chain, which runs from x to x + 12.
                                    GeneralDrawUtil.DrawCharacter(1, '►', x - 5, y);
                                    GeneralDrawUtil.DrawCharacter(1, '◄', x + 16, y);
                                    GeneralDrawUtil.DrawCharacter(1, '▼', x, y - 3);
                                    GeneralDrawUtil.DrawCharacter(1, '▲', x, y + 3);
                                }
                                // The worm hole is a chain of spheres three columns apart whose
                                // rows follow sin(wormAngle + 30k degrees). Adding 0.5 before the
                                // int cast rounds for positive rows, so with y = 10 and a sine of
                                // 0.6 the sphere lands on row 11. If wormAngle changes between
                                // frames, the chain moves.
                                SpaceDrawUtil.DrawSphere(12, 4, x, y, 3, entity.angle, entity.distance / 10);
                                SpaceDrawUtil.DrawSphere(12, 4, x + 3, (int)(y + Math.Sin((GameState.wormAngle + 30) * (Math.PI / 180)) + 0.5), 2, entity.angle, entity.distance / 10);
                                SpaceDrawUtil.DrawSphere(12, 4, x + 6, (int)(y + Math.Sin((GameState.wormAngle + 60) * (Math.PI / 180)) + 0.5), 2, entity.angle, entity.distance / 10);
                                SpaceDrawUtil.DrawSphere(12, 4, x + 9, (int)(y + Math.Sin((GameState.wormAngle + 90) * (Math.PI / 180)) + 0.5), 2, entity.angle, entity.distance / 10);
                                SpaceDrawUtil.DrawSphere(12, 4, x + 12, (int)(y + Math.Sin((GameState.wormAngle + 120) * (Math.PI / 180)) + 0.5), 2, entity.angle, entity.distance / 10);
                                // Two arrows just left of the chain, on the row above and on the
                                // centre row, in colour 7 on the space colour.
                                GeneralDrawUtil.DrawCharacter(7, GameState.wipeColour, '◄', x - 3, y - 1);
                                GeneralDrawUtil.DrawCharacter(7, GameState.wipeColour, '◄', x - 3, y);
                                break;

                            // Holo Maps
                            case 9:
                                if (GameState.GetLastTransmission() != null && GameState.GetLastTransmission().systemIndex == GameState.inSystem && GameState.GetLastTransmission().entityIndex == e && ProgramState.showUi)
                                {
                                    GeneralDrawUtil.DrawCharacter(1, '►', x - 5, y);
                                    GeneralDrawUtil.DrawCharacter(1, '◄', x + 16, y);
                                    GeneralDrawUtil.DrawCharacter(1, '▼', x, y - 3);
                                    GeneralDrawUtil.DrawCharacter(1, '▲', x, y + 3);
                                }
                                // Holo maps reuse the chain layout, with wormHoleAngle in
                                // 10-degree steps and alternating colour pairs; neither worm holes
                                // nor holo maps draw a name.
                                SpaceDrawUtil.DrawSphere(8, 5, x, y, 2, entity.angle, entity.distance / 10);
                                SpaceDrawUtil.DrawSphere(8, 9, x + 3, (int)(y + Math.Sin((GameState.wormHoleAngle + 10) * (Math.PI / 180)) + 0.5), 3, entity.angle, entity.distance / 10);
                                SpaceDrawUtil.DrawSphere(8, 5, x + 6, (int)(y + Math.Sin((GameState.wormHoleAngle + 20) * (Math.PI / 180)) + 0.5), 3, entity.angle, entity.distance / 10);
                                // The ☼ sits on the middle sphere's row and switches between
                                // colours 3 and 9 with ProgramState.flash.
                                GeneralDrawUtil.DrawCharacter(ProgramState.flash ? (short)3 : (short)9, '☼', x + 6, (int)(y + Math.Sin((GameState.wormHoleAngle + 20) * (Math.PI / 180)) + 0.5));
                                SpaceDrawUtil.DrawSphere(8, 9, x + 9, (int)(y + Math.Sin((GameState.wormHoleAngle + 30) * (Math.PI / 180)) + 0.5), 2, entity.angle, entity.distance / 10);
                                SpaceDrawUtil.DrawSphere(8, 5, x + 12, (int)(y + Math.Sin((GameState.wormHoleAngle + 40) * (Math.PI / 180)) + 0.5), 2, entity.angle, entity.distance / 10);
                                break;

                            default:
                                if (GameState.GetLastTransmission() != null && GameState.GetLastTransmission().systemIndex == GameState.inSystem && GameState.GetLastTransmission().entityIndex == e && ProgramState.showUi)
                                {
                                    GeneralDrawUtil.DrawCharacter(1, '►', x - 1, y);
                                    GeneralDrawUtil.DrawCharacter(1, '◄', x + 1, y);
                                    GeneralDrawUtil.DrawCharacter(1, '▼', x, y - 1);
                                    GeneralDrawUtil.DrawCharacter(1, '▲', x, y + 1);
                                }
                                // Other types show one character from ENTITY_CHARACTERS, or the
                                // default char if the type is missing, with highlight markers in
                                // the four adjacent cells.
                                Constant.ENTITY_CHARACTERS.TryGetValue(entity.type, out char entityCharacter);
                                GeneralDrawUtil.DrawCharacter(15, entityCharacter, x, y);
                                if (ProgramState.showUi)
                                {
                                    GeneralDrawUtil.DrawColouredText(entity.name, 10, x + 1, y + 1);
                                }
                                break;
                        }
                    }
                }
            }
        }

        private static void DrawParticles()
        {
            foreach (Particle particle in GameState.particles)
            {
                if (particle != null)
                {
                    if (particle.ticks > 0)
                    {
                        // Particles with dir 8 switch to lowColour for their last three ticks
                        // (ticks 1 to 3); all others keep colour throughout.
                        if (particle.dir == 8)
                        {
                            GeneralDrawUtil.DrawCharacter(particle.ticks < 4 ? particle.lowColour : particle.colour, '■', ProgramState.midScreenX + particle.x - GameState.systemPosX, ProgramState.midScreenY + particle.y - GameState.systemPosY);
                        }
                        else
                        {
                            GeneralDrawUtil.DrawCharacter(particle.colour, '■', ProgramState.midScreenX + particle.x - GameState.systemPosX, ProgramState.midScreenY + particle.y - GameState.systemPosY);
                        }
                    }
                }
            }
        }

        private static void DrawUi(System inSystem)
        {
            // A flag puts a diamond in cell (0, 0) and moves the title one column right, so the
            // title does not cover it.
            if (inSystem.flag > 0)
            {
                GeneralDrawUtil.DrawCharacter(Constant.FLAG_COLOURS[inSystem.flag], GameState.wipeColour, '♦', 0, 0);
            }
            switch (inSystem.type)
            {
                case 7:
                    GeneralDrawUtil.DrawText(inSystem.name + " " + ProgramState.text.GetText("nebula"), inSystem.flag > 0 ? 1 : 0, 0);
                    break;
                case 3:
                    GeneralDrawUtil.DrawText(inSystem.name + " " + ProgramState.text.GetText("wormHole"), inSystem.flag > 0 ? 1 : 0, 0);
                    break;
                default:
                    GeneralDrawUtil.DrawText(inSystem.name + " " + ProgramState.text.GetText("system"), inSystem.flag > 0 ? 1 : 0, 0);
                    break;
            }

            if (inSystem.entities.Length > 0)
            {
                // The entity list box widens to the longest name, never below 5 characters; null
                // entities are ignored for the width.
                int longestName = 5;
                foreach (Entity entity in inSystem.entities)
                {
                    if (entity != null)
                    {
                        if (entity.name.Length > longestName)
                        {
                            longestName = entity.name.Length;
                        }
                    }
                }

                // The box spans rows 1 to entities.Length + 3, and entity e goes on row 2 + e, so
                // a null slot leaves its row blank instead of closing the gap. With an 80-wide
                // screen and a longest name of 8, the box runs from column 65 to 79.
                GeneralDrawUtil.DrawBox(GameState.neutralInterfaceColour, ProgramState.screenWidth - 7 - longestName, 1, ProgramState.screenWidth - 1, inSystem.entities.Length + 3);

                for (int e = 0; e < inSystem.entities.Length; e++)
                {
                    Entity entity = inSystem.entities[e];
                    if (entity != null)
                    {
                        Constant.ENTITY_CHARACTERS.TryGetValue(entity.type, out char entityCharacter);
                        string entityText = entityCharacter + " " + entity.name;
                        // Transmission markers bracket the entry: the left one moves with this
                        // entry's own text length, and the right one is fixed. Their colour
                        // switches to 4 when the box colour is 1, so they differ from the box.
                        if (GameState.GetLastTransmission() != null && GameState.GetLastTransmission().systemIndex == GameState.inSystem && GameState.GetLastTransmission().entityIndex == e)
                        {
                            GeneralDrawUtil.DrawCharacter(GameState.neutralInterfaceColour == 1 ? (short)4 : (short)1, '►', ProgramState.screenWidth - 5 - entityText.Length, 2 + e);
                            GeneralDrawUtil.DrawCharacter(GameState.neutralInterfaceColour == 1 ? (short)4 : (short)1, '◄', ProgramState.screenWidth - 2, 2 + e);
                        }
                        GeneralDrawUtil.DrawRightText(entityText, ProgramState.screenWidth - 4, 2 + e);
                        // Target arrows use columns set by the longest name, so they line up on
                        // every row; in the example above the left arrow is at column 66.
                        if (GameState.targetEntity == e)
                        {
                            GeneralDrawUtil.DrawCharacter(4, '→', ProgramState.screenWidth - 6 - longestName, 2 + e);
                            GeneralDrawUtil.DrawCharacter(4, '←', ProgramState.screenWidth - 3, 2 + e);
                        }
                    }
                }

                // A targetEntity above -1 must be a valid index into entities. The ratings panel
                // appears only for a non-null target with at least one rating above zero.
                if (GameState.targetEntity > -1)
                {
                    Entity entity = inSystem.entities[GameState.targetEntity];
                    if (entity != null)
                    {
                        if (entity.ratingScience > 0 || entity.ratingTourism > 0 || entity.ratingProduction > 0)
                        {
                            GeneralDrawUtil.DrawBox(GameState.neutralInterfaceColour, 0, 2, 40, 10);
                            GeneralDrawUtil.DrawText(entity.name, 1, 3);
                            GeneralDrawUtil.DrawRightText(ProgramState.text.GetText("science"), 12, 5);
                            GeneralDrawUtil.DrawRightText(ProgramState.text.GetText("tourism"), 12, 6);
                            GeneralDrawUtil.DrawRightText(ProgramState.text.GetText("production"), 12, 7);

                            GeneralDrawUtil.DrawBox(0, 13, 4, 39, 9);

                            // Each bar draws one ■ per started 10 points, starting at column 13: a
                            // rating of 25 runs note through 0, 10 and 20 and fills columns 13 to
                            // 15.
                            for (short note = 0; note < entity.ratingScience; note += 10)
                            {
                                GeneralDrawUtil.DrawCharacter(9, 0, '■', 13 + note / 10, 5);
                            }
                            for (short note = 0; note < entity.ratingTourism; note += 10)
                            {
                                GeneralDrawUtil.DrawCharacter(13, 0, '■', 13 + note / 10, 6);
                            }
                            for (short note = 0; note < entity.ratingProduction; note += 10)
                            {
                                GeneralDrawUtil.DrawCharacter(10, 0, '■', 13 + note / 10, 7);
                            }
                        }
                    }
                }
            }

            // Menu rows are fixed offsets from the bottom, so a hidden option leaves a blank row.
            // Worm hole travel shows only when addons contains 2, zoom in only when bodyAvailable
            // is set, zoom out only when there is at least one transmission, and music only on
            // Windows.
            GeneralDrawUtil.DrawBox(GameState.neutralInterfaceColour, 0, ProgramState.screenHeight - 8, 16, ProgramState.screenHeight);
            if (AttributeUtil.Contains(GameState.addons, 2))
            {
                GeneralDrawUtil.DrawText(ProgramState.text.GetText("wormHoleTravel"), 1, ProgramState.screenHeight - 7, 'h');
            }
            GeneralDrawUtil.DrawText(ProgramState.text.GetText("flag"), 1, ProgramState.screenHeight - 6, 'f');
            if (GameState.bodyAvailable)
            {
                GeneralDrawUtil.DrawText(ProgramState.text.GetText("zoomIn"), 1, ProgramState.screenHeight - 5, 'i');
            }
            if (GameState.transmissions.Count > 0)
            {
                GeneralDrawUtil.DrawText(ProgramState.text.GetText("zoomOut"), 1, ProgramState.screenHeight - 4, 'o');
            }
            if (ProgramUtil.isWindows)
            {
                GeneralDrawUtil.DrawText(ProgramState.text.GetText("music"), 1, ProgramState.screenHeight - 3, 'm');
            }
            GeneralDrawUtil.DrawText(ProgramState.text.GetText("quit"), 1, ProgramState.screenHeight - 2, 'q');

            // The action box to the right of the menu always lists select and go-to-entity.
            GeneralDrawUtil.DrawBox(GameState.actionInterfaceColour, 18, ProgramState.screenHeight - 4, 34, ProgramState.screenHeight);
            GeneralDrawUtil.DrawText(ProgramState.text.GetText("select"), 19, ProgramState.screenHeight - 3);
            GeneralDrawUtil.DrawText(ProgramState.text.GetText("goToEntity"), 19, ProgramState.screenHeight - 2, 'g');
        }
    }
}
