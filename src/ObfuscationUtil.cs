/*
 * Collapse shortens text made of repeated items, and Expand restores it. Turn shifts each
 * printable ASCII character by an amount that depends on its position, and the two public wrappers
 * run it forwards and backwards. An item ends at a ',', ';' or newline. NextItem, Repeats and
 * IsEnd all use this rule. With pair set, commas stop ending items, so a run of whole ';'-ended
 * groups can be counted. A literal '{' is written doubled, so Expand can tell it from a count.
 */
using System.Text;

namespace Startron
{
    /// <summary>
    /// The two encodings of the cosmos file. Collapse packs runs of a repeated item ("0,"
    /// into "{count}0,", "0,0;" into "{count;}0,0;"), and doubles any '{' of the text; Expand undoes it. Obfuscate
    /// turns the printable characters of a line round by an amount that changes along the line,
    /// so the player's figures are not plain to read; Deobfuscate undoes it.
    /// </summary>
    class ObfuscationUtil
    {
        public static string Collapse(string text)
        {
            StringBuilder collapsed = new StringBuilder();
            int i = 0;
            while (i < text.Length)
            {
                string item = NextItem(text, i, false);
                int count = Repeats(text, i, item);
                string pair = NextItem(text, i, true);
                int pairCount = Repeats(text, i, pair);
                string mark = "}";
                // A pair run wins only if it repeats and covers more text. For "0,0;0,0;0,0;",
                // "0," repeats 2 times (4 characters) while "0,0;" repeats 3 times (12
                // characters), so the output is "{3;}0,0;".
                if (pairCount > 1 && pairCount * pair.Length > count * item.Length)
                {
                    item = pair;
                    count = pairCount;
                    mark = ";}";
                }
                string escaped = item.Replace("{", "{{");
                // Only runs of three or more get a count, so "0,0," is copied as it is.
                if (count > 2) { collapsed.Append('{').Append(count).Append(mark).Append(escaped); }
                else { for (int c = 0; c < count; c++) { collapsed.Append(escaped); } }
                i += count * item.Length;
            }
            return collapsed.ToString();
        }

        public static string Expand(string text)
        {
            StringBuilder expanded = new StringBuilder();
            int i = 0;
            while (i < text.Length)
            {
                // A '{' followed by anything but another '{' opens a count, while "{{" is a
                // literal brace.
                if (text[i] == '{' && i + 1 < text.Length && text[i + 1] != '{')
                {
                    int close = text.IndexOf('}', i);
                    string count = text.Substring(i + 1, close - i - 1);
                    bool pair = count.EndsWith(";");
                    i = close + 1;
                    StringBuilder item = new StringBuilder();
                    while (i < text.Length)
                    {
                        if (text[i] == '{') { item.Append('{'); i += 2; continue; }
                        item.Append(text[i]);
                        i++;
                        // The ';' on the count picks the same end rule that Collapse used, so the
                        // item stops where it stopped.
                        if (IsEnd(item[item.Length - 1], pair)) { break; }
                    }
                    for (int c = int.Parse(count.TrimEnd(';')); c > 0; c--) { expanded.Append(item); }
                }
                else if (text[i] == '{') { expanded.Append('{'); i += 2; }
                else { expanded.Append(text[i]); i++; }
            }
            return expanded.ToString();
        }

        public static string Obfuscate(string line)
        {
            return Turn(line, 1);
        }

        public static string Deobfuscate(string line)
        {
            return Turn(line, -1);
        }

        private static string Turn(string line, int direction)
        {
            char[] characters = line.ToCharArray();
            for (int i = 0; i < characters.Length; i++)
            {
                char c = characters[i];
                if (c >= ' ' && c <= '~')
                {
                    // Adding 95 keeps the sum non-negative when undoing, since a shift is at most
                    // 94. At index 0 the shift is 13, so ' ' becomes '-'.
                    int turned = (c - ' ' + direction * ((i * 7 + 13) % 95) + 95) % 95;
                    characters[i] = (char)(' ' + turned);
                }
            }
            return new string(characters);
        }

        /// <summary>
        /// The item that starts at index: up to and with the next ',' (unless pair is set), ';'
        /// or newline.
        /// </summary>
        private static string NextItem(string text, int index, bool pair)
        {
            int end = index;
            while (end < text.Length && !IsEnd(text[end], pair)) { end++; }
            // An item with no end character at the end of the text runs to its last character.
            return text.Substring(index, global::System.Math.Min(end + 1, text.Length) - index);
        }

        private static int Repeats(string text, int index, string item)
        {
            int count = 1;
            // The next copy is compared in place and counted only if a whole copy fits.
            while (index + (count + 1) * item.Length <= text.Length && string.CompareOrdinal(text, index + count * item.Length, item, 0, item.Length) == 0) { count++; }
            return count;
        }

        private static bool IsEnd(char c, bool pair)
        {
            return (c == ',' && !pair) || c == ';' || c == '\n';
        }
    }
}
