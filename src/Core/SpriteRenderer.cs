using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Core
{
	/// <summary>
	/// The host's render state (host.No, also called Animator and Renderer): the effect with its
	/// world, view and projection matrices, the viewport, blending and depth states, the bound
	/// texture and the 2D (640x480) drawing mode, with a stack to put a state back.
	/// </summary>
	public class SpriteRenderer
	{
		/// <summary>Blend modes; atr is the default alpha blending.</summary>
		public enum BlendMode
		{
			atr,
			atb,
			atC,
			atf,
			atk,
			atE,
			atc,
			atL,
			atl,
			atM,
			atm,
			atN,
			atn,
			atO,
			ato,
			atP,
			atp,
			atQ,
			atq,
			atR,
			att,
		}

		/// <summary>The effect every batch draws with.</summary>
		public class RenderEffect : BasicEffect
		{
			public RenderEffect(GraphicsDevice device) : base(device)
			{
			}

			/// <summary>Vertex colours on or off.</summary>
			public void B(bool enabled)
			{
				VertexColorEnabled = enabled;
			}

			public void SetLightingEnabled(bool enabled)
			{
				LightingEnabled = enabled;
			}
		}

		/// <summary>A saved render state.</summary>
		public struct RenderState
		{
			public Matrix World;
			public Matrix View;
			public Matrix Projection;
			public Viewport Viewport;
			public BlendState Blend;
			public DepthStencilState Depth;
			public Texture2D Texture;
			public bool Ortho;
		}

		/// <summary>Draws inside a 2D state and puts the state back when disposed.</summary>
		public class SpriteScope : IDisposable
		{
			private readonly SpriteRenderer renderer;
			private readonly bool restore;

			public SpriteScope(SpriteRenderer renderer, bool ortho, bool blend, bool depth)
			{
				this.renderer = renderer;
				renderer.PushState();
				restore = true;
				if (ortho)
					renderer.SetOrtho(true);
				renderer.SetBlending(blend);
				renderer.SetDepthTest(depth);
			}

			public void Dispose()
			{
				if (restore)
					renderer.PopState();
			}
		}

		private readonly DeviceProfile host;
		private readonly Stack<RenderState> states = new Stack<RenderState>();
		private RenderState state;
		private BlendState defaultBlend = BlendState.NonPremultiplied;
		private Color clearColour = Color.Black;
		private float nearPlane = 1f;
		private float farPlane = 1000f;
		private float fieldOfView = MathHelper.PiOver4;
		private bool viewportSet;

		public RenderEffect kU;

		public SpriteRenderer(DeviceProfile host)
		{
			this.host = host;
			state.World = Matrix.Identity;
			state.View = Matrix.Identity;
			state.Projection = Matrix.Identity;
			state.Blend = defaultBlend;
			state.Depth = DepthStencilState.Default;
		}

		public RenderEffect Effect
		{
			get { return kU; }
		}

		private GraphicsDevice Device
		{
			get { return host.GraphicsDevice; }
		}

		/// <summary>Creates the effect once the graphics device exists.</summary>
		public void A()
		{
			if (Device == null)
				return;
			if (kU == null)
			{
				kU = new RenderEffect(Device);
				kU.TextureEnabled = false;
				kU.VertexColorEnabled = true;
			}
			aR();
		}

		public bool IsReady()
		{
			return Device != null && kU != null;
		}

		/// <summary>After a window or device change: full viewport and a new projection.</summary>
		public void aR()
		{
			if (Device == null)
				return;
			viewportSet = false;
			state.Viewport = FullViewport();
			Device.Viewport = state.Viewport;
			if (!state.Ortho)
				state.Projection = PerspectiveProjection();
		}

		private Viewport FullViewport()
		{
			PresentationParameters pp = Device.PresentationParameters;
			return new Viewport(0, 0, pp.BackBufferWidth, pp.BackBufferHeight);
		}

		private Matrix PerspectiveProjection()
		{
			float aspect = state.Viewport.Height > 0 ? (float)state.Viewport.Width / state.Viewport.Height : 4f / 3f;
			return Matrix.CreatePerspectiveFieldOfView(fieldOfView, aspect, nearPlane, farPlane);
		}

		#region Frame

		/// <summary>Starts a frame: full viewport, default states, cleared buffers.</summary>
		internal void BeginFrame()
		{
			if (Device == null)
				return;
			if (kU == null)
				A();
			states.Clear();
			state.Ortho = false;
			state.World = Matrix.Identity;
			state.Blend = defaultBlend;
			state.Depth = DepthStencilState.Default;
			state.Texture = null;
			aR();
			ApplyDeviceState();
			Device.Clear(ClearOptions.Target | ClearOptions.DepthBuffer, clearColour, 1f, 0);
		}

		internal void EndFrame()
		{
			states.Clear();
		}

		public void Clear()
		{
			if (Device != null)
				Device.Clear(ClearOptions.Target | ClearOptions.DepthBuffer, clearColour, 1f, 0);
		}

		/// <summary>Clears the frame to black (nothing to draw).</summary>
		public void H()
		{
			if (Device != null)
				Device.Clear(ClearOptions.Target | ClearOptions.DepthBuffer, Color.Black, 1f, 0);
		}

		public void ClearDepth()
		{
			if (Device != null)
				Device.Clear(ClearOptions.DepthBuffer, clearColour, 1f, 0);
		}

		public void SetClearColour(float r, float g, float b)
		{
			clearColour = new Color(r, g, b);
		}

		public void SetClearColour(ref Engine.ColourRGB colour)
		{
			clearColour = new Color(colour.R, colour.G, colour.B);
		}

		#endregion

		#region State stack

		public void PushState()
		{
			states.Push(state);
		}

		public void PopState()
		{
			if (states.Count == 0)
				return;
			state = states.Pop();
			ApplyDeviceState();
		}

		public RenderState Q()
		{
			return state;
		}

		private void ApplyDeviceState()
		{
			if (Device == null)
				return;
			Device.Viewport = state.Viewport;
			Device.BlendState = state.Blend;
			Device.DepthStencilState = state.Depth;
			Device.RasterizerState = RasterizerState.CullNone;
			Device.SamplerStates[0] = SamplerState.LinearClamp;
		}

		/// <summary>Hands the matrices and texture to the effect; runs before the passes.</summary>
		public void E()
		{
			if (kU == null)
				return;
			kU.World = state.World;
			kU.View = state.View;
			kU.Projection = state.Projection;
			kU.Texture = state.Texture;
			kU.TextureEnabled = state.Texture != null;
			ApplyDeviceState();
		}

		public void ApplyState()
		{
			E();
		}

		#endregion

		#region 2D mode

		/// <summary>
		/// Switches to 2D drawing in the 640x480 design space (y down, no depth). Returns true
		/// when the state changed, and the caller then puts it back with ak().
		/// </summary>
		public bool G(bool ortho)
		{
			if (state.Ortho == ortho)
				return false;
			PushState();
			SetOrtho(ortho);
			return true;
		}

		public bool g(bool ortho)
		{
			return G(ortho);
		}

		/// <summary>Puts back the state G saved.</summary>
		public void ak()
		{
			PopState();
		}

		public void SetOrtho(bool ortho)
		{
			state.Ortho = ortho;
			if (ortho)
			{
				state.View = Matrix.Identity;
				state.World = Matrix.Identity;
				state.Projection = Matrix.CreateOrthographicOffCenter(0f, 640f, 480f, 0f, -1000f, 1000f);
				state.Depth = DepthStencilState.None;
			}
			else
			{
				state.Projection = PerspectiveProjection();
				state.Depth = DepthStencilState.Default;
			}
			ApplyDeviceState();
		}

		/// <summary>Starts drawing in clip space (-1..1): identity view and projection.</summary>
		public void aN()
		{
			PushState();
			state.View = Matrix.Identity;
			state.Projection = Matrix.Identity;
		}

		/// <summary>Ends clip-space drawing started by aN.</summary>
		public void an()
		{
			PopState();
		}

		#endregion

		#region Matrices

		public void B(ref Matrix world)
		{
			state.World = world;
		}

		public void SetWorld(ref Matrix world)
		{
			B(ref world);
		}

		public void ResetTransform()
		{
			state.World = Matrix.Identity;
		}

		public Matrix ad()
		{
			return state.Projection;
		}

		public Matrix ae()
		{
			return state.View;
		}

		public Matrix aG()
		{
			return state.World;
		}

		public void SetClipRange(float near, float far, bool apply)
		{
			nearPlane = near;
			farPlane = far;
			if (apply && !state.Ortho)
				state.Projection = PerspectiveProjection();
		}

		public void SetFieldOfView(float radians)
		{
			fieldOfView = radians;
			if (!state.Ortho)
				state.Projection = PerspectiveProjection();
		}

		public void SetView(ref Matrix view)
		{
			state.View = view;
		}

		#endregion

		#region Viewport

		/// <summary>The viewport covers the whole back buffer.</summary>
		public bool @as()
		{
			return !viewportSet;
		}

		public bool IsDefaultViewport()
		{
			return @as();
		}

		public bool IsDepthSortDisabled()
		{
			return @as();
		}

		public Viewport aT()
		{
			return state.Viewport;
		}

		public Viewport GetViewport()
		{
			return aT();
		}

		public void A(ref Viewport viewport)
		{
			state.Viewport = viewport;
			viewportSet = Device == null || !viewport.Bounds.Equals(FullViewport().Bounds);
			if (Device != null)
				Device.Viewport = viewport;
		}

		public void SetViewport(ref Viewport viewport)
		{
			A(ref viewport);
		}

		/// <summary>Sets the viewport to an area in window pixels.</summary>
		public void A(ref Engine.Dimension area)
		{
			Viewport viewport = new Viewport((int)area.X, (int)area.Y, Math.Max(1, (int)area.W), Math.Max(1, (int)area.H));
			A(ref viewport);
		}

		/// <summary>Sets the viewport to an area of the 640x480 design space.</summary>
		public void a(ref Engine.Dimension area)
		{
			Viewport viewport = c((int)area.X, (int)area.Y, (int)area.W, (int)area.H);
			A(ref viewport);
		}

		/// <summary>A viewport for an area of the 640x480 design space.</summary>
		public Viewport c(int x, int y, int width, int height)
		{
			Vector2 scale = host.NO.Scale;
			return new Viewport((int)(x * scale.X), (int)(y * scale.Y), Math.Max(1, (int)(width * scale.X)), Math.Max(1, (int)(height * scale.Y)));
		}

		public Viewport CreateViewport(int x, int y, int width, int height)
		{
			return c(x, y, width, height);
		}

		/// <summary>The viewport covers the whole back buffer again.</summary>
		public void ar()
		{
			if (Device == null)
				return;
			Viewport viewport = FullViewport();
			A(ref viewport);
			viewportSet = false;
		}

		public void ResetViewport()
		{
			ar();
		}

		/// <summary>
		/// Maps a point given in whole-window pixels into the current viewport, so a layout made
		/// for the whole window fits into the viewport.
		/// </summary>
		public Vector3 A(Viewport viewport, Vector3 point)
		{
			Viewport full = Device != null ? FullViewport() : viewport;
			return new Vector3(viewport.X + point.X * viewport.Width / full.Width, viewport.Y + point.Y * viewport.Height / full.Height, point.Z);
		}

		public Vector3 ApplyDepthSort(ref Viewport viewport, ref Vector3 point)
		{
			return A(viewport, point);
		}

		#endregion

		#region Blending, depth, texture

		public BlendState A(BlendMode mode)
		{
			switch (mode)
			{
				case BlendMode.atb: return BlendState.Additive;
				case BlendMode.atC: return BlendState.Opaque;
				case BlendMode.atf: return BlendState.AlphaBlend;
				case BlendMode.atk: return Make(Blend.DestinationColor, Blend.Zero);
				case BlendMode.atE: return Make(Blend.One, Blend.One);
				case BlendMode.atc: return Make(Blend.SourceAlpha, Blend.One);
				case BlendMode.atL: return Make(Blend.InverseDestinationColor, Blend.One);
				case BlendMode.atl: return Make(Blend.One, Blend.InverseSourceColor);
				case BlendMode.atM: return Make(Blend.DestinationColor, Blend.SourceColor);
				case BlendMode.atm: return Make(Blend.SourceColor, Blend.InverseSourceColor);
				case BlendMode.atN: return Make(Blend.Zero, Blend.InverseSourceColor);
				case BlendMode.atn: return Make(Blend.Zero, Blend.SourceColor);
				case BlendMode.atO: return Make(Blend.InverseDestinationColor, Blend.Zero);
				case BlendMode.ato: return Make(Blend.SourceAlpha, Blend.InverseSourceColor);
				case BlendMode.atP: return Make(Blend.DestinationAlpha, Blend.InverseDestinationAlpha);
				case BlendMode.atp: return Make(Blend.InverseSourceAlpha, Blend.SourceAlpha);
				case BlendMode.atQ: return Make(Blend.One, Blend.InverseSourceAlpha);
				case BlendMode.atq: return Make(Blend.DestinationColor, Blend.One);
				case BlendMode.atR: return Make(Blend.SourceAlphaSaturation, Blend.One);
				case BlendMode.att: return Make(Blend.Zero, Blend.One);
				default: return defaultBlend;
			}
		}

		private static readonly Dictionary<int, BlendState> blendCache = new Dictionary<int, BlendState>();

		private static BlendState Make(Blend source, Blend destination)
		{
			int key = (int)source * 64 + (int)destination;
			BlendState blend;
			if (!blendCache.TryGetValue(key, out blend))
			{
				blend = new BlendState { ColorSourceBlend = source, AlphaSourceBlend = source, ColorDestinationBlend = destination, AlphaDestinationBlend = destination };
				blendCache[key] = blend;
			}
			return blend;
		}

		public void a(BlendMode mode)
		{
			state.Blend = A(mode);
			ApplyDeviceState();
		}

		/// <summary>Back to the default alpha blending.</summary>
		public void L()
		{
			state.Blend = defaultBlend;
			ApplyDeviceState();
		}

		/// <summary>Alpha blending on.</summary>
		public void k()
		{
			state.Blend = BlendState.NonPremultiplied;
			ApplyDeviceState();
		}

		public void SetBlending(bool enabled)
		{
			state.Blend = enabled ? BlendState.NonPremultiplied : BlendState.Opaque;
			ApplyDeviceState();
		}

		public void BeginAdditive(bool additive)
		{
			PushState();
			state.Blend = additive ? BlendState.Additive : defaultBlend;
			state.Depth = DepthStencilState.DepthRead;
			ApplyDeviceState();
		}

		public void RestoreState()
		{
			PopState();
		}

		/// <summary>Depth test and write on or off.</summary>
		public void d(bool enabled)
		{
			PushState();
			state.Depth = enabled ? DepthStencilState.Default : DepthStencilState.None;
			ApplyDeviceState();
		}

		/// <summary>Puts back the depth state d(bool) changed.</summary>
		public void P()
		{
			PopState();
		}

		public void SetDepthTest(bool enabled)
		{
			state.Depth = enabled ? DepthStencilState.Default : DepthStencilState.None;
			ApplyDeviceState();
		}

		public void SetDepthWrite(bool enabled)
		{
			state.Depth = enabled ? DepthStencilState.Default : DepthStencilState.DepthRead;
			ApplyDeviceState();
		}

		public void DisableDepthTest()
		{
			SetDepthTest(false);
		}

		public bool IsDepthTestEnabled(bool write)
		{
			return write ? state.Depth == DepthStencilState.Default : state.Depth != DepthStencilState.None;
		}

		/// <summary>Binds a texture for the next batch.</summary>
		public void A(Texture2D texture)
		{
			state.Texture = texture;
		}

		public void BeginTexture(Texture2D texture)
		{
			A(texture);
		}

		/// <summary>Unbinds the texture.</summary>
		public void d()
		{
			state.Texture = null;
		}

		public void EndTexture()
		{
			d();
		}

		/// <summary>A texture is bound.</summary>
		public bool v()
		{
			return state.Texture != null;
		}

		public void ResetState()
		{
			state.Blend = defaultBlend;
			state.Depth = DepthStencilState.Default;
			state.Texture = null;
			state.World = Matrix.Identity;
			ApplyDeviceState();
		}

		#endregion
	}
}
