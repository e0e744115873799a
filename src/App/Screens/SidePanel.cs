using App.Screens2;
using App.Sessions;
using App.Toolkit;
using Core;

namespace App.Screens
{
	/// <summary>
	/// The side panels of the table's menus: the country picker and the game hooks its menus
	/// call.
	/// </summary>
	public class SidePanel
	{
		public delegate void CloseCallback();

		private ScreenContext context;
		private CountryPanel countryPanel;

		public SidePanel(GameScreen screen, ScreenController screens, ScreenContext context, GuiManager gui,
			TableHooks.CommandHandler openCallback, CloseCallback closeCallback, string title, bool enabled)
		{
			Diagnostics2.Assert(context != null, Resources.StringTable.Text29());
			this.context = context;
			this.countryPanel = new CountryPanel(context, screens != null ? screens.Background : null, title);
		}

		public CountryPanel GetCountryPanel()
		{
			Diagnostics2.Assert(countryPanel != null, Resources.StringTable.Text29());
			return countryPanel;
		}

		/// <summary>
		/// Registers the country picker with the table.
		/// </summary>
		public bool Initialize(bool register)
		{
			if (!register)
				return true;
			return context.RegisterScreen(CountryFlagSet.CountryKey, countryPanel);
		}

		/// <summary>
		/// Not ready while the country picker waits for a choice.
		/// </summary>
		public bool IsReady()
		{
			return !countryPanel.IsOpen();
		}

		/// <summary>
		/// Closes the country picker without a choice.
		/// </summary>
		public void Reset()
		{
			countryPanel.Cancel();
		}
	}
}
