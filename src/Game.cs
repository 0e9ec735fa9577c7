/*
 * Sets up the screen sizes, loads resources and builds the menu's planet and clouds, then runs
 * each frame as Process followed by Draw. Both dispatch on GameState.mode to the processing and
 * rendering class of that mode. In play, keys go first to the screen of the current perspective
 * and location, then to the open overlays, then to the global keys, timers and simulation steps. A
 * move between screens goes through the doors: ProcessTimers closes them, swaps in seekingLocation
 * and seekingPerspective while the screen is covered, and opens them again, while ProcessPlaying
 * keeps the keys locked throughout.
 */
using System;
using System.Threading;

namespace Startron
{
    /// <summary>
    /// Runs a frame of the game: Process acts on the keys and timers of the current mode, Draw
    /// draws it.
    /// </summary>
    class Game
    {
        static readonly Random random = new Random();

        /// <summary>
        /// Plays the in-game music on Windows; the track is a placeholder.
        /// </summary>
        public static readonly WMPLib.WindowsMediaPlayer musicPlayer = new WMPLib.WindowsMediaPlayer();

        /// <summary>
        /// Millisecond marks; each timer acts once its interval has passed since its own mark, then
        /// moves the mark to now.
        /// </summary>
        long lastFrame;
        long lastClockTime;
        long lastFlashTime;
        long lastMessageTime;
        long lastDoorTime;

        /// <summary>
        /// The mid values halve the screen and the halfMid values quarter it: a width of 160 gives
        /// midScreenX 80 and halfMidScreenX 40.
        /// </summary>
        public Game(short width, short height)
        {
            ProgramState.screenWidth = width;
            ProgramState.screenHeight = height;
            ProgramState.midScreenX = (short)(width / 2);
            ProgramState.midScreenY = (short)(height / 2);
            ProgramState.halfMidScreenX = (short)(width / 4);
            ProgramState.halfMidScreenY = (short)(height / 4);
            ProgramState.drawOffsetX = ProgramState.midScreenX;
            ProgramState.drawOffsetY = ProgramState.midScreenY;

            Resource.Load();
            Graphics3DUtil.SetUp(width, height);

            GameState.menuSystem = new System("", 12, 0, 0, 0);
            // A type 3 body at distance 80 and angle 0, so UpdatePosition places it at x 0, y -40
            // (sine 0, then minus cosine 1 times 80, halved); its subtype is random from 0 to 3.
            GameState.menuPlanet = new Entity("", 3, (byte)random.Next(4), 80, 0);
            CosmosGenerator.GeneratePlanetMap(GameState.menuPlanet, false, false);
            GameState.cloudMap = NewCloudMap();

            GameState.mode = GameState.Mode.Splash;
        }

        /// <summary>
        /// Clouds over the menu's planet: blobs round random centres, some of them big.
        /// </summary>
        static bool[,] NewCloudMap()
        {
            // 40 clouds are stamped on a map 320 wide and 80 high; one in three on average is big,
            // with radius 8 instead of 4.
            bool[,] cloudMap = new bool[320, 80];
            for (int i = 0; i < 40; i++)
            {
                Cloud cloud = new Cloud(random.Next(320), random.Next(80));
                cloud.big = random.Next(3) == 0;
                int radius = cloud.big ? 8 : 4;
                // x spans twice the radius and is quartered in the test below, so each blob is an
                // ellipse twice as wide as high: with radius 4, x 8 and y 0 give 64/4 = 16, which
                // is kept. The random test leaves about one cell in five clear, so the edges are
                // ragged.
                for (int x = -radius * 2; x <= radius * 2; x++)
                {
                    for (int y = -radius; y <= radius; y++)
                    {
                        if (x * x / 4 + y * y <= radius * radius && random.Next(5) > 0)
                        {
                            // Columns wrap round, rows are cut off at the edges: a centre at x 318
                            // with offset 5 lands at column (318 + 5 + 320) % 320 = 3.
                            cloudMap[(cloud.x + x + 320) % 320, Math.Clamp(cloud.y + y, 0, 79)] = true;
                        }
                    }
                }
            }
            return cloudMap;
        }

        public void Process(Input input, Beeper beeper)
        {
            // About 60 frames a second at the most.
            long wait = lastFrame + 16 - ProgramUtil.GetMillis();
            // If the last frame began 10 ms ago, wait is 6 and the thread sleeps 6 ms; a frame of
            // 16 ms or more sleeps not at all. The mark is taken after the sleep.
            if (wait > 0) { Thread.Sleep((int)wait); }
            lastFrame = ProgramUtil.GetMillis();

            switch (GameState.mode)
            {
                case GameState.Mode.Splash:
                    SplashProcessing.Process(input, beeper);
                    break;
                case GameState.Mode.Started:
                    IntroProcessing.Process(input, beeper);
                    break;
                case GameState.Mode.MainMenu:
                    MenuProcessing.Process(input, beeper);
                    break;
                case GameState.Mode.Cutscene:
                    CutsceneProcessing.Process(input, beeper);
                    break;
                case GameState.Mode.Playing:
                    ProcessPlaying(input, beeper);
                    break;
            }

            // A key acts once: the frame after a key came, keys are locked.
            ProgramState.keyLock = input.GetKeyLock();
            input.Reset();
        }

