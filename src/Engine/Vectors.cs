using ProtoBuf;

namespace Engine
{
    /// <summary>
    /// One flag per axis.
    /// </summary>
    public struct BVector3d
    {
        public bool X;
        public bool Y;
        public bool Z;

        public BVector3d(bool x, bool y, bool z)
        {
            X = x;
            Y = y;
            Z = z;
        }
    }

    /// <summary>
    /// A point or offset in whole units.
    /// </summary>
    public struct IVector2d
    {
        public int X;
        public int Y;
    }

    /// <summary>
    /// A 3D position that protobuf-net can store (saved games).
    /// </summary>
    [ProtoContract]
    public struct SerializableVector3
    {
        [ProtoMember(1)]
        public float X;
        [ProtoMember(2)]
        public float Y;
        [ProtoMember(3)]
        public float Z;
    }

    /// <summary>
    /// The margin a text box may be given (Widget options).
    /// </summary>
    public struct Margin
    {
    }
}
