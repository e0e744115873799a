/*
 * Builds a fixed menu screen: given a GuiManager, it gets a ViewFactory, creates a Workspace, adds
 * one Panel to it and fills that panel with a header, a body area, titled columns of button and
 * value-box widgets and a row of footer labels, keeping each widget in a public field. Control
 * flows A(GuiManager) → BuildScene → BuildCanvas → BuildControls, and the early checks in each log
 * and return null or false. AttachHost binds a ScreenContext, storing d.C() in xA and copying
 * xA.vP into CurrentWindow; DispatchRequest rebinds and then hands an input event to that context.
 * A() clears every scene and widget reference so a rebuild starts from nulls.
 */
using App.Toolkit;
using App.Screens2;
using App.Sessions;
using Core;
using DeviceProfile = Core.DeviceProfile;
using Resources;
namespace App.Screens
{
    public class BasicMenuScreenLayout : ScreenBase
    {
        /// <summary>
        /// Copied from xA.vP whenever a host is attached; A() leaves it untouched, so it keeps its
        /// value across a rebuild.
        /// </summary>
        public DeviceProfile CurrentWindow;
        /// <summary>
        /// Reset to null at the start of each BuildScene call and by A(); set only at the end of a
        /// BuildScene that created a workspace.
        /// </summary>
        public Workspace ActiveScene;
        /// <summary>
        /// Panel added to the workspace by BuildCanvas; null until AddPanel succeeds, and reset at
        /// the start of each BuildCanvas call.
        /// </summary>
        public Panel MainCanvas;
        /// <summary>
        /// Every widget field from here down is cleared and refilled by BuildControls on the panel
        /// it is given; a field stays null when its creation call returned null.
        /// </summary>
        public Widget HeaderBar;
        public Widget BodyPanel;
        public Widget TitleLabel;
        public Widget FirstButton;
        public Widget FirstValueBox;
        public Widget SecondButton;
        public Widget SecondValueBox;
        public Widget ThirdButton;
        public Widget ThirdValueBox;
        public Widget FourthButton;
        public Widget FourthValueBox;
        public Widget RightTitleLabel;
        public Widget RightFirstButton;
        public Widget RightFirstValueBox;
        public Widget RightSecondTitleLabel;
        public Widget RightSecondButton;
        public Widget RightSecondValueBox;
        public Widget LowerFirstButton;
        public Widget LowerFirstValueBox;
        public Widget RightThirdButton;
        public Widget RightThirdValueBox;
        public Widget RightFourthButton;
        public Widget RightFourthValueBox;
        public Widget RightFifthButton;
        public Widget RightFifthValueBox;
        public Widget LeftTitleLabel;
        public Widget LeftSecondButton;
        public Widget LeftSecondValueBox;
        public Widget LeftThirdButton;
        public Widget LeftThirdValueBox;
        public Widget LeftFourthButton;
        public Widget LeftFourthValueBox;
        public Widget FooterLeftLabel;
        public Widget FooterMiddleLabel;
        public Widget FooterRightLabel;
        public Widget FooterCenterLabel;

        /// <summary>
        /// Initialize new instance of the screen.
        /// </summary>
        public BasicMenuScreenLayout(GuiManager d, ScreenContext e) : base(d, e)
        {
            // Cleared here because A() does not reset this field.
            CurrentWindow = null;
            // Resets the scene, canvas and widget references before any host is attached.
            A();

            // With a null context no host is attached here, so CurrentWindow is only filled below
            // if xA is already set.
            if (e != null)
            {
                AttachHost(e);
            }

            // Set layout style.
            if (xA != null)
            {
                // Repeats the copy AttachHost already made when a context was given; it only
                // changes anything on the null-context path.
                CurrentWindow = xA.vP;
            }
        }

        /// <summary>
        /// Initialize new instance of the screen.
        /// </summary>
        public BasicMenuScreenLayout(ScreenContext d) : base(d)
        {
            // Same steps as the two-argument constructor, for the base constructor that takes only
            // a context.
            CurrentWindow = null;
            A();

            if (d != null)
            {
                AttachHost(d);
            }

            // Set layout style.
            if (xA != null)
            {
                CurrentWindow = xA.vP;
            }
        }
        
        /// <summary>
        /// Declared without override, so it hides the base AttachHost: a call through a ScreenBase
        /// reference does not reach this version and does not refresh xA or CurrentWindow.
        /// </summary>
        public void AttachHost(ScreenContext d)
        {
            // Hands Log.B the condition that both the context and its d.C() are non-null, with a
            // StringTable message; the lines below dereference d and the value taken from d.C().
            Log.B(d != null && d.C() != null, StringTable.Text29());
            
            // The base attaches first; xA is then taken from the same context and CurrentWindow
            // derived from it, so both describe the most recently attached context.
            base.AttachHost(d);

            xA = d.C();

            // Get layout style.
            CurrentWindow = xA.vP;
        }