        void ProcessPlaying(Input input, Beeper beeper)
        {
            // Keys are locked while the doors move.
            if (ProgramState.transitionStage != 0) { ProgramState.keyLock = true; }

            // In the overview, OverviewProcessing acts before the view of the location beneath it
            // (0 cosmos map, 1 system, 2 body).
            switch (GameState.perspective)
            {
                case 0:
                    OverviewProcessing.Process(input, beeper);
                    switch (GameState.location)
                    {
                        case 0: CosmosProcessing.Process(input, beeper); break;
                        case 1: SystemProcessing.Process(input, beeper); break;
                        case 2: BodyProcessing.Process(input, beeper); break;
                    }
                    break;
                case 1: EngineeringProcessing.Process(input, beeper); break;
                case 2: CargoBayProcessing.Process(input, beeper); break;
                case 4: BridgeProcessing.Process(input, beeper); break;
                case 5: StationProcessing.Process(input, beeper); break;
                case 6: ReadyroomProcessing.Process(input, beeper); break;
            }
            if (GameState.transmissionsOpen) { TransmissionsProcessing.Process(input, beeper); }
            if (GameState.captainsLogOpen) { CaptainsLogProcessing.Process(input, beeper); }

            // The flag is read before it flips, so closing the log stores the edited line and
            // opening it loads that line for editing.
            if (!ProgramState.keyLock && input.gravKey)
            {
                // The line being edited is kept in typedString while the log is open.
                if (GameState.captainsLogOpen) { GameState.captainsLog[GameState.captainsLogLine] = ProgramState.typedString; }
                else { ProgramState.typedString = GameState.captainsLog[GameState.captainsLogLine]; }
                GameState.captainsLogOpen = !GameState.captainsLogOpen;
            }
            if (!ProgramState.keyLock && input.f1Key)
            {
                ProgramState.showUi = !ProgramState.showUi;
            }
            if (ProgramUtil.isWindows)
            {
                if (!ProgramState.keyLock && input.mKey) { ProgramState.playMusic = !ProgramState.playMusic; }
                // lastPlayMusic holds the state last given to the player, so play and stop are
                // called only on the frame the setting changes.
                if (ProgramState.playMusic != ProgramState.lastPlayMusic)
                {
                    if (ProgramState.playMusic)
                    {
                        musicPlayer.URL = "music/startron.mp3";
                        musicPlayer.controls.play();
                    }
                    else { musicPlayer.controls.stop(); }
                    ProgramState.lastPlayMusic = ProgramState.playMusic;
                }
            }

            ProcessTimers();

            SystemProcessing.Animate();
            SurfaceProcessing.Process();
            EventsProcessing.Process();
            StoryProcessing.Process();

            // The save runs on its own thread, so this frame switches to MainMenu without waiting
            // for it.
            if (!ProgramState.keyLock && input.qKey)
            {
                beeper.BeepAcknowledge();
                WriteUtil.saveThread = WriteUtil.GetNewSaveThread();
                WriteUtil.saveThread.Start();
                GameState.mode = GameState.Mode.MainMenu;
                // The music is the game's, not the menu's: it starts again with play.
                musicPlayer.controls.stop();
                // With lastPlayMusic false and playMusic still true, the first frame back in play
                // finds them unequal and calls play again.
                ProgramState.lastPlayMusic = false;
            }
        }

