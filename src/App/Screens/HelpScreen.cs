/*
 * Builds one screen panel of eight text-box widgets, with a different arrangement for each of five
 * device layouts, and keeps references to what it built. A(GuiManager) calls CreateWorkspace,
 * which gets a workspace from a view factory and passes it to the Build method for the manager's
 * current layout. That Build method adds the panel and hands it to its paired Layout method, which
 * creates the widgets from fixed numeric values. The workspace, panel and widgets are held in
 * public fields that each step resets before refilling them, and A() clears them all. Attach and
 * HandleEvent bind the screen to a ScreenContext and read Profile from that context's host.
 */
using App.Sessions;
using App.Screens2;
using App.Toolkit;
using Core;
using DeviceProfile = Core.DeviceProfile;
using Resources;
using HorizontalAlign = App.Sessions.TextBlock.HorizontalAlign;

namespace App.Screens {
    /// <summary>
    /// Holds its state in public fields instead of passing it between calls. A Build call replaces
    /// CurrentPanel, and every Layout call replaces all eight widget fields, so only the most
    /// recent build is reachable through these fields.
    /// </summary>
    public class HelpScreen : ScreenBase {
        /// <summary>
        /// Taken from Host.Device whenever the constructors or Attach find a host. It stays null
        /// until then, and A() does not clear it.
        /// </summary>
        public DeviceProfile Profile;
        /// <summary>
        /// Set only when CreateWorkspace finishes. It is null while a build is running and after
        /// CreateWorkspace fails.
        /// </summary>
        public Workspace CurrentWorkspace;
        /// <summary>
        /// Set by whichever Build method ran last, and reset to null at the start of each Build
        /// call, so a failed AddPanel leaves it null.
        /// </summary>
        public Panel CurrentPanel;
        /// <summary>
        /// This field and the seven after it are filled by the Layout methods. Every Layout call
        /// first sets all eight to null, then assigns each one the result of AddTextBox, which may
        /// itself be null.
        /// </summary>
        public Widget TitleBox;
        public Widget BodyBox;
        public Widget RightButton;
        public Widget LeftButton;
        public Widget PageLabel;
        public Widget PreviousButton;
        public Widget NextButton;
        public Widget OptionButton;

        /// <summary>
        /// Both constructors run the same steps after the base constructor: clear Profile, clear
        /// every reference through A(), attach the context if there is one, then read Profile from
        /// Host.
        /// </summary>
        public HelpScreen(GuiManager manager, ScreenContext context) : base(manager, context) {
            Profile = null;
            // Calls the parameterless A() shown at the end of the class, which nulls the
            // workspace, panel and widget fields so the object starts with no built views.
            A();
            // A null context skips Attach, which would otherwise fail its assertion that the
            // context and its host are non-null.
            if (context != null) {
                Attach(context);
            }

            // When a context was attached, Host is already set and this repeats the Profile read.
            // Without a context, Profile is filled only if Host is already non-null at this point.
            if (Host != null) {
                Profile = Host.Device;
            }
        }

        /// <summary>
        /// Same sequence as the constructor above. The only difference is that no GuiManager is
        /// passed to the base constructor.
        /// </summary>
        public HelpScreen(ScreenContext context) : base(context) {
            Profile = null;
            A();
            if (context != null) {
                Attach(context);
            }

            if (Host != null) {
                Profile = Host.Device;
            }
        }
        #region Higher-Level Methods

        /// <summary>
        /// Binds the screen to a context. The assertion requires both the context and its host to
        /// be non-null before base.Attach runs; then Host and Profile are refreshed from that
        /// context.
        /// </summary>
        public void Attach(ScreenContext context) {
            Log.Assert(context != null && context.GetHost() != null, StringTable.Text29());
            base.Attach(context);
            // Host is read again from the context after base.Attach, so Profile on the next line
            // always comes from this context's host.
            Host = context.GetHost();
            Profile = Host.Device;
        }

        /// <summary>
        /// Re-attaches on every event, so Host and Profile follow whichever context delivers the
        /// event. The result is whatever context.Dispatch returns for this event, with this screen
        /// passed along as the handler.
        /// </summary>
        public bool HandleEvent(ScreenContext context, InputEvent inputEvent) {
            Log.Assert(context != null, StringTable.Text29());
            // Attach asserts a second time that the context has a host, so an event cannot be
            // dispatched through a context that has none.
            Attach(context);
            return context.Dispatch(inputEvent, this);
        }
        #endregion
        #region Abstract Method Implementations

        /// <summary>
        /// This override, a() and A(Message) below have empty bodies, so calls to them have no
        /// effect on this screen.
        /// </summary>
        public override void A(object argument) {
        }

        public override void a() {
        }

        public override void A(Message message) {
        }

        /// <summary>
        /// Returns false for every widget and request, whatever is passed in.
        /// </summary>
        public override bool A(Widget source, Widget.PendingRequest request) {
            return false;
        }

        /// <summary>
        /// Entry point that builds this screen's views. It returns false when the manager is null
        /// or CreateWorkspace returns null, and true otherwise, even if the panel or its widgets
        /// failed to build.
        /// </summary>
        public override bool A(GuiManager manager) {
            if (manager == null) {
                Log.Error(StringTable.ManagerMissing());
                return false;
            }
            // The manager's own view factory is passed in. If that factory is null,
            // CreateWorkspace asks the manager again and logs FactoryMissing when it is still
            // null.
            if (CreateWorkspace(manager, manager.GetViewFactory()) == null) {
                return false;
            }
            return true;
        }
        #endregion
        #region Layout Methods

