using System.Collections.Generic;
using App.Screens2;
using App.Sessions;
using Core;
using Microsoft.Xna.Framework;
using Resources;

namespace App.Toolkit
{
	/// <summary>
	/// The widget of the GUI: a rectangle of its panel with a skin, a text, colour, scale and
	/// alignment, that can take the focus, be pressed (its event goes to the panel's owner
	/// screen), hold a list of values to step through, and be edited as a text field.
	/// </summary>
	public partial class Widget
	{
		#region Fields

		/// <summary>
		/// Shared capacity of the layout settings.
		/// </summary>
		public static int Vk = 16;

		public string Name;

		public CommandCode Code;

		/// <summary>
		/// Skin sprite name.
		/// </summary>
		public string Style;

		public GuiManager Host;

		public Panel ParentScreen;

		public Engine.Dimension Bounds;

		public Engine.ColourRGBA Colour = new Engine.ColourRGBA(1f, 1f, 1f, 1f);

		public Engine.ColourRGBA CaretColour = new Engine.ColourRGBA(1f, 1f, 1f, 1f);

		public float CaretWidth = 0.5f;

		public float CaretHeight = 1f;

		public float ScaleX = 1f;

		public float ScaleY = 1f;

		public TextBlock.HorizontalAlign Align = TextBlock.HorizontalAlign.Left;

		/// <summary>
		/// Index of the text style (font) in the GUI's text styles.
		/// </summary>
		public int ElementIndex;

		public int FontStyle;

		public string FontName;

		public bool UseAlternateMetrics;

		/// <summary>
		/// The texts: 0 is the shown text, the others the values of a selector.
		/// </summary>
		public TextSetting[] TextValues = new TextSetting[] { new TextSetting(StringTable.Text29()) };

		public string Tooltip;

		public bool IsEditing;

		public bool HasPendingChange;

		public Engine.StringHolder VZ;

		internal TextBoxEditState State = new TextBoxEditState();

		internal TextBoxBindings Bindings = new TextBoxBindings();

		public bool Enabled = true;

		public bool Visible = true;

		public bool Clickable = true;

		public bool AutoFit;

		public bool Hover;

		/// <summary>
		/// Handler run when the widget is pressed or its value changes.
		/// </summary>
		public ControlEventHandler Changed;

		public ActionHandler Action;

		/// <summary>
		/// Selector: the number of values, the chosen one, and how to name a value.
		/// </summary>
		public int ItemCount;

		public int SelectedIndex;

		public GuiManager.ItemFormatter Formatter;

		public GuiManager.ItemProvider Provider;

		#endregion

		public Widget(Panel parent, string name, CommandCode code, string style, string text, float x, float y, float w, float h)
		{
			ParentScreen = parent;
			Host = parent != null ? parent.Manager : null;
			Name = name;
			Code = code;
			Style = style;
			// The rectangle is given inside the panel; it is kept in design units of the screen.
			Bounds = parent != null ? new Engine.Dimension(parent.Bounds.X + x, parent.Bounds.Y + y, w, h) : new Engine.Dimension(x, y, w, h);
			TextValues[0].SetText(text);
		}

		/// <summary>
		/// A widget of the GUI that a list or another widget places itself (parent may be null).
		/// </summary>
		public Widget(GuiManager host, string name, Panel parent, CommandCode code, string style, string text, float x, float y, float w, float h)
			: this(parent, name, code, style, text, x, y, w, h)
		{
			Host = host;
		}

		#region Text

		/// <summary>
		/// The shown text.
		/// </summary>
		public string av() { return TextValues[0].Value(); }

		public string GetText() { return av(); }

		/// <summary>
		/// Set the shown text.
		/// </summary>
		public void B(string text)
		{
			TextValues[0].SetText(text ?? StringTable.Text29());
		}

		public void A(TextSetting text)
		{
			TextValues[0] = text ?? new TextSetting(StringTable.Text29());
		}

		/// <summary>
		/// Set the shown text; notify sends the change to the handler.
		/// </summary>
		public void a(string text, bool notify)
		{
			B(text);
			if (notify && Changed != null)
				Changed(this);
		}

		/// <summary>
		/// The shown text read as a whole number (0 when it is none).
		/// </summary>
		public int Cp()
		{
			int value;
			return int.TryParse(av(), out value) ? value : 0;
		}

		#endregion

		#region Look

		public void B(float r, float g, float b, float a) { Colour = new Engine.ColourRGBA(r, g, b, a); }

		public void B(float x, float y)
		{
			ScaleX = x;
			ScaleY = y;
		}

		public void A(TextBlock.HorizontalAlign align) { Align = align; }

