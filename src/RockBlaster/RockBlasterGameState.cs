/*
 * Keeps the rock game's live state as statics read by the renderer, with fixed-size bullet and
 * rock arrays whose slots start null.
 */
namespace Startron.RockBlaster
{
    class RockBlasterGameState
    {
        public static byte shipDirection = 0;

        /// <summary>
        /// Draw places play point 40,20 at the middle of the screen.
        /// </summary>
        public static int shipX = 40;

        public static int shipY = 20;

        public static bool alive = false;

        public static int lastBullet = 0;

        public static int lastRock = 0;

        public static int rockTicks = 0;

        public static int points = 0;

        public static Bullet[] bullets = new Bullet[RockBlasterConstant.ROCK_BLASTER_BULLETS];

        public static Rock[] rocks = new Rock[RockBlasterConstant.ROCK_BLASTER_ROCKS];
    }
}
