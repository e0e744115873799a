using System.Collections.Generic;
using App.Screens2;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;

namespace App.Toolkit
{
	/// <summary>
	/// The touches on the screen: each one polled leaves a mark that fades out, drawn in the
	/// overlay colour. It also draws the full-screen fade that the loading screen and the victory
	/// animation put over the frame.
	/// </summary>
	public class TouchHandler
	{
		/// <summary>
		/// The tint the touch marks are drawn in.
		/// </summary>
		public class Tint
		{
			public Engine.ColourRGBA Colour = new Engine.ColourRGBA(1f, 1f, 1f, 1f);

			public void SetRgba(float r, float g, float b, float a) { Colour = new Engine.ColourRGBA(r, g, b, a); }
		}

		private class Mark
		{
			public Vector2 Position;

			public float Life;
		}

		/// <summary>
		/// Seconds a mark takes to fade out, and its size in pixels.
		/// </summary>
		public const float FadeTime = 0.5f;

		public const int MarkSize = 24;

		public Tint Overlay = new Tint();

		private Core.DeviceProfile host;

		private GameController controller;

		private List<Mark> marks = new List<Mark>();

		private bool running;

		private SpriteBatch batch;

		private Texture2D pixel;

		public TouchHandler(GameController controller)
		{
			this.controller = controller;
			host = controller != null ? controller.GetHost() : null;
		}

		public TouchHandler(Core.DeviceProfile host)
		{
			this.host = host;
		}

		public void Start() { running = true; }

		public void Stop()
		{
			running = false;
			marks.Clear();
		}

		public void Reset() { marks.Clear(); }

		/// <summary>
		/// Take the touches of this frame: each one leaves a fresh mark.
		/// </summary>
		public void Poll()
		{
			if (!running)
				return;
			foreach (TouchLocation touch in TouchPanel.GetState())
			{
				if (touch.State == TouchLocationState.Pressed || touch.State == TouchLocationState.Moved)
					marks.Add(new Mark { Position = touch.Position, Life = 1f });
			}
		}

		/// <summary>
		/// Fade the marks by the frame time times speed; true while any mark is left.
		/// </summary>
		public bool Update(float speed)
		{
			float step = host != null ? host.NY * speed / FadeTime : speed / 60f / FadeTime;
			for (int n = marks.Count - 1; n >= 0; n--)
			{
				marks[n].Life -= step;
				if (marks[n].Life <= 0f)
					marks.RemoveAt(n);
			}
			return marks.Count > 0;
		}

		public void Draw()
		{
			if (marks.Count == 0 || !Begin())
				return;
			Engine.ColourRGBA tint = Overlay.Colour;
			foreach (Mark mark in marks)
			{
				Color colour = new Color(tint.R, tint.G, tint.B, tint.Alpha * mark.Life * 0.5f);
				batch.Draw(pixel, new Rectangle((int)mark.Position.X - MarkSize / 2, (int)mark.Position.Y - MarkSize / 2, MarkSize, MarkSize), colour);
			}
			batch.End();
		}

		/// <summary>
		/// Darken the whole frame: alpha 0 leaves it, 1 makes it black.
		/// </summary>
		public void DrawFade(float alpha)
		{
			if (alpha <= 0f || !Begin())
				return;
			Viewport viewport = host.GraphicsDevice.Viewport;
			batch.Draw(pixel, new Rectangle(0, 0, viewport.Width, viewport.Height), new Color(0f, 0f, 0f, alpha));
			batch.End();
		}

		public void a(float alpha) { DrawFade(alpha); }

		private bool Begin()
		{
			if (host == null || host.GraphicsDevice == null)
				return false;
			if (batch == null)
			{
				batch = new SpriteBatch(host.GraphicsDevice);
				pixel = new Texture2D(host.GraphicsDevice, 1, 1);
				pixel.SetData(new[] { Color.White });
			}
			batch.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);
			return true;
		}
	}
}
