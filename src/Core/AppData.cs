/*
 * Two independent helpers, each holding a DeviceProfile host. DisplayScaler tracks a design size,
 * taken from the window's client area, and a target size. UpdateScale turns these into scale,
 * inverse-scale, aspect and correction factors, which the Scale* helpers, ApplyCorrection and many
 * alias properties read; SetTargetSize then notifies subscribers registered through lock-free add
 * and remove methods. The mouse helpers read and move the cursor through XNA's Mouse class,
 * logging any exception and falling back. ModelLoader reads a mesh through ObjLoader into MeshPart
 * records and copies each part's data into its own PrimitiveBatch. Materials can then be swapped
 * per part, and Release tears down batches, vertex data and materials in that order.
 */
#region Using Statements
using System;
using System.Threading;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework.Input;
using App.Toolkit;
using Core;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
#endregion

namespace Core {
    public class DisplayScaler {
        /// <summary>
        /// Invocation lists for the two notifications. They change only through the
        /// compare-exchange loops below and are read directly when raised.
        /// </summary>
        private ScalerChangedHandler scaleChanged;
        private MouseMovedHandler mouseMoved;

        public void AddScaleChanged(ScalerChangedHandler handler)
        {
            ScalerChangedHandler current = this.scaleChanged;
            // Retries until no other thread replaced the field between the read and the exchange.
            // CompareExchange returns the value it found, and if that is not the list the new one
            // was built from, the loop rebuilds from it. Delegate.Combine with a null list yields
            // the handler alone.
            while (true)
            {
                ScalerChangedHandler previous = current;
                ScalerChangedHandler combined = (ScalerChangedHandler)Delegate.Combine(previous, handler);
                current = Interlocked.CompareExchange<ScalerChangedHandler>(ref this.scaleChanged, combined, previous);
                if (ReferenceEquals(current, previous))
                {
                    break;
                }
            }
        }

        public void RemoveScaleChanged(ScalerChangedHandler handler)
        {
            ScalerChangedHandler current = this.scaleChanged;
            while (true)
            {
                ScalerChangedHandler previous = current;
                // Delegate.Remove drops the last occurrence of handler and returns the same list
                // if handler is absent. Removing the only subscriber leaves null, which the
                // raising code checks for.
                ScalerChangedHandler remaining = (ScalerChangedHandler)Delegate.Remove(previous, handler);
                current = Interlocked.CompareExchange<ScalerChangedHandler>(ref this.scaleChanged, remaining, previous);
                if (ReferenceEquals(current, previous))
                {
                    break;
                }
            }
        }

        public void AddMouseMoved(MouseMovedHandler handler)
        {
            MouseMovedHandler current = this.mouseMoved;
            // Same compare-exchange retry as AddScaleChanged, applied to the mouse-moved list.
            while (true)
            {
                MouseMovedHandler previous = current;
                MouseMovedHandler combined = (MouseMovedHandler)Delegate.Combine(previous, handler);
                current = Interlocked.CompareExchange<MouseMovedHandler>(ref this.mouseMoved, combined, previous);
                if (ReferenceEquals(current, previous))
                {
                    break;
                }
            }
        }

        public void RemoveMouseMoved(MouseMovedHandler handler)
        {
            // Same compare-exchange retry as RemoveScaleChanged, applied to the mouse-moved list.
            MouseMovedHandler current = this.mouseMoved;
            while (true)
            {
                MouseMovedHandler previous = current;
                MouseMovedHandler remaining = (MouseMovedHandler)Delegate.Remove(previous, handler);
                current = Interlocked.CompareExchange<MouseMovedHandler>(ref this.mouseMoved, remaining, previous);
                if (ReferenceEquals(current, previous))
                {
                    break;
                }
            }
        }

        public DisplayScaler(DeviceProfile host) {

			#region Setup

			// Only the host is stored. Sizes start at 640x480 from the field initialisers, and
			// every factor stays at 1 until UpdateScale runs.
			this.host = host;

			#endregion

		}

        public void RefreshWindow() {

		// Without either host object nothing changes and no recompute happens.
		if(this.host.nK == null || this.host.GraphicsDevice == null) {

			return;

		}


		#region Update Target

		// Auto-fit takes precedence over keepAspect. The target follows the client area times
		// fitScale: a 1280x720 window with fitScale 0.5 asks for 640x360 before ColourBlender.a.
		// Passing false also clears keepAspect.
		if(this.autoFit) {

			this.SetTargetSize(ColourBlender.a(this.host.Window.ClientBounds.Width * this.fitScale), ColourBlender.a(this.host.Window.ClientBounds.Height * this.fitScale), false);

		}else
		if(this.keepAspect) {

			// Re-applies the current target width so the height is recomputed from the design size
			// as it stands before this refresh updates it.
			this.SetTargetSize(this.targetSize.W, this.targetSize.H, true);

		}

		#endregion


		#region Update Full Screen State

		// Runs after the target update, so the client area becomes the design size only after the
		// target was derived from the old one. windowed is the negation of the full-screen flag.
		this.UpdateWindowState(!this.host.nK.IsFullScreen, this.host.Window.ClientBounds.X, this.host.Window.ClientBounds.Y, this.host.Window.ClientBounds.Width, this.host.Window.ClientBounds.Height);

		#endregion

		}

