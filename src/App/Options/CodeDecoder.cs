using System;

namespace App.Toolkit
{
	/// <summary>
	/// Reads an activation code: URL-safe Base64 text of an encrypted block (16-byte IV, then the
	/// data), decrypted with the project's AES store under the given key.
	/// </summary>
	public static class CodeDecoder
	{
		/// <summary>
		/// The data the code holds, decrypted with the key; null when the code isn't readable.
		/// </summary>
		public static byte[] DecodeBytes(string key, string code)
		{
			byte[] data = ReadCode(code);
			if (data == null)
			{
				return null;
			}
			CryptoStore store = new CryptoStore(key, false);
			if (!store.HasKey())
			{
				return null;
			}
			return store.Decrypt(data);
		}

		/// <summary>
		/// The code in its plain Base64 form, as it is kept once accepted; null when the code isn't
		/// readable.
		/// </summary>
		public static string DecodeText(string code)
		{
			byte[] data = ReadCode(code);
			if (data == null)
			{
				return null;
			}
			return Convert.ToBase64String(data);
		}

		private static byte[] ReadCode(string code)
		{
			if (code == null)
			{
				return null;
			}
			string text = code.Trim().Replace('-', '+').Replace('_', '/');
			while (text.Length % 4 != 0)
			{
				text += "=";
			}
			try
			{
				byte[] data = Convert.FromBase64String(text);
				return data.Length > 0 ? data : null;
			}
			catch (FormatException)
			{
				return null;
			}
		}
	}
}
