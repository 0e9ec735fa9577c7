/*
 * Defines the numeric ids for the tiles of a body's map, the terminal colours and the kinds of
 * star-system centre, as constant tables of byte and short values. The code elsewhere mostly tests
 * these ids by numeric bounds rather than by name: for example, TileUtil accepts 184 to 203 as
 * connectors and 128 to 144 as products. The order and contiguity of each group therefore carry
 * meaning. Renumbering a constant, or slotting a new id into or next to a range, changes which
 * tiles those bound checks accept.
 */
namespace Startron
{
    /// <summary>
    /// Tile ids. The same ids key the tile names and, for resources, the resource names in the
    /// text tables. The ids have gaps (18–31, 48–63, 66–92, 127, 145–183, 206–211, 218–239).
    /// </summary>
    class Tile
    {
        // Space and raw resources.
        public const byte SPACE = 0;
        /// <summary>
        /// TileUtil.TileIsMinable accepts exactly 1 to 16, so the raw deposits from here through
        /// RAW_16 can be mined by the laser.
        /// </summary>
        public const byte RAW_1 = 1;
        public const byte RAW_2 = 2;
        public const byte RAW_3 = 3;
        public const byte RAW_4 = 4;
        public const byte RAW_5 = 5;
        public const byte RAW_6 = 6;
        public const byte RAW_7 = 7;
        public const byte RAW_8 = 8;
        public const byte RAW_9 = 9;
        public const byte RAW_10 = 10;
        public const byte RAW_11 = 11;
        public const byte RAW_12 = 12;
        public const byte RAW_13 = 13;
        public const byte RAW_14 = 14;
        /// <summary>
        /// IsResource skips 15 alone among the raw ids, so a 15 lying on the surface is not beamed
        /// into the cargo, though TileIsMinable still accepts it.
        /// </summary>
        public const byte RAW_15 = 15;
        public const byte RAW_16 = 16;
        /// <summary>
        /// 17 is outside both TileIsMinable (1–16) and IsResource's raw range, so it can neither be
        /// mined nor beamed up.
        /// </summary>
        public const byte RAW_17 = 17;

        // Processed resources, 31 above their raw forms, then meteor material.
        public const byte PROCESSED_1 = 32;
        public const byte PROCESSED_2 = 33;
        public const byte PROCESSED_3 = 34;
        public const byte PROCESSED_4 = 35;
        public const byte PROCESSED_5 = 36;
        public const byte PROCESSED_6 = 37;
        public const byte PROCESSED_7 = 38;
        public const byte PROCESSED_8 = 39;
        public const byte PROCESSED_9 = 40;
        public const byte PROCESSED_10 = 41;
        public const byte PROCESSED_11 = 42;
        public const byte PROCESSED_12 = 43;
        public const byte PROCESSED_13 = 44;
        public const byte PROCESSED_14 = 45;
        public const byte PROCESSED_15 = 46;
        /// <summary>
        /// This is the last id of IsResource's 32–47 range; GetTileFromResource turns it into
        /// MATERIAL_TILE (95) when it is beamed down.
        /// </summary>
        public const byte METEOR_MATERIAL = 47;

        // Chunks.
        public const byte PRODUCT_1 = 64;
        /// <summary>
        /// IsResource lists 64 and 65 one by one, so a chunk id added at 66 would not count as a
        /// resource without changing that test.
        /// </summary>
        public const byte PRODUCT_2 = 65;

        // Ground and surface tiles.
        public const byte OFF_WORLD = 93;
        public const byte ORGANIC_TILE = 94;
        /// <summary>
        /// The only target of GetTileFromResource besides ORGANIC_TILE; nothing maps to it except
        /// METEOR_MATERIAL (47).
        /// </summary>
        public const byte MATERIAL_TILE = 95;
        /// <summary>
        /// IsResource accepts 96, and GetTileFromResource turns it into ORGANIC_TILE (94) when it
        /// is beamed down.
        /// </summary>
        public const byte ORGANIC = 96;
        /// <summary>
        /// Though grouped with the ground tiles, 97 is accepted by IsResource and stays itself when
        /// beamed down.
        /// </summary>
        public const byte PRODUCT_3 = 97;
        public const byte ROCK = 98;
        public const byte SOIL = 99;
        public const byte GRASS = 100;
        public const byte TREE = 101;
        public const byte PERMAFROST = 102;

