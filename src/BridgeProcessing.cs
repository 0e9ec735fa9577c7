/*
 * Handles one frame of bridge input and the bridge's timed effects by reading key flags from Input
 * and changing the shared static GameState and ProgramState. While the destruction system is on,
 * input goes only to a four-key arming code and, once the countdown runs, to leaving the room.
 * Otherwise keys change rooms and toggle transmissions and action stations. With action stations
 * on, keys act on the entity at the current position, mostly by setting its varB and posting a
 * left bridge message. After input, even when keys are locked, Process times out bridge messages,
 * runs a 50 ms tick for the ram and evasion effects, and calls HandleDestructionTimer, which the
 * cargo bay, engineering and ready room handlers also call.
 */
using System;

namespace Startron
{
    class BridgeProcessing
    {
        /// <summary>
        /// Millisecond stamp of the last animation tick in Process, compared with
        /// ProgramUtil.GetMillis so ticks are at least 50 ms apart.
        /// </summary>
        static long lastTickTime;
        /// <summary>
        /// One generator shared by the collectible and loot rolls, created once by the static
        /// constructor.
        /// </summary>
        readonly static Random random;

        static BridgeProcessing()
        {
            random = new Random();
        }

        public static void Process(Input input, Beeper beeper)
        {
            // Only key handling is skipped while keys are locked or the captain's log is open; the
            // message timeout, the animation tick and the destruction timer after this block still
            // run every frame.
            if (!ProgramState.keyLock && !GameState.captainsLogOpen)
            {
                if (GameState.destructionSystemOn)
                {
                    // Pressing b aborts at any stage, even during a running countdown, by clearing
                    // the flag, the countdown and the code progress; the checks below then see a
                    // zero countdown and code 0 in this same frame.
                    if (input.bKey)
                    {
                        GameState.destructionSystemOn = false;
                        GameState.destructionCountdown = 0;
                        GameState.destructionCode = 0;
                    }

                    if (GameState.destructionCountdown == 0)
                    {
                        // The arming code is d, e, a, d. Each right key beeps and advances
                        // destructionCode, and any other key leaves the progress where it was, so
                        // d, x, e, a, d still arms. The fourth key starts the countdown and puts
                        // the code back to 0 for any later arming.
                        switch (GameState.destructionCode)
                        {
                            case 0:
                                if (input.dKey)
                                {
                                    beeper.BeepAcknowledge();
                                    GameState.destructionCode++;
                                }
                                break;
                            case 1:
                                if (input.eKey)
                                {
                                    beeper.BeepAcknowledge();
                                    GameState.destructionCode++;
                                }
                                break;
                            case 2:
                                if (input.aKey)
                                {
                                    beeper.BeepAcknowledge();
                                    GameState.destructionCode++;
                                }
                                break;
                            case 3:
                                if (input.dKey)
                                {
                                    beeper.BeepAcknowledge();
                                    // HandleDestructionTimer takes one step per second, so 30
                                    // steps give about 30 seconds before SelfDestruct is called.
                                    GameState.destructionCountdown = 30;
                                    GameState.destructionCode = 0;
                                }
                                break;
                        }
                    }

                    // Once the countdown is running, leaving is allowed, but not to perspective 0,
                    // which the other rooms also refuse while the destruction system is on.
                    if (GameState.destructionCountdown > 0)
                    {
                        if (input.cKey)
                        {
                            GameUtil.Transition(GameState.location, 2);
                        }
                        if (input.eKey)
                        {
                            GameUtil.Transition(GameState.location, 1);
                        }
                        if (input.aKey)
                        {
                            GameUtil.Transition(GameState.location, 6);
                        }
                    }
                }
                else
                {
                    // These are separate ifs rather than an else-if chain, so several room keys
                    // pressed in one frame each call Transition.
                    if (input.cKey)
                    {
                        GameUtil.Transition(GameState.location, 2);
                    }
                    if (input.eKey)
                    {
                        GameUtil.Transition(GameState.location, 1);
                    }
                    if (input.aKey)
                    {
                        GameUtil.Transition(GameState.location, 6);
                    }
                    if (input.vKey || input.bKey)
                    {
                        GameUtil.Transition(GameState.location, 0);
                    }

                    // The black-hole warning does not block anything: the transmissions panel
                    // toggles either way, and addon 7 only decides which warning text appears.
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
                    if (input.tKey)
                    {
                        // Toggled before the action-station block is tested, so pressing t turns
                        // the station keys on or off within this same frame.
                        GameState.actionStations = !GameState.actionStations;
                    }

                    // Shared by every action key below. Each branch handles a null entity, either
                    // with its own nothing-to message or by skipping the entity-specific effect.
                    Entity e = GameUtil.GetCurrentEntity();

                    if (GameState.actionStations)
                    {
                        if (input.hKey)
                        {
                            if (e == null)
                            {
                                GameUtil.AddLeftBridgeMessage(ProgramState.text.GetText("nothingToHail"));
                            }
                            else
                            {
                                switch (e.type)
                                {
                                    case 6: // pirate
                                        GameUtil.AddLeftBridgeMessage(ProgramState.text.GetText("hailedTransmission"));
                                        // The clue goes out only when the last transmission came
                                        // from this same system and entity and is not already the
                                        // clue. A first hail, or a hail after another sender, gets
                                        // the greeting built around the pirate's name. The bridge
                                        // message is added on every pirate hail, even when nothing
                                        // is sent.
                                        if (GameState.GetLastTransmission() != null && GameState.GetLastTransmission().systemIndex == GameState.inSystem && GameState.GetLastTransmission().entityIndex == GameState.inEntity)
                                        {
                                            if (!GameState.GetLastTransmission().text.Equals(ProgramState.text.GetText("pirateClue")))
                                            {
                                                GameUtil.SendTransmission(8, GameState.inSystem, GameState.inEntity, ProgramState.text.GetText("pirateClue"));
                                            }
                                        }
                                        else
                                        {
                                            GameUtil.SendTransmission(8, GameState.inSystem, GameState.inEntity, ProgramState.text.GetText("pirate1") + e.name + ProgramState.text.GetText("pirate2"));
                                        }
                                        break;
                                    case 8: // comet
                                        GameUtil.AddLeftBridgeMessage(ProgramState.text.GetText("noResponse"));
                                        break;
                                    case 9: // whale
                                        // A hailed whale gets varB 30, the same value that
                                        // scanning, raised shields, evasion and futons give it,
                                        // yet it sends no reply.
                                        e.varB = 30;
                                        GameUtil.AddLeftBridgeMessage(ProgramState.text.GetText("noResponse"));
                                        break;
                                    default: // lifeless object, moon, planet, gas giant, material, station
                                        GameUtil.AddLeftBridgeMessage(ProgramState.text.GetText("nothingToHail"));
                                        break;
                                }
                            }
                        }
                        if (input.jKey)
                        {
                            if (e == null)
                            {
                                GameUtil.AddLeftBridgeMessage(ProgramState.text.GetText("nothingToJam"));
                            }
                            else
                            {
                                // Types 1 to 9 each get a message, but only pirates and whales are
                                // changed, through varB. A type outside that range gets nothing at
                                // all.
                                switch (e.type)
                                {
                                    case 1: // lifeless object, material
                                    case 5:
                                        GameUtil.AddLeftBridgeMessage(ProgramState.text.GetText("jamInanimate"));
                                        break;
                                    case 2: // moon, planet, gas giant, station
                                    case 3:
                                    case 4:
                                    case 7:
                                        GameUtil.AddLeftBridgeMessage(ProgramState.text.GetText("jamLargeObject"));
                                        break;
                                    case 6: // pirate
                                        e.varB = 5; // jammed (pirate moves more slowly)
                                        GameUtil.AddLeftBridgeMessage(ProgramState.text.GetText("jamShip"));
                                        break;
                                    case 8: // comet
                                        GameUtil.AddLeftBridgeMessage(ProgramState.text.GetText("jamWorm"));
                                        break;
                                    case 9: // whale
                                        e.varB = 60; // jammed (whale moves at 8px instead of 16)
                                        GameUtil.AddLeftBridgeMessage(ProgramState.text.GetText("jamWhale"));
                                        break;
                                }
                            }
                        }
                        if (input.nKey)
                        {
                            if (e == null)
                            {
                                GameUtil.AddLeftBridgeMessage(ProgramState.text.GetText("nothingToScan"));
                            }
                            else
                            {
                                // Every listed type has its own scan text. Only the whale changes
                                // state.
                                switch (e.type)
                                {
                                    case 1: // lifeless object
                                        GameUtil.AddLeftBridgeMessage(ProgramState.text.GetText("scanRocks"));
                                        break;
                                    case 2: // moon
                                        GameUtil.AddLeftBridgeMessage(ProgramState.text.GetText("scanMoon"));
                                        break;
                                    case 3: // planet
                                        GameUtil.AddLeftBridgeMessage(ProgramState.text.GetText("scanPlanet"));
                                        break;
                                    case 4: // gas giant
                                        GameUtil.AddLeftBridgeMessage(ProgramState.text.GetText("scanGasGiant"));
                                        break;
                                    case 5: // material
                                        GameUtil.AddLeftBridgeMessage(ProgramState.text.GetText("scanMaterial"));
                                        break;
                                    case 6: // pirate
                                        GameUtil.AddLeftBridgeMessage(ProgramState.text.GetText("scanShip"));
                                        break;
                                    case 7: // station
                                        GameUtil.AddLeftBridgeMessage(ProgramState.text.GetText("scanStation"));
                                        break;
                                    case 8: // comet
                                        GameUtil.AddLeftBridgeMessage(ProgramState.text.GetText("scanWorm"));
                                        break;
                                    case 9: // whale
                                        e.varB = 30; // scanned (whale red)
                                        GameUtil.AddLeftBridgeMessage(ProgramState.text.GetText("scanWhale"));
                                        break;
                                }
                            }
                        }

                        if (input.lKey)
                        {
                            // Shields toggle with or without a target. Only raising them with a
                            // pirate or whale present changes that entity's varB; lowering them
                            // leaves it alone.
                            GameState.shields = !GameState.shields;
                            if (GameState.shields && e != null)
                            {
                                switch (e.type)
                                {
                                    case 6: // pirate
                                        e.varB = 1; // shields up (pirate leaves)
                                        GameUtil.AddLeftBridgeMessage(ProgramState.text.GetText("shieldsShip"));
                                        break;
                                    case 9: // whale
                                        e.varB = 30; // shields up (whale boost immune)
                                        break;
                                }
                            }
                        }

                        if (input.iKey)
                        {
                            GameUtil.AddLeftBridgeMessage(ProgramState.text.GetText("comingSoon"));
                        }

                        if (input.oKey)
                        {
                            GameUtil.AddLeftBridgeMessage(ProgramState.text.GetText("comingSoon"));
                        }

                        // Collection needs g, bodyAvailable, addon 1 and a material entity of type
                        // 5. The entity is removed from its system first, and the local e still
                        // holds it for the headline name. Because the ram key sits in the else-if
                        // below, p is ignored in any frame where these conditions hold.
                        if (input.gKey && GameState.bodyAvailable && AttributeUtil.Contains(GameState.addons, 1) && e != null && e.type == 5)
                        {
                            GameState.systems[GameState.inSystem].entities[GameState.inEntity] = null;

                            // random.Next(10) returns 0 to 9, so this is a one-in-ten chance,
                            // offered only while collectible 242 is not yet owned; once it is
                            // owned, every collection gives loot instead.
                            if (!AttributeUtil.Contains(GameState.collectibles, 242) && random.Next(10) == 0)
                            {
                                AttributeUtil.Add(GameState.collectibles, 242);
                                GameUtil.SetMessage(ProgramState.text.GetText("collectedCollectible") + ProgramState.text.GetTileName(242));
                                GameState.headline = ProgramState.text.GetText("eventCollectible") + e.name;
                            }
                            else
                            {
                                // Four independent loot rolls. Each roll of 0 to 99 is checked
                                // against every table row. A row matches when the roll is above
                                // the previous row's column-2 bound and below its own, strictly on
                                // both sides. With bounds of 30 then 60, a roll of 45 gives the
                                // second row's item, while rolls of 0, 30 or 60 give nothing. The
                                // amount is random.Next(1, column 1), so from 1 up to that value
                                // minus one.
                                for (int i = 0; i < 4; i++)
                                {
                                    int chance = random.Next(100);
                                    byte min = 0;

                                    for (int j = 0; j < Constant.MATERIAL_LOOT_TABLE.GetLength(0); j++)
                                    {
                                        if (chance > min && chance < Constant.MATERIAL_LOOT_TABLE[j, 2])
                                        {
                                            InventoryUtil.Give(GameState.inventory, (byte)Constant.MATERIAL_LOOT_TABLE[j, 0], (byte)random.Next(1, Constant.MATERIAL_LOOT_TABLE[j, 1]));
                                        }

                                        // The current row's bound becomes the exclusive lower
                                        // bound for the next row. The ranges only divide the rolls
                                        // cleanly if the bounds rise row by row.
                                        min = (byte)Constant.MATERIAL_LOOT_TABLE[j, 2];
                                    }
                                }

                                GameUtil.SetMessage(ProgramState.text.GetText("receivedLoot"));
                            }
                        }
                        else if (input.pKey)
                        {
                            if (e == null)
                            {
                                GameUtil.AddLeftBridgeMessage(ProgramState.text.GetText("nothingToRam"));
                            }
                            else
                            {
                                // Ramming material destroys it with no loot, unlike the g
                                // collection. Large bodies only produce a message. Pirates, comets
                                // and whales start the ram shake through Ram.
                                switch (e.type)
                                {
                                    case 5: // material
                                        GameUtil.AddLeftBridgeMessage(ProgramState.text.GetText("ramMaterials"));
                                        GameUtil.GetCurrentSystem().entities[GameState.inEntity] = null;
                                        Ram();
                                        break;
                                    case 1: // lifeless object
                                    case 2: // moon
                                    case 3: // planet
                                    case 4: // gas giant
                                    case 7: // station
                                        GameUtil.AddLeftBridgeMessage(ProgramState.text.GetText("ramLargeObject"));
                                        break;
                                    case 6: // pirate
                                        e.varB = 5; // hit (pirate leaves)
                                        GameUtil.AddLeftBridgeMessage(ProgramState.text.GetText("ramShip"));
                                        Ram();
                                        break;
                                    case 8: // worm
                                        GameUtil.AddLeftBridgeMessage(ProgramState.text.GetText("ramWorm"));
                                        Ram();
                                        break;
                                    case 9: // whale
                                        e.varB = 60; // hit (whale boost)
                                        GameUtil.AddLeftBridgeMessage(ProgramState.text.GetText("ramWhale"));
                                        Ram();
                                        break;
                                }
                            }
                        }

                        if (input.kKey)
                        {
                            if (e == null)
                            {
                                GameUtil.AddLeftBridgeMessage(ProgramState.text.GetText("nothingToBackAway"));
                            }
                            else
                            {
                                // Only pirates and whales change state. Pirates get varB 1, the
                                // same value raised shields give them, and whales get 20.
                                switch (e.type)
                                {
                                    case 5: // material
                                        GameUtil.AddLeftBridgeMessage(ProgramState.text.GetText("backAwayMaterials"));
                                        break;
                                    case 1: // lifeless object
                                    case 2: // moon
                                    case 3: // planet
                                    case 4: // gas giant
                                    case 7: // station
                                        GameUtil.AddLeftBridgeMessage(ProgramState.text.GetText("backAwayLargeObject"));
                                        break;
                                    case 6: // pirate
                                        e.varB = 1;
                                        GameUtil.AddLeftBridgeMessage(ProgramState.text.GetText("backAwayShip"));
                                        break;
                                    case 8: // worm
                                        GameUtil.AddLeftBridgeMessage(ProgramState.text.GetText("backAwayWorm"));
                                        break;
                                    case 9: // whale
                                        e.varB = 20; // hit (scared whale)
                                        GameUtil.AddLeftBridgeMessage(ProgramState.text.GetText("backAwayWhale"));
                                        break;
                                }
                            }
                        }

                        if (input.sKey)
                        {
                            if (e == null)
                            {
                                GameUtil.AddLeftBridgeMessage(ProgramState.text.GetText("nothingToEvade"));
                            }
                            else
                            {
                                // Evade runs only for the moving types, pirate, comet and whale.
                                // The other types get a message and no sway animation.
                                switch (e.type)
                                {
                                    case 1: // lifeless object
                                    case 5: // material
                                    case 7: // station
                                        GameUtil.AddLeftBridgeMessage(ProgramState.text.GetText("evadeStatic"));
                                        break;
                                    case 2: // moon
                                    case 3: // planet
                                    case 4: // gas giant
                                        GameUtil.AddLeftBridgeMessage(ProgramState.text.GetText("evadeLargeObject"));
                                        break;
                                    case 6: // pirate
                                        e.varB = 5;
                                        Evade();
                                        break;
                                    case 8: // comet
                                        Evade();
                                        break;
                                    case 9: // whale
                                        e.varB = 30;
                                        Evade();
                                        break;
                                }
                            }
                        }

                        if (input.fKey)
                        {
                            // lastFutonJoke is updated on every press, fired or not, so presses
                            // less than 30 s apart keep being refused. For example, a press at 0 s
                            // fires given an old stamp, a press at 20 s is refused, and a press at
                            // 45 s is refused too, because it is only 25 s after the 20 s press.
                            long time = ProgramUtil.GetMillis();

                            if (time > GameState.lastFutonJoke + 30000)
                            {
                                if (e != null)
                                {
                                    switch (e.type)
                                    {
                                        case 6:
                                            e.varB = 3; // hit (pirate leaves)
                                            break;
                                        case 9:
                                            e.varB = 30; // hit (whale boost)
                                            break;
                                    }
                                }

                                GameUtil.AddLeftBridgeMessage(ProgramState.text.GetText("futonsFired"));
                            }
                            else
                            {
                                GameUtil.AddLeftBridgeMessage(ProgramState.text.GetText("noFutonsFired"));
                            }

                            GameState.lastFutonJoke = time;
                        }

                        if (input.zKey)
                        {
                            GameUtil.AddLeftBridgeMessage(ProgramState.text.GetText("comingSoon"));
                        }
                        // Turns the destruction system on. The code entry above was already passed
                        // this frame, so this d press does not count as the first letter of the
                        // code.
                        if (input.dKey)
                        {
                            GameState.destructionSystemOn = true;
                        }
                    }
                }
            }

            // Everything from here runs every frame, whatever the key lock, the log or the
            // destruction state.
            long timeNow = ProgramUtil.GetMillis();

            // -1 means no bridge message is pending. Once 30 s have passed since the last one,
            // ResetBridge is called.
            if (GameState.lastBridgeMessageTime > -1 && timeNow >= GameState.lastBridgeMessageTime + 30000)
            {
                GameUtil.ResetBridge();
            }

            // encounterCountdown counts these ticks, so Ram's 5 lasts about 250 ms and Evade's 20
            // about one second. The stamp is set to the current time rather than advanced by 50,
            // so late frames stretch the effects.
            if (timeNow >= lastTickTime + 50)
            {
                if (GameState.encounterCountdown > 0)
                {
                    if (GameState.drawEvasion)
                    {
                        // 18 degrees per tick over Evade's 20 ticks adds up to 360 degrees, one
                        // full sine sway of up to 5 pixels either side of the screen centre. The
                        // constant converts degrees to radians.
                        GameState.evasionAngle = ProgramUtil.WrapValue(GameState.evasionAngle + 18);
                        ProgramState.drawOffsetX = (short)(ProgramState.midScreenX + Math.Sin(GameState.evasionAngle * 0.0174532925199432957) * 5);
                    }
                    GameState.encounterCountdown--;
                }
                else
                {
                    // Once the countdown is spent, each tick clears the ram lines and recentres
                    // both draw offsets, which undoes Ram's shift.
                    GameState.drawRamLines = false;
                    ProgramState.drawOffsetX = ProgramState.midScreenX;
                    ProgramState.drawOffsetY = ProgramState.midScreenY;
                }

                lastTickTime = timeNow;
            }

            HandleDestructionTimer(beeper, timeNow);
        }

