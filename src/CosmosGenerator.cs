/*
 * Builds a new random cosmos of star systems and publishes it to GameState. Generate grows a tree
 * of systems from a fixed start system in four AddLinks passes. Each pass calls AddSystem to place
 * a neighbour and GenerateSystem to roll its type and fill it with entities, whose tile maps come
 * from the Generate*Map methods. PlaceCollectibles then stamps items into those maps, and Generate
 * names a few special systems and planets, builds a text readout and starts the save thread. All
 * steps share the class's static counters, flags, systems array and one Random, so they must run
 * in this order within a Generate call.
 */
using System;

namespace Startron
{
    class CosmosGenerator
    {
        /// <summary>
        /// Each placed* flag is set by PlaceCollectibles once its item lands in a map. Generate
        /// clears them all first and adds a readout line for each one still false at the end.
        /// </summary>
        static bool placedUrchin = false;
        static bool placedSocks = false;
        static bool placedShip = false;
        static bool placedRelic = false;
        static bool placed437 = false;
        static bool placedScrolls = false;
        static bool placedBeandog = false;
        static bool placedFossil = false;
        static bool placedTrash = false;
        static bool placedBlade = false;
        static bool placedRobuddy = false;
        static bool placedFootprint = false;
        /// <summary>
        /// Code of an extra entity owed to the next system generated: 0 for none, or 8 or 9 as set
        /// by the entity count in GenerateEntities. It is read when a system starts and cleared
        /// once the extra is added.
        /// </summary>
        static byte placeExtraNextTime = 0;
        /// <summary>
        /// Number of systems made so far, and also the slot the next one takes. After Generate it
        /// equals GameState.systemCount.
        /// </summary>
        static int systemIndex = 0;
        /// <summary>
        /// Current AddLinks pass, 1 to 4. AddSystem reads it to size and shape the step from the
        /// parent, and AddLinks reads it to pick its linking rule.
        /// </summary>
        static int gen = 0;
        /// <summary>
        /// Running count of entities made by the generation loop across all systems; every 100th
        /// schedules an extra for the next system. Generate does not reset it, so the count carries
        /// on from one Generate call to the next.
        /// </summary>
        static int entityCount = 0;
        /// <summary>
        /// wormholeCount and the total* counters below only feed the readout text. Generate zeroes
        /// them, and GenerateSystem and GenerateEntities increase them.
        /// </summary>
        static int wormholeCount = 0;
        static int totalRockyPlanetCount = 0;
        static int totalGasPlanetCount = 0;
        static int totalMoonCount = 0;
        static int totalRockCount = 0;
        static int totalDebrisCount = 0;
        static int totalSpaceStationCount = 0;
        static int totalShipCount = 0;
        /// <summary>
        /// No seed is passed, so each run differs and a run cannot be replayed.
        /// </summary>
        static readonly Random random = new Random();

        /// <summary>
        /// Systems by index. AddSystem fills it in order from slot 0 with no gaps, and the n, s, e
        /// and w links between systems are stored as these indexes.
        /// </summary>
        static System[] systems;

        /// <summary>
        /// Runs the whole generation and publishes it. Systems must exist before collectibles are
        /// placed, and the special-system scans read the hasCivilisation flags and entity types set
        /// during generation.
        /// </summary>
        public static void Generate()
        {
            ProgramState.savingTick = ProgramUtil.isWindows ? (short)15 : (short)40;
            // The linking rules are fixed, so the layout is always 89 systems: 1, then 5, 17, 29
            // and 89 after the four passes. That leaves 128 slots enough, and slots from 89 up
            // stay null.
            systems = new System[128];

            // Resets the readout counters, the slot index, the pending extra and the collectible
            // flags so a new call starts fresh. entityCount is not among them.
            totalShipCount = 0;
            totalSpaceStationCount = 0;
            totalDebrisCount = 0;
            totalRockCount = 0;
            totalMoonCount = 0;
            totalGasPlanetCount = 0;
            totalRockyPlanetCount = 0;
            wormholeCount = 0;
            systemIndex = 0;
            placeExtraNextTime = 0;
            placedFootprint = false;
            placedRobuddy = false;
            placedBlade = false;
            placedTrash = false;
            placedFossil = false;
            placedBeandog = false;
            placedScrolls = false;
            placed437 = false;
            placedRelic = false;
            placedShip = false;
            placedSocks = false;
            placedUrchin = false;

            // Initial system
            AddSystem(0, 0, 255);

            // Cluster generation
            for (gen = 1; gen <= 4; gen++)
                AddLinks();

            // Place a few collectibles that have not been placed already
            PlaceCollectibles();

            // Save to main game state
            GameState.systemCount = systemIndex;
            // Assigning the array shares it, so the renaming and map edits below are also seen
            // through GameState.systems.
            GameState.systems = systems;
            GameUtil.ResetPlayer();

            // A special system that is not found stays -1.
            GameState.lintorianSystem = GameState.beeboopSystem = GameState.grogSystem = -1;

            // Find the Lintorians
            bool foundLintorians = false;
            // Scans from systemIndex down to 1. Slot systemIndex is past the last system and fails
            // the null check. Slot 0 is never tested, so Cattus Prime, which also has a
            // civilisation, cannot match. The first civilised rocky planet found wins, which
            // favours the later, outer systems; with 89 systems the scan covers 89 down to 1.
            for (int i = systemIndex; i > 0 && !foundLintorians; i--)
            {
                if (systems[i] != null)
                {
                    foreach (Entity e in systems[i].entities)
                    {
                        // Type 3 is the planet case of GenerateEntities, and only those entities
                        // get a hasCivilisation that can be true, through GeneratePlanetMap.
                        if (e.type == 3 && e.hasCivilisation)
                        {
                            systems[i].name = "Lintor";
                            e.name = "Lintor Prime";
                            GameState.lintorianSystem = i;
                            foundLintorians = true;
                            break;
                        }
                    }
                }
            }

            // Find the 10011001s
            bool foundBeeboops = false;
            // The scan starts at the midpoint and walks down. Systems are numbered in creation
            // order, so this favours earlier, inner gens. The Lintorian system is passed over.
            for (int i = systemIndex / 2; i > 0 && !foundBeeboops; i--)
            {
                // With 89 systems this covers slots 44 down to 1. Skipping the Lintorian slot
                // keeps the two homeworlds in different systems, even when that system holds a
                // second civilised planet.
                if (systems[i] != null && !(foundLintorians && i == GameState.lintorianSystem))
                {
                    foreach (Entity e in systems[i].entities)
                    {
                        if (e.type == 3 && e.hasCivilisation)
                        {
                            systems[i].name = "10011001";
                            e.name = "Beep bop";
                            GameState.beeboopSystem = i;
                            foundBeeboops = true;
                            break;
                        }
                    }
                }
            }

            // Find the Grogothians
            bool foundGrog = false;
            bool foundBetaGrog = false;
            // Scans upward from the midpoint to the last system, so with 89 systems it covers 44
            // to 88 and meets the Beeboop range only at slot 44. The first system with at least
            // two rocky planets, civilised or not, becomes Grogoth, and the loop ends through
            // foundGrog once its first planet is named.
            for (int i = systemIndex / 2; i < systemIndex && !foundGrog; i++)
            {
                if (systems[i] != null && !(foundLintorians && i == GameState.lintorianSystem) && !(foundBeeboops && i == GameState.beeboopSystem))
                {
                    // Counts type 3 only, so gas giants (type 4) do not count. A byte is enough
                    // because a system holds at most 12 entities: 11 rolled plus one extra.
                    byte applicablePlanets = 0;

                    foreach (Entity e in systems[i].entities)
                        if (e.type == 3)
                            applicablePlanets++;
                    if (applicablePlanets >= 2)
                    {
                        systems[i].name = "Grogoth";
                        GameState.grogSystem = i;
                        // The type changes after the entities were generated, so the planets
                        // already there stay; only later readers of system.type see the new value.
                        systems[i].type = 1;

                        // Entities were sorted by angle, so α goes to the rocky planet with the
                        // lowest angle and ß to the next one; any further planets are left alone.
                        foreach (Entity e in systems[i].entities)
                        {
                            if (e.type == 3)
                            {
                                if (!foundGrog)
                                {
                                    e.name = "Grog α";

                                    // Stamps a 5 by 5 block of tile 98 on columns 21 to 25 and
                                    // rows 22 to 26 of the top layer. The cell (23, 88) written
                                    // next lies 64 rows below the block's centre (23, 24), in the
                                    // second layer of a planet map.
                                    for (int x = 21; x <= 25; x++)
                                    {
                                        for (int y = 22; y <= 26; y++)
                                        {
                                            e.map[x, y] = 98;
                                        }
                                    }

                                    e.map[23, 88] = 216;

                                    foundGrog = true;
                                }
                                else
                                {
                                    // Once ß is named, break leaves the entity loop, and the outer
                                    // loop already ends through foundGrog.
                                    if (foundBetaGrog)
                                        break;

                                    e.name = "Grog ß";

                                    // Same stamp as α moved 33 columns right: columns 54 to 58,
                                    // rows 22 to 26, with the second-layer cell (56, 88) below its
                                    // centre (56, 24).
                                    for (int x = 54; x <= 58; x++)
                                    {
                                        for (int y = 22; y <= 26; y++)
                                        {
                                            e.map[x, y] = 98;
                                        }
                                    }

                                    e.map[56, 88] = 216;

                                    foundBetaGrog = true;
                                }
                            }
                        }
                    }
                }
            }

            // Get the east-est system
            int eastSystem = systems[0].e;
            // Follows east links four hops from the start system. Each hop always exists under the
            // linking rules: slot 3 from pass 1, its east child from pass 2, that child's straight
            // extension from pass 3 and another east child from pass 4. The last system is
            // therefore always one made in the final pass.
            int eastEastSystem = systems[eastSystem].e;
            int eastEastestSystem = systems[eastEastSystem].e;
            int eastEastestestSystem = systems[eastEastestSystem].e;
            if (systems[eastEastestestSystem] != null)
            {
                foreach (Entity e in systems[eastEastestestSystem].entities)
                {
                    // Names only the first uncivilised rocky planet in angle order. It sets
                    // subType 4, outside the 0 to 3 that GenerateEntities rolls for planets. If
                    // the system has no such planet, nothing is named.
                    if (e.type == 3 && !e.hasCivilisation)
                    {
                        e.name = "East Eregg";
                        e.subType = 4;
                        break;
                    }
                }
            }

            // Get the west-est system
            int westSystem = systems[0].w;
            // Mirror of the east walk along w links, starting from slot 4, so it also ends on a
            // system from the final pass.
            int westWestSystem = systems[westSystem].w;
            int westWestestSystem = systems[westWestSystem].w;
            int westWestestestSystem = systems[westWestestSystem].w;
            if (systems[westWestestestSystem] != null)
            {
                foreach (Entity e in systems[westWestestestSystem].entities)
                {
                    // Same rule as the east end: the first uncivilised rocky planet in angle order
                    // gets the name and subType 4.
                    if (e.type == 3 && !e.hasCivilisation)
                    {
                        e.name = "West Eros";
                        e.subType = 4;
                        break;
                    }
                }
            }

            // Counts and localised labels from ProgramState.text alternate with nothing added
            // between them, so any spacing or line break comes from the label text.
            GameState.cosmosReadout = ProgramState.text.GetText("generationReadoutTitle") +
            systemIndex.ToString() +
            ProgramState.text.GetText("generationReadoutSystems") +
            wormholeCount.ToString() + ProgramState.text.GetText("generationReadoutWormholes") +
            totalRockyPlanetCount.ToString() + ProgramState.text.GetText("generationReadoutRockyPlanets") +
            totalGasPlanetCount.ToString() + ProgramState.text.GetText("generationReadoutGasPlanets") +
            totalMoonCount.ToString() + ProgramState.text.GetText("generationReadoutMoons") +
            totalRockCount.ToString() + ProgramState.text.GetText("generationReadoutAsteroids") +
            totalDebrisCount.ToString() + ProgramState.text.GetText("generationReadoutDebris") +
            totalSpaceStationCount.ToString() + ProgramState.text.GetText("generationReadoutSpaceStations") +
            totalShipCount.ToString() + ProgramState.text.GetText("generationReadoutShips");

            // The missing-item lines are fixed English with HTML breaks, appended after the
            // localised part.
            if (!placedUrchin) GameState.cosmosReadout += "No collectible urchin though :(<br/>";
            if (!placedSocks) GameState.cosmosReadout += "No collectible pair of socks though :(<br/>";
            if (!placedShip) GameState.cosmosReadout += "No collectible toy ship though :(<br/>";
            if (!placedRelic) GameState.cosmosReadout += "No collectible floating relic though :(<br/>";
            if (!placed437) GameState.cosmosReadout += "No collectible codepage 437 though :(<br/>";
            if (!placedScrolls) GameState.cosmosReadout += "No collectible scrolls of Vectron though :(<br/>";
            if (!placedBeandog) GameState.cosmosReadout += "No beandogs though :(<br/>";
            if (!placedFossil) GameState.cosmosReadout += "No collectible fossil though :(<br/>";
            if (!placedTrash) GameState.cosmosReadout += "No trash to clean up though :(<br/>";
            if (!placedBlade) GameState.cosmosReadout += "No pointless McGuffin blade though :(<br/>";
            if (!placedRobuddy) GameState.cosmosReadout += "No collectible robuddy though :(<br/>";
            if (!placedFootprint) GameState.cosmosReadout += "No collectible footprint to find though :(<br/>";
            if (!foundLintorians) GameState.cosmosReadout += "No Lintorian homeworld though :(<br/>";
            if (!foundBeeboops) GameState.cosmosReadout += "No Beeboop homeworld though :(<br/>";
            if (!foundGrog) GameState.cosmosReadout += "No antagonist homeworld though :(<br/>";

            // Starts the save only after GameState holds the finished cosmos and its readout. A
            // .NET Thread can be started only once, so this relies on saveThread being a fresh,
            // unstarted thread each time Generate runs.
            WriteUtil.saveThread.Start();
        }

