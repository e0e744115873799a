namespace Core
{
    /// <summary>
    /// A value kept in an object, so that a control bound to it (TextBox2, FormHost) and its owner
    /// share it: A() or Get() reads it, A(value) or Set(value) writes it.
    /// </summary>
    public class aa<T>
    {
        private T value;

        public aa(T value)
        {
            this.value = value;
        }

        public T A()
        {
            return value;
        }

        public void A(T value)
        {
            this.value = value;
        }

        public T Get() => A();
        public T GetValue() => A();
        public void Set(T value) => A(value);

        public static explicit operator T(aa<T> holder)
        {
            return holder.value;
        }
    }
}

namespace Engine
{
    public class BoolHolder : Core.aa<bool> { public BoolHolder(bool value) : base(value) { } }
    public class ByteHolder : Core.aa<byte> { public ByteHolder(byte value) : base(value) { } }
    public class SByteHolder : Core.aa<sbyte> { public SByteHolder(sbyte value) : base(value) { } }
    public class ShortHolder : Core.aa<short> { public ShortHolder(short value) : base(value) { } }
    public class UShortHolder : Core.aa<ushort> { public UShortHolder(ushort value) : base(value) { } }
    public class IntHolder : Core.aa<int> { public IntHolder(int value) : base(value) { } }
    public class UIntHolder : Core.aa<uint> { public UIntHolder(uint value) : base(value) { } }
    public class LongHolder : Core.aa<long> { public LongHolder(long value) : base(value) { } }
    public class ULongHolder : Core.aa<ulong> { public ULongHolder(ulong value) : base(value) { } }
    public class FloatHolder : Core.aa<float> { public FloatHolder(float value) : base(value) { } }
    public class ColourRGBHolder : Core.aa<ColourRGB> { public ColourRGBHolder(ColourRGB value) : base(value) { } }

    public class StringHolder : Core.aa<string>
    {
        public StringHolder() : base(null) { }
        public StringHolder(string value) : base(value) { }
    }
}
