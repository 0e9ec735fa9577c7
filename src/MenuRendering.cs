/*
 * Draws the title screen each frame. The backdrop comes first, then, for two of the three panels,
 * a planet between a back and a front cloud layer. On top goes one panel chosen by
 * ProgramState.menuMode: main menu, credits or options. Positions come from shared ProgramState
 * screen metrics and menuZoom. Button colours and hotkeys follow the status of the WriteUtil save
 * and generation tasks.
 */
using System.Threading.Tasks;

namespace Startron {
    class MenuRendering {
        /// <summary>
        /// Screen offset of the 32 by 32 dev-mode picture grid and its cursor.
        /// </summary>
        const int DRAW_PAD_X = 24;
        const int DRAW_PAD_Y = 12;

        public static void Draw() {
            // Zeroed first because DrawClouds subtracts camPosX and camPosY from its origin, and
            // leftover camera values would shift the clouds away from the planet.
            GameState.camPosX = GameState.camPosY = 0;

            SpaceDrawUtil.DrawBackdrop(GameState.menuSystem, GameState.menuPlanet);
            
            // Mode 1 shows credits without the planet, mode 2 shows options over it, and every
            // other value falls to the main menu. The layering order is back clouds, then planet,
            // then front clouds.
            switch (ProgramState.menuMode) {
                default:
                    DrawClouds(GameState.menuPlanet, false);
                    DrawPlanet(GameState.menuPlanet);
                    DrawClouds(GameState.menuPlanet, true);
                    DrawMainMenu();
                    break;
                case 1:
                    DrawCredits();
                    break;
                case 2:
                    DrawClouds(GameState.menuPlanet, false);
                    DrawPlanet(GameState.menuPlanet);
                    DrawClouds(GameState.menuPlanet, true);
                    DrawOptionsMenu();
                    break;
            }
        }

