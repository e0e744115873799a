using System.Collections.Generic;
using CardsCore;
using Core;
using Microsoft.Xna.Framework;
using CardPile = App.Sessions.CardPile;
using Rank = CardsCore.Cards.Rank;
using Suit = CardsCore.Cards.Suit;

namespace Solitaire.Core
{
	/// <summary>
	/// The rules: per-game setup, the seeded deal, picking up and placing cards, the placement
	/// check, the moves themselves, the deck, hints, autoplay and the win test. Places are coded
	/// as set plus index: 10 foundations, 100 cells, 200 tableaus, 300 fans, 400 deck, 500 waste,
	/// 600 reserves.
	/// </summary>
	public partial class GameCore
	{
		private int hintSource = -1;
		private int hintTarget = -1;
		private int hintStep;

		#region Places

		/// <summary>
		/// The set code of a place code: 203 gives 200, 12 gives 10.
		/// </summary>
		public short a(short place)
		{
			if (place >= 600) return 600;
			if (place >= 500) return 500;
			if (place >= 400) return 400;
			if (place >= 300) return 300;
			if (place >= 200) return 200;
			if (place >= 100) return 100;
			if (place >= BaseCardId) return BaseCardId;
			return 0;
		}

		public CardGroup A(short set, short num)
		{
			return GroupAtPlace(CurrentGame, (short)(set + num));
		}

		/// <summary>
		/// The group a place code names in state, or null.
		/// </summary>
		private CardGroup GroupAtPlace(GameState state, short place)
		{
			short set = a(place);
			int index = place - set;
			switch (set)
			{
				case BaseCardId: return index < state.Foundations.Count() ? state.Foundations[index] : null;
				case 100: return index < state.Cells.Count() ? state.Cells[index] : null;
				case 200: return index < state.Tableaus.Count() ? state.Tableaus[index] : null;
				case 300: return index < state.Fans.Count() ? state.Fans[index] : null;
				case 400: return state.Deck;
				case 500: return state.Waste;
				case 600: return index < state.Reserves.Count() ? state.Reserves[index] : null;
			}
			return null;
		}

		/// <summary>
		/// Every place in use in state, with its group.
		/// </summary>
		private List<KeyValuePair<short, CardGroup>> AllPlaces(GameState state)
		{
			List<KeyValuePair<short, CardGroup>> places = new List<KeyValuePair<short, CardGroup>>();
			AddPlaces(places, state.Foundations, BaseCardId);
			AddPlaces(places, state.Cells, 100);
			AddPlaces(places, state.Tableaus, 200);
			AddPlaces(places, state.Fans, 300);
			places.Add(new KeyValuePair<short, CardGroup>(400, state.Deck));
			places.Add(new KeyValuePair<short, CardGroup>(500, state.Waste));
			AddPlaces(places, state.Reserves, 600);
			return places;
		}

		private static void AddPlaces(List<KeyValuePair<short, CardGroup>> places, CardPile pile, int set)
		{
			for (int i = 0; i < pile.Count(); i++)
				places.Add(new KeyValuePair<short, CardGroup>((short)(set + i), pile[i]));
		}

		public void A(ref FastMoveVars vars, CardGroup group, short set, short index)
		{
			vars.Group = group;
			vars.Column = set;
			vars.Row = index;
		}

		public void A(ref GroupAnchor anchor, CardGroup group, short set, short index)
		{
			anchor.Group = group;
			anchor.Column = set;
			anchor.Row = index;
		}

		#endregion

		#region Per-game setup and deal

		private GameCode CurrentBase()
		{
			if (CurrentGameIndex < 0 || CurrentGameIndex >= SlotCount)
				return GameCode.UNSET;
			return GetBaseGame(SlotArray[CurrentGameIndex].Code);
		}

