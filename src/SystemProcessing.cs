using System;

namespace Startron
{
    /// <summary>
    /// The keys of a star system (the viewscreen at location 1), and what moves in space by itself.
    /// </summary>
    class SystemProcessing
    {
        /// <summary>
        /// Whether the ship is flying to targetEntity.
        /// </summary>
        static bool autopilot;
        /// <summary>
        /// Times of the last steps: the ship and the sparks every 20 ms, the animations every
        /// 50 ms, and the bodies that move by themselves every second.
        /// </summary>
        static long lastShipTime, lastAnimationTime, lastEntityTime;
        static readonly Random random = new Random();

        public static void Process(Input input, Beeper beeper)
        {
            System inSystem = GameUtil.GetCurrentSystem();

            if (!ProgramState.keyLock && !GameState.captainsLogOpen)
            {
                // ↑ and ↓ step to the previous or next body, passing over empty slots and wrapping
                // round; with no bodies left there is no target.
                if (input.upKey || input.downKey)
                {
                    int step = input.upKey ? -1 : 1;
                    int e = GameState.targetEntity;
                    for (int i = 0; i < inSystem.entities.Length; i++)
                    {
                        e = ((e < 0 && step < 0 ? 0 : e) + step + inSystem.entities.Length) % inSystem.entities.Length;
                        if (inSystem.entities[e] != null)
                        {
                            break;
                        }
                    }
                    GameState.targetEntity = inSystem.entities.Length > 0 && inSystem.entities[e] != null ? e : -1;
                }

                if (input.gKey && GameState.targetEntity > -1 && inSystem.entities[GameState.targetEntity] != null)
                {
                    if (AttributeUtil.Contains(GameState.damages, 2))
                    {
                        beeper.BeepError();
                        GameUtil.SetWarning(ProgramState.text.GetText("damagedSystemDrive"));
                    }
                    else
                    {
                        beeper.BeepAcknowledge();
                        GameState.inEntity = -1;
                        GameState.bodyAvailable = false;
                        autopilot = true;
                    }
                }

                // Only rocks, moons, planets, gas giants and stations have a surface.
                Entity entity = GameUtil.GetCurrentEntity(inSystem);
                if (input.iKey && GameState.bodyAvailable && entity != null && (entity.type <= 4 || entity.type == 7))
                {
                    beeper.BeepAcknowledge();
                    ClearParticles();
                    GameState.bodyPosX = entity.lastPlayerX;
                    GameState.bodyPosY = entity.lastPlayerY;
                    GameState.camPosX = GameState.bodyPosX;
                    GameState.camPosY = GameState.bodyPosY;
                    GameState.userInterface = 0;
                    GameState.buildMenuOpen = false;
                    GameState.mineTick = 0;
                    GameUtil.Transition(2, 0);
                }

                if (input.oKey && GameState.transmissions.Count > 0)
                {
                    beeper.BeepAcknowledge();
                    autopilot = false;
                    ClearParticles();
                    GameState.cosmosPosX = inSystem.x;
                    GameState.cosmosPosY = inSystem.y;
                    GameState.systemAvailable = true;
                    GameState.shipDirection = (byte)((GameState.shipDirection + 1) / 3 % 4);
                    GameState.inEntity = -1;
                    GameState.targetEntity = -1;
                    GameState.bodyAvailable = false;
                    GameUtil.Transition(0, 0);
                }

                // A worm hole leads to the next worm-hole system of the cosmos, wrapping round to
                // the first.
                if (input.hKey && AttributeUtil.Contains(GameState.addons, 2) && inSystem.type == 3)
                {
                    int exit = -1;
                    for (int i = 1; i < GameState.systemCount && exit == -1; i++)
                    {
                        if (GameState.systems[(GameState.inSystem + i) % GameState.systemCount].type == 3)
                        {
                            exit = (GameState.inSystem + i) % GameState.systemCount;
                        }
                    }
                    if (exit == -1)
                    {
                        beeper.BeepError();
                        GameUtil.SetWarning(ProgramState.text.GetText("wormHoledFail"));
                    }
                    else
                    {
                        beeper.BeepAcknowledge();
                        GameState.shipDirection = (byte)((GameState.shipDirection + 1) / 3 % 4);
                        CosmosProcessing.Arrive(exit);
                        GameState.cosmosPosX = GameState.systems[exit].x;
                        GameState.cosmosPosY = GameState.systems[exit].y;
                        Enter();
                        GameUtil.SetMessage(ProgramState.text.GetText("wormHoled1") + GameState.systems[exit].name + ProgramState.text.GetText("wormHoled2"));
                    }
                }

                if (input.fKey)
                {
                    inSystem.flag = (byte)((inSystem.flag + 1) % Constant.FLAG_COLOURS.Length);
                }
            }
        }

