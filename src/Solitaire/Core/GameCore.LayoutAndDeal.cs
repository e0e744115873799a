/*
 * Lays out the piles of the current game, builds save-file paths and assigns the cards of a deal
 * to piles. Each layout method works out coordinates from the Scale card size, the Positions
 * anchors and the spacing fields, then calls Init on each CardGroup with a capacity, an alignment
 * and a numeric id: cells 100+i, tableau 200+i, fanned piles 300+i, deck 400, waste 500, reserves
 * 600+i and foundations BaseCardId+i. DealCards and DealStockPiles write ids from those same
 * ranges into deal.Place, so the tableau or fanned piles must be sized before dealing.
 * ComputeSpacing should run before any layout that falls back to defaultSpacing, and
 * SetReserveOptions before the reserve layouts, since both of these read values set there.
 */
using System;
using System.Collections.Generic;
using App.Toolkit;
using Resources;

namespace Solitaire.Core
{
	/// <summary>
	/// Pile layout, spacing, save paths and the initial deal.
	/// </summary>
	public partial class GameCore
	{
		/// <summary>
		/// Builds the path of a save file for the current game
		/// </summary>
		public LabeledText BuildPath(PathMode mode, bool create)
		{
			// Error paths return this object with Body unset, so callers get an empty LabeledText
			// instead of null.
			LabeledText result = new LabeledText();
			if (mode == PathMode.Local)
			{
				// State resolves the file under the local folder key, and create is passed through
				// to it.
				result.Body = State.GetFilePath(StringTable.LocalFolderKey(), GetSaveName(CurrentGameIndex) + StringTable.SaveExtension(), create);
				return result;
			}
			if (mode == PathMode.Shared)
			{
				string folder = null;
				// A shared folder is only derived in the default device mode. Otherwise folder
				// stays null, and the empty check below logs the problem and returns without a
				// Body.
				if (DeviceProfile.IsDefaultMode())
				{
					folder = DeviceProfile.KeyPrefix + StringTable.SharedFolderSuffix();
				}
				if (StringUtil.IsEmpty(folder))
				{
					global::Core.Log.Error(StringTable.SharedPathMissing());
					return result;
				}
				result.Body = folder + StringTable.Text196() + GetSaveName(CurrentGameIndex) + StringTable.SaveExtension();
				return result;
			}
			// The Profile and ProfileBackup paths share this base: root folder, separator, current
			// game id, file-name separator and save name. It is computed before the mode is
			// checked, so an unrecognised mode still calls GetRootPath(create) and GetCurrentGame.
			string basePath = GetRootPath(create) + StringTable.Text196() + Presenter.GetCurrentGame(false).GetId() + StringTable.FileNameSeparator() + GetSaveName(CurrentGameIndex);
			if (mode == PathMode.Profile)
			{
				result.Body = basePath + StringTable.SaveExtension();
				return result;
			}
			// Any mode other than Local, Shared, Profile and ProfileBackup is logged and returns a
			// result with no Body.
			if (mode != PathMode.ProfileBackup)
			{
				global::Core.Log.Error(StringTable.UnknownPathMode() + mode.ToString());
				return result;
			}
			result.Body = basePath + StringTable.BackupExtension();
			return result;
		}

		/// <summary>
		/// The folder that holds the save files
		/// </summary>
		public string GetRootPath(bool create)
		{
			return State.GetFolderPath(StringTable.RootFolderKey(), create);
		}

		public void ClearLayout()
		{
		}

		/// <summary>
		/// ComputeSpacing sets all three fields again from the current card width and orientation.
		/// </summary>
		public void ResetSpacing()
		{
			faceUpSpacing = 0f;
			faceDownSpacing = 0f;
			defaultSpacing = 0f;
			ComputeSpacing();
		}

		/// <summary>
		/// Limits a card count to the number of cards in the game
		/// </summary>
		private short ClampToTotalCards(short count, short? overrideCount = null)
		{
			// An override replaces count entirely, and the cap still applies. With TotalCards 104,
			// (156, 40) gives 40 and (156, null) gives 104. There is no lower bound, so zero or a
			// negative count passes through.
			if (overrideCount.HasValue)
			{
				count = overrideCount.Value;
			}
			if (count <= CurrentGame.Rules.TotalCards)
			{
				return count;
			}
			return CurrentGame.Rules.TotalCards;
		}

