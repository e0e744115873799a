using App.Screens;
using App.Screens2;

namespace App.Options
{
	/// <summary>
	/// Menu screen with no behaviour of its own beyond the base class.
	/// </summary>
	public class BasicMenuScreen : BasicMenuScreenLayout
	{
		public BasicMenuScreen(ScreenContext _gameScene): base(_gameScene)
		{
		}
	}
}
