namespace Engine
{
    /// <summary>
    /// Named colours. A suffix 1 to 4 is the same colour at 100, 93, 80 and 55 percent brightness.
    /// </summary>
    public static class Colour
    {
        public static readonly ColourRGB White = new ColourRGB(1f, 1f, 1f);
        public static readonly ColourRGB White1 = White;
        public static readonly ColourRGB White3 = Shade(White, 3);
        public static readonly ColourRGB White4 = Shade(White, 4);
        public static readonly ColourRGB Black = new ColourRGB(0f, 0f, 0f);
        public static readonly ColourRGB Gray = new ColourRGB(0.5f, 0.5f, 0.5f);
        public static readonly ColourRGB Gray2 = Shade(Gray, 2);
        public static readonly ColourRGB DimGray = new ColourRGB(0.4117647f, 0.4117647f, 0.4117647f);
        public static readonly ColourRGB Red = new ColourRGB(1f, 0f, 0f);
        public static readonly ColourRGB RedA = new ColourRGB(0.9f, 0.2f, 0.2f);
        public static readonly ColourRGB BrickRed = new ColourRGB(0.7764706f, 0.1764706f, 0.2588235f);
        public static readonly ColourRGB WineA = new ColourRGB(0.4470588f, 0.1019608f, 0.2f);
        public static readonly ColourRGB WineA1 = WineA;
        public static readonly ColourRGB Gold = new ColourRGB(1f, 0.8431373f, 0f);
        public static readonly ColourRGB YellowA = new ColourRGB(1f, 0.9f, 0.2f);
        public static readonly ColourRGB YellowB = new ColourRGB(0.9f, 0.78f, 0.1f);
        public static readonly ColourRGB LightGoldenrodYellow = new ColourRGB(0.9803922f, 0.9803922f, 0.8235294f);
        public static readonly ColourRGB Beige = new ColourRGB(0.9607843f, 0.9607843f, 0.8627451f);
        public static readonly ColourRGB BrownB = new ColourRGB(0.55f, 0.35f, 0.2f);
        public static readonly ColourRGB GreenA = new ColourRGB(0.2f, 0.8f, 0.2f);
        public static readonly ColourRGB GreenA1 = GreenA;
        public static readonly ColourRGB FernGreen = new ColourRGB(0.3098039f, 0.4745098f, 0.2588235f);
        public static readonly ColourRGB BlueA = new ColourRGB(0.25f, 0.5f, 1f);
        public static readonly ColourRGB BlueD = new ColourRGB(0.15f, 0.3f, 0.55f);
        public static readonly ColourRGB BlueD3 = Shade(BlueD, 3);
        public static readonly ColourRGB BlueD4 = Shade(BlueD, 4);
        public static readonly ColourRGB AstronautBlue = new ColourRGB(0.003921569f, 0.2431373f, 0.3843137f);
        public static readonly ColourRGB Pelorous = new ColourRGB(0.2431373f, 0.6705883f, 0.7490196f);

        private static ColourRGB Shade(ColourRGB colour, int step)
        {
            float f = step == 2 ? 238f / 255f : step == 3 ? 205f / 255f : step == 4 ? 139f / 255f : 1f;
            return new ColourRGB(colour.R * f, colour.G * f, colour.B * f);
        }
    }
}
