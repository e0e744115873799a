/*
 * Builds one menu page in a hidden workspace, picking from five layout builders by the GUI
 * manager's current layout. CreatePanel makes the workspace and hands it to one Create*Page
 * method. That method adds a panel, styles it and calls the matching Build*Controls method, which
 * fills the shared TitleBar and MenuButton fields. ApplyLayout reruns just a controls builder on a
 * panel the caller supplies. The widget fields, CurrentPage and CurrentPanel are overwritten by
 * each build, so they always reflect the most recent call. The constructors and A() clear them,
 * and BindHost records the host and its DeviceProfile.
 */
using App.Sessions;
using App.Screens2;
using App.Toolkit;
using Core;
using DeviceProfile = Core.DeviceProfile;
using Resources;

namespace App.Screens {
    /// <summary>
    /// Screen that owns one menu page plus references to the widgets on it; those references are
    /// public fields that callers read after a build.
    /// </summary>
    public class ResponsiveLayoutPresenter : ScreenBase {
        /// <summary>
        /// Profile taken from the bound host; it stays null until a host is found in the
        /// constructors or set through BindHost.
        /// </summary>
        public DeviceProfile CurrentProfile;
        /// <summary>
        /// Workspace made by the last successful CreatePanel; CreatePanel sets it to null on entry,
        /// so after a failed call it is null.
        /// </summary>
        public Workspace CurrentPanel;
        /// <summary>
        /// Panel made by the last Create*Page call; it is null while that call runs and stays null
        /// if AddPanel fails.
        /// </summary>
        public Panel CurrentPage;
        /// <summary>
        /// Title widget, created with CommandCode.Two and never given a command;
        /// BuildPhoneLandscapeControls neither clears nor creates it, so after that builder it
        /// keeps the value from an earlier build.
        /// </summary>
        public Widget TitleBar;
        /// <summary>
        /// Button fields are declared in this mixed order; the builders create and place them in
        /// their own order, which differs per layout. Seven and Twelve are created only by
        /// BuildDesktopControls, and only that builder and A() clear them.
        /// </summary>
        public Widget MenuButtonTwo;
        public Widget MenuButtonFour;
        public Widget MenuButtonSix;
        public Widget MenuButtonEight;
        public Widget MenuButtonTen;
        public Widget MenuButtonTwelve;
        public Widget MenuButtonOne;
        public Widget MenuButtonThree;
        public Widget MenuButtonFive;
        public Widget MenuButtonSeven;
        public Widget MenuButtonNine;
        public Widget MenuButtonEleven;

        /// <summary>
        /// Both constructors run the same steps and differ only in which base constructor they
        /// call. A null context is allowed here: binding is then skipped, and CurrentProfile is
        /// filled only if Host is already non-null after construction of the base.
        /// </summary>
        public ResponsiveLayoutPresenter(GuiManager manager, ScreenContext context) : base(manager, context) {
            // Cleared before anything else so a failed bind leaves no stale profile.
            CurrentProfile = null;
            // A() nulls the panel, page and all thirteen widget fields, so the object starts with
            // no widget references.
            this.A();
            // BindHost asserts that the context has a host, so it is only called when a context is
            // present.
            if (context != null) {
                this.BindHost(context);
            }
            // Copies the profile again when Host is set; this also covers a Host set by the base
            // constructor when no context was given.
            if (Host != null) {
                CurrentProfile = Host.Profile;
            }
        }

        /// <summary>
        /// Same sequence as the constructor above, for callers that pass no GuiManager.
        /// </summary>
        public ResponsiveLayoutPresenter(ScreenContext context) : base(context) {
            CurrentProfile = null;
            this.A();
            if (context != null) {
                this.BindHost(context);
            }
            if (Host != null) {
                CurrentProfile = Host.Profile;
            }
        }

        /// <summary>
        /// Order matters: the base class is bound first, then Host is read from the context and
        /// CurrentProfile from Host. If GetHost returns null the last line dereferences null, which
        /// the assert above it is there to report.
        /// </summary>
        public void BindHost(ScreenContext context) {
            // Logs through Log.Assert when the context or its host is missing; the following lines
            // dereference both.
            Log.Assert(context != null && context.GetHost() != null, StringTable.Text29());
            // Lets ScreenBase record the context before this class reads the host from it.
            base.BindHost(context);
            // Host is replaced on every bind, so binding to a second context moves the screen to
            // that context's host and profile.
            Host = context.GetHost();
            CurrentProfile = Host.Profile;
        }

        /// <summary>
        /// Binds this screen to the context's host and then registers it with the context for the
        /// given input event. The return value is whatever context.Attach reports.
        /// </summary>
        public bool Attach(ScreenContext context, InputEvent inputEvent) {
            Log.Assert(context != null, StringTable.Text29());
            // Binding comes first so Host and CurrentProfile are set before the context starts
            // using this screen.
            this.BindHost(context);
            // The cast picks the ScreenBase parameter type of context.Attach.
            return context.Attach(inputEvent, (ScreenBase) this);
        }

        /// <summary>
        /// Empty override; this screen takes no action here.
        /// </summary>
        public override void A(object sender) {
        }

        /// <summary>
        /// Empty override; nothing runs here.
        /// </summary>
        public override void a() {
        }

        /// <summary>
        /// Empty override; messages passed here are ignored.
        /// </summary>
        public override void A(Message message) {
        }

        /// <summary>
        /// Always answers false, whatever widget or request is passed.
        /// </summary>
        public override bool A(Widget control, Widget.PendingRequest request) {
            return false;
        }

        /// <summary>
        /// Entry that builds this screen's workspace through the manager. It returns false on a
        /// null manager or when CreatePanel returns null, and true otherwise, even if the page or
        /// its widgets failed to build, since CreatePanel does not report those.
        /// </summary>
        public override bool A(GuiManager manager) {
            if (manager == null) {
                Log.Error(StringTable.GuiManagerMissing());
                return false;
            } 
            // Passes the manager's own factory; if that is null, CreatePanel asks the manager
            // again and logs ViewFactoryMissing before returning null.
            if (this.CreatePanel(manager, manager.GetViewFactory()) == null) {
                return false;
            } 

            return true;
        }

        /// <summary>
        /// Makes a new workspace and builds the page for the manager's layout into it. It returns
        /// null, with CurrentPanel null, when the manager, the view factory or the workspace is
        /// missing. Otherwise it returns the workspace and stores it in CurrentPanel. The result of
        /// the chosen Create*Page call is not checked, so a workspace comes back even if its panel
        /// could not be added; check CurrentPage for that.
        /// </summary>
        public Workspace CreatePanel(GuiManager manager, ViewFactory factory) {
            // Cleared first so a failure on any later path leaves no workspace from an earlier
            // call.
            CurrentPanel = null;
            if (manager == null) {
                Log.Error(StringTable.GuiManagerMissing());
                return null;
            }
            ViewFactory viewFactory;
            // An explicit factory wins; the manager's factory is only the fallback.
            if (factory != null) {
                viewFactory = factory;
            } else {
                // Fallback lookup; when it yields null as well, the method logs and returns null.
                viewFactory = manager.GetViewFactory();
                if (viewFactory == null) {
                    Log.Error(StringTable.ViewFactoryMissing());
                    return null;
                }
            }
            // The workspace name comes from the string table, so every call asks the factory for a
            // workspace with the same name.
            Workspace workspace = viewFactory.CreateWorkspace(StringTable.MenuWorkspaceName());
            if (workspace != null) {
                bool built = false;
                // The workspace is made invisible before any page is added, and CreatePanel leaves
                // it hidden.
                workspace.SetVisible(false);
                // This layout is set once here, and the chosen Create*Page method sets it again to
                // its own layout value.
                workspace.SetLayout(manager.GetLayout());
                // The five checks below are separate ifs. For any of the five named layouts
                // exactly one matches; for example PhoneLandscape runs CreatePhoneLandscapePage
                // and sets built, so the desktop default further down is skipped.
                if (manager.GetLayout() == DeviceProfile.Layout.Desktop) {
                    this.CreateDesktopPage(workspace);
                    built = true;
                }
                if (manager.GetLayout() == DeviceProfile.Layout.PhonePortrait) {
                    this.CreatePhonePortraitPage(workspace);
                    built = true;
                }
                if (manager.GetLayout() == DeviceProfile.Layout.PhoneLandscape) {
                    this.CreatePhoneLandscapePage(workspace);
                    built = true;
                }
                if (manager.GetLayout() == DeviceProfile.Layout.TabletPortrait) {
                    this.CreateTabletPortraitPage(workspace);
                    built = true;
                }
                if (manager.GetLayout() == DeviceProfile.Layout.TabletLandscape) {
                    this.CreateTabletLandscapePage(workspace);
                    built = true;
                }
                if ((!built) && (manager.GetLayout() == DeviceProfile.Layout.TabletPortrait)) {
                    this.CreatePhonePortraitPage(workspace);
                    built = true;
                }
                if ((!built) && (manager.GetLayout() == DeviceProfile.Layout.TabletLandscape)) {
                    this.CreatePhoneLandscapePage(workspace);
                    built = true;
                }
                // Any layout value other than the five named ones reaches here with built still
                // false and gets the desktop page.
                if (!built) {
                    this.CreateDesktopPage(workspace);
                    built = true;
                }
            } else {
                Log.Error(StringTable.MenuWorkspaceFailed());
                return null;
            }
            // Assigned only on the success path, after the page builder has run.
            CurrentPanel = workspace;
            return workspace;
        }

