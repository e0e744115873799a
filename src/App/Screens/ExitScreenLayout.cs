/*
 * Builds the exit screen's interface: a workspace, one main panel on it and the panel's buttons,
 * in a variant chosen by device layout. A(GuiManager) calls BuildSurface, which creates the
 * workspace from a view factory and picks one of five canvas builders from the manager's layout.
 * Each canvas builder adds the panel and then calls its matching button builder. Results are kept
 * in public fields that each builder sets to null before filling, and that A() clears together.
 * The device profile is tracked separately through AttachContext, which both constructors and
 * Navigate call.
 */
namespace App.Screens {
    using System.Diagnostics;
    using App.Sessions;
    using App.Screens2;
    using App.Toolkit;
    using Core;
    using DeviceProfile = Core.DeviceProfile;

    /// <summary>
    /// Screen whose widgets depend on the device layout; it reads and writes CurrentDevice, which
    /// it does not declare itself.
    /// </summary>
    public class ExitScreenLayout : ScreenBase {
        #region public fields

        /// <summary>
        /// Profile of the attached device; null until a context with a device is attached, and
        /// refreshed on every AttachContext call.
        /// </summary>
        public DeviceProfile ActiveProfile;

        /// <summary>
        /// Workspace from the last BuildSurface call; null while building, after any failure there,
        /// and after A().
        /// </summary>
        public Workspace ActiveSurface;

        /// <summary>
        /// Panel from the most recent canvas builder; set to null before each attempt, so it stays
        /// null if AddPanel returned null.
        /// </summary>
        public Panel MainCanvas;

        /// <summary>
        /// Default button, created only by BuildDesktopButtons; the phone and tablet button
        /// builders neither set nor clear it.
        /// </summary>
        public Widget PrimaryButton;

        /// <summary>
        /// Button with command code Two, created by every button builder, each of which sets it to
        /// null first.
        /// </summary>
        public Widget SecondaryButton;

        #endregion // public fields.
        
        /// <summary>
        /// Order matters: the widget fields are cleared first, then the context is attached so
        /// CurrentDevice and ActiveProfile come from it; the last check fills ActiveProfile from
        /// CurrentDevice when no context was given.
        /// </summary>
        public ExitScreenLayout(GuiManager manager, ScreenContext context) : base(manager, context) {
            ActiveProfile = null;

            // Calls A(), which in this class sets the surface, canvas and both buttons to null.
            this.A();

            // A null context is skipped here because AttachContext asserts on a null context or
            // one without a device.
            if (context != null) {
                this.AttachContext(context);
            }

            // After an attach this repeats the assignment AttachContext made; without one it picks
            // up any device CurrentDevice already refers to.
            if (CurrentDevice != null) {
                ActiveProfile = CurrentDevice.Profile;
            }
        }

        /// <summary>
        /// Same steps as the other constructor, passing only the context to the base class.
        /// </summary>
        public ExitScreenLayout(ScreenContext context) : base(context) {
            ActiveProfile = null;

            this.A();

            if (context != null) {
                this.AttachContext(context);
            }

            if (CurrentDevice != null) {
                ActiveProfile = CurrentDevice.Profile;
            }
        }

        /// <summary>
        /// The base class takes the context first, then CurrentDevice and ActiveProfile are both
        /// replaced from the context's device, so each call refreshes them.
        /// </summary>
        public void AttachContext(ScreenContext context) {
            // Precondition: a non-null context whose GetDevice() is non-null, since the device's
            // Profile is read below.
            Log.Assert(context != null && context.GetDevice() != null, Resources.StringTable.Text29());

            base.AttachContext(context);

            CurrentDevice = context.GetDevice();
            ActiveProfile = CurrentDevice.Profile;
        }

