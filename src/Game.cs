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

        long lastFrame;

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
            bool[,] cloudMap = new bool[320, 80];
            for (int i = 0; i < 40; i++)
            {
                Cloud cloud = new Cloud(random.Next(320), random.Next(80));
                cloud.big = random.Next(3) == 0;
                int radius = cloud.big ? 8 : 4;
                for (int x = -radius * 2; x <= radius * 2; x++)
                {
                    for (int y = -radius; y <= radius; y++)
                    {
                        if (x * x / 4 + y * y <= radius * radius && random.Next(5) > 0)
                        {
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

            SystemProcessing.Animate();
            SurfaceProcessing.Process();
            EventsProcessing.Process();
            StoryProcessing.Process();

            if (!ProgramState.keyLock && input.qKey)
            {
                beeper.BeepAcknowledge();
                WriteUtil.saveThread = WriteUtil.GetNewSaveThread();
                WriteUtil.saveThread.Start();
                GameState.mode = GameState.Mode.MainMenu;
            }
        }

        void DrawPlaying()
        {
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
