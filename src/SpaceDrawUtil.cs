using System;

namespace Startron
{
    /// <summary>
    /// Draws space on the character screen: stars, the galaxy, system centres, planets and the
    /// tiles of a body's map. A character cell is twice as tall as it is wide, so every round
    /// shape halves its y radius: a radius is counted in columns.
    /// </summary>
    class SpaceDrawUtil
    {
        /// <summary>
        /// Colour 16 as a background means "keep the background already on screen".
        /// </summary>
        private const short KEEP = 16;

        private static readonly short[] GALAXY_COLOURS = { 15, 7, 8, 11, 7, 14, 8, 12 };
        private static readonly char[] GALAXY_CHARACTERS = { '·', '∙', '·', '*', '·', '.', '∙', '+', '·', '°' };

        /// <summary>
        /// Glyph and colour of the raw resources 1..17, as deposits in the ground: liquid ≈,
        /// powder ▒, ore ▓, chunks ■, gas ░, crystals *.
        /// </summary>
        private const string ELEMENT_CHARACTERS = " ≈▒▓▓▓■▓▓▓▓░*▒▓░░░";
        private static readonly short[] ELEMENT_COLOURS = { 0, 12, 15, 9, 10, 7, 13, 11, 12, 13, 14, 11, 15, 10, 15, 9, 13, 8 };

        /// <summary>
        /// Glyphs of the processed resources 32..46: canisters Θ, lattice #, bars ▬, pellets ∙.
        /// </summary>
        private const string PROCESSED_CHARACTERS = "Θ■#■▬■▬▬▬▬Θ∙■▬Θ";

        /// <summary>
        /// Collectibles 240..253.
        /// </summary>
        private const string COLLECTIBLE_CHARACTERS = "*¬◙►♀☺§öε∞⌠¥ºΓ";
        private static readonly short[] COLLECTIBLE_COLOURS = { 13, 15, 14, 7, 10, 15, 14, 14, 7, 7, 15, 11, 7, 12 };

        /// <summary>
        /// Connector glyphs indexed by the neighbour mask up 1, right 2, down 4, left 8.
        /// </summary>
        private const string DOUBLE_LINES = "═║═╚║║╔╠═╝═╩╗╣╦╬";
        private const string SINGLE_LINES = "─│─└││┌├─┘─┴┐┤┬┼";

        /// <summary>
        /// The centre types a binary is made of, in the order of the Centre constants 17..52.
        /// </summary>
        private static readonly byte[] BINARY_PARTS = { 1, 8, 9, 10, 11, 12, 13, 14 };

        public static short GetGalaxyColour(int i)
        {
            return GALAXY_COLOURS[((i % 8) + 8) % 8];
        }

        public static char GetGalaxyCharacter(int i)
        {
            return GALAXY_CHARACTERS[((i % 10) + 10) % 10];
        }

        /// <summary>
        /// Fills the screen with the space colour of the system and a star field that scrolls
        /// with menuStarsX, the far stars slower than the near ones. Sets wipeColour.
        /// </summary>
        public static void DrawBackdrop(System s, Entity e)
        {
            short wipe = 0;
            if (s != null)
            {
                switch (s.spaceColour)
                {
                    case 1: wipe = 1; break;
                    case 2: wipe = 8; break;
                    case 3: wipe = 5; break;
                }
            }
            GameState.wipeColour = wipe;

            int far = ProgramState.menuStarsX / 8;
            int near = ProgramState.menuStarsX / 3;
            for (int x = 0; x < ProgramState.screenWidth; x++)
            {
                for (int y = 0; y < ProgramState.screenHeight; y++)
                {
                    short colour = wipe;
                    char c = ' ';
                    if (Hash(x + near, y) % 150 == 0)
                    {
                        colour = 15;
                        c = '∙';
                    }
                    else
                    {
                        int h = Hash(x + far, y + 4096) % 60;
                        if (h < 2)
                        {
                            colour = h == 0 ? (short)7 : (short)8;
                            c = '·';
                        }
                    }
                    GeneralDrawUtil.DrawCharacter(colour, wipe, c, x, y);
                }
            }
        }

