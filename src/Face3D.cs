namespace Startron
{
    /// <summary>
    /// An upright wall between two nodes of a map, seen only from the side where A is left of B.
    /// </summary>
    class Face3D
    {
        public int nodeIndexA;
        public int nodeIndexB;
        public byte textureIndex;

        public Face3D(int nodeIndexA, int nodeIndexB, byte textureIndex)
        {
            this.nodeIndexA = nodeIndexA;
            this.nodeIndexB = nodeIndexB;
            this.textureIndex = textureIndex;
        }
    }
}
