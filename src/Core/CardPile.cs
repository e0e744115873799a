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

		public enum bks
		{
			aYc,
		}

		private readonly DeviceProfile host;
		private Texture2D texture;
		private string path;
		private LoadMode mode;
		private Engine.Dimension destination = new Engine.Dimension(0f, 0f, 640f, 480f);
		private Engine.TexCoords uvs = new Engine.TexCoords(0f, 0f, 1f, 1f);
		private Color tint = Color.White;
		private readonly VertexPositionColorTexture[] vertices = new VertexPositionColorTexture[4];
		private static readonly short[] indices = { 0, 1, 2, 2, 1, 3 };

		public CardPile(DeviceProfile host, string path, bool load)
		{
			this.host = host;
			this.path = path;
			if (load && path != null)
				Load(path, false, LoadMode.Normal);
		}

		public string Path
		{
			get { return path; }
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
				Diagnostics2.Error(file);
				return false;
			}
			string fullPath = Resolve(file);
			if (fullPath == null)
			{
				Diagnostics2.Error(file);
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
				Diagnostics2.Exception(ex, file);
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
		}

		public void B(float x, float y, float width, float height)
		{
			destination = new Engine.Dimension(x, y, width, height);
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

		/// <summary>Sets the opacity of the tint.</summary>
		public void A(float alpha)
		{
			tint = new Color(tint.R / 255f, tint.G / 255f, tint.B / 255f, alpha);
		}

		/// <summary>Draws the texture at the destination with the current render state.</summary>
		public void h()
		{
			Blit();
		}

		public void Blit()
		{
			Draw(destination, uvs, tint);
		}

		/// <summary>Draws one region (texture coordinates) of the texture at the destination.</summary>
		public void DrawRegion(float u1, float v1, float u2, float v2, float r, float g, float b, float alpha, bool keepTint)
		{
			Draw(destination, new Engine.TexCoords(u1, v1, u2, v2), keepTint ? tint : new Color(r, g, b, alpha));
		}

		private void Draw(Engine.Dimension area, Engine.TexCoords coords, Color colour)
		{
			SpriteRenderer renderer = host.No;
			if (!IsLoaded() || renderer == null || renderer.kU == null || host.GraphicsDevice == null)
				return;
			// In the 640x480 mode y grows downward; in clip and world space it grows upward.
			bool yDown = renderer.Q().Ortho;
			float top = yDown ? coords.TV1 : coords.TV2;
			float bottom = yDown ? coords.TV2 : coords.TV1;
			vertices[0] = new VertexPositionColorTexture(new Vector3(area.X, area.Y, 0f), colour, new Vector2(coords.TU1, top));
			vertices[1] = new VertexPositionColorTexture(new Vector3(area.X + area.W, area.Y, 0f), colour, new Vector2(coords.TU2, top));
			vertices[2] = new VertexPositionColorTexture(new Vector3(area.X, area.Y + area.H, 0f), colour, new Vector2(coords.TU1, bottom));
			vertices[3] = new VertexPositionColorTexture(new Vector3(area.X + area.W, area.Y + area.H, 0f), colour, new Vector2(coords.TU2, bottom));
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
