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
