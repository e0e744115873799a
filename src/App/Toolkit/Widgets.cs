using System;
using System.Collections.Generic;
using App.Screens2;
using App.Sessions;
using App.Toolkit;
using Microsoft.Xna.Framework;
using Resources;

namespace App.Toolkit
{
	/// <summary>
	/// A push button.
	/// </summary>
	public class ButtonControl : Widget
	{
		public ButtonControl(Panel parent, string name, string style, string text, float x, float y, float w, float h)
			: base(parent, name, CommandCode.One, style, text, x, y, w, h)
		{
		}


		/// <summary>
		/// The slider's value (0 to 1).
		/// </summary>
		public float J() { return Value; }

		/// <summary>
		/// The value as a whole number (a 0 to 100 range).
		/// </summary>
		public byte K() { return (byte)Math.Round(Value); }

		public delegate void SliderChangedHandler(Slider slider);

		/// <summary>
		/// Bind the slider to a value; the handler runs when the user moves it.
		/// </summary>
		public void A<T>(T value, SliderChangedHandler handler, bool notify)
		{
			Value = Convert.ToSingle(value);
			Changed = handler != null ? new ControlEventHandler(w => handler((Slider)this)) : null;
			if (notify && handler != null)
				handler((Slider)this);
		}

		public void Bind<T>(T value, SliderChangedHandler handler, bool notify = false) { A(value, handler, notify); }

		public float MinValue;

		public float MaxValue = 1f;

		/// <summary>
		/// The value range: the slider moves between min and max by step (0: a tenth of it).
		/// </summary>
		public void SetRange(float min, float max, float value, float step)
		{
			MinValue = min;
			MaxValue = max;
			Value = value < min ? min : (value > max ? max : value);
			Step = step > 0f ? step : (max - min) / 10f;
		}

		public float Step = 0.1f;

		/// <summary>
		/// The value range, as SetRange (SoundOptionsScreen: 0..1 for the effect sliders, 0..100 for
		/// the music one).
		/// </summary>
		public new void A(float min, float max, float value, float step) { SetRange(min, max, value, step); }

		public override bool HandlePointerEvent(GuiManager.PointerEvent ev)
		{
			if (ItemCount <= 0 && ev.Flag && (ev.Kind == GuiManager.PointerAction.DragStart || ev.Kind == GuiManager.PointerAction.Drag))
			{
				Value = System.Math.Max(MinValue, System.Math.Min(MaxValue, Value + (ev.Kind == GuiManager.PointerAction.Drag ? Step : -Step)));
				if (Changed != null)
					Changed(this);
				A(ba());
				return true;
			}
			return base.HandlePointerEvent(ev);
		}
		}

	/// <summary>
	/// A button that steps through a list of values (a selector).
	/// </summary>
	public class Slider : ButtonControl
	{
		public Slider(Panel parent, string name, string style, string text, float x, float y, float w, float h)
			: base(parent, name, style, text, x, y, w, h)
		{
		}

		/// <summary>
		/// The slider shows its value as its text.
		/// </summary>
		public bool ShowValue;

		/// <summary>
		/// Let the slider take focus (and presses), let stepping past an end wrap to the other, and
		/// show the value as the text.
		/// </summary>
		public void Configure(bool focusable, bool wrap, bool showValue)
		{
			ShowValue = showValue;
			WrapAround = wrap;
			Clickable = focusable;
		}

		public override void Draw(bool focused)
		{
			if (ShowValue)
				B(K().ToString());
			base.Draw(focused);
		}
	}

	/// <summary>
	/// A slider with a value range.
	/// </summary>
	public class SliderControl : Widget
	{
		public SliderControl(Panel parent, string name, string style, string text, float x, float y, float w, float h)
			: base(parent, name, CommandCode.One, style, text, x, y, w, h)
		{
		}
	}

	/// <summary>
	/// A text label; it takes no focus.
	/// </summary>
	public class Label : Widget
	{
		public Label(Panel parent, string name, string style, string text, float x, float y, float w, float h)
			: base(parent, name, CommandCode.Two, style, text, x, y, w, h)
		{
			Clickable = false;
		}
	}

