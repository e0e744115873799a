using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace App.Toolkit
{
	/// <summary>
	/// Packs data with Deflate for sending.
	/// </summary>
	public static class Compression
	{
		/// <summary>
		/// The data deflated; fastest trades size for speed.
		/// </summary>
		public static byte[] Pack(byte[] data, bool fastest)
		{
			if (data == null)
			{
				return null;
			}
			using (MemoryStream output = new MemoryStream())
			{
				using (DeflateStream deflate = new DeflateStream(output, fastest ? CompressionLevel.Fastest : CompressionLevel.Optimal))
				{
					deflate.Write(data, 0, data.Length);
				}
				return output.ToArray();
			}
		}

		/// <summary>
		/// A form field: the name followed by the text deflated, in Base64, escaped for the form.
		/// </summary>
		public static string Pack(string name, string text, bool fastest)
		{
			if (text == null)
			{
				return null;
			}
			byte[] packed = Pack(Encoding.UTF8.GetBytes(text), fastest);
			return name + Uri.EscapeDataString(Convert.ToBase64String(packed));
		}
	}
}