        /// <summary>
        /// Fills an existing panel with the widgets for the given layout, without creating a page,
        /// setting the workspace layout or styling the panel. It returns false only for a null
        /// panel; for any other panel it returns true even when the chosen builder fails, because
        /// that builder's result is ignored.
        /// </summary>
        public bool ApplyLayout(DeviceProfile.Layout layout, Panel panel) {
            // A null panel stops here before any builder runs, so the widget fields keep their
            // previous values.
            if (panel == null) {
                Log.Info((Log.LogEntry) null);
                return false;
            }
            // Same selection as CreatePanel, but driven by the layout argument rather than the
            // manager's layout; unlisted values again fall to the desktop builder.
            bool applied = false;
            if (layout == DeviceProfile.Layout.Desktop) {
                this.BuildDesktopControls(panel);
                applied = true;
            }
            if (layout == DeviceProfile.Layout.PhonePortrait) {
                this.BuildPhonePortraitControls(panel);
                applied = true;
            }
            if (layout == DeviceProfile.Layout.PhoneLandscape) {
                this.BuildPhoneLandscapeControls(panel);
                applied = true;
            }
            if (layout == DeviceProfile.Layout.TabletPortrait) {
                this.BuildTabletPortraitControls(panel);
                applied = true;
            }
            if (layout == DeviceProfile.Layout.TabletLandscape) {
                this.BuildTabletLandscapeControls(panel);
                applied = true;
            }
            if ((!applied) && (layout == DeviceProfile.Layout.TabletPortrait)) {
                this.BuildPhonePortraitControls(panel);
                applied = true;
            }
            if ((!applied) && (layout == DeviceProfile.Layout.TabletLandscape)) {
                this.BuildPhoneLandscapeControls(panel);
                applied = true;
            }
            // Default branch: any layout value other than the five named ones gets the desktop
            // controls.
            if (!applied) {
                this.BuildDesktopControls(panel);
                applied = true;
            }
            // By this point applied is always true.
            return applied;
        }

        /// <summary>
        /// Adds the desktop panel to the workspace and fills it with twelve buttons and a title. On
        /// AddPanel failure it logs, returns null and leaves CurrentPage null. A failed control
        /// build is only logged; the page is still owned and returned. The workspace must be
        /// non-null, as it is dereferenced without a check.
        /// </summary>
        public Panel CreateDesktopPage(Workspace workspace) {
            // Cleared first so CurrentPage never points at an older page while this one is built.
            CurrentPage = null;
            // Options passed by ref to AddPanel. Portrait phone and tablet use the same numbers as
            // here, while the two landscape pages use other values in BIZ, and tablet landscape
            // also sets its own Bic style.
            Panel.PageOptions options = new Panel.PageOptions {
                BIX = Panel.PageKind.Standard,
                BIx = 0,
                BIY = 0,
                BIy = 640,
                BIZ = 480,
                BIz = Panel.PageMode.Normal,
                BiA = false,
                Bia = false,
                BiB = false,
                BiC = StringTable.DefaultStyle(),
                BiF = StringTable.PageSkin(),
                BiG = null,
                Bic = StringTable.DefaultStyle(),
                BiD = null,
                Bib = null,
                Bie = null,
                Bif = null,
                Big = null,
                BiH = null,
                Bih = null
            };
            // Sets the workspace layout to Desktop even when CreatePanel chose this page as the
            // fallback for another layout value.
            workspace.SetLayout(DeviceProfile.Layout.Desktop);
            // Every page method adds its panel under the same name from the string table.
            CurrentPage = workspace.AddPanel(StringTable.MenuPanelName(), ref options);
            // Without a panel there is nothing to style or fill, so the method returns before any
            // widget field is touched.
            if (CurrentPage == null) {
                Log.Error(StringTable.MenuPanelFailed());
                return null;
            }
            // Opaque white at unit scale, left-aligned with zero offset; all five page methods
            // apply the same four settings.
            CurrentPage.SetColour(1f, 1f, 1f, 1f);
            CurrentPage.SetScale(1f, 1f);
            CurrentPage.SetAlignment(TextBlock.HorizontalAlign.Left);
            CurrentPage.SetOffset(0f, 0f);
            // A false result is logged but does not undo the panel; the widgets that were created
            // stay on it.
            if (!this.BuildDesktopControls(CurrentPage)) {
                Log.Error(StringTable.MenuControlsFailed());
            }
            // Ownership is set last, after the controls exist, and also when the control build
            // failed.
            CurrentPage.SetOwner(this);

            return CurrentPage;
        }

