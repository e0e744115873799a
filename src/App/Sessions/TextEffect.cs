using Microsoft.Xna.Framework.Graphics;

namespace App.Sessions
{
    /// <summary>
    /// The shader TextBlock draws SpriteFont text with in 3D: a BasicEffect with the font
    /// texture.
    /// </summary>
    public class TextEffect : BasicEffect
    {
        public TextEffect(GraphicsDevice device) : base(device)
        {
        }

        public void A(Texture2D texture)
        {
            Texture = texture;
        }

        public void a(bool enabled)
        {
            TextureEnabled = enabled;
        }

        public void B(bool enabled)
        {
            VertexColorEnabled = enabled;
        }

        /// <summary>
        /// Sets the device states for drawing the glyphs: alpha blended, no depth test, clamped
        /// sampling.
        /// </summary>
        public void F()
        {
            GraphicsDevice.BlendState = BlendState.AlphaBlend;
            GraphicsDevice.DepthStencilState = DepthStencilState.None;
            GraphicsDevice.SamplerStates[0] = SamplerState.LinearClamp;
        }
    }
}
