/*
 * Builds a statistics page for the current game with two views: a pie of won against lost games
 * over a chosen period, and a line graph over days of either win percentage or average time per
 * game. A(object) sets up the layout and reads the number of recorded days into dayCount. It then
 * binds the two period selectors to user options, draws the pie and switches to the stored graph
 * type, which draws the graph. LoadPieChart and LoadGraph read the period and type from the user
 * options on every call, so the selector handlers only store values and the request handler
 * redraws. Every figure comes from the stats converter, keyed by the game core's CurrentGameIndex.
 */
namespace App.Options
{
	using App.Screens;
	using App.Screens2;
	using App.Toolkit;
	using Core;
	using Engine;
	using Solitaire.Core;
	using DeviceProfile = App.Toolkit.DeviceProfile;

	public class GraphsScreen : LayoutPageBuilder
	{
		private const int MaxGraphPoints = 30;

		private readonly ColourRGBA wonColour; // Colour.GreenA1
		private readonly ColourRGBA lostColour;
		private readonly ColourRGBA pieOutlineColour;

		/// <summary>
		/// Outline and fill for the pie when the chosen period has no games.
		/// </summary>
		private readonly ColourRGBA emptyOutlineColour;
		private readonly ColourRGBA emptyColour;
		private readonly float graphLineWidth;

		/// <summary>
		/// Fill and line colours come in pairs: the percent pair is used when ScGraphType is 0 and
		/// the time pair for any other value.
		/// </summary>
		private readonly ColourRGBA percentFillColour;
		private readonly ColourRGBA percentLineColour;
		private readonly ColourRGBA timeFillColour;
		
		private readonly ColourRGBA timeLineColour;
		private readonly ColourRGBA axisLineColour;
		
		private readonly ColourRGBA gridLineColour;
		private readonly ColourRGBA axisTextColour;
		
		private GameController controller;
		private GameCore gameCore;
		
		/// <summary>
		/// Number of days taken from the stats converter in A(object). LoadGraph clamps its period
		/// to this value and clears the graph when it is below 1.
		/// </summary>
		private int dayCount;

		/// <summary>
		/// Fails through Log when the controller or its game core is null, because every
		/// later method dereferences both without checking.
		/// </summary>
		public GraphsScreen(GameController controller, ScreenContext context)
			: base(context)
		{
			ColourRGB colourRgb;
			colourRgb = Colour.GreenA1;
			this.wonColour = new ColourRGBA(ref colourRgb, 1f);
			colourRgb = Colour.WineA1;
			this.lostColour = new ColourRGBA(ref colourRgb, 1f);
			colourRgb = Colour.BlueD3;
			this.pieOutlineColour = new ColourRGBA(ref colourRgb, 1f);
			colourRgb = Colour.BlueD4;
			this.emptyOutlineColour = new ColourRGBA(ref colourRgb, 1f);
			colourRgb = Colour.BlueD3;
			this.emptyColour = new ColourRGBA(ref colourRgb, 1f);
			this.graphLineWidth = 1f;

			// Each graph colour is built by a separate chain from a base colour, so fill and line
			// of one pair can differ in the later steps, for example the 0.1 and 0.4 desaturation
			// of the two time colours.
			colourRgb = Colour.AstronautBlue;
			colourRgb = colourRgb.b(0.4f);
			colourRgb = colourRgb.a(0.2f);
			this.percentFillColour = new ColourRGBA(ref colourRgb, 1f);
			colourRgb = Colour.AstronautBlue;
			colourRgb = colourRgb.b(0.4f);
			colourRgb = colourRgb.Desaturate(0.1f);
			this.percentLineColour = new ColourRGBA(ref colourRgb, 1f);
			colourRgb = Colour.Pelorous;
			colourRgb = colourRgb.b(0.4f);
			colourRgb = colourRgb.Desaturate(0.1f);
			this.timeFillColour = new ColourRGBA(ref colourRgb, 1f);
			colourRgb = Colour.Pelorous;
			colourRgb = colourRgb.b(0.4f);
			colourRgb = colourRgb.Desaturate(0.4f);
			this.timeLineColour = new ColourRGBA(ref colourRgb, 1f);
			colourRgb = Colour.White4;
			this.axisLineColour = new ColourRGBA(ref colourRgb, 1f);
			colourRgb = Colour.White4;
			this.gridLineColour = new ColourRGBA(ref colourRgb, 1f);
			colourRgb = Colour.White3;
			this.axisTextColour = new ColourRGBA(ref colourRgb, 1f);
			
			this.controller = controller;

			Log.B(this.controller != null, Resources.StringTable.aec());

			this.gameCore = this.controller.GetGameCore();

			Log.B(this.gameCore != null, Resources.StringTable.aeD());

			// Stays 0 until A(object) runs, so LoadGraph called before then only clears the graph.
			this.dayCount = 0;
		}

