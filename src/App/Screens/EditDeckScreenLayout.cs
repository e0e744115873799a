/*
 * Builds one dialog screen from a workspace, a single main panel and eight widgets, choosing one
 * of five arrangements from the layout the GUI manager reports. Control runs from A(GuiManager)
 * into BuildRoot, which makes the workspace and calls one Create…Panel method. That method adds
 * the main panel and calls the matching Build…Controls method, which creates the widgets and
 * stores them in the public fields. ApplyLayout makes the same choice for a panel the caller
 * already has, without creating one. The fields are shared state that each build clears and
 * reassigns, and binding to a ScreenContext separately copies the configuration's Profile into
 * ActiveDisplay.
 */
using App.Sessions;
using Core;
using DeviceProfile = Core.DeviceProfile;
using App.Screens2;
using App.Toolkit;
using Resources;

namespace App.Screens
{
    //******************************************************
    // Dialog screen with a title, a description, four buttons and a footer,
    // laid out for desktop, phone and tablet.
    public class EditDeckScreenLayout : ScreenBase
    {
        #region Properties and fields
        /// <summary>
        /// Display profile copied from Config.Profile by both constructors and by BindScreen. It
        /// stays null while no configuration is present, and A() does not clear it, so it survives
        /// a reset of the widget fields.
        /// </summary>
        public DeviceProfile ActiveDisplay = null;
        /// <summary>
        /// Workspace from the most recent BuildRoot call. BuildRoot clears it first and assigns it
        /// only at the end, so it is null after any BuildRoot failure and after A().
        /// </summary>
        public Workspace RootCanvas = null;
        /// <summary>
        /// Panel from the most recent Create…Panel call. Each of those methods resets it to null
        /// before calling AddPanel, so it stays null when AddPanel returns nothing.
        /// </summary>
        public Panel MainPanel = null;
        /// <summary>
        /// This field and the seven below are rewritten by every Build…Controls method: all eight
        /// are set to null, then each gets whatever AddTextBox returned. After a partial failure
        /// some are null and others are not, so code that uses them must check each one.
        /// </summary>
        public Widget Backdrop = null;
        /// <summary>
        /// Heading widget. In every layout it gets colour values 1, 1, 1, 0.75 and scale 1.3 by
        /// 1.42, while most of the other widgets get 0.7 as the last colour value and scale 1 by 1.
        /// </summary>
        public Widget Title = null;
        /// <summary>
        /// Body text widget. In every layout its text comes from the same string table entry as the
        /// Backdrop's text, Text29, and it is the only widget that receives a SetWrapMode call.
        /// </summary>
        public Widget Description = null;
        /// <summary>
        /// Button whose action string comes from PrimaryButtonAction in all five layouts. It is
        /// always the first of the four buttons to be created.
        /// </summary>
        public Widget PrimaryButton = null;
        public Widget SecondaryButton = null;
        public Widget TertiaryButton = null;
        public Widget QuaternaryButton = null;
        /// <summary>
        /// Created with CommandCode.Eight, whereas the four buttons use CommandCode.One and the
        /// Backdrop and Title use CommandCode.Two. It gets SetClickable(true) in every layout, the
        /// desktop one included.
        /// </summary>
        public Widget FooterLabel = null;
        #endregion

        //******************************************************
        public EditDeckScreenLayout(GuiManager cnf, ScreenContext init)
            : base(cnf, init)
        {
            // The profile is cleared before anything else, so it is non-null afterwards only if a
            // configuration turns up during binding or in the check below.
            ActiveDisplay = null;
            // A(), whose code closes this class, nulls the workspace, panel and widget references
            // before any binding happens.
            A();
            // A null context is allowed here. Binding is then skipped and the screen starts
            // unbound.
            if (init != null)
            {
                BindScreen(init);
            }
            // Config is read again after the optional binding. When init was null this is the only
            // place ActiveDisplay can be set, and only if Config already holds a value at this
            // point.
            if (Config != null){
                ActiveDisplay = Config.Profile;
            }
        }

        //******************************************************
        // Constructor
        public EditDeckScreenLayout(ScreenContext init)
            : base(init)
        {
            // Same steps as the constructor that takes a GuiManager. The two differ only in which
            // base constructor runs first.
            ActiveDisplay = null;
            A();
            if (init != null)
            {
                BindScreen(init);
            }
            // As in the other constructor, this repeats the profile copy that BindScreen has
            // already made when init was given.
            if (Config != null)
            {
                ActiveDisplay = Config.Profile;
            }
        }

        //******************************************************
        public void BindScreen(ScreenContext init)
        {
            // Both init and its configuration are expected. The lines below read Config.Profile
            // only when Config is present.
            Log.Assert(init != null && init.GetConfig() != null, StringTable.Text29());
            // The base binding runs first. Config is reassigned from the context only after it
            // returns.
            base.BindScreen(init);
            // If the context has no configuration, Config becomes null here, and ActiveDisplay
            // keeps the value it had before this call instead of being cleared.
            Config = init.GetConfig();
            if (Config != null)
            {
                ActiveDisplay = Config.Profile;    // Display profile from configuration.
            }
        }


        //******************************************************
        public bool BindScreenWith(ScreenContext init, InputEvent inputEvent)
        {
            // Only init is asserted here. The BindScreen call below also asserts that the context
            // carries a configuration.
            Log.Assert(init != null, StringTable.Text29());
            // Binding happens before the attach, so Config and ActiveDisplay are already updated
            // when Attach receives this screen.
            this.BindScreen(init);
            // The result is whatever the context's Attach reports for this event and screen. The
            // screen stays bound even when Attach returns false.
            return init.Attach(inputEvent, this);
        }


        //******************************************************
        public override void A(object data){}

        //******************************************************
        public override void a(){}

        //******************************************************
        public override void A(Message message){}

        //******************************************************
        public override bool A(Widget sender, Widget.PendingRequest request){ return false; }


        //******************************************************
        // Initializes this screen for the given GUI manager.
        public override bool A(GuiManager root)
        {
            // A null manager fails at once with a logged error, and nothing is built or cleared.
            // In particular RootCanvas keeps its old value, because BuildRoot is never reached.
            if (root == null) {
                Log.Error(StringTable.NullManagerError());
                return false;
            }

            // The manager's own factory is passed in. If it is null, BuildRoot asks the manager
            // for it a second time and fails with a logged error when that also returns null.
            if (this.BuildRoot(root, root.GetViewFactory()) == null) {
                return false;
            }
            // True only means BuildRoot produced a workspace. It does not mean the panel or its
            // widgets were built, because BuildRoot ignores the result of the Create…Panel call.
            return true;
        }

