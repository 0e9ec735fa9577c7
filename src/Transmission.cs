namespace Startron
{
    /// <summary>
    /// A message received by the ship: who sends it (frame), the system and body it points at
    /// (-1 for none), and its text, whose lines are split by &lt;br/&gt;.
    /// </summary>
    class Transmission
    {
        public byte frame;
        public int systemIndex;
        public int entityIndex;
        public int x;
        public int y;
        public string text;
        public bool seen;
        public int lineCount;

        public Transmission(byte frame, int systemIndex, int entityIndex, int x, int y, string text)
        {
            this.frame = frame;
            this.systemIndex = systemIndex;
            this.entityIndex = entityIndex;
            this.x = x;
            this.y = y;
            this.text = text;
            lineCount = text.Split("<br/>").Length - 1;
        }

        /// <summary>
        /// The save file's form: the numbers, then the text, which may hold commas.
        /// </summary>
        public override string ToString()
        {
            return frame + "," + systemIndex + "," + entityIndex + "," + x + "," + y + "," + (seen ? 1 : 0) + "," + text;
        }

        public static Transmission Parse(string line)
        {
            string[] parts = line.Split(',', 7);
            Transmission transmission = new Transmission(byte.Parse(parts[0]), int.Parse(parts[1]), int.Parse(parts[2]), int.Parse(parts[3]), int.Parse(parts[4]), parts[6]);
            transmission.seen = parts[5] == "1";
            return transmission;
        }
    }
}
