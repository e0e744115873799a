/*
 * Builds a screen page whose controls depend on the device layout. BuildPanel gets a Workspace
 * from the GuiManager's ViewFactory and picks one of five Create*Page methods from the manager's
 * layout. Each of those adds a Panel and calls its matching Build*Controls method, which adds text
 * boxes and a badge at fixed coordinates. Control references live in public fields, so the most
 * recent build decides which fields hold live widgets, which are null and which still hold widgets
 * from an earlier build. ApplyLayout reruns only the control step on a panel the caller supplies.
 * The constructors clear every field through A(), then attach the ScreenContext, whose session
 * supplies the DeviceProfile kept in Screen.
 */
using Core;
using DeviceProfile = Core.DeviceProfile;
using App.Toolkit;
using App.Sessions;
using App.Screens2;
using Resources;

namespace App.Screens
{
    /// <summary>
    /// A ScreenBase whose real work is building pages; of its overridden hooks, all but A() and
    /// A(GuiManager) have empty bodies or just return false.
    /// </summary>
    public class PageLayoutBuilder : ScreenBase
    {
        // CAMPOS

        public DeviceProfile Screen = null; // Layout actual en el dispositivo (PhonePortrait, PhoneLandscape, TabletPortrait o TabletLandscape)

        /// <summary>
        /// Workspace returned by the last BuildPanel call. It is set to null at the start of each
        /// call, so it stays null when that call fails.
        /// </summary>
        public Workspace LayoutPanel;
        /// <summary>
        /// Panel made by the most recent Create*Page call, or null if AddPanel failed in that call.
        /// </summary>
        public Panel MainPage;
        /// <summary>
        /// Set only by the desktop and tablet builders; the phone builders neither clear nor set
        /// it, so it can still point at a widget from an earlier build.
        /// </summary>
        public Widget MainPanel;
        /// <summary>
        /// Set by all five builders, each of which clears it first.
        /// </summary>
        public Widget Caption;
        public Widget Backdrop;
        /// <summary>
        /// Unlike the other control fields this is a Badge, added with AddBadge rather than
        /// AddTextBox.
        /// </summary>
        public Badge Overlay;
        /// <summary>
        /// ButtonOne to ButtonSixteen exist only in the desktop layout: BuildDesktopControls places
        /// them in two rows of eight, and only that method and A() reset them.
        /// </summary>
        public Widget ButtonOne;
        public Widget ButtonTwo;
        public Widget ButtonThree;
        public Widget ButtonFour;
        public Widget ButtonFive;
        public Widget ButtonSix;
        public Widget ButtonSeven;
        public Widget ButtonEight;
        public Widget ButtonNine;
        public Widget ButtonTen;
        public Widget ButtonEleven;
        public Widget ButtonTwelve;
        public Widget ButtonThirteen;
        public Widget ButtonFourteen;
        public Widget ButtonFifteen;
        public Widget ButtonSixteen;
        /// <summary>
        /// The footers are built in every layout, but only the desktop build gives them an action
        /// through SetAction.
        /// </summary>
        public Widget FooterLeft;
        public Widget FooterRight;

        



        // CONSTRUCTOR

        public PageLayoutBuilder(GuiManager _infoCtor, ScreenContext _asbCtor)
            : base(_infoCtor, _asbCtor)
        {
            // Screen is cleared before A() runs and is set again below only when a session exists.
            this.Screen = null;
            // This call dispatches to this class's A() override, nulling the workspace, page and
            // every widget field before anything attaches.
            this.A();
            // Attach reads GetSession from the context, so it is only called with a non-null
            // context.
            if (_asbCtor != null)
            {
                this.Attach(_asbCtor);
            }
            // This check runs even after Attach. With a null context it is the only step that can
            // set Screen, and Screen stays null when base.Session is also null.
            if (base.Session != null)
            {
                this.Screen = base.Session.Profile;
            }
        }
        
        /// <summary>
        /// Runs the same steps as the constructor above; the two differ only in which base
        /// constructor they call.
        /// </summary>
        public PageLayoutBuilder(ScreenContext _asbCtor) : base(_asbCtor)
        {
            this.Screen = null;
            this.A();
            if (_asbCtor != null)
            {
                this.Attach(_asbCtor);
            }
            if (base.Session != null)
            {
                this.Screen = base.Session.Profile;
            }
        }
        



        // FUNCIONES

        public void Attach(ScreenContext _asb)
        {
            // The assert covers both the context and its session, because the lines after it read
            // the session's Profile.
            Log.Assert(_asb != null && _asb.GetSession() != null, StringTable.Text29());
            // base.Attach runs first, then Session is taken from the context, so Screen below
            // reads from that same session object.
            base.Attach(_asb);
            base.Session = _asb.GetSession();
            this.Screen = base.Session.Profile;
        }

        /// <summary>
        /// Attaches to the context, then hands control to the context's Render with this screen;
        /// the bool returned is whatever Render returns.
        /// </summary>
        public bool AttachAndRender(ScreenContext _asb, InputEvent _asbData)
        {
            // Only the context is checked here; the session check happens inside Attach.
            Log.Assert(_asb != null, StringTable.Text29());
            this.Attach(_asb);
            return _asb.Render(_asbData, this);
        }

        /// <summary>
        /// Override with an empty body: this screen does nothing with the object passed in.
        /// </summary>
        public override void A(object _asbData)
        {
        }

        /// <summary>
        /// Override with an empty body.
        /// </summary>
        public override void a()
        {
        }

        /// <summary>
        /// Override with an empty body: messages passed here are ignored.
        /// </summary>
        public override void A(Message _events)
        {
        }

        /// <summary>
        /// Returns false for every widget and request, whatever the values.
        /// </summary>
        public override bool A(Widget _node, Widget.PendingRequest _eventType)
        {
            return false;
        }

        /// <summary>
        /// Builds the page for the manager's layout. It returns true whenever BuildPanel produced a
        /// workspace, even if the page or its controls failed, because those failures are only
        /// logged inside the Create and Build methods.
        /// </summary>
        public override bool A(GuiManager _infoMenu)
        {
            if (_infoMenu == null)
            {
                // A null manager is logged and reported as false before BuildPanel runs, so
                // LayoutPanel keeps its previous value in this case.
                Log.Error(StringTable.MissingManagerError());
                return false;
            }
            // The manager's own factory is passed in. If it is null, BuildPanel fetches it again
            // from the same manager and then logs the missing factory.
            if (this.BuildPanel(_infoMenu, _infoMenu.GetViewFactory()) == null)
            {
                return false;
            }
            return true;
            
        }

