using App.Sessions;
using App.Toolkit;

namespace App.Screens
{
	/// <summary>
	/// The tell-a-friend page, registered by the recommend wrapper.
	/// </summary>
	public static class ShareMenu
	{
		public static readonly InputEvent Screen = RecommendWrapper.recommendService;
	}
}
