namespace CardsCore
{
	public partial class CardGroup
	{
		/// <summary>The picture of the group's empty space and its frame.</summary>
		public Core.CardPile SpacePile;
		public sbyte SpaceIndex;
	}
}
