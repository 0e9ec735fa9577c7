/*
 * Holds process-wide program and display state as static fields, read and written directly by
 * Program, the station handlers and the captain's log drawing. Fields with initializers start at
 * those values, and the rest start at their type's default.
 */
namespace Startron
{
    class ProgramState
    {
        /// <summary>
        /// While this is false, the captain's log drawing draws nothing.
        /// </summary>
        public static bool showUi = true;

        public static bool devMode;
        public static bool itemMode;
        /// <summary>
        /// Selects 50 console rows instead of 60 during setup. It is forced true when setup at the
        /// normal height throws.
        /// </summary>
        public static bool squished;
        public static bool refreshLinuxTerminalOnDraw;

        public static bool keyLock;

        public static bool lastPlayMusic;
        public static bool playMusic;
        /// <summary>
        /// The captain's log cursor is drawn only on frames when this is set.
        /// </summary>
        public static bool flash;
        public static bool obfuscatePlayerData;
        public static bool optionsModified;
        public static bool showDebug;

        public static byte languageSelector;
        public static byte messageQuantity;
        public static byte lastMessageResource;
        public static byte transitionStage;
        public static byte menuMode;

        public static short screenWidth;
        public static short screenHeight;
        public static short midScreenX;
        public static short midScreenY;
        public static short halfMidScreenX;
        public static short halfMidScreenY;
        public static short savingTick = 0;
        public static short creditsSplashPosition1 = 150;
        public static short creditsSplashPosition2;
        public static short introFrame;

        public static short marqueeIndex;

        public static short drawColour = 0;

        public static short drawOffsetX;
        public static short drawOffsetY;

        public static short messageTick = 0;

        /// <summary>
        /// Window position, passed only to the Windows console setup.
        /// </summary>
        public static int windowX;
        public static int windowY;
        public static int menuStarsX;
        public static int autosaveInterval;
        public static int transitionDoor;
        public static int optionsChoice;

        public static short[,] picture = new short[32, 32];

        public static int cursorX = 0;
        public static int cursorY = 0;

        /// <summary>
        /// Shown in place of the stored entry on the captain's log line being edited. Its length
        /// sets the cursor column.
        /// </summary>
        public static string typedString;

        public static string message;
        public static string warning;
        public static string language;

        public static float menuZoom = 0f;
        public static float menuTitlePosition = -12f;
        public static float menuButtonPosition = 64f;

        /// <summary>
        /// Text lookup by key. Console setup reads the title from it, so it must be assigned before
        /// Main reaches setup.
        /// </summary>
        public static Text text;
    }
}
