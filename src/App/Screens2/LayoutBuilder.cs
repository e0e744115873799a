/*
 * Builds one screen's widgets for whichever device layout the GUI manager reports: a workspace,
 * one main panel on it, and labels, framed tiles, an icon and buttons placed at fixed coordinates.
 * BuildScreen picks one of five Build*Panel methods by layout. Each adds the panel with its own
 * page options and then calls the matching Build*Controls to fill it. ApplyLayout reruns only the
 * controls step on a panel the caller passes in. The workspace, panel and widgets are kept in
 * public fields that each build step resets before refilling, and Profile comes from the
 * ScreenContext attached in a constructor or by NavigateTo.
 */
namespace App.Screens2
{
    using App.Screens ;
    using App.Sessions ;
    using App.Toolkit ;
    using Core ;
    using Resources ;
    using DeviceProfile = Core.DeviceProfile ;

    /// <summary>
    /// Screen whose public fields hold the most recently built widgets so other code can reach them
    /// after a build. The layouts share these fields, so a field such as HeaderTitle refers to
    /// whichever layout's widget was built last, and a field a layout does not use keeps whatever
    /// an earlier build left in it.
    /// </summary>
    public class LayoutBuilder : ScreenBase
    {
        /// <summary>
        /// Copied from Context.Profile whenever a context is attached. It is null until then, and
        /// the parameterless A() does not clear it.
        /// </summary>
        public DeviceProfile Profile ;
        /// <summary>
        /// Workspace returned by the last BuildScreen call. BuildScreen sets it to null first and
        /// assigns it only at the end, so after a failed call it is null.
        /// </summary>
        public Workspace CurrentScreen ;
        /// <summary>
        /// Panel from the most recent Build*Panel call. It is set to null at the start of each of
        /// them and stays null if AddPanel fails.
        /// </summary>
        public Panel MainPanel ;
        /// <summary>
        /// Only BuildDesktopControls assigns this.
        /// </summary>
        public Widget HeaderBar ;
        /// <summary>
        /// Assigned by all five layouts; the phone landscape layout aligns it left and pins it.
        /// </summary>
        public Widget HeaderTitle ;
        /// <summary>
        /// Assigned by all five layouts. The phone layouts create it with the frame style, while
        /// the others use the image style.
        /// </summary>
        public Widget LeftTileCaption ;
        /// <summary>
        /// Desktop only, like RightTile.
        /// </summary>
        public Widget RightTileCaption ;
        /// <summary>
        /// Desktop only. It is centred across the area the left and right tiles cover.
        /// </summary>
        public Widget WideTileCaption ;
        /// <summary>
        /// Icon rather than Widget. It is created by the desktop and both tablet layouts, and is
        /// cast to Widget for SetAlignment.
        /// </summary>
        public Icon Watermark;
        /// <summary>
        /// Desktop only; the first of its four bottom buttons.
        /// </summary>
        public Widget PrimaryButton ;
        /// <summary>
        /// Assigned by all five layouts. In phone landscape it gets no action and shows
        /// PreviousText.
        /// </summary>
        public Widget CancelButton ;
        /// <summary>
        /// Created only by the two phone layouts.
        /// </summary>
        public Widget NoteBar ;
        /// <summary>
        /// Created by every layout except desktop.
        /// </summary>
        public Widget ThirdButton ;
        /// <summary>
        /// Created by desktop and both tablet layouts.
        /// </summary>
        public Widget LeftTile ;
        /// <summary>
        /// Desktop only; sits to the right of LeftTile.
        /// </summary>
        public Widget RightTile ;
        /// <summary>
        /// Desktop only.
        /// </summary>
        public Widget WideTile ;
        /// <summary>
        /// Desktop only; the second bottom button.
        /// </summary>
        public Widget SaveButton ;
        /// <summary>
        /// Assigned by all five layouts; only the desktop build calls Highlight on it.
        /// </summary>
        public Widget HelpButton ;
        /// <summary>
        /// Created by the four non-desktop layouts; the phone layouts give it a background colour.
        /// </summary>
        public Widget Subtitle;
        /// <summary>
        /// Created only by the phone landscape layout, as a checkable, pinned button.
        /// </summary>
        public Widget MenuButton ;

        /// <summary>
        /// Builds the screen through the manager-taking base constructor, then clears all fields
        /// and attaches the context if one was given.
        /// </summary>
        public LayoutBuilder(GuiManager manager, ScreenContext context)
          : base(manager, context)
        {
            // Cleared here because A() below resets every other field but not Profile.
            this.Profile = null;
            // The parameterless A() nulls the workspace, panel and all widget fields.
            this.A();
            // AttachContext asserts that the context is non-null, so it is only called when one
            // was passed.
            if (context != null)
            {
                this.AttachContext(context);
            }
            // Reads Profile from whatever Context holds at this point. This also runs when context
            // was null, so a Context already present still supplies Profile.
            if (this.Context != null)
            {
                this.Profile = this.Context.Profile;
            }
        }

        /// <summary>
        /// Same steps as the other constructor, but it uses the base constructor that takes only
        /// the context.
        /// </summary>
        public LayoutBuilder(ScreenContext context)
          : base(context)
        {
            this.Profile = null;
            this.A();
            if (context != null)
            {
                this.AttachContext(context);
            }
            if (this.Context != null)
            {
                this.Profile = this.Context.Profile;
            }
        }

        /// <summary>
        /// Asserts that both the context and its GetContext() result exist, then passes context to
        /// the base. Context is assigned after the base call, so the GetContext() object is the
        /// value that remains. Profile is then copied from it, which keeps the two in step.
        /// </summary>
        public void AttachContext(ScreenContext context)
        {
            Log.Assert(context != null && context.GetContext() != null, StringTable.Text29());
            base.AttachContext(context);
            this.Context = context.GetContext();
            this.Profile = this.Context.Profile;
        }

        /// <summary>
        /// Attaches first so Context and Profile are current when context.Navigate receives this
        /// screen. It returns Navigate's result unchanged.
        /// </summary>
        public bool NavigateTo(ScreenContext context, InputEvent input)
        {
            Log.Assert(context != null, StringTable.Text29());
            this.AttachContext(context);
            return context.Navigate(input, this);
        }

        /// <summary>
        /// Does nothing with the passed state.
        /// </summary>
        public override void A(object state)
        {
        }

        /// <summary>
        /// Does no work.
        /// </summary>
        public override void a()
        {
        }

        /// <summary>
        /// Ignores every message.
        /// </summary>
        public override void A(Message message)
        {
        }

        /// <summary>
        /// Returns false for any control and request.
        /// </summary>
        public override bool A(Widget control, Widget.PendingRequest request)
        {
            return false;
        }

