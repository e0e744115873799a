using System.Collections.Generic;
using App.Sessions;
using App.Toolkit;
using Core;

namespace App.Screens2
{
	/// <summary>
	/// The names the screens call the panel's members under.
	/// </summary>
	public partial class Panel
	{
		/// <summary>
		/// Panel behaviour switches the screens set after building it.
		/// </summary>
		public class PanelSettings
		{
			public bool AutoScroll = true;
		}

		public PanelSettings Settings = new PanelSettings();

		/// <summary>
		/// The widgets in the order the focus moves through them, when set.
		/// </summary>
		public List<TextBox2> FocusOrder;

		public WidgetGroup GetControls() { return ax(); }
		public WidgetGroup GetWidgets() { return ax(); }
		public WidgetGroup GetWidgetFactory() { return ax(); }
		public WidgetGroup GetBuilder() { return ax(); }
		public WidgetGroup Widgets() { return ax(); }

		public void SetColour(float r, float g, float b, float a) { A(r, g, b, a); }
		public void a(float r, float g, float b, float a) { A(r, g, b, a); }
		public void SetScale(float x, float y) { A(x, y); }
		public void SetOffset(float x, float y) { B(x, y); }
		public void SetPosition(float x, float y) { B(x, y); }
		public void SetAlignment(TextBlock.HorizontalAlign align) { A(align); }
		public void SetAlign(TextBlock.HorizontalAlign align) { A(align); }

		public void SetOwner(ScreenBase owner) { A(owner); }
		public void SetScreen(ScreenBase owner) { A(owner); }
		public void SetController(ScreenBase owner) { A(owner); }
		public void SetHandler(ScreenBase owner) { A(owner); }
		public void AttachTo(ScreenBase owner) { A(owner); }
		public void AttachScreen(ScreenBase owner) { A(owner); }

		/// <summary>
		/// Fade the panel's colour to a brightness.
		/// </summary>
		public void B(float brightness) { A(brightness, brightness, brightness, Colour.Alpha); }

		/// <summary>
		/// Move and size the panel.
		/// </summary>
		public void B(float x, float y, float w, float h) { Bounds = new Engine.Dimension(x, y, w, h); }

		public Engine.Dimension Y() { return Bounds; }

		public Engine.ColourRGBA w() { return Colour; }

		/// <summary>
		/// Drop the commands and key handlers of the widgets, before they are given again.
		/// </summary>
		public void BA()
		{
			foreach (TextBox2 widget in AllWidgets())
			{
				widget.Command = null;
				widget.KeyHandler = null;
			}
		}

		public Engine.Dimension GetBounds() { return Bounds; }

		/// <summary>
		/// The focused widget of the panel (log: report when there is none).
		/// </summary>
		public TextBox2 E(bool log) { return Focused; }

		public TextBox2 g() { return Focused; }

		public bool A(TextBox2 widget) { return Contains(widget); }

		public bool Owns(TextBox2 widget) { return Contains(widget); }

		/// <summary>
		/// The order the focus moves through the widgets (wrap: from the last back to the first).
		/// </summary>
		public void A(List<TextBox2> widgets, bool wrap, bool log)
		{
			FocusOrder = widgets;
			TextBox2.A(widgets);
			if (wrap && widgets.Count > 0 && widgets[widgets.Count - 1] != null)
				widgets[widgets.Count - 1].NextInChain = widgets[0];
		}

		/// <summary>
		/// Show or hide the panel; immediate skips the fade.
		/// </summary>
		public void A(bool visible, bool immediate) { SetVisible(visible); }

		public void D(bool visible) { SetVisible(visible); }

		/// <summary>
		/// Set the panel's title text.
		/// </summary>
		public void d(string title) { Options.Bib = title; }

		/// <summary>
		/// Focus the widget at an index of the focus order (or of the panel).
		/// </summary>
		public void A(int index)
		{
			List<TextBox2> list = FocusOrder ?? new List<TextBox2>(AllWidgets());
			if (index >= 0 && index < list.Count)
				Focused = list[index];
		}

		public void Focus() { ao(); }

		public void Show() { SetVisible(true); }

		public void Hide() { SetVisible(false); }

		public void Invalidate(bool widgets, bool focus) { Relayout(widgets, focus, false); }

		/// <summary>
		/// The panel's scroll bar, or null.
		/// </summary>
		public ScrollBar GetScroller()
		{
			foreach (TextBox2 widget in AllWidgets())
			{
				if (widget is ScrollBar)
					return (ScrollBar)widget;
			}
			return null;
		}

		public void Clear()
		{
			foreach (WidgetGroup group in Groups)
				group.Widgets.Clear();
			Focused = null;
			Pressed = null;
		}

		public void Relayout(bool widgets, bool focus, bool log)
		{
			if (widgets)
				SortButtons();
			if (focus)
				HandleFocus();
		}
	}
}
