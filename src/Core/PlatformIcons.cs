using GameHost = Core.DeviceProfile;
using AssetLoader = Core.CardPile;
using Engine;
using ProfileKind = App.Toolkit.DeviceProfile.ProfileKind;

namespace Core
{
	/// <summary>
	/// Draws controller button and key icons from a 4x4 sprite sheet.
	/// </summary>
	public static class PlatformIcons
	{
		/// <summary>The loaded icon sheet.</summary>
		private static AssetLoader sheet;
		/// <summary>Counts the warnings, so that unknown icons are reported at most 20 times.</summary>
		private static int warningCount;

		/// <summary>
		/// Loads the icon sheet.
		/// </summary>
		/// <param name="a_game">The main game instance.</param>
		/// <returns>true, if the sheet is loaded.</returns>
		public static bool Initialize( GameHost a_game) {
			// An already loaded sheet is reused, so repeated calls are cheap.
			if (sheet!= null && sheet.IsLoaded()) return true;
			if (sheet== null) sheet= new AssetLoader( a_game, null, false);
			else sheet.Unload();
			if (!sheet.Load( Resources.StringTable.PlatformSheetName(), true, AssetLoader.LoadMode.Texture)) {
				Log.Warning( Resources.StringTable.PlatformSheetLoadFailed());
				return false;
			}
			return true;
		}

		/// <summary>
		/// Unloads the icon sheet.
		/// </summary>
		public static void Release() {
			// Release does nothing when the sheet is absent or not loaded. In that second case the
			// reference is kept.
			if (sheet== null || !sheet.IsLoaded()) return;
			sheet.Unload();
			sheet= null;
		}

		/// <summary>
		/// Draws the icon of a button.
		/// </summary>
		/// <param name="a_kind">The button.</param>
		/// <param name="a_dim">The screen area to draw into.</param>
		/// <param name="a_alpha">The icon opacity.</param>
		public static void DrawPlatformButton( ProfileKind a_kind, in Dimension a_dim, float a_alpha= 1f) {
			if (sheet== null || !sheet.IsLoaded()) return;
			sheet.SetDestination( in a_dim);
			switch (a_kind) {
			case ProfileKind.Medium:
				// The sheet is a 4x4 grid of 0.25-wide cells. Each region is inset by 0.01 on
				// every side, so sampling stays inside its own cell.
				sheet.DrawRegion( 0.01f, 0.01f, 0.24f, 0.24f, 1f, 1f, 1f, a_alpha, false);
				break;
			case ProfileKind.Wide:
				sheet.DrawRegion( 0.26f, 0.01f, 0.49f, 0.24f, 1f, 1f, 1f, a_alpha, false);
				break;
			case ProfileKind.Image:
				sheet.DrawRegion( 0.51f, 0.01f, 0.74f, 0.24f, 1f, 1f, 1f, a_alpha, false);
				break;
			case ProfileKind.Plain:
				sheet.DrawRegion( 0.76f, 0.01f, 0.99f, 0.24f, 1f, 1f, 1f, a_alpha, false);
				break;
			case ProfileKind.Alpha:
				sheet.DrawRegion( 0.01f, 0.26f, 0.24f, 0.49f, 1f, 1f, 1f, a_alpha, false);
				break;
			case ProfileKind.Large:
				sheet.DrawRegion( 0.26f, 0.26f, 0.49f, 0.49f, 1f, 1f, 1f, a_alpha, false);
				break;
			case ProfileKind.Rounded:
				sheet.DrawRegion( 0.51f, 0.26f, 0.74f, 0.49f, 1f, 1f, 1f, a_alpha, false);
				break;
			case ProfileKind.Cross:
				sheet.DrawRegion( 0.76f, 0.26f, 0.99f, 0.49f, 1f, 1f, 1f, a_alpha, false);
				break;
			case ProfileKind.Raw:
				sheet.DrawRegion( 0.01f, 0.51f, 0.24f, 0.74f, 1f, 1f, 1f, a_alpha, false);
				break;
			case ProfileKind.Bold:
				sheet.DrawRegion( 0.26f, 0.51f, 0.49f, 0.74f, 1f, 1f, 1f, a_alpha, false);
				break;
			case ProfileKind.Ampersand:
				sheet.DrawRegion( 0.01f, 0.76f, 0.24f, 0.99f, 1f, 1f, 1f, a_alpha, false);
				break;
			case ProfileKind.Hash:
				sheet.DrawRegion( 0.26f, 0.76f, 0.49f, 0.99f, 1f, 1f, 1f, a_alpha, false);
				break;
			case ProfileKind.Star:
				sheet.DrawRegion( 0.51f, 0.76f, 0.74f, 0.99f, 1f, 1f, 1f, a_alpha, false);
				break;
			case ProfileKind.Percent:
				sheet.DrawRegion( 0.76f, 0.76f, 0.99f, 0.99f, 1f, 1f, 1f, a_alpha, false);
				break;
			// Unknown draws nothing and gives no warning. Unlike unlisted kinds, it leaves the
			// tint untouched.
			case ProfileKind.Unknown:
				return;
			case ProfileKind.Mini:
				// Alias kinds reuse another icon's cell through a recursive call. That call
				// already resets the tint.
				DrawPlatformButton( ProfileKind.Medium, in a_dim, a_alpha);
				break;
			case ProfileKind.Square:
				DrawPlatformButton( ProfileKind.Rounded, in a_dim, a_alpha);
				break;
			case ProfileKind.Fancy:
				DrawPlatformButton( ProfileKind.Alpha, in a_dim, a_alpha);
				break;
			case ProfileKind.Binary:
				DrawPlatformButton( ProfileKind.Bold, in a_dim, a_alpha);
				break;
			default:
				// Unlisted kinds are logged only while the shared counter is below 20, which keeps
				// a bad value drawn every frame from flooding the log.
				if (warningCount++ < 20) Log.Warning( Resources.StringTable.UnknownPlatformButton()+ a_kind.ToString());
				return;
			}
			// A non-default alpha leaves the sheet tinted, so it is set back to opaque white for
			// later draws.
			if (a_alpha!= 1f) sheet.SetTint( 1f, 1f, 1f, 1f);
		}

		/// <summary>
		/// Draws the icon of the button that a character stands for.
		/// </summary>
		/// <param name="a_char">The character naming the button.</param>
		/// <param name="a_dim">The screen area to draw into.</param>
		/// <param name="a_alpha">The icon opacity.</param>
		public static void DrawPlatformCharacter( char a_char, in Dimension a_dim, float a_alpha= 1f) {
			ProfileKind kind= App.Toolkit.DeviceProfile.ParseKind( a_char, false);
			// Characters that don't name a button share the same capped warning counter as unknown
			// kinds.
			if (kind== ProfileKind.Unknown) {
				if (warningCount++ < 20) Log.Warning( string.Concat( Resources.StringTable.UnknownPlatformCharacter(), a_char.ToString()));
				return;
			}
			DrawPlatformButton( kind, in a_dim, a_alpha);
		}
	}
}
