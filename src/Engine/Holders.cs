namespace Core
{
    /// <summary>
    /// A value kept in an object, so that a control bound to it (Widget, FormHost) and its owner
    /// share it: A() or Get() reads it, A(value) or Set(value) writes it.
    /// </summary>
    public class ValueHolder<T>
    {
        private T value;

        public ValueHolder(T value)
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

        public static explicit operator T(ValueHolder<T> holder)
        {
            return holder.value;
        }
    }
}

namespace Engine
{
    public class BoolHolder : Core.ValueHolder<bool> { public BoolHolder(bool value) : base(value) { } }
    public class ByteHolder : Core.ValueHolder<byte> { public ByteHolder(byte value) : base(value) { } }
    public class SByteHolder : Core.ValueHolder<sbyte> { public SByteHolder(sbyte value) : base(value) { } }
    public class ShortHolder : Core.ValueHolder<short> { public ShortHolder(short value) : base(value) { } }
    public class UShortHolder : Core.ValueHolder<ushort> { public UShortHolder(ushort value) : base(value) { } }
    public class IntHolder : Core.ValueHolder<int> { public IntHolder(int value) : base(value) { } }
    public class UIntHolder : Core.ValueHolder<uint> { public UIntHolder(uint value) : base(value) { } }
    public class LongHolder : Core.ValueHolder<long> { public LongHolder(long value) : base(value) { } }
    public class ULongHolder : Core.ValueHolder<ulong> { public ULongHolder(ulong value) : base(value) { } }
    public class FloatHolder : Core.ValueHolder<float> { public FloatHolder(float value) : base(value) { } }
    public class ColourRGBHolder : Core.ValueHolder<ColourRGB> { public ColourRGBHolder(ColourRGB value) : base(value) { } }

    public class StringHolder : Core.ValueHolder<string>
    {
        public StringHolder() : base(null) { }
        public StringHolder(string value) : base(value) { }
    }
}