		/// <summary>
		/// Spacing between cards, depending on the kind of device
		/// </summary>
		public void ComputeSpacing()
		{
			// Phones use a face-down gap of 2% of the card width, and a face-up gap of 20% in
			// landscape or 50% in portrait. Other devices use 50% and 10%. With CardWidth 100, a
			// phone in landscape gets 20/2 and a tablet gets 50/10.
			if (DeviceProfile.IsPhoneFamily())
			{
				if (State.IsLandscape())
				{
					faceUpSpacing = Scale.CardWidth * 0.2f;
					faceDownSpacing = Scale.CardWidth * 0.02f;
				}
				else
				{
					faceUpSpacing = Scale.CardWidth * 0.5f;
					faceDownSpacing = Scale.CardWidth * 0.02f;
				}
			}
			else
			{
				faceUpSpacing = Scale.CardWidth * 0.5f;
				faceDownSpacing = Scale.CardWidth * 0.1f;
			}
			// defaultSpacing, the face-down gap, becomes the horizontal gap for LayoutFourStacks
			// and LayoutFoundationSlots when they get no explicit spacing.
			defaultSpacing = faceDownSpacing;
		}

		/// <summary>
		/// Four single-card stacks in a row at the top
		/// </summary>
		public void LayoutFourStacks(float spacing = -1f, bool wide = false)
		{
			// A negative value means the default gap from ComputeSpacing should be used. Zero is a
			// valid explicit gap.
			if (spacing < 0f)
			{
				spacing = defaultSpacing;
			}
			float x;
			if (wide)
			{
				x = Positions.WideLeft;
			}
			else
			{
				x = Positions.Left;
			}
			// Exactly four cells are kept. Each has capacity 1, is Stacked, shows its outline when
			// empty and gets id 100+i.
			CurrentGame.Cells.Resize(4);
			for (int i = 0; i < 4; i++)
			{
				CardsCore.CardGroup group = CurrentGame.Cells.Get(i);
				group.Info.Pos.X = x;
				group.Info.Pos.Y = Positions.Top;
				group.Info.Pos.Z = LayerDepth;
				group.Init(cardPool, StringTable.CellGroupName(), 1, 0, true, true, group.Info.Pos.X, group.Info.Pos.Y, group.Info.Pos.Z, true, CardsCore.CardGroup.AlignType.Stacked, 0, 0f, 0f, 0f, 0f, false, (short)(100 + i), 0);
				group.Info.RenderSpaceIfEmpty = true;
				// Each next cell starts one card width plus the gap to the right, so with
				// CardWidth 100 and spacing 10 the cells sit at Left, +110, +220 and +330.
				x += Scale.CardWidth + spacing;
			}
		}

		/// <summary>
		/// A row or column of single-card stacks
		/// </summary>
		public void LayoutPileRow(short count, float x, float y, float spacingX, float spacingY, bool centered)
		{
			float totalWidth, totalHeight;
			bool horizontal = true;
			// Any positive spacingY makes this a column. Zero or a negative value gives a row. In
			// column mode every pile keeps x.
			if (spacingY > 0f)
			{
				horizontal = false;
			}
			totalWidth = Scale.CardWidth * count + spacingX * (count - 1);
			totalHeight = Scale.CardHeight * count + spacingY * (count - 1);
			CurrentGame.Cells.Resize(count);
			for (short i = 0; i < count; i++)
			{
				CardsCore.CardGroup group = CurrentGame.Cells.Get(i);
				group.Info.Pos.X = x;
				group.Info.Pos.Y = y;
				group.Info.Pos.Z = LayerDepth;
				if (horizontal)
				{
					if (centered)
					{
						if (count > 1)
						{
							// Centered piles are spread at totalWidth/count intervals around x.
							// With 3 cards of width 100 and spacingX 10, totalWidth is 320 and the
							// offsets are -160, -53.3 and 53.3, each plus CenterOffsetX and the
							// half gap added below.
							group.Info.Pos.X += totalWidth * i / count - totalWidth * 0.5f + Scale.CenterOffsetX;
						}
						// The half-gap shift is applied even when count is 1, where the centering
						// term above is skipped.
						group.Info.Pos.X += spacingX * 0.5f;
					}
					else
					{
						group.Info.Pos.X += (Scale.CardWidth + spacingX) * i;
					}
				}
				else if (centered)
				{
					if (count > 1)
					{
						// Y is subtracted, so later piles in a column sit lower on the axis than
						// earlier ones.
						group.Info.Pos.Y -= totalHeight * i / count - totalHeight * 0.5f + Scale.CenterOffsetY;
					}
					group.Info.Pos.Y -= spacingY * 0.5f;
				}
				else
				{
					group.Info.Pos.Y -= (Scale.CardHeight + spacingY) * i;
				}
				group.Init(cardPool, StringTable.CellGroupName(), 1, 0, true, true, group.Info.Pos.X, group.Info.Pos.Y, group.Info.Pos.Z, true, CardsCore.CardGroup.AlignType.Stacked, 0, 0f, 0f, 0f, 0f, false, (short)(100 + i), 0);
				group.Info.RenderSpaceIfEmpty = true;
			}
		}