        //******************************************************
        public Workspace BuildRoot(GuiManager root, ViewFactory viewFactory)
        {
            // Cleared first, so that every early return below leaves RootCanvas null rather than
            // pointing at a workspace from an earlier call.
            RootCanvas = null;
            // A null manager ends the method before any factory is looked at.
            if (root == null) {
                Log.Error(StringTable.NullManagerError());
                return null;
            }

            // A factory passed by the caller wins, and the manager's factory is only the fallback.
            // For example, BuildRoot(root, null) with a manager that returns no factory logs an
            // error and returns null.
            ViewFactory factory;
            if (viewFactory != null) {
                factory = viewFactory;
            } else {
                factory = root.GetViewFactory();
                if (factory == null) {
                    Log.Error(StringTable.NoFactoryError());
                    return null;
                }
            }
            // The workspace name comes from the string table. If no workspace is created, the else
            // branch below logs an error and returns null.
            Workspace workspace = factory.CreateWorkspace(StringTable.GetString6038());
            if (workspace != null)
            {
                bool handled = false;
                // The workspace takes the manager's layout here, and the chosen Create…Panel
                // method then sets it again to the layout that method builds.
                workspace.SetLayout(root.GetLayout());

                // The five checks compare one value against distinct layout values, so at most one
                // Create…Panel call runs, and handled records whether one did. For example,
                // PhoneLandscape leads only to CreatePhoneLandscapePanel.
                if (root.GetLayout() == DeviceProfile.Layout.Desktop){
                    this.CreateDesktopPanel(workspace);
                    handled = true;
                }
                if (root.GetLayout() == DeviceProfile.Layout.PhonePortrait){
                    this.CreatePhonePortraitPanel(workspace);
                    handled = true;
                }
                if (root.GetLayout() == DeviceProfile.Layout.PhoneLandscape){
                    this.CreatePhoneLandscapePanel(workspace);
                    handled = true;
                }
                if (root.GetLayout() == DeviceProfile.Layout.TabletPortrait){
                    this.CreateTabletPortraitPanel(workspace);
                    handled = true;
                }
                if (root.GetLayout() == DeviceProfile.Layout.TabletLandscape){
                    this.CreateTabletLandscapePanel(workspace);
                    handled = true;
                }
                
                if (!handled && root.GetLayout() == DeviceProfile.Layout.TabletPortrait){
                    this.CreatePhonePortraitPanel(workspace);
                    handled = true;
                }
                if (!handled && root.GetLayout() == DeviceProfile.Layout.TabletLandscape){
                    this.CreatePhoneLandscapePanel(workspace);
                    handled = true;
                }

                // Any layout value other than the five named ones falls back to the desktop panel,
                // so every non-null workspace gets a Create…Panel call.
                if (!handled) {
                    this.CreateDesktopPanel(workspace);
                    handled = true;
                }
            } else {
                Log.Error(StringTable.GetString6039());
                return null;
            }

            // RootCanvas is set even when the Create…Panel call returned null, because that result
            // is not checked here. Callers may therefore see a workspace whose MainPanel is null.
            RootCanvas = workspace;
            return workspace;
        }



        //******************************************************
        // Called to build the controls for the given layout.
        public bool ApplyLayout(DeviceProfile.Layout how, Panel root)
        {
            // A null panel is rejected before any layout is chosen. Nothing is built, and the
            // widget fields keep their current values, because no Build…Controls method runs.
            if (root == null)
            {
                Log.Trace((Log.LogEntry)null);
                return false;
            }

            // Same dispatch and desktop fallback as BuildRoot, but the Build…Controls methods run
            // directly on the given panel. MainPanel, RootCanvas, the workspace layout and
            // SetScreen are left untouched.
            bool handled = false;
            if (how == DeviceProfile.Layout.Desktop){
                this.BuildDesktopControls(root);
                handled = true;
            }
            if (how == DeviceProfile.Layout.PhonePortrait){
                this.BuildPhonePortraitControls(root);
                handled = true;
            }
            if (how == DeviceProfile.Layout.PhoneLandscape){
                this.BuildPhoneLandscapeControls(root);
                handled = true;
            }
            if (how == DeviceProfile.Layout.TabletPortrait){
                this.BuildTabletPortraitControls(root);
                handled = true;
            }
            if (how == DeviceProfile.Layout.TabletLandscape){
                this.BuildTabletLandscapeControls(root);
                handled = true;
            }

            if (!handled && how == DeviceProfile.Layout.TabletPortrait){
                this.BuildPhonePortraitControls(root);
                handled = true;
            }
            if (!handled && how == DeviceProfile.Layout.TabletLandscape){
                this.BuildPhoneLandscapeControls(root);
                handled = true;
            }

            // Layout values outside the five named ones get the desktop controls.
            if (!handled) {
                this.BuildDesktopControls(root);
                handled = true;
            }
            // handled is always true by this point, and the bool returned by the Build…Controls
            // call is discarded. A true result therefore only means that a non-null panel was
            // passed in.
            return handled;
        }