        public void SetAutoFit(bool enabled = true, float factor = 1f) {

		this.autoFit = enabled;


		// A non-positive factor falls back to 1. Otherwise the reciprocal is stored: factor 2
		// gives fitScale 0.5, which halves the target on the next RefreshWindow.
		if(factor <= 0f) {

			this.fitScale = 1f;

		}else {

			this.fitScale = 1f / factor;

		}

		}

        public void SetTargetSize(int width, int height, bool preserveAspect) {

		// A width of 80 or less, or a height of 60 or less, is rejected before any state changes,
		// so 81x61 is the smallest size accepted. Neither the scale nor the listeners are touched.
		if(width <= 80 || height <= 60) {

			Log.B((Log.LogEntry)null);

		return;

		}


		this.keepAspect = preserveAspect;


		if(!this.keepAspect) {

			this.targetSize.W = width;

			this.targetSize.H = height;

		}else {

			this.targetSize.W = width;

			// Height follows the design aspect using integer division, and the height argument is
			// not stored. Width 800 against a 640x480 design gives 800*480/640 = 600.
			this.targetSize.H = (width * this.GetDesignSize().H) / this.GetDesignSize().W;

		}


		#region Update

		// targetScale is measured against a fixed 640x480 reference using the arguments as passed,
		// so 800x600 gives (1.25, 1.25). ScaleWidth, ScaleHeight, ScaleDimension and GetScale read
		// it.
		this.targetScale.X = (float)width / (float)640;

		this.targetScale.Y = (float)height / (float)480;


		#region Conclude

		// Recomputes before notifying so handlers see the new factors.
		this.UpdateScale(false, false, (DeviceProfile.Layout?)null);

		if(this.scaleChanged != null) {

			this.scaleChanged(this);

		}

		#endregion

		#endregion

		}

        public Engine.Dimension ScaleDimension(Engine.Dimension dimension) {

		#region Update

		// Positions and extents both use targetScale: X and W by its X, Y and H by its Y. (10, 20,
		// 100, 50) at (1.25, 1.25) becomes (12.5, 25, 125, 62.5).
		Engine.Dimension scaled = new Engine.Dimension(dimension.X * this.targetScale.X, dimension.Y * this.targetScale.Y, dimension.W * this.targetScale.X, dimension.H * this.targetScale.Y);

		#endregion


		return scaled;

		}

        public float ScaleWidth(float value) {

		#region Update

		// Uses the 640x480-relative targetScale, not Scale, so the result can differ from
		// ScaleVector2 for the same input.
		float scaled = value * this.targetScale.X;

		#endregion


		return scaled;

		}

        public float ScaleHeight(float value) {

		#region Update

		float scaled = value * this.targetScale.Y;

		#endregion


		return scaled;

		}

        private void UpdateWindowState(bool windowed, int x, int y, int width, int height) {

		// Active records whether the window is in windowed mode and is exposed as Rb.
		this.Active = windowed;


		// A zero or negative client dimension keeps the previous design value for that side.
		if(width > 0) {

			this.designSize.W = width;

		}

		if(height > 0) {

			this.designSize.H = height;

		}


		#region Limit

		// Floors both sides at 1, so the UpdateScale call below never divides by a zero design
		// side.
		if(this.designSize.W < 1) {

			this.designSize.W = 1;

		}


		if(this.designSize.H < 1) {

			this.designSize.H = 1;

		}

		#endregion


		#region Conclude

		this.UpdateScale(false, false, (DeviceProfile.Layout?)null);

		if(this.host.No != null) {

			// Runs only when host.No is set, and only after the factors are recomputed.
			this.host.No.aR();

		}

		#endregion

		}

        public void SetLocks(bool lockAspect = true, bool lockScale = true) {

		// With no arguments both locks become true. The recompute applies them at once: LockAspect
		// pins FitFactor to 1, and LockScale pins AspectFactor and CorrectionY to 1.
		this.LockAspect = lockAspect;

		this.LockScale = lockScale;


		this.UpdateScale(false, false, (DeviceProfile.Layout?)null);

		}

