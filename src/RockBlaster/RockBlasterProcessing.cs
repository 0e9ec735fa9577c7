using System;

namespace Startron.RockBlaster
{
    /// <summary>
    /// Per-frame play of Rock Blaster (room 7): space starts a game, the arrows steer the ship a
    /// cell at a time, space fires, rocks drift in from the edges and a rock touching the ship
    /// ends the game. Bullet and rock times count in frames.
    /// </summary>
    class RockBlasterProcessing
    {
        static readonly Random random = new Random();

        /// <summary>
        /// Cell steps for the four headings of GetArrow4: up, right, down, left.
        /// </summary>
        static readonly int[] stepX = { 0, 1, 0, -1 };
        static readonly int[] stepY = { -1, 0, 1, 0 };

        public static void Process(Input input)
        {
            if (GameState.captainsLogOpen)
            {
                return;
            }

            if (!RockBlasterGameState.alive)
            {
                if (input.spaceKey)
                {
                    NewGame();
                }
                return;
            }

            if (input.upKey) { Steer(0); }
            if (input.rightKey) { Steer(1); }
            if (input.downKey) { Steer(2); }
            if (input.leftKey) { Steer(3); }

            if (input.spaceKey)
            {
                RockBlasterGameState.bullets[RockBlasterGameState.lastBullet] = new Bullet(RockBlasterGameState.shipX, RockBlasterGameState.shipY, RockBlasterGameState.shipDirection);
                RockBlasterGameState.lastBullet = (RockBlasterGameState.lastBullet + 1) % RockBlasterConstant.ROCK_BLASTER_BULLETS;
            }

            // The stars drift slowly; the backdrop turns the same amount into three columns
            // across for every row down.
            GameState.cam3DAX += 0.05;
            GameState.cam3DAY += 0.05;

            foreach (var bullet in RockBlasterGameState.bullets)
            {
                if (bullet != null && bullet.ticks > 0)
                {
                    bullet.x += stepX[bullet.direction];
                    bullet.y += stepY[bullet.direction];
                    bullet.ticks--;
                    if (!InPlayArea(bullet.x, bullet.y))
                    {
                        bullet.ticks = 0;
                    }
                }
            }

            foreach (var rock in RockBlasterGameState.rocks)
            {
                if (rock != null && rock.health > 0)
                {
                    rock.x += rock.dx;
                    rock.y += rock.dy;
                    if (!InPlayArea((int)rock.x, (int)rock.y))
                    {
                        rock.health = 0;
                        continue;
                    }

                    foreach (var bullet in RockBlasterGameState.bullets)
                    {
                        if (bullet != null && bullet.ticks > 0 && rock.health > 0 && Touches(rock, bullet.x, bullet.y))
                        {
                            // A hit scores by the rock's size before the hit, then wears it down;
                            // a big rock shrinks to a small one below the threshold.
                            bullet.ticks = 0;
                            RockBlasterGameState.points += rock.health > RockBlasterConstant.ROCK_BLASTER_BIG_ROCK_THRESHOLD ? RockBlasterConstant.ROCK_BLASTER_BIG_ROCK_POINTS : RockBlasterConstant.ROCK_BLASTER_SMALL_ROCK_POINTS;
                            rock.health--;
                        }
                    }

                    if (rock.health > 0 && Touches(rock, RockBlasterGameState.shipX, RockBlasterGameState.shipY))
                    {
                        RockBlasterGameState.alive = false;
                        if (RockBlasterGameState.points > GameState.rockBlasterHighScore)
                        {
                            GameState.rockBlasterHighScore = RockBlasterGameState.points;
                        }
                        return;
                    }
                }
            }

            RockBlasterGameState.rockTicks++;
            if (RockBlasterGameState.rockTicks >= RockBlasterConstant.ROCK_BLASTER_SPAWN_RATE)
            {
                RockBlasterGameState.rockTicks = 0;
                SpawnRock();
            }
        }

