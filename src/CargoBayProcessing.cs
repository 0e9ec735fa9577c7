/*
 * Handles cargo bay input: the selected cargo item is beamed onto the map of the body at the
 * current position, and the cursor moves over the cargo grid. While location is 2 and the current
 * entity is of type 1 to 4, each frame samples that entity's map at the body position into
 * GameState.levelGround and levelAir. Enter or Space then writes the selected item onto a map row
 * below that point. Room changes, the transmissions toggle and the cursor keys follow as a single
 * else-if chain, so one key acts per frame, and the destruction timer is advanced at the end.
 */
using System;

namespace Startron
{
    class CargoBayProcessing
    {
        public static void Process(Input input, Beeper beeper)
        {
            if (GameState.location == 2)
            {
                Entity e = GameUtil.GetCurrentEntity();

                if (GameState.location == 2 && (e.type == 2 || e.type == 3 || e.type == 1 || e.type == 4))
                {
                    int x;
                    int y;
                    int airRowOffset;

                    // Each body type sets where the body position falls on the entity map and how
                    // many rows below it the beam target lies. Types 4 and 3 (default) add 32 to y
                    // and beam 64 rows down; types 1 and 2 add 16 and beam 32 rows down. Types 2
                    // and 3 shift x a further 64 or 128 when flipSide is set. For type 4 with
                    // bodyPosX 10 and bodyPosY 5: x = 74, y = 37, and the beam targets row 101.
                    switch (e.type)
                    {
                        case 4:
                            x = GameState.bodyPosX + 64;
                            y = GameState.bodyPosY + 32;
                            airRowOffset = 64;

                            if (x >= 0 && x < e.width && y >= 0 && y < e.height)
                            {
                                // The readout takes the air tile half the map height below the
                                // ground tile. A position outside either row's range reads both
                                // levels as 0.
                                int y2 = y + e.height / 2;

                                if (x >= 0 && x < e.width && y2 >= 0 && y2 < e.height)
                                {
                                    GameState.levelGround = e.map[x, y];
                                    GameState.levelAir = e.map[x, y2];
                                }
                                else
                                {
                                    GameState.levelGround = 0;
                                    GameState.levelAir = 0;
                                }
                            }
                            else
                            {
                                GameState.levelGround = 0;
                                GameState.levelAir = 0;
                            }
                            break;
                        case 1:
                            x = GameState.bodyPosX + 32;
                            y = GameState.bodyPosY + 16;
                            airRowOffset = 32;

                            if (x >= 0 && x < e.width && y >= 0 && y < e.height)
                            {
                                int y2 = y + e.height / 2;

                                if (x >= 0 && x < e.width && y2 >= 0 && y2 < e.height)
                                {
                                    GameState.levelGround = e.map[x, y];
                                    GameState.levelAir = e.map[x, y2];
                                }
                                else
                                {
                                    GameState.levelGround = 0;
                                    GameState.levelAir = 0;
                                }
                            }
                            else
                            {
                                GameState.levelGround = 0;
                                GameState.levelAir = 0;
                            }
                            break;
                        case 2:
                            x = GameState.bodyPosX + 64 + (GameState.flipSide ? 64 : 0);
                            y = GameState.bodyPosY + 16;
                            airRowOffset = 32;

                            if (x >= 0 && x < e.width && y >= 0 && y < e.height)
                            {
                                int y2 = y + e.height / 2;

                                if (x >= 0 && x < e.width && y2 >= 0 && y2 < e.height)
                                {
                                    GameState.levelGround = e.map[x, y];
                                    GameState.levelAir = e.map[x, y2];
                                }
                                else
                                {
                                    GameState.levelGround = 0;
                                    GameState.levelAir = 0;
                                }
                            }
                            else
                            {
                                GameState.levelGround = 0;
                                GameState.levelAir = 0;
                            }
                            break;
                        default:
                            x = GameState.bodyPosX + 128 + (GameState.flipSide ? 128 : 0);
                            y = GameState.bodyPosY + 32;
                            airRowOffset = 64;

                            if (x >= 0 && x < e.width && y >= 0 && y < e.height)
                            {
                                int y2 = y + e.height / 2;

                                if (x >= 0 && x < e.width && y2 >= 0 && y2 < e.height)
                                {
                                    GameState.levelGround = e.map[x, y];
                                    GameState.levelAir = e.map[x, y2];
                                }
                                else
                                {
                                    GameState.levelGround = 0;
                                    GameState.levelAir = 0;
                                }
                            }
                            else
                            {
                                GameState.levelGround = 0;
                                GameState.levelAir = 0;
                            }
                            break;
                    }

                    // A damaged telepopper (damage 4) blocks beaming with a warning. When inSystem
                    // and inEntity are both 0, the press does nothing and shows no warning.
                    if (!GameState.captainsLogOpen && !ProgramState.keyLock && (input.enterKey || input.spaceKey))
                    {
                        if (AttributeUtil.Contains(GameState.damages, 4))
                        {
                            GameUtil.SetWarning(ProgramState.text.GetText("damagedTelepopper"));
                        }
                        else if (GameState.inSystem != 0 || GameState.inEntity != 0)
                        {
                            // Inventory rows hold the item id in column 0 and the amount in column
                            // 1. The selected slot needs both a non-zero id and a positive amount.
                            if (GameState.inventory[GameState.cargoChoice, 0] != 0 && GameState.inventory[GameState.cargoChoice, 1] > 0)
                            {
                                // A beam point outside the map, read above as 0, has no site.
                                if (x < 0 || x >= e.width || y < 0 || y + airRowOffset >= e.height)
                                {
                                    GameUtil.SetWarning(ProgramState.text.GetText("noBeamSite"));
                                }
                                else if (GameState.inventory[GameState.cargoChoice, 0] == 97 && e.map[x, y + airRowOffset] == 103)
                                {
                                    e.map[x, y + airRowOffset] = 121; // supplyship
                                    InventoryUtil.Take(GameState.inventory, (byte)GameState.inventory[GameState.cargoChoice, 0]); // essential for beaming supply ships
                                    TileUtil.ClearSupply(e, x, y);
                                    GameState.supplyTicks = 8;

                                    if (e.ratingScience == 0 && e.ratingTourism == 0 && e.ratingProduction == 0)
                                    {
                                        GameState.headline = ProgramState.text.GetText("eventColony") + e.name; // colony is established
                                    }
                                }
                                else if (e.map[x, y + airRowOffset] == 0 || e.map[x, y + airRowOffset] == 15 || e.map[x, y + airRowOffset] == 17) // no supply ship/pump/pump smoking
                                {
                                    e.map[x, y + airRowOffset] = TileUtil.GetTileFromResource((byte)GameState.inventory[GameState.cargoChoice, 0]);
                                    InventoryUtil.Take(GameState.inventory, (byte)GameState.inventory[GameState.cargoChoice, 0]);
                                }
                                else
                                {
                                    GameUtil.SetWarning(ProgramState.text.GetText("noBeamSite"));
                                }
                            }
                            else
                            {
                                GameUtil.SetWarning(ProgramState.text.GetText("nothingToBeam"));
                            }
                        }
                    }
                }
            }

            // These keys work even when the beam section above was skipped. Only the first
            // matching key in the chain acts in a frame.
            if (!GameState.captainsLogOpen && !ProgramState.keyLock)
            {
                if (input.bKey)
                {
                    GameUtil.Transition(GameState.location, 4);
                }
                else if (input.eKey)
                {
                    GameUtil.Transition(GameState.location, 1);
                }
                else if (input.vKey || input.cKey)
                {
                    if (!GameState.destructionSystemOn)
                    {
                        GameUtil.Transition(GameState.location, 0);
                    }
                }
                else if (input.rKey)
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
                else if (input.upKey) // cargo pointer up a row
                {
                    beeper.BeepAcknowledge();

                    // The cursor moves over 30 slots in 6 rows of 5. Up from the top row wraps to
                    // the same column of the bottom row (2 becomes 27), and down from the bottom
                    // row wraps back (27 becomes 2).
                    if (GameState.cargoChoice < 5)
                    {
                        GameState.cargoChoice += 25;
                    }
                    else
                    {
                        GameState.cargoChoice -= 5;
                    }
                }
                else if (input.downKey) // cargo pointer down a row
                {
                    beeper.BeepAcknowledge();

                    if (GameState.cargoChoice >= 25)
                    {
                        GameState.cargoChoice -= 25;
                    }
                    else
                    {
                        GameState.cargoChoice += 5;
                    }
                }
                else if (input.leftKey) // cargo pointer up
                {
                    beeper.BeepAcknowledge();

                    // Left and right stay within the current row and wrap at its ends: left from
                    // 10 goes to 14, and right from 14 goes to 10.
                    if (GameState.cargoChoice % 5 == 0)
                    {
                        GameState.cargoChoice += 4;
                    }
                    else
                    {
                        GameState.cargoChoice--;
                    }
                }
                else if (input.rightKey) // cargo pointer down
                {
                    beeper.BeepAcknowledge();

                    if (GameState.cargoChoice % 5 == 4)
                    {
                        GameState.cargoChoice -= 4;
                    }
                    else
                    {
                        GameState.cargoChoice++;
                    }
                }
            }

            // Keeps the self-destruct countdown running while this room is processed, including
            // while keys are locked.
            BridgeProcessing.HandleDestructionTimer(beeper, ProgramUtil.GetMillis());
        }
    }
}