		/// <summary>
		/// Foundations in a row or column, aligned from the start, centered (1) or from the end (2)
		/// </summary>
		public void LayoutFoundation(short count, short maxCards, float x, float y, float spacingX, float spacingY, sbyte align, sbyte showSpaces, CardsCore.Cards.Rank startRank)
		{
			float totalWidth, totalHeight;
			bool horizontal = true;
			CurrentGame.Foundations.Resize(count);
			CurrentGame.Rules.FoundationShowSpaces = showSpaces;
			// Any nonzero spacingY makes the foundations a column. In that case spacingX only
			// enters totalWidth.
			if (spacingY != 0f)
			{
				horizontal = false;
			}
			bool reversed = false;
			// A negative spacingY with align 0 means the column grows upward. The sign is dropped
			// here, so the gap itself is always positive in the steps below. For align 1 or 2 the
			// negative value is kept as given.
			if (spacingY < 0f && align == 0)
			{
				reversed = true;
				spacingY = -spacingY;
			}
			totalWidth = Scale.CardWidth * count + spacingX * (count - 1);
			totalHeight = Scale.CardHeight * count + spacingY * (count - 1);
			for (int i = 0; i < count; i++)
			{
				CardsCore.CardGroup group = CurrentGame.Foundations.Get(i);
				group.Info.Pos.X = x;
				group.Info.Pos.Y = y;
				group.Info.Pos.Z = LayerDepth;
				if (horizontal)
				{
					if (align == 1)
					{
						if (count > 1)
						{
							group.Info.Pos.X += totalWidth * i / count - totalWidth * 0.5f + Scale.CenterOffsetX;
						}
						group.Info.Pos.X += spacingX * 0.5f;
					}
					else if (align == 2)
					{
						// With align 2, x is the position of the first pile and each later pile
						// sits one card width plus the gap further left.
						group.Info.Pos.X -= (Scale.CardWidth + spacingX) * i;
					}
					else
					{
						group.Info.Pos.X += (Scale.CardWidth + spacingX) * i;
					}
				}
				else if (align == 1)
				{
					if (count > 1)
					{
						group.Info.Pos.Y -= totalHeight * i / count - totalHeight * 0.5f + Scale.CenterOffsetY;
					}
					group.Info.Pos.Y -= spacingY * 0.5f;
				}
				else if (align == 2)
				{
					if (!reversed)
					{
						group.Info.Pos.Y += (Scale.CardHeight + spacingY) * i;
					}
					else
					{
						group.Info.Pos.Y -= (Scale.CardHeight + spacingY) * i;
					}
				}
				else if (!reversed)
				{
					// With align 0, a column grows downward (decreasing Y) unless reversed, in
					// which case it grows upward.
					group.Info.Pos.Y -= (Scale.CardHeight + spacingY) * i;
				}
				else
				{
					group.Info.Pos.Y += (Scale.CardHeight + spacingY) * i;
				}
				// Capacity is maxCards capped at TotalCards. The id BaseCardId+i is what DealCards
				// writes when a deal sends its first card to a foundation.
				group.Init(cardPool, StringTable.FoundationGroupName(), ClampToTotalCards(maxCards), 0, true, true, group.Info.Pos.X, group.Info.Pos.Y, group.Info.Pos.Z, true, CardsCore.CardGroup.AlignType.Stacked, 0, 0f, 0f, 0f, 0f, false, (short)(BaseCardId + i), 0);
				if (CurrentGame.Rules.FoundationShowSpaces > 0)
				{
					group.Info.RenderSpaceIfEmpty = true;
				}
				else
				{
					group.Info.RenderSpaceIfEmpty = false;
				}
			}
			// Once every foundation is initialised, the start rank is applied and rendering is
			// switched on for all active foundations.
			SetFoundationStartRank(startRank);
			SetPileRender(-1, true);
		}

		/// <summary>
		/// Foundations spread evenly between a start and an end point
		/// </summary>
		public void LayoutFoundationGrid(short count, short maxCards, float startX, float startY, float endX, float endY, bool horizontal, sbyte showSpaces, CardsCore.Cards.Rank startRank)
		{
			CurrentGame.Foundations.Resize(count);
			CurrentGame.Rules.FoundationShowSpaces = showSpaces;
			float width = endX - startX;
			float height = endY - startY;
			float stepX = 0f;
			// Both endpoints are occupied. With 4 piles from startX 0 to endX 300, the step is 100
			// and the piles sit at 0, 100, 200 and 300. Only the chosen axis advances, so the
			// other coordinate stays at its start value and its end value is ignored. A single
			// pile sits at the start point.
			if (horizontal && count > 1)
			{
				stepX = width / (count - 1);
			}
			float stepY = 0f;
			if (!horizontal && count > 1)
			{
				stepY = height / (count - 1);
			}
			for (int i = 0; i < count; i++)
			{
				CardsCore.CardGroup group = CurrentGame.Foundations.Get(i);
				group.Info.Pos.X = startX + i * stepX;
				group.Info.Pos.Y = startY + i * stepY;
				group.Info.Pos.Z = LayerDepth;
				group.Init(cardPool, StringTable.FoundationGroupName(), ClampToTotalCards(maxCards), 0, true, true, group.Info.Pos.X, group.Info.Pos.Y, group.Info.Pos.Z, true, CardsCore.CardGroup.AlignType.Stacked, 0, 0f, 0f, 0f, 0f, false, (short)(BaseCardId + i), 0);
				// Same rule as LayoutFoundation: the empty outline is drawn only when showSpaces
				// is positive.
				group.Info.RenderSpaceIfEmpty = CurrentGame.Rules.FoundationShowSpaces > 0;
			}
			SetFoundationStartRank(startRank);
			SetPileRender(-1, true);
		}

