/*
 * Measures and draws text with either a bitmap SpriteFont or a DynamicSpriteFont, whichever
 * LoadFont builds from Options. For bitmap fonts LoadFont also builds a per-character width table
 * and a line height, which MeasureText, GetCharAdvance and LayoutWrapped read; dynamic fonts are
 * measured call by call instead. Drawing sits inside a Begin or BeginFrame … End bracket that sets
 * drawMode, and DrawString picks a screen-space path or, in mode 2, an effect or matrix path from
 * it. User scale, colour and character substitutions are instance state read by the measure and
 * draw methods, and a weakly held handler registered with the device recomputes the cached scales.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Engine;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using SpriteFontPlus;

using App.Toolkit;
using Core;
using Resources;
using Animator = Core.SpriteRenderer;
using DeviceProfile = Core.DeviceProfile;

namespace App.Sessions
{
	// A Text object.
	public class TextBlock
	{
		/// <summary>
		/// Settings LoadFont reads to pick and build a font; Scale and ScaleFactor also feed the
		/// cached draw scales and the line height.
		/// </summary>
		public class TextOptions
		{
			public FontSource Source;
			public string AssetName;
			public string FontStyle;
			public Vector2 Offset;
			public Vector2 Scale;
			public float Spacing;
			public float ScaleFactor;
			public bool AntiAlias;
			public int Size;
			public int Weight;
			public int Outline;
			public IVector2d Padding;
			public float Blur;

			/// <summary>
			/// Only Source, AssetName, Scale and ScaleFactor get non-default values; every other
			/// field starts at its type's zero.
			/// </summary>
			public TextOptions (string id)
			{
				Source = FontSource.Content;
				AssetName = id;
				Scale = new Vector2 (1f, 1f);
				ScaleFactor = 1f;
			}
			public TextOptions (TextOptions original)
			{
				BinaryHelper.A (this, original);
			}
			public void CopyFrom (TextOptions other)
			{
				BinaryHelper.A (this, other);
			}
		}

		public class TextFragment
		{
			public Vector2 Position;
			public HorizontalAlign HorizontalAlign;
			public VerticalAlign VerticalAlign;
			public TextSetting Text;

			public TextFragment ()
			{
			}
			/// <summary>
			/// A null original leaves a default fragment. The text is rebuilt into a new
			/// TextSetting from its value, so the copy never holds the same TextSetting instance as
			/// the original.
			/// </summary>
			public TextFragment (TextFragment original)
			{
				if (original == null) {
					return;
				}
				Position = original.Position;
				HorizontalAlign = original.HorizontalAlign;
				VerticalAlign = original.VerticalAlign;
				if (original.Text != null) {
					Text = new TextSetting (original.Text.Value ());
				}
			}
		}

		/// <summary>
		/// Signature of CustomFontLoader; LoadFont passes Options.AssetName, the device's
		/// GraphicsDevice and Options.AntiAlias as the third argument.
		/// </summary>
		public delegate SpriteFont FontLoader (string fontId, GraphicsDevice graphicsDevice, bool loadProtobufActual);

		public enum FontSource
		{
			Content,
			Procedural,
			Dynamic,
			Custom
		}

		public enum HorizontalAlign
		{
			/// <summary>
			/// None and Left both leave x unchanged in DrawInternal, because its switch only moves
			/// x for Center and Right.
			/// </summary>
			None = -1,
			Left,
			Center,
			Right
		}
		public enum VerticalAlign
		{
			Top,
			Middle,
			Bottom
		}

		/// <summary>
		/// Static, so one loader serves every TextBlock; LoadFont fails for FontSource.Custom while
		/// it is null.
		/// </summary>
		public static FontLoader CustomFontLoader;

		private DeviceProfile device;
		private DisplayScaler displayScaler;
		private Animator renderer;
		private TextEffect effect;
		/// <summary>
		/// Stays (1,1) whenever hasUserScale is false, because every path that clears the flag also
		/// resets it; DrawString and LayoutWrapped therefore multiply by it without checking the
		/// flag.
		/// </summary>
		private Vector2 userScale;
		private bool hasUserScale;
		private ColourRGBA colour;
		private bool hasColour;
		private float lineSpacing;
		/// <summary>
		/// Tallest measured glyph, before Options.Scale.Y and ScaleFactor are applied; lineHeight
		/// is derived from it and only ever grows between resets.
		/// </summary>
		private float maxGlyphHeight;
		private float lineHeight;
		/// <summary>
		/// A negative value turns off the truncation measurement at the end of DrawString.
		/// </summary>
		private int truncateAt;
		private float truncateX;
		/// <summary>
		/// Glyph advance widths indexed by character code from 0 to maxChar; codes below minChar
		/// stay 0. Null while a dynamic font is loaded or before BuildGlyphWidths succeeds.
		/// </summary>
		private float[] glyphWidths;
		private int minChar;
		private int maxChar;
		public SpriteFont Font;
		public DynamicSpriteFont DynamicFont;
		private Color drawColour;
		/// <summary>
		/// Scale used on the non-orthographic draw path; orthoScale is used in drawMode 2. Both are
		/// recomputed by UpdateScales.
		/// </summary>
		private Vector2 screenScale;
		private Vector2 orthoScale;
		private bool begun;
		/// <summary>
		/// Set by Begin to its scissorMode argument, or to 2 by BeginFrame; 2 selects the effect or
		/// matrix draw path and skips the offset in DrawString.
		/// </summary>
		private sbyte drawMode;
		private bool restorePending;
		private bool savedState;
		private bool textureApplied;
		/// <summary>
		/// Next time an exception in DrawString may be logged again, so repeated per-frame failures
		/// log at most once every two seconds.
		/// </summary>
		private DateTime? nextErrorLogTime;
		private DeviceProfile.biq scaleHandler;

		private readonly Vector2 origin = Vector2.Zero;
		public TextOptions Options = new TextOptions (StringTable.Text29 ());
		private Dictionary<char, char> substitutions = new Dictionary<char, char> ();

		public void SetVerbose (bool value)
		{
			verbose = value;
		}

		public float GetHeight ()
		{
			return lineHeight;
		}

		public SpriteFont GetFont (bool quiet = false)
		{
			if (Font == null && !quiet) {
				Log.h (null);
			}
			return Font;
		}

		/// <summary>
		/// Reset runs before the handler is registered, so the first scale callback always finds
		/// initialised fields.
		/// </summary>
		public TextBlock (DeviceProfile a)
		{
			device = a;
			displayScaler = a.P ();
			renderer = a.p ();

			Reset ();

			scaleHandler = MakeScaleHandler (this);
			device.A (scaleHandler);
		}
		/// <summary>
		/// Options is replaced after Reset, so UpdateScales must run again for the cached scales to
		/// pick up the new Options.Scale.
		/// </summary>
		public TextBlock (DeviceProfile a, TextOptions b)
		{
			device = a;
			displayScaler = a.P ();
			renderer = a.p ();

			Reset ();

			Options = b;
			UpdateScales ();

			scaleHandler = MakeScaleHandler (this);
			device.A (scaleHandler);
		}

		/// <summary>
		/// Can run only when nothing else holds the object; the handler registered with the device
		/// refers to it weakly, so that registration alone does not keep it alive.
		/// </summary>
		~TextBlock ()
		{
			Release ();
			device.a (scaleHandler);
		}

		/// <summary>
		/// Returns the instance to its unloaded, unscaled, uncoloured state; the substitution map
		/// and Options are left as they are.
		/// </summary>
		private void Reset ()
		{
			Font = null;
			DynamicFont = null;
			userScale = new Vector2 (1f, 1f);
			hasUserScale = false;
			UpdateScales ();

			colour.a ();
			drawColour = Color.White;
			hasColour = false;
			lineSpacing = 0;
			lineHeight = 0;
			maxGlyphHeight = 0;
			truncateAt = -1;
			truncateX = 0;
			glyphWidths = null;
			effect = null;
		}

		public void ClearSubstitutions (char bpd, char bpe)
		{
			substitutions.Clear ();
		}
		public void AddSubstitution (char a, char b)
		{
			substitutions.Add (a, b);
		}

		/// <summary>
		/// Clears the previous font and effect first, so any failure below leaves nothing loaded
		/// rather than a stale font. Returns true without loading anything when StringUtil.A
		/// accepts the asset name.
		/// </summary>
		public bool LoadFont ()
		{
			Font = null;
			DynamicFont = null;
			effect = null;

			if (StringUtil.A (Options.AssetName)) {
				return true;
			}

			try {
				switch (Options.Source) {
				case FontSource.Content:
					var fontPath = PathUtil.a (Options.AssetName, true);
					Font = device.Q ().Load<SpriteFont> (fontPath);
					break;
				case FontSource.Dynamic:
					DynamicFont = FontFactory.A (Options.Size, Options.AssetName, Options.FontStyle, null, Options.Weight, Options.Outline, Options.Padding.X, Options.Padding.Y, Options.Blur);
					break;
				case FontSource.Procedural:
					Font = FontFactory.A (Options.AssetName, device.GraphicsDevice, Options.AntiAlias);
					break;
				case FontSource.Custom:
					if (CustomFontLoader == null) {
						Log.e (StringTable.ST ());
						return false;
					}
					Font = CustomFontLoader (Options.AssetName, device.GraphicsDevice, Options.AntiAlias);
					break;
				default:
					Log.e (StringTable.St () + Options.Source.ToString ());
					return false;
				}

				// A source branch can finish without throwing and still produce no font; that case
				// also fails here.
				if (Font == null && DynamicFont == null) {
					Log.e (StringTable.SU ());
					return false;
				}

				// A dynamic font leaves the texture null, because only a bitmap font exposes a
				// single texture for the effect.
				Texture2D texture = null;
				if (Font != null) {
					texture = Font.Texture;
				}

				// The effect is built with identity matrices here; BeginFrame later swaps in the
				// renderer's projection, view and world.
				var newEffect = new TextEffect (device.GraphicsDevice);
				newEffect.A (texture);
				newEffect.a (true);
				newEffect.B (true);
				newEffect.LightingEnabled = false;
				newEffect.Projection = Matrix.Identity;
				newEffect.View = Matrix.Identity;
				newEffect.World = Matrix.Identity;
				effect = newEffect;

			} catch (Exception err) {
				Log.A (err, null);

				Font = null;
				DynamicFont = null;
				effect = null;

				return false;
			}

			if (Font != null) {
				Font.Spacing = Options.Spacing;
			}
			if (DynamicFont != null) {
				DynamicFont.Spacing = Options.Spacing;
			}

			// Runs after Spacing is set, because it measures glyph pairs whose width includes the
			// spacing.
			BuildGlyphWidths ();

			// A dynamic font has no width table, so its line height comes straight from
			// Options.Size: with Size 24, Scale.Y 1 and ScaleFactor 2, lineHeight becomes 48.
			if (DynamicFont != null) {
				maxGlyphHeight = 0;
				UpdateLineHeight (Options.Size);
			}

			return true;
		}

		/// <summary>
		/// Loads lazily: it does nothing when either font is already present.
		/// </summary>
		public bool EnsureLoaded ()
		{
			if (Font != null || DynamicFont != null) {
				return true;
			}
			return LoadFont ();
		}

		public void Unload ()
		{
			Font = null;
			DynamicFont = null;
			effect = null;
		}

		private void OnScaleChanged ()
		{
			UpdateScales ();
		}

		/// <summary>
		/// Captures the TextBlock through a WeakReference, so the handler kept by the device does
		/// not keep it alive; once it is collected the callback just does nothing.
		/// </summary>
		private static DeviceProfile.biq MakeScaleHandler (TextBlock owner)
		{
			var weak = new WeakReference<TextBlock> (owner);
			return new DeviceProfile.biq (() => {
				TextBlock target;
				if (weak.TryGetTarget (out target)) {
					target.OnScaleChanged ();
				}
			});
		}

		/// <summary>
		/// Builds the width table for a bitmap font. Every code from minChar to maxChar is first
		/// passed through Substitute, so a code missing from the font gets the width of its
		/// replacement glyph. For example, characters 32 to 126 give an array of 127 entries with
		/// entries 0 to 31 left at 0. Returns false when there is no font or it has no characters.
		/// </summary>
		private bool BuildGlyphWidths ()
		{
			glyphWidths = null;
			minChar = -1;
			maxChar = -1;

			if (DynamicFont != null) {
				return true;
			}

			if (Font == null) {
				Log.h (null);
				return false;
			}

			if (Font != null) {
				foreach (var c in Font.Characters) {
					int i = c;
					if (minChar == -1 || i < minChar) {
						minChar = i;
					}
					if (maxChar == -1 || i > maxChar) {
						maxChar = i;
					}
				}
			}
			if (maxChar < 0) {
				Log.e (StringTable.Su ());
				return false;
			}

			glyphWidths = new float[maxChar + 1];

			// Reset before the loop so a new font's height replaces the old one in
			// UpdateLineHeight instead of being compared against it.
			maxGlyphHeight = 0;
			float tallestGlyph = 0;
			for (int i = minChar; i <= maxChar; i++) {
				char c = Substitute ((char)i);

				float? width = null;
				float glyphHeight = 0;
				width = MeasureGlyph (c, out glyphHeight);
				if (width != null) {
					glyphWidths [i] = width.Value;
					if (glyphHeight > tallestGlyph) {
						tallestGlyph = glyphHeight;
					}
				}

			}

			UpdateLineHeight (tallestGlyph);

			return true;
		}

		/// <summary>
		/// Derives the advance from two measurements. For example, if "a" measures 10 wide and "aa"
		/// measures 24, diff is 24/2 − 10 = 2 and the width is 10 + 2·2 = 14, then multiplied by
		/// Options.Scale.X. The height output is the single glyph's Y; a failed measurement gives 0
		/// for both.
		/// </summary>
		private float MeasureGlyph (char a, out float glyphHeight)
		{
			var str = a.ToString () ?? StringTable.Text29 ();
			var result = MeasureString (str);
			if (result == null) {
				glyphHeight = 0;
				return 0;
			}

			glyphHeight = result.Value.Y;

			// Compare the size of the glyph versus the size of a style-matching glyph containing itself twice.
			// The difference between the two should be the size of the space before and after it.
			var doubleStr = a.ToString () + a.ToString ();
			var doubleResult = MeasureString (doubleStr);
			if (doubleResult == null) {
				glyphHeight = 0;
				return 0;
			}
			var diff = doubleResult.Value.X / 2 - result.Value.X;

			float width = result.Value.X + diff * 2f;

			return width * Options.Scale.X;
		}

		/// <summary>
		/// Returns 0 with no font or for text StringUtil.A accepts; otherwise the measured width
		/// times Options.Scale.X, with no user scale.
		/// </summary>
		private float MeasureWidth (string text)
		{
			if ((Font == null && DynamicFont == null) || StringUtil.A (text)) {
				return 0;
			}

			var size = MeasureString (text);
			if (size == null) {
				return 0;
			}

			return size.Value.X * Options.Scale.X;
		}

		/// <summary>
		/// Prefers the dynamic font when both are set. Any exception from the font yields null
		/// rather than propagating.
		/// </summary>
		public Vector2? MeasureString (string text)
		{
			try {
				if (DynamicFont != null) {
					return DynamicFont.MeasureString (text);
				}
				if (Font != null) {
					return Font.MeasureString (text);
				} else {
					Log.h (null);
					return null;
				}
			} catch (Exception err) {
				Log.A (err, null);
				return null;
			}
		}

		/// <summary>
		/// Draws directly into the given SpriteBatch with no Begin/End bracket and none of the
		/// instance's offset, colour or scale state.
		/// </summary>
		public bool TryDraw (SpriteBatch theSpriteBatch, string text, Vector2 position, Color colour, Vector2 scale)
		{
			try {
				if (DynamicFont != null) {
					DynamicFont.DrawString (theSpriteBatch, text, position, colour, scale, 0);
					return true;
				}
				if (Font != null) {
					theSpriteBatch.DrawString (Font, text, position, colour, 0, Vector2.Zero, scale, SpriteEffects.None, 0);

					return true;
				}
				Log.h (null);
				return false;
			} catch (Exception err) {
				// errorCount is static, so its limit of 20 logged failures is shared by every
				// TextBlock for the life of the process.
				if (errorCount < 20) {
					Log.A (err, null);
					errorCount++;

					if (errorCount >= 20) {
						Log.e (StringTable.SV ());
					}
				}
				return false;
			}
		}

		/// <summary>
		/// Only raises the height. For example, with maxGlyphHeight 20, Scale.Y 1.5 and ScaleFactor
		/// 2, a call with 30 sets lineHeight to 90, while a later call with 25 leaves it unchanged.
		/// </summary>
		private void UpdateLineHeight (float h)
		{
			if (h <= maxGlyphHeight) {
				return;
			}
			maxGlyphHeight = h;
			lineHeight = maxGlyphHeight * Options.Scale.Y * Options.ScaleFactor;
		}

		/// <summary>
		/// A dynamic font is measured on each call. With a table, a code past its end or with a
		/// zero width falls back to its substituted character's width, and 0 when that is also out
		/// of range.
		/// </summary>
		public float GetCharAdvance (char a)
		{
			if (DynamicFont != null) {
				float glyphHeight;
				return MeasureGlyph (a, out glyphHeight);
			}

			if (glyphWidths == null) {
				Log.h (null);
				return 0;
			}
			if (a >= glyphWidths.Length) {
				char replacedChar = Substitute (a);
				if (replacedChar >= glyphWidths.Length) {
					return 0;
				}
				return glyphWidths [replacedChar];
			} else {
				if (glyphWidths [a] > 0) {
					return glyphWidths [a];
				} else {
					return glyphWidths [Substitute (a)];
				}
			}
		}

		public void ResetScale ()
		{
			hasUserScale = false;
			userScale = new Vector2 (1f, 1f);
			UpdateScales ();
		}
		/// <summary>
		/// A (1,1) scale counts as no user scale. A zero on either axis discards the request:
		/// SetScale(2, 0) leaves userScale (1,1) and hasUserScale false.
		/// </summary>
		public void SetScale (float x, float y)
		{
			userScale.X = x;
			userScale.Y = y;
			if (x != 1.0f || y != 1.0f) {
				hasUserScale = true;
			} else {
				hasUserScale = false;
			}

			if (x == 0 || y == 0) {
				hasUserScale = false;
				userScale = new Vector2 (1f);
				UpdateScales ();
				return;
			}

			UpdateScales ();
		}
		public void SetScale (in Vector2 scale)
		{
			SetScale (scale.X, scale.Y);
		}

		/// <summary>
		/// Multiplies by the display scaler's correction values first; with CorrectionX 2,
		/// SetDpiScale(1.5, 1) asks SetScale for 3 on X.
		/// </summary>
		public void SetDpiScale (float x, float y)
		{
			SetScale (x * displayScaler.CorrectionX, y * displayScaler.CorrectionY);
		}
		public void SetDpiScale (in Vector2 scale)
		{
			SetDpiScale (scale.X, scale.Y);
		}

		public void SetColour (Vector2? scale)
		{
			if (scale == null) {
				hasUserScale = false;
				userScale = new Vector2 (1f, 1f);
				UpdateScales ();
			} else {
				SetDpiScale (scale.Value.X, scale.Value.Y);
			}
		}

		/// <summary>
		/// Must run after any change to userScale, Options.Scale or the renderer's factor. Without
		/// a user scale orthoScale uses device.NO.Scale; with one it uses userScale instead.
		/// </summary>
		private void UpdateScales ()
		{
			if (hasUserScale) {
				screenScale = userScale * Options.Scale * renderer.Lz;
				orthoScale = userScale * Options.Scale;
			} else {
				screenScale = Options.Scale * renderer.Lz;
				orthoScale = Options.Scale * device.NO.Scale;
			}
		}

		/// <summary>
		/// Reports (1,1) rather than the stored value when no user scale is active; since userScale
		/// is (1,1) in that state, the result is the same.
		/// </summary>
		public Vector2 GetScale ()
		{
			if (!hasUserScale) {
				return new Vector2 (1, 1);
			}
			return new Vector2 (userScale.X, userScale.Y);
		}

		public void GetScale (out float x, out float y)
		{
			if (hasUserScale) {
				x = userScale.X;
				y = userScale.Y;
			} else {
				x = 1;
				y = 1;
			}
		}

		public float GetScaleX ()
		{
			if (!hasUserScale) {
				return 1;
			}
			return userScale.X;
		}
		public float GetScaleY ()
		{
			if (!hasUserScale) {
				return 1;
			}
			return userScale.Y;
		}
		/// <summary>
		/// Every colour setter also rebuilds drawColour from the stored components, so DrawString
		/// never converts colours itself; a null argument goes back to unset white.
		/// </summary>
		public void SetColour (ColourRGBA? col)
		{
			if (col == null) {
				colour.a ();
				drawColour = Color.White;
				hasColour = false;
			} else {
				var value = col.Value;
				colour.A (in value);
				drawColour = new Color (colour.R, colour.G, colour.bya, colour.byb);
				hasColour = true;
			}
		}
		public void SetColour (in ColourRGBA col)
		{
			colour.A (in col);
			drawColour = new Color (colour.R, colour.G, colour.bya, colour.byb);
			hasColour = true;
		}

		public void SetColour (ColourRGB? col)
		{
			if (col == null) {
				colour.a ();
				drawColour = Color.White;
				hasColour = false;
			} else {
				var value = col.Value;
				colour.A (in value);
				drawColour = new Color (colour.R, colour.G, colour.bya, colour.byb);
				hasColour = true;
			}
		}

		public void SetColour (float r, float g, float b, float a)
		{
			colour.A (r, g, b, a);
			drawColour = new Color (colour.R, colour.G, colour.bya, colour.byb);
			hasColour = true;
		}
		public void SetColour (ColourRGB rgb, float a = 1)
		{
			colour.A (rgb, a);
			drawColour = new Color (colour.R, colour.G, colour.bya, colour.byb);
			hasColour = true;
		}

		/// <summary>
		/// Returns a new value rather than the stored one, and opaque white when no colour has been
		/// set.
		/// </summary>
		public ColourRGBA GetColour ()
		{
			if (!hasColour) {
				return new ColourRGBA (1, 1, 1, 1);
			}
			return new ColourRGBA (in colour);
		}

		/// <summary>
		/// Sums table widths of substituted characters, with no kerning; codes past the table add
		/// nothing. For example, widths 12 and 5 give 17 for a two-letter string, and 34 when t is
		/// true and userScale.X is 2. The dynamic path measures the whole string instead.
		/// </summary>
		public float MeasureText (string e, bool t)
		{
			if (string.IsNullOrEmpty (e)) {
				return 0;
			}
			if (DynamicFont != null) {
				var size = MeasureWidth (e);
				if (t && hasUserScale) {
					size *= userScale.X;
				}
				return size;
			}

			if (glyphWidths == null || glyphWidths.Length == 0) {
				return 0;
			}

			float totalSize = 0;
			for (int i = 0, n = e.Length; i < n; i++) {
				char ch = Substitute (e [i]);
				if (ch < glyphWidths.Length) {
					totalSize += glyphWidths [ch];
				}
			}


			if (t && hasUserScale) {
				totalSize *= userScale.X;
			}

			return totalSize;
		}

		/// <summary>
		/// With fontSystemHeight the ScaleFactor that UpdateLineHeight multiplied in is divided
		/// back out. For example, lineHeight 60 and ScaleFactor 2 give 30; when ignoreUserScale is
		/// true and userScale.Y is 0.5, the result is 15.
		/// </summary>
		public float GetScaledHeight (bool ignoreUserScale, bool fontSystemHeight)
		{
			if (fontSystemHeight) {
				if (ignoreUserScale && hasUserScale) {
					return (lineHeight * userScale.Y) / Options.ScaleFactor;
				} else {
					return lineHeight / Options.ScaleFactor;
				}
			} else {
				if (ignoreUserScale && hasUserScale) {
					return (lineHeight * userScale.Y);
				} else {
					return lineHeight;
				}
			}
		}
		/// <summary>
		/// Built from maxGlyphHeight, not from any width, with the same ScaleFactor and userScale.Y
		/// rules as GetScaledHeight.
		/// </summary>
		public float GetScaledWidth (bool ignoreUserScale, bool fontSystemHeight)
		{
			if (ignoreUserScale && hasUserScale) {
				if (fontSystemHeight) {
					return (maxGlyphHeight * userScale.Y) / Options.ScaleFactor;
				} else {
					return (maxGlyphHeight * userScale.Y);
				}
			}

			if (fontSystemHeight) {
				return maxGlyphHeight / Options.ScaleFactor;
			}
			return maxGlyphHeight;
		}

		public void DrawAligned (int x, int y, HorizontalAlign alignH, VerticalAlign alignV, TextSetting text, bool shadow)
		{
			DrawInternal (x, y, alignH, alignV, text, 0f, shadow);
		}

		public void DrawAligned (float x, float y, HorizontalAlign alignH, VerticalAlign alignV, TextSetting text, bool shadow)
		{
			DrawInternal (x, y, alignH, alignV, text, 0f, shadow);
		}
		public void DrawAligned (float x, float y, TextSetting text, bool shadow)
		{
			DrawInternal (x, y, HorizontalAlign.Center, VerticalAlign.Middle, text, 0f, shadow);
		}
		/// <summary>
		/// Short forwarding members; each calls the named method with the same arguments.
		/// </summary>
		public void a (sbyte scissorMode) => Begin (scissorMode);
		public void SetSize (float x, float y) => SetScale (x, y);
		public float GetCharWidth (char c) => GetCharAdvance (c);
		public void A (float x, float y) => SetScale (x, y);
		public void A (float r, float g, float b, float a) => SetColour (r, g, b, a);
		public void A (float x, float y, TextSetting text, bool shadow) => DrawAligned (x, y, text, shadow);
		public void h () => End ();
		public string C (string text) => ApplySubstitutions (text);
		/// <summary>
		/// The fragment's stored position is an offset added to x and y; a null fragment draws
		/// nothing.
		/// </summary>
		public void DrawFragment (float x, float y, TextFragment text, bool shadow)
		{
			if (text == null) {
				return;
			}
			DrawInternal (x + text.Position.X, y + text.Position.Y, text.HorizontalAlign, text.VerticalAlign, text.Text, 0f, shadow);
		}

		public void DrawAligned (float x, float y, HorizontalAlign alignH, VerticalAlign alignV, TextSetting text, float rot, bool shadow)
		{
			DrawInternal (x, y, alignH, alignV, text, rot, shadow);
		}

		// Returns true if the text has characters that have a substitution.
		public bool HasSubstitutions (string text)
		{
			if (DynamicFont != null) {
				return false;
			}
			if (text == null) {
				return false;
			}
			var len = text.Length;
			if (len == 0) {
				return false;
			}
			for (int i = 0; i < len; i++) {
				if (substitutions.ContainsKey (text [i])) {
					return true;
				}
			}
			return false;
		}

		// Returns true if the text has characters that are neither in the display font nor substituted.
		public bool NeedsSubstitution (string text)
		{
			if (DynamicFont != null) {
				return false;
			}
			if (Font == null) {
				return false;
			}
			if (text == null) {
				return false;
			}
			foreach (var c in text) {
				if (!IsWhitespace (c) && !Font.Characters.Contains (c) && !substitutions.ContainsKey (c)) {
					return true;
				}
			}

			return false;
		}

		// Returns the string with substitutions applied, or the original string when no bitmap font is in use.
		public string ApplySubstitutions (string text)
		{
			if (DynamicFont != null) {
				return text;
			}
			if (Font == null) {
				return text;
			}
			var str = StringTable.Text29 ();
			for (var i = 0; i < text.Length; i++) {
				var c = text [i];
				if (IsWhitespace (c) || (Font != null && Font.Characters.Contains (c))) {
					str += c.ToString ();
				} else if (substitutions.ContainsKey (c)) {
					str += substitutions [c].ToString ();
				} else {
					str += StringTable.Text20 ();
				}
			}
			return str;
		}

		/// <summary>
		/// Keeps whitespace and glyphs the font has, maps through the substitution table otherwise,
		/// and falls back to '?' for anything else.
		/// </summary>
		public char Substitute (char a)
		{
			if (DynamicFont != null) {
				return a;
			}
			if (Font == null) {
				return a;
			}
			if (IsWhitespace (a) || (Font != null && Font.Characters.Contains (a))) {
				return a;
			}
			if (substitutions.ContainsKey (a)) {
				return substitutions [a];
			}
			return '?';
		}

		private static bool IsWhitespace (char a)
		{
			switch (a) {
			case '\r':
			case '\n':
			case '\t':
			case ' ':
				return true;
			default:
				return false;
			}
		}

		/// <summary>
		/// The measured width is cached on the TextSetting without user scale, so alignment below
		/// scales it each time. For example, a cached width 100 with userScale.X 2 and Center moves
		/// x left by 100. Middle and Bottom shift y by half or all of the scaled line height.
		/// </summary>
		private void DrawInternal (float x, float y, HorizontalAlign alignH, VerticalAlign alignV, TextSetting text, float rot, bool shadow)
		{
			if (Font == null && DynamicFont == null) {
				return;
			}
			if (TextSettingExtensions.IsBlank (text)) {
				return;
			}

			if (text.CachedWidth == null) {
				text.CachedWidth = MeasureText (text.GetDisplayText (), false);
			}

			switch (alignH) {
			case HorizontalAlign.Center: {
					float textAlignAmount = text.CachedWidth.Value;
					if (hasUserScale) {
						textAlignAmount *= userScale.X;
					}

					x -= textAlignAmount / 2;
				}
				break;
			case HorizontalAlign.Right: {
					float textAlignAmount = text.CachedWidth.Value;
					if (hasUserScale) {
						textAlignAmount *= userScale.X;
					}

					x = x - textAlignAmount;
				}
				break;
			}

			switch (alignV) {
			case VerticalAlign.Middle:
				y -= GetScaledHeight (true, false) / 2;
				break;
			case VerticalAlign.Bottom:
				y -= GetScaledHeight (true, false);
				break;
			}

			// Applied after alignment; in other modes DrawString applies the offset itself, so it
			// is applied exactly once on either path.
			if (drawMode == 2) {
				// Note: This needs to be done after alignment, or it gets confused.
				if (hasUserScale) {
					x += (Options.Offset.X * userScale.X);
					y += (Options.Offset.Y * userScale.Y);
				} else {
					x += Options.Offset.X;
					y += Options.Offset.Y;
				}
			}

			// Shadow text is drawn in its own mode-1 bracket; End runs only if TryBegin2 opened
			// that bracket, so a caller's existing bracket is left open.
			if (shadow) {
				bool displayMatrixChanged;
				TryBegin2 (1, out displayMatrixChanged);
				DrawString (x, y, text.GetDisplayText (), false);
				if (displayMatrixChanged) {
					End ();
				}
			} else {
				DrawString (x, y, text.GetDisplayText (), false);
			}
		}

		public void Begin (sbyte scissorMode)
		{
			Begin (DeviceProfile.ScreenRotation.aUU, scissorMode);
		}
		public void Begin2 (sbyte scissorMode)
		{
			Begin (device.aK (), scissorMode);
		}
		/// <summary>
		/// scissorMode 2 goes to BeginFrame instead of this setup. Otherwise the values returned by
		/// renderer.Q and renderer.G are stored so End can decide what to restore.
		/// </summary>
		public void Begin (DeviceProfile.ScreenRotation cameraIndex, sbyte scissorMode)
		{
			if (scissorMode == 2) {
				Log.e (StringTable.Sv ());
				BeginFrame ();
				return;
			}

			savedState = renderer.Q ();
			restorePending = renderer.G (true);
			renderer.b (true);
			renderer.k ();
			renderer.d (true);

			begun = true;
			drawMode = scissorMode;
		}

		/// <summary>
		/// Points the effect at the renderer's matrices; the world is rotated by π about X, which
		/// negates Y and Z, so text drawn downward in screen Y comes out upright. restorePending is
		/// cleared because this path does not call renderer.G.
		/// </summary>
		public void BeginFrame ()
		{
			savedState = renderer.Q ();
			if (effect != null) {
				effect.Projection = renderer.ad ();
				effect.View = renderer.ae ();
				effect.World = Matrix.Multiply (Matrix.CreateRotationX (MathHelper.Pi), renderer.aG ());
			}
			if (DynamicFont != null) {
				if (DynamicFont.Textures != null) {
					renderer.A (DynamicFont.Textures.FirstOrDefault ());
				}
				textureApplied = renderer.v ();
			}
			renderer.d (true);

			restorePending = false;
			begun = true;
			drawMode = 2;
		}

		/// <summary>
		/// Only valid inside a BeginFrame bracket with an effect; reapplies the same flipped world
		/// after the renderer's world has changed.
		/// </summary>
		public void UpdateEffectWorld ()
		{
			if (begun == false || drawMode != 2) {
				Log.h (null);
				return;
			}
			if (effect == null) {
				Log.g (null);
				return;
			}
			effect.World = Matrix.Multiply (Matrix.CreateRotationX (MathHelper.Pi), renderer.aG ());
		}

		/// <summary>
		/// Undoes the bracket according to drawMode, then the saved flags; calling it with no
		/// bracket open just returns.
		/// </summary>
		public void End ()
		{
			if (begun == false) {
				Log.h (null);
				return;
			}

			renderer.P ();
			if (drawMode != 2) {
				renderer.b (false);
			} else {
				if (DynamicFont != null) {
					if (textureApplied) {
						renderer.U ();
					}
					renderer.d ();
				}
			}
			if (restorePending) {
				renderer.ak ();
			}
			if (savedState) {
				savedState = false;
				renderer.d (false);
			}

			begun = false;
		}
		private bool IsBegun ()
		{
			return begun;
		}

		/// <summary>
		/// Modes split into 0 and non-zero: an open bracket in the other group is ended and the
		/// call retries, which then opens a new one. Returns true when a bracket was already open.
		/// lastTransferredState is true only when this call opened it, meaning the caller must call
		/// End.
		/// </summary>
		public bool TryBegin (sbyte expectedIndex, out bool lastTransferredState)
		{
			if (IsBegun ()) {
				if (((drawMode != 0) && (expectedIndex == 0)) || ((drawMode == 0) && (expectedIndex != 0))) {
					Log.e (StringTable.SW ());
					End ();
					return TryBegin (expectedIndex, out lastTransferredState);
				}

				lastTransferredState = false;
				return true;
			} else {
				Begin (expectedIndex);

				lastTransferredState = true;
				return false;
			}
		}
		/// <summary>
		/// Same as TryBegin except that a new bracket is opened through Begin2.
		/// </summary>
		public bool TryBegin2 (sbyte expectedIndex, out bool lastTransferredState)
		{
			if (IsBegun ()) {
				if (((drawMode != 0) && (expectedIndex == 0)) || ((drawMode == 0) && (expectedIndex != 0))) {
					Log.e (StringTable.SW ());
					End ();
					return TryBegin2 (expectedIndex, out lastTransferredState);
				}

				lastTransferredState = false;
				return true;
			} else {
				Begin2 (expectedIndex);

				lastTransferredState = true;
				return false;
			}
		}

		public bool TryEnd ()
		{
			if (IsBegun ()) {
				End ();
				return true;
			} else {
				return false;
			}
		}

		/// <summary>
		/// Returns truncateX from the previous DrawString, so the limit set now only affects the
		/// value reported after the next draw.
		/// </summary>
		public float SetTruncateAt (int maxLength)
		{
			truncateAt = maxLength;
			return truncateX;
		}

		// Horizontal orientation
		// drawn based on the top left of the string
		private void DrawString (float x, float y, string text, bool dummyRun = false)
		{
			if ((Font == null || effect == null) && DynamicFont == null) {
				return;
			}

			if (string.IsNullOrEmpty (text)) {
				return;
			}

			if (HasSubstitutions (text)) {
				text = ApplySubstitutions (text);
			}

			// Outside mode 2 the offset, scaled by userScale, is added and the result multiplied
			// by the renderer's Lz factor; mode 2 keeps the coordinates as given.
			float xx;
			if (drawMode == 2) {
				xx = x;
			} else {
				xx = (x + Options.Offset.X * userScale.X) * renderer.Lz.X;
			}
			float yy;
			if (drawMode == 2) {
				yy = y;
			} else {
				yy = (y + Options.Offset.Y * userScale.Y) * renderer.Lz.Y;
			}
			try {
				if (drawMode == 2) {
					if (DynamicFont != null) {
						// Draw text using the 2D shader.
						var currentWorldMatrix = renderer.af ();
						// Y is negated to match the flipped world set in BeginFrame. Position and
						// orthoScale go into the world matrix, so the string itself is drawn at
						// the origin with unit scale, and the original world matrix is put back
						// afterwards.
						var posMatrix = Matrix.CreateTranslation (xx, -yy, 0f);

						var matrix = Matrix.Multiply (Matrix.CreateScale (orthoScale.X, -orthoScale.Y, 1f), currentWorldMatrix);
						matrix = Matrix.Multiply (matrix, posMatrix);
						renderer.B (ref matrix);
						renderer.E ();
						foreach (var pass in renderer.kU.CurrentTechnique.Passes) {
							pass.Apply ();
							DynamicFont.DrawString (device.No.A (), text, Vector2.Zero, drawColour, Vector2.One, 0f);
						}
						renderer.A (currentWorldMatrix);
					} else if (Font != null && effect != null) {
						// Draw text using the 3D shader.
						effect.F ();
						foreach (var pass in effect.CurrentTechnique.Passes) {
							pass.Apply ();
							device.No.A ().DrawString (Font, text, new Vector2 (xx, yy), drawColour, 0f, origin, orthoScale, SpriteEffects.None, 0f);
						}
					}
				} else {
					// Not orthogonal: draw the overlay with the default shader.
					if (Font != null) {
						device.No.A ().DrawString (Font, text, new Vector2 (xx, yy), drawColour, 0f, origin, screenScale, SpriteEffects.None, 0f);
					} else if (DynamicFont != null) {
						DynamicFont.DrawString (device.No.A (), text, new Vector2 (xx, yy), drawColour, screenScale, 0f);
					}
				}
			} catch (Exception theError) {
				if (nextErrorLogTime == null || nextErrorLogTime.Value < DateTime.Now) {
					Log.A (theError, null);
					nextErrorLogTime = DateTime.Now.AddSeconds (2);
				}

				return;
			}

			// Records where the first truncateAt characters end: xx plus their measured width
			// times screenScale.X, divided by Lz.X to undo the multiplication above. With xx 200,
			// width 50, screenScale.X 2 and Lz.X 2, truncateX is 150.
			if (truncateAt >= 0) {
				Vector2? n;
				if (truncateAt >= text.Length) {
					n = MeasureString (text);
				} else {
					n = MeasureString (text.Substring (0, truncateAt));
				}
				Vector2 draw;
				if (n != null) {
					draw = n.Value;
				} else {
					draw = new Vector2 (xx, 0);
				}

				truncateX = xx + origin.X + draw.X * screenScale.X;

				truncateX /= renderer.Lz.X;
			}
		}

		/// <summary>
		/// Lays out and optionally draws, discarding the size and line counts LayoutWrapped
		/// reports.
		/// </summary>
		public void DrawWrapped (float xx, float yy, float w, float h, HorizontalAlign alignH, VerticalAlign alignV, TextSetting text, bool draw, int maxLines)
		{
			float usedWidth, usedHeight;
			int drawnLines;
			bool concluded;

			LayoutWrapped (xx, yy, w, h, alignH, alignV, text, draw, maxLines, null, out usedWidth, out usedHeight, out drawnLines, out concluded);
		}

		/// <summary>
		/// Walks the text one character at a time, accumulating width until a newline, the end, or
		/// the next glyph would reach w, then emits the line from lastSplit. Lines are placed at y
		/// starting half a line below yy and stop once y passes yy + h − lineHeight/2. concluded is
		/// true only when the whole text was consumed; usedHeight is the distance moved from the
		/// first line.
		/// </summary>
		public void LayoutWrapped (float xx, float yy, float w, float h, HorizontalAlign alignH, VerticalAlign alignV, TextSetting text, bool draw, int maxLines, List<TextFragment> bbmem, out float usedWidth, out float usedHeight, out int drawnLines, out bool concluded)
		{
			usedWidth = 0;
			usedHeight = 0;
			drawnLines = 0;
			concluded = false;

			if ((Font == null && DynamicFont == null) || TextSettingExtensions.IsBlank (text)) {
				concluded = true;
				return;
			}
			// A bitmap font with no width table is rebuilt here; if that fails the method returns
			// with concluded still false.
			if (Font != null && glyphWidths == null) {
				if (!BuildGlyphWidths ()) {
					return;
				}
			}

			int i, lastSplit;
			float x = 0;
			float y;
			float maxWidth = 0;

			int lastSplitModifier = -1;

			lastSplit = 0;
			y = yy + GetScaledHeight (true, true) / 2;
			float lineHeight = GetScaledHeight (true, true);

			int lineCount = 0;
			string direct = text.GetDisplayText ();
			int end = direct.Length;

			// Empty text or a lone space or tab counts as one empty line of full height.
			if (end == 0 || (end == 1 && IsSpaceOrTab (direct [0]))) {
				drawnLines = 1;
				usedWidth = 0;
				usedHeight = lineHeight;
				concluded = true;
				if (bbmem != null) {
					bbmem.Add (new TextFragment () {
						Position = new Vector2 (xx, y),
						HorizontalAlign = alignH,
						VerticalAlign = alignV,
						Text = null
					});
				}
				return;
			}
			for (i = 0; i < end + 1; i++) {
				// At the end, treat the end of the text as a space so the word drawing code finishes the last line.
				char thisChar = ' ';
				if (i < end) {
					thisChar = direct [i];
					// Substitutions are applied straight from the map here, not through
					// Substitute, so an unmapped character missing from the font is not turned
					// into '?'.
					if (substitutions.ContainsKey (thisChar)) {
						thisChar = substitutions [thisChar];
					}
				}

				// For a bitmap font only codes in the table's range are laid out; others are
				// skipped and, except for '\r', reported.
				if (i == end || (thisChar == '\n') || DynamicFont != null || (thisChar >= minChar && thisChar <= maxChar)) {

					char nextChar = ' ';
					if (i < end - 1) {
						nextChar = direct [i + 1];

						if (substitutions.ContainsKey (nextChar)) {
							nextChar = substitutions [nextChar];
						}
					}

					// Don't step x width if end, otherwise it is a character width
					float charWidth = 0;
					float nextCharWidth = 0;

					float thisGlyphWidth = 0;
					float glyphHeight;
					if (Font != null && thisChar < glyphWidths.Length) {
						thisGlyphWidth = glyphWidths [thisChar];
					} else if (DynamicFont != null) {
						thisGlyphWidth = MeasureGlyph (thisChar, out glyphHeight);
					}

					if (i < end) {
						if ((thisChar != '\n') && !IsSpaceOrTab (thisChar)) {
							charWidth = thisGlyphWidth * userScale.X;
						}
					}
					if (i < end - 1) {
						if ((nextChar != '\n') && !IsSpaceOrTab (nextChar)) {
							float nextGlyphWidth = 0;
							if (Font != null && nextChar < glyphWidths.Length) {
								nextGlyphWidth = glyphWidths [nextChar];
							} else if (DynamicFont != null) {
								nextGlyphWidth = MeasureGlyph (nextChar, out glyphHeight);
							}

							nextCharWidth = nextGlyphWidth * userScale.X;
						}
					}


					// Looking one glyph ahead breaks before the next character would overflow, so
					// the break lands between the two.
					if ((i == end) || ((i < end) && (thisChar == '\n')) || (x + charWidth + nextCharWidth >= w)) {
						int fallback;
						byte all = 0;
						bool concludeDraw = false;
						if (i == end) {
							concludeDraw = true;
						}

						if (!concludeDraw && thisChar != '\n') {
							// Try and wrap back to the last word unless the previous char was a line break.
							if ((i > 0) && (direct [i - 1] != '\n')) {
								// loop backwards while there is no break
								fallback = i;
								// Scans back to the last space or tab. A break is used only if it
								// lies after the previous split, which stops the same word from
								// being wrapped back to twice.
								for (; (fallback > 0) && !(IsSpaceOrTab (direct [fallback])); fallback--) ;
								if ((fallback > 0) && (fallback < i) && fallback > lastSplitModifier) {
									i = fallback + 1;
									if (i >= end) {
										concludeDraw = true;
									}

									lastSplitModifier = fallback;
									all = 1;
								} else {
									lastSplitModifier = i;
								}
							} else {
								lastSplitModifier = i;
							}
						} else {
							lastSplitModifier = i;
						}
						// Lines before maxLines are skipped without moving down, so the box shows
						// the text from that line on; with maxLines 0 every line is emitted.
						if ((lineCount >= maxLines) && (lastSplit < i)) {
							string arraysize = direct.Substring (lastSplit);
							int counter;

							// all removes the break space from the line. For example, for "hello
							// world" breaking at i=8 with lastSplit 0, fallback is 5, i becomes 6
							// and the length is 6 − 1 − 0 = 5, giving "hello".
							int loopend = i - all - lastSplit;
							if (loopend > 0 && loopend < end) {
								counter = loopend;
							} else {
								counter = arraysize.Length;
							}


							// Caps a single emitted line at 255 characters.
							if (counter >= 256) {
								Log.e (StringTable.Sw ());
								counter = 255;
							}

							string array;
							// A line that starts at a newline skips it and takes one character
							// fewer.
							if (arraysize [0] == '\n') {
								counter--;
								array = arraysize.Substring (1, counter);
							} else {
								array = arraysize.Substring (0, counter);
							}

							if (draw || bbmem != null) {
								if (array.Length > 0 && !array.Equals (StringTable.LW ())) {
									// Left-aligned lines drop one leading space, which a word wrap
									// leaves at the start of the next line.
									if ((alignH == HorizontalAlign.Left) && (array [0] == ' ')) {
										if (draw) {
											DrawAligned (xx, y, alignH, alignV, new TextSetting (array.Substring (1)), false);
										}
										if (bbmem != null) {
											bbmem.Add (new TextFragment () {
												Position = new Vector2 (xx, y),
												HorizontalAlign = alignH,
												VerticalAlign = alignV,
												Text = new TextSetting (array.Substring (1))
											});
										}
									} else {
										if (draw) {
											DrawAligned (xx, y, alignH, alignV, new TextSetting (array), false);
										}
										if (bbmem != null) {
											bbmem.Add (new TextFragment () {
												Position = new Vector2 (xx, y),
												HorizontalAlign = alignH,
												VerticalAlign = alignV,
												Text = new TextSetting (array)
											});
										}
									}
								}
							}

							drawnLines++;

							if (lineSpacing != 0) {
								y += lineSpacing;
							} else {
								y += lineHeight;
							}
						} else if ((lineCount >= maxLines) && (i == 0)) {
							drawnLines++;
							if (lineSpacing != 0) {
								y += lineSpacing;
							} else {
								y += lineHeight;
							}
							if (bbmem != null) {
								bbmem.Add (new TextFragment () {
									Position = new Vector2 (xx, y),
									HorizontalAlign = alignH,
									VerticalAlign = alignV,
									Text = null
								});
							}
						}

						float buffer = yy + h - lineHeight / 2;
						// Running out of room leaves concluded false so callers can tell the text
						// was cut off.
						if ((y > buffer) || concludeDraw) {
							if (concludeDraw == false) {
								concluded = false;
							} else {
								concluded = true;
							}

							usedWidth = maxWidth;
							usedHeight = y - (yy + lineHeight / 2);
							return;
						} else {
							lineCount++;
							// After a word wrap, i is stepped back so the loop's increment resumes
							// at the character after the break space, and lastSplit marks that
							// space.
							if (all != 0) {
								i--;
							}


							// Reset the width per-line
							lastSplit = i;

							x = 0;
						}
					} else {
						// normal adding on to the end
						x += thisGlyphWidth * userScale.X;

						if (x > maxWidth) {
							maxWidth = x;
						}
					}
				} else {
					if ((i != end) && (thisChar != '\r')) {
						Log.e (StringTable.SX () + ((int)thisChar).ToString (StringTable.Sx ()) + StringTable.Text92 () + thisChar.ToString () + StringTable.Text32 ());
					}
				}
			}

			Log.I (null);
		}

		private bool IsSpaceOrTab (char a)
		{
			if (a == ' ' || a == '\t') {
				return true;
			}

			return false;
		}

		/// <summary>
		/// Drops the fonts and effect, then restores the default scale and colour state.
		/// </summary>
		private void Release ()
		{
			Unload ();
			Reset ();
		}
		private static bool verbose = false;
		public static int errorCount = 0;

	}
}