        /// <summary>
        /// Creates the desktop title and twelve buttons on the panel and stores them in the widget
        /// fields. Each widget is attempted even after an earlier one fails; a failure leaves that
        /// field null and clears ok, and the method then logs once and returns false. A null panel
        /// returns false after the fields were cleared.
        /// </summary>
        public bool BuildDesktopControls(Panel panel) {
            // All thirteen fields are cleared first, so after a failed build no field still points
            // at a widget from an earlier page.
            TitleBar = null;
            MenuButtonOne = null;
            MenuButtonTwo = null;
            MenuButtonThree = null;
            MenuButtonFour = null;
            MenuButtonFive = null;
            MenuButtonSix = null;
            MenuButtonSeven = null;
            MenuButtonEight = null;
            MenuButtonNine = null;
            MenuButtonTen = null;
            MenuButtonEleven = null;
            MenuButtonTwelve = null;
            // Checked after the reset, so a null panel leaves every widget field null.
            if (panel == null) {
                Log.Error(StringTable.PanelMissing());
                return false;
            }
            // Accumulates failures across all widgets; it is only read after the last one.
            bool ok = true;
            // The title uses CommandCode.Two and TitleBarDesktopStyle as its creation style, and
            // then SetStyle replaces that with SharedStyle. Its first float, 564, sits apart from
            // the 571 used by every button.
            TitleBar = panel.GetControls().AddTextBox(StringTable.TitleBarName(), Widget.CommandCode.Two, StringTable.TitleBarDesktopStyle(), StringTable.Text29(), 564.0f, 0.0f, 76.0f, 366.0f);
            // A title that could not be created is not styled, and only marks the build as failed.
            if (TitleBar != null) {
                TitleBar.SetStyle(StringTable.SharedStyle());
                TitleBar.SetColour(1f, 1f, 1f, 0.7f);
                TitleBar.SetScale(0.75f, 0.9f);
                TitleBar.SetAlignment(TextBlock.HorizontalAlign.Center);
            } else {
                // The remaining widgets are still attempted, so a missing title does not stop the
                // buttons.
                ok = false;
            }
            // Desktop buttons share 571 as first float and 62, 25 as the last two; only the second
            // float changes, by about 29.64 per slot: 7, 36.64, 66.27, 95.91 and so on up to
            // 333.0, which is 7 plus 11 times 29.636.
            MenuButtonOne = panel.GetControls().AddTextBox(StringTable.MenuButtonOneName(), Widget.CommandCode.One, StringTable.SharedStyle(), StringTable.MenuButtonOneName(), 571.0f, 7.0f, 62.0f, 25.0f);
            if (MenuButtonOne != null) {
                MenuButtonOne.SetStyle(StringTable.SharedStyle());
                MenuButtonOne.SetColour(1f, 1f, 1f, 0.7f);
                MenuButtonOne.SetScale(0.75f, 0.9f);
                MenuButtonOne.SetAlignment(TextBlock.HorizontalAlign.Center);
                // Each button gets the command for its name from the string table; desktop uses
                // the full command for every button, whereas the other layouts use compact
                // commands for Four, Five, Ten and Eleven.
                MenuButtonOne.SetCommand(StringTable.MenuButtonOneCommand());
            } else {
                ok = false;
            }
            // Second slot: 7.0 plus 29.64 gives 36.64.
            MenuButtonTwo = panel.GetControls().AddTextBox(StringTable.MenuButtonTwoName(), Widget.CommandCode.One, StringTable.SharedStyle(), StringTable.MenuButtonTwoName(), 571.0f, 36.64f, 62.0f, 25.0f);
            if (MenuButtonTwo != null) {
                MenuButtonTwo.SetStyle(StringTable.SharedStyle());
                MenuButtonTwo.SetColour(1f, 1f, 1f, 0.7f);
                MenuButtonTwo.SetScale(0.75f, 0.9f);
                MenuButtonTwo.SetAlignment(TextBlock.HorizontalAlign.Center);
                MenuButtonTwo.SetCommand(StringTable.MenuButtonTwoCommand());
            } else {
                ok = false;
            }
            MenuButtonThree = panel.GetControls().AddTextBox(StringTable.MenuButtonThreeName(), Widget.CommandCode.One, StringTable.SharedStyle(), StringTable.MenuButtonThreeName(), 571.0f, 66.27f, 62.0f, 25.0f);
            if (MenuButtonThree != null) {
                MenuButtonThree.SetStyle(StringTable.SharedStyle());
                MenuButtonThree.SetColour(1f, 1f, 1f, 0.7f);
                MenuButtonThree.SetScale(0.75f, 0.9f);
                MenuButtonThree.SetAlignment(TextBlock.HorizontalAlign.Center);
                MenuButtonThree.SetCommand(StringTable.MenuButtonThreeCommand());
            } else {
                ok = false;
            }
            MenuButtonFour = panel.GetControls().AddTextBox(StringTable.MenuButtonFourName(), Widget.CommandCode.One, StringTable.SharedStyle(), StringTable.MenuButtonFourName(), 571.0f, 95.91f, 62.0f, 25.0f);
            if (MenuButtonFour != null) {
                MenuButtonFour.SetStyle(StringTable.SharedStyle());
                MenuButtonFour.SetColour(1f, 1f, 1f, 0.7f);
                MenuButtonFour.SetScale(0.75f, 0.9f);
                MenuButtonFour.SetAlignment(TextBlock.HorizontalAlign.Center);
                MenuButtonFour.SetCommand(StringTable.MenuButtonFourCommand());
            } else {
                ok = false;
            }
            MenuButtonFive = panel.GetControls().AddTextBox(StringTable.MenuButtonFiveName(), Widget.CommandCode.One, StringTable.SharedStyle(), StringTable.MenuButtonFiveName(), 571.0f, 125.55f, 62.0f, 25.0f);
            if (MenuButtonFive != null) {
                MenuButtonFive.SetStyle(StringTable.SharedStyle());
                MenuButtonFive.SetColour(1f, 1f, 1f, 0.7f);
                MenuButtonFive.SetScale(0.75f, 0.9f);
                MenuButtonFive.SetAlignment(TextBlock.HorizontalAlign.Center);
                MenuButtonFive.SetCommand(StringTable.MenuButtonFiveCommand());
            } else {
                ok = false;
            }
            MenuButtonSix = panel.GetControls().AddTextBox(StringTable.MenuButtonSixName(), Widget.CommandCode.One, StringTable.SharedStyle(), StringTable.MenuButtonSixName(), 571.0f, 155.18f, 62.0f, 25.0f);
            if (MenuButtonSix != null) {
                MenuButtonSix.SetStyle(StringTable.SharedStyle());
                MenuButtonSix.SetColour(1f, 1f, 1f, 0.7f);
                MenuButtonSix.SetScale(0.75f, 0.9f);
                MenuButtonSix.SetAlignment(TextBlock.HorizontalAlign.Center);
                MenuButtonSix.SetCommand(StringTable.MenuButtonSixCommand());
            } else {
                ok = false;
            }
            // Seven takes the 214.45 slot and Eight, created next, the 184.82 slot, so on screen
            // Eight sits between Six at 155.18 and Seven.
            MenuButtonSeven = panel.GetControls().AddTextBox(StringTable.MenuButtonSevenName(), Widget.CommandCode.One, StringTable.SharedStyle(), StringTable.MenuButtonSevenName(), 571.0f, 214.45f, 62.0f, 25.0f);
            if (MenuButtonSeven != null) {
                MenuButtonSeven.SetStyle(StringTable.SharedStyle());
                MenuButtonSeven.SetColour(1f, 1f, 1f, 0.7f);
                MenuButtonSeven.SetScale(0.75f, 0.9f);
                MenuButtonSeven.SetAlignment(TextBlock.HorizontalAlign.Center);
                MenuButtonSeven.SetCommand(StringTable.MenuButtonSevenCommand());
            } else {
                ok = false;
            }
            // 184.82 is 155.18 plus 29.64, the slot directly after Six.
            MenuButtonEight = panel.GetControls().AddTextBox(StringTable.MenuButtonEightName(), Widget.CommandCode.One, StringTable.SharedStyle(), StringTable.MenuButtonEightName(), 571.0f, 184.82f, 62.0f, 25.0f);
            if (MenuButtonEight != null) {
                MenuButtonEight.SetStyle(StringTable.SharedStyle());
                MenuButtonEight.SetColour(1f, 1f, 1f, 0.7f);
                MenuButtonEight.SetScale(0.75f, 0.9f);
                MenuButtonEight.SetAlignment(TextBlock.HorizontalAlign.Center);
                MenuButtonEight.SetCommand(StringTable.MenuButtonEightCommand());
            } else {
                ok = false;
            }
            MenuButtonNine = panel.GetControls().AddTextBox(StringTable.MenuButtonNineName(), Widget.CommandCode.One, StringTable.SharedStyle(), StringTable.MenuButtonNineName(), 571.0f, 244.09f, 62.0f, 25.0f);
            if (MenuButtonNine != null) {
                MenuButtonNine.SetStyle(StringTable.SharedStyle());
                MenuButtonNine.SetColour(1f, 1f, 1f, 0.7f);
                MenuButtonNine.SetScale(0.75f, 0.9f);
                MenuButtonNine.SetAlignment(TextBlock.HorizontalAlign.Center);
                MenuButtonNine.SetCommand(StringTable.MenuButtonNineCommand());
            } else {
                ok = false;
            }
            MenuButtonTen = panel.GetControls().AddTextBox(StringTable.MenuButtonTenName(), Widget.CommandCode.One, StringTable.SharedStyle(), StringTable.MenuButtonTenName(), 571.0f, 273.73f, 62.0f, 25.0f);
            if (MenuButtonTen != null) {
                MenuButtonTen.SetStyle(StringTable.SharedStyle());
                MenuButtonTen.SetColour(1f, 1f, 1f, 0.7f);
                MenuButtonTen.SetScale(0.75f, 0.9f);
                MenuButtonTen.SetAlignment(TextBlock.HorizontalAlign.Center);
                MenuButtonTen.SetCommand(StringTable.MenuButtonTenCommand());
            } else {
                ok = false;
            }
            // Eleven is created with SharedStyle for its name, creation style and text, unlike the
            // other buttons, which use their own name string for the name and text.
            MenuButtonEleven = panel.GetControls().AddTextBox(StringTable.SharedStyle(), Widget.CommandCode.One, StringTable.SharedStyle(), StringTable.SharedStyle(), 571.0f, 303.36f, 62.0f, 25.0f);
            if (MenuButtonEleven != null) {
                MenuButtonEleven.SetStyle(StringTable.SharedStyle());
                MenuButtonEleven.SetColour(1f, 1f, 1f, 0.7f);
                MenuButtonEleven.SetScale(0.75f, 0.9f);
                MenuButtonEleven.SetAlignment(TextBlock.HorizontalAlign.Center);
                MenuButtonEleven.SetCommand(StringTable.MenuButtonElevenCommand());
            } else {
                ok = false;
            }
            // Last slot: 303.36 plus 29.64 gives 333.0.
            MenuButtonTwelve = panel.GetControls().AddTextBox(StringTable.MenuButtonTwelveName(), Widget.CommandCode.One, StringTable.SharedStyle(), StringTable.MenuButtonTwelveName(), 571.0f, 333.0f, 62.0f, 25.0f);
            if (MenuButtonTwelve != null) {
                MenuButtonTwelve.SetStyle(StringTable.SharedStyle());
                MenuButtonTwelve.SetColour(1f, 1f, 1f, 0.7f);
                MenuButtonTwelve.SetScale(0.75f, 0.9f);
                MenuButtonTwelve.SetAlignment(TextBlock.HorizontalAlign.Center);
                MenuButtonTwelve.SetCommand(StringTable.MenuButtonTwelveCommand());
            } else {
                ok = false;
            }
            // One summary error for any number of failed widgets; the caller only sees false.
            if (!ok) {
                Log.Error(StringTable.MenuButtonsFailed());
                return false;
            }

            return true;
        }

        /// <summary>
        /// Same sequence as CreateDesktopPage, but it sets the PhonePortrait layout and fills the
        /// panel with BuildPhonePortraitControls.
        /// </summary>
        public Panel CreatePhonePortraitPage(Workspace workspace) {
            CurrentPage = null;
            Panel.PageOptions options = new Panel.PageOptions {
                BIX = Panel.PageKind.Standard,
                BIx = 0,
                BIY = 0,
                BIy = 640,
                BIZ = 480,
                BIz = Panel.PageMode.Normal,
                BiA = false,
                Bia = false,
                BiB = false,
                BiC = StringTable.DefaultStyle(),
                BiF = StringTable.PageSkin(),
                BiG = null,
                Bic = StringTable.DefaultStyle(),
                BiD = null,
                Bib = null,
                Bie = null,
                Bif = null,
                Big = null,
                BiH = null,
                Bih = null
            };
            // Set before AddPanel, as in every page method, so the workspace has this layout when
            // the panel is added.
            workspace.SetLayout(DeviceProfile.Layout.PhonePortrait);
            CurrentPage = workspace.AddPanel(StringTable.MenuPanelName(), ref options);
            if (CurrentPage == null) {
                Log.Error(StringTable.MenuPanelFailed());
                return null;
            }
            CurrentPage.SetColour(1f, 1f, 1f, 1f);
            CurrentPage.SetScale(1f, 1f);
            CurrentPage.SetAlignment(TextBlock.HorizontalAlign.Left);
            CurrentPage.SetOffset(0f, 0f);
            // A failed build is only logged; the panel is still owned and returned.
            if (!this.BuildPhonePortraitControls(CurrentPage)) {
                Log.Error(StringTable.MenuControlsFailed());
            }
            CurrentPage.SetOwner(this);

            return CurrentPage;
        }

