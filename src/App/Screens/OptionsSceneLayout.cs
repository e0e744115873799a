/*
 * Builds the widget tree of an options screen for whichever device layout the GUI manager reports:
 * desktop, phone portrait, phone landscape, tablet portrait or tablet landscape, with desktop used
 * for any other value. A(GuiManager) calls CreateView, which gets a workspace from a ViewFactory,
 * stamps it with the layout and passes it to the matching Build…Screen method. That method adds
 * and styles the root panel, then calls its paired Build…Controls method to place labelled text
 * boxes at fixed coordinates. ApplyLayout runs only the controls half, against a panel the caller
 * already holds. Each workspace, panel and widget created is kept in a public field, and A() and
 * each controls builder null the fields first, so a failed creation leaves null rather than an
 * object from an earlier build. BindOptions and HandleInput bind the screen to a ScreenContext's
 * host and copy that host's DeviceProfile.
 */
namespace App.Screens {
    using Core;
    using DeviceProfile = Core.DeviceProfile;
    using App.Screens2;
    using App.Sessions;
    using App.Toolkit;
    /// <summary>
    /// Derives from ScreenBase and uses its Host member and its BindOptions method. The widget
    /// fields are the union of every layout's widgets. Each build fills only the subset its layout
    /// places, and fields belonging to other layouts keep whatever they held before.
    /// </summary>
    public class OptionsSceneLayout : ScreenBase {
        /// <summary>
        /// Copied from Host.Profile whenever a host is bound. It stays null when the screen is
        /// built without a context and no host is set.
        /// </summary>
        public DeviceProfile Profile;
        /// <summary>
        /// Workspace from the last CreateView call. It is cleared at the start of every call and
        /// assigned only when a workspace was obtained, so null means the last attempt failed or no
        /// attempt has been made.
        /// </summary>
        public Workspace RootView;
        /// <summary>
        /// Root panel added by the most recent Build…Screen method, and null after a failed
        /// AddPanel. ApplyLayout does not change it, even when it rebuilds controls on a different
        /// panel.
        /// </summary>
        public Panel RootScreen;
        /// <summary>
        /// Large text box created first in the desktop and both tablet layouts, sized to enclose
        /// the rows placed after it. The phone builders neither create nor clear it.
        /// </summary>
        public Widget HeaderPanel;
        /// <summary>
        /// NameLabel and NameValue are created only by the desktop builder.
        /// </summary>
        public Widget NameLabel;
        public Widget NameValue;
        /// <summary>
        /// The Date, Time and Mode rows each hold a caption, a value box and a narrow button, and
        /// all five layouts place them.
        /// </summary>
        public Widget DateLabel;
        public Widget DateValue;
        public Widget DateButton;
        public Widget TimeLabel;
        public Widget TimeValue;
        public Widget TimeButton;
        public Widget ModeLabel;
        public Widget ModeValue;
        public Widget ModeButton;
        public Widget SizeLabel;
        public Widget SizeValue;
        /// <summary>
        /// SpeedValue is created by the desktop and both tablet builders. The phone builders put
        /// ApplyLabel in the same position instead.
        /// </summary>
        public Widget SpeedLabel;
        public Widget SpeedValue;
        /// <summary>
        /// The Volume, Tone and Contrast pairs and BrightnessLabel are created only by the desktop
        /// builder. BrightnessValue, by contrast, is placed in every layout.
        /// </summary>
        public Widget VolumeLabel;
        public Widget VolumeValue;
        public Widget ToneLabel;
        public Widget ToneValue;
        public Widget ContrastLabel;
        public Widget ContrastValue;
        public Widget BrightnessLabel;
        public Widget BrightnessValue;
        public Widget LanguageLabel;
        public Widget LanguageValue;
        public Widget LocaleLabel;
        public Widget LocaleValue;
        public Widget FooterLabel;
        /// <summary>
        /// Created by the desktop and both tablet builders, with SaveButtonId passed as both its id
        /// and its initial text.
        /// </summary>
        public Widget SaveButton;
        /// <summary>
        /// The Hint, Notice and Status widgets belong only to the desktop layout.
        /// </summary>
        public Widget HintLabel;
        public Widget HintValue;
        public Widget NoticeLabel;
        public Widget NoticeValue;
        public Widget StatusLabel;
        /// <summary>
        /// BackButton and BackLabel form the top row of the phone and tablet layouts. The desktop
        /// layout has no such row.
        /// </summary>
        public Widget BackButton;
        public Widget BackLabel;
        /// <summary>
        /// Filled only by the phone builders, which create it with the id SpeedValueId.
        /// </summary>
        public Widget ApplyLabel;
        /// <summary>
        /// ConfirmLabel, ConfirmValue and CancelButton make up the bottom row of the two tablet
        /// layouts only.
        /// </summary>
        public Widget ConfirmLabel;
        public Widget ConfirmValue;
        public Widget CancelButton;
        /// <summary>
        /// Takes the GUI manager and an optional context, and the order of steps matters. A() first
        /// clears every widget field. Then a non-null context is bound, and that context must
        /// supply a host. With a null context no binding happens here, and the screen stays unbound
        /// until BindOptions or HandleInput is called.
        /// </summary>
        public OptionsSceneLayout(GuiManager d, ScreenContext e) : base(d, e) {
            // Set here because A() does not touch Profile, so this is what makes a new screen
            // start with Profile null.
            this.Profile = null;
            A();
            // Binding is skipped for a null context because BindOptions asserts on the context and
            // then dereferences it.
            if ((e != null)) {
                BindOptions(e);
            }
            // Reads Host after any binding. When the context was null, this copies the profile
            // only if Host already holds a value by this point.
            if ((this.Host != null)) {
                this.Profile = this.Host.Profile;
            }
        }

        /// <summary>
        /// Same steps as the two-argument constructor, for callers that pass only a context to the
        /// base type.
        /// </summary>
        public OptionsSceneLayout(ScreenContext d) : base(d) {
            // Profile is cleared before A(), because A() leaves this field as it is.
            this.Profile = null;
            A();
            // A null context means no host is bound yet, so Profile remains null unless the check
            // below finds a Host.
            if ((d != null)) {
                BindOptions(d);
            }
            if ((this.Host != null)) {
                this.Profile = this.Host.Profile;
            }
        }

        /// <summary>
        /// Binds the screen to a context: the base type receives it, then Host and Profile are
        /// refreshed from the context's host. The constructors call this, and so does every
        /// HandleInput call, so each call replaces the previous host and profile.
        /// </summary>
        public void BindOptions(ScreenContext d) {
            // Precondition: both the context and its host must be non-null, because the lines
            // below pass d to the base type and read Profile from d.GetHost().
            Log.Assert(((d != null) && (d.GetHost() != null)), Resources.StringTable.Text29());
            base.BindOptions(d);
            // Host is taken straight from this context, so the Profile read on the next line
            // always comes from the host just bound.
            this.Host = d.GetHost();
            this.Profile = this.Host.Profile;
        }

        /// <summary>
        /// Rebinds to the given context, then lets that context dispatch the event with this screen
        /// as the target. The return value is whatever DispatchInput reports.
        /// </summary>
        public bool HandleInput(ScreenContext d, InputEvent e) {
            Log.Assert((d != null), Resources.StringTable.Text29());
            // Rebinding on each event means a context whose host or profile has changed since the
            // last event is picked up before dispatch.
            BindOptions(d);
            return d.DispatchInput(e, this);
        }

        /// <summary>
        /// This override and the two after it have empty bodies, so calls to them through the base
        /// type have no effect on this screen.
        /// </summary>
        public override void A(object d) {
        }

        public override void a() {
        }

        public override void A(Message d) {
        }

        /// <summary>
        /// Returns false for any widget and request without reading either argument.
        /// </summary>
        public override bool A(Widget d, Widget.PendingRequest e) {
            return false;
        }