        /// <summary>
        /// Zooms in from the cosmos map to the current system: the ship comes in on the side it
        /// came from, heading the way it flew, with no body chosen, as the centre grows into view,
        /// and the ships of the system that have no course set one.
        /// </summary>
        public static void Enter()
        {
            autopilot = false;
            ClearParticles();
            GameState.systemPosX = new int[] { 0, -40, 0, 40 }[GameState.shipDirection % 4];
            GameState.systemPosY = new int[] { 20, 0, -20, 0 }[GameState.shipDirection % 4];
            GameState.shipDirection = (byte)(GameState.shipDirection % 4 * 3);
            GameState.inEntity = -1;
            GameState.targetEntity = -1;
            GameState.bodyAvailable = false;
            GameState.centreScale = 0;
            foreach (Entity entity in GameUtil.GetCurrentSystem().entities)
            {
                if (entity != null && entity.type == 6 && entity.target == null)
                {
                    SetCourse(GameUtil.GetCurrentSystem(), entity);
                }
            }
            GameUtil.Transition(1, 0);
        }

        /// <summary>
        /// The sparks of one place are not carried to the next.
        /// </summary>
        static void ClearParticles()
        {
            Array.Clear(GameState.particles);
            Array.Clear(GameState.dustParticles);
            Array.Clear(GameState.coronaParticles);
        }

