/*
 * Builds a page of one title label, five right-aligned captions and five buttons, with separate
 * hard-coded geometry for desktop, phone portrait, phone landscape, tablet portrait and tablet
 * landscape. A context is attached through a constructor, Attach or AttachWithRenderer, which sets
 * Host and derives Surface from it. A(GuiManager) or CreatePage gets a workspace from a view
 * factory and picks a panel builder by the manager's layout. That builder creates MainPanel and
 * calls the matching controls builder. The widget fields are shared state that each controls
 * builder nulls and refills, and ApplyLayout reruns a controls builder on an existing panel.
 */
using App.Sessions;
using App.Screens2;
using App.Toolkit;
using Core;
using DeviceProfile = Core.DeviceProfile;
using Resources;

namespace App.Screens {
    /// <summary>
    /// Screen with a title, captions and toggles, laid out per device layout
    /// </summary>
    public class SoundOptionsScreenLayout : ScreenBase {
        /// <summary>
        /// Device profile of the host
        /// </summary>
        public DeviceProfile Surface = null;
        /// <summary>
        /// Workspace holding the page
        /// </summary>
        public Workspace Page;
        /// <summary>
        /// Main panel
        /// </summary>
        public Panel MainPanel;
        /// <summary>
        /// Title label
        /// </summary>
        public Widget TitleLabel;
        /// <summary>
        /// Caption beside the first toggle
        /// </summary>
        public Widget TitleCaption;
        /// <summary>
        /// First toggle
        /// </summary>
        public ButtonControl ToggleOne;
        /// <summary>
        /// Caption beside the second toggle
        /// </summary>
        public Widget CaptionOne;
        /// <summary>
        /// Second toggle
        /// </summary>
        public ButtonControl ToggleTwo;
        /// <summary>
        /// Caption beside the third toggle
        /// </summary>
        public Widget CaptionTwo;
        /// <summary>
        /// Third toggle
        /// </summary>
        public ButtonControl ToggleThree;
        /// <summary>
        /// Caption beside the fourth toggle
        /// </summary>
        public Widget CaptionThree;
        /// <summary>
        /// Fourth toggle
        /// </summary>
        public ButtonControl ToggleFour;
        /// <summary>
        /// Caption beside the fifth toggle
        /// </summary>
        public Widget CaptionFour;
        /// <summary>
        /// Fifth toggle
        /// </summary>
        public ButtonControl ToggleFive;

        /// <summary>
        /// Initialize
        /// </summary>
        /// <param name="parent">GUI manager</param>
        /// <param name="information">Screen context</param>
        public SoundOptionsScreenLayout(GuiManager parent, ScreenContext information) : base(parent, information) {
            // Surface starts null and is filled only from Host, either inside Attach or by the
            // check below, so a screen built without a usable host keeps it null.
            Surface = null;
            // Calls the clearing override at the bottom of this class, so Page, MainPanel and all
            // eleven widget fields are null before any context is attached or any page is built.
            A();
            // A null context is allowed here. The constructor skips Attach, whose assertion would
            // reject it, and the screen stays unattached until Attach or AttachWithRenderer is
            // called later.
            if (information != null) {
                Attach(information);
            }
            // Reads Host even when Attach was skipped, so a Host set elsewhere still fills
            // Surface. When Attach did run, this stores the same Host.vP value again.
            if (Host != null) {
                Surface = Host.vP;
            }
        }

        /// <summary>
        /// Initialize
        /// </summary>
        /// <param name="information">Screen context</param>
        public SoundOptionsScreenLayout(ScreenContext information) : base(information) {
            // Follows the same steps as the constructor above. The only difference is the base
            // constructor it chains to, which receives no GUI manager.
            Surface = null;
            A();
            if (information != null) {
                Attach(information);
            }
            if (Host != null) {
                Surface = Host.vP;
            }
        }

        /// <summary>
        /// Attach the screen context
        /// </summary>
        /// <param name="information">Screen context</param>
        public void Attach(ScreenContext information) {
            // Precondition: the context and the host it returns must both be non-null. The lines
            // below call GetHost() and read Host.vP with no further checks.
            Log.Assert(information != null && information.GetHost() != null, StringTable.Text29());
            // The base class attaches the context first. Host and Surface are then taken straight
            // from the context, so after this call they match information.GetHost() whatever the
            // base step stored.
            base.Attach(information);
            Host = information.GetHost();
            // Surface is derived from the host each time a context is attached, so attaching a
            // different context replaces it.
            Surface = Host.vP;
        }

        /// <summary>
        /// Attach the screen context and bind it to the renderer
        /// </summary>
        /// <param name="information">Screen context</param>
        /// <param name="parent">Renderer input</param>
        /// <returns>If you have completed normally, it will become true</returns>
        public bool AttachWithRenderer(ScreenContext information, InputEvent parent) {
            // Only the context is checked here; the host check runs again inside Attach.
            Log.Assert(information != null, StringTable.Text29());
            Attach(information);
            // The result is whatever the context's Bind returns for this input and this screen.
            // Attach returns nothing, so a false result can come only from Bind.
            return information.Bind(parent, this);
        }

        /// <summary>
        /// Handles data
        /// </summary>
        /// <param name="delta_time">Data</param>
        public override void A(object delta_time) {}

        /// <summary>
        /// Called on reset
        /// </summary>
        public override void a() {}

        /// <summary>
        /// Handles a message
        /// </summary>
        /// <param name="key_event_args">Message</param>
        public override void A(Message key_event_args) { }

        /// <summary>
        /// Handles a control action
        /// </summary>
        /// <param name="control">Control</param>
        /// <param name="event">Request</param>
        /// <returns>Always false</returns>
        public override bool A(Widget control, Widget.PendingRequest @event) {
            // Returns false for every widget and request without inspecting either. The captions
            // built below are given commands, but this method does nothing with them.
            return false;
        }