        /// <summary>
        /// Creates a workspace and fills it with the panel for the manager's layout. It returns
        /// null, leaving CurrentWorkspace null, when the manager, the factory or the new workspace
        /// is missing. The Build result is not checked, so the workspace is stored and returned
        /// even when AddPanel failed inside it.
        /// </summary>
        public Workspace CreateWorkspace(GuiManager manager, ViewFactory factory) {
            // Cleared first so that every early return leaves no workspace from an earlier call
            // behind.
            CurrentWorkspace = null;
            if (manager == null) {
                Log.Error(StringTable.ManagerMissing());
                return null;
            }

            // An explicit factory argument wins; the manager's factory is only a fallback when the
            // argument is null.
            ViewFactory source;
            if (factory != null) {
                source = factory;
            } else {
                source = manager.GetViewFactory();
                if (source == null) {
                    Log.Error(StringTable.FactoryMissing());
                    return null;
                }
            }

            Workspace workspace = source.CreateWorkspace(StringTable.WorkspaceName());
            if (workspace != null) {
                bool handled = false;
                // The workspace first takes the manager's layout. The Build method chosen below
                // then sets it again to the layout that Build method handles.
                workspace.SetLayout(manager.GetLayout());
                // GetLayout is read once per check. A single layout value can match only one of
                // the five checks, so exactly one Build method runs for these five values.
                if (manager.GetLayout() == DeviceProfile.Layout.Desktop) {
                    BuildDesktop(workspace);
                    handled = true;
                }
                if (manager.GetLayout() == DeviceProfile.Layout.PhonePortrait) {
                    BuildPhonePortrait(workspace);
                    handled = true;
                }
                if (manager.GetLayout() == DeviceProfile.Layout.PhoneLandscape) {
                    BuildPhoneLandscape(workspace);
                    handled = true;
                }
                if (manager.GetLayout() == DeviceProfile.Layout.TabletPortrait) {
                    BuildTabletPortrait(workspace);
                    handled = true;
                }
                if (manager.GetLayout() == DeviceProfile.Layout.TabletLandscape) {
                    BuildTabletLandscape(workspace);
                    handled = true;
                }

                if (!handled && manager.GetLayout() == DeviceProfile.Layout.TabletPortrait) {
                    BuildPhonePortrait(workspace);
                    handled = true;
                }

                if (!handled && manager.GetLayout() == DeviceProfile.Layout.TabletLandscape) {
                    BuildPhoneLandscape(workspace);
                    handled = true;
                }

                // Any layout value other than the five above falls back to the desktop build. For
                // example, a value with no Build method of its own gets BuildDesktop.
                if (!handled) {
                    BuildDesktop(workspace);
                    handled = true;
                }
            } else {
                Log.Error(StringTable.WorkspaceFailed());
                return null;
            }

            // Stored only on the success path, after the Build call has run.
            CurrentWorkspace = workspace;
            return workspace;
        }

        /// <summary>
        /// Re-lays out an existing panel without building a new one. It returns false only when the
        /// panel is null. The Layout methods' own results are discarded, so true means only that
        /// one of them was called.
        /// </summary>
        public bool ApplyLayout(DeviceProfile.Layout layout, Panel panel) {
            // For a null panel the method logs at info level and returns false before touching any
            // widget field, so the fields keep their earlier values.
            if (panel == null) {
                Log.Info((Log.LogEntry)null);
                return false;
            }

            bool applied = false;
            // As in CreateWorkspace, a layout value matches at most one of these five independent
            // checks.
            if (layout == DeviceProfile.Layout.Desktop) {
                LayoutDesktop(panel);
                applied = true;
            }
            if (layout == DeviceProfile.Layout.PhonePortrait) {
                LayoutPhonePortrait(panel);
                applied = true;
            }
            if (layout == DeviceProfile.Layout.PhoneLandscape) {
                LayoutPhoneLandscape(panel);
                applied = true;
            }
            if (layout == DeviceProfile.Layout.TabletPortrait) {
                LayoutTabletPortrait(panel);
                applied = true;
            }
            if (layout == DeviceProfile.Layout.TabletLandscape) {
                LayoutTabletLandscape(panel);
                applied = true;
            }

            if (!applied && layout == DeviceProfile.Layout.TabletPortrait) {
                LayoutPhonePortrait(panel);
                applied = true;
            }

            if (!applied && layout == DeviceProfile.Layout.TabletLandscape) {
                LayoutPhoneLandscape(panel);
                applied = true;
            }

            // Any other layout value gets the desktop arrangement, so the method returns true for
            // every non-null panel.
            if (!applied) {
                LayoutDesktop(panel);
                applied = true;
            }

            return applied;
        }

        /// <summary>
        /// Builds the desktop panel. The five Build methods differ only in the layout value they
        /// set and the Layout method they call; the page options and panel settings are the same in
        /// all of them.
        /// </summary>
        public Panel BuildDesktop(Workspace workspace) {
            // Reset before AddPanel, so a failed add leaves CurrentPanel null and the method
            // returns null.
            CurrentPanel = null;
            // These option values are identical in all five Build methods. Only the workspace
            // layout and the widget arrangement differ between device layouts.
            Panel.PageOptions options = new Panel.PageOptions() {
                BIX = Panel.PageKind.Standard,
                BIx = 0f,
                BIY = 0f,
                BIy = 640f,
                BIZ = 480f,
                BIz = Panel.PageMode.Normal,
                BiA = false,
                Bia = false,
                BiB = false,
                BiC = StringTable.DefaultStyle(),
                BiF = null,
                BiG = null,
                Bic = StringTable.DefaultStyle(),
                BiD = StringTable.FrameStyle(),
                Bib = null,
                Bie = null,
                Bif = null,
                Big = null,
                BiH = null,
                Bih = null
            };

            // Overrides the layout CreateWorkspace set on the workspace, so the workspace always
            // carries the layout of the panel actually built.
            workspace.SetLayout(DeviceProfile.Layout.Desktop);
            // The options are passed by reference, so AddPanel receives this local struct itself
            // rather than a copy of it.
            CurrentPanel = workspace.AddPanel(StringTable.PanelName(), ref options);
            if (CurrentPanel == null) {
                Log.Error(StringTable.PanelFailed());
                return null;
            }

            // These four settings are applied before any widget is added, and they use the same
            // values in every Build method.
            CurrentPanel.SetColour(1f, 1f, 1f, 1f);
            CurrentPanel.SetScale(1f, 1f);
            CurrentPanel.SetAlign(HorizontalAlign.Left);
            CurrentPanel.SetOffset(0f, 0f);

            // A layout failure is only logged. The panel is still given an owner and returned,
            // possibly with some of its widgets missing.
            if (!LayoutDesktop(CurrentPanel)) {
                Log.Error(StringTable.LayoutFailed());
            }

            // Ownership is set after the widgets are created, so it is set even when some widgets
            // failed.
            CurrentPanel.SetOwner(this);
            return CurrentPanel;
        }

