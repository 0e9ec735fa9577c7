/*
 * Holds the fixed numbers the maze game shares: game-state codes, the byte codes for maze tiles,
 * and tuning values for map digging, attack timing and the 3D view. The generator names below
 * reuse the tile values, so code written with either set of names compares equal.
 */
namespace Startron.MazeBase
{
    class MazeBaseConstant
    {
        /// <summary>
        /// The state codes 0 to 3 use the same numbers as the tile codes, so the two kinds of value
        /// must not be compared with each other.
        /// </summary>
        public const byte STATE_MENU = 0;
        public const byte STATE_GAME = 1;
        public const byte STATE_WIN = 2;
        public const byte STATE_LOSE = 3;

        public const byte NOTHING = 0;
        public const byte TILE_WALL = 1;
        public const byte TILE_POINTS = 2;
        public const byte TILE_GOAL = 3;
        public const byte TILE_BADDY = 4;
        public const byte TILE_BADDY_ATTACK = 5;
        public const byte TILE_DOOR = 7;
        public const byte TILE_KEY = 8;
        public const byte TILE_OPEN_DOOR = 9;
        /// <summary>
        /// The same codes by the names the maze generator uses; BADDIE2 takes the unused 6.
        /// </summary>
        public const byte EMPTY_TILE = NOTHING, WALL_TILE = TILE_WALL, ITEM = TILE_POINTS, EXIT = TILE_GOAL, BADDIE = TILE_BADDY, BADDIE2 = 6, DOOR = TILE_DOOR, KEY = TILE_KEY;
        public const byte MAP_X_MOD = 5;
        public const byte MAP_Z_MOD = 2;
        public const byte VIGNETTE_TIME = 25;
        public const int MAP_DIG_ITERATIONS = 1000;
        /// <summary>
        /// This is set by hand to half of MAP_DIG_ITERATIONS, so the two must be changed together.
        /// </summary>
        public const int HALF_MAP_DIG_ITERATIONS = 500;
        public const int BADDY_ATTACK_TICK = 1000;
        public const int PLAYER_ATTACK_TICK = 5;
        public const double FOV = 60d;
        /// <summary>
        /// DOUBLE_FOV and HALF_FOV are written as literals (2 x 60 and 60 / 2), so changing FOV
        /// means updating both.
        /// </summary>
        public const double DOUBLE_FOV = 120d;
        public const double HALF_FOV = 30d;
        public const double HORIZONTAL_SCALE_3D = 108d;
        public const double VERTICAL_SCALE_3D = 2d;

        /// <summary>
        /// Both arrays have five entries. Being static readonly fixes the references but not the
        /// contents, so any code can overwrite an entry.
        /// </summary>
        public static readonly byte[] POINTS_PER_LEVEL = new byte[] { 4, 6, 8, 16, 1 };
        public static readonly short[] FLOOR_COLOURS = new short[] { 1, 2, 4, 5, 6 };
    }
}
