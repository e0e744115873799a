using App.Screens2;

namespace App.Screens
{
	/// <summary>
	/// The game hooks the table's menus are built with.
	/// </summary>
	public static class TableHooks
	{
		/// <summary>
		/// A command button of the menus was pressed or released; true if the game took it.
		/// </summary>
		public delegate bool CommandHandler(GameCommand command, bool pressed);
	}
}
