/*
 * Builds and keeps the widget layout of one screen for five device layouts, storing each created
 * widget in a public field. Both constructors first clear every reference through the A()
 * override, then bind a screen context whose session supplies ActiveProfile. A(GuiManager) calls
 * ResolvePageBuilder, which makes a workspace from a view factory, reads the manager's current
 * layout and runs the matching Build method. Each Build method adds a page panel, styles it, fills
 * it through the matching Configure method and attaches this screen to it. ApplyLayout runs only
 * the Configure step on a panel that already exists. The layouts share many widget fields, so each
 * Configure method resets and refills the fields its own layout uses and leaves the rest alone.
 */
using App.Sessions;
using App.Screens2;
using App.Toolkit;
using Core;
using DeviceProfile = Core.DeviceProfile;
using Resources;
namespace App.Screens {
  /// <summary>
  /// Derives from ScreenBase and overrides its hooks. The hooks with short names do no work, except
  /// A(), which resets state, and the widget-request hook, which always answers false.
  /// </summary>
  public class PlayScreenLayout : ScreenBase {
    /// <summary>
    /// Copied from the session's Profile whenever a context is attached. It stays null when neither
    /// constructor finds a session.
    /// </summary>
    public DeviceProfile ActiveProfile;
    /// <summary>
    /// Workspace made by the most recent ResolvePageBuilder call. Each call sets it to null first,
    /// so it stays null after any failed call.
    /// </summary>
    public Workspace PageBuilder;
    /// <summary>
    /// Panel added by the most recent Build method. It is null from the start of a Build call until
    /// AddPanel returns, and it stays null when AddPanel fails.
    /// </summary>
    public Panel CurrentPage;
    /// <summary>
    /// MainPanel, TitleLabel and ListPanel are created only by ConfigureDesktop. The other
    /// Configure methods neither reset nor replace them, so they keep any desktop widgets made
    /// earlier until A() clears them.
    /// </summary>
    public Widget MainPanel;
    public Widget TitleLabel;
    public Widget ListPanel;
    /// <summary>
    /// Every Configure method fills the three badges, five arrows and three value boxes, each with
    /// its own placement and style. After a layout switch they point to the widgets of the last
    /// layout configured, or to null where a Create call failed.
    /// </summary>
    public Widget FirstBadge;
    public Widget FirstArrow;
    public Widget SecondArrow;
    public Widget ThirdArrow;
    public Widget FirstValueBox;
    public Widget SecondBadge;
    public Widget FourthArrow;
    public Widget SecondValueBox;
    public Widget ThirdBadge;
    public Widget FifthArrow;
    public Widget ThirdValueBox;
    /// <summary>
    /// FooterPanel, FooterValueBox, FooterNoteBox and FooterHintLabel exist only in the desktop
    /// layout. FooterLabel and FooterCheckBox are rebuilt by all five Configure methods.
    /// </summary>
    public Widget FooterPanel;
    public Widget FooterLabel;
    public Widget FooterCheckBox;
    public Widget FooterValueBox;
    public Widget FooterNoteBox;
    public Widget FooterHintLabel;
    /// <summary>
    /// DetailPanel and its three button boxes are made by the two phone and two tablet layouts.
    /// ConfigureDesktop neither resets nor replaces them.
    /// </summary>
    public Widget DetailPanel;
    public Widget DetailValueBox;
    public Widget DetailSubValueBox;
    public Widget DetailTagBox;
    /// <summary>
    /// DetailNoteBox is created only by ConfigurePhonePortrait. It is reset to null only there and
    /// in A().
    /// </summary>
    public Widget DetailNoteBox;
    /// <summary>
    /// Clears every reference through A() before anything else, so the screen starts with no
    /// widgets. A null context is allowed and only skips AttachContext. The session check at the
    /// end then takes the profile from whatever Session holds at that point.
    /// </summary>
    public PlayScreenLayout(GuiManager d, ScreenContext e):base(d, e) {
      this.ActiveProfile=null;
      // A() resets only the workspace, page and widget fields. Session and ActiveProfile are not
      // touched by it, which is why ActiveProfile is set to null explicitly beforehand.
      this.A();
      if (e != null) {
        this.AttachContext(e);
      }
      // When a context was attached, this repeats the profile copy AttachContext already made.
      // When no context was given, this is the only path by which ActiveProfile can be set, and it
      // stays null if Session is null.
      if (this.Session != null) {
        this.ActiveProfile=this.Session.Profile;
      }
    }

    /// <summary>
    /// Runs the same sequence as the two-argument constructor. The only difference is that no
    /// GuiManager is passed to the base constructor.
    /// </summary>
    public PlayScreenLayout(ScreenContext d):base(d) {
      this.ActiveProfile=null;
      this.A();
      // A null context is skipped here, so this constructor never reaches the assertion inside
      // AttachContext with a null argument.
      if (d != null) {
        this.AttachContext(d);
      }
      // Same fallback as in the other constructor: the profile is copied only if a session is
      // present.
      if (this.Session != null) {
        this.ActiveProfile=this.Session.Profile;
      }
    }

    /// <summary>
    /// Binds this screen to a context, in a fixed order: the base binding runs first, then the
    /// context's session and that session's Profile are copied into this screen. Accept calls it
    /// again for every event, so the stored session and profile always follow the latest context
    /// the screen was given.
    /// </summary>
    public void AttachContext(ScreenContext d) {
      // Both conditions are checked in one assertion, so a single message covers a null context
      // and a context that has no session.
      Log.Assert(d != null && d.GetSession() != null, StringTable.Text29());
      base.AttachContext(d);
      this.Session=d.GetSession();
      // Taken after Session is replaced, so ActiveProfile always belongs to the session stored on
      // the line above.
      this.ActiveProfile=this.Session.Profile;
    }

    /// <summary>
    /// Rebinds to the given context before passing the event on, then returns whatever the
    /// context's Dispatch reports for this screen. No event handling of its own happens here.
    /// </summary>
    public bool Accept(ScreenContext d, InputEvent e) {
      Log.Assert(d != null, StringTable.Text29());
      this.AttachContext(d);
      // The screen passes itself as the target, so the context dispatches the event with the
      // session and profile that were just attached.
      return d.Dispatch(e, this);
    }

    /// <summary>
    /// The hook that receives an object does nothing on this screen.
    /// </summary>
    public override void A(object d) {
    }

    /// <summary>
    /// Empty override: no work is done when this hook is called.
    /// </summary>
    public override void a() {
    }

    /// <summary>
    /// Any message passed to this override is ignored.
    /// </summary>
    public override void A(Message d) {
    }

    /// <summary>
    /// Returns false for every widget and every pending request, without looking at either
    /// argument.
    /// </summary>
    public override bool A(Widget d, Widget.PendingRequest e) {
      return false;
    }

    /// <summary>
    /// Builds this screen's page. It logs an error and returns false for a null manager, and
    /// returns false when ResolvePageBuilder cannot make a workspace. Otherwise it returns true,
    /// even if the chosen Build method could not add a panel, because ResolvePageBuilder's result
    /// does not depend on how the Build call turned out.
    /// </summary>
    public override bool A(GuiManager d) {
      if (d == null) {
        Log.Error(StringTable.MissingGuiManagerMessage());
        return false;
      }
      // The manager's own view factory is passed in. If GetViewFactory returns null here,
      // ResolvePageBuilder asks the manager for it a second time before it logs the
      // missing-factory error and returns null.
      if (this.ResolvePageBuilder(d, d.GetViewFactory()) == null) {
        return false;
      }
      return true;
    }

    /// <summary>
    /// Makes a workspace from a view factory and builds the page that matches the manager's current
    /// layout. PageBuilder is cleared first, so every early return leaves it null. It is stored
    /// only after one of the Build methods has run.
    /// </summary>
    public Workspace ResolvePageBuilder(GuiManager d, ViewFactory e) {
      // Clearing before the null check means that a failed call also discards the workspace from
      // an earlier successful call.
      this.PageBuilder=null;
      if (d == null) {
        Log.Error(StringTable.MissingGuiManagerMessage());
        return null;
      }
      ViewFactory f;
      // A factory given as an argument takes precedence; the manager's factory is used only when e
      // is null.
      if (e != null) {
        f=e;
      } else {
        // This fallback lookup is the only place where a missing factory is detected. A null
        // result logs an error and leaves PageBuilder null.
        f=d.GetViewFactory();
        if (f == null) {
          Log.Error(StringTable.MissingViewFactoryMessage());
          return null;
        }
      }
      // The workspace name comes from the string table. Whether a second workspace with the same
      // name can exist is decided by the factory.
      Workspace g=f.CreateWorkspace(StringTable.WorkspaceName());
      // Only a non-null workspace gets a layout and a page. Otherwise the else branch logs the
      // failure and returns null, and CurrentPage and the widget fields keep their earlier values.
      if (g != null) {
        bool h=false;
        // The workspace takes the manager's layout before any page is built. Each Build method
        // then sets its own layout on the workspace again, so the two values match for every
        // matched layout.
        g.SetLayout(d.GetLayout());
        // h records whether a builder has run. For example, if GetLayout returns PhoneLandscape,
        // the Desktop and PhonePortrait tests fail, BuildPhoneLandscapePage runs and sets h, and
        // the two tablet tests fail. GetLayout is called again for every test, so the result
        // relies on it returning the same value each time.
        if (d.GetLayout() == DeviceProfile.Layout.Desktop) {
          this.BuildDesktopPage(g);
          h=true;
        }
        if (d.GetLayout() == DeviceProfile.Layout.PhonePortrait) {
          this.BuildPhonePortraitPage(g);
          h=true;
        }
        if (d.GetLayout() == DeviceProfile.Layout.PhoneLandscape) {
          this.BuildPhoneLandscapePage(g);
          h=true;
        }
        if (d.GetLayout() == DeviceProfile.Layout.TabletPortrait) {
          this.BuildTabletPortraitPage(g);
          h=true;
        }
        if (d.GetLayout() == DeviceProfile.Layout.TabletLandscape) {
          this.BuildTabletLandscapePage(g);
          h=true;
        }
        if (!h && d.GetLayout() == DeviceProfile.Layout.TabletPortrait) {
          this.BuildPhonePortraitPage(g);
          h=true;
        }
        if (!h && d.GetLayout() == DeviceProfile.Layout.TabletLandscape) {
          this.BuildPhoneLandscapePage(g);
          h=true;
        }
        // Any layout value not matched above gets the desktop page, so an unrecognised layout
        // still produces a workspace with a page on it.
        if (!h) {
          this.BuildDesktopPage(g);
          h=true;
        }
      } else {
        // Only a missing workspace makes this method return null once a factory has been found.
        // Problems inside the Build methods are logged by those methods but do not reach here.
        Log.Error(StringTable.WorkspaceFailedMessage());
        return null;
      }
      // Stored even when the chosen Build method returned null, because that result is not
      // checked. Callers may therefore get a workspace while CurrentPage is null.
      this.PageBuilder=g;
      return g;
    }

