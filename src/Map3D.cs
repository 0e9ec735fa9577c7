namespace Startron
{
    /// <summary>
    /// The nodes, faces and lines of a 3D view, in arrays of fixed size filled from the start;
    /// lastNode, lastFace and lastLine count the slots used.
    /// </summary>
    class Map3D
    {
        public Node3D[] nodes;
        public Face3D[] faces;
        public Line3D[] lines;
        public int lastNode;
        public int lastFace;
        public int lastLine;
        public bool drawCeiling;
        public bool drawFloor;

        public Map3D(int nodeCount, int faceCount, int lineCount, bool drawCeiling, bool drawFloor)
        {
            nodes = new Node3D[nodeCount];
            faces = new Face3D[faceCount];
            lines = new Line3D[lineCount];
            this.drawCeiling = drawCeiling;
            this.drawFloor = drawFloor;
        }

        /// <summary>
        /// A node on the floor. The maze gives its tiles' corners in tiles, and its camera walks
        /// four units a tile, so they are scaled by 4.
        /// </summary>
        public void AddNode(double x, double z)
        {
            AddNode(x * 4, 0, z * 4);
        }

        public void AddNode(double x, double y, double z)
        {
            nodes[lastNode++] = new Node3D(x, y, z);
        }

        public void AddFace(int nodeIndexA, int nodeIndexB, byte textureIndex)
        {
            faces[lastFace++] = new Face3D(nodeIndexA, nodeIndexB, textureIndex);
        }

        public void AddLine(int nodeIndexA, int nodeIndexB, bool top, short lightColour, short darkColour)
        {
            lines[lastLine++] = new Line3D(nodeIndexA, nodeIndexB, top, lightColour, darkColour);
        }
    }
}
