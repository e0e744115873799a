/*
 * Runs the editing side of a text box. BeginEdit loads State.Text from TextValues[0], puts the
 * cursor at its end and sets IsEditing. Pointer, slide and key input then flow through HandleKey
 * and HandleCursorKey into ApplyText, which validates, trims and stores the text and moves the
 * cursor. CommitEdit trims once more, writes the result to the first bound holder it finds and
 * resets the edit state. When Host.vy is set or the device is in the phone family, a click opens
 * an on-screen prompt that fills VZ, and OnPromptClosed commits with reason 2 before applying VZ.
 * All of these share the TextBoxEditState held in State.
 */
using App.Screens2;
using App.Sessions;
using Core;
using Microsoft.Xna.Framework;
using Resources;
using System;
using System.Collections.Generic;

namespace App.Toolkit
{
	/// <summary>
	/// An editable text box.
	/// </summary>
	public partial class Widget
	{
		#region -------------------- Functions --------------------

		#region ---- Other Functions ----

		/// <summary>
		/// Centre the overlay on this element and start editing.
		/// </summary>
		internal void CenterOverlay() { Engine.Dimension area = this.ai(); int x = (int)(area.X + area.W / 2f); int y = (int)(area.Y + area.H / 2f); Vector2? anchor = new Vector2((float)x, (float)y); Host.A(ref anchor); if (Host.vp.Rb) y = y + 10; Host.vp.A((float)x, (float)y); anchor = null; Host.A(ref anchor); BeginEdit(1); }

		/// <summary>
		/// Start the editing process.
		/// </summary>
		/// <param name="mode">Editing mode to enter.</param>
		internal void BeginEdit(sbyte mode = 1) { if (IsEditing) return; State.Callback?.Invoke(); State.Mode = mode; if (State.ShowPlaceholder) this.B((string)null); State.Text = TextValues[0]; if (State.Text.Value() == null) State.Text.SetText(StringTable.Text29()); State.CursorIndex = TextSettingExtensions.GetLength(State.Text); IsEditing = true; if (Host != null) Host.A(GuiManager.ActionKind.Back); if (ParentScreen != null && ParentScreen.YF != null) ParentScreen.YF.C(); if (ParentScreen != null) ParentScreen.ao(); E(); Host.w(); }

		/// <summary>
		/// Set the given text, cut to the maximum length.
		/// </summary>
		/// <param name="s">String.</param>
		private void internal_seek(string s) { if (StringUtil.A(s)) { State.Text.SetText(StringTable.Text29()); return; } if (State.MaxLength.HasValue && State.MaxLength.Value > 0 && s.Length > State.MaxLength.Value) { State.Text.SetText(s.Substring(0, State.MaxLength.Value)); return; } State.Text.SetText(s); }

		/// <summary>
		/// Stop the editing process.
		/// </summary>
		/// <param name="reason">Reason for the ending. Any value but 0 notifies the GUI.</param>
		internal void CommitEdit(int reason) { if (!IsEditing) return; if (State.Text == null) { Log.e(StringTable.TX()); return; } if (State.MaxLength.HasValue && State.MaxLength.Value > 0 && TextSettingExtensions.GetLength(State.Text) > State.MaxLength.Value) State.Text.SetText(State.Text.Value().Substring(0, State.MaxLength.Value)); this.A(State.Text); State.Mode = 0; State.CursorIndex = 0; HasPendingChange = false; IsEditing = false; if (Bindings.TextBinding != null) { if (State.Text != null) Bindings.TextBinding.A(TextSettingExtensions.TextOrNull(State.Text)); else Bindings.TextBinding.A(StringTable.Text29()); } else if (Bindings.IntBinding != null) Bindings.IntBinding.A(Cp()); else if (Bindings.ShortBinding != null) Bindings.ShortBinding.A((short)Cp()); else if (Bindings.UShortBinding != null) Bindings.UShortBinding.A((ushort)Cp()); if (Host != null && reason != 0) Host.A(GuiManager.ActionKind.Submit); if (i(false) && l()) { PendingRequest request = ba(); request.CommitReason = reason; this.A(request); } else if (!bA()) return; Host.w(); Host.q(); }

		/// <summary>
		/// Return whether the editing process is happening.
		/// </summary>
		/// <returns>Whether it is editing.</returns>
		public bool IsCommandActive() { return State.Mode != 0; }

