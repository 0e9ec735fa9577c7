using System.Collections.Generic;

namespace Startron
{
    /// <summary>
    /// Fixed tables of the game.
    /// </summary>
    class Constant
    {
        public static readonly string[] LANGUAGES = { "en-gb", "en-us" };

        public static readonly string[] WINDOWS_OPTIONS = { "language", "autosave", "obfuscateSave", "transitionCinematics", "interfaceBeep", "neutralInterfaceColour", "actionInterfaceColour" };
        public static readonly string[] LINUX_OPTIONS = { "language", "autosave", "obfuscateSave", "transitionCinematics", "interfaceBeep", "linuxWindowRefresh", "neutralInterfaceColour", "actionInterfaceColour" };

        /// <summary>
        /// Syllables of system names: a prefix, then one to three suffixes.
        /// </summary>
        public static readonly string[] PREFIXES = { "Al", "Bor", "Cal", "Dra", "El", "Fen", "Gal", "Hel", "Ix", "Jor", "Kel", "Lum", "Mor", "Nav", "Or", "Pel", "Qua", "Ros", "Sol", "Tor", "Ul", "Vex", "Wen", "Yar", "Zan" };
        public static readonly string[] SUFFIXES = { "a", "ar", "ax", "en", "ia", "ion", "is", "on", "or", "os", "ra", "rin", "ta", "tis", "us", "ux", "var", "zen" };

        /// <summary>
        /// Filled by Resource.Load with the picture of each building the build menu offers.
        /// </summary>
        public static readonly Dictionary<byte, short[,]> BUILDING_IMAGES = new Dictionary<byte, short[,]>();

        /// <summary>
        /// The glyph of each system centre on the cosmos map, as the database's Systems page
        /// shows them.
        /// </summary>
        public static readonly Dictionary<byte, char> CENTRE_CHARACTERS = NewCentreCharacters();

        public static readonly Dictionary<byte, char> ENTITY_CHARACTERS = new Dictionary<byte, char> {
            { 1, '∙' }, { 2, 'o' }, { 3, 'O' }, { 4, 'Ø' }, { 5, '×' }, { 6, '►' }, { 7, '#' }, { 8, '~' }, { 9, '@' }
        };

        /// <summary>
        /// Flag 0 is no flag; the others are the colours a flag cycles through.
        /// </summary>
        public static readonly short[] FLAG_COLOURS = { 0, 12, 14, 10, 11, 9, 13, 15 };

        /// <summary>
        /// What the build menu offers on a body, and what each costs from the cargo: rows of
        /// [resource, amount]. The starting cargo (GameUtil.ResetPlayer) and story2's shopping
        /// list build a mine, a dwelling, a sunlight absorber and ten each of road and conduit;
        /// conveyors, the refinery and the storage yard need more bought or mined.
        /// </summary>
        public static readonly BuildTemplate[] BUILD_MENU = {
            new BuildTemplate(192, new byte[,] { { 130, 1 } }),
            new BuildTemplate(184, new byte[,] { { 134, 1 } }),
            new BuildTemplate(196, new byte[,] { { 135, 1 } }),
            new BuildTemplate(95, new byte[,] { { 130, 1 } }),
            new BuildTemplate(94, new byte[,] { { 96, 1 } }),
            new BuildTemplate(103, new byte[,] { { 129, 1 }, { 128, 1 }, { 132, 2 } }),
            new BuildTemplate(110, new byte[,] { { 136, 4 }, { 135, 1 } }),
            new BuildTemplate(111, new byte[,] { { 131, 2 }, { 144, 2 } }),
            new BuildTemplate(105, new byte[,] { { 141, 2 }, { 133, 2 }, { 130, 2 } }),
            new BuildTemplate(106, new byte[,] { { 139, 2 }, { 132, 2 } }),
            new BuildTemplate(107, new byte[,] { { 134, 2 }, { 139, 2 }, { 135, 2 } }),
            new BuildTemplate(108, new byte[,] { { 134, 4 }, { 135, 2 }, { 137, 1 } }),
            new BuildTemplate(109, new byte[,] { { 134, 2 }, { 132, 2 } }),
            new BuildTemplate(112, new byte[,] { { 132, 1 } }),
            new BuildTemplate(113, new byte[,] { { 132, 1 } }),
            new BuildTemplate(114, new byte[,] { { 132, 1 } }),
            new BuildTemplate(115, new byte[,] { { 132, 1 } }),
            new BuildTemplate(116, new byte[,] { { 132, 1 } }),
            new BuildTemplate(117, new byte[,] { { 132, 1 } }),
            new BuildTemplate(118, new byte[,] { { 132, 1 } }),
            new BuildTemplate(119, new byte[,] { { 132, 1 } }),
            new BuildTemplate(120, new byte[,] { { 135, 2 }, { 137, 1 } }),
            new BuildTemplate(122, new byte[,] { { 139, 4 }, { 97, 1 } }),
            new BuildTemplate(123, new byte[,] { { 129, 2 }, { 128, 2 }, { 134, 2 } }),
            new BuildTemplate(124, new byte[,] { { 143, 2 }, { 135, 4 }, { 137, 1 } }),
            new BuildTemplate(125, new byte[,] { { 137, 4 }, { 131, 2 } })
        };

        /// <summary>
        /// What engineering needs to repair each damage (the tile is the damage: 1 cosmos drive,
        /// 2 system drive, 3 communications, 4 telepopper).
        /// </summary>
        public static readonly BuildTemplate[] REPAIR_MENU = {
            new BuildTemplate(1, new byte[,] { { 131, 1 }, { 132, 2 } }),
            new BuildTemplate(2, new byte[,] { { 132, 2 }, { 135, 1 } }),
            new BuildTemplate(3, new byte[,] { { 135, 2 }, { 139, 1 } }),
            new BuildTemplate(4, new byte[,] { { 137, 1 }, { 135, 1 } })
        };