        /// <summary>
        /// Creates the workspace and the page for the manager's current layout. It returns null
        /// when the manager, the factory or the workspace is missing. When the page or its controls
        /// fail, that is logged inside the Create method, and the workspace is still stored and
        /// returned.
        /// </summary>
        public Workspace BuildPanel(GuiManager _infoMenu, ViewFactory _menuNodes)
        {
            // Cleared first so that a failed call leaves LayoutPanel null rather than holding the
            // previous workspace.
            this.LayoutPanel = null;
            if (_infoMenu == null)
            {
                Log.Error(StringTable.MissingManagerError());
                return null;
            }
            ViewFactory _menuNodesAUX;
            // A factory passed by the caller takes precedence; otherwise the manager's own factory
            // is used.
            if (_menuNodes != null)
            {
                _menuNodesAUX = _menuNodes;
            }
            else
            {
                _menuNodesAUX = _infoMenu.GetViewFactory();
                if (_menuNodesAUX == null)
                {
                    Log.Error(StringTable.MissingFactoryError());
                    return null;
                }
            }
            // The workspace key comes from StringTable, so every call asks the factory for a
            // workspace under the same key.
            Workspace _work = _menuNodesAUX.CreateWorkspace(StringTable.WorkspaceKey());
            if (_work != null)
            {
                bool _changed = false;
                // The workspace takes the manager's layout here, and each Create method sets its
                // own layout on it again to match the page it builds.
                _work.SetLayout(_infoMenu.GetLayout());
                // Each branch compares against GetLayout and sets _changed. Provided GetLayout
                // returns the same value on each call, one page is created; for example,
                // PhoneLandscape runs CreatePhoneLandscapePage, and the later _changed checks skip
                // their branches.
                if (_infoMenu.GetLayout() == DeviceProfile.Layout.Desktop)
                {
                    this.CreateDesktopPage(_work);
                    _changed = true;
                }
                if (_infoMenu.GetLayout() == DeviceProfile.Layout.PhonePortrait)
                {
                    this.CreatePhonePortraitPage(_work);
                    _changed = true;
                }
                if (_infoMenu.GetLayout() == DeviceProfile.Layout.PhoneLandscape)
                {
                    this.CreatePhoneLandscapePage(_work);
                    _changed = true;
                }
                if (_infoMenu.GetLayout() == DeviceProfile.Layout.TabletPortrait)
                {
                    this.CreateTabletPortraitPage(_work);
                    _changed = true;
                }
                if (_infoMenu.GetLayout() == DeviceProfile.Layout.TabletLandscape)
                {
                    this.CreateTabletLandscapePage(_work);
                    _changed = true;
                }
                if (!_changed && _infoMenu.GetLayout() == DeviceProfile.Layout.TabletPortrait)
                {
                    this.CreatePhonePortraitPage(_work);
                    _changed = true;
                }
                if (!_changed && _infoMenu.GetLayout() == DeviceProfile.Layout.TabletLandscape)
                {
                    this.CreatePhoneLandscapePage(_work);
                    _changed = true;
                }
                // Any layout value other than the five handled above falls back to the desktop
                // page.
                if (!_changed)
                {
                    this.CreateDesktopPage(_work);
                    _changed = true;
                }
            }
            else
            {
                // Without a workspace no page is built, and LayoutPanel stays null from the reset
                // above.
                Log.Error(StringTable.MissingWorkspaceError());
                return null;
            }
            // Only reached with a non-null workspace, whether or not the page inside it was built
            // in full.
            this.LayoutPanel = _work;
            return this.LayoutPanel;
            
        }

        /// <summary>
        /// Rebuilds only the controls for a layout on a panel the caller already has, without
        /// adding a page or changing any workspace layout. The result is true for any non-null
        /// panel, because the Build methods' own results are not read. For example, PhoneLandscape
        /// calls BuildPhoneLandscapeControls and returns true even if some controls were not added.
        /// </summary>
        public bool ApplyLayout(DeviceProfile.Layout _layout, Panel _infoLayout)
        {
            // With no panel, nothing is built and false is returned.
            if (_infoLayout == null)
            {
                Log.Info((Log.LogEntry)null);
                return false;
            }
            bool _changed = false;
            // The same layout-to-builder mapping as in BuildPanel, applied to controls instead of
            // pages.
            if (_layout == DeviceProfile.Layout.Desktop)
            {
                this.BuildDesktopControls(_infoLayout);
                _changed = true;
            }
            if (_layout == DeviceProfile.Layout.PhonePortrait)
            {
                this.BuildPhonePortraitControls(_infoLayout);
                _changed = true;
            }
            if (_layout == DeviceProfile.Layout.PhoneLandscape)
            {
                this.BuildPhoneLandscapeControls(_infoLayout);
                _changed = true;
            }
            if (_layout == DeviceProfile.Layout.TabletPortrait)
            {
                this.BuildTabletPortraitControls(_infoLayout);
                _changed = true;
            }
            if (_layout == DeviceProfile.Layout.TabletLandscape)
            {
                this.BuildTabletLandscapeControls(_infoLayout);
                _changed = true;
            }
            if (!_changed && _layout == DeviceProfile.Layout.TabletPortrait)
            {
                this.BuildPhonePortraitControls(_infoLayout);
                _changed = true;
            }
            if (!_changed && _layout == DeviceProfile.Layout.TabletLandscape)
            {
                this.BuildPhoneLandscapeControls(_infoLayout);
                _changed = true;
            }
            // Layouts outside the five handled ones get the desktop controls, as in BuildPanel.
            if (!_changed)
            {
                this.BuildDesktopControls(_infoLayout);
                _changed = true;
            }
            return _changed;
        }

        /// <summary>
        /// Adds the desktop page to the given workspace and fills it with the desktop controls. The
        /// workspace must be non-null, because SetLayout is called on it without a check.
        /// </summary>
        public Panel CreateDesktopPage(Workspace _infoMToAdopt)
        {
            // Cleared first so that a failed AddPanel leaves MainPage null.
            this.MainPage = null;
            // Options passed to AddPanel. Compared with the four other layouts, desktop has BIY 0
            // and BIZ 480, the three flags false, and null or NoSkin in most string fields. BIY
            // plus BIZ is 480 here and in each of the other Create methods (50+430, 55+425,
            // 35+445, 40+440).
            Panel.PageOptions _infoLayoutDefault = new Panel.PageOptions()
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
                BiC = StringTable.NoSkin(),
                BiF = null,
                BiG = null,
                Bic = StringTable.NoSkin(),
                BiD = StringTable.DefaultStyle(),
                Bib = null,
                Bie = null,
                Bif = null,
                Big = null,
                BiH = null,
                Bih = null
            };
            // Marks the workspace as desktop even when this method is called outside BuildPanel.
            _infoMToAdopt.SetLayout(DeviceProfile.Layout.Desktop);
            // The options are passed by reference to AddPanel under the same page key used by
            // every layout.
            this.MainPage = _infoMToAdopt.AddPanel(StringTable.PageKey(), ref _infoLayoutDefault);
            if (this.MainPage != null)
            {
                // The desktop page gets a last colour component of 1 and left alignment, where the
                // other four pages use 0.7 and centre alignment.
                this.MainPage.SetColour(1f, 1f, 1f, 1f);
                this.MainPage.SetScale(1f, 1f);
                this.MainPage.SetAlignment(TextBlock.HorizontalAlign.Left);
                this.MainPage.SetPosition(0f, 0f);
                // A control failure is only logged; the page is still given its owner and
                // returned.
                if(!this.BuildDesktopControls(this.MainPage))
                {
                    Log.Error(StringTable.ControlsError());
                }
                // The owner is set to this screen only after the controls have been added.
                this.MainPage.SetOwner(this);
                return this.MainPage;
            }
            else
            {
                // A missing page is logged and returns null, with MainPage left null.
                Log.Error(StringTable.MissingPageError());
                return null;
            }
            
        }

