/*
 * Builds a page whose scene is chosen by the device layout that the GUI manager reports.
 * A(GuiManager) passes the manager to CreateRootView. That method gets a workspace from a view
 * factory, sets the workspace's layout and hands it to one of five scene builders. Each scene
 * builder adds a panel with the same page options, styles it, stores it in ActiveScene and calls
 * the matching controls builder, which fills the four shared widget fields. ApplyLayout reruns
 * only the controls step on a panel the caller supplies. The constructors clear every view field
 * through A() before attaching a screen context, and Profile is taken from that context.
 */
namespace App.Screens {
    using App.Screens2;
    using App.Toolkit;
    using Core;
    using DeviceProfile = Core.DeviceProfile;
    using App.Sessions;

    public class ResponsivePage : ScreenBase {
        
        /// <summary>
        /// Copied from xA.vP by the constructors and AttachSource; it stays null while no context
        /// has been attached, and A() does not clear it.
        /// </summary>
        public DeviceProfile Profile;
        
        /// <summary>
        /// Holds the workspace only after CreateRootView has finished; it is set to null at the
        /// start of every call, so a call that fails early leaves it null rather than holding an
        /// older workspace.
        /// </summary>
        public Workspace RootView;
        
        /// <summary>
        /// Last panel made by any of the five scene builders; each builder sets it to null first,
        /// so after a failed AddPanel it is null.
        /// </summary>
        public Panel ActiveScene;
        
        /// <summary>
        /// This field and the next three are overwritten by every controls builder, which first
        /// sets all four to null; a widget whose creation failed therefore stays null instead of
        /// keeping the one from an earlier build.
        /// </summary>
        public Widget HeaderLabel;
        
        public Widget ActionButton;
        
        public Widget ContentPanel;
        
        public Widget FooterLabel;
        
        /// <summary>
        /// The base constructor runs first; A() then clears the view fields, so the page starts
        /// without a root view or widgets whichever context is given.
        /// </summary>
        public ResponsivePage(GuiManager d, ScreenContext e)
            : 
                base(d, e) {
            this.Profile = null;
            this.A();
            // AttachSource is skipped for a null context, which avoids the precondition check in
            // AttachSource.
            if ((e != null)) {
                this.AttachSource(e);
            }
            // When e is non-null this repeats the assignment AttachSource has just made; when e is
            // null, Profile comes from whatever xA holds after the base constructor.
            if ((this.xA != null)) {
                this.Profile = this.xA.vP;
            }
        }
        
        /// <summary>
        /// Takes the same steps as the other constructor, but without a GUI manager for the base.
        /// </summary>
        public ResponsivePage(ScreenContext d)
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
        /// Precondition: d and d.C() must be non-null; the check is passed to Log.B, and
        /// if execution continues with a null d the following lines throw a NullReferenceException.
        /// </summary>
        public void AttachSource(ScreenContext d) {
            Log.B(((d != null) 
                        && (d.C() != null)), Resources.StringTable.Text29());
            // xA is read back from d.C() only after base.A(d), and Profile is derived from xA, so
            // both fields reflect the context that was attached most recently.
            base.A(d);
            this.xA = d.C();
            this.Profile = this.xA.vP;
        }
        
        /// <summary>
        /// Repeats the null check that AttachSource also makes, then attaches d so that Profile is
        /// current before the event is passed on.
        /// </summary>
        public bool AttachAndRun(ScreenContext d, InputEvent e) {
            Log.B((d != null), Resources.StringTable.Text29());
            this.AttachSource(d);
            // The result is whatever d.A returns for the event and this page; the page itself
            // decides nothing here.
            return d.A(e, this);
        }
        
        /// <summary>
        /// This override and the next two have empty bodies, so calls to them do nothing on this
        /// page.
        /// </summary>
        public override void A(object d) {
        }
        
        public override void a() {
        }
        
        public override void A(Message d) {
        }
        
        /// <summary>
        /// Returns false for every widget and request without reading either one.
        /// </summary>
        public override bool A(Widget d, Widget.PendingRequest e) {
            return false;
        }
        
