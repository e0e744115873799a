namespace Core
{
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// A vertex with position, normal, colour and texture coordinates (QuadBatch calls it aQ):
    /// Position at byte 0, Normal at 12, Color at 24 and TextureCoordinate at 28, a 36-byte stride.
    /// </summary>
    [Serializable, StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct VertexPositionNormalColorTexture : IVertexType
    {
        public Vector3 Position;
        public Vector3 Normal;
        public Color Color;
        public Vector2 TextureCoordinate;
        public static readonly VertexDeclaration Declaration = new VertexDeclaration(new VertexElement[] { new VertexElement(0, VertexElementFormat.Vector3, VertexElementUsage.Position, 0), new VertexElement(12, VertexElementFormat.Vector3, VertexElementUsage.Normal, 0), new VertexElement(24, VertexElementFormat.Color, VertexElementUsage.Color, 0), new VertexElement(28, VertexElementFormat.Vector2, VertexElementUsage.TextureCoordinate, 0) });

        [System.Diagnostics.CodeAnalysis.UnscopedRef] public ref Vector3 qw => ref Position;
        [System.Diagnostics.CodeAnalysis.UnscopedRef] public ref Vector3 qX => ref Normal;
        [System.Diagnostics.CodeAnalysis.UnscopedRef] public ref Color qY => ref Color;
        [System.Diagnostics.CodeAnalysis.UnscopedRef] public ref Vector2 qx => ref TextureCoordinate;

        VertexDeclaration IVertexType.VertexDeclaration
        {
            get
            {
                return Declaration;
            }
        }
    }
}