	/// <summary>
	/// A multi-line text field.
	/// </summary>
	public class TextArea : Widget
	{
		public TextArea(Panel parent, string name, string style, string text, float x, float y, float w, float h)
			: base(parent, name, CommandCode.Ten, style, text, x, y, w, h)
		{
			AutoFit = true;
		}
	}

	/// <summary>
	/// An image.
	/// </summary>
	public class Icon : Widget
	{
		/// <summary>
		/// Colour and scale of the text lines (by line number).
		/// </summary>
		public Dictionary<int, Engine.ColourRGBA> LineColours = new Dictionary<int, Engine.ColourRGBA>();

		public Dictionary<int, Vector2> LineScales = new Dictionary<int, Vector2>();

		public float LineSpacing = 1f;

		public Icon(Panel parent, string name, string style, float x, float y, float w, float h)
			: base(parent, name, CommandCode.Zero, style, StringTable.Text29(), x, y, w, h)
		{
			Clickable = false;
		}

		public void SetLineStyle(int line, Engine.ColourRGBA colour, float scaleX, float scaleY)
		{
			LineColours[line] = colour;
			LineScales[line] = new Vector2(scaleX, scaleY);
		}

		public void SetLineSpacing(float spacing) { LineSpacing = spacing; }
	}

	/// <summary>
	/// A scroll bar.
	/// </summary>
	public class ScrollBar : Widget
	{
		public ScrollBar(Panel parent, string name, string style, float x, float y, float w, float h)
			: base(parent, name, CommandCode.Zero, style, StringTable.Text29(), x, y, w, h)
		{
		}

		public bool IsActive() { return Visible && Enabled; }
	}

	/// <summary>
	/// A badge drawn over other widgets.
	/// </summary>
	public class Badge : Widget
	{
		public Badge(Panel parent, string name, string style, float x, float y, float w, float h)
			: base(parent, name, CommandCode.Zero, style, StringTable.Text29(), x, y, w, h)
		{
			Clickable = false;
		}
	}

	/// <summary>
	/// A progress arc (spinner).
	/// </summary>
	public class ArcControl : Widget
	{
		public ArcControl(Panel parent, string name, string style, float x, float y, float w, float h)
			: base(parent, name, CommandCode.Zero, style, StringTable.Text29(), x, y, w, h)
		{
			Clickable = false;
		}
	}
}

namespace App.Screens
{
	/// <summary>
	/// A list widget: rows of cells in columns (widths in percent of the widget), an optional
	/// header row, a scroll position and per-cell colours and scales.
	/// </summary>
	public class Backdrop : App.Toolkit.Widget
	{
		public enum SizeKey
		{
			VisibleRows = 0,
			Bxz = VisibleRows,
			BYA = 1,
			BYB = 2
		}

		public class ItemListOptions
		{
			public bool UseHeaders;

			public bool UseLines;

			public bool UseSelection;

			public bool UseScrolling;
		}

		public ItemListOptions ListOptions = new ItemListOptions();

		public List<string[]> Rows = new List<string[]>();

		public float[] ColumnWidths = new float[0];

		public TextBlock.HorizontalAlign[] ColumnAligns = new TextBlock.HorizontalAlign[0];

		public TextSetting[] Headers = new TextSetting[0];

		public Dictionary<long, Engine.ColourRGBA> CellColours = new Dictionary<long, Engine.ColourRGBA>();

		public Dictionary<long, Vector2> CellScales = new Dictionary<long, Vector2>();

		public bool Scrolling;

		public bool FrameEnabled;

		private bool overlay;

		/// <summary>
		/// Text scale and colour of the header row, and of the rows by kind (0 plain, 1 chosen);
		/// null keeps the widget's own.
		/// </summary>
		public Vector2? HeaderScale;

		public Engine.ColourRGBA? HeaderColour;

		public Vector2?[] KindScales = new Vector2?[2];

		public Engine.ColourRGBA?[] KindColours = new Engine.ColourRGBA?[2];

