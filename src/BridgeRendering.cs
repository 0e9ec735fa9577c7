/*
 * Draws one frame of the bridge view in a fixed order. First come the system backdrop and the
 * current entity on the view screen, with optional ram lines. Then the bridge scene with two crew
 * figures. Then one lower panel chosen from action stations, self-destruct or general stats, and
 * last the UI overlay. The static fields crew0, crew1 and pirate hold character frame numbers.
 * DrawBridge re-rolls them at most once per 500 ms, and DrawViewScreenEntity reads pirate before
 * DrawBridge runs in the same frame. So the pirate frame shown is the one picked on an earlier
 * call.
 */
using System;

namespace Startron
{
    /// <summary>
    /// Holds only static members and static state, so every caller shares the same animation
    /// frames, timer and random generator.
    /// </summary>
    class BridgeRendering
    {
        /// <summary>
        /// Character frame numbers. crew0 and crew1 come from the first two crew entries' first
        /// column, and pirate comes from GetRandomFrame(3). The zero starting values are replaced
        /// in the static constructor before any draw.
        /// </summary>
        private static byte crew0 = 0, crew1 = 0, pirate = 0;
        /// <summary>
        /// Time in milliseconds, from ProgramUtil.GetMillis, of the last frame re-roll check that
        /// passed. With its starting value 0, the first DrawBridge call passes the check as soon as
        /// GetMillis returns 500 or more.
        /// </summary>
        private static long lastMovementTime = 0L;
        /// <summary>
        /// Created once in the static constructor and reused for every re-roll, rather than a new
        /// generator per call.
        /// </summary>
        private static readonly Random random;

        /// <summary>
        /// Runs once before the class is first used. It reads GameState.crew[0, 0] and crew[1, 0],
        /// so those entries must already be filled in when any member of this class is first
        /// touched.
        /// </summary>
        static BridgeRendering()
        {
            random = new Random();
            crew0 = GameUtil.GetRandomFrame(GameState.crew[0, 0]);
            crew1 = GameUtil.GetRandomFrame(GameState.crew[1, 0]);
            pirate = GameUtil.GetRandomFrame(3);
        }

        /// <summary>
        /// Entry point for one bridge frame. Panel choice, traced: actionStations true with
        /// destructionSystemOn true draws the self-destruct panel. actionStations true alone draws
        /// the action stations menu. Both are drawn whatever showUi is. actionStations false draws
        /// the stats panel only when showUi is true.
        /// </summary>
        public static void Draw()
        {
            // The backdrop is drawn first, so the entity, bridge scene and panels are all drawn
            // after it.
            SpaceDrawUtil.DrawBackdrop(GameUtil.GetCurrentSystem(), GameUtil.GetCurrentEntity());

            DrawViewScreenEntity();
            DrawBridge();

            // The self-destruct panel replaces the action stations menu rather than adding to it,
            // because both use the same box area below mid-screen.
            if (GameState.actionStations)
            {
                if (GameState.destructionSystemOn)
                {
                    DrawSelfDestruct();
                }
                else
                {
                    DrawActionStations();
                }
            }
            else if (ProgramState.showUi)
            {
                DrawSystemStats();
            }

            // The overlay is drawn last of all, after whichever panel was chosen, and shares the
            // showUi flag with the stats panel.
            if (ProgramState.showUi)
            {
                DrawUi();
            }            
        }

