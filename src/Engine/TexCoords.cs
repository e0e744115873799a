namespace Engine
{
    /// <summary>
    /// Texture coordinates of a rectangle: TU1, TV1 the top-left corner, TU2, TV2 the bottom-right,
    /// 0 to 1 across the texture.
    /// </summary>
    public struct TexCoords
    {
        public float TU1;
        public float TV1;
        public float TU2;
        public float TV2;

        public TexCoords(float tu1, float tv1, float tu2, float tv2)
        {
            TU1 = tu1;
            TV1 = tv1;
            TU2 = tu2;
            TV2 = tv2;
        }

        public TexCoords(ref TexCoords other) : this(other.TU1, other.TV1, other.TU2, other.TV2) { }

        /// <summary>With full set, the whole texture (0, 0 to 1, 1); else all zero.</summary>
        public TexCoords(bool full) : this(0f, 0f, full ? 1f : 0f, full ? 1f : 0f) { }

        public void Set(float tu1, float tv1, float tu2, float tv2)
        {
            TU1 = tu1;
            TV1 = tv1;
            TU2 = tu2;
            TV2 = tv2;
        }

        /// <summary>Copies the other coordinates.</summary>
        public void A(ref TexCoords other) => Set(other.TU1, other.TV1, other.TU2, other.TV2);

        /// <summary>Sets the whole texture, 0, 0 to 1, 1.</summary>
        public void A()
        {
            Set(0f, 0f, 1f, 1f);
        }
    }
}