		/// <summary>
		/// Set the font (text style) by name.
		/// </summary>
		public void a(string font)
		{
			FontName = font;
			if (Host != null)
			{
				int index = Host.TextStyles.IndexOf(font);
				FontStyle = index >= 0 ? index : 0;
				ElementIndex = FontStyle;
			}
		}

		/// <summary>
		/// Set the tooltip (hint) text.
		/// </summary>
		public void C(string text) { Tooltip = text; }

		public void E(bool value) { AutoFit = value; }

		public void SetEnabled(bool value) { Enabled = value; }

		public void SetHover(bool value) { Hover = value; }

		public float ao() { return ScaleX; }

		public float aP() { return ScaleY; }

		/// <summary>
		/// Rectangle in design units.
		/// </summary>
		public Engine.Dimension t() { return Bounds; }

		public void a(ref Engine.Dimension area) { Bounds = area; }

		/// <summary>
		/// Rectangle in screen pixels.
		/// </summary>
		public Engine.Dimension ai()
		{
			if (Host != null && Host.Scaler != null)
				return Host.Scaler.ScaleDimension(Bounds);
			return Bounds;
		}

		public GuiManager.ElementLayout BG()
		{
			GuiManager.ElementLayout layout = new GuiManager.ElementLayout();
			layout.BeJ = 4f;
			layout.Bei = new Vector2(ScaleX, ScaleY);
			return layout;
		}

		#endregion

		#region State

		public bool IsShown() { return Visible; }

		public bool CanTakeFocus() { return Visible && Enabled && Clickable; }

		public bool IsSelector() { return ItemCount > 0; }

		public bool HasMoreItems() { return false; }

		public bool HitTest(float x, float y)
		{
			return x >= Bounds.X && x < Bounds.X + Bounds.W && y >= Bounds.Y && y < Bounds.Y + Bounds.H;
		}

		/// <summary>
		/// Enabled (true) or enabled and visible (false).
		/// </summary>
		public bool i(bool enabledOnly) { return enabledOnly ? Enabled : Enabled && Visible; }

		/// <summary>
		/// Whether the widget shows (the menu's visible buttons, the scoreboard's divider).
		/// </summary>
		public bool l() { return Visible; }

		/// <summary>
		/// Whether the widget is visible.
		/// </summary>
		public bool bA() { return Visible; }

		/// <summary>
		/// Whether a key repeat may act now.
		/// </summary>
		public bool I(bool repeat) { return Enabled; }

		/// <summary>
		/// Whether the text is drawn masked.
		/// </summary>
		public bool A(int line) { return State.IsMasked; }

		/// <summary>
		/// Make the widget the focused one of its panel.
		/// </summary>
		public void E()
		{
			if (ParentScreen != null)
				ParentScreen.Focused = this;
		}

		/// <summary>
		/// The caret moved: keep it inside the text.
		/// </summary>
		public void CR()
		{
			int length = TextSettingExtensions.GetLength(State.Text);
			if (State.CursorIndex > length)
				State.CursorIndex = length;
			if (State.CursorIndex < 0)
				State.CursorIndex = 0;
		}

		#endregion

		#region Events

		/// <summary>
		/// A new event record of this widget.
		/// </summary>
		public virtual PendingRequest ba()
		{
			PendingRequest request = new PendingRequest();
			request.Owner = this;
			request.SourceText = av();
			request.DisplayText = av();
			request.IsUserAction = true;
			request.Timestamp = Host != null && Host.vP != null ? Host.vP.NX : 0d;
			return request;
		}

		/// <summary>
		/// Send an event record to the owner screen of the panel.
		/// </summary>
		public bool A(PendingRequest request)
		{
			if (ParentScreen == null)
				return false;
			return ParentScreen.Dispatch(this, request);
		}

		/// <summary>
		/// Pressed: a text field starts editing, a selector steps to its next value, and the
		/// handler and the owner screen get the event.
		/// </summary>
		public virtual bool Press()
		{
			if (!Enabled || Busy)
				return false;
			if (State.Filter != InputFilter.Any || Bindings.TextBinding != null || Bindings.IntBinding != null)
			{
				HandleClick();
				return true;
			}
			if (Checkable)
				Checked = !Checked;
			if (DropDown && IsSelector())
			{
				if (!ListOpen)
				{
					ListOpen = true;
					return true;
				}
				ListOpen = false;
				for (int n = 0; n < ItemCount; n++)
				{
					Engine.Dimension row = ListRow(n);
					if (Host.A(ref row, null))
						Select(n, false);
				}
			}
			else if (IsSelector())
				Select(SelectedIndex + 1, false);
			PendingRequest request = ba();
			if (!DropDown && IsSelector())
				request.Direction = 1;
			if (Action != null)
				Action();
			if (Changed != null)
				Changed(this);
			RunCommand(request);
			A(request);
			PressedSecondary = false;
			return true;
		}

