/*
 * Builds a dialog that holds a title label and a list, with its own dialog size and control
 * placement for each device layout. A(GuiManager) passes the manager's view factory to
 * BuildLayout, which creates a workspace, picks a Create...Dialog method by the manager's layout
 * and stores the workspace in RootContainer. Each Create...Dialog adds MainDialog to the
 * workspace, styles it, calls its matching Build...Controls to set TitleLabel and Items, and
 * registers this screen on the dialog. The constructors clear these references through A() and
 * bind the context, which sets Profile from the host. The handler overrides here do nothing or
 * return false, leaving the behaviour to derived screens such as AwardsScreen.
 */
namespace App.Screens2
{
    using App.Sessions;
    using Core;
    using App.Toolkit;
    using Engine;
    using Microsoft.Xna.Framework;
    using Resources;

    /// <summary>
    /// Screen that builds a dialog with a title and a list, laid out for each device layout.
    /// </summary>
    public class AwardsScreenLayout : ScreenBase
    {
        /// <summary>
        /// Device profile of the host.
        /// </summary>
        public global::Core.DeviceProfile Profile;

        /// <summary>
        /// The workspace containing the dialog.
        /// </summary>
        public Workspace RootContainer;

        /// <summary>
        /// The main dialog.
        /// </summary>
        public Panel MainDialog;

        /// <summary>
        /// The title label.
        /// </summary>
        public Widget TitleLabel;

        /// <summary>
        /// The list control.
        /// </summary>
        public global::App.Screens.Backdrop Items;

