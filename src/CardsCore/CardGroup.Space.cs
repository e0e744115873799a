namespace CardsCore
{
	public partial class CardGroup
	{
		/// <summary>The picture of the group's empty space and its frame.</summary>
		public Core.CardPile SpacePile;
		public sbyte SpaceIndex;

		public ref Core.CardPile x { get { return ref SpacePile; } }

		/// <summary>The space picture the board layout gives the group; null until it is placed.</summary>
		public Core.CardPile Layout { get { return SpacePile; } set { SpacePile = value; } }

		/// <summary>
		/// Draws the group with the cards that own it.
		/// </summary>
		public void Draw()
		{
			if (owner != null)
				owner.DrawGroup(this);
		}
	}
}
