using System;
using System.IO;
using System.Threading.Tasks;

namespace App.Toolkit
{
	/// <summary>Fixed strings of the storage code: the two line ends and the content folder.</summary>
	public static class Macro
	{
		public const string NL_RN = "\r\n";
		public const string NL_N = "\n";
		public const string CONTENT = "Content";
	}

	public static class PathEx
	{
		/// <summary>A path starting with this character is rooted.</summary>
		public static bool IsPathRooted(char first)
		{
			return first == Path.DirectorySeparatorChar || first == Path.AltDirectorySeparatorChar;
		}
	}

	/// <summary>Base64 text for addresses (RFC 4648 base64url: - and _ for + and /, no padding).</summary>
	public static class Base64Scrambler
	{
		public static string UrlEncode(string base64)
		{
			return base64.TrimEnd('=').Replace('+', '-').Replace('/', '_');
		}

		public static string UrlDecode(string text)
		{
			string base64 = text.Replace('-', '+').Replace('_', '/');
			return base64.PadRight(base64.Length + (4 - base64.Length % 4) % 4, '=');
		}
	}

	/// <summary>
	/// A 64-bit block cipher (XTEA, 32 rounds) with a 128-bit key made from the key bytes; it
	/// works in place on whole 8-byte blocks.
	/// </summary>
	public class BlockCipher
	{
		private const uint Delta = 0x9E3779B9;
		private readonly uint[] key = new uint[4];

		public BlockCipher(byte[] keyBytes)
		{
			for (int i = 0; i < 16; i++)
				key[i / 4] |= (uint)keyBytes[i % keyBytes.Length] << (8 * (i % 4));
		}

		public void Encrypt(byte[] data, int length)
		{
			for (int offset = 0; offset + 8 <= length; offset += 8)
			{
				uint v0 = BitConverter.ToUInt32(data, offset), v1 = BitConverter.ToUInt32(data, offset + 4), sum = 0;
				for (int round = 0; round < 32; round++)
				{
					v0 += (((v1 << 4) ^ (v1 >> 5)) + v1) ^ (sum + key[sum & 3]);
					sum += Delta;
					v1 += (((v0 << 4) ^ (v0 >> 5)) + v0) ^ (sum + key[(sum >> 11) & 3]);
				}
				Write(data, offset, v0, v1);
			}
		}

		public void Decrypt(byte[] data, int length)
		{
			for (int offset = 0; offset + 8 <= length; offset += 8)
			{
				uint v0 = BitConverter.ToUInt32(data, offset), v1 = BitConverter.ToUInt32(data, offset + 4), sum = unchecked(Delta * 32);
				for (int round = 0; round < 32; round++)
				{
					v1 -= (((v0 << 4) ^ (v0 >> 5)) + v0) ^ (sum + key[(sum >> 11) & 3]);
					sum -= Delta;
					v0 -= (((v1 << 4) ^ (v1 >> 5)) + v1) ^ (sum + key[sum & 3]);
				}
				Write(data, offset, v0, v1);
			}
		}

		private static void Write(byte[] data, int offset, uint v0, uint v1)
		{
			BitConverter.GetBytes(v0).CopyTo(data, offset);
			BitConverter.GetBytes(v1).CopyTo(data, offset + 4);
		}
	}
}

namespace Engine
{
	public static class FileEx
	{
		public static Task<string[]> ReadAllLinesAsync(string path)
		{
			return File.ReadAllLinesAsync(path);
		}

		public static Task<byte[]> ReadAllBytesAsync(string path)
		{
			return File.ReadAllBytesAsync(path);
		}
	}
}
