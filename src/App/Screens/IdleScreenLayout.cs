/*
 * Builds an idle screen whose six controls are laid out for one of five device layouts: desktop,
 * phone portrait, phone landscape, tablet portrait and tablet landscape. Construction clears the
 * reference fields and, given a context, attaches to it to pick up the manager and its device
 * profile. A(GuiManager) calls BuildLayoutRoot, which creates a workspace and picks a page by the
 * manager's layout, using the desktop page for any other value. CreatePage adds the panel, and
 * ApplyLayout sends it to the matching Build method, which places the controls through the Add
 * helpers. The workspace, page and controls are kept in public fields, which A() and
 * ResetControlFields set back to null.
 */
namespace App.Screens
{
    using Core;
    using DeviceProfile = Core.DeviceProfile;
    using Resources;
    using App.Sessions;
    using App.Toolkit;
    using App.Screens2;

    /// <summary>
    /// 按设备与方向自适应的屏幕
    /// </summary>
    public class IdleScreenLayout : ScreenBase
    {
        // 成员定义

        /// 设备信息
        public DeviceProfile Screen;

        /// 工作区
        public Workspace Surface;

        /// 页面
        public Panel PageView;

        /// 标题
        public Widget TitleLabel;

        /// 正文
        public Widget Body;

        /// 进度
        public ArcControl Spinner;

        /// 工具栏
        public Widget ToolBar;

        /// 底部按钮
        public Widget BottomButton;

        /// 操作按钮
        public Widget ActionButton;

        /// 实例化
        /// <param name="manager">界面管理</param>
        /// <param name="context">屏幕上下文</param>
        public IdleScreenLayout(GuiManager manager, ScreenContext context)
            : base(manager, context)
        {
            // 初始化

            Screen = null;
            // A() nulls the workspace, page and control fields; Screen was nulled just above and
            // is filled only by the attach step or the Manager check below.
            this.A();

            // A null context skips attaching, and Screen is then taken from Manager only if
            // Manager is non-null.
            if (context != null)
            {
                this.AttachSource(context);
            }

            // Repeats the Screen assignment for the case where no context was attached, so Screen
            // follows whatever Manager holds.
            if (Manager != null)
            {
                Screen = Manager.Profile;
            }
        }

        /// 实例化
        /// <param name="context">屏幕上下文</param>
        public IdleScreenLayout(ScreenContext context)
            : base(context)
        {
            // 初始化

            Screen = null;
            // Same sequence as the other constructor, which differs only in not passing a manager
            // to the base constructor.
            this.A();

            if (context != null)
            {
                this.AttachSource(context);
            }

            if (Manager != null)
            {
                Screen = Manager.Profile;
            }
        }

        /// 关联上下文
        /// <param name="context">屏幕上下文</param>
        public new void AttachSource(ScreenContext context)
        {
            // Both conditions are asserted because the lines after the base call read
            // context.GetManager() and then its Profile.
            Log.Assert(
                context != null &&
                context.GetManager() != null, StringTable.Text29()
                );

            // 基类方法
            base.AttachSource(context);
            // The base method runs first; Manager and Screen are then replaced from the context,
            // so after this call Screen is the profile of the context's manager.
            Manager = context.GetManager();
            Screen = Manager.Profile;
        }

        /// 关联上下文并提交请求
        /// <param name="context">屏幕上下文</param>
        /// <param name="request">请求</param>
        public bool AttachWithRequest(ScreenContext context, InputEvent request)
        {
            Log.Assert(context != null, StringTable.Text29());
            this.AttachSource(context);
            // Attaching first makes Manager and Screen current before the request and this screen
            // are handed to the context; the result is whatever context.Attach returns.
            return context.Attach(request, this);
        }

        /// <summary>
        /// Empty override, like the two that follow: this screen takes no action here.
        /// </summary>
        public override void A(object value)
        {
        }

        public override void a()
        {
        }

        public override void A(Message message)
        {
        }

        public override bool A(Widget control, Widget.PendingRequest request)
        {
            // Returns false for every control and request without inspecting them.
            return false;
        }

