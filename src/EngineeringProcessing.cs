/*
 * Handles engineering input: repairing the selected damage from inventory resources, raising
 * petroop capacity, turning an item into petroop, changing rooms and toggling transmissions. The
 * keys form a single else-if chain, so one action runs per frame. GameState.buildUnlimited lets
 * repairs and upgrades go ahead without owning or spending the resources. The destruction timer is
 * advanced at the end of every call, even while keys are locked.
 */
using System;

namespace Startron
{
    class EngineeringProcessing
    {
        public static void Process(Input input, Beeper beeper)
        {
            if (!GameState.captainsLogOpen && !ProgramState.keyLock)
            {
                if (input.bKey)
                {
                    GameUtil.Transition(GameState.location, 4);
                }
                else if (input.cKey)
                {
                    GameUtil.Transition(GameState.location, 2);
                }
                else if (input.vKey || input.eKey)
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
                else if (input.pKey)
                {
                    // The first REPAIR_MENU entry whose tile matches the selected damage is used,
                    // and the loop stops there whether or not it can be paid for. A damage with no
                    // matching entry does nothing.
                    foreach (BuildTemplate b in Constant.REPAIR_MENU)
                    {
                        if (b.tile == GameState.damages[GameState.damageChoice])
                        {
                            bool fits = true;

                            for (int i = 0; i < b.resources.GetLength(0); i++)
                            {
                                // fits is cleared on any short resource and the loop goes on, so a
                                // single shortfall refuses the repair unless buildUnlimited is
                                // set. Resource rows hold the id in column 0 and the amount in
                                // column 1.
                                if (InventoryUtil.GetAmount(GameState.inventory, b.resources[i, 0]) < b.resources[i, 1])
                                {
                                    fits = false;
                                }
                            }

                            if (fits || GameState.buildUnlimited)
                            {
                                beeper.BeepAcknowledge();
                                AttributeUtil.Remove(GameState.damages, GameState.damages[GameState.damageChoice]);

                                if (!GameState.buildUnlimited)
                                {
                                    for (int j = 0; j < b.resources.GetLength(0); j++)
                                    {
                                        InventoryUtil.Take(GameState.inventory, b.resources[j, 0], b.resources[j, 1]);
                                    }
                                }
                            }

                            break;
                        }
                    }
                }
                else if (input.upKey)
                {
                    // damageChoice moves through 4 damage slots, 0 to 3, and wraps at both ends.
                    if (GameState.damageChoice <= 0)
                    {
                        GameState.damageChoice = 3;
                    }
                    else
                    {
                        GameState.damageChoice--;
                    }
                }
                else if (input.downKey)
                {
                    if (GameState.damageChoice >= 3)
                    {
                        GameState.damageChoice = 0;
                    }
                    else
                    {
                        GameState.damageChoice++;
                    }
                }
                else if (input.uKey)
                {
                    // Capacity stops at 15. At the cap the key does nothing, with no beep or
                    // warning.
                    if (GameState.maxPetroop < 15)
                    {
                        // 10 conductors for 1 petroop
                        if (InventoryUtil.GetAmount(GameState.inventory, 144) >= 10 || GameState.buildUnlimited)
                        {
                            beeper.BeepAcknowledge();

                            if (!GameState.buildUnlimited)
                            {
                                InventoryUtil.Take(GameState.inventory, 144, 10);
                            }

                            GameState.maxPetroop++;
                            GameUtil.SetMessage(ProgramState.text.GetText("petroopUpgradeSuccess"));
                        }
                        else
                        {
                            beeper.BeepError();
                            GameUtil.SetWarning(ProgramState.text.GetText("petroopUpgradeWarning"));
                        }
                    }
                }
                else if (input.fKey)
                {
                    // Conversion only runs while petroop is below maxPetroop, so this key never
                    // fills past the current maximum. A full tank ignores the key silently.
                    if (GameState.petroop < GameState.maxPetroop)
                    {
                        // 10 fire for 1 petroop
                        if (InventoryUtil.GetAmount(GameState.inventory, 138) >= 10 || GameState.buildUnlimited)
                        {
                            beeper.BeepAcknowledge();

                            if (!GameState.buildUnlimited)
                            {
                                InventoryUtil.Take(GameState.inventory, 138, 10);
                            }

                            GameState.petroop++;
                            GameUtil.SetMessage(ProgramState.text.GetText("fuelConvertSuccess"));
                        }
                        else
                        {
                            beeper.BeepError();
                            GameUtil.SetWarning(ProgramState.text.GetText("fuelConvertWarning"));
                        }
                    }
                }
            }

            // Keeps the self-destruct countdown running in this room.
            BridgeProcessing.HandleDestructionTimer(beeper, ProgramUtil.GetMillis());
        }
    }
}
