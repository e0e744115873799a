using App.Screens;
using App.Screens2;
using App.Sessions;
using App.Toolkit;
using CardsCore;

namespace App.Screens2
{
	/// <summary>
	/// The deck page of the menus: it shows the deck in use and hands the deck picked on it to the
	/// game. Its menu entry asks it before closing, refreshes, applies and takes data through the
	/// handlers below.
	/// </summary>
	public class EditDeckScreen : EditDeckScreenLayout
	{
		public delegate void DeckEditedDelegate(string deckName, Cards.CardSource source);

		private DeckController.GetCardsDelegate getCards;
		private DeckController.GetDeckDelegate getDeck;
		private DeckController.GetPrintOptionsDelegate getDealer;
		private DeckEditedDelegate onEdited;
		private string deckName;
		private Cards.CardSource source;

		public EditDeckScreen(ScreenContext context, ScreenController screens, MenuIds menus, InputRouter input, bool editable,
			DeckController.GetCardsDelegate getCards, DeckController.GetDeckDelegate getDeck, DeckController.GetPrintOptionsDelegate getDealer,
			bool firstOption, bool secondOption, string deckName, DeckEditedDelegate onEdited) : base(context)
		{
			this.getCards = getCards;
			this.getDeck = getDeck;
			this.getDealer = getDealer;
			this.onEdited = onEdited;
			this.deckName = deckName;
		}

		/// <summary>
		/// The page works while the cards and the deck manager are there.
		/// </summary>
		public bool CanExecute()
		{
			return getCards != null && getCards() != null && getDeck != null && getDeck() != null;
		}

		/// <summary>
		/// Asked before the page closes: it may close while it can work.
		/// </summary>
		public void Open(bool request, out bool allowed)
		{
			allowed = CanExecute();
		}

		/// <summary>
		/// Data given when the page shows: a deck name picks that deck, a card source its cards.
		/// </summary>
		public void Draw(object data)
		{
			if (data is string)
				deckName = (string)data;
			else if (data is Cards.CardSource)
				source = (Cards.CardSource)data;
		}

		/// <summary>
		/// The row of three buttons opens the deck's other pages, in the order DeckController
		/// builds and registers them: export, print, publish. Each goes back here when it closes.
		/// </summary>
		public override bool A(Widget control, Widget.PendingRequest request)
		{
			InputEvent page = (object)control == (object)SecondaryButton ? DeckController.ExportState
				: (object)control == (object)TertiaryButton ? DeckController.PrintState
				: (object)control == (object)QuaternaryButton ? DeckController.PublishState : InputEvent.None;
			return page.IsValid() && xA != null && xA.ShowScreen(page, null);
		}

		public void Select()
		{
			Reload();
		}

		/// <summary>
		/// Applies the page: the game gets the deck picked on it.
		/// </summary>
		public void Update(bool closing)
		{
			if (onEdited != null)
				onEdited(deckName, source);
		}

		/// <summary>
		/// Drops the built page, so it is built again from the current deck.
		/// </summary>
		public void Reload()
		{
			A();
			if (xA != null)
				xA.BuildScreen(this);
		}

		public void ReleaseControls()
		{
			A();
		}

		public void C() { Reload(); }

		public void d() { Hide(); }
	}
}
