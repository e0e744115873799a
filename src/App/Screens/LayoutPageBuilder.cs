/*
 * Builds the widget tree for one screen in one of five arrangements: desktop, phone portrait,
 * phone landscape, tablet portrait and tablet landscape. A(GuiManager) calls LoadLayout, which
 * creates a workspace, reads the manager's layout and calls the matching Build*Page method. Each
 * page method adds a panel and calls its paired Build*Widgets method to fill the panel.
 * ApplyLayout reruns only a widget builder on a panel the caller supplies. Every widget builder
 * first nulls the public widget fields it manages and then refills them, so those fields hold the
 * widgets of the most recent build, or null where creation failed. ApplySource must run before
 * building so that Display and LayoutInfo are set.
 */
namespace App.Screens
{
    using App.Sessions;
    using App.Toolkit;
    using App.Screens2;
    using Core;
    using DeviceProfile = Core.DeviceProfile;
    using Resources;

    /// <summary>
    /// A screen whose public fields give callers direct access to each widget of the page it
    /// builds. Build*Widgets overwrites those fields on every call, so a reference kept from an
    /// earlier build can point at a widget that is no longer in the fields.
    /// </summary>
    public class LayoutPageBuilder : ScreenBase
    {
        /// <summary>
        /// Profile taken from Display. The constructors and ApplySource set it. It stays null when
        /// no context was given and Display is null.
        /// </summary>
        public DeviceProfile LayoutInfo;

        /// <summary>
        /// Workspace made by the last LoadLayout call. LoadLayout nulls it on entry and sets it
        /// only after a workspace was created, so it is null after any early failure there.
        /// </summary>
        public Workspace Host;

        
        /// <summary>
        /// Panel added by the last Build*Page call. It is null while that call runs and stays null
        /// if AddPanel returned null. ApplyLayout does not change it.
        /// </summary>
        public Panel Page;

        /// <summary>
        /// Only BuildDesktopWidgets creates this label. The four other widget builders neither set
        /// it nor reset it.
        /// </summary>
        public Widget TitleLabel;

        /// <summary>
        /// The fields from SearchBox to RightPanel are made by all five widget builders through
        /// AddTextBox, except ScrollBar. Each builder gives them its own position, size, scale and
        /// alpha. The names, text and tooltips come from the same StringTable calls in every
        /// layout.
        /// </summary>
        public Widget SearchBox;
        public Widget InfoFrame;
        public Widget LogoImage;
        public Widget MarkerTop;
        public Widget MarkerBottom;
        /// <summary>
        /// First row of three columns: label, value, extra. On desktop the columns start at x 370,
        /// 443 and 498 at y 150. In the other layouts they start at 233.04, 339 and 425.
        /// </summary>
        public Widget RowOneLabel;
        public Widget RowOneValue;
        public Widget RowOneExtra;


        /// <summary>
        /// Second row uses the same columns as the first, one row lower. That is 18 lower on
        /// desktop (150 to 168) and 30 lower in the other layouts (for example 55 to 85 on phone
        /// portrait).
        /// </summary>
        public Widget RowTwoLabel;
        public Widget RowTwoValue;
        public Widget RowTwoExtra;
        /// <summary>
        /// Thin box drawn with FrameStyle between the second row and the total row. It is 2 high on
        /// desktop and 5 high elsewhere.
        /// </summary>
        public Widget Divider;
        /// <summary>
        /// TotalLabel and TotalValue sit below the divider. TotalValue shares its x with the
        /// RowOneValue and RowTwoValue column in every layout (443 on desktop, 339 elsewhere).
        /// </summary>
        public Widget TotalLabel;
        public Widget TotalValue;


        /// <summary>
        /// Created with CommandCode.Nine and ButtonStyle, like FooterBar. On desktop it sits
        /// directly under InfoFrame: 135 + 86 = 221, which is BottomBar's y.
        /// </summary>
        public Widget BottomBar;

        /// <summary>
        /// SectionLabel sits directly above SectionFrame in the desktop layout: 266 + 23 = 289,
        /// which is SectionFrame's y.
        /// </summary>
        public Widget SectionLabel;
        public Widget SectionFrame;


        /// <summary>
        /// Typed as ColourSet rather than Widget. It is built with new ColourSet(panel, ...) and
        /// passed to the widget list's a call, and the result is cast back. Width and scale calls
        /// go through a cast to Widget.
        /// </summary>
        public ColourSet ScrollBar;
        /// <summary>
        /// Sits directly below SectionFrame on desktop (289 + 103 = 392) and in tablet landscape
        /// (250 + 115 = 365).
        /// </summary>
        public Widget FooterBar;

        /// <summary>
        /// Uses GetString6060 as both name and text, and GetString6064 as tooltip. The non-desktop
        /// page options pass the same two calls as Bif and Bih. The four non-desktop builders hide
        /// it right after creation.
        /// </summary>
        public Widget CloseButton;
        /// <summary>
        /// InfoHeader and SectionHeader receive the same text call, GetString6133, but have
        /// separate names and positions.
        /// </summary>
        public Widget InfoHeader;
        public Widget SectionHeader;
        /// <summary>
        /// LeftPanel and RightPanel are CommandCode.One buttons that sit to the right of the
        /// section area. They share an x in every layout except desktop, where they sit side by
        /// side on one row.
        /// </summary>
        public Widget LeftPanel;
        public Widget RightPanel;

        /// <summary>
        /// BackButton and HomeButton are created only by the four non-desktop builders. Each
        /// builder places them on the same rectangle as HelpButton and hides all three.
        /// </summary>
        public Widget BackButton;
        public Widget HomeButton;

        /// <summary>
        /// Never created by the desktop builder. In the other layouts it is hidden at creation and
        /// shares the BackButton rectangle.
        /// </summary>
        public Widget HelpButton;

        /// <summary>
        /// Constructs the screen through the base constructor with both manager and context. It
        /// then resets every widget field and, when a context is given, takes the display and
        /// profile from it.
        /// </summary>
        public LayoutPageBuilder(GuiManager manager, ScreenContext context) : base(manager, context)
        {
            // A() clears widget fields but not LayoutInfo, so LayoutInfo is reset here on its own.
            this.LayoutInfo = null;
            // Nulls every widget field, Host and Page before any source is applied. The object
            // then starts with no references to widgets.
            this.A();
            // ApplySource asserts that the context and its display are non-null, so it is only
            // reached with a context. A null context skips straight to the Display check.
            if (context != null)
                this.ApplySource(context);

            // When ApplySource ran, this repeats the profile assignment it already made. With a
            // null context, LayoutInfo gets a profile only if Display is already non-null here.
            if (this.Display != null)
                this.LayoutInfo = this.Display.Profile;
        }

        /// <summary>
        /// Same steps as the other constructor, for the base constructor that takes only a context.
        /// No manager is stored by this class in either case.
        /// </summary>
        public LayoutPageBuilder(ScreenContext context) : base(context)
        {
            this.LayoutInfo = null;
            this.A();
            if (context != null)
                this.ApplySource(context);

            if (this.Display != null)
                this.LayoutInfo = this.Display.Profile;
        }

        /// <summary>
        /// Binds the screen to a context. The base source is applied first, then Display is read
        /// from the context, then LayoutInfo is copied from Display.Profile. LayoutInfo therefore
        /// always follows the display set on the same call.
        /// </summary>
        public void ApplySource(ScreenContext context)
        {
            // Requires a context whose GetDisplay() is non-null. The next lines dereference both
            // without further checks.
            Log.Assert(context != null && context.GetDisplay() != null, StringTable.Text29());
            // Runs before Display is assigned here, so anything the base step does sees the
            // previous Display value.
            base.ApplySource(context);
            this.Display = context.GetDisplay();
            // Reads Profile from the Display just assigned. A display returned without a profile
            // leaves LayoutInfo null.
            LayoutInfo = this.Display.Profile;
        }

        /// <summary>
        /// Applies the context, then hands this screen to the context together with the input
        /// event. It returns whatever AttachScreen reports. ApplySource runs first so Display and
        /// LayoutInfo are set before the context receives the screen.
        /// </summary>
        public bool Attach(ScreenContext context, InputEvent input)
        {
            Log.Assert(context != null, StringTable.Text29());
            // Repeats the context check through ApplySource's own assert and also requires a
            // non-null display.
            this.ApplySource(context);
            return context.AttachScreen(input, this);
        }

        /// <summary>
        /// These overrides do nothing, so state changes and messages passed to them have no effect
        /// on this screen.
        /// </summary>
        public override void A(object state) { }
        public override void a() { }

        public override void A(Message message) { }
        /// <summary>
        /// Returns false for every widget and pending request, without inspecting either.
        /// </summary>
        public  override bool A(Widget widget, Widget.PendingRequest request) { return false; }

        /// <summary>
        /// Builds the screen's workspace through the manager. It returns false when the manager is
        /// null or LoadLayout produced no workspace, and true otherwise. Page and widget failures
        /// inside LoadLayout do not change the result, because LoadLayout returns the workspace
        /// whenever it was created.
        /// </summary>
        public override bool A(GuiManager manager)
        {
            if (manager == null) 
            {
                Log.Error(StringTable.NoManagerMessage()); 
                return false;
            }
            // Passes the manager's own view factory. If that factory is null, LoadLayout asks the
            // manager again and then reports the missing factory.
            if (this.LoadLayout(manager, manager.GetViewFactory()) == null) return false;
            else return true;
        }

        /// <summary>
        /// Creates a workspace from a view factory, sets its layout from the manager and builds the
        /// matching page into it. The factory argument takes precedence; a null one falls back to
        /// manager.GetViewFactory(). It returns null, with Host left null, when the manager,
        /// factory or workspace is missing. Once the workspace exists, it is stored in Host and
        /// returned whether or not the page builder succeeded.
        /// </summary>
        public Workspace LoadLayout(GuiManager manager, ViewFactory factory)
        {
            // Cleared first so that every early return below leaves Host null rather than pointing
            // at an older workspace.
            this.Host = null;
            if (manager == null)
            {
                Log.Error(StringTable.NoManagerMessage()); 
                return null;
            }
            // Choose the factory. An explicit non-null argument wins; otherwise the manager's
            // factory is used and must be non-null.
            ViewFactory viewFactory;
            if (factory != null) viewFactory = factory;
            else
            {
                viewFactory = manager.GetViewFactory();
                if (viewFactory == null) 
                {
                    Log.Error(StringTable.NoFactoryMessage()); 
                    return null;
                }
            }
            // The workspace id comes from StringTable.WorkspaceId(). The same id is used on every
            // call, so repeated calls ask the factory for the same id.
            Workspace workspace = viewFactory.CreateWorkspace(StringTable.WorkspaceId());
            if (workspace != null)
            {
                bool handled = false;
                // Sets the workspace layout from the manager before dispatch. Each Build*Page then
                // sets its own layout again, and for a value none of them handles, desktop is set.
                workspace.SetLayout(manager.GetLayout());
                // The checks are separate ifs, each reading manager.GetLayout() again. Distinct
                // enum values mean at most one matches as long as the layout does not change
                // mid-call. Example: TabletPortrait fails the first three checks, builds the
                // tablet portrait page at the fourth and sets handled, so the desktop fallback
                // below is skipped.
                if (manager.GetLayout() == DeviceProfile.Layout.Desktop)
                {
                    this.BuildDesktopPage(workspace);
                    handled = true;
                }
                if (manager.GetLayout() == DeviceProfile.Layout.PhonePortrait)
                {
                    this.BuildPhonePortraitPage(workspace);
                    handled = true;
                }
                if (manager.GetLayout() == DeviceProfile.Layout.PhoneLandscape)
                {
                    this.BuildPhoneLandscapePage(workspace);
                    handled = true;
                }
                if (manager.GetLayout() == DeviceProfile.Layout.TabletPortrait)
                {
                    this.BuildTabletPortraitPage(workspace);
                    handled = true;
                }
                if (manager.GetLayout() == DeviceProfile.Layout.TabletLandscape)
                {
                    this.BuildTabletLandscapePage(workspace);
                    handled = true;
                }
                // Fallback for a layout value that none of the five checks matches: the desktop
                // page is built, and the workspace layout is switched to Desktop.
                if (handled == false)
                {
                    this.BuildDesktopPage(workspace);
                    handled = true;
                }
            }
            else 
            {
                // No workspace from the factory. The method returns before Host is assigned, so
                // Host keeps the null set on entry.
                Log.Error(StringTable.GetString6097()); 
                return null;
            }
            // Reached only with a non-null workspace. The return value of the Build*Page call
            // above is not checked, so a failed page still leaves Host set.
            this.Host = workspace;
            return workspace;
        }
        /// <summary>
        /// Rebuilds only the widget fields on a given panel for the given layout, using the same
        /// five-way dispatch and desktop fallback as LoadLayout. It neither creates a panel nor
        /// changes the workspace layout, Host or Page. It returns false only for a null panel.
        /// Because handled ends up true in every other case and the builders' results are ignored,
        /// a widget failure still returns true.
        /// </summary>
        public bool ApplyLayout(DeviceProfile.Layout layout, Panel panel)
        {
            if (panel == null)
            {
                // A null panel is reported through Log.Info with a null entry, not Log.Error. The
                // widget fields stay as they were, since no builder runs.
                Log.Info((Log.LogEntry)null);
                return false;
            }
            // handled records whether one of the five known layouts matched. It is then used as
            // the return value after the fallback forces it true.
            bool handled = false;
            if (layout == DeviceProfile.Layout.Desktop)
            {
                this.BuildDesktopWidgets(panel);
                handled = true;
            }
            if (layout == DeviceProfile.Layout.PhonePortrait)
            {
                this.BuildPhonePortraitWidgets(panel);
                handled = true;
            }
            if (layout == DeviceProfile.Layout.PhoneLandscape)
            {
                this.BuildPhoneLandscapeWidgets(panel);
                handled = true;
            }
            if (layout == DeviceProfile.Layout.TabletPortrait)
            {
                this.BuildTabletPortraitWidgets(panel);
                handled = true;
            }
            if (layout == DeviceProfile.Layout.TabletLandscape)
            {
                this.BuildTabletLandscapeWidgets(panel);
                handled = true;
            }
            // An unmatched layout value gets the desktop widgets, as LoadLayout does for pages.
            if (handled == false)
            {
                this.BuildDesktopWidgets(panel);
                handled = true;
            }
            return handled;
        }