        /// <summary>
        /// Re-attaches the context before handing on the event, so device and profile are current,
        /// then returns whatever context.Navigate reports for this screen.
        /// </summary>
        public bool Navigate(ScreenContext context, InputEvent inputEvent) {
            // Checked before AttachContext, which asserts again and also requires a device.
            Log.Assert(context != null, Resources.StringTable.Text29());

            this.AttachContext(context);

            return context.Navigate(inputEvent, this);
        }

        /// <summary>
        /// Content is ignored on this screen; the body is empty.
        /// </summary>
        public override void A(object content) {
        }

        /// <summary>
        /// Empty on this screen.
        /// </summary>
        public override void a() {
        }

        /// <summary>
        /// Messages are not handled here; the body is empty.
        /// </summary>
        public override void A(Message message) {
        }

        /// <summary>
        /// Returns false for every widget and request, using neither.
        /// </summary>
        public override bool A(Widget textBox, Widget.PendingRequest request) {
            return false;
        }

        /// <summary>
        /// Succeeds only when BuildSurface returns a workspace; a null manager is logged and yields
        /// false before anything is built.
        /// </summary>
        public override bool A(GuiManager manager) {
            if (manager == null) {
                Log.Error(Resources.StringTable.ManagerMissing());
                return false;
            }
            // End if.

            if (BuildSurface(manager, manager.GetViewFactory()) == null) {
                return false;
            }
            // End if.

            return true;
        } // Initialize
        
        /// <summary>
        /// Creates the workspace and fills it with the canvas for the manager's layout; returns the
        /// workspace, or null when the manager, the factory or the workspace is missing.
        /// </summary>
        public Workspace BuildSurface(GuiManager manager, ViewFactory viewFactory) {
            // Cleared first so every early return leaves ActiveSurface null; it is set only just
            // before the successful return.
            ActiveSurface = null;

            // A null manager stops the build before any factory or workspace is touched.
            if (manager == null) {
                Log.Error(Resources.StringTable.ManagerMissing());
                return null;
            }
            // End if.
            
            ViewFactory factory;
            // An explicit factory wins; otherwise the manager is asked for one, and a null result
            // stops the build. A(GuiManager) passes manager.GetViewFactory() here, so when that is
            // null the manager is asked a second time.
            if (viewFactory != null) {
                factory = viewFactory;
            } else if ((factory = manager.GetViewFactory()) == null) {
                Log.Error(Resources.StringTable.FactoryMissing());
                return null;
            }
            // End if.
            
            Workspace workspace = factory.CreateWorkspace(Resources.StringTable.WorkspaceName());
            // A null workspace from the factory is logged in the else branch and returns null.
            if (workspace != null) {
                // Set by each matching branch; the branches are separate if statements, so this
                // flag alone decides whether the final default branch runs.
                bool handled = false;
                
                // The workspace first gets the manager's layout; the chosen canvas builder then
                // calls SetLayout again with its own value.
                workspace.SetLayout(manager.GetLayout());

                // Default.
                if (manager.GetLayout() == DeviceProfile.Layout.Default) {
                    // Example: with layout Default this branch runs, handled becomes true and no
                    // later branch matches, so exactly one canvas is built.
                    this.BuildDesktopCanvas(workspace);
                    handled = true;
                }
                // End if.

                // Handheld Device.

                // Portrait.
                if (manager.GetLayout() == DeviceProfile.Layout.PhonePortrait) {
                    this.BuildPhonePortraitCanvas(workspace);
                    handled = true;
                }
                // End if.

                // Landscape.
                if (manager.GetLayout() == DeviceProfile.Layout.PhoneLandscape) {
                    this.BuildPhoneLandscapeCanvas(workspace);
                    handled = true;
                }
                // End if.

                // Tablet Device.

                // Portrait.
                if (manager.GetLayout() == DeviceProfile.Layout.TabletPortrait) {
                    this.BuildTabletPortraitCanvas(workspace);
                    handled = true;
                }
                // End if.

                // Landscape.
                if (manager.GetLayout() == DeviceProfile.Layout.TabletLandscape) {
                    this.BuildTabletLandscapeCanvas(workspace);
                    handled = true;
                }
                // End if.

                // Optional fall through logic.

                // Portait.
                if (!handled && manager.GetLayout() == DeviceProfile.Layout.TabletPortrait) {
                    this.BuildPhonePortraitCanvas(workspace);
                    handled = true;
                }
                // End if.

                // Landscape.
                if (!handled && manager.GetLayout() == DeviceProfile.Layout.TabletLandscape) {
                    this.BuildPhoneLandscapeCanvas(workspace);
                    handled = true;
                }
                // End if.

                // Unknown layout - use default layout.
                if (!handled) {
                    // Any other layout value gets the desktop canvas.
                    this.BuildDesktopCanvas(workspace);
                    handled = true;
                }
                // End if.
            } else {
                Log.Error(Resources.StringTable.WorkspaceMissing());
                return null;
            }
            // End if.

            ActiveSurface = workspace;

            // Success depends only on creating the workspace; a canvas builder returning null does
            // not change it, so MainCanvas shows whether the panel exists.
            return workspace;
        } // BuildSurface