        /// <summary>
        /// The doors of a transition, the game clock (a second a tick) with its autosave, the
        /// blinking of flash and flashTransmission, and the message countdown (100 ms a tick).
        /// </summary>
        void ProcessTimers()
        {
            long millis = ProgramUtil.GetMillis();

            // The doors close, the move is made behind them, and they open again.
            if (ProgramState.transitionStage != 0 && millis >= lastDoorTime + 20)
            {
                // Every 20 ms the doors move 3 rows. With midScreenY 25 they close in 9 steps (3,
                // 6 ... 24, then clamped to 25), about 180 ms, and only then are location and
                // perspective swapped; stage 2 opens them to 0, where stage 0 ends the transition.
                if (ProgramState.transitionStage == 1)
                {
                    ProgramState.transitionDoor = Math.Min(ProgramState.transitionDoor + 3, ProgramState.midScreenY);
                    if (ProgramState.transitionDoor == ProgramState.midScreenY)
                    {
                        GameState.location = GameState.seekingLocation;
                        GameState.perspective = GameState.seekingPerspective;
                        ProgramState.transitionStage = 2;
                    }
                }
                else
                {
                    ProgramState.transitionDoor = Math.Max(ProgramState.transitionDoor - 3, 0);
                    if (ProgramState.transitionDoor == 0) { ProgramState.transitionStage = 0; }
                }
                lastDoorTime = millis;
            }

            if (millis >= lastClockTime + 1000)
            {
                GameState.cosmosClock++;
                // An autosave interval of 10000 or less is the option's "Off".
                if (ProgramState.autosaveInterval > 10000 && GameState.cosmosClock * 1000 % ProgramState.autosaveInterval == 0)
                {
                    // The interval is in milliseconds and the clock in seconds, hence the factor
                    // 1000: with an interval of 60000 a save starts whenever cosmosClock is a
                    // multiple of 60.
                    WriteUtil.saveThread = WriteUtil.GetNewSaveThread();
                    WriteUtil.saveThread.Start();
                    GameUtil.SetMessage(ProgramState.text.GetText("autosaving"));
                }
                lastClockTime = millis;
            }

            if (millis >= lastFlashTime + 500)
            {
                // A full blink takes a second; flashTransmission is lit only in the on half and
                // only while the newest transmission is unseen.
                ProgramState.flash = !ProgramState.flash;
                Transmission last = GameState.GetLastTransmission();
                GameState.flashTransmission = ProgramState.flash && last != null && !last.seen;
                lastFlashTime = millis;
            }

            if (millis >= lastMessageTime + 100)
            {
                // One tick per 100 ms, so a messageTick of 30 keeps a message about 3 s; at 0 both
                // texts are cleared on every tick.
                if (ProgramState.messageTick > 0) { ProgramState.messageTick--; }
                else
                {
                    ProgramState.message = null;
                    ProgramState.warning = null;
                }
                lastMessageTime = millis;
            }
        }

        void DrawPlaying()
        {
            // Back to front: the location view, then the overview over it, then the overlays, and
            // the doors last so they cover everything.
            switch (GameState.perspective)
            {
                case 0:
                    switch (GameState.location)
                    {
                        case 0: CosmosRendering.Draw(); break;
                        case 1: SystemRendering.Draw(); break;
                        case 2: BodyRendering.Draw(); break;
                    }
                    OverviewRendering.Draw();
                    break;
                case 1: EngineeringRendering.Draw(); break;
                case 2: CargoBayRendering.Draw(); break;
                case 4: BridgeRendering.Draw(); break;
                case 5: StationRendering.Draw(); break;
                case 6: ReadyroomRendering.Draw(); break;
            }
            if (GameState.transmissionsOpen) { TransmissionsRendering.Draw(); }
            if (GameState.captainsLogOpen) { CaptainsLogRendering.Draw(); }
            if (ProgramState.transitionStage != 0) { DrawTransitionDoors(); }
        }

        /// <summary>
        /// The top door down to row transitionDoor and the bottom door up to it, their pictures
        /// repeated across and back from the edges where they meet. A door hides what is behind
        /// it, so its transparent parts are drawn black.
        /// </summary>
        static void DrawTransitionDoors()
        {
            short[,] top = Resource.transitionDoorTop;
            short[,] bottom = Resource.transitionDoorBottom;
            // d counts rows out from where the doors meet. The top door's row transitionDoor - 1 -
            // d takes picture row height - 1 - d (wrapping), so the picture's last row touches the
            // gap; the bottom door's first row takes picture row 0.
            for (int d = 0; d < ProgramState.transitionDoor; d++)
            {
                for (int x = 0; x < ProgramState.screenWidth; x++)
                {
                    DrawDoorCell(top[x % top.GetLength(0), top.GetLength(1) - 1 - d % top.GetLength(1)], x, ProgramState.transitionDoor - 1 - d);
                    DrawDoorCell(bottom[x % bottom.GetLength(0), d % bottom.GetLength(1)], x, ProgramState.screenHeight - ProgramState.transitionDoor + d);
                }
            }
        }

        static void DrawDoorCell(short colour, int x, int y)
        {
            // Foreground and background are the same colour, so each cell is a solid block.
            if (colour >= 16) { colour = 0; }
            GeneralDrawUtil.DrawCharacter(colour, colour, '█', x, y);
        }

        public void Draw()
        {
            switch (GameState.mode)
            {
                case GameState.Mode.Splash:
                    SplashRendering.Draw();
                    break;
                case GameState.Mode.Started:
                    IntroRendering.Draw();
                    break;
                case GameState.Mode.MainMenu:
                    MenuRendering.Draw();
                    break;
                case GameState.Mode.Cutscene:
                    CutsceneRendering.Draw();
                    break;
                case GameState.Mode.Playing:
                    DrawPlaying();
                    break;
            }
        }
    }
}