        public void UpdateScale(bool forceRefresh = false, bool portraitFit = false, DeviceProfile.Layout? layout = null) {

		// Scale maps target units to design units and InverseScale does the reverse. A 1280x720
		// design over a 640x480 target gives Scale (2, 1.5), InverseScale (0.5, 0.667),
		// TargetAspect 1.778 and InverseAspect 0.5625.
		this.Scale.X = (float)this.GetDesignSize().W / (float)this.GetTargetSize().W;

		this.Scale.Y = (float)this.GetDesignSize().H / (float)this.GetTargetSize().H;


		this.InverseScale.X = (float)this.GetTargetSize().W / (float)this.GetDesignSize().W;

		this.InverseScale.Y = (float)this.GetTargetSize().H / (float)this.GetDesignSize().H;


		this.TargetAspect = (float)this.GetDesignSize().W / (float)this.GetDesignSize().H;

		this.InverseAspect = (float)this.GetDesignSize().H / (float)this.GetDesignSize().W;


		#region Landscape

		// A square design counts as landscape.
		if(this.GetDesignSize().H > this.GetDesignSize().W) {

			this.IsPortrait = true;

		}else {

			this.IsPortrait = false;

		}


		// FitFactor is design H/W times target W/H, capped at 1. In the example above, 0.5625 *
		// 1.333 = 0.75, so a design wider than its target yields a factor below 1.
		this.FitFactor = (float)this.GetDesignSize().H / (float)this.GetDesignSize().W;

		this.FitFactor *= (float)this.GetTargetSize().W / (float)this.GetTargetSize().H;

		if(this.FitFactor > 1f) {

			this.FitFactor = 1f;

		}

		if(this.LockAspect == true) {

			this.FitFactor = 1f;

		}


		// The result of host.al() is used unless a layout is passed; then only the two portrait
		// layouts count as portrait.
		bool portrait = this.host.al();

		if(layout.HasValue) {

			portrait = layout.Value == DeviceProfile.Layout.PhonePortrait || layout.Value == DeviceProfile.Layout.TabletPortrait;

		}


		// The portrait correction needs three conditions: portraitFit or a phone-family device,
		// portrait orientation, and FitFactor exactly 1. A 480x640 design on an 800x480 target
		// gives 1.333 * 480/800 = 0.8. Otherwise CorrectionX copies FitFactor.
		if(((portraitFit || global::App.Toolkit.DeviceProfile.IsPhoneFamily() == true) && portrait) && this.FitFactor == 1f) {

			this.CorrectionX = this.InverseAspect * this.GetTargetSize().H / this.GetTargetSize().W;

			if(this.CorrectionX > 1f) {

				this.CorrectionX = 1f;

			}

		}else {

			this.CorrectionX = this.FitFactor;

		}

		#endregion


		#region Discretionary Portrait 

		// Design W/H times target W/H, capped at 1. For 1280x720 over 640x480 this is 1.778 *
		// 1.333 = 2.37, so it caps at 1.
		this.AspectFactor = (float)this.GetDesignSize().W / (float)this.GetDesignSize().H;

		this.AspectFactor *= (float)this.GetTargetSize().W / (float)this.GetTargetSize().H;

		if(this.AspectFactor > 1f) {

			this.AspectFactor = 1f;

		}


		if(portraitFit || global::App.Toolkit.DeviceProfile.IsPhoneFamily() == true) {

			if(this.AspectFactor > 1f) {

				this.AspectFactor = 1f;

			}


			this.CorrectionY = this.AspectFactor;

		}else {

			this.CorrectionY = this.AspectFactor;

		}


		#region Exceptions

		// FillWidth acts after CorrectionY was copied, so it changes only AspectFactor, while
		// LockScale overrides both. Since FillWidth defaults to true, AspectFactor stays 1 unless
		// a caller clears it.
		if(this.FillWidth == true) {

			this.AspectFactor = 1f;

		}

		if(this.LockScale == true) {

			this.AspectFactor = 1f;

			this.CorrectionY = 1f;

		}

		#endregion

		#endregion

		}

        public void ClampToWindow(Engine.ISize bounds) {

		#region Correct Target

		// Works on host.NO's design size and shrinks only the sides that exceed bounds, so nothing
		// is enlarged. The recompute and the log line, a string-table message followed by the
		// bounds, happen only when a side was cut.
		bool changed = false;


		if(this.host.NO.GetDesignSize().W > bounds.W) {

			this.host.NO.designSize.W = bounds.W;

			changed = true;

		}


		if(this.host.NO.GetDesignSize().H > bounds.H) {

			this.host.NO.designSize.H = bounds.H;

			changed = true;

		}


		#region Auto Adjust Layout

		if(changed == true) {

			string message = Resources.StringTable.vh();

			Engine.ISize size = bounds;

			Log.d(message + size.ToString());

			this.UpdateScale(false, false, (DeviceProfile.Layout?)null);

		}

		#endregion

		#endregion

		}

        public void SetDesignSize(Engine.ISize size, bool forceRefresh = false, bool portraitFit = false, DeviceProfile.Layout? layout = null) {

		// Stores size on host.NO, then recomputes this instance with the caller's flags and
		// layout.
		this.host.NO.designSize = size;

		this.UpdateScale(forceRefresh, portraitFit, layout);

		}

        public void ApplyCorrection(ref Microsoft.Xna.Framework.Vector2 position) {

			// A factor of exactly 1 is skipped; otherwise the axis is multiplied in place, so
			// CorrectionX 0.8 turns X 400 into 320.
			if(this.CorrectionX != 1f) {

				position.X *= this.CorrectionX;

			}

			if(this.CorrectionY != 1f) {

				position.Y *= this.CorrectionY;

			}

		}

        public bool TryGetWindowPosition(ref int x, ref int y) {

		// x and y are ref parameters, so they keep the caller's values when there is no window.
		if(this.host.Window == null) {

			return false;

		}


		// Any exception while reading the position becomes a false result.
		try {

			x = this.host.Window.Position.X;

			y = this.host.Window.Position.Y;

		}catch(Exception) {

			return false;

		}


		return true;

		}

