/*
 * Builds one page of widgets for a screen and later drops every reference to them. Construction
 * resets all widget fields and, when a context is given, attaches to it; attaching stores d.C() in
 * xA and copies Host from xA.vP. A(GuiManager) starts the build chain: CreateRoot gets a Workspace
 * from a ViewFactory, BuildPageForm adds a Panel to that workspace, and BuildControls fills the
 * panel with 43 widgets, each kept in a public field. ApplyLayout rebuilds only the widgets on a
 * panel it is given. The parameterless A override clears the root, the page and every widget
 * field, and the constructors rely on it as their first reset.
 */
using App.Sessions;
using App.Toolkit;
using Core;
using DeviceProfile = Core.DeviceProfile;
using App.Screens2;
using Resources;

namespace App.Screens
{
    /// <summary>
    /// Inside this class each widget field is written only by BuildControls and by the
    /// parameterless A override, so the fields read null until a build has run and again after
    /// cleanup.
    /// </summary>
    public class PageScreen : ScreenBase
    {
        /// <summary>
        /// Host is set by the constructors and by Attach from xA.vP; the parameterless A override
        /// does not clear it.
        /// </summary>
        public DeviceProfile Host;
        /// <summary>
        /// RootPanel holds the Workspace from the latest CreateRoot call; that call nulls it first,
        /// so a failed call leaves it null.
        /// </summary>
        public Workspace RootPanel;

        /// <summary>
        /// Page holds the Panel added by BuildPageForm and stays null until AddPanel returns one.
        /// </summary>
        public Panel Page;
        /// <summary>
        /// Backdrop through ExitTick are assigned by BuildControls in the same order they are
        /// declared here.
        /// </summary>
        public Widget Backdrop;
        public Widget HeaderLabel;
        public Widget FooterLabel;
        public Widget Caption;
        public Widget TitleLabel;
        public Widget StatusLabel;
        public Widget IconBadge;
        public Widget ListPane;
        public Widget ItemLabelA;
        public Widget ItemLabelB;
        public Widget SlotMarkerA;
        public Widget SlotMarkerB;
        public Widget SlotMarkerC;
        public Widget SlotMarkerD;
        /// <summary>
        /// GuideButton, GuideCaption, RouteButton and ExitButton are the only Slider fields;
        /// BuildControls creates them through the overload without a Widget.CommandCode and casts
        /// each to Widget to set its alignment.
        /// </summary>
        public Slider GuideButton;
        public Slider GuideCaption;
        public Widget TickA;
        public Widget TickB;
        public Slider RouteButton;
        public Widget RouteTickA;
        public Widget RouteTickB;
        /// <summary>
        /// PipA through PipR are 18 widgets whose first two creation numbers together cover every
        /// pairing of 175, 155 and 135 with 185, 170, 215, 200, 155 and 140 exactly once.
        /// </summary>
        public Widget PipA;
        public Widget PipB;
        public Widget PipC;
        public Widget PipD;
        public Widget PipE;
        public Widget PipF;
        public Widget PipG;
        public Widget PipH;
        public Widget PipI;
        public Widget PipJ;
        public Widget PipK;
        public Widget PipL;
        public Widget PipM;
        public Widget PipN;
        public Widget PipO;
        public Widget PipP;
        public Widget PipQ;
        public Widget PipR;
        public Widget BarA;
        public Widget BarB;
        public Slider ExitButton;
        public Widget ExitTick;

        /// <summary>
        /// Runs the parameterless A override first so every widget field starts null. Attach runs
        /// only for a non-null context. The final check copies Host from xA.vP only when xA is set,
        /// so a null context leaves Host null unless xA is already set.
        /// </summary>
        public PageScreen(GuiManager d, ScreenContext e) : base(d, e)
        {
            Host = null;
            this.A();
            if (e != null)
            {
                this.Attach(e);
            }
            if (xA != null)
            {
                Host = xA.vP;
            }
        }
        /// <summary>
        /// Same steps as the two-argument constructor, with only the context passed to the base;
        /// after Attach has run, the final check reads the same xA.vP that Attach already stored,
        /// so Host does not change.
        /// </summary>
        public PageScreen(ScreenContext d) : base(d)
        {
            Host = null;
            this.A();
            if (d != null)
            {
                this.Attach(d);
            }
            if (xA != null)
            {
                Host = xA.vP;
            }
        }