        /// <summary>
        /// Creates the eight widgets for the desktop arrangement. A failed widget does not stop the
        /// rest: each one is tried, and the method logs ControlsFailed and returns false only after
        /// all eight have been attempted. Nothing here calls SetAutoFit or SetIconMode.
        /// </summary>
        public bool LayoutDesktop(Panel panel) {
            // Nulled before the panel check, so a null panel or a failed AddTextBox never leaves a
            // widget from a previous layout in these fields.
            TitleBox = null;
            BodyBox = null;
            RightButton = null;
            LeftButton = null;
            PageLabel = null;
            PreviousButton = null;
            NextButton = null;
            OptionButton = null;

            if (panel == null) {
                Log.Error(StringTable.PanelMissing());
                return false;
            }

            // Becomes false if any AddTextBox returns null. Widgets that were created stay in
            // their fields and on the panel.
            bool ok = true;

            // The title gets transparency 0.75 instead of the buttons' 0.7, and a scale of 1.3 by
            // 1.42. Its trailing numbers span 5 to 635 (5 + 630) in the third-argument direction
            // and 5 to 40 (5 + 35) in the other.
            TitleBox = panel.GetWidgets().AddTextBox(StringTable.TitleName(), Widget.CommandCode.One, StringTable.HeadingStyle(), StringTable.TitleText(), 5f, 5f, 630f, 35f);
            if (TitleBox != null) {
                TitleBox.SetFont(StringTable.FontName());
                TitleBox.SetColour(1f, 1f, 1f, 0.75f);
                TitleBox.SetScale(1.3f, 1.42f);
                TitleBox.SetAlign(HorizontalAlign.Center);
                TitleBox.SetHint(StringTable.TitleHint());
            } else {
                ok = false;
            }
            // The body's second and fourth trailing numbers run from 50 to 435 (50 + 385), which
            // sits between the title's end at 40 and the bottom row starting at 440. Its last
            // colour value is 1, not the 0.7 used by the controls.
            BodyBox = panel.GetWidgets().AddTextBox(StringTable.BodyName(), Widget.CommandCode.One, StringTable.HeadingStyle(), StringTable.Text29(), 5f, 50f, 630f, 385f);
            if (BodyBox != null) {
                BodyBox.SetFont(StringTable.FontName());
                BodyBox.SetColour(1f, 1f, 1f, 1f);
                BodyBox.SetScale(1.8f, 2.3f);
                BodyBox.SetAlign(HorizontalAlign.Center);
            } else {
                ok = false;
            }
            // In the bottom row the left button spans 465 to 545 (465 + 80) and this one spans 560
            // to 630 (560 + 70), which leaves a 15-unit gap between them.
            RightButton = panel.GetWidgets().AddTextBox(StringTable.RightButtonName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.RightButtonText(), 560f, 445f, 70f, 25f);
            if (RightButton != null) {
                RightButton.SetFont(StringTable.FontName());
                RightButton.SetColour(1f, 1f, 1f, 0.7f);
                RightButton.SetScale(1f, 1f);
                RightButton.SetAlign(HorizontalAlign.Center);
                RightButton.SetHint(StringTable.RightButtonHint());
            } else {
                ok = false;
            }
            LeftButton = panel.GetWidgets().AddTextBox(StringTable.LeftButtonName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.LeftButtonText(), 465f, 445f, 80f, 25f);
            if (LeftButton != null) {
                LeftButton.SetFont(StringTable.FontName());
                LeftButton.SetColour(1f, 1f, 1f, 0.7f);
                LeftButton.SetScale(1f, 1f);
                LeftButton.SetAlign(HorizontalAlign.Center);
                LeftButton.SetHint(StringTable.LeftButtonHint());
            } else {
                ok = false;
            }
            // The page label spans 225 to 415 (225 + 190). Previous ends at 225 (195 + 30) and
            // next starts at 415, so the three widgets touch without overlapping.
            PageLabel = panel.GetWidgets().AddTextBox(StringTable.PageLabelName(), Widget.CommandCode.One, StringTable.LabelStyle(), StringTable.PageLabelText(), 225f, 440f, 190f, 35f);
            if (PageLabel != null) {
                PageLabel.SetFont(StringTable.FontName());
                PageLabel.SetColour(1f, 1f, 1f, 0.7f);
                PageLabel.SetScale(1f, 1f);
                PageLabel.SetAlign(HorizontalAlign.Center);
            } else {
                ok = false;
            }
            // Previous and next have no hint, unlike the title, the left and right buttons and the
            // option button.
            PreviousButton = panel.GetWidgets().AddTextBox(StringTable.PreviousButtonName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.PreviousButtonText(), 195f, 440f, 30f, 35f);
            if (PreviousButton != null) {
                PreviousButton.SetFont(StringTable.FontName());
                PreviousButton.SetColour(1f, 1f, 1f, 0.7f);
                PreviousButton.SetScale(1f, 1f);
                PreviousButton.SetAlign(HorizontalAlign.Center);
            } else {
                ok = false;
            }
            NextButton = panel.GetWidgets().AddTextBox(StringTable.NextButtonName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.Text174(), 415f, 440f, 30f, 35f);
            if (NextButton != null) {
                NextButton.SetFont(StringTable.FontName());
                NextButton.SetColour(1f, 1f, 1f, 0.7f);
                NextButton.SetScale(1f, 1f);
                NextButton.SetAlign(HorizontalAlign.Center);
            } else {
                ok = false;
            }
            // The option button spans 10 to 175 (10 + 165), which ends before previous starts at
            // 195.
            OptionButton = panel.GetWidgets().AddTextBox(StringTable.OptionName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.OptionText(), 10f, 445f, 165f, 25f);
            if (OptionButton != null) {
                OptionButton.SetFont(StringTable.FontName());
                OptionButton.SetColour(1f, 1f, 1f, 0.7f);
                OptionButton.SetScale(1f, 1f);
                OptionButton.SetAlign(HorizontalAlign.Center);
                OptionButton.SetHint(StringTable.OptionHint());
            } else {
                ok = false;
            }

            // All eight widgets have been tried by this point. Any single null result makes the
            // whole layout report failure.
            if (!ok) {
                Log.Error(StringTable.ControlsFailed());
                return false;
            }

            return true;
        }