        /// <summary>
        /// A two-armed spiral galaxy around (x, y), radius in columns, turned by angle degrees.
        /// </summary>
        public static void DrawGalaxy(int x, int y, int radius, float angle)
        {
            DrawArms(x, y, radius, angle, 2, 1.2f, 13, 5, 3);
            DrawArms(x, y, radius * 0.7f, angle + 90, 2, 1.2f, 7, 8, 1);
            int core = Math.Max(2, radius / 10);
            for (int dy = -core / 2 - 1; dy <= core / 2 + 1; dy++)
            {
                for (int dx = -core; dx <= core; dx++)
                {
                    int d = dx * dx + 4 * dy * dy;
                    if (d <= core * core + core)
                    {
                        bool inner = d * 4 <= core * core;
                        GeneralDrawUtil.DrawCharacter(inner ? (short)15 : (short)14, inner ? '▓' : '░', x + dx, y + dy);
                    }
                }
            }
        }

        /// <summary>
        /// The central body of a star system by its Centre type; sizes are multiplied by scale.
        /// Binaries (17..52) draw their two parts side by side.
        /// </summary>
        public static void DrawCentre(byte type, int x, int y, float scale)
        {
            if (type < 17 || type > 52)
            {
                DrawStar(type, x, y, scale);
                return;
            }
            int index = type - 17;
            for (int a = 0; a < BINARY_PARTS.Length; a++)
            {
                int count = BINARY_PARTS.Length - a;
                if (index < count)
                {
                    byte left = BINARY_PARTS[a];
                    byte right = BINARY_PARTS[a + index];
                    DrawStar(left, x - (int)Math.Round((GetStarRadius(left) + 1) * scale), y, scale);
                    DrawStar(right, x + (int)Math.Round((GetStarRadius(right) + 1) * scale), y, scale);
                    return;
                }
                index -= count;
            }
        }

        private static int GetStarRadius(byte type)
        {
            switch (type)
            {
                case 1: return 8;
                case 8: case 9: case 10: return 5;
                case 11: return 3;
                case 12: case 13: case 14: return 8;
                default: return 4;
            }
        }

        private static int Scale(int r, float scale)
        {
            return (int)Math.Round(r * scale);
        }