        //******************************************************
        // Builds the panel for the desktop layout.
        public Panel CreateDesktopPanel(Workspace workspace)
        {
            // Reset first so that a failed AddPanel leaves MainPanel null rather than a panel from
            // an earlier build.
            MainPanel = null;

            // These page options are identical in all five Create…Panel methods. Only the
            // workspace layout and the Build…Controls call differ between them.
            Panel.PageOptions options = new Panel.PageOptions {
                BIX = Panel.PageKind.Standard, BIx = 0, BIY = 0, BIy = 640, BIZ = 480, BIz = Panel.PageMode.Normal,
                BiA = false, Bia = false, BiB = false, BiC = StringTable.HeaderStyle(),
                BiF = null, BiG = null,
                Bic = StringTable.HeaderStyle(), BiD = StringTable.PageName(),
                Bib = null, Bie = null, Bif = null, Big = null, BiH = null, Bih = null
            };

            // The workspace is put into the desktop layout even if BuildRoot already did so, so
            // calling this method directly also leaves the workspace consistent with the panel it
            // builds.
            workspace.SetLayout(DeviceProfile.Layout.Desktop);  // Template-specific create hook.

            MainPanel = workspace.AddPanel(StringTable.ContainerName(), ref options);    // Create the standard container.
            // Without a panel the method logs an error and returns null, and no widgets are built.
            // The widget fields then keep whatever an earlier build left in them.
            if (MainPanel == null){
                Log.Error(StringTable.ContainerCreateError());
                return null;
            }

            // Panel appearance is the same in every layout: colour values all 1, scale 1 by 1,
            // left alignment and zero offset.
            MainPanel.SetColour(1.0f, 1.0f, 1.0f, 1.0f);
            MainPanel.SetScale(1f, 1f);
            MainPanel.SetAlignment(TextBlock.HorizontalAlign.Left);
            MainPanel.SetOffset(0,0);


            // Now that we have the main container, populate it with the elements for this template.
            if (!this.BuildDesktopControls(MainPanel)) {
                // A failed widget build is only logged. The panel is still handed the screen and
                // returned, so a non-null result does not mean every widget exists.
                Log.Error(StringTable.PopulateError());
            }

            // The panel receives this screen after its widgets have been added, whether or not
            // that build succeeded.
            MainPanel.SetScreen(this);

            return MainPanel;
        }

        //******************************************************
        // Builds the controls of the desktop layout.
        public bool BuildDesktopControls(Panel panel)
        {
            // All eight widget fields are cleared before the null check, so even a call with a
            // null panel leaves them null.
            Backdrop = null;
            Title = null;
            Description = null;
            PrimaryButton = null;
            SecondaryButton = null;
            TertiaryButton = null;
            QuaternaryButton = null;
            FooterLabel = null;

            if (panel == null) {
                Log.Error(StringTable.NullPanelError());
                return false;
            }

            // ok collects failures. A null widget sets it to false, but the remaining widgets are
            // still created, so one failure does not stop the rest of the build.
            bool ok = true;

            // covering rect
            Backdrop = panel.GetControls().AddTextBox(StringTable.BackdropName(),
                Widget.CommandCode.Two, StringTable.BackdropStyle(), StringTable.Text29(),
                149f, 125f, 343, 246);
            // Each of the five builders makes the same eight AddTextBox calls with the same names,
            // styles and texts, but with its own four trailing numbers. For example, the Backdrop
            // gets 149, 125, 343, 246 here and 5, 50, 630, 380 in the phone portrait builder.
            if (Backdrop != null)
            {
                Backdrop.SetFontName(StringTable.DefaultFont());
                Backdrop.SetColour(1f, 1f, 1f, 0.7f);
                Backdrop.SetScale(1f, 1f);
                Backdrop.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }
            Title = panel.GetControls().AddTextBox(StringTable.TitleName(),
                Widget.CommandCode.Two, StringTable.HeaderStyle(), StringTable.HeadingText(),
                160, 133, 320, 15);
            // The Title shares CommandCode.Two with the Backdrop but uses the header style and the
            // heading text.
            if (Title != null)
            {
                Title.SetFontName(StringTable.DefaultFont());
                Title.SetColour(1f, 1f, 1f, 0.75f);
                Title.SetScale(1.3f, 1.42f);
                Title.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }
            Description = panel.GetControls().AddTextBox(StringTable.DescriptionName(),
                Widget.CommandCode.One, StringTable.DescriptionStyle(), StringTable.Text29(),
                160, 160, 323, 140);
            // The Description uses CommandCode.One and the description style, and in this and
            // every other layout it passes the heading text string to SetWrapMode.
            if (Description != null)
            {
                Description.SetFontName(StringTable.DefaultFont());
                Description.SetColour(1f, 1f, 1f, 0.7f);
                Description.SetScale(1f, 1f);
                Description.SetAlignment(TextBlock.HorizontalAlign.Center);
                Description.SetWrapMode(StringTable.HeadingText());
            }
            else
            {
                ok = false;
            }
            PrimaryButton = panel.GetControls().AddTextBox(StringTable.PrimaryButtonName(),
                Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.PrimaryButtonText(),
                270, 339, 101, 23);
            // MakeDefault is called only here, on the desktop primary button. No other layout
            // calls it, and this button gets no SetClickable call.
            if (PrimaryButton != null)
            {
                PrimaryButton.MakeDefault();
                PrimaryButton.SetFontName(StringTable.DefaultFont());
                PrimaryButton.SetColour(1f, 1f, 1f, 0.7f);
                PrimaryButton.SetScale(1f, 1f);
                PrimaryButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                PrimaryButton.SetAction(StringTable.PrimaryButtonAction());
            }
            else
            {
                ok = false;
            }
            // In this layout the secondary, tertiary and quaternary buttons share the second
            // number 375 and the size numbers 90 and 23, with first numbers 170, 275 and 380,
            // which step by 105.
            SecondaryButton = panel.GetControls().AddTextBox(StringTable.GetString6040(),
                Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.SecondaryButtonText(),
                170, 375, 90, 23);
            // None of the four desktop buttons gets SetClickable(true). Here only the FooterLabel
            // does, while the other four layouts call it on every button and on the footer.
            if (SecondaryButton != null)
            {
                SecondaryButton.SetFontName(StringTable.DefaultFont());
                SecondaryButton.SetColour(1f, 1f, 1f, 0.7f);
                SecondaryButton.SetScale(1f, 1f);
                SecondaryButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                SecondaryButton.SetAction(StringTable.GetString6041());
            }
            else
            {
                ok = false;
            }
            TertiaryButton = panel.GetControls().AddTextBox(StringTable.GetString6042(),
                Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.GetString6043(),
                275, 375, 90, 23);
            if (TertiaryButton != null)
            {
                TertiaryButton.SetFontName(StringTable.DefaultFont());
                TertiaryButton.SetColour(1f, 1f, 1f, 0.7f);
                TertiaryButton.SetScale(1f, 1f);
                TertiaryButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                TertiaryButton.SetAction(StringTable.GetString6044());
            }
            else
            {
                ok = false;
            }
            QuaternaryButton = panel.GetControls().AddTextBox(StringTable.QuaternaryButtonName(),
                Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.QuaternaryButtonName(),
                380, 375, 90, 23);
            // The quaternary button uses QuaternaryButtonName both as its name and as its text
            // argument, in this and every other layout.
            if (QuaternaryButton != null)
            {
                QuaternaryButton.SetFontName(StringTable.DefaultFont());
                QuaternaryButton.SetColour(1f, 1f, 1f, 0.7f);
                QuaternaryButton.SetScale(1f, 1f);
                QuaternaryButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                QuaternaryButton.SetAction(StringTable.QuaternaryButtonAction());
            }
            else
            {
                ok = false;
            }
            // The footer has its own action string and CommandCode.Eight. Its fractional numbers
            // 213.57 and 212.85 recur unchanged in the tablet landscape builder.
            FooterLabel = panel.GetControls().AddTextBox(StringTable.GetString6045(),
                Widget.CommandCode.Eight, StringTable.ButtonStyle(), StringTable.GetString6046(),
                213.57f, 308, 212.85f, 20);
            if (FooterLabel != null)
            {
                FooterLabel.SetClickable(true);
                FooterLabel.SetFontName(StringTable.DefaultFont());
                FooterLabel.SetColour(1f, 1f, 1f, 0.7f);
                FooterLabel.SetScale(1f, 1f);
                FooterLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
                FooterLabel.SetAction(StringTable.GetString6047());
            }
            else
            {
                ok = false;
            }

            // One combined error is logged however many widgets failed, and the widgets that were
            // created stay in their fields.
            if (!ok) {
                Log.Error(StringTable.BuildControlsError());
                return false;
            }
            return true;
        }