        /// <summary>
        /// Draws the current entity by its type, placed relative to ProgramState.drawOffsetX and
        /// drawOffsetY. Then it adds the ram lines when GameState.drawRamLines is set. A null
        /// entity skips the entity drawing but not the ram lines.
        /// </summary>
        private static void DrawViewScreenEntity()
        {
            // The system value is read only by the space station case, for its lighting test.
            System system = GameUtil.GetCurrentSystem();
            Entity entity = GameUtil.GetCurrentEntity();
            if (entity != null)
            {
                // Type values not listed here have no default branch and draw nothing.
                switch (entity.type)
                {
                    case 1: //Rocks
                        // Seven spheres with the same first two arguments are placed at fixed
                        // offsets around the view point. Only the position and size arguments
                        // change between them.
                        SpaceDrawUtil.DrawSphere(7, 8, ProgramState.drawOffsetX - 20, ProgramState.drawOffsetY - 9, 5, 135, 10);
                        SpaceDrawUtil.DrawSphere(7, 8, ProgramState.drawOffsetX - 25, ProgramState.drawOffsetY - 7, 5, 135, 10);
                        SpaceDrawUtil.DrawSphere(7, 8, ProgramState.drawOffsetX + 14, ProgramState.drawOffsetY - 15, 3, 135, 10);
                        SpaceDrawUtil.DrawSphere(7, 8, ProgramState.drawOffsetX + 18, ProgramState.drawOffsetY - 14, 3, 135, 10);
                        SpaceDrawUtil.DrawSphere(7, 8, ProgramState.drawOffsetX + 10, ProgramState.drawOffsetY - 7, 5, 135, 10);
                        SpaceDrawUtil.DrawSphere(7, 8, ProgramState.drawOffsetX - 19, ProgramState.drawOffsetY - 20, 3, 135, 10);
                        SpaceDrawUtil.DrawSphere(7, 8, ProgramState.drawOffsetX + 35, ProgramState.drawOffsetY - 20, 5, 135, 10);
                        break;
                    case 2: //Moon
                        SpaceDrawUtil.DrawSphere(7, 8, ProgramState.drawOffsetX - 30, ProgramState.drawOffsetY - 10, 12, 135, 10);
                        break;
                    case 3: //Planet
                        // Subtypes 1 to 4 pick fixed arguments. Any other subtype value falls to
                        // the default branch.
                        switch (entity.subType)
                        {
                            case 1: //Normal
                                SpaceDrawUtil.DrawSphere(14, 6, ProgramState.drawOffsetX - 30, ProgramState.drawOffsetY - 10, 20, 135, 10);
                                break;
                            case 2: //Small
                                SpaceDrawUtil.DrawSphere(13, 5, ProgramState.drawOffsetX - 30, ProgramState.drawOffsetY - 10, 20, 135, 10);
                                break;
                            case 3: //Habitat
                                SpaceDrawUtil.DrawSphere(7, 8, ProgramState.drawOffsetX - 30, ProgramState.drawOffsetY - 10, 20, 135, 10);
                                break;
                            case 4: //Hive
                                // Subtype 4 is the only planet drawn with DrawEgg instead of
                                // DrawSphere.
                                SpaceDrawUtil.DrawEgg(7, 14, ProgramState.drawOffsetX - 30, ProgramState.drawOffsetY - 10, 20, 0);
                                break;
                            default: //Placed entities
                                SpaceDrawUtil.DrawSphere(12, 4, ProgramState.drawOffsetX - 30, ProgramState.drawOffsetY - 10, 20, 135, 10);
                                break;
                        }
                        break;
                    case 4: //Gas giant
                        SpaceDrawUtil.DrawSphere(10, 2, ProgramState.drawOffsetX - 30, ProgramState.drawOffsetY - 10, 20, 135, 10);

                        // Seven rows of ≡ text run from drawOffsetY - 13 down to drawOffsetY - 7
                        // and widen toward the bottom. They are drawn after the sphere, so they
                        // sit over it.
                        GeneralDrawUtil.DrawText("≡≡≡", ProgramState.drawOffsetX - 10, ProgramState.drawOffsetY - 13);
                        GeneralDrawUtil.DrawText("≡≡", ProgramState.drawOffsetX - 7, ProgramState.drawOffsetY - 12);
                        GeneralDrawUtil.DrawText("≡", ProgramState.drawOffsetX - 5, ProgramState.drawOffsetY - 11);
                        GeneralDrawUtil.DrawText("≡≡", ProgramState.drawOffsetX - 7, ProgramState.drawOffsetY - 10);
                        GeneralDrawUtil.DrawText("≡≡≡≡", ProgramState.drawOffsetX - 11, ProgramState.drawOffsetY - 9);
                        GeneralDrawUtil.DrawText("≡≡≡≡≡≡≡≡≡≡≡", ProgramState.drawOffsetX - 22, ProgramState.drawOffsetY - 8);
                        GeneralDrawUtil.DrawText("≡≡≡≡≡≡≡≡≡≡≡≡≡≡≡≡", ProgramState.drawOffsetX - 38, ProgramState.drawOffsetY - 7);
                        break;
                    case 5: //Debris
                        // The two boxes are offset by one cell left and one down from each other.
                        // The two symbol rows are then written inside them at rows - 11 and - 8.
                        GeneralDrawUtil.DrawBox(7, ProgramState.drawOffsetX - 5, ProgramState.drawOffsetY - 13, ProgramState.drawOffsetX + 8, ProgramState.drawOffsetY - 7);
                        GeneralDrawUtil.DrawBox(8, ProgramState.drawOffsetX - 6, ProgramState.drawOffsetY - 12, ProgramState.drawOffsetX + 7, ProgramState.drawOffsetY - 6);
                        GeneralDrawUtil.DrawText("« ╫ ± ƒ ‼ ☼", ProgramState.drawOffsetX - 5, ProgramState.drawOffsetY - 11);
                        GeneralDrawUtil.DrawText("Φ Σ τ α ∩ ⌂", ProgramState.drawOffsetX - 5, ProgramState.drawOffsetY - 8);
                        break;
                    case 6: //Pirate ship / Mess Hall
                        // varB picks the form. 0 draws a ship from stacked boxes, and any other
                        // value draws a full scene image with the pirate character on it.
                        if (entity.varB == 0)
                        {
                            GeneralDrawUtil.DrawBox(7, ProgramState.drawOffsetX - 6, ProgramState.drawOffsetY - 12, ProgramState.drawOffsetX + 10, ProgramState.drawOffsetY - 8);
                            GeneralDrawUtil.DrawBox(7, ProgramState.drawOffsetX - 7, ProgramState.drawOffsetY - 11, ProgramState.drawOffsetX + 9, ProgramState.drawOffsetY - 7);
                            GeneralDrawUtil.DrawBox(8, ProgramState.drawOffsetX - 8, ProgramState.drawOffsetY - 10, ProgramState.drawOffsetX + 8, ProgramState.drawOffsetY - 6);
                            GeneralDrawUtil.DrawBox(9, ProgramState.drawOffsetX - 4, ProgramState.drawOffsetY - 9, ProgramState.drawOffsetX + 4, ProgramState.drawOffsetY - 7);
                            GeneralDrawUtil.DrawBox(4, ProgramState.drawOffsetX - 7, ProgramState.drawOffsetY - 8, ProgramState.drawOffsetX - 5, ProgramState.drawOffsetY - 6);
                            GeneralDrawUtil.DrawBox(4, ProgramState.drawOffsetX + 5, ProgramState.drawOffsetY - 8, ProgramState.drawOffsetX + 7, ProgramState.drawOffsetY - 6);
                        }
                        else
                        {
                            // The pirate frame comes from the shared field, which DrawBridge only
                            // re-rolls afterwards in Draw.
                            ImageDrawUtil.DrawScene(Resource.shipScene);
                            // The pirate character is drawn after the ship scene, at drawOffsetX -
                            // 2, drawOffsetY - 15.
                            ImageDrawUtil.DrawCharacterFrame(pirate, ProgramState.drawOffsetX - 2, ProgramState.drawOffsetY - 15);
                        }
                        break;
                    case 7: //Space station
                        // Top-left corner of the 32 by 16 station grid. Tile (x, y) of entity.map
                        // is drawn at (outerXCoord + x, outerYCoord + y).
                        int outerXCoord = ProgramState.drawOffsetX - 30, outerYCoord = ProgramState.drawOffsetY - 18;
                        for (int x = 0; x < 32; x++)
                        {
                            for (int y = 0; y < 16; y++)
                            {
                                // Tiles are lit only when the system type is not 1, 3 or 7.
                                // Otherwise every tile is drawn plain.
                                bool systemLit = system.type != 1 && system.type != 7 && system.type != 3;
                                // The switch below sets this in every branch before it is read.
                                bool showLight;

                                byte heading;
                                // Heading depends only on entity.angle, so every tile in a frame
                                // gets the same value. Traced examples: angle 300 gives 60, which
                                // is heading 2. Angle 200 gives 160, which is 1. Angle 100 gives
                                // 260, which is 0. Angle 0 gives 360, which is 3. Angle 360 gives
                                // 0, which is 2. An angle above 360 gives a negative value, which
                                // is also below 90 and so gives 2.
                                if (360 - entity.angle < 90) heading = 2;
                                else if (360 - entity.angle >= 90 && 360 - entity.angle < 180) heading = 1;
                                else if (360 - entity.angle >= 180 && 360 - entity.angle < 270) heading = 0;
                                else heading = 3;
                                // Heading 0 has no case of its own and is handled by the default
                                // branch.
                                switch (heading)
                                {
                                    // Any heading value not listed falls back to Up, so
                                    // showLight is always assigned before use.
                                    default: //Up
                                        // Up lights a tile on the right edge (x == 31) or one
                                        // whose right neighbour is 0. The x == 31 test comes
                                        // first, so map[32, y] is never read.
                                        showLight = x == 31 || entity.map[x + 1, y] == 0;
                                        break;
                                    case 1: //Left
                                        // Left lights a tile whose left neighbour is non-zero. At
                                        // x == 0 the test stops at x != 0, so map[-1, y] is never
                                        // read.
                                        showLight = x != 0 && entity.map[x - 1, y] != 0;
                                        break;
                                    case 2: //Right
                                        // Right lights a tile whose right neighbour is non-zero.
                                        // At x == 31 the short-circuit stops the read of map[32,
                                        // y].
                                        showLight = x != 31 && entity.map[x + 1, y] != 0;
                                        break;
                                    case 3: //Down
                                        // Down lights a tile on the left edge or one whose left
                                        // neighbour is 0. This is the reverse of the Left test,
                                        // just as Up is the reverse of Right.
                                        showLight = x == 0 || entity.map[x - 1, y] == 0;
                                        break;
                                }

                                // A tile is drawn lit only when both the system allows it and the
                                // neighbour test for the current heading marks it as an edge.
                                SpaceDrawUtil.DrawTile(entity.map[x, y], outerXCoord + x, outerYCoord + y, systemLit && showLight);
                            }
                        }
                        break;
                    case 8: //MegaCore
                        // Most circles come in pairs: the same radius is drawn twice, the second
                        // shifted one cell right and one down, with arguments 12 then 4. One last
                        // circle with argument 0 and radius 10 is drawn at the centre.
                        SpaceDrawUtil.DrawFilledCircle(12, ProgramState.drawOffsetX + 23, ProgramState.drawOffsetY - 15, 6);
                        SpaceDrawUtil.DrawFilledCircle(4, ProgramState.drawOffsetX + 24, ProgramState.drawOffsetY - 14, 6);

                        SpaceDrawUtil.DrawFilledCircle(12, ProgramState.drawOffsetX + 19, ProgramState.drawOffsetY - 13, 6);
                        SpaceDrawUtil.DrawFilledCircle(4, ProgramState.drawOffsetX + 20, ProgramState.drawOffsetY - 12, 6);

                        SpaceDrawUtil.DrawFilledCircle(12, ProgramState.drawOffsetX - 9, ProgramState.drawOffsetY - 11, 12);
                        SpaceDrawUtil.DrawFilledCircle(4, ProgramState.drawOffsetX - 8, ProgramState.drawOffsetY - 10, 12);

                        SpaceDrawUtil.DrawFilledCircle(12, ProgramState.drawOffsetX + 7, ProgramState.drawOffsetY - 11, 12);
                        SpaceDrawUtil.DrawFilledCircle(4, ProgramState.drawOffsetX + 8, ProgramState.drawOffsetY - 10, 12);

                        SpaceDrawUtil.DrawFilledCircle(12, ProgramState.drawOffsetX + 7, ProgramState.drawOffsetY - 17, 12);
                        SpaceDrawUtil.DrawFilledCircle(4, ProgramState.drawOffsetX + 8, ProgramState.drawOffsetY - 16, 12);

                        SpaceDrawUtil.DrawFilledCircle(12, ProgramState.drawOffsetX - 9, ProgramState.drawOffsetY - 17, 12);
                        SpaceDrawUtil.DrawFilledCircle(4, ProgramState.drawOffsetX - 8, ProgramState.drawOffsetY - 16, 12);

                        SpaceDrawUtil.DrawFilledCircle(0, ProgramState.drawOffsetX, ProgramState.drawOffsetY - 12, 10);

                        // Block-character rows are written after the circles. The first five rows
                        // (- 17 to - 13) are a left and right pair that narrow downward. The next
                        // four (- 11 to - 8) are a pair that widen, giving two mirrored shapes
                        // either side of drawOffsetX.
                        GeneralDrawUtil.DrawText("███", ProgramState.drawOffsetX - 6, ProgramState.drawOffsetY - 17);
                        GeneralDrawUtil.DrawText("██████", ProgramState.drawOffsetX - 9, ProgramState.drawOffsetY - 16);
                        GeneralDrawUtil.DrawText("█████", ProgramState.drawOffsetX - 9, ProgramState.drawOffsetY - 15);
                        GeneralDrawUtil.DrawText("███", ProgramState.drawOffsetX - 8, ProgramState.drawOffsetY - 14);
                        GeneralDrawUtil.DrawText("█", ProgramState.drawOffsetX - 7, ProgramState.drawOffsetY - 13);
                        GeneralDrawUtil.DrawText("███", ProgramState.drawOffsetX + 4, ProgramState.drawOffsetY - 17);
                        GeneralDrawUtil.DrawText("██████", ProgramState.drawOffsetX + 4, ProgramState.drawOffsetY - 16);
                        GeneralDrawUtil.DrawText("█████", ProgramState.drawOffsetX + 5, ProgramState.drawOffsetY - 15);
                        GeneralDrawUtil.DrawText("███", ProgramState.drawOffsetX + 6, ProgramState.drawOffsetY - 14);
                        GeneralDrawUtil.DrawText("█", ProgramState.drawOffsetX + 7, ProgramState.drawOffsetY - 13);

                        GeneralDrawUtil.DrawText("█", ProgramState.drawOffsetX - 7, ProgramState.drawOffsetY - 11);
                        GeneralDrawUtil.DrawText("███", ProgramState.drawOffsetX - 8, ProgramState.drawOffsetY - 10);
                        GeneralDrawUtil.DrawText("████", ProgramState.drawOffsetX - 8, ProgramState.drawOffsetY - 9);
                        GeneralDrawUtil.DrawText("███", ProgramState.drawOffsetX - 6, ProgramState.drawOffsetY - 8);
                        GeneralDrawUtil.DrawText("█", ProgramState.drawOffsetX + 7, ProgramState.drawOffsetY - 11);
                        GeneralDrawUtil.DrawText("███", ProgramState.drawOffsetX + 6, ProgramState.drawOffsetY - 10);
                        GeneralDrawUtil.DrawText("████", ProgramState.drawOffsetX + 5, ProgramState.drawOffsetY - 9);
                        GeneralDrawUtil.DrawText("███", ProgramState.drawOffsetX + 4, ProgramState.drawOffsetY - 8);
                        break;
                    case 9: //Space Castle
                        // Like the MegaCore, each pair repeats a radius with the second circle
                        // shifted one cell right and down. Here the first argument alternates
                        // between 9 and 5 across the pairs, with 8 for the shifted one.
                        SpaceDrawUtil.DrawFilledCircle(9, ProgramState.drawOffsetX + 23, ProgramState.drawOffsetY - 15, 6);
                        SpaceDrawUtil.DrawFilledCircle(8, ProgramState.drawOffsetX + 24, ProgramState.drawOffsetY - 14, 6);

                        SpaceDrawUtil.DrawFilledCircle(5, ProgramState.drawOffsetX + 19, ProgramState.drawOffsetY - 13, 7);
                        SpaceDrawUtil.DrawFilledCircle(8, ProgramState.drawOffsetX + 20, ProgramState.drawOffsetY - 12, 7);

                        SpaceDrawUtil.DrawFilledCircle(9, ProgramState.drawOffsetX + 9, ProgramState.drawOffsetY - 11, 10);
                        SpaceDrawUtil.DrawFilledCircle(8, ProgramState.drawOffsetX + 10, ProgramState.drawOffsetY - 10, 10);

                        SpaceDrawUtil.DrawFilledCircle(5, ProgramState.drawOffsetX - 1, ProgramState.drawOffsetY - 9, 12);
                        SpaceDrawUtil.DrawFilledCircle(8, ProgramState.drawOffsetX, ProgramState.drawOffsetY - 8, 12);

                        SpaceDrawUtil.DrawFilledCircle(9, ProgramState.drawOffsetX - 9, ProgramState.drawOffsetY - 9, 8);
                        SpaceDrawUtil.DrawFilledCircle(8, ProgramState.drawOffsetX - 8, ProgramState.drawOffsetY - 8, 8);

                        // ProgramState.flash switches this circle's first argument between 3 and
                        // 9, so it changes on frames where flash changes. Both casts make the two
                        // branches short.
                        SpaceDrawUtil.DrawFilledCircle(ProgramState.flash ? (short)3 : (short)9, ProgramState.drawOffsetX + 10, ProgramState.drawOffsetY - 8, 3);
                        break;
                }
            }

            // Draws four diagonal lines of seven blocks each, spreading out from around midScreenY
            // - 14. Traced: at i = 0 the blocks sit at midScreenX ± 10, rows midScreenY - 17 and -
            // 11. At i = 6 they sit at midScreenX ± 22, rows midScreenY - 23 and - 5.
            if (GameState.drawRamLines)
            {
                for (int i = 0; i < 7; i++)
                {
                    GeneralDrawUtil.DrawCharacterRaw(15, '█', ProgramState.midScreenX - 10 - i * 2, ProgramState.midScreenY - 3 - i - 14);
                    GeneralDrawUtil.DrawCharacterRaw(15, '█', ProgramState.midScreenX + 10 + i * 2, ProgramState.midScreenY - 3 - i - 14);

                    GeneralDrawUtil.DrawCharacterRaw(15, '█', ProgramState.midScreenX - 10 - i * 2, ProgramState.midScreenY + 3 + i - 14);
                    GeneralDrawUtil.DrawCharacterRaw(15, '█', ProgramState.midScreenX + 10 + i * 2, ProgramState.midScreenY + 3 + i - 14);
                }
            }
        }