        public bool TryGetMousePosition(out float x, out float y) {

		try {

			MouseState state = Mouse.GetState();


			x = (float)state.X;

			y = (float)state.Y;


			return true;


		}catch(Exception ex) {

			// On failure the exception goes to Log.A, both outputs are zeroed, and false tells the
			// caller the values are not real.
			Log.A(ex, (string)null);

			x = 0f;

			y = 0f;

			return false;

		}

		}

        public Microsoft.Xna.Framework.Vector2 GetMouseVector() {

		try {

			MouseState state = Mouse.GetState();


			Microsoft.Xna.Framework.Vector2 position = new Microsoft.Xna.Framework.Vector2((float)state.X, (float)state.Y);


			return position;


		}catch(Exception ex) {

			Log.A(ex, (string)null);

			// A failed read therefore looks the same as a cursor at the origin.
			Microsoft.Xna.Framework.Vector2 position = Microsoft.Xna.Framework.Vector2.Zero;

			return position;

		}

		}

        public Microsoft.Xna.Framework.Vector2 GetMouseScaled() {

			Microsoft.Xna.Framework.Vector2 scaled;

		Microsoft.Xna.Framework.Vector2 position = this.GetMouseVector();

		// Returns whatever host.A makes of the raw cursor; Scale and targetScale are not used
		// here.
		scaled = this.host.A(ref position);


		return scaled;

		}

        public void SetMousePosition([In][global::App.Sessions.Tracked] ref Microsoft.Xna.Framework.Vector2 pos) {

		#region Update

		try {

			// The int casts truncate toward zero, so 12.9 becomes 12.
			Mouse.SetPosition((int)pos.X, (int)pos.Y);

		}catch(Exception ex) {

			Log.A(ex, (string)null);

		// A failed move returns before notifying, so mouseMoved fires only after Mouse.SetPosition
		// succeeds, and with the same truncated values.
		return;

		}


		#region Conclude

		if(this.mouseMoved != null) {

			this.mouseMoved((int)pos.X, (int)pos.Y);

		}

		#endregion

		#endregion

		}

        public void SetMouseScaled([In][global::App.Sessions.Tracked] ref Microsoft.Xna.Framework.Vector2 pos) {

		#region Values

		// Both this method and SetMouseAt convert through host.a before moving the cursor;
		// SetMouseAt only wraps its floats into a vector first.
		Microsoft.Xna.Framework.Vector2 scaled = this.host.a(ref pos);

		#endregion


		#region Update

		this.SetMousePosition(ref scaled);

		#endregion

		}

        public void SetMouseAt(float x, float y) {

		#region Setup

		Microsoft.Xna.Framework.Vector2 position = new Microsoft.Xna.Framework.Vector2(x, y);

		#endregion


		#region Update

		Microsoft.Xna.Framework.Vector2 scaled = this.host.a(ref position);


		this.SetMousePosition(ref scaled);

		#endregion

		}

        public Microsoft.Xna.Framework.Vector2 ScaleVector2(Microsoft.Xna.Framework.Vector2 value) {

		#region Update

		// Multiplies by Scale (design over target): (100, 100) with Scale (2, 1.5) gives (200,
		// 150).
		Microsoft.Xna.Framework.Vector2 scaled = new Microsoft.Xna.Framework.Vector2(value.X * this.Scale.X, value.Y * this.Scale.Y);

		#endregion


		return scaled;

		}

        public Microsoft.Xna.Framework.Vector3 ScaleVector3(Microsoft.Xna.Framework.Vector3 value) {

		#region Update

		// Z is not carried over; the result always has a Z of 0.
		Microsoft.Xna.Framework.Vector3 scaled = new Microsoft.Xna.Framework.Vector3(value.X * this.Scale.X, value.Y * this.Scale.Y, 0f);

		#endregion


		return scaled;

		}

        public void ScaleRefPair(ref float x, ref float y) {

		#region Update

		// Same scaling as ScaleVector2, applied in place to the caller's variables.
		x = x * this.Scale.X;

		y = y * this.Scale.Y;

		#endregion

		}

        public void SetOptions(Menu options) {

		this.Options = options;

		}    

        public bool FlushLog() {

		Log.C();

		return false;

		}

        public Engine.ISize GetDesignSize() {

        return this.designSize;

        }

        public Engine.ISize GetTargetSize() {

        return this.targetSize;

        }

        /// <summary>
        /// Returns the 640x480-relative targetScale, whereas ViewScale and Rc return Scale.
        /// </summary>
        public Microsoft.Xna.Framework.Vector2 GetScale() {

        return this.targetScale;

        }