        /// <summary>
        /// What moves by itself, whatever the screen: the ship on its way to a body with its
        /// engine trail, the sparks, the turning galaxy, worm and Space Castle, the centre growing
        /// into view, and the ships, MegaCores and Space Castles of the current system.
        /// </summary>
        public static void Animate()
        {
            System inSystem = GameUtil.GetCurrentSystem();
            long millis = ProgramUtil.GetMillis();

            if (millis >= lastShipTime + 20)
            {
                // The ship flies two cells a step along the line to the body (rows count double,
                // as the view halves them), leaving a trail of its engine colour.
                Entity target = autopilot && GameState.targetEntity > -1 ? inSystem.entities[GameState.targetEntity] : null;
                if (target != null)
                {
                    AddParticle(GameState.systemPosX, GameState.systemPosY, 8, GameState.engineColour, 8, 10);
                    int dx = target.x - GameState.systemPosX;
                    int dy = target.y - GameState.systemPosY;
                    double length = Math.Sqrt(dx * dx + dy * dy * 4);
                    if (length <= 2)
                    {
                        GameState.systemPosX = target.x;
                        GameState.systemPosY = target.y;
                        GameState.inEntity = GameState.targetEntity;
                        GameState.bodyAvailable = true;
                        autopilot = false;
                    }
                    else
                    {
                        GameState.systemPosX += (int)Math.Round(dx * 2 / length);
                        GameState.systemPosY += (int)Math.Round(dy * 2 / length);
                        GameState.shipDirection = (byte)(ProgramUtil.WrapValue((int)Math.Round(Math.Atan2(dx, -dy * 2) * 180 / Math.PI / 30) * 30) / 30);
                    }
                }
                else
                {
                    autopilot = false;
                }

                // Sparks move a cell a step in their direction (0 north, clockwise to 7 north-west;
                // 8 stays), and go out when their ticks run out.
                foreach (Particle particle in GameState.particles)
                {
                    if (particle != null && particle.ticks > 0)
                    {
                        if (particle.dir < 8)
                        {
                            particle.x += new int[] { 0, 1, 1, 1, 0, -1, -1, -1 }[particle.dir];
                            particle.y += new int[] { -1, -1, 0, 1, 1, 1, 0, -1 }[particle.dir];
                        }
                        particle.ticks--;
                    }
                }
                lastShipTime = millis;
            }

            if (millis >= lastAnimationTime + 50)
            {
                GameState.wormAngle = ProgramUtil.WrapValue(GameState.wormAngle + 10);
                GameState.wormHoleAngle = ProgramUtil.WrapValue(GameState.wormHoleAngle + 5);
                GameState.galaxyAngle = (float)ProgramUtil.WrapValue(GameState.galaxyAngle + 0.05);
                if (GameState.centreScale < 1)
                {
                    GameState.centreScale = Math.Min(1, GameState.centreScale + 0.05f);
                }

                // In the system view, dust drifts round the ship and, where there is a sun, rings
                // of corona grow out from the centre.
                foreach (DustParticle dustParticle in GameState.dustParticles)
                {
                    if (dustParticle != null && dustParticle.ticks > 0)
                    {
                        dustParticle.x += dustParticle.speedX;
                        dustParticle.y += dustParticle.speedY;
                        dustParticle.ticks--;
                    }
                }
                foreach (CoronaParticle coronaParticle in GameState.coronaParticles)
                {
                    if (coronaParticle != null && coronaParticle.ticks > 0)
                    {
                        coronaParticle.radius++;
                        coronaParticle.ticks--;
                    }
                }
                if (GameState.location == 1 && GameState.perspective == 0)
                {
                    int slot = Array.FindIndex(GameState.dustParticles, d => d == null || d.ticks <= 0);
                    if (slot > -1)
                    {
                        GameState.dustParticles[slot] = new DustParticle
                        {
                            x = GameState.systemPosX + random.Next(-ProgramState.midScreenX, ProgramState.midScreenX),
                            y = GameState.systemPosY + random.Next(-ProgramState.midScreenY, ProgramState.midScreenY),
                            speedX = (random.Next(11) - 5) / 20f,
                            speedY = (random.Next(11) - 5) / 40f,
                            colour = inSystem.type == 7 ? (short)5 : (short)8,
                            ticks = random.Next(40, 120)
                        };
                    }
                    slot = Array.FindIndex(GameState.coronaParticles, c => c == null || c.ticks <= 0);
                    if (slot > -1 && GameUtil.SystemHasSun(inSystem) && random.Next(10) == 0)
                    {
                        GameState.coronaParticles[slot] = new CoronaParticle { radius = 10, colour = 6, ticks = 20 };
                    }
                }
                lastAnimationTime = millis;
            }

            if (millis >= lastEntityTime + 1000)
            {
                foreach (Entity entity in inSystem.entities)
                {
                    if (entity == null)
                    {
                        continue;
                    }
                    // varB is the time left of what the bridge did to a ship or a Space Castle;
                    // while it runs, a ship holds back.
                    if (entity.varB > 0)
                    {
                        entity.varB--;
                    }
                    else if (entity.type == 6)
                    {
                        MoveShip(inSystem, entity);
                    }
                    // The MegaCore and the Space Castle wander round their orbits.
                    if (entity.type == 8 || entity.type == 9)
                    {
                        entity.angle = ProgramUtil.WrapValue(entity.angle + 1);
                        entity.UpdatePosition();
                    }
                }
                lastEntityTime = millis;
            }
        }

        /// <summary>
        /// A ship with a course makes for its body, a cell a second, and attacks it when it gets
        /// there; then it sets a new course.
        /// </summary>
        static void MoveShip(System inSystem, Entity ship)
        {
            if (ship.target == null || Array.IndexOf(inSystem.entities, ship.target) == -1)
            {
                return;
            }
            ship.x += Math.Sign(ship.target.x - ship.x);
            ship.y += Math.Sign(ship.target.y - ship.y);
            if (ship.x == ship.target.x && ship.y == ship.target.y)
            {
                GameState.headline = ProgramState.text.GetText("eventSpaceStationAttack") + ship.target.name + ProgramState.text.GetText("eventIn") + inSystem.name + ProgramState.text.GetText("eventSystem");
                SetCourse(inSystem, ship);
            }
        }

        /// <summary>
        /// A ship picks a body of its system at random to make for; it finds none when it picks
        /// an empty slot or another ship.
        /// </summary>
        static void SetCourse(System inSystem, Entity ship)
        {
            Entity target = inSystem.entities[random.Next(inSystem.entities.Length)];
            ship.target = target != null && target.type != 6 ? target : null;
        }

        static void AddParticle(int x, int y, byte dir, short colour, short lowColour, int ticks)
        {
            int slot = Array.FindIndex(GameState.particles, p => p == null || p.ticks <= 0);
            if (slot > -1)
            {
                GameState.particles[slot] = new Particle { x = x, y = y, dir = dir, colour = colour, lowColour = lowColour, ticks = ticks };
            }
        }
    }
}