        private static void DrawStar(byte type, int x, int y, float s)
        {
            switch (type)
            {
                case 1: // Black hole: accretion disc round a black centre.
                    DrawFilledCircle(6, x, y, Scale(8, s));
                    DrawFilledCircle(12, x, y, Scale(6, s));
                    DrawFilledCircle(0, x, y, Scale(4, s));
                    break;
                case 2: // White hole
                    DrawCircle(11, GameState.wipeColour, x, y, Scale(9, s), '·', 10);
                    DrawFilledCircle(7, x, y, Scale(7, s));
                    DrawFilledCircle(15, x, y, Scale(5, s));
                    break;
                case 3: // Worm hole: a turning swirl round a dark throat.
                    DrawFilledCircle(1, x, y, Scale(8, s));
                    DrawArms(x, y, 10 * s, GameState.wormHoleAngle, 3, 0.8f, 11, 9, 2);
                    DrawFilledCircle(9, x, y, Scale(4, s));
                    DrawFilledCircle(0, x, y, Scale(2, s));
                    break;
                case 4: // Neutron star
                    DrawFilledCircle(11, x, y, Scale(3, s));
                    DrawFilledCircle(15, x, y, Scale(2, s));
                    break;
                case 5: // Pulsar: beams that flash.
                    if (ProgramState.flash)
                    {
                        for (int i = 2; i <= Scale(9, s); i++)
                        {
                            GeneralDrawUtil.DrawCharacter(11, '│', x, y - i);
                            GeneralDrawUtil.DrawCharacter(11, '│', x, y + i);
                        }
                    }
                    DrawFilledCircle(9, x, y, Scale(3, s));
                    DrawFilledCircle(15, x, y, Scale(2, s));
                    break;
                case 6: // Magnetar: field loops either side.
                    DrawCircle(5, GameState.wipeColour, x - Scale(5, s), y, Scale(5, s), '·', 15);
                    DrawCircle(5, GameState.wipeColour, x + Scale(5, s), y, Scale(5, s), '·', 15);
                    DrawFilledCircle(13, x, y, Scale(3, s));
                    DrawFilledCircle(15, x, y, Scale(2, s));
                    break;
                case 7: // Nebula: a cloud, thicker in the middle.
                    {
                        int r = Math.Max(1, Scale(16, s));
                        short[] colours = { 5, 13, 9, 1 };
                        for (int dy = -r / 2 - 1; dy <= r / 2 + 1; dy++)
                        {
                            for (int dx = -r; dx <= r; dx++)
                            {
                                double d = Math.Sqrt(dx * dx + 4 * dy * dy) / r;
                                int h = Hash(dx, dy) % 100;
                                if (d < 1 && h < (1 - d) * 80)
                                {
                                    GeneralDrawUtil.DrawCharacter(colours[Hash(dy, dx) % 4], d < 0.5 && h < 25 ? '▒' : '░', x + dx, y + dy);
                                }
                            }
                        }
                    }
                    break;
                case 8: // Black dwarf
                    DrawFilledCircle(8, x, y, Scale(5, s));
                    DrawFilledCircle(0, x, y, Scale(2, s));
                    break;
                case 9: // Brown dwarf
                    DrawFilledCircle(4, x, y, Scale(5, s));
                    DrawFilledCircle(6, x, y, Scale(4, s));
                    break;
                case 10: // Red dwarf
                    DrawFilledCircle(4, x, y, Scale(5, s));
                    DrawFilledCircle(12, x, y, Scale(4, s));
                    break;
                case 11: // White dwarf
                    DrawFilledCircle(7, x, y, Scale(3, s));
                    DrawFilledCircle(15, x, y, Scale(2, s));
                    break;
                case 12: // Yellow main sequence
                    DrawFilledCircle(6, x, y, Scale(8, s));
                    DrawFilledCircle(14, x, y, Scale(7, s));
                    DrawFilledCircle(15, x, y, Scale(3, s));
                    break;
                case 13: // Red main sequence
                    DrawFilledCircle(4, x, y, Scale(8, s));
                    DrawFilledCircle(12, x, y, Scale(7, s));
                    DrawFilledCircle(14, x, y, Scale(3, s));
                    break;
                case 14: // Blue main sequence
                    DrawFilledCircle(1, x, y, Scale(8, s));
                    DrawFilledCircle(9, x, y, Scale(7, s));
                    DrawFilledCircle(11, x, y, Scale(3, s));
                    break;
                case 15: // Red giant
                    DrawFilledCircle(4, x, y, Scale(14, s));
                    DrawFilledCircle(12, x, y, Scale(12, s));
                    DrawFilledCircle(14, x, y, Scale(5, s));
                    break;
                case 16: // Blue giant
                    DrawFilledCircle(1, x, y, Scale(14, s));
                    DrawFilledCircle(9, x, y, Scale(12, s));
                    DrawFilledCircle(11, x, y, Scale(7, s));
                    DrawFilledCircle(15, x, y, Scale(3, s));
                    break;
                default:
                    DrawFilledCircle(14, x, y, Scale(4, s));
                    break;
            }
        }

        /// <summary>
        /// Spiral arms of dots from the centre out to radius, each turning turns times round.
        /// Scattered dots are chosen by a hash, so they stay put from frame to frame.
        /// </summary>
        private static void DrawArms(int x, int y, float radius, float angle, int arms, float turns, short inner, short outer, int density)
        {
            if (radius <= 0)
            {
                return;
            }
            int steps = Math.Max(8, (int)(radius * 3));
            for (int arm = 0; arm < arms; arm++)
            {
                for (int i = 1; i <= steps; i++)
                {
                    float t = i / (float)steps;
                    double theta = (angle + arm * 360f / arms) * (Math.PI / 180) + t * turns * 2 * Math.PI;
                    for (int k = 0; k < density; k++)
                    {
                        int h = Hash(i * 8 + k, arm);
                        double spread = radius * (0.04 + t * 0.1) * ((h % 200) / 100.0 - 1);
                        double r = radius * t + spread;
                        int px = x + (int)Math.Round(Math.Cos(theta + spread / (radius * 2)) * r);
                        int py = y + (int)Math.Round(Math.Sin(theta + spread / (radius * 2)) * r * 0.5);
                        char c = h % 3 == 0 ? '░' : (h % 3 == 1 ? '∙' : '·');
                        GeneralDrawUtil.DrawCharacter(t < 0.5f ? inner : outer, c, px, py);
                    }
                }
            }
        }