        /// <summary>
        /// Read-only aliases over stored values. A and GetSize repeat GetDesignSize. Rc and
        /// ViewScale return Scale, and FontScale returns InverseScale. AspectX, RD and UnitWidth
        /// return CorrectionX; AspectY, RE and UnitHeight return CorrectionY. FullGameSizeRatio and
        /// Rd return FitFactor, and Aspect packs TargetAspect and InverseAspect into one vector.
        /// </summary>
        public Engine.ISize A() { return this.GetDesignSize(); }
        public Engine.ISize GetSize() { return this.GetDesignSize(); }
        public Microsoft.Xna.Framework.Vector2 Rc { get { return this.Scale; } }
        public Microsoft.Xna.Framework.Vector2 ViewScale { get { return this.Scale; } }
        public Microsoft.Xna.Framework.Vector2 FontScale { get { return this.InverseScale; } }
        public Microsoft.Xna.Framework.Vector2 Aspect { get { return new Microsoft.Xna.Framework.Vector2(this.TargetAspect, this.InverseAspect); } }
        public float AspectX { get { return this.CorrectionX; } }
        public float AspectY { get { return this.CorrectionY; } }
        public float RD { get { return this.CorrectionX; } }
        public float RE { get { return this.CorrectionY; } }
        public float UnitWidth { get { return this.CorrectionX; } }
        public float UnitHeight { get { return this.CorrectionY; } }
        public float Re { get { return this.AspectFactor; } }
        public float FullGameSizeRatio { get { return this.FitFactor; } }
        public float Rd { get { return this.FitFactor; } }
        /// <summary>The window's long side over its short side.</summary>
        public float Rf { get { return this.TargetAspect >= 1f ? this.TargetAspect : this.InverseAspect; } }
        public bool Rb { get { return this.Active; } }

        public delegate void ScalerChangedHandler(DisplayScaler scaler);

        public delegate void MouseMovedHandler(int x, int y);

        public bool Active = true;
        /// <summary>
        /// A direct write to LockAspect, LockScale or FillWidth takes effect only on the next
        /// UpdateScale, which reads them.
        /// </summary>
        public bool LockAspect = false;
        public bool LockScale = false;
        public bool IsPortrait = false;
        public bool ScaleEnabled = false;

        public Menu Options = null;


		#region Drawing Vars

		/// <summary>
		/// Outputs of UpdateScale. They start at exactly what a 640x480 design on a 640x480 target
		/// produces: scales of 1, FitFactor 1, AspectFactor 1.78 capped to 1, and aspects 1.333 and
		/// 0.75.
		/// </summary>
		public Microsoft.Xna.Framework.Vector2 InverseScale = new Microsoft.Xna.Framework.Vector2(1f, 1f);
        public Microsoft.Xna.Framework.Vector2 Scale = new Microsoft.Xna.Framework.Vector2(1f, 1f);
        public float FitFactor = 1f;
        public float CorrectionX = 1f;
        public float AspectFactor = 1f;
        public float CorrectionY = 1f;
        public bool FillWidth = true;
        public float TargetAspect = (float)640 / (float)480;
        public float InverseAspect = (float)480 / (float)640;

		#endregion


		#region Private Vars

        private DeviceProfile host;

        /// <summary>
        /// Both sizes start at the 640x480 reference that SetTargetSize measures targetScale
        /// against.
        /// </summary>
        private Engine.ISize designSize = new Engine.ISize(640, 480);
        private Engine.ISize targetSize = new Engine.ISize(640, 480);
        /// <summary>
        /// keepAspect and autoFit choose the branch RefreshWindow takes; fitScale holds the
        /// reciprocal stored by SetAutoFit.
        /// </summary>
        private bool keepAspect = false;
        private float fitScale = 1f;
        private bool autoFit = false;

        private Microsoft.Xna.Framework.Vector2 targetScale = new Microsoft.Xna.Framework.Vector2(1f, 1f);

		#endregion
    }

    public class ModelLoader
    {
        public const int InvalidIndex = -9999;
        internal DeviceProfile Host;
        /// <summary>
        /// Null until a Load, and reset to null by Release. Load reads it right after
        /// ObjLoader.Load, which is handed this loader.
        /// </summary>
        internal MeshPart[] Parts = null;

        public delegate bool IndexFilter(int index);

        public delegate void BoundsCallback(Microsoft.Xna.Framework.Vector3 minimum, Microsoft.Xna.Framework.Vector3 maximum, float sizeX, float sizeY);

        public struct MeshBuffers
        {
            public PrimitiveBatch Buffer;
        }

        public delegate string NameResolver(ModelLoader loader, int index, string name, string path);
        /// <summary>
        /// Passed unchanged to ObjLoader.Load; this class reads none of its fields.
        /// </summary>
        public struct LoadOptions
        {
            public Engine.BVector3d MinBound;
            public Engine.BVector3d MaxBound;
            public bool UseBounds;
            public Microsoft.Xna.Framework.Vector3 Offset;
            public bool Mirror;
            public bool Centered;
            public bool SkipCollision;
            public bool Smooth;
            public bool KeepIndices;
            public bool Trim;
        }

        private ObjLoader objLoader = null;
        private BoundsCallback boundsCallback = null;

        /// <summary>
        /// One entry per part, index-aligned with Parts. An entry's Buffer stays null for a part
        /// that had no usable geometry.
        /// </summary>
        private MeshBuffers[] buffers = null;
        internal static readonly int DefaultCapacity = 10;

