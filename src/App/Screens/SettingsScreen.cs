using App.Screens2;
using App.Toolkit;

namespace App.Screens
{
	/// <summary>
	/// The menu bar screen the table shows between games: it keeps the game chosen to play and
	/// the page of the menu, starts the chosen game, and leads on to the exit screen and back to
	/// the main menu window.
	/// </summary>
	public class SettingsScreen : ResponsiveLayoutPresenter
	{
		private GameController game;
		private int selectedGame;
		private sbyte page;

		public SettingsScreen(GameController gameController, GuiManager gui, ScreenContext context) : base(gui, context)
		{
			game = gameController;
			selectedGame = -1;
			page = 0;
		}

		/// <summary>
		/// Shows the menu bar, unless a page of the user menus (the profile channels) shows: the
		/// menu bar then comes once the profile is loaded.
		/// </summary>
		public bool Open()
		{
			if (game.GetScreenManager(false).GetChannelHost().IsKeyActive())
				return true;
			return xA != null && xA.ShowScreen(TableScreen.SettingsScreenId, null);
		}

		/// <summary>
		/// The game chosen to play: the game core's current one until another is chosen, or its
		/// default game when none is current.
		/// </summary>
		public int GetSelectedGame()
		{
			if (selectedGame < 0 && game.GetGameCore() != null)
			{
				selectedGame = game.GetGameCore().CurrentGameIndex >= 0 ? game.GetGameCore().CurrentGameIndex : game.GetGameCore().DefaultGameIndex;
			}
			return selectedGame;
		}

		public int H() { return GetSelectedGame(); }

		/// <summary>
		/// Deals the given game with the given seed: it becomes the chosen game and the game
		/// core's game.
		/// </summary>
		public void A(int gameIndex, bool quiet, uint seed)
		{
			selectedGame = gameIndex;
			if (game.GetGameCore() == null)
				return;
			game.GetGameCore().SelectGame(gameIndex);
			game.GetHints().StartNewGame(seed);
		}

		public void A(bool quiet, uint seed, bool keep, int gameIndex) { A(gameIndex, quiet, seed); }

		/// <summary>
		/// Shows the given page of the menu: the page is rebuilt for it.
		/// </summary>
		public void SetPage(sbyte index)
		{
			page = index;
			if (xA != null && xA.GetCurrentScreen() == TableScreen.SettingsScreenId)
			{
				A();
				A(xA);
			}
		}

		public void A(sbyte index) { SetPage(index); }
		public void SetSelection(int index) { SetPage((sbyte)index); }

		/// <summary>
		/// The camera zoom of the menu's table view: none of its own, the camera keeps its zoom.
		/// </summary>
		public float? GetZoom()
		{
			return null;
		}

		/// <summary>
		/// Plays the chosen game: it becomes the game core's game, and its saved game is taken up
		/// where it was left (the clock goes on from the saved time); without one a deal starts.
		/// </summary>
		public void Continue()
		{
			if (game.GetGameCore() == null)
				return;
			game.GetGameCore().SelectGame(GetSelectedGame());
			if (game.GetGameCore().TryRestoreGame(false))
			{
				game.SetGameState(GameController.GameState.Playing);
				game.GetScoreTracker().Resume();
				return;
			}
			game.GetHints().StartNewGame();
		}

		public void ShowExit()
		{
			if (xA != null)
				xA.ShowScreen(TableScreen.MusicBoxScreenId, null);
		}

		/// <summary>
		/// Back goes to the first page, and from the first page to the main menu window.
		/// </summary>
		public void GoBack()
		{
			if (page > 0)
			{
				SetPage(0);
				return;
			}
			if (xA != null)
				xA.ShowScreen(TableScreen.MainMenuWindowId, null);
		}

		public void Update()
		{
			a();
		}

		public void t() { Update(); }
		public void b(bool quiet) { Continue(); }
		public void N() { Open(); }

		/// <summary>The play clock of the game the menu bar starts.</summary>
		public PlayClock Timer { get { return game.GetScoreTracker(); } }

		public GuiManager.OverlayState Overlay { get { return xA != null ? xA.Overlay : null; } }

		public float? GetStatus() { return GetZoom(); }
		public void NewGame(int gameIndex, bool quiet, uint seed) { A(gameIndex, quiet, seed); }
		public void StartWithSeed(uint seed) { A(GetSelectedGame(), false, seed); }

		/// <summary>Whether the menu bar's table view shows.</summary>
		public bool HasViewport()
		{
			return xA != null && xA.GetCurrentScreen() == TableScreen.SettingsScreenId;
		}

		/// <summary>Saves the game in play.</summary>
		public bool Save()
		{
			return game.GetGameCore() != null && game.GetGameCore().SaveGame();
		}

		public void Reset()
		{
			selectedGame = -1;
			page = 0;
		}
	}
}
