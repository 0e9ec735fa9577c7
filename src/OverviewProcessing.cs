/*
 * Handles keys in the overview perspective: moving to perspective 4, 2 or 1, and toggling the
 * transmissions panel, with a black-hole warning first when the current system has one. Only the
 * first matching key in the else-if chain acts, and nothing happens while keys are locked or the
 * captain's log is open. This handler does not advance the destruction countdown itself.
 */
using System;

namespace Startron
{
    class OverviewProcessing
    {
        public static void Process(Input input, Beeper beeper)
        {
            if (!ProgramState.keyLock && !GameState.captainsLogOpen)
            {
                // Going to perspective 4 from here clears both bridge chat logs and lowers the
                // shields before the transition.
                if (input.bKey)
                {
                    GameState.leftBridgeChat = new string[6];
                    GameState.rightBridgeChat = new string[6];
                    GameState.shields = false;
                    GameUtil.Transition(GameState.location, 4);
                }
                else if (input.cKey)
                {
                    GameUtil.Transition(GameState.location, 2);
                }
                else if (input.eKey)
                {
                    GameUtil.Transition(GameState.location, 1);
                }
                else if (input.rKey)
                {
                    // The warning does not block the toggle; addon 7 only changes the warning
                    // text.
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
            }
        }
    }
}
