/*
 * Holds the game's start-up assets in static fields, all filled by one call to Load. Load reads
 * scene text through ReadUtil.LoadScene and image grids through ReadUtil.LoadImage. It then builds
 * the wall texture table, registers structure images in Constant.BUILDING_IMAGES under numeric
 * keys, and fills a sparse item image table. Last, it assembles the intro and cutscene slide lists
 * from images it has already read. Other code reads these fields directly, so each one is null
 * until Load has run. The fields hand out shared array references, so a caller that writes into an
 * image grid changes it for every other reader.
 */
namespace Startron
{
    internal class Resource
    {
        /// <summary>
        /// Each short[,] field below holds the grid that ReadUtil.LoadImage returned for one asset
        /// path. None has an initializer, so each stays null until Load assigns it.
        /// </summary>
        public static short[,] title1;
        public static short[,] title2;
        public static short[,] title3;
        public static short[,] title4;
        /// <summary>
        /// Door halves for screen transitions, loaded from the image root like the title images
        /// rather than from a subfolder.
        /// </summary>
        public static short[,] transitionDoorTop;
        public static short[,] transitionDoorBottom;
        /// <summary>
        /// Intro images. Besides having their own fields, these are the references that introSlides
        /// captures when Load builds it.
        /// </summary>
        public static short[,] introShip;
        public static short[,] introShipExplode1;
        public static short[,] introShipExplode2;
        public static short[,] introShipExplode3;
        public static short[,] introCockpit1;
        public static short[,] introCockpit2;
        public static short[,] introCockpit3;
        public static short[,] introCockpit4;
        public static short[,] introOperator;
        public static short[,] introCatto;
        public static short[,] introCaptain1;
        public static short[,] introCaptain2;
        public static short[,] introCaptain3;
        /// <summary>
        /// A separate set from the intro images, read from the cutscene folder. Only cutsceneSlides
        /// uses them within this class.
        /// </summary>
        public static short[,] cutsceneShip;
        public static short[,] cutsceneShipExplode1;
        public static short[,] cutsceneShipExplode2;
        public static short[,] cutsceneShipExplode3;
        public static short[,] cutsceneDebris;
        /// <summary>
        /// Structure images. Besides the fields, Load stores the same references in
        /// Constant.BUILDING_IMAGES, so the table and these fields share each array.
        /// </summary>
        public static short[,] biosphere;
        public static short[,] conduit;
        public static short[,] controller;
        public static short[,] conveyor;
        public static short[,] crystal;
        public static short[,] dwelling;
        public static short[,] explosionChamber;
        public static short[,] extractor;
        public static short[,] factory;
        public static short[,] garden;
        public static short[,] hotel;
        public static short[,] lab;
        public static short[,] mine;
        public static short[,] monorail;
        public static short[,] refinery;
        public static short[,] road;
        public static short[,] sunlightAbsorber;
        public static short[,] wall;
        public static short[,] yard;
        /// <summary>
        /// Read from the item folder like the items table, but held in its own field; no index of
        /// items points to it.
        /// </summary>
        public static short[,] cobweb;
        /// <summary>
        /// Sparse table with 255 slots, indexes 0 to 254, filled by Load at fixed indexes only. Any
        /// index Load does not set, including 0 and 254, holds null, so a reader must handle null
        /// entries.
        /// </summary>
        public static short[][,] items;
        /// <summary>
        /// Each scene is the string array returned by ReadUtil.LoadScene for a path under scene/.
        /// </summary>
        public static string[] bridgeScene;
        public static string[] shipScene;
        public static string[] readyroomScene;
        public static string[] cargoBayScene;
        public static string[] engineeringScene;
        public static string[] databaseScene;
        public static string[] partsScene;
        public static string[] pirateScene;
        public static string[] addonsScene;
        public static string[] scrapScene;
        public static string[] barScene;
        public static string[] barcadeScene;
        public static string[] arcadeScene;
        public static string[] tableScene;
        public static string[] bankScene;
        public static string[] administrationScene;
        /// <summary>
        /// Both slide lists are built at the end of Load, after every image they refer to has been
        /// assigned.
        /// </summary>
        public static Slide[] introSlides;
        public static Slide[] cutsceneSlides;
        /// <summary>
        /// Wall textures indexed by slot number. Load allocates 32 slots but fills only 0 to 25, so
        /// slots 26 to 31 stay null.
        /// </summary>
        public static Texture[] textures;
        /// <summary>
        /// Loads every asset in a set order. The images must be read before the building table and
        /// slide lists below take references to them. It also fills Constant.BUILDING_IMAGES, so
        /// it runs once.
        /// </summary>
        public static void Load()
        {
            // Scenes are read first because they depend on no other field. Moving them later in
            // Load changes nothing.
            bridgeScene = ReadUtil.LoadScene("scene/bridge");
            shipScene = ReadUtil.LoadScene("scene/ship");
            readyroomScene = ReadUtil.LoadScene("scene/readyroom");
            cargoBayScene = ReadUtil.LoadScene("scene/cargoBay");
            engineeringScene = ReadUtil.LoadScene("scene/engineering");
            databaseScene = ReadUtil.LoadScene("scene/database");
            partsScene = ReadUtil.LoadScene("scene/parts");
            pirateScene = ReadUtil.LoadScene("scene/pirate");
            addonsScene = ReadUtil.LoadScene("scene/addons");
            scrapScene = ReadUtil.LoadScene("scene/scrap");
            barScene = ReadUtil.LoadScene("scene/bar");
            barcadeScene = ReadUtil.LoadScene("scene/barcade");
            arcadeScene = ReadUtil.LoadScene("scene/arcade");
            tableScene = ReadUtil.LoadScene("scene/table");
            bankScene = ReadUtil.LoadScene("scene/bank");
            administrationScene = ReadUtil.LoadScene("scene/administration");
            // The title frames and transition doors are loaded from the image root without a
            // folder prefix, unlike the groups that follow.
            title1 = ReadUtil.LoadImage("title1");
            title2 = ReadUtil.LoadImage("title2");
            title3 = ReadUtil.LoadImage("title3");
            title4 = ReadUtil.LoadImage("title4");
            transitionDoorTop = ReadUtil.LoadImage("transitionDoorTop");
            transitionDoorBottom = ReadUtil.LoadImage("transitionDoorBottom");
            introShip = ReadUtil.LoadImage("intro/ship");
            introShipExplode1 = ReadUtil.LoadImage("intro/shipExplode1");
            introShipExplode2 = ReadUtil.LoadImage("intro/shipExplode2");
            introShipExplode3 = ReadUtil.LoadImage("intro/shipExplode3");
            introCockpit1 = ReadUtil.LoadImage("intro/cockpit1");
            introCockpit2 = ReadUtil.LoadImage("intro/cockpit2");
            introCockpit3 = ReadUtil.LoadImage("intro/cockpit3");
            introCockpit4 = ReadUtil.LoadImage("intro/cockpit4");
            introOperator = ReadUtil.LoadImage("intro/operator");
            introCatto = ReadUtil.LoadImage("intro/catto");
            introCaptain1 = ReadUtil.LoadImage("intro/captain1");
            introCaptain2 = ReadUtil.LoadImage("intro/captain2");
            introCaptain3 = ReadUtil.LoadImage("intro/captain3");
            cutsceneShip = ReadUtil.LoadImage("cutscene/ship");
            cutsceneShipExplode1 = ReadUtil.LoadImage("cutscene/shipExplode1");
            cutsceneShipExplode2 = ReadUtil.LoadImage("cutscene/shipExplode2");
            cutsceneShipExplode3 = ReadUtil.LoadImage("cutscene/shipExplode3");
            cutsceneDebris = ReadUtil.LoadImage("cutscene/debris");
            biosphere = ReadUtil.LoadImage("structure/biosphere");
            conduit = ReadUtil.LoadImage("structure/conduit");
            controller = ReadUtil.LoadImage("structure/controller");
            conveyor = ReadUtil.LoadImage("structure/conveyor");
            crystal = ReadUtil.LoadImage("structure/crystal");
            dwelling = ReadUtil.LoadImage("structure/dwelling");
            explosionChamber = ReadUtil.LoadImage("structure/explosionChamber");
            extractor = ReadUtil.LoadImage("structure/extractor");
            factory = ReadUtil.LoadImage("structure/factory");
            garden = ReadUtil.LoadImage("structure/garden");
            hotel = ReadUtil.LoadImage("structure/hotel");
            lab = ReadUtil.LoadImage("structure/lab");
            mine = ReadUtil.LoadImage("structure/mine");
            monorail = ReadUtil.LoadImage("structure/monorail");
            refinery = ReadUtil.LoadImage("structure/refinery");
            road = ReadUtil.LoadImage("structure/road");
            sunlightAbsorber = ReadUtil.LoadImage("structure/sunlightAbsorber");
            wall = ReadUtil.LoadImage("structure/wall");
            yard = ReadUtil.LoadImage("structure/yard");
            cobweb = ReadUtil.LoadImage("item/cobweb");
            // A new array replaces any earlier one on each call, so textures from a previous Load
            // are dropped rather than merged.
            textures = new Texture[32];
            // Slots built with false as the fifth argument, but for 7 and 12, set useFloorOverride
            // instead of their own floor and ceiling values. Slots with true set lightFloor,
            // darkFloor, lightCeiling and darkCeiling directly.
            textures[0] = new Texture(ReadUtil.LoadImage("textures/station/wall"), 32, 32, 0, false, true);
            // Each override flag has to be set after its own constructor line, because the
            // constructor creates the object it is set on. Assignments to different slots can come
            // in any order.
            textures[0].useFloorOverride = true;
            textures[5] = new Texture(ReadUtil.LoadImage("textures/station/closedDoor"), 32, 32, 0, false, true);
            textures[5].useFloorOverride = true;
            textures[6] = new Texture(ReadUtil.LoadImage("textures/station/window"), 32, 32, 1, false, true);
            textures[6].useFloorOverride = true;
            textures[7] = new Texture(ReadUtil.LoadImage("textures/station/grating"), 32, 32, 0, false, false);
            // The third constructor argument is 48 only here and in slots 16 and 19; every other
            // slot passes 32.
            textures[8] = new Texture(ReadUtil.LoadImage("textures/station/display"), 32, 48, 2, false, false);
            textures[8].useFloorOverride = true;
            textures[9] = new Texture(ReadUtil.LoadImage("textures/station/openDoor"), 32, 32, 1, false, true);
            textures[9].useFloorOverride = true;
            textures[10] = new Texture(ReadUtil.LoadImage("textures/station/shopFront"), 32, 32, 1, false, true);
            textures[10].useFloorOverride = true;
            // Slots 1 to 4 all call LoadImage with the same station wall path, once per slot. They
            // differ only in the four floor and ceiling numbers; for example, darkFloor is 5, 1, 6
            // and 4 in slots 1 to 4.
            textures[1] = new Texture(ReadUtil.LoadImage("textures/station/wall"), 32, 32, 0, true, true);
            textures[1].lightFloor = 1;
            textures[1].darkFloor = 5;
            textures[1].lightCeiling = 7;
            textures[1].darkCeiling = 8;
            // Slot 2 breaks the pattern of slots 1, 3 and 4, which keep lightFloor 1, lightCeiling
            // 7 and darkCeiling 8. Here those values are 7, 5 and 7.
            textures[2] = new Texture(ReadUtil.LoadImage("textures/station/wall"), 32, 32, 0, true, true);
            textures[2].lightFloor = 7;
            textures[2].darkFloor = 1;
            textures[2].lightCeiling = 5;
            textures[2].darkCeiling = 7;
            // Slots are assigned out of numeric order (11 between 2 and 3, and 12 after 4). Only
            // the index decides where each texture lands, so the order of statements does not
            // matter.
            textures[11] = new Texture(ReadUtil.LoadImage("textures/station/counter"), 32, 32, 2, false, true);
            textures[11].useFloorOverride = true;
            textures[3] = new Texture(ReadUtil.LoadImage("textures/station/wall"), 32, 32, 0, true, true);
            textures[3].lightFloor = 1;
            textures[3].darkFloor = 6;
            textures[3].lightCeiling = 7;
            textures[3].darkCeiling = 8;
            textures[4] = new Texture(ReadUtil.LoadImage("textures/station/wall"), 32, 32, 0, true, true);
            textures[4].lightFloor = 1;
            textures[4].darkFloor = 4;
            textures[4].lightCeiling = 7;
            textures[4].darkCeiling = 8;
            // Slot 12, like slot 7, passes false in both flag positions and sets neither the
            // override nor any floor or ceiling value.
            textures[12] = new Texture(ReadUtil.LoadImage("textures/station/ship"), 32, 32, 0, false, false);
            textures[13] = new Texture(ReadUtil.LoadImage("textures/station/bank"), 32, 32, 0, false, true);
            textures[13].useFloorOverride = true;
            textures[14] = new Texture(ReadUtil.LoadImage("textures/station/scratchedWindow"), 32, 32, 1, false, true);
            textures[14].useFloorOverride = true;
            textures[15] = new Texture(ReadUtil.LoadImage("textures/station/scratchedClosedDoor"), 32, 32, 0, false, true);
            textures[15].useFloorOverride = true;
            // Built like slot 8: the same 48 size, the same 2 in the fourth position and both
            // flags false, but with the override set.
            textures[16] = new Texture(ReadUtil.LoadImage("textures/station/pirateDisplay"), 32, 48, 2, false, false);
            textures[16].useFloorOverride = true;
            // Maze slots 17 to 25 pass true as the fifth argument and all use the same floor and
            // ceiling values: 1, 0, 7 and 0.
            textures[17] = new Texture(ReadUtil.LoadImage("textures/maze/wall"), 32, 32, 0, true, true);
            textures[17].lightFloor = 1;
            textures[17].darkFloor = 0;
            textures[17].lightCeiling = 7;
            textures[17].darkCeiling = 0;
            // Among the maze slots, the fourth argument is 0 for wall, map and door, 1 for points,
            // baddy, baddyAttack and key, and 2 for goal and openDoor.
            textures[18] = new Texture(ReadUtil.LoadImage("textures/maze/points"), 32, 32, 1, true, true);
            textures[18].lightFloor = 1;
            textures[18].darkFloor = 0;
            textures[18].lightCeiling = 7;
            textures[18].darkCeiling = 0;
            textures[19] = new Texture(ReadUtil.LoadImage("textures/maze/goal"), 32, 48, 2, true, true);
            textures[19].lightFloor = 1;
            textures[19].darkFloor = 0;
            textures[19].lightCeiling = 7;
            textures[19].darkCeiling = 0;
            textures[20] = new Texture(ReadUtil.LoadImage("textures/maze/map"), 32, 32, 0, true, true);
            textures[20].lightFloor = 1;
            textures[20].darkFloor = 0;
            textures[20].lightCeiling = 7;
            textures[20].darkCeiling = 0;
            textures[21] = new Texture(ReadUtil.LoadImage("textures/maze/baddy"), 32, 32, 1, true, true);
            textures[21].lightFloor = 1;
            textures[21].darkFloor = 0;
            textures[21].lightCeiling = 7;
            textures[21].darkCeiling = 0;
            textures[22] = new Texture(ReadUtil.LoadImage("textures/maze/baddyAttack"), 32, 32, 1, true, true);
            textures[22].lightFloor = 1;
            textures[22].darkFloor = 0;
            textures[22].lightCeiling = 7;
            textures[22].darkCeiling = 0;
            textures[23] = new Texture(ReadUtil.LoadImage("textures/maze/door"), 32, 32, 0, true, true);
            textures[23].lightFloor = 1;
            textures[23].darkFloor = 0;
            textures[23].lightCeiling = 7;
            textures[23].darkCeiling = 0;
            textures[24] = new Texture(ReadUtil.LoadImage("textures/maze/key"), 32, 32, 1, true, true);
            textures[24].lightFloor = 1;
            textures[24].darkFloor = 0;
            textures[24].lightCeiling = 7;
            textures[24].darkCeiling = 0;
            textures[25] = new Texture(ReadUtil.LoadImage("textures/maze/openDoor"), 32, 32, 2, true, true);
            textures[25].lightFloor = 1;
            textures[25].darkFloor = 0;
            textures[25].lightCeiling = 7;
            textures[25].darkCeiling = 0;
            // The keys are plain numbers with no named constants. The values are the same arrays
            // as the structure fields, so a lookup returns the very grid those fields hold.
            Constant.BUILDING_IMAGES.Add(192, road);
            Constant.BUILDING_IMAGES.Add(184, monorail);
            Constant.BUILDING_IMAGES.Add(196, conduit);
            Constant.BUILDING_IMAGES.Add(95, wall);
            Constant.BUILDING_IMAGES.Add(94, garden);
            Constant.BUILDING_IMAGES.Add(103, dwelling);
            Constant.BUILDING_IMAGES.Add(110, sunlightAbsorber);
            Constant.BUILDING_IMAGES.Add(111, explosionChamber);
            Constant.BUILDING_IMAGES.Add(105, mine);
            Constant.BUILDING_IMAGES.Add(106, extractor);
            Constant.BUILDING_IMAGES.Add(107, refinery);
            Constant.BUILDING_IMAGES.Add(108, factory);
            Constant.BUILDING_IMAGES.Add(109, yard);
            // Eight keys, 112 to 119, all map to the one conveyor image, so every one of those
            // keys draws the same picture. The statements list 114 and 115 before 113, but a keyed
            // table is not affected by insertion order.
            Constant.BUILDING_IMAGES.Add(112, conveyor);
            Constant.BUILDING_IMAGES.Add(114, conveyor);
            Constant.BUILDING_IMAGES.Add(115, conveyor);
            Constant.BUILDING_IMAGES.Add(113, conveyor);
            Constant.BUILDING_IMAGES.Add(116, conveyor);
            Constant.BUILDING_IMAGES.Add(117, conveyor);
            Constant.BUILDING_IMAGES.Add(118, conveyor);
            Constant.BUILDING_IMAGES.Add(119, conveyor);
            // Key 121 is not registered between controller at 120 and biosphere at 122, so a
            // lookup of 121 finds no entry.
            Constant.BUILDING_IMAGES.Add(120, controller);
            Constant.BUILDING_IMAGES.Add(122, biosphere);
            Constant.BUILDING_IMAGES.Add(123, hotel);
            Constant.BUILDING_IMAGES.Add(124, lab);
            Constant.BUILDING_IMAGES.Add(125, crystal);
            // Built after the item images' own fields (only cobweb) and independent of the texture
            // and building tables, so it could move anywhere after the allocation line without
            // effect.
            items = new short[255][,];
            // Indexes 1 to 16 hold one image per path in the first block; 17 to 31 are left null.
            items[1] = ReadUtil.LoadImage("item/lithrogen");
            items[2] = ReadUtil.LoadImage("item/calcygen");
            items[3] = ReadUtil.LoadImage("item/potanium");
            items[4] = ReadUtil.LoadImage("item/ranium");
            items[5] = ReadUtil.LoadImage("item/chronc");
            items[6] = ReadUtil.LoadImage("item/cobron");
            items[7] = ReadUtil.LoadImage("item/ird");
            items[8] = ReadUtil.LoadImage("item/nipper");
            items[9] = ReadUtil.LoadImage("item/subalt");
            items[10] = ReadUtil.LoadImage("item/gomium");
            items[11] = ReadUtil.LoadImage("item/nitygen");
            items[12] = ReadUtil.LoadImage("item/silitz");
            items[13] = ReadUtil.LoadImage("item/susnic");
            items[14] = ReadUtil.LoadImage("item/letin");
            items[15] = ReadUtil.LoadImage("item/oxorine");
            items[16] = ReadUtil.LoadImage("item/plasnon");
            // Indexes 32 to 47 form the second block. By path name, entries 32 to 46 pair with 1
            // to 15 at an offset of 31 (1 lithrogen and 32 lithrogenCanister, 15 oxorine and 46
            // oxorineCanister), and 47 holds meteor.
            items[32] = ReadUtil.LoadImage("item/lithrogenCanister");
            items[33] = ReadUtil.LoadImage("item/condensedCalcygen");
            items[34] = ReadUtil.LoadImage("item/potaniumLattice");
            items[35] = ReadUtil.LoadImage("item/powderedRanium");
            items[36] = ReadUtil.LoadImage("item/chroncBar");
            items[37] = ReadUtil.LoadImage("item/refinedCobron");
            items[38] = ReadUtil.LoadImage("item/irdBar");
            items[39] = ReadUtil.LoadImage("item/nipperBar");
            items[40] = ReadUtil.LoadImage("item/subaltBar");
            items[41] = ReadUtil.LoadImage("item/gomiumBar");
            items[42] = ReadUtil.LoadImage("item/nitygenCanister");
            items[43] = ReadUtil.LoadImage("item/silitzPellets");
            items[44] = ReadUtil.LoadImage("item/refinedSusnic");
            items[45] = ReadUtil.LoadImage("item/letinBar");
            items[46] = ReadUtil.LoadImage("item/oxorineCanister");
            items[47] = ReadUtil.LoadImage("item/meteor");
            // Small blocks at 64 to 65 and 96 to 97, each with two entries. The indexes between
            // the blocks stay null.
            items[64] = ReadUtil.LoadImage("item/silird");
            items[65] = ReadUtil.LoadImage("item/calron");
            items[96] = ReadUtil.LoadImage("item/organics");
            items[97] = ReadUtil.LoadImage("item/lifeForms");
            // Indexes 128 to 144 form a run of 17 images. Plasnon's canister form sits at 142
            // here, not at 16 + 31 = 47 in the block above.
            items[128] = ReadUtil.LoadImage("item/juice");
            items[129] = ReadUtil.LoadImage("item/fluff");
            items[130] = ReadUtil.LoadImage("item/hardMetal");
            items[131] = ReadUtil.LoadImage("item/enrichedRanium");
            items[132] = ReadUtil.LoadImage("item/metal");
            items[133] = ReadUtil.LoadImage("item/crayons");
            items[134] = ReadUtil.LoadImage("item/metalPlating");
            items[135] = ReadUtil.LoadImage("item/conductor");
            items[136] = ReadUtil.LoadImage("item/sunlightCup");
            items[137] = ReadUtil.LoadImage("item/valuables");
            items[138] = ReadUtil.LoadImage("item/fuel");
            items[139] = ReadUtil.LoadImage("item/glass");
            items[140] = ReadUtil.LoadImage("item/poison");
            items[141] = ReadUtil.LoadImage("item/softMetal");
            items[142] = ReadUtil.LoadImage("item/plasnonCanister");
            items[143] = ReadUtil.LoadImage("item/transparentPlating");
            items[144] = ReadUtil.LoadImage("item/hardPlating");
            // The last block fills 240 to 253. Index 254 is the only slot past it, and it stays
            // null.
            items[240] = ReadUtil.LoadImage("item/urchin");
            items[241] = ReadUtil.LoadImage("item/socks");
            items[242] = ReadUtil.LoadImage("item/record");
            items[243] = ReadUtil.LoadImage("item/ship");
            items[244] = ReadUtil.LoadImage("item/relic");
            items[245] = ReadUtil.LoadImage("item/437");
            items[246] = ReadUtil.LoadImage("item/scrolls");
            items[247] = ReadUtil.LoadImage("item/beandog");
            items[248] = ReadUtil.LoadImage("item/fossil");
            items[249] = ReadUtil.LoadImage("item/trash");
            items[250] = ReadUtil.LoadImage("item/blade");
            items[251] = ReadUtil.LoadImage("item/robuddy");
            items[252] = ReadUtil.LoadImage("item/footprint");
            items[253] = ReadUtil.LoadImage("item/flag");
            // Built after the intro images, because each slide keeps the array references that
            // exist at this point. The null passed to the two-image constructor leaves its first
            // image empty.
            introSlides = new Slide[] {
                new Slide(Slide.mode_image, "IN A.D. 2101", "", "", 40),
                new Slide(Slide.mode_image, "IN A.D. 2101", "", "", introShip, 20),
                new Slide(Slide.mode_image, "", "", "", introShip, 10),
                new Slide(Slide.mode_image, "WAR WAS BEGINNING", "", "", introShip, 10),
                new Slide(Slide.mode_sequence, "WAR WAS BEGINNING", "", "", introShipExplode1, introShipExplode2, introShipExplode3, 20),
                new Slide(Slide.mode_image, "WAR WAS BEGINNING", "", "", 5),
                new Slide(Slide.mode_animate, "", "", "", introCockpit1, introCockpit2, 15),
                new Slide(Slide.mode_animate, "CAPTAIN: WHAT HAPPEN ?", "", "", introCockpit1, introCockpit2, 20),
                new Slide(Slide.mode_animate, "MECHANIC: SOMEBODY SET UP US", "THE BOMB.", "", introCockpit1, introCockpit2, 20),
                new Slide(Slide.mode_image, "OPERATOR: WE GET SIGNAL.", "", "", introOperator, 20),
                new Slide(Slide.mode_image, "OPERATOR: WE GET SIGNAL.", "", "CAPTAIN: WHAT !", introOperator, 10),
                new Slide(Slide.mode_animate, "", "", "", introCockpit1, introCockpit2, 5),
                new Slide(Slide.mode_animate, "OPERATOR: MAIN SCREEN TURN ON.", "", "", introCockpit1, introCockpit2, 15),
                new Slide(Slide.mode_animate, "CAPTAIN: IT'S YOU !!", "", "", introCockpit3, introCockpit4, 40),
                new Slide(Slide.mode_image, "CATTO: HOW ARE YOU GENTLEMEN !!", "", "", introCatto, 20),
                new Slide(Slide.mode_image, "CATTO: I CAN HAS ALL YOUR BASES.", "", "", introCatto, 30),
                new Slide(Slide.mode_image, "CATTO: YOU ARE ON THE WAY TO", "DESTRUCTION.", "", introCatto, 30),
                new Slide(Slide.mode_interleave, "CAPTAIN: WHAT YOU SAY !!", "", "", null, introCaptain1, 40),
                new Slide(Slide.mode_interleave, "CATTO: YOU HAVE NO CHANCE TO", "SURVIVE MAKE YOUR TIME.", "", introCatto, introCaptain1, 60),
                new Slide(Slide.mode_animate, "CATTO: HA HA HA HA ....", "", "", introCockpit3, introCockpit4, 40),
                new Slide(Slide.mode_image, "", "", "", introCaptain2, 20),
                new Slide(Slide.mode_image, "", "", "", introCaptain3, 10)
            };
            // Three slides: the ship as a single image, a sequence of its three explosion frames,
            // then the debris image. Each is built from the cutscene fields, which Load assigned
            // above.
            cutsceneSlides = new Slide[] {
                new Slide(Slide.mode_image, "", "", "", cutsceneShip, 10),
                new Slide(Slide.mode_sequence, "POW", "", "", cutsceneShipExplode1, cutsceneShipExplode2, cutsceneShipExplode3, 20),
                new Slide(Slide.mode_image, "...", "", "", cutsceneDebris, 5)
            };
        }
    }
}
