/*
 * Builds and holds an overlay screen made of one panel of text-box widgets laid out for a device
 * class. Construction clears every reference through A(), attaches to a screen context when one is
 * given and copies the host's profile. A(GuiManager) or a direct BuildScene call creates a
 * workspace, reads the manager's layout and hands the workspace to one Create…Page method. That
 * method adds the panel, sets its look and calls the matching Build…Widgets method, which fills
 * the shared widget fields. ApplyLayout reruns only the widget step on a panel the caller
 * supplies, and each widget builder first nulls the fields it fills, so a failed step leaves null
 * rather than widgets from an earlier build.
 */
using App.Sessions;
using App.Toolkit;
using App.Screens2;
using Core;
using DeviceProfile = Core.DeviceProfile;
using Resources;

namespace App.Screens
{
    /// <summary>
    /// All state lives in public fields that the build methods overwrite, so read them only after a
    /// build has returned; a failed or partial build leaves some of them null.
    /// </summary>
    public class OverlayScreen : ScreenBase
    {
        /// <summary>
        /// Device profile copied from the attached host; it stays null while no context with a host
        /// has been attached.
        /// </summary>
        public DeviceProfile Profile;

        /// <summary>
        /// Workspace from the last successful BuildScene; BuildScene nulls it on entry and sets it
        /// only at the end, so it is null after any failed call and after A().
        /// </summary>
        public Workspace CurrentScene;
        /// <summary>
        /// Panel from the last Create…Page call; it is null while a page is being created and after
        /// AddPanel fails, and ApplyLayout never changes it.
        /// </summary>
        public Panel CurrentPage;

        /// <summary>
        /// Widget references filled by the Build…Widgets methods. Only BuildDesktopWidgets creates
        /// or clears FooterLabel; the phone and tablet builders leave whatever it already held.
        /// </summary>
        public Widget HeaderLabel;
        public Widget Backdrop;
        public Widget TitleLabel;
        public Widget Thumbnail;
        public Widget DetailLabel;
        public Widget FooterLabel;
        public Widget CloseButton;
        public Widget ActionButton;
        public Widget SubtitleLabel;
        public Widget InfoLabel;

        /// <summary>
        /// Screen built on a GUI manager and a context; the manager is only passed on to the base
        /// constructor.
        /// </summary>
        public OverlayScreen(GuiManager d, ScreenContext e) : base(d, e)
        {
            Profile = null;
            // Clears the scene, page and all widget fields before anything is attached, so a new
            // screen never starts with references from elsewhere.
            this.A();
            // A null context is allowed: the screen then stays unattached and Profile remains null
            // until Attach or Bind is called, unless a host is already present.
            if (e != null) {
                this.Attach(e);
            }
            // When a context was attached this repeats what Attach stored; otherwise it takes
            // Profile from any host already present.
            if (this.Host != null) {
                Profile = this.Host.Profile;
            }
        }

        /// <summary>
        /// Same sequence as the two-argument constructor without a GUI manager; base(d) receives
        /// the context alone.
        /// </summary>
        public OverlayScreen(ScreenContext d) : base(d)
        {
            Profile = null;
            this.A();
            if (d != null) {
                this.Attach(d);
            }
            if (this.Host != null) {
                Profile = this.Host.Profile;
            }
        }

        /// <summary>
        /// Asserts that the context and its host exist, lets the base class attach first, then
        /// stores the host and its profile. Calling it again with another context replaces both
        /// Host and Profile.
        /// </summary>
        public void Attach(ScreenContext d)
        {
            // The && short-circuit means d.GetHost() is only evaluated when d is non-null, so a
            // null context fails the assertion without calling into it.
            Log.Assert(d != null && d.GetHost() != null, StringTable.Text29());
            base.Attach(d);
            // Host is taken from the context itself, and Profile on the next line reads through
            // it, so the two match when Attach returns.
            this.Host = d.GetHost();
            Profile = this.Host.Profile;
        }

        /// <summary>
        /// Attaches to the context, then asks the context to bind this screen for the input event;
        /// the returned bool is the context's answer, passed back unchanged.
        /// </summary>
        public bool Bind(ScreenContext d, InputEvent e)
        {
            Log.Assert(d != null, StringTable.Text29());
            this.Attach(d);
            // Attach has already run, so Host and Profile are set before the context binds the
            // screen.
            return d.BindScreen(e, (ScreenBase)this);
        }

        /// <summary>
        /// Empty override; the argument is ignored.
        /// </summary>
        public override void A(object d)
        {
        }

        /// <summary>
        /// Empty override.
        /// </summary>
        public override void a()
        {
        }

        /// <summary>
        /// Empty override; the message is not handled here.
        /// </summary>
        public override void A(Message d)
        {
        }

        /// <summary>
        /// Takes no action for the widget or request and always returns false.
        /// </summary>
        public override bool A(Widget d, Widget.PendingRequest e)
        {
            return false;
        }