        /// <summary>
        /// Runs one generation pass. The bound is taken as the system count when the pass begins,
        /// so systems added during the pass are only extended from the next pass on. Each link is
        /// set both ways, from parent to child by direction and from child back to parent by the
        /// opposite direction. A child links only to its parent, so the systems form a tree.
        /// </summary>
        static void AddLinks()
        {
            for (int initialsystemIndex = systemIndex, sys = 0; sys < initialsystemIndex; sys++)
            {
                System s = systems[sys];
                // Pass 3 extends a system only opposite an existing link. Each of the 12 pass-2
                // children has one link and gains one straight continuation, giving 12 systems. A
                // system with no links, or with links on both ends of each axis, gains none.
                if (gen > 2 && gen < 4)
                {
                    // Middle network connector, need to take the shortest walkways
                    if (s.n < 0 && s.s >= 0)
                    {
                        s.n = AddSystem(s.x, s.y, 0);
                        systems[s.n].s = sys;
                    }
                    if (s.s < 0 && s.n >= 0)
                    {
                        s.s = AddSystem(s.x, s.y, 2);
                        systems[s.s].n = sys;
                    }
                    if (s.e < 0 && s.w >= 0)
                    {
                        s.e = AddSystem(s.x, s.y, 1);
                        systems[s.e].w = sys;
                    }
                    if (s.w < 0 && s.e >= 0)
                    {
                        s.w = AddSystem(s.x, s.y, 3);
                        systems[s.w].e = sys;
                    }
                }
                else
                {
                    // Passes 1, 2 and 4 fill every missing direction. That is 4 systems in pass 1
                    // and 12 in pass 2. Pass 4 adds 60: two for each of the 12 pass-2 children and
                    // three for each of the 12 pass-3 children.
                    if (s.n < 0)
                    {
                        s.n = AddSystem(s.x, s.y, 0);
                        systems[s.n].s = sys;
                    }
                    if (s.s < 0)
                    {
                        s.s = AddSystem(s.x, s.y, 2);
                        systems[s.s].n = sys;
                    }
                    if (s.e < 0)
                    {
                        s.e = AddSystem(s.x, s.y, 1);
                        systems[s.e].w = sys;
                    }
                    if (s.w < 0)
                    {
                        s.w = AddSystem(s.x, s.y, 3);
                        systems[s.w].e = sys;
                    }
                }
            }
        }

        /// <summary>
        /// Places one system beside (x, y) in direction dir (0 north, 1 east, 2 south, 3 west, any
        /// other value no offset), generates it into the next slot and returns that slot. The base
        /// step is 3 * (5 - gen) plus 0 to 3, which shrinks from 12 to 15 in pass 1 to 3 to 6 in
        /// pass 4.
        /// </summary>
        static int AddSystem(int x, int y, short dir)
        {
            int addedXPos;
            int addedYPos;

            switch (dir)
            {
                default:
                    addedXPos = addedYPos = 0;
                    break;
                // Pass 1 example: base 12 to 15, negated, x forced to 0, then halved toward zero
                // to -6 or -7. After the scaling below, the child sits 12 or 14 rows above its
                // parent.
                case 0: // North
                    addedXPos = random.Next(-3, 4);
                    addedYPos = -(3 * (5 - gen) + random.Next(4));
                    // Only pass 4 keeps the sideways jitter of -3 to 3; passes 1 to 3 stay on the
                    // parent's column.
                    if (gen < 4) addedXPos = 0;
                    // Passes 2 and 3 keep the full step, 9 to 12 and 6 to 9 grid rows; passes 1
                    // and 4 halve it.
                    if (gen <= 1 || gen == 4) addedYPos /= 2;
                    break;
                case 2: // South
                    addedXPos = random.Next(-3, 4);
                    addedYPos = 3 * (5 - gen) + random.Next(4);
                    if (gen < 4) addedXPos = 0;
                    if (gen <= 1 || gen == 4) addedYPos /= 2;
                    break;
                // East and west differ from north and south: the jitter is dropped only in passes
                // 2 and 3, and every other pass halves the step. Pass 1 example: 12 to 15 halved
                // to 6 or 7, which scales below to 24 or 28 columns, with an even y jitter of -6
                // to 6 rows.
                case 1: // East
                    addedXPos = 3 * (5 - gen) + random.Next(4);
                    addedYPos = random.Next(-3, 4);
                    if (gen > 1 && gen < 4) addedYPos = 0;
                    else addedXPos /= 2;
                    break;
                case 3: // West
                    addedXPos = -(3 * (5 - gen) + random.Next(4));
                    addedYPos = random.Next(-3, 4);
                    if (gen > 1 && gen < 4) addedYPos = 0;
                    else addedXPos /= 2;
                    break;
            }

            // Scales grid steps to map units, x by 4 and y by 2, so one grid step is twice as wide
            // as it is tall.
            addedXPos *= 4;
            addedYPos *= 2;

            // Makes one pass over all systems. Each system sitting exactly on the current
            // candidate moves the candidate one unit right and down, and later systems are
            // compared against the moved spot. Null slots past the end are skipped.
            foreach (System s in systems)
            {
                if (s == null)
                    continue;

                if (s.x == x + addedXPos && s.y == y + addedYPos)
                {
                    addedXPos++;
                    addedYPos++;
                }
            }

            // The system is stored at systemIndex before the index advances, so GenerateSystem and
            // GenerateEntities run while systemIndex still names this slot. Only Generate's
            // start-system call passes 255.
            systems[systemIndex] = GenerateSystem(x + addedXPos, y + addedYPos, dir == 255 /* First? */);
            systemIndex++;
            return systemIndex - 1;
        }

