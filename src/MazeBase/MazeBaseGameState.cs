/*
 * Holds all of the maze game's mutable state as static fields, so every part of the game shares
 * one copy and nothing resets on its own. Derived sizes are computed once from other fields when
 * the class initialises.
 */
namespace Startron.MazeBase
{
    class MazeBaseGameState
    {
        public static byte state = MazeBaseConstant.STATE_MENU;

        public static byte direction = 0;

        public static bool attacking = false;

        public static byte swordPosition = 0;

        public static byte cattoFrame = 0;

        public static byte[,] tiles;

        public static byte[,] secondaryTiles; // to avoid doing multiple passes to check for cell availability

        public static short vignetteColour = 0;

        public static short vignetteTicks = 0;

        public static int mapSize = 20;

        /// <summary>
        /// Static initialisers run in text order, so mapSize 20 gives 10 here. Later changes to
        /// mapSize leave this at 10.
        /// </summary>
        public static int halfMapSize = mapSize / 2;

        public static int wallSize = 2;

        public static int level = 0;

        public static int points = 0;

        public static int health = 0;

        public static int keys = 0;

        public static int camAngle = 0;

        public static int positionX = 0; // x and z describe tile index, not actual position

        public static int positionZ = 0;

        public static int diggerX = 0;

        public static int diggerZ = 0;

        public static int tileCount = 0;

        /// <summary>
        /// With wallSize 2 this is 1.0 and quarterWallSize is 0.5. Neither follows later changes to
        /// wallSize.
        /// </summary>
        public static float halfWallSize = wallSize / 2f;

        public static float quarterWallSize = halfWallSize / 2f;

        public static Map3D geometry;
    }
}