        /// <summary>
        /// Adds the desktop page panel to the workspace and fills it with the desktop widgets. The
        /// workspace must be non-null: it is used without a check. The result is null if AddPanel
        /// fails. A widget failure is only logged; the panel is still owned and returned.
        /// </summary>
        public Panel BuildDesktopPage(Workspace workspace)
        {
            // Cleared first so that a failed AddPanel leaves Page null instead of the previous
            // page.
            this.Page = null;
            // Desktop options: BIY 0, BIy 640, BIZ 480, with the BiA, Bia and BiB flags false and
            // BiF, BiG, Bib, Bie, Bif, Big, BiH and Bih null. The other four builders set those
            // flags true and fill those fields. In all five builders BIY plus BIZ is 480: 0+480,
            // 50+430, 55+425, 35+445, 40+440.
            Panel.PageOptions options = new Panel.PageOptions { BIX = Panel.PageKind.Standard, BIx = 0f, BIY = 0f, BIy = 640f, BIZ = 480f, BIz = Panel.PageMode.Normal, BiA = false, Bia = false, BiB = false, BiC = StringTable.PlainStyle(), BiF = null, BiG = null, Bic = StringTable.PlainStyle(), BiD = StringTable.LargeFont(), Bib = null, Bie = null, Bif = null, Big = null, BiH = null, Bih = null };
            // Sets the layout before AddPanel, so the panel is added while the workspace is in the
            // desktop layout, even when LoadLayout reached here through the fallback.
            workspace.SetLayout(DeviceProfile.Layout.Desktop);
            this.Page = workspace.AddPanel(StringTable.PageId(), ref options);
            // On a null panel the method returns before setting colour or owner, and no widgets
            // are built.
            if (this.Page == null) { Log.Error(StringTable.PageFailedMessage()); return null; }
            // Desktop page uses full alpha 1 and left alignment. The four other page builders use
            // alpha 0.8 and centre alignment.
            this.Page.SetColour(1f, 1f, 1f, 1f);
            this.Page.SetScale(1f, 1f);
            this.Page.SetAlign(TextBlock.HorizontalAlign.Left);
            this.Page.SetOffset(0f, 0f);
            // Widgets are built after the panel's own look is set. A false result is reported
            // here, in addition to the message BuildDesktopWidgets logs itself, and does not stop
            // the owner being set.
            if (this.BuildDesktopWidgets(this.Page) == false) Log.Error(StringTable.WidgetsFailedMessage());
            // Ownership is set last, after the widgets exist, on every path where a panel was
            // created.
            this.Page.SetOwner(this);
            return this.Page;
        }

