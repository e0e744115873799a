using System.Collections.Generic;
using App.Screens2;
using App.Toolkit;
using Core;
using CardsCore;
using Microsoft.Xna.Framework;
using CardPile = App.Sessions.CardPile;
using Rank = CardsCore.Cards.Rank;
using Suit = CardsCore.Cards.Suit;

namespace Solitaire.Core
{
	/// <summary>
	/// What the game controller calls: the frame, drawing, keyboard and touch, undo, saving and
	/// the positions kept for undo.
	/// </summary>
	public partial class GameCore
	{
		#region Undo positions and save format

		/// <summary>
		/// A whole position: every group's size and place and every card with the place and index
		/// it lies at.
		/// </summary>
		public GenUndoDetails MakeUndoDetails(GameState state)
		{
			GenUndoDetails details = new GenUndoDetails();
			details.NumFoundations = (short)state.Foundations.Count();
			details.NumTableaus = (short)state.Tableaus.Count();
			details.NumFans = (short)state.Fans.Count();
			details.NumReserves = (short)state.Reserves.Count();
			details.NumCells = (short)state.Cells.Count();
			details.Deck = UndoGroup(state.Deck);
			details.Waste = UndoGroup(state.Waste);
			details.Reserves = UndoGroups(state.Reserves);
			details.Foundations = UndoGroups(state.Foundations);
			details.Tableaus = UndoGroups(state.Tableaus);
			details.Fans = UndoGroups(state.Fans);
			details.Cells = UndoGroups(state.Cells);
			details.NumPlays = state.Vars.NumPlays;
			details.CVar1 = state.Vars.CVar1;
			List<GenUndoCard> cards = new List<GenUndoCard>();
			foreach (KeyValuePair<short, CardGroup> place in AllPlaces(state))
			{
				for (short i = 0; i < place.Value.w.NumCards; i++)
				{
					Card card = place.Value.GetCard(i);
					GenUndoCard entry = new GenUndoCard();
					entry.Suit = (sbyte)card.Suit;
					entry.Rank = (sbyte)card.Rank;
					entry.FaceUp = card.FaceUp;
					entry.Pos = ToSerializable(card.Position);
					entry.GroupWhere = place.Key;
					entry.GroupPos = i;
					if (card.FaceUp)
						details.ThisUndoHasNewFaceUp = true;
					cards.Add(entry);
				}
			}
			details.Cards = cards.ToArray();
			return details;
		}

		private static Engine.SerializableVector3 ToSerializable(Vector3 value)
		{
			return new Engine.SerializableVector3 { X = value.X, Y = value.Y, Z = value.Z };
		}

		private static GenUndoCardGroup UndoGroup(CardGroup group)
		{
			GenUndoCardGroup entry = new GenUndoCardGroup();
			entry.MaxCards = group.w.MaxCards;
			entry.NumCards = group.w.NumCards;
			entry.Pos = ToSerializable(group.w.Pos);
			return entry;
		}

		private static GenUndoCardGroup[] UndoGroups(CardPile pile)
		{
			GenUndoCardGroup[] groups = new GenUndoCardGroup[pile.Count()];
			for (int i = 0; i < groups.Length; i++)
				groups[i] = UndoGroup(pile[i]);
			return groups;
		}

		/// <summary>
		/// Puts a position kept by MakeUndoDetails back into state.
		/// </summary>
		public void ApplyUndoDetails(GenUndoDetails details, GameState state)
		{
			ResetSelection();
			state.Foundations.Resize(details.NumFoundations);
			state.Tableaus.Resize(details.NumTableaus);
			state.Fans.Resize(details.NumFans);
			state.Reserves.Resize(details.NumReserves);
			state.Cells.Resize(details.NumCells);
			foreach (KeyValuePair<short, CardGroup> place in AllPlaces(state))
				place.Value.Clear();
			foreach (GenUndoCard entry in details.Cards)
			{
				CardGroup group = GroupAtPlace(state, entry.GroupWhere);
				if (group == null)
					continue;
				group.Add(new Card((Suit)entry.Suit, (Rank)entry.Rank, 0, entry.FaceUp), true, entry.FaceUp, false);
			}
			state.Vars.NumPlays = details.NumPlays;
			state.Vars.CVar1 = details.CVar1;
			state.IsWon = IsWonPosition(state);
			state.IsFinished = state.IsWon;
			ArrangeAll();
		}

		/// <summary>
		/// The undo history into a save file.
		/// </summary>
		public void A(GenSaveFileUndoData data)
		{
			Presenter.GetMoveHistory().SaveTo(data);
		}

		/// <summary>
		/// The undo history from a save file.
		/// </summary>
		public void a(GenSaveFileUndoData data)
		{
			Presenter.GetMoveHistory().LoadFrom(data);
		}

