/*
 * Builds the interface colours once, in the static constructor, by copying engine base colours
 * into one working RGB value and pairing each with its own alpha: 1 for White, 0.9 for DimGreen,
 * Red and SoftWhite, 0.8 for Gray. Background is an RGB with no alpha.
 */
namespace App.Sessions
{
    ///<summary>Represents colours of the interface.</summary>
    public static class ColourPalette
    {
        public static readonly Engine.ColourRGBA White;
        public static readonly Engine.ColourRGBA DimGreen;
        public static readonly Engine.ColourRGBA Red;
        public static readonly Engine.ColourRGBA SoftWhite;
        public static readonly Engine.ColourRGBA Gray;
        public static readonly Engine.ColourRGB Background;

        static ColourPalette()
        {
            Engine.ColourRGB colour = Engine.Colour.White;
            White = new Engine.ColourRGBA( ref colour, 1f );
            colour = Engine.Colour.GreenA;
            // The green is darkened with Darken(0.3f) before DimGreen takes it.
            colour = colour.Darken( 0.3f );
            DimGreen = new Engine.ColourRGBA( ref colour, 0.9f );
            colour = Engine.Colour.RedA;
            Red = new Engine.ColourRGBA( ref colour, 0.9f );
            colour = Engine.Colour.White;
            SoftWhite = new Engine.ColourRGBA( ref colour, 0.9f );
            colour = Engine.Colour.Gray;
            Gray = new Engine.ColourRGBA( ref colour, 0.8f );
            Background = new Engine.ColourRGB( 0.078431f, 0.09804f, 0.109804f );
        }
    }
}