    /// <summary>
    /// Reconfigures an existing panel for the given layout. It adds no page, does not call
    /// SetScreen and does not touch the workspace. The branches follow the same order as
    /// ResolvePageBuilder, with desktop as the fallback, so both methods fill the same fields for
    /// the same layout.
    /// </summary>
    public bool ApplyLayout(DeviceProfile.Layout d, Panel e) {
      if (e == null) {
        Log.Info((Log.LogEntry)null);
        return false;
      }
      // f records only that some Configure method ran, not whether its widgets were created. Any
      // non-null panel therefore yields true even if Configure returned false.
      bool f=false;
      if (d == DeviceProfile.Layout.Desktop) {
        this.ConfigureDesktop(e);
        f=true;
      }
      if (d == DeviceProfile.Layout.PhonePortrait) {
        this.ConfigurePhonePortrait(e);
        f=true;
      }
      if (d == DeviceProfile.Layout.PhoneLandscape) {
        this.ConfigurePhoneLandscape(e);
        f=true;
      }
      if (d == DeviceProfile.Layout.TabletPortrait) {
        this.ConfigureTabletPortrait(e);
        f=true;
      }
      if (d == DeviceProfile.Layout.TabletLandscape) {
        this.ConfigureTabletLandscape(e);
        f=true;
      }
      if (!f && d == DeviceProfile.Layout.TabletPortrait) {
        this.ConfigurePhonePortrait(e);
        f=true;
      }
      if (!f && d == DeviceProfile.Layout.TabletLandscape) {
        this.ConfigurePhoneLandscape(e);
        f=true;
      }
      // A layout value matched by none of the tests above falls back to the desktop widgets, the
      // same fallback ResolvePageBuilder uses.
      if (!f) {
        this.ConfigureDesktop(e);
        f=true;
      }
      // By this point f is always true, since the last test sets it whenever nothing earlier did.
      // The only false result comes from the null-panel check.
      return f;
    }

    /// <summary>
    /// Adds the page panel for the desktop layout and fills it with widgets. If the panel cannot be
    /// added, it logs an error and returns null. If ConfigureDesktop fails, it only logs, and the
    /// partly filled page is still attached to this screen and returned.
    /// </summary>
    public Panel BuildDesktopPage(Workspace d) {
      this.CurrentPage=null;
      // The page options are identical in all five Build methods. Only the layout set on the
      // workspace, the Configure call and, for tablet landscape, the page colour differ between
      // them.
      Panel.PageOptions e=new Panel.PageOptions();
      e.BIX=Panel.PageKind.Standard;
      e.BIx=0f;
      e.BIY=0f;
      e.BIy=640f;
      e.BIZ=480f;
      e.BIz=Panel.PageMode.Normal;
      e.BiA=false;
      e.Bia=false;
      e.BiB=false;
      e.BiC=StringTable.EmptyStyle();
      e.BiF=null;
      e.BiG=null;
      e.Bic=StringTable.EmptyStyle();
      e.BiD=StringTable.PageBackground();
      e.Bib=null;
      e.Bie=null;
      e.Bif=null;
      e.Big=null;
      e.BiH=null;
      e.Bih=null;
      // The workspace layout is set just before AddPanel, so calling this method directly leaves
      // the workspace on desktop whatever ResolvePageBuilder set earlier.
      d.SetLayout(DeviceProfile.Layout.Desktop);
      // The options are passed by ref, so AddPanel can write back into e. That is harmless because
      // e is a local built fresh on every call.
      this.CurrentPage=d.AddPanel(StringTable.PageName(), ref e);
      // Because CurrentPage was cleared at the top, a failed AddPanel leaves it null instead of
      // pointing to a previous page.
      if (this.CurrentPage == null) {
        Log.Error(StringTable.PageFailedMessage());
        return null;
      }
      // Styles the page with colour (1, 1, 1, 1), unit scale, left alignment and zero offset. Only
      // BuildTabletLandscapePage passes a different colour.
      this.CurrentPage.SetColour(1.0f, 1.0f, 1.0f, 1.0f);
      this.CurrentPage.SetScale(1.0f, 1.0f);
      this.CurrentPage.SetAlign(TextBlock.HorizontalAlign.Left);
      this.CurrentPage.SetOffset(0f, 0f);
      // ConfigureDesktop receives the new page, so its widgets are created in this panel's widget
      // collection. Its false result is logged here and goes no further.
      if (!this.ConfigureDesktop(this.CurrentPage)) {
        Log.Error(StringTable.PageSetupFailedMessage());
      }
      // SetScreen runs after configuration whether or not it succeeded. So once AddPanel has
      // returned a panel, that panel is always linked to this screen.
      this.CurrentPage.SetScreen(this);
      return this.CurrentPage;
    }