        /// <summary>
        /// Adds the desktop set of 22 controls to the panel and stores each one in its field. Every
        /// field is nulled first, and every control is still attempted after one fails, so after a
        /// false result the fields of failed controls are null while the others are live.
        /// </summary>
        public bool BuildDesktopControls(Panel _infoL)
        {
            this.MainPanel = null;
            this.Caption = null;
            this.Backdrop = null;
            this.Overlay = null;
            this.ButtonOne = null;
            this.ButtonTwo = null;
            this.ButtonThree = null;
            this.ButtonFour = null;
            this.ButtonFive = null;
            this.ButtonSix = null;
            this.ButtonSeven = null;
            this.ButtonEight = null;
            this.ButtonNine = null;
            this.ButtonTen = null;
            this.ButtonEleven = null;
            this.ButtonTwelve = null;
            this.ButtonThirteen = null;
            this.ButtonFourteen = null;
            this.ButtonFifteen = null;
            this.ButtonSixteen = null;
            this.FooterLeft = null;
            this.FooterRight = null;
            // A null panel returns false with all 22 fields already null.
            if (_infoL == null)
            {
                Log.Error(StringTable.MissingPanelError());
                return false;
            }
            // _error starts true and any missing control sets it to false, so true at the end
            // means all 22 controls were added.
            bool _error = true;
            // MainPanel uses CommandCode.Two, like Caption and Backdrop, while the buttons and
            // footers use CommandCode.One.
            this.MainPanel = _infoL.GetControls().AddTextBox(StringTable.MainPanelKey(), Widget.CommandCode.Two, StringTable.PanelSkin(), StringTable.Text29(), 215f, 105f, 410f, 320f);
            if (this.MainPanel != null)
            {
                this.MainPanel.SetStyle(StringTable.StyleName());
                // MainPanel, Caption and Backdrop share a last colour component of 0.7 and scale
                // 1; Backdrop is left-aligned while the other two are centred.
                this.MainPanel.SetColour(1f, 1f, 1f, 0.7f);
                this.MainPanel.SetScale(1f, 1f);
                this.MainPanel.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                _error = false;
            }
            // Caption shares MainPanel's 215 and 410, and its 69 + 36 = 105 equals MainPanel's
            // 105, so the two meet at one edge. Moving or resizing one needs the same change in
            // the other.
            this.Caption = _infoL.GetControls().AddTextBox(StringTable.CaptionKey(), Widget.CommandCode.Two, StringTable.PanelSkin(), StringTable.CaptionKey(), 215f, 69f, 410f, 36f);
            if (Caption != null)
            {
                this.Caption.SetStyle(StringTable.StyleName());
                this.Caption.SetColour(1f, 1f, 1f, 0.7f);
                this.Caption.SetScale(1f, 1f);
                this.Caption.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                _error = false;
            }
            // Backdrop is inset 5 and 4 from MainPanel's 215 and 105. Its 109 + 261 = 370 ends one
            // unit before the button rows at 371.
            this.Backdrop = _infoL.GetControls().AddTextBox(StringTable.BackdropKey(), Widget.CommandCode.Two, StringTable.BackdropSkin(), StringTable.Text29(), 220f, 109f, 401f, 261f);
            if (Backdrop != null)
            {
                this.Backdrop.SetStyle(StringTable.StyleName());
                this.Backdrop.SetColour(1f, 1f, 1f, 0.7f);
                this.Backdrop.SetScale(1f, 1f);
                this.Backdrop.SetAlignment(TextBlock.HorizontalAlign.Left);
            }
            else
            {
                _error = false;
            }
            // Overlay is a Badge and is cast to Widget for alignment. If Badge does not derive
            // from Widget, the cast gives null and the call throws.
            this.Overlay = _infoL.GetControls().AddBadge(StringTable.OverlayKey(), StringTable.NoSkin(), 224.17f, 113.37f, 393f, 253f);
            if (Overlay != null)
            {
                // Overlay sits about 4 further in than Backdrop (224.17, 113.37), with a slightly
                // smaller size, and is added with NoSkin rather than BackdropSkin.
                this.Overlay.SetStyle(StringTable.StyleName());
                this.Overlay.SetColour(1f, 1f, 1f, 0.7f);
                this.Overlay.SetScale(1f, 1f);
                (this.Overlay as Widget).SetAlignment(TextBlock.HorizontalAlign.Left);
            }
            else
            {
                _error = false;
            }
            // Buttons One to Eight form the first row at 371, with lefts 222, 258, 293, 329, 364,
            // 400, 435, 470. That is a step of 35 or 36 at width 31, so neighbours keep a gap of 4
            // or 5 (222 + 31 = 253, and the next starts at 258).
            this.ButtonOne = _infoL.GetControls().AddTextBox(StringTable.ButtonOneKey(), Widget.CommandCode.One, StringTable.StyleName(), StringTable.ButtonText(), 222f, 371f, 31f, 21f);
            if (this.ButtonOne != null)
            {
                this.ButtonOne.SetStyle(StringTable.StyleName());
                this.ButtonOne.SetColour(1f, 1f, 1f, 0.7f);
                // The sixteen buttons and FooterLeft are scaled 0.9; the panels and FooterRight
                // stay at 1.
                this.ButtonOne.SetScale(0.9f, 0.9f);
                this.ButtonOne.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                _error = false;
            }
            this.ButtonTwo = _infoL.GetControls().AddTextBox(StringTable.ButtonTwoKey(), Widget.CommandCode.One, StringTable.StyleName(), StringTable.ButtonText(), 258f, 371f, 31f, 21f);
            if (this.ButtonTwo != null)
            {
                this.ButtonTwo.SetStyle(StringTable.StyleName());
                this.ButtonTwo.SetColour(1f, 1f, 1f, 0.7f);
                this.ButtonTwo.SetScale(0.9f, 0.9f);
                this.ButtonTwo.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                _error = false;
            }
            this.ButtonThree = _infoL.GetControls().AddTextBox(StringTable.ButtonThreeKey(), Widget.CommandCode.One, StringTable.StyleName(), StringTable.ButtonText(), 293f, 371f, 31f, 21f);
            if (this.ButtonThree != null)
            {
                this.ButtonThree.SetStyle(StringTable.StyleName());
                this.ButtonThree.SetColour(1f, 1f, 1f, 0.7f);
                this.ButtonThree.SetScale(0.9f, 0.9f);
                this.ButtonThree.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                _error = false;
            }
            this.ButtonFour = _infoL.GetControls().AddTextBox(StringTable.ButtonFourKey(), Widget.CommandCode.One, StringTable.StyleName(), StringTable.ButtonText(), 329f, 371f, 31f, 21f);
            if (this.ButtonFour != null)
            {
                this.ButtonFour.SetStyle(StringTable.StyleName());
                this.ButtonFour.SetColour(1f, 1f, 1f, 0.7f);
                this.ButtonFour.SetScale(0.9f, 0.9f);
                this.ButtonFour.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                _error = false;
            }
            this.ButtonFive = _infoL.GetControls().AddTextBox(StringTable.ButtonFiveKey(), Widget.CommandCode.One, StringTable.StyleName(), StringTable.ButtonText(), 364f, 371f, 31f, 21f);
            if (this.ButtonFive != null)
            {
                this.ButtonFive.SetStyle(StringTable.StyleName());
                this.ButtonFive.SetColour(1f, 1f, 1f, 0.7f);
                this.ButtonFive.SetScale(0.9f, 0.9f);
                this.ButtonFive.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                _error = false;
            }
            this.ButtonSix = _infoL.GetControls().AddTextBox(StringTable.ButtonSixKey(), Widget.CommandCode.One, StringTable.StyleName(), StringTable.ButtonText(), 400f, 371f, 31f, 21f);
            if (this.ButtonSix != null)
            {
                this.ButtonSix.SetStyle(StringTable.StyleName());
                this.ButtonSix.SetColour(1f, 1f, 1f, 0.7f);
                this.ButtonSix.SetScale(0.9f, 0.9f);
                this.ButtonSix.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                _error = false;
            }
            this.ButtonSeven = _infoL.GetControls().AddTextBox(StringTable.ButtonSevenKey(), Widget.CommandCode.One, StringTable.StyleName(), StringTable.ButtonText(), 435f, 371f, 31f, 21f);
            if (this.ButtonSeven != null)
            {
                this.ButtonSeven.SetStyle(StringTable.StyleName());
                this.ButtonSeven.SetColour(1f, 1f, 1f, 0.7f);
                this.ButtonSeven.SetScale(0.9f, 0.9f);
                this.ButtonSeven.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                _error = false;
            }
            this.ButtonEight = _infoL.GetControls().AddTextBox(StringTable.ButtonEightKey(), Widget.CommandCode.One, StringTable.StyleName(), StringTable.ButtonText(), 470f, 371f, 31f, 21f);
            if (this.ButtonEight != null)
            {
                this.ButtonEight.SetStyle(StringTable.StyleName());
                this.ButtonEight.SetColour(1f, 1f, 1f, 0.7f);
                this.ButtonEight.SetScale(0.9f, 0.9f);
                this.ButtonEight.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                _error = false;
            }
            // ButtonNine to ButtonSixteen repeat the same eight lefts one row down at 395, which
            // is 24 below the first row.
            this.ButtonNine = _infoL.GetControls().AddTextBox(StringTable.ButtonNineKey(), Widget.CommandCode.One, StringTable.StyleName(), StringTable.ButtonText(), 222f, 395f, 31f, 21f);
            if (this.ButtonNine != null)
            {
                this.ButtonNine.SetStyle(StringTable.StyleName());
                this.ButtonNine.SetColour(1f, 1f, 1f, 0.7f);
                this.ButtonNine.SetScale(0.9f, 0.9f);
                this.ButtonNine.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                _error = false;
            }
            this.ButtonTen = _infoL.GetControls().AddTextBox(StringTable.ButtonTenKey(), Widget.CommandCode.One, StringTable.StyleName(), StringTable.ButtonText(), 258f, 395f, 31f, 21f);
            if (this.ButtonTen != null)
            {
                this.ButtonTen.SetStyle(StringTable.StyleName());
                this.ButtonTen.SetColour(1f, 1f, 1f, 0.7f);
                this.ButtonTen.SetScale(0.9f, 0.9f);
                this.ButtonTen.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                _error = false;
            }
            this.ButtonEleven = _infoL.GetControls().AddTextBox(StringTable.ButtonElevenKey(), Widget.CommandCode.One, StringTable.StyleName(), StringTable.ButtonText(), 293f, 395f, 31f, 21f);
            if (this.ButtonEleven != null)
            {
                this.ButtonEleven.SetStyle(StringTable.StyleName());
                this.ButtonEleven.SetColour(1f, 1f, 1f, 0.7f);
                this.ButtonEleven.SetScale(0.9f, 0.9f);
                this.ButtonEleven.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                _error = false;
            }
            this.ButtonTwelve = _infoL.GetControls().AddTextBox(StringTable.ButtonTwelveKey(), Widget.CommandCode.One, StringTable.StyleName(), StringTable.ButtonText(), 329f, 395f, 31f, 21f);
            if (this.ButtonTwelve != null)
            {
                this.ButtonTwelve.SetStyle(StringTable.StyleName());
                this.ButtonTwelve.SetColour(1f, 1f, 1f, 0.7f);
                this.ButtonTwelve.SetScale(0.9f, 0.9f);
                this.ButtonTwelve.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                _error = false;
            }
            this.ButtonThirteen = _infoL.GetControls().AddTextBox(StringTable.ButtonThirteenKey(), Widget.CommandCode.One, StringTable.StyleName(), StringTable.ButtonText(), 364f, 395f, 31f, 21f);
            if (this.ButtonThirteen != null)
            {
                this.ButtonThirteen.SetStyle(StringTable.StyleName());
                this.ButtonThirteen.SetColour(1f, 1f, 1f, 0.7f);
                this.ButtonThirteen.SetScale(0.9f, 0.9f);
                this.ButtonThirteen.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                _error = false;
            }
            this.ButtonFourteen = _infoL.GetControls().AddTextBox(StringTable.ButtonFourteenKey(), Widget.CommandCode.One, StringTable.StyleName(), StringTable.ButtonText(), 400f, 395f, 31f, 21f);
            if (this.ButtonFourteen != null)
            {
                this.ButtonFourteen.SetStyle(StringTable.StyleName());
                this.ButtonFourteen.SetColour(1f, 1f, 1f, 0.7f);
                this.ButtonFourteen.SetScale(0.9f, 0.9f);
                this.ButtonFourteen.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                _error = false;
            }
            this.ButtonFifteen = _infoL.GetControls().AddTextBox(StringTable.ButtonFifteenKey(), Widget.CommandCode.One, StringTable.StyleName(), StringTable.ButtonText(), 435f, 395f, 31f, 21f);
            if (this.ButtonFifteen != null)
            {
                this.ButtonFifteen.SetStyle(StringTable.StyleName());
                this.ButtonFifteen.SetColour(1f, 1f, 1f, 0.7f);
                this.ButtonFifteen.SetScale(0.9f, 0.9f);
                this.ButtonFifteen.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                _error = false;
            }
            this.ButtonSixteen = _infoL.GetControls().AddTextBox(StringTable.ButtonSixteenKey(), Widget.CommandCode.One, StringTable.StyleName(), StringTable.ButtonText(), 470f, 395f, 31f, 21f);
            if (this.ButtonSixteen != null)
            {
                this.ButtonSixteen.SetStyle(StringTable.StyleName());
                this.ButtonSixteen.SetColour(1f, 1f, 1f, 0.7f);
                this.ButtonSixteen.SetScale(0.9f, 0.9f);
                this.ButtonSixteen.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                _error = false;
            }
            // FooterLeft sits to the right of the button rows: 570 is past ButtonSixteen's 470 +
            // 31 = 501. Its top value 391.8 is fractional, unlike the button rows.
            this.FooterLeft = _infoL.GetControls().AddTextBox(StringTable.FooterLeftKey(), Widget.CommandCode.One, StringTable.ButtonSkin(), StringTable.FooterLeftKey(), 570f, 391.8f, 49.96f, 26f);
            if (this.FooterLeft != null)
            {
                this.FooterLeft.SetStyle(StringTable.StyleName());
                this.FooterLeft.SetColour(1f, 1f, 1f, 0.7f);
                this.FooterLeft.SetScale(0.9f, 0.9f);
                this.FooterLeft.SetAlignment(TextBlock.HorizontalAlign.Center);
                // Actions are assigned only in this desktop builder; the phone and tablet builders
                // leave their footers without one.
                this.FooterLeft.SetAction(StringTable.FooterLeftAction());
            }
            else
            {
                _error = false;
            }
            // FooterRight lies below the second button row, since 426 is past 395 + 21 = 416. It
            // starts at 364, the same left as ButtonFive and ButtonThirteen.
            this.FooterRight = _infoL.GetControls().AddTextBox(StringTable.FooterRightKey(), Widget.CommandCode.One, StringTable.ButtonSkin(), StringTable.FooterRightKey(), 364f, 426f, 112f, 31f);
            if (this.FooterRight != null)
            {
                this.FooterRight.SetStyle(StringTable.StyleName());
                this.FooterRight.SetColour(1f, 1f, 1f, 0.7f);
                this.FooterRight.SetScale(1f, 1f);
                this.FooterRight.SetAlignment(TextBlock.HorizontalAlign.Center);
                this.FooterRight.SetAction(StringTable.FooterRightAction());
            }
            else
            {
                _error = false;
            }
            // The failure is logged once here, and CreateDesktopPage logs its own error on top of
            // it.
            if (!_error)
            {
                Log.Error(StringTable.IncompleteControlsError());
                return false;
            }
            return true;
        }