		/// <summary>
		/// Sets the rules of the current game into CurrentGame.Vars and lays out its piles. False
		/// for a game without rules.
		/// </summary>
		private bool SetupGame(GameCode game)
		{
			ref GenVars vars = ref CurrentGame.Vars;
			vars = default(GenVars);
			vars.TotalCards = 52;
			vars.FoundationRank = Rank.AceLow;
			vars.CVar1 = 0;
			ComputeSpacing();
			float w = Scale.CardWidth;
			float h = Scale.CardHeight;
			float gap = defaultSpacing;
			// The table size comes from the board layout; until it is set, the table is taken as
			// wide as ten cards and as high as five.
			float halfWidth = adK > 0f ? adK : 5.5f * (w + gap);
			float halfHeight = adk > 0f ? adk : 2.8f * h;
			Positions.WideLeft = -halfWidth + w * 0.5f;
			Positions.WideRight = halfWidth - w * 0.5f;
			Positions.Left = -3f * (w + gap);
			Positions.Right = 3f * (w + gap);
			Positions.Top = halfHeight - h * 0.6f;
			switch (game)
			{
				case GameCode.SCOR:
					vars.SelDropRule.TableauRule = DropRule.DownSameSuit;
					vars.SelDropRule.TableauSpaceRule = DropRule.OnlyRank;
					vars.SelDropRule.FoundationRule = DropRule.DownSameSuit;
					vars.TableauSpaceRank = (short)Rank.King;
					vars.MoveRuns = true;
					vars.ShowDeck = true;
					vars.QuickMoveCheckType = 3;
					PrepareDeck(52);
					LayoutTableau(7, Positions.Left, Positions.Top - h - gap, gap, false);
					LayoutFoundation(4, CardsPerSuit, Positions.Right + w + gap, Positions.Top, 0f, gap, 0, 1, Rank.King);
					LayoutStock(Positions.Left - w - gap, Positions.Top, 1, true);
					return true;
				case GameCode.TWEN:
					vars.TotalCards = 104;
					vars.SelDropRule.TableauRule = DropRule.DownAnySuit;
					vars.SelDropRule.TableauSpaceRule = DropRule.Any;
					vars.SelDropRule.FoundationRule = DropRule.UpSameSuit;
					vars.ShowDeck = true;
					vars.ShowWaste = true;
					vars.QuickCheckFoundationsFirst = true;
					PrepareDeck(104);
					LayoutFoundation(8, CardsPerSuit, Positions.WideLeft, Positions.Top, gap, 0f, 0, 1, Rank.AceLow);
					LayoutTableau(10, Positions.WideLeft, Positions.Top - h - gap, gap, false, 26);
					LayoutTableau2(10, Positions.WideLeft, Positions.Top - 2.6f * h - gap, gap);
					LayoutStock(Positions.WideRight, Positions.Top - 4.2f * h, 1, true);
					LayoutWaste(Positions.WideRight - w - gap, Positions.Top - 4.2f * h, 1, true, null, true);
					return true;
				case GameCode.ALGP:
					vars.TotalCards = 104;
					vars.SelDropRule.TableauRule = DropRule.UpOrDownAnySuit + 10;
					vars.SelDropRule.TableauSpaceRule = DropRule.Any;
					vars.SelDropRule.FoundationRule = DropRule.Algerian;
					vars.ShowDeck = true;
					vars.QuickCheckFoundationsFirst = true;
					PrepareDeck(104);
					LayoutFoundation(8, CardsPerSuit, Positions.WideLeft, Positions.Top, gap, 0f, 0, 1, Rank.AceLow);
					LayoutTableau(8, Positions.WideLeft, Positions.Top - h - gap, gap, false, 40);
					LayoutStock(Positions.WideRight, Positions.Top, 1, true);
					return true;
				case GameCode.GAPS:
					vars.SelDropRule.TableauRule = DropRule.NextInRow;
					vars.SelDropRule.TableauSpaceRule = DropRule.NextInRow;
					vars.SelDropRule.FoundationRule = DropRule.NoSpace;
					vars.ShowDeck = true;
					vars.CVar1 = 2;
					vars.QuickMoveCheckType = 3;
					PrepareDeck(52);
					LayoutGrid(13, 4, Positions.WideLeft, Positions.Top - h - gap, gap);
					LayoutFoundation(4, 1, Positions.WideRight + w + gap, Positions.Top - h - gap, 0f, gap, 0, 0, Rank.AceLow);
					LayoutStock(Positions.WideRight + w + gap, Positions.Top, 1, true);
					return true;
				case GameCode.PYRA:
					vars.RankWrapped = true;
					vars.SelDropRule.ReserveRule = DropRule.PairThirteen;
					vars.SelDropRule.WasteRule = DropRule.PairThirteen;
					vars.SelDropRule.FoundationRule = DropRule.OnlyRank;
					vars.ShowDeck = true;
					vars.ShowWaste = true;
					vars.ShowReserve = 1;
					vars.CVar1 = 2;
					vars.QuickCheckFoundationsFirst = true;
					PrepareDeck(52);
					LayoutPyramid(new int[] { 1, 2, 3, 4, 5, 6, 7 }, 0f, Positions.Top, w, h);
					LayoutFoundation(1, 52, Positions.WideRight, Positions.Top, 0f, 0f, 0, 1, Rank.King);
					LayoutStock(Positions.WideLeft, Positions.Top, 1, true);
					LayoutWaste(Positions.WideLeft, Positions.Top - h - gap, 1, true, null, true);
					return true;
				case GameCode.TRPE:
					vars.RankWrapped = true;
					vars.SelDropRule.WasteRule = DropRule.UpOrDownAnySuit;
					vars.ShowDeck = true;
					vars.ShowWaste = true;
					vars.ShowReserve = 1;
					vars.QuickMoveCheckType = 2;
					PrepareDeck(52);
					LayoutPeaks(Positions.Top, w, h);
					LayoutFoundation(0, 0, 0f, 0f, 0f, 0f, 0, 0, Rank.AceLow);
					LayoutStock(-w - gap, Positions.Top - 4.5f * h, 1, true);
					LayoutWaste(w + gap, Positions.Top - 4.5f * h, 1, true, null, true);
					return true;
			}
			Log.e(Resources.StringTable.ajG());
			return false;
		}

		/// <summary>
		/// Sizes the deck for the game's cards before the layout reads its capacity.
		/// </summary>
		private void PrepareDeck(short totalCards)
		{
			CurrentGame.Vars.TotalCards = totalCards;
			CurrentGame.Deck.Init(cardPool, null, totalCards, -1, true, true, 0f, 0f, 0f, true, CardGroup.AlignType.Stacked, 0, 0f, 0f, 0f, 0f, false, 400, 0);
			CurrentGame.Cells.Resize(0);
			CurrentGame.Fans.Resize(0);
			CurrentGame.Reserves.Resize(0);
		}

		/// <summary>
		/// A second row of tableau columns after the ones LayoutTableau placed.
		/// </summary>
		private void LayoutTableau2(short count, float x, float y, float spacing)
		{
			int first = CurrentGame.Tableaus.Count();
			CurrentGame.Tableaus.Resize(first + count);
			for (int i = 0; i < count; i++)
			{
				CardGroup group = CurrentGame.Tableaus[first + i];
				group.Init(cardPool, Resources.StringTable.TableauGroupPrefix() + (first + i).ToString(), 26, 0, true, true, x + (Scale.CardWidth + spacing) * i, y, LayerDepth, true, CardGroup.AlignType.VertFromTop, 0, 0f, VerticalSpacing * 0.5f, 0f, CompactVerticalSpacing, false, (short)(200 + first + i), 0);
				group.Info.RenderSpaceIfEmpty = true;
			}
		}

		/// <summary>
		/// One-card tableau places in rows, row by row.
		/// </summary>
		private void LayoutGrid(int columns, int rows, float x, float y, float spacing)
		{
			CurrentGame.Tableaus.Resize(columns * rows);
			for (int r = 0; r < rows; r++)
			{
				for (int c = 0; c < columns; c++)
				{
					int i = r * columns + c;
					CardGroup group = CurrentGame.Tableaus[i];
					group.Init(cardPool, Resources.StringTable.TableauGroupPrefix() + i.ToString(), 1, 0, true, true, x + (Scale.CardWidth + spacing) * c, y - (Scale.CardHeight + spacing) * r, LayerDepth, true, CardGroup.AlignType.Stacked, 0, 0f, 0f, 0f, 0f, false, (short)(200 + i), 0);
					group.Info.RenderSpaceIfEmpty = true;
				}
			}
		}

		/// <summary>
		/// One-card reserves in overlapping rows: row r holds rowSizes[r] cards centred on x.
		/// </summary>
		private void LayoutPyramid(int[] rowSizes, float x, float y, float w, float h)
		{
			int total = 0;
			foreach (int size in rowSizes)
				total += size;
			CurrentGame.Reserves.Resize(total);
			int i = 0;
			for (int r = 0; r < rowSizes.Length; r++)
			{
				for (int c = 0; c < rowSizes[r]; c++, i++)
					InitReserve(i, x + (c - (rowSizes[r] - 1) * 0.5f) * w, y - r * h * 0.5f, r);
			}
		}

		/// <summary>
		/// The three peaks: 3, 6, 9 and 10 one-card reserves.
		/// </summary>
		private void LayoutPeaks(float y, float w, float h)
		{
			CurrentGame.Reserves.Resize(28);
			for (int p = 0; p < 3; p++)
				InitReserve(p, (p - 1) * 3f * w, y, 0);
			for (int j = 0; j < 6; j++)
				InitReserve(3 + j, ((j / 2) - 1) * 3f * w + ((j % 2) - 0.5f) * w, y - h * 0.5f, 1);
			for (int j = 0; j < 9; j++)
				InitReserve(9 + j, ((j / 3) - 1) * 3f * w + ((j % 3) - 1f) * w, y - h, 2);
			for (int j = 0; j < 10; j++)
				InitReserve(18 + j, (j - 4.5f) * w, y - h * 1.5f, 3);
		}