        /// <summary>
        /// Draw bridge background and crew
        /// </summary>
        private static void DrawBridge()
        {
            // Frames are re-rolled on a 500 ms tick measured against lastMovementTime, not once
            // per draw call. The animation speed therefore does not follow the frame rate.
            long currentTime = ProgramUtil.GetMillis();

            if (currentTime >= lastMovementTime + 500)
            {
                // Next(n) == 0 has a 1 in n chance. Each crew member gets a 1 in 2 chance per tick
                // while the self-destruct system is on, and 1 in 10 otherwise. The two crew
                // members are rolled independently.
                if (random.Next(GameState.destructionSystemOn ? 2 : 10) == 0)
                {
                    crew0 = GameUtil.GetRandomFrame(GameState.crew[0, 0]);
                }
                if (random.Next(GameState.destructionSystemOn ? 2 : 10) == 0)
                {
                    crew1 = GameUtil.GetRandomFrame(GameState.crew[1, 0]);
                }
                // The pirate frame keeps a 1 in 10 chance per tick whatever the self-destruct
                // state.
                if (random.Next(10) == 0)
                {
                    pirate = GameUtil.GetRandomFrame(3);
                }

                // This is updated only when the tick passes. So calls within 500 ms of the last
                // passing check change no frame.
                lastMovementTime = currentTime;
            }

            // The bridge scene is drawn after the view-screen entity, then the two crew figures at
            // fixed coordinates on top of it.
            ImageDrawUtil.DrawScene(Resource.bridgeScene);
            ImageDrawUtil.DrawCharacterFrame(crew0, 9, 45);
            ImageDrawUtil.DrawCharacterFrame(crew1, 103, 40);
        }

