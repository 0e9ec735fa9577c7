using System.Collections.Generic;
using System.Text;

namespace Startron
{
    /// <summary>
    /// A star system of the cosmos: its centre (a Centre type), its place on the cosmos map, its
    /// links to the systems north, south, east and west (-1 for none), and its bodies. A body's
    /// slot stays null once the body is gone, since other state keeps body indexes.
    /// </summary>
    class System
    {
        public string name;
        public byte type;
        public byte flag;
        public byte spaceColour;
        public int x;
        public int y;
        public int n = -1;
        public int s = -1;
        public int e = -1;
        public int w = -1;
        public Entity[] entities = new Entity[0];

        public System(string name, byte type, byte flag, int x, int y)
        {
            this.name = name;
            this.type = type;
            this.flag = flag;
            this.x = x;
            this.y = y;
        }

        /// <summary>
        /// The save file's lines for this system and each of its bodies, each line ending in a
        /// newline: a "system" line, then per body an "entity" line (or "none" for an empty
        /// slot), its map as rows of numbers, and its storage.
        /// </summary>
        public string Serialise()
        {
            StringBuilder text = new StringBuilder();
            text.Append("system:").Append(string.Join("|", name, type, flag, spaceColour, x, y, n, s, e, w, entities.Length)).Append('\n');
            foreach (Entity entity in entities)
            {
                if (entity == null)
                {
                    text.Append("none:\n");
                    continue;
                }
                int target = entity.target == null ? -1 : global::System.Array.IndexOf(entities, entity.target);
                text.Append("entity:").Append(string.Join("|", entity.name, entity.type, entity.subType, entity.distance, entity.angle, entity.x, entity.y,
                    entity.hostile ? 1 : 0, entity.hasCivilisation ? 1 : 0, entity.hasLithrogen ? 1 : 0, entity.varA, entity.varB, entity.varC,
                    entity.ratingScience, entity.ratingTourism, entity.ratingProduction, entity.lastPlayerX, entity.lastPlayerY, target)).Append('\n');
                text.Append("map:");
                if (entity.map != null)
                {
                    for (int y = 0; y < entity.height; y++)
                    {
                        for (int x = 0; x < entity.width; x++) { text.Append(entity.map[x, y]).Append(','); }
                        text.Append(';');
                    }
                }
                text.Append('\n');
                text.Append("storage:");
                for (int i = 0; i < entity.storage.GetLength(0); i++) { text.Append(entity.storage[i, 0]).Append(',').Append(entity.storage[i, 1]).Append(';'); }
                text.Append('\n');
            }
            return text.ToString();
        }

        /// <summary>
        /// Reads back one system written by Serialise, from its lines starting at index; index is
        /// left after the last line of the system.
        /// </summary>
        public static System Parse(List<string> lines, ref int index)
        {
            string[] values = Value(lines[index++], "system").Split('|');
            System system = new System(values[0], byte.Parse(values[1]), byte.Parse(values[2]), int.Parse(values[4]), int.Parse(values[5]));
            system.spaceColour = byte.Parse(values[3]);
            system.n = int.Parse(values[6]);
            system.s = int.Parse(values[7]);
            system.e = int.Parse(values[8]);
            system.w = int.Parse(values[9]);
            system.entities = new Entity[int.Parse(values[10])];
            int[] targets = new int[system.entities.Length];

            for (int i = 0; i < system.entities.Length; i++)
            {
                if (lines[index].StartsWith("none:")) { index++; continue; }
                values = Value(lines[index++], "entity").Split('|');
                Entity entity = new Entity(values[0], byte.Parse(values[1]), byte.Parse(values[2]), int.Parse(values[3]), int.Parse(values[4]));
                entity.x = int.Parse(values[5]);
                entity.y = int.Parse(values[6]);
                entity.hostile = values[7] == "1";
                entity.hasCivilisation = values[8] == "1";
                entity.hasLithrogen = values[9] == "1";
                entity.varA = byte.Parse(values[10]);
                entity.varB = byte.Parse(values[11]);
                entity.varC = byte.Parse(values[12]);
                entity.ratingScience = int.Parse(values[13]);
                entity.ratingTourism = int.Parse(values[14]);
                entity.ratingProduction = int.Parse(values[15]);
                entity.lastPlayerX = int.Parse(values[16]);
                entity.lastPlayerY = int.Parse(values[17]);
                targets[i] = int.Parse(values[18]);

                string map = Value(lines[index++], "map");
                if (entity.map != null)
                {
                    string[] rows = map.Split(';');
                    for (int y = 0; y < entity.height; y++)
                    {
                        string[] cells = rows[y].Split(',');
                        for (int x = 0; x < entity.width; x++) { entity.map[x, y] = byte.Parse(cells[x]); }
                    }
                }

                string[] storage = Value(lines[index++], "storage").Split(';');
                for (int s = 0; s < entity.storage.GetLength(0); s++)
                {
                    string[] pair = storage[s].Split(',');
                    entity.storage[s, 0] = short.Parse(pair[0]);
                    entity.storage[s, 1] = short.Parse(pair[1]);
                }
                system.entities[i] = entity;
            }

            for (int i = 0; i < system.entities.Length; i++)
            {
                if (system.entities[i] != null && targets[i] > -1) { system.entities[i].target = system.entities[targets[i]]; }
            }
            return system;
        }

        private static string Value(string line, string key)
        {
            if (!line.StartsWith(key + ":")) { throw new global::System.FormatException("Expected " + key + " in the cosmos file"); }
            return line.Substring(key.Length + 1);
        }
    }
}