        /// <summary>
        /// Creates the phone portrait title and ten auto-sized buttons in one row. It clears
        /// TitleBar and ten button fields but not Seven or Twelve, so those keep any earlier
        /// desktop widgets. Failures are collected in ok as in the desktop builder.
        /// </summary>
        public bool BuildPhonePortraitControls(Panel panel) {
            // Seven and Twelve are not in this reset and are never created here.
            TitleBar = null;
            MenuButtonOne = null;
            MenuButtonTwo = null;
            MenuButtonThree = null;
            MenuButtonFour = null;
            MenuButtonEight = null;
            MenuButtonNine = null;
            MenuButtonTen = null;
            MenuButtonSix = null;
            MenuButtonFive = null;
            MenuButtonEleven = null;
            if (panel == null) {
                Log.Error(StringTable.PanelMissing());
                return false;
            }
            bool ok = true;
            // The title is created with DefaultStyle, and SetStyle then switches it to
            // SharedStyle; its four floats 0, 0, 630, 39.71 differ from every button's.
            TitleBar = panel.GetControls().AddTextBox(StringTable.TitleBarName(), Widget.CommandCode.Two, StringTable.DefaultStyle(), StringTable.Text29(), 0f, 0f, 630f, 39.71f);
            if (TitleBar != null) {
                TitleBar.SetStyle(StringTable.SharedStyle());
                TitleBar.SetColour(1f, 1f, 1f, 0.7f);
                TitleBar.SetScale(0.75f, 0.9f);
                TitleBar.SetAlignment(TextBlock.HorizontalAlign.Center);
            } else {
                ok = false;
            }
            // Buttons share 4.33 as second float and 60, 31.59 as the last two; the first float
            // steps by about 64.44: 0, 64.44, 128.89 and so on to 580, which is 9 times 64.444.
            MenuButtonOne = panel.GetControls().AddTextBox(StringTable.MenuButtonOneName(), Widget.CommandCode.One, StringTable.PhoneButtonStyle(), StringTable.MenuButtonOneName(), 0f, 4.33f, 60f, 31.59f);
            if (MenuButtonOne != null) {
                // Only this layout turns on auto-size; the other builders never call SetAutoSize.
                MenuButtonOne.SetAutoSize(true);
                MenuButtonOne.SetStyle(StringTable.SharedStyle());
                MenuButtonOne.SetColour(1f, 1f, 1f, 0.7f);
                MenuButtonOne.SetScale(0.75f, 0.9f);
                MenuButtonOne.SetAlignment(TextBlock.HorizontalAlign.Center);
                MenuButtonOne.SetCommand(StringTable.MenuButtonOneCommand());
            } else {
                ok = false;
            }
            // Second slot: 0 plus 64.44.
            MenuButtonTwo = panel.GetControls().AddTextBox(StringTable.MenuButtonTwoName(), Widget.CommandCode.One, StringTable.PhoneButtonStyle(), StringTable.MenuButtonTwoName(), 64.44f, 4.33f, 60f, 31.59f);
            if (MenuButtonTwo != null) {
                MenuButtonTwo.SetAutoSize(true);
                MenuButtonTwo.SetStyle(StringTable.SharedStyle());
                MenuButtonTwo.SetColour(1f, 1f, 1f, 0.7f);
                MenuButtonTwo.SetScale(0.75f, 0.9f);
                MenuButtonTwo.SetAlignment(TextBlock.HorizontalAlign.Center);
                MenuButtonTwo.SetCommand(StringTable.MenuButtonTwoCommand());
            } else {
                ok = false;
            }
            MenuButtonThree = panel.GetControls().AddTextBox(StringTable.MenuButtonThreeName(), Widget.CommandCode.One, StringTable.PhoneButtonStyle(), StringTable.MenuButtonThreeName(), 128.89f, 4.33f, 60f, 31.59f);
            if (MenuButtonThree != null) {
                MenuButtonThree.SetAutoSize(true);
                MenuButtonThree.SetStyle(StringTable.SharedStyle());
                MenuButtonThree.SetColour(1f, 1f, 1f, 0.7f);
                MenuButtonThree.SetScale(0.75f, 0.9f);
                MenuButtonThree.SetAlignment(TextBlock.HorizontalAlign.Center);
                MenuButtonThree.SetCommand(StringTable.MenuButtonThreeCommand());
            } else {
                ok = false;
            }
            MenuButtonFour = panel.GetControls().AddTextBox(StringTable.MenuButtonFourName(), Widget.CommandCode.One, StringTable.PhoneButtonStyle(), StringTable.MenuButtonFourName(), 193.33f, 4.33f, 60f, 31.59f);
            if (MenuButtonFour != null) {
                MenuButtonFour.SetAutoSize(true);
                MenuButtonFour.SetStyle(StringTable.SharedStyle());
                MenuButtonFour.SetColour(1f, 1f, 1f, 0.7f);
                MenuButtonFour.SetScale(0.75f, 0.9f);
                MenuButtonFour.SetAlignment(TextBlock.HorizontalAlign.Center);
                // Four gets the compact command here, as in phone landscape and both tablet
                // layouts; only desktop uses MenuButtonFourCommand.
                MenuButtonFour.SetCommand(StringTable.MenuButtonFourCompactCommand());
            } else {
                ok = false;
            }
            // Eight follows Four in the row, so the phone order is One to Four, Eight, Nine, Ten,
            // Six, Five, Eleven.
            MenuButtonEight = panel.GetControls().AddTextBox(StringTable.MenuButtonEightName(), Widget.CommandCode.One, StringTable.PhoneButtonStyle(), StringTable.MenuButtonEightName(), 257.78f, 4.33f, 60f, 31.59f);
            if (MenuButtonEight != null) {
                MenuButtonEight.SetAutoSize(true);
                MenuButtonEight.SetStyle(StringTable.SharedStyle());
                MenuButtonEight.SetColour(1f, 1f, 1f, 0.7f);
                MenuButtonEight.SetScale(0.75f, 0.9f);
                MenuButtonEight.SetAlignment(TextBlock.HorizontalAlign.Center);
                MenuButtonEight.SetCommand(StringTable.MenuButtonEightCommand());
            } else {
                ok = false;
            }
            MenuButtonNine = panel.GetControls().AddTextBox(StringTable.MenuButtonNineName(), Widget.CommandCode.One, StringTable.PhoneButtonStyle(), StringTable.MenuButtonNineName(), 322.22f, 4.33f, 60f, 31.59f);
            if (MenuButtonNine != null) {
                MenuButtonNine.SetAutoSize(true);
                MenuButtonNine.SetStyle(StringTable.SharedStyle());
                MenuButtonNine.SetColour(1f, 1f, 1f, 0.7f);
                MenuButtonNine.SetScale(0.75f, 0.9f);
                MenuButtonNine.SetAlignment(TextBlock.HorizontalAlign.Center);
                MenuButtonNine.SetCommand(StringTable.MenuButtonNineCommand());
            } else {
                ok = false;
            }
            MenuButtonTen = panel.GetControls().AddTextBox(StringTable.MenuButtonTenName(), Widget.CommandCode.One, StringTable.PhoneButtonStyle(), StringTable.MenuButtonTenName(), 386.67f, 4.33f, 60f, 31.59f);
            if (MenuButtonTen != null) {
                MenuButtonTen.SetAutoSize(true);
                MenuButtonTen.SetStyle(StringTable.SharedStyle());
                MenuButtonTen.SetColour(1f, 1f, 1f, 0.7f);
                MenuButtonTen.SetScale(0.75f, 0.9f);
                MenuButtonTen.SetAlignment(TextBlock.HorizontalAlign.Center);
                MenuButtonTen.SetCommand(StringTable.MenuButtonTenCompactCommand());
            } else {
                ok = false;
            }
            MenuButtonSix = panel.GetControls().AddTextBox(StringTable.MenuButtonSixName(), Widget.CommandCode.One, StringTable.PhoneButtonStyle(), StringTable.MenuButtonSixName(), 451.11f, 4.33f, 60f, 31.59f);
            if (MenuButtonSix != null) {
                MenuButtonSix.SetAutoSize(true);
                MenuButtonSix.SetStyle(StringTable.SharedStyle());
                MenuButtonSix.SetColour(1f, 1f, 1f, 0.7f);
                MenuButtonSix.SetScale(0.75f, 0.9f);
                MenuButtonSix.SetAlignment(TextBlock.HorizontalAlign.Center);
                MenuButtonSix.SetCommand(StringTable.MenuButtonSixCommand());
            } else {
                ok = false;
            }
            // Five takes slot 515.56, which is 8 times 64.44.
            MenuButtonFive = panel.GetControls().AddTextBox(StringTable.MenuButtonFiveName(), Widget.CommandCode.One, StringTable.PhoneButtonStyle(), StringTable.MenuButtonFiveName(), 515.56f, 4.33f, 60f, 31.59f);
            if (MenuButtonFive != null) {
                MenuButtonFive.SetAutoSize(true);
                MenuButtonFive.SetStyle(StringTable.SharedStyle());
                MenuButtonFive.SetColour(1f, 1f, 1f, 0.7f);
                MenuButtonFive.SetScale(0.75f, 0.9f);
                MenuButtonFive.SetAlignment(TextBlock.HorizontalAlign.Center);
                MenuButtonFive.SetCommand(StringTable.MenuButtonFiveCompactCommand());
            } else {
                ok = false;
            }
            // Eleven is named with SharedStyle and shows MenuButtonElevenCompactText instead of a
            // name string, and it gets the compact command; 580 is the last slot.
            MenuButtonEleven = panel.GetControls().AddTextBox(StringTable.SharedStyle(), Widget.CommandCode.One, StringTable.PhoneButtonStyle(), StringTable.MenuButtonElevenCompactText(), 580f, 4.33f, 60f, 31.59f);
            if (MenuButtonEleven != null) {
                MenuButtonEleven.SetAutoSize(true);
                MenuButtonEleven.SetStyle(StringTable.SharedStyle());
                MenuButtonEleven.SetColour(1f, 1f, 1f, 0.7f);
                MenuButtonEleven.SetScale(0.75f, 0.9f);
                MenuButtonEleven.SetAlignment(TextBlock.HorizontalAlign.Center);
                MenuButtonEleven.SetCommand(StringTable.MenuButtonElevenCompactCommand());
            } else {
                ok = false;
            }
            // Any failed button or the title makes the whole build return false after one log
            // entry.
            if (!ok) {
                Log.Error(StringTable.MenuButtonsFailed());
                return false;
            }

            return true;
        }

