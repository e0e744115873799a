using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace App.Toolkit
{
    /// <summary>
    /// Bytes of text, records (structs in their fixed binary layout) and objects; field copies;
    /// random numbers. Text is UTF-8 when utf8 is set, else one byte per character (Latin-1);
    /// decoding stops at the first zero byte, as in fixed-size name fields.
    /// </summary>
    public static class BinaryHelper
    {
        private static Encoding TextEncoding(bool utf8)
        {
            return utf8 ? Encoding.UTF8 : Encoding.Latin1;
        }

        /// <summary>The bytes of a text; null for null.</summary>
        public static byte[] ToBytes(string text, bool utf8)
        {
            return text == null ? null : TextEncoding(utf8).GetBytes(text);
        }

        /// <summary>The text of bytes up to the first zero byte; null for null.</summary>
        public static string ToText(byte[] bytes, bool utf8)
        {
            if (bytes == null)
            {
                return null;
            }
            int length = Array.IndexOf(bytes, (byte)0);
            return TextEncoding(utf8).GetString(bytes, 0, length < 0 ? bytes.Length : length);
        }

        /// <summary>A text in a fixed-size field: cut to length bytes or filled up with zeros.</summary>
        public static byte[] A(string text, int length, bool utf8)
        {
            byte[] field = new byte[length];
            byte[] bytes = ToBytes(text, utf8);
            if (bytes != null)
            {
                Array.Copy(bytes, field, Math.Min(bytes.Length, length));
            }
            return field;
        }

        public static byte[] A(string text, bool utf8) => ToBytes(text, utf8);
        public static byte[] ToByteArray(string text, bool utf8) => ToBytes(text, utf8);
        public static string A(byte[] bytes, bool utf8) => ToText(bytes, utf8);
        public static string B(byte[] bytes) => ToText(bytes, true);
        public static string ToString(byte[] bytes, bool utf8) => ToText(bytes, utf8);

        /// <summary>True when this machine stores numbers in the byte order given (little-endian when set), the order the binary records are written in.</summary>
        public static bool A(bool littleEndian)
        {
            return BitConverter.IsLittleEndian == littleEndian;
        }

        /// <summary>The size in bytes of a record's binary layout; null if it has none.</summary>
        public static int? GetStructLength<T>(T structure) where T : struct
        {
            try
            {
                return Marshal.SizeOf<T>();
            }
            catch (Exception ex)
            {
                Core.Log.A(ex, typeof(T).FullName);
                return null;
            }
        }

        public static int? IntPtrSize<T>(T structure) where T : struct => GetStructLength(structure);
        public static int? a<T>(T structure) where T : struct => GetStructLength(structure);
        public static int B<T>(T structure) where T : struct => GetStructLength(structure) ?? 0;

        /// <summary>A record in its binary layout; null on failure.</summary>
        public static byte[] StructToBytes<T>(T structure) where T : struct
        {
            int? size = GetStructLength(structure);
            if (!size.HasValue)
            {
                return null;
            }
            byte[] bytes = new byte[size.Value];
            IntPtr buffer = Marshal.AllocHGlobal(size.Value);
            try
            {
                Marshal.StructureToPtr(structure, buffer, false);
                Marshal.Copy(buffer, bytes, 0, size.Value);
                return bytes;
            }
            catch (Exception ex)
            {
                Core.Log.A(ex, typeof(T).FullName);
                return null;
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
        }

        public static byte[] ConvertToByteArray<T>(T structure) where T : struct => StructToBytes(structure);

        /// <summary>Reads a record from its binary layout; false when the bytes are missing or too few.</summary>
        public static bool StructFromBytes<T>(byte[] bytes, ref T structure) where T : struct
        {
            int? size = GetStructLength(structure);
            if (bytes == null || !size.HasValue || bytes.Length < size.Value)
            {
                Core.Log.InvalidArgument(null);
                return false;
            }
            IntPtr buffer = Marshal.AllocHGlobal(size.Value);
            try
            {
                Marshal.Copy(bytes, 0, buffer, size.Value);
                structure = Marshal.PtrToStructure<T>(buffer);
                return true;
            }
            catch (Exception ex)
            {
                Core.Log.A(ex, typeof(T).FullName);
                return false;
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
        }

        public static bool ConvertToStruct<T>(byte[] bytes, ref T structure) where T : struct => StructFromBytes(bytes, ref structure);

        public static T? ConvertToStruct<T>(byte[] bytes) where T : struct
        {
            T structure = default(T);
            return StructFromBytes(bytes, ref structure) ? structure : (T?)null;
        }

        // Objects are stored as JSON with every field of [Serializable] classes, as a binary
        // formatter keeps them, and the public members of the others.
        private static readonly JsonSerializerSettings objectSettings = new JsonSerializerSettings
        {
            ContractResolver = new DefaultContractResolver { IgnoreSerializableAttribute = false }
        };

        /// <summary>An object as bytes; null on failure.</summary>
        public static byte[] ToByteArray<T>(T value)
        {
            try
            {
                return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(value, typeof(T), objectSettings));
            }
            catch (Exception ex)
            {
                Core.Log.A(ex, typeof(T).FullName);
                return null;
            }
        }

        /// <summary>The object that ToByteArray gave the bytes of; default on failure.</summary>
        public static T ByteArrayToObject<T>(byte[] bytes)
        {
            if (bytes == null)
            {
                return default(T);
            }
            try
            {
                return JsonConvert.DeserializeObject<T>(Encoding.UTF8.GetString(bytes), objectSettings);
            }
            catch (Exception ex)
            {
                Core.Log.A(ex, typeof(T).FullName);
                return default(T);
            }
        }

        /// <summary>Copies every instance field of source (its own and its base classes') into target.</summary>
        public static void Copy<T>(T target, T source)
        {
            if (target == null || source == null)
            {
                Core.Log.InvalidArgument(null);
                return;
            }
            for (Type type = typeof(T); type != null && type != typeof(object); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    field.SetValue(target, field.GetValue(source));
                }
            }
        }

        public static void A<T>(T target, T source) => Copy(target, source);
        public static void CopyFields<T>(T target, T source) => Copy(target, source);

        /// <summary>A random number from 0 to count - 1.</summary>
        public static int RandomInt(int count)
        {
            return Random.Shared.Next(count);
        }

        /// <summary>A random number from min to max, both included.</summary>
        public static int B(int min, int max) => min + RandomInt(max - min + 1);

        /// <summary>True with a chance of one in count.</summary>
        public static bool RandomChance(int count) => RandomInt(count) == 0;

        public static bool CoinFlip() => RandomChance(2);
    }
}
