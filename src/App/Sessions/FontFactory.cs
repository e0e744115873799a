using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using SpriteFontPlus;
using StbTrueTypeSharp;

namespace App.Sessions
{
    /// <summary>
    /// Makes TextBlock's fonts from TrueType files under the content folder: a font is asked for
    /// by asset name, and a name without extension means the .ttf file of that name.
    /// </summary>
    public static class FontFactory
    {
        /// <summary>
        /// Pixel height of the glyphs baked into a procedural SpriteFont.
        /// </summary>
        private const float BakeSize = 32f;

        private const int BakeTextureSize = 1024;

        private static byte[] ReadFont(string assetName)
        {
            string path = Path.Combine("Content", assetName);
            if (!Path.HasExtension(path))
            {
                path += ".ttf";
            }
            using (Stream stream = TitleContainer.OpenStream(path))
            using (MemoryStream memory = new MemoryStream())
            {
                stream.CopyTo(memory);
                return memory.ToArray();
            }
        }

        /// <summary>
        /// A font whose glyphs are rendered as they are drawn. data, when given, is the font file
        /// itself; otherwise it is read from assetName. The renderer draws plain glyphs: style,
        /// weight, outline and padding are not applied, blur widens the glyph kernel.
        /// </summary>
        public static DynamicSpriteFont A(int size, string assetName, string fontStyle, byte[] data, int weight, int outline, int padX, int padY, float blur)
        {
            return DynamicSpriteFont.FromTtf(data ?? ReadFont(assetName), size, 1024, 1024, (int)blur);
        }

        /// <summary>
        /// A SpriteFont with the printable Latin-1 characters baked into one texture.
        /// </summary>
        public static unsafe SpriteFont A(string assetName, GraphicsDevice graphicsDevice, bool antiAlias)
        {
            byte[] ttf = ReadFont(assetName);
            const int first = 32;
            const int count = 224;
            byte[] pixels = new byte[BakeTextureSize * BakeTextureSize];
            StbTrueType.stbtt_bakedchar[] baked = new StbTrueType.stbtt_bakedchar[count];
            StbTrueType.stbtt_BakeFontBitmap(ttf, 0, BakeSize, pixels, BakeTextureSize, BakeTextureSize, first, count, baked);

            float ascent, descent, lineGap;
            fixed (byte* data = ttf)
            {
                StbTrueType.stbtt_GetScaledFontVMetrics(data, 0, BakeSize, &ascent, &descent, &lineGap);
            }

            Color[] colours = new Color[pixels.Length];
            for (int i = 0; i < pixels.Length; i++)
            {
                byte alpha = antiAlias ? pixels[i] : (pixels[i] >= 128 ? (byte)255 : (byte)0);
                colours[i] = new Color(alpha, alpha, alpha, alpha);
            }
            Texture2D texture = new Texture2D(graphicsDevice, BakeTextureSize, BakeTextureSize, false, SurfaceFormat.Color);
            texture.SetData(colours);

            List<Rectangle> bounds = new List<Rectangle>();
            List<Rectangle> cropping = new List<Rectangle>();
            List<char> characters = new List<char>();
            List<Vector3> kerning = new List<Vector3>();
            for (int i = 0; i < count; i++)
            {
                StbTrueType.stbtt_bakedchar c = baked[i];
                int width = c.x1 - c.x0;
                int height = c.y1 - c.y0;
                characters.Add((char)(first + i));
                bounds.Add(new Rectangle(c.x0, c.y0, width, height));
                cropping.Add(new Rectangle(0, (int)Math.Round(ascent + c.yoff), width, height));
                kerning.Add(new Vector3(c.xoff, width, c.xadvance - c.xoff - width));
            }
            return new SpriteFont(texture, bounds, cropping, characters, (int)Math.Ceiling(ascent - descent + lineGap), 0f, kerning, '?');
        }
    }
}