        /// <summary>
        /// Same sequence as the other page methods, for the PhoneLandscape layout; its options use
        /// 45.31 in BIZ where the portrait pages use 480.
        /// </summary>
        public Panel CreatePhoneLandscapePage(Workspace workspace) {
            CurrentPage = null;
            // Apart from BIZ, these options match the desktop page's field by field.
            Panel.PageOptions options = new Panel.PageOptions {
                BIX = Panel.PageKind.Standard,
                BIx = 0,
                BIY = 0,
                BIy = 640f,
                BIZ = 45.31f,
                BIz = Panel.PageMode.Normal,
                BiA = false,
                Bia = false,
                BiB = false,
                BiC = StringTable.DefaultStyle(),
                BiF = StringTable.PageSkin(),
                BiG = null,
                Bic = StringTable.DefaultStyle(),
                BiD = null,
                Bib = null,
                Bie = null,
                Bif = null,
                Big = null,
                BiH = null,
                Bih = null
            };
            // The workspace layout is set before the panel is added, as in the other page methods.
            workspace.SetLayout(DeviceProfile.Layout.PhoneLandscape);
            CurrentPage = workspace.AddPanel(StringTable.MenuPanelName(), ref options);
            if (CurrentPage == null) {
                Log.Error(StringTable.MenuPanelFailed());
                return null;
            }
            CurrentPage.SetColour(1f, 1f, 1f, 1f);
            CurrentPage.SetScale(1f, 1f);
            CurrentPage.SetAlignment(TextBlock.HorizontalAlign.Left);
            CurrentPage.SetOffset(0f, 0f);
            if (!this.BuildPhoneLandscapeControls(CurrentPage)) {
                Log.Error(StringTable.MenuControlsFailed());
            }
            CurrentPage.SetOwner(this);

            return CurrentPage;
        }

        /// <summary>
        /// Creates ten buttons in one row and no title. TitleBar is neither cleared nor created, so
        /// after this builder it still refers to whatever an earlier build left, and Seven and
        /// Twelve are also untouched. Failures are collected in ok and reported once at the end.
        /// </summary>
        public bool BuildPhoneLandscapeControls(Panel panel) {
            // The reset covers ten buttons only; there is no TitleBar line here.
            MenuButtonOne = null;
            MenuButtonTwo = null;
            MenuButtonThree = null;
            MenuButtonFour = null;
            MenuButtonEight = null;
            MenuButtonNine = null;
            MenuButtonTen = null;
            MenuButtonSix = null;
            MenuButtonFive = null;
            MenuButtonEleven = null;
            if (panel == null) {
                Log.Error(StringTable.PanelMissing());
                return false;
            }
            bool ok = true;
            // Buttons share 3.33 as second float and 58, 36.7 as the last two; the first float
            // steps by about 64.67: 0, 64.67, 129.33, 194 and so on to 582, which is 9 times
            // 64.667. No SetAutoSize call is made here.
            MenuButtonOne = panel.GetControls().AddTextBox(StringTable.MenuButtonOneName(), Widget.CommandCode.One, StringTable.PhoneButtonStyle(), StringTable.MenuButtonOneName(), 0f, 3.33f, 58f, 36.7f);
            if (MenuButtonOne != null) {
                MenuButtonOne.SetStyle(StringTable.SharedStyle());
                MenuButtonOne.SetColour(1f, 1f, 1f, 0.7f);
                MenuButtonOne.SetScale(0.75f, 0.9f);
                MenuButtonOne.SetAlignment(TextBlock.HorizontalAlign.Center);
                MenuButtonOne.SetCommand(StringTable.MenuButtonOneCommand());
            } else {
                ok = false;
            }
            // Second slot: 0 plus 64.67.
            MenuButtonTwo = panel.GetControls().AddTextBox(StringTable.MenuButtonTwoName(), Widget.CommandCode.One, StringTable.PhoneButtonStyle(), StringTable.MenuButtonTwoName(), 64.67f, 3.33f, 58f, 36.7f);
            if (MenuButtonTwo != null) {
                MenuButtonTwo.SetStyle(StringTable.SharedStyle());
                MenuButtonTwo.SetColour(1f, 1f, 1f, 0.7f);
                MenuButtonTwo.SetScale(0.75f, 0.9f);
                MenuButtonTwo.SetAlignment(TextBlock.HorizontalAlign.Center);
                MenuButtonTwo.SetCommand(StringTable.MenuButtonTwoCommand());
            } else {
                ok = false;
            }
            MenuButtonThree = panel.GetControls().AddTextBox(StringTable.MenuButtonThreeName(), Widget.CommandCode.One, StringTable.PhoneButtonStyle(), StringTable.MenuButtonThreeName(), 129.33f, 3.33f, 58f, 36.7f);
            if (MenuButtonThree != null) {
                MenuButtonThree.SetStyle(StringTable.SharedStyle());
                MenuButtonThree.SetColour(1f, 1f, 1f, 0.7f);
                MenuButtonThree.SetScale(0.75f, 0.9f);
                MenuButtonThree.SetAlignment(TextBlock.HorizontalAlign.Center);
                MenuButtonThree.SetCommand(StringTable.MenuButtonThreeCommand());
            } else {
                ok = false;
            }
            MenuButtonFour = panel.GetControls().AddTextBox(StringTable.MenuButtonFourName(), Widget.CommandCode.One, StringTable.PhoneButtonStyle(), StringTable.MenuButtonFourName(), 194f, 3.33f, 58f, 36.7f);
            if (MenuButtonFour != null) {
                MenuButtonFour.SetStyle(StringTable.SharedStyle());
                MenuButtonFour.SetColour(1f, 1f, 1f, 0.7f);
                MenuButtonFour.SetScale(0.75f, 0.9f);
                MenuButtonFour.SetAlignment(TextBlock.HorizontalAlign.Center);
                // Compact command for Four, matching the portrait phone builder.
                MenuButtonFour.SetCommand(StringTable.MenuButtonFourCompactCommand());
            } else {
                ok = false;
            }
            MenuButtonEight = panel.GetControls().AddTextBox(StringTable.MenuButtonEightName(), Widget.CommandCode.One, StringTable.PhoneButtonStyle(), StringTable.MenuButtonEightName(), 258.67f, 3.33f, 58f, 36.7f);
            if (MenuButtonEight != null) {
                MenuButtonEight.SetStyle(StringTable.SharedStyle());
                MenuButtonEight.SetColour(1f, 1f, 1f, 0.7f);
                MenuButtonEight.SetScale(0.75f, 0.9f);
                MenuButtonEight.SetAlignment(TextBlock.HorizontalAlign.Center);
                MenuButtonEight.SetCommand(StringTable.MenuButtonEightCommand());
            } else {
                ok = false;
            }
            MenuButtonNine = panel.GetControls().AddTextBox(StringTable.MenuButtonNineName(), Widget.CommandCode.One, StringTable.PhoneButtonStyle(), StringTable.MenuButtonNineName(), 323.33f, 3.33f, 58f, 36.7f);
            if (MenuButtonNine != null) {
                MenuButtonNine.SetStyle(StringTable.SharedStyle());
                MenuButtonNine.SetColour(1f, 1f, 1f, 0.7f);
                MenuButtonNine.SetScale(0.75f, 0.9f);
                MenuButtonNine.SetAlignment(TextBlock.HorizontalAlign.Center);
                MenuButtonNine.SetCommand(StringTable.MenuButtonNineCommand());
            } else {
                ok = false;
            }
            MenuButtonTen = panel.GetControls().AddTextBox(StringTable.MenuButtonTenName(), Widget.CommandCode.One, StringTable.PhoneButtonStyle(), StringTable.MenuButtonTenName(), 388f, 3.33f, 58f, 36.7f);
            if (MenuButtonTen != null) {
                MenuButtonTen.SetStyle(StringTable.SharedStyle());
                MenuButtonTen.SetColour(1f, 1f, 1f, 0.7f);
                MenuButtonTen.SetScale(0.75f, 0.9f);
                MenuButtonTen.SetAlignment(TextBlock.HorizontalAlign.Center);
                MenuButtonTen.SetCommand(StringTable.MenuButtonTenCompactCommand());
            } else {
                ok = false;
            }
            MenuButtonSix = panel.GetControls().AddTextBox(StringTable.MenuButtonSixName(), Widget.CommandCode.One, StringTable.PhoneButtonStyle(), StringTable.MenuButtonSixName(), 452.67f, 3.33f, 58f, 36.7f);
            if (MenuButtonSix != null) {
                MenuButtonSix.SetStyle(StringTable.SharedStyle());
                MenuButtonSix.SetColour(1f, 1f, 1f, 0.7f);
                MenuButtonSix.SetScale(0.75f, 0.9f);
                MenuButtonSix.SetAlignment(TextBlock.HorizontalAlign.Center);
                MenuButtonSix.SetCommand(StringTable.MenuButtonSixCommand());
            } else {
                ok = false;
            }
            MenuButtonFive = panel.GetControls().AddTextBox(StringTable.MenuButtonFiveName(), Widget.CommandCode.One, StringTable.PhoneButtonStyle(), StringTable.MenuButtonFiveName(), 517.33f, 3.33f, 58f, 36.7f);
            if (MenuButtonFive != null) {
                MenuButtonFive.SetStyle(StringTable.SharedStyle());
                MenuButtonFive.SetColour(1f, 1f, 1f, 0.7f);
                MenuButtonFive.SetScale(0.75f, 0.9f);
                MenuButtonFive.SetAlignment(TextBlock.HorizontalAlign.Center);
                MenuButtonFive.SetCommand(StringTable.MenuButtonFiveCompactCommand());
            } else {
                ok = false;
            }
            // Eleven again uses SharedStyle as its name, the compact text and the compact command;
            // 582 closes the row.
            MenuButtonEleven = panel.GetControls().AddTextBox(StringTable.SharedStyle(), Widget.CommandCode.One, StringTable.PhoneButtonStyle(), StringTable.MenuButtonElevenCompactText(), 582f, 3.33f, 58f, 36.7f);
            if (MenuButtonEleven != null) {
                MenuButtonEleven.SetStyle(StringTable.SharedStyle());
                MenuButtonEleven.SetColour(1f, 1f, 1f, 0.7f);
                MenuButtonEleven.SetScale(0.75f, 0.9f);
                MenuButtonEleven.SetAlignment(TextBlock.HorizontalAlign.Center);
                MenuButtonEleven.SetCommand(StringTable.MenuButtonElevenCompactCommand());
            } else {
                ok = false;
            }
            if (!ok) {
                Log.Error(StringTable.MenuButtonsFailed());
                return false;
            }

            return true;
        }