		/// <summary>
		/// A game from its save format. success is false when a group set does not fit its pile.
		/// </summary>
		public GameState A(GenCompact compact, bool option, out bool success)
		{
			success = false;
			GameState state = new GameState(cardPool);
			state.IsDealt = compact.InitOk;
			state.IsFinished = compact.GameOver;
			state.Vars = compact.Vars;
			state.Deck.FromCompact(ref compact.Deck);
			state.Waste.FromCompact(ref compact.Waste);
			if (!FromCompacts(state.Reserves, compact.Reserves) || !FromCompacts(state.Foundations, compact.Foundations)
				|| !FromCompacts(state.Tableaus, compact.Tableaus) || !FromCompacts(state.Fans, compact.Fans) || !FromCompacts(state.Cells, compact.Cells))
				return null;
			if (compact.Deal != null)
				state.Deal.CopyFrom(compact.Deal);
			state.Stock.Group.FromCompact(ref compact.Selection);
			state.IsWon = state.IsFinished && IsWonPosition(state);
			success = true;
			return state;
		}

		private static bool FromCompacts(CardPile pile, CardGroup.Compact[] groups)
		{
			if (groups == null)
				groups = new CardGroup.Compact[0];
			if (groups.Length > pile.GetCapacity())
				return false;
			pile.Resize(groups.Length);
			for (int i = 0; i < groups.Length; i++)
				pile[i].FromCompact(ref groups[i]);
			return true;
		}

		/// <summary>
		/// The file name part of a game's saves: its code.
		/// </summary>
		public string GetSaveName(int index)
		{
			return GetGameCodeText(index);
		}

		/// <summary>
		/// A saved game is stale once the game in play has ended.
		/// </summary>
		public bool BC()
		{
			return CurrentGame.IsDealt && CurrentGame.IsFinished;
		}

		#endregion

		#region Frame and drawing

		/// <summary>
		/// Per frame: the replay's next step, the game clock, the card animations, the queued drags
		/// and the win test.
		/// </summary>
		public void Update()
		{
			Presenter.GetDragHandler().StepPlayback();
			if (!CurrentGame.IsDealt)
				return;
			if (!CurrentGame.IsFinished)
				CurrentGame.ElapsedTime += State.NY;
			cardPool.ProcessAllSlots();
			UpdateDragging();
			if (!CurrentGame.IsFinished && !isTryingMove)
				CheckForWin();
		}

		/// <summary>
		/// Draws every group, then the held cards at the pointer.
		/// </summary>
		public void Draw()
		{
			if (!CurrentGame.IsDealt)
				return;
			foreach (KeyValuePair<short, CardGroup> place in AllPlaces(CurrentGame))
			{
				if (place.Value.w.MaxCards > 0 && place.Value.w.Render)
					cardPool.Draw(place.Value);
			}
			if (BX())
				cardPool.Draw(CurrentGame.Stock.Group);
		}

		public void RealignCards()
		{
			ArrangeAll();
		}

		/// <summary>
		/// Spacing and positions again, for a new screen size; with keepCards the cards are laid
		/// out again too.
		/// </summary>
		public void ApplySpacing(bool keepCards)
		{
			ResetSpacing();
			if (keepCards)
				ArrangeAll();
		}

		public void Relayout(bool keepCards)
		{
			ApplySpacing(keepCards);
			BuildGroupSlots();
		}

		public void I(bool keepCards)
		{
			Relayout(keepCards);
		}

		public void UpdateOrientation(bool keepCards)
		{
			Relayout(keepCards);
		}

		#endregion

		#region Input

		/// <summary>
		/// Moves the keyboard place to the nearest place in the direction given (dy -1 is up the
		/// screen, which is up the table's Y).
		/// </summary>
		public bool MoveSelection(sbyte dx, sbyte dy, bool wrap, bool quiet)
		{
			CardGroup from = GroupAtPlace(CurrentGame, CurrentPlace);
			Vector3 origin = from != null ? from.w.Pos : Vector3.Zero;
			short best = 0;
			float bestDistance = float.MaxValue;
			foreach (KeyValuePair<short, CardGroup> place in AllPlaces(CurrentGame))
			{
				if (place.Key == CurrentPlace || place.Value.w.MaxCards == 0)
					continue;
				Vector3 delta = place.Value.w.Pos - origin;
				if ((dx > 0 && delta.X <= 0f) || (dx < 0 && delta.X >= 0f) || (dy > 0 && delta.Y >= 0f) || (dy < 0 && delta.Y <= 0f))
					continue;
				float distance = delta.Length();
				if (distance < bestDistance)
				{
					bestDistance = distance;
					best = place.Key;
				}
			}
			if (from == null && best == 0)
			{
				foreach (KeyValuePair<short, CardGroup> place in AllPlaces(CurrentGame))
				{
					if (place.Value.w.MaxCards > 0)
					{
						best = place.Key;
						break;
					}
				}
			}
			if (best == 0)
				return false;
			CurrentPlace = best;
			return true;
		}