		/// <summary>
		/// How far the header row sits above the list's top.
		/// </summary>
		public float HeaderUp;

		public Backdrop(Panel parent, string name, string style, float x, float y, float w, float h)
			: base(parent, name, CommandCode.Zero, style, StringTable.Text29(), x, y, w, h)
		{
			VisibleRows = 1;
		}

		private static long Key(int row, int column) { return ((long)row << 16) | (uint)column; }

		public void SetListOptions(ItemListOptions options) { ListOptions = options ?? new ItemListOptions(); }

		/// <summary>
		/// The list's options; a null argument keeps that option as it is.
		/// </summary>
		public void A(bool? headers, bool? lines, bool? selection, bool? scrolling, sbyte? selectMode, bool? frame, float? headerUp)
		{
			if (headers.HasValue)
				ListOptions.UseHeaders = headers.Value;
			if (lines.HasValue)
				ListOptions.UseLines = lines.Value;
			if (selection.HasValue)
				ListOptions.UseSelection = selection.Value;
			if (scrolling.HasValue)
				ListOptions.UseScrolling = Scrolling = scrolling.Value;
			if (selectMode.HasValue)
				g(selectMode.Value);
			if (frame.HasValue)
				FrameEnabled = frame.Value;
			if (headerUp.HasValue)
				HeaderUp = headerUp.Value;
		}

		/// <summary>
		/// The list's options with their settings: the header row (how far above the top, its
		/// text scale), the selection (the chosen rows' text scale), scrolling (rows a step
		/// moves) and the frame (its opacity). A negative number keeps that setting as it is.
		/// </summary>
		public void A(bool headers, float headerUp, float headerScaleX, float headerScaleY, bool selection, float chosenScaleX, float chosenScaleY, bool scrolling, float scrollRows, bool frame, float fade)
		{
			A(headers, null, selection, scrolling, null, frame, headerUp >= 0f ? headerUp : (float?)null);
			if (headerScaleX >= 0f && headerScaleY >= 0f)
				HeaderScale = new Vector2(headerScaleX, headerScaleY);
			if (chosenScaleX >= 0f && chosenScaleY >= 0f)
				KindScales[1] = new Vector2(chosenScaleX, chosenScaleY);
			if (scrollRows >= 0f)
				ScrollRows = System.Math.Max(1, (int)scrollRows);
			if (fade >= 0f)
				Fade = fade;
		}

		/// <summary>
		/// Rows one scroll step moves.
		/// </summary>
		public int ScrollRows = 1;

		/// <summary>
		/// Text scale and colour of the header row.
		/// </summary>
		public void A(float scaleX, float scaleY, float r, float g, float b, float a)
		{
			HeaderScale = new Vector2(scaleX, scaleY);
			HeaderColour = new Engine.ColourRGBA(r, g, b, a);
		}

		/// <summary>
		/// Text scale and colour of the rows of a kind (0 plain, 1 chosen).
		/// </summary>
		public void A(sbyte kind, float scaleX, float scaleY, float r, float g, float b, float a)
		{
			if (kind < 0 || kind >= KindColours.Length)
				return;
			KindScales[kind] = new Vector2(scaleX, scaleY);
			KindColours[kind] = new Engine.ColourRGBA(r, g, b, a);
		}

		public Engine.Dimension GetArea() { return Bounds; }

		public void SetColumnCount(int count)
		{
			ColumnWidths = new float[count];
			ColumnAligns = new TextBlock.HorizontalAlign[count];
			for (int n = 0; n < count; n++)
				ColumnWidths[n] = 100f / count;
		}

		public void A(int count) { SetColumnCount(count); }

		public void SetColumnWidth(int column, float percent, bool relative)
		{
			if (column >= 0 && column < ColumnWidths.Length)
				ColumnWidths[column] = relative ? percent : percent * 100f / (Bounds.W > 0f ? Bounds.W : 1f);
		}

		public void A(int column, int percent, bool relative) { SetColumnWidth(column, percent, relative); }

