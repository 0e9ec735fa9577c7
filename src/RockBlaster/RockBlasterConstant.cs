/*
 * Fixed limits, sizes and scores for the rock game.
 */
namespace Startron.RockBlaster
{
    class RockBlasterConstant
    {
        /// <summary>
        /// This count and ROCK_BLASTER_ROCKS set the sizes of the bullet and rock arrays in
        /// RockBlasterGameState.
        /// </summary>
        public const byte ROCK_BLASTER_BULLETS = 16;
        public const byte ROCK_BLASTER_BULLET_TICKS = 20;
        public const byte ROCK_BLASTER_ROCKS = 64;
        public const byte ROCK_BLASTER_SPAWN_RATE = 200;
        public const byte ROCK_BLASTER_BIG_ROCK_RADIUS = 6;
        public const byte ROCK_BLASTER_SMALL_ROCK_RADIUS = 3;
        public const byte ROCK_BLASTER_MINIMUM_HEALTH = 2;
        public const byte ROCK_BLASTER_MAXIMUM_HEALTH = 10;
        /// <summary>
        /// Draw uses radius 6 for rocks with health above 5 and radius 3 otherwise.
        /// </summary>
        public const byte ROCK_BLASTER_BIG_ROCK_THRESHOLD = 5;
        public const byte ROCK_BLASTER_BIG_ROCK_POINTS = 100;
        public const byte ROCK_BLASTER_SMALL_ROCK_POINTS = 10;
        /// <summary>
        /// The 79 by 39 area is drawn from 40 left of and 20 above the screen centre.
        /// </summary>
        public const byte ROCK_BLASTER_PLAY_AREA_WIDTH = 79;
        public const byte ROCK_BLASTER_PLAY_AREA_HEIGHT = 39;
        public const int ROCK_BLASTER_START_HIGH_SCORE = 1337;
    }
}