        /// <summary>
        /// A ring of c round (x, y).
        /// </summary>
        public static void DrawCircle(short fg, short bg, int x, int y, int radius, char c)
        {
            DrawCircle(fg, bg, x, y, radius, c, 1);
        }

        /// <summary>
        /// A ring of c round (x, y) with one point every step degrees, so a larger step draws a
        /// dotted ring.
        /// </summary>
        public static void DrawCircle(short fg, short bg, int x, int y, int radius, char c, int step)
        {
            step = Math.Max(1, step);
            for (int a = 0; a < 360; a += step)
            {
                double rad = a * (Math.PI / 180);
                int px = x + (int)(Math.Sin(rad) * radius);
                int py = y + (int)(-Math.Cos(rad) * radius * 0.5);
                GeneralDrawUtil.DrawCharacter(fg, bg, c, px, py);
            }
        }

        public static void DrawFilledCircle(short colour, int x, int y, int radius)
        {
            for (int dy = -radius / 2 - 1; dy <= radius / 2 + 1; dy++)
            {
                for (int dx = -radius; dx <= radius; dx++)
                {
                    if (dx * dx + 4 * dy * dy <= radius * radius + radius)
                    {
                        GeneralDrawUtil.DrawCharacter(colour, colour, '█', x + dx, y + dy);
                    }
                }
            }
        }

        /// <summary>
        /// A disc lit from its sun. lightAngle is the body's angle round the light, as in the
        /// system view (0: the body is north of the light, which then shines from below; 135:
        /// light from the upper left). shade moves the light towards the viewer: 10 lights half
        /// the disc, more lights more of it, less leaves a crescent.
        /// </summary>
        public static void DrawSphere(short light, short dark, int x, int y, int radius, int lightAngle, int shade)
        {
            double lz = Math.Max(-0.8, Math.Min(0.8, (shade - 10) / 20.0));
            double k = Math.Sqrt(1 - lz * lz);
            double lx = -Math.Sin(lightAngle * (Math.PI / 180)) * k;
            double ly = Math.Cos(lightAngle * (Math.PI / 180)) * k;
            double size = radius + 0.5;
            for (int dy = -radius / 2 - 1; dy <= radius / 2 + 1; dy++)
            {
                for (int dx = -radius; dx <= radius; dx++)
                {
                    if (dx * dx + 4 * dy * dy <= radius * radius + radius)
                    {
                        double nx = dx / size;
                        double ny = 2 * dy / size;
                        double nz = Math.Sqrt(Math.Max(0, 1 - nx * nx - ny * ny));
                        DrawShaded(light, dark, nx * lx + ny * ly + nz * lz, radius, x + dx, y + dy);
                    }
                }
            }
        }

        /// <summary>
        /// One cell of a shaded body: light, dark, or a mixed cell on the terminator of bodies
        /// big enough to show one.
        /// </summary>
        private static void DrawShaded(short light, short dark, double lighting, int radius, int x, int y)
        {
            if (radius >= 5 && Math.Abs(lighting) < 0.08)
            {
                GeneralDrawUtil.DrawCharacter(light, dark, '▒', x, y);
            }
            else
            {
                short colour = lighting > 0 ? light : dark;
                GeneralDrawUtil.DrawCharacter(colour, colour, '█', x, y);
            }
        }

        /// <summary>
        /// An egg standing upright, narrow end up, lit like DrawSphere with half of it in light.
        /// </summary>
        public static void DrawEgg(short light, short dark, int x, int y, int radius, int angle)
        {
            double lx = -Math.Sin(angle * (Math.PI / 180));
            double ly = Math.Cos(angle * (Math.PI / 180));
            double size = radius + 0.5;
            double height = size * 1.2;
            int rows = (int)(height / 2) + 1;
            for (int dy = -rows; dy <= rows; dy++)
            {
                for (int dx = -radius - 1; dx <= radius + 1; dx++)
                {
                    double ny = 2 * dy / height;
                    double nx = dx / (size * (1 + 0.2 * ny));
                    if (nx * nx + ny * ny <= 1)
                    {
                        DrawShaded(light, dark, nx * lx + ny * ly, radius, x + dx, y + dy);
                    }
                }
            }
        }