        /// <summary>
        /// Builds only the buttons for a given layout into an existing panel, with the same
        /// dispatch as BuildSurface but using the button builders. Once panel is non-null the
        /// result is true in every case, even when the chosen builder fails, so it reports that a
        /// builder ran, not that buttons exist.
        /// </summary>
        public bool ApplyLayout(DeviceProfile.Layout layout, Panel panel) {
            // A null panel is the only path that returns false.
            if (panel == null) {
                Log.Trace((Log.LogEntry)null);
                return false;
            }
            // End if

            bool handled = false;

            // Default.
            if (layout == DeviceProfile.Layout.Default) {
                this.BuildDesktopButtons(panel);
                handled = true;
            }
            // End if.

            // Handheld Device.

            // Portrait.
            if (layout == DeviceProfile.Layout.PhonePortrait) {
                this.BuildPhonePortraitButtons(panel);
                handled = true;
            }
            // End if.

            // Landscape.
            if (layout == DeviceProfile.Layout.PhoneLandscape) {
                // Example: layout PhoneLandscape skips the first two branches, runs here, and
                // every later block is skipped because its layout differs or handled is already
                // true.
                this.BuildPhoneLandscapeButtons(panel);
                handled = true;
            }
            // End if.

            // Tablet Device.

            // Portrait.
            if (layout == DeviceProfile.Layout.TabletPortrait) {
                this.BuildTabletPortraitButtons(panel);
                handled = true;
            }
            // End if.

            // Landscape.
            if (layout == DeviceProfile.Layout.TabletLandscape) {
                this.BuildTabletLandscapeButtons(panel);
                handled = true;
            }
            // End if.

            // Optional fall through logic.

            // Portrait.
            if (!handled && layout == DeviceProfile.Layout.TabletPortrait) {
                this.BuildPhonePortraitButtons(panel);
                handled = true;
            }
            // End if.

            // Landscape.
            if (!handled && layout == DeviceProfile.Layout.TabletLandscape) {
                this.BuildPhoneLandscapeButtons(panel);
                handled = true;
            }
            // End if.

            // Unknown layout - use default layout.
            if (!handled) {
                // Any other layout falls back to the desktop buttons, which create both buttons.
                this.BuildDesktopButtons(panel);
                handled = true;
            }
            // End if.

            return handled;
        }

        // Desktop.
        public Panel BuildDesktopCanvas(Workspace workspace) {
            // Cleared first so a failed AddPanel leaves MainCanvas null rather than holding an
            // earlier panel.
            MainCanvas = null;

            // Passed by ref to AddPanel, so the call may change it; all five canvas builders
            // rebuild it with identical values on every call.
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
                BiC = Resources.StringTable.PageTitle(), // Title.
                BiF = null, 
                BiG = null, 
                Bic = Resources.StringTable.PageTitle(), 
                BiD = Resources.StringTable.PageSize(), // Page size.
                Bib = null, 
                Bie = null, 
                Bif = null, 
                Big = null, 
                BiH = null, 
                Bih = null
            };