        /// <summary>
        /// Draws the first 128 of the map's 256 columns as tiles from (midX - 6, midY), scaled by
        /// menuZoom. entity.map holds two layers: rows 0-63 are the base tiles and rows 64-127 are
        /// an overlay for the same cells.
        /// </summary>
        static void DrawPlanet(Entity entity) {
            int mapWidth = 256;                                                                                                                             
            int mapHeight = 64;                                                                                                                 
            int visibleWidth = 128;

            // Default ground palette, written to GameState before any tile call here. Only type 3
            // entities with subType 0-4 replace it.
            GameState.litGroundColour = 7;
            GameState.darkGroundColour = 8;

            int posX = ProgramState.midScreenX - 6;
            int posY = ProgramState.midScreenY;

            // Range bounds derived from entity.angle. For angle 0, minPos = 270/360*256 = 192 and
            // maxPos = 450/360*256 = 320. The wrapped term realX < 320 - 256 then makes columns
            // 0-63 of the drawn 128 pass the range test.
            int minPos = (int) (((360 - entity.angle - 90) / 360f) * mapWidth);
            int maxPos = (int) (((360 - entity.angle + 90) / 360f) * mapWidth);

            if (entity.type == 3) {
                switch (entity.subType) {
                    case 0:
                        GameState.litGroundColour = 12; 
                        GameState.darkGroundColour = 4; 
                        break;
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
                }
                // Atmosphere centred on the middle of the drawn area, (posX + 64, posY + 32), with
                // size arguments 62 and 68, all scaled by menuZoom like the tiles.
                SpaceDrawUtil.DrawAtmosphere(9, (int)((posX + (visibleWidth/2)) * ProgramState.menuZoom), (int)((posY + (mapHeight/2)) * ProgramState.menuZoom), (int)(31 * 2 * ProgramState.menuZoom), (int)(34 * 2 * ProgramState.menuZoom));
            }
            
            for (int x = 0; x < visibleWidth; x++) {

                // realX equals x, so only columns 0-127 are read as the centre tile, though
                // neighbour checks can read column 128.
                int realX = x;
                for (int y = 0; y < mapHeight; y++) {
                    // Values 184-195 are drawn as connectors joined to neighbours that pass
                    // TileUtil.ConnectsRoad. Each side checks both the base row and the overlay
                    // row, mapHeight further down. The edge guards stop reads past the map's first
                    // and last rows and columns.
                    if (entity.map[realX, y] >= 184 && entity.map[realX, y] <= 184 + 11) {
                        SpaceDrawUtil.DrawConnector(entity.map[realX, y], (int) ((posX + x) * ProgramState.menuZoom), (int) ((posY + y) * ProgramState.menuZoom), x, y, (realX > minPos && realX < maxPos) || (realX > mapWidth + minPos || realX < maxPos - mapWidth), 
                            y > 0 && (TileUtil.ConnectsRoad(entity.map[realX, y - 1]) || TileUtil.ConnectsRoad(entity.map[realX, y + mapHeight - 1]))/* top*/,
                            realX < mapWidth - 1 && (TileUtil.ConnectsRoad(entity.map[realX + 1, y]) || TileUtil.ConnectsRoad(entity.map[realX + 1, y + mapHeight]))/* right*/, 
                            y < mapHeight - 1 && (TileUtil.ConnectsRoad(entity.map[realX, y + 1]) || TileUtil.ConnectsRoad(entity.map[realX, y + mapHeight + 1]))/* bottom*/, 
                            realX > 0 && (TileUtil.ConnectsRoad(entity.map[realX - 1, y]) || TileUtil.ConnectsRoad(entity.map[realX - 1, y + mapHeight]))/* left*/);
                    } else if (entity.map[realX, y] >= 196 && entity.map[realX, y] <= 196 + 7){
                        // Values 196-203 are handled the same way, with TileUtil.ConnectsWire
                        // deciding the joins.
                        SpaceDrawUtil.DrawConnector(entity.map[realX, y], (int) ((posX + x) * ProgramState.menuZoom), (int) ((posY + y) * ProgramState.menuZoom), x, y, (realX > minPos && realX < maxPos) || (realX > mapWidth + minPos || realX < maxPos - mapWidth), 
                            y > 0 && (TileUtil.ConnectsWire(entity.map[realX, y - 1]) || TileUtil.ConnectsWire(entity.map[realX, y + mapHeight - 1]))/* top*/,
                            realX < mapWidth - 1 && (TileUtil.ConnectsWire(entity.map[realX + 1, y]) || TileUtil.ConnectsWire(entity.map[realX + 1, y + mapHeight]))/* right*/, 
                            y < mapHeight - 1 && (TileUtil.ConnectsWire(entity.map[realX, y + 1]) || TileUtil.ConnectsWire(entity.map[realX, y + mapHeight + 1]))/* bottom*/, 
                            realX > 0 && (TileUtil.ConnectsWire(entity.map[realX - 1, y]) || TileUtil.ConnectsWire(entity.map[realX - 1, y + mapHeight]))/* left*/);
                    } else {
                        SpaceDrawUtil.DrawTile(entity.map[realX, y], (int) ((posX + x) * ProgramState.menuZoom), (int) ((posY + y) * ProgramState.menuZoom), (realX > minPos && realX < maxPos) || (realX > mapWidth + minPos || realX < maxPos - mapWidth));
                    }
                    // Overlay values 0 and 15 are skipped, and any other overlay tile is drawn
                    // over the base tile in the same cell.
                    if (entity.map[realX, y + mapHeight] != 15 && entity.map[realX, y + mapHeight] != 0) {
                        SpaceDrawUtil.DrawTile(entity.map[realX, y + mapHeight], (int) ((posX + x) * ProgramState.menuZoom), (int) ((posY + y) * ProgramState.menuZoom), (realX > minPos && realX < maxPos) || (realX > mapWidth + minPos || realX < maxPos - mapWidth));
                    }
                }
            }
        }