		/// <summary>
		/// Draw the cursor thing.
		/// </summary>
		private void DrawCaret() { if (Host == null) return; GuiManager.ElementLayout layout = this.BG(); if (IsEditing && State.IsActive) { TextBlock text = Host.WB.A(ElementIndex); if (text == null) return; float decimalX = 0; text.SetTruncateAt(State.CursorIndex); float caretX; if (this.A(0)) { if (!State.UseCursorFallback) this.BE(); else decimalX = DrawDecimalCaret(); } else { Engine.Dimension? clip = null; Host.A(ElementIndex, FontStyle, layout.BeJ, ref Bounds, ref clip, State.Separator, ParentScreen.xR, true, UseAlternateMetrics); } caretX = text.SetTruncateAt(-1); if (decimalX > 0) { caretX = decimalX; } text.SetColour(CaretColour.R, CaretColour.G, CaretColour.bya, CaretColour.byb * 0.4f); if (layout.Bei.X > 0 && layout.Bei.Y > 0) text.SetScale(CaretWidth * layout.Bei.X * ao(), CaretHeight * layout.Bei.Y * aP() * 1.5f); else text.SetScale(CaretWidth * ao(), CaretHeight * aP() * 1.5f); text.DrawAligned(caretX, Bounds.Y + (Bounds.H / 2f), State.Prefix, true); this.Bf(); Host.vP.X(); } else { if (!State.UseCursorFallback) this.BE(); else DrawDecimalCaret(); } }

		/// <summary>
		/// Draw the text sign by sign and work out where the cursor goes.
		/// </summary>
		/// <returns>Horizontal position of the cursor, 0 if nothing was drawn.</returns>
		private float DrawDecimalCaret() { if (Host == null) return 0; GuiManager.ElementLayout layout = this.BG(); if (!this.A(0)) return 0; TextBlock text = Host.WB.A(ElementIndex); if (text == null) return 0; float caretX = 0; float step = text.MeasureText(StringTable.aCd(), true); int count = av().Length; float startX = Bounds.X; for (int n = 0; n < count; n++) { Engine.Dimension? clip = null; Host.A(ElementIndex, FontStyle, layout.BeJ, ref Bounds, ref clip, State.Hint, ParentScreen.xR, true, UseAlternateMetrics); Bounds.X += step; } caretX = Bounds.X + (step / 2f); Bounds.X = startX; if (caretX > Bounds.X + Bounds.W) caretX = Bounds.X + Bounds.W; return caretX; }

		/// <summary>
		/// Work out what user does in the text box.
		/// </summary>
		private void HandleClick() { if (Host.vy || DeviceProfile.IsPhoneFamily()) { if (IsEditing == false && !Host.ah()) { BeginEdit(2); VZ = new Engine.StringHolder(State.Text.Value()); Host.A(State.Filter, State.UseCursorFallback, State.IsMasked); Host.A((string)null, (string)null, VZ, new GuiManager.ResultHandler(OnPromptClosed), (int?)null, (GuiManager.TextValidator)null, (InputFilter?)null, (int?)null); return; } Log.e(StringTable.aCE()); return; } if (State.Mode != 0) { if (Host.A(ref Bounds, (Engine.Dimension?)null)) { if (State.Text != null) { TextBlock text = Host.WB.A(ElementIndex); GuiManager.ElementLayout layout = this.BG(); if (text != null) { int index = -1; this.Bf(); for (int n = 0; n < State.Text.Value().Length; n++) { string part = State.Text.Value().Substring(0, n); float x = Bounds.X + layout.BeJ + text.MeasureText(part, true); if (Host.WC.X <= x) { index = n; } if (index >= 0) { n = State.Text.Value().Length; } } if (index < 0) { index = State.Text.Value().Length; } State.CursorIndex = index; if (State.CursorIndex > State.Text.Value().Length) State.CursorIndex = State.Text.Value().Length; if (State.CursorIndex < 0) State.CursorIndex = 0; CR(); return; } } } else { CommitEdit(0); return; } } else BeginEdit(1); }

		/// <summary>
		/// The on-screen prompt has closed; end editing and take over the kept text.
		/// </summary>
		/// <param name="result">Result of the prompt.</param>
		private void OnPromptClosed(GuiManager.PromptResult result) { CommitEdit(2); if (VZ == null) { Log.c((Log.LogEntry)null); return; } this.a(VZ.A(), false); VZ = null; }

