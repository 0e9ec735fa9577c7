/*
 * Runs one frame of station logic. It first works out whether the current system counts as a
 * pirate port, lets R toggle the transmissions panel, then dispatches on GameState.room. The
 * promenade handler turns the station ring and opens a room only when the ring angle lies in that
 * room's arc; otherwise it stores the arc as a target, and a timed step turns toward it. Leaving
 * with L goes to room 5, handled by the promenade, from every room except the three minigames,
 * which return to the bar. The shop rooms and the bar share HandleShop, which buys and sells rows
 * of GameState.currentMenu.
 */
using Startron.MazeBase;
using Startron.RockBlaster;
using Startron.Spacejack;
using System;

namespace Startron
{
    class StationProcessing
    {
        /// <summary>
        /// Recomputed at the start of each Process call and read by the handlers later in that same
        /// call.
        /// </summary>
        static bool isPiratePort;
        /// <summary>
        /// Millisecond time of the last auto-turn step. Steps happen at most once per 50 ms,
        /// however fast frames run.
        /// </summary>
        static long lastMoveTime;

        /// <summary>
        /// One generator, created in the static constructor and shared by all bar patron chats.
        /// </summary>
        static readonly Random random;

        static StationProcessing()
        {
            random = new Random();
        }

        public static void Process(Input input, Beeper beeper)
        {
            System currentSystem = GameUtil.GetCurrentSystem();
            Entity currentEntity = GameUtil.GetCurrentEntity(currentSystem);

            // True only when exactly one of n, s, e and w is above -1, the other three equal -1,
            // and the system type is 1, 3 or 7. For example, n = 4, s = e = w = -1 and type 3
            // gives true; setting e = 2 as well makes it false.
            isPiratePort = ((currentSystem.n > -1 && currentSystem.s == -1 && currentSystem.e == -1 && currentSystem.w == -1) ||
                (currentSystem.n == -1 && currentSystem.s > -1 && currentSystem.e == -1 && currentSystem.w == -1) ||
                (currentSystem.n == -1 && currentSystem.s == -1 && currentSystem.e > -1 && currentSystem.w == -1) ||
                (currentSystem.n == -1 && currentSystem.s == -1 && currentSystem.e == -1 && currentSystem.w > -1)) &&
                (currentSystem.type == 1 || currentSystem.type == 3 || currentSystem.type == 7);

            // R toggles the panel in every room. A black hole in the current system only adds a
            // warning, whose text depends on whether addon 7 is owned; the toggle happens either
            // way.
            if (input.rKey)
            {
                if (GameUtil.SystemHasBlackHole(GameState.systems[GameState.inSystem]))
                {
                    if (AttributeUtil.Contains(GameState.addons, 7))
                    {
                        GameUtil.SetWarning(ProgramState.text.GetText("blackHoleNeutralised"));
                    }
                    else
                    {
                        GameUtil.SetWarning(ProgramState.text.GetText("blackHoleInterference"));
                    }
                }
                GameState.transmissionsOpen = !GameState.transmissionsOpen;
            }

            // Rooms 2 and 5, and any value not listed, go to the promenade handler. The minigame
            // cases run their processors even while the captain's log is open.
            switch (GameState.room)
            {
                default: HandlePromenade(input, currentEntity); break;
                case 0: HandleDatabase(input); break;
                case 1: HandleBar(input, beeper, currentEntity); break;
                case 3: HandlePartsShop(input, currentEntity); break;
                case 8: HandlePirateShop(input, currentEntity); break;
                case 4: HandleAddonShop(input); break;
                case 6: HandleScrapYard(input, currentEntity); break;
                case 10: HandleBank(input, currentEntity); break;
                // The minigame still processes this frame's input before L is checked. Leaving
                // resets menuChoice and returns to the bar, not the promenade.
                case 7:
                    RockBlasterProcessing.Process(input);
                    if (input.lKey)
                    {
                        GameState.menuChoice = 0;
                        GameState.room = 1;
                    }
                    break;
                // Leaving the maze sets the 3D view back to full screen size, replacing the 80 by
                // 36 view the bar set on entry. It also resets ambient light to 0 and camera
                // height to 5 for the station view.
                case 11:
                    MazeBaseProcessing.Process(input, beeper);
                    if (input.lKey)
                    {
                        GameState.menuChoice = 0;
                        GameState.room = 1;
                        Graphics3DUtil.ambientLight = 0;
                        Graphics3DUtil.SetUp(ProgramState.screenWidth, ProgramState.screenHeight);
                        GameState.cam3DY = 5d;
                    }
                    break;
                case 9:
                    SpacejackProcessing.Process(input);
                    if (input.lKey)
                    {
                        GameState.menuChoice = 0;
                        GameState.room = 1;
                    }
                    break;
                case 12: HandleAdministration(input); break;
            }
        }

