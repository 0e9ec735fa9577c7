namespace Startron.RockBlaster
{
    /// <summary>
    /// One shot from the ship. It flies one cell a frame in the heading it was fired in, and
    /// ticks counts the frames it has left; 0 means the pool slot is free.
    /// </summary>
    class Bullet
    {
        public int x;
        public int y;
        public byte direction;
        public int ticks;

        public Bullet(int x, int y, byte direction)
        {
            this.x = x;
            this.y = y;
            this.direction = direction;
            ticks = RockBlasterConstant.ROCK_BLASTER_BULLET_TICKS;
        }
    }
}
