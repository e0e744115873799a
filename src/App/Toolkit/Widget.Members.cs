using System;
using System.Collections.Generic;
using App.Screens2;
using App.Sessions;
using Core;
using Resources;

namespace App.Toolkit
{
	/// <summary>
	/// The rest of the widget: geometry, states, lists and selectors, bindings, callbacks, and
	/// the names the screens call these under.
	/// </summary>
	public partial class Widget
	{
		#region More state

		public Engine.ColourRGBA BackColour = new Engine.ColourRGBA(1f, 1f, 1f, 0f);

		public Engine.ColourRGBA DisabledColour = new Engine.ColourRGBA(1f, 1f, 1f, 0.3f);

		public bool Framed;

		public bool Bold;

		public bool Checkable;

		public bool Checked;

		public bool WrapAround = true;

		public bool Pinned;

		public bool IsDefault;

		public bool Busy;

		public float Fade = 1f;

		public float ItemWidth = 1f;

		public int DefaultIndex;

		public Styles.Icons? IconState;

		public bool IconMode;

		/// <summary>
		/// The next widget in a focus chain, or null.
		/// </summary>
		public Widget NextInChain;

		/// <summary>
		/// List rows: the number of rows, how many show at once, the first shown, the selection
		/// and per-row colours.
		/// </summary>
		public int VisibleRows;

		public int FirstRow;

		public List<int> Selection = new List<int>();

		public bool MultiSelect;

		public Dictionary<int, Engine.ColourRGBA> RowColours = new Dictionary<int, Engine.ColourRGBA>();

		/// <summary>
		/// The command of the widget: run with the GUI and the event record when pressed.
		/// </summary>
		public TextInputCallback Command;

		public int CommandType;

		public int CommandValue;

		public KeyPressHandler KeyHandler;

		public TextLayoutCallback LayoutCallback;

		public int LayoutType;

		/// <summary>
		/// Set when the last press came from the secondary pointer button.
		/// </summary>
		public bool PressedSecondary;

		public float Value;

		public bool DropDown;

		public bool ListOpen;

		public Core.CardPile Image;

		public Engine.Dimension ImagePadding;

		public Engine.TexCoords ImageCoords;

		public bool HasImageCoords;

		public Engine.ColourRGBA? TextTint;

		private Engine.ColourRGBA savedColour;

		private Engine.ColourRGBA savedBack;


		#endregion

		#region Names of fields

		public CommandCode uN { get { return Code; } }

		public string VV { get { return Style; } }

		public string uS { get { return FontName; } }

		public ref Engine.Dimension ul { get { return ref Bounds; } }

		public string ui { get { return av(); } }


		#endregion

		#region Text

		public void A(string text) { B(text); }
		public void SetText(string text) { B(text); }
		public void SetText(TextSetting text) { A(text); }
		public void SetRawText(string text) { B(text); }
		public void SetValue(string text, bool notify) { a(text, notify); }
		public void ClearLines() { B(StringTable.Text29()); }
		public void UpdateLayout() { Invalidate(); }

		/// <summary>
		/// Show the phrase of a key.
		/// </summary>
		public void SetPhrase(string key) { A(LanguageManager.GetPhraseAlias(key)); }
		public void SetTextKey(string key) { SetPhrase(key); }
		public void SetCaption(string text) { B(text); }
		public void SetTitle(string text) { B(text); }
		public void b(string text) { B(text); }
		public string q() { return av(); }
		public string BA() { return av(); }
		public string CP() { return av(); }

		/// <summary>
		/// Masked (password) text entry on or off, and the filter of typed keys.
		/// </summary>
		public void A(InputFilter filter)
		{
			State.Filter = filter;
			if (Bindings.TextBinding == null)
				Bindings.TextBinding = new Engine.StringHolder(av());
		}

		/// <summary>
		/// Edit the text bound to a holder; handler runs when the edit ends.
		/// </summary>
		public void BindText(Engine.StringHolder holder, ControlEventHandler handler, int? maxLength)
		{
			Bindings.TextBinding = holder;
			Changed = handler;
			State.MaxLength = maxLength;
			if (holder != null)
				B(holder.A());
		}

		public void Bind(Engine.StringHolder holder, int maxLength) { BindText(holder, null, maxLength); }

		public void BindText(string text, ControlEventHandler handler, int? maxLength) { BindText(new Engine.StringHolder(text), handler, maxLength); }