		public void A(int[] percents)
		{
			SetColumnCount(percents.Length);
			for (int n = 0; n < percents.Length; n++)
				ColumnWidths[n] = percents[n];
		}

		public void SetColumnAlignment(int column, TextBlock.HorizontalAlign align)
		{
			if (column >= 0 && column < ColumnAligns.Length)
				ColumnAligns[column] = align;
		}

		public void A(int column, TextBlock.HorizontalAlign align) { SetColumnAlignment(column, align); }

		public void A(TextBlock.HorizontalAlign[] aligns)
		{
			for (int n = 0; n < aligns.Length && n < ColumnAligns.Length; n++)
				ColumnAligns[n] = aligns[n];
		}

		/// <summary>
		/// The number of rows shown at once (or, for the other keys, the row height class).
		/// </summary>
		public void SetSize(SizeKey key, int? rows)
		{
			if (key == SizeKey.VisibleRows && rows.HasValue)
				VisibleRows = rows.Value > 0 ? rows.Value : 1;
			else if (!rows.HasValue)
				VisibleRows = System.Math.Max(1, (int)(Bounds.H / (key == SizeKey.BYB ? 40f : 25f)));
		}

		public void A(SizeKey key, int? rows) { SetSize(key, rows); }

		public void A(SizeKey key) { SetSize(key, null); }

		public void SetScrolling(bool enabled, bool bar) { Scrolling = enabled; }

		public void EnableScrolling() { Scrolling = true; }

		public void EnableFrame() { FrameEnabled = true; }

		public void SetHeaders(TextSetting[] headers)
		{
			Headers = headers ?? new TextSetting[0];
			ListOptions.UseHeaders = true;
		}

		public void A(int column, TextSetting header)
		{
			if (column < 0)
				return;
			if (column >= Headers.Length)
				System.Array.Resize(ref Headers, column + 1);
			Headers[column] = header;
		}

		public void a(string[] headers)
		{
			TextSetting[] list = new TextSetting[headers.Length];
			for (int n = 0; n < headers.Length; n++)
				list[n] = new TextSetting(headers[n]);
			SetHeaders(list);
		}

		public void A(string[] cells) { AddRow(cells); }

		public int RowCount() { return Rows.Count; }

		public void ClearRows()
		{
			Rows.Clear();
			RowItems.Clear();
			CellColours.Clear();
			CellScales.Clear();
			Selection.Clear();
			Overlays.Clear();
			ItemCount = 0;
		}

		public void h() { ClearRows(); }

		public void AddRow(string[] cells)
		{
			Rows.Add(cells ?? new string[ColumnWidths.Length]);
			RowItems.Add(Rows.Count - 1);
			ItemCount = Rows.Count;
		}

		/// <summary>
		/// The item each row shows (rows move when the list is sorted).
		/// </summary>
		public List<int> RowItems = new List<int>();

		/// <summary>
		/// Show the rows sorted by their first cell, or in item order.
		/// </summary>
		public void SetSortable(bool sorted)
		{
			int[] order = new int[Rows.Count];
			for (int n = 0; n < order.Length; n++)
				order[n] = n;
			if (sorted)
				System.Array.Sort(order, (p, q) => string.Compare(Rows[p].Length > 0 ? Rows[p][0] : null, Rows[q].Length > 0 ? Rows[q][0] : null, System.StringComparison.CurrentCulture));
			else
				System.Array.Sort(order, (p, q) => RowItems[p].CompareTo(RowItems[q]));
			int chosen = bL() >= 0 && bL() < RowItems.Count ? RowItems[bL()] : -1;
			List<string[]> rows = Rows;
			List<int> items = RowItems;
			Rows = new List<int>(order).ConvertAll(n => rows[n]);
			RowItems = new List<int>(order).ConvertAll(n => items[n]);
			Selection.Clear();
			if (chosen >= 0)
				Selection.Add(RowItems.IndexOf(chosen));
		}

		/// <summary>
		/// Add an empty row.
		/// </summary>
		public void I() { AddRow(new string[System.Math.Max(1, ColumnWidths.Length)]); }

