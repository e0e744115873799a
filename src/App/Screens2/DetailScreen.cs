/*
 * Builds a detail form: a side area, a title label and input, a notes label with a multi-line
 * area, and a status label and box. The constructors clear every widget reference through A() and,
 * when given a context, bind to its session to pick up the device profile. A(GuiManager) starts
 * the build: it calls BuildPanel, which creates a workspace and calls CreateWindow, which adds the
 * main panel and calls BuildControls to place the widgets. Each stage stores its result in a
 * public field and returns null or false when it cannot go on. The remaining overrides have empty
 * bodies or return false.
 */
using App.Screens;
using App.Sessions;
using App.Toolkit;
using Core;
using Resources;
using DeviceProfile = Core.DeviceProfile;

namespace App.Screens2
{
    /// <summary>
    /// The public fields all start null and are filled again by the builder methods below, so code
    /// reading them after a failed build must check for null.
    /// </summary>
    public class DetailScreen : ScreenBase
    {
        /// <summary>
        /// Profile of the bound session. It stays null while no session is bound, and A() does not
        /// touch it, so only the constructors and Bind change it.
        /// </summary>
        public DeviceProfile Host = null;

        /// <summary>
        /// Workspace from BuildPanel. It is cleared at the start of every BuildPanel call and set
        /// again only when workspace creation succeeds.
        /// </summary>
        public Workspace Panel = null;

        /// <summary>
        /// Main panel added by CreateWindow, or null if AddPanel returned null.
        /// </summary>
        public Panel DetailWindow = null;

        /// <summary>
        /// Filled by BuildControls. A widget that could not be created stays null while the others
        /// are still built.
        /// </summary>
        public Widget SidePanel = null;

        public Widget TitleLabel = null;

        public Widget TitleBox = null;

        public Widget NotesLabel = null;

        public TextArea NotesBox = null;

        public Widget StatusLabel = null;

        public Widget StatusBox = null;

        public DetailScreen(GuiManager d, ScreenContext e)
            : base(d, e)
        {
            // Host is cleared here because A() resets only the workspace, window and widget
            // fields.
            Host = null;
            // Calls the parameterless override at the end of the class, so every widget reference
            // is null before binding starts.
            this.A();
            // A null context skips Bind, which would otherwise fail its assertion on the context.
            if (e != null)
            {
                this.Bind(e);
            }
            // Bind has already set Host when it ran. This also sets Host when Session is non-null
            // without Bind having run.
            if (Session != null)
            {
                Host = Session.Profile;
            }
        }

        /// <summary>
        /// Same steps as the two-argument constructor, but only the context is passed to the base.
        /// </summary>
        public DetailScreen(ScreenContext d)
            : base(d)
        {
            Host = null;
            this.A();
            if (d != null)
            {
                this.Bind(d);
            }
            if (Session != null)
            {
                Host = Session.Profile;
            }
        }

        #region public void Bind(ScreenContext d)
        public void Bind(ScreenContext d)
        {
            // The assertion needs both a context and a session. After it, the base binds the
            // context, Session is read from the context, and Host from that session, so Host
            // always follows the latest Bind.
            Log.Assert(d != null && d.GetSession() != null, StringTable.Text29());
            base.Bind(d);
            this.Session = d.GetSession();
            Host = Session.Profile;
        }
        #endregion

        #region public bool BindAndRun(ScreenContext d, InputEvent e)
        /// <summary>
        /// Binds first so that Session and Host are set before the context runs this screen with
        /// input e. The result of Run is returned unchanged.
        /// </summary>
        public bool BindAndRun(ScreenContext d, InputEvent e)
        {
            Log.Assert(d != null, StringTable.Text29());
            this.Bind(d);
            return d.Run(e, this);
        }
        #endregion


        // 接口函数实现

        #region public override void A(object d)
        public override void A(object d)
        {
        }
        #endregion
        #region public override void a()
        /// <summary>
        /// Empty body, like A(object) and A(Message) below, so calling it changes no state.
        /// </summary>
        public override void a()
        {
        }
        #endregion