        /// <summary>
        /// Build the page for the manager's layout
        /// </summary>
        /// <param name="screen">GUI manager</param>
        /// <returns>Returns true if the page was built</returns>
        public override bool A(GuiManager screen) {
            // A null manager is logged and reported as false here instead of being passed on, even
            // though CreatePage makes the same check.
            if(screen == null) {
                Log.Error(StringTable.MissingManagerText());
                return false;
            }
            // The manager's own view factory is passed in. If it is null, CreatePage asks the same
            // manager again and logs a missing-factory error if it is still null. Only a null
            // workspace counts as failure, because CreatePage returns the workspace even when the
            // panel builder fails. So true does not guarantee that MainPanel is set.
            if(CreatePage(screen, screen.GetViewFactory()) == null) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Build the page for the manager's layout
        /// </summary>
        /// <param name="screen">GUI manager</param>
        /// <param name="viewpoint">View factory to use</param>
        /// <returns>Workspace</returns>
        public Workspace CreatePage(GuiManager screen, ViewFactory viewpoint) {
            // Page is reset first, so every early return below leaves it null instead of pointing
            // at an older workspace. It is set again only on the success path at the end.
            Page = null;
            // The same null-manager check as in A(GuiManager), applied again because CreatePage is
            // public and can be called on its own.
            if(screen == null) {
                Log.Error(StringTable.MissingManagerText());
                return null;
            }
            // An explicit factory takes priority. The method falls back to the manager's factory
            // only when that argument is null, and gives up only when both are null.
            ViewFactory viewpoint_writer;
            if(viewpoint != null) {
                viewpoint_writer = viewpoint;
            }
            else {
                // Fallback lookup. When reached from A(GuiManager) with a null factory, this asks
                // the manager a second time and logs the missing-factory error if the result is
                // still null.
                viewpoint_writer = screen.GetViewFactory();
                if(viewpoint_writer == null) {
                    Log.Error(StringTable.MissingFactoryText());
                    return null;
                }
            }
            // The workspace name comes from the string table, so every page built here uses the
            // same name.
            Workspace board = viewpoint_writer.CreateWorkspace(StringTable.PageNameText());
            if(board != null) {
                // Records whether a panel builder has run, so the fallback checks further down act
                // only when none of the five direct matches fired.
                bool is_layout_recreated = false;
                // The workspace first takes the manager's layout as it is. Each panel builder then
                // sets its own layout again, so the desktop fallback below overwrites an
                // unrecognised layout with Desktop.
                board.SetLayout(screen.GetLayout());
                // The five checks compare against distinct layout values and are not chained with
                // else. When GetLayout returns the same value on each call, at most one of them
                // builds a panel. The Panel each builder returns is not checked, so a failed panel
                // still leaves this method returning the workspace.
                if(screen.GetLayout() == DeviceProfile.Layout.Desktop) {
                    BuildDesktopPanel(board);
                    is_layout_recreated = true;
                }
                if(screen.GetLayout() == DeviceProfile.Layout.PhonePortrait) {
                    BuildPhonePortraitPanel(board);
                    is_layout_recreated = true;
                }
                if(screen.GetLayout() == DeviceProfile.Layout.PhoneLandscape) {
                    BuildPhoneLandscapePanel(board);
                    is_layout_recreated = true;
                }
                if(screen.GetLayout() == DeviceProfile.Layout.TabletPortrait) {
                    BuildTabletPortraitPanel(board);
                    is_layout_recreated = true;
                }
                if(screen.GetLayout() == DeviceProfile.Layout.TabletLandscape) {
                    BuildTabletLandscapePanel(board);
                    is_layout_recreated = true;
                }
                // These two checks run only when no branch above built a panel. A layout that then
                // reads as TabletPortrait gets the phone portrait panel, and one that reads as
                // TabletLandscape gets the phone landscape panel.
                if(!is_layout_recreated && screen.GetLayout() == DeviceProfile.Layout.TabletPortrait) {
                    BuildPhonePortraitPanel(board);
                    is_layout_recreated = true;
                }
                if(!is_layout_recreated && screen.GetLayout() == DeviceProfile.Layout.TabletLandscape) {
                    BuildPhoneLandscapePanel(board);
                    is_layout_recreated = true;
                }
                // Any layout not handled above, such as a value outside the five named ones, gets
                // the desktop panel, whose builder also switches the workspace layout to Desktop.
                if(!is_layout_recreated) {
                    BuildDesktopPanel(board);
                    is_layout_recreated = true;
                }
            }
            else {
                // When the factory cannot create a workspace, the failure is logged and the method
                // returns null, leaving Page null from the reset at the top.
                Log.Error(StringTable.GetString6065());
                return null;
            }
            // Page is stored only on this path, after a panel builder has run. It holds the
            // workspace even if building the panel or its controls failed.
            Page = board;
            return board;
        }

        /// <summary>
        /// Create control information
        /// </summary>
        /// <param name="layout">Layout</param>
        /// <param name="control">Panel</param>
        /// <returns>If you have completed normally, it will become true</returns>
        public bool ApplyLayout(DeviceProfile.Layout layout, Panel control) {
            // A missing panel is logged at info level with a null entry and returns false. No
            // widget field is touched in that case, unlike the controls builders, which clear all
            // of them before their own null check.
            if(control == null) {
                Log.Info((Log.LogEntry)null);
                return false;
            }
            // Uses the same dispatch as CreatePage but calls the controls builders directly on the
            // given panel. No new workspace or panel is created, and no workspace layout is
            // changed.
            bool is_layout_recreated = false;
            if(layout == DeviceProfile.Layout.Desktop) {
                BuildDesktopControls(control);
                is_layout_recreated = true;
            }
            if(layout == DeviceProfile.Layout.PhonePortrait) {
                BuildPhonePortraitControls(control);
                is_layout_recreated = true;
            }
            if(layout == DeviceProfile.Layout.PhoneLandscape) {
                BuildPhoneLandscapeControls(control);
                is_layout_recreated = true;
            }
            if(layout == DeviceProfile.Layout.TabletPortrait) {
                BuildTabletPortraitControls(control);
                is_layout_recreated = true;
            }
            if(layout == DeviceProfile.Layout.TabletLandscape) {
                BuildTabletLandscapeControls(control);
                is_layout_recreated = true;
            }
            if(!is_layout_recreated && layout == DeviceProfile.Layout.TabletPortrait) {
                BuildPhonePortraitControls(control);
                is_layout_recreated = true;
            }
            if(!is_layout_recreated && layout == DeviceProfile.Layout.TabletLandscape) {
                BuildPhoneLandscapeControls(control);
                is_layout_recreated = true;
            }
            // Unrecognised layouts fall back to the desktop controls, so on every path that
            // reaches the return below the flag is true.
            if(!is_layout_recreated) {
                BuildDesktopControls(control);
                is_layout_recreated = true;
            }
            // The controls builder's own result is discarded. True means only that a builder ran
            // on a non-null panel, not that all eleven widgets were created.
            return is_layout_recreated;
        }

        /// <summary>
        /// Create control information
        /// </summary>
        /// <param name="board">Workspace</param>
        /// <returns>Panel</returns>
        public Panel BuildDesktopPanel(Workspace board) {
            // MainPanel is cleared first, so that if AddPanel fails the field is null instead of
            // holding the panel from an earlier build.
            MainPanel = null;
            // Options passed to AddPanel by reference. For desktop the four floats are 0, 0, 640
            // and 480, every flag is false, the default style and font are used and no strings are
            // given. The tablet builders use the same set, while the phone builders change the
            // second and fourth floats and fill in the flags and strings.
            Panel.PageOptions board_argument = new Panel.PageOptions() {
                BIX = Panel.PageKind.Standard,
                BIx = 0.0f,
                BIY = 0.0f,
                BIy = 640.0f,
                BIZ = 480.0f,
                BIz = Panel.PageMode.Normal,
                BiA = false,
                Bia = false,
                BiB = false,
                BiC = StringTable.DefaultStyleText(),
                BiF = null,
                BiG = null,
                Bic = StringTable.DefaultStyleText(),
                BiD = StringTable.DefaultFontText(),
                Bib = null,
                Bie = null,
                Bif = null,
                Big = null,
                BiH = null,
                Bih = null
            };
            // The board parameter is not null-checked, so callers must pass a non-null workspace;
            // CreatePage calls this only after confirming one exists. Setting the layout here
            // overrides the value CreatePage stored, which matters when this builder runs as the
            // fallback for an unknown layout.
            board.SetLayout(DeviceProfile.Layout.Desktop);
            // The options are passed by ref, so AddPanel may read and change them. They are not
            // used again in this method.
            MainPanel = board.AddPanel(StringTable.PanelNameText(), ref board_argument);
            // Without a panel there is nothing to build controls on, so the method logs and
            // returns null. The widget fields then keep whatever they held before, because only
            // the controls builders clear them.
            if(MainPanel == null) {
                Log.Error(StringTable.PanelFailedText());
                return null;
            }
            // Desktop and tablet panels use full opacity and left alignment, while both phone
            // builders use 0.7 alpha and centred alignment.
            MainPanel.SetColour(1.0f, 1.0f, 1.0f, 1.0f);
            MainPanel.SetScale(1.0f, 1.0f);
            MainPanel.SetAlignment(TextBlock.HorizontalAlign.Left);
            MainPanel.SetOffset(0.0f, 0.0f);
            // A failed controls build is logged but does not stop the method. The panel is still
            // owned and returned, and some widget fields may be null while others are set.
            if(!BuildDesktopControls(MainPanel)) {
                Log.Error(StringTable.ControlsFailedText());
            }
            // Ownership is set after the controls exist, both on success and on partial failure.
            MainPanel.SetOwner(this);
            return MainPanel;
        }

        /// <summary>
        /// Create control information
        /// </summary>
        /// <param name="control">Panel</param>
        /// <returns>If you have completed normally, it will become true</returns>
        public bool BuildDesktopControls(Panel control) {
            // All eleven widget fields are nulled first. After this method each field holds either
            // a widget from this call or null, and nothing from an earlier layout's build
            // survives, even when the panel turns out to be null.
            TitleLabel = null;
            TitleCaption = null;
            ToggleOne = null;
            CaptionOne = null;
            ToggleTwo = null;
            CaptionTwo = null;
            ToggleThree = null;
            CaptionThree = null;
            ToggleFour = null;
            CaptionFour = null;
            ToggleFive = null;
            // With no panel, every widget field has already been cleared, so the screen is left
            // with no controls at all.
            if(control == null) {
                Log.Error(StringTable.MissingPanelText());
                return false;
            }
            // Starts true and is only ever set to false. Each failed creation below clears it, but
            // the method keeps going, so later widgets are still created and one failure does not
            // hide the others.
            bool is_created = true;
            // The title label is the only widget with no SetEnabled or SetCommand call, and it
            // uses the title style instead of the default one. On desktop its four values are 120,
            // 155, 400 and 170. Every widget gets the same name and text strings in all five
            // builders, except the text of ToggleOne.
            TitleLabel = control.GetControls().AddLabel(
                StringTable.TitleNameText(), 
                Widget.CommandCode.Two, 
                StringTable.TitleStyleText(), 
                StringTable.Text29(), 
                120.0f, 
                155.0f, 
                400.0f, 
                170.0f
            );
            if(TitleLabel != null) {
                TitleLabel.SetFont(StringTable.FontText());
                TitleLabel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                TitleLabel.SetScale(1.0f, 1.0f);
                TitleLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                is_created = false;
            }
            // From here on, widgets come in caption and button pairs that share their second
            // value: 170 for this caption and ToggleOne, then 290, 260, 230 and 200. Each
            // caption's first value plus its third meets the button's first value, for example 125
            // + 145 = 270.
            TitleCaption = control.GetControls().AddLabel(
                StringTable.GetString6066(), 
                Widget.CommandCode.Two, 
                StringTable.DefaultStyleText(), 
                StringTable.GetString6067(), 
                125.0f, 
                170.0f, 
                145.0f, 
                20.0f
            );
            // Captions are right-aligned, unlike the centred title and buttons, and each is
            // enabled before it is styled.
            if(TitleCaption != null) {
                TitleCaption.SetEnabled(true);
                TitleCaption.SetFont(StringTable.FontText());
                TitleCaption.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                TitleCaption.SetScale(1.0f, 1.0f);
                TitleCaption.SetAlignment(TextBlock.HorizontalAlign.Right);
                // Each caption gets its own command string (GetString6068, 6072, 6076, 6080,
                // 6084). A given caption receives the same string in every layout where its
                // command is set.
                TitleCaption.SetCommand(StringTable.GetString6068());
            }
            else {
                is_created = false;
            }
            // AddButton takes a name, a style and a text but no command code. On desktop ToggleOne
            // gets Text29 as its text, while the other four layouts pass Text26. ToggleTwo and
            // ToggleThree use Text26 in every layout, and ToggleFour and ToggleFive use Text29.
            ToggleOne = control.GetControls().AddButton(
                StringTable.GetString6069(), 
                StringTable.ButtonStyleText(), 
                StringTable.Text29(), 
                270.0f, 
                170.0f, 
                225.0f, 
                20.0f
            );
            // Buttons get the same enable, font, colour and scale calls as the captions. Their
            // alignment is set through a cast to Widget, and no command is set on any button.
            if(ToggleOne != null) {
                ToggleOne.SetEnabled(true);
                ToggleOne.SetFont(StringTable.FontText());
                ToggleOne.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                ToggleOne.SetScale(1.0f, 1.0f);
                ((Widget)ToggleOne).SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                is_created = false;
            }
            // CaptionOne shares 290 with ToggleTwo, which matches the field notes: each caption
            // stands beside the next toggle, not the toggle with the same number.
            CaptionOne = control.GetControls().AddLabel(
                StringTable.GetString6070(), 
                Widget.CommandCode.Two,
                StringTable.DefaultStyleText(), 
                StringTable.GetString6071(), 
                125.0f, 
                290.0f, 
                145.0f, 
                20.0f
            );
            if(CaptionOne != null) {
                CaptionOne.SetEnabled(true);
                CaptionOne.SetFont(StringTable.FontText());
                CaptionOne.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                CaptionOne.SetScale(1.0f, 1.0f);
                CaptionOne.SetAlignment(TextBlock.HorizontalAlign.Right);
                CaptionOne.SetCommand(StringTable.GetString6072());
            }
            else {
                is_created = false;
            }
            ToggleTwo = control.GetControls().AddButton(
                StringTable.GetString6073(), 
                StringTable.ButtonStyleText(), 
                StringTable.Text26(), 
                270.0f, 
                290.0f, 
                225.0f, 
                20.0f
            );
            if(ToggleTwo != null) {
                ToggleTwo.SetEnabled(true);
                ToggleTwo.SetFont(StringTable.FontText());
                ToggleTwo.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                ToggleTwo.SetScale(1.0f, 1.0f);
                ((Widget)ToggleTwo).SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                is_created = false;
            }
            // The remaining desktop pairs step down by 30 in their shared value, to 260, 230 and
            // 200. Sorted by that value the rows run 170, 200, 230, 260, 290, which is not the
            // order in which they are created.
            CaptionTwo = control.GetControls().AddLabel(
                StringTable.GetString6074(), 
                Widget.CommandCode.Two, 
                StringTable.DefaultStyleText(), 
                StringTable.GetString6075(), 
                125.0f, 
                260.0f, 
                145.0f, 
                20.0f
            );
            if(CaptionTwo != null) {
                CaptionTwo.SetEnabled(true);
                CaptionTwo.SetFont(StringTable.FontText());
                CaptionTwo.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                CaptionTwo.SetScale(1.0f, 1.0f);
                CaptionTwo.SetAlignment(TextBlock.HorizontalAlign.Right);
                CaptionTwo.SetCommand(StringTable.GetString6076());
            }
            else {
                is_created = false;
            }
            ToggleThree = control.GetControls().AddButton(
                StringTable.GetString6077(), 
                StringTable.ButtonStyleText(), 
                StringTable.Text26(), 
                270.0f, 
                260.0f, 
                225.0f, 
                20.0f
            );
            if(ToggleThree != null) {
                ToggleThree.SetEnabled(true);
                ToggleThree.SetFont(StringTable.FontText());
                ToggleThree.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                ToggleThree.SetScale(1.0f, 1.0f);
                ((Widget)ToggleThree).SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                is_created = false;
            }
            CaptionThree = control.GetControls().AddLabel(
                StringTable.GetString6078(), 
                Widget.CommandCode.Two, 
                StringTable.DefaultStyleText(), 
                StringTable.GetString6079(), 
                125.0f, 
                230.0f, 
                145.0f, 
                20.0f
            );
            if(CaptionThree != null) {
                CaptionThree.SetEnabled(true);
                CaptionThree.SetFont(StringTable.FontText());
                CaptionThree.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                CaptionThree.SetScale(1.0f, 1.0f);
                CaptionThree.SetAlignment(TextBlock.HorizontalAlign.Right);
                CaptionThree.SetCommand(StringTable.GetString6080());
            }
            else {
                is_created = false;
            }
            ToggleFour = control.GetControls().AddButton(
                StringTable.GetString6081(), 
                StringTable.ButtonStyleText(), 
                StringTable.Text29(), 
                270.0f, 
                230.0f, 
                225.0f, 
                20.0f
            );
            if(ToggleFour != null) {
                ToggleFour.SetEnabled(true);
                ToggleFour.SetFont(StringTable.FontText());
                ToggleFour.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                ToggleFour.SetScale(1.0f, 1.0f);
                ((Widget)ToggleFour).SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                is_created = false;
            }
            // On desktop CaptionFour gets a command and no FitToContent call. In the other four
            // layouts it gets a small second value (5.02, 0 or 10), is fitted to its content and
            // has no command.
            CaptionFour = control.GetControls().AddLabel(
                StringTable.GetString6082(), 
                Widget.CommandCode.Two, 
                StringTable.DefaultStyleText(), 
                StringTable.GetString6083(), 
                125.0f, 
                200.0f, 
                145.0f, 
                20.0f
            );
            if(CaptionFour != null) {
                CaptionFour.SetEnabled(true);
                CaptionFour.SetFont(StringTable.FontText());
                CaptionFour.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                CaptionFour.SetScale(1.0f, 1.0f);
                CaptionFour.SetAlignment(TextBlock.HorizontalAlign.Right);
                CaptionFour.SetCommand(StringTable.GetString6084());
            }
            else {
                is_created = false;
            }
            // ToggleFive shares 200 with CaptionFour here. Only the desktop builder leaves it
            // without a FitToContent call.
            ToggleFive = control.GetControls().AddButton(
                StringTable.GetString6085(), 
                StringTable.ButtonStyleText(), 
                StringTable.Text29(), 
                270.0f, 
                200.0f, 
                225.0f, 
                20.0f
            );
            if(ToggleFive != null) {
                ToggleFive.SetEnabled(true);
                ToggleFive.SetFont(StringTable.FontText());
                ToggleFive.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                ToggleFive.SetScale(1.0f, 1.0f);
                ((Widget)ToggleFive).SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                is_created = false;
            }
            // Failure is reported once for the whole batch, after every creation has been tried.
            // Widgets that were created stay in their fields even when this returns false.
            if(!is_created) {
                Log.Error(StringTable.CreateFailedText());
                return false;
            }
            return true;
        }

        /// <summary>
        /// Create control information
        /// </summary>
        /// <param name="board">Workspace</param>
        /// <returns>Panel</returns>
        public Panel BuildPhonePortraitPanel(Workspace board) {
            MainPanel = null;
            // Compared with desktop: the second float is 50 and the fourth is 365 instead of 0 and
            // 480, BiA and BiB are true, and BiC, BiF and Bic take the button style. The font is
            // the regular one instead of the default, and Bib, Bie, Big and BiH are filled from
            // the string table.
            Panel.PageOptions board_argument = new Panel.PageOptions() {
                BIX = Panel.PageKind.Standard,
                BIx = 0.0f,
                BIY = 50.0f,
                BIy = 640.0f,
                BIZ = 365.0f,
                BIz = Panel.PageMode.Normal,
                BiA = true,
                Bia = false,
                BiB = true,
                BiC = StringTable.ButtonStyleText(),
                BiF = StringTable.ButtonStyleText(),
                BiG = null,
                Bic = StringTable.ButtonStyleText(),
                BiD = StringTable.FontText(),
                Bib = StringTable.PageNameText(),
                Bie = StringTable.BackCommandText(),
                Bif = null,
                Big = StringTable.TitleText(),
                BiH = StringTable.SubtitleText(),
                Bih = null
            };
            // Sets the workspace to phone portrait. This also covers CreatePage's TabletPortrait
            // fallback check, where the call changes the workspace layout from TabletPortrait.
            board.SetLayout(DeviceProfile.Layout.PhonePortrait);
            MainPanel = board.AddPanel(StringTable.PanelNameText(), ref board_argument);
            if(MainPanel == null) {
                Log.Error(StringTable.PanelFailedText());
                return null;
            }
            MainPanel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
            MainPanel.SetScale(1.0f, 1.0f);
            MainPanel.SetAlignment(TextBlock.HorizontalAlign.Center);
            MainPanel.SetOffset(0.0f, 0.0f);
            // Phone portrait controls are built on the new panel. If any of them fail, only the
            // log records it; the panel is still owned and returned.
            if(!BuildPhonePortraitControls(MainPanel)) {
                Log.Error(StringTable.ControlsFailedText());
            }
            MainPanel.SetOwner(this);
            return MainPanel;
        }

        /// <summary>
        /// Create control information
        /// </summary>
        /// <param name="control">Panel</param>
        /// <returns>If you have completed normally, it will become true</returns>
        public bool BuildPhonePortraitControls(Panel control) {
            // Clears the same eleven fields as the desktop builder, so switching layouts through
            // ApplyLayout never leaves widgets from the previous layout in the fields.
            TitleLabel = null;
            TitleCaption = null;
            ToggleOne = null;
            CaptionOne = null;
            ToggleTwo = null;
            CaptionTwo = null;
            ToggleThree = null;
            CaptionThree = null;
            ToggleFour = null;
            CaptionFour = null;
            ToggleFive = null;
            if(control == null) {
                Log.Error(StringTable.MissingPanelText());
                return false;
            }
            bool is_created = true;
            TitleLabel = control.GetControls().AddLabel(
                StringTable.TitleNameText(), 
                Widget.CommandCode.Two, 
                StringTable.TitleStyleText(), 
                StringTable.Text29(), 
                15.0f, 
                10.0f, 
                90.0f, 
                25.0f
            );
            if(TitleLabel != null) {
                TitleLabel.SetFont(StringTable.FontText());
                TitleLabel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                TitleLabel.SetScale(1.0f, 1.0f);
                TitleLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
                // Unlike desktop and tablet, both phone builders call FitToContent on the title
                // label after styling it.
                TitleLabel.FitToContent();
            }
            else {
                is_created = false;
            }
            // Phone portrait geometry: captions start at 15 with third value 255, reaching 270,
            // and buttons start at 275, leaving a gap of 5. Every widget here except the title
            // uses 45 as its last value. The pairs share 70, 250, 190 and 130, and the last pair
            // sits at 5.02.
            TitleCaption = control.GetControls().AddLabel(
                StringTable.GetString6066(), 
                Widget.CommandCode.Two, 
                StringTable.DefaultStyleText(), 
                StringTable.GetString6067(), 
                15.0f, 
                70.0f, 
                255.0f, 
                45.0f
            );
            if(TitleCaption != null) {
                TitleCaption.SetEnabled(true);
                TitleCaption.SetFont(StringTable.FontText());
                TitleCaption.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                // Scale 0.9 applies to this caption, ToggleOne, CaptionOne, ToggleTwo and
                // ToggleThree. CaptionTwo, CaptionThree, ToggleFour, CaptionFour and ToggleFive
                // stay at 1.0.
                TitleCaption.SetScale(0.9f, 0.9f);
                TitleCaption.SetAlignment(TextBlock.HorizontalAlign.Right);
                TitleCaption.SetCommand(StringTable.GetString6068());
            }
            else {
                is_created = false;
            }
            ToggleOne = control.GetControls().AddButton(
                StringTable.GetString6069(), 
                StringTable.ButtonStyleText(), 
                StringTable.Text26(), 
                275.0f, 
                70.0f, 
                345.0f, 
                45.0f
            );
            if(ToggleOne != null) {
                ToggleOne.SetEnabled(true);
                ToggleOne.SetFont(StringTable.FontText());
                ToggleOne.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                ToggleOne.SetScale(0.9f, 0.9f);
                ((Widget)ToggleOne).SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                is_created = false;
            }
            CaptionOne = control.GetControls().AddLabel(
                StringTable.GetString6070(), 
                Widget.CommandCode.Two, 
                StringTable.DefaultStyleText(), 
                StringTable.GetString6071(), 
                15.0f, 
                250.0f, 
                255.0f, 
                45.0f
            );
            if(CaptionOne != null) {
                CaptionOne.SetEnabled(true);
                CaptionOne.SetFont(StringTable.FontText());
                CaptionOne.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                CaptionOne.SetScale(0.9f, 0.9f);
                CaptionOne.SetAlignment(TextBlock.HorizontalAlign.Right);
                CaptionOne.SetCommand(StringTable.GetString6072());
            }
            else {
                is_created = false;
            }
            ToggleTwo = control.GetControls().AddButton(
                StringTable.GetString6073(), 
                StringTable.ButtonStyleText(), 
                StringTable.Text26(), 
                275.0f, 
                250.0f, 
                345.0f, 
                45.0f
            );
            if(ToggleTwo != null) {
                ToggleTwo.SetEnabled(true);
                ToggleTwo.SetFont(StringTable.FontText());
                ToggleTwo.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                ToggleTwo.SetScale(0.9f, 0.9f);
                ((Widget)ToggleTwo).SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                is_created = false;
            }
            CaptionTwo = control.GetControls().AddLabel(
                StringTable.GetString6074(), 
                Widget.CommandCode.Two, 
                StringTable.DefaultStyleText(), 
                StringTable.GetString6075(), 
                15.0f, 
                190.0f, 
                255.0f, 
                45.0f
            );
            if(CaptionTwo != null) {
                CaptionTwo.SetEnabled(true);
                CaptionTwo.SetFont(StringTable.FontText());
                CaptionTwo.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                CaptionTwo.SetScale(1.0f, 1.0f);
                CaptionTwo.SetAlignment(TextBlock.HorizontalAlign.Right);
                CaptionTwo.SetCommand(StringTable.GetString6076());
            }
            else {
                is_created = false;
            }
            ToggleThree = control.GetControls().AddButton(
                StringTable.GetString6077(), 
                StringTable.ButtonStyleText(), 
                StringTable.Text26(), 
                275.0f, 
                190.0f, 
                345.0f, 
                45.0f
            );
            if(ToggleThree != null) {
                ToggleThree.SetEnabled(true);
                ToggleThree.SetFont(StringTable.FontText());
                ToggleThree.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                ToggleThree.SetScale(0.9f, 0.9f);
                ((Widget)ToggleThree).SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                is_created = false;
            }
            CaptionThree = control.GetControls().AddLabel(
                StringTable.GetString6078(), 
                Widget.CommandCode.Two, 
                StringTable.DefaultStyleText(), 
                StringTable.GetString6079(), 
                15.0f, 
                130.0f, 
                255.0f, 
                45.0f
            );
            if(CaptionThree != null) {
                CaptionThree.SetEnabled(true);
                CaptionThree.SetFont(StringTable.FontText());
                CaptionThree.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                CaptionThree.SetScale(1.0f, 1.0f);
                CaptionThree.SetAlignment(TextBlock.HorizontalAlign.Right);
                CaptionThree.SetCommand(StringTable.GetString6080());
            }
            else {
                is_created = false;
            }
            ToggleFour = control.GetControls().AddButton(
                StringTable.GetString6081(), 
                StringTable.ButtonStyleText(), 
                StringTable.Text29(), 
                275.0f, 
                130.0f, 
                345.0f, 
                45.0f
            );
            if(ToggleFour != null) {
                ToggleFour.SetEnabled(true);
                ToggleFour.SetFont(StringTable.FontText());
                ToggleFour.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                ToggleFour.SetScale(1.0f, 1.0f);
                ((Widget)ToggleFour).SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                is_created = false;
            }
            // The last pair follows a different rule from the other rows: 55 + 145 = 200, exactly
            // ToggleFive's first value, so there is no gap, while the other pairs leave 5.
            CaptionFour = control.GetControls().AddLabel(
                StringTable.GetString6082(), 
                Widget.CommandCode.Two, 
                StringTable.DefaultStyleText(), 
                StringTable.GetString6083(), 
                55.0f, 
                5.02f, 
                145.0f, 
                45.0f
            );
            if(CaptionFour != null) {
                CaptionFour.SetEnabled(true);
                CaptionFour.SetFont(StringTable.FontText());
                CaptionFour.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                CaptionFour.SetScale(1.0f, 1.0f);
                CaptionFour.SetAlignment(TextBlock.HorizontalAlign.Right);
                // Takes the place of the SetCommand call the other captions get. In this layout
                // the caption is fitted to its content and carries no command.
                CaptionFour.FitToContent();
            }
            else {
                is_created = false;
            }
            ToggleFive = control.GetControls().AddButton(
                StringTable.GetString6085(), 
                StringTable.ButtonStyleText(), 
                StringTable.Text29(), 
                200.0f, 
                5.02f, 
                225.0f, 
                45.0f
            );
            if(ToggleFive != null) {
                ToggleFive.SetEnabled(true);
                ToggleFive.SetFont(StringTable.FontText());
                ToggleFive.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                ToggleFive.SetScale(1.0f, 1.0f);
                ((Widget)ToggleFive).SetAlignment(TextBlock.HorizontalAlign.Center);
                // FitToContent is called after the styling calls, in the same order used for the
                // title and CaptionFour in this layout.
                ToggleFive.FitToContent();
            }
            else {
                is_created = false;
            }
            if(!is_created) {
                Log.Error(StringTable.CreateFailedText());
                return false;
            }
            return true;
        }

        /// <summary>
        /// Create control information
        /// </summary>
        /// <param name="board">Workspace</param>
        /// <returns>Panel</returns>
        public Panel BuildPhoneLandscapePanel(Workspace board) {
            MainPanel = null;
            // Phone landscape options match phone portrait except that the second float is 55
            // instead of 50 and the fourth is 425 instead of 365.
            Panel.PageOptions board_argument = new Panel.PageOptions() {
                BIX = Panel.PageKind.Standard,
                BIx = 0.0f,
                BIY = 55.0f,
                BIy = 640.0f,
                BIZ = 425.0f,
                BIz = Panel.PageMode.Normal,
                BiA = true,
                Bia = false,
                BiB = true,
                BiC = StringTable.ButtonStyleText(),
                BiF = StringTable.ButtonStyleText(),
                BiG = null,
                Bic = StringTable.ButtonStyleText(),
                BiD = StringTable.FontText(),
                Bib = StringTable.PageNameText(),
                Bie = StringTable.BackCommandText(),
                Bif = null,
                Big = StringTable.TitleText(),
                BiH = StringTable.SubtitleText(),
                Bih = null
            };
            // Also reached from CreatePage's TabletLandscape fallback check, in which case this
            // call changes the workspace layout from TabletLandscape to PhoneLandscape.
            board.SetLayout(DeviceProfile.Layout.PhoneLandscape);
            MainPanel = board.AddPanel(StringTable.PanelNameText(), ref board_argument);
            if(MainPanel == null) {
                Log.Error(StringTable.PanelFailedText());
                return null;
            }
            MainPanel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
            MainPanel.SetScale(1.0f, 1.0f);
            MainPanel.SetAlignment(TextBlock.HorizontalAlign.Center);
            MainPanel.SetOffset(0.0f, 0.0f);
            if(!BuildPhoneLandscapeControls(MainPanel)) {
                Log.Error(StringTable.ControlsFailedText());
            }
            MainPanel.SetOwner(this);
            return MainPanel;
        }

        /// <summary>
        /// Create control information
        /// </summary>
        /// <param name="control">Panel</param>
        /// <returns>If you have completed normally, it will become true</returns>
        public bool BuildPhoneLandscapeControls(Panel control) {
            TitleLabel = null;
            TitleCaption = null;
            ToggleOne = null;
            CaptionOne = null;
            ToggleTwo = null;
            CaptionTwo = null;
            ToggleThree = null;
            CaptionThree = null;
            ToggleFour = null;
            CaptionFour = null;
            ToggleFive = null;
            if(control == null) {
                Log.Error(StringTable.MissingPanelText());
                return false;
            }
            bool is_created = true;
            // Phone landscape title values are 10, 10, 55 and 45. As in phone portrait, the label
            // is fitted to its content after styling.
            TitleLabel = control.GetControls().AddLabel(
                StringTable.TitleNameText(), 
                Widget.CommandCode.Two, 
                StringTable.TitleStyleText(), 
                StringTable.Text29(), 
                10.0f, 
                10.0f, 
                55.0f, 
                45.0f
            );
            if(TitleLabel != null) {
                TitleLabel.SetFont(StringTable.FontText());
                TitleLabel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                TitleLabel.SetScale(1.0f, 1.0f);
                TitleLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
                TitleLabel.FitToContent();
            }
            else {
                is_created = false;
            }
            // Phone landscape geometry: captions start at 10 with third value 205, reaching 215,
            // and buttons start at 225, leaving a gap of 10. Every widget uses 50 as its last
            // value except the title, which uses 45. The pairs share 90, 285, 220 and 155.
            TitleCaption = control.GetControls().AddLabel(
                StringTable.GetString6066(), 
                Widget.CommandCode.Two, 
                StringTable.DefaultStyleText(), 
                StringTable.GetString6067(), 
                10.0f, 
                90.0f, 
                205.0f, 
                50.0f
            );
            if(TitleCaption != null) {
                TitleCaption.SetEnabled(true);
                TitleCaption.SetFont(StringTable.FontText());
                TitleCaption.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                // Scale 0.9 covers this caption, ToggleOne, CaptionOne and ToggleTwo. From
                // CaptionTwo on everything uses 1.0, including ToggleThree, which phone portrait
                // scales to 0.9.
                TitleCaption.SetScale(0.9f, 0.9f);
                TitleCaption.SetAlignment(TextBlock.HorizontalAlign.Right);
                TitleCaption.SetCommand(StringTable.GetString6068());
            }
            else {
                is_created = false;
            }
            ToggleOne = control.GetControls().AddButton(
                StringTable.GetString6069(), 
                StringTable.ButtonStyleText(), 
                StringTable.Text26(), 
                225.0f, 
                90.0f, 
                385.0f, 
                50.0f
            );
            if(ToggleOne != null) {
                ToggleOne.SetEnabled(true);
                ToggleOne.SetFont(StringTable.FontText());
                ToggleOne.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                ToggleOne.SetScale(0.9f, 0.9f);
                ((Widget)ToggleOne).SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                is_created = false;
            }
            CaptionOne = control.GetControls().AddLabel(
                StringTable.GetString6070(), 
                Widget.CommandCode.Two, 
                StringTable.DefaultStyleText(), 
                StringTable.GetString6071(), 
                10.0f, 
                285.0f, 
                205.0f, 
                50.0f
            );
            if(CaptionOne != null) {
                CaptionOne.SetEnabled(true);
                CaptionOne.SetFont(StringTable.FontText());
                CaptionOne.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                CaptionOne.SetScale(0.9f, 0.9f);
                CaptionOne.SetAlignment(TextBlock.HorizontalAlign.Right);
                CaptionOne.SetCommand(StringTable.GetString6072());
            }
            else {
                is_created = false;
            }
            ToggleTwo = control.GetControls().AddButton(
                StringTable.GetString6073(), 
                StringTable.ButtonStyleText(), 
                StringTable.Text26(), 
                225.0f, 
                285.0f, 
                385.0f, 
                50.0f
            );
            if(ToggleTwo != null) {
                ToggleTwo.SetEnabled(true);
                ToggleTwo.SetFont(StringTable.FontText());
                ToggleTwo.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                ToggleTwo.SetScale(0.9f, 0.9f);
                ((Widget)ToggleTwo).SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                is_created = false;
            }
            CaptionTwo = control.GetControls().AddLabel(
                StringTable.GetString6074(), 
                Widget.CommandCode.Two, 
                StringTable.DefaultStyleText(), 
                StringTable.GetString6075(), 
                10.0f, 
                220.0f, 
                205.0f, 
                50.0f
            );
            if(CaptionTwo != null) {
                CaptionTwo.SetEnabled(true);
                CaptionTwo.SetFont(StringTable.FontText());
                CaptionTwo.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                CaptionTwo.SetScale(1.0f, 1.0f);
                CaptionTwo.SetAlignment(TextBlock.HorizontalAlign.Right);
                CaptionTwo.SetCommand(StringTable.GetString6076());
            }
            else {
                is_created = false;
            }
            ToggleThree = control.GetControls().AddButton(
                StringTable.GetString6077(), 
                StringTable.ButtonStyleText(), 
                StringTable.Text26(), 
                225.0f, 
                220.0f, 
                385.0f, 
                50.0f
            );
            if(ToggleThree != null) {
                ToggleThree.SetEnabled(true);
                ToggleThree.SetFont(StringTable.FontText());
                ToggleThree.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                ToggleThree.SetScale(1.0f, 1.0f);
                ((Widget)ToggleThree).SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                is_created = false;
            }
            CaptionThree = control.GetControls().AddLabel(
                StringTable.GetString6078(), 
                Widget.CommandCode.Two, 
                StringTable.DefaultStyleText(), 
                StringTable.GetString6079(), 
                10.0f, 
                155.0f, 
                205.0f, 
                50.0f
            );
            if(CaptionThree != null) {
                CaptionThree.SetEnabled(true);
                CaptionThree.SetFont(StringTable.FontText());
                CaptionThree.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                CaptionThree.SetScale(1.0f, 1.0f);
                CaptionThree.SetAlignment(TextBlock.HorizontalAlign.Right);
                CaptionThree.SetCommand(StringTable.GetString6080());
            }
            else {
                is_created = false;
            }
            ToggleFour = control.GetControls().AddButton(
                StringTable.GetString6081(), 
                StringTable.ButtonStyleText(), 
                StringTable.Text29(), 
                225.0f, 
                155.0f, 
                385.0f, 
                50.0f
            );
            if(ToggleFour != null) {
                ToggleFour.SetEnabled(true);
                ToggleFour.SetFont(StringTable.FontText());
                ToggleFour.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                ToggleFour.SetScale(1.0f, 1.0f);
                ((Widget)ToggleFour).SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                is_created = false;
            }
            // The last pair sits at second value 0, and 255 + 145 = 400, ToggleFive's first value.
            // As in phone portrait, the two meet with no gap.
            CaptionFour = control.GetControls().AddLabel(
                StringTable.GetString6082(), 
                Widget.CommandCode.Two, 
                StringTable.DefaultStyleText(), 
                StringTable.GetString6083(), 
                255.0f, 
                0.0f, 
                145.0f, 
                50.0f
            );
            if(CaptionFour != null) {
                CaptionFour.SetEnabled(true);
                CaptionFour.SetFont(StringTable.FontText());
                CaptionFour.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                CaptionFour.SetScale(1.0f, 1.0f);
                CaptionFour.SetAlignment(TextBlock.HorizontalAlign.Right);
                CaptionFour.FitToContent();
            }
            else {
                is_created = false;
            }
            ToggleFive = control.GetControls().AddButton(
                StringTable.GetString6085(), 
                StringTable.ButtonStyleText(), 
                StringTable.Text29(), 
                400.0f, 
                0.0f, 
                225.0f, 
                50.0f
            );
            if(ToggleFive != null) {
                ToggleFive.SetEnabled(true);
                ToggleFive.SetFont(StringTable.FontText());
                ToggleFive.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                ToggleFive.SetScale(1.0f, 1.0f);
                ((Widget)ToggleFive).SetAlignment(TextBlock.HorizontalAlign.Center);
                ToggleFive.FitToContent();
            }
            else {
                is_created = false;
            }
            if(!is_created) {
                Log.Error(StringTable.CreateFailedText());
                return false;
            }
            return true;
        }

        /// <summary>
        /// Create control information
        /// </summary>
        /// <param name="board">Workspace</param>
        /// <returns>Panel</returns>
        public Panel BuildTabletPortraitPanel(Workspace board) {
            MainPanel = null;
            // Tablet portrait uses the same panel options as desktop and the same full-opacity,
            // left-aligned panel styling. Only the workspace layout set below and the controls
            // builder differ.
            Panel.PageOptions board_argument = new Panel.PageOptions() {
                BIX = Panel.PageKind.Standard,
                BIx = 0.0f,
                BIY = 0.0f,
                BIy = 640.0f,
                BIZ = 480.0f,
                BIz = Panel.PageMode.Normal,
                BiA = false,
                Bia = false,
                BiB = false,
                BiC = StringTable.DefaultStyleText(),
                BiF = null,
                BiG = null,
                Bic = StringTable.DefaultStyleText(),
                BiD = StringTable.DefaultFontText(),
                Bib = null,
                Bie = null,
                Bif = null,
                Big = null,
                BiH = null,
                Bih = null
            };
            board.SetLayout(DeviceProfile.Layout.TabletPortrait);
            MainPanel = board.AddPanel(StringTable.PanelNameText(), ref board_argument);
            if(MainPanel == null) {
                Log.Error(StringTable.PanelFailedText());
                return null;
            }
            MainPanel.SetColour(1.0f, 1.0f, 1.0f, 1.0f);
            MainPanel.SetScale(1.0f, 1.0f);
            MainPanel.SetAlignment(TextBlock.HorizontalAlign.Left);
            MainPanel.SetOffset(0.0f, 0.0f);
            if(!BuildTabletPortraitControls(MainPanel)) {
                Log.Error(StringTable.ControlsFailedText());
            }
            MainPanel.SetOwner(this);
            return MainPanel;
        }

        /// <summary>
        /// Create control information
        /// </summary>
        /// <param name="control">Panel</param>
        /// <returns>If you have completed normally, it will become true</returns>
        public bool BuildTabletPortraitControls(Panel control) {
            TitleLabel = null;
            TitleCaption = null;
            ToggleOne = null;
            CaptionOne = null;
            ToggleTwo = null;
            CaptionTwo = null;
            ToggleThree = null;
            CaptionThree = null;
            ToggleFour = null;
            CaptionFour = null;
            ToggleFive = null;
            if(control == null) {
                Log.Error(StringTable.MissingPanelText());
                return false;
            }
            bool is_created = true;
            // Tablet portrait title values are 25, 150, 590 and 180. As on desktop and unlike the
            // phones, no FitToContent is called on it.
            TitleLabel = control.GetControls().AddLabel(
                StringTable.TitleNameText(), 
                Widget.CommandCode.Two, 
                StringTable.TitleStyleText(), 
                StringTable.Text29(), 
                25.0f, 
                150.0f, 
                590.0f, 
                180.0f
            );
            if(TitleLabel != null) {
                TitleLabel.SetFont(StringTable.FontText());
                TitleLabel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                TitleLabel.SetScale(1.0f, 1.0f);
                TitleLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                is_created = false;
            }
            // Tablet portrait geometry: captions start at 30 with third value 210, reaching 240,
            // and buttons start at 245, leaving a gap of 5. Every widget except the title uses 30
            // as its last value and scale 1.0. The pairs share 165, 285, 245 and 205.
            TitleCaption = control.GetControls().AddLabel(
                StringTable.GetString6066(), 
                Widget.CommandCode.Two, 
                StringTable.DefaultStyleText(), 
                StringTable.GetString6067(), 
                30.0f, 
                165.0f, 
                210.0f, 
                30.0f
            );
            if(TitleCaption != null) {
                TitleCaption.SetEnabled(true);
                TitleCaption.SetFont(StringTable.FontText());
                TitleCaption.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                TitleCaption.SetScale(1.0f, 1.0f);
                TitleCaption.SetAlignment(TextBlock.HorizontalAlign.Right);
                TitleCaption.SetCommand(StringTable.GetString6068());
            }
            else {
                is_created = false;
            }
            ToggleOne = control.GetControls().AddButton(
                StringTable.GetString6069(), 
                StringTable.ButtonStyleText(), 
                StringTable.Text26(), 
                245.0f, 
                165.0f, 
                350.0f, 
                30.0f
            );
            if(ToggleOne != null) {
                ToggleOne.SetEnabled(true);
                ToggleOne.SetFont(StringTable.FontText());
                ToggleOne.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                ToggleOne.SetScale(1.0f, 1.0f);
                ((Widget)ToggleOne).SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                is_created = false;
            }
            CaptionOne = control.GetControls().AddLabel(
                StringTable.GetString6070(), 
                Widget.CommandCode.Two, 
                StringTable.DefaultStyleText(), 
                StringTable.GetString6071(), 
                30.0f, 
                285.0f, 
                210.0f, 
                30.0f
            );
            if(CaptionOne != null) {
                CaptionOne.SetEnabled(true);
                CaptionOne.SetFont(StringTable.FontText());
                CaptionOne.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                CaptionOne.SetScale(1.0f, 1.0f);
                CaptionOne.SetAlignment(TextBlock.HorizontalAlign.Right);
                CaptionOne.SetCommand(StringTable.GetString6072());
            }
            else {
                is_created = false;
            }
            ToggleTwo = control.GetControls().AddButton(
                StringTable.GetString6073(), 
                StringTable.ButtonStyleText(), 
                StringTable.Text26(), 
                245.0f, 
                285.0f, 
                350.0f, 
                30.0f
            );
            if(ToggleTwo != null) {
                ToggleTwo.SetEnabled(true);
                ToggleTwo.SetFont(StringTable.FontText());
                ToggleTwo.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                ToggleTwo.SetScale(1.0f, 1.0f);
                ((Widget)ToggleTwo).SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                is_created = false;
            }
            CaptionTwo = control.GetControls().AddLabel(
                StringTable.GetString6074(), 
                Widget.CommandCode.Two, 
                StringTable.DefaultStyleText(), 
                StringTable.GetString6075(), 
                30.0f, 
                245.0f, 
                210.0f, 
                30.0f
            );
            if(CaptionTwo != null) {
                CaptionTwo.SetEnabled(true);
                CaptionTwo.SetFont(StringTable.FontText());
                CaptionTwo.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                CaptionTwo.SetScale(1.0f, 1.0f);
                CaptionTwo.SetAlignment(TextBlock.HorizontalAlign.Right);
                CaptionTwo.SetCommand(StringTable.GetString6076());
            }
            else {
                is_created = false;
            }
            ToggleThree = control.GetControls().AddButton(
                StringTable.GetString6077(), 
                StringTable.ButtonStyleText(), 
                StringTable.Text26(), 
                245.0f, 
                245.0f, 
                350.0f, 
                30.0f
            );
            if(ToggleThree != null) {
                ToggleThree.SetEnabled(true);
                ToggleThree.SetFont(StringTable.FontText());
                ToggleThree.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                ToggleThree.SetScale(1.0f, 1.0f);
                ((Widget)ToggleThree).SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                is_created = false;
            }
            CaptionThree = control.GetControls().AddLabel(
                StringTable.GetString6078(), 
                Widget.CommandCode.Two, 
                StringTable.DefaultStyleText(), 
                StringTable.GetString6079(), 
                30.0f, 
                205.0f, 
                210.0f, 
                30.0f
            );
            if(CaptionThree != null) {
                CaptionThree.SetEnabled(true);
                CaptionThree.SetFont(StringTable.FontText());
                CaptionThree.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                CaptionThree.SetScale(1.0f, 1.0f);
                CaptionThree.SetAlignment(TextBlock.HorizontalAlign.Right);
                CaptionThree.SetCommand(StringTable.GetString6080());
            }
            else {
                is_created = false;
            }
            ToggleFour = control.GetControls().AddButton(
                StringTable.GetString6081(), 
                StringTable.ButtonStyleText(), 
                StringTable.Text29(), 
                245.0f, 
                205.0f, 
                350.0f, 
                30.0f
            );
            if(ToggleFour != null) {
                ToggleFour.SetEnabled(true);
                ToggleFour.SetFont(StringTable.FontText());
                ToggleFour.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                ToggleFour.SetScale(1.0f, 1.0f);
                ((Widget)ToggleFour).SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                is_created = false;
            }
            // The final pair sits at second value 10, and 260 + 145 = 405, ToggleFive's first
            // value. The tablet landscape builder uses the same two positions.
            CaptionFour = control.GetControls().AddLabel(
                StringTable.GetString6082(), 
                Widget.CommandCode.Two, 
                StringTable.DefaultStyleText(), 
                StringTable.GetString6083(), 
                260.0f, 
                10.0f, 
                145.0f, 
                30.0f
            );
            if(CaptionFour != null) {
                CaptionFour.SetEnabled(true);
                CaptionFour.SetFont(StringTable.FontText());
                CaptionFour.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                CaptionFour.SetScale(1.0f, 1.0f);
                CaptionFour.SetAlignment(TextBlock.HorizontalAlign.Right);
                CaptionFour.FitToContent();
            }
            else {
                is_created = false;
            }
            ToggleFive = control.GetControls().AddButton(
                StringTable.GetString6085(), 
                StringTable.ButtonStyleText(), 
                StringTable.Text29(), 
                405.0f, 
                10.0f, 
                225.0f, 
                30.0f
            );
            if(ToggleFive != null) {
                ToggleFive.SetEnabled(true);
                ToggleFive.SetFont(StringTable.FontText());
                ToggleFive.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                ToggleFive.SetScale(1.0f, 1.0f);
                ((Widget)ToggleFive).SetAlignment(TextBlock.HorizontalAlign.Center);
                ToggleFive.FitToContent();
            }
            else {
                is_created = false;
            }
            if(!is_created) {
                Log.Error(StringTable.CreateFailedText());
                return false;
            }
            return true;
        }

        /// <summary>
        /// Create control information
        /// </summary>
        /// <param name="board">Workspace</param>
        /// <returns>Panel</returns>
        public Panel BuildTabletLandscapePanel(Workspace board) {
            MainPanel = null;
            // Tablet landscape panel options and panel styling are identical to tablet portrait
            // and desktop, so these three layouts differ only in the controls they build.
            Panel.PageOptions board_argument = new Panel.PageOptions() {
                BIX = Panel.PageKind.Standard,
                BIx = 0.0f,
                BIY = 0.0f,
                BIy = 640.0f,
                BIZ = 480.0f,
                BIz = Panel.PageMode.Normal,
                BiA = false,
                Bia = false,
                BiB = false,
                BiC = StringTable.DefaultStyleText(),
                BiF = null,
                BiG = null,
                Bic = StringTable.DefaultStyleText(),
                BiD = StringTable.DefaultFontText(),
                Bib = null,
                Bie = null,
                Bif = null,
                Big = null,
                BiH = null,
                Bih = null
            };
            board.SetLayout(DeviceProfile.Layout.TabletLandscape);
            MainPanel = board.AddPanel(StringTable.PanelNameText(), ref board_argument);
            if(MainPanel == null) {
                Log.Error(StringTable.PanelFailedText());
                return null;
            }
            MainPanel.SetColour(1.0f, 1.0f, 1.0f, 1.0f);
            MainPanel.SetScale(1.0f, 1.0f);
            MainPanel.SetAlignment(TextBlock.HorizontalAlign.Left);
            MainPanel.SetOffset(0.0f, 0.0f);
            if(!BuildTabletLandscapeControls(MainPanel)) {
                Log.Error(StringTable.ControlsFailedText());
            }
            MainPanel.SetOwner(this);
            return MainPanel;
        }

        /// <summary>
        /// Create control information
        /// </summary>
        /// <param name="control">Panel</param>
        /// <returns>If you have completed normally, it will become true</returns>
        public bool BuildTabletLandscapeControls(Panel control) {
            TitleLabel = null;
            TitleCaption = null;
            ToggleOne = null;
            CaptionOne = null;
            ToggleTwo = null;
            CaptionTwo = null;
            ToggleThree = null;
            CaptionThree = null;
            ToggleFour = null;
            CaptionFour = null;
            ToggleFive = null;
            if(control == null) {
                Log.Error(StringTable.MissingPanelText());
                return false;
            }
            bool is_created = true;
            // Tablet landscape title values are 90, 135, 460 and 210. Its last value is the
            // largest of any layout, and no FitToContent is called.
            TitleLabel = control.GetControls().AddLabel(
                StringTable.TitleNameText(), 
                Widget.CommandCode.Two, 
                StringTable.TitleStyleText(), 
                StringTable.Text29(), 
                90.0f, 
                135.0f, 
                460.0f, 
                210.0f
            );
            if(TitleLabel != null) {
                TitleLabel.SetFont(StringTable.FontText());
                TitleLabel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                TitleLabel.SetScale(1.0f, 1.0f);
                TitleLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                is_created = false;
            }
            // Tablet landscape geometry: captions start at 100 with third value 175, reaching 275,
            // and buttons start at 280, leaving a gap of 5. Widgets other than the title use 35 as
            // their last value. The pairs share 150, 295, 245 and 195.
            TitleCaption = control.GetControls().AddLabel(
                StringTable.GetString6066(), 
                Widget.CommandCode.Two, 
                StringTable.DefaultStyleText(), 
                StringTable.GetString6067(), 
                100.0f, 
                150.0f, 
                175.0f, 
                35.0f
            );
            if(TitleCaption != null) {
                TitleCaption.SetEnabled(true);
                TitleCaption.SetFont(StringTable.FontText());
                TitleCaption.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                TitleCaption.SetScale(1.0f, 1.0f);
                TitleCaption.SetAlignment(TextBlock.HorizontalAlign.Right);
                TitleCaption.SetCommand(StringTable.GetString6068());
            }
            else {
                is_created = false;
            }
            ToggleOne = control.GetControls().AddButton(
                StringTable.GetString6069(), 
                StringTable.ButtonStyleText(), 
                StringTable.Text26(), 
                280.0f, 
                150.0f, 
                245.0f, 
                35.0f
            );
            if(ToggleOne != null) {
                ToggleOne.SetEnabled(true);
                ToggleOne.SetFont(StringTable.FontText());
                ToggleOne.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                ToggleOne.SetScale(1.0f, 1.0f);
                ((Widget)ToggleOne).SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                is_created = false;
            }
            CaptionOne = control.GetControls().AddLabel(
                StringTable.GetString6070(), 
                Widget.CommandCode.Two, 
                StringTable.DefaultStyleText(), 
                StringTable.GetString6071(), 
                100.0f, 
                295.0f, 
                175.0f, 
                35.0f
            );
            if(CaptionOne != null) {
                CaptionOne.SetEnabled(true);
                CaptionOne.SetFont(StringTable.FontText());
                CaptionOne.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                CaptionOne.SetScale(1.0f, 1.0f);
                CaptionOne.SetAlignment(TextBlock.HorizontalAlign.Right);
                CaptionOne.SetCommand(StringTable.GetString6072());
            }
            else {
                is_created = false;
            }
            ToggleTwo = control.GetControls().AddButton(
                StringTable.GetString6073(), 
                StringTable.ButtonStyleText(), 
                StringTable.Text26(), 
                280.0f, 
                295.0f, 
                245.0f, 
                35.0f
            );
            if(ToggleTwo != null) {
                ToggleTwo.SetEnabled(true);
                ToggleTwo.SetFont(StringTable.FontText());
                ToggleTwo.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                ToggleTwo.SetScale(1.0f, 1.0f);
                ((Widget)ToggleTwo).SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                is_created = false;
            }
            CaptionTwo = control.GetControls().AddLabel(
                StringTable.GetString6074(), 
                Widget.CommandCode.Two, 
                StringTable.DefaultStyleText(), 
                StringTable.GetString6075(), 
                100.0f, 
                245.0f, 
                175.0f, 
                35.0f
            );
            if(CaptionTwo != null) {
                CaptionTwo.SetEnabled(true);
                CaptionTwo.SetFont(StringTable.FontText());
                CaptionTwo.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                CaptionTwo.SetScale(1.0f, 1.0f);
                CaptionTwo.SetAlignment(TextBlock.HorizontalAlign.Right);
                CaptionTwo.SetCommand(StringTable.GetString6076());
            }
            else {
                is_created = false;
            }
            ToggleThree = control.GetControls().AddButton(
                StringTable.GetString6077(), 
                StringTable.ButtonStyleText(), 
                StringTable.Text26(), 
                280.0f, 
                245.0f, 
                245.0f, 
                35.0f
            );
            if(ToggleThree != null) {
                ToggleThree.SetEnabled(true);
                ToggleThree.SetFont(StringTable.FontText());
                ToggleThree.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                ToggleThree.SetScale(1.0f, 1.0f);
                ((Widget)ToggleThree).SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                is_created = false;
            }
            CaptionThree = control.GetControls().AddLabel(
                StringTable.GetString6078(), 
                Widget.CommandCode.Two, 
                StringTable.DefaultStyleText(), 
                StringTable.GetString6079(), 
                100.0f, 
                195.0f, 
                175.0f, 
                35.0f
            );
            if(CaptionThree != null) {
                CaptionThree.SetEnabled(true);
                CaptionThree.SetFont(StringTable.FontText());
                CaptionThree.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                CaptionThree.SetScale(1.0f, 1.0f);
                CaptionThree.SetAlignment(TextBlock.HorizontalAlign.Right);
                CaptionThree.SetCommand(StringTable.GetString6080());
            }
            else {
                is_created = false;
            }
            ToggleFour = control.GetControls().AddButton(
                StringTable.GetString6081(), 
                StringTable.ButtonStyleText(), 
                StringTable.Text29(), 
                280.0f, 
                195.0f, 
                245.0f, 
                35.0f
            );
            if(ToggleFour != null) {
                ToggleFour.SetEnabled(true);
                ToggleFour.SetFont(StringTable.FontText());
                ToggleFour.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                ToggleFour.SetScale(1.0f, 1.0f);
                ((Widget)ToggleFour).SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else {
                is_created = false;
            }
            // CaptionFour and ToggleFive reuse the tablet portrait values 260/10 and 405/10. Only
            // their last value differs, 35 instead of 30.
            CaptionFour = control.GetControls().AddLabel(
                StringTable.GetString6082(), 
                Widget.CommandCode.Two, 
                StringTable.DefaultStyleText(), 
                StringTable.GetString6083(), 
                260.0f, 
                10.0f, 
                145.0f, 
                35.0f
            );
            if(CaptionFour != null) {
                CaptionFour.SetEnabled(true);
                CaptionFour.SetFont(StringTable.FontText());
                CaptionFour.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                CaptionFour.SetScale(1.0f, 1.0f);
                CaptionFour.SetAlignment(TextBlock.HorizontalAlign.Right);
                CaptionFour.FitToContent();
            }
            else {
                is_created = false;
            }
            ToggleFive = control.GetControls().AddButton(
                StringTable.GetString6085(), 
                StringTable.ButtonStyleText(), 
                StringTable.Text29(), 
                405.0f, 
                10.0f, 
                225.0f, 
                35.0f
            );
            if(ToggleFive != null) {
                ToggleFive.SetEnabled(true);
                ToggleFive.SetFont(StringTable.FontText());
                ToggleFive.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                ToggleFive.SetScale(1.0f, 1.0f);
                ((Widget)ToggleFive).SetAlignment(TextBlock.HorizontalAlign.Center);
                ToggleFive.FitToContent();
            }
            else {
                is_created = false;
            }
            if(!is_created) {
                Log.Error(StringTable.CreateFailedText());
                return false;
            }
            return true;
        }

        /// <summary>
        /// Clear the component
        /// </summary>
        public override void A() {
            // Clears the page, the panel and every widget field but leaves Surface and Host alone,
            // so an attached host survives this reset. The constructors call it before attaching.
            // Any page must be rebuilt through A(GuiManager) or CreatePage afterwards.
            Page = null;
            MainPanel = null;
            TitleLabel = null;
            TitleCaption = null;
            ToggleOne = null;
            CaptionOne = null;
            ToggleTwo = null;
            CaptionTwo = null;
            ToggleThree = null;
            CaptionThree = null;
            ToggleFour = null;
            CaptionFour = null;
            ToggleFive = null;
        }
    }
}
