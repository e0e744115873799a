using System;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Core
{
	/// <summary>
	/// A texture loaded from a file under the content folder (the Core files call it
	/// AssetLoader), drawn as a quad with texture coordinates, tint and destination.
	/// </summary>
	public class CardPile
	{
		public enum LoadMode
		{
			None,
			Normal,
			Texture,
			Model,
			Blended,
			Opaque,
			Tiled,
			Immediate,
			axb,
			aXY,
			aXX,
			aXZ,
			aXx,
			aXy,
			axA,
		}

		public enum ImageFormat
		{
			axd,
			axe,
			axf,
			axE,
			axF,
			axG,
		}

		public enum QuadOrientation
		{
			aYc,
		}

		/// <summary>How SetCorners places the quad.</summary>
		public enum Placement
		{
			Corners,
		}

		private readonly DeviceProfile host;
		private Texture2D texture;
		private string path;
		private LoadMode mode;
		private Engine.Dimension destination = new Engine.Dimension(0f, 0f, 640f, 480f);
		private Engine.TexCoords uvs = new Engine.TexCoords(0f, 0f, 1f, 1f);
		private Color tint = Color.White;
		private bool worldQuad;
		private Vector3 cornerA;
		private Vector3 cornerB;
		private Vector3 normal = Vector3.Backward;
		private readonly VertexPositionColorTexture[] vertices = new VertexPositionColorTexture[4];
		private static readonly short[] indices = { 0, 1, 2, 2, 1, 3 };

		public CardPile(DeviceProfile host, string path, bool load)
		{
			this.host = host;
			this.path = path;
			if (load && path != null)
				Load(path, false, LoadMode.Normal);
		}

		#region Loading

		/// <summary>
		/// Loads the image file at the path (relative to the content folder, or absolute). A
		/// loaded texture is kept unless reload is set.
		/// </summary>
		public bool Load(string file, bool reload, LoadMode loadMode)
		{
			if (texture != null && !reload && file == path)
				return true;
			if (host.GraphicsDevice == null)
			{
				Log.Error(file);
				return false;
			}
			string fullPath = Resolve(file);
			if (fullPath == null)
			{
				Log.Error(file);
				return false;
			}
			Texture2D loaded;
			try
			{
				using (FileStream stream = File.OpenRead(fullPath))
				{
					loaded = Texture2D.FromStream(host.GraphicsDevice, stream);
				}
			}
			catch (Exception ex)
			{
				Log.Exception(ex, file);
				return false;
			}
			Unload();
			texture = loaded;
			path = file;
			mode = loadMode;
			return true;
		}

		public bool A(string file, bool reload, LoadMode loadMode)
		{
			return Load(file, reload, loadMode);
		}

		/// <summary>The image format of a file, read from its first bytes; the fallback when the
		/// file can't be read or is none of the known ones.</summary>
		public static ImageFormat A(string file, ImageFormat fallback)
		{
			byte[] head = new byte[4];
			try
			{
				string path = File.Exists(file) || DeviceProfile.Current == null ? file : System.IO.Path.Combine(DeviceProfile.Current.ContentFolder, file);
				using (FileStream stream = File.OpenRead(path))
				{
					if (stream.Read(head, 0, 4) < 4)
						return fallback;
				}
			}
			catch (Exception)
			{
				return fallback;
			}
			if (head[0] == 0x89 && head[1] == (byte)'P' && head[2] == (byte)'N' && head[3] == (byte)'G')
				return ImageFormat.axf;
			if (head[0] == 0xFF && head[1] == 0xD8)
				return ImageFormat.axE;
			if (head[0] == (byte)'B' && head[1] == (byte)'M')
				return ImageFormat.axe;
			if (head[0] == (byte)'G' && head[1] == (byte)'I' && head[2] == (byte)'F')
				return ImageFormat.axd;
			if (head[0] == (byte)'D' && head[1] == (byte)'D' && head[2] == (byte)'S')
				return ImageFormat.axG;
			return fallback;
		}

		/// <summary>Whether the file holds an image with an alpha channel (PNG or DDS), which is
		/// loaded blended; <paramref name="log"/> logs a file that can't be read.</summary>
		public static bool A(string file, bool log)
		{
			ImageFormat format = A(file, ImageFormat.axF);
			if (log && format == ImageFormat.axF)
				Log.Warn(file);
			return format == ImageFormat.axf || format == ImageFormat.axG;
		}

		/// <summary>The file on disk: the path as given, under the content folder, or under the program folder.</summary>
		private string Resolve(string file)
		{
			if (string.IsNullOrEmpty(file))
				return null;
			string[] candidates =
			{
				file,
				System.IO.Path.Combine(host.ContentFolder, file),
				System.IO.Path.Combine(AppContext.BaseDirectory, file),
			};
			foreach (string candidate in candidates)
			{
				if (File.Exists(candidate))
					return candidate;
			}
			return null;
		}

		public bool IsLoaded()
		{
			return texture != null && !texture.IsDisposed;
		}

		public bool g()
		{
			return IsLoaded();
		}

		public void Unload()
		{
			if (texture != null)
			{
				texture.Dispose();
				texture = null;
			}
		}

		public void e()
		{
			Unload();
		}

		public void Release()
		{
			Unload();
		}

		public void Dispose()
		{
			Unload();
		}

		public int F()
		{
			return Width;
		}

		public int f()
		{
			return Height;
		}

		/// <summary>Copies a region of another loaded texture into this one (a -1 size means the whole source).</summary>
		public bool Blit(CardPile source, float x, float y, float width, float height, float sourceX, float sourceY, float sourceWidth, float sourceHeight, bool blend, Engine.ColourRGB? colour)
		{
			if (!IsLoaded() || source == null || !source.IsLoaded())
				return false;
			int sw = sourceWidth < 0f ? source.Width : (int)sourceWidth;
			int sh = sourceHeight < 0f ? source.Height : (int)sourceHeight;
			int dw = width < 0f ? Width : (int)width;
			int dh = height < 0f ? Height : (int)height;
			Color[] from = new Color[source.Width * source.Height];
			source.texture.GetData(from);
			Color[] to = new Color[Width * Height];
			texture.GetData(to);
			for (int row = 0; row < dh; row++)
			{
				int ty = (int)y + row;
				if (ty < 0 || ty >= Height)
					continue;
				int sy = (int)sourceY + row * sh / Math.Max(1, dh);
				if (sy < 0 || sy >= source.Height)
					continue;
				for (int column = 0; column < dw; column++)
				{
					int tx = (int)x + column;
					int sx = (int)sourceX + column * sw / Math.Max(1, dw);
					if (tx < 0 || tx >= Width || sx < 0 || sx >= source.Width)
						continue;
					Color c = from[sy * source.Width + sx];
					if (colour.HasValue)
						c = new Color((byte)(c.R * colour.Value.R), (byte)(c.G * colour.Value.G), (byte)(c.B * colour.Value.B), c.A);
					if (blend)
					{
						Color d = to[ty * Width + tx];
						float a = c.A / 255f;
						c = new Color((byte)(c.R * a + d.R * (1f - a)), (byte)(c.G * a + d.G * (1f - a)), (byte)(c.B * a + d.B * (1f - a)), (byte)Math.Max(c.A, d.A));
					}
					to[ty * Width + tx] = c;
				}
			}
			texture.SetData(to);
			return true;
		}

		/// <summary>Writes the texture to a PNG file.</summary>
		public bool SaveTo(string file)
		{
			if (!IsLoaded())
				return false;
			try
			{
				using (FileStream stream = File.Create(file))
				{
					texture.SaveAsPng(stream, texture.Width, texture.Height);
				}
				return true;
			}
			catch (Exception ex)
			{
				Log.Exception(ex, file);
				return false;
			}
		}

		public Texture2D GetTexture()
		{
			return texture;
		}

		public Texture2D a()
		{
			return texture;
		}

		public int Width
		{
			get { return texture == null ? 0 : texture.Width; }
		}

		public int Height
		{
			get { return texture == null ? 0 : texture.Height; }
		}

		#endregion

		#region Drawing

		public void SetDestination(in Engine.Dimension area)
		{
			destination = area;
			worldQuad = false;
		}

		public void B(float x, float y, float width, float height)
		{
			destination = new Engine.Dimension(x, y, width, height);
			worldQuad = false;
		}

		public void a(float x, float y, float width, float height)
		{
			B(x, y, width, height);
		}

		public void SetBounds(float x, float y, float width, float height)
		{
			B(x, y, width, height);
		}

		/// <summary>The whole texture over the whole 640x480 screen.</summary>
		public void H()
		{
			B(0f, 0f, 640f, 480f);
			uvs = new Engine.TexCoords(0f, 0f, 1f, 1f);
		}

		/// <summary>The part of the texture to draw, in pixels.</summary>
		public void SetSourceRect(float x, float y, float width, float height)
		{
			if (Width == 0 || Height == 0)
				return;
			uvs = new Engine.TexCoords(x / Width, y / Height, (x + width) / Width, (y + height) / Height);
		}

		/// <summary>Places the quad in world space between two opposite corners.</summary>
		public void SetCorners(Placement placement, ref Vector3 topLeft, ref Vector3 bottomRight)
		{
			cornerA = topLeft;
			cornerB = bottomRight;
			worldQuad = true;
		}

		public void SetNormal(ref Vector3 value)
		{
			normal = value;
		}

		/// <summary>Draws the texture's cell (the flag sheet's and icon's draw call).</summary>
		public void a(ref Engine.TexCoords coords, bool mirror)
		{
			a(coords.TU1, coords.TV1, coords.TU2, coords.TV2, mirror);
		}

		public void SetUvs(float u1, float v1, float u2, float v2)
		{
			uvs = new Engine.TexCoords(u1, v1, u2, v2);
		}

		public void A(ref Engine.TexCoords coords)
		{
			uvs = coords;
		}

		public void SetTint(float r, float g, float b, float alpha)
		{
			tint = new Color(r, g, b, alpha);
		}

		public void A(float r, float g, float b, float alpha)
		{
			SetTint(r, g, b, alpha);
		}

		public void SetColour(float r, float g, float b, float alpha)
		{
			SetTint(r, g, b, alpha);
		}

		public void SetColour(ref Engine.ColourRGBA colour)
		{
			SetTint(colour.R, colour.G, colour.B, colour.Alpha);
		}

		public void A(ref Engine.ColourRGBA colour)
		{
			SetColour(ref colour);
		}

		public void SetTexCoords(ref Engine.TexCoords coords)
		{
			uvs = coords;
		}

		public void SetDimension(ref Engine.Dimension area)
		{
			SetDestination(in area);
		}

		public void A(ref Engine.Dimension area)
		{
			SetDestination(in area);
		}

		/// <summary>Loaded, so Prepare can show it.</summary>
		public bool IsReady()
		{
			return IsLoaded();
		}

		/// <summary>Back to the start: the whole texture over the whole screen.</summary>
		public void Rewind()
		{
			H();
		}

		/// <summary>Draws the texture in the 640x480 design space, below what is drawn next.</summary>
		public void Prepare()
		{
			bool restore = host.No.G(true);
			Draw();
			if (restore)
				host.No.ak();
		}

		/// <summary>Sets the opacity of the tint.</summary>
		public void A(float alpha)
		{
			tint = new Color(tint.R / 255f, tint.G / 255f, tint.B / 255f, alpha);
		}

		/// <summary>Draws the texture at the destination with the current render state.</summary>
		public void h()
		{
			Draw();
		}

		public void Draw()
		{
			Draw(destination, uvs, tint);
		}

		/// <summary>Draws with the tint.</summary>
		public void a(ref Engine.ColourRGBA colour)
		{
			Draw(destination, uvs, new Color(colour.R, colour.G, colour.B, colour.Alpha));
		}

		public void a(float u1, float v1, float u2, float v2, bool mirror)
		{
			Draw(destination, Region(u1, v1, u2, v2, mirror), tint);
		}

		public void A(float u1, float v1, float u2, float v2, bool mirror)
		{
			a(u1, v1, u2, v2, mirror);
		}

		public void A(float u1, float v1, float u2, float v2, ref Engine.ColourRGBA? colour, bool mirror)
		{
			Draw(destination, Region(u1, v1, u2, v2, mirror), colour.HasValue ? new Color(colour.Value.R, colour.Value.G, colour.Value.B, colour.Value.Alpha) : tint);
		}

		public void A(float u1, float v1, float u2, float v2, float r, float g, float b, float alpha, bool mirror)
		{
			DrawRegion(u1, v1, u2, v2, r, g, b, alpha, mirror);
		}

		/// <summary>A quad: the two ends of one side, then of the other side, with texture coordinates and colour.</summary>
		public class Quad
		{
			public Vector3[] axg;
			public Vector2[] axH;
			public Color axI;
		}

		/// <summary>Draws the quad with the texture, with the current render state.</summary>
		public void A(Quad quad)
		{
			SpriteRenderer renderer = host.No;
			if (!IsLoaded() || renderer == null || renderer.kU == null || host.GraphicsDevice == null)
				return;
			for (int corner = 0; corner < 4; corner++)
				vertices[corner] = new VertexPositionColorTexture(quad.axg[corner], quad.axI, quad.axH[corner]);
			DrawVertices(renderer);
		}

		/// <summary>Ends a run of drawing: the tint goes back to white.</summary>
		public void i()
		{
			tint = Color.White;
		}

		/// <summary>Draws the texture at its destination (the whole screen unless set).</summary>
		public void I()
		{
			Draw();
		}

		private static Engine.TexCoords Region(float u1, float v1, float u2, float v2, bool mirror)
		{
			return mirror ? new Engine.TexCoords(u2, v1, u1, v2) : new Engine.TexCoords(u1, v1, u2, v2);
		}

		/// <summary>
		/// Draws the texture's cell (A(ref coords)) as a frame over the area: corners of the given
		/// size stay unscaled, edges and centre stretch (uvBorder is the corner's size in texture
		/// coordinates).
		/// </summary>
		public void A(ref Engine.Dimension area, float border, float uvBorder, bool drawEdges, bool drawCentre)
		{
			A(ref area, border, border, uvBorder, uvBorder, drawEdges, drawCentre);
		}

		/// <summary>As the frame above, with separate corner sizes across and down.</summary>
		public void A(ref Engine.Dimension area, float borderX, float borderY, float uvBorderX, float uvBorderY, bool drawEdges, bool drawCentre)
		{
			float[] xs = { area.X, area.X + borderX, area.X + area.W - borderX, area.X + area.W };
			float[] ys = { area.Y, area.Y + borderY, area.Y + area.H - borderY, area.Y + area.H };
			float[] us = { uvs.TU1, uvs.TU1 + uvBorderX, uvs.TU2 - uvBorderX, uvs.TU2 };
			float[] vs = { uvs.TV1, uvs.TV1 + uvBorderY, uvs.TV2 - uvBorderY, uvs.TV2 };
			for (int row = 0; row < 3; row++)
			{
				for (int column = 0; column < 3; column++)
				{
					bool centre = row == 1 && column == 1;
					bool edge = !centre && (row == 1 || column == 1);
					if ((centre && !drawCentre) || (edge && !drawEdges))
						continue;
					Engine.Dimension cell = new Engine.Dimension(xs[column], ys[row], xs[column + 1] - xs[column], ys[row + 1] - ys[row]);
					Draw(cell, new Engine.TexCoords(us[column], vs[row], us[column + 1], vs[row + 1]), tint);
				}
			}
		}

		/// <summary>Draws one region (texture coordinates) of the texture at the destination.</summary>
		public void DrawRegion(float u1, float v1, float u2, float v2, float r, float g, float b, float alpha, bool mirror)
		{
			Draw(destination, Region(u1, v1, u2, v2, mirror), new Color(r, g, b, alpha));
		}

		private void Draw(Engine.Dimension area, Engine.TexCoords coords, Color colour)
		{
			SpriteRenderer renderer = host.No;
			if (!IsLoaded() || renderer == null || renderer.kU == null || host.GraphicsDevice == null)
				return;
			// In the 640x480 mode y grows downward; in clip and world space it grows upward.
			bool yDown = !renderer.p();
			float top = yDown ? coords.TV1 : coords.TV2;
			float bottom = yDown ? coords.TV2 : coords.TV1;
			if (worldQuad)
			{
				// Corners in world space: the first corner is the top left, y grows upward.
				vertices[0] = new VertexPositionColorTexture(new Vector3(cornerA.X, cornerA.Y, cornerA.Z), colour, new Vector2(coords.TU1, coords.TV1));
				vertices[1] = new VertexPositionColorTexture(new Vector3(cornerB.X, cornerA.Y, cornerA.Z), colour, new Vector2(coords.TU2, coords.TV1));
				vertices[2] = new VertexPositionColorTexture(new Vector3(cornerA.X, cornerB.Y, cornerB.Z), colour, new Vector2(coords.TU1, coords.TV2));
				vertices[3] = new VertexPositionColorTexture(new Vector3(cornerB.X, cornerB.Y, cornerB.Z), colour, new Vector2(coords.TU2, coords.TV2));
			}
			else
			{
				vertices[0] = new VertexPositionColorTexture(new Vector3(area.X, area.Y, 0f), colour, new Vector2(coords.TU1, top));
				vertices[1] = new VertexPositionColorTexture(new Vector3(area.X + area.W, area.Y, 0f), colour, new Vector2(coords.TU2, top));
				vertices[2] = new VertexPositionColorTexture(new Vector3(area.X, area.Y + area.H, 0f), colour, new Vector2(coords.TU1, bottom));
				vertices[3] = new VertexPositionColorTexture(new Vector3(area.X + area.W, area.Y + area.H, 0f), colour, new Vector2(coords.TU2, bottom));
			}
			DrawVertices(renderer);
		}

		private void DrawVertices(SpriteRenderer renderer)
		{
			bool lighting = renderer.kU.LightingEnabled;
			renderer.kU.LightingEnabled = false;
			renderer.kU.VertexColorEnabled = true;
			renderer.A(texture);
			renderer.E();
			foreach (EffectPass pass in renderer.kU.CurrentTechnique.Passes)
			{
				pass.Apply();
				host.GraphicsDevice.DrawUserIndexedPrimitives(PrimitiveType.TriangleList, vertices, 0, 4, indices, 0, 2);
			}
			renderer.d();
			renderer.kU.LightingEnabled = lighting;
		}

		#endregion
	}
}
