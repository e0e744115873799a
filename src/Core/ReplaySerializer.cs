using System;
using System.IO;
using App.Toolkit;

namespace Core
{
    /// <summary>
    /// Reads packed little-endian records field by field through a mapper, so a struct's file
    /// layout does not depend on how the runtime lays it out in memory.
    /// </summary>
    public static class ReplaySerializer
    {
        public delegate bool Mapper<T>(RecordReader input, ref T parsing);

        /// <summary>
        /// Byte reader handed to the mappers.
        /// </summary>
        public class RecordReader
        {
            private BinaryReader reader;

            public RecordReader(byte[] data)
            {
                reader = new BinaryReader(new MemoryStream(data));
            }

            public byte A() { return reader.ReadByte(); }
            public sbyte a() { return reader.ReadSByte(); }
            public short C() { return reader.ReadInt16(); }
            public ushort c() { return reader.ReadUInt16(); }
            public int B() { return reader.ReadInt32(); }
            public uint b() { return reader.ReadUInt32(); }
            public float D() { return reader.ReadSingle(); }

            public byte[] A(int count)
            {
                byte[] bytes = reader.ReadBytes(count);
                if (bytes.Length != count)
                {
                    throw new EndOfStreamException();
                }
                return bytes;
            }
        }

        /// <summary>
        /// Reads the struct's packed size from the file and maps it.
        /// </summary>
        public static bool A<T>(StorageFile file, ref T structure, Mapper<T> mapper) where T : struct
        {
            return file.ReadStructConverted(ref structure, mapper);
        }

        public static bool StructFromBytes<T>(byte[] array, ref T structure, Mapper<T> mapper) where T : struct
        {
            if (array == null || mapper == null)
            {
                return false;
            }
            try
            {
                return mapper(new RecordReader(array), ref structure);
            }
            catch (Exception e)
            {
                Log.A(e);
                return false;
            }
        }

        public static T A<T>(byte[] array, Mapper<T> mapper, out bool failed) where T : struct
        {
            T structure = default(T);
            failed = !StructFromBytes(array, ref structure, mapper);
            return structure;
        }
    }
}
