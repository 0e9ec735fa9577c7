using System;

namespace Startron
{
    /// <summary>
    /// Shared steps of play: where the player is, moving between rooms, transmissions, messages,
    /// and the player's new ship.
    /// </summary>
    class GameUtil
    {
        private static readonly Random random = new Random();

        public static System GetCurrentSystem()
        {
            if (GameState.systems == null || GameState.inSystem < 0 || GameState.inSystem >= GameState.systems.Length) { return null; }
            return GameState.systems[GameState.inSystem];
        }

        public static Entity GetCurrentEntity()
        {
            return GetCurrentEntity(GetCurrentSystem());
        }

        /// <summary>
        /// The body the ship is at in the system, or null when it is at none or the body is gone.
        /// </summary>
        public static Entity GetCurrentEntity(System system)
        {
            if (system == null || GameState.inEntity < 0 || GameState.inEntity >= system.entities.Length) { return null; }
            return system.entities[GameState.inEntity];
        }

        /// <summary>
        /// Moves the player to a location (0 cosmos map, 1 star system, 2 body) and perspective
        /// (0 viewscreen, 1 engineering, 2 cargo bay, 4 bridge, 5 space station, 6 ready room).
        /// With transition cinematics on, the doors close and open around the move; Game carries
        /// it out.
        /// </summary>
        public static void Transition(byte location, byte perspective)
        {
            GameState.seekingLocation = location;
            GameState.seekingPerspective = perspective;
            if (!GameState.transitionCinematics)
            {
                GameState.location = location;
                GameState.perspective = perspective;
            }
            else if (ProgramState.transitionStage == 0)
            {
                ProgramState.transitionStage = 1;
                ProgramState.transitionDoor = 0;
            }
        }

        /// <summary>
        /// The player of a new game: aboard at Cattus Prime in the first system, with the
        /// supplies for a first colony.
        /// </summary>
        public static void ResetPlayer()
        {
            GameState.location = 1;
            GameState.perspective = 0;
            GameState.seekingLocation = 1;
            GameState.seekingPerspective = 0;
            GameState.room = 5;
            GameState.inSystem = 0;
            GameState.inEntity = 0;
            GameState.targetEntity = 0;
            GameState.cosmosPosX = 0;
            GameState.cosmosPosY = 0;
            GameState.systemPosX = GameState.systems[0].entities[0].x;
            GameState.systemPosY = GameState.systems[0].entities[0].y;
            GameState.bodyPosX = 0;
            GameState.bodyPosY = 0;
            GameState.flipSide = false;
            GameState.systemAvailable = true;
            GameState.bodyAvailable = true;
            GameState.chits = 1000;
            GameState.bankChits = 0;
            GameState.visitedSystems = 1;
            GameState.rockBlasterHighScore = RockBlaster.RockBlasterConstant.ROCK_BLASTER_START_HIGH_SCORE;
            GameState.maxPetroop = 10;
            GameState.petroop = 10;
            GameState.galaxyAngle = 0;
            GameState.cosmosClock = 0;
            GameState.headline = ProgramState.text.GetText("eventSpace");
            GameState.storyPoint = 0;
            GameState.engineColour = 12;
            GameState.shields = false;
            GameState.fine = 0;
            GameState.transmissions.Clear();
            GameState.captainsLog = GameState.NewCaptainsLog();
            GameState.captainsLogLine = 0;
            GameState.inventory = new short[30, 2];
            // Hard metal for the mine and roads, conductors for the absorber and conduits, metal
            // for the dwelling and the life forms to live in it; Space Dock 1 sells the rest.
            InventoryUtil.Give(GameState.inventory, 130, 12);
            InventoryUtil.Give(GameState.inventory, 135, 11);
            InventoryUtil.Give(GameState.inventory, 132, 2);
            InventoryUtil.Give(GameState.inventory, 97, 1);
            GameState.crew = new byte[12, 2];
            GameState.crew[0, 0] = 1;
            GameState.crew[0, 1] = 1;
            GameState.crew[1, 0] = 1;
            GameState.crew[1, 1] = 14;
            GameState.addons = new byte[4];
            GameState.damages = new byte[4];
            GameState.collectibles = new byte[16];
            ResetBridge();
        }

        public static void ResetBridge()
        {
            GameState.leftBridgeChat = new string[6];
            GameState.rightBridgeChat = new string[6];
            GameState.lastBridgeMessageTime = -1;
        }

        /// <summary>
        /// Adds a line to the bridge's left chat, moving the older lines up when it is full.
        /// </summary>
        public static void AddLeftBridgeMessage(string message)
        {
            string[] chat = GameState.leftBridgeChat;
            int slot = Array.IndexOf(chat, null);
            if (slot == -1)
            {
                Array.Copy(chat, 1, chat, 0, chat.Length - 1);
                slot = chat.Length - 1;
            }
            chat[slot] = message;
            GameState.lastBridgeMessageTime = ProgramUtil.GetMillis();
        }

        public static void SendTransmission(byte frame, string text)
        {
            SendTransmission(frame, -1, -1, text);
        }

