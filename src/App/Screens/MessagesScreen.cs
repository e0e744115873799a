using App.Screens2;
using App.Toolkit;

namespace App.Screens
{
	/// <summary>
	/// The pause page of the table's registry: a message to the player with a button to go on.
	/// </summary>
	public class MessagesScreen : MessagesScreenLayout
	{
		private GameController game;

		public MessagesScreen(GameController gameController, ScreenContext context) : base(context)
		{
			game = gameController;
		}

		/// <summary>
		/// Leaves the pause page and goes on with the game: its clock runs again.
		/// </summary>
		public void Resume()
		{
			Hide();
			game.GetScoreTracker().Unpause();
		}

		public override bool A(Widget control, Widget.PendingRequest request)
		{
			if ((object)control == (object)PrimaryButton || (object)control == (object)CloseButton)
			{
				Resume();
				return true;
			}
			return false;
		}
	}
}
