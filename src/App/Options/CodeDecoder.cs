using System;
using System.Text;

namespace App.Toolkit
{
	/// <summary>
	/// Reads an activation code: URL-safe Base64 of the data mixed with the repeated key bytes, the
	/// encoding RequestEncoder writes.
	/// </summary>
	public static class CodeDecoder
	{
		/// <summary>
		/// The data the code holds, unmixed with the key; null when the code isn't readable.
		/// </summary>
		public static byte[] DecodeBytes(string key, string code)
		{
			byte[] data = ReadCode(code);
			if (data == null || StringUtil.A(key))
			{
				return null;
			}
			byte[] keyBytes = Encoding.UTF8.GetBytes(key);
			for (int i = 0; i < data.Length; i++)
			{
				data[i] = (byte)(data[i] ^ keyBytes[i % keyBytes.Length]);
			}
			return data;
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