        //******************************************************
        // Builds the panel for the phone portrait layout.
        public Panel CreatePhonePortraitPanel(Workspace workspace)
        {
            // Same steps as CreateDesktopPanel, with the phone portrait workspace layout and the
            // phone portrait control builder.
            MainPanel = null;

            Panel.PageOptions options = new Panel.PageOptions
            {
                BIX = Panel.PageKind.Standard, BIx = 0, BIY = 0,
                BIy = 640, BIZ = 480, BIz = Panel.PageMode.Normal,
                BiA = false, Bia = false, BiB = false, BiC = StringTable.HeaderStyle(),
                BiF = null, BiG = null,
                Bic = StringTable.HeaderStyle(), BiD = StringTable.PageName(),
                Bib = null, Bie = null, Bif = null, Big = null, BiH = null, Bih = null
            };

            // Repeats the layout BuildRoot set, so a direct call outside BuildRoot also leaves the
            // workspace in phone portrait.
            workspace.SetLayout(DeviceProfile.Layout.PhonePortrait);  // Template-specific create hook.

            MainPanel = workspace.AddPanel(StringTable.ContainerName(), ref options);    // Create the standard container.
            // A null panel returns null with MainPanel still null and no widgets built.
            if (MainPanel == null){
                Log.Error(StringTable.ContainerCreateError());
                return null;
            }

            MainPanel.SetColour(1.0f, 1.0f, 1.0f, 1.0f);
            MainPanel.SetScale(1f, 1f);
            MainPanel.SetAlignment(TextBlock.HorizontalAlign.Left);
            MainPanel.SetOffset(0, 0);

            // Now that we have the main container, populate it with the elements for this template.
            if (!this.BuildPhonePortraitControls(MainPanel)) {
                // As on desktop, a failed build is only logged, and the panel is still linked to
                // this screen and returned.
                Log.Error(StringTable.PopulateError());
            }

            MainPanel.SetScreen(this);

            return MainPanel;
        }


        //******************************************************
        // Builds the controls of the phone portrait layout.
        public bool BuildPhonePortraitControls(Panel panel)
        {
            // Same clearing rule and ok accumulation as the desktop builder. The differences are
            // the numbers and SetClickable(true) on every button.
            Backdrop = null;
            Title = null;
            Description = null;
            PrimaryButton = null;
            SecondaryButton = null;
            TertiaryButton = null;
            QuaternaryButton = null;
            FooterLabel = null;

            if (panel == null) {
                Log.Error(StringTable.NullPanelError());
                return false;
            }

            bool ok = true;

            // covering rect
            Backdrop = panel.GetControls().AddTextBox(StringTable.BackdropName(),
                Widget.CommandCode.Two, StringTable.BackdropStyle(), StringTable.Text29(),
                5f, 50, 630, 380);
            // The phone portrait Backdrop uses 630 and 380 as its last two numbers, the largest of
            // the five layouts, against 343 and 246 on desktop.
            if (Backdrop != null)
            {
                Backdrop.SetFontName(StringTable.DefaultFont());
                Backdrop.SetColour(1f, 1f, 1f, 0.7f);
                Backdrop.SetScale(1f, 1f);
                Backdrop.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }
            Title = panel.GetControls().AddTextBox(StringTable.TitleName(),
                Widget.CommandCode.Two, StringTable.HeaderStyle(), StringTable.HeadingText(),
                15f, 60f, 610f, 25f);
            if (Title != null)
            {
                Title.SetFontName(StringTable.DefaultFont());
                Title.SetColour(1f, 1f, 1f, 0.75f);
                Title.SetScale(1.3f, 1.42f);
                Title.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }
            Description = panel.GetControls().AddTextBox(StringTable.DescriptionName(),
                Widget.CommandCode.One, StringTable.DescriptionStyle(), StringTable.Text29(),
                15, 95, 610, 220);
            if (Description != null)
            {
                Description.SetFontName(StringTable.DefaultFont());
                Description.SetColour(1f, 1f, 1f, 0.7f);
                Description.SetScale(1f, 1f);
                Description.SetAlignment(TextBlock.HorizontalAlign.Center);
                Description.SetWrapMode(StringTable.HeadingText());
            }
            else
            {
                ok = false;
            }
            PrimaryButton = panel.GetControls().AddTextBox(StringTable.PrimaryButtonName(),
                Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.PrimaryButtonText(),
                260, 375, 160, 45);
            // Buttons here use 45 as the last number, compared with 23 on desktop, 50 on phone
            // landscape, 30 on tablet portrait and 35 on tablet landscape.
            if (PrimaryButton != null)
            {
                PrimaryButton.SetClickable(true);
                PrimaryButton.SetFontName(StringTable.DefaultFont());
                PrimaryButton.SetColour(1f, 1f, 1f, 0.7f);
                PrimaryButton.SetScale(1f, 1f);
                PrimaryButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                PrimaryButton.SetAction(StringTable.PrimaryButtonAction());
            }
            else
            {
                ok = false;
            }
            SecondaryButton = panel.GetControls().AddTextBox(StringTable.GetString6040(),
                Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.SecondaryButtonText(),
                10, 430, 235, 45);
            // Secondary, tertiary and quaternary share the second number 430. Their first numbers
            // are 10, 255 and 500, and their third numbers are 235, 235 and 125.
            if (SecondaryButton != null)
            {
                SecondaryButton.SetClickable(true);
                SecondaryButton.SetFontName(StringTable.DefaultFont());
                SecondaryButton.SetColour(1f, 1f, 1f, 0.7f);
                SecondaryButton.SetScale(1f, 1f);
                SecondaryButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                SecondaryButton.SetAction(StringTable.GetString6041());
            }
            else
            {
                ok = false;
            }
            TertiaryButton = panel.GetControls().AddTextBox(StringTable.GetString6042(),
                Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.GetString6043(),
                255, 430, 235, 45);
            if (TertiaryButton != null)
            {
                TertiaryButton.SetClickable(true);
                TertiaryButton.SetFontName(StringTable.DefaultFont());
                TertiaryButton.SetColour(1f, 1f, 1f, 0.7f);
                TertiaryButton.SetScale(1f, 1f);
                TertiaryButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                TertiaryButton.SetAction(StringTable.GetString6044());
            }
            else
            {
                ok = false;
            }
            QuaternaryButton = panel.GetControls().AddTextBox(StringTable.QuaternaryButtonName(),
                Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.QuaternaryButtonName(),
                500, 430, 125, 45);
            if (QuaternaryButton != null)
            {
                QuaternaryButton.SetClickable(true);
                QuaternaryButton.SetFontName(StringTable.DefaultFont());
                QuaternaryButton.SetColour(1f, 1f, 1f, 0.7f);
                QuaternaryButton.SetScale(1f, 1f);
                QuaternaryButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                QuaternaryButton.SetAction(StringTable.QuaternaryButtonAction());
            }
            else
            {
                ok = false;
            }
            FooterLabel = panel.GetControls().AddTextBox(StringTable.GetString6045(),
                Widget.CommandCode.Eight, StringTable.ButtonStyle(), StringTable.GetString6046(),
                95, 325, 450, 45);
            // The footer's second number, 325, lies between the Description's 95 and the primary
            // button's 375 in this layout.
            if (FooterLabel != null)
            {
                FooterLabel.SetClickable(true);
                FooterLabel.SetFontName(StringTable.DefaultFont());
                FooterLabel.SetColour(1f, 1f, 1f, 0.7f);
                FooterLabel.SetScale(1f, 1f);
                FooterLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
                FooterLabel.SetAction(StringTable.GetString6047());
            }
            else
            {
                ok = false;
            }

            // As in every builder, false here means at least one of the eight widgets is null, not
            // that all of them are.
            if (!ok) {
                Log.Error(StringTable.BuildControlsError());
                return false;
            }
            return true;
        }

