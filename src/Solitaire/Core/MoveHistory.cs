using System;
using System.Collections.Generic;
using App.Screens2;
using CardsCore;

namespace Solitaire.Core
{
	/// <summary>
	/// The moves of the game in progress: carries out the moves GameCore.ExecuteMove names (one
	/// short method per pair of place sets), keeps each position after a move for undo and redo,
	/// and reports the card animations still running.
	/// </summary>
	public class MoveHistory
	{
		private readonly GameController controller;
		private readonly List<GameCore.GenUndoDetails> positions = new List<GameCore.GenUndoDetails>();
		private int current = -1;
		private double lastClickTime = -10.0;
		private double clickTime = -10.0;
		/// <summary>Set while the victory animation owns the cards; no moves are made then.</summary>
		public bool IsFrozen;
		public int LastSound = -1;

		public MoveHistory(GameController controller)
		{
			this.controller = controller;
		}

		private GameCore Game { get { return controller.GetGameCore(); } }

		#region Undo and redo

		/// <summary>
		/// Forgets every move: the position now is the only one kept.
		/// </summary>
		public void Clear()
		{
			positions.Clear();
			current = -1;
			IsFrozen = false;
			if (Game != null && Game.CurrentGame.IsDealt)
				Record();
		}

		public void C()
		{
			Clear();
		}

		public void Reset()
		{
			Clear();
		}

		/// <summary>
		/// Keeps the position after a move; moves that were undone are dropped.
		/// </summary>
		public void Record()
		{
			if (current < positions.Count - 1)
				positions.RemoveRange(current + 1, positions.Count - current - 1);
			positions.Add(Game.MakeUndoDetails(Game.CurrentGame));
			current = positions.Count - 1;
		}

		public bool CanUndo()
		{
			return current > 0 && !IsFrozen;
		}

		public bool CanRedo()
		{
			return current >= 0 && current < positions.Count - 1 && !IsFrozen;
		}

		/// <summary>
		/// Puts the position before the last move back.
		/// </summary>
		public bool Undo()
		{
			if (!CanUndo())
				return false;
			current--;
			Game.ApplyUndoDetails(positions[current], Game.CurrentGame);
			Game.CurrentGame.Vars.UndoNumNormals++;
			return true;
		}

		public bool Redo()
		{
			if (!CanRedo())
				return false;
			current++;
			Game.ApplyUndoDetails(positions[current], Game.CurrentGame);
			return true;
		}

		/// <summary>
		/// The positions kept, for a save file.
		/// </summary>
		public void SaveTo(GameCore.GenSaveFileUndoData data)
		{
			data.UndoList = new GameCore.GenUndoDetails[positions.Count];
			for (int i = 0; i < positions.Count; i++)
				data.UndoList[i] = new GameCore.GenUndoDetails(positions[i]);
			data.CurrentUndo = current;
		}

		/// <summary>
		/// Takes the positions of a save file; without any, the position now is the only one.
		/// </summary>
		public void LoadFrom(GameCore.GenSaveFileUndoData data)
		{
			if (data == null || data.UndoList == null || data.UndoList.Length == 0)
			{
				Clear();
				return;
			}
			positions.Clear();
			foreach (GameCore.GenUndoDetails details in data.UndoList)
				positions.Add(new GameCore.GenUndoDetails(details));
			current = Math.Max(0, Math.Min(data.CurrentUndo, positions.Count - 1));
		}

		#endregion

		#region Animation state

		/// <summary>
		/// True while a card animation runs.
		/// </summary>
		public bool d()
		{
			Cards cards = controller.GetCards();
			if (cards == null)
				return false;
			foreach (CardCategory category in cards.Categories)
			{
				if (category != null && category.IsBusy)
					return true;
			}
			return false;
		}

		public bool IsBusy()
		{
			return d();
		}

		public bool IsAnimating()
		{
			return d();
		}

		/// <summary>
		/// Runs one step of the card animations.
		/// </summary>
		public void c()
		{
			controller.GetCards().ProcessAllSlots();
		}

		/// <summary>
		/// With stop, every running animation ends where it is.
		/// </summary>
		public void A(bool stop)
		{
			if (stop)
				Cancel();
		}

		public void Cancel()
		{
			controller.GetCards().ResetAllSlots();
		}

		public bool E()
		{
			return IsFrozen;
		}

		public bool IsNormallyPlaying()
		{
			return !IsFrozen;
		}

