namespace Startron
{
    /// <summary>
    /// What runs on the surfaces of bodies: workers, power, production and conveyors.
    /// </summary>
    class SurfaceProcessing
    {
        /// <summary>
        /// The superstructures of the pirate database, as drawn there, and the tiles they become.
        /// </summary>
        private static readonly string[][] SUPERSTRUCTURES = {
            new string[] { "██¶██", "█   █", "█   █", "█   █", "██♦██" },
            new string[] { "  ∩  ", "  ↓  ", "∩→#←∩", "  ↑  ", "  ∩  " },
            new string[] { "∩█∩", "█♦█", "∩█∩" },
            new string[] { "┌─♦─┐", "│   │", "♦   ♦", "│  8┤", "└─♦┴┘" },
            new string[] { "≡≡≡≡≡", "≡┼┼♦≡", "≡┼Ω┼≡", "≡┼┼┼≡", "≡≡≡≡≡" }
        };
        private static readonly byte[] SUPERSTRUCTURE_TILES = { 213, 215, 214, 212, 216 };

        private static long lastTick;
        private static System[] systems;
        private static readonly global::System.Collections.Generic.List<Entity> colonies = new global::System.Collections.Generic.List<Entity>();

        /// <summary>
        /// While supplyTicks is set, a supply pass a frame on the current body, then a look for
        /// superstructures. Every second, the conveyors and buildings of the colonies run, and
        /// the powered flags tell of the current body.
        /// </summary>
        public static void Process()
        {
            System system = GameUtil.GetCurrentSystem();
            Entity current = GameUtil.GetCurrentEntity(system);
            if (GameState.supplyTicks > 0 && current != null && current.map != null)
            {
                global::System.Buffer.BlockCopy(current.map, 0, current.tempMap, 0, current.map.Length);
                SupplyPass(current, GameUtil.SystemHasSun(system));
                global::System.Buffer.BlockCopy(current.tempMap, 0, current.map, 0, current.map.Length);
                GameState.supplyTicks--;
                if (GameState.supplyTicks == 0)
                {
                    BuildSuperstructures(current);
                }
            }

            long millis = ProgramUtil.GetMillis();
            if (GameState.systems == null || millis < lastTick + 1000)
            {
                return;
            }
            lastTick = millis;
            GameState.poweredMineFlag = false;
            GameState.poweredRefineryFlag = false;
            GameState.poweredYardFlag = false;
            // A look over all bodies when the cosmos is new or loaded finds the colonies; after
            // that only they and the current body run.
            if (GameState.systems != systems)
            {
                systems = GameState.systems;
                colonies.Clear();
                foreach (System s in GameState.systems)
                {
                    if (s == null)
                    {
                        continue;
                    }
                    foreach (Entity entity in s.entities)
                    {
                        if (entity != null && entity.map != null && entity.type >= 1 && entity.type <= 4 && Run(entity, entity == current))
                        {
                            colonies.Add(entity);
                        }
                    }
                }
            }
            else
            {
                foreach (Entity entity in colonies)
                {
                    Run(entity, entity == current);
                }
                if (current != null && current.map != null && current.type >= 1 && current.type <= 4 && !colonies.Contains(current) && Run(current, true))
                {
                    colonies.Add(current);
                }
            }
        }

