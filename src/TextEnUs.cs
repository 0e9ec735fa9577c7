/*
 * Builds the US English player-facing strings for the game by filling, in one constructor pass,
 * the collections inherited from Text. These are free text keyed by string, display names keyed by
 * Color, Tile and Centre values, a resource-name table, and two page tables for the in-game
 * databases. Apart from literals, the only calls are ToString on small integers and
 * GetResourceName. GetResourceName runs partway through on entries already added to the resource
 * table, so the resource block has to stay above those calls. Keys stay distinct within each
 * collection while values may repeat. Many strings carry leading or trailing spaces, ¢ signs or
 * <br/> markers so callers can join them with names and numbers.
 */
namespace Startron;


/// <summary>
///     en-US text dictionary.
/// </summary>
internal class TextEnUs : Text
{
    /// <summary>
    ///     Constructor.
    /// </summary>
    public TextEnUs()
    {
        // credits
        this.text.Add("credits1", "Wren Halloway");
        // Only the first two credit lines are added here; credits3 to credits11 come much later in
        // the text block. Where a key is added in the constructor has no effect on lookup by key.
        // What matters is that every key in the text collection, from whichever block, differs
        // from all the others.
        this.text.Add("credits2", "© 2022");

        // title
        this.text.Add("title", "Startron");

        // The text collection is filled in many separate blocks: title, menus, options, messages,
        // conversations and story. A key added in one block can clash with one added hundreds of
        // lines away, so search the whole constructor before adding a new key.
        this.text.Add("comingSoon", "Coming soon!");

        // colours
        this.colour.Add(Color.BLACK, "Black");
        this.colour.Add(Color.BLUE, "Blue");
        this.colour.Add(Color.GREEN, "Green");
        // CYAN, MAGENTA and YELLOW are shown as Turquoise, Purple and Gold, while the word Cyan is
        // given to LIGHT_CYAN further down. Text that names a colour therefore has to be looked up
        // by Color value, not assumed from the constant's name.
        this.colour.Add(Color.CYAN, "Turquoise");
        this.colour.Add(Color.RED, "Red");
        this.colour.Add(Color.MAGENTA, "Purple");
        this.colour.Add(Color.YELLOW, "Gold");
        // Color.WHITE is shown as "Light gray" and Color.LIGHT_GRAY as "White". These are the
        // names the player sees for each terminal colour, and the constant names do not follow them.
        this.colour.Add(Color.WHITE, "Light gray");
        this.colour.Add(Color.GRAY, "Dark gray");
        // The light variants follow the same pattern. LIGHT_MAGENTA is the one shown as Magenta,
        // and LIGHT_GREEN, LIGHT_BLUE, LIGHT_RED and LIGHT_YELLOW become Mint, Teal, Pink and
        // Beige.
        this.colour.Add(Color.LIGHT_CYAN, "Cyan");
        this.colour.Add(Color.LIGHT_GREEN, "Mint");
        this.colour.Add(Color.LIGHT_BLUE, "Teal");
        this.colour.Add(Color.LIGHT_RED, "Pink");
        this.colour.Add(Color.LIGHT_MAGENTA, "Magenta");
        this.colour.Add(Color.LIGHT_YELLOW, "Beige");
        this.colour.Add(Color.LIGHT_GRAY, "White");
        // Sixteen Color values are named above, and TRANSPARENT makes a seventeenth. A lookup for
        // TRANSPARENT therefore finds a name like any visible colour.
        this.colour.Add(Color.TRANSPARENT, "Transparent");

        // tiles
        this.tile.Add(Tile.SPACE, "Space");

        // Tile names are keyed by Tile value. The numbered raw and processed keys line up by
        // number: RAW_5 Chronc ore goes to PROCESSED_5 Chronc bar, and RAW_12 Silitz crystals to
        // PROCESSED_12 Silitz pellets. The database Production pages further down show the same
        // pairing row by row. Each of these places, and the resource table, holds its own copy of
        // the string, so renaming an element means editing all of them.
        this.tile.Add(Tile.RAW_1, "Lithrogen liquid");
        this.tile.Add(Tile.RAW_2, "Calcygen powder");
        this.tile.Add(Tile.RAW_3, "Potanium ore");
        this.tile.Add(Tile.RAW_4, "Ranium ore");
        this.tile.Add(Tile.RAW_5, "Chronc ore");
        this.tile.Add(Tile.RAW_6, "Cobron chunks");
        this.tile.Add(Tile.RAW_7, "Ird ore");
        this.tile.Add(Tile.RAW_8, "Nipper ore");
        this.tile.Add(Tile.RAW_9, "Subalt ore");
        this.tile.Add(Tile.RAW_10, "Gomium ore");
        this.tile.Add(Tile.RAW_11, "Nitygen gas");
        this.tile.Add(Tile.RAW_12, "Silitz crystals");
        this.tile.Add(Tile.RAW_13, "Susnic powder");
        this.tile.Add(Tile.RAW_14, "Letin ore");
        this.tile.Add(Tile.RAW_15, "Oxorine gas");
        this.tile.Add(Tile.RAW_16, "Plasnon");
        // RAW_17 is the only raw key above RAW_16 and has no PROCESSED_17 beside it. It is also
        // the only RAW_ key that the resource table further down does not name.
        this.tile.Add(Tile.RAW_17, "Polluted oxorine gas");
        // PROCESSED_1 to PROCESSED_15 match RAW_1 to RAW_15. RAW_16 Plasnon instead leads to
        // PRODUCT_18 Plasnon canister, as on the database Production page, where the Pl row goes
        // through an extractor straight to a canister.
        this.tile.Add(Tile.PROCESSED_1, "Lithrogen canister");
        this.tile.Add(Tile.PROCESSED_2, "Condensed calcygen");
        this.tile.Add(Tile.PROCESSED_3, "Potanium lattice");
        this.tile.Add(Tile.PROCESSED_4, "Powdered ranium");
        this.tile.Add(Tile.PROCESSED_5, "Chronc bar");
        this.tile.Add(Tile.PROCESSED_6, "Refined cobron");
        this.tile.Add(Tile.PROCESSED_7, "Ird bar");
        this.tile.Add(Tile.PROCESSED_8, "Nipper bar");
        this.tile.Add(Tile.PROCESSED_9, "Subalt bar");
        this.tile.Add(Tile.PROCESSED_10, "Gomium bar");
        this.tile.Add(Tile.PROCESSED_11, "Nitygen canister");
        this.tile.Add(Tile.PROCESSED_12, "Silitz pellets");
        this.tile.Add(Tile.PROCESSED_13, "Refined susnic");
        this.tile.Add(Tile.PROCESSED_14, "Letin bar");
        this.tile.Add(Tile.PROCESSED_15, "Oxorine canister");
        // PRODUCT_1 and PRODUCT_2 are the two compounds on the database Compounds page, Si²Ir and
        // CaCo². PRODUCT_3 is added a few lines later, out of numeric order; the order of Add
        // calls does not matter for lookup by key.
        this.tile.Add(Tile.PRODUCT_1, "Silird chunk");
        this.tile.Add(Tile.PRODUCT_2, "Calron chunk");
        // ORGANIC_TILE and ORGANIC are separate keys with different names, Garden and Organics.
        // Only ORGANIC also appears in the resource table below.
        this.tile.Add(Tile.ORGANIC_TILE, "Garden");
        this.tile.Add(Tile.MATERIAL_TILE, "Wall");
        this.tile.Add(Tile.OFF_WORLD, "Crater edge");
        this.tile.Add(Tile.ORGANIC, "Organics");
        this.tile.Add(Tile.METEOR_MATERIAL, "Meteor");
        this.tile.Add(Tile.PRODUCT_3, "Life forms");

        // ROCK, SOIL, GRASS and TREE name ground cover. GRASS and TREE correspond to the
        // terraformer choices generateGrass and generateTree in the text block further down.
        this.tile.Add(Tile.ROCK, "Rock");
        this.tile.Add(Tile.SOIL, "Soil");
        this.tile.Add(Tile.GRASS, "Grass");
        this.tile.Add(Tile.TREE, "Tree");

        this.tile.Add(Tile.PERMAFROST, "Ice");
        this.tile.Add(Tile.BUILDING_DWELLING, "Dwelling");
        // BUILDING_PETROP_STATION is displayed as Dock, not by anything resembling its constant
        // name.
        this.tile.Add(Tile.BUILDING_PETROP_STATION, "Dock");
        this.tile.Add(Tile.BUILDING_MINE, "Mine");
        this.tile.Add(Tile.BUILDING_EXTRACTOR, "Extractor");
        this.tile.Add(Tile.BUILDING_REFINERY, "Refinery");
        this.tile.Add(Tile.BUILDING_FACTORY, "Factory");
        this.tile.Add(Tile.BUILDING_STORAGE_YARD, "Yard");
        this.tile.Add(Tile.BUILDING_SUNLIGHT_ABSORBER, "Sunlight absorber");
        this.tile.Add(Tile.BUILDING_EXPLOSION_CHAMBER, "Explosion chamber");

        // Every conveyor variant, plain, corner or splitter, maps to the same word Conveyor, so
        // the displayed name never reveals direction or splitting. Each variant is still a
        // distinct Tile value with its own entry; leaving one out would leave that value with no
        // entry at all.
        this.tile.Add(Tile.CONVEYOR, "Conveyor");
        this.tile.Add(Tile.DOWN_LEFT_CONVEYOR, "Conveyor");
        this.tile.Add(Tile.DOWN_SPLITTER_CONVEYOR, "Conveyor");
        this.tile.Add(Tile.DOWN_RIGHT_CONVEYOR, "Conveyor");
        this.tile.Add(Tile.LEFT_SPLITTER_CONVEYOR, "Conveyor");
        this.tile.Add(Tile.RIGHT_SPLITTER_CONVEYOR, "Conveyor");
        this.tile.Add(Tile.UP_LEFT_CONVEYOR, "Conveyor");
        this.tile.Add(Tile.UP_RIGHT_CONVEYOR, "Conveyor");
        // BUILDING_CONTROLLER is the controller that the database Automation page describes.
        // According to that page, a controller sends one resource one way through an adjacent
        // splitter belt and everything else the other way.
        this.tile.Add(Tile.BUILDING_CONTROLLER, "Controller");
        // The occupied dwelling is a separate key from BUILDING_DWELLING. A dwelling's displayed
        // name changes from Dwelling to Occupied dwelling when its Tile value changes.
        this.tile.Add(Tile.BUILDING_DWELLING_OCCUPIED, "Occupied dwelling");
        this.tile.Add(Tile.BUILDING_BIOSPHERE, "Biosphere");
        this.tile.Add(Tile.BUILDING_HOTEL, "Hotel");
        this.tile.Add(Tile.BUILDING_LABORATORY, "Laboratory");
        this.tile.Add(Tile.RESONATING_CRYSTAL, "Resonating crystal");
        this.tile.Add(Tile.BUILDING_FUEL_PUMP, "Fuel pump");

        // PRODUCT_4 to PRODUCT_17 are the fourteen factory outputs on the database Production
        // pages, one for each processed resource that has a factory step. For example,
        // PROCESSED_14 Letin bar becomes PRODUCT_17 Soft metal. PRODUCT_19 and PRODUCT_20 are made
        // from the compounds PRODUCT_1 and PRODUCT_2 instead.
        this.tile.Add(Tile.PRODUCT_4, "Juice");
        this.tile.Add(Tile.PRODUCT_5, "Fluff");
        this.tile.Add(Tile.PRODUCT_6, "Hard metal");
        this.tile.Add(Tile.PRODUCT_7, "Enriched ranium");
        this.tile.Add(Tile.PRODUCT_8, "Metal");
        this.tile.Add(Tile.PRODUCT_9, "Crayons");
        this.tile.Add(Tile.PRODUCT_10, "Metal plating");
        this.tile.Add(Tile.PRODUCT_11, "Conductor");
        this.tile.Add(Tile.PRODUCT_12, "Sunlight cup");
        this.tile.Add(Tile.PRODUCT_13, "Valuables");
        this.tile.Add(Tile.PRODUCT_14, "Fuel");
        this.tile.Add(Tile.PRODUCT_15, "Glass");
        this.tile.Add(Tile.PRODUCT_16, "Poison");
        this.tile.Add(Tile.PRODUCT_17, "Soft metal");
        this.tile.Add(Tile.PRODUCT_18, "Plasnon canister");
        this.tile.Add(Tile.PRODUCT_19, "Transparent plating");
        this.tile.Add(Tile.PRODUCT_20, "Hard plating");

        // There are seven connected monorail levels and three connected road levels. This matches
        // the database Supply page, where an occupied dwelling gives 7☺ to adjacent monorail or 3☺
        // to adjacent road, and workers lose 1☺ per tile travelled. The top entries,
        // MONORAIL_WITH_THOUGHT_7 and ROAD_WITH_THOUGHT_3, equal what a dwelling gives out by that
        // page.
        this.tile.Add(Tile.MONORAIL, "Monorail");
        this.tile.Add(Tile.MONORAIL_WITH_THOUGHT_1, "Connected monorail (1☺)");
        this.tile.Add(Tile.MONORAIL_WITH_THOUGHT_2, "Connected monorail (2☺)");
        this.tile.Add(Tile.MONORAIL_WITH_THOUGHT_3, "Connected monorail (3☺)");
        this.tile.Add(Tile.MONORAIL_WITH_THOUGHT_4, "Connected monorail (4☺)");
        this.tile.Add(Tile.MONORAIL_WITH_THOUGHT_5, "Connected monorail (5☺)");
        this.tile.Add(Tile.MONORAIL_WITH_THOUGHT_6, "Connected monorail (6☺)");
        this.tile.Add(Tile.MONORAIL_WITH_THOUGHT_7, "Connected monorail (7☺)");
        this.tile.Add(Tile.ROAD, "Road");
        this.tile.Add(Tile.ROAD_WITH_THOUGHT_1, "Connected road (1☺)");
        this.tile.Add(Tile.ROAD_WITH_THOUGHT_2, "Connected road (2☺)");
        this.tile.Add(Tile.ROAD_WITH_THOUGHT_3, "Connected road (3☺)");
        // The illuminated conduit levels run from 100p to 700p in steps of 100. This fits the
        // database Supply page: a sunlight absorber gives 400p, an explosion chamber 700p, and
        // power falls 100p per conduit tile. By those figures the 500p to 700p levels exceed an
        // absorber's output. Also, 400p less 100p for each of two tiles leaves 200p, which the
        // Power requirements page lists as enough for a mine or factory but short of a refinery's
        // 400p.
        this.tile.Add(Tile.CONDUIT, "Conduit");
        this.tile.Add(Tile.CONDUIT_100, "Illuminated conduit (100p)");
        this.tile.Add(Tile.CONDUIT_200, "Illuminated conduit (200p)");
        this.tile.Add(Tile.CONDUIT_300, "Illuminated conduit (300p)");
        this.tile.Add(Tile.CONDUIT_400, "Illuminated conduit (400p)");
        this.tile.Add(Tile.CONDUIT_500, "Illuminated conduit (500p)");
        this.tile.Add(Tile.CONDUIT_600, "Illuminated conduit (600p)");
        this.tile.Add(Tile.CONDUIT_700, "Illuminated conduit (700p)");
        // TYTOPOP and its hive are the creatures the database Dangers page warns about, with walls
        // as the remedy it gives. The hive is displayed simply as Hive.
        this.tile.Add(Tile.TYTOPOP, "Tytopop");
        this.tile.Add(Tile.TYTOPOP_HIVE, "Hive");

        // The five superstructures here each have a layout page in pirateDatabase at the end of
        // the constructor: particle accelerator, terraformer, ship factory, verse portal and
        // energy funnel.
        this.tile.Add(Tile.BUILDING_VERSE_PORTAL, "Verse portal");
        this.tile.Add(Tile.BUILDING_PARTICLE_ACCELERATOR, "Particle accelerator");
        this.tile.Add(Tile.BUILDING_SHIP_FACTORY, "Ship factory");
        this.tile.Add(Tile.BUILDING_TERRAFORMER, "Terraformer");
        this.tile.Add(Tile.BUILDING_ENERGY_FUNNEL, "Energy funnel");
        // BUILDING_ENERGY_FUNNEL_CHARGED is a different Tile key from BUILDING_ENERGY_FUNNEL, so
        // both lines can be added even though they carry the same text.
        this.tile.Add(Tile.BUILDING_ENERGY_FUNNEL_CHARGED, "Energy funnel");

        // Collectible names carry their own article or title, as in A fossil or The pirate's flag.
        // Text that shows them needs no article of its own. collectedCollectible further down ends
        // in a space, leaving room for a name.
        this.tile.Add(Tile.URCHIN, "A purple sea urchin");
        this.tile.Add(Tile.SOCKS, "A matching pair of socks");
        this.tile.Add(Tile.GOLDEN_RECORD, "A golden record");
        this.tile.Add(Tile.SHIP, "A toy spaceship");
        this.tile.Add(Tile.RELIC, "A subterranean relic");
        this.tile.Add(Tile.CODEPAGE_437, "Codepage 437");
        this.tile.Add(Tile.SCROLLS, "The scrolls of Vectron");
        this.tile.Add(Tile.BEANDOG, "Beandog");
        this.tile.Add(Tile.FOSSIL, "A fossil");
        // LITTER is displayed as a plastic can harness, and its generation message further down is
        // keyed generationNoTrash rather than after the tile name.
        this.tile.Add(Tile.LITTER, "A plastic can harness");
        this.tile.Add(Tile.BLADE, "A blade");
        this.tile.Add(Tile.ROBUDDY, "Ro-Buddy");
        this.tile.Add(Tile.FOOTPRINT, "A footprint");
        this.tile.Add(Tile.PIRATE_FLAG, "The pirate's flag");
        this.tile.Add(Tile.ANY_GROUND_TILE, "Any ground");
        this.tile.Add(Tile.ANY_AIR_TILE, "Any air");

        // resources
        this.resource.Add(Tile.RAW_1, "Lithrogen liquid");
        // The resource table repeats, as separate literals, the tile names of RAW_1 to RAW_16,
        // PROCESSED_1 to PROCESSED_15, PRODUCT_1 to PRODUCT_20, ORGANIC and METEOR_MATERIAL. That
        // makes 53 entries and nothing else: no buildings, terrain or collectibles. A rename has
        // to be made both here and in the tile block, or the two tables will disagree.
        this.resource.Add(Tile.RAW_2, "Calcygen powder");
        this.resource.Add(Tile.RAW_3, "Potanium ore");
        this.resource.Add(Tile.RAW_4, "Ranium ore");
        this.resource.Add(Tile.RAW_5, "Chronc ore");
        this.resource.Add(Tile.RAW_6, "Cobron chunks");
        this.resource.Add(Tile.RAW_7, "Ird ore");
        this.resource.Add(Tile.RAW_8, "Nipper ore");
        this.resource.Add(Tile.RAW_9, "Subalt ore");
        this.resource.Add(Tile.RAW_10, "Gomium ore");
        this.resource.Add(Tile.RAW_11, "Nitygen gas");
        this.resource.Add(Tile.RAW_12, "Silitz crystals");
        this.resource.Add(Tile.RAW_13, "Susnic powder");
        this.resource.Add(Tile.RAW_14, "Letin ore");
        this.resource.Add(Tile.RAW_15, "Oxorine gas");
        this.resource.Add(Tile.RAW_16, "Plasnon");
        this.resource.Add(Tile.PROCESSED_1, "Lithrogen canister");
        this.resource.Add(Tile.PROCESSED_2, "Condensed calcygen");
        this.resource.Add(Tile.PROCESSED_3, "Potanium lattice");
        this.resource.Add(Tile.PROCESSED_4, "Powdered ranium");
        this.resource.Add(Tile.PROCESSED_5, "Chronc bar");
        this.resource.Add(Tile.PROCESSED_6, "Refined cobron");
        this.resource.Add(Tile.PROCESSED_7, "Ird bar");
        this.resource.Add(Tile.PROCESSED_8, "Nipper bar");
        this.resource.Add(Tile.PROCESSED_9, "Subalt bar");
        this.resource.Add(Tile.PROCESSED_10, "Gomium bar");
        this.resource.Add(Tile.PROCESSED_11, "Nitygen canister");
        this.resource.Add(Tile.PROCESSED_12, "Silitz pellets");
        this.resource.Add(Tile.PROCESSED_13, "Refined susnic");
        this.resource.Add(Tile.PROCESSED_14, "Letin bar");
        this.resource.Add(Tile.PROCESSED_15, "Oxorine canister");
        this.resource.Add(Tile.PRODUCT_1, "Silird chunk");
        this.resource.Add(Tile.PRODUCT_2, "Calron chunk");
        // ORGANIC, PRODUCT_3 and METEOR_MATERIAL sit between the compounds and the factory
        // products here, in a different order from the tile block. Keyed lookup does not depend on
        // that order.
        this.resource.Add(Tile.ORGANIC, "Organics");
        this.resource.Add(Tile.PRODUCT_3, "Life forms");
        this.resource.Add(Tile.METEOR_MATERIAL, "Meteor");
        this.resource.Add(Tile.PRODUCT_4, "Juice");
        this.resource.Add(Tile.PRODUCT_5, "Fluff");
        this.resource.Add(Tile.PRODUCT_6, "Hard metal");
        this.resource.Add(Tile.PRODUCT_7, "Enriched ranium");
        this.resource.Add(Tile.PRODUCT_8, "Metal");
        this.resource.Add(Tile.PRODUCT_9, "Crayons");
        this.resource.Add(Tile.PRODUCT_10, "Metal plating");
        this.resource.Add(Tile.PRODUCT_11, "Conductor");
        this.resource.Add(Tile.PRODUCT_12, "Sunlight cup");
        this.resource.Add(Tile.PRODUCT_13, "Valuables");
        // The petroop messages further down pass PRODUCT_14 to GetResourceName, and the
        // storage-upgrade messages pass PRODUCT_20, added at the end of this block. Both entries
        // are in place before those calls run during construction; moving this block below them
        // would change what those calls see.
        this.resource.Add(Tile.PRODUCT_14, "Fuel");
        this.resource.Add(Tile.PRODUCT_15, "Glass");
        this.resource.Add(Tile.PRODUCT_16, "Poison");
        this.resource.Add(Tile.PRODUCT_17, "Soft metal");
        this.resource.Add(Tile.PRODUCT_18, "Plasnon canister");
        this.resource.Add(Tile.PRODUCT_19, "Transparent plating");
        this.resource.Add(Tile.PRODUCT_20, "Hard plating");

        // centres
        this.centre.Add(Centre.BLACK_HOLE, "Black hole");
        // Centre names are keyed by Centre value. The sixteen single types come first, then the
        // binaries. The database Systems page lists the same single types grouped under map
        // symbols, so a new type may also need a line there.
        this.centre.Add(Centre.WHITE_HOLE, "White hole");
        this.centre.Add(Centre.WORM_HOLE, "Worm hole");
        this.centre.Add(Centre.NEUTRON_STAR, "Neutron star");
        this.centre.Add(Centre.PULSAR, "Pulsar");
        this.centre.Add(Centre.MAGNETAR, "Magnetar");
        this.centre.Add(Centre.NEBULA, "Nebula");
        this.centre.Add(Centre.BLACK_DWARF, "Black dwarf");
        this.centre.Add(Centre.BROWN_DWARF, "Brown dwarf");
        this.centre.Add(Centre.RED_DWARF, "Red dwarf");
        this.centre.Add(Centre.WHITE_DWARF, "White dwarf");
        this.centre.Add(Centre.YELLOW_MAIN_SEQUENCE, "Yellow main sequence");
        this.centre.Add(Centre.RED_MAIN_SEQUENCE, "Red main sequence");
        this.centre.Add(Centre.BLUE_MAIN_SEQUENCE, "Blue main sequence");
        this.centre.Add(Centre.RED_GIANT, "Red giant");
        this.centre.Add(Centre.BLUE_GIANT, "Blue giant");

        // The binary keys name each unordered pair once, with a same-type binary heading each
        // group. The type that comes earlier in this sequence is always named first: black hole,
        // black dwarf, brown dwarf, red dwarf, white dwarf, then yellow, red and blue main
        // sequence. Eight types give 8 + 7 + 6 + 5 + 4 + 3 + 2 + 1 = 36 binary entries, and a
        // ninth type would need nine more.
        this.centre.Add(Centre.BLACK_HOLE_BINARY, "Black hole binary");
        this.centre.Add(Centre.BLACK_HOLE_BLACK_DWARF_BINARY, "Black hole & black dwarf binary");
        this.centre.Add(Centre.BLACK_HOLE_BROWN_DWARF_BINARY, "Black hole & brown dwarf binary");
        this.centre.Add(Centre.BLACK_HOLE_RED_DWARF_BINARY, "Black hole & red dwarf binary");
        this.centre.Add(
            Centre.BLACK_HOLE_WHITE_DWARF_BINARY,
            "Black hole & white dwarf binary");
        this.centre.Add(
            Centre.BLACK_HOLE_YELLOW_MAIN_SEQUENCE_BINARY,
            "Black hole & yellow main sequence binary");
        this.centre.Add(
            Centre.BLACK_HOLE_RED_MAIN_SEQUENCE_BINARY,
            "Black hole & red main sequence binary");
        this.centre.Add(
            Centre.BLACK_HOLE_BLUE_MAIN_SEQUENCE_BINARY,
            "Black hole & blue main sequence binary");
        // The black dwarf group starts with its own binary and skips black hole, which the group
        // above already pairs with it. That leaves seven entries.
        this.centre.Add(Centre.BLACK_DWARF_BINARY, "Black dwarf binary");
        this.centre.Add(Centre.BLACK_DWARF_BROWN_DWARF_BINARY, "Black dwarf & brown dwarf binary");
        this.centre.Add(Centre.BLACK_DWARF_RED_DWARF_BINARY, "Black dwarf & red dwarf binary");
        this.centre.Add(Centre.BLACK_DWARF_WHITE_DWARF_BINARY, "Black dwarf & white dwarf binary");
        this.centre.Add(
            Centre.BLACK_DWARF_YELLOW_MAIN_SEQUENCE_BINARY,
            "Black dwarf & yellow main sequence binary");
        this.centre.Add(Centre.BLACK_DWARF_RED_MAIN_SEQUENCE_BINARY, "Black dwarf & red main sequence binary");
        this.centre.Add(
            Centre.BLACK_DWARF_BLUE_MAIN_SEQUENCE_BINARY,
            "Black dwarf & blue main sequence binary");
        // Brown dwarf has six entries: its own binary and one for each of the five later types.
        this.centre.Add(Centre.BROWN_DWARF_BINARY, "Brown dwarf binary");
        this.centre.Add(Centre.BROWN_DWARF_RED_DWARF_BINARY, "Brown dwarf & red dwarf binary");
        this.centre.Add(Centre.BROWN_DWARF_WHITE_DWARF_BINARY, "Brown dwarf & white dwarf binary");
        this.centre.Add(
            Centre.BROWN_DWARF_YELLOW_MAIN_SEQUENCE_BINARY,
            "Brown dwarf & yellow main sequence binary");
        this.centre.Add(Centre.BROWN_DWARF_RED_MAIN_SEQUENCE_BINARY, "Brown dwarf & red main sequence binary");
        this.centre.Add(
            Centre.BROWN_DWARF_BLUE_MAIN_SEQUENCE_BINARY,
            "Brown dwarf & blue main sequence binary");
        // Red dwarf has five entries. The groups below shrink by one each: white dwarf has four,
        // yellow main sequence three, red main sequence two.
        this.centre.Add(Centre.RED_DWARF_BINARY, "Red dwarf binary");
        this.centre.Add(Centre.RED_DWARF_WHITE_DWARF_BINARY, "Red dwarf & white dwarf binary");
        this.centre.Add(Centre.RED_DWARF_YELLOW_MAIN_SEQUENCE_BINARY, "Red dwarf & yellow main sequence binary");
        this.centre.Add(Centre.RED_DWARF_RED_MAIN_SEQUENCE_BINARY, "Red dwarf & red main sequence binary");
        this.centre.Add(Centre.RED_DWARF_BLUE_MAIN_SEQUENCE_BINARY, "Red dwarf & blue main sequence binary");
        this.centre.Add(Centre.WHITE_DWARF_BINARY, "White dwarf binary");
        this.centre.Add(
            Centre.WHITE_DWARF_YELLOW_MAIN_SEQUENCE_BINARY,
            "White dwarf & yellow main sequence binary");
        this.centre.Add(
            Centre.WHITE_DWARF_RED_MAIN_SEQUENCE_BINARY,
            "White dwarf & red main sequence binary");
        this.centre.Add(
            Centre.WHITE_DWARF_BLUE_MAIN_SEQUENCE_BINARY,
            "White dwarf & blue main sequence binary");
        this.centre.Add(Centre.YELLOW_MAIN_SEQUENCE_BINARY, "Yellow main sequence binary");
        this.centre.Add(
            Centre.YELLOW_MAIN_SEQUENCE_RED_MAIN_SEQUENCE_BINARY,
            "Yellow main sequence & red main sequence binary");
        this.centre.Add(
            Centre.YELLOW_MAIN_SEQUENCE_BLUE_MAIN_SEQUENCE_BINARY,
            "Yellow main sequence & blue main sequence binary");
        this.centre.Add(Centre.RED_MAIN_SEQUENCE_BINARY, "Red main sequence binary");
        this.centre.Add(
            Centre.RED_MAIN_SEQUENCE_BLUE_MAIN_SEQUENCE_BINARY,
            "Red main sequence & blue main sequence binary");
        // BLUE_MAIN_SEQUENCE_BINARY closes the list as the last type's only pair, bringing the
        // centre collection to 16 single and 36 binary entries.
        this.centre.Add(Centre.BLUE_MAIN_SEQUENCE_BINARY, "Blue main sequence binary");

        // text/speech
        this.text.Add("newGame", "New game");
        this.text.Add("regenerate", "Regenerate cosmos");
        this.text.Add("play", "Play");
        this.text.Add("credits", "Credits");
        this.text.Add("options", "Options");

        // Option screen labels sit together here with the values they can show: on and off for
        // toggles, and language names keyed by en-gb and en-us.
        this.text.Add("optionsSelect", "Select with ↑↓ change value with ←→");
        this.text.Add("language", "Language");
        this.text.Add("autosave", "Auto-save");
        this.text.Add("obfuscateSave", "Obfuscate saved player data");
        this.text.Add("transitionCinematics", "Transition cinematics");
        this.text.Add("interfaceBeep", "Interface beep");
        this.text.Add("linuxWindowRefresh", "Automatic terminal refresh");
        this.text.Add("neutralInterfaceColour", "Neutral interface colour");
        this.text.Add("actionInterfaceColour", "Action interface colour");
        this.text.Add("sampleText", "Sample text");

        this.text.Add("on", "On");
        this.text.Add("off", "Off");
        // Language names are keyed by lower-case culture-style codes. This US table names both the
        // UK and the US choice, so either option can be labelled in this language.
        this.text.Add("en-gb", "English (UK)");
        this.text.Add("en-us", "English (US)");

        // credits3 to credits11 continue the numbering from credits1 and credits2 near the top, so
        // keys credits1 through credits11 all exist with no gap.
        this.text.Add("credits3", "Programming and artwork by Wren Halloway");
        this.text.Add("credits4", "Intro music by Quillfen/Nettle Yard");
        this.text.Add("credits5", "In-game music by 12tidemark");
        this.text.Add("credits6", "Thanks to those who support Startron on TIG forums");
        this.text.Add("credits7", "Special thanks to:");
        this.text.Add("credits8", "'Mossbrook', 'kvtrail', 'Pelwick' & 'Dunharrow'");
        this.text.Add("credits9", "Made possible with:");
        this.text.Add("credits10", ".NET Core, NCursesW, Visual Studio & C#");
        this.text.Add("credits11", "☺");
        this.text.Add("squishedHelp1", "Your game window has been squished vertically so it fits better ☺");
        this.text.Add("squishedHelp2", "Optimum resolution is 1280x1024 or greater");

        this.text.Add("missingFile", "Missing or corrupt cosmos file");

        this.text.Add("generating", "Generating cosmos");
        this.text.Add("saving", "Saving");

        this.text.Add("invalid", "Invalid entity");
        this.text.Add("rocks", "Rocks");
        // materialName1 to materialName4 are numbered from 1 to 4 with no gap, each a single word.
        // minor sits beside them as a separate key.
        this.text.Add("materialName1", "Debris");
        this.text.Add("materialName2", "Materials");
        this.text.Add("materialName3", "Junk");
        this.text.Add("materialName4", "Scrap");
        this.text.Add("minor", "Minor");

        this.text.Add("unknownEntity", "Unidentified entity");
        this.text.Add("nameStation", "Station");
        this.text.Add("namePlatform", "Platform");
        this.text.Add("nameOutpost", "Outpost");
        this.text.Add("nameBase", "Base");
        this.text.Add("nameArray", "Array");
        this.text.Add("nameConstruct", "Construct");

        // Every readout line after the title starts with a space and ends with <br/>, so a count
        // can be put in front. For example, 12 followed by generationReadoutSystems gives 12
        // systems<br/>. The title ends with <br/> as well, so appending these one after another
        // keeps one item per line.
        this.text.Add("generationReadoutTitle", "Cosmos generated with:<br/>");
        this.text.Add("generationReadoutSystems", " systems<br/>");
        this.text.Add("generationReadoutWormholes", " wormholes<br/>");
        this.text.Add("generationReadoutRockyPlanets", " rocky planets<br/>");
        this.text.Add("generationReadoutGasPlanets", " gas planets<br/>");
        this.text.Add("generationReadoutMoons", " moons<br/>");
        this.text.Add("generationReadoutAsteroids", " asteroid fields<br/>");
        this.text.Add("generationReadoutDebris", " chunks of debris<br/>");
        this.text.Add("generationReadoutSpaceStations", " space stations<br/>");
        this.text.Add("generationReadoutShips", " other ships<br/>");
        // The twelve generationNo messages each end in <br/> like the readout lines above. There
        // is one per collectible tile apart from the golden record and the pirate's flag, which
        // have none here.
        this.text.Add("generationNoUrchin", "No collectible urchin though :(<br/>");
        this.text.Add("generationNoSocks", "No collectible pair of socks though :(<br/>");
        this.text.Add("generationNoShip", "No collectible toy ship though :(<br/>");
        this.text.Add("generationNoRelic", "No collectible floating relic though :(<br/>");
        this.text.Add("generationNo437", "No collectible codepage 437 though :(<br/>");
        this.text.Add("generationNoScrolls", "No collectible scrolls of Vectron though :(<br/>");
        this.text.Add("generationNoBeandog", "No beandogs though :(<br/>");
        this.text.Add("generationNoFossil", "No collectible fossil though :(<br/>");
        this.text.Add("generationNoTrash", "No trash to clean up though :(<br/>");
        this.text.Add("generationNoBlade", "No pointless McGuffin blade though :(<br/>");
        this.text.Add("generationNoRobuddy", "No collectible robuddy though :(<br/>");
        this.text.Add("generationNoFootprint", "No collectible footprint to find though :(<br/>");

        // system, nebula and wormHole are stored in lower case, unlike most labels in this table,
        // so any capitalising has to be done where they are used.
        this.text.Add("system", "system");
        this.text.Add("nebula", "nebula");
        this.text.Add("wormHole", "worm hole");

        this.text.Add("zoomIn", "Zoom in");
        this.text.Add("zoomOut", "Zoom out");
        this.text.Add("music", "Toggle music");
        this.text.Add("quit", "Quit");
        this.text.Add("bridge", "Bridge");
        this.text.Add("readyroom", "Ready room");
        this.text.Add("cargoBay", "Cargo bay");
        this.text.Add("engineering", "Engineering");
        this.text.Add("overview", "Overview");
        // The log label holds the backtick character itself in parentheses. The text does not
        // follow any key binding; it shows that character as written.
        this.text.Add("log", "Log (`)");
        this.text.Add("transmissions", "Transmissions");
        this.text.Add("noTransmissions", "No transmissions received");
        this.text.Add("scrollTransmissions", "Ctrl+↑ / Ctrl+↓ to browse");
        this.text.Add("incomingTransmission", "Incoming transmission");
        // incomingTransmissionBlank holds only spaces, as the blank counterpart of the
        // incomingTransmission label just above it.
        this.text.Add("incomingTransmissionBlank", "                     ");
        this.text.Add("captainsLog", "Captain's log");
        this.text.Add("wormHoleTravel", "Use worm hole");
        this.text.Add("autosaving", "Auto-saving");
        this.text.Add("pan", "Pan with ↑←↓→");
        this.text.Add("flag", "Flag system");

        this.text.Add("select", "Select with ↑↓");
        this.text.Add("goToEntity", "Go to body");
        // science, tourism and production end in a colon and a space, so a value can be appended
        // straight after, giving text like Science: followed by a number.
        this.text.Add("science", "Science: ");
        this.text.Add("tourism", "Tourism: ");
        this.text.Add("production", "Production: ");
        this.text.Add("flip", "Flip sides");

        // beamUp and beamDown share identical text. Their keys stay distinct, so either can be
        // reworded without touching the other.
        this.text.Add("beamUp", "Beam (space)");
        this.text.Add("beamDown", "Beam (space)");
        this.text.Add("deconstruct", "Deconstruct");
        this.text.Add("collect", "Collect all");
        this.text.Add("mine", "Mine");
        this.text.Add("mining", "Mining");
        this.text.Add("dock", "Dock");
        this.text.Add("refuel", "Refuel (space)");

        this.text.Add("buildMenu", "Build menu");
        this.text.Add("buildMenuInstructions", "Ctrl+↑ / Ctrl+↓");
        // Build ends with a space so a tile name can follow directly, as in Build Mine.
        // aboveGround and onGround likewise end with a colon and a space.
        this.text.Add("build", "Build ");
        this.text.Add("buildInstructions", "Space/Enter to build");
        this.text.Add("aboveGround", "Above ground: ");
        this.text.Add("onGround", "On ground: ");

        this.text.Add("actionStations", "Action stations");
        this.text.Add("generalStats", "General stats");
        this.text.Add("crew", "Crew roster");
        this.text.Add("inSystem", "System");
        // targetEntity and inEntity are shown as Heading and Orbitting. Lookups use the keys, not
        // these words, so the display text can change freely.
        this.text.Add("targetEntity", "Heading");
        this.text.Add("inEntity", "Orbitting");
        this.text.Add("overTile", "Local area");

        this.text.Add("chits", "Chits");

        this.text.Add("shieldsUp", "Shields up");
        this.text.Add("shieldsDown", "Shields down");

        // Action entries start with a dash. Those ending in a space leave room for a target name:
        // hail, scan, beamIn, beamOut, grab, fireFutons and zap. jam, shields, ram, backAway,
        // evasiveManeuvers and destruct are complete sentences on their own.
        this.text.Add("hail", "-Hail ");
        this.text.Add("jam", "-Jam all frequencies");
        this.text.Add("shields", "-Toggle shields");
        this.text.Add("scan", "-Scan ");
        this.text.Add("beamIn", "-Beam in from ");
        this.text.Add("beamOut", "-Beam out to ");
        this.text.Add("grab", "-Grab ");
        this.text.Add("ram", "-Prepare for ramming speed");
        this.text.Add("backAway", "-Back away slowly");
        this.text.Add("evasiveManeuvers", "-Evasive maneuvers");
        this.text.Add("fireFutons", "-Fire futons at ");
        this.text.Add("zap", "-Zap ");
        this.text.Add("destruct", "-Emergency destruction system");

        this.text.Add("destructTitle", "DANGER");
        this.text.Add("destructDisclaimer", "EMERGENCY DESTRUCTION SYSTEM");
        this.text.Add("destructProcedure1", "SELF DESTRUCT PROCEDURE:");
        this.text.Add("destructProcedure2", "TYPE 'DEAD'");
        // 30.ToString() is evaluated once, here in the constructor, so the stored sentence ends T
        // MINUS 30 SECONDS. The number is written in this line and not read from anywhere. A
        // countdown of a different length elsewhere would not change this text.
        this.text.Add(
            "destructProcedure3",
            "ON ACTIVATION SHIP WILL DETONATE IN T MINUS " + 30.ToString() + " SECONDS");

        this.text.Add("destructAbort", "ABORT DESTRUCTION SEQUENCE");

        this.text.Add("shelfSelect", "Browse with ←→");

        this.text.Add("noCollectible", "Nothing");
        this.text.Add("dust", "Dust");
        this.text.Add("cobweb", "Cobweb");

        this.text.Add("repair", "Repair");
        this.text.Add("addons", "Addons");
        this.text.Add("noAddon", "No addon");
        this.text.Add("grabberAddon", "Exterior manipulator");
        this.text.Add("wormHoleAddon", "Integrity field emitter");
        this.text.Add("pinkThrusters", "Pink thruster trails");
        this.text.Add("mintThrusters", "Mint thruster trails");
        this.text.Add("cyanThrusters", "Cyan thruster trails");
        this.text.Add("zoomDriveAddon", "Zoom drive");
        // The key radiationNeutraliserAddon keeps UK spelling while this US text reads
        // neutralizer. Lookups go by the key, so the key has to stay as it is even though the
        // wording differs.
        this.text.Add("radiationNeutraliserAddon", "Radiation disruption neutralizer");
        this.text.Add("damage", "Damage");
        this.text.Add("noDamage", "No damage");
        this.text.Add("cosmosDriveDamage", "Cosmos drive");
        this.text.Add("systemDriveDamage", "System drive");
        this.text.Add("communicationsDamage", "Communications array");
        this.text.Add("telepopperDamage", "Telepopper relay");
        // repairCost ends in a colon; the cost itself is not part of the string.
        this.text.Add("repairCost", "Cost to repair:");

        this.text.Add("petroop", "Petroop");
        this.text.Add("convertFuel", "Convert fuel to petroop");
        // convertFuel and upgradePetroop are the labels whose requirements and results are spelled
        // out by the fuelConvert and petroopUpgrade messages further down.
        this.text.Add("upgradePetroop", "Upgrade petroop storage");

        this.text.Add("noCargo", "No cargo");
        this.text.Add("leave", "Leave");

        this.text.Add("fine", "Fine");

        this.text.Add("scrapShop", "Bob's Scrapyard");
        // bar0 to bar5 are six names numbered from zero with no gap, so a number used to build one
        // of these keys has to stay within 0 to 5.
        this.text.Add("bar0", "Lepton's Bar");
        this.text.Add("bar1", "Planck's Bar");
        this.text.Add("bar2", "BARyon");
        this.text.Add("bar3", "Kelvin's Bar");
        this.text.Add("bar4", "Gluon's Bar");
        this.text.Add("bar5", "Space Bar");
        this.text.Add("rockBlaster", "Rock Blaster");
        this.text.Add("mazeBase", "Maze Base");
        this.text.Add("talk", "Talk to patrons");
        this.text.Add("playSpacejack", "Play Spacejack");
        this.text.Add("work", "Work");
        this.text.Add("spacejack", "Spacejack");
        this.text.Add("randomPatron", "Random patron at the bar");

        this.text.Add("partsShop", "Parts shop");
        this.text.Add("addonsShop", "Addons shop");

        this.text.Add("database", "Cosmic database");
        this.text.Add("pirateHideout", "Pirate hideout");
        this.text.Add("bank", "Bank");
        this.text.Add("administration", "Administration");

        // yourBank and inBank are separate keys with identical text, so either can change alone.
        this.text.Add("you", "On you");
        this.text.Add("yourBank", "In bank");
        this.text.Add("inBank", "In bank");
        this.text.Add("buy", "Buy");
        this.text.Add("sell", "Sell");
        this.text.Add("increase", "Increase");
        this.text.Add("decrease", "Decrease");
        this.text.Add("withdraw", "Withdraw");
        this.text.Add("deposit", "Deposit");
        this.text.Add("buyHelp", "Buy with enter");
        this.text.Add("sellHelp", "Sell with backspace");
        // page and of carry their own spaces, so Page, then 3, then of, then 15 reads Page 3 of 15
        // with no separators added.
        this.text.Add("page", "Page ");
        this.text.Add("of", " of ");
        this.text.Add("alreadyPurchased", "This addon has already been installed");
        this.text.Add("walk", "Walk with ↑↓");

        // fine1 ends with the ¢ sign so an amount can follow directly. fine2 and fine3 bracket a
        // name with a space on each inner side: You're not flying away from, a station name, then
        // until it's paid.
        this.text.Add("fine1", "Your activities have incurred a fine of: ¢");
        this.text.Add("fine2", "You're not flying away from ");
        this.text.Add("fine3", " until it's paid");
        this.text.Add("pay", "Pay fine");

        this.text.Add("scienceDelegate", "A scientist is requesting assistance");
        this.text.Add("tourismDelegate", "A casino owner needs a favour");
        this.text.Add("productionDelegate", "A business-friend wants help");
        this.text.Add("handIn", "Hand in");
        // gained ends in ¢ like fine1, so a reward amount can be appended straight after it.
        this.text.Add("gained", "You are rewarded: ¢");

        // None of these literals has a $ prefix, so {amount}, {resource} and {reward} stay in the
        // stored text as plain characters, markers for later replacement. Renaming a marker here
        // would stop any replacement that looks for the old name.
        this.text.Add("workScience", "The labs aboard require {amount}x {resource}<br/>and will be happy to pay ¢{reward} upon receipt");
        this.text.Add("workTourism", "We need {amount}x {resource}<br/>to satisfy the gambling demands of our customers.<br/>In exchange, your cut will be ¢{reward}");
        this.text.Add("workProduction", "A shipment of {amount}x {resource}<br/>has been requested nearby<br/>You will be reimbursed ¢{reward}<br/>for your assistance");

        // built starts with a space so it can follow a name, as in Mine built. received and
        // collectedCollectible end with one so a name can follow them.
        this.text.Add("built", " built");
        this.text.Add("received", "Received ");
        this.text.Add("collectedCollectible", "You found ");
        this.text.Add("receivedLoot", "Received a collection of resources");
        this.text.Add("collected", "Beamed all resources from storage yards to cargo bay");
        this.text.Add("noYard", "No storage yards found on surface");
        this.text.Add("buildWarningInvalid", "Cannot build this here");
        this.text.Add("buildWarningInsufficient", "Not enough resources to build this");
        this.text.Add("buildWarningNotClear", "Unstable building conditions");
        this.text.Add("noFunds", "You do not have sufficient chits for that");
        this.text.Add("notAvailable", "That is not available for purchase");
        this.text.Add("fullInventory", "Inventory full");
        this.text.Add("noBeamSite", "Beam down site is blocked");
        this.text.Add("nothingToBeam", "Nothing to beam down");
        // wormHoled1 and wormHoled2 bracket a system name: Worm holed to the, a name, then system.
        this.text.Add("wormHoled1", "Worm holed to the ");
        this.text.Add("wormHoled2", " system");
        this.text.Add("wormHoledFail", "This worm hole does not appear to have an exit");
        this.text.Add("collectibleWarning", "Something seems to be blocking us");
        this.text.Add("crewFull", "Cannot add any more crew");
        this.text.Add("oldCosmos", "This cosmos has been loaded from a previous version");
        // The four damage messages share one ending that points to engineering. The repair and
        // damage labels above name the same four parts: cosmos drive, system drive, communications
        // array and telepopper relay.
        this.text.Add("damagedCosmosDrive", "Your cosmos drive has worn out from use - head to engineering to repair it");
        this.text.Add("damagedSystemDrive", "Your system drive has worn out from use - head to engineering to repair it");
        this.text.Add("damagedCommunications", "Your communications array has worn out from use - head to engineering to repair it");
        this.text.Add("damagedTelepopper", "Your telepopper relay has worn out from use - head to engineering to repair it");
        this.text.Add("telepopperMiningDoubled", "Surface operation time doubled due to manual resource transfer (telepopper relay damaged)");
        this.text.Add("nothingToHail", "There is nothing to hail");
        this.text.Add("hailedTransmission", "There is an incoming transmission for you Captain");
        this.text.Add("noResponse", "No response");
        this.text.Add("nothingToScan", "Scanners show nothing in our vicinity");
        // Longer scanner messages split into two display lines at the <br/> marker instead of
        // relying on a newline character.
        this.text.Add("scanRocks", "Scanners are picking up a collection of medium to large<br/>asteroids in the vicinity");
        this.text.Add("scanMoon", "Scanners are picking up various minerals on the surface<br/>of the nearby moon sized world");
        this.text.Add("scanPlanet", "Scanners are picking up various minerals and possible<br/>life forms on the surface of the nearby world");
        this.text.Add("scanGasGiant", "Scanners are picking up a collection of medium to large<br/>land masses within the nearby gas giant");
        this.text.Add("scanMaterial", "Scanners indicate this object to be of unknown origin but<br/>containing various precious materials");
        this.text.Add("scanShip", "Scanners indicate another ship in the vicinity with<br/>unknown intent and allegiance");
        this.text.Add("scanStation", "Scanners indicate there are numerous life forms and<br/>precious materials aboard the nearby space station");
        this.text.Add("scanWorm", "Scanners show this life form to be some kind of giant worm<br/>Its method of propulsion and nourishment cannot be determined");
        this.text.Add("scanWhale", "Scanners are unable to determine if this is a life form but<br/>it appears to have what looks like a heart and possibly a circulatory system");
        this.text.Add("futonsFired", "Firing futons! ... we don't have anywhere to sleep anymore :(");
        this.text.Add("noFutonsFired", "We have no more futons :(");
        this.text.Add("nothingToEvade", "What are we evading?");
        this.text.Add("evadeStatic", "It's not as though we're going to hit it");
        this.text.Add("evadeLargeObject", "I don't think it's going to jump out at us");
        this.text.Add("evadeObject", "Performing evasive maneuvers");
        this.text.Add("nothingToRam", "What are we ramming?");
        this.text.Add("ramMaterials", "The sudden change in velocity has caused the object to disintegrate");
        this.text.Add("ramLargeObject", "Ramming that would not end well for us");
        this.text.Add("ramShip", "Ramming them has damaged both vessels considerably");
        this.text.Add("ramWorm", "Ramming the worm has damaged our vessel considerably");
        this.text.Add("ramWhale", "Ramming the whale has damaged our vessel considerably");
        this.text.Add("nothingToJam", "Jamming all communication in the area");
        this.text.Add("jamInanimate", "I don't believe this is transmitting anything<br/>But we're jamming it anyway");
        this.text.Add("jamLargeObject", "It's too large to jam all frequencies effectively");
        this.text.Add("jamShip", "Jamming their communications");
        this.text.Add("jamWorm", "Jamming all frequencies");
        this.text.Add("jamWhale", "Jamming all frequencies");
        this.text.Add("nothingToBackAway", "Not sure what we're backing away from");
        this.text.Add("backAwayMaterials", "Putting some distance between us and it");
        this.text.Add("backAwayLargeObject", "We are a safe distance away already");
        this.text.Add("backAwayShip", "Putting some distance between us and them");
        this.text.Add("backAwayWorm", "Putting some distance between us and the worm");
        this.text.Add("backAwayWhale", "Putting some distance between us and the whale");
        this.text.Add("shieldsShip", "The captain wants to know why we have raised shields");
        this.text.Add("blackHoleInterference", "Communications interference from nearby black hole");
        this.text.Add("blackHoleNeutralised", "Communications interference neutralized");

        // GetResourceName(Tile.PRODUCT_14) runs here, during construction. The resource table
        // already holds PRODUCT_14 as Fuel from the block above, so this message reads: This
        // action requires 10 Fuel from the cargo bay. The count 10 is fixed into the string at
        // this point.
        this.text.Add(
            "fuelConvertWarning",
            "This action requires " + 10.ToString() + " " + GetResourceName(Tile.PRODUCT_14)
                                 + " from the cargo bay");

        this.text.Add(
            "fuelConvertSuccess",
            "Converted " + 10.ToString() + " " + GetResourceName(Tile.PRODUCT_14)
                                                           + " from the cargo bay to petroop");

        // Same pattern with PRODUCT_20, added above as Hard plating, which gives: This action
        // requires 10 Hard plating from the cargo bay.
        this.text.Add(
            "petroopUpgradeWarning",
            "This action requires " + 10.ToString() + " "
                                    + GetResourceName(Tile.PRODUCT_20)
                                    + " from the cargo bay");

        this.text.Add(
            "petroopUpgradeSuccess",
            "Increased petroop storage using " + 10.ToString() + " "
                                               + GetResourceName(Tile.PRODUCT_20)
                                               + " from the cargo bay");

        this.text.Add("petroopEmpty", "Your ship cannot travel through interstellar space without petroop");
        this.text.Add("lowPetroop", "Your ship only has enough petroop for 1 more system hop");
        // Adding 100 to a string turns the number into text, so these read This action requires
        // ¢100 and Purchased petroop for ¢100. The price lives only in the text here.
        this.text.Add("fuelPumpWarning", "This action requires ¢" + 100);
        this.text.Add("fuelPumpSuccess", "Purchased petroop for ¢" + 100);
        this.text.Add("fuelPumpFull", "Your petroop storage is full");
        this.text.Add("selfDestructed", "You have been given a new ship - don't blow it up this time");
        this.text.Add("meteorLanded", "A meteor just landed");
        this.text.Add("cannotHandIn", "You do not have what they're asking for");

        this.text.Add("catto", "Catto");
        this.text.Add("beeboop", "Beeboop");
        this.text.Add("vectron", "Vectron");
        this.text.Add("lintorian", "Lintorian");
        this.text.Add("grogA", "Grog α");
        this.text.Add("grogB", "Grog ß");
        this.text.Add("doggo", "Doggo");

        // Ranks end with a space and roles start with one. A rank, a name and a role can therefore
        // be joined without extra separators, as in Lt. then a name then Engineer.
        this.text.Add("commander", "Cmdr. ");
        this.text.Add("lieutenantCommander", "Lt. Cmdr. ");
        this.text.Add("lieutenant", "Lt. ");
        this.text.Add("crewman", "Crewman ");
        this.text.Add("ensign", "Ensign ");
        this.text.Add("passenger", " Passenger");
        this.text.Add("engineer", " Engineer");
        this.text.Add("doctor", " Doctor");
        this.text.Add("waster", " Waster");

        // Pirate ranks and unknown end with a space in the same way, so a name can follow
        // directly.
        this.text.Add("pirateLord", "Pirate Lord ");
        this.text.Add("pirate", "Pirate ");
        this.text.Add("unknown", "Unknown ");

        // Headlines that end in on or aboard followed by a space expect a place name. eventIn and
        // eventSystem have spaces on both sides so they can extend it: Tourism booms on, a body,
        // in the, a system name, system.
        this.text.Add("eventTamper", "Suspected sabotage attempt at Startron News Network");
        this.text.Add("eventSpace", "Cattos make it to space!");
        this.text.Add("eventHiveDestroy", "Cattos destroy indigenous population on ");
        this.text.Add("eventColony", "Cattos start off-world colony on ");
        this.text.Add("eventGamble", "Gambler wins big at spacejack!");
        this.text.Add("eventPirate", "Pirate tax-evasion suspected aboard ");
        this.text.Add("eventCollectible", "Rare artifact discovered on ");
        this.text.Add("eventTourism", "Tourism booms on ");
        this.text.Add("eventScience", "Scientific discoveries made on ");
        this.text.Add("eventPollution", "Pollution concerns over colony on ");
        this.text.Add("eventGrogReveal", "Mysterious force awakens and begins transmitting in the cosmos");
        this.text.Add("eventMeteor", "Meteor landing spotted on ");
        this.text.Add("eventSpaceStationAttack", "Unprovoked attack on ");
        this.text.Add("eventIn", " in the ");
        this.text.Add("eventSystem", " system");

        // score and highScore end in a colon and a space, ready for a number to be appended.
        this.text.Add("gameOver", "Game Over");
        this.text.Add("score", "Score: ");
        this.text.Add("highScore", "High score: ");
        this.text.Add("pressSpace", "Press space to play");

        // leftWin, topWin and rightWin each name a fixed species at a seat: a catto on the left, a
        // lintorian opposite and a beeboop on the right. Seating the players differently would
        // leave these strings describing the old seats.
        this.text.Add("deal", "Deal");
        this.text.Add("drawCard", "Draw another card");
        this.text.Add("bet", "Bet");
        this.text.Add("otherPlayersDrawing", "Other players are drawing cards");
        this.text.Add("fold", "Fold");
        // betChits and winnings end in ¢, so the amount can be appended straight after.
        this.text.Add("betChits", "Bet ¢");
        this.text.Add("placeBet", "Place bet");
        this.text.Add("otherPlayersBetting", "Other players are betting");
        this.text.Add("playAgain", "Play again");
        this.text.Add("noWin", "Nobody won");
        this.text.Add("youWin", "You won!");
        this.text.Add("leftWin", "The catto on your left won!");
        this.text.Add("topWin", "The lintorian opposite you won!");
        this.text.Add("rightWin", "The beeboop on your right won!");
        this.text.Add("winnings", "Winnings: ¢");

        this.text.Add("level", "Level: ");
        this.text.Add("mazeBaseBlurb0", "Rescue the green aliens");
        this.text.Add("mazeBaseBlurb1", "Fight off the red aliens");
        this.text.Add("mazeBaseBlurb2", "with your space sword");
        this.text.Add("mazeBaseLoseBlurb0", "Game over");
        this.text.Add("mazeBaseLoseBlurb1", "You were absorbed by fuzzy red aliens");

        this.text.Add("mazeBaseWinBlurb", "You won!");
        this.text.Add("mazeBaseAliensSaved", "Aliens saved: ");
        this.text.Add("mazeBaseWinCookie0", "You saved all the baby aliens!");
        this.text.Add("mazeBaseWinCookie1", "Please consume 1x cookie.");
        // The seven mazeBaseWinLolBlurb lines are separate keys numbered 0 to 6, one display line
        // each. The longer messages instead use a single string split with <br/>.
        this.text.Add("mazeBaseWinLolBlurb0", "CONGLATURATION !!!");
        this.text.Add("mazeBaseWinLolBlurb1", "YOU HAVE COMPLETED");
        this.text.Add("mazeBaseWinLolBlurb2", "A GREAT GAME.");
        this.text.Add("mazeBaseWinLolBlurb3", "AND PROOVED THE JUSTICE");
        this.text.Add("mazeBaseWinLolBlurb4", "OF OUR CULTURE.");
        this.text.Add("mazeBaseWinLolBlurb5", "NOW GO AND REST OUR");
        this.text.Add("mazeBaseWinLolBlurb6", "HERO !");

        this.text.Add("back", "Back");

        this.text.Add("mazeBaseKey", "I need a key to get through here");

        this.text.Add("interface", "Interface");
        this.text.Add("terraformer", "Terraformer");
        this.text.Add("soilColour", "Soil colour");
        this.text.Add("noSoil", "Unsuitable atmospheric conditions");
        this.text.Add("generateTree", "Grow trees");
        this.text.Add("generateGrass", "Grow grass");
        this.text.Add("energyFunnel", "Energy funnel");
        this.text.Add("energyFunnelOffline", "Funnel offline");
        this.text.Add("energyFunnelOnline", "Funnel online");
        // energyFunnelFunnel1 and energyFunnelFunnel2 are two halves of one phrase, stored as
        // separate keys and neither ending in a space.
        this.text.Add("energyFunnelFunnel1", "Funnel energy from");
        this.text.Add("energyFunnelFunnel2", "local star");
        this.text.Add("energyFunnelCharged", "Funnel charged");
        this.text.Add("energyFunnelNotCharged", "Funnel not charged");
        this.text.Add("energyFunnelAimedAt", "Exhaust aimed at:");
        // Aiming uses four arrows in the cosmos view but only up and down in the system view, so
        // there are two hint strings.
        this.text.Add("energyFunnelAimCosmos", "Aim funnel exhaust with ↑←↓→");
        this.text.Add("energyFunnelAimSystem", "Aim funnel exhaust with ↑↓");
        this.text.Add("energyFunnelZoomIn", "Zoom in");
        this.text.Add("energyFunnelZoomOut", "Zoom out");
        this.text.Add("energyFunnelNoEntity", "No entities");
        this.text.Add("energyFunnelEntityDestroyed", "Entity missing");
        // The asterisk on the purge label points to energyFunnelDisclaimer just below, which
        // starts with the matching asterisk.
        this.text.Add("energyFunnelFire", "Purge energy funnel*");

        this.text.Add("energyFunnelDisclaimer", "*Do not aim at eyes or face");
        this.text.Add("energyFunnelSelf", "Destroying current entity not recommended");

        // Multi-line strings are written as literal pieces joined with +. Every piece is a
        // constant, so the joined string is a constant too. Lines are separated by <br/> markers,
        // not newline characters. The conversation keys run from patronConversation0 to
        // patronConversation24 with no gaps, 25 entries in all.
        this.text.Add(
            "patronConversation0",
            "1010100 1101000 1101001 1110011 0100000 1101001<br/>" +
            "1110011 0100000 1100001 1101110 0100000 1101001<br/>" +
            "1101110 1110110 1100001 1110011 1101001 1101111<br/>" +
            "1101110 0100000 1101111 1100110 0100000 1110000<br/>" +
            "1110010 1101001 1110110 1100001 1100011 1111001<br/>" +
            "0100001");

        // This conversation refers to the scrolls of Vectron, the SCROLLS collectible in the tile
        // table and the subject of generationNoScrolls.
        this.text.Add(
            "patronConversation1",
            "Praise Vectron!<br/>" +
            "<br/>" +
            "You know, from the scrolls?<br/>" +
            "I'm sure someone said something about scrolls...<br/>" +
            "The ancient scrolls of Vectron?<br/>" +
            "But then nobody I know has actually seen them...<br/>" +
            "By Vectron's face, I sure hope someone finds the<br/>" +
            "scrolls one day!");

        // The lithrogen seas mentioned here are RAW_1 Lithrogen liquid from the tile table.
        this.text.Add(
            "patronConversation2",
            "Strange what turns up in the lithrogen seas and<br/>" +
            "rivers on a planet's surface...");

        this.text.Add(
            "patronConversation3",
            "I hear the first footprints on the moon were an<br/>" +
            "awfully long time ago - I should like to have seen<br/>" +
            "them in their prime.");

        this.text.Add(
            "patronConversation4",
            "You can find some amazing things out there if you<br/>" +
            "look hard enough ;)");

        this.text.Add(
            "patronConversation5",
            "Have you ever gone through a worm hole?");

        this.text.Add(
            "patronConversation6",
            "I wonder why there are no green stars...");

        this.text.Add(
            "patronConversation7",
            "Watch out for pirates!");

        this.text.Add(
            "patronConversation8",
            "Some say the Grog α and Grog ß have been fighting<br/>" +
            "for millenia now.<br/>" +
            "<br/>" +
            "Don't get caught up in one of their conflicts!");

        this.text.Add(
            "patronConversation9",
            "Do you ever feel like you're being controlled?<br/>" +
            "Did I say that of my own free will or is there<br/>" +
            "someone pulling the strings?");

        this.text.Add(
            "patronConversation10",
            "Check out them bits of floating space junk for<br/>" +
            "shiny things you should");

        this.text.Add(
            "patronConversation11",
            "Were you lucky enough to catch the conference on<br/>" +
            "philosotropics?<br/>" +
            "They were really touching on some ground breaking<br/>" +
            "stuff.");

        this.text.Add(
            "patronConversation12",
            "Do you think if you are small enough, there's no way<br/>" +
            "to see white light?");

        this.text.Add(
            "patronConversation13",
            "Bet you can't beat my high score on Rock Blaster");

        this.text.Add(
            "patronConversation14",
            "Do you believe in space bugs?");

        this.text.Add(
            "patronConversation15",
            "I just enjoy staring out the window and watching the<br/>" +
            "cosmos go by");

        this.text.Add(
            "patronConversation16",
            "You mean your species has a central set of guiding<br/>" +
            "principles that you all have to follow for the good<br/>" +
            "of the cosmos?<br/>" +
            "<br/>" +
            "Sounds like a good idea to me - maybe we should get<br/>" +
            "the pirates on board too.");

        this.text.Add(
            "patronConversation17",
            "I used to be an explorer like you, but then I took<br/>" +
            "a hypo-dart to the knee");

        this.text.Add(
            "patronConversation18",
            "Do you ever wonder how machines can move and talk?<br/>" +
            "<br/>" +
            "I see no tiny life forms running the gears and<br/>" +
            "moving their limbs...<br/>" +
            "But then I see no such thing in you either; you run<br/>" +
            "on food and juice.<br/>" +
            "<br/>" +
            "I guess we must have figured out what robots eat...");

        this.text.Add(
            "patronConversation19",
            "Do you think maybe this cosmos is a test to see if<br/>" +
            "the life within can figure out enough things to<br/>" +
            "create a new cosmos?<br/>" +
            "<br/>" +
            "Maybe some day we'll create a new cosmos and life<br/>" +
            "will do its thing all over again in a better,<br/>" +
            "custom-made cosmos.<br/>" +
            "<br/>" +
            "Maybe that's how cosmoses reproduce...");

        this.text.Add(
            "patronConversation20",
            "Have you seen the new IG-88?");

        this.text.Add(
            "patronConversation21",
            "Don't let on that you don't know how to play<br/>" +
            "Spacejack - the sharks will see you coming");

        this.text.Add(
            "patronConversation22",
            "When you play, play for 21, but no higher...");

        this.text.Add(
            "patronConversation23",
            "Lovely weather we're having ☺" );

        this.text.Add(
            "patronConversation24",
            "Have you ever tried to extract essence of Tytopop?");

        this.text.Add(
            "story1",
            "Yay! We made it to space!<br/>" +
            "<br/>" +
            "Now that you're finally up in orbit, we need you<br/>" +
            "to start our space-faring civilization with an<br/>" +
            "automated mining operation.<br/>" +
            "<br/>" +
            "We've supplied you with most of what you'll need<br/>" +
            "for this but you'll have to collect a few things<br/>" +
            "from our heliocentric space station first.<br/>" +
            "<br/>" +
            "Go to 'Space Dock 1' in the 'Cattus' system.");

        // The listed items are, by name, PRODUCT_9 Crayons, PRODUCT_4 Juice, PRODUCT_5 Fluff,
        // PRODUCT_12 Sunlight cup and PRODUCT_17 Soft metal from the tile table. The quantities 2,
        // 1, 1, 4 and 2 are fixed in the text.
        this.text.Add(
            "story2",
            "Right, now you're here, you'll need to pick up the<br/>" +
            "following:<br/>" +
            " 2x crayons<br/>" +
            " 1x juice<br/>" +
            " 1x fluff<br/>" +
            " 4x sunlight cups<br/>" +
            " 2x soft metal<br/>" +
            "<br/>" +
            "This is valuable stuff, so don't mess up.");

        this.text.Add(
            "story3",
            "Excellent! You'll want to find a suitable place to<br/>" +
            "build a mine and start our mining colony so have a<br/>" +
            "hunt for somewhere you can mine something valuable.<br/>" +
            "(Check the shops for what sells)<br/>" +
            "<br/>" +
            "Remember to find a system with sufficient solar<br/>" +
            "energy unless you're planning to build an explosion<br/>" +
            "chamber to power this thing.");

        this.text.Add(
            "story4",
            "So we've got a mine above something valuable right?<br/>" +
            "<br/>" +
            "Now, that thing is going to need workers to operate<br/>" +
            "it & energy to run the mechanism.<br/>" +
            "<br/>" +
            "Build a dwelling & a sunlight absorber nearby, but<br/>" +
            "not too close - a road & energy conduit need to<br/>" +
            "connect the 2 buildings to the mine.<br/>" +
            "<br/>" +
            "Once you've built the dwelling, you'll need to beam<br/>" +
            "down some life forms into it from your cargo bay.");

        // By its wording, story4N is the variant of story4 for a mine built over plain ground
        // rather than over a deposit. The story keys otherwise run from story1 to story8.
        this.text.Add(
            "story4N",
            "That mine's not going to produce very much just<br/>" +
            "drilling into dirt.<br/>" +
            "<br/>" +
            "You're going to want to build one over a valuable<br/>" +
            "deposit.");

        this.text.Add(
            "story5",
            "Great! Now the mine is pumping out raw resources<br/>" +
            "onto the ground just north of it.<br/>" +
            "<br/>" +
            "You're going to want to get this processed in a<br/>" +
            "refinery but I suspect your supplies are dwindling.<br/>" +
            "<br/>" +
            "Why not collect a few resources to sell for the<br/>" +
            "parts we need for the refinery.<br/>" +
            "<br/>" +
            "Don't forget, you'll need supplies for a conveyor<br/>" +
            "belt between the mine and refinery too.");

        // By the database figures, a refinery needs 400p, a sunlight absorber gives exactly 400p,
        // and each conduit tile costs 100p. From an absorber that leaves no margin at all, while
        // an explosion chamber's 700p leaves room for up to three tiles, which is why this message
        // says the source may need to be close.
        this.text.Add(
            "story6",
            "Same deal as before, this refinery needs workers<br/>" +
            "from a dwelling & energy from a sunlight absorber or<br/>" +
            "explosion chamber.<br/>" +
            "<br/>" +
            "Keep in mind, the refining process takes more energy<br/>" +
            "so the power source may need to be quite close.<br/>" +
            "<br/>" +
            "Check the database in a space station for details<br/>" +
            "on energy consumption.");

        this.text.Add(
            "story7",
            "If you're going to leave this mining colony<br/>" +
            "operational while you're away, you need these<br/>" +
            "processed resources to feed into a powered storage<br/>" +
            "yard to await collection.<br/>" +
            "<br/>" +
            "Build a storage yard & connect it up as before, then<br/>" +
            "we can call our venture into space a success!");

        this.text.Add(
            "story8",
            "Excellent! Now we have a permanent off-world colony<br/>" +
            "and can truly spread out into the stars.<br/>" +
            "<br/>" +
            "Remember to come back & collect the contents of the<br/>" +
            "storage yard from time to time; you'll need the<br/>" +
            "chits if you're going to expand our operations<br/>" +
            "further.");
        
        this.text.Add(
            "spaceStationDamage",
            "Property damage is strictly frowned upon by<br/>" +
            "management!<br/>" +
            "<br/>" +
            "Cease your operations or face a fine!");

        this.text.Add(
            "pirateClue",
            "Yarr!<br/>" +
            "If it be fortune yee be lookin' for, seek out a<br/>" +
            "space station around dead star or worm hole in<br/>" +
            "a system with no more than one neighbour<br/>" +
            "<br/>" +
            "Once yer onboard, ask for Captain T! ;)");

        // pirate1 and pirate2 wrap a ship name. pirate1 ends with of the and a space, and pirate2
        // starts with the exclamation mark that follows the name.
        this.text.Add(
            "pirate1",
            "Yarr!<br/>" +
            "This be Cpt. Fiercename of the ");

        this.text.Add(
            "pirate2",
            "!<br/>" +
            "Back ye ship off or prepare ye to be boarded! >:(");

        this.text.Add(
            "static",
            "kzzt<br/>" +
            "fppbrrst<br/>" +
            "nnnnnuiop");

        // The ¢1000 fine in this message is literal text, not a value passed in.
        this.text.Add(
            "primeDirective",
            "These life forms were here first!<br/>" +
            "<br/>" +
            "Find a less destructive way to solve your problems.<br/>" +
            "You have been fined ¢1000 for your actions and your<br/>" +
            "colony's science rating has been severely reduced<br/>" +
            "as a result.");

        this.text.Add(
            "lintorianWelcome",
            "Welcome to the Lintorian home system!<br/>" +
            "<br/>" +
            "Please keep off the grass. (Also if you could trade<br/>" +
            "with us, that would be grand.)");

        this.text.Add(
            "beeboopWelcome",
            "Good time unit Catto, welcome to the Beeboop home<br/>" +
            "system<br/>" +
            "<br/>" +
            "Head to Beep bop for uplink...<br/>" +
            "1100001 1101100 1110011 1101111 0100000 1100100<br/>" +
            "1101111 1101110 0100111 1110100 0100000 1110010<br/>" +
            "1100101 1100001 1100100 0100000 1110100 1101000<br/>" +
            "1101001 1110011");

        this.text.Add(
            "grogWelcome",
            "kzzt fnnnrb azztln<br/>" +
            "<br/>" +
            "Go<br/>" +
            "fppbrrst back<br/>" +
            "nnnnnuiop");

        // GetResourceName(Tile.PRODUCT_14) is spliced into the middle of a paragraph broken with
        // <br/>. That line's width depends on the resource name; with Fuel it reads: from Fuel in
        // engineering.
        this.text.Add(
            "petroopUsage",
            "If you're planning to travel through interstellar<br/>" +
            "space, your ship must be fueled with petroop.<br/>" +
            "<br/>" +
            "Petroop can be purchased from petroop stations<br/>" +
            "orbitting planets and moons or it can be converted<br/>" +
            "from " + GetResourceName(Tile.PRODUCT_14) + " in engineering.<br/>" +
            "<br/>" +
            "If you run out of petroop and have no way to refuel<br/>" +
            "you WILL become stranded so plan your journeys<br/>" +
            "carefully.<br/>" +
            "<br/>" +
            "Upgrade your petroop storage or bring extra fuel for<br/>" +
            "conversion to avoid this problem.");

        this.text.Add(
            "fineNotPaid",
            "Don't come back until you've got the rest of what<br/>" +
            "you owe us");

        // EF370299 here is the same label as on the energy funnel page of pirateDatabase below.
        // Both are plain text, so they only stay matched if both are edited together.
        this.text.Add(
            "grogEnergySignature",
            "Energy signature match: EF370299<br/>" +
            "'Energy funnel' detected - coordinates plotted");

        this.text.Add(
            "grogEnergyFunnels",
            "It looks like the Grog are building energy funnels!<br/>" +
            "<br/>" +
            "They must either intend to use them on eachother or<br/>" +
            "point them at whoever gets in their way!<br/>" +
            "<br/>" +
            "Treat this situation with care!");

        this.text.Add(
            "cattusPrimeDestroyed",
            "You have destroyed our homeworld!<br/>" +
            "How could you do this to our own kind, you monster");

        this.text.Add(
            "beeboopsDestroyed",
            "What did the poor Beeboops do to diserve this?");

        this.text.Add(
            "lintoriansDestroyed",
            "What did the Lintorians ever do to you?");

        this.text.Add(
            "grogADestroyed",
            "You have eliminted one half of the problem, but was<br/>" +
            "it the correct half?");

        this.text.Add(
            "grogBDestroyed",
            "You have destroyed one of the two Grog homeworlds,<br/>" +
            "but was it the correct choice?");

        // database is a rectangular string[,] indexed by page, then line. C# requires every inner
        // list of a rectangular initializer to have the same length, so each of the 15 pages has
        // exactly 14 lines, padded with empty strings. The contents list numbers pages from 1:
        // Elements at index 1 is page 2, and the guide fills indexes 12 to 14, listed as 13. Icon
        // columns stay aligned only while spliced numbers keep three digits.
        this.database = new string[,]
        {
            {
                "            ▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄",
                "            ▌Welcome to the Startron database▐",
                "            ▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀",
                "         We hope you find what you're looking for",
                "                            ▲",
                "Contents:",
                " 2 - Elements                8 - Power requirements",
                " 3 - Compounds               9 - Supply",
                " 4 - Production [1/2]       10 - Automation",
                " 5 - Production [2/2]       11 - Systems",
                " 6 - Industry               12 - Dangers",
                " 7 - Infrastructure         13 - Guide",
                "",
                "        Use ← and → to navigate through the pages"
            },
            {
                "Elements",
                "",
                "Li [  |12] - Lithrogen      Ss [ 6| 8] - Susnic",
                "Ca [11|12] - Calgygen       Le [ 1|10] - Letin",
                "Po [ 8| 4] - Potanium       Ox [  |16] - Oxorine",
                "Ra [ 2|12] - Ranium         Pl [  |13] - Plasnon",
                "Ch [ 9| 4] - Chronc         Pu [  | 0] - Pollution",
                "Co [ 3|13] - Cobron",
                "Ir [ 4|13] - Ird",
                "Np [ 5| 8] - Nipper",
                "Sb [ 7| 7] - Subalt",
                "Go [10| 3] - Gomium",
                "Ni [16|15] - Nitygen",
                "Si [ 5|15] - Silitz            Symbol [Hardness|Abundance]"
            },
            {
                "Compounds",
                "",
                "Si²Ir [ 2|  ] - Silird",
                "CaCo² [ 5|  ] - Calron",
                "",
                "",
                "",
                "",
                "",
                "",
                "",
                "",
                "",
                "                               Symbol [Hardness|Abundance]"
            },
            {
                "Production                                           [1/2]",
                "",
                "    Ox → ¶ → Oxorine canister",
                "    Pl → ¶ → Planson canister",
                "    Li → ¶ → Lithrogen canister → ∩ → Juice",
                "    Ni → ¶ → Nitygen canister   → ∩ → Fuel",
                "Æ → Ca → Å → Condensed calcygen → ∩ → Fluff",
                "Æ → Po → Å → Potanium lattice   → ∩ → Hard metal",
                "Æ → Ra → Å → Powdered ranium    → ∩ → Enriched ranium",
                "Æ → Ch → Å → Chronc bar         → ∩ → Metal",
                "Æ → Co → Å → Refined cobron     → ∩ → Crayons",
                "Æ → Ir → Å → Ird bar            → ∩ → Metal plating",
                "Æ → Np → Å → Nipper bar         → ∩ → Conductor",
                "Æ → Sb → Å → Subalt bar         → ∩ → Sunlight cup"
            },
            {
                "Production                                           [2/2]",
                "",
                "Æ → Go → Å → Gomium bar         → ∩ → Valuables",
                "Æ → Si → Å → Silitz pellets     → ∩ → Glass",
                "Æ → Ss → Å → Refined susnic     → ∩ → Poison",
                "Æ → Le → Å → Letin bar          → ∩ → Soft metal",
                "Si Ir  → Å → Silird             → ∩ → Transparent plating",
                "Ca Co  → Å → Calron             → ∩ → Hard plating",
                "",
                "",
                "",
                "",
                "",
                ""
            },
            {
                "Industry",
                "",
                "Raw minerals can be extracted with mines                 Æ",
                "Raw liquids and gas can be extracted with extractors     ¶",
                "",
                "Raw resources can be processed in refineries             Å",
                "Processed resources can be turned into products in",
                "factories                                                ∩",
                "",
                "Resources and products can be collected in storage yards",
                "All storage yards share the same inventory for an entity ♦",
                "",
                "Beaming resources to your ship empties all storage yards",
                "on the entity                                            ▲"
            },
            {
                "Infrastructure",
                "",
                "All functional structures need to be connected to occupied",
                "dwellings with road or monorail to operate",
                " ⌂   Æ ¶ Å ∩ ♦ ∩ ß 8",
                " ╚═══╩═╩═╩═╩═╩═╩═╩═╝",
                "These buildings will also need to be connected to a",
                "sunlight absorber or explosion chamber with glow conduit",
                "to operate",
                " ≡   Æ ¶ Å ∩ ♦ ∩ ß 8   Ω",
                " └───┴─┴─┴─┴─┴─┴─┴─┴───┘",
                "",
                "Walls, dwellings, gardens, conveyors and controllers do",
                "not require connections to anything"
            },
            {
                "Power requirements",
                "",
                "Mines require " + 200 + "p to function                           Æ",
                "Extractors require " + 300 +
                "p to function                      ¶",
                "Refineries require " + 400 +
                "p to function                      Å",
                "Factories require " + 200 + "p to function                       ∩",
                "Storage yards require " + 100 +
                "p to function                   ♦",
                "Biospheres require " + 200 +
                "p to function                      ∩",
                "Hotels require " + 200 + "p to function                          ß",
                "Laboratories require " + 600 +
                "p and a supply of subalt bars to",
                "function                                                 8",
                "",
                "",
                ""
            },
            {
                "Supply",
                "",
                "A sunlight absorber will output " + 400 + "p to all adjacent",
                "conduit                                                  ≡",
                "An explosion chamber will output " +
                700 +
                "p to all adjacent",
                "conduit                                                  Ω",
                "",
                "Power deminishes 100p for each conduit tile it reaches   ┤",
                "",
                "An occupied dwelling will output 3☺ to all adjacent",
                "roads or 7☺ to all adjacent monorails                    ⌂",
                "",
                "Workers lose interest by 1☺ for each road or monorail",
                "tile they travel along                                   ╣"
            },
            {
                "Automation",
                "",
                "Resources will always be deposited north of any industry",
                "",
                "Resources can be moved around with conveyor belts  ↑ ↓ ← →",
                "",
                "Chains of resources can be divided evenly with splitter",
                "conveyor belts                                         ↕ ↔",
                "Splitter belts with controllers adjacent to them will",
                "send whatever resource is on the controller one way and",
                "anything else, the other way",
                "",
                "Resources will be lost if they are moved into empty space",
                ""
            },
            {
                "Systems",
                "",
                "☼ - Red giant                       Φ - Pulsar",
                "    Blue giant                          Magnetar",
                "    Red main sequence                   Neutron star",
                "    Blue main sequence",
                "    Yellow main sequence            • - Black hole",
                "    White dwarf                         Black dwarf",
                "    Red dwarf",
                "    Brown dwarf                     Θ - Worm hole",
                "",
                "∞ - Binary system",
                "",
                "§ - Nebula"
            },
            {
                "Dangers",
                "",
                "Watch out for pirates! - They might steal your crayons!",
                "",
                "On a serious note, there is the chance that a planet or",
                "moon turns out to be inhabited by Tytopops which will eat",
                "through various types of infrastructure. The only solution",
                "to this problem is to simply wall off your facilities from",
                "their hives if encountered.",
                "",
                "Destroying the home of an alien life form, however",
                "different from us, is strongly condemned by all",
                "governing bodies.",
                ""
            },
            {
                "Guide                                                [1/3]",
                "",
                "Your space faring civilization should have provided you",
                "with enough materials and funds to start up a basic",
                "mining colony. You'll want to build this on a mineral you",
                "can sell to a nearby space station.",
                "",
                "If you run out of chits you may need to use the mining",
                "lazer on your ship to harvest minerals that you can sell",
                "for more funds.",
                "",
                "Your mining colony will allow you to more easily extract",
                "a useful mineral that can be sold for a high price.",
                ""
            },
            {
                "Guide                                                [2/3]",
                "",
                "Once you have enough chits you should upgrade your",
                "colony with more infrastructure to support a refinery.",
                "This will allow you to sell a processed material for more",
                "chits than the raw resource.",
                "",
                "At this point it's up to you whether you'd rather use your",
                "funds and resources to construct a storage yard to make",
                "collection easier or upgrade your colony again to support",
                "a factory where resources can be converted into more",
                "useful products that can aid in additional construction or",
                "sell for higher prices at parts shops.",
                ""
            },
            {
                "Guide                                                [3/3]",
                "",
                "From this point you're free to construct more colonies",
                "in different places with different purposes or embark on",
                "assignments from your homeworld.",
                "",
                "",
                "",
                "",
                "",
                "",
                "",
                "",
                ""
            }
        };

        // pirateDatabase follows the same shape rule: 7 pages of 14 lines each. Indexes 2 to 6
        // each hold a layout and a code label, such as EF370299, which grogEnergySignature
        // repeats. The layouts reuse building symbols from the main database, such as ¶ for an
        // extractor, ∩ for a factory or biosphere, ≡ for a sunlight absorber and Ω for an
        // explosion chamber, so a symbol change in one table calls for checking the other.
        this.pirateDatabase = new string[,]
        {
            {
                "            ▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄",
                "    ▀       ▌Welcome to the Startr yarrrrr",
                "            ▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀       ▀▀",
                "We took▀over their database ;D",
                "",
                "",
                "Find w  hat ye be lookin for",
                "              or ask for Cpt. T",
                "                                                        l",
                "",
                "             ddddddddd",
                "                            - Yours,▄the pirates _",
                "     aa",
                "        Use ← and → to go lefty or righty   ▀.."
            },
            {
                "Superstructure descriptions",
                "Classified under CAT05 power restriction act",
                "",
                "Particle accelerator - reliable source of ███████",
                "",
                "Terraformer - █████ a planet's ecosystem",
                "",
                "Ship factory - create a small fleet in the system",
                "",
                "Verse portal - Unproven concept - possible ███████",
                "               tunnelling device",
                "",
                "Energy funnel - █████ absorbtion and █████ ████████",
                "                expulsion"
            },
            {
                "Particle accelerator                              PA404218",
                "Classified under CAT05 power restriction act",
                "",
                "5 walls on west side, 5 walls on east side",
                " gas extractor flanked by walls on north side",
                " resonant injector flanked by walls on south side",
                " center of ring must remain empty",
                "",
                "██¶██",
                "█   █",
                "█   █",
                "█   █",
                "██♦██",
                ""
            },
            {
                "Terraformer                                       TF231760",
                "Classified under CAT05 power restriction act",
                "",
                "4 biospheres conveying into central garden",
                " corners must remain empty",
                "",
                "  ∩  ",
                "  ↓  ",
                "∩→#←∩",
                "  ↑  ",
                "  ∩  ",
                "",
                "",
                ""
            },
            {
                "Ship factory                                      SF116240",
                "Classified under CAT05 power restriction act",
                "",
                "4 walls surrounding a yard",
                " 4 factories in corners",
                "",
                "∩█∩",
                "█♦█",
                "∩█∩",
                "",
                "",
                "",
                "",
                ""
            },
            {
                "Verse portal                                      VP299046",
                "Classified under CAT05 power restriction act",
                "",
                "4 resonant injectors on each side connected with conduit",
                " 1 laboratory in south east corner with remaining center",
                " left empty",
                "",
                "┌─♦─┐",
                "│   │",
                "♦   ♦",
                "│  8┤",
                "└─♦┴┘",
                "",
                ""
            },
            {
                "Energy funnel                                     EF370299",
                "Classified under CAT05 power restriction act",
                "",
                "Square of sunlight absorbers surrounding square of conduit",
                " surrounding explosion chamber",
                "",
                "≡≡≡≡≡",
                "≡┼┼┼≡",
                "≡┼Ω┼≡",
                "≡┼┼┼≡",
                "≡≡≡≡≡",
                "",
                "CORRECTION: One resonant injector must be inserted into",
                " north east corner of conduit square"
            }
        };
    }
}