        /// <summary>
        /// Initializes a new instance of the <see cref="AwardsScreenLayout"/> class with a manager and a context.
        /// </summary>
        /// <param name="manager">Manager to which this instance belongs.</param>
        /// <param name="context">Context that should be tied to this instance.</param>
        public AwardsScreenLayout(GuiManager manager, ScreenContext context) : base(manager, context)
        {
            // References are cleared through A() before binding, so a new instance starts without
            // controls.
            this.Profile = null;
            this.A();
            // A null context skips Bind and its assertion. Profile then stays null unless Host was
            // already set by the base constructor.
            if (context != null)
            {
                this.Bind(context);
            }
            if (this.Host != null)
            {
                this.Profile = this.Host.Profile;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AwardsScreenLayout"/> class with a context.
        /// </summary>
        /// <param name="context">Context that should be tied to this instance.</param>
        public AwardsScreenLayout(ScreenContext context) : base(context)
        {
            // Same sequence as the constructor that takes a manager.
            this.Profile = null;
            this.A();
            if (context != null)
            {
                this.Bind(context);
            }
            if (this.Host != null)
            {
                this.Profile = this.Host.Profile;
            }
        }

        /// <summary>
        /// Ties a context to this instance.
        /// </summary>
        /// <param name="context">Context that should be tied to this instance.</param>
        public void Bind(ScreenContext context)
        {
            // Context and host must both be present. The base binding runs before Host and Profile
            // are taken from the context.
            Log.Assert(
                context != null && context.GetHost() != null,
                StringTable.Text29());
            base.Bind(context);
            this.Host = context.GetHost();
            this.Profile = this.Host.Profile;
        }

        /// <summary>
        /// Binds a context and passes an input event to it.
        /// </summary>
        /// <param name="context">Context to bind.</param>
        /// <param name="input">Input event to pass.</param>
        /// <returns>Returns the result of the context's handling.</returns>
        public bool HandleInput(ScreenContext context, InputEvent input)
        {
            // The context is bound again on every call, so Host and Profile follow the context
            // that last handled input. The context receives this screen as its second argument.
            Log.Assert(
                context != null,
                StringTable.Text29());
            this.Bind(context);
            return context.HandleInput(input, this);
        }

        /// <summary>
        /// Empty here; AwardsScreen overrides it to set up the list.
        /// </summary>
        public override void A
            (object data)
        {
        }

        public override void a
            ()
        {
        }

        public override void A
            (Message message)
        {
        }

        public override bool A
            (Widget sender, Widget.PendingRequest request)
        {
            // Reports every request as unhandled.
            return false;
        }

        /// <summary>
        /// Opens the screen using the manager's view factory.
        /// </summary>
        /// <param name="manager">Manager that provides the layout.</param>
        /// <returns>Returns true if the screen was opened successfully, false otherwise.</returns>
        public override bool A(GuiManager manager)
        {
            // Fails when manager is null or BuildLayout returns no workspace. Passing the
            // manager's own factory means BuildLayout never uses its fallback lookup from this
            // path.
            if (manager == null)
            {
                Log.Error(StringTable.GuiManagerMissingText());
                return false;
            }
            if (this.BuildLayout(manager, manager.GetViewFactory()) == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Creates the workspace and the dialog for the manager's current layout.
        /// </summary>
        /// <param name="manager">Manager that provides the layout.</param>
        /// <param name="factory">Factory in which to create the workspace, or null for the manager's own.</param>
        /// <returns>Returns the newly created workspace, or null on failure.</returns>
        public Workspace BuildLayout(GuiManager manager, ViewFactory factory)
        {
            // RootContainer is cleared first, so it stays null on every failure path and is set
            // only at the end.
            this.RootContainer = null;
            if (manager == null)
            {
                Log.Error(StringTable.GuiManagerMissingText());
                return null;
            }
            ViewFactory viewFactory;
            // An explicit factory takes priority. Otherwise the manager's factory is used, and a
            // missing one fails the build.
            if (factory != null)
            {
                viewFactory = factory;
            }
            else
            {
                viewFactory = manager.GetViewFactory();
                if (viewFactory == null)
                {
                    Log.Error(StringTable.ViewFactoryMissingText());
                    return null;
                }
            }
            Workspace workspace = viewFactory.CreateWorkspace(StringTable.PageNameText());
            if (workspace != null)
            {
                // Each of the five layout values selects its own Create...Dialog, and a layout
                // that matches none of them falls back to the desktop dialog. Example:
                // PhoneLandscape calls CreatePhoneLandscapeDialog and sets layoutSet, so the
                // fallbacks below are skipped.
                bool layoutSet = false;
                // The workspace takes the manager's layout before a dialog is chosen. Each
                // Create...Dialog then sets its own fixed layout again.
                workspace.SetLayout(manager.GetLayout());
                if (manager.GetLayout() == global::Core.DeviceProfile.Layout.Desktop)
                {
                    this.CreateDesktopDialog(workspace);
                    layoutSet = true;
                }
                if (manager.GetLayout() == global::Core.DeviceProfile.Layout.PhonePortrait)
                {
                    this.CreatePhonePortraitDialog(workspace);
                    layoutSet = true;
                }
                if (manager.GetLayout() == global::Core.DeviceProfile.Layout.PhoneLandscape)
                {
                    this.CreatePhoneLandscapeDialog(workspace);
                    layoutSet = true;
                }
                if (manager.GetLayout() == global::Core.DeviceProfile.Layout.TabletPortrait)
                {
                    this.CreateTabletPortraitDialog(workspace);
                    layoutSet = true;
                }
                if (manager.GetLayout() == global::Core.DeviceProfile.Layout.TabletLandscape)
                {
                    this.CreateTabletLandscapeDialog(workspace);
                    layoutSet = true;
                }
                if (!layoutSet && manager.GetLayout() == global::Core.DeviceProfile.Layout.TabletPortrait)
                {
                    this.CreatePhonePortraitDialog(workspace);
                    layoutSet = true;
                }
                if (!layoutSet && manager.GetLayout() == global::Core.DeviceProfile.Layout.TabletLandscape)
                {
                    this.CreatePhoneLandscapeDialog(workspace);
                    layoutSet = true;
                }
                if (!layoutSet)
                {
                    this.CreateDesktopDialog(workspace);
                    layoutSet = true;
                }
            }
            else
            {
                Log.Error(StringTable.WorkspaceMissingText());
                return null;
            }
            // The workspace is returned even if the dialog inside it failed; that failure shows
            // only as a null MainDialog and a logged error.
            this.RootContainer = workspace;
            return workspace;
        }

        /// <summary>
        /// Calls one of the Build{layout}Controls methods depending on the given layout.
        /// </summary>
        /// <param name="layout">The layout with which to call.</param>
        /// <param name="panel">Panel under which to add controls.</param>
        /// <returns>Returns true if the method was called properly, otherwise false.</returns>
        public bool ApplyLayout(global::Core.DeviceProfile.Layout layout, Panel panel)
        {
            // A null panel is only logged at info level and returns false.
            if (panel == null)
            {
                Log.Info((Log.LogEntry)null);
                return false;
            }
            // Re-creates the controls on an existing panel through Build...Controls, which
            // replaces TitleLabel and Items. Because of the desktop fallback, any non-null panel
            // returns true.
            bool layoutSet = false;
            if (layout == global::Core.DeviceProfile.Layout.Desktop)
            {
                this.BuildDesktopControls(panel);
                layoutSet = true;
            }
            if (layout == global::Core.DeviceProfile.Layout.PhonePortrait)
            {
                this.BuildPhonePortraitControls(panel);
                layoutSet = true;
            }
            if (layout == global::Core.DeviceProfile.Layout.PhoneLandscape)
            {
                this.BuildPhoneLandscapeControls(panel);
                layoutSet = true;
            }
            if (layout == global::Core.DeviceProfile.Layout.TabletPortrait)
            {
                this.BuildTabletPortraitControls(panel);
                layoutSet = true;
            }
            if (layout == global::Core.DeviceProfile.Layout.TabletLandscape)
            {
                this.BuildTabletLandscapeControls(panel);
                layoutSet = true;
            }
            if (!layoutSet && layout == global::Core.DeviceProfile.Layout.TabletPortrait)
            {
                this.BuildPhonePortraitControls(panel);
                layoutSet = true;
            }
            if (!layoutSet && layout == global::Core.DeviceProfile.Layout.TabletLandscape)
            {
                this.BuildPhoneLandscapeControls(panel);
                layoutSet = true;
            }
            if (!layoutSet)
            {
                this.BuildDesktopControls(panel);
                layoutSet = true;
            }
            return layoutSet;
        }

        //--------------------------------------------------------------------------------
        /// <summary>
        /// Dialog for desktop devices: <value>640 x 450</value>.
        /// </summary>
        /// <param name="workspace">Workspace in which to add the dialog.</param>
        /// <returns>Returns the main dialog.</returns>
        public Panel CreateDesktopDialog(Workspace workspace)
        {
            // MainDialog is cleared first, so it stays null if the panel cannot be added.
            this.MainDialog = null;
            // The values 640 and 450 match the dialog size in the summary. Unlike the other
            // layouts, the desktop options fill Big and BiH with the Dock4 and Dock5 texts; like
            // tablet portrait, they use the alternate colour for Bic.
            Panel.PageOptions options = new Panel.PageOptions
            {
                BIX = Panel.PageKind.Standard,
                BIx = 0.0f,
                BIY = 30.0f,
                BIy = 640.0f,
                BIZ = 450.0f,
                BIz = Panel.PageMode.Normal,
                BiA = true,
                Bia = true,
                BiB = true,
                BiC = StringTable.DefaultColourText(),
                BiF = StringTable.DefaultColourText(),
                BiG = StringTable.DefaultColourText(),
                Bic = StringTable.AlternateColourText(),
                BiD = StringTable.StyleText(),

                Bib = StringTable.PageNameText(),
                Bie = StringTable.Dock2Text(),
                Bif = StringTable.Dock3Text(),
                Big = StringTable.Dock4Text(),
                BiH = StringTable.Dock5Text(),
                Bih = null
            };
            // The workspace is switched to the desktop layout before the panel is added. This also
            // holds when BuildLayout reached this method as the fallback for an unknown layout.
            workspace.SetLayout(global::Core.DeviceProfile.Layout.Desktop);
            this.MainDialog = workspace.AddPanel(StringTable.PanelNameText(), ref options);
            if (this.MainDialog == null)
            {
                Log.Error(StringTable.PanelFailedText());
                return null;
            }
            // The dialog gets white at 0.7 alpha, unit scale, centre alignment and no offset;
            // every layout uses the same values.
            this.MainDialog.SetColour(1f, 1f, 1f, 0.7f);
            this.MainDialog.SetScale(1f, 1f);
            this.MainDialog.SetAlignment(TextBlock.HorizontalAlign.Center);
            this.MainDialog.SetOffset(0.0f, 0.0f);

            // A failure of the controls is only logged. The dialog is still registered and
            // returned, with TitleLabel or Items possibly null.
            if (!this.BuildDesktopControls(this.MainDialog))
            {
                Log.Error(StringTable.ContentFailedText());
            }
            // Ties the dialog to this screen; AwardsScreen later asks MainDialog whether a sender
            // is its action button or its close button.
            this.MainDialog.SetScreen(this);
            return this.MainDialog;
        }

        /// <summary>
        /// Sets up the controls for the desktop layout: positions and dimensions.
        /// </summary>
        /// <param name="panel">Panel under which to add controls.</param>
        /// <returns>Returns true if controls were set up successfully, false otherwise.</returns>
        public bool BuildDesktopControls(Panel panel)
        {
            // Both references are cleared first, so a failure leaves null instead of controls from
            // an earlier layout.
            this.TitleLabel = null;
            this.Items = null;
            if (panel == null)
            {
                Log.Error(StringTable.PanelMissingText());
                return false;
            }
            // success collects the failures of both controls. The list is still attempted when the
            // label fails, so one control may be set while the method returns false.
            bool success = true;
            // The desktop title label is styled and left visible; every other layout hides its
            // label right after styling it.
            this.TitleLabel = panel.GetControls().AddLabel(
                StringTable.TitleNameText(),
                Widget.CommandCode.One,
                StringTable.TitleStyleText(),
                StringTable.Text29(),
                20.0f,
                5.0f,
                600.0f,
                440.0f);
            if (this.TitleLabel != null)
            {
                this.TitleLabel.SetStyle(StringTable.StyleText());
                this.TitleLabel.SetColour(1f, 1f, 1f, 0.7f);
                this.TitleLabel.SetScale(1f, 1f);
                this.TitleLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                success = false;
            }

            // This list is the control AwardsScreen fills. The desktop layout is the only one that
            // calls EnableFrame on it.
            this.Items = panel.GetControls().AddList(
                        StringTable.ListNameText(),
                        StringTable.AlternateColourText(),
                        25.0f,
                        15.0f,
                        590.0f,
                        420.0f);
            if (this.Items != null)
            {
                this.Items.EnableFrame();
                ((Widget)this.Items).SetStyle(StringTable.StyleText());
                this.Items.SetColour(1f, 1f, 1f, 0.7f);
                ((Widget)this.Items).SetScale(1f, 1f);
                ((Widget)this.Items).SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                success = false;
            }

            // One error covers a failure of either control, on top of the error the caller logs.
            if (!success)
            {
                Log.Error(StringTable.ControlsFailedText());
                return false;
            }
            return true;
        }

        //--------------------------------------------------------------------------------
        /// <summary>
        /// Dialog for phone devices in portrait orientation: <value>640 x 430</value>.
        /// </summary>
        /// <param name="workspace">Workspace in which to add the dialog.</param>
        /// <returns>Returns the main dialog.</returns>
        public Panel CreatePhonePortraitDialog(Workspace workspace)
        {
            // Cleared first so a failed AddPanel leaves MainDialog null.
            this.MainDialog = null;
            // Phone portrait options: the values 640 and 430 match the summary, Bic takes the
            // default colour, and Big, BiH and Bih stay null.
            Panel.PageOptions options = new Panel.PageOptions
            {
                BIX = Panel.PageKind.Standard,
                BIx = 0.0f,
                BIY = 50.0f,
                BIy = 640.0f,
                BIZ = 430.0f,
                BIz = Panel.PageMode.Normal,
                BiA = true,
                Bia = true,
                BiB = true,
                BiC = StringTable.DefaultColourText(),
                BiF = StringTable.DefaultColourText(),
                BiG = StringTable.DefaultColourText(),
                Bic = StringTable.DefaultColourText(),
                BiD = StringTable.StyleText(),

                Bib = StringTable.PageNameText(),
                Bie = StringTable.Dock2Text(),
                Bif = StringTable.Dock3Text(),
                Big = null,
                BiH = null,
                Bih = null
            };
            // The fixed layout is set before the panel is added, as in the desktop dialog.
            workspace.SetLayout(global::Core.DeviceProfile.Layout.PhonePortrait);
            this.MainDialog = workspace.AddPanel(StringTable.PanelNameText(), ref options);
            if (this.MainDialog == null)
            {
                Log.Error(StringTable.PanelFailedText());
                return null;
            }
            this.MainDialog.SetColour(1f, 1f, 1f, 0.7f);
            this.MainDialog.SetScale(1f, 1f);
            this.MainDialog.SetAlignment(TextBlock.HorizontalAlign.Center);
            this.MainDialog.SetOffset(0.0f, 0.0f);

            // A failure of the controls is only logged; the dialog is still registered and
            // returned.
            if (!this.BuildPhonePortraitControls(this.MainDialog))
            {
                Log.Error(StringTable.ContentFailedText());
            }
            this.MainDialog.SetScreen(this);
            return this.MainDialog;
        }

        /// <summary>
        /// Sets up the controls for the phone layout in portrait orientation: positions and dimensions.
        /// </summary>
        /// <param name="panel">Panel under which to add controls.</param>
        /// <returns>Returns true if controls were set up successfully, false otherwise.</returns>
        public bool BuildPhonePortraitControls(Panel panel)
        {
            // Same clearing and success tracking as the desktop build.
            this.TitleLabel = null;
            this.Items = null;
            if (panel == null)
            {
                Log.Error(StringTable.PanelMissingText());
                return false;
            }
            bool success = true;
            // The label is created and styled but then hidden, so only the list remains visible in
            // this layout.
            this.TitleLabel = panel.GetControls().AddLabel(
                StringTable.TitleNameText(),
                Widget.CommandCode.One,
                StringTable.TitleStyleText(),
                StringTable.Text29(),
                20.0f,
                60.0f,
                600.0f,
                350.0f);
            if (this.TitleLabel != null)
            {
                this.TitleLabel.SetStyle(StringTable.StyleText());
                this.TitleLabel.SetColour(1f, 1f, 1f, 0.7f);
                this.TitleLabel.SetScale(1f, 1f);
                this.TitleLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
                this.TitleLabel.Hide();
            }
            else
            {
                success = false;
            }

            // Unlike the desktop layout, the list is added without EnableFrame.
            this.Items = panel.GetControls().AddList(
                        StringTable.ListNameText(),
                        StringTable.AlternateColourText(),
                        10.0f,
                        5.0f,
                        620.0f,
                        420.0f);
            if (this.Items != null)
            {
                ((Widget)this.Items).SetStyle(StringTable.StyleText());
                this.Items.SetColour(1f, 1f, 1f, 0.7f);
                ((Widget)this.Items).SetScale(1f, 1f);
                ((Widget)this.Items).SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                success = false;
            }

            // A failure of either control makes the method return false, while any control that
            // was created stays assigned.
            if (!success)
            {
                Log.Error(StringTable.ControlsFailedText());
                return false;
            }
            return true;
        }

        //--------------------------------------------------------------------------------
        /// <summary>
        /// Dialog for phone devices in landscape orientation: <value>640 x 425</value>.
        /// </summary>
        /// <param name="workspace">Workspace in which to add the dialog.</param>
        /// <returns>Returns the main dialog.</returns>
        public Panel CreatePhoneLandscapeDialog(Workspace workspace)
        {
            // Cleared first so a failed AddPanel leaves MainDialog null.
            this.MainDialog = null;
            // Phone landscape options: the values 640 and 425 match the summary, with default
            // colours and the same null docks as phone portrait.
            Panel.PageOptions options = new Panel.PageOptions
            {
                BIX = Panel.PageKind.Standard,
                BIx = 0.0f,
                BIY = 55.0f,
                BIy = 640.0f,
                BIZ = 425.0f,
                BIz = Panel.PageMode.Normal,
                BiA = true,
                Bia = true,
                BiB = true,
                BiC = StringTable.DefaultColourText(),
                BiF = StringTable.DefaultColourText(),
                BiG = StringTable.DefaultColourText(),
                Bic = StringTable.DefaultColourText(),
                BiD = StringTable.StyleText(),

                Bib = StringTable.PageNameText(),
                Bie = StringTable.Dock2Text(),
                Bif = StringTable.Dock3Text(),
                Big = null,
                BiH = null,
                Bih = null
            };
            // The fixed phone landscape layout is set before the panel is added.
            workspace.SetLayout(global::Core.DeviceProfile.Layout.PhoneLandscape);

            this.MainDialog = workspace.AddPanel(StringTable.PanelNameText(), ref options);
            if (this.MainDialog == null)
            {
                Log.Error(StringTable.PanelFailedText());
                return null;
            }
            this.MainDialog.SetColour(1f, 1f, 1f, 0.7f);
            this.MainDialog.SetScale(1f, 1f);
            this.MainDialog.SetAlignment(TextBlock.HorizontalAlign.Center);
            this.MainDialog.SetOffset(0.0f, 0.0f);

            // A failure of the controls is only logged; the dialog is still registered and
            // returned.
            if (!this.BuildPhoneLandscapeControls(this.MainDialog))
            {
                Log.Error(StringTable.ContentFailedText());
            }
            this.MainDialog.SetScreen(this);
            return this.MainDialog;
        }

        /// <summary>
        /// Sets up the controls for the phone layout in landscape orientation: positions and dimensions.
        /// </summary>
        /// <param name="panel">Panel under which to add controls.</param>
        /// <returns>Returns true if controls were set up successfully, false otherwise.</returns>
        public bool BuildPhoneLandscapeControls(Panel panel)
        {
            // Same clearing and success tracking as the other builds.
            this.TitleLabel = null;
            this.Items = null;
            if (panel == null)
            {
                Log.Error(StringTable.PanelMissingText());
                return false;
            }
            bool success = true;
            // Phone landscape is the only layout whose label uses CompactTitleStyleText, and the
            // label is hidden right after styling.
            this.TitleLabel = panel.GetControls().AddLabel(
                StringTable.TitleNameText(),
                Widget.CommandCode.One,
                StringTable.CompactTitleStyleText(),
                StringTable.Text29(),
                0.0f,
                0.0f,
                90.0f,
                85.0f);
            if (this.TitleLabel != null)
            {
                this.TitleLabel.SetStyle(StringTable.StyleText());
                this.TitleLabel.SetColour(1f, 1f, 1f, 0.7f);
                this.TitleLabel.SetScale(1f, 1f);
                this.TitleLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
                this.TitleLabel.Hide();
            }
            else
            {
                success = false;
            }

            // The list is added without EnableFrame, as on the other non-desktop layouts.
            this.Items = panel.GetControls().AddList(
                        StringTable.ListNameText(),
                        StringTable.AlternateColourText(),
                        10.0f,
                        10.0f,
                        620.0f,
                        405.0f);
            if (this.Items != null)
            {
                ((Widget)this.Items).SetStyle(StringTable.StyleText());
                this.Items.SetColour(1f, 1f, 1f, 0.7f);
                ((Widget)this.Items).SetScale(1f, 1f);
                ((Widget)this.Items).SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                success = false;
            }

            if (!success)
            {
                Log.Error(StringTable.ControlsFailedText());
                return false;
            }
            return true;
        }

        //--------------------------------------------------------------------------------
        /// <summary>
        /// Dialog for tablet devices in portrait orientation: <value>640 x 445</value>.
        /// </summary>
        /// <param name="workspace">Workspace in which to add the dialog.</param>
        /// <returns>Returns the main dialog.</returns>
        public Panel CreateTabletPortraitDialog(Workspace workspace)
        {
            // Cleared first so a failed AddPanel leaves MainDialog null.
            this.MainDialog = null;
            // Tablet portrait options: the values 640 and 445 match the summary. Like desktop, Bic
            // takes the alternate colour, but Big and BiH stay null here.
            Panel.PageOptions options = new Panel.PageOptions
            {
                BIX = Panel.PageKind.Standard,
                BIx = 0.0f,
                BIY = 35.0f,
                BIy = 640.0f,
                BIZ = 445.0f,
                BIz = Panel.PageMode.Normal,
                BiA = true,
                Bia = true,
                BiB = true,
                BiC = StringTable.DefaultColourText(),
                BiF = StringTable.DefaultColourText(),
                BiG = StringTable.DefaultColourText(),
                Bic = StringTable.AlternateColourText(),
                BiD = StringTable.StyleText(),

                Bib = StringTable.PageNameText(),
                Bie = StringTable.Dock2Text(),
                Bif = StringTable.Dock3Text(),
                Big = null,
                BiH = null,
                Bih = null
            };
            // The fixed tablet portrait layout is set before the panel is added.
            workspace.SetLayout(global::Core.DeviceProfile.Layout.TabletPortrait);

            this.MainDialog = workspace.AddPanel(StringTable.PanelNameText(), ref options);
            if (this.MainDialog == null)
            {
                Log.Error(StringTable.PanelFailedText());
                return null;
            }
            this.MainDialog.SetColour(1f, 1f, 1f, 0.7f);
            this.MainDialog.SetScale(1f, 1f);
            this.MainDialog.SetAlignment(TextBlock.HorizontalAlign.Center);
            this.MainDialog.SetOffset(0.0f, 0.0f);

            // A failure of the controls is only logged; the dialog is still registered and
            // returned.
            if (!this.BuildTabletPortraitControls(this.MainDialog))
            {
                Log.Error(StringTable.ContentFailedText());
            }
            this.MainDialog.SetScreen(this);
            return this.MainDialog;
        }

        /// <summary>
        /// Sets up the controls for the tablet layout in portrait orientation: positions and dimensions.
        /// </summary>
        /// <param name="panel">Panel under which to add controls.</param>
        /// <returns>Returns true if controls were set up successfully, false otherwise.</returns>
        public bool BuildTabletPortraitControls(Panel panel)
        {
            // Same clearing and success tracking as the other builds.
            this.TitleLabel = null;
            this.Items = null;
            if (panel == null)
            {
                Log.Error(StringTable.PanelMissingText());
                return false;
            }
            bool success = true;
            // The label is placed and styled, then hidden as on the phone layouts.
            this.TitleLabel = panel.GetControls().AddLabel(
                StringTable.TitleNameText(),
                Widget.CommandCode.One,
                StringTable.TitleStyleText(),
                StringTable.Text29(),
                425.0f,
                375.0f,
                175.0f,
                40.0f);
            if (this.TitleLabel != null)
            {
                this.TitleLabel.SetStyle(StringTable.StyleText());
                this.TitleLabel.SetColour(1f, 1f, 1f, 0.7f);
                this.TitleLabel.SetScale(1f, 1f);
                this.TitleLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
                this.TitleLabel.Hide();
            }
            else
            {
                success = false;
            }

            // The list's last value, 445, equals the dialog height given in this layout's options.
            this.Items = panel.GetControls().AddList(
                        StringTable.ListNameText(),
                        StringTable.AlternateColourText(),
                        10.0f,
                        0.0f,
                        620.0f,
                        445.0f);
            if (this.Items != null)
            {
                ((Widget)this.Items).SetStyle(StringTable.StyleText());
                this.Items.SetColour(1f, 1f, 1f, 0.7f);
                ((Widget)this.Items).SetScale(1f, 1f);
                ((Widget)this.Items).SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                success = false;
            }

            if (!success)
            {
                Log.Error(StringTable.ControlsFailedText());
                return false;
            }
            return true;
        }

        //--------------------------------------------------------------------------------
        /// <summary>
        /// Dialog for tablet devices in landscape orientation: <value>640 x 440</value>.
        /// </summary>
        /// <param name="workspace">Workspace in which to add the dialog.</param>
        /// <returns>Returns the main dialog.</returns>
        public Panel CreateTabletLandscapeDialog(Workspace workspace)
        {
            // Cleared first so a failed AddPanel leaves MainDialog null.
            this.MainDialog = null;
            // Tablet landscape options: the values 640 and 440 match the summary, with default
            // colours and the same null docks as the phone layouts.
            Panel.PageOptions options = new Panel.PageOptions
            {
                BIX = Panel.PageKind.Standard,
                BIx = 0.0f,
                BIY = 40.0f,
                BIy = 640.0f,
                BIZ = 440.0f,
                BIz = Panel.PageMode.Normal,
                BiA = true,
                Bia = true,
                BiB = true,
                BiC = StringTable.DefaultColourText(),
                BiF = StringTable.DefaultColourText(),
                BiG = StringTable.DefaultColourText(),
                Bic = StringTable.DefaultColourText(),
                BiD = StringTable.StyleText(),

                Bib = StringTable.PageNameText(),
                Bie = StringTable.Dock2Text(),
                Bif = StringTable.Dock3Text(),
                Big = null,
                BiH = null,
                Bih = null
            };
            // The fixed tablet landscape layout is set before the panel is added.
            workspace.SetLayout(global::Core.DeviceProfile.Layout.TabletLandscape);

            this.MainDialog = workspace.AddPanel(StringTable.PanelNameText(), ref options);
            if (this.MainDialog == null)
            {
                Log.Error(StringTable.PanelFailedText());
                return null;
            }
            this.MainDialog.SetColour(1f, 1f, 1f, 0.7f);
            this.MainDialog.SetScale(1f, 1f);
            this.MainDialog.SetAlignment(TextBlock.HorizontalAlign.Center);
            this.MainDialog.SetOffset(0.0f, 0.0f);

            // A failure of the controls is only logged; the dialog is still registered and
            // returned.
            if (!this.BuildTabletLandscapeControls(this.MainDialog))
            {
                Log.Error(StringTable.ContentFailedText());
            }
            this.MainDialog.SetScreen(this);
            return this.MainDialog;
        }

        /// <summary>
        /// Sets up the controls for the tablet layout in landscape orientation: positions and dimensions.
        /// </summary>
        /// <param name="panel">Panel under which to add controls.</param>
        /// <returns>Returns true if controls were set up successfully, false otherwise.</returns>
        public bool BuildTabletLandscapeControls(Panel panel)
        {
            // Same clearing and success tracking as the other builds.
            this.TitleLabel = null;
            this.Items = null;
            if (panel == null)
            {
                Log.Error(StringTable.PanelMissingText());
                return false;
            }
            bool success = true;
            // The label is styled and then hidden, as in every layout except desktop.
            this.TitleLabel = panel.GetControls().AddLabel(
                StringTable.TitleNameText(),
                Widget.CommandCode.One,
                StringTable.TitleStyleText(),
                StringTable.Text29(),
                20.0f,
                60.0f,
                75.0f,
                45.0f);

            if (this.TitleLabel != null)
            {
                this.TitleLabel.SetStyle(StringTable.StyleText());
                this.TitleLabel.SetColour(1f, 1f, 1f, 0.7f);
                this.TitleLabel.SetScale(1f, 1f);
                this.TitleLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
                this.TitleLabel.Hide();
            }
            else
            {
                success = false;
            }

            // The list is added without EnableFrame, so only the desktop list gets a frame.
            this.Items = panel.GetControls().AddList(
                        StringTable.ListNameText(),
                        StringTable.AlternateColourText(),
                        10.0f,
                        10.0f,
                        620.0f,
                        420.0f);
            if (this.Items != null)
            {
                ((Widget)this.Items).SetStyle(StringTable.StyleText());
                this.Items.SetColour(1f, 1f, 1f, 0.7f);
                ((Widget)this.Items).SetScale(1f, 1f);
                ((Widget)this.Items).SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                success = false;
            }

            if (!success)
            {
                Log.Error(StringTable.ControlsFailedText());
                return false;
            }
            return true;
        }

        /// <summary>
        /// Clears the references to the created controls.
        /// </summary>
        public override void A()
        {
            // Only the four references are cleared; the controls themselves are left untouched.
            // Both constructors call this before binding.
            this.RootContainer = null;
            this.MainDialog = null;
            this.TitleLabel = null;
            this.Items = null;
        }
    }
}