        /// <summary>
        /// Creates the desktop widget set on the panel and stores each widget in its field. It
        /// first nulls the fields it manages, so any widget that fails to create stays null rather
        /// than keeping an older instance. Every widget is attempted even after a failure. The
        /// method returns false if the panel is null or any widget came back null.
        /// </summary>
        public bool BuildDesktopWidgets(Panel panel)
        {
            // The reset runs before the panel check, so a null panel still leaves these fields
            // null.
            this.TitleLabel = null;

            this.SearchBox = null;
            this.InfoFrame = null;
            this.LogoImage = null;
            this.MarkerTop = null;
            this.MarkerBottom = null;
            this.RowOneLabel = null;
            this.RowOneValue = null;
            this.RowOneExtra = null;

            this.RowTwoLabel = null;
            this.RowTwoValue = null;
            this.RowTwoExtra = null;
            this.Divider = null;
            this.TotalLabel = null;
            this.TotalValue = null;
            this.BottomBar = null;

            this.SectionLabel = null;
            this.SectionFrame = null;

            this.ScrollBar = null;
            this.FooterBar = null;
            this.InfoHeader = null;
            this.SectionHeader = null;
            this.LeftPanel = null;
            this.RightPanel = null;
            this.CloseButton = null;

            // A null panel is reported and returns false after the fields are already cleared.
            if (panel == null)
            {
                Log.Error(StringTable.NoPanelMessage()); 
                return false;
            }

            // ok collects failures. Each failed widget sets it false, but the remaining widgets
            // are still created, and the error is logged once at the end.
            bool ok = true;

            // Large FrameStyle box at 215,105 sized 410 by 320. It spans x 215 to 625 and y 105 to
            // 425, behind the other desktop widgets placed within that range.
            this.TitleLabel = panel.GetWidgets().AddTextBox(StringTable.TitleId(), Widget.CommandCode.Two, StringTable.FrameStyle(), StringTable.Text29(), 215f, 105f, 410f, 320f);
            if (this.TitleLabel != null)
            {
                this.TitleLabel.SetFont(StringTable.DefaultFont());
                this.TitleLabel.SetColour(1f, 1f, 1f, 0.8f);
                this.TitleLabel.SetScale(1f, 1f);
                this.TitleLabel.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else ok = false;

            // Search box at x 228.56, the left edge shared by InfoFrame, BottomBar, SectionLabel,
            // SectionFrame and FooterBar. Its bottom edge, 112 + 23 = 135, is InfoFrame's top.
            this.SearchBox = panel.GetWidgets().AddTextBox(StringTable.GetString6098(), Widget.CommandCode.Two, StringTable.PlainStyle(), StringTable.GetString6099(), 228.56f, 112f, 303f, 23f);
            if (this.SearchBox != null)
            {
                this.SearchBox.SetFont(StringTable.DefaultFont());
                this.SearchBox.SetColour(1f, 1f, 1f, 0.8f);
                this.SearchBox.SetScale(1f, 1f);
                this.SearchBox.SetAlign(TextBlock.HorizontalAlign.Left);
                this.SearchBox.SetTooltip(StringTable.GetString6100());
            }
            else ok = false;
            // BoxStyle frame 382.4 wide. Its right edge, 228.56 + 382.4 = 610.96, is the right
            // edge CloseButton and RightPanel are aligned to.
            this.InfoFrame = panel.GetWidgets().AddTextBox(StringTable.GetString6101(), Widget.CommandCode.Two, StringTable.BoxStyle(), StringTable.Text29(), 228.56f, 135f, 382.4f, 86f);
            if (this.InfoFrame != null)
            {
                this.InfoFrame.SetFont(StringTable.DefaultFont()); 
                this.InfoFrame.SetColour(1f, 1f, 1f, 0.8f);
                this.InfoFrame.SetScale(1f, 1f);
                this.InfoFrame.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else ok = false;
            // The only widget created with CommandCode.Twelve. It sits inside InfoFrame: x 288 to
            // 349 and y 149 to 207, within 228.56 to 610.96 and 135 to 221.
            this.LogoImage = panel.GetWidgets().AddTextBox(StringTable.GetString6102(), Widget.CommandCode.Twelve, StringTable.PlainStyle(), StringTable.Text29(), 288f, 149f, 61f, 58f);
            if (this.LogoImage != null)
            {
                this.LogoImage.SetFont(StringTable.DefaultFont());
                this.LogoImage.SetColour(1f, 1f, 1f, 0.8f);
                this.LogoImage.SetScale(1f, 1f);
                this.LogoImage.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else ok = false;

            // MarkerTop and MarkerBottom share x 375 and size 21 by 15, placed 17 apart vertically
            // (150 and 167), near the two rows' y of 150 and 168.
            this.MarkerTop = panel.GetWidgets().AddTextBox(StringTable.GetString6103(), Widget.CommandCode.Two, StringTable.PlainStyle(), StringTable.Text29(), 375f, 150f, 21f, 15f);
            if (this.MarkerTop != null)
            {
                this.MarkerTop.SetFont(StringTable.DefaultFont());
                this.MarkerTop.SetColour(1f, 1f, 1f, 0.8f);
                this.MarkerTop.SetScale(1f, 1f);
                this.MarkerTop.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else ok = false;
            this.MarkerBottom = panel.GetWidgets().AddTextBox(StringTable.GetString6104(), Widget.CommandCode.Two, StringTable.PlainStyle(), StringTable.Text29(), 375f, 167f, 21f, 15f);
            if (this.MarkerBottom != null)
            {
                this.MarkerBottom.SetFont(StringTable.DefaultFont());
                this.MarkerBottom.SetColour(1f, 1f, 1f, 0.8f);
                this.MarkerBottom.SetScale(1f, 1f);
                this.MarkerBottom.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else ok = false;

            // Row one label column: x 370, 75 wide. The value column starts at 443 and the extra
            // column at 498, all 15 high at y 150.
            this.RowOneLabel = panel.GetWidgets().AddTextBox(StringTable.GetString6105(), Widget.CommandCode.Two, StringTable.PlainStyle(), StringTable.GetString6106(), 370f, 150f, 75f, 15f);
            if (this.RowOneLabel != null)
            {
                this.RowOneLabel.SetFont(StringTable.DefaultFont());
                this.RowOneLabel.SetColour(1f, 1f, 1f, 0.8f);
                this.RowOneLabel.SetScale(1f, 1f);
                this.RowOneLabel.SetAlign(TextBlock.HorizontalAlign.Center);
                this.RowOneLabel.SetTooltip(StringTable.GetString6107());
            }
            else ok = false;

            // The value column is shared by RowOneValue, RowTwoValue and TotalValue: all three are
            // at x 443 and 47 wide.
            this.RowOneValue = panel.GetWidgets().AddTextBox(StringTable.GetString6108(), Widget.CommandCode.Two, StringTable.PlainStyle(), StringTable.GetString6109(), 443f, 150f, 47f, 15f);
            if (this.RowOneValue != null)
            {
                this.RowOneValue.SetFont(StringTable.DefaultFont());
                this.RowOneValue.SetColour(1f, 1f, 1f, 0.8f);
                this.RowOneValue.SetScale(1f, 1f);
                this.RowOneValue.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else ok = false;

            this.RowOneExtra = panel.GetWidgets().AddTextBox(StringTable.GetString6110(), Widget.CommandCode.Two, StringTable.PlainStyle(), StringTable.GetString6111(), 498f, 150f, 55f, 15f);
            if (this.RowOneExtra != null)
            {
                this.RowOneExtra.SetFont(StringTable.DefaultFont());
                this.RowOneExtra.SetColour(1f, 1f, 1f, 0.8f);
                this.RowOneExtra.SetScale(1f, 1f);
                this.RowOneExtra.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else ok = false;


            // Row two repeats row one's columns at y 168, which is 150 plus the 15-high row plus
            // 3.
            this.RowTwoLabel = panel.GetWidgets().AddTextBox(StringTable.GetString6112(), Widget.CommandCode.Two, StringTable.PlainStyle(), StringTable.GetString6113(), 370f , 168f, 75f, 15f);
            if (this.RowTwoLabel != null)
            {
                this.RowTwoLabel.SetFont(StringTable.DefaultFont());
                this.RowTwoLabel.SetColour(1f, 1f, 1f, 0.8f);
                this.RowTwoLabel.SetScale(1f, 1f);
                this.RowTwoLabel.SetAlign(TextBlock.HorizontalAlign.Center);
                this.RowTwoLabel.SetTooltip(StringTable.GetString6114());
            }
            else ok = false;

            this.RowTwoValue = panel.GetWidgets().AddTextBox(StringTable.GetString6115(), Widget.CommandCode.Two, StringTable.PlainStyle(), StringTable.GetString6116(), 443f, 168f, 47f, 15f);
            if (this.RowTwoValue != null)
            {
                this.RowTwoValue.SetFont(StringTable.DefaultFont());
                this.RowTwoValue.SetColour(1f, 1f, 1f, 0.8f);
                this.RowTwoValue.SetScale(1f, 1f);
                this.RowTwoValue.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else ok = false;

            this.RowTwoExtra = panel.GetWidgets().AddTextBox(StringTable.GetString6117(), Widget.CommandCode.Two, StringTable.PlainStyle(), StringTable.GetString6118(), 498f, 168f, 55f, 15f);
            if (this.RowTwoExtra != null)
            {
                this.RowTwoExtra.SetFont(StringTable.DefaultFont());
                this.RowTwoExtra.SetColour(1f, 1f, 1f, 0.8f);
                this.RowTwoExtra.SetScale(1f, 1f);
                this.RowTwoExtra.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else ok = false;

            // Divider at y 186, just under row two (168 + 15 = 183). It is 117 wide and 2 high,
            // and TotalLabel follows at 192.
            this.Divider = panel.GetWidgets().AddTextBox(StringTable.GetString6119(), Widget.CommandCode.Two, StringTable.FrameStyle(), StringTable.Text29(), 376f, 186f, 117f, 2f);
            if (this.Divider != null)
            {
                this.Divider.SetFont(StringTable.DefaultFont());
                this.Divider.SetColour(1f, 1f, 1f, 0.8f);
                this.Divider.SetScale(1f, 1f);
                this.Divider.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else ok = false;

            // TotalLabel uses x 399 and width 47, unlike the row labels at 370 and 75, so it ends
            // at 446.
            this.TotalLabel = panel.GetWidgets().AddTextBox(StringTable.GetString6120(), Widget.CommandCode.Two, StringTable.PlainStyle(), StringTable.GetString6121(), 399f, 192f, 47f, 15f);
            if (this.TotalLabel != null)
            {
                this.TotalLabel.SetFont(StringTable.DefaultFont());
                this.TotalLabel.SetColour(1f, 1f, 1f, 0.8f);
                this.TotalLabel.SetScale(1f, 1f);
                this.TotalLabel.SetAlign(TextBlock.HorizontalAlign.Center);
                this.TotalLabel.SetTooltip(StringTable.GetString6122());
            }
            else ok = false;

            this.TotalValue = panel.GetWidgets().AddTextBox(StringTable.GetString6123(), Widget.CommandCode.Two, StringTable.PlainStyle(), StringTable.GetString6124(), 443f, 192f, 47f, 15f);
            if (this.TotalValue != null)
            {
                this.TotalValue.SetFont(StringTable.DefaultFont());
                this.TotalValue.SetColour(1f, 1f, 1f, 0.8f);
                this.TotalValue.SetScale(1f, 1f);
                this.TotalValue.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else ok = false;


            // CommandCode.Nine bar at alpha 0.7 and scale 0.9. It spans InfoFrame's full width
            // directly below it, from y 221 to 242.
            this.BottomBar = panel.GetWidgets().AddTextBox(StringTable.GetString6125(), Widget.CommandCode.Nine, StringTable.ButtonStyle(), StringTable.Text29(), 228.56f, 221f, 382.4f, 21f);
            if (this.BottomBar != null)
            {
                this.BottomBar.SetFont(StringTable.DefaultFont());
                this.BottomBar.SetColour(1f, 1f, 1f, 0.7f);
                this.BottomBar.SetScale(0.9f, 0.9f);
                this.BottomBar.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else ok = false;

            // Left-aligned on desktop; the other layouts centre it. It has a tooltip like the
            // other label widgets.
            this.SectionLabel = panel.GetWidgets().AddTextBox(StringTable.GetString6126(), Widget.CommandCode.Two, StringTable.PlainStyle(), StringTable.GetString6127(), 228.56f, 266f, 260f, 23f);
            if (this.SectionLabel != null)
            {
                this.SectionLabel.SetFont(StringTable.DefaultFont());
                this.SectionLabel.SetColour(1f, 1f, 1f, 0.8f);
                this.SectionLabel.SetScale(1f, 1f);
                this.SectionLabel.SetAlign(TextBlock.HorizontalAlign.Left);
                this.SectionLabel.SetTooltip(StringTable.GetString6128());
            }
            else ok = false;

            // Section frame from y 289 to 392 (289 + 103), the same x and width as InfoFrame.
            this.SectionFrame = panel.GetWidgets().AddTextBox(StringTable.GetString6129(), Widget.CommandCode.Two, StringTable.BoxStyle(), StringTable.Text29(), 228.56f, 289f, 382.4f, 103f);
            if (this.SectionFrame != null)
            {
                this.SectionFrame.SetFont(StringTable.DefaultFont());
                this.SectionFrame.SetColour(1f, 1f, 1f, 0.8f);
                this.SectionFrame.SetScale(1f, 1f);
                this.SectionFrame.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else ok = false;



            // The graph (a ColourSet) has its scale and alignment set through a cast to Widget.
            this.ScrollBar = (ColourSet)panel.GetWidgets().a(new ColourSet(panel, StringTable.GetString6130(), StringTable.PlainStyle(), 288.96f, 300f, 282.02f, 63f));
            // The cast leaves null as null, so this check catches a null result from the widget
            // list the same way as the AddTextBox checks do.
            if (this.ScrollBar != null)
            {
                this.ScrollBar.SetFont(StringTable.DefaultFont());
                this.ScrollBar.SetColour(1f, 1f, 1f, 0.7f);
                ((Widget)this.ScrollBar).SetScale(0.9f, 0.9f);
                ((Widget)this.ScrollBar).SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else ok = false;

            // Same style and size as BottomBar, placed at y 392 directly under SectionFrame.
            this.FooterBar = panel.GetWidgets().AddTextBox(StringTable.GetString6131(), Widget.CommandCode.Nine, StringTable.ButtonStyle(), StringTable.Text29(), 228.56f, 392f, 382.4f, 21f);
            if (this.FooterBar != null)
            {
                this.FooterBar.SetFont(StringTable.DefaultFont());
                this.FooterBar.SetColour(1f, 1f, 1f, 0.7f);
                this.FooterBar.SetScale(0.9f, 0.9f);
                this.FooterBar.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else ok = false;

            // Close button 45 by 19 at x 565.96, so its right edge, 565.96 + 45 = 610.96, lines up
            // with InfoFrame's. Unlike the other layouts, desktop does not hide it.
            this.CloseButton = panel.GetWidgets().AddTextBox(StringTable.GetString6060(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.GetString6060(), 565.96f, 113.87f, 45f, 19f);
            if (this.CloseButton != null)
            {
                this.CloseButton.SetFont(StringTable.DefaultFont());
                this.CloseButton.SetColour(1f, 1f, 1f, 0.7f);
                this.CloseButton.SetScale(0.75f, 0.9f);
                this.CloseButton.SetAlign(TextBlock.HorizontalAlign.Center);
                this.CloseButton.SetTooltip(StringTable.GetString6064());
            }
            else ok = false;

            // InfoHeader overlaps the two rows and the divider area (x 356.78 to 482.78, y 165.8
            // to 190.8). It is added after them, later in the widget list.
            this.InfoHeader = panel.GetWidgets().AddTextBox(StringTable.GetString6132(), Widget.CommandCode.Two, StringTable.PlainStyle(), StringTable.GetString6133(), 356.78f, 165.8f, 126f, 25f);
            if(this.InfoHeader != null)
            {
                this.InfoHeader.SetFont(StringTable.DefaultFont());
                this.InfoHeader.SetColour(1f, 1f, 1f, 0.8f);
                this.InfoHeader.SetScale(1f, 1f);
                this.InfoHeader.SetAlign(TextBlock.HorizontalAlign.Center);
                this.InfoHeader.SetTooltip(StringTable.GetString6134());
            }
            else ok = false;

            // Placed over the section area at y 329.46. It is given the same text call as
            // InfoHeader.
            this.SectionHeader = panel.GetWidgets().AddTextBox(StringTable.GetString6135(), Widget.CommandCode.Two, StringTable.PlainStyle(), StringTable.GetString6133(), 356.73f, 329.46f, 126f, 21f);
            if (this.SectionHeader != null)
            {
                this.SectionHeader.SetFont(StringTable.DefaultFont());
                this.SectionHeader.SetColour(1f, 1f, 1f, 0.8f);
                this.SectionHeader.SetScale(1f, 1f);
                this.SectionHeader.SetAlign(TextBlock.HorizontalAlign.Center);
                this.SectionHeader.SetTooltip(StringTable.GetString6136());
            }
            else ok = false;

            // LeftPanel spans x 495 to 545 and RightPanel 560.96 to 610.96 on the row at y 267.
            // Both use the 0.75 by 0.9 scale that CloseButton uses on desktop.
            this.LeftPanel = panel.GetWidgets().AddTextBox(StringTable.GetString6137(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.GetString6138(), 495f, 267f, 50f, 19f);
            if (this.LeftPanel != null)
            {
                this.LeftPanel.SetFont(StringTable.DefaultFont());
                this.LeftPanel.SetColour(1f, 1f, 1f, 0.7f);
                this.LeftPanel.SetScale(0.75f, 0.9f);
                this.LeftPanel.SetAlign(TextBlock.HorizontalAlign.Center);
                this.LeftPanel.SetTooltip(StringTable.GetString6139());
            }
            else ok = false;

            this.RightPanel = panel.GetWidgets().AddTextBox(StringTable.GetString6140(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.GetString6141(), 560.96f, 267f, 50f, 19f);
            if (this.RightPanel != null)
            {
                this.RightPanel.SetFont(StringTable.DefaultFont());
                this.RightPanel.SetColour(1f, 1f, 1f, 0.7f);
                this.RightPanel.SetScale(0.75f, 0.9f);
                this.RightPanel.SetAlign(TextBlock.HorizontalAlign.Center);
                this.RightPanel.SetTooltip(StringTable.GetString6142());
            }
            else ok = false;

            // One error for any number of failed widgets. The widgets that did succeed remain in
            // their fields and on the panel.
            if (ok == false) { Log.Error(StringTable.WidgetFailedMessage()); return false; }
            return true;
        }

        /// <summary>
        /// Phone portrait counterpart of BuildDesktopPage: same steps in the same order, with
        /// different options, alpha 0.8 and centre alignment.
        /// </summary>
        public Panel BuildPhonePortraitPage(Workspace workspace)
        {
            this.Page = null;
            // Phone portrait options: BIY 50 and BIZ 430. BiA, Bia and BiB are true, and the
            // style, text and id fields are filled from StringTable. Bif and Bih use the same
            // calls as CloseButton's text and tooltip.
            Panel.PageOptions options = new Panel.PageOptions { BIX = Panel.PageKind.Standard, BIx = 0f, BIY = 50f, BIy = 640f, BIZ = 430f, BIz = Panel.PageMode.Normal, BiA = true, Bia = true, BiB = true, BiC = StringTable.ButtonStyle(), BiF = StringTable.ButtonStyle(), BiG = StringTable.ButtonStyle(), Bic = StringTable.ButtonStyle(), BiD = StringTable.DefaultFont(), Bib = StringTable.GetString6143(), Bie = StringTable.ScrollStyle(), Bif = StringTable.GetString6060(), Big = StringTable.GetString6144(), BiH = StringTable.ReturnId(), Bih = StringTable.GetString6064() };
            workspace.SetLayout(DeviceProfile.Layout.PhonePortrait);
            this.Page = workspace.AddPanel(StringTable.PageId(), ref options);
            if (this.Page == null) { Log.Error(StringTable.PageFailedMessage()); return null; }
            this.Page.SetColour(1f, 1f, 1f, 0.8f);
            this.Page.SetScale(1f, 1f);
            this.Page.SetAlign(TextBlock.HorizontalAlign.Center);
            this.Page.SetOffset(0f, 0f);
            // A widget failure is logged here and in the builder, but the panel is still owned and
            // returned.
            if (this.BuildPhonePortraitWidgets(this.Page) == false) Log.Error(StringTable.WidgetsFailedMessage());
            this.Page.SetOwner(this);
            return this.Page;
        }

        /// <summary>
        /// Creates the phone portrait widget set. Most content widgets use alpha 0.7 and scale 0.9,
        /// and the row labels are right-aligned. BackButton, HomeButton, HelpButton and CloseButton
        /// are hidden right after creation. Like the desktop builder, it clears its fields first,
        /// attempts every widget, and returns false on a null panel or any failed widget.
        /// </summary>
        public bool BuildPhonePortraitWidgets(Panel panel)
        {
            // This reset covers BackButton, HomeButton and HelpButton, which this builder creates.
            // TitleLabel is not in the list because this builder does not create it.
            this.BackButton = null;
            this.HomeButton = null;

            this.SearchBox = null;
            this.InfoFrame = null;
            this.LogoImage = null;
            this.MarkerTop = null;
            this.MarkerBottom = null;
            this.RowOneLabel = null;
            this.RowOneValue = null;
            this.RowOneExtra = null;

            this.RowTwoLabel = null;
            this.RowTwoValue = null;
            this.RowTwoExtra = null;
            this.Divider = null;
            this.TotalLabel = null;
            this.TotalValue = null;
            this.BottomBar = null;

            this.SectionLabel = null;
            this.SectionFrame = null;

            this.ScrollBar = null;
            this.FooterBar = null;
            this.InfoHeader = null;
            this.SectionHeader = null;
            this.LeftPanel = null;
            this.RightPanel = null;

            this.CloseButton = null;
                        
            this.HelpButton = null;

            if (panel == null)
            {
                Log.Error(StringTable.NoPanelMessage()); 
                return false;
            }

            bool ok = true;

            // BackButton, HomeButton and HelpButton use the same rectangle, 20,15 sized 199.92 by
            // 36.19. All three are hidden, so they stack invisibly in one spot. BackButton alone
            // uses scale 1.3 and the GetString6146 text.
            this.BackButton = panel.GetWidgets().AddTextBox(StringTable.GetString6145(), Widget.CommandCode.One, StringTable.IconStyle(), StringTable.GetString6146(), 20f, 15f, 199.92f, 36.19f);
            if (this.BackButton != null)
            {
                this.BackButton.SetFont(StringTable.DefaultFont());
                this.BackButton.SetColour(1f, 1f, 1f, 0.8f);
                this.BackButton.SetScale(1.3f, 1.3f);
                this.BackButton.SetAlign(TextBlock.HorizontalAlign.Center);
                this.BackButton.Hide();
            } else ok = false;
            // HomeButton is given Text29 as its text and IconStyle, the style BackButton uses, at
            // scale 1.
            this.HomeButton = panel.GetWidgets().AddTextBox(StringTable.HomeId(), Widget.CommandCode.One, StringTable.IconStyle(), StringTable.Text29(), 20f, 15f, 199.92f, 36.19f);
            if (this.HomeButton != null)
            {
                this.HomeButton.SetFont(StringTable.DefaultFont());
                this.HomeButton.SetColour(1f, 1f, 1f, 0.8f);
                this.HomeButton.SetScale(1f, 1f);
                this.HomeButton.SetAlign(TextBlock.HorizontalAlign.Center);
                this.HomeButton.Hide();
            }
            else ok = false;

            // The search box is centred across 640: 67.14 + 505.71 + 67.14 = 639.99. The same x
            // and width recur for SectionLabel here and for several widgets in the landscape and
            // tablet layouts.
            this.SearchBox = panel.GetWidgets().AddTextBox(StringTable.GetString6098(), Widget.CommandCode.Two, StringTable.PlainStyle(), StringTable.GetString6099(), 67.14f, 18f, 505.71f, 20f);
            if (this.SearchBox != null)
            {
                this.SearchBox.SetFont(StringTable.DefaultFont());
                this.SearchBox.SetColour(1f, 1f, 1f, 0.7f);
                this.SearchBox.SetScale(0.9f, 0.9f);
                this.SearchBox.SetAlign(TextBlock.HorizontalAlign.Center);
                this.SearchBox.SetTooltip(StringTable.GetString6100());
            }
            else ok = false;
            // InfoFrame spans 35 to 605 (35 + 570). That leaves 35 on each side of 640, and it
            // ends at y 147.27, just above BottomBar at 150.
            this.InfoFrame = panel.GetWidgets().AddTextBox(StringTable.GetString6101(), Widget.CommandCode.Two, StringTable.BoxStyle(), StringTable.Text29(), 35f, 40f, 570f, 107.27f);
            if (this.InfoFrame != null)
            {
                this.InfoFrame.SetFont(StringTable.DefaultFont());
                this.InfoFrame.SetColour(1f, 1f, 1f, 0.7f);
                this.InfoFrame.SetScale(0.9f, 0.9f);
                this.InfoFrame.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else ok = false;

            // The CommandCode.Twelve widget, 160 by 89 at 45,50, sits inside InfoFrame's left
            // part.
            this.LogoImage = panel.GetWidgets().AddTextBox(StringTable.GetString6102(), Widget.CommandCode.Twelve, StringTable.PlainStyle(), StringTable.Text29(), 45f, 50f, 160f, 89f);
            if (this.LogoImage != null)
            {
                this.LogoImage.SetFont(StringTable.DefaultFont());
                this.LogoImage.SetColour(1f, 1f, 1f, 0.7f);
                this.LogoImage.SetScale(0.9f, 0.9f);
                this.LogoImage.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else ok = false;


            // The markers are 27.33 wide at x 209.67, so they end at 237.00. The rows below them
            // are 25 apart (55 and 80).
            this.MarkerTop = panel.GetWidgets().AddTextBox(StringTable.GetString6103(), Widget.CommandCode.Two, StringTable.PlainStyle(), StringTable.Text29(), 209.67f, 55f, 27.33f, 23f);
            if (this.MarkerTop != null)
            {
                this.MarkerTop.SetFont(StringTable.DefaultFont());
                this.MarkerTop.SetColour(1f, 1f, 1f, 0.7f);
                this.MarkerTop.SetScale(0.9f, 0.9f);
                this.MarkerTop.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else ok = false;

            this.MarkerBottom = panel.GetWidgets().AddTextBox(StringTable.GetString6104(), Widget.CommandCode.Two, StringTable.PlainStyle(), StringTable.Text29(), 209.67f, 80f, 27.33f, 23f);
            if (this.MarkerBottom != null)
            {
                this.MarkerBottom.SetFont(StringTable.DefaultFont());
                this.MarkerBottom.SetColour(1f, 1f, 1f, 0.7f);
                this.MarkerBottom.SetScale(0.9f, 0.9f);
                this.MarkerBottom.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else ok = false;

            // Label column 233.04 to 328, value 339 to 415, extra 425 to 519. The gaps between
            // columns are 11 and 10, and the labels are right-aligned toward the values.
            this.RowOneLabel = panel.GetWidgets().AddTextBox(StringTable.GetString6105(), Widget.CommandCode.Two, StringTable.PlainStyle(), StringTable.GetString6106(), 233.04f, 55f, 94.96f, 23f);
            if (this.RowOneLabel != null)
            {
                this.RowOneLabel.SetFont(StringTable.DefaultFont());
                this.RowOneLabel.SetColour(1f, 1f, 1f, 0.7f);
                this.RowOneLabel.SetScale(0.9f, 0.9f);
                this.RowOneLabel.SetAlign(TextBlock.HorizontalAlign.Right);
                this.RowOneLabel.SetTooltip(StringTable.GetString6107());
            }
            else ok = false;

            this.RowOneValue = panel.GetWidgets().AddTextBox(StringTable.GetString6108(), Widget.CommandCode.Two, StringTable.PlainStyle(), StringTable.GetString6109(), 339f, 55f, 76f, 23f);
            if (this.RowOneValue != null)
            {
                this.RowOneValue.SetFont(StringTable.DefaultFont());
                this.RowOneValue.SetColour(1f, 1f, 1f, 0.7f);
                this.RowOneValue.SetScale(0.9f, 0.9f);
                this.RowOneValue.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else ok = false;

            this.RowOneExtra = panel.GetWidgets().AddTextBox(StringTable.GetString6110(), Widget.CommandCode.Two, StringTable.PlainStyle(), StringTable.GetString6111(), 425f, 55f, 94f, 23f);
            if (this.RowOneExtra != null)
            {
                this.RowOneExtra.SetFont(StringTable.DefaultFont());
                this.RowOneExtra.SetColour(1f, 1f, 1f, 0.7f);
                this.RowOneExtra.SetScale(0.9f, 0.9f);
                this.RowOneExtra.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else ok = false;


            // Row two sits 30 below row one (55 to 85), and each row is 23 high.
            this.RowTwoLabel = panel.GetWidgets().AddTextBox(StringTable.GetString6112(), Widget.CommandCode.Two, StringTable.PlainStyle(), StringTable.GetString6113(), 233.04f, 85f, 94.96f, 23f);
            if (this.RowTwoLabel != null)
            {
                this.RowTwoLabel.SetFont(StringTable.DefaultFont());
                this.RowTwoLabel.SetColour(1f, 1f, 1f, 0.7f);
                this.RowTwoLabel.SetScale(0.9f, 0.9f);
                this.RowTwoLabel.SetAlign(TextBlock.HorizontalAlign.Right);
                this.RowTwoLabel.SetTooltip(StringTable.GetString6114());
            }
            else ok = false;

            this.RowTwoValue = panel.GetWidgets().AddTextBox(StringTable.GetString6115(), Widget.CommandCode.Two, StringTable.PlainStyle(), StringTable.GetString6116(), 339f, 85f, 76f, 23f);
            if (this.RowTwoValue != null)
            {
                this.RowTwoValue.SetFont(StringTable.DefaultFont());
                this.RowTwoValue.SetColour(1f, 1f, 1f, 0.7f);
                this.RowTwoValue.SetScale(0.9f, 0.9f);
                this.RowTwoValue.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else ok = false;

            this.RowTwoExtra = panel.GetWidgets().AddTextBox(StringTable.GetString6117(), Widget.CommandCode.Two, StringTable.PlainStyle(), StringTable.GetString6118(), 425f, 85f, 94f, 23f);
            if (this.RowTwoExtra != null)
            {
                this.RowTwoExtra.SetFont(StringTable.DefaultFont());
                this.RowTwoExtra.SetColour(1f, 1f, 1f, 0.7f);
                this.RowTwoExtra.SetScale(0.9f, 0.9f);
                this.RowTwoExtra.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else ok = false;


            // The divider at y 110 (85 + 23 = 108, plus 2) is 296 wide and 5 high. The total row
            // follows at 115.
            this.Divider = panel.GetWidgets().AddTextBox(StringTable.GetString6119(), Widget.CommandCode.Two, StringTable.FrameStyle(), StringTable.Text29(), 241f, 110f, 296f, 5f);
            if (this.Divider != null)
            {
                this.Divider.SetFont(StringTable.DefaultFont());
                this.Divider.SetColour(1f, 1f, 1f, 0.7f);
                this.Divider.SetScale(0.9f, 0.9f);
                this.Divider.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else ok = false;


            // The total row reuses the row label and value columns at y 115. There is no extra
            // column for totals.
            this.TotalLabel = panel.GetWidgets().AddTextBox(StringTable.GetString6120(), Widget.CommandCode.Two, StringTable.PlainStyle(), StringTable.GetString6121(), 233.04f, 115f, 94.96f, 23f);
            if (this.TotalLabel != null)
            {
                this.TotalLabel.SetFont(StringTable.DefaultFont());
                this.TotalLabel.SetColour(1f, 1f, 1f, 0.7f);
                this.TotalLabel.SetScale(0.9f, 0.9f);
                this.TotalLabel.SetAlign(TextBlock.HorizontalAlign.Right);
                this.TotalLabel.SetTooltip(StringTable.GetString6122());
            }
            else ok = false;

            this.TotalValue = panel.GetWidgets().AddTextBox(StringTable.GetString6123(), Widget.CommandCode.Two, StringTable.PlainStyle(), StringTable.GetString6124(), 339f, 115f, 76f, 23f);
            if (this.TotalValue != null)
            {
                this.TotalValue.SetFont(StringTable.DefaultFont());
                this.TotalValue.SetColour(1f, 1f, 1f, 0.7f);
                this.TotalValue.SetScale(0.9f, 0.9f);
                this.TotalValue.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else ok = false;

            // A 600-wide bar from x 20 to 620. With SetAutoFit(true), its final size depends on
            // that setting rather than only the 600 by 45 given here.
            this.BottomBar = panel.GetWidgets().AddTextBox(StringTable.GetString6125(), Widget.CommandCode.Nine, StringTable.ButtonStyle(), StringTable.Text29(), 20f, 150f, 600f, 45f);
            if (this.BottomBar != null)
            {
                // AutoFit is applied before font, colour and scale, as it is for every widget that
                // uses it in this file.
                this.BottomBar.SetAutoFit(true);
                this.BottomBar.SetFont(StringTable.DefaultFont());
                this.BottomBar.SetColour(1f, 1f, 1f, 0.7f);
                this.BottomBar.SetScale(0.9f, 0.9f);
                this.BottomBar.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else ok = false;

            this.SectionLabel = panel.GetWidgets().AddTextBox(StringTable.GetString6126(), Widget.CommandCode.Two, StringTable.PlainStyle(), StringTable.GetString6127(), 66.14f, 213f, 505.71f, 20f);
            if (this.SectionLabel != null)
            {
                this.SectionLabel.SetFont(StringTable.DefaultFont());
                this.SectionLabel.SetColour(1f, 1f, 1f, 0.7f);
                this.SectionLabel.SetScale(0.9f, 0.9f);
                this.SectionLabel.SetAlign(TextBlock.HorizontalAlign.Center);
                this.SectionLabel.SetTooltip(StringTable.GetString6128());
            }
            else ok = false;

            // The section frame spans 15 to 515 and 235 to 355. The LeftPanel and RightPanel
            // buttons occupy the strip from 520 to 625 beside it.
            this.SectionFrame = panel.GetWidgets().AddTextBox(StringTable.GetString6129(), Widget.CommandCode.Two, StringTable.BoxStyle(), StringTable.Text29(), 15f, 235f, 500f, 120f);
            if (this.SectionFrame != null)
            {
                this.SectionFrame.SetFont(StringTable.DefaultFont());
                this.SectionFrame.SetColour(1f, 1f, 1f, 0.7f);
                this.SectionFrame.SetScale(0.9f, 0.9f);
                this.SectionFrame.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else ok = false;



            // Built into the section frame area: 109 to 452 and 249 to 345. It uses scale 0.7,
            // smaller than the desktop 0.9.
            this.ScrollBar = (ColourSet)panel.GetWidgets().a(new ColourSet(panel, StringTable.GetString6130(), StringTable.PlainStyle(), 109f, 249f, 343f, 96f));
            if (this.ScrollBar != null)
            {
                this.ScrollBar.SetFont(StringTable.DefaultFont());
                this.ScrollBar.SetColour(1f, 1f, 1f, 0.7f);
                ((Widget)this.ScrollBar).SetScale(0.7f, 0.7f);
                ((Widget)this.ScrollBar).SetAlign(TextBlock.HorizontalAlign.Center);
            
            }
            else ok = false;

            // Footer placed at y 360, 5 below the section frame's bottom (235 + 120 = 355). It is
            // auto-fitted like BottomBar.
            this.FooterBar = panel.GetWidgets().AddTextBox(StringTable.GetString6131(), Widget.CommandCode.Nine, StringTable.ButtonStyle(), StringTable.Text29(), 20f, 360f, 600f, 45f);
            if (this.FooterBar != null)
            {
                this.FooterBar.SetAutoFit(true);
                this.FooterBar.SetFont(StringTable.DefaultFont());
                this.FooterBar.SetColour(1f, 1f, 1f, 0.7f);
                this.FooterBar.SetScale(0.9f, 0.9f);
                this.FooterBar.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else ok = false;

            // InfoHeader lies over the rows at 180.08,80, sized 279.85 by 28. It is added after
            // them, as on desktop.
            this.InfoHeader = panel.GetWidgets().AddTextBox(StringTable.GetString6132(), Widget.CommandCode.Two, StringTable.PlainStyle(), StringTable.GetString6133(), 180.08f, 80f, 279.85f, 28f);
            if (this.InfoHeader != null)
            {
                this.InfoHeader.SetFont(StringTable.DefaultFont());
                this.InfoHeader.SetColour(1f, 1f, 1f, 0.7f);
                this.InfoHeader.SetScale(0.9f, 0.9f);
                this.InfoHeader.SetAlign(TextBlock.HorizontalAlign.Center);
                this.InfoHeader.SetTooltip(StringTable.GetString6134());
            }
            else ok = false;

            this.SectionHeader = panel.GetWidgets().AddTextBox(StringTable.GetString6135(), Widget.CommandCode.Two, StringTable.PlainStyle(), StringTable.GetString6133(), 115f, 280f, 300f, 28f);
            if (this.SectionHeader != null)
            {
                this.SectionHeader.SetFont(StringTable.DefaultFont());
                this.SectionHeader.SetColour(1f, 1f, 1f, 0.7f);
                this.SectionHeader.SetScale(0.9f, 0.9f);
                this.SectionHeader.SetAlign(TextBlock.HorizontalAlign.Center);
                this.SectionHeader.SetTooltip(StringTable.GetString6134());
            }
            else ok = false;


            // LeftPanel and RightPanel stack vertically at x 520 (y 235 and 285, each 45 high),
            // both with AutoFit.
            this.LeftPanel = panel.GetWidgets().AddTextBox(StringTable.GetString6137(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.GetString6138(), 520f, 235f, 105f, 45f);
            if (this.LeftPanel != null)
            {
                this.LeftPanel.SetAutoFit(true);
                this.LeftPanel.SetFont(StringTable.DefaultFont());
                this.LeftPanel.SetColour(1f, 1f, 1f, 0.7f);
                this.LeftPanel.SetScale(0.9f, 0.9f);
                this.LeftPanel.SetAlign(TextBlock.HorizontalAlign.Center);
                this.LeftPanel.SetTooltip(StringTable.GetString6139());
            }
            else ok = false;

            this.RightPanel = panel.GetWidgets().AddTextBox(StringTable.GetString6140(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.GetString6141(), 520f, 285f, 105f, 45f);
            if (this.RightPanel != null)
            {
                this.RightPanel.SetAutoFit(true);
                this.RightPanel.SetFont(StringTable.DefaultFont());
                this.RightPanel.SetColour(1f, 1f, 1f, 0.7f);
                this.RightPanel.SetScale(0.9f, 0.9f);
                this.RightPanel.SetAlign(TextBlock.HorizontalAlign.Center);
                this.RightPanel.SetTooltip(StringTable.GetString6142());
            }
            else ok = false;

            // The size is written as sums: 80 + 21.36 = 101.36 wide and 20 + 15.66 = 35.66 high.
            // It is placed at 525,15 and hidden right after creation.
            this.CloseButton = panel.GetWidgets().AddTextBox(StringTable.GetString6060(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.GetString6060(), 525f, 15f, 80f + 21.36f, 20f + 15.66f);
            if (this.CloseButton != null)
            {
                this.CloseButton.SetFont(StringTable.DefaultFont());
                this.CloseButton.SetColour(1f, 1f, 1f, 0.7f);
                this.CloseButton.SetScale(0.9f, 0.9f);
                this.CloseButton.SetAlign(TextBlock.HorizontalAlign.Center);
                this.CloseButton.Hide();
            }
            else ok = false;


            // Uses HelpId and HelpText, with the same rectangle as BackButton and HomeButton. It
            // is hidden at creation.
            this.HelpButton = panel.GetWidgets().AddTextBox(StringTable.HelpId(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.HelpText(), 20f, 15f, 199.92f, 36.19f);
            if (this.HelpButton != null)
            {
                this.HelpButton.SetFont(StringTable.DefaultFont());
                this.HelpButton.SetColour(1f, 1f, 1f, 0.8f);
                this.HelpButton.SetScale(1f, 1f);
                this.HelpButton.SetAlign(TextBlock.HorizontalAlign.Center);
                this.HelpButton.Hide();
            }
            else ok = false;

            // One error for all failed widgets. Successful widgets keep their fields and panel
            // entries.
            if (ok == false) { Log.Error(StringTable.WidgetFailedMessage()); return false; }
            return true;
        }

        /// <summary>
        /// Phone landscape counterpart of BuildDesktopPage. Its options differ from phone portrait
        /// only in BIY 55 and BIZ 425.
        /// </summary>
        public Panel BuildPhoneLandscapePage(Workspace workspace)
        {
            this.Page = null;
            // Same option values as phone portrait apart from BIY and BIZ. Their sum, 55 + 425 =
            // 480, matches the other builders.
            Panel.PageOptions options = new Panel.PageOptions { BIX = Panel.PageKind.Standard, BIx = 0f, BIY = 55f, BIy = 640f, BIZ = 425f, BIz = Panel.PageMode.Normal, BiA = true, Bia = true, BiB = true, BiC = StringTable.ButtonStyle(), BiF = StringTable.ButtonStyle(), BiG = StringTable.ButtonStyle(), Bic = StringTable.ButtonStyle(), BiD = StringTable.DefaultFont(), Bib = StringTable.GetString6143(), Bie = StringTable.ScrollStyle(), Bif = StringTable.GetString6060(), Big = StringTable.GetString6144(), BiH = StringTable.ReturnId(), Bih = StringTable.GetString6064() };
            workspace.SetLayout(DeviceProfile.Layout.PhoneLandscape);
            this.Page = workspace.AddPanel(StringTable.PageId(), ref options);
            if (this.Page == null) { Log.Error(StringTable.PageFailedMessage()); return null; }
            this.Page.SetColour(1f, 1f, 1f, 0.8f);
            this.Page.SetScale(1f, 1f);
            this.Page.SetAlign(TextBlock.HorizontalAlign.Center);
            this.Page.SetOffset(0f, 0f);
            if (this.BuildPhoneLandscapeWidgets(this.Page) == false) Log.Error(StringTable.WidgetsFailedMessage());
            this.Page.SetOwner(this);
            return this.Page;
        }

        /// <summary>
        /// Creates the phone landscape widget set. The content rows use the phone portrait
        /// positions, while the boxes and bars use the centred 67.14 to 572.85 span. None of the
        /// bars or side buttons get AutoFit here. CloseButton becomes a toggle with its own hover
        /// colour and is hidden like the other corner buttons.
        /// </summary>
        public bool BuildPhoneLandscapeWidgets(Panel panel)
        {
            this.BackButton = null;
            this.HomeButton = null;

            this.SearchBox = null;
            this.InfoFrame = null;
            this.LogoImage = null;
            this.MarkerTop = null;
            this.MarkerBottom = null;
            this.RowOneLabel = null;
            this.RowOneValue = null;
            this.RowOneExtra = null;

            this.RowTwoLabel = null;
            this.RowTwoValue = null;
            this.RowTwoExtra = null;
            this.Divider = null;
            this.TotalLabel = null;
            this.TotalValue = null;
            this.BottomBar = null;

            this.SectionLabel = null;
            this.SectionFrame = null;

            this.ScrollBar = null;
            this.FooterBar = null;
            this.InfoHeader = null;
            this.SectionHeader = null;
            this.LeftPanel = null;
            this.RightPanel = null;

            this.CloseButton = null;

            this.HelpButton = null;

            if (panel == null)
            {
                Log.Error(StringTable.NoPanelMessage()); 
                return false;
            }

            bool ok = true;

            // BackButton, HomeButton and HelpButton share 10,10 sized 100.49 by 45.79 here, and
            // all three are hidden.
            this.BackButton = panel.GetWidgets().AddTextBox(StringTable.GetString6145(), Widget.CommandCode.One, StringTable.IconStyle(), StringTable.GetString6146(), 10f, 10f, 100.49f, 45.79f);
            if (this.BackButton != null)
            {
                this.BackButton.SetFont(StringTable.DefaultFont());
                this.BackButton.SetColour(1f, 1f, 1f, 0.8f);
                this.BackButton.SetScale(1.3f, 1.3f);
                this.BackButton.SetAlign(TextBlock.HorizontalAlign.Center);
                this.BackButton.Hide();
            }
            else ok = false;
            this.HomeButton = panel.GetWidgets().AddTextBox(StringTable.HomeId(), Widget.CommandCode.One, StringTable.IconStyle(), StringTable.Text29(), 10f, 10f, 100.49f, 45.79f);
            if (this.HomeButton != null)
            {
                this.HomeButton.SetFont(StringTable.DefaultFont());
                this.HomeButton.SetColour(1f, 1f, 1f, 0.8f);
                this.HomeButton.SetScale(1f, 1f);
                this.HomeButton.SetAlign(TextBlock.HorizontalAlign.Center);
                this.HomeButton.Hide();
            }
            else ok = false;

            // Search box 30 high at y 9, ending at 39, just above InfoFrame at 40.
            this.SearchBox = panel.GetWidgets().AddTextBox(StringTable.GetString6098(), Widget.CommandCode.Two, StringTable.PlainStyle(), StringTable.GetString6099(), 67.14f, 9f, 505.71f, 30f);
            if (this.SearchBox != null)
            {
                this.SearchBox.SetFont(StringTable.DefaultFont());
                this.SearchBox.SetColour(1f, 1f, 1f, 0.7f);
                this.SearchBox.SetScale(0.9f, 0.9f);
                this.SearchBox.SetAlign(TextBlock.HorizontalAlign.Center);
                this.SearchBox.SetTooltip(StringTable.GetString6100());
            }
            else ok = false;
            // Unlike phone portrait, InfoFrame here uses the centred 67.14 x and 505.71 width.
            this.InfoFrame = panel.GetWidgets().AddTextBox(StringTable.GetString6101(), Widget.CommandCode.Two, StringTable.BoxStyle(), StringTable.Text29(), 67.14f, 40f, 505.71f, 107.27f);
            if (this.InfoFrame != null)
            {
                this.InfoFrame.SetFont(StringTable.DefaultFont());
                this.InfoFrame.SetColour(1f, 1f, 1f, 0.7f);
                this.InfoFrame.SetScale(0.9f, 0.9f);
                this.InfoFrame.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else ok = false;

            this.LogoImage = panel.GetWidgets().AddTextBox(StringTable.GetString6102(), Widget.CommandCode.Twelve, StringTable.PlainStyle(), StringTable.Text29(), 128f, 50f, 75f, 89f);
            if (this.LogoImage != null)
            {
                this.LogoImage.SetFont(StringTable.DefaultFont());
                this.LogoImage.SetColour(1f, 1f, 1f, 0.7f);
                this.LogoImage.SetScale(0.9f, 0.9f);
                this.LogoImage.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else ok = false;


            this.MarkerTop = panel.GetWidgets().AddTextBox(StringTable.GetString6103(), Widget.CommandCode.Two, StringTable.PlainStyle(), StringTable.Text29(), 209.67f, 55f, 27.33f, 23f);
            if (this.MarkerTop != null)
            {
                this.MarkerTop.SetFont(StringTable.DefaultFont());
                this.MarkerTop.SetColour(1f, 1f, 1f, 0.7f);
                this.MarkerTop.SetScale(0.9f, 0.9f);
                this.MarkerTop.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else ok = false;

            this.MarkerBottom = panel.GetWidgets().AddTextBox(StringTable.GetString6104(), Widget.CommandCode.Two, StringTable.PlainStyle(), StringTable.Text29(), 209.67f, 80f, 27.33f, 23f);
            if (this.MarkerBottom != null)
            {
                this.MarkerBottom.SetFont(StringTable.DefaultFont());
                this.MarkerBottom.SetColour(1f, 1f, 1f, 0.7f);
                this.MarkerBottom.SetScale(0.9f, 0.9f);
                this.MarkerBottom.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else ok = false;

            this.RowOneLabel = panel.GetWidgets().AddTextBox(StringTable.GetString6105(), Widget.CommandCode.Two, StringTable.PlainStyle(), StringTable.GetString6106(), 233.04f, 55f, 94.96f, 23f);
            if (this.RowOneLabel != null)
            {
                this.RowOneLabel.SetFont(StringTable.DefaultFont());
                this.RowOneLabel.SetColour(1f, 1f, 1f, 0.7f);
                this.RowOneLabel.SetScale(0.9f, 0.9f);
                this.RowOneLabel.SetAlign(TextBlock.HorizontalAlign.Right);
                this.RowOneLabel.SetTooltip(StringTable.GetString6107());
            }
            else ok = false;

            this.RowOneValue = panel.GetWidgets().AddTextBox(StringTable.GetString6108(), Widget.CommandCode.Two, StringTable.PlainStyle(), StringTable.GetString6109(), 339f, 55f, 76f, 23f);
            if (this.RowOneValue != null)
            {
                this.RowOneValue.SetFont(StringTable.DefaultFont());
                this.RowOneValue.SetColour(1f, 1f, 1f, 0.7f);
                this.RowOneValue.SetScale(0.9f, 0.9f);
                this.RowOneValue.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else ok = false;

            this.RowOneExtra = panel.GetWidgets().AddTextBox(StringTable.GetString6110(), Widget.CommandCode.Two, StringTable.PlainStyle(), StringTable.GetString6111(), 425f, 55f, 94f, 23f);
            if (this.RowOneExtra != null)
            {
                this.RowOneExtra.SetFont(StringTable.DefaultFont());
                this.RowOneExtra.SetColour(1f, 1f, 1f, 0.7f);
                this.RowOneExtra.SetScale(0.9f, 0.9f);
                this.RowOneExtra.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else ok = false;


            this.RowTwoLabel = panel.GetWidgets().AddTextBox(StringTable.GetString6112(), Widget.CommandCode.Two, StringTable.PlainStyle(), StringTable.GetString6113(), 233.04f, 85f, 94.96f, 23f);
            if (this.RowTwoLabel != null)
            {
                this.RowTwoLabel.SetFont(StringTable.DefaultFont());
                this.RowTwoLabel.SetColour(1f, 1f, 1f, 0.7f);
                this.RowTwoLabel.SetScale(0.9f, 0.9f);
                this.RowTwoLabel.SetAlign(TextBlock.HorizontalAlign.Right);
                this.RowTwoLabel.SetTooltip(StringTable.GetString6114());
            }
            else ok = false;

            this.RowTwoValue = panel.GetWidgets().AddTextBox(StringTable.GetString6115(), Widget.CommandCode.Two, StringTable.PlainStyle(), StringTable.GetString6116(), 339f, 85f, 76f, 23f);
            if (this.RowTwoValue != null)
            {
                this.RowTwoValue.SetFont(StringTable.DefaultFont());
                this.RowTwoValue.SetColour(1f, 1f, 1f, 0.7f);
                this.RowTwoValue.SetScale(0.9f, 0.9f);
                this.RowTwoValue.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else ok = false;

            this.RowTwoExtra = panel.GetWidgets().AddTextBox(StringTable.GetString6117(), Widget.CommandCode.Two, StringTable.PlainStyle(), StringTable.GetString6118(), 425f, 85f, 94f, 23f);
            if (this.RowTwoExtra != null)
            {
                this.RowTwoExtra.SetFont(StringTable.DefaultFont());
                this.RowTwoExtra.SetColour(1f, 1f, 1f, 0.7f);
                this.RowTwoExtra.SetScale(0.9f, 0.9f);
                this.RowTwoExtra.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else ok = false;


            this.Divider = panel.GetWidgets().AddTextBox(StringTable.GetString6119(), Widget.CommandCode.Two, StringTable.FrameStyle(), StringTable.Text29(), 241f, 110f, 296f, 5f);
            if (this.Divider != null)
            {
                this.Divider.SetFont(StringTable.DefaultFont());
                this.Divider.SetColour(1f, 1f, 1f, 0.7f);
                this.Divider.SetScale(0.9f, 0.9f);
                this.Divider.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else ok = false;


            this.TotalLabel = panel.GetWidgets().AddTextBox(StringTable.GetString6120(), Widget.CommandCode.Two, StringTable.PlainStyle(), StringTable.GetString6121(), 233.04f, 115f, 94.96f, 23f);
            if (this.TotalLabel != null)
            {
                this.TotalLabel.SetFont(StringTable.DefaultFont());
                this.TotalLabel.SetColour(1f, 1f, 1f, 0.7f);
                this.TotalLabel.SetScale(0.9f, 0.9f);
                this.TotalLabel.SetAlign(TextBlock.HorizontalAlign.Right);
                this.TotalLabel.SetTooltip(StringTable.GetString6122());
            }
            else ok = false;

            this.TotalValue = panel.GetWidgets().AddTextBox(StringTable.GetString6123(), Widget.CommandCode.Two, StringTable.PlainStyle(), StringTable.GetString6124(), 339f, 115f, 76f, 23f);
            if (this.TotalValue != null)
            {
                this.TotalValue.SetFont(StringTable.DefaultFont());
                this.TotalValue.SetColour(1f, 1f, 1f, 0.7f);
                this.TotalValue.SetScale(0.9f, 0.9f);
                this.TotalValue.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else ok = false;

            // The bars use the centred span with no AutoFit, so they keep the 505.71 by 45 size
            // given here.
            this.BottomBar = panel.GetWidgets().AddTextBox(StringTable.GetString6125(), Widget.CommandCode.Nine, StringTable.ButtonStyle(), StringTable.Text29(), 67.14f, 150f, 505.71f, 45f);
            if (this.BottomBar != null)
            {
                this.BottomBar.SetFont(StringTable.DefaultFont());
                this.BottomBar.SetColour(1f, 1f, 1f, 0.7f);
                this.BottomBar.SetScale(0.9f, 0.9f);
                this.BottomBar.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else ok = false;

            this.SectionLabel = panel.GetWidgets().AddTextBox(StringTable.GetString6126(), Widget.CommandCode.Two, StringTable.PlainStyle(), StringTable.GetString6127(), 67.14f, 214f, 505.71f, 30f);
            if (this.SectionLabel != null)
            {
                this.SectionLabel.SetFont(StringTable.DefaultFont());
                this.SectionLabel.SetColour(1f, 1f, 1f, 0.7f);
                this.SectionLabel.SetScale(0.9f, 0.9f);
                this.SectionLabel.SetAlign(TextBlock.HorizontalAlign.Center);
                this.SectionLabel.SetTooltip(StringTable.GetString6128());
            }
            else ok = false;

            // The section frame ends at 245 + 115 = 360, exactly where FooterBar starts.
            this.SectionFrame = panel.GetWidgets().AddTextBox(StringTable.GetString6129(), Widget.CommandCode.Two, StringTable.BoxStyle(), StringTable.Text29(), 67.14f, 245f, 505.71f, 115f);
            if (this.SectionFrame != null)
            {
                this.SectionFrame.SetFont(StringTable.DefaultFont());
                this.SectionFrame.SetColour(1f, 1f, 1f, 0.7f);
                // The section frame uses scale 0.7 here, where the other layouts use 0.9 for it.
                this.SectionFrame.SetScale(0.7f, 0.7f);
                this.SectionFrame.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else ok = false;

            // Placed within the section frame, from 133 to 524 and 261 to 345, at scale 0.7.
            this.ScrollBar = (ColourSet)panel.GetWidgets().a(new ColourSet(panel, StringTable.GetString6130(), StringTable.PlainStyle(), 133f, 261f, 391f, 84f));
            if (this.ScrollBar != null)
            {
                this.ScrollBar.SetFont(StringTable.DefaultFont());
                this.ScrollBar.SetColour(1f, 1f, 1f, 0.7f);
                ((Widget)this.ScrollBar).SetScale(0.7f, 0.7f);
                ((Widget)this.ScrollBar).SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else ok = false;

            this.FooterBar = panel.GetWidgets().AddTextBox(StringTable.GetString6131(), Widget.CommandCode.Nine, StringTable.ButtonStyle(), StringTable.Text29(), 67.14f, 360f, 505.71f, 45f);
            if (this.FooterBar != null)
            {
                this.FooterBar.SetFont(StringTable.DefaultFont());
                this.FooterBar.SetColour(1f, 1f, 1f, 0.7f);
                this.FooterBar.SetScale(0.9f, 0.9f);
                this.FooterBar.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else ok = false;

            this.InfoHeader = panel.GetWidgets().AddTextBox(StringTable.GetString6132(), Widget.CommandCode.Two, StringTable.PlainStyle(), StringTable.GetString6133(), 180.08f, 80f, 279.85f, 28f);
            if (this.InfoHeader != null)
            {
                this.InfoHeader.SetFont(StringTable.DefaultFont());
                this.InfoHeader.SetColour(1f, 1f, 1f, 0.7f);
                this.InfoHeader.SetScale(0.9f, 0.9f);
                this.InfoHeader.SetAlign(TextBlock.HorizontalAlign.Center);
                this.InfoHeader.SetTooltip(StringTable.GetString6134());
            }
            else ok = false;

            this.SectionHeader = panel.GetWidgets().AddTextBox(StringTable.GetString6135(), Widget.CommandCode.Two, StringTable.PlainStyle(), StringTable.GetString6133(), 180.08f, 290f, 279.85f, 28f);
            if (this.SectionHeader != null)
            {
                this.SectionHeader.SetFont(StringTable.DefaultFont());
                this.SectionHeader.SetColour(1f, 1f, 1f, 0.7f);
                this.SectionHeader.SetScale(0.9f, 0.9f);
                this.SectionHeader.SetAlign(TextBlock.HorizontalAlign.Center);
                this.SectionHeader.SetTooltip(StringTable.GetString6134());
            }
            else ok = false;


            // LeftPanel and RightPanel at x 575, 55 wide, so they end at 630. They are stacked at
            // y 245 and 295, with no AutoFit.
            this.LeftPanel = panel.GetWidgets().AddTextBox(StringTable.GetString6137(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.GetString6138(), 575f, 245f, 55f, 45f);
            if (this.LeftPanel != null)
            {
                this.LeftPanel.SetFont(StringTable.DefaultFont());
                this.LeftPanel.SetColour(1f, 1f, 1f, 0.7f);
                this.LeftPanel.SetScale(0.9f, 0.9f);
                this.LeftPanel.SetAlign(TextBlock.HorizontalAlign.Center);
                this.LeftPanel.SetTooltip(StringTable.GetString6139());
            }
            else ok = false;

            this.RightPanel = panel.GetWidgets().AddTextBox(StringTable.GetString6140(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.GetString6141(), 575f, 295f, 55f, 45f);
            if (this.RightPanel != null)
            {
                this.RightPanel.SetFont(StringTable.DefaultFont());
                this.RightPanel.SetColour(1f, 1f, 1f, 0.7f);
                this.RightPanel.SetScale(0.9f, 0.9f);
                this.RightPanel.SetAlign(TextBlock.HorizontalAlign.Center);
                this.RightPanel.SetTooltip(StringTable.GetString6142());
            }
            else ok = false;

            // CloseButton at 15,15 sized 60 by 45.79, inside the rectangle of the hidden Back,
            // Home and Help buttons at 10,10.
            this.CloseButton = panel.GetWidgets().AddTextBox(StringTable.GetString6060(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.GetString6060(), 15f, 15f, 60f, 45.79f);
            if (this.CloseButton != null)
            {
                // Only the phone landscape and tablet landscape builders make CloseButton a
                // toggle.
                this.CloseButton.SetToggle(true);
                this.CloseButton.SetFont(StringTable.DefaultFont());
                this.CloseButton.SetColour(1f, 1f, 1f, 0.7f);
                this.CloseButton.SetScale(0.9f, 0.9f);
                this.CloseButton.SetAlign(TextBlock.HorizontalAlign.Center);
                // The hover alpha is just under 0.7. It is set separately, with slightly different
                // values, in phone landscape, tablet portrait and tablet landscape, and not at all
                // on desktop or phone portrait.
                this.CloseButton.SetHoverColour(1f, 1f, 1f, 0.6981787f);
                this.CloseButton.Hide();
            }
            else ok = false;


            // Same rectangle as BackButton and HomeButton in this layout. It is hidden at
            // creation.
            this.HelpButton = panel.GetWidgets().AddTextBox(StringTable.HelpId(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.HelpText(), 10f, 10f, 100.49f, 45.79f);
            if (this.HelpButton != null)
            {
                this.HelpButton.SetFont(StringTable.DefaultFont());
                this.HelpButton.SetColour(1f, 1f, 1f, 0.8f);
                this.HelpButton.SetScale(1f, 1f);
                this.HelpButton.SetAlign(TextBlock.HorizontalAlign.Center);
                this.HelpButton.Hide();
            }
            else ok = false;

            // The failure result comes back to BuildPhoneLandscapePage or ApplyLayout, which log
            // or ignore it but do not undo created widgets.
            if (ok == false) { Log.Error(StringTable.WidgetFailedMessage()); return false; }
            return true;
        }

        /// <summary>
        /// Tablet portrait counterpart of BuildDesktopPage. It uses options with BIY 35 and BIZ
        /// 445.
        /// </summary>
        public Panel BuildTabletPortraitPage(Workspace workspace)
        {
            this.Page = null;
            // Same option values as the phone builders apart from BIY 35 and BIZ 445, whose sum is
            // again 480.
            Panel.PageOptions options = new Panel.PageOptions { BIX = Panel.PageKind.Standard, BIx = 0f, BIY = 35f, BIy = 640f, BIZ = 445f, BIz = Panel.PageMode.Normal, BiA = true, Bia = true, BiB = true, BiC = StringTable.ButtonStyle(), BiF = StringTable.ButtonStyle(), BiG = StringTable.ButtonStyle(), Bic = StringTable.ButtonStyle(), BiD = StringTable.DefaultFont(), Bib = StringTable.GetString6143(), Bie = StringTable.ScrollStyle(), Bif = StringTable.GetString6060(), Big = StringTable.GetString6144(), BiH = StringTable.ReturnId(), Bih = StringTable.GetString6064() };
            workspace.SetLayout(DeviceProfile.Layout.TabletPortrait);
            this.Page = workspace.AddPanel(StringTable.PageId(), ref options);
            if (this.Page == null) { Log.Error(StringTable.PageFailedMessage()); return null; }
            this.Page.SetColour(1f, 1f, 1f, 0.8f);
            this.Page.SetScale(1f, 1f);
            this.Page.SetAlign(TextBlock.HorizontalAlign.Center);
            this.Page.SetOffset(0f, 0f);
            if (this.BuildTabletPortraitWidgets(this.Page) == false) Log.Error(StringTable.WidgetsFailedMessage());
            this.Page.SetOwner(this);
            return this.Page;
        }

        /// <summary>
        /// Creates the tablet portrait widget set. The row columns match the phone layouts but
        /// start at y 70, 15 lower than on phone. The bars are 610 wide from x 15, and the side
        /// buttons end at 625. Clearing, failure handling and hiding of the corner buttons follow
        /// the other non-desktop builders.
        /// </summary>
        public bool BuildTabletPortraitWidgets(Panel panel)
        {
            this.BackButton = null;
            this.HomeButton = null;

            this.SearchBox = null;
            this.InfoFrame = null;
            this.LogoImage = null;
            this.MarkerTop = null;
            this.MarkerBottom = null;
            this.RowOneLabel = null;
            this.RowOneValue = null;
            this.RowOneExtra = null;

            this.RowTwoLabel = null;
            this.RowTwoValue = null;
            this.RowTwoExtra = null;
            this.Divider = null;
            this.TotalLabel = null;
            this.TotalValue = null;
            this.BottomBar = null;

            this.SectionLabel = null;
            this.SectionFrame = null;

            this.ScrollBar = null;
            this.FooterBar = null;
            this.InfoHeader = null;
            this.SectionHeader = null;
            this.LeftPanel = null;
            this.RightPanel = null;

            this.CloseButton = null;

            this.HelpButton = null;

            if (panel == null)
            {
                Log.Error(StringTable.NoPanelMessage()); 
                return false;
            }

            bool ok = true;

            // Back, Home and Help share 15,5 sized 120 by 30.3, and all three are hidden.
            this.BackButton = panel.GetWidgets().AddTextBox(StringTable.GetString6145(), Widget.CommandCode.One, StringTable.IconStyle(), StringTable.GetString6146(), 15f, 5f, 120f, 30.3f);
            if (this.BackButton != null)
            {
                this.BackButton.SetFont(StringTable.DefaultFont());
                this.BackButton.SetColour(1f, 1f, 1f, 0.8f);
                this.BackButton.SetScale(1.3f, 1.3f);
                this.BackButton.SetAlign(TextBlock.HorizontalAlign.Center);
                this.BackButton.Hide();
            }
            else ok = false;
            this.HomeButton = panel.GetWidgets().AddTextBox(StringTable.HomeId(), Widget.CommandCode.One, StringTable.IconStyle(), StringTable.Text29(), 15f, 5f, 120f, 30.3f);
            if (this.HomeButton != null)
            {
                this.HomeButton.SetFont(StringTable.DefaultFont());
                this.HomeButton.SetColour(1f, 1f, 1f, 0.8f);
                this.HomeButton.SetScale(1f, 1f);
                this.HomeButton.SetAlign(TextBlock.HorizontalAlign.Center);
                this.HomeButton.Hide();
            }
            else ok = false;

            // The search box is only 15 high at y 38, ending at 53, just above InfoFrame at 55.
            this.SearchBox = panel.GetWidgets().AddTextBox(StringTable.GetString6098(), Widget.CommandCode.Two, StringTable.PlainStyle(), StringTable.GetString6099(), 67.14f, 38f, 505.71f, 15f);
            if (this.SearchBox != null)
            {
                this.SearchBox.SetFont(StringTable.DefaultFont());
                this.SearchBox.SetColour(1f, 1f, 1f, 0.7f);
                this.SearchBox.SetScale(0.9f, 0.9f);
                this.SearchBox.SetAlign(TextBlock.HorizontalAlign.Center);
                this.SearchBox.SetTooltip(StringTable.GetString6100());
            }
            else ok = false;
            // InfoFrame is centred across 640: 47.5 + 545 + 47.5 = 640.
            this.InfoFrame = panel.GetWidgets().AddTextBox(StringTable.GetString6101(), Widget.CommandCode.Two, StringTable.BoxStyle(), StringTable.Text29(), 47.5f, 55f, 545f, 107.27f);
            if (this.InfoFrame != null)
            {
                this.InfoFrame.SetFont(StringTable.DefaultFont());
                this.InfoFrame.SetColour(1f, 1f, 1f, 0.7f);
                this.InfoFrame.SetScale(0.9f, 0.9f);
                this.InfoFrame.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else ok = false;

            this.LogoImage = panel.GetWidgets().AddTextBox(StringTable.GetString6102(), Widget.CommandCode.Twelve, StringTable.PlainStyle(), StringTable.Text29(), 55f, 65f, 140f, 89f);
            if (this.LogoImage != null)
            {
                this.LogoImage.SetFont(StringTable.DefaultFont());
                this.LogoImage.SetColour(1f, 1f, 1f, 0.7f);
                this.LogoImage.SetScale(0.9f, 0.9f);
                this.LogoImage.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else ok = false;


            // Markers and rows keep the phone x positions, with y values 15 higher (70 and 95 for
            // the markers, 70 and 100 for the rows).
            this.MarkerTop = panel.GetWidgets().AddTextBox(StringTable.GetString6103(), Widget.CommandCode.Two, StringTable.PlainStyle(), StringTable.Text29(), 209.67f, 70f, 27.33f, 23f);
            if (this.MarkerTop != null)
            {
                this.MarkerTop.SetFont(StringTable.DefaultFont());
                this.MarkerTop.SetColour(1f, 1f, 1f, 0.7f);
                this.MarkerTop.SetScale(0.9f, 0.9f);
                this.MarkerTop.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else ok = false;

            this.MarkerBottom = panel.GetWidgets().AddTextBox(StringTable.GetString6104(), Widget.CommandCode.Two, StringTable.PlainStyle(), StringTable.Text29(), 209.67f, 95f, 27.33f, 23f);
            if (this.MarkerBottom != null)
            {
                this.MarkerBottom.SetFont(StringTable.DefaultFont());
                this.MarkerBottom.SetColour(1f, 1f, 1f, 0.7f);
                this.MarkerBottom.SetScale(0.9f, 0.9f);
                this.MarkerBottom.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else ok = false;

            this.RowOneLabel = panel.GetWidgets().AddTextBox(StringTable.GetString6105(), Widget.CommandCode.Two, StringTable.PlainStyle(), StringTable.GetString6106(), 233.04f, 70f, 94.96f, 23f);
            if (this.RowOneLabel != null)
            {
                this.RowOneLabel.SetFont(StringTable.DefaultFont());
                this.RowOneLabel.SetColour(1f, 1f, 1f, 0.7f);
                this.RowOneLabel.SetScale(0.9f, 0.9f);
                this.RowOneLabel.SetAlign(TextBlock.HorizontalAlign.Right);
                this.RowOneLabel.SetTooltip(StringTable.GetString6107());
            }
            else ok = false;

            this.RowOneValue = panel.GetWidgets().AddTextBox(StringTable.GetString6108(), Widget.CommandCode.Two, StringTable.PlainStyle(), StringTable.GetString6109(), 339f, 70f, 76f, 23f);
            if (this.RowOneValue != null)
            {
                this.RowOneValue.SetFont(StringTable.DefaultFont());
                this.RowOneValue.SetColour(1f, 1f, 1f, 0.7f);
                this.RowOneValue.SetScale(0.9f, 0.9f);
                this.RowOneValue.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else ok = false;

            this.RowOneExtra = panel.GetWidgets().AddTextBox(StringTable.GetString6110(), Widget.CommandCode.Two, StringTable.PlainStyle(), StringTable.GetString6111(), 425f, 70f, 94f, 23f);
            if (this.RowOneExtra != null)
            {
                this.RowOneExtra.SetFont(StringTable.DefaultFont());
                this.RowOneExtra.SetColour(1f, 1f, 1f, 0.7f);
                this.RowOneExtra.SetScale(0.9f, 0.9f);
                this.RowOneExtra.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else ok = false;


            this.RowTwoLabel = panel.GetWidgets().AddTextBox(StringTable.GetString6112(), Widget.CommandCode.Two, StringTable.PlainStyle(), StringTable.GetString6113(), 233.04f, 100f, 94.96f, 23f);
            if (this.RowTwoLabel != null)
            {
                this.RowTwoLabel.SetFont(StringTable.DefaultFont());
                this.RowTwoLabel.SetColour(1f, 1f, 1f, 0.7f);
                this.RowTwoLabel.SetScale(0.9f, 0.9f);
                this.RowTwoLabel.SetAlign(TextBlock.HorizontalAlign.Right);
                this.RowTwoLabel.SetTooltip(StringTable.GetString6114());
            }
            else ok = false;

            this.RowTwoValue = panel.GetWidgets().AddTextBox(StringTable.GetString6115(), Widget.CommandCode.Two, StringTable.PlainStyle(), StringTable.GetString6116(), 339f, 100f, 76f, 23f);
            if (this.RowTwoValue != null)
            {
                this.RowTwoValue.SetFont(StringTable.DefaultFont());
                this.RowTwoValue.SetColour(1f, 1f, 1f, 0.7f);
                this.RowTwoValue.SetScale(0.9f, 0.9f);
                this.RowTwoValue.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else ok = false;

            this.RowTwoExtra = panel.GetWidgets().AddTextBox(StringTable.GetString6117(), Widget.CommandCode.Two, StringTable.PlainStyle(), StringTable.GetString6118(), 425f, 100f, 94f, 23f);
            if (this.RowTwoExtra != null)
            {
                this.RowTwoExtra.SetFont(StringTable.DefaultFont());
                this.RowTwoExtra.SetColour(1f, 1f, 1f, 0.7f);
                this.RowTwoExtra.SetScale(0.9f, 0.9f);
                this.RowTwoExtra.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else ok = false;


            this.Divider = panel.GetWidgets().AddTextBox(StringTable.GetString6119(), Widget.CommandCode.Two, StringTable.FrameStyle(), StringTable.Text29(), 241f, 125f, 296f, 5f);
            if (this.Divider != null)
            {
                this.Divider.SetFont(StringTable.DefaultFont());
                this.Divider.SetColour(1f, 1f, 1f, 0.7f);
                this.Divider.SetScale(0.9f, 0.9f);
                this.Divider.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else ok = false;


            this.TotalLabel = panel.GetWidgets().AddTextBox(StringTable.GetString6120(), Widget.CommandCode.Two, StringTable.PlainStyle(), StringTable.GetString6121(), 233.04f, 130f, 94.96f, 23f);
            if (this.TotalLabel != null)
            {
                this.TotalLabel.SetFont(StringTable.DefaultFont());
                this.TotalLabel.SetColour(1f, 1f, 1f, 0.7f);
                this.TotalLabel.SetScale(0.9f, 0.9f);
                this.TotalLabel.SetAlign(TextBlock.HorizontalAlign.Right);
                this.TotalLabel.SetTooltip(StringTable.GetString6122());
            }
            else ok = false;

            this.TotalValue = panel.GetWidgets().AddTextBox(StringTable.GetString6123(), Widget.CommandCode.Two, StringTable.PlainStyle(), StringTable.GetString6124(), 339f, 130f, 76f, 23f);
            if (this.TotalValue != null)
            {
                this.TotalValue.SetFont(StringTable.DefaultFont());
                this.TotalValue.SetColour(1f, 1f, 1f, 0.7f);
                this.TotalValue.SetScale(0.9f, 0.9f);
                this.TotalValue.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else ok = false;

            // The bar spans 15 to 625 (15 + 610), leaving 15 on each side of 640. It uses AutoFit
            // like the phone portrait bars.
            this.BottomBar = panel.GetWidgets().AddTextBox(StringTable.GetString6125(), Widget.CommandCode.Nine, StringTable.ButtonStyle(), StringTable.Text29(), 15f, 165f, 610f, 30f);
            if (this.BottomBar != null)
            {
                this.BottomBar.SetAutoFit(true);
                this.BottomBar.SetFont(StringTable.DefaultFont());
                this.BottomBar.SetColour(1f, 1f, 1f, 0.7f);
                this.BottomBar.SetScale(0.9f, 0.9f);
                this.BottomBar.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else ok = false;

            this.SectionLabel = panel.GetWidgets().AddTextBox(StringTable.GetString6126(), Widget.CommandCode.Two, StringTable.PlainStyle(), StringTable.GetString6127(), 67.14f, 233f, 505.71f, 15f);
            if (this.SectionLabel != null)
            {
                this.SectionLabel.SetFont(StringTable.DefaultFont());
                this.SectionLabel.SetColour(1f, 1f, 1f, 0.7f);
                this.SectionLabel.SetScale(0.9f, 0.9f);
                this.SectionLabel.SetAlign(TextBlock.HorizontalAlign.Center);
                this.SectionLabel.SetTooltip(StringTable.GetString6128());
            }
            else ok = false;

            // The section frame is 503.34 by 121.93 at 20,250, so it ends at x 523.34, left of the
            // side buttons at about 528.
            this.SectionFrame = panel.GetWidgets().AddTextBox(StringTable.GetString6129(), Widget.CommandCode.Two, StringTable.BoxStyle(), StringTable.Text29(), 20f, 250f, 503.34f, 121.93f);
            if (this.SectionFrame != null)
            {
                this.SectionFrame.SetFont(StringTable.DefaultFont());
                this.SectionFrame.SetColour(1f, 1f, 1f, 0.7f);
                this.SectionFrame.SetScale(0.9f, 0.9f);
                this.SectionFrame.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else ok = false;



            this.ScrollBar = (ColourSet)panel.GetWidgets().a(new ColourSet(panel, StringTable.GetString6130(), StringTable.PlainStyle(), 103.76f, 270f, 360.66f, 94.07f));
            if (this.ScrollBar != null)
            {
                this.ScrollBar.SetFont(StringTable.DefaultFont());
                this.ScrollBar.SetColour(1f, 1f, 1f, 0.7f);
                ((Widget)this.ScrollBar).SetScale(0.9f, 0.9f);
                ((Widget)this.ScrollBar).SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else ok = false;

            this.FooterBar = panel.GetWidgets().AddTextBox(StringTable.GetString6131(), Widget.CommandCode.Nine, StringTable.ButtonStyle(), StringTable.Text29(), 15f, 375f, 610f, 30f);
            if (this.FooterBar != null)
            {
                this.FooterBar.SetAutoFit(true);
                this.FooterBar.SetFont(StringTable.DefaultFont());
                this.FooterBar.SetColour(1f, 1f, 1f, 0.7f);
                this.FooterBar.SetScale(0.9f, 0.9f);
                this.FooterBar.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else ok = false;

            this.InfoHeader = panel.GetWidgets().AddTextBox(StringTable.GetString6132(), Widget.CommandCode.Two, StringTable.PlainStyle(), StringTable.GetString6133(), 180.08f, 95f, 279.85f, 28f);
            if (this.InfoHeader != null)
            {
                this.InfoHeader.SetFont(StringTable.DefaultFont());
                this.InfoHeader.SetColour(1f, 1f, 1f, 0.7f);
                this.InfoHeader.SetScale(0.9f, 0.9f);
                this.InfoHeader.SetAlign(TextBlock.HorizontalAlign.Center);
                this.InfoHeader.SetTooltip(StringTable.GetString6134());
            }
            else ok = false;

            this.SectionHeader = panel.GetWidgets().AddTextBox(StringTable.GetString6135(), Widget.CommandCode.Two, StringTable.PlainStyle(), StringTable.GetString6133(), 135.58f, 295f, 279.85f, 28f);
            if (this.SectionHeader != null)
            {
                this.SectionHeader.SetFont(StringTable.DefaultFont());
                this.SectionHeader.SetColour(1f, 1f, 1f, 0.7f);
                this.SectionHeader.SetScale(0.9f, 0.9f);
                this.SectionHeader.SetAlign(TextBlock.HorizontalAlign.Center);
                this.SectionHeader.SetTooltip(StringTable.GetString6134());
            }
            else ok = false;


            // LeftPanel spans 528.23 to 625 and RightPanel 527.23 to 625, so both right edges land
            // on 625 despite different x and width.
            this.LeftPanel = panel.GetWidgets().AddTextBox(StringTable.GetString6137(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.GetString6138(), 528.23f, 250f, 96.77f, 30f);
            if (this.LeftPanel != null)
            {
                this.LeftPanel.SetAutoFit(true);
                this.LeftPanel.SetFont(StringTable.DefaultFont());
                this.LeftPanel.SetColour(1f, 1f, 1f, 0.7f);
                this.LeftPanel.SetScale(0.9f, 0.9f);
                this.LeftPanel.SetAlign(TextBlock.HorizontalAlign.Center);
                this.LeftPanel.SetTooltip(StringTable.GetString6139());
            }
            else ok = false;

            // The width is one unit larger than LeftPanel's, to offset the one-unit smaller x and
            // keep the same right edge.
            this.RightPanel = panel.GetWidgets().AddTextBox(StringTable.GetString6140(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.GetString6141(), 527.23f, 285f, 97.77f, 30f);
            if (this.RightPanel != null)
            {
                this.RightPanel.SetAutoFit(true);
                this.RightPanel.SetFont(StringTable.DefaultFont());
                this.RightPanel.SetColour(1f, 1f, 1f, 0.7f);
                this.RightPanel.SetScale(0.9f, 0.9f);
                this.RightPanel.SetAlign(TextBlock.HorizontalAlign.Center);
                this.RightPanel.SetTooltip(StringTable.GetString6142());
            }
            else ok = false;

            // CloseButton 80 wide from 550 ends at 630, on the row of the hidden Back and Help
            // buttons. It gets a hover colour but is not a toggle here.
            this.CloseButton = panel.GetWidgets().AddTextBox(StringTable.GetString6060(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.GetString6060(), 550f, 5f, 80f, 30.3f);
            if (this.CloseButton != null)
            {
                this.CloseButton.SetFont(StringTable.DefaultFont());
                this.CloseButton.SetColour(1f, 1f, 1f, 0.7f);
                this.CloseButton.SetScale(0.9f, 0.9f);
                this.CloseButton.SetAlign(TextBlock.HorizontalAlign.Center);
                this.CloseButton.SetHoverColour(1f, 1f, 1f, 0.6911963f);
                this.CloseButton.Hide();
            }
            else ok = false;


            // Same rectangle as BackButton and HomeButton in this layout. It is hidden at
            // creation.
            this.HelpButton = panel.GetWidgets().AddTextBox(StringTable.HelpId(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.HelpText(), 15f, 5f, 120f, 30.3f);
            if (this.HelpButton != null)
            {
                this.HelpButton.SetFont(StringTable.DefaultFont());
                this.HelpButton.SetColour(1f, 1f, 1f, 0.8f);
                this.HelpButton.SetScale(1f, 1f);
                this.HelpButton.SetAlign(TextBlock.HorizontalAlign.Center);
                this.HelpButton.Hide();
            }
            else ok = false;

            if (ok == false) { Log.Error(StringTable.WidgetFailedMessage()); return false; }
            return true;
        }

        /// <summary>
        /// Tablet landscape counterpart of BuildDesktopPage, with options BIY 40 and BIZ 440.
        /// </summary>
        public Panel BuildTabletLandscapePage(Workspace workspace)
        {
            this.Page = null;
            // Same option values as the other non-desktop builders apart from BIY 40 and BIZ 440,
            // again summing to 480.
            Panel.PageOptions options = new Panel.PageOptions { BIX = Panel.PageKind.Standard, BIx = 0f, BIY = 40f, BIy = 640f, BIZ = 440f, BIz = Panel.PageMode.Normal, BiA = true, Bia = true, BiB = true, BiC = StringTable.ButtonStyle(), BiF = StringTable.ButtonStyle(), BiG = StringTable.ButtonStyle(), Bic = StringTable.ButtonStyle(), BiD = StringTable.DefaultFont(), Bib = StringTable.GetString6143(), Bie = StringTable.ScrollStyle(), Bif = StringTable.GetString6060(), Big = StringTable.GetString6144(), BiH = StringTable.ReturnId(), Bih = StringTable.GetString6064() };
            workspace.SetLayout(DeviceProfile.Layout.TabletLandscape);
            this.Page = workspace.AddPanel(StringTable.PageId(), ref options);
            if (this.Page == null) { Log.Error(StringTable.PageFailedMessage()); return null; }
            this.Page.SetColour(1f, 1f, 1f, 0.8f);
            this.Page.SetScale(1f, 1f);
            this.Page.SetAlign(TextBlock.HorizontalAlign.Center);
            this.Page.SetOffset(0f, 0f);
            if (this.BuildTabletLandscapeWidgets(this.Page) == false) Log.Error(StringTable.WidgetsFailedMessage());
            this.Page.SetOwner(this);
            return this.Page;
        }

        /// <summary>
        /// Creates the tablet landscape widget set. The content uses the centred 67.14 to 572.85
        /// span, the rows start at y 65, and the bars and corner buttons use AutoFit. CloseButton
        /// is a toggle with a hover colour, and like the other corner buttons it is hidden at
        /// creation.
        /// </summary>
        public bool BuildTabletLandscapeWidgets(Panel panel)
        {
            this.BackButton = null;
            this.HomeButton = null;

            this.SearchBox = null;
            this.InfoFrame = null;
            this.LogoImage = null;
            this.MarkerTop = null;
            this.MarkerBottom = null;
            this.RowOneLabel = null;
            this.RowOneValue = null;
            this.RowOneExtra = null;

            this.RowTwoLabel = null;
            this.RowTwoValue = null;
            this.RowTwoExtra = null;
            this.Divider = null;
            this.TotalLabel = null;
            this.TotalValue = null;
            this.BottomBar = null;

            this.SectionLabel = null;
            this.SectionFrame = null;

            this.ScrollBar = null;
            this.FooterBar = null;
            this.InfoHeader = null;
            this.SectionHeader = null;
            this.LeftPanel = null;
            this.RightPanel = null;

            this.CloseButton = null;
            this.HelpButton = null;

            if (panel == null)
            {
                Log.Error(StringTable.NoPanelMessage()); 
                return false;
            }

            bool ok = true;

            // The corner buttons here are 80 by 35 at 10,5. Only this layout applies AutoFit to
            // BackButton, HomeButton and HelpButton.
            this.BackButton = panel.GetWidgets().AddTextBox(StringTable.GetString6145(), Widget.CommandCode.One, StringTable.IconStyle(), StringTable.GetString6146(), 10f, 5f, 80f, 35f);
            if (this.BackButton != null)
            {
                // AutoFit precedes the font and scale calls, matching the order used for every
                // auto-fitted widget in this file.
                this.BackButton.SetAutoFit(true);
                this.BackButton.SetFont(StringTable.DefaultFont());
                this.BackButton.SetColour(1f, 1f, 1f, 0.8f);
                this.BackButton.SetScale(1.3f, 1.3f);
                this.BackButton.SetAlign(TextBlock.HorizontalAlign.Center);
                this.BackButton.Hide();
            }
            else ok = false;
            this.HomeButton = panel.GetWidgets().AddTextBox(StringTable.HomeId(), Widget.CommandCode.One, StringTable.IconStyle(), StringTable.Text29(), 10f, 5f, 80f, 35f);
            if (this.HomeButton != null)
            {
                this.HomeButton.SetAutoFit(true);
                this.HomeButton.SetFont(StringTable.DefaultFont());
                this.HomeButton.SetColour(1f, 1f, 1f, 0.8f);
                this.HomeButton.SetScale(1f, 1f);
                this.HomeButton.SetAlign(TextBlock.HorizontalAlign.Center);
                this.HomeButton.Hide();
            }
            else ok = false;

            // The search box ends at 26 + 23 = 49, one above InfoFrame at 50.
            this.SearchBox = panel.GetWidgets().AddTextBox(StringTable.GetString6098(), Widget.CommandCode.Two, StringTable.PlainStyle(), StringTable.GetString6099(), 67.14f, 26f, 505.71f, 23f);
            if (this.SearchBox != null)
            {
                this.SearchBox.SetFont(StringTable.DefaultFont());
                this.SearchBox.SetColour(1f, 1f, 1f, 0.7f);
                this.SearchBox.SetScale(0.9f, 0.9f);
                this.SearchBox.SetAlign(TextBlock.HorizontalAlign.Center);
                this.SearchBox.SetTooltip(StringTable.GetString6100());
            }
            else ok = false;
            this.InfoFrame = panel.GetWidgets().AddTextBox(StringTable.GetString6101(), Widget.CommandCode.Two, StringTable.BoxStyle(), StringTable.Text29(), 67.14f, 50f, 505.71f, 107.27f);
            if (this.InfoFrame != null)
            {
                this.InfoFrame.SetFont(StringTable.DefaultFont());
                this.InfoFrame.SetColour(1f, 1f, 1f, 0.7f);
                this.InfoFrame.SetScale(0.9f, 0.9f);
                this.InfoFrame.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else ok = false;

            this.LogoImage = panel.GetWidgets().AddTextBox(StringTable.GetString6102(), Widget.CommandCode.Twelve, StringTable.PlainStyle(), StringTable.Text29(), 128f, 60f, 75f, 89f);
            if (this.LogoImage != null)
            {
                this.LogoImage.SetFont(StringTable.DefaultFont());
                this.LogoImage.SetColour(1f, 1f, 1f, 0.7f);
                this.LogoImage.SetScale(0.9f, 0.9f);
                this.LogoImage.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else ok = false;


            // The rows start at y 65 with 30 spacing (65, 95), the divider sits at 120, and the
            // totals at 125.
            this.MarkerTop = panel.GetWidgets().AddTextBox(StringTable.GetString6103(), Widget.CommandCode.Two, StringTable.PlainStyle(), StringTable.Text29(), 209.67f, 65f, 27.33f, 23f);
            if (this.MarkerTop != null)
            {
                this.MarkerTop.SetFont(StringTable.DefaultFont());
                this.MarkerTop.SetColour(1f, 1f, 1f, 0.7f);
                this.MarkerTop.SetScale(0.9f, 0.9f);
                this.MarkerTop.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else ok = false;

            this.MarkerBottom = panel.GetWidgets().AddTextBox(StringTable.GetString6104(), Widget.CommandCode.Two, StringTable.PlainStyle(), StringTable.Text29(), 209.67f, 90f, 27.33f, 23f);
            if (this.MarkerBottom != null)
            {
                this.MarkerBottom.SetFont(StringTable.DefaultFont());
                this.MarkerBottom.SetColour(1f, 1f, 1f, 0.7f);
                this.MarkerBottom.SetScale(0.9f, 0.9f);
                this.MarkerBottom.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else ok = false;

            this.RowOneLabel = panel.GetWidgets().AddTextBox(StringTable.GetString6105(), Widget.CommandCode.Two, StringTable.PlainStyle(), StringTable.GetString6106(), 233.04f, 65f, 94.96f, 23f);
            if (this.RowOneLabel != null)
            {
                this.RowOneLabel.SetFont(StringTable.DefaultFont());
                this.RowOneLabel.SetColour(1f, 1f, 1f, 0.7f);
                this.RowOneLabel.SetScale(0.9f, 0.9f);
                this.RowOneLabel.SetAlign(TextBlock.HorizontalAlign.Right);
                this.RowOneLabel.SetTooltip(StringTable.GetString6107());
            }
            else ok = false;

            this.RowOneValue = panel.GetWidgets().AddTextBox(StringTable.GetString6108(), Widget.CommandCode.Two, StringTable.PlainStyle(), StringTable.GetString6109(), 339f, 65f, 76f, 23f);
            if (this.RowOneValue != null)
            {
                this.RowOneValue.SetFont(StringTable.DefaultFont());
                this.RowOneValue.SetColour(1f, 1f, 1f, 0.7f);
                this.RowOneValue.SetScale(0.9f, 0.9f);
                this.RowOneValue.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else ok = false;

            this.RowOneExtra = panel.GetWidgets().AddTextBox(StringTable.GetString6110(), Widget.CommandCode.Two, StringTable.PlainStyle(), StringTable.GetString6111(), 425f, 65f, 94f, 23f);
            if (this.RowOneExtra != null)
            {
                this.RowOneExtra.SetFont(StringTable.DefaultFont());
                this.RowOneExtra.SetColour(1f, 1f, 1f, 0.7f);
                this.RowOneExtra.SetScale(0.9f, 0.9f);
                this.RowOneExtra.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else ok = false;


            this.RowTwoLabel = panel.GetWidgets().AddTextBox(StringTable.GetString6112(), Widget.CommandCode.Two, StringTable.PlainStyle(), StringTable.GetString6113(), 233.04f, 95f, 94.96f, 23f);
            if (this.RowTwoLabel != null)
            {
                this.RowTwoLabel.SetFont(StringTable.DefaultFont());
                this.RowTwoLabel.SetColour(1f, 1f, 1f, 0.7f);
                this.RowTwoLabel.SetScale(0.9f, 0.9f);
                this.RowTwoLabel.SetAlign(TextBlock.HorizontalAlign.Right);
                this.RowTwoLabel.SetTooltip(StringTable.GetString6114());
            }
            else ok = false;

            this.RowTwoValue = panel.GetWidgets().AddTextBox(StringTable.GetString6115(), Widget.CommandCode.Two, StringTable.PlainStyle(), StringTable.GetString6116(), 339f, 95f, 76f, 23f);
            if (this.RowTwoValue != null)
            {
                this.RowTwoValue.SetFont(StringTable.DefaultFont());
                this.RowTwoValue.SetColour(1f, 1f, 1f, 0.7f);
                this.RowTwoValue.SetScale(0.9f, 0.9f);
                this.RowTwoValue.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else ok = false;

            this.RowTwoExtra = panel.GetWidgets().AddTextBox(StringTable.GetString6117(), Widget.CommandCode.Two, StringTable.PlainStyle(), StringTable.GetString6118(), 425f, 95f, 94f, 23f);
            if (this.RowTwoExtra != null)
            {
                this.RowTwoExtra.SetFont(StringTable.DefaultFont());
                this.RowTwoExtra.SetColour(1f, 1f, 1f, 0.7f);
                this.RowTwoExtra.SetScale(0.9f, 0.9f);
                this.RowTwoExtra.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else ok = false;


            this.Divider = panel.GetWidgets().AddTextBox(StringTable.GetString6119(), Widget.CommandCode.Two, StringTable.FrameStyle(), StringTable.Text29(), 241f, 120f, 296f, 5f);
            if (this.Divider != null)
            {
                this.Divider.SetFont(StringTable.DefaultFont());
                this.Divider.SetColour(1f, 1f, 1f, 0.7f);
                this.Divider.SetScale(0.9f, 0.9f);
                this.Divider.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else ok = false;


            this.TotalLabel = panel.GetWidgets().AddTextBox(StringTable.GetString6120(), Widget.CommandCode.Two, StringTable.PlainStyle(), StringTable.GetString6121(), 233.04f, 125f, 94.96f, 23f);
            if (this.TotalLabel != null)
            {
                this.TotalLabel.SetFont(StringTable.DefaultFont());
                this.TotalLabel.SetColour(1f, 1f, 1f, 0.7f);
                this.TotalLabel.SetScale(0.9f, 0.9f);
                this.TotalLabel.SetAlign(TextBlock.HorizontalAlign.Right);
                this.TotalLabel.SetTooltip(StringTable.GetString6122());
            }
            else ok = false;

            this.TotalValue = panel.GetWidgets().AddTextBox(StringTable.GetString6123(), Widget.CommandCode.Two, StringTable.PlainStyle(), StringTable.GetString6124(), 339f, 125f, 76f, 23f);
            if (this.TotalValue != null)
            {
                this.TotalValue.SetFont(StringTable.DefaultFont());
                this.TotalValue.SetColour(1f, 1f, 1f, 0.7f);
                this.TotalValue.SetScale(0.9f, 0.9f);
                this.TotalValue.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else ok = false;

            // The bar is 35 high from y 160, ending at 195. It uses AutoFit, unlike the phone
            // landscape bars of the same span.
            this.BottomBar = panel.GetWidgets().AddTextBox(StringTable.GetString6125(), Widget.CommandCode.Nine, StringTable.ButtonStyle(), StringTable.Text29(), 67.14f, 160f, 505.71f, 35f);
            if (this.BottomBar != null)
            {
                this.BottomBar.SetAutoFit(true);
                this.BottomBar.SetFont(StringTable.DefaultFont());
                this.BottomBar.SetColour(1f, 1f, 1f, 0.7f);
                this.BottomBar.SetScale(0.9f, 0.9f);
                this.BottomBar.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else ok = false;

            this.SectionLabel = panel.GetWidgets().AddTextBox(StringTable.GetString6126(), Widget.CommandCode.Two, StringTable.PlainStyle(), StringTable.GetString6127(), 67.14f, 225f, 505.71f, 23f);
            if (this.SectionLabel != null)
            {
                this.SectionLabel.SetFont(StringTable.DefaultFont());
                this.SectionLabel.SetColour(1f, 1f, 1f, 0.7f);
                this.SectionLabel.SetScale(0.9f, 0.9f);
                this.SectionLabel.SetAlign(TextBlock.HorizontalAlign.Center);
                this.SectionLabel.SetTooltip(StringTable.GetString6128());
            }
            else ok = false;

            // The section frame ends at 250 + 115 = 365, which is FooterBar's y.
            this.SectionFrame = panel.GetWidgets().AddTextBox(StringTable.GetString6129(), Widget.CommandCode.Two, StringTable.BoxStyle(), StringTable.Text29(), 67.14f, 250f, 505.71f, 115f);
            if (this.SectionFrame != null)
            {
                this.SectionFrame.SetFont(StringTable.DefaultFont());
                this.SectionFrame.SetColour(1f, 1f, 1f, 0.7f);
                this.SectionFrame.SetScale(0.9f, 0.9f);
                this.SectionFrame.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else ok = false;



            // Placed within the section frame, from 148.38 to 519 and 270 to 349, at scale 0.9.
            this.ScrollBar = (ColourSet)panel.GetWidgets().a(new ColourSet(panel, StringTable.GetString6130(), StringTable.PlainStyle(), 148.38f, 270f, 370.62f, 79f));
            if (this.ScrollBar != null)
            {
                this.ScrollBar.SetFont(StringTable.DefaultFont());
                this.ScrollBar.SetColour(1f, 1f, 1f, 0.7f);
                ((Widget)this.ScrollBar).SetScale(0.9f, 0.9f);
                ((Widget)this.ScrollBar).SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else ok = false;

            this.FooterBar = panel.GetWidgets().AddTextBox(StringTable.GetString6131(), Widget.CommandCode.Nine, StringTable.ButtonStyle(), StringTable.Text29(), 67.14f, 365f, 505.71f, 35f);
            if (this.FooterBar != null)
            {
                this.FooterBar.SetAutoFit(true);
                this.FooterBar.SetFont(StringTable.DefaultFont());
                this.FooterBar.SetColour(1f, 1f, 1f, 0.7f);
                this.FooterBar.SetScale(0.9f, 0.9f);
                this.FooterBar.SetAlign(TextBlock.HorizontalAlign.Center);
            }
            else ok = false;

            this.InfoHeader = panel.GetWidgets().AddTextBox(StringTable.GetString6132(), Widget.CommandCode.Two, StringTable.PlainStyle(), StringTable.GetString6133(), 180.08f, 90f, 279.85f, 28f);
            if (this.InfoHeader != null)
            {
                this.InfoHeader.SetFont(StringTable.DefaultFont());
                this.InfoHeader.SetColour(1f, 1f, 1f, 0.7f);
                this.InfoHeader.SetScale(0.9f, 0.9f);
                this.InfoHeader.SetAlign(TextBlock.HorizontalAlign.Center);
                this.InfoHeader.SetTooltip(StringTable.GetString6134());
            }
            else ok = false;

            this.SectionHeader = panel.GetWidgets().AddTextBox(StringTable.GetString6135(), Widget.CommandCode.Two, StringTable.PlainStyle(), StringTable.GetString6133(), 180.08f, 295f, 279.85f, 28f);
            if (this.SectionHeader != null)
            {
                this.SectionHeader.SetFont(StringTable.DefaultFont());
                this.SectionHeader.SetColour(1f, 1f, 1f, 0.7f);
                this.SectionHeader.SetScale(0.9f, 0.9f);
                this.SectionHeader.SetAlign(TextBlock.HorizontalAlign.Center);
                this.SectionHeader.SetTooltip(StringTable.GetString6134());
            }
            else ok = false;


            // Side buttons 58 by 35.55 at x 575, ending at 633, stacked at y 250 and 290.
            this.LeftPanel = panel.GetWidgets().AddTextBox(StringTable.GetString6137(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.GetString6138(), 575f, 250f, 58f, 35.55f);
            if (this.LeftPanel != null)
            {
                this.LeftPanel.SetFont(StringTable.DefaultFont());
                this.LeftPanel.SetColour(1f, 1f, 1f, 0.7f);
                this.LeftPanel.SetScale(0.9f, 0.9f);
                this.LeftPanel.SetAlign(TextBlock.HorizontalAlign.Center);
                this.LeftPanel.SetTooltip(StringTable.GetString6139());
            }
            else ok = false;

            this.RightPanel = panel.GetWidgets().AddTextBox(StringTable.GetString6140(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.GetString6141(), 575f, 290f, 58f, 35.55f);
            if (this.RightPanel != null)
            {
                this.RightPanel.SetFont(StringTable.DefaultFont());
                this.RightPanel.SetColour(1f, 1f, 1f, 0.7f);
                this.RightPanel.SetScale(0.9f, 0.9f);
                this.RightPanel.SetAlign(TextBlock.HorizontalAlign.Center);
                this.RightPanel.SetTooltip(StringTable.GetString6142());
            }
            else ok = false;

            // CloseButton from 570 to 630, both a toggle and auto-fitted, with a hover alpha just
            // under 0.7. It is hidden at creation.
            this.CloseButton = panel.GetWidgets().AddTextBox(StringTable.GetString6060(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.GetString6060(), 570f, 5f, 60f, 35f);
            if (this.CloseButton != null)
            {
                this.CloseButton.SetToggle(true);
                this.CloseButton.SetAutoFit(true);
                this.CloseButton.SetFont(StringTable.DefaultFont());
                this.CloseButton.SetColour(1f, 1f, 1f, 0.7f);
                this.CloseButton.SetScale(0.9f, 0.9f);
                this.CloseButton.SetAlign(TextBlock.HorizontalAlign.Center);
                this.CloseButton.SetHoverColour(1f, 1f, 1f, 0.6969263f);
                this.CloseButton.Hide();
            }
            else ok = false;


            // Same rectangle and AutoFit as BackButton and HomeButton in this layout. It is hidden
            // at creation.
            this.HelpButton = panel.GetWidgets().AddTextBox(StringTable.HelpId(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.HelpText(), 10f, 5f, 80f, 35f);
            if (this.HelpButton != null)
            {
                this.HelpButton.SetAutoFit(true);
                this.HelpButton.SetFont(StringTable.DefaultFont());
                this.HelpButton.SetColour(1f, 1f, 1f, 0.8f);
                this.HelpButton.SetScale(1f, 1f);
                this.HelpButton.SetAlign(TextBlock.HorizontalAlign.Center);
                this.HelpButton.Hide();
            }
            else ok = false;

            // One error for all failures here. The created widgets stay on the panel and in their
            // fields either way.
            if (ok == false) { Log.Error(StringTable.WidgetFailedMessage()); return false; }
            return true;
        }


        /// <summary>
        /// Nulls Host, Page and every widget field, including the ones only some builders create.
        /// LayoutInfo and Display are left as they are. The constructors call it before applying a
        /// source, so each instance starts with no widget references.
        /// </summary>
        public override void A() 
        {
            // Host and Page are cleared with the widgets, so after this call nothing in the object
            // points at an earlier workspace or panel.
            this.Host = null;

            this.Page = null;

            this.TitleLabel = null;

            this.SearchBox = null;
            this.InfoFrame = null;
            this.LogoImage = null;
            this.MarkerTop = null;
            this.MarkerBottom = null;
            this.RowOneLabel = null;
            this.RowOneValue = null;
            this.RowOneExtra = null;

            this.RowTwoLabel = null;
            this.RowTwoValue = null;
            this.RowTwoExtra = null;
            this.Divider = null;
            this.TotalLabel = null;
            this.TotalValue = null;
            this.BottomBar = null;

            this.SectionLabel = null;
            this.SectionFrame = null;

            // ScrollBar is cleared here like the other widget fields even though it is typed as
            // ColourSet.
            this.ScrollBar = null;
            this.FooterBar = null;
            this.CloseButton = null; 
            this.InfoHeader = null;
            this.SectionHeader = null;
            this.LeftPanel = null;
            this.RightPanel = null;

            // BackButton, HomeButton and HelpButton are cleared here even though
            // BuildDesktopWidgets never sets them.
            this.BackButton = null;
            this.HomeButton = null;

            this.HelpButton = null;
        }
    }
}