		/// <summary>
		/// Handle a triggered keyboard button.
		/// </summary>
		/// <param name="key">Button the user pressed.</param>
		/// <returns>Whether the keyboard button was used.</returns>
		private bool HandleKey(GameCommand key) { if (!IsEditing) return false; if (State.Text?.Value() == null) { Log.h(null); return true; } if (key == GameCommand.lF || key == GameCommand.lU || key == GameCommand.lV || key == GameCommand.lt || key == GameCommand.Mk || key == GameCommand.MR || key == GameCommand.mr || key == GameCommand.lr) return HandleCursorKey(key); if (key == GameCommand.my) return false; char asc; char? mch = KeyMap.A(key, false); if (mch == null) return false; else asc = mch.Value; if (!KeyMap.aB() && (asc >= 'A' && asc <= 'Z')) asc = (char)(asc - 'A' + 'a'); if (key == GameCommand.NA && KeyMap.ab() == true && KeyMap.aB() == false && KeyMap.ad() == false) { if (!TextHelper.IsSupported()) return true; string cpb = TextHelper.GetText(-1); if (StringUtil.A(cpb)) return true; cpb = cpb.Replace(StringTable.yT(), StringTable.Text26()); cpb = cpb.Replace(StringTable.Tn(), StringTable.Text26()); cpb = cpb.Replace(StringTable.LW(), StringTable.Text26()); this.ApplyText(State.Text.Value().Substring(0, State.CursorIndex) + cpb + State.Text.Value().Substring(State.CursorIndex), cpb.Length, true); return true; } else if (key == GameCommand.lJ && KeyMap.aD() == true && KeyMap.aB() == false && KeyMap.ad() == false) { if (State.Text.Value().Length > 0) { if (!TextHelper.IsSupported()) return true; TextHelper.TrySetText(State.Text.Value()); } return true; } if (KeyMap.aE()) return false; if (State.Text.Value() == null) { Log.h(null); return false; } int vv = State.Text.Value().Length; if (State.MaxLength.HasValue && State.MaxLength.Value > 0 && vv >= State.MaxLength.Value) return true; if (State.Filter == InputFilter.SignedInteger) { if (key == GameCommand.mh && vv != 0) return false; if ((asc < '0' || asc > '9')) { if (key != GameCommand.mh && key != GameCommand.mi) return false; } for (int pe = 0; pe < vv; pe++) { if (State.Text.Value()[pe] == '-' && key == GameCommand.mh) return false; } for (int qm = 0; qm < vv; qm++) { if (State.Text.Value()[qm] == '.') { if (key == GameCommand.mi || key == GameCommand.mh) return false; } } } if (State.Filter == InputFilter.DecimalNumber) { if ((asc < '0' || asc > '9')) { if (key != GameCommand.mi) return false; } if (vv > 0 && State.Text.Value()[vv - 1] == '.' && key == GameCommand.mi) return false; if (vv == 0 && key == GameCommand.mi) return false; if ((asc >= '0' && asc <= '9') && vv >= 3 && State.Text.Value()[vv - 3] != '.' && State.Text.Value()[vv - 2] != '.' && State.Text.Value()[vv - 1] != '.') return false; } if (State.Filter == InputFilter.Restricted && key == GameCommand.mX) return false; this.ApplyText(State.Text.Value().Substring(0, State.CursorIndex) + asc + State.Text.Value().Substring(State.CursorIndex), 1, true); return true; }

		/// <summary>
		/// Set a new text.
		/// </summary>
		/// <param name="nt">New text.</param>
		/// <param name="seek">The amount the cursor index is moved by.</param>
		/// <param name="check">Whether to commit at once when the text box commits automatically.</param>
		/// <returns>Whether the user is allowed to change the text.</returns>
		private bool ApplyText(string nt, int? seek, bool check) { if (State.Text == null) { Log.h(null); return false; } if (State.Validator != null && !State.Validator.Invoke(nt)) return false; State.Text.SetText(nt); if (State.MaxLength.HasValue && State.MaxLength.Value > 0 && State.Text.Value().Length > State.MaxLength.Value) State.Text.SetText(State.Text.Value().Substring(0, State.MaxLength.Value)); if (seek != null) { State.CursorIndex += seek.Value; if (State.CursorIndex < 0) State.CursorIndex = 0; if (State.CursorIndex > State.Text.Value().Length) State.CursorIndex = State.Text.Value().Length; } CR(); if (check == true && State.AutoCommit && i(false) && l()) { PendingRequest request = ba(); request.CommitReason = -1; this.A(request); } NotifyChanged(); return true; }

