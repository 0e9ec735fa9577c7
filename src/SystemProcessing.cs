namespace Startron
{
    /// <summary>
    /// The keys of a star system (the viewscreen at location 1), and what moves in space by itself.
    /// </summary>
    class SystemProcessing
    {
        public static void Process(Input input, Beeper beeper)
        {
        }

        public static void Animate()
        {
        }
    }
}