		/// <summary>
		/// Four foundations at the top right
		/// </summary>
		public void LayoutFoundationSlots(CardsCore.Cards.Rank startRank, float spacing = -1f, bool wide = false)
		{
			if (spacing < 0f)
			{
				spacing = defaultSpacing;
			}
			CurrentGame.Foundations.Resize(4);
			CurrentGame.Rules.FoundationShowSpaces = 1;
			// The row is right-aligned so that the fourth slot lands exactly on the anchor. The
			// first x is Right - (4W + 3s) + W, and adding 3(W + s) gives Right.
			float totalWidth = Scale.CardWidth * 4f + spacing * 3f;
			float x;
			if (wide)
			{
				x = Positions.WideRight - totalWidth + Scale.CardWidth;
			}
			else
			{
				x = Positions.Right - totalWidth + Scale.CardWidth;
			}
			for (int i = 0; i < 4; i++)
			{
				CardsCore.CardGroup group = CurrentGame.Foundations.Get(i);
				// Capacity is CardsPerSuit, which is not run through ClampToTotalCards. Outlines
				// are always shown because FoundationShowSpaces is forced to 1 above.
				group.Init(cardPool, StringTable.FoundationGroupName(), CardsPerSuit, 0, true, true, x, Positions.Top, LayerDepth, true, CardsCore.CardGroup.AlignType.Stacked, 0, 0f, 0f, 0f, 0f, false, (short)(BaseCardId + i), 0);
				group.Info.RenderSpaceIfEmpty = CurrentGame.Rules.FoundationShowSpaces > 0;
				x += Scale.CardWidth + spacing;
			}
			SetFoundationStartRank(startRank);
			SetPileRender(-1, true);
		}

		/// <summary>
		/// Sets rendering of one foundation, or of all when the index is negative
		/// </summary>
		public void SetPileRender(int index, bool render)
		{
			// A negative index covers foundations up to ActiveCount(), not Count(). A non-negative
			// index goes straight to Get without a range check here.
			if (index < 0)
			{
				for (int i = 0; i < CurrentGame.Foundations.ActiveCount(); i++)
				{
					CurrentGame.Foundations.Get(i).SetRender(render);
				}
				return;
			}
			CurrentGame.Foundations.Get(index).SetRender(render);
		}

		/// <summary>
		/// Tableau columns in a row
		/// </summary>
		public void LayoutTableau(short count, float x, float y, float spacing, bool centered, short? maxCards = null)
		{
			// A count outside 0 to 52 is logged and returns before Resize, so the existing tableau
			// is left as it was. A count of 0 resizes the tableau to empty and returns.
			if (count < 0 || count > 52)
			{
				global::Core.Log.Error(StringTable.TableauCountInvalid() + count.ToString() + StringTable.Text174());
				return;
			}
			CurrentGame.Tableau.Resize(count);
			if (count <= 0)
			{
				return;
			}
			float totalWidth = Scale.CardWidth * count + spacing * (count - 1);
			for (short i = 0; i < count; i++)
			{
				CardsCore.CardGroup group = CurrentGame.Tableau.Get(i);
				group.Info.Pos.X = x;
				if (centered)
				{
					if (count > 1)
					{
						group.Info.Pos.X += totalWidth * i / count - totalWidth * 0.5f + Scale.CenterOffsetX;
					}
					group.Info.Pos.X += spacing * 0.5f;
				}
				else
				{
					group.Info.Pos.X += (Scale.CardWidth + spacing) * i;
				}
				group.Info.Pos.Y = y;
				group.Info.Pos.Z = LayerDepth;
				// When TableauShrinkVertically is set, both the normal and the compact card step
				// are halved.
				float step = VerticalSpacing;
				float compactStep = CompactVerticalSpacing;
				if (CurrentGame.Rules.TableauShrinkVertically)
				{
					step *= 0.5f;
					compactStep *= 0.5f;
				}
				// Capacity is 156 capped at TotalCards, unless maxCards overrides it. Cards fan
				// down from the top, and the id 200+i is the value DealCards stores in deal.Place
				// for this column.
				group.Init(cardPool, StringTable.TableauGroupPrefix() + i.ToString(), ClampToTotalCards(156, maxCards), 0, true, true, group.Info.Pos.X, group.Info.Pos.Y, group.Info.Pos.Z, true, CardsCore.CardGroup.AlignType.VertFromTop, 0, 0f, step, 0f, compactStep, false, (short)(200 + i), 0);
				group.Info.RenderSpaceIfEmpty = CurrentGame.Rules.TableauShowSpaces;
			}
		}