		/// <summary>
		/// Cursor movement related.
		/// </summary>
		/// <param name="key">Key pressed.</param>
		/// <returns>Will return false if this element does not handle the given key press.</returns>
		private bool HandleCursorKey(GameCommand key) { if (!IsEditing && key == GameCommand.lU) { BeginEdit(1); return true; } if (!IsEditing) return false; if (State.Text == null) { Log.e(StringTable.TX()); return false; } if (key == GameCommand.lV) { CommitEdit(0); return true; } else if (key == GameCommand.lU) { CommitEdit(1); return true; } else if (key == GameCommand.MR) { if (State.CursorIndex > 0) State.CursorIndex--; CR(); NotifyChanged(); return true; } else if (key == GameCommand.mr) { if (State.CursorIndex < State.Text.Value().Length) State.CursorIndex++; CR(); NotifyChanged(); return true; } else if (key == GameCommand.Mk) { State.CursorIndex = 0; CR(); NotifyChanged(); return true; } else if (key == GameCommand.lt) { State.CursorIndex = State.Text.Value().Length; CR(); NotifyChanged(); return true; } else if (key == GameCommand.lF) { if (State.CursorIndex <= 0) return true; this.ApplyText(State.Text.Value().Substring(0, State.CursorIndex - 1) + State.Text.Value().Substring(State.CursorIndex), -1, true); return true; } else if (key == GameCommand.lr) { if (State.CursorIndex >= State.Text.Value().Length) return true; this.ApplyText(State.Text.Value().Substring(0, State.CursorIndex) + State.Text.Value().Substring(State.CursorIndex + 1), 0, true); return true; } else if (key == GameCommand.mz || key == GameCommand.ls) return true; return false; }

		/// <summary>
		/// Handle a pointer event on this text box.
		/// </summary>
		/// <param name="io">Pointer event.</param>
		/// <returns>Whether the event was handled.</returns>
		private bool HandlePointer(GuiManager.PointerEvent io) { switch (io.Kind) { case GuiManager.PointerAction.Move: if (!io.Flag) { if (!IsEditing) HandleClick(); else HandleKey(GameCommand.lU); } return true; case GuiManager.PointerAction.Press: case GuiManager.PointerAction.Release: return true; case GuiManager.PointerAction.Tap: if (!IsEditing) return false; if (!io.Flag) HandleKey(GameCommand.lV); return true; case GuiManager.PointerAction.DragStart: case GuiManager.PointerAction.Drag: case GuiManager.PointerAction.Hover: case GuiManager.PointerAction.Leave: if (IsCommandActive() == true) { if (io.Flag) { if (io.Kind == GuiManager.PointerAction.DragStart) HandleKey(GameCommand.MR); if (io.Kind == GuiManager.PointerAction.Drag) HandleKey(GameCommand.mr); if (io.Kind == GuiManager.PointerAction.Hover) HandleKey(GameCommand.Mk); if (io.Kind == GuiManager.PointerAction.Leave) HandleKey(GameCommand.lt); } return true; } break; case GuiManager.PointerAction.Scroll: case GuiManager.PointerAction.Zoom: case GuiManager.PointerAction.Pinch: case GuiManager.PointerAction.Rotate: if (io.Flag) { if (io.Kind == GuiManager.PointerAction.Scroll) HandleKey(GameCommand.MR); if (io.Kind == GuiManager.PointerAction.Zoom) HandleKey(GameCommand.mr); if (io.Kind == GuiManager.PointerAction.Pinch) HandleKey(GameCommand.Mk); if (io.Kind == GuiManager.PointerAction.Rotate) HandleKey(GameCommand.lt); } return true; } return false; }

		/// <summary>
		/// Handle "slide left" and "slide right"
		/// </summary>
		/// <param name="val">Slide value.</param>
		/// <returns>True if valid.</returns>
		private bool HandleSlide(float val) { if (IsCommandActive()) { if (val < -0.5f) { if (I(true)) HandleKey(GameCommand.MR); return true; } else if (val > 0.5f) { if (I(true)) HandleKey(GameCommand.mr); return true; } } return false; }

