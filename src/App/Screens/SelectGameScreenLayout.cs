/*
 * Builds the widgets of a game-selection screen for one of five device layouts and keeps a public
 * field for each widget it makes. A(GuiManager) calls LoadLayout, which picks a view factory,
 * creates a named Workspace and, by the manager's current layout, calls one Build*View method.
 * That method adds one Panel and passes it to the matching Build*Controls method, which creates
 * and styles text boxes at fixed coordinates. ApplyLayout runs only a controls builder on a panel
 * the caller supplies. The constructors clear every widget field through A() before binding the
 * screen context that supplies Session and Profile.
 */
using App.Sessions;
using App.Screens2;
using App.Toolkit;
using Core;
using DeviceProfile = Core.DeviceProfile;
using Resources;

namespace App.Screens
{
    /// <summary>
    /// The screen's state is the set of widget references below. A field is filled only by the
    /// builder for the layout in use, and each builder clears only the fields it creates. A field
    /// the active layout does not create, or whose AddTextBox call returned null, is therefore null
    /// or left from an earlier build, so callers must check before use. Session is inherited from
    /// ScreenBase: it is read here, not declared.
    /// </summary>
    public class SelectGameScreenLayout : ScreenBase
    {

        /// <summary>
        /// Both constructors and BindContext take this from Session.Profile. A() never touches it,
        /// so it survives a reset of the widget fields. It stays null when no context is given and
        /// ScreenBase leaves Session null.
        /// </summary>
        public DeviceProfile Profile;


        /// <summary>
        /// Holds the Workspace from the most recent LoadLayout. LoadLayout sets it to null on
        /// entry, so any early return leaves it null rather than pointing at an older workspace.
        /// A() also clears it.
        /// </summary>
        public Workspace RootLayout;


        /// <summary>
        /// The Panel added by whichever Build*View ran last, and the panel the widget fields were
        /// created in. Each view builder nulls it first, so a failed AddPanel leaves it null.
        /// ApplyLayout neither reads nor writes it.
        /// </summary>
        public Panel LayoutView;


        /// <summary>
        /// All five controls builders create this with CommandCode.One, HeaderStyle and Text29 as
        /// its text.
        /// </summary>
        public Widget HeaderBar;


        /// <summary>
        /// Only BuildDesktopControls creates this. The phone and tablet builders neither create nor
        /// clear it.
        /// </summary>
        public Widget HeaderIcon;


        /// <summary>
        /// All five builders create this with CommandCode.Ten. Only the desktop builder calls
        /// EnableScrolling on it, and only the desktop version is centred; the others are
        /// left-aligned.
        /// </summary>
        public Widget TitleLabel;


        /// <summary>
        /// Like TitleLabel, every layout creates this with CommandCode.Ten. The desktop one is
        /// centred and the phone and tablet ones are left-aligned.
        /// </summary>
        public Widget SideBar;


        /// <summary>
        /// Created in all five layouts and always bound to MenuButtonCommand through SetCommand.
        /// </summary>
        public Widget MenuButton;


        /// <summary>
        /// A FooterStyle text box with CommandCode.Two in all five layouts. In every builder, the
        /// numbers given to FooterIcon and BadgeLabel fall inside the ranges given to this widget,
        /// e.g. on desktop 15 + 155 and 175 + 20 both end within 10 + 190 = 200.
        /// </summary>
        public Widget FooterLabel;


        /// <summary>
        /// A left-aligned box showing FooterIconText in every layout. Its scale is 0.9 in every
        /// layout except phone portrait, which uses 1.
        /// </summary>
        public Widget FooterIcon;


        /// <summary>
        /// Shows BadgeFrameText in all five layouts. The desktop builder scales it by 1.6 and the
        /// others by 1.
        /// </summary>
        public Widget BadgeFrame;


        /// <summary>
        /// A Text20 box with CommandCode.One in every layout. No builder calls SetCommand on it.
        /// </summary>
        public Widget BadgeLabel;


        /// <summary>
        /// A Text3 box with CommandCode.One in all five layouts. No builder calls SetCommand on it.
        /// </summary>
        public Widget CloseButton;


        /// <summary>
        /// In all five layouts this uses CommandCode.Nine and shows the string returned by
        /// CaptionLabelId.
        /// </summary>
        public Widget CaptionLabel;


        /// <summary>
        /// Only the desktop builder and the two phone builders create this. The tablet builders do
        /// not list it.
        /// </summary>
        public Widget Backdrop;


        /// <summary>
        /// Desktop only, scaled by 0.8 on both axes.
        /// </summary>
        public Widget StatusLabel;


        /// <summary>
        /// Created in all five layouts. The desktop builder gives it InfoLabelText, PlainStyle,
        /// left alignment and scale 1.6. The others use InfoLabelShortText, HeaderStyle and
        /// centring.
        /// </summary>
        public Widget InfoLabel;


        /// <summary>
        /// Desktop only. It uses BarStyle with 4 as its last number, the same style and last number
        /// as Ribbon.
        /// </summary>
        public Widget ProgressBar;


        /// <summary>
        /// Desktop only. It shows the string returned by SearchBoxId.
        /// </summary>
        public Widget SearchBox;


        /// <summary>
        /// Created in desktop and both tablet layouts. It is bold on desktop and in tablet
        /// landscape, and only desktop sets a background colour on it.
        /// </summary>
        public Widget SearchIcon;


        /// <summary>
        /// Desktop only. It is bold, has a background colour, and shares the second number 425 with
        /// SearchIcon.
        /// </summary>
        public Widget FilterToggle;


        /// <summary>
        /// Created in all five layouts. It is scaled 0.9 by 0.9 on desktop and 0.75 by 0.9
        /// elsewhere. Only the desktop and phone builders set a background colour on it, and only
        /// tablet landscape makes it bold.
        /// </summary>
        public Widget FilterLabel;


        /// <summary>
        /// Desktop only. It is placed with 215, 65, 410, 30, the same four numbers as ScorePanel,
        /// which differs in style and command code.
        /// </summary>
        public Widget PriceLabel;


        /// <summary>
        /// Created in every layout. Its style is DetailStyle on desktop, DetailAltStyle on phones
        /// and HeaderStyle on tablets.
        /// </summary>
        public Widget DetailPanel;


        /// <summary>
        /// Desktop only, with CommandCode.Nine and ButtonStyle.
        /// </summary>
        public Widget ScorePanel;


        /// <summary>
        /// Desktop only. It uses DetailStyle with second number 115, which is 50 past PriceLabel's
        /// 65.
        /// </summary>
        public Widget RatingLabel;


        /// <summary>
        /// Desktop only and bound to TimerLabelCommand.
        /// </summary>
        public Widget TimerLabel;


        /// <summary>
        /// Created in all five layouts and bound to TimerIconCommand each time.
        /// </summary>
        public Widget TimerIcon;


        /// <summary>
        /// Created in all five layouts and bound to ActionButtonCommand each time.
        /// </summary>
        public Widget ActionButton;


        /// <summary>
        /// Created in all five layouts and bound to ActionIconCommand. Only the phone landscape
        /// builder also calls SetToggle(true) on it.
        /// </summary>
        public Widget ActionIcon;


        /// <summary>
        /// Desktop only. It is a BarStyle strip whose first and third numbers, 5 + 630, end at 635,
        /// and whose last number is 4.
        /// </summary>
        public Widget Ribbon;


        /// <summary>
        /// Created in all five layouts in two forms. On desktop and tablets it shows the string
        /// returned by RibbonIconId and is bound to RibbonIconCommand. On phones it gets the Back
        /// icon, Text29 and no command.
        /// </summary>
        public Widget RibbonIcon;


        /// <summary>
        /// Only the desktop and tablet builders create this; the phone builders never do. It is
        /// bound to NavItemOneCommand.
        /// </summary>
        public Widget NavItemOne;


        /// <summary>
        /// Created in the same layouts as NavItemOne and bound to NavItemTwoCommand.
        /// </summary>
        public Widget NavItemTwo;


        /// <summary>
        /// Created in desktop and both tablet layouts and bound to NavItemThreeCommand.
        /// </summary>
        public Widget NavItemThree;


        /// <summary>
        /// Created in desktop and both tablet layouts and bound to NavItemFourCommand.
        /// </summary>
        public Widget NavItemFour;


        /// <summary>
        /// Created in desktop and both tablet layouts, showing NavItemFiveText and bound to
        /// NavItemFiveCommand.
        /// </summary>
        public Widget NavItemFive;


        /// <summary>
        /// Created in desktop and both tablet layouts and bound to NavItemSixCommand. In the
        /// tablets it sits at the start of the top row.
        /// </summary>
        public Widget NavItemSix;


        /// <summary>
        /// Created in desktop and both tablet layouts. Desktop shows NavItemSevenText and the
        /// tablets show NavItemSevenShortText.
        /// </summary>
        public Widget NavItemSeven;


        /// <summary>
        /// Created in desktop and both tablet layouts and bound to NavItemEightCommand.
        /// </summary>
        public Widget NavItemEight;


        /// <summary>
        /// Desktop only. Its 590 + 45 = 635 closes the desktop bottom row.
        /// </summary>
        public Widget NavItemNine;


        /// <summary>
        /// Created only in the two phone layouts, as a BannerStyle box ahead of everything else in
        /// those builders.
        /// </summary>
        public Widget HeroBanner;


        /// <summary>
        /// Created only in the two phone layouts. It shows the Home icon, with Text29 as its text.
        /// </summary>
        public Widget HomeButton;


        /// <summary>
        /// Created only in the two tablet layouts, as a HeaderStyle box whose numbers enclose
        /// TitleLabel's.
        /// </summary>
        public Widget InlineBanner;

        /// <summary>
        /// Clears all layout state, then binds the context if one is given. The final Session check
        /// also covers a null context, in which case Session is whatever the ScreenBase constructor
        /// left.
        /// </summary>
        public SelectGameScreenLayout(GuiManager manager, ScreenContext context) : base(manager, context)
        {
            // Profile is reset here because A() clears only the workspace, panel and widget
            // fields.
            Profile = null;
            // A() is an override, so this call runs the reset at the end of this class, or a
            // further override in a subclass. It nulls every layout field before anything is
            // built.
            A();
            // A null context is accepted here, whereas BindContext would assert on it.
            if (context != null)
            {
                BindContext(context);
            }
            // After BindContext this repeats its Profile assignment. Without a context it picks up
            // any session ScreenBase may have set.
            if (Session != null)
            {
                Profile = Session.Profile;
            }
        }

        /// <summary>
        /// Same steps as the other constructor; only the base constructor differs, taking no
        /// GuiManager.
        /// </summary>
        public SelectGameScreenLayout(ScreenContext context) : base(context)
        {
            Profile = null;
            A();
            if (context != null)
            {
                BindContext(context);
            }
            if (Session != null)
            {
                Profile = Session.Profile;
            }
        }

        /// <summary>
        /// Rebinds the screen to a context. The assert states the precondition that both the
        /// context and its session exist. The base binding then runs before Session and Profile are
        /// refreshed, so Profile follows the session just bound.
        /// </summary>
        public void BindContext(ScreenContext context)
        {
            Log.Assert(context != null && context.GetSession() != null, StringTable.Text29());
            // The base binding comes first, so ScreenBase state refers to the new context before
            // this class reads its session.
            base.BindContext(context);
            Session = context.GetSession();
            // Read after Session is assigned, so this takes the profile of the session just bound.
            Profile = Session.Profile;
        }

        /// <summary>
        /// Binds the context and then asks it to show this screen for the given input event. The
        /// bool is whatever ScreenContext.Show returns. Binding first means Session and Profile are
        /// current when Show runs.
        /// </summary>
        public bool ShowWith(ScreenContext context, InputEvent inputEvent)
        {
            Log.Assert(context != null, StringTable.Text29());
            BindContext(context);
            // The screen passes itself, so the context shows this instance with the state just
            // bound.
            return context.Show(inputEvent, this);
        }

        /// <summary>
        /// Empty override; the argument is ignored.
        /// </summary>
        public override void A(object data)
        {
        }

        /// <summary>
        /// Empty override.
        /// </summary>
        public override void a()
        {
        }

        /// <summary>
        /// Empty override; the message is ignored.
        /// </summary>
        public override void A(Message message)
        {
        }

        /// <summary>
        /// Returns false for every source and request.
        /// </summary>
        public override bool A(Widget source, Widget.PendingRequest request)
        {
            return false;
        }