		/// <summary>
		/// A column of horizontally fanned piles
		/// </summary>
		public void LayoutColumn(short count, float x, float y, float spacing, sbyte align, bool showSpaces, short? maxCards = null)
		{
			// Fanned piles accept 0 to 64. Out-of-range counts are logged before anything changes.
			if (count < 0 || count > 64)
			{
				global::Core.Log.Error(StringTable.StockPileCountInvalid() + count.ToString() + StringTable.Text174());
				return;
			}
			// StockPiles only grows here. Piles beyond count keep their old layout but still count
			// in StockPiles.Count(), which DealStockPiles cycles over.
			if (CurrentGame.StockPiles.Count() < count)
			{
				CurrentGame.StockPiles.Resize(count);
			}
			if (count <= 0)
			{
				return;
			}
			float totalHeight = Scale.CardHeight * count + spacing * (count - 1);
			for (int i = 0; i < count; i++)
			{
				CardsCore.CardGroup group = CurrentGame.StockPiles.Get(i);
				group.Info.Pos.X = x;
				group.Info.Pos.Y = y;
				// Align 1 and 2 centre the column on y. Align 0 steps each pile one card height
				// plus the gap downward. Any other value leaves every pile at y.
				if (align == 1)
				{
					if (count > 1)
					{
						group.Info.Pos.Y -= totalHeight * i / count - totalHeight * 0.5f + Scale.CenterOffsetX;
					}
					group.Info.Pos.Y -= spacing * 0.5f;
				}
				else if (align == 2)
				{
					if (count > 1)
					{
						group.Info.Pos.Y -= totalHeight * i / count - totalHeight * 0.5f + Scale.CenterOffsetY;
					}
					group.Info.Pos.Y -= spacing * 0.5f;
				}
				else if (align == 0)
				{
					group.Info.Pos.Y -= (Scale.CardHeight + spacing) * i;
				}
				group.Info.Pos.Z = LayerDepth;
				float step = HorizontalSpacing;
				float compactStep = HorizontalSpacing;
				CardsCore.CardGroup.AlignType alignType = CardsCore.CardGroup.AlignType.HorzFromLeft;
				// Each pile holds up to 32 cards (capped at TotalCards, unless maxCards overrides
				// it) and fans left to right. The id 300+i matches the values DealStockPiles
				// writes.
				group.Init(cardPool, StringTable.StockPileGroupName(), ClampToTotalCards(32, maxCards), 0, true, true, group.Info.Pos.X, group.Info.Pos.Y, group.Info.Pos.Z, true, alignType, 0, 0f, step, 0f, compactStep, false, (short)(300 + i), 0);
				group.Info.RenderSpaceIfEmpty = showSpaces;
			}
		}

		/// <summary>
		/// The deck the cards are drawn from
		/// </summary>
		public void LayoutStock(float x, float y, sbyte show, bool render)
		{
			// The deck's capacity is its own TotalCards() at the time of the call. Any show value
			// of 1 or more marks the deck as shown.
			CurrentGame.Rules.ShowDeck = show >= 1;
			CurrentGame.Deck.Init(cardPool, StringTable.DeckGroupName(), CurrentGame.Deck.TotalCards(), -1, render, true, x, y, LayerDepth, true, CardsCore.CardGroup.AlignType.Stacked, 0, 0f, 0f, 0f, 0f, false, 400, 0);
			// show 1 forces the empty outline on. Any other value makes the outline follow render.
			if (show == 1)
			{
				CurrentGame.Deck.Info.RenderSpaceIfEmpty = true;
				return;
			}
			CurrentGame.Deck.Info.RenderSpaceIfEmpty = render;
		}