		/// <summary>
		/// Choose a value of the selector; notify runs the handler.
		/// </summary>
		public void Select(int index, bool notify)
		{
			if (ItemCount <= 0)
				return;
			if (index < 0)
				index = WrapAround ? ItemCount - 1 : 0;
			if (index >= ItemCount)
				index = WrapAround ? 0 : ItemCount - 1;
			SelectedIndex = index;
			B(ItemText(index));
			Value = index;
			if (notify && Changed != null)
				Changed(this);
		}

		public string ItemText(int index)
		{
			if (Formatter != null)
				return Formatter(index, this);
			if (Provider != null)
			{
				TextSetting text = Provider(index, this);
				return text != null ? text.Value() : StringTable.Text29();
			}
			if (index + 1 < TextValues.Length)
				return TextValues[index + 1].Value();
			return index.ToString();
		}

		/// <summary>
		/// A key command while focused: editing keys while editing, left and right on a selector.
		/// </summary>
		public bool HandleCommand(GameCommand command)
		{
			if (IsEditing)
				return HandleKey(command);
			return false;
		}

		/// <summary>
		/// A navigation event while focused: text editing takes it, a selector steps left/right.
		/// </summary>
		public virtual bool HandlePointerEvent(GuiManager.PointerEvent ev)
		{
			if (IsEditing)
				return HandlePointer(ev);
			if (IsSelector() && ev.Flag && (ev.Kind == GuiManager.PointerAction.DragStart || ev.Kind == GuiManager.PointerAction.Drag))
			{
				sbyte step = (sbyte)(ev.Kind == GuiManager.PointerAction.Drag ? 1 : -1);
				Select(SelectedIndex + step, true);
				PendingRequest request = ba();
				request.Direction = step;
				A(request);
				return true;
			}
			return false;
		}

		public virtual bool Scroll(float amount) { return HandleSlide(amount); }

		/// <summary>
		/// End editing without sending the text anywhere.
		/// </summary>
		public void CancelEdit()
		{
			State.Mode = 0;
			State.CursorIndex = 0;
			HasPendingChange = false;
			IsEditing = false;
		}

		#endregion

		#region Frame

		public virtual bool Update() { return false; }

		public virtual void Refresh() { }

		/// <summary>
		/// Draw the skin (the style sprite, else the one of the code's slot), the text and, while
		/// editing, the caret.
		/// </summary>
		public virtual void Draw(bool focused)
		{
			if (Host == null)
				return;
			Engine.ColourRGBA tint = Colour;
			if (!Enabled)
				tint = new Engine.ColourRGBA(Colour.R * 0.5f, Colour.G * 0.5f, Colour.B * 0.5f, Colour.Alpha);
			if (!Host.DrawFrame(Style, Bounds, tint) && (focused || Hover) && Clickable)
				Host.FillRect(Bounds, new Color(1f, 1f, 1f, 0.15f));
			if (Image != null)
			{
				Engine.Dimension area = new Engine.Dimension(Bounds.X + ImagePadding.X, Bounds.Y + ImagePadding.Y, Bounds.W - ImagePadding.X - ImagePadding.W, Bounds.H - ImagePadding.Y - ImagePadding.H);
				if (HasImageCoords)
					Image.A(ref ImageCoords);
				Image.a(area.X, area.Y, area.W, area.H);
				Image.Prepare();
			}
			if (PieShare.HasValue && PieColours != null)
				Host.DrawPie(Bounds, PieShare.Value, PieColours[0], PieColours[1], PieColours[2], Fade);
			BE();
			if (IsEditing)
				DrawCaret();
		}

		/// <summary>
		/// Draw the text.
		/// </summary>
		public void BE()
		{
			if (Host == null)
				return;
			GuiManager.ElementLayout layout = BG();
			Engine.Dimension area = new Engine.Dimension(Bounds.X + layout.BeJ, Bounds.Y, Bounds.W - 2f * layout.BeJ, Bounds.H);
			TextSetting text = State.IsMasked ? new TextSetting(new string('*', av().Length)) : TextValues[0];
			Host.DrawText(FontStyle, text, area, Align, Colour, ScaleX, ScaleY, AutoFit);
		}

		/// <summary>
		/// Put the text style back after a measured draw.
		/// </summary>
		public void Bf()
		{
			if (Host == null)
				return;
			TextBlock block = Host.WB.A(ElementIndex);
			if (block != null)
				block.SetScale(1f, 1f);
		}

		#endregion

		/// <summary>
		/// The skin slot of a code.
		/// </summary>
		public static Styles.SpriteSlot a(CommandCode code)
		{
			return code < 0 ? Styles.SpriteSlot.Slot0 : (Styles.SpriteSlot)(int)code;
		}
	}
}