        public override bool A(GuiManager manager)
        {
            // Succeeds only if a manager exists and BuildLayoutRoot returns a workspace.
            if (manager == null)
            {
                Log.Error(StringTable.GuiManagerMissing());
                return false;
            }

            // The manager's factory is passed even if null; BuildLayoutRoot then asks the manager
            // again and, still getting null, logs and returns null.
            if (this.BuildLayoutRoot(manager, manager.GetViewFactory()) == null)
            {
                return false;
            }

            return true;
        }

        /// 创建工作区并按布局加载页面
        /// <param name="manager">界面管理</param>
        /// <param name="factory">视图工厂</param>
        public Workspace BuildLayoutRoot(GuiManager manager, ViewFactory factory)
        {
            // Cleared first so any early return leaves Surface null rather than pointing at an
            // older workspace.
            Surface = null;

            if (manager == null)
            {
                Log.Error(StringTable.GuiManagerMissing());
                return null;
            }

            ViewFactory view_factory;
            // An explicit factory wins; otherwise the manager's is used, and with neither the
            // method logs and returns null.
            if (factory != null)
            {
                view_factory = factory;
            }
            else
            {
                view_factory = manager.GetViewFactory();
                if (view_factory == null)
                {
                    Log.Error(StringTable.ViewFactoryMissing());
                    return null;
                }
            }

            Workspace workspace = view_factory.CreateWorkspace(StringTable.WorkspaceName());
            if (workspace == null)
            {
                Log.Error(StringTable.WorkspaceFailed());
                return null;
            }

            bool ret = false;
            // The workspace gets the manager's layout here, and CreatePage sets it again to the
            // layout of the page it builds, which differs only when the fallback below picks the
            // desktop page.
            workspace.SetLayout(manager.GetLayout());

            // Each check is a separate if rather than else-if, and GetLayout is read again for
            // each. Example: PhoneLandscape fails the desktop and phone portrait checks, builds
            // the landscape page in the third block and sets ret.
            if (manager.GetLayout() == DeviceProfile.Layout.Desktop)
            {
                this.CreateDesktopPage(workspace);
                ret = true;
            }

            if (manager.GetLayout() == DeviceProfile.Layout.PhonePortrait)
            {
                this.CreatePhonePortraitPage(workspace);
                ret = true;
            }

            if (manager.GetLayout() == DeviceProfile.Layout.PhoneLandscape)
            {
                this.CreatePhoneLandscapePage(workspace);
                ret = true;
            }

            if (manager.GetLayout() == DeviceProfile.Layout.TabletPortrait)
            {
                this.CreateTabletPortraitPage(workspace);
                ret = true;
            }

            if (manager.GetLayout() == DeviceProfile.Layout.TabletLandscape)
            {
                this.CreateTabletLandscapePage(workspace);
                ret = true;
            }

            if (ret == false && manager.GetLayout() == DeviceProfile.Layout.TabletPortrait)
            {
                this.CreatePhonePortraitPage(workspace);
                ret = true;
            }

            if (ret == false && manager.GetLayout() == DeviceProfile.Layout.TabletLandscape)
            {
                this.CreatePhoneLandscapePage(workspace);
                ret = true;
            }

            // 兜底
            if (ret == false)
            {
                this.CreateDesktopPage(workspace);
                ret = true;
            }

            // The workspace is stored and returned whether or not the page was created; a page
            // failure is logged in CreatePage and shows only as a null PageView.
            Surface = workspace;
            return workspace;
        }