		/// <summary>
		/// The waste pile
		/// </summary>
		public void LayoutWaste(float x, float y, sbyte show, bool render, short? maxCards = null, bool? fromDeal = null)
		{
			CurrentGame.Rules.ShowWaste = show > 0;
			short limit = 156;
			// When fromDeal has any value, true or false, the limit becomes the cards left after
			// the original deal: 52 total minus 28 dealt gives 24. A maxCards value still replaces
			// the limit in ClampToTotalCards.
			if (fromDeal.HasValue)
			{
				if (maxCards.HasValue)
				{
					global::Core.Log.Write((global::Core.Log.LogEntry)null);
				}
				limit = (short)(CurrentGame.Rules.TotalCards - CurrentGame.Rules.NumDealtOrig);
			}
			CurrentGame.Waste.Init(cardPool, StringTable.WasteGroupName(), ClampToTotalCards(limit, maxCards), 0, render, true, x, y, LayerDepth, true, CardsCore.CardGroup.AlignType.Stacked, 0, 0f, 0f, 0f, 0f, false, 500, 0);
			// Only show 1 draws an empty outline. Every other value turns it off.
			if (show == 1)
			{
				CurrentGame.Waste.Info.RenderSpaceIfEmpty = true;
				return;
			}
			CurrentGame.Waste.Info.RenderSpaceIfEmpty = false;
		}

		/// <summary>
		/// These rules are read by LayoutReserve and LayoutReserveFan, so this method must be
		/// called before them.
		/// </summary>
		public void SetReserveOptions(sbyte show, bool vertical, bool showSpaces, bool pileOnly, bool mustBeEmpty)
		{
			CurrentGame.Rules.ShowReserve = show;
			CurrentGame.Rules.ReserveVertical = vertical;
			CurrentGame.Rules.ReserveShowSpaces = showSpaces;
			CurrentGame.Rules.ReservePileOnly = pileOnly;
			CurrentGame.Rules.ReserveMustBeEmpty = mustBeEmpty;
		}

		/// <summary>
		/// A single reserve pile
		/// </summary>
		public void LayoutReserve(float x, float y, short? maxCards = null)
		{
			CurrentGame.Reserve.Resize(1);
			CardsCore.CardGroup group = CurrentGame.Reserve.Get(0);
			CardsCore.CardGroup.AlignType alignType;
			float step, compactStep;
			// ReservePileOnly takes precedence over ReserveVertical. A pile-only reserve is a
			// plain stack with no card offsets.
			if (CurrentGame.Rules.ReservePileOnly)
			{
				alignType = CardsCore.CardGroup.AlignType.Stacked;
				step = 0f;
				compactStep = 0f;
			}
			else if (CurrentGame.Rules.ReserveVertical)
			{
				alignType = CardsCore.CardGroup.AlignType.VertFromTop;
				step = VerticalSpacing;
				compactStep = CompactVerticalSpacing;
				// In the vertical case, when the current game index equals ReserveIndex, both
				// steps use LastPileSpacing instead of the usual vertical spacing.
				if (CurrentGameIndex == ReserveIndex)
				{
					step = LastPileSpacing;
					compactStep = LastPileSpacing;
				}
			}
			else
			{
				alignType = CardsCore.CardGroup.AlignType.HorzFromLeft;
				step = HorizontalSpacing;
				compactStep = HorizontalSpacing;
			}
			group.Init(cardPool, StringTable.ReserveGroupName(), ClampToTotalCards(156, maxCards), 0, true, true, x, y, LayerDepth, true, alignType, 0, 0f, step, 0f, compactStep, false, 600, 0);
			// The outline is only switched on. When ReserveShowSpaces is false, the group keeps
			// whatever RenderSpaceIfEmpty it already had.
			if (CurrentGame.Rules.ReserveShowSpaces)
			{
				group.Info.RenderSpaceIfEmpty = true;
			}
		}

