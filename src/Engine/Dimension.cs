namespace Engine
{
    /// <summary>
    /// A rectangle in float units: X, Y is the top-left corner, W, H the size.
    /// </summary>
    public struct Dimension
    {
        public float X;
        public float Y;
        public float W;
        public float H;

        public Dimension(float x, float y, float w, float h)
        {
            X = x;
            Y = y;
            W = w;
            H = h;
        }

        public Dimension(float x, float y, Size size) : this(x, y, size.W, size.H) { }

        public Dimension(ref Dimension other) : this(other.X, other.Y, other.W, other.H) { }

        public float Left => X;
        public float Top => Y;
        public float Right => X + W;
        public float Bottom => Y + H;
        public float CenterX => X + W / 2f;
        public float CenterY => Y + H / 2f;
        public float bBj => Right;
        public float bBk => Bottom;
        public float bBL => CenterX;
        public float bBl => CenterY;
        public Size bBm => new Size(W, H);

        /// <summary>Copies the other rectangle.</summary>
        public void A(ref Dimension other)
        {
            X = other.X;
            Y = other.Y;
            W = other.W;
            H = other.H;
        }
    }

    /// <summary>
    /// A rectangle in whole units (pixels).
    /// </summary>
    public struct IDimension
    {
        public int X;
        public int Y;
        public int W;
        public int H;

        public IDimension(int x, int y, int w, int h)
        {
            X = x;
            Y = y;
            W = w;
            H = h;
        }
    }
}