        /// 按布局加载控件
        /// <param name="layout">布局标识</param>
        /// <param name="panel">页面</param>
        public bool ApplyLayout(DeviceProfile.Layout layout, Panel panel)
        {
            // A null panel is the only input that makes this return false; Log.Info is given a
            // null entry here.
            if (panel == null)
            {
                Log.Info((Log.LogEntry)null);
                return false;
            }

            bool ret = false;
            // Same dispatch as BuildLayoutRoot, so the controls match the page chosen there. The
            // Build methods' bool results are not used: ret becomes true once any branch runs, and
            // each Build method logs its own failure.
            if (layout == DeviceProfile.Layout.Desktop)
            {
                this.BuildDesktopControls(panel);
                ret = true;
            }

            if (layout == DeviceProfile.Layout.PhonePortrait)
            {
                this.BuildPhonePortraitControls(panel);
                ret = true;
            }

            if (layout == DeviceProfile.Layout.PhoneLandscape)
            {
                this.BuildPhoneLandscapeControls(panel);
                ret = true;
            }

            if (layout == DeviceProfile.Layout.TabletPortrait)
            {
                this.BuildTabletPortraitControls(panel);
                ret = true;
            }

            if (layout == DeviceProfile.Layout.TabletLandscape)
            {
                this.BuildTabletLandscapeControls(panel);
                ret = true;
            }

            if (ret == false && layout == DeviceProfile.Layout.TabletPortrait)
            {
                this.BuildPhonePortraitControls(panel);
                ret = true;
            }

            if (ret == false && layout == DeviceProfile.Layout.TabletLandscape)
            {
                this.BuildPhoneLandscapeControls(panel);
                ret = true;
            }

            // 兜底
            if (ret == false)
            {
                this.BuildDesktopControls(panel);
                ret = true;
            }

            return ret;
        }

        /// 页面参数
        private static Panel.PageOptions NewPageOptions()
        {
            // Every page is created from these same options. The Build methods keep every control
            // rectangle inside 640 by 480, the same two numbers as BIy and BIZ.
            return new Panel.PageOptions()
            {
                BIX = Panel.PageKind.Standard,

                BIx = 0f,
                BIY = 0f,

                BIy = 640f,
                BIZ = 480f,

                BIz = Panel.PageMode.Normal,

                BiA = false,
                Bia = false,
                BiB = false,
                BiC = StringTable.EmptyImage(),
                BiF = null,
                BiG = null,
                Bic = StringTable.EmptyImage(),
                BiD = StringTable.DefaultFont(),
                Bib = null,
                Bie = null,
                Bif = null,
                Big = null,
                BiH = null,
                Bih = null
            };
        }

        /// 在工作区中创建页面
        /// <param name="workspace">工作区</param>
        /// <param name="layout">布局标识</param>
        private Panel CreatePage(Workspace workspace, DeviceProfile.Layout layout)
        {
            // Cleared first so a failed AddPanel leaves PageView null.
            PageView = null;

            // A fresh options object per call, passed by ref to AddPanel.
            Panel.PageOptions options = NewPageOptions();

            // 加载
            workspace.SetLayout(layout);
            PageView = workspace.AddPanel(StringTable.PageName(), ref options);
            if (PageView == null)
            {
                Log.Error(StringTable.PageFailed());
                return null;
            }

            // Sets the panel to opaque white, unit scale, left alignment and zero offset before
            // any control is added.
            PageView.SetColour(1f, 1f, 1f, 1f);
            PageView.SetScale(1f, 1f);
            PageView.SetAlign(TextBlock.HorizontalAlign.Left);
            PageView.SetOffset(0f, 0f);

            // 绑定控件
            if (!this.ApplyLayout(layout, PageView))
            {
                // Logged when ApplyLayout returns false, which it does for a null panel; failures
                // of single controls are logged inside the Build method.
                Log.Error(StringTable.PageBindFailed());
            }

            // Links the page to this screen only after its controls exist.
            PageView.SetScreen(this);

            return PageView;
        }

        /// 加载 桌面页面
        /// <param name="workspace">工作区</param>
        public Panel CreateDesktopPage(Workspace workspace)
        {
            // The five Create methods differ only in the layout passed to CreatePage, which both
            // sets the workspace layout and selects the control set.
            return CreatePage(workspace, DeviceProfile.Layout.Desktop);
        }

        /// 加载 竖屏手机页面
        /// <param name="workspace">工作区</param>
        public Panel CreatePhonePortraitPage(Workspace workspace)
        {
            return CreatePage(workspace, DeviceProfile.Layout.PhonePortrait);
        }

        /// 加载 横屏手机页面
        /// <param name="workspace">工作区</param>
        public Panel CreatePhoneLandscapePage(Workspace workspace)
        {
            return CreatePage(workspace, DeviceProfile.Layout.PhoneLandscape);
        }

