using System;

namespace Startron
{
    class ProgramUtil
    {
        public static bool isWindows;

        /// <summary>
        /// Milliseconds since the machine started; every timer compares against it.
        /// </summary>
        public static long GetMillis()
        {
            return Environment.TickCount64;
        }

        /// <summary>
        /// An angle in degrees brought into 0..359.
        /// </summary>
        public static int WrapValue(int angle)
        {
            return ((angle % 360) + 360) % 360;
        }

        public static double WrapValue(double angle)
        {
            return ((angle % 360d) + 360d) % 360d;
        }

        /// <summary>
        /// Whether two values are within half a unit of each other.
        /// </summary>
        public static bool IsSimilar(double a, double b)
        {
            return Math.Abs(a - b) < 0.5;
        }
    }
}
