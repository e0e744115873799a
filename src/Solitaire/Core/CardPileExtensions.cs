using CardsCore;
using CardPile = App.Sessions.CardPile;

namespace Solitaire.Core
{
	/// <summary>
	/// The names GenClass calls App.Sessions.CardPile by: the groups in use (Count, A), the
	/// capacity (MaxCount, a) and the group at an index (Get, GroupAt, a).
	/// </summary>
	public static class CardPileExtensions
	{
		public static int Count(this CardPile pile) { return pile.GetPosition(); }
		public static int ActiveCount(this CardPile pile) { return pile.GetPosition(); }
		public static int A(this CardPile pile) { return pile.GetPosition(); }
		public static int MaxCount(this CardPile pile) { return pile.GetCapacity(); }
		public static int a(this CardPile pile) { return pile.GetCapacity(); }
		public static CardGroup Get(this CardPile pile, int index) { return pile[index]; }
		public static CardGroup GroupAt(this CardPile pile, int index) { return pile[index]; }
		public static CardGroup a(this CardPile pile, int index) { return pile[index]; }

		/// <summary>
		/// Sets how many groups are in use.
		/// </summary>
		public static void Resize(this CardPile pile, int count) { pile.SetPosition(count); }

		/// <summary>
		/// Empties every group, keeping the groups and their settings.
		/// </summary>
		public static void Clear(this CardPile pile)
		{
			foreach (CardGroup group in pile.Groups)
				group.Clear();
		}
	}
}