        /// <summary>
        /// Draws one cloud layer as an ellipse-clipped window into GameState.cloudMap. The front
        /// layer reads columns 160-319, and the back layer reads 0-159 mirrored horizontally.
        /// frontX = midX - 22 and frontY = midY - 8, so the layer centre (frontX + 80, frontY + 40)
        /// equals the planet's centre (midX + 58, midY + 32).
        /// </summary>
        static void DrawClouds(Entity entity, bool front) {
            int mapWidth = 256;
            int mapHeight = 64;
            int layerWidth = 160;
            int frontX = ProgramState.midScreenX + 128 - 6 - 80 - GameState.camPosX - mapHeight;
            int frontY = ProgramState.midScreenY + 32 - 40 - GameState.camPosY;

            int minPos = (int) (((360 - entity.angle - 90)/360f) * mapWidth);
            int maxPos = (int) (((360 - entity.angle + 90)/360f) * mapWidth);

            // The same angle-derived range as DrawPlanet, shifted by 20 and 40 columns. The colour
            // choice below uses this test negated.
            minPos += 20;
            maxPos += 40;

            int baseRadius = (70 * 70);
            for (int x = 0; x < layerWidth; x++) {
                int realX = x + (front ? layerWidth : 0);
                // A cell is kept when (80 - x)^2 + (2*(40 - y))^2 < 4900, which gives a half-width
                // of 70 columns and a half-height of 35 rows. For example, x = 80, y = 40 gives 0
                // and is kept, while x = 10, y = 40 gives 4900 and is dropped.
                int baseDistX = ((layerWidth / 2) - x) * ((layerWidth / 2) - x);
                for (int y = 0; y < layerWidth / 2; y++) {
                    bool interior = false;
                    int distY = ((layerWidth / 4) - y) * 2;
                    distY *= distY;
                    if (baseDistX + distY < baseRadius && GameState.cloudMap[realX, y]) {
                        // A set cell with all four neighbours set counts as interior. These bounds
                        // span the whole 320-column map, so back-layer column 159 tests
                        // front-layer column 160.
                        if (realX > 0 && realX < layerWidth*2-1 && y > 0 && y < (layerWidth/2)-1 && GameState.cloudMap[realX - 1, y] && GameState.cloudMap[realX + 1, y] && GameState.cloudMap[realX, y - 1] && GameState.cloudMap[realX, y + 1]) {
                            interior = true;
                        }
                        // Cells outside the shifted range use colour 15 (front) or 11 (back), and
                        // cells inside use 8 or 1. The front layer uses █ inside and ▓ at edges,
                        // while the back layer uses ▓ and ▒, one density step lighter.
                        GeneralDrawUtil.DrawCharacter(!((realX > minPos && realX < maxPos) || (realX > mapWidth + minPos || realX < maxPos - mapWidth)) ? (front ? (short) 15 : (short) 11) : (front ? (short) 8 : (short) 1), front ? (interior ? '█' : '▓') : (interior ? '▓' : '▒'), (int) ((front ? frontX + x : frontX + layerWidth - x) * ProgramState.menuZoom), (int) ((frontY + y) * ProgramState.menuZoom));
                    }
                }
            }
        }

