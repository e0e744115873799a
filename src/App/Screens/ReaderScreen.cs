/*
 * Builds the widget tree of a reader screen for one of five device layouts and keeps a reference
 * to every widget it creates in public fields. Both constructors first clear those fields through
 * A(). They then bind the ScreenContext with BindModel when one is given and copy ActiveProfile
 * from xA.vP. A(GuiManager) calls CreatePage, which gets a Workspace from a ViewFactory, reads the
 * layout from the manager's B() and hands the workspace to the matching Build...Panel method. That
 * method adds the root Panel, stores it in LayoutRoot and fills it through its Build...Controls
 * partner. ApplyLayout runs only the Build...Controls step on an existing panel, so repeated
 * builds overwrite the same fields and the layout built last owns them.
 */
using Core;
using DeviceProfile = Core.DeviceProfile;
using App.Screens2;
using App.Toolkit;
using Resources;
using Layout = Core.DeviceProfile.Layout;
using HorizontalAlign = App.Sessions.TextBlock.HorizontalAlign;
namespace App.Screens {
  /// <summary>
  /// Subclass of ScreenBase. Its overrides of A(object), a(), A(Message) and A(Widget,
  /// PendingRequest) do nothing or return false. The overrides with real work are A(GuiManager) and
  /// A().
  /// </summary>
  public class ReaderScreen : ScreenBase {
    /// <summary>
    /// Set from xA.vP by both constructors and by BindModel. It stays null when no context is bound
    /// and xA is null; the initializer and the first constructor line both assign null, so
    /// construction always starts from null.
    /// </summary>
    public DeviceProfile ActiveProfile = null;
    /// <summary>
    /// Workspace from the last CreatePage call. CreatePage nulls it first and assigns it only after
    /// the factory returned a workspace, so any early return leaves it null.
    /// </summary>
    public Workspace CurrentPage;
    /// <summary>
    /// Root panel added by the most recent Build...Panel call. Each builder nulls it before
    /// AddPanel, so if AddPanel returns null it stays null even though the workspace's layout has
    /// already been changed.
    /// </summary>
    public Panel LayoutRoot;
    /// <summary>
    /// The widget fields from here on are filled by the Build...Controls methods. A widget whose
    /// creation returns null stays null and only turns that method's success flag false, so any of
    /// them can be null even after a build that ran to the end.
    /// </summary>
    public Widget TitleBar;
    public Widget BodyPanel;
    public Widget InfoLabel;
    public Widget BackButton;
    public Widget NextButton;
    public Widget SearchButton;
    public Widget RefreshButton;
    public Widget SaveButton;
    public Widget CloseButton;
    public Widget HomeButton;
    public Widget FooterBar;
    public Widget ProgressBar;
    public Widget FirstPageButton;
    public Widget PrevPageButton;
    public Widget NextPageButton;
    public Widget LastPageButton;
    public Widget ZoomInButton;
    public Widget ZoomOutButton;
    /// <summary>
    /// ThumbnailButton, PrintButton and ShareButton are created only by BuildDesktopControls and
    /// cleared only there and in A(). The other four control builders never touch them, so after a
    /// switch from desktop to another layout they still hold the desktop widgets.
    /// </summary>
    public Widget ThumbnailButton;
    public Widget PrintButton;
    public Widget ShareButton;
    public Widget BookmarkButton;
    public Widget HelpButton;
    /// <summary>
    /// Created only by BuildPhonePortraitControls and cleared only there and in A(). The desktop,
    /// phone landscape and tablet builders leave whatever value it had.
    /// </summary>
    public Widget HeaderBar;
    /// <summary>
    /// Runs the base constructor, then A() to null every widget reference, then binds e when it is
    /// present. The closing check reads xA even when e is null, so ActiveProfile takes xA.vP only
    /// if xA is already non-null at that point; otherwise it stays null.
    /// </summary>
    public ReaderScreen(GuiManager d, ScreenContext e) : base(d,e) {
      ActiveProfile = null;
      // A() is this class's override and nulls CurrentPage, LayoutRoot and every widget field; it
      // runs after the base constructor has finished.
      A();
      if (e != null) {
        BindModel(e);
      }
      // When BindModel has run, this stores the same xA.vP again; it changes the outcome only on
      // the path where e is null.
      if (xA != null) {
        ActiveProfile = xA.vP;
      }
    }
    /// <summary>
    /// Same sequence as the other constructor, with no GuiManager passed to the base class.
    /// </summary>
    public ReaderScreen(ScreenContext d) : base(d) {
      ActiveProfile = null;
      A();
      if (d != null) {
        BindModel(d);
      }
      if (xA != null) {
        ActiveProfile = xA.vP;
      }
    }
    /// <summary>
    /// Order matters: base.BindModel receives the context first, then xA is taken from d.C() and
    /// ActiveProfile from xA.vP. Callers must pass a non-null d whose C() is non-null. The
    /// condition goes to Log.B, but if execution gets past that call, d.C() and xA.vP are
    /// dereferenced directly and throw NullReferenceException for a null d or a null C() result.
    /// </summary>
    public void BindModel(ScreenContext d) {
      Log.B(d != null && d.C() != null, StringTable.Text29());
      base.BindModel(d);
      xA = d.C();
      ActiveProfile = xA.vP;
    }
    /// <summary>
    /// Rebinds the context on every call, so xA and ActiveProfile follow the context passed here,
    /// then returns whatever d.A(e, this) reports. A null d reaches BindModel and meets the same
    /// dereference there.
    /// </summary>
    public bool RenderModel(ScreenContext d, InputEvent e) {
      Log.B(d != null, StringTable.Text29());
      BindModel(d);
      return d.A(e, this);
    }
    /// <summary>
    /// Empty override: this screen takes no action for this call.
    /// </summary>
    public override void A(object d) {
    }
    /// <summary>
    /// Empty override with no effect.
    /// </summary>
    public override void a() {
    }
    /// <summary>
    /// Empty override: messages passed here are ignored.
    /// </summary>
    public override void A(Message d) {
    }
    /// <summary>
    /// Returns false for every widget and request.
    /// </summary>
    public override bool A(Widget d, Widget.PendingRequest e) {
      return false;
    }
    /// <summary>
    /// Builds the page through CreatePage with the factory from d.l(). Returns false for a null
    /// manager or when CreatePage returns null. A layout whose controls only partly built still
    /// counts as success, because only a null workspace is treated as failure.
    /// </summary>
    public override bool A(GuiManager d) {
      if (d == null) {
        Log.e(StringTable.gP());
        return false;
      }
      // Because d.l() is passed as e, CreatePage's fallback path sees the same source. If d.l()
      // returns null here, CreatePage calls it again and reports the missing factory through
      // Log.e.
      if (CreatePage(d,d.l()) == null) {
        return false;
      }
      return true;
    }
    /// <summary>
    /// Returns the new workspace, or null for a null manager, for no factory, or when the factory
    /// returns no workspace. A non-null result does not mean the root panel or its controls were
    /// built, because those failures only reach Log.e.
    /// </summary>
    public Workspace CreatePage(GuiManager d, ViewFactory e) {
      // Cleared before any check so that a failed call never leaves the previous workspace in
      // CurrentPage.
      CurrentPage = null;
      if (d == null) {
        Log.e(StringTable.gP());
        return null;
      }
      ViewFactory f;
      // An explicit factory wins. Only a null e falls back to d.l(), and a null result there ends
      // the call after Log.e.
      if (e != null) {
        f = e;
      }
      else {
        f = d.l();
        if (f == null) {
          Log.e(StringTable.aRr());
          return null;
        }
      }
      // The workspace is requested with StringTable.BfM(). A null result goes to the else branch,
      // which calls Log.e and returns null.
      Workspace g = f.A(StringTable.BfM());
      if (g != null) {
        // h records whether a layout builder has run, so the fallbacks below fire only when none
        // of the exact matches did.
        bool h = false;
        // The workspace layout is set here from d.B(), and set again inside whichever builder runs
        // to that builder's fixed layout value.
        g.SetLayout(d.B());
        // Each test calls d.B() afresh instead of using a saved value. The tests are separate ifs
        // rather than else-if, and h is set by whichever one matches.
        if (d.B() == Layout.Desktop) {
          BuildDesktopPanel(g);
          h = true;
        }
        if (d.B() == Layout.PhonePortrait) {
          BuildPhonePortraitPanel(g);
          h = true;
        }
        if (d.B() == Layout.PhoneLandscape) {
          BuildPhoneLandscapePanel(g);
          h = true;
        }
        if (d.B() == Layout.TabletPortrait) {
          BuildTabletPortraitPanel(g);
          h = true;
        }
        if (d.B() == Layout.TabletLandscape) {
          BuildTabletLandscapePanel(g);
          h = true;
        }
        if (!h && d.B() == Layout.TabletPortrait) {
          BuildPhonePortraitPanel(g);
          h = true;
        }
        if (!h && d.B() == Layout.TabletLandscape) {
          BuildPhoneLandscapePanel(g);
          h = true;
        }
        // Any layout value that no check above matched, such as an enum value outside the five
        // named ones, gets the desktop panel, so desktop is the default.
        if (!h) {
          BuildDesktopPanel(g);
          h = true;
        }
      }
      else {
        Log.e(StringTable.Bfm());
        return null;
      }
      // The Panel returned by the builder is not inspected. If AddPanel failed, the builder called
      // Log.e and returned null, yet the workspace is still stored and returned here.
      CurrentPage = g;
      return g;
    }
    /// <summary>
    /// Rebuilds only the child widgets into an existing panel e, chosen by d with the same matching
    /// and desktop fallback as CreatePage. It neither creates a panel nor calls SetLayout, and it
    /// discards the bool from the Build...Controls call. So it returns false only for a null panel
    /// and true otherwise, even when some widgets came back null.
    /// </summary>
    public bool ApplyLayout(Layout d, Panel e) {
      if (e == null) {
        // A null panel goes to Log.b with a null entry and returns false before any widget field
        // is touched.
        Log.b((Log.LogEntry)null);
        return false;
      }
      bool f = false;
      if (d == Layout.Desktop) {
        BuildDesktopControls(e);
        f = true;
      }
      if (d == Layout.PhonePortrait) {
        BuildPhonePortraitControls(e);
        f = true;
      }
      if (d == Layout.PhoneLandscape) {
        BuildPhoneLandscapeControls(e);
        f = true;
      }
      if (d == Layout.TabletPortrait) {
        BuildTabletPortraitControls(e);
        f = true;
      }
      if (d == Layout.TabletLandscape) {
        BuildTabletLandscapeControls(e);
        f = true;
      }
      if (!f && d == Layout.TabletPortrait) {
        BuildPhonePortraitControls(e);
        f = true;
      }
      if (!f && d == Layout.TabletLandscape) {
        BuildPhoneLandscapeControls(e);
        f = true;
      }
      // Unmatched layout values fall through to the desktop controls, as in CreatePage.
      if (!f) {
        BuildDesktopControls(e);
        f = true;
      }
      return f;
    }
    /// <summary>
    /// Adds the desktop root panel to workspace d and fills it. All five panel builders share this
    /// sequence: clear LayoutRoot, build PageOptions, SetLayout, AddPanel, configure the root,
    /// build controls, then LayoutRoot.A(this). Only the layout value, the root settings and the
    /// controls method differ. d is dereferenced without a null check.
    /// </summary>
    public Panel BuildDesktopPanel(Workspace d) {
      LayoutRoot = null;
      // These options are identical in all five panel builders. BIy is 640 and BIZ is 480, the
      // same extents the child widgets fill: each full-width widget is 640 wide, and title bar
      // plus body cover 0 to 480 vertically. The struct is passed by ref, so AddPanel may change
      // it.
      Panel.PageOptions e = new Panel.PageOptions(){BIX = Panel.PageKind.Standard, BIx = 0f, BIY = 0f, BIy = 640f, BIZ = 480f, BIz = Panel.PageMode.Normal, BiA = false, Bia = false, BiB = false, BiC = StringTable.aCb(), BiF = null, BiG = null, Bic = StringTable.aCb(), BiD = StringTable.aBQ(), Bib = null, Bie = null, Bif = null, Big = null, BiH = null, Bih = null};
      d.SetLayout(Layout.Desktop);
      LayoutRoot = d.AddPanel(StringTable.aRt(), ref e);
      // A null panel ends the build before any control is created, so widget fields from an
      // earlier build are left untouched.
      if (LayoutRoot == null) {
        Log.e(StringTable.aRU());
        return null;
      }
      LayoutRoot.A(0f, 0f, 0f, 1f);
      LayoutRoot.A(1f, 1f);
      LayoutRoot.A(HorizontalAlign.Left);
      LayoutRoot.B(0f, 0f);
      // A false result from the controls step only goes to Log.e and does not stop the method. The
      // partly filled panel is still passed on and returned, so callers see a non-null panel.
      if (!BuildDesktopControls(LayoutRoot)) {
        Log.e(StringTable.aRu());
      }
      // Called last, after every control exists, in all five panel builders.
      LayoutRoot.A(this);
      return LayoutRoot;
    }
    /// <summary>
    /// Creates the 23 desktop widgets through d.ax().A(...). All 23 fields are nulled before the
    /// null check on d, so a null panel leaves them null rather than holding a previous layout's
    /// widgets. HeaderBar is neither cleared nor set here.
    /// </summary>
    public bool BuildDesktopControls(Panel d) {
      TitleBar = null;
      BodyPanel = null;
      InfoLabel = null;
      BackButton = null;
      NextButton = null;
      SearchButton = null;
      RefreshButton = null;
      SaveButton = null;
      CloseButton = null;
      HomeButton = null;
      FooterBar = null;
      ProgressBar = null;
      FirstPageButton = null;
      PrevPageButton = null;
      NextPageButton = null;
      LastPageButton = null;
      ZoomInButton = null;
      ZoomOutButton = null;
      ThumbnailButton = null;
      PrintButton = null;
      ShareButton = null;
      BookmarkButton = null;
      HelpButton = null;
      if (d == null) {
        Log.e(StringTable.GR());
        return false;
      }
      // e starts true, and any widget that comes back null turns it false. Creation continues
      // anyway, so every other widget is still built and a single Log.e call at the end covers all
      // failures.
      bool e = true;
      // The four trailing numbers fit an x, y, width, height reading. TitleBar spans y 0 to 35,
      // and BodyPanel below starts at y 35 with height 445, ending at 480, the height in the page
      // options.
      TitleBar = d.ax().A(StringTable.apj(), Widget.CommandCode.Two, StringTable.aPy(), StringTable.Text29(), 0f, 0f, 640f, 35f);
      if (TitleBar != null) {
        TitleBar.a(StringTable.Ss());
        TitleBar.B(1f, 1f, 1f, 0.7f);
        TitleBar.B(1f, 1f);
        TitleBar.A(HorizontalAlign.Center);
      }
      else {
        e = false;
      }
      BodyPanel = d.ax().A(StringTable.BfN(), Widget.CommandCode.One, StringTable.aPM(), StringTable.Text29(), 0f, 35f, 640f, 445f);
      if (BodyPanel != null) {
        BodyPanel.a(StringTable.Ss());
        BodyPanel.B(1f, 1f, 1f, 0.7f);
        BodyPanel.B(1f, 1f);
        BodyPanel.A(HorizontalAlign.Center);
      }
      else {
        e = false;
      }
      // InfoLabel spans x 145 to 495, centred on 320 of the 640 width (145 + 350 / 2 = 320), and y
      // 440 to 477. The bottom buttons at y 447 with height 22 end at 469, inside it.
      InfoLabel = d.ax().A(StringTable.Bfn(), Widget.CommandCode.Two, StringTable.aPI(), StringTable.Text29(), 145f, 440f, 350f, 37f);
      if (InfoLabel != null) {
        InfoLabel.a(StringTable.Ss());
        InfoLabel.B(1f, 1f, 1f, 0.7f);
        InfoLabel.B(1f, 1f);
        InfoLabel.A(HorizontalAlign.Center);
        InfoLabel.b(1f, 1f, 1f, 0.5044531f);
      }
      else {
        e = false;
      }
      // Bottom row by x: Back 152 to 207, Save 217 to 282, Search 292 to 317, Next 317 to 392,
      // Refresh 392 to 417, Close 427 to 487, all within InfoLabel's 145 to 495. Creation order
      // differs from this left-to-right order.
      BackButton = d.ax().A(StringTable.BfO(), Widget.CommandCode.One, StringTable.FF(), StringTable.BFe(), 152f, 447f, 55f, 22f);
      if (BackButton != null) {
        // aR() is called only on this desktop BackButton, before its other settings.
        BackButton.aR();
        BackButton.a(StringTable.Ss());
        BackButton.B(1f, 1f, 1f, 0.7f);
        BackButton.B(1f, 1f);
        BackButton.A(HorizontalAlign.Center);
        // C(...) is applied to BackButton, NextButton, SaveButton, CloseButton and HomeButton in
        // every layout, each with its own StringTable value; no other widget gets it.
        BackButton.C(StringTable.BFF());
        BackButton.b(1f, 1f, 1f, 0.4986456f);
      }
      else {
        e = false;
      }
      // NextButton uses CommandCode.Two and passes StringTable.Bfo() as both its first and fourth
      // string, and the same pair appears in every layout.
      NextButton = d.ax().A(StringTable.Bfo(), Widget.CommandCode.Two, StringTable.aCb(), StringTable.Bfo(), 317f, 447f, 75f, 22f);
      if (NextButton != null) {
        NextButton.a(StringTable.Ss());
        NextButton.B(1f, 1f, 1f, 0.7f);
        NextButton.B(1f, 1f);
        NextButton.A(HorizontalAlign.Center);
        NextButton.C(StringTable.BfP());
        NextButton.b(1f, 1f, 1f, 0.4986456f);
      }
      else {
        e = false;
      }
      SearchButton = d.ax().A(StringTable.Bfp(), Widget.CommandCode.One, StringTable.FF(), StringTable.WU(), 292f, 447f, 25f, 22f);
      if (SearchButton != null) {
        SearchButton.a(StringTable.Ss());
        SearchButton.B(1f, 1f, 1f, 0.7f);
        SearchButton.B(1f, 1f);
        SearchButton.A(HorizontalAlign.Center);
        SearchButton.b(1f, 1f, 1f, 0.4986456f);
      }
      else {
        e = false;
      }
      RefreshButton = d.ax().A(StringTable.BfQ(), Widget.CommandCode.One, StringTable.FF(), StringTable.Text174(), 392f, 447f, 25f, 22f);
      if (RefreshButton != null) {
        RefreshButton.a(StringTable.Ss());
        RefreshButton.B(1f, 1f, 1f, 0.7f);
        RefreshButton.B(1f, 1f);
        RefreshButton.A(HorizontalAlign.Center);
        RefreshButton.b(1f, 1f, 1f, 0.4986456f);
      }
      else {
        e = false;
      }
      SaveButton = d.ax().A(StringTable.BFG(), Widget.CommandCode.One, StringTable.FF(), StringTable.BFG(), 217f, 447f, 65f, 22f);
      if (SaveButton != null) {
        SaveButton.a(StringTable.Ss());
        SaveButton.B(1f, 1f, 1f, 0.7f);
        SaveButton.B(1f, 1f);
        SaveButton.A(HorizontalAlign.Center);
        SaveButton.C(StringTable.BFg());
        SaveButton.b(1f, 1f, 1f, 0.4986456f);
      }
      else {
        e = false;
      }
      // CloseButton is the only widget created with CommandCode.Eight, in every layout.
      CloseButton = d.ax().A(StringTable.Bfq(), Widget.CommandCode.Eight, StringTable.FF(), StringTable.Bfq(), 427f, 447f, 60f, 22f);
      if (CloseButton != null) {
        CloseButton.a(StringTable.Ss());
        CloseButton.B(1f, 1f, 1f, 0.7f);
        CloseButton.B(1f, 1f);
        CloseButton.A(HorizontalAlign.Center);
        CloseButton.C(StringTable.BfR());
        CloseButton.b(1f, 1f, 1f, 0.4986456f);
      }
      else {
        e = false;
      }
      // HomeButton sits inside the title bar: y 5 plus height 27 ends at 32, below TitleBar's 35.
      HomeButton = d.ax().A(StringTable.Gt(), Widget.CommandCode.One, StringTable.FF(), StringTable.dP(), 5f, 5f, 56f, 27f);
      if (HomeButton != null) {
        HomeButton.a(StringTable.Ss());
        HomeButton.B(1f, 1f, 1f, 0.7f);
        HomeButton.B(1f, 1f);
        HomeButton.A(HorizontalAlign.Center);
        HomeButton.C(StringTable.aRT());
      }
      else {
        e = false;
      }
      // FooterBar covers x 40 to 600 and y 395 to 431. The row below it, at y 400 with height 25,
      // ends at 425, inside the footer.
      FooterBar = d.ax().A(StringTable.Bfr(), Widget.CommandCode.Two, StringTable.aPI(), StringTable.Text29(), 40f, 395f, 560f, 36f);
      if (FooterBar != null) {
        FooterBar.a(StringTable.Ss());
        FooterBar.B(1f, 1f, 1f, 0.7f);
        FooterBar.B(1f, 1f);
        FooterBar.A(HorizontalAlign.Center);
        FooterBar.b(1f, 1f, 1f, 0.5041283f);
      }
      else {
        e = false;
      }
      // ProgressBar takes x 45 to 170 at the footer's left. From here on the footer widgets use
      // B(0.9f, 0.9f), where the larger widgets above use 1f, 1f.
      ProgressBar = d.ax().A(StringTable.BfS(), Widget.CommandCode.Two, StringTable.aPM(), StringTable.Bfs(), 45f, 405f, 125f, 15f);
      if (ProgressBar != null) {
        ProgressBar.a(StringTable.Ss());
        ProgressBar.B(1f, 1f, 1f, 0.7f);
        ProgressBar.B(0.9f, 0.9f);
        ProgressBar.A(HorizontalAlign.Center);
        ProgressBar.b(1f, 1f, 1f, 0.5044531f);
      }
      else {
        e = false;
      }
      // Footer buttons follow a 30-unit stride with width 25, leaving 5 between them: Bookmark
      // 180, First 210, Prev 240, Next 270, Last 300, Help 330. Zoom in and out sit at 370 and 435
      // with width 55, then Thumbnail, Print and Share at 505, 535 and 565, the last ending at
      // 590.
      FirstPageButton = d.ax().A(StringTable.BfT(), Widget.CommandCode.One, StringTable.FF(), StringTable.Bft(), 210f, 400f, 25f, 25f);
      if (FirstPageButton != null) {
        FirstPageButton.a(StringTable.Ss());
        FirstPageButton.B(1f, 1f, 1f, 0.7f);
        FirstPageButton.B(0.9f, 0.9f);
        FirstPageButton.A(HorizontalAlign.Center);
        FirstPageButton.b(1f, 1f, 1f, 0.5044514f);
      }
      else {
        e = false;
      }
      PrevPageButton = d.ax().A(StringTable.BfU(), Widget.CommandCode.One, StringTable.FF(), StringTable.WU(), 240f, 400f, 25f, 25f);
      if (PrevPageButton != null) {
        PrevPageButton.a(StringTable.Ss());
        PrevPageButton.B(1f, 1f, 1f, 0.7f);
        PrevPageButton.B(0.9f, 0.9f);
        PrevPageButton.A(HorizontalAlign.Center);
        PrevPageButton.b(1f, 1f, 1f, 0.5044514f);
      }
      else {
        e = false;
      }
      NextPageButton = d.ax().A(StringTable.Bfu(), Widget.CommandCode.One, StringTable.FF(), StringTable.Text174(), 270f, 400f, 25f, 25f);
      if (NextPageButton != null) {
        NextPageButton.a(StringTable.Ss());
        NextPageButton.B(1f, 1f, 1f, 0.7f);
        NextPageButton.B(0.9f, 0.9f);
        NextPageButton.A(HorizontalAlign.Center);
        NextPageButton.b(1f, 1f, 1f, 0.5044514f);
      }
      else {
        e = false;
      }
      LastPageButton = d.ax().A(StringTable.BfV(), Widget.CommandCode.One, StringTable.FF(), StringTable.Bfv(), 300f, 400f, 25f, 25f);
      if (LastPageButton != null) {
        LastPageButton.a(StringTable.Ss());
        LastPageButton.B(1f, 1f, 1f, 0.7f);
        LastPageButton.B(0.9f, 0.9f);
        LastPageButton.A(HorizontalAlign.Center);
        LastPageButton.b(1f, 1f, 1f, 0.5044514f);
      }
      else {
        e = false;
      }
      ZoomInButton = d.ax().A(StringTable.BfW(), Widget.CommandCode.One, StringTable.FF(), StringTable.Bfw(), 370f, 400f, 55f, 25f);
      if (ZoomInButton != null) {
        ZoomInButton.a(StringTable.Ss());
        ZoomInButton.B(1f, 1f, 1f, 0.7f);
        ZoomInButton.B(0.9f, 0.9f);
        ZoomInButton.A(HorizontalAlign.Center);
        ZoomInButton.b(1f, 1f, 1f, 0.5044514f);
      }
      else {
        e = false;
      }
      ZoomOutButton = d.ax().A(StringTable.BfX(), Widget.CommandCode.One, StringTable.FF(), StringTable.GetString6027(), 435f, 400f, 55f, 25f);
      if (ZoomOutButton != null) {
        ZoomOutButton.a(StringTable.Ss());
        ZoomOutButton.B(1f, 1f, 1f, 0.7f);
        ZoomOutButton.B(0.9f, 0.9f);
        ZoomOutButton.A(HorizontalAlign.Center);
        ZoomOutButton.b(1f, 1f, 1f, 0.5044514f);
      }
      else {
        e = false;
      }
      // Thumbnail, Print and Share exist only in this layout, which is why only this builder and
      // A() clear them.
      ThumbnailButton = d.ax().A(StringTable.GetString6028(), Widget.CommandCode.One, StringTable.FF(), StringTable.Text91(), 505f, 400f, 25f, 25f);
      if (ThumbnailButton != null) {
        ThumbnailButton.a(StringTable.Ss());
        ThumbnailButton.B(1f, 1f, 1f, 0.7f);
        ThumbnailButton.B(0.9f, 0.9f);
        ThumbnailButton.A(HorizontalAlign.Center);
        ThumbnailButton.b(1f, 1f, 1f, 0.5044514f);
      }
      else {
        e = false;
      }
      PrintButton = d.ax().A(StringTable.GetString6029(), Widget.CommandCode.One, StringTable.FF(), StringTable.Text38(), 535f, 400f, 25f, 25f);
      if (PrintButton != null) {
        PrintButton.a(StringTable.Ss());
        PrintButton.B(1f, 1f, 1f, 0.7f);
        PrintButton.B(0.9f, 0.9f);
        PrintButton.A(HorizontalAlign.Center);
        PrintButton.b(1f, 1f, 1f, 0.5044514f);
      }
      else {
        e = false;
      }
      ShareButton = d.ax().A(StringTable.GetString6030(), Widget.CommandCode.One, StringTable.FF(), StringTable.Sx(), 565f, 400f, 25f, 25f);
      if (ShareButton != null) {
        ShareButton.a(StringTable.Ss());
        ShareButton.B(1f, 1f, 1f, 0.7f);
        ShareButton.B(0.9f, 0.9f);
        ShareButton.A(HorizontalAlign.Center);
        ShareButton.b(1f, 1f, 1f, 0.5044514f);
      }
      else {
        e = false;
      }
      // Creation order does not follow screen order: Bookmark and Help are created last but sit at
      // 180 and 330 in the stride above.
      BookmarkButton = d.ax().A(StringTable.GetString6031(), Widget.CommandCode.One, StringTable.FF(), StringTable.GetString6032(), 180f, 400f, 25f, 25f);
      if (BookmarkButton != null) {
        BookmarkButton.a(StringTable.Ss());
        BookmarkButton.B(1f, 1f, 1f, 0.7f);
        BookmarkButton.B(0.9f, 0.9f);
        BookmarkButton.A(HorizontalAlign.Center);
        BookmarkButton.b(1f, 1f, 1f, 0.5044531f);
      }
      else {
        e = false;
      }
      HelpButton = d.ax().A(StringTable.GetString6033(), Widget.CommandCode.One, StringTable.FF(), StringTable.GetString6034(), 330f, 400f, 25f, 25f);
      if (HelpButton != null) {
        HelpButton.a(StringTable.Ss());
        HelpButton.B(1f, 1f, 1f, 0.7f);
        HelpButton.B(0.9f, 0.9f);
        HelpButton.A(HorizontalAlign.Center);
        HelpButton.b(1f, 1f, 1f, 0.5044531f);
      }
      else {
        e = false;
      }
      // Returns false if any of the 23 creations failed; the widgets that did succeed stay in
      // their fields.
      if (!e) {
        Log.e(StringTable.aRW());
        return false;
      }
      return true;
    }
    /// <summary>
    /// Phone portrait root panel: same sequence and options as the desktop builder, with
    /// Layout.PhonePortrait and Center alignment for the root.
    /// </summary>
    public Panel BuildPhonePortraitPanel(Workspace d) {
      LayoutRoot = null;
      Panel.PageOptions e = new Panel.PageOptions(){BIX = Panel.PageKind.Standard, BIx = 0f, BIY = 0f, BIy = 640f, BIZ = 480f, BIz = Panel.PageMode.Normal, BiA = false, Bia = false, BiB = false, BiC = StringTable.aCb(), BiF = null, BiG = null, Bic = StringTable.aCb(), BiD = StringTable.aBQ(), Bib = null, Bie = null, Bif = null, Big = null, BiH = null, Bih = null};
      d.SetLayout(Layout.PhonePortrait);
      LayoutRoot = d.AddPanel(StringTable.aRt(), ref e);
      if (LayoutRoot == null) {
        Log.e(StringTable.aRU());
        return null;
      }
      LayoutRoot.A(-5.965414E+29f, -5.965414E+29f, -5.965414E+29f, -5.965414E+29f);
      LayoutRoot.A(-5.965414E+29f, -5.965414E+29f);
      LayoutRoot.A(HorizontalAlign.Center);
      LayoutRoot.B(0f, 0f);
      // As in the desktop builder, a false controls result only goes to Log.e and the panel is
      // still returned.
      if (!BuildPhonePortraitControls(LayoutRoot)) {
        Log.e(StringTable.aRu());
      }
      LayoutRoot.A(this);
      return LayoutRoot;
    }
    /// <summary>
    /// Creates 21 widgets for phone portrait, including HeaderBar, which no other layout builds.
    /// ThumbnailButton, PrintButton and ShareButton are neither cleared nor created, so they keep
    /// any desktop widgets from an earlier build.
    /// </summary>
    public bool BuildPhonePortraitControls(Panel d) {
      HeaderBar = null;
      TitleBar = null;
      HomeButton = null;
      BodyPanel = null;
      InfoLabel = null;
      BackButton = null;
      NextButton = null;
      SearchButton = null;
      RefreshButton = null;
      SaveButton = null;
      CloseButton = null;
      FooterBar = null;
      ProgressBar = null;
      FirstPageButton = null;
      PrevPageButton = null;
      NextPageButton = null;
      LastPageButton = null;
      ZoomInButton = null;
      ZoomOutButton = null;
      BookmarkButton = null;
      HelpButton = null;
      if (d == null) {
        Log.e(StringTable.GR());
        return false;
      }
      bool e = true;
      // HeaderBar spans the full width at y 0 to 45. TitleBar is laid over x 105 to 535, and
      // HomeButton over x 10 to 100 in the space left of it.
      HeaderBar = d.ax().A(StringTable.GetString6035(), Widget.CommandCode.One, StringTable.aPy(), StringTable.Text29(), 0f, 0f, 640f, 45f);
      if (HeaderBar != null) {
        // In this layout E(true) goes to HeaderBar, TitleBar and every button except HomeButton.
        // The body, labels, footer and progress bar never get it.
        HeaderBar.E(true);
        HeaderBar.a(StringTable.Ss());
        HeaderBar.B(1f, 1f, 1f, 0.7f);
        HeaderBar.B(1f, 1f);
        HeaderBar.A(HorizontalAlign.Center);
      }
      else {
        e = false;
      }
      TitleBar = d.ax().A(StringTable.apj(), Widget.CommandCode.Two, StringTable.aCb(), StringTable.TI(), 105f, 0f, 430f, 45f);
      if (TitleBar != null) {
        TitleBar.E(true);
        TitleBar.a(StringTable.Ss());
        TitleBar.B(1f, 1f, 1f, 0.7f);
        TitleBar.B(1f, 1f);
        TitleBar.A(HorizontalAlign.Center);
      }
      else {
        e = false;
      }
      HomeButton = d.ax().A(StringTable.Gt(), Widget.CommandCode.One, StringTable.FF(), StringTable.dP(), 10f, 6f, 90f, 35f);
      if (HomeButton != null) {
        HomeButton.a(StringTable.Ss());
        HomeButton.B(1f, 1f, 1f, 0.7f);
        // Buttons in this layout use B(0.75f, 0.9f), where desktop uses 1f or 0.9f pairs.
        HomeButton.B(0.75f, 0.9f);
        HomeButton.A(HorizontalAlign.Center);
        HomeButton.C(StringTable.aRT());
      }
      else {
        e = false;
      }
      BodyPanel = d.ax().A(StringTable.BfN(), Widget.CommandCode.One, StringTable.aPM(), StringTable.Text29(), 0f, 45f, 640f, 435f);
      if (BodyPanel != null) {
        BodyPanel.a(StringTable.Ss());
        BodyPanel.B(1f, 1f, 1f, 0.7f);
        BodyPanel.B(1f, 1f);
        BodyPanel.A(HorizontalAlign.Center);
      }
      else {
        e = false;
      }
      // InfoLabel covers x 5 to 635 and y 419 to 476, around the bottom button row at y 425, whose
      // height of 45 ends at 470.
      InfoLabel = d.ax().A(StringTable.Bfn(), Widget.CommandCode.Two, StringTable.aPM(), StringTable.Text29(), 5f, 419f, 630f, 57f);
      if (InfoLabel != null) {
        InfoLabel.a(StringTable.Ss());
        InfoLabel.B(1f, 1f, 1f, 0.7f);
        InfoLabel.B(1f, 1f);
        InfoLabel.A(HorizontalAlign.Center);
      }
      else {
        e = false;
      }
      BackButton = d.ax().A(StringTable.BfO(), Widget.CommandCode.One, StringTable.FF(), StringTable.BFe(), 15f, 425f, 105f, 45f);
      if (BackButton != null) {
        BackButton.E(true);
        BackButton.a(StringTable.Ss());
        BackButton.B(1f, 1f, 1f, 0.7f);
        BackButton.B(0.75f, 0.9f);
        BackButton.A(HorizontalAlign.Center);
        BackButton.C(StringTable.BFF());
      }
      else {
        e = false;
      }
      NextButton = d.ax().A(StringTable.Bfo(), Widget.CommandCode.Two, StringTable.aCb(), StringTable.Bfo(), 354f, 425f, 85f, 45f);
      if (NextButton != null) {
        NextButton.E(true);
        NextButton.a(StringTable.Ss());
        NextButton.B(1f, 1f, 1f, 0.7f);
        NextButton.B(0.75f, 0.9f);
        NextButton.A(HorizontalAlign.Center);
        NextButton.C(StringTable.BfP());
      }
      else {
        e = false;
      }
      SearchButton = d.ax().A(StringTable.Bfp(), Widget.CommandCode.One, StringTable.FF(), StringTable.WU(), 285f, 425f, 75f, 45f);
      if (SearchButton != null) {
        SearchButton.E(true);
        SearchButton.a(StringTable.Ss());
        SearchButton.B(1f, 1f, 1f, 0.7f);
        SearchButton.B(0.75f, 0.9f);
        SearchButton.A(HorizontalAlign.Center);
      }
      else {
        e = false;
      }
      RefreshButton = d.ax().A(StringTable.BfQ(), Widget.CommandCode.One, StringTable.FF(), StringTable.Text174(), 435f, 425f, 75f, 45f);
      if (RefreshButton != null) {
        RefreshButton.E(true);
        RefreshButton.a(StringTable.Ss());
        RefreshButton.B(1f, 1f, 1f, 0.7f);
        RefreshButton.B(0.75f, 0.9f);
        RefreshButton.A(HorizontalAlign.Center);
      }
      else {
        e = false;
      }
      SaveButton = d.ax().A(StringTable.BFG(), Widget.CommandCode.One, StringTable.FF(), StringTable.BFG(), 140f, 425f, 125f, 45f);
      if (SaveButton != null) {
        SaveButton.E(true);
        SaveButton.a(StringTable.Ss());
        SaveButton.B(1f, 1f, 1f, 0.7f);
        SaveButton.B(0.75f, 0.9f);
        SaveButton.A(HorizontalAlign.Center);
        SaveButton.C(StringTable.BFg());
      }
      else {
        e = false;
      }
      // Close ends at 529 + 100 = 629, inside InfoLabel's right edge of 635.
      CloseButton = d.ax().A(StringTable.Bfq(), Widget.CommandCode.Eight, StringTable.FF(), StringTable.Bfq(), 529f, 425f, 100f, 45f);
      if (CloseButton != null) {
        CloseButton.E(true);
        CloseButton.a(StringTable.Ss());
        CloseButton.B(1f, 1f, 1f, 0.7f);
        CloseButton.B(0.75f, 0.9f);
        // CloseButton is aligned Left in this and the other three non-desktop layouts, while its
        // desktop version and all other widgets use Center.
        CloseButton.A(HorizontalAlign.Left);
        CloseButton.C(StringTable.BfR());
      }
      else {
        e = false;
      }
      // FooterBar covers y 350 to 405. ProgressBar is placed at y 330 to 345, above it, spanning x
      // 10 to 630.
      FooterBar = d.ax().A(StringTable.Bfr(), Widget.CommandCode.Two, StringTable.aPI(), StringTable.Text29(), 0f, 350f, 640f, 55f);
      if (FooterBar != null) {
        FooterBar.a(StringTable.Ss());
        FooterBar.B(1f, 1f, 1f, 0.7f);
        FooterBar.B(1f, 1f);
        FooterBar.A(HorizontalAlign.Center);
      }
      else {
        e = false;
      }
      ProgressBar = d.ax().A(StringTable.BfS(), Widget.CommandCode.Two, StringTable.aPM(), StringTable.Bfs(), 10f, 330f, 620f, 15f);
      if (ProgressBar != null) {
        ProgressBar.a(StringTable.Ss());
        ProgressBar.B(1f, 1f, 1f, 0.7f);
        ProgressBar.B(0.75f, 0.9f);
        ProgressBar.A(HorizontalAlign.Center);
      }
      else {
        e = false;
      }
      // Footer buttons use a 70-unit stride with width 65: Bookmark 15, First 85, Prev 155, Next
      // 225, Last 295, Help 365. Zoom in follows at 460 (80 wide) and Zoom out at 550 (75 wide),
      // ending at 625.
      FirstPageButton = d.ax().A(StringTable.BfT(), Widget.CommandCode.One, StringTable.FF(), StringTable.Bft(), 85f, 355f, 65f, 45f);
      if (FirstPageButton != null) {
        FirstPageButton.E(true);
        FirstPageButton.a(StringTable.Ss());
        FirstPageButton.B(1f, 1f, 1f, 0.7f);
        FirstPageButton.B(0.75f, 0.9f);
        FirstPageButton.A(HorizontalAlign.Center);
      }
      else {
        e = false;
      }
      PrevPageButton = d.ax().A(StringTable.BfU(), Widget.CommandCode.One, StringTable.FF(), StringTable.WU(), 155f, 355f, 65f, 45f);
      if (PrevPageButton != null) {
        PrevPageButton.E(true);
        PrevPageButton.a(StringTable.Ss());
        PrevPageButton.B(1f, 1f, 1f, 0.7f);
        PrevPageButton.B(0.75f, 0.9f);
        PrevPageButton.A(HorizontalAlign.Center);
      }
      else {
        e = false;
      }
      NextPageButton = d.ax().A(StringTable.Bfu(), Widget.CommandCode.One, StringTable.FF(), StringTable.Text174(), 225f, 355f, 65f, 45f);
      if (NextPageButton != null) {
        NextPageButton.E(true);
        NextPageButton.a(StringTable.Ss());
        NextPageButton.B(1f, 1f, 1f, 0.7f);
        NextPageButton.B(0.75f, 0.9f);
        NextPageButton.A(HorizontalAlign.Center);
      }
      else {
        e = false;
      }
      LastPageButton = d.ax().A(StringTable.BfV(), Widget.CommandCode.One, StringTable.FF(), StringTable.Bfv(), 295f, 355f, 65f, 45f);
      if (LastPageButton != null) {
        LastPageButton.E(true);
        LastPageButton.a(StringTable.Ss());
        LastPageButton.B(1f, 1f, 1f, 0.7f);
        LastPageButton.B(0.75f, 0.9f);
        LastPageButton.A(HorizontalAlign.Center);
      }
      else {
        e = false;
      }
      // The zoom buttons here take GetString6036() and GetString6037() as their fourth string,
      // where the desktop builder uses Bfw() and GetString6027(). The phone landscape and tablet
      // builders use the same pair as here.
      ZoomInButton = d.ax().A(StringTable.BfW(), Widget.CommandCode.One, StringTable.FF(), StringTable.GetString6036(), 460f, 355f, 80f, 45f);
      if (ZoomInButton != null) {
        ZoomInButton.E(true);
        ZoomInButton.a(StringTable.Ss());
        ZoomInButton.B(1f, 1f, 1f, 0.7f);
        ZoomInButton.B(0.75f, 0.9f);
        ZoomInButton.A(HorizontalAlign.Center);
      }
      else {
        e = false;
      }
      ZoomOutButton = d.ax().A(StringTable.BfX(), Widget.CommandCode.One, StringTable.FF(), StringTable.GetString6037(), 550f, 355f, 75f, 45f);
      if (ZoomOutButton != null) {
        ZoomOutButton.E(true);
        ZoomOutButton.a(StringTable.Ss());
        ZoomOutButton.B(1f, 1f, 1f, 0.7f);
        ZoomOutButton.B(0.75f, 0.9f);
        ZoomOutButton.A(HorizontalAlign.Center);
      }
      else {
        e = false;
      }
      BookmarkButton = d.ax().A(StringTable.GetString6031(), Widget.CommandCode.One, StringTable.FF(), StringTable.GetString6032(), 15f, 355f, 65f, 45f);
      if (BookmarkButton != null) {
        BookmarkButton.E(true);
        BookmarkButton.a(StringTable.Ss());
        BookmarkButton.B(1f, 1f, 1f, 0.7f);
        BookmarkButton.B(0.75f, 0.9f);
        BookmarkButton.A(HorizontalAlign.Center);
      }
      else {
        e = false;
      }
      HelpButton = d.ax().A(StringTable.GetString6033(), Widget.CommandCode.One, StringTable.FF(), StringTable.GetString6034(), 365f, 355f, 65f, 45f);
      if (HelpButton != null) {
        HelpButton.E(true);
        HelpButton.a(StringTable.Ss());
        HelpButton.B(1f, 1f, 1f, 0.7f);
        HelpButton.B(0.75f, 0.9f);
        HelpButton.A(HorizontalAlign.Center);
      }
      else {
        e = false;
      }
      // Returns false if any widget came back null; every widget that was created is kept.
      if (!e) {
        Log.e(StringTable.aRW());
        return false;
      }
      return true;
    }
    /// <summary>
    /// Phone landscape root panel: same sequence and options, with Layout.PhoneLandscape and Center
    /// alignment.
    /// </summary>
    public Panel BuildPhoneLandscapePanel(Workspace d) {
      LayoutRoot = null;
      Panel.PageOptions e = new Panel.PageOptions(){BIX = Panel.PageKind.Standard, BIx = 0f, BIY = 0f, BIy = 640f, BIZ = 480f, BIz = Panel.PageMode.Normal, BiA = false, Bia = false, BiB = false, BiC = StringTable.aCb(), BiF = null, BiG = null, Bic = StringTable.aCb(), BiD = StringTable.aBQ(), Bib = null, Bie = null, Bif = null, Big = null, BiH = null, Bih = null};
      d.SetLayout(Layout.PhoneLandscape);
      LayoutRoot = d.AddPanel(StringTable.aRt(), ref e);
      if (LayoutRoot == null) {
        Log.e(StringTable.aRU());
        return null;
      }
      LayoutRoot.A(7.5747E-26f, 3.245839E+13f, 3.907032E+14f, 1.780554E+18f);
      LayoutRoot.A(7.592344E+32f, -9.408412E+14f);
      LayoutRoot.A(HorizontalAlign.Center);
      LayoutRoot.B(0f, 0f);
      if (!BuildPhoneLandscapeControls(LayoutRoot)) {
        Log.e(StringTable.aRu());
      }
      LayoutRoot.A(this);
      return LayoutRoot;
    }
    /// <summary>
    /// Creates 20 widgets. HeaderBar, ThumbnailButton, PrintButton and ShareButton are neither
    /// cleared nor built, so they keep values from earlier builds.
    /// </summary>
    public bool BuildPhoneLandscapeControls(Panel d) {
      TitleBar = null;
      BodyPanel = null;
      HomeButton = null;
      InfoLabel = null;
      BackButton = null;
      NextButton = null;
      SearchButton = null;
      RefreshButton = null;
      SaveButton = null;
      CloseButton = null;
      FooterBar = null;
      ProgressBar = null;
      BookmarkButton = null;
      FirstPageButton = null;
      PrevPageButton = null;
      NextPageButton = null;
      LastPageButton = null;
      HelpButton = null;
      ZoomInButton = null;
      ZoomOutButton = null;
      if (d == null) {
        Log.e(StringTable.GR());
        return false;
      }
      bool e = true;
      // TitleBar is 50 high here, and BodyPanel starts at 50 with height 430, again ending at 480.
      // TitleBar is the only widget in this layout that gets E(true).
      TitleBar = d.ax().A(StringTable.apj(), Widget.CommandCode.Two, StringTable.aPy(), StringTable.TI(), 0f, 0f, 640f, 50f);
      if (TitleBar != null) {
        TitleBar.E(true);
        TitleBar.a(StringTable.Ss());
        TitleBar.B(1f, 1f, 1f, 0.7f);
        TitleBar.B(1f, 1f);
        TitleBar.A(HorizontalAlign.Center);
      }
      else {
        e = false;
      }
      BodyPanel = d.ax().A(StringTable.BfN(), Widget.CommandCode.One, StringTable.aPM(), StringTable.Text29(), 0f, 50f, 640f, 430f);
      if (BodyPanel != null) {
        BodyPanel.a(StringTable.Ss());
        BodyPanel.B(1f, 1f, 1f, 0.7f);
        BodyPanel.B(1f, 1f);
        BodyPanel.A(HorizontalAlign.Center);
      }
      else {
        e = false;
      }
      // HomeButton spans x 5 to 75 and y 6 to 46, inside the 50-high title bar.
      HomeButton = d.ax().A(StringTable.Gt(), Widget.CommandCode.One, StringTable.FF(), StringTable.dP(), 5f, 6f, 70f, 40f);
      if (HomeButton != null) {
        HomeButton.a(StringTable.Ss());
        HomeButton.B(1f, 1f, 1f, 0.7f);
        HomeButton.B(0.9f, 0.9f);
        HomeButton.A(HorizontalAlign.Center);
        HomeButton.C(StringTable.aRT());
      }
      else {
        e = false;
      }
      InfoLabel = d.ax().A(StringTable.Bfn(), Widget.CommandCode.Two, StringTable.aPM(), StringTable.Text29(), 75f, 418f, 485f, 59f);
      if (InfoLabel != null) {
        InfoLabel.a(StringTable.Ss());
        InfoLabel.B(1f, 1f, 1f, 0.7f);
        InfoLabel.B(1f, 1f);
        InfoLabel.A(HorizontalAlign.Center);
      }
      else {
        e = false;
      }
      // Bottom row: Back 85 to 155, Save 175 to 260, Search 280 to 335, Next 340 to 400, Refresh
      // 405 to 460, Close 480 to 555, all within InfoLabel's x 75 to 560.
      BackButton = d.ax().A(StringTable.BfO(), Widget.CommandCode.One, StringTable.FF(), StringTable.BFe(), 85f, 425f, 70f, 45f);
      if (BackButton != null) {
        BackButton.a(StringTable.Ss());
        BackButton.B(1f, 1f, 1f, 0.7f);
        BackButton.B(0.9f, 0.9f);
        BackButton.A(HorizontalAlign.Center);
        BackButton.C(StringTable.BFF());
      }
      else {
        e = false;
      }
      NextButton = d.ax().A(StringTable.Bfo(), Widget.CommandCode.Two, StringTable.aCb(), StringTable.Bfo(), 340f, 425f, 60f, 45f);
      if (NextButton != null) {
        // In this layout d(true) goes to NextButton, ZoomInButton and ZoomOutButton only.
        NextButton.d(true);
        NextButton.a(StringTable.Ss());
        NextButton.B(1f, 1f, 1f, 0.7f);
        NextButton.B(0.9f, 0.9f);
        NextButton.A(HorizontalAlign.Center);
        NextButton.C(StringTable.BfP());
      }
      else {
        e = false;
      }
      SearchButton = d.ax().A(StringTable.Bfp(), Widget.CommandCode.One, StringTable.FF(), StringTable.WU(), 280f, 425f, 55f, 45f);
      if (SearchButton != null) {
        SearchButton.a(StringTable.Ss());
        SearchButton.B(1f, 1f, 1f, 0.7f);
        SearchButton.B(0.9f, 0.9f);
        SearchButton.A(HorizontalAlign.Center);
      }
      else {
        e = false;
      }
      RefreshButton = d.ax().A(StringTable.BfQ(), Widget.CommandCode.One, StringTable.FF(), StringTable.Text174(), 405f, 425f, 55f, 45f);
      if (RefreshButton != null) {
        RefreshButton.a(StringTable.Ss());
        RefreshButton.B(1f, 1f, 1f, 0.7f);
        RefreshButton.B(0.9f, 0.9f);
        RefreshButton.A(HorizontalAlign.Center);
      }
      else {
        e = false;
      }
      SaveButton = d.ax().A(StringTable.BFG(), Widget.CommandCode.One, StringTable.FF(), StringTable.BFG(), 175f, 425f, 85f, 45f);
      if (SaveButton != null) {
        SaveButton.a(StringTable.Ss());
        SaveButton.B(1f, 1f, 1f, 0.7f);
        SaveButton.B(0.9f, 0.9f);
        SaveButton.A(HorizontalAlign.Center);
        SaveButton.C(StringTable.BFg());
      }
      else {
        e = false;
      }
      CloseButton = d.ax().A(StringTable.Bfq(), Widget.CommandCode.Eight, StringTable.FF(), StringTable.Bfq(), 480f, 425f, 75f, 45f);
      if (CloseButton != null) {
        CloseButton.a(StringTable.Ss());
        CloseButton.B(1f, 1f, 1f, 0.7f);
        CloseButton.B(0.9f, 0.9f);
        CloseButton.A(HorizontalAlign.Left);
        CloseButton.C(StringTable.BfR());
      }
      else {
        e = false;
      }
      FooterBar = d.ax().A(StringTable.Bfr(), Widget.CommandCode.Two, StringTable.aPI(), StringTable.Text29(), 5f, 360f, 630f, 45f);
      if (FooterBar != null) {
        FooterBar.a(StringTable.Ss());
        FooterBar.B(1f, 1f, 1f, 0.7f);
        FooterBar.B(1f, 1f);
        FooterBar.A(HorizontalAlign.Center);
      }
      else {
        e = false;
      }
      // Footer row: ProgressBar 15 to 180, then 45-wide buttons on a 50 stride from 190 to 440
      // (Bookmark, First, Prev, Next, Last, Help). The 60-wide zoom buttons follow at 500 and 570,
      // the last ending at 630, inside FooterBar's 5 to 635.
      ProgressBar = d.ax().A(StringTable.BfS(), Widget.CommandCode.Two, StringTable.aPM(), StringTable.Bfs(), 15f, 370f, 165f, 25f);
      if (ProgressBar != null) {
        ProgressBar.a(StringTable.Ss());
        ProgressBar.B(1f, 1f, 1f, 0.7f);
        ProgressBar.B(0.75f, 0.9f);
        ProgressBar.A(HorizontalAlign.Center);
      }
      else {
        e = false;
      }
      BookmarkButton = d.ax().A(StringTable.GetString6031(), Widget.CommandCode.One, StringTable.FF(), StringTable.Bft(), 190f, 365f, 45f, 35f);
      if (BookmarkButton != null) {
        BookmarkButton.a(StringTable.Ss());
        BookmarkButton.B(1f, 1f, 1f, 0.7f);
        BookmarkButton.B(0.75f, 0.9f);
        BookmarkButton.A(HorizontalAlign.Center);
      }
      else {
        e = false;
      }
      FirstPageButton = d.ax().A(StringTable.BfT(), Widget.CommandCode.One, StringTable.FF(), StringTable.Bft(), 240f, 365f, 45f, 35f);
      if (FirstPageButton != null) {
        FirstPageButton.a(StringTable.Ss());
        FirstPageButton.B(1f, 1f, 1f, 0.7f);
        FirstPageButton.B(0.75f, 0.9f);
        FirstPageButton.A(HorizontalAlign.Center);
      }
      else {
        e = false;
      }
      PrevPageButton = d.ax().A(StringTable.BfU(), Widget.CommandCode.One, StringTable.FF(), StringTable.WU(), 290f, 365f, 45f, 35f);
      if (PrevPageButton != null) {
        PrevPageButton.a(StringTable.Ss());
        PrevPageButton.B(1f, 1f, 1f, 0.7f);
        PrevPageButton.B(0.75f, 0.9f);
        PrevPageButton.A(HorizontalAlign.Center);
      }
      else {
        e = false;
      }
      NextPageButton = d.ax().A(StringTable.Bfu(), Widget.CommandCode.One, StringTable.FF(), StringTable.Text174(), 340f, 365f, 45f, 35f);
      if (NextPageButton != null) {
        NextPageButton.a(StringTable.Ss());
        NextPageButton.B(1f, 1f, 1f, 0.7f);
        NextPageButton.B(0.75f, 0.9f);
        NextPageButton.A(HorizontalAlign.Center);
      }
      else {
        e = false;
      }
      LastPageButton = d.ax().A(StringTable.BfV(), Widget.CommandCode.One, StringTable.FF(), StringTable.Bfv(), 390f, 365f, 45f, 35f);
      if (LastPageButton != null) {
        LastPageButton.a(StringTable.Ss());
        LastPageButton.B(1f, 1f, 1f, 0.7f);
        LastPageButton.B(0.75f, 0.9f);
        LastPageButton.A(HorizontalAlign.Center);
      }
      else {
        e = false;
      }
      HelpButton = d.ax().A(StringTable.GetString6033(), Widget.CommandCode.One, StringTable.FF(), StringTable.GetString6034(), 440f, 365f, 45f, 35f);
      if (HelpButton != null) {
        HelpButton.a(StringTable.Ss());
        HelpButton.B(1f, 1f, 1f, 0.7f);
        HelpButton.B(0.75f, 0.9f);
        HelpButton.A(HorizontalAlign.Center);
      }
      else {
        e = false;
      }
      ZoomInButton = d.ax().A(StringTable.BfW(), Widget.CommandCode.One, StringTable.FF(), StringTable.GetString6036(), 500f, 365f, 60f, 35f);
      if (ZoomInButton != null) {
        ZoomInButton.d(true);
        ZoomInButton.a(StringTable.Ss());
        ZoomInButton.B(1f, 1f, 1f, 0.7f);
        ZoomInButton.B(0.75f, 0.9f);
        ZoomInButton.A(HorizontalAlign.Center);
      }
      else {
        e = false;
      }
      ZoomOutButton = d.ax().A(StringTable.BfX(), Widget.CommandCode.One, StringTable.FF(), StringTable.GetString6037(), 570f, 365f, 60f, 35f);
      if (ZoomOutButton != null) {
        ZoomOutButton.d(true);
        ZoomOutButton.a(StringTable.Ss());
        ZoomOutButton.B(1f, 1f, 1f, 0.7f);
        ZoomOutButton.B(0.75f, 0.9f);
        ZoomOutButton.A(HorizontalAlign.Center);
      }
      else {
        e = false;
      }
      // Same single failure report and false result as the other control builders.
      if (!e) {
        Log.e(StringTable.aRW());
        return false;
      }
      return true;
    }
    /// <summary>
    /// Tablet portrait root panel: same sequence and options, with Layout.TabletPortrait and Left
    /// alignment, as on desktop.
    /// </summary>
    public Panel BuildTabletPortraitPanel(Workspace d) {
      LayoutRoot = null;
      Panel.PageOptions e = new Panel.PageOptions(){BIX = Panel.PageKind.Standard, BIx = 0f, BIY = 0f, BIy = 640f, BIZ = 480f, BIz = Panel.PageMode.Normal, BiA = false, Bia = false, BiB = false, BiC = StringTable.aCb(), BiF = null, BiG = null, Bic = StringTable.aCb(), BiD = StringTable.aBQ(), Bib = null, Bie = null, Bif = null, Big = null, BiH = null, Bih = null};
      d.SetLayout(Layout.TabletPortrait);
      LayoutRoot = d.AddPanel(StringTable.aRt(), ref e);
      if (LayoutRoot == null) {
        Log.e(StringTable.aRU());
        return null;
      }
      LayoutRoot.A(-0.004222604f, -8.243001E+26f, -5.001349E-09f, -5580.292f);
      LayoutRoot.A(7.5747E-26f, 3.245839E+13f);
      LayoutRoot.A(HorizontalAlign.Left);
      LayoutRoot.B(0f, 0f);
      if (!BuildTabletPortraitControls(LayoutRoot)) {
        Log.e(StringTable.aRu());
      }
      LayoutRoot.A(this);
      return LayoutRoot;
    }
    /// <summary>
    /// Same 20 widgets and the same untouched fields as the phone landscape builder, with shorter
    /// rows: the title bar and the bottom row are both 30 high.
    /// </summary>
    public bool BuildTabletPortraitControls(Panel d) {
      TitleBar = null;
      BodyPanel = null;
      HomeButton = null;
      InfoLabel = null;
      BackButton = null;
      NextButton = null;
      SearchButton = null;
      RefreshButton = null;
      SaveButton = null;
      CloseButton = null;
      FooterBar = null;
      ProgressBar = null;
      BookmarkButton = null;
      FirstPageButton = null;
      PrevPageButton = null;
      NextPageButton = null;
      LastPageButton = null;
      HelpButton = null;
      ZoomInButton = null;
      ZoomOutButton = null;
      if (d == null) {
        Log.e(StringTable.GR());
        return false;
      }
      bool e = true;
      // TitleBar spans 0 to 30 and BodyPanel 30 to 480. HomeButton at y 6 with height 20 ends at
      // 26, inside the bar.
      TitleBar = d.ax().A(StringTable.apj(), Widget.CommandCode.Two, StringTable.aPy(), StringTable.TI(), 0f, 0f, 640f, 30f);
      if (TitleBar != null) {
        TitleBar.E(true);
        TitleBar.a(StringTable.Ss());
        TitleBar.B(1f, 1f, 1f, 0.7f);
        TitleBar.B(1f, 1f);
        TitleBar.A(HorizontalAlign.Center);
      }
      else {
        e = false;
      }
      BodyPanel = d.ax().A(StringTable.BfN(), Widget.CommandCode.One, StringTable.aPM(), StringTable.Text29(), 0f, 30f, 640f, 450f);
      if (BodyPanel != null) {
        BodyPanel.a(StringTable.Ss());
        BodyPanel.B(1f, 1f, 1f, 0.7f);
        BodyPanel.B(1f, 1f);
        BodyPanel.A(HorizontalAlign.Center);
      }
      else {
        e = false;
      }
      HomeButton = d.ax().A(StringTable.Gt(), Widget.CommandCode.One, StringTable.FF(), StringTable.dP(), 8f, 6f, 70f, 20f);
      if (HomeButton != null) {
        HomeButton.a(StringTable.Ss());
        HomeButton.B(1f, 1f, 1f, 0.7f);
        HomeButton.B(0.9f, 0.9f);
        HomeButton.A(HorizontalAlign.Center);
        HomeButton.C(StringTable.aRT());
      }
      else {
        e = false;
      }
      // InfoLabel starts at 92.5 with width 455, so its centre is 92.5 + 227.5 = 320, the middle
      // of the 640 width. The bottom row at y 430 with height 30 ends at 460, inside its 423 to
      // 466.
      InfoLabel = d.ax().A(StringTable.Bfn(), Widget.CommandCode.Two, StringTable.aPM(), StringTable.Text29(), 92.5f, 423f, 455f, 43f);
      if (InfoLabel != null) {
        InfoLabel.a(StringTable.Ss());
        InfoLabel.B(1f, 1f, 1f, 0.7f);
        InfoLabel.B(1f, 1f);
        InfoLabel.A(HorizontalAlign.Center);
      }
      else {
        e = false;
      }
      // Bottom row: Back 100 to 170, Save 190 to 275, Search 295 to 335, Next 340 to 400, Refresh
      // 405 to 445, Close 465 to 540.
      BackButton = d.ax().A(StringTable.BfO(), Widget.CommandCode.One, StringTable.FF(), StringTable.BFe(), 100f, 430f, 70f, 30f);
      if (BackButton != null) {
        BackButton.E(true);
        BackButton.a(StringTable.Ss());
        BackButton.B(1f, 1f, 1f, 0.7f);
        BackButton.B(0.9f, 0.9f);
        BackButton.A(HorizontalAlign.Center);
        BackButton.C(StringTable.BFF());
      }
      else {
        e = false;
      }
      NextButton = d.ax().A(StringTable.Bfo(), Widget.CommandCode.Two, StringTable.aCb(), StringTable.Bfo(), 340f, 430f, 60f, 30f);
      if (NextButton != null) {
        // NextButton gets both d(true) and E(true) here, and the zoom buttons get only d(true).
        // E(true) goes to TitleBar and the six bottom-row buttons.
        NextButton.d(true);
        NextButton.E(true);
        NextButton.a(StringTable.Ss());
        NextButton.B(1f, 1f, 1f, 0.7f);
        NextButton.B(0.9f, 0.9f);
        NextButton.A(HorizontalAlign.Center);
        NextButton.C(StringTable.BfP());
      }
      else {
        e = false;
      }
      SearchButton = d.ax().A(StringTable.Bfp(), Widget.CommandCode.One, StringTable.FF(), StringTable.WU(), 295f, 430f, 40f, 30f);
      if (SearchButton != null) {
        SearchButton.E(true);
        SearchButton.a(StringTable.Ss());
        SearchButton.B(1f, 1f, 1f, 0.7f);
        SearchButton.B(0.9f, 0.9f);
        SearchButton.A(HorizontalAlign.Center);
      }
      else {
        e = false;
      }
      RefreshButton = d.ax().A(StringTable.BfQ(), Widget.CommandCode.One, StringTable.FF(), StringTable.Text174(), 405f, 430f, 40f, 30f);
      if (RefreshButton != null) {
        RefreshButton.E(true);
        RefreshButton.a(StringTable.Ss());
        RefreshButton.B(1f, 1f, 1f, 0.7f);
        RefreshButton.B(0.9f, 0.9f);
        RefreshButton.A(HorizontalAlign.Center);
      }
      else {
        e = false;
      }
      SaveButton = d.ax().A(StringTable.BFG(), Widget.CommandCode.One, StringTable.FF(), StringTable.BFG(), 190f, 430f, 85f, 30f);
      if (SaveButton != null) {
        SaveButton.E(true);
        SaveButton.a(StringTable.Ss());
        SaveButton.B(1f, 1f, 1f, 0.7f);
        SaveButton.B(0.9f, 0.9f);
        SaveButton.A(HorizontalAlign.Center);
        SaveButton.C(StringTable.BFg());
      }
      else {
        e = false;
      }
      CloseButton = d.ax().A(StringTable.Bfq(), Widget.CommandCode.Eight, StringTable.FF(), StringTable.Bfq(), 465f, 430f, 75f, 30f);
      if (CloseButton != null) {
        CloseButton.E(true);
        CloseButton.a(StringTable.Ss());
        CloseButton.B(1f, 1f, 1f, 0.7f);
        CloseButton.B(0.9f, 0.9f);
        CloseButton.A(HorizontalAlign.Left);
        CloseButton.C(StringTable.BfR());
      }
      else {
        e = false;
      }
      FooterBar = d.ax().A(StringTable.Bfr(), Widget.CommandCode.Two, StringTable.aPI(), StringTable.Text29(), 5f, 360f, 630f, 40f);
      if (FooterBar != null) {
        FooterBar.a(StringTable.Ss());
        FooterBar.B(1f, 1f, 1f, 0.7f);
        FooterBar.B(1f, 1f);
        FooterBar.A(HorizontalAlign.Center);
      }
      else {
        e = false;
      }
      // Footer row items are 30.3 high, so from y 365 they end at 395.3, inside FooterBar's 360 to
      // 400. The x positions repeat the phone landscape stride, except that Zoom out sits at 565
      // rather than 570.
      ProgressBar = d.ax().A(StringTable.BfS(), Widget.CommandCode.Two, StringTable.aPM(), StringTable.Bfs(), 15f, 365f, 165f, 30.3f);
      if (ProgressBar != null) {
        ProgressBar.a(StringTable.Ss());
        ProgressBar.B(1f, 1f, 1f, 0.7f);
        ProgressBar.B(0.75f, 0.9f);
        ProgressBar.A(HorizontalAlign.Center);
      }
      else {
        e = false;
      }
      BookmarkButton = d.ax().A(StringTable.GetString6031(), Widget.CommandCode.One, StringTable.FF(), StringTable.Bft(), 190f, 365f, 45f, 30.3f);
      if (BookmarkButton != null) {
        BookmarkButton.a(StringTable.Ss());
        BookmarkButton.B(1f, 1f, 1f, 0.7f);
        BookmarkButton.B(0.75f, 0.9f);
        BookmarkButton.A(HorizontalAlign.Center);
      }
      else {
        e = false;
      }
      FirstPageButton = d.ax().A(StringTable.BfT(), Widget.CommandCode.One, StringTable.FF(), StringTable.Bft(), 240f, 365f, 45f, 30.3f);
      if (FirstPageButton != null) {
        FirstPageButton.a(StringTable.Ss());
        FirstPageButton.B(1f, 1f, 1f, 0.7f);
        FirstPageButton.B(0.75f, 0.9f);
        FirstPageButton.A(HorizontalAlign.Center);
      }
      else {
        e = false;
      }
      PrevPageButton = d.ax().A(StringTable.BfU(), Widget.CommandCode.One, StringTable.FF(), StringTable.WU(), 290f, 365f, 45f, 30.3f);
      if (PrevPageButton != null) {
        PrevPageButton.a(StringTable.Ss());
        PrevPageButton.B(1f, 1f, 1f, 0.7f);
        PrevPageButton.B(0.75f, 0.9f);
        PrevPageButton.A(HorizontalAlign.Center);
      }
      else {
        e = false;
      }
      NextPageButton = d.ax().A(StringTable.Bfu(), Widget.CommandCode.One, StringTable.FF(), StringTable.Text174(), 340f, 365f, 45f, 30.3f);
      if (NextPageButton != null) {
        NextPageButton.a(StringTable.Ss());
        NextPageButton.B(1f, 1f, 1f, 0.7f);
        NextPageButton.B(0.75f, 0.9f);
        NextPageButton.A(HorizontalAlign.Center);
      }
      else {
        e = false;
      }
      LastPageButton = d.ax().A(StringTable.BfV(), Widget.CommandCode.One, StringTable.FF(), StringTable.Bfv(), 390f, 365f, 45f, 30.3f);
      if (LastPageButton != null) {
        LastPageButton.a(StringTable.Ss());
        LastPageButton.B(1f, 1f, 1f, 0.7f);
        LastPageButton.B(0.75f, 0.9f);
        LastPageButton.A(HorizontalAlign.Center);
      }
      else {
        e = false;
      }
      HelpButton = d.ax().A(StringTable.GetString6033(), Widget.CommandCode.One, StringTable.FF(), StringTable.GetString6034(), 440f, 365f, 45f, 30.3f);
      if (HelpButton != null) {
        HelpButton.a(StringTable.Ss());
        HelpButton.B(1f, 1f, 1f, 0.7f);
        HelpButton.B(0.75f, 0.9f);
        HelpButton.A(HorizontalAlign.Center);
      }
      else {
        e = false;
      }
      ZoomInButton = d.ax().A(StringTable.BfW(), Widget.CommandCode.One, StringTable.FF(), StringTable.GetString6036(), 500f, 365f, 60f, 30.3f);
      if (ZoomInButton != null) {
        ZoomInButton.d(true);
        ZoomInButton.a(StringTable.Ss());
        ZoomInButton.B(1f, 1f, 1f, 0.7f);
        ZoomInButton.B(0.75f, 0.9f);
        ZoomInButton.A(HorizontalAlign.Center);
      }
      else {
        e = false;
      }
      ZoomOutButton = d.ax().A(StringTable.BfX(), Widget.CommandCode.One, StringTable.FF(), StringTable.GetString6037(), 565f, 365f, 60f, 30.3f);
      if (ZoomOutButton != null) {
        ZoomOutButton.d(true);
        ZoomOutButton.a(StringTable.Ss());
        ZoomOutButton.B(1f, 1f, 1f, 0.7f);
        ZoomOutButton.B(0.75f, 0.9f);
        ZoomOutButton.A(HorizontalAlign.Center);
      }
      else {
        e = false;
      }
      // Returns false if any creation failed; successful widgets stay assigned.
      if (!e) {
        Log.e(StringTable.aRW());
        return false;
      }
      return true;
    }
    /// <summary>
    /// Tablet landscape root panel: same sequence and options, with Layout.TabletLandscape and Left
    /// alignment.
    /// </summary>
    public Panel BuildTabletLandscapePanel(Workspace d) {
      LayoutRoot = null;
      Panel.PageOptions e = new Panel.PageOptions(){BIX = Panel.PageKind.Standard, BIx = 0f, BIY = 0f, BIy = 640f, BIZ = 480f, BIz = Panel.PageMode.Normal, BiA = false, Bia = false, BiB = false, BiC = StringTable.aCb(), BiF = null, BiG = null, Bic = StringTable.aCb(), BiD = StringTable.aBQ(), Bib = null, Bie = null, Bif = null, Big = null, BiH = null, Bih = null};
      d.SetLayout(Layout.TabletLandscape);
      LayoutRoot = d.AddPanel(StringTable.aRt(), ref e);
      if (LayoutRoot == null) {
        Log.e(StringTable.aRU());
        return null;
      }
      LayoutRoot.A(0.0006108642f, 1.663377E-33f, 1.138445E+37f, 1.649556E-33f);
      LayoutRoot.A(2.783745E+12f, 15.27817f);
      LayoutRoot.A(HorizontalAlign.Left);
      LayoutRoot.B(0f, 0f);
      if (!BuildTabletLandscapeControls(LayoutRoot)) {
        Log.e(StringTable.aRu());
      }
      LayoutRoot.A(this);
      return LayoutRoot;
    }
    /// <summary>
    /// Same 20 widgets and untouched fields as the other non-desktop builders except phone
    /// portrait. E(true) goes to HomeButton and the whole footer row, not to the title or the
    /// bottom row. d(true) goes to NextButton, CloseButton and the two zoom buttons.
    /// </summary>
    public bool BuildTabletLandscapeControls(Panel d) {
      TitleBar = null;
      BodyPanel = null;
      HomeButton = null;
      InfoLabel = null;
      BackButton = null;
      NextButton = null;
      SearchButton = null;
      RefreshButton = null;
      SaveButton = null;
      CloseButton = null;
      FooterBar = null;
      ProgressBar = null;
      BookmarkButton = null;
      FirstPageButton = null;
      PrevPageButton = null;
      NextPageButton = null;
      LastPageButton = null;
      HelpButton = null;
      ZoomInButton = null;
      ZoomOutButton = null;
      if (d == null) {
        Log.e(StringTable.GR());
        return false;
      }
      bool e = true;
      TitleBar = d.ax().A(StringTable.apj(), Widget.CommandCode.Two, StringTable.aPy(), StringTable.TI(), 0f, 0f, 640f, 45f);
      if (TitleBar != null) {
        TitleBar.a(StringTable.Ss());
        TitleBar.B(1f, 1f, 1f, 0.7f);
        TitleBar.B(1f, 1f);
        TitleBar.A(HorizontalAlign.Center);
      }
      else {
        e = false;
      }
      BodyPanel = d.ax().A(StringTable.BfN(), Widget.CommandCode.One, StringTable.aPM(), StringTable.Text29(), 0f, 45f, 640f, 435f);
      if (BodyPanel != null) {
        BodyPanel.a(StringTable.Ss());
        BodyPanel.B(1f, 1f, 1f, 0.7f);
        BodyPanel.B(1f, 1f);
        BodyPanel.A(HorizontalAlign.Center);
      }
      else {
        e = false;
      }
      HomeButton = d.ax().A(StringTable.Gt(), Widget.CommandCode.One, StringTable.FF(), StringTable.dP(), 5f, 6f, 70f, 35f);
      if (HomeButton != null) {
        HomeButton.E(true);
        HomeButton.a(StringTable.Ss());
        HomeButton.B(1f, 1f, 1f, 0.7f);
        HomeButton.B(0.9f, 0.9f);
        HomeButton.A(HorizontalAlign.Center);
        HomeButton.C(StringTable.aRT());
      }
      else {
        e = false;
      }
      // InfoLabel spans 120 to 520 and is centred on 320 (120 + 400 / 2). The bottom row uses
      // half-unit x values: Back 127.5 to 182.5, Save 192.5 to 262.5, Search 287.5 to 322.5, Next
      // 327.5 to 387.5, Refresh 392.5 to 427.5, Close 452.5 to 512.5, each 30 high from y 425.
      InfoLabel = d.ax().A(StringTable.Bfn(), Widget.CommandCode.Two, StringTable.aPM(), StringTable.Text29(), 120f, 418f, 400f, 44f);
      if (InfoLabel != null) {
        InfoLabel.a(StringTable.Ss());
        InfoLabel.B(1f, 1f, 1f, 0.7f);
        InfoLabel.B(1f, 1f);
        InfoLabel.A(HorizontalAlign.Center);
      }
      else {
        e = false;
      }
      BackButton = d.ax().A(StringTable.BfO(), Widget.CommandCode.One, StringTable.FF(), StringTable.BFe(), 127.5f, 425f, 55f, 30f);
      if (BackButton != null) {
        BackButton.a(StringTable.Ss());
        BackButton.B(1f, 1f, 1f, 0.7f);
        BackButton.B(0.9f, 0.9f);
        BackButton.A(HorizontalAlign.Center);
        BackButton.C(StringTable.BFF());
      }
      else {
        e = false;
      }
      NextButton = d.ax().A(StringTable.Bfo(), Widget.CommandCode.Two, StringTable.aCb(), StringTable.Bfo(), 327.5f, 425f, 60f, 30f);
      if (NextButton != null) {
        NextButton.d(true);
        NextButton.a(StringTable.Ss());
        NextButton.B(1f, 1f, 1f, 0.7f);
        NextButton.B(0.9f, 0.9f);
        NextButton.A(HorizontalAlign.Center);
        NextButton.C(StringTable.BfP());
      }
      else {
        e = false;
      }
      SearchButton = d.ax().A(StringTable.Bfp(), Widget.CommandCode.One, StringTable.FF(), StringTable.WU(), 287.5f, 425f, 35f, 30f);
      if (SearchButton != null) {
        SearchButton.a(StringTable.Ss());
        SearchButton.B(1f, 1f, 1f, 0.7f);
        SearchButton.B(0.9f, 0.9f);
        SearchButton.A(HorizontalAlign.Center);
      }
      else {
        e = false;
      }
      RefreshButton = d.ax().A(StringTable.BfQ(), Widget.CommandCode.One, StringTable.FF(), StringTable.Text174(), 392.5f, 425f, 35f, 30f);
      if (RefreshButton != null) {
        RefreshButton.a(StringTable.Ss());
        RefreshButton.B(1f, 1f, 1f, 0.7f);
        RefreshButton.B(0.9f, 0.9f);
        RefreshButton.A(HorizontalAlign.Center);
      }
      else {
        e = false;
      }
      SaveButton = d.ax().A(StringTable.BFG(), Widget.CommandCode.One, StringTable.FF(), StringTable.BFG(), 192.5f, 425f, 70f, 30f);
      if (SaveButton != null) {
        SaveButton.a(StringTable.Ss());
        SaveButton.B(1f, 1f, 1f, 0.7f);
        SaveButton.B(0.9f, 0.9f);
        SaveButton.A(HorizontalAlign.Center);
        SaveButton.C(StringTable.BFg());
      }
      else {
        e = false;
      }
      CloseButton = d.ax().A(StringTable.Bfq(), Widget.CommandCode.Eight, StringTable.FF(), StringTable.Bfq(), 452.5f, 425f, 60f, 30f);
      if (CloseButton != null) {
        CloseButton.d(true);
        CloseButton.a(StringTable.Ss());
        CloseButton.B(1f, 1f, 1f, 0.7f);
        CloseButton.B(0.9f, 0.9f);
        CloseButton.A(HorizontalAlign.Left);
        CloseButton.C(StringTable.BfR());
      }
      else {
        e = false;
      }
      // The footer block matches phone landscape: FooterBar 5 to 635 at y 360 to 405, progress 15
      // to 180, 45-wide buttons on a 50 stride from 190, and zoom buttons at 500 and 570.
      FooterBar = d.ax().A(StringTable.Bfr(), Widget.CommandCode.Two, StringTable.aPI(), StringTable.Text29(), 5f, 360f, 630f, 45f);
      if (FooterBar != null) {
        FooterBar.a(StringTable.Ss());
        FooterBar.B(1f, 1f, 1f, 0.7f);
        FooterBar.B(1f, 1f);
        FooterBar.A(HorizontalAlign.Center);
      }
      else {
        e = false;
      }
      ProgressBar = d.ax().A(StringTable.BfS(), Widget.CommandCode.Two, StringTable.aPM(), StringTable.Bfs(), 15f, 370f, 165f, 25f);
      if (ProgressBar != null) {
        ProgressBar.a(StringTable.Ss());
        ProgressBar.B(1f, 1f, 1f, 0.7f);
        ProgressBar.B(0.75f, 0.9f);
        ProgressBar.A(HorizontalAlign.Center);
      }
      else {
        e = false;
      }
      BookmarkButton = d.ax().A(StringTable.GetString6031(), Widget.CommandCode.One, StringTable.FF(), StringTable.Bft(), 190f, 365f, 45f, 35f);
      if (BookmarkButton != null) {
        BookmarkButton.E(true);
        BookmarkButton.a(StringTable.Ss());
        BookmarkButton.B(1f, 1f, 1f, 0.7f);
        BookmarkButton.B(0.75f, 0.9f);
        BookmarkButton.A(HorizontalAlign.Center);
      }
      else {
        e = false;
      }
      FirstPageButton = d.ax().A(StringTable.BfT(), Widget.CommandCode.One, StringTable.FF(), StringTable.Bft(), 240f, 365f, 45f, 35f);
      if (FirstPageButton != null) {
        FirstPageButton.E(true);
        FirstPageButton.a(StringTable.Ss());
        FirstPageButton.B(1f, 1f, 1f, 0.7f);
        FirstPageButton.B(0.75f, 0.9f);
        FirstPageButton.A(HorizontalAlign.Center);
      }
      else {
        e = false;
      }
      PrevPageButton = d.ax().A(StringTable.BfU(), Widget.CommandCode.One, StringTable.FF(), StringTable.WU(), 290f, 365f, 45f, 35f);
      if (PrevPageButton != null) {
        PrevPageButton.E(true);
        PrevPageButton.a(StringTable.Ss());
        PrevPageButton.B(1f, 1f, 1f, 0.7f);
        PrevPageButton.B(0.75f, 0.9f);
        PrevPageButton.A(HorizontalAlign.Center);
      }
      else {
        e = false;
      }
      NextPageButton = d.ax().A(StringTable.Bfu(), Widget.CommandCode.One, StringTable.FF(), StringTable.Text174(), 340f, 365f, 45f, 35f);
      if (NextPageButton != null) {
        NextPageButton.E(true);
        NextPageButton.a(StringTable.Ss());
        NextPageButton.B(1f, 1f, 1f, 0.7f);
        NextPageButton.B(0.75f, 0.9f);
        NextPageButton.A(HorizontalAlign.Center);
      }
      else {
        e = false;
      }
      LastPageButton = d.ax().A(StringTable.BfV(), Widget.CommandCode.One, StringTable.FF(), StringTable.Bfv(), 390f, 365f, 45f, 35f);
      if (LastPageButton != null) {
        LastPageButton.E(true);
        LastPageButton.a(StringTable.Ss());
        LastPageButton.B(1f, 1f, 1f, 0.7f);
        LastPageButton.B(0.75f, 0.9f);
        LastPageButton.A(HorizontalAlign.Center);
      }
      else {
        e = false;
      }
      HelpButton = d.ax().A(StringTable.GetString6033(), Widget.CommandCode.One, StringTable.FF(), StringTable.GetString6034(), 440f, 365f, 45f, 35f);
      if (HelpButton != null) {
        HelpButton.E(true);
        HelpButton.a(StringTable.Ss());
        HelpButton.B(1f, 1f, 1f, 0.7f);
        HelpButton.B(0.75f, 0.9f);
        HelpButton.A(HorizontalAlign.Center);
      }
      else {
        e = false;
      }
      ZoomInButton = d.ax().A(StringTable.BfW(), Widget.CommandCode.One, StringTable.FF(), StringTable.GetString6036(), 500f, 365f, 60f, 35f);
      if (ZoomInButton != null) {
        ZoomInButton.d(true);
        ZoomInButton.E(true);
        ZoomInButton.a(StringTable.Ss());
        ZoomInButton.B(1f, 1f, 1f, 0.7f);
        ZoomInButton.B(0.75f, 0.9f);
        ZoomInButton.A(HorizontalAlign.Center);
      }
      else {
        e = false;
      }
      ZoomOutButton = d.ax().A(StringTable.BfX(), Widget.CommandCode.One, StringTable.FF(), StringTable.GetString6037(), 570f, 365f, 60f, 35f);
      if (ZoomOutButton != null) {
        ZoomOutButton.d(true);
        ZoomOutButton.E(true);
        ZoomOutButton.a(StringTable.Ss());
        ZoomOutButton.B(1f, 1f, 1f, 0.7f);
        ZoomOutButton.B(0.75f, 0.9f);
        ZoomOutButton.A(HorizontalAlign.Center);
      }
      else {
        e = false;
      }
      // Returns false after one Log.e call when any widget was missing; the others remain in their
      // fields.
      if (!e) {
        Log.e(StringTable.aRW());
        return false;
      }
      return true;
    }
    /// <summary>
    /// Nulls CurrentPage, LayoutRoot and all 24 widget fields, including those only one layout
    /// builds; ActiveProfile is left as it is. Both constructors call it before binding, and it is
    /// the only method that clears every widget field.
    /// </summary>
    public override void A() {
      CurrentPage = null;
      LayoutRoot = null;
      TitleBar = null;
      BodyPanel = null;
      InfoLabel = null;
      BackButton = null;
      NextButton = null;
      SearchButton = null;
      RefreshButton = null;
      SaveButton = null;
      CloseButton = null;
      HomeButton = null;
      FooterBar = null;
      ProgressBar = null;
      FirstPageButton = null;
      PrevPageButton = null;
      NextPageButton = null;
      LastPageButton = null;
      ZoomInButton = null;
      ZoomOutButton = null;
      ThumbnailButton = null;
      PrintButton = null;
      ShareButton = null;
      BookmarkButton = null;
      HelpButton = null;
      HeaderBar = null;
    }
  }
}