        //******************************************************
        // Builds the panel for the phone landscape layout.
        public Panel CreatePhoneLandscapePanel(Workspace workspace)
        {
            // Same steps as CreateDesktopPanel, with the phone landscape layout and builder.
            MainPanel = null;

            Panel.PageOptions options = new Panel.PageOptions
            {
                BIX = Panel.PageKind.Standard, BIx = 0, BIY = 0,
                BIy = 640, BIZ = 480, BIz = Panel.PageMode.Normal,
                BiA = false, Bia = false, BiB = false, BiC = StringTable.HeaderStyle(),
                BiF = null, BiG = null,
                Bic = StringTable.HeaderStyle(), BiD = StringTable.PageName(),
                Bib = null, Bie = null, Bif = null, Big = null, BiH = null, Bih = null
            };

            // Keeps the workspace layout in step with the panel being built, even when this method
            // is called outside BuildRoot.
            workspace.SetLayout(DeviceProfile.Layout.PhoneLandscape);  // Template-specific create hook.

            MainPanel = workspace.AddPanel(StringTable.ContainerName(), ref options);    // Create the standard container.
            if (MainPanel == null){
                Log.Error(StringTable.ContainerCreateError());
                return null;
            }

            MainPanel.SetColour(1.0f, 1.0f, 1.0f, 1.0f);
            MainPanel.SetScale(1f, 1f);
            MainPanel.SetAlignment(TextBlock.HorizontalAlign.Left);
            MainPanel.SetOffset(0, 0);

            // Now that we have the main container, populate it with the elements for this template.
            if (!this.BuildPhoneLandscapeControls(MainPanel)) {
                // A build failure is logged but does not stop the panel being linked and returned.
                Log.Error(StringTable.PopulateError());
            }

            MainPanel.SetScreen(this);

            return MainPanel;
        }


