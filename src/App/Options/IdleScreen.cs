using Core;
using App.Toolkit;
using App.Screens;
using App.Screens2;
using CardsCore;

namespace App.Options
{
public class IdleScreen : IdleScreenLayout
{
	public IdleScreen(GameController game, ScreenContext context): base(context)
	{

	}

	override public void A(object par)
	{
		Log.LogUnsupported((Log.LogEntry)null);
		Gui.GoBack();
	}

	override public bool A(Widget control, Widget.PendingRequest par)
	{
		return false;
	}

	override public void a()
	{

	}

	override public void A(Message par)
	{

	}
}
}
