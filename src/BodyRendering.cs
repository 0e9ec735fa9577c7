/*
 * Draws the close-up view of the current body each frame. Draw sets the backdrop colour and the
 * map dimensions for the entity type, then eases the camera toward the ship. It paints layers back
 * to front: backdrop, far clouds, the tile map, particles, near clouds, flip arrows, the ship
 * cursor and, when enabled, the text interface. The dimension fields are private statics written
 * only by Draw, so the other drawing methods rely on Draw having set them for the current entity
 * first. World positions become screen cells by adding the mid-screen point and subtracting the
 * camera position.
 */
namespace Startron {

    using global::System;
    using WMPLib;

    /// <summary>
    /// All state is static, so the per-frame values below are shared by every call and hold
    /// whatever the last Draw set.
    /// </summary>
    internal class BodyRendering {
        /// <summary>
        /// Full map width in cells for the current entity type, set by Draw. For types 2 and 3 only
        /// half of it is on screen at once.
        /// </summary>
        private static int width;
        private static int height;
        private static int halfWidth;
        private static int halfHeight;
        /// <summary>
        /// Read only by DrawClouds, where it shifts the 160-column cloud disc so it is centred over
        /// the visible half of a type 3 body.
        /// </summary>
        private static int quarterWidth;
        /// <summary>
        /// Millisecond timestamp of the last gas giant rotation step. It starts at 0, so the first
        /// frame that draws a type 4 body always advances the angle.
        /// </summary>
        private static long lastGasGiantUpdate;
        /// <summary>
        /// Shared generator, used only to flicker the energy funnel beam between two colours on
        /// each frame.
        /// </summary>
        private static readonly Random random = new Random();

        /// <summary>
        /// Entry point for one frame of the body view. It must run before its helpers because it
        /// fills the dimension fields they read.
        /// </summary>
        public static void Draw() {
            System system = GameUtil.GetCurrentSystem();
            Entity entity = GameUtil.GetCurrentEntity();
            // Maps the system's space colour to the background colour. 1 stays 1, 2 becomes 8, 3
            // becomes 5 and anything else becomes 0. DrawUi later reuses wipeColour as the
            // background behind the ring and arrow glyphs of the target preview.
            switch (system.spaceColour) {
                case 1:
                    GameState.wipeColour = 1;
                    break;
                case 2:
                    GameState.wipeColour = 8;
                    break;
                case 3:
                    GameState.wipeColour = 5;
                    break;
                default:
                    GameState.wipeColour = 0;
                    break;
            }
            // The half and quarter values are precomputed alongside each size. For an unlisted
            // type, such as 5 or 8, the fields keep the previous frame's values and only the
            // "invalid" text is drawn here. DrawBody then shows the same text again.
            switch (entity.type) {
                case 1:
                    width = 64;
                    height = 32;
                    halfWidth = 32;
                    halfHeight = 16;
                    quarterWidth = 16;
                    break;

                case 2:
                    width = 128;
                    height = 32;
                    halfWidth = 64;
                    halfHeight = 16;
                    quarterWidth = 32;
                    break;

                case 3:
                    width = 256;
                    height = 64;
                    halfWidth = 128;
                    halfHeight = 32;
                    quarterWidth = 64;
                    break;

                case 4:
                    width = 128;
                    height = 64;
                    halfWidth = 64;
                    halfHeight = 32;
                    quarterWidth = 32;
                    break;

                case 7:
                    width = 32;
                    height = 16;
                    halfWidth = 16;
                    halfHeight = 8;
                    quarterWidth = 8;
                    break;

                default:
                    GeneralDrawUtil.DrawText(ProgramState.text.GetText("invalid"), ProgramState.midScreenX, ProgramState.midScreenY);
                    break;
            }

            // The camera moves one cell per frame, and only when the ship leaves a dead zone of
            // ±20 columns and ±10 rows. For example, bodyPosX 30 with camPosX 0 gives 30 > 20, so
            // camPosX becomes 1. It keeps creeping one cell per frame until the gap is back within
            // 20.
            if (GameState.bodyPosX < GameState.camPosX - 20) {
                GameState.camPosX -= 1;
            }
            if (GameState.bodyPosX > GameState.camPosX + 20) {
                GameState.camPosX += 1;
            }
            if (GameState.bodyPosY < GameState.camPosY - 10) {
                GameState.camPosY -= 1;
            }
            if (GameState.bodyPosY > GameState.camPosY + 10) {
                GameState.camPosY += 1;
            }

            // Every lit flag passed further down is ANDed with this value. In system types 1, 7
            // and 3, every tile and cloud is therefore drawn in its unlit form, whatever the
            // angle.
            bool systemLit = system.type != 1 && system.type != 7 && system.type != 3;

            // The order is the layering. The far cloud layer comes before the body so the body
            // covers it. The near layer comes after the particles so it covers them. The interface
            // is last so it sits over everything.
            SpaceDrawUtil.DrawBackdrop(system, entity);
            DrawClouds(entity, systemLit, false);
            DrawBody(entity, systemLit);
            DrawParticles();
            DrawClouds(entity, systemLit, true);
            DrawFlippers(entity);
            DrawEntities();
            if (ProgramState.showUi) {
                DrawUi(system, entity);
            }
        }