        //******************************************************
        // Builds the controls of the phone landscape layout.
        public bool BuildPhoneLandscapeControls(Panel panel)
        {
            // Clears all eight widget fields before checking the panel, like the other builders.
            Backdrop = null;
            Title = null;
            Description = null;
            PrimaryButton = null;
            SecondaryButton = null;
            TertiaryButton = null;
            QuaternaryButton = null;
            FooterLabel = null;

            if (panel == null) {
                Log.Error(StringTable.NullPanelError());
                return false;
            }

            bool ok = true;

            // covering rect
            Backdrop = panel.GetControls().AddTextBox(StringTable.BackdropName(),
                Widget.CommandCode.Two, StringTable.BackdropStyle(), StringTable.Text29(),
                45, 20, 550, 440);
            // The Backdrop here uses 45, 20, 550, 440, with the largest last number of the five
            // layouts.
            if (Backdrop != null)
            {
                Backdrop.SetFontName(StringTable.DefaultFont());
                Backdrop.SetColour(1f, 1f, 1f, 0.7f);
                Backdrop.SetScale(1f, 1f);
                Backdrop.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }
            Title = panel.GetControls().AddTextBox(StringTable.TitleName(),
                Widget.CommandCode.Two, StringTable.HeaderStyle(), StringTable.HeadingText(),
                50f, 30f, 540f, 35f);
            if (Title != null)
            {
                Title.SetFontName(StringTable.DefaultFont());
                Title.SetColour(1f, 1f, 1f, 0.75f);
                Title.SetScale(1.3f, 1.42f);
                Title.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }
            Description = panel.GetControls().AddTextBox(StringTable.DescriptionName(),
                Widget.CommandCode.One, StringTable.DescriptionStyle(), StringTable.Text29(),
                55, 75, 530, 245);
            if (Description != null)
            {
                Description.SetFontName(StringTable.DefaultFont());
                Description.SetColour(1f, 1f, 1f, 0.7f);
                Description.SetScale(1f, 1f);
                Description.SetAlignment(TextBlock.HorizontalAlign.Center);
                Description.SetWrapMode(StringTable.HeadingText());
            }
            else
            {
                ok = false;
            }
            PrimaryButton = panel.GetControls().AddTextBox(StringTable.PrimaryButtonName(),
                Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.PrimaryButtonText(),
                265, 400, 110, 50);
            // The primary button's second number, 400, is larger than the 225 shared by the other
            // three buttons. In every other layout it is the smaller of the two, for example 339
            // against 375 on desktop.
            if (PrimaryButton != null)
            {
                PrimaryButton.SetClickable(true);
                PrimaryButton.SetFontName(StringTable.DefaultFont());
                PrimaryButton.SetColour(1f, 1f, 1f, 0.7f);
                PrimaryButton.SetScale(1f, 1f);
                PrimaryButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                PrimaryButton.SetAction(StringTable.PrimaryButtonAction());
            }
            else
            {
                ok = false;
            }
            SecondaryButton = panel.GetControls().AddTextBox(StringTable.GetString6040(),
                Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.SecondaryButtonText(),
                55, 225, 170, 50);
            if (SecondaryButton != null)
            {
                SecondaryButton.SetClickable(true);
                SecondaryButton.SetFontName(StringTable.DefaultFont());
                SecondaryButton.SetColour(1f, 1f, 1f, 0.7f);
                SecondaryButton.SetScale(1f, 1f);
                SecondaryButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                SecondaryButton.SetAction(StringTable.GetString6041());
            }
            else
            {
                ok = false;
            }
            TertiaryButton = panel.GetControls().AddTextBox(StringTable.GetString6042(),
                Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.GetString6043(),
                235, 225, 170, 50);
            if (TertiaryButton != null)
            {
                TertiaryButton.SetClickable(true);
                TertiaryButton.SetFontName(StringTable.DefaultFont());
                TertiaryButton.SetColour(1f, 1f, 1f, 0.7f);
                TertiaryButton.SetScale(1f, 1f);
                TertiaryButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                TertiaryButton.SetAction(StringTable.GetString6044());
            }
            else
            {
                ok = false;
            }
            // All three of these buttons use third number 170, and their first numbers step by
            // 180: 55, 235 and 415.
            QuaternaryButton = panel.GetControls().AddTextBox(StringTable.QuaternaryButtonName(),
                Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.QuaternaryButtonName(),
                415, 225, 170, 50);
            if (QuaternaryButton != null)
            {
                QuaternaryButton.SetClickable(true);
                QuaternaryButton.SetFontName(StringTable.DefaultFont());
                QuaternaryButton.SetColour(1f, 1f, 1f, 0.7f);
                QuaternaryButton.SetScale(1f, 1f);
                QuaternaryButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                QuaternaryButton.SetAction(StringTable.QuaternaryButtonAction());
            }
            else
            {
                ok = false;
            }
            FooterLabel = panel.GetControls().AddTextBox(StringTable.GetString6045(),
                Widget.CommandCode.Eight, StringTable.ButtonStyle(), StringTable.GetString6046(),
                135, 335, 370, 50);
            // The footer's second number is 335, with 370 and 50 as its last two numbers.
            if (FooterLabel != null)
            {
                FooterLabel.SetClickable(true);
                FooterLabel.SetFontName(StringTable.DefaultFont());
                FooterLabel.SetColour(1f, 1f, 1f, 0.7f);
                FooterLabel.SetScale(1f, 1f);
                FooterLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
                FooterLabel.SetAction(StringTable.GetString6047());
            }
            else
            {
                ok = false;
            }

            // Any null widget among the eight makes the method log one error and return false.
            if (!ok) {
                Log.Error(StringTable.BuildControlsError());
                return false;
            }
            return true;
        }


        //******************************************************
        // Builds the panel for the tablet portrait layout.
        public Panel CreateTabletPortraitPanel(Workspace workspace)
        {
            // Same steps as CreateDesktopPanel, with the tablet portrait layout and builder.
            MainPanel = null;

            Panel.PageOptions options = new Panel.PageOptions
            {
                BIX = Panel.PageKind.Standard, BIx = 0, BIY = 0,
                BIy = 640, BIZ = 480, BIz = Panel.PageMode.Normal,
                BiA = false, Bia = false, BiB = false, BiC = StringTable.HeaderStyle(),
                BiF = null, BiG = null,
                Bic = StringTable.HeaderStyle(), BiD = StringTable.PageName(),
                Bib = null, Bie = null, Bif = null, Big = null, BiH = null, Bih = null
            };

            // Sets the tablet portrait layout on the workspace, matching what BuildRoot sets for
            // this case.
            workspace.SetLayout(DeviceProfile.Layout.TabletPortrait);  // Template-specific create hook.

            MainPanel = workspace.AddPanel(StringTable.ContainerName(), ref options);    // Create the standard container.
            if (MainPanel == null){
                Log.Error(StringTable.ContainerCreateError());
                return null;
            }

            MainPanel.SetColour(1.0f, 1.0f, 1.0f, 1.0f);
            MainPanel.SetScale(1f, 1f);
            MainPanel.SetAlignment(TextBlock.HorizontalAlign.Left);
            MainPanel.SetOffset(0, 0);

            // Now that we have the main container, populate it with the elements for this template.
            if (!this.BuildTabletPortraitControls(MainPanel)) {
                // Logged only. The caller still gets the panel back.
                Log.Error(StringTable.PopulateError());
            }

            MainPanel.SetScreen(this);

            return MainPanel;
        }


