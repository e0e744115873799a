 /*
  * Builds a fixed-size menu screen: a workspace window holding one 640x480 page with a header
  * strip and a row of seven widgets along its top. The constructors clear all widget fields
  * through A(), optionally bind a ScreenContext, and copy Host from xA. A(GuiManager) drives
  * creation: CreateWindow gets a view factory and a workspace, CreatePage adds the panel, and
  * CreateButtons fills it. Each step nulls its own fields before building, so a failed rebuild
  * leaves nulls rather than stale widgets. Failures are logged and reported as null or false.
  */
 namespace App.Screens
 {
   using Core;
   using DeviceProfile = Core.DeviceProfile;
   using App.Screens2;
   using App.Toolkit;
   using App.Sessions;
   using Resources;
public class MainMenuScreen : ScreenBase
{
public DeviceProfile Host;
public Workspace Window;
public Panel Page;
public Widget Header;
public Widget BackButton;
public Widget NextButton;
public Widget StatusLabel;
public Widget SaveButton;
public Widget LoadButton;
public Widget HelpButton;
public Widget CloseButton;
/// <summary>
/// A() runs first so no widget field survives from earlier state. Host is copied only when xA is
/// non-null once binding is done.
/// </summary>
public MainMenuScreen(GuiManager d, ScreenContext e) : base(d, e)
{
  Host = null;
  this.A();
  if (e != null)
  {
    this.Bind(e);
  }

  if (xA != null)
  {
    Host = xA.vP;
  }
}

public MainMenuScreen(ScreenContext d) : base(d)
{
  Host = null;
  this.A();
  if (d != null)
  {
    this.Bind(d);
  }

  if (xA != null)
  {
    Host = xA.vP;
  }
}

/// <summary>
/// Both d and d.C() are expected to be non-null; the check is passed to Log.B before d.C() is
/// dereferenced twice below.
/// </summary>
public void Bind(ScreenContext d)
{
  Log.B(d != null && d.C() != null, StringTable.Text29());
  base.Bind(d);
  xA = d.C();
  Host = xA.vP;
}

/// <summary>
/// Binds first, so Host and xA are set before d.A(e, this) receives this screen; its result is
/// returned unchanged.
/// </summary>
public bool TryBind(ScreenContext d, InputEvent e)
{
  Log.B(d != null, StringTable.Text29());
  this.Bind(d);
  return d.A(e, this);
}

public override void A(object d)
{
}

public override void a()
{
}

public override void A(Message d)
{
}

/// <summary>
/// Declines every pending request.
/// </summary>
public override bool A(Widget d, Widget.PendingRequest e)
{
  return false;
}

/// <summary>
/// Passes d.l() as the factory. If that is null, CreateWindow calls d.l() again, logs and returns
/// null, making this method return false.
/// </summary>
public override bool A(GuiManager d)
{
  if (d == null)
  {
    Log.e(StringTable.gP());
    return false;
  }

  if (this.CreateWindow(d, d.l()) == null)
  {
    return false;
  }

  return true;
}

/// <summary>
/// Window stays null unless the whole build succeeds, page included. An explicit factory e takes
/// precedence over d.l(). Both layout branches build the same page, so the layout value does not
/// change what gets created.
/// </summary>
public Workspace CreateWindow(GuiManager d, ViewFactory e)
{
  Window = null;
  if (d == null)
  {
    Log.e(StringTable.gP());
    return null;
  }

  ViewFactory f;
  if (e != null)
  {
    f = e;
  }
  else
  {
    f = d.l();
    if (f == null)
    {
      Log.e(StringTable.aRr());
      return null;
    }
  }

  Workspace g = f.A(StringTable.BED());
  if (g != null)
  {
    bool h = false;
    // CreatePage later sets this workspace's layout to Desktop, replacing the value applied here.
    g.SetLayout(d.B());
    if (d.B() == DeviceProfile.Layout.Desktop)
    {
      if (this.CreatePage(g) == null)
      {
        return null;
      }

      h = true;
    }

    if (!h)
    {
      if (this.CreatePage(g) == null)
      {
        return null;
      }

      h = true;
    }
  }
  else
  {
    Log.e(StringTable.BEd());
    return null;
  }

  Window = g;
  return g;
}

/// <summary>
/// Either layout builds the same buttons. The result is true whenever e is non-null, because
/// CreateButtons' return value is ignored.
/// </summary>
public bool ApplyLayout(DeviceProfile.Layout d, Panel e)
{
  if (e == null)
  {
    Log.b((Log.LogEntry)null);
    return false;
  }

  bool f = false;
  if (d == DeviceProfile.Layout.Desktop)
  {
    this.CreateButtons(e);
    f = true;
  }

  if (!f)
  {
    this.CreateButtons(e);
    f = true;
  }

  return f;
}

public Panel CreatePage(Workspace d)
{
  Page = null;
  // The 640x480 page at the origin matches the widget coordinates below. For example, the header
  // at y 445 with height 35 ends exactly at 480.
  Panel.PageOptions e = new Panel.PageOptions() { BIX = Panel.PageKind.Standard, BIx = 0f, BIY = 0f, BIy = 640f, BIZ = 480f, BIz = Panel.PageMode.Normal, BiA = false, Bia = false, BiB = false, BiC = StringTable.aCb(), BiF = null, BiG = null, Bic = StringTable.aCb(), BiD = StringTable.aBQ(), Bib = null, Bie = null, Bif = null, Big = null, BiH = null, Bih = null };
  d.SetLayout(DeviceProfile.Layout.Desktop);
  Page = d.AddPanel(StringTable.aRt(), ref e);
  if (Page == null)
  {
    Log.e(StringTable.aRU());
    return null;
  }

  Page.A(1f, 1f, 1f, 1f);
  Page.A(1f, 1f);
  Page.A(TextBlock.HorizontalAlign.Left);
  Page.B(0f, 0f);
  // A button failure is only logged; the page is still returned and counted as success.
  if (!this.CreateButtons(Page))
  {
    Log.e(StringTable.aRu());
  }

  Page.A(this);
  return Page;
}

/// <summary>
/// All eight fields are cleared first. A failed widget does not stop the others; e records whether
/// every one was created. Buttons sit at y 450 with height 25. By x range: Back 6–84, Next 91–169,
/// status 205–365, Save 370–423, Load 460–513, Help 520–573, Close 580–633. The header spans the
/// full width behind them.
/// </summary>
public bool CreateButtons(Panel d)
{
  Header = null;
  BackButton = null;
  NextButton = null;
  StatusLabel = null;
  SaveButton = null;
  LoadButton = null;
  HelpButton = null;
  CloseButton = null;
  if (d == null)
  {
    Log.e(StringTable.GR());
    return false;
  }

  bool e = true;
  Header = d.ax().A(StringTable.aRV(), Widget.CommandCode.One, StringTable.aCb(), StringTable.Text29(), 0f, 445f, 640f, 35f);
  if (Header != null)
  {
    Header.a(StringTable.Ss());
    Header.B(1f, 1f, 1f, 0.7f);
    Header.B(1f, 1f);
    Header.A(TextBlock.HorizontalAlign.Center);
  }
  else
  {
    e = false;
  }

  BackButton = d.ax().A(StringTable.BEE(), Widget.CommandCode.One, StringTable.FF(), StringTable.BEE(), 6f, 450f, 78f, 25f);
  if (BackButton != null)
  {
    BackButton.a(StringTable.Ss());
    BackButton.B(1f, 1f, 1f, 0.7f);
    BackButton.B(0.9f, 0.9f);
    BackButton.A(TextBlock.HorizontalAlign.Center);
    BackButton.C(StringTable.BEe());
  }
  else
  {
    e = false;
  }

  NextButton = d.ax().A(StringTable.ayD(), Widget.CommandCode.One, StringTable.FF(), StringTable.ayD(), 91f, 450f, 78f, 25f);
  if (NextButton != null)
  {
    NextButton.a(StringTable.Ss());
    NextButton.B(1f, 1f, 1f, 0.7f);
    NextButton.B(0.9f, 0.9f);
    NextButton.A(TextBlock.HorizontalAlign.Center);
    NextButton.C(StringTable.BEF());
  }
  else
  {
    e = false;
  }

  StatusLabel = d.ax().A(StringTable.BEf(), Widget.CommandCode.One, StringTable.aPw(), StringTable.BEG(), 205f, 450f, 160f, 25f);
  if (StatusLabel != null)
  {
    StatusLabel.a(StringTable.Ss());
    StatusLabel.B(1f, 1f, 1f, 0.7f);
    StatusLabel.B(0.9f, 0.9f);
    StatusLabel.A(TextBlock.HorizontalAlign.Center);
  }
  else
  {
    e = false;
  }

  SaveButton = d.ax().A(StringTable.BEg(), Widget.CommandCode.One, StringTable.FF(), StringTable.BEg(), 370f, 450f, 53f, 25f);
  if (SaveButton != null)
  {
    // SaveButton alone gets the extra aR() call before styling.
    SaveButton.aR();
    SaveButton.a(StringTable.Ss());
    SaveButton.B(1f, 1f, 1f, 0.7f);
    SaveButton.B(0.9f, 0.9f);
    SaveButton.A(TextBlock.HorizontalAlign.Center);
    SaveButton.C(StringTable.BEH());
  }
  else
  {
    e = false;
  }

  LoadButton = d.ax().A(StringTable.atF(), Widget.CommandCode.One, StringTable.FF(), StringTable.atF(), 460f, 450f, 53f, 25f);
  if (LoadButton != null)
  {
    LoadButton.a(StringTable.Ss());
    LoadButton.B(1f, 1f, 1f, 0.7f);
    LoadButton.B(0.9f, 0.9f);
    LoadButton.A(TextBlock.HorizontalAlign.Center);
    LoadButton.C(StringTable.BEh());
  }
  else
  {
    e = false;
  }

  HelpButton = d.ax().A(StringTable.aNE(), Widget.CommandCode.One, StringTable.FF(), StringTable.aNE(), 520f, 450f, 53f, 25f);
  if (HelpButton != null)
  {
    HelpButton.a(StringTable.Ss());
    HelpButton.B(1f, 1f, 1f, 0.7f);
    HelpButton.B(0.9f, 0.9f);
    HelpButton.A(TextBlock.HorizontalAlign.Center);
    HelpButton.C(StringTable.BEA());
  }
  else
  {
    e = false;
  }

  CloseButton = d.ax().A(StringTable.Ss(), Widget.CommandCode.One, StringTable.FF(), StringTable.Ss(), 580f, 450f, 53f, 25f);
  if (CloseButton != null)
  {
    CloseButton.a(StringTable.Ss());
    CloseButton.B(1f, 1f, 1f, 0.7f);
    CloseButton.B(0.9f, 0.9f);
    CloseButton.A(TextBlock.HorizontalAlign.Center);
    CloseButton.C(StringTable.BEI());
  }
  else
  {
    e = false;
  }

  if (!e)
  {
    Log.e(StringTable.aRW());
    return false;
  }

  return true;
}

/// <summary>
/// Drops every window, page and widget reference. Both constructors call this before binding.
/// </summary>
public override void A()
{
  Window = null;
  Page = null;
  Header = null;
  BackButton = null;
  NextButton = null;
  StatusLabel = null;
  SaveButton = null;
  LoadButton = null;
  HelpButton = null;
  CloseButton = null;
}
}
}