    /// <summary>
    /// Creates the desktop widgets in the panel's widget collection and stores each in its field.
    /// Every field this layout fills is reset first, so a failed Create leaves null instead of a
    /// widget from an earlier layout. The Detail fields are not part of that reset. e starts true
    /// and becomes false on any failed Create, but creation carries on, so one failure still
    /// produces all other widgets before a single error is logged.
    /// </summary>
    public bool ConfigureDesktop(Panel d) {
      this.MainPanel=null;
      this.TitleLabel=null;
      this.ListPanel=null;
      this.FirstBadge=null;
      this.FirstArrow=null;
      this.SecondArrow=null;
      this.ThirdArrow=null;
      this.FirstValueBox=null;
      this.SecondBadge=null;
      this.FourthArrow=null;
      this.SecondValueBox=null;
      this.ThirdBadge=null;
      this.FifthArrow=null;
      this.ThirdValueBox=null;
      this.FooterPanel=null;
      this.FooterLabel=null;
      this.FooterCheckBox=null;
      this.FooterValueBox=null;
      this.FooterNoteBox=null;
      this.FooterHintLabel=null;
      // The null-panel check comes after the reset, so when false is returned here, all the
      // desktop fields are already null.
      if (d == null) {
        Log.Error(StringTable.NullPanelMessage());
        return false;
      }
      bool e=true;
      // Each Create call receives a name, a command code, a style, a text and four figures.
      // MainPanel uses the panel style with figures 215, 105, 410 and 320; the title and list
      // widgets follow with the frame and inset styles.
      this.MainPanel=d.GetWidgets().Create(StringTable.MainPanelName(), Widget.CommandCode.Two, StringTable.PanelStyle(), StringTable.Text29(), 215f, 105f, 410f, 320f);
      if (this.MainPanel != null) {
        this.MainPanel.SetFont(StringTable.DefaultFont());
        // Every desktop widget gets the colour arguments (1, 1, 1, 0.7), against (1, 1, 1, 1) on
        // the page itself, and unit scale unless noted otherwise.
        this.MainPanel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        this.MainPanel.SetScale(1.0f, 1.0f);
        this.MainPanel.SetAlign(TextBlock.HorizontalAlign.Center);
      } else {
        // A failed widget only clears e. The following Create calls still run, so one null widget
        // does not stop the rest of the layout from being built.
        e=false;
      }
      // TitleLabel's figures (225, 114.67, 390, 35) start 10 and 9.67 above MainPanel's first two
      // figures, and its third figure is 20 smaller.
      this.TitleLabel=d.GetWidgets().Create(StringTable.TitleLabelName(), Widget.CommandCode.Two, StringTable.FrameStyle(), StringTable.Text29(), 225f, 114.67f, 390f, 35f);
      if (this.TitleLabel != null) {
        this.TitleLabel.SetFont(StringTable.DefaultFont());
        this.TitleLabel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        this.TitleLabel.SetScale(1.0f, 1.0f);
        this.TitleLabel.SetAlign(TextBlock.HorizontalAlign.Center);
      } else {
        e=false;
      }
      // ListPanel starts at 250 and 155 with figures 340 and 220, uses the inset style, and comes
      // after the title in creation order.
      this.ListPanel=d.GetWidgets().Create(StringTable.ListPanelName(), Widget.CommandCode.Two, StringTable.InsetStyle(), StringTable.Text29(), 250f, 155f, 340f, 220f);
      if (this.ListPanel != null) {
        this.ListPanel.SetFont(StringTable.DefaultFont());
        this.ListPanel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        this.ListPanel.SetScale(1.0f, 1.0f);
        this.ListPanel.SetAlign(TextBlock.HorizontalAlign.Center);
      } else {
        e=false;
      }
      // The three badges are the only desktop widgets given a background, and all three use the
      // same four background values. Their first figures are 275, 395 and 532, and all share
      // 120.67 as the second figure.
      this.FirstBadge=d.GetWidgets().Create(StringTable.FirstBadgeName(), Widget.CommandCode.Two, StringTable.EmptyStyle(), StringTable.Text29(), 275f, 120.67f, 42f, 22f);
      if (this.FirstBadge != null) {
        this.FirstBadge.SetFont(StringTable.DefaultFont());
        this.FirstBadge.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        this.FirstBadge.SetScale(1.0f, 1.0f);
        this.FirstBadge.SetAlign(TextBlock.HorizontalAlign.Center);
        this.FirstBadge.SetBackground(0.2697f, 0.2828815f, 0.29f, 0.6f);
      } else {
        e=false;
      }
      // The three narrow arrows share the figures 123.67, 11 and 16 and step by 12.5 in the first
      // figure: 278, 290.5, 303. FirstArrow starts 3 past FirstBadge's 275 and 3 past its 120.67.
      this.FirstArrow=d.GetWidgets().Create(StringTable.FirstArrowName(), Widget.CommandCode.Two, StringTable.ArrowStyle(), StringTable.Text29(), 278f, 123.67f, 11f, 16f);
      if (this.FirstArrow != null) {
        this.FirstArrow.SetFont(StringTable.DefaultFont());
        this.FirstArrow.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        this.FirstArrow.SetScale(1.0f, 1.0f);
        this.FirstArrow.SetAlign(TextBlock.HorizontalAlign.Center);
      } else {
        e=false;
      }
      this.SecondArrow=d.GetWidgets().Create(StringTable.SecondArrowName(), Widget.CommandCode.Two, StringTable.ArrowStyle(), StringTable.Text29(), 290.5f, 123.67f, 11f, 16f);
      if (this.SecondArrow != null) {
        this.SecondArrow.SetFont(StringTable.DefaultFont());
        this.SecondArrow.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        this.SecondArrow.SetScale(1.0f, 1.0f);
        this.SecondArrow.SetAlign(TextBlock.HorizontalAlign.Center);
      } else {
        e=false;
      }
      this.ThirdArrow=d.GetWidgets().Create(StringTable.ThirdArrowName(), Widget.CommandCode.Two, StringTable.ArrowStyle(), StringTable.Text29(), 303f, 123.67f, 11f, 16f);
      if (this.ThirdArrow != null) {
        this.ThirdArrow.SetFont(StringTable.DefaultFont());
        this.ThirdArrow.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        this.ThirdArrow.SetScale(1.0f, 1.0f);
        this.ThirdArrow.SetAlign(TextBlock.HorizontalAlign.Center);
      } else {
        e=false;
      }
      // Value boxes are right-aligned, take a hint from the string table and use 122.67 as the
      // second figure, two more than the badges. FirstValueBox at 227 comes before FirstBadge at
      // 275.
      this.FirstValueBox=d.GetWidgets().Create(StringTable.FirstValueBoxName(), Widget.CommandCode.Two, StringTable.EmptyStyle(), StringTable.FirstValueText(), 227f, 122.67f, 47f, 19f);
      if (this.FirstValueBox != null) {
        this.FirstValueBox.SetFont(StringTable.DefaultFont());
        this.FirstValueBox.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        this.FirstValueBox.SetScale(1.0f, 1.0f);
        this.FirstValueBox.SetAlign(TextBlock.HorizontalAlign.Right);
        this.FirstValueBox.SetHint(StringTable.FirstValueHint());
      } else {
        e=false;
      }
      this.SecondBadge=d.GetWidgets().Create(StringTable.SecondBadgeName(), Widget.CommandCode.Two, StringTable.EmptyStyle(), StringTable.Text29(), 395f, 120.67f, 70f, 22f);
      if (this.SecondBadge != null) {
        this.SecondBadge.SetFont(StringTable.DefaultFont());
        this.SecondBadge.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        this.SecondBadge.SetScale(1.0f, 1.0f);
        this.SecondBadge.SetAlign(TextBlock.HorizontalAlign.Center);
        this.SecondBadge.SetBackground(0.2697f, 0.2828815f, 0.29f, 0.6f);
      } else {
        e=false;
      }
      // FourthArrow is one arrow with third figure 65 inside SecondBadge, instead of the three
      // narrow arrows of the first group. FifthArrow takes the same role for ThirdBadge at 535.
      this.FourthArrow=d.GetWidgets().Create(StringTable.FourthArrowName(), Widget.CommandCode.Two, StringTable.ArrowStyle(), StringTable.Text29(), 397f, 123.67f, 65f, 16f);
      if (this.FourthArrow != null) {
        this.FourthArrow.SetFont(StringTable.DefaultFont());
        this.FourthArrow.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        this.FourthArrow.SetScale(1.0f, 1.0f);
        this.FourthArrow.SetAlign(TextBlock.HorizontalAlign.Center);
      } else {
        e=false;
      }
      // SecondValueBox and ThirdValueBox are placed before their badges: 328 before 395, and 468
      // before 532. Both use the third figure 65.
      this.SecondValueBox=d.GetWidgets().Create(StringTable.SecondValueBoxName(), Widget.CommandCode.Two, StringTable.EmptyStyle(), StringTable.FourthArrowName(), 328f, 122.67f, 65f, 19f);
      if (this.SecondValueBox != null) {
        this.SecondValueBox.SetFont(StringTable.DefaultFont());
        this.SecondValueBox.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        this.SecondValueBox.SetScale(1.0f, 1.0f);
        this.SecondValueBox.SetAlign(TextBlock.HorizontalAlign.Right);
        this.SecondValueBox.SetHint(StringTable.SecondValueHint());
      } else {
        e=false;
      }
      this.ThirdBadge=d.GetWidgets().Create(StringTable.ThirdBadgeName(), Widget.CommandCode.Two, StringTable.EmptyStyle(), StringTable.Text29(), 532f, 120.67f, 71f, 22f);
      if (this.ThirdBadge != null) {
        this.ThirdBadge.SetFont(StringTable.DefaultFont());
        this.ThirdBadge.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        this.ThirdBadge.SetScale(1.0f, 1.0f);
        this.ThirdBadge.SetAlign(TextBlock.HorizontalAlign.Center);
        this.ThirdBadge.SetBackground(0.2697f, 0.2828815f, 0.29f, 0.6f);
      } else {
        e=false;
      }
      this.FifthArrow=d.GetWidgets().Create(StringTable.FifthArrowName(), Widget.CommandCode.Two, StringTable.ArrowStyle(), StringTable.Text29(), 535f, 123.67f, 66f, 16f);
      if (this.FifthArrow != null) {
        this.FifthArrow.SetFont(StringTable.DefaultFont());
        this.FifthArrow.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        this.FifthArrow.SetScale(1.0f, 1.0f);
        this.FifthArrow.SetAlign(TextBlock.HorizontalAlign.Center);
      } else {
        e=false;
      }
      this.ThirdValueBox=d.GetWidgets().Create(StringTable.ThirdValueBoxName(), Widget.CommandCode.Two, StringTable.EmptyStyle(), StringTable.FifthArrowName(), 468f, 122.67f, 65f, 19f);
      if (this.ThirdValueBox != null) {
        this.ThirdValueBox.SetFont(StringTable.DefaultFont());
        this.ThirdValueBox.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        this.ThirdValueBox.SetScale(1.0f, 1.0f);
        this.ThirdValueBox.SetAlign(TextBlock.HorizontalAlign.Right);
        this.ThirdValueBox.SetHint(StringTable.ThirdValueHint());
      } else {
        e=false;
      }
      // Footer widgets share the second figure 387.87, except FooterHintLabel at 388.87. Apart
      // from FooterPanel, they all use scale 0.9.
      this.FooterPanel=d.GetWidgets().Create(StringTable.FooterPanelName(), Widget.CommandCode.Two, StringTable.FrameStyle(), StringTable.Text29(), 220f, 379.87f, 400f, 36f);
      if (this.FooterPanel != null) {
        this.FooterPanel.SetFont(StringTable.DefaultFont());
        this.FooterPanel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        this.FooterPanel.SetScale(1.0f, 1.0f);
        this.FooterPanel.SetAlign(TextBlock.HorizontalAlign.Center);
      } else {
        e=false;
      }
      // FooterLabel is right-aligned with a hint, like the value boxes, and starts at 225.66
      // inside the footer strip that begins at 220.
      this.FooterLabel=d.GetWidgets().Create(StringTable.FooterLabelName(), Widget.CommandCode.Two, StringTable.EmptyStyle(), StringTable.FooterLabelText(), 225.66f, 387.87f, 47f, 21f);
      if (this.FooterLabel != null) {
        this.FooterLabel.SetFont(StringTable.DefaultFont());
        this.FooterLabel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        this.FooterLabel.SetScale(0.9f, 0.9f);
        this.FooterLabel.SetAlign(TextBlock.HorizontalAlign.Right);
        this.FooterLabel.SetHint(StringTable.FooterLabelHint());
      } else {
        e=false;
      }
      // FooterCheckBox uses command code One, where most widgets use Two. It passes the default
      // font string in the style position.
      this.FooterCheckBox=d.GetWidgets().Create(StringTable.FooterCheckBoxName(), Widget.CommandCode.One, StringTable.DefaultFont(), StringTable.CheckBoxText(), 276.66f, 387.87f, 80.61f, 20f);
      if (this.FooterCheckBox != null) {
        // FooterCheckBox and FooterNoteBox are the only desktop widgets switched to auto size. The
        // switch is made before their font, colour and scale are set.
        this.FooterCheckBox.SetAutoSize(true);
        this.FooterCheckBox.SetFont(StringTable.DefaultFont());
        this.FooterCheckBox.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        this.FooterCheckBox.SetScale(0.9f, 0.9f);
        this.FooterCheckBox.SetAlign(TextBlock.HorizontalAlign.Center);
      } else {
        e=false;
      }
      // FooterValueBox starts at 365, nine past the check box's 356.27 end of first plus third
      // figure. It is right-aligned with its own hint.
      this.FooterValueBox=d.GetWidgets().Create(StringTable.FooterValueBoxName(), Widget.CommandCode.Two, StringTable.EmptyStyle(), StringTable.FooterNoteBoxName(), 365f, 387.87f, 90f, 21f);
      if (this.FooterValueBox != null) {
        this.FooterValueBox.SetFont(StringTable.DefaultFont());
        this.FooterValueBox.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        this.FooterValueBox.SetScale(0.9f, 0.9f);
        this.FooterValueBox.SetAlign(TextBlock.HorizontalAlign.Right);
        this.FooterValueBox.SetHint(StringTable.FooterValueHint());
      } else {
        e=false;
      }
      // FooterNoteBox is the only widget in the file created with command code Seven. Like the
      // check box, it takes the default font string as its style and is then auto-sized.
      this.FooterNoteBox=d.GetWidgets().Create(StringTable.FooterNoteBoxName(), Widget.CommandCode.Seven, StringTable.DefaultFont(), StringTable.NoteText(), 458.22f, 387.87f, 119f, 20f);
      if (this.FooterNoteBox != null) {
        this.FooterNoteBox.SetAutoSize(true);
        this.FooterNoteBox.SetFont(StringTable.DefaultFont());
        this.FooterNoteBox.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        this.FooterNoteBox.SetScale(0.9f, 0.9f);
        this.FooterNoteBox.SetAlign(TextBlock.HorizontalAlign.Center);
      } else {
        e=false;
      }
      // FooterHintLabel is the only desktop widget with the button style and command code One. Its
      // text comes from Text20, and it is the last widget made, at 583.66.
      this.FooterHintLabel=d.GetWidgets().Create(StringTable.FooterHintLabelName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.Text20(), 583.66f, 388.87f, 23f, 18f);
      if (this.FooterHintLabel != null) {
        this.FooterHintLabel.SetFont(StringTable.DefaultFont());
        this.FooterHintLabel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        this.FooterHintLabel.SetScale(0.9f, 0.9f);
        this.FooterHintLabel.SetAlign(TextBlock.HorizontalAlign.Center);
      } else {
        e=false;
      }
      // One error line covers any number of failed widgets. Which widgets are missing can only be
      // found by checking the fields for null.
      if (!e) {
        Log.Error(StringTable.WidgetsFailedMessage());
        return false;
      }
      return true;
    }

    /// <summary>
    /// Follows the same sequence as BuildDesktopPage with the phone portrait layout and
    /// ConfigurePhonePortrait. It returns null only when AddPanel fails; otherwise it returns the
    /// page, attached to this screen even if configuration failed.
    /// </summary>
    public Panel BuildPhonePortraitPage(Workspace d) {
      this.CurrentPage=null;
      Panel.PageOptions e=new Panel.PageOptions();
      e.BIX=Panel.PageKind.Standard;
      e.BIx=0f;
      e.BIY=0f;
      e.BIy=640f;
      e.BIZ=480f;
      e.BIz=Panel.PageMode.Normal;
      e.BiA=false;
      e.Bia=false;
      e.BiB=false;
      e.BiC=StringTable.EmptyStyle();
      e.BiF=null;
      e.BiG=null;
      e.Bic=StringTable.EmptyStyle();
      e.BiD=StringTable.PageBackground();
      e.Bib=null;
      e.Bie=null;
      e.Bif=null;
      e.Big=null;
      e.BiH=null;
      e.Bih=null;
      d.SetLayout(DeviceProfile.Layout.PhonePortrait);
      this.CurrentPage=d.AddPanel(StringTable.PageName(), ref e);
      if (this.CurrentPage == null) {
        Log.Error(StringTable.PageFailedMessage());
        return null;
      }
      this.CurrentPage.SetColour(1.0f, 1.0f, 1.0f, 1.0f);
      this.CurrentPage.SetScale(1.0f, 1.0f);
      this.CurrentPage.SetAlign(TextBlock.HorizontalAlign.Left);
      this.CurrentPage.SetOffset(0f, 0f);
      // A false result from ConfigurePhonePortrait is logged here and not passed on. The caller
      // still receives the page.
      if (!this.ConfigurePhonePortrait(this.CurrentPage)) {
        Log.Error(StringTable.PageSetupFailedMessage());
      }
      this.CurrentPage.SetScreen(this);
      return this.CurrentPage;
    }