		/// <summary>
		/// Stop editing unless editing happens through the on-screen prompt.
		/// </summary>
		private void StopEditingIfNeeded() { if (IsEditing) { if (!DeviceProfile.IsPhoneFamily() || State.Mode != 2) CommitEdit(0); } }

		/// <summary>
		/// Is editing on?
		/// </summary>
		/// <returns>True if yes</returns>
		internal bool IsEditingActive() { return this.IsEditing; }

		/// <summary>
		/// Does nothing when Host is null; otherwise raises the same ActionKind.Back action that
		/// BeginEdit raises. ApplyText calls it after each accepted edit and HandleCursorKey after
		/// each cursor move, so the GUI hears of changes that do not end the edit.
		/// </summary>
		private void NotifyChanged() { if (Host != null) Host.A(GuiManager.ActionKind.Back); }

		#endregion

		#region Declerations
		/// <summary>
		/// Border size plus one colour and one skin sprite for each of the normal, hover and focus
		/// looks; with no constructor, the sprites start null.
		/// </summary>
		internal class TextBoxStyle
		{
			public float BorderWidth;
			public float BorderHeight;
			public Engine.ColourRGBA BackColour;
			public Engine.ColourRGBA HoverColour;
			public Engine.ColourRGBA FocusColour;
			public Core.SkinSprite NormalSprite;
			public Core.SkinSprite HoverSprite;
			public Core.SkinSprite FocusSprite;
		}

		internal class PlaceholderState
		{
		}

		/// <summary>
		/// Plain field bag with no constructor: flags start false, counts at 0, arrays and handlers
		/// null, and Margin without a value.
		/// </summary>
		internal class TextBoxLayoutState
		{
			public bool IsScrollable;
			public int FirstVisible;
			public int LastVisible;
			public GuiManager.ItemProvider Alignment;
			public GuiManager.ItemFormatter Wrapping;
			public TextSetting[] Segments;
			public string[] Labels;
			public float[] Widths;
			public bool HasBorder;
			public bool IsFixed;
			public int MaxLines;
			public bool AutoSize;
			public float Spacing;
			public bool IsReadOnly;
			public bool IsVisible;
			public System.Nullable<Engine.Margin> Margin;
		}

		/// <summary>
		/// CommitEdit and ApplyText obtain one from ba(), stamp CommitReason on it and hand it to
		/// this.A, but only when i(false) and l() are both true.
		/// </summary>
		public class PendingRequest
		{
			public string SourceText;
			public string DisplayText;
			public Widget Owner;
			/// <summary>
			/// Values used in this file: 0 from the lV key, from StopEditingIfNeeded, or from a
			/// click while Host.A(ref Bounds, null) fails; 1 from the lU key; 2 when the prompt
			/// closes; -1 for an automatic commit from ApplyText.
			/// </summary>
			public int CommitReason;
			public bool IsUserAction;
			public double Timestamp;
			public sbyte Direction;
			public int AnchorIndex;
			public bool IsFirst;
			public int FocusIndex;
			public bool IsLast;
			public int StartIndex;
			public int EndIndex;
			/// <summary>
			/// The five index fields start at -1 rather than 0, so a request whose indexes were
			/// never set is not taken as pointing at position 0; every other field keeps its
			/// default.
			/// </summary>
			public sbyte Scale; public bool IsHandled; public int LineIndex; public bool IsPrimary; public bool IsTrimmed; public sbyte Kind; public bool IsForced; public PendingRequest() { AnchorIndex = -1; FocusIndex = -1; StartIndex = -1; EndIndex = -1; LineIndex = -1; }
		}

