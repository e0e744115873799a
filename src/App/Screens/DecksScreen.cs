using App.Screens2;

namespace App.Screens
{
	/// <summary>
	/// Reopens the deck pages the way the deck pick does: back to the game's view, then the deck
	/// selector.
	/// </summary>
	public static class DecksScreen
	{
		public static void Open(GameController controller)
		{
			controller.GetHints().NavigateTo(GameCommandRouter.NavigationTarget.Show);
			controller.GetTable(false).ShowScreen(TableScreen.CardDeckSelectorId, (object)MoveTracker.MoveKind.Accepted);
		}
	}
}
