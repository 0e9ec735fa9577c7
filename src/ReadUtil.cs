/*
 * Loads the settings file and a saved cosmos into ProgramState and GameState, and reads pictures
 * and scenes from the art folder beside the executable. LoadConfig is applied over the values
 * ResetSettings sets, and a key it does not find leaves them in place. LoadCosmos parses the whole
 * file into local lists and a key/value table first, then copies them into GameState in one run.
 * The image and scene readers return blank or empty art for missing files, so the drawing code can
 * be called on either.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Startron
{
    /// <summary>
    /// Reads what WriteUtil writes (startron.cfg and the cosmos file), and the game's art.
    /// </summary>
    class ReadUtil
    {
        /// <summary>
        /// Reads startron.cfg, if there is one, over the defaults. Each line is "key:value";
        /// unknown keys and unreadable values are passed over.
        /// </summary>
        public static void LoadConfig()
        {
            if (!File.Exists("startron.cfg")) { return; }
            foreach (string line in File.ReadAllLines("startron.cfg"))
            {
                // Only the first colon splits the line, so a value may itself hold colons.
                int colon = line.IndexOf(':');
                if (colon < 0) { continue; }
                string value = line.Substring(colon + 1);
                // Only the exact text "on" switches a flag on; any other value switches it off.
                bool on = value == "on";
                switch (line.Substring(0, colon))
                {
                    case "language":
                        // A language not in Constant.LANGUAGES keeps the current one; otherwise
                        // its position in that list becomes the menu selector.
                        if (Array.IndexOf(Constant.LANGUAGES, value) < 0) { break; }
                        ProgramState.languageSelector = (byte)Array.IndexOf(Constant.LANGUAGES, value);
                        InitialisationUtil.SwitchLanguage(value);
                        break;
                    case "music": ProgramState.playMusic = on; break;
                    case "squished": ProgramState.squished = on; break;
                    case "cosmos": GameState.cosmosName = value; break;
                    case "unlimited": GameState.buildUnlimited = on; break;
                    // The key's name differs from the field it sets; LinuxConsole.Draw reads that
                    // field to repaint every cell each frame.
                    case "refreshLinuxWindowOnDraw": ProgramState.refreshLinuxTerminalOnDraw = on; break;
                    case "autosave": int.TryParse(value, out ProgramState.autosaveInterval); break;
                    case "windowX": int.TryParse(value, out ProgramState.windowX); break;
                    case "windowY": int.TryParse(value, out ProgramState.windowY); break;
                    case "obfuscatePlayerData": ProgramState.obfuscatePlayerData = on; break;
                    case "transitionCinematics": GameState.transitionCinematics = on; break;
                    case "beeper": GameState.beeperOn = on; break;
                    case "neutralInterfaceColour": short.TryParse(value, out GameState.neutralInterfaceColour); break;
                    case "actionInterfaceColour": short.TryParse(value, out GameState.actionInterfaceColour); break;
                }
            }
        }

        public static void CheckForCosmos(string name)
        {
            GameState.cosmosExists = File.Exists(name + ".cms");
        }

        /// <summary>
        /// Reads the cosmos file back into GameState, line by line in the order SaveCosmos
        /// writes it. Returns false, changing nothing, when the file is missing or unreadable.
        /// </summary>
        public static bool LoadCosmos(string name)
        {
            try
            {
                List<string> lines = new List<string>(File.ReadAllLines(name + ".cms"));
                // The second line says whether the player data lines are encoded; the first line
                // is not read here, and the data starts at index 2.
                bool obfuscated = lines[1] == "playerDataObfuscated:True";
                int index = 2;
                Dictionary<string, string> values = new Dictionary<string, string>();
                List<Transmission> transmissions = new List<Transmission>();
                string[] captainsLog = new string[16];
                int logLine = 0;
                string key;
                // Reads key:value lines until the collectibles key, which must come last in the
                // player block. A line without a colon makes Substring throw, and the catch
                // returns false.
                do
                {
                    string line = obfuscated ? ObfuscationUtil.Deobfuscate(lines[index]) : lines[index];
                    index++;
                    int colon = line.IndexOf(':');
                    key = line.Substring(0, colon);
                    string value = line.Substring(colon + 1);
                    // Transmissions and captain's log lines may repeat, so they are collected in
                    // order rather than kept in the table; at most 16 log lines fit, and a 17th
                    // throws.
                    if (key == "transmission") { transmissions.Add(Transmission.Parse(value)); }
                    else if (key == "captainsLog") { captainsLog[logLine++] = value; }
                    else { values[key] = key == "headline" ? value : ObfuscationUtil.Expand(value); }
                }
                while (key != "collectibles");

                List<System> systems = new List<System>();
                // Everything after the player block is joined, expanded as one text and split into
                // lines again. Each System.Parse call advances systemLine past the lines it uses,
                // and the loop stops at the first line that does not start a system.
                List<string> systemLines = new List<string>(ObfuscationUtil.Expand(string.Join("\n", lines.GetRange(index, lines.Count - index))).Split('\n'));
                int systemLine = 0;
                while (systemLine < systemLines.Count && systemLines[systemLine].StartsWith("system:"))
                {
                    systems.Add(System.Parse(systemLines, ref systemLine));
                }

                GameState.playerDataObfuscated = obfuscated;
                GameState.location = byte.Parse(values["location"]);
                GameState.perspective = byte.Parse(values["perspective"]);
                GameState.room = byte.Parse(values["room"]);
                // The menu is derived from the room, so the room must be assigned before this
                // line.
                GameState.currentMenu = GameUtil.GetCurrentMenuFromRoom(GameState.room);
                GameState.flipSide = values["flipSide"] == "1";
                GameState.cosmosPosX = int.Parse(values["cosmosX"]);
                GameState.cosmosPosY = int.Parse(values["cosmosY"]);
                GameState.systemPosX = int.Parse(values["systemX"]);
                GameState.systemPosY = int.Parse(values["systemY"]);
                GameState.bodyPosX = int.Parse(values["bodyX"]);
                GameState.bodyPosY = int.Parse(values["bodyY"]);
                GameState.inSystem = int.Parse(values["inSystem"]);
                GameState.inEntity = int.Parse(values["inEntity"]);
                GameState.chits = int.Parse(values["chits"]);
                GameState.bankChits = int.Parse(values["bankChits"]);
                GameState.visitedSystems = int.Parse(values["visitedSystems"]);
                GameState.rockBlasterHighScore = int.Parse(values["rockBlasterHighScore"]);
                GameState.lintorianSystem = int.Parse(values["lintorianSystem"]);
                GameState.beeboopSystem = int.Parse(values["beeboopSystem"]);
                GameState.grogSystem = int.Parse(values["grogSystem"]);
                GameState.petroop = short.Parse(values["petroop"]);
                GameState.maxPetroop = short.Parse(values["maxPetroop"]);
                GameState.galaxyAngle = int.Parse(values["galaxyAngle"]);
                GameState.cosmosClock = long.Parse(values["cosmosClock"]);
                GameState.headline = values["headline"];
                GameState.storyPoint = int.Parse(values["storyPoint"]);
                GameState.engineColour = short.Parse(values["engineColour"]);
                GameState.shields = values["shields"] == "1";
                GameState.fine = int.Parse(values["fine"]);
                GameState.transmissions = transmissions;
                GameState.captainsLog = captainsLog;
                // The inventory always has 30 slots and the crew 12 berths, whatever the file
                // holds beyond them.
                GameState.inventory = ReadPairs(values["inventory"], 30);
                short[,] crew = ReadPairs(values["crew"], 12);
                GameState.crew = new byte[12, 2];
                // Crew values are read as shorts and narrowed to bytes for the crew table.
                for (int i = 0; i < 12; i++) { GameState.crew[i, 0] = (byte)crew[i, 0]; GameState.crew[i, 1] = (byte)crew[i, 1]; }
                GameState.addons = ReadList(values["addons"]);
                GameState.damages = ReadList(values["damages"]);
                GameState.collectibles = ReadList(values["collectibles"]);
                // The systems array has a fixed room for 128 systems; systemCount gives how many
                // of them are filled.
                GameState.systems = new System[128];
                systems.CopyTo(GameState.systems);
                GameState.systemCount = systems.Count;
                // The log and transmission views, the destruction countdown and the target are not
                // saved, so loading resets them to their starting state.
                GameState.captainsLogLine = 0;
                GameState.captainsLogOpen = false;
                GameState.transmissionsOpen = false;
                GameState.destructionSystemOn = false;
                GameState.destructionCountdown = 0;
                GameState.targetEntity = GameState.inEntity;
                GameState.systemAvailable = true;
                // An inEntity of -1 means the player is not inside an entity, so the body view is
                // not offered.
                GameState.bodyAvailable = GameState.inEntity > -1;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// A picture of the art folder: one text line a row, of comma-separated colour codes
        /// (16 transparent), as the menu's picture editor exports it. Indexed [x, y]. A missing
        /// picture comes back blank (all transparent), 16 by 6.
        /// </summary>
        public static short[,] LoadImage(string path)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "art", path + ".txt");
            if (!File.Exists(file)) { return Blank(16, 6); }
            string[] rows = File.ReadAllLines(file);
            // The first row sets the width: "1,2,16," has its trailing comma trimmed and gives 3
            // columns. The row count sets the height.
            short[,] image = new short[rows[0].TrimEnd(',').Split(',').Length, rows.Length];
            for (int y = 0; y < rows.Length; y++)
            {
                string[] cells = rows[y].TrimEnd(',').Split(',');
                // Extra cells in a longer row are dropped. Cells missing from a shorter row stay
                // 0, which DrawImage draws as colour 0.
                for (int x = 0; x < cells.Length && x < image.GetLength(0); x++) { image[x, y] = short.Parse(cells[x]); }
            }
            return image;
        }

        /// <summary>
        /// A scene of the art folder: one string a screen row. A missing scene is empty.
        /// </summary>
        public static string[] LoadScene(string path)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "art", path + ".txt");
            // An empty scene makes DrawScene draw nothing.
            return File.Exists(file) ? File.ReadAllLines(file) : new string[0];
        }

        public static short[,] Blank(int width, int height)
        {
            short[,] image = new short[width, height];
            // 16 is outside 0..15, so DrawImage skips every cell and a blank image draws as
            // nothing.
            for (int x = 0; x < width; x++) { for (int y = 0; y < height; y++) { image[x, y] = 16; } }
            return image;
        }

        /// <summary>
        /// Reads count "id,amount" pairs separated by ';'. For example, "3,2;0,0" with count 2
        /// gives {3,2} and {0,0}. Items beyond count are ignored, and fewer than count makes the
        /// indexing throw.
        /// </summary>
        private static short[,] ReadPairs(string list, int count)
        {
            short[,] pairs = new short[count, 2];
            string[] items = list.Split(';');
            for (int i = 0; i < count; i++)
            {
                string[] pair = items[i].Split(',');
                pairs[i, 0] = short.Parse(pair[0]);
                pairs[i, 1] = short.Parse(pair[1]);
            }
            return pairs;
        }

        private static byte[] ReadList(string list)
        {
            // A trailing ';' is trimmed first, so "1;4;" gives {1, 4} instead of an empty last
            // item that byte.Parse would reject.
            string[] items = list.TrimEnd(';').Split(';');
            byte[] values = new byte[items.Length];
            for (int i = 0; i < items.Length; i++) { values[i] = byte.Parse(items[i]); }
            return values;
        }
    }
}