        /// <summary>
        /// A halo between the inner and outer radius (in columns), densest on the inside. It is
        /// drawn before the planet, which covers whatever falls inside the disc.
        /// </summary>
        public static void DrawAtmosphere(short colour, int x, int y, int inner, int outer)
        {
            if (outer <= inner)
            {
                return;
            }
            for (int dy = -outer / 2 - 1; dy <= outer / 2 + 1; dy++)
            {
                for (int dx = -outer; dx <= outer; dx++)
                {
                    double d = Math.Sqrt(dx * dx + 4 * dy * dy);
                    if (d > inner && d <= outer + 0.5)
                    {
                        double t = (d - inner) / (outer - inner);
                        GeneralDrawUtil.DrawCharacter(colour, t < 0.34 ? '▓' : (t < 0.67 ? '▒' : '░'), x + dx, y + dy);
                    }
                }
            }
        }

        /// <summary>
        /// A gas giant size columns across: wavy bands of c1 and c2 that drift as angle turns;
        /// swirl (0..1) makes the bands wavier.
        /// </summary>
        public static void DrawGasGiant(short c1, short c2, int x, int y, int size, float swirl, int angle)
        {
            int radius = size / 2;
            double phase = angle * (Math.PI / 45);
            for (int dy = -radius / 2 - 1; dy <= radius / 2 + 1; dy++)
            {
                for (int dx = -radius; dx <= radius; dx++)
                {
                    if (dx * dx + 4 * dy * dy > radius * radius + radius)
                    {
                        continue;
                    }
                    double nx = dx / (radius + 0.5);
                    double ny = 2 * dy / (radius + 0.5);
                    double v = ny * 5 + (0.3 + swirl) * Math.Sin(nx * 3 + ny * 4 + phase);
                    int band = (int)Math.Floor(v);
                    short a = (band & 1) == 0 ? c1 : c2;
                    short b = (band & 1) == 0 ? c2 : c1;
                    if (nx * nx + ny * ny > 0.85)
                    {
                        GeneralDrawUtil.DrawCharacter(a, GameState.wipeColour, '▓', x + dx, y + dy);
                    }
                    else
                    {
                        GeneralDrawUtil.DrawCharacter(a, b, v - band < 0.2 ? '▒' : '█', x + dx, y + dy);
                    }
                }
            }
        }

