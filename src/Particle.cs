namespace Startron
{
    /// <summary>
    /// A spark in the system or body view. dir 0..7 moves it a cell a tick, 8 keeps it still.
    /// </summary>
    class Particle
    {
        public int x;
        public int y;
        public byte dir;
        public short colour;
        public short lowColour;
        public int ticks;
    }

    /// <summary>
    /// A ring that grows around the centre of a star system.
    /// </summary>
    class CoronaParticle
    {
        public int x;
        public int y;
        public int radius;
        public short colour;
        public int ticks;
    }

    /// <summary>
    /// A mote of dust drifting through a star system.
    /// </summary>
    class DustParticle
    {
        public float x;
        public float y;
        public float speedX;
        public float speedY;
        public short colour;
        public int ticks;
    }
}