        /// 加载 竖屏平板页面
        /// <param name="workspace">工作区</param>
        public Panel CreateTabletPortraitPage(Workspace workspace)
        {
            return CreatePage(workspace, DeviceProfile.Layout.TabletPortrait);
        }

        /// 加载 横屏平板页面
        /// <param name="workspace">工作区</param>
        public Panel CreateTabletLandscapePage(Workspace workspace)
        {
            return CreatePage(workspace, DeviceProfile.Layout.TabletLandscape);
        }

        /// 清空控件引用
        private void ResetControlFields()
        {
            // Each Build method calls this before its null-panel check, so even a failed build
            // leaves no control from an earlier layout referenced.
            TitleLabel = null;
            Body = null;
            Spinner = null;
            ToolBar = null;
            BottomButton = null;
            ActionButton = null;
        }

        /// 创建 标题
        private bool AddTitle(Panel panel, float x, float y, float width, float height, bool withCaption)
        {
            // Returns false when the text box cannot be created, leaving TitleLabel null; callers
            // fold this into their ok flag.
            TitleLabel = panel.GetControls().AddTextBox(StringTable.TitleName(), Widget.CommandCode.One, StringTable.LabelStyle(), StringTable.TitleText(), x, y, width, height);
            if (TitleLabel == null)
            {
                return false;
            }

            TitleLabel.SetFont(StringTable.ControlFont());
            // White at 75 percent alpha, scaled 1.3 wide and 1.42 tall, centred.
            TitleLabel.SetColour(1f, 1f, 1f, 0.75f);
            TitleLabel.SetScale(1.3f, 1.42f);
            TitleLabel.SetAlign(TextBlock.HorizontalAlign.Center);
            // Only the desktop layout passes true, which replaces the title text with the caption.
            if (withCaption)
            {
                TitleLabel.SetText(StringTable.TitleCaption());
            }

            return true;
        }

        /// 创建 正文
        private bool AddBody(Panel panel, float x, float y, float width, float height)
        {
            Body = panel.GetControls().AddTextBox(StringTable.BodyName(), Widget.CommandCode.One, StringTable.LabelStyle(), StringTable.Text29(), x, y, width, height);
            if (Body == null)
            {
                return false;
            }

            Body.SetFont(StringTable.ControlFont());
            // Black at 70 percent alpha, the only dark control set up here, scaled 0.9 by 1.8.
            Body.SetColour(0f, 0f, 0f, 0.7f);
            Body.SetScale(0.9f, 1.8f);
            Body.SetAlign(TextBlock.HorizontalAlign.Center);
            return true;
        }

        /// 创建 进度
        private bool AddSpinner(Panel panel, float x, float y, float width, float height, float scale)
        {
            // Created with the empty image; a null result leaves Spinner null and returns false.
            Spinner = panel.GetControls().AddArc(StringTable.SpinnerName(), StringTable.EmptyImage(), x, y, width, height);
            if (Spinner == null)
            {
                return false;
            }

            ((Widget)Spinner).SetFont(StringTable.ControlFont());
            // Font, scale and alignment are set through a Widget cast, colour on the ArcControl
            // directly; scale is uniform, 1 on desktop and 0.9 in the other layouts.
            Spinner.SetColour(1f, 1f, 1f, 0.7f);
            ((Widget)Spinner).SetScale(scale, scale);
            ((Widget)Spinner).SetAlign(TextBlock.HorizontalAlign.Left);
            return true;
        }

        /// 设置 按钮外观
        private static void StyleButton(Widget button, bool clickable, float scale)
        {
            // Clickable is only ever switched on; passing false leaves the control as AddTextBox
            // created it, which is the case for every desktop button.
            if (clickable)
            {
                button.SetClickable(true);
            }

            button.SetFont(StringTable.ControlFont());
            button.SetColour(1f, 1f, 1f, 0.7f);
            button.SetScale(scale, scale);
            button.SetAlign(TextBlock.HorizontalAlign.Center);
        }

