using App.Screens2;
using App.Toolkit;

namespace App.Screens
{
	/// <summary>
	/// The exit page of the table's registry: while it closes it is not ready, and the table waits
	/// for it.
	/// </summary>
	public class MusicBoxScreen : LayoutScreen
	{
		private bool closing;

		public MusicBoxScreen(GameScreen screen, GuiManager gui, ScreenContext context) : base(gui, context)
		{
			closing = false;
		}

		public bool IsReady()
		{
			if (closing && (xA == null || xA.GetCurrentScreen() != TableScreen.MusicBoxScreenId))
				closing = false;
			return !closing;
		}

		public void f() { Show(); }

		public void Close()
		{
			closing = true;
			Hide();
		}

		public override bool A(Widget control, Widget.PendingRequest request)
		{
			if ((object)control == (object)CloseButton)
			{
				Close();
				return true;
			}
			return false;
		}
	}
}