        // Buildings and conveyors.
        public const byte BUILDING_DWELLING = 103;
        public const byte BUILDING_PETROP_STATION = 104;
        /// <summary>
        /// ConnectsRoad accepts 105 to 109 and ConnectsWire 105 to 111, so the mine through the
        /// storage yard take both roads and conduits.
        /// </summary>
        public const byte BUILDING_MINE = 105;
        public const byte BUILDING_EXTRACTOR = 106;
        public const byte BUILDING_REFINERY = 107;
        public const byte BUILDING_FACTORY = 108;
        public const byte BUILDING_STORAGE_YARD = 109;
        /// <summary>
        /// 110 and 111 are inside ConnectsWire's 105–111 range but outside ConnectsRoad's 105–109,
        /// so they join conduits only.
        /// </summary>
        public const byte BUILDING_SUNLIGHT_ABSORBER = 110;
        public const byte BUILDING_EXPLOSION_CHAMBER = 111;
        /// <summary>
        /// IsGroundStructure accepts 112 to 120, this conveyor through BUILDING_CONTROLLER, so
        /// these are laid in the ground layer.
        /// </summary>
        public const byte CONVEYOR = 112;
        public const byte DOWN_LEFT_CONVEYOR = 113;
        public const byte DOWN_SPLITTER_CONVEYOR = 114;
        public const byte DOWN_RIGHT_CONVEYOR = 115;
        public const byte LEFT_SPLITTER_CONVEYOR = 116;
        public const byte RIGHT_SPLITTER_CONVEYOR = 117;
        public const byte UP_LEFT_CONVEYOR = 118;
        public const byte UP_RIGHT_CONVEYOR = 119;
        public const byte BUILDING_CONTROLLER = 120;
        /// <summary>
        /// ConnectsRoad names 121 together with 103, but ConnectsWire names neither, so dwellings
        /// join roads and not conduits.
        /// </summary>
        public const byte BUILDING_DWELLING_OCCUPIED = 121;
        /// <summary>
        /// 122 to 124 are accepted by both ConnectsRoad and ConnectsWire.
        /// </summary>
        public const byte BUILDING_BIOSPHERE = 122;
        public const byte BUILDING_HOTEL = 123;
        public const byte BUILDING_LABORATORY = 124;
        /// <summary>
        /// 125 and 126 appear in neither ConnectsRoad nor ConnectsWire, nor in IsGroundStructure.
        /// </summary>
        public const byte RESONATING_CRYSTAL = 125;
        public const byte BUILDING_FUEL_PUMP = 126;

        // Products.
        public const byte PRODUCT_4 = 128;
        public const byte PRODUCT_5 = 129;
        public const byte PRODUCT_6 = 130;
        public const byte PRODUCT_7 = 131;
        public const byte PRODUCT_8 = 132;
        public const byte PRODUCT_9 = 133;
        public const byte PRODUCT_10 = 134;
        public const byte PRODUCT_11 = 135;
        public const byte PRODUCT_12 = 136;
        public const byte PRODUCT_13 = 137;
        public const byte PRODUCT_14 = 138;
        public const byte PRODUCT_15 = 139;
        public const byte PRODUCT_16 = 140;
        public const byte PRODUCT_17 = 141;
        public const byte PRODUCT_18 = 142;
        public const byte PRODUCT_19 = 143;
        /// <summary>
        /// IsResource's product range is 128 to 144 and ends at this id.
        /// </summary>
        public const byte PRODUCT_20 = 144;

        // Connectors: monorails, roads and conduits.
        public const byte MONORAIL = 184;
        /// <summary>
        /// 185 to 191 are the monorail carrying workers; ClearSupply resets them to 184. IsMonorail
        /// accepts only 184 to 190. With a neighbouring value of 188, IsLesserMonorail needs a cell
        /// below 187, so only 184 to 186 qualify.
        /// </summary>
        public const byte MONORAIL_WITH_THOUGHT_1 = 185;
        public const byte MONORAIL_WITH_THOUGHT_2 = 186;
        public const byte MONORAIL_WITH_THOUGHT_3 = 187;
        public const byte MONORAIL_WITH_THOUGHT_4 = 188;
        public const byte MONORAIL_WITH_THOUGHT_5 = 189;
        public const byte MONORAIL_WITH_THOUGHT_6 = 190;
        public const byte MONORAIL_WITH_THOUGHT_7 = 191;
        /// <summary>
        /// ClearSupply resets 193 to 195 to this value. IsRoad accepts 192 to 194, so a road at 195
        /// is treated as full.
        /// </summary>
        public const byte ROAD = 192;
        public const byte ROAD_WITH_THOUGHT_1 = 193;
        public const byte ROAD_WITH_THOUGHT_2 = 194;
        /// <summary>
        /// IsLesserRoad with a value of 195 accepts cells below 194, so only 192 and 193 qualify.
        /// </summary>
        public const byte ROAD_WITH_THOUGHT_3 = 195;
        /// <summary>
        /// 196 is the unpowered conduit that ClearSupply resets 197 to 203 back to; IsLesserConduit
        /// compares levels the same way as the road checks.
        /// </summary>
        public const byte CONDUIT = 196;
        public const byte CONDUIT_100 = 197;
        public const byte CONDUIT_200 = 198;
        public const byte CONDUIT_300 = 199;
        public const byte CONDUIT_400 = 200;
        public const byte CONDUIT_500 = 201;
        public const byte CONDUIT_600 = 202;
        /// <summary>
        /// This is the top of ConnectsWire's conduit range and of IsGroundStructure's 184–203
        /// range, which covers every monorail, road and conduit.
        /// </summary>
        public const byte CONDUIT_700 = 203;