		/// <summary>
		/// CommitEdit writes to just one holder, checking TextBinding, then IntBinding, then
		/// ShortBinding, then UShortBinding, and never writes the plain value fields.
		/// </summary>
		internal class TextBoxBindings
		{
			public LayoutPreset Layout;
			public Engine.BoolHolder BoolBinding;
			/// <summary>
			/// IntBinding receives Cp() unchanged, while ShortBinding and UShortBinding receive it
			/// through plain casts; in an unchecked context a Cp() of 70000 reaches a short as
			/// 4464, and -1 reaches a ushort as 65535.
			/// </summary>
			public Engine.SByteHolder SByteBinding; public Engine.ByteHolder ByteBinding; public Engine.IntHolder IntBinding; public int IntValue; public Engine.UIntHolder UIntBinding; public uint UIntValue; public Engine.ShortHolder ShortBinding;
			public short ShortValue;
			public Engine.UShortHolder UShortBinding;
			public ushort UShortValue;
			public Engine.LongHolder LongBinding;
			public long LongValue;
			public Engine.ULongHolder ULongBinding;
			public ulong ULongValue;
			public Engine.FloatHolder FloatBinding;
			public float FloatValue;
			public Engine.ColourRGBHolder ColourBinding;
			/// <summary>
			/// Checked first by CommitEdit, so when set it receives TextOrNull(State.Text) even if
			/// numeric holders are also set.
			/// </summary>
			public Engine.StringHolder TextBinding;
		}

		/// <summary>
		/// Owns a back reference to its Widget, so it must not outlive the box.
		/// </summary>
		private class LayoutSettings
		{
			private Widget owner;
			public int StartLine;
			public int EndLine;
			public GuiManager.ItemProvider Alignment;
			public TextSetting[] Lines;
			public GuiManager.ItemFormatter Mode;
			public string[] Labels;
			public bool IsReady;
			public bool IsLocked;
			public int MinWidth;
			public int MaxWidth;
			public int MinHeight;
			public int MaxHeight;
			public float LeftPadding;
			public float RightPadding;
			public float TopPadding;
			public float BottomPadding;
			public float LeftMargin;
			public float RightMargin;
			public float TopMargin;
			public bool IsVisibleSetting;
			public bool IsEnabled;
			public float Scale;
			public float OffsetX;
			public float OffsetY;
			public float Angle;
			public int Depth;
			public int Capacity;
			public double Timeout;
			public Vector2 Position;
			public sbyte Priority;
			/// <summary>
			/// Sets the size, padding, margin, scale, offset and angle fields to -1, which no field
			/// of these types holds by default. Line range, depth and priority start at 0 and the
			/// flags false. Timeout and Position keep their defaults. Capacity is an int, so it
			/// keeps the value read at construction time.
			/// </summary>
			public LayoutSettings(Widget ca)
			{
				owner = ca;
				StartLine = 0;
				EndLine = 0;
				Alignment = null;
				Lines = null;
				Mode = null;
				Labels = null;
				IsReady = false;
				IsLocked = false;
				MinWidth = -1;
				MaxWidth = -1;
				MinHeight = -1;
				MaxHeight = -1;
				LeftPadding = -1;
				RightPadding = -1;
				TopPadding = -1;
				BottomPadding = -1;
				LeftMargin = -1;
				RightMargin = -1;
				TopMargin = -1;
				IsVisibleSetting = false;
				IsEnabled = false;
				Scale = -1;
				OffsetX = -1;
				OffsetY = -1;
				Angle = -1;
				Depth = 0;
				Capacity = Vk;
				Priority = 0;
			}
		}

		/// <summary>
		/// Only the constructor body sets anything: BlinkEnabled starts true, while LineFlags,
		/// Segments, Tokens, Colours and RenderCallback start null.
		/// </summary>
		internal class TextBoxDrawState
		{
			public bool IsMultiline;
			public int LineCount;
			public int MaxLength;
			public bool[] LineFlags;
			public int CursorLine;
			public int CursorColumn;
			public int SelectionLength;
			public bool ShowCaret;
			public bool ShowSelection;
			public bool BlinkEnabled; public GuiManager.ItemProvider TextAlignment; public GuiManager.ItemFormatter WrapMode; public TextSetting[] Segments; public string[] Tokens; public bool HasChanged; public TextLayoutHandler RenderCallback; public float OffsetValue; public float Padding; public int Tabs; public bool UseTabs; public Insets PaddingBox; public List<Engine.ColourRGBA> Colours; public bool IsDrawn; public bool IsCached; public bool NeedsLayout; public float Width; public float Height;
			public float Baseline;
			public double LastBlink;
			public double NextBlink;
			public float ScrollX;
			public float ScrollY;
			public TextBoxDrawState() { BlinkEnabled = true; }
		}

