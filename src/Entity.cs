using System;

namespace Startron
{
    /// <summary>
    /// A body in a star system: rocks (1), moon (2), planet (3), gas giant (4), debris (5),
    /// ship (6), space station (7), MegaCore (8) or Space Castle (9). Bodies with a surface hold a
    /// map of two layers: rows 0..height/2-1 are the ground, the rows below them what stands on it.
    /// </summary>
    class Entity
    {
        public string name;
        public byte type;
        public byte subType;
        public int distance;
        public int angle;
        public int x;
        public int y;
        public bool hostile;
        public bool hasCivilisation;
        public bool hasLithrogen;
        public byte varA;
        public byte varB;
        public byte varC;
        public int ratingScience;
        public int ratingTourism;
        public int ratingProduction;
        public int lastPlayerX;
        public int lastPlayerY;
        public int width;
        public int height;
        public byte[,] map;
        public byte[,] tempMap;
        public Entity target;
        /// <summary>
        /// What the storage yards of this body hold: [slot, 0] the resource, [slot, 1] the amount.
        /// </summary>
        public short[,] storage = new short[30, 2];

        public Entity(string name, byte type, byte subType, int distance, int angle)
        {
            this.name = name;
            this.type = type;
            this.subType = subType;
            this.distance = distance;
            this.angle = angle;

            switch (type)
            {
                case 1: width = 64; height = 64; break;
                case 2: width = 128; height = 64; lastPlayerX = -32; break;
                case 3: width = 256; height = 128; lastPlayerX = -64; break;
                case 4: width = 128; height = 128; break;
                case 7: width = 32; height = 32; break;
            }
            if (width > 0)
            {
                map = new byte[width, height];
                tempMap = new byte[width, height];
            }
            UpdatePosition();
        }

        public Entity(string name, byte type, byte subType, int distance, int angle, bool hostile, byte ratingScience, byte ratingTourism, byte ratingProduction) : this(name, type, subType, distance, angle)
        {
            this.hostile = hostile;
            this.ratingScience = ratingScience;
            this.ratingTourism = ratingTourism;
            this.ratingProduction = ratingProduction;
        }

        /// <summary>
        /// Places the body on its orbit: x from the sine of the angle, y from the cosine, halved
        /// as the system view halves every circle.
        /// </summary>
        public void UpdatePosition()
        {
            x = (int)Math.Round(Math.Sin(angle * (Math.PI / 180d)) * distance);
            y = (int)Math.Round(-Math.Cos(angle * (Math.PI / 180d)) * distance * 0.5);
        }
    }
}