		private void InitReserve(int index, float x, float y, int row)
		{
			CardGroup group = CurrentGame.Reserves[index];
			group.Init(cardPool, Resources.StringTable.ReserveGroupName(), 2, 0, true, true, x, y, LayerDepth + row * 0.05f, true, CardGroup.AlignType.Stacked, 0, 0f, 0f, 0f, 0f, false, (short)(600 + index), 0);
			group.Info.RenderSpaceIfEmpty = false;
		}

		/// <summary>
		/// The reserves that lie on reserve index in the pyramid and peak games; it can be played
		/// only once they are empty.
		/// </summary>
		private int[] CoveringReserves(int index)
		{
			GameCode game = CurrentBase();
			if (game == GameCode.PYRA)
			{
				int row = 0;
				while ((row + 1) * (row + 2) / 2 <= index)
					row++;
				if (row >= 6)
					return new int[0];
				int column = index - row * (row + 1) / 2;
				int below = (row + 1) * (row + 2) / 2 + column;
				return new int[] { below, below + 1 };
			}
			if (game == GameCode.TRPE)
			{
				if (index < 3)
					return new int[] { 3 + index * 2, 4 + index * 2 };
				if (index < 9)
				{
					int j = index - 3;
					int first = 9 + (j / 2) * 3 + (j % 2);
					return new int[] { first, first + 1 };
				}
				if (index < 18)
				{
					int j = index - 9;
					return new int[] { 18 + j + j / 3, 19 + j + j / 3 };
				}
			}
			return new int[0];
		}

		private bool IsReserveExposed(GameState state, int index)
		{
			foreach (int cover in CoveringReserves(index))
			{
				if (cover < state.Reserves.Count() && state.Reserves[cover].w.NumCards > 0)
					return false;
			}
			return true;
		}

		/// <summary>
		/// Deals a new game of the current slot: sets it up, shuffles with seed (a new random seed
		/// when none is given) and deals. The same seed gives the same deal. With animate, the deal
		/// record asks for the cards to be shown flying from the deck.
		/// </summary>
		public bool NewDeal(bool animate, uint? seed)
		{
			GameCode game = CurrentBase();
			if (game == GameCode.UNSET)
			{
				Log.e(Resources.StringTable.aKQ() + CurrentGameIndex.ToString());
				return false;
			}
			ResetSelection();
			ResetState(CurrentGame);
			CurrentGame.IsFinished = false;
			CurrentGame.IsWon = false;
			if (!SetupGame(game))
				return false;
			uint shuffleSeed = seed.HasValue ? seed.Value : new RandomGenerator().NextUInt();
			List<Card> cards = new List<Card>();
			int decks = CurrentGame.Vars.TotalCards / 52;
			for (int d = 0; d < decks; d++)
				for (int s = 0; s < 4; s++)
					for (int r = 1; r <= 13; r++)
						cards.Add(new Card((Suit)s, (Rank)r, (sbyte)d, false));
			RandomGenerator random = new RandomGenerator(shuffleSeed);
			for (int i = cards.Count - 1; i > 0; i--)
			{
				int j = (int)random.NextUIntBelow((uint)(i + 1));
				Card swap = cards[i];
				cards[i] = cards[j];
				cards[j] = swap;
			}
			foreach (Card card in cards)
				CurrentGame.Deck.Add(card, true, false, false);

			DealRecord deal = CurrentGame.Deal;
			deal.Reset();
			deal.ShuffleSeed = shuffleSeed;
			deal.Speed = animate ? 1f : 0f;
			int dealt = DealCount(game);
			for (int i = 0; i < dealt; i++)
			{
				Card card = CurrentGame.Deck.GetCard(CurrentGame.Deck.w.NumCards - 1 - i);
				Card.Tiny tiny = new Card.Tiny();
				tiny.Suit = (sbyte)card.Suit;
				tiny.Rank = (sbyte)card.Rank;
				tiny.DeckNum = card.DeckNum;
				deal.Cards.Items.Add(tiny);
			}
			CurrentGame.IsDealReady = true;
			switch (game)
			{
				case GameCode.PYRA:
				case GameCode.TRPE:
					for (int i = 0; i < dealt; i++)
					{
						deal.Place[i] = 600 + i;
						deal.Cards.At(i).FaceUp = game == GameCode.PYRA || i >= 18;
					}
					break;
				case GameCode.SCOR:
					DealCards(false, true);
					// The first three cards of the first four columns lie face down.
					for (int i = 0; i < dealt; i++)
						deal.Cards.At(i).FaceUp = !(i % 7 < 4 && i / 7 < 3);
					break;
				default:
					DealCards(false, true);
					break;
			}
			for (int i = 0; i < dealt; i++)
			{
				CardGroup target = GroupAtPlace(CurrentGame, (short)deal.Place[i]);
				Card card = CurrentGame.Deck.GetCard(CurrentGame.Deck.w.NumCards - 1);
				target.Add(card, true, deal.Cards.At(i).FaceUp, false);
				CurrentGame.Deck.RemoveTop(1);
			}
			if (game == GameCode.GAPS)
			{
				// The aces leave the grid for the foundations, leaving the four gaps.
				int foundation = 0;
				for (int i = 0; i < CurrentGame.Tableaus.Count(); i++)
				{
					CardGroup group = CurrentGame.Tableaus[i];
					if (group.w.NumCards > 0 && group.GetCard(0).Rank == Rank.AceLow)
					{
						CurrentGame.Foundations[foundation++].Add(group.GetCard(0), true, true, false);
						group.Clear();
					}
				}
			}
			if (game == GameCode.TRPE)
				MoveTop(CurrentGame.Deck, CurrentGame.Waste, 1, true);
			CurrentGame.IsDealReady = false;
			CurrentGame.Vars.ShuffleSeed = shuffleSeed;
			CurrentGame.Vars.GameStartedWithSeed = seed.HasValue;
			CurrentGame.Vars.NumDealtOrig = (short)dealt;
			CurrentGame.IsDealt = true;
			CurrentGame.IsModified = false;
			ArrangeAll();
			BuildGroupSlots();
			Presenter.GetMoveHistory().Clear();
			return true;
		}

		public bool Deal(bool animate, uint? seed)
		{
			return NewDeal(animate, seed);
		}

		private int DealCount(GameCode game)
		{
			switch (game)
			{
				case GameCode.SCOR: return 49;
				case GameCode.TWEN: return 20;
				case GameCode.ALGP: return 48;
				case GameCode.GAPS: return 52;
				case GameCode.PYRA: return 28;
				case GameCode.TRPE: return 28;
			}
			return 0;
		}

		#endregion

		#region Selection