        public class MeshPart
        {
            public int BufferIndex = -1;
            public CardPile Material = null;
            public bool IsEnabled = false;
            public int Flags = 0;
            /// <summary>
            /// For each VertexCount unit, Positions and Normals hold nine floats (three xyz points)
            /// and TexCoords holds six (three uv pairs). VertexCount 2 therefore needs 18 position
            /// floats and 12 texture floats.
            /// </summary>
            public float[] Positions = null;
            public float[] Normals = null;
            public float[] TexCoords = null;
            public VertexColours Colours;
            public int VertexCount = 0;
        }

        public struct VertexColours
        {
            public Engine.ColourRGBA Ambient;
            public Engine.ColourRGBA Tint;
            /// <summary>
            /// Diffuse is not separate storage: it returns a reference to Tint, so a write through
            /// either changes the same colour. UnscopedRef lets a struct member return a ref to its
            /// own field.
            /// </summary>
            [System.Diagnostics.CodeAnalysis.UnscopedRef] public ref Engine.ColourRGBA Diffuse => ref Tint;
            public Engine.ColourRGBA Specular;
            public float Shininess;
            public Engine.ColourRGBA Emissive;
        }

        public ModelLoader(DeviceProfile host) {
			#region Values

			this.Host = host;

			// Parts, buffers and objLoader all stay null until a Load succeeds.
			this.objLoader = null;

			this.buffers = null;

			#endregion


			#region Setup

			this.ClearBoundsCallback();

			#endregion

			}

        ~ModelLoader()
        {

			#region De-Allocation

			// Release copes with null buffers and Parts, so finalizing after an explicit Release
			// releases nothing further.
			this.Release();

			#endregion

		}

        public bool ValidateIndex(string name, int index) {

			#region Check

			// True only when Parts is loaded and 0 <= index < Parts.Length; with three parts,
			// index 3 fails.
			if(this.Parts == null) {

				Log.e(Resources.StringTable.vI());

			return false;

			}


			if(index < 0 || index >= this.Parts.Length) {

				Log.e(Resources.StringTable.vi() + this.Parts.Length.ToString() + Resources.StringTable.vJ() + index.ToString() + Resources.StringTable.Text32());

				return false;

			}

			#endregion


			return true;

			}

        public bool ValidateAll() {

		#region Check

		if(this.Parts == null) {

			return false;

		}

		#endregion


		bool result = true;


		// Clears the vertex arrays of every part through ClearPart. The result is false if nothing
		// is loaded or any part fails, but the loop still visits every part.
		for(int index = 0; index < this.Parts.Length; index++) {

			if(!this.ClearPart(index)) {

				result = false;

			}

		}


		return result;

		}

        public bool ClearPart(int index) {

		#region Check

		if(this.Parts == null) {

			Log.e(Resources.StringTable.vj());

			return false;

		}


		if(index < 0 || index >= this.Parts.Length) {

			Log.e(Resources.StringTable.vK() + index.ToString() + Resources.StringTable.Text27() + this.Parts.Length.ToString() + Resources.StringTable.Text32());

			return false;

		}

		#endregion


		#region Values

		// Only geometry is dropped; Material, BufferIndex, Flags, Colours and any built batch stay
		// as they are.
		var part = this.Parts[index];


		part.Positions = null;

		part.Normals = null;

		part.TexCoords = null;

		part.VertexCount = 0;

		#endregion


		return true;

		}

        public void ClearBoundsCallback() {

			this.boundsCallback = null;

		}

        public void SetBoundsCallback(BoundsCallback callback) {

		this.boundsCallback = callback;

		}