        #region public override void A(Message d)
        public override void A(Message d)
        {
        }
        #endregion

        #region public override bool A(Widget d, Widget.PendingRequest e)
        /// <summary>
        /// Returns false for any widget and request.
        /// </summary>
        public override bool A(Widget d, Widget.PendingRequest e)
        {
            return false;
        }
        #endregion

        #region public override bool A(GuiManager d)
        /// <summary>
        /// Returns true only when BuildPanel yields a workspace. The manager's own factory is
        /// passed in, so if it is null, BuildPanel fetches it again and fails with the
        /// missing-factory log.
        /// </summary>
        public override bool A(GuiManager d)
        {

            // 检测参数
            if (d == null)
            {

                // 误差
                Log.Error(StringTable.GuiManagerMissing());

                return false;
            }

            if (this.BuildPanel(d, d.GetViewFactory()) == null)
            {
                return false;
            }

            return true;
        }
        #endregion

        #region public Workspace BuildPanel(GuiManager d, ViewFactory e)
        /// <summary>
        /// Uses factory e when it is non-null and falls back to the manager's factory otherwise.
        /// Panel is reset first, so a failed call leaves it null rather than holding an older
        /// workspace.
        /// </summary>
        public Workspace BuildPanel(GuiManager d, ViewFactory e)
        {

            // 初始化
            this.Panel = null;

            // 检测参数
            if (d == null)
            {

                // 误差
                Log.Error(StringTable.GuiManagerMissing());

                return null;
            }

            // 检测参数
            ViewFactory g;
            if (e != null)
            {
                g = e;
            }
            else
            {
                g = d.GetViewFactory();
                if (g == null)
                {

                    // 误差
                    Log.Error(StringTable.ViewFactoryMissing());

                    return null;
                }
            }

            // The name comes from the string table. A null result logs and returns null with Panel
            // still null.
            Workspace B = g.CreateWorkspace(StringTable.DetailWorkspaceName());
            if (B != null)
            {
                bool flag = false;

                // 设置显示样式
                B.SetLayout(d.GetLayout());
                // Both branches make the same CreateWindow call, so it runs once for any layout.
                // Its returned panel is not checked, so B is stored and returned even when the
                // window could not be made.
                if (d.GetLayout() == DeviceProfile.Layout.Desktop)
                {

                    // 根据此样式设置页面布局
                    this.CreateWindow(B);

                    // 标记
                    flag = true;
                }

                // 其他
                if (flag == false)
                {

                    // 根据此样式设置页面布局
                    this.CreateWindow(B);

                    // 标记
                    flag = true;
                }
            }
            else
            {

                // 误差
                Log.Error(StringTable.DetailWorkspaceLoadFailed());

                return null;
            }

            // 返回
            this.Panel = B;
            // Panel is assigned only here. Every earlier return leaves it null from the reset at
            // the top.
            return B;
        }

        #region public bool ApplyLayout(DeviceProfile.Layout d, Panel e)
        /// <summary>
        /// Builds widgets straight onto an existing panel. A null panel logs and returns false.
        /// Otherwise BuildControls runs once for any layout value, and true is returned even when
        /// BuildControls reported missing widgets.
        /// </summary>
        public bool ApplyLayout(DeviceProfile.Layout d, Panel e)
        {
            if (e == null)
            {

                // 误差
                Log.Info((Log.LogEntry)null);
                return false;
            }

            bool flag = false;
            if (d == DeviceProfile.Layout.Desktop)
            {

                // 桌面端程序
                this.BuildControls(e);

                // 标记
                flag = true;
            }

            // 其他
            if (flag == false)
            {

                // 桌面端程序
                this.BuildControls(e);

                // 标记
                flag = true;
            }

            return flag;
        }
        #endregion

