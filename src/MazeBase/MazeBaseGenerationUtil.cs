/*
 * Builds a random maze level in MazeBaseGameState's shared grids and turns it into 3D geometry.
 * CreateNewMap resets the per-map state and fills the grid with walls. A random-walk digger then
 * carves passages outward from the player's centre cell, now and then widening a room and dropping
 * doors and enemies into a secondary layer. Repeated interior scans then place an exit, the
 * level's quota of points and one key per surviving door. The secondary layer is copied onto open
 * cells, the minimap is drawn into texture 20, and CalculateGeometry converts the grid into nodes
 * and faces. Every helper reads or moves the shared digger coordinates and the static counters, so
 * each relies on CreateNewMap's reset and call order.
 */
using System;

namespace Startron.MazeBase
{
    internal class MazeBaseGenerationUtil
    {
        /// <summary>
        /// Set once an exit is marked; the placement loop in CreateNewMap keeps scanning until it
        /// is true.
        /// </summary>
        private static bool goalPlaced;
        /// <summary>
        /// Number of ITEM markers placed this map, compared with POINTS_PER_LEVEL[level];
        /// AttemptToPlaceGoal lowers it when a level-0 enemy overwrites a point, so the loop places
        /// another.
        /// </summary>
        private static int placedPoints;
        /// <summary>
        /// Number of doors left after CleanDoor, which sets how many keys the placement loop must
        /// place.
        /// </summary>
        private static int placedDoors;
        /// <summary>
        /// Keys placed so far; AttemptToPlaceKeys stops adding once it equals placedDoors.
        /// </summary>
        private static int placedKeys;
        /// <summary>
        /// One generator shared by every random choice in map building, created once by the static
        /// constructor.
        /// </summary>
        private static readonly Random random;

        static MazeBaseGenerationUtil()
        {
            random = new Random();
        }