            // Replaces the layout BuildSurface set on the workspace with the Desktop value.
            workspace.SetLayout(DeviceProfile.Layout.Desktop);
            // If AddPanel returns null, MainCanvas stays null and the method returns null before
            // any styling or buttons.
            MainCanvas = workspace.AddPanel(Resources.StringTable.PanelName(), ref options);
            if (MainCanvas == null) {
                Log.Error(Resources.StringTable.PanelCreateFailed());
                return null;
            }
            // End if.

            MainCanvas.SetColour(1, 1, 1, 1);
            MainCanvas.SetScale(1, 1);
            MainCanvas.SetAlignment(TextBlock.HorizontalAlign.Left);
            MainCanvas.SetOffset(0, 0);

            // Buttons are built only after the panel exists and is styled; a failure is logged but
            // does not stop SetOwner or the return of the panel.
            if (!this.BuildDesktopButtons(MainCanvas)) {
                Log.Error(Resources.StringTable.ButtonSetupFailed());
            }
            // End if.

            MainCanvas.SetOwner(this);

            // Returns the same object now stored in MainCanvas.
            return MainCanvas;
        }

        /// <summary>
        /// Creates both desktop buttons and returns true only if both exist. Both fields are
        /// cleared first so a failed build never leaves an earlier button in place.
        /// </summary>
        public bool BuildDesktopButtons(Panel panel) {
            PrimaryButton = null;
            SecondaryButton = null;

            if (panel == null) {
                Log.Error(Resources.StringTable.ButtonPanelMissing());
                return false;
            }
            // End if.

            bool ok = true;

            // Command code One, the general ButtonFont and the numbers 264, 305, 112 and 30 as
            // given; only this button has MakeDefault called.
            PrimaryButton = panel.GetControls().AddTextBox(Resources.StringTable.PrimaryButtonName(), Widget.CommandCode.One, Resources.StringTable.ButtonFont(), Resources.StringTable.PrimaryButtonText(), 264, 305, 112, 30);
            if (PrimaryButton != null) {
                PrimaryButton.MakeDefault();
                PrimaryButton.SetStyle(Resources.StringTable.ButtonStyle());
                PrimaryButton.SetColour(1, 1, 1, 0.7f);
                PrimaryButton.SetScale(1, 1);
                PrimaryButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                PrimaryButton.SetHint(Resources.StringTable.PrimaryButtonHint());
            } else {
                // A failure is recorded here, but the secondary button is still attempted.
                ok = false;
            }
            // End if.

            SecondaryButton = panel.GetControls().AddTextBox(Resources.StringTable.SecondaryButtonName(), Widget.CommandCode.Two, Resources.StringTable.SecondaryButtonFont(), Resources.StringTable.SecondaryButtonText(), 167, 178, 306, 124);
            // Command code Two; unlike the other layouts, this call uses the SecondaryButtonFont
            // string.
            if (SecondaryButton != null) {
                SecondaryButton.SetStyle(Resources.StringTable.ButtonStyle());
                SecondaryButton.SetColour(1, 1, 1, 0.7f);
                SecondaryButton.SetScale(1, 1);
                SecondaryButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                SecondaryButton.SetHint(Resources.StringTable.SecondaryButtonHint());
            } else {
                ok = false;
            }
            // End if.

            if (!ok) {
                // Example: primary created and secondary null gives ok false, so this logs and
                // returns false while PrimaryButton still holds the created widget.
                Log.Error(Resources.StringTable.ButtonCreateFailed());
                return false;
            }
            // End if.

            return true;
        } // BuildDesktopButtons