        /// <summary>
        /// Each room key works only when stationTorusAngle lies inside that room's arc. Otherwise
        /// the key stores the arc in target3DAngleFrom/To, and the timed step below keeps turning
        /// until the angle lands inside. Entering a room sets both targets to -1, which stops the
        /// auto-turn.
        /// </summary>
        private static void HandlePromenade(Input input, Entity inEntity)
        {
            // Keys are ignored while the log is open, but the auto-turn and camera update below
            // still run.
            if (!GameState.captainsLogOpen)
            {
                // Manual turning moves 0.5 degrees for each frame the key flag is set.
                if (input.upKey) { GameState.stationTorusAngle += 0.5; }
                if (input.downKey) { GameState.stationTorusAngle -= 0.5; }

                // The database door has three arcs: 0–20, 160–200 and 340–360. A miss targets only
                // 0–20. Entering resets the page and clears currentMenu.
                if (input.dKey)
                {
                    bool nearDoor = false;

                    if (GameState.stationTorusAngle >= 0 && GameState.stationTorusAngle <= 20) { nearDoor = true; }
                    else if (GameState.stationTorusAngle >= 160 && GameState.stationTorusAngle <= 200) { nearDoor = true; }
                    else if (GameState.stationTorusAngle >= 340 && GameState.stationTorusAngle <= 360) { nearDoor = true; }

                    if (nearDoor)
                    {
                        GameState.target3DAngleFrom = GameState.target3DAngleTo = -1;
                        GameState.room = 0;
                        GameState.currentMenu = null;
                        GameState.page = 0;
                    }
                    else { GameState.target3DAngleFrom = 0; GameState.target3DAngleTo = 20; }
                }

                // L in the dock arc 238–270 departs only when no fine is owed or this is a pirate
                // port. With a fine pending it sends the player to administration (room 12), where
                // paying also departs.
                if (input.lKey)
                {
                    if (GameState.stationTorusAngle >= 238 && GameState.stationTorusAngle <= 270)
                    {
                        if (GameState.fine == 0 || isPiratePort)
                        {
                            GameState.room = 5;
                            GameState.target3DAngleFrom = GameState.target3DAngleTo = -1;
                            GameUtil.Transition(GameState.location, 0);
                        }
                        else { GameState.room = 12; }
                    }
                    else { GameState.target3DAngleFrom = 238; GameState.target3DAngleTo = 270; }
                }

                // A and P share the arc 12–42, and inEntity parity picks the shop. Even with A
                // opens the addon shop (room 4, no currentMenu, since it reads ADDONS_MENU). Odd
                // with P opens the parts shop (room 3). The wrong key for the parity clears the
                // target but enters nothing.
                if (input.aKey || input.pKey)
                {
                    if (GameState.stationTorusAngle >= 12 && GameState.stationTorusAngle <= 42)
                    {
                        GameState.target3DAngleFrom = GameState.target3DAngleTo = -1;

                        if (GameState.inEntity % 2 == 0 && input.aKey)
                        {
                            GameState.currentMenu = null;
                            GameState.room = 4;
                        }
                        else if (GameState.inEntity % 2 == 1 && input.pKey)
                        {
                            GameState.room = 3;
                            GameState.currentMenu = GameUtil.GetCurrentMenuFromRoom(GameState.room);
                        }
                    }
                    else { GameState.target3DAngleFrom = 12; GameState.target3DAngleTo = 42; }
                }

                // C inside 102–132 opens the scrap yard and loads its menu, so HandleShop has rows
                // to trade.
                if (input.cKey)
                {
                    if (GameState.stationTorusAngle >= 102 && GameState.stationTorusAngle <= 132)
                    {
                        GameState.target3DAngleFrom = GameState.target3DAngleTo = -1;
                        GameState.room = 6;
                        GameState.currentMenu = GameUtil.GetCurrentMenuFromRoom(GameState.room);
                    }
                    else { GameState.target3DAngleFrom = 102; GameState.target3DAngleTo = 132; }
                }

                // B inside 282–312 opens the bar and loads its menu the same way, because the bar
                // also calls HandleShop.
                if (input.bKey)
                {
                    if (GameState.stationTorusAngle >= 282 && GameState.stationTorusAngle <= 312)
                    {
                        GameState.target3DAngleFrom = GameState.target3DAngleTo = -1;
                        GameState.room = 1;
                        GameState.currentMenu = GameUtil.GetCurrentMenuFromRoom(GameState.room);
                    }
                    else { GameState.target3DAngleFrom = 282; GameState.target3DAngleTo = 312; }
                }

                // K inside 60–90 opens the bank, which needs no menu.
                if (input.kKey)
                {
                    if (GameState.stationTorusAngle >= 60 && GameState.stationTorusAngle <= 90)
                    {
                        GameState.target3DAngleFrom = GameState.target3DAngleTo = -1;
                        GameState.room = 10;
                    }
                    else { GameState.target3DAngleFrom = 60; GameState.target3DAngleTo = 90; }
                }

                // T works at a pirate port with no arc check. The first use adds collectible 253
                // and sets a headline naming this entity, and the Contains check keeps it from
                // being added twice. Every use opens the pirate shop (room 8).
                if (input.tKey && isPiratePort)
                {
                    if (!AttributeUtil.Contains(GameState.collectibles, 253))
                    {
                        AttributeUtil.Add(GameState.collectibles, 253);
                        GameUtil.SetMessage(ProgramState.text.GetText("collectedCollectible") + ProgramState.text.GetTileName(253));
                        GameState.headline = ProgramState.text.GetText("eventCollectible") + inEntity.name;
                    }

                    GameState.target3DAngleFrom = GameState.target3DAngleTo = -1;

                    GameState.room = 8;
                    GameState.currentMenu = GameUtil.GetCurrentMenuFromRoom(GameState.room);
                }
            }

            // At most every 50 ms, a set target either clears, once the angle is inside its arc,
            // or adds 8 degrees. Turning only increases the angle: from 100 toward 102–132, one
            // step reaches 108 and the next interval clears the target. Every target arc spans at
            // least 20 degrees, more than one step, so a step starting just below an arc cannot
            // jump past it.
            long time = ProgramUtil.GetMillis();

            if (time >= lastMoveTime + 50L)
            {
                if (GameState.target3DAngleFrom >= 0 && GameState.target3DAngleTo >= 0)
                {
                    if (GameState.stationTorusAngle >= GameState.target3DAngleFrom && GameState.stationTorusAngle <= GameState.target3DAngleTo)
                    {
                        GameState.target3DAngleFrom = GameState.target3DAngleTo = -1;
                    }
                    else if (GameState.stationTorusAngle < GameState.target3DAngleFrom || GameState.stationTorusAngle > GameState.target3DAngleTo)
                    {
                        GameState.stationTorusAngle += 8d;
                    }
                }
                // Updated every interval even with no target, so a new target can wait up to 50 ms
                // for its first step.
                lastMoveTime = time;
            }

            GameState.stationTorusAngle = ProgramUtil.WrapValue(GameState.stationTorusAngle);

            // The camera circles at radius 20, 15 degrees behind the ring angle;
            // 0.017453292519943295 is pi/180, converting degrees to radians. For example, angle 15
            // gives cos 0 = 1 and sin 0 = 0, so cam3DX = -20 and cam3DZ = 0.
            GameState.cam3DAY = GameState.stationTorusAngle;
            GameState.cam3DX = 20d * -Math.Cos((GameState.stationTorusAngle +
                -15d) * 0.017453292519943295);
            GameState.cam3DZ = 20d * Math.Sin((GameState.stationTorusAngle + -15d) * 0.017453292519943295);
        }

