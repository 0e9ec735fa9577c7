/*
 * Holds the shared state of play as static fields: the mode, options and colours, where the ship
 * is and what it looks at, the systems of the cosmos, and the crew, cargo, log and transmissions.
 * Game, the processing classes and the renderers read and write these fields directly, so a value
 * changed by one screen is seen by the next one called in the same frame. The captain's log, both
 * station maps and the particle arrays are built when the class is first used.
 */
using System.Collections.Generic;

namespace Startron
{
    /// <summary>
    /// The state of play: what the save file holds, and what the screens share while the game runs.
    /// </summary>
    class GameState
    {
        /// <summary>
        /// Values of mode.
        /// </summary>
        public static class Mode
        {
            /// <summary>
            /// Plain byte constants rather than an enum, so mode is compared with them directly;
            /// Game acts on Splash, Started, MainMenu, Cutscene and Playing.
            /// </summary>
            public const byte Quit = 0;
            public const byte Splash = 1;
            public const byte MainMenu = 2;
            public const byte Started = 3;
            public const byte Playing = 4;
            public const byte Cutscene = 5;
        }

        public static byte mode = Mode.Splash;

        public static short neutralInterfaceColour;
        public static short actionInterfaceColour;
        public static short litGroundColour;
        public static short darkGroundColour;
        public static short wipeColour;
        public static short engineColour;
        public static short stationFloorLightColourOverride;
        public static short stationFloorDarkColourOverride;

        public static bool beeperOn;
        public static bool transitionCinematics;
        public static bool buildUnlimited;
        public static bool cosmosExists;
        public static bool playerDataObfuscated;
        public static bool captainsLogOpen;
        public static bool transmissionsOpen;
        public static bool flashTransmission;
        public static bool actionStations;
        public static bool shields;
        public static bool drawEvasion;
        public static bool drawRamLines;
        public static bool destructionSystemOn;
        /// <summary>
        /// True while the ship rests in a system and false during a hop; starting a hop and
        /// entering the system both require it.
        /// </summary>
        public static bool systemAvailable;
        public static bool bodyAvailable;
        public static bool flipSide;
        public static bool buildMenuOpen;
        public static bool energyFunnelZoomedIn;
        public static bool poweredMineFlag;
        public static bool poweredRefineryFlag;
        public static bool poweredYardFlag;

        /// <summary>
        /// location picks the view under the overview (0 cosmos map, 1 system, 2 body) and
        /// perspective the screen (0 overview, 1 engineering, 2 cargo bay, 4 bridge, 5 station, 6
        /// readyroom); the seeking values replace both once the doors have closed.
        /// </summary>
        public static byte location;
        public static byte perspective;
        public static byte seekingLocation;
        public static byte seekingPerspective;
        public static byte room = 5;
        public static byte shipDirection;
        public static byte userInterface;
        public static byte levelGround;
        public static byte levelAir;
        public static byte menuChoice;
        public static byte destructionCode;

        /// <summary>
        /// Each hop costs one; at 0 no hop starts, and reaching 1 shows a warning.
        /// </summary>
        public static short petroop;
        public static short maxPetroop;

        public static int introSlide;
        public static int cutsceneSlide;
        public static int cutsceneFrame;
        public static int systemCount;
        /// <summary>
        /// inSystem indexes systems and is set on arrival; inEntity and targetEntity are set to -1
        /// when a hop starts.
        /// </summary>
        public static int inSystem;
        public static int inEntity;
        public static int targetEntity;
        /// <summary>
        /// The ship's cell on the cosmos map, moved one cell at a time in x and y towards the
        /// target system.
        /// </summary>
        public static int cosmosPosX;
        public static int cosmosPosY;
        public static int systemPosX;
        public static int systemPosY;
        public static int bodyPosX;
        public static int bodyPosY;
        public static int camPosX;
        public static int camPosY;
        public static int chits;
        public static int bankChits;
        public static int bankTransactionSize = 1;
        public static int visitedSystems;
        public static int rockBlasterHighScore;
        public static int lintorianSystem;
        public static int beeboopSystem;
        public static int grogSystem;
        public static int storyPoint;
        public static int fine;
        public static int captainsLogLine;
        public static int cargoChoice;
        public static int damageChoice;
        public static int destructionCountdown;
        public static int encounterCountdown;
        public static int jobIndex = -1;
        public static int lookingAtCollectible;
        public static int page;
        public static int viewingTransmission;
        public static int buildChoice;
        public static int mineTick;
        public static int supplyTicks;
        public static int wormAngle;
        public static int wormHoleAngle;
        public static int gasGiantAngle;
        public static int energyFunnelFired;
        public static int energyFunnelFiredPosX;
        public static int energyFunnelFiredPosY;
        public static int energyFunnelDrawToX;
        public static int energyFunnelAimSystem;
        public static int energyFunnelAimEntity;
        public static int target3DAngleFrom = -1;
        public static int target3DAngleTo = -1;

        /// <summary>
        /// Seconds of play, one tick per 1000 ms; autosave tests multiples of it.
        /// </summary>
        public static long cosmosClock;
        public static long lastBridgeMessageTime = -1;
        public static long lastCountdownTime;
        public static long lastFutonJoke;
        public static long transmissionStaticUpdate;

        public static float galaxyAngle;
        public static float centreScale = 1f;

        public static double evasionAngle;
        public static double stationTorusAngle;
        public static double cam3DX;
        public static double cam3DY = 5;
        public static double cam3DZ;
        public static double cam3DAX;
        public static double cam3DAY;

        public static string cosmosName;
        public static string cosmosReadout;
        public static string headline;

        /// <summary>
        /// Sixteen lines, each starting as an empty string, so opening the log copies a string, not
        /// null, into typedString.
        /// </summary>
        public static string[] captainsLog = NewCaptainsLog();
        public static string[] leftBridgeChat = new string[6];
        public static string[] rightBridgeChat = new string[6];

        /// <summary>
        /// Same shape as a body's storage: 30 slots of two values.
        /// </summary>
        public static short[,] inventory = new short[30, 2];
        public static byte[,] crew = new byte[12, 2];
        public static byte[] addons = new byte[4];
        /// <summary>
        /// A hop is refused while this contains 1.
        /// </summary>
        public static byte[] damages = new byte[4];
        public static byte[] collectibles = new byte[16];

        public static bool[,] cloudMap;

        public static System[] systems;
        public static System menuSystem;
        public static Entity menuPlanet;

        public static List<Transmission> transmissions = new List<Transmission>();
        public static Transmission conversation;

        public static short[,] currentMenu;

        public static Map3D currentMap;
        /// <summary>
        /// Both station maps are built once, the second with the flag of NewSpaceStationMap set to
        /// true.
        /// </summary>
        public static Map3D spaceStationMap = InitialisationUtil.NewSpaceStationMap(false);
        public static Map3D pirateSpaceStationMap = InitialisationUtil.NewSpaceStationMap(true);

        public static Particle[] particles = new Particle[64];
        public static DustParticle[] dustParticles = new DustParticle[64];
        public static CoronaParticle[] coronaParticles = new CoronaParticle[8];

        public static string[] NewCaptainsLog()
        {
            string[] log = new string[16];
            for (int i = 0; i < log.Length; i++) { log[i] = ""; }
            return log;
        }

        /// <summary>
        /// The newest transmission, or null when none has come.
        /// </summary>
        public static Transmission GetLastTransmission()
        {
            // Guards a null list as well as an empty one; callers such as Arrive and the flash
            // timer handle the null result.
            if (transmissions == null || transmissions.Count == 0) { return null; }
            return transmissions[transmissions.Count - 1];
        }
    }
}
