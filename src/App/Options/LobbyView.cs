using Core;
using App.Toolkit;
using App.Screens;
using App.Screens2;
using CardsCore;
using Engine;

namespace App.Options
{
public class LobbyView : LobbyViewLayout
{
	public LobbyView(GameController game, ScreenContext context): base(context)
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

	public void OnResume()
	{

	}

	public bool b() { return IsBusy(); }

	public string c() { return GetTitle(); }

	public bool IsBusy()
	{
		return false;
	}

	public bool CanExit()
	{
		return false;
	}

	public string GetTitle()
	{
		return null;
	}

	public bool IsVisible()
	{
		return true;
	}

	public void Save() { OnLeave(); }

	public void OnLeave()
	{

	}

	public void OnHide()
	{

	}
}
}