		public override void a()
		{
		}

		public override void A(Message message)
		{
		}

		public override void A(object data = null)
		{
			// SectionFrame is needed later for the graph bounds and for ShiftRows, so without it
			// the page is left unbuilt after logging.
			if (this.SectionFrame == null)
			{
				Log.c((Log.LogEntry)null);
				return;
			}

			if (this.TitleLabel != null)
			{
				this.TitleLabel.ap();
			}

			// On phone-family devices the back button carries the title, formatted with the
			// current game's localized name, and the help button gets aQ().
			if (DeviceProfile.IsPhoneFamily())
			{
				this.HelpButton.aQ();

				string title;
				title = LanguageManager.FormatPhrase(Resources.StringTable.GetString6144(), this.controller.GetGameCore().GetCurrentLocalizedName());
				this.BackButton.B(title);
				this.BackButton.p().d(title);

				// g() can be null, so A(2) and j(0.75f) are applied only when it exists.
				if (this.BackButton.p().g() != null)
				{
					this.BackButton.p().A(2);
					this.BackButton.p().g().j(0.75f);
				}
			}
			else if (this.BackButton != null)
			{
				this.BackButton.ap();
			}

			// In default mode the graph bounds are derived from SectionFrame's bounds using the
			// constants 40, 10, 40 and 5.
			if (DeviceProfile.IsDefaultMode())
			{
				this.ScrollBar.J(0.7f);
				this.ScrollBar.i(0.5f);

				Dimension bounds;
				bounds = this.SectionFrame.t();
				ColourSet graph;
				graph = this.ScrollBar;
				Dimension graphBounds;
				graphBounds = LayoutHelper.A(bounds, 40f, 10f, 40f, 5f);
				graph.a(ref graphBounds);
			}

			// dayCount is read only after the converter's A() call, and every later LoadGraph
			// depends on this value.
			this.controller.GetStatsConverter().A();
			this.dayCount = this.controller.GetStatsConverter().C();

			this.BottomBar.F(true);
			this.BottomBar.a(5, Resources.StringTable.BOW());
			// The bar starts at the stored ScPieSet. OnPieSetChanged only writes the new value
			// back, and the pie is redrawn when the bar sends a request to A(Widget,
			// PendingRequest).
			this.BottomBar.A<sbyte>(this.controller.GetUserOptions(false).Menus.ScPieSet, new Widget.ControlEventHandler(this.OnPieSetChanged), false);

			this.LoadPieChart();

			this.FooterBar.F(true);
			this.FooterBar.a(4, Resources.StringTable.BOw());
			this.FooterBar.A<sbyte>(this.controller.GetUserOptions(false).Menus.ScGraphSet, new Widget.ControlEventHandler(this.OnGraphSetChanged), false);

			ColourSet.GraphStyle graphStyle;
			graphStyle = new ColourSet.GraphStyle
				{
					BXh = global::App.Screens.ColourSet.bqr.BXE,
					BXI = true,
					BXi = global::App.Screens.ColourSet.bqs.BXg,
					BXj = false,
					BXK = 0f,
					BXL = 1f,
					BXk = 1f,
					BXl = 1f,
					BXM = 0f
				};

			// Phone-family devices use a different BXi value than other devices; every other style
			// field is the same.
			if (DeviceProfile.IsPhoneFamily())
			{
				graphStyle.BXi = global::App.Screens.ColourSet.bqs.BXG;
			}

			this.ScrollBar.A(graphStyle);

			var axisStyle = new ColourSet.C();
			axisStyle.BXp = this.axisLineColour;
			axisStyle.BXQ = this.gridLineColour;
			axisStyle.BXq = this.axisTextColour;
			this.ScrollBar.A(axisStyle);

			// ScGraphType 0 selects the percent graph and any other value selects the time graph.
			// The chosen mode method stores 0 or 1 and draws through LoadGraph, after the style
			// and axis colours above are set.
			if (this.controller.GetUserOptions(false).Menus.ScGraphType == 0)
			{
				this.SetPieMode();
			}
			else
			{
				this.SetGraphMode();
			}
			
			this.controller.GetScreenManager(false).c().t();
		}