		public void MakeReadOnly()
		{
			Bindings.TextBinding = null;
			Bindings.IntBinding = null;
			State.Filter = InputFilter.Any;
			Clickable = false;
		}

		public void Invalidate() { TextValues[0].SetText(av()); }


		/// <summary>
		/// The longest text the field takes.
		/// </summary>
		public void b(int maxLength) { State.MaxLength = maxLength; }

		/// <summary>
		/// Empty the field.
		/// </summary>
		public void CO() { B(StringTable.Text29()); }

		/// <summary>
		/// The image shown in the widget (a texture), and its padding.
		/// </summary>
		public void A(Core.CardPile image, sbyte mode) { Image = image; }
		public void SetImage(Core.CardPile image, sbyte mode) { A(image, mode); }
		public void bZ() { Image = null; }

		/// <summary>
		/// The part of the image texture shown.
		/// </summary>
		public void A(ref Engine.TexCoords coords) { ImageCoords = coords; HasImageCoords = true; }
		public void D(float left, float top, float right, float bottom) { ImagePadding = new Engine.Dimension(left, top, right, bottom); }

		/// <summary>
		/// Colour the whole text (null: back to the widget colour).
		/// </summary>
		public void A(ref Engine.ColourRGBA? colour) { TextTint = colour; }
		public void A(ref Microsoft.Xna.Framework.Vector2? scale) { B(scale.HasValue ? scale.Value.X : 1f, scale.HasValue ? scale.Value.Y : 1f); }

		/// <summary>
		/// Bring the chosen row into view.
		/// </summary>
		public void bq()
		{
			if (Selection.Count > 0)
				ScrollTo(Selection[0]);
		}

		public void EnableScrolling() { VisibleRows = VisibleRows > 0 ? VisibleRows : 1; }

		public void aR() { Focus(); }

		/// <summary>
		/// Remember the look (Cg) and put it back (Bz).
		/// </summary>
		public void Cg() { savedColour = Colour; savedBack = BackColour; }
		public void Bz() { Colour = savedColour; BackColour = savedBack; }

		#endregion

		#region Look

		public void SetScale(float x, float y) { B(x, y); }
		public void SetTextScale(float x, float y) { B(x, y); }
		public void SetScale(float scale) { B(scale, scale); }
		public void SetColour(float r, float g, float b, float a) { B(r, g, b, a); }
		public void SetTextColour(float r, float g, float b, float a) { B(r, g, b, a); }
		public void SetTextColour(Engine.ColourRGBA colour) { Colour = colour; }
		public void SetAlignment(TextBlock.HorizontalAlign align) { A(align); }
		public void SetAlign(TextBlock.HorizontalAlign align) { A(align); }
		public void SetFont(string font) { a(font); }
		public void SetFontName(string font) { a(font); }
		public void SetStyle(string font) { a(font); }
		public void SetWrapMode(string font) { a(font); }

		/// <summary>
		/// The colour behind the text (the skin tint).
		/// </summary>
		public void b(float r, float g, float b, float a) { BackColour = new Engine.ColourRGBA(r, g, b, a); }
		public void SetHoverColour(float r, float g, float b, float a) { this.b(r, g, b, a); }
		public void SetHighlightColour(float r, float g, float b, float a) { this.b(r, g, b, a); }
		public void SetBackgroundColour(float r, float g, float b, float a) { this.b(r, g, b, a); }
		public void SetBackColour(float r, float g, float b, float a) { this.b(r, g, b, a); }
		public void SetBackground(float r, float g, float b, float a) { this.b(r, g, b, a); }
		public void SetDisabledColour(float r, float g, float b, float a) { DisabledColour = new Engine.ColourRGBA(r, g, b, a); }

		public void SetCommand(string text) { C(text); }
		public void SetTooltip(string text) { C(text); }
		public void SetAction(string text) { C(text); }
		public void SetHint(string text) { C(text); }
		public void SetTarget(string text) { C(text); }
		public void SetScreenName(string text) { C(text); }

		/// <summary>
		/// Text shrinks and wraps to fit the rectangle.
		/// </summary>
		public void SetAutoSize(bool value) { E(value); }
		public void SetAutoFit(bool value) { E(value); }
		public void SetAutoScale(bool value) { E(value); }
		public void SetMultiline(bool value) { E(value); }
		public void SetWordWrap(bool value) { E(value); }
		public void SetWrap(bool value) { E(value); }
		public void SetKeepAspect(bool value) { E(value); }
		public void F(bool value) { E(value); }
		public void FitToText() { E(true); }
		public void FitToContent() { E(true); }