        /// <summary>
        /// Rebuilds the whole level for the current MazeBaseGameState.level and ends by switching
        /// state to STATE_GAME; mapSize, level and wallSize must already be set, since the arrays,
        /// floor colours and camera position are read from them.
        /// </summary>
        public static void CreateNewMap()
        {
            goalPlaced = false;
            
            // placedDoors is left alone here because it is recounted from zero once digging is
            // done.
            placedPoints = 0;
            placedKeys = 0;

            // The game state's key count is cleared along with the generator's own per-map
            // counters.
            MazeBaseGameState.keys = 0;

            // Fresh arrays replace the previous map: tiles holds walls and floor, while
            // secondaryTiles collects doors, enemies, points, keys and the exit until they are
            // merged near the end.
            MazeBaseGameState.tiles = new byte[MazeBaseGameState.mapSize, MazeBaseGameState.mapSize];
            MazeBaseGameState.secondaryTiles = new byte[MazeBaseGameState.mapSize, MazeBaseGameState.mapSize];

            // Textures 17 to 25, the ones CalculateGeometry uses, all get the floor colour for
            // this level, so FLOOR_COLOURS needs an entry for every level that can be reached.
            Resource.textures[17].lightFloor = MazeBaseConstant.FLOOR_COLOURS[MazeBaseGameState.level];
            Resource.textures[18].lightFloor = MazeBaseConstant.FLOOR_COLOURS[MazeBaseGameState.level];
            Resource.textures[19].lightFloor = MazeBaseConstant.FLOOR_COLOURS[MazeBaseGameState.level];
            Resource.textures[20].lightFloor = MazeBaseConstant.FLOOR_COLOURS[MazeBaseGameState.level];
            Resource.textures[21].lightFloor = MazeBaseConstant.FLOOR_COLOURS[MazeBaseGameState.level];
            Resource.textures[22].lightFloor = MazeBaseConstant.FLOOR_COLOURS[MazeBaseGameState.level];
            Resource.textures[23].lightFloor = MazeBaseConstant.FLOOR_COLOURS[MazeBaseGameState.level];
            Resource.textures[24].lightFloor = MazeBaseConstant.FLOOR_COLOURS[MazeBaseGameState.level];
            Resource.textures[25].lightFloor = MazeBaseConstant.FLOOR_COLOURS[MazeBaseGameState.level];

            // The player starts on the centre cell and the camera is placed at 4 * cell *
            // wallSize; for example, halfMapSize 12 with wallSize 64 puts the camera at 3072 on
            // both axes.
            MazeBaseGameState.positionX = MazeBaseGameState.positionZ = MazeBaseGameState.halfMapSize;
            GameState.cam3DX = 4d * MazeBaseGameState.positionX * MazeBaseGameState.wallSize;
            GameState.cam3DZ = 4d * MazeBaseGameState.positionZ * MazeBaseGameState.wallSize;

            // Every cell starts as solid wall with an empty secondary layer; digging only ever
            // clears cells, so until the merge tiles holds nothing but WALL_TILE and EMPTY_TILE.
            for (int i = 0; i < MazeBaseGameState.mapSize; i++)
            {
                for (int j = 0; j < MazeBaseGameState.mapSize; j++)
                {
                    MazeBaseGameState.tiles[i, j] = MazeBaseConstant.WALL_TILE;
                    MazeBaseGameState.secondaryTiles[i, j] = MazeBaseConstant.EMPTY_TILE;
                }
            }

            // oldDirection starts at 0, so a first move in direction 0 counts as going straight
            // and a first move in direction 2 counts as a reversal.
            byte direction, oldDirection = 0;

            // The digger starts on the player's cell and Dig clears it, so the start is open
            // before any walking begins.
            MazeBaseGameState.diggerX = MazeBaseGameState.positionX;
            MazeBaseGameState.diggerZ = MazeBaseGameState.positionZ;

            Dig();

            // Each successful step moves the digger two cells. Because it also restarts only from
            // the start cell, passages run along cells at even offsets from the centre, with
            // one-cell walls left between them except where rooms are dug.
            for (int i = 0; i < MazeBaseConstant.MAP_DIG_ITERATIONS; i++)
            {
                // Directions are 0 = +Z, 1 = +X, 2 = -Z and 3 = -X, and each case offers a room
                // when it reverses the previous direction and a door when it repeats it.
                direction = (byte)random.Next(4);

                switch (direction)
                {
                    // RIGHT
                    case 0:
                        {
                            // The move is allowed only when both cells ahead exist and hold the
                            // same value. Two walls carve a new corridor and two open cells follow
                            // an existing one. Wall then floor, or floor then wall, is refused, so
                            // a single wall between passages is never broken through. Landing on
                            // the outer row makes Dig send the digger home.
                            if (MazeBaseGameState.diggerZ < MazeBaseGameState.mapSize - 2
                                && MazeBaseGameState.tiles[MazeBaseGameState.diggerX, MazeBaseGameState.diggerZ + 1]
                                    == MazeBaseGameState.tiles[MazeBaseGameState.diggerX, MazeBaseGameState.diggerZ + 2])
                            {
                                MazeBaseGameState.diggerZ++;
                                Dig();
                                MazeBaseGameState.diggerZ++;
                                Dig();

                                // Direction 2 is the opposite of 0, so this is a reversal and may
                                // open a room at the cell just reached; repeating direction 0 may
                                // put a door there instead.
                                if (oldDirection == 2)
                                    AttemptToDigRoom();

                                if (oldDirection == 0)
                                    AttemptToPlaceDoor(i);
                            }
                            else
                            {
                                // A refused move sends the digger back to the player's cell, so
                                // the walk restarts from the centre.
                                MazeBaseGameState.diggerX = MazeBaseGameState.positionX;
                                MazeBaseGameState.diggerZ = MazeBaseGameState.positionZ;
                            }

                            break;
                        }
                    // LEFT
                    case 1:
                    {
                        // Same test along +X: a room on reversing from direction 3, a door on
                        // repeating direction 1.
                        if (MazeBaseGameState.diggerX < MazeBaseGameState.mapSize - 2
                            && MazeBaseGameState.tiles[MazeBaseGameState.diggerX + 1, MazeBaseGameState.diggerZ]
                                == MazeBaseGameState.tiles[MazeBaseGameState.diggerX + 2, MazeBaseGameState.diggerZ])
                        {
                            MazeBaseGameState.diggerX++;
                            Dig();
                            MazeBaseGameState.diggerX++;
                            Dig();

                            if (oldDirection == 3)
                                AttemptToDigRoom();

                            if (oldDirection == 1)
                                AttemptToPlaceDoor(i);
                        }
                        else
                        {
                            MazeBaseGameState.diggerX = MazeBaseGameState.positionX;
                            MazeBaseGameState.diggerZ = MazeBaseGameState.positionZ;
                        }

                        break;
                    }
                    // UP
                    case 2:
                    {
                        // diggerZ > 1 keeps diggerZ - 2 at zero or more; reaching row 0 makes Dig
                        // reset the digger rather than clear it.
                        if (MazeBaseGameState.diggerZ > 1
                            && MazeBaseGameState.tiles[MazeBaseGameState.diggerX, MazeBaseGameState.diggerZ - 1]
                                == MazeBaseGameState.tiles[MazeBaseGameState.diggerX, MazeBaseGameState.diggerZ - 2])
                        {
                            MazeBaseGameState.diggerZ--;
                            Dig();
                            MazeBaseGameState.diggerZ--;
                            Dig();

                            if (oldDirection == 0)
                                AttemptToDigRoom();

                            if (oldDirection == 2)
                                AttemptToPlaceDoor(i);
                        }
                        else
                        {
                            MazeBaseGameState.diggerX = MazeBaseGameState.positionX;
                            MazeBaseGameState.diggerZ = MazeBaseGameState.positionZ;
                        }

                        break;
                    }
                    // DOWN
                    case 3:
                    {
                        // Same test along -X, reversing from direction 1 or repeating direction 3.
                        if (MazeBaseGameState.diggerX > 1
                            && MazeBaseGameState.tiles[MazeBaseGameState.diggerX - 1, MazeBaseGameState.diggerZ]
                                == MazeBaseGameState.tiles[MazeBaseGameState.diggerX - 2, MazeBaseGameState.diggerZ])
                        {
                            MazeBaseGameState.diggerX--;
                            Dig();
                            MazeBaseGameState.diggerX--;
                            Dig();

                            if (oldDirection == 1)
                                AttemptToDigRoom();

                            if (oldDirection == 3)
                                AttemptToPlaceDoor(i);
                        }
                        else
                        {
                            MazeBaseGameState.diggerX = MazeBaseGameState.positionX;
                            MazeBaseGameState.diggerZ = MazeBaseGameState.positionZ;
                        }

                        break;
                    }
                }

                // Enemies are scattered during digging only from level 1 on; level 0 gets its
                // single enemy beside the exit in AttemptToPlaceGoal.
                if (MazeBaseGameState.level > 0)
                    AttemptToPlaceBaddies();

                // Updated even after a refused move, so the next step compares against the
                // direction just tried, not the last one that succeeded.
                oldDirection = direction;
            }

            // Doors are counted only after CleanDoor has dropped those whose corridor was later
            // widened, so the key quota matches the doors that remain.
            placedDoors = 0;

            // Scans skip the border ring, which Dig never opens, so the i ± 1 and k ± 1 lookups in
            // the helpers stay inside the array.
            for (int i = 1; i < (MazeBaseGameState.mapSize - 1); i++)
            {
                for (int j = 1; j < (MazeBaseGameState.mapSize - 1); j++)
                {
                    CleanDoor(i, j);
                
                    if (MazeBaseGameState.secondaryTiles[i, j] == MazeBaseConstant.DOOR)
                        placedDoors++;
                }
            }

            // Whole interior scans repeat until an exit exists, the level's point quota is met and
            // there is one key per remaining door; with no doors the key condition already holds.
            while (!goalPlaced || (placedPoints < MazeBaseConstant.POINTS_PER_LEVEL[MazeBaseGameState.level]
                   || placedKeys < placedDoors))
            {
                for (int i = 1; i < (MazeBaseGameState.mapSize - 1); i++)
                {
                    for (int j = 1; j < (MazeBaseGameState.mapSize - 1); j++)
                    {
                        // The goal is tried first on each cell, so an exit can claim a dead end
                        // before a point or key does. All three helpers require an empty secondary
                        // cell, so a marker is never placed on top of another one.
                        AttemptToPlaceGoal(i, j);
                        AttemptToPlacePoints(i, j);
                        AttemptToPlaceKeys(i, j);
                    }
                }
            }

            // Markers are copied only onto open cells; from here on, tiles is the combined map
            // that the minimap and geometry read.
            for (int i = 0; i < MazeBaseGameState.mapSize; i++)
            {
                for (int j = 0; j < MazeBaseGameState.mapSize; j++)
                {
                    if (MazeBaseGameState.tiles[i, j] == MazeBaseConstant.EMPTY_TILE && MazeBaseGameState.secondaryTiles[i, j] != MazeBaseConstant.EMPTY_TILE)
                        MazeBaseGameState.tiles[i, j] = MazeBaseGameState.secondaryTiles[i, j];
                }
            }

            // The start cell is forced back to empty, removing any enemy dropped there while the
            // digger sat on it after a reset.
            MazeBaseGameState.tiles[MazeBaseGameState.positionX, MazeBaseGameState.positionZ] = MazeBaseConstant.EMPTY_TILE;

            for (int i = 0; i < MazeBaseGameState.mapSize; i++)
            {
                for (int j = 0; j < MazeBaseGameState.mapSize; j++)
                {
                    switch (MazeBaseGameState.tiles[i, j])
                    {
                        case MazeBaseConstant.WALL_TILE:
                            // The minimap is drawn into texture 20 with columns flipped (25 - i) and
                            // rows shifted by 6, so mapSize must stay within the bitmap bounds
                            // that these offsets allow.
                            Resource.textures[20].bitmap[25 - i, j + 6] = 0;
                            break;
                        // Enemies share the empty-floor value, and keys and open doors fall to the
                        // default one, so on the minimap only walls, points, the exit and doors
                        // differ from floor.
                        case MazeBaseConstant.EMPTY_TILE:
                        case MazeBaseConstant.BADDIE:
                        case MazeBaseConstant.TILE_BADDY_ATTACK:
                        case MazeBaseConstant.BADDIE2:
                            Resource.textures[20].bitmap[25 - i, j + 6] = 15;
                            break;
                        case MazeBaseConstant.ITEM:
                            Resource.textures[20].bitmap[25 - i, j + 6] = 10;
                            break;
                        case MazeBaseConstant.EXIT:
                            Resource.textures[20].bitmap[25 - i, j + 6] = 1;
                            break;
                        case MazeBaseConstant.DOOR:
                            Resource.textures[20].bitmap[25 - i, j + 6] = 4;
                            break;
                        default:
                            Resource.textures[20].bitmap[25 - i, j + 6] = 15;
                            break;
                    }
                }
            }

            // Geometry is built from the merged grid, so this must come after the copy above.
            CalculateGeometry();

            MazeBaseGameState.state = MazeBaseConstant.STATE_GAME;
        }