		/// <summary>
		/// The keyboard move: the cards at the keyboard place go where they fit best, or the deck
		/// deals.
		/// </summary>
		public bool AutoMove()
		{
			if (!CurrentGame.IsDealt || CurrentGame.IsFinished || CurrentPlace <= 0)
				return false;
			if (a(CurrentPlace) == 400)
				return DealFromDeck();
			PickUp(CurrentPlace, -1);
			short target = FindAutoMoveTarget(true, -1, -1, false);
			bool moved = target > 0 && DropHeldOn(target);
			if (!moved)
				ClearHeld();
			return moved;
		}

		/// <summary>
		/// A tap: picks up at the pointer, or drops what is held.
		/// </summary>
		public bool HandleTouch()
		{
			if (BX())
				return A(0, false, false, false, false, null, false, false);
			return A(0, true, false, false, false, null, false, false);
		}

		public bool IsDragging()
		{
			return BX();
		}

		public bool IsDoubleTapEnabled()
		{
			return CurrentGame.IsDealt && !CurrentGame.IsFinished;
		}

		public bool IsGameInProgress()
		{
			return CurrentGame.IsDealt && !CurrentGame.IsFinished;
		}

		public bool IsAutoPlaying()
		{
			return isAutoPlaying;
		}

		public void ClearSelection()
		{
			ResetSelection();
			e(false);
		}

		public void ResetForMenus()
		{
			ResetSelection();
			StopHints();
		}

		#endregion

		#region Undo

		public bool CanUndo()
		{
			return Presenter.GetMoveHistory().CanUndo() && !CurrentGame.IsFinished;
		}

		/// <summary>
		/// inPlay tells a refusal at the start of a game in play apart from one where nothing is
		/// played.
		/// </summary>
		public bool CanUndo(out bool inPlay)
		{
			inPlay = IsGameInProgress();
			return CanUndo();
		}

		public bool Undo()
		{
			if (!CanUndo())
				return false;
			return Presenter.GetMoveHistory().Undo();
		}

		public bool Redo()
		{
			if (CurrentGame.IsFinished)
				return false;
			return Presenter.GetMoveHistory().Redo();
		}

		public bool SupportsSpeedChange()
		{
			return !IsGameInProgress();
		}

		#endregion

		#region Saving and game choice

		public bool CanSave()
		{
			return IsGameInProgress() && !isAutoPlaying && CurrentGameIndex >= 0 && CurrentGameIndex < SlotCount;
		}

		/// <summary>
		/// Writes the game in play with its undo history to the autosave slot.
		/// </summary>
		public bool SaveGame()
		{
			if (!CanSave())
				return false;
			return WriteGameToSlot(BuildPath(PathMode.BKx, true), CurrentGame, true);
		}

		public bool SaveState()
		{
			return SaveGame();
		}

		/// <summary>
		/// Leaving the game: it is saved to resume later and nothing stays held.
		/// </summary>
		public void QuitGame()
		{
			SaveGame();
			ResetSelection();
			StopHints();
		}

		/// <summary>
		/// A new profile: no game in play and no history.
		/// </summary>
		public void ResetProgress()
		{
			ResetState(CurrentGame);
			ResetSelection();
			Presenter.GetMoveHistory().Clear();
		}

		/// <summary>
		/// Reads the layout settings of the current game again.
		/// </summary>
		public bool LoadOptions(bool reportMissing)
		{
			return SetGame(GameCode.UNSET, reportMissing);
		}

		/// <summary>
		/// Makes the game at index of the list the current one and reads its layout settings.
		/// </summary>
		public bool SelectGame(int index)
		{
			if (index < 0 || index >= SlotCount)
			{
				Log.e(Resources.StringTable.ajl());
				return false;
			}
			CurrentGameIndex = index;
			ResetSelection();
			return SetGame(GetGameCode(index), true);
		}

		/// <summary>
		/// The game in play, under the names the statistics and history files use.
		/// </summary>
		public GameState aDt { get { return CurrentGame; } }

		public int aDT { get { return CurrentGameIndex; } }

		public string O(int index)
		{
			return GetSaveName(index);
		}

		public int f(string codeText)
		{
			return FindGameIndexByCode(codeText, false);
		}

		public string J(int index)
		{
			return GetGameCodeText(index);
		}

		public string GetItemName(int index)
		{
			return GetGameName(index);
		}

		public GameStatus Status { get { return new GameStatus(this); } }

		public GameStatus SolState { get { return new GameStatus(this); } }

		public GameStatus NowDat { get { return new GameStatus(this); } }

		/// <summary>
		/// A view of the game in play: its settings and counters (Current, MetaData), whether it
		/// is over and whether cards are moving.
		/// </summary>
		public class GameStatus
		{
			private readonly GameCore game;

			public GameStatus(GameCore game)
			{
				this.game = game;
			}

			public ref GenVars Current { get { return ref game.CurrentGame.Vars; } }

			public ref GenVars MetaData { get { return ref game.CurrentGame.Vars; } }

			public bool IsOver { get { return game.CurrentGame.IsFinished; } }

			public bool IsMoving { get { return game.Presenter.GetMoveHistory().d() || game.isAutoPlaying; } }
		}

		#endregion
	}
}
