namespace Startron
{
    /// <summary>
    /// A rim line between two nodes of a map without a ceiling, drawn at their height (top) or
    /// below them, light between dark.
    /// </summary>
    class Line3D
    {
        public int nodeIndexA;
        public int nodeIndexB;
        public bool top;
        public short lightColour;
        public short darkColour;

        public Line3D(int nodeIndexA, int nodeIndexB, bool top, short lightColour, short darkColour)
        {
            this.nodeIndexA = nodeIndexA;
            this.nodeIndexB = nodeIndexB;
            this.top = top;
            this.lightColour = lightColour;
            this.darkColour = darkColour;
        }
    }
}
