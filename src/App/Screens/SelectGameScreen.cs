using App.Screens2;
using App.Toolkit;

namespace App.Screens
{
	/// <summary>
	/// The game browser page of the table's registry.
	/// </summary>
	public class SelectGameScreen : SelectGameScreenLayout
	{
		public SelectGameScreen(GameController gameController, GuiManager gui, ScreenContext context) : base(gui, context)
		{
		}

		/// <summary>
		/// Drops the built page, so it is built again the next time it shows.
		/// </summary>
		public void Reset()
		{
			A();
		}

		public void C() { Show(); }
	}
}