        private static void HandleAddonShop(Input input)
        {
            if (!GameState.captainsLogOpen)
            {
                // ADDONS_MENU rows hold an addon id in column 0 and a price in column 1. Up and
                // down wrap: with 5 rows, up at 0 goes to 4 and down at 4 goes to 0.
                if (input.upKey)
                {
                    if (GameState.menuChoice <= 0) { GameState.menuChoice = (byte)(Constant.ADDONS_MENU.GetLength(0) - 1); }
                    else { GameState.menuChoice--; }
                }
                else if (input.downKey)
                {
                    if (GameState.menuChoice >= (byte)(Constant.ADDONS_MENU.GetLength(0) - 1)) { GameState.menuChoice = 0; }
                    else { GameState.menuChoice++; }
                }
                else if (input.enterKey || input.spaceKey)
                {
                    // Ids 3, 5 and 4 are not stored in addons; each sets engineColour to 12, 10 or
                    // 9. Buying one replaces the current colour, and "already purchased" means
                    // that colour is already in use.
                    if (Constant.ADDONS_MENU[GameState.menuChoice, 0] == 3 ||
                        Constant.ADDONS_MENU[GameState.menuChoice, 0] == 5 ||
                        Constant.ADDONS_MENU[GameState.menuChoice, 0] == 4)
                    {
                        if ((Constant.ADDONS_MENU[GameState.menuChoice, 0] == 3 && GameState.engineColour == 12)
                        || (Constant.ADDONS_MENU[GameState.menuChoice, 0] == 5 && GameState.engineColour == 10)
                        || (Constant.ADDONS_MENU[GameState.menuChoice, 0] == 4 && GameState.engineColour == 9))
                        {
                            GameUtil.SetWarning(ProgramState.text.GetText("alreadyPurchased"));
                        }
                        else
                        {
                            // buildUnlimited skips only the funds check; the price is still
                            // subtracted.
                            if (GameState.chits >= Constant.ADDONS_MENU[GameState.menuChoice, 1] || GameState.buildUnlimited)
                            {
                                switch (Constant.ADDONS_MENU[GameState.menuChoice, 0])
                                {
                                    case 3: GameState.engineColour = 12; break;
                                    case 5: GameState.engineColour = 10; break;
                                    case 4: GameState.engineColour = 9; break;
                                }

                                GameState.chits -= Constant.ADDONS_MENU[GameState.menuChoice, 1];
                            }
                            else
                            {
                                GameUtil.SetWarning(ProgramState.text.GetText("noFunds"));
                            }
                        }
                    }
                    else if (AttributeUtil.Contains(GameState.addons, (byte)Constant.ADDONS_MENU[GameState.menuChoice, 0]))
                    {
                        GameUtil.SetWarning(ProgramState.text.GetText("alreadyPurchased"));
                    }
                    else
                    {
                        // Any other id is a one-time purchase stored in addons. Ownership is
                        // checked before funds, so an owned addon is not charged again.
                        if (GameState.chits >= Constant.ADDONS_MENU[GameState.menuChoice, 1] || GameState.buildUnlimited)
                        {
                            GameState.chits -= Constant.ADDONS_MENU[GameState.menuChoice, 1];
                            AttributeUtil.Add(GameState.addons, (byte)Constant.ADDONS_MENU[GameState.menuChoice, 0]);
                        }
                        else
                        {
                            GameUtil.SetWarning(ProgramState.text.GetText("noFunds"));
                        }
                    }
                }

                if (input.lKey)
                {
                    GameState.menuChoice = 0;
                    GameState.room = 5;
                }
            }
        }

