/*
 * Declares a P/Invoke binding to the C library's setlocale, plus the category constant selecting
 * all categories.
 */
namespace Startron
{
    using global::System;
    using global::System.Runtime.InteropServices;

    public static class Libc
    {
        public const int LC_ALL = 0x06;

        [DllImport("libc.so.6", SetLastError = true)]
        public static extern IntPtr setlocale(int category, string locale);
    }
}