        /// <summary>
        /// Turns a GuiManager into a built layout. It returns true only when the manager is
        /// non-null and LoadLayout returns a workspace. It passes the manager's own view factory,
        /// so a manager with no factory ends in LoadLayout's ErrorNoViewFactory branch and a false
        /// result.
        /// </summary>
        public override bool A(GuiManager manager)
        {
            if (manager == null)
            {
                Log.Error(StringTable.ErrorNoGuiManager());
                return false;
            }
            // Only a null workspace counts as failure here. A workspace whose panel or controls
            // failed still yields true, because LoadLayout returns the workspace whatever the view
            // builder reports.
            if (LoadLayout(manager, manager.GetViewFactory()) == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Creates this screen's workspace and fills it for the manager's current layout. It
        /// returns the workspace and stores it in RootLayout, or logs and returns null when the
        /// manager, factory or workspace is missing. The Build*View result is not checked, so a
        /// non-null return does not mean LayoutView exists.
        /// </summary>
        public Workspace LoadLayout(GuiManager manager, ViewFactory factory)
        {
            // Cleared first so that every failure return leaves RootLayout null instead of an
            // earlier workspace.
            RootLayout = null;
            if (manager == null)
            {
                Log.Error(StringTable.ErrorNoGuiManager());
                return null;
            }
            // An explicit factory wins. Only when it is null is the manager asked, and a null from
            // the manager ends the call.
            ViewFactory viewFactory;
            if (factory != null)
            {
                viewFactory = factory;
            }
            else
            {
                // This is the only place a manager-supplied factory is fetched when the caller
                // passes null.
                viewFactory = manager.GetViewFactory();
                if (viewFactory == null)
                {
                    Log.Error(StringTable.ErrorNoViewFactory());
                    return null;
                }
            }
            // The workspace is named with StringTable.ScreenName(), the same string every widget
            // receives through SetScreenName.
            Workspace workspace = viewFactory.CreateWorkspace(StringTable.ScreenName());
            if (workspace != null)
            {
                bool handled = false;
                // The manager's layout is applied before dispatch, and each Build*View sets its
                // own layout again. For a layout value outside the five named ones, the desktop
                // builder therefore overwrites it with Desktop.
                workspace.SetLayout(manager.GetLayout());
                // Five independent comparisons against the manager's layout; a matching value runs
                // one view builder and marks handled. Example: TabletLandscape fails the first
                // four tests and runs BuildTabletLandscapeView.
                if (manager.GetLayout() == DeviceProfile.Layout.Desktop)
                {
                    BuildDesktopView(workspace);
                    handled = true;
                }
                if (manager.GetLayout() == DeviceProfile.Layout.PhonePortrait)
                {
                    BuildPhonePortraitView(workspace);
                    handled = true;
                }
                if (manager.GetLayout() == DeviceProfile.Layout.PhoneLandscape)
                {
                    BuildPhoneLandscapeView(workspace);
                    handled = true;
                }
                if (manager.GetLayout() == DeviceProfile.Layout.TabletPortrait)
                {
                    BuildTabletPortraitView(workspace);
                    handled = true;
                }
                if (manager.GetLayout() == DeviceProfile.Layout.TabletLandscape)
                {
                    BuildTabletLandscapeView(workspace);
                    handled = true;
                }
                if (!handled && manager.GetLayout() == DeviceProfile.Layout.TabletPortrait)
                {
                    BuildPhonePortraitView(workspace);
                    handled = true;
                }
                if (!handled && manager.GetLayout() == DeviceProfile.Layout.TabletLandscape)
                {
                    BuildPhoneLandscapeView(workspace);
                    handled = true;
                }
                // Any layout value other than the five named ones falls back to the desktop view.
                if (!handled)
                {
                    BuildDesktopView(workspace);
                    handled = true;
                }
            }
            else
            {
                // CreateWorkspace returning null is the last failure path, and RootLayout is still
                // null from the start of the method.
                Log.Error(StringTable.ErrorNoWorkspace());
                return null;
            }
            // Assigned only on success, after the view builder has run.
            RootLayout = workspace;
            return workspace;
        }

        /// <summary>
        /// Runs a controls builder on a panel the caller supplies, chosen by the same rules as
        /// LoadLayout, without creating a panel or changing LayoutView. The builders' own bool
        /// results are discarded, so any non-null panel yields true. True therefore means a builder
        /// ran, not that every widget was created.
        /// </summary>
        public bool ApplyLayout(DeviceProfile.Layout layout, Panel panel)
        {
            if (panel == null)
            {
                // A null panel is reported at Info level with a null entry and yields false,
                // before any widget field is cleared.
                Log.Info((Log.LogEntry)null);
                return false;
            }
            // Example: PhoneLandscape matches only the third test, so BuildPhoneLandscapeControls
            // runs once and the later checks see handled already true.
            bool handled = false;
            if (layout == DeviceProfile.Layout.Desktop)
            {
                BuildDesktopControls(panel);
                handled = true;
            }
            if (layout == DeviceProfile.Layout.PhonePortrait)
            {
                BuildPhonePortraitControls(panel);
                handled = true;
            }
            if (layout == DeviceProfile.Layout.PhoneLandscape)
            {
                BuildPhoneLandscapeControls(panel);
                handled = true;
            }
            if (layout == DeviceProfile.Layout.TabletPortrait)
            {
                BuildTabletPortraitControls(panel);
                handled = true;
            }
            if (layout == DeviceProfile.Layout.TabletLandscape)
            {
                BuildTabletLandscapeControls(panel);
                handled = true;
            }
            if (!handled && layout == DeviceProfile.Layout.TabletPortrait)
            {
                BuildPhonePortraitControls(panel);
                handled = true;
            }
            if (!handled && layout == DeviceProfile.Layout.TabletLandscape)
            {
                BuildPhoneLandscapeControls(panel);
                handled = true;
            }
            // Values outside the five layouts get the desktop controls, as in LoadLayout.
            if (!handled)
            {
                BuildDesktopControls(panel);
                handled = true;
            }
            // Every path that reaches here has set handled, so this is true.
            return handled;
        }

        /// <summary>
        /// Adds the desktop panel to the workspace and fills it. It returns null if AddPanel fails.
        /// Otherwise it returns the panel even when some controls were missing, having only logged
        /// ErrorBuildControls. Precondition: workspace must be non-null, since it is dereferenced
        /// without a check.
        /// </summary>
        public Panel BuildDesktopView(Workspace workspace)
        {
            // Cleared first so that a failed AddPanel leaves LayoutView null.
            LayoutView = null;
            // These option values are identical in all five view builders. Only the layout passed
            // to SetLayout and the controls builder called differ between them.
            Panel.PageOptions options = new Panel.PageOptions() { BIX = Panel.PageKind.Standard, BIx = 0f, BIY = 0f, BIy = 640f, BIZ = 480f, BIz = Panel.PageMode.Normal, BiA = false, Bia = false, BiB = false, BiC = StringTable.PlainStyle(), BiF = null, BiG = null, Bic = StringTable.PlainStyle(), BiD = StringTable.PanelFrameStyle(), Bib = null, Bie = null, Bif = null, Big = null, BiH = null, Bih = null };
            // Desktop is set here as well as in LoadLayout, so calling this method directly still
            // leaves the workspace in the Desktop layout.
            workspace.SetLayout(DeviceProfile.Layout.Desktop);
            // Every view builder uses the same panel name from StringTable.LayoutViewName(), and
            // passes the options by ref.
            LayoutView = workspace.AddPanel(StringTable.LayoutViewName(), ref options);
            // On this failure, no widget field has been touched yet.
            if (LayoutView == null)
            {
                Log.Error(StringTable.ErrorNoLayoutView());
                return null;
            }
            // The panel gets colour values 1, 1, 1, 1, unit scale, left alignment and zero offset,
            // the same settings in every view builder.
            LayoutView.SetColour(1f, 1f, 1f, 1f);
            LayoutView.SetScale(1f, 1f);
            LayoutView.SetAlign(TextBlock.HorizontalAlign.Left);
            LayoutView.SetOffset(0f, 0f);
            // A false result is only logged. The panel is still owned and returned, and the fields
            // whose widgets failed stay null.
            if (!BuildDesktopControls(LayoutView))
            {
                Log.Error(StringTable.ErrorBuildControls());
            }

            // SetOwner runs after the controls exist, linking the finished panel back to this
            // screen.
            LayoutView.SetOwner(this);
            return LayoutView;
        }

        /// <summary>
        /// Creates the desktop widget set in one panel: 38 text boxes, each followed by screen
        /// name, colour, scale and alignment settings, and some also by bold, background, scrolling
        /// or a command. A failed AddTextBox only clears ok, so the remaining widgets are still
        /// attempted. If any failed, the method logs and returns false at the end.
        /// </summary>
        public bool BuildDesktopControls(Panel panel)
        {
            // Every field this builder creates is cleared before the null-panel check, so even a
            // failed call leaves them null rather than referring to widgets from an earlier build.
            // HeroBanner, HomeButton and InlineBanner are not touched here.
            HeaderBar = null;
            HeaderIcon = null;
            TitleLabel = null;
            SideBar = null;
            MenuButton = null;
            FooterLabel = null;
            FooterIcon = null;
            BadgeFrame = null;
            BadgeLabel = null;
            CloseButton = null;
            CaptionLabel = null;
            Backdrop = null;
            StatusLabel = null;
            InfoLabel = null;
            ProgressBar = null;
            SearchBox = null;
            SearchIcon = null;
            FilterToggle = null;
            FilterLabel = null;
            PriceLabel = null;
            DetailPanel = null;
            ScorePanel = null;
            RatingLabel = null;
            TimerLabel = null;
            TimerIcon = null;
            ActionButton = null;
            ActionIcon = null;
            Ribbon = null;
            RibbonIcon = null;
            NavItemOne = null;
            NavItemTwo = null;
            NavItemThree = null;
            NavItemFour = null;
            NavItemFive = null;
            NavItemSix = null;
            NavItemSeven = null;
            NavItemEight = null;
            NavItemNine = null;
            // The panel check comes after the reset, so a null panel leaves all desktop fields
            // null and returns false.
            if (panel == null)
            {
                Log.Error(StringTable.ErrorNoPanel());
                return false;
            }
            // ok collects failures across all AddTextBox calls; once cleared, nothing sets it back
            // to true.
            bool ok = true;
            // Every widget in this class is made with AddTextBox: id, command code, style and
            // text, then four numbers. Here 10 + 190 = 200, the same sum as TitleLabel, MenuButton
            // and FooterLabel, and CloseButton's 180 + 20.
            HeaderBar = panel.GetControls().AddTextBox(StringTable.HeaderBarId(),
                Widget.CommandCode.One,
                StringTable.HeaderStyle(),
                StringTable.Text29(),
                10f, 4f, 190f, 50f);
            // Configuration runs only on a non-null widget. The else branch records the failure
            // instead of dereferencing null.
            if (HeaderBar != null)
            {
                HeaderBar.SetScreenName(StringTable.ScreenName());
                HeaderBar.SetColour(1f, 1f, 1f, 0.8f);
                HeaderBar.SetScale(1f, 1f);
                HeaderBar.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                // A single missing widget is enough for the method to return false at the end.
                ok = false;
            }
            // 5 + 200 = 205 is where Backdrop's first number starts, so the two line up edge to
            // edge on that axis.
            HeaderIcon = panel.GetControls().AddTextBox(StringTable.HeaderIconId(),
                Widget.CommandCode.Two, StringTable.PlainStyle(),
                StringTable.Text29(), 5f, 60f, 200f, 375f);
            if (HeaderIcon != null)
            {
                HeaderIcon.SetScreenName(StringTable.ScreenName());
                HeaderIcon.SetColour(1f, 1f, 1f, 0.8f);
                HeaderIcon.SetScale(1f, 1f);
                HeaderIcon.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }
            // This TitleLabel and DetailPanel share 105 and 320 as their second and fourth
            // numbers.
            TitleLabel = panel.GetControls().AddTextBox(StringTable.TitleLabelId(),
                Widget.CommandCode.Ten,
                StringTable.ButtonStyle(),
                StringTable.Text29(),
                10, 105, 190, 320);
            if (TitleLabel != null)
            {
                // EnableScrolling runs before the other settings, and only in this builder.
                TitleLabel.EnableScrolling();
                TitleLabel.SetScreenName(StringTable.ScreenName());
                TitleLabel.SetColour(1f, 1f, 1f, 0.8f);
                TitleLabel.SetScale(1f, 1f);
                TitleLabel.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }
            // The numbers 120, 80, 70, 100 give a first-axis range of 120 to 190, which lies
            // inside TitleLabel's 10 to 200.
            SideBar = panel.GetControls().AddTextBox(StringTable.SideBarId(),
                Widget.CommandCode.Ten,
                StringTable.ButtonStyle(),
                StringTable.Text29(),
                120, 80, 70, 100);
            if (SideBar != null)
            {
                SideBar.SetScreenName(StringTable.ScreenName());
                SideBar.SetColour(1f, 1f, 1f, 0.8f);
                SideBar.SetScale(1f, 1f);
                SideBar.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }
            // The first desktop widget given a command string. Like every widget in this class
            // that gets SetCommand, it was created with CommandCode.One.
            MenuButton = panel.GetControls().AddTextBox(StringTable.MenuButtonId(),
                Widget.CommandCode.One,
                StringTable.ButtonStyle(),
                StringTable.MenuButtonText(),
                10, 400, 190, 25);
            if (MenuButton != null)
            {
                MenuButton.SetScreenName(StringTable.ScreenName());
                MenuButton.SetColour(1f, 1f, 1f, 0.8f);
                MenuButton.SetScale(1f, 1f);
                MenuButton.SetAlign(TextBlock.HorizontalAlign.Center);
                // The command string is set last, after the visual settings, as in every other
                // place SetCommand appears.
                MenuButton.SetCommand(StringTable.MenuButtonCommand());
            }
            else
            {
                ok = false;
            }
            // FooterIcon (15 to 170) and BadgeLabel (175 to 195) both fall within this widget's 10
            // to 200 on the first axis.
            FooterLabel = panel.GetControls().AddTextBox(StringTable.FooterLabelId(),
                Widget.CommandCode.Two,
                StringTable.FooterStyle(),
                StringTable.Text29(),
                10f, 345f, 190f, 30f);

            if (FooterLabel != null)
            {
                FooterLabel.SetScreenName(StringTable.ScreenName());
                FooterLabel.SetColour(1f, 1f, 1f, 0.8f);
                FooterLabel.SetScale(1f, 1f);
                FooterLabel.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }
            // The smaller desktop controls use 0.7 as their last colour value and a scale of 0.9.
            // The larger boxes use 0.8 and 1.
            FooterIcon = panel.GetControls().AddTextBox(StringTable.FooterIconId(), Widget.CommandCode.Two, StringTable.PlainStyle(), StringTable.FooterIconText(),
                15f, 350f, 155f, 21f);
            if (FooterIcon != null)
            {
                FooterIcon.SetScreenName(StringTable.ScreenName());
                FooterIcon.SetColour(1f, 1f, 1f, 0.7f);
                FooterIcon.SetScale(0.9f, 0.9f);
                FooterIcon.SetAlign(TextBlock.HorizontalAlign.Left);
            }
            else
            {
                ok = false;
            }
            // 7 + 20 = 27, and 315 + 30 = 345, where FooterLabel's second number begins.
            BadgeFrame = panel.GetControls().AddTextBox(StringTable.BadgeFrameId(), Widget.CommandCode.Two, StringTable.FooterStyle(),
             StringTable.BadgeFrameText(), 7f, 315f, 20f, 30f);
            if (BadgeFrame != null)
            {
                BadgeFrame.SetScreenName(StringTable.ScreenName());
                BadgeFrame.SetColour(1f, 1f, 1f, 0.8f);
                // This 1.6 and InfoLabel's 1.6 are the only scale factors above 1 in this class.
                BadgeFrame.SetScale(1.6f, 1.6f);
                BadgeFrame.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }
            // 175 + 20 = 195 keeps this inside FooterLabel's range, right after FooterIcon's 15 +
            // 155 = 170.
            BadgeLabel = panel.GetControls().AddTextBox(StringTable.BadgeLabelId(),
                Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.Text20(),
                175f, 350f, 20f, 21);
            if (BadgeLabel != null)
            {
                BadgeLabel.SetScreenName(StringTable.ScreenName());
                BadgeLabel.SetColour(1f, 1f, 1f, 0.7f);
                BadgeLabel.SetScale(0.9f, 0.9f);
                BadgeLabel.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }
            // 180 + 20 = 200, the same sum as TitleLabel, so this box ends where the left group
            // does.
            CloseButton = panel.GetControls().AddTextBox(StringTable.CloseButtonId(),
                Widget.CommandCode.One, StringTable.ButtonStyle(),
                StringTable.Text3(), 180f, 67f, 20f, 27f);
            if (CloseButton != null)
            {
                CloseButton.SetScreenName(StringTable.ScreenName());
                CloseButton.SetColour(1f, 1f, 1f, 0.7f);
                CloseButton.SetScale(0.9f, 0.9f);
                CloseButton.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }
            // 10 + 162 = 172, leaving 8 before CloseButton's 180 on a row with nearly the same
            // second number (65 against 67).
            CaptionLabel = panel.GetControls().AddTextBox(StringTable.CaptionLabelId(),
                Widget.CommandCode.Nine,
                StringTable.ButtonStyle(),
                StringTable.CaptionLabelId(),
                10f, 65f, 162f, 30f);
            if (CaptionLabel != null)
            {
                CaptionLabel.SetScreenName(StringTable.ScreenName());
                CaptionLabel.SetColour(1f, 1f, 1f, 0.8f);
                CaptionLabel.SetScale(1f, 1f);
                CaptionLabel.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }
            // 205 + 430 = 635, the same end as Ribbon (5 + 630) and NavItemNine (590 + 45).
            Backdrop = panel.GetControls().AddTextBox(StringTable.BackdropId(),
                Widget.CommandCode.Two,
                StringTable.PlainStyle(),
                StringTable.Text29(),
                205f, 2f, 430f, 433f);
            if (Backdrop != null)
            {
                Backdrop.SetScreenName(StringTable.ScreenName());
                Backdrop.SetColour(1f, 1f, 1f, 0.8f);
                Backdrop.SetScale(1f, 1f);
                Backdrop.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }
            // Scaled by 0.8, with 460 + 170 = 630 matching ActionIcon's 595 + 35.
            StatusLabel = panel.GetControls().AddTextBox(StringTable.StatusLabelId(),
                Widget.CommandCode.One,
                StringTable.ButtonStyle(),
                StringTable.StatusLabelText(),
                460f, 44f, 170f, 15f);
            if (StatusLabel != null)
            {
                StatusLabel.SetScreenName(StringTable.ScreenName());
                StatusLabel.SetColour(1f, 1f, 1f, 0.7f);
                StatusLabel.SetScale(0.8f, 0.8f);
                StatusLabel.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }
            // Left-aligned, with the 1.6 scale also given to BadgeFrame.
            InfoLabel = panel.GetControls().AddTextBox(StringTable.InfoLabelId(),
                Widget.CommandCode.Two,
                StringTable.PlainStyle(),
                StringTable.InfoLabelText(),
                210f, 11f, 230f, 30f);
            if (InfoLabel != null)
            {
                InfoLabel.SetScreenName(StringTable.ScreenName());
                InfoLabel.SetColour(1f, 1f, 1f, 0.8f);
                // This 1.6 scale is used only on desktop; the other layouts scale InfoLabel by 1
                // or 0.9.
                InfoLabel.SetScale(1.6f, 1.6f);
                InfoLabel.SetAlign(TextBlock.HorizontalAlign.Left);
            }
            else
            {
                ok = false;
            }
            // 214 + 417 = 631, a thin BarStyle strip whose last number is 4.
            ProgressBar = panel.GetControls().AddTextBox(StringTable.ProgressBarId(),
                Widget.CommandCode.Two,
                StringTable.BarStyle(),
                StringTable.Text29(),
                214f, 54f, 417f, 4f);
            if (ProgressBar != null)
            {
                ProgressBar.SetScreenName(StringTable.ScreenName());
                ProgressBar.SetColour(1f, 1f, 1f, 0.8f);
                ProgressBar.SetScale(1f, 1f);
                ProgressBar.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }
            // This opens a row with second number 10 and last number 35: SearchBox 385 to 450,
            // TimerIcon 460 to 510, ActionButton 520 to 585 and ActionIcon 595 to 630, each 10
            // after the previous end.
            SearchBox = panel.GetControls().AddTextBox(StringTable.SearchBoxId(),
                Widget.CommandCode.One,
                StringTable.ButtonStyle(),
                StringTable.SearchBoxId(),
                385f, 10f, 65f, 35f);
            if (SearchBox != null)
            {
                SearchBox.SetScreenName(StringTable.ScreenName());
                SearchBox.SetColour(1f, 1f, 1f, 0.8f);
                SearchBox.SetScale(1f, 1f);
                SearchBox.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }
            // It shares 425 and 20 with FilterToggle, and 465 + 70 + 10 = 545 is where
            // FilterToggle starts.
            SearchIcon = panel.GetControls().AddTextBox(StringTable.SearchIconId(),
                Widget.CommandCode.One,
                StringTable.ButtonStyle(),
                StringTable.SearchIconId(),
                465f, 425f, 70f, 20f);
            if (SearchIcon != null)
            {
                // Bold is set before the other properties, as in every builder that uses it.
                SearchIcon.SetBold(true);
                SearchIcon.SetScreenName(StringTable.ScreenName());
                SearchIcon.SetColour(1f, 1f, 1f, 0.7f);
                SearchIcon.SetScale(0.9f, 0.9f);
                SearchIcon.SetAlign(TextBlock.HorizontalAlign.Center);
                // SearchIcon and FilterToggle get the same background value; FilterLabel's differs
                // slightly.
                SearchIcon.SetBackgroundColour(1f, 1f, 1f, 0.2990479f);
            }
            else
            {
                ok = false;
            }
            // 545 + 45 = 590, ending 10 before NavItemNine's start on the bottom row.
            FilterToggle = panel.GetControls().AddTextBox(StringTable.FilterToggleId(),
                Widget.CommandCode.One,
                StringTable.ButtonStyle(),
                StringTable.FilterToggleId(),
                545f, 425f, 45f, 20f);
            if (FilterToggle != null)
            {
                FilterToggle.SetBold(true);
                FilterToggle.SetScreenName(StringTable.ScreenName());
                FilterToggle.SetColour(1f, 1f, 1f, 0.7f);
                FilterToggle.SetScale(0.9f, 0.9f);
                FilterToggle.SetAlign(TextBlock.HorizontalAlign.Center);
                FilterToggle.SetBackgroundColour(1f, 1f, 1f, 0.2990479f);
            }
            else
            {
                ok = false;
            }
            // The numbers 215, 6, 25, 9 place this small box at the same first number, 215, as
            // PriceLabel, DetailPanel, ScorePanel and RatingLabel.
            FilterLabel = panel.GetControls().AddTextBox(StringTable.FilterLabelId(),
                Widget.CommandCode.One,
                StringTable.ButtonStyle(),
                StringTable.FilterLabelText(),
                215f, 6f, 25f, 9f);
            if (FilterLabel != null)
            {
                FilterLabel.SetScreenName(StringTable.ScreenName());
                FilterLabel.SetColour(1f, 1f, 1f, 0.7f);
                FilterLabel.SetScale(0.9f, 0.9f);
                FilterLabel.SetAlign(TextBlock.HorizontalAlign.Center);
                // Only this widget gets the 0.2972412 background value.
                FilterLabel.SetBackgroundColour(1f, 1f, 1f, 0.2972412f);
            }
            else
            {
                ok = false;
            }
            // PriceLabel and ScorePanel are created with identical numbers; they differ only in
            // CommandCode (Two against Nine) and style.
            PriceLabel = panel.GetControls().AddTextBox(StringTable.PriceLabelId(), Widget.CommandCode.Two,
                StringTable.DetailStyle(), StringTable.Text29(),
                215f, 65f, 410f, 30f);
            if (PriceLabel != null)
            {
                PriceLabel.SetScreenName(StringTable.ScreenName());
                PriceLabel.SetColour(1f, 1f, 1f, 0.8f);
                PriceLabel.SetScale(1f, 1f);
                PriceLabel.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }
            // 215 + 410 = 625, and its 105 and 320 match TitleLabel's second and fourth numbers.
            DetailPanel = panel.GetControls().AddTextBox(StringTable.DetailPanelId(),
                Widget.CommandCode.Two,
                StringTable.DetailStyle(),
                StringTable.Text29(),
                215, 105, 410, 320);
            if (DetailPanel != null)
            {
                DetailPanel.SetScreenName(StringTable.ScreenName());
                DetailPanel.SetColour(1f, 1f, 1f, 0.8f);
                DetailPanel.SetScale(1f, 1f);
                DetailPanel.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }
            // The same 215, 65, 410, 30 as PriceLabel, with CommandCode.Nine like CaptionLabel.
            ScorePanel = panel.GetControls().AddTextBox(StringTable.ScorePanelId(),
                Widget.CommandCode.Nine,
                StringTable.ButtonStyle(),
                StringTable.Text29(),
                215f, 65f, 410f, 30f);
            if (ScorePanel != null)
            {
                ScorePanel.SetScreenName(StringTable.ScreenName());
                ScorePanel.SetColour(1f, 1f, 1f, 0.8f);
                ScorePanel.SetScale(1f, 1f);
                ScorePanel.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }
            // 115 is 10 past DetailPanel's 105 and 50 past PriceLabel's 65.
            RatingLabel = panel.GetControls().AddTextBox(StringTable.RatingLabelId(),
                Widget.CommandCode.Two,
                StringTable.DetailStyle(),
                StringTable.Text29(),
                215f, 115f, 410f, 30f);
            if (RatingLabel != null)
            {
                RatingLabel.SetScreenName(StringTable.ScreenName());
                RatingLabel.SetColour(1f, 1f, 1f, 0.8f);
                RatingLabel.SetScale(1f, 1f);
                RatingLabel.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }
            // 528 + 92 = 620. This is the only TimerLabel in the class, and it is bound to
            // TimerLabelCommand.
            TimerLabel = panel.GetControls().AddTextBox(StringTable.TimerLabelId(),
                Widget.CommandCode.One,
                StringTable.ButtonStyle(),
                StringTable.TimerLabelText(),
                528f, 118f, 92f, 25f);
            if (TimerLabel != null)
            {
                TimerLabel.SetScreenName(StringTable.ScreenName());
                TimerLabel.SetColour(1f, 1f, 1f, 0.8f);
                TimerLabel.SetScale(1f, 1f);
                TimerLabel.SetAlign(TextBlock.HorizontalAlign.Center);
                TimerLabel.SetCommand(StringTable.TimerLabelCommand());
            }
            else
            {
                ok = false;
            }
            // Second of the four boxes in the row at 10: 450 + 10 = 460.
            TimerIcon = panel.GetControls().AddTextBox(StringTable.TimerIconId(),
                Widget.CommandCode.One,
                StringTable.ButtonStyle(),
                StringTable.TimerIconText(),
                460f, 10f, 50f, 35f);
            if (TimerIcon != null)
            {
                TimerIcon.SetScreenName(StringTable.ScreenName());
                TimerIcon.SetColour(1f, 1f, 1f, 0.8f);
                TimerIcon.SetScale(1f, 1f);
                TimerIcon.SetAlign(TextBlock.HorizontalAlign.Center);
                TimerIcon.SetCommand(StringTable.TimerIconCommand());
            }
            else
            {
                ok = false;
            }
            // 510 + 10 = 520, third in the row.
            ActionButton = panel.GetControls().AddTextBox(StringTable.ActionButtonId(),
                Widget.CommandCode.One,
                StringTable.ButtonStyle(),
                StringTable.ActionButtonText(),
                520f, 10f, 65f, 35f);
            if (ActionButton != null)
            {
                ActionButton.SetScreenName(StringTable.ScreenName());
                ActionButton.SetColour(1f, 1f, 1f, 0.8f);
                ActionButton.SetScale(1f, 1f);
                ActionButton.SetAlign(TextBlock.HorizontalAlign.Center);
                ActionButton.SetCommand(StringTable.ActionButtonCommand());
            }
            else
            {
                ok = false;
            }
            // 585 + 10 = 595; 595 + 35 = 630 ends the row.
            ActionIcon = panel.GetControls().AddTextBox(StringTable.ActionIconId(),
                Widget.CommandCode.One,
                StringTable.ButtonStyle(),
                StringTable.ActionIconText(),
                595f, 10f, 35f, 35f);
            if (ActionIcon != null)
            {
                ActionIcon.SetScreenName(StringTable.ScreenName());
                ActionIcon.SetColour(1f, 1f, 1f, 0.8f);
                ActionIcon.SetScale(1f, 1f);
                ActionIcon.SetAlign(TextBlock.HorizontalAlign.Center);
                ActionIcon.SetCommand(StringTable.ActionIconCommand());
            }
            else
            {
                ok = false;
            }
            // 5 + 630 = 635. Its second number is 434 and its last is 4, ending at 438, before the
            // bottom row that starts at 447.
            Ribbon = panel.GetControls().AddTextBox(StringTable.RibbonId(),
                Widget.CommandCode.Two, StringTable.BarStyle(),
                StringTable.Text29(),
                5, 434, 630, 4);
            if (Ribbon != null)
            {
                Ribbon.SetScreenName(StringTable.ScreenName());
                Ribbon.SetColour(1f, 1f, 1f, 0.8f);
                Ribbon.SetScale(1f, 1f);
                Ribbon.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }
            // This and NavItemOne to NavItemNine share 447 and 27 and run from 5 to 635. Each
            // first number is the previous first plus the previous third plus 11.11. The ten
            // thirds sum to 530, and 630 − 530 = 100 split over nine gaps gives 11.11. Example: 5
            // + 60 + 11.11 = 76.11.
            RibbonIcon = panel.GetControls().AddTextBox(StringTable.RibbonIconId(),
                Widget.CommandCode.One, StringTable.ButtonStyle(),
                StringTable.RibbonIconId(), 5, 447, 60, 27);
            if (RibbonIcon != null)
            {
                RibbonIcon.SetScreenName(StringTable.ScreenName());
                RibbonIcon.SetColour(1f, 1f, 1f, 0.7f);
                RibbonIcon.SetScale(0.9f, 0.9f);
                RibbonIcon.SetAlign(TextBlock.HorizontalAlign.Center);
                RibbonIcon.SetCommand(StringTable.RibbonIconCommand());
            }
            else
            {
                ok = false;
            }
            // 76.11 + 45 + 11.11 = 132.22, NavItemTwo's start.
            NavItemOne = panel.GetControls().AddTextBox(StringTable.NavItemOneId(),
                Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.NavItemOneId(),
                76.11f, 447f, 45f, 27f);
            if (NavItemOne != null)
            {
                NavItemOne.SetScreenName(StringTable.ScreenName());
                NavItemOne.SetColour(1f, 1f, 1f, 0.7f);
                NavItemOne.SetScale(0.9f, 0.9f);
                NavItemOne.SetAlign(TextBlock.HorizontalAlign.Center);
                NavItemOne.SetCommand(StringTable.NavItemOneCommand());
            }
            else
            {
                ok = false;
            }
            // 132.22 + 55 + 11.11 = 198.33, NavItemThree's start.
            NavItemTwo = panel.GetControls().AddTextBox(StringTable.NavItemTwoId(),
                Widget.CommandCode.One, StringTable.ButtonStyle(),
                StringTable.NavItemTwoId(), 132.22f, 447f, 55f, 27f);
            if (NavItemTwo != null)
            {
                NavItemTwo.SetScreenName(StringTable.ScreenName());
                NavItemTwo.SetColour(1f, 1f, 1f, 0.7f);
                NavItemTwo.SetScale(0.9f, 0.9f);
                NavItemTwo.SetAlign(TextBlock.HorizontalAlign.Center);
                NavItemTwo.SetCommand(StringTable.NavItemTwoCommand());
            }
            else
            {
                ok = false;
            }
            // 198.33 + 50 + 11.11 = 259.44, NavItemFour's start.
            NavItemThree = panel.GetControls().AddTextBox(StringTable.NavItemThreeId(),
                Widget.CommandCode.One,
                StringTable.ButtonStyle(),
                StringTable.NavItemThreeId(),
                198.33f, 447f, 50f, 27f);
            if (NavItemThree != null)
            {
                NavItemThree.SetScreenName(StringTable.ScreenName());
                NavItemThree.SetColour(1f, 1f, 1f, 0.7f);
                NavItemThree.SetScale(0.9f, 0.9f);
                NavItemThree.SetAlign(TextBlock.HorizontalAlign.Center);
                NavItemThree.SetCommand(StringTable.NavItemThreeCommand());
            }
            else
            {
                ok = false;
            }
            // 259.44 + 40 + 11.11 = 310.55; NavItemFive uses 310.56 because the exact running
            // value is 310.556.
            NavItemFour = panel.GetControls().AddTextBox(StringTable.NavItemFourId(),
                Widget.CommandCode.One,
                StringTable.ButtonStyle(),
                StringTable.NavItemFourId(),
                259.44f, 447f, 40f, 27f);
            if (NavItemFour != null)
            {
                NavItemFour.SetScreenName(StringTable.ScreenName());
                NavItemFour.SetColour(1f, 1f, 1f, 0.7f);
                NavItemFour.SetScale(0.9f, 0.9f);
                NavItemFour.SetAlign(TextBlock.HorizontalAlign.Center);
                NavItemFour.SetCommand(StringTable.NavItemFourCommand());
            }
            else
            {
                ok = false;
            }
            // 310.56 + 30 + 11.11 = 351.67, NavItemSix's start.
            NavItemFive = panel.GetControls().AddTextBox(StringTable.NavItemFiveId(),
                Widget.CommandCode.One,
                StringTable.ButtonStyle(),
                StringTable.NavItemFiveText(),
                310.56f, 447f, 30f, 27f);
            if (NavItemFive != null)
            {
                NavItemFive.SetScreenName(StringTable.ScreenName());
                NavItemFive.SetColour(1f, 1f, 1f, 0.7f);
                NavItemFive.SetScale(0.9f, 0.9f);
                NavItemFive.SetAlign(TextBlock.HorizontalAlign.Center);
                NavItemFive.SetCommand(StringTable.NavItemFiveCommand());
            }
            else
            {
                ok = false;
            }
            // 351.67 + 70 + 11.11 = 432.78, NavItemSeven's start.
            NavItemSix = panel.GetControls().AddTextBox(StringTable.NavItemSixId(),
                Widget.CommandCode.One,
                StringTable.ButtonStyle(),
                StringTable.NavItemSixText(),
                351.67f, 447f, 70f, 27f);
            if (NavItemSix != null)
            {
                NavItemSix.SetScreenName(StringTable.ScreenName());
                NavItemSix.SetColour(1f, 1f, 1f, 0.7f);
                NavItemSix.SetScale(0.9f, 0.9f);
                NavItemSix.SetAlign(TextBlock.HorizontalAlign.Center);
                NavItemSix.SetCommand(StringTable.NavItemSixCommand());
            }
            else
            {
                ok = false;
            }
            // 432.78 + 85 + 11.11 = 528.89, NavItemEight's start. NavItemSeven shows
            // NavItemSevenText here.
            NavItemSeven = panel.GetControls().AddTextBox(StringTable.NavItemSevenId(),
                Widget.CommandCode.One,
                StringTable.ButtonStyle(),
                StringTable.NavItemSevenText(),
                432.78f, 447f, 85f, 27f);
            if (NavItemSeven != null)
            {
                NavItemSeven.SetScreenName(StringTable.ScreenName());
                NavItemSeven.SetColour(1f, 1f, 1f, 0.7f);
                NavItemSeven.SetScale(0.9f, 0.9f);
                NavItemSeven.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }
            // 528.89 + 50 + 11.11 = 590, NavItemNine's start.
            NavItemEight = panel.GetControls().AddTextBox(StringTable.NavItemEightId(),
                Widget.CommandCode.One,
                StringTable.ButtonStyle(),
                StringTable.NavItemEightId(),
                528.89f, 447f, 50f, 27f);
            if (NavItemEight != null)
            {
                NavItemEight.SetScreenName(StringTable.ScreenName());
                NavItemEight.SetColour(1f, 1f, 1f, 0.7f);
                NavItemEight.SetScale(0.9f, 0.9f);
                NavItemEight.SetAlign(TextBlock.HorizontalAlign.Center);
                NavItemEight.SetCommand(StringTable.NavItemEightCommand());
            }
            else
            {
                ok = false;
            }
            // 590 + 45 = 635 ends the row exactly where Backdrop and Ribbon end.
            NavItemNine = panel.GetControls().AddTextBox(StringTable.NavItemNineId(),
                Widget.CommandCode.One,
                StringTable.ButtonStyle(),
                StringTable.NavItemNineId(),
                590f, 447f, 45f, 27f);
            if (NavItemNine != null)
            {
                NavItemNine.SetScreenName(StringTable.ScreenName());
                NavItemNine.SetColour(1f, 1f, 1f, 0.7f);
                NavItemNine.SetScale(0.9f, 0.9f);
                NavItemNine.SetAlign(TextBlock.HorizontalAlign.Center);
                NavItemNine.SetCommand(StringTable.NavItemNineCommand());
            }
            else
            {
                ok = false;
            }
            // One missing widget makes the whole build report failure, but only after every widget
            // has been attempted.
            if (!ok)
            {
                Log.Error(StringTable.ErrorControlsMissing());
                return false;
            }
            // Reached only when all 38 AddTextBox calls returned a widget.
            return true;
        }

        /// <summary>
        /// Same steps as BuildDesktopView, with the PhonePortrait layout and
        /// BuildPhonePortraitControls.
        /// </summary>
        public Panel BuildPhonePortraitView(Workspace workspace)
        {
            // Cleared first so that a failed AddPanel leaves LayoutView null.
            LayoutView = null;
            // The same values as every other view builder, written as integer literals that
            // convert to the float fields.
            Panel.PageOptions options = new Panel.PageOptions()
            {
                BIX = Panel.PageKind.Standard,
                BIx = 0,
                BIY = 0,
                BIy = 640,
                BIZ = 480,
                BIz = Panel.PageMode.Normal,
                BiA = false,
                Bia = false,
                BiB = false,
                BiC = StringTable.PlainStyle(),
                BiF = null,
                BiG = null,
                Bic = StringTable.PlainStyle(),
                BiD = StringTable.PanelFrameStyle(),
                Bib = null,
                Bie = null,
                Bif = null,
                Big = null,
                BiH = null,
                Bih = null
            };
            // Set here too, so calling this method directly leaves the workspace in PhonePortrait.
            workspace.SetLayout(DeviceProfile.Layout.PhonePortrait);
            // The same panel name as every other layout.
            LayoutView = workspace.AddPanel(StringTable.LayoutViewName(), ref options);
            if (LayoutView == null)
            {
                Log.Error(StringTable.ErrorNoLayoutView());
                return null;
            }
            LayoutView.SetColour(1f, 1f, 1f, 1f);
            LayoutView.SetScale(1f, 1f);
            LayoutView.SetAlign(TextBlock.HorizontalAlign.Left);
            LayoutView.SetOffset(0f, 0f);
            // A false result is only logged; the panel is still owned and returned.
            if (!BuildPhonePortraitControls(LayoutView))
            {
                Log.Error(StringTable.ErrorBuildControls());
            }

            // Ownership is set after the controls, as in the other view builders.
            LayoutView.SetOwner(this);
            return LayoutView;
        }

        /// <summary>
        /// Creates the phone portrait set of 20 widgets. The widgets split around a first number of
        /// 381: caption, title, side, footer and menu boxes below it, and info, detail and three
        /// stacked buttons from 381 to 625. Failures clear ok and are reported once at the end.
        /// </summary>
        public bool BuildPhonePortraitControls(Panel panel)
        {
            // Only these 20 fields are reset. Desktop-only fields such as StatusLabel or
            // NavItemOne are neither cleared nor created here.
            HeroBanner = null;
            HeaderBar = null;
            Backdrop = null;
            InfoLabel = null;
            FilterLabel = null;
            CloseButton = null;
            CaptionLabel = null;
            TitleLabel = null;
            SideBar = null;
            DetailPanel = null;
            FooterLabel = null;
            FooterIcon = null;
            BadgeLabel = null;
            BadgeFrame = null;
            TimerIcon = null;
            ActionButton = null;
            ActionIcon = null;
            HomeButton = null;
            RibbonIcon = null;
            MenuButton = null;
            // The reset happens before this check, so a null panel leaves these 20 fields null.
            if (panel == null)
            {
                Log.Error(StringTable.ErrorNoPanel());
                return false;
            }
            bool ok = true;
            // 2 + 636 = 638 and 2 + 52 = 54, and Backdrop starts at 55 on the second axis,
            // directly after it.
            HeroBanner = panel.GetControls().AddTextBox(StringTable.HeroBannerId(), Widget.CommandCode.Two,
                StringTable.BannerStyle(), StringTable.Text29(),
                2, 2, 636, 52);
            if (HeroBanner != null)
            {
                HeroBanner.SetScreenName(StringTable.ScreenName());
                HeroBanner.SetColour(1f, 1f, 1f, 0.8f);
                HeroBanner.SetScale(1f, 1f);
                HeroBanner.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }
            // 105 + 430 = 535, so the box is centred at 105 + 215 = 320. HeaderBar is centred at
            // 320 in all four non-desktop layouts.
            HeaderBar = panel.GetControls().AddTextBox(StringTable.HeaderBarId(),
                Widget.CommandCode.One, StringTable.HeaderStyle(),
                StringTable.Text29(), 105, 5, 430, 41.13f);
            if (HeaderBar != null)
            {
                HeaderBar.SetScreenName(StringTable.ScreenName());
                HeaderBar.SetColour(1f, 1f, 1f, 0.8f);
                HeaderBar.SetScale(1f, 1f);
                HeaderBar.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }
            // 55 + 425 = 480, with the same 2 and 636 as HeroBanner.
            Backdrop = panel.GetControls().AddTextBox(StringTable.BackdropId(),
                Widget.CommandCode.Two, StringTable.BannerStyle(),
                StringTable.Text29(), 2, 55, 636, 425);
            if (Backdrop != null)
            {
                Backdrop.SetScreenName(StringTable.ScreenName());
                Backdrop.SetColour(1f, 1f, 1f, 0.8f);
                Backdrop.SetScale(1f, 1f);
                Backdrop.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }
            // 381 + 243 = 624, the same first and third numbers as DetailPanel below it.
            InfoLabel = panel.GetControls().AddTextBox(StringTable.InfoLabelId(),
                Widget.CommandCode.Two,
                StringTable.HeaderStyle(),
                StringTable.InfoLabelShortText(),
                381, 60, 243, 50);
            if (InfoLabel != null)
            {
                InfoLabel.SetScreenName(StringTable.ScreenName());
                InfoLabel.SetColour(1f, 1f, 1f, 0.7f);
                InfoLabel.SetScale(0.9f, 0.9f);
                InfoLabel.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }
            // 110 is 20 past HomeButton's end, 15 + 75 = 90.
            FilterLabel = panel.GetControls().AddTextBox(StringTable.FilterLabelId(),
                Widget.CommandCode.One,
                StringTable.ButtonStyle(),
                StringTable.FilterLabelText(),
                110, 10, 45, 30);
            if (FilterLabel != null)
            {
                FilterLabel.SetScreenName(StringTable.ScreenName());
                FilterLabel.SetColour(1f, 1f, 1f, 0.7f);
                // FilterLabel is the only widget given unequal scale factors, 0.75 and 0.9, and it
                // gets them in every non-desktop layout.
                FilterLabel.SetScale(0.75f, 0.9f);
                FilterLabel.SetAlign(TextBlock.HorizontalAlign.Center);
                // Only the desktop and phone builders set a background on FilterLabel.
                FilterLabel.SetBackgroundColour(1f, 1f, 1f, 0.3047925f);
            }
            else
            {
                ok = false;
            }
            // 315 + 45 = 360, the same end as TitleLabel's 10 + 350.
            CloseButton = panel.GetControls().AddTextBox(StringTable.CloseButtonId(),
                Widget.CommandCode.One,
                StringTable.ButtonStyle(),
                StringTable.Text3(),
                315f, 64f, 45f, 37f);
            if (CloseButton != null)
            {
                CloseButton.SetScreenName(StringTable.ScreenName());
                CloseButton.SetColour(1f, 1f, 1f, 0.7f);
                CloseButton.SetScale(0.9f, 0.9f);
                CloseButton.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }
            // 10 + 293 = 303, leaving 12 before CloseButton at 315.
            CaptionLabel = panel.GetControls().AddTextBox(StringTable.CaptionLabelId(),
                Widget.CommandCode.Nine,
                StringTable.ButtonStyle(),
                StringTable.CaptionLabelId(),
                10, 60, 293, 45);
            if (CaptionLabel != null)
            {
                CaptionLabel.SetScreenName(StringTable.ScreenName());
                CaptionLabel.SetColour(1f, 1f, 1f, 0.8f);
                CaptionLabel.SetScale(1f, 1f);
                CaptionLabel.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }
            // 110 + 360 = 470, and its alignment is left rather than desktop's centred.
            TitleLabel = panel.GetControls().AddTextBox(StringTable.TitleLabelId(),
                Widget.CommandCode.Ten,
                StringTable.ButtonStyle(),
                StringTable.Text29(),
                10f, 110, 350, 360);
            if (TitleLabel != null)
            {
                TitleLabel.SetScreenName(StringTable.ScreenName());
                TitleLabel.SetColour(1f, 1f, 1f, 0.8f);
                TitleLabel.SetScale(1f, 1f);
                TitleLabel.SetAlign(TextBlock.HorizontalAlign.Left);
            }
            else
            {
                ok = false;
            }
            // 175 + 115 = 290 and 210 + 105 = 315, inside TitleLabel's 10 to 360 and 110 to 470.
            SideBar = panel.GetControls().AddTextBox(StringTable.SideBarId(),
                Widget.CommandCode.Ten,
                StringTable.ButtonStyle(),
                StringTable.Text29(),
                175, 210, 115, 105);
            if (SideBar != null)
            {
                SideBar.SetScreenName(StringTable.ScreenName());
                SideBar.SetColour(1f, 1f, 1f, 0.8f);
                SideBar.SetScale(1f, 1f);
                SideBar.SetAlign(TextBlock.HorizontalAlign.Left);
            }
            else
            {
                ok = false;
            }
            // 381 + 243 = 624 and 110 + 363 = 473, using DetailAltStyle as phone landscape does.
            DetailPanel = panel.GetControls().AddTextBox(StringTable.DetailPanelId(),
                Widget.CommandCode.Two,
                StringTable.DetailAltStyle(),
                StringTable.Text29(),
                381, 110, 243, 363);
            if (DetailPanel != null)
            {
                DetailPanel.SetScreenName(StringTable.ScreenName());
                DetailPanel.SetColour(1f, 1f, 1f, 0.8f);
                DetailPanel.SetScale(1f, 1f);
                DetailPanel.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }
            // 15 + 340 = 355 and 375 + 40 = 415, enclosing FooterIcon and BadgeLabel.
            FooterLabel = panel.GetControls().AddTextBox(StringTable.FooterLabelId(),
                Widget.CommandCode.Two,
                StringTable.FooterStyle(),
                StringTable.Text29(),
                15, 375, 340, 40);
            if (FooterLabel != null)
            {
                FooterLabel.SetScreenName(StringTable.ScreenName());
                FooterLabel.SetColour(1f, 1f, 1f, 0.8f);
                FooterLabel.SetScale(1f, 1f);
                FooterLabel.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }
            // 15 + 283 = 298, with BadgeLabel 11 after it at 309.
            FooterIcon = panel.GetControls().AddTextBox(StringTable.FooterIconId(),
                Widget.CommandCode.Two,
                StringTable.PlainStyle(),
                StringTable.FooterIconText(),
                15, 380, 283, 30);
            if (FooterIcon != null)
            {
                FooterIcon.SetScreenName(StringTable.ScreenName());
                FooterIcon.SetColour(1f, 1f, 1f, 0.8f);
                // Phone portrait is the only layout that scales FooterIcon by 1.
                FooterIcon.SetScale(1f, 1f);
                FooterIcon.SetAlign(TextBlock.HorizontalAlign.Left);
            }
            else
            {
                ok = false;
            }
            // 309 + 40 = 349, inside FooterLabel's end of 355.
            BadgeLabel = panel.GetControls().AddTextBox(StringTable.BadgeLabelId(),
               Widget.CommandCode.One,
               StringTable.ButtonStyle(),
               StringTable.Text20(), 309, 380, 40, 30);
            if (BadgeLabel != null)
            {
                BadgeLabel.SetScreenName(StringTable.ScreenName());
                BadgeLabel.SetColour(1f, 1f, 1f, 0.7f);
                BadgeLabel.SetScale(0.9f, 0.9f);
                BadgeLabel.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }
            // 350 + 25 = 375, where FooterLabel's second number starts.
            BadgeFrame = panel.GetControls().AddTextBox(StringTable.BadgeFrameId(),
                Widget.CommandCode.Two,
                StringTable.FooterStyle(),
                StringTable.BadgeFrameText(),
                15, 350, 30, 25);
            if (BadgeFrame != null)
            {
                BadgeFrame.SetScreenName(StringTable.ScreenName());
                BadgeFrame.SetColour(1f, 1f, 1f, 0.8f);
                BadgeFrame.SetScale(1f, 1f);
                BadgeFrame.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }
            // TimerIcon, ActionButton and ActionIcon share 395 and 215 and stack at 364, 404 and
            // 443. 364 + 35 + 5 = 404 and 404 + 35 + 4 = 443.
            TimerIcon = panel.GetControls().AddTextBox(StringTable.TimerIconId(),
                Widget.CommandCode.One,
                StringTable.ButtonStyle(),
                StringTable.TimerIconText(),
                395f, 364f, 215f, 35f);
            if (TimerIcon != null)
            {
                TimerIcon.SetScreenName(StringTable.ScreenName());
                TimerIcon.SetColour(1f, 1f, 1f, 0.7f);
                TimerIcon.SetScale(0.9f, 0.9f);
                TimerIcon.SetAlign(TextBlock.HorizontalAlign.Center);
                TimerIcon.SetCommand(StringTable.TimerIconCommand());
            }
            else
            {
                ok = false;
            }
            // The middle of the three stacked buttons, bound to ActionButtonCommand.
            ActionButton = panel.GetControls().AddTextBox(StringTable.ActionButtonId(),
                Widget.CommandCode.One,
                StringTable.ButtonStyle(),
                StringTable.ActionButtonText(),
                395f, 404f, 215f, 35f);
            if (ActionButton != null)
            {
                ActionButton.SetScreenName(StringTable.ScreenName());
                ActionButton.SetColour(1f, 1f, 1f, 0.7f);
                ActionButton.SetScale(0.9f, 0.9f);
                ActionButton.SetAlign(TextBlock.HorizontalAlign.Center);
                ActionButton.SetCommand(StringTable.ActionButtonCommand());
            }
            else
            {
                ok = false;
            }
            // Last of the stack: 443 + 20 = 463, with a last number of 20 instead of 35.
            ActionIcon = panel.GetControls().AddTextBox(StringTable.ActionIconId(),
                Widget.CommandCode.One,
                StringTable.ButtonStyle(),
                StringTable.ActionIconText(),
                395, 443, 215, 20);
            if (ActionIcon != null)
            {
                ActionIcon.SetScreenName(StringTable.ScreenName());
                ActionIcon.SetColour(1f, 1f, 1f, 0.7f);
                ActionIcon.SetScale(0.9f, 0.9f);
                ActionIcon.SetAlign(TextBlock.HorizontalAlign.Center);
                ActionIcon.SetCommand(StringTable.ActionIconCommand());
            }
            else
            {
                ok = false;
            }
            // 15 + 75 = 90, and RibbonIcon's 550 + 75 = 625. Since 15 + 625 = 640, the pair is
            // symmetric about 320.
            HomeButton = panel.GetControls().AddTextBox(StringTable.HomeButtonId(),
                Widget.CommandCode.One,
                StringTable.ButtonStyle(),
                StringTable.Text29(),
                15, 10, 75, 35);
            if (HomeButton != null)
            {
                // The icon is set before the other settings, and the text stays Text29.
                HomeButton.SetIcon(Styles.Icons.Home);
                HomeButton.SetScreenName(StringTable.ScreenName());
                HomeButton.SetColour(1f, 1f, 1f, 0.7f);
                HomeButton.SetScale(0.9f, 0.9f);
                HomeButton.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }
            // In phone layouts RibbonIcon shows the Back icon and gets no SetCommand, unlike its
            // desktop and tablet forms.
            RibbonIcon = panel.GetControls().AddTextBox(StringTable.RibbonIconId(),
                Widget.CommandCode.One,
                StringTable.ButtonStyle(),
                StringTable.Text29(),
                550, 10, 75, 35);
            if (RibbonIcon != null)
            {
                // The same Back icon is used in phone landscape.
                RibbonIcon.SetIcon(Styles.Icons.Back);
                RibbonIcon.SetScreenName(StringTable.ScreenName());
                RibbonIcon.SetColour(1f, 1f, 1f, 0.7f);
                RibbonIcon.SetScale(0.9f, 0.9f);
                RibbonIcon.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }
            // 20 + 330 = 350 and 425 + 40 = 465, under the left-hand group.
            MenuButton = panel.GetControls().AddTextBox(StringTable.MenuButtonId(),
                Widget.CommandCode.One,
                StringTable.ButtonStyle(),
                StringTable.MenuButtonText(),
                20, 425, 330, 40);
            if (MenuButton != null)
            {
                MenuButton.SetScreenName(StringTable.ScreenName());
                MenuButton.SetColour(1f, 1f, 1f, 0.7f);
                MenuButton.SetScale(0.9f, 0.9f);
                MenuButton.SetAlign(TextBlock.HorizontalAlign.Center);
                MenuButton.SetCommand(StringTable.MenuButtonCommand());
            }
            else
            {
                ok = false;
            }
            // One missing widget fails the whole build, after all 20 have been attempted.
            if (!ok)
            {
                Log.Error(StringTable.ErrorControlsMissing());
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same steps as BuildDesktopView, with the PhoneLandscape layout and
        /// BuildPhoneLandscapeControls.
        /// </summary>
        public Panel BuildPhoneLandscapeView(Workspace workspace)
        {
            // Cleared first so that a failed AddPanel leaves LayoutView null.
            LayoutView = null;
            // The same option values as the other view builders.
            Panel.PageOptions options = new Panel.PageOptions()
            {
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
                BiD = StringTable.PanelFrameStyle(),
                Bib = null,
                Bie = null,
                Bif = null,
                Big = null,
                BiH = null,
                Bih = null
            };
            // Set here too, so calling this method directly leaves the workspace in
            // PhoneLandscape.
            workspace.SetLayout(DeviceProfile.Layout.PhoneLandscape);
            LayoutView = workspace.AddPanel(StringTable.LayoutViewName(), ref options);
            if (LayoutView == null)
            {
                Log.Error(StringTable.ErrorNoLayoutView());
                return null;
            }
            LayoutView.SetColour(1f, 1f, 1f, 1f);
            LayoutView.SetScale(1f, 1f);
            LayoutView.SetAlign(TextBlock.HorizontalAlign.Left);
            LayoutView.SetOffset(0f, 0f);
            // A false result is only logged, and the panel is still returned.
            if (!BuildPhoneLandscapeControls(LayoutView))
            {
                Log.Error(StringTable.ErrorBuildControls());
            }

            LayoutView.SetOwner(this);
            return LayoutView;
        }

        /// <summary>
        /// Creates the same 20 widgets as phone portrait, with different numbers, bold on the three
        /// action buttons and SetToggle on ActionIcon. Failures clear ok and are reported at the
        /// end.
        /// </summary>
        public bool BuildPhoneLandscapeControls(Panel panel)
        {
            // Only these 20 fields are reset, as in the portrait builder.
            HeroBanner = null;
            HeaderBar = null;
            Backdrop = null;
            InfoLabel = null;
            FilterLabel = null;
            CloseButton = null;
            CaptionLabel = null;
            TitleLabel = null;
            SideBar = null;
            FooterLabel = null;
            FooterIcon = null;
            BadgeLabel = null;
            BadgeFrame = null;
            DetailPanel = null;
            TimerIcon = null;
            ActionButton = null;
            ActionIcon = null;
            HomeButton = null;
            RibbonIcon = null;
            MenuButton = null;
            if (panel == null)
            {
                Log.Error(StringTable.ErrorNoPanel());
                return false;
            }
            bool ok = true;
            // 5 + 75 = 80, leaving 5 before Backdrop starts at 85.
            HeroBanner = panel.GetControls().AddTextBox(StringTable.HeroBannerId(), Widget.CommandCode.Two,
                StringTable.BannerStyle(), StringTable.Text29(),
                5, 5, 630, 75);
            if (HeroBanner != null)
            {
                HeroBanner.SetScreenName(StringTable.ScreenName());
                HeroBanner.SetColour(1f, 1f, 1f, 0.8f);
                HeroBanner.SetScale(1f, 1f);
                HeroBanner.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }
            // 160 + 320 = 480, so the centre is 160 + 160 = 320, as in the other non-desktop
            // layouts.
            HeaderBar = panel.GetControls().AddTextBox(StringTable.HeaderBarId(),
                Widget.CommandCode.One,
                StringTable.HeaderStyle(), StringTable.Text29(),
                160f, 10f, 320f, 67.07f);
            if (HeaderBar != null)
            {
                HeaderBar.SetScreenName(StringTable.ScreenName());
                HeaderBar.SetColour(1f, 1f, 1f, 0.8f);
                HeaderBar.SetScale(1f, 1f);
                HeaderBar.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }
            // 85 + 390 = 475 and 5 + 630 = 635.
            Backdrop = panel.GetControls().AddTextBox(StringTable.BackdropId(),
                Widget.CommandCode.Two,
                StringTable.BannerStyle(),
                StringTable.Text29(),
                5, 85, 630, 390);
            if (Backdrop != null)
            {
                Backdrop.SetScreenName(StringTable.ScreenName());
                Backdrop.SetColour(1f, 1f, 1f, 0.8f);
                Backdrop.SetScale(1f, 1f);
                Backdrop.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }
            // 331 + 293 = 624, matching DetailPanel, whose second number 145 is 2 past this one's
            // 95 + 48 = 143.
            InfoLabel = panel.GetControls().AddTextBox(StringTable.InfoLabelId(),
                Widget.CommandCode.Two,
                StringTable.HeaderStyle(),
                StringTable.InfoLabelShortText(),
                331, 95, 293, 48);
            if (InfoLabel != null)
            {
                InfoLabel.SetScreenName(StringTable.ScreenName());
                InfoLabel.SetColour(1f, 1f, 1f, 0.8f);
                InfoLabel.SetScale(1f, 1f);
                InfoLabel.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }
            // 110 + 41 = 151. This layout's background value for FilterLabel differs slightly from
            // the other layouts'.
            FilterLabel = panel.GetControls().AddTextBox(StringTable.FilterLabelId(),
                Widget.CommandCode.One,
                StringTable.ButtonStyle(),
                StringTable.FilterLabelText(),
                110, 20, 41, 40);
            if (FilterLabel != null)
            {
                FilterLabel.SetScreenName(StringTable.ScreenName());
                FilterLabel.SetColour(1f, 1f, 1f, 0.7f);
                FilterLabel.SetScale(0.75f, 0.9f);
                FilterLabel.SetAlign(TextBlock.HorizontalAlign.Center);
                FilterLabel.SetBackgroundColour(1f, 1f, 1f, 0.301875f);
            }
            else
            {
                ok = false;
            }
            // 270 + 40 = 310, the same end as TitleLabel's 15 + 295.
            CloseButton = panel.GetControls().AddTextBox(StringTable.CloseButtonId(),
                Widget.CommandCode.One,
                StringTable.ButtonStyle(),
                StringTable.Text3(),
                270f, 98f, 40f, 45.4f);
            if (CloseButton != null)
            {
                CloseButton.SetScreenName(StringTable.ScreenName());
                CloseButton.SetColour(1f, 1f, 1f, 0.7f);
                CloseButton.SetScale(0.9f, 0.9f);
                CloseButton.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }
            // 15 + 245 = 260, leaving 10 before CloseButton at 270.
            CaptionLabel = panel.GetControls().AddTextBox(StringTable.CaptionLabelId(),
                Widget.CommandCode.Nine,
                StringTable.ButtonStyle(),
                StringTable.CaptionLabelId(),
                15f, 95f, 245f, 50.4f);
            if (CaptionLabel != null)
            {
                CaptionLabel.SetScreenName(StringTable.ScreenName());
                CaptionLabel.SetColour(1f, 1f, 1f, 0.8f);
                CaptionLabel.SetScale(1f, 1f);
                CaptionLabel.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }
            // 15 + 295 = 310 and 150 + 315 = 465.
            TitleLabel = panel.GetControls().AddTextBox(StringTable.TitleLabelId(),
                Widget.CommandCode.Ten, StringTable.ButtonStyle(),
                StringTable.Text29(), 15f, 150f, 295f, 315f);
            if (TitleLabel != null)
            {
                TitleLabel.SetScreenName(StringTable.ScreenName());
                TitleLabel.SetColour(1f, 1f, 1f, 0.8f);
                TitleLabel.SetScale(1f, 1f);
                TitleLabel.SetAlign(TextBlock.HorizontalAlign.Left);
            }
            else
            {
                ok = false;
            }
            // 135 + 135 = 270 and 165 + 160 = 325, inside TitleLabel's ranges.
            SideBar = panel.GetControls().AddTextBox(StringTable.SideBarId(),
                Widget.CommandCode.Ten,
                StringTable.ButtonStyle(),
                StringTable.Text29(),
                135f, 165f, 135f, 160f);
            if (SideBar != null)
            {
                SideBar.SetScreenName(StringTable.ScreenName());
                SideBar.SetColour(1f, 1f, 1f, 0.8f);
                SideBar.SetScale(1f, 1f);
                SideBar.SetAlign(TextBlock.HorizontalAlign.Left);
            }
            else
            {
                ok = false;
            }
            // 11 + 295 = 306 and 370 + 55 = 425, enclosing FooterIcon (16 to 231) and BadgeLabel
            // (256 to 296).
            FooterLabel = panel.GetControls().AddTextBox(StringTable.FooterLabelId(),
                Widget.CommandCode.Two,
                StringTable.FooterStyle(),
                StringTable.Text29(),
                11f, 370f, 295f, 55f);
            if (FooterLabel != null)
            {
                FooterLabel.SetScreenName(StringTable.ScreenName());
                FooterLabel.SetColour(1f, 1f, 1f, 0.8f);
                FooterLabel.SetScale(1f, 1f);
                FooterLabel.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }
            FooterIcon = panel.GetControls().AddTextBox(StringTable.FooterIconId(),
                Widget.CommandCode.Two,
                StringTable.PlainStyle(),
                StringTable.FooterIconText(),
                16f, 380f, 215f, 30f);
            if (FooterIcon != null)
            {
                FooterIcon.SetScreenName(StringTable.ScreenName());
                FooterIcon.SetColour(1f, 1f, 1f, 0.7f);
                FooterIcon.SetScale(0.9f, 0.9f);
                FooterIcon.SetAlign(TextBlock.HorizontalAlign.Left);
            }
            else
            {
                ok = false;
            }
            BadgeLabel = panel.GetControls().AddTextBox(StringTable.BadgeLabelId(),
                Widget.CommandCode.One,
                StringTable.ButtonStyle(),
                StringTable.Text20(),
                256f, 380f, 40f, 35f);
            if (BadgeLabel != null)
            {
                BadgeLabel.SetScreenName(StringTable.ScreenName());
                BadgeLabel.SetColour(1f, 1f, 1f, 0.7f);
                BadgeLabel.SetScale(0.9f, 0.9f);
                BadgeLabel.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }
            // 327 + 25 = 352.
            BadgeFrame = panel.GetControls().AddTextBox(StringTable.BadgeFrameId(),
                Widget.CommandCode.Two,
                StringTable.FooterStyle(),
                StringTable.BadgeFrameText(),
                10f, 327f, 20f, 25f);
            if (BadgeFrame != null)
            {
                BadgeFrame.SetScreenName(StringTable.ScreenName());
                BadgeFrame.SetColour(1f, 1f, 1f, 0.8f);
                BadgeFrame.SetScale(1f, 1f);
                BadgeFrame.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }
            // 331 + 293 = 624 and 145 + 324 = 469.
            DetailPanel = panel.GetControls().AddTextBox(StringTable.DetailPanelId(),
                Widget.CommandCode.Two,
                StringTable.DetailAltStyle(),
                StringTable.Text29(),
                331f, 145f, 293f, 324f);
            if (DetailPanel != null)
            {
                DetailPanel.SetScreenName(StringTable.ScreenName());
                DetailPanel.SetColour(1f, 1f, 1f, 0.8f);
                DetailPanel.SetScale(1f, 1f);
                DetailPanel.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }
            // TimerIcon, ActionButton and ActionIcon share 405 and 50 and form a row: 339 + 90 =
            // 429, then 10.5 to 439.5, and 439.5 + 107 = 546.5, then 10.5 to 557. 557 + 60 = 617
            // ends it.
            TimerIcon = panel.GetControls().AddTextBox(StringTable.TimerIconId(),
                Widget.CommandCode.One,
                StringTable.ButtonStyle(),
                StringTable.TimerIconText(),
                339f, 405f, 90f, 50f);
            if (TimerIcon != null)
            {
                // Only this layout makes all three action buttons bold.
                TimerIcon.SetBold(true);
                TimerIcon.SetScreenName(StringTable.ScreenName());
                TimerIcon.SetColour(1f, 1f, 1f, 0.8f);
                TimerIcon.SetScale(1f, 1f);
                TimerIcon.SetAlign(TextBlock.HorizontalAlign.Center);
                TimerIcon.SetCommand(StringTable.TimerIconCommand());
            }
            else
            {
                ok = false;
            }
            // Starts 10.5 after TimerIcon's end of 429.
            ActionButton = panel.GetControls().AddTextBox(StringTable.ActionButtonId(),
                Widget.CommandCode.One,
                StringTable.ButtonStyle(),
                StringTable.ActionButtonText(),
                439.5f, 405f, 107f, 50f);
            if (ActionButton != null)
            {
                ActionButton.SetBold(true);
                ActionButton.SetScreenName(StringTable.ScreenName());
                ActionButton.SetColour(1f, 1f, 1f, 0.8f);
                ActionButton.SetScale(1f, 1f);
                ActionButton.SetAlign(TextBlock.HorizontalAlign.Center);
                ActionButton.SetCommand(StringTable.ActionButtonCommand());
            }
            else
            {
                ok = false;
            }
            // Starts 10.5 after ActionButton's end of 546.5.
            ActionIcon = panel.GetControls().AddTextBox(StringTable.ActionIconId(),
                Widget.CommandCode.One,
                StringTable.ButtonStyle(),
                StringTable.ActionIconText(),
                557f, 405f, 60f, 50f);
            if (ActionIcon != null)
            {
                // This is the only SetToggle call in the class.
                ActionIcon.SetToggle(true);
                ActionIcon.SetBold(true);
                ActionIcon.SetScreenName(StringTable.ScreenName());
                ActionIcon.SetColour(1f, 1f, 1f, 0.8f);
                ActionIcon.SetScale(1f, 1f);
                ActionIcon.SetAlign(TextBlock.HorizontalAlign.Center);
                ActionIcon.SetCommand(StringTable.ActionIconCommand());
            }
            else
            {
                ok = false;
            }
            // 20 + 50 = 70, and RibbonIcon's 570 + 50 = 620. Since 20 + 620 = 640, the pair is
            // symmetric about 320, both at 17.24.
            HomeButton = panel.GetControls().AddTextBox(StringTable.HomeButtonId(),
                Widget.CommandCode.One,
                StringTable.ButtonStyle(),
                StringTable.Text29(),
                20f, 17.24f, 50f, 50f);
            if (HomeButton != null)
            {
                HomeButton.SetIcon(Styles.Icons.Home);
                HomeButton.SetScreenName(StringTable.ScreenName());
                HomeButton.SetColour(1f, 1f, 1f, 0.7f);
                HomeButton.SetScale(0.9f, 0.9f);
                HomeButton.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }
            // The phone form of RibbonIcon: Back icon, Text29 and no command.
            RibbonIcon = panel.GetControls().AddTextBox(StringTable.RibbonIconId(), Widget.CommandCode.One,
                StringTable.ButtonStyle(),
                StringTable.Text29(),
                570f, 17.24f, 50f, 50f);
            if (RibbonIcon != null)
            {
                // The icon is set before the visual settings, as for HomeButton.
                RibbonIcon.SetIcon(Styles.Icons.Back);
                RibbonIcon.SetScreenName(StringTable.ScreenName());
                RibbonIcon.SetColour(1f, 1f, 1f, 0.7f);
                RibbonIcon.SetScale(0.9f, 0.9f);
                RibbonIcon.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }
            // 20 + 285 = 305, and 420 + 45 = 465.
            MenuButton = panel.GetControls().AddTextBox(StringTable.MenuButtonId(),
                Widget.CommandCode.One,
                StringTable.ButtonStyle(),
                StringTable.MenuButtonText(),
                20f, 420f, 285f, 45f);
            if (MenuButton != null)
            {
                MenuButton.SetScreenName(StringTable.ScreenName());
                MenuButton.SetColour(1f, 1f, 1f, 0.8f);
                MenuButton.SetScale(1f, 1f);
                MenuButton.SetAlign(TextBlock.HorizontalAlign.Center);
                MenuButton.SetCommand(StringTable.MenuButtonCommand());
            }
            else
            {
                ok = false;
            }
            // One missing widget fails the whole build, after all 20 have been attempted.
            if (!ok)
            {
                Log.Error(StringTable.ErrorControlsMissing());
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same steps as BuildDesktopView, with the TabletPortrait layout and
        /// BuildTabletPortraitControls.
        /// </summary>
        public Panel BuildTabletPortraitView(Workspace workspace)
        {
            LayoutView = null;
            Panel.PageOptions options = new Panel.PageOptions()
            {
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
                BiD = StringTable.PanelFrameStyle(),
                Bib = null,
                Bie = null,
                Bif = null,
                Big = null,
                BiH = null,
                Bih = null
            };
            // Set here too, so calling this method directly leaves the workspace in
            // TabletPortrait.
            workspace.SetLayout(DeviceProfile.Layout.TabletPortrait);
            LayoutView = workspace.AddPanel(StringTable.LayoutViewName(), ref options);
            if (LayoutView == null)
            {
                Log.Error(StringTable.ErrorNoLayoutView());
                return null;
            }
            LayoutView.SetColour(1f, 1f, 1f, 1f);
            LayoutView.SetScale(1f, 1f);
            LayoutView.SetAlign(TextBlock.HorizontalAlign.Left);
            LayoutView.SetOffset(0f, 0f);
            // A false result is only logged, and the panel is still returned.
            if (!BuildTabletPortraitControls(LayoutView))
            {
                Log.Error(StringTable.ErrorBuildControls());
            }

            LayoutView.SetOwner(this);
            return LayoutView;
        }

        /// <summary>
        /// Creates the tablet portrait set of 27 widgets: the common boxes plus InlineBanner,
        /// SearchIcon, MenuButton, RibbonIcon and NavItemOne to NavItemEight. Failures clear ok and
        /// are reported at the end.
        /// </summary>
        public bool BuildTabletPortraitControls(Panel panel)
        {
            // Only these 27 fields are reset. Backdrop, HeroBanner, HomeButton and the
            // desktop-only fields are not listed.
            HeaderBar = null;
            InfoLabel = null;
            FilterLabel = null;
            CloseButton = null;
            CaptionLabel = null;
            InlineBanner = null;
            TitleLabel = null;
            SideBar = null;
            FooterLabel = null;
            FooterIcon = null;
            BadgeLabel = null;
            BadgeFrame = null;
            DetailPanel = null;
            TimerIcon = null;
            ActionButton = null;
            ActionIcon = null;
            MenuButton = null;
            NavItemThree = null;
            RibbonIcon = null;
            SearchIcon = null;
            NavItemSix = null;
            NavItemOne = null;
            NavItemTwo = null;
            NavItemFour = null;
            NavItemFive = null;
            NavItemSeven = null;
            NavItemEight = null;
            if (panel == null)
            {
                Log.Error(StringTable.ErrorNoPanel());
                return false;
            }
            bool ok = true;
            // 144.98 + 350.05 = 495.03, and the centre 144.98 + 175.025 = 320.005 is the same 320
            // used in the other non-desktop layouts.
            HeaderBar = panel.GetControls().AddTextBox(StringTable.HeaderBarId(),
                Widget.CommandCode.One,
                StringTable.HeaderStyle(),
                StringTable.Text29(),
                144.98f, 6.24f, 350.05f, 43.13f);
            if (HeaderBar != null)
            {
                HeaderBar.SetScreenName(StringTable.ScreenName());
                HeaderBar.SetColour(1f, 1f, 1f, 0.8f);
                HeaderBar.SetScale(1f, 1f);
                HeaderBar.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }
            // 330 + 305 = 635, matching DetailPanel, which starts at 95, 3 past this one's 57 + 35
            // = 92.
            InfoLabel = panel.GetControls().AddTextBox(StringTable.InfoLabelId(),
                Widget.CommandCode.Two,
                StringTable.HeaderStyle(),
                StringTable.InfoLabelShortText(),
                330f, 57f, 305f, 35f);
            if (InfoLabel != null)
            {
                InfoLabel.SetScreenName(StringTable.ScreenName());
                InfoLabel.SetColour(1f, 1f, 1f, 0.8f);
                InfoLabel.SetScale(1f, 1f);
                InfoLabel.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }
            // No background colour is set on FilterLabel here, unlike desktop and phones.
            FilterLabel = panel.GetControls().AddTextBox(StringTable.FilterLabelId(),
                Widget.CommandCode.One,
                StringTable.ButtonStyle(),
                StringTable.FilterLabelText(),
                140f, 15.24f, 43f, 25f);
            if (FilterLabel != null)
            {
                FilterLabel.SetScreenName(StringTable.ScreenName());
                FilterLabel.SetColour(1f, 1f, 1f, 0.7f);
                FilterLabel.SetScale(0.75f, 0.9f);
                FilterLabel.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }
            // 272.09 + 45 = 317.09, the same end as InlineBanner's 4 + 313.09.
            CloseButton = panel.GetControls().AddTextBox(StringTable.CloseButtonId(),
                Widget.CommandCode.One,
                StringTable.ButtonStyle(),
                StringTable.Text3(),
                272.09f, 58.6f, 45f, 27.27f);
            if (CloseButton != null)
            {
                CloseButton.SetScreenName(StringTable.ScreenName());
                CloseButton.SetColour(1f, 1f, 1f, 0.7f);
                CloseButton.SetScale(0.9f, 0.9f);
                CloseButton.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }
            // 4 + 255 = 259, leaving 13.09 before CloseButton.
            CaptionLabel = panel.GetControls().AddTextBox(StringTable.CaptionLabelId(),
                Widget.CommandCode.Nine,
                StringTable.ButtonStyle(),
                StringTable.CaptionLabelId(),
                4f, 56.6f, 255f, 30.27f);
            if (CaptionLabel != null)
            {
                CaptionLabel.SetScreenName(StringTable.ScreenName());
                CaptionLabel.SetColour(1f, 1f, 1f, 0.8f);
                CaptionLabel.SetScale(1f, 1f);
                CaptionLabel.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }
            // TitleLabel's first number is 8 larger and its third 16 smaller, so 12 + 297.09 =
            // 309.09 leaves 8 before InlineBanner's end of 317.09 as well.
            InlineBanner = panel.GetControls().AddTextBox(StringTable.InlineBannerId(),
                Widget.CommandCode.One,
                StringTable.HeaderStyle(),
                StringTable.Text29(),
                4f, 95.15f, 313.09f, 382.67f);
            if (InlineBanner != null)
            {
                InlineBanner.SetScreenName(StringTable.ScreenName());
                InlineBanner.SetColour(1f, 1f, 1f, 0.8f);
                InlineBanner.SetScale(1f, 1f);
                InlineBanner.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }
            // Left-aligned, and created after InlineBanner, whose numbers enclose its own.
            TitleLabel = panel.GetControls().AddTextBox(StringTable.TitleLabelId(),
                Widget.CommandCode.Ten,
                StringTable.ButtonStyle(),
                StringTable.Text29(),
                12f, 98.73f, 297.09f, 374.14f);
            if (TitleLabel != null)
            {
                TitleLabel.SetScreenName(StringTable.ScreenName());
                TitleLabel.SetColour(1f, 1f, 1f, 0.8f);
                TitleLabel.SetScale(1f, 1f);
                TitleLabel.SetAlign(TextBlock.HorizontalAlign.Left);
            }
            else
            {
                ok = false;
            }
            // 246.19 + 145 = 391.19, which reaches past TitleLabel's end of 309.09.
            SideBar = panel.GetControls().AddTextBox(StringTable.SideBarId(),
                Widget.CommandCode.Ten,
                StringTable.ButtonStyle(),
                StringTable.Text29(),
                246.19f, 240.48f, 145f, 140f);
            if (SideBar != null)
            {
                SideBar.SetScreenName(StringTable.ScreenName());
                SideBar.SetColour(1f, 1f, 1f, 0.8f);
                SideBar.SetScale(1f, 1f);
                SideBar.SetAlign(TextBlock.HorizontalAlign.Left);
            }
            else
            {
                ok = false;
            }
            // 15 + 291.09 = 306.09, the same first and third numbers as MenuButton.
            FooterLabel = panel.GetControls().AddTextBox(StringTable.FooterLabelId(),
                Widget.CommandCode.Two,
                StringTable.FooterStyle(),
                StringTable.Text29(),
                15f, 405f, 291.09f, 35f);
            if (FooterLabel != null)
            {
                FooterLabel.SetScreenName(StringTable.ScreenName());
                FooterLabel.SetColour(1f, 1f, 1f, 0.8f);
                FooterLabel.SetScale(1f, 1f);
                FooterLabel.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }
            FooterIcon = panel.GetControls().AddTextBox(StringTable.FooterIconId(),
                Widget.CommandCode.Two,
                StringTable.PlainStyle(),
                StringTable.FooterIconText(),
                21f, 410f, 230f, 25f);
            if (FooterIcon != null)
            {
                FooterIcon.SetScreenName(StringTable.ScreenName());
                FooterIcon.SetColour(1f, 1f, 1f, 0.7f);
                FooterIcon.SetScale(0.9f, 0.9f);
                FooterIcon.SetAlign(TextBlock.HorizontalAlign.Left);
            }
            else
            {
                ok = false;
            }
            BadgeLabel = panel.GetControls().AddTextBox(StringTable.BadgeLabelId(),
                Widget.CommandCode.One,
                StringTable.ButtonStyle(),
                StringTable.Text20(),
                256f, 410f, 40f, 25f);
            if (BadgeLabel != null)
            {
                BadgeLabel.SetScreenName(StringTable.ScreenName());
                BadgeLabel.SetColour(1f, 1f, 1f, 0.7f);
                BadgeLabel.SetScale(0.9f, 0.9f);
                BadgeLabel.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }
            // 385 + 20 = 405, where FooterLabel's second number starts.
            BadgeFrame = panel.GetControls().AddTextBox(StringTable.BadgeFrameId(),
                Widget.CommandCode.Two,
                StringTable.FooterStyle(),
                StringTable.BadgeFrameText(),
                11f, 385f, 25f, 20f);
            if (BadgeFrame != null)
            {
                BadgeFrame.SetScreenName(StringTable.ScreenName());
                BadgeFrame.SetColour(1f, 1f, 1f, 0.8f);
                BadgeFrame.SetScale(1f, 1f);
                BadgeFrame.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }
            // Uses HeaderStyle, as in tablet landscape. 95 + 300 = 395.
            DetailPanel = panel.GetControls().AddTextBox(StringTable.DetailPanelId(),
                Widget.CommandCode.Two,
                StringTable.HeaderStyle(),
                StringTable.Text29(),
                330f, 95f, 305f, 300f);
            if (DetailPanel != null)
            {
                DetailPanel.SetScreenName(StringTable.ScreenName());
                DetailPanel.SetColour(1f, 1f, 1f, 0.8f);
                DetailPanel.SetScale(1f, 1f);
                DetailPanel.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }
            // TimerIcon and ActionButton share 385 and 195 (ending at 580). ActionIcon's 410 + 145
            // = 555 gives the same centre, 482.5.
            TimerIcon = panel.GetControls().AddTextBox(StringTable.TimerIconId(),
                Widget.CommandCode.One,
                StringTable.ButtonStyle(),
                StringTable.TimerIconText(),
                385f, 295f, 195f, 25f);
            if (TimerIcon != null)
            {
                TimerIcon.SetScreenName(StringTable.ScreenName());
                TimerIcon.SetColour(1f, 1f, 1f, 0.8f);
                TimerIcon.SetScale(1f, 1f);
                TimerIcon.SetAlign(TextBlock.HorizontalAlign.Center);
                TimerIcon.SetCommand(StringTable.TimerIconCommand());
            }
            else
            {
                ok = false;
            }
            ActionButton = panel.GetControls().AddTextBox(StringTable.ActionButtonId(),
                Widget.CommandCode.One,
                StringTable.ButtonStyle(),
                StringTable.ActionButtonText(),
                385f, 330f, 195f, 25f);
            if (ActionButton != null)
            {
                ActionButton.SetScreenName(StringTable.ScreenName());
                ActionButton.SetColour(1f, 1f, 1f, 0.8f);
                ActionButton.SetScale(1f, 1f);
                ActionButton.SetAlign(TextBlock.HorizontalAlign.Center);
                ActionButton.SetCommand(StringTable.ActionButtonCommand());
            }
            else
            {
                ok = false;
            }
            // Second numbers 295, 330 and 365 step by 35 down the stack.
            ActionIcon = panel.GetControls().AddTextBox(StringTable.ActionIconId(),
                Widget.CommandCode.One,
                StringTable.ButtonStyle(),
                StringTable.ActionIconText(),
                410f, 365f, 145f, 20f);
            if (ActionIcon != null)
            {
                ActionIcon.SetScreenName(StringTable.ScreenName());
                ActionIcon.SetColour(1f, 1f, 1f, 0.8f);
                ActionIcon.SetScale(1f, 1f);
                ActionIcon.SetAlign(TextBlock.HorizontalAlign.Center);
                ActionIcon.SetCommand(StringTable.ActionIconCommand());
            }
            else
            {
                ok = false;
            }
            // 446 + 25 = 471, under FooterLabel and with the same 15 and 291.09.
            MenuButton = panel.GetControls().AddTextBox(StringTable.MenuButtonId(),
                Widget.CommandCode.One,
                StringTable.ButtonStyle(),
                StringTable.MenuButtonText(),
                15f, 446f, 291.09f, 25f);
            if (MenuButton != null)
            {
                MenuButton.SetScreenName(StringTable.ScreenName());
                MenuButton.SetColour(1f, 1f, 1f, 0.8f);
                MenuButton.SetScale(1f, 1f);
                MenuButton.SetAlign(TextBlock.HorizontalAlign.Center);
                MenuButton.SetCommand(StringTable.MenuButtonCommand());
            }
            else
            {
                ok = false;
            }
            // Row at 445: NavItemThree 330 to 400, NavItemFour 408.33 to 468.33, NavItemFive
            // 476.67 to 536.67, NavItemEight 545 to 635. The thirds sum to 280, and 305 − 280 = 25
            // split over three gaps gives 8.33.
            NavItemThree = panel.GetControls().AddTextBox(StringTable.NavItemThreeId(),
                Widget.CommandCode.One,
                StringTable.ButtonStyle(),
                StringTable.NavItemThreeId(),
                330f, 445f, 70f, 25f);
            if (NavItemThree != null)
            {
                NavItemThree.SetScreenName(StringTable.ScreenName());
                NavItemThree.SetColour(1f, 1f, 1f, 0.7f);
                NavItemThree.SetScale(0.9f, 0.9f);
                NavItemThree.SetAlign(TextBlock.HorizontalAlign.Center);
                NavItemThree.SetCommand(StringTable.NavItemThreeCommand());
            }
            else
            {
                ok = false;
            }
            // 535 + 100 = 635 closes the row at 410: NavItemOne 330 to 420 and NavItemTwo 432.5 to
            // 522.5, each 12.5 after the previous end.
            RibbonIcon = panel.GetControls().AddTextBox(StringTable.RibbonIconId(),
                Widget.CommandCode.One,
                StringTable.ButtonStyle(),
                StringTable.RibbonIconId(),
                535f, 410f, 100f, 25f);
            if (RibbonIcon != null)
            {
                RibbonIcon.SetScreenName(StringTable.ScreenName());
                RibbonIcon.SetColour(1f, 1f, 1f, 0.7f);
                RibbonIcon.SetScale(0.9f, 0.9f);
                RibbonIcon.SetAlign(TextBlock.HorizontalAlign.Center);
                RibbonIcon.SetCommand(StringTable.RibbonIconCommand());
            }
            else
            {
                ok = false;
            }
            // 392 + 110 = 502. The top row at 15.24 holds NavItemSix 6 to 133.45, FilterLabel 140
            // to 183, this box, and NavItemSeven 507 to 634.45.
            SearchIcon = panel.GetControls().AddTextBox(StringTable.SearchIconId(),
                Widget.CommandCode.One,
                StringTable.ButtonStyle(),
                StringTable.SearchIconId(),
                392f, 15.24f, 110f, 25f);
            if (SearchIcon != null)
            {
                SearchIcon.SetScreenName(StringTable.ScreenName());
                SearchIcon.SetColour(1f, 1f, 1f, 0.7f);
                SearchIcon.SetScale(0.9f, 0.9f);
                SearchIcon.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }
            // NavItemSix and NavItemSeven share 127.45 as their third number and sit at opposite
            // ends of the top row.
            NavItemSix = panel.GetControls().AddTextBox(StringTable.NavItemSixId(),
                Widget.CommandCode.One,
                StringTable.ButtonStyle(),
                StringTable.NavItemSixText(),
                6f, 15.24f, 127.45f, 25f);
            if (NavItemSix != null)
            {
                NavItemSix.SetScreenName(StringTable.ScreenName());
                NavItemSix.SetColour(1f, 1f, 1f, 0.8f);
                NavItemSix.SetScale(1f, 1f);
                NavItemSix.SetAlign(TextBlock.HorizontalAlign.Center);
                NavItemSix.SetCommand(StringTable.NavItemSixCommand());
            }
            else
            {
                ok = false;
            }
            // First in the row at 410; 330 + 90 = 420.
            NavItemOne = panel.GetControls().AddTextBox(StringTable.NavItemOneId(),
                Widget.CommandCode.One,
                StringTable.ButtonStyle(), StringTable.NavItemOneId(),
                330f, 410f, 90f, 25f);
            if (NavItemOne != null)
            {
                NavItemOne.SetScreenName(StringTable.ScreenName());
                NavItemOne.SetColour(1f, 1f, 1f, 0.7f);
                NavItemOne.SetScale(0.9f, 0.9f);
                NavItemOne.SetAlign(TextBlock.HorizontalAlign.Center);
                NavItemOne.SetCommand(StringTable.NavItemOneCommand());
            }
            else
            {
                ok = false;
            }
            NavItemTwo = panel.GetControls().AddTextBox(StringTable.NavItemTwoId(),
                Widget.CommandCode.One,
                StringTable.ButtonStyle(),
                StringTable.NavItemTwoId(), 432.5f, 410f, 90, 25f);
            if (NavItemTwo != null)
            {
                NavItemTwo.SetScreenName(StringTable.ScreenName());
                NavItemTwo.SetColour(1f, 1f, 1f, 0.7f);
                NavItemTwo.SetScale(0.9f, 0.9f);
                NavItemTwo.SetAlign(TextBlock.HorizontalAlign.Center);
                NavItemTwo.SetCommand(StringTable.NavItemTwoCommand());
            }
            else
            {
                ok = false;
            }
            // 400 + 8.33 = 408.33, following NavItemThree.
            NavItemFour = panel.GetControls().AddTextBox(StringTable.NavItemFourId(),
                Widget.CommandCode.One,
                StringTable.ButtonStyle(),
                StringTable.NavItemFourId(),
                408.33f, 445f, 60f, 25f);
            if (NavItemFour != null)
            {
                NavItemFour.SetScreenName(StringTable.ScreenName());
                NavItemFour.SetColour(1f, 1f, 1f, 0.7f);
                NavItemFour.SetScale(0.9f, 0.9f); NavItemFour.SetAlign(TextBlock.HorizontalAlign.Center);
                NavItemFour.SetCommand(StringTable.NavItemFourCommand());
            }
            else
            {
                ok = false;
            }
            NavItemFive = panel.GetControls().AddTextBox(StringTable.NavItemFiveId(),
                Widget.CommandCode.One,
                StringTable.ButtonStyle(),
                StringTable.NavItemFiveText(),
                476.67f, 445f, 60f, 25f);
            if (NavItemFive != null)
            {
                NavItemFive.SetScreenName(StringTable.ScreenName());
                NavItemFive.SetColour(1f, 1f, 1f, 0.7f);
                NavItemFive.SetScale(0.9f, 0.9f);
                NavItemFive.SetAlign(TextBlock.HorizontalAlign.Center);
                NavItemFive.SetCommand(StringTable.NavItemFiveCommand());
            }
            else
            {
                ok = false;
            }
            // Uses NavItemSevenShortText, and 507 + 127.45 = 634.45.
            NavItemSeven = panel.GetControls().AddTextBox(StringTable.NavItemSevenId(),
                Widget.CommandCode.One,
                StringTable.ButtonStyle(),
                StringTable.NavItemSevenShortText(),
                507f, 15.24f, 127.45f, 25f);
            if (NavItemSeven != null)
            {
                NavItemSeven.SetScreenName(StringTable.ScreenName());
                NavItemSeven.SetColour(1f, 1f, 1f, 0.8f);
                NavItemSeven.SetScale(1f, 1f);
                NavItemSeven.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }
            // 536.67 + 8.33 = 545, and 545 + 90 = 635 ends the row at 445.
            NavItemEight = panel.GetControls().AddTextBox(StringTable.NavItemEightId(),
                Widget.CommandCode.One,
                StringTable.ButtonStyle(),
                StringTable.NavItemEightId(),
                545f, 445f, 90f, 25f);
            if (NavItemEight != null)
            {
                NavItemEight.SetScreenName(StringTable.ScreenName());
                NavItemEight.SetColour(1f, 1f, 1f, 0.7f);
                NavItemEight.SetScale(0.9f, 0.9f);
                NavItemEight.SetAlign(TextBlock.HorizontalAlign.Center);
                NavItemEight.SetCommand(StringTable.NavItemEightCommand());
            }
            else
            {
                ok = false;
            }
            // One missing widget fails the whole build, after all 27 have been attempted.
            if (!ok)
            {
                Log.Error(StringTable.ErrorControlsMissing());
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same steps as BuildDesktopView, with the TabletLandscape layout and
        /// BuildTabletLandscapeControls.
        /// </summary>
        public Panel BuildTabletLandscapeView(Workspace workspace)
        {
            LayoutView = null;
            Panel.PageOptions options = new Panel.PageOptions()
            {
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
                BiD = StringTable.PanelFrameStyle(),
                Bib = null,
                Bie = null,
                Bif = null,
                Big = null,
                BiH = null,
                Bih = null
            };
            // Set here too, so calling this method directly leaves the workspace in
            // TabletLandscape.
            workspace.SetLayout(DeviceProfile.Layout.TabletLandscape);
            LayoutView = workspace.AddPanel(StringTable.LayoutViewName(), ref options);
            if (LayoutView == null)
            {
                Log.Error(StringTable.ErrorNoLayoutView());
                return null;
            }
            LayoutView.SetColour(1f, 1f, 1f, 1f);
            LayoutView.SetScale(1f, 1f);
            LayoutView.SetAlign(TextBlock.HorizontalAlign.Left);
            LayoutView.SetOffset(0f, 0f);
            if (!BuildTabletLandscapeControls(LayoutView))
            {
                Log.Error(StringTable.ErrorBuildControls());
            }

            LayoutView.SetOwner(this);
            return LayoutView;
        }

        /// <summary>
        /// Creates the same 27 widgets as tablet portrait, with different numbers and bold on
        /// FilterLabel, SearchIcon, NavItemSix and NavItemSeven. Failures clear ok and are reported
        /// at the end.
        /// </summary>
        public bool BuildTabletLandscapeControls(Panel panel)
        {
            // Only these 27 fields are reset, in a different order from the portrait builder but
            // covering the same set.
            HeaderBar = null;
            InfoLabel = null;
            FilterLabel = null;
            CloseButton = null;
            CaptionLabel = null;
            InlineBanner = null;
            TitleLabel = null;
            SideBar = null;
            FooterLabel = null;
            FooterIcon = null;
            BadgeLabel = null;
            BadgeFrame = null;
            DetailPanel = null;
            TimerIcon = null;
            ActionButton = null;
            ActionIcon = null;
            NavItemThree = null;
            NavItemFive = null;
            RibbonIcon = null;
            SearchIcon = null;
            NavItemSix = null;
            NavItemOne = null;
            NavItemTwo = null;
            NavItemFour = null;
            NavItemSeven = null;
            MenuButton = null;
            NavItemEight = null;
            if (panel == null)
            {
                Log.Error(StringTable.ErrorNoPanel());
                return false;
            }
            bool ok = true;
            // 187.5 + 265 = 452.5, and the centre 187.5 + 132.5 = 320.
            HeaderBar = panel.GetControls().AddTextBox(StringTable.HeaderBarId(),
                Widget.CommandCode.One,
                StringTable.HeaderStyle(),
                StringTable.Text29(),
                187.5f, 6f, 265f, 53f);
            if (HeaderBar != null)
            {
                HeaderBar.SetScreenName(StringTable.ScreenName());
                HeaderBar.SetColour(1f, 1f, 1f, 0.8f);
                HeaderBar.SetScale(1f, 1f);
                HeaderBar.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }
            // 313.55 + 306.45 = 620, matching DetailPanel's first and third numbers.
            InfoLabel = panel.GetControls().AddTextBox(StringTable.InfoLabelId(),
                Widget.CommandCode.Two,
                StringTable.HeaderStyle(),
                StringTable.InfoLabelShortText(),
                313.55f, 69.6f, 306.45f, 50);
            if (InfoLabel != null)
            {
                InfoLabel.SetScreenName(StringTable.ScreenName());
                InfoLabel.SetColour(1f, 1f, 1f, 0.8f);
                InfoLabel.SetScale(1f, 1f);
                InfoLabel.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }
            // 185 + 41 = 226. Only this layout makes FilterLabel bold.
            FilterLabel = panel.GetControls().AddTextBox(StringTable.FilterLabelId(),
                Widget.CommandCode.One,
                StringTable.ButtonStyle(),
                StringTable.FilterLabelText(),
                185f, 15f, 41f, 35f);
            if (FilterLabel != null)
            {
                FilterLabel.SetBold(true);
                FilterLabel.SetScreenName(StringTable.ScreenName());
                FilterLabel.SetColour(1f, 1f, 1f, 0.7f);
                FilterLabel.SetScale(0.75f, 0.9f);
                FilterLabel.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }
            // 239 + 40 = 279, the same end as InlineBanner's 21 + 258.
            CloseButton = panel.GetControls().AddTextBox(StringTable.CloseButtonId(),
                Widget.CommandCode.One,
                StringTable.ButtonStyle(),
                StringTable.Text3(),
                239f, 71.6f, 40f, 37.14f);
            if (CloseButton != null)
            {
                CloseButton.SetScreenName(StringTable.ScreenName());
                CloseButton.SetColour(1f, 1f, 1f, 0.7f);
                CloseButton.SetScale(0.9f, 0.9f);
                CloseButton.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }
            // 21 + 210 = 231, leaving 8 before CloseButton at 239.
            CaptionLabel = panel.GetControls().AddTextBox(StringTable.CaptionLabelId(),
                Widget.CommandCode.Nine,
                StringTable.ButtonStyle(),
                StringTable.CaptionLabelId(),
                21f, 69.6f, 210f, 40.14f);
            if (CaptionLabel != null)
            {
                CaptionLabel.SetScreenName(StringTable.ScreenName());
                CaptionLabel.SetColour(1f, 1f, 1f, 0.8f);
                CaptionLabel.SetScale(1f, 1f);
                CaptionLabel.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }
            // TitleLabel's numbers are 4 larger in the first two places and 8 smaller in the last
            // two (25, 120.53, 250, 350.47 against 21, 116.53, 258, 358.47).
            InlineBanner = panel.GetControls().AddTextBox(StringTable.InlineBannerId(),
                Widget.CommandCode.One,
                StringTable.HeaderStyle(),
                StringTable.Text29(),
                21f, 116.53f, 258f, 358.47f);
            if (InlineBanner != null)
            {
                InlineBanner.SetScreenName(StringTable.ScreenName());
                InlineBanner.SetColour(1f, 1f, 1f, 0.8f);
                InlineBanner.SetScale(1f, 1f);
                InlineBanner.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }
            // 25 + 250 = 275, 4 before InlineBanner's end of 279.
            TitleLabel = panel.GetControls().AddTextBox(StringTable.TitleLabelId(),
                Widget.CommandCode.Ten,
                StringTable.ButtonStyle(),
                StringTable.Text29(),
                25f, 120.53f, 250f, 350.47f);
            if (TitleLabel != null)
            {
                TitleLabel.SetScreenName(StringTable.ScreenName());
                TitleLabel.SetColour(1f, 1f, 1f, 0.8f);
                TitleLabel.SetScale(1f, 1f);
                TitleLabel.SetAlign(TextBlock.HorizontalAlign.Left);
            }
            else
            {
                ok = false;
            }
            // 229.71 + 135 = 364.71.
            SideBar = panel.GetControls().AddTextBox(StringTable.SideBarId(),
                Widget.CommandCode.Ten,
                StringTable.ButtonStyle(),
                StringTable.Text29(),
                229.71f, 156.32f, 135f, 165f);
            if (SideBar != null)
            {
                SideBar.SetScreenName(StringTable.ScreenName());
                SideBar.SetColour(1f, 1f, 1f, 0.8f);
                SideBar.SetScale(1f, 1f);
                SideBar.SetAlign(TextBlock.HorizontalAlign.Left);
            }
            else
            {
                ok = false;
            }
            // 25 + 250 = 275, the same as TitleLabel and MenuButton.
            FooterLabel = panel.GetControls().AddTextBox(StringTable.FooterLabelId(),
                Widget.CommandCode.Two,
                StringTable.FooterStyle(),
                StringTable.Text29(),
                25f, 380f, 250f, 40f);
            if (FooterLabel != null)
            {
                FooterLabel.SetScreenName(StringTable.ScreenName());
                FooterLabel.SetColour(1f, 1f, 1f, 0.8f);
                FooterLabel.SetScale(1f, 1f);
                FooterLabel.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }
            FooterIcon = panel.GetControls().AddTextBox(StringTable.FooterIconId(),
                Widget.CommandCode.Two,
                StringTable.PlainStyle(),
                StringTable.FooterIconText(),
                35f, 385f, 205f, 30f);
            if (FooterIcon != null)
            {
                FooterIcon.SetScreenName(StringTable.ScreenName());
                FooterIcon.SetColour(1f, 1f, 1f, 0.7f);
                FooterIcon.SetScale(0.9f, 0.9f);
                FooterIcon.SetAlign(TextBlock.HorizontalAlign.Left);
            }
            else
            {
                ok = false;
            }
            BadgeLabel = panel.GetControls().AddTextBox(StringTable.BadgeLabelId(),
                Widget.CommandCode.One,
                StringTable.ButtonStyle(),
                StringTable.Text20(),
                245f, 385f, 25f, 30f);
            if (BadgeLabel != null)
            {
                BadgeLabel.SetScreenName(StringTable.ScreenName());
                BadgeLabel.SetColour(1f, 1f, 1f, 0.7f);
                BadgeLabel.SetScale(0.9f, 0.9f);
                BadgeLabel.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }
            // 350 + 30 = 380, where FooterLabel's second number starts.
            BadgeFrame = panel.GetControls().AddTextBox(StringTable.BadgeFrameId(),
                Widget.CommandCode.Two,
                StringTable.FooterStyle(),
                StringTable.BadgeFrameText(),
                20f, 350f, 25f, 30f);
            if (BadgeFrame != null)
            {
                BadgeFrame.SetScreenName(StringTable.ScreenName());
                BadgeFrame.SetColour(1f, 1f, 1f, 0.8f);
                BadgeFrame.SetScale(1f, 1f);
                BadgeFrame.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }
            // 123.5 + 245.61 = 369.11.
            DetailPanel = panel.GetControls().AddTextBox(StringTable.DetailPanelId(),
                Widget.CommandCode.Two,
                StringTable.HeaderStyle(),
                StringTable.Text29(),
                313.55f, 123.5f, 306.45f, 245.61f);
            if (DetailPanel != null)
            {
                DetailPanel.SetScreenName(StringTable.ScreenName());
                DetailPanel.SetColour(1f, 1f, 1f, 0.8f);
                DetailPanel.SetScale(1f, 1f);
                DetailPanel.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }
            // Row at 320 with last number 39.7: 322.72 + 87.68 = 410.4, then 13.53 to 423.93, and
            // 423.93 + 111.01 = 534.94, then 13.54 to 548.48. 548.48 + 62.52 = 611.
            TimerIcon = panel.GetControls().AddTextBox(StringTable.TimerIconId(),
                Widget.CommandCode.One,
                StringTable.ButtonStyle(),
                StringTable.TimerIconText(),
                322.72f, 320f, 87.68f, 39.7f);
            if (TimerIcon != null)
            {
                TimerIcon.SetScreenName(StringTable.ScreenName());
                TimerIcon.SetColour(1f, 1f, 1f, 0.8f);
                TimerIcon.SetScale(1f, 1f);
                TimerIcon.SetAlign(TextBlock.HorizontalAlign.Center);
                TimerIcon.SetCommand(StringTable.TimerIconCommand());
            }
            else
            {
                ok = false;
            }
            // Starts 13.53 after TimerIcon's end of 410.4.
            ActionButton = panel.GetControls().AddTextBox(StringTable.ActionButtonId(),
                Widget.CommandCode.One,
                StringTable.ButtonStyle(),
                StringTable.ActionButtonText(),
                423.93f, 320f, 111.01f, 39.7f);
            if (ActionButton != null)
            {
                ActionButton.SetScreenName(StringTable.ScreenName());
                ActionButton.SetColour(1f, 1f, 1f, 0.8f);
                ActionButton.SetScale(1f, 1f);
                ActionButton.SetAlign(TextBlock.HorizontalAlign.Center);
                ActionButton.SetCommand(StringTable.ActionButtonCommand());
            }
            else
            {
                ok = false;
            }
            // Starts 13.54 after ActionButton's end of 534.94.
            ActionIcon = panel.GetControls().AddTextBox(StringTable.ActionIconId(),
                Widget.CommandCode.One,
                StringTable.ButtonStyle(),
                StringTable.ActionIconText(),
                548.48f, 320f, 62.52f, 39.7f);
            if (ActionIcon != null)
            {
                ActionIcon.SetScreenName(StringTable.ScreenName());
                ActionIcon.SetColour(1f, 1f, 1f, 0.8f);
                ActionIcon.SetScale(1f, 1f);
                ActionIcon.SetAlign(TextBlock.HorizontalAlign.Center);
                ActionIcon.SetCommand(StringTable.ActionIconCommand());
            }
            else
            {
                ok = false;
            }
            // Row at 432: NavItemThree 312 to 400, NavItemFour 406.67 to 461.67, NavItemFive
            // 468.33 to 523.33, NavItemEight 530 to 620. The thirds sum to 288, and 308 − 288 = 20
            // split over three gaps gives 6.67.
            NavItemThree = panel.GetControls().AddTextBox(StringTable.NavItemThreeId(),
                Widget.CommandCode.One,
                StringTable.ButtonStyle(),
                StringTable.NavItemThreeId(),
                312f, 432f, 88f, 40f);
            if (NavItemThree != null)
            {
                NavItemThree.SetScreenName(StringTable.ScreenName());
                NavItemThree.SetColour(1f, 1f, 1f, 0.7f);
                NavItemThree.SetScale(0.9f, 0.9f);
                NavItemThree.SetAlign(TextBlock.HorizontalAlign.Center);
                NavItemThree.SetCommand(StringTable.NavItemThreeCommand());
            }
            else
            {
                ok = false;
            }
            NavItemFive = panel.GetControls().AddTextBox(StringTable.NavItemFiveId(),
                Widget.CommandCode.One,
                StringTable.ButtonStyle(),
                StringTable.NavItemFiveText(),
                468.33f, 432f, 55f, 41f);
            if (NavItemFive != null)
            {
                NavItemFive.SetScreenName(StringTable.ScreenName());
                NavItemFive.SetColour(1f, 1f, 1f, 0.7f);
                NavItemFive.SetScale(0.9f, 0.9f);
                NavItemFive.SetAlign(TextBlock.HorizontalAlign.Center);
                NavItemFive.SetCommand(StringTable.NavItemFiveCommand());
            }
            else
            {
                ok = false;
            }
            // 520 + 100 = 620 closes the row at 380: NavItemOne 312 to 402 and NavItemTwo 411 to
            // 511, each 9 after the previous end.
            RibbonIcon = panel.GetControls().AddTextBox(StringTable.RibbonIconId(),
                Widget.CommandCode.One,
                StringTable.ButtonStyle(),
                StringTable.RibbonIconId(),
                520f, 380f, 100f, 40f);
            if (RibbonIcon != null)
            {
                RibbonIcon.SetScreenName(StringTable.ScreenName());
                RibbonIcon.SetColour(1f, 1f, 1f, 0.7f);
                RibbonIcon.SetScale(0.9f, 0.9f);
                RibbonIcon.SetAlign(TextBlock.HorizontalAlign.Center);
                RibbonIcon.SetCommand(StringTable.RibbonIconCommand());
            }
            else
            {
                ok = false;
            }
            // 365 + 90 = 455. The top row at 15 holds NavItemSix 20 to 175, FilterLabel 185 to
            // 226, this box, and NavItemSeven 465 to 620.
            SearchIcon = panel.GetControls().AddTextBox(StringTable.SearchIconId(),
                Widget.CommandCode.One,
                StringTable.ButtonStyle(),
                StringTable.SearchIconId(),
                365f, 15f, 90f, 35f);
            if (SearchIcon != null)
            {
                SearchIcon.SetBold(true);
                SearchIcon.SetScreenName(StringTable.ScreenName());
                SearchIcon.SetColour(1f, 1f, 1f, 0.7f);
                SearchIcon.SetScale(0.9f, 0.9f);
                SearchIcon.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }
            // 20 + 155 = 175, and NavItemSeven's 465 + 155 = 620; 20 + 620 = 640, so the pair is
            // symmetric about 320.
            NavItemSix = panel.GetControls().AddTextBox(StringTable.NavItemSixId(),
                Widget.CommandCode.One,
                StringTable.ButtonStyle(),
                StringTable.NavItemSixText(),
                20f, 15f, 155f, 35f);
            if (NavItemSix != null)
            {
                NavItemSix.SetBold(true);
                NavItemSix.SetScreenName(StringTable.ScreenName());
                NavItemSix.SetColour(1f, 1f, 1f, 0.7f);
                NavItemSix.SetScale(0.9f, 0.9f);
                NavItemSix.SetAlign(TextBlock.HorizontalAlign.Center);
                NavItemSix.SetCommand(StringTable.NavItemSixCommand());
            }
            else
            {
                ok = false;
            }
            NavItemOne = panel.GetControls().AddTextBox(StringTable.NavItemOneId(),
                Widget.CommandCode.One,
                StringTable.ButtonStyle(),
                StringTable.NavItemOneId(),
                312f, 380f, 90f, 40f);
            if (NavItemOne != null)
            {
                NavItemOne.SetScreenName(StringTable.ScreenName());
                NavItemOne.SetColour(1f, 1f, 1f, 0.7f);
                NavItemOne.SetScale(0.9f, 0.9f);
                NavItemOne.SetAlign(TextBlock.HorizontalAlign.Center);
                NavItemOne.SetCommand(StringTable.NavItemOneCommand());
            }
            else
            {
                ok = false;
            }
            NavItemTwo = panel.GetControls().AddTextBox(StringTable.NavItemTwoId(),
                Widget.CommandCode.One,
                StringTable.ButtonStyle(),
                StringTable.NavItemTwoId(),
                411, 380f, 100f, 40f);
            if (NavItemTwo != null)
            {
                NavItemTwo.SetScreenName(StringTable.ScreenName());
                NavItemTwo.SetColour(1f, 1f, 1f, 0.7f);
                NavItemTwo.SetScale(0.9f, 0.9f);
                NavItemTwo.SetAlign(TextBlock.HorizontalAlign.Center);
                NavItemTwo.SetCommand(StringTable.NavItemTwoCommand());
            }
            else
            {
                ok = false;
            }
            NavItemFour = panel.GetControls().AddTextBox(StringTable.NavItemFourId(),
                Widget.CommandCode.One,
                StringTable.ButtonStyle(),
                StringTable.NavItemFourId(),
                406.67f, 432f, 55f, 41f);
            if (NavItemFour != null)
            {
                NavItemFour.SetScreenName(StringTable.ScreenName());
                NavItemFour.SetColour(1f, 1f, 1f, 0.7f);
                NavItemFour.SetScale(0.9f, 0.9f);
                NavItemFour.SetAlign(TextBlock.HorizontalAlign.Center);
                NavItemFour.SetCommand(StringTable.NavItemFourCommand());
            }
            else
            {
                ok = false;
            }
            // Uses NavItemSevenShortText and is bold, like NavItemSix.
            NavItemSeven = panel.GetControls().AddTextBox(StringTable.NavItemSevenId(),
                Widget.CommandCode.One,
                StringTable.ButtonStyle(),
                StringTable.NavItemSevenShortText(),
                465f, 15f, 155f, 35f);
            if (NavItemSeven != null)
            {
                NavItemSeven.SetBold(true);
                NavItemSeven.SetScreenName(StringTable.ScreenName());
                NavItemSeven.SetColour(1f, 1f, 1f, 0.7f);
                NavItemSeven.SetScale(0.9f, 0.9f);
                NavItemSeven.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }
            // 25 + 250 = 275, and 428.88 + 40 = 468.88.
            MenuButton = panel.GetControls().AddTextBox(StringTable.MenuButtonId(),
                Widget.CommandCode.One,
                StringTable.ButtonStyle(),
                StringTable.MenuButtonText(),
                25f, 428.88f, 250f, 40f);
            if (MenuButton != null)
            {
                MenuButton.SetScreenName(StringTable.ScreenName());
                MenuButton.SetColour(1f, 1f, 1f, 0.8f);
                MenuButton.SetScale(1f, 1f);
                MenuButton.SetAlign(TextBlock.HorizontalAlign.Center);
                MenuButton.SetCommand(StringTable.MenuButtonCommand());
            }
            else
            {
                ok = false;
            }
            // 523.33 + 6.67 = 530, and 530 + 90 = 620 ends the row at 432.
            NavItemEight = panel.GetControls().AddTextBox(StringTable.NavItemEightId(),
                Widget.CommandCode.One,
                StringTable.ButtonStyle(),
                StringTable.NavItemEightId(),
                530f, 432f, 90f, 40f);
            if (NavItemEight != null)
            {
                NavItemEight.SetScreenName(StringTable.ScreenName());
                NavItemEight.SetColour(1f, 1f, 1f, 0.7f);
                NavItemEight.SetScale(0.9f, 0.9f);
                NavItemEight.SetAlign(TextBlock.HorizontalAlign.Center);
                NavItemEight.SetCommand(StringTable.NavItemEightCommand());
            }
            else
            {
                ok = false;
            }
            // One missing widget fails the whole build, after all 27 have been attempted.
            if (!ok)
            {
                Log.Error(StringTable.ErrorControlsMissing());
                return false;
            }
            return true;
        }

        /// <summary>
        /// Resets all layout references: RootLayout, LayoutView and every widget field, including
        /// those only one layout creates. Profile and Session are left alone. The constructors call
        /// this before binding the context, so a fresh screen starts with nothing built.
        /// </summary>
        public override void A()
        {
            // Clearing RootLayout and LayoutView with the widgets keeps the three levels
            // consistent: after a reset no field refers to a workspace, panel or widget from an
            // earlier build.
            RootLayout = null;
            LayoutView = null;
            HeaderBar = null;
            HeaderIcon = null;
            TitleLabel = null;
            SideBar = null;
            MenuButton = null;
            FooterLabel = null;
            FooterIcon = null;
            BadgeFrame = null;
            BadgeLabel = null;
            CloseButton = null;
            CaptionLabel = null;
            Backdrop = null;
            StatusLabel = null;
            InfoLabel = null;
            ProgressBar = null;
            SearchBox = null;
            SearchIcon = null;
            FilterToggle = null;
            FilterLabel = null;
            PriceLabel = null;
            DetailPanel = null;
            ScorePanel = null;
            RatingLabel = null;
            TimerLabel = null;
            TimerIcon = null;
            ActionButton = null;
            ActionIcon = null;
            Ribbon = null;
            RibbonIcon = null;
            NavItemOne = null;
            NavItemTwo = null;
            NavItemThree = null;
            NavItemFour = null;
            NavItemFive = null;
            NavItemSix = null;
            NavItemSeven = null;
            NavItemEight = null;
            NavItemNine = null;
            HeroBanner = null;
            HomeButton = null;
            InlineBanner = null;
        }
    }
}