        /// <summary>
        /// Rebinds this screen to the given context before forwarding, so a screen built under one
        /// context can dispatch through another; the result is whatever the context's A(e, this)
        /// returns.
        /// </summary>
        public bool DispatchRequest(ScreenContext d, InputEvent e)
        {
            // Validate d.
            Log.B(d != null, StringTable.Text29());

            AttachHost(d);
            // The context receives both the event and this screen.
            return d.A(e, this);
        }

        /// <summary>
        /// These three overrides do nothing; the screen only builds widgets.
        /// </summary>
        public override void A(object d)
        {
            // No thing to do.
        }

        public override void a()
        {
            // No thing to do.
        }

        public override void A(Message d)
        {
            // No thing to do.
        }

        /// <summary>
        /// Returns false for every widget and request.
        /// </summary>
        public override bool A(Widget d, Widget.PendingRequest e)
        {
            return false;
        }

        /// <summary>
        /// Entry point for building: rejects a null manager, then runs BuildScene with the
        /// manager's own factory from d.l().
        /// </summary>
        public override bool A(GuiManager d)
        {
            // Validate the input.
            if (d == null)
            {
                Log.e(StringTable.gP());
                return false;
            }

            // Create layout.
            if (BuildScene(d, d.l()) == null)
            {
                // BuildScene returns null only when no factory is found or the factory makes no
                // workspace; canvas or control failures inside BuildCanvas do not reach this
                // check.
                return false;
            }

            return true;
        }
        /// <summary>
        /// A non-null e takes priority over the manager's factory; the workspace is created under
        /// the name from StringTable.BaZ(), laid out by BuildCanvas and stored in ActiveScene.
        /// </summary>
        public Workspace BuildScene(GuiManager d, ViewFactory e)
        {
            // Recover.
            ActiveScene = null;

            // Check d.
            if (d == null)
            {
                Log.e(StringTable.gP());
                return null;
            }

            ViewFactory f;

            // If there is manual layout...
            if (e != null)
            {
                // An explicit factory is used as given, with no further check.
                f = e;
            }
            // Otherwise, input null info...
            else
            {
                // Get layout.
                f = d.l();

                // When called from A(GuiManager), e itself came from d.l(), so this path asks the
                // same manager for a factory a second time.
                if (f == null)
                {
                    Log.e(StringTable.aRr());
                    return null;
                }
            }

            // Create layout.
            Workspace g = f.A(StringTable.BaZ());

            // Validate.
            if (g != null)
            {
                // Records whether a layout-specific branch already built the canvas, so the
                // fallback below runs only for other layouts.
                bool h = false;

                // The workspace first takes the manager's layout; BuildCanvas then calls
                // SetLayout(Desktop) on it, so Desktop is the last value set before the panel is
                // added.
                g.SetLayout(d.B());

                // If layout is "landscape"...
                if (d.B() == DeviceProfile.Layout.Landscape)
                {
                    // Landscape and every other layout reach the same BuildCanvas call, so exactly
                    // one canvas is built per workspace.
                    BuildCanvas(g);
                    h = true;
                }

                // If layout hasn't been loaded...
                if (!h)
                {
                    // Fallback for any layout not handled above; for example a Desktop layout
                    // leaves h false and lands here.
                    BuildCanvas(g);
                    h = true;
                }
            }
            else
            {
                // No workspace: nothing is stored, and ActiveScene stays null from the reset
                // above.
                Log.e(StringTable.Baz());
                return null;
            }

            // Stored even when BuildCanvas returned null, since its result is not checked; in that
            // case MainCanvas is null while ActiveScene is set.
            ActiveScene = g;

            return g;
        }

        /// <summary>
        /// Fills an existing panel with controls. Returns false only for a null panel; otherwise
        /// true, because the result of BuildControls is not kept, so a partial build still reports
        /// true.
        /// </summary>
        public bool ApplyLayout(DeviceProfile.Layout d, Panel e)
        {
            // Validate e.
            if (e == null)
            {
                // Logs through Log.b with a null entry rather than a StringTable message.
                Log.b((Log.LogEntry)null);
                return false;
            }

            bool f = false;

            // If device as landscape...
            if (d == DeviceProfile.Layout.Landscape)
            {
                // As in BuildScene, both branches make one BuildControls call; d only decides
                // which branch makes it.
                BuildControls(e);
                f = true;
            }
            
            // If no load...
            if (!f)
            {
                BuildControls(e);
                f = true;
            }

            return f;
        }

