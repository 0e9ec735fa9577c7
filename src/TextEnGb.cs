/*
 * Builds the UK English wording for the game in a single constructor. It adds string entries to
 * members inherited from Text. These include keyed interface, message and story strings, names for
 * numbered colours, tiles, resources and star-system centres, and two paged tables of fixed help
 * screens. The only calls besides adding entries go to GetResourceName, which a few messages use
 * to quote an item name. Those messages are added after the resource names, so the constructor
 * must keep that order. Once construction ends, the object only supplies strings.
 */
using System;

namespace Startron
{
	/// <summary>
	/// Declares no members of its own: text, colour, tile, resource, centre, database and
	/// pirateDatabase all come from the Text base class, and this subclass only fills them.
	/// </summary>
	internal class TextEnGb : Text
	{
		/// <summary>
		/// All work happens here in one pass with no arguments. Entries become available only as
		/// the constructor reaches them, so the order of the Add calls matters only where a later
		/// string reads an earlier entry.
		/// </summary>
		public TextEnGb()
		{
			// The text collection is keyed by strings and filled in several batches down the
			// constructor. These four open it, and credits3 to credits11 follow much later, so the
			// credits series is split across two places.
			text.Add("credits1", "Orin Vale");
			text.Add("credits2", "© 2022");
			text.Add("title", "Startron");
			text.Add("comingSoon", "Coming soon!");

			// Colour names run from 0 to 16 with no gaps, 17 entries in all, the last being
			// Transparent; an id of 17 or above, or below 0, has no name here.
			colour.Add(0, "Black");
			colour.Add(1, "Blue");
			colour.Add(2, "Green");
			colour.Add(3, "Turquoise");
			colour.Add(4, "Red");
			colour.Add(5, "Purple");
			colour.Add(6, "Gold");
			colour.Add(7, "Light grey");
			colour.Add(8, "Dark grey");
			colour.Add(9, "Cyan");
			colour.Add(10, "Mint");
			colour.Add(11, "Teal");
			colour.Add(12, "Pink");
			colour.Add(13, "Magenta");
			colour.Add(14, "Beige");
			colour.Add(15, "White");
			colour.Add(16, "Transparent");

			// Tile names share their numeric ids with the resource table below. The ids have
			// deliberate gaps (18–31, 48–63, 66–92, 127, 145–183, 206–211, 218–239), and the keys, not
			// list positions, carry the meaning.
			tile.Add(0, "Space");
			// Ids 1 to 15 are raw elements, and 32 to 46 are their refined forms in the same
			// order, so the refined id is the raw id plus 31. For example, Lithrogen liquid 1
			// pairs with Lithrogen canister 32, and Letin ore 14 with Letin bar 45. Plasnon at 16
			// breaks the pattern: 47 is Meteor, and Plasnon canister sits at 142.
			tile.Add(1, "Lithrogen liquid");
			tile.Add(2, "Calcygen powder");
			tile.Add(3, "Potanium ore");
			tile.Add(4, "Ranium ore");
			tile.Add(5, "Chronc ore");
			tile.Add(6, "Cobron chunks");
			tile.Add(7, "Ird ore");
			tile.Add(8, "Nipper ore");
			tile.Add(9, "Subalt ore");
			tile.Add(10, "Gomium ore");
			tile.Add(11, "Nitygen gas");
			tile.Add(12, "Silitz crystals");
			tile.Add(13, "Susnic powder");
			tile.Add(14, "Letin ore");
			tile.Add(15, "Oxorine gas");
			tile.Add(16, "Plasnon");
			// Polluted oxorine gas, like Space at 0, has a tile name but no entry in the resource
			// table, so only tile lookups know these two ids.
			tile.Add(17, "Polluted oxorine gas");
			tile.Add(32, "Lithrogen canister");
			tile.Add(33, "Condensed calcygen");
			tile.Add(34, "Potanium lattice");
			tile.Add(35, "Powdered ranium");
			tile.Add(36, "Chronc bar");
			tile.Add(37, "Refined cobron");
			tile.Add(38, "Ird bar");
			tile.Add(39, "Nipper bar");
			tile.Add(40, "Subalt bar");
			tile.Add(41, "Gomium bar");
			tile.Add(42, "Nitygen canister");
			tile.Add(43, "Silitz pellets");
			tile.Add(44, "Refined susnic");
			tile.Add(45, "Letin bar");
			tile.Add(46, "Oxorine canister");
			// The two compounds sit at 64 and 65. The Compounds and Production pages of the
			// database describe them as made from silitz with ird and from calcygen with cobron,
			// and list them as the sources of Transparent plating 143 and Hard plating 144.
			tile.Add(64, "Silird chunk");
			tile.Add(65, "Calron chunk");
			tile.Add(94, "Garden");
			tile.Add(95, "Wall");
			tile.Add(93, "Crater edge");
			tile.Add(96, "Organics");
			// Meteor takes 47, the slot just after the last refined element, and it also appears
			// in the resource table, so it is named both as a surface tile and as cargo.
			tile.Add(47, "Meteor");
			tile.Add(97, "Life forms");
			tile.Add(98, "Rock");
			tile.Add(99, "Soil");
			tile.Add(100, "Grass");
			tile.Add(101, "Tree");
			tile.Add(102, "Ice");
			tile.Add(103, "Dwelling");
			tile.Add(104, "Dock");
			tile.Add(105, "Mine");
			tile.Add(106, "Extractor");
			tile.Add(107, "Refinery");
			tile.Add(108, "Factory");
			tile.Add(109, "Yard");
			tile.Add(110, "Sunlight absorber");
			tile.Add(111, "Explosion chamber");
			// Eight ids, 112 to 119, share the single label Conveyor, so the name alone cannot
			// tell one belt from another; only the id separates them.
			tile.Add(112, "Conveyor");
			tile.Add(113, "Conveyor");
			tile.Add(114, "Conveyor");
			tile.Add(115, "Conveyor");
			tile.Add(116, "Conveyor");
			tile.Add(117, "Conveyor");
			tile.Add(118, "Conveyor");
			tile.Add(119, "Conveyor");
			tile.Add(120, "Controller");
			// Occupied dwelling at 121 is a separate id from the plain Dwelling at 103. The Supply
			// and Infrastructure pages say only occupied dwellings give out ☺ to roads and
			// monorails.
			tile.Add(121, "Occupied dwelling");
			tile.Add(122, "Biosphere");
			tile.Add(123, "Hotel");
			tile.Add(124, "Laboratory");
			tile.Add(125, "Resonating crystal");
			tile.Add(126, "Fuel pump");
			tile.Add(128, "Juice");
			tile.Add(129, "Fluff");
			tile.Add(130, "Hard metal");
			tile.Add(131, "Enriched ranium");
			tile.Add(132, "Metal");
			tile.Add(133, "Crayons");
			tile.Add(134, "Metal plating");
			tile.Add(135, "Conductor");
			tile.Add(136, "Sunlight cup");
			tile.Add(137, "Valuables");
			tile.Add(138, "Fuel");
			tile.Add(139, "Glass");
			tile.Add(140, "Poison");
			tile.Add(141, "Soft metal");
			tile.Add(142, "Plasnon canister");
			tile.Add(143, "Transparent plating");
			tile.Add(144, "Hard plating");
			// Monorail, road and conduit each have a base id followed by one id per level, so id =
			// base + level. Monorail 184 with 1 to 7 ☺ gives 185 to 191, and road 192 with 1 to 3
			// ☺ gives 193 to 195. Conduit 196 with 100p to 700p gives 197 to 203, so 400p is 196 +
			// 4 = 200. The top levels match the Supply page: 7☺ onto monorail, 3☺ onto road, and
			// 700p from an explosion chamber.
			tile.Add(184, "Monorail");
			tile.Add(185, "Connected monorail (1☺)");
			tile.Add(186, "Connected monorail (2☺)");
			tile.Add(187, "Connected monorail (3☺)");
			tile.Add(188, "Connected monorail (4☺)");
			tile.Add(189, "Connected monorail (5☺)");
			tile.Add(190, "Connected monorail (6☺)");
			tile.Add(191, "Connected monorail (7☺)");
			tile.Add(192, "Road");
			tile.Add(193, "Connected road (1☺)");
			tile.Add(194, "Connected road (2☺)");
			tile.Add(195, "Connected road (3☺)");
			tile.Add(196, "Conduit");
			tile.Add(197, "Illuminated conduit (100p)");
			tile.Add(198, "Illuminated conduit (200p)");
			tile.Add(199, "Illuminated conduit (300p)");
			tile.Add(200, "Illuminated conduit (400p)");
			tile.Add(201, "Illuminated conduit (500p)");
			tile.Add(202, "Illuminated conduit (600p)");
			tile.Add(203, "Illuminated conduit (700p)");
			// Tytopop and Hive are the creatures and homes the Dangers page warns about as eating
			// through infrastructure.
			tile.Add(204, "Tytopop");
			tile.Add(205, "Hive");
			// These five structures are the same ones laid out on the pirate database pages.
			// Energy funnel has two ids, 216 and 217, sharing one label, like the conveyors.
			tile.Add(212, "Verse portal");
			tile.Add(213, "Particle accelerator");
			tile.Add(214, "Ship factory");
			tile.Add(215, "Terraformer");
			tile.Add(216, "Energy funnel");
			tile.Add(217, "Energy funnel");
			// Ids 240 to 253 are fourteen collectible items, and 254 and 255 end the table. The
			// highest id used is 255, so every tile id in this table fits in one byte.
			tile.Add(240, "A purple sea urchin");
			tile.Add(241, "A matching pair of socks");
			tile.Add(242, "A golden record");
			tile.Add(243, "A toy spaceship");
			tile.Add(244, "A subterranean relic");
			tile.Add(245, "Codepage 437");
			tile.Add(246, "The scrolls of Vectron");
			tile.Add(247, "Beandog");
			tile.Add(248, "A fossil");
			tile.Add(249, "A plastic can harness");
			tile.Add(250, "A blade");
			tile.Add(251, "Ro-Buddy");
			tile.Add(252, "A footprint");
			tile.Add(253, "The pirate's flag");
			tile.Add(254, "Any ground");
			tile.Add(255, "Any air");

			// The resource wording is identical to the tile wording for the same id, so renaming
			// an item means editing both tables or they will disagree. The 53 entries cover 1 to
			// 16, 32 to 46, 47, 64, 65, 96, 97 and 128 to 144. Buildings, terrain and collectibles
			// have no resource name.
			resource.Add(1, "Lithrogen liquid");
			resource.Add(2, "Calcygen powder");
			resource.Add(3, "Potanium ore");
			resource.Add(4, "Ranium ore");
			resource.Add(5, "Chronc ore");
			resource.Add(6, "Cobron chunks");
			resource.Add(7, "Ird ore");
			resource.Add(8, "Nipper ore");
			resource.Add(9, "Subalt ore");
			resource.Add(10, "Gomium ore");
			resource.Add(11, "Nitygen gas");
			resource.Add(12, "Silitz crystals");
			resource.Add(13, "Susnic powder");
			resource.Add(14, "Letin ore");
			resource.Add(15, "Oxorine gas");
			resource.Add(16, "Plasnon");
			resource.Add(32, "Lithrogen canister");
			resource.Add(33, "Condensed calcygen");
			resource.Add(34, "Potanium lattice");
			resource.Add(35, "Powdered ranium");
			resource.Add(36, "Chronc bar");
			resource.Add(37, "Refined cobron");
			resource.Add(38, "Ird bar");
			resource.Add(39, "Nipper bar");
			resource.Add(40, "Subalt bar");
			resource.Add(41, "Gomium bar");
			resource.Add(42, "Nitygen canister");
			resource.Add(43, "Silitz pellets");
			resource.Add(44, "Refined susnic");
			resource.Add(45, "Letin bar");
			resource.Add(46, "Oxorine canister");
			resource.Add(64, "Silird chunk");
			resource.Add(65, "Calron chunk");
			// Organics and Life forms count as resources, which fits story4 asking the player to
			// beam life forms down from the cargo bay into a dwelling.
			resource.Add(96, "Organics");
			resource.Add(97, "Life forms");
			resource.Add(47, "Meteor");
			// Ids 128 to 144 are the factory products from the Production pages, though not at a
			// fixed offset from their inputs. For example, Lithrogen canister 32 becomes Juice
			// 128, Nitygen canister 42 becomes Fuel 138, and Calron 65 becomes Hard plating 144.
			resource.Add(128, "Juice");
			resource.Add(129, "Fluff");
			resource.Add(130, "Hard metal");
			resource.Add(131, "Enriched ranium");
			resource.Add(132, "Metal");
			resource.Add(133, "Crayons");
			resource.Add(134, "Metal plating");
			resource.Add(135, "Conductor");
			resource.Add(136, "Sunlight cup");
			resource.Add(137, "Valuables");
			resource.Add(138, "Fuel");
			resource.Add(139, "Glass");
			resource.Add(140, "Poison");
			resource.Add(141, "Soft metal");
			resource.Add(142, "Plasnon canister");
			resource.Add(143, "Transparent plating");
			resource.Add(144, "Hard plating");

			// Centre ids start at 1, with no entry for 0. Ids 1 to 16 are single objects and 17 to
			// 52 are binaries.
			centre.Add(1, "Black hole");
			centre.Add(2, "White hole");
			centre.Add(3, "Worm hole");
			centre.Add(4, "Neutron star");
			centre.Add(5, "Pulsar");
			centre.Add(6, "Magnetar");
			centre.Add(7, "Nebula");
			centre.Add(8, "Black dwarf");
			centre.Add(9, "Brown dwarf");
			centre.Add(10, "Red dwarf");
			centre.Add(11, "White dwarf");
			centre.Add(12, "Yellow main sequence");
			centre.Add(13, "Red main sequence");
			centre.Add(14, "Blue main sequence");
			centre.Add(15, "Red giant");
			centre.Add(16, "Blue giant");
			// The binaries pair eight kinds in a fixed order: black hole, black dwarf, brown
			// dwarf, red dwarf, white dwarf, then yellow, red and blue main sequence. Each kind is
			// paired with itself and with every later kind. That gives runs of 8, 7, 6, 5, 4, 3, 2
			// and 1, for 36 ids: black hole takes 17 to 24, black dwarf 25 to 31, and so on down
			// to 52. Each unordered pair appears once.
			centre.Add(17, "Black hole binary");
			centre.Add(18, "Black hole & black dwarf binary");
			centre.Add(19, "Black hole & brown dwarf binary");
			centre.Add(20, "Black hole & red dwarf binary");
			centre.Add(21, "Black hole & white dwarf binary");
			centre.Add(22, "Black hole & yellow main sequence binary");
			centre.Add(23, "Black hole & red main sequence binary");
			centre.Add(24, "Black hole & blue main sequence binary");
			centre.Add(25, "Black dwarf binary");
			centre.Add(26, "Black dwarf & brown dwarf binary");
			centre.Add(27, "Black dwarf & red dwarf binary");
			centre.Add(28, "Black dwarf & white dwarf binary");
			centre.Add(29, "Black dwarf & yellow main sequence binary");
			centre.Add(30, "Black dwarf & red main sequence binary");
			centre.Add(31, "Black dwarf & blue main sequence binary");
			centre.Add(32, "Brown dwarf binary");
			centre.Add(33, "Brown dwarf & red dwarf binary");
			centre.Add(34, "Brown dwarf & white dwarf binary");
			centre.Add(35, "Brown dwarf & yellow main sequence binary");
			centre.Add(36, "Brown dwarf & red main sequence binary");
			centre.Add(37, "Brown dwarf & blue main sequence binary");
			centre.Add(38, "Red dwarf binary");
			centre.Add(39, "Red dwarf & white dwarf binary");
			centre.Add(40, "Red dwarf & yellow main sequence binary");
			centre.Add(41, "Red dwarf & red main sequence binary");
			centre.Add(42, "Red dwarf & blue main sequence binary");
			centre.Add(43, "White dwarf binary");
			centre.Add(44, "White dwarf & yellow main sequence binary");
			centre.Add(45, "White dwarf & red main sequence binary");
			centre.Add(46, "White dwarf & blue main sequence binary");
			centre.Add(47, "Yellow main sequence binary");
			centre.Add(48, "Yellow main sequence & red main sequence binary");
			centre.Add(49, "Yellow main sequence & blue main sequence binary");
			centre.Add(50, "Red main sequence binary");
			centre.Add(51, "Red main sequence & blue main sequence binary");
			centre.Add(52, "Blue main sequence binary");

			// From here the text collection gets its remaining entries, grouped by screen: menus
			// and options, credits, loading, the cosmos view, ship rooms, stations, status
			// messages, crew, news, minigames, story and help.
			text.Add("newGame", "New game");
			text.Add("regenerate", "Regenerate cosmos");
			text.Add("play", "Play");
			text.Add("credits", "Credits");
			text.Add("options", "Options");
			text.Add("optionsSelect", "Select with ↑↓ change value with ←→");
			text.Add("language", "Language");
			text.Add("autosave", "Auto-save");
			text.Add("obfuscateSave", "Obfuscate saved player data");
			text.Add("transitionCinematics", "Transition cinematics");
			text.Add("interfaceBeep", "Interface beep");
			// The key linuxWindowRefresh and its label Automatic terminal refresh differ in
			// wording; the key is the lookup handle and the label is only what is shown.
			text.Add("linuxWindowRefresh", "Automatic terminal refresh");
			text.Add("neutralInterfaceColour", "Neutral interface colour");
			text.Add("actionInterfaceColour", "Action interface colour");
			text.Add("sampleText", "Sample text");
			text.Add("on", "On");
			text.Add("off", "Off");
			// The language names are keyed by lower-case tags, en-gb and en-us, rather than by
			// words.
			text.Add("en-gb", "English (UK)");
			text.Add("en-us", "English (US)");

			text.Add("credits3", "Programming and artwork by Orin Vale");
			text.Add("credits4", "Intro music by Nightfern/Pixel Orchard");
			text.Add("credits5", "In-game music by tidalwhim");
			text.Add("credits6", "Thanks to those who support Startron on TIG forums");
			text.Add("credits7", "Special thanks to:");
			text.Add("credits8", "'Quillstar', 'brenkel', 'Harrowby' & 'Tamsinq'");
			text.Add("credits9", "Made possible with:");
			text.Add("credits10", ".NET Core, NCursesW, Visual Studio & C#");
			text.Add("credits11", "☺");

			text.Add("squishedHelp1", "Your game window has been squished vertically so it fits better ☺");
			text.Add("squishedHelp2", "Optimum resolution is 1280x1024 or greater");

			text.Add("missingFile", "Missing or corrupt cosmos file");
			text.Add("generating", "Generating cosmos");
			text.Add("saving", "Saving");

			text.Add("invalid", "Invalid entity");
			text.Add("rocks", "Rocks");
			text.Add("materialName1", "Debris");
			text.Add("materialName2", "Materials");
			text.Add("materialName3", "Junk");
			text.Add("materialName4", "Scrap");
			text.Add("minor", "Minor");
			text.Add("unknownEntity", "Unidentified entity");
			text.Add("nameStation", "Station");
			text.Add("namePlatform", "Platform");
			text.Add("nameOutpost", "Outpost");
			text.Add("nameBase", "Base");
			text.Add("nameArray", "Array");
			text.Add("nameConstruct", "Construct");
			// The readout lines begin with a space and end with a <br/> marker, so a count can be
			// put in front of each one. For example, 12 followed by the systems entry gives "12
			// systems<br/>". The title line also ends in <br/>, so the lines after it start on new
			// lines.
			text.Add("generationReadoutTitle", "Cosmos generated with:<br/>");
			text.Add("generationReadoutSystems", " systems<br/>");
			text.Add("generationReadoutWormholes", " wormholes<br/>");
			text.Add("generationReadoutRockyPlanets", " rocky planets<br/>");
			text.Add("generationReadoutGasPlanets", " gas planets<br/>");
			text.Add("generationReadoutMoons", " moons<br/>");
			text.Add("generationReadoutAsteroids", " asteroid fields<br/>");
			text.Add("generationReadoutDebris", " chunks of debris<br/>");
			text.Add("generationReadoutSpaceStations", " space stations<br/>");
			text.Add("generationReadoutShips", " other ships<br/>");
			// The twelve generationNo lines each end in <br/> like the readout lines. They can
			// therefore be appended after the counts as extra lines in the same block.
			text.Add("generationNoUrchin", "No collectible urchin though :(<br/>");
			text.Add("generationNoSocks", "No collectible pair of socks though :(<br/>");
			text.Add("generationNoShip", "No collectible toy ship though :(<br/>");
			text.Add("generationNoRelic", "No collectible floating relic though :(<br/>");
			text.Add("generationNo437", "No collectible codepage 437 though :(<br/>");
			text.Add("generationNoScrolls", "No collectible scrolls of Vectron though :(<br/>");
			text.Add("generationNoBeandog", "No beandogs though :(<br/>");
			text.Add("generationNoFossil", "No collectible fossil though :(<br/>");
			text.Add("generationNoTrash", "No trash to clean up though :(<br/>");
			text.Add("generationNoBlade", "No pointless McGuffin blade though :(<br/>");
			text.Add("generationNoRobuddy", "No collectible robuddy though :(<br/>");
			text.Add("generationNoFootprint", "No collectible footprint to find though :(<br/>");
			text.Add("system", "system");
			text.Add("nebula", "nebula");
			text.Add("wormHole", "worm hole");
			text.Add("zoomIn", "Zoom in");
			text.Add("zoomOut", "Zoom out");
			text.Add("music", "Toggle music");
			text.Add("quit", "Quit");

			text.Add("bridge", "Bridge");
			text.Add("readyroom", "Ready room");
			text.Add("cargoBay", "Cargo bay");
			text.Add("engineering", "Engineering");
			text.Add("overview", "Overview");
			text.Add("log", "Log (`)");

			text.Add("transmissions", "Transmissions");
			text.Add("noTransmissions", "No transmissions received");
			text.Add("scrollTransmissions", "Ctrl+↑ / Ctrl+↓ to browse");
			text.Add("incomingTransmission", "Incoming transmission");
			// This entry holds only spaces. If it is drawn over the incomingTransmission text to
			// blank it, it must stay at least as wide as that wording.
			text.Add("incomingTransmissionBlank", "                     ");
			text.Add("captainsLog", "Captain's log");

			text.Add("wormHoleTravel", "Use worm hole");
			text.Add("autosaving", "Auto-saving");
			text.Add("pan", "Pan with ↑←↓→");
			text.Add("flag", "Flag system");
			text.Add("select", "Select with ↑↓");
			text.Add("goToEntity", "Go to body");
			// These labels end in a colon and a space, leaving room for a value to follow
			// directly, as in "Science: " followed by a number.
			text.Add("science", "Science: ");
			text.Add("tourism", "Tourism: ");
			text.Add("production", "Production: ");
			text.Add("flip", "Flip sides");
			// beamUp and beamDown share the same label, so the displayed text does not show which
			// direction a beam goes; only the key differs.
			text.Add("beamUp", "Beam (space)");
			text.Add("beamDown", "Beam (space)");
			text.Add("deconstruct", "Deconstruct");
			text.Add("collect", "Collect all");
			text.Add("mine", "Mine");
			text.Add("mining", "Mining");
			text.Add("dock", "Dock");
			text.Add("refuel", "Refuel (space)");
			text.Add("buildMenu", "Build menu");
			text.Add("buildMenuInstructions", "Ctrl+↑ / Ctrl+↓");
			// Build ends in a space so that a structure name can follow, giving for example "Build
			// Mine".
			text.Add("build", "Build ");
			text.Add("buildInstructions", "Space/Enter to build");
			text.Add("aboveGround", "Above ground: ");
			text.Add("onGround", "On ground: ");
			text.Add("actionStations", "Action stations");
			text.Add("generalStats", "General stats");
			text.Add("crew", "Crew listing");
			text.Add("inSystem", "System");
			text.Add("targetEntity", "Heading");
			text.Add("inEntity", "Orbitting");
			text.Add("overTile", "Local area");
			text.Add("chits", "Chits");
			text.Add("shieldsUp", "Shields up");
			text.Add("shieldsDown", "Shields down");
			// Each action label starts with a hyphen, and those that take a target end in a space.
			// For example, "-Scan " followed by a body name reads "-Scan " then the name, while
			// "-Toggle shields" stands alone.
			text.Add("hail", "-Hail ");
			text.Add("jam", "-Jam all frequencies");
			text.Add("shields", "-Toggle shields");
			text.Add("scan", "-Scan ");
			text.Add("beamIn", "-Beam in from ");
			text.Add("beamOut", "-Beam out to ");
			text.Add("grab", "-Grab ");
			text.Add("ram", "-Prepare for ramming speed");
			text.Add("backAway", "-Back away slowly");
			text.Add("evasiveManeuvers", "-Evasive manoeuvres");
			text.Add("fireFutons", "-Fire futons at ");
			text.Add("zap", "-Zap ");
			text.Add("destruct", "-Emergency destruction system");
			text.Add("destructTitle", "DANGER");
			text.Add("destructDisclaimer", "EMERGENCY DESTRUCTION SYSTEM");
			text.Add("destructProcedure1", "SELF DESTRUCT PROCEDURE:");
			text.Add("destructProcedure2", "TYPE 'DEAD'");
			// The number is turned into text once, at construction, so the message reads "ON
			// ACTIVATION SHIP WILL DETONATE IN T MINUS 30 SECONDS". Changing the countdown shown
			// means changing this literal 30.
			text.Add("destructProcedure3", "ON ACTIVATION SHIP WILL DETONATE IN T MINUS " + 30.ToString() + " SECONDS");
			text.Add("destructAbort", "ABORT DESTRUCTION SEQUENCE");

			text.Add("shelfSelect", "Browse with ←→");
			text.Add("noCollectible", "Nothing");
			text.Add("dust", "Dust");
			text.Add("cobweb", "Cobweb");
			text.Add("repair", "Repair");
			text.Add("addons", "Addons");
			text.Add("noAddon", "No addon");
			text.Add("grabberAddon", "Exterior manipulator");
			text.Add("wormHoleAddon", "Integrity field emitter");
			text.Add("pinkThrusters", "Pink thruster trails");
			text.Add("mintThrusters", "Mint thruster trails");
			text.Add("cyanThrusters", "Cyan thruster trails");
			text.Add("zoomDriveAddon", "Zoom drive");
			text.Add("radiationNeutraliserAddon", "Radiation disruption neutraliser");
			text.Add("damage", "Damage");
			text.Add("noDamage", "No damage");
			text.Add("cosmosDriveDamage", "Cosmos drive");
			text.Add("systemDriveDamage", "System drive");
			text.Add("communicationsDamage", "Communications array");
			text.Add("telepopperDamage", "Telepopper relay");
			text.Add("repairCost", "Cost to repair:");
			text.Add("petroop", "Petroop");
			text.Add("convertFuel", "Convert fuel to petroop");
			text.Add("upgradePetroop", "Upgrade petroop storage");
			text.Add("noCargo", "No cargo");
			text.Add("leave", "Leave");
			text.Add("fine", "Fine");

			text.Add("scrapShop", "Bob's Scrapyard");
			// The bar names are keyed bar0 to bar5 with no gaps, six names in all.
			text.Add("bar0", "Lepton's Bar");
			text.Add("bar1", "Planck's Bar");
			text.Add("bar2", "BARyon");
			text.Add("bar3", "Kelvin's Bar");
			text.Add("bar4", "Gluon's Bar");
			text.Add("bar5", "Space Bar");
			text.Add("rockBlaster", "Rock Blaster");
			text.Add("mazeBase", "Maze Base");
			text.Add("talk", "Talk to patrons");
			text.Add("playSpacejack", "Play Spacejack");
			text.Add("work", "Work");
			text.Add("spacejack", "Spacejack");
			text.Add("randomPatron", "Random patron at the bar");
			text.Add("partsShop", "Parts shop");
			text.Add("addonsShop", "Addons shop");
			text.Add("database", "Cosmic database");
			text.Add("pirateHideout", "Pirate hideout");
			text.Add("bank", "Bank");
			text.Add("administration", "Administration");
			text.Add("you", "On you");
			text.Add("yourBank", "In bank");
			// yourBank and inBank hold the same wording under two keys, so either key shows "In
			// bank".
			text.Add("inBank", "In bank");
			text.Add("buy", "Buy");
			text.Add("sell", "Sell");
			text.Add("increase", "Increase");
			text.Add("decrease", "Decrease");
			text.Add("withdraw", "Withdraw");
			text.Add("deposit", "Deposit");
			text.Add("buyHelp", "Buy with enter");
			text.Add("sellHelp", "Sell with backspace");
			// Page and of carry their own spaces for joining around two numbers: "Page " + 2 + "
			// of " + 5 reads "Page 2 of 5".
			text.Add("page", "Page ");
			text.Add("of", " of ");
			text.Add("alreadyPurchased", "This addon has already been installed");
			text.Add("walk", "Walk with ↑↓");
			// The fine text is built from pieces. fine1 ends in ¢ so the amount follows it
			// directly, and fine2 and fine3 wrap a place name. For example, fine2, a station name
			// and fine3 read "You're not flying away from " + name + " until it's paid".
			text.Add("fine1", "Your activities have incurred a fine of: ¢");
			text.Add("fine2", "You're not flying away from ");
			text.Add("fine3", " until it's paid");
			text.Add("pay", "Pay fine");

			text.Add("scienceDelegate", "A scientist is requesting assistance");
			text.Add("tourismDelegate", "A casino owner needs a favour");
			text.Add("productionDelegate", "A business-friend wants help");
			text.Add("handIn", "Hand in");
			text.Add("gained", "You are rewarded: ¢");
			// The braces are plain text in these strings, not interpolation, because none of the
			// literals has a $ prefix. Whatever uses them must replace {amount}, {resource} and
			// {reward} by those exact names.
			text.Add("workScience", "The labs aboard require {amount}x {resource}<br/>and will be happy to pay ¢{reward} upon receipt");
			text.Add("workTourism", "We need {amount}x {resource}<br/>to satisfy the gambling demands of our customers.<br/>In exchange, your cut will be ¢{reward}");
			text.Add("workProduction", "A shipment of {amount}x {resource}<br/>has been requested nearby<br/>You will be reimbursed ¢{reward}<br/>for your assistance");
			
			text.Add("built", " built");
			text.Add("received", "Received ");
			text.Add("collectedCollectible", "You found ");
			text.Add("receivedLoot", "Received a collection of resources");
			text.Add("collected", "Beamed all resources from storage yards to cargo bay");
			text.Add("noYard", "No storage yards found on surface");
			text.Add("buildWarningInvalid", "Cannot build this here");
			text.Add("buildWarningInsufficient", "Not enough resources to build this");
			text.Add("buildWarningNotClear", "Unstable building conditions");
			text.Add("noFunds", "You do not have sufficient chits for that");
			text.Add("notAvailable", "That is not available for purchase");
			text.Add("fullInventory", "Inventory full");
			text.Add("noBeamSite", "Beam down site is blocked");
			text.Add("nothingToBeam", "Nothing to beam down");
			// wormHoled1 and wormHoled2 wrap a system name. With Cattus, the system named in
			// story1, they read "Worm holed to the Cattus system".
			text.Add("wormHoled1", "Worm holed to the ");
			text.Add("wormHoled2", " system");
			text.Add("wormHoledFail", "This worm hole does not appear to have an exit");
			text.Add("collectibleWarning", "Something seems to be blocking us");
			text.Add("crewFull", "Cannot add any more crew");
			text.Add("oldCosmos", "This cosmos has been loaded from a previous version");
			text.Add("damagedCosmosDrive", "Your cosmos drive has worn out from use - head to engineering to repair it");
			text.Add("damagedSystemDrive", "Your system drive has worn out from use - head to engineering to repair it");
			text.Add("damagedCommunications", "Your communications array has worn out from use - head to engineering to repair it");
			text.Add("damagedTelepopper", "Your telepopper relay has worn out from use - head to engineering to repair it");
			text.Add("telepopperMiningDoubled", "Surface operation time doubled due to manual resource transfer (telepopper relay damaged)");
			text.Add("nothingToHail", "There is nothing to hail");
			text.Add("hailedTransmission", "There is an incoming transmission for you Captain");
			text.Add("noResponse", "No response");
			text.Add("nothingToScan", "Scanners show nothing in our vicinity");
			text.Add("scanRocks", "Scanners are picking up a collection of medium to large<br/>asteroids in the vicinity");
			text.Add("scanMoon", "Scanners are picking up various minerals on the surface<br/>of the nearby moon sized world");
			text.Add("scanPlanet", "Scanners are picking up various minerals and possible<br/>life forms on the surface of the nearby world");
			text.Add("scanGasGiant", "Scanners are picking up a collection of medium to large<br/>land masses within the nearby gas giant");
			text.Add("scanMaterial", "Scanners indicate this object to be of unknown origin but<br/>containing various precious materials");
			text.Add("scanShip", "Scanners indicate another ship in the vicinity with<br/>unknown intent and allegiance");
			text.Add("scanStation", "Scanners indicate there are numerous life forms and<br/>precious materials aboard the nearby space station");
			text.Add("scanWorm", "Scanners show this life form to be some kind of giant worm<br/>Its method of propulsion and nourishment cannot be determined");
			text.Add("scanWhale", "Scanners are unable to determine if this is a life form but<br/>it appears to have what looks like a heart and possibly a circulatory system");
			text.Add("futonsFired", "Firing futons! ... we don't have anywhere to sleep anymore :(");
			text.Add("noFutonsFired", "We have no more futons :(");
			text.Add("nothingToEvade", "What are we evading?");
			text.Add("evadeStatic", "It's not as though we're going to hit it");
			text.Add("evadeLargeObject", "I don't think it's going to jump out at us");
			text.Add("evadeObject", "Performing evasive manoeuvres");
			text.Add("nothingToRam", "What are we ramming?");
			text.Add("ramMaterials", "The sudden change in velocity has caused the object to disintegrate");
			text.Add("ramLargeObject", "Ramming that would not end well for us");
			text.Add("ramShip", "Ramming them has damaged both vessels considerably");
			text.Add("ramWorm", "Ramming the worm has damaged our vessel considerably");
			text.Add("ramWhale", "Ramming the whale has damaged our vessel considerably");
			text.Add("nothingToJam", "Jamming all communication in the area");
			text.Add("jamInanimate", "I don't believe this is transmitting anything<br/>But we're jamming it anyway");
			text.Add("jamLargeObject", "It's too large to jam all frequencies effectively");
			text.Add("jamShip", "Jamming their communications");
			text.Add("jamWorm", "Jamming all frequencies");
			text.Add("jamWhale", "Jamming all frequencies");
			text.Add("nothingToBackAway", "Not sure what we're backing away from");
			text.Add("backAwayMaterials", "Putting some distance between us and it");
			text.Add("backAwayLargeObject", "We are a safe distance away already");
			text.Add("backAwayShip", "Putting some distance between us and them");
			text.Add("backAwayWorm", "Putting some distance between us and the worm");
			text.Add("backAwayWhale", "Putting some distance between us and the whale");
			text.Add("shieldsShip", "The captain wants to know why we have raised shields");
			text.Add("blackHoleInterference", "Communications interference from nearby black hole");
			text.Add("blackHoleNeutralised", "Communications interference neutralised");
			// GetResourceName is called here, well after the resource table was filled. Keeping
			// these lines below that table matters if the lookup reads it; id 138 there is Fuel.
			// The warning would then read "This action requires 10 Fuel from the cargo bay", and
			// id 144 puts "Hard plating" into the two petroop messages.
			text.Add("fuelConvertWarning", "This action requires 10 " + GetResourceName(138) + " from the cargo bay");
			text.Add("fuelConvertSuccess", "Converted 10 " + GetResourceName(138) + " from the cargo bay to petroop");
			text.Add("petroopUpgradeWarning", "This action requires 10 " + GetResourceName(144) + " from the cargo bay");
			text.Add("petroopUpgradeSuccess", "Increased petroop storage using 10 " + GetResourceName(144) + " from the cargo bay");
			text.Add("petroopEmpty", "Your ship cannot travel through interstellar space without petroop");
			text.Add("lowPetroop", "Your ship only has enough petroop for 1 more system hop");
			// The price is turned into text at construction, giving "This action requires ¢100"
			// and "Purchased petroop for ¢100".
			text.Add("fuelPumpWarning", "This action requires ¢" + 100.ToString());
			text.Add("fuelPumpSuccess", "Purchased petroop for ¢" + 100.ToString());
			text.Add("fuelPumpFull", "Your petroop storage is full");
			text.Add("selfDestructed", "You have been given a new ship - don't blow it up this time");
			text.Add("meteorLanded", "A meteor just landed");
			text.Add("cannotHandIn", "You do not have what they're asking for");

			// The species names stand alone, while the ranks and roles below are pieces to join
			// around a name. The ranks end in a space and the roles begin with one, so "Lt. " +
			// name + " Engineer" reads naturally.
			text.Add("catto", "Catto");
			text.Add("beeboop", "Beeboop");
			text.Add("vectron", "Vectron");
			text.Add("lintorian", "Lintorian");
			text.Add("grogA", "Grog α");
			text.Add("grogB", "Grog ß");
			text.Add("doggo", "Doggo");
			text.Add("commander", "Cmdr. ");
			text.Add("lieutenantCommander", "Lt. Cmdr. ");
			text.Add("lieutenant", "Lt. ");
			text.Add("crewman", "Crewman ");
			text.Add("ensign", "Ensign ");
			text.Add("passenger", " Passenger");
			text.Add("engineer", " Engineer");
			text.Add("doctor", " Doctor");
			text.Add("waster", " Waster");
			text.Add("pirateLord", "Pirate Lord ");
			text.Add("pirate", "Pirate ");
			text.Add("unknown", "Unknown ");

			// Event headlines that end in "on " expect a place name, and eventIn and eventSystem
			// can then add the system. For example, "Tourism booms on " + body + " in the " +
			// system + " system".
			text.Add("eventTamper", "Suspected sabotage attempt at Startron News Network");
			text.Add("eventSpace", "Cattos make it to space!");
			text.Add("eventHiveDestroy", "Cattos destroy indigenous population on ");
			text.Add("eventColony", "Cattos start off-world colony on ");
			text.Add("eventGamble", "Gambler wins big at spacejack!");
			text.Add("eventPirate", "Pirate tax-evasion suspected aboard ");
			text.Add("eventCollectible", "Rare artefact discovered on ");
			text.Add("eventTourism", "Tourism booms on ");
			text.Add("eventScience", "Scientific discoveries made on ");
			text.Add("eventPollution", "Pollution concerns over colony on ");
			text.Add("eventGrogReveal", "Mysterious force awakens and begins transmitting in the cosmos");
			text.Add("eventMeteor", "Meteor landing spotted on ");
			text.Add("eventSpaceStationAttack", "Unprovoked attack on ");
			text.Add("eventIn", " in the ");
			text.Add("eventSystem", " system");

			text.Add("gameOver", "Game Over");
			text.Add("score", "Score: ");
			text.Add("highScore", "High score: ");
			text.Add("pressSpace", "Press space to play");

			text.Add("deal", "Deal");
			text.Add("drawCard", "Draw another card");
			text.Add("bet", "Bet");
			text.Add("otherPlayersDrawing", "Other players are drawing cards");
			text.Add("fold", "Fold");
			text.Add("betChits", "Bet ¢");
			text.Add("placeBet", "Place bet");
			text.Add("otherPlayersBetting", "Other players are betting");
			text.Add("playAgain", "Play again");
			text.Add("noWin", "Nobody won");
			text.Add("youWin", "You won!");
			// The three winner lines name a catto to the left, a lintorian opposite and a beeboop
			// to the right, the other seats at the Spacejack table besides the player.
			text.Add("leftWin", "The catto on your left won!");
			text.Add("topWin", "The lintorian opposite you won!");
			text.Add("rightWin", "The beeboop on your right won!");
			text.Add("winnings", "Winnings: ¢");

			text.Add("level", "Level: ");
			text.Add("mazeBaseBlurb0", "Rescue the green aliens");
			text.Add("mazeBaseBlurb1", "Fight off the red aliens");
			text.Add("mazeBaseBlurb2", "with your space sword");

			text.Add("mazeBaseLoseBlurb0", "Game over");
			text.Add("mazeBaseLoseBlurb1", "You were absorbed by fuzzy red aliens");

			text.Add("mazeBaseWinBlurb", "You won!");
			text.Add("mazeBaseAliensSaved", "Aliens saved: ");
			text.Add("mazeBaseWinCookie0", "You saved all the baby aliens!");
			text.Add("mazeBaseWinCookie1", "Please consume 1x cookie.");

			text.Add("mazeBaseWinLolBlurb0", "CONGLATURATION !!!");
			text.Add("mazeBaseWinLolBlurb1", "YOU HAVE COMPLETED");
			text.Add("mazeBaseWinLolBlurb2", "A GREAT GAME.");
			text.Add("mazeBaseWinLolBlurb3", "AND PROOVED THE JUSTICE");
			text.Add("mazeBaseWinLolBlurb4", "OF OUR CULTURE.");
			text.Add("mazeBaseWinLolBlurb5", "NOW GO AND REST OUR");
			text.Add("mazeBaseWinLolBlurb6", "HERO !");
			text.Add("back", "Back");
			text.Add("mazeBaseKey", "I need a key to get through here");

			text.Add("interface", "Interface");
			text.Add("terraformer", "Terraformer");
			text.Add("soilColour", "Soil colour");
			text.Add("noSoil", "Unsuitable atmospheric conditions");
			text.Add("generateTree", "Grow trees");
			text.Add("generateGrass", "Grow grass");

			text.Add("energyFunnel", "Energy funnel");
			text.Add("energyFunnelOffline", "Funnel offline");
			text.Add("energyFunnelOnline", "Funnel online");
			text.Add("energyFunnelFunnel1", "Funnel energy from");
			text.Add("energyFunnelFunnel2", "local star");
			text.Add("energyFunnelCharged", "Funnel charged");
			text.Add("energyFunnelNotCharged", "Funnel not charged");
			text.Add("energyFunnelAimedAt", "Exhaust aimed at:");
			text.Add("energyFunnelAimCosmos", "Aim funnel exhaust with ↑←↓→");
			text.Add("energyFunnelAimSystem", "Aim funnel exhaust with ↑↓");
			text.Add("energyFunnelZoomIn", "Zoom in");
			text.Add("energyFunnelZoomOut", "Zoom out");
			text.Add("energyFunnelNoEntity", "No entities");
			text.Add("energyFunnelEntityDestroyed", "Entity missing");
			text.Add("energyFunnelFire", "Purge energy funnel*");
			text.Add("energyFunnelDisclaimer", "*Do not aim at eyes or face");
			text.Add("energyFunnelSelf", "Destroying current entity not recommended");

			// The patron conversations are keyed patronConversation0 to patronConversation24 with
			// no gaps, 25 entries. Line breaks inside each one are written as <br/> markers.
			text.Add("patronConversation0", "1010100 1101000 1101001 1110011 0100000 1101001<br/>1110011 0100000 1100001 1101110 0100000 1101001<br/>1101110 1110110 1100001 1110011 1101001 1101111<br/>1101110 0100000 1101111 1100110 0100000 1110000<br/>1110010 1101001 1110110 1100001 1100011 1111001<br/>0100001");
			text.Add("patronConversation1", "Praise Vectron!<br/><br/>You know, from the scrolls?<br/>I'm sure someone said something about scrolls...<br/>The ancient scrolls of Vectron?<br/>But then nobody I know has actually seen them...<br/>By Vectron's face, I sure hope someone finds the<br/>scrolls one day!");
			text.Add("patronConversation2", "Strange what turns up in the lithrogen seas and<br/>rivers on a planet's surface...");
			text.Add("patronConversation3", "I hear the first footprints on the moon were an<br/>awfully long time ago - I should like to have seen<br/>them in their prime.");
			text.Add("patronConversation4", "You can find some amazing things out there if you<br/>look hard enough ;)");
			text.Add("patronConversation5", "Have you ever gone through a worm hole?");
			text.Add("patronConversation6", "I wonder why there are no green stars...");
			text.Add("patronConversation7", "Watch out for pirates!");
			text.Add("patronConversation8", "Some say the Grog α and Grog ß have been fighting<br/>for millenia now.<br/><br/>Don't get caught up in one of their conflicts!");
			text.Add("patronConversation9", "Do you ever feel like you're being controlled?<br/>Did I say that of my own free will or is there<br/>someone pulling the strings?");

			text.Add("patronConversation10", "Check out them bits of floating space junk for<br/>shiny things you should");
			text.Add("patronConversation11", "Were you lucky enough to catch the conference on<br/>philosotropics?<br/>They were really touching on some ground breaking<br/>stuff.");
			text.Add("patronConversation12", "Do you think if you are small enough, there's no way<br/>to see white light?");
			text.Add("patronConversation13", "Bet you can't beat my high score on Rock Blaster");
			text.Add("patronConversation14", "Do you believe in space bugs?");
			text.Add("patronConversation15", "I just enjoy staring out the window and watching the<br/>cosmos go by");
			text.Add("patronConversation16", "You mean your species has a central set of guiding<br/>principles that you all have to follow for the good<br/>of the cosmos?<br/><br/>Sounds like a good idea to me - maybe we should get<br/>the pirates on board too.");
			text.Add("patronConversation17", "I used to be an explorer like you, but then I took<br/>a hypo-dart to the knee");
			text.Add("patronConversation18", "Do you ever wonder how machines can move and talk?<br/><br/>I see no tiny life forms running the gears and<br/>moving their limbs...<br/>But then I see no such thing in you either; you run<br/>on food and juice.<br/><br/>I guess we must have figured out what robots eat...");
			text.Add("patronConversation19", "Do you think maybe this cosmos is a test to see if<br/>the life within can figure out enough things to<br/>create a new cosmos?<br/><br/>Maybe some day we'll create a new cosmos and life<br/>will do its thing all over again in a better,<br/>custom-made cosmos.<br/><br/>Maybe that's how cosmoses reproduce...");
			text.Add("patronConversation20", "Have you seen the new IG-88?");
			text.Add("patronConversation21", "Don't let on that you don't know how to play<br/>Spacejack - the sharks will see you coming");
			text.Add("patronConversation22", "When you play, play for 21, but no higher...");
			text.Add("patronConversation23", "Lovely weather we're having ☺");
			text.Add("patronConversation24", "Have you ever tried to extract essence of Tytopop?");

			// The story entries run story1 to story8. story4N is a second version of step four,
			// for a mine that was not built over a valuable deposit; story4 assumes it was.
			text.Add("story1", "Yay! We made it to space!<br/><br/>Now that you're finally up in orbit, we need you<br/>to start our space-faring civilisation with an<br/>automated mining operation.<br/><br/>We've supplied you with most of what you'll need<br/>for this but you'll have to collect a few things<br/>from our heliocentric space station first.<br/><br/>Go to 'Space Dock 1' in the 'Cattus' system.");
			text.Add("story2", "Right, now you're here, you'll need to pick up the<br/>following:<br/> 2x crayons<br/> 1x juice<br/> 1x fluff<br/> 4x sunlight cups<br/> 2x soft metal<br/><br/>This is valuable stuff, so don't mess up.");
			text.Add("story3", "Excellent! You'll want to find a suitable place to<br/>build a mine and start our mining colony so have a<br/>hunt for somewhere you can mine something valuable.<br/>(Check the shops for what sells)<br/><br/>Remember to find a system with sufficient solar<br/>energy unless you're planning to build an explosion<br/>chamber to power this thing.");
			text.Add("story4", "So we've got a mine above something valuable right?<br/><br/>Now, that thing is going to need workers to operate<br/>it & energy to run the mechanism.<br/><br/>Build a dwelling & a sunlight absorber nearby, but<br/>not too close - a road & energy conduit need to<br/>connect the 2 buildings to the mine.<br/><br/>Once you've built the dwelling, you'll need to beam<br/>down some life forms into it from your cargo bay.");
			text.Add("story4N", "That mine's not going to produce very much just<br/>drilling into dirt.<br/><br/>You're going to want to build one over a valuable<br/>deposit.");
			text.Add("story5", "Great! Now the mine is pumping out raw resources<br/>onto the ground just north of it.<br/><br/>You're going to want to get this processed in a<br/>refinery but I suspect your supplies are dwindling.<br/><br/>Why not collect a few resources to sell for the<br/>parts we need for the refinery.<br/><br/>Don't forget, you'll need supplies for a conveyor<br/>belt between the mine and refinery too.");
			text.Add("story6", "Same deal as before, this refinery needs workers<br/>from a dwelling & energy from a sunlight absorber or<br/>explosion chamber.<br/><br/>Keep in mind, the refining process takes more energy<br/>so the power source may need to be quite close.<br/><br/>Check the database in a space station for details<br/>on energy consumption.");
			text.Add("story7", "If you're going to leave this mining colony<br/>operational while you're away, you need these<br/>processed resources to feed into a powered storage<br/>yard to await collection.<br/><br/>Build a storage yard & connect it up as before, then<br/>we can call our venture into space a success!");
			text.Add("story8", "Excellent! Now we have a permanent off-world colony<br/>and can truly spread out into the stars.<br/><br/>Remember to come back & collect the contents of the<br/>storage yard from time to time; you'll need the<br/>chits if you're going to expand our operations<br/>further.");

			text.Add("spaceStationDamage", "Property damage is strictly frowned upon by<br/>management!<br/><br/>Cease your operations or face a fine!");

			text.Add("pirateClue", "Yarr!<br/>If it be fortune yee be lookin' for, seek out a<br/>space station around dead star or worm hole in<br/>a system with no more than one neighbour<br/><br/>Once yer onboard, ask for Captain T! ;)");

			text.Add("pirate1", "Yarr!<br/>This be Cpt. Fiercename of the ");
			text.Add("pirate2", "!<br/>Back ye ship off or prepare ye to be boarded! >:(");

			text.Add("static", "kzzt<br/>fppbrrst<br/>nnnnnuiop");

			text.Add("primeDirective", "These life forms were here first!<br/><br/>Find a less destructive way to solve your problems.<br/>You have been fined ¢1000 for your actions and your<br/>colony's science rating has been severely reduced<br/>as a result.");

			text.Add("lintorianWelcome", "Welcome to the Lintorian home system!<br/><br/>Please keep off the grass. (Also if you could trade<br/>with us, that would be grand.)");
			text.Add("beeboopWelcome", "Good time unit Catto, welcome to the Beeboop home<br/>system<br/><br/>Head to Beep bop for uplink...<br/>1100001 1101100 1110011 1101111 0100000 1100100<br/>1101111 1101110 0100111 1110100 0100000 1110010<br/>1100101 1100001 1100100 0100000 1110100 1101000<br/>1101001 1110011");
			text.Add("grogWelcome", "kzzt fnnnrb azztln<br/><br/>Go<br/>fppbrrst back<br/>nnnnnuiop");
			// This is the second place that quotes resource 138 through GetResourceName. It also
			// depends on the resource table being filled earlier in this constructor.
			text.Add("petroopUsage", "If you're planning to travel through interstellar<br/>space, your ship must be fueled with petroop.<br/><br/>Petroop can be purchased from petroop stations<br/>orbitting planets and moons or it can be converted<br/>from " + GetResourceName(138) + " in engineering.<br/><br/>If you run out of petroop and have no way to refuel<br/>you WILL become stranded so plan your journeys<br/>carefully.<br/><br/>Upgrade your petroop storage or bring extra fuel for<br/>conversion to avoid this problem.");
			
			text.Add("fineNotPaid", "Don't come back until you've got the rest of what<br/>you owe us");
			// The code at the start of this message is the same one printed in the header of the
			// last pirate database page, the Energy funnel layout.
			text.Add("grogEnergySignature", "Energy signature match: EF370299<br/>'Energy funnel' detected - coordinates plotted");
			text.Add("grogEnergyFunnels", "It looks like the Grog are building energy funnels!<br/><br/>They must either intend to use them on eachother or<br/>point them at whoever gets in their way!<br/><br/>Treat this situation with care!");

			text.Add("cattusPrimeDestroyed", "You have destroyed our homeworld!<br/>How could you do this to our own kind, you monster");
			text.Add("beeboopsDestroyed", "What did the poor Beeboops do to diserve this?");
			text.Add("lintoriansDestroyed", "What did the Lintorians ever do to you?");
			text.Add("grogADestroyed", "You have eliminted one half of the problem, but was<br/>it the correct half?");
			text.Add("grogBDestroyed", "You have destroyed one of the two Grog homeworlds,<br/>but was it the correct choice?");

			// The help pages form a rectangular string array, 15 pages of 14 lines each. C#
			// requires every row of such an initializer to have the same length, so a new or
			// edited page must be padded with empty strings to exactly 14 lines or the code will
			// not compile. The contents page lists pages from 2 upward, matching row index plus
			// one: Elements is row 1 and the Guide starts at row 12. On the Power requirements
			// page the numbers are joined in at construction, and the padding after them assumes
			// three digits. A value of 1000 would push that line's symbol one column right.
			database = new string[,] {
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
								"Mines require " + 200.ToString() + "p to function                           Æ",
								"Extractors require " + 300.ToString() + "p to function                      ¶",
								"Refineries require " + 400.ToString() + "p to function                      Å",
								"Factories require " + 200.ToString() + "p to function                       ∩",
								"Storage yards require " + 100.ToString() + "p to function                   ♦",
								"Biospheres require " + 200.ToString() + "p to function                      ∩",
								"Hotels require " + 200.ToString() + "p to function                          ß",
								"Laboratories require " + 600.ToString() + "p and a supply of subalt bars to",
								"function                                                 8",
								"",
								"",
								""
				},
				{
									"Supply",
									"",
									"A sunlight absorber will output 400p to all adjacent",
									"conduit                                                  ≡",
									"An explosion chamber will output 700p to all adjacent",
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
				"Your space faring civilisation should have provided you",
				"with enough materials and funds to start up a basic",
				"mining colony. You'll want to build this on a mineral you",
				"can sell to a nearby space station.",
				"",
				"If you run out of chits you may need to use the mining",
				"laser on your ship to harvest minerals that you can sell",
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

			// The pirate pages follow the same rule: 7 pages of exactly 14 lines each, padded with
			// empty strings. Pages after the first draw each structure as a small grid of symbols.
			// ≡, Ω and the conduit glyphs mean the same as on the main database's Supply and
			// Infrastructure pages. ♦, a storage yard in the main database, stands for a resonant
			// injector here, as the Particle accelerator text states.
			pirateDatabase = new string[,] {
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
					"        Use ← and → to go lefty or righty   ▀.." },
				{"Superstructure descriptions",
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
					"                expulsion"},
								{
				"Particle accelerator                              PA404218",
				"Classified under CAT05 power restriction act",
				"",
				"5 walls on west side, 5 walls on east side",
				" gas extractor flanked by walls on north side",
				" resonant injector flanked by walls on south side",
				" centre of ring must remain empty",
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
				" 1 laboratory in south east corner with remaining centre",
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
}
