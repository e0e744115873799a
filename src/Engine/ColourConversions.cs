using Microsoft.Xna.Framework;

namespace Engine
{
    /// <summary>
    /// From XNA's byte colours to the engine's.
    /// </summary>
    public static class RgbaConverter
    {
        public static ColourRGB ToColourRGB(Color colour)
        {
            return new ColourRGB(colour.R / 255f, colour.G / 255f, colour.B / 255f);
        }
    }
}

namespace App.Sessions
{
    /// <summary>
    /// Makes XNA colours from channels 0 to 1.
    /// </summary>
    public static class XnaColourFactory
    {
        public static Color Create(float r, float g, float b)
        {
            return new Color(r, g, b);
        }
    }

    /// <summary>
    /// The engine's colour with alpha as an XNA colour.
    /// </summary>
    public static class X
    {
        public static Color A(Engine.ColourRGBA colour)
        {
            return new Color(colour.R, colour.G, colour.B, colour.Alpha);
        }
    }
}
