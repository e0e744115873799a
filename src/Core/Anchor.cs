using System;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Core
{
	/// <summary>
	/// An image held in memory as pixels (row by row), so card art can be composed and tinted
	/// before it becomes a texture: qN the pixels, qn the width, qO the height, qP the bits per
	/// pixel.
	/// </summary>
	public class Anchor
	{
		public struct Pixel
		{
			public byte axS;
			public byte axs;
			public byte axT;
			public byte axt;
		}

		/// <summary>How a texture is scaled into the image: stretched, or kept at its aspect and centred.</summary>
		public enum ScaleMode
		{
			axj,
			axK,
		}

		public Pixel[] qN;
		public int qn;
		public int qO;
		public int qP;

		public int Width
		{
			get { return qn; }
		}

		public int Height
		{
			get { return qO; }
		}

		/// <summary>Makes an empty image of the size, every pixel transparent black.</summary>
		public bool A(int width, int height, int bitsPerPixel)
		{
			if (width <= 0 || height <= 0)
				return false;
			qN = new Pixel[width * height];
			qn = width;
			qO = height;
			qP = bitsPerPixel;
			return true;
		}

		/// <summary>Makes an image of the size filled with the colour.</summary>
		public bool A(int width, int height, int bitsPerPixel, Engine.ColourRGBA fill)
		{
			if (!A(width, height, bitsPerPixel))
				return false;
			Pixel pixel = new Pixel { axS = ToByte(fill.R), axs = ToByte(fill.G), axT = ToByte(fill.B), axt = ToByte(fill.Alpha) };
			for (int i = 0; i < qN.Length; i++)
				qN[i] = pixel;
			return true;
		}

		private static byte ToByte(float value)
		{
			return (byte)MathHelper.Clamp(value * 255f, 0f, 255f);
		}

		/// <summary>Loads an image file (PNG, JPEG, BMP, GIF) into memory.</summary>
		public bool Load(string path, bool reportMissing)
		{
			if (!File.Exists(path))
			{
				if (reportMissing)
					Log.Error(path);
				return false;
			}
			if (DeviceProfile.Current == null || DeviceProfile.Current.GraphicsDevice == null)
				return false;
			try
			{
				using (FileStream stream = File.OpenRead(path))
				using (Texture2D texture = Texture2D.FromStream(DeviceProfile.Current.GraphicsDevice, stream))
				{
					return Read(texture);
				}
			}
			catch (Exception ex)
			{
				Log.Exception(ex, path);
				return false;
			}
		}

		public bool A(string path, bool reportMissing)
		{
			return Load(path, reportMissing);
		}

		private bool Read(Texture2D texture)
		{
			Color[] data = new Color[texture.Width * texture.Height];
			texture.GetData(data);
			if (!A(texture.Width, texture.Height, 32))
				return false;
			for (int i = 0; i < data.Length; i++)
				qN[i] = new Pixel { axS = data[i].R, axs = data[i].G, axT = data[i].B, axt = data[i].A };
			return true;
		}

		/// <summary>
		/// Draws a region of a loaded texture into a region of this image, scaled to fit (axK
		/// keeps the aspect and centres it). The flags mirror the copy across and down.
		/// </summary>
		public bool A(int x, int y, int width, int height, CardPile source, int sourceX, int sourceY, int sourceWidth, int sourceHeight, bool mirrorX, bool mirrorY, ScaleMode mode, int border)
		{
			if (qN == null || source == null || !source.IsLoaded())
				return false;
			Texture2D texture = source.GetTexture();
			Color[] data = new Color[texture.Width * texture.Height];
			texture.GetData(data);
			int targetX = x + border, targetY = y + border, targetW = width - 2 * border, targetH = height - 2 * border;
			if (mode == ScaleMode.axK && sourceWidth > 0 && sourceHeight > 0)
			{
				float scale = Math.Min((float)targetW / sourceWidth, (float)targetH / sourceHeight);
				int w = (int)(sourceWidth * scale), h = (int)(sourceHeight * scale);
				targetX += (targetW - w) / 2;
				targetY += (targetH - h) / 2;
				targetW = w;
				targetH = h;
			}
			if (targetW <= 0 || targetH <= 0)
				return false;
			for (int row = 0; row < targetH; row++)
			{
				int ty = targetY + row;
				if (ty < 0 || ty >= qO)
					continue;
				int sy = sourceY + (mirrorY ? targetH - 1 - row : row) * sourceHeight / targetH;
				for (int column = 0; column < targetW; column++)
				{
					int tx = targetX + column;
					int sx = sourceX + (mirrorX ? targetW - 1 - column : column) * sourceWidth / targetW;
					if (tx < 0 || tx >= qn || sx < 0 || sx >= texture.Width || sy < 0 || sy >= texture.Height)
						continue;
					Color c = data[sy * texture.Width + sx];
					qN[ty * qn + tx] = new Pixel { axS = c.R, axs = c.G, axT = c.B, axt = c.A };
				}
			}
			return true;
		}

		/// <summary>
		/// Makes the key colour (the top left pixel's) transparent and scales the other pixels'
		/// opacity by transparency.
		/// </summary>
		public void B(float transparency)
		{
			if (qN == null || qN.Length == 0)
				return;
			Pixel key = qN[0];
			for (int i = 0; i < qN.Length; i++)
			{
				if (qN[i].axS == key.axS && qN[i].axs == key.axs && qN[i].axT == key.axT)
					qN[i].axt = 0;
				else
					qN[i].axt = (byte)(qN[i].axt * MathHelper.Clamp(transparency, 0f, 1f));
			}
		}

		public void B()
		{
			B(1f);
		}

		/// <summary>Frees the pixels.</summary>
		public void Release()
		{
			qN = null;
			qn = 0;
			qO = 0;
			qP = 0;
		}

		public void b()
		{
			Release();
		}
	}
}