		public void SetFramed(bool value) { Framed = value; }
		public void SetBorder(bool value) { Framed = value; }
		public void SetBold(bool value) { Bold = value; }

		public void SetClickable(bool value) { Clickable = value; }
		public void SetInteractive(bool value) { Clickable = value; }
		public void SetPressable(bool value) { Clickable = value; }
		public void SetSelectable(bool value) { Clickable = value; }
		public void SetFocusable(bool value) { Clickable = value; }

		public void SetCheckable(bool value)
		{
			Checkable = value;
			if (value)
				Clickable = true;
		}

		public void SetToggle(bool value) { SetCheckable(value); }
		public void SetIconMode(bool value) { IconMode = value; }
		public void SetIcon(Styles.Icons icon) { IconState = icon; }
		public void SetWrapAround(bool value) { WrapAround = value; }

		/// <summary>
		/// Opacity of the whole widget.
		/// </summary>
		public void j(float value) { Fade = value; }
		public void o(float value) { Fade = value; }
		public void i(float value) { Fade = value; }
		public void SetFade(float value) { Fade = value; }

		/// <summary>
		/// A pie: the share part/whole in the first colour, the rest in the second, ringed in the
		/// third; p(size) makes the widget a square of that size.
		/// </summary>
		public float? PieShare;

		public Engine.ColourRGBA[] PieColours;

		public void C(float part, float whole) { PieShare = whole > 0f ? part / whole : 0f; }

		public void CC() { PieShare = null; }

		public void A(Engine.ColourRGBA share, Engine.ColourRGBA rest, Engine.ColourRGBA outline) { PieColours = new[] { share, rest, outline }; }

		public void p(float size) { Bounds.W = size; Bounds.H = size; }

		/// <summary>
		/// Width of the selector's items relative to the widget.
		/// </summary>
		public void K(float value) { ItemWidth = value; }

		public void Pin() { Pinned = true; }
		public void MakeDefault() { IsDefault = true; }
		public void Highlight() { Hover = true; }

		#endregion

		#region Geometry

		public Engine.Dimension GetBounds() { return Bounds; }
		public Engine.Dimension GetScreenBounds() { return ai(); }
		public void SetBounds(ref Engine.Dimension area) { Bounds = area; }
		public void A(float x, float y, float w, float h) { Bounds = new Engine.Dimension(x, y, w, h); }
		public void d(float x, float y, float w, float h) { A(x, y, w, h); }
		public float z() { return Bounds.X; }
		public float Z() { return Bounds.Y; }
		public float ab() { return Bounds.X; }
		public float aC() { return Bounds.Y + Bounds.H; }
		public float aa() { return Bounds.X + Bounds.W; }
		public float aB() { return Bounds.Y; }
		public float y() { return Bounds.W; }
		public float W() { return Bounds.W; }
		public float aA() { return Bounds.H; }
		public float GetY() { return Bounds.Y; }
		public float GetTop() { return Bounds.Y; }
		public float GetBottom() { return Bounds.Y + Bounds.H; }
		public void e(float x) { Bounds.X = x; }
		public void E(float y) { Bounds.Y = y; }
		public void d(float w) { Bounds.W = w; }
		public void SetY(float y) { Bounds.Y = y; }

		/// <summary>
		/// Move the widget so its bottom edge lies at the given height.
		/// </summary>
		public void H(float bottom) { Bounds.Y = bottom - Bounds.H; }
		public void g(float right) { Bounds.W = right - Bounds.X; }

		public Panel p() { return ParentScreen; }
		public Panel GetOwner() { return ParentScreen; }

		/// <summary>
		/// The widget after this one in its panel, or null.
		/// </summary>
		public Widget BL()
		{
			if (ParentScreen == null)
				return null;
			bool found = false;
			foreach (Widget widget in ParentScreen.AllWidgets())
			{
				if (found)
					return widget;
				if (widget == this)
					found = true;
			}
			return null;
		}

		public Widget GetNext() { return BL(); }
		public Widget Next() { return BL(); }
		public Widget GetParent() { return BL(); }
		public Engine.Dimension GetAbsoluteBounds() { return ai(); }
		public bool Contains(Widget widget) { return widget == this; }
		public float GetWidth() { return Bounds.W; }
		public float GetLeft() { return Bounds.X; }
		public float GetRight() { return Bounds.X + Bounds.W; }
		public void SetLeft(float x) { Bounds.W += Bounds.X - x; Bounds.X = x; }
		public void SetRight(float right) { g(right); }
		public void SetTopEdge(float y) { Bounds.H += Bounds.Y - y; Bounds.Y = y; }