    /// <summary>
    /// Builds a single column of rows for phone portrait. It resets the Detail fields, badges,
    /// arrows, value boxes, DetailNoteBox and the two footer fields it fills; the desktop-only
    /// fields keep whatever they held. As in ConfigureDesktop, a failed Create clears e but does
    /// not stop the remaining widgets from being made.
    /// </summary>
    public bool ConfigurePhonePortrait(Panel d) {
      this.DetailPanel=null;
      this.DetailValueBox=null;
      this.DetailSubValueBox=null;
      this.DetailTagBox=null;
      this.FirstBadge=null;
      this.FirstValueBox=null;
      this.FirstArrow=null;
      this.SecondArrow=null;
      this.ThirdArrow=null;
      this.SecondBadge=null;
      this.SecondValueBox=null;
      this.FourthArrow=null;
      this.ThirdBadge=null;
      this.ThirdValueBox=null;
      this.FifthArrow=null;
      this.DetailNoteBox=null;
      this.FooterLabel=null;
      this.FooterCheckBox=null;
      if (d == null) {
        Log.Error(StringTable.NullPanelMessage());
        return false;
      }
      bool e=true;
      // DetailPanel uses the frame style and figures 381, 110, 243 and 363. All later widgets
      // start at 395 to 410, inside that first-figure range.
      this.DetailPanel=d.GetWidgets().Create(StringTable.DetailPanelName(), Widget.CommandCode.Two, StringTable.FrameStyle(), StringTable.Text29(), 381f, 110f, 243f, 363f);
      if (this.DetailPanel != null) {
        this.DetailPanel.SetFont(StringTable.DefaultFont());
        this.DetailPanel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        this.DetailPanel.SetScale(1.0f, 1.0f);
        this.DetailPanel.SetAlign(TextBlock.HorizontalAlign.Center);
      } else {
        e=false;
      }
      // The three button boxes use their own names as text, command code One and a hint each.
      // DetailValueBox fills its row with third figure 215; the sub-value and tag boxes share the
      // next row at 395 and 510, with 105 and 100.
      this.DetailValueBox=d.GetWidgets().Create(StringTable.DetailValueBoxName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.DetailValueBoxName(), 395f, 122f, 215f, 35f);
      if (this.DetailValueBox != null) {
        this.DetailValueBox.SetFont(StringTable.DefaultFont());
        this.DetailValueBox.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        this.DetailValueBox.SetScale(1.0f, 1.0f);
        this.DetailValueBox.SetAlign(TextBlock.HorizontalAlign.Center);
        this.DetailValueBox.SetHint(StringTable.DetailValueHint());
      } else {
        e=false;
      }
      this.DetailSubValueBox=d.GetWidgets().Create(StringTable.DetailSubValueBoxName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.DetailSubValueBoxName(), 395f, 164f, 105f, 35f);
      if (this.DetailSubValueBox != null) {
        this.DetailSubValueBox.SetFont(StringTable.DefaultFont());
        this.DetailSubValueBox.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        this.DetailSubValueBox.SetScale(1.0f, 1.0f);
        this.DetailSubValueBox.SetAlign(TextBlock.HorizontalAlign.Center);
        this.DetailSubValueBox.SetHint(StringTable.DetailSubValueHint());
      } else {
        e=false;
      }
      this.DetailTagBox=d.GetWidgets().Create(StringTable.DetailTagBoxName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.DetailTagBoxName(), 510f, 164f, 100f, 35f);
      if (this.DetailTagBox != null) {
        this.DetailTagBox.SetFont(StringTable.DefaultFont());
        this.DetailTagBox.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        this.DetailTagBox.SetScale(1.0f, 1.0f);
        this.DetailTagBox.SetAlign(TextBlock.HorizontalAlign.Center);
        this.DetailTagBox.SetHint(StringTable.DetailTagHint());
      } else {
        e=false;
      }
      // Each badge is a full row with third figure 212 and the row style. Rows start at 205, 236
      // and 267, a step of 31, and no badge gets a background in this layout.
      this.FirstBadge=d.GetWidgets().Create(StringTable.FirstBadgeName(), Widget.CommandCode.Two, StringTable.RowStyle(), StringTable.Text29(), 398f, 205f, 212f, 32f);
      if (this.FirstBadge != null) {
        this.FirstBadge.SetFont(StringTable.DefaultFont());
        this.FirstBadge.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        this.FirstBadge.SetScale(1.0f, 1.0f);
        this.FirstBadge.SetAlign(TextBlock.HorizontalAlign.Center);
      } else {
        e=false;
      }
      // Each value box starts 5 below its row (210, 241, 272) and at 397, one before the badge's
      // 398.
      this.FirstValueBox=d.GetWidgets().Create(StringTable.FirstValueBoxName(), Widget.CommandCode.Two, StringTable.EmptyStyle(), StringTable.FirstValueText(), 397f, 210f, 178f, 15f);
      if (this.FirstValueBox != null) {
        this.FirstValueBox.SetFont(StringTable.DefaultFont());
        this.FirstValueBox.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        this.FirstValueBox.SetScale(1.0f, 1.0f);
        // Phone portrait left-aligns the value boxes, while the other four layouts right-align
        // them.
        this.FirstValueBox.SetAlign(TextBlock.HorizontalAlign.Left);
        this.FirstValueBox.SetHint(StringTable.FirstValueHint());
      } else {
        e=false;
      }
      // The first row holds three arrows with third figure 61 at 406, 472 and 538, a step of 66.
      // They share the fourth figure 6 and sit at 226, 21 below the row's 205.
      this.FirstArrow=d.GetWidgets().Create(StringTable.FirstArrowName(), Widget.CommandCode.Two, StringTable.ArrowStyle(), StringTable.Text29(), 406f, 226f, 61f, 6f);
      if (this.FirstArrow != null) {
        this.FirstArrow.SetFont(StringTable.DefaultFont());
        this.FirstArrow.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        this.FirstArrow.SetScale(1.0f, 1.0f);
        this.FirstArrow.SetAlign(TextBlock.HorizontalAlign.Center);
      } else {
        e=false;
      }
      this.SecondArrow=d.GetWidgets().Create(StringTable.SecondArrowName(), Widget.CommandCode.Two, StringTable.ArrowStyle(), StringTable.Text29(), 472f, 226f, 61f, 6f);
      if (this.SecondArrow != null) {
        this.SecondArrow.SetFont(StringTable.DefaultFont());
        this.SecondArrow.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        this.SecondArrow.SetScale(1.0f, 1.0f);
        this.SecondArrow.SetAlign(TextBlock.HorizontalAlign.Center);
      } else {
        e=false;
      }
      this.ThirdArrow=d.GetWidgets().Create(StringTable.ThirdArrowName(), Widget.CommandCode.Two, StringTable.ArrowStyle(), StringTable.Text29(), 538f, 226f, 61f, 6f);
      if (this.ThirdArrow != null) {
        this.ThirdArrow.SetFont(StringTable.DefaultFont());
        this.ThirdArrow.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        this.ThirdArrow.SetScale(1.0f, 1.0f);
        this.ThirdArrow.SetAlign(TextBlock.HorizontalAlign.Center);
      } else {
        e=false;
      }
      // The second badge starts 31 below the first. Its row holds only FourthArrow, with third
      // figure 193 at 406.
      this.SecondBadge=d.GetWidgets().Create(StringTable.SecondBadgeName(), Widget.CommandCode.Two, StringTable.RowStyle(), StringTable.Text29(), 398f, 236f, 212f, 32f);
      if (this.SecondBadge != null) {
        this.SecondBadge.SetFont(StringTable.DefaultFont());
        this.SecondBadge.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        this.SecondBadge.SetScale(1.0f, 1.0f);
        this.SecondBadge.SetAlign(TextBlock.HorizontalAlign.Center);
      } else {
        e=false;
      }
      this.SecondValueBox=d.GetWidgets().Create(StringTable.SecondValueBoxName(), Widget.CommandCode.Two, StringTable.EmptyStyle(), StringTable.FourthArrowName(), 397f, 241f, 178f, 15f);
      if (this.SecondValueBox != null) {
        this.SecondValueBox.SetFont(StringTable.DefaultFont());
        this.SecondValueBox.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        this.SecondValueBox.SetScale(1.0f, 1.0f);
        this.SecondValueBox.SetAlign(TextBlock.HorizontalAlign.Left);
        this.SecondValueBox.SetHint(StringTable.SecondValueHint());
      } else {
        e=false;
      }
      // FourthArrow and FifthArrow use 193 for the third figure where the first-row arrows use 61.
      // They start at 257 and 288, each 21 past its row.
      this.FourthArrow=d.GetWidgets().Create(StringTable.FourthArrowName(), Widget.CommandCode.Two, StringTable.ArrowStyle(), StringTable.Text29(), 406f, 257f, 193f, 6f);
      if (this.FourthArrow != null) {
        this.FourthArrow.SetFont(StringTable.DefaultFont());
        this.FourthArrow.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        this.FourthArrow.SetScale(1.0f, 1.0f);
        this.FourthArrow.SetAlign(TextBlock.HorizontalAlign.Center);
      } else {
        e=false;
      }
      this.ThirdBadge=d.GetWidgets().Create(StringTable.ThirdBadgeName(), Widget.CommandCode.Two, StringTable.RowStyle(), StringTable.Text29(), 398f, 267f, 212f, 32f);
      if (this.ThirdBadge != null) {
        this.ThirdBadge.SetFont(StringTable.DefaultFont());
        this.ThirdBadge.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        this.ThirdBadge.SetScale(1.0f, 1.0f);
        this.ThirdBadge.SetAlign(TextBlock.HorizontalAlign.Center);
      } else {
        e=false;
      }
      // ThirdValueBox at 272 completes the third row. Like the second, it takes its text from a
      // string table entry and is left-aligned.
      this.ThirdValueBox=d.GetWidgets().Create(StringTable.ThirdValueBoxName(), Widget.CommandCode.Two, StringTable.EmptyStyle(), StringTable.FifthArrowName(), 397f, 272f, 178f, 15f);
      if (this.ThirdValueBox != null) {
        this.ThirdValueBox.SetFont(StringTable.DefaultFont());
        this.ThirdValueBox.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        this.ThirdValueBox.SetScale(1.0f, 1.0f);
        this.ThirdValueBox.SetAlign(TextBlock.HorizontalAlign.Left);
        this.ThirdValueBox.SetHint(StringTable.ThirdValueHint());
      } else {
        e=false;
      }
      this.FifthArrow=d.GetWidgets().Create(StringTable.FifthArrowName(), Widget.CommandCode.Two, StringTable.ArrowStyle(), StringTable.Text29(), 406f, 288f, 193f, 6f);
      if (this.FifthArrow != null) {
        this.FifthArrow.SetFont(StringTable.DefaultFont());
        this.FifthArrow.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        this.FifthArrow.SetScale(1.0f, 1.0f);
        this.FifthArrow.SetAlign(TextBlock.HorizontalAlign.Center);
      } else {
        e=false;
      }
      // DetailNoteBox is made only in this layout and starts at 301, after the three rows. The
      // footer label and check box that follow start at 305 and 323.
      this.DetailNoteBox=d.GetWidgets().Create(StringTable.DetailNoteBoxName(), Widget.CommandCode.Two, StringTable.RowStyle(), StringTable.Text29(), 398f, 301f, 212f, 51f);
      if (this.DetailNoteBox != null) {
        this.DetailNoteBox.SetFont(StringTable.DefaultFont());
        this.DetailNoteBox.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        this.DetailNoteBox.SetScale(1.0f, 1.0f);
        this.DetailNoteBox.SetAlign(TextBlock.HorizontalAlign.Center);
      } else {
        e=false;
      }
      this.FooterLabel=d.GetWidgets().Create(StringTable.FooterLabelName(), Widget.CommandCode.Two, StringTable.EmptyStyle(), StringTable.FooterLabelText(), 397f, 305f, 178f, 15f);
      if (this.FooterLabel != null) {
        this.FooterLabel.SetFont(StringTable.DefaultFont());
        this.FooterLabel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        this.FooterLabel.SetScale(1.0f, 1.0f);
        this.FooterLabel.SetAlign(TextBlock.HorizontalAlign.Left);
        this.FooterLabel.SetHint(StringTable.FooterLabelHint());
      } else {
        e=false;
      }
      // FooterCheckBox is not auto-sized here, unlike the desktop one, and keeps the 0.9 scale.
      this.FooterCheckBox=d.GetWidgets().Create(StringTable.FooterCheckBoxName(), Widget.CommandCode.One, StringTable.DefaultFont(), StringTable.CheckBoxText(), 410f, 323f, 185f, 23f);
      if (this.FooterCheckBox != null) {
        this.FooterCheckBox.SetFont(StringTable.DefaultFont());
        this.FooterCheckBox.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        this.FooterCheckBox.SetScale(0.9f, 0.9f);
        this.FooterCheckBox.SetAlign(TextBlock.HorizontalAlign.Center);
      } else {
        e=false;
      }
      if (!e) {
        Log.Error(StringTable.WidgetsFailedMessage());
        return false;
      }
      return true;
    }

