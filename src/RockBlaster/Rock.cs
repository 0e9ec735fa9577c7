namespace Startron.RockBlaster
{
    /// <summary>
    /// One rock drifting dx, dy cells a frame. health falls by one with each hit; 0 means the pool
    /// slot is free.
    /// </summary>
    class Rock
    {
        public double x;
        public double y;
        public double dx;
        public double dy;
        public int health;

        public Rock(double x, double y, double dx, double dy, int health)
        {
            this.x = x;
            this.y = y;
            this.dx = dx;
            this.dy = dy;
            this.health = health;
        }
    }
}
