using App.Screens;
using App.Screens2;
using App.Sessions;
using App.Toolkit;

namespace App.Screens2
{
	/// <summary>
	/// The deck export page of the menus: it works while there is a deck to export, and tells the
	/// game when the deck was exported.
	/// </summary>
	public class ExportScreen : ExportScreenLayout
	{
		public delegate bool DeckExportedDelegate();

		private DeckController.GetCardsDelegate getCards;
		private DeckController.GetDeckDelegate getDeck;
		private DeckController.GetPrintOptionsDelegate getDealer;
		private DeckExportedDelegate onExported;

		public ExportScreen(ScreenContext context, ScreenController screens, MenuIds menus,
			DeckController.GetCardsDelegate getCards, DeckController.GetDeckDelegate getDeck, DeckController.GetPrintOptionsDelegate getDealer,
			DeckExportedDelegate onExported) : base(context)
		{
			this.getCards = getCards;
			this.getDeck = getDeck;
			this.getDealer = getDealer;
			this.onExported = onExported;
		}

		public bool CanExecute()
		{
			return getDeck != null && getDeck() != null;
		}

		/// <summary>
		/// Builds the page again for the current deck.
		/// </summary>
		public void Refresh(bool rebuild, bool keepFocus)
		{
			if (!rebuild)
				return;
			A();
			if (xA != null)
				A(xA);
		}

		/// <summary>
		/// The first button exports the deck and tells the game.
		/// </summary>
		public override bool A(Widget control, Widget.PendingRequest request)
		{
			if ((object)control != (object)PrimaryButton || !CanExecute())
				return false;
			if (onExported != null)
				onExported();
			return true;
		}
	}
}