        private static void NewGame()
        {
            RockBlasterGameState.points = 0;
            RockBlasterGameState.shipX = 40;
            RockBlasterGameState.shipY = 20;
            RockBlasterGameState.shipDirection = 0;
            RockBlasterGameState.bullets = new Bullet[RockBlasterConstant.ROCK_BLASTER_BULLETS];
            RockBlasterGameState.rocks = new Rock[RockBlasterConstant.ROCK_BLASTER_ROCKS];
            RockBlasterGameState.lastBullet = 0;
            RockBlasterGameState.lastRock = 0;
            RockBlasterGameState.rockTicks = 0;
            RockBlasterGameState.alive = true;
        }

        /// <summary>
        /// Turns the ship to the heading and moves it one cell, staying inside the play area.
        /// </summary>
        private static void Steer(byte direction)
        {
            RockBlasterGameState.shipDirection = direction;
            RockBlasterGameState.shipX = Math.Clamp(RockBlasterGameState.shipX + stepX[direction], 0, RockBlasterConstant.ROCK_BLASTER_PLAY_AREA_WIDTH);
            RockBlasterGameState.shipY = Math.Clamp(RockBlasterGameState.shipY + stepY[direction], 0, RockBlasterConstant.ROCK_BLASTER_PLAY_AREA_HEIGHT);
        }

        /// <summary>
        /// A rock at a random point of a random edge, heading inwards, with random health.
        /// </summary>
        private static void SpawnRock()
        {
            double x = random.Next(RockBlasterConstant.ROCK_BLASTER_PLAY_AREA_WIDTH + 1);
            double y = random.Next(RockBlasterConstant.ROCK_BLASTER_PLAY_AREA_HEIGHT + 1);
            double dx = (random.NextDouble() - 0.5) * 0.4;
            double dy = (random.NextDouble() - 0.5) * 0.2;

            switch (random.Next(4))
            {
                case 0: y = 0; dy = 0.05 + random.NextDouble() * 0.1; break;
                case 1: x = RockBlasterConstant.ROCK_BLASTER_PLAY_AREA_WIDTH; dx = -0.1 - random.NextDouble() * 0.2; break;
                case 2: y = RockBlasterConstant.ROCK_BLASTER_PLAY_AREA_HEIGHT; dy = -0.05 - random.NextDouble() * 0.1; break;
                case 3: x = 0; dx = 0.1 + random.NextDouble() * 0.2; break;
            }

            RockBlasterGameState.rocks[RockBlasterGameState.lastRock] = new Rock(x, y, dx, dy, random.Next(RockBlasterConstant.ROCK_BLASTER_MINIMUM_HEALTH, RockBlasterConstant.ROCK_BLASTER_MAXIMUM_HEALTH + 1));
            RockBlasterGameState.lastRock = (RockBlasterGameState.lastRock + 1) % RockBlasterConstant.ROCK_BLASTER_ROCKS;
        }

        private static bool InPlayArea(int x, int y)
        {
            return x >= 0 && x <= RockBlasterConstant.ROCK_BLASTER_PLAY_AREA_WIDTH && y >= 0 && y <= RockBlasterConstant.ROCK_BLASTER_PLAY_AREA_HEIGHT;
        }

        /// <summary>
        /// Whether a cell lies on the rock as DrawSphere draws it: radius 6 when big, 3 when small,
        /// with rows counting double.
        /// </summary>
        private static bool Touches(Rock rock, int x, int y)
        {
            int radius = rock.health > RockBlasterConstant.ROCK_BLASTER_BIG_ROCK_THRESHOLD ? RockBlasterConstant.ROCK_BLASTER_BIG_ROCK_RADIUS : RockBlasterConstant.ROCK_BLASTER_SMALL_ROCK_RADIUS;
            int dx = x - (int)rock.x;
            int dy = y - (int)rock.y;
            return dx * dx + 4 * dy * dy <= radius * radius + radius;
        }
    }
}