		/// <summary>
		/// Each new instance gets a four-slot Margins array and a Zoom of 1 rather than 0; Font and
		/// Sprite start null.
		/// </summary>
		internal class TextBoxRenderState
		{
			public sbyte Layer;
			public Core.CardPile Font; public PictureManager Sprite; public bool IsTinted; public float Alpha; public bool IsFlipped; public Engine.TexCoords UVs; public bool IsClipped;
			public bool IsCentered;
			public Engine.Dimension DrawBounds; public Engine.Dimension ClipBounds; public bool IsFocusedTint;
			public float[] Margins = new float[4];
			public float Zoom = 1;
		}

		internal class TextBoxEditState
		{
			/// <summary>
			/// DrawCaret draws the caret through the text block only while both IsEditing and
			/// IsActive are true; otherwise it calls BE or, with UseCursorFallback,
			/// DrawDecimalCaret.
			/// </summary>
			public bool IsActive;
			/// <summary>
			/// IsCommandActive treats any non-zero value as active. BeginEdit stores 1 for clicks
			/// and CenterOverlay and 2 for the on-screen prompt, and CommitEdit resets it to 0.
			/// While Mode is 2 on a phone family device, StopEditingIfNeeded leaves the edit open
			/// and OnPromptClosed ends it. HandlePointer's drag, hover and leave cases and
			/// HandleSlide act only while Mode is non-zero.
			/// </summary>
			public sbyte Mode;
			/// <summary>
			/// The text being edited. BeginEdit points it at TextValues[0] and sets its value to
			/// Text29 when the value is null. ApplyText and internal_seek replace its value, and
			/// CommitEdit passes it to this.A before writing the bindings.
			/// </summary>
			public TextSetting Text;
			/// <summary>
			/// Null, or any value of 0 or less, means no limit. Once the length reaches the limit,
			/// HandleKey takes a typed character as used but drops it. Pastes go to ApplyText,
			/// which trims: with a limit of 5, text abc and the cursor at 3, pasting defg gives
			/// abcdefg, trimmed to abcde, and the cursor moves 3 + 4 = 7, clamped to 5. CommitEdit
			/// and internal_seek trim the same way.
			/// </summary>
			public int? MaxLength;
			/// <summary>
			/// Gap index from 0 to the text length; BeginEdit sets it to the end and CommitEdit to
			/// 0. A click in edit mode picks the first gap whose edge, Bounds.X + layout.BeJ +
			/// width of the text before it, is at or right of the pointer. With Bounds.X 100, BeJ
			/// 4, glyphs 10 wide, text abc and the pointer at 117, gaps 0 and 1 lie at 104 and 114,
			/// so gap 2 at 124 wins. A click past the end gives the length.
			/// </summary>
			public int CursorIndex;
			public InputFilter Filter;
			/// <summary>
			/// ApplyText calls it with the whole proposed text before storing anything. A false
			/// result makes ApplyText return false, leaving Text and CursorIndex as they were, with
			/// no auto-commit and no change notice.
			/// </summary>
			public GuiManager.TextValidator Validator;
			/// <summary>
			/// Invoked by BeginEdit right after the already-editing check and before Mode or Text
			/// are set.
			/// </summary>
			public GuiManager.ClosedHandler Callback;
			public bool ShowPlaceholder;
			/// <summary>
			/// When true, each ApplyText call made with check true, which covers every call in this
			/// file, also hands this.A a request with CommitReason -1 if i(false) and l() hold; the
			/// box stays in edit mode.
			/// </summary>
			public bool AutoCommit;
			/// <summary>
			/// UseCursorFallback routes caret drawing to DrawDecimalCaret instead of BE; it and
			/// IsMasked also go with Filter to the prompt setup. The constructor leaves MaxLength
			/// null and Filter at Any. DrawDecimalCaret draws Hint once per character of av(),
			/// stepping by the width of aCd. With Bounds.X 100, width 50 and step 10, three
			/// characters put the caret at 135. Five would give 155, which is clamped to 150.
			/// </summary>
			public bool UseCursorFallback; public bool IsMasked; public TextSetting Prefix; public TextSetting Separator; public TextSetting Hint; public TextBoxEditState() { IsActive = false; Mode = 0; Text = new TextSetting(StringTable.Text29()); MaxLength = null; CursorIndex = 0; Filter = InputFilter.Any; Callback = null; ShowPlaceholder = false; AutoCommit = false; UseCursorFallback = false; IsMasked = false; Prefix = new TextSetting(StringTable.aZI()); Separator = new TextSetting(StringTable.Text26()); Hint = new TextSetting(StringTable.aCd()); }
		}