        private static void HandleDatabase(Input input)
        {
            if (!GameState.captainsLogOpen)
            {
                // Pages clamp at 0 and at the last row of whichever database the port type
                // selects; there is no wrap-around.
                if (input.leftKey)
                {
                    if (GameState.page > 0) { GameState.page--; }
                }
                else if (input.rightKey)
                {
                    if (isPiratePort)
                    {
                        if (GameState.page < ProgramState.text.pirateDatabase.GetLength(0) - 1) { GameState.page++; }
                    }
                    else
                    {
                        if (GameState.page < ProgramState.text.database.GetLength(0) - 1) { GameState.page++; }
                    }
                }

                if (input.lKey)
                {
                    GameState.menuChoice = 0;
                    GameState.room = 5;

                    // Leaving a pirate port's database at storyPoint 7 sends the energy signature
                    // transmission and moves the story to 8, so this happens once.
                    if (isPiratePort && GameState.storyPoint == 7)
                    {
                        GameUtil.SendTransmission(0, GameState.grogSystem, ProgramState.text.GetText("grogEnergySignature"));
                        GameState.storyPoint++;
                    }
                }
            }

            // The camera is recomputed as on the promenade, even while the log is open. The angle
            // does not change here, so the view stays where the player entered.
            GameState.stationTorusAngle = ProgramUtil.WrapValue(GameState.stationTorusAngle);

            GameState.cam3DAY = GameState.stationTorusAngle;
            GameState.cam3DX = 20d * -Math.Cos((GameState.stationTorusAngle +
                -15d) * 0.017453292519943295);
            GameState.cam3DZ = 20d * Math.Sin((GameState.stationTorusAngle + -15d) * 0.017453292519943295);
        }