        /// <summary>
        /// Draw stats panel
        /// </summary>
        private static void DrawSystemStats()
        {
            // Stats panel box from midScreenX ± 30, rows midScreenY + 5 to + 25. Separator lines
            // at + 7, + 12, + 16 and + 19 split it into sections.
            GeneralDrawUtil.DrawBox(GameState.neutralInterfaceColour, ProgramState.midScreenX - 30, ProgramState.midScreenY + 5, ProgramState.midScreenX + 30, ProgramState.midScreenY + 25);
            GeneralDrawUtil.DrawText(ProgramState.text.GetText("generalStats"), ProgramState.midScreenX - 29, ProgramState.midScreenY + 6);
            GeneralDrawUtil.DrawLine(15, ProgramState.midScreenX - 29, ProgramState.midScreenY + 7, ProgramState.midScreenX + 28, ProgramState.midScreenY + 7);

            GeneralDrawUtil.DrawText(ProgramState.text.GetText("crew"), ProgramState.midScreenX - 29, ProgramState.midScreenY + 8);
            // Writes one name for each of rows 0 to 11 of GameState.crew, using its first two
            // columns, at row midScreenY + 9 + i. The crew array must have at least 12 rows.
            for (byte i = 0; i < 12; i++)
            {
                GeneralDrawUtil.DrawText(LanguageUtil.GetCrewName(GameState.crew[i, 0], GameState.crew[i, 1]), ProgramState.midScreenX - 28, ProgramState.midScreenY + 9 + i);
            }
            GeneralDrawUtil.DrawText(ProgramState.text.GetText("chits"), ProgramState.midScreenX, ProgramState.midScreenY + 8);
            // The chit count is shown with a ¢ prefix, in the right half of the crew section.
            GeneralDrawUtil.DrawText("¢" + GameState.chits, ProgramState.midScreenX + 1, ProgramState.midScreenY + 9);

            GeneralDrawUtil.DrawLine(15, ProgramState.midScreenX - 29, ProgramState.midScreenY + 12, ProgramState.midScreenX + 28, ProgramState.midScreenY + 12);
            // The stats panel fetches the system again rather than sharing a value with
            // DrawViewScreenEntity.
            System system = GameUtil.GetCurrentSystem();
            GeneralDrawUtil.DrawText(ProgramState.text.GetText("inSystem"), ProgramState.midScreenX - 29, ProgramState.midScreenY + 13);
            GeneralDrawUtil.DrawText(system.name, ProgramState.midScreenX - 28, ProgramState.midScreenY + 14);
            GeneralDrawUtil.DrawText(ProgramState.text.GetCentreName(system.type), ProgramState.midScreenX - 28, ProgramState.midScreenY + 15);
            GeneralDrawUtil.DrawText(ProgramState.text.GetText("targetEntity"), ProgramState.midScreenX, ProgramState.midScreenY + 13);
            // A targetEntity value of -1 or below means no target, so the name line stays blank. A
            // null slot in system.entities also leaves it blank.
            if (GameState.targetEntity > -1)
            {
                Entity target = system.entities[GameState.targetEntity];
                if (target != null)
                {
                    GeneralDrawUtil.DrawText(target.name, ProgramState.midScreenX + 1, ProgramState.midScreenY + 14);
                }
            }

            GeneralDrawUtil.DrawLine(15, ProgramState.midScreenX - 29, ProgramState.midScreenY + 16, ProgramState.midScreenX + 28, ProgramState.midScreenY + 16);
            GeneralDrawUtil.DrawText(ProgramState.text.GetText("inEntity"), ProgramState.midScreenX - 29, ProgramState.midScreenY + 17);
            // This call passes the system already fetched, unlike the no-argument call used
            // elsewhere in this class.
            Entity entity = GameUtil.GetCurrentEntity(system);
            if (entity != null)
            {
                GeneralDrawUtil.DrawText(entity.name, ProgramState.midScreenX - 28, ProgramState.midScreenY + 18);
            }
            GeneralDrawUtil.DrawText(ProgramState.text.GetText("overTile"), ProgramState.midScreenX, ProgramState.midScreenY + 17);
            GeneralDrawUtil.DrawText(ProgramState.text.GetTileName(GameState.levelGround), ProgramState.midScreenX + 1, ProgramState.midScreenY + 18);

            GeneralDrawUtil.DrawLine(15, ProgramState.midScreenX - 29, ProgramState.midScreenY + 19, ProgramState.midScreenX + 28, ProgramState.midScreenY + 19);
            GeneralDrawUtil.DrawText(ProgramState.text.GetText("petroop"), ProgramState.midScreenX - 29, ProgramState.midScreenY + 20);
            // The gauge box is maxPetroop cells wide from midScreenX - 29. Then one block per unit
            // of petroop is drawn on row + 22. Example: petroop 5 fills columns midScreenX - 29 to
            // - 25.
            GeneralDrawUtil.DrawBox(0, ProgramState.midScreenX - 29, ProgramState.midScreenY + 21, ProgramState.midScreenX + GameState.maxPetroop - 29, ProgramState.midScreenY + 24);
            for (short i = 0; i < GameState.petroop; i++)
            {
                GeneralDrawUtil.DrawCharacter(13, 0, '█', ProgramState.midScreenX + i - 29, ProgramState.midScreenY + 22);
            }

            // The footer shows the action stations label with 't', in the same way the action
            // stations menu shows the general stats label with 't'.
            GeneralDrawUtil.DrawCentreText(ProgramState.text.GetText("actionStations"), ProgramState.midScreenX, ProgramState.midScreenY + 24, 't');
        }