        #region public Panel CreateWindow(Workspace d)
        /// <summary>
        /// DetailWindow is cleared first, so it is null whenever this returns null.
        /// </summary>
        public Panel CreateWindow(Workspace d)
        {

            // 初始化
            DetailWindow = null;

            // 创建专用控件
            Panel.PageOptions B = new Panel.PageOptions
            {
                BIX = global::App.Screens2.Panel.PageKind.Standard,
                BIx = 0.0f,
                BIY = 0.0f,
                BIy = 640.0f,
                BIZ = 480.0f,
                BIz = global::App.Screens2.Panel.PageMode.Normal,
                BiA = false,
                Bia = false,
                BiB = false,
                BiC = StringTable.DefaultStyle(),
                BiF = null,
                BiG = null,
                Bic = StringTable.DefaultStyle(),
                BiD = StringTable.DefaultBackground(),
                Bib = null,
                Bie = null,
                Bif = null,
                Big = null,
                BiH = null,
                Bih = null
            };
            // Sets the workspace to Desktop, replacing the layout BuildPanel applied from the
            // manager just before.
            d.SetLayout(DeviceProfile.Layout.Desktop);
            // The options are passed by ref, so AddPanel may change B. The panel name is the same
            // MainWindowName string that MainMenuScreen uses.
            DetailWindow = d.AddPanel(StringTable.MainWindowName(), ref B);

            // 检测
            if (DetailWindow == null)
            {

                // 误差
                Log.Error(StringTable.WindowCreateFailed());

                return null;
            }
            // Colour 1.0 on all four arguments, unit scale, left alignment and zero offset are set
            // before any widget is added. Every widget then gets 0.7 as its fourth colour
            // argument.
            DetailWindow.SetColour(1.0f, 1.0f, 1.0f, 1.0f); // 默认不透明
            DetailWindow.SetScale(1.0f, 1.0f);
            DetailWindow.SetAlignment(TextBlock.HorizontalAlign.Left);
            DetailWindow.SetOffset(0.0f, 0.0f);
            // A BuildControls failure is only logged. The handler is still set and the window
            // returned, so the return value does not show that widgets are missing.
            if (this.BuildControls(DetailWindow) == false)
            {
                Log.Error(StringTable.ControlsCreateFailed());
            }
            DetailWindow.SetHandler(this);

            return DetailWindow;
        }
        #endregion