        /// <summary>
        /// The bar has two modes. With no conversation open, keys start minigames, patron chat, job
        /// offers and shop trades. With one open, only hand-in (H) and close (L) apply. Every path
        /// here that closes a conversation sets jobIndex to -1, so H does nothing for a patron
        /// chat.
        /// </summary>
        private static void HandleBar(Input input, Beeper beeper, Entity inEntity)
        {
            if (!GameState.captainsLogOpen)
            {
                if (GameState.conversation == null)
                {
                    if (input.aKey)
                    {
                        beeper.BeepMessage();

                        // A's minigame depends on inEntity modulo 3. A result of 0 opens room 7,
                        // and 1 opens the maze (room 11) with an 80 by 36 3D view and a reset
                        // camera. A result of 2 only beeps.
                        if (GameState.inEntity % 3 == 0)
                        {
                            GameState.room = 7;
                        }

                        if (GameState.inEntity % 3 == 1)
                        {
                            Graphics3DUtil.SetUp(80, 36);
                            GameState.cam3DAY = 0f;
                            GameState.cam3DY = 0f;
                            GameState.room = 11;
                            MazeBaseGameState.state = 0;
                        }
                    }

                    if (input.tKey)
                    {
                        beeper.BeepMessage();

                        int line = random.Next(25);
                        byte speaker = (byte)random.Next(16);

                        if (line == 0) { speaker = 4; }

                        GameState.conversation = new Transmission(speaker, -1, -1, -1, -1, ProgramState.text.GetText("patronConversation" + line.ToString()));
                    }

                    if (input.pKey)
                    {
                        beeper.BeepMessage();
                        MiniGameUtil.ResetSpacejack();
                        GameState.room = 9;
                    }

                    if (input.oKey)
                    {
                        beeper.BeepMessage();

                        // The offered job stays the same at a station until one is handed in. For
                        // example, with 6 rows, inSystem 2, inEntity 3 and varC 0, the index is 5;
                        // after a hand-in raises varC to 1, the next offer is row 0.
                        int index = (GameState.inSystem + GameState.inEntity + inEntity.varC) % Constant.WORK_OPTIONS.GetLength(0);
                        // WORK_OPTIONS columns are resource, amount, a character for
                        // GetRandomFrame, reward in chits, and type. Type 1 selects tourism text,
                        // type 2 production, and any other value science.
                        byte resource = (byte)Constant.WORK_OPTIONS[index, 0];
                        short amount = Constant.WORK_OPTIONS[index, 1];
                        byte character = (byte)Constant.WORK_OPTIONS[index, 2];
                        short reward = Constant.WORK_OPTIONS[index, 3];
                        byte type = (byte)Constant.WORK_OPTIONS[index, 4];
                        byte frame = GameUtil.GetRandomFrame(character);

                        string text = "";
                        switch (type)
                        {
                            case 1: text = ProgramState.text.GetText("workTourism"); break;
                            case 2: text = ProgramState.text.GetText("workProduction"); break;
                            default: text = ProgramState.text.GetText("workScience"); break;
                        }

                        text = text.Replace("{amount}", amount.ToString()).Replace("{resource}", ProgramState.text.GetResourceName(resource)).Replace("{reward}", reward.ToString());

                        // Stored so that H reads the same row after the conversation opens.
                        GameState.jobIndex = index;
                        GameState.conversation = new Transmission(frame, -1, -1, -1, -1, text);
                    }

                    // The bar trades through HandleShop using the menu loaded on entry from the
                    // promenade.
                    HandleShop(input, inEntity);

                    if (input.lKey) { GameState.menuChoice = 0; GameState.room = 5; }
                }
                else
                {
                    // Hand-in needs at least the job amount of the resource. On success it takes
                    // that amount, pays column 3 in chits, raises the entity's rating for the job
                    // type by 50, and increments varC so the next offer moves on.
                    if (GameState.jobIndex > -1 && input.hKey)
                    {
                        byte resource = (byte)Constant.WORK_OPTIONS[GameState.jobIndex, 0];
                        short amount = Constant.WORK_OPTIONS[GameState.jobIndex, 1];

                        if (InventoryUtil.GetAmount(GameState.inventory, resource) >= amount)
                        {
                            beeper.BeepAcknowledge();
                            InventoryUtil.Take(GameState.inventory, resource, amount);
                            GameState.chits += Constant.WORK_OPTIONS[GameState.jobIndex, 3];
                            byte type = (byte)Constant.WORK_OPTIONS[GameState.jobIndex, 4];
                            GameUtil.ModifyEntityRating(inEntity, type, 50);
                            inEntity.varC++;
                            GameUtil.SetMessage(ProgramState.text.GetText("gained") + Constant.WORK_OPTIONS[GameState.jobIndex, 3].ToString());
                            GameState.jobIndex = -1;
                            GameState.conversation = null;
                        }
                        else
                        {
                            beeper.BeepError();
                            GameUtil.SetWarning(ProgramState.text.GetText("cannotHandIn"));
                        }
                    }

                    // L first closes the conversation; leaving the bar then needs another L with
                    // none open.
                    if (input.lKey) { beeper.BeepMessage(); GameState.jobIndex = -1; GameState.conversation = null; }
                }
            }
        }