		/// <summary>
		/// Move the bottom edge, keeping the top one.
		/// </summary>
		public void s(float bottom) { Bounds.H = bottom - Bounds.Y; }

		/// <summary>
		/// Draw this widget over the others of its group.
		/// </summary>
		public void BringToFront()
		{
			if (ParentScreen == null)
				return;
			foreach (WidgetGroup group in ParentScreen.Groups)
			{
				if (group.Widgets.Remove(this))
					group.Widgets.Add(this);
			}
		}

		#endregion

		#region States

		public void A(bool enabled) { Enabled = enabled; }
		public void Enable() { Enabled = true; }
		public void Disable() { Enabled = false; }

		public void B(bool visible) { Visible = visible; }
		public void d(bool visible) { Visible = visible; }
		public void SetVisible(bool visible) { Visible = visible; }
		public void Hide() { Visible = false; }
		public void ap() { Visible = false; }
		public void aQ() { Visible = true; }
		public void L() { Visible = true; }

		/// <summary>
		/// Show or hide; immediate skips the fade.
		/// </summary>
		public void A(bool visible, bool immediate)
		{
			Visible = visible;
			if (immediate)
				Fade = 1f;
		}

		public bool IsVisible() { return Visible; }

		/// <summary>
		/// Busy: the widget shows that it works and takes no press; k() is whether it is free.
		/// </summary>
		public void Bj() { Busy = true; }
		public void BJ() { Busy = false; }
		public bool k() { return !Busy; }

		public bool at() { return PressedSecondary; }
		/// <summary>
		/// Whether the widget is its page's own close or back button (the screens cancel on it).
		/// </summary>
		public bool aT() { return ParentScreen != null && ParentScreen.IsCloseControl(this); }

		/// <summary>
		/// Checked; a selector (a two-value option) is checked when its value is not the first.
		/// </summary>
		public bool IsChecked() { return IsSelector() ? SelectedIndex != 0 : Checked; }
		public bool GetChecked() { return IsChecked(); }
		public void SetChecked(bool value) { Checked = value; Select(value ? 1 : 0, false); }

		/// <summary>
		/// 1 when checked, 0 otherwise.
		/// </summary>
		public int GetState() { return IsChecked() ? 1 : 0; }

		public void Focus()
		{
			if (ParentScreen != null)
			{
				ParentScreen.ao();
				ParentScreen.Focused = this;
			}
		}

		public void SetFocus() { Focus(); }

		/// <summary>
		/// Take the widget out of its panel.
		/// </summary>
		public void Remove()
		{
			if (ParentScreen == null)
				return;
			foreach (WidgetGroup group in ParentScreen.Groups)
				group.Widgets.Remove(this);
			if (ParentScreen.Focused == this)
				ParentScreen.Focused = null;
		}

		/// <summary>
		/// Link widgets into a focus chain, each to the next.
		/// </summary>
		public static void A(List<Widget> widgets)
		{
			for (int n = 0; n < widgets.Count; n++)
			{
				if (widgets[n] != null)
					widgets[n].NextInChain = n + 1 < widgets.Count ? widgets[n + 1] : null;
			}
		}

		public static void ChainFocus(List<Widget> widgets) { A(widgets); }

		#endregion

		#region Commands

		/// <summary>
		/// The command run when the widget is pressed.
		/// </summary>
		public void A(TextInputCallback command, int type, int value, bool replace)
		{
			Command = command;
			CommandType = type;
			CommandValue = value;
		}

		public void A(KeyPressHandler handler) { KeyHandler = handler; }

		/// <summary>
		/// A key command to the widget: its key handler first, then editing and list keys.
		/// </summary>
		public bool A(GameCommand key)
		{
			if (KeyHandler != null && KeyHandler(key, this))
				return true;
			if (IsEditing)
				return HandleKey(key);
			if (ItemCount > 0 && (key == GameCommand.Up || key == GameCommand.Down))
			{
				Select(SelectedIndex + (key == GameCommand.Down ? 1 : -1), true);
				return true;
			}
			return false;
		}

		public void SetLayoutCallback(TextLayoutCallback callback, int type)
		{
			LayoutCallback = callback;
			LayoutType = type;
		}