        //******************************************************
        // Builds the controls of the tablet portrait layout.
        public bool BuildTabletPortraitControls(Panel panel)
        {
            // Same clearing and failure rules as the other builders.
            Backdrop = null;
            Title = null;
            Description = null;
            PrimaryButton = null;
            SecondaryButton = null;
            TertiaryButton = null;
            QuaternaryButton = null;
            FooterLabel = null;

            if (panel == null) {
                Log.Error(StringTable.NullPanelError());
                return false;
            }

            bool ok = true;

            // covering rect
            Backdrop = panel.GetControls().AddTextBox(StringTable.BackdropName(),
                Widget.CommandCode.Two, StringTable.BackdropStyle(), StringTable.Text29(),
                80, 97.5f, 480, 285);
            // This layout uses half values such as 97.5, 102.5, 137.5, 342.5 and 302.5, all passed
            // as float literals.
            if (Backdrop != null)
            {
                Backdrop.SetFontName(StringTable.DefaultFont());
                Backdrop.SetColour(1f, 1f, 1f, 0.7f);
                Backdrop.SetScale(1f, 1f);
                Backdrop.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }
            Title = panel.GetControls().AddTextBox(StringTable.TitleName(),
                Widget.CommandCode.Two, StringTable.HeaderStyle(), StringTable.HeadingText(),
                95, 102.5f, 450, 25);
            if (Title != null)
            {
                Title.SetFontName(StringTable.DefaultFont());
                Title.SetColour(1f, 1f, 1f, 0.75f);
                Title.SetScale(1.3f, 1.42f);
                Title.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }
            Description = panel.GetControls().AddTextBox(StringTable.DescriptionName(),
                Widget.CommandCode.One, StringTable.DescriptionStyle(), StringTable.Text29(),
                90, 137.5f, 460, 155);
            if (Description != null)
            {
                Description.SetFontName(StringTable.DefaultFont());
                Description.SetColour(1f, 1f, 1f, 0.7f);
                Description.SetScale(1f, 1f);
                Description.SetAlignment(TextBlock.HorizontalAlign.Center);
                Description.SetWrapMode(StringTable.HeadingText());
            }
            else
            {
                ok = false;
            }
            PrimaryButton = panel.GetControls().AddTextBox(StringTable.PrimaryButtonName(),
                Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.PrimaryButtonText(),
                270, 342.5f, 101, 30);
            // The primary button here uses 101 as its third number, like on desktop and tablet
            // landscape, and 30 as its last number.
            if (PrimaryButton != null)
            {
                PrimaryButton.SetClickable(true);
                PrimaryButton.SetFontName(StringTable.DefaultFont());
                PrimaryButton.SetColour(1f, 1f, 1f, 0.7f);
                PrimaryButton.SetScale(1f, 1f);
                PrimaryButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                PrimaryButton.SetAction(StringTable.PrimaryButtonAction());
            }
            else
            {
                ok = false;
            }
            SecondaryButton = panel.GetControls().AddTextBox(StringTable.GetString6040(),
                Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.SecondaryButtonText(),
                105, 415, 165, 30);
            if (SecondaryButton != null)
            {
                SecondaryButton.SetClickable(true);
                SecondaryButton.SetFontName(StringTable.DefaultFont());
                SecondaryButton.SetColour(1f, 1f, 1f, 0.7f);
                SecondaryButton.SetScale(1f, 1f);
                SecondaryButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                SecondaryButton.SetAction(StringTable.GetString6041());
            }
            else
            {
                ok = false;
            }
            TertiaryButton = panel.GetControls().AddTextBox(StringTable.GetString6042(),
                Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.GetString6043(),
                280, 415, 165, 30);
            if (TertiaryButton != null)
            {
                TertiaryButton.SetClickable(true);
                TertiaryButton.SetFontName(StringTable.DefaultFont());
                TertiaryButton.SetColour(1f, 1f, 1f, 0.7f);
                TertiaryButton.SetScale(1f, 1f);
                TertiaryButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                TertiaryButton.SetAction(StringTable.GetString6044());
            }
            else
            {
                ok = false;
            }
            // The quaternary button's third number is 80, against 165 for the secondary and
            // tertiary buttons, in the shared row at second number 415.
            QuaternaryButton = panel.GetControls().AddTextBox(StringTable.QuaternaryButtonName(),
                Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.QuaternaryButtonName(),
                455, 415, 80, 30);
            if (QuaternaryButton != null)
            {
                QuaternaryButton.SetClickable(true);
                QuaternaryButton.SetFontName(StringTable.DefaultFont());
                QuaternaryButton.SetColour(1f, 1f, 1f, 0.7f);
                QuaternaryButton.SetScale(1f, 1f);
                QuaternaryButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                QuaternaryButton.SetAction(StringTable.QuaternaryButtonAction());
            }
            else
            {
                ok = false;
            }
            FooterLabel = panel.GetControls().AddTextBox(StringTable.GetString6045(),
                Widget.CommandCode.Eight, StringTable.ButtonStyle(), StringTable.GetString6046(),
                160, 302.5f, 320, 30);
            // The footer's second number is 302.5, with 320 and 30 as its last two numbers.
            if (FooterLabel != null)
            {
                FooterLabel.SetClickable(true);
                FooterLabel.SetFontName(StringTable.DefaultFont());
                FooterLabel.SetColour(1f, 1f, 1f, 0.7f);
                FooterLabel.SetScale(1f, 1f);
                FooterLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
                FooterLabel.SetAction(StringTable.GetString6047());
            }
            else
            {
                ok = false;
            }

            if (!ok) {
                Log.Error(StringTable.BuildControlsError());
                return false;
            }
            return true;
        }


        //******************************************************
        // Builds the panel for the tablet landscape layout.
        public Panel CreateTabletLandscapePanel(Workspace workspace)
        {
            // Same steps as CreateDesktopPanel, with the tablet landscape layout and builder.
            MainPanel = null;

            Panel.PageOptions options = new Panel.PageOptions
            {
                BIX = Panel.PageKind.Standard, BIx = 0, BIY = 0,
                BIy = 640, BIZ = 480, BIz = Panel.PageMode.Normal,
                BiA = false, Bia = false, BiB = false, BiC = StringTable.HeaderStyle(),
                BiF = null, BiG = null,
                Bic = StringTable.HeaderStyle(), BiD = StringTable.PageName(),
                Bib = null, Bie = null, Bif = null, Big = null, BiH = null, Bih = null
            };

            // Sets the tablet landscape layout on the workspace before the panel is added.
            workspace.SetLayout(DeviceProfile.Layout.TabletLandscape);  // Template-specific create hook.

            MainPanel = workspace.AddPanel(StringTable.ContainerName(), ref options);    // Create the standard container.
            if (MainPanel == null){
                Log.Error(StringTable.ContainerCreateError());
                return null;
            }

            MainPanel.SetColour(1.0f, 1.0f, 1.0f, 1.0f);
            MainPanel.SetScale(1f, 1f);
            MainPanel.SetAlignment(TextBlock.HorizontalAlign.Left);
            MainPanel.SetOffset(0, 0);

            // Now that we have the main container, populate it with the elements for this template.
            if (!this.BuildTabletLandscapeControls(MainPanel)) {
                // As in the other Create…Panel methods, the failure is only logged.
                Log.Error(StringTable.PopulateError());
            }

            MainPanel.SetScreen(this);

            return MainPanel;
        }