        /// <summary>
        /// One value of a body's map. Ground tiles carry their own background; things standing
        /// on the ground (resources, products, creatures, collectibles) keep the background
        /// under them. Unlit tiles are drawn in darker colours.
        /// </summary>
        public static void DrawTile(byte tile, int x, int y, bool lit)
        {
            char c;
            short fg;
            short bg = KEEP;
            bool shaded = !lit;

            if (tile == 0)
            {
                return;
            }
            if (tile >= 184 && tile <= 203)
            {
                DrawConnector(tile, x, y, 0, 0, lit, true, true, true, true);
                return;
            }
            if (tile == 99)
            {
                short soil = lit ? GameState.litGroundColour : GameState.darkGroundColour;
                GeneralDrawUtil.DrawCharacter(soil, soil, '█', x, y);
                return;
            }
            if (tile <= 17)
            {
                // Deposits lie in the soil; oxorine (15) and pollution (17) are gas in the air.
                // The ground colour already fits the light, so only the deposit is shaded here.
                c = ELEMENT_CHARACTERS[tile];
                fg = lit ? ELEMENT_COLOURS[tile] : Dim(ELEMENT_COLOURS[tile]);
                if (tile != 15 && tile != 17)
                {
                    bg = lit ? GameState.litGroundColour : GameState.darkGroundColour;
                }
                shaded = false;
            }
            else if (tile >= 32 && tile <= 46)
            {
                c = PROCESSED_CHARACTERS[tile - 32];
                fg = ELEMENT_COLOURS[tile - 31];
            }
            else if (tile >= 240 && tile <= 253)
            {
                // Collectibles blink so they can be spotted.
                c = COLLECTIBLE_CHARACTERS[tile - 240];
                fg = COLLECTIBLE_COLOURS[tile - 240];
                if (ProgramState.flash)
                {
                    fg = fg == 15 ? (short)7 : (short)15;
                }
            }
            else
            {
                switch (tile)
                {
                    case 47: c = '•'; fg = 12; break;            // Meteor
                    case 64: c = '■'; fg = 11; break;            // Silird chunk
                    case 65: c = '■'; fg = 13; break;            // Calron chunk
                    case 93: c = '▲'; fg = 15; break;            // Crater edge
                    case 94: c = '#'; fg = 10; bg = 2; break;    // Garden
                    case 95: c = '█'; fg = 7; bg = 7; break;     // Wall
                    case 96: c = '%'; fg = 10; break;            // Organics
                    case 97: c = '☻'; fg = 14; break;            // Life forms
                    case 98: c = '█'; fg = 7; bg = 7; break;     // Rock
                    case 100: c = '▓'; fg = 10; bg = 2; break;   // Grass
                    case 101: c = '♣'; fg = 10; bg = 2; break;   // Tree
                    case 102: c = '█'; fg = 15; bg = 15; break;  // Ice
                    case 103: c = '⌂'; fg = 7; bg = 8; break;    // Dwelling
                    case 104: c = 'Θ'; fg = 11; bg = 1; break;   // Dock
                    case 105: c = 'Æ'; fg = 15; bg = 8; break;   // Mine
                    case 106: c = '¶'; fg = 15; bg = 8; break;   // Extractor
                    case 107: c = 'Å'; fg = 15; bg = 8; break;   // Refinery
                    case 108: c = '∩'; fg = 15; bg = 8; break;   // Factory
                    case 109: c = '♦'; fg = 14; bg = 8; break;   // Storage yard
                    case 110: c = '≡'; fg = 11; bg = 1; break;   // Sunlight absorber
                    case 111: c = 'Ω'; fg = 12; bg = 4; break;   // Explosion chamber
                    case 112: c = '↑'; fg = 15; bg = 8; break;   // Conveyors: north,
                    case 113: c = '→'; fg = 15; bg = 8; break;   // east,
                    case 114: c = '↓'; fg = 15; bg = 8; break;   // south,
                    case 115: c = '←'; fg = 15; bg = 8; break;   // west,
                    case 116: c = '↕'; fg = 15; bg = 8; break;   // splitters
                    case 117: c = '↔'; fg = 15; bg = 8; break;
                    case 118: c = '↕'; fg = 14; bg = 8; break;
                    case 119: c = '↔'; fg = 14; bg = 8; break;
                    case 120: c = '◘'; fg = 13; bg = 8; break;   // Controller
                    case 121: c = '⌂'; fg = 14; bg = 8; break;   // Occupied dwelling
                    case 122: c = '∩'; fg = 10; bg = 2; break;   // Biosphere
                    case 123: c = 'ß'; fg = 13; bg = 5; break;   // Hotel
                    case 124: c = '8'; fg = 11; bg = 8; break;   // Laboratory
                    case 125: c = '♦'; fg = 13; bg = 5; break;   // Resonating crystal
                    case 126: c = 'Φ'; fg = 12; bg = 8; break;   // Fuel pump
                    case 128: c = '♥'; fg = 13; break;           // Juice
                    case 129: c = '&'; fg = 15; break;           // Fluff
                    case 130: c = '■'; fg = 15; break;           // Hard metal
                    case 131: c = '±'; fg = 10; break;           // Enriched ranium
                    case 132: c = '▬'; fg = 7; break;            // Metal
                    case 133: c = '‼'; fg = 12; break;           // Crayons
                    case 134: c = '█'; fg = 7; bg = 7; break;    // Metal plating (station hull)
                    case 135: c = '~'; fg = 14; break;           // Conductor
                    case 136: c = 'ü'; fg = 14; break;           // Sunlight cup
                    case 137: c = '$'; fg = 14; break;           // Valuables
                    case 138: c = '!'; fg = 12; break;           // Fuel
                    case 139: c = '○'; fg = 11; break;           // Glass
                    case 140: c = '♠'; fg = 10; break;           // Poison
                    case 141: c = '▬'; fg = 11; break;           // Soft metal
                    case 142: c = 'Θ'; fg = 13; break;           // Plasnon canister
                    case 143: c = '░'; fg = 11; break;           // Transparent plating
                    case 144: c = '▓'; fg = 7; bg = 8; break;    // Hard plating (station hull)
                    case 204: c = '☻'; fg = 10; break;           // Tytopop
                    case 205: c = '▲'; fg = 10; bg = 2; break;   // Hive
                    case 212: c = 'Θ'; fg = 13; bg = 5; break;   // Verse portal
                    case 213: c = 'φ'; fg = 11; bg = 1; break;   // Particle accelerator
                    case 214: c = '▲'; fg = 15; bg = 8; break;   // Ship factory
                    case 215: c = 'τ'; fg = 10; bg = 2; break;   // Terraformer
                    case 216: c = '▼'; fg = 9; bg = 1; break;    // Energy funnel
                    case 217: c = '▼'; fg = 15; bg = 9; break;   // Charged energy funnel
                    default: c = '?'; fg = 13; break;
                }
            }

            if (shaded)
            {
                fg = Dim(fg);
                if (bg != KEEP)
                {
                    bg = Dim(bg);
                }
            }
            // A glyph in the colour of the ground under it would vanish, so it turns white or
            // black.
            short ground = bg == KEEP ? (lit ? GameState.litGroundColour : GameState.darkGroundColour) : bg;
            if (fg == ground)
            {
                fg = lit ? (short)15 : (short)0;
            }
            if (bg == KEEP)
            {
                GeneralDrawUtil.DrawCharacter(fg, c, x, y);
            }
            else
            {
                GeneralDrawUtil.DrawCharacter(fg, bg, c, x, y);
            }
        }

