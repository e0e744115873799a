using System.Collections.Generic;
using App.Screens2;
using App.Sessions;
using App.Toolkit;
using Engine;
using Microsoft.Xna.Framework;

namespace App.Screens
{
	/// <summary>
	/// The line graph widget of the statistics page: one or more series of points over a value
	/// range, each drawn as a line over a filled area, with the axis lines, a grid line at the top
	/// of the range, and four labels (the top value, the unit, the first and the last point).
	/// </summary>
	public class ColourSet : Widget
	{
		public enum bqr
		{
			BXE
		}

		public enum bqs
		{
			BXg,
			BXG
		}

		/// <summary>
		/// How the graph is drawn.
		/// </summary>
		public struct GraphStyle
		{
			public bqr BXh;
			public bool BXI;
			public bqs BXi;
			public bool BXj;
			public float BXK;
			public float BXL;
			public float BXk;
			public float BXl;
			public float BXM;
		}

		/// <summary>
		/// The colours of the axis lines, the grid line and the labels.
		/// </summary>
		public class C
		{
			public ColourRGBA BXp;
			public ColourRGBA BXQ;
			public ColourRGBA BXq;
		}

		private class Series
		{
			public float LineWidth;
			public ColourRGBA Fill;
			public ColourRGBA Line;
			public List<Vector2> Points = new List<Vector2>();
		}

		private List<Series> series = new List<Series>();
		private GraphStyle graphStyle;
		private C axisStyle = new C();
		private decimal minX, maxX, minY, maxY;
		private bool clamp;
		private bool shown;
		private float labelScale = 1f;
		private string topLabel, unitLabel, startLabel, endLabel;

		public ColourSet(Panel parent, string name, string style, float x, float y, float w, float h)
			: base(parent, name, CommandCode.Zero, style, Resources.StringTable.Text29(), x, y, w, h)
		{
			maxX = 1;
			maxY = 1;
		}

		public void A(GraphStyle style) { graphStyle = style; }

		public void A(C style) { if (style != null) axisStyle = style; }

		/// <summary>
		/// The scale of the labels' text.
		/// </summary>
		public void J(float scale) { labelScale = scale; }

		/// <summary>
		/// Moves the bottom edge, keeping the top.
		/// </summary>
		public void s(float bottom) { Bounds.H = bottom - Bounds.Y; }

		/// <summary>
		/// Drops every series; nothing is drawn until the graph is shown again.
		/// </summary>
		public void H()
		{
			series.Clear();
			shown = false;
		}

		public void A(float lineWidth, ColourRGBA fill, ColourRGBA line)
		{
			series.Add(new Series { LineWidth = lineWidth, Fill = fill, Line = line });
		}

		/// <summary>
		/// Drops the points of every series, keeping the series.
		/// </summary>
		public void j()
		{
			foreach (Series s in series)
				s.Points.Clear();
		}

		/// <summary>
		/// The value range of both axes and the number of points expected; with clamp set, points
		/// outside the range are drawn at its edge.
		/// </summary>
		public void A(decimal minX, decimal maxX, int count, decimal minY, decimal maxY, bool clamp)
		{
			this.minX = minX;
			this.maxX = maxX > minX ? maxX : minX + 1;
			this.minY = minY;
			this.maxY = maxY > minY ? maxY : minY + 1;
			this.clamp = clamp;
			foreach (Series s in series)
				s.Points.Capacity = System.Math.Max(s.Points.Capacity, count);
		}

		/// <summary>
		/// Adds a point to a series; points at the same x make a step.
		/// </summary>
		public void A(int index, int x, decimal y, string label)
		{
			if (index < 0 || index >= series.Count)
				return;
			series[index].Points.Add(new Vector2(x, (float)y));
		}

		public void A(bool show) { shown = show; }

		public void A(string top, string unit, string start, string end)
		{
			topLabel = top;
			unitLabel = unit;
			startLabel = start;
			endLabel = end;
		}

		public override void Draw(bool focused)
		{
			base.Draw(focused);
			if (Host == null || !shown)
				return;
			float labelHeight = Bounds.H * 0.15f;
			Engine.Dimension plot = new Engine.Dimension(Bounds.X, Bounds.Y + labelHeight, Bounds.W, Bounds.H - 2f * labelHeight);
			foreach (Series s in series)
				DrawSeries(s, plot);
			Host.FillRect(new Engine.Dimension(plot.X, plot.Y, plot.W, 1f), ToColor(axisStyle.BXQ));
			Host.FillRect(new Engine.Dimension(plot.X, plot.Y + plot.H, plot.W, 1f), ToColor(axisStyle.BXp));
			Host.FillRect(new Engine.Dimension(plot.X, plot.Y, 1f, plot.H), ToColor(axisStyle.BXp));
			float half = Bounds.W / 2f;
			DrawLabel(topLabel, new Engine.Dimension(Bounds.X, Bounds.Y, half, labelHeight), TextBlock.HorizontalAlign.Left);
			DrawLabel(unitLabel, new Engine.Dimension(Bounds.X + half, Bounds.Y, half, labelHeight), TextBlock.HorizontalAlign.Right);
			DrawLabel(startLabel, new Engine.Dimension(Bounds.X, plot.Y + plot.H, half, labelHeight), TextBlock.HorizontalAlign.Left);
			DrawLabel(endLabel, new Engine.Dimension(Bounds.X + half, plot.Y + plot.H, half, labelHeight), TextBlock.HorizontalAlign.Right);
		}

		/// <summary>
		/// The line and the area under it, column by column between each two points.
		/// </summary>
		private void DrawSeries(Series s, Engine.Dimension plot)
		{
			for (int i = 0; i + 1 < s.Points.Count; i++)
			{
				Vector2 a = ToPlot(s.Points[i], plot);
				Vector2 b = ToPlot(s.Points[i + 1], plot);
				if (b.X <= a.X)
				{
					float top = System.Math.Min(a.Y, b.Y);
					Host.FillRect(new Engine.Dimension(a.X, top, s.LineWidth, System.Math.Abs(b.Y - a.Y) + s.LineWidth), ToColor(s.Line));
					continue;
				}
				for (float x = a.X; x < b.X; x += 2f)
				{
					float y = a.Y + (b.Y - a.Y) * (x - a.X) / (b.X - a.X);
					float w = System.Math.Min(2f, b.X - x);
					Host.FillRect(new Engine.Dimension(x, y, w, plot.Y + plot.H - y), ToColor(s.Fill));
					Host.FillRect(new Engine.Dimension(x, y - s.LineWidth / 2f, w, s.LineWidth), ToColor(s.Line));
				}
			}
		}

		private Vector2 ToPlot(Vector2 point, Engine.Dimension plot)
		{
			float fx = (float)((((decimal)point.X) - minX) / (maxX - minX));
			float fy = (float)((((decimal)point.Y) - minY) / (maxY - minY));
			if (clamp)
			{
				fx = MathHelper.Clamp(fx, 0f, 1f);
				fy = MathHelper.Clamp(fy, 0f, 1f);
			}
			return new Vector2(plot.X + fx * plot.W, plot.Y + plot.H - fy * plot.H);
		}

		private void DrawLabel(string text, Engine.Dimension area, TextBlock.HorizontalAlign align)
		{
			if (text == null)
				return;
			Host.DrawText(FontStyle, new TextSetting(text), area, align, axisStyle.BXq, labelScale, labelScale, false);
		}

		private static Color ToColor(ColourRGBA colour)
		{
			return new Color(colour.R, colour.G, colour.B, colour.Alpha);
		}
	}
}