        /// <summary>
        /// Same sequence as the other page methods for the TabletPortrait layout; its options match
        /// the phone portrait page field by field.
        /// </summary>
        public Panel CreateTabletPortraitPage(Workspace workspace) {
            CurrentPage = null;
            // Same numbers as the portrait phone and desktop options; the only differences are
            // float literals written with an f suffix.
            Panel.PageOptions options = new Panel.PageOptions {
                BIX = Panel.PageKind.Standard,
                BIx = 0,
                BIY = 0,
                BIy = 640f,
                BIZ = 480f,
                BIz = Panel.PageMode.Normal,
                BiA = false,
                Bia = false,
                BiB = false,
                BiC = StringTable.DefaultStyle(),
                BiF = StringTable.PageSkin(),
                BiG = null,
                Bic = StringTable.DefaultStyle(),
                BiD = null,
                Bib = null,
                Bie = null,
                Bif = null,
                Big = null,
                BiH = null,
                Bih = null
            };
            workspace.SetLayout(DeviceProfile.Layout.TabletPortrait);
            CurrentPage = workspace.AddPanel(StringTable.MenuPanelName(), ref options);
            if (CurrentPage == null) {
                Log.Error(StringTable.MenuPanelFailed());
                return null;
            }
            CurrentPage.SetColour(1f, 1f, 1f, 1f);
            CurrentPage.SetScale(1f, 1f);
            CurrentPage.SetAlignment(TextBlock.HorizontalAlign.Left);
            CurrentPage.SetOffset(0f, 0f);
            if (!this.BuildTabletPortraitControls(CurrentPage)) {
                Log.Error(StringTable.MenuControlsFailed());
            }
            CurrentPage.SetOwner(this);

            return CurrentPage;
        }