		public void SetRow(int row, string[] cells)
		{
			if (row >= 0 && row < Rows.Count)
				Rows[row] = cells;
		}

		public void A(int row, int column, string text)
		{
			if (row < 0 || row >= Rows.Count || column < 0)
				return;
			string[] cells = Rows[row];
			if (column >= cells.Length)
			{
				System.Array.Resize(ref cells, column + 1);
				Rows[row] = cells;
			}
			cells[column] = text;
		}

		public void SetCellColour(int row, int column, Engine.ColourRGBA colour) { CellColours[Key(row, column)] = colour; }

		public void SetCellScale(int row, int column, Vector2 scale) { CellScales[Key(row, column)] = scale; }

		public int GetFirstVisibleRow() { return FirstRow; }

		public int M() { return FirstRow; }

		public int GetLastVisibleRow() { return System.Math.Min(Rows.Count, FirstRow + VisibleRows) - 1; }

		public int m() { return GetLastVisibleRow(); }

		public new void ScrollTo(int row)
		{
			FirstRow = System.Math.Max(0, System.Math.Min(row, Rows.Count - VisibleRows));
		}

		public void B(int row) { ScrollTo(row); }

		public void A(int row, Engine.ColourRGB colour) { RowColours[row] = new Engine.ColourRGBA(colour.R, colour.G, colour.B, 1f); }

		/// <summary>
		/// The chosen row.
		/// </summary>
		public new int k() { return bL(); }

		/// <summary>
		/// The chosen rows, in the order they were chosen.
		/// </summary>
		public new List<int> L() { return new List<int>(Selection); }

		private float RowHeight()
		{
			int rows = VisibleRows + (ListOptions.UseHeaders ? 1 : 0);
			return Bounds.H / (rows > 0 ? rows : 1);
		}

		public bool TryGetRowArea(int row, out Engine.Dimension area)
		{
			float height = RowHeight();
			int shown = row - FirstRow + (ListOptions.UseHeaders ? 1 : 0);
			area = new Engine.Dimension(Bounds.X, Bounds.Y + shown * height, Bounds.W, height);
			return row >= FirstRow && row < FirstRow + VisibleRows && row < Rows.Count;
		}

		public bool TryGetCellArea(int row, int column, out Engine.Dimension area)
		{
			bool shown = TryGetRowArea(row, out area);
			if (column < 0 || column >= ColumnWidths.Length)
				return false;
			float x = area.X;
			for (int n = 0; n < column; n++)
				x += Bounds.W * ColumnWidths[n] / 100f;
			area = new Engine.Dimension(x, area.Y, Bounds.W * ColumnWidths[column] / 100f, area.H);
			return shown;
		}

		public bool a(int row, int column, out Engine.Dimension area) { return TryGetCellArea(row, column, out area); }

		/// <summary>
		/// Lay a widget over a cell, inset by the margin; it shows while the cell does.
		/// </summary>
		public void A(int row, int column, App.Toolkit.Widget widget, Vector2 margin)
		{
			Overlays.Remove(Overlays.Find(o => o.Widget == widget));
			Overlays.Add(new Overlay { Row = row, Column = column, Widget = widget, Margin = margin });
			LayOver(Overlays[Overlays.Count - 1]);
		}

		private class Overlay
		{
			public int Row;

			public int Column;

			public App.Toolkit.Widget Widget;

			public Vector2 Margin;
		}

		private List<Overlay> Overlays = new List<Overlay>();

		private void LayOver(Overlay overlay)
		{
			Engine.Dimension cell;
			overlay.Widget.d(TryGetCellArea(overlay.Row, overlay.Column, out cell));
			overlay.Widget.A(cell.X + overlay.Margin.X, cell.Y + overlay.Margin.Y, cell.W - 2f * overlay.Margin.X, cell.H - 2f * overlay.Margin.Y);
		}

		/// <summary>
		/// Redo the list after its rows changed: the scroll position and the chosen rows are kept
		/// within the rows, and the widgets laid over cells move to their cells (or hide).
		/// </summary>
		public void Refresh()
		{
			ItemCount = Rows.Count;
			FirstRow = System.Math.Max(0, System.Math.Min(FirstRow, Rows.Count - VisibleRows));
			Selection.RemoveAll(row => row >= Rows.Count);
			foreach (Overlay overlay in Overlays)
				LayOver(overlay);
		}

