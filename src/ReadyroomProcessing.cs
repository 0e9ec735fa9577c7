/*
 * Handles ready room keys: moving to perspectives 2, 1, 0 or 4, toggling transmissions, and
 * stepping through the collectibles on display. One key acts per frame through the else-if chain,
 * and the destruction timer advances at the end of every call.
 */
namespace Startron
{
    class ReadyroomProcessing
    {
        public static void Process(Input input, Beeper beeper)
        {
            if (!GameState.captainsLogOpen && !ProgramState.keyLock)
            {
                if (input.cKey)
                {
                    GameUtil.Transition(GameState.location, 2);
                }
                else if (input.eKey)
                {
                    GameUtil.Transition(GameState.location, 1);
                }
                else if (input.vKey)
                {
                    // Perspective 0 cannot be reached while the destruction system is on.
                    if (!GameState.destructionSystemOn)
                    {
                        GameUtil.Transition(GameState.location, 0);
                    }
                }
                else if (input.bKey || input.aKey)
                {
                    GameUtil.Transition(GameState.location, 4);
                }
                else if (input.rKey)
                {
                    // The warning is shown, but the transmissions panel still toggles.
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
                else if (input.leftKey) // previous collectible
                {
                    // lookingAtCollectible stays between 0 and 15 (16 entries) and stops at both
                    // ends instead of wrapping.
                    if (GameState.lookingAtCollectible > 0)
                    {
                        GameState.lookingAtCollectible--;
                    }
                }
                else if (input.rightKey) // next collectible
                {
                    if (GameState.lookingAtCollectible < 15)
                    {
                        GameState.lookingAtCollectible++;
                    }
                }
            }

            // Runs even while keys are locked or the captain's log is open, so the countdown keeps
            // going.
            BridgeProcessing.HandleDestructionTimer(beeper, ProgramUtil.GetMillis());
        }
    }
}
