namespace App.Sessions
{
	///<summary>Represents static class with methods to compose colours in different models.</summary>
	public static class ColourConverter
	{
	    ///<summary>Creates a color.</summary>
	    public static Microsoft.Xna.Framework.Color ToColor( this Engine.ColourRGB colour )
        {	return new Microsoft.Xna.Framework.Color( colour.R, colour.G, colour.B );	}
	    ///<summary>Creates a color.</summary>
	    public static Engine.ColourRGBA ToColourRGBA( this Engine.ColourRGB colour )
        {	return new Engine.ColourRGBA( colour.R, colour.G, colour.B, 1.0f );	}

        ///<summary>Converts RGB colour to HSV colour.</summary>
        public static Engine.ColourHSV ToHsv( this Engine.ColourRGB colour )
        {
            float a_max = System.Math.Max( colour.R, System.Math.Max( colour.G, colour.B ) );
            float a_min = System.Math.Min( colour.R, System.Math.Min( colour.G, colour.B ) );

            // Saturation is 1 - min/max and value is max. When max is 0 (black), saturation is 0,
            // which avoids dividing by zero. For example, (0.8, 0.4, 0.2) gives S = 1 - 0.2/0.8 =
            // 0.75 and V = 0.8.
            return new Engine.ColourHSV( colour.GetHue(), ( a_max == 0f ) ? 0f : 1f - ( 1f * a_min / a_max ), a_max );
        }
	}
}