        /// <summary>
        /// Adds the page panel to the workspace, styles it, fills it with controls and hands it
        /// this screen. Returns null only when AddPanel fails; a control failure is logged, but the
        /// panel is still returned and kept in MainCanvas.
        /// </summary>
        public Panel BuildCanvas(Workspace d)
        {
            // Recover.
            MainCanvas = null;

            // Options are built fresh on each call and passed by ref, so AddPanel may write back
            // into them; the literal numbers and flags here are what every new canvas starts with.
            Panel.PageOptions e;

            // Create.
            e = new Panel.PageOptions(){BIX = Panel.PageKind.Standard, BIx = 0f, BIY = 0f, BIy = 640f, BIZ = 480f, BIz = Panel.PageMode.Normal, BiA = false, Bia = false, BiB = false, BiC = StringTable.aCb(), BiF = null, BiG = null, Bic = StringTable.aCb(), BiD = StringTable.aBQ(), Bib = null, Bie = null, Bif = null, Big = null, BiH = null, Bih = null};

            // Set layout info.
            d.SetLayout(DeviceProfile.Layout.Desktop);
            
            MainCanvas = d.AddPanel(StringTable.aRt(), ref e);

            // Validate.
            if (MainCanvas == null)
            {
                // MainCanvas was reset above, so a failed AddPanel leaves no reference behind.
                Log.e(StringTable.aRU());
                return null;
            }

            // Panel styling runs only after a successful AddPanel and before any child widget
            // exists.
            MainCanvas.A(0f, 0f, 0f, 1f);
            MainCanvas.A(1f, 1f);
            MainCanvas.A(TextBlock.HorizontalAlign.Left);
            MainCanvas.B(0f, 0f);

            // Create controls.
            if (!BuildControls(MainCanvas))
            {
                // Only logged: widgets that were created stay on the panel, and the fields of
                // those that failed stay null.
                Log.e(StringTable.aRu());
            }
            
            // Runs after control creation, whether or not all widgets were created.
            MainCanvas.A(this);
            
            return MainCanvas;
        }