        /// <summary>
        /// Creates the tablet portrait title and ten buttons, using scale 0.9 on both axes where
        /// the phone and desktop builders use 0.75, 0.9. It resets the same eleven fields as the
        /// phone portrait builder, leaving Seven and Twelve as they were.
        /// </summary>
        public bool BuildTabletPortraitControls(Panel panel) {
            TitleBar = null;
            MenuButtonOne = null;
            MenuButtonTwo = null;
            MenuButtonThree = null;
            MenuButtonFour = null;
            MenuButtonEight = null;
            MenuButtonNine = null;
            MenuButtonTen = null;
            MenuButtonSix = null;
            MenuButtonFive = null;
            MenuButtonEleven = null;
            if (panel == null) {
                Log.Error(StringTable.PanelMissing());
                return false;
            }
            bool ok = true;
            // The title's creation style is TitleBarTabletStyle, replaced right after by
            // SharedStyle; its floats 0, 0, 639.76, 39.71 differ from the phone title's 630 in the
            // third value.
            TitleBar = panel.GetControls().AddTextBox(StringTable.TitleBarName(), Widget.CommandCode.Two, StringTable.TitleBarTabletStyle(), StringTable.Text29(), 0f, 0f, 639.76f, 39.71f);
            if (TitleBar != null) {
                TitleBar.SetStyle(StringTable.SharedStyle());
                TitleBar.SetColour(1f, 1f, 1f, 0.7f);
                // Uniform 0.9 scale is used for every widget in both tablet builders.
                TitleBar.SetScale(0.9f, 0.9f);
                TitleBar.SetAlignment(TextBlock.HorizontalAlign.Center);
            } else {
                ok = false;
            }
            // Buttons share 5 as second float; the first float steps by 65.22 (0, 65.22, 130.44),
            // and buttons are created with SharedStyle rather than PhoneButtonStyle.
            MenuButtonOne = panel.GetControls().AddTextBox(StringTable.MenuButtonOneName(), Widget.CommandCode.One, StringTable.SharedStyle(), StringTable.MenuButtonOneName(), 0f, 5f, 60f, 31.59f);
            if (MenuButtonOne != null) {
                MenuButtonOne.SetStyle(StringTable.SharedStyle());
                MenuButtonOne.SetColour(1f, 1f, 1f, 0.7f);
                MenuButtonOne.SetScale(0.9f, 0.9f);
                MenuButtonOne.SetAlignment(TextBlock.HorizontalAlign.Center);
                MenuButtonOne.SetCommand(StringTable.MenuButtonOneCommand());
            } else {
                ok = false;
            }
            MenuButtonTwo = panel.GetControls().AddTextBox(StringTable.MenuButtonTwoName(), Widget.CommandCode.One, StringTable.SharedStyle(), StringTable.MenuButtonTwoName(), 65.22f, 5f, 60f, 31.59f);
            if (MenuButtonTwo != null) {
                MenuButtonTwo.SetStyle(StringTable.SharedStyle());
                MenuButtonTwo.SetColour(1f, 1f, 1f, 0.7f);
                MenuButtonTwo.SetScale(0.9f, 0.9f);
                MenuButtonTwo.SetAlignment(TextBlock.HorizontalAlign.Center);
                MenuButtonTwo.SetCommand(StringTable.MenuButtonTwoCommand());
            } else {
                ok = false;
            }
            // Three alone has 53 as its third float instead of 60, and the next button starts at
            // 188.67, which is 130.44 plus 58.23 rather than plus 65.22.
            MenuButtonThree = panel.GetControls().AddTextBox(StringTable.MenuButtonThreeName(), Widget.CommandCode.One, StringTable.SharedStyle(), StringTable.MenuButtonThreeName(), 130.44f, 5f, 53f, 31.59f);
            if (MenuButtonThree != null) {
                MenuButtonThree.SetStyle(StringTable.SharedStyle());
                MenuButtonThree.SetColour(1f, 1f, 1f, 0.7f);
                MenuButtonThree.SetScale(0.9f, 0.9f);
                MenuButtonThree.SetAlignment(TextBlock.HorizontalAlign.Center);
                MenuButtonThree.SetCommand(StringTable.MenuButtonThreeCommand());
            } else {
                ok = false;
            }
            // From Four on, the 65.22 step resumes: 188.67, 253.89, 319.11 and so on to 580.
            MenuButtonFour = panel.GetControls().AddTextBox(StringTable.MenuButtonFourName(), Widget.CommandCode.One, StringTable.SharedStyle(), StringTable.MenuButtonFourName(), 188.67f, 5f, 60f, 31.59f);
            if (MenuButtonFour != null) {
                MenuButtonFour.SetStyle(StringTable.SharedStyle());
                MenuButtonFour.SetColour(1f, 1f, 1f, 0.7f);
                MenuButtonFour.SetScale(0.9f, 0.9f);
                MenuButtonFour.SetAlignment(TextBlock.HorizontalAlign.Center);
                MenuButtonFour.SetCommand(StringTable.MenuButtonFourCompactCommand());
            } else {
                ok = false;
            }
            MenuButtonEight = panel.GetControls().AddTextBox(StringTable.MenuButtonEightName(), Widget.CommandCode.One, StringTable.SharedStyle(), StringTable.MenuButtonEightName(), 253.89f, 5f, 60f, 31.59f);
            if (MenuButtonEight != null) {
                MenuButtonEight.SetStyle(StringTable.SharedStyle());
                MenuButtonEight.SetColour(1f, 1f, 1f, 0.7f);
                MenuButtonEight.SetScale(0.9f, 0.9f);
                MenuButtonEight.SetAlignment(TextBlock.HorizontalAlign.Center);
                MenuButtonEight.SetCommand(StringTable.MenuButtonEightCommand());
            } else {
                ok = false;
            }
            MenuButtonNine = panel.GetControls().AddTextBox(StringTable.MenuButtonNineName(), Widget.CommandCode.One, StringTable.SharedStyle(), StringTable.MenuButtonNineName(), 319.11f, 5f, 60f, 31.59f);
            if (MenuButtonNine != null) {
                MenuButtonNine.SetStyle(StringTable.SharedStyle());
                MenuButtonNine.SetColour(1f, 1f, 1f, 0.7f);
                MenuButtonNine.SetScale(0.9f, 0.9f);
                MenuButtonNine.SetAlignment(TextBlock.HorizontalAlign.Center);
                MenuButtonNine.SetCommand(StringTable.MenuButtonNineCommand());
            } else {
                ok = false;
            }
            MenuButtonTen = panel.GetControls().AddTextBox(StringTable.MenuButtonTenName(), Widget.CommandCode.One, StringTable.SharedStyle(), StringTable.MenuButtonTenName(), 384.33f, 5f, 60f, 31.59f);
            if (MenuButtonTen != null) {
                MenuButtonTen.SetStyle(StringTable.SharedStyle());
                MenuButtonTen.SetColour(1f, 1f, 1f, 0.7f);
                MenuButtonTen.SetScale(0.9f, 0.9f);
                MenuButtonTen.SetAlignment(TextBlock.HorizontalAlign.Center);
                MenuButtonTen.SetCommand(StringTable.MenuButtonTenCompactCommand());
            } else {
                ok = false;
            }
            MenuButtonSix = panel.GetControls().AddTextBox(StringTable.MenuButtonSixName(), Widget.CommandCode.One, StringTable.SharedStyle(), StringTable.MenuButtonSixName(), 449.56f, 5f, 60f, 31.59f);
            if (MenuButtonSix != null) {
                MenuButtonSix.SetStyle(StringTable.SharedStyle());
                MenuButtonSix.SetColour(1f, 1f, 1f, 0.7f);
                MenuButtonSix.SetScale(0.9f, 0.9f);
                MenuButtonSix.SetAlignment(TextBlock.HorizontalAlign.Center);
                MenuButtonSix.SetCommand(StringTable.MenuButtonSixCommand());
            } else {
                ok = false;
            }
            MenuButtonFive = panel.GetControls().AddTextBox(StringTable.MenuButtonFiveName(), Widget.CommandCode.One, StringTable.SharedStyle(), StringTable.MenuButtonFiveName(), 514.78f, 5f, 60f, 31.59f);
            if (MenuButtonFive != null) {
                MenuButtonFive.SetStyle(StringTable.SharedStyle());
                MenuButtonFive.SetColour(1f, 1f, 1f, 0.7f);
                MenuButtonFive.SetScale(0.9f, 0.9f);
                MenuButtonFive.SetAlignment(TextBlock.HorizontalAlign.Center);
                MenuButtonFive.SetCommand(StringTable.MenuButtonFiveCompactCommand());
            } else {
                ok = false;
            }
            // Eleven ends the row at 580 with SharedStyle name, compact text and compact command.
            MenuButtonEleven = panel.GetControls().AddTextBox(StringTable.SharedStyle(), Widget.CommandCode.One, StringTable.SharedStyle(), StringTable.MenuButtonElevenCompactText(), 580f, 5f, 60f, 31.59f);
            if (MenuButtonEleven != null) {
                MenuButtonEleven.SetStyle(StringTable.SharedStyle());
                MenuButtonEleven.SetColour(1f, 1f, 1f, 0.7f);
                MenuButtonEleven.SetScale(0.9f, 0.9f);
                MenuButtonEleven.SetAlignment(TextBlock.HorizontalAlign.Center);
                MenuButtonEleven.SetCommand(StringTable.MenuButtonElevenCompactCommand());
            } else {
                ok = false;
            }
            if (!ok) {
                Log.Error(StringTable.MenuButtonsFailed());
                return false;
            }

            return true;
        }

        /// <summary>
        /// Same sequence as the other page methods for the TabletLandscape layout; the options
        /// differ in BIZ, 25.18, and in Bic, which takes TabletLandscapeStyle instead of
        /// DefaultStyle.
        /// </summary>
        public Panel CreateTabletLandscapePage(Workspace workspace) {
            CurrentPage = null;
            // BIZ here holds 25.18, the same number the landscape tablet title uses as its fourth
            // float.
            Panel.PageOptions options = new Panel.PageOptions {
                BIX = Panel.PageKind.Standard,
                BIx = 0,
                BIY = 0,
                BIy = 640f,
                BIZ = 25.18f,
                BIz = Panel.PageMode.Normal,
                BiA = false,
                Bia = false,
                BiB = false,
                BiC = StringTable.DefaultStyle(),
                BiF = StringTable.PageSkin(),
                BiG = null,
                Bic = StringTable.TabletLandscapeStyle(),
                BiD = null,
                Bib = null,
                Bie = null,
                Bif = null,
                Big = null,
                BiH = null,
                Bih = null
            };
            // The workspace layout is set before the panel is added, as in the other page methods.
            workspace.SetLayout(DeviceProfile.Layout.TabletLandscape);
            CurrentPage = workspace.AddPanel(StringTable.MenuPanelName(), ref options);
            if (CurrentPage == null) {
                Log.Error(StringTable.MenuPanelFailed());
                return null;
            }
            CurrentPage.SetColour(1f, 1f, 1f, 1f);
            CurrentPage.SetScale(1f, 1f);
            CurrentPage.SetAlignment(TextBlock.HorizontalAlign.Left);
            CurrentPage.SetOffset(0f, 0f);
            if (!this.BuildTabletLandscapeControls(CurrentPage)) {
                Log.Error(StringTable.MenuControlsFailed());
            }
            CurrentPage.SetOwner(this);

            return CurrentPage;
        }