		/// <summary>
		/// Picks up the cards of place from cardIndex to the top into the held group (a negative
		/// index takes the longest run the rules let move). The cards stay in their group until a
		/// move takes them.
		/// </summary>
		private bool PickUp(short place, int cardIndex)
		{
			ClearHeld();
			CardGroup group = GroupAtPlace(CurrentGame, place);
			if (group == null || group.w.NumCards == 0 || a(place) == 400)
				return false;
			int top = group.w.NumCards - 1;
			int first = cardIndex < 0 ? top : cardIndex;
			if (cardIndex < 0 && CurrentGame.Vars.MoveRuns && a(place) == 200)
			{
				while (first > 0 && group.GetCard(first - 1).FaceUp)
					first--;
			}
			if (first < 0 || first > top || !CanMoveFrom(place, group, first))
				return false;
			StockState held = CurrentGame.Stock;
			for (int i = first; i <= top; i++)
				held.Group.Add(group.GetCard(i), true, null, false);
			held.Group.Arrange(0, false, 0f, 0f, 0f, 0f, false);
			held.Index = place;
			held.Order.FromPlace = place;
			held.Order.FromGroupSet = a(place);
			held.Order.FromGroupNum = (short)(place - a(place));
			held.Order.NumCards = (short)(top - first + 1);
			return true;
		}

		/// <summary>
		/// Whether the cards of group from first up may be picked up.
		/// </summary>
		private bool CanMoveFrom(short place, CardGroup group, int first)
		{
			int top = group.w.NumCards - 1;
			for (int i = first; i <= top; i++)
			{
				if (!group.GetCard(i).FaceUp)
					return false;
			}
			short set = a(place);
			if (set == BaseCardId && CurrentGame.Vars.SelDropRule.FoundationRule == DropRule.NoSpace)
				return false;
			if (set == 600 && !IsReserveExposed(CurrentGame, place - 600))
				return false;
			if (first != top && !CurrentGame.Vars.MoveRuns)
				return false;
			return true;
		}

		/// <summary>
		/// Whether the cards of CurrentPlace from card SavedPlaceCode up can be picked up (the
		/// tutorial's move test); nothing is picked up. Cards already held from that place (a
		/// click or the keyboard move picks them up) stay held.
		/// </summary>
		public bool a(int unused, bool unused2, sbyte mode, short set)
		{
			if (CurrentPlace <= 0)
				return false;
			if (BX() && CurrentGame.Stock.Order.FromPlace == CurrentPlace)
				return true;
			bool movable = PickUp(CurrentPlace, SavedPlaceCode);
			ClearHeld();
			return movable;
		}

		/// <summary>
		/// The place the held cards came from.
		/// </summary>
		public short a(sbyte which)
		{
			return CurrentGame.Stock.Order.FromPlace;
		}

		/// <summary>
		/// The number of cards held.
		/// </summary>
		public short B(sbyte which)
		{
			return CurrentGame.Stock.Order.NumCards;
		}

		/// <summary>
		/// True when the keyboard place is a place of the current layout.
		/// </summary>
		public bool D(bool quiet)
		{
			if (CurrentPlace > 0 && GroupAtPlace(CurrentGame, CurrentPlace) != null)
				return true;
			if (!quiet)
				Log.e(Resources.StringTable.aKO() + CurrentPlace.ToString());
			return false;
		}

		/// <summary>
		/// True for the Spider games, whose suits some labels name differently.
		/// </summary>
		public bool D(int gameIndex)
		{
			int baseIndex = gameIndex >= 0 && gameIndex < SlotCount ? MapGameIndex(gameIndex) : -1;
			return baseIndex >= 0 && (baseIndex == SlotSpid || baseIndex == SlotSptt);
		}

		/// <summary>
		/// True for the Pyramid family (the tutorial adds Pyramid's own parts under it).
		/// </summary>
		public bool aS()
		{
			return IsFamily(SlotPyra);
		}

		private bool IsFamily(int baseSlot)
		{
			return baseSlot >= 0 && CurrentGameIndex >= 0 && CurrentGameIndex < SlotCount && MapGameIndex(CurrentGameIndex) == baseSlot;
		}

		/// <summary>
		/// True for the Pyramid family, where cards pair off to thirteen.
		/// </summary>
		public bool @as()
		{
			return IsFamily(SlotPyra);
		}

		/// <summary>
		/// True for the games that also play onto the waste: the Golf family (Pyramid has its
		/// own parts under aS).
		/// </summary>
		public bool ab()
		{
			return IsFamily(SlotGolf);
		}

		/// <summary>
		/// True for the Scorpion family; without anyVariant only for Scorpion itself.
		/// </summary>
		public bool A(bool anyVariant, bool unused, bool unused2)
		{
			return anyVariant ? IsFamily(SlotScor) : CurrentGameIndex == SlotScor && SlotScor >= 0;
		}

		/// <summary>
		/// True for the Klondike family (CanfieldGameId holds KLON); without anyVariant only for
		/// Klondike itself.
		/// </summary>
		public bool a(bool anyVariant)
		{
			return anyVariant ? IsFamily(CanfieldGameId) : CurrentGameIndex == CanfieldGameId && CanfieldGameId >= 0;
		}

		/// <summary>
		/// True for the Australian Patience family (drawCount -1 for any variant).
		/// </summary>
		public bool b(int drawCount)
		{
			return drawCount < 0 ? IsFamily(SlotAusp) : CurrentGameIndex == SlotAusp && SlotAusp >= 0;
		}

		/// <summary>
		/// True when tableau index starts a row of the Gaps grid.
		/// </summary>
		public bool A(int index)
		{
			return index % 13 == 0;
		}

		/// <summary>
		/// Whether card may go from tableau source into the space at tableau target.
		/// </summary>
		public bool A(int source, Card card, int target, bool quiet)
		{
			if (card == null || source == target || target < 0 || target >= CurrentGame.Tableaus.Count())
				return false;
			if (CurrentGame.Tableaus[target].w.NumCards > 0)
				return false;
			return CanPlaceOnSpace(CurrentGame.Vars.SelDropRule.TableauSpaceRule, CurrentGame.Vars.TableauSpaceRank, target, card, 1);
		}

		/// <summary>
		/// True while cards are held.
		/// </summary>
		public bool BX()
		{
			return CurrentGame.Stock.a();
		}

		/// <summary>
		/// The held cards are let go; they never left their group.
		/// </summary>
		private void ClearHeld()
		{
			CurrentGame.Stock.Group.Clear();
			CurrentGame.Stock.Order.Reset();
			CurrentGame.Stock.Index = 0;
		}

		public void Bt()
		{
			ClearHeld();
			e(false);
		}

		public void ResetSelection()
		{
			ClearHeld();
			SelectedGroupIndex = -1;
			hintSource = -1;
			hintTarget = -1;
			dragFrameCount = 0;
		}

