using CardsCore;

namespace App.Sessions
{
	/// <summary>
	/// The names the card group list is called by: the groups in use (Count, ActiveCount, A), the
	/// capacity (MaxCount, a) and the group at an index (Get, GroupAt, a).
	/// </summary>
	public partial class CardPile
	{
		public int Count() { return GetPosition(); }
		public int ActiveCount() { return GetPosition(); }
		public int A() { return GetPosition(); }
		public int MaxCount() { return GetCapacity(); }
		public int a() { return GetCapacity(); }
		public CardGroup Get(int index) { return this[index]; }
		public CardGroup GroupAt(int index) { return this[index]; }
		public CardGroup a(int index) { return this[index]; }

		/// <summary>
		/// Sets how many groups are in use.
		/// </summary>
		public void Resize(int count) { SetPosition(count); }

		/// <summary>
		/// Empties every group, keeping the groups and their settings.
		/// </summary>
		public void Clear()
		{
			foreach (CardGroup group in Groups)
				group.Clear();
		}
	}
}