        /// <summary>
        /// Rolls a system's name and type and fills its entities. The start system is always
        /// "Cattus". Other systems have an even chance of a special type from the switch or a plain
        /// type from 8 to 15.
        /// </summary>
        static System GenerateSystem(int x, int y, bool first)
        {
            string systemName = first ? "Cattus" : GenerateSystemName();
            byte type;
            // A start system skips this branch and takes Next(9, 16), types 9 to 15. Their entity
            // count of 4 to 11 always leaves room for the two fixed entities in slots 0 and 1.
            if (random.Next(2) == 0 && !first)
            {
                switch (random.Next(5))
                {
                    case 0:
                        // Types 17 to 51 fall to the default cases of GetEntityNumberForSystem and
                        // GetEntityForSystem, like types 8 to 15.
                        type = (byte)random.Next(17, 52);
                        break;
                    case 1:
                        type = (byte)random.Next(4, 6);
                        break;
                    case 2:
                        type = 7;
                        break;
                    case 3:
                        type = 1;
                        break;
                    // Only this case adds to the wormhole total, so the readout counts wormhole
                    // systems: about one in ten non-start systems (1/2 × 1/5).
                    case 4: // Wormhole
                    default:
                        type = 3;
                        wormholeCount++;
                        break;
                }
            }
            else type = (byte)random.Next(first ? 9 : 8, 16);
            System system = new System(systemName, type, 0, x, y);
            GenerateEntities(system, first);
            return system;
        }

        /// <summary>
        /// Joins one prefix with one to three suffixes, since Next(1, 4) excludes 4. Each suffix is
        /// drawn independently, so the same suffix may appear twice.
        /// </summary>
        static string GenerateSystemName()
        {
            string s = Constant.PREFIXES[random.Next(Constant.PREFIXES.Length)];
            int suffixes = random.Next(1, 4);
            for (int i = 0; i < suffixes; i++)
                s += Constant.SUFFIXES[random.Next(Constant.SUFFIXES.Length)];
            return s;
        }

        /// <summary>
        /// Fills system.entities. The count comes from the system type. Each entity's type, name
        /// and orbit distance are rolled, then it gets a free angle and a tile map. Finally any
        /// owed extra is appended and the array is sorted by angle. Along the way it advances
        /// entityCount and the readout totals, and entityCount decides whether the next system gets
        /// an extra.
        /// </summary>
        static void GenerateEntities(System system, bool first)
        {
            bool hasCivilisation = false;
            int planetCount = 0;
            int moonCount = 0;
            int rockCount = 0;
            int systemEntityCount = GetEntityNumberForSystem(system.type);
            // The pending extra is copied before the loop because the loop may set
            // placeExtraNextTime for the next system; this copy alone decides this system's extra.
            byte placeExtra = placeExtraNextTime; // 8 = Lintorian MegaCore, 9 = Space Castle
            // When an extra is owed, one slot is reserved at index systemEntityCount. Example: 6
            // rolled entities plus an owed MegaCore give 7 slots, with the extra in slot 6 until
            // sorting.
            system.entities = new Entity[systemEntityCount + (placeExtra == 0 ? 0 : 1)];

            if (first)
            {
                planetCount++;
                // The start planet gets fixed ratings and a civilised map. It and the station in
                // slot 1 bypass the loop, so they add nothing to entityCount or the readout
                // totals. Only planetCount counts the planet, so later planets in Cattus are
                // numbered from 2.
                system.entities[0] = new Entity("Cattus Prime", 3, (byte)random.Next(4), 80, 0);
                system.entities[0].ratingScience = 100;
                system.entities[0].ratingTourism = 50;
                system.entities[0].ratingProduction = 10;
                GeneratePlanetMap(system.entities[0], true, first);

                system.entities[1] = new Entity("Space Dock 1", 7, 0, 200, 1);
                GenerateStationMap(system.entities[1]);
            }

            // The start system begins at slot 2 to keep its fixed entities, and other systems
            // begin at 0. The loop stops at systemEntityCount and leaves the extra slot for later.
            for (int entity = first ? 2 : 0; entity < systemEntityCount; entity++)
            {
                string name;
                int distance;
                byte entityType = GetEntityForSystem(system.type);
                byte subType = 0;

                switch (entityType)
                {
                    case 1: // Rocks
                        // Rock fields are lettered by adding 65 to a per-system count: the first
                        // is "A", the second "B", up to "K" for 11.
                        name = ProgramState.text.GetText("rocks") + " " + ((char)(rockCount + 65)).ToString();
                        rockCount++;
                        totalRockCount++;
                        distance = random.Next(40, 120);
                        break;
                    case 5: // Debris
                        totalDebrisCount++;
                        name = LanguageUtil.GenerateMaterialName();
                        distance = random.Next(40, 200);
                        break;
                    case 2: // Moon
                        moonCount++;
                        totalMoonCount++;
                        name = system.name + " " + ProgramState.text.GetText("minor") + " " + moonCount.ToString();
                        distance = random.Next(30, 160);
                        break;
                    case 3: // Planet
                        planetCount++;
                        totalRockyPlanetCount++;
                        // One rocky planet in ten gets a civilisation. The flag outlives the
                        // iteration but is read only in the planet case, right after this line
                        // sets it.
                        hasCivilisation = random.Next(10) == 0;
                        if (hasCivilisation)
                        {
                            name = LanguageUtil.GeneratePlanetName();
                        }
                        else
                        {
                            name = system.name + " " + planetCount.ToString();
                        }
                        distance = random.Next(40, 180);
                        // Rocky planets get subType 0 to 3. Generate later uses 4 for the named
                        // planets at the east and west ends.
                        subType = (byte)random.Next(4);
                        break;
                    case 4: // Gas giant
                        planetCount++;
                        totalGasPlanetCount++;
                        name = system.name + " " + planetCount.ToString();
                        distance = random.Next(40, 180);
                        break;
                    case 6: // Ship
                        totalShipCount++;
                        name = LanguageUtil.GenerateVesselName();
                        distance = random.Next(40, 200);
                        break;
                    case 7: // Station
                    default:
                        totalSpaceStationCount++;
                        name = LanguageUtil.GenerateStationName(system);
                        distance = random.Next(80, 220);
                        break;
                }

                // Angles are multiples of 10 from 0 to 350, 36 in all. The loop rerolls until no
                // placed entity shares the angle; at most 11 are placed, so one of the 36 is
                // always free. Unfilled null slots are skipped. In the start system the fixed
                // planet's angle of 0 is already in the array, so no rolled entity takes 0.
                int angle = random.Next(36) * 10;
                for (bool flag = false; flag == false;)
                {
                    flag = true;

                    foreach (Entity e in system.entities)
                    {
                        if (e == null) continue;

                        if (e.angle == angle)
                        {
                            flag = false;
                            angle = random.Next(36) * 10;
                            break;
                        }
                    }
                }

                if (entityType == 6)
                {
                    system.entities[entity] = new Entity(name, entityType, subType, distance, angle, true, 0, 100, 100);
                }
                else
                {
                    system.entities[entity] = new Entity(name, entityType, subType, distance, angle);
                }

                // Switches on the new entity's type. Ships (6) and debris (5) get no generated map
                // here.
                switch (system.entities[entity].type)
                {
                    case 1: // Rocks
                        GenerateRocksMap(system.entities[entity]);
                        break;
                    case 2: // Moon
                        GenerateMoonMap(system.entities[entity]);
                        break;
                    case 3: // Planet
                        GeneratePlanetMap(system.entities[entity], hasCivilisation, false);
                        break;
                    case 7: // Space station
                        GenerateStationMap(system.entities[entity]);
                        break;
                    case 4: // Gas giant
                        GenerateGasGiantMap(system.entities[entity]);
                        break;
                }

                // Every 100th entity schedules a MegaCore (8) for the next system and every 200th
                // a Space Castle (9). At a count such as 200 both tests pass, and 9 wins because
                // it is set second.
                entityCount++;
                if (entityCount % 100 == 0)
                {
                    placeExtraNextTime = 8;
                }
                if (entityCount % 200 == 0)
                {
                    placeExtraNextTime = 9;
                }
            }

            // Fills the reserved slot from the copy taken at the start, with a distance of 40 to
            // 179 and an angle that is a multiple of 10.
            switch (placeExtra)
            {
                case 8: // Lintorian MegaCore
                    system.entities[systemEntityCount] = new Entity(LanguageUtil.GenerateUnknownName(), 8, 0, random.Next(40, 180), random.Next(36) * 10, true, 30, 4, 100);
                    placeExtraNextTime = 0;
                    break;
                case 9: // Space Castle
                    system.entities[systemEntityCount] = new Entity(LanguageUtil.GenerateUnknownName(), 9, 0, random.Next(40, 180), random.Next(36) * 10, false, 20, 100, 25);
                    placeExtraNextTime = 0;
                    break;
            }

            // Sorting puts the entities in angle order. Generate relies on this when it names the
            // first matching planet for α, ß, East and West.
            system.entities = SortEntitiesByAngle(system.entities);
        }

