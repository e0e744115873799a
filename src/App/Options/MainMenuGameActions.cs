using App.Screens;
using App.Screens2;
using App.Toolkit;
using Engine;

namespace App.Options
{
	/// <summary>
	/// The main menu's game actions: the continue label, choosing a game and its variants, and
	/// continuing the game in play.
	/// </summary>
	public static class MainMenuGameActions
	{
		/// <summary>
		/// Lays out the continue label: it keeps its first bounds, and shows only when asked and a
		/// dealt game is still open.
		/// </summary>
		public static void A(GameController controller, Widget label, bool show, ref Dimension? bounds)
		{
			if (label == null)
			{
				return;
			}
			if (!bounds.HasValue)
			{
				bounds = label.ai();
			}
			label.SetVisible(show && CanContinue(controller));
		}

		/// <summary>
		/// Keeps the continue label's visibility in step with the game each frame.
		/// </summary>
		public static void A(GameController controller, Widget label)
		{
			if (label == null)
			{
				return;
			}
			bool canContinue = CanContinue(controller);
			if (label.IsVisible() != canContinue)
			{
				label.SetVisible(canContinue);
			}
		}

		/// <summary>
		/// Opens the game choice.
		/// </summary>
		public static void A(GameController controller)
		{
			((ScreenContext)controller.GetScreenManager(false)).A(TableScreen.SelectGameScreenId, (object)null);
		}

		/// <summary>
		/// Opens the game choice, which lists the variants with their games.
		/// </summary>
		public static void a(GameController controller)
		{
			((ScreenContext)controller.GetScreenManager(false)).A(TableScreen.SelectGameScreenId, (object)null);
		}

		/// <summary>
		/// Goes back to the game in play, closing the menu.
		/// </summary>
		public static void B(GameController controller)
		{
			if (!CanContinue(controller))
			{
				return;
			}
			controller.SetGameState(GameController.GameState.Playing);
			((ScreenContext)controller.GetScreenManager(false)).A(TableScreen.ActionPanelId, (object)null);
		}

		private static bool CanContinue(GameController controller)
		{
			return controller.GetGameCore().CurrentGame != null && controller.GetGameCore().CurrentGame.IsDealt && !controller.GetGameCore().CurrentGame.IsFinished;
		}
	}
}
