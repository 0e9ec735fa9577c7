/*
 * Draws one frame of whichever station room GameState.room selects, with the station's shared
 * screen controls drawn on top when the interface is shown. Draw renders the room first and then
 * DrawGeneralUi, so the general controls overlay the room. DrawRooms works out once per frame
 * whether the station is a pirate port, and then branches per room. Several rooms render the
 * walkable 3D station through Draw3D, which sets GameState.currentMap and each node's screen
 * position. The station view's location buttons read those positions afterwards in the same frame,
 * so Draw3D must run before them. The shop rooms share DrawShop, which draws a scrolling price
 * list from GameState.currentMenu.
 */
using System;

namespace Startron
{
    class StationRendering
    {
        /// <summary>
        /// Entry point for a station frame; the order matters, because anything drawn later covers
        /// what is already on screen.
        /// </summary>
        public static void Draw()
        {
            // The room is always drawn, even when the interface is hidden, so hiding the interface
            // leaves only the scene visible.
            DrawRooms();

            // The shared controls go last so they sit above every room's panels; with showUi false
            // they are skipped entirely.
            if (ProgramState.showUi)
            {
                DrawGeneralUi();
            }
        }

        // Rooms
        public static void DrawRooms()
        {
            // The system and entity are fetched once here for the dead-end test and for
            // entity.name in the station view and the administration room.
            System system = GameUtil.GetCurrentSystem();
            Entity entity = GameUtil.GetCurrentEntity(system);

            // A dead end has exactly one connection: one of n, s, e or w is above -1 and the other
            // three are all -1. For example, n = 4 with s, e and w all -1 is a dead end; n = 4 and
            // e = 2 is not. A system with no connections at all is not a dead end either.
            bool isDeadEnd = (
                (system.n > -1 && system.s == -1 && system.e == -1 && system.w == -1) ||
                (system.n == -1 && system.s > -1 && system.e == -1 && system.w == -1) ||
                (system.n == -1 && system.s == -1 && system.e > -1 && system.w == -1) ||
                (system.n == -1 && system.s == -1 && system.e == -1 && system.w > -1)
            );

            // A pirate port needs both conditions: the system must be a dead end and its type must
            // be 1, 3 or 7. A type-3 system with two connections is an ordinary station.
            bool isPiratePort = isDeadEnd && (
                system.type == 1 ||
                system.type == 3 ||
                system.type == 7
            );

            // Each case draws one room. The backdrop comes first in most rooms so that the scene
            // and panels are painted over it.
            switch (GameState.room)
            {
                // Room 5 shares its body with default, so any room number without its own case
                // renders as the walkable station view.
                case 5:
                default:
                    {
                        SpaceDrawUtil.DrawBackdrop(GameUtil.GetCurrentSystem(), GameUtil.GetCurrentEntity());

                        // Draw3D runs before the buttons below because it chooses currentMap and
                        // recomputes every node's drawX, which the location buttons use for their
                        // positions.
                        StationRendering.Draw3D(isPiratePort);

                        if (ProgramState.showUi)
                        {
                            // General Interface
                            GeneralDrawUtil.DrawButton(entity.name, GameState.actionInterfaceColour, 0, 0, 2);
                            // The top-right balance shows the fine after the chits only when a
                            // fine is owed. For example, with 500 chits and a fine of 40, the text
                            // reads the "chits" label followed by ": ¢500 - ¢40".
                            string chitsText =  "";
                            if (GameState.fine > 0)
                            {
                                chitsText = ProgramState.text.GetText("chits") + ": ¢" + GameState.chits.ToString() + " - ¢" + GameState.fine.ToString();
                            }
                            else
                            {
                                chitsText = ProgramState.text.GetText("chits") + ": ¢" + GameState.chits.ToString();
                            }
                            // The x position right-aligns the balance 6 columns in from the right
                            // edge. For example, with screenWidth 120 and a 12-character text, the
                            // x position is 120 - 12 - 6 = 102, so a longer balance starts further
                            // left.
                            GeneralDrawUtil.DrawButton(chitsText, GameState.actionInterfaceColour, ProgramState.screenWidth - chitsText.Length - 6, 0, 2);

                            // Each location button appears only while the torus angle is inside
                            // its window. The windows are inclusive, and some overlap: at angle
                            // 15, both this database button and the shop button below are drawn.
                            if (GameState.stationTorusAngle >= 0 && GameState.stationTorusAngle <= 20)
                            {
                                // The database buttons use node drawX as it stands, while the
                                // other buttons add midScreenX to it, so the two kinds are placed
                                // on different bases.
                                GeneralDrawUtil.DrawButton(ProgramState.text.GetText("database"), GameState.actionInterfaceColour, GameState.currentMap.nodes[42].drawX, ProgramState.midScreenY, 1, 'd');
                            }

                            // The same angle window leads to either the addons shop or the parts
                            // shop, depending on whether inEntity is even or odd. For example,
                            // inEntity 4 shows the addons shop and inEntity 5 shows the parts
                            // shop.
                            if (GameState.stationTorusAngle >= 12 && GameState.stationTorusAngle <= 42)
                            {
                                if (GameState.inEntity % 2 == 0)
                                {
                                    GeneralDrawUtil.DrawButton(ProgramState.text.GetText("addonsShop"), GameState.actionInterfaceColour, GameState.currentMap.nodes[21].drawX + ProgramState.midScreenX, ProgramState.midScreenY, 1, 'a');
                                }
                                else
                                {
                                    GeneralDrawUtil.DrawButton(ProgramState.text.GetText("partsShop"), GameState.actionInterfaceColour, GameState.currentMap.nodes[21].drawX + ProgramState.midScreenX, ProgramState.midScreenY, 1, 'p');
                                }
                            }

                            // The bank appears between 60 and 90 degrees, placed from node 23.
                            if (GameState.stationTorusAngle >= 60 && GameState.stationTorusAngle <= 90)
                            {
                                GeneralDrawUtil.DrawButton(ProgramState.text.GetText("bank"), GameState.actionInterfaceColour, GameState.currentMap.nodes[23].drawX + ProgramState.midScreenX, ProgramState.midScreenY, 1, 'k');
                            }

                            if (GameState.stationTorusAngle >= 102 && GameState.stationTorusAngle <= 132)
                            {
                                GeneralDrawUtil.DrawButton(ProgramState.text.GetText("scrapShop"), GameState.actionInterfaceColour, GameState.currentMap.nodes[9].drawX + ProgramState.midScreenX, ProgramState.midScreenY, 1, 'c');
                            }

                            // The second database entrance sits around the half turn, between 160
                            // and 200 degrees, and is placed from node 44 instead of node 42.
                            if (GameState.stationTorusAngle >= 160 && GameState.stationTorusAngle <= 200)
                            {
                                GeneralDrawUtil.DrawButton(ProgramState.text.GetText("database"), GameState.actionInterfaceColour, GameState.currentMap.nodes[44].drawX, ProgramState.midScreenY, 1, 'd');
                            }

                            // The exit button appears between 238 and 270 degrees, placed from
                            // node 15.
                            if (GameState.stationTorusAngle >= 238 && GameState.stationTorusAngle <= 270)
                            {
                                GeneralDrawUtil.DrawButton(ProgramState.text.GetText("leave"), GameState.actionInterfaceColour, GameState.currentMap.nodes[15].drawX + ProgramState.midScreenX, ProgramState.midScreenY, 1, 'l');
                            }

                            if (GameState.stationTorusAngle >= 282 && GameState.stationTorusAngle <= 312)
                            {
                                // The bar's name, as the bar room names it.
                                GeneralDrawUtil.DrawButton(ProgramState.text.GetText("bar" + (GameState.inEntity % 6).ToString()), GameState.actionInterfaceColour, (GameState.currentMap.nodes[17].drawX + ProgramState.midScreenX), ProgramState.midScreenY, 1, 'b');
                            }

                            // This window together with the one for 0 to 20 makes the node-42
                            // database button visible across the 360/0 seam. An angle of exactly
                            // 360 is also accepted here.
                            if (GameState.stationTorusAngle >= 340 && GameState.stationTorusAngle <= 360)
                            {
                                GeneralDrawUtil.DrawButton(ProgramState.text.GetText("database"), GameState.actionInterfaceColour, GameState.currentMap.nodes[42].drawX, ProgramState.midScreenY, 1, 'd');
                            }
                        }
                    }
                    break;

                // Scrap shop: a fixed scene with the shared shop panel.
                case 6:
                    {
                        SpaceDrawUtil.DrawBackdrop(GameUtil.GetCurrentSystem(), GameUtil.GetCurrentEntity());

                        ImageDrawUtil.DrawScene(Resource.scrapScene);

                        if (ProgramState.showUi)
                        {
                            // Shop
                            StationRendering.DrawShop(ProgramState.text.GetText("scrapShop"));
                        }
                    }
                    break;

                case 1:
                    {
                        SpaceDrawUtil.DrawBackdrop(GameUtil.GetCurrentSystem(), GameUtil.GetCurrentEntity());

                        // BARCADE stuff
                        if (GameState.inEntity % 3 == 0)
                        {
                            // inEntity % 3 picks the bar variant: 0 shows the arcade scene with
                            // the rock blaster cabinet, 1 shows the arcade scene with the maze
                            // cabinet, and 2 shows the plain bar with no cabinet button. For
                            // example, inEntity 7 gives 7 % 3 = 1, the maze cabinet.
                            ImageDrawUtil.DrawScene(Resource.barcadeScene);
                            if (ProgramState.showUi)
                                GeneralDrawUtil.DrawButton(ProgramState.text.GetText("rockBlaster"), GameState.actionInterfaceColour, ProgramState.screenWidth - 25, ProgramState.midScreenY - 13, 0, 'a');
                        }
                        else if (GameState.inEntity % 3 == 1)
                        {
                            ImageDrawUtil.DrawScene(Resource.barcadeScene);
                            if (ProgramState.showUi)
                                GeneralDrawUtil.DrawButton(ProgramState.text.GetText("mazeBase"), GameState.actionInterfaceColour, ProgramState.screenWidth - 25, ProgramState.midScreenY - 13, 0, 'a');
                        }
                        else
                        {
                            // The plain bar variant offers no arcade entry, so there is no cabinet
                            // button here.
                            ImageDrawUtil.DrawScene(Resource.barScene);
                        }

                        // When no conversation is active, the bar works as a shop with talk, card
                        // game and work options. When a conversation is active, its dialogue box
                        // replaces all of those.
                        if (ProgramState.showUi)
                        {
                            // The shop title uses inEntity % 6, the same key as the station view's
                            // bar button. For example, inEntity 7 gives "bar1" in both places.
                            if (GameState.conversation == null)
                            {
                                StationRendering.DrawShop(ProgramState.text.GetText("bar" + (GameState.inEntity % 6).ToString()));
                                GeneralDrawUtil.DrawText(ProgramState.text.GetText("talk"), ProgramState.midScreenX - 39, ProgramState.midScreenY + 10, 't');
                                GeneralDrawUtil.DrawText(ProgramState.text.GetText("playSpacejack"), ProgramState.midScreenX - 19, ProgramState.midScreenY + 10, 'p');
                                GeneralDrawUtil.DrawText(ProgramState.text.GetText("work"), ProgramState.midScreenX, ProgramState.midScreenY + 10, 'o');
                            }
                            else
                            {
                                // The outer box grows downward by one row for each line of
                                // conversation text, so the leave and hand-in options below stay
                                // just under the text.
                                GeneralDrawUtil.DrawBox(GameState.actionInterfaceColour, 10, 20, 76, 29 + GameState.conversation.lineCount);

                                // A jobIndex above -1 means a job is active, and the speaker label
                                // comes from column 4 of that job's row in WORK_OPTIONS.
                                if (GameState.jobIndex > -1)
                                {
                                    // Column 4 is cast to byte and matched: 1 gives the tourism
                                    // label, 2 gives the production label, and any other value
                                    // falls to the science label.
                                    switch ((byte)Constant.WORK_OPTIONS[GameState.jobIndex, 4])
                                    {
                                        case 1:
                                            GeneralDrawUtil.DrawText(ProgramState.text.GetText("tourismDelegate"), 11, 21);
                                            break;

                                        case 2:
                                            GeneralDrawUtil.DrawText(ProgramState.text.GetText("productionDelegate"), 11, 21);
                                            break;

                                        default:
                                            GeneralDrawUtil.DrawText(ProgramState.text.GetText("scienceDelegate"), 11, 21);
                                            break;
                                    }
                                }
                                else
                                {
                                    GeneralDrawUtil.DrawText(ProgramState.text.GetText("randomPatron"), 11, 21);
                                }

                                // The small box frames the character portrait and the wide box
                                // holds the text. The wide box's bottom edge also moves with
                                // lineCount.
                                GeneralDrawUtil.DrawBox(0, 11, 23, 19, 27);
                                GeneralDrawUtil.DrawBox(0, 20, 23, 74, 26 + GameState.conversation.lineCount);
                                ImageDrawUtil.DrawCharacterFrame(GameState.conversation.frame, 12, 23);
                                GeneralDrawUtil.DrawMultilineText(GameState.conversation.text, 21, 24);

                                // Leave sits on the row just below the text box. With lineCount 3,
                                // that row is 30, one row under the box's bottom edge at 29.
                                GeneralDrawUtil.DrawRightText(ProgramState.text.GetText("leave"), 73, 27 + GameState.conversation.lineCount, 'l');
                                // The hand-in option is offered only while a job is active, on the
                                // same row as leave.
                                if (GameState.jobIndex > -1)
                                {
                                    GeneralDrawUtil.DrawText(ProgramState.text.GetText("handIn"), 11, 27 + GameState.conversation.lineCount, 'h');
                                }
                            }
                        }

                        // The headline marquee is outside the showUi check, so it scrolls in the
                        // bar even when the interface is hidden.
                        GeneralDrawUtil.DrawMarquee(GameState.headline, ProgramState.screenWidth - 33, 7, ProgramState.screenWidth - 18);
                    }
                    break;

                // Parts shop: same layout as the scrap shop, with its own scene and title.
                case 3:
                    {
                        SpaceDrawUtil.DrawBackdrop(GameUtil.GetCurrentSystem(), GameUtil.GetCurrentEntity());

                        ImageDrawUtil.DrawScene(Resource.partsScene);

                        if (ProgramState.showUi)
                        {
                            // Shop
                            StationRendering.DrawShop(ProgramState.text.GetText("partsShop"));
                        }
                    }
                    break;

                // Addons shop: a fixed list of seven addons instead of the shared scrolling shop.
                case 4:
                    {
                        SpaceDrawUtil.DrawBackdrop(GameUtil.GetCurrentSystem(), GameUtil.GetCurrentEntity());

                        ImageDrawUtil.DrawScene(Resource.addonsScene);

                        if (ProgramState.showUi)
                        {
                            // Shop
                            GeneralDrawUtil.DrawBox(GameState.neutralInterfaceColour, ProgramState.midScreenX - 40, ProgramState.midScreenY - 5, ProgramState.midScreenX + 20, ProgramState.midScreenY + 10);
                            GeneralDrawUtil.DrawText(ProgramState.text.GetText("addonsShop"), ProgramState.midScreenX - 39, ProgramState.midScreenY - 4);
                            GeneralDrawUtil.DrawRightText("¢" + GameState.chits.ToString(), ProgramState.midScreenX + 18, ProgramState.midScreenY - 4);
                            GeneralDrawUtil.DrawRightText(ProgramState.text.GetText("buy"), ProgramState.midScreenX + 18, ProgramState.midScreenY - 2);
                            // The arrow's row is midScreenY + menuChoice, and the addon rows start
                            // at midScreenY. So menuChoice 0 points at the first addon and 6 at
                            // the last; any other value puts the arrow beside no row.
                            GeneralDrawUtil.DrawCharacter(4, '→', ProgramState.midScreenX - 23, ProgramState.midScreenY + GameState.menuChoice);
                            GeneralDrawUtil.DrawText(ProgramState.text.GetText("grabberAddon"), ProgramState.midScreenX - 22, ProgramState.midScreenY);
                            // Rows 0 to 6 of ADDONS_MENU are read here, and column 1 is shown as
                            // each addon's price.
                            GeneralDrawUtil.DrawRightText("¢" + Constant.ADDONS_MENU[0, 1].ToString(), ProgramState.midScreenX + 18, ProgramState.midScreenY);
                            GeneralDrawUtil.DrawText(ProgramState.text.GetText("wormHoleAddon"), ProgramState.midScreenX - 22, ProgramState.midScreenY + 1);
                            GeneralDrawUtil.DrawRightText("¢" + Constant.ADDONS_MENU[1, 1].ToString(), ProgramState.midScreenX + 18, ProgramState.midScreenY + 1);
                            GeneralDrawUtil.DrawText(ProgramState.text.GetText("pinkThrusters"), ProgramState.midScreenX - 22, ProgramState.midScreenY + 2);
                            GeneralDrawUtil.DrawRightText("¢" + Constant.ADDONS_MENU[2, 1].ToString(), ProgramState.midScreenX + 18, ProgramState.midScreenY + 2);
                            GeneralDrawUtil.DrawText(ProgramState.text.GetText("mintThrusters"), ProgramState.midScreenX - 22, ProgramState.midScreenY + 3);
                            GeneralDrawUtil.DrawRightText("¢" + Constant.ADDONS_MENU[3, 1].ToString(), ProgramState.midScreenX + 18, ProgramState.midScreenY + 3);
                            GeneralDrawUtil.DrawText(ProgramState.text.GetText("cyanThrusters"), ProgramState.midScreenX - 22, ProgramState.midScreenY + 4);
                            GeneralDrawUtil.DrawRightText("¢" + Constant.ADDONS_MENU[4, 1].ToString(), ProgramState.midScreenX + 18, ProgramState.midScreenY + 4);
                            GeneralDrawUtil.DrawText(ProgramState.text.GetText("zoomDriveAddon"), ProgramState.midScreenX - 22, ProgramState.midScreenY + 5);
                            GeneralDrawUtil.DrawRightText("¢" + Constant.ADDONS_MENU[5, 1].ToString(), ProgramState.midScreenX + 18, ProgramState.midScreenY + 5);
                            GeneralDrawUtil.DrawText(ProgramState.text.GetText("radiationNeutraliserAddon"), ProgramState.midScreenX - 22, ProgramState.midScreenY + 6);
                            GeneralDrawUtil.DrawRightText("¢" + Constant.ADDONS_MENU[6, 1].ToString(), ProgramState.midScreenX + 18, ProgramState.midScreenY + 6);

                            GeneralDrawUtil.DrawText(ProgramState.text.GetText("leave"), ProgramState.midScreenX - 39, ProgramState.midScreenY + 8, 'l');
                        }
                    }
                    break;

                // Database room: the 3D station stays behind a text panel showing one page of
                // either the pirate text or the normal text.
                case 0:
                    {
                        SpaceDrawUtil.DrawBackdrop(GameUtil.GetCurrentSystem(), GameUtil.GetCurrentEntity());

                        // The station is still rendered behind the panel, so the pirate or normal
                        // map is chosen the same way as in the walkable view.
                        StationRendering.Draw3D(isPiratePort);

                        if (ProgramState.showUi)
                        {
                            // Interface
                            GeneralDrawUtil.DrawBox(GameState.actionInterfaceColour, ProgramState.midScreenX - 30, ProgramState.midScreenY - 10, ProgramState.midScreenX + 30, ProgramState.midScreenY + 10);
                            GeneralDrawUtil.DrawText(ProgramState.text.GetText("database"), ProgramState.midScreenX - 29, ProgramState.midScreenY - 9);

                            // Pirate ports show pirateDatabase and other stations show database.
                            // Both are read as [page, line] grids.
                            if (isPiratePort)
                            {
                                // The second dimension is the number of lines per page, drawn one
                                // row apart starting 7 rows above the centre. GameState.page must
                                // be below GetLength(0), or indexing the page throws.
                                for (int i = 0; i < ProgramState.text.pirateDatabase.GetLength(1); i++) 
                                {
                                    GeneralDrawUtil.DrawText(ProgramState.text.pirateDatabase[GameState.page, i], ProgramState.midScreenX - 29, ProgramState.midScreenY - 7 + i);
                                }
                                // The counter shows page + 1 out of GetLength(0). For example,
                                // page 0 of a 4-page table reads "1" and "4" with the page and of
                                // labels around them.
                                GeneralDrawUtil.DrawRightText(ProgramState.text.GetText("page") + (GameState.page + 1).ToString() + ProgramState.text.GetText("of") + ProgramState.text.pirateDatabase.GetLength(0).ToString(), ProgramState.midScreenX + 28, ProgramState.midScreenY + 8);
                            }
                            else
                            {
                                for (int i = 0; i < ProgramState.text.database.GetLength(1); i++) 
                                {
                                    GeneralDrawUtil.DrawText(ProgramState.text.database[GameState.page, i], ProgramState.midScreenX - 29, ProgramState.midScreenY - 7 + i);
                                }
                                GeneralDrawUtil.DrawRightText(ProgramState.text.GetText("page") + (GameState.page + 1).ToString() + ProgramState.text.GetText("of") + ProgramState.text.database.GetLength(0).ToString(), ProgramState.midScreenX + 28, ProgramState.midScreenY + 8);
                            }

                            GeneralDrawUtil.DrawText(ProgramState.text.GetText("leave"), ProgramState.midScreenX - 29, ProgramState.midScreenY + 8, 'l');
                        }
                    }
                    break;

                case 8:
                    {
                        SpaceDrawUtil.DrawBackdrop(GameUtil.GetCurrentSystem(), GameUtil.GetCurrentEntity());

                        ImageDrawUtil.DrawScene(Resource.pirateScene);

                        if (ProgramState.showUi)
                        {
                            // Shop
                            StationRendering.DrawShop(ProgramState.text.GetText("pirateHideout"));
                        }
                    }
                    break;

                // The three arcade and card rooms hand the whole frame to their own renderers,
                // with no station backdrop and none of the station's panels.
                case 7:
                    {
                        Startron.RockBlaster.RockBlasterRendering.Draw();
                    }
                    break;

                case 11:
                    {
                        Startron.MazeBase.MazeBaseRendering.Draw();
                    }
                    break;

                case 9:
                    {
                        Startron.Spacejack.SpacejackRendering.Draw();
                    }
                    break;

                // Bank room: the panel shows both balances and the current transaction size, with
                // the increase and decrease options above and below the amount.
                case 10:
                    {
                        SpaceDrawUtil.DrawBackdrop(GameUtil.GetCurrentSystem(), GameUtil.GetCurrentEntity());

                        ImageDrawUtil.DrawScene(Resource.bankScene);

                        if (ProgramState.showUi)
                        {
                            // Interface
                            GeneralDrawUtil.DrawBox(GameState.actionInterfaceColour, ProgramState.midScreenX - 20, ProgramState.midScreenY - 5, ProgramState.midScreenX + 20, ProgramState.midScreenY + 8);
                            GeneralDrawUtil.DrawText(ProgramState.text.GetText("bank"), ProgramState.midScreenX - 19, ProgramState.midScreenY - 4);
                            GeneralDrawUtil.DrawText(ProgramState.text.GetText("you") + ": ¢" + GameState.chits.ToString(), ProgramState.midScreenX - 18, ProgramState.midScreenY - 1);
                            GeneralDrawUtil.DrawRightText(ProgramState.text.GetText("inBank") + ": ¢" + GameState.bankChits.ToString(), ProgramState.midScreenX + 18, ProgramState.midScreenY - 1);
                            GeneralDrawUtil.DrawCentreText(ProgramState.text.GetText("increase"), ProgramState.midScreenX, ProgramState.midScreenY + 1, 'i');
                            // The transaction size sits between the increase and decrease lines,
                            // so those two options read as adjusting the number shown.
                            GeneralDrawUtil.DrawCentreText("¢" + GameState.bankTransactionSize.ToString(), ProgramState.midScreenX, ProgramState.midScreenY + 2);
                            GeneralDrawUtil.DrawCentreText(ProgramState.text.GetText("decrease"), ProgramState.midScreenX, ProgramState.midScreenY + 3, 'e');
                            GeneralDrawUtil.DrawText(ProgramState.text.GetText("withdraw"), ProgramState.midScreenX - 18, ProgramState.midScreenY + 4, 'w');
                            GeneralDrawUtil.DrawRightText(ProgramState.text.GetText("deposit"), ProgramState.midScreenX + 18, ProgramState.midScreenY + 4, 'd');
                            GeneralDrawUtil.DrawText(ProgramState.text.GetText("leave"), ProgramState.midScreenX - 19, ProgramState.midScreenY + 6, 'l');
                        }
                    }
                    break;

                // Administration room: shows the fine owed at this station, with options to pay or
                // leave.
                case 12:
                    {
                        SpaceDrawUtil.DrawBackdrop(GameUtil.GetCurrentSystem(), GameUtil.GetCurrentEntity());

                        ImageDrawUtil.DrawScene(Resource.administrationScene);

                        if (ProgramState.showUi)
                        {
                            // Frame 26 is drawn as a fixed portrait just above the panel.
                            ImageDrawUtil.DrawCharacterFrame(26, ProgramState.midScreenX - 3, 16);

                            // The box in colour 4 is two columns wider and one row taller on each
                            // side than the inner box, so it shows as a border around it.
                            GeneralDrawUtil.DrawBox(4, ProgramState.midScreenX - 42, ProgramState.midScreenY - 6, ProgramState.midScreenX + 42, ProgramState.midScreenY + 9);
                            GeneralDrawUtil.DrawBox(GameState.actionInterfaceColour, ProgramState.midScreenX - 40, ProgramState.midScreenY - 5, ProgramState.midScreenX + 40, ProgramState.midScreenY + 8);

                            GeneralDrawUtil.DrawText(ProgramState.text.GetText("administration"), ProgramState.midScreenX - 39, ProgramState.midScreenY - 4);
                            GeneralDrawUtil.DrawRightText(ProgramState.text.GetText("you") + ": ¢" + GameState.chits.ToString(), ProgramState.midScreenX + 38, ProgramState.midScreenY - 4);
                            GeneralDrawUtil.DrawRightText(ProgramState.text.GetText("yourBank") + ": ¢" + GameState.bankChits.ToString(), ProgramState.midScreenX + 38, ProgramState.midScreenY - 3);
                            // The fine amount comes after the fine1 text, and the station's name
                            // is placed between fine2 and fine3 on the line below.
                            GeneralDrawUtil.DrawCentreText(ProgramState.text.GetText("fine1") + GameState.fine.ToString(), ProgramState.midScreenX, ProgramState.midScreenY - 1);
                            GeneralDrawUtil.DrawCentreText(ProgramState.text.GetText("fine2") + entity.name + ProgramState.text.GetText("fine3"), ProgramState.midScreenX, ProgramState.midScreenY + 1);

                            GeneralDrawUtil.DrawText(ProgramState.text.GetText("pay"), ProgramState.midScreenX - 39, ProgramState.midScreenY + 6, 'p');
                            GeneralDrawUtil.DrawRightText(ProgramState.text.GetText("leave"), ProgramState.midScreenX + 38, ProgramState.midScreenY + 6, 'l');
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Renders the station interior from GameState's camera values. It picks the map and floor
        /// colours, projects every node to the screen, adds the faces in front of the camera to the
        /// depth buffer, and then draws ceilings and floors. Outline lines are added only for maps
        /// without a ceiling, then the walls are drawn and the buffer is copied to the screen.
        /// GameState.currentMap and node positions are changed as side effects, and the station
        /// view's buttons read them later.
        /// </summary>
        public static void Draw3D(bool isPiratePort)
        {
            // The choice made here also decides which node list the station view's buttons read
            // for their positions after this call.
            GameState.currentMap = isPiratePort ? GameState.pirateSpaceStationMap : GameState.spaceStationMap;
            // The index is taken modulo Length, so every entry of each colour table can be
            // chosen; with 6 entries and inSystem + inEntity = 13, 13 % 6 = 1 picks the second
            // colour.
            GameState.stationFloorDarkColourOverride = Constant.STATION_FLOOR_DARK_COLOURS[(GameState.inSystem + GameState.inEntity) % Constant.STATION_FLOOR_DARK_COLOURS.Length];
            GameState.stationFloorLightColourOverride = Constant.STATION_FLOOR_LIGHT_COLOURS[(GameState.inSystem + GameState.inEntity) % Constant.STATION_FLOOR_LIGHT_COLOURS.Length];

            // Clear buffers
            Graphics3DUtil.ClearBuffers();

            // Work out node angles to camera
            int loopIndex = 0;
            // The projection stores angleToNode, drawX and drawY on each node itself; the face and
            // line passes below read those stored values.
            foreach (Node3D node in GameState.currentMap.nodes)
            {
                if (node != null)
                {
                    // The angle is the camera's yaw plus the bearing from the camera to the node,
                    // converted to degrees. A node straight ahead on the z axis with yaw 0 gives
                    // atan2(0, positive) = 0 degrees.
                    node.angleToNode = GameState.cam3DAY + Math.Atan2(GameState.cam3DX - node.x, node.z - GameState.cam3DZ) * (180 / Math.PI);

                    // The sine of that angle drives both the horizontal position and a slight
                    // scale, so nodes to the side shift across the screen and their heights change
                    // a little.
                    double sin = Math.Sin((node.angleToNode) * (Math.PI / 180));
                    double scale = 1 - ((sin) * 0.1d);
                    // drawX moves up to 150 columns from centre. At an angle of 90 the node lands
                    // 150 columns left of centre, at 0 it is in the centre, and at -90 it is 150
                    // columns right.
                    node.drawX = (int)(Graphics3DUtil.midScreenX - sin * 150);

                    // Height falls with the log of the ground distance. At distance 1 the base is
                    // 45 and at distance 10 it is 20. From about 63 units onward it reaches zero,
                    // and the scale (0.9 to 1.1) then multiplies it.
                    node.drawY = scale * (45 - 25 * Math.Log10(Math.Sqrt((GameState.cam3DX - node.x) * (GameState.cam3DX - node.x) + (GameState.cam3DZ - node.z) * (GameState.cam3DZ - node.z))));

                    // Far nodes would give negative heights, so drawY is clamped to 0 and they
                    // collapse onto the horizon line.
                    if (node.drawY < 0) 
                    {
                        node.drawY = 0;
                    }
                }

                // The counter includes null slots and is checked after each slot is handled, so
                // only the first lastNode slots are projected, and at least the first slot always
                // is.
                loopIndex++;
                if (loopIndex >= GameState.currentMap.lastNode)
                {
                    break;
                }
            }


            // Draw faces
            loopIndex = 0;
            // Faces join two nodes and are added to the depth buffer; none are drawn yet. The
            // counter limits the pass to the first lastFace slots, in the same way as the node
            // pass.
            foreach (Face3D face in GameState.currentMap.faces)
            {
                if (face != null)
                {
                    Node3D nodeLeft = GameState.currentMap.nodes[face.nodeIndexA];
                    Node3D nodeRight = GameState.currentMap.nodes[face.nodeIndexB];

                    // Only faces whose first node projects left of their second are kept. A face
                    // seen from the other side, or edge-on with equal x, is skipped.
                    if (nodeLeft.drawX < nodeRight.drawX)
                    {
                        double leftAnglePre = nodeLeft.angleToNode;
                        double rightAnglePre = nodeRight.angleToNode;
                    
                        // The two angles are brought within 180 degrees of each other before
                        // averaging, so the average points between them. For example, 10 and 350
                        // become 370 and 350, giving 360 instead of 180.
                        if (leftAnglePre < rightAnglePre - 180) 
                        {
                            leftAnglePre += 360;
                        }
                        if (rightAnglePre < leftAnglePre - 180) 
                        {
                            rightAnglePre += 360;
                        }

                        // The averaged angle goes through ProgramUtil.WrapValue before the
                        // visibility test.
                        double midAngle = ProgramUtil.WrapValue((leftAnglePre + rightAnglePre) / 2);

                        // A face is kept when its mid angle is within 120 degrees of straight
                        // ahead. The test accepts values around 0 and values around 360.
                        if ((midAngle < 120 && midAngle > -120) || (midAngle < 360 + 120 && midAngle > 360 - 120))
                        {
                            // The face spans from the left node's projected top to the right
                            // node's projected bottom, and its vertical offset from the camera
                            // height is passed in as the last argument. The texture's buffer type
                            // comes from Resource.textures.
                            Graphics3DUtil.AddFaceToDepthBuffer(Resource.textures[face.textureIndex].bufferType, face.textureIndex, nodeLeft.drawX, (int)(Graphics3DUtil.midScreenY - nodeLeft.drawY * 2), nodeRight.drawX, (int)(Graphics3DUtil.midScreenY + nodeRight.drawY * 2), (int)((nodeLeft.y - GameState.cam3DY) * 2));
                        }
                    }
                }

                loopIndex++;
                if (loopIndex >= GameState.currentMap.lastFace)
                {
                    break;
                }
            }


            // Bits to draw on top of the faces
            Graphics3DUtil.DrawCeilingsAndFloors();


            // Outline lines are drawn only on maps without a ceiling. They go into the buffer
            // after ceilings and floors but before the walls.
            if (!GameState.currentMap.drawCeiling)
            {
                // Draw lines
                loopIndex = 0;
                foreach (Line3D line in GameState.currentMap.lines)
                {
                    if (line != null)
                    {
                        Node3D nodeLeft = GameState.currentMap.nodes[line.nodeIndexA];
                        Node3D nodeRight = GameState.currentMap.nodes[line.nodeIndexB];

                        double leftAnglePre = nodeLeft.angleToNode;
                        double rightAnglePre = nodeRight.angleToNode;
                       
                        if (leftAnglePre < rightAnglePre - 180) 
                        {
                            leftAnglePre += 360;
                        }
                        if (rightAnglePre < leftAnglePre - 180) 
                        {
                            rightAnglePre += 360;
                        }

                        double midAngle = ProgramUtil.WrapValue((leftAnglePre + rightAnglePre) / 2);

                        // Lines use a narrower test than faces: their mid angle must be within 60
                        // degrees of straight ahead.
                        if ((midAngle < 60 && midAngle > -60) || (midAngle < 360 + 60 && midAngle > 360 - 60))
                        {
                            // A line is drawn when at least one end lands within 80 columns of the
                            // visible width, so lines crossing the screen from off-screen still
                            // appear.
                            if ((nodeLeft.drawX >= -80 && nodeLeft.drawX < Graphics3DUtil.screenWidth + 80) || (nodeRight.drawX >= -80 && nodeRight.drawX < Graphics3DUtil.screenWidth + 80))
                            {
                                double leftYOffset;
                                double rightYOffset;
                                // A top line is lifted by the node's y and any other line is
                                // lowered by it, so the same nodes can outline both an upper edge
                                // and a lower edge.
                                if (line.top)
                                {
                                    leftYOffset = nodeLeft.y;
                                    rightYOffset = nodeRight.y;
                                }
                                else
                                {
                                    leftYOffset = -nodeLeft.y;
                                    rightYOffset = -nodeRight.y;
                                }

                                // Three passes offset by one column lay a light line between two
                                // dark ones, the light one drawn last so the dark ones do not
                                // cover it.
                                Graphics3DUtil.DrawLine(line.darkColour, nodeLeft.drawX - 1, (int)(Graphics3DUtil.midScreenY - (nodeLeft.drawY + leftYOffset - GameState.cam3DY) * 2), 
                                                                nodeRight.drawX - 1, (int)(Graphics3DUtil.midScreenY - (nodeRight.drawY + rightYOffset - GameState.cam3DY) * 2));

                                Graphics3DUtil.DrawLine(line.darkColour, nodeLeft.drawX + 1, (int)(Graphics3DUtil.midScreenY - (nodeLeft.drawY + leftYOffset - GameState.cam3DY) * 2), 
                                                                nodeRight.drawX + 1, (int)(Graphics3DUtil.midScreenY - (nodeRight.drawY + rightYOffset - GameState.cam3DY) * 2));

                                Graphics3DUtil.DrawLine(line.lightColour, nodeLeft.drawX, (int)(Graphics3DUtil.midScreenY - (nodeLeft.drawY + leftYOffset - GameState.cam3DY) * 2), 
                                                                nodeRight.drawX, (int)(Graphics3DUtil.midScreenY - (nodeRight.drawY + rightYOffset - GameState.cam3DY) * 2));
                            }
                        }
                    }

                    // The line pass is limited to the first lastLine slots, with the same
                    // after-the-slot check as the other passes.
                    loopIndex++;
                    if (loopIndex >= GameState.currentMap.lastLine)
                    {
                        break;
                    }
                }
            }


            // Draw walls
            Graphics3DUtil.DrawWalls();


            // Draw buffer to screen
            Graphics3DUtil.DrawScreenBuffer(0, 0);
        }

        /// <summary>
        /// Draws the shared buy and sell panel titled with the given text. It shows six rows of
        /// GameState.currentMenu around menuChoice, scrolling and wrapping past either end, with
        /// the held amount, buy price and sell price for each row. When currentMenu is null, only
        /// the frame, headers, column dividers and help lines are drawn.
        /// </summary>
        private static void DrawShop(string title)
        {
            GeneralDrawUtil.DrawBox(GameState.neutralInterfaceColour, ProgramState.midScreenX - 40, ProgramState.midScreenY - 10, ProgramState.midScreenX + 20, ProgramState.midScreenY + 12);
            GeneralDrawUtil.DrawText(title, ProgramState.midScreenX - 39, ProgramState.midScreenY - 9);

            string chitsText = ProgramState.text.GetText("chits") + ": ¢" + GameState.chits.ToString();
            // The balance is right-aligned to end at midScreenX + 18, the same right edge used by
            // the sell column.
            GeneralDrawUtil.DrawColouredText(chitsText, 4, ProgramState.midScreenX + 18 - chitsText.Length, ProgramState.midScreenY - 9);
            GeneralDrawUtil.DrawRightText(ProgramState.text.GetText("you"), ProgramState.midScreenX + 7, ProgramState.midScreenY - 7);
            GeneralDrawUtil.DrawRightText(ProgramState.text.GetText("buy"), ProgramState.midScreenX + 12, ProgramState.midScreenY - 7);
            GeneralDrawUtil.DrawRightText(ProgramState.text.GetText("sell"), ProgramState.midScreenX + 18, ProgramState.midScreenY - 7);


            // With no menu loaded, the rows, pointer and item picture are skipped.
            if (GameState.currentMenu != null)
            {
                // Rows run from two above the choice to three below it. Each row is 2 screen rows
                // high, and the chosen row (i = 0) sits at midScreenY - 2, next to the pointer.
                for (int i = -2; i <= 3; i++)
                {
                    // Menu item
                    int loopIndex = GameState.menuChoice + i;
                    // Each wrap adds or subtracts the row count once. For example, with 5 rows and
                    // menuChoice 0, i = -2 maps to 3 and i = -1 maps to 4. The menu needs at least
                    // three rows, because one adjustment cannot bring a smaller menu back into
                    // range.
                    if (loopIndex < 0) loopIndex += GameState.currentMenu.GetLength(0);
                    if (loopIndex >= GameState.currentMenu.GetLength(0)) loopIndex -= GameState.currentMenu.GetLength(0);
                    GeneralDrawUtil.DrawText(ProgramState.text.GetResourceName((byte)GameState.currentMenu[loopIndex, 0]), ProgramState.midScreenX - 19, ProgramState.midScreenY - 2 + i * 2);
                    
                    // Lines between
                    if (i > -2) GeneralDrawUtil.DrawLine(15, ProgramState.midScreenX - 20, ProgramState.midScreenY - 3 + i * 2, ProgramState.midScreenX + 18, ProgramState.midScreenY - 3 + i * 2);
                    
                    // Amount
                    int amount = InventoryUtil.GetAmount(GameState.inventory, (byte)GameState.currentMenu[loopIndex, 0]);
                    // A held amount above zero is drawn in colour 4 and zero in colour 15. After
                    // it, a buy price of -1 or lower hides the buy column for that row, while the
                    // sell price in column 2 is always shown.
                    GeneralDrawUtil.DrawColouredText("x" + amount.ToString(), amount > 0 ? (short)4 : (short)15, ProgramState.midScreenX + 2, ProgramState.midScreenY - 2 + i * 2);

                    // Buy price
                    if (GameState.currentMenu[loopIndex, 1] > -1) GeneralDrawUtil.DrawRightText("¢" + GameState.currentMenu[loopIndex, 1].ToString(), ProgramState.midScreenX + 12, ProgramState.midScreenY - 2 + i * 2);
                    
                    // Sell price
                    GeneralDrawUtil.DrawRightText("¢" + GameState.currentMenu[loopIndex, 2].ToString(), ProgramState.midScreenX + 18, ProgramState.midScreenY - 2 + i * 2);
                }

                // Pointer
                GeneralDrawUtil.DrawCharacter(4, '→', ProgramState.midScreenX - 20, ProgramState.midScreenY - 2);

                // Image background
                GeneralDrawUtil.DrawBox(0, ProgramState.midScreenX - 39, ProgramState.midScreenY - 5, ProgramState.midScreenX - 21, ProgramState.midScreenY + 3);

                // Image
                ImageDrawUtil.DrawImage(Resource.items[GameState.currentMenu[GameState.menuChoice, 0]], ProgramState.midScreenX - 38, ProgramState.midScreenY - 4);
            }

            // The three vertical dividers, at +1, +8 and +13, separate the amount, buy and sell
            // columns. They are drawn even when no menu is loaded.
            GeneralDrawUtil.DrawLine(15, ProgramState.midScreenX + 1, ProgramState.midScreenY - 7, ProgramState.midScreenX + 1, ProgramState.midScreenY + 4);
            GeneralDrawUtil.DrawLine(15, ProgramState.midScreenX + 8, ProgramState.midScreenY - 7, ProgramState.midScreenX + 8, ProgramState.midScreenY + 4);
            GeneralDrawUtil.DrawLine(15, ProgramState.midScreenX + 13, ProgramState.midScreenY - 7, ProgramState.midScreenX + 13, ProgramState.midScreenY + 4);

            // The sell help text is right-aligned to the same +18 edge, using its own length.
            GeneralDrawUtil.DrawColouredText(ProgramState.text.GetText("buyHelp"), 4, ProgramState.midScreenX - 19, ProgramState.midScreenY + 6);
            GeneralDrawUtil.DrawColouredText(ProgramState.text.GetText("sellHelp"), 4, ProgramState.midScreenX + 18 - ProgramState.text.GetText("sellHelp").Length, ProgramState.midScreenY + 6);
            GeneralDrawUtil.DrawLine(15, ProgramState.midScreenX - 39, ProgramState.midScreenY + 8, ProgramState.midScreenX + 18, ProgramState.midScreenY + 8);
            GeneralDrawUtil.DrawRightText(ProgramState.text.GetText("leave"), ProgramState.midScreenX + 18, ProgramState.midScreenY + 10, 'l');
        }

        /// <summary>
        /// Draws the controls shared by every station room: the bottom-left and bottom-right boxes,
        /// the incoming transmission alert, and any pending message or warning.
        /// </summary>
        private static void DrawGeneralUi()
        {
            // Left bottom
            GeneralDrawUtil.DrawBox(GameState.neutralInterfaceColour, 0, ProgramState.screenHeight - 4, 16, ProgramState.screenHeight);
            // The music option is listed only when ProgramUtil.isWindows is true; quit is always
            // listed.
            if (ProgramUtil.isWindows) GeneralDrawUtil.DrawText(ProgramState.text.GetText("music"), 1, ProgramState.screenHeight - 3, 'm');
            GeneralDrawUtil.DrawText(ProgramState.text.GetText("quit"), 1, ProgramState.screenHeight - 2, 'q');

            // Right bottom
            GeneralDrawUtil.DrawBox(GameState.neutralInterfaceColour, ProgramState.screenWidth - 16, ProgramState.screenHeight - 8, ProgramState.screenWidth, ProgramState.screenHeight);
            GeneralDrawUtil.DrawText(ProgramState.text.GetText("log"), ProgramState.screenWidth - 15, ProgramState.screenHeight - 7, '`');
            // While flashTransmission is set, a mark is added after the transmissions label. The
            // alert below uses the same flag to switch between its two texts, so both appear to
            // blink together.
            GeneralDrawUtil.DrawText(ProgramState.text.GetText("transmissions") + (GameState.flashTransmission ? "‼" : ""), ProgramState.screenWidth - 15, ProgramState.screenHeight - 6, 'r');
            // The walk hint appears only in room 5, even though unlisted room numbers also show
            // the station view. After it, the alert is shown only when a last transmission exists
            // and is unseen; the && stops the seen check from running when there is none.
            if (GameState.room == 5) GeneralDrawUtil.DrawText(ProgramState.text.GetText("walk"), ProgramState.screenWidth - 15, ProgramState.screenHeight - 2);

            // Right new transmission alert
            if (GameState.GetLastTransmission() != null && GameState.GetLastTransmission().seen == false) GeneralDrawUtil.DrawButton(GameState.flashTransmission ? ProgramState.text.GetText("incomingTransmission") : ProgramState.text.GetText("incomingTransmissionBlank"), GameState.actionInterfaceColour, ProgramState.midScreenX - 13, -1, 2, 'r');

            // Message and warning
            if (ProgramState.message != null) GeneralDrawUtil.DrawButton(ProgramState.message, 9, 18, ProgramState.screenHeight - 8);
            // The message and the warning use the same position, and the warning is drawn second,
            // so it covers the message when both are set.
            if (ProgramState.warning != null) GeneralDrawUtil.DrawButton(ProgramState.warning, 4, 18, ProgramState.screenHeight - 8);
        }
    }
}
