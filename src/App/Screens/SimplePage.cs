/*
 * Builds a single-layout page: CreateRootView makes a workspace and always hands it to
 * BuildDesktopScene, whatever layout the manager reports. The scene builder adds one panel and
 * calls BuildDesktopControls, which creates a title, subtitle, body, picture and confirm button
 * into shared fields. ApplyLayout rebuilds only those controls on a panel it is given.
 * Construction and context attachment follow the same steps as ResponsivePage: A() clears the view
 * fields, and Profile is copied from xA.vP.
 */
namespace App.Screens {
    using App.Screens2;
    using App.Toolkit;
    using Core;
    using DeviceProfile = Core.DeviceProfile;
    using App.Sessions;

    public class SimplePage : ScreenBase {
        
        /// <summary>
        /// Null until a context is attached; afterwards it mirrors xA.vP, and A() does not clear
        /// it.
        /// </summary>
        public DeviceProfile Profile;
        
        /// <summary>
        /// Set to null at the start of CreateRootView and set again only when a workspace was
        /// obtained.
        /// </summary>
        public Workspace RootPanel;
        
        public Panel MainScene;
        
        public Widget TitleLabel;
        
        public Widget SubtitleLabel;
        
        public Widget BodyPanel;
        
        /// <summary>
        /// Typed as Backdrop rather than Widget, because the picture comes from a different
        /// creation overload.
        /// </summary>
        public Backdrop ImageView;
        
        public Widget ConfirmButton;
        
        /// <summary>
        /// Clears the view fields through A(), attaches e when it is non-null, then copies Profile
        /// from xA if xA is set.
        /// </summary>
        public SimplePage(GuiManager d, ScreenContext e)
            : 
                base(d, e) {
            this.Profile = null;
            this.A();
            if ((e != null)) {
                this.AttachSource(e);
            }
            if ((this.xA != null)) {
                this.Profile = this.xA.vP;
            }
        }
        
        public SimplePage(ScreenContext d)
            : 
                base(d) {
            this.Profile = null;
            this.A();
            if ((d != null)) {
                this.AttachSource(d);
            }
            if ((this.xA != null)) {
                this.Profile = this.xA.vP;
            }
        }
        
        /// <summary>
        /// d and d.C() must both be non-null. The check only goes to Log.B, so if execution
        /// continues with a null d, the next lines throw.
        /// </summary>
        public void AttachSource(ScreenContext d) {
            Log.B(((d != null) 
                        && (d.C() != null)), Resources.StringTable.Text29());
            base.A(d);
            this.xA = d.C();
            this.Profile = this.xA.vP;
        }
        
        /// <summary>
        /// Attaches d before passing the event on, and returns d.A's result for this page.
        /// </summary>
        public bool AttachAndRun(ScreenContext d, InputEvent e) {
            Log.B((d != null), Resources.StringTable.Text29());
            this.AttachSource(d);
            return d.A(e, this);
        }
        
        /// <summary>
        /// These three overrides have empty bodies, and the widget override below returns false for
        /// every input.
        /// </summary>
        public override void A(object d) {
        }
        
        public override void a() {
        }
        
        public override void A(Message d) {
        }
        
        public override bool A(Widget d, Widget.PendingRequest e) {
            return false;
        }
        