        public static void SendTransmission(byte frame, int systemIndex, string text)
        {
            SendTransmission(frame, systemIndex, -1, text);
        }

        /// <summary>
        /// A new, unseen transmission from the character of the frame, pointing at a system and
        /// a body of it (-1 for none). The transmissions panel opens on it.
        /// </summary>
        public static void SendTransmission(byte frame, int systemIndex, int entityIndex, string text)
        {
            GameState.transmissions.Add(new Transmission(frame, systemIndex, entityIndex, -1, -1, text));
            GameState.viewingTransmission = GameState.transmissions.Count - 1;
        }

        /// <summary>
        /// Shows a message for three seconds (30 ticks of 100 ms).
        /// </summary>
        public static void SetMessage(string message)
        {
            ProgramState.message = message;
            ProgramState.warning = null;
            ProgramState.messageTick = 30;
        }

        public static void SetWarning(string warning)
        {
            ProgramState.warning = warning;
            ProgramState.message = null;
            ProgramState.messageTick = 30;
        }

        public static bool SystemHasBlackHole(System system)
        {
            return system.type == 1 || (system.type >= 17 && system.type <= 24);
        }

        /// <summary>
        /// Whether the system's centre gives light: all but a black hole, a worm hole and a
        /// nebula, as the views light their bodies.
        /// </summary>
        public static bool SystemHasSun(System system)
        {
            return system.type != 1 && system.type != 3 && system.type != 7;
        }

        /// <summary>
        /// Called once a clock second: now and then a part of the ship wears out (1 cosmos drive,
        /// 2 system drive, 3 communications, 4 telepopper). Engineering repairs it.
        /// </summary>
        public static void CheckForDamage()
        {
            if (random.Next(600) != 0) { return; }
            byte damage = (byte)random.Next(1, 5);
            if (AttributeUtil.Contains(GameState.damages, damage)) { return; }
            AttributeUtil.Add(GameState.damages, damage);
            string[] warnings = { "damagedCosmosDrive", "damagedSystemDrive", "damagedCommunications", "damagedTelepopper" };
            SetWarning(ProgramState.text.GetText(warnings[damage - 1]));
        }

        /// <summary>
        /// Changes a rating of a body (0 science, 1 tourism, 2 production), kept within 0..100.
        /// </summary>
        public static void ModifyEntityRating(Entity entity, byte type, int amount)
        {
            switch (type)
            {
                case 0: entity.ratingScience = Math.Clamp(entity.ratingScience + amount, 0, 100); break;
                case 1: entity.ratingTourism = Math.Clamp(entity.ratingTourism + amount, 0, 100); break;
                default: entity.ratingProduction = Math.Clamp(entity.ratingProduction + amount, 0, 100); break;
            }
        }

        /// <summary>
        /// The ship blows up: the cutscene plays, then play goes on in a new ship back at Cattus
        /// Prime, with an empty hold.
        /// </summary>
        public static void SelfDestruct()
        {
            GameState.destructionSystemOn = false;
            GameState.destructionCountdown = 0;
            GameState.destructionCode = 0;
            GameState.actionStations = false;
            GameState.inventory = new short[30, 2];
            GameState.addons = new byte[4];
            GameState.damages = new byte[4];
            GameState.petroop = GameState.maxPetroop;
            GameState.inSystem = 0;
            GameState.inEntity = 0;
            GameState.targetEntity = 0;
            GameState.cosmosPosX = GameState.systems[0].x;
            GameState.cosmosPosY = GameState.systems[0].y;
            // The new ship waits at Cattus Prime, or at the star once the planet is gone.
            Entity home = GameState.systems[0].entities[0];
            GameState.systemPosX = home == null ? 0 : home.x;
            GameState.systemPosY = home == null ? 0 : home.y;
            GameState.location = GameState.seekingLocation = 1;
            GameState.perspective = GameState.seekingPerspective = 0;
            ResetBridge();
            SetMessage(ProgramState.text.GetText("selfDestructed"));
            GameState.cutsceneSlide = 0;
            GameState.cutsceneFrame = 0;
            GameState.mode = GameState.Mode.Cutscene;
        }

        /// <summary>
        /// A portrait frame of the character: each has two, chosen at random.
        /// </summary>
        public static byte GetRandomFrame(byte character)
        {
            return (byte)(character * 2 + random.Next(2));
        }

        /// <summary>
        /// The room a save keeps: a game at the bar's tables is left for the bar.
        /// </summary>
        public static byte SimplifyRoom(byte room)
        {
            return room == 7 || room == 9 || room == 11 ? (byte)1 : room;
        }

        /// <summary>
        /// The stock of a station room's shop: 1 bar, 3 parts shop, 6 scrapyard, 8 pirate
        /// hideout; null for a room without one.
        /// </summary>
        public static short[,] GetCurrentMenuFromRoom(byte room)
        {
            switch (room)
            {
                case 1: return Constant.BAR_MENU;
                case 3: return Constant.PARTS_MENU;
                case 6: return Constant.SCRAP_MENU;
                case 8: return Constant.PIRATE_MENU;
                default: return null;
            }
        }
    }
}