		/// <summary>
		/// A value type, so assigning a Snapshot copies the Host and string references rather than
		/// sharing one record.
		/// </summary>
		private struct Snapshot
		{
			public GuiManager Host;
			public string SnapshotText;
			public string SnapshotLabel;
			public string SnapshotHint;
		}

		public delegate void ActionHandler();
		public delegate void ControlActionHandler(Widget see);
		public delegate bool ScrollHandler(float change);
		public delegate void ControlEventHandler(Widget see);
		/// <summary>
		/// TextLayoutHandler and TextLayoutCallback share one signature but are separate delegate
		/// types, so an instance of one cannot be stored in a variable of the other without
		/// wrapping.
		/// </summary>
		public delegate void TextLayoutHandler(Widget see, in Engine.Dimension area, Styles.DrawMode look, int type);
		public delegate void TextLayoutCallback(Widget see, in Engine.Dimension area, Styles.DrawMode look, int type);
		public delegate void TextInputCallback(GuiManager ui, Widget.PendingRequest txt, int Type, int multi);
		public delegate void TextBoxHandler(Panel panel);
		public delegate bool BoolFilterHandler(bool nt);
		public delegate bool KeyPressHandler(GameCommand key, Widget p);
		public delegate bool KeyEventHandler(Widget p, GuiManager.PointerEvent em);
		#endregion

		#region Struct
		/// <summary>
		/// Sixteen floats, one margin, padding, inset and offset for each of the four sides;
		/// TextBoxDrawState.PaddingBox holds one by value.
		/// </summary>
		internal struct Insets
		{
			public float TopMargin;
			public float TopPadding;
			public float RightMargin;
			public float RightPadding;
			public float BottomMargin;
			public float BottomPadding;
			public float LeftMargin;
			public float LeftPadding;
			public float TopInset;
			public float TopOffset;
			public float RightInset;
			public float RightOffset;
			public float BottomInset;
			public float BottomOffset;
			public float LeftInset;
			public float LeftOffset;
		}
		#endregion

		#region Enum
		/// <summary>
		/// Unset is -1, and every other member's value equals the number spelled in its name, from
		/// Zero at 0 to Eighteen at 18.
		/// </summary>
		public enum CommandCode
		{
			Unset = -1, Zero = 0, One = 1, Two = 2, Three = 3, Four = 4, Five = 5, Six = 6, Seven = 7, Eight = 8,
			Nine = 9, Ten = 10, Eleven = 11, Twelve = 12, Thirteen = 13,
			Fourteen = 14, Fifteen = 15, Sixteen = 16, Seventeen = 17,
			Eighteen = 18
		}

		/// <summary>
		/// HandleKey applies these rules after the length check, and paste and copy are handled
		/// before that check, so pasted text reaches ApplyText unfiltered. A refused key makes
		/// HandleKey return false as unused. Any applies no rule, and Restricted refuses only the
		/// mX key.
		/// </summary>
		public enum InputFilter
		{
			/// <summary>
			/// SignedInteger refuses non-digits except mh and mi. It refuses mh once the text is
			/// non-empty or holds '-', and refuses both once it holds '.'. DecimalNumber refuses
			/// non-digits except mi, and refuses mi on empty text or right after '.'. It refuses a
			/// digit when the text has three or more characters and none of the last three is '.'.
			/// So 12 takes 3 to give 123, but 123 refuses 4, and 12.5 takes digits until it reads
			/// 12.555.
			/// </summary>
			Any = 0, SignedInteger = 1, DecimalNumber = 2, Restricted = 3
		}

		/// <summary>
		/// Members take implicit values 0 to 14 in declaration order; TextBoxBindings.Layout,
		/// having no constructor, starts as Preset0.
		/// </summary>
		public enum LayoutPreset
		{
			Preset0, Preset1, Preset2, Preset3, Preset4, Preset5,
			Preset6, Preset7, Preset8, Preset9, Preset10, Preset11, Preset12, Preset13, Preset14
		}

		#endregion
		#endregion
	}
}
