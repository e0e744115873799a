/*
 * Defines a vertex holding a position, a normal and a colour packed with no padding. It also gives
 * the graphics device a declaration of those three fields, so arrays of it can be drawn, as
 * PrimitiveBatch does for its PositionNormalColor format. Equality compares all three fields.
 */
namespace Core
{
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;
    using System;
    using System.Runtime.InteropServices;
    using Resources;

    /// <summary>
    /// Pack=1 keeps the fields back to back, so the memory layout matches the offsets in the
    /// declaration.
    /// </summary>
    [Serializable, StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct VertexPositionNormalColor : IVertexType
    {
        public Vector3 Position;
        public Vector3 Normal;
        public Color Color;
        public static readonly VertexDeclaration Declaration;

        /// <summary>
        /// Ref accessors return references to the fields themselves, so writes through them change
        /// this struct.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.UnscopedRef] public ref Vector3 qZ => ref Position;
        [System.Diagnostics.CodeAnalysis.UnscopedRef] public ref Vector3 qz => ref Normal;
        [System.Diagnostics.CodeAnalysis.UnscopedRef] public ref Color RA => ref Color;

        VertexDeclaration IVertexType.VertexDeclaration
        {
            get
            {
                return Declaration;
            }
        }

        static VertexPositionNormalColor()
        {
            // Offsets follow the packed layout: a Vector3 is 12 bytes, so the normal starts at 12
            // and the colour at 24, giving a 28-byte vertex.
            Declaration = new VertexDeclaration(new VertexElement[] { new VertexElement(0, VertexElementFormat.Vector3, VertexElementUsage.Position, 0), new VertexElement(12, VertexElementFormat.Vector3, VertexElementUsage.Normal, 0), new VertexElement(24, VertexElementFormat.Color, VertexElementUsage.Color, 0) });
        }

        public VertexPositionNormalColor(Vector3 position, Vector3 normal, Color color)
        {
            Position = position;
            Normal = normal;
            Color = color;
        }

        public override int GetHashCode()
        {
            // Every value returns the same hash, which stays consistent with the field-by-field
            // equality below.
            return 0;
        }

        public override string ToString()
        {
            return StringTable.PositionLabel() + Position.ToString() + StringTable.NormalLabel() + Normal.ToString() + StringTable.ColorLabel() + Color.ToString() + StringTable.ClosingLabel();
        }

        public static bool operator ==(VertexPositionNormalColor value1, VertexPositionNormalColor value2)
        {
            return ((value1.Position == value2.Position) && (value1.Normal == value2.Normal) && (value1.Color == value2.Color));
        }

        public static bool operator !=(VertexPositionNormalColor value1, VertexPositionNormalColor value2)
        {
            return !(value1 == value2);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            // Other types are rejected before the cast, so the unboxing below never sees a foreign
            // type.
            if (obj.GetType() != base.GetType())
            {
                return false;
            }
            return (this == ((VertexPositionNormalColor) obj));
        }
    }
}