        // Handheld Device.
        // Portrait.
        public Panel BuildPhonePortraitCanvas(Workspace workspace) {
			// Same steps as BuildDesktopCanvas, except that the workspace layout is PhonePortrait
			// and the portrait phone buttons are built.
			MainCanvas = null;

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
                BiC = Resources.StringTable.PageTitle(), // Title.
                BiF = null, 
                BiG = null, 
                Bic = Resources.StringTable.PageTitle(), 
                BiD = Resources.StringTable.PageSize(), // Page size.
                Bib = null, 
                Bie = null, 
                Bif = null, 
                Big = null, 
                BiH = null, 
                Bih = null
					};

			workspace.SetLayout(DeviceProfile.Layout.PhonePortrait);
            MainCanvas = workspace.AddPanel(Resources.StringTable.PanelName(), ref options);
            if (MainCanvas == null) {
                Log.Error(Resources.StringTable.PanelCreateFailed());
                return null;
            }
            // End if.

            MainCanvas.SetColour(1, 1, 1, 1);
            MainCanvas.SetScale(1, 1);
            MainCanvas.SetAlignment(TextBlock.HorizontalAlign.Left);
            MainCanvas.SetOffset(0, 0);

            if (!this.BuildPhonePortraitButtons(MainCanvas)) {
                Log.Error(Resources.StringTable.ButtonSetupFailed());
            }
            // End if.

            MainCanvas.SetOwner(this);