        static void DrawMainMenu() {
            // The four title pieces sit at midX - 32, -16, 0 and +16, spanning 64 columns, on row
            // menuTitlePosition truncated to int.
            ImageDrawUtil.DrawImage(Resource.title1, ProgramState.midScreenX - 32, (int) ProgramState.menuTitlePosition);
            ImageDrawUtil.DrawImage(Resource.title2, ProgramState.midScreenX - 16, (int) ProgramState.menuTitlePosition);
            ImageDrawUtil.DrawImage(Resource.title3, ProgramState.midScreenX, (int) ProgramState.menuTitlePosition);
            ImageDrawUtil.DrawImage(Resource.title4, ProgramState.midScreenX + 16, (int) ProgramState.menuTitlePosition);
                
            GeneralDrawUtil.DrawRightText(ProgramState.text.GetText("credits1") + " " + ProgramState.text.GetText("credits2"), ProgramState.screenWidth - 1, ProgramState.screenHeight - 1);
            GeneralDrawUtil.DrawButton(ProgramState.text.GetText("credits"), GameState.neutralInterfaceColour, ProgramState.midScreenX - (ProgramState.text.GetText("credits").Length / 2) - 4, ProgramState.screenHeight - 2, 2, 'c');
            GeneralDrawUtil.DrawText("v0.86", 0, ProgramState.screenHeight - 1);

            // Null and empty readouts are both skipped.
            if (GameState.cosmosReadout != null && GameState.cosmosReadout.Length > 0) {
                GeneralDrawUtil.DrawMultilineButton(GameState.cosmosReadout, GameState.actionInterfaceColour, 0, ProgramState.midScreenY, 2);
            }
            
            if (ProgramState.squished) {
                GeneralDrawUtil.DrawCentreText(ProgramState.text.GetText("squishedHelp1"), ProgramState.midScreenX, ProgramState.screenHeight - 4);
                GeneralDrawUtil.DrawCentreText(ProgramState.text.GetText("squishedHelp2"), ProgramState.midScreenX, ProgramState.screenHeight - 3);
            }

            // Regenerate is live with hotkey 'g' only while savingTick is 0 and the save task is
            // not running. Otherwise it is drawn in colour 8 without a hotkey. With no cosmos, the
            // live state shows just a new-game button in that spot. Play stays live during saves
            // if a cosmos exists.
            if (ProgramState.savingTick == 0 && WriteUtil.saveThread.Status != TaskStatus.Running) {
                if (GameState.cosmosExists) {
                    // The row is screenHeight plus the truncated menuButtonPosition, so a value of
                    // -4 puts the buttons four lines above the bottom.
                    GeneralDrawUtil.DrawButton(ProgramState.text.GetText("regenerate"), GameState.neutralInterfaceColour, 1, ProgramState.screenHeight + (int) ProgramState.menuButtonPosition, 4, 'g');
                    GeneralDrawUtil.DrawButton(ProgramState.text.GetText("play"), GameState.actionInterfaceColour, 36, ProgramState.screenHeight + (int) ProgramState.menuButtonPosition, 4, 'p');
                }
                else {
                    GeneralDrawUtil.DrawButton(ProgramState.text.GetText("newGame"), GameState.actionInterfaceColour, 1, ProgramState.screenHeight + (int) ProgramState.menuButtonPosition, 4, 'g');
                }
            }
            else {
                if (GameState.cosmosExists) {
                    GeneralDrawUtil.DrawButton(ProgramState.text.GetText("regenerate"), 8, 1, ProgramState.screenHeight + (int) ProgramState.menuButtonPosition, 4);
                    GeneralDrawUtil.DrawButton(ProgramState.text.GetText("play"), GameState.actionInterfaceColour, 36, ProgramState.screenHeight + (int) ProgramState.menuButtonPosition, 4, 'p');
                }
                else {
                    GeneralDrawUtil.DrawButton(ProgramState.text.GetText("regenerate"), 8, 1, ProgramState.screenHeight + (int) ProgramState.menuButtonPosition, 4);
                    GeneralDrawUtil.DrawButton(ProgramState.text.GetText("play"), 8, 36, ProgramState.screenHeight + (int) ProgramState.menuButtonPosition, 4);
                }
            }
            
            // While the save task runs, quit is drawn in colour 8 without its 'q' hotkey.
            // Otherwise it uses colour 12 with the hotkey.
            if (WriteUtil.saveThread.Status == TaskStatus.Running) {
                GeneralDrawUtil.DrawButton(ProgramState.text.GetText("quit"), 8, ProgramState.screenWidth - ProgramState.text.GetText("quit").Length - 11, ProgramState.screenHeight + (int) ProgramState.menuButtonPosition, 4);
            }
            else {
                GeneralDrawUtil.DrawButton(ProgramState.text.GetText("quit"), 12, ProgramState.screenWidth - ProgramState.text.GetText("quit").Length - 11, ProgramState.screenHeight + (int) ProgramState.menuButtonPosition, 4, 'q');
            }
            
            GeneralDrawUtil.DrawButton(ProgramState.text.GetText("options"), GameState.neutralInterfaceColour, ProgramState.midScreenX - (ProgramState.text.GetText("options").Length / 2) - 4, ProgramState.screenHeight + (int) ProgramState.menuButtonPosition, 4, 'o');
        
            // Only one status label shows, and generation takes precedence over saving when both
            // tasks run.
            if (WriteUtil.generationThread.Status == TaskStatus.Running) {
                GeneralDrawUtil.DrawButton(ProgramState.text.GetText("generating"), GameState.actionInterfaceColour, 1, 1, 4);
            }
            else if (WriteUtil.saveThread.Status == TaskStatus.Running) {
                GeneralDrawUtil.DrawButton(ProgramState.text.GetText("saving"), GameState.actionInterfaceColour, 1, 1, 4);
            }

            // Dev mode draws a colour test, a framing box and the 32 by 32 picture, one cell per
            // entry. It also draws a marker on row 10 + drawColour and a cursor over the picture.
            if (ProgramState.devMode) {
                ImageDrawUtil.DrawColourTest();
                GeneralDrawUtil.DrawBox(15, 23, 11, 57, 45);
                for (int x = 0; x < 32; x++) {
                    for (int y = 0; y < 32; y++) {
                        GeneralDrawUtil.DrawCharacter(ProgramState.picture[x, y], ProgramState.picture[x, y], '█', DRAW_PAD_X + x, DRAW_PAD_Y + y);
                    }
                }
                GeneralDrawUtil.DrawCharacter(4, 0, '→', 0, 10 + ProgramState.drawColour);
                // While flash is set, the cursor colour is 15 minus the pixel under it, so a pixel
                // of 3 gives 12. Because 15 - v never equals v for an integer v, the cursor always
                // differs from that pixel.
                GeneralDrawUtil.DrawCharacter(ProgramState.flash ? (short) (15 - ProgramState.picture[ProgramState.cursorX, ProgramState.cursorY]) : ProgramState.drawColour, '►', DRAW_PAD_X + ProgramState.cursorX, DRAW_PAD_Y + ProgramState.cursorY);
            }
            if (ProgramState.itemMode) {
                int validItems = 0;
                // Items are laid out seven per row in cells 16 columns wide and 6 rows tall.
                // validItems counts only drawn items, so null slots leave no gaps. For example,
                // the ninth drawn item (validItems 8) lands at (16, 6).
                for (int i = 0; i < Resource.items.Length; i++) {
                    if (Resource.items[i] != null) {
                        ImageDrawUtil.DrawImage(Resource.items[i], 16 * (validItems % 7), 6 * (validItems / 7));
                        validItems++;
                    }
                }
            }
            // Message and warning share position (1, 5), and the warning is drawn second.
            if (ProgramState.message != null) {
                GeneralDrawUtil.DrawButton(ProgramState.message, 9, 1, 5, 4);
            }
            if (ProgramState.warning != null) {
                GeneralDrawUtil.DrawButton(ProgramState.warning, 4, 1, 5, 4);
            }
        }