        /// <summary>
        /// Attach expects both d and d.C() to be non-null, the condition handed to Log.B, because
        /// the following lines read d.C() and then xA.vP. base.A(d) runs before xA is stored, and
        /// xA must be stored before Host is read from it.
        /// </summary>
        public void Attach(ScreenContext d)
        {
            Log.B((d != null) && (d.C() != null), StringTable.Text29());

            base.A(d);

            xA = d.C();
            Host = xA.vP;
        }

        /// <summary>
        /// Attaches before handing the event on, so xA and Host are in place when d.A(e, this)
        /// runs; that call's bool is returned as is. The cast to ScreenBase selects the overload of
        /// d.A that takes a ScreenBase.
        /// </summary>
        public bool AttachAndRun(ScreenContext d, InputEvent e)
        {
            Log.B((d != null), StringTable.Text29());

            this.Attach(d);

            return d.A(e, (ScreenBase)this);
        }

        /// <summary>
        /// Empty override: this screen does nothing with the object it is given.
        /// </summary>
        public override void A(object d)
        {

        }

        /// <summary>
        /// Empty override: no work is done here.
        /// </summary>
        public override void a()
        {

        }

        /// <summary>
        /// Empty override: messages sent to this screen are ignored.
        /// </summary>
        public override void A(Message d)
        {

        }

        /// <summary>
        /// Returns false for any widget and any pending request.
        /// </summary>
        public override bool A(Widget d, Widget.PendingRequest e)
        {
            return false;
        }

