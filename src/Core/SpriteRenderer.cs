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

			/// <summary>clipSpace: identity matrices, so positions are in clip space (-1..1).</summary>
			public SpriteScope(SpriteRenderer renderer, bool clipSpace, bool blend, bool depth)
			{
				this.renderer = renderer;
				renderer.PushState();
				restore = true;
				if (clipSpace)
				{
					renderer.state.Ortho = false;
					renderer.state.World = Matrix.Identity;
					renderer.state.View = Matrix.Identity;
					renderer.state.Projection = Matrix.Identity;
				}
				renderer.SetBlending(blend);
				renderer.SetDepthTest(depth);
			}

			public void Dispose()
			{
				if (restore)
					renderer.PopState();
			}
		}

		public class RenderScope : SpriteScope
		{
			public RenderScope(SpriteRenderer renderer, bool clipSpace, bool blend, bool depth) : base(renderer, clipSpace, blend, depth)
			{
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
		private float? aspectRatio;
		private bool viewportSet;
		private SpriteBatch batch;
		private bool batchOpen;
		private bool batchPixelSpace = true;
		private bool textureEnabled = true;
		private bool texturedBeforeU = true;
		private BlendState savedBlend;
		private readonly Stack<bool> suspendedBatches = new Stack<bool>();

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

		/// <summary>Creates the effect and the sprite batch once the graphics device exists.</summary>
		internal void Init()
		{
			if (Device == null)
				return;
			if (kU == null)
			{
				kU = new RenderEffect(Device);
				kU.TextureEnabled = false;
				kU.VertexColorEnabled = true;
			}
			if (batch == null)
				batch = new SpriteBatch(Device);
			aR();
		}

		/// <summary>The sprite batch text and sprites are drawn with.</summary>
		public SpriteBatch A()
		{
			if (batch == null)
				Init();
			return batch;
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
			float aspect = aspectRatio ?? (state.Viewport.Height > 0 ? (float)state.Viewport.Width / state.Viewport.Height : 4f / 3f);
			return Matrix.CreatePerspectiveFieldOfView(fieldOfView, aspect, nearPlane, farPlane);
		}

		#region Frame

		/// <summary>Starts a frame: full viewport, default states, cleared buffers.</summary>
		internal void BeginFrame()
		{
			if (Device == null)
				return;
			if (kU == null)
				Init();
			if (batchOpen)
				P();
			states.Clear();
			textureEnabled = true;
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
			if (batchOpen)
				P();
			states.Clear();
			suspendedBatches.Clear();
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

		/// <summary>Clears the depth buffer only (the second pass of a frame).</summary>
		public void g()
		{
			ClearDepth();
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

		public void C(ref Vector3 colour)
		{
			clearColour = new Color(colour);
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
			kU.TextureEnabled = textureEnabled && state.Texture != null;
			ApplyDeviceState();
		}

		public void ApplyState()
		{
			E();
		}

		#endregion

		#region 2D mode

		/// <summary>
		/// Closes an open sprite batch and, with ortho set, switches to 2D drawing in the 640x480
		/// design space (y down, no depth). Returns true when something changed, and the caller
		/// then puts it back with ak().
		/// </summary>
		public bool G(bool ortho)
		{
			bool wasOpen = at();
			if (!wasOpen && (!ortho || state.Ortho))
				return false;
			suspendedBatches.Push(wasOpen);
			PushState();
			if (ortho)
				SetOrtho(true);
			return true;
		}

		public bool g(bool ortho)
		{
			return G(ortho);
		}

		/// <summary>Like G, but always saves the state, to be put back with ak().</summary>
		public void F(bool ortho)
		{
			suspendedBatches.Push(at());
			PushState();
			if (ortho)
				SetOrtho(true);
		}

		/// <summary>Puts back the state G saved, reopening the sprite batch it closed.</summary>
		public void ak()
		{
			PopState();
			if (suspendedBatches.Count > 0 && suspendedBatches.Pop())
				aU();
		}

		/// <summary>Drawing in world (3D) space rather than the 2D design space.</summary>
		public bool p()
		{
			return !state.Ortho;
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

		/// <summary>Starts drawing in clip space (-1..1, y up): identity view and projection.</summary>
		public void aN()
		{
			PushState();
			state.Ortho = false;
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

		public void A(Matrix world)
		{
			state.World = world;
		}

		/// <summary>World matrix: rotated by the angles (radians about X, Y, Z), then moved to the position.</summary>
		public void A(ref Vector3 position, ref Vector3 rotation)
		{
			state.World = Matrix.CreateRotationX(rotation.X) * Matrix.CreateRotationY(rotation.Y) * Matrix.CreateRotationZ(rotation.Z) * Matrix.CreateTranslation(position);
		}

		public void ResetTransform()
		{
			state.World = Matrix.Identity;
		}

		public void aO()
		{
			ResetTransform();
		}

		public Matrix af()
		{
			return state.World;
		}

		/// <summary>Design (640x480) units to window pixels.</summary>
		public Vector2 Lz
		{
			get { return host.NO.Scale; }
		}

		/// <summary>
		/// The world point under a 640x480 design position on the plane z = depth, seen through
		/// the viewport (the current one when null). False when the view ray misses the plane.
		/// </summary>
		public bool A(ref Viewport? viewport, ref Vector2 position, float depth, ref Vector3 result)
		{
			Viewport view = viewport ?? state.Viewport;
			Vector2 pixel = new Vector2(position.X * host.NO.Scale.X, position.Y * host.NO.Scale.Y);
			Vector3 near = view.Unproject(new Vector3(pixel, 0f), state.Projection, state.View, Matrix.Identity);
			Vector3 far = view.Unproject(new Vector3(pixel, 1f), state.Projection, state.View, Matrix.Identity);
			Vector3 direction = far - near;
			if (Math.Abs(direction.Z) < 1e-6f)
				return false;
			float t = (depth - near.Z) / direction.Z;
			result = near + direction * t;
			return true;
		}

		public void A(ref Vector2 position, float depth, ref Vector3 result)
		{
			Viewport? viewport = null;
			A(ref viewport, ref position, depth, ref result);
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

		public void SetFieldOfView(float radians, float? aspect = null)
		{
			fieldOfView = radians;
			aspectRatio = aspect;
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

		/// <summary>The viewport over the whole back buffer.</summary>
		public Viewport aS()
		{
			return Device != null ? FullViewport() : state.Viewport;
		}

		/// <summary>A viewport in window pixels.</summary>
		public static Viewport C(int x, int y, int width, int height)
		{
			return new Viewport(x, y, Math.Max(1, width), Math.Max(1, height));
		}

		public static Viewport ToViewport(int x, int y, int width, int height)
		{
			return C(x, y, width, height);
		}

		public void A(in Engine.IDimension area)
		{
			Viewport viewport = C(area.X, area.Y, area.W, area.H);
			A(ref viewport);
		}

		public void A(Engine.Dimension area)
		{
			A(ref area);
		}

		public void A(float x, float y, float width, float height)
		{
			Engine.Dimension area = new Engine.Dimension(x, y, width, height);
			A(ref area);
		}

		public void a(Engine.Dimension area)
		{
			a(ref area);
		}

		public void a(float x, float y, float width, float height)
		{
			Engine.Dimension area = new Engine.Dimension(x, y, width, height);
			a(ref area);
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

		public void B(ref Viewport viewport)
		{
			A(ref viewport);
		}

		public void a(ref Viewport viewport)
		{
			A(ref viewport);
		}

		/// <summary>Sets the viewport to an area of the 640x480 design space.</summary>
		public void SetViewport(in Engine.Dimension area)
		{
			Engine.Dimension value = area;
			a(ref value);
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

		/// <summary>A viewport for an area of the 640x480 design space of the running game.</summary>
		public static Viewport b(Engine.Dimension area)
		{
			return DeviceProfile.Current.No.c((int)area.X, (int)area.Y, (int)area.W, (int)area.H);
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

		/// <summary>
		/// Opens the sprite batch (closing an open one first): in window pixels, or with the
		/// effect's current matrices when pixelSpace is false.
		/// </summary>
		public void d(bool pixelSpace)
		{
			if (batchOpen)
				P();
			if (A() == null)
				return;
			batchPixelSpace = pixelSpace;
			if (pixelSpace)
			{
				batch.Begin(SpriteSortMode.Deferred, state.Blend, SamplerState.LinearClamp, state.Depth, RasterizerState.CullNone);
			}
			else
			{
				E();
				kU.TextureEnabled = true;
				kU.VertexColorEnabled = true;
				batch.Begin(SpriteSortMode.Deferred, state.Blend, SamplerState.LinearClamp, state.Depth, RasterizerState.CullNone, kU);
			}
			batchOpen = true;
		}

		public void Begin(bool pixelSpace)
		{
			d(pixelSpace);
		}

		public void End()
		{
			P();
		}

		/// <summary>Closes (draws) the sprite batch.</summary>
		public void P()
		{
			if (!batchOpen)
				return;
			batchOpen = false;
			batch.End();
			ApplyDeviceState();
		}

		/// <summary>The sprite batch is open.</summary>
		public bool Q()
		{
			return batchOpen;
		}

		/// <summary>Closes an open sprite batch; true when one was open (aU opens it again).</summary>
		public bool at()
		{
			if (!batchOpen)
				return false;
			P();
			return true;
		}

		public void aU()
		{
			d(batchPixelSpace);
		}

		public void BeginBatch()
		{
			d(true);
		}

		public bool EndBatch(bool flush = true)
		{
			return at();
		}

		public bool SuspendBatch()
		{
			return at();
		}

		public void BeginUiBatch()
		{
			d(true);
		}

		public void EndUiBatch()
		{
			P();
		}

		public void BeginPanel(bool worldSpace)
		{
			d(!worldSpace);
		}

		public void EndPanel()
		{
			P();
		}

		public void BeginSprites()
		{
			PushState();
			d(true);
		}

		public void EndSprites()
		{
			P();
			PopState();
		}

		public void Flush()
		{
			if (batchOpen)
			{
				P();
				d(batchPixelSpace);
			}
		}

		/// <summary>Blending on, keeping the blend state to put back with b(false).</summary>
		public void b(bool enabled)
		{
			if (enabled)
			{
				savedBlend = state.Blend;
				state.Blend = defaultBlend;
			}
			else
			{
				state.Blend = savedBlend ?? defaultBlend;
				savedBlend = null;
			}
			ApplyDeviceState();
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

		/// <summary>Texturing on; true when a texture is bound.</summary>
		public bool v()
		{
			textureEnabled = true;
			return state.Texture != null;
		}

		/// <summary>Texturing on until U(), which puts back the texturing u() found (callers bracket overlays with them).</summary>
		public void u()
		{
			texturedBeforeU = textureEnabled;
			textureEnabled = true;
		}

		public void U()
		{
			textureEnabled = texturedBeforeU;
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
