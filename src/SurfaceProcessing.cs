namespace Startron
{
    /// <summary>
    /// What runs on the surfaces of bodies: workers, power, production and conveyors.
    /// </summary>
    class SurfaceProcessing
    {
        public static void Process()
        {
        }
    }
}
