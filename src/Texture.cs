namespace Startron
{
    /// <summary>
    /// A wall picture of the 3D views, indexed [x, y], 16 transparent. bufferType is the depth
    /// layer it is drawn in: 0 solid, 1 and 2 see-through.
    /// </summary>
    class Texture
    {
        public short[,] bitmap;
        public int width;
        public int height;
        public byte bufferType;
        public bool drawCeiling;
        public bool drawFloor;
        public bool useFloorOverride;
        public short lightFloor;
        public short darkFloor;
        public short lightCeiling;
        public short darkCeiling;

        public Texture(short[,] bitmap, int width, int height, byte bufferType, bool drawCeiling, bool drawFloor)
        {
            // A missing picture loads smaller than the texture: it gets a blank one of its size.
            this.bitmap = bitmap.GetLength(0) < width || bitmap.GetLength(1) < height ? ReadUtil.Blank(width, height) : bitmap;
            this.width = width;
            this.height = height;
            this.bufferType = bufferType;
            this.drawCeiling = drawCeiling;
            this.drawFloor = drawFloor;
        }
    }
}