        /// <summary>
        /// Phone Portrait Layout
        /// </summary>
        public Panel BuildPhonePortrait(Workspace workspace) {
            // Same steps as BuildDesktop, except that the workspace is set to the phone portrait
            // layout and LayoutPhonePortrait fills the panel.
            CurrentPanel = null;
            // The page options match those in BuildDesktop value for value.
            Panel.PageOptions options = new Panel.PageOptions() {
                BIX = Panel.PageKind.Standard,
                BIx = 0f,
                BIY = 0f,
                BIy = 640f,
                BIZ = 480f,
                BIz = Panel.PageMode.Normal,
                BiA = false,
                Bia = false,
                BiB = false,
                BiC = StringTable.DefaultStyle(),
                BiF = null,
                BiG = null,
                Bic = StringTable.DefaultStyle(),
                BiD = StringTable.FrameStyle(),
                Bib = null,
                Bie = null,
                Bif = null,
                Big = null,
                BiH = null,
                Bih = null
            };

            // Re-applied here even when CreateWorkspace already set the same layout, so a direct
            // call to this method also leaves the workspace with the right layout.
            workspace.SetLayout(DeviceProfile.Layout.PhonePortrait);
            CurrentPanel = workspace.AddPanel(StringTable.PanelName(), ref options);
            if (CurrentPanel == null) {
                Log.Error(StringTable.PanelFailed());
                return null;
            }

            CurrentPanel.SetColour(1f, 1f, 1f, 1f);
            CurrentPanel.SetScale(1f, 1f);
            CurrentPanel.SetAlign(HorizontalAlign.Left);
            CurrentPanel.SetOffset(0f, 0f);

            // As in BuildDesktop, a failure is only logged and the panel is still returned.
            if (!LayoutPhonePortrait(CurrentPanel)) {
                Log.Error(StringTable.LayoutFailed());
            }

            CurrentPanel.SetOwner(this);
            return CurrentPanel;
        }

        /// <summary>
        /// Phone Portrait Layout
        /// </summary>
        public bool LayoutPhonePortrait(Panel panel) {
            // Clears and rebuilds the same eight fields as LayoutDesktop and follows the same
            // try-all-then-report rule. In this arrangement the title and all controls auto-fit,
            // and previous and next are switched to icon mode.
            TitleBox = null;
            BodyBox = null;
            RightButton = null;
            LeftButton = null;
            PageLabel = null;
            PreviousButton = null;
            NextButton = null;
            OptionButton = null;

            if (panel == null) {
                Log.Error(StringTable.PanelMissing());
                return false;
            }

            bool ok = true;

            // Title and body stack without a gap: the title's trailing pair is 0 and 45, the
            // body's is 45 and 435, and 45 + 435 = 480.
            TitleBox = panel.GetWidgets().AddTextBox(StringTable.TitleName(), Widget.CommandCode.One, StringTable.HeadingStyle(), StringTable.TitleText(), 0f, 0f, 640f, 45f);
            if (TitleBox != null) {
                TitleBox.SetAutoFit(true);
                TitleBox.SetFont(StringTable.FontName());
                TitleBox.SetColour(1f, 1f, 1f, 0.75f);
                TitleBox.SetScale(1.3f, 1.42f);
                TitleBox.SetAlign(HorizontalAlign.Center);
                TitleBox.SetHint(StringTable.TitleHint());
            } else {
                ok = false;
            }
            // Unlike the desktop and tablet arrangements, the body uses DefaultStyle here instead
            // of HeadingStyle.
            BodyBox = panel.GetWidgets().AddTextBox(StringTable.BodyName(), Widget.CommandCode.One, StringTable.DefaultStyle(), StringTable.Text29(), 0f, 45f, 640f, 435f);
            if (BodyBox != null) {
                BodyBox.SetFont(StringTable.FontName());
                BodyBox.SetColour(1f, 1f, 1f, 1f);
                BodyBox.SetScale(1.8f, 2.3f);
                BodyBox.SetAlign(HorizontalAlign.Center);
            } else {
                ok = false;
            }
            // The bottom row spans left 10 to 145, option 160 to 480 and right 495 to 629.89 (495
            // + 134.89), with 15-unit gaps between them.
            RightButton = panel.GetWidgets().AddTextBox(StringTable.RightButtonName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.RightButtonText(), 495f, 430f, 134.89f, 45f);
            if (RightButton != null) {
                RightButton.SetAutoFit(true);
                RightButton.SetFont(StringTable.FontName());
                RightButton.SetColour(1f, 1f, 1f, 0.7f);
                RightButton.SetScale(1f, 1f);
                RightButton.SetAlign(HorizontalAlign.Center);
                RightButton.SetHint(StringTable.RightButtonHint());
            } else {
                ok = false;
            }
            LeftButton = panel.GetWidgets().AddTextBox(StringTable.LeftButtonName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.LeftButtonText(), 10f, 430f, 135f, 45f);
            if (LeftButton != null) {
                LeftButton.SetAutoFit(true);
                LeftButton.SetFont(StringTable.FontName());
                LeftButton.SetColour(1f, 1f, 1f, 0.7f);
                LeftButton.SetScale(1f, 1f);
                LeftButton.SetAlign(HorizontalAlign.Center);
                LeftButton.SetHint(StringTable.LeftButtonHint());
            } else {
                ok = false;
            }
            // A second row sits at 385, above the buttons at 430: previous 25 to 85, label 95 to
            // 545 (95 + 450) and next 555 to 615, with gaps of 10.
            PageLabel = panel.GetWidgets().AddTextBox(StringTable.PageLabelName(), Widget.CommandCode.One, StringTable.LabelStyle(), StringTable.PageLabelText(), 95f, 385f, 450f, 45f);
            if (PageLabel != null) {
                PageLabel.SetAutoFit(true);
                PageLabel.SetFont(StringTable.FontName());
                PageLabel.SetColour(1f, 1f, 1f, 0.7f);
                PageLabel.SetScale(1f, 1f);
                PageLabel.SetAlign(HorizontalAlign.Center);
            } else {
                ok = false;
            }
            // Icon mode is applied before auto-fit and the font settings, in the same order as for
            // next below.
            PreviousButton = panel.GetWidgets().AddTextBox(StringTable.PreviousButtonName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.PreviousButtonText(), 25f, 385f, 60f, 45f);
            if (PreviousButton != null) {
                PreviousButton.SetIconMode(true);
                PreviousButton.SetAutoFit(true);
                PreviousButton.SetFont(StringTable.FontName());
                PreviousButton.SetColour(1f, 1f, 1f, 0.7f);
                PreviousButton.SetScale(1f, 1f);
                PreviousButton.SetAlign(HorizontalAlign.Center);
            } else {
                ok = false;
            }
            NextButton = panel.GetWidgets().AddTextBox(StringTable.NextButtonName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.Text174(), 555f, 385f, 60f, 45f);
            if (NextButton != null) {
                NextButton.SetIconMode(true);
                NextButton.SetAutoFit(true);
                NextButton.SetFont(StringTable.FontName());
                NextButton.SetColour(1f, 1f, 1f, 0.7f);
                NextButton.SetScale(1f, 1f);
                NextButton.SetAlign(HorizontalAlign.Center);
            } else {
                ok = false;
            }
            // Spans 160 to 480 (160 + 320), which leaves 160 on each side of 640.
            OptionButton = panel.GetWidgets().AddTextBox(StringTable.OptionName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.OptionText(), 160f, 430f, 320f, 45f);
            if (OptionButton != null) {
                OptionButton.SetAutoFit(true);
                OptionButton.SetFont(StringTable.FontName());
                OptionButton.SetColour(1f, 1f, 1f, 0.7f);
                OptionButton.SetScale(1f, 1f);
                OptionButton.SetAlign(HorizontalAlign.Center);
                OptionButton.SetHint(StringTable.OptionHint());
            } else {
                ok = false;
            }

            if (!ok) {
                Log.Error(StringTable.ControlsFailed());
                return false;
            }

            return true;
        }