			return MainCanvas;
        } // BuildPhonePortraitCanvas

        // Handheld Device.
        // Portrait.
        public bool BuildPhonePortraitButtons(Panel panel) {
            // Only the secondary button is handled; PrimaryButton is not touched, so a button from
            // an earlier desktop build stays in that field.
            SecondaryButton = null;

            if (panel == null) {
                Log.Error(Resources.StringTable.ButtonPanelMissing());
                return false;
            }
            // End if.

            bool ok = true;

            // Four fractional numbers are passed where the desktop call passes whole numbers,
            // together with the general ButtonFont.
            SecondaryButton = panel.GetControls().AddTextBox(Resources.StringTable.SecondaryButtonName(), Widget.CommandCode.Two, Resources.StringTable.ButtonFont(), Resources.StringTable.SecondaryButtonText(), 90.23f, 203.12f, 459.55f, 73.76f);
            if (SecondaryButton != null) {
                SecondaryButton.SetStyle(Resources.StringTable.ButtonStyle());
                SecondaryButton.SetColour(1, 1, 1, 0.7f);
                SecondaryButton.SetScale(1, 1);
                SecondaryButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                SecondaryButton.SetHint(Resources.StringTable.SecondaryButtonHint());
            } else {
                ok = false;
            }
            // End if.

            if (!ok) {
                // With one button, ok is false exactly when AddTextBox returned null, in which
                // case SecondaryButton is null too.
                Log.Error(Resources.StringTable.ButtonCreateFailed());
                return false;
            }
            // End if.

            return true;
        } // BuildPhonePortraitButtons

        // Handheld Device.
        // Landscape.
        public Panel BuildPhoneLandscapeCanvas(Workspace workspace) {
            // Phone landscape version: sets the PhoneLandscape layout and builds the landscape
            // phone buttons, handling failures like the desktop canvas.
            MainCanvas = null;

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
                BiC = Resources.StringTable.PageTitle(), // Title.
                BiF = null, 
                BiG = null, 
                Bic = Resources.StringTable.PageTitle(), 
                BiD = Resources.StringTable.PageSize(), // Page size.
                Bib = null, 
                Bie = null, 
                Bif = null, 
                Big = null, 
                BiH = null, 
                Bih = null
            };

            workspace.SetLayout(DeviceProfile.Layout.PhoneLandscape);
            MainCanvas = workspace.AddPanel(Resources.StringTable.PanelName(), ref options);
            if (MainCanvas == null) {
                Log.Error(Resources.StringTable.PanelCreateFailed());
                return null;
            }
            // End if.

            MainCanvas.SetColour(1, 1, 1, 1);
            MainCanvas.SetScale(1, 1);
            MainCanvas.SetAlignment(TextBlock.HorizontalAlign.Left);
            MainCanvas.SetOffset(0, 0);

            if (!this.BuildPhoneLandscapeButtons(MainCanvas)) {
                Log.Error(Resources.StringTable.ButtonSetupFailed());
            }
            // End if.

            MainCanvas.SetOwner(this);

            return MainCanvas;
        } // BuildPhoneLandscapeCanvas
        
        // Handheld Device.
        // Landscape.
        public bool BuildPhoneLandscapeButtons(Panel panel) {
            // Same as the portrait phone builder apart from the four numbers passed to AddTextBox.
            SecondaryButton = null;

            if (panel == null) {
                Log.Error(Resources.StringTable.ButtonPanelMissing());
                return false;
            }
            // End if.

            bool ok = true;

            SecondaryButton = panel.GetControls().AddTextBox(Resources.StringTable.SecondaryButtonName(), Widget.CommandCode.Two, Resources.StringTable.ButtonFont(), Resources.StringTable.SecondaryButtonText(), 180.57f, 179.12f, 278.85f, 121.76f);
            if (SecondaryButton != null) {
                SecondaryButton.SetStyle(Resources.StringTable.ButtonStyle());
                SecondaryButton.SetColour(1, 1, 1, 0.7f);
                SecondaryButton.SetScale(1, 1);
                SecondaryButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                SecondaryButton.SetHint(Resources.StringTable.SecondaryButtonHint());
            } else {
                ok = false;
            }
            // End if.

            if (!ok) {
                Log.Error(Resources.StringTable.ButtonCreateFailed());
                return false;
            }
            // End if.

            return true;
        } // BuildPhoneLandscapeButtons

        // Tablet Device.
        // Portrait.
        public Panel BuildTabletPortraitCanvas(Workspace workspace) {
            // Tablet portrait version: sets the TabletPortrait layout on the workspace and calls
            // BuildTabletPortraitButtons.
            MainCanvas = null;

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
                BiC = Resources.StringTable.PageTitle(), // Title.
                BiF = null, 
                BiG = null, 
                Bic = Resources.StringTable.PageTitle(), 
                BiD = Resources.StringTable.PageSize(), // Page size.
                Bib = null, 
                Bie = null, 
                Bif = null, 
                Big = null, 
                BiH = null, 
                Bih = null
            };

            workspace.SetLayout(DeviceProfile.Layout.TabletPortrait);
            MainCanvas = workspace.AddPanel(Resources.StringTable.PanelName(), ref options);
            if (MainCanvas == null) {
                Log.Error(Resources.StringTable.PanelCreateFailed());
                return null;
            }
            // End if.

            MainCanvas.SetColour(1, 1, 1, 1);
            MainCanvas.SetScale(1, 1);
            MainCanvas.SetAlignment(TextBlock.HorizontalAlign.Left);
            MainCanvas.SetOffset(0, 0);

            if (!this.BuildTabletPortraitButtons(MainCanvas)) {
                Log.Error(Resources.StringTable.ButtonSetupFailed());
            }
            // End if.

            MainCanvas.SetOwner(this);

            return MainCanvas;
        } // BuildTabletPortraitCanvas

        // Tablet Device.
        // Portrait.
        public bool BuildTabletPortraitButtons(Panel panel) {
            // Creates only the secondary button, with its own four numbers; the result is true
            // only when it exists.
            SecondaryButton = null;

            if (panel == null) {
                Log.Error(Resources.StringTable.ButtonPanelMissing());
                return false;
            }
            // End if.

            bool ok = true;

            SecondaryButton = panel.GetControls().AddTextBox(Resources.StringTable.SecondaryButtonName(), Widget.CommandCode.Two, Resources.StringTable.ButtonFont(), Resources.StringTable.SecondaryButtonText(), 145.13f, 216.19f, 349.75f, 47.63f);
            if (SecondaryButton != null) {
                SecondaryButton.SetStyle(Resources.StringTable.ButtonStyle());
                SecondaryButton.SetColour(1, 1, 1, 0.7f);
                SecondaryButton.SetScale(1, 1);
                SecondaryButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                SecondaryButton.SetHint(Resources.StringTable.SecondaryButtonHint());
            } else {
                ok = false;
            }
            // End if.

            if (!ok) {
                Log.Error(Resources.StringTable.ButtonCreateFailed());
                return false;
            }
            // End if.

            return true;
        } // BuildTabletPortraitButtons

        // Tablet Device.
        // Landscape.
        public Panel BuildTabletLandscapeCanvas(Workspace workspace) {
            // Tablet landscape version: sets TabletLandscape and calls
            // BuildTabletLandscapeButtons; a null panel from AddPanel returns null before any
            // button work.
            MainCanvas = null;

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
                BiC = Resources.StringTable.PageTitle(), // Title.
                BiF = null, 
                BiG = null, 
                Bic = Resources.StringTable.PageTitle(), 
                BiD = Resources.StringTable.PageSize(), // Page size.
                Bib = null, 
                Bie = null, 
                Bif = null, 
                Big = null, 
                BiH = null, 
                Bih = null
            };

            workspace.SetLayout(DeviceProfile.Layout.TabletLandscape);
            MainCanvas = workspace.AddPanel(Resources.StringTable.PanelName(), ref options);
            if (MainCanvas == null) {
                Log.Error(Resources.StringTable.PanelCreateFailed());
                return null;
            }
            // End if.

            MainCanvas.SetColour(1, 1, 1, 1);
            MainCanvas.SetScale(1, 1);
            MainCanvas.SetAlignment(TextBlock.HorizontalAlign.Left);
            MainCanvas.SetOffset(0, 0);

            if (!this.BuildTabletLandscapeButtons(MainCanvas)) {
                Log.Error(Resources.StringTable.ButtonSetupFailed());
            }
            // End if.

            MainCanvas.SetOwner(this);

            return MainCanvas;
        } // BuildTabletLandscapeCanvas
        
        // Tablet Device.
        // Landscape.
        public bool BuildTabletLandscapeButtons(Panel panel) {
            // Mirrors the other single-button builders; SecondaryButton is null on both failure
            // paths.
            SecondaryButton = null;

            if (panel == null) {
                Log.Error(Resources.StringTable.ButtonPanelMissing());
                return false;
            }
            // End if.

            bool ok = true;

            SecondaryButton = panel.GetControls().AddTextBox(Resources.StringTable.SecondaryButtonName(), Widget.CommandCode.Two, Resources.StringTable.ButtonFont(), Resources.StringTable.SecondaryButtonText(), 203.67f, 212.08f, 232.66f, 55.83f);
            if (SecondaryButton != null) {
                SecondaryButton.SetStyle(Resources.StringTable.ButtonStyle());
                SecondaryButton.SetColour(1, 1, 1, 0.7f);
                SecondaryButton.SetScale(1, 1);
                SecondaryButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                SecondaryButton.SetHint(Resources.StringTable.SecondaryButtonHint());
            } else {
                ok = false;
            }
            // End if.

            if (!ok) {
                Log.Error(Resources.StringTable.ButtonCreateFailed());
                return false;
            }
            // End if.

            return true;
        } // BuildTabletLandscapeButtons

        /// <summary>
        /// Only drops the references to the workspace, panel and both buttons, and leaves
        /// ActiveProfile as it is; both constructors call it before attaching a context.
        /// </summary>
        public override void A() {
            ActiveSurface = null;

            MainCanvas = null;

            PrimaryButton = null;
            SecondaryButton = null;
        }
    } // ExitScreenLayout
} // App.Screens