        /// 创建 工具栏
        private bool AddToolBar(Panel panel, float x, float y, float width, float height, bool clickable, float scale)
        {
            // Unlike the other text boxes, the toolbar uses CommandCode.Nine; its scale follows
            // the layout, 1 on desktop and 0.9 elsewhere.
            ToolBar = panel.GetControls().AddTextBox(StringTable.ToolBarName(), Widget.CommandCode.Nine, StringTable.ButtonStyle(), StringTable.Text29(), x, y, width, height);
            if (ToolBar == null)
            {
                return false;
            }

            StyleButton(ToolBar, clickable, scale);
            return true;
        }

        /// 创建 底部按钮
        private bool AddBottomButton(Panel panel, float x, float y, float width, float height, bool clickable, bool withCaption)
        {
            // Starts with its own name as text; the caption replaces it only on desktop. Scale
            // stays 1 in every layout.
            BottomButton = panel.GetControls().AddTextBox(StringTable.BottomButtonName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.BottomButtonName(), x, y, width, height);
            if (BottomButton == null)
            {
                return false;
            }

            StyleButton(BottomButton, clickable, 1f);
            if (withCaption)
            {
                BottomButton.SetText(StringTable.BottomButtonCaption());
            }

            return true;
        }

        /// 创建 操作按钮
        private bool AddActionButton(Panel panel, float x, float y, float width, float height, bool clickable)
        {
            // Uses Text20 as its text and, like the bottom button, keeps scale 1 in every layout.
            ActionButton = panel.GetControls().AddTextBox(StringTable.ActionButtonName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.Text20(), x, y, width, height);
            if (ActionButton == null)
            {
                return false;
            }

            StyleButton(ActionButton, clickable, 1f);
            return true;
        }

        /// <summary>
        /// 
        /// - 加载 桌面布局
        /// 
        /// </summary>
        /// <param name="panel"></param>
        public bool BuildDesktopControls(Panel panel)
        {
            // Runs before the null check, so a null panel still clears the previous controls.
            ResetControlFields();

            if (panel == null)
            {
                Log.Error(StringTable.PanelMissing());
                return false;
            }

            // &= does not short-circuit, so all six controls are attempted even after a failure;
            // each failed one stays null, and the method logs once and returns false.
            bool ok = true;
            // Title, toolbar and bottom button are centred on x 320, e.g. 217.5 + 205 / 2 = 320
            // and 264 + 112 / 2 = 320. Only this layout shows captions, leaves buttons unclickable
            // and uses spinner scale 1.
            ok &= AddTitle(panel, 125f, 4f, 390f, 36f, true);
            ok &= AddBody(panel, 125f, 45f, 390f, 385f);
            ok &= AddSpinner(panel, 140f, 90f, 360f, 270f, 1f);
            ok &= AddToolBar(panel, 217.5f, 55f, 205f, 30f, false, 1f);
            ok &= AddBottomButton(panel, 264f, 435f, 112f, 41f, false, true);
            ok &= AddActionButton(panel, 480f, 55f, 20f, 30f, false);

            if (!ok)
            {
                Log.Error(StringTable.ControlsFailed());
                return false;
            }

            return true;
        }

        /// <summary>
        /// 
        /// - 加载 竖屏手机布局
        /// 
        /// </summary>
        /// <param name="panel"></param>
        public bool BuildPhonePortraitControls(Panel panel)
        {
            ResetControlFields();

            if (panel == null)
            {
                Log.Error(StringTable.PanelMissing());
                return false;
            }

            bool ok = true;
            // The title keeps the desktop rectangle, while body and spinner span nearly the full
            // width (5 + 630 = 635). The action button sits beside the bottom button at y 430, and
            // every button is clickable.
            ok &= AddTitle(panel, 125f, 4f, 390f, 36f, false);
            ok &= AddBody(panel, 5f, 5f, 630f, 425f);
            ok &= AddSpinner(panel, 15f, 60f, 610f, 360f, 0.9f);
            ok &= AddToolBar(panel, 15f, 10f, 610f, 45f, true, 0.9f);
            ok &= AddBottomButton(panel, 240f, 430f, 160f, 45f, true, false);
            ok &= AddActionButton(panel, 570f, 430f, 55f, 45f, true);

            if (!ok)
            {
                Log.Error(StringTable.ControlsFailed());
                return false;
            }

            return true;
        }