		/// <summary>
		/// Several reserve piles in a row or a column
		/// </summary>
		public void LayoutReserveFan(short count, float x, float y, float spacingX, float spacingY, bool centered, short? maxCards = null)
		{
			// A count outside 0 to 28 is logged and returns before Resize.
			if (count < 0 || count > 28)
			{
				global::Core.Log.Error(StringTable.ReserveCountInvalid() + count.ToString() + StringTable.Text174());
				return;
			}
			// A fan runs along one axis only, so nonzero gaps on both axes are rejected before
			// anything changes.
			if (spacingX != 0f && spacingY != 0f)
			{
				global::Core.Log.Error(StringTable.ReserveSpacingInvalid());
				return;
			}
			CurrentGame.Reserve.Resize(count);
			// If both gaps are zero, neither placement branch below runs, and each pile is
			// initialised at the position it already held.
			if (count <= 0)
			{
				return;
			}
			float totalWidth = Scale.CardWidth * count + spacingX * (count - 1);
			float totalHeight = Scale.CardHeight * count + spacingY * (count - 1);
			for (int i = 0; i < count; i++)
			{
				CardsCore.CardGroup group = CurrentGame.Reserve.Get(i);
				// The card count is cleared before Init, so each reserve starts empty.
				group.Info.NumCards = 0;
				if (spacingX != 0f)
				{
					group.Info.Pos.X = x;
					if (centered)
					{
						if (count > 1)
						{
							group.Info.Pos.X += totalWidth * i / count - totalWidth * 0.5f + Scale.CenterOffsetX;
						}
						group.Info.Pos.X += spacingX * 0.5f;
					}
					else
					{
						group.Info.Pos.X += (Scale.CardWidth + spacingX) * i;
					}
					group.Info.Pos.Y = y;
				}
				if (spacingY != 0f)
				{
					group.Info.Pos.Y = y;
					if (centered)
					{
						if (count > 1)
						{
							group.Info.Pos.Y -= totalHeight * i / count - totalHeight * 0.5f + Scale.CenterOffsetY;
						}
						group.Info.Pos.Y -= spacingY * 0.5f;
					}
					else
					{
						group.Info.Pos.Y -= (Scale.CardHeight + spacingY) * i;
					}
					group.Info.Pos.X = x;
				}
				CardsCore.CardGroup.AlignType alignType;
				float step, compactStep;
				if (CurrentGame.Rules.ReservePileOnly)
				{
					alignType = CardsCore.CardGroup.AlignType.Stacked;
					step = 0f;
					compactStep = 0f;
				}
				else if (CurrentGame.Rules.ReserveVertical)
				{
					alignType = CardsCore.CardGroup.AlignType.VertFromTop;
					step = VerticalSpacing;
					compactStep = CompactVerticalSpacing;
				}
				else
				{
					alignType = CardsCore.CardGroup.AlignType.HorzFromLeft;
					step = HorizontalSpacing;
					compactStep = HorizontalSpacing;
				}
				// All fan piles share the 600+i id range with the single reserve from
				// LayoutReserve, whose pile is 600.
				group.Init(cardPool, StringTable.ReserveGroupName(), ClampToTotalCards(156, maxCards), 0, true, true, group.Info.Pos.X, group.Info.Pos.Y, group.Info.Pos.Z, true, alignType, 0, 0f, step, 0f, compactStep, false, (short)(600 + i), 0);
				if (CurrentGame.Rules.ReserveShowSpaces)
				{
					group.Info.RenderSpaceIfEmpty = true;
				}
			}
		}

		/// <summary>
		/// Moves the groups so that their common bounds are centered on the origin
		/// </summary>
		public void CenterGroups(List<CardsCore.CardGroup> groups, bool centerX, bool centerY, bool rearrange)
		{
			// A null or empty list is logged and nothing moves.
			if (groups == null || groups.Count <= 0)
			{
				global::Core.Log.Error(StringTable.NoGroupsToCenter());
				return;
			}
			float minX = 0f;
			float maxX = 0f;
			float minY = 0f;
			float maxY = 0f;
			float centerOfX, centerOfY;
			// The bounds are seeded from the first group's position. They track pile origins and
			// card offsets, not card width or height.
			for (int i = 0; i < groups.Count; i++)
			{
				if (groups[i] == null)
				{
					// A null entry aborts the whole call before any group has moved.
					global::Core.Log.Error(StringTable.NullGroupAt() + i.ToString() + StringTable.Text27() + groups.Count.ToString() + StringTable.Text32());
					return;
				}
				ref CardsCore.CardGroup.Vars info = ref groups[i].Info;
				if (i == 0)
				{
					minX = info.Pos.X;
					maxX = minX;
					minY = info.Pos.Y;
					maxY = minY;
				}
				else
				{
					if (info.Pos.X < minX)
					{
						minX = info.Pos.X;
					}
					if (info.Pos.X > maxX)
					{
						maxX = info.Pos.X;
					}
					if (info.Pos.Y < minY)
					{
						minY = info.Pos.Y;
					}
					if (info.Pos.Y > maxY)
					{
						maxY = info.Pos.Y;
					}
					// Fanned groups widen the bounds by each card's offset, so a long tableau
					// column pulls the centre toward its lower cards.
					if (info.Align != CardsCore.CardGroup.AlignType.Stacked)
					{
						for (int j = 0; j < info.NumCards; j++)
						{
							CardsCore.Card card = groups[i].GetCard(j);
							if (card != null)
							{
								float cardX = info.Pos.X + card.Offset.X;
								float cardY = info.Pos.Y + card.Offset.Y;
								if (cardX < minX)
								{
									minX = cardX;
								}
								if (cardX > maxX)
								{
									maxX = cardX;
								}
								if (cardY < minY)
								{
									minY = cardY;
								}
								if (cardY > maxY)
								{
									maxY = cardY;
								}
							}
						}
					}
				}
			}
			// The centre is the midpoint of the bounds. With minX -100 and maxX 300 the centre is
			// 100, so every group shifts 100 to the left.
			centerOfX = minX + (maxX - minX) / 2f;
			centerOfY = minY + (maxY - minY) / 2f;
			for (int i = 0; i < groups.Count; i++)
			{
				ref CardsCore.CardGroup.Vars info = ref groups[i].Info;
				if (centerX)
				{
					info.Pos.X -= centerOfX;
				}
				if (centerY)
				{
					info.Pos.Y -= centerOfY;
				}
				// Arrange repositions the cards inside a group after its origin has moved. Without
				// it, cards stay where they were drawn.
				if (rearrange)
				{
					groups[i].Arrange(0, false, 0f, 0f, 0f, 0f, false);
				}
			}
		}

