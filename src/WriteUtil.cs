using System;
using System.Threading.Tasks;
using System.IO;

namespace Startron
{
    class WriteUtil
    {
        public static Task generationThread;
        public static Task saveThread;

        /// <summary>
        /// These Tasks are created but not started. A Task can run only once, so repeat saves use
        /// GetNewSaveThread instead of restarting saveThread. A save runs on a thread of its own, so
        /// it begins at once while the input and beeper loops hold the thread pool's threads.
        /// </summary>
        static WriteUtil()
        {
            generationThread = new Task(CosmosGenerator.Generate);

            saveThread = new Task(new Action(() => { SaveCosmos(GameState.systems, GameState.cosmosName); }), TaskCreationOptions.LongRunning);
        }

        /// <summary>
        /// Also sets savingTick to 15 on Windows and 40 elsewhere before the save runs, and the
        /// caller has to Start the returned Task. The lambda reads GameState.systems and cosmosName
        /// when the Task runs, not when it is made.
        /// </summary>
        public static Task GetNewSaveThread()
        {
            ProgramState.savingTick = (short)(ProgramUtil.isWindows ? 15 : 40);

            return new Task(new Action(() => { SaveCosmos(GameState.systems, GameState.cosmosName); }), TaskCreationOptions.LongRunning);
        }

        /// <summary>
        /// Overwrites startron.cfg in the working directory with one key:value line per setting,
        /// writing switches as on or off. The using block closes and flushes the file even if a
        /// write throws.
        /// </summary>
        public static void SaveConfig()
        {
            using (StreamWriter file = new StreamWriter("startron.cfg"))
            {
                WriteLine(file, "language", ProgramState.language);
                WriteLine(file, "music", ProgramState.playMusic ? "on" : "off");
                WriteLine(file, "squished", ProgramState.squished ? "on" : "off");
                WriteLine(file, "cosmos", GameState.cosmosName);
                WriteLine(file, "unlimited", GameState.buildUnlimited ? "on" : "off");
                
                WriteLine(file, "refreshLinuxWindowOnDraw", ProgramState.refreshLinuxTerminalOnDraw ? "on" : "off");
                WriteLine(file, "autosave", ProgramState.autosaveInterval);
                
                WriteLine(file, "windowX", ProgramState.windowX);
                WriteLine(file, "windowY", ProgramState.windowY);

                WriteLine(file, "obfuscatePlayerData", ProgramState.obfuscatePlayerData ? "on" : "off");
                
                WriteLine(file, "transitionCinematics", GameState.transitionCinematics ? "on" : "off");

                WriteLine(file, "beeper", GameState.beeperOn ? "on" : "off");

                WriteLine(file, "neutralInterfaceColour", GameState.neutralInterfaceColour);
                WriteLine(file, "actionInterfaceColour", GameState.actionInterfaceColour);
            }
        }