    /// <summary>
    /// Phone landscape builder: same options and page styling as the others, with
    /// ConfigurePhoneLandscape supplying the widgets.
    /// </summary>
    public Panel BuildPhoneLandscapePage(Workspace d) {
      this.CurrentPage=null;
      Panel.PageOptions e=new Panel.PageOptions();
      e.BIX=Panel.PageKind.Standard;
      e.BIx=0f;
      e.BIY=0f;
      e.BIy=640f;
      e.BIZ=480f;
      e.BIz=Panel.PageMode.Normal;
      e.BiA=false;
      e.Bia=false;
      e.BiB=false;
      e.BiC=StringTable.EmptyStyle();
      e.BiF=null;
      e.BiG=null;
      e.Bic=StringTable.EmptyStyle();
      e.BiD=StringTable.PageBackground();
      e.Bib=null;
      e.Bie=null;
      e.Bif=null;
      e.Big=null;
      e.BiH=null;
      e.Bih=null;
      // As in every builder, the workspace switches to this builder's own layout just before its
      // panel is added.
      d.SetLayout(DeviceProfile.Layout.PhoneLandscape);
      this.CurrentPage=d.AddPanel(StringTable.PageName(), ref e);
      if (this.CurrentPage == null) {
        Log.Error(StringTable.PageFailedMessage());
        return null;
      }
      this.CurrentPage.SetColour(1.0f, 1.0f, 1.0f, 1.0f);
      this.CurrentPage.SetScale(1.0f, 1.0f);
      this.CurrentPage.SetAlign(TextBlock.HorizontalAlign.Left);
      this.CurrentPage.SetOffset(0f, 0f);
      // A configuration failure is only logged. The page is still attached to this screen and
      // returned.
      if (!this.ConfigurePhoneLandscape(this.CurrentPage)) {
        Log.Error(StringTable.PageSetupFailedMessage());
      }
      this.CurrentPage.SetScreen(this);
      return this.CurrentPage;
    }

    /// <summary>
    /// Lays out two columns. Value boxes and the footer label sit on the left at 340; badges,
    /// arrows and the check box sit on the right from 470 or 475. It resets the same fields as the
    /// tablet methods, leaving DetailNoteBox and the desktop-only fields unchanged. Widgets are
    /// created in tag, value, sub-value order, although the sub-value box is placed between the
    /// other two.
    /// </summary>
    public bool ConfigurePhoneLandscape(Panel d) {
      this.DetailPanel=null;
      this.DetailTagBox=null;
      this.DetailValueBox=null;
      this.DetailSubValueBox=null;
      this.FirstValueBox=null;
      this.FirstBadge=null;
      this.FirstArrow=null;
      this.SecondArrow=null;
      this.ThirdArrow=null;
      this.SecondValueBox=null;
      this.SecondBadge=null;
      this.FourthArrow=null;
      this.ThirdValueBox=null;
      this.ThirdBadge=null;
      this.FifthArrow=null;
      this.FooterLabel=null;
      this.FooterCheckBox=null;
      if (d == null) {
        Log.Error(StringTable.NullPanelMessage());
        return false;
      }
      bool e=true;
      // DetailPanel uses the frame style at 330 and 145 with figures 295 and 255. The button row
      // starts 10 further in at 340 and 155.
      this.DetailPanel=d.GetWidgets().Create(StringTable.DetailPanelName(), Widget.CommandCode.Two, StringTable.FrameStyle(), StringTable.Text29(), 330f, 145f, 295f, 255f);
      if (this.DetailPanel != null) {
        this.DetailPanel.SetFont(StringTable.DefaultFont());
        this.DetailPanel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        this.DetailPanel.SetScale(1.0f, 1.0f);
        this.DetailPanel.SetAlign(TextBlock.HorizontalAlign.Center);
      } else {
        e=false;
      }
      // The three button boxes are auto-sized in this layout only. They are placed at 340, 530 and
      // 435; sorted, that gives 340, 435, 530, a step of 95, with the tag box first and the value
      // box last.
      this.DetailTagBox=d.GetWidgets().Create(StringTable.DetailTagBoxName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.DetailTagBoxName(), 340f, 155f, 85f, 50f);
      if (this.DetailTagBox != null) {
        this.DetailTagBox.SetAutoSize(true);
        this.DetailTagBox.SetFont(StringTable.DefaultFont());
        this.DetailTagBox.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        this.DetailTagBox.SetScale(1.0f, 1.0f);
        this.DetailTagBox.SetAlign(TextBlock.HorizontalAlign.Center);
        this.DetailTagBox.SetHint(StringTable.DetailTagHint());
      } else {
        e=false;
      }
      this.DetailValueBox=d.GetWidgets().Create(StringTable.DetailValueBoxName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.DetailValueBoxName(), 530f, 155f, 85f, 50f);
      if (this.DetailValueBox != null) {
        this.DetailValueBox.SetAutoSize(true);
        this.DetailValueBox.SetFont(StringTable.DefaultFont());
        this.DetailValueBox.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        this.DetailValueBox.SetScale(1.0f, 1.0f);
        this.DetailValueBox.SetAlign(TextBlock.HorizontalAlign.Center);
        this.DetailValueBox.SetHint(StringTable.DetailValueHint());
      } else {
        e=false;
      }
      this.DetailSubValueBox=d.GetWidgets().Create(StringTable.DetailSubValueBoxName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.DetailSubValueBoxName(), 435f, 155f, 85f, 50f);
      if (this.DetailSubValueBox != null) {
        this.DetailSubValueBox.SetAutoSize(true);
        this.DetailSubValueBox.SetFont(StringTable.DefaultFont());
        this.DetailSubValueBox.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        this.DetailSubValueBox.SetScale(1.0f, 1.0f);
        this.DetailSubValueBox.SetAlign(TextBlock.HorizontalAlign.Center);
        this.DetailSubValueBox.SetHint(StringTable.DetailSubValueHint());
      } else {
        e=false;
      }
      // Rows start at 235, 270 and 305, a step of 35. Each value box is right-aligned at scale
      // 0.9, and each badge uses the panel style.
      this.FirstValueBox=d.GetWidgets().Create(StringTable.FirstValueBoxName(), Widget.CommandCode.Two, StringTable.EmptyStyle(), StringTable.FirstValueText(), 340f, 235f, 125f, 28f);
      if (this.FirstValueBox != null) {
        this.FirstValueBox.SetFont(StringTable.DefaultFont());
        this.FirstValueBox.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        this.FirstValueBox.SetScale(0.9f, 0.9f);
        this.FirstValueBox.SetAlign(TextBlock.HorizontalAlign.Right);
        this.FirstValueBox.SetHint(StringTable.FirstValueHint());
      } else {
        e=false;
      }
      // FirstBadge at 470, with third figure 68.34, holds the three arrows at 475, 495 and 515.
      // Each arrow has figures 19 and 18, and they step by 20.
      this.FirstBadge=d.GetWidgets().Create(StringTable.FirstBadgeName(), Widget.CommandCode.Two, StringTable.PanelStyle(), StringTable.Text29(), 470f, 235f, 68.34f, 28f);
      if (this.FirstBadge != null) {
        this.FirstBadge.SetFont(StringTable.DefaultFont());
        this.FirstBadge.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        this.FirstBadge.SetScale(1.0f, 1.0f);
        this.FirstBadge.SetAlign(TextBlock.HorizontalAlign.Center);
      } else {
        e=false;
      }
      this.FirstArrow=d.GetWidgets().Create(StringTable.FirstArrowName(), Widget.CommandCode.Two, StringTable.ArrowStyle(), StringTable.Text29(), 475f, 240f, 19f, 18f);
      if (this.FirstArrow != null) {
        this.FirstArrow.SetFont(StringTable.DefaultFont());
        this.FirstArrow.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        this.FirstArrow.SetScale(1.0f, 1.0f);
        this.FirstArrow.SetAlign(TextBlock.HorizontalAlign.Center);
      } else {
        e=false;
      }
      this.SecondArrow=d.GetWidgets().Create(StringTable.SecondArrowName(), Widget.CommandCode.Two, StringTable.ArrowStyle(), StringTable.Text29(), 495f, 240f, 19f, 18f);
      if (this.SecondArrow != null) {
        this.SecondArrow.SetFont(StringTable.DefaultFont());
        this.SecondArrow.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        this.SecondArrow.SetScale(1.0f, 1.0f);
        this.SecondArrow.SetAlign(TextBlock.HorizontalAlign.Center);
      } else {
        e=false;
      }
      this.ThirdArrow=d.GetWidgets().Create(StringTable.ThirdArrowName(), Widget.CommandCode.Two, StringTable.ArrowStyle(), StringTable.Text29(), 515f, 240f, 19f, 18f);
      if (this.ThirdArrow != null) {
        this.ThirdArrow.SetFont(StringTable.DefaultFont());
        this.ThirdArrow.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        this.ThirdArrow.SetScale(1.0f, 1.0f);
        this.ThirdArrow.SetAlign(TextBlock.HorizontalAlign.Center);
      } else {
        e=false;
      }
      // SecondValueBox starts at 270, the second row, with the same 125 and 28 as the first value
      // box.
      this.SecondValueBox=d.GetWidgets().Create(StringTable.SecondValueBoxName(), Widget.CommandCode.Two, StringTable.EmptyStyle(), StringTable.FourthArrowName(), 340f, 270f, 125f, 28f);
      if (this.SecondValueBox != null) {
        this.SecondValueBox.SetFont(StringTable.DefaultFont());
        this.SecondValueBox.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        this.SecondValueBox.SetScale(0.9f, 0.9f);
        this.SecondValueBox.SetAlign(TextBlock.HorizontalAlign.Right);
        this.SecondValueBox.SetHint(StringTable.SecondValueHint());
      } else {
        e=false;
      }
      // The second and third badges grow to 141 in the third figure. Each holds one arrow with
      // 132, starting 5 in at 475.
      this.SecondBadge=d.GetWidgets().Create(StringTable.SecondBadgeName(), Widget.CommandCode.Two, StringTable.PanelStyle(), StringTable.Text29(), 470f, 270f, 141f, 28f);
      if (this.SecondBadge != null) {
        this.SecondBadge.SetFont(StringTable.DefaultFont());
        this.SecondBadge.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        this.SecondBadge.SetScale(1.0f, 1.0f);
        this.SecondBadge.SetAlign(TextBlock.HorizontalAlign.Center);
      } else {
        e=false;
      }
      this.FourthArrow=d.GetWidgets().Create(StringTable.FourthArrowName(), Widget.CommandCode.Two, StringTable.ArrowStyle(), StringTable.Text29(), 475f, 275f, 132f, 18f);
      if (this.FourthArrow != null) {
        this.FourthArrow.SetFont(StringTable.DefaultFont());
        this.FourthArrow.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        this.FourthArrow.SetScale(1.0f, 1.0f);
        this.FourthArrow.SetAlign(TextBlock.HorizontalAlign.Center);
      } else {
        e=false;
      }
      // ThirdValueBox at 305 starts the last row, 35 after the second.
      this.ThirdValueBox=d.GetWidgets().Create(StringTable.ThirdValueBoxName(), Widget.CommandCode.Two, StringTable.EmptyStyle(), StringTable.FifthArrowName(), 340f, 305f, 125f, 28f);
      if (this.ThirdValueBox != null) {
        this.ThirdValueBox.SetFont(StringTable.DefaultFont());
        this.ThirdValueBox.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        this.ThirdValueBox.SetScale(0.9f, 0.9f);
        this.ThirdValueBox.SetAlign(TextBlock.HorizontalAlign.Right);
        this.ThirdValueBox.SetHint(StringTable.ThirdValueHint());
      } else {
        e=false;
      }
      this.ThirdBadge=d.GetWidgets().Create(StringTable.ThirdBadgeName(), Widget.CommandCode.Two, StringTable.PanelStyle(), StringTable.Text29(), 470f, 305f, 141f, 28f);
      if (this.ThirdBadge != null) {
        this.ThirdBadge.SetFont(StringTable.DefaultFont());
        this.ThirdBadge.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        this.ThirdBadge.SetScale(1.0f, 1.0f);
        this.ThirdBadge.SetAlign(TextBlock.HorizontalAlign.Center);
      } else {
        e=false;
      }
      this.FifthArrow=d.GetWidgets().Create(StringTable.FifthArrowName(), Widget.CommandCode.Two, StringTable.ArrowStyle(), StringTable.Text29(), 475f, 310f, 132f, 18f);
      if (this.FifthArrow != null) {
        this.FifthArrow.SetFont(StringTable.DefaultFont());
        this.FifthArrow.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        this.FifthArrow.SetScale(1.0f, 1.0f);
        this.FifthArrow.SetAlign(TextBlock.HorizontalAlign.Center);
      } else {
        e=false;
      }
      // The footer row starts at 355, 50 after the last row at 305. The label takes the left
      // column and the check box the right.
      this.FooterLabel=d.GetWidgets().Create(StringTable.FooterLabelName(), Widget.CommandCode.Two, StringTable.EmptyStyle(), StringTable.FooterLabelText(), 340f, 355f, 125f, 30f);
      if (this.FooterLabel != null) {
        this.FooterLabel.SetFont(StringTable.DefaultFont());
        this.FooterLabel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        this.FooterLabel.SetScale(0.9f, 0.9f);
        this.FooterLabel.SetAlign(TextBlock.HorizontalAlign.Right);
        this.FooterLabel.SetHint(StringTable.FooterLabelHint());
      } else {
        e=false;
      }
      this.FooterCheckBox=d.GetWidgets().Create(StringTable.FooterCheckBoxName(), Widget.CommandCode.One, StringTable.DefaultFont(), StringTable.CheckBoxText(), 475f, 355f, 132f, 30f);
      if (this.FooterCheckBox != null) {
        this.FooterCheckBox.SetFont(StringTable.DefaultFont());
        this.FooterCheckBox.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        this.FooterCheckBox.SetScale(0.9f, 0.9f);
        this.FooterCheckBox.SetAlign(TextBlock.HorizontalAlign.Center);
      } else {
        e=false;
      }
      if (!e) {
        Log.Error(StringTable.WidgetsFailedMessage());
        return false;
      }
      return true;
    }

