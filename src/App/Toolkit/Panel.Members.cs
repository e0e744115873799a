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
		/// One row of widgets in the panel's arrangement; an empty row is a gap.
		/// </summary>
		public class Row
		{
			public List<Widget> Widgets;

			public Row(params Widget[] widgets) { Widgets = new List<Widget>(widgets); }
		}

		public class WidgetRow : Row
		{
			public WidgetRow(params Widget[] widgets) : base(widgets) { }
		}

		/// <summary>
		/// A key command for the panel; true if it was taken.
		/// </summary>
		public delegate bool bru(GameCommand command, Panel source);

		public bru KeyHandler;

		/// <summary>
		/// The rows the focus moves through: up and down between rows, left and right in one.
		/// </summary>
		public List<Row> Rows = new List<Row>();

		public void A(bru handler) { KeyHandler = handler; }

		/// <summary>
		/// The object whose key handler the panel runs (null without one).
		/// </summary>
		public object a(bool quiet) { return KeyHandler != null ? KeyHandler.Target : null; }

		public void Arrange(List<Row> rows)
		{
			Rows = new List<Row>(rows);
			List<Widget> order = new List<Widget>();
			foreach (Row row in Rows)
			{
				foreach (Widget widget in row.Widgets)
				{
					if (widget != null)
						order.Add(widget);
				}
			}
			FocusOrder = order;
		}

		public void AddRows(List<Row> rows)
		{
			List<Row> all = new List<Row>(Rows);
			all.AddRange(rows);
			Arrange(all);
		}

		public void A(List<WidgetRow> rows) { AddRows(new List<Row>(rows)); }

		/// <summary>
		/// Drop the row arrangement.
		/// </summary>
		public void aj()
		{
			Rows.Clear();
			FocusOrder = null;
		}

		/// <summary>
		/// Move the focus through the rows; false when there is no row arrangement to follow.
		/// </summary>
		public bool MoveInRows(int dx, int dy)
		{
			if (Focused == null || Rows.Count == 0)
				return false;
			int rowIndex = Rows.FindIndex(r => r.Widgets.Contains(Focused));
			if (rowIndex < 0)
				return false;
			int column = Rows[rowIndex].Widgets.IndexOf(Focused);
			if (dx != 0)
			{
				for (int c = column + dx; c >= 0 && c < Rows[rowIndex].Widgets.Count; c += dx)
				{
					Widget widget = Rows[rowIndex].Widgets[c];
					if (widget != null && widget.CanTakeFocus())
					{
						Focused = widget;
						return true;
					}
				}
				return true;
			}
			for (int r = rowIndex + dy; r >= 0 && r < Rows.Count; r += dy)
			{
				List<Widget> widgets = Rows[r].Widgets;
				for (int c = System.Math.Min(column, widgets.Count - 1); c >= 0; c--)
				{
					if (widgets[c] != null && widgets[c].CanTakeFocus())
					{
						Focused = widgets[c];
						return true;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// The widgets in the order the focus moves through them, when set.
		/// </summary>
		public List<Widget> FocusOrder;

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
		/// Fade the panel: its colour's alpha (HudLayout: "the score panel's alpha follows scoreFade").
		/// </summary>
		public void B(float alpha) { A(Colour.R, Colour.G, Colour.B, alpha); }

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
			foreach (Widget widget in AllWidgets())
			{
				widget.Command = null;
				widget.KeyHandler = null;
			}
		}

		/// <summary>
		/// The focused widget of the panel (log: report when there is none).
		/// </summary>
		public Widget E(bool log) { return Focused; }

		public Widget g() { return Focused; }

		public bool A(Widget widget) { return Contains(widget); }

		public bool Owns(Widget widget) { return Contains(widget); }

		/// <summary>
		/// The order the focus moves through the widgets (wrap: from the last back to the first).
		/// </summary>
		public void A(List<Widget> widgets, bool wrap, bool log)
		{
			FocusOrder = widgets;
			Widget.A(widgets);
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
			List<Widget> list = FocusOrder ?? new List<Widget>(AllWidgets());
			if (index >= 0 && index < list.Count)
				Focused = list[index];
		}

		public void Focus() { ao(); }

		public Widget GetActionButton() { return ActionButton; }
		public Widget GetOkButton() { return ActionButton; }
		public Widget GetBackButton() { return BackButton; }
		public bool IsActionButton(Widget widget) { return widget != null && widget == ActionButton; }
		public bool IsCloseButton(Widget widget) { return widget != null && widget == CloseButton; }
		public bool IsCloseControl(Widget widget) { return widget != null && (widget == CloseButton || widget == BackButton); }

		public void Show() { SetVisible(true); }

		public void Hide() { SetVisible(false); }

		public void Invalidate(bool widgets, bool focus) { Relayout(widgets, focus, false); }

		/// <summary>
		/// The panel's scroll bar, or null.
		/// </summary>
		public ScrollBar GetScroller()
		{
			foreach (Widget widget in AllWidgets())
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