        /// <summary>
        /// Builds the whole scene from a GUI manager; the result is true only when BuildScene
        /// returns a workspace, so a page or widget failure still counts as success here.
        /// </summary>
        public override bool A(GuiManager d)
        {
            if (d == null) {
                Log.Error(StringTable.MissingManagerMessage());
                return false;
            }
            // If the manager's factory is null here, BuildScene asks the manager again and logs
            // the missing-factory message when that call also returns null.
            if (this.BuildScene(d, d.GetViewFactory()) == null) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Creates a named workspace from the factory, stamps it with the manager's layout and
        /// builds one page for that layout. It returns the workspace even when the page or its
        /// widgets failed; only a missing manager, a missing factory or a failed workspace make it
        /// return null.
        /// </summary>
        public Workspace BuildScene(GuiManager d, ViewFactory e)
        {
            // Cleared first so a failed call leaves no workspace from an earlier build.
            CurrentScene = null;
            if (d == null) {
                Log.Error(StringTable.MissingManagerMessage());
                return null;
            }
            // The factory passed in as e wins; the manager's own factory is used only when e is
            // null.
            ViewFactory f;
            if (e != null) {
                f = e;
            } else {
                f = d.GetViewFactory();
                if (f == null) {
                    Log.Error(StringTable.MissingFactoryMessage());
                    return null;
                }
            }
            // The workspace is named from the string table, so every build asks the factory for
            // the same name.
            Workspace g = f.CreateWorkspace(StringTable.WorkspaceName());
            if (g != null) {
                bool h = false;
                // This layout is overwritten by the page creator, which stamps the workspace with
                // its own layout value.
                g.SetLayout(d.GetLayout());
                // Each layout check runs in turn and sets h when it matches. Example:
                // PhoneLandscape fails the first two checks, matches the third, so
                // CreatePhoneLandscapePage runs once and h keeps every later fallback from
                // running.
                if (d.GetLayout() == DeviceProfile.Layout.Universal) {
                    this.CreateDesktopPage(g);
                    h = true;
                }
                if (d.GetLayout() == DeviceProfile.Layout.PhonePortrait) {
                    this.CreatePhonePortraitPage(g);
                    h = true;
                }
                if (d.GetLayout() == DeviceProfile.Layout.PhoneLandscape) {
                    this.CreatePhoneLandscapePage(g);
                    h = true;
                }
                if (d.GetLayout() == DeviceProfile.Layout.TabletPortrait) {
                    this.CreateTabletPortraitPage(g);
                    h = true;
                }
                if (d.GetLayout() == DeviceProfile.Layout.TabletLandscape) {
                    this.CreateTabletLandscapePage(g);
                    h = true;
                }
                if (!h && d.GetLayout() == DeviceProfile.Layout.TabletPortrait) {
                    this.CreatePhonePortraitPage(g);
                    h = true;
                }
                if (!h && d.GetLayout() == DeviceProfile.Layout.TabletLandscape) {
                    this.CreatePhoneLandscapePage(g);
                    h = true;
                }
                // Any layout outside the five named ones gets the desktop page; for example
                // DeviceProfile.Layout.Desktop reaches this branch unless it shares a value with
                // Universal, and both paths build the desktop page.
                if (!h) {
                    this.CreateDesktopPage(g);
                    h = true;
                }
            } else {
                // Workspace creation failure is logged and CurrentScene stays null.
                Log.Error(StringTable.WorkspaceFailedMessage());
                return null;
            }
            // Set only after the page step has finished, so CurrentScene is still null while the
            // page and its widgets are being created.
            CurrentScene = g;
            return g;
        }

        /// <summary>
        /// Rebuilds the widgets on the caller's panel for the given layout, with the same
        /// layout-to-builder mapping as BuildScene, but creates no page, changes no workspace
        /// layout and leaves CurrentPage alone. With a non-null panel the result is true even when
        /// some widgets failed, because the builders' own bool is not passed back.
        /// </summary>
        public bool ApplyLayout(DeviceProfile.Layout d, Panel e)
        {
            // A null panel returns false before any widget field is touched, so the fields keep
            // their previous widgets.
            if (e == null) {
                Log.Info((Log.LogEntry)null);
                return false;
            }
            bool f = false;
            if (d == DeviceProfile.Layout.Universal) {
                this.BuildDesktopWidgets(e);
                f = true;
            }
            if (d == DeviceProfile.Layout.PhonePortrait) {
                this.BuildPhonePortraitWidgets(e);
                f = true;
            }
            if (d == DeviceProfile.Layout.PhoneLandscape) {
                this.BuildPhoneLandscapeWidgets(e);
                f = true;
            }
            if (d == DeviceProfile.Layout.TabletPortrait) {
                this.BuildTabletPortraitWidgets(e);
                f = true;
            }
            if (d == DeviceProfile.Layout.TabletLandscape) {
                this.BuildTabletLandscapeWidgets(e);
                f = true;
            }
            if (!f && d == DeviceProfile.Layout.TabletPortrait) {
                this.BuildPhonePortraitWidgets(e);
                f = true;
            }
            if (!f && d == DeviceProfile.Layout.TabletLandscape) {
                this.BuildPhoneLandscapeWidgets(e);
                f = true;
            }
            // Layouts outside the five named ones get the desktop widgets, which is the only set
            // that includes FooterLabel.
            if (!f) {
                this.BuildDesktopWidgets(e);
                f = true;
            }
            return f;
        }

        /// <summary>
        /// Adds a panel to the workspace, sets its base appearance, fills it with the desktop
        /// widgets and binds it to this screen. It returns null only when AddPanel fails; a widget
        /// failure is logged and the page is still returned.
        /// </summary>
        public Panel CreateDesktopPage(Workspace d)
        {
            // Cleared first so a failed AddPanel leaves CurrentPage null rather than a panel from
            // an earlier build.
            CurrentPage = null;
            
            // All five page creators use these same option values; they differ only in the layout
            // stamped on the workspace and the widget builder they call.
            Panel.PageOptions e = new Panel.PageOptions() {
                BIX = Panel.PageKind.Standard,
                BIx = 0f,
                BIY = 0f,
                BIy = 640f,
                BIZ = 480f,
                BIz = Panel.PageMode.Normal,
                BiA = false,
                Bia = false,
                BiB = false,
                BiC = StringTable.PlainStyle(),
                BiF = null,
                BiG = null,
                Bic = StringTable.PlainStyle(),
                BiD = StringTable.PageBackground(),
                Bib = null,
                Bie = null,
                Bif = null,
                Big = null,
                BiH = null,
                Bih = null
            };
            
            // Stamps the workspace with Desktop, replacing the layout BuildScene copied from the
            // manager, which reaches this method as Universal or as any unmatched value.
            d.SetLayout(DeviceProfile.Layout.Desktop);
            // The options are passed by ref, so AddPanel works on the variable itself and any
            // change it makes is visible in e afterwards.
            CurrentPage = d.AddPanel(StringTable.PageName(), ref e);
            
            // On failure the method returns before any appearance call, so no widget is built and
            // the widget fields keep their old values.
            if (CurrentPage == null) {
                Log.Error(StringTable.PageFailedMessage());
                return null;
            }
            // The page's colour, scale, alignment and position are set before the widgets are
            // built on it; every page creator uses the same four settings.
            CurrentPage.SetColour(1f, 1f, 1f, 1f);          // Color (R, G, B, A)
            CurrentPage.SetScale(1f, 1f);    // Scale (X, Y)
            CurrentPage.SetAlignment(TextBlock.HorizontalAlign.Left);
            CurrentPage.SetPosition(0f, 0f);     // Position (X, Y)
            // A false result is only logged; the page is still bound and returned, so callers can
            // receive a page with some widget fields null.
            if (!this.BuildDesktopWidgets(CurrentPage)) {
                Log.Error(StringTable.WidgetsFailedMessage());
            }
            // The page is bound to this screen after its widgets exist, whether or not all of them
            // were created.
            CurrentPage.SetScreen(this);
            
            return CurrentPage;
        }

        /// <summary>
        /// Creates ten text-box widgets through the panel's widget factory and configures each one
        /// that came back non-null. A failed widget does not stop the rest; the method logs once
        /// and returns false if any of the ten is null.
        /// </summary>
        public bool BuildDesktopWidgets(Panel d)
        {
            // All ten fields are cleared first, so after a null panel or a failed creation they
            // read null instead of widgets from an earlier build.
            HeaderLabel = null;
            Backdrop = null;
            TitleLabel = null;
            Thumbnail = null;
            DetailLabel = null;
            FooterLabel = null;
            CloseButton = null;
            ActionButton = null;
            SubtitleLabel = null;
            InfoLabel = null;
            // A null panel returns false with every widget field already cleared.
            if (d == null) {
                Log.Error(StringTable.MissingPanelMessage());
                return false;
            }
            // Starts true and is set false by any failed creation; nothing sets it back, so one
            // failure decides the result.
            bool e = true;
            // Right-hand column: HeaderLabel, InfoLabel, DetailLabel, SubtitleLabel and
            // FooterLabel sit at x 489.34 or 490 with width 140.66, so each ends near x 630
            // (489.34 + 140.66 = 630). Their y values 315, 345, 375.04, 407 and 438.73 step by
            // about 30 with height 20.
            HeaderLabel = d.GetWidgetFactory().CreateTextBox(
                StringTable.HeaderName(),
                Widget.CommandCode.One,
                StringTable.LabelStyle(),
                StringTable.HeaderText(),
                489.34f, // x-position
                345f,    // y-position
                140.66f, // width
                20f      // height
            );
            // In this layout only the five right-column labels are made interactive.
            if (HeaderLabel != null) {
                HeaderLabel.SetInteractive(true);
                HeaderLabel.SetFont(StringTable.DefaultFont());
                HeaderLabel.SetColour(1f, 1f, 1f, 0.8f);  // Color (R, G, B, A)
                HeaderLabel.SetScale(1f, 1f);  // Scale (X, Y)
                HeaderLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
                HeaderLabel.SetCommand(StringTable.HeaderCommand());
            } else {
                e = false;
            }
            // Spans x 120 to 520 (120 + 400) and y 5 to 95; unlike the labels it gets no command
            // string and is not made interactive.
            Backdrop = d.GetWidgetFactory().CreateTextBox(
                StringTable.BackdropName(),
                Widget.CommandCode.Two,
                StringTable.PlainStyle(),
                StringTable.Text29(),
                120f, // x-position
                5f,   // y-position
                400f,  // width
                90f    // height
            );
            if (Backdrop != null) {
                Backdrop.SetFont(StringTable.DefaultFont());
                // Zero red, green and blue make the backdrop the only dark widget; all the others
                // use white.
                Backdrop.SetColour(0f, 0f, 0f, 0.8f);  // Color (R, G, B, A)
                Backdrop.SetScale(1f, 1.3f);  // Scale (X, Y)
                Backdrop.SetAlignment(TextBlock.HorizontalAlign.Center);
            } else {
                e = false;
            }
            // TitleLabel and Thumbnail share x 10.29 and width 139.25 as a left column; the
            // title's y 302.06 plus height 18.08 gives 320.14, 4.6 short of the thumbnail's y
            // 324.74.
            TitleLabel = d.GetWidgetFactory().CreateTextBox(
                StringTable.TitleName(),
                Widget.CommandCode.Two,
                StringTable.PlainStyle(),
                StringTable.TitleText(),
                10.29f,  // x-position
                302.06f, // y-position
                139.25f, // width
                18.08f  // height
            );
            if (TitleLabel != null) {
                TitleLabel.SetFont(StringTable.DefaultFont());
                TitleLabel.SetColour(1f, 1f, 1f, 0.8f);  // Color (R, G, B, A)
                TitleLabel.SetScale(1f, 1f);  // Scale (X, Y)
                TitleLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
                TitleLabel.SetCommand(StringTable.TitleCommand());
            } else {
                e = false;
            }
            // Uses CommandCode.Ten and receives no command string in any layout.
            Thumbnail = d.GetWidgetFactory().CreateTextBox(
                StringTable.ThumbnailName(),
                Widget.CommandCode.Ten,
                StringTable.LabelStyle(),
                StringTable.Text29(),
                10.29f,    // x-position
                324.74f,   // y-position
                139.25f,   // width
                105f       // height
            );
            if (Thumbnail != null) {
                Thumbnail.SetFont(StringTable.DefaultFont());
                Thumbnail.SetColour(1f, 1f, 1f, 0.8f);  // Color (R, G, B, A)
                Thumbnail.SetScale(1f, 1f);  // Scale (X, Y)
                Thumbnail.SetAlignment(TextBlock.HorizontalAlign.Center);
            } else {
                e = false;
            }
            // Shares the right-column x and width with HeaderLabel; its y 375.04 is 10.04 past the
            // header's end at 365 (345 + 20).
            DetailLabel = d.GetWidgetFactory().CreateTextBox(
                StringTable.DetailName(),
                Widget.CommandCode.One,
                StringTable.LabelStyle(),
                StringTable.DetailText(),
                489.34f, // x-position
                375.04f, // y-position
                140.66f, // width
                20f      // height
            );
            if (DetailLabel != null) {
                DetailLabel.SetInteractive(true);
                DetailLabel.SetFont(StringTable.DefaultFont());
                DetailLabel.SetColour(1f, 1f, 1f, 0.8f);  // Color (R, G, B, A)
                DetailLabel.SetScale(1f, 1f);  // Scale (X, Y)
                DetailLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
                DetailLabel.SetCommand(StringTable.DetailCommand());
            } else {
                e = false;
            }
            // FooterLabel exists only in this layout, and its displayed text is its own name
            // string rather than a separate text entry.
            FooterLabel = d.GetWidgetFactory().CreateTextBox(
                StringTable.FooterName(),
                Widget.CommandCode.One,
                StringTable.LabelStyle(),
                StringTable.FooterName(),
                489.34f,  // x-position
                438.73f,  // y-position
                140.66f,  // width
                20f       // height
            );
            if (FooterLabel != null) {
                FooterLabel.SetInteractive(true);
                FooterLabel.SetFont(StringTable.DefaultFont());
                FooterLabel.SetColour(1f, 1f, 1f, 0.8f);  // Color (R, G, B, A)
                FooterLabel.SetScale(1f, 1f);  // Scale (X, Y)
                FooterLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
                FooterLabel.SetCommand(StringTable.FooterCommand());
            } else {
                e = false;
            }
            // Spans x 590 to 635 and y 5 to 40 with right alignment; it gets no command string
            // here and, in this layout only, is not made interactive.
            CloseButton = d.GetWidgetFactory().CreateTextBox(
                StringTable.CloseName(),
                Widget.CommandCode.One,
                StringTable.DefaultFont(),
                StringTable.Text29(),
                590f, // x-position
                5f,   // y-position
                45f,  // width
                35f   // height
            );
            if (CloseButton != null) {
                CloseButton.SetFont(StringTable.DefaultFont());
                CloseButton.SetColour(1f, 1f, 1f, 0.8f);  // Color (R, G, B, A)
                CloseButton.SetScale(1f, 1f);  // Scale (X, Y)
                CloseButton.SetAlignment(TextBlock.HorizontalAlign.Right);
            } else {
                e = false;
            }
            // Shares y 438.73 with FooterLabel on the other side, spanning x 10 to 150; it is the
            // only widget using CommandCode.Eight and the button style.
            ActionButton = d.GetWidgetFactory().CreateTextBox(
                StringTable.ActionName(),
                Widget.CommandCode.Eight,
                StringTable.ButtonStyle(),
                StringTable.ActionText(),
                10f,     // x-position
                438.73f, // y-position
                140f,    // width
                25.48f   // height
            );
            if (ActionButton != null) {
                ActionButton.SetFont(StringTable.DefaultFont());
                ActionButton.SetColour(1f, 1f, 1f, 0.8f);  // Color (R, G, B, A)
                ActionButton.SetScale(1f, 1f);  // Scale (X, Y)
                ActionButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                ActionButton.SetCommand(StringTable.ActionCommand());
            } else {
                e = false;
            }
            // The subtitle's displayed text is its name string, in this and every other layout.
            SubtitleLabel = d.GetWidgetFactory().CreateTextBox(
                StringTable.SubtitleName(),
                Widget.CommandCode.One,
                StringTable.LabelStyle(),
                StringTable.SubtitleName(),
                490f,  // x-position
                407f,  // y-position
                140.66f, // width
                20f    // height
            );
            if (SubtitleLabel != null) {
                SubtitleLabel.SetInteractive(true);
                SubtitleLabel.SetFont(StringTable.DefaultFont());
                SubtitleLabel.SetColour(1f, 1f, 1f, 0.8f);  // Color (R, G, B, A)
                SubtitleLabel.SetScale(1f, 1f);  // Scale (X, Y)
                SubtitleLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
                SubtitleLabel.SetCommand(StringTable.SubtitleCommand());
            } else {
                e = false;
            }
            // Only the desktop InfoLabel uses InfoText for its text and InfoDesktopCommand; the
            // other layouts use InfoName as text and InfoCommand.
            InfoLabel = d.GetWidgetFactory().CreateTextBox(
                StringTable.InfoName(),
                Widget.CommandCode.One,
                StringTable.LabelStyle(),
                StringTable.InfoText(),
                489.34f, // x-position
                315f,    // y-position
                140.66f, // width
                20f      // height
            );
            if (InfoLabel != null) {
                InfoLabel.SetInteractive(true);
                InfoLabel.SetFont(StringTable.DefaultFont());
                InfoLabel.SetColour(1f, 1f, 1f, 0.8f);  // Color (R, G, B, A)
                InfoLabel.SetScale(1f, 1f);  // Scale (X, Y)
                InfoLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
                InfoLabel.SetCommand(StringTable.InfoDesktopCommand());
            } else {
                e = false;
            }
            // A single log entry covers any number of failed widgets.
            if (!e) {
                Log.Error(StringTable.WidgetFailedMessage());
                return false;
            } 
            return true;
        }

        /// <summary>
        /// Same page sequence as CreateDesktopPage, except that the workspace is stamped
        /// PhonePortrait and the phone-portrait widgets are built.
        /// </summary>
        public Panel CreatePhonePortraitPage(Workspace d)
        {
            CurrentPage = null;
            
            Panel.PageOptions e = new Panel.PageOptions() {
                BIX = Panel.PageKind.Standard,
                BIx = 0f,
                BIY = 0f,
                BIy = 640f,
                BIZ = 480f,
                BIz = Panel.PageMode.Normal,
                BiA = false,
                Bia = false,
                BiB = false,
                BiC = StringTable.PlainStyle(),
                BiF = null,
                BiG = null,
                Bic = StringTable.PlainStyle(),
                BiD = StringTable.PageBackground(),
                Bib = null,
                Bie = null,
                Bif = null,
                Big = null,
                BiH = null,
                Bih = null
            };
            
            d.SetLayout(DeviceProfile.Layout.PhonePortrait);
            CurrentPage = d.AddPanel(StringTable.PageName(), ref e);
            
            if (CurrentPage == null) {
                Log.Error(StringTable.PageFailedMessage());
                return null;
            }
            CurrentPage.SetColour(1f, 1f, 1f, 1f);          // Color (R, G, B, A)
            CurrentPage.SetScale(1f, 1f);    // Scale (X, Y)
            CurrentPage.SetAlignment(TextBlock.HorizontalAlign.Left);
            CurrentPage.SetPosition(0f, 0f);     // Position (X, Y)
            // A widget failure is logged only; the page is still bound and returned.
            if (!this.BuildPhonePortraitWidgets(CurrentPage)) {
                Log.Error(StringTable.WidgetsFailedMessage());
            }
            CurrentPage.SetScreen(this);
            
            return CurrentPage;
        }

        /// <summary>
        /// Creates nine widgets with no footer, and FooterLabel is neither cleared nor created
        /// here. Every widget except Backdrop, TitleLabel and Thumbnail is made interactive, and
        /// the result is false when any of the nine is null.
        /// </summary>
        public bool BuildPhonePortraitWidgets(Panel d)
        {
            // These nine fields are exactly the ones this method fills.
            HeaderLabel = null;
            Backdrop = null;
            TitleLabel = null;
            Thumbnail = null;
            DetailLabel = null;
            ActionButton = null;
            SubtitleLabel = null;
            CloseButton = null;
            InfoLabel = null;
            if (d == null) {
                Log.Error(StringTable.MissingPanelMessage());
                return false;
            }
            bool e = true;
            // HeaderLabel, InfoLabel and DetailLabel share y 425 and height 45 as one row,
            // spanning x 15 to 285, 305 to 470 and 495 to 625.
            HeaderLabel = d.GetWidgetFactory().CreateTextBox(
                StringTable.HeaderName(),
                Widget.CommandCode.One,
                StringTable.LabelStyle(),
                StringTable.HeaderText(),
                15f,  // x-position
                425f, // y-position
                270f, // width
                45f   // height
            );
            if (HeaderLabel != null) {
                HeaderLabel.SetInteractive(true);
                HeaderLabel.SetFont(StringTable.DefaultFont());
                HeaderLabel.SetColour(1f, 1f, 1f, 0.8f);  // Color (R, G, B, A)
                HeaderLabel.SetScale(1f, 1f);  // Scale (X, Y)
                HeaderLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
                HeaderLabel.SetCommand(StringTable.HeaderCommand());
            } else {
                e = false;
            }
            // Spans x 10 to 630 and y 5 to 70, the full width the other widgets use.
            Backdrop = d.GetWidgetFactory().CreateTextBox(
                StringTable.BackdropName(),
                Widget.CommandCode.Two,
                StringTable.PlainStyle(),
                StringTable.Text29(),
                10f, // x-position
                5f,  // y-position
                620f, // width
                65f  // height
            );
            if (Backdrop != null) {
                Backdrop.SetFont(StringTable.DefaultFont());
                Backdrop.SetColour(0f, 0f, 0f, 0.8f);  // Color (R, G, B, A)
                Backdrop.SetScale(1f, 1.3f);  // Scale (X, Y)
                Backdrop.SetAlignment(TextBlock.HorizontalAlign.Center);
            } else {
                e = false;
            }
            // Spans x 140 to 500, between CloseButton (10 to 135) and SubtitleLabel (505 to 630),
            // which both sit at y 75.
            TitleLabel = d.GetWidgetFactory().CreateTextBox(
                StringTable.TitleName(),
                Widget.CommandCode.Two,
                StringTable.PlainStyle(),
                StringTable.TitleText(),
                140f, // x-position
                85f,  // y-position
                360f, // width
                35f   // height
            );
            if (TitleLabel != null) {
                TitleLabel.SetFont(StringTable.DefaultFont());
                TitleLabel.SetColour(1f, 1f, 1f, 0.8f);  // Color (R, G, B, A)
                TitleLabel.SetScale(1.3f, 1.3f);  // Scale (X, Y)
                TitleLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
                TitleLabel.SetCommand(StringTable.TitleCommand());
            } else {
                e = false;
            }
            // The y value is the integer 130, which C# converts to float. Thumbnail and
            // ActionButton both span x 60 to 580; the thumbnail ends at y 355 (130 + 225), 10
            // short of the button's 365.
            Thumbnail = d.GetWidgetFactory().CreateTextBox(
                StringTable.ThumbnailName(),
                Widget.CommandCode.Ten,
                StringTable.LabelStyle(),
                StringTable.Text29(),
                60f,  // x-position
                130, // y-position
                520f, // width
                225f  // height
            );
            if (Thumbnail != null) {
                Thumbnail.SetFont(StringTable.DefaultFont());
                Thumbnail.SetColour(1f, 1f, 1f, 0.8f);  // Color (R, G, B, A)
                Thumbnail.SetScale(1f, 1f);  // Scale (X, Y)
                Thumbnail.SetAlignment(TextBlock.HorizontalAlign.Center);
            } else {
                e = false;
            }
            // DetailLabel gets 0.7 alpha and a 0.8 scale in the phone layouts, fainter and smaller
            // than its neighbours in the row.
            DetailLabel = d.GetWidgetFactory().CreateTextBox(
                StringTable.DetailName(),
                Widget.CommandCode.One,
                StringTable.LabelStyle(),
                StringTable.DetailText(),
                495f, // x-position
                425f, // y-position
                130f, // width
                45f   // height
            );
            if (DetailLabel != null) {
                DetailLabel.SetInteractive(true);
                DetailLabel.SetFont(StringTable.DefaultFont());
                DetailLabel.SetColour(1f, 1f, 1f, 0.7f);  // Color (R, G, B, A)
                DetailLabel.SetScale(0.8f, 0.8f);  // Scale (X, Y)
                DetailLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
                DetailLabel.SetCommand(StringTable.DetailCommand());
            } else {
                e = false;
            }
            // Spans x 60 to 580 and y 365 to 410; unlike on desktop it is made interactive.
            ActionButton = d.GetWidgetFactory().CreateTextBox(
                StringTable.ActionName(),
                Widget.CommandCode.Eight,
                StringTable.ButtonStyle(),
                StringTable.ActionText(),
                60f,  // x-position
                365f, // y-position
                520f, // width
                45f   // height
            );
            if (ActionButton != null) {
                ActionButton.SetInteractive(true);
                ActionButton.SetFont(StringTable.DefaultFont());
                ActionButton.SetColour(1f, 1f, 1f, 0.8f);  // Color (R, G, B, A)
                ActionButton.SetScale(1f, 1f);  // Scale (X, Y)
                ActionButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                ActionButton.SetCommand(StringTable.ActionCommand());
            } else {
                e = false;
            }
            SubtitleLabel = d.GetWidgetFactory().CreateTextBox(
                StringTable.SubtitleName(),
                Widget.CommandCode.One,
                StringTable.LabelStyle(),
                StringTable.SubtitleName(),
                505f, // x-position
                75f,  // y-position
                125f, // width
                45f   // height
            );
            if (SubtitleLabel != null) {
                SubtitleLabel.SetInteractive(true);
                SubtitleLabel.SetFont(StringTable.DefaultFont());
                SubtitleLabel.SetColour(1f, 1f, 1f, 0.8f);  // Color (R, G, B, A)
                SubtitleLabel.SetScale(1f, 1f);  // Scale (X, Y)
                SubtitleLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
                SubtitleLabel.SetCommand(StringTable.SubtitleCommand());
            } else {
                e = false;
            }
            // Made interactive in this layout but, as on desktop, has no command string.
            CloseButton = d.GetWidgetFactory().CreateTextBox(
                StringTable.CloseName(),
                Widget.CommandCode.One,
                StringTable.DefaultFont(),
                StringTable.Text29(),
                10f,  // x-position
                75f,  // y-position
                125f, // width
                45f   // height
            );
            if (CloseButton != null) {
                CloseButton.SetInteractive(true);
                CloseButton.SetFont(StringTable.DefaultFont());
                CloseButton.SetColour(1f, 1f, 1f, 0.8f);  // Color (R, G, B, A)
                CloseButton.SetScale(1f, 1f);  // Scale (X, Y)
                CloseButton.SetAlignment(TextBlock.HorizontalAlign.Right);
            } else {
                e = false;
            }
            // InfoLabel shows its name string as text and uses InfoCommand.
            InfoLabel = d.GetWidgetFactory().CreateTextBox(
                StringTable.InfoName(),
                Widget.CommandCode.One,
                StringTable.LabelStyle(),
                StringTable.InfoName(),
                305f, // x-position
                425f, // y-position
                165f, // width
                45f   // height
            );
            if (InfoLabel != null) {
                InfoLabel.SetInteractive(true);
                InfoLabel.SetFont(StringTable.DefaultFont());
                InfoLabel.SetColour(1f, 1f, 1f, 0.8f);  // Color (R, G, B, A)
                InfoLabel.SetScale(1f, 1f);  // Scale (X, Y)
                InfoLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
                InfoLabel.SetCommand(StringTable.InfoCommand());
            } else {
                e = false;
            }
            if (!e) {
                Log.Error(StringTable.WidgetFailedMessage());
                return false;
            } 
            return true;
        }

        /// <summary>
        /// Same page sequence as CreateDesktopPage, except that the workspace is stamped
        /// PhoneLandscape and the phone-landscape widgets are built.
        /// </summary>
        public Panel CreatePhoneLandscapePage(Workspace d)
        {
            CurrentPage = null;
            
            Panel.PageOptions e = new Panel.PageOptions() {
                BIX = Panel.PageKind.Standard,
                BIx = 0f,
                BIY = 0f,
                BIy = 640f,
                BIZ = 480f,
                BIz = Panel.PageMode.Normal,
                BiA = false,
                Bia = false,
                BiB = false,
                BiC = StringTable.PlainStyle(),
                BiF = null,
                BiG = null,
                Bic = StringTable.PlainStyle(),
                BiD = StringTable.PageBackground(),
                Bib = null,
                Bie = null,
                Bif = null,
                Big = null,
                BiH = null,
                Bih = null
            };
            
            d.SetLayout(DeviceProfile.Layout.PhoneLandscape);
            CurrentPage = d.AddPanel(StringTable.PageName(), ref e);
            
            if (CurrentPage == null) {
                Log.Error(StringTable.PageFailedMessage());
                return null;
            }
            CurrentPage.SetColour(1f, 1f, 1f, 1f);          // Color (R, G, B, A)
            CurrentPage.SetScale(1f, 1f);    // Scale (X, Y)
            CurrentPage.SetAlignment(TextBlock.HorizontalAlign.Left);
            CurrentPage.SetPosition(0f, 0f);     // Position (X, Y)
            // A widget failure is logged only; the page is still bound and returned.
            if (!this.BuildPhoneLandscapeWidgets(CurrentPage)) {
                Log.Error(StringTable.WidgetsFailedMessage());
            }
            CurrentPage.SetScreen(this);
            
            return CurrentPage;
        }

        /// <summary>
        /// Creates the same nine widgets as the phone-portrait builder with landscape positions,
        /// leaving FooterLabel untouched. It returns false and logs once if any widget is null.
        /// </summary>
        public bool BuildPhoneLandscapeWidgets(Panel d)
        {
            HeaderLabel = null;
            Backdrop = null;
            TitleLabel = null;
            Thumbnail = null;
            DetailLabel = null;
            ActionButton = null;
            SubtitleLabel = null;
            CloseButton = null;
            InfoLabel = null;
            if (d == null) {
                Log.Error(StringTable.MissingPanelMessage());
                return false;
            }
            bool e = true;
            // x 222.5 with width 195 centres the header on x 320 (222.5 + 195 / 2).
            HeaderLabel = d.GetWidgetFactory().CreateTextBox(
                StringTable.HeaderName(),
                Widget.CommandCode.One,
                StringTable.LabelStyle(),
                StringTable.HeaderText(),
                222.5f,  // x-position
                418.37f, // y-position
                195f,    // width
                50f      // height
            );
            if (HeaderLabel != null) {
                HeaderLabel.SetInteractive(true);
                HeaderLabel.SetFont(StringTable.DefaultFont());
                HeaderLabel.SetColour(1f, 1f, 1f, 0.8f);  // Color (R, G, B, A)
                HeaderLabel.SetScale(1f, 1f);  // Scale (X, Y)
                HeaderLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
                HeaderLabel.SetCommand(StringTable.HeaderCommand());
            } else {
                e = false;
            }
            // Same placement as on desktop: x 120 to 520, y 5 to 95.
            Backdrop = d.GetWidgetFactory().CreateTextBox(
                StringTable.BackdropName(),
                Widget.CommandCode.Two,
                StringTable.PlainStyle(),
                StringTable.Text29(),
                120f, // x-position
                5f,   // y-position
                400f,  // width
                90f    // height
            );
            if (Backdrop != null) {
                Backdrop.SetFont(StringTable.DefaultFont());
                Backdrop.SetColour(0f, 0f, 0f, 0.8f);  // Color (R, G, B, A)
                Backdrop.SetScale(1f, 1.3f);  // Scale (X, Y)
                Backdrop.SetAlignment(TextBlock.HorizontalAlign.Center);
            } else {
                e = false;
            }
            // Spans x 180 to 460 at y 115, over the thumbnail, which starts at 162.94.
            TitleLabel = d.GetWidgetFactory().CreateTextBox(
                StringTable.TitleName(),
                Widget.CommandCode.Two,
                StringTable.PlainStyle(),
                StringTable.TitleText(),
                180f, // x-position
                115f,  // y-position
                280f, // width
                45f   // height
            );
            if (TitleLabel != null) {
                TitleLabel.SetFont(StringTable.DefaultFont());
                TitleLabel.SetColour(1f, 1f, 1f, 0.8f);  // Color (R, G, B, A)
                TitleLabel.SetScale(1.3f, 1.3f);  // Scale (X, Y)
                TitleLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
                TitleLabel.SetCommand(StringTable.TitleCommand());
            } else {
                e = false;
            }
            // Spans x 135.15 to 505.11 and y 162.94 to 350, matching the ActionButton's 135 to 505
            // within a fraction.
            Thumbnail = d.GetWidgetFactory().CreateTextBox(
                StringTable.ThumbnailName(),
                Widget.CommandCode.Ten,
                StringTable.LabelStyle(),
                StringTable.Text29(),
                135.15f, // x-position
                162.94f, // y-position
                369.96f, // width
                187.06f  // height
            );
            if (Thumbnail != null) {
                Thumbnail.SetFont(StringTable.DefaultFont());
                Thumbnail.SetColour(1f, 1f, 1f, 0.8f);  // Color (R, G, B, A)
                Thumbnail.SetScale(1f, 1f);  // Scale (X, Y)
                Thumbnail.SetAlignment(TextBlock.HorizontalAlign.Center);
            } else {
                e = false;
            }
            // InfoLabel and DetailLabel flank the thumbnail at y 165, at x 10 to 120 and 520 to
            // 630.
            DetailLabel = d.GetWidgetFactory().CreateTextBox(
                StringTable.DetailName(),
                Widget.CommandCode.One,
                StringTable.LabelStyle(),
                StringTable.DetailText(),
                520f, // x-position
                165f, // y-position
                110f, // width
                50f   // height
            );
            if (DetailLabel != null) {
                DetailLabel.SetInteractive(true);
                DetailLabel.SetFont(StringTable.DefaultFont());
                DetailLabel.SetColour(1f, 1f, 1f, 0.7f);  // Color (R, G, B, A)
                DetailLabel.SetScale(0.8f, 0.8f);  // Scale (X, Y)
                DetailLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
                DetailLabel.SetCommand(StringTable.DetailCommand());
            } else {
                e = false;
            }
            // Starts at y 360, 10 past the thumbnail's end at 350 (162.94 + 187.06).
            ActionButton = d.GetWidgetFactory().CreateTextBox(
                StringTable.ActionName(),
                Widget.CommandCode.Eight,
                StringTable.ButtonStyle(),
                StringTable.ActionText(),
                135f,  // x-position
                360f, // y-position
                370f, // width
                50f   // height
            );
            if (ActionButton != null) {
                ActionButton.SetInteractive(true);
                ActionButton.SetFont(StringTable.DefaultFont());
                ActionButton.SetColour(1f, 1f, 1f, 0.8f);  // Color (R, G, B, A)
                ActionButton.SetScale(1f, 1f);  // Scale (X, Y)
                ActionButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                ActionButton.SetCommand(StringTable.ActionCommand());
            } else {
                e = false;
            }
            // SubtitleLabel, HeaderLabel and CloseButton share y 418.37 and height 50 as one row.
            SubtitleLabel = d.GetWidgetFactory().CreateTextBox(
                StringTable.SubtitleName(),
                Widget.CommandCode.One,
                StringTable.LabelStyle(),
                StringTable.SubtitleName(),
                520f, // x-position
                418.37f,  // y-position
                110f, // width
                50f   // height
            );
            if (SubtitleLabel != null) {
                SubtitleLabel.SetInteractive(true);
                SubtitleLabel.SetFont(StringTable.DefaultFont());
                SubtitleLabel.SetColour(1f, 1f, 1f, 0.8f);  // Color (R, G, B, A)
                SubtitleLabel.SetScale(1f, 1f);  // Scale (X, Y)
                SubtitleLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
                SubtitleLabel.SetCommand(StringTable.SubtitleCommand());
            } else {
                e = false;
            }
            CloseButton = d.GetWidgetFactory().CreateTextBox(
                StringTable.CloseName(),
                Widget.CommandCode.One,
                StringTable.DefaultFont(),
                StringTable.Text29(),
                10f,  // x-position
                418.37f,  // y-position
                110f, // width
                50f   // height
            );
            if (CloseButton != null) {
                CloseButton.SetInteractive(true);
                CloseButton.SetFont(StringTable.DefaultFont());
                CloseButton.SetColour(1f, 1f, 1f, 0.8f);  // Color (R, G, B, A)
                CloseButton.SetScale(1f, 1f);  // Scale (X, Y)
                CloseButton.SetAlignment(TextBlock.HorizontalAlign.Right);
            } else {
                e = false;
            }
            InfoLabel = d.GetWidgetFactory().CreateTextBox(
                StringTable.InfoName(),
                Widget.CommandCode.One,
                StringTable.LabelStyle(),
                StringTable.InfoName(),
                10f, // x-position
                165f, // y-position
                110f, // width
                50f   // height
            );
            if (InfoLabel != null) {
                InfoLabel.SetInteractive(true);
                InfoLabel.SetFont(StringTable.DefaultFont());
                InfoLabel.SetColour(1f, 1f, 1f, 0.8f);  // Color (R, G, B, A)
                InfoLabel.SetScale(1f, 1f);  // Scale (X, Y)
                InfoLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
                InfoLabel.SetCommand(StringTable.InfoCommand());
            } else {
                e = false;
            }
            if (!e) {
                Log.Error(StringTable.WidgetFailedMessage());
                return false;
            } 
            return true;
        }

        /// <summary>
        /// Same page sequence as CreateDesktopPage, except that the workspace is stamped
        /// TabletPortrait and the tablet-portrait widgets are built.
        /// </summary>
        public Panel CreateTabletPortraitPage(Workspace d)
        {
            CurrentPage = null;
            
            Panel.PageOptions e = new Panel.PageOptions() {
                BIX = Panel.PageKind.Standard,
                BIx = 0f,
                BIY = 0f,
                BIy = 640f,
                BIZ = 480f,
                BIz = Panel.PageMode.Normal,
                BiA = false,
                Bia = false,
                BiB = false,
                BiC = StringTable.PlainStyle(),
                BiF = null,
                BiG = null,
                Bic = StringTable.PlainStyle(),
                BiD = StringTable.PageBackground(),
                Bib = null,
                Bie = null,
                Bif = null,
                Big = null,
                BiH = null,
                Bih = null
            };
            
            d.SetLayout(DeviceProfile.Layout.TabletPortrait);
            CurrentPage = d.AddPanel(StringTable.PageName(), ref e);
            
            if (CurrentPage == null) {
                Log.Error(StringTable.PageFailedMessage());
                return null;
            }
            CurrentPage.SetColour(1f, 1f, 1f, 1f);          // Color (R, G, B, A)
            CurrentPage.SetScale(1f, 1f);    // Scale (X, Y)
            CurrentPage.SetAlignment(TextBlock.HorizontalAlign.Left);
            CurrentPage.SetPosition(0f, 0f);     // Position (X, Y)
            // A widget failure is logged only; the page is still bound and returned.
            if (!this.BuildTabletPortraitWidgets(CurrentPage)) {
                Log.Error(StringTable.WidgetsFailedMessage());
            }
            CurrentPage.SetScreen(this);
            
            return CurrentPage;
        }

        /// <summary>
        /// Creates nine widgets for tablet portrait with FooterLabel left untouched; the
        /// interactive flags match the phone layouts. It returns false and logs once if any widget
        /// is null.
        /// </summary>
        public bool BuildTabletPortraitWidgets(Panel d)
        {
            HeaderLabel = null;
            Backdrop = null;
            TitleLabel = null;
            Thumbnail = null;
            DetailLabel = null;
            ActionButton = null;
            SubtitleLabel = null;
            CloseButton = null;
            InfoLabel = null;
            if (d == null) {
                Log.Error(StringTable.MissingPanelMessage());
                return false;
            }
            bool e = true;
            // Spans x 200 to 440, centred on x 320, and shares y 440 and height 30 with
            // CloseButton (15 to 115) and SubtitleLabel (525 to 625).
            HeaderLabel = d.GetWidgetFactory().CreateTextBox(
                StringTable.HeaderName(),
                Widget.CommandCode.One,
                StringTable.LabelStyle(),
                StringTable.HeaderText(),
                200f,  // x-position
                440f, // y-position
                240f, // width
                30f   // height
            );
            if (HeaderLabel != null) {
                HeaderLabel.SetInteractive(true);
                HeaderLabel.SetFont(StringTable.DefaultFont());
                HeaderLabel.SetColour(1f, 1f, 1f, 0.8f);  // Color (R, G, B, A)
                HeaderLabel.SetScale(1f, 1f);  // Scale (X, Y)
                HeaderLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
                HeaderLabel.SetCommand(StringTable.HeaderCommand());
            } else {
                e = false;
            }
            // Spans x 90 to 550 and y 5 to 65.
            Backdrop = d.GetWidgetFactory().CreateTextBox(
                StringTable.BackdropName(),
                Widget.CommandCode.Two,
                StringTable.PlainStyle(),
                StringTable.Text29(),
                90f, // x-position
                5f,  // y-position
                460f, // width
                60f  // height
            );
            if (Backdrop != null) {
                Backdrop.SetFont(StringTable.DefaultFont());
                Backdrop.SetColour(0f, 0f, 0f, 0.8f);  // Color (R, G, B, A)
                Backdrop.SetScale(1f, 1.3f);  // Scale (X, Y)
                Backdrop.SetAlignment(TextBlock.HorizontalAlign.Center);
            } else {
                e = false;
            }
            // TitleLabel, Thumbnail and ActionButton all span x 130 to 510 as one centre column.
            TitleLabel = d.GetWidgetFactory().CreateTextBox(
                StringTable.TitleName(),
                Widget.CommandCode.Two,
                StringTable.PlainStyle(),
                StringTable.TitleText(),
                130f, // x-position
                90f,  // y-position
                380f, // width
                25f   // height
            );
            if (TitleLabel != null) {
                TitleLabel.SetFont(StringTable.DefaultFont());
                TitleLabel.SetColour(1f, 1f, 1f, 0.8f);  // Color (R, G, B, A)
                TitleLabel.SetScale(1.3f, 1.3f);  // Scale (X, Y)
                TitleLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
                TitleLabel.SetCommand(StringTable.TitleCommand());
            } else {
                e = false;
            }
            // Covers y 120 to 355, and ActionButton starts 10 further at 365.
            Thumbnail = d.GetWidgetFactory().CreateTextBox(
                StringTable.ThumbnailName(),
                Widget.CommandCode.Ten,
                StringTable.LabelStyle(),
                StringTable.Text29(),
                130f, // x-position
                120f,  // y-position
                380f, // width
                235f  // height
            );
            if (Thumbnail != null) {
                Thumbnail.SetFont(StringTable.DefaultFont());
                Thumbnail.SetColour(1f, 1f, 1f, 0.8f);  // Color (R, G, B, A)
                Thumbnail.SetScale(1f, 1f);  // Scale (X, Y)
                Thumbnail.SetAlignment(TextBlock.HorizontalAlign.Center);
            } else {
                e = false;
            }
            // The side labels at y 120 are InfoLabel at x 15 to 115 and DetailLabel at 525 to 625,
            // each 15 from the centre column's edges at 130 and 510.
            DetailLabel = d.GetWidgetFactory().CreateTextBox(
                StringTable.DetailName(),
                Widget.CommandCode.One,
                StringTable.LabelStyle(),
                StringTable.DetailText(),
                525f, // x-position
                120f, // y-position
                100f, // width
                30f   // height
            );
            if (DetailLabel != null) {
                DetailLabel.SetInteractive(true);
                DetailLabel.SetFont(StringTable.DefaultFont());
                DetailLabel.SetColour(1f, 1f, 1f, 0.7f);  // Color (R, G, B, A)
                // Scaled to 0.9 on tablets, against 0.8 on phones.
                DetailLabel.SetScale(0.9f, 0.9f);  // Scale (X, Y)
                DetailLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
                DetailLabel.SetCommand(StringTable.DetailCommand());
            } else {
                e = false;
            }
            ActionButton = d.GetWidgetFactory().CreateTextBox(
                StringTable.ActionName(),
                Widget.CommandCode.Eight,
                StringTable.ButtonStyle(),
                StringTable.ActionText(),
                130f,  // x-position
                365f, // y-position
                380f, // width
                30f   // height
            );
            if (ActionButton != null) {
                ActionButton.SetInteractive(true);
                ActionButton.SetFont(StringTable.DefaultFont());
                ActionButton.SetColour(1f, 1f, 1f, 0.8f);  // Color (R, G, B, A)
                ActionButton.SetScale(1f, 1f);  // Scale (X, Y)
                ActionButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                ActionButton.SetCommand(StringTable.ActionCommand());
            } else {
                e = false;
            }
            SubtitleLabel = d.GetWidgetFactory().CreateTextBox(
                StringTable.SubtitleName(),
                Widget.CommandCode.One,
                StringTable.LabelStyle(),
                StringTable.SubtitleName(),
                525f, // x-position
                440f,  // y-position
                100f, // width
                30f   // height
            );
            if (SubtitleLabel != null) {
                SubtitleLabel.SetInteractive(true);
                SubtitleLabel.SetFont(StringTable.DefaultFont());
                SubtitleLabel.SetColour(1f, 1f, 1f, 0.8f);  // Color (R, G, B, A)
                SubtitleLabel.SetScale(1f, 1f);  // Scale (X, Y)
                SubtitleLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
                SubtitleLabel.SetCommand(StringTable.SubtitleCommand());
            } else {
                e = false;
            }
            CloseButton = d.GetWidgetFactory().CreateTextBox(
                StringTable.CloseName(),
                Widget.CommandCode.One,
                StringTable.DefaultFont(),
                StringTable.Text29(),
                15f,  // x-position
                440f,  // y-position
                100f, // width
                30f   // height
            );
            if (CloseButton != null) {
                CloseButton.SetInteractive(true);
                CloseButton.SetFont(StringTable.DefaultFont());
                CloseButton.SetColour(1f, 1f, 1f, 0.8f);  // Color (R, G, B, A)
                CloseButton.SetScale(1f, 1f);  // Scale (X, Y)
                CloseButton.SetAlignment(TextBlock.HorizontalAlign.Right);
            } else {
                e = false;
            }
            InfoLabel = d.GetWidgetFactory().CreateTextBox(
                StringTable.InfoName(),
                Widget.CommandCode.One,
                StringTable.LabelStyle(),
                StringTable.InfoName(),
                15f, // x-position
                120f, // y-position
                100f, // width
                30f   // height
            );
            if (InfoLabel != null) {
                InfoLabel.SetInteractive(true);
                InfoLabel.SetFont(StringTable.DefaultFont());
                InfoLabel.SetColour(1f, 1f, 1f, 0.8f);  // Color (R, G, B, A)
                InfoLabel.SetScale(1f, 1f);  // Scale (X, Y)
                InfoLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
                InfoLabel.SetCommand(StringTable.InfoCommand());
            } else {
                e = false;
            }
            if (!e) {
                Log.Error(StringTable.WidgetFailedMessage());
                return false;
            } 
            return true;
        }

        /// <summary>
        /// Same page sequence as CreateDesktopPage, except that the workspace is stamped
        /// TabletLandscape and the tablet-landscape widgets are built.
        /// </summary>
        public Panel CreateTabletLandscapePage(Workspace d)
        {
            CurrentPage = null;
            
            Panel.PageOptions e = new Panel.PageOptions() {
                BIX = Panel.PageKind.Standard,
                BIx = 0f,
                BIY = 0f,
                BIy = 640f,
                BIZ = 480f,
                BIz = Panel.PageMode.Normal,
                BiA = false,
                Bia = false,
                BiB = false,
                BiC = StringTable.PlainStyle(),
                BiF = null,
                BiG = null,
                Bic = StringTable.PlainStyle(),
                BiD = StringTable.PageBackground(),
                Bib = null,
                Bie = null,
                Bif = null,
                Big = null,
                BiH = null,
                Bih = null
            };
            
            d.SetLayout(DeviceProfile.Layout.TabletLandscape);
            CurrentPage = d.AddPanel(StringTable.PageName(), ref e);
            
            if (CurrentPage == null) {
                Log.Error(StringTable.PageFailedMessage());
                return null;
            }
            CurrentPage.SetColour(1f, 1f, 1f, 1f);          // Color (R, G, B, A)
            CurrentPage.SetScale(1f, 1f);    // Scale (X, Y)
            CurrentPage.SetAlignment(TextBlock.HorizontalAlign.Left);
            CurrentPage.SetPosition(0f, 0f);     // Position (X, Y)
            // A widget failure is logged only; the page is still bound and returned.
            if (!this.BuildTabletLandscapeWidgets(CurrentPage)) {
                Log.Error(StringTable.WidgetsFailedMessage());
            }
            CurrentPage.SetScreen(this);
            
            return CurrentPage;
        }

        /// <summary>
        /// Creates nine widgets for tablet landscape with FooterLabel left untouched; it returns
        /// false and logs once if any widget is null.
        /// </summary>
        public bool BuildTabletLandscapeWidgets(Panel d)
        {
            HeaderLabel = null;
            Backdrop = null;
            TitleLabel = null;
            Thumbnail = null;
            DetailLabel = null;
            ActionButton = null;
            SubtitleLabel = null;
            CloseButton = null;
            InfoLabel = null;
            if (d == null) {
                Log.Error(StringTable.MissingPanelMessage());
                return false;
            }
            bool e = true;
            // Spans x 220 to 420, centred on x 320, in a row at y 430 with CloseButton (65 to 150)
            // and SubtitleLabel (490 to 575).
            HeaderLabel = d.GetWidgetFactory().CreateTextBox(
                StringTable.HeaderName(),
                Widget.CommandCode.One,
                StringTable.LabelStyle(),
                StringTable.HeaderText(),
                220f,  // x-position
                430f, // y-position
                200f, // width
                35f   // height
            );
            if (HeaderLabel != null) {
                HeaderLabel.SetInteractive(true);
                HeaderLabel.SetFont(StringTable.DefaultFont());
                HeaderLabel.SetColour(1f, 1f, 1f, 0.8f);  // Color (R, G, B, A)
                HeaderLabel.SetScale(1f, 1f);  // Scale (X, Y)
                HeaderLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
                HeaderLabel.SetCommand(StringTable.HeaderCommand());
            } else {
                e = false;
            }
            // Spans x 140 to 500 and y 10 to 85, the only layout whose backdrop starts at y 10.
            Backdrop = d.GetWidgetFactory().CreateTextBox(
                StringTable.BackdropName(),
                Widget.CommandCode.Two,
                StringTable.PlainStyle(),
                StringTable.Text29(),
                140f, // x-position
                10f,  // y-position
                360f, // width
                75f  // height
            );
            if (Backdrop != null) {
                Backdrop.SetFont(StringTable.DefaultFont());
                Backdrop.SetColour(0f, 0f, 0f, 0.8f);  // Color (R, G, B, A)
                Backdrop.SetScale(1f, 1.3f);  // Scale (X, Y)
                Backdrop.SetAlignment(TextBlock.HorizontalAlign.Center);
            } else {
                e = false;
            }
            // TitleLabel, Thumbnail and ActionButton share the centre column x 170 to 470; the
            // thumbnail covers y 150 to 365 and the button starts at 375.
            TitleLabel = d.GetWidgetFactory().CreateTextBox(
                StringTable.TitleName(),
                Widget.CommandCode.Two,
                StringTable.PlainStyle(),
                StringTable.TitleText(),
                170f, // x-position
                115f,  // y-position
                300f, // width
                30f   // height
            );
            if (TitleLabel != null) {
                TitleLabel.SetFont(StringTable.DefaultFont());
                TitleLabel.SetColour(1f, 1f, 1f, 0.8f);  // Color (R, G, B, A)
                TitleLabel.SetScale(1.3f, 1.3f);  // Scale (X, Y)
                TitleLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
                TitleLabel.SetCommand(StringTable.TitleCommand());
            } else {
                e = false;
            }
            Thumbnail = d.GetWidgetFactory().CreateTextBox(
                StringTable.ThumbnailName(),
                Widget.CommandCode.Ten,
                StringTable.LabelStyle(),
                StringTable.Text29(),
                170f, // x-position
                150f,  // y-position
                300f, // width
                215f  // height
            );
            if (Thumbnail != null) {
                Thumbnail.SetFont(StringTable.DefaultFont());
                Thumbnail.SetColour(1f, 1f, 1f, 0.8f);  // Color (R, G, B, A)
                Thumbnail.SetScale(1f, 1f);  // Scale (X, Y)
                Thumbnail.SetAlignment(TextBlock.HorizontalAlign.Center);
            } else {
                e = false;
            }
            // The side labels at y 150 sit 20 from the centre column on each side: InfoLabel ends
            // at 150 against 170, and DetailLabel starts at 490 against 470.
            DetailLabel = d.GetWidgetFactory().CreateTextBox(
                StringTable.DetailName(),
                Widget.CommandCode.One,
                StringTable.LabelStyle(),
                StringTable.DetailText(),
                490f, // x-position
                150f, // y-position
                85f, // width
                35f   // height
            );
            if (DetailLabel != null) {
                DetailLabel.SetInteractive(true);
                DetailLabel.SetFont(StringTable.DefaultFont());
                DetailLabel.SetColour(1f, 1f, 1f, 0.7f);  // Color (R, G, B, A)
                DetailLabel.SetScale(0.9f, 0.9f);  // Scale (X, Y)
                DetailLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
                DetailLabel.SetCommand(StringTable.DetailCommand());
            } else {
                e = false;
            }
            ActionButton = d.GetWidgetFactory().CreateTextBox(
                StringTable.ActionName(),
                Widget.CommandCode.Eight,
                StringTable.ButtonStyle(),
                StringTable.ActionText(),
                170f,  // x-position
                375f, // y-position
                300f, // width
                35f   // height
            );
            if (ActionButton != null) {
                ActionButton.SetInteractive(true);
                ActionButton.SetFont(StringTable.DefaultFont());
                ActionButton.SetColour(1f, 1f, 1f, 0.8f);  // Color (R, G, B, A)
                ActionButton.SetScale(1f, 1f);  // Scale (X, Y)
                ActionButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                ActionButton.SetCommand(StringTable.ActionCommand());
            } else {
                e = false;
            }
            SubtitleLabel = d.GetWidgetFactory().CreateTextBox(
                StringTable.SubtitleName(),
                Widget.CommandCode.One,
                StringTable.LabelStyle(),
                StringTable.SubtitleName(),
                490f, // x-position
                430f,  // y-position
                85f, // width
                35f   // height
            );
            if (SubtitleLabel != null) {
                SubtitleLabel.SetInteractive(true);
                SubtitleLabel.SetFont(StringTable.DefaultFont());
                SubtitleLabel.SetColour(1f, 1f, 1f, 0.8f);  // Color (R, G, B, A)
                SubtitleLabel.SetScale(1f, 1f);  // Scale (X, Y)
                SubtitleLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
                SubtitleLabel.SetCommand(StringTable.SubtitleCommand());
            } else {
                e = false;
            }
            CloseButton = d.GetWidgetFactory().CreateTextBox(
                StringTable.CloseName(),
                Widget.CommandCode.One,
                StringTable.DefaultFont(),
                StringTable.Text29(),
                65f,  // x-position
                430f,  // y-position
                85f, // width
                35f   // height
            );
            if (CloseButton != null) {
                CloseButton.SetInteractive(true);
                CloseButton.SetFont(StringTable.DefaultFont());
                CloseButton.SetColour(1f, 1f, 1f, 0.8f);  // Color (R, G, B, A)
                CloseButton.SetScale(1f, 1f);  // Scale (X, Y)
                CloseButton.SetAlignment(TextBlock.HorizontalAlign.Right);
            } else {
                e = false;
            }
            InfoLabel = d.GetWidgetFactory().CreateTextBox(
                StringTable.InfoName(),
                Widget.CommandCode.One,
                StringTable.LabelStyle(),
                StringTable.InfoName(),
                65f, // x-position
                150f, // y-position
                85f, // width
                35f   // height
            );
            if (InfoLabel != null) {
                InfoLabel.SetInteractive(true);
                InfoLabel.SetFont(StringTable.DefaultFont());
                InfoLabel.SetColour(1f, 1f, 1f, 0.8f);  // Color (R, G, B, A)
                InfoLabel.SetScale(1f, 1f);  // Scale (X, Y)
                InfoLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
                InfoLabel.SetCommand(StringTable.InfoCommand());
            } else {
                e = false;
            }
            if (!e) {
                Log.Error(StringTable.WidgetFailedMessage());
                return false;
            } 
            return true;
        }

        /// <summary>
        /// Drops the scene, page and all ten widget references by assigning null and does nothing
        /// else; both constructors call it before attaching.
        /// </summary>
        public override void A()
        {
            CurrentScene = null;
            CurrentPage = null;

            HeaderLabel = null;
            Backdrop = null;
            TitleLabel = null;
            Thumbnail = null;
            DetailLabel = null;
            FooterLabel = null;
            CloseButton = null;
            ActionButton = null;
            SubtitleLabel = null;
            InfoLabel = null;
        }
    }
}