		/// <summary>
		/// Deals left to right. Faces depend on the deal type.
		/// </summary>
		public bool DealTableau(int from, int to, sbyte option)
		{
			return DealCards(false, false);
		}

		/// <summary>
		/// Deals right to left, starting from the last column.
		/// </summary>
		public bool DealTableauReversed(int from, int to, sbyte option)
		{
			return DealCards(true, false);
		}

		/// <summary>
		/// Deals left to right with every card turned face up.
		/// </summary>
		public bool DealTableauFaceUp(int from, int to, sbyte option)
		{
			return DealCards(false, true);
		}

		/// <summary>
		/// Assigns every card of the deal to a tableau column, left to right or right to left
		/// </summary>
		public bool DealCards(bool reversed, bool allFaceUp)
		{
			int i;
			int start = 0;
			int pile = 0;
			int nextPile = 1;
			DealRecord deal = CurrentGame.DealInfo;
			CardGroupView deck = CurrentGame.Deck;
			// Nothing is assigned unless the deal is ready and holds at least one card, and the
			// deck must hold at least as many cards as the deal.
			if (!CurrentGame.IsDealReady || deal.Cards.Length <= 0)
			{
				return false;
			}
			if (deck.Info.NumCards < deal.Cards.Length)
			{
				return false;
			}
			// The first card goes face up to the first foundation (id BaseCardId), and the column
			// loop starts from the second card.
			if (deal.FirstCardToFoundation)
			{
				deal.Place[0] = BaseCardId;
				deal.Cards.At(0).FaceUp = true;
				start = 1;
			}
			// A reversed deal starts at the last column, and the second-last column starts the
			// next round.
			if (reversed)
			{
				pile = CurrentGame.Tableau.Count() - 1;
				nextPile = CurrentGame.Tableau.Count() - 2;
			}
			for (i = start; i < deal.Cards.Length; i++)
			{
				deal.Place[i] = 200 + pile;
				// Cards are face up when the deal type is AllCardsFaceUp or allFaceUp is set.
				// Otherwise they are face down.
				if (deal.Type == DealType.AllCardsFaceUp | allFaceUp)
				{
					deal.Cards.At(i).FaceUp = true;
				}
				else
				{
					deal.Cards.At(i).FaceUp = false;
				}
				if (reversed)
				{
					pile--;
					if (pile < 0)
					{
						if (deal.Type != DealType.Klondike)
						{
							pile = CurrentGame.Tableau.Count() - 1;
						}
						else
						{
							pile = nextPile;
							nextPile--;
						}
					}
				}
				else
				{
					pile++;
					if (pile >= CurrentGame.Tableau.Count())
					{
						// Other deal types wrap round-robin. Klondike starts each new round one
						// column further in. With 7 columns, rounds cover columns 0-6, 1-6, 2-6
						// and so on, so 28 cards leave column k holding k+1 cards.
						if (deal.Type != DealType.Klondike)
						{
							pile = 0;
						}
						else
						{
							pile = nextPile;
							nextPile++;
						}
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Assigns the cards of the deal to the fanned piles in turn
		/// </summary>
		public bool DealStockPiles(int from, int to, sbyte option)
		{
			int pile = 0;
			DealRecord deal = CurrentGame.DealInfo;
			if (!CurrentGame.IsDealReady || deal.Cards.Length <= 0)
			{
				return false;
			}
			if (CurrentGame.Deck.Info.NumCards < deal.Cards.Length)
			{
				return false;
			}
			// Cards are dealt round-robin across StockPiles.Count() piles with ids 300+pile. Only
			// the AllCardsFaceUp type turns them face up.
			for (int i = 0; i < deal.Cards.Length; i++)
			{
				deal.Place[i] = 300 + pile;
				if (deal.Type == DealType.AllCardsFaceUp)
				{
					deal.Cards.At(i).FaceUp = true;
				}
				else
				{
					deal.Cards.At(i).FaceUp = false;
				}
				pile++;
				if (pile >= CurrentGame.StockPiles.Count())
				{
					pile = 0;
				}
			}
			return true;
		}

		public bool TryPlaceCards(sbyte pile, bool flag, sbyte target, short count)
		{
			// The targeted placement is tried first. Only if it fails is any pile tried, and that
			// attempt counts as success when it reports a positive number of cards placed.
			if (TryPlaceOnPile(pile, flag, target, count))
			{
				return true;
			}
			if (PlaceOnAnyPile(pile, flag, target, count, false) > 0)
			{
				return true;
			}
			return false;
		}
	}
}