        /// <summary>
        /// Self-destruct panel. It draws an outer box with argument 4 and an inner box with 0 over
        /// the same area as the other panels, then the title, disclaimer and abort line. After that
        /// it shows either the live countdown or the procedure text.
        /// </summary>
        private static void DrawSelfDestruct()
        {
            GeneralDrawUtil.DrawBox(4, ProgramState.midScreenX - 30, ProgramState.midScreenY + 5, ProgramState.midScreenX + 30, ProgramState.midScreenY + 25);
            GeneralDrawUtil.DrawBox(0, ProgramState.midScreenX - 28, ProgramState.midScreenY + 6, ProgramState.midScreenX + 28, ProgramState.midScreenY + 24);
            GeneralDrawUtil.DrawCentreText(ProgramState.text.GetText("destructTitle"), ProgramState.midScreenX, ProgramState.midScreenY + 6);
            GeneralDrawUtil.DrawCentreText(ProgramState.text.GetText("destructDisclaimer"), ProgramState.midScreenX, ProgramState.midScreenY + 8);

            GeneralDrawUtil.DrawText(ProgramState.text.GetText("destructAbort"), ProgramState.midScreenX - 27, ProgramState.midScreenY + 22, 'b');

            // Codes 1 to 3 show one, two or three spaced letters. Any other value, 0 included,
            // writes nothing.
            switch (GameState.destructionCode)
            {
                case 1:
                    GeneralDrawUtil.DrawText("D", ProgramState.midScreenX - 2, ProgramState.midScreenY + 20);
                    break;
                case 2:
                    GeneralDrawUtil.DrawText("D E", ProgramState.midScreenX - 2, ProgramState.midScreenY + 20);
                    break;
                case 3:
                    GeneralDrawUtil.DrawText("D E A", ProgramState.midScreenX - 2, ProgramState.midScreenY + 20);
                    break;
            }

            // A countdown above 0 shows "T - n" three times. One is at the centre, one is in a box
            // near the left edge and one in a box near the right edge, right-aligned on
            // screenWidth - 10.
            if (GameState.destructionCountdown > 0)
            {
                GeneralDrawUtil.DrawText("T - " + GameState.destructionCountdown, ProgramState.midScreenX - 2, ProgramState.midScreenY + 14);

                GeneralDrawUtil.DrawBox(4, 6, 10, 18, 15);
                GeneralDrawUtil.DrawBox(0, 7, 11, 17, 14);
                GeneralDrawUtil.DrawText("T - " + GameState.destructionCountdown, 9, 12);

                GeneralDrawUtil.DrawBox(4, ProgramState.screenWidth - 18, 10, ProgramState.screenWidth - 6, 15);
                GeneralDrawUtil.DrawBox(0, ProgramState.screenWidth - 17, 11, ProgramState.screenWidth - 7, 14);
                GeneralDrawUtil.DrawRightText("T - " + GameState.destructionCountdown, ProgramState.screenWidth - 10, 12);

                // Draws blocks in a wide V above centre. For each i, four columns (j) and three
                // rows (k = 13 to 15) are drawn on each side. Traced: i = 0 covers midScreenX - 2
                // to + 1 at rows midScreenY - 13 to - 15. i = 9 reaches midScreenX - 38 to - 35
                // and + 34 to + 37, at rows - 22 to - 24 and - 4 to - 6.
                for (int i = 0; i < 10; i++)
                {
                    for (int j = 0; j < 4; j++)
                    {
                        for (int k = 13; k <= 15; k++)
                        {
                            GeneralDrawUtil.DrawCharacterRaw(4, '█', ProgramState.midScreenX - 2 - i * 4 + j, ProgramState.midScreenY - i - k);
                            GeneralDrawUtil.DrawCharacterRaw(4, '█', ProgramState.midScreenX - 2 + i * 4 + j, ProgramState.midScreenY - i - k);

                            GeneralDrawUtil.DrawCharacterRaw(4, '█', ProgramState.midScreenX - 2 - i * 4 + j, ProgramState.midScreenY + i - k);
                            GeneralDrawUtil.DrawCharacterRaw(4, '█', ProgramState.midScreenX - 2 + i * 4 + j, ProgramState.midScreenY + i - k);
                        }
                    }
                }
            }
            else
            {
                // With no countdown running, three instruction lines are shown in the space the
                // countdown would use.
                GeneralDrawUtil.DrawText(ProgramState.text.GetText("destructProcedure1"), ProgramState.midScreenX - 27, ProgramState.midScreenY + 12);
                GeneralDrawUtil.DrawText(ProgramState.text.GetText("destructProcedure2"), ProgramState.midScreenX - 27, ProgramState.midScreenY + 14);
                GeneralDrawUtil.DrawText(ProgramState.text.GetText("destructProcedure3"), ProgramState.midScreenX - 27, ProgramState.midScreenY + 16);
            }
        }