        /// <summary>
        /// Starts the ram effect. The view shifts by -2 on X and +2 on Y for 5 ticks with ram lines
        /// drawn. Evasion is switched off so the tick does not overwrite drawOffsetX during those
        /// ticks.
        /// </summary>
        private static void Ram()
        {
            GameState.drawEvasion = false;
            GameState.drawRamLines = true;
            ProgramState.drawOffsetX = (short)(ProgramState.midScreenX - 2);
            ProgramState.drawOffsetY = (short)(ProgramState.midScreenY + 2);
            GameState.encounterCountdown = 5;
        }

        /// <summary>
        /// Starts the 20-tick sway and turns off the ram lines. drawOffsetX is left for the tick in
        /// Process to move every 50 ms.
        /// </summary>
        private static void Evade()
        {
            GameUtil.AddLeftBridgeMessage(ProgramState.text.GetText("evadeObject"));
            GameState.drawRamLines = false;
            GameState.drawEvasion = true;
            GameState.encounterCountdown = 20;
        }

        /// <summary>
        /// Advances the self-destruct countdown by one step per second and beeps on each step. The
        /// time stamp is renewed every second even when no countdown runs, so the first beep of a
        /// new countdown comes within a second of its start. When the step from 1 reaches 0, the
        /// same call invokes SelfDestruct once; later calls see 0 and skip the block.
        /// </summary>
        public static void HandleDestructionTimer(Beeper beeper, long timeNow)
        {
            if (timeNow >= GameState.lastCountdownTime + 1000)
            {
                if (GameState.destructionCountdown > 0)
                {
                    if (GameState.destructionCountdown <= 5)
                    {
                        // Only counts 5 down to 1 reach this switch, so the default case covers 5
                        // and 4. The pitch rises over the last three seconds, and counts above 5
                        // all use the lowest tone.
                        switch (GameState.destructionCountdown)
                        {
                            case 3:
                                beeper.Beep(330, 50);
                                break;
                            case 2:
                                beeper.Beep(349, 50);
                                break;
                            case 1:
                                beeper.Beep(392, 50);
                                break;
                            default:
                                beeper.Beep(294, 50);
                                break;
                        }
                    }
                    else
                    {
                        beeper.Beep(262, 50);
                    }

                    GameState.destructionCountdown--;

                    if (GameState.destructionCountdown == 0)
                    {
                        GameUtil.SelfDestruct();
                    }
                }

                GameState.lastCountdownTime = timeNow;
            }
        }
    }
}
