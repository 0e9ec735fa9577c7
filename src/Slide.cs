/*
 * Holds the data of one slide: a mode code, three caption lines, up to three images and how long
 * it stays. The shorter constructors chain to the full one and pass null for each image they leave
 * out, so the flags can tell which images were given.
 */
namespace Startron
{
    /// <summary>
    /// One picture of the intro or a cutscene: up to three images, three caption lines, and how
    /// many 100 ms ticks it stays.
    /// </summary>
    class Slide
    {
        /// <summary>
        /// Named codes for the mode field.
        /// </summary>
        public const byte mode_image = 0;
        public const byte mode_animate = 1;
        public const byte mode_sequence = 2;
        public const byte mode_interleave = 3;

        public byte mode;
        public string topLine;
        public string middleLine;
        public string bottomLine;
        public short[,] image1;
        public short[,] image2;
        public short[,] image3;
        public bool hasImage1;
        public bool hasImage2;
        public bool hasImage3;
        public int displayFor;

        /// <summary>
        /// With no image, all three image fields are null and all three flags are false.
        /// </summary>
        public Slide(byte mode, string topLine, string middleLine, string bottomLine, int displayFor) : this(mode, topLine, middleLine, bottomLine, null, null, null, displayFor) { }

        public Slide(byte mode, string topLine, string middleLine, string bottomLine, short[,] image1, int displayFor) : this(mode, topLine, middleLine, bottomLine, image1, null, null, displayFor) { }

        public Slide(byte mode, string topLine, string middleLine, string bottomLine, short[,] image1, short[,] image2, int displayFor) : this(mode, topLine, middleLine, bottomLine, image1, image2, null, displayFor) { }

        public Slide(byte mode, string topLine, string middleLine, string bottomLine, short[,] image1, short[,] image2, short[,] image3, int displayFor)
        {
            this.mode = mode;
            this.topLine = topLine;
            this.middleLine = middleLine;
            this.bottomLine = bottomLine;
            this.image1 = image1;
            this.image2 = image2;
            this.image3 = image3;
            // The flags are set only here, from null checks on the arguments; assigning an image
            // field later does not update its flag.
            hasImage1 = image1 != null;
            hasImage2 = image2 != null;
            hasImage3 = image3 != null;
            this.displayFor = displayFor;
        }
    }
}