        /// <summary>
        /// Maps a system type to an entity count; the upper bound of Next is exclusive. The default
        /// gives 4 to 11, the listed special types 0 to 7, and wormholes 0 or 1. A count of 0 with
        /// no owed extra leaves an empty entities array, which PlaceCollectibles checks for.
        /// </summary>
        static int GetEntityNumberForSystem(byte type)
        {
            switch (type)
            {
                default: return random.Next(4, 12); // Random
                case 1: return random.Next(0, 8); // Black hole
                case 2: return random.Next(0, 8); // White hole
                case 3: return random.Next(0, 2); // Wormhole
                case 7: // Nebula
                case 4: // Neutron star
                case 5: // Pulsar
                case 6: // Magnetar
                    return random.Next(0, 8);
            }
        }

        /// <summary>
        /// Rolls one entity type from a table of 100: rocks (1) 20, debris (5) 20, moon (2) 20,
        /// planet (3) 20, gas giant (4) 10, ship (6) 6, station (7) 4. Restricted system types
        /// reroll from scratch by recursion until a kept type comes up.
        /// </summary>
        static byte GetEntityForSystem(byte type)
        {
            int r = random.Next(100);
            byte d;

            if (r < 20) d = 1;
            else if (r < 40) d = 5;
            else if (r < 60) d = 2;
            else if (r < 80) d = 3;
            else if (r < 90) d = 4;
            else if (r < 96) d = 6;
            else d = 7;

            switch (type)
            {
                default: // Random
                    return d;
                case 1: // Black hole
                case 2: // White hole
                    // Black and white holes reject planets and gas giants and reroll. Each reroll is
                    // a fresh roll, so the 80 of 100 that are kept make deep recursion rare.
                    if (d == 3 || d == 4) return GetEntityForSystem(type);
                    else return d;
                // Wormholes keep only ships and stations, 10 of 100 rolls, so an entity takes ten
                // calls on average; wormholes hold at most one rolled entity.
                case 3: // Wormhole
                    if (d == 6 || d == 7) return d;
                    else return GetEntityForSystem(type);
                // Nebulae drop moons and planets and keep the other 60 of 100 rolls.
                case 7: // Nebula
                    if (d == 2 || d == 3) return GetEntityForSystem(type);
                    else return d;
                case 4: // Neutron star
                case 5: // Pulsar
                case 6: // Magnetar
                    // Neutron star, pulsar and magnetar systems keep only rocks or debris, 40 of
                    // 100 rolls.
                    switch (d)
                    {
                        case 1:
                        case 5:
                            return d;
                        default:
                            return GetEntityForSystem(type);
                    }
            }
        }

        /// <summary>
        /// Selection sort into a new array. Each round takes the lowest angle left and then nulls
        /// that slot in the input so it is not taken again. The input ends up all null, so callers
        /// must use the returned array. The starting 360 is above every angle of 0 to 350. With
        /// &lt;=, ties go to the later index, and nulls are skipped and collect at the tail. At
        /// most 12 entities means at most 144 checks.
        /// </summary>
        static Entity[] SortEntitiesByAngle(Entity[] entities)
        {
            int sortedSpot = 0;
            Entity[] sorted = new Entity[entities.Length];
            for (int i = 0; i < entities.Length; i++)
            {
                int lowestEntity = -1;
                int lowestAngle = 360;
                for (int j = 0; j < entities.Length; j++)
                {
                    Entity e = entities[j];
                    if (e != null && e.angle <= lowestAngle)
                    {
                        lowestEntity = j;
                        lowestAngle = e.angle;
                    }
                }
                // lowestEntity stays -1 only when every remaining slot is null, after all entities
                // are taken or when the input held nulls.
                if (lowestEntity > -1)
                {
                    sorted[sortedSpot] = entities[lowestEntity];
                    entities[lowestEntity] = null;
                    sortedSpot++;
                }
            }
            return sorted;
        }