		/// <summary>
		/// Moves every widget from SearchBox along the BL() chain, stopping at null or at
		/// RightPanel.BL(). Each one shifts so that SearchBox ends at anchor.aB() + offset. For
		/// example, with SearchBox.aB() 100, anchor.aB() 60 and offset 10, the shift is 30 and
		/// every row's Z() drops by 30.
		/// </summary>
		internal void ShiftRows(Widget anchor, float offset)
		{
			float shift;
			shift = this.SearchBox.aB() - (anchor.aB() + offset);
			for (Widget row = this.SearchBox; row != null && row != this.RightPanel.BL(); row = row.BL())
			{
				row.E(row.Z() - shift);
			}

			// The footer gap and the graph's top and bottom gaps inside SectionFrame are measured
			// before FooterBar and SectionFrame move. The graph is then placed at the same gaps
			// from the moved frame; measuring afterwards would give the already moved values.
			float footerOffset;
			footerOffset = this.FooterBar.aB() - this.SectionFrame.aC();
			float graphBottomOffset;
			graphBottomOffset = this.SectionFrame.aC() - this.ScrollBar.aC();
			float graphTopOffset;
			graphTopOffset = this.ScrollBar.aB() - this.SectionFrame.aB();
			this.FooterBar.H(anchor.aC() - offset);
			this.SectionFrame.s(this.FooterBar.aB() - footerOffset);

			this.ScrollBar.E(this.SectionFrame.Z() + graphTopOffset);
			this.ScrollBar.s(this.SectionFrame.aC() - graphBottomOffset);
		}