        private static void HandlePartsShop(Input input, Entity inEntity)
        {
            if (!GameState.captainsLogOpen)
            {
                // The parts shop, scrap yard and pirate shop differ only in the menu set on entry
                // and the pirate headline in HandleShop.
                HandleShop(input, inEntity);
                if (input.lKey) { GameState.menuChoice = 0; GameState.room = 5; }
            }
        }

        private static void HandleScrapYard(Input input, Entity inEntity)
        {
            if (!GameState.captainsLogOpen)
            {
                HandleShop(input, inEntity);
                if (input.lKey) { GameState.menuChoice = 0; GameState.room = 5; }
            }
        }

        private static void HandlePirateShop(Input input, Entity inEntity)
        {
            if (!GameState.captainsLogOpen)
            {
                HandleShop(input, inEntity);
                if (input.lKey) { GameState.menuChoice = 0; GameState.room = 5; }
            }
        }

        private static void HandleBank(Input input, Entity inEntity)
        {
            if (!GameState.captainsLogOpen)
            {
                // W withdraws and D deposits bankTransactionSize, each only when the source holds
                // at least that much, so neither balance goes below zero here.
                if (input.wKey && GameState.bankChits >= GameState.bankTransactionSize) { GameState.bankChits -= GameState.bankTransactionSize; GameState.chits += GameState.bankTransactionSize; }
                if (input.dKey && GameState.chits >= GameState.bankTransactionSize) { GameState.bankChits += GameState.bankTransactionSize; GameState.chits -= GameState.bankTransactionSize; }

                if (input.iKey)
                {
                    switch (GameState.bankTransactionSize)
                    {
                        case 1: GameState.bankTransactionSize = 10; break;
                        case 10: GameState.bankTransactionSize = 100; break;
                        case 100: GameState.bankTransactionSize = 1000; break;
                        case 1000: break;
                        default: GameState.bankTransactionSize = 10; break;
                    }
                }

                if (input.eKey)
                {
                    switch (GameState.bankTransactionSize)
                    {
                        case 1000: GameState.bankTransactionSize = 100; break;
                        case 100: GameState.bankTransactionSize = 10; break;
                        case 10: GameState.bankTransactionSize = 1; break;
                        default: GameState.bankTransactionSize = 1; break;
                    }
                }

                if (input.lKey) { GameState.menuChoice = 0; GameState.room = 5; }
            }
        }

