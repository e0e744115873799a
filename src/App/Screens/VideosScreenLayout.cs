/*
 * Builds one screen's widget tree for whichever of five device layouts the GUI manager reports.
 * The A(GuiManager) override calls BuildRootView, which creates a workspace and calls the matching
 * Create*Panel method; that method adds one panel with layout-specific page options, then its
 * Build*Controls companion creates eleven controls and stores them in the public fields. Every
 * Build*Controls method first nulls all eleven fields, so after a rebuild the fields hold only the
 * latest layout's widgets, with null for any the builder failed to create. AttachHost or BindTo
 * supply a context whose host provides CurrentScreen. ApplyLayout rebuilds controls on an existing
 * panel, and A() clears every view and widget reference.
 */
using App.Sessions;
using App.Screens2;
using App.Toolkit;
using Core;
using DeviceProfile = Core.DeviceProfile;
using Resources;
namespace App.Screens {
    /// <summary>
    /// Exposes the root workspace, its single panel and eleven controls as public fields for
    /// callers to read after a build. Each field is null until the build step that creates it
    /// succeeds, and a later build or a call to A() can set it back to null.
    /// </summary>
    public class VideosScreenLayout: ScreenBase {
        /// <summary>
        /// Copied from the attached host's Profile by both constructors and by AttachHost. Layout
        /// selection in BuildRootView and ApplyLayout reads manager.GetLayout() or a parameter, not
        /// this field.
        /// </summary>
        public DeviceProfile CurrentScreen = null;
        /// <summary>
        /// Assigned only at the end of a BuildRootView run that got a workspace from the factory.
        /// Each run clears it first, so a failed run leaves it null rather than pointing at an
        /// older workspace.
        /// </summary>
        public Workspace RootView = null;
        /// <summary>
        /// Holds the panel from the most recent Create*Panel call. Each of those calls nulls it
        /// before AddPanel, so it stays null when AddPanel returns null.
        /// </summary>
        public Panel Panel = null;
        /// <summary>
        /// A Backdrop rather than a Widget, created through a shorter Add overload that takes no
        /// command code. Only the desktop layout enables scrolling on it.
        /// </summary>
        public Backdrop ItemList = null;
        /// <summary>
        /// This field and the nine Widget fields below it are reassigned by every Build*Controls
        /// method. Each one becomes null when the panel builder's Add returns null for it, and the
        /// builder's ok flag then records that failure.
        /// </summary>
        public Widget ConfirmButton = null;
        public Widget NameLabel = null;
        public Widget EmailLabel = null;
        public Widget HeaderLabel = null;
        public Widget TopIndexLabel = null;
        public Widget BottomIndexLabel = null;
        public Widget FooterLabel = null;
        public Widget SubmitButton = null;
        public Widget ClearButton = null;
        public Widget StatusLabel = null;
        /// <summary>
        /// Calls A() first, which in this class nulls every view and widget field. The host is
        /// attached only when a context is given, so a null context leaves Host as the base
        /// constructor left it.
        /// </summary>
        public VideosScreenLayout(
                GuiManager manager,
                ScreenContext context
            ): base(
                manager,
                context
            ) {
            this.A();
            if (
                context != null
            ) {
                this.AttachHost(
                    context
                );
            }
            // Reads the profile whenever Host is non-null after the attach step, so CurrentScreen
            // matches Host.Profile on either path through the constructor.
            if (
                this.Host != null
            ) {
                this.CurrentScreen = this.Host.Profile;
            }
        }
        /// <summary>
        /// Follows the same sequence as the two-argument constructor, except that the base receives
        /// only the context and no GuiManager is passed at construction.
        /// </summary>
        public VideosScreenLayout(
                ScreenContext context
            ): base(
                context
            ) {
            this.A();
            if (
                context != null
            ) {
                this.AttachHost(
                    context
                );
            }
            if (
                this.Host != null
            ) {
                this.CurrentScreen = this.Host.Profile;
            }
        }
        /// <summary>
        /// Hides the base AttachHost instead of overriding it, so a caller holding a ScreenBase
        /// reference reaches only the base version and CurrentScreen is not refreshed. It asserts
        /// that both the context and its host exist, lets the base attach first, then takes Host
        /// from context.GetHost() and copies that host's Profile.
        /// </summary>
        public void AttachHost(
                ScreenContext context
            ) {
            Log.Assert(
                context != null && context.GetHost() != null,
                StringTable.Text29()
            );
            base.AttachHost(
                context
            );
            // Host is assigned after base.AttachHost returns, so the context's host replaces
            // whatever the base stored. CurrentScreen must be set after this line because it reads
            // Host.Profile.
            this.Host = context.GetHost();
            this.CurrentScreen = this.Host.Profile;
        }
        /// <summary>
        /// Attaches the context's host, then lets the context bind the input event to this layout.
        /// The returned flag is whatever context.Bind reports; this method adds no result check of
        /// its own.
        /// </summary>
        public bool BindTo(
                ScreenContext context,
                InputEvent inputEvent
            ) {
            // Only the context is asserted here. The host check runs inside AttachHost on the next
            // step, with the same Text29 message.
            Log.Assert(
                context != null,
                StringTable.Text29()
            );
            this.AttachHost(
                context
            );
            // Binding runs after attachment, so by the time the context receives this layout, Host
            // and CurrentScreen are already set.
            return context.Bind(inputEvent, this);
        }
        /// <summary>
        /// Empty override, so data passed here has no effect on this layout's fields.
        /// </summary>
        public override void A(
            object data
        ) {
        }
        /// <summary>
        /// Empty override that changes nothing in the layout state.
        /// </summary>
        public override void a() {
        }
        /// <summary>
        /// Empty override, so messages delivered here leave the layout unchanged.
        /// </summary>
        public override void A(
                Message message
            ) {
        }
        /// <summary>
        /// Returns false for every control and request without reading either argument.
        /// </summary>
        public override bool A(
                Widget control,
                Widget.PendingRequest request
            ) {
            return false;
        }
        /// <summary>
        /// Builds the root view with the manager's own view factory and reduces the outcome to a
        /// flag. It returns false for a null manager or when BuildRootView yields no workspace. It
        /// returns true otherwise, even if panel or control creation inside the build logged
        /// errors.
        /// </summary>
        public override bool A(
                GuiManager manager
            ) {
            if (
                manager == null
            ) {
                Log.Error(
                    StringTable.ManagerMissing()
                );
                return false;
            }
            // A null factory from manager.GetViewFactory() sends BuildRootView down its fallback
            // path, which asks the same manager again and then logs FactoryMissing.
            if (
                this.BuildRootView(manager, manager.GetViewFactory()) == null
            ) {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Creates the root workspace and fills it with the panel for the manager's current layout.
        /// A non-null factory argument is used as given; otherwise the manager's factory is used.
        /// It returns the workspace, which is also stored in RootView. It returns null with a
        /// logged error when the manager, both factories or the workspace is missing.
        /// </summary>
        public Workspace BuildRootView(
                GuiManager manager,
                ViewFactory factory
            ) {
            // Cleared first so that every early return below leaves RootView null instead of
            // holding a workspace from an earlier call.
            this.RootView = null;
            if (
                manager == null
            ) {
                Log.Error(
                    StringTable.ManagerMissing()
                );
                return null;
            }
            // A caller-supplied factory is used without consulting the manager, so only the
            // fallback path can end in FactoryMissing.
            ViewFactory viewFactory;
            if (
                factory != null
            ) {
                viewFactory = factory;
            } else {
                viewFactory = manager.GetViewFactory();
                if (
                    viewFactory == null
                ) {
                    Log.Error(
                        StringTable.FactoryMissing()
                    );
                    return null;
                }
            }
            // The workspace is named with the same RootViewName string that every panel's options
            // pass in Bib and that every ItemList uses as its name.
            Workspace workspace = viewFactory.CreateWorkspace(
                StringTable.RootViewName()
            );
            if (
                workspace != null
            ) {
                // handled records whether a branch has built a panel. The tests are separate ifs,
                // not else-ifs. When GetLayout returns the same value on each call, only one of
                // the first five can match. Example: PhoneLandscape matches only the third test,
                // which builds that panel and sets handled, so the desktop default at the end is
                // skipped.
                bool handled = false;
                // The workspace receives the manager's layout here. The chosen Create*Panel call
                // then sets it again to its own layout value, and that value differs from this one
                // only on the desktop default path.
                workspace.SetLayout(
                    manager.GetLayout()
                );
                if (
                    manager.GetLayout() == DeviceProfile.Layout.Desktop
                ) {
                    // The Panel returned by each Create*Panel call is not checked. A workspace
                    // whose panel or controls could not be created is still stored and returned,
                    // and the failure appears only in the log and in null fields.
                    this.CreateDesktopPanel(workspace);
                    handled = true;
                }
                if (
                    manager.GetLayout() == DeviceProfile.Layout.PhonePortrait
                ) {
                    this.CreatePhonePortraitPanel(workspace);
                    handled = true;
                }
                if (
                    manager.GetLayout() == DeviceProfile.Layout.PhoneLandscape
                ) {
                    this.CreatePhoneLandscapePanel(workspace);
                    handled = true;
                }
                if (
                    manager.GetLayout() == DeviceProfile.Layout.TabletPortrait
                ) {
                    this.CreateTabletPortraitPanel(workspace);
                    handled = true;
                }
                if (
                    manager.GetLayout() == DeviceProfile.Layout.TabletLandscape
                ) {
                    this.CreateTabletLandscapePanel(workspace);
                    handled = true;
                }
                if (
                    !handled && manager.GetLayout() == DeviceProfile.Layout.TabletPortrait
                ) {
                    this.CreatePhonePortraitPanel(workspace);
                    handled = true;
                }
                if (
                    !handled && manager.GetLayout() == DeviceProfile.Layout.TabletLandscape
                ) {
                    this.CreatePhoneLandscapePanel(workspace);
                    handled = true;
                }
                // Any layout value outside the five named ones ends here. The desktop panel is
                // built, and CreateDesktopPanel switches the workspace layout to Desktop,
                // replacing the value set above.
                if (
                    !handled
                ) {
                    this.CreateDesktopPanel(workspace);
                    handled = true;
                }
            } else {
                // A null workspace from the factory logs an error and returns null. RootView stays
                // null from the reset at the start of the method.
                Log.Error(
                    StringTable.GetString6147()
                );
                return null;
            }
            // RootView is assigned only on this success path and only after the panel build. Any
            // code run from inside the panel builders still sees RootView as null.
            this.RootView = workspace;
            return workspace;
        }
        /// <summary>
        /// Rebuilds the controls for the given layout on an existing panel, without touching the
        /// workspace or the Panel field. It uses the same if-chain and desktop default as
        /// BuildRootView. The return value is true whenever the panel is non-null, because the
        /// Build*Controls result is discarded; widget creation failures show only in the log and in
        /// null fields.
        /// </summary>
        public bool ApplyLayout(
                DeviceProfile.Layout layout,
                Panel panel
            ) {
            if (
                panel == null
            ) {
                // A null panel reports a null log entry and returns false before any
                // Build*Controls call. No widget field is cleared, so the previous layout's
                // widgets stay referenced.
                Log.Report((Log.LogEntry)null);
                return false;
            }
            // Each branch below replaces all eleven widget fields, because each Build*Controls
            // method nulls them before creating new controls on this panel.
            bool handled = false;
            if (
                layout == DeviceProfile.Layout.Desktop
            ) {
                this.BuildDesktopControls(panel);
                handled = true;
            }
            if (
                layout == DeviceProfile.Layout.PhonePortrait
            ) {
                this.BuildPhonePortraitControls(panel);
                handled = true;
            }
            if (
                layout == DeviceProfile.Layout.PhoneLandscape
            ) {
                this.BuildPhoneLandscapeControls(panel);
                handled = true;
            }
            if (
                layout == DeviceProfile.Layout.TabletPortrait
            ) {
                this.BuildTabletPortraitControls(panel);
                handled = true;
            }
            if (
                layout == DeviceProfile.Layout.TabletLandscape
            ) {
                this.BuildTabletLandscapeControls(panel);
                handled = true;
            }
            if (
                !handled && layout == DeviceProfile.Layout.TabletPortrait
            ) {
                this.BuildPhonePortraitControls(panel);
                handled = true;
            }
            if (
                !handled && layout == DeviceProfile.Layout.TabletLandscape
            ) {
                this.BuildPhoneLandscapeControls(panel);
                handled = true;
            }
            // Unknown layout values fall back to the desktop controls, as in BuildRootView. Those
            // controls use the desktop numbers whatever options the panel itself was created with.
            if (
                !handled
            ) {
                this.BuildDesktopControls(panel);
                handled = true;
            }
            return handled;
        }
        /// <summary>
        /// Adds the desktop panel to the workspace and fills it with controls. The options are
        /// built fresh on each call. Only the desktop variant sets Bic, Big and BiH, from
        /// StringTable.BackgroundName, OverlayName and MusicName; the other four layouts pass empty
        /// text or null for these.
        /// </summary>
        public Panel CreateDesktopPanel(
                Workspace workspace
            ) {
            this.Panel = null;
            // BIY and BIZ vary by layout: 30/450 here, 50/430 phone portrait, 55/425 phone
            // landscape, 35/445 tablet portrait and 40/440 tablet landscape. Each pair sums to
            // 480, while BIx stays 0 and BIy stays 640 in all five layouts.
            Panel.PageOptions options = new Panel.PageOptions {
                BIX = Panel.PageKind.Standard,
                BIx = 0.0f,
                BIY = 30.0f,
                BIy = 640.0f,
                BIZ = 450.0f,
                BIz = Panel.PageMode.Normal,
                BiA = true,
                Bia = false,
                BiB = true,
                BiC = StringTable.EmptyText(),
                BiF = StringTable.EmptyText(),
                BiG = null,
                Bic = StringTable.BackgroundName(),
                BiD = StringTable.FontName(),
                Bib = StringTable.RootViewName(),
                Bie = StringTable.SkinName(),
                Bif = null,
                Big = StringTable.OverlayName(),
                BiH = StringTable.MusicName(),
                Bih = null
            };
            // Sets the workspace to Desktop even when BuildRootView reached this method as its
            // default for an unrecognised layout. On that path the workspace layout therefore
            // matches the panel that was built.
            workspace.SetLayout(DeviceProfile.Layout.Desktop);
            // options is passed by ref, so AddPanel may write back into it. A new options value is
            // built on every call, so nothing carries over from one panel to the next.
            this.Panel = workspace.AddPanel(
                StringTable.PanelName(),
                ref options
            );
            // When AddPanel returns null, Panel stays null from the reset above and no controls
            // are built. The widget fields keep whatever an earlier build left in them.
            if (
                this.Panel == null
            ) {
                Log.Error(
                    StringTable.PanelCreateFailed()
                );
                return null;
            }
            // Every panel and control in this file is given the colour 1, 1, 1, 0.7. A consistent
            // change to that look has to be made in each of these calls.
            this.Panel.SetColour(
                1.0f,
                1.0f,
                1.0f,
                0.7f
            );
            this.Panel.SetScale(1.0f, 1.0f);
            this.Panel.SetAlignment(
                TextBlock.HorizontalAlign.Center
            );
            this.Panel.SetOffset(0.0f, 0.0f);
            // A control failure is logged but does not stop the method. The panel still gets its
            // owner and is returned, with null in each widget field whose control could not be
            // created.
            bool built = this.BuildDesktopControls(
                this.Panel
            );
            if (
                !built
            ) {
                Log.Error(
                    StringTable.ControlsFailed()
                );
            }
            // The owner is set after the controls are built, so it is attached whether or not
            // every control was created.
            this.Panel.SetOwner(this);
            return this.Panel;
        }
        /// <summary>
        /// Creates the eleven desktop controls on the given panel. All fields are cleared first, so
        /// a failure never leaves a widget from an earlier layout in place. Each control is
        /// attempted even after an earlier one fails. If any Add returned null, ok turns false, one
        /// ControlCreateFailed error is logged and the method returns false.
        /// </summary>
        public bool BuildDesktopControls(
                Panel panel
            ) {
            this.ItemList = null;
            this.ConfirmButton = null;
            this.NameLabel = null;
            this.EmailLabel = null;
            this.HeaderLabel = null;
            this.TopIndexLabel = null;
            this.BottomIndexLabel = null;
            this.FooterLabel = null;
            this.SubmitButton = null;
            this.ClearButton = null;
            this.StatusLabel = null;
            // A null panel returns false with every field already null from the resets above; the
            // same holds in all five builders.
            if (
                panel == null
            ) {
                Log.Error(
                    StringTable.PanelMissing()
                );
                return false;
            }
            bool ok = true;
            // The Backdrop overload takes a name, a text and four numbers. Here the first and
            // third numbers are 165 and 310, which end at 475. The header below reuses 165 with a
            // close 305, and ConfirmButton starts at 485, ten past the list's end.
            this.ItemList = panel.GetBuilder().Add(
                StringTable.RootViewName(),
                StringTable.EmptyText(),
                165.0f,
                60.0f,
                310.0f,
                275.0f
            );
            if (
                this.ItemList != null
            ) {
                // Only the desktop list gets EnableScrolling; the other four layouts create the
                // list without it.
                this.ItemList.EnableScrolling();
                ((Widget)this.ItemList).SetFont(
                    StringTable.FontName()
                );
                // Font, scale and alignment are called through a Widget cast, while SetColour is
                // called on the Backdrop directly. All five layouts keep this same split.
                this.ItemList.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                ((Widget)this.ItemList).SetScale(1.0f, 1.0f);
                ((Widget)this.ItemList).SetAlignment(
                    TextBlock.HorizontalAlign.Center
                );
            } else {
                ok = false;
            }
            // The Widget overload takes a name, a command code, two strings and four numbers.
            // ConfirmButton starts at 485, which is the list's 165 + 310 plus 10.
            this.ConfirmButton = panel.GetBuilder().Add(
                StringTable.ConfirmButtonName(),
                Widget.CommandCode.One,
                StringTable.EmptyText(),
                StringTable.GetString6148(),
                485.0f,
                60.0f,
                60.0f,
                30.0f
            );
            if (
                this.ConfirmButton != null
            ) {
                // SetAutoSize appears only in the desktop layout, here and on NameLabel,
                // EmailLabel, ClearButton and StatusLabel. The other layouts give these controls
                // fixed numbers and in places word wrap instead.
                this.ConfirmButton.SetAutoSize(true);
                this.ConfirmButton.SetFont(
                    StringTable.FontName()
                );
                this.ConfirmButton.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.ConfirmButton.SetScale(1.0f, 1.0f);
                this.ConfirmButton.SetAlignment(
                    TextBlock.HorizontalAlign.Center
                );
                // Tooltips are set only in the desktop layout, and only on ConfirmButton and
                // SubmitButton.
                this.ConfirmButton.SetTooltip(
                    StringTable.GetString6149()
                );
            } else {
                ok = false;
            }
            // NameLabelName() is passed as both the first and the fourth argument. EmailLabel,
            // SubmitButton and StatusLabel follow the same pattern with their own strings in every
            // layout.
            this.NameLabel = panel.GetBuilder().Add(
                StringTable.NameLabelName(),
                Widget.CommandCode.One,
                StringTable.EmptyText(),
                StringTable.NameLabelName(),
                100.0f,
                95.0f,
                60.0f,
                25.0f
            );
            if (
                this.NameLabel != null
            ) {
                this.NameLabel.SetAutoSize(true);
                this.NameLabel.SetFont(
                    StringTable.FontName()
                );
                this.NameLabel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.NameLabel.SetScale(1.0f, 1.0f);
                this.NameLabel.SetAlignment(
                    TextBlock.HorizontalAlign.Center
                );
            } else {
                ok = false;
            }
            // In this layout EmailLabel's second number, 65, is below NameLabel's 95. The column
            // continues with StatusLabel at 125 and ClearButton at 155, a step of 30 where each
            // fourth number is 25.
            this.EmailLabel = panel.GetBuilder().Add(
                StringTable.EmailLabelName(),
                Widget.CommandCode.One,
                StringTable.EmptyText(),
                StringTable.EmailLabelName(),
                100.0f,
                65.0f,
                60.0f,
                25.0f
            );
            if (
                this.EmailLabel != null
            ) {
                this.EmailLabel.SetAutoSize(true);
                this.EmailLabel.SetFont(
                    StringTable.FontName()
                );
                this.EmailLabel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.EmailLabel.SetScale(1.0f, 1.0f);
                this.EmailLabel.SetAlignment(
                    TextBlock.HorizontalAlign.Center
                );
            } else {
                ok = false;
            }
            // In every layout HeaderLabel is the only control created with CommandCode.Nine. Its
            // text is StringTable.Text29(), the same string used in the assertion messages of
            // AttachHost and BindTo.
            this.HeaderLabel = panel.GetBuilder().Add(
                StringTable.HeaderLabelName(),
                Widget.CommandCode.Nine,
                StringTable.EmptyText(),
                StringTable.Text29(),
                165.0f,
                20.0f,
                305.0f,
                30.0f
            );
            if (
                this.HeaderLabel != null
            ) {
                this.HeaderLabel.SetFont(
                    StringTable.FontName()
                );
                this.HeaderLabel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.HeaderLabel.SetScale(1.0f, 1.0f);
                this.HeaderLabel.SetAlignment(
                    TextBlock.HorizontalAlign.Center
                );
            } else {
                ok = false;
            }
            // The two index labels share a first number of 6 and differ by 30 in the second (10
            // and 40). Both use 61 and 25 as their last two numbers and a 0.75 by 0.9 scale.
            // Unlike in the other four layouts, the desktop versions are not made read-only.
            this.TopIndexLabel = panel.GetBuilder().Add(
                StringTable.GetString6150(),
                Widget.CommandCode.One,
                StringTable.EmptyText(),
                StringTable.GetString6151(),
                6.0f,
                10.0f,
                61.0f,
                25.0f
            );
            if (
                this.TopIndexLabel != null
            ) {
                this.TopIndexLabel.SetFont(
                    StringTable.FontName()
                );
                this.TopIndexLabel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.TopIndexLabel.SetScale(0.75f, 0.9f);
                this.TopIndexLabel.SetAlignment(
                    TextBlock.HorizontalAlign.Center
                );
            } else {
                ok = false;
            }
            this.BottomIndexLabel = panel.GetBuilder().Add(
                StringTable.GetString6152(),
                Widget.CommandCode.One,
                StringTable.EmptyText(),
                StringTable.GetString6153(),
                6.0f,
                40.0f,
                61.0f,
                25.0f
            );
            if (
                this.BottomIndexLabel != null
            ) {
                this.BottomIndexLabel.SetFont(
                    StringTable.FontName()
                );
                this.BottomIndexLabel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.BottomIndexLabel.SetScale(0.75f, 0.9f);
                this.BottomIndexLabel.SetAlignment(
                    TextBlock.HorizontalAlign.Center
                );
            } else {
                ok = false;
            }
            // FooterLabel uses CommandCode.Two and passes StringTable.FooterStyle() where the
            // other controls pass empty text. Its numbers 105 and 430 end at 535, so its midpoint,
            // (105 + 535) / 2 = 320, equals half of the 640 in the panel options.
            this.FooterLabel = panel.GetBuilder().Add(
                StringTable.FooterLabelName(),
                Widget.CommandCode.Two,
                StringTable.FooterStyle(),
                StringTable.FooterText(),
                105.0f,
                375.0f,
                430.0f,
                30.0f
            );
            if (
                this.FooterLabel != null
            ) {
                this.FooterLabel.SetFont(
                    StringTable.FontName()
                );
                this.FooterLabel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.FooterLabel.SetScale(1.0f, 1.0f);
                this.FooterLabel.SetAlignment(
                    TextBlock.HorizontalAlign.Center
                );
            } else {
                ok = false;
            }
            // SubmitButton's 240 with 160 gives a midpoint of 240 + 80 = 320, the same as the
            // footer's.
            this.SubmitButton = panel.GetBuilder().Add(
                StringTable.GetString6154(),
                Widget.CommandCode.One,
                StringTable.EmptyText(),
                StringTable.GetString6154(),
                240.0f,
                410.0f,
                160.0f,
                30.0f
            );
            if (
                this.SubmitButton != null
            ) {
                this.SubmitButton.SetFont(
                    StringTable.FontName()
                );
                this.SubmitButton.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.SubmitButton.SetScale(1.0f, 1.0f);
                this.SubmitButton.SetAlignment(
                    TextBlock.HorizontalAlign.Center
                );
                this.SubmitButton.SetTooltip(
                    StringTable.GetString6155()
                );
            } else {
                ok = false;
            }
            // ClearButton and StatusLabel use a 0.9 scale, while the desktop name and email labels
            // use 1.0. In the other four layouts all four of these controls share 0.9.
            this.ClearButton = panel.GetBuilder().Add(
                StringTable.GetString6156(),
                Widget.CommandCode.One,
                StringTable.EmptyText(),
                StringTable.GetString6157(),
                100.0f,
                155.0f,
                60.0f,
                25.0f
            );
            if (
                this.ClearButton != null
            ) {
                this.ClearButton.SetAutoSize(true);
                this.ClearButton.SetFont(
                    StringTable.FontName()
                );
                this.ClearButton.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.ClearButton.SetScale(0.9f, 0.9f);
                this.ClearButton.SetAlignment(
                    TextBlock.HorizontalAlign.Center
                );
            } else {
                ok = false;
            }
            this.StatusLabel = panel.GetBuilder().Add(
                StringTable.GetString6158(),
                Widget.CommandCode.One,
                StringTable.EmptyText(),
                StringTable.GetString6158(),
                100.0f,
                125.0f,
                60.0f,
                25.0f
            );
            if (
                this.StatusLabel != null
            ) {
                this.StatusLabel.SetAutoSize(true);
                this.StatusLabel.SetFont(
                    StringTable.FontName()
                );
                this.StatusLabel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.StatusLabel.SetScale(0.9f, 0.9f);
                this.StatusLabel.SetAlignment(
                    TextBlock.HorizontalAlign.Center
                );
            } else {
                ok = false;
            }
            // One error is logged for the whole set of controls, not one per control. When this
            // returns false, CreateDesktopPanel adds its own ControlsFailed error.
            if (
                !ok
            ) {
                Log.Error(
                    StringTable.ControlCreateFailed()
                );
                return false;
            }
            return true;
        }
        /// <summary>
        /// Phone-portrait counterpart of CreateDesktopPanel, with the same steps and failure
        /// handling. Its options differ from the desktop ones only in BIY/BIZ (50/430) and in
        /// passing empty text or null for Bic, Big and BiH.
        /// </summary>
        public Panel CreatePhonePortraitPanel(
                Workspace workspace
            ) {
            this.Panel = null;
            Panel.PageOptions options = new Panel.PageOptions {
                BIX = Panel.PageKind.Standard,
                BIx = 0.0f,
                BIY = 50.0f,
                BIy = 640.0f,
                BIZ = 430.0f,
                BIz = Panel.PageMode.Normal,
                BiA = true,
                Bia = false,
                BiB = true,
                BiC = StringTable.EmptyText(),
                BiF = StringTable.EmptyText(),
                BiG = null,
                Bic = StringTable.EmptyText(),
                BiD = StringTable.FontName(),
                Bib = StringTable.RootViewName(),
                Bie = StringTable.SkinName(),
                Bif = null,
                Big = null,
                BiH = null,
                Bih = null
            };
            // Sets the workspace to PhonePortrait, the same value BuildRootView has already
            // applied before calling this method.
            workspace.SetLayout(DeviceProfile.Layout.PhonePortrait);
            this.Panel = workspace.AddPanel(
                StringTable.PanelName(),
                ref options
            );
            if (
                this.Panel == null
            ) {
                Log.Error(
                    StringTable.PanelCreateFailed()
                );
                return null;
            }
            this.Panel.SetColour(
                1.0f,
                1.0f,
                1.0f,
                0.7f
            );
            this.Panel.SetScale(1.0f, 1.0f);
            this.Panel.SetAlignment(
                TextBlock.HorizontalAlign.Center
            );
            this.Panel.SetOffset(0.0f, 0.0f);
            bool built = this.BuildPhonePortraitControls(
                this.Panel
            );
            if (
                !built
            ) {
                Log.Error(
                    StringTable.ControlsFailed()
                );
            }
            this.Panel.SetOwner(this);
            return this.Panel;
        }
        /// <summary>
        /// Creates the eleven phone-portrait controls with the same field clearing, ok flag and
        /// single error log as the desktop builder. The list's 15 and 435 end at 450. The confirm,
        /// name, email, submit, status and clear controls all start at 465 or 480, past that point.
        /// </summary>
        public bool BuildPhonePortraitControls(
                Panel panel
            ) {
            this.ItemList = null;
            this.ConfirmButton = null;
            this.NameLabel = null;
            this.EmailLabel = null;
            this.HeaderLabel = null;
            this.TopIndexLabel = null;
            this.BottomIndexLabel = null;
            this.FooterLabel = null;
            this.SubmitButton = null;
            this.ClearButton = null;
            this.StatusLabel = null;
            if (
                panel == null
            ) {
                Log.Error(
                    StringTable.PanelMissing()
                );
                return false;
            }
            bool ok = true;
            // The phone-portrait list is created without EnableScrolling, unlike the desktop list.
            this.ItemList = panel.GetBuilder().Add(
                StringTable.RootViewName(),
                StringTable.EmptyText(),
                15.0f,
                55.0f,
                435.0f,
                335.0f
            );
            if (
                this.ItemList != null
            ) {
                ((Widget)this.ItemList).SetFont(
                    StringTable.FontName()
                );
                this.ItemList.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                ((Widget)this.ItemList).SetScale(1.0f, 1.0f);
                ((Widget)this.ItemList).SetAlignment(
                    TextBlock.HorizontalAlign.Center
                );
            } else {
                ok = false;
            }
            // ConfirmButton and SubmitButton share 465, 165 and 45 and differ only in their second
            // numbers, 55 and 210. Both wrap words instead of auto-sizing.
            this.ConfirmButton = panel.GetBuilder().Add(
                StringTable.ConfirmButtonName(),
                Widget.CommandCode.One,
                StringTable.EmptyText(),
                StringTable.GetString6148(),
                465.0f,
                55.0f,
                165.0f,
                45.0f
            );
            if (
                this.ConfirmButton != null
            ) {
                this.ConfirmButton.SetWordWrap(true);
                this.ConfirmButton.SetFont(
                    StringTable.FontName()
                );
                this.ConfirmButton.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.ConfirmButton.SetScale(1.0f, 1.0f);
                this.ConfirmButton.SetAlignment(
                    TextBlock.HorizontalAlign.Center
                );
            } else {
                ok = false;
            }
            // The name, email, status and clear controls share 480, 130 and 30. Their second
            // numbers are 120, 160, 275 and 310, which leaves room between 160 + 30 and 275 for
            // SubmitButton at 210 with 45.
            this.NameLabel = panel.GetBuilder().Add(
                StringTable.NameLabelName(),
                Widget.CommandCode.One,
                StringTable.EmptyText(),
                StringTable.NameLabelName(),
                480.0f,
                120.0f,
                130.0f,
                30.0f
            );
            if (
                this.NameLabel != null
            ) {
                this.NameLabel.SetFont(
                    StringTable.FontName()
                );
                this.NameLabel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.NameLabel.SetScale(0.9f, 0.9f);
                this.NameLabel.SetAlignment(
                    TextBlock.HorizontalAlign.Center
                );
            } else {
                ok = false;
            }
            this.EmailLabel = panel.GetBuilder().Add(
                StringTable.EmailLabelName(),
                Widget.CommandCode.One,
                StringTable.EmptyText(),
                StringTable.EmailLabelName(),
                480.0f,
                160.0f,
                130.0f,
                30.0f
            );
            if (
                this.EmailLabel != null
            ) {
                this.EmailLabel.SetFont(
                    StringTable.FontName()
                );
                this.EmailLabel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.EmailLabel.SetScale(0.9f, 0.9f);
                this.EmailLabel.SetAlignment(
                    TextBlock.HorizontalAlign.Center
                );
            } else {
                ok = false;
            }
            // HeaderLabel repeats the list's 15 and 435 and wraps words within a fourth number of
            // 45, which ends at 50, just before the list's 55.
            this.HeaderLabel = panel.GetBuilder().Add(
                StringTable.HeaderLabelName(),
                Widget.CommandCode.Nine,
                StringTable.EmptyText(),
                StringTable.Text29(),
                15.0f,
                5.0f,
                435.0f,
                45.0f
            );
            if (
                this.HeaderLabel != null
            ) {
                this.HeaderLabel.SetWordWrap(true);
                this.HeaderLabel.SetFont(
                    StringTable.FontName()
                );
                this.HeaderLabel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.HeaderLabel.SetScale(1.0f, 1.0f);
                this.HeaderLabel.SetAlignment(
                    TextBlock.HorizontalAlign.Center
                );
            } else {
                ok = false;
            }
            // In this layout and the three after it, both index labels are made read-only after
            // styling. Here they sit at 560 with second numbers 0 and 30.
            this.TopIndexLabel = panel.GetBuilder().Add(
                StringTable.GetString6150(),
                Widget.CommandCode.One,
                StringTable.EmptyText(),
                StringTable.GetString6151(),
                560.0f,
                0.0f,
                61.0f,
                25.0f
            );
            if (
                this.TopIndexLabel != null
            ) {
                this.TopIndexLabel.SetFont(
                    StringTable.FontName()
                );
                this.TopIndexLabel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.TopIndexLabel.SetScale(0.75f, 0.9f);
                this.TopIndexLabel.SetAlignment(
                    TextBlock.HorizontalAlign.Center
                );
                this.TopIndexLabel.MakeReadOnly();
            } else {
                ok = false;
            }
            this.BottomIndexLabel = panel.GetBuilder().Add(
                StringTable.GetString6152(),
                Widget.CommandCode.One,
                StringTable.EmptyText(),
                StringTable.GetString6153(),
                560.0f,
                30.0f,
                61.0f,
                25.0f
            );
            if (
                this.BottomIndexLabel != null
            ) {
                this.BottomIndexLabel.SetFont(
                    StringTable.FontName()
                );
                this.BottomIndexLabel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.BottomIndexLabel.SetScale(0.75f, 0.9f);
                this.BottomIndexLabel.SetAlignment(
                    TextBlock.HorizontalAlign.Center
                );
                this.BottomIndexLabel.MakeReadOnly();
            } else {
                ok = false;
            }
            // The footer starts at 0 with a third number of 635, close to the full 640 of the
            // panel options, and a second number of 395, past the list's 55 + 335 = 390.
            this.FooterLabel = panel.GetBuilder().Add(
                StringTable.FooterLabelName(),
                Widget.CommandCode.Two,
                StringTable.FooterStyle(),
                StringTable.FooterText(),
                0.0f,
                395.0f,
                635.0f,
                30.0f
            );
            if (
                this.FooterLabel != null
            ) {
                this.FooterLabel.SetFont(
                    StringTable.FontName()
                );
                this.FooterLabel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.FooterLabel.SetScale(1.0f, 1.0f);
                this.FooterLabel.SetAlignment(
                    TextBlock.HorizontalAlign.Center
                );
            } else {
                ok = false;
            }
            this.SubmitButton = panel.GetBuilder().Add(
                StringTable.GetString6154(),
                Widget.CommandCode.One,
                StringTable.EmptyText(),
                StringTable.GetString6154(),
                465.0f,
                210.0f,
                165.0f,
                45.0f
            );
            if (
                this.SubmitButton != null
            ) {
                this.SubmitButton.SetWordWrap(true);
                this.SubmitButton.SetFont(
                    StringTable.FontName()
                );
                this.SubmitButton.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.SubmitButton.SetScale(1.0f, 1.0f);
                this.SubmitButton.SetAlignment(
                    TextBlock.HorizontalAlign.Center
                );
            } else {
                ok = false;
            }
            this.ClearButton = panel.GetBuilder().Add(
                StringTable.GetString6156(),
                Widget.CommandCode.One,
                StringTable.EmptyText(),
                StringTable.GetString6157(),
                480.0f,
                310.0f,
                130.0f,
                30.0f
            );
            if (
                this.ClearButton != null
            ) {
                this.ClearButton.SetFont(
                    StringTable.FontName()
                );
                this.ClearButton.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.ClearButton.SetScale(0.9f, 0.9f);
                this.ClearButton.SetAlignment(
                    TextBlock.HorizontalAlign.Center
                );
            } else {
                ok = false;
            }
            this.StatusLabel = panel.GetBuilder().Add(
                StringTable.GetString6158(),
                Widget.CommandCode.One,
                StringTable.EmptyText(),
                StringTable.GetString6158(),
                480.0f,
                275.0f,
                130.0f,
                30.0f
            );
            if (
                this.StatusLabel != null
            ) {
                this.StatusLabel.SetFont(
                    StringTable.FontName()
                );
                this.StatusLabel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.StatusLabel.SetScale(0.9f, 0.9f);
                this.StatusLabel.SetAlignment(
                    TextBlock.HorizontalAlign.Center
                );
            } else {
                ok = false;
            }
            if (
                !ok
            ) {
                Log.Error(
                    StringTable.ControlCreateFailed()
                );
                return false;
            }
            return true;
        }
        /// <summary>
        /// Phone-landscape panel, with the same flow and failure handling as the other Create*Panel
        /// methods and BIY/BIZ of 55/425.
        /// </summary>
        public Panel CreatePhoneLandscapePanel(
                Workspace workspace
            ) {
            this.Panel = null;
            Panel.PageOptions options = new Panel.PageOptions {
                BIX = Panel.PageKind.Standard,
                BIx = 0.0f,
                BIY = 55.0f,
                BIy = 640.0f,
                BIZ = 425.0f,
                BIz = Panel.PageMode.Normal,
                BiA = true,
                Bia = false,
                BiB = true,
                BiC = StringTable.EmptyText(),
                BiF = StringTable.EmptyText(),
                BiG = null,
                Bic = StringTable.EmptyText(),
                BiD = StringTable.FontName(),
                Bib = StringTable.RootViewName(),
                Bie = StringTable.SkinName(),
                Bif = null,
                Big = null,
                BiH = null,
                Bih = null
            };
            workspace.SetLayout(DeviceProfile.Layout.PhoneLandscape);
            this.Panel = workspace.AddPanel(
                StringTable.PanelName(),
                ref options
            );
            if (
                this.Panel == null
            ) {
                Log.Error(
                    StringTable.PanelCreateFailed()
                );
                return null;
            }
            this.Panel.SetColour(
                1.0f,
                1.0f,
                1.0f,
                0.7f
            );
            this.Panel.SetScale(1.0f, 1.0f);
            this.Panel.SetAlignment(
                TextBlock.HorizontalAlign.Center
            );
            this.Panel.SetOffset(0.0f, 0.0f);
            bool built = this.BuildPhoneLandscapeControls(
                this.Panel
            );
            if (
                !built
            ) {
                Log.Error(
                    StringTable.ControlsFailed()
                );
            }
            this.Panel.SetOwner(this);
            return this.Panel;
        }
        /// <summary>
        /// Creates the phone-landscape controls. The list and header share 125 and 400, and
        /// ConfirmButton starts at 535 = 125 + 400 + 10. The email, name, status, clear and submit
        /// controls all start at 10.
        /// </summary>
        public bool BuildPhoneLandscapeControls(
                Panel panel
            ) {
            this.ItemList = null;
            this.ConfirmButton = null;
            this.NameLabel = null;
            this.EmailLabel = null;
            this.HeaderLabel = null;
            this.TopIndexLabel = null;
            this.BottomIndexLabel = null;
            this.FooterLabel = null;
            this.SubmitButton = null;
            this.ClearButton = null;
            this.StatusLabel = null;
            if (
                panel == null
            ) {
                Log.Error(
                    StringTable.PanelMissing()
                );
                return false;
            }
            bool ok = true;
            // The list's 125 + 400 ends at 525, and its second number 70 with 310 ends at 380,
            // just before the footer's 385.
            this.ItemList = panel.GetBuilder().Add(
                StringTable.RootViewName(),
                StringTable.EmptyText(),
                125.0f,
                70.0f,
                400.0f,
                310.0f
            );
            if (
                this.ItemList != null
            ) {
                ((Widget)this.ItemList).SetFont(
                    StringTable.FontName()
                );
                this.ItemList.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                ((Widget)this.ItemList).SetScale(1.0f, 1.0f);
                ((Widget)this.ItemList).SetAlignment(
                    TextBlock.HorizontalAlign.Center
                );
            } else {
                ok = false;
            }
            // ConfirmButton does not wrap here, unlike in the phone-portrait and tablet layouts.
            // Its 95 and 65 are copied by SubmitButton further down.
            this.ConfirmButton = panel.GetBuilder().Add(
                StringTable.ConfirmButtonName(),
                Widget.CommandCode.One,
                StringTable.EmptyText(),
                StringTable.GetString6148(),
                535.0f,
                70.0f,
                95.0f,
                65.0f
            );
            if (
                this.ConfirmButton != null
            ) {
                this.ConfirmButton.SetFont(
                    StringTable.FontName()
                );
                this.ConfirmButton.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.ConfirmButton.SetScale(1.0f, 1.0f);
                this.ConfirmButton.SetAlignment(
                    TextBlock.HorizontalAlign.Center
                );
            } else {
                ok = false;
            }
            // Name, email, status and clear all use 10, 80 and 50 here and wrap words. Their
            // second numbers, 65, 5, 125 and 185, step by 60, which clears each 50 with 10 to
            // spare.
            this.NameLabel = panel.GetBuilder().Add(
                StringTable.NameLabelName(),
                Widget.CommandCode.One,
                StringTable.EmptyText(),
                StringTable.NameLabelName(),
                10.0f,
                65.0f,
                80.0f,
                50.0f
            );
            if (
                this.NameLabel != null
            ) {
                this.NameLabel.SetWordWrap(true);
                this.NameLabel.SetFont(
                    StringTable.FontName()
                );
                this.NameLabel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.NameLabel.SetScale(0.9f, 0.9f);
                this.NameLabel.SetAlignment(
                    TextBlock.HorizontalAlign.Center
                );
            } else {
                ok = false;
            }
            this.EmailLabel = panel.GetBuilder().Add(
                StringTable.EmailLabelName(),
                Widget.CommandCode.One,
                StringTable.EmptyText(),
                StringTable.EmailLabelName(),
                10.0f,
                5.0f,
                80.0f,
                50.0f
            );
            if (
                this.EmailLabel != null
            ) {
                this.EmailLabel.SetWordWrap(true);
                this.EmailLabel.SetFont(
                    StringTable.FontName()
                );
                this.EmailLabel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.EmailLabel.SetScale(0.9f, 0.9f);
                this.EmailLabel.SetAlignment(
                    TextBlock.HorizontalAlign.Center
                );
            } else {
                ok = false;
            }
            // HeaderLabel does not wrap in this layout. Its fourth number, 65, is the largest of
            // the five headers and ends where ItemList's 70 begins, less 5.
            this.HeaderLabel = panel.GetBuilder().Add(
                StringTable.HeaderLabelName(),
                Widget.CommandCode.Nine,
                StringTable.EmptyText(),
                StringTable.Text29(),
                125.0f,
                0.0f,
                400.0f,
                65.0f
            );
            if (
                this.HeaderLabel != null
            ) {
                this.HeaderLabel.SetFont(
                    StringTable.FontName()
                );
                this.HeaderLabel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.HeaderLabel.SetScale(1.0f, 1.0f);
                this.HeaderLabel.SetAlignment(
                    TextBlock.HorizontalAlign.Center
                );
            } else {
                ok = false;
            }
            // The index labels sit at 25 with second numbers 255 and 285, below ClearButton's 185
            // + 50 = 235.
            this.TopIndexLabel = panel.GetBuilder().Add(
                StringTable.GetString6150(),
                Widget.CommandCode.One,
                StringTable.EmptyText(),
                StringTable.GetString6151(),
                25.0f,
                255.0f,
                61.0f,
                25.0f
            );
            if (
                this.TopIndexLabel != null
            ) {
                this.TopIndexLabel.SetFont(
                    StringTable.FontName()
                );
                this.TopIndexLabel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.TopIndexLabel.SetScale(0.75f, 0.9f);
                this.TopIndexLabel.SetAlignment(
                    TextBlock.HorizontalAlign.Center
                );
                this.TopIndexLabel.MakeReadOnly();
            } else {
                ok = false;
            }
            this.BottomIndexLabel = panel.GetBuilder().Add(
                StringTable.GetString6152(),
                Widget.CommandCode.One,
                StringTable.EmptyText(),
                StringTable.GetString6153(),
                25.0f,
                285.0f,
                61.0f,
                25.0f
            );
            if (
                this.BottomIndexLabel != null
            ) {
                this.BottomIndexLabel.SetFont(
                    StringTable.FontName()
                );
                this.BottomIndexLabel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.BottomIndexLabel.SetScale(0.75f, 0.9f);
                this.BottomIndexLabel.SetAlignment(
                    TextBlock.HorizontalAlign.Center
                );
                this.BottomIndexLabel.MakeReadOnly();
            } else {
                ok = false;
            }
            // This is the only footer with a 0.9 scale and a fourth number of 34; the other
            // layouts use 30 or 20.
            this.FooterLabel = panel.GetBuilder().Add(
                StringTable.FooterLabelName(),
                Widget.CommandCode.Two,
                StringTable.FooterStyle(),
                StringTable.FooterText(),
                5.0f,
                385.0f,
                630.0f,
                34.0f
            );
            if (
                this.FooterLabel != null
            ) {
                this.FooterLabel.SetFont(
                    StringTable.FontName()
                );
                this.FooterLabel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.FooterLabel.SetScale(0.9f, 0.9f);
                this.FooterLabel.SetAlignment(
                    TextBlock.HorizontalAlign.Center
                );
            } else {
                ok = false;
            }
            // SubmitButton copies ConfirmButton's 95 and 65 but starts at 10 with a second number
            // of 325, after the lower index label's 285 + 25 = 310.
            this.SubmitButton = panel.GetBuilder().Add(
                StringTable.GetString6154(),
                Widget.CommandCode.One,
                StringTable.EmptyText(),
                StringTable.GetString6154(),
                10.0f,
                325.0f,
                95.0f,
                65.0f
            );
            if (
                this.SubmitButton != null
            ) {
                this.SubmitButton.SetFont(
                    StringTable.FontName()
                );
                this.SubmitButton.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.SubmitButton.SetScale(1.0f, 1.0f);
                this.SubmitButton.SetAlignment(
                    TextBlock.HorizontalAlign.Center
                );
            } else {
                ok = false;
            }
            // ClearButton and StatusLabel wrap words here, as NameLabel and EmailLabel do. These
            // are the only layouts where they wrap.
            this.ClearButton = panel.GetBuilder().Add(
                StringTable.GetString6156(),
                Widget.CommandCode.One,
                StringTable.EmptyText(),
                StringTable.GetString6157(),
                10.0f,
                185.0f,
                80.0f,
                50.0f
            );
            if (
                this.ClearButton != null
            ) {
                this.ClearButton.SetWordWrap(true);
                this.ClearButton.SetFont(
                    StringTable.FontName()
                );
                this.ClearButton.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.ClearButton.SetScale(0.9f, 0.9f);
                this.ClearButton.SetAlignment(
                    TextBlock.HorizontalAlign.Center
                );
            } else {
                ok = false;
            }
            this.StatusLabel = panel.GetBuilder().Add(
                StringTable.GetString6158(),
                Widget.CommandCode.One,
                StringTable.EmptyText(),
                StringTable.GetString6158(),
                10.0f,
                125.0f,
                80.0f,
                50.0f
            );
            if (
                this.StatusLabel != null
            ) {
                this.StatusLabel.SetWordWrap(true);
                this.StatusLabel.SetFont(
                    StringTable.FontName()
                );
                this.StatusLabel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.StatusLabel.SetScale(0.9f, 0.9f);
                this.StatusLabel.SetAlignment(
                    TextBlock.HorizontalAlign.Center
                );
            } else {
                ok = false;
            }
            if (
                !ok
            ) {
                Log.Error(
                    StringTable.ControlCreateFailed()
                );
                return false;
            }
            return true;
        }
        /// <summary>
        /// Tablet-portrait panel with BIY/BIZ of 35/445. Its steps and failure handling match the
        /// other Create*Panel methods.
        /// </summary>
        public Panel CreateTabletPortraitPanel(
                Workspace workspace
            ) {
            this.Panel = null;
            Panel.PageOptions options = new Panel.PageOptions {
                BIX = Panel.PageKind.Standard,
                BIx = 0.0f,
                BIY = 35.0f,
                BIy = 640.0f,
                BIZ = 445.0f,
                BIz = Panel.PageMode.Normal,
                BiA = true,
                Bia = false,
                BiB = true,
                BiC = StringTable.EmptyText(),
                BiF = StringTable.EmptyText(),
                BiG = null,
                Bic = StringTable.EmptyText(),
                BiD = StringTable.FontName(),
                Bib = StringTable.RootViewName(),
                Bie = StringTable.SkinName(),
                Bif = null,
                Big = null,
                BiH = null,
                Bih = null
            };
            workspace.SetLayout(DeviceProfile.Layout.TabletPortrait);
            this.Panel = workspace.AddPanel(
                StringTable.PanelName(),
                ref options
            );
            if (
                this.Panel == null
            ) {
                Log.Error(
                    StringTable.PanelCreateFailed()
                );
                return null;
            }
            this.Panel.SetColour(
                1.0f,
                1.0f,
                1.0f,
                0.7f
            );
            this.Panel.SetScale(1.0f, 1.0f);
            this.Panel.SetAlignment(
                TextBlock.HorizontalAlign.Center
            );
            this.Panel.SetOffset(0.0f, 0.0f);
            bool built = this.BuildTabletPortraitControls(
                this.Panel
            );
            if (
                !built
            ) {
                Log.Error(
                    StringTable.ControlsFailed()
                );
            }
            this.Panel.SetOwner(this);
            return this.Panel;
        }
        /// <summary>
        /// Creates the tablet-portrait controls. The list and header share 170 and 300, ending at
        /// 470, and ConfirmButton starts at 480. The name, email, status and clear controls sit at
        /// 10 with second numbers 10, 40, 70 and 100, each using 100 and 20 as its last two
        /// numbers.
        /// </summary>
        public bool BuildTabletPortraitControls(
                Panel panel
            ) {
            this.ItemList = null;
            this.ConfirmButton = null;
            this.NameLabel = null;
            this.EmailLabel = null;
            this.HeaderLabel = null;
            this.TopIndexLabel = null;
            this.BottomIndexLabel = null;
            this.FooterLabel = null;
            this.SubmitButton = null;
            this.ClearButton = null;
            this.StatusLabel = null;
            if (
                panel == null
            ) {
                Log.Error(
                    StringTable.PanelMissing()
                );
                return false;
            }
            bool ok = true;
            this.ItemList = panel.GetBuilder().Add(
                StringTable.RootViewName(),
                StringTable.EmptyText(),
                170.0f,
                55.0f,
                300.0f,
                295.0f
            );
            if (
                this.ItemList != null
            ) {
                ((Widget)this.ItemList).SetFont(
                    StringTable.FontName()
                );
                this.ItemList.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                ((Widget)this.ItemList).SetScale(1.0f, 1.0f);
                ((Widget)this.ItemList).SetAlignment(
                    TextBlock.HorizontalAlign.Center
                );
            } else {
                ok = false;
            }
            // ConfirmButton and SubmitButton both use 120 and 30 and wrap words. The header also
            // wraps in this layout.
            this.ConfirmButton = panel.GetBuilder().Add(
                StringTable.ConfirmButtonName(),
                Widget.CommandCode.One,
                StringTable.EmptyText(),
                StringTable.GetString6148(),
                480.0f,
                55.0f,
                120.0f,
                30.0f
            );
            if (
                this.ConfirmButton != null
            ) {
                this.ConfirmButton.SetWordWrap(true);
                this.ConfirmButton.SetFont(
                    StringTable.FontName()
                );
                this.ConfirmButton.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.ConfirmButton.SetScale(1.0f, 1.0f);
                this.ConfirmButton.SetAlignment(
                    TextBlock.HorizontalAlign.Center
                );
            } else {
                ok = false;
            }
            this.NameLabel = panel.GetBuilder().Add(
                StringTable.NameLabelName(),
                Widget.CommandCode.One,
                StringTable.EmptyText(),
                StringTable.NameLabelName(),
                10.0f,
                10.0f,
                100.0f,
                20.0f
            );
            if (
                this.NameLabel != null
            ) {
                this.NameLabel.SetFont(
                    StringTable.FontName()
                );
                this.NameLabel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.NameLabel.SetScale(0.9f, 0.9f);
                this.NameLabel.SetAlignment(
                    TextBlock.HorizontalAlign.Center
                );
            } else {
                ok = false;
            }
            this.EmailLabel = panel.GetBuilder().Add(
                StringTable.EmailLabelName(),
                Widget.CommandCode.One,
                StringTable.EmptyText(),
                StringTable.EmailLabelName(),
                10.0f,
                40.0f,
                100.0f,
                20.0f
            );
            if (
                this.EmailLabel != null
            ) {
                this.EmailLabel.SetFont(
                    StringTable.FontName()
                );
                this.EmailLabel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.EmailLabel.SetScale(0.9f, 0.9f);
                this.EmailLabel.SetAlignment(
                    TextBlock.HorizontalAlign.Center
                );
            } else {
                ok = false;
            }
            this.HeaderLabel = panel.GetBuilder().Add(
                StringTable.HeaderLabelName(),
                Widget.CommandCode.Nine,
                StringTable.EmptyText(),
                StringTable.Text29(),
                170.0f,
                10.0f,
                300.0f,
                30.0f
            );
            if (
                this.HeaderLabel != null
            ) {
                this.HeaderLabel.SetWordWrap(true);
                this.HeaderLabel.SetFont(
                    StringTable.FontName()
                );
                this.HeaderLabel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.HeaderLabel.SetScale(1.0f, 1.0f);
                this.HeaderLabel.SetAlignment(
                    TextBlock.HorizontalAlign.Center
                );
            } else {
                ok = false;
            }
            // The index labels continue below that column at 15, with second numbers 130 and 160,
            // read-only as in the phone layouts.
            this.TopIndexLabel = panel.GetBuilder().Add(
                StringTable.GetString6150(),
                Widget.CommandCode.One,
                StringTable.EmptyText(),
                StringTable.GetString6151(),
                15.0f,
                130.0f,
                61.0f,
                25.0f
            );
            if (
                this.TopIndexLabel != null
            ) {
                this.TopIndexLabel.SetFont(
                    StringTable.FontName()
                );
                this.TopIndexLabel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.TopIndexLabel.SetScale(0.75f, 0.9f);
                this.TopIndexLabel.SetAlignment(
                    TextBlock.HorizontalAlign.Center
                );
                this.TopIndexLabel.MakeReadOnly();
            } else {
                ok = false;
            }
            this.BottomIndexLabel = panel.GetBuilder().Add(
                StringTable.GetString6152(),
                Widget.CommandCode.One,
                StringTable.EmptyText(),
                StringTable.GetString6153(),
                15.0f,
                160.0f,
                61.0f,
                25.0f
            );
            if (
                this.BottomIndexLabel != null
            ) {
                this.BottomIndexLabel.SetFont(
                    StringTable.FontName()
                );
                this.BottomIndexLabel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.BottomIndexLabel.SetScale(0.75f, 0.9f);
                this.BottomIndexLabel.SetAlignment(
                    TextBlock.HorizontalAlign.Center
                );
                this.BottomIndexLabel.MakeReadOnly();
            } else {
                ok = false;
            }
            // Footer 10 + 620 = 630 and SubmitButton 260 + 120 = 380 both have a midpoint of 320,
            // matching the desktop layout.
            this.FooterLabel = panel.GetBuilder().Add(
                StringTable.FooterLabelName(),
                Widget.CommandCode.Two,
                StringTable.FooterStyle(),
                StringTable.FooterText(),
                10.0f,
                370.0f,
                620.0f,
                20.0f
            );
            if (
                this.FooterLabel != null
            ) {
                this.FooterLabel.SetFont(
                    StringTable.FontName()
                );
                this.FooterLabel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.FooterLabel.SetScale(1.0f, 1.0f);
                this.FooterLabel.SetAlignment(
                    TextBlock.HorizontalAlign.Center
                );
            } else {
                ok = false;
            }
            this.SubmitButton = panel.GetBuilder().Add(
                StringTable.GetString6154(),
                Widget.CommandCode.One,
                StringTable.EmptyText(),
                StringTable.GetString6154(),
                260.0f,
                400.0f,
                120.0f,
                30.0f
            );
            if (
                this.SubmitButton != null
            ) {
                this.SubmitButton.SetWordWrap(true);
                this.SubmitButton.SetFont(
                    StringTable.FontName()
                );
                this.SubmitButton.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.SubmitButton.SetScale(1.0f, 1.0f);
                this.SubmitButton.SetAlignment(
                    TextBlock.HorizontalAlign.Center
                );
            } else {
                ok = false;
            }
            this.ClearButton = panel.GetBuilder().Add(
                StringTable.GetString6156(),
                Widget.CommandCode.One,
                StringTable.EmptyText(),
                StringTable.GetString6157(),
                10.0f,
                100.0f,
                100.0f,
                20.0f
            );
            if (
                this.ClearButton != null
            ) {
                this.ClearButton.SetFont(
                    StringTable.FontName()
                );
                this.ClearButton.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.ClearButton.SetScale(0.9f, 0.9f);
                this.ClearButton.SetAlignment(
                    TextBlock.HorizontalAlign.Center
                );
            } else {
                ok = false;
            }
            this.StatusLabel = panel.GetBuilder().Add(
                StringTable.GetString6158(),
                Widget.CommandCode.One,
                StringTable.EmptyText(),
                StringTable.GetString6158(),
                10.0f,
                70.0f,
                100.0f,
                20.0f
            );
            if (
                this.StatusLabel != null
            ) {
                this.StatusLabel.SetFont(
                    StringTable.FontName()
                );
                this.StatusLabel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.StatusLabel.SetScale(0.9f, 0.9f);
                this.StatusLabel.SetAlignment(
                    TextBlock.HorizontalAlign.Center
                );
            } else {
                ok = false;
            }
            if (
                !ok
            ) {
                Log.Error(
                    StringTable.ControlCreateFailed()
                );
                return false;
            }
            return true;
        }
        /// <summary>
        /// Tablet-landscape panel with BIY/BIZ of 40/440. Its flow and failure handling match the
        /// other Create*Panel methods.
        /// </summary>
        public Panel CreateTabletLandscapePanel(
                Workspace workspace
            ) {
            this.Panel = null;
            Panel.PageOptions options = new Panel.PageOptions {
                BIX = Panel.PageKind.Standard,
                BIx = 0.0f,
                BIY = 40.0f,
                BIy = 640.0f,
                BIZ = 440.0f,
                BIz = Panel.PageMode.Normal,
                BiA = true,
                Bia = false,
                BiB = true,
                BiC = StringTable.EmptyText(),
                BiF = StringTable.EmptyText(),
                BiG = null,
                Bic = StringTable.EmptyText(),
                BiD = StringTable.FontName(),
                Bib = StringTable.RootViewName(),
                Bie = StringTable.SkinName(),
                Bif = null,
                Big = null,
                BiH = null,
                Bih = null
            };
            workspace.SetLayout(DeviceProfile.Layout.TabletLandscape);
            this.Panel = workspace.AddPanel(
                StringTable.PanelName(),
                ref options
            );
            if (
                this.Panel == null
            ) {
                Log.Error(
                    StringTable.PanelCreateFailed()
                );
                return null;
            }
            this.Panel.SetColour(
                1.0f,
                1.0f,
                1.0f,
                0.7f
            );
            this.Panel.SetScale(1.0f, 1.0f);
            this.Panel.SetAlignment(
                TextBlock.HorizontalAlign.Center
            );
            this.Panel.SetOffset(0.0f, 0.0f);
            bool built = this.BuildTabletLandscapeControls(
                this.Panel
            );
            if (
                !built
            ) {
                Log.Error(
                    StringTable.ControlsFailed()
                );
            }
            this.Panel.SetOwner(this);
            return this.Panel;
        }
        /// <summary>
        /// Creates the tablet-landscape controls. The name, email, status and clear controls reuse
        /// the tablet-portrait numbers at 10. The index labels move from 15 to 10. The list and
        /// header use 190 and 260, ending at 450, and ConfirmButton starts at 460.
        /// </summary>
        public bool BuildTabletLandscapeControls(
                Panel panel
            ) {
            this.ItemList = null;
            this.ConfirmButton = null;
            this.NameLabel = null;
            this.EmailLabel = null;
            this.HeaderLabel = null;
            this.TopIndexLabel = null;
            this.BottomIndexLabel = null;
            this.FooterLabel = null;
            this.SubmitButton = null;
            this.ClearButton = null;
            this.StatusLabel = null;
            if (
                panel == null
            ) {
                Log.Error(
                    StringTable.PanelMissing()
                );
                return false;
            }
            bool ok = true;
            this.ItemList = panel.GetBuilder().Add(
                StringTable.RootViewName(),
                StringTable.EmptyText(),
                190.0f,
                50.0f,
                260.0f,
                300.0f
            );
            if (
                this.ItemList != null
            ) {
                ((Widget)this.ItemList).SetFont(
                    StringTable.FontName()
                );
                this.ItemList.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                ((Widget)this.ItemList).SetScale(1.0f, 1.0f);
                ((Widget)this.ItemList).SetAlignment(
                    TextBlock.HorizontalAlign.Center
                );
            } else {
                ok = false;
            }
            // ConfirmButton and SubmitButton share 100 and 35 and both wrap words. The header in
            // this layout does not wrap.
            this.ConfirmButton = panel.GetBuilder().Add(
                StringTable.ConfirmButtonName(),
                Widget.CommandCode.One,
                StringTable.EmptyText(),
                StringTable.GetString6148(),
                460.0f,
                50.0f,
                100.0f,
                35.0f
            );
            if (
                this.ConfirmButton != null
            ) {
                this.ConfirmButton.SetWordWrap(true);
                this.ConfirmButton.SetFont(
                    StringTable.FontName()
                );
                this.ConfirmButton.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.ConfirmButton.SetScale(1.0f, 1.0f);
                this.ConfirmButton.SetAlignment(
                    TextBlock.HorizontalAlign.Center
                );
            } else {
                ok = false;
            }
            this.NameLabel = panel.GetBuilder().Add(
                StringTable.NameLabelName(),
                Widget.CommandCode.One,
                StringTable.EmptyText(),
                StringTable.NameLabelName(),
                10.0f,
                10.0f,
                100.0f,
                20.0f
            );
            if (
                this.NameLabel != null
            ) {
                this.NameLabel.SetFont(
                    StringTable.FontName()
                );
                this.NameLabel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.NameLabel.SetScale(0.9f, 0.9f);
                this.NameLabel.SetAlignment(
                    TextBlock.HorizontalAlign.Center
                );
            } else {
                ok = false;
            }
            this.EmailLabel = panel.GetBuilder().Add(
                StringTable.EmailLabelName(),
                Widget.CommandCode.One,
                StringTable.EmptyText(),
                StringTable.EmailLabelName(),
                10.0f,
                40.0f,
                100.0f,
                20.0f
            );
            if (
                this.EmailLabel != null
            ) {
                this.EmailLabel.SetFont(
                    StringTable.FontName()
                );
                this.EmailLabel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.EmailLabel.SetScale(0.9f, 0.9f);
                this.EmailLabel.SetAlignment(
                    TextBlock.HorizontalAlign.Center
                );
            } else {
                ok = false;
            }
            // HeaderLabel reuses the list's 190 and 260, so the two share their first and third
            // numbers, and sits at 10, above the list's 50.
            this.HeaderLabel = panel.GetBuilder().Add(
                StringTable.HeaderLabelName(),
                Widget.CommandCode.Nine,
                StringTable.EmptyText(),
                StringTable.Text29(),
                190.0f,
                10.0f,
                260.0f,
                30.3f
            );
            if (
                this.HeaderLabel != null
            ) {
                this.HeaderLabel.SetFont(
                    StringTable.FontName()
                );
                this.HeaderLabel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.HeaderLabel.SetScale(1.0f, 1.0f);
                this.HeaderLabel.SetAlignment(
                    TextBlock.HorizontalAlign.Center
                );
            } else {
                ok = false;
            }
            this.TopIndexLabel = panel.GetBuilder().Add(
                StringTable.GetString6150(),
                Widget.CommandCode.One,
                StringTable.EmptyText(),
                StringTable.GetString6151(),
                10.0f,
                130.0f,
                61.0f,
                25.0f
            );
            if (
                this.TopIndexLabel != null
            ) {
                this.TopIndexLabel.SetFont(
                    StringTable.FontName()
                );
                this.TopIndexLabel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.TopIndexLabel.SetScale(0.75f, 0.9f);
                this.TopIndexLabel.SetAlignment(
                    TextBlock.HorizontalAlign.Center
                );
                this.TopIndexLabel.MakeReadOnly();
            } else {
                ok = false;
            }
            this.BottomIndexLabel = panel.GetBuilder().Add(
                StringTable.GetString6152(),
                Widget.CommandCode.One,
                StringTable.EmptyText(),
                StringTable.GetString6153(),
                10.0f,
                160.0f,
                61.0f,
                25.0f
            );
            if (
                this.BottomIndexLabel != null
            ) {
                this.BottomIndexLabel.SetFont(
                    StringTable.FontName()
                );
                this.BottomIndexLabel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.BottomIndexLabel.SetScale(0.75f, 0.9f);
                this.BottomIndexLabel.SetAlignment(
                    TextBlock.HorizontalAlign.Center
                );
                this.BottomIndexLabel.MakeReadOnly();
            } else {
                ok = false;
            }
            // Footer 40 + 560 = 600 and SubmitButton 270 + 100 = 370 again both have a midpoint of
            // 320.
            this.FooterLabel = panel.GetBuilder().Add(
                StringTable.FooterLabelName(),
                Widget.CommandCode.Two,
                StringTable.FooterStyle(),
                StringTable.FooterText(),
                40.0f,
                370.0f,
                560.0f,
                20.0f
            );
            if (
                this.FooterLabel != null
            ) {
                this.FooterLabel.SetFont(
                    StringTable.FontName()
                );
                this.FooterLabel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.FooterLabel.SetScale(1.0f, 1.0f);
                this.FooterLabel.SetAlignment(
                    TextBlock.HorizontalAlign.Center
                );
            } else {
                ok = false;
            }
            this.SubmitButton = panel.GetBuilder().Add(
                StringTable.GetString6154(),
                Widget.CommandCode.One,
                StringTable.EmptyText(),
                StringTable.GetString6154(),
                270.0f,
                395.0f,
                100.0f,
                35.0f
            );
            if (
                this.SubmitButton != null
            ) {
                this.SubmitButton.SetWordWrap(true);
                this.SubmitButton.SetFont(
                    StringTable.FontName()
                );
                this.SubmitButton.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.SubmitButton.SetScale(1.0f, 1.0f);
                this.SubmitButton.SetAlignment(
                    TextBlock.HorizontalAlign.Center
                );
            } else {
                ok = false;
            }
            // ClearButton and StatusLabel here have the same numbers and scale as in the
            // tablet-portrait layout: 10 with 100 and 20, at second numbers 100 and 70.
            this.ClearButton = panel.GetBuilder().Add(
                StringTable.GetString6156(),
                Widget.CommandCode.One,
                StringTable.EmptyText(),
                StringTable.GetString6157(),
                10.0f,
                100.0f,
                100.0f,
                20.0f
            );
            if (
                this.ClearButton != null
            ) {
                this.ClearButton.SetFont(
                    StringTable.FontName()
                );
                this.ClearButton.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.ClearButton.SetScale(0.9f, 0.9f);
                this.ClearButton.SetAlignment(
                    TextBlock.HorizontalAlign.Center
                );
            } else {
                ok = false;
            }
            this.StatusLabel = panel.GetBuilder().Add(
                StringTable.GetString6158(),
                Widget.CommandCode.One,
                StringTable.EmptyText(),
                StringTable.GetString6158(),
                10.0f,
                70.0f,
                100.0f,
                20.0f
            );
            if (
                this.StatusLabel != null
            ) {
                this.StatusLabel.SetFont(
                    StringTable.FontName()
                );
                this.StatusLabel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.StatusLabel.SetScale(0.9f, 0.9f);
                this.StatusLabel.SetAlignment(
                    TextBlock.HorizontalAlign.Center
                );
            } else {
                ok = false;
            }
            if (
                !ok
            ) {
                Log.Error(
                    StringTable.ControlCreateFailed()
                );
                return false;
            }
            return true;
        }
        /// <summary>
        /// Drops every reference this layout holds to its workspace, panel and eleven controls;
        /// both constructors call it first. Only the fields are nulled: no call is made on the
        /// panel or workspace. CurrentScreen and Host keep their values.
        /// </summary>
        public override void A() {
            this.RootView = null;
            this.Panel = null;
            this.ItemList = null;
            this.ConfirmButton = null;
            this.NameLabel = null;
            this.EmailLabel = null;
            this.HeaderLabel = null;
            this.TopIndexLabel = null;
            this.BottomIndexLabel = null;
            this.FooterLabel = null;
            this.SubmitButton = null;
            this.ClearButton = null;
            this.StatusLabel = null;
        }
    }
}
