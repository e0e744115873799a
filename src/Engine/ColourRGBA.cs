namespace Engine
{
    /// <summary>
    /// A colour of three channels and an alpha, each 0 to 1.
    /// </summary>
    public struct ColourRGBA
    {
        public float R;
        public float G;
        public float B;
        public float Alpha;

        public ColourRGBA(float r, float g, float b, float a)
        {
            R = r;
            G = g;
            B = b;
            Alpha = a;
        }

        public ColourRGBA(ref ColourRGB rgb, float a = 1f) : this(rgb.R, rgb.G, rgb.B, a) { }

        public ColourRGBA(in ColourRGBA other) : this(other.R, other.G, other.B, other.Alpha) { }

        public float Blue { get => B; set => B = value; }
        public float bya { get => B; set => B = value; }
        public float byb { get => Alpha; set => Alpha = value; }

        public void A(float r, float g, float b, float a)
        {
            R = r;
            G = g;
            B = b;
            Alpha = a;
        }

        public void A(ColourRGB rgb, float a) => A(rgb.R, rgb.G, rgb.B, a);
        public void A(in ColourRGB rgb) => A(rgb.R, rgb.G, rgb.B, 1f);
        public void A(in ColourRGBA other) => A(other.R, other.G, other.B, other.Alpha);
        public void Set(float r, float g, float b, float a) => A(r, g, b, a);
        public void Set(ColourRGB rgb, float a) => A(rgb, a);
        public void Set(in ColourRGBA other) => A(in other);

        /// <summary>Clears all four channels to 0.</summary>
        public void A() => A(0f, 0f, 0f, 0f);
        public void SetDefault() => A();

        /// <summary>Opaque white.</summary>
        public void a() => A(1f, 1f, 1f, 1f);
        public void Reset() => a();
    }
}