        /// <summary>
        /// Draws rock blobs into the 64 by 32 top layer. It picks two materials from 1 to 14 and
        /// draws ten blobs of each, as rays every 5 degrees from a random centre. Some cells also
        /// get a tile in the second layer 32 rows below.
        /// </summary>
        static void GenerateRocksMap(Entity entity)
        {
            int materialCount = 2;
            byte[] materials = new byte[materialCount];
            for (byte i = 0; i < materialCount; i++)
                materials[i] = (byte)random.Next(1, 15);

            foreach (byte material in materials)
            {
                for (byte l = 0; l < 10; l++)
                {
                    int centerX = random.Next(0, 64);
                    int centerY = random.Next(0, 32);
                    for (int circle = 0; circle < 360; circle += 5)
                    {
                        // The bound random.Next(10) is drawn again on every check, so each ray
                        // stops at a random length of at most 8 cells.
                        for (int radius = 1; radius < random.Next(10); radius++)
                        {
                            int xPos = (int)(centerX + Math.Cos(circle * (Math.PI / 180d)) * radius);
                            int yPos = (int)(centerY + Math.Sin(circle * (Math.PI / 180d)) * radius);
                            // The bounds stop at 63 and 31, so the y + 32 write stays within row
                            // 63.
                            if (xPos >= 0 && xPos < 64 && yPos >= 0 && yPos < 32)
                            {
                                // m from 0 to 159 picks the cell. 0 (1 in 160) gives 98 with 103
                                // below. 1 to 19 (19 in 160) gives 98 with 102 below. 20 to 59 (40
                                // in 160) gives the blob's material. The other 100 give plain 98.
                                // Writing material 1 sets hasLithrogen, which urchins require.
                                int m = random.Next(160);
                                if (m == 0)
                                {
                                    entity.map[xPos, yPos] = 98;
                                    entity.map[xPos, yPos + 32] = 103;
                                }
                                else if (m < 20)
                                {
                                    entity.map[xPos, yPos] = 98;
                                    entity.map[xPos, yPos + 32] = 102;
                                }
                                else if (m < 60)
                                {
                                    entity.map[xPos, yPos] = material;
                                    if (material == 1) entity.hasLithrogen = true;
                                }
                                else entity.map[xPos, yPos] = 98;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a moon map using columns 0 to 127, a 32-row top layer and a second layer 32 rows
        /// lower. An elliptical disc is drawn twice side by side, seeded with random-walk material
        /// veins, and then given mountain rings in the second layer. Dev mode instead fills the
        /// top-left 64 by 32 with a repeating ramp from 1 to 210 and returns.
        /// </summary>
        static void GenerateMoonMap(Entity entity)
        {
            if (ProgramState.devMode)
            {
                // Counts 1 to 210 down each column and across, wrapping back to 1 once it passes
                // 210.
                byte tile = 1;
                for (int x = 0; x < 64; x++)
                {
                    for (int y = 0; y < 32; y++)
                    {
                        entity.map[x, y] = tile;
                        tile += 1;
                        if (tile > 210)
                            tile = 1;
                    }
                }
                return;
            }

            int centerX = 32;
            int centerY = 16;

            // Moons orbit at 30 to 159, so the border is 1 to 7 rows. Example: distance 100 gives
            // 5, so rows below 5 and above 27 become 102, and rows 4 and 28 are ragged, with 102
            // one time in four.
            int lowerBorderSize = entity.distance / 20;

            for (int circle = 0; circle < 360; circle++)
            {
                for (int radius = 1; radius < 32; radius++)
                {
                    // x takes the full radius and y half of it, so radii 1 to 31 trace an ellipse
                    // of about ±31 columns by ±15 rows around (32, 16).
                    int xPosPlus = (int)(Math.Sin(circle * (Math.PI / 180d)) * radius);
                    int yPosPlus = (int)(-Math.Cos(circle * (Math.PI / 180d)) * radius * 0.5);

                    byte tile = 98;

                    if (centerY + yPosPlus < lowerBorderSize || centerY + yPosPlus > (32 - lowerBorderSize))
                    {
                        if (centerY + yPosPlus == lowerBorderSize - 1 || centerY + yPosPlus == (33 - lowerBorderSize))
                        {
                            tile = random.Next(4) == 0 ? (byte)102 : (byte)98;
                        }
                        else tile = 102;
                    }
                    // Each disc cell goes to the left copy and to a copy 64 columns right, and
                    // both second-layer cells below are cleared to 0.
                    entity.map[centerX + xPosPlus, centerY + yPosPlus] = tile;
                    entity.map[64 + centerX + xPosPlus, centerY + yPosPlus] = tile;
                    entity.map[centerX + xPosPlus, 32 + centerY + yPosPlus] = 0;
                    entity.map[64 + centerX + xPosPlus, 32 + centerY + yPosPlus] = 0;
                }
            }

            const int materialCount = 4;
            byte[] materials = new byte[materialCount];
            for (int i = 0; i < materialCount; i++)
                materials[i] = (byte)random.Next(1, 15);

            int walkCount = 5;

            foreach (byte material in materials)
            {
                // Four materials get five walks each, of 20 steps or of 160 for material 1. Walks
                // wrap around the 128 by 32 top layer and replace only cells still at 98, so
                // border tiles and earlier veins stay.
                int walkLength = 20;
                if (material == 1)
                    walkLength *= 8;
                for (byte l = 0; l < walkCount; l++)
                {
                    int xPos = random.Next(0, 128);
                    int yPos = random.Next(0, 32);
                    // stepsBeforeTurning is never reset. Material 1 walks straight for its first 8
                    // steps and then turns at random after every step, as the other materials do
                    // from the first step.
                    int stepsBeforeTurning = material == 1 ? 8 : 1;
                    byte direction = (byte)random.Next(4);
                    // A byte counter is enough because the longest walk is 160 steps.
                    for (byte i = 0; i < walkLength; i++)
                    {
                        switch (direction)
                        {
                            case 0: // North
                                yPos--;
                                if (yPos < 0)
                                    yPos += 32;
                                break;
                            case 1: // East
                                xPos++;
                                if (xPos > 127)
                                    xPos -= 128;
                                break;
                            case 2: // South
                                yPos++;
                                if (yPos > 31)
                                    yPos -= 32;
                                break;
                            case 3: // West
                                xPos--;
                                if (xPos < 0)
                                    xPos += 128;
                                break;
                        }
                        if (entity.map[xPos, yPos] == 98)
                        {
                            entity.map[xPos, yPos] = material;
                            if (material == 1) entity.hasLithrogen = true;
                        }
                        stepsBeforeTurning--;
                        if (stepsBeforeTurning <= 0)
                        {
                            direction = (byte)random.Next(4);
                        }
                    }
                }
            }

            // The bound random.Next(64) is redrawn on each check, so at most 63 rings are drawn.
            // Each ring is 72 points with a radius of 3 to 11, halved vertically. Points on or
            // past the edge are skipped, and 93 goes into the second layer only under cells
            // holding 98 or 99.
            for (int mountain = 0; mountain < random.Next(64); mountain++)
            {
                int mountainX = random.Next(0, 128);
                int mountainY = random.Next(0, 32);
                int mountainSpread = random.Next(3, 12);
                for (int circle = 0; circle < 360; circle += 5)
                {
                    int xPos = (int)(mountainX + Math.Cos(circle * (Math.PI / 180d)) * mountainSpread);
                    int yPos = (int)(mountainY + 0.5 * Math.Sin(circle * (Math.PI / 180d)) * mountainSpread);
                    if (xPos > 0 && yPos > 0 && xPos < 127 && yPos < 31)
                    {
                        if (entity.map[xPos, yPos] == 98 || entity.map[xPos, yPos] == 99)
                            entity.map[xPos, yPos + 32] = 93;
                    }
                }
            }
        }

        /// <summary>
        /// Builds a planet map like the moon map at double size: columns 0 to 255, top layer rows 0
        /// to 63 and a second layer 64 rows lower. It sets hasCivilisation, draws two disc copies
        /// and lays 12 material veins. Civilised planets then get street walks and supply passes,
        /// and every planet gets mountains and sometimes a station. Generate's start planet passes
        /// first as true.
        /// </summary>
        public static void GeneratePlanetMap(Entity entity, bool hasCivilisation, bool first)
        {
            int centerX = 64;
            int centerY = 32;

            // Rocky planets orbit at 40 to 179, giving 2 to 8 border rows; the start planet's
            // distance of 80 gives 4.
            int lowerBorderSize = entity.distance / 20;

            entity.hasCivilisation = hasCivilisation;

            for (int circle = 0; circle < 360; circle++)
            {
                for (int radius = 1; radius < 64; radius++)
                {
                    int xPosPlus = (int)(Math.Sin(circle * (Math.PI / 180d)) * radius);
                    int yPosPlus = (int)(-Math.Cos(circle * (Math.PI / 180d)) * radius * 0.5);

                    byte tile = 99;

                    if (centerY + yPosPlus < lowerBorderSize || centerY + yPosPlus > (64 - lowerBorderSize))
                    {
                        if (centerY + yPosPlus == lowerBorderSize - 1 || centerY + yPosPlus == (65 - lowerBorderSize))
                        {
                            tile = random.Next(4) == 0 ? (byte)102 : (byte)99;
                        }
                        else tile = 102;
                    }
                    entity.map[centerX + xPosPlus, centerY + yPosPlus] = tile;
                    entity.map[128 + centerX + xPosPlus, centerY + yPosPlus] = tile;
                    // The second layer under the disc is set to 15 here, where the moon map uses
                    // 0.
                    entity.map[centerX + xPosPlus, 64 + centerY + yPosPlus] = 15;
                    entity.map[128 + centerX + xPosPlus, 64 + centerY + yPosPlus] = 15;
                }
            }

            const int materialCount = 12;
            byte[] materials = new byte[materialCount];
            for (int i = 0; i < materialCount; i++)
            {
                // Each material is 1 to 14. Then one in ten becomes 101 and, separately, one in
                // ten becomes 100, with the later check winning when both fire.
                materials[i] = (byte)random.Next(1, 15);
                if (random.Next(10) == 0)
                    materials[i] = 101;
                if (random.Next(10) == 0)
                    materials[i] = 100;
            }

            int walkCount = 5;

            foreach (byte material in materials)
            {
                int walkLength = 30;
                // Materials 1, 100 and 101 walk 240 steps and the others 30; 240 still fits the
                // byte counter below.
                if (material == 1 || material == 101 || material == 100)
                    walkLength *= 8;
                for (byte l = 0; l < walkCount; l++)
                {
                    int xPos = random.Next(0, 256);
                    int yPos = random.Next(0, 64);
                    // Only material 1 walks straight for 8 steps; 100 and 101 turn every step like
                    // the rest.
                    int stepsBeforeTurning = material == 1 ? 8 : 1;
                    byte direction = (byte)random.Next(4);
                    for (byte i = 0; i < walkLength; i++)
                    {
                        switch (direction)
                        {
                            case 0: // North
                                yPos--;
                                if (yPos < 0)
                                    yPos += 64;
                                break;
                            case 1: // East
                                xPos++;
                                if (xPos > 255)
                                    xPos -= 256;
                                break;
                            case 2: // South
                                yPos++;
                                if (yPos > 63)
                                    yPos -= 64;
                                break;
                            case 3: // West
                                xPos--;
                                if (xPos < 0)
                                    xPos += 256;
                                break;
                        }
                        // Only cells still at 99, the disc value, are replaced, so border rows and
                        // earlier veins are kept.
                        if (entity.map[xPos, yPos] == 99)
                        {
                            entity.map[xPos, yPos] = material;
                            if (material == 1) entity.hasLithrogen = true;
                        }
                        stepsBeforeTurning--;
                        if (stepsBeforeTurning <= 0)
                        {
                            direction = (byte)random.Next(4);
                        }
                    }
                }
            }

            if (hasCivilisation)
            {
                // The bound 5 + random.Next(30) is redrawn on each check, so there are at least 5
                // walks and at most 34.
                for (int building = 0; building < 5 + random.Next(30); building++)
                {
                    int buildingX = random.Next(0, 256);
                    int buildingY = random.Next(0, 64);
                    byte direction = (byte)random.Next(4);
                    // Each walk takes 100 steps, turns at random after every step and wraps at 256
                    // by 64. On a nonzero top cell, one step in eight puts 121 in the second layer
                    // and the rest set the top cell to 192. Cells at 0, outside the discs, are
                    // left alone.
                    for (int direction_amount = 0; direction_amount < 100; direction_amount++)
                    {
                        switch (direction)
                        {
                            case 0: // North
                                buildingY--;
                                if (buildingY < 0)
                                    buildingY += 64;
                                break;
                            case 1: // East
                                buildingX++;
                                if (buildingX > 255)
                                    buildingX -= 256;
                                break;
                            case 2: // South
                                buildingY++;
                                if (buildingY > 63)
                                    buildingY -= 64;
                                break;
                            case 3: // West
                                buildingX--;
                                if (buildingX < 0)
                                    buildingX += 256;
                                break;
                        }
                        if (entity.map[buildingX, buildingY] != 0)
                        {
                            if (random.Next(8) == 0)
                                entity.map[buildingX, buildingY + 64] = 121; // Cone
                            else
                                entity.map[buildingX, buildingY] = 192; // Street
                        }
                        direction = (byte)random.Next(4);
                    }
                }

                // map is copied into tempMap before the passes and tempMap back into map after
                // them, so whatever the passes leave in tempMap becomes the map.
                for (int i = 0; i < entity.width; i++)
                {
                    for (int j = 0; j < entity.height; j++)
                    {
                        entity.tempMap[i, j] = entity.map[i, j];
                    }
                }

                // 8 passes let the road and monorail values step down from 195 and 191 outward
                // from each cone.
                for (int iterations = 0; iterations < 8; iterations++)
                {
                    SurfaceProcessing.SupplyPass(entity, true);
                }

                for (int i = 0; i < entity.width; i++)
                {
                    for (int j = 0; j < entity.height; j++)
                    {
                        entity.map[i, j] = entity.tempMap[i, j];
                    }
                }
            }

            // At most 31 rings under the redrawn bound, with the same ring rule as the moon inside
            // 255 by 63 and the second layer 64 rows down. Streets are 192, not 98 or 99, so no
            // mountain lands under them.
            for (int mountain = 0; mountain < random.Next(32); mountain++)
            {
                int mountainX = random.Next(0, 256);
                int mountainY = random.Next(0, 64);
                int mountainSpread = random.Next(3, 12);
                for (int circle = 0; circle < 360; circle += 5)
                {
                    int xPos = (int)(mountainX + Math.Cos(circle * (Math.PI / 180d)) * mountainSpread);
                    int yPos = (int)(mountainY + 0.5 * Math.Sin(circle * (Math.PI / 180d)) * mountainSpread);
                    if (xPos > 0 && yPos > 0 && xPos < 255 && yPos < 63)
                    {
                        if (entity.map[xPos, yPos] == 98 || entity.map[xPos, yPos] == 99)
                            entity.map[xPos, yPos + 64] = 93;
                    }
                }
            }

            // One planet in ten gets a station, and the start planet always does.
            if (random.Next(10) == 0 || first)
            {
                // Next(4, 8) gives 4..7, which picks one of the four corners.
                int station = random.Next(4, 8);
                switch(station)
                {
                    case 4:
                        GeneratePetroopStation(entity.map, 124, 4);
                        break;
                    case 5:
                        GeneratePetroopStation(entity.map, 4, 4);
                        break;
                    case 6:
                        GeneratePetroopStation(entity.map, 124, 60);
                        break;
                    case 7:
                    default:
                        GeneratePetroopStation(entity.map, 4, 60);
                        break;
                }
            }
        }

        /// <summary>
        /// Stamps a 5 by 5 station centred on (x, y) into the top layer: a block of 134 with its
        /// four corners cleared to 0 and fixed tiles in the middle. x and y must be at least 2 from
        /// every edge. GeneratePlanetMap's centres at 4 and 124 across and 4 and 60 down keep the
        /// block inside the left 128 by 64 copy.
        /// </summary>
        public static void GeneratePetroopStation(byte[,] map, short x, short y)
        {
            for (int i = x - 2; i <= x + 2; i++)
                for (int j = y - 2; j <= y + 2; j++)
                    map[i, j] = 134;
            map[x - 2, y - 2] = 0;
            map[x + 2, y - 2] = 0;
            map[x - 2, y + 2] = 0;
            map[x + 2, y + 2] = 0;
            map[x - 1, y - 1] = 121;
            map[x - 1, y] = 95;
            map[x, y] = 95;
            map[x + 1, y] = 95;
            map[x + 1, y + 1] = 126;
            map[x - 1, y + 1] = 126;
        }

        /// <summary>
        /// Paints bands into a 128 by 64 top layer using seven colours from 1 to 14, with eight
        /// walks of 60 steps per colour that turn every step and wrap. Unlike moon and planet
        /// veins, each step overwrites the cell whatever it held. r below 20 writes 98 with 102 in
        /// the second layer 64 rows down, 20 to 59 writes the colour, and the rest write 98.
        /// </summary>
        static void GenerateGasGiantMap(Entity entity)
        {
            int rayCount = 7;
            byte[] rayColors = new byte[rayCount];
            for (int i = 0; i < rayCount; i++)
                rayColors[i] = (byte)random.Next(1, 15);

            int walkCount = 8;
            int walkLength = 60;

            foreach (byte rayColor in rayColors)
            {
                for (byte l = 0; l < walkCount; l++)
                {
                    int xPos = random.Next(0, 128);
                    int yPos = random.Next(0, 64);
                    byte direction = (byte)random.Next(4);
                    for (byte i = 0; i < walkLength; i++)
                    {
                        switch (direction)
                        {
                            case 0: // North
                                yPos--;
                                if (yPos < 0)
                                    yPos += 64;
                                break;
                            case 1: // East
                                xPos++;
                                if (xPos > 127)
                                    xPos -= 128;
                                break;
                            case 2: // South
                                yPos++;
                                if (yPos > 63)
                                    yPos -= 64;
                                break;
                            case 3: // West
                                xPos--;
                                if (xPos < 0)
                                    xPos += 128;
                                break;
                        }
                        int r = random.Next(160);
                        if (r < 20)
                        {
                            entity.map[xPos, yPos] = 98;
                            entity.map[xPos, yPos + 64] = 102;
                        }
                        else if (r < 60)
                        {
                            entity.map[xPos, yPos] = rayColor;
                            if (rayColor == 1) entity.hasLithrogen = true;
                        }
                        else entity.map[xPos, yPos] = 98;
                        direction = (byte)random.Next(4);
                    }
                }
            }
        }

        /// <summary>
        /// Draws one of seven layouts, chosen by random.Next(7), into a 32 by 16 area around (16,
        /// 8). Tile 134 forms the main body in each layout, and each writes 104 at one to four
        /// chosen cells.
        /// </summary>
        static void GenerateStationMap(Entity entity)
        {
            int centerX = 16;
            int centerY = 8;

            int station = random.Next(7);
            switch (station)
            {
                // Mine
                case 0:
                    // Mine: an elliptical ring of radius 10 to 13, about columns 3 to 29 and rows
                    // 2 to 14, crossed by a row and a column of 134. The four 104 cells at (1, 8),
                    // (31, 8), (16, 1) and (16, 15) end them.
                    for (int circle = 0; circle < 360; circle++)
                    {
                        for (int radius = 10; radius < 14; radius++)
                        {
                            int xPosPlus = (int)(Math.Sin(circle * (Math.PI / 180d)) * radius);
                            int yPosPlus = (int)(-Math.Cos(circle * (Math.PI / 180d)) * radius * 0.5);
                            entity.map[centerX + xPosPlus, centerY + yPosPlus] = 134;
                        }
                    }
                    for (int i = 1; i < 31; i++)
                    {
                        entity.map[i, centerY] = 134;
                    }
                    for (int j = 1; j < 15; j++)
                    {
                        entity.map[centerX, j] = 134;
                    }
                    entity.map[1, centerY] = 104;
                    entity.map[31, centerY] = 104;
                    entity.map[centerX, 1] = 104;
                    entity.map[centerX, 15] = 104;
                    break;
                // Drill
                case 1:
                    // Drill: a filled ellipse of 134 and a 144 line along row 8. A small 144 round
                    // of radius up to 4 is centred at (21, 6), since center is 5 / 2 = 2, with 134
                    // at its middle. Row 8 is cleared to 0 at columns 0 to 2 and 30 to 31, with
                    // 104 at columns 3 and 29.
                    for (int circle = 0; circle < 360; circle += 2)
                    {
                        for (int radius = 1; radius < 16; radius++)
                        {
                            int xPosPlus = (int)(Math.Sin(circle * (Math.PI / 180d)) * radius);
                            int yPosPlus = (int)(-Math.Cos(circle * (Math.PI / 180d)) * radius * 0.5);
                            entity.map[centerX + xPosPlus, centerY + yPosPlus] = 134;
                        }
                    }
                    for (int i = 0; i < 32; i++)
                    {
                        entity.map[i, centerY] = 144;
                    }
                    int roundRadius = 5;
                    int center = roundRadius / 2;
                    for (int circle = 0; circle < 360; circle += 5)
                    {
                        for (int radius = 1; radius < roundRadius; radius++)
                        {
                            int xPosPlus = (int)(Math.Sin(circle * (Math.PI / 180d)) * radius);
                            int yPosPlus = (int)(-Math.Cos(circle * (Math.PI / 180d)) * radius * 0.5);
                            entity.map[centerX + roundRadius + xPosPlus, centerY - center + yPosPlus] = 144;
                        }
                    }
                    entity.map[centerX + roundRadius, centerY - center] = 134;
                    entity.map[0, centerY] = 0;
                    entity.map[1, centerY] = 0;
                    entity.map[2, centerY] = 0;
                    entity.map[3, centerY] = 104;
                    entity.map[31, centerY] = 0;
                    entity.map[30, centerY] = 0;
                    entity.map[29, centerY] = 104;
                    break;
                // Wheel
                case 2:
                    // Wheel: armLength 2 makes lowerBorderSize 14, so both rings keep only points
                    // on rows 3 to 13. The outer ring spans about ±15 columns and ±7 rows, and the
                    // inner ring about ±7 both ways. 104 goes at (8, 2), (24, 2), (8, 14) and (24,
                    // 14).
                    int armLength = 2;
                    int lowerBorderSize = 16 - armLength;
                    int outerRing = 15;
                    for (int i = 1; i < 32; i++)
                    {
                        entity.map[i, centerY] = 134;
                    }
                    for (int circle = 0; circle < 360; circle += 5)
                    {
                        int xPos = centerX + (int)(Math.Sin(circle * (Math.PI / 180d)) * outerRing);
                        int yPos = centerY + (int)(-Math.Cos(circle * (Math.PI / 180d)) * outerRing * 0.5);
                        if (yPos > armLength && yPos < lowerBorderSize)
                        {
                            entity.map[xPos, yPos] = 144;
                        }
                    }
                    for (int circle = 0; circle < 360; circle += 5)
                    {
                        int xPos = centerX + (int)(Math.Sin(circle * (Math.PI / 180d)) * outerRing * 0.5);
                        int yPos = centerY + (int)(-Math.Cos(circle * (Math.PI / 180d)) * outerRing * 0.5);
                        if (yPos > armLength && yPos < lowerBorderSize)
                        {
                            entity.map[xPos, yPos] = 144;
                        }
                    }
                    entity.map[armLength * 4, armLength] = 104;
                    entity.map[32 - (armLength * 4), armLength] = 104;
                    entity.map[armLength * 4, lowerBorderSize] = 104;
                    entity.map[32 - (armLength * 4), lowerBorderSize] = 104;
                    break;
                // Tube
                case 3:
                    // Tube: row 8 runs across. The four rows above follow i % 4: rows 4 and 7 get
                    // 110 only where it is 2, and rows 5 and 6 everywhere except where it is 0.
                    // For columns 3 to 30 the rows below repeat that shape shifted two columns,
                    // keyed on 0 and 2 instead. 104 closes both ends.
                    for (int i = 0; i < 32; i++)
                    {
                        entity.map[i, centerY] = 134;
                    }

                    for (int i = 0; i < 32; i++)
                    {
                        entity.map[i, centerY - 4] = i % 4 == 2 ? (byte)110 : (byte)0;
                        entity.map[i, centerY - 3] = i % 4 != 0 ? (byte)110 : (byte)0;
                        entity.map[i, centerY - 2] = i % 4 != 0 ? (byte)110 : (byte)0;
                        entity.map[i, centerY - 1] = i % 4 == 2 ? (byte)110 : (byte)0;
                    }

                    for (int i = 3; i < 31; i++)
                    {
                        entity.map[i, centerY] = i % 4 == 0 ? (byte)110 : (byte)134;
                        entity.map[i, centerY + 1] = i % 4 != 2 ? (byte)110 : (byte)0;
                        entity.map[i, centerY + 2] = i % 4 != 2 ? (byte)110 : (byte)0;
                        entity.map[i, centerY + 3] = i % 4 == 0 ? (byte)110 : (byte)0;
                    }

                    entity.map[0, centerY] = 104;
                    entity.map[31, centerY] = 104;
                    break;
                // Crusher
                case 4:
                    // Crusher: each row i from 0 to 15 gets a centred span of 134 from 16 - width
                    // to 16 + width. Rows 0 and 1 are a single cell, rows 2 to 4 widen to
                    // half-widths 8, 10 and 12, rows 7 to 9 have 3 to 5, row 15 has 1 and the rest
                    // 2. Example: row 4 fills columns 4 to 28.
                    for (int i = 0; i < 16; i++)
                    {
                        int width;
                        switch (i)
                        {
                            case 0:
                            case 1:
                                width = 0;
                                break;
                            case 2:
                                width = 8;
                                break;
                            case 3:
                                width = 10;
                                break;
                            case 4:
                                width = 12;
                                break;
                            case 7:
                                width = 3;
                                break;
                            case 8:
                                width = 4;
                                break;
                            case 9:
                                width = 5;
                                break;
                            case 15:
                                width = 1;
                                break;
                            default:
                                width = 2;
                                break;
                        }

                        for (int x = centerX - width; x <= centerX + width; x++)
                        {
                            entity.map[x, i] = 134;
                        }

                        // Both 104 cells sit on row 3, at columns 6 and 26, inside that row's span
                        // of 6 to 26. Writing them on every pass gives the same result as writing
                        // them once.
                        entity.map[centerX - 10, 3] = 104;
                        entity.map[centerX + 10, 3] = 104;
                    }
                    break;
                // Pipeline
                case 5:
                    // Pipeline: columns 4 to 27 get vertical spans around row 8 with half-height
                    // 0, 1, 2 or 6. Columns 13 and 22 reach rows 2 to 14 in 110 and the rest use
                    // 134, and row 8 is then set to 134 in every column, those two included. 104
                    // goes at columns 4 and 28 of row 8, the second one column past the loop's
                    // end.
                    for (int i = 4; i < 28; i++)
                    {
                        int height;
                        switch (i)
                        {
                            case 4:
                            case 5:
                            case 17:
                            case 24:
                            case 25:
                            case 26:
                                height = 1;
                                break;
                            case 7:
                            case 8:
                            case 9:
                            case 10:
                            case 11:
                            case 15:
                            case 20:
                                height = 2;
                                break;
                            case 13:
                            case 22:
                                height = 6;
                                break;
                            default:
                                height = 0;
                                break;
                        }

                        for (int y = centerY - height; y <= centerY + height; y++)
                        {
                            if (i == 13 || i == 22)
                                entity.map[i, y] = 110;
                            else
                                entity.map[i, y] = 134;
                        }

                        entity.map[i, centerY] = 134;

                        entity.map[4, centerY] = 104;
                        entity.map[28, centerY] = 104;
                    }
                    break;
                // Asymmetry
                case 6:
                    // Asymmetry: a cross through (16, 8) and two diagonals from column 6 to 25 at
                    // rows d / 2 and 16 - d / 2 (rows 3 and 13 at d = 6, rows 12 and 4 at d = 25).
                    // Ten dish shapes of 144 follow, and a single 104 goes at the centre.
                    for (int x = 2; x < 30; x++)
                    {
                        entity.map[x, centerY] = 134;
                    }
                    for (int y = 2; y < 14; y++)
                    {
                        entity.map[centerX, y] = 134;
                    }
                    for (int diagonal = 6; diagonal < 26; diagonal++)
                    {
                        entity.map[diagonal, diagonal / 2] = 134;
                        entity.map[diagonal, 16 - diagonal / 2] = 134;
                    }
                    for (int satelliteDish = 0; satelliteDish < 10; satelliteDish++)
                    {
                        // Dish centres at columns 2 to 29 and rows 2 to 13 keep every write within
                        // columns 1 to 30 and rows 1 to 15. Dishes may overlap each other and the
                        // body.
                        int satellitebottomX = random.Next(2, 30);
                        int satellitebottomY = random.Next(2, 14);
                        entity.map[satellitebottomX, satellitebottomY - 1] = 144;
                        entity.map[satellitebottomX - 1, satellitebottomY] = 144;
                        entity.map[satellitebottomX - 1, satellitebottomY + 1] = 144;
                        entity.map[satellitebottomX + 1, satellitebottomY] = 144;
                        entity.map[satellitebottomX + 1, satellitebottomY + 1] = 144;
                        entity.map[satellitebottomX, satellitebottomY + 2] = 144;
                    }
                    entity.map[centerX, centerY] = 104;
                    break;
            }
        }

        /// <summary>
        /// Places each collectible once, in a fixed order, as a second-layer tile from 240 to 252.
        /// Each item gets up to 128 random system picks (1024 for scrolls), and a pick whose random
        /// entity passes the item's filter gets up to 128 random cells. A cell qualifies when its
        /// top value fits the item's rule and the cell height / 2 rows below holds less than 240,
        /// so no item lands on an earlier one. An item that never fits stays unplaced and shows up
        /// in Generate's readout.
        /// </summary>
        static void PlaceCollectibles()
        {
            int placeAttempts = 128;
            while (!placedUrchin && placeAttempts > 0)
            {
                // Slots 0 to systemIndex - 1 are all filled, so the pick is never null. A system
                // with no entities just uses up the attempt.
                System system = systems[random.Next(systemIndex)];
                if (system.entities.Length > 0)
                {
                    Entity entity = system.entities[random.Next(system.entities.Length)];
                    // Urchins need a rock, moon, planet or gas giant (types 1 to 4) with
                    // hasLithrogen and a cell of exactly 1. The flag limits picks to maps where a
                    // generator wrote material 1 at some point.
                    if (entity.hasLithrogen && entity.type >= 1 && entity.type <= 4)
                    {
                        for (int collectibleAttempts = 128; !placedUrchin && collectibleAttempts > 0; collectibleAttempts--)
                        {
                            int x = random.Next(entity.width);
                            // y is drawn from the top half only, and the write goes height / 2
                            // rows lower, matching the +32 and +64 second layers the map
                            // generators use.
                            int y = random.Next(entity.height / 2);
                            if (entity.map[x, y] == 1 && entity.map[x, y + entity.height / 2] < 240)
                            {
                                entity.map[x, y + entity.height / 2] = 240;
                                placedUrchin = true;
                            }
                        }
                    }
                }
                placeAttempts--;
            }

            placeAttempts = 128;
            while (!placedSocks && placeAttempts > 0)
            {
                System system = systems[random.Next(systemIndex)];
                if (system.entities.Length > 0)
                {
                    Entity entity = system.entities[random.Next(system.entities.Length)];
                    // Like most items, socks accept any nonzero top cell on types 1 to 4, so
                    // debris, ships, stations and the extras are never chosen.
                    if (entity.type >= 1 && entity.type <= 4)
                    {
                        for (int collectibleAttempts = 128; !placedSocks && collectibleAttempts > 0; collectibleAttempts--)
                        {
                            int x = random.Next(entity.width);
                            int y = random.Next(entity.height / 2);
                            if (entity.map[x, y] != 0 && entity.map[x, y + entity.height / 2] < 240)
                            {
                                entity.map[x, y + entity.height / 2] = 241;
                                placedSocks = true;
                            }
                        }
                    }
                }
                placeAttempts--;
            }

            placeAttempts = 128;
            while (!placedShip && placeAttempts > 0)
            {
                System system = systems[random.Next(systemIndex)];
                if (system.entities.Length > 0)
                {
                    Entity entity = system.entities[random.Next(system.entities.Length)];
                    if (entity.type >= 1 && entity.type <= 4)
                    {
                        for (int collectibleAttempts = 128; !placedShip && collectibleAttempts > 0; collectibleAttempts--)
                        {
                            int x = random.Next(entity.width);
                            int y = random.Next(entity.height / 2);
                            if (entity.map[x, y] != 0 && entity.map[x, y + entity.height / 2] < 240)
                            {
                                entity.map[x, y + entity.height / 2] = 243;
                                placedShip = true;
                            }
                        }
                    }
                }
                placeAttempts--;
            }

            placeAttempts = 128;
            while (!placedRelic && placeAttempts > 0)
            {
                System system = systems[random.Next(systemIndex)];
                if (system.entities.Length > 0)
                {
                    Entity entity = system.entities[random.Next(system.entities.Length)];
                    if (entity.type >= 1 && entity.type <= 4)
                    {
                        for (int collectibleAttempts = 128; !placedRelic && collectibleAttempts > 0; collectibleAttempts--)
                        {
                            int x = random.Next(entity.width);
                            int y = random.Next(entity.height / 2);
                            if (entity.map[x, y] != 0 && entity.map[x, y + entity.height / 2] < 240)
                            {
                                entity.map[x, y + entity.height / 2] = 244;
                                placedRelic = true;
                            }
                        }
                    }
                }
                placeAttempts--;
            }

            placeAttempts = 128;
            while (!placed437 && placeAttempts > 0)
            {
                System system = systems[random.Next(systemIndex)];
                if (system.entities.Length > 0)
                {
                    Entity entity = system.entities[random.Next(system.entities.Length)];
                    // Codepage 437 goes only on rock fields, type 1.
                    if (entity.type == 1)
                    {
                        for (int collectibleAttempts = 128; !placed437 && collectibleAttempts > 0; collectibleAttempts--)
                        {
                            int x = random.Next(entity.width);
                            int y = random.Next(entity.height / 2);
                            if (entity.map[x, y] != 0 && entity.map[x, y + entity.height / 2] < 240)
                            {
                                entity.map[x, y + entity.height / 2] = 245;
                                placed437 = true;
                            }
                        }
                    }
                }
                placeAttempts--;
            }

            // Scrolls get 1024 system picks. Their filter, a civilised rocky planet with a top
            // cell of exactly 1, passes only for the roughly one rocky planet in ten that has a
            // civilisation.
            placeAttempts = 1024;
            while (!placedScrolls && placeAttempts > 0)
            {
                System system = systems[random.Next(systemIndex)];
                if (system.entities.Length > 0)
                {
                    Entity entity = system.entities[random.Next(system.entities.Length)];
                    if (entity.hasCivilisation && entity.type == 3)
                    {
                        for (int collectibleAttempts = 128; !placedScrolls && collectibleAttempts > 0; collectibleAttempts--)
                        {
                            int x = random.Next(entity.width);
                            int y = random.Next(entity.height / 2);
                            if (entity.map[x, y] == 1 && entity.map[x, y + entity.height / 2] < 240)
                            {
                                entity.map[x, y + entity.height / 2] = 246;
                                placedScrolls = true;
                            }
                        }
                    }
                }
                placeAttempts--;
            }

            placeAttempts = 128;
            while (!placedBeandog && placeAttempts > 0)
            {
                System system = systems[random.Next(systemIndex)];
                if (system.entities.Length > 0)
                {
                    Entity entity = system.entities[random.Next(system.entities.Length)];
                    if (entity.type >= 1 && entity.type <= 4)
                    {
                        for (int collectibleAttempts = 128; !placedBeandog && collectibleAttempts > 0; collectibleAttempts--)
                        {
                            int x = random.Next(entity.width);
                            int y = random.Next(entity.height / 2);
                            if (entity.map[x, y] != 0 && entity.map[x, y + entity.height / 2] < 240)
                            {
                                entity.map[x, y + entity.height / 2] = 247;
                                placedBeandog = true;
                            }
                        }
                    }
                }
                placeAttempts--;
            }

            placeAttempts = 128;
            while (!placedFossil && placeAttempts > 0)
            {
                System system = systems[random.Next(systemIndex)];
                if (system.entities.Length > 0)
                {
                    Entity entity = system.entities[random.Next(system.entities.Length)];
                    if (entity.type >= 1 && entity.type <= 4)
                    {
                        for (int collectibleAttempts = 128; !placedFossil && collectibleAttempts > 0; collectibleAttempts--)
                        {
                            int x = random.Next(entity.width);
                            int y = random.Next(entity.height / 2);
                            if (entity.map[x, y] != 0 && entity.map[x, y + entity.height / 2] < 240)
                            {
                                entity.map[x, y + entity.height / 2] = 248;
                                placedFossil = true;
                            }
                        }
                    }
                }
                placeAttempts--;
            }

            placeAttempts = 128;
            while (!placedTrash && placeAttempts > 0)
            {
                System system = systems[random.Next(systemIndex)];
                if (system.entities.Length > 0)
                {
                    Entity entity = system.entities[random.Next(system.entities.Length)];
                    // Trash needs a rocky planet with hasLithrogen and lands only on a cell of
                    // exactly 1.
                    if (entity.hasLithrogen && entity.type == 3)
                    {
                        for (int collectibleAttempts = 128; !placedTrash && collectibleAttempts > 0; collectibleAttempts--)
                        {
                            int x = random.Next(entity.width);
                            int y = random.Next(entity.height / 2);
                            if (entity.map[x, y] == 1 && entity.map[x, y + entity.height / 2] < 240)
                            {
                                entity.map[x, y + entity.height / 2] = 249;
                                placedTrash = true;
                            }
                        }
                    }
                }
                placeAttempts--;
            }

            placeAttempts = 128;
            while (!placedBlade && placeAttempts > 0)
            {
                System system = systems[random.Next(systemIndex)];
                if (system.entities.Length > 0)
                {
                    Entity entity = system.entities[random.Next(system.entities.Length)];
                    if (entity.type >= 1 && entity.type <= 4)
                    {
                        for (int collectibleAttempts = 128; !placedBlade && collectibleAttempts > 0; collectibleAttempts--)
                        {
                            int x = random.Next(entity.width);
                            int y = random.Next(entity.height / 2);
                            if (entity.map[x, y] != 0 && entity.map[x, y + entity.height / 2] < 240)
                            {
                                entity.map[x, y + entity.height / 2] = 250;
                                placedBlade = true;
                            }
                        }
                    }
                }
                placeAttempts--;
            }

            placeAttempts = 128;
            while (!placedRobuddy && placeAttempts > 0)
            {
                System system = systems[random.Next(systemIndex)];
                if (system.entities.Length > 0)
                {
                    Entity entity = system.entities[random.Next(system.entities.Length)];
                    if (entity.type >= 1 && entity.type <= 4)
                    {
                        for (int collectibleAttempts = 128; !placedRobuddy && collectibleAttempts > 0; collectibleAttempts--)
                        {
                            int x = random.Next(entity.width);
                            int y = random.Next(entity.height / 2);
                            if (entity.map[x, y] != 0 && entity.map[x, y + entity.height / 2] < 240)
                            {
                                entity.map[x, y + entity.height / 2] = 251;
                                placedRobuddy = true;
                            }
                        }
                    }
                }
                placeAttempts--;
            }

            placeAttempts = 128;
            while (!placedFootprint && placeAttempts > 0)
            {
                System system = systems[random.Next(systemIndex)];
                if (system.entities.Length > 0)
                {
                    Entity entity = system.entities[random.Next(system.entities.Length)];
                    // Footprints go only on moons, type 2.
                    if (entity.type == 2)
                    {
                        for (int collectibleAttempts = 128; !placedFootprint && collectibleAttempts > 0; collectibleAttempts--)
                        {
                            int x = random.Next(entity.width);
                            int y = random.Next(entity.height / 2);
                            if (entity.map[x, y] != 0 && entity.map[x, y + entity.height / 2] < 240)
                            {
                                entity.map[x, y + entity.height / 2] = 252;
                                placedFootprint = true;
                            }
                        }
                    }
                }
                placeAttempts--;
            }
        }
    }
}