        /// <summary>
        /// Phone Landscape Layout
        /// </summary>
        public Panel BuildPhoneLandscape(Workspace workspace) {
            // Same steps as the other Build methods, with the phone landscape layout and
            // LayoutPhoneLandscape.
            CurrentPanel = null;
            Panel.PageOptions options = new Panel.PageOptions() {
                BIX = Panel.PageKind.Standard,
                BIx = 0f,
                BIY = 0f,
                BIy = 640f,
                BIZ = 480f,
                BIz = Panel.PageMode.Normal,
                BiA = false,
                Bia = false,
                BiB = false,
                BiC = StringTable.DefaultStyle(),
                BiF = null,
                BiG = null,
                Bic = StringTable.DefaultStyle(),
                BiD = StringTable.FrameStyle(),
                Bib = null,
                Bie = null,
                Bif = null,
                Big = null,
                BiH = null,
                Bih = null
            };

            // Sets the workspace's layout to match the panel built below, even when called
            // directly.
            workspace.SetLayout(DeviceProfile.Layout.PhoneLandscape);
            CurrentPanel = workspace.AddPanel(StringTable.PanelName(), ref options);
            if (CurrentPanel == null) {
                Log.Error(StringTable.PanelFailed());
                return null;
            }

            CurrentPanel.SetColour(1f, 1f, 1f, 1f);
            CurrentPanel.SetScale(1f, 1f);
            CurrentPanel.SetAlign(HorizontalAlign.Left);
            CurrentPanel.SetOffset(0f, 0f);

            if (!LayoutPhoneLandscape(CurrentPanel)) {
                Log.Error(StringTable.LayoutFailed());
            }

            CurrentPanel.SetOwner(this);
            return CurrentPanel;
        }