        private static void HandleShop(Input input, Entity inEntity)
        {
            if (!GameState.captainsLogOpen)
            {
                // Menu rows hold an item id, a buy price and a sell price. Nothing happens while
                // currentMenu is null or a conversation is open. Up and down wrap, as in the addon
                // shop.
                if (GameState.currentMenu != null)
                {
                    if (GameState.conversation == null)
                    {
                        if (input.upKey)
                        {
                            if (GameState.menuChoice <= 0) { GameState.menuChoice = (byte)(GameState.currentMenu.GetLength(0) - 1); }
                            else { GameState.menuChoice--; }
                        }
                        else if (input.downKey)
                        {
                            if (GameState.menuChoice >= (byte)(GameState.currentMenu.GetLength(0) - 1)) { GameState.menuChoice = 0; }
                            else { GameState.menuChoice++; }
                        }
                        else if (input.enterKey || input.spaceKey)
                        {
                            // A buy price of -1 or below marks the row as not for sale. A purchase
                            // gives one item for the column 1 price, and buildUnlimited skips only
                            // the funds check.
                            if (GameState.currentMenu[GameState.menuChoice, 1] > -1)
                            {
                                if (GameState.chits >= GameState.currentMenu[GameState.menuChoice, 1] || GameState.buildUnlimited)
                                {
                                    GameState.chits -= GameState.currentMenu[GameState.menuChoice, 1];
                                    InventoryUtil.Give(GameState.inventory, (byte)GameState.currentMenu[GameState.menuChoice, 0]);

                                    // Any trade in the pirate shop (room 8) sets a headline naming
                                    // the entity.
                                    if (GameState.room == 8) { GameState.headline = ProgramState.text.GetText("eventPirate") + inEntity.name; }
                                }
                                else
                                {
                                    GameUtil.SetWarning(ProgramState.text.GetText("noFunds"));
                                }
                            }
                            else
                            {
                                GameUtil.SetWarning(ProgramState.text.GetText("notAvailable"));
                            }
                        }
                        else if (input.backSpaceKey)
                        {
                            // Backspace sells one of the selected item for the column 2 price if
                            // any is held; with none held it does nothing and shows no warning.
                            if (InventoryUtil.Contains(GameState.inventory, (byte)GameState.currentMenu[GameState.menuChoice, 0]))
                            {
                                GameState.chits += GameState.currentMenu[GameState.menuChoice, 2];
                                InventoryUtil.Take(GameState.inventory, (byte)GameState.currentMenu[GameState.menuChoice, 0]);

                                if (GameState.room == 8) { GameState.headline = ProgramState.text.GetText("eventPirate") + inEntity.name; }
                            }
                        }
                    }
                }
            }
        }

        private static void HandleAdministration(Input input)
        {
            if (!GameState.captainsLogOpen)
            {
                if (input.pKey)
                {
                    // Pocket chits are used first, then bank chits, one chit at a time. With no
                    // money at all, a transmission reports the fine unpaid and the fine is
                    // unchanged.
                    if ((GameState.chits + GameState.bankChits) > 0)
                    {
                        // The count is copied because fine shrinks inside the loop; testing i
                        // against fine directly would stop halfway, leaving 5 of a fine of 10
                        // unpaid. Example: fine 30, chits 20 and bank 5 end with chits 0, bank 0
                        // and fine 5.
                        int iend = GameState.fine;

                        for (int i = 0; i < iend; i++)
                        {
                            if (GameState.chits <= 0) { break; }
                            GameState.chits--;
                            GameState.fine--;
                        }

                        iend = GameState.fine;

                        for (int i = 0; i < iend; i++)
                        {
                            if (GameState.bankChits <= 0) { break; }
                            GameState.bankChits--;
                            GameState.fine--;
                        }
                    }
                    else
                    {
                        GameUtil.SendTransmission(26, ProgramState.text.GetText("fineNotPaid"));
                    }

                    // P departs whether or not the fine is covered, matching L at the promenade
                    // dock: room 5, target cleared, and the same Transition call.
                    GameState.room = 5;
                    GameState.target3DAngleFrom = GameState.target3DAngleTo = -1;
                    GameUtil.Transition(GameState.location, 0);
                }

                if (input.lKey)
                {
                    GameState.menuChoice = 0;
                    GameState.room = 5;
                }
            }
        }
    }
}
