namespace Startron
{
    /// <summary>
    /// A point of a 3D map (y is the height). The views write where they see it each frame: its
    /// bearing from the camera, its screen column and its half-height on screen.
    /// </summary>
    class Node3D
    {
        public double x;
        public double y;
        public double z;
        public double angleToNode;
        public int drawX;
        public double drawY;

        public Node3D(double x, double y, double z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }
}