        /// <summary>
        /// Rebuilds MazeBaseGameState.geometry from tiles by starting a new Map3D and resetting
        /// tileCount, so it can run again whenever tiles changes. TILE_OPEN_DOOR and
        /// TILE_BADDY_ATTACK are never written by the generator, so those cases apply only to tiles
        /// changed after generation.
        /// </summary>
        public static void CalculateGeometry()
        {
            MazeBaseGameState.geometry = new Map3D(2048, 2048, 0, true, true);
            // Each Add*Tile call adds exactly four nodes and then increments tileCount, so
            // tileCount * 4 is the first node index of the next tile; for example, the third tile
            // added gets nodeStart 8 and uses nodes 8 to 11.
            MazeBaseGameState.tileCount = 0;

            for (int i = 0; i < MazeBaseGameState.mapSize; i++)
            {
                for (int j = 0; j < MazeBaseGameState.mapSize; j++)
                {
                    switch (MazeBaseGameState.tiles[i, j])
                    {
                        case MazeBaseConstant.WALL_TILE:
                            // Walls on cells where i is a multiple of MAP_X_MOD and j a multiple
                            // of MAP_Z_MOD use texture 20, whose bitmap holds the minimap, so the
                            // map appears on a regular grid of wall faces. If both mods were 4,
                            // cell (8, 12) would get 20 and cell (8, 13) would get 17.
                            AddWallTile(i, j, MazeBaseGameState.tileCount * 4,
                                (i % MazeBaseConstant.MAP_X_MOD) == 0 && (j % MazeBaseConstant.MAP_Z_MOD) == 0
                                    ? (byte)20
                                    : (byte)17);
                            break;
                        case MazeBaseConstant.ITEM:
                            AddCrossTile(i, j, MazeBaseGameState.tileCount * 4, 18);
                            break;
                        case MazeBaseConstant.EXIT:
                            AddCrossTile(i, j, MazeBaseGameState.tileCount * 4, 19);
                            break;
                        case MazeBaseConstant.BADDIE:
                            AddCrossTile(i, j, MazeBaseGameState.tileCount * 4, 21);
                            break;
                        case MazeBaseConstant.TILE_BADDY_ATTACK:
                            AddCrossTile(i, j, MazeBaseGameState.tileCount * 4, 22);
                            break;
                        // Doors and open doors are built as solid squares like walls, while
                        // points, the exit, enemies and keys are thin crosses.
                        case MazeBaseConstant.DOOR:
                            AddWallTile(i, j, MazeBaseGameState.tileCount * 4, 23);
                            break;
                        case MazeBaseConstant.KEY:
                            AddCrossTile(i, j, MazeBaseGameState.tileCount * 4, 24);
                            break;
                        case MazeBaseConstant.TILE_OPEN_DOOR:
                            AddWallTile(i, j, MazeBaseGameState.tileCount * 4, 25);
                            break;
                        // EMPTY_TILE, BADDIE2 and any other value add no nodes and leave tileCount
                        // unchanged, which keeps node numbering dense.
                        default:
                            continue;
                    }
                }
            }
        }