        /// <summary>
        /// A null manager is logged and gives false. Otherwise the result is true only when
        /// CreateRoot returns a Workspace. The factory passed is d.l(); if that is null, CreateRoot
        /// calls d.l() again, gets null, logs and returns null, so this method returns false.
        /// </summary>
        public override bool A(GuiManager d)
        {
            if (d == null)
            {
                Log.e(StringTable.gP());
                return false;
            }

            if (this.CreateRoot(d, d.l()) == null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Uses e as the factory when given and otherwise falls back to d.l(). The Workspace comes
        /// from f.A(StringTable.BBV()). Whatever layout d.B() reports, BuildPageForm runs exactly
        /// once: on Desktop the first branch sets h, so the second is skipped; on any other layout
        /// only the second branch runs.
        /// </summary>
        public Workspace CreateRoot(GuiManager d, ViewFactory e)
        {
            // Cleared before any check so that every early return leaves RootPanel null.
            RootPanel = null;

            if (d == null)
            {
                Log.e(StringTable.gP());
                return null;
            }

            ViewFactory f = null;
            if (e != null)
            {
                f = e;
            }
            else
            {
                f = d.l();
                if (f == null)
                {
                    Log.e(StringTable.aRr());
                    return null;
                }
            }

            Workspace g = f.A(StringTable.BBV());
            if (g != null)
            {
                bool h = false;
                
                // BuildPageForm later calls SetLayout(Desktop) on this same workspace, so once
                // this method finishes, Desktop is the last layout set on g for every value of
                // d.B().
                g.SetLayout(d.B());

                // Search for these layouts first.
                if (d.B() == DeviceProfile.Layout.Desktop)
                {
                    this.BuildPageForm(g);
                    h = true;
                }
                
                // If none of the chosen layouts were used to build the UI, then search for this layout next.
                if (!h)
                {
                    this.BuildPageForm(g);
                    h = true;
                }
            }
            else
            {
                Log.e(StringTable.BBv());
                return null;
            }

            // RootPanel is set whenever the factory returned a workspace. The bool from
            // BuildPageForm is not checked here, so a page that could not be added shows only as a
            // null Page field.
            RootPanel = g;

            return g;
        }

        /// <summary>
        /// For a non-null panel, BuildControls runs once whatever layout d is, and f is true on
        /// both paths. The method therefore returns true even when BuildControls reports false.
        /// Only a null panel gives false, after Log.b is passed a null entry.
        /// </summary>
        public bool ApplyLayout(DeviceProfile.Layout d, Panel e)
        {
            if (e == null)
            {
                Log.b((Log.LogEntry)null);
                return false;
            }

            bool f = false;

            // Search for these layouts first.
            if (d == DeviceProfile.Layout.Desktop)
            {
                this.BuildControls(e);
                f = true;
            }

            // If none of the chosen layouts were used to build the UI, then search for this layout next.
            if (!f)
            {
                this.BuildControls(e);
                f = true;
            }

            return f;
        }

        /// <summary>
        /// Adds one Panel to the workspace, makes several calls on it, fills it through
        /// BuildControls and then passes this screen to it. Page is nulled first, so when AddPanel
        /// returns null the field stays null and the method returns null.
        /// </summary>
        public Panel BuildPageForm(Workspace d)
        {
            Page = null;

            // The options are passed to AddPanel by ref, so AddPanel can change or replace e; a
            // new options value is built on every call.
            Panel.PageOptions e = new Panel.PageOptions()
            {
                BIX = Panel.PageKind.Standard,
                BIx = 0.0f,
                BIY = 0.0f,
                BIy = 640.0f,
                BIZ = 480.0f,
                BIz = Panel.PageMode.Normal,
                BiA = false,
                Bia = false,
                BiB = false,
                BiC = StringTable.aCb(),
                BiF = null,
                BiG = null,
                Bic = StringTable.aCb(),
                BiD = StringTable.aBQ(),
                Bib = null,
                Bie = null,
                Bif = null,
                Big = null,
                BiH = null,
                Bih = null
            };

            // Desktop is set on the workspace before AddPanel runs, replacing whatever layout
            // CreateRoot set on it.
            d.SetLayout(DeviceProfile.Layout.Desktop);
            Page = d.AddPanel(StringTable.aRt(), ref e);

            if (Page == null)
            {
                Log.e(StringTable.aRU());
                return null;
            }

            Page.A(0.0f, 0.0f, 0.0f, 1.0f);

            Page.A(1.0f, 1.0f);
            Page.A(TextBlock.HorizontalAlign.Left);

            Page.B(0.0f, 0.0f);

            // A failed control build is logged but does not stop the method. Page.A(this) still
            // runs and Page is still returned, and it keeps every widget that BuildControls did
            // manage to create.
            if (!this.BuildControls(Page))
            {
                Log.e(StringTable.aRu());
            }

            // Runs only after BuildControls, so when the page receives this screen every widget
            // field has already been assigned or left null.
            Page.A((ScreenBase)this);

            return Page;
        }

        // Populates the UI.
        public bool BuildControls(Panel d)
        {
            // Every widget field is cleared first. A null panel therefore leaves all 43 fields
            // null, and a rebuild never keeps a reference left over from an earlier build.
            Backdrop = null;
            HeaderLabel = null;
            FooterLabel = null;
            Caption = null;
            TitleLabel = null;
            StatusLabel = null;
            IconBadge = null;
            ListPane = null;
            ItemLabelA = null;
            ItemLabelB = null;
            SlotMarkerA = null;
            SlotMarkerB = null;
            SlotMarkerC = null;
            SlotMarkerD = null;
            GuideButton = null;
            GuideCaption = null;
            TickA = null;
            TickB = null;
            RouteButton = null;
            RouteTickA = null;
            RouteTickB = null;
            PipA = null;
            PipB = null;
            PipC = null;
            PipD = null;
            PipE = null;
            PipF = null;
            PipG = null;
            PipH = null;
            PipI = null;
            PipJ = null;
            PipK = null;
            PipL = null;
            PipM = null;
            PipN = null;
            PipO = null;
            PipP = null;
            PipQ = null;
            PipR = null;
            BarA = null;
            BarB = null;
            ExitButton = null;
            ExitTick = null;

            if (d == null)
            {
                Log.e(StringTable.GR());
                return false;
            }

            // e starts true and becomes false when any creation returns null. Creation goes on
            // after a failure, so every widget that can be built is still assigned before the
            // method returns false.
            bool e = true;

            // Each non-Slider widget comes from d.ax().A with a StringTable name, a
            // Widget.CommandCode, two more StringTable values and four numbers. If it is non-null
            // it then gets a, the four-float B, the two-float B and A with an alignment. Backdrop
            // is the only widget created with CommandCode.Two and with StringTable.aPI() as its
            // third argument.
            Backdrop = d.ax().A(StringTable.aWH(), Widget.CommandCode.Two, StringTable.aPI(), StringTable.Text29(), 195.0f, 10.0f, 435.000000000000000000000000000f, 435.000000000000000000000000000f);
            if (Backdrop != null)
            {
                Backdrop.a(StringTable.Ss());
                Backdrop.B(1.0f, 1.0f, 1.0f, 0.7f);
                Backdrop.B(0.75f, 0.9f);
                Backdrop.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                e = false;
            }

            // HeaderLabel, TitleLabel and IconBadge are the only widgets that also receive E(true)
            // before the shared calls.
            HeaderLabel = d.ax().A(StringTable.BBW(), Widget.CommandCode.One, StringTable.FF(), StringTable.Text174(), 165.000000000000000000000000000f, 25f, 25f, 20f);
            if (HeaderLabel != null)
            {
                HeaderLabel.E(true);
                HeaderLabel.a(StringTable.Ss());
                HeaderLabel.B(1.0f, 1.0f, 1.0f, 0.7f);
                HeaderLabel.B(0.75f, 0.9f);
                HeaderLabel.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                e = false;
            }

            // FooterLabel passes StringTable.Gt() both as its name and as its fourth argument.
            FooterLabel = d.ax().A(StringTable.Gt(), Widget.CommandCode.One, StringTable.FF(), StringTable.Gt(), 580.000000000000000000000000000f, 450f, 55.000000000000000000000000000f, 25.000000000000000000000000000f);
            if (FooterLabel != null)
            {
                FooterLabel.a(StringTable.Ss());
                FooterLabel.B(1.0f, 1.0f, 1.0f, 0.7f);
                FooterLabel.B(0.75f, 0.9f);
                FooterLabel.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                e = false;
            }

            // Caption is the only widget created with CommandCode.Nine.
            Caption = d.ax().A(StringTable.BBw(), Widget.CommandCode.Nine, StringTable.FF(), StringTable.Text29(), 5.000000000000000000000000000f, 450f, 310.000000000000000000000000000f, 25.000000000000000000000000000f);
            if (Caption != null)
            {
                Caption.a(StringTable.Ss());
                Caption.B(1.0f, 1.0f, 1.0f, 0.7f);
                Caption.B(0.75f, 0.9f);
                Caption.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                e = false;
            }

            // TitleLabel, ItemLabelA and ItemLabelB are the three widgets created with
            // CommandCode.Seven and StringTable.aud(). Every other non-Slider widget except
            // Backdrop and Caption uses CommandCode.One.
            TitleLabel = d.ax().A(StringTable.BBX(), Widget.CommandCode.Seven, StringTable.FF(), StringTable.aud(), 5f, 25f, 125f, 20f);
            if (TitleLabel != null)
            {
                TitleLabel.E(true);
                TitleLabel.a(StringTable.Ss());
                TitleLabel.B(1.0f, 1.0f, 1.0f, 0.7f);
                TitleLabel.B(0.75f, 0.9f);
                TitleLabel.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                e = false;
            }

            StatusLabel = d.ax().A(StringTable.BBx(), Widget.CommandCode.One, StringTable.FF(), StringTable.BBY(), 490f, 450f, 75f, 25f);
            if (StatusLabel != null)
            {
                StatusLabel.a(StringTable.Ss());
                StatusLabel.B(1.0f, 1.0f, 1.0f, 0.7f);
                StatusLabel.B(0.75f, 0.9f);
                StatusLabel.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                e = false;
            }

            IconBadge = d.ax().A(StringTable.BBy(), Widget.CommandCode.One, StringTable.FF(), StringTable.WU(), 135f, 25f, 25f, 20f);
            if (IconBadge != null)
            {
                IconBadge.E(true);
                IconBadge.a(StringTable.Ss());
                IconBadge.B(1f, 1f, 1f, 0.7f);
                IconBadge.B(0.75f, 0.9f);
                IconBadge.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                e = false;
            }

            // ListPane is the only widget given StringTable.aPM() as its third argument. ListPane,
            // ItemLabelA, ItemLabelB and the four Slider fields are aligned Left; every other
            // widget is aligned Center.
            ListPane = d.ax().A(StringTable.BBZ(), Widget.CommandCode.One, StringTable.aPM(), StringTable.BBz(), 5f, 320f, 185f, 25f);
            if (ListPane != null)
            {
                ListPane.a(StringTable.Ss());
                ListPane.B(1f, 1f, 1f, 0.7f);
                ListPane.B(0.75f, 0.9f);
                ListPane.A(TextBlock.HorizontalAlign.Left);
            }
            else
            {
                e = false;
            }

            ItemLabelA = d.ax().A(StringTable.BbA(), Widget.CommandCode.Seven, StringTable.FF(), StringTable.aud(), 5f, 350f, 125f, 25f);
            if (ItemLabelA != null)
            {
                ItemLabelA.a(StringTable.Ss());
                ItemLabelA.B(1f, 1f, 1f, 0.7f);
                ItemLabelA.B(0.75f, 0.9f);
                ItemLabelA.A(TextBlock.HorizontalAlign.Left);
            }
            else
            {
                e = false;
            }

            ItemLabelB = d.ax().A(StringTable.Bba(), Widget.CommandCode.Seven, StringTable.FF(), StringTable.aud(), 5f, 380f, 125f, 25f);
            if (ItemLabelB != null)
            {
                ItemLabelB.a(StringTable.Ss());
                ItemLabelB.B(1f, 1f, 1f, 0.7f);
                ItemLabelB.B(0.75f, 0.9f);
                ItemLabelB.A(TextBlock.HorizontalAlign.Left);
            }
            else
            {
                e = false;
            }

            // Among the slot markers, SlotMarkerA and SlotMarkerB share 375 as their second number
            // and differ in the first, 165 and 135. SlotMarkerC and SlotMarkerD share 150 as their
            // first number and differ in the second, 350 and 400.
            SlotMarkerA = d.ax().A(StringTable.BbB(), Widget.CommandCode.One, StringTable.FF(), StringTable.Text174(), 165f, 375f, 25f, 25f);
            if (SlotMarkerA != null)
            {
                SlotMarkerA.a(StringTable.Ss());
                SlotMarkerA.B(1f, 1f, 1f, 0.7f);
                SlotMarkerA.B(0.75f, 0.9f);
                SlotMarkerA.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                e = false;
            }

            SlotMarkerB = d.ax().A(StringTable.Bbb(), Widget.CommandCode.One, StringTable.FF(), StringTable.WU(), 135f, 375f, 25f, 25f);
            if (SlotMarkerB != null)
            {
                SlotMarkerB.a(StringTable.Ss());
                SlotMarkerB.B(1f, 1f, 1f, 0.7f);
                SlotMarkerB.B(0.75f, 0.9f);
                SlotMarkerB.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                e = false;
            }

            SlotMarkerC = d.ax().A(StringTable.BbC(), Widget.CommandCode.One, StringTable.FF(), StringTable.Text207(), 150f, 350f, 25f, 25f);
            if (SlotMarkerC != null)
            {
                SlotMarkerC.a(StringTable.Ss());
                SlotMarkerC.B(1f, 1f, 1f, 0.7f);
                SlotMarkerC.B(0.75f, 0.9f);
                SlotMarkerC.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                e = false;
            }

            SlotMarkerD = d.ax().A(StringTable.Bbc(), Widget.CommandCode.One, StringTable.FF(), StringTable.BbD(), 150f, 400f, 25f, 25f);
            if (SlotMarkerD != null)
            {
                SlotMarkerD.a(StringTable.Ss());
                SlotMarkerD.B(1.0f, 1.0f, 1.0f, 0.7f);
                SlotMarkerD.B(0.75f, 0.9f);
                SlotMarkerD.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                e = false;
            }

            // This overload of A takes no command code, unlike the text box calls. The cast to
            // Widget below selects that type's alignment overload.
            GuideButton = d.ax().A(StringTable.Bbd(), StringTable.FF(), StringTable.BbE(), 5f, 140f, 125f, 25f);
            if (GuideButton != null)
            {
                GuideButton.a(StringTable.Ss());
                GuideButton.B(1f, 1f, 1f, 0.7f);
                GuideButton.B(0.75f, 0.9f);
                ((Widget)GuideButton).A(TextBlock.HorizontalAlign.Left);
            }
            else
            {
                e = false;
            }

            // GuideCaption, RouteButton and ExitButton are all created through the seven-argument
            // overload and end with the same two numbers, 85 and 25. GuideButton ends with 125 and
            // 25 instead.
            GuideCaption = d.ax().A(StringTable.Bbe(), StringTable.FF(), StringTable.BbF(), 45f, 170f, 85f, 25f);
            if (GuideCaption != null)
            {
                GuideCaption.a(StringTable.Ss());
                GuideCaption.B(1f, 1f, 1f, 0.7f);
                GuideCaption.B(0.75f, 0.9f);
                ((Widget)GuideCaption).A(TextBlock.HorizontalAlign.Left);
            }
            else
            {
                e = false;
            }

            // TickA and TickB reuse the fourth arguments Text174 and WU that HeaderLabel and
            // IconBadge use. RouteTickA and RouteTickB repeat that pair with 200 as the second
            // number in place of 170.
            TickA = d.ax().A(StringTable.Bbf(), Widget.CommandCode.One, StringTable.FF(), StringTable.Text174(), 25f, 170f, 15f, 25f);
            if (TickA != null)
            {
                TickA.a(StringTable.Ss());
                TickA.B(1f, 1f, 1f, 0.7f);
                TickA.B(0.75f, 0.9f);
                TickA.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                e = false;
            }

            TickB = d.ax().A(StringTable.BbG(), Widget.CommandCode.One, StringTable.FF(), StringTable.WU(), 5f, 170f, 15f, 25f);
            if (TickB != null)
            {
                TickB.a(StringTable.Ss());
                TickB.B(1f, 1f, 1f, 0.7f);
                TickB.B(0.75f, 0.9f);
                TickB.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                e = false;
            }

            RouteButton = d.ax().A(StringTable.Bbg(), StringTable.FF(), StringTable.BbH(), 45f, 200f, 85f, 25f);
            if (RouteButton != null)
            {
                RouteButton.a(StringTable.Ss());
                RouteButton.B(1f, 1f, 1f, 0.7f);
                RouteButton.B(0.75f, 0.9f);
                ((Widget)RouteButton).A(TextBlock.HorizontalAlign.Left);
            }
            else
            {
                e = false;
            }

            RouteTickA = d.ax().A(StringTable.Bbh(), Widget.CommandCode.One, StringTable.FF(), StringTable.Text174(), 25f, 200f, 15f, 25f);
            if (RouteTickA != null)
            {
                RouteTickA.a(StringTable.Ss());
                RouteTickA.B(1f, 1f, 1f, 0.7f);
                RouteTickA.B(0.75f, 0.9f);
                RouteTickA.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                e = false;
            }

            RouteTickB = d.ax().A(StringTable.BbI(), Widget.CommandCode.One, StringTable.FF(), StringTable.WU(), 5f, 200f, 15f, 25f);
            if (RouteTickB != null)
            {
                RouteTickB.a(StringTable.Ss());
                RouteTickB.B(1f, 1f, 1f, 0.7f);
                RouteTickB.B(0.75f, 0.9f);
                RouteTickB.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                e = false;
            }

            // Text2 goes with the second numbers 185, 215 and 155, and Text3 with 170, 200 and
            // 140, so the pips alternate Text2, Text3 down the list. Changing one pip's first two
            // numbers can repeat a pair already used by another pip.
            PipA = d.ax().A(StringTable.Bbi(), Widget.CommandCode.One, StringTable.FF(), StringTable.Text2(), 175f, 185f, 15f, 10f);
            if (PipA != null)
            {
                PipA.a(StringTable.Ss());
                PipA.B(1f, 1f, 1f, 0.7f);
                PipA.B(0.75f, 0.9f);
                PipA.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                e = false;
            }

            PipB = d.ax().A(StringTable.BbJ(), Widget.CommandCode.One, StringTable.FF(), StringTable.Text3(), 175f, 170f, 15f, 10f);
            if (PipB != null)
            {
                PipB.a(StringTable.Ss());
                PipB.B(1f, 1f, 1f, 0.7f);
                PipB.B(0.75f, 0.9f);
                PipB.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                e = false;
            }

            PipC = d.ax().A(StringTable.Bbj(), Widget.CommandCode.One, StringTable.FF(), StringTable.Text2(), 175f, 215f, 15f, 10f);
            if (PipC != null)
            {
                PipC.a(StringTable.Ss());
                PipC.B(1f, 1f, 1f, 0.7f);
                PipC.B(0.75f, 0.9f);
                PipC.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                e = false;
            }

            PipD = d.ax().A(StringTable.BbK(), Widget.CommandCode.One, StringTable.FF(), StringTable.Text3(), 175f, 200f, 15f, 10f);
            if (PipD != null)
            {
                PipD.a(StringTable.Ss());
                PipD.B(1f, 1f, 1f, 0.7f);
                PipD.B(0.75f, 0.9f);
                PipD.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                e = false;
            }

            PipE = d.ax().A(StringTable.Bbk(), Widget.CommandCode.One, StringTable.FF(), StringTable.Text2(), 155f, 185f, 15f, 10f);
            if (PipE != null)
            {
                PipE.a(StringTable.Ss());
                PipE.B(1f, 1f, 1f, 0.7f);
                PipE.B(0.75f, 0.9f);
                PipE.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                e = false;
            }

            PipF = d.ax().A(StringTable.BbL(), Widget.CommandCode.One, StringTable.FF(), StringTable.Text3(), 155f, 170f, 15f, 10f);
            if (PipF != null)
            {
                PipF.a(StringTable.Ss());
                PipF.B(1f, 1f, 1f, 0.7f);
                PipF.B(0.75f, 0.9f);
                PipF.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                e = false;
            }

            PipG = d.ax().A(StringTable.Bbl(), Widget.CommandCode.One, StringTable.FF(), StringTable.Text2(), 155f, 215f, 15f, 10f);
            if (PipG != null)
            {
                PipG.a(StringTable.Ss());
                PipG.B(1f, 1f, 1f, 0.7f);
                PipG.B(0.75f, 0.9f);
                PipG.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                e = false;
            }

            PipH = d.ax().A(StringTable.BbM(), Widget.CommandCode.One, StringTable.FF(), StringTable.Text3(), 155f, 200f, 15f, 10f);
            if (PipH != null)
            {
                PipH.a(StringTable.Ss());
                PipH.B(1f, 1f, 1f, 0.7f);
                PipH.B(0.75f, 0.9f);
                PipH.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                e = false;
            }

            PipI = d.ax().A(StringTable.Bbm(), Widget.CommandCode.One, StringTable.FF(), StringTable.Text2(), 135f, 185f, 15f, 10f);
            if (PipI != null)
            {
                PipI.a(StringTable.Ss());
                PipI.B(1f, 1f, 1f, 0.7f);
                PipI.B(0.75f, 0.9f);
                PipI.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                e = false;
            }

            PipJ = d.ax().A(StringTable.BbN(), Widget.CommandCode.One, StringTable.FF(), StringTable.Text3(), 135f, 170f, 15f, 10f);
            if (PipJ != null)
            {
                PipJ.a(StringTable.Ss());
                PipJ.B(1f, 1f, 1f, 0.7f);
                PipJ.B(0.75f, 0.9f);
                PipJ.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                e = false;
            }

            PipK = d.ax().A(StringTable.Bbn(), Widget.CommandCode.One, StringTable.FF(), StringTable.Text2(), 135f, 215f, 15f, 10f);
            if (PipK != null)
            {
                PipK.a(StringTable.Ss());
                PipK.B(1f, 1f, 1f, 0.7f);
                PipK.B(0.75f, 0.9f);
                PipK.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                e = false;
            }

            PipL = d.ax().A(StringTable.BbO(), Widget.CommandCode.One, StringTable.FF(), StringTable.Text3(), 135f, 200f, 15f, 10f);
            if (PipL != null)
            {
                PipL.a(StringTable.Ss());
                PipL.B(1f, 1f, 1f, 0.7f);
                PipL.B(0.75f, 0.9f);
                PipL.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                e = false;
            }

            PipM = d.ax().A(StringTable.Bbo(), Widget.CommandCode.One, StringTable.FF(), StringTable.Text2(), 175f, 155f, 15f, 10f);
            if (PipM != null)
            {
                PipM.a(StringTable.Ss());
                PipM.B(1f, 1f, 1f, 0.7f);
                PipM.B(0.75f, 0.9f);
                PipM.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                e = false;
            }

            PipN = d.ax().A(StringTable.BbP(), Widget.CommandCode.One, StringTable.FF(), StringTable.Text3(), 175f, 140f, 15f, 10f);
            if (PipN != null)
            {
                PipN.a(StringTable.Ss());
                PipN.B(1f, 1f, 1f, 0.7f);
                PipN.B(0.75f, 0.9f);
                PipN.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                e = false;
            }

            PipO = d.ax().A(StringTable.Bbp(), Widget.CommandCode.One, StringTable.FF(), StringTable.Text2(), 155f, 155f, 15f, 10f);
            if (PipO != null)
            {
                PipO.a(StringTable.Ss());
                PipO.B(1f, 1f, 1f, 0.7f);
                PipO.B(0.75f, 0.9f);
                PipO.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                e = false;
            }

            PipP = d.ax().A(StringTable.BbQ(), Widget.CommandCode.One, StringTable.FF(), StringTable.Text3(), 155f, 140f, 15f, 10f);
            if (PipP != null)
            {
                PipP.a(StringTable.Ss());
                PipP.B(1f, 1f, 1f, 0.7f);
                PipP.B(0.75f, 0.9f);
                PipP.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                e = false;
            }

            PipQ = d.ax().A(StringTable.Bbq(), Widget.CommandCode.One, StringTable.FF(), StringTable.Text2(), 135f, 155f, 15f, 10f);
            if (PipQ != null)
            {
                PipQ.a(StringTable.Ss());
                PipQ.B(1f, 1f, 1f, 0.7f);
                PipQ.B(0.75f, 0.9f);
                PipQ.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                e = false;
            }

            PipR = d.ax().A(StringTable.BbR(), Widget.CommandCode.One, StringTable.FF(), StringTable.Text3(), 135f, 140f, 15f, 10f);
            if (PipR != null)
            {
                PipR.a(StringTable.Ss());
                PipR.B(1f, 1f, 1f, 0.7f);
                PipR.B(0.75f, 0.9f);
                PipR.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                e = false;
            }

            // BarA and BarB are the only widgets whose two-float B call passes 0.7f and 0.6f
            // rather than 0.75f and 0.9f.
            BarA = d.ax().A(StringTable.Bbr(), Widget.CommandCode.One, StringTable.FF(), StringTable.aVJ(), 135f, 125f, 30f, 10f);
            if (BarA != null)
            {
                BarA.a(StringTable.Ss());
                BarA.B(1f, 1f, 1f, 0.7f);
                BarA.B(0.7f, 0.6f);
                BarA.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                e = false;
            }

            BarB = d.ax().A(StringTable.BbS(), Widget.CommandCode.One, StringTable.FF(), StringTable.Bbs(), 65f, 230f, 45f, 10f);
            if (BarB != null)
            {
                BarB.a(StringTable.Ss());
                BarB.B(1f, 1f, 1f, 0.7f);
                BarB.B(0.7f, 0.6f);
                BarB.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                e = false;
            }

            // ExitButton is the last Slider. Like the other three, it is built with the
            // seven-argument overload and aligned Left through the Widget cast.
            ExitButton = d.ax().A(StringTable.BbT(), StringTable.FF(), StringTable.Bbt(), 350f, 450f, 85f, 25f);
            if (ExitButton != null)
            {
                ExitButton.a(StringTable.Ss());
                ExitButton.B(1f, 1f, 1f, 0.7f);
                ExitButton.B(0.75f, 0.9f);
                ((Widget)ExitButton).A(TextBlock.HorizontalAlign.Left);
            }
            else
            {
                e = false;
            }

            // ExitTick is the final creation, so after its check e reflects the outcome of all 43
            // widgets.
            ExitTick = d.ax().A(StringTable.BbU(), Widget.CommandCode.One, StringTable.FF(), StringTable.Bbu(), 440f, 450f, 20f, 25f);
            if (ExitTick != null)
            {
                ExitTick.a(StringTable.Ss());
                ExitTick.B(1f, 1f, 1f, 0.7f);
                ExitTick.B(0.75f, 0.9f);
                ExitTick.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                e = false;
            }

            // A single log call covers any number of failed widgets. The fields already assigned
            // keep their widgets even though false is returned.
            if (!e)
            {
                Log.e(StringTable.aRW());
                return false;
            }

            return true;
        }

        // Cleans up the UI.
        public override void A()
        {
            // Clears the root, the page and all 43 widget fields but leaves Host as it is. The
            // constructors call this before attaching, so it also acts as the initial reset.
            RootPanel = null;

            Page = null;
            Backdrop = null;
            HeaderLabel = null;
            FooterLabel = null;
            Caption = null;
            TitleLabel = null;
            StatusLabel = null;
            IconBadge = null;
            ListPane = null;
            ItemLabelA = null;
            ItemLabelB = null;
            SlotMarkerA = null;
            SlotMarkerB = null;
            SlotMarkerC = null;
            SlotMarkerD = null;
            GuideButton = null;
            GuideCaption = null;
            TickA = null;
            TickB = null;
            RouteButton = null;
            RouteTickA = null;
            RouteTickB = null;
            PipA = null;
            PipB = null;
            PipC = null;
            PipD = null;
            PipE = null;
            PipF = null;
            PipG = null;
            PipH = null;
            PipI = null;
            PipJ = null;
            PipK = null;
            PipL = null;
            PipM = null;
            PipN = null;
            PipO = null;
            PipP = null;
            PipQ = null;
            PipR = null;
            BarA = null;
            BarB = null;
            ExitButton = null;
            ExitTick = null;
        }
    }
}