		public void a() { Refresh(); }

		public void o() { Refresh(); }

		/// <summary>
		/// Drawing over the rows between BeginOverlay and EndOverlay (the layout callback's pass).
		/// </summary>
		public void BeginOverlay(bool clip) { overlay = true; }

		public void C(bool clip) { BeginOverlay(clip); }

		public void EndOverlay() { overlay = false; }

		public void T() { EndOverlay(); }

		public bool IsInOverlay() { return overlay; }

		/// <summary>
		/// The row the last press hit, or -1; its event carries it as LineIndex.
		/// </summary>
		private int pressedRow = -1;

		public override bool Press()
		{
			if (!Enabled || Host == null)
				return false;
			pressedRow = -1;
			for (int row = FirstRow; row < FirstRow + VisibleRows && row < Rows.Count; row++)
			{
				Engine.Dimension area;
				if (TryGetRowArea(row, out area) && Host.A(ref area, null))
				{
					A(row, (sbyte)0);
					pressedRow = row;
					break;
				}
			}
			return base.Press();
		}

		public override PendingRequest ba()
		{
			PendingRequest request = base.ba();
			request.LineIndex = pressedRow;
			return request;
		}

		public override bool Scroll(float amount)
		{
			if (!Scrolling)
				return false;
			ScrollTo(FirstRow + (amount > 0f ? ScrollRows : -ScrollRows));
			Refresh();
			return true;
		}

		public override void Draw(bool focused)
		{
			base.Draw(focused);
			if (Host == null)
				return;
			if (ListOptions.UseHeaders)
			{
				float height = RowHeight();
				float x = Bounds.X;
				for (int column = 0; column < ColumnWidths.Length; column++)
				{
					float w = Bounds.W * ColumnWidths[column] / 100f;
					Vector2 headerScale = HeaderScale ?? new Vector2(ScaleX, ScaleY);
					if (column < Headers.Length && Headers[column] != null)
						Host.DrawText(FontStyle, Headers[column], new Engine.Dimension(x, Bounds.Y - HeaderUp, w, height), ColumnAligns[column], HeaderColour ?? Colour, headerScale.X, headerScale.Y, false);
					x += w;
				}
			}
			for (int row = FirstRow; row < FirstRow + VisibleRows && row < Rows.Count; row++)
			{
				Engine.Dimension rowArea;
				TryGetRowArea(row, out rowArea);
				if (Selection.Contains(row) && ListOptions.UseSelection)
					Host.FillRect(rowArea, new Color(1f, 1f, 1f, 0.2f));
				for (int column = 0; column < ColumnWidths.Length && column < Rows[row].Length; column++)
				{
					Engine.Dimension cell;
					TryGetCellArea(row, column, out cell);
					Engine.ColourRGBA colour;
					int kind = Selection.Contains(row) ? 1 : 0;
					if (!CellColours.TryGetValue(Key(row, column), out colour) && !RowColours.TryGetValue(row, out colour))
						colour = KindColours[kind] ?? Colour;
					Vector2 scale;
					if (!CellScales.TryGetValue(Key(row, column), out scale))
						scale = KindScales[kind] ?? new Vector2(ScaleX, ScaleY);
					if (Rows[row][column] != null)
						Host.DrawText(FontStyle, new TextSetting(Rows[row][column]), cell, ColumnAligns[column], colour, scale.X, scale.Y, false);
				}
			}
			if (LayoutCallback != null)
			{
				for (int row = FirstRow; row < FirstRow + VisibleRows && row < Rows.Count; row++)
				{
					Engine.Dimension rowArea;
					TryGetRowArea(row, out rowArea);
					LayoutCallback(this, in rowArea, Selection.Contains(row) ? Styles.DrawMode.Pressed : Styles.DrawMode.Idle, row);
				}
			}
		}
	}
}