		/// <summary>
		/// Highlights the cards the hint names; with keep the other highlights stay.
		/// </summary>
		public void e(bool keep)
		{
			foreach (KeyValuePair<short, CardGroup> place in AllPlaces(CurrentGame))
			{
				for (int i = 0; i < place.Value.w.NumCards; i++)
				{
					Card card = place.Value.GetCard(i);
					if (!keep)
						card.Highlighted = false;
					if ((place.Key == hintSource && i == place.Value.w.NumCards - 1) || (place.Key == hintTarget && i == place.Value.w.NumCards - 1))
						card.Highlighted = true;
				}
			}
		}

		#endregion

		#region Placement check

		/// <summary>
		/// Whether the held cards may go on place dest of the current game.
		/// </summary>
		private bool CanPlace(short dest)
		{
			StockState held = CurrentGame.Stock;
			int count = held.Group.w.NumCards;
			if (count == 0 || dest == held.Order.FromPlace)
				return false;
			CardGroup target = GroupAtPlace(CurrentGame, dest);
			if (target == null)
				return false;
			int targetCount = target.w.NumCards;
			Card first = held.Group.GetCard(0);
			Card top = targetCount > 0 ? target.GetCard(targetCount - 1) : null;
			SelDrop rules = CurrentGame.Vars.SelDropRule;
			short set = a(dest);
			int index = dest - set;
			if (targetCount + count > target.w.MaxCards)
				return false;
			switch (set)
			{
				case BaseCardId:
					return CanPlaceOnFoundation(rules.FoundationRule, index, first, top, count, held.Group);
				case 200:
					if (top == null)
						return CanPlaceOnSpace(rules.TableauSpaceRule, CurrentGame.Vars.TableauSpaceRank, index, first, count);
					return top.FaceUp && Fits(rules.TableauRule, top, first) && (count == 1 || CurrentGame.Vars.MoveRuns);
				case 300:
					if (top == null)
						return CanPlaceOnSpace(rules.FanSpaceRule, (short)CurrentGame.Vars.FanSpaceRank, index, first, count);
					return top.FaceUp && count == 1 && Fits(rules.FanRule, top, first);
				case 100:
					return top == null && count == 1 && rules.CellRule != DropRule.NoSpace;
				case 600:
					return count == 1 && top != null && IsReserveExposed(CurrentGame, index) && Fits(rules.ReserveRule, top, first);
				case 500:
					return count == 1 && top != null && Fits(rules.WasteRule, top, first);
			}
			return false;
		}

		private bool CanPlaceOnFoundation(short rule, int index, Card first, Card top, int count, CardGroup held)
		{
			switch (rule)
			{
				case DropRule.UpSameSuit:
					if (count != 1)
						return false;
					if (top == null)
						return first.Rank == CurrentGame.Vars.FoundationRank;
					return top.Suit == first.Suit && IsOneRankAbove(top.Rank, first.Rank);
				case DropRule.Algerian:
					if (count != 1)
						return false;
					if (top == null)
					{
						// The first four start with an ace, the second four with a king, and a
						// group of four holds each suit once.
						if (first.Rank != (index < 4 ? Rank.AceLow : Rank.King))
							return false;
						int start = index < 4 ? 0 : 4;
						for (int f = start; f < start + 4; f++)
						{
							CardGroup other = CurrentGame.Foundations[f];
							if (other.w.NumCards > 0 && other.GetCard(0).Suit == first.Suit)
								return false;
						}
						return true;
					}
					if (top.Suit != first.Suit)
						return false;
					return index < 4 ? first.Rank == top.Rank + 1 : first.Rank == top.Rank - 1;
				case DropRule.DownSameSuit:
					// A whole suit from king down to ace goes up together.
					if (count != CardsPerSuit || top != null || first.Rank != Rank.King)
						return false;
					for (int i = 1; i < count; i++)
					{
						if (held.GetCard(i).Suit != first.Suit || held.GetCard(i).Rank != (Rank)((int)Rank.King - i))
							return false;
					}
					return true;
				case DropRule.OnlyRank:
					return count == 1 && first.Rank == Rank.King;
			}
			return false;
		}

		private bool CanPlaceOnSpace(short rule, short spaceRank, int index, Card first, int count)
		{
			switch (rule)
			{
				case DropRule.Any:
					return true;
				case DropRule.OnlyRank:
					return (short)first.Rank == spaceRank;
				case DropRule.NextInRow:
					if (count != 1)
						return false;
					if (index % 13 == 0)
						return first.Rank == Rank.Two;
					CardGroup left = CurrentGame.Tableaus[index - 1];
					if (left.w.NumCards == 0)
						return false;
					Card leftCard = left.GetCard(0);
					return leftCard.Suit == first.Suit && first.Rank == leftCard.Rank + 1 && leftCard.Rank != Rank.King;
			}
			return false;
		}

		/// <summary>
		/// Whether card may lie on below under rule. Rules above 10 are the rule minus 10 with the
		/// suit kept: UpOrDownAnySuit + 10 is up or down in suit.
		/// </summary>
		private bool Fits(short rule, Card below, Card card)
		{
			bool sameSuit = rule > 10;
			if (sameSuit)
			{
				rule -= 10;
				if (below.Suit != card.Suit)
					return false;
			}
			switch (rule)
			{
				case DropRule.Any:
					return true;
				case DropRule.DownAlternate:
					return CanStackAlternateSuit(below, card);
				case DropRule.DownSameSuit:
					return CanStackSameSuit(below, card);
				case DropRule.DownAnySuit:
					return card.FaceUp && below.FaceUp && IsOneRankBelow(below.Rank, card.Rank);
				case DropRule.UpSameSuit:
					return below.Suit == card.Suit && IsOneRankAbove(below.Rank, card.Rank);
				case DropRule.UpOrDownAnySuit:
					return AreRanksAdjacent(below.Rank, card.Rank);
				case DropRule.PairThirteen:
					return below.FaceUp && card.RankValue() + below.RankValue() == 13;
			}
			return false;
		}

		/// <summary>
		/// The placement check: whether the held cards may go on CurrentPlace. Returns that place,
		/// or 0.
		/// </summary>
		public short A(int unused, bool quiet, sbyte mode, int set, bool unused2)
		{
			return CanPlace(CurrentPlace) ? CurrentPlace : (short)0;
		}

		public bool AreSameColour(Suit suit, Suit other)
		{
			bool red = suit == Suit.Hearts || suit == Suit.Diamonds;
			bool otherRed = other == Suit.Hearts || other == Suit.Diamonds;
			return red == otherRed;
		}

		public bool A(Suit suit, Suit other)
		{
			return AreSameColour(suit, other);
		}

		/// <summary>
		/// Card on below under a drop rule, as the tutorial asks it.
		/// </summary>
		public bool A(short rule, Card below, Card card, bool quiet)
		{
			return Fits(rule, below, card);
		}