        /// <summary>
        /// Rebuilds every widget field on panel d through the factory returned by d.ax(). Each A
        /// call takes a name, a Widget.CommandCode, two more StringTable strings and four numbers;
        /// the second number steps by 35 per row (90, 125, 160, 195), and buttons at 30 with 80 end
        /// at 110, ten short of the value boxes at 120. Returns true only when every widget was
        /// created.
        /// </summary>
        public bool BuildControls(Panel d)
        {
            // Recover.
            HeaderBar = null;
            // All fields are cleared before the null check, so a call with a null panel also drops
            // the widgets of an earlier build.
            BodyPanel = null;

            TitleLabel = null;
            FirstButton = null;

            FirstValueBox = null;
            SecondButton = null;

            SecondValueBox = null;
            ThirdButton = null;

            ThirdValueBox = null;
            FourthButton = null;

            FourthValueBox = null;
            RightTitleLabel = null;

            RightFirstButton = null;
            RightFirstValueBox = null;

            RightSecondTitleLabel = null;
            RightSecondButton = null;

            RightSecondValueBox = null;
            LowerFirstButton = null;

            LowerFirstValueBox = null;
            RightThirdButton = null;

            RightThirdValueBox = null;
            RightFourthButton = null;

            RightFourthValueBox = null;
            RightFifthButton = null;

            RightFifthValueBox = null;
            LeftTitleLabel = null;
 
            LeftSecondButton = null;
            LeftSecondValueBox = null;

            LeftThirdButton = null;
            LeftThirdValueBox = null;

            LeftFourthButton = null;
            LeftFourthValueBox = null;

            FooterLeftLabel = null;
            FooterMiddleLabel = null;

            FooterRightLabel = null;
            FooterCenterLabel = null;
            
            // Validate.
            if (d == null)
            {
                Log.e(StringTable.GR());
                return false;
            }

            // Cleared by any failed creation and never set back to true; creation goes on after a
            // failure, so every other widget is still attempted.
            bool e = true;

            // Header: its second B call uses 1.3 and 1.42 where every other widget uses 1 and 1,
            // and its first B call ends in 0.75 instead of 0.7.
            HeaderBar = d.ax().A(StringTable.apj(), Widget.CommandCode.One, StringTable.aPI(), StringTable.BBA(), 25f, 30f, 590f, 36f);

            // Validate.
            if (HeaderBar != null)
            {
                HeaderBar.a(StringTable.Ss());
                HeaderBar.B(1f, 1f, 1f, 0.75f);
                HeaderBar.B(1.3f, 1.42f);
                HeaderBar.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                e = false;
            }

            // Body area: 65 plus 365 gives 430, five less than the footer row at 435.
            BodyPanel = d.ax().A(StringTable.aXI(), Widget.CommandCode.One, StringTable.aPI(), StringTable.Text29(), 25f, 65f, 590f, 365f);

            // Validate.
            if (BodyPanel != null)
            {
                BodyPanel.a(StringTable.Ss());
                BodyPanel.B(1f, 1f, 1f, 0.7f);
                BodyPanel.B(1f, 1f);
                BodyPanel.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                e = false;
            }

            // Column titles use CommandCode.One, left alignment and a b call ending in 0.2033862;
            // buttons use the same b call ending in 0.7045313, and value boxes make no b call.
            TitleLabel = d.ax().A(StringTable.BBa(), Widget.CommandCode.One, StringTable.aCb(), StringTable.BBB(), 25f, 70f, 140f, 15f);

            // Validate message.
            if (TitleLabel != null)
            {
                TitleLabel.a(StringTable.Ss());
                TitleLabel.B(1f, 1f, 1f, 0.7f);
                TitleLabel.B(1f, 1f);
                TitleLabel.A(TextBlock.HorizontalAlign.Left);
                TitleLabel.b(1f, 1f, 1f, 0.2033862f);
            }
            else
            {
                e = false;
            }

            // Each button is paired with the value box created right after it on the same row:
            // here both use 90, and StringTable.aKZ() is both this button's text and the box's
            // name.
            FirstButton = d.ax().A(StringTable.BBb(), Widget.CommandCode.One, StringTable.aCb(), StringTable.aKZ(), 30f, 90f, 80f, 30f);

            // Validate message.
            if (FirstButton != null)
            {
                FirstButton.a(StringTable.Ss());
                FirstButton.B(1f, 1f, 1f, 0.7f);
                FirstButton.B(1f, 1f);
                FirstButton.A(TextBlock.HorizontalAlign.Right);
                FirstButton.b(1f, 1f, 1f, 0.7045313f);
            }
            else
            {
                e = false;
            }

            // Value boxes use CommandCode.Nine, StringTable.FF() and centered text;
            // RightFirstValueBox is the only box created with CommandCode.Seven.
            FirstValueBox = d.ax().A(StringTable.aKZ(), Widget.CommandCode.Nine, StringTable.FF(), StringTable.Text26(), 120f, 90f, 195f, 30f);

            // Validate message.
            if (FirstValueBox != null)
            {
                FirstValueBox.a(StringTable.Ss());
                FirstValueBox.B(1f, 1f, 1f, 0.7f);
                FirstValueBox.B(1f, 1f);
                FirstValueBox.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                e = false;
            }

            // Next row: 125 is 90 plus 35.
            SecondButton = d.ax().A(StringTable.BBC(), Widget.CommandCode.One, StringTable.aCb(), StringTable.BBc(), 30f, 125f, 80f, 30f);

            // Validate message.
            if (SecondButton != null)
            {
                SecondButton.a(StringTable.Ss());
                SecondButton.B(1f, 1f, 1f, 0.7f);
                SecondButton.B(1f, 1f);
                SecondButton.A(TextBlock.HorizontalAlign.Right);
                SecondButton.b(1f, 1f, 1f, 0.7045313f);
            }
            else
            {
                e = false;
            }

            SecondValueBox = d.ax().A(StringTable.BBD(), Widget.CommandCode.Nine, StringTable.FF(), StringTable.Text26(), 120f, 125f, 195f, 30f);

            // Validate message.
            if (SecondValueBox != null)
            {
                SecondValueBox.a(StringTable.Ss());
                SecondValueBox.B(1f, 1f, 1f, 0.7f);
                SecondValueBox.B(1f, 1f);
                SecondValueBox.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                e = false;
            }

            ThirdButton = d.ax().A(StringTable.BBd(), Widget.CommandCode.One, StringTable.aCb(), StringTable.BBE(), 30f, 160f, 80f, 30f);

            // Validate message.
            if (ThirdButton != null)
            {
                ThirdButton.a(StringTable.Ss());
                ThirdButton.B(1f, 1f, 1f, 0.7f);
                ThirdButton.B(1f, 1f);
                ThirdButton.A(TextBlock.HorizontalAlign.Right);
                ThirdButton.b(1f, 1f, 1f, 0.7045313f);
            }
            else
            {
                e = false;
            }

            ThirdValueBox = d.ax().A(StringTable.BBe(), Widget.CommandCode.Nine, StringTable.FF(), StringTable.Text26(), 120f, 160f, 195f, 30f);

            // Validate message.
            if (ThirdValueBox != null)
            {
                ThirdValueBox.a(StringTable.Ss());
                ThirdValueBox.B(1f, 1f, 1f, 0.7f);
                ThirdValueBox.B(1f, 1f);
                ThirdValueBox.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                e = false;
            }

            FourthButton = d.ax().A(StringTable.BBF(), Widget.CommandCode.One, StringTable.aCb(), StringTable.afc(), 30f, 195f, 80f, 30f);

            // Validate message.
            if (FourthButton != null)
            {
                FourthButton.a(StringTable.Ss());
                FourthButton.B(1f, 1f, 1f, 0.7f);
                FourthButton.B(1f, 1f);
                FourthButton.A(TextBlock.HorizontalAlign.Right);
                FourthButton.b(1f, 1f, 1f, 0.7045313f);
            }
            else
            {
                e = false;
            }

            // StringTable.afc() is this box's name and FourthButton's text, so changing that entry
            // changes both.
            FourthValueBox = d.ax().A(StringTable.afc(), Widget.CommandCode.Nine, StringTable.FF(), StringTable.Text29(), 120f, 195f, 195f, 30f);

            // Validate message.
            if (FourthValueBox != null)
            {
                FourthValueBox.a(StringTable.Ss());
                FourthValueBox.B(1f, 1f, 1f, 0.7f);
                FourthValueBox.B(1f, 1f);
                FourthValueBox.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                e = false;
            }

            // Right column: title at 320, buttons at 325 and boxes at 415, which are the left
            // column's 25, 30 and 120 shifted by 295.
            RightTitleLabel = d.ax().A(StringTable.BBf(), Widget.CommandCode.One, StringTable.aCb(), StringTable.BBG(), 320f, 70f, 140f, 15f);

            // Validate message.
            if (RightTitleLabel != null)
            {
                RightTitleLabel.a(StringTable.Ss());
                RightTitleLabel.B(1f, 1f, 1f, 0.7f);
                RightTitleLabel.B(1f, 1f);
                RightTitleLabel.A(TextBlock.HorizontalAlign.Left);
                RightTitleLabel.b(1f, 1f, 1f, 0.2033862f);
            }
            else
            {
                e = false;
            }

            RightFirstButton = d.ax().A(StringTable.BBg(), Widget.CommandCode.One, StringTable.aCb(), StringTable.QU(), 325f, 90f, 80f, 30f);

            // Validate message.
            if (RightFirstButton != null)
            {
                RightFirstButton.a(StringTable.Ss());
                RightFirstButton.B(1f, 1f, 1f, 0.7f);
                RightFirstButton.B(1f, 1f);
                RightFirstButton.A(TextBlock.HorizontalAlign.Right);
                RightFirstButton.b(1f, 1f, 1f, 0.7045313f);
            }
            else
            {
                e = false;
            }

            // StringTable.QU() is both RightFirstButton's text and this box's name, the same
            // pairing FirstButton and FourthButton use.
            RightFirstValueBox = d.ax().A(StringTable.QU(), Widget.CommandCode.Seven, StringTable.FF(), StringTable.aud(), 415f, 90f, 195f, 30f);

            // Validate message.
            if (RightFirstValueBox != null)
            {
                RightFirstValueBox.a(StringTable.Ss());
                RightFirstValueBox.B(1f, 1f, 1f, 0.7f);
                RightFirstValueBox.B(1f, 1f);
                RightFirstValueBox.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                e = false;
            }

            // Second right-column group starts at 170, leaving a gap after the 90 row; its button
            // rows then step by 35 from 190 to 295.
            RightSecondTitleLabel = d.ax().A(StringTable.BBH(), Widget.CommandCode.One, StringTable.aCb(), StringTable.BBh(), 325f, 170f, 140f, 15f);

            // Validate message.
            if (RightSecondTitleLabel != null)
            {
                RightSecondTitleLabel.a(StringTable.Ss());
                RightSecondTitleLabel.B(1f, 1f, 1f, 0.7f);
                RightSecondTitleLabel.B(1f, 1f);
                RightSecondTitleLabel.A(TextBlock.HorizontalAlign.Left);
                RightSecondTitleLabel.b(1f, 1f, 1f, 0.2033862f);
            }
            else
            {
                e = false;
            }

            RightSecondButton = d.ax().A(StringTable.BBI(), Widget.CommandCode.One, StringTable.aCb(), StringTable.BBi(), 325f, 190f, 80f, 30f);

            // Validate message.
            if (RightSecondButton != null)
            {
                RightSecondButton.a(StringTable.Ss());
                RightSecondButton.B(1f, 1f, 1f, 0.7f);
                RightSecondButton.B(1f, 1f);
                RightSecondButton.A(TextBlock.HorizontalAlign.Right);
                RightSecondButton.b(1f, 1f, 1f, 0.7045313f);
            }
            else
            {
                e = false;
            }

            RightSecondValueBox = d.ax().A(StringTable.BBJ(), Widget.CommandCode.Nine, StringTable.FF(), StringTable.Text26(), 415f, 190f, 195f, 30f);

            // Validate message.
            if (RightSecondValueBox != null)
            {
                RightSecondValueBox.a(StringTable.Ss());
                RightSecondValueBox.B(1f, 1f, 1f, 0.7f);
                RightSecondValueBox.B(1f, 1f);
                RightSecondValueBox.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                e = false;
            }

            // Creation order does not follow screen order: this row at 385 belongs under the left
            // group created later, whose rows end at 350.
            LowerFirstButton = d.ax().A(StringTable.BBj(), Widget.CommandCode.One, StringTable.aCb(), StringTable.BBK(), 30f, 385f, 80f, 30f);

            // Validate message.
            if (LowerFirstButton != null)
            {
                LowerFirstButton.a(StringTable.Ss());
                LowerFirstButton.B(1f, 1f, 1f, 0.7f);
                LowerFirstButton.B(1f, 1f);
                LowerFirstButton.A(TextBlock.HorizontalAlign.Right);
                LowerFirstButton.b(1f, 1f, 1f, 0.7045313f);
            }
            else
            {
                e = false;
            }

            LowerFirstValueBox = d.ax().A(StringTable.BBk(), Widget.CommandCode.Nine, StringTable.FF(), StringTable.Text29(), 120f, 385f, 195f, 30f);

            // Validate message.
            if (LowerFirstValueBox != null)
            {
                LowerFirstValueBox.a(StringTable.Ss());
                LowerFirstValueBox.B(1f, 1f, 1f, 0.7f);
                LowerFirstValueBox.B(1f, 1f);
                LowerFirstValueBox.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                e = false;
            }

            RightThirdButton = d.ax().A(StringTable.BBL(), Widget.CommandCode.One, StringTable.aCb(), StringTable.BBl(), 325f, 225f, 80f, 30f);

            // Validate message.
            if (RightThirdButton != null)
            {
                RightThirdButton.a(StringTable.Ss());
                RightThirdButton.B(1f, 1f, 1f, 0.7f);
                RightThirdButton.B(1f, 1f);
                RightThirdButton.A(TextBlock.HorizontalAlign.Right);
                RightThirdButton.b(1f, 1f, 1f, 0.7045313f);
            }
            else
            {
                e = false;
            }

            RightThirdValueBox = d.ax().A(StringTable.BBM(), Widget.CommandCode.Nine, StringTable.FF(), StringTable.Text29(), 415f, 225f, 195f, 30f);

            // Validate message.
            if (RightThirdValueBox != null)
            {
                RightThirdValueBox.a(StringTable.Ss());
                RightThirdValueBox.B(1f, 1f, 1f, 0.7f);
                RightThirdValueBox.B(1f, 1f);
                RightThirdValueBox.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                e = false;
            }

            RightFourthButton = d.ax().A(StringTable.BBm(), Widget.CommandCode.One, StringTable.aCb(), StringTable.BBN(), 325f, 260f, 80f, 30f);

            // Validate message.
            if (RightFourthButton != null)
            {
                RightFourthButton.a(StringTable.Ss());
                RightFourthButton.B(1f, 1f, 1f, 0.7f);
                RightFourthButton.B(1f, 1f);
                RightFourthButton.A(TextBlock.HorizontalAlign.Right);
                RightFourthButton.b(1f, 1f, 1f, 0.7045313f);
            }
            else
            {
                e = false;
            }

            RightFourthValueBox = d.ax().A(StringTable.BBn(), Widget.CommandCode.Nine, StringTable.FF(), StringTable.Text29(), 415f, 260f, 195f, 30f);

            // Validate message.
            if (RightFourthValueBox != null)
            {
                RightFourthValueBox.a(StringTable.Ss());
                RightFourthValueBox.B(1f, 1f, 1f, 0.7f);
                RightFourthValueBox.B(1f, 1f);
                RightFourthValueBox.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                e = false;
            }

            RightFifthButton = d.ax().A(StringTable.BBO(), Widget.CommandCode.One, StringTable.aCb(), StringTable.BBo(), 325f, 295f, 80f, 30f);

            // Validate message.
            if (RightFifthButton != null)
            {
                RightFifthButton.a(StringTable.Ss());
                RightFifthButton.B(1f, 1f, 1f, 0.7f);
                RightFifthButton.B(1f, 1f);
                RightFifthButton.A(TextBlock.HorizontalAlign.Right);
                RightFifthButton.b(1f, 1f, 1f, 0.7045313f);
            }
            else
            {
                e = false;
            }

            RightFifthValueBox = d.ax().A(StringTable.BBP(), Widget.CommandCode.Nine, StringTable.FF(), StringTable.Text29(), 415f, 295f, 195f, 30f);

            // Validate message.
            if (RightFifthValueBox != null)
            {
                RightFifthValueBox.a(StringTable.Ss());
                RightFifthValueBox.B(1f, 1f, 1f, 0.7f);
                RightFifthValueBox.B(1f, 1f);
                RightFifthValueBox.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                e = false;
            }

            // Second left-column group: title at 260, rows at 280, 315 and 350, continued by
            // LowerFirstButton at 385, since 280 plus three steps of 35 is 385.
            LeftTitleLabel = d.ax().A(StringTable.BBp(), Widget.CommandCode.One, StringTable.aCb(), StringTable.BBQ(), 25f, 260f, 140f, 15f);

            // Validate message.
            if (LeftTitleLabel != null)
            {
                LeftTitleLabel.a(StringTable.Ss());
                LeftTitleLabel.B(1f, 1f, 1f, 0.7f);
                LeftTitleLabel.B(1f, 1f);
                LeftTitleLabel.A(TextBlock.HorizontalAlign.Left);
                LeftTitleLabel.b(1f, 1f, 1f, 0.2033862f);
            }
            else
            {
                e = false;
            }

            LeftSecondButton = d.ax().A(StringTable.BBq(), Widget.CommandCode.One, StringTable.aCb(), StringTable.BBR(), 30f, 280f, 80f, 30f);

            // Validate message.
            if (LeftSecondButton != null)
            {
                LeftSecondButton.a(StringTable.Ss());
                LeftSecondButton.B(1f, 1f, 1f, 0.7f);
                LeftSecondButton.B(1f, 1f);
                LeftSecondButton.A(TextBlock.HorizontalAlign.Right);
                LeftSecondButton.b(1f, 1f, 1f, 0.7045313f);
            }
            else
            {
                e = false;
            }

            LeftSecondValueBox = d.ax().A(StringTable.qA(), Widget.CommandCode.Nine, StringTable.FF(), StringTable.aud(), 120f, 280f, 195f, 30f);

            // Validate message.
            if (LeftSecondValueBox != null)
            {
                LeftSecondValueBox.a(StringTable.Ss());
                LeftSecondValueBox.B(1f, 1f, 1f, 0.7f);
                LeftSecondValueBox.B(1f, 1f);
                LeftSecondValueBox.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                e = false;
            }

            LeftThirdButton = d.ax().A(StringTable.BBr(), Widget.CommandCode.One, StringTable.aCb(), StringTable.BBS(), 30f, 315f, 80f, 30f);

            // Validate message.
            if (LeftThirdButton != null)
            {
                LeftThirdButton.a(StringTable.Ss());
                LeftThirdButton.B(1f, 1f, 1f, 0.7f);
                LeftThirdButton.B(1f, 1f);
                LeftThirdButton.A(TextBlock.HorizontalAlign.Right);
                LeftThirdButton.b(1f, 1f, 1f, 0.7045313f);
            }
            else
            {
                e = false;
            }

            LeftThirdValueBox = d.ax().A(StringTable.BBs(), Widget.CommandCode.Nine, StringTable.FF(), StringTable.aud(), 120f, 315f, 195f, 30f);

            // Validate message.
            if (LeftThirdValueBox != null)
            {
                LeftThirdValueBox.a(StringTable.Ss());
                LeftThirdValueBox.B(1f, 1f, 1f, 0.7f);
                LeftThirdValueBox.B(1f, 1f);
                LeftThirdValueBox.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                e = false;
            }

            LeftFourthButton = d.ax().A(StringTable.BBT(), Widget.CommandCode.One, StringTable.aCb(), StringTable.aWn(), 30f, 350f, 80f, 30f);

            // Validate message.
            if (LeftFourthButton != null)
            {
                LeftFourthButton.a(StringTable.Ss());
                LeftFourthButton.B(1f, 1f, 1f, 0.7f);
                LeftFourthButton.B(1f, 1f);
                LeftFourthButton.A(TextBlock.HorizontalAlign.Right);
                LeftFourthButton.b(1f, 1f, 1f, 0.7045313f);
            }
            else
            {
                e = false;
            }

            LeftFourthValueBox = d.ax().A(StringTable.BBt(), Widget.CommandCode.Nine, StringTable.FF(), StringTable.aud(), 120f, 350f, 195f, 30f);

            // Validate message.
            if (LeftFourthValueBox != null)
            {
                LeftFourthValueBox.a(StringTable.Ss());
                LeftFourthValueBox.B(1f, 1f, 1f, 0.7f);
                LeftFourthValueBox.B(1f, 1f);
                LeftFourthValueBox.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                e = false;
            }
            
            // Footer labels use one StringTable entry for both name and text; 435 places them
            // below the body area ending at 430.
            FooterLeftLabel = d.ax().A(StringTable.BBU(), Widget.CommandCode.One, StringTable.FF(), StringTable.BBU(), 25f, 435f, 65f, 35f);

            // Validate message.
            if (FooterLeftLabel != null)
            {
                FooterLeftLabel.a(StringTable.Ss());
                FooterLeftLabel.B(1f, 1f, 1f, 0.7f);
                FooterLeftLabel.B(1f, 1f);
                FooterLeftLabel.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                e = false;
            }
            
            FooterMiddleLabel = d.ax().A(StringTable.aYN(), Widget.CommandCode.One, StringTable.FF(), StringTable.aYN(), 100f, 435f, 65f, 35f);

            // Validate message.
            if (FooterMiddleLabel != null)
            {
                FooterMiddleLabel.a(StringTable.Ss());
                FooterMiddleLabel.B(1f, 1f, 1f, 0.7f);
                FooterMiddleLabel.B(1f, 1f);
                FooterMiddleLabel.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                e = false;
            }
            
            // Creation order is left, middle, right, center, but the first numbers are 25, 100,
            // 505 and 265, so FooterCenterLabel lands between the middle and right labels.
            FooterRightLabel = d.ax().A(StringTable.BBu(), Widget.CommandCode.One, StringTable.FF(), StringTable.BBu(), 505f, 435f, 110f, 35f);

            // Validate message.
            if (FooterRightLabel != null)
            {
                FooterRightLabel.a(StringTable.Ss());
                FooterRightLabel.B(1f, 1f, 1f, 0.7f);
                FooterRightLabel.B(1f, 1f);
                FooterRightLabel.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                e = false;
            }
            
            FooterCenterLabel = d.ax().A(StringTable.Gt(), Widget.CommandCode.One, StringTable.FF(), StringTable.Gt(), 265f, 435f, 110f, 35f);

            // Validate message.
            if (FooterCenterLabel != null)
            {
                FooterCenterLabel.a(StringTable.Ss());
                FooterCenterLabel.B(1f, 1f, 1f, 0.7f);
                FooterCenterLabel.B(1f, 1f);
                FooterCenterLabel.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                e = false;
            }

            // Validate.
            if (!e)
            {
                // One summary log for any number of missing widgets; the widgets that were created
                // stay on the panel and in their fields.
                Log.e(StringTable.aRW());
                return false;
            }

            return true;
        }

