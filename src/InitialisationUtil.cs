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

        /// <summary>
        /// The outer wall's nodes, as angles round the ring (the camera's, on radius 20: x =
        /// -r cos, z = r sin). Nodes 21, 23, 9, 15 and 17 start the doors of the shop, bank,
        /// scrapyard, exit and bar, far enough ahead of where the ring's walk offers them that
        /// their buttons stay on the screen.
        /// </summary>
        private static readonly double[] STATION_OUTER_ANGLES = { 106, 109, 112, 115, 118, 121, 124, 127, 130, 133, 148, 172, 196, 221, 245, 269, 284, 313, 328, 353, 18, 43, 58, 91 };

        /// <summary>
        /// The promenade ring of a space station: an outer wall of doors (nodes 0-23), an inner
        /// wall of windows (24-41) and two database displays standing in the corridor (42-43 and
        /// 44-45); above the outer wall runs the rim of its roof (46-69), drawn as lines. A pirate
        /// port's is scratched.
        /// </summary>
        public static Map3D NewSpaceStationMap(bool pirate)
        {
            Map3D map = new Map3D(46 + STATION_OUTER_ANGLES.Length, 46, STATION_OUTER_ANGLES.Length, false, true);
            int outerCount = STATION_OUTER_ANGLES.Length;
            foreach (double angle in STATION_OUTER_ANGLES) { AddRingNode(map, angle, 26, 0); }
            for (int i = 0; i < 18; i++) { AddRingNode(map, i * 20, 17, 0); }
            AddRingNode(map, 15, 18.5, 0);
            AddRingNode(map, 15, 16.5, 0);
            AddRingNode(map, 195, 18.5, 0);
            AddRingNode(map, 195, 16.5, 0);
            foreach (double angle in STATION_OUTER_ANGLES) { AddRingNode(map, angle, 26, 4); }

            byte door = pirate ? (byte)15 : (byte)5;
            byte window = pirate ? (byte)14 : (byte)6;
            byte display = pirate ? (byte)16 : (byte)8;
            for (int i = 0; i < outerCount; i++)
            {
                byte texture = 0;
                if (i == 9 || i == 15 || i == 17 || i == 21) { texture = door; }
                if (i == 23) { texture = 13; }
                map.AddFace(i, (i + 1) % outerCount, texture);
                map.AddLine(46 + i, 46 + (i + 1) % outerCount, true, 15, 8);
            }
            // Seen from the corridor the inner wall runs right to left.
            for (int i = 0; i < 18; i++) { map.AddFace(outerCount + (i + 1) % 18, outerCount + i, i % 2 == 0 ? window : (byte)0); }
            map.AddFace(42, 43, display);
            map.AddFace(43, 42, display);
            map.AddFace(44, 45, display);
            map.AddFace(45, 44, display);
            return map;
        }

        private static void AddRingNode(Map3D map, double angle, double radius, double height)
        {
            map.AddNode(-radius * Math.Cos(angle * Math.PI / 180), height, radius * Math.Sin(angle * Math.PI / 180));
        }
    }
}