        /// <summary>
        /// Phone Landscape Layout
        /// </summary>
        public bool LayoutPhoneLandscape(Panel panel) {
            TitleBox = null;
            BodyBox = null;
            RightButton = null;
            LeftButton = null;
            PageLabel = null;
            PreviousButton = null;
            NextButton = null;
            OptionButton = null;

            if (panel == null) {
                Log.Error(StringTable.PanelMissing());
                return false;
            }

            bool ok = true;

            // The title is 55 deep here (0 to 55) and does not auto-fit, unlike the phone portrait
            // title. The body starts at 55 and ends at 480 (55 + 425).
            TitleBox = panel.GetWidgets().AddTextBox(StringTable.TitleName(), Widget.CommandCode.One, StringTable.HeadingStyle(), StringTable.TitleText(), 0f, 0f, 640f, 55f);
            if (TitleBox != null) {
                TitleBox.SetFont(StringTable.FontName());
                TitleBox.SetColour(1f, 1f, 1f, 0.75f);
                TitleBox.SetScale(1.3f, 1.42f);
                TitleBox.SetAlign(HorizontalAlign.Center);
                TitleBox.SetHint(StringTable.TitleHint());
            } else {
                ok = false;
            }
            // Like phone portrait, the body uses DefaultStyle here.
            BodyBox = panel.GetWidgets().AddTextBox(StringTable.BodyName(), Widget.CommandCode.One, StringTable.DefaultStyle(), StringTable.Text29(), 0f, 55f, 640f, 425f);
            if (BodyBox != null) {
                BodyBox.SetFont(StringTable.FontName());
                BodyBox.SetColour(1f, 1f, 1f, 1f);
                BodyBox.SetScale(1.8f, 2.3f);
                BodyBox.SetAlign(HorizontalAlign.Center);
            } else {
                ok = false;
            }
            // All navigation widgets share one row at 425: left 5 to 100, previous 120 to 180,
            // label 185 to 455, next 460 to 520 and right 540 to 635.
            RightButton = panel.GetWidgets().AddTextBox(StringTable.RightButtonName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.RightButtonText(), 540f, 425f, 95f, 50f);
            if (RightButton != null) {
                RightButton.SetAutoFit(true);
                RightButton.SetFont(StringTable.FontName());
                RightButton.SetColour(1f, 1f, 1f, 0.7f);
                RightButton.SetScale(1f, 1f);
                RightButton.SetAlign(HorizontalAlign.Center);
                RightButton.SetHint(StringTable.RightButtonHint());
            } else {
                ok = false;
            }
            LeftButton = panel.GetWidgets().AddTextBox(StringTable.LeftButtonName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.LeftButtonText(), 5f, 425f, 95f, 50f);
            if (LeftButton != null) {
                LeftButton.SetAutoFit(true);
                LeftButton.SetFont(StringTable.FontName());
                LeftButton.SetColour(1f, 1f, 1f, 0.7f);
                LeftButton.SetScale(1f, 1f);
                LeftButton.SetAlign(HorizontalAlign.Center);
                LeftButton.SetHint(StringTable.LeftButtonHint());
            } else {
                ok = false;
            }
            // Spans 185 to 455 (185 + 270), between previous ending at 180 and next starting at
            // 460.
            PageLabel = panel.GetWidgets().AddTextBox(StringTable.PageLabelName(), Widget.CommandCode.One, StringTable.LabelStyle(), StringTable.PageLabelText(), 185f, 425f, 270f, 50f);
            if (PageLabel != null) {
                PageLabel.SetAutoFit(true);
                PageLabel.SetFont(StringTable.FontName());
                PageLabel.SetColour(1f, 1f, 1f, 0.7f);
                PageLabel.SetScale(1f, 1f);
                PageLabel.SetAlign(HorizontalAlign.Center);
            } else {
                ok = false;
            }
            // Previous and next use icon mode here as in phone portrait; the tablet arrangements
            // do not.
            PreviousButton = panel.GetWidgets().AddTextBox(StringTable.PreviousButtonName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.PreviousButtonText(), 120f, 425f, 60f, 50f);
            if (PreviousButton != null) {
                PreviousButton.SetIconMode(true);
                PreviousButton.SetAutoFit(true);
                PreviousButton.SetFont(StringTable.FontName());
                PreviousButton.SetColour(1f, 1f, 1f, 0.7f);
                PreviousButton.SetScale(1f, 1f);
                PreviousButton.SetAlign(HorizontalAlign.Center);
            } else {
                ok = false;
            }
            NextButton = panel.GetWidgets().AddTextBox(StringTable.NextButtonName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.Text174(), 460f, 425f, 60f, 50f);
            if (NextButton != null) {
                NextButton.SetIconMode(true);
                NextButton.SetAutoFit(true);
                NextButton.SetFont(StringTable.FontName());
                NextButton.SetColour(1f, 1f, 1f, 0.7f);
                NextButton.SetScale(1f, 1f);
                NextButton.SetAlign(HorizontalAlign.Center);
            } else {
                ok = false;
            }
            // The option button moves to its own row at 375, above the navigation row. It spans
            // 172.5 to 467.5 (172.5 + 295), leaving 172.5 on each side of 640.
            OptionButton = panel.GetWidgets().AddTextBox(StringTable.OptionName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.OptionText(), 172.5f, 375f, 295f, 50f);
            if (OptionButton != null) {
                OptionButton.SetAutoFit(true);
                OptionButton.SetFont(StringTable.FontName());
                OptionButton.SetColour(1f, 1f, 1f, 0.7f);
                OptionButton.SetScale(1f, 1f);
                OptionButton.SetAlign(HorizontalAlign.Center);
                OptionButton.SetHint(StringTable.OptionHint());
            } else {
                ok = false;
            }

            if (!ok) {
                Log.Error(StringTable.ControlsFailed());
                return false;
            }

            return true;
        }

        /// <summary>
        /// Tablet Portrait Layout
        /// </summary>
        public Panel BuildTabletPortrait(Workspace workspace) {
            // Same steps as the other Build methods, with the tablet portrait layout and
            // LayoutTabletPortrait.
            CurrentPanel = null;
            Panel.PageOptions options = new Panel.PageOptions() {
                BIX = Panel.PageKind.Standard,
                BIx = 0f,
                BIY = 0f,
                BIy = 640f,
                BIZ = 480f,
                BIz = Panel.PageMode.Normal,
                BiA = false,
                Bia = false,
                BiB = false,
                BiC = StringTable.DefaultStyle(),
                BiF = null,
                BiG = null,
                Bic = StringTable.DefaultStyle(),
                BiD = StringTable.FrameStyle(),
                Bib = null,
                Bie = null,
                Bif = null,
                Big = null,
                BiH = null,
                Bih = null
            };

            // Keeps the workspace's layout in step with the panel even when this method is called
            // outside CreateWorkspace.
            workspace.SetLayout(DeviceProfile.Layout.TabletPortrait);
            CurrentPanel = workspace.AddPanel(StringTable.PanelName(), ref options);
            if (CurrentPanel == null) {
                Log.Error(StringTable.PanelFailed());
                return null;
            }

            CurrentPanel.SetColour(1f, 1f, 1f, 1f);
            CurrentPanel.SetScale(1f, 1f);
            CurrentPanel.SetAlign(HorizontalAlign.Left);
            CurrentPanel.SetOffset(0f, 0f);

            if (!LayoutTabletPortrait(CurrentPanel)) {
                Log.Error(StringTable.LayoutFailed());
            }

            CurrentPanel.SetOwner(this);
            return CurrentPanel;
        }