        /// <summary>
        /// One pass of workers and power over the entity's working map (tempMap): occupied
        /// dwellings staff the roads and monorails beside them, sunlight absorbers (when sunlit)
        /// and explosion chambers power the conduit beside them, and each tile passes on one less.
        /// </summary>
        public static void SupplyPass(Entity entity, bool sunlit)
        {
            // A cone sits in the overlay half, so height (half of entity.height, 64 for a
            // planet) maps it back to its base tile.
            int height = entity.height / 2;
            // Cells written earlier in a pass can be read again later in the same pass, so
            // spread per pass depends on scan order.
            for (int x = 0; x < entity.width; x++)
            {
                for (int y = 0; y < entity.height; y++)
                {
                    byte tile = entity.tempMap[x, y];
                    if (tile == 121) /* Cone */
                    {
                        if (TileUtil.IsRoad(entity, x - 1, y - height))
                        {
                            entity.tempMap[x - 1, y - height] = 195;
                        }
                        if (TileUtil.IsRoad(entity, x + 1, y - height))
                        {
                            entity.tempMap[x + 1, y - height] = 195;
                        }
                        if (TileUtil.IsRoad(entity, x, y - 1 - height))
                        {
                            entity.tempMap[x, y - 1 - height] = 195;
                        }
                        if (TileUtil.IsRoad(entity, x, y + 1 - height))
                        {
                            entity.tempMap[x, y + 1 - height] = 195;
                        }

                        if (TileUtil.IsMonorail(entity, x - 1, y - height))
                        {
                            entity.tempMap[x - 1, y - height] = 191;
                        }
                        if (TileUtil.IsMonorail(entity, x + 1, y - height))
                        {
                            entity.tempMap[x + 1, y - height] = 191;
                        }
                        if (TileUtil.IsMonorail(entity, x, y - 1 - height))
                        {
                            entity.tempMap[x, y - 1 - height] = 191;
                        }
                        if (TileUtil.IsMonorail(entity, x, y + 1 - height))
                        {
                            entity.tempMap[x, y + 1 - height] = 191;
                        }
                    }
                    else if (tile >= 193 && tile <= 195) /* Road */
                    {
                        // Neighbours are set one below the current road value, so roads
                        // grade 195 to 194 to 193 away from a cone.
                        if (TileUtil.IsLesserRoad(entity, x - 1, y, entity.tempMap[x, y]))
                        {
                            entity.tempMap[x - 1, y] = (byte)(entity.tempMap[x, y] - 1);
                        }
                        if (TileUtil.IsLesserRoad(entity, x + 1, y, entity.tempMap[x, y]))
                        {
                            entity.tempMap[x + 1, y] = (byte)(entity.tempMap[x, y] - 1);
                        }
                        if (TileUtil.IsLesserRoad(entity, x, y - 1, entity.tempMap[x, y]))
                        {
                            entity.tempMap[x, y - 1] = (byte)(entity.tempMap[x, y] - 1);
                        }
                        if (TileUtil.IsLesserRoad(entity, x, y + 1, entity.tempMap[x, y]))
                        {
                            entity.tempMap[x, y + 1] = (byte)(entity.tempMap[x, y] - 1);
                        }
                    }
                    else if (tile >= 185 && tile <= 191) /* Monorail */
                    {
                        if (TileUtil.IsLesserMonorail(entity, x - 1, y, entity.tempMap[x, y]))
                        {
                            entity.tempMap[x - 1, y] = (byte)(entity.tempMap[x, y] - 1);
                        }
                        if (TileUtil.IsLesserMonorail(entity, x + 1, y, entity.tempMap[x, y]))
                        {
                            entity.tempMap[x + 1, y] = (byte)(entity.tempMap[x, y] - 1);
                        }
                        if (TileUtil.IsLesserMonorail(entity, x, y - 1, entity.tempMap[x, y]))
                        {
                            entity.tempMap[x, y - 1] = (byte)(entity.tempMap[x, y] - 1);
                        }
                        if (TileUtil.IsLesserMonorail(entity, x, y + 1, entity.tempMap[x, y]))
                        {
                            entity.tempMap[x, y + 1] = (byte)(entity.tempMap[x, y] - 1);
                        }
                    }
                    else if (tile == 110 || tile == 111) /* Sunlight absorber, explosion chamber */
                    {
                        // An absorber gives 400p (200) only under a sun, a chamber 700p (203).
                        byte power = tile == 111 ? (byte)203 : sunlit ? (byte)200 : (byte)196;
                        if (TileUtil.IsLesserConduit(entity, x - 1, y - height, (byte)(power + 1)))
                        {
                            entity.tempMap[x - 1, y - height] = power;
                        }
                        if (TileUtil.IsLesserConduit(entity, x + 1, y - height, (byte)(power + 1)))
                        {
                            entity.tempMap[x + 1, y - height] = power;
                        }
                        if (TileUtil.IsLesserConduit(entity, x, y - 1 - height, (byte)(power + 1)))
                        {
                            entity.tempMap[x, y - 1 - height] = power;
                        }
                        if (TileUtil.IsLesserConduit(entity, x, y + 1 - height, (byte)(power + 1)))
                        {
                            entity.tempMap[x, y + 1 - height] = power;
                        }
                    }
                    else if (tile >= 197 && tile <= 203) /* Conduit */
                    {
                        // Power falls 100p a conduit tile.
                        if (TileUtil.IsLesserConduit(entity, x - 1, y, entity.tempMap[x, y]))
                        {
                            entity.tempMap[x - 1, y] = (byte)(entity.tempMap[x, y] - 1);
                        }
                        if (TileUtil.IsLesserConduit(entity, x + 1, y, entity.tempMap[x, y]))
                        {
                            entity.tempMap[x + 1, y] = (byte)(entity.tempMap[x, y] - 1);
                        }
                        if (TileUtil.IsLesserConduit(entity, x, y - 1, entity.tempMap[x, y]))
                        {
                            entity.tempMap[x, y - 1] = (byte)(entity.tempMap[x, y] - 1);
                        }
                        if (TileUtil.IsLesserConduit(entity, x, y + 1, entity.tempMap[x, y]))
                        {
                            entity.tempMap[x, y + 1] = (byte)(entity.tempMap[x, y] - 1);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A tick of one body: resources on conveyors move a cell and the buildings that run
        /// produce north of themselves. Returns whether the body has conveyors or industry.
        /// </summary>
        private static bool Run(Entity entity, bool current)
        {
            int height = entity.height / 2;
            bool works = false;
            // Where things lay at the start of the tick, so that none moves twice.
            global::System.Buffer.BlockCopy(entity.map, 0, entity.tempMap, 0, entity.map.Length);
            for (int x = 0; x < entity.width; x++)
            {
                for (int y = 0; y < height; y++)
                {
                    byte ground = entity.tempMap[x, y];
                    byte air = entity.tempMap[x, y + height];
                    if (ground >= 112 && ground <= 119)
                    {
                        works = true;
                        if (IsResource(air) && entity.map[x, y + height] == air)
                        {
                            Convey(entity, x, y, air);
                        }
                    }
                    switch (air)
                    {
                        case 105: // Mine
                            works = true;
                            if (Runs(entity, x, y, 2))
                            {
                                if (current) { GameState.poweredMineFlag = true; }
                                if ((ground >= 2 && ground <= 10) || (ground >= 12 && ground <= 14))
                                {
                                    Deposit(entity, x, y, ground);
                                }
                            }
                            break;
                        case 106: // Extractor
                            works = true;
                            if (Runs(entity, x, y, 3) && (ground == 1 || ground == 11 || ground == 15 || ground == 16))
                            {
                                Deposit(entity, x, y, ground == 16 ? (byte)142 : (byte)(ground + 31));
                            }
                            break;
                        case 107: // Refinery
                            works = true;
                            if (current && Runs(entity, x, y, 4)) { GameState.poweredRefineryFlag = true; }
                            break;
                        case 108: // Factory
                            works = true;
                            break;
                        case 109: // Storage yard
                            works = true;
                            if (current && Runs(entity, x, y, 1)) { GameState.poweredYardFlag = true; }
                            break;
                    }
                }
            }
            return works;
        }

        /// <summary>
        /// Moves the resource on the conveyor at (x, y) a cell its way: splitters take turns
        /// (116 and 117 go north and east and become 118 and 119, which go south and west), or
        /// with a controller beside them send what lies on the controller north or east and the
        /// rest south or west. Into empty space it is lost; into a running yard it is stored; into
        /// a running refinery or factory it is made into what is deposited north of it.
        /// </summary>
        private static void Convey(Entity entity, int x, int y, byte resource)
        {
            int height = entity.height / 2;
            byte belt = entity.map[x, y];
            int direction = belt - 112;
            if (belt >= 116)
            {
                int controller = Find(entity, x, y, 120);
                if (controller >= 0)
                {
                    byte chosen = entity.map[x + DX[controller], y + DY[controller] + height];
                    direction = (belt == 116 || belt == 118 ? 0 : 1) + (resource == chosen ? 0 : 2);
                }
                else
                {
                    direction = belt - 116;
                }
            }
            int toX = x + DX[direction];
            int toY = y + DY[direction];
            byte empty = entity.type == 3 ? (byte)15 : (byte)0;
            bool moved;
            if (toX < 0 || toY < 0 || toX >= entity.width || toY >= height || entity.map[toX, toY] == 0)
            {
                entity.map[x, y + height] = empty;
                moved = true;
            }
            else
            {
                byte target = entity.map[toX, toY + height];
                if (target == 0 || target == 15 || target == 17)
                {
                    entity.map[toX, toY + height] = resource;
                    entity.map[x, y + height] = target;
                    moved = true;
                }
                else if (target == 109 && Runs(entity, toX, toY, 1))
                {
                    moved = InventoryUtil.Give(entity.storage, resource);
                }
                else if (target == 107 && Runs(entity, toX, toY, 4))
                {
                    moved = Refine(entity, toX, toY, resource);
                }
                else if (target == 108 && Runs(entity, toX, toY, 2))
                {
                    byte product = 0;
                    if (resource >= 32 && resource <= 45) { product = (byte)(resource + 96); }
                    else if (resource == 64 || resource == 65) { product = (byte)(resource + 79); }
                    moved = product != 0 && Deposit(entity, toX, toY, product);
                }
                else
                {
                    moved = false;
                }
                if (moved && entity.map[x, y + height] == resource)
                {
                    entity.map[x, y + height] = empty;
                }
            }
            if (moved && belt >= 116 && Find(entity, x, y, 120) < 0)
            {
                entity.map[x, y] = (byte)(belt < 118 ? belt + 2 : belt - 2);
            }
        }

        // North, east, south, west.
        private static readonly int[] DX = { 0, 1, 0, -1 };
        private static readonly int[] DY = { -1, 0, 1, 0 };

        /// <summary>
        /// A refinery makes a raw mineral into its processed form 31 ids on. Where the processed
        /// form of the other half of a compound still lies north of it, the two make silird
        /// (silitz and ird) or calron (calcygen and cobron).
        /// </summary>
        private static bool Refine(Entity entity, int x, int y, byte resource)
        {
            if (resource < 2 || resource > 14 || resource == 11)
            {
                return false;
            }
            int height = entity.height / 2;
            byte partner = resource == 12 ? (byte)38 : resource == 7 ? (byte)43 : resource == 2 ? (byte)37 : resource == 6 ? (byte)33 : (byte)0;
            if (partner != 0 && y > 0 && entity.map[x, y - 1 + height] == partner)
            {
                entity.map[x, y - 1 + height] = resource == 12 || resource == 7 ? (byte)64 : (byte)65;
                return true;
            }
            return Deposit(entity, x, y, (byte)(resource + 31));
        }

        /// <summary>
        /// Puts the resource north of the building at (x, y) if that cell is free.
        /// </summary>
        private static bool Deposit(Entity entity, int x, int y, byte resource)
        {
            int height = entity.height / 2;
            if (y < 1)
            {
                return false;
            }
            byte north = entity.map[x, y - 1 + height];
            if (north != 0 && north != 15 && north != 17)
            {
                return false;
            }
            entity.map[x, y - 1 + height] = resource;
            return true;
        }

        /// <summary>
        /// Whether the building at (x, y) has workers on a road or monorail beside it and at
        /// least the power (in hundreds of p) on a conduit beside it.
        /// </summary>
        private static bool Runs(Entity entity, int x, int y, int power)
        {
            bool workers = false;
            bool powered = false;
            for (int d = 0; d < 4; d++)
            {
                int nx = x + DX[d];
                int ny = y + DY[d];
                if (nx < 0 || ny < 0 || nx >= entity.width || ny >= entity.height / 2)
                {
                    continue;
                }
                byte tile = entity.map[nx, ny];
                workers |= (tile >= 185 && tile <= 191) || (tile >= 193 && tile <= 195);
                powered |= tile >= 196 && tile <= 203 && tile - 196 >= power;
            }
            return workers && powered;
        }

        /// <summary>
        /// The direction (0 north to 3 west) of a neighbouring ground tile, or -1.
        /// </summary>
        private static int Find(Entity entity, int x, int y, byte tile)
        {
            for (int d = 0; d < 4; d++)
            {
                int nx = x + DX[d];
                int ny = y + DY[d];
                if (nx >= 0 && ny >= 0 && nx < entity.width && ny < entity.height / 2 && entity.map[nx, ny] == tile)
                {
                    return d;
                }
            }
            return -1;
        }

        private static bool IsResource(byte tile)
        {
            return (tile >= 1 && tile <= 65 && tile != 15 && tile != 17) || tile == 96 || tile == 97 || (tile >= 128 && tile <= 144);
        }

        /// <summary>
        /// Where a superstructure stands as the pirate database draws it, its centre becomes it.
        /// </summary>
        private static void BuildSuperstructures(Entity entity)
        {
            int height = entity.height / 2;
            for (int p = 0; p < SUPERSTRUCTURES.Length; p++)
            {
                string[] pattern = SUPERSTRUCTURES[p];
                int r = pattern.Length / 2;
                for (int x = r; x < entity.width - r; x++)
                {
                    for (int y = r; y < height - r; y++)
                    {
                        bool fits = true;
                        for (int i = 0; i < pattern.Length && fits; i++)
                        {
                            for (int j = 0; j < pattern.Length && fits; j++)
                            {
                                fits = Fits(pattern[j][i], entity.map[x - r + i, y - r + j], entity.map[x - r + i, y - r + j + height], SUPERSTRUCTURE_TILES[p]);
                            }
                        }
                        if (fits)
                        {
                            entity.map[x, y + height] = SUPERSTRUCTURE_TILES[p];
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Whether a cell fits a character of a superstructure drawing. The ship factory's ♦ is a
        /// yard and its ∩ factories; elsewhere ♦ is a resonating crystal and ∩ a biosphere.
        /// </summary>
        private static bool Fits(char c, byte ground, byte air, byte superstructure)
        {
            switch (c)
            {
                case ' ': return air == 0 || air == 15 || air == 17;
                case '█': return air == 95;
                case '¶': return air == 106;
                case '♦': return air == (superstructure == 214 ? 109 : 125);
                case '∩': return air == (superstructure == 214 ? 108 : 122);
                case '#': return air == 94;
                case '8': return air == 124;
                case '≡': return air == 110;
                case 'Ω': return air == 111;
                case '↑': return ground == 112;
                case '→': return ground == 113;
                case '↓': return ground == 114;
                case '←': return ground == 115;
                default: return ground >= 196 && ground <= 203;
            }
        }
    }
}