        /// <summary>
        /// Adds the four corners of a square centred on cell (i, k) in the order (-,-), (+,-),
        /// (+,+), (-,+). With wallSize 64 and halfWallSize 32, cell (2, 3) has corners at x 96 or
        /// 160 and z 160 or 224.
        /// </summary>
        private static void AddWallTile(int i, int k, int nodeStart, byte texture)
        {
            MazeBaseGameState.geometry.AddNode(i * MazeBaseGameState.wallSize - MazeBaseGameState.halfWallSize,
                k * MazeBaseGameState.wallSize - MazeBaseGameState.halfWallSize);
            MazeBaseGameState.geometry.AddNode(i * MazeBaseGameState.wallSize + MazeBaseGameState.halfWallSize,
                k * MazeBaseGameState.wallSize - MazeBaseGameState.halfWallSize);
            MazeBaseGameState.geometry.AddNode(i * MazeBaseGameState.wallSize + MazeBaseGameState.halfWallSize,
                k * MazeBaseGameState.wallSize + MazeBaseGameState.halfWallSize);
            MazeBaseGameState.geometry.AddNode(i * MazeBaseGameState.wallSize - MazeBaseGameState.halfWallSize,
                k * MazeBaseGameState.wallSize + MazeBaseGameState.halfWallSize);

            // Edge nodeStart→nodeStart+1 lies on the low-k side, so it is checked against tiles[i,
            // k - 1], and the next three edges face i + 1, k + 1 and i - 1. Faces between two
            // walls are never added, and the outward face at the map edge is skipped. Doors count
            // as non-wall, so a wall next to a door gets a face.
            if (k > 0 && MazeBaseGameState.tiles[i, k - 1] != MazeBaseConstant.WALL_TILE)
                MazeBaseGameState.geometry.AddFace(nodeStart, 1 + nodeStart, texture);
            if (i < MazeBaseGameState.mapSize - 1 && MazeBaseGameState.tiles[i + 1, k] != MazeBaseConstant.WALL_TILE)
                MazeBaseGameState.geometry.AddFace(1 + nodeStart, 2 + nodeStart, texture);
            if (k < MazeBaseGameState.mapSize - 1 && MazeBaseGameState.tiles[i, k + 1] != MazeBaseConstant.WALL_TILE)
                MazeBaseGameState.geometry.AddFace(2 + nodeStart, 3 + nodeStart, texture);
            if (i > 0 && MazeBaseGameState.tiles[i - 1, k] != MazeBaseConstant.WALL_TILE)
                MazeBaseGameState.geometry.AddFace(3 + nodeStart, nodeStart, texture);

            // Counted even when no face was added, because the four nodes were.
            MazeBaseGameState.tileCount++;
        }