        // Tytopops.
        public const byte TYTOPOP = 204;
        public const byte TYTOPOP_HIVE = 205;

        // Large structures.
        public const byte BUILDING_VERSE_PORTAL = 212;
        /// <summary>
        /// ConnectsRoad and ConnectsWire both accept the whole 212–217 block, so these structures
        /// join roads and conduits alike.
        /// </summary>
        public const byte BUILDING_PARTICLE_ACCELERATOR = 213;
        public const byte BUILDING_SHIP_FACTORY = 214;
        public const byte BUILDING_TERRAFORMER = 215;
        public const byte BUILDING_ENERGY_FUNNEL = 216;
        public const byte BUILDING_ENERGY_FUNNEL_CHARGED = 217;

        // Collectibles.
        public const byte URCHIN = 240;
        public const byte SOCKS = 241;
        public const byte GOLDEN_RECORD = 242;
        public const byte SHIP = 243;
        public const byte RELIC = 244;
        public const byte CODEPAGE_437 = 245;
        public const byte SCROLLS = 246;
        public const byte BEANDOG = 247;
        public const byte FOSSIL = 248;
        public const byte LITTER = 249;
        public const byte BLADE = 250;
        public const byte ROBUDDY = 251;
        public const byte FOOTPRINT = 252;
        public const byte PIRATE_FLAG = 253;

        // Wildcards.
        public const byte ANY_GROUND_TILE = 254;
        public const byte ANY_AIR_TILE = 255;
    }

    /// <summary>
    /// Terminal colour codes 0 to 16, which key the colour names in the text tables. 16 is
    /// transparent. WHITE (7) is shown as light grey and LIGHT_GRAY (15) as white.
    /// </summary>
    class Color
    {
        public const short BLACK = 0;
        public const short BLUE = 1;
        public const short GREEN = 2;
        public const short CYAN = 3;
        public const short RED = 4;
        /// <summary>
        /// SystemProcessing colours dust 5 in a system of type 7 and 8 (GRAY) in every other
        /// system.
        /// </summary>
        public const short MAGENTA = 5;
        /// <summary>
        /// SystemProcessing gives every corona ring colour 6.
        /// </summary>
        public const short YELLOW = 6;
        public const short WHITE = 7;
        public const short GRAY = 8;
        public const short LIGHT_CYAN = 9;
        public const short LIGHT_GREEN = 10;
        public const short LIGHT_BLUE = 11;
        public const short LIGHT_RED = 12;
        public const short LIGHT_MAGENTA = 13;
        public const short LIGHT_YELLOW = 14;
        public const short LIGHT_GRAY = 15;
        /// <summary>
        /// Texture bitmaps mark the cells not drawn with 16.
        /// </summary>
        public const short TRANSPARENT = 16;
    }

    /// <summary>
    /// Star-system centre ids 1 to 52, which key the centre names in the text tables. 1–16 are
    /// single bodies and 17–52 are binaries.
    /// </summary>
    class Centre
    {
        // Single bodies.
        public const byte BLACK_HOLE = 1;
        public const byte WHITE_HOLE = 2;
        /// <summary>
        /// The same number, 3, is the system type that SystemProcessing's H key requires, both for
        /// the current system and when looking for the worm-hole exit.
        /// </summary>
        public const byte WORM_HOLE = 3;
        public const byte NEUTRON_STAR = 4;
        public const byte PULSAR = 5;
        public const byte MAGNETAR = 6;
        /// <summary>
        /// The number 7 is also the system type for which SystemProcessing gives dust colour 5.
        /// </summary>
        public const byte NEBULA = 7;
        public const byte BLACK_DWARF = 8;
        public const byte BROWN_DWARF = 9;
        public const byte RED_DWARF = 10;
        public const byte WHITE_DWARF = 11;
        public const byte YELLOW_MAIN_SEQUENCE = 12;
        public const byte RED_MAIN_SEQUENCE = 13;
        public const byte BLUE_MAIN_SEQUENCE = 14;
        public const byte RED_GIANT = 15;
        public const byte BLUE_GIANT = 16;