        /// <summary>
        /// Builds the screen's view for a GUI manager. It returns true only when CreateView
        /// produced a workspace. A null manager is logged and refused before any view work starts.
        /// </summary>
        public override bool A(GuiManager d) {
            if ((d == null)) {
                Log.Error(Resources.StringTable.ManagerMissing());
                return false;
            }
            // Passes the manager's own factory. If that factory is null, CreateView asks the
            // manager again, and a second null is logged there and ends in false here.
            if ((CreateView(d, d.GetViewFactory()) == null)) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Creates the workspace and fills it for the manager's current layout, returning the
        /// workspace or null. Each check calls d.GetLayout() again and compares the result with one
        /// layout value, and h records whether any builder has run.
        /// </summary>
        public Workspace CreateView(GuiManager d, ViewFactory e) {
            // Cleared first, so a failure on any path below leaves RootView null instead of
            // holding a workspace from an earlier call.
            RootView = null;
            if ((d == null)) {
                Log.Error(Resources.StringTable.ManagerMissing());
                return null;
            }
            // A non-null factory argument takes precedence; only a null argument falls back to the
            // manager's factory.
            ViewFactory f;
            if ((e != null)) {
                f = e;
            }
            else {
                // Fallback factory from the manager. A null result is logged and ends the call
                // with RootView still null.
                f = d.GetViewFactory();
                if ((f == null)) {
                    Log.Error(Resources.StringTable.FactoryMissing());
                    return null;
                }
            }
            // The workspace id comes from the string table. A null workspace is handled by the
            // else branch below.
            Workspace g = f.CreateWorkspace(Resources.StringTable.WorkspaceId());
            if ((g != null)) {
                // Tracks whether a layout builder ran, and drives the desktop fallback further
                // down.
                bool h = false;
                // The workspace first receives the manager's layout. Each builder then sets the
                // layout again to the one it actually builds, which only makes a difference when
                // the desktop fallback stands in for an unrecognised layout.
                g.SetLayout(d.GetLayout());
                // The Panel returned by each Build…Screen call is not inspected. If AddPanel fails
                // inside a builder, RootScreen stays null and only the log records it, while the
                // workspace is still assigned and returned.
                if ((d.GetLayout() == DeviceProfile.Layout.Desktop)) {
                    BuildDesktopScreen(g);
                    h = true;
                }
                if ((d.GetLayout() == DeviceProfile.Layout.PhonePortrait)) {
                    BuildPhonePortraitScreen(g);
                    h = true;
                }
                if ((d.GetLayout() == DeviceProfile.Layout.PhoneLandscape)) {
                    BuildPhoneLandscapeScreen(g);
                    h = true;
                }
                if ((d.GetLayout() == DeviceProfile.Layout.TabletPortrait)) {
                    BuildTabletPortraitScreen(g);
                    h = true;
                }
                if ((d.GetLayout() == DeviceProfile.Layout.TabletLandscape)) {
                    BuildTabletLandscapeScreen(g);
                    h = true;
                }
                if (((h == false) && (d.GetLayout() == DeviceProfile.Layout.TabletPortrait))) {
                    BuildPhonePortraitScreen(g);
                    h = true;
                }
                if (((h == false) && (d.GetLayout() == DeviceProfile.Layout.TabletLandscape))) {
                    BuildPhoneLandscapeScreen(g);
                    h = true;
                }
                // Final fallback: a layout value that matched none of the checks gets the desktop
                // page. Example: for a value outside the five, g.SetLayout first stores that
                // value, then BuildDesktopScreen overwrites it with Desktop.
                if ((h == false)) {
                    BuildDesktopScreen(g);
                    h = true;
                }
            }
            else {
                // No workspace was created: the failure is logged and RootView keeps the null
                // assigned at the start.
                Log.Error(Resources.StringTable.WorkspaceMissing());
                return null;
            }
            // Reached only on the success path, after the page has been built into g.
            RootView = g;
            return g;
        }

        /// <summary>
        /// Rebuilds one layout's controls on an existing panel, without creating a workspace or
        /// panel and without touching RootView or RootScreen. It returns false only for a null
        /// panel. For every other input it returns true, even if some widgets could not be created,
        /// because the controls builders' results are not checked here.
        /// </summary>
        public bool ApplyLayout(DeviceProfile.Layout d, Panel e) {
            if ((e == null)) {
                // The warning is logged with a null entry, so no message text goes with it.
                Log.Warn((Log.LogEntry)null);
                return false;
            }
            bool f = false;
            // Same dispatch as in CreateView: five exact matches, then desktop for any other
            // value.
            if ((d == DeviceProfile.Layout.Desktop)) {
                BuildDesktopControls(e);
                f = true;
            }
            if ((d == DeviceProfile.Layout.PhonePortrait)) {
                BuildPhonePortraitControls(e);
                f = true;
            }
            if ((d == DeviceProfile.Layout.PhoneLandscape)) {
                BuildPhoneLandscapeControls(e);
                f = true;
            }
            if ((d == DeviceProfile.Layout.TabletPortrait)) {
                BuildTabletPortraitControls(e);
                f = true;
            }
            if ((d == DeviceProfile.Layout.TabletLandscape)) {
                BuildTabletLandscapeControls(e);
                f = true;
            }
            if (((f == false) && (d == DeviceProfile.Layout.TabletPortrait))) {
                BuildPhonePortraitControls(e);
                f = true;
            }
            if (((f == false) && (d == DeviceProfile.Layout.TabletLandscape))) {
                BuildPhoneLandscapeControls(e);
                f = true;
            }
            // Handles a layout value outside the five. For example, an unrecognised layout gets
            // BuildDesktopControls, which refills the desktop widget fields on panel e.
            if ((f == false)) {
                BuildDesktopControls(e);
                f = true;
            }
            // f is true here for every non-null panel, because the branch above sets it whenever
            // no earlier branch did.
            return f;
        }

        /// <summary>
        /// Adds the desktop root panel to the workspace and fills it. It returns null only when
        /// AddPanel fails. A failure while building the controls is logged, but the partly filled
        /// panel is still owned by this screen and returned.
        /// </summary>
        public Panel BuildDesktopScreen(Workspace d) {
            // Cleared first, so a failed AddPanel leaves RootScreen null rather than a panel from
            // an earlier build.
            RootScreen = null;
            // Options for the fixed desktop page: no scroll images and no title, LabelStyle and
            // the desktop font. Both tablet builders use an identical option set. The phone
            // builders differ in BIY, in BIZ for landscape, in BiA and BiB, in the styles and
            // font, and in the scroll images and title.
            Panel.PageOptions e = new Panel.PageOptions() { BIX = Panel.PageKind.Standard, BIx = 0f, BIY = 0f, BIy = 640f, BIZ = 480f, BIz = Panel.PageMode.Normal, BiA = false, Bia = false, BiB = false, BiC = Resources.StringTable.LabelStyle(), BiF = null, BiG = null, Bic = Resources.StringTable.LabelStyle(), BiD = Resources.StringTable.DesktopFont(), Bib = null, Bie = null, Bif = null, Big = null, BiH = null, Bih = null };
            // The workspace's layout is set before AddPanel runs, so the panel is added with the
            // workspace already in desktop layout.
            d.SetLayout(DeviceProfile.Layout.Desktop);
            // The options are passed by ref, so AddPanel may change e. Because e is built fresh on
            // each call, such changes never reach a later page.
            RootScreen = d.AddPanel(Resources.StringTable.PanelId(), ref e);
            if ((RootScreen == null)) {
                Log.Error(Resources.StringTable.PanelMissing());
                return null;
            }
            // The fourth colour component is 1 and alignment is left, where the phone pages use
            // 0.8 and centre.
            RootScreen.SetColour(1f, 1f, 1f, 1f);
            RootScreen.SetScale(1f, 1f);
            RootScreen.SetAlignment(TextBlock.HorizontalAlign.Left);
            // No offset for the desktop page. The phone pages are shifted by (0, 240) in portrait
            // and (0, 260) in landscape.
            RootScreen.SetOffset(0f, 0f);
            // False means at least one widget was not created. Every other widget has still been
            // created and stored in its field.
            if ((BuildDesktopControls(RootScreen) == false)) {
                Log.Error(Resources.StringTable.ControlsFailed());
            }
            // Ownership is set even after a controls failure, so whenever a panel is returned it
            // names this screen as its owner.
            RootScreen.SetOwner(this);
            return RootScreen;
        }

        /// <summary>
        /// Places the desktop widgets on panel d: a header box, caption and value rows 25 units
        /// apart, a save button, and the hint, notice and status rows. It returns true only when
        /// every AddTextBox call produced a widget. A failed call does not stop the calls after it.
        /// </summary>
        public bool BuildDesktopControls(Panel d) {
            // Each field this method fills is nulled first, so after a failure a missing widget's
            // field holds null rather than a widget from a previous layout. Fields used only by
            // other layouts are left alone.
            HeaderPanel = null;
            NameLabel = null;
            NameValue = null;
            DateLabel = null;
            DateValue = null;
            DateButton = null;
            TimeLabel = null;
            TimeValue = null;
            TimeButton = null;
            ModeLabel = null;
            ModeValue = null;
            ModeButton = null;
            SizeLabel = null;
            SizeValue = null;
            SpeedLabel = null;
            SpeedValue = null;
            VolumeLabel = null;
            VolumeValue = null;
            ToneLabel = null;
            ToneValue = null;
            ContrastLabel = null;
            ContrastValue = null;
            BrightnessLabel = null;
            BrightnessValue = null;
            LanguageLabel = null;
            LanguageValue = null;
            LocaleLabel = null;
            LocaleValue = null;
            FooterLabel = null;
            SaveButton = null;
            HintLabel = null;
            HintValue = null;
            NoticeLabel = null;
            NoticeValue = null;
            StatusLabel = null;
            // For a null panel nothing is created, and the fields nulled above stay null.
            if ((d == null)) {
                Log.Error(Resources.StringTable.PanelNull());
                return false;
            }
            // e starts true and is only ever set to false. One missing widget therefore makes the
            // call return false, while every later widget is still attempted.
            bool e = true;
            // The header is created before the rows. At 540 by 380 from (50, 47.5), it reaches x
            // 590 and y 427.5 and so encloses the rows up to y 420. It and HintLabel get no
            // SetFramed call.
            HeaderPanel = d.GetControls().AddTextBox(Resources.StringTable.HeaderId(), Widget.CommandCode.Two, Resources.StringTable.HeaderStyle(), Resources.StringTable.Text29(), 50f, 47.5f, 540f, 380f);
            // Styling runs only when the widget exists. A null widget only clears e.
            if ((HeaderPanel != null)) {
                HeaderPanel.SetFont(Resources.StringTable.ControlFont());
                HeaderPanel.SetColour(1f, 1f, 1f, 0.8f);
                HeaderPanel.SetScale(1f, 1f);
                HeaderPanel.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                e = false;
            }
            // Row geometry: the caption starts at x 105 and is 180 wide, so it ends at 285, and
            // the value box starts at 290, leaving a 5-unit gap. Rows are 20 high and 25 apart, so
            // the first three sit at y 55, 80 and 105.
            NameLabel = d.GetControls().AddTextBox(Resources.StringTable.NameLabelId(), Widget.CommandCode.Two, Resources.StringTable.LabelStyle(), Resources.StringTable.NameLabelText(), 105f, 55f, 180f, 20f);
            if ((NameLabel != null)) {
                NameLabel.SetFramed(true);
                NameLabel.SetFont(Resources.StringTable.ControlFont());
                NameLabel.SetColour(1f, 1f, 1f, 0.8f);
                NameLabel.SetScale(1f, 1f);
                NameLabel.SetAlignment(TextBlock.HorizontalAlign.Right);
                NameLabel.SetTooltip(Resources.StringTable.NameLabelHint());
            }
            else {
                e = false;
            }
            // Captions here use CommandCode.Two, LabelStyle and right alignment. Value boxes use
            // Nine, FieldStyle and centre alignment, and the narrow row buttons use One with
            // Text20.
            NameValue = d.GetControls().AddTextBox(Resources.StringTable.NameLabelText(), Widget.CommandCode.Nine, Resources.StringTable.FieldStyle(), Resources.StringTable.Text29(), 290f, 55f, 260f, 20f);
            if ((NameValue != null)) {
                NameValue.SetFramed(true);
                NameValue.SetFont(Resources.StringTable.ControlFont());
                NameValue.SetColour(1f, 1f, 1f, 0.8f);
                NameValue.SetScale(1f, 1f);
                NameValue.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                e = false;
            }
            DateLabel = d.GetControls().AddTextBox(Resources.StringTable.DateLabelId(), Widget.CommandCode.Two, Resources.StringTable.LabelStyle(), Resources.StringTable.DateLabelText(), 105f, 80f, 180f, 20f);
            if ((DateLabel != null)) {
                DateLabel.SetFramed(true);
                DateLabel.SetFont(Resources.StringTable.ControlFont());
                DateLabel.SetColour(1f, 1f, 1f, 0.8f);
                DateLabel.SetScale(1f, 1f);
                DateLabel.SetAlignment(TextBlock.HorizontalAlign.Right);
                DateLabel.SetTooltip(Resources.StringTable.DateLabelHint());
            }
            else {
                e = false;
            }
            // At 230 wide from x 290, the value box ends at 520, leaving room for the 21-wide
            // button at 530, which ends at 551.
            DateValue = d.GetControls().AddTextBox(Resources.StringTable.DateValueId(), Widget.CommandCode.Nine, Resources.StringTable.FieldStyle(), Resources.StringTable.DateValueText(), 290f, 80f, 230f, 20f);
            if ((DateValue != null)) {
                DateValue.SetFramed(true);
                DateValue.SetFont(Resources.StringTable.ControlFont());
                DateValue.SetColour(1f, 1f, 1f, 0.8f);
                DateValue.SetScale(1f, 1f);
                DateValue.SetAlignment(TextBlock.HorizontalAlign.Center);
                DateValue.SetTooltip(Resources.StringTable.DateValueHint());
            }
            else {
                e = false;
            }
            // The row buttons are framed but not made pressable. In this layout only SaveButton
            // gets SetPressable.
            DateButton = d.GetControls().AddTextBox(Resources.StringTable.DateButtonId(), Widget.CommandCode.One, Resources.StringTable.FieldStyle(), Resources.StringTable.Text20(), 530f, 80f, 21f, 20f);
            if ((DateButton != null)) {
                DateButton.SetFramed(true);
                DateButton.SetFont(Resources.StringTable.ControlFont());
                DateButton.SetColour(1f, 1f, 1f, 0.8f);
                DateButton.SetScale(1f, 1f);
                DateButton.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                e = false;
            }
            TimeLabel = d.GetControls().AddTextBox(Resources.StringTable.TimeLabelId(), Widget.CommandCode.Two, Resources.StringTable.LabelStyle(), Resources.StringTable.DateValueText(), 105f, 105f, 180f, 20f);
            if ((TimeLabel != null)) {
                TimeLabel.SetFramed(true);
                TimeLabel.SetFont(Resources.StringTable.ControlFont());
                TimeLabel.SetColour(1f, 1f, 1f, 0.8f);
                TimeLabel.SetScale(1f, 1f);
                TimeLabel.SetAlignment(TextBlock.HorizontalAlign.Right);
                TimeLabel.SetTooltip(Resources.StringTable.DateValueHint());
            }
            else {
                e = false;
            }
            TimeValue = d.GetControls().AddTextBox(Resources.StringTable.TimeValueId(), Widget.CommandCode.Nine, Resources.StringTable.FieldStyle(), Resources.StringTable.DateValueText(), 290f, 105f, 230f, 20f);
            if ((TimeValue != null)) {
                TimeValue.SetFramed(true);
                TimeValue.SetFont(Resources.StringTable.ControlFont());
                TimeValue.SetColour(1f, 1f, 1f, 0.8f);
                TimeValue.SetScale(1f, 1f);
                TimeValue.SetAlignment(TextBlock.HorizontalAlign.Center);
                TimeValue.SetTooltip(Resources.StringTable.DateValueHint());
            }
            else {
                e = false;
            }
            TimeButton = d.GetControls().AddTextBox(Resources.StringTable.TimeButtonId(), Widget.CommandCode.One, Resources.StringTable.FieldStyle(), Resources.StringTable.Text20(), 530f, 105f, 21f, 20f);
            if ((TimeButton != null)) {
                TimeButton.SetFramed(true);
                TimeButton.SetFont(Resources.StringTable.ControlFont());
                TimeButton.SetColour(1f, 1f, 1f, 0.8f);
                TimeButton.SetScale(1f, 1f);
                TimeButton.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                e = false;
            }
            // From this row on, captions start at x 60 and are 225 wide, so they still end at 285
            // and the value column stays at 290.
            ModeLabel = d.GetControls().AddTextBox(Resources.StringTable.ModeLabelId(), Widget.CommandCode.Two, Resources.StringTable.LabelStyle(), Resources.StringTable.ModeLabelText(), 60f, 130f, 225f, 20f);
            if ((ModeLabel != null)) {
                ModeLabel.SetFramed(true);
                ModeLabel.SetFont(Resources.StringTable.ControlFont());
                ModeLabel.SetColour(1f, 1f, 1f, 0.8f);
                ModeLabel.SetScale(1f, 1f);
                ModeLabel.SetAlignment(TextBlock.HorizontalAlign.Right);
                ModeLabel.SetTooltip(Resources.StringTable.ModeLabelHint());
            }
            else {
                e = false;
            }
            ModeValue = d.GetControls().AddTextBox(Resources.StringTable.ModeValueId(), Widget.CommandCode.Nine, Resources.StringTable.FieldStyle(), Resources.StringTable.Text26(), 290f, 130f, 230f, 20f);
            if ((ModeValue != null)) {
                ModeValue.SetFramed(true);
                ModeValue.SetFont(Resources.StringTable.ControlFont());
                ModeValue.SetColour(1f, 1f, 1f, 0.8f);
                ModeValue.SetScale(1f, 1f);
                ModeValue.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                e = false;
            }
            ModeButton = d.GetControls().AddTextBox(Resources.StringTable.ModeButtonId(), Widget.CommandCode.One, Resources.StringTable.FieldStyle(), Resources.StringTable.Text20(), 530f, 130f, 21f, 20f);
            if ((ModeButton != null)) {
                ModeButton.SetFramed(true);
                ModeButton.SetFont(Resources.StringTable.ControlFont());
                ModeButton.SetColour(1f, 1f, 1f, 0.8f);
                ModeButton.SetScale(1f, 1f);
                ModeButton.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                e = false;
            }
            SizeLabel = d.GetControls().AddTextBox(Resources.StringTable.SizeLabelId(), Widget.CommandCode.Two, Resources.StringTable.LabelStyle(), Resources.StringTable.SizeLabelText(), 60f, 155f, 225f, 20f);
            if ((SizeLabel != null)) {
                SizeLabel.SetFramed(true);
                SizeLabel.SetFont(Resources.StringTable.ControlFont());
                SizeLabel.SetColour(1f, 1f, 1f, 0.8f);
                SizeLabel.SetScale(1f, 1f);
                SizeLabel.SetAlignment(TextBlock.HorizontalAlign.Right);
                SizeLabel.SetTooltip(Resources.StringTable.SizeLabelHint());
            }
            else {
                e = false;
            }
            // Rows without a button widen the value box to 259, so it ends at 549, next to where
            // the button column ends at 551.
            SizeValue = d.GetControls().AddTextBox(Resources.StringTable.SizeValueId(), Widget.CommandCode.Nine, Resources.StringTable.FieldStyle(), Resources.StringTable.Text26(), 290f, 155f, 259f, 20f);
            if ((SizeValue != null)) {
                SizeValue.SetFramed(true);
                SizeValue.SetFont(Resources.StringTable.ControlFont());
                SizeValue.SetColour(1f, 1f, 1f, 0.8f);
                SizeValue.SetScale(1f, 1f);
                SizeValue.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                e = false;
            }
            SpeedLabel = d.GetControls().AddTextBox(Resources.StringTable.SpeedLabelId(), Widget.CommandCode.Two, Resources.StringTable.LabelStyle(), Resources.StringTable.SpeedLabelText(), 60f, 180f, 225f, 20f);
            if ((SpeedLabel != null)) {
                SpeedLabel.SetFramed(true);
                SpeedLabel.SetFont(Resources.StringTable.ControlFont());
                SpeedLabel.SetColour(1f, 1f, 1f, 0.8f);
                SpeedLabel.SetScale(1f, 1f);
                SpeedLabel.SetAlignment(TextBlock.HorizontalAlign.Right);
                SpeedLabel.SetTooltip(Resources.StringTable.SpeedLabelHint());
            }
            else {
                e = false;
            }
            // SpeedValue uses CommandCode.Seven, as StatusLabel does later. The other value boxes
            // in this layout use Nine.
            SpeedValue = d.GetControls().AddTextBox(Resources.StringTable.SpeedValueId(), Widget.CommandCode.Seven, Resources.StringTable.FieldStyle(), Resources.StringTable.SpeedValueText(), 290f, 180f, 259f, 20f);
            if ((SpeedValue != null)) {
                SpeedValue.SetFramed(true);
                SpeedValue.SetFont(Resources.StringTable.ControlFont());
                SpeedValue.SetColour(1f, 1f, 1f, 0.8f);
                SpeedValue.SetScale(1f, 1f);
                SpeedValue.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                e = false;
            }
            VolumeLabel = d.GetControls().AddTextBox(Resources.StringTable.VolumeLabelId(), Widget.CommandCode.Two, Resources.StringTable.LabelStyle(), Resources.StringTable.VolumeLabelText(), 60f, 205f, 225f, 20f);
            if ((VolumeLabel != null)) {
                VolumeLabel.SetFramed(true);
                VolumeLabel.SetFont(Resources.StringTable.ControlFont());
                VolumeLabel.SetColour(1f, 1f, 1f, 0.8f);
                VolumeLabel.SetScale(1f, 1f);
                VolumeLabel.SetAlignment(TextBlock.HorizontalAlign.Right);
                VolumeLabel.SetTooltip(Resources.StringTable.VolumeLabelHint());
            }
            else {
                e = false;
            }
            VolumeValue = d.GetControls().AddTextBox(Resources.StringTable.VolumeValueId(), Widget.CommandCode.Nine, Resources.StringTable.FieldStyle(), Resources.StringTable.Text26(), 290f, 205f, 259f, 20f);
            if ((VolumeValue != null)) {
                VolumeValue.SetFramed(true);
                VolumeValue.SetFont(Resources.StringTable.ControlFont());
                VolumeValue.SetColour(1f, 1f, 1f, 0.8f);
                VolumeValue.SetScale(1f, 1f);
                VolumeValue.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                e = false;
            }
            ToneLabel = d.GetControls().AddTextBox(Resources.StringTable.ToneLabelId(), Widget.CommandCode.Two, Resources.StringTable.LabelStyle(), Resources.StringTable.ToneLabelText(), 60f, 230f, 225f, 20f);
            if ((ToneLabel != null)) {
                ToneLabel.SetFramed(true);
                ToneLabel.SetFont(Resources.StringTable.ControlFont());
                ToneLabel.SetColour(1f, 1f, 1f, 0.8f);
                ToneLabel.SetScale(1f, 1f);
                ToneLabel.SetAlignment(TextBlock.HorizontalAlign.Right);
                ToneLabel.SetTooltip(Resources.StringTable.ToneLabelHint());
            }
            else {
                e = false;
            }
            ToneValue = d.GetControls().AddTextBox(Resources.StringTable.ToneValueId(), Widget.CommandCode.Nine, Resources.StringTable.FieldStyle(), Resources.StringTable.Text26(), 290f, 230f, 259f, 20f);
            if ((ToneValue != null)) {
                ToneValue.SetFramed(true);
                ToneValue.SetFont(Resources.StringTable.ControlFont());
                ToneValue.SetColour(1f, 1f, 1f, 0.8f);
                ToneValue.SetScale(1f, 1f);
                ToneValue.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                e = false;
            }
            ContrastLabel = d.GetControls().AddTextBox(Resources.StringTable.ContrastLabelId(), Widget.CommandCode.Two, Resources.StringTable.LabelStyle(), Resources.StringTable.ContrastLabelText(), 60f, 255f, 225f, 20f);
            if ((ContrastLabel != null)) {
                ContrastLabel.SetFramed(true);
                ContrastLabel.SetFont(Resources.StringTable.ControlFont());
                ContrastLabel.SetColour(1f, 1f, 1f, 0.8f);
                ContrastLabel.SetScale(1f, 1f);
                ContrastLabel.SetAlignment(TextBlock.HorizontalAlign.Right);
                ContrastLabel.SetTooltip(Resources.StringTable.ContrastLabelHint());
            }
            else {
                e = false;
            }
            ContrastValue = d.GetControls().AddTextBox(Resources.StringTable.ContrastValueId(), Widget.CommandCode.Nine, Resources.StringTable.FieldStyle(), Resources.StringTable.Text26(), 290f, 255f, 230f, 20f);
            if ((ContrastValue != null)) {
                ContrastValue.SetFramed(true);
                ContrastValue.SetFont(Resources.StringTable.ControlFont());
                ContrastValue.SetColour(1f, 1f, 1f, 0.8f);
                ContrastValue.SetScale(1f, 1f);
                ContrastValue.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                e = false;
            }
            // This widget takes the button slot of the Contrast row: CommandCode.One, Text20, and
            // x 530 with width 21, matching DateButton, TimeButton and ModeButton.
            BrightnessLabel = d.GetControls().AddTextBox(Resources.StringTable.BrightnessLabelId(), Widget.CommandCode.One, Resources.StringTable.FieldStyle(), Resources.StringTable.Text20(), 530f, 255f, 21f, 20f);
            if ((BrightnessLabel != null)) {
                BrightnessLabel.SetFramed(true);
                BrightnessLabel.SetFont(Resources.StringTable.ControlFont());
                BrightnessLabel.SetColour(1f, 1f, 1f, 0.8f);
                BrightnessLabel.SetScale(1f, 1f);
                BrightnessLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                e = false;
            }
            // In the rows at y 280, 305 and 330 the caption is a …Value widget and the value box
            // is the next …Label widget, giving the pairs BrightnessValue with LanguageLabel,
            // LanguageValue with LocaleLabel, and LocaleValue with FooterLabel. All five layouts
            // use the same pairing.
            BrightnessValue = d.GetControls().AddTextBox(Resources.StringTable.BrightnessValueId(), Widget.CommandCode.Two, Resources.StringTable.LabelStyle(), Resources.StringTable.BrightnessValueText(), 60f, 280f, 225f, 20f);
            if ((BrightnessValue != null)) {
                BrightnessValue.SetFramed(true);
                BrightnessValue.SetFont(Resources.StringTable.ControlFont());
                BrightnessValue.SetColour(1f, 1f, 1f, 0.8f);
                BrightnessValue.SetScale(1f, 1f);
                BrightnessValue.SetAlignment(TextBlock.HorizontalAlign.Right);
                BrightnessValue.SetTooltip(Resources.StringTable.BrightnessValueHint());
            }
            else {
                e = false;
            }
            LanguageLabel = d.GetControls().AddTextBox(Resources.StringTable.LanguageLabelId(), Widget.CommandCode.Nine, Resources.StringTable.FieldStyle(), Resources.StringTable.Text26(), 290f, 280f, 259f, 20f);
            if ((LanguageLabel != null)) {
                LanguageLabel.SetFramed(true);
                LanguageLabel.SetFont(Resources.StringTable.ControlFont());
                LanguageLabel.SetColour(1f, 1f, 1f, 0.8f);
                LanguageLabel.SetScale(1f, 1f);
                LanguageLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                e = false;
            }
            LanguageValue = d.GetControls().AddTextBox(Resources.StringTable.LanguageValueId(), Widget.CommandCode.Two, Resources.StringTable.LabelStyle(), Resources.StringTable.LanguageValueText(), 60f, 305f, 225f, 20f);
            if ((LanguageValue != null)) {
                LanguageValue.SetFramed(true);
                LanguageValue.SetFont(Resources.StringTable.ControlFont());
                LanguageValue.SetColour(1f, 1f, 1f, 0.8f);
                LanguageValue.SetScale(1f, 1f);
                LanguageValue.SetAlignment(TextBlock.HorizontalAlign.Right);
                LanguageValue.SetTooltip(Resources.StringTable.LanguageValueHint());
            }
            else {
                e = false;
            }
            LocaleLabel = d.GetControls().AddTextBox(Resources.StringTable.LocaleLabelId(), Widget.CommandCode.Nine, Resources.StringTable.FieldStyle(), Resources.StringTable.Text26(), 290f, 305f, 259f, 20f);
            if ((LocaleLabel != null)) {
                LocaleLabel.SetFramed(true);
                LocaleLabel.SetFont(Resources.StringTable.ControlFont());
                LocaleLabel.SetColour(1f, 1f, 1f, 0.8f);
                LocaleLabel.SetScale(1f, 1f);
                LocaleLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                e = false;
            }
            LocaleValue = d.GetControls().AddTextBox(Resources.StringTable.LocaleValueId(), Widget.CommandCode.Two, Resources.StringTable.LabelStyle(), Resources.StringTable.LocaleValueText(), 60f, 330f, 225f, 20f);
            if ((LocaleValue != null)) {
                LocaleValue.SetFramed(true);
                LocaleValue.SetFont(Resources.StringTable.ControlFont());
                LocaleValue.SetColour(1f, 1f, 1f, 0.8f);
                LocaleValue.SetScale(1f, 1f);
                LocaleValue.SetAlignment(TextBlock.HorizontalAlign.Right);
                LocaleValue.SetTooltip(Resources.StringTable.LocaleValueHint());
            }
            else {
                e = false;
            }
            FooterLabel = d.GetControls().AddTextBox(Resources.StringTable.FooterLabelId(), Widget.CommandCode.Nine, Resources.StringTable.FieldStyle(), Resources.StringTable.Text26(), 290f, 330f, 259f, 20f);
            if ((FooterLabel != null)) {
                FooterLabel.SetFramed(true);
                FooterLabel.SetFont(Resources.StringTable.ControlFont());
                FooterLabel.SetColour(1f, 1f, 1f, 0.8f);
                FooterLabel.SetScale(1f, 1f);
                FooterLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                e = false;
            }
            // The save button sits below the rows at (58, 390), 60 by 30. It is the only desktop
            // widget made pressable, and it gets no SetFramed call.
            SaveButton = d.GetControls().AddTextBox(Resources.StringTable.SaveButtonId(), Widget.CommandCode.One, Resources.StringTable.FieldStyle(), Resources.StringTable.SaveButtonId(), 58f, 390f, 60f, 30f);
            if ((SaveButton != null)) {
                SaveButton.SetPressable(true);
                SaveButton.SetFont(Resources.StringTable.ControlFont());
                SaveButton.SetColour(1f, 1f, 1f, 0.8f);
                SaveButton.SetScale(1f, 1f);
                SaveButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                SaveButton.SetTooltip(Resources.StringTable.SaveButtonHint());
            }
            else {
                e = false;
            }
            // A 414-wide, 19-high line at y 355, between the last row (330 to 350) and the pairs
            // starting at 375.
            HintLabel = d.GetControls().AddTextBox(Resources.StringTable.HintLabelId(), Widget.CommandCode.Two, Resources.StringTable.LabelStyle(), Resources.StringTable.HintLabelText(), 125f, 355f, 414f, 19f);
            if ((HintLabel != null)) {
                HintLabel.SetFont(Resources.StringTable.ControlFont());
                HintLabel.SetColour(1f, 1f, 1f, 0.8f);
                HintLabel.SetScale(1f, 1f);
                HintLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
                HintLabel.SetTooltip(Resources.StringTable.HintLabelHint());
            }
            else {
                e = false;
            }
            // Two short rows follow at y 375 and 400. Each has a 185-wide caption from x 125,
            // ending at 310, and a 233-wide value box from x 315, ending at 548.
            HintValue = d.GetControls().AddTextBox(Resources.StringTable.HintValueId(), Widget.CommandCode.Two, Resources.StringTable.LabelStyle(), Resources.StringTable.HintValueText(), 125f, 375f, 185f, 20f);
            if ((HintValue != null)) {
                HintValue.SetFramed(true);
                HintValue.SetFont(Resources.StringTable.ControlFont());
                HintValue.SetColour(1f, 1f, 1f, 0.8f);
                HintValue.SetScale(1f, 1f);
                HintValue.SetAlignment(TextBlock.HorizontalAlign.Right);
                HintValue.SetTooltip(Resources.StringTable.HintValueHint());
            }
            else {
                e = false;
            }
            NoticeLabel = d.GetControls().AddTextBox(Resources.StringTable.NoticeLabelId(), Widget.CommandCode.Nine, Resources.StringTable.FieldStyle(), Resources.StringTable.Text26(), 315f, 375f, 233f, 20f);
            if ((NoticeLabel != null)) {
                NoticeLabel.SetFramed(true);
                NoticeLabel.SetFont(Resources.StringTable.ControlFont());
                NoticeLabel.SetColour(1f, 1f, 1f, 0.8f);
                NoticeLabel.SetScale(1f, 1f);
                NoticeLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                e = false;
            }
            NoticeValue = d.GetControls().AddTextBox(Resources.StringTable.NoticeValueId(), Widget.CommandCode.Two, Resources.StringTable.LabelStyle(), Resources.StringTable.NoticeValueText(), 125f, 400f, 185f, 20f);
            if ((NoticeValue != null)) {
                NoticeValue.SetFramed(true);
                NoticeValue.SetFont(Resources.StringTable.ControlFont());
                NoticeValue.SetColour(1f, 1f, 1f, 0.8f);
                NoticeValue.SetScale(1f, 1f);
                NoticeValue.SetAlignment(TextBlock.HorizontalAlign.Right);
                NoticeValue.SetTooltip(Resources.StringTable.NoticeValueHint());
            }
            else {
                e = false;
            }
            // Created with SpeedValueText as its initial text, the same string SpeedValue starts
            // with.
            StatusLabel = d.GetControls().AddTextBox(Resources.StringTable.StatusLabelId(), Widget.CommandCode.Seven, Resources.StringTable.FieldStyle(), Resources.StringTable.SpeedValueText(), 315f, 400f, 233f, 20f);
            if ((StatusLabel != null)) {
                StatusLabel.SetFramed(true);
                StatusLabel.SetFont(Resources.StringTable.ControlFont());
                StatusLabel.SetColour(1f, 1f, 1f, 0.8f);
                StatusLabel.SetScale(1f, 1f);
                StatusLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                e = false;
            }
            // One error is logged for the whole build rather than one per widget, so the log does
            // not name the widget that failed.
            if ((e == false)) {
                Log.Error(Resources.StringTable.ControlMissing());
                return false;
            }
            return true;
        }

        /// <summary>
        /// Phone portrait root panel. It follows the same steps as BuildDesktopScreen, but with the
        /// phone page options, a centred panel with 0.8 in the fourth colour component, and a
        /// vertical offset.
        /// </summary>
        public Panel BuildPhonePortraitScreen(Workspace d) {
            RootScreen = null;
            // Compared with the desktop options: BIY is 50, BiA and BiB are true, FieldStyle and
            // the control font replace the desktop style and font, and the scroll up, scroll down
            // and scroll bar images and a panel title are supplied.
            Panel.PageOptions e = new Panel.PageOptions() { BIX = Panel.PageKind.Standard, BIx = 0f, BIY = 50f, BIy = 640f, BIZ = 480f, BIz = Panel.PageMode.Normal, BiA = true, Bia = false, BiB = true, BiC = Resources.StringTable.FieldStyle(), BiF = Resources.StringTable.FieldStyle(), BiG = null, Bic = Resources.StringTable.FieldStyle(), BiD = Resources.StringTable.ControlFont(), Bib = Resources.StringTable.ScrollUpImage(), Bie = Resources.StringTable.ScrollDownImage(), Bif = null, Big = Resources.StringTable.ScrollBarImage(), BiH = Resources.StringTable.PanelTitle(), Bih = null };
            d.SetLayout(DeviceProfile.Layout.PhonePortrait);
            RootScreen = d.AddPanel(Resources.StringTable.PanelId(), ref e);
            if ((RootScreen == null)) {
                Log.Error(Resources.StringTable.PanelMissing());
                return null;
            }
            RootScreen.SetColour(1f, 1f, 1f, 0.8f);
            RootScreen.SetScale(1f, 1f);
            RootScreen.SetAlignment(TextBlock.HorizontalAlign.Center);
            // Shifts the page down by 240. The landscape builder uses 260.
            RootScreen.SetOffset(0f, 240f);
            // A false result is logged, but the panel is still owned and returned, as on the
            // desktop path.
            if ((BuildPhonePortraitControls(RootScreen) == false)) {
                Log.Error(Resources.StringTable.ControlsFailed());
            }
            RootScreen.SetOwner(this);
            return RootScreen;
        }

        /// <summary>
        /// Places the phone portrait widgets: a top row and three rows of caption, value box and
        /// button, followed by stacked pairs in which a 19-high caption sits directly above a
        /// 45-high field 595 wide. It returns false, after one log entry, when any widget is
        /// missing.
        /// </summary>
        public bool BuildPhonePortraitControls(Panel d) {
            // Clears only the fields this layout fills. HeaderPanel, SaveButton, SpeedValue and
            // the desktop-only widgets keep whatever an earlier build stored.
            BackButton = null;
            BackLabel = null;
            DateLabel = null;
            DateValue = null;
            DateButton = null;
            TimeLabel = null;
            TimeValue = null;
            TimeButton = null;
            ModeLabel = null;
            ModeValue = null;
            ModeButton = null;
            SpeedLabel = null;
            ApplyLabel = null;
            BrightnessValue = null;
            LanguageLabel = null;
            LocaleValue = null;
            FooterLabel = null;
            LanguageValue = null;
            LocaleLabel = null;
            SizeLabel = null;
            SizeValue = null;
            if ((d == null)) {
                Log.Error(Resources.StringTable.PanelNull());
                return false;
            }
            bool e = true;
            // Top row at y 15: caption from x 105, 125 wide, ending at 230; value box from x 240,
            // 375 wide, ending at 615. Rows in this layout are 45 high.
            BackButton = d.GetControls().AddTextBox(Resources.StringTable.BackButtonId(), Widget.CommandCode.Two, Resources.StringTable.LabelStyle(), Resources.StringTable.BackButtonText(), 105f, 15f, 125f, 45f);
            if ((BackButton != null)) {
                BackButton.SetFramed(true);
                BackButton.SetFont(Resources.StringTable.ControlFont());
                BackButton.SetColour(1f, 1f, 1f, 0.7f);
                BackButton.SetScale(0.9f, 0.9f);
                BackButton.SetAlignment(TextBlock.HorizontalAlign.Right);
                BackButton.SetTooltip(Resources.StringTable.BackButtonHint());
            }
            else {
                e = false;
            }
            // Created with BackButtonText as its id, the same string BackButton shows as its text.
            BackLabel = d.GetControls().AddTextBox(Resources.StringTable.BackButtonText(), Widget.CommandCode.Nine, Resources.StringTable.FieldStyle(), Resources.StringTable.Text26(), 240f, 15f, 375f, 45f);
            if ((BackLabel != null)) {
                BackLabel.SetFramed(true);
                BackLabel.SetFont(Resources.StringTable.ControlFont());
                BackLabel.SetColour(1f, 1f, 1f, 0.7f);
                BackLabel.SetScale(0.9f, 0.9f);
                BackLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                e = false;
            }
            // Three-column rows: caption from 15 to 230, value box from 240 to 540, button from
            // 550 to 615, at y 70, 125 and 185.
            DateLabel = d.GetControls().AddTextBox(Resources.StringTable.DateLabelId(), Widget.CommandCode.Two, Resources.StringTable.LabelStyle(), Resources.StringTable.DateLabelText(), 15f, 70f, 215f, 45f);
            if ((DateLabel != null)) {
                DateLabel.SetFramed(true);
                DateLabel.SetFont(Resources.StringTable.ControlFont());
                DateLabel.SetColour(1f, 1f, 1f, 0.7f);
                DateLabel.SetScale(0.9f, 0.9f);
                DateLabel.SetAlignment(TextBlock.HorizontalAlign.Right);
                DateLabel.SetTooltip(Resources.StringTable.DateLabelHint());
            }
            else {
                e = false;
            }
            // DateValue, TimeValue and both of their buttons use 0.8 and scale 1. Most other
            // widgets in this layout use 0.7 and 0.9.
            DateValue = d.GetControls().AddTextBox(Resources.StringTable.DateValueId(), Widget.CommandCode.Nine, Resources.StringTable.FieldStyle(), Resources.StringTable.DateValueText(), 240f, 70f, 300f, 45f);
            if ((DateValue != null)) {
                DateValue.SetFramed(true);
                DateValue.SetFont(Resources.StringTable.ControlFont());
                DateValue.SetColour(1f, 1f, 1f, 0.8f);
                DateValue.SetScale(1f, 1f);
                DateValue.SetAlignment(TextBlock.HorizontalAlign.Center);
                DateValue.SetTooltip(Resources.StringTable.DateValueHint());
            }
            else {
                e = false;
            }
            DateButton = d.GetControls().AddTextBox(Resources.StringTable.DateButtonId(), Widget.CommandCode.One, Resources.StringTable.FieldStyle(), Resources.StringTable.Text20(), 550f, 70f, 65f, 45f);
            if ((DateButton != null)) {
                DateButton.SetFramed(true);
                DateButton.SetFont(Resources.StringTable.ControlFont());
                DateButton.SetColour(1f, 1f, 1f, 0.8f);
                DateButton.SetScale(1f, 1f);
                DateButton.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                e = false;
            }
            TimeLabel = d.GetControls().AddTextBox(Resources.StringTable.TimeLabelId(), Widget.CommandCode.Two, Resources.StringTable.LabelStyle(), Resources.StringTable.DateValueText(), 15f, 125f, 215f, 45f);
            if ((TimeLabel != null)) {
                TimeLabel.SetFramed(true);
                TimeLabel.SetFont(Resources.StringTable.ControlFont());
                TimeLabel.SetColour(1f, 1f, 1f, 0.7f);
                TimeLabel.SetScale(0.9f, 0.9f);
                TimeLabel.SetAlignment(TextBlock.HorizontalAlign.Right);
                TimeLabel.SetTooltip(Resources.StringTable.DateValueHint());
            }
            else {
                e = false;
            }
            TimeValue = d.GetControls().AddTextBox(Resources.StringTable.TimeValueId(), Widget.CommandCode.Nine, Resources.StringTable.FieldStyle(), Resources.StringTable.Text26(), 240f, 125f, 300f, 45f);
            if ((TimeValue != null)) {
                TimeValue.SetFramed(true);
                TimeValue.SetFont(Resources.StringTable.ControlFont());
                TimeValue.SetColour(1f, 1f, 1f, 0.8f);
                TimeValue.SetScale(1f, 1f);
                TimeValue.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                e = false;
            }
            TimeButton = d.GetControls().AddTextBox(Resources.StringTable.TimeButtonId(), Widget.CommandCode.One, Resources.StringTable.FieldStyle(), Resources.StringTable.Text20(), 550f, 125f, 65f, 45f);
            if ((TimeButton != null)) {
                TimeButton.SetFramed(true);
                TimeButton.SetFont(Resources.StringTable.ControlFont());
                TimeButton.SetColour(1f, 1f, 1f, 0.8f);
                TimeButton.SetScale(1f, 1f);
                TimeButton.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                e = false;
            }
            ModeLabel = d.GetControls().AddTextBox(Resources.StringTable.ModeLabelId(), Widget.CommandCode.Two, Resources.StringTable.LabelStyle(), Resources.StringTable.ModeLabelText(), 15f, 185f, 215f, 45f);
            if ((ModeLabel != null)) {
                ModeLabel.SetFramed(true);
                ModeLabel.SetFont(Resources.StringTable.ControlFont());
                ModeLabel.SetColour(1f, 1f, 1f, 0.7f);
                ModeLabel.SetScale(0.9f, 0.9f);
                ModeLabel.SetAlignment(TextBlock.HorizontalAlign.Right);
                ModeLabel.SetTooltip(Resources.StringTable.ModeLabelHint());
            }
            else {
                e = false;
            }
            ModeValue = d.GetControls().AddTextBox(Resources.StringTable.ModeValueId(), Widget.CommandCode.Nine, Resources.StringTable.FieldStyle(), Resources.StringTable.Text26(), 240f, 185f, 300f, 45f);
            if ((ModeValue != null)) {
                ModeValue.SetFramed(true);
                ModeValue.SetFont(Resources.StringTable.ControlFont());
                ModeValue.SetColour(1f, 1f, 1f, 0.7f);
                ModeValue.SetScale(0.9f, 0.9f);
                ModeValue.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                e = false;
            }
            ModeButton = d.GetControls().AddTextBox(Resources.StringTable.ModeButtonId(), Widget.CommandCode.One, Resources.StringTable.FieldStyle(), Resources.StringTable.Text20(), 550f, 185f, 65f, 45f);
            if ((ModeButton != null)) {
                ModeButton.SetFramed(true);
                ModeButton.SetFont(Resources.StringTable.ControlFont());
                ModeButton.SetColour(1f, 1f, 1f, 0.7f);
                ModeButton.SetScale(0.9f, 0.9f);
                ModeButton.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                e = false;
            }
            // Stacked pair: the caption spans y 320 to 339 and the field starts at 340, with a
            // left-aligned caption above a centred field. The later pairs repeat this at 395 and
            // 415, 470 and 490, and 545 and 565, so the last field ends at 610.
            SpeedLabel = d.GetControls().AddTextBox(Resources.StringTable.SpeedLabelId(), Widget.CommandCode.Two, Resources.StringTable.LabelStyle(), Resources.StringTable.SpeedLabelText(), 20f, 320f, 395f, 19f);
            if ((SpeedLabel != null)) {
                SpeedLabel.SetFont(Resources.StringTable.ControlFont());
                SpeedLabel.SetColour(1f, 1f, 1f, 0.7f);
                SpeedLabel.SetScale(0.9f, 0.9f);
                SpeedLabel.SetAlignment(TextBlock.HorizontalAlign.Left);
                SpeedLabel.SetTooltip(Resources.StringTable.SpeedLabelHint());
            }
            else {
                e = false;
            }
            // Created with the id SpeedValueId and the initial text ApplyLabelText.
            ApplyLabel = d.GetControls().AddTextBox(Resources.StringTable.SpeedValueId(), Widget.CommandCode.Nine, Resources.StringTable.FieldStyle(), Resources.StringTable.ApplyLabelText(), 20f, 340f, 595f, 45f);
            if ((ApplyLabel != null)) {
                ApplyLabel.SetFramed(true);
                ApplyLabel.SetFont(Resources.StringTable.ControlFont());
                ApplyLabel.SetColour(1f, 1f, 1f, 0.7f);
                ApplyLabel.SetScale(0.9f, 0.9f);
                ApplyLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                e = false;
            }
            // The pairs below repeat the desktop pairing: BrightnessValue over LanguageLabel,
            // LocaleValue over FooterLabel, and LanguageValue over LocaleLabel.
            BrightnessValue = d.GetControls().AddTextBox(Resources.StringTable.BrightnessValueId(), Widget.CommandCode.Two, Resources.StringTable.LabelStyle(), Resources.StringTable.BrightnessValueText(), 20f, 395f, 395f, 19f);
            if ((BrightnessValue != null)) {
                BrightnessValue.SetFont(Resources.StringTable.ControlFont());
                BrightnessValue.SetColour(1f, 1f, 1f, 0.7f);
                BrightnessValue.SetScale(0.9f, 0.9f);
                BrightnessValue.SetAlignment(TextBlock.HorizontalAlign.Left);
                BrightnessValue.SetTooltip(Resources.StringTable.BrightnessValueHint());
            }
            else {
                e = false;
            }
            LanguageLabel = d.GetControls().AddTextBox(Resources.StringTable.LanguageLabelId(), Widget.CommandCode.Nine, Resources.StringTable.FieldStyle(), Resources.StringTable.Text26(), 20f, 415f, 595f, 45f);
            if ((LanguageLabel != null)) {
                LanguageLabel.SetFramed(true);
                LanguageLabel.SetFont(Resources.StringTable.ControlFont());
                LanguageLabel.SetColour(1f, 1f, 1f, 0.7f);
                LanguageLabel.SetScale(0.9f, 0.9f);
                LanguageLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                e = false;
            }
            // LocaleValue and FooterLabel use 0.8 and scale 1, while the other stacked pairs use
            // 0.7 and 0.9.
            LocaleValue = d.GetControls().AddTextBox(Resources.StringTable.LocaleValueId(), Widget.CommandCode.Two, Resources.StringTable.LabelStyle(), Resources.StringTable.LocaleValueText(), 20f, 470f, 395f, 19f);
            if ((LocaleValue != null)) {
                LocaleValue.SetFont(Resources.StringTable.ControlFont());
                LocaleValue.SetColour(1f, 1f, 1f, 0.8f);
                LocaleValue.SetScale(1f, 1f);
                LocaleValue.SetAlignment(TextBlock.HorizontalAlign.Left);
                LocaleValue.SetTooltip(Resources.StringTable.LocaleValueHint());
            }
            else {
                e = false;
            }
            FooterLabel = d.GetControls().AddTextBox(Resources.StringTable.FooterLabelId(), Widget.CommandCode.Nine, Resources.StringTable.FieldStyle(), Resources.StringTable.Text26(), 20f, 490f, 595f, 45f);
            if ((FooterLabel != null)) {
                FooterLabel.SetFramed(true);
                FooterLabel.SetFont(Resources.StringTable.ControlFont());
                FooterLabel.SetColour(1f, 1f, 1f, 0.8f);
                FooterLabel.SetScale(1f, 1f);
                FooterLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                e = false;
            }
            LanguageValue = d.GetControls().AddTextBox(Resources.StringTable.LanguageValueId(), Widget.CommandCode.Two, Resources.StringTable.LabelStyle(), Resources.StringTable.LanguageValueText(), 20f, 545f, 395f, 19f);
            if ((LanguageValue != null)) {
                LanguageValue.SetFont(Resources.StringTable.ControlFont());
                LanguageValue.SetColour(1f, 1f, 1f, 0.7f);
                LanguageValue.SetScale(0.9f, 0.9f);
                LanguageValue.SetAlignment(TextBlock.HorizontalAlign.Left);
                LanguageValue.SetTooltip(Resources.StringTable.LanguageValueHint());
            }
            else {
                e = false;
            }
            LocaleLabel = d.GetControls().AddTextBox(Resources.StringTable.LocaleLabelId(), Widget.CommandCode.Nine, Resources.StringTable.FieldStyle(), Resources.StringTable.Text26(), 20f, 565f, 595f, 45f);
            if ((LocaleLabel != null)) {
                LocaleLabel.SetFramed(true);
                LocaleLabel.SetFont(Resources.StringTable.ControlFont());
                LocaleLabel.SetColour(1f, 1f, 1f, 0.7f);
                LocaleLabel.SetScale(0.9f, 0.9f);
                LocaleLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                e = false;
            }
            // Although created last, the Size pair sits highest of the stacked pairs, with the
            // caption at about y 245 and the field at 265. That places it between the Mode row,
            // which ends at 230, and the Speed caption at 320.
            SizeLabel = d.GetControls().AddTextBox(Resources.StringTable.SizeLabelId(), Widget.CommandCode.Two, Resources.StringTable.LabelStyle(), Resources.StringTable.SizeLabelText(), 20f, 245.02f, 395f, 19f);
            if ((SizeLabel != null)) {
                SizeLabel.SetFont(Resources.StringTable.ControlFont());
                SizeLabel.SetColour(1f, 1f, 1f, 0.7f);
                SizeLabel.SetScale(0.9f, 0.9f);
                SizeLabel.SetAlignment(TextBlock.HorizontalAlign.Left);
                SizeLabel.SetTooltip(Resources.StringTable.SizeLabelHint());
            }
            else {
                e = false;
            }
            SizeValue = d.GetControls().AddTextBox(Resources.StringTable.SizeValueId(), Widget.CommandCode.Nine, Resources.StringTable.FieldStyle(), Resources.StringTable.Text26(), 20f, 265f, 595f, 45f);
            if ((SizeValue != null)) {
                SizeValue.SetFramed(true);
                SizeValue.SetFont(Resources.StringTable.ControlFont());
                SizeValue.SetColour(1f, 1f, 1f, 0.7f);
                SizeValue.SetScale(0.9f, 0.9f);
                SizeValue.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                e = false;
            }
            // Returns false after one logged error if any portrait widget is missing; otherwise
            // true.
            if ((e == false)) {
                Log.Error(Resources.StringTable.ControlMissing());
                return false;
            }
            return true;
        }

        /// <summary>
        /// Phone landscape root panel. It is the same as the portrait version except for BIY 55,
        /// BIZ 435, the landscape workspace layout and an offset of 260.
        /// </summary>
        public Panel BuildPhoneLandscapeScreen(Workspace d) {
            RootScreen = null;
            Panel.PageOptions e = new Panel.PageOptions() { BIX = Panel.PageKind.Standard, BIx = 0f, BIY = 55f, BIy = 640f, BIZ = 435f, BIz = Panel.PageMode.Normal, BiA = true, Bia = false, BiB = true, BiC = Resources.StringTable.FieldStyle(), BiF = Resources.StringTable.FieldStyle(), BiG = null, Bic = Resources.StringTable.FieldStyle(), BiD = Resources.StringTable.ControlFont(), Bib = Resources.StringTable.ScrollUpImage(), Bie = Resources.StringTable.ScrollDownImage(), Bif = null, Big = Resources.StringTable.ScrollBarImage(), BiH = Resources.StringTable.PanelTitle(), Bih = null };
            d.SetLayout(DeviceProfile.Layout.PhoneLandscape);
            RootScreen = d.AddPanel(Resources.StringTable.PanelId(), ref e);
            if ((RootScreen == null)) {
                Log.Error(Resources.StringTable.PanelMissing());
                return null;
            }
            RootScreen.SetColour(1f, 1f, 1f, 0.8f);
            RootScreen.SetScale(1f, 1f);
            RootScreen.SetAlignment(TextBlock.HorizontalAlign.Center);
            // The page is shifted 20 units further down than in portrait.
            RootScreen.SetOffset(0f, 260f);
            if ((BuildPhoneLandscapeControls(RootScreen) == false)) {
                Log.Error(Resources.StringTable.ControlsFailed());
            }
            RootScreen.SetOwner(this);
            return RootScreen;
        }

        /// <summary>
        /// Two-column landscape grid: captions from x 5 to 260, values from 265, and rows 65 high
        /// every 75 units, leaving 10 units between rows. No widget here is framed, and the three
        /// row buttons are made pressable instead.
        /// </summary>
        public bool BuildPhoneLandscapeControls(Panel d) {
            // Clears the same fields as the portrait builder, in a different order.
            BackButton = null;
            BackLabel = null;
            DateLabel = null;
            DateValue = null;
            DateButton = null;
            TimeLabel = null;
            TimeValue = null;
            TimeButton = null;
            ModeLabel = null;
            ModeValue = null;
            ModeButton = null;
            SizeLabel = null;
            SizeValue = null;
            SpeedLabel = null;
            ApplyLabel = null;
            BrightnessValue = null;
            LanguageLabel = null;
            LocaleValue = null;
            FooterLabel = null;
            LanguageValue = null;
            LocaleLabel = null;
            if ((d == null)) {
                Log.Error(Resources.StringTable.PanelNull());
                return false;
            }
            bool e = true;
            // Rows sit at y 10, 85, 160, 235 and 310, then Brightness at 385, Speed at 460, Locale
            // at 535 and Language at 610. Creation order differs from screen order, and the last
            // row ends at y 675.
            BackButton = d.GetControls().AddTextBox(Resources.StringTable.BackButtonId(), Widget.CommandCode.Two, Resources.StringTable.LabelStyle(), Resources.StringTable.BackButtonText(), 5f, 10f, 255f, 65f);
            if ((BackButton != null)) {
                BackButton.SetFont(Resources.StringTable.ControlFont());
                BackButton.SetColour(1f, 1f, 1f, 0.7f);
                BackButton.SetScale(0.9f, 0.9f);
                BackButton.SetAlignment(TextBlock.HorizontalAlign.Right);
                BackButton.SetTooltip(Resources.StringTable.BackButtonHint());
            }
            else {
                e = false;
            }
            BackLabel = d.GetControls().AddTextBox(Resources.StringTable.BackButtonText(), Widget.CommandCode.Nine, Resources.StringTable.FieldStyle(), Resources.StringTable.Text26(), 265f, 10f, 350f, 65f);
            if ((BackLabel != null)) {
                BackLabel.SetFont(Resources.StringTable.ControlFont());
                BackLabel.SetColour(1f, 1f, 1f, 0.7f);
                BackLabel.SetScale(0.9f, 0.9f);
                BackLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                e = false;
            }
            // DateLabel and the other captions here keep their tooltips even though they are not
            // framed.
            DateLabel = d.GetControls().AddTextBox(Resources.StringTable.DateLabelId(), Widget.CommandCode.Two, Resources.StringTable.LabelStyle(), Resources.StringTable.DateLabelText(), 5f, 85f, 255f, 65f);
            if ((DateLabel != null)) {
                DateLabel.SetFont(Resources.StringTable.ControlFont());
                DateLabel.SetColour(1f, 1f, 1f, 0.7f);
                DateLabel.SetScale(0.9f, 0.9f);
                DateLabel.SetAlignment(TextBlock.HorizontalAlign.Right);
                DateLabel.SetTooltip(Resources.StringTable.DateLabelHint());
            }
            else {
                e = false;
            }
            // Value boxes are 275 wide and end at 540. The 60-wide buttons start at 550 and end at
            // 610.
            DateValue = d.GetControls().AddTextBox(Resources.StringTable.DateValueId(), Widget.CommandCode.Nine, Resources.StringTable.FieldStyle(), Resources.StringTable.DateValueText(), 265f, 85f, 275f, 65f);
            if ((DateValue != null)) {
                DateValue.SetFont(Resources.StringTable.ControlFont());
                DateValue.SetColour(1f, 1f, 1f, 0.8f);
                DateValue.SetScale(1f, 1f);
                DateValue.SetAlignment(TextBlock.HorizontalAlign.Center);
                DateValue.SetTooltip(Resources.StringTable.DateValueHint());
            }
            else {
                e = false;
            }
            // Made pressable here, where the desktop and portrait builders only frame the row
            // buttons.
            DateButton = d.GetControls().AddTextBox(Resources.StringTable.DateButtonId(), Widget.CommandCode.One, Resources.StringTable.FieldStyle(), Resources.StringTable.Text20(), 550f, 85f, 60f, 65f);
            if ((DateButton != null)) {
                DateButton.SetPressable(true);
                DateButton.SetFont(Resources.StringTable.ControlFont());
                DateButton.SetColour(1f, 1f, 1f, 0.8f);
                DateButton.SetScale(1f, 1f);
                DateButton.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                e = false;
            }
            TimeLabel = d.GetControls().AddTextBox(Resources.StringTable.TimeLabelId(), Widget.CommandCode.Two, Resources.StringTable.LabelStyle(), Resources.StringTable.DateValueText(), 5f, 160f, 255f, 65f);
            if ((TimeLabel != null)) {
                TimeLabel.SetFont(Resources.StringTable.ControlFont());
                TimeLabel.SetColour(1f, 1f, 1f, 0.7f);
                TimeLabel.SetScale(0.9f, 0.9f);
                TimeLabel.SetAlignment(TextBlock.HorizontalAlign.Right);
                TimeLabel.SetTooltip(Resources.StringTable.DateValueHint());
            }
            else {
                e = false;
            }
            TimeValue = d.GetControls().AddTextBox(Resources.StringTable.TimeValueId(), Widget.CommandCode.Nine, Resources.StringTable.FieldStyle(), Resources.StringTable.Text26(), 265f, 160f, 275f, 65f);
            if ((TimeValue != null)) {
                TimeValue.SetFont(Resources.StringTable.ControlFont());
                TimeValue.SetColour(1f, 1f, 1f, 0.8f);
                TimeValue.SetScale(1f, 1f);
                TimeValue.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                e = false;
            }
            TimeButton = d.GetControls().AddTextBox(Resources.StringTable.TimeButtonId(), Widget.CommandCode.One, Resources.StringTable.FieldStyle(), Resources.StringTable.Text20(), 550f, 160f, 60f, 65f);
            if ((TimeButton != null)) {
                TimeButton.SetPressable(true);
                TimeButton.SetFont(Resources.StringTable.ControlFont());
                TimeButton.SetColour(1f, 1f, 1f, 0.8f);
                TimeButton.SetScale(1f, 1f);
                TimeButton.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                e = false;
            }
            ModeLabel = d.GetControls().AddTextBox(Resources.StringTable.ModeLabelId(), Widget.CommandCode.Two, Resources.StringTable.LabelStyle(), Resources.StringTable.ModeLabelText(), 5f, 235f, 255f, 65f);
            if ((ModeLabel != null)) {
                ModeLabel.SetFont(Resources.StringTable.ControlFont());
                ModeLabel.SetColour(1f, 1f, 1f, 0.7f);
                ModeLabel.SetScale(0.9f, 0.9f);
                ModeLabel.SetAlignment(TextBlock.HorizontalAlign.Right);
                ModeLabel.SetTooltip(Resources.StringTable.ModeLabelHint());
            }
            else {
                e = false;
            }
            ModeValue = d.GetControls().AddTextBox(Resources.StringTable.ModeValueId(), Widget.CommandCode.Nine, Resources.StringTable.FieldStyle(), Resources.StringTable.Text26(), 265f, 235f, 275f, 65f);
            if ((ModeValue != null)) {
                ModeValue.SetFont(Resources.StringTable.ControlFont());
                ModeValue.SetColour(1f, 1f, 1f, 0.7f);
                ModeValue.SetScale(0.9f, 0.9f);
                ModeValue.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                e = false;
            }
            ModeButton = d.GetControls().AddTextBox(Resources.StringTable.ModeButtonId(), Widget.CommandCode.One, Resources.StringTable.FieldStyle(), Resources.StringTable.Text20(), 550f, 235f, 60f, 65f);
            if ((ModeButton != null)) {
                ModeButton.SetPressable(true);
                ModeButton.SetFont(Resources.StringTable.ControlFont());
                ModeButton.SetColour(1f, 1f, 1f, 0.7f);
                ModeButton.SetScale(0.9f, 0.9f);
                ModeButton.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                e = false;
            }
            SizeLabel = d.GetControls().AddTextBox(Resources.StringTable.SizeLabelId(), Widget.CommandCode.Two, Resources.StringTable.LabelStyle(), Resources.StringTable.SizeLabelText(), 5f, 310f, 255f, 65f);
            if ((SizeLabel != null)) {
                SizeLabel.SetFont(Resources.StringTable.ControlFont());
                SizeLabel.SetColour(1f, 1f, 1f, 0.7f);
                SizeLabel.SetScale(0.9f, 0.9f);
                SizeLabel.SetAlignment(TextBlock.HorizontalAlign.Right);
                SizeLabel.SetTooltip(Resources.StringTable.SizeLabelHint());
            }
            else {
                e = false;
            }
            // Rows without a button use a 350-wide value box ending at 615.
            SizeValue = d.GetControls().AddTextBox(Resources.StringTable.SizeValueId(), Widget.CommandCode.Nine, Resources.StringTable.FieldStyle(), Resources.StringTable.Text26(), 265f, 310f, 350f, 65f);
            if ((SizeValue != null)) {
                SizeValue.SetFont(Resources.StringTable.ControlFont());
                SizeValue.SetColour(1f, 1f, 1f, 0.7f);
                SizeValue.SetScale(0.9f, 0.9f);
                SizeValue.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                e = false;
            }
            // Placed at y 460, below the Brightness row created next at y 385.
            SpeedLabel = d.GetControls().AddTextBox(Resources.StringTable.SpeedLabelId(), Widget.CommandCode.Two, Resources.StringTable.LabelStyle(), Resources.StringTable.SpeedLabelText(), 5f, 460f, 255f, 65f);
            if ((SpeedLabel != null)) {
                SpeedLabel.SetFont(Resources.StringTable.ControlFont());
                SpeedLabel.SetColour(1f, 1f, 1f, 0.7f);
                SpeedLabel.SetScale(0.9f, 0.9f);
                SpeedLabel.SetAlignment(TextBlock.HorizontalAlign.Right);
                SpeedLabel.SetTooltip(Resources.StringTable.SpeedLabelHint());
            }
            else {
                e = false;
            }
            ApplyLabel = d.GetControls().AddTextBox(Resources.StringTable.SpeedValueId(), Widget.CommandCode.Nine, Resources.StringTable.FieldStyle(), Resources.StringTable.ApplyLabelText(), 265f, 460f, 350f, 65f);
            if ((ApplyLabel != null)) {
                ApplyLabel.SetFont(Resources.StringTable.ControlFont());
                ApplyLabel.SetColour(1f, 1f, 1f, 0.7f);
                ApplyLabel.SetScale(0.9f, 0.9f);
                ApplyLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                e = false;
            }
            BrightnessValue = d.GetControls().AddTextBox(Resources.StringTable.BrightnessValueId(), Widget.CommandCode.Two, Resources.StringTable.LabelStyle(), Resources.StringTable.BrightnessValueText(), 5f, 385f, 255f, 65f);
            if ((BrightnessValue != null)) {
                BrightnessValue.SetFont(Resources.StringTable.ControlFont());
                BrightnessValue.SetColour(1f, 1f, 1f, 0.7f);
                BrightnessValue.SetScale(0.9f, 0.9f);
                BrightnessValue.SetAlignment(TextBlock.HorizontalAlign.Right);
                BrightnessValue.SetTooltip(Resources.StringTable.BrightnessValueHint());
            }
            else {
                e = false;
            }
            LanguageLabel = d.GetControls().AddTextBox(Resources.StringTable.LanguageLabelId(), Widget.CommandCode.Nine, Resources.StringTable.FieldStyle(), Resources.StringTable.Text26(), 265f, 385f, 350f, 65f);
            if ((LanguageLabel != null)) {
                LanguageLabel.SetFont(Resources.StringTable.ControlFont());
                LanguageLabel.SetColour(1f, 1f, 1f, 0.7f);
                LanguageLabel.SetScale(0.9f, 0.9f);
                LanguageLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                e = false;
            }
            LocaleValue = d.GetControls().AddTextBox(Resources.StringTable.LocaleValueId(), Widget.CommandCode.Two, Resources.StringTable.LabelStyle(), Resources.StringTable.LocaleValueText(), 5f, 535f, 255f, 65f);
            if ((LocaleValue != null)) {
                LocaleValue.SetFont(Resources.StringTable.ControlFont());
                LocaleValue.SetColour(1f, 1f, 1f, 0.7f);
                LocaleValue.SetScale(0.9f, 0.9f);
                LocaleValue.SetAlignment(TextBlock.HorizontalAlign.Right);
                LocaleValue.SetTooltip(Resources.StringTable.LocaleValueHint());
            }
            else {
                e = false;
            }
            FooterLabel = d.GetControls().AddTextBox(Resources.StringTable.FooterLabelId(), Widget.CommandCode.Nine, Resources.StringTable.FieldStyle(), Resources.StringTable.Text26(), 265f, 535f, 350f, 65f);
            if ((FooterLabel != null)) {
                FooterLabel.SetFont(Resources.StringTable.ControlFont());
                FooterLabel.SetColour(1f, 1f, 1f, 0.7f);
                FooterLabel.SetScale(0.9f, 0.9f);
                FooterLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                e = false;
            }
            // The last row, ending at y 675, the lowest point of this layout.
            LanguageValue = d.GetControls().AddTextBox(Resources.StringTable.LanguageValueId(), Widget.CommandCode.Two, Resources.StringTable.LabelStyle(), Resources.StringTable.LanguageValueText(), 5f, 610f, 255f, 65f);
            if ((LanguageValue != null)) {
                LanguageValue.SetFont(Resources.StringTable.ControlFont());
                LanguageValue.SetColour(1f, 1f, 1f, 0.7f);
                LanguageValue.SetScale(0.9f, 0.9f);
                LanguageValue.SetAlignment(TextBlock.HorizontalAlign.Right);
                LanguageValue.SetTooltip(Resources.StringTable.LanguageValueHint());
            }
            else {
                e = false;
            }
            LocaleLabel = d.GetControls().AddTextBox(Resources.StringTable.LocaleLabelId(), Widget.CommandCode.Nine, Resources.StringTable.FieldStyle(), Resources.StringTable.Text26(), 265f, 610f, 350f, 65f);
            if ((LocaleLabel != null)) {
                LocaleLabel.SetFont(Resources.StringTable.ControlFont());
                LocaleLabel.SetColour(1f, 1f, 1f, 0.7f);
                LocaleLabel.SetScale(0.9f, 0.9f);
                LocaleLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                e = false;
            }
            // Returns false after a single logged error if any landscape widget is missing.
            if ((e == false)) {
                Log.Error(Resources.StringTable.ControlMissing());
                return false;
            }
            return true;
        }

        /// <summary>
        /// Tablet portrait root panel. It uses the same options, colour, alignment and zero offset
        /// as the desktop page; only the workspace layout differs.
        /// </summary>
        public Panel BuildTabletPortraitScreen(Workspace d) {
            RootScreen = null;
            Panel.PageOptions e = new Panel.PageOptions() { BIX = Panel.PageKind.Standard, BIx = 0f, BIY = 0f, BIy = 640f, BIZ = 480f, BIz = Panel.PageMode.Normal, BiA = false, Bia = false, BiB = false, BiC = Resources.StringTable.LabelStyle(), BiF = null, BiG = null, Bic = Resources.StringTable.LabelStyle(), BiD = Resources.StringTable.DesktopFont(), Bib = null, Bie = null, Bif = null, Big = null, BiH = null, Bih = null };
            d.SetLayout(DeviceProfile.Layout.TabletPortrait);
            RootScreen = d.AddPanel(Resources.StringTable.PanelId(), ref e);
            if ((RootScreen == null)) {
                Log.Error(Resources.StringTable.PanelMissing());
                return null;
            }
            RootScreen.SetColour(1f, 1f, 1f, 1f);
            RootScreen.SetScale(1f, 1f);
            RootScreen.SetAlignment(TextBlock.HorizontalAlign.Left);
            RootScreen.SetOffset(0f, 0f);
            // As on the other pages, a controls failure is logged but does not stop the panel from
            // being owned and returned.
            if ((BuildTabletPortraitControls(RootScreen) == false)) {
                Log.Error(Resources.StringTable.ControlsFailed());
            }
            RootScreen.SetOwner(this);
            return RootScreen;
        }

        /// <summary>
        /// Places the tablet portrait widgets inside a header box: a back row, rows 30 high every
        /// 40 units, and a bottom row of save button, confirm caption, confirm value and cancel
        /// button. It returns true only if every widget was created.
        /// </summary>
        public bool BuildTabletPortraitControls(Panel d) {
            // Clears every field this builder fills. NameLabel, NameValue, the Volume, Tone and
            // Contrast widgets, BrightnessLabel, the Hint, Notice and Status widgets and
            // ApplyLabel are left as they were.
            HeaderPanel = null;
            BackButton = null;
            BackLabel = null;
            DateLabel = null;
            DateValue = null;
            DateButton = null;
            TimeLabel = null;
            TimeValue = null;
            TimeButton = null;
            ModeLabel = null;
            ModeValue = null;
            ModeButton = null;
            SizeLabel = null;
            SizeValue = null;
            SpeedLabel = null;
            SpeedValue = null;
            BrightnessValue = null;
            LanguageLabel = null;
            LanguageValue = null;
            LocaleLabel = null;
            LocaleValue = null;
            FooterLabel = null;
            ConfirmLabel = null;
            ConfirmValue = null;
            CancelButton = null;
            SaveButton = null;
            if ((d == null)) {
                Log.Error(Resources.StringTable.PanelNull());
                return false;
            }
            bool e = true;
            // The header is 570 by 410 from (35, 40), so it reaches x 605 and y 450 and encloses
            // rows from y 50 to 440.
            HeaderPanel = d.GetControls().AddTextBox(Resources.StringTable.HeaderId(), Widget.CommandCode.Two, Resources.StringTable.HeaderStyle(), Resources.StringTable.Text29(), 35f, 40f, 570f, 410f);
            if ((HeaderPanel != null)) {
                HeaderPanel.SetFont(Resources.StringTable.ControlFont());
                HeaderPanel.SetColour(1f, 1f, 1f, 0.8f);
                HeaderPanel.SetScale(1f, 1f);
                HeaderPanel.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                e = false;
            }
            // Back row at y 50: caption from 120 to 205, value box from 215 to 595.
            BackButton = d.GetControls().AddTextBox(Resources.StringTable.BackButtonId(), Widget.CommandCode.Two, Resources.StringTable.LabelStyle(), Resources.StringTable.BackButtonText(), 120f, 50f, 85f, 30f);
            if ((BackButton != null)) {
                BackButton.SetFramed(true);
                BackButton.SetFont(Resources.StringTable.ControlFont());
                BackButton.SetColour(1f, 1f, 1f, 0.8f);
                BackButton.SetScale(1f, 1f);
                BackButton.SetAlignment(TextBlock.HorizontalAlign.Right);
                BackButton.SetTooltip(Resources.StringTable.BackButtonHint());
            }
            else {
                e = false;
            }
            BackLabel = d.GetControls().AddTextBox(Resources.StringTable.BackButtonText(), Widget.CommandCode.Nine, Resources.StringTable.FieldStyle(), Resources.StringTable.Text26(), 215f, 50f, 380f, 30f);
            if ((BackLabel != null)) {
                BackLabel.SetFramed(true);
                BackLabel.SetFont(Resources.StringTable.ControlFont());
                BackLabel.SetColour(1f, 1f, 1f, 0.8f);
                BackLabel.SetScale(1f, 1f);
                BackLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                e = false;
            }
            // Three-column rows: caption from 50 to 205, value box from 215 to 535, button from
            // 545 to 595, at y 90, 130 and 170.
            DateLabel = d.GetControls().AddTextBox(Resources.StringTable.DateLabelId(), Widget.CommandCode.Two, Resources.StringTable.LabelStyle(), Resources.StringTable.DateLabelText(), 50f, 90f, 155f, 30f);
            if ((DateLabel != null)) {
                DateLabel.SetFramed(true);
                DateLabel.SetFont(Resources.StringTable.ControlFont());
                DateLabel.SetColour(1f, 1f, 1f, 0.8f);
                DateLabel.SetScale(1f, 1f);
                DateLabel.SetAlignment(TextBlock.HorizontalAlign.Right);
                DateLabel.SetTooltip(Resources.StringTable.DateLabelHint());
            }
            else {
                e = false;
            }
            DateValue = d.GetControls().AddTextBox(Resources.StringTable.DateValueId(), Widget.CommandCode.Nine, Resources.StringTable.FieldStyle(), Resources.StringTable.DateValueText(), 215f, 90f, 320f, 30f);
            if ((DateValue != null)) {
                DateValue.SetFramed(true);
                DateValue.SetFont(Resources.StringTable.ControlFont());
                DateValue.SetColour(1f, 1f, 1f, 0.8f);
                DateValue.SetScale(1f, 1f);
                DateValue.SetAlignment(TextBlock.HorizontalAlign.Center);
                DateValue.SetTooltip(Resources.StringTable.DateValueHint());
            }
            else {
                e = false;
            }
            DateButton = d.GetControls().AddTextBox(Resources.StringTable.DateButtonId(), Widget.CommandCode.One, Resources.StringTable.FieldStyle(), Resources.StringTable.Text20(), 545f, 90f, 50f, 30f);
            if ((DateButton != null)) {
                DateButton.SetFramed(true);
                DateButton.SetFont(Resources.StringTable.ControlFont());
                DateButton.SetColour(1f, 1f, 1f, 0.8f);
                DateButton.SetScale(1f, 1f);
                DateButton.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                e = false;
            }
            TimeLabel = d.GetControls().AddTextBox(Resources.StringTable.TimeLabelId(), Widget.CommandCode.Two, Resources.StringTable.LabelStyle(), Resources.StringTable.DateValueText(), 50f, 130f, 155f, 30f);
            if ((TimeLabel != null)) {
                TimeLabel.SetFramed(true);
                TimeLabel.SetFont(Resources.StringTable.ControlFont());
                TimeLabel.SetColour(1f, 1f, 1f, 0.8f);
                TimeLabel.SetScale(1f, 1f);
                TimeLabel.SetAlignment(TextBlock.HorizontalAlign.Right);
                TimeLabel.SetTooltip(Resources.StringTable.DateValueHint());
            }
            else {
                e = false;
            }
            TimeValue = d.GetControls().AddTextBox(Resources.StringTable.TimeValueId(), Widget.CommandCode.Nine, Resources.StringTable.FieldStyle(), Resources.StringTable.Text26(), 215f, 130f, 320f, 30f);
            if ((TimeValue != null)) {
                TimeValue.SetFramed(true);
                TimeValue.SetFont(Resources.StringTable.ControlFont());
                TimeValue.SetColour(1f, 1f, 1f, 0.8f);
                TimeValue.SetScale(1f, 1f);
                TimeValue.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                e = false;
            }
            TimeButton = d.GetControls().AddTextBox(Resources.StringTable.TimeButtonId(), Widget.CommandCode.One, Resources.StringTable.FieldStyle(), Resources.StringTable.Text20(), 545f, 130f, 50f, 30f);
            if ((TimeButton != null)) {
                TimeButton.SetFramed(true);
                TimeButton.SetFont(Resources.StringTable.ControlFont());
                TimeButton.SetColour(1f, 1f, 1f, 0.8f);
                TimeButton.SetScale(1f, 1f);
                TimeButton.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                e = false;
            }
            ModeLabel = d.GetControls().AddTextBox(Resources.StringTable.ModeLabelId(), Widget.CommandCode.Two, Resources.StringTable.LabelStyle(), Resources.StringTable.ModeLabelText(), 50f, 170f, 155f, 30f);
            if ((ModeLabel != null)) {
                ModeLabel.SetFramed(true);
                ModeLabel.SetFont(Resources.StringTable.ControlFont());
                ModeLabel.SetColour(1f, 1f, 1f, 0.8f);
                ModeLabel.SetScale(1f, 1f);
                ModeLabel.SetAlignment(TextBlock.HorizontalAlign.Right);
                ModeLabel.SetTooltip(Resources.StringTable.ModeLabelHint());
            }
            else {
                e = false;
            }
            ModeValue = d.GetControls().AddTextBox(Resources.StringTable.ModeValueId(), Widget.CommandCode.Nine, Resources.StringTable.FieldStyle(), Resources.StringTable.Text26(), 215f, 170f, 320f, 30f);
            if ((ModeValue != null)) {
                ModeValue.SetFramed(true);
                ModeValue.SetFont(Resources.StringTable.ControlFont());
                ModeValue.SetColour(1f, 1f, 1f, 0.8f);
                ModeValue.SetScale(1f, 1f);
                ModeValue.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                e = false;
            }
            ModeButton = d.GetControls().AddTextBox(Resources.StringTable.ModeButtonId(), Widget.CommandCode.One, Resources.StringTable.FieldStyle(), Resources.StringTable.Text20(), 545f, 170f, 50f, 30f);
            if ((ModeButton != null)) {
                ModeButton.SetFramed(true);
                ModeButton.SetFont(Resources.StringTable.ControlFont());
                ModeButton.SetColour(1f, 1f, 1f, 0.8f);
                ModeButton.SetScale(1f, 1f);
                ModeButton.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                e = false;
            }
            // The Size row at y 210 is unframed and uses 0.7 and 0.9. Its caption starts at 40 and
            // is 245 wide, ending at 285, the same right edge as the framed captions below, which
            // run from 50 to 285. Value boxes from here on start at 295, are 300 wide and end at
            // 595.
            SizeLabel = d.GetControls().AddTextBox(Resources.StringTable.SizeLabelId(), Widget.CommandCode.Two, Resources.StringTable.LabelStyle(), Resources.StringTable.SizeLabelText(), 40f, 210f, 245f, 30f);
            if ((SizeLabel != null)) {
                SizeLabel.SetFont(Resources.StringTable.ControlFont());
                SizeLabel.SetColour(1f, 1f, 1f, 0.7f);
                SizeLabel.SetScale(0.9f, 0.9f);
                SizeLabel.SetAlignment(TextBlock.HorizontalAlign.Right);
                SizeLabel.SetTooltip(Resources.StringTable.SizeLabelHint());
            }
            else {
                e = false;
            }
            SizeValue = d.GetControls().AddTextBox(Resources.StringTable.SizeValueId(), Widget.CommandCode.Nine, Resources.StringTable.FieldStyle(), Resources.StringTable.Text26(), 295f, 210f, 300f, 30f);
            if ((SizeValue != null)) {
                SizeValue.SetFont(Resources.StringTable.ControlFont());
                SizeValue.SetColour(1f, 1f, 1f, 0.7f);
                SizeValue.SetScale(0.9f, 0.9f);
                SizeValue.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                e = false;
            }
            SpeedLabel = d.GetControls().AddTextBox(Resources.StringTable.SpeedLabelId(), Widget.CommandCode.Two, Resources.StringTable.LabelStyle(), Resources.StringTable.SpeedLabelText(), 50f, 250f, 235f, 30f);
            if ((SpeedLabel != null)) {
                SpeedLabel.SetFramed(true);
                SpeedLabel.SetFont(Resources.StringTable.ControlFont());
                SpeedLabel.SetColour(1f, 1f, 1f, 0.8f);
                SpeedLabel.SetScale(1f, 1f);
                SpeedLabel.SetAlignment(TextBlock.HorizontalAlign.Right);
                SpeedLabel.SetTooltip(Resources.StringTable.SpeedLabelHint());
            }
            else {
                e = false;
            }
            // Uses CommandCode.Seven, as SpeedValue does on the desktop page.
            SpeedValue = d.GetControls().AddTextBox(Resources.StringTable.SpeedValueId(), Widget.CommandCode.Seven, Resources.StringTable.FieldStyle(), Resources.StringTable.SpeedValueText(), 295f, 250f, 300f, 30f);
            if ((SpeedValue != null)) {
                SpeedValue.SetFramed(true);
                SpeedValue.SetFont(Resources.StringTable.ControlFont());
                SpeedValue.SetColour(1f, 1f, 1f, 0.8f);
                SpeedValue.SetScale(1f, 1f);
                SpeedValue.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                e = false;
            }
            // Placed at y 370, below the Language row (290) and the Locale row (330) that are
            // created after it.
            BrightnessValue = d.GetControls().AddTextBox(Resources.StringTable.BrightnessValueId(), Widget.CommandCode.Two, Resources.StringTable.LabelStyle(), Resources.StringTable.BrightnessValueText(), 50f, 370f, 235f, 30f);
            if ((BrightnessValue != null)) {
                BrightnessValue.SetFramed(true);
                BrightnessValue.SetFont(Resources.StringTable.ControlFont());
                BrightnessValue.SetColour(1f, 1f, 1f, 0.8f);
                BrightnessValue.SetScale(1f, 1f);
                BrightnessValue.SetAlignment(TextBlock.HorizontalAlign.Right);
                BrightnessValue.SetTooltip(Resources.StringTable.BrightnessValueHint());
            }
            else {
                e = false;
            }
            LanguageLabel = d.GetControls().AddTextBox(Resources.StringTable.LanguageLabelId(), Widget.CommandCode.Nine, Resources.StringTable.FieldStyle(), Resources.StringTable.Text26(), 295f, 370f, 300f, 30f);
            if ((LanguageLabel != null)) {
                LanguageLabel.SetFramed(true);
                LanguageLabel.SetFont(Resources.StringTable.ControlFont());
                LanguageLabel.SetColour(1f, 1f, 1f, 0.8f);
                LanguageLabel.SetScale(1f, 1f);
                LanguageLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                e = false;
            }
            // LanguageValue as caption and LocaleLabel as value form the row at y 290.
            LanguageValue = d.GetControls().AddTextBox(Resources.StringTable.LanguageValueId(), Widget.CommandCode.Two, Resources.StringTable.LabelStyle(), Resources.StringTable.LanguageValueText(), 50f, 290f, 235f, 30f);
            if ((LanguageValue != null)) {
                LanguageValue.SetFramed(true);
                LanguageValue.SetFont(Resources.StringTable.ControlFont());
                LanguageValue.SetColour(1f, 1f, 1f, 0.8f);
                LanguageValue.SetScale(1f, 1f);
                LanguageValue.SetAlignment(TextBlock.HorizontalAlign.Right);
                LanguageValue.SetTooltip(Resources.StringTable.LanguageValueHint());
            }
            else {
                e = false;
            }
            LocaleLabel = d.GetControls().AddTextBox(Resources.StringTable.LocaleLabelId(), Widget.CommandCode.Nine, Resources.StringTable.FieldStyle(), Resources.StringTable.Text26(), 295f, 290f, 300f, 30f);
            if ((LocaleLabel != null)) {
                LocaleLabel.SetFramed(true);
                LocaleLabel.SetFont(Resources.StringTable.ControlFont());
                LocaleLabel.SetColour(1f, 1f, 1f, 0.8f);
                LocaleLabel.SetScale(1f, 1f);
                LocaleLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                e = false;
            }
            // LocaleValue as caption and FooterLabel as value form the row at y 330.
            LocaleValue = d.GetControls().AddTextBox(Resources.StringTable.LocaleValueId(), Widget.CommandCode.Two, Resources.StringTable.LabelStyle(), Resources.StringTable.LocaleValueText(), 50f, 330f, 235f, 30f);
            if ((LocaleValue != null)) {
                LocaleValue.SetFramed(true);
                LocaleValue.SetFont(Resources.StringTable.ControlFont());
                LocaleValue.SetColour(1f, 1f, 1f, 0.8f);
                LocaleValue.SetScale(1f, 1f);
                LocaleValue.SetAlignment(TextBlock.HorizontalAlign.Right);
                LocaleValue.SetTooltip(Resources.StringTable.LocaleValueHint());
            }
            else {
                e = false;
            }
            FooterLabel = d.GetControls().AddTextBox(Resources.StringTable.FooterLabelId(), Widget.CommandCode.Nine, Resources.StringTable.FieldStyle(), Resources.StringTable.Text26(), 295f, 330f, 300f, 30f);
            if ((FooterLabel != null)) {
                FooterLabel.SetFramed(true);
                FooterLabel.SetFont(Resources.StringTable.ControlFont());
                FooterLabel.SetColour(1f, 1f, 1f, 0.8f);
                FooterLabel.SetScale(1f, 1f);
                FooterLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                e = false;
            }
            // Bottom row at y 410: SaveButton from 45 to 140, ConfirmLabel from 155 to 285,
            // ConfirmValue from 295 to 535 and CancelButton from 545 to 595. SaveButton is created
            // last even though it is leftmost.
            ConfirmLabel = d.GetControls().AddTextBox(Resources.StringTable.ConfirmLabelId(), Widget.CommandCode.Two, Resources.StringTable.LabelStyle(), Resources.StringTable.ConfirmLabelText(), 155f, 410f, 130f, 30f);
            if ((ConfirmLabel != null)) {
                ConfirmLabel.SetFramed(true);
                ConfirmLabel.SetFont(Resources.StringTable.ControlFont());
                ConfirmLabel.SetColour(1f, 1f, 1f, 0.8f);
                ConfirmLabel.SetScale(1f, 1f);
                ConfirmLabel.SetAlignment(TextBlock.HorizontalAlign.Right);
                ConfirmLabel.SetTooltip(Resources.StringTable.ConfirmLabelHint());
            }
            else {
                e = false;
            }
            ConfirmValue = d.GetControls().AddTextBox(Resources.StringTable.ConfirmValueId(), Widget.CommandCode.Nine, Resources.StringTable.FieldStyle(), Resources.StringTable.Text26(), 295f, 410f, 240f, 30f);
            if ((ConfirmValue != null)) {
                ConfirmValue.SetFramed(true);
                ConfirmValue.SetFont(Resources.StringTable.ControlFont());
                ConfirmValue.SetColour(1f, 1f, 1f, 0.8f);
                ConfirmValue.SetScale(1f, 1f);
                ConfirmValue.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                e = false;
            }
            // CancelButton uses the same CommandCode.One, FieldStyle and Text20 as the row buttons
            // above it.
            CancelButton = d.GetControls().AddTextBox(Resources.StringTable.CancelButtonId(), Widget.CommandCode.One, Resources.StringTable.FieldStyle(), Resources.StringTable.Text20(), 545f, 410f, 50f, 30f);
            if ((CancelButton != null)) {
                CancelButton.SetFramed(true);
                CancelButton.SetFont(Resources.StringTable.ControlFont());
                CancelButton.SetColour(1f, 1f, 1f, 0.8f);
                CancelButton.SetScale(1f, 1f);
                CancelButton.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                e = false;
            }
            // Framed here rather than made pressable, unlike the desktop SaveButton.
            SaveButton = d.GetControls().AddTextBox(Resources.StringTable.SaveButtonId(), Widget.CommandCode.One, Resources.StringTable.FieldStyle(), Resources.StringTable.SaveButtonId(), 45f, 410f, 95f, 30f);
            if ((SaveButton != null)) {
                SaveButton.SetFramed(true);
                SaveButton.SetFont(Resources.StringTable.ControlFont());
                SaveButton.SetColour(1f, 1f, 1f, 0.8f);
                SaveButton.SetScale(1f, 1f);
                SaveButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                SaveButton.SetTooltip(Resources.StringTable.SaveButtonHint());
            }
            else {
                e = false;
            }
            // A single logged error covers any number of missing tablet widgets.
            if ((e == false)) {
                Log.Error(Resources.StringTable.ControlMissing());
                return false;
            }
            return true;
        }

        /// <summary>
        /// Tablet landscape root panel. Its options are identical to the tablet portrait and
        /// desktop pages; only the workspace layout differs.
        /// </summary>
        public Panel BuildTabletLandscapeScreen(Workspace d) {
            RootScreen = null;
            Panel.PageOptions e = new Panel.PageOptions() { BIX = Panel.PageKind.Standard, BIx = 0f, BIY = 0f, BIy = 640f, BIZ = 480f, BIz = Panel.PageMode.Normal, BiA = false, Bia = false, BiB = false, BiC = Resources.StringTable.LabelStyle(), BiF = null, BiG = null, Bic = Resources.StringTable.LabelStyle(), BiD = Resources.StringTable.DesktopFont(), Bib = null, Bie = null, Bif = null, Big = null, BiH = null, Bih = null };
            d.SetLayout(DeviceProfile.Layout.TabletLandscape);
            RootScreen = d.AddPanel(Resources.StringTable.PanelId(), ref e);
            if ((RootScreen == null)) {
                Log.Error(Resources.StringTable.PanelMissing());
                return null;
            }
            // The panel's colour and scale are set to 1.0 here, the same as on the other fixed
            // pages.
            RootScreen.SetColour(1f, 1f, 1f, 1f);
            RootScreen.SetScale(1f, 1f);
            RootScreen.SetAlignment(TextBlock.HorizontalAlign.Left);
            RootScreen.SetOffset(0f, 0f);
            // A controls failure is logged, and the panel is still returned with this screen as
            // owner.
            if ((BuildTabletLandscapeControls(RootScreen) == false)) {
                Log.Error(Resources.StringTable.ControlsFailed());
            }
            RootScreen.SetOwner(this);
            return RootScreen;
        }

        /// <summary>
        /// Tablet landscape widgets. The set matches tablet portrait, but rows are 35 high every 40
        /// units from y 45 and the header is 560 by 415. The Time row is created before the Date
        /// row yet placed below it.
        /// </summary>
        public bool BuildTabletLandscapeControls(Panel d) {
            // Clears the same fields as the tablet portrait builder, in a different order.
            HeaderPanel = null;
            BackButton = null;
            BackLabel = null;
            TimeLabel = null;
            TimeValue = null;
            TimeButton = null;
            DateLabel = null;
            DateValue = null;
            DateButton = null;
            ModeLabel = null;
            ModeValue = null;
            ModeButton = null;
            SizeLabel = null;
            SizeValue = null;
            SpeedLabel = null;
            SpeedValue = null;
            BrightnessValue = null;
            LanguageLabel = null;
            LanguageValue = null;
            LocaleLabel = null;
            LocaleValue = null;
            FooterLabel = null;
            ConfirmLabel = null;
            ConfirmValue = null;
            CancelButton = null;
            SaveButton = null;
            if ((d == null)) {
                Log.Error(Resources.StringTable.PanelNull());
                return false;
            }
            bool e = true;
            // The header starts at (40, 35) and reaches x 600 and y 450, enclosing rows from y 45
            // to 440.
            HeaderPanel = d.GetControls().AddTextBox(Resources.StringTable.HeaderId(), Widget.CommandCode.Two, Resources.StringTable.HeaderStyle(), Resources.StringTable.Text29(), 40f, 35f, 560f, 415f);
            if ((HeaderPanel != null)) {
                HeaderPanel.SetFont(Resources.StringTable.ControlFont());
                HeaderPanel.SetColour(1f, 1f, 1f, 0.8f);
                HeaderPanel.SetScale(1f, 1f);
                HeaderPanel.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                e = false;
            }
            // Back row at y 45: caption from 95 to 200, value box from 205 to 585.
            BackButton = d.GetControls().AddTextBox(Resources.StringTable.BackButtonId(), Widget.CommandCode.Two, Resources.StringTable.LabelStyle(), Resources.StringTable.BackButtonText(), 95f, 45f, 105f, 35f);
            if ((BackButton != null)) {
                BackButton.SetFramed(true);
                BackButton.SetFont(Resources.StringTable.ControlFont());
                BackButton.SetColour(1f, 1f, 1f, 0.7f);
                BackButton.SetScale(0.9f, 0.9f);
                BackButton.SetAlignment(TextBlock.HorizontalAlign.Right);
                BackButton.SetTooltip(Resources.StringTable.BackButtonHint());
            }
            else {
                e = false;
            }
            BackLabel = d.GetControls().AddTextBox(Resources.StringTable.BackButtonText(), Widget.CommandCode.Nine, Resources.StringTable.FieldStyle(), Resources.StringTable.Text26(), 205f, 45f, 380f, 35f);
            if ((BackLabel != null)) {
                BackLabel.SetFramed(true);
                BackLabel.SetFont(Resources.StringTable.ControlFont());
                BackLabel.SetColour(1f, 1f, 1f, 0.8f);
                BackLabel.SetScale(1f, 1f);
                BackLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                e = false;
            }
            // The Time row at y 125 is built before the Date row at y 85, so widget creation order
            // does not follow screen order.
            TimeLabel = d.GetControls().AddTextBox(Resources.StringTable.TimeLabelId(), Widget.CommandCode.Two, Resources.StringTable.LabelStyle(), Resources.StringTable.DateValueText(), 45f, 125f, 155f, 35f);
            if ((TimeLabel != null)) {
                TimeLabel.SetFramed(true);
                TimeLabel.SetFont(Resources.StringTable.ControlFont());
                TimeLabel.SetColour(1f, 1f, 1f, 0.7f);
                TimeLabel.SetScale(0.9f, 0.9f);
                TimeLabel.SetAlignment(TextBlock.HorizontalAlign.Right);
                TimeLabel.SetTooltip(Resources.StringTable.DateValueHint());
            }
            else {
                e = false;
            }
            TimeValue = d.GetControls().AddTextBox(Resources.StringTable.TimeValueId(), Widget.CommandCode.Nine, Resources.StringTable.FieldStyle(), Resources.StringTable.Text26(), 205f, 125f, 320f, 35f);
            if ((TimeValue != null)) {
                TimeValue.SetFramed(true);
                TimeValue.SetFont(Resources.StringTable.ControlFont());
                TimeValue.SetColour(1f, 1f, 1f, 0.8f);
                TimeValue.SetScale(1f, 1f);
                TimeValue.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                e = false;
            }
            TimeButton = d.GetControls().AddTextBox(Resources.StringTable.TimeButtonId(), Widget.CommandCode.One, Resources.StringTable.FieldStyle(), Resources.StringTable.Text20(), 535f, 125f, 50f, 35f);
            if ((TimeButton != null)) {
                TimeButton.SetFramed(true);
                TimeButton.SetFont(Resources.StringTable.ControlFont());
                TimeButton.SetColour(1f, 1f, 1f, 0.8f);
                TimeButton.SetScale(1f, 1f);
                TimeButton.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                e = false;
            }
            DateLabel = d.GetControls().AddTextBox(Resources.StringTable.DateLabelId(), Widget.CommandCode.Two, Resources.StringTable.LabelStyle(), Resources.StringTable.DateLabelText(), 45f, 85f, 155f, 35f);
            if ((DateLabel != null)) {
                DateLabel.SetFramed(true);
                DateLabel.SetFont(Resources.StringTable.ControlFont());
                DateLabel.SetColour(1f, 1f, 1f, 0.7f);
                DateLabel.SetScale(0.9f, 0.9f);
                DateLabel.SetAlignment(TextBlock.HorizontalAlign.Right);
                DateLabel.SetTooltip(Resources.StringTable.DateLabelHint());
            }
            else {
                e = false;
            }
            // Three-column rows: caption from 45 to 200, value box from 205 to 525, button from
            // 535 to 585.
            DateValue = d.GetControls().AddTextBox(Resources.StringTable.DateValueId(), Widget.CommandCode.Nine, Resources.StringTable.FieldStyle(), Resources.StringTable.DateValueText(), 205f, 85f, 320f, 35f);
            if ((DateValue != null)) {
                DateValue.SetFramed(true);
                DateValue.SetFont(Resources.StringTable.ControlFont());
                DateValue.SetColour(1f, 1f, 1f, 0.8f);
                DateValue.SetScale(1f, 1f);
                DateValue.SetAlignment(TextBlock.HorizontalAlign.Center);
                DateValue.SetTooltip(Resources.StringTable.DateValueHint());
            }
            else {
                e = false;
            }
            DateButton = d.GetControls().AddTextBox(Resources.StringTable.DateButtonId(), Widget.CommandCode.One, Resources.StringTable.FieldStyle(), Resources.StringTable.Text20(), 535f, 85f, 50f, 35f);
            if ((DateButton != null)) {
                DateButton.SetFramed(true);
                DateButton.SetFont(Resources.StringTable.ControlFont());
                DateButton.SetColour(1f, 1f, 1f, 0.8f);
                DateButton.SetScale(1f, 1f);
                DateButton.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                e = false;
            }
            ModeLabel = d.GetControls().AddTextBox(Resources.StringTable.ModeLabelId(), Widget.CommandCode.Two, Resources.StringTable.LabelStyle(), Resources.StringTable.ModeLabelText(), 45f, 165f, 155f, 35f);
            if ((ModeLabel != null)) {
                ModeLabel.SetFramed(true);
                ModeLabel.SetFont(Resources.StringTable.ControlFont());
                ModeLabel.SetColour(1f, 1f, 1f, 0.7f);
                ModeLabel.SetScale(0.9f, 0.9f);
                ModeLabel.SetAlignment(TextBlock.HorizontalAlign.Right);
                ModeLabel.SetTooltip(Resources.StringTable.ModeLabelHint());
            }
            else {
                e = false;
            }
            ModeValue = d.GetControls().AddTextBox(Resources.StringTable.ModeValueId(), Widget.CommandCode.Nine, Resources.StringTable.FieldStyle(), Resources.StringTable.Text26(), 205f, 165f, 320f, 35f);
            if ((ModeValue != null)) {
                ModeValue.SetFramed(true);
                ModeValue.SetFont(Resources.StringTable.ControlFont());
                ModeValue.SetColour(1f, 1f, 1f, 0.8f);
                ModeValue.SetScale(1f, 1f);
                ModeValue.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                e = false;
            }
            ModeButton = d.GetControls().AddTextBox(Resources.StringTable.ModeButtonId(), Widget.CommandCode.One, Resources.StringTable.FieldStyle(), Resources.StringTable.Text20(), 535f, 165f, 50f, 35f);
            if ((ModeButton != null)) {
                ModeButton.SetFramed(true);
                ModeButton.SetFont(Resources.StringTable.ControlFont());
                ModeButton.SetColour(1f, 1f, 1f, 0.8f);
                ModeButton.SetScale(1f, 1f);
                ModeButton.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                e = false;
            }
            // From the Size row down, captions are 235 wide from 45, ending at 280, and value
            // boxes start at 285 and are 300 wide, ending at 585.
            SizeLabel = d.GetControls().AddTextBox(Resources.StringTable.SizeLabelId(), Widget.CommandCode.Two, Resources.StringTable.LabelStyle(), Resources.StringTable.SizeLabelText(), 45f, 205f, 235f, 35f);
            if ((SizeLabel != null)) {
                SizeLabel.SetFont(Resources.StringTable.ControlFont());
                SizeLabel.SetColour(1f, 1f, 1f, 0.7f);
                SizeLabel.SetScale(0.9f, 0.9f);
                SizeLabel.SetAlignment(TextBlock.HorizontalAlign.Right);
                SizeLabel.SetTooltip(Resources.StringTable.SizeLabelHint());
            }
            else {
                e = false;
            }
            SizeValue = d.GetControls().AddTextBox(Resources.StringTable.SizeValueId(), Widget.CommandCode.Nine, Resources.StringTable.FieldStyle(), Resources.StringTable.Text26(), 285f, 205f, 300f, 35f);
            if ((SizeValue != null)) {
                SizeValue.SetFont(Resources.StringTable.ControlFont());
                SizeValue.SetColour(1f, 1f, 1f, 0.7f);
                SizeValue.SetScale(0.9f, 0.9f);
                SizeValue.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                e = false;
            }
            SpeedLabel = d.GetControls().AddTextBox(Resources.StringTable.SpeedLabelId(), Widget.CommandCode.Two, Resources.StringTable.LabelStyle(), Resources.StringTable.SpeedLabelText(), 45f, 245f, 235f, 35f);
            if ((SpeedLabel != null)) {
                SpeedLabel.SetFramed(true);
                SpeedLabel.SetFont(Resources.StringTable.ControlFont());
                SpeedLabel.SetColour(1f, 1f, 1f, 0.7f);
                SpeedLabel.SetScale(0.9f, 0.9f);
                SpeedLabel.SetAlignment(TextBlock.HorizontalAlign.Right);
                SpeedLabel.SetTooltip(Resources.StringTable.SpeedLabelHint());
            }
            else {
                e = false;
            }
            SpeedValue = d.GetControls().AddTextBox(Resources.StringTable.SpeedValueId(), Widget.CommandCode.Seven, Resources.StringTable.FieldStyle(), Resources.StringTable.SpeedValueText(), 285f, 245f, 300f, 35f);
            if ((SpeedValue != null)) {
                SpeedValue.SetFramed(true);
                SpeedValue.SetFont(Resources.StringTable.ControlFont());
                SpeedValue.SetColour(1f, 1f, 1f, 0.8f);
                SpeedValue.SetScale(1f, 1f);
                SpeedValue.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                e = false;
            }
            // Placed at y 365, below the Language row (285) and the Locale row (325), which are
            // created after it.
            BrightnessValue = d.GetControls().AddTextBox(Resources.StringTable.BrightnessValueId(), Widget.CommandCode.Two, Resources.StringTable.LabelStyle(), Resources.StringTable.BrightnessValueText(), 45f, 365f, 235f, 35f);
            if ((BrightnessValue != null)) {
                BrightnessValue.SetFramed(true);
                BrightnessValue.SetFont(Resources.StringTable.ControlFont());
                BrightnessValue.SetColour(1f, 1f, 1f, 0.7f);
                BrightnessValue.SetScale(0.9f, 0.9f);
                BrightnessValue.SetAlignment(TextBlock.HorizontalAlign.Right);
                BrightnessValue.SetTooltip(Resources.StringTable.BrightnessValueHint());
            }
            else {
                e = false;
            }
            LanguageLabel = d.GetControls().AddTextBox(Resources.StringTable.LanguageLabelId(), Widget.CommandCode.Nine, Resources.StringTable.FieldStyle(), Resources.StringTable.Text26(), 285f, 365f, 300f, 35f);
            if ((LanguageLabel != null)) {
                LanguageLabel.SetFramed(true);
                LanguageLabel.SetFont(Resources.StringTable.ControlFont());
                LanguageLabel.SetColour(1f, 1f, 1f, 0.8f);
                LanguageLabel.SetScale(1f, 1f);
                LanguageLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                e = false;
            }
            // LanguageValue as caption and LocaleLabel as value form the row at y 285.
            LanguageValue = d.GetControls().AddTextBox(Resources.StringTable.LanguageValueId(), Widget.CommandCode.Two, Resources.StringTable.LabelStyle(), Resources.StringTable.LanguageValueText(), 45f, 285f, 235f, 35f);
            if ((LanguageValue != null)) {
                LanguageValue.SetFramed(true);
                LanguageValue.SetFont(Resources.StringTable.ControlFont());
                LanguageValue.SetColour(1f, 1f, 1f, 0.7f);
                LanguageValue.SetScale(0.9f, 0.9f);
                LanguageValue.SetAlignment(TextBlock.HorizontalAlign.Right);
                LanguageValue.SetTooltip(Resources.StringTable.LanguageValueHint());
            }
            else {
                e = false;
            }
            LocaleLabel = d.GetControls().AddTextBox(Resources.StringTable.LocaleLabelId(), Widget.CommandCode.Nine, Resources.StringTable.FieldStyle(), Resources.StringTable.Text26(), 285f, 285f, 300f, 35f);
            if ((LocaleLabel != null)) {
                LocaleLabel.SetFramed(true);
                LocaleLabel.SetFont(Resources.StringTable.ControlFont());
                LocaleLabel.SetColour(1f, 1f, 1f, 0.8f);
                LocaleLabel.SetScale(1f, 1f);
                LocaleLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                e = false;
            }
            LocaleValue = d.GetControls().AddTextBox(Resources.StringTable.LocaleValueId(), Widget.CommandCode.Two, Resources.StringTable.LabelStyle(), Resources.StringTable.LocaleValueText(), 45f, 325f, 235f, 35f);
            if ((LocaleValue != null)) {
                LocaleValue.SetFramed(true);
                LocaleValue.SetFont(Resources.StringTable.ControlFont());
                LocaleValue.SetColour(1f, 1f, 1f, 0.8f);
                LocaleValue.SetScale(1f, 1f);
                LocaleValue.SetAlignment(TextBlock.HorizontalAlign.Right);
                LocaleValue.SetTooltip(Resources.StringTable.LocaleValueHint());
            }
            else {
                e = false;
            }
            FooterLabel = d.GetControls().AddTextBox(Resources.StringTable.FooterLabelId(), Widget.CommandCode.Nine, Resources.StringTable.FieldStyle(), Resources.StringTable.Text26(), 285f, 325f, 300f, 35f);
            if ((FooterLabel != null)) {
                FooterLabel.SetFramed(true);
                FooterLabel.SetFont(Resources.StringTable.ControlFont());
                FooterLabel.SetColour(1f, 1f, 1f, 0.8f);
                FooterLabel.SetScale(1f, 1f);
                FooterLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                e = false;
            }
            // Bottom row at y 405: SaveButton from 50 to 130, ConfirmLabel from 140 to 280,
            // ConfirmValue from 285 to 525 and CancelButton from 535 to 585.
            ConfirmLabel = d.GetControls().AddTextBox(Resources.StringTable.ConfirmLabelId(), Widget.CommandCode.Two, Resources.StringTable.LabelStyle(), Resources.StringTable.ConfirmLabelText(), 140f, 405f, 140f, 35f);
            if ((ConfirmLabel != null)) {
                ConfirmLabel.SetFramed(true);
                ConfirmLabel.SetFont(Resources.StringTable.ControlFont());
                ConfirmLabel.SetColour(1f, 1f, 1f, 0.7f);
                ConfirmLabel.SetScale(0.9f, 0.9f);
                ConfirmLabel.SetAlignment(TextBlock.HorizontalAlign.Right);
                ConfirmLabel.SetTooltip(Resources.StringTable.ConfirmLabelHint());
            }
            else {
                e = false;
            }
            ConfirmValue = d.GetControls().AddTextBox(Resources.StringTable.ConfirmValueId(), Widget.CommandCode.Nine, Resources.StringTable.FieldStyle(), Resources.StringTable.Text26(), 285f, 405f, 240f, 35f);
            if ((ConfirmValue != null)) {
                ConfirmValue.SetFramed(true);
                ConfirmValue.SetFont(Resources.StringTable.ControlFont());
                ConfirmValue.SetColour(1f, 1f, 1f, 0.8f);
                ConfirmValue.SetScale(1f, 1f);
                ConfirmValue.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                e = false;
            }
            CancelButton = d.GetControls().AddTextBox(Resources.StringTable.CancelButtonId(), Widget.CommandCode.One, Resources.StringTable.FieldStyle(), Resources.StringTable.Text20(), 535f, 405f, 50f, 35f);
            if ((CancelButton != null)) {
                CancelButton.SetFramed(true);
                CancelButton.SetFont(Resources.StringTable.ControlFont());
                CancelButton.SetColour(1f, 1f, 1f, 0.8f);
                CancelButton.SetScale(1f, 1f);
                CancelButton.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                e = false;
            }
            // Framed rather than pressable, like the tablet portrait SaveButton.
            SaveButton = d.GetControls().AddTextBox(Resources.StringTable.SaveButtonId(), Widget.CommandCode.One, Resources.StringTable.FieldStyle(), Resources.StringTable.SaveButtonId(), 50f, 405f, 80f, 35f);
            if ((SaveButton != null)) {
                SaveButton.SetFramed(true);
                SaveButton.SetFont(Resources.StringTable.ControlFont());
                SaveButton.SetColour(1f, 1f, 1f, 0.8f);
                SaveButton.SetScale(1f, 1f);
                SaveButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                SaveButton.SetTooltip(Resources.StringTable.SaveButtonHint());
            }
            else {
                e = false;
            }
            // One error is logged for the whole build, and the fields of any missing widgets hold
            // null.
            if ((e == false)) {
                Log.Error(Resources.StringTable.ControlMissing());
                return false;
            }
            return true;
        }

        /// <summary>
        /// Clears the workspace, the root panel and every widget field, leaving Profile and Host as
        /// they are. The constructors call it before binding, so a new screen starts with all these
        /// references null. It only drops this screen's references and makes no calls on the
        /// workspace or panels.
        /// </summary>
        public override void A() {
            // RootView and RootScreen are cleared along with the widgets, so after this call
            // A(GuiManager) or a Build…Screen method has to run before any of them is non-null
            // again.
            RootView = null;
            RootScreen = null;
            HeaderPanel = null;
            NameLabel = null;
            NameValue = null;
            DateLabel = null;
            DateValue = null;
            DateButton = null;
            TimeLabel = null;
            TimeValue = null;
            TimeButton = null;
            ModeLabel = null;
            ModeValue = null;
            ModeButton = null;
            SizeLabel = null;
            SizeValue = null;
            SpeedLabel = null;
            SpeedValue = null;
            VolumeLabel = null;
            VolumeValue = null;
            ToneLabel = null;
            ToneValue = null;
            ContrastLabel = null;
            ContrastValue = null;
            BrightnessLabel = null;
            BrightnessValue = null;
            LanguageLabel = null;
            LanguageValue = null;
            LocaleLabel = null;
            LocaleValue = null;
            FooterLabel = null;
            SaveButton = null;
            HintLabel = null;
            HintValue = null;
            NoticeLabel = null;
            NoticeValue = null;
            StatusLabel = null;
            BackButton = null;
            BackLabel = null;
            ApplyLabel = null;
            ConfirmLabel = null;
            ConfirmValue = null;
            CancelButton = null;
        }
    }
}
