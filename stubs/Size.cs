// Stand-in for the tile library's xTile.Dimensions.Size: a width and a height.
namespace xTile.Dimensions
{
    public struct Size
    {
        public int Width;
        public int Height;
        public Size(int width, int height) { Width = width; Height = height; }
    }
}