        // Black hole binaries.
        public const byte BLACK_HOLE_BINARY = 17;
        /// <summary>
        /// Each group pairs one body first with itself and then with every later body, in the order
        /// black hole, black dwarf, brown dwarf, red dwarf, white dwarf, then yellow, red and blue
        /// main sequence. The groups therefore hold 8, 7, 6, 5 and 4 ids, then 3, 2 and 1 within
        /// the main-sequence group, 36 in all from 17 to 52.
        /// </summary>
        public const byte BLACK_HOLE_BLACK_DWARF_BINARY = 18;
        public const byte BLACK_HOLE_BROWN_DWARF_BINARY = 19;
        public const byte BLACK_HOLE_RED_DWARF_BINARY = 20;
        public const byte BLACK_HOLE_WHITE_DWARF_BINARY = 21;
        public const byte BLACK_HOLE_YELLOW_MAIN_SEQUENCE_BINARY = 22;
        public const byte BLACK_HOLE_RED_MAIN_SEQUENCE_BINARY = 23;
        public const byte BLACK_HOLE_BLUE_MAIN_SEQUENCE_BINARY = 24;

        // Black dwarf binaries.
        public const byte BLACK_DWARF_BINARY = 25;
        public const byte BLACK_DWARF_BROWN_DWARF_BINARY = 26;
        public const byte BLACK_DWARF_RED_DWARF_BINARY = 27;
        public const byte BLACK_DWARF_WHITE_DWARF_BINARY = 28;
        public const byte BLACK_DWARF_YELLOW_MAIN_SEQUENCE_BINARY = 29;
        public const byte BLACK_DWARF_RED_MAIN_SEQUENCE_BINARY = 30;
        public const byte BLACK_DWARF_BLUE_MAIN_SEQUENCE_BINARY = 31;

        // Brown dwarf binaries.
        public const byte BROWN_DWARF_BINARY = 32;
        public const byte BROWN_DWARF_RED_DWARF_BINARY = 33;
        public const byte BROWN_DWARF_WHITE_DWARF_BINARY = 34;
        public const byte BROWN_DWARF_YELLOW_MAIN_SEQUENCE_BINARY = 35;
        public const byte BROWN_DWARF_RED_MAIN_SEQUENCE_BINARY = 36;
        public const byte BROWN_DWARF_BLUE_MAIN_SEQUENCE_BINARY = 37;

        // Red dwarf binaries.
        public const byte RED_DWARF_BINARY = 38;
        public const byte RED_DWARF_WHITE_DWARF_BINARY = 39;
        public const byte RED_DWARF_YELLOW_MAIN_SEQUENCE_BINARY = 40;
        public const byte RED_DWARF_RED_MAIN_SEQUENCE_BINARY = 41;
        public const byte RED_DWARF_BLUE_MAIN_SEQUENCE_BINARY = 42;

        // White dwarf binaries.
        public const byte WHITE_DWARF_BINARY = 43;
        public const byte WHITE_DWARF_YELLOW_MAIN_SEQUENCE_BINARY = 44;
        public const byte WHITE_DWARF_RED_MAIN_SEQUENCE_BINARY = 45;
        public const byte WHITE_DWARF_BLUE_MAIN_SEQUENCE_BINARY = 46;

        // Main-sequence binaries.
        public const byte YELLOW_MAIN_SEQUENCE_BINARY = 47;
        public const byte YELLOW_MAIN_SEQUENCE_RED_MAIN_SEQUENCE_BINARY = 48;
        public const byte YELLOW_MAIN_SEQUENCE_BLUE_MAIN_SEQUENCE_BINARY = 49;
        public const byte RED_MAIN_SEQUENCE_BINARY = 50;
        public const byte RED_MAIN_SEQUENCE_BLUE_MAIN_SEQUENCE_BINARY = 51;
        public const byte BLUE_MAIN_SEQUENCE_BINARY = 52;
    }
}