        /// <summary>
        /// A road or monorail (184..195, double lines) or conduit (196..203, single lines) joined
        /// towards the neighbours that connect. Roads and monorails brighten with the workers they
        /// carry; powered conduits glow by their power, lit or not. mapX and mapY are not needed.
        /// </summary>
        public static void DrawConnector(byte tile, int x, int y, int mapX, int mapY, bool lit, bool up, bool right, bool down, bool left)
        {
            int mask = (up ? 1 : 0) | (right ? 2 : 0) | (down ? 4 : 0) | (left ? 8 : 0);
            short bg = lit ? (short)8 : (short)0;
            short fg;
            char c;
            if (tile >= 196)
            {
                c = SINGLE_LINES[mask];
                int power = tile - 196;
                if (power == 0)
                {
                    fg = lit ? (short)7 : (short)8;
                }
                else
                {
                    fg = power <= 2 ? (short)1 : (power <= 4 ? (short)9 : (power <= 6 ? (short)11 : (short)15));
                }
            }
            else
            {
                c = DOUBLE_LINES[mask];
                int workers = tile >= 192 ? tile - 192 : tile - 184;
                if (workers == 0)
                {
                    fg = 7;
                }
                else if (tile >= 192)
                {
                    fg = workers == 1 ? (short)6 : (short)14;
                }
                else
                {
                    fg = workers <= 3 ? (short)3 : (workers <= 6 ? (short)11 : (short)15);
                }
                if (!lit)
                {
                    fg = Dim(fg);
                }
            }
            GeneralDrawUtil.DrawCharacter(fg, bg, c, x, y);
        }

        /// <summary>
        /// The shaded form of a colour: bright colours turn dark, dark ones grey, grey black.
        /// </summary>
        private static short Dim(short colour)
        {
            if (colour == 15)
            {
                return 7;
            }
            if (colour >= 9 && colour <= 14)
            {
                return (short)(colour - 8);
            }
            if (colour >= 1 && colour <= 7)
            {
                return 8;
            }
            return 0;
        }

        /// <summary>
        /// A fixed pseudo-random number (0 or more) for a pair of integers, so scattered stars
        /// and clouds stay in place from frame to frame.
        /// </summary>
        private static int Hash(int a, int b)
        {
            unchecked
            {
                int h = a * 374761393 + b * 668265263;
                h = (h ^ (h >> 13)) * 1274126177;
                return (h ^ (h >> 16)) & 0x7FFFFFFF;
            }
        }
    }
}
