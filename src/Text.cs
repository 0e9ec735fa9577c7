/*
 * Maps numeric tile, resource, centre and colour ids, and string keys, to display text. The tables
 * start empty here and must be filled before lookups return real names. Each getter looks up its
 * key with TryGetValue and returns a fixed fallback when the key is absent, so a missing entry
 * never throws.
 */
using System.Collections.Generic;

namespace Startron
{
    class Text
    {
        public Dictionary<byte, string> tile = new Dictionary<byte, string>();
        public Dictionary<byte, string> resource = new Dictionary<byte, string>();
        public Dictionary<byte, string> centre = new Dictionary<byte, string>();
        public Dictionary<short, string> colour = new Dictionary<short, string>();
        public Dictionary<string, string> text = new Dictionary<string, string>();

        public string[,] database, pirateDatabase;

        /// <summary>
        /// A missing key comes back wrapped, so "intro" gives "TEXT(intro)" and an absent entry
        /// shows up in the output instead of as a blank. A null key makes TryGetValue throw.
        /// </summary>
        public string GetText(string key)
        {
            string value;
            if (text.TryGetValue(key, out value))
                return value;
            else
                return "TEXT(" + key + ")";
        }
        public string GetTileName(byte key)
        {
            string value;
            if (tile.TryGetValue(key, out value))
                return value;
            else
                return "Unknown";
        }
        /// <summary>
        /// An unknown resource id reads as "Nothing", the same fallback GetCentreName uses.
        /// </summary>
        public string GetResourceName(byte key)
        {
            string value;
            if (resource.TryGetValue(key, out value))
                return value;
            else
                return "Nothing";
        }
        public string GetCentreName(byte key)
        {
            string value;
            if (centre.TryGetValue(key, out value))
                return value;
            else
                return "Nothing";
        }
        /// <summary>
        /// Colour ids are short, unlike the byte ids above, and an unknown one reads as
        /// "Transparent".
        /// </summary>
        public string GetColourName(short key)
        {
            string value;
            if (colour.TryGetValue(key, out value))
                return value;
            else
                return "Transparent";
        }
    }
}
