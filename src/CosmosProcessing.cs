using System;

namespace Startron
{
    /// <summary>
    /// The keys of the cosmos map (the viewscreen at location 0).
    /// </summary>
    class CosmosProcessing
    {
        /// <summary>
        /// The system the ship is hopping to, or -1 when it is at rest. The hop goes on while
        /// systemAvailable is false, so a game loaded mid-hop starts at rest.
        /// </summary>
        static int travelSystem = -1;
        /// <summary>
        /// Time of the last travel step; the ship moves a cell every 30 ms.
        /// </summary>
        static long lastTravelTime;

        public static void Process(Input input, Beeper beeper)
        {
            System inSystem = GameUtil.GetCurrentSystem();

            if (!ProgramState.keyLock && !GameState.captainsLogOpen)
            {
                // An arrow hops along the link drawn in its direction (0 north, 1 east, 2 south,
                // 3 west), a petroop a hop; there is no hop while one is under way.
                int direction = input.upKey ? 0 : input.rightKey ? 1 : input.downKey ? 2 : input.leftKey ? 3 : -1;
                if (direction > -1 && GameState.systemAvailable)
                {
                    int target = direction == 0 ? inSystem.n : direction == 1 ? inSystem.e : direction == 2 ? inSystem.s : inSystem.w;
                    if (target > -1)
                    {
                        if (AttributeUtil.Contains(GameState.damages, 1))
                        {
                            beeper.BeepError();
                            GameUtil.SetWarning(ProgramState.text.GetText("damagedCosmosDrive"));
                        }
                        else if (GameState.petroop <= 0)
                        {
                            beeper.BeepError();
                            GameUtil.SetWarning(ProgramState.text.GetText("petroopEmpty"));
                        }
                        else
                        {
                            beeper.BeepAcknowledge();
                            GameState.petroop--;
                            if (GameState.petroop == 1)
                            {
                                GameUtil.SetWarning(ProgramState.text.GetText("lowPetroop"));
                            }
                            GameState.shipDirection = (byte)direction;
                            GameState.systemAvailable = false;
                            GameState.inEntity = -1;
                            GameState.targetEntity = -1;
                            GameState.bodyAvailable = false;
                            travelSystem = target;
                        }
                    }
                }

                if (input.iKey && GameState.systemAvailable)
                {
                    beeper.BeepAcknowledge();
                    SystemProcessing.Enter();
                }

                if (input.fKey)
                {
                    inSystem.flag = (byte)((inSystem.flag + 1) % Constant.FLAG_COLOURS.Length);
                }
            }

            // The ship moves a cell at a time across the map, in x and y at once, as the map
            // draws the line back to the system it left.
            long millis = ProgramUtil.GetMillis();
            if (travelSystem > -1 && !GameState.systemAvailable && millis >= lastTravelTime + 30)
            {
                System target = GameState.systems[travelSystem];
                GameState.cosmosPosX += Math.Sign(target.x - GameState.cosmosPosX);
                GameState.cosmosPosY += Math.Sign(target.y - GameState.cosmosPosY);
                if (GameState.cosmosPosX == target.x && GameState.cosmosPosY == target.y)
                {
                    Arrive(travelSystem);
                    travelSystem = -1;
                }
                lastTravelTime = millis;
            }
        }

        /// <summary>
        /// The ship is in a system: it counts as visited, and the Lintorians, the 10011001s and
        /// the Grog greet the ship in their own, unless their greeting is the last transmission.
        /// </summary>
        public static void Arrive(int systemIndex)
        {
            GameState.inSystem = systemIndex;
            GameState.systemAvailable = true;
            GameState.visitedSystems++;
            string welcome = systemIndex == GameState.lintorianSystem ? "lintorianWelcome" : systemIndex == GameState.beeboopSystem ? "beeboopWelcome" : systemIndex == GameState.grogSystem ? "grogWelcome" : null;
            byte character = systemIndex == GameState.lintorianSystem ? (byte)4 : systemIndex == GameState.beeboopSystem ? (byte)2 : (byte)5;
            if (welcome != null && (GameState.GetLastTransmission() == null || GameState.GetLastTransmission().text != ProgramState.text.GetText(welcome)))
            {
                GameUtil.SendTransmission(GameUtil.GetRandomFrame(character), systemIndex, ProgramState.text.GetText(welcome));
            }
        }
    }
}
