using System;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using StbImageSharp;

namespace App.Toolkit
{
	/// <summary>
	/// An image in memory (RGBA, 8 bits a channel) that pages are composed on: created blank,
	/// loaded from an image file, drawn into, filled, and encoded to a picture file.
	/// </summary>
	public class Canvas
	{
		public enum DrawMode
		{
			Copy
		}

		private byte[] pixels;
		private int width;
		private int height;

		public int Width { get { return width; } }

		public int Height { get { return height; } }

		/// <summary>
		/// A blank image of the size, filled with the colour. Only 32 bits a pixel are kept.
		/// </summary>
		public bool Create(int w, int h, int bits, Engine.ColourRGB colour)
		{
			if (w <= 0 || h <= 0 || bits != 32)
			{
				Core.Log.e((Core.Log.LogEntry)null);
				return false;
			}
			width = w;
			height = h;
			pixels = new byte[w * h * 4];
			return Fill(0, 0, -1, -1, colour.R, colour.G, colour.B, 1f);
		}

		/// <summary>
		/// Loads the image file in place of the current image.
		/// </summary>
		public bool Load(string path, bool logErrors)
		{
			try
			{
				using (FileStream stream = File.OpenRead(path))
				{
					ImageResult image = ImageResult.FromStream(stream, ColorComponents.RedGreenBlueAlpha);
					pixels = image.Data;
					width = image.Width;
					height = image.Height;
				}
				return true;
			}
			catch (Exception ex)
			{
				if (logErrors)
				{
					Core.Log.LogException(ex, path);
				}
				return false;
			}
		}

		public void Unload()
		{
			pixels = null;
			width = 0;
			height = 0;
		}

		/// <summary>
		/// Fills the area (-1 for the whole width or height) with the colour.
		/// </summary>
		public bool Fill(int x, int y, int w, int h, float r, float g, float b, float a)
		{
			if (pixels == null)
			{
				return false;
			}
			if (w < 0)
			{
				w = width - x;
			}
			if (h < 0)
			{
				h = height - y;
			}
			byte[] colour = new byte[] { ToByte(r), ToByte(g), ToByte(b), ToByte(a) };
			for (int row = Math.Max(0, y); row < Math.Min(height, y + h); row++)
			{
				for (int col = Math.Max(0, x); col < Math.Min(width, x + w); col++)
				{
					Buffer.BlockCopy(colour, 0, pixels, (row * width + col) * 4, 4);
				}
			}
			return true;
		}

		/// <summary>
		/// Draws the source area (-1 for the whole width or height) of the other image scaled into
		/// the target area, mirrored as asked, bilinear when filtered, at the given opacity; with
		/// keepAlpha the target's alpha stays as it was.
		/// </summary>
		public bool Draw(int srcX, int srcY, int srcW, int srcH, Canvas source, int x, int y, int w, int h, bool mirrorX, bool mirrorY, DrawMode mode, bool filter, float opacity, bool keepAlpha)
		{
			if (pixels == null || source == null || source.pixels == null)
			{
				return false;
			}
			if (srcW < 0)
			{
				srcW = source.width - srcX;
			}
			if (srcH < 0)
			{
				srcH = source.height - srcY;
			}
			if (srcW <= 0 || srcH <= 0 || w <= 0 || h <= 0)
			{
				return false;
			}
			float[] sample = new float[4];
			for (int row = Math.Max(0, y); row < Math.Min(height, y + h); row++)
			{
				float v = (row - y + 0.5f) / h;
				if (mirrorY)
				{
					v = 1f - v;
				}
				for (int col = Math.Max(0, x); col < Math.Min(width, x + w); col++)
				{
					float u = (col - x + 0.5f) / w;
					if (mirrorX)
					{
						u = 1f - u;
					}
					source.Sample(srcX + u * srcW - 0.5f, srcY + v * srcH - 0.5f, srcX, srcY, srcW, srcH, filter, sample);
					int index = (row * width + col) * 4;
					for (int c = 0; c < 4; c++)
					{
						if (c == 3 && keepAlpha)
						{
							continue;
						}
						float value = sample[c] * opacity + pixels[index + c] * (1f - opacity);
						pixels[index + c] = (byte)Math.Min(255f, Math.Max(0f, value + 0.5f));
					}
				}
			}
			return true;
		}

		/// <summary>
		/// The image as a texture of the host (passed through a PNG in the temporary folder).
		/// </summary>
		public Core.CardPile Encode(Core.DeviceProfile host)
		{
			if (pixels == null || host == null)
			{
				Core.Log.e((Core.Log.LogEntry)null);
				return null;
			}
			try
			{
				string file = Path.GetTempFileName();
				using (Texture2D texture = new Texture2D(host.GraphicsDevice, width, height, false, SurfaceFormat.Color))
				{
					texture.SetData(pixels);
					using (FileStream stream = File.Create(file))
					{
						texture.SaveAsPng(stream, width, height);
					}
				}
				Core.CardPile encoded = new Core.CardPile(host, file, true);
				File.Delete(file);
				return encoded;
			}
			catch (Exception ex)
			{
				Core.Log.LogException(ex, null);
				return null;
			}
		}

		private void Sample(float sx, float sy, int x0, int y0, int w, int h, bool filter, float[] result)
		{
			if (!filter)
			{
				int px = Clamp((int)Math.Round(sx), x0, x0 + w - 1);
				int py = Clamp((int)Math.Round(sy), y0, y0 + h - 1);
				int index = (py * width + px) * 4;
				for (int c = 0; c < 4; c++)
				{
					result[c] = pixels[index + c];
				}
				return;
			}
			int ix = (int)Math.Floor(sx);
			int iy = (int)Math.Floor(sy);
			float fx = sx - ix;
			float fy = sy - iy;
			int xa = Clamp(ix, x0, x0 + w - 1), xb = Clamp(ix + 1, x0, x0 + w - 1);
			int ya = Clamp(iy, y0, y0 + h - 1), yb = Clamp(iy + 1, y0, y0 + h - 1);
			for (int c = 0; c < 4; c++)
			{
				float top = pixels[(ya * width + xa) * 4 + c] * (1f - fx) + pixels[(ya * width + xb) * 4 + c] * fx;
				float bottom = pixels[(yb * width + xa) * 4 + c] * (1f - fx) + pixels[(yb * width + xb) * 4 + c] * fx;
				result[c] = top * (1f - fy) + bottom * fy;
			}
		}

		private static int Clamp(int value, int min, int max)
		{
			return value < min ? min : (value > max ? max : value);
		}

		private static byte ToByte(float value)
		{
			return (byte)Math.Min(255f, Math.Max(0f, value * 255f + 0.5f));
		}
	}
}