        /// <summary>
        /// Clears the scene, canvas and every widget field, leaving CurrentWindow and the host
        /// binding as they are; it only drops references and makes no call on the panel or
        /// workspace.
        /// </summary>
        public override void A()
        {
            // Recover.
            ActiveScene = null;
            MainCanvas = null;

            HeaderBar = null;
            BodyPanel = null;

            TitleLabel = null;
            FirstButton = null;

            FirstValueBox = null;
            SecondButton = null;

            SecondValueBox = null;
            ThirdButton = null;

            ThirdValueBox = null;
            FourthButton = null;

            FourthValueBox = null;
            RightTitleLabel = null;

            RightFirstButton = null;
            RightFirstValueBox = null;

            RightSecondTitleLabel = null;
            RightSecondButton = null;

            RightSecondValueBox = null;
            LowerFirstButton = null;

            LowerFirstValueBox = null;
            RightThirdButton = null;

            RightThirdValueBox = null;
            RightFourthButton = null;

            RightFourthValueBox = null;
            RightFifthButton = null;

            RightFifthValueBox = null;
            LeftTitleLabel = null;
 
            LeftSecondButton = null;
            LeftSecondValueBox = null;

            LeftThirdButton = null;
            LeftThirdValueBox = null;

            LeftFourthButton= null;
            LeftFourthValueBox = null;

            FooterLeftLabel = null;
            FooterMiddleLabel = null;

            FooterRightLabel = null;
            FooterCenterLabel = null;
        }
    }
}