		public bool AreGroupsReady()
		{
			return CurrentGame.Deck.w.MaxCards > 0 && CurrentGame.Foundations.GetCapacity() == 12;
		}

		#endregion

		#region Moves

		/// <summary>
		/// Moves the count top cards of from onto to; with faceUp they are turned up.
		/// </summary>
		private static void MoveTop(CardGroup from, CardGroup to, int count, bool? faceUp)
		{
			int first = from.w.NumCards - count;
			for (int i = first; i < from.w.NumCards; i++)
				to.Add(from.GetCard(i), true, faceUp, false);
			from.RemoveTop(count);
		}

		/// <summary>
		/// Carries out a move of count cards from place source to place dest in the current game,
		/// then applies what follows from it (turning the new top card up, pairs leaving, the win
		/// test) and records it for undo. Trial moves are not recorded.
		/// </summary>
		public bool Transfer(short source, short dest, int count)
		{
			CardGroup from = GroupAtPlace(CurrentGame, source);
			CardGroup to = GroupAtPlace(CurrentGame, dest);
			if (from == null || to == null || count <= 0 || from.w.NumCards < count)
				return false;
			MoveTop(from, to, count, true);
			GameCode game = CurrentBase();
			if (game == GameCode.PYRA && (a(dest) == 600 || a(dest) == 500))
			{
				// The pair makes thirteen and leaves together.
				MoveTop(to, CurrentGame.Foundations[0], 2, true);
			}
			if (a(source) == 200 && from.w.NumCards > 0)
				from.GetCard(from.w.NumCards - 1).FaceUp = true;
			if (CurrentGame.Vars.SelDropRule.FoundationRule == DropRule.DownSameSuit)
				CollectSuits();
			if (game == GameCode.TRPE)
			{
				for (int i = 0; i < CurrentGame.Reserves.Count(); i++)
				{
					if (CurrentGame.Reserves[i].w.NumCards > 0 && IsReserveExposed(CurrentGame, i))
						CurrentGame.Reserves[i].GetCard(0).FaceUp = true;
				}
			}
			from.Arrange(0, false, 0f, 0f, 0f, 0f, false);
			to.Arrange(0, false, 0f, 0f, 0f, 0f, false);
			if (!isTryingMove)
				CompleteMove();
			return true;
		}

		/// <summary>
		/// Scorpion: a whole suit from king down to ace on top of a tableau goes to the first empty
		/// foundation.
		/// </summary>
		private void CollectSuits()
		{
			for (int i = 0; i < CurrentGame.Tableaus.Count(); i++)
			{
				CardGroup column = CurrentGame.Tableaus[i];
				int n = column.w.NumCards;
				if (n < CardsPerSuit)
					continue;
				Card king = column.GetCard(n - CardsPerSuit);
				bool whole = king.FaceUp && king.Rank == Rank.King;
				for (int k = 1; whole && k < CardsPerSuit; k++)
				{
					Card card = column.GetCard(n - CardsPerSuit + k);
					whole = card.FaceUp && card.Suit == king.Suit && card.Rank == (Rank)((int)Rank.King - k);
				}
				if (!whole)
					continue;
				for (int f = 0; f < CurrentGame.Foundations.Count(); f++)
				{
					if (CurrentGame.Foundations[f].w.NumCards == 0)
					{
						MoveTop(column, CurrentGame.Foundations[f], CardsPerSuit, true);
						if (column.w.NumCards > 0)
							column.GetCard(column.w.NumCards - 1).FaceUp = true;
						column.Arrange(0, false, 0f, 0f, 0f, 0f, false);
						CurrentGame.Foundations[f].Arrange(0, false, 0f, 0f, 0f, 0f, false);
						break;
					}
				}
			}
		}

		/// <summary>
		/// After a real move: counts it, ends the clock's wait (a new deal leaves it waiting for the
		/// first move), clears the hint, tests for a win, records the position and has a waiting
		/// tutorial find its next steps.
		/// </summary>
		private void CompleteMove()
		{
			CurrentGame.Vars.NumPlays++;
			Presenter.GetScoreTracker().Disable();
			CurrentGame.IsModified = true;
			StopHints();
			CheckForWin();
			Presenter.GetMoveHistory().Record();
			Presenter.GetCursorController().TryRestart();
		}

		/// <summary>
		/// Sets IsWon and IsFinished once the game is won: every card on the foundations, or for
		/// the peak and pyramid games every reserve cleared, or for Gaps every row in suit from two
		/// to king.
		/// </summary>
		public bool CheckForWin()
		{
			bool won = IsWonPosition(CurrentGame);
			if (won)
			{
				CurrentGame.IsWon = true;
				CurrentGame.IsFinished = true;
			}
			return won;
		}

		private bool IsWonPosition(GameState state)
		{
			if (!state.IsDealt)
				return false;
			GameCode game = CurrentBase();
			if (game == GameCode.PYRA || game == GameCode.TRPE)
			{
				for (int i = 0; i < state.Reserves.Count(); i++)
				{
					if (state.Reserves[i].w.NumCards > 0)
						return false;
				}
				return true;
			}
			if (game == GameCode.GAPS)
			{
				for (int r = 0; r < 4; r++)
				{
					for (int c = 0; c < 12; c++)
					{
						CardGroup group = state.Tableaus[r * 13 + c];
						if (group.w.NumCards == 0)
							return false;
						Card card = group.GetCard(0);
						Card first = state.Tableaus[r * 13].GetCard(0);
						if (card.Suit != first.Suit || card.Rank != (Rank)((int)Rank.Two + c))
							return false;
					}
				}
				return true;
			}
			int onFoundations = 0;
			for (int i = 0; i < state.Foundations.Count(); i++)
				onFoundations += state.Foundations[i].w.NumCards;
			return onFoundations == state.Vars.TotalCards;
		}

		/// <summary>
		/// Carries the held cards to dest when the rules allow it.
		/// </summary>
		private bool DropHeldOn(short dest)
		{
			if (!CanPlace(dest))
				return false;
			short source = CurrentGame.Stock.Order.FromPlace;
			int count = CurrentGame.Stock.Order.NumCards;
			ClearHeld();
			return Transfer(source, dest, count);
		}