		/// <summary>
		/// Run the command (if any) with an event record.
		/// </summary>
		public bool RunCommand(PendingRequest request)
		{
			if (Command == null)
				return false;
			Command(Host, request, CommandType, CommandValue);
			return true;
		}

		#endregion

		#region Selectors and lists

		/// <summary>
		/// A selector of count values named by the phrases of a key.
		/// </summary>
		public void a(int count, string key)
		{
			ItemCount = count;
			TextValues = new TextSetting[count + 1];
			TextValues[0] = new TextSetting(StringTable.Text29());
			for (int n = 0; n < count; n++)
			{
				TextSetting phrase = LanguageManager.GetPhraseAtAlias(key, n);
				TextValues[n + 1] = phrase ?? new TextSetting(StringTable.Text29());
			}
			Select(SelectedIndex, false);
		}

		public void SetupOptions(int count, string key) { a(count, key); }
		public void SetupList(int count, string key) { a(count, key); }
		public void SetupChoices(int count, string key) { a(count, key); }
		public void SetChoices(int count, string key) { a(count, key); }
		public void SetSpinChoices(int count, string key) { a(count, key); }
		public void SetChoiceList(int count, string[] texts) { SetItems(count, texts); }
		public void BindSpin<T>(T value, ControlEventHandler handler) { A(value, handler, false); }
		public void SetLooping(bool value) { WrapAround = value; }
		public TextBlock.HorizontalAlign GetAlignment() { return Align; }
		public void SetWidth(float w) { Bounds.W = w; }
		public void SetX(float x) { Bounds.X = x; }
		public void SelectItem(int index, bool notify) { Select(index, notify); }
		public void ClearItems() { Clear(); }

		/// <summary>
		/// Make the selector a drop-down list: a press opens the list of its values.
		/// </summary>
		public void EnableList() { DropDown = true; }

		public bool IsListOpen() { return ListOpen; }

		/// <summary>
		/// Row n of the open list, under the widget.
		/// </summary>
		public Engine.Dimension ListRow(int n) { return new Engine.Dimension(Bounds.X, Bounds.Y + Bounds.H * (n + 1), Bounds.W, Bounds.H); }

		/// <summary>
		/// Draw the open list over the screen.
		/// </summary>
		public void DrawList()
		{
			if (!ListOpen || Host == null)
				return;
			for (int n = 0; n < ItemCount; n++)
			{
				Engine.Dimension row = ListRow(n);
				Host.FillRect(row, n == SelectedIndex ? new Microsoft.Xna.Framework.Color(0.3f, 0.3f, 0.4f, 0.95f) : new Microsoft.Xna.Framework.Color(0.1f, 0.1f, 0.15f, 0.95f));
				Host.DrawText(FontStyle, new TextSetting(ItemText(n)), row, Align, Colour, ScaleX, ScaleY, false);
			}
		}

		/// <summary>
		/// A selector of count values named by a formatter.
		/// </summary>
		public void A(int count, GuiManager.ItemFormatter formatter)
		{
			ItemCount = count;
			Formatter = formatter;
			Select(SelectedIndex, false);
		}

		public void SetItems(int count, GuiManager.ItemFormatter formatter) { A(count, formatter); }

		/// <summary>
		/// Where value n of the selector sits across the widget: the values share its width
		/// equally.
		/// </summary>
		public void A(int item, out float left, out float width)
		{
			width = Bounds.W / (ItemCount > 0 ? ItemCount : 1);
			left = Bounds.X + item * width;
		}

		public void SetItems(int count, string[] texts)
		{
			ItemCount = count;
			TextValues = new TextSetting[count + 1];
			TextValues[0] = new TextSetting(StringTable.Text29());
			for (int n = 0; n < count; n++)
				TextValues[n + 1] = new TextSetting(n < texts.Length ? texts[n] : StringTable.Text29());
			Select(SelectedIndex, false);
		}

		/// <summary>
		/// A list of count rows, visible at a time, named by a provider.
		/// </summary>
		public void A(int count, int visible, GuiManager.ItemProvider provider)
		{
			ItemCount = count;
			VisibleRows = visible;
			Provider = provider;
			Selection.Clear();
			if (FirstRow > Math.Max(0, count - visible))
				FirstRow = Math.Max(0, count - visible);
		}