		/// <summary>
		/// Draws the cards in flight of the running slots (GameCore.Draw draws the board).
		/// </summary>
		public void Draw()
		{
			Cards cards = controller.GetCards();
			foreach (CardCategory category in cards.Categories)
				if (category != null && category.IsBusy)
					foreach (Cards.CardSprite move in category.Moves)
						cards.ApplyCardTransform(category, in move);
		}

		public void PlayCardSound(int sound)
		{
			LastSound = sound;
			controller.GetSessionSaver().PlaySoundSlot(sound);
		}

		/// <summary>
		/// Notes the time of a click, for the double-click test.
		/// </summary>
		public void BeginClick()
		{
			lastClickTime = clickTime;
			clickTime = controller.Host.NX;
		}

		public bool WasDoubleClick()
		{
			return clickTime - lastClickTime < 0.4;
		}

		#endregion

		#region Moves by place set

		/// <summary>
		/// Moves count cards from sourceSet + sourceIndex to destSet + destIndex.
		/// </summary>
		private void Move(int sourceSet, int sourceIndex, int destSet, int destIndex, int count)
		{
			if (IsFrozen)
				return;
			Game.Bt();
			Game.Transfer((short)(sourceSet + sourceIndex), (short)(destSet + destIndex), count);
		}

		public void G(int count, int source, int dest, float duration) { Move(200, source, 200, dest, count); }
		public void A(int count, int source, int dest, float duration, bool reveal) { Move(200, source, GameCore.BaseCardId, dest, count); }
		public void A(int source, int dest, float duration) { Move(200, source, 100, dest, 1); }
		public void a(int source, float duration) { Move(200, source, 500, 0, 1); }
		public void a(int count, int source, int dest, float duration, bool reveal) { Move(200, source, 600, dest, count); }
		public void g(int count, int source, int dest, float duration) { Move(300, source, 300, dest, count); }
		public void A(int count, int source, int dest, float duration, bool? reveal) { Move(300, source, GameCore.BaseCardId, dest, count); }
		public void a(int source, int dest, float duration) { Move(300, source, 100, dest, 1); }
		public void B(int source, float duration) { Move(300, source, 500, 0, 1); }
		public void b(int count, int source, int dest, float duration) { Move(GameCore.BaseCardId, source, 200, dest, count); }
		public void C(int count, int source, int dest, float duration) { Move(GameCore.BaseCardId, source, 300, dest, count); }
		public void c(int count, int source, int dest, float duration) { Move(GameCore.BaseCardId, source, 600, dest, count); }
		public void D(int count, int source, int dest, float duration) { Move(GameCore.BaseCardId, source, GameCore.BaseCardId, dest, count); }
		public void a(int count, int source, int dest, float duration) { Move(100, source, 200, dest, count); }
		public void B(int count, int source, int dest, float duration) { Move(100, source, 600, dest, count); }

		/// <summary>
		/// Cell to foundation, or deck to tableau (count, tableau, 0): the held cards tell which.
		/// </summary>
		public void A(int count, int first, int second, float duration)
		{
			if (Game.a((sbyte)1) == 400)
				Move(400, 0, 200, first, count);
			else
				Move(100, first, GameCore.BaseCardId, second, count);
		}

		public void C(int count, int dest, float duration) { Move(400, 0, GameCore.BaseCardId, dest, count); }
		public void d(int count, int dest, int unused, float duration) { Move(400, 0, 600, dest, count); }
		public void D(int count, int dest, float duration) { Move(500, 0, 200, dest, count); }
		public void d(int count, int dest, float duration) { Move(500, 0, 300, dest, count); }
		public void B(int count, int dest, float duration) { Move(500, 0, GameCore.BaseCardId, dest, count); }
		public void b(int count, int dest, float duration) { Move(500, 0, 600, dest, count); }
		public void B(int count, int source, int dest, float duration, bool reveal) { Move(600, source, 200, dest, count); }
		public void e(int count, int source, int dest, float duration) { Move(600, source, 300, dest, count); }
		public void E(int count, int source, int dest, float duration) { Move(600, source, GameCore.BaseCardId, dest, count); }
		public void F(int count, int source, int dest, float duration) { Move(600, source, 100, dest, count); }
		public void f(int count, int source, int dest, float duration) { Move(600, source, 600, dest, count); }
		public void c(int count, int source, float duration) { Move(600, source, 500, 0, count); }

		#endregion
	}
}
