using System.Collections.Generic;

namespace Solitaire.Core
{
	/// <summary>
	/// Members the other parts of the program call GameCore by, each handing on to the one that
	/// does the work.
	/// </summary>
	public partial class GameCore
	{
		/// <summary>The table's width, height and vertical offset, as the board layout sets them.</summary>
		public float adi;
		public float adJ;
		public float adj;
		/// <summary>Half the table's width and height.</summary>
		public float adK;
		public float adk;
		/// <summary>The games in the list: the statistics take the game's index as the player.</summary>
		public int adL { get { return SlotCount; } }
		/// <summary>The places of the hint shown (source, destination); empty without a hint.</summary>
		public List<int> adE = new List<int>();
		/// <summary>On while the tutorial runs a drop check.</summary>
		public bool aDg;

		public float Width { get { return adi; } }
		public float Height { get { return adJ; } }
		public float HalfWidth { get { return adK; } }
		public float HalfHeight { get { return adk; } }

		public bool o(int index) { return SelectGame(index); }

		public string GetGameName() { return GetGameName(CurrentGameIndex); }

		/// <summary>
		/// One step of the game without waiting for a frame.
		/// </summary>
		public void bp() { Update(); }

		public void Step() { Update(); }

		public void DrawBoard() { Draw(); }

		/// <summary>
		/// Lays the cards out again after the victory animation moved them.
		/// </summary>
		public void RestoreBoard() { ArrangeAll(); }

		public void PrepareScreen() { Relayout(true); }

		public string PrepareSaveFolder(bool create) { return GetRootPath(create); }

		/// <summary>
		/// The English names are looked up again on next use.
		/// </summary>
		public void RefreshGameNames() { act = null; }

		/// <summary>
		/// The game's code, as the statistics file tags its player.
		/// </summary>
		public string BM() { return GetCurrentGameCodeText(); }

		/// <summary>
		/// The name of the game a replay is for, from its code.
		/// </summary>
		public string DescribeReplay(string codeText)
		{
			int index = FindGameIndexByCode(codeText, false);
			return index >= 0 ? GetDisplayName(index, false, false) : string.Empty;
		}

		/// <summary>
		/// True for the games whose first four foundations build up and the second four down:
		/// the Algerian family (FoundationGameId holds ALGP) and CICY (variant -1 for any).
		/// </summary>
		public bool E(int variant)
		{
			return variant < 0 ? IsFamily(FoundationGameId) || IsFamily(SlotCicy) : CurrentGameIndex == FoundationGameId && FoundationGameId >= 0;
		}

		// Score bonuses: what the scoring rules of a game add at the end.

		/// <summary>The cards on the foundations.</summary>
		public int x() { return FoundationCards(); }

		public int M() { return FoundationCards(); }

		public int z() { return FoundationCards(); }

		public int aq() { return FoundationCards(); }

		public int af() { return FoundationCards(); }

		/// <summary>The cards left in the deck, which count for the peaks once they are cleared.</summary>
		public int aU() { return CurrentGame.Deck.w.NumCards; }

		private int FoundationCards()
		{
			int count = 0;
			for (int i = 0; i < CurrentGame.Foundations.Count(); i++)
				count += CurrentGame.Foundations[i].w.NumCards;
			return count;
		}
	}
}
