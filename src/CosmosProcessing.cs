namespace Startron
{
    /// <summary>
    /// The keys of the cosmos map (the viewscreen at location 0).
    /// </summary>
    class CosmosProcessing
    {
        public static void Process(Input input, Beeper beeper)
        {
        }
    }
}
