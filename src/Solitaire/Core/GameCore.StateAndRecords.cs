/*
 * Holds the rank and stacking rules, copying and resetting of game state, layout checks and text
 * labels for the solitaire core, plus the nested records used for saves, undo steps and game
 * definitions. The rank tests read CurrentGame.Vars, so their answers depend on the loaded game's
 * foundation rank, ace and wrap settings. CopyState resets the target, copies its header first,
 * then copies each card group, pile, stock and deal, and can ask Presenter's layout to redraw each
 * copied group. ValidateLayout requires a dealt game with ready groups, then checks the total card
 * count and, when the deal record is empty, the count of every suit and rank. The protobuf types
 * carry numbered members that define the saved form of game files and undo lists.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using App.Screens2;
using App.Sessions;
using App.Toolkit;
using CardsCore;
using Core;
using ProtoBuf;
using Resources;
using Rank = CardsCore.Cards.Rank;
using CardPile = App.Sessions.CardPile;
using GameRules = Solitaire.Core.GameCore.GenVars;

namespace Solitaire.Core
{
	public partial class GameCore
	{
		private static int[] NoSlots = new int[] { -1, -1, -1 };

		/// <summary>
		/// True when otherRank is exactly one step below rank under the current game's rules. The
		/// lowest rank is FoundationRank when it is set, else Two with aces high or AceLow
		/// otherwise. With wrapping off, the lowest rank has nothing below it. With aces high, a
		/// result of AceLow becomes AceHigh, so the rank below Two is the high ace. With aces low,
		/// a result of 0 wraps to King.
		/// </summary>
		public bool IsOneRankBelow(Rank rank, Rank otherRank)
		{
			Rank lowestRank;
			if (CurrentGame.Vars.FoundationRank > 0)
				lowestRank = CurrentGame.Vars.FoundationRank;
			else
				lowestRank = CurrentGame.Vars.AcesHigh ? Rank.Two : Rank.AceLow;

			// This guard only applies when wrapping is off. With wrapping on, the arithmetic below
			// supplies the wrap.
			if (!CurrentGame.Vars.RankWrapped && rank == lowestRank)
				return false;

			Rank rankBelow = rank - 1;
			if (CurrentGame.Vars.AcesHigh)
			{
				if (rankBelow == Rank.AceLow)
					rankBelow = Rank.AceHigh;
			}
			else if (rankBelow == 0)
			{
				rankBelow = Rank.King;
			}

			return otherRank == rankBelow;
		}

		/// <summary>
		/// True when otherRank is exactly one step above rank. The wrap guard here tests otherRank
		/// rather than rank: with wrapping off, no rank counts as being above into the lowest rank.
		/// With aces high, a result equal to RankAfterAceHigh becomes Two. With aces low, a result
		/// of AceHigh becomes AceLow.
		/// </summary>
		public bool IsOneRankAbove(Rank rank, Rank otherRank)
		{
			Rank lowestRank;
			if (CurrentGame.Vars.FoundationRank > 0)
				lowestRank = CurrentGame.Vars.FoundationRank;
			else
				lowestRank = CurrentGame.Vars.AcesHigh ? Rank.Two : Rank.AceLow;

			if (!CurrentGame.Vars.RankWrapped && otherRank == lowestRank)
				return false;

			Rank rankAbove = rank + 1;
			if (CurrentGame.Vars.AcesHigh)
			{
				if (rankAbove == (Rank)RankAfterAceHigh)
					rankAbove = Rank.Two;
			}
			else if (rankAbove == Rank.AceHigh)
			{
				rankAbove = Rank.AceLow;
			}

			return otherRank == rankAbove;
		}

		/// <summary>
		/// Both directions are tested with the same wrap settings, so a pair counts as adjacent
		/// whichever card is passed first.
		/// </summary>
		public bool AreRanksAdjacent(Rank rank, Rank otherRank)
		{
			return IsOneRankAbove(rank, otherRank) || IsOneRankBelow(rank, otherRank);
		}

		/// <summary>
		/// True only when both cards are face up, their suits differ in colour, and target's rank
		/// is one below card's rank as defined by IsOneRankBelow. Either card being null is logged
		/// as a bad argument and gives false.
		/// </summary>
		public bool CanStackAlternateSuit(Card card, Card target)
		{
			if (card == null || target == null)
			{
				Log.ReportBadArgument(null);
				return false;
			}
			if (!card.IsFaceUp || !target.IsFaceUp)
				return false;
			if (AreSameColour(card.Suit, target.Suit))
				return false;
			return IsOneRankBelow(card.Rank, target.Rank);
		}

		/// <summary>
		/// Same test as CanStackAlternateSuit, except that the two suits must be identical rather
		/// than of differing colour.
		/// </summary>
		public bool CanStackSameSuit(Card card, Card target)
		{
			if (card == null || target == null)
			{
				Log.ReportBadArgument(null);
				return false;
			}
			if (!card.IsFaceUp || !target.IsFaceUp)
				return false;
			if (card.Suit != target.Suit)
				return false;
			return IsOneRankBelow(card.Rank, target.Rank);
		}

		/// <summary>
		/// Returns false with a logged error when the index is outside 0 to SlotCount - 1, when the
		/// slot entry is null, or when it has no name. A well-formed slot returns its IsAvailable
		/// flag, and an unavailable slot gives false without any log.
		/// </summary>
		public bool IsCurrentSlotValid()
		{
			if (CurrentGameIndex < 0 || CurrentGameIndex >= SlotCount)
			{
				Log.ReportError(StringTable.SlotIndexOutOfRangeText() + CurrentGameIndex.ToString() + StringTable.Text27() + SlotCount.ToString() + StringTable.Text28());
				return false;
			}
			if (SlotArray[CurrentGameIndex] == null)
			{
				Log.ReportError(StringTable.SlotMissingText());
				return false;
			}
			if (StringUtil.IsNullOrEmpty(SlotArray[CurrentGameIndex].Name))
			{
				Log.ReportError(StringTable.SlotNameMissingText() + CurrentGameIndex.ToString() + StringTable.Text27() + SlotCount.ToString() + StringTable.Text28());
				return false;
			}
			return SlotArray[CurrentGameIndex].IsAvailable;
		}

		/// <summary>
		/// Reads the given state, or CurrentGame when none is passed. A positive
		/// ReservesNumGroupsForSave is clamped to the range from Reserves.Count() to
		/// Reserves.MaxCount(), with a warning when it is clamped. For example, with Count 3 and
		/// MaxCount 8, a setting of 2 gives 3, 10 gives 8, and 5 gives 5. A setting of zero or less
		/// falls back to Count.
		/// </summary>
		public int GetReserveGroupCount(GameState state = null)
		{
			GameState source = state != null ? state : CurrentGame;
			if (source.Vars.ReservesNumGroupsForSave > 0)
			{
				if (source.Vars.ReservesNumGroupsForSave < source.Reserves.Count())
				{
					Log.ReportWarning(null);
					return source.Reserves.Count();
				}
				if (source.Vars.ReservesNumGroupsForSave > source.Reserves.MaxCount())
				{
					Log.ReportWarning(null);
					return source.Reserves.MaxCount();
				}
				return source.Vars.ReservesNumGroupsForSave;
			}
			return source.Reserves.Count();
		}

		/// <summary>
		/// Resets every container and then zeroes the timer and flags. Vars is replaced by its
		/// default last, so any rules read afterwards come from the default value. A null state is
		/// logged and nothing changes.
		/// </summary>
		public void ResetState(GameState state)
		{
			if (state == null)
			{
				Log.ReportError(StringTable.NullStateText());
				return;
			}
			state.Deck.Reset(true);
			state.Waste.Reset(true);
			state.Reserves.Reset();
			state.Foundations.Reset();
			state.Tableaus.Reset();
			state.Fans.Reset();
			state.Cells.Reset();
			state.Deal.Reset();
			state.Stock.Reset();
			state.ElapsedTime = 0f;
			state.IsDealt = false;
			state.IsModified = false;
			state.Vars = default(GenVars);
		}

		/// <summary>
		/// Empties the cards only. ElapsedTime, IsDealt, IsModified and Vars keep their values,
		/// unlike ResetState. For Deal and Stock, only their card collections are cleared, so
		/// Deal.Place, Stock.Index and Stock.Order are left as they were.
		/// </summary>
		public void ClearCards(GameState state)
		{
			if (state == null)
			{
				Log.ReportError(StringTable.NullStateText());
				return;
			}
			state.Deck.Clear();
			state.Waste.Clear();
			state.Reserves.Clear();
			state.Foundations.Clear();
			state.Tableaus.Clear();
			state.Fans.Clear();
			state.Cells.Clear();
			state.Deal.Cards.Clear();
			state.Stock.Group.Clear();
		}

		/// <summary>
		/// The header is copied before any cards, so when target is CurrentGame the reserve check
		/// below already sees the copied Vars. With resetFirst false, the target is not reset and
		/// each group is copied over its existing contents. Either argument being null is logged
		/// and gives false before anything changes.
		/// </summary>
		public bool CopyState(GameState target, [In] [Tracked] ref GameState src, bool refreshEngine = true, bool resetFirst = true)
		{
			if (src == null || target == null)
			{
				Log.ReportBadArgument(null);
				return false;
			}
			if (resetFirst)
				ResetState(target);

			CopyStateHeader(target, src);

			// GetReserveGroupCount is called without a state, so it reads CurrentGame, not src.
			// Whenever it reports one or more reserve groups, the reserves are copied with
			// copyCards set to false.
			bool copyReserveCards = true;
			if (GetReserveGroupCount() > 0)
				copyReserveCards = false;

			// The deck and waste are passed through a local variable, because the copy helpers
			// take the source by ref.
			CardGroup sourceGroup = src.Deck;
			CopyCardGroup(target.Deck, ref sourceGroup, refreshEngine);
			sourceGroup = src.Waste;
			CopyCardGroup(target.Waste, ref sourceGroup, refreshEngine);
			CopyPileCards(target.Reserves, ref src.Reserves, copyReserveCards, refreshEngine);
			CopyPileCards(target.Foundations, ref src.Foundations, true, refreshEngine);
			CopyPileCards(target.Tableaus, ref src.Tableaus, true, refreshEngine);
			CopyPileCards(target.Fans, ref src.Fans, true, refreshEngine);
			CopyPileCards(target.Cells, ref src.Cells, true, refreshEngine);
			CopyStockState(target.Stock, ref src.Stock, refreshEngine);
			CopyDeal(target.Deal, ref src.Deal);

			// The test is on reference identity, so the hook runs only when the live CurrentGame
			// object itself was overwritten, and only after every part has been copied.
			if (ReferenceEquals(target, CurrentGame))
				OnCurrentGameCopied();
			return true;
		}

		/// <summary>
		/// Copies the four header values: time, the dealt and modified flags, and the rule set. No
		/// cards are copied.
		/// </summary>
		public bool CopyStateHeader(GameState target, GameState source)
		{
			if (source == null || target == null)
			{
				Log.ReportBadArgument(null);
				return false;
			}
			target.ElapsedTime = source.ElapsedTime;
			target.IsDealt = source.IsDealt;
			target.IsModified = source.IsModified;
			target.Vars = source.Vars;
			return true;
		}

		/// <summary>
		/// copyCards is passed on to CardPile.CopyFrom. When refreshEngine is set, each group now
		/// held by the target is redrawn through the presenter's layout.
		/// </summary>
		public void CopyPileCards(CardPile target, [In] [Tracked] ref CardPile src, bool copyCards, bool refreshEngine)
		{
			if (target == null || src == null)
			{
				Log.ReportBadArgument(null);
				return;
			}
			target.CopyFrom(src, copyCards, true, true, true, true);
			if (refreshEngine)
			{
				foreach (CardGroup group in target.Groups)
					Presenter.GetLayout().RefreshGroup(group, false);
			}
		}

		public void CopyCardGroup(CardGroup target, [In] [Tracked] ref CardGroup src, bool refreshEngine)
		{
			if (target == null || src == null)
			{
				Log.ReportBadArgument(null);
				return;
			}
			// CopyCardGroup is the single-group counterpart of CopyPileCards, but it always passes
			// true for every copy option.
			target.CopyFrom(src, true, true, true, true);
			if (refreshEngine)
				Presenter.GetLayout().RefreshGroup(target, false);
		}

		/// <summary>
		/// Copies the stock's position index, its order and its card group. Only the group is
		/// redrawn when refreshEngine is set.
		/// </summary>
		public void CopyStockState(StockState target, [In] [Tracked] ref StockState src, bool refreshEngine)
		{
			if (target == null || src == null)
			{
				Log.ReportBadArgument(null);
				return;
			}
			target.Index = src.Index;
			target.Order.CopyFrom(src.Order);
			target.Group.CopyFrom(src.Group, true, true, true, true);
			if (refreshEngine)
				Presenter.GetLayout().RefreshGroup(target.Group, false);
		}

		public void CopyDeal(DealRecord target, [In] [Tracked] ref DealRecord src)
		{
			if (target == null || src == null)
			{
				Log.ReportBadArgument(null);
				return;
			}
			target.CopyFrom(src);
		}

		/// <summary>
		/// A valid layout, or any result when prompt is false, is returned as is. On failure with
		/// prompt set, the hints are dismissed and the screen manager is closed before the error
		/// message is shown.
		/// </summary>
		public bool ValidateOrPrompt(string context, bool prompt = false)
		{
			bool isValid = ValidateLayout(context);
			if (isValid || !prompt)
				return isValid;

			Presenter.GetHints().NavigateTo(GameCommandRouter.NavigationTarget.Dismiss);
			Presenter.GetScreenManager(false).Close();
			Layout.ShowMessage(StringTable.LayoutErrorTitleText(), StringTable.LayoutErrorBodyText());
			return false;
		}

		public bool ValidateLayout(string context)
		{
			if (!CurrentGame.IsDealt)
			{
				Log.ReportError(StringTable.GameNotDealtText());
				return false;
			}

			// One counter for each suit and rank pair, at index SuitIndex * CardsPerSuit +
			// RankValue - 1. For example, suit index 2 with rank value 5 lands at 2 * CardsPerSuit
			// + 4. Byte counters are enough for the three decks allowed below.
			byte[] tally = new byte[52];
			if (!AreGroupsReady())
			{
				Log.ReportError(StringTable.Text91() + context + StringTable.GroupsNotReadyText());
				return false;
			}

			int decks;
			// The number of decks is taken from TotalCards: 52 gives 1, 104 gives 2 and 156 gives
			// 3. Any other total fails validation.
			switch (CurrentGame.Vars.TotalCards)
			{
				case 52:
					decks = 1;
					break;
				case 104:
					decks = 2;
					break;
				case 156:
					decks = 3;
					break;
				default:
					Log.ReportError(StringTable.Text91() + context + StringTable.BadTotalCardsText() + CurrentGame.Vars.TotalCards.ToString());
					return false;
			}

			// Gathers every group that can hold cards: deck, waste and stock, then each group of
			// the cells, fans, tableaus, foundations and reserves.
			List<CardGroup> groups = new List<CardGroup> { CurrentGame.Deck, CurrentGame.Waste, CurrentGame.Stock.Group };
			CardPile[] piles = { CurrentGame.Cells, CurrentGame.Fans, CurrentGame.Tableaus, CurrentGame.Foundations, CurrentGame.Reserves };
			foreach (CardPile pile in piles)
			{
				for (int index = 0; index < pile.Count(); index++)
					groups.Add(pile.GroupAt(index));
			}

			int cardsFound = 0;
			foreach (CardGroup group in groups)
				cardsFound += group.Faces.NumCards;

			// The half-deck and full-deck slots expect 26 and 52 cards. The count passes if it
			// matches either this figure or TotalCards, so a half-deck game with TotalCards 52 and
			// 26 cards found is accepted.
			int expectedCards = CurrentGame.Vars.TotalCards;
			if (CurrentGameIndex == HalfDeckSlot)
				expectedCards = 26;
			if (CurrentGameIndex == FullDeckSlot)
				expectedCards = 52;

			if (cardsFound != CurrentGame.Vars.TotalCards && cardsFound != expectedCards)
			{
				Log.ReportError(StringTable.Text91() + context + StringTable.CardCountMismatchText() + cardsFound.ToString() + StringTable.Text57() + expectedCards.ToString() + StringTable.Text34());
				return false;
			}

			// The per-card tally runs only when the deal record holds no cards.
			if (CurrentGame.Deal.Cards.Length == 0)
			{
				foreach (CardGroup group in groups)
				{
					for (int cardIndex = 0; cardIndex < group.Faces.NumCards; cardIndex++)
					{
						Card card = group.CardAt(cardIndex);
						tally[card.SuitIndex() * CardsPerSuit + card.RankValue() - 1]++;
					}
				}

				bool hasError = false;
				// Each counter must equal the deck count. Zero is also accepted in the half-deck
				// and full-deck slots, and the six exempt slots skip this check. Every mismatch is
				// logged before the method returns false.
				for (int index = 0; index < 52; index++)
				{
					if (tally[index] == decks)
						continue;
					if ((CurrentGameIndex == HalfDeckSlot || CurrentGameIndex == FullDeckSlot) && tally[index] == 0)
						continue;
					if (CurrentGameIndex == ExemptSlotOne || CurrentGameIndex == ExemptSlotTwo || CurrentGameIndex == ExemptSlotThree
						|| CurrentGameIndex == ExemptSlotFour || CurrentGameIndex == ExemptSlotFive || CurrentGameIndex == ExemptSlotSix)
						continue;

					Log.ReportError(StringTable.Text91() + context + StringTable.BadCardTallyText() + index.ToString() + StringTable.Text72() + tally[index].ToString());
					hasError = true;
				}
				if (hasError)
					return false;
			}
			return true;
		}

		public string DescribeSlot(int slot, int cardIndex = -1)
		{
			string text = null;
			// Slot ids are coded by range: BaseCardId is foundations, 100 cells, 200 tableaus, 300
			// fans, 400 deck, 500 waste, 600 reserves. The base id alone names the place type, and
			// base + n names the nth pile. For example, 203 is tableau 3.
			if (slot == BaseCardId)
				text = StringTable.FoundationText();
			else if (slot > BaseCardId && slot < BaseCardId + CurrentGame.Foundations.Count())
				text = StringTable.FoundationNumberText() + (slot - BaseCardId).ToString();
			else if (slot == 100)
				text = StringTable.CellText();
			else if (slot > 100 && slot < 100 + CurrentGame.Cells.Count())
				text = StringTable.CellNumberText() + (slot - 100).ToString();
			else if (slot == 200)
				text = StringTable.TableauText();
			else if (slot > 200 && slot < 200 + CurrentGame.Tableaus.Count())
				text = StringTable.TableauNumberText() + (slot - 200).ToString();
			else if (slot == 300)
				text = StringTable.FanText();
			else if (slot > 300 && slot < 300 + CurrentGame.Fans.Count())
				text = StringTable.FanNumberText() + (slot - 300).ToString();
			else if (slot == 400)
				text = StringTable.DeckText();
			else if (slot == 500)
				text = StringTable.WasteText();
			else if (slot == 600)
				text = StringTable.ReserveText();
			else if (slot > 600 && slot < 600 + CurrentGame.Reserves.Count())
				text = StringTable.ReserveNumberText() + (slot - 600).ToString();

			// Numbered names need n to be strictly below the pile count, so with 4 tableaus only
			// 201 to 203 get a number. Deck, waste and any other value fall through to the
			// unknown-place text, which includes the raw slot.
			if (StringUtil.IsNullOrEmpty(text))
				text = StringTable.UnknownPlaceText() + slot.ToString() + StringTable.Text28();
			// A non-negative cardIndex is appended after a separator. The default of -1 leaves the
			// name unchanged.
			if (cardIndex >= 0)
				text = text + StringTable.CardIndexSeparatorText() + cardIndex.ToString();
			return text;
		}

		/// <summary>
		/// A null place gives the no-place text. An enum value outside the listed cases gives the
		/// unknown-place text with its value.
		/// </summary>
		public string DescribePlace(GenPlace? place, int cardIndex = -1)
		{
			string text;
			if (!place.HasValue)
			{
				text = StringTable.NoPlaceText();
			}
			else
			{
				switch (place.Value)
				{
					case GenPlace.Foundation:
						text = StringTable.FoundationText();
						break;
					case GenPlace.Cell:
						text = StringTable.CellText();
						break;
					case GenPlace.Tableau:
						text = StringTable.TableauText();
						break;
					case GenPlace.Fan:
						text = StringTable.FanText();
						break;
					case GenPlace.Deck:
						text = StringTable.DeckText();
						break;
					case GenPlace.Waste:
						text = StringTable.WasteText();
						break;
					case GenPlace.Reserve:
						text = StringTable.ReserveText();
						break;
					default:
						text = StringTable.UnknownPlaceText() + place.ToString() + StringTable.Text28();
						break;
				}
			}

			if (cardIndex >= 0)
				text = text + StringTable.CardIndexSeparatorText() + cardIndex.ToString();
			return text;
		}

		/// <summary>
		/// Clears the current, saved and backup states and the live group. It then sets the slot
		/// index to -1, which IsCurrentSlotValid rejects, and finally clears the layout and the
		/// selection.
		/// </summary>
		public void Reset()
		{
			ResetState(CurrentGame);
			ResetState(SavedState);
			ResetState(GameBackup);
			LiveState.Group.Reset(true);
			CurrentGameIndex = -1;
			ClearLayout();
			ResetSelection();
		}

		/// <summary>
		/// An ongoing game matches only when both its game code and its shuffle seed equal those of
		/// the current game.
		/// </summary>
		private bool MatchesCurrentGame(OngoingGame gg)
        {
			if (gg.GameCode == GetCurrentGameCode() && gg.GameSeed == CurrentGame.Vars.ShuffleSeed)
            {
				return true;
            }
			return false;
        }

		private class PackedBytes
		{
			public byte[] Bytes;
		}

		private class PackedBytesList
		{
			public PackedBytes[] Blocks;
		}

		public class OngoingGames
		{
			public float Version;
			/// <summary>
			/// Games starts as null rather than empty, so readers must check it before use.
			/// </summary>
			public List<OngoingGame> Games = null;
		}

		public class OngoingGame
		{
			public GameCode GameCode;
			public uint GameSeed;
		}

		/// <summary>
		/// Lines starts as an empty array rather than null.
		/// </summary>
		public class LayoutSlot
		{
			public string Title;
			public int Number;
			public string Text;
			public string[] Lines;

			public LayoutSlot(string title, int number, string text)
			{
				Title = title;
				Number = number;
				Text = text;
				Lines = new string[0];
			}
		}

		public class LayoutGroup
		{
			public string Heading;
			public string Subheading;
			public List<LayoutSlot> Entries = new List<LayoutSlot>();
		}

		public class GameDefinition
		{
			public string Name;
			public GameCode Code;
			public GameRules Rules;
			public short ColumnCount;
			public short RowCount;
			public short ReserveCount;
			public short FoundationCount;
			public bool HasRedeal;
			public bool IsAvailable;
			public bool[] Flags = new bool[4];
			public short[] Limits = new short[16];

			/// <summary>
			/// Read-only aliases for Code and Flags. AutoplayFlags returns the same array, so
			/// writes through it change Flags.
			/// </summary>
			public GameCode GameCode { get { return Code; } }
			public bool[] AutoplayFlags { get { return Flags; } }

			public GameDefinition()
			{
			}

			/// <summary>
			/// Each sbyte flag becomes true only when it is positive, so both 0 and negative values
			/// give false. Limits that are not passed default to 0.
			/// </summary>
			public GameDefinition(string name, GameCode code, GameRules rules,
				short columnCount, short rowCount, short reserveCount, short foundationCount,
				sbyte flag0, sbyte flag1, sbyte flag2, sbyte flag3, sbyte redeal, sbyte available,
				short limit0 = 0, short limit1 = 0, short limit2 = 0, short limit3 = 0,
				short limit4 = 0, short limit5 = 0, short limit6 = 0, short limit7 = 0,
				short limit8 = 0, short limit9 = 0, short limit10 = 0, short limit11 = 0,
				short limit12 = 0, short limit13 = 0, short limit14 = 0, short limit15 = 0)
			{
				Name = name;
				Code = code;
				Rules = rules;
				ColumnCount = columnCount;
				RowCount = rowCount;
				ReserveCount = reserveCount;
				FoundationCount = foundationCount;

				Flags[0] = flag0 > 0;
				Flags[1] = flag1 > 0;
				Flags[2] = flag2 > 0;
				Flags[3] = flag3 > 0;
				HasRedeal = redeal > 0;
				IsAvailable = available > 0;

				Limits[0] = limit0;
				Limits[1] = limit1;
				Limits[2] = limit2;
				Limits[3] = limit3;
				Limits[4] = limit4;
				Limits[5] = limit5;
				Limits[6] = limit6;
				Limits[7] = limit7;
				Limits[8] = limit8;
				Limits[9] = limit9;
				Limits[BaseCardId] = limit10;
				Limits[CellCount] = limit11;
				// The name is qualified because, inside this class, the bare name FoundationCount
				// refers to the instance field.
				Limits[GameCore.FoundationCount] = limit12;
				Limits[CardsPerSuit] = limit13;
				Limits[AceHighRank] = limit14;
				Limits[RankAfterAceHigh] = limit15;
			}

			/// <summary>
			/// Fields are copied first, and then both arrays are cloned, so the two definitions
			/// never share Flags or Limits. A null array in the source is replaced by a fresh one
			/// of 4 or 16 entries.
			/// </summary>
			internal void CopyFrom([In] [Tracked] ref GameDefinition other)
			{
				BinaryHelper.CopyFields<GameDefinition>(this, other);
				Flags = other.Flags != null ? (bool[])other.Flags.Clone() : new bool[4];
				Limits = other.Limits != null ? (short[])other.Limits.Clone() : new short[16];
			}
		}

		/// <summary>
		/// Pairs a slot, pile, group and card index, checking each link in the constructor.
		/// </summary>
		private class CardLocation
		{
			public short SlotIndex;
			public CardPile Pile;
			public CardGroup Group;
			public short PileIndex;
			public short CardIndex;
			public Card Card;

			/// <summary>
			/// The checks run in order, and each failure is logged and clears only what it
			/// invalidates. A pile index out of range, or a group that is not the pile's group at
			/// that index, drops pile and group and sets PileIndex to -1. A card index with no
			/// group, or at or past CardCount, becomes -1. Card is filled only when a valid index
			/// survives. A group given with no pile skips the pile checks.
			/// </summary>
			public CardLocation(short slotIndex, CardPile pile, CardGroup group, short pileIndex, short cardIndex)
			{
				SlotIndex = slotIndex;
				Pile = pile;
				Group = group;
				PileIndex = pileIndex;
				CardIndex = cardIndex;

				if (Pile != null)
				{
					if (PileIndex < 0 || PileIndex >= Pile.Count())
					{
						Log.ReportError(string.Format(StringTable.BadPileIndexText(), PileIndex));
						Pile = null;
						Group = null;
						PileIndex = -1;
					}
				}

				if (Pile != null && !ReferenceEquals(Group, Pile.GroupAt(PileIndex)))
				{
					Log.ReportError(StringTable.GroupNotInPileText());
					Pile = null;
					Group = null;
					PileIndex = -1;
				}

				if (Group == null && CardIndex >= 0)
				{
					Log.ReportError(StringTable.CardWithoutGroupText());
					CardIndex = -1;
				}

				if (Group != null && CardIndex >= 0 && CardIndex >= Group.CardCount())
				{
					Log.ReportError(string.Format(StringTable.BadCardIndexText(), CardIndex));
					CardIndex = -1;
				}

				if (CardIndex >= 0)
				{
					Card = Group.GetCard(CardIndex);
				}
			}

			/// <summary>
			/// Uses the card format when a card was resolved, and otherwise the empty-location
			/// format without the card.
			/// </summary>
			public override string ToString()
			{
				if (Card != null)
				{
					return string.Format(StringTable.CardLocationFormatText(), SlotIndex, PileIndex, CardIndex, Group, Card);
				}
				else
				{
					return string.Format(StringTable.EmptyLocationFormatText(), SlotIndex, PileIndex, CardIndex, Group);
				}
			}
		}

		public class FastMoveVars
		{
			public CardGroup Group;
			public short Column;
			public short Row;
		}

		public class GroupAnchor
		{
			public CardGroup Group;
			public short Column;
			public short Row;
		}

		/// <summary>
		/// The ProtoMember numbers are protobuf field tags. Renumbering them stops existing saves
		/// from being read into these fields.
		/// </summary>
		[ProtoContract]
		private class GenSaveFileData
		{
			[ProtoMember(1)]
			public float FileVersion = 0;

			[ProtoMember(2)]
			public GenCompact GenCompact;

			[ProtoMember(3)]
			public GenSaveFileUndoData UndoData;
		}

		[ProtoContract]
		public class GenSaveFileUndoData
		{
			[ProtoMember(1)]
			public GenUndoDetails[] UndoList;

			[ProtoMember(2)]
			public int CurrentUndo;

			/// <summary>
			/// Deep-copies the undo list, building a new GenUndoDetails for each entry, so later
			/// edits to either side do not touch the other. A null list in the source stays null.
			/// The other object is dereferenced without a null check.
			/// </summary>
			public void SetFrom(GenSaveFileUndoData other)
			{
				if (other.UndoList != null)
				{
					UndoList = new GenUndoDetails[other.UndoList.Length];
					for (int i = 0; i < UndoList.Length; i++)
					{
						UndoList[i] = new GenUndoDetails(other.UndoList[i]);
					}
				}
				else
				{
					UndoList = null;
				}

				CurrentUndo = other.CurrentUndo;
			}

			/// <summary>
			/// Delegates directly to SetFrom.
			/// </summary>
			public void A(GenSaveFileUndoData other) { SetFrom(other); }
		}

		public class LabeledText
		{
			public string Prefix;
			public string Body;

			/// <summary>
			/// When Prefix has text, the result joins fixed table text, the prefix, a separator and
			/// the body. Otherwise only Body is returned.
			/// </summary>
			public override string ToString()
			{
				if (StringUtil.HasText(Prefix))
				{
					return StringTable.Text91() + Prefix + StringTable.Text38() + Body;
				}
				else
				{
					return Body;
				}
			}

		}

		/// <summary>
		/// One card in an undo record: suit, rank, face state, position, and the group place and
		/// index it belonged to.
		/// </summary>
		[ProtoContract]
		public struct GenUndoCard
		{
			[ProtoMember(1)]
			public sbyte Suit;
			[ProtoMember(2)]
			public sbyte Rank;
			[ProtoMember(3)]
			public bool FaceUp;
			[ProtoMember(4)]
			public Engine.SerializableVector3 Pos;
			[ProtoMember(5)]
			public short GroupWhere;
			[ProtoMember(6)]
			public short GroupPos;

			public GenUndoCard(GenUndoCard other)
			{
				Suit = other.Suit;
				Rank = other.Rank;
				FaceUp = other.FaceUp;
				Pos = other.Pos;
				GroupWhere = other.GroupWhere;
				GroupPos = other.GroupPos;
			}
		}

		/// <summary>
		/// Size, capacity and position of one card group in an undo record.
		/// </summary>
		[ProtoContract]
		public struct GenUndoCardGroup
		{
			[ProtoMember(1)]
			public short MaxCards;
			[ProtoMember(2)]
			public short NumCards;
			[ProtoMember(3)]
			public Engine.SerializableVector3 Pos;

			public GenUndoCardGroup(GenUndoCardGroup other)
			{
				MaxCards = other.MaxCards;
				NumCards = other.NumCards;
				Pos = other.Pos;
			}
		}

		/// <summary>
		/// One undo step: pile counts, group snapshots per place, the cards moved, the play count,
		/// and whether a card turned face up.
		/// </summary>
		[ProtoContract]
		public class GenUndoDetails
		{
			[ProtoMember(1)]
			public short NumFoundations;
			[ProtoMember(2)]
			public short NumTableaus;
			[ProtoMember(3)]
			public short NumFans;
			[ProtoMember(4)]
			public short NumReserves;
			[ProtoMember(5)]
			public short NumCells;
			[ProtoMember(6)]
			public GenUndoCardGroup Deck;
			[ProtoMember(7)]
			public GenUndoCardGroup Waste;
			[ProtoMember(8)]
			public GenUndoCardGroup[] Reserves = new GenUndoCardGroup[0];
			[ProtoMember(9)]
			public GenUndoCardGroup[] Foundations = new GenUndoCardGroup[0];
			[ProtoMember(10)]
			public GenUndoCardGroup[] Tableaus = new GenUndoCardGroup[0];
			[ProtoMember(11)]
			public GenUndoCardGroup[] Fans = new GenUndoCardGroup[0];
			[ProtoMember(12)]
			public GenUndoCardGroup[] Cells = new GenUndoCardGroup[0];
			[ProtoMember(13)]
			public int NumPlays;
			[ProtoMember(14)]
			public bool ThisUndoHasNewFaceUp;
			[ProtoMember(15)]
			public GenUndoCard[] Cards = new GenUndoCard[0];
			[ProtoMember(16)]
			public sbyte CVar1;

			public GenUndoDetails()
			{
			}

			/// <summary>
			/// Produces an independent copy with new arrays. When a source array is null, this
			/// instance keeps its own empty-array default, so the copy never holds null arrays.
			/// </summary>
			public GenUndoDetails(GenUndoDetails other)
			{
				NumFoundations = other.NumFoundations;
				NumTableaus = other.NumTableaus;
				NumFans = other.NumFans;
				NumReserves = other.NumReserves;
				NumCells = other.NumCells;
				Deck = new GenUndoCardGroup(other.Deck);
				Waste = new GenUndoCardGroup(other.Waste);

				if (other.Reserves != null)
					Reserves = CopyGroups(other.Reserves);
				if (other.Foundations != null)
					Foundations = CopyGroups(other.Foundations);
				if (other.Tableaus != null)
					Tableaus = CopyGroups(other.Tableaus);
				if (other.Fans != null)
					Fans = CopyGroups(other.Fans);
				if (other.Cells != null)
					Cells = CopyGroups(other.Cells);

				NumPlays = other.NumPlays;
				ThisUndoHasNewFaceUp = other.ThisUndoHasNewFaceUp;

				if (other.Cards != null)
				{
					Cards = new GenUndoCard[other.Cards.Length];
					for (int i = 0; i < Cards.Length; i++)
						Cards[i] = new GenUndoCard(other.Cards[i]);
				}

				CVar1 = other.CVar1;
			}

			private static GenUndoCardGroup[] CopyGroups(GenUndoCardGroup[] source)
			{
				GenUndoCardGroup[] copy = new GenUndoCardGroup[source.Length];
				for (int i = 0; i < copy.Length; i++)
					copy[i] = new GenUndoCardGroup(source[i]);
				return copy;
			}
		}

		/// <summary>
		/// Thin subclass that passes a null name to CardGroup. The compact overload hands its
		/// argument to the base constructor by ref.
		/// </summary>
		public class CardGroupView : CardGroup
		{
			public CardGroupView() : base((CardsCore.Cards)null, (string)null)
			{
			}

			public CardGroupView(CardsCore.Cards p_Cards) : base(p_Cards, (string)null)
			{
			}

			public CardGroupView(CardsCore.Cards p_Cards, CardGroup.Compact p_Compact) : base(p_Cards, ref p_Compact, (string)null)
			{
			}
		}

		/// <summary>
		/// Same constructor set as CardGroupView, under a separate type.
		/// </summary>
		public class CardGroupSnapshot : CardGroup
		{
			public CardGroupSnapshot() : base((CardsCore.Cards)null, (string)null)
			{
			}

			public CardGroupSnapshot(CardsCore.Cards p_Cards) : base(p_Cards, (string)null)
			{
			}

			public CardGroupSnapshot(CardsCore.Cards p_Cards, CardGroup.Compact p_Compact) : base(p_Cards, ref p_Compact, (string)null)
			{
			}
		}

		[ProtoContract]
		public partial class DealRecord
		{
			/// <summary>
			/// Both constructors start with an empty card group and 156 place entries, which
			/// matches the three-deck maximum accepted by ValidateLayout.
			/// </summary>
			public DealRecord(CardsCore.Cards cards)
			{
				Cards = new CardFacedBasicGroup(0);
				Place = new int[156];
			}

			public DealRecord()
			{
				Cards = new CardFacedBasicGroup(0);
				Place = new int[156];
			}

			/// <summary>
			/// Protobuf tags 1 to 5 fix the saved form of a deal record. Changing them breaks saves
			/// that are already stored.
			/// </summary>
			[ProtoMember(1)]
			public int[] Place;

			[ProtoMember(2)]
			public CardFacedBasicGroup Cards;

			[ProtoMember(3)]
			public DealType Type;

			[ProtoMember(4)]
			public bool FirstCardToFoundation;

			[ProtoMember(5)]
			public float Speed;
		}
	}
}