        public bool Load(string folder, string fileName, Microsoft.Xna.Framework.Vector3 origin, LoadOptions options, bool preserve, CardPile.LoadMode mode, NameResolver resolver) {

			#region Check Path

			// An unusable file name, as judged by StringUtil.A, ends the load before the existing
			// model is released.
			if(global::App.Toolkit.StringUtil.A(fileName)) {

				Log.e(Resources.StringTable.vk());

			return false;

			}

			#endregion


			#region Length

			int folderLength = 0;


			if(folder != null) {

				folderLength = folder.Length;

			}


			// The limit counts folder and file name but not the separator: a 500-character folder
			// with a 12-character name (512) is refused, with the old model still intact.
			if(folderLength + fileName.Length > 511) {

				Log.e(Resources.StringTable.vL() + folder + Resources.StringTable.vl() + fileName + Resources.StringTable.Text174());

			return false;

			}

			#endregion


			#region Values

			string path = Resources.StringTable.Text29();


			if(folder != null) {

				path = folder + Resources.StringTable.Text196() + fileName;

			}else {

				path = fileName;

			}

			#endregion


			#region Clean Up

			// From here the previous model is gone, so a failure below leaves the loader without
			// it.
			this.Release();


			this.Parts = null;


			this.objLoader = null;

			#endregion


			#region Allocate

			this.objLoader = new ObjLoader();


			#region Load Data

			{

				// Parts is read as soon as this call reports success.
				if(this.objLoader.Load(this, path, folder, origin, options, preserve, mode, resolver) == false ) {

					Log.e(Resources.StringTable.vM());

					return false;

				}

			}

			#endregion


			#region Check Load Result

			// A load that produced no parts counts as failure and is released.
			if(this.Parts.Length < 1) {

				Log.e(Resources.StringTable.vj());

				this.Release();

				return false;

			}


			// Release left buffers null before the ObjLoader call, so a non-empty array here was
			// assigned during that call and is treated as an error.
			if(this.buffers != null && this.buffers.Length != 0) {

				Log.e(Resources.StringTable.vm());

				this.Release();

				return false;

			}

			#endregion


			#region Allocate Object

			// Allocated at the length of Parts so entries stay index-aligned; entries that are
			// never filled keep a null Buffer.
			this.buffers = new MeshBuffers[this.Parts.Length];


			for(int partIndex = 0; partIndex < this.Parts.Length; partIndex++) {

				MeshPart part = this.Parts[partIndex];


				#region Check Vertex Count

				// The count is cast to short for the batch, so a count of 32767 or more is refused
				// and the whole model is released.
				if(part.VertexCount >= 32767) {

					Log.e(Resources.StringTable.vN());

					this.Release();

					return false;

				}

				#endregion


				// A part without vertices, positions or normals gets no batch, so LoadMaterial and
				// RefreshPart later return false for that index.
				if(part.VertexCount > 0 && part.Positions != null && part.Normals != null) {

					ref MeshBuffers entry = ref this.buffers[partIndex];


					#region Texcoord?

					// Texture coordinates are used only when a material is present; this branch
					// and the next create batches of different kinds.
					if(part.BufferIndex >= 0 && part.Material != null && part.TexCoords != null) {

						entry.Buffer = new PrimitiveBatch(this.Host, PrimitiveBatch.BufferKind.axX, (short)part.VertexCount, part.Material);


						for(int vertex = 0; vertex < part.VertexCount; vertex++) {

							// Each step reads nine floats from Positions and Normals and six from
							// TexCoords: step 2 uses position floats 18 to 26 and texture floats
							// 12 to 17. The part's Tint is applied at every step.
							int offset = vertex * 9;

							Microsoft.Xna.Framework.Vector3 first = new Microsoft.Xna.Framework.Vector3(part.Positions[offset + 0], part.Positions[offset + 1], part.Positions[offset + 2]);
							Microsoft.Xna.Framework.Vector3 second = new Microsoft.Xna.Framework.Vector3(part.Positions[offset + 3], part.Positions[offset + 4], part.Positions[offset + 5]);
							Microsoft.Xna.Framework.Vector3 third = new Microsoft.Xna.Framework.Vector3(part.Positions[offset + 6], part.Positions[offset + 7], part.Positions[offset + 8]);

							entry.Buffer.a(vertex, ref first, ref second, ref third);

							first = new Microsoft.Xna.Framework.Vector3(part.Normals[offset + 0], part.Normals[offset + 1], part.Normals[offset + 2]);
							second = new Microsoft.Xna.Framework.Vector3(part.Normals[offset + 3], part.Normals[offset + 4], part.Normals[offset + 5]);
							third = new Microsoft.Xna.Framework.Vector3(part.Normals[offset + 6], part.Normals[offset + 7], part.Normals[offset + 8]);

							entry.Buffer.B(vertex, ref first, ref second, ref third);


							int texOffset = vertex * 6;


							entry.Buffer.A(vertex, new Microsoft.Xna.Framework.Vector2(part.TexCoords[texOffset + 0], part.TexCoords[texOffset + 1]), new Microsoft.Xna.Framework.Vector2(part.TexCoords[texOffset + 2], part.TexCoords[texOffset + 3]), new Microsoft.Xna.Framework.Vector2(part.TexCoords[texOffset + 4], part.TexCoords[texOffset + 5]));


							entry.Buffer.A(vertex, ref part.Colours.Tint);

						}

					}else 

					if(part.BufferIndex >= 0) {

						// The same positions, normals and Tint are copied without UVs; Material
						// may be null here.
						entry.Buffer = new PrimitiveBatch(this.Host, PrimitiveBatch.BufferKind.axw, (short)part.VertexCount, part.Material);


						for(int vertex = 0; vertex < part.VertexCount; vertex++) {

							int offset = vertex * 9;

							Microsoft.Xna.Framework.Vector3 first = new Microsoft.Xna.Framework.Vector3(part.Positions[offset + 0], part.Positions[offset + 1], part.Positions[offset + 2]);
							Microsoft.Xna.Framework.Vector3 second = new Microsoft.Xna.Framework.Vector3(part.Positions[offset + 3], part.Positions[offset + 4], part.Positions[offset + 5]);
							Microsoft.Xna.Framework.Vector3 third = new Microsoft.Xna.Framework.Vector3(part.Positions[offset + 6], part.Positions[offset + 7], part.Positions[offset + 8]);

							entry.Buffer.a(vertex, ref first, ref second, ref third);

							first = new Microsoft.Xna.Framework.Vector3(part.Normals[offset + 0], part.Normals[offset + 1], part.Normals[offset + 2]);
							second = new Microsoft.Xna.Framework.Vector3(part.Normals[offset + 3], part.Normals[offset + 4], part.Normals[offset + 5]);
							third = new Microsoft.Xna.Framework.Vector3(part.Normals[offset + 6], part.Normals[offset + 7], part.Normals[offset + 8]);

							entry.Buffer.B(vertex, ref first, ref second, ref third);


							entry.Buffer.A(vertex, ref part.Colours.Tint);

						}

					}else {

						// With BufferIndex below 0 the part only reaches Log.F, and its entry
						// keeps a null Buffer.
						Log.F((Log.LogEntry)null);

					}

					#endregion

				}

			}

			#endregion

			#endregion


			// The ObjLoader is dropped once the parts are copied; Parts keeps the source arrays.
			this.objLoader = null;


			return true;

			}