        /// <summary>
        /// Returns false only when the manager is null or CreateRootView returns null; scene
        /// failures are logged but still count as success.
        /// </summary>
        public override bool A(GuiManager d) {
            if ((d == null)) {
                Log.e(Resources.StringTable.gP());
                return false;
            }
            if ((this.CreateRootView(d, d.l()) == null)) {
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// Both branches below call BuildDesktopScene, so every layout value gets the desktop
        /// scene. For example, PhonePortrait sets that layout on g, and BuildDesktopScene then
        /// resets the layout to Desktop.
        /// </summary>
        public Workspace CreateRootView(GuiManager d, ViewFactory e) {
            this.RootPanel = null;
            if ((d == null)) {
                Log.e(Resources.StringTable.gP());
                return null;
            }
            ViewFactory f;
            if ((e != null)) {
                f = e;
            }
            else {
                f = d.l();
                if ((f == null)) {
                    Log.e(Resources.StringTable.aRr());
                    return null;
                }
            }
            // The workspace name here is awi(), where ResponsivePage uses aur().
            Workspace g = f.A(Resources.StringTable.awi());
            if ((g != null)) {
                bool h = false;
                g.SetLayout(d.B());
                if ((d.B() == DeviceProfile.Layout.Desktop)) {
                    this.BuildDesktopScene(g);
                    h = true;
                }
                if ((h == false)) {
                    this.BuildDesktopScene(g);
                    h = true;
                }
            }
            else {
                Log.e(Resources.StringTable.awJ());
                return null;
            }
            this.RootPanel = g;
            return g;
        }
        
        /// <summary>
        /// Builds the desktop controls for every layout value and returns true for any non-null
        /// panel, whether or not the widgets were created.
        /// </summary>
        public bool ApplyLayout(DeviceProfile.Layout d, Panel e) {
            if ((e == null)) {
                Log.b((Log.LogEntry)null);
                return false;
            }
            bool f = false;
            if ((d == DeviceProfile.Layout.Desktop)) {
                this.BuildDesktopControls(e);
                f = true;
            }
            if ((f == false)) {
                this.BuildDesktopControls(e);
                f = true;
            }
            return f;
        }
        
        /// <summary>
        /// Sets MainScene to null first, so a failed AddPanel leaves it null; a controls failure is
        /// only logged, and the panel is still returned.
        /// </summary>
        public Panel BuildDesktopScene(Workspace d) {
            this.MainScene = null;
            Panel.PageOptions e = new Panel.PageOptions {
                    BIX = Panel.PageKind.Standard, 
                    BIx = 0, 
                    BIY = 0, 
                    BIy = 640, 
                    BIZ = 480, 
                    BIz = Panel.PageMode.Normal, 
                    BiA = false, 
                    Bia = false, 
                    BiB = false, 
                    BiC = Resources.StringTable.aCb(), 
                    BiF = null, 
                    BiG = null, 
                    Bic = Resources.StringTable.aCb(), 
                    BiD = Resources.StringTable.aBQ(), 
                    Bib = null, 
                    Bie = null, 
                    Bif = null, 
                    Big = null, 
                    BiH = null, 
                    Bih = null};
            d.SetLayout(DeviceProfile.Layout.Desktop);
            this.MainScene = d.AddPanel(Resources.StringTable.aRt(), ref e);
            if ((this.MainScene == null)) {
                Log.e(Resources.StringTable.aRU());
                return null;
            }
            this.MainScene.A(1, 1, 1, 1);
            this.MainScene.A(1, 1);
            this.MainScene.A(TextBlock.HorizontalAlign.Left);
            this.MainScene.B(0, 0);
            if ((this.BuildDesktopControls(this.MainScene) == false)) {
                Log.e(Resources.StringTable.aRu());
            }
            this.MainScene.A(this);
            return this.MainScene;
        }
        
        /// <summary>
        /// Clears all five widget fields and then attempts each widget, even after an earlier one
        /// has failed; the result is false if any of them is null.
        /// </summary>
        public bool BuildDesktopControls(Panel d) {
            this.TitleLabel = null;
            this.SubtitleLabel = null;
            this.BodyPanel = null;
            this.ImageView = null;
            this.ConfirmButton = null;
            if ((d == null)) {
                Log.e(Resources.StringTable.GR());
                return false;
            }
            bool e = true;
            // The title and body both pass Text29() as their fourth argument, and neither receives
            // a C(...) call, unlike the subtitle and the button.
            this.TitleLabel = d.ax().A(Resources.StringTable.aRV(), Widget.CommandCode.Two, Resources.StringTable.aPI(), Resources.StringTable.Text29(), 90.5f, 87, 459, 300);
            if ((this.TitleLabel != null)) {
                this.TitleLabel.a(Resources.StringTable.Ss());
                this.TitleLabel.B(1, 1, 1, 0.7f);
                this.TitleLabel.B(1, 1);
                this.TitleLabel.A(TextBlock.HorizontalAlign.Center);
            }
            else {
                e = false;
            }
            this.SubtitleLabel = d.ax().A(Resources.StringTable.aSk(), Widget.CommandCode.Two, Resources.StringTable.aCb(), Resources.StringTable.awj(), 95.5f, 93, 449, 16);
            if ((this.SubtitleLabel != null)) {
                this.SubtitleLabel.a(Resources.StringTable.Ss());
                this.SubtitleLabel.B(1, 1, 1, 0.7f);
                this.SubtitleLabel.B(1, 1);
                this.SubtitleLabel.A(TextBlock.HorizontalAlign.Center);
                this.SubtitleLabel.C(Resources.StringTable.awK());
            }
            else {
                e = false;
            }
            this.BodyPanel = d.ax().A(Resources.StringTable.awk(), Widget.CommandCode.Two, Resources.StringTable.aPs(), Resources.StringTable.Text29(), 96, 110, 448, 272);
            if ((this.BodyPanel != null)) {
                this.BodyPanel.a(Resources.StringTable.Ss());
                this.BodyPanel.B(1, 1, 1, 0.7f);
                this.BodyPanel.B(1, 1);
                this.BodyPanel.A(TextBlock.HorizontalAlign.Center);
            }
            else {
                e = false;
            }
            // The picture is made through a separate overload with no command code; only its
            // colour call goes through Backdrop, the other styling calls cast it to Widget.
            this.ImageView = d.ax().A(Resources.StringTable.awL(), Resources.StringTable.FF(), 108.49f, 117.64f, 423.03f, 227.66f);
            if ((this.ImageView != null)) {
                ((Widget)this.ImageView).a(Resources.StringTable.Ss());
                this.ImageView.B(1, 1, 1, 0.7f);
                ((Widget)this.ImageView).B(1, 1);
                ((Widget)this.ImageView).A(TextBlock.HorizontalAlign.Left);
            }
            else {
                e = false;
            }
            // The button is the only widget here that gets E(true), a 0.9 scale pair instead of 1,
            // 1, and a final b(...) call.
            this.ConfirmButton = d.ax().A(Resources.StringTable.awl(), Widget.CommandCode.One, Resources.StringTable.FF(), Resources.StringTable.awM(), 396.24f, 354.49f, 135.27f, 20);
            if ((this.ConfirmButton != null)) {
                this.ConfirmButton.E(true);
                this.ConfirmButton.a(Resources.StringTable.Ss());
                this.ConfirmButton.B(1, 1, 1, 0.7f);
                this.ConfirmButton.B(0.9f, 0.9f);
                this.ConfirmButton.A(TextBlock.HorizontalAlign.Center);
                this.ConfirmButton.C(Resources.StringTable.awm());
                this.ConfirmButton.b(1, 1, 1, 0.907f);
            }
            else {
                e = false;
            }
            if ((e == false)) {
                Log.e(Resources.StringTable.aRW());
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// Clears all seven view fields but not Profile; the constructors call it before attaching.
        /// </summary>
        public override void A() {
            this.RootPanel = null;
            this.MainScene = null;
            this.TitleLabel = null;
            this.SubtitleLabel = null;
            this.BodyPanel = null;
            this.ImageView = null;
            this.ConfirmButton = null;
        }
    }
}
