namespace Startron
{
    /// <summary>
    /// Rules about the tiles of a body's map. Roads are 192 (no workers) to 195 (3 workers),
    /// monorails 184 to 191 (7 workers), conduits 196 (no power) to 203 (700p).
    /// </summary>
    class TileUtil
    {
        /// <summary>
        /// Whether a road or monorail joins up with the tile: another road or monorail, or a
        /// building that takes workers.
        /// </summary>
        public static bool ConnectsRoad(byte tile)
        {
            return (tile >= 184 && tile <= 195) || tile == 103 || tile == 121 || (tile >= 105 && tile <= 109) || (tile >= 122 && tile <= 124) || (tile >= 212 && tile <= 217);
        }

        /// <summary>
        /// Whether a conduit joins up with the tile: another conduit, a power source, or a
        /// building that takes power.
        /// </summary>
        public static bool ConnectsWire(byte tile)
        {
            return (tile >= 196 && tile <= 203) || (tile >= 105 && tile <= 111) || (tile >= 122 && tile <= 124) || (tile >= 212 && tile <= 217);
        }

        /// <summary>
        /// Whether the ground cell of the entity's working map is a road below full workers.
        /// </summary>
        public static bool IsRoad(Entity entity, int x, int y)
        {
            return InGround(entity, x, y) && entity.tempMap[x, y] >= 192 && entity.tempMap[x, y] < 195;
        }

        public static bool IsMonorail(Entity entity, int x, int y)
        {
            return InGround(entity, x, y) && entity.tempMap[x, y] >= 184 && entity.tempMap[x, y] < 191;
        }

        /// <summary>
        /// Whether the cell is a road with fewer workers than the road next to it, one step
        /// lower, can pass on.
        /// </summary>
        public static bool IsLesserRoad(Entity entity, int x, int y, byte value)
        {
            return InGround(entity, x, y) && entity.tempMap[x, y] >= 192 && entity.tempMap[x, y] <= 195 && entity.tempMap[x, y] < value - 1;
        }

        public static bool IsLesserMonorail(Entity entity, int x, int y, byte value)
        {
            return InGround(entity, x, y) && entity.tempMap[x, y] >= 184 && entity.tempMap[x, y] <= 191 && entity.tempMap[x, y] < value - 1;
        }

        /// <summary>
        /// Whether the cell is a conduit with less power than the value, one step lower, can pass on.
        /// </summary>
        public static bool IsLesserConduit(Entity entity, int x, int y, byte value)
        {
            return InGround(entity, x, y) && entity.tempMap[x, y] >= 196 && entity.tempMap[x, y] <= 203 && entity.tempMap[x, y] < value - 1;
        }

        /// <summary>
        /// The raw deposits that the ship's laser can mine.
        /// </summary>
        public static bool TileIsMinable(byte tile)
        {
            return tile >= 1 && tile <= 16;
        }

        /// <summary>
        /// The tile a resource beamed down to a body becomes: organic matter a garden, meteor
        /// material a wall, anything else itself.
        /// </summary>
        public static byte GetTileFromResource(byte resource)
        {
            switch (resource)
            {
                case 96: return 94;
                case 47: return 95;
                default: return resource;
            }
        }

        /// <summary>
        /// Takes the workers and power off every road, monorail and conduit of the entity, so
        /// that the next supply passes work them out again from the dwellings and power sources.
        /// </summary>
        public static void ClearSupply(Entity entity, int x, int y)
        {
            for (int i = 0; i < entity.width; i++)
            {
                for (int j = 0; j < entity.height / 2; j++)
                {
                    byte tile = entity.map[i, j];
                    if (tile > 192 && tile <= 195) { entity.map[i, j] = 192; }
                    else if (tile > 184 && tile <= 191) { entity.map[i, j] = 184; }
                    else if (tile > 196 && tile <= 203) { entity.map[i, j] = 196; }
                }
            }
        }

        /// <summary>
        /// Whether the tile is laid in the ground layer when built: roads, monorails, conduits,
        /// conveyors and controllers, which what stands above can lie on or join up with.
        /// </summary>
        public static bool IsGroundStructure(byte tile)
        {
            return (tile >= 112 && tile <= 120) || (tile >= 184 && tile <= 203);
        }

        /// <summary>
        /// Whether the tile is a resource lying on the surface that can be beamed into the cargo.
        /// Oxorine (15) above ground is a planet's atmosphere, not a resource.
        /// </summary>
        public static bool IsResource(byte tile)
        {
            return (tile >= 1 && tile <= 16 && tile != 15) || (tile >= 32 && tile <= 47) || tile == 64 || tile == 65 || tile == 96 || tile == 97 || (tile >= 128 && tile <= 144);
        }

        private static bool InGround(Entity entity, int x, int y)
        {
            return x >= 0 && y >= 0 && x < entity.width && y < entity.height / 2;
        }
    }
}