        public bool LoadMaterials(string path, bool flag, CardPile.LoadMode mode, bool skipEmpty) {

		bool result = true;


		// Every part is attempted even after a failure; the result is false if any one failed.
		for(int index = 0; index < this.Parts.Length; index++) {

			if(this.LoadMaterial(index, path, flag, mode, skipEmpty) == false) {

				result = false;

			}

		}


		return result;

		}

        public bool LoadMaterial(int index, string path, bool flag, CardPile.LoadMode mode, bool skipEmpty) {

			#region Check Length

			// Parts must be loaded before calling, since its Length is read directly.
			if(index < 0 || index >= this.Parts.Length) {

				Log.e(Resources.StringTable.vn() + this.Parts.Length.ToString() + Resources.StringTable.vO() + index.ToString() + Resources.StringTable.Text78());

			return false;

			}

			#endregion


			#region Check Object

			if(this.buffers == null) {

				Log.e(Resources.StringTable.vo());

			return false;

			}


			if(this.buffers[index].Buffer == null) {

				Log.e(Resources.StringTable.vP() + index.ToString() + Resources.StringTable.Text34());

			return false;

			}

			#endregion


			#region Values

			MeshPart part = this.Parts[index];


			ref MeshBuffers entry = ref this.buffers[index];

			#endregion


			#region Check Texcoord

			// The part's Material must be the same object the batch reports through B(); a
			// mismatch aborts with nothing changed.
			CardPile current = entry.Buffer.B();


			if(part.Material != current) {

				Log.e(Resources.StringTable.vp());

				return false;

			}


			// With skipEmpty, a part that has no material is left as it is and counts as success.
			if(skipEmpty && current == null) {

				return true;

			}

			#endregion


			#region Free Old

			// The old material is detached from the batch first, then e() is called on it and the
			// reference is dropped.
			if(part.Material != null) {

				entry.Buffer.A((CardPile)null);

				part.Material.e();

				part.Material = null;

			}

			#endregion


			#region Set To Null

			// An empty path, as judged by StringUtil.A, therefore just unloads the material and
			// succeeds.
			if(global::App.Toolkit.StringUtil.A(path) == true) {

				return true;

			}

			#endregion


			#region Load

			part.Material = new CardPile(this.Host, null, false);


			// If loading fails, the new pile is dropped and the batch is left with no material,
			// because the old one was already detached.
			if(part.Material.A(path, flag, mode) == false) {

				Log.e(Resources.StringTable.vQ() + path + Resources.StringTable.vq());

				part.Material = null;

				return false;

			}

			#endregion


			#region Finished

			// The material is attached to the batch only after a successful load.
			entry.Buffer.A(part.Material);

			#endregion


			return true;

			}

        public bool A(int index, string path, bool flag, CardPile.LoadMode mode, bool skipEmpty) { return this.LoadMaterial(index, path, flag, mode, skipEmpty); }

        public void RefreshAll() {

		if(this.Parts.Length == 0) {

			return;

		}


		for(int index = 0; index < this.Parts.Length; index++) {

			// Results are ignored, so parts without a batch are skipped silently.
			this.RefreshPart(index);

		}

		}

        public bool RefreshPart(int index) {

		if(this.buffers == null) {

			return false;

		}

		if(this.buffers[index].Buffer == null) {

			return false;

		}


		// Calls D() on the part's batch; false is returned earlier when no batch was built for it.
		this.buffers[index].Buffer.D();

		return true;

		}

        public bool HasParts() {

		if(this.Parts.Length != 0) {

			return true;

		}else {

			return false;

		}

		}

        public void Release() {

			#region De-Allocation

			// Batches get d() first and are dropped. ValidateAll then strips every part's vertex
			// arrays, each material gets e() before Parts itself is cleared, and the bounds
			// callback is removed last.
			if(this.buffers != null) {

				for(int index = 0; index < this.Parts.Length; index++) {

					if(this.buffers[index].Buffer != null) {

						this.buffers[index].Buffer.d();

						this.buffers[index].Buffer = null;

					}

				}


				this.buffers = null;

			}


			this.objLoader = null;


			this.ValidateAll();

			#endregion


			#region De-Allocation2

			if(this.Parts != null) {

				for(int index = 0; index < this.Parts.Length; index++) {

					MeshPart part = this.Parts[index];

					if(part.Material != null) {

						part.Material.e();

						part.Material = null;

					}

				}


				this.Parts = null;

			}


			this.ClearBoundsCallback();

			#endregion

			}
    }
}
