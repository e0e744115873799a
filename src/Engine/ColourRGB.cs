using System;

namespace Engine
{
    /// <summary>
    /// A colour of three channels, each 0 to 1.
    /// </summary>
    public struct ColourRGB
    {
        public float R;
        public float G;
        public float B;

        public ColourRGB(float r, float g, float b)
        {
            R = r;
            G = g;
            B = b;
        }

        public float bxz { get => B; set => B = value; }

        public void Set(float r, float g, float b)
        {
            R = r;
            G = g;
            B = b;
        }

        /// <summary>Each channel times factor.</summary>
        public ColourRGB A(float factor)
        {
            return new ColourRGB(R * factor, G * factor, B * factor);
        }

        /// <summary>Each channel times (1 - amount).</summary>
        public ColourRGB a(float amount)
        {
            float f = 1f - amount;
            return new ColourRGB(R * f, G * f, B * f);
        }

        /// <summary>Moved toward white by amount (0 to 1).</summary>
        public ColourRGB b(float amount)
        {
            return new ColourRGB(R + (1f - R) * amount, G + (1f - G) * amount, B + (1f - B) * amount);
        }

        /// <summary>Moved toward the grey of the same luminance by amount (0 to 1).</summary>
        public ColourRGB Desaturate(float amount)
        {
            float grey = R * 0.299f + G * 0.587f + B * 0.114f;
            return new ColourRGB(R + (grey - R) * amount, G + (grey - G) * amount, B + (grey - B) * amount);
        }

        public ColourRGB Brighten(float amount) => b(amount);
        public ColourRGB Darken(float amount) => a(amount);
        public ColourRGB Lighten(float amount) => b(amount);

        /// <summary>True when all three channels equal the other colour's.</summary>
        public bool a(ref ColourRGB other)
        {
            return R == other.R && G == other.G && B == other.B;
        }

        public ColourRGBA WithAlpha(float alpha)
        {
            return new ColourRGBA(ref this, alpha);
        }

        /// <summary>The hue in degrees, 0 to 360 (0 for greys).</summary>
        public float GetHue()
        {
            float max = Math.Max(R, Math.Max(G, B));
            float min = Math.Min(R, Math.Min(G, B));
            float delta = max - min;
            if (delta <= 0f)
                return 0f;
            float hue;
            if (max == R)
                hue = (G - B) / delta;
            else if (max == G)
                hue = 2f + (B - R) / delta;
            else
                hue = 4f + (R - G) / delta;
            hue *= 60f;
            if (hue < 0f)
                hue += 360f;
            return hue;
        }

        public static explicit operator ColourRGBA(ColourRGB colour)
        {
            return new ColourRGBA(ref colour, 1f);
        }
    }

    /// <summary>
    /// A colour as hue (degrees), saturation and value (0 to 1).
    /// </summary>
    public struct ColourHSV
    {
        public float H;
        public float S;
        public float V;

        public ColourHSV(float h, float s, float v)
        {
            H = h;
            S = s;
            V = v;
        }
    }
}