        /// <summary>
        /// Adds two crossing segments through the cell centre, one along x and one along z, each
        /// reaching quarterWallSize out on either side; each segment is added in both node orders.
        /// </summary>
        private static void AddCrossTile(int i, int k, int nodeStart, byte texture)
        {
            MazeBaseGameState.geometry.AddNode(i * MazeBaseGameState.wallSize - MazeBaseGameState.quarterWallSize,
                k * MazeBaseGameState.wallSize);
            MazeBaseGameState.geometry.AddNode(i * MazeBaseGameState.wallSize + MazeBaseGameState.quarterWallSize,
                k * MazeBaseGameState.wallSize);
            MazeBaseGameState.geometry.AddNode(i * MazeBaseGameState.wallSize,
                k * MazeBaseGameState.wallSize + MazeBaseGameState.quarterWallSize);
            MazeBaseGameState.geometry.AddNode(i * MazeBaseGameState.wallSize,
                k * MazeBaseGameState.wallSize - MazeBaseGameState.quarterWallSize);

            MazeBaseGameState.geometry.AddFace(nodeStart, 1 + nodeStart, texture);
            MazeBaseGameState.geometry.AddFace(1 + nodeStart, nodeStart, texture);
            MazeBaseGameState.geometry.AddFace(2 + nodeStart, 3 + nodeStart, texture);
            MazeBaseGameState.geometry.AddFace(3 + nodeStart, 2 + nodeStart, texture);

            MazeBaseGameState.tileCount++;
        }

        /// <summary>
        /// Clears the digger's cell unless it lies on the outer ring. There it sends the digger
        /// back to the player's cell without clearing anything, which keeps the border solid.
        /// </summary>
        private static void Dig()
        {
            if (MazeBaseGameState.diggerX == 0 || MazeBaseGameState.diggerX == MazeBaseGameState.mapSize - 1
                || MazeBaseGameState.diggerZ == 0 || MazeBaseGameState.diggerZ == MazeBaseGameState.mapSize - 1)
            {
                MazeBaseGameState.diggerX = MazeBaseGameState.positionX;
                MazeBaseGameState.diggerZ = MazeBaseGameState.positionZ;
            }
            else
                MazeBaseGameState.tiles[MazeBaseGameState.diggerX, MazeBaseGameState.diggerZ] = MazeBaseConstant.EMPTY_TILE;
        }

