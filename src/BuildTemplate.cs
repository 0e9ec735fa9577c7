namespace Startron
{
    /// <summary>
    /// A tile and what it costs: rows of [resource, amount].
    /// </summary>
    class BuildTemplate
    {
        public byte tile;
        public byte[,] resources;

        public BuildTemplate(byte tile, byte[,] resources)
        {
            this.tile = tile;
            this.resources = resources;
        }
    }
}
