namespace Startron
{
    /// <summary>
    /// The keys of a body's surface (the viewscreen at location 2).
    /// </summary>
    class BodyProcessing
    {
        public static void Process(Input input, Beeper beeper)
        {
        }
    }
}