        /// <summary>
        /// With a 1 in 10 chance, clears the 3x3 block around the digger: the columns at diggerX -
        /// 1 and diggerX + 1, plus the cells above and below the centre, which is already open.
        /// Rooms are skipped inside the central region; with halfMapSize 12 that is 6 to 18
        /// inclusive on both axes.
        /// </summary>
        private static void AttemptToDigRoom()
        {
            if (random.Next(10) == 0)
            {
                // Player can't be given a chance to get blocked in...

                if (MazeBaseGameState.diggerX <= MazeBaseGameState.halfMapSize + MazeBaseGameState.halfMapSize / 2
                    && MazeBaseGameState.diggerX >= MazeBaseGameState.halfMapSize / 2
                    && MazeBaseGameState.diggerZ <= MazeBaseGameState.halfMapSize + MazeBaseGameState.halfMapSize / 2
                    && MazeBaseGameState.diggerZ >= MazeBaseGameState.halfMapSize / 2)
                    return;

                // Each step out is paired with a step back, so the digger returns to the room's
                // centre unless Dig hit the border and moved it to the start cell. The > 0 and <
                // mapSize - 1 checks keep every index inside the array.
                if (MazeBaseGameState.diggerX > 0)
                {
                    MazeBaseGameState.diggerX--;
                    Dig();

                    if (MazeBaseGameState.diggerZ > 0)
                    {
                        MazeBaseGameState.diggerZ--;
                        Dig();
                        MazeBaseGameState.diggerZ++;
                    }

                    if (MazeBaseGameState.diggerZ < MazeBaseGameState.mapSize - 1)
                    {
                        MazeBaseGameState.diggerZ++;
                        Dig();
                        MazeBaseGameState.diggerZ--;
                    }

                    MazeBaseGameState.diggerX++;
                }

                if (MazeBaseGameState.diggerX < MazeBaseGameState.mapSize - 1)
                {
                    MazeBaseGameState.diggerX++;
                    Dig();

                    if (MazeBaseGameState.diggerZ > 0)
                    {
                        MazeBaseGameState.diggerZ--;
                        Dig();
                        MazeBaseGameState.diggerZ++;
                    }

                    if (MazeBaseGameState.diggerZ < MazeBaseGameState.mapSize - 1)
                    {
                        MazeBaseGameState.diggerZ++;
                        Dig();
                        MazeBaseGameState.diggerZ--;
                    }

                    MazeBaseGameState.diggerX--;
                }

                if (MazeBaseGameState.diggerZ > 0)
                {
                    MazeBaseGameState.diggerZ--;
                    Dig();
                    MazeBaseGameState.diggerZ++;
                }

                if (MazeBaseGameState.diggerZ < MazeBaseGameState.mapSize - 1)
                {
                    MazeBaseGameState.diggerZ++;
                    Dig();
                    MazeBaseGameState.diggerZ--;
                }
            }
        }

        /// <summary>
        /// Called once per dig iteration from level 1 on; with a 1 in 100 chance it marks an enemy
        /// at the digger's current cell, which may be the start cell after a reset.
        /// </summary>
        private static void AttemptToPlaceBaddies()
        {
            if (random.Next(100) == 0)
                MazeBaseGameState.secondaryTiles[MazeBaseGameState.diggerX, MazeBaseGameState.diggerZ] = MazeBaseConstant.BADDIE;
        }

        /// <summary>
        /// Acts only when iterations is past HALF_MAP_DIG_ITERATIONS, and then on a 1 in 2 chance,
        /// at the cell the digger reached after moving straight twice.
        /// </summary>
        private static void AttemptToPlaceDoor(int iterations)
        {
            if (iterations > MazeBaseConstant.HALF_MAP_DIG_ITERATIONS && random.Next(2) == 0)
            {
                // Keeps the doors off entrances in the playing centre...
                if (MazeBaseGameState.diggerX <= MazeBaseGameState.halfMapSize + MazeBaseGameState.halfMapSize / 2
                    && MazeBaseGameState.diggerX >= MazeBaseGameState.halfMapSize / 2
                    && MazeBaseGameState.diggerZ <= MazeBaseGameState.halfMapSize + MazeBaseGameState.halfMapSize / 2
                    && MazeBaseGameState.diggerZ >= MazeBaseGameState.halfMapSize / 2)
                    return;

                // A door goes only on a straight corridor cell: walls on both x sides with floor
                // on both z sides, or the reverse. Because tiles holds only walls and floor at
                // this point, the shape is read directly, and the marker goes to secondaryTiles so
                // the cell stays open for later digging.
                if ((MazeBaseGameState.tiles[MazeBaseGameState.diggerX - 1, MazeBaseGameState.diggerZ] == MazeBaseConstant.WALL_TILE
                     && MazeBaseGameState.tiles[MazeBaseGameState.diggerX + 1, MazeBaseGameState.diggerZ] == MazeBaseConstant.WALL_TILE
                     && MazeBaseGameState.tiles[MazeBaseGameState.diggerX, MazeBaseGameState.diggerZ - 1] == MazeBaseConstant.EMPTY_TILE
                     && MazeBaseGameState.tiles[MazeBaseGameState.diggerX, MazeBaseGameState.diggerZ + 1] == MazeBaseConstant.EMPTY_TILE)
                    || (MazeBaseGameState.tiles[MazeBaseGameState.diggerX, MazeBaseGameState.diggerZ - 1] == MazeBaseConstant.WALL_TILE
                        && MazeBaseGameState.tiles[MazeBaseGameState.diggerX, MazeBaseGameState.diggerZ + 1] == MazeBaseConstant.WALL_TILE
                        && MazeBaseGameState.tiles[MazeBaseGameState.diggerX - 1, MazeBaseGameState.diggerZ] == MazeBaseConstant.EMPTY_TILE
                        && MazeBaseGameState.tiles[MazeBaseGameState.diggerX + 1, MazeBaseGameState.diggerZ] == MazeBaseConstant.EMPTY_TILE))
                    MazeBaseGameState.secondaryTiles[MazeBaseGameState.diggerX, MazeBaseGameState.diggerZ] = MazeBaseConstant.DOOR;
            }
        }

