/*
 * Builds an export screen's widget tree for the device layout that the GUI manager reports, and
 * keeps the built workspace, panel and buttons in public fields. A(GuiManager) hands off to
 * BuildLayout, which creates a workspace from a view factory and picks one of five Create*Panel
 * methods by layout. Each of those adds a panel with its own page options and then calls the
 * matching Build*Controls method to create text-box buttons on it. ApplyLayout runs only the
 * controls step, against a panel the caller supplies. The constructors and BindContext tie the
 * screen to a ScreenContext and copy the manager's DeviceProfile, while A() clears every
 * workspace, panel and widget reference.
 */
using App.Toolkit;
using App.Screens2;
using App.Sessions;
using Core;
using DeviceProfile = Core.DeviceProfile;
using Resources;
namespace App.Screens
{
    /// <summary>
    /// Screen whose state lives in public fields that the build methods overwrite. Callers read
    /// PrimaryButton and the rest after a build. A field left null means that widget was reset or
    /// its creation failed.
    /// </summary>
    public class ExportScreenLayout : ScreenBase
    {
        /// <summary>
        /// Copied from the bound GUI manager's Profile in the constructors and BindContext. A()
        /// leaves it untouched, so it survives a reset.
        /// </summary>
        public DeviceProfile Profile;
        /// <summary>
        /// Workspace from the last successful BuildLayout. It is cleared at the start of every
        /// BuildLayout, so it stays null if that call fails.
        /// </summary>
        public Workspace ActiveLayout;
        /// <summary>
        /// Panel from the most recent Create*Panel call. It is cleared first in each of those
        /// methods, so it is null when AddPanel failed; ApplyLayout does not set it.
        /// </summary>
        public Panel ActivePanel;
        /// <summary>
        /// Created by the desktop and both tablet builders. The phone builders neither create nor
        /// clear it, so after a phone build it may still hold a widget from an earlier build.
        /// </summary>
        public Widget PrimaryButton;
        /// <summary>
        /// The only widget that every Build*Controls method creates, always with CommandCode.Ten.
        /// </summary>
        public Widget SecondaryButton;
        /// <summary>
        /// TertiaryButton through SidePrimaryButton are created only by BuildDesktopControls and
        /// cleared only by it and by A().
        /// </summary>
        public Widget TertiaryButton;
        public Widget QuaternaryButton;
        public Widget CornerButton;
        public Widget LeftFooterButton;
        public Widget CenterFooterButton;
        public Widget RightFooterButton;
        public Widget SidePrimaryButton;
        /// <summary>
        /// SideSecondaryButton and SideTertiaryButton are built by the phone and tablet builders;
        /// BuildDesktopControls neither creates nor clears them.
        /// </summary>
        public Widget SideSecondaryButton;
        public Widget SideTertiaryButton;
        #region Construction and Destructor
        /// <summary>
        /// Starts from a cleared state: Profile is nulled and A() drops every widget reference
        /// before any binding. Binding happens only for a non-null context. Profile is then re-read
        /// from Gui if Gui is set by that point, so a null context with a null Gui leaves Profile
        /// null.
        /// </summary>
        public ExportScreenLayout(GuiManager d, ScreenContext e) : base(d, e)
        {
            Profile = null;
            A();
            if (e != null)
            {
                BindContext(e);
            }
            // Re-reads Profile whenever Gui is available, even if BindContext already set it, so a
            // Gui present without a context still yields a Profile.
            if (Gui!=null)
            {
                Profile = Gui.Profile;
            }
        }
        /// <summary>
        /// Same sequence as the two-argument constructor, but no GuiManager is passed to the base.
        /// The Profile copy here depends on Gui being non-null after the bind.
        /// </summary>
        public ExportScreenLayout(ScreenContext d) : base(d)
        {
            Profile = null;
            A();
            if (d != null)
            {
                BindContext(d);
            }
            if (Gui != null)
            {
                Profile = Gui.Profile;
            }
        }
        /// <summary>
        /// Asserts that the context and its GUI manager exist, then lets the base class bind first.
        /// After that it takes Gui from the context and reads Profile from it. Gui must be assigned
        /// before Profile is read, because Profile comes from Gui. Whether execution continues past
        /// a failed assertion depends on Log.Assert.
        /// </summary>
        public void BindContext(ScreenContext d)
        {
            Log.Assert(d != null && d.GetGuiManager() != null, StringTable.Text29());
            base.BindContext(d);
            Gui = d.GetGuiManager();
            Profile = Gui.Profile;
        }
        /// <summary>
        /// Rebinds to the given context on every call, so the screen uses that context's manager.
        /// It then asks the context to show this screen for the event and returns whatever
        /// ShowScreen reports.
        /// </summary>
        public bool ShowPage(ScreenContext d, InputEvent e)
        {
            Log.Assert(d != null, StringTable.Text29());
            BindContext(d);
            return d.ShowScreen(e, this);
        }
        #endregion
        #region Abstract Function Definitions
        /// <summary>
        /// The overrides in this region have empty bodies, so this screen takes no action in them.
        /// </summary>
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
        /// Returns false for every widget and request, without reading either.
        /// </summary>
        public override bool A(Widget d, Widget.PendingRequest e)
        {
            return false;
        }
        #endregion
        #region Public Setters and Generators
        /// <summary>
        /// Reports whether a workspace could be built with the manager's own view factory; a null
        /// manager logs and returns false. The result reflects only the workspace. BuildLayout
        /// returns the workspace even when the panel or its controls could not be created, so those
        /// failures are logged but still give true.
        /// </summary>
        public override bool A(GuiManager d)
        {
            if (d == null)
            {
                Log.Error(StringTable.NullManagerError());
                return false;
            }
            if (BuildLayout(d, d.GetViewFactory()) == null)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Creates a workspace, fills it with the panel for the manager's current layout and stores
        /// it in ActiveLayout. The factory argument is used when non-null; otherwise the manager's
        /// factory is used, and a null one logs and returns null. A workspace that fails to be
        /// created also logs and returns null. ActiveLayout is cleared before any check, so a
        /// failed call never leaves the previous workspace in place.
        /// </summary>
        public Workspace BuildLayout(GuiManager d, ViewFactory e)
        {
            ActiveLayout = null;
            if (d == null)
            {
                Log.Error(StringTable.NullManagerError());
                return null;
            }
            ViewFactory f;
            if (e != null)
            {
                f = e;
            }
            else
            {
                f = d.GetViewFactory();
                if (f == null)
                {
                    Log.Error(StringTable.NullFactoryError());
                    return null;
                }
            }
            Workspace g = f.CreateWorkspace(StringTable.WorkspaceName());
            if (g != null)
            {
                // h records whether a listed layout matched. The checks are separate ifs rather
                // than else-if, and h is what routes an unmatched layout to the desktop panel.
                // Example: Layout.Desktop is not tested directly, so it leaves h false and reaches
                // the final branch.
                bool h = false;
                // The workspace first takes the manager's layout. Each Create*Panel then calls
                // SetLayout with its own value, so for Unknown or any unlisted layout the
                // workspace ends up marked Desktop.
                g.SetLayout(d.GetLayout());
                // Unknown is treated like desktop and shares the same panel as the fallback below.
                if (d.GetLayout() == DeviceProfile.Layout.Unknown)
                {
                    CreateDesktopPanel(g);
                    h = true;
                }
                if (d.GetLayout() == DeviceProfile.Layout.PhonePortrait)
                {
                    CreatePhonePortraitPanel(g);
                    h = true;
                }
                if (d.GetLayout() == DeviceProfile.Layout.PhoneLandscape)
                {
                    CreatePhoneLandscapePanel(g);
                    h = true;
                }
                if (d.GetLayout() == DeviceProfile.Layout.TabletPortrait)
                {
                    CreateTabletPortraitPanel(g);
                    h = true;
                }
                if (d.GetLayout() == DeviceProfile.Layout.TabletLandscape)
                {
                    CreateTabletLandscapePanel(g);
                    h = true;
                }
                // Fallback for any layout not tested above.
                if(!h)
                {
                    CreateDesktopPanel(g);
                    h = true;
                }
            }
            else
            {
                Log.Error(StringTable.WorkspaceError());
                return null;
            }
            // Reached only with a non-null workspace, whatever happened inside the panel builder.
            ActiveLayout = g;
            return g;
        }
        /// <summary>
        /// Rebuilds just the widgets for a given layout onto a caller-supplied panel. It creates no
        /// workspace or panel and does not touch ActiveLayout or ActivePanel. The dispatch mirrors
        /// BuildLayout, including the desktop fallback. A null panel passes a null entry to
        /// Log.Info and returns false. Otherwise the result is true whether or not the chosen
        /// builder succeeded, because its return value is not read.
        /// </summary>
        public bool ApplyLayout(DeviceProfile.Layout d, Panel e)
        {
            if (e == null)
            {
                Log.Info((Log.LogEntry)null);
                return false;
            }
            bool f = false;
            if (d == DeviceProfile.Layout.Unknown)
            {
                BuildDesktopControls(e);
                f = true;
            }
            if (d == DeviceProfile.Layout.PhonePortrait)
            {
                BuildPhonePortraitControls(e);
                f = true;
            }
            if (d == DeviceProfile.Layout.PhoneLandscape)
            {
                BuildPhoneLandscapeControls(e);
                f = true;
            }
            if (d == DeviceProfile.Layout.TabletPortrait)
            {
                BuildTabletPortraitControls(e);
                f = true;
            }
            if (d == DeviceProfile.Layout.TabletLandscape)
            {
                BuildTabletLandscapeControls(e);
                f = true;
            }
            if (!f)
            {
                BuildDesktopControls(e);
                f = true;
            }
            return f;
        }
        /// <summary>
        /// Adds the desktop panel to the workspace, configures it, fills it with desktop controls
        /// and sets this screen as its owner. The workspace is relabelled Desktop before the panel
        /// is added, even when the caller got here through Unknown. A failed AddPanel logs and
        /// returns null with ActivePanel null. A failure in the controls is only logged, and the
        /// panel is still owned and returned.
        /// </summary>
        public Panel CreateDesktopPanel(Workspace d)
        {
            ActivePanel = null;
            // The options are passed by ref to AddPanel. This set differs from the other four
            // panels in several ways: BIY is 0 and BIZ is 480, BiA and BiB are false where the
            // others set them true, and BiC and BiD take the default style and desktop font. BiF,
            // Bib, Bie, Big and BiH are null here.
            Panel.PageOptions e = new Panel.PageOptions() { BIX = Panel.PageKind.Standard, BIx = 0.0f,  BIY = 0.0f, BIy = 640.0f, BIZ = 480.0f, BIz = Panel.PageMode.Normal, BiA = false, Bia = false, BiB = false, BiC = StringTable.DefaultStyle(), BiF = null, BiG = null, Bic = StringTable.DefaultStyle(), BiD = StringTable.DesktopFont(), Bib = null, Bie = null, Bif = null, Big = null, BiH = null, Bih = null };
            d.SetLayout(DeviceProfile.Layout.Desktop);
            ActivePanel = d.AddPanel(StringTable.PanelName(), ref e);
            if (ActivePanel == null)
            {
                Log.Error(StringTable.PanelError());
                return null;
            }
            // Full alpha and left alignment here, where every other panel uses alpha 0.7 and
            // centred alignment.
            ActivePanel.SetColour(1.0f, 1.0f, 1.0f, 1.0f);
            ActivePanel.SetScale(1.0f, 1.0f);
            ActivePanel.SetAlignment(TextBlock.HorizontalAlign.Left);
            ActivePanel.SetOffset(0.0f, 0.0f);
            if (!BuildDesktopControls(ActivePanel))
            {
                Log.Error(StringTable.ControlsError());
            }
            // Ownership is set after the controls are built, even when building them failed.
            ActivePanel.SetOwner(this);
            return ActivePanel;
        }
        /// <summary>
        /// Creates the nine desktop text boxes on the panel and stores each in its field. The nine
        /// fields are nulled before the null-panel check, so a null panel still clears them;
        /// SideSecondaryButton and SideTertiaryButton are left alone. A failed widget does not stop
        /// the rest: e is cleared and later widgets are still built. A single BuildError is logged
        /// at the end, and the failed field is left null.
        /// </summary>
        public bool BuildDesktopControls(Panel d)
        {
            PrimaryButton = null;
            SecondaryButton = null;
            TertiaryButton = null;
            QuaternaryButton = null;
            CornerButton = null;
            LeftFooterButton = null;
            CenterFooterButton = null;
            RightFooterButton = null;
            SidePrimaryButton = null;
            if (d == null)
            {
                Log.Error(StringTable.NullPanelError());
                return false;
            }
            bool e = true;
            // Every widget gets the same four styling steps after creation: button font, white at
            // alpha 0.7, a scale and centred text. Only the scale varies: 1.1 by 1.2 for
            // PrimaryButton and SidePrimaryButton, and 0.9 by 0.9 for the other seven.
            PrimaryButton = d.GetWidgets().CreateTextBox(StringTable.PrimaryButtonName(), Widget.CommandCode.Two, StringTable.PrimaryButtonStyle(), StringTable.Text29(), 20.0f, 105.0f, 290.0f, 295.0f);
            if (PrimaryButton != null)
            {
                PrimaryButton.SetFont(StringTable.ButtonFont());
                PrimaryButton.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                PrimaryButton.SetScale(1.1f, 1.2f);
                PrimaryButton.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                e = false;
            }
            SecondaryButton = d.GetWidgets().CreateTextBox(StringTable.SecondaryButtonName(), Widget.CommandCode.Ten, StringTable.ButtonStyle(), StringTable.Text29(), 59.0f, 115.0f, 211.0f, 195.0f);
            if (SecondaryButton != null)
            {
                SecondaryButton.SetFont(StringTable.ButtonFont());
                SecondaryButton.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                SecondaryButton.SetScale(0.9f, 0.9f);
                SecondaryButton.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                e = false;
            }
            // TertiaryButton is the first widget given a command through SetCommand.
            // PrimaryButton, SecondaryButton, QuaternaryButton, CornerButton and SidePrimaryButton
            // get none in this method.
            TertiaryButton = d.GetWidgets().CreateTextBox(StringTable.TertiaryButtonName(), Widget.CommandCode.Two, StringTable.DefaultStyle(), StringTable.TertiaryButtonText(), 59.0f, 319.0f, 211.0f, 15.0f);
            if (TertiaryButton != null)
            {
                TertiaryButton.SetFont(StringTable.ButtonFont());
                TertiaryButton.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                TertiaryButton.SetScale(0.9f, 0.9f);
                TertiaryButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                TertiaryButton.SetCommand(StringTable.TertiaryButtonCommand());
            }
            else
            {
                e = false;
            }
            // QuaternaryButton and CornerButton both pass 335 as the second numeric argument. The
            // three footer buttons all pass 365 there, and all five pass 22 as the last value.
            QuaternaryButton = d.GetWidgets().CreateTextBox(StringTable.QuaternaryButtonName(), Widget.CommandCode.Nine, StringTable.ButtonStyle(), StringTable.Text29(), 64.0f, 335.0f, 200.0f, 22.0f);
            if (QuaternaryButton != null)
            {
                QuaternaryButton.SetFont(StringTable.ButtonFont());
                QuaternaryButton.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                QuaternaryButton.SetScale(0.9f, 0.9f);
                QuaternaryButton.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                e = false;
            }
            CornerButton = d.GetWidgets().CreateTextBox(StringTable.CornerButtonName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.Text20(), 272.0f, 335.0f, 23.0f, 22.0f);
            if (CornerButton != null)
            {
                CornerButton.SetFont(StringTable.ButtonFont());
                CornerButton.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                CornerButton.SetScale(0.9f, 0.9f);
                CornerButton.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                e = false;
            }
            LeftFooterButton = d.GetWidgets().CreateTextBox(StringTable.LeftFooterButtonName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.LeftFooterButtonText(), 36.0f, 365.0f, 129.0f, 22.0f);
            if (LeftFooterButton != null)
            {
                LeftFooterButton.SetFont(StringTable.ButtonFont());
                LeftFooterButton.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                LeftFooterButton.SetScale(0.9f, 0.9f);
                LeftFooterButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                LeftFooterButton.SetCommand(StringTable.LeftFooterButtonCommand());
            }
            else
            {
                e = false;
            }
            // CenterFooterButton and RightFooterButton pass their name string again as the text
            // argument, where LeftFooterButton uses a separate text entry.
            CenterFooterButton = d.GetWidgets().CreateTextBox(StringTable.CenterFooterButtonName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.CenterFooterButtonName(), 188.0f, 365.0f, 50.0f, 22.0f);
            if (CenterFooterButton != null)
            {
                CenterFooterButton.SetFont(StringTable.ButtonFont());
                CenterFooterButton.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                CenterFooterButton.SetScale(0.9f, 0.9f);
                CenterFooterButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                CenterFooterButton.SetCommand(StringTable.CenterFooterButtonCommand());
            }
            else
            {
                e = false;
            }
            RightFooterButton = d.GetWidgets().CreateTextBox(StringTable.RightFooterButtonName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.RightFooterButtonName(), 245.0f, 365.0f, 50.0f, 22.0f);
            if (RightFooterButton != null)
            {
                RightFooterButton.SetFont(StringTable.ButtonFont());
                RightFooterButton.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                RightFooterButton.SetScale(0.9f, 0.9f);
                RightFooterButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                RightFooterButton.SetCommand(StringTable.RightFooterButtonCommand());
            }
            else
            {
                e = false;
            }
            // Uses the same command code and 1.1 by 1.2 scale as PrimaryButton, but its own style
            // entry.
            SidePrimaryButton = d.GetWidgets().CreateTextBox(StringTable.SidePrimaryButtonName(), Widget.CommandCode.Two, StringTable.SidePrimaryButtonStyle(), StringTable.Text29(), 330.0f, 105.0f, 290.0f, 270.0f);
            if (SidePrimaryButton != null)
            {
                SidePrimaryButton.SetFont(StringTable.ButtonFont());
                SidePrimaryButton.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                SidePrimaryButton.SetScale(1.1f, 1.2f);
                SidePrimaryButton.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                e = false;
            }
            // Only the combined outcome is logged. A caller can tell which widget failed only by
            // checking which field is null.
            if (!e)
            {
                Log.Error(StringTable.BuildError());
                return false;
            }
            return true;
        }
        /// <summary>
        /// Follows the same steps as CreateDesktopPanel with phone-portrait options and controls.
        /// The workspace is set to PhonePortrait, then the panel is added, tinted, filled by
        /// BuildPhonePortraitControls and owned by this screen. A null panel returns null, and a
        /// controls failure is only logged.
        /// </summary>
        public Panel CreatePhonePortraitPanel (Workspace d)
        {
            ActivePanel = null;
            // Among the four phone and tablet panels, only BIY and BIZ change. Each pair sums to
            // 480, like the desktop's 0 and 480; here the values are 50 and 430.
            Panel.PageOptions e = new Panel.PageOptions() { BIX = Panel.PageKind.Standard, BIx = 0.0f,  BIY = 50.0f, BIy = 640.0f, BIZ = 430.0f, BIz = Panel.PageMode.Normal, BiA = true, Bia = false, BiB = true, BiC = StringTable.ButtonStyle(), BiF = StringTable.ButtonStyle(), BiG = null, Bic = StringTable.DefaultStyle(), BiD = StringTable.ButtonFont(), Bib = StringTable.HeaderImage(), Bie = StringTable.BackImage(), Bif = null, Big = StringTable.HeaderFontName(), BiH = StringTable.BackCommand(), Bih = null };
            d.SetLayout(DeviceProfile.Layout.PhonePortrait);
            ActivePanel = d.AddPanel(StringTable.PanelName(), ref e);
            if (ActivePanel == null)
            {
                Log.Error(StringTable.PanelError());
                return null;
            }
            ActivePanel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
            ActivePanel.SetScale(1.0f, 1.0f);
            ActivePanel.SetAlignment(TextBlock.HorizontalAlign.Center);
            ActivePanel.SetOffset(0.0f, 0.0f);
            if (!BuildPhonePortraitControls(ActivePanel))
            {
                Log.Error(StringTable.ControlsError());
            }
            ActivePanel.SetOwner(this);
            return ActivePanel;
        }
        /// <summary>
        /// Creates three text boxes: SecondaryButton and two side buttons. Only those three fields
        /// are cleared first, so PrimaryButton and the desktop-only fields keep whatever an earlier
        /// build or reset left in them. Failure handling matches BuildDesktopControls: every widget
        /// is attempted, and one BuildError is logged if any came back null.
        /// </summary>
        public bool BuildPhonePortraitControls (Panel d)
        {
            SecondaryButton = null;
            SideSecondaryButton = null;
            SideTertiaryButton = null;
            if (d == null)
            {
                Log.Error(StringTable.NullPanelError());
                return false;
            }
            bool e = true;
            // Keeps CommandCode.Ten and the same style entry as the desktop build, but uses scale
            // 1.0 here against the desktop's 0.9.
            SecondaryButton = d.GetWidgets().CreateTextBox(StringTable.SecondaryButtonName(), Widget.CommandCode.Ten, StringTable.ButtonStyle(), StringTable.Text29(), 360.0f, 5.0f, 270.0f, 360.0f);
            if (SecondaryButton != null)
            {
                SecondaryButton.SetFont(StringTable.ButtonFont());
                SecondaryButton.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                SecondaryButton.SetScale(1.0f, 1.0f);
                SecondaryButton.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                e = false;
            }
            // Both side buttons here turn wrapping on before styling, and both get commands.
            // SideSecondaryButton uses its name string as its text and a 0.9 scale, against
            // SideTertiaryButton's 1.0.
            SideSecondaryButton = d.GetWidgets().CreateTextBox(StringTable.SideSecondaryButtonName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.SideSecondaryButtonName(), 545.0f, 380.0f, 85.0f, 45.0f);
            if (SideSecondaryButton != null)
            {
                SideSecondaryButton.SetWrap(true);
                SideSecondaryButton.SetFont(StringTable.ButtonFont());
                SideSecondaryButton.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                SideSecondaryButton.SetScale(0.9f, 0.9f);
                SideSecondaryButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                SideSecondaryButton.SetCommand(StringTable.SideSecondaryButtonCommand());
            }
            else
            {
                e = false;
            }
            SideTertiaryButton = d.GetWidgets().CreateTextBox(StringTable.SideTertiaryButtonName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.SideTertiaryButtonText(), 360.0f, 380.0f, 175.0f, 45.0f);
            if (SideTertiaryButton != null)
            {
                SideTertiaryButton.SetWrap(true);
                SideTertiaryButton.SetFont(StringTable.ButtonFont());
                SideTertiaryButton.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                SideTertiaryButton.SetScale(1.0f, 1.0f);
                SideTertiaryButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                SideTertiaryButton.SetCommand(StringTable.SideTertiaryButtonCommand());
            }
            else
            {
                e = false;
            }
            if (!e)
            {
                Log.Error(StringTable.BuildError());
                return false;
            }
            return true;
        }
        /// <summary>
        /// Phone-landscape counterpart of CreatePhonePortraitPanel. It differs only in the layout
        /// value, the options' 55 and 425, and the controls builder it calls.
        /// </summary>
        public Panel CreatePhoneLandscapePanel (Workspace d)
        {
            ActivePanel = null;
            Panel.PageOptions e = new Panel.PageOptions() { BIX = Panel.PageKind.Standard, BIx = 0.0f,  BIY = 55.0f, BIy = 640.0f, BIZ = 425.0f, BIz = Panel.PageMode.Normal, BiA = true, Bia = false, BiB = true, BiC = StringTable.ButtonStyle(), BiF = StringTable.ButtonStyle(), BiG = null, Bic = StringTable.DefaultStyle(), BiD = StringTable.ButtonFont(), Bib = StringTable.HeaderImage(), Bie = StringTable.BackImage(), Bif = null, Big = StringTable.HeaderFontName(), BiH = StringTable.BackCommand(), Bih = null };
            d.SetLayout(DeviceProfile.Layout.PhoneLandscape);
            ActivePanel = d.AddPanel(StringTable.PanelName(), ref e);
            if (ActivePanel == null)
            {
                Log.Error(StringTable.PanelError());
                return null;
            }
            ActivePanel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
            ActivePanel.SetScale(1.0f, 1.0f);
            ActivePanel.SetAlignment(TextBlock.HorizontalAlign.Center);
            ActivePanel.SetOffset(0.0f, 0.0f);
            if (!BuildPhoneLandscapeControls(ActivePanel))
            {
                Log.Error(StringTable.ControlsError());
            }
            ActivePanel.SetOwner(this);
            return ActivePanel;
        }
        /// <summary>
        /// Builds the same three widgets as the portrait version with different numeric arguments
        /// and without SetWrap on the side buttons. PrimaryButton and the desktop-only fields are
        /// left untouched.
        /// </summary>
        public bool BuildPhoneLandscapeControls (Panel d)
        {
            SecondaryButton = null;
            SideSecondaryButton = null;
            SideTertiaryButton = null;
            if (d == null)
            {
                Log.Error(StringTable.NullPanelError());
                return false;
            }
            bool e = true;
            SecondaryButton = d.GetWidgets().CreateTextBox(StringTable.SecondaryButtonName(), Widget.CommandCode.Ten, StringTable.ButtonStyle(), StringTable.Text29(), 425.0f, 10.0f, 205.0f, 345.0f);
            if (SecondaryButton != null)
            {
                SecondaryButton.SetFont(StringTable.ButtonFont());
                SecondaryButton.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                SecondaryButton.SetScale(1.0f, 1.0f);
                SecondaryButton.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                e = false;
            }
            SideSecondaryButton = d.GetWidgets().CreateTextBox(StringTable.SideSecondaryButtonName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.SideSecondaryButtonName(), 565.0f, 370.0f, 65.0f, 45.0f);
            if (SideSecondaryButton != null)
            {
                SideSecondaryButton.SetFont(StringTable.ButtonFont());
                SideSecondaryButton.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                SideSecondaryButton.SetScale(0.9f, 0.9f);
                SideSecondaryButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                SideSecondaryButton.SetCommand(StringTable.SideSecondaryButtonCommand());
            }
            else
            {
                e = false;
            }
            SideTertiaryButton = d.GetWidgets().CreateTextBox(StringTable.SideTertiaryButtonName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.SideTertiaryButtonText(), 425.0f, 370.0f, 130.0f, 45.0f);
            if (SideTertiaryButton != null)
            {
                SideTertiaryButton.SetFont(StringTable.ButtonFont());
                SideTertiaryButton.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                SideTertiaryButton.SetScale(1.0f, 1.0f);
                SideTertiaryButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                SideTertiaryButton.SetCommand(StringTable.SideTertiaryButtonCommand());
            }
            else
            {
                e = false;
            }
            if (!e)
            {
                Log.Error(StringTable.BuildError());
                return false;
            }
            return true;
        }
        /// <summary>
        /// Tablet-portrait counterpart of the phone panels, with 35 and 445 in the options and
        /// BuildTabletPortraitControls for the widgets.
        /// </summary>
        public Panel CreateTabletPortraitPanel (Workspace d)
        {
            ActivePanel = null;
            Panel.PageOptions e = new Panel.PageOptions() { BIX = Panel.PageKind.Standard, BIx = 0.0f,  BIY = 35.0f, BIy = 640.0f, BIZ = 445.0f, BIz = Panel.PageMode.Normal, BiA = true, Bia = false, BiB = true, BiC = StringTable.ButtonStyle(), BiF = StringTable.ButtonStyle(), BiG = null, Bic = StringTable.DefaultStyle(), BiD = StringTable.ButtonFont(), Bib = StringTable.HeaderImage(), Bie = StringTable.BackImage(), Bif = null, Big = StringTable.HeaderFontName(), BiH = StringTable.BackCommand(), Bih = null };
            d.SetLayout(DeviceProfile.Layout.TabletPortrait);
            ActivePanel = d.AddPanel(StringTable.PanelName(), ref e);
            if (ActivePanel == null)
            {
                Log.Error(StringTable.PanelError());
                return null;
            }
            ActivePanel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
            ActivePanel.SetScale(1.0f, 1.0f);
            ActivePanel.SetAlignment(TextBlock.HorizontalAlign.Center);
            ActivePanel.SetOffset(0.0f, 0.0f);
            if (!BuildTabletPortraitControls(ActivePanel))
            {
                Log.Error(StringTable.ControlsError());
            }
            ActivePanel.SetOwner(this);
            return ActivePanel;
        }
        /// <summary>
        /// Builds four widgets, PrimaryButton plus the three the phone builders make, and clears
        /// those four fields first. The desktop-only fields are not touched. Both side buttons wrap
        /// text, as in phone portrait.
        /// </summary>
        public bool BuildTabletPortraitControls (Panel d)
        {
            PrimaryButton = null;
            SecondaryButton = null;
            SideSecondaryButton = null;
            SideTertiaryButton = null;
            if (d == null)
            {
                Log.Error(StringTable.NullPanelError());
                return false;
            }
            bool e = true;
            // Keeps the desktop's CommandCode.Two, style entry and 1.1 by 1.2 scale; only the
            // numeric arguments change.
            PrimaryButton = d.GetWidgets().CreateTextBox(StringTable.PrimaryButtonName(), Widget.CommandCode.Two, StringTable.PrimaryButtonStyle(), StringTable.Text29(), 20.0f, 15.0f, 270.0f, 365.0f);
            if (PrimaryButton != null)
            {
                PrimaryButton.SetFont(StringTable.ButtonFont());
                PrimaryButton.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                PrimaryButton.SetScale(1.1f, 1.2f);
                PrimaryButton.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                e = false;
            }
            SecondaryButton = d.GetWidgets().CreateTextBox(StringTable.SecondaryButtonName(), Widget.CommandCode.Ten, StringTable.ButtonStyle(), StringTable.Text29(), 40.0f, 25.0f, 230.0f, 305.0f);
            if (SecondaryButton != null)
            {
                SecondaryButton.SetFont(StringTable.ButtonFont());
                SecondaryButton.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                SecondaryButton.SetScale(1.0f, 1.0f);
                SecondaryButton.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                e = false;
            }
            SideSecondaryButton = d.GetWidgets().CreateTextBox(StringTable.SideSecondaryButtonName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.SideSecondaryButtonName(), 200.0f, 340.0f, 70.0f, 30.0f);
            if (SideSecondaryButton != null)
            {
                SideSecondaryButton.SetWrap(true);
                SideSecondaryButton.SetFont(StringTable.ButtonFont());
                SideSecondaryButton.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                SideSecondaryButton.SetScale(0.9f, 0.9f);
                SideSecondaryButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                SideSecondaryButton.SetCommand(StringTable.SideSecondaryButtonCommand());
            }
            else
            {
                e = false;
            }
            SideTertiaryButton = d.GetWidgets().CreateTextBox(StringTable.SideTertiaryButtonName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.SideTertiaryButtonText(), 40.0f, 340.0f, 145.0f, 30.0f);
            if (SideTertiaryButton != null)
            {
                SideTertiaryButton.SetWrap(true);
                SideTertiaryButton.SetFont(StringTable.ButtonFont());
                SideTertiaryButton.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                SideTertiaryButton.SetScale(1.0f, 1.0f);
                SideTertiaryButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                SideTertiaryButton.SetCommand(StringTable.SideTertiaryButtonCommand());
            }
            else
            {
                e = false;
            }
            if (!e)
            {
                Log.Error(StringTable.BuildError());
                return false;
            }
            return true;
        }
        /// <summary>
        /// Tablet-landscape panel, using 40 and 440 in the options and BuildTabletLandscapeControls
        /// for the widgets.
        /// </summary>
        public Panel CreateTabletLandscapePanel (Workspace d)
        {
            ActivePanel = null;
            Panel.PageOptions e = new Panel.PageOptions() { BIX = Panel.PageKind.Standard, BIx = 0.0f,  BIY = 40.0f, BIy = 640.0f, BIZ = 440.0f, BIz = Panel.PageMode.Normal, BiA = true, Bia = false, BiB = true, BiC = StringTable.ButtonStyle(), BiF = StringTable.ButtonStyle(), BiG = null, Bic = StringTable.DefaultStyle(), BiD = StringTable.ButtonFont(), Bib = StringTable.HeaderImage(), Bie = StringTable.BackImage(), Bif = null, Big = StringTable.HeaderFontName(), BiH = StringTable.BackCommand(), Bih = null };
            d.SetLayout(DeviceProfile.Layout.TabletLandscape);
            ActivePanel = d.AddPanel(StringTable.PanelName(), ref e);
            if (ActivePanel == null)
            {
                Log.Error(StringTable.PanelError());
                return null;
            }
            ActivePanel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
            ActivePanel.SetScale(1.0f, 1.0f);
            ActivePanel.SetAlignment(TextBlock.HorizontalAlign.Center);
            ActivePanel.SetOffset(0.0f, 0.0f);
            if (!BuildTabletLandscapeControls(ActivePanel))
            {
                Log.Error(StringTable.ControlsError());
            }
            ActivePanel.SetOwner(this);
            return ActivePanel;
        }
        /// <summary>
        /// Same four widgets and clearing as the tablet-portrait builder, with different numeric
        /// arguments.
        /// </summary>
        public bool BuildTabletLandscapeControls (Panel d)
        {
            PrimaryButton = null;
            SecondaryButton = null;
            SideSecondaryButton = null;
            SideTertiaryButton = null;
            if (d == null)
            {
                Log.Error(StringTable.NullPanelError());
                return false;
            }
            bool e = true;
            PrimaryButton = d.GetWidgets().CreateTextBox(StringTable.PrimaryButtonName(), Widget.CommandCode.Two, StringTable.PrimaryButtonStyle(), StringTable.Text29(), 15.0f, 15.0f, 210.0f, 365.0f);
            if (PrimaryButton != null)
            {
                PrimaryButton.SetFont(StringTable.ButtonFont());
                PrimaryButton.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                PrimaryButton.SetScale(1.1f, 1.2f);
                PrimaryButton.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                e = false;
            }
            SecondaryButton = d.GetWidgets().CreateTextBox(StringTable.SecondaryButtonName(), Widget.CommandCode.Ten, StringTable.ButtonStyle(), StringTable.Text29(), 25.0f, 25.0f, 190.0f, 305.0f);
            if (SecondaryButton != null)
            {
                SecondaryButton.SetFont(StringTable.ButtonFont());
                SecondaryButton.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                SecondaryButton.SetScale(1.0f, 1.0f);
                SecondaryButton.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                e = false;
            }
            SideSecondaryButton = d.GetWidgets().CreateTextBox(StringTable.SideSecondaryButtonName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.SideSecondaryButtonName(), 155.0f, 340.0f, 60.0f, 30.0f);
            if (SideSecondaryButton != null)
            {
                // Unlike the other builders, SideSecondaryButton here gets auto-sizing rather than
                // wrapping, and SideTertiaryButton gets neither.
                SideSecondaryButton.SetAutoSize(true);
                SideSecondaryButton.SetFont(StringTable.ButtonFont());
                SideSecondaryButton.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                SideSecondaryButton.SetScale(0.9f, 0.9f);
                SideSecondaryButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                SideSecondaryButton.SetCommand(StringTable.SideSecondaryButtonCommand());
            }
            else
            {
                e = false;
            }
            SideTertiaryButton = d.GetWidgets().CreateTextBox(StringTable.SideTertiaryButtonName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.SideTertiaryButtonText(), 25.0f, 340.0f, 120.0f, 30.0f);
            if (SideTertiaryButton != null)
            {
                SideTertiaryButton.SetFont(StringTable.ButtonFont());
                SideTertiaryButton.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                SideTertiaryButton.SetScale(1.0f, 1.0f);
                SideTertiaryButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                SideTertiaryButton.SetCommand(StringTable.SideTertiaryButtonCommand());
            }
            else
            {
                e = false;
            }
            if (!e)
            {
                Log.Error(StringTable.BuildError());
                return false;
            }
            return true;
        }
        #endregion
        #region Destruction
        /// <summary>
        /// Drops all thirteen workspace, panel and widget references, leaving Profile and Gui in
        /// place. The constructors call it before binding. It only nulls fields, so running it
        /// again has no further effect.
        /// </summary>
        public override void A()
        {
            ActiveLayout = null;
            ActivePanel = null;
            PrimaryButton = null;
            SecondaryButton = null;
            TertiaryButton = null;
            QuaternaryButton = null;
            CornerButton = null;
            LeftFooterButton = null;
            CenterFooterButton = null;
            RightFooterButton = null;
            SidePrimaryButton = null;
            SideSecondaryButton = null;
            SideTertiaryButton = null;
        }
        #endregion
    }
}