    /// <summary>
    /// Tablet portrait builder. Its flow is identical to the other builders, and
    /// ConfigureTabletPortrait fills the page.
    /// </summary>
    public Panel BuildTabletPortraitPage(Workspace d) {
      this.CurrentPage=null;
      Panel.PageOptions e=new Panel.PageOptions();
      e.BIX=Panel.PageKind.Standard;
      e.BIx=0f;
      e.BIY=0f;
      e.BIy=640f;
      e.BIZ=480f;
      e.BIz=Panel.PageMode.Normal;
      e.BiA=false;
      e.Bia=false;
      e.BiB=false;
      e.BiC=StringTable.EmptyStyle();
      e.BiF=null;
      e.BiG=null;
      e.Bic=StringTable.EmptyStyle();
      e.BiD=StringTable.PageBackground();
      e.Bib=null;
      e.Bie=null;
      e.Bif=null;
      e.Big=null;
      e.BiH=null;
      e.Bih=null;
      d.SetLayout(DeviceProfile.Layout.TabletPortrait);
      this.CurrentPage=d.AddPanel(StringTable.PageName(), ref e);
      if (this.CurrentPage == null) {
        Log.Error(StringTable.PageFailedMessage());
        return null;
      }
      this.CurrentPage.SetColour(1.0f, 1.0f, 1.0f, 1.0f);
      this.CurrentPage.SetScale(1.0f, 1.0f);
      this.CurrentPage.SetAlign(TextBlock.HorizontalAlign.Left);
      this.CurrentPage.SetOffset(0f, 0f);
      if (!this.ConfigureTabletPortrait(this.CurrentPage)) {
        Log.Error(StringTable.PageSetupFailedMessage());
      }
      this.CurrentPage.SetScreen(this);
      return this.CurrentPage;
    }