        /// <summary>
        /// Draws a box from row menuTitlePosition to row menuTitlePosition + 21, with
        /// halfMidScreenY margins on each side. Text lines go at offsets 7 to 19, with blank rows
        /// as spacers. The title is drawn after the box and text.
        /// </summary>
        static void DrawCredits() {
            GeneralDrawUtil.DrawBox(GameState.actionInterfaceColour, ProgramState.halfMidScreenY, (int) ProgramState.menuTitlePosition, ProgramState.screenWidth - ProgramState.halfMidScreenY, (int) ProgramState.menuTitlePosition + 21);
            GeneralDrawUtil.DrawCentreText(ProgramState.text.GetText("credits3"), ProgramState.midScreenX, (int) ProgramState.menuTitlePosition + 7);
            GeneralDrawUtil.DrawCentreText(ProgramState.text.GetText("credits4"), ProgramState.midScreenX, (int) ProgramState.menuTitlePosition + 8);
            GeneralDrawUtil.DrawCentreText(ProgramState.text.GetText("credits5"), ProgramState.midScreenX, (int) ProgramState.menuTitlePosition + 9);
            GeneralDrawUtil.DrawCentreText(ProgramState.text.GetText("credits6"), ProgramState.midScreenX, (int) ProgramState.menuTitlePosition + 11);
            GeneralDrawUtil.DrawCentreText(ProgramState.text.GetText("credits7"), ProgramState.midScreenX, (int) ProgramState.menuTitlePosition + 13);
            GeneralDrawUtil.DrawCentreText(ProgramState.text.GetText("credits8"), ProgramState.midScreenX, (int) ProgramState.menuTitlePosition + 14);
            GeneralDrawUtil.DrawCentreText(ProgramState.text.GetText("credits9"), ProgramState.midScreenX, (int) ProgramState.menuTitlePosition + 16);
            GeneralDrawUtil.DrawCentreText(ProgramState.text.GetText("credits10"), ProgramState.midScreenX, (int) ProgramState.menuTitlePosition + 17);
            GeneralDrawUtil.DrawCentreText(ProgramState.text.GetText("credits11"), ProgramState.midScreenX, (int) ProgramState.menuTitlePosition + 19);
            
            ImageDrawUtil.DrawImage(Resource.title1, ProgramState.midScreenX - 32, (int) ProgramState.menuTitlePosition);
            ImageDrawUtil.DrawImage(Resource.title2, ProgramState.midScreenX - 16, (int) ProgramState.menuTitlePosition);
            ImageDrawUtil.DrawImage(Resource.title3, ProgramState.midScreenX, (int) ProgramState.menuTitlePosition);
            ImageDrawUtil.DrawImage(Resource.title4, ProgramState.midScreenX + 16, (int) ProgramState.menuTitlePosition);
                
            // Uses the same footer and 'c' credits button as the main menu.
            GeneralDrawUtil.DrawRightText(ProgramState.text.GetText("credits1") + " " + ProgramState.text.GetText("credits2"), ProgramState.screenWidth - 1, ProgramState.screenHeight - 1);
            GeneralDrawUtil.DrawButton(ProgramState.text.GetText("credits"), GameState.neutralInterfaceColour, ProgramState.midScreenX - (ProgramState.text.GetText("credits").Length / 2) - 4, ProgramState.screenHeight - 2, 2, 'c');
            GeneralDrawUtil.DrawText("v0.86", 0, ProgramState.screenHeight - 1);
        }