        /// <summary>
        /// Draw action stations menu
        /// </summary>
        private static void DrawActionStations()
        {
            // The menu names the current entity from GameUtil.GetCurrentEntity, not
            // GameState.targetEntity as the stats panel does. With no entity, the literal
            // "nothing" is appended to each option.
            string targetName = "nothing";
            Entity target = GameUtil.GetCurrentEntity();
            if (target != null)
            {
                targetName = target.name;
            }

            GeneralDrawUtil.DrawBox(GameState.neutralInterfaceColour, ProgramState.midScreenX - 30, ProgramState.midScreenY + 5, ProgramState.midScreenX + 30, ProgramState.midScreenY + 25);
            GeneralDrawUtil.DrawText(ProgramState.text.GetText("actionStations"), ProgramState.midScreenX - 29, ProgramState.midScreenY + 6);

            // Each option is written with its own letter as the last argument. The entity name is
            // appended to the options that act on it.
            GeneralDrawUtil.DrawText(ProgramState.text.GetText("hail") + targetName, ProgramState.midScreenX - 27, ProgramState.midScreenY + 8, 'h');
            GeneralDrawUtil.DrawText(ProgramState.text.GetText("jam"), ProgramState.midScreenX - 27, ProgramState.midScreenY + 9, 'j');
            GeneralDrawUtil.DrawText(ProgramState.text.GetText("scan") + targetName, ProgramState.midScreenX - 27, ProgramState.midScreenY + 10, 'n');

            GeneralDrawUtil.DrawText(ProgramState.text.GetText("shields"), ProgramState.midScreenX - 27, ProgramState.midScreenY + 12, 'l');
            GeneralDrawUtil.DrawText(ProgramState.text.GetText("beamIn") + targetName, ProgramState.midScreenX - 27, ProgramState.midScreenY + 13, 'i');
            GeneralDrawUtil.DrawText(ProgramState.text.GetText("beamOut") + targetName, ProgramState.midScreenX - 27, ProgramState.midScreenY + 14, 'o');
            // Grab is listed only when all four tests pass: an entity exists, a body is available,
            // addon 1 is fitted, and the entity type is 5, the value drawn as debris on the view
            // screen. Otherwise row + 15 is left empty.
            if (target != null && GameState.bodyAvailable && AttributeUtil.Contains(GameState.addons, 1) && target.type == 5)
            {
                GeneralDrawUtil.DrawText(ProgramState.text.GetText("grab") + targetName, ProgramState.midScreenX - 27, ProgramState.midScreenY + 15, 'g');
            }
            GeneralDrawUtil.DrawText(ProgramState.text.GetText("ram"), ProgramState.midScreenX - 27, ProgramState.midScreenY + 16, 'p');
            GeneralDrawUtil.DrawText(ProgramState.text.GetText("backAway"), ProgramState.midScreenX - 27, ProgramState.midScreenY + 17, 'k');
            GeneralDrawUtil.DrawText(ProgramState.text.GetText("evasiveManeuvers"), ProgramState.midScreenX - 27, ProgramState.midScreenY + 18, 's');

            GeneralDrawUtil.DrawText(ProgramState.text.GetText("fireFutons") + targetName, ProgramState.midScreenX - 27, ProgramState.midScreenY + 20, 'f');
            GeneralDrawUtil.DrawText(ProgramState.text.GetText("zap") + targetName, ProgramState.midScreenX - 27, ProgramState.midScreenY + 21, 'z');
            GeneralDrawUtil.DrawText(ProgramState.text.GetText("destruct"), ProgramState.midScreenX - 27, ProgramState.midScreenY + 22, 'd');
            
            // Side box for shield status, from midScreenX + 14 to + 28.
            GeneralDrawUtil.DrawBox(0, ProgramState.midScreenX + 14, ProgramState.midScreenY + 6, ProgramState.midScreenX + 28, ProgramState.midScreenY + 24);

            if (GameState.shields)
            {
                // Two filled circles of radius 4 then 3 share one centre, so the second is drawn
                // inside the first. They are drawn only while shields are up.
                SpaceDrawUtil.DrawFilledCircle(9, ProgramState.midScreenX + 21, ProgramState.midScreenY + 9, 4);
                SpaceDrawUtil.DrawFilledCircle(1, ProgramState.midScreenX + 21, ProgramState.midScreenY + 9, 3);

                GeneralDrawUtil.DrawCentreText(ProgramState.text.GetText("shieldsUp"), ProgramState.midScreenX + 21, ProgramState.midScreenY + 12);
            }
            else {
                GeneralDrawUtil.DrawCentreText(ProgramState.text.GetText("shieldsDown"), ProgramState.midScreenX + 21, ProgramState.midScreenY + 12);
            }

            // The ▲ marker is drawn at the circle centre in both shield states, after the circles.
            GeneralDrawUtil.DrawCharacter(15, '▲', ProgramState.midScreenX + 21, ProgramState.midScreenY + 9);
            GeneralDrawUtil.DrawCentreText(ProgramState.text.GetText("generalStats"), ProgramState.midScreenX, ProgramState.midScreenY + 24, 't');
        }