        /// <summary>
        /// Runs the same steps as CreateDesktopPage, using the phone portrait options and controls.
        /// The options fill the string fields with skin, style, caption, subtitle, footer and
        /// action values from StringTable.
        /// </summary>
        public Panel CreatePhonePortraitPage(Workspace _infoMToAdopt)
        {
            this.MainPage = null;
            // BIY is 50 and BIZ is 430 here. The phone landscape and both tablet pages use the
            // same options as this one, apart from those two values.
            Panel.PageOptions _infoLayoutDefault = new Panel.PageOptions()
            {
                BIX = Panel.PageKind.Standard,
                BIx = 0f,
                BIY = 50f,
                BIy = 640f,
                BIZ = 430f,
                BIz = Panel.PageMode.Normal,
                BiA = true,
                Bia = true,
                BiB = true,
                BiC = StringTable.ButtonSkin(),
                BiF = StringTable.ButtonSkin(),
                BiG = StringTable.ButtonSkin(),
                Bic = StringTable.ButtonSkin(),
                BiD = StringTable.StyleName(),
                Bib = StringTable.CaptionKey(),
                Bie = StringTable.SubtitleKey(),
                Bif = StringTable.FooterLeftKey(),
                Big = null,
                BiH = StringTable.FooterKey(),
                Bih = StringTable.FooterLeftAction()
            };
            _infoMToAdopt.SetLayout(DeviceProfile.Layout.PhonePortrait);
            this.MainPage = _infoMToAdopt.AddPanel(StringTable.PageKey(), ref _infoLayoutDefault);
            if (this.MainPage != null)
            {
                // The page gets a last colour component of 0.7 and centre alignment, as do the
                // landscape and tablet pages.
                this.MainPage.SetColour(1f, 1f, 1f, 0.7f);
                this.MainPage.SetScale(1f, 1f);
                this.MainPage.SetAlignment(TextBlock.HorizontalAlign.Center);
                this.MainPage.SetPosition(0f, 0f);
                if (!this.BuildPhonePortraitControls(this.MainPage))
                {
                    Log.Error(StringTable.ControlsError());
                }
                this.MainPage.SetOwner(this);
                return this.MainPage;
            }
            else
            {
                Log.Error(StringTable.MissingPageError());
                return null;
            }
        }

        