        /// <summary>
        /// The glyph of each building, road and conduit, as the database pages draw them.
        /// </summary>
        public static readonly Dictionary<byte, char> STRUCTURE_CHARACTERS = new Dictionary<byte, char> {
            { 94, '#' }, { 95, '█' }, { 103, '⌂' }, { 104, '≈' }, { 105, 'Æ' }, { 106, '¶' }, { 107, 'Å' }, { 108, '∩' }, { 109, '♦' }, { 110, '≡' }, { 111, 'Ω' },
            { 112, '↑' }, { 113, '→' }, { 114, '↓' }, { 115, '←' }, { 116, '↕' }, { 117, '↔' }, { 118, '↕' }, { 119, '↔' },
            { 120, '■' }, { 121, '⌂' }, { 122, '∩' }, { 123, 'ß' }, { 124, '8' }, { 125, '♦' }, { 126, 'φ' },
            { 184, '╬' }, { 192, '╬' }, { 196, '┼' }, { 212, '◊' }, { 213, '◊' }, { 214, '◊' }, { 215, '◊' }, { 216, '◊' }, { 217, '◊' }
        };

        /// <summary>
        /// What grabbing debris yields: [resource, amount limit (exclusive), upper bound of its
        /// share of a roll of 0..99, the rows' bounds rising].
        /// </summary>
        public static readonly short[,] MATERIAL_LOOT_TABLE = {
            { 130, 4, 30 }, { 132, 4, 55 }, { 47, 6, 75 }, { 135, 3, 90 }, { 137, 2, 100 }
        };

        /// <summary>
        /// The add-ons shop: [add-on, price], in the order the shop lists them (3, 5 and 4 are the
        /// pink, mint and cyan thruster trails).
        /// </summary>
        public static readonly short[,] ADDONS_MENU = {
            { 1, 800 }, { 2, 1500 }, { 3, 100 }, { 5, 100 }, { 4, 100 }, { 6, 2000 }, { 7, 1200 }
        };

        /// <summary>
        /// What the bar's delegates ask for: [resource, amount, character, reward, rating (1
        /// tourism, 2 production, 0 science)]. A reward is less than the goods cost in a shop.
        /// </summary>
        public static readonly short[,] WORK_OPTIONS = {
            { 128, 5, 2, 90, 1 }, { 132, 6, 3, 110, 2 }, { 139, 4, 4, 120, 0 }, { 137, 2, 5, 280, 1 }, { 135, 5, 6, 200, 2 }, { 97, 3, 7, 80, 0 }
        };

        /// <summary>
        /// The shops' stock: [item, buy price (-1 not for sale), sell price]. The bar sells food
        /// and life forms, the parts shop products, the scrapyard buys raw and refined resources,
        /// the pirates deal in rarities.
        /// </summary>
        public static readonly short[,] BAR_MENU = {
            { 128, 20, 8 }, { 129, 30, 12 }, { 133, 25, 10 }, { 97, 50, 20 }, { 96, 10, 4 }
        };

        public static readonly short[,] PARTS_MENU = {
            { 136, 40, 16 }, { 141, 30, 12 }, { 130, 40, 16 }, { 132, 30, 12 }, { 134, 50, 20 }, { 135, 45, 18 },
            { 139, 35, 14 }, { 143, 70, 28 }, { 144, 60, 24 }, { 131, 80, 32 }, { 138, 15, 6 }
        };

        public static readonly short[,] SCRAP_MENU = {
            { 2, -1, 6 }, { 3, -1, 6 }, { 4, -1, 10 }, { 5, -1, 8 }, { 6, -1, 8 }, { 7, -1, 12 }, { 8, -1, 12 }, { 9, -1, 15 }, { 10, -1, 20 },
            { 12, -1, 15 }, { 13, -1, 15 }, { 14, -1, 25 }, { 16, -1, 40 }, { 32, -1, 20 }, { 33, -1, 20 }, { 34, -1, 25 }, { 35, -1, 25 },
            { 36, -1, 25 }, { 37, -1, 30 }, { 38, -1, 35 }, { 39, -1, 35 }, { 40, -1, 40 }, { 41, -1, 50 }, { 42, -1, 30 }, { 43, -1, 40 },
            { 44, -1, 45 }, { 45, -1, 60 }, { 46, -1, 20 }, { 47, -1, 30 }, { 64, -1, 45 }, { 65, -1, 45 }, { 130, 30, 14 }, { 132, 20, 10 }
        };

        public static readonly short[,] PIRATE_MENU = {
            { 137, 150, 90 }, { 140, 40, 30 }, { 97, 30, 20 }, { 142, 120, 80 }, { 131, 60, 50 }
        };

        /// <summary>
        /// A station's floor, light and dark, chosen by its system and body.
        /// </summary>
        public static readonly short[] STATION_FLOOR_LIGHT_COLOURS = { 9, 10, 11, 12, 13, 14 };
        public static readonly short[] STATION_FLOOR_DARK_COLOURS = { 1, 2, 3, 4, 5, 6 };

        private static Dictionary<byte, char> NewCentreCharacters()
        {
            Dictionary<byte, char> characters = new Dictionary<byte, char> {
                { 1, '•' }, { 2, '○' }, { 3, 'Θ' }, { 4, 'Φ' }, { 5, 'Φ' }, { 6, 'Φ' }, { 7, '§' }, { 8, '•' }
            };
            for (byte type = 9; type <= 16; type++) { characters.Add(type, '☼'); }
            for (byte type = 17; type <= 52; type++) { characters.Add(type, '∞'); }
            return characters;
        }
    }
}
