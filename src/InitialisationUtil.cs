using System;

namespace Startron
{
    class InitialisationUtil
    {
        private static readonly Random random = new Random();

        /// <summary>
        /// The settings before startron.cfg is read.
        /// </summary>
        public static void ResetSettings()
        {
            SwitchLanguage("en-gb");
            ProgramState.languageSelector = 0;
            ProgramState.autosaveInterval = 600000;
            ProgramState.obfuscatePlayerData = true;
            GameState.cosmosName = "cosmos";
            GameState.beeperOn = true;
            GameState.transitionCinematics = true;
            GameState.neutralInterfaceColour = 1;
            GameState.actionInterfaceColour = 2;
        }

        public static void SwitchLanguage(string language)
        {
            ProgramState.language = language;
            ProgramState.text = language == "en-us" ? new TextEnUs() : new TextEnGb();
        }

        /// <summary>
        /// A sparse field of stars, indexed [x, y]: 0 none, 1 bright, 2 grey, 3 dim.
        /// </summary>
        public static byte[,] GenerateStarField(int width, int height)
        {
            byte[,] field = new byte[width, height];
            for (int x = 0; x < width; x++)
            {
                for (int y = 0; y < height; y++)
                {
                    if (random.Next(40) == 0) { field[x, y] = (byte)random.Next(1, 4); }
                }
            }
            return field;
        }
    }
}