    /// <summary>
    /// Uses the same widget set and reset list as phone landscape, but with the detail frame style
    /// for DetailPanel, no auto sizing, unit scale on the value boxes and tighter vertical spacing.
    /// </summary>
    public bool ConfigureTabletPortrait(Panel d) {
      this.DetailPanel=null;
      this.DetailTagBox=null;
      this.DetailValueBox=null;
      this.DetailSubValueBox=null;
      this.FirstValueBox=null;
      this.FirstBadge=null;
      this.FirstArrow=null;
      this.SecondArrow=null;
      this.ThirdArrow=null;
      this.SecondValueBox=null;
      this.SecondBadge=null;
      this.FourthArrow=null;
      this.ThirdValueBox=null;
      this.ThirdBadge=null;
      this.FifthArrow=null;
      this.FooterLabel=null;
      this.FooterCheckBox=null;
      if (d == null) {
        Log.Error(StringTable.NullPanelMessage());
        return false;
      }
      bool e=true;
      // DetailPanel starts at 330 and 95 with figures 305 and 200, and uses the detail frame style
      // instead of the frame style of the phone layouts.
      this.DetailPanel=d.GetWidgets().Create(StringTable.DetailPanelName(), Widget.CommandCode.Two, StringTable.DetailFrameStyle(), StringTable.Text29(), 330f, 95f, 305f, 200f);
      if (this.DetailPanel != null) {
        this.DetailPanel.SetFont(StringTable.DefaultFont());
        this.DetailPanel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        this.DetailPanel.SetScale(1.0f, 1.0f);
        this.DetailPanel.SetAlign(TextBlock.HorizontalAlign.Center);
      } else {
        e=false;
      }
      // Button boxes are placed left to right in creation order: tag at 345, value at 440,
      // sub-value at 535. That is a step of 95, and all three use figures 85 and 25.
      this.DetailTagBox=d.GetWidgets().Create(StringTable.DetailTagBoxName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.DetailTagBoxName(), 345f, 105f, 85f, 25f);
      if (this.DetailTagBox != null) {
        this.DetailTagBox.SetFont(StringTable.DefaultFont());
        this.DetailTagBox.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        this.DetailTagBox.SetScale(1.0f, 1.0f);
        this.DetailTagBox.SetAlign(TextBlock.HorizontalAlign.Center);
        this.DetailTagBox.SetHint(StringTable.DetailTagHint());
      } else {
        e=false;
      }
      this.DetailValueBox=d.GetWidgets().Create(StringTable.DetailValueBoxName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.DetailValueBoxName(), 440f, 105f, 85f, 25f);
      if (this.DetailValueBox != null) {
        this.DetailValueBox.SetFont(StringTable.DefaultFont());
        this.DetailValueBox.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        this.DetailValueBox.SetScale(1.0f, 1.0f);
        this.DetailValueBox.SetAlign(TextBlock.HorizontalAlign.Center);
        this.DetailValueBox.SetHint(StringTable.DetailValueHint());
      } else {
        e=false;
      }
      this.DetailSubValueBox=d.GetWidgets().Create(StringTable.DetailSubValueBoxName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.DetailSubValueBoxName(), 535f, 105f, 85f, 25f);
      if (this.DetailSubValueBox != null) {
        this.DetailSubValueBox.SetFont(StringTable.DefaultFont());
        this.DetailSubValueBox.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        this.DetailSubValueBox.SetScale(1.0f, 1.0f);
        this.DetailSubValueBox.SetAlign(TextBlock.HorizontalAlign.Center);
        this.DetailSubValueBox.SetHint(StringTable.DetailSubValueHint());
      } else {
        e=false;
      }
      // Value boxes start at 344.43. Rows begin at 155, 180 and 210, so the first step is 25 and
      // the second 30.
      this.FirstValueBox=d.GetWidgets().Create(StringTable.FirstValueBoxName(), Widget.CommandCode.Two, StringTable.EmptyStyle(), StringTable.FirstValueText(), 344.43f, 155f, 105f, 23f);
      if (this.FirstValueBox != null) {
        this.FirstValueBox.SetFont(StringTable.DefaultFont());
        this.FirstValueBox.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        this.FirstValueBox.SetScale(1.0f, 1.0f);
        this.FirstValueBox.SetAlign(TextBlock.HorizontalAlign.Right);
        this.FirstValueBox.SetHint(StringTable.FirstValueHint());
      } else {
        e=false;
      }
      // Badges use the inset style here. FirstBadge at 455, with 85, holds arrows at 460, 485 and
      // 510, each with third figure 25, a step of 25.
      this.FirstBadge=d.GetWidgets().Create(StringTable.FirstBadgeName(), Widget.CommandCode.Two, StringTable.InsetStyle(), StringTable.Text29(), 455f, 155f, 85f, 23f);
      if (this.FirstBadge != null) {
        this.FirstBadge.SetFont(StringTable.DefaultFont());
        this.FirstBadge.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        this.FirstBadge.SetScale(1.0f, 1.0f);
        this.FirstBadge.SetAlign(TextBlock.HorizontalAlign.Center);
      } else {
        e=false;
      }
      this.FirstArrow=d.GetWidgets().Create(StringTable.FirstArrowName(), Widget.CommandCode.Two, StringTable.ArrowStyle(), StringTable.Text29(), 460f, 160f, 25f, 15f);
      if (this.FirstArrow != null) {
        this.FirstArrow.SetFont(StringTable.DefaultFont());
        this.FirstArrow.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        this.FirstArrow.SetScale(1.0f, 1.0f);
        this.FirstArrow.SetAlign(TextBlock.HorizontalAlign.Center);
      } else {
        e=false;
      }
      this.SecondArrow=d.GetWidgets().Create(StringTable.SecondArrowName(), Widget.CommandCode.Two, StringTable.ArrowStyle(), StringTable.Text29(), 485f, 160f, 25f, 15f);
      if (this.SecondArrow != null) {
        this.SecondArrow.SetFont(StringTable.DefaultFont());
        this.SecondArrow.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        this.SecondArrow.SetScale(1.0f, 1.0f);
        this.SecondArrow.SetAlign(TextBlock.HorizontalAlign.Center);
      } else {
        e=false;
      }
      this.ThirdArrow=d.GetWidgets().Create(StringTable.ThirdArrowName(), Widget.CommandCode.Two, StringTable.ArrowStyle(), StringTable.Text29(), 510f, 160f, 25f, 15f);
      if (this.ThirdArrow != null) {
        this.ThirdArrow.SetFont(StringTable.DefaultFont());
        this.ThirdArrow.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        this.ThirdArrow.SetScale(1.0f, 1.0f);
        this.ThirdArrow.SetAlign(TextBlock.HorizontalAlign.Center);
      } else {
        e=false;
      }
      this.SecondValueBox=d.GetWidgets().Create(StringTable.SecondValueBoxName(), Widget.CommandCode.Two, StringTable.EmptyStyle(), StringTable.FourthArrowName(), 344.43f, 180f, 105f, 23f);
      if (this.SecondValueBox != null) {
        this.SecondValueBox.SetFont(StringTable.DefaultFont());
        this.SecondValueBox.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        this.SecondValueBox.SetScale(1.0f, 1.0f);
        this.SecondValueBox.SetAlign(TextBlock.HorizontalAlign.Right);
        this.SecondValueBox.SetHint(StringTable.SecondValueHint());
      } else {
        e=false;
      }
      // SecondBadge and ThirdBadge use 160 in the third figure. Each holds one arrow with 150,
      // starting 5 in at 460.
      this.SecondBadge=d.GetWidgets().Create(StringTable.SecondBadgeName(), Widget.CommandCode.Two, StringTable.InsetStyle(), StringTable.Text29(), 455f, 180f, 160f, 23f);
      if (this.SecondBadge != null) {
        this.SecondBadge.SetFont(StringTable.DefaultFont());
        this.SecondBadge.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        this.SecondBadge.SetScale(1.0f, 1.0f);
        this.SecondBadge.SetAlign(TextBlock.HorizontalAlign.Center);
      } else {
        e=false;
      }
      this.FourthArrow=d.GetWidgets().Create(StringTable.FourthArrowName(), Widget.CommandCode.Two, StringTable.ArrowStyle(), StringTable.Text29(), 460f, 185f, 150f, 15f);
      if (this.FourthArrow != null) {
        this.FourthArrow.SetFont(StringTable.DefaultFont());
        this.FourthArrow.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        this.FourthArrow.SetScale(1.0f, 1.0f);
        this.FourthArrow.SetAlign(TextBlock.HorizontalAlign.Center);
      } else {
        e=false;
      }
      this.ThirdValueBox=d.GetWidgets().Create(StringTable.ThirdValueBoxName(), Widget.CommandCode.Two, StringTable.EmptyStyle(), StringTable.FifthArrowName(), 344.43f, 210f, 105f, 23f);
      if (this.ThirdValueBox != null) {
        this.ThirdValueBox.SetFont(StringTable.DefaultFont());
        this.ThirdValueBox.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        this.ThirdValueBox.SetScale(1.0f, 1.0f);
        this.ThirdValueBox.SetAlign(TextBlock.HorizontalAlign.Right);
        this.ThirdValueBox.SetHint(StringTable.ThirdValueHint());
      } else {
        e=false;
      }
      // ThirdBadge at 210 sits 30 after the second row, against 25 between the first two rows.
      this.ThirdBadge=d.GetWidgets().Create(StringTable.ThirdBadgeName(), Widget.CommandCode.Two, StringTable.InsetStyle(), StringTable.Text29(), 455f, 210f, 160f, 23f);
      if (this.ThirdBadge != null) {
        this.ThirdBadge.SetFont(StringTable.DefaultFont());
        this.ThirdBadge.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        this.ThirdBadge.SetScale(1.0f, 1.0f);
        this.ThirdBadge.SetAlign(TextBlock.HorizontalAlign.Center);
      } else {
        e=false;
      }
      this.FifthArrow=d.GetWidgets().Create(StringTable.FifthArrowName(), Widget.CommandCode.Two, StringTable.ArrowStyle(), StringTable.Text29(), 460f, 215f, 150f, 15f);
      if (this.FifthArrow != null) {
        this.FifthArrow.SetFont(StringTable.DefaultFont());
        this.FifthArrow.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        this.FifthArrow.SetScale(1.0f, 1.0f);
        this.FifthArrow.SetAlign(TextBlock.HorizontalAlign.Center);
      } else {
        e=false;
      }
      // Footer label and check box both start at 260, 50 after the last row at 210.
      this.FooterLabel=d.GetWidgets().Create(StringTable.FooterLabelName(), Widget.CommandCode.Two, StringTable.EmptyStyle(), StringTable.FooterLabelText(), 344.43f, 260f, 105f, 23f);
      if (this.FooterLabel != null) {
        this.FooterLabel.SetFont(StringTable.DefaultFont());
        this.FooterLabel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        this.FooterLabel.SetScale(1.0f, 1.0f);
        this.FooterLabel.SetAlign(TextBlock.HorizontalAlign.Right);
        this.FooterLabel.SetHint(StringTable.FooterLabelHint());
      } else {
        e=false;
      }
      // The check box starts at 460, in line with the arrows, and keeps the footer scale of 0.9.
      this.FooterCheckBox=d.GetWidgets().Create(StringTable.FooterCheckBoxName(), Widget.CommandCode.One, StringTable.DefaultFont(), StringTable.CheckBoxText(), 460f, 260f, 150f, 23f);
      if (this.FooterCheckBox != null) {
        this.FooterCheckBox.SetFont(StringTable.DefaultFont());
        this.FooterCheckBox.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        this.FooterCheckBox.SetScale(0.9f, 0.9f);
        this.FooterCheckBox.SetAlign(TextBlock.HorizontalAlign.Center);
      } else {
        e=false;
      }
      if (!e) {
        Log.Error(StringTable.WidgetsFailedMessage());
        return false;
      }
      return true;
    }

    /// <summary>
    /// Tablet landscape builder. It differs from the other four builders only in the page colour
    /// passed to SetColour.
    /// </summary>
    public Panel BuildTabletLandscapePage(Workspace d) {
      this.CurrentPage=null;
      Panel.PageOptions e=new Panel.PageOptions();
      e.BIX=Panel.PageKind.Standard;
      e.BIx=0f;
      e.BIY=0f;
      e.BIy=640f;
      e.BIZ=480f;
      e.BIz=Panel.PageMode.Normal;
      e.BiA=false;
      e.Bia=false;
      e.BiB=false;
      e.BiC=StringTable.EmptyStyle();
      e.BiF=null;
      e.BiG=null;
      e.Bic=StringTable.EmptyStyle();
      e.BiD=StringTable.PageBackground();
      e.Bib=null;
      e.Bie=null;
      e.Bif=null;
      e.Big=null;
      e.BiH=null;
      e.Bih=null;
      d.SetLayout(DeviceProfile.Layout.TabletLandscape);
      this.CurrentPage=d.AddPanel(StringTable.PageName(), ref e);
      if (this.CurrentPage == null) {
        Log.Error(StringTable.PageFailedMessage());
        return null;
      }
      // Colour (0, 0, 0, 1) here, against (1, 1, 1, 1) in every other builder. The widgets still
      // get (1, 1, 1, 0.7).
      this.CurrentPage.SetColour(0f, 0f, 0f, 1.0f);
      this.CurrentPage.SetScale(1.0f, 1.0f);
      this.CurrentPage.SetAlign(TextBlock.HorizontalAlign.Left);
      this.CurrentPage.SetOffset(0f, 0f);
      if (!this.ConfigureTabletLandscape(this.CurrentPage)) {
        Log.Error(StringTable.PageSetupFailedMessage());
      }
      this.CurrentPage.SetScreen(this);
      return this.CurrentPage;
    }

