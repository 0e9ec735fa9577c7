/*
 * Holds one Spacejack card: its number from MiniGameConstant, whether it is face up and sideways,
 * and its current and destination positions.
 */
namespace Startron.Spacejack
{
    class Card
    {
        public bool shown;
        public bool sideways;
        public byte face;
        public int x;
        public int y;
        public int destinationX;
        public int destinationY;

        public Card(byte face, bool shown, int x, int y, int destinationX, int destinationY, bool sideways)
        {
            Initialise(face, shown, x, y, destinationX, destinationY, sideways);
        }

        /// <summary>
        /// Sets every field at once, so an existing Card can be reused in place of a new one.
        /// </summary>
        public void Initialise(byte face, bool shown, int x, int y, int destinationX, int destinationY, bool sideways)
        {
            this.face = face;
            this.shown = shown;
            this.x = x;
            this.y = y;
            this.destinationX = destinationX;
            this.destinationY = destinationY;
            this.sideways = sideways;
        }
    }
}