        /// <summary>
        /// Tablet Portrait Layout
        /// </summary>
        public bool LayoutTabletPortrait(Panel panel) {
            TitleBox = null;
            BodyBox = null;
            RightButton = null;
            LeftButton = null;
            PageLabel = null;
            PreviousButton = null;
            NextButton = null;
            OptionButton = null;

            if (panel == null) {
                Log.Error(StringTable.PanelMissing());
                return false;
            }

            bool ok = true;

            // Title and body use the same first and third values, 29.57 and 580.85, giving a span
            // of 29.57 to 610.42, which leaves about 29.6 on each side of 640. The title, like the
            // body, does not auto-fit here.
            TitleBox = panel.GetWidgets().AddTextBox(StringTable.TitleName(), Widget.CommandCode.One, StringTable.HeadingStyle(), StringTable.TitleText(), 29.57f, 11.74f, 580.85f, 50f);
            if (TitleBox != null) {
                TitleBox.SetFont(StringTable.FontName());
                TitleBox.SetColour(1f, 1f, 1f, 0.75f);
                TitleBox.SetScale(1.3f, 1.42f);
                TitleBox.SetAlign(HorizontalAlign.Center);
                TitleBox.SetHint(StringTable.TitleHint());
            } else {
                ok = false;
            }
            // The body ends at 427.32 (64.89 + 362.43), just above the bottom row at 437.91. The
            // tablet landscape body is 12 shorter, at 350.43.
            BodyBox = panel.GetWidgets().AddTextBox(StringTable.BodyName(), Widget.CommandCode.One, StringTable.HeadingStyle(), StringTable.Text29(), 29.57f, 64.89f, 580.85f, 362.43f);
            if (BodyBox != null) {
                BodyBox.SetFont(StringTable.FontName());
                BodyBox.SetColour(1f, 1f, 1f, 1f);
                BodyBox.SetScale(1.8f, 2.3f);
                BodyBox.SetAlign(HorizontalAlign.Center);
            } else {
                ok = false;
            }
            // Right ends at 609.72 (489.83 + 119.89) and left spans 29.57 to 149.46, so both sit
            // inside the title's span.
            RightButton = panel.GetWidgets().AddTextBox(StringTable.RightButtonName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.RightButtonText(), 489.83f, 437.91f, 119.89f, 30f);
            if (RightButton != null) {
                RightButton.SetAutoFit(true);
                RightButton.SetFont(StringTable.FontName());
                RightButton.SetColour(1f, 1f, 1f, 0.7f);
                RightButton.SetScale(1f, 1f);
                RightButton.SetAlign(HorizontalAlign.Center);
                RightButton.SetHint(StringTable.RightButtonHint());
            } else {
                ok = false;
            }
            LeftButton = panel.GetWidgets().AddTextBox(StringTable.LeftButtonName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.LeftButtonText(), 29.57f, 437.91f, 119.89f, 30f);
            if (LeftButton != null) {
                LeftButton.SetAutoFit(true);
                LeftButton.SetFont(StringTable.FontName());
                LeftButton.SetColour(1f, 1f, 1f, 0.7f);
                LeftButton.SetScale(1f, 1f);
                LeftButton.SetAlign(HorizontalAlign.Center);
                LeftButton.SetHint(StringTable.LeftButtonHint());
            } else {
                ok = false;
            }
            // The label spans 205 to 435. Previous spans 180 to 210 and next 430 to 460, so each
            // of them overlaps the label by 5.
            PageLabel = panel.GetWidgets().AddTextBox(StringTable.PageLabelName(), Widget.CommandCode.One, StringTable.LabelStyle(), StringTable.PageLabelText(), 205f, 437.91f, 230f, 30f);
            if (PageLabel != null) {
                PageLabel.SetAutoFit(true);
                PageLabel.SetFont(StringTable.FontName());
                PageLabel.SetColour(1f, 1f, 1f, 0.7f);
                PageLabel.SetScale(1f, 1f);
                PageLabel.SetAlign(HorizontalAlign.Center);
            } else {
                ok = false;
            }
            // Previous and next auto-fit but, unlike the phone arrangements, are not switched to
            // icon mode.
            PreviousButton = panel.GetWidgets().AddTextBox(StringTable.PreviousButtonName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.PreviousButtonText(), 180f, 437.91f, 30f, 30f);
            if (PreviousButton != null) {
                PreviousButton.SetAutoFit(true);
                PreviousButton.SetFont(StringTable.FontName());
                PreviousButton.SetColour(1f, 1f, 1f, 0.7f);
                PreviousButton.SetScale(1f, 1f);
                PreviousButton.SetAlign(HorizontalAlign.Center);
            } else {
                ok = false;
            }
            NextButton = panel.GetWidgets().AddTextBox(StringTable.NextButtonName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.Text174(), 430f, 437.91f, 30f, 30f);
            if (NextButton != null) {
                NextButton.SetAutoFit(true);
                NextButton.SetFont(StringTable.FontName());
                NextButton.SetColour(1f, 1f, 1f, 0.7f);
                NextButton.SetScale(1f, 1f);
                NextButton.SetAlign(HorizontalAlign.Center);
            } else {
                ok = false;
            }
            // Sits in a row at 391, above the bottom row. It spans 167.5 to 472.5 (167.5 + 305),
            // leaving 167.5 on each side of 640.
            OptionButton = panel.GetWidgets().AddTextBox(StringTable.OptionName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.OptionText(), 167.5f, 391f, 305f, 30f);
            if (OptionButton != null) {
                OptionButton.SetAutoFit(true);
                OptionButton.SetFont(StringTable.FontName());
                OptionButton.SetColour(1f, 1f, 1f, 0.7f);
                OptionButton.SetScale(1f, 1f);
                OptionButton.SetAlign(HorizontalAlign.Center);
                OptionButton.SetHint(StringTable.OptionHint());
            } else {
                ok = false;
            }

            if (!ok) {
                Log.Error(StringTable.ControlsFailed());
                return false;
            }

            return true;
        }

        /// <summary>
        /// Tablet Landscape Layout
        /// </summary>
        public Panel BuildTabletLandscape(Workspace workspace) {
            // Same steps as the other Build methods, with the tablet landscape layout and
            // LayoutTabletLandscape.
            CurrentPanel = null;
            Panel.PageOptions options = new Panel.PageOptions() {
                BIX = Panel.PageKind.Standard,
                BIx = 0f,
                BIY = 0f,
                BIy = 640f,
                BIZ = 480f,
                BIz = Panel.PageMode.Normal,
                BiA = false,
                Bia = false,
                BiB = false,
                BiC = StringTable.DefaultStyle(),
                BiF = null,
                BiG = null,
                Bic = StringTable.DefaultStyle(),
                BiD = StringTable.FrameStyle(),
                Bib = null,
                Bie = null,
                Bif = null,
                Big = null,
                BiH = null,
                Bih = null
            };

            // Sets the workspace's layout to tablet landscape before the panel is added.
            workspace.SetLayout(DeviceProfile.Layout.TabletLandscape);
            CurrentPanel = workspace.AddPanel(StringTable.PanelName(), ref options);
            if (CurrentPanel == null) {
                Log.Error(StringTable.PanelFailed());
                return null;
            }

            CurrentPanel.SetColour(1f, 1f, 1f, 1f);
            CurrentPanel.SetScale(1f, 1f);
            CurrentPanel.SetAlign(HorizontalAlign.Left);
            CurrentPanel.SetOffset(0f, 0f);

            if (!LayoutTabletLandscape(CurrentPanel)) {
                Log.Error(StringTable.LayoutFailed());
            }

            CurrentPanel.SetOwner(this);
            return CurrentPanel;
        }