		/// <summary>
		/// A click on the deck: turns cards to the waste, deals a row, or starts a new pass, as the
		/// game deals.
		/// </summary>
		public bool DealFromDeck()
		{
			GameCode game = CurrentBase();
			CardGroup deck = CurrentGame.Deck;
			if (game == GameCode.GAPS)
				return RedealGaps();
			if (deck.w.NumCards == 0)
			{
				// A new pass through the waste while passes are left.
				if (CurrentGame.Vars.CVar1 <= 0 || CurrentGame.Waste.w.NumCards == 0)
					return false;
				CurrentGame.Vars.CVar1--;
				while (CurrentGame.Waste.w.NumCards > 0)
					MoveTop(CurrentGame.Waste, deck, 1, false);
				deck.Arrange(0, false, 0f, 0f, 0f, 0f, false);
				CompleteMove();
				return true;
			}
			if (game == GameCode.SCOR || game == GameCode.ALGP)
			{
				int columns = game == GameCode.SCOR ? 3 : CurrentGame.Tableaus.Count();
				for (int i = 0; i < columns && deck.w.NumCards > 0; i++)
				{
					MoveTop(deck, CurrentGame.Tableaus[i], 1, true);
					CurrentGame.Tableaus[i].Arrange(0, false, 0f, 0f, 0f, 0f, false);
				}
			}
			else
			{
				MoveTop(deck, CurrentGame.Waste, 1, true);
				CurrentGame.Waste.Arrange(0, false, 0f, 0f, 0f, 0f, false);
			}
			deck.Arrange(0, false, 0f, 0f, 0f, 0f, false);
			CompleteMove();
			return true;
		}

		/// <summary>
		/// Gaps: the cards not yet in order from the left of their row are shuffled and dealt
		/// again, with one gap after each row's ordered run.
		/// </summary>
		private bool RedealGaps()
		{
			if (CurrentGame.Vars.CVar1 <= 0)
				return false;
			CurrentGame.Vars.CVar1--;
			List<Card> loose = new List<Card>();
			List<int> free = new List<int>();
			for (int r = 0; r < 4; r++)
			{
				Card first = CurrentGame.Tableaus[r * 13].w.NumCards > 0 ? CurrentGame.Tableaus[r * 13].GetCard(0) : null;
				int ordered = 0;
				while (ordered < 12 && first != null && first.Rank == Rank.Two)
				{
					CardGroup group = CurrentGame.Tableaus[r * 13 + ordered];
					if (group.w.NumCards == 0 || group.GetCard(0).Suit != first.Suit || group.GetCard(0).Rank != (Rank)((int)Rank.Two + ordered))
						break;
					ordered++;
				}
				for (int c = ordered; c < 13; c++)
				{
					CardGroup group = CurrentGame.Tableaus[r * 13 + c];
					if (group.w.NumCards > 0)
					{
						loose.Add(new Card(group.GetCard(0), false));
						group.Clear();
					}
					if (c > ordered)
						free.Add(r * 13 + c);
				}
			}
			RandomGenerator random = new RandomGenerator(CurrentGame.Vars.ShuffleSeed + (uint)CurrentGame.Vars.NumPlays);
			for (int i = loose.Count - 1; i > 0; i--)
			{
				int j = (int)random.NextUIntBelow((uint)(i + 1));
				Card swap = loose[i];
				loose[i] = loose[j];
				loose[j] = swap;
			}
			for (int i = 0; i < loose.Count && i < free.Count; i++)
				CurrentGame.Tableaus[free[i]].Add(loose[i], true, true, true);
			CompleteMove();
			return true;
		}

		/// <summary>
		/// Moves count cards from tableau pile to tableau target when the rules allow it.
		/// </summary>
		public bool TryPlaceOnPile(sbyte pile, bool quiet, sbyte target, short count)
		{
			short source = (short)(200 + pile);
			CardGroup group = GroupAtPlace(CurrentGame, source);
			if (group == null || count <= 0 || group.w.NumCards < count)
				return false;
			if (!PickUp(source, group.w.NumCards - count))
				return false;
			if (DropHeldOn((short)(200 + target)))
				return true;
			ClearHeld();
			return false;
		}

		/// <summary>
		/// Moves count cards from tableau pile onto the first tableau that takes them. Returns
		/// that tableau's place, or 0.
		/// </summary>
		public int PlaceOnAnyPile(sbyte pile, bool quiet, sbyte skip, short count, bool emptyOnly)
		{
			for (int i = 0; i < CurrentGame.Tableaus.Count(); i++)
			{
				if (i == pile || i == skip)
					continue;
				if (emptyOnly && CurrentGame.Tableaus[i].w.NumCards > 0)
					continue;
				if (TryPlaceOnPile(pile, quiet, (sbyte)i, count))
					return 200 + i;
			}
			return 0;
		}

		public void SetFoundationStartRank(Rank rank)
		{
			CurrentGame.Vars.FoundationRank = rank;
		}

		#endregion

		#region Hint and autoplay

		/// <summary>
		/// Finds a legal move of the current position: its source and destination places.
		/// Moves to the foundations come first, and a move back onto the place it came from or
		/// between two empty places never counts.
		/// </summary>
		public bool FindMove(out short source, out short dest, bool foundationsOnly, int skip = 0)
		{
			source = 0;
			dest = 0;
			List<KeyValuePair<short, CardGroup>> places = AllPlaces(CurrentGame);
			for (int pass = 0; pass < 2; pass++)
			{
				foreach (KeyValuePair<short, CardGroup> from in places)
				{
					if (from.Value.w.NumCards == 0 || a(from.Key) == 400)
						continue;
					int top = from.Value.w.NumCards - 1;
					int lowest = top;
					if (CurrentGame.Vars.MoveRuns && a(from.Key) == 200)
					{
						while (lowest > 0 && from.Value.GetCard(lowest - 1).FaceUp)
							lowest--;
					}
					for (int first = lowest; first <= top; first++)
					{
						if (!PickUp(from.Key, first))
							continue;
						foreach (KeyValuePair<short, CardGroup> to in places)
						{
							bool toFoundation = a(to.Key) == BaseCardId || ((ab() || @as() || CurrentGameIndex == DefaultGameIndex) && (a(to.Key) == 600 || a(to.Key) == 500));
							if (to.Key == from.Key || (pass == 0) != toFoundation)
								continue;
							// A whole pile onto an empty pile of the same kind changes nothing, except in
							// the Gaps grid where every card moves alone.
							if (first == 0 && to.Value.w.NumCards == 0 && a(to.Key) == a(from.Key) && CurrentGame.Vars.SelDropRule.TableauSpaceRule != DropRule.NextInRow)
								continue;
							if (CanPlace(to.Key) && skip-- <= 0)
							{
								source = from.Key;
								dest = to.Key;
								ClearHeld();
								return true;
							}
						}
						ClearHeld();
					}
				}
				if (foundationsOnly)
					break;
			}
			return false;
		}

		/// <summary>
		/// Highlights a legal move, the next one while a hint shows (the first again after the
		/// last); false when there is none.
		/// </summary>
		public bool ShowHint()
		{
			short source;
			short dest;
			hintStep = hintSource >= 0 ? hintStep + 1 : 0;
			if (!FindMove(out source, out dest, false, hintStep) && (hintStep == 0 || !FindMove(out source, out dest, false, hintStep = 0)))
			{
				hintSource = -1;
				hintTarget = -1;
				return false;
			}
			hintSource = source;
			hintTarget = dest;
			adE.Clear();
			adE.Add(source);
			adE.Add(dest);
			CurrentPlace = source;
			e(false);
			return true;
		}