        /// <summary>
        /// Each platform option gets row midY + 2i - 8, with its label right-aligned ending at midX
        /// - 1 and its value starting at midX + 3.
        /// </summary>
        static void DrawOptionsMenu() {
            GeneralDrawUtil.DrawRightText(ProgramState.text.GetText("credits1") + " " + ProgramState.text.GetText("credits2"), ProgramState.screenWidth - 1, ProgramState.screenHeight - 1);
            GeneralDrawUtil.DrawText("v0.86", 0, ProgramState.screenHeight - 1);
            GeneralDrawUtil.DrawBox(GameState.actionInterfaceColour, ProgramState.halfMidScreenY, ProgramState.midScreenY - 10, ProgramState.screenWidth - ProgramState.halfMidScreenY, ProgramState.midScreenY + 10);
            GeneralDrawUtil.DrawText(ProgramState.text.GetText("options"), ProgramState.halfMidScreenY + 1, ProgramState.midScreenY - 9, 'o');

            // Set while drawing. If the platform list lacks this option, it stays 0 and the sample
            // shows whenever row 0 is selected.
            int neutralInterfaceColourOption = 0;
            string[] options = ProgramUtil.isWindows ? Constant.WINDOWS_OPTIONS : Constant.LINUX_OPTIONS;
            for (int i = 0; i < options.Length; i++) {
                string option = options[i];
                GeneralDrawUtil.DrawRightText(ProgramState.text.GetText(option), ProgramState.midScreenX - 1, ProgramState.midScreenY + (i * 2) - 8);
                // Keys not listed here get a label but no value.
                switch(option) {
                    case "language": 
                        GeneralDrawUtil.DrawText(ProgramState.text.GetText(ProgramState.language), ProgramState.midScreenX + 3, ProgramState.midScreenY + (i * 2) - 8);
                        break;
                    case "autosave": 
                        // Autosave shows as on only above 10000, so 10000 itself shows as off.
                        GeneralDrawUtil.DrawText(GetOnOffString(ProgramState.autosaveInterval > 10000), ProgramState.midScreenX + 3, ProgramState.midScreenY + (i * 2) - 8);
                        break;
                    case "obfuscateSave": 
                        GeneralDrawUtil.DrawText(GetOnOffString(ProgramState.obfuscatePlayerData), ProgramState.midScreenX + 3, ProgramState.midScreenY + (i * 2) - 8);
                        break;
                    case "transitionCinematics": 
                        GeneralDrawUtil.DrawText(GetOnOffString(GameState.transitionCinematics), ProgramState.midScreenX + 3, ProgramState.midScreenY + (i * 2) - 8);
                        break;
                    case "interfaceBeep":
                        GeneralDrawUtil.DrawText(GetOnOffString(GameState.beeperOn), ProgramState.midScreenX + 3, ProgramState.midScreenY + (i * 2) - 8);
                        break;
                    case "linuxWindowRefresh":
                        GeneralDrawUtil.DrawText(GetOnOffString(ProgramState.refreshLinuxTerminalOnDraw), ProgramState.midScreenX + 3, ProgramState.midScreenY + (i * 2) - 8);
                        break;
                    case "neutralInterfaceColour":
                        GeneralDrawUtil.DrawText(ProgramState.text.GetColourName(GameState.neutralInterfaceColour), ProgramState.midScreenX + 3, ProgramState.midScreenY + (i * 2) - 8);
                        neutralInterfaceColourOption = i;
                        break;
                    case "actionInterfaceColour":
                        GeneralDrawUtil.DrawText(ProgramState.text.GetColourName(GameState.actionInterfaceColour), ProgramState.midScreenX + 3, ProgramState.midScreenY + (i * 2) - 8);
                        break;
                }
            }

            if (ProgramState.optionsChoice == neutralInterfaceColourOption) {
                GeneralDrawUtil.DrawButton(ProgramState.text.GetText("sampleText"), GameState.neutralInterfaceColour, ProgramState.screenWidth - ProgramState.halfMidScreenY, ProgramState.midScreenY + (neutralInterfaceColourOption * 2) - 8);
            }

            // The arrow's x is midX - 2 minus the selected label's length. An out-of-range
            // optionsChoice makes this array lookup throw.
            GeneralDrawUtil.DrawCharacter(4, '→', ProgramState.midScreenX - 2 - ProgramState.text.GetText(ProgramUtil.isWindows ? Constant.WINDOWS_OPTIONS[ProgramState.optionsChoice] : Constant.LINUX_OPTIONS[ProgramState.optionsChoice]).Length, ProgramState.midScreenY + (ProgramState.optionsChoice * 2) - 8);
            // The divider runs from midY - 8 to midY + 4, covering rows i = 0 to 6.
            GeneralDrawUtil.DrawLine(15, ProgramState.midScreenX + 1, ProgramState.midScreenY - 8, ProgramState.midScreenX + 1, ProgramState.midScreenY + 4);
            GeneralDrawUtil.DrawText(ProgramState.text.GetText("optionsSelect"), ProgramState.halfMidScreenY + 1, ProgramState.midScreenY + 8);
            GeneralDrawUtil.DrawRightText(ProgramState.text.GetText("leave"), ProgramState.screenWidth - ProgramState.halfMidScreenY - 2, ProgramState.midScreenY + 8, 'l');

            if (ProgramState.message != null) {
                GeneralDrawUtil.DrawButton(ProgramState.message, 9, 1, 5, 4);
            }
            if (ProgramState.warning != null) {
                GeneralDrawUtil.DrawButton(ProgramState.warning, 4, 1, 5, 4);
            }
        }

        /// <summary>
        /// Returns the localised "on" or "off" text.
        /// </summary>
        static string GetOnOffString(bool onOff) {
            return ProgramState.text.GetText(onOff ? "on" : "off");
        }
    }
}