        //******************************************************
        // Builds the controls of the tablet landscape layout.
        public bool BuildTabletLandscapeControls(Panel panel)
        {
            // Same clearing and failure rules as the other builders.
            Backdrop = null;
            Title = null;
            Description = null;
            PrimaryButton = null;
            SecondaryButton = null;
            TertiaryButton = null;
            QuaternaryButton = null;
            FooterLabel = null;

            if (panel == null) {
                Log.Error(StringTable.NullPanelError());
                return false;
            }

            bool ok = true;

            // covering rect
            Backdrop = panel.GetControls().AddTextBox(StringTable.BackdropName(),
                Widget.CommandCode.Two, StringTable.BackdropStyle(), StringTable.Text29(),
                75, 70, 490, 340);
            // The Backdrop here uses 75, 70, 490, 340.
            if (Backdrop != null)
            {
                Backdrop.SetFontName(StringTable.DefaultFont());
                Backdrop.SetColour(1f, 1f, 1f, 0.7f);
                Backdrop.SetScale(1f, 1f);
                Backdrop.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }
            Title = panel.GetControls().AddTextBox(StringTable.TitleName(),
                Widget.CommandCode.Two, StringTable.HeaderStyle(), StringTable.HeadingText(),
                110, 80, 420, 25);
            if (Title != null)
            {
                Title.SetFontName(StringTable.DefaultFont());
                Title.SetColour(1f, 1f, 1f, 0.75f);
                Title.SetScale(1.3f, 1.42f);
                Title.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }
            Description = panel.GetControls().AddTextBox(StringTable.DescriptionName(),
                Widget.CommandCode.One, StringTable.DescriptionStyle(), StringTable.Text29(),
                85, 115, 470, 185);
            if (Description != null)
            {
                Description.SetFontName(StringTable.DefaultFont());
                Description.SetColour(1f, 1f, 1f, 0.7f);
                Description.SetScale(1f, 1f);
                Description.SetAlignment(TextBlock.HorizontalAlign.Center);
                Description.SetWrapMode(StringTable.HeadingText());
            }
            else
            {
                ok = false;
            }
            PrimaryButton = panel.GetControls().AddTextBox(StringTable.PrimaryButtonName(),
                Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.PrimaryButtonText(),
                270, 365, 101, 35);
            if (PrimaryButton != null)
            {
                PrimaryButton.SetClickable(true);
                PrimaryButton.SetFontName(StringTable.DefaultFont());
                PrimaryButton.SetColour(1f, 1f, 1f, 0.7f);
                PrimaryButton.SetScale(1f, 1f);
                PrimaryButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                PrimaryButton.SetAction(StringTable.PrimaryButtonAction());
            }
            else
            {
                ok = false;
            }
            SecondaryButton = panel.GetControls().AddTextBox(StringTable.GetString6040(),
                Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.SecondaryButtonText(),
                130, 415, 135, 35);
            if (SecondaryButton != null)
            {
                SecondaryButton.SetClickable(true);
                SecondaryButton.SetFontName(StringTable.DefaultFont());
                SecondaryButton.SetColour(1f, 1f, 1f, 0.7f);
                SecondaryButton.SetScale(1f, 1f);
                SecondaryButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                SecondaryButton.SetAction(StringTable.GetString6041());
            }
            else
            {
                ok = false;
            }
            TertiaryButton = panel.GetControls().AddTextBox(StringTable.GetString6042(),
                Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.GetString6043(),
                280, 415, 140, 35);
            if (TertiaryButton != null)
            {
                TertiaryButton.SetClickable(true);
                TertiaryButton.SetFontName(StringTable.DefaultFont());
                TertiaryButton.SetColour(1f, 1f, 1f, 0.7f);
                TertiaryButton.SetScale(1f, 1f);
                TertiaryButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                TertiaryButton.SetAction(StringTable.GetString6044());
            }
            else
            {
                ok = false;
            }
            QuaternaryButton = panel.GetControls().AddTextBox(StringTable.QuaternaryButtonName(),
                Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.QuaternaryButtonName(),
                435, 415, 75, 35);
            // The secondary, tertiary and quaternary buttons share second number 415 with third
            // numbers 135, 140 and 75.
            if (QuaternaryButton != null)
            {
                QuaternaryButton.SetClickable(true);
                QuaternaryButton.SetFontName(StringTable.DefaultFont());
                QuaternaryButton.SetColour(1f, 1f, 1f, 0.7f);
                QuaternaryButton.SetScale(1f, 1f);
                QuaternaryButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                QuaternaryButton.SetAction(StringTable.QuaternaryButtonAction());
            }
            else
            {
                ok = false;
            }
            // The footer reuses the desktop values 213.57 and 212.85, with 315 and 35 in place of
            // the desktop's 308 and 20.
            FooterLabel = panel.GetControls().AddTextBox(StringTable.GetString6045(),
                Widget.CommandCode.Eight, StringTable.ButtonStyle(), StringTable.GetString6046(),
                213.57f, 315, 212.85f, 35);
            if (FooterLabel != null)
            {
                FooterLabel.SetClickable(true);
                FooterLabel.SetFontName(StringTable.DefaultFont());
                FooterLabel.SetColour(1f, 1f, 1f, 0.7f);
                FooterLabel.SetScale(1f, 1f);
                FooterLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
                FooterLabel.SetAction(StringTable.GetString6047());
            }
            else
            {
                ok = false;
            }

            // Returns false if any one of the eight AddTextBox calls gave null.
            if (!ok) {
                Log.Error(StringTable.BuildControlsError());
                return false;
            }
            return true;
        }


        //******************************************************
        // Clears the references to the screen's panels and controls.
        public override void A()
        { 
            // Resets every workspace, panel and widget reference but leaves ActiveDisplay and
            // Config alone. The constructors call this before binding, so a new screen starts with
            // no built controls.
            RootCanvas = null;
            MainPanel = null;
            Backdrop = null;
            Title = null;
            Description = null;
            PrimaryButton = null;
            SecondaryButton = null;
            TertiaryButton = null;
            QuaternaryButton = null;
            FooterLabel = null;
        }
    };
};
