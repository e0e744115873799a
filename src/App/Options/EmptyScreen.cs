using App.Screens;
using App.Screens2;
using App.Toolkit;

namespace App.Options
{
	/// <summary>
	/// Placeholder page: always visible, consumes no input and ignores every message.
	/// </summary>
	public class EmptyScreen : PageScreen
	{
		public EmptyScreen(ScreenContext _gameScene): base(_gameScene)
		{
		}
		public bool IsVisible()
		{
			return true;
		}
		public void OnShown()
		{
		}
		public override void A(object _data = null) {
		}
		public override bool A(Widget _source, Widget.PendingRequest _event) {
			return false;
		}
		public override void a() {
		}
		public override void A(Message _menu) {
		}
	}
}