        private static void SaveCosmos(System[] systems, string name)
        {
            GameState.cosmosExists = false;

            GameState.playerDataObfuscated = ProgramState.obfuscatePlayerData;
            
            string encodedData = "";

            // Overwrites the file named after the cosmos with a .cms ending, and the first two
            // lines are always written plain.
            using (StreamWriter file = new StreamWriter(name + ".cms"))
            {
                file.WriteLine("version:v0.86");
                file.WriteLine("playerDataObfuscated:" + GameState.playerDataObfuscated.ToString());
                
                ObfuscateLine(file, "location", GameState.location);
                ObfuscateLine(file, "perspective", GameState.perspective);
                ObfuscateLine(file, "room", GameUtil.SimplifyRoom(GameState.room));
                ObfuscateLine(file, "flipSide", GameState.flipSide ? 1 : 0);
                ObfuscateLine(file, "cosmosX", GameState.cosmosPosX);
                ObfuscateLine(file, "cosmosY", GameState.cosmosPosY);
                ObfuscateLine(file, "systemX", GameState.systemPosX);
                ObfuscateLine(file, "systemY", GameState.systemPosY);
                ObfuscateLine(file, "bodyX", GameState.bodyPosX);
                ObfuscateLine(file, "bodyY", GameState.bodyPosY);
                ObfuscateLine(file, "inSystem", GameState.inSystem);
                ObfuscateLine(file, "inEntity", GameState.inEntity);
                ObfuscateLine(file, "chits", GameState.chits);
                ObfuscateLine(file, "bankChits", GameState.bankChits);
                ObfuscateLine(file, "visitedSystems", GameState.visitedSystems);
                ObfuscateLine(file, "rockBlasterHighScore", GameState.rockBlasterHighScore);

                ObfuscateLine(file, "lintorianSystem", GameState.lintorianSystem);
                ObfuscateLine(file, "beeboopSystem", GameState.beeboopSystem);
                ObfuscateLine(file, "grogSystem", GameState.grogSystem);

                ObfuscateLine(file, "petroop", GameState.petroop);
                ObfuscateLine(file, "maxPetroop", GameState.maxPetroop);

                ObfuscateLine(file, "galaxyAngle", (int)GameState.galaxyAngle);

                ObfuscateLine(file, "cosmosClock", GameState.cosmosClock);

                ObfuscateLine(file, "headline", GameState.headline);

                ObfuscateLine(file, "storyPoint", GameState.storyPoint);

                ObfuscateLine(file, "engineColour", GameState.engineColour);

                ObfuscateLine(file, "shields", GameState.shields ? 1 : 0);

                ObfuscateLine(file, "fine", GameState.fine);

                // Keys may repeat: each transmission and each of the 16 captain's log entries gets
                // its own line under the same key.
                foreach (Transmission transmission in GameState.transmissions)
                {
                    ObfuscateLine(file, "transmission", transmission.ToString());
                }

                for (int i = 0; i < 16; i++)
                {
                    ObfuscateLine(file, "captainsLog", GameState.captainsLog[i]);
                }

                encodedData = "inventory:";
                for (int i = 0; i < 30; i++)
                {
                    encodedData += GameState.inventory[i, 0].ToString() + "," + GameState.inventory[i, 1].ToString() + ";";
                }

                ObfuscateLine(file, ObfuscationUtil.Collapse(encodedData));

                encodedData = "crew:";
                for (int i = 0; i < 12; i++)
                {
                    encodedData += GameState.crew[i, 0].ToString() + "," + GameState.crew[i, 1].ToString() + ";";
                }

                ObfuscateLine(file, ObfuscationUtil.Collapse(encodedData));


                // Addons, damages and collectibles hold one value per slot, 4, 4 and 16 of them,
                // and each value ends in a semicolon.
                encodedData = "addons:";
                for (int i = 0; i < 4; i++)
                {
                    encodedData += GameState.addons[i].ToString() + ";";
                }

                ObfuscateLine(file, ObfuscationUtil.Collapse(encodedData));

                encodedData = "damages:";
                for (int i = 0; i < 4; i++)
                {
                    encodedData += GameState.damages[i].ToString() + ";";
                }

                ObfuscateLine(file, ObfuscationUtil.Collapse(encodedData));

                encodedData = "collectibles:";
                for (int i = 0; i < 16; i++)
                {
                    encodedData += GameState.collectibles[i].ToString() + ";";
                }

                ObfuscateLine(file, ObfuscationUtil.Collapse(encodedData));

                foreach (System system in systems)
                {
                    if (system != null)
                    {
                        file.Write(ObfuscationUtil.Collapse(system.Serialise()));
                    }
                }
            }
            

            // Set again once the file is closed, to the same value GetNewSaveThread uses.
            ProgramState.savingTick = (short)(ProgramUtil.isWindows ? 15 : 40);
        }

        /// <summary>
        /// Whole-number values are written as decimal text; the callers turn booleans into 1 or 0
        /// first.
        /// </summary>
        private static void ObfuscateLine(StreamWriter file, string key, long number)
        {
            ObfuscateLine(file, key, number.ToString());
        }

        private static void ObfuscateLine(StreamWriter file, string key, string line)
        {
            ObfuscateLine(file, key + ":" + line);
        }

        /// <summary>
        /// Every line of player data passes through here, so this flag check alone decides how each
        /// one is written.
        /// </summary>
        private static void ObfuscateLine(StreamWriter file, string line)
        {
            if (GameState.playerDataObfuscated)
            {
                file.WriteLine(ObfuscationUtil.Obfuscate(line));
            }
            else
            {
                file.WriteLine(line);
            }
        }
        
        private static void WriteLine(StreamWriter file, string key, int number)
        {
            WriteLine(file, key, number.ToString());
        }
        
        /// <summary>
        /// The value is written as it is, so a value containing a colon lands in the line
        /// unchanged.
        /// </summary>
        private static void WriteLine(StreamWriter file, string key, string line)
        {
            file.WriteLine(key + ":" + line);
        }
    }
}
