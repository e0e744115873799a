using Engine;

namespace CardsCore
{
	/// <summary>
	/// The members Cards is called by under other names, each calling the one that does the work.
	/// </summary>
	public partial class Cards
	{
		public delegate void CardSoundHandler(int sound);

		public CardCategory[] SpriteGroups { get { return Categories; } }

		public void StopSlot(int slot, bool invokeCallbacks) { ClearSlot(slot, invokeCallbacks); }

		public void StopAll(bool invokeCallbacks)
		{
			for (int i = 0; i < 4; i++)
				ClearSlot(i, invokeCallbacks);
		}

		public bool Update(int slot) { return ProcessSlot(slot); }

		public void RaiseMove(int eventId, MoveKind kind, CardMove move, bool starting) { RaiseSlotEvent(eventId, kind, move, starting); }

		public void A(CardMoveHandler handler) { SetPreMoveHandler(handler); }

		public void A(CardLayoutHandler handler) { SetCardActionHandler(handler); }

		public void A(FloatHolder holder) { SetSpeedHolder(holder); }

		public void A(LayoutInfo resolver) { Layout = resolver; }

		public void A(StyleInfo resolver) { FileResolver = resolver; }

		public void A(CardOptions2 resolver) { Options = resolver; }

		public void A(bool enabled, float value) { SetDelay(enabled, value); }

		public void B(float value) { SetDefaultDelay(value); }

		public void A(Core.CardPile pile, bool flipped, bool alreadyOriented) { DrawPile(pile, flipped, alreadyOriented); }

		public bool A(int slot, Core.CardPile pile) { return PlaceCard(slot, pile); }

		public bool A(int slot, Core.CardPile pile, Rank rank, bool blank) { return PlaceSpace(slot, pile, rank, blank); }

		public bool A(int slot, bool overlay, Core.CardPile pile, string texturePath) { return PlaceTexture(slot, overlay, pile, texturePath); }

		public bool ab() { return LoadSpacesTexture(); }

		public void aK() { BeginRender(); }

		public void aj() { EndRender(); }

		public void BeginDraw() { BeginRender(); }

		public void EndDraw() { EndRender(); }

		public void Draw(CardGroup group) { DrawGroup(group); }

		/// <summary>
		/// The handler that plays a card's sound hears the event of each slot move.
		/// </summary>
		public void SetHandler(CardSoundHandler handler) { SetOnSlotDealt(handler == null ? null : new Aim(handler)); }

		public void SetHandler(AllowCardHandler handler) { SetBonus(handler); }

		public void SetHandler(DropCardHandler handler) { SetWager(handler); }

		public CardDeck GetDeck(string name) { return GetCard(name); }

		public int GetDeckCount() { return CardList.Count; }
	}
}