        /// <summary>
        /// Creates the tablet landscape title and ten buttons at scale 0.9, with the same
        /// eleven-field reset as the portrait tablet builder. Failures are collected in ok and
        /// reported once after the last button.
        /// </summary>
        public bool BuildTabletLandscapeControls(Panel panel) {
            TitleBar = null;
            MenuButtonOne = null;
            MenuButtonTwo = null;
            MenuButtonThree = null;
            MenuButtonFour = null;
            MenuButtonEight = null;
            MenuButtonNine = null;
            MenuButtonTen = null;
            MenuButtonSix = null;
            MenuButtonFive = null;
            MenuButtonEleven = null;
            if (panel == null) {
                Log.Error(StringTable.PanelMissing());
                return false;
            }
            bool ok = true;
            // Title floats 0.24, 0, 639.76, 25.18; it is created with DefaultStyle and then
            // switched to SharedStyle.
            TitleBar = panel.GetControls().AddTextBox(StringTable.TitleBarName(), Widget.CommandCode.Two, StringTable.DefaultStyle(), StringTable.Text29(), 0.24f, 0f, 639.76f, 25.18f);
            if (TitleBar != null) {
                TitleBar.SetStyle(StringTable.SharedStyle());
                TitleBar.SetColour(1f, 1f, 1f, 0.7f);
                TitleBar.SetScale(0.9f, 0.9f);
                TitleBar.SetAlignment(TextBlock.HorizontalAlign.Center);
            } else {
                ok = false;
            }
            // Buttons share 2 as second float and 58, 21.18 as the last two; the first float
            // starts at 2 and steps by about 64.44: 2, 66.44, 130.89 and so on to 582, which is 2
            // plus 9 times 64.44.
            MenuButtonOne = panel.GetControls().AddTextBox(StringTable.MenuButtonOneName(), Widget.CommandCode.One, StringTable.SharedStyle(), StringTable.MenuButtonOneName(), 2f, 2f, 58f, 21.18f);
            if (MenuButtonOne != null) {
                MenuButtonOne.SetStyle(StringTable.SharedStyle());
                MenuButtonOne.SetColour(1f, 1f, 1f, 0.7f);
                MenuButtonOne.SetScale(0.9f, 0.9f);
                MenuButtonOne.SetAlignment(TextBlock.HorizontalAlign.Center);
                MenuButtonOne.SetCommand(StringTable.MenuButtonOneCommand());
            } else {
                ok = false;
            }
            // Second slot: 2 plus 64.44 gives 66.44.
            MenuButtonTwo = panel.GetControls().AddTextBox(StringTable.MenuButtonTwoName(), Widget.CommandCode.One, StringTable.SharedStyle(), StringTable.MenuButtonTwoName(), 66.44f, 2f, 58f, 21.18f);
            if (MenuButtonTwo != null) {
                MenuButtonTwo.SetStyle(StringTable.SharedStyle());
                MenuButtonTwo.SetColour(1f, 1f, 1f, 0.7f);
                MenuButtonTwo.SetScale(0.9f, 0.9f);
                MenuButtonTwo.SetAlignment(TextBlock.HorizontalAlign.Center);
                MenuButtonTwo.SetCommand(StringTable.MenuButtonTwoCommand());
            } else {
                ok = false;
            }
            MenuButtonThree = panel.GetControls().AddTextBox(StringTable.MenuButtonThreeName(), Widget.CommandCode.One, StringTable.SharedStyle(), StringTable.MenuButtonThreeName(), 130.89f, 2f, 58f, 21.18f);
            if (MenuButtonThree != null) {
                MenuButtonThree.SetStyle(StringTable.SharedStyle());
                MenuButtonThree.SetColour(1f, 1f, 1f, 0.7f);
                MenuButtonThree.SetScale(0.9f, 0.9f);
                MenuButtonThree.SetAlignment(TextBlock.HorizontalAlign.Center);
                MenuButtonThree.SetCommand(StringTable.MenuButtonThreeCommand());
            } else {
                ok = false;
            }
            MenuButtonFour = panel.GetControls().AddTextBox(StringTable.MenuButtonFourName(), Widget.CommandCode.One, StringTable.SharedStyle(), StringTable.MenuButtonFourName(), 195.33f, 2f, 58f, 21.18f);
            if (MenuButtonFour != null) {
                MenuButtonFour.SetStyle(StringTable.SharedStyle());
                MenuButtonFour.SetColour(1f, 1f, 1f, 0.7f);
                MenuButtonFour.SetScale(0.9f, 0.9f);
                MenuButtonFour.SetAlignment(TextBlock.HorizontalAlign.Center);
                MenuButtonFour.SetCommand(StringTable.MenuButtonFourCompactCommand());
            } else {
                ok = false;
            }
            MenuButtonEight = panel.GetControls().AddTextBox(StringTable.MenuButtonEightName(), Widget.CommandCode.One, StringTable.SharedStyle(), StringTable.MenuButtonEightName(), 259.78f, 2f, 58f, 21.18f);
            if (MenuButtonEight != null) {
                MenuButtonEight.SetStyle(StringTable.SharedStyle());
                MenuButtonEight.SetColour(1f, 1f, 1f, 0.7f);
                MenuButtonEight.SetScale(0.9f, 0.9f);
                MenuButtonEight.SetAlignment(TextBlock.HorizontalAlign.Center);
                MenuButtonEight.SetCommand(StringTable.MenuButtonEightCommand());
            } else {
                ok = false;
            }
            MenuButtonNine = panel.GetControls().AddTextBox(StringTable.MenuButtonNineName(), Widget.CommandCode.One, StringTable.SharedStyle(), StringTable.MenuButtonNineName(), 324.22f, 2f, 58f, 21.18f);
            if (MenuButtonNine != null) {
                MenuButtonNine.SetStyle(StringTable.SharedStyle());
                MenuButtonNine.SetColour(1f, 1f, 1f, 0.7f);
                MenuButtonNine.SetScale(0.9f, 0.9f);
                MenuButtonNine.SetAlignment(TextBlock.HorizontalAlign.Center);
                MenuButtonNine.SetCommand(StringTable.MenuButtonNineCommand());
            } else {
                ok = false;
            }
            MenuButtonTen = panel.GetControls().AddTextBox(StringTable.MenuButtonTenName(), Widget.CommandCode.One, StringTable.SharedStyle(), StringTable.MenuButtonTenName(), 388.67f, 2f, 58f, 21.18f);
            if (MenuButtonTen != null) {
                MenuButtonTen.SetStyle(StringTable.SharedStyle());
                MenuButtonTen.SetColour(1f, 1f, 1f, 0.7f);
                MenuButtonTen.SetScale(0.9f, 0.9f);
                MenuButtonTen.SetAlignment(TextBlock.HorizontalAlign.Center);
                MenuButtonTen.SetCommand(StringTable.MenuButtonTenCompactCommand());
            } else {
                ok = false;
            }
            MenuButtonSix = panel.GetControls().AddTextBox(StringTable.MenuButtonSixName(), Widget.CommandCode.One, StringTable.SharedStyle(), StringTable.MenuButtonSixName(), 453.11f, 2f, 58f, 21.18f);
            if (MenuButtonSix != null) {
                MenuButtonSix.SetStyle(StringTable.SharedStyle());
                MenuButtonSix.SetColour(1f, 1f, 1f, 0.7f);
                MenuButtonSix.SetScale(0.9f, 0.9f);
                MenuButtonSix.SetAlignment(TextBlock.HorizontalAlign.Center);
                MenuButtonSix.SetCommand(StringTable.MenuButtonSixCommand());
            } else {
                ok = false;
            }
            MenuButtonFive = panel.GetControls().AddTextBox(StringTable.MenuButtonFiveName(), Widget.CommandCode.One, StringTable.SharedStyle(), StringTable.MenuButtonFiveName(), 517.56f, 2f, 58f, 21.18f);
            if (MenuButtonFive != null) {
                MenuButtonFive.SetStyle(StringTable.SharedStyle());
                MenuButtonFive.SetColour(1f, 1f, 1f, 0.7f);
                MenuButtonFive.SetScale(0.9f, 0.9f);
                MenuButtonFive.SetAlignment(TextBlock.HorizontalAlign.Center);
                MenuButtonFive.SetCommand(StringTable.MenuButtonFiveCompactCommand());
            } else {
                ok = false;
            }
            // Last slot 582 with SharedStyle as name, the compact text and the compact command, as
            // in the other three compact layouts.
            MenuButtonEleven = panel.GetControls().AddTextBox(StringTable.SharedStyle(), Widget.CommandCode.One, StringTable.SharedStyle(), StringTable.MenuButtonElevenCompactText(), 582f, 2f, 58f, 21.18f);
            if (MenuButtonEleven != null) {
                MenuButtonEleven.SetStyle(StringTable.SharedStyle());
                MenuButtonEleven.SetColour(1f, 1f, 1f, 0.7f);
                MenuButtonEleven.SetScale(0.9f, 0.9f);
                MenuButtonEleven.SetAlignment(TextBlock.HorizontalAlign.Center);
                MenuButtonEleven.SetCommand(StringTable.MenuButtonElevenCompactCommand());
            } else {
                ok = false;
            }
            // Returns false after a single log entry if the title or any button failed; widgets
            // that were created stay on the panel.
            if (!ok) {
                Log.Error(StringTable.MenuButtonsFailed());
                return false;
            }

            return true;
        }

        /// <summary>
        /// Drops every reference this screen holds: the workspace, the page, the title and all
        /// twelve buttons. It does not remove the widgets from their panel or change the host or
        /// profile. The constructors run it before binding, and callers can run it to forget a
        /// built page.
        /// </summary>
        public override void A() {
            // Clearing CurrentPanel and CurrentPage here means a later CreatePanel or ApplyLayout
            // starts from no stored page.
            CurrentPanel = null;
            CurrentPage = null;
            TitleBar = null;
            MenuButtonOne = null;
            MenuButtonTwo = null;
            MenuButtonThree = null;
            MenuButtonFour = null;
            MenuButtonFive = null;
            MenuButtonSix = null;
            MenuButtonSeven = null;
            MenuButtonEight = null;
            MenuButtonNine = null;
            MenuButtonTen = null;
            MenuButtonEleven = null;
            MenuButtonTwelve = null;
        }

    }
}