        /// <summary>
        /// Reports success only when CreateRootView returned a workspace; a scene or control
        /// failure inside it is logged but still counts as success here.
        /// </summary>
        public override bool A(GuiManager d) {
            if ((d == null)) {
                Log.e(Resources.StringTable.gP());
                return false;
            }
            // The factory from d.l() is passed in; if it is null, CreateRootView calls d.l() a
            // second time before giving up.
            if ((this.CreateRootView(d, d.l()) == null)) {
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// Returns the new workspace, or null when the manager is null, when no factory can be
        /// found, or when the factory returns no workspace. In each of these null cases Log.e
        /// receives a message first.
        /// </summary>
        public Workspace CreateRootView(GuiManager d, ViewFactory e) {
            this.RootView = null;
            if ((d == null)) {
                Log.e(Resources.StringTable.gP());
                return null;
            }
            ViewFactory f;
            // A factory supplied by the caller takes priority; the manager's own factory is used
            // only when the argument is null.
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
            Workspace g = f.A(Resources.StringTable.aur());
            if ((g != null)) {
                bool h = false;
                // The workspace receives the reported layout first; the chosen scene builder then
                // calls SetLayout again with its own layout value.
                g.SetLayout(d.B());
                // The five checks are independent ifs, but d.B() yields a single value, so one
                // builder runs at most. For example, with TabletLandscape the first four checks
                // fail, BuildTabletLandscapeScene runs, h becomes true and the fallback is
                // skipped.
                if ((d.B() == DeviceProfile.Layout.Desktop)) {
                    this.BuildDesktopScene(g);
                    h = true;
                }
                if ((d.B() == DeviceProfile.Layout.PhonePortrait)) {
                    this.BuildPhonePortraitScene(g);
                    h = true;
                }
                if ((d.B() == DeviceProfile.Layout.PhoneLandscape)) {
                    this.BuildPhoneLandscapeScene(g);
                    h = true;
                }
                if ((d.B() == DeviceProfile.Layout.TabletPortrait)) {
                    this.BuildTabletPortraitScene(g);
                    h = true;
                }
                if ((d.B() == DeviceProfile.Layout.TabletLandscape)) {
                    this.BuildTabletLandscapeScene(g);
                    h = true;
                }
                if (((h == false) 
                            && (d.B() == DeviceProfile.Layout.TabletPortrait))) {
                    this.BuildPhonePortraitScene(g);
                    h = true;
                }
                if (((h == false) 
                            && (d.B() == DeviceProfile.Layout.TabletLandscape))) {
                    this.BuildPhoneLandscapeScene(g);
                    h = true;
                }
                // Any layout value other than the five named ones ends here, so a desktop scene is
                // built and BuildDesktopScene then sets the workspace layout to Desktop, replacing
                // the value set above.
                if ((h == false)) {
                    this.BuildDesktopScene(g);
                    h = true;
                }
            }
            else {
                Log.e(Resources.StringTable.awF());
                return null;
            }
            // The panel returned by the scene builder is not checked, so RootView is set and g is
            // returned even when the scene could not be added.
            this.RootView = g;
            return g;
        }
        
        /// <summary>
        /// Rebuilds only the widgets on an existing panel; it neither adds a panel nor touches the
        /// workspace layout. A null panel gives false after Log.b.
        /// </summary>
        public bool ApplyLayout(DeviceProfile.Layout d, Panel e) {
            if ((e == null)) {
                Log.b((Log.LogEntry)null);
                return false;
            }
            bool f = false;
            // Uses the same selection as CreateRootView, but applied to the layout argument rather
            // than to the manager's value.
            if ((d == DeviceProfile.Layout.Desktop)) {
                this.BuildDesktopControls(e);
                f = true;
            }
            if ((d == DeviceProfile.Layout.PhonePortrait)) {
                this.BuildPhonePortraitControls(e);
                f = true;
            }
            if ((d == DeviceProfile.Layout.PhoneLandscape)) {
                this.BuildPhoneLandscapeControls(e);
                f = true;
            }
            if ((d == DeviceProfile.Layout.TabletPortrait)) {
                this.BuildTabletPortraitControls(e);
                f = true;
            }
            if ((d == DeviceProfile.Layout.TabletLandscape)) {
                this.BuildTabletLandscapeControls(e);
                f = true;
            }
            if (((f == false) 
                        && (d == DeviceProfile.Layout.TabletPortrait))) {
                this.BuildPhonePortraitControls(e);
                f = true;
            }
            if (((f == false) 
                        && (d == DeviceProfile.Layout.TabletLandscape))) {
                this.BuildPhoneLandscapeControls(e);
                f = true;
            }
            // Any other layout value gets the desktop controls, so f is true on every path past
            // the null check.
            if ((f == false)) {
                this.BuildDesktopControls(e);
                f = true;
            }
            // The controls builder's own result is discarded, so this is true for any non-null
            // panel even when some widgets could not be created.
            return f;
        }
        
        /// <summary>
        /// Adds the desktop panel to the given workspace and returns it, or returns null when
        /// AddPanel fails; on that path no controls are built.
        /// </summary>
        public Panel BuildDesktopScene(Workspace d) {
            this.ActiveScene = null;
            // All five scene builders use these identical options; they differ only in the layout
            // passed to SetLayout and in the controls builder they call.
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
            // Sets the workspace to Desktop even when CreateRootView chose this builder as the
            // fallback for another layout value.
            d.SetLayout(DeviceProfile.Layout.Desktop);
            // e is passed by ref, so AddPanel can write back into it; it is a new local on each
            // call, so nothing carries over between calls.
            this.ActiveScene = d.AddPanel(Resources.StringTable.aRt(), ref e);
            // On failure the method returns before any styling, and ActiveScene stays null from
            // the reset above.
            if ((this.ActiveScene == null)) {
                Log.e(Resources.StringTable.aRU());
                return null;
            }
            // These four styling calls are the same in every scene builder.
            this.ActiveScene.A(1, 1, 1, 1);
            this.ActiveScene.A(1, 1);
            this.ActiveScene.A(TextBlock.HorizontalAlign.Left);
            this.ActiveScene.B(0, 0);
            // A controls failure is only logged; the panel is still linked to the page and
            // returned, and the widget fields that failed remain null.
            if ((this.BuildDesktopControls(this.ActiveScene) == false)) {
                Log.e(Resources.StringTable.aRu());
            }
            // The page is handed to the panel last, after the controls exist.
            this.ActiveScene.A(this);
            return this.ActiveScene;
        }
        
        /// <summary>
        /// Creates the four widgets on the panel and returns true only if every one was created. A
        /// failure does not stop the rest from being built.
        /// </summary>
        public bool BuildDesktopControls(Panel d) {
            this.HeaderLabel = null;
            this.ActionButton = null;
            this.ContentPanel = null;
            this.FooterLabel = null;
            if ((d == null)) {
                Log.e(Resources.StringTable.GR());
                return false;
            }
            // Starts true and turns false for each widget that comes back null; it is tested only
            // once, after all four attempts.
            bool e = true;
            // The four trailing numbers for each widget differ between the five controls builders;
            // the names, command codes and styling calls stay the same.
            this.HeaderLabel = d.ax().A(Resources.StringTable.apj(), Widget.CommandCode.Two, Resources.StringTable.aCb(), Resources.StringTable.awf(), 189, 18, 262, 18);
            if ((this.HeaderLabel != null)) {
                this.HeaderLabel.a(Resources.StringTable.Ss());
                this.HeaderLabel.B(1, 1, 1, 0.75f);
                this.HeaderLabel.B(1.3f, 1.42f);
                this.HeaderLabel.A(TextBlock.HorizontalAlign.Center);
                this.HeaderLabel.C(Resources.StringTable.awG());
            }
            else {
                e = false;
            }
            // Unlike the four other controls builders, this one makes no E(true) call on the
            // button.
            this.ActionButton = d.ax().A(Resources.StringTable.awg(), Widget.CommandCode.One, Resources.StringTable.FF(), Resources.StringTable.awg(), 250, 425, 140, 35);
            if ((this.ActionButton != null)) {
                this.ActionButton.a(Resources.StringTable.Ss());
                this.ActionButton.B(1, 1, 1, 0.7f);
                this.ActionButton.B(1, 1);
                this.ActionButton.A(TextBlock.HorizontalAlign.Center);
                this.ActionButton.C(Resources.StringTable.aff());
            }
            else {
                e = false;
            }
            // Only the desktop builder calls aR() on the content widget, and it does so before the
            // styling calls.
            this.ContentPanel = d.ax().A(Resources.StringTable.aur(), Widget.CommandCode.Ten, Resources.StringTable.FF(), Resources.StringTable.awH(), 169.5f, 50, 301, 323);
            if ((this.ContentPanel != null)) {
                this.ContentPanel.aR();
                this.ContentPanel.a(Resources.StringTable.Ss());
                this.ContentPanel.B(1, 1, 1, 0.7f);
                this.ContentPanel.B(1, 1);
                this.ContentPanel.A(TextBlock.HorizontalAlign.Center);
            }
            else {
                e = false;
            }
            this.FooterLabel = d.ax().A(Resources.StringTable.aSk(), Widget.CommandCode.Two, Resources.StringTable.aCb(), Resources.StringTable.awh(), 40, 380, 560, 33);
            if ((this.FooterLabel != null)) {
                this.FooterLabel.a(Resources.StringTable.Ss());
                this.FooterLabel.B(1, 1, 1, 0.7f);
                this.FooterLabel.B(1, 1);
                this.FooterLabel.A(TextBlock.HorizontalAlign.Center);
                this.FooterLabel.C(Resources.StringTable.awI());
            }
            else {
                e = false;
            }
            // A single Log.e covers any number of failed widgets, so the log does not say which
            // widget failed.
            if ((e == false)) {
                Log.e(Resources.StringTable.aRW());
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// Follows the same steps as BuildDesktopScene, but sets PhonePortrait on the workspace and
        /// builds the phone portrait controls.
        /// </summary>
        public Panel BuildPhonePortraitScene(Workspace d) {
            this.ActiveScene = null;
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
            d.SetLayout(DeviceProfile.Layout.PhonePortrait);
            this.ActiveScene = d.AddPanel(Resources.StringTable.aRt(), ref e);
            if ((this.ActiveScene == null)) {
                Log.e(Resources.StringTable.aRU());
                return null;
            }
            this.ActiveScene.A(1, 1, 1, 1);
            this.ActiveScene.A(1, 1);
            this.ActiveScene.A(TextBlock.HorizontalAlign.Left);
            this.ActiveScene.B(0, 0);
            if ((this.BuildPhonePortraitControls(this.ActiveScene) == false)) {
                Log.e(Resources.StringTable.aRu());
            }
            this.ActiveScene.A(this);
            return this.ActiveScene;
        }
        
        /// <summary>
        /// Builds the same four widgets as the desktop builder with different trailing numbers. For
        /// example, the button gets 220, 430, 200, 45 instead of 250, 425, 140, 35, and it also
        /// receives E(true).
        /// </summary>
        public bool BuildPhonePortraitControls(Panel d) {
            this.HeaderLabel = null;
            this.ActionButton = null;
            this.ContentPanel = null;
            this.FooterLabel = null;
            if ((d == null)) {
                Log.e(Resources.StringTable.GR());
                return false;
            }
            bool e = true;
            this.HeaderLabel = d.ax().A(Resources.StringTable.apj(), Widget.CommandCode.Two, Resources.StringTable.aCb(), Resources.StringTable.awf(), 110, 10, 420, 25);
            if ((this.HeaderLabel != null)) {
                this.HeaderLabel.a(Resources.StringTable.Ss());
                this.HeaderLabel.B(1, 1, 1, 0.75f);
                this.HeaderLabel.B(1.3f, 1.42f);
                this.HeaderLabel.A(TextBlock.HorizontalAlign.Center);
                this.HeaderLabel.C(Resources.StringTable.awG());
            }
            else {
                e = false;
            }
            this.ActionButton = d.ax().A(Resources.StringTable.awg(), Widget.CommandCode.One, Resources.StringTable.FF(), Resources.StringTable.awg(), 220, 430, 200, 45);
            if ((this.ActionButton != null)) {
                // E(true) is the first call on the button, before the shared styling calls.
                this.ActionButton.E(true);
                this.ActionButton.a(Resources.StringTable.Ss());
                this.ActionButton.B(1, 1, 1, 0.7f);
                this.ActionButton.B(1, 1);
                this.ActionButton.A(TextBlock.HorizontalAlign.Center);
                this.ActionButton.C(Resources.StringTable.aff());
            }
            else {
                e = false;
            }
            this.ContentPanel = d.ax().A(Resources.StringTable.aur(), Widget.CommandCode.Ten, Resources.StringTable.FF(), Resources.StringTable.awH(), 115, 40, 505, 350);
            if ((this.ContentPanel != null)) {
                this.ContentPanel.a(Resources.StringTable.Ss());
                this.ContentPanel.B(1, 1, 1, 0.7f);
                this.ContentPanel.B(1, 1);
                this.ContentPanel.A(TextBlock.HorizontalAlign.Center);
            }
            else {
                e = false;
            }
            // The footer here starts at 0 with 640 as its third number, where the desktop footer
            // uses 40 and 560.
            this.FooterLabel = d.ax().A(Resources.StringTable.aSk(), Widget.CommandCode.Two, Resources.StringTable.aCb(), Resources.StringTable.awh(), 0, 393, 640, 33);
            if ((this.FooterLabel != null)) {
                this.FooterLabel.a(Resources.StringTable.Ss());
                this.FooterLabel.B(1, 1, 1, 0.7f);
                this.FooterLabel.B(1, 1);
                this.FooterLabel.A(TextBlock.HorizontalAlign.Center);
                this.FooterLabel.C(Resources.StringTable.awI());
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
        /// Follows the same steps as BuildDesktopScene, with PhoneLandscape set on the workspace
        /// and the phone landscape controls.
        /// </summary>
        public Panel BuildPhoneLandscapeScene(Workspace d) {
            this.ActiveScene = null;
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
            d.SetLayout(DeviceProfile.Layout.PhoneLandscape);
            this.ActiveScene = d.AddPanel(Resources.StringTable.aRt(), ref e);
            if ((this.ActiveScene == null)) {
                Log.e(Resources.StringTable.aRU());
                return null;
            }
            this.ActiveScene.A(1, 1, 1, 1);
            this.ActiveScene.A(1, 1);
            this.ActiveScene.A(TextBlock.HorizontalAlign.Left);
            this.ActiveScene.B(0, 0);
            if ((this.BuildPhoneLandscapeControls(this.ActiveScene) == false)) {
                Log.e(Resources.StringTable.aRu());
            }
            this.ActiveScene.A(this);
            return this.ActiveScene;
        }
        
        /// <summary>
        /// Builds the same four widgets as the phone portrait builder, including E(true) on the
        /// button, with only the trailing numbers changed.
        /// </summary>
        public bool BuildPhoneLandscapeControls(Panel d) {
            this.HeaderLabel = null;
            this.ActionButton = null;
            this.ContentPanel = null;
            this.FooterLabel = null;
            if ((d == null)) {
                Log.e(Resources.StringTable.GR());
                return false;
            }
            bool e = true;
            this.HeaderLabel = d.ax().A(Resources.StringTable.apj(), Widget.CommandCode.Two, Resources.StringTable.aCb(), Resources.StringTable.awf(), 110, 10, 420, 35);
            if ((this.HeaderLabel != null)) {
                this.HeaderLabel.a(Resources.StringTable.Ss());
                this.HeaderLabel.B(1, 1, 1, 0.75f);
                this.HeaderLabel.B(1.3f, 1.42f);
                this.HeaderLabel.A(TextBlock.HorizontalAlign.Center);
                this.HeaderLabel.C(Resources.StringTable.awG());
            }
            else {
                e = false;
            }
            this.ActionButton = d.ax().A(Resources.StringTable.awg(), Widget.CommandCode.One, Resources.StringTable.FF(), Resources.StringTable.awg(), 220, 423, 200, 50);
            if ((this.ActionButton != null)) {
                this.ActionButton.E(true);
                this.ActionButton.a(Resources.StringTable.Ss());
                this.ActionButton.B(1, 1, 1, 0.7f);
                this.ActionButton.B(1, 1);
                this.ActionButton.A(TextBlock.HorizontalAlign.Center);
                this.ActionButton.C(Resources.StringTable.aff());
            }
            else {
                e = false;
            }
            this.ContentPanel = d.ax().A(Resources.StringTable.aur(), Widget.CommandCode.Ten, Resources.StringTable.FF(), Resources.StringTable.awH(), 107.8f, 50, 424.39f, 330);
            if ((this.ContentPanel != null)) {
                this.ContentPanel.a(Resources.StringTable.Ss());
                this.ContentPanel.B(1, 1, 1, 0.7f);
                this.ContentPanel.B(1, 1);
                this.ContentPanel.A(TextBlock.HorizontalAlign.Center);
            }
            else {
                e = false;
            }
            this.FooterLabel = d.ax().A(Resources.StringTable.aSk(), Widget.CommandCode.Two, Resources.StringTable.aCb(), Resources.StringTable.awh(), 5, 390, 635, 20);
            if ((this.FooterLabel != null)) {
                this.FooterLabel.a(Resources.StringTable.Ss());
                this.FooterLabel.B(1, 1, 1, 0.7f);
                this.FooterLabel.B(1, 1);
                this.FooterLabel.A(TextBlock.HorizontalAlign.Center);
                this.FooterLabel.C(Resources.StringTable.awI());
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
        /// Follows the same steps as BuildDesktopScene, with TabletPortrait set on the workspace
        /// and the tablet portrait controls.
        /// </summary>
        public Panel BuildTabletPortraitScene(Workspace d) {
            this.ActiveScene = null;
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
            d.SetLayout(DeviceProfile.Layout.TabletPortrait);
            this.ActiveScene = d.AddPanel(Resources.StringTable.aRt(), ref e);
            if ((this.ActiveScene == null)) {
                Log.e(Resources.StringTable.aRU());
                return null;
            }
            this.ActiveScene.A(1, 1, 1, 1);
            this.ActiveScene.A(1, 1);
            this.ActiveScene.A(TextBlock.HorizontalAlign.Left);
            this.ActiveScene.B(0, 0);
            if ((this.BuildTabletPortraitControls(this.ActiveScene) == false)) {
                Log.e(Resources.StringTable.aRu());
            }
            this.ActiveScene.A(this);
            return this.ActiveScene;
        }
        
        /// <summary>
        /// Builds the same four widgets with tablet portrait numbers; the button also receives
        /// E(true).
        /// </summary>
        public bool BuildTabletPortraitControls(Panel d) {
            this.HeaderLabel = null;
            this.ActionButton = null;
            this.ContentPanel = null;
            this.FooterLabel = null;
            if ((d == null)) {
                Log.e(Resources.StringTable.GR());
                return false;
            }
            bool e = true;
            this.HeaderLabel = d.ax().A(Resources.StringTable.apj(), Widget.CommandCode.Two, Resources.StringTable.aCb(), Resources.StringTable.awf(), 110, 10, 420, 18);
            if ((this.HeaderLabel != null)) {
                this.HeaderLabel.a(Resources.StringTable.Ss());
                this.HeaderLabel.B(1, 1, 1, 0.75f);
                this.HeaderLabel.B(1.3f, 1.42f);
                this.HeaderLabel.A(TextBlock.HorizontalAlign.Center);
                this.HeaderLabel.C(Resources.StringTable.awG());
            }
            else {
                e = false;
            }
            this.ActionButton = d.ax().A(Resources.StringTable.awg(), Widget.CommandCode.One, Resources.StringTable.FF(), Resources.StringTable.awg(), 240, 440, 160, 30);
            if ((this.ActionButton != null)) {
                this.ActionButton.E(true);
                this.ActionButton.a(Resources.StringTable.Ss());
                this.ActionButton.B(1, 1, 1, 0.7f);
                this.ActionButton.B(1, 1);
                this.ActionButton.A(TextBlock.HorizontalAlign.Center);
                this.ActionButton.C(Resources.StringTable.aff());
            }
            else {
                e = false;
            }
            this.ContentPanel = d.ax().A(Resources.StringTable.aur(), Widget.CommandCode.Ten, Resources.StringTable.FF(), Resources.StringTable.awH(), 140, 40, 400, 350);
            if ((this.ContentPanel != null)) {
                this.ContentPanel.a(Resources.StringTable.Ss());
                this.ContentPanel.B(1, 1, 1, 0.7f);
                this.ContentPanel.B(1, 1);
                this.ContentPanel.A(TextBlock.HorizontalAlign.Center);
            }
            else {
                e = false;
            }
            this.FooterLabel = d.ax().A(Resources.StringTable.aSk(), Widget.CommandCode.Two, Resources.StringTable.aCb(), Resources.StringTable.awh(), 10, 400, 620, 33);
            if ((this.FooterLabel != null)) {
                this.FooterLabel.a(Resources.StringTable.Ss());
                this.FooterLabel.B(1, 1, 1, 0.7f);
                this.FooterLabel.B(1, 1);
                this.FooterLabel.A(TextBlock.HorizontalAlign.Center);
                this.FooterLabel.C(Resources.StringTable.awI());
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
        /// Follows the same steps as BuildDesktopScene, with TabletLandscape set on the workspace
        /// and the tablet landscape controls.
        /// </summary>
        public Panel BuildTabletLandscapeScene(Workspace d) {
            this.ActiveScene = null;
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
            d.SetLayout(DeviceProfile.Layout.TabletLandscape);
            this.ActiveScene = d.AddPanel(Resources.StringTable.aRt(), ref e);
            if ((this.ActiveScene == null)) {
                Log.e(Resources.StringTable.aRU());
                return null;
            }
            this.ActiveScene.A(1, 1, 1, 1);
            this.ActiveScene.A(1, 1);
            this.ActiveScene.A(TextBlock.HorizontalAlign.Left);
            this.ActiveScene.B(0, 0);
            if ((this.BuildTabletLandscapeControls(this.ActiveScene) == false)) {
                Log.e(Resources.StringTable.aRu());
            }
            this.ActiveScene.A(this);
            return this.ActiveScene;
        }
        
        /// <summary>
        /// Builds the same four widgets with tablet landscape numbers; the button also receives
        /// E(true).
        /// </summary>
        public bool BuildTabletLandscapeControls(Panel d) {
            this.HeaderLabel = null;
            this.ActionButton = null;
            this.ContentPanel = null;
            this.FooterLabel = null;
            if ((d == null)) {
                Log.e(Resources.StringTable.GR());
                return false;
            }
            bool e = true;
            this.HeaderLabel = d.ax().A(Resources.StringTable.apj(), Widget.CommandCode.Two, Resources.StringTable.aCb(), Resources.StringTable.awf(), 110, 15, 420, 20);
            if ((this.HeaderLabel != null)) {
                this.HeaderLabel.a(Resources.StringTable.Ss());
                this.HeaderLabel.B(1, 1, 1, 0.75f);
                this.HeaderLabel.B(1.3f, 1.42f);
                this.HeaderLabel.A(TextBlock.HorizontalAlign.Center);
                this.HeaderLabel.C(Resources.StringTable.awG());
            }
            else {
                e = false;
            }
            this.ActionButton = d.ax().A(Resources.StringTable.awg(), Widget.CommandCode.One, Resources.StringTable.FF(), Resources.StringTable.awg(), 240, 435, 160, 35);
            if ((this.ActionButton != null)) {
                this.ActionButton.E(true);
                this.ActionButton.a(Resources.StringTable.Ss());
                this.ActionButton.B(1, 1, 1, 0.7f);
                this.ActionButton.B(1, 1);
                this.ActionButton.A(TextBlock.HorizontalAlign.Center);
                this.ActionButton.C(Resources.StringTable.aff());
            }
            else {
                e = false;
            }
            this.ContentPanel = d.ax().A(Resources.StringTable.aur(), Widget.CommandCode.Ten, Resources.StringTable.FF(), Resources.StringTable.awH(), 145, 50, 380, 330);
            if ((this.ContentPanel != null)) {
                this.ContentPanel.a(Resources.StringTable.Ss());
                this.ContentPanel.B(1, 1, 1, 0.7f);
                this.ContentPanel.B(1, 1);
                this.ContentPanel.A(TextBlock.HorizontalAlign.Center);
            }
            else {
                e = false;
            }
            this.FooterLabel = d.ax().A(Resources.StringTable.aSk(), Widget.CommandCode.Two, Resources.StringTable.aCb(), Resources.StringTable.awh(), 5, 400, 630, 20);
            if ((this.FooterLabel != null)) {
                this.FooterLabel.a(Resources.StringTable.Ss());
                this.FooterLabel.B(1, 1, 1, 0.7f);
                this.FooterLabel.B(1, 1);
                this.FooterLabel.A(TextBlock.HorizontalAlign.Center);
                this.FooterLabel.C(Resources.StringTable.awI());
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
        /// Clears every view field but leaves Profile and xA untouched; both constructors call it
        /// before any context is attached.
        /// </summary>
        public override void A() {
            this.RootView = null;
            this.ActiveScene = null;
            this.HeaderLabel = null;
            this.ActionButton = null;
            this.ContentPanel = null;
            this.FooterLabel = null;
        }
    }
}