        /// <summary>
        /// Removes a door whose cell is no longer a straight corridor because later digging opened
        /// a side wall or a room beside it; the door stays when either of AttemptToPlaceDoor's two
        /// corridor patterns still holds.
        /// </summary>
        private static void CleanDoor(int i, int k)
        {
            if (MazeBaseGameState.secondaryTiles[i, k] == MazeBaseConstant.DOOR)
            {
                if (MazeBaseGameState.tiles[i - 1, k] != MazeBaseConstant.WALL_TILE
                    || MazeBaseGameState.tiles[i + 1, k] != MazeBaseConstant.WALL_TILE
                    || MazeBaseGameState.tiles[i, k - 1] != MazeBaseConstant.EMPTY_TILE
                    || MazeBaseGameState.tiles[i, k + 1] != MazeBaseConstant.EMPTY_TILE)
                {
                    if (MazeBaseGameState.tiles[i, k - 1] != MazeBaseConstant.WALL_TILE
                        || MazeBaseGameState.tiles[i, k + 1] != MazeBaseConstant.WALL_TILE
                        || MazeBaseGameState.tiles[i - 1, k] != MazeBaseConstant.EMPTY_TILE
                        || MazeBaseGameState.tiles[i + 1, k] != MazeBaseConstant.EMPTY_TILE)
                        MazeBaseGameState.secondaryTiles[i, k] = MazeBaseConstant.EMPTY_TILE;
                }
            }
        }

        /// <summary>
        /// While the level's quota is unmet, marks a point on an open, unmarked interior cell other
        /// than the start, with a 1 in 10 chance per visit; points are not limited to the central
        /// region.
        /// </summary>
        private static void AttemptToPlacePoints(int i, int k)
        {
            if (MazeBaseGameState.tiles[i, k] == MazeBaseConstant.EMPTY_TILE && MazeBaseGameState.secondaryTiles[i, k] == MazeBaseConstant.EMPTY_TILE
                && (i != MazeBaseGameState.positionX || k != MazeBaseGameState.positionZ)
                && random.Next(10) == 0 && placedPoints < MazeBaseConstant.POINTS_PER_LEVEL[MazeBaseGameState.level])
            {
                MazeBaseGameState.secondaryTiles[i, k] = MazeBaseConstant.ITEM;
                placedPoints++;
            }
        }

        /// <summary>
        /// Keys go only strictly inside the central region, which lies within the area where doors
        /// and rooms are never placed; with halfMapSize 12 that means i and k from 7 to 17. Because
        /// the start test joins i and k with &amp;&amp;, every cell in the start row or start
        /// column is skipped, not just the start cell. Each visit succeeds 1 in 3 until there is
        /// one key per counted door.
        /// </summary>
        private static void AttemptToPlaceKeys(int i, int k)
        {
            if (MazeBaseGameState.tiles[i, k] == MazeBaseConstant.EMPTY_TILE && MazeBaseGameState.secondaryTiles[i, k] == MazeBaseConstant.EMPTY_TILE
                && i < MazeBaseGameState.halfMapSize + MazeBaseGameState.halfMapSize / 2
                && i > MazeBaseGameState.halfMapSize / 2
                && k < MazeBaseGameState.halfMapSize + MazeBaseGameState.halfMapSize / 2
                && k > MazeBaseGameState.halfMapSize / 2 && i != MazeBaseGameState.positionX
                && k != MazeBaseGameState.positionZ && random.Next(3) == 0 && placedKeys < placedDoors)
            {
                MazeBaseGameState.secondaryTiles[i, k] = MazeBaseConstant.KEY;
                placedKeys++;
            }
        }