        /// <summary>
        /// Paints the entity's tile map. Types 7, 1 and 4 show the whole map. Types 2 and 3 show
        /// one half, chosen by GameState.flipSide, and light each column by its position relative
        /// to the entity's angle.
        /// </summary>
        private static void DrawBody(Entity entity, bool systemLit) {
            byte type;
            // Buckets 360 minus the angle into quarters, and the result picks which neighbour the
            // lighting tests read. For example, angle 300 gives 60, so type 2. Angle 200 gives
            // 160, so type 1. Angle 100 gives 260, so type 0. Angle 30 gives 330 and falls to type
            // 3, as does any angle above 360, where the difference goes negative.
            if (360 - entity.angle < 90) {
                type = 2;
            }
            else if (360 - entity.angle >= 90 && 360 - entity.angle < 180) {
                type = 1;
            }
            else if (360 - entity.angle >= 180 && 360 - entity.angle < 270) {
                type = 0;
            }
            else {
                type = 3;
            }

            // The ground colours are reset on each call, so colours chosen for a type 3 subType
            // never carry over to another body. The type 3 branch overrides them below.
            GameState.litGroundColour = 7;
            GameState.darkGroundColour = 8;

            int x;
            int y;
            switch (entity.type) {
                case 7:
                    {
                        // Places the map's top-left corner so the map centre sits at the screen
                        // centre when the camera is at 0,0.
                        x = ProgramState.midScreenX - halfWidth - GameState.camPosX;
                        y = ProgramState.midScreenY - halfHeight - GameState.camPosY;
                        // Type 7 reads only the first map layer; the second-layer reads used by
                        // the other types are absent here.
                        for (int column = 0; column < width; column++) {
                            for (int row = 0; row < height; row++) {
                                bool showLight;
                                switch (type) {
                                    default:
                                        // For quarter type 0, a cell is lit when it is in the last
                                        // column or its right neighbour is 0. The column checks
                                        // keep every neighbour read inside the map: the right
                                        // neighbour is read only when column < width - 1, and the
                                        // left one only when column > 0.
                                        showLight = column == width - 1 || entity.map[column + 1, row] == 0;
                                        break;
                                    case 1:
                                        showLight = column != 0 && entity.map[column - 1, row] != 0;
                                        break;
                                    case 2:
                                        showLight = column != width - 1 && entity.map[column + 1, row] != 0;
                                        break;
                                    case 3:
                                        showLight = column == 0 || entity.map[column - 1, row] == 0;
                                        break;
                                }
                                SpaceDrawUtil.DrawTile(entity.map[column, row], x + column, y + row, systemLit && showLight);
                            }
                        }
                    }
                    break;

                case 1:
                case 4:
                    {
                        x = ProgramState.midScreenX - halfWidth - GameState.camPosX;
                        y = ProgramState.midScreenY - halfHeight - GameState.camPosY;
                        if (entity.type == 4) {
                            // The gas giant image is drawn before the tiles, so any tile drawn at
                            // the same cell overwrites it. Its second float argument is a tenth of
                            // the last digit of the system index: inSystem 23 gives 0.1 × 3 = 0.3.
                            SpaceDrawUtil.DrawGasGiant(2, 6, x + halfWidth, y + halfHeight, 128, 0.1f * (GameState.inSystem % 10), GameState.gasGiantAngle);
                            long millis = ProgramUtil.GetMillis();
                            // Rotation is tied to wall-clock time rather than frames. The angle
                            // advances by one step at most every 200 ms, however fast Draw is
                            // called.
                            if (millis >= lastGasGiantUpdate + 200) {
                                GameState.gasGiantAngle = ProgramUtil.WrapValue(GameState.gasGiantAngle + 1);
                                lastGasGiantUpdate = millis;
                            }
                        }
                        for (int column = 0; column < width; column++) {
                            for (int row = 0; row < height; row++) {
                                bool showLight;
                                switch (type) {
                                    default:
                                        showLight = column == width - 1 || entity.map[column + 1, row] == 0;
                                        break;
                                    case 1:
                                        showLight = column != 0 && entity.map[column - 1, row] != 0;
                                        break;
                                    case 2:
                                        showLight = column != width - 1 && entity.map[column + 1, row] != 0;
                                        break;
                                    case 3:
                                        showLight = column == 0 || entity.map[column - 1, row] == 0;
                                        break;
                                }
                                byte tile = entity.map[column, row];
                                // Tiles 184–195 are drawn as connectors whose links are tested
                                // with ConnectsRoad. The four flags are up, right, down and left.
                                // Each flag is true when the neighbour in either the first layer
                                // (row) or the second layer (row + height) connects, and the
                                // bounds checks stop reads past the map edge.
                                if (tile >= 184 && tile <= 195) {
                                    SpaceDrawUtil.DrawConnector(entity.map[column, row], x + column, y + row, column, row, systemLit && showLight, row > 0 && (TileUtil.ConnectsRoad(entity.map[column, row - 1]) || TileUtil.ConnectsRoad(entity.map[column, row + height - 1])), column < width - 1 && (TileUtil.ConnectsRoad(entity.map[column + 1, row]) || TileUtil.ConnectsRoad(entity.map[column + 1, row + height])), row < height - 1 && (TileUtil.ConnectsRoad(entity.map[column, row + 1]) || TileUtil.ConnectsRoad(entity.map[column, row + height + 1])), column > 0 && (TileUtil.ConnectsRoad(entity.map[column - 1, row]) || TileUtil.ConnectsRoad(entity.map[column - 1, row + height])));
                                }
                                else if (tile >= 196 && tile <= 203) {
                                    // Tiles 196–203 use the same four-direction test with
                                    // ConnectsWire instead of ConnectsRoad.
                                    SpaceDrawUtil.DrawConnector(entity.map[column, row], x + column, y + row, column, row, systemLit && showLight, row > 0 && (TileUtil.ConnectsWire(entity.map[column, row - 1]) || TileUtil.ConnectsWire(entity.map[column, row + height - 1])), column < width - 1 && (TileUtil.ConnectsWire(entity.map[column + 1, row]) || TileUtil.ConnectsWire(entity.map[column + 1, row + height])), row < height - 1 && (TileUtil.ConnectsWire(entity.map[column, row + 1]) || TileUtil.ConnectsWire(entity.map[column, row + height + 1])), column > 0 && (TileUtil.ConnectsWire(entity.map[column - 1, row]) || TileUtil.ConnectsWire(entity.map[column - 1, row + height])));
                                }
                                else {
                                    SpaceDrawUtil.DrawTile(entity.map[column, row], x + column, y + row, systemLit && showLight);
                                }

                                // The map holds a second layer in rows height to 2·height−1. A
                                // second-layer tile other than 15 or 0 is drawn on top of the
                                // ground tile in the same screen cell, using the same lighting.
                                if (entity.map[column, row + height] != 15 && entity.map[column, row + height] != 0) {
                                    SpaceDrawUtil.DrawTile(entity.map[column, row + height], x + column, y + row, systemLit && showLight);
                                }
                            }
                        }
                    }
                    break;

                case 2:
                case 3:
                    {
                        x = ProgramState.midScreenX - halfWidth - GameState.camPosX;
                        y = ProgramState.midScreenY - halfHeight - GameState.camPosY;
                        // Bounds of a window half the map wide, centred on the angle, in map
                        // columns. With width 128 and angle 0, start = 270/360·128 = 96 and end =
                        // 450/360·128 = 160. Columns 97–127 are lit by the first test and 0–31 by
                        // end − width = 32. The two outer tests wrap the window around the map
                        // edges.
                        int start = (int)(((360 - entity.angle - 90) / 360f) * width);
                        int end = (int)(((360 - entity.angle + 90) / 360f) * width);
                        if (entity.type == 3) {
                            // These lit/dark pairs are the same ones the energy funnel preview in
                            // DrawUi uses for each subType, so the close-up and the thumbnail
                            // agree.
                            switch (entity.subType) {
                                case 1:
                                    GameState.litGroundColour = 14;
                                    GameState.darkGroundColour = 6;
                                    break;
                                case 2:
                                    GameState.litGroundColour = 13;
                                    GameState.darkGroundColour = 5;
                                    break;
                                case 3:
                                    GameState.litGroundColour = 7;
                                    GameState.darkGroundColour = 8;
                                    break;
                                case 4:
                                    GameState.litGroundColour = 7;
                                    GameState.darkGroundColour = 14;
                                    break;
                                default:
                                    GameState.litGroundColour = 12;
                                    GameState.darkGroundColour = 4;
                                    break;
                            }

                            // The atmosphere is centred at x + 64, y + 32: the middle of the 128 ×
                            // 64 half that is on screen for a type 3 body.
                            SpaceDrawUtil.DrawAtmosphere(9, x + 64, y + 32, 62, 68);
                        }
                        for (int column = 0; column < halfWidth; column++) {
                            // columnOffset is the map column, and column is the screen column.
                            // flipSide selects the right half of the map, while both halves draw
                            // into the same halfWidth screen columns.
                            int columnOffset = column + (GameState.flipSide ? halfWidth : 0);
                            for (int row = 0; row < height; row++) {
                                if (entity.map[columnOffset, row] >= 184 && entity.map[columnOffset, row] <= 195) {
                                    // The neighbour tests here run on columnOffset over the whole
                                    // map, not just the visible half. A connector at the seam
                                    // therefore links to tiles in the half that is not on screen.
                                    SpaceDrawUtil.DrawConnector(entity.map[columnOffset, row], x + column, y + row, column, row, systemLit && ((columnOffset > start && columnOffset < end) || columnOffset > width + start || columnOffset < end - width), row > 0 && (TileUtil.ConnectsRoad(entity.map[columnOffset, row - 1]) || TileUtil.ConnectsRoad(entity.map[columnOffset, row + height - 1])), columnOffset < width - 1 && (TileUtil.ConnectsRoad(entity.map[columnOffset + 1, row]) || TileUtil.ConnectsRoad(entity.map[columnOffset + 1, row + height])), row < height - 1 && (TileUtil.ConnectsRoad(entity.map[columnOffset, row + 1]) || TileUtil.ConnectsRoad(entity.map[columnOffset, row + height + 1])), columnOffset > 0 && (TileUtil.ConnectsRoad(entity.map[columnOffset - 1, row]) || TileUtil.ConnectsRoad(entity.map[columnOffset - 1, row + height])));
                                }
                                else if (entity.map[columnOffset, row] >= 196 && entity.map[columnOffset, row] <= 203) {
                                    SpaceDrawUtil.DrawConnector(entity.map[columnOffset, row], x + column, y + row, column, row, systemLit && ((columnOffset > start && columnOffset < end) || columnOffset > width + start || columnOffset < end - width), row > 0 && (TileUtil.ConnectsWire(entity.map[columnOffset, row - 1]) || TileUtil.ConnectsWire(entity.map[columnOffset, row + height - 1])), columnOffset < width - 1 && (TileUtil.ConnectsWire(entity.map[columnOffset + 1, row]) || TileUtil.ConnectsWire(entity.map[columnOffset + 1, row + height])), row < height - 1 && (TileUtil.ConnectsWire(entity.map[columnOffset, row + 1]) || TileUtil.ConnectsWire(entity.map[columnOffset, row + height + 1])), columnOffset > 0 && (TileUtil.ConnectsWire(entity.map[columnOffset - 1, row]) || TileUtil.ConnectsWire(entity.map[columnOffset - 1, row + height])));
                                }
                                else {
                                    SpaceDrawUtil.DrawTile(entity.map[columnOffset, row], x + column, y + row, systemLit && ((columnOffset > start && columnOffset < end) || columnOffset > width + start || columnOffset < end - width));
                                }

                                if (entity.map[columnOffset, row + height] != 15 && entity.map[columnOffset, row + height] != 0) {
                                    // Second-layer tiles 212–217 are skipped in this pass and
                                    // drawn in the second pass below, so they end up above every
                                    // tile drawn here.
                                    if (entity.map[columnOffset, row + height] < 212 || entity.map[columnOffset, row + height] > 217) {
                                        SpaceDrawUtil.DrawTile(entity.map[columnOffset, row + height], x + column, y + row, systemLit && ((columnOffset > start && columnOffset < end) || columnOffset > width + start || columnOffset < end - width));
                                    }
                                }
                            }
                        }

                        // Second pass over the visible half. It draws the 93 tiles with
                        // neighbour-based lighting and the 212–217 tiles, so these overlay the
                        // first pass.
                        for (int column = 0; column < halfWidth; column++) {
                            int columnOffset = column + (GameState.flipSide ? halfWidth : 0);
                            for (int row = 0; row < height; row++) {
                                if (entity.map[columnOffset, row + height] != 15 && entity.map[columnOffset, row + height] != 0) {
                                    // Tile 93 is lit by its neighbours in the second layer, as in
                                    // the other branches, but the rule is reversed: a neighbour
                                    // counts when it is not 93, rather than when it is 0.
                                    if (entity.map[columnOffset, row + height] == 93) {
                                        bool showLight;
                                        switch (type) {
                                            default:
                                                // The edge tests use the visible column, so the
                                                // neighbour is never read across the seam to the
                                                // other half. The inverted light below mirrors the
                                                // sun direction for the far half.
                                                showLight = column == halfWidth - 1 || entity.map[columnOffset + 1, row + height] != 93;
                                                break;
                                            case 1:
                                                showLight = column != 0 && entity.map[columnOffset - 1, row + height] == 93;
                                                break;
                                            case 2:
                                                showLight = column != halfWidth - 1 && entity.map[columnOffset + 1, row + height] == 93;
                                                break;
                                            case 3:
                                                showLight = column == 0 || entity.map[columnOffset - 1, row + height] != 93;
                                                break;
                                        }
                                        if (GameState.flipSide) {
                                            showLight = !showLight;
                                        }
                                        SpaceDrawUtil.DrawTile(entity.map[columnOffset, row + height], x + column, y + row, systemLit && showLight);
                                    }
                                    else if (entity.map[columnOffset, row + height] >= 212 && entity.map[columnOffset, row + height] <= 217) {
                                        SpaceDrawUtil.DrawTile(entity.map[columnOffset, row + height], x + column, y + row, systemLit && ((columnOffset > start && columnOffset < end) || columnOffset > width + start || columnOffset < end - width));
                                        // While energyFunnelFired is positive, a beam runs from
                                        // the fired position, converted to screen cells, leftward
                                        // by energyFunnelDrawToX columns on the same row.
                                        if (GameState.energyFunnelFired > 0) {
                                            int drawFromX = GameState.energyFunnelFiredPosX - GameState.camPosX + ProgramState.midScreenX;
                                            int drawFromY = GameState.energyFunnelFiredPosY - GameState.camPosY + ProgramState.midScreenY;
                                            // Each draw picks one of two colours at random. While
                                            // energyFunnelFired is above 8 the pair is 9/15, and
                                            // at 8 or below it is 1/8, so the beam changes palette
                                            // as the counter falls.
                                            GeneralDrawUtil.DrawThickLine(random.Next(0, 2) == 0 ? (GameState.energyFunnelFired > 8 ? (short)9 : (short)1) : (GameState.energyFunnelFired > 8 ? (short)15 : (short)8), drawFromX, drawFromY, drawFromX - GameState.energyFunnelDrawToX, drawFromY);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    break;

                default:
                    GeneralDrawUtil.DrawText(ProgramState.text.GetText("invalid"), ProgramState.midScreenX, ProgramState.midScreenY);
                    break;
            }
        }

        /// <summary>
        /// Draws every live particle at its world position converted to screen cells. Null slots
        /// and particles with ticks at 0 or below are skipped.
        /// </summary>
        private static void DrawParticles() {
            foreach (Particle particle in GameState.particles) {
                if (particle != null && particle.ticks > 0) {
                    if (particle.dir == 8) {
                        // Particles with dir 8 are squares that switch to lowColour for their last
                        // three ticks (ticks 1–3). All other particles are a '*' in their normal
                        // colour.
                        GeneralDrawUtil.DrawCharacter(particle.ticks < 4 ? particle.lowColour : particle.colour, '■', ProgramState.midScreenX + particle.x - GameState.camPosX, ProgramState.midScreenY + particle.y - GameState.camPosY);
                    }
                    else {
                        GeneralDrawUtil.DrawCharacter(particle.colour, '*', ProgramState.midScreenX + particle.x - GameState.camPosX, ProgramState.midScreenY + particle.y - GameState.camPosY);
                    }
                }
            }
        }

        /// <summary>
        /// Draws one of two cloud layers over a type 3 body. The cloud map is 320 columns wide:
        /// each layer shows 160 of them inside an ellipse 140 wide by 70 tall. The back layer is
        /// mirrored horizontally so it reads as the far side.
        /// </summary>
        private static void DrawClouds(Entity entity, bool systemLit, bool front) {
            if (entity.type == 3) {
                // Centres the 160 × 80 cloud grid on the visible half of the body. For type 3,
                // quarterWidth is 64, so the grid centre at column 80 lands at midScreenX − 64 −
                // camPosX, the same centre the body half uses.
                int x = ProgramState.midScreenX - 80 - GameState.camPosX - quarterWidth;
                int y = ProgramState.midScreenY - 40 - GameState.camPosY;
                // These use the same half-width window as the body lighting. The +20 and +40
                // shifts move it into cloud-map columns before the test at the draw call.
                int start = (int)(((360 - entity.angle - 90) / 360f) * width);
                int end = (int)(((360 - entity.angle + 90) / 360f) * width);
                start += 20;
                end += 40;
                const int radiusSquared = 4900;
                for (int column = 0; column < 160; column++) {
                    // The front layer reads columns 0–159 and the back layer reads 160–319.
                    // Flipping the body swaps which half each layer reads.
                    int columnOffset = column + (GameState.flipSide != front ? 160 : 0);
                    // Distance from the disc's centre column. Together with the doubled row
                    // distance it forms the ellipse test.
                    int columnDistanceSquared = (80 - column) * (80 - column);
                    for (int row = 0; row < 80; row++) {
                        bool shadow = false;
                        // Doubling the row distance squashes the circle of radius 70 (70^2 = 4900)
                        // into an oval about 70 rows tall.
                        int rowDistance = (40 - row) * 2;
                        int rowDistanceSquared = rowDistance * rowDistance;
                        if (columnDistanceSquared + rowDistanceSquared < radiusSquared && GameState.cloudMap[columnOffset, row]) {
                            // A cloud cell whose four neighbours are also cloud is drawn with the
                            // denser glyph. The bounds checks keep the neighbour reads inside the
                            // 320 × 80 map, so edge cells never get the denser glyph.
                            if (columnOffset > 0 && columnOffset < 319 && row > 0 && row < 79 && GameState.cloudMap[columnOffset - 1, row] && GameState.cloudMap[columnOffset + 1, row] && GameState.cloudMap[columnOffset, row - 1] && GameState.cloudMap[columnOffset, row + 1]) {
                                shadow = true;
                            }
                            // The cell takes its bright colour (15 in front, 11 behind) when the
                            // column is outside the shifted window but within end − width to width
                            // + start. Otherwise it takes 8 in front or 1 behind. The back layer
                            // is drawn at x + 160 − column.
                            GeneralDrawUtil.DrawCharacter(systemLit && (columnOffset <= start || columnOffset >= end) && columnOffset <= width + start && columnOffset >= end - width ? (front ? (short)15 : (short)11) : (front ? (short)8 : (short)1), front ? (shadow ? '█' : '▓') : (shadow ? '▓' : '▒'), front ? x + column : x + 160 - column, y + row);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The left and right arrows mark the sides of a rotating body, which shows only one half
        /// at a time. They sit two cells outside the visible half, at its middle row.
        /// </summary>
        private static void DrawFlippers(Entity entity) {
            if (entity.type == 3 || entity.type == 2) {
                int x = ProgramState.midScreenX - halfWidth - GameState.camPosX;
                int y = ProgramState.midScreenY - halfHeight - GameState.camPosY;
                // Both arrows swap their two colours whenever ProgramState.flash toggles, which
                // makes them blink.
                GeneralDrawUtil.DrawCharacter(ProgramState.flash ? (short)4 : (short)1, ProgramState.flash ? (short)1 : (short)4, '←', x - 2, y + halfHeight);
                GeneralDrawUtil.DrawCharacter(ProgramState.flash ? (short)4 : (short)1, ProgramState.flash ? (short)1 : (short)4, '→', x + halfWidth + 2, y + halfHeight);
            }
        }

        /// <summary>
        /// Draws the ship cursor at the body position in screen cells and, when the interface is
        /// on, four border ticks that line up with it.
        /// </summary>
        private static void DrawEntities() {
            int drawPosX = GameState.bodyPosX - GameState.camPosX + ProgramState.midScreenX;
            int drawPosY = GameState.bodyPosY - GameState.camPosY + ProgramState.midScreenY;
            if (GameState.buildMenuOpen) {
                // With the build menu open, the cursor alternates on each flash between the ship
                // arrow and a preview of the selected building.
                if (ProgramState.flash) {
                    GeneralDrawUtil.DrawCharacter(15, GeneralDrawUtil.GetArrow4(GameState.shipDirection), drawPosX, drawPosY);
                }
                else {
                    byte tile = Constant.BUILD_MENU[GameState.buildChoice].tile;
                    // Connector tiles 184, 192 and 196 are previewed with all four links set, so
                    // the preview shows every arm. It passes map position 0,0 because no real cell
                    // exists yet.
                    if (tile == 184 || tile == 192 || tile == 196) {
                        SpaceDrawUtil.DrawConnector(tile, drawPosX, drawPosY, 0, 0, true, true, true, true, true);
                    }
                    else {
                        SpaceDrawUtil.DrawTile(tile, drawPosX, drawPosY, true);
                    }
                }
            }
            else {
                GeneralDrawUtil.DrawCharacter(15, GeneralDrawUtil.GetArrow4(GameState.shipDirection), drawPosX, drawPosY);
            }

            // Ticks on the screen border mark the ship's row at both side edges and its column at
            // the top and bottom edges.
            if (ProgramState.showUi) {
                GeneralDrawUtil.DrawCharacter(15, '├', 0, drawPosY);
                GeneralDrawUtil.DrawCharacter(15, '┤', ProgramState.screenWidth - 1, drawPosY);
                GeneralDrawUtil.DrawCharacter(15, '┬', drawPosX, 0);
                GeneralDrawUtil.DrawCharacter(15, '┴', drawPosX, ProgramState.screenHeight - 1);
            }
        }

        /// <summary>
        /// Draws the entity name, then one of three panels chosen by GameState.userInterface: 1 for
        /// the terraformer, 2 for the energy funnel, and any other value for the default command
        /// list.
        /// </summary>
        private static void DrawUi(System inSystem, Entity inEntity) {
            GeneralDrawUtil.DrawText(inEntity.name, 0, 0);
            switch (GameState.userInterface) {
                default:
                    GeneralDrawUtil.DrawBox(GameState.neutralInterfaceColour, 0, ProgramState.screenHeight - 11, 16, ProgramState.screenHeight);
                    // Build and beam prompts appear only for entity types 1 to 4, when the
                    // location is not system 0 with entity 0, and outside the three named systems.
                    // In every other case the taller box at screenHeight − 13 is drawn instead.
                    if ((inEntity.type == 2 || inEntity.type == 3 || inEntity.type == 1 || inEntity.type == 4) && (GameState.inSystem != 0 || GameState.inEntity != 0) && GameState.inSystem != GameState.lintorianSystem && GameState.inSystem != GameState.beeboopSystem && GameState.inSystem != GameState.grogSystem) {
                        if (GameState.buildMenuOpen) {
                            DrawBuildMenu();
                            DrawBuildOverview();
                        }
                        else {
                            GeneralDrawUtil.DrawBox(GameState.neutralInterfaceColour, ProgramState.screenWidth - 24, 1, ProgramState.screenWidth, 4);
                            GeneralDrawUtil.DrawText(ProgramState.text.GetText("buildMenu"), ProgramState.screenWidth - 23, 2, 'u');
                            GeneralDrawUtil.DrawText(ProgramState.text.GetText("beamUp"), 1, ProgramState.screenHeight - 8);
                        }
                    }
                    else {
                        GeneralDrawUtil.DrawBox(GameState.neutralInterfaceColour, 0, ProgramState.screenHeight - 13, 16, ProgramState.screenHeight);
                    }
                    // The interface prompt appears only when the tile above ground is 215, 216 or
                    // 217, the same codes the energy funnel panel checks.
                    if (GameState.levelAir == 215 || GameState.levelAir == 216 || GameState.levelAir == 217) {
                        GeneralDrawUtil.DrawText(ProgramState.text.GetText("interface"), 1, ProgramState.screenHeight - 10, 'i');
                    }
                    if (inEntity.type == 2 || inEntity.type == 3) {
                        GeneralDrawUtil.DrawText(ProgramState.text.GetText("flip"), 1, ProgramState.screenHeight - 9, 'f');
                    }
                    if (GameState.inSystem != 0 || GameState.inEntity != 0) {
                        if (GameState.inSystem != GameState.lintorianSystem && GameState.inSystem != GameState.beeboopSystem && GameState.inSystem != GameState.grogSystem) {
                            GeneralDrawUtil.DrawText(ProgramState.text.GetText("deconstruct"), 1, ProgramState.screenHeight - 7, 't');
                            if (inEntity.type != 7) {
                                GeneralDrawUtil.DrawText(ProgramState.text.GetText("collect"), 1, ProgramState.screenHeight - 6, 'l');
                            }
                            // When mineTick is 0, the mine prompt is offered only if the ground
                            // tile is minable. While mining is in progress, the prompt is replaced
                            // by an animated label.
                            if (GameState.mineTick == 0) {
                                if (TileUtil.TileIsMinable(GameState.levelGround)) {
                                    GeneralDrawUtil.DrawText(ProgramState.text.GetText("mine"), 1, ProgramState.screenHeight - 5, 'n');
                                }
                            }
                            else {
                                string dots = "";
                                // Gives 3 − mineTick % 4 dots, because the first pass adds
                                // nothing. mineTick 4 gives 3 dots, 5 gives 2, 6 gives 1 and 7
                                // gives none, then the cycle repeats.
                                for (int i = 0; i < 4 - GameState.mineTick % 4; i++) {
                                    if (i > 0) {
                                        dots += ".";
                                    }
                                }
                                GeneralDrawUtil.DrawText(ProgramState.text.GetText("mining") + dots, 1, ProgramState.screenHeight - 5);
                            }
                        }
                    }
                    if (GameState.levelGround == 104) {
                        GeneralDrawUtil.DrawText(ProgramState.text.GetText("dock"), 1, ProgramState.screenHeight - 5, 'k');
                    }
                    if (GameState.levelGround == 126) {
                        GeneralDrawUtil.DrawText(ProgramState.text.GetText("refuel"), 1, ProgramState.screenHeight - 5);
                    }
                    if (GameState.mineTick == 0) {
                        GeneralDrawUtil.DrawText(ProgramState.text.GetText("zoomOut"), 1, ProgramState.screenHeight - 4, 'o');
                    }
                    // The music prompt is shown only when ProgramUtil.isWindows is set.
                    if (ProgramUtil.isWindows) {
                        GeneralDrawUtil.DrawText(ProgramState.text.GetText("music"), 1, ProgramState.screenHeight - 3, 'm');
                    }
                    GeneralDrawUtil.DrawText(ProgramState.text.GetText("quit"), 1, ProgramState.screenHeight - 2, 'q');
                    // When the above-ground tile has a structure glyph, the glyph is appended
                    // after its name. The same lookup follows for the ground tile.
                    if (Constant.STRUCTURE_CHARACTERS.TryGetValue(GameState.levelAir, out char airChar)) {
                        GeneralDrawUtil.DrawButton(ProgramState.text.GetText("aboveGround") + ProgramState.text.GetTileName(GameState.levelAir) + " " + airChar, GameState.actionInterfaceColour, 18, ProgramState.screenHeight - 5);
                    }
                    else {
                        GeneralDrawUtil.DrawButton(ProgramState.text.GetText("aboveGround") + ProgramState.text.GetTileName(GameState.levelAir), GameState.actionInterfaceColour, 18, ProgramState.screenHeight - 5);
                    }
                    if (Constant.STRUCTURE_CHARACTERS.TryGetValue(GameState.levelGround, out char groundChar)) {
                        GeneralDrawUtil.DrawButton(ProgramState.text.GetText("onGround") + ProgramState.text.GetTileName(GameState.levelGround) + " " + groundChar, GameState.actionInterfaceColour, 18, ProgramState.screenHeight - 3);
                    }
                    else {
                        GeneralDrawUtil.DrawButton(ProgramState.text.GetText("onGround") + ProgramState.text.GetTileName(GameState.levelGround), GameState.actionInterfaceColour, 18, ProgramState.screenHeight - 3);
                    }
                    break;

                case 1:
                    {
                        // The panel is inset by halfMidScreenY on the left, top and right, and is
                        // 20 rows tall.
                        int left = ProgramState.halfMidScreenY;
                        int up = ProgramState.halfMidScreenY;
                        int right = ProgramState.screenWidth - ProgramState.halfMidScreenY;
                        GeneralDrawUtil.DrawBox(GameState.actionInterfaceColour, left, up, right, up + 20);
                        GeneralDrawUtil.DrawText(ProgramState.text.GetText("terraformer"), left + 2, up + 1);
                        GeneralDrawUtil.DrawText(ProgramState.text.GetText("soilColour"), left + 3, up + 3);
                        if (inEntity.type == 3) {
                            GeneralDrawUtil.DrawCharacter(4, '█', left + 4, up + 4);
                            GeneralDrawUtil.DrawCharacter(6, '█', left + 6, up + 4);
                            GeneralDrawUtil.DrawCharacter(5, '█', left + 8, up + 4);
                            GeneralDrawUtil.DrawCharacter(8, '█', left + 10, up + 4);
                            // Swatches sit every two columns from left + 4, so the arrow under
                            // them is at left + 4 + subType·2. For example, subType 2 puts it at
                            // left + 8, under the third swatch.
                            GeneralDrawUtil.DrawCharacter(4, '↑', left + 4 + inEntity.subType * 2, up + 5);
                        }
                        else {
                            GeneralDrawUtil.DrawText(ProgramState.text.GetText("noSoil"), left + 4, up + 4);
                        }
                        GeneralDrawUtil.DrawText(ProgramState.text.GetText("generateTree"), left + 3, up + 6, 't');
                        GeneralDrawUtil.DrawText(ProgramState.text.GetText("generateGrass"), left + 3, up + 8, 'g');
                        GeneralDrawUtil.DrawRightText(ProgramState.text.GetText("leave"), right - 3, up + 18, 'l');
                    }
                    break;

                case 2:
                    {
                        int left = ProgramState.halfMidScreenY;
                        int up = ProgramState.halfMidScreenY;
                        int right = ProgramState.screenWidth - ProgramState.halfMidScreenY;
                        GeneralDrawUtil.DrawBox(GameState.actionInterfaceColour, left, up, right, up + 20);
                        GeneralDrawUtil.DrawText(ProgramState.text.GetText("energyFunnel"), left + 2, up + 1);
                        GeneralDrawUtil.DrawBox(0, right - 30, up + 1, right - 2, up + 14);
                        // Tile 216 reports online only when the current system has a sun. Without
                        // one, only the offline line is shown.
                        if (GameState.levelAir == 216) {
                            if (GameUtil.SystemHasSun(inSystem)) {
                                GeneralDrawUtil.DrawText(ProgramState.text.GetText("energyFunnelOnline"), left + 3, up + 3);
                                GeneralDrawUtil.DrawText(ProgramState.text.GetText("energyFunnelFunnel1"), left + 3, up + 5, 'f');
                                GeneralDrawUtil.DrawText(ProgramState.text.GetText("energyFunnelFunnel2"), left + 3, up + 6, 'f');
                                GeneralDrawUtil.DrawText(ProgramState.text.GetText("energyFunnelNotCharged"), left + 3, up + 7);
                            }
                            else {
                                GeneralDrawUtil.DrawText(ProgramState.text.GetText("energyFunnelOffline"), left + 3, up + 3);
                            }
                        }
                        if (GameState.levelAir == 217) {
                            // The aim target is read from the system and entity indices in
                            // GameState. The entity index is used only when the system has at
                            // least one entity.
                            System system = GameState.systems[GameState.energyFunnelAimSystem];
                            bool systemLit = system.type != 1 && system.type != 7 && system.type != 3;
                            // A slot in the entities array may be null. The code below tells a
                            // null slot ("destroyed") apart from an empty array ("no entity").
                            Entity entity = system.entities.Length > 0 ? system.entities[GameState.energyFunnelAimEntity] : null;
                            GeneralDrawUtil.DrawText(ProgramState.text.GetText("energyFunnelCharged"), left + 3, up + 5);
                            GeneralDrawUtil.DrawText(ProgramState.text.GetText("energyFunnelAimedAt"), left + 3, up + 7);
                            GeneralDrawUtil.DrawText(system.name, left + 4, up + 8);
                            int drawEntityX = right - 16;
                            int drawEntityY = up + 7;
                            // Zoomed in, the preview shows the aimed-at entity and offers the fire
                            // prompt. Zoomed out, it shows the aimed-at system and its linked
                            // neighbours.
                            if (GameState.energyFunnelZoomedIn) {
                                GeneralDrawUtil.DrawRightText(ProgramState.text.GetText("energyFunnelAimSystem"), right - 3, up + 15);
                                GeneralDrawUtil.DrawRightText(ProgramState.text.GetText("energyFunnelZoomOut"), right - 3, up + 16, GameState.energyFunnelZoomedIn ? 'o' : 'i');
                                if (entity == null) {
                                    if (system.entities.Length > 0) {
                                        GeneralDrawUtil.DrawCentreText(ProgramState.text.GetText("energyFunnelEntityDestroyed"), drawEntityX, drawEntityY);
                                    }
                                    else {
                                        GeneralDrawUtil.DrawCentreText(ProgramState.text.GetText("energyFunnelNoEntity"), drawEntityX, drawEntityY);
                                    }
                                }
                                else {
                                    GeneralDrawUtil.DrawText(entity.name, left + 4, up + 9);
                                    GeneralDrawUtil.DrawText(ProgramState.text.GetText("energyFunnelFire"), left + 3, up + 11, 'p');
                                    GeneralDrawUtil.DrawText(ProgramState.text.GetText("energyFunnelDisclaimer"), left + 3, up + 18);
                                    switch (entity.type) {
                                        case 2:
                                            if (systemLit) {
                                                // Unlit systems replace every shaded sphere with
                                                // flat filled circles in fixed colours.
                                                SpaceDrawUtil.DrawSphere(7, 8, drawEntityX, drawEntityY, 3, entity.angle, entity.distance / 10);
                                            }
                                            else {
                                                SpaceDrawUtil.DrawFilledCircle(8, drawEntityX, drawEntityY, 3);
                                            }
                                            break;

                                        case 3:
                                            if (systemLit) {
                                                // A radius 5 sphere is drawn first, then a radius 4
                                                // surface coloured by subType over it. This leaves a
                                                // one-cell ring at the edge.
                                                SpaceDrawUtil.DrawSphere(9, 1, drawEntityX, drawEntityY, 5, entity.angle, entity.distance / 10);
                                                switch (entity.subType) {
                                                    case 1:
                                                        SpaceDrawUtil.DrawSphere(14, 6, drawEntityX, drawEntityY, 4, entity.angle, entity.distance / 10);
                                                        break;

                                                    case 2:
                                                        SpaceDrawUtil.DrawSphere(13, 5, drawEntityX, drawEntityY, 4, entity.angle, entity.distance / 10);
                                                        break;

                                                    case 3:
                                                        SpaceDrawUtil.DrawSphere(7, 8, drawEntityX, drawEntityY, 4, entity.angle, entity.distance / 10);
                                                        break;

                                                    case 4:
                                                        SpaceDrawUtil.DrawEgg(7, 14, drawEntityX, drawEntityY, 4, entity.angle);
                                                        break;

                                                    default:
                                                        SpaceDrawUtil.DrawSphere(12, 4, drawEntityX, drawEntityY, 4, entity.angle, entity.distance / 10);
                                                        break;
                                                }
                                            }
                                            else {
                                                SpaceDrawUtil.DrawFilledCircle(1, drawEntityX, drawEntityY, 5);
                                                SpaceDrawUtil.DrawFilledCircle(4, drawEntityX, drawEntityY, 4);
                                            }
                                            break;

                                        case 4:
                                            if (systemLit) {
                                                SpaceDrawUtil.DrawSphere(10, 2, drawEntityX, drawEntityY, 5, entity.angle, entity.distance / 10);
                                            }
                                            else {
                                                SpaceDrawUtil.DrawFilledCircle(2, drawEntityX, drawEntityY, 5);
                                            }
                                            SpaceDrawUtil.DrawCircle(15, GameState.wipeColour, drawEntityX, drawEntityY, 9, '≡');
                                            break;

                                        case 8:
                                            SpaceDrawUtil.DrawSphere(12, 4, drawEntityX, drawEntityY, 3, entity.angle, entity.distance / 10);
                                            // 0.0174532925… is π/180, converting the angle from
                                            // degrees for Math.Sin. Each segment sits three
                                            // columns further right and 30° further along the
                                            // wave. Adding 0.5 before the int cast rounds the row
                                            // offset for positive results.
                                            SpaceDrawUtil.DrawSphere(12, 4, drawEntityX + 3, (int)(drawEntityY + Math.Sin((GameState.wormAngle + 30f) * 0.01745329251994329576923690768489) + 0.5), 2, entity.angle, entity.distance / 10);
                                            SpaceDrawUtil.DrawSphere(12, 4, drawEntityX + 6, (int)(drawEntityY + Math.Sin((GameState.wormAngle + 60f) * 0.01745329251994329576923690768489) + 0.5), 2, entity.angle, entity.distance / 10);
                                            SpaceDrawUtil.DrawSphere(12, 4, drawEntityX + 9, (int)(drawEntityY + Math.Sin((GameState.wormAngle + 90f) * 0.01745329251994329576923690768489) + 0.5), 2, entity.angle, entity.distance / 10);
                                            SpaceDrawUtil.DrawSphere(12, 4, drawEntityX + 12, (int)(drawEntityY + Math.Sin((GameState.wormAngle + 120f) * 0.01745329251994329576923690768489) + 0.5), 2, entity.angle, entity.distance / 10);
                                            GeneralDrawUtil.DrawCharacter(7, GameState.wipeColour, '◄', drawEntityX - 3, drawEntityY - 1);
                                            GeneralDrawUtil.DrawCharacter(7, GameState.wipeColour, '◄', drawEntityX - 3, drawEntityY);
                                            break;

                                        case 9:
                                            SpaceDrawUtil.DrawSphere(8, 5, drawEntityX, drawEntityY, 2, entity.angle, entity.distance / 10);
                                            // Same wave scheme as the type 8 chain, but using
                                            // wormHoleAngle in 10° steps and alternating colour
                                            // pairs. A flashing glyph is drawn on the second
                                            // segment.
                                            SpaceDrawUtil.DrawSphere(8, 9, drawEntityX + 3, (int)(drawEntityY + Math.Sin((GameState.wormHoleAngle + 10f) * 0.01745329251994329576923690768489) + 0.5), 3, entity.angle, entity.distance / 10);
                                            SpaceDrawUtil.DrawSphere(8, 5, drawEntityX + 6, (int)(drawEntityY + Math.Sin((GameState.wormHoleAngle + 20f) * 0.01745329251994329576923690768489) + 0.5), 3, entity.angle, entity.distance / 10);
                                            GeneralDrawUtil.DrawCharacter(ProgramState.flash ? (short)3 : (short)9, '☼', drawEntityX + 3, (int)(drawEntityY + Math.Sin((GameState.wormHoleAngle + 20f) * 0.01745329251994329576923690768489) + 0.5));
                                            SpaceDrawUtil.DrawSphere(8, 9, drawEntityX + 9, (int)(drawEntityY + Math.Sin((GameState.wormHoleAngle + 30f) * 0.01745329251994329576923690768489) + 0.5), 2, entity.angle, entity.distance / 10);
                                            SpaceDrawUtil.DrawSphere(8, 5, drawEntityX + 12, (int)(drawEntityY + Math.Sin((GameState.wormHoleAngle + 40f) * 0.01745329251994329576923690768489) + 0.5), 2, entity.angle, entity.distance / 10);
                                            break;

                                        default:
                                            // If the type has no glyph, TryGetValue leaves
                                            // entityChar as '\0', and that character is drawn.
                                            Constant.ENTITY_CHARACTERS.TryGetValue(entity.type, out char entityChar);
                                            GeneralDrawUtil.DrawCharacter(15, entityChar, drawEntityX, drawEntityY);
                                            break;
                                    }

                                }
                            }
                            else {
                                GeneralDrawUtil.DrawRightText(ProgramState.text.GetText("energyFunnelAimCosmos"), right - 3, up + 15);
                                GeneralDrawUtil.DrawRightText(ProgramState.text.GetText("energyFunnelZoomIn"), right - 3, up + 16, GameState.energyFunnelZoomedIn ? 'o' : 'i');
                                // The system's centre glyph is drawn with background 0. A missing
                                // type likewise yields '\0'.
                                Constant.CENTRE_CHARACTERS.TryGetValue(system.type, out char systemChar);
                                GeneralDrawUtil.DrawCharacter(15, 0, systemChar, drawEntityX, drawEntityY);
                                // A neighbour index of −1 means no link in that direction. Links
                                // are drawn five rows up or down and ten columns left or right,
                                // and each ends in the neighbour's glyph.
                                if (system.n > -1) {
                                    Constant.CENTRE_CHARACTERS.TryGetValue(GameState.systems[system.n].type, out char systemCharN);
                                    GeneralDrawUtil.DrawLine(8, drawEntityX, drawEntityY - 1, drawEntityX, drawEntityY - 5, 0);
                                    GeneralDrawUtil.DrawCharacter(15, 0, systemCharN, drawEntityX, drawEntityY - 5);
                                }
                                if (system.e > -1) {
                                    Constant.CENTRE_CHARACTERS.TryGetValue(GameState.systems[system.e].type, out char systemCharE);
                                    GeneralDrawUtil.DrawLine(8, drawEntityX + 1, drawEntityY, drawEntityX + 10, drawEntityY, 1);
                                    GeneralDrawUtil.DrawCharacter(15, 0, systemCharE, drawEntityX + 10, drawEntityY);
                                }
                                if (system.s > -1) {
                                    Constant.CENTRE_CHARACTERS.TryGetValue(GameState.systems[system.s].type, out char systemCharS);
                                    GeneralDrawUtil.DrawLine(8, drawEntityX, drawEntityY + 1, drawEntityX, drawEntityY + 5, 2);
                                    GeneralDrawUtil.DrawCharacter(15, 0, systemCharS, drawEntityX, drawEntityY + 5);
                                }
                                if (system.w > -1) {
                                    Constant.CENTRE_CHARACTERS.TryGetValue(GameState.systems[system.w].type, out char systemCharW);
                                    GeneralDrawUtil.DrawLine(8, drawEntityX - 1, drawEntityY, drawEntityX - 10, drawEntityY, 3);
                                    GeneralDrawUtil.DrawCharacter(15, 0, systemCharW, drawEntityX - 10, drawEntityY);
                                }
                            }
                        }
                        GeneralDrawUtil.DrawRightText(ProgramState.text.GetText("leave"), right - 3, up + 18, 'l');
                    }
                    break;
            }
        }

        /// <summary>
        /// Lists every BUILD_MENU entry and marks the selected one. The box height grows with the
        /// menu length.
        /// </summary>
        private static void DrawBuildMenu() {
            // Items occupy rows 3 to 2 + Length, and the instructions go at 4 + Length, with the
            // box bottom at 6 + Length. With 5 entries, that is rows 3–7, a blank row 8,
            // instructions on 9 and the bottom edge on 11.
            GeneralDrawUtil.DrawBox(GameState.neutralInterfaceColour, ProgramState.screenWidth - 24, 1, ProgramState.screenWidth, 6 + Constant.BUILD_MENU.Length);
            // The two arrows bracket the selected row, 3 + buildChoice, so buildChoice is expected
            // to be a valid menu index.
            GeneralDrawUtil.DrawCharacter(4, '→', ProgramState.screenWidth - 23, 3 + GameState.buildChoice);
            GeneralDrawUtil.DrawCharacter(4, '←', ProgramState.screenWidth - 3, 3 + GameState.buildChoice);
            GeneralDrawUtil.DrawText(ProgramState.text.GetText("buildMenu"), ProgramState.screenWidth - 23, 2, 'u');
            int i = 0;
            foreach (BuildTemplate building in Constant.BUILD_MENU) {
                if (Constant.STRUCTURE_CHARACTERS.TryGetValue(building.tile, out char c)) {
                    GeneralDrawUtil.DrawText(c + " " + ProgramState.text.GetTileName(building.tile), ProgramState.screenWidth - 22, 3 + i);
                }
                else {
                    GeneralDrawUtil.DrawText(ProgramState.text.GetTileName(building.tile), ProgramState.screenWidth - 22, 3 + i);
                }
                i += 1;
            }
            // Build Instructions
            GeneralDrawUtil.DrawText(ProgramState.text.GetText("buildMenuInstructions"), ProgramState.screenWidth - 23, 4 + Constant.BUILD_MENU.GetLength(0));
        }

        /// <summary>
        /// Shows the selected building's name, the inventory amount against the required amount for
        /// each resource, and its picture when one is defined.
        /// </summary>
        private static void DrawBuildOverview() {
            // Indexes BUILD_MENU directly with buildChoice, as DrawEntities does, so the selection
            // must lie within the menu.
            BuildTemplate template = Constant.BUILD_MENU[GameState.buildChoice];
            GeneralDrawUtil.DrawBox(GameState.neutralInterfaceColour, 0, 1, 30, 20);
            if (Constant.STRUCTURE_CHARACTERS.TryGetValue(template.tile, out char c)) {
                GeneralDrawUtil.DrawText(ProgramState.text.GetText("build") + ProgramState.text.GetTileName(template.tile) + " " + c, 1, 2);
            }
            else {
                GeneralDrawUtil.DrawText(ProgramState.text.GetText("build") + ProgramState.text.GetTileName(template.tile), 1, 2);
            }
            // Each resources row is a pair: index 0 is the resource id and index 1 the required
            // count. A row needing 4 of a resource while holding 2 prints "name (2/4)" on row 3 +
            // i.
            for (int i = 0; i < template.resources.GetLength(0); i++) {
                GeneralDrawUtil.DrawText(ProgramState.text.GetResourceName(template.resources[i, 0]) + " (" + InventoryUtil.GetAmount(GameState.inventory, template.resources[i, 0]) + "/" + template.resources[i, 1] + ")", 2, 3 + i);
            }
            // Build Instructions
            GeneralDrawUtil.DrawText(ProgramState.text.GetText("buildInstructions"), 1, 10);
            // The picture is framed in a box from column 1 to 19 and row 11 to 19, then drawn one
            // cell inside it at 2,12. Buildings with no entry in BUILDING_IMAGES show no box.
            if (Constant.BUILDING_IMAGES.TryGetValue(template.tile, out short[,] image)) {
                GeneralDrawUtil.DrawBox(0, 1, 11, 19, 19);
                ImageDrawUtil.DrawImage(image, 2, 12);
            }
        }
    }
}