        /// <summary>
        /// Returns true only when BuildScreen produced a workspace. A null manager is logged and
        /// returns false before BuildScreen is reached.
        /// </summary>
        public override bool A(GuiManager manager)
        {
            if (manager == null)
            {
                Log.Error(StringTable.ManagerMissingText());
                return false;
            }
            // Passes the manager's own factory. If that is null, BuildScreen fetches it again and
            // logs the missing factory itself.
            if (this.BuildScreen(manager, manager.GetViewFactory()) == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Creates a workspace from the given factory, or from the manager's factory when factory
        /// is null. It sets the workspace's layout from the manager and builds the matching panel.
        /// It returns null, with CurrentScreen null, when the manager, the factory or the workspace
        /// is missing.
        /// </summary>
        public Workspace BuildScreen(GuiManager manager, ViewFactory factory)
        {
            // Cleared first so that no early return leaves a workspace from an earlier call in
            // place.
            this.CurrentScreen = null;
            if (manager == null)
            {
                Log.Error(StringTable.ManagerMissingText());
                return null;
            }
            // A caller-supplied factory takes precedence. The manager is asked only when factory
            // is null, and a null answer ends the build.
            ViewFactory source;
            if (factory != null)
            {
                source = factory;
            }
            else
            {
                source = manager.GetViewFactory();
                if (source == null)
                {
                    Log.Error(StringTable.FactoryMissingText());
                    return null;
                }
            }
            Workspace workspace = source.CreateWorkspace(StringTable.WorkspaceName());
            if (workspace != null)
            {
                bool flag = false;
                // The layout is set before any panel is added; each Build*Panel then sets it again
                // to its own fixed value.
                workspace.SetLayout(manager.GetLayout());
                // These are separate if statements, not an else-if chain, and each asks the
                // manager again. With a stable layout value exactly one of them runs.
                if (manager.GetLayout() == DeviceProfile.Layout.Desktop)
                {
                    this.BuildDesktopPanel(workspace);
                    flag = true;
                }
                if (manager.GetLayout() == DeviceProfile.Layout.PhonePortrait)
                {
                    this.BuildPhonePortraitPanel(workspace);
                    flag = true;
                }
                if (manager.GetLayout() == DeviceProfile.Layout.PhoneLandscape)
                {
                    this.BuildPhoneLandscapePanel(workspace);
                    flag = true;
                }
                if (manager.GetLayout() == DeviceProfile.Layout.TabletPortrait)
                {
                    this.BuildTabletPortraitPanel(workspace);
                    flag = true;
                }
                if (manager.GetLayout() == DeviceProfile.Layout.TabletLandscape)
                {
                    this.BuildTabletLandscapePanel(workspace);
                    flag = true;
                }
                // Any layout value outside the five handled above falls back to desktop. For
                // example, an unrecognised value builds the desktop panel, and BuildDesktopPanel
                // then sets the workspace layout to Desktop, replacing the value set earlier.
                if (!flag)
                {
                    this.BuildDesktopPanel(workspace);
                    flag = true;
                }
            }
            else
            {
                Log.Error(StringTable.WorkspaceFailedText());
                return null;
            }
            // The panel builder's result is not checked, so the workspace is stored and returned
            // even when its panel could not be added.
            this.CurrentScreen = workspace;
            return workspace;
        }

        /// <summary>
        /// Rebuilds only the widgets for the given layout on an existing panel, without creating a
        /// workspace or panel. Unknown layouts use the desktop controls.
        /// </summary>
        public bool ApplyLayout(DeviceProfile.Layout layout, Panel panel)
        {
            // A null panel returns false without touching any widget field.
            if (panel == null)
            {
                Log.Info((Log.LogEntry)null);
                return false;
            }
            // Each branch below sets this to true, and the final fallback covers the case where
            // none matched.
            bool flag = false;
            if (layout == DeviceProfile.Layout.Desktop)
            {
                this.BuildDesktopControls(panel);
                flag = true;
            }
            if (layout == DeviceProfile.Layout.PhonePortrait)
            {
                this.BuildPhonePortraitControls(panel);
                flag = true;
            }
            if (layout == DeviceProfile.Layout.PhoneLandscape)
            {
                this.BuildPhoneLandscapeControls(panel);
                flag = true;
            }
            if (layout == DeviceProfile.Layout.TabletPortrait)
            {
                this.BuildTabletPortraitControls(panel);
                flag = true;
            }
            if (layout == DeviceProfile.Layout.TabletLandscape)
            {
                this.BuildTabletLandscapeControls(panel);
                flag = true;
            }
            if (!flag)
            {
                this.BuildDesktopControls(panel);
                flag = true;
            }
            // Every path that reaches here has set this to true, so any non-null panel gives true
            // whatever the Build*Controls call returned. Their failures show only in the log.
            return flag;
        }

        /// <summary>
        /// Adds the main panel for the desktop layout to workspace, styles it, fills it with the
        /// desktop widgets and makes this screen its handler. It returns null only when AddPanel
        /// fails.
        /// </summary>
        public Panel BuildDesktopPanel(Workspace workspace)
        {
            this.MainPanel = null;
            // BIy is 640 in all five layouts, and BIY plus BIZ is 480 in each: here 30 + 450. This
            // variant leaves BiG, Bif and Bih null and Bia false, like every layout except phone
            // landscape.
            Panel.PageOptions options = new Panel.PageOptions {
                BIX = Panel.PageKind.Standard,
                BIx = 0f,
                BIY = 30f,
                BIy = 640f,
                BIZ = 450f,
                BIz = Panel.PageMode.Normal,
                BiA = true,
                Bia = false,
                BiB = true,
                BiC = StringTable.ButtonStyle(),
                BiF = StringTable.ButtonStyle(),
                BiG = null,
                Bic = StringTable.LabelStyle(),
                BiD = StringTable.FontName(),
                Bib = StringTable.PanelButtonText(),
                Bie = StringTable.MenuKey(),
                Bif = null,
                Big = StringTable.PanelButtonAction(),
                BiH = StringTable.CloseAction(),
                Bih = null
            };
            workspace.SetLayout(DeviceProfile.Layout.Desktop);
            // The options are passed by ref, so AddPanel can read them and write back into them.
            this.MainPanel = workspace.AddPanel(StringTable.MainPanelName(), ref options);
            if (this.MainPanel == null)
            {
                Log.Error(StringTable.PanelFailedText());
                return null;
            }
            this.MainPanel.SetColour(1f, 1f, 1f, 0.7f);
            this.MainPanel.SetScale(1f, 1f);
            this.MainPanel.SetAlignment(TextBlock.HorizontalAlign.Center);
            this.MainPanel.SetOffset(0f, 0f);
            // A failure in the controls step is only logged. The panel still gets its handler and
            // is returned.
            if (!this.BuildDesktopControls(this.MainPanel))
            {
                Log.Error(StringTable.ControlsFailedText());
            }
            this.MainPanel.SetHandler(this);
            return this.MainPanel;
        }

        /// <summary>
        /// Resets the 13 desktop widget fields, then creates each widget in turn. A widget that
        /// fails to be created leaves its field null and marks the whole build failed, but later
        /// widgets are still attempted. It returns false, after one log entry, if any widget is
        /// missing.
        /// </summary>
        public bool BuildDesktopControls(Panel panel)
        {
            this.HeaderBar = null;
            this.HeaderTitle = null;
            this.LeftTile = null;
            this.LeftTileCaption = null;
            this.RightTile = null;
            this.RightTileCaption = null;
            this.WideTile = null;
            this.WideTileCaption = null;
            this.Watermark = null;
            this.PrimaryButton = null;
            this.SaveButton = null;
            this.CancelButton = null;
            this.HelpButton = null;
            // The resets above happen before this check, so a null panel leaves all 13 fields
            // null.
            if (panel == null)
            {
                Log.Error(StringTable.PanelMissingText());
                return false;
            }
            // Starts true and is set false by any widget that fails to be created.
            bool flag = true;
            // Text widgets in this file use CommandCode.Two and buttons use One; the phone and
            // tablet Subtitle is the exception.
            this.HeaderBar = panel.GetBuilder().AddTextBox(StringTable.HeaderBarName(), Widget.CommandCode.Two, StringTable.LabelStyle(), StringTable.HeaderBarText(), 63f, 395f, 509f, 9f);
            if (this.HeaderBar != null)
            {
                this.HeaderBar.SetFont(StringTable.FontName());
                this.HeaderBar.SetColour(1f, 1f, 1f, 0.4f);
                this.HeaderBar.SetScale(0.6f, 0.7f);
                this.HeaderBar.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                flag = false;
            }
            this.HeaderTitle = panel.GetBuilder().AddTextBox(StringTable.HeaderTitleName(), Widget.CommandCode.Two, StringTable.LabelStyle(), StringTable.HeaderTitleText(), 150f, 3f, 341f, 31f);
            if (this.HeaderTitle != null)
            {
                this.HeaderTitle.SetFont(StringTable.FontName());
                this.HeaderTitle.SetColour(1f, 1f, 1f, 0.8f);
                this.HeaderTitle.SetScale(1.6f, 1.74f);
                this.HeaderTitle.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                flag = false;
            }
            // LeftTile spans 50 to 311 on the first axis, because 50 + 261 = 311.
            this.LeftTile = panel.GetBuilder().AddTextBox(StringTable.LeftTileName(), Widget.CommandCode.Two, StringTable.FrameStyle(), StringTable.Text29(), 50f, 118f, 261f, 266f);
            if (this.LeftTile != null)
            {
                this.LeftTile.SetFont(StringTable.FontName());
                this.LeftTile.SetColour(0f, 0f, 0f, 0.7f);
                this.LeftTile.SetScale(1f, 1f);
                this.LeftTile.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                flag = false;
            }
            // Each number is LeftTile's value moved inward: +2 on the first two and -4 on the last
            // two. So it sits 2 units inside the frame on every side if these are position and
            // size.
            this.LeftTileCaption = panel.GetBuilder().AddTextBox(StringTable.LeftTileCaptionName(), Widget.CommandCode.Two, StringTable.ImageStyle(), StringTable.Text29(), 52f, 120f, 257f, 262f);
            if (this.LeftTileCaption != null)
            {
                this.LeftTileCaption.SetFont(StringTable.FontName());
                this.LeftTileCaption.SetColour(0f, 0f, 0f, 0.7f);
                this.LeftTileCaption.SetScale(1f, 1f);
                this.LeftTileCaption.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                flag = false;
            }
            // RightTile starts at 329, which is 311 + 18, so the two tiles share the 640-wide
            // panel with an 18-unit gap. It ends at 590, mirroring LeftTile's 50 margin.
            this.RightTile = panel.GetBuilder().AddTextBox(StringTable.RightTileName(), Widget.CommandCode.Two, StringTable.FrameStyle(), StringTable.Text29(), 329f, 118f, 261f, 266f);
            if (this.RightTile != null)
            {
                this.RightTile.SetFont(StringTable.FontName());
                this.RightTile.SetColour(0f, 0f, 0f, 0.7f);
                this.RightTile.SetScale(1f, 1f);
                this.RightTile.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                flag = false;
            }
            // Uses the same +2 and -4 inset as LeftTileCaption, but with the label style instead
            // of the image style.
            this.RightTileCaption = panel.GetBuilder().AddTextBox(StringTable.RightTileCaptionName(), Widget.CommandCode.Two, StringTable.LabelStyle(), StringTable.Text29(), 331f, 120f, 257f, 262f);
            if (this.RightTileCaption != null)
            {
                this.RightTileCaption.SetFont(StringTable.FontName());
                this.RightTileCaption.SetColour(0f, 0f, 0f, 0.7f);
                this.RightTileCaption.SetScale(1f, 1f);
                this.RightTileCaption.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                flag = false;
            }
            // WideTile is centred: (640 - 390) / 2 = 125. It covers the same vertical band as the
            // two smaller tiles, and both sets are created.
            this.WideTile = panel.GetBuilder().AddTextBox(StringTable.WideTileName(), Widget.CommandCode.Two, StringTable.FrameStyle(), StringTable.Text29(), 125f, 118f, 390f, 266f);
            if (this.WideTile != null)
            {
                this.WideTile.SetFont(StringTable.FontName());
                this.WideTile.SetColour(0f, 0f, 0f, 0.7f);
                this.WideTile.SetScale(1f, 1f);
                this.WideTile.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                flag = false;
            }
            // Inset by 1 on the left and 3 at the top from WideTile, and drawn at full alpha
            // unlike the other tiles.
            this.WideTileCaption = panel.GetBuilder().AddTextBox(StringTable.WideTileCaptionName(), Widget.CommandCode.Two, StringTable.ImageStyle(), StringTable.Text29(), 126f, 121f, 388f, 260f);
            if (this.WideTileCaption != null)
            {
                this.WideTileCaption.SetFont(StringTable.FontName());
                this.WideTileCaption.SetColour(1f, 1f, 1f, 1f);
                this.WideTileCaption.SetScale(1f, 1f);
                this.WideTileCaption.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                flag = false;
            }
            // The icon spans about 49.78 to 590.21, which lines up with the tiles' 50 to 590 span.
            this.Watermark = panel.GetBuilder().AddIcon(StringTable.WatermarkName(), StringTable.WatermarkImage(), 49.78f, 37f, 540.43f, 67f);
            if (this.Watermark != null)
            {
                this.Watermark.SetFont(StringTable.FontName());
                this.Watermark.SetColour(1f, 1f, 1f, 1f);
                this.Watermark.SetScale(1f, 1f);
                ((Widget)this.Watermark).SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                flag = false;
            }
            // The four buttons share the row at 410 with widths 130, 130, 95 and 95. Primary ends
            // at 207.88, Save runs from 219.76 to 349.76, Cancel from 361.38 to 456.38 and Help
            // from 467.13 to 562.13.
            this.PrimaryButton = panel.GetBuilder().AddTextBox(StringTable.PrimaryButtonName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.PrimaryButtonText(), 77.88f, 410f, 130f, 30f);
            if (this.PrimaryButton != null)
            {
                this.PrimaryButton.SetFont(StringTable.FontName());
                this.PrimaryButton.SetColour(1f, 1f, 1f, 0.7f);
                this.PrimaryButton.SetScale(1f, 1f);
                this.PrimaryButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                this.PrimaryButton.SetAction(StringTable.PrimaryButtonAction());
            }
            else
            {
                flag = false;
            }
            this.SaveButton = panel.GetBuilder().AddTextBox(StringTable.SaveButtonName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.SaveButtonText(), 219.76f, 410f, 130f, 30f);
            if (this.SaveButton != null)
            {
                this.SaveButton.SetFont(StringTable.FontName());
                this.SaveButton.SetColour(1f, 1f, 1f, 0.7f);
                this.SaveButton.SetScale(1f, 1f);
                this.SaveButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                this.SaveButton.SetAction(StringTable.SaveButtonAction());
            }
            else
            {
                flag = false;
            }
            this.CancelButton = panel.GetBuilder().AddTextBox(StringTable.CancelButtonName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.CancelButtonText(), 361.38f, 410f, 95f, 30f);
            if (this.CancelButton != null)
            {
                this.CancelButton.SetFont(StringTable.FontName());
                this.CancelButton.SetColour(1f, 1f, 1f, 0.7f);
                this.CancelButton.SetScale(1f, 1f);
                this.CancelButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                this.CancelButton.SetAction(StringTable.CancelButtonAction());
            }
            else
            {
                flag = false;
            }
            this.HelpButton = panel.GetBuilder().AddTextBox(StringTable.HelpButtonName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.HelpButtonName(), 467.13f, 410f, 95f, 30f);
            if (this.HelpButton != null)
            {
                // Highlight is called before the styling calls, and only in this layout.
                this.HelpButton.Highlight();
                this.HelpButton.SetFont(StringTable.FontName());
                this.HelpButton.SetColour(1f, 1f, 1f, 0.7f);
                this.HelpButton.SetScale(1f, 1f);
                this.HelpButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                this.HelpButton.SetAction(StringTable.HelpButtonAction());
            }
            else
            {
                flag = false;
            }
            // One log entry covers any number of missing widgets.
            if (!flag)
            {
                Log.Error(StringTable.LayoutFailedText());
                return false;
            }
            return true;
        }

        /// <summary>
        /// Adds the main panel for the phone portrait layout and fills it with
        /// BuildPhonePortraitControls. Its structure matches BuildDesktopPanel; only the options
        /// and the controls builder differ.
        /// </summary>
        public Panel BuildPhonePortraitPanel(Workspace workspace)
        {
            this.MainPanel = null;
            // 50 + 430 = 480, like every layout; the other settings match desktop.
            Panel.PageOptions options = new Panel.PageOptions {
                BIX = Panel.PageKind.Standard,
                BIx = 0f,
                BIY = 50f,
                BIy = 640f,
                BIZ = 430f,
                BIz = Panel.PageMode.Normal,
                BiA = true,
                Bia = false,
                BiB = true,
                BiC = StringTable.ButtonStyle(),
                BiF = StringTable.ButtonStyle(),
                BiG = null,
                Bic = StringTable.LabelStyle(),
                BiD = StringTable.FontName(),
                Bib = StringTable.PanelButtonText(),
                Bie = StringTable.MenuKey(),
                Bif = null,
                Big = StringTable.PanelButtonAction(),
                BiH = StringTable.CloseAction(),
                Bih = null
            };
            workspace.SetLayout(DeviceProfile.Layout.PhonePortrait);
            this.MainPanel = workspace.AddPanel(StringTable.MainPanelName(), ref options);
            if (this.MainPanel == null)
            {
                Log.Error(StringTable.PanelFailedText());
                return null;
            }
            this.MainPanel.SetColour(1f, 1f, 1f, 0.7f);
            this.MainPanel.SetScale(1f, 1f);
            this.MainPanel.SetAlignment(TextBlock.HorizontalAlign.Center);
            this.MainPanel.SetOffset(0f, 0f);
            if (!this.BuildPhonePortraitControls(this.MainPanel))
            {
                Log.Error(StringTable.ControlsFailedText());
            }
            this.MainPanel.SetHandler(this);
            return this.MainPanel;
        }

        /// <summary>
        /// Resets and rebuilds the 7 widgets of the phone portrait layout. Fields it does not
        /// touch, such as LeftTile or MenuButton, keep whatever an earlier build stored there.
        /// </summary>
        public bool BuildPhonePortraitControls(Panel panel)
        {
            this.HeaderTitle = null;
            this.LeftTileCaption = null;
            this.NoteBar = null;
            this.Subtitle = null;
            this.CancelButton = null;
            this.HelpButton = null;
            this.ThirdButton = null;
            if (panel == null)
            {
                Log.Error(StringTable.PanelMissingText());
                return false;
            }
            bool flag = true;
            // The title spans the full 640 width at the top.
            this.HeaderTitle = panel.GetBuilder().AddTextBox(StringTable.HeaderTitleName(), Widget.CommandCode.Two, StringTable.LabelStyle(), StringTable.HeaderTitleText(), 0f, 10f, 640f, 30f);
            if (this.HeaderTitle != null)
            {
                this.HeaderTitle.SetFont(StringTable.FontName());
                this.HeaderTitle.SetColour(1f, 1f, 1f, 0.75f);
                this.HeaderTitle.SetScale(1.3f, 1.42f);
                this.HeaderTitle.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                flag = false;
            }
            // In this layout the caption box is the main content area, 10 to 630 across, and uses
            // the frame style.
            this.LeftTileCaption = panel.GetBuilder().AddTextBox(StringTable.LeftTileCaptionName(), Widget.CommandCode.Two, StringTable.FrameStyle(), StringTable.Text29(), 10f, 100f, 620f, 220f);
            if (this.LeftTileCaption != null)
            {
                this.LeftTileCaption.SetFont(StringTable.FontName());
                this.LeftTileCaption.SetColour(1f, 1f, 1f, 0.7f);
                this.LeftTileCaption.SetScale(1f, 1f);
                this.LeftTileCaption.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                flag = false;
            }
            this.NoteBar = panel.GetBuilder().AddTextBox(StringTable.NoteBarName(), Widget.CommandCode.Two, StringTable.LabelStyle(), StringTable.NoteBarText(), 0f, 330f, 639f, 40f);
            if (this.NoteBar != null)
            {
                this.NoteBar.SetFont(StringTable.FontName());
                this.NoteBar.SetColour(1f, 1f, 1f, 0.7f);
                this.NoteBar.SetScale(1f, 1f);
                this.NoteBar.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                flag = false;
            }
            // Sits between the title, which ends at 40, and the content at 100, and gets a
            // background colour.
            this.Subtitle = panel.GetBuilder().AddTextBox(StringTable.SubtitleName(), Widget.CommandCode.One, StringTable.LabelStyle(), StringTable.SubtitleText(), 0f, 50f, 640f, 30.41f);
            if (this.Subtitle != null)
            {
                this.Subtitle.SetFont(StringTable.FontName());
                this.Subtitle.SetColour(1f, 1f, 1f, 0.7f);
                this.Subtitle.SetScale(0.9f, 0.9f);
                this.Subtitle.SetAlignment(TextBlock.HorizontalAlign.Center);
                this.Subtitle.SetBackColour(1f, 1f, 1f, 0.794f);
            }
            else
            {
                flag = false;
            }
            // The three buttons are spaced evenly: Cancel 10 to 180, Third 220 to 420 and Help 460
            // to 630. That gives 40-unit gaps and 10-unit margins, and each is auto-sized before
            // the other styling.
            this.CancelButton = panel.GetBuilder().AddTextBox(StringTable.CancelButtonName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.CancelButtonText(), 10f, 380f, 170f, 45f);
            if (this.CancelButton != null)
            {
                this.CancelButton.SetAutoSize(true);
                this.CancelButton.SetFont(StringTable.FontName());
                this.CancelButton.SetColour(1f, 1f, 1f, 0.7f);
                this.CancelButton.SetScale(0.9f, 0.9f);
                this.CancelButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                this.CancelButton.SetAction(StringTable.CancelButtonAction());
            }
            else
            {
                flag = false;
            }
            this.HelpButton = panel.GetBuilder().AddTextBox(StringTable.HelpButtonName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.HelpButtonName(), 460f, 380f, 170f, 45f);
            if (this.HelpButton != null)
            {
                this.HelpButton.SetAutoSize(true);
                this.HelpButton.SetFont(StringTable.FontName());
                this.HelpButton.SetColour(1f, 1f, 1f, 0.7f);
                this.HelpButton.SetScale(0.9f, 0.9f);
                this.HelpButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                this.HelpButton.SetAction(StringTable.HelpButtonAction());
            }
            else
            {
                flag = false;
            }
            this.ThirdButton = panel.GetBuilder().AddTextBox(StringTable.ThirdButtonName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.ThirdButtonText(), 220f, 380f, 200f, 45f);
            if (this.ThirdButton != null)
            {
                this.ThirdButton.SetAutoSize(true);
                this.ThirdButton.SetFont(StringTable.FontName());
                this.ThirdButton.SetColour(1f, 1f, 1f, 0.7f);
                this.ThirdButton.SetScale(0.9f, 0.9f);
                this.ThirdButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                this.ThirdButton.SetAction(StringTable.ThirdButtonAction());
            }
            else
            {
                flag = false;
            }
            if (!flag)
            {
                Log.Error(StringTable.LayoutFailedText());
                return false;
            }
            return true;
        }

        /// <summary>
        /// Adds the main panel for the phone landscape layout and fills it with
        /// BuildPhoneLandscapeControls.
        /// </summary>
        public Panel BuildPhoneLandscapePanel(Workspace workspace)
        {
            this.MainPanel = null;
            // Unlike the other layouts, Bia is true and BiG, Bif and Bih receive the button style,
            // the third-button text and the third-button action. 55 + 425 still gives 480.
            Panel.PageOptions options = new Panel.PageOptions {
                BIX = Panel.PageKind.Standard,
                BIx = 0f,
                BIY = 55f,
                BIy = 640f,
                BIZ = 425f,
                BIz = Panel.PageMode.Normal,
                BiA = true,
                Bia = true,
                BiB = true,
                BiC = StringTable.ButtonStyle(),
                BiF = StringTable.ButtonStyle(),
                BiG = StringTable.ButtonStyle(),
                Bic = StringTable.LabelStyle(),
                BiD = StringTable.FontName(),
                Bib = StringTable.PanelButtonText(),
                Bie = StringTable.MenuKey(),
                Bif = StringTable.ThirdButtonText(),
                Big = StringTable.PanelButtonAction(),
                BiH = StringTable.CloseAction(),
                Bih = StringTable.ThirdButtonAction()
            };
            workspace.SetLayout(DeviceProfile.Layout.PhoneLandscape);
            this.MainPanel = workspace.AddPanel(StringTable.MainPanelName(), ref options);
            if (this.MainPanel == null)
            {
                Log.Error(StringTable.PanelFailedText());
                return null;
            }
            this.MainPanel.SetColour(1f, 1f, 1f, 0.7f);
            this.MainPanel.SetScale(1f, 1f);
            this.MainPanel.SetAlignment(TextBlock.HorizontalAlign.Center);
            this.MainPanel.SetOffset(0f, 0f);
            if (!this.BuildPhoneLandscapeControls(this.MainPanel))
            {
                Log.Error(StringTable.ControlsFailedText());
            }
            this.MainPanel.SetHandler(this);
            return this.MainPanel;
        }

        /// <summary>
        /// Resets and rebuilds the 8 phone landscape widgets. This is the only layout that creates
        /// MenuButton and pins widgets. Fields it does not touch keep earlier values.
        /// </summary>
        public bool BuildPhoneLandscapeControls(Panel panel)
        {
            this.LeftTileCaption = null;
            this.HeaderTitle = null;
            this.NoteBar = null;
            this.CancelButton = null;
            this.HelpButton = null;
            this.MenuButton = null;
            this.ThirdButton = null;
            this.Subtitle = null;
            if (panel == null)
            {
                Log.Error(StringTable.PanelMissingText());
                return false;
            }
            bool flag = true;
            // Centred content box: (640 - 440) / 2 = 100.
            this.LeftTileCaption = panel.GetBuilder().AddTextBox(StringTable.LeftTileCaptionName(), Widget.CommandCode.Two, StringTable.FrameStyle(), StringTable.Text29(), 100f, 25f, 440f, 345f);
            if (this.LeftTileCaption != null)
            {
                this.LeftTileCaption.SetFont(StringTable.FontName());
                this.LeftTileCaption.SetColour(1f, 1f, 1f, 0.7f);
                this.LeftTileCaption.SetScale(1f, 1f);
                this.LeftTileCaption.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                flag = false;
            }
            // The title runs from 5 to 375 on the top row, left aligned. Subtitle takes 385 to
            // 632.5 on the same row, leaving a 10-unit gap.
            this.HeaderTitle = panel.GetBuilder().AddTextBox(StringTable.HeaderTitleName(), Widget.CommandCode.Two, StringTable.LabelStyle(), StringTable.HeaderTitleText(), 5f, 0f, 370f, 40f);
            if (this.HeaderTitle != null)
            {
                this.HeaderTitle.SetFont(StringTable.FontName());
                this.HeaderTitle.SetColour(1f, 1f, 1f, 0.75f);
                this.HeaderTitle.SetScale(1.3f, 1.42f);
                this.HeaderTitle.SetAlignment(TextBlock.HorizontalAlign.Left);
                this.HeaderTitle.Pin();
            }
            else
            {
                flag = false;
            }
            // Full-width note strip at 380, given a background colour here.
            this.NoteBar = panel.GetBuilder().AddTextBox(StringTable.NoteBarName(), Widget.CommandCode.Two, StringTable.LabelStyle(), StringTable.NoteBarText(), 0f, 380f, 640f, 40f);
            if (this.NoteBar != null)
            {
                this.NoteBar.SetFont(StringTable.FontName());
                this.NoteBar.SetColour(1f, 1f, 1f, 0.7f);
                this.NoteBar.SetScale(1f, 1f);
                this.NoteBar.SetAlignment(TextBlock.HorizontalAlign.Center);
                this.NoteBar.SetBackColour(1f, 1f, 1f, 0.752f);
            }
            else
            {
                flag = false;
            }
            // Cancel (15 to 85) and Help (555 to 625) flank the 100 to 540 content box at height
            // 173. Neither gets an action in this layout.
            this.CancelButton = panel.GetBuilder().AddTextBox(StringTable.CancelButtonName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.PreviousText(), 15f, 173f, 70f, 50f);
            if (this.CancelButton != null)
            {
                this.CancelButton.SetAutoSize(true);
                this.CancelButton.SetFont(StringTable.FontName());
                this.CancelButton.SetColour(1f, 1f, 1f, 0.7f);
                this.CancelButton.SetScale(1f, 1f);
                this.CancelButton.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                flag = false;
            }
            this.HelpButton = panel.GetBuilder().AddTextBox(StringTable.HelpButtonName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.Text174(), 555f, 173f, 70f, 50f);
            if (this.HelpButton != null)
            {
                this.HelpButton.SetAutoSize(true);
                this.HelpButton.SetFont(StringTable.FontName());
                this.HelpButton.SetColour(1f, 1f, 1f, 0.7f);
                this.HelpButton.SetScale(1f, 1f);
                this.HelpButton.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                flag = false;
            }
            // Its name comes from MenuKey, the same entry the panel options use for Bie. It is
            // made checkable before styling and is pinned.
            this.MenuButton = panel.GetBuilder().AddTextBox(StringTable.MenuKey(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.MenuButtonText(), 10f, 65f, 60f, 30f);
            if (this.MenuButton != null)
            {
                this.MenuButton.SetCheckable(true);
                this.MenuButton.SetFont(StringTable.FontName());
                this.MenuButton.SetColour(1f, 1f, 1f, 0.7f);
                this.MenuButton.SetScale(1f, 1f);
                this.MenuButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                this.MenuButton.SetAction(StringTable.MenuButtonAction());
                this.MenuButton.Pin();
            }
            else
            {
                flag = false;
            }
            // Placed at the top, 255 to 385, between the title and the subtitle, and pinned.
            this.ThirdButton = panel.GetBuilder().AddTextBox(StringTable.ThirdButtonName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.ThirdButtonText(), 255f, 10f, 130f, 65f);
            if (this.ThirdButton != null)
            {
                this.ThirdButton.SetFont(StringTable.FontName());
                this.ThirdButton.SetColour(1f, 1f, 1f, 0.7f);
                this.ThirdButton.SetScale(0.9f, 0.9f);
                this.ThirdButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                this.ThirdButton.SetAction(StringTable.ThirdButtonAction());
                this.ThirdButton.Pin();
            }
            else
            {
                flag = false;
            }
            // Right aligned, to balance the left-aligned title on the same row.
            this.Subtitle = panel.GetBuilder().AddTextBox(StringTable.SubtitleName(), Widget.CommandCode.One, StringTable.LabelStyle(), StringTable.SubtitleText(), 385f, 0f, 247.5f, 40f);
            if (this.Subtitle != null)
            {
                this.Subtitle.SetFont(StringTable.FontName());
                this.Subtitle.SetColour(1f, 1f, 1f, 0.7f);
                this.Subtitle.SetScale(0.9f, 0.9f);
                this.Subtitle.SetAlignment(TextBlock.HorizontalAlign.Right);
                this.Subtitle.SetBackColour(1f, 1f, 1f, 0.701f);
                this.Subtitle.Pin();
            }
            else
            {
                flag = false;
            }
            if (!flag)
            {
                Log.Error(StringTable.LayoutFailedText());
                return false;
            }
            return true;
        }

        /// <summary>
        /// Adds the main panel for the tablet portrait layout and fills it with
        /// BuildTabletPortraitControls.
        /// </summary>
        public Panel BuildTabletPortraitPanel(Workspace workspace)
        {
            this.MainPanel = null;
            // 35 + 445 = 480; the other settings match desktop.
            Panel.PageOptions options = new Panel.PageOptions {
                BIX = Panel.PageKind.Standard,
                BIx = 0f,
                BIY = 35f,
                BIy = 640f,
                BIZ = 445f,
                BIz = Panel.PageMode.Normal,
                BiA = true,
                Bia = false,
                BiB = true,
                BiC = StringTable.ButtonStyle(),
                BiF = StringTable.ButtonStyle(),
                BiG = null,
                Bic = StringTable.LabelStyle(),
                BiD = StringTable.FontName(),
                Bib = StringTable.PanelButtonText(),
                Bie = StringTable.MenuKey(),
                Bif = null,
                Big = StringTable.PanelButtonAction(),
                BiH = StringTable.CloseAction(),
                Bih = null
            };
            workspace.SetLayout(DeviceProfile.Layout.TabletPortrait);
            this.MainPanel = workspace.AddPanel(StringTable.MainPanelName(), ref options);
            if (this.MainPanel == null)
            {
                Log.Error(StringTable.PanelFailedText());
                return null;
            }
            this.MainPanel.SetColour(1f, 1f, 1f, 0.7f);
            this.MainPanel.SetScale(1f, 1f);
            this.MainPanel.SetAlignment(TextBlock.HorizontalAlign.Center);
            this.MainPanel.SetOffset(0f, 0f);
            if (!this.BuildTabletPortraitControls(this.MainPanel))
            {
                Log.Error(StringTable.ControlsFailedText());
            }
            this.MainPanel.SetHandler(this);
            return this.MainPanel;
        }

        /// <summary>
        /// Resets and rebuilds the 8 tablet portrait widgets; other fields keep earlier values. It
        /// builds the same set of widgets as the tablet landscape layout, with different geometry.
        /// </summary>
        public bool BuildTabletPortraitControls(Panel panel)
        {
            this.Subtitle = null;
            this.HeaderTitle = null;
            this.LeftTile = null;
            this.LeftTileCaption = null;
            this.CancelButton = null;
            this.HelpButton = null;
            this.ThirdButton = null;
            this.Watermark = null;
            if (panel == null)
            {
                Log.Error(StringTable.PanelMissingText());
                return false;
            }
            bool flag = true;
            // Centred top strip: (640 - 500) / 2 = 70.
            this.Subtitle = panel.GetBuilder().AddTextBox(StringTable.SubtitleName(), Widget.CommandCode.One, StringTable.LabelStyle(), StringTable.HeaderBarName(), 70f, 0f, 500f, 27f);
            if (this.Subtitle != null)
            {
                this.Subtitle.SetFont(StringTable.FontName());
                this.Subtitle.SetColour(1f, 1f, 1f, 0.7f);
                this.Subtitle.SetScale(1f, 1f);
                this.Subtitle.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                flag = false;
            }
            this.HeaderTitle = panel.GetBuilder().AddTextBox(StringTable.HeaderTitleName(), Widget.CommandCode.Two, StringTable.LabelStyle(), StringTable.HeaderTitleText(), 0f, 35f, 640f, 27f);
            if (this.HeaderTitle != null)
            {
                this.HeaderTitle.SetFont(StringTable.FontName());
                this.HeaderTitle.SetColour(1f, 1f, 1f, 0.75f);
                this.HeaderTitle.SetScale(1.3f, 1.42f);
                this.HeaderTitle.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                flag = false;
            }
            // Centred frame using the panel style: (640 - 545) / 2 = 47.5, so it spans 47.5 to
            // 592.5.
            this.LeftTile = panel.GetBuilder().AddTextBox(StringTable.LeftTileName(), Widget.CommandCode.Two, StringTable.PanelStyle(), StringTable.Text29(), 47.5f, 181f, 545f, 205.01f);
            if (this.LeftTile != null)
            {
                this.LeftTile.SetFont(StringTable.FontName());
                this.LeftTile.SetColour(1f, 1f, 1f, 0.7f);
                this.LeftTile.SetScale(1f, 1f);
                this.LeftTile.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                flag = false;
            }
            // Inset from LeftTile by 7.5 on the left (55) and 5 at the top (186), with width and
            // height reduced by 15 and 10.
            this.LeftTileCaption = panel.GetBuilder().AddTextBox(StringTable.LeftTileCaptionName(), Widget.CommandCode.Two, StringTable.ImageStyle(), StringTable.Text29(), 55f, 186f, 530f, 195.01f);
            if (this.LeftTileCaption != null)
            {
                this.LeftTileCaption.SetFont(StringTable.FontName());
                this.LeftTileCaption.SetColour(1f, 1f, 1f, 0.7f);
                this.LeftTileCaption.SetScale(1f, 1f);
                this.LeftTileCaption.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                flag = false;
            }
            // Buttons at 30 to 190, 240 to 400 and 450 to 610 leave 30-unit margins and 50-unit
            // gaps.
            this.CancelButton = panel.GetBuilder().AddTextBox(StringTable.CancelButtonName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.CancelButtonText(), 30f, 410f, 160f, 30f);
            if (this.CancelButton != null)
            {
                this.CancelButton.SetAutoSize(true);
                this.CancelButton.SetFont(StringTable.FontName());
                this.CancelButton.SetColour(1f, 1f, 1f, 0.7f);
                this.CancelButton.SetScale(1f, 1f);
                this.CancelButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                this.CancelButton.SetAction(StringTable.CancelButtonAction());
            }
            else
            {
                flag = false;
            }
            this.HelpButton = panel.GetBuilder().AddTextBox(StringTable.HelpButtonName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.HelpButtonName(), 450f, 410f, 160f, 30f);
            if (this.HelpButton != null)
            {
                this.HelpButton.SetAutoSize(true);
                this.HelpButton.SetFont(StringTable.FontName());
                this.HelpButton.SetColour(1f, 1f, 1f, 0.7f);
                this.HelpButton.SetScale(1f, 1f);
                this.HelpButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                this.HelpButton.SetAction(StringTable.HelpButtonAction());
            }
            else
            {
                flag = false;
            }
            this.ThirdButton = panel.GetBuilder().AddTextBox(StringTable.ThirdButtonName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.ThirdButtonText(), 240f, 410f, 160f, 30f);
            if (this.ThirdButton != null)
            {
                this.ThirdButton.SetAutoSize(true);
                this.ThirdButton.SetFont(StringTable.FontName());
                this.ThirdButton.SetColour(1f, 1f, 1f, 0.7f);
                this.ThirdButton.SetScale(1f, 1f);
                this.ThirdButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                this.ThirdButton.SetAction(StringTable.ThirdButtonAction());
            }
            else
            {
                flag = false;
            }
            // The icon band runs from 10 to 630 between the title and the tile, is scaled to 0.8
            // and gets a background colour.
            this.Watermark = panel.GetBuilder().AddIcon(StringTable.WatermarkName(), StringTable.WatermarkImage(), 10f, 75.01f, 620f, 85.01f);
            if (this.Watermark != null)
            {
                this.Watermark.SetFont(StringTable.FontName());
                this.Watermark.SetColour(1f, 1f, 1f, 0.7f);
                this.Watermark.SetScale(0.8f, 0.8f);
                ((Widget)this.Watermark).SetAlignment(TextBlock.HorizontalAlign.Center);
                this.Watermark.SetBackColour(1f, 1f, 1f, 0.8f);
            }
            else
            {
                flag = false;
            }
            if (!flag)
            {
                Log.Error(StringTable.LayoutFailedText());
                return false;
            }
            return true;
        }

        /// <summary>
        /// Adds the main panel for the tablet landscape layout and fills it with
        /// BuildTabletLandscapeControls.
        /// </summary>
        public Panel BuildTabletLandscapePanel(Workspace workspace)
        {
            this.MainPanel = null;
            // 40 + 440 = 480; the other settings match desktop.
            Panel.PageOptions options = new Panel.PageOptions {
                BIX = Panel.PageKind.Standard,
                BIx = 0f,
                BIY = 40f,
                BIy = 640f,
                BIZ = 440f,
                BIz = Panel.PageMode.Normal,
                BiA = true,
                Bia = false,
                BiB = true,
                BiC = StringTable.ButtonStyle(),
                BiF = StringTable.ButtonStyle(),
                BiG = null,
                Bic = StringTable.LabelStyle(),
                BiD = StringTable.FontName(),
                Bib = StringTable.PanelButtonText(),
                Bie = StringTable.MenuKey(),
                Bif = null,
                Big = StringTable.PanelButtonAction(),
                BiH = StringTable.CloseAction(),
                Bih = null
            };
            workspace.SetLayout(DeviceProfile.Layout.TabletLandscape);
            this.MainPanel = workspace.AddPanel(StringTable.MainPanelName(), ref options);
            if (this.MainPanel == null)
            {
                Log.Error(StringTable.PanelFailedText());
                return null;
            }
            this.MainPanel.SetColour(1f, 1f, 1f, 0.7f);
            this.MainPanel.SetScale(1f, 1f);
            this.MainPanel.SetAlignment(TextBlock.HorizontalAlign.Center);
            this.MainPanel.SetOffset(0f, 0f);
            if (!this.BuildTabletLandscapeControls(this.MainPanel))
            {
                Log.Error(StringTable.ControlsFailedText());
            }
            this.MainPanel.SetHandler(this);
            return this.MainPanel;
        }

        /// <summary>
        /// Resets and rebuilds the same 8 fields as the tablet portrait layout, with a wider,
        /// shorter arrangement.
        /// </summary>
        public bool BuildTabletLandscapeControls(Panel panel)
        {
            this.Subtitle = null;
            this.HeaderTitle = null;
            this.LeftTile = null;
            this.LeftTileCaption = null;
            this.CancelButton = null;
            this.HelpButton = null;
            this.ThirdButton = null;
            this.Watermark = null;
            if (panel == null)
            {
                Log.Error(StringTable.PanelMissingText());
                return false;
            }
            bool flag = true;
            // Top strip from 10 to 630, scaled to 0.9.
            this.Subtitle = panel.GetBuilder().AddTextBox(StringTable.SubtitleName(), Widget.CommandCode.One, StringTable.LabelStyle(), StringTable.HeaderBarName(), 10f, 0f, 620f, 27f);
            if (this.Subtitle != null)
            {
                this.Subtitle.SetFont(StringTable.FontName());
                this.Subtitle.SetColour(1f, 1f, 1f, 0.7f);
                this.Subtitle.SetScale(0.9f, 0.9f);
                this.Subtitle.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                flag = false;
            }
            this.HeaderTitle = panel.GetBuilder().AddTextBox(StringTable.HeaderTitleName(), Widget.CommandCode.Two, StringTable.LabelStyle(), StringTable.HeaderTitleText(), 10f, 30f, 620f, 25f);
            if (this.HeaderTitle != null)
            {
                this.HeaderTitle.SetFont(StringTable.FontName());
                this.HeaderTitle.SetColour(1f, 1f, 1f, 0.75f);
                this.HeaderTitle.SetScale(1.3f, 1.42f);
                this.HeaderTitle.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                flag = false;
            }
            // Centred frame using the image style: (640 - 342) / 2 = 149, spanning 149 to 491.
            this.LeftTile = panel.GetBuilder().AddTextBox(StringTable.LeftTileName(), Widget.CommandCode.Two, StringTable.ImageStyle(), StringTable.Text29(), 149f, 155f, 342f, 235f);
            if (this.LeftTile != null)
            {
                this.LeftTile.SetFont(StringTable.FontName());
                this.LeftTile.SetColour(1f, 1f, 1f, 0.7f);
                this.LeftTile.SetScale(1f, 1f);
                this.LeftTile.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                flag = false;
            }
            // Inset from LeftTile by 3 on the left (152) and 5 at the top (160), with width and
            // height reduced by 6 and 10.
            this.LeftTileCaption = panel.GetBuilder().AddTextBox(StringTable.LeftTileCaptionName(), Widget.CommandCode.Two, StringTable.ImageStyle(), StringTable.Text29(), 152f, 160f, 336f, 225f);
            if (this.LeftTileCaption != null)
            {
                this.LeftTileCaption.SetFont(StringTable.FontName());
                this.LeftTileCaption.SetColour(1f, 1f, 1f, 0.7f);
                this.LeftTileCaption.SetScale(1f, 1f);
                this.LeftTileCaption.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                flag = false;
            }
            // Buttons at 10 to 130, 260 to 380 and 510 to 630 leave 10-unit margins and 130-unit
            // gaps.
            this.CancelButton = panel.GetBuilder().AddTextBox(StringTable.CancelButtonName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.CancelButtonText(), 10f, 398f, 120f, 35f);
            if (this.CancelButton != null)
            {
                this.CancelButton.SetAutoSize(true);
                this.CancelButton.SetFont(StringTable.FontName());
                this.CancelButton.SetColour(1f, 1f, 1f, 0.7f);
                this.CancelButton.SetScale(1f, 1f);
                this.CancelButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                this.CancelButton.SetAction(StringTable.CancelButtonAction());
            }
            else
            {
                flag = false;
            }
            this.HelpButton = panel.GetBuilder().AddTextBox(StringTable.HelpButtonName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.HelpButtonName(), 510f, 398f, 120f, 35f);
            if (this.HelpButton != null)
            {
                this.HelpButton.SetAutoSize(true);
                this.HelpButton.SetFont(StringTable.FontName());
                this.HelpButton.SetColour(1f, 1f, 1f, 0.7f);
                this.HelpButton.SetScale(1f, 1f);
                this.HelpButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                this.HelpButton.SetAction(StringTable.HelpButtonAction());
            }
            else
            {
                flag = false;
            }
            this.ThirdButton = panel.GetBuilder().AddTextBox(StringTable.ThirdButtonName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.ThirdButtonText(), 260f, 398f, 120f, 35f);
            if (this.ThirdButton != null)
            {
                this.ThirdButton.SetAutoSize(true);
                this.ThirdButton.SetFont(StringTable.FontName());
                this.ThirdButton.SetColour(1f, 1f, 1f, 0.7f);
                this.ThirdButton.SetScale(1f, 1f);
                this.ThirdButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                this.ThirdButton.SetAction(StringTable.ThirdButtonAction());
            }
            else
            {
                flag = false;
            }
            // Icon band from 10 to 630 starting at 59, just below the title, scaled to 0.9 with a
            // background colour.
            this.Watermark = panel.GetBuilder().AddIcon(StringTable.WatermarkName(), StringTable.WatermarkImage(), 10f, 59f, 620f, 90f);
            if (this.Watermark != null)
            {
                this.Watermark.SetFont(StringTable.FontName());
                this.Watermark.SetColour(1f, 1f, 1f, 0.7f);
                this.Watermark.SetScale(0.9f, 0.9f);
                ((Widget)this.Watermark).SetAlignment(TextBlock.HorizontalAlign.Center);
                this.Watermark.SetBackColour(1f, 1f, 1f, 0.81f);
            }
            else
            {
                flag = false;
            }
            if (!flag)
            {
                Log.Error(StringTable.LayoutFailedText());
                return false;
            }
            return true;
        }

        /// <summary>
        /// Clears all 19 workspace, panel and widget references but leaves Profile. Both
        /// constructors call it before attaching a context. Afterwards the screen refers to no
        /// built widgets until BuildScreen or ApplyLayout runs again.
        /// </summary>
        public override void A( )
        {
            this.CurrentScreen = null;
            this.MainPanel = null;
            this.HeaderBar = null;
            this.HeaderTitle = null;
            this.LeftTile = null;
            this.LeftTileCaption = null;
            this.RightTile = null;
            this.RightTileCaption = null;
            this.WideTile = null;
            this.WideTileCaption = null;
            this.Watermark = null;
            this.PrimaryButton = null;
            this.SaveButton = null;
            this.CancelButton = null;
            this.HelpButton = null;
            this.NoteBar = null;
            this.Subtitle = null;
            this.ThirdButton = null;
            this.MenuButton = null;
        }
    }
}