        #region public bool BuildControls(Panel d)
        /// <summary>
        /// Clears every widget field first, so after a call each field holds either a widget made
        /// by this call or null. A null panel returns false with all fields null. A failed creation
        /// sets flag to false but does not stop the rest.
        /// </summary>
        public bool BuildControls(Panel d)
        {

            // 初始化
            SidePanel = null;
            TitleLabel = null;
            TitleBox = null;
            NotesLabel = null;
            NotesBox = null;
            StatusLabel = null;
            StatusBox = null;

            // 检测参数
            if (d == null)
            {

                // 误差
                Log.Error(StringTable.PanelMissing());

                return false;
            }

            // 标记
            bool flag = true;

            // Uses command code Ten. The labels use Two, and the title and status inputs use Nine.
            SidePanel = d.GetControls().AddTextBox(StringTable.DetailSidePanelName(),
                Widget.CommandCode.Ten,
                StringTable.InputStyle(),
                StringTable.Text29(),
                524.0f,
                80.0f,
                109.0f,
                355.0f);
            if (SidePanel != null)
            {
                SidePanel.SetFont(StringTable.DefaultFont());
                SidePanel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                SidePanel.SetScale(1.0f, 1.0f);
                SidePanel.SetAlignment(TextBlock.HorizontalAlign.Left);
            }
            else
            {
                flag = false;
            }

            // Labels get right or center alignment plus a hint string. The inputs get no hint.
            TitleLabel = d.GetControls().AddTextBox(StringTable.DetailTitleLabelName(),
                Widget.CommandCode.Two,
                StringTable.DefaultStyle(),
                StringTable.DetailTitle(),
                14.87f,
                79.8f,
                114.0f,
                19.0f);
            if (TitleLabel != null)
            {
                TitleLabel.SetFont(StringTable.DefaultFont());
                TitleLabel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                TitleLabel.SetScale(1.0f, 1.0f);
                TitleLabel.SetAlignment(TextBlock.HorizontalAlign.Right);
                TitleLabel.SetHint(StringTable.DetailTitleHint());
            }
            else
            {
                flag = false;
            }

            // The name passed here is the same DetailTitle string that TitleLabel shows as its
            // text. Its first number, 131.87, equals TitleLabel's 14.87 + 114 + 3, and both share
            // 79.8 and 19.0.
            TitleBox = d.GetControls().AddTextBox(StringTable.DetailTitle(),
                Widget.CommandCode.Nine,
                StringTable.InputStyle(),
                StringTable.Text29(),
                131.87f,
                79.8f,
                384.0f,
                19.0f);
            if (TitleBox != null)
            {
                TitleBox.SetFont(StringTable.DefaultFont());
                TitleBox.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                TitleBox.SetScale(1.0f, 1.0f);
                TitleBox.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                flag = false;
            }

            // Shares 131.87 and 262.19 with NotesBox below. Changing one without the other breaks
            // that match.
            NotesLabel = d.GetControls().AddTextBox(StringTable.NotesLabelName(),
                Widget.CommandCode.Two,
                StringTable.DefaultStyle(),
                StringTable.NotesLabelText(),
                131.87f,
                113.0f,
                262.19f,
                14.0f);
            if (NotesLabel != null)
            {
                NotesLabel.SetFont(StringTable.DefaultFont());
                NotesLabel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                NotesLabel.SetScale(1.0f, 1.0f);
                NotesLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
                NotesLabel.SetHint(StringTable.NotesLabelHint());
            }
            else
            {
                flag = false;
            }

            // AddTextArea takes no command code, and it returns a TextArea, whose alignment is
            // then set through the Widget type.
            NotesBox = d.GetControls().AddTextArea(StringTable.NotesBoxName(),
                StringTable.InputStyle(),
                StringTable.Text29(),
                131.87f,
                130.0f,
                262.19f,
                45.64f);
            if (NotesBox != null)
            {
                NotesBox.SetFont(StringTable.DefaultFont());
                NotesBox.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                NotesBox.SetScale(1.0f, 1.0f);
                ((Widget)NotesBox).SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                flag = false;
            }

            // The status label and box share 409.39 and 98.76. The notes widgets reach 131.87 +
            // 262.19 = 394.06, which is 15.33 below that first number.
            StatusLabel = d.GetControls().AddTextBox(StringTable.StatusLabelName(),
                Widget.CommandCode.Two,
                StringTable.DefaultStyle(),
                StringTable.StatusLabelText(),
                409.39f,
                126.67f,
                98.76f,
                19.0f);
            if (StatusLabel != null)
            {
                StatusLabel.SetFont(StringTable.DefaultFont());
                StatusLabel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                StatusLabel.SetScale(1.0f, 1.0f);
                StatusLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
                StatusLabel.SetHint(StringTable.StatusLabelHint());
            }
            else
            {
                flag = false;
            }

            // Starts with StatusBoxText rather than Text29, which the other inputs get.
            StatusBox = d.GetControls().AddTextBox(StringTable.StatusBoxName(),
                Widget.CommandCode.Nine,
                StringTable.InputStyle(),
                StringTable.StatusBoxText(),
                409.39f,
                151.33f,
                98.76f,
                19.0f);
            if (StatusBox != null)
            {
                StatusBox.SetFont(StringTable.DefaultFont());
                StatusBox.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                StatusBox.SetScale(1.0f, 1.0f);
                StatusBox.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                flag = false;
            }

            // One error is logged however many widgets are missing. The widgets that were created
            // stay in their fields.
            if (!flag)
            {

                // 误差
                Log.Error(StringTable.ControlsIncomplete());

                return false;
            }

            return true;
        }
        #endregion

        #endregion

        // 资源初始化

        #region public override void A()
        public override void A()
        {

            // 初始化
            Panel = null;
            // Resets the workspace, window and every widget field but not Host. Both constructors
            // call this before Bind.
            DetailWindow = null;
            SidePanel = null;
            TitleLabel = null;
            TitleBox = null;
            NotesLabel = null;
            NotesBox = null;
            StatusLabel = null;
            StatusBox = null;
        }
        #endregion
    }
}