        /// <summary>
        /// Draw basic UI
        /// </summary>
        private static void DrawUi()
        {
            // Bottom-left box. The music line is added only when ProgramUtil.isWindows is true,
            // and the quit line always is.
            GeneralDrawUtil.DrawBox(GameState.neutralInterfaceColour, 0, ProgramState.screenHeight - 4, 16, ProgramState.screenHeight);
            if (ProgramUtil.isWindows)
            {
                GeneralDrawUtil.DrawText(ProgramState.text.GetText("music"), 1, ProgramState.screenHeight - 3, 'm');
            }
            GeneralDrawUtil.DrawText(ProgramState.text.GetText("quit"), 1, ProgramState.screenHeight - 2, 'q');

            // Bottom-right box of screen shortcuts, from screenWidth - 16 to the right edge and
            // the bottom eight rows.
            GeneralDrawUtil.DrawBox(GameState.neutralInterfaceColour, ProgramState.screenWidth - 16, ProgramState.screenHeight - 8, ProgramState.screenWidth, ProgramState.screenHeight);
            GeneralDrawUtil.DrawText(ProgramState.text.GetText("log"), ProgramState.screenWidth - 15, ProgramState.screenHeight - 7, '`');
            // A ‼ is appended to the transmissions label on frames where flashTransmission is set.
            GeneralDrawUtil.DrawText(ProgramState.text.GetText("transmissions") + (GameState.flashTransmission ? "‼" : ""), ProgramState.screenWidth - 15, ProgramState.screenHeight - 6, 'r');
            GeneralDrawUtil.DrawText(ProgramState.text.GetText("readyroom"), ProgramState.screenWidth - 15, ProgramState.screenHeight - 5, 'a');
            // The overview option is hidden while the self-destruct system is on, leaving its row
            // empty.
            if (!GameState.destructionSystemOn)
            {
                GeneralDrawUtil.DrawText(ProgramState.text.GetText("overview"), ProgramState.screenWidth - 15, ProgramState.screenHeight - 4, 'v');
            }
            GeneralDrawUtil.DrawText(ProgramState.text.GetText("cargoBay"), ProgramState.screenWidth - 15, ProgramState.screenHeight - 3, 'c');
            GeneralDrawUtil.DrawText(ProgramState.text.GetText("engineering"), ProgramState.screenWidth - 15, ProgramState.screenHeight - 2, 'e');

            // The banner shows only when a last transmission exists and is not yet seen. Its text
            // switches between two labels with flashTransmission, and it is placed at row -1.
            if (GameState.GetLastTransmission() != null && !GameState.GetLastTransmission().seen)
            {
                GeneralDrawUtil.DrawButton(GameState.flashTransmission ? ProgramState.text.GetText("incomingTransmission") : ProgramState.text.GetText("incomingTransmissionBlank"), GameState.actionInterfaceColour, ProgramState.midScreenX - 13, -1, 2, 'r');
            }

            // Non-null chat lines are stacked every three rows from row 4. Null entries are
            // skipped without leaving a gap, because y only advances on drawn lines. Example: [a,
            // null, b] puts a at row 4 and b at row 7.
            byte y = 0;
            foreach (string text in GameState.leftBridgeChat)
            {
                if (text != null)
                {
                    GeneralDrawUtil.DrawMultilineButton(text, GameState.actionInterfaceColour, 1, 4 + (y * 3), 1);
                    y++;
                }
            }

            y = 0;
            foreach (string text in GameState.rightBridgeChat)
            {
                if (text != null)
                {
                    // The x position subtracts the text length, so the right chat lines end near
                    // the right edge. Example: width 120 and a 10-character line gives x = 106.
                    GeneralDrawUtil.DrawMultilineButton(text, GameState.actionInterfaceColour, ProgramState.screenWidth - 4 - text.Length, 4 + (y * 3), 1);
                    y++;
                }
            }

            // The message and the warning use the same place, column 18 and row screenHeight - 8.
            // When both are set, the warning is drawn after the message.
            if(ProgramState.message != null)
            {
                GeneralDrawUtil.DrawButton(ProgramState.message, 9, 18, ProgramState.screenHeight - 8);
            }

            if (ProgramState.warning != null)
            {
                GeneralDrawUtil.DrawButton(ProgramState.warning, 4, 18, ProgramState.screenHeight - 8);
            }
        }
    }
}