		/// <summary>
		/// Choose a value (or row); a negative index clears the choice.
		/// </summary>
		public void A(int index, sbyte scroll)
		{
			if (index < 0 || ItemCount <= 0)
			{
				Selection.Clear();
				return;
			}
			Select(index, false);
			if (!MultiSelect)
				Selection.Clear();
			if (!Selection.Contains(SelectedIndex))
				Selection.Add(SelectedIndex);
			ScrollTo(SelectedIndex);
		}

		public void A(int index, sbyte scroll, sbyte mode) { A(index, scroll); }
		public void A(int index, sbyte scroll, bool add, sbyte mode) { A(index, scroll); }
		public void SelectIndex(int index, sbyte scroll) { A(index, scroll); }
		public void SetSelectedIndex(int index) { A(index, (sbyte)0); }

		/// <summary>
		/// Choose the row whose text is the name; false if there is none.
		/// </summary>
		public bool d(string name)
		{
			for (int n = 0; n < ItemCount; n++)
			{
				if (ItemText(n) == name)
				{
					A(n, (sbyte)0);
					return true;
				}
			}
			return false;
		}
		public void SetDefaultIndex(int index) { DefaultIndex = index; }

		public int GetSelectedIndex() { return SelectedIndex; }
		public int GetValue() { return SelectedIndex; }
		public int GetListIndex() { return SelectedIndex; }
		public int GetIntValue() { return (int)Math.Round(Value); }
		public sbyte GetChoice() { return (sbyte)SelectedIndex; }
		public sbyte GetOption() { return (sbyte)SelectedIndex; }
		public sbyte GetListValue() { return (sbyte)SelectedIndex; }
		public sbyte GetSpinValue() { return (sbyte)SelectedIndex; }
		public float GetFloatValue() { return Value; }
		public int BQ() { return SelectedIndex; }
		public sbyte BR() { return (sbyte)SelectedIndex; }
		public int bL() { return Selection.Count > 0 ? Selection[0] : -1; }
		public int bM() { return bL(); }

		/// <summary>
		/// The n-th chosen row.
		/// </summary>
		public int E(int n) { return n >= 0 && n < Selection.Count ? Selection[n] : -1; }

		/// <summary>
		/// The number of chosen rows.
		/// </summary>
		public int bj() { return Selection.Count; }

		public void D(bool multiSelect)
		{
			MultiSelect = multiSelect;
			if (!multiSelect && Selection.Count > 1)
				Selection.RemoveRange(1, Selection.Count - 1);
		}

		public void g(int mode) { MultiSelect = mode != 0; }

		/// <summary>
		/// List mode: editing rows (true) or choosing them; clear drops the choice.
		/// </summary>
		public void C(bool editing, bool clear)
		{
			State.IsActive = editing;
			if (clear)
				Selection.Clear();
		}

		public void A(int row, Engine.ColourRGBA? colour)
		{
			if (colour.HasValue)
				RowColours[row] = colour.Value;
			else
				RowColours.Remove(row);
		}

		public void ScrollTo(int row)
		{
			if (VisibleRows <= 0)
				return;
			if (row < FirstRow)
				FirstRow = row;
			else if (row >= FirstRow + VisibleRows)
				FirstRow = row - VisibleRows + 1;
			if (FirstRow < 0)
				FirstRow = 0;
		}

		/// <summary>
		/// Bind the chosen value to a value; the handler runs when the user changes it.
		/// </summary>
		public void A<T>(T value, ControlEventHandler handler, bool notify)
		{
			Changed = handler;
			int index = value is bool ? ((bool)(object)value ? 1 : 0) : Convert.ToInt32(value);
			Select(index, notify);
			Checked = index != 0;
		}

		public void Bind<T>(T value, ControlEventHandler handler, bool notify = false) { A(value, handler, notify); }
		public void BindSelection<T>(T value, ControlEventHandler handler, bool notify = false) { A(value, handler, notify); }
		public void BindValue<T>(T value, ControlEventHandler handler, bool notify = false) { A(value, handler, notify); }
		public void BindList<T>(T value, ControlEventHandler handler, bool notify = false) { A(value, handler, notify); }

		public void A(bool enabled, float value)
		{
			Enabled = enabled;
			Value = value;
		}

		public void Clear()
		{
			ItemCount = 0;
			Selection.Clear();
			RowColours.Clear();
			B(StringTable.Text29());
		}

		public void Reset()
		{
			Selection.Clear();
			SelectedIndex = DefaultIndex;
			FirstRow = 0;
		}

		#endregion
	}
}
