/*
 * Builds a form screen with a title label and name input, a side area, and labelled rows for
 * email, phone, address, city and zip. The email row uses a text input, while the phone, address,
 * city and zip rows use Slider widgets. The constructors reset every reference through A() and
 * bind to the context's session to read the device profile. The build runs from A(GuiManager)
 * through BuildPanel, which creates the workspace, and CreateWindow, which adds the main panel, to
 * BuildControls, which places the widgets. Each stage records its result in a public field and
 * returns null or false when it stops.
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
    /// The public fields start null and are replaced on every build, so readers should check them
    /// for null after any failed step.
    /// </summary>
    public class MainMenuScreen : ScreenBase
    {
        /// <summary>
        /// Session profile. It is null until a session is bound and is not cleared by A().
        /// </summary>
        public DeviceProfile Host = null;

        /// <summary>
        /// Workspace from BuildPanel. It is reset at the start of each call and set only when the
        /// workspace was created.
        /// </summary>
        public Workspace Panel = null;

        /// <summary>
        /// Panel from CreateWindow, or null when AddPanel failed.
        /// </summary>
        public Panel MainWindow = null;

        /// <summary>
        /// Widget fields from here on are filled only by BuildControls. Any that could not be
        /// created stay null.
        /// </summary>
        public Widget TitleLabel = null;

        public Widget NameBox = null;

        public Widget SidePanel = null;

        public Widget EmailLabel = null;

        public Widget EmailBox = null;

        /// <summary>
        /// The phone, address, city and zip inputs are typed as Slider and created by AddSlider,
        /// unlike the email and name inputs, which are plain widgets.
        /// </summary>
        public Slider PhoneBox = null;

        public Widget PhoneLabel = null;

        public Slider AddressBox = null;

        public Widget AddressLabel = null;

        public Slider CityBox = null;

        public Widget CityLabel = null;

        public Widget ZipLabel = null;

        public Slider ZipBox = null;

        // 构造函数
        #region public MainMenuScreen(GuiManager d, ScreenContext e)
        public MainMenuScreen(GuiManager d, ScreenContext e)
            : base(d, e)
        {
            // Host is reset separately because A() leaves it alone.
            Host = null;
            // Clears the workspace, window and all widget fields before any binding happens.
            this.A();
            // Bind is skipped for a null context, since its assertion requires one.
            if (e != null)
            {
                this.Bind(e);
            }
            // Also sets Host when Session is non-null without Bind having run.
            if (Session != null)
            {
                this.Host = Session.Profile;
            }
        }
        #endregion

        #region public MainMenuScreen(ScreenContext d)
        /// <summary>
        /// Follows the same steps as the two-argument constructor. Only the context is passed to
        /// the base.
        /// </summary>
        public MainMenuScreen(ScreenContext d)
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
                this.Host = Session.Profile;
            }
        }
        #endregion

        // 公用函数

        #region public void Bind(ScreenContext d)
        public void Bind(ScreenContext d)
        {
            // Checks the context and its session, then binds the base, then reads Session from the
            // context and Host from that session. Host therefore always reflects the most recent
            // Bind.
            Log.Assert(d != null && d.GetSession() != null, StringTable.Text29());
            base.Bind(d);
            this.Session = d.GetSession();
            this.Host = Session.Profile;
        }
        #endregion

        #region public bool BindAndRun(ScreenContext d, InputEvent e)
        /// <summary>
        /// Binding before Run ensures the screen has its session and profile when the context runs
        /// it with input e. Run's result is passed back as is.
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
        /// Empty body. A(object) and A(Message) are empty as well, so none of the three changes any
        /// state.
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
        /// Returns false for every widget and request pair.
        /// </summary>
        public override bool A(Widget d, Widget.PendingRequest e)
        {
            return false;
        }
        #endregion

        #region public override bool A(GuiManager d)
        /// <summary>
        /// True only when BuildPanel returns a workspace. The manager's factory is passed in
        /// directly, so a null factory makes BuildPanel look it up once more and fail with the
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
        /// Panel is reset first, so any early return leaves it null instead of an earlier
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
            // A non-null e takes priority. Only when e is null is the manager asked for its
            // factory, and a null answer there ends the build.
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

            // The workspace is named from the string table. A null result logs WorkspaceLoadFailed
            // and returns null.
            Workspace B = g.CreateWorkspace(StringTable.MainMenuWorkspaceName());
            if (B != null)
            {
                bool flag = false;

                // 设置显示样式
                B.SetLayout(d.GetLayout());
                // The Desktop branch and the flag == false branch make the same call, so
                // CreateWindow runs exactly once for any layout. Its returned panel is ignored.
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
                Log.Error(StringTable.WorkspaceLoadFailed());

                return null;
            }

            // 返回
            this.Panel = B;
            // Reached even when CreateWindow returned null, so a non-null workspace here does not
            // mean MainWindow or the widgets exist.
            return B;
        }

        #region public bool ApplyLayout(DeviceProfile.Layout d, Panel e)
        /// <summary>
        /// Adds widgets to a panel the caller already has. A null panel logs and returns false. Any
        /// other input builds the controls once and returns true, whatever BuildControls reports.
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
        /// MainWindow is cleared first, so it is null whenever this returns null.
        /// </summary>
        public Panel CreateWindow(Workspace d)
        {

            // 初始化
            MainWindow = null;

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
            // Forces the workspace to Desktop, overriding the manager layout that BuildPanel set a
            // moment earlier.
            d.SetLayout(DeviceProfile.Layout.Desktop);
            // B is passed by ref, so AddPanel may change it. The name is the same MainWindowName
            // string used by DetailScreen.
            MainWindow = d.AddPanel(StringTable.MainWindowName(), ref B);
            if (MainWindow == null)
            {

                // 误差
                Log.Error(StringTable.WindowCreateFailed());

                return null;
            }
            // The window gets 1.0 on all four colour arguments, unit scale, left alignment and
            // zero offset. The widgets later use 0.7 as the fourth colour argument.
            MainWindow.SetColour(1.0f, 1.0f, 1.0f, 1.0f); // 默认不透明
            MainWindow.SetScale(1.0f, 1.0f);
            MainWindow.SetAlignment(TextBlock.HorizontalAlign.Left);
            MainWindow.SetOffset(0.0f, 0.0f);
            // A failed BuildControls is logged but does not stop the method. The handler is still
            // set and the window still returned.
            if (this.BuildControls(MainWindow) == false)
            {
                Log.Error(StringTable.ControlsCreateFailed());
            }
            // Attaches this screen to the window after the widgets are placed. The same happens
            // when some widgets are missing.
            MainWindow.SetHandler(this);
            return MainWindow;
        }
        #endregion

        #region public bool BuildControls(Panel d)
        /// <summary>
        /// Every widget field is cleared before the null-panel check, so a null panel returns false
        /// with all of them null. Each creation that fails sets flag to false and the loop of steps
        /// continues, so the remaining widgets are still built.
        /// </summary>
        public bool BuildControls(Panel d)
        {

            // 初始化
            TitleLabel = null;
            NameBox = null;

            SidePanel = null;
            EmailLabel = null;

            EmailBox = null;
            PhoneBox = null;
            PhoneLabel = null;
            AddressBox = null;

            AddressLabel = null;
            CityBox = null;
            CityLabel = null;

            ZipLabel = null;
            ZipBox = null;

            // 检测参数
            if (d == null)
            {

                // 误差
                Log.Error(StringTable.PanelMissing());

                return false;
            }

            // 标记
            bool flag = true;

            // Labels use command code Two with DefaultStyle, get right alignment and a hint
            // string.
            TitleLabel = d.GetControls().AddTextBox(StringTable.TitleLabelName(),
                Widget.CommandCode.Two,
                StringTable.DefaultStyle(),
                StringTable.Text117(),
                15.0f,
                80.0f,
                114.0f,
                19.0f);
            if (TitleLabel != null)
            {
                TitleLabel.SetFont(StringTable.DefaultFont());
                TitleLabel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                TitleLabel.SetScale(1.0f, 1.0f);
                TitleLabel.SetAlignment(TextBlock.HorizontalAlign.Right);
                TitleLabel.SetHint(StringTable.TitleLabelHint());
            }
            else
            {
                flag = false;
            }

            // The name passed is Text117, the same string TitleLabel displays. 15 + 114 + 3 = 132
            // gives this input's first number, and it shares 80 and 19 with TitleLabel.
            NameBox = d.GetControls().AddTextBox(StringTable.Text117(),
                Widget.CommandCode.Nine,
                StringTable.InputStyle(),
                StringTable.Text29(),
                132.0f,
                80.0f,
                384.0f,
                19.0f);
            if (NameBox != null)
            {
                NameBox.SetFont(StringTable.DefaultFont());
                NameBox.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                NameBox.SetScale(1.0f, 1.0f);
                NameBox.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                flag = false;
            }

            // Command code Ten with Text29 as starting text. Its numbers 524, 80, 109 and 355
            // match DetailScreen's side area.
            SidePanel = d.GetControls().AddTextBox(StringTable.SidePanelName(),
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

            // Each row pairs a label with an input that uses the same second and fourth numbers.
            // For email, 126 + 80.6 = 206.6, which is 4 below the input's 210.6.
            EmailLabel = d.GetControls().AddTextBox(StringTable.EmailLabelName(),
                Widget.CommandCode.Two,
                StringTable.DefaultStyle(),
                StringTable.EmailLabelText(),
                126.0f,
                114.0f,
                80.6f,
                19.0f);
            if (EmailLabel != null)
            {
                EmailLabel.SetFont(StringTable.DefaultFont());
                EmailLabel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                EmailLabel.SetScale(1.0f, 1.0f);
                EmailLabel.SetAlignment(TextBlock.HorizontalAlign.Right);
                EmailLabel.SetHint(StringTable.EmailLabelHint());
            }
            else
            {
                flag = false;
            }

            // Inputs use command code Nine with InputStyle, center alignment and no hint.
            EmailBox = d.GetControls().AddTextBox(StringTable.EmailBoxName(),
                Widget.CommandCode.Nine,
                StringTable.InputStyle(),
                StringTable.Text29(),
                210.6f,
                114.0f,
                125.6f,
                19.0f);
            if (EmailBox != null)
            {
                EmailBox.SetFont(StringTable.DefaultFont());
                EmailBox.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                EmailBox.SetScale(1.0f, 1.0f);
                EmailBox.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                flag = false;
            }

            // Rows step their second number from 114 to 140, then by 25 to 165, 190 and 215.
            PhoneLabel = d.GetControls().AddTextBox(StringTable.PhoneLabelName(),
                Widget.CommandCode.Two,
                StringTable.DefaultStyle(),
                StringTable.PhoneLabelText(),
                126.0f,
                140.0f,
                80.6f,
                19.0f);
            if (PhoneLabel != null)
            {
                PhoneLabel.SetFont(StringTable.DefaultFont());
                PhoneLabel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                PhoneLabel.SetScale(1.0f, 1.0f);
                PhoneLabel.SetAlignment(TextBlock.HorizontalAlign.Right);
                PhoneLabel.SetHint(StringTable.PhoneLabelHint());
            }
            else
            {
                flag = false;
            }

            // AddSlider takes no command code. The result is a Slider, and its alignment is set
            // through the Widget type.
            PhoneBox = d.GetControls().AddSlider(StringTable.PhoneBoxName(),
                StringTable.InputStyle(),
                StringTable.Text29(),
                210.6f,
                140.0f,
                125.6f,
                19.0f);
            if (PhoneBox != null)
            {
                PhoneBox.SetFont(StringTable.DefaultFont());
                PhoneBox.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                PhoneBox.SetScale(1.0f, 1.0f);
                ((Widget)PhoneBox).SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                flag = false;
            }

            // Its first number is 125.6, not the 126 used by the other row labels.
            AddressLabel = d.GetControls().AddTextBox(StringTable.AddressLabelName(),
                Widget.CommandCode.Two,
                StringTable.DefaultStyle(),
                StringTable.AddressLabelText(),
                125.6f,
                165.0f,
                80.6f,
                19.0f);
            if (AddressLabel != null)
            {
                AddressLabel.SetFont(StringTable.DefaultFont());
                AddressLabel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                AddressLabel.SetScale(1.0f, 1.0f);
                AddressLabel.SetAlignment(TextBlock.HorizontalAlign.Right);
                AddressLabel.SetHint(StringTable.AddressLabelHint());
            }
            else
            {
                flag = false;
            }

            // Same numbers as PhoneBox apart from the second, which matches AddressLabel's 165.
            AddressBox = d.GetControls().AddSlider(StringTable.AddressBoxName(),
                StringTable.InputStyle(),
                StringTable.Text29(),
                210.6f,
                165.0f,
                125.6f,
                19.0f);
            if (AddressBox != null)
            {
                AddressBox.SetFont(StringTable.DefaultFont());
                AddressBox.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                AddressBox.SetScale(1.0f, 1.0f);
                ((Widget)AddressBox).SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                flag = false;
            }

            // City row label with hint, second number 190.
            CityLabel = d.GetControls().AddTextBox(StringTable.CityLabelName(),
                Widget.CommandCode.Two,
                StringTable.DefaultStyle(),
                StringTable.CityLabelText(),
                126.0f,
                190.0f,
                80.6f,
                19.0f);
            if (CityLabel != null)
            {
                CityLabel.SetFont(StringTable.DefaultFont());
                CityLabel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                CityLabel.SetScale(1.0f, 1.0f);
                CityLabel.SetAlignment(TextBlock.HorizontalAlign.Right);
                CityLabel.SetHint(StringTable.CityLabelHint());
            }
            else
            {
                flag = false;
            }

            // Slider for the city row. A null result marks the build as incomplete but does not
            // stop it.
            CityBox = d.GetControls().AddSlider(StringTable.CityBoxName(),
                StringTable.InputStyle(),
                StringTable.Text29(),
                210.6f,
                190.0f,
                125.6f,
                19.0f);
            if (CityBox != null)
            {
                CityBox.SetFont(StringTable.DefaultFont());
                CityBox.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                CityBox.SetScale(1.0f, 1.0f);
                ((Widget)CityBox).SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                flag = false;
            }

            // Last row label. Its second number of 215 is shared with ZipBox below.
            ZipLabel = d.GetControls().AddTextBox(StringTable.ZipLabelName(),
                Widget.CommandCode.Two,
                StringTable.DefaultStyle(),
                StringTable.ZipLabelText(),
                126.0f,
                215.0f,
                80.6f,
                19.0f);
            if (ZipLabel != null)
            {
                ZipLabel.SetFont(StringTable.DefaultFont());
                ZipLabel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                ZipLabel.SetScale(1.0f, 1.0f);
                ZipLabel.SetAlignment(TextBlock.HorizontalAlign.Right);
                ZipLabel.SetHint(StringTable.ZipLabelHint());
            }
            else
            {
                flag = false;
            }
            // Created last, so a failure here still leaves every earlier widget in place.
            ZipBox = d.GetControls().AddSlider(StringTable.ZipBoxName(),
                StringTable.InputStyle(),
                StringTable.Text29(),
                210.6f,
                215.0f,
                125.6f,
                19.0f);
            if (ZipBox != null)
            {
                ZipBox.SetFont(StringTable.DefaultFont());
                ZipBox.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
                ZipBox.SetScale(1.0f, 1.0f);
                ((Widget)ZipBox).SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                flag = false;
            }

            // A single error covers any number of missing widgets, and false is returned. The
            // created widgets stay in their fields.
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
            // Resets the workspace, window and every widget field to null, leaving Host untouched.
            // Both constructors call this before binding.
            MainWindow = null;
            TitleLabel = null;
            NameBox = null;
            SidePanel = null;
            EmailLabel = null;
            EmailBox = null;
            PhoneLabel = null;
            PhoneBox = null;
            AddressLabel = null;
            AddressBox = null;
            CityLabel = null; ;
            CityBox = null;
            ZipLabel = null;
            ZipBox = null;
        }
        #endregion
    }
}