        /// <summary>
        /// Places the single exit on an open, unmarked cell strictly outside the central region
        /// (with halfMapSize 12, i or k below 6 or above 18). The cell must be a dead end, with at
        /// least three of its four neighbours walls; the four clauses are the four ways to choose
        /// three sides. Each eligible visit succeeds 1 in 5.
        /// </summary>
        private static void AttemptToPlaceGoal(int i, int k)
        {
            if (!goalPlaced && random.Next(5) == 0 && MazeBaseGameState.tiles[i, k] == MazeBaseConstant.EMPTY_TILE
                && MazeBaseGameState.secondaryTiles[i, k] == MazeBaseConstant.EMPTY_TILE
                && (i > MazeBaseGameState.halfMapSize + MazeBaseGameState.halfMapSize / 2
                    || i < MazeBaseGameState.halfMapSize / 2 || k > MazeBaseGameState.halfMapSize + MazeBaseGameState.halfMapSize / 2
                    || k < MazeBaseGameState.halfMapSize / 2)
                && ((MazeBaseGameState.tiles[i - 1, k] == MazeBaseConstant.WALL_TILE && MazeBaseGameState.tiles[i + 1, k] == MazeBaseConstant.WALL_TILE
                     && MazeBaseGameState.tiles[i, k + 1] == MazeBaseConstant.WALL_TILE) ||
                    (MazeBaseGameState.tiles[i - 1, k] == MazeBaseConstant.WALL_TILE && MazeBaseGameState.tiles[i + 1, k] == MazeBaseConstant.WALL_TILE
                     && MazeBaseGameState.tiles[i, k - 1] == MazeBaseConstant.WALL_TILE)
                    || (MazeBaseGameState.tiles[i, k - 1] == MazeBaseConstant.WALL_TILE && MazeBaseGameState.tiles[i, k + 1] == MazeBaseConstant.WALL_TILE
                        && MazeBaseGameState.tiles[i + 1, k] == MazeBaseConstant.WALL_TILE) ||
                    (MazeBaseGameState.tiles[i, k - 1] == MazeBaseConstant.WALL_TILE && MazeBaseGameState.tiles[i, k + 1] == MazeBaseConstant.WALL_TILE
                     && MazeBaseGameState.tiles[i - 1, k] == MazeBaseConstant.WALL_TILE)))
            {
                MazeBaseGameState.secondaryTiles[i, k] = MazeBaseConstant.EXIT;
                goalPlaced = true;

                // On level 0 the one enemy is placed on the open side of the exit's dead end, so
                // the player must pass it to reach the exit. A point it lands on is placed again.
                if (MazeBaseGameState.level == 0)
                {
                    // The branches test the z sides first, then the x sides, and != WALL_TILE
                    // means open floor because tiles is not merged yet; a cell walled on all four
                    // sides matches none and gets no enemy.
                    if (MazeBaseGameState.tiles[i, k - 1] == MazeBaseConstant.WALL_TILE
                        && MazeBaseGameState.tiles[i, k + 1] != MazeBaseConstant.WALL_TILE)
                    {
                        if (MazeBaseGameState.secondaryTiles[i, k + 1] == MazeBaseConstant.ITEM)
                            placedPoints--;
                        MazeBaseGameState.secondaryTiles[i, k + 1] = MazeBaseConstant.BADDIE;
                    }
                    else if (MazeBaseGameState.tiles[i, k - 1] != MazeBaseConstant.WALL_TILE
                             && MazeBaseGameState.tiles[i, k + 1] == MazeBaseConstant.WALL_TILE)
                    {
                        if (MazeBaseGameState.secondaryTiles[i, k - 1] == MazeBaseConstant.ITEM)
                            placedPoints--;
                        MazeBaseGameState.secondaryTiles[i, k - 1] = MazeBaseConstant.BADDIE;
                    }
                    else if (MazeBaseGameState.tiles[i - 1, k] == MazeBaseConstant.WALL_TILE
                             && MazeBaseGameState.tiles[i + 1, k] != MazeBaseConstant.WALL_TILE)
                    {
                        if (MazeBaseGameState.secondaryTiles[i + 1, k] == MazeBaseConstant.ITEM)
                            placedPoints--;
                        MazeBaseGameState.secondaryTiles[i + 1, k] = MazeBaseConstant.BADDIE;
                    }
                    else if (MazeBaseGameState.tiles[i - 1, k] != MazeBaseConstant.WALL_TILE
                             && MazeBaseGameState.tiles[i + 1, k] == MazeBaseConstant.WALL_TILE)
                    {
                        if (MazeBaseGameState.secondaryTiles[i - 1, k] == MazeBaseConstant.ITEM)
                            placedPoints--;
                        MazeBaseGameState.secondaryTiles[i - 1, k] = MazeBaseConstant.BADDIE;
                    }
                }
            }
        }
    }
}