		/// <summary>
		/// Returns true when the sender is one of the handled widgets and false otherwise. On
		/// phone-family devices the at() check runs before the LeftPanel and RightPanel checks, so
		/// a sender that passes at() opens the stats prompt even if it is one of those panels.
		/// </summary>
		public override bool A(Widget sender, Widget.PendingRequest request)
		{
			if (sender == null)
			{
				Log.c((Log.LogEntry)null);
				return false;
			}

			if (sender == this.BottomBar)
			{
				this.ShowPie();
			}
			else if (sender == this.FooterBar)
			{
				this.ShowGraph();
			}
			else if (sender == this.CloseButton)
			{
				this.OpenStats();
			}
			else if (DeviceProfile.IsPhoneFamily() && sender.at())
			{
				this.OpenStats();
			}
			else if (sender == this.LeftPanel)
			{
				this.SetPieMode();
			}
			else if (sender == this.RightPanel)
			{
				this.SetGraphMode();
			}
			else if (DeviceProfile.IsPhoneFamily() && sender.aT())
			{
				this.CloseStats();
			}
			else
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Hides every row from LogoImage through TotalValue, then fetches totals for the period chosen by
		/// ScPieSet and lays them out.
		/// </summary>
		public void LoadPieChart()
		{
			int total = 0;
			int won = 0;

			Widget row;
			for (row = this.LogoImage; row != this.TotalValue.BL(); row = row.BL())
			{
				row.L();
			}
			this.InfoHeader.ap();

			// Period arguments by ScPieSet are: 0 gives -1, 1 gives 0, 2 gives 7, 3 gives 30, and
			// any other value falls through to 365.
			if (this.controller.GetUserOptions(false).Menus.ScPieSet == 0) // All
			{
				this.controller.GetStatsConverter().A(this.gameCore.CurrentGameIndex, -1, out total, out won);
			}
			else if (this.controller.GetUserOptions(false).Menus.ScPieSet == 1)
			{
				this.controller.GetStatsConverter().A(this.gameCore.CurrentGameIndex, 0, out total, out won);
			}
			else if (this.controller.GetUserOptions(false).Menus.ScPieSet == 2) // Week
			{
				this.controller.GetStatsConverter().A(this.gameCore.CurrentGameIndex, 7, out total, out won);
			}
			else if (this.controller.GetUserOptions(false).Menus.ScPieSet == 3) // Last 30 days
			{
				this.controller.GetStatsConverter().A(this.gameCore.CurrentGameIndex, 30, out total, out won);
			}
			else // Year
			{
				this.controller.GetStatsConverter().A(this.gameCore.CurrentGameIndex, 365, out total, out won);
			}

			this.LayoutBars(this.LogoImage, this.InfoFrame, this.RowOneValue, this.RowOneExtra, this.RowTwoValue, this.RowTwoExtra, this.TotalValue, total, won);
		}

		public void LayoutBars(Widget pie, Widget sizeReference, Widget wonLabel, Widget wonPercentLabel, Widget lostLabel, Widget lostPercentLabel, Widget totalLabel, int total, int won)
		{
			// On phone-family devices with LayoutInfo.al(), the pie size is the reference width
			// minus 10, scaled by LayoutInfo.NO.Re; a width of 210 gives 200 times that factor.
			if (DeviceProfile.IsPhoneFamily() && this.LayoutInfo.al())
			{
				float size;
				size = sizeReference.W() - 10f;
				size *= this.LayoutInfo.NO.Re;
				pie.p(size);
			}

			// With no games the pie is drawn from the fixed pair 0.5 and 1 in the empty colours.
			// Otherwise it is drawn from won out of total in the won, lost and outline colours.
			if (total <= 0)
			{
				pie.j(1f);
				pie.C(0.5f, 1f);
				pie.A(this.emptyColour, this.emptyColour, this.emptyOutlineColour);
			}
			else
			{
				pie.j(0.7f);
				pie.CC();
				pie.C(won, total);
				pie.A(this.wonColour, this.lostColour, this.pieOutlineColour);
			}

			// Lost is total minus won, so total 20 and won 15 show 15, 5 and 20.
			wonLabel.B(won.ToString());
			lostLabel.B((total - won).ToString());
			totalLabel.B(total.ToString());

			// The percentages are computed only when total is positive, avoiding division by zero.
			// For example, 15 of 20 gives 75 and 5 of 20 gives 25, each passed through
			// ColourBlender.a before the surrounding strings are added.
			if (total > 0)
			{
				wonPercentLabel.B(Resources.StringTable.Text92() + ColourBlender.a(won * 100f / (float) total).ToString() + Resources.StringTable.BOX());
				lostPercentLabel.B(Resources.StringTable.Text92() + ColourBlender.a((total - won) * 100f / (float) total).ToString() + Resources.StringTable.BOX());
			}
			else
			{
				wonPercentLabel.B(Resources.StringTable.Text29());
				lostPercentLabel.B(Resources.StringTable.Text29());
			}
		}

		public void LoadGraph()
		{
			string maxLabel;
			maxLabel = Resources.StringTable.GetString6095();
			sbyte graphType;
			graphType = this.controller.GetUserOptions(false).Menus.ScGraphType;
			if (graphType > 0)
			{
				maxLabel = Resources.StringTable.GetString6094();
			}

			// With no recorded days the graph is cleared and the method returns before any date
			// text or data is built.
			if (this.dayCount < 1)
			{
				this.ClearGraph();
				this.FooterBar.Bj();
				return;
			}

			// Three forms of today's date are prepared here. todayLabel has day and month,
			// todayWithYear adds the full year, and endLabel adds GameDate.b of the year. The
			// start label chosen below decides which form ends the axis.
			GameDate today;
			today = GameDate.f();
			string todayLabel;
			todayLabel = today.Day + Resources.StringTable.Text26() + LanguageManager.GetPhraseAtAlias(Resources.StringTable.BOx(), (int) today.Month);
			string todayWithYear;
			todayWithYear = today.Day + Resources.StringTable.Text26() + LanguageManager.GetPhraseAtAlias(Resources.StringTable.BOx(), (int) today.Month) + Resources.StringTable.Text26() + today.Year;
			string endLabel;
			endLabel = today.Day + Resources.StringTable.Text26() + LanguageManager.GetPhraseAtAlias(Resources.StringTable.BOx(), (int) today.Month) + Resources.StringTable.BLJ() + GameDate.b(today.Year);
			((Widget)this.ScrollBar).L();
			this.SectionHeader.ap();

			int days;
			days = 0;
			// Period by ScGraphSet: 0 uses every recorded day, 1 uses 7, 2 uses 30 and 3 uses 365.
			// Any other value returns without drawing, after the L() and ap() calls above.
			if (this.controller.GetUserOptions(false).Menus.ScGraphSet == 0) // All
			{
				days = this.dayCount;
			}
			else if (this.controller.GetUserOptions(false).Menus.ScGraphSet == 1) // Week
			{
				days = 7;
			}
			else if (this.controller.GetUserOptions(false).Menus.ScGraphSet == 2) // Last 30 days
			{
				days = 30;
			}
			else if (this.controller.GetUserOptions(false).Menus.ScGraphSet == 3) // Year
			{
				days = 365;
			}
			else
			{
				return;
			}

			// The period never exceeds the recorded days. For example, 365 with dayCount 40
			// becomes 40, which then takes the bucketed path below because it is over 30.
			if (days > this.dayCount)
			{
				days = this.dayCount;
			}

			if (days < 1)
			{
				this.ClearGraph();
				return;
			}

			this.ScrollBar.H();

			if (graphType > 0)
			{
				this.ScrollBar.A(this.graphLineWidth, this.timeFillColour, this.timeLineColour);
			}
			else
			{
				this.ScrollBar.A(this.graphLineWidth, this.percentFillColour, this.percentLineColour);
			}

			this.ScrollBar.j();

			// The percent axis top starts at 100 and only grows if some value exceeds it.
			float maxPercent;
			maxPercent = 100f;

			int maxTime;
			maxTime = 0;

			// Up to 30 days, each day is one point. Point i is queried with days - i, so days 7
			// queries 7, 6, ... 0, giving eight points on an axis from 0 to days.
			if (days <= 30)
			{
				if (graphType > 0)
				{
					int day;
					for (day = 0; day <= days; day++)
					{
						int time;
						int games;
						time = this.ComputeCount(days - day, out games);
						if (time > maxTime)
						{
							maxTime = time;
						}
					}

					// When no day has a time above 0, the time axis top falls back to 3600.
					if (maxTime == 0)
					{
						maxTime = 3600;
					}

					this.ScrollBar.A(decimal.Zero, days, days + 1, decimal.Zero, maxTime, true);

					int lastTime;
					int lastGames;
					int point;
					point = 0;
					// The value over all recorded days, capped at the axis top, seeds lastTime.
					// Days without games then repeat the most recent value.
					lastTime = this.ComputeCount(this.dayCount, out lastGames);
					if (lastTime > maxTime)
					{
						lastTime = maxTime;
					}

					if (lastGames <= 0)
					{
						Log.e(Resources.StringTable.BOY());
					}

					int step;
					int stepGames;
					int stepTime;
					for (step = 0; step <= days; step++)
					{
						stepTime = this.ComputeCount(days - step, out stepGames);
						if (stepGames > 0)
						{
							this.ScrollBar.A(0, point, stepTime, null);
							lastTime = stepTime;
						}

						this.ScrollBar.A(0, point, lastTime, null);
						point++;
					}
				}
				else
				{
					int day;
					for (day = 0; day <= days; day++)
					{
						float percent;
						int games;
						percent = this.ComputePercent(days - day, out games);
						if (percent > maxPercent)
						{
							maxPercent = percent;
						}
					}

					if (maxPercent == 0f)
					{
						maxPercent = 100f;
					}

					this.ScrollBar.A(decimal.Zero, days, days + 1, decimal.Zero, (decimal) maxPercent, true);

					float lastPercent;
					int lastGames;
					int point;
					int step;
					float stepPercent;
					int stepGames;
					point = 0;
					// Days without games repeat the last percentage, seeded from the value over
					// all recorded days. A negative carried value is replaced by 0.
					lastPercent = this.ComputePercent(this.dayCount, out lastGames);

					if (lastGames <= 0)
					{
						Log.e(Resources.StringTable.BOY());
					}

					for (step = 0; step <= days; step++)
					{
						stepPercent = this.ComputePercent(days - step, out stepGames);
						if (stepGames > 0)
						{
							this.ScrollBar.A(0, point, (decimal) stepPercent, null);
							lastPercent = stepPercent;
						}
						else if (lastPercent >= 0f)
						{
							this.ScrollBar.A(0, point, (decimal) lastPercent, null);
						}
						else
						{
							this.ScrollBar.A(0, point, 0M, null);
							lastPercent = 0f;
						}

						point++;
					}
				}
			}
			else
			{
				// Over 30 days, the range is split into buckets of days / 30 days each, so 365
				// days gives a step of about 12.17. A bucket runs from one past the previous
				// bucket's end to ColourBlender.a(position + stepSize), clamped to days.
				float stepSize;
				stepSize = days / 30f;

				int previous;
				previous = -1;

				int pointCount;
				pointCount = 0;

				float[] percents;
				percents = new float[30];

				int[] times;
				times = new int[30];

				// Days in a bucket that have games are averaged, with the sum divided only when
				// more than one day counts. A bucket with no games keeps the last value.
				int lastGames;

				float lastPercent;
				lastPercent = this.ComputePercent(this.dayCount, out lastGames);

				int lastTime;
				lastTime = this.ComputeCount(this.dayCount, out lastGames);

				if (lastGames <= 0)
				{
					Log.e(Resources.StringTable.BOY());
				}

				// The loop can produce more than 30 buckets. Values are stored only while
				// pointCount is below 30, and pointCount is clamped to 30 after the loop, so the
				// arrays are never overrun.
				for (float position = 0f; position <= days; position += stepSize)
				{
					int first;
					first = previous + 1;

					int last;
					last = ColourBlender.a(position + stepSize);
					// A bucket that would start past days adds no point, but previous still
					// advances to its end.
					if (first <= days)
					{
						if (last > days)
						{
							last = days;
						}

						if (graphType > 0)
						{
							int sum;
							sum = 0;

							int count;
							count = 0;

							int day;
							for (day = first; day <= last; day++)
							{
								int time;
								int games;
								time = this.ComputeCount(days - day, out games);
								if (games > 0)
								{
									sum += time;
									count++;
								}
							}

							if (count > 1)
							{
								sum /= count;
							}

							if (pointCount < 30)
							{
								if (count > 0)
								{
									times[pointCount] = sum;
									lastTime = sum;
								}

								times[pointCount] = lastTime;
								if (times[pointCount] > maxTime)
								{
									maxTime = times[pointCount];
								}
							}
						}
						else
						{
							float sum;
							sum = 0f;

							int count;
							count = 0;

							int day;
							for (day = first; day <= last; day++)
							{
								float percent;
								int games;
								percent = this.ComputePercent(days - day, out games);
								if (games > 0)
								{
									sum += percent;
									count++;
								}
							}

							if (count > 1)
							{
								sum /= count;
							}

							if (pointCount < 30)
							{
								if (count > 0)
								{
									percents[pointCount] = sum;
									lastPercent = sum;
								}
								else if (lastPercent >= 0f)
								{
									percents[pointCount] = lastPercent;
								}
								else
								{
									percents[pointCount] = 0f;
									lastPercent = 0f;
								}

								if (percents[pointCount] > maxPercent)
								{
									maxPercent = percents[pointCount];
								}
							}
						}

						pointCount++;
					}

					previous = last;
				}

				if (pointCount > 30)
				{
					pointCount = 30;
				}

				if (graphType > 0)
				{
					if (maxTime == 0)
					{
						maxTime = 3600;
					}

					// In bucketed mode the x axis runs from 0 to pointCount - 1, one point per
					// stored bucket.
					this.ScrollBar.A(decimal.Zero, pointCount - 1, pointCount, decimal.Zero, maxTime, true);

					int point;
					for (point = 0; point < pointCount; point++)
					{
						this.ScrollBar.A(0, point, times[point], null);
					}
				}
				else
				{
					if (maxPercent == 0f)
					{
						maxPercent = 100f;
					}

					this.ScrollBar.A(decimal.Zero, pointCount - 1, pointCount, decimal.Zero, (decimal) maxPercent, true);

					int point;
					for (point = 0; point < pointCount; point++)
					{
						this.ScrollBar.A(0, point, (decimal) percents[point], null);
					}
				}
			}

			this.ScrollBar.A(true);

			// The top label is the time maximum times 10, formatted by the score tracker, or the
			// rounded percent maximum with a suffix.
			if (graphType > 0)
			{
				maxLabel = this.controller.GetScoreTracker().A(maxTime * 10, false).A();
			}
			else
			{
				maxLabel = ColourBlender.a(maxPercent) + Resources.StringTable.Ko();
			}

			GameDate now;
			now = GameDate.f();
			GameDate start;
			// Start date is taken from today's date via a(-days), and it decides how much of the
			// year the axis labels show.
			start = now.a(-days);

			string startLabel;
			// When the start is in the current year, both ends show only day and month.
			if (start.Year == today.Year)
			{
				startLabel = start.Day + Resources.StringTable.Text26() + LanguageManager.GetPhraseAtAlias(Resources.StringTable.BOx(), (int) start.Month);

				if (graphType > 0)
				{
					this.ScrollBar.A(maxLabel, Resources.StringTable.afO(), startLabel, todayLabel);
				}
				else
				{
					this.ScrollBar.A(maxLabel, Resources.StringTable.BOy(), startLabel, todayLabel);
				}
			}
			else
			{
				string label;
				label = start.Day + Resources.StringTable.Text26() + LanguageManager.GetPhraseAtAlias(Resources.StringTable.BOx(), (int) start.Month);

				// When the years differ but GameDate.B gives the same value for both, the start
				// gets the BLJ form and the end keeps endLabel. Otherwise both ends show the full
				// year.
				if (GameDate.B(start.Year) == GameDate.B(today.Year))
				{
					label = label + Resources.StringTable.BLJ() + GameDate.b(start.Year);
				}
				else
				{
					label = label + Resources.StringTable.Text26() + start.Year;
					endLabel = todayWithYear;
				}

				if (graphType > 0)
				{
					this.ScrollBar.A(maxLabel, Resources.StringTable.afO(), label, endLabel);
				}
				else
				{
					this.ScrollBar.A(maxLabel, Resources.StringTable.BOy(), label, endLabel);
				}
			}
		}

		/// <summary>
		/// Win percentage for one day argument, from a single converter query. For example, 3 won
		/// of 4 games gives 75, and no games gives 0, avoiding division by zero.
		/// </summary>
		public float ComputePercent(int day, out int games)
		{
			int won;
			int time;
			this.controller.GetStatsConverter().A(this.gameCore.CurrentGameIndex, day, out games, out won, out time);

			if (games <= 0)
			{
				return 0f;
			}

			return won * 100f / games;
		}

		/// <summary>
		/// Returns time divided by games, not a count, using integer division: 1000 over 3 games
		/// gives 333, and no games gives 0.
		/// </summary>
		public int ComputeCount(int day, out int games)
		{
			int won;
			int time;
			this.controller.GetStatsConverter().A(this.gameCore.CurrentGameIndex, day, out games, out won, out time);

			if (games <= 0)
			{
				return 0;
			}

			return time / games;
		}

		/// <summary>
		/// Clears the graph to a blank 0 to 1 axis with no labels, hides it, and shows SectionHeader in its
		/// place.
		/// </summary>
		public void ClearGraph()
		{
			this.ScrollBar.H();
			this.ScrollBar.A((string)null, (string)null, (string)null, (string)null);
			this.ScrollBar.A(decimal.Zero, decimal.One, 2, decimal.Zero, decimal.One, true);
			this.ScrollBar.ap();
			this.SectionHeader.L();
		}

		public void ShowPie()
		{
			this.LoadPieChart();
		}

		public void ShowGraph()
		{
			this.LoadGraph();
		}

		/// <summary>
		/// Stores ScGraphType 0, the percent graph, sets the section label and redraws the graph;
		/// the pie is left untouched.
		/// </summary>
		public void SetPieMode()
		{
			this.controller.GetUserOptions(false).Menus.ScGraphType = 0;
			this.SectionLabel.C(Resources.StringTable.BOZ());
			this.LoadGraph();
		}

		/// <summary>
		/// Stores ScGraphType 1, the time graph, sets the section label and redraws the graph.
		/// </summary>
		public void SetGraphMode()
		{
			this.controller.GetUserOptions(false).Menus.ScGraphType = 1;
			this.SectionLabel.C(Resources.StringTable.BOz());
			this.LoadGraph();
		}

		/// <summary>
		/// Sets up a two-choice prompt through xA with OnDialogResult as its callback.
		/// </summary>
		public void OpenStats()
		{
			this.xA.aI();
			this.xA.a(LanguageManager.GetPhraseAlias(Resources.StringTable.BOp())?.A(), LanguageManager.GetPhraseAlias(Resources.StringTable.BOQ())?.A(), null);
			this.xA.C(LanguageManager.GetPhraseAlias(Resources.StringTable.BoA())?.A(), LanguageManager.GetPhraseAlias(Resources.StringTable.Boa())?.A(), this.OnDialogResult);
			this.xA.aJ();
		}

		/// <summary>
		/// Confirm calls the converter's b() and rebuilds the whole page through A(object). Cancel
		/// opens a second prompt answered by OnConfirmResult. Any other result does nothing.
		/// </summary>
		public void OnDialogResult(GuiManager.PromptResult result)
		{
			if (result == GuiManager.PromptResult.Confirm)
			{
				this.controller.GetStatsConverter().b();
				this.A((object) null);
			}
			else if (result == GuiManager.PromptResult.Cancel)
			{
				this.xA.B(LanguageManager.GetPhraseAlias(Resources.StringTable.BoB())?.A(), LanguageManager.GetPhraseAlias(Resources.StringTable.Bob())?.A(), this.OnConfirmResult);
			}
		}

		/// <summary>
		/// Only Confirm acts: it calls the converter's B() and rebuilds the page, so dayCount and
		/// both charts are read again.
		/// </summary>
		public void OnConfirmResult(GuiManager.PromptResult result)
		{
			if (result != GuiManager.PromptResult.Confirm)
			{
				return;
			}

			this.controller.GetStatsConverter().B();
			this.A((object) null);
		}

		public void CloseStats()
		{
			this.xA.A();
		}

		/// <summary>
		/// Only stores the selection. The redraw happens when the bar's request reaches A(Widget,
		/// PendingRequest).
		/// </summary>
		private void OnPieSetChanged(Widget control)
		{
			this.controller.GetUserOptions(false).Menus.ScPieSet = control.BR();
		}

		private void OnGraphSetChanged(Widget control)
		{
			this.controller.GetUserOptions(false).Menus.ScGraphSet = control.BR();
		}
	}
}