        /// <summary>
        /// Adds four controls: Caption, Overlay and the two footers. Only those four fields are
        /// reset, so MainPanel, Backdrop and the sixteen buttons keep whatever an earlier build
        /// stored in them.
        /// </summary>
        public bool BuildPhonePortraitControls(Panel _infoL)
        {
            this.Caption = null;
            this.Overlay = null;
            this.FooterRight = null;
            this.FooterLeft = null;
            if (_infoL == null)
            {
                Log.Error(StringTable.MissingPanelError());
                return false;
            }
            bool _error = true;
            // The 1.3 by 1.42 scale and 0.75 last colour component are shared by the captions in
            // all four phone and tablet builders. FitToText is called after style, scale and
            // alignment have been set.
            this.Caption = _infoL.GetControls().AddTextBox(StringTable.CaptionKey(), Widget.CommandCode.Two, StringTable.PanelSkin(), StringTable.CaptionKey(), 45f, 15f, 95f, 50f);
            if (Caption != null)
            {
                this.Caption.SetStyle(StringTable.StyleName());
                this.Caption.SetColour(1f, 1f, 1f, 0.75f);
                this.Caption.SetScale(1.3f, 1.42f);
                this.Caption.SetAlignment(TextBlock.HorizontalAlign.Center);
                this.Caption.FitToText();
            }
            else
            {
                _error = false;
            }
            // Overlay here uses BackdropSkin rather than NoSkin, and it spans 10 + 620 = 630
            // across and 5 + 420 = 425 down.
            this.Overlay = _infoL.GetControls().AddBadge(StringTable.OverlayKey(), StringTable.BackdropSkin(), 10f, 5f, 620f, 420f);
            if (Overlay != null)
            {
                this.Overlay.SetStyle(StringTable.StyleName());
                this.Overlay.SetColour(1f, 1f, 1f, 0.7f);
                this.Overlay.SetScale(1f, 1f);
                (this.Overlay as Widget).SetAlignment(TextBlock.HorizontalAlign.Left);
            }
            else
            {
                _error = false;
            }
            // The label comes from FooterRightText rather than the key used on desktop. Its right
            // end is 470.65 + 139.77 = 610.42.
            this.FooterRight = _infoL.GetControls().AddTextBox(StringTable.FooterRightKey(), Widget.CommandCode.One, StringTable.ButtonSkin(), StringTable.FooterRightText(), 470.65f, 380f, 139.77f, 40f);
            if (this.FooterRight != null)
            {
                this.FooterRight.SetStyle(StringTable.StyleName());
                this.FooterRight.SetColour(1f, 1f, 1f, 0.7f);
                this.FooterRight.SetScale(1f, 1f);
                this.FooterRight.SetAlignment(TextBlock.HorizontalAlign.Center);
                this.FooterRight.FitToText();
            }
            else
            {
                _error = false;
            }
            // FooterLeft ends at 238.84 + 162.33 = 401.17, leaving about 69.5 before FooterRight
            // starts at 470.65.
            this.FooterLeft = _infoL.GetControls().AddTextBox(StringTable.FooterLeftKey(), Widget.CommandCode.One, StringTable.ButtonSkin(), StringTable.FooterLeftKey(), 238.84f, 380f, 162.33f, 40f);
            if (this.FooterLeft != null)
            {
                this.FooterLeft.SetStyle(StringTable.StyleName());
                this.FooterLeft.SetColour(1f, 1f, 1f, 0.7f);
                this.FooterLeft.SetScale(1f, 1f);
                this.FooterLeft.SetAlignment(TextBlock.HorizontalAlign.Center);
                this.FooterLeft.FitToText();
            }
            else
            {
                _error = false;
            }
            // Any of the four controls missing makes the result false, after all four have been
            // attempted.
            if (!_error)
            {
                Log.Error(StringTable.IncompleteControlsError());
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs the same steps as CreatePhonePortraitPage, but with BIY 55, BIZ 425 and the
        /// landscape controls.
        /// </summary>
        public Panel CreatePhoneLandscapePage(Workspace _infoMToAdopt)
        {
            this.MainPage = null;
            Panel.PageOptions _infoLayoutDefault = new Panel.PageOptions()
            {
                BIX = Panel.PageKind.Standard,
                BIx = 0f,
                BIY = 55f,
                BIy = 640f,
                BIZ = 425f,
                BIz = Panel.PageMode.Normal,
                BiA = true,
                Bia = true,
                BiB = true,
                BiC = StringTable.ButtonSkin(),
                BiF = StringTable.ButtonSkin(),
                BiG = StringTable.ButtonSkin(),
                Bic = StringTable.ButtonSkin(),
                BiD = StringTable.StyleName(),
                Bib = StringTable.CaptionKey(),
                Bie = StringTable.SubtitleKey(),
                Bif = StringTable.FooterLeftKey(),
                Big = null,
                BiH = StringTable.FooterKey(),
                Bih = StringTable.FooterLeftAction()
            };
            _infoMToAdopt.SetLayout(DeviceProfile.Layout.PhoneLandscape);
            this.MainPage = _infoMToAdopt.AddPanel(StringTable.PageKey(), ref _infoLayoutDefault);
            if (this.MainPage != null)
            {
                this.MainPage.SetColour(1f, 1f, 1f, 0.7f);
                this.MainPage.SetScale(1f, 1f);
                this.MainPage.SetAlignment(TextBlock.HorizontalAlign.Center);
                this.MainPage.SetPosition(0f, 0f);
                if (!this.BuildPhoneLandscapeControls(this.MainPage))
                {
                    Log.Error(StringTable.ControlsError());
                }
                this.MainPage.SetOwner(this);
                return this.MainPage;
            }
            else
            {
                Log.Error(StringTable.MissingPageError());
                return null;
            }
            
        }

        /// <summary>
        /// Resets the same four fields as the portrait builder and adds the same four controls. It
        /// differs by calling SetMultiline on Caption and on both footers.
        /// </summary>
        public bool BuildPhoneLandscapeControls(Panel _infoL)
        {
            this.Caption = null;
            this.Overlay = null;
            this.FooterRight = null;
            this.FooterLeft = null;
            if (_infoL == null)
            {
                Log.Error(StringTable.MissingPanelError());
                return false;
            }
            bool _error = true;
            // Caption sits at 0 here, against 15 in portrait, and is narrower at 55.43.
            this.Caption = _infoL.GetControls().AddTextBox(StringTable.CaptionKey(), Widget.CommandCode.Two, StringTable.PanelSkin(), StringTable.CaptionKey(), 29.57f, 0f, 55.43f, 50f);
            if (Caption != null)
            {
                // Multiline is switched on before the other settings and before FitToText.
                // SetMultiline is called only in the two landscape builders.
                this.Caption.SetMultiline(true);
                this.Caption.SetStyle(StringTable.StyleName());
                this.Caption.SetColour(1f, 1f, 1f, 0.75f);
                this.Caption.SetScale(1.3f, 1.42f);
                this.Caption.SetAlignment(TextBlock.HorizontalAlign.Center);
                this.Caption.FitToText();
            }
            else
            {
                _error = false;
            }
            // Overlay spans 5 + 630 = 635 across and 7.5 + 410 = 417.5 down.
            this.Overlay = _infoL.GetControls().AddBadge(StringTable.OverlayKey(), StringTable.BackdropSkin(), 5f, 7.5f, 630f, 410f);
            if (Overlay != null)
            {
                this.Overlay.SetStyle(StringTable.StyleName());
                this.Overlay.SetColour(1f, 1f, 1f, 0.7f);
                this.Overlay.SetScale(1f, 1f);
                (this.Overlay as Widget).SetAlignment(TextBlock.HorizontalAlign.Left);
            }
            else
            {
                _error = false;
            }
            // At 100 wide from 510.42, its right end is 610.42, the same as the portrait
            // FooterRight.
            this.FooterRight = _infoL.GetControls().AddTextBox(StringTable.FooterRightKey(), Widget.CommandCode.One, StringTable.ButtonSkin(), StringTable.FooterRightText(), 510.42f, 370f, 100f, 50f);
            if (this.FooterRight != null)
            {
                this.FooterRight.SetMultiline(true);
                this.FooterRight.SetStyle(StringTable.StyleName());
                this.FooterRight.SetColour(1f, 1f, 1f, 0.7f);
                this.FooterRight.SetScale(1f, 1f);
                this.FooterRight.SetAlignment(TextBlock.HorizontalAlign.Center);
                this.FooterRight.FitToText();
            }
            else
            {
                _error = false;
            }
            // FooterLeft ends at 255.29 + 129.42 = 384.71, and both footers are 50 tall from 370.
            this.FooterLeft = _infoL.GetControls().AddTextBox(StringTable.FooterLeftKey(), Widget.CommandCode.One, StringTable.ButtonSkin(), StringTable.FooterLeftKey(), 255.29f, 370f, 129.42f, 50f);
            if (this.FooterLeft != null)
            {
                this.FooterLeft.SetMultiline(true);
                this.FooterLeft.SetStyle(StringTable.StyleName());
                this.FooterLeft.SetColour(1f, 1f, 1f, 0.7f);
                this.FooterLeft.SetScale(1f, 1f);
                this.FooterLeft.SetAlignment(TextBlock.HorizontalAlign.Center);
                this.FooterLeft.FitToText();
            }
            else
            {
                _error = false;
            }
            if (!_error)
            {
                Log.Error(StringTable.IncompleteControlsError());
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs the same steps as the phone pages, but with BIY 35, BIZ 445 and the tablet portrait
        /// controls.
        /// </summary>
        public Panel CreateTabletPortraitPage(Workspace _infoMToAdopt)
        {
            this.MainPage = null;
            Panel.PageOptions _infoLayoutDefault = new Panel.PageOptions()
            {
                BIX = Panel.PageKind.Standard,
                BIx = 0f,
                BIY = 35f,
                BIy = 640f,
                BIZ = 445f,
                BIz = Panel.PageMode.Normal,
                BiA = true,
                Bia = true,
                BiB = true,
                BiC = StringTable.ButtonSkin(),
                BiF = StringTable.ButtonSkin(),
                BiG = StringTable.ButtonSkin(),
                Bic = StringTable.ButtonSkin(),
                BiD = StringTable.StyleName(),
                Bib = StringTable.CaptionKey(),
                Bie = StringTable.SubtitleKey(),
                Bif = StringTable.FooterLeftKey(),
                Big = null,
                BiH = StringTable.FooterKey(),
                Bih = StringTable.FooterLeftAction()
            };
            _infoMToAdopt.SetLayout(DeviceProfile.Layout.TabletPortrait);
            this.MainPage = _infoMToAdopt.AddPanel(StringTable.PageKey(), ref _infoLayoutDefault);
            if (this.MainPage != null)
            {
                this.MainPage.SetColour(1f, 1f, 1f, 0.7f);
                this.MainPage.SetScale(1f, 1f);
                this.MainPage.SetAlignment(TextBlock.HorizontalAlign.Center);
                this.MainPage.SetPosition(0f, 0f);
                if(!this.BuildTabletPortraitControls(this.MainPage))
                {
                    Log.Error(StringTable.ControlsError());
                }
                this.MainPage.SetOwner(this);
                return this.MainPage;
            }
            else
            {
                Log.Error(StringTable.MissingPageError());
                return null;
            }
        }

        /// <summary>
        /// Resets six fields: MainPanel, Caption, Backdrop, Overlay and the two footers. The
        /// sixteen buttons are left untouched.
        /// </summary>
        public bool BuildTabletPortraitControls(Panel _infoL)
        {
            this.MainPanel = null;
            this.Caption = null;
            this.Backdrop = null;
            this.Overlay = null;
            this.FooterRight = null;
            this.FooterLeft = null;
            if (_infoL == null)
            {
                Log.Error(StringTable.MissingPanelError());
                return false;
            }
            bool _error = true;
            // MainPanel is centred near 320 (289.79 + 60.43 / 2 = 320.005), which is half of the
            // 640 used in the page options. Its scale is 1.8 by 2.3, with a last colour component
            // of 1.
            this.MainPanel = _infoL.GetControls().AddTextBox(StringTable.MainPanelKey(), Widget.CommandCode.Two, StringTable.PanelSkin(), StringTable.Text29(), 289.79f, 205f, 60.43f, 35f);
            if (this.MainPanel != null)
            {
                this.MainPanel.SetStyle(StringTable.StyleName());
                this.MainPanel.SetColour(1f, 1f, 1f, 1f);
                this.MainPanel.SetScale(1.8f, 2.3f);
                this.MainPanel.SetAlignment(TextBlock.HorizontalAlign.Center);
                this.MainPanel.FitToText();
            }
            else
            {
                _error = false;
            }
            this.Caption = _infoL.GetControls().AddTextBox(StringTable.CaptionKey(), Widget.CommandCode.Two, StringTable.PanelSkin(), StringTable.CaptionKey(), 29.57f, 0f, 60.43f, 29.73f);
            if (Caption != null)
            {
                this.Caption.SetStyle(StringTable.StyleName());
                this.Caption.SetColour(1f, 1f, 1f, 0.75f);
                this.Caption.SetScale(1.3f, 1.42f);
                this.Caption.SetAlignment(TextBlock.HorizontalAlign.Center);
                this.Caption.FitToText();
            }
            else
            {
                _error = false;
            }
            // Backdrop and Overlay are given the same rectangle (31.08, 12.5, 577.85, 420), with a
            // right end of 31.08 + 577.85 = 608.93.
            this.Backdrop = _infoL.GetControls().AddTextBox(StringTable.BackdropKey(), Widget.CommandCode.Two, StringTable.BackdropSkin(), StringTable.Text29(), 31.08f, 12.5f, 577.85f, 420f);
            if (Backdrop != null)
            {
                this.Backdrop.SetStyle(StringTable.StyleName());
                this.Backdrop.SetColour(1f, 1f, 1f, 0.7f);
                this.Backdrop.SetScale(1f, 1f);
                this.Backdrop.SetAlignment(TextBlock.HorizontalAlign.Left);
            }
            else
            {
                _error = false;
            }
            // Overlay uses NoSkin here, as on desktop, whereas the phone builders give it
            // BackdropSkin.
            this.Overlay = _infoL.GetControls().AddBadge(StringTable.OverlayKey(), StringTable.NoSkin(), 31.08f, 12.5f, 577.85f, 420f);
            if (Overlay != null)
            {
                this.Overlay.SetStyle(StringTable.StyleName());
                this.Overlay.SetColour(1f, 1f, 1f, 0.7f);
                this.Overlay.SetScale(1f, 1f);
                (this.Overlay as Widget).SetAlignment(TextBlock.HorizontalAlign.Left);
            }
            else
            {
                _error = false;
            }
            // The right end is 469.65 + 139.77 = 609.42. The footers here are 30.4 tall at 405.
            this.FooterRight = _infoL.GetControls().AddTextBox(StringTable.FooterRightKey(), Widget.CommandCode.One, StringTable.ButtonSkin(), StringTable.FooterRightText(), 469.65f, 405f, 139.77f, 30.4f);
            if (this.FooterRight != null)
            {
                this.FooterRight.SetStyle(StringTable.StyleName());
                this.FooterRight.SetColour(1f, 1f, 1f, 0.7f);
                this.FooterRight.SetScale(1f, 1f);
                this.FooterRight.SetAlignment(TextBlock.HorizontalAlign.Center);
                this.FooterRight.FitToText();
            }
            else
            {
                _error = false;
            }
            // FooterLeft ends at 238.84 + 162.33 = 401.17, matching the phone portrait
            // FooterLeft's span.
            this.FooterLeft = _infoL.GetControls().AddTextBox(StringTable.FooterLeftKey(), Widget.CommandCode.One, StringTable.ButtonSkin(), StringTable.FooterLeftKey(), 238.84f, 405f, 162.33f, 30.4f);
            if (this.FooterLeft != null)
            {
                this.FooterLeft.SetStyle(StringTable.StyleName());
                this.FooterLeft.SetColour(1f, 1f, 1f, 0.7f);
                this.FooterLeft.SetScale(1f, 1f);
                this.FooterLeft.SetAlignment(TextBlock.HorizontalAlign.Center);
                this.FooterLeft.FitToText();
            }
            else
            {
                _error = false;
            }
            if (!_error)
            {
                Log.Error(StringTable.IncompleteControlsError());
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs the same steps as the tablet portrait page, but with BIY 40, BIZ 440 and the tablet
        /// landscape controls.
        /// </summary>
        public Panel CreateTabletLandscapePage(Workspace _infoMToAdopt)
        {
            this.MainPage = null;
            Panel.PageOptions _infoLayoutDefault = new Panel.PageOptions()
            {
                BIX = Panel.PageKind.Standard,
                BIx = 0f,
                BIY = 40f,
                BIy = 640f,
                BIZ = 440f,
                BIz = Panel.PageMode.Normal,
                BiA = true,
                Bia = true,
                BiB = true,
                BiC = StringTable.ButtonSkin(),
                BiF = StringTable.ButtonSkin(),
                BiG = StringTable.ButtonSkin(),
                Bic = StringTable.ButtonSkin(),
                BiD = StringTable.StyleName(),
                Bib = StringTable.CaptionKey(),
                Bie = StringTable.SubtitleKey(),
                Bif = StringTable.FooterLeftKey(),
                Big = null,
                BiH = StringTable.FooterKey(),
                Bih = StringTable.FooterLeftAction()
            };
            _infoMToAdopt.SetLayout(DeviceProfile.Layout.TabletLandscape);
            this.MainPage = _infoMToAdopt.AddPanel(StringTable.PageKey(), ref _infoLayoutDefault);
            if (this.MainPage != null)
            {
                this.MainPage.SetColour(1f, 1f, 1f, 0.7f);
                this.MainPage.SetScale(1f, 1f);
                this.MainPage.SetAlignment(TextBlock.HorizontalAlign.Center);
                this.MainPage.SetPosition(0f, 0f);
                if (!this.BuildTabletLandscapeControls(this.MainPage))
                {
                    Log.Error(StringTable.ControlsError());
                }
                this.MainPage.SetOwner(this);
                return this.MainPage;
            }
            else
            {
                Log.Error(StringTable.MissingPageError());
                return null;
            }
        }

        /// <summary>
        /// Resets and builds the same six controls as the tablet portrait builder. MainPanel moves
        /// to 10, 5 and is made multiline, and Backdrop and Overlay start at 17.5 with height 405.
        /// </summary>
        public bool BuildTabletLandscapeControls(Panel _infoL)
        {
            this.MainPanel = null;
            this.Caption = null;
            this.Backdrop = null;
            this.Overlay = null;
            this.FooterRight = null;
            this.FooterLeft = null;
            if (_infoL == null)
            {
                Log.Error(StringTable.MissingPanelError());
                return false;
            }
            bool _error = true;
            // Among the non-phone builders, only this one calls SetMultiline, and only on
            // MainPanel.
            this.MainPanel = _infoL.GetControls().AddTextBox(StringTable.MainPanelKey(), Widget.CommandCode.Two, StringTable.PanelSkin(), StringTable.Text29(), 10f, 5f, 45.43f, 35f);
            if (this.MainPanel != null)
            {
                this.MainPanel.SetMultiline(true);
                this.MainPanel.SetStyle(StringTable.StyleName());
                this.MainPanel.SetColour(1f, 1f, 1f, 1f);
                this.MainPanel.SetScale(1.8f, 2.3f);
                this.MainPanel.SetAlignment(TextBlock.HorizontalAlign.Center);
                this.MainPanel.FitToText();
            }
            else
            {
                _error = false;
            }
            this.Caption = _infoL.GetControls().AddTextBox(StringTable.CaptionKey(), Widget.CommandCode.Two, StringTable.PanelSkin(), StringTable.CaptionKey(), 29.57f, 5f, 95.43f, 50f);
            if (Caption != null)
            {
                this.Caption.SetStyle(StringTable.StyleName());
                this.Caption.SetColour(1f, 1f, 1f, 0.75f);
                this.Caption.SetScale(1.3f, 1.42f);
                this.Caption.SetAlignment(TextBlock.HorizontalAlign.Center);
                this.Caption.FitToText();
            }
            else
            {
                _error = false;
            }
            // Backdrop ends at 17.5 + 405 = 422.5, and Overlay below shares the same rectangle.
            this.Backdrop = _infoL.GetControls().AddTextBox(StringTable.BackdropKey(), Widget.CommandCode.Two, StringTable.BackdropSkin(), StringTable.Text29(), 31.08f, 17.5f, 577.85f, 405f);
            if (Backdrop != null)
            {
                this.Backdrop.SetStyle(StringTable.StyleName());
                this.Backdrop.SetColour(1f, 1f, 1f, 0.7f);
                this.Backdrop.SetScale(1f, 1f);
                this.Backdrop.SetAlignment(TextBlock.HorizontalAlign.Left);
            }
            else
            {
                _error = false;
            }
            this.Overlay = _infoL.GetControls().AddBadge(StringTable.OverlayKey(), StringTable.NoSkin(), 31.08f, 17.5f, 577.85f, 405f);
            if (Overlay != null)
            {
                this.Overlay.SetStyle(StringTable.StyleName());
                this.Overlay.SetColour(1f, 1f, 1f, 0.7f);
                this.Overlay.SetScale(1f, 1f);
                (this.Overlay as Widget).SetAlignment(TextBlock.HorizontalAlign.Left);
            }
            else
            {
                _error = false;
            }
            // The right end is 509.42 + 100 = 609.42, the same as the tablet portrait
            // FooterRight's right end.
            this.FooterRight = _infoL.GetControls().AddTextBox(StringTable.FooterRightKey(), Widget.CommandCode.One, StringTable.ButtonSkin(), StringTable.FooterRightText(), 509.42f, 380f, 100f, 50f);
            if (this.FooterRight != null)
            {
                this.FooterRight.SetStyle(StringTable.StyleName());
                this.FooterRight.SetColour(1f, 1f, 1f, 0.7f);
                this.FooterRight.SetScale(1f, 1f);
                this.FooterRight.SetAlignment(TextBlock.HorizontalAlign.Center);
                this.FooterRight.FitToText();
            }
            else
            {
                _error = false;
            }
            // FooterLeft ends at 260.29 + 119.42 = 379.71, and both footers are 50 tall from 380.
            this.FooterLeft = _infoL.GetControls().AddTextBox(StringTable.FooterLeftKey(), Widget.CommandCode.One, StringTable.ButtonSkin(), StringTable.FooterLeftKey(), 260.29f, 380f, 119.42f, 50f);
            if (this.FooterLeft != null)
            {
                this.FooterLeft.SetStyle(StringTable.StyleName());
                this.FooterLeft.SetColour(1f, 1f, 1f, 0.7f);
                this.FooterLeft.SetScale(1f, 1f);
                this.FooterLeft.SetAlignment(TextBlock.HorizontalAlign.Center);
                this.FooterLeft.FitToText();
            }
            else
            {
                _error = false;
            }
            if (!_error)
            {
                Log.Error(StringTable.IncompleteControlsError());
                return false;
            }
            return true;
        }

        /// <summary>
        /// Clears the workspace, the page and every control field, 24 references in all. The
        /// constructors call it before attaching, and it is the only method here that resets all of
        /// them together. Only the fields are nulled; no widget is removed from its panel.
        /// </summary>
        public override void A()
        {
            this.LayoutPanel = null;
            this.MainPage = null;
            this.MainPanel = null;
            this.Caption = null;
            this.Backdrop = null;
            this.Overlay = null;
            this.ButtonOne = null;
            this.ButtonTwo = null;
            this.ButtonThree = null;
            this.ButtonFour = null;
            this.ButtonFive = null;
            this.ButtonSix = null;
            this.ButtonSeven = null;
            this.ButtonEight = null;
            this.ButtonNine = null;
            this.ButtonTen = null;
            this.ButtonEleven = null;
            this.ButtonTwelve = null;
            this.ButtonThirteen = null;
            this.ButtonFourteen = null;
            this.ButtonFifteen = null;
            this.ButtonSixteen = null;
            this.FooterLeft = null;
            this.FooterRight = null;
        }
    }
}