    /// <summary>
    /// Mirrors ConfigureTabletPortrait with other positions: the detail frame is at 313.55 and 125,
    /// rows are 30 apart, and the value box is created before the sub-value box but placed to its
    /// right.
    /// </summary>
    public bool ConfigureTabletLandscape(Panel d) {
      this.DetailPanel=null;
      this.DetailTagBox=null;
      this.DetailValueBox=null;
      this.DetailSubValueBox=null;
      this.FirstValueBox=null;
      this.FirstBadge=null;
      this.FirstArrow=null;
      this.SecondArrow=null;
      this.ThirdArrow=null;
      this.SecondValueBox=null;
      this.SecondBadge=null;
      this.FourthArrow=null;
      this.ThirdValueBox=null;
      this.ThirdBadge=null;
      this.FifthArrow=null;
      this.FooterLabel=null;
      this.FooterCheckBox=null;
      if (d == null) {
        Log.Error(StringTable.NullPanelMessage());
        return false;
      }
      bool e=true;
      // DetailPanel uses figures 313.55, 125, 306.45 and 190; its first and third figures add up
      // to exactly 620.
      this.DetailPanel=d.GetWidgets().Create(StringTable.DetailPanelName(), Widget.CommandCode.Two, StringTable.DetailFrameStyle(), StringTable.Text29(), 313.55f, 125f, 306.45f, 190f);
      if (this.DetailPanel != null) {
        this.DetailPanel.SetFont(StringTable.DefaultFont());
        this.DetailPanel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        this.DetailPanel.SetScale(1.0f, 1.0f);
        this.DetailPanel.SetAlign(TextBlock.HorizontalAlign.Center);
      } else {
        e=false;
      }
      // Button boxes are created at 322, 522 and 422, which sorted gives 322, 422, 522, a step of
      // 100. Each uses the figures 90 and 40.
      this.DetailTagBox=d.GetWidgets().Create(StringTable.DetailTagBoxName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.DetailTagBoxName(), 322f, 135f, 90f, 40f);
      if (this.DetailTagBox != null) {
        this.DetailTagBox.SetFont(StringTable.DefaultFont());
        this.DetailTagBox.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        this.DetailTagBox.SetScale(1.0f, 1.0f);
        this.DetailTagBox.SetAlign(TextBlock.HorizontalAlign.Center);
        this.DetailTagBox.SetHint(StringTable.DetailTagHint());
      } else {
        e=false;
      }
      this.DetailValueBox=d.GetWidgets().Create(StringTable.DetailValueBoxName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.DetailValueBoxName(), 522f, 135f, 90f, 40f);
      if (this.DetailValueBox != null) {
        this.DetailValueBox.SetFont(StringTable.DefaultFont());
        this.DetailValueBox.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        this.DetailValueBox.SetScale(1.0f, 1.0f);
        this.DetailValueBox.SetAlign(TextBlock.HorizontalAlign.Center);
        this.DetailValueBox.SetHint(StringTable.DetailValueHint());
      } else {
        e=false;
      }
      this.DetailSubValueBox=d.GetWidgets().Create(StringTable.DetailSubValueBoxName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.DetailSubValueBoxName(), 422f, 135f, 90f, 40f);
      if (this.DetailSubValueBox != null) {
        this.DetailSubValueBox.SetFont(StringTable.DefaultFont());
        this.DetailSubValueBox.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        this.DetailSubValueBox.SetScale(1.0f, 1.0f);
        this.DetailSubValueBox.SetAlign(TextBlock.HorizontalAlign.Center);
        this.DetailSubValueBox.SetHint(StringTable.DetailSubValueHint());
      } else {
        e=false;
      }
      // Rows start at 185, 215 and 245, a step of 30. Value boxes at 327 are right-aligned at unit
      // scale.
      this.FirstValueBox=d.GetWidgets().Create(StringTable.FirstValueBoxName(), Widget.CommandCode.Two, StringTable.EmptyStyle(), StringTable.FirstValueText(), 327f, 185f, 115f, 30f);
      if (this.FirstValueBox != null) {
        this.FirstValueBox.SetFont(StringTable.DefaultFont());
        this.FirstValueBox.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        this.FirstValueBox.SetScale(1.0f, 1.0f);
        this.FirstValueBox.SetAlign(TextBlock.HorizontalAlign.Right);
        this.FirstValueBox.SetHint(StringTable.FirstValueHint());
      } else {
        e=false;
      }
      // FirstBadge at 446 holds arrows at 451, 471 and 491, a step of 20. Each arrow starts 5 past
      // the badge in both of the first two figures.
      this.FirstBadge=d.GetWidgets().Create(StringTable.FirstBadgeName(), Widget.CommandCode.Two, StringTable.InsetStyle(), StringTable.Text29(), 446f, 185f, 68.34f, 30f);
      if (this.FirstBadge != null) {
        this.FirstBadge.SetFont(StringTable.DefaultFont());
        this.FirstBadge.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        this.FirstBadge.SetScale(1.0f, 1.0f);
        this.FirstBadge.SetAlign(TextBlock.HorizontalAlign.Center);
      } else {
        e=false;
      }
      this.FirstArrow=d.GetWidgets().Create(StringTable.FirstArrowName(), Widget.CommandCode.Two, StringTable.ArrowStyle(), StringTable.Text29(), 451f, 190f, 19f, 20f);
      if (this.FirstArrow != null) {
        this.FirstArrow.SetFont(StringTable.DefaultFont());
        this.FirstArrow.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        this.FirstArrow.SetScale(1.0f, 1.0f);
        this.FirstArrow.SetAlign(TextBlock.HorizontalAlign.Center);
      } else {
        e=false;
      }
      this.SecondArrow=d.GetWidgets().Create(StringTable.SecondArrowName(), Widget.CommandCode.Two, StringTable.ArrowStyle(), StringTable.Text29(), 471f, 190f, 19f, 20f);
      if (this.SecondArrow != null) {
        this.SecondArrow.SetFont(StringTable.DefaultFont());
        this.SecondArrow.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        this.SecondArrow.SetScale(1.0f, 1.0f);
        this.SecondArrow.SetAlign(TextBlock.HorizontalAlign.Center);
      } else {
        e=false;
      }
      this.ThirdArrow=d.GetWidgets().Create(StringTable.ThirdArrowName(), Widget.CommandCode.Two, StringTable.ArrowStyle(), StringTable.Text29(), 491f, 190f, 19f, 20f);
      if (this.ThirdArrow != null) {
        this.ThirdArrow.SetFont(StringTable.DefaultFont());
        this.ThirdArrow.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        this.ThirdArrow.SetScale(1.0f, 1.0f);
        this.ThirdArrow.SetAlign(TextBlock.HorizontalAlign.Center);
      } else {
        e=false;
      }
      // SecondValueBox begins the second row at 215. Like the other rows, it uses figures 115 and
      // 30.
      this.SecondValueBox=d.GetWidgets().Create(StringTable.SecondValueBoxName(), Widget.CommandCode.Two, StringTable.EmptyStyle(), StringTable.FourthArrowName(), 327f, 215f, 115f, 30f);
      if (this.SecondValueBox != null) {
        this.SecondValueBox.SetFont(StringTable.DefaultFont());
        this.SecondValueBox.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        this.SecondValueBox.SetScale(1.0f, 1.0f);
        this.SecondValueBox.SetAlign(TextBlock.HorizontalAlign.Right);
        this.SecondValueBox.SetHint(StringTable.SecondValueHint());
      } else {
        e=false;
      }
      // The later badges use 139 in the third figure and each holds one arrow with 132 at 451.
      this.SecondBadge=d.GetWidgets().Create(StringTable.SecondBadgeName(), Widget.CommandCode.Two, StringTable.InsetStyle(), StringTable.Text29(), 446f, 215f, 139f, 30f);
      if (this.SecondBadge != null) {
        this.SecondBadge.SetFont(StringTable.DefaultFont());
        this.SecondBadge.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        this.SecondBadge.SetScale(1.0f, 1.0f);
        this.SecondBadge.SetAlign(TextBlock.HorizontalAlign.Center);
      } else {
        e=false;
      }
      this.FourthArrow=d.GetWidgets().Create(StringTable.FourthArrowName(), Widget.CommandCode.Two, StringTable.ArrowStyle(), StringTable.Text29(), 451f, 220f, 132f, 20f);
      if (this.FourthArrow != null) {
        this.FourthArrow.SetFont(StringTable.DefaultFont());
        this.FourthArrow.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        this.FourthArrow.SetScale(1.0f, 1.0f);
        this.FourthArrow.SetAlign(TextBlock.HorizontalAlign.Center);
      } else {
        e=false;
      }
      this.ThirdValueBox=d.GetWidgets().Create(StringTable.ThirdValueBoxName(), Widget.CommandCode.Two, StringTable.EmptyStyle(), StringTable.FifthArrowName(), 327f, 245f, 115f, 30f);
      if (this.ThirdValueBox != null) {
        this.ThirdValueBox.SetFont(StringTable.DefaultFont());
        this.ThirdValueBox.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        this.ThirdValueBox.SetScale(1.0f, 1.0f);
        this.ThirdValueBox.SetAlign(TextBlock.HorizontalAlign.Right);
        this.ThirdValueBox.SetHint(StringTable.ThirdValueHint());
      } else {
        e=false;
      }
      this.ThirdBadge=d.GetWidgets().Create(StringTable.ThirdBadgeName(), Widget.CommandCode.Two, StringTable.InsetStyle(), StringTable.Text29(), 446f, 245f, 139f, 30f);
      if (this.ThirdBadge != null) {
        this.ThirdBadge.SetFont(StringTable.DefaultFont());
        this.ThirdBadge.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        this.ThirdBadge.SetScale(1.0f, 1.0f);
        this.ThirdBadge.SetAlign(TextBlock.HorizontalAlign.Center);
      } else {
        e=false;
      }
      this.FifthArrow=d.GetWidgets().Create(StringTable.FifthArrowName(), Widget.CommandCode.Two, StringTable.ArrowStyle(), StringTable.Text29(), 451f, 250f, 132f, 20f);
      if (this.FifthArrow != null) {
        this.FifthArrow.SetFont(StringTable.DefaultFont());
        this.FifthArrow.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        this.FifthArrow.SetScale(1.0f, 1.0f);
        this.FifthArrow.SetAlign(TextBlock.HorizontalAlign.Center);
      } else {
        e=false;
      }
      // Footer label and check box start at 277, 32 after the last row at 245.
      this.FooterLabel=d.GetWidgets().Create(StringTable.FooterLabelName(), Widget.CommandCode.Two, StringTable.EmptyStyle(), StringTable.FooterLabelText(), 327f, 277f, 115f, 30f);
      if (this.FooterLabel != null) {
        this.FooterLabel.SetFont(StringTable.DefaultFont());
        this.FooterLabel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        this.FooterLabel.SetScale(1.0f, 1.0f);
        this.FooterLabel.SetAlign(TextBlock.HorizontalAlign.Right);
        this.FooterLabel.SetHint(StringTable.FooterLabelHint());
      } else {
        e=false;
      }
      // The check box sits at 451, in line with the arrows, at scale 0.9.
      this.FooterCheckBox=d.GetWidgets().Create(StringTable.FooterCheckBoxName(), Widget.CommandCode.One, StringTable.DefaultFont(), StringTable.CheckBoxText(), 451f, 277f, 132f, 30f);
      if (this.FooterCheckBox != null) {
        this.FooterCheckBox.SetFont(StringTable.DefaultFont());
        this.FooterCheckBox.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        this.FooterCheckBox.SetScale(0.9f, 0.9f);
        this.FooterCheckBox.SetAlign(TextBlock.HorizontalAlign.Center);
      } else {
        e=false;
      }
      if (!e) {
        Log.Error(StringTable.WidgetsFailedMessage());
        return false;
      }
      return true;
    }

    /// <summary>
    /// Resets the workspace, the page and every widget field to null, including the layout-specific
    /// fields that no single Configure method clears. Session and ActiveProfile are left as they
    /// are. It only drops this screen's references and removes nothing from any panel.
    /// </summary>
    public override void A() {
      this.PageBuilder=null;
      this.CurrentPage=null;
      this.MainPanel=null;
      this.TitleLabel=null;
      this.ListPanel=null;
      this.FirstBadge=null;
      this.FirstArrow=null;
      this.SecondArrow=null;
      this.ThirdArrow=null;
      this.FirstValueBox=null;
      this.SecondBadge=null;
      this.FourthArrow=null;
      this.SecondValueBox=null;
      this.ThirdBadge=null;
      this.FifthArrow=null;
      this.ThirdValueBox=null;
      this.FooterPanel=null;
      this.FooterLabel=null;
      this.FooterCheckBox=null;
      this.FooterValueBox=null;
      this.FooterNoteBox=null;
      this.FooterHintLabel=null;
      this.DetailPanel=null;
      this.DetailValueBox=null;
      this.DetailSubValueBox=null;
      this.DetailTagBox=null;
      this.DetailNoteBox=null;
    }
  }
}
