// Stands in for SpriteFontPlus.DynamicSpriteFont (the SpriteFontPlus library, not served here):
// the members TextBlock calls, handed on to FontStashSharp.MonoGame, which renders the glyphs of
// a TrueType font into texture atlases as they are first drawn.
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SpriteFontPlus
{
    public class DynamicSpriteFont
    {
        private readonly FontStashSharp.FontSystem fontSystem;
        private readonly FontStashSharp.DynamicSpriteFont font;

        public float Spacing;

        public float Size { get; }

        private DynamicSpriteFont(FontStashSharp.FontSystem fontSystem, float size)
        {
            this.fontSystem = fontSystem;
            Size = size;
            font = fontSystem.GetFont(size);
        }

        public static DynamicSpriteFont FromTtf(byte[] ttf, float defaultSize, int textureWidth = 1024, int textureHeight = 1024, int blur = 0)
        {
            FontStashSharp.FontSystemSettings settings = new FontStashSharp.FontSystemSettings
            {
                TextureWidth = textureWidth,
                TextureHeight = textureHeight,
                KernelWidth = blur,
                KernelHeight = blur
            };
            FontStashSharp.FontSystem system = new FontStashSharp.FontSystem(settings);
            system.AddFont(ttf);
            return new DynamicSpriteFont(system, defaultSize);
        }

        /// <summary>
        /// The atlas textures the glyphs drawn so far were rendered into.
        /// </summary>
        public IEnumerable<Texture2D> Textures => fontSystem.Atlases.Select(atlas => atlas.Texture);

        public Vector2 MeasureString(string text)
        {
            return font.MeasureString(text, null, Spacing);
        }

        public float DrawString(SpriteBatch batch, string text, Vector2 position, Color color, Vector2 scale, float depth)
        {
            return font.DrawText(batch, text, position, color, 0f, Vector2.Zero, scale, depth, Spacing);
        }
    }
}
