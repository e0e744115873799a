namespace Engine
{
    /// <summary>
    /// A width and height in float units.
    /// </summary>
    public struct Size
    {
        public float W;
        public float H;

        public Size(float w, float h)
        {
            W = w;
            H = h;
        }

        /// <summary>Half the width.</summary>
        public float bBH => W / 2f;
        /// <summary>Half the height.</summary>
        public float bBh => H / 2f;

        public void Set(float w, float h)
        {
            W = w;
            H = h;
        }
    }

    /// <summary>
    /// A width and height in whole units (pixels).
    /// </summary>
    public struct ISize
    {
        public int W;
        public int H;

        public ISize(int w, int h)
        {
            W = w;
            H = h;
        }
    }
}