        /// <summary>
        /// 
        /// - 加载 横屏手机布局
        /// 
        /// </summary>
        /// <param name="panel"></param>
        public bool BuildPhoneLandscapeControls(Panel panel)
        {
            ResetControlFields();

            if (panel == null)
            {
                Log.Error(StringTable.PanelMissing());
                return false;
            }

            bool ok = true;
            // Body and spinner are narrower but still centred on x 320 (70 + 500 / 2 = 320, 82.5 +
            // 475 / 2 = 320). The action button shares the toolbar's row and ends at 515 + 40 =
            // 555.
            ok &= AddTitle(panel, 125f, 4f, 390f, 36f, false);
            ok &= AddBody(panel, 70f, 5f, 500f, 415f);
            ok &= AddSpinner(panel, 82.5f, 80f, 475f, 335f, 0.9f);
            ok &= AddToolBar(panel, 155f, 10f, 330f, 45f, true, 0.9f);
            ok &= AddBottomButton(panel, 245f, 430f, 150f, 45f, true, false);
            ok &= AddActionButton(panel, 515f, 10f, 40f, 45f, true);

            if (!ok)
            {
                Log.Error(StringTable.ControlsFailed());
                return false;
            }

            return true;
        }

        /// <summary>
        /// 
        /// - 加载 竖屏平板布局
        /// 
        /// </summary>
        /// <param name="panel"></param>
        public bool BuildTabletPortraitControls(Panel panel)
        {
            ResetControlFields();

            if (panel == null)
            {
                Log.Error(StringTable.PanelMissing());
                return false;
            }

            bool ok = true;
            // Uses the desktop positions with a shorter body (340 instead of 385) and a 30-high
            // bottom button. The action button is wider and starts at x 460, so it still ends at
            // 500.
            ok &= AddTitle(panel, 125f, 4f, 390f, 36f, false);
            ok &= AddBody(panel, 125f, 45f, 390f, 340f);
            ok &= AddSpinner(panel, 140f, 85f, 360f, 290f, 0.9f);
            ok &= AddToolBar(panel, 217.5f, 55f, 205f, 30f, true, 0.9f);
            ok &= AddBottomButton(panel, 264f, 435f, 112f, 30f, true, false);
            ok &= AddActionButton(panel, 460f, 55f, 40f, 30f, true);

            if (!ok)
            {
                Log.Error(StringTable.ControlsFailed());
                return false;
            }

            return true;
        }

        /// <summary>
        /// 
        /// - 加载 横屏平板布局
        /// 
        /// </summary>
        /// <param name="panel"></param>
        public bool BuildTabletLandscapeControls(Panel panel)
        {
            ResetControlFields();

            if (panel == null)
            {
                Log.Error(StringTable.PanelMissing());
                return false;
            }

            bool ok = true;
            // Title and body are widened to 400 from x 120, still centred on 320. The bottom
            // button reaches 435 + 45 = 480, the lower edge of the area.
            ok &= AddTitle(panel, 120f, 4f, 400f, 36f, false);
            ok &= AddBody(panel, 120f, 45f, 400f, 345f);
            ok &= AddSpinner(panel, 140f, 95f, 360f, 285f, 0.9f);
            ok &= AddToolBar(panel, 217.5f, 55f, 205f, 45f, true, 0.9f);
            ok &= AddBottomButton(panel, 264f, 435f, 112f, 45f, true, false);
            ok &= AddActionButton(panel, 475f, 55f, 25f, 45f, true);

            if (!ok)
            {
                Log.Error(StringTable.ControlsFailed());
                return false;
            }

            return true;
        }

        /// 清空所有引用
        public override void A()
        {
            // Clears the workspace, page and all six control fields; Screen and Manager are left
            // unchanged.
            Surface = null;
            PageView = null;
            TitleLabel = null;
            Body = null;
            Spinner = null;
            ToolBar = null;
            BottomButton = null;
            ActionButton = null;
        }
    }
}
