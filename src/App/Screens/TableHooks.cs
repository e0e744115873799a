using App.Sessions;

namespace App.Screens
{
	/// <summary>
	/// The game hooks the table's menus are built with.
	/// </summary>
	public static class TableHooks
	{
		/// <summary>
		/// A profile was chosen on the profile pages: the game loads it; true if it did.
		/// </summary>
		public delegate bool CommandHandler(UserProfile profile, bool quiet, bool skip);
	}
}