		public void StopHints()
		{
			hintSource = -1;
			hintTarget = -1;
			adE.Clear();
			e(false);
		}

		/// <summary>
		/// Plays every card that can go to the foundations (for the pyramid every pair and king,
		/// for the peaks every card the waste takes, turning the deck when nothing else moves)
		/// until nothing more moves. Returns the number of moves made.
		/// </summary>
		public int AutoPlay()
		{
			int moves = 0;
			isAutoPlaying = true;
			while (!CurrentGame.IsFinished && moves < 1000)
			{
				short source;
				short dest;
				if (FindMove(out source, out dest, true))
				{
					PickUp(source, GroupAtPlace(CurrentGame, source).w.NumCards - (a(dest) == BaseCardId && CurrentGame.Vars.SelDropRule.FoundationRule == DropRule.DownSameSuit ? CardsPerSuit : 1));
					if (!DropHeldOn(dest))
						break;
					moves++;
					continue;
				}
				if (CurrentBase() == GameCode.TRPE && CurrentGame.Deck.w.NumCards > 0)
				{
					DealFromDeck();
					moves++;
					continue;
				}
				break;
			}
			isAutoPlaying = false;
			return moves;
		}

		#endregion

		#region Pointer

		/// <summary>
		/// A press picks up the cards under the pointer (or at the keyboard place with
		/// atCurrentPlace) or deals from the deck; a release drops the held cards on the group
		/// under the pointer, and a click without a drag sends the clicked cards where they fit.
		/// </summary>
		public bool A(sbyte button, bool pressed, bool atCurrentPlace, bool isDrop, bool unused, object unused2, bool unused3 = false, bool exact = false)
		{
			if (!CurrentGame.IsDealt || CurrentGame.IsFinished)
				return false;
			if (pressed)
			{
				short place = atCurrentPlace ? CurrentPlace : PlaceUnderPointer();
				if (place <= 0)
					return false;
				CurrentPlace = place;
				if (a(place) == 400)
					return DealFromDeck();
				CardGroup group = GroupAtPlace(CurrentGame, place);
				int index = atCurrentPlace ? -1 : CardIndexUnderPointer(group);
				return PickUp(place, index);
			}
			if (!BX())
				return false;
			short from = CurrentGame.Stock.Order.FromPlace;
			short dest = atCurrentPlace ? PlaceUnderHover() : PlaceUnderPointer();
			if (dest > 0 && dest != from && DropHeldOn(dest))
				return true;
			if (!isDrop && !atCurrentPlace && (dest == from || dest <= 0))
			{
				// A click without a drag: the cards go where they fit best.
				short target = FindAutoMoveTarget(true, -1, -1, false);
				if (target > 0 && DropHeldOn(target))
					return true;
			}
			ClearHeld();
			return false;
		}

		public bool HandleClick(sbyte button, bool pressed, bool atCurrentPlace, bool isDrop, bool unused, object unused2, bool unused3, bool exact)
		{
			return A(button, pressed, atCurrentPlace, isDrop, unused, unused2, unused3, exact);
		}

		/// <summary>
		/// A selection of count cards, as a replay plays it back: a press takes the top count cards
		/// of the place (with count 0, or at the deck, the pointer's pick); anything else goes as a
		/// pointer event.
		/// </summary>
		public bool A(sbyte button, bool pressed, bool atCurrentPlace, byte count, bool unused, object unused2)
		{
			if (!pressed || count == 0 || !CurrentGame.IsDealt || CurrentGame.IsFinished)
				return A(button, pressed, atCurrentPlace, false, unused, unused2);
			short place = atCurrentPlace ? CurrentPlace : PlaceUnderPointer();
			if (place <= 0 || a(place) == 400)
				return A(button, pressed, atCurrentPlace, false, unused, unused2);
			CurrentPlace = place;
			CardGroup group = GroupAtPlace(CurrentGame, place);
			return group != null && PickUp(place, group.w.NumCards - count);
		}

		private short PlaceUnderHover()
		{
			if (SelectedGroupIndex < 0 || SelectedGroupIndex >= cardGroupSlots.Count)
				return 0;
			CardGroupSlot slot = cardGroupSlots[SelectedGroupIndex];
			return (short)(slot.BkN + slot.Bkn);
		}

		/// <summary>
		/// The place whose group or empty space lies under DragPosition, the top-most first.
		/// </summary>
		private short PlaceUnderPointer()
		{
			float hw = Scale.hC;
			float hh = Scale.hc;
			foreach (KeyValuePair<short, CardGroup> place in AllPlaces(CurrentGame))
			{
				if (place.Value.w.MaxCards == 0)
					continue;
				float hitX;
				float hitY;
				if (place.Value.HitTest(DragPosition.X, DragPosition.Y, hw, hh, out hitX, out hitY, false))
					return place.Key;
			}
			return 0;
		}

		private int CardIndexUnderPointer(CardGroup group)
		{
			for (int i = group.w.NumCards - 1; i >= 0; i--)
			{
				if (IsPointOverCard(group, group.GetCard(i)))
					return i;
			}
			return group.w.NumCards - 1;
		}

		/// <summary>
		/// The drop targets for the pointer search: every place of the layout.
		/// </summary>
		private void BuildGroupSlots()
		{
			cardGroupSlots.Clear();
			foreach (KeyValuePair<short, CardGroup> place in AllPlaces(CurrentGame))
			{
				if (place.Value.w.MaxCards == 0 || a(place.Key) == 400)
					continue;
				CardGroupSlot slot = new CardGroupSlot();
				slot.Bkp = place.Value;
				slot.BkQ = new Card(cardPool);
				slot.BkQ.World = place.Value.w.Pos;
				slot.BkQ.HitSize = new Vector2(Scale.hC, Scale.hc);
				slot.BkN = a(place.Key);
				slot.Bkn = (short)(place.Key - slot.BkN);
				slot.BkO = false;
				slot.Bko = a(place.Key) == 100;
				cardGroupSlots.Add(slot);
			}
		}

		public void bf()
		{
			BuildGroupSlots();
		}

		/// <summary>
		/// Lays every group's cards out again.
		/// </summary>
		public void ArrangeAll()
		{
			foreach (KeyValuePair<short, CardGroup> place in AllPlaces(CurrentGame))
				place.Value.Arrange(0, false, 0f, 0f, 0f, 0f, false);
		}

		public void bG()
		{
			ArrangeAll();
		}

		public void bl()
		{
			ResetSelection();
		}

		public void Bu()
		{
			CheckForWin();
		}

		public void BT()
		{
			StopHints();
		}

		private void OnCurrentGameCopied()
		{
			if (add == 0 && !isTryingMove)
				BuildGroupSlots();
		}

		#endregion
	}
}