        /// <summary>
        /// Tablet Landscape Layout
        /// </summary>
        public bool LayoutTabletLandscape(Panel panel) {
            TitleBox = null;
            BodyBox = null;
            RightButton = null;
            LeftButton = null;
            PageLabel = null;
            PreviousButton = null;
            NextButton = null;
            OptionButton = null;

            if (panel == null) {
                Log.Error(StringTable.PanelMissing());
                return false;
            }

            bool ok = true;

            // The title values are the same as in tablet portrait. The body differs only in its
            // fourth value, 350.43, which ends it at 415.32.
            TitleBox = panel.GetWidgets().AddTextBox(StringTable.TitleName(), Widget.CommandCode.One, StringTable.HeadingStyle(), StringTable.TitleText(), 29.57f, 11.74f, 580.85f, 50f);
            if (TitleBox != null) {
                TitleBox.SetFont(StringTable.FontName());
                TitleBox.SetColour(1f, 1f, 1f, 0.75f);
                TitleBox.SetScale(1.3f, 1.42f);
                TitleBox.SetAlign(HorizontalAlign.Center);
                TitleBox.SetHint(StringTable.TitleHint());
            } else {
                ok = false;
            }
            // Uses HeadingStyle, like the desktop and tablet portrait bodies.
            BodyBox = panel.GetWidgets().AddTextBox(StringTable.BodyName(), Widget.CommandCode.One, StringTable.HeadingStyle(), StringTable.Text29(), 29.57f, 64.89f, 580.85f, 350.43f);
            if (BodyBox != null) {
                BodyBox.SetFont(StringTable.FontName());
                BodyBox.SetColour(1f, 1f, 1f, 1f);
                BodyBox.SetScale(1.8f, 2.3f);
                BodyBox.SetAlign(HorizontalAlign.Center);
            } else {
                ok = false;
            }
            // Right spans 509.72 to 609.72 (509.72 + 100). Its second value, 422.72, differs from
            // the left button's 423.84.
            RightButton = panel.GetWidgets().AddTextBox(StringTable.RightButtonName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.RightButtonText(), 509.72f, 422.72f, 100f, 35f);
            if (RightButton != null) {
                RightButton.SetAutoFit(true);
                RightButton.SetFont(StringTable.FontName());
                RightButton.SetColour(1f, 1f, 1f, 0.7f);
                RightButton.SetScale(1f, 1f);
                RightButton.SetAlign(HorizontalAlign.Center);
                RightButton.SetHint(StringTable.RightButtonHint());
            } else {
                ok = false;
            }
            LeftButton = panel.GetWidgets().AddTextBox(StringTable.LeftButtonName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.LeftButtonText(), 29.57f, 423.84f, 100f, 35f);
            if (LeftButton != null) {
                LeftButton.SetAutoFit(true);
                LeftButton.SetFont(StringTable.FontName());
                LeftButton.SetColour(1f, 1f, 1f, 0.7f);
                LeftButton.SetScale(1f, 1f);
                LeftButton.SetAlign(HorizontalAlign.Center);
                LeftButton.SetHint(StringTable.LeftButtonHint());
            } else {
                ok = false;
            }
            // The navigation row is at 440: previous 180 to 210, label 205 to 435 and next 430 to
            // 460, with the same 5-unit overlaps as in tablet portrait.
            PageLabel = panel.GetWidgets().AddTextBox(StringTable.PageLabelName(), Widget.CommandCode.One, StringTable.LabelStyle(), StringTable.PageLabelText(), 205f, 440f, 230f, 35f);
            if (PageLabel != null) {
                PageLabel.SetAutoFit(true);
                PageLabel.SetFont(StringTable.FontName());
                PageLabel.SetColour(1f, 1f, 1f, 0.7f);
                PageLabel.SetScale(1f, 1f);
                PageLabel.SetAlign(HorizontalAlign.Center);
            } else {
                ok = false;
            }
            PreviousButton = panel.GetWidgets().AddTextBox(StringTable.PreviousButtonName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.PreviousButtonText(), 180f, 440f, 30f, 35f);
            if (PreviousButton != null) {
                PreviousButton.SetAutoFit(true);
                PreviousButton.SetFont(StringTable.FontName());
                PreviousButton.SetColour(1f, 1f, 1f, 0.7f);
                PreviousButton.SetScale(1f, 1f);
                PreviousButton.SetAlign(HorizontalAlign.Center);
            } else {
                ok = false;
            }
            NextButton = panel.GetWidgets().AddTextBox(StringTable.NextButtonName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.Text174(), 430f, 440f, 30f, 35f);
            if (NextButton != null) {
                NextButton.SetAutoFit(true);
                NextButton.SetFont(StringTable.FontName());
                NextButton.SetColour(1f, 1f, 1f, 0.7f);
                NextButton.SetScale(1f, 1f);
                NextButton.SetAlign(HorizontalAlign.Center);
            } else {
                ok = false;
            }
            // Spans 215 to 425 (215 + 210), leaving 215 on each side of 640, in a row at 375 above
            // the other controls.
            OptionButton = panel.GetWidgets().AddTextBox(StringTable.OptionName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.OptionText(), 215f, 375f, 210f, 35f);
            if (OptionButton != null) {
                OptionButton.SetAutoFit(true);
                OptionButton.SetFont(StringTable.FontName());
                OptionButton.SetColour(1f, 1f, 1f, 0.7f);
                OptionButton.SetScale(1f, 1f);
                OptionButton.SetAlign(HorizontalAlign.Center);
                OptionButton.SetHint(StringTable.OptionHint());
            } else {
                ok = false;
            }

            if (!ok) {
                Log.Error(StringTable.ControlsFailed());
                return false;
            }

            return true;
        }
        #endregion
        #region Pseudo-Destructor

        /// <summary>
        /// Drops every reference to the workspace, the panel and the eight widgets; Profile is left
        /// unchanged. It only nulls fields and calls nothing on the objects themselves. Both
        /// constructors call it before attaching.
        /// </summary>
        public override void A() {
            // After this call CurrentWorkspace and CurrentPanel are null, as they are after a
            // failed CreateWorkspace or Build call.
            CurrentWorkspace = null;
            CurrentPanel = null;
            TitleBox = null;
            BodyBox = null;
            RightButton = null;
            LeftButton = null;
            PageLabel = null;
            PreviousButton = null;
            NextButton = null;
            OptionButton = null;
        }
        #endregion
    }
}
