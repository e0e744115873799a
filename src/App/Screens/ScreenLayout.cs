/*
 * Builds one screen's widget set for a device layout and keeps references to the host workspace,
 * its root panel and sixteen named widgets. A GuiManager comes in through A(GuiManager), which
 * calls ResolveHost. ResolveHost gets a workspace from a ViewFactory, reads the layout from
 * manager.B() and runs the matching Build* method, falling back to the Desktop build for any other
 * value. Each Build* method clears RootPanel, tags the workspace with its layout, adds the root
 * panel and fills it through its paired Create*Controls method, which rewrites every widget field.
 * ApplyLayout reruns only a Create*Controls method on a given panel, A() clears the host, panel
 * and widget fields, and Attach and Navigate tie the screen to a ScreenContext and refresh
 * CurrentProfile.
 */
using App.Screens2;
using App.Sessions;
using App.Toolkit;
using Core;
using DeviceProfile = Core.DeviceProfile;
using Resources;

namespace App.Screens
{
    /// <summary>
    /// Derives from ScreenBase. Several ScreenBase overrides here have empty bodies or fixed
    /// results, so the work of this class lies in building its widgets and tracking them. All
    /// reference fields are public, but within this class only the constructors, Attach,
    /// ResolveHost, the Build* and Create*Controls methods, and A() write them.
    /// </summary>
    public class ScreenLayout : ScreenBase
    {
        /// <summary>
        /// Set to null at the start of each constructor, then reassigned from xA.vP by Attach and
        /// by the constructors whenever xA is non-null. A() does not clear it, so it survives a
        /// reset of the host, panel and widget fields.
        /// </summary>
        public DeviceProfile CurrentProfile;

        /// <summary>
        /// Holds the workspace from the latest successful ResolveHost call. ResolveHost nulls it on
        /// entry and assigns it only at the very end, so it stays null on every failure path and
        /// also while the chosen Build* method runs. A() clears it as well.
        /// </summary>
        public Workspace CurrentHost;

        /// <summary>
        /// The root panel added by the most recent Build* call. It is null after an AddPanel
        /// failure and after A(). ApplyLayout never changes it, even when it fills a different
        /// panel.
        /// </summary>
        public Panel RootPanel;
        /// <summary>
        /// All five Create*Controls methods share these sixteen widget fields, and each of them
        /// nulls every field before it builds anything. The fields therefore hold only the widgets
        /// of the latest build. A field left null after a build means that widget was not created,
        /// so check for null before use.
        /// </summary>
        public Widget TitleLabel;
        public Widget MainImage;
        public Widget TopButton;
        public Widget LeftButton;
        public Widget RightButton;
        public Widget FarRightButton;
        public Widget SubtitleLabel;
        public Widget HelpLabel;
        public Widget LeftEdgeButton;
        public Widget RightEdgeButton;
        public Widget BottomLabel;
        public Widget BottomLeftButton;
        public Widget BottomRightButton;
        public Widget CenterPanel;
        public Widget CenterLabel;
        public Widget CenterSubLabel;

        /// <summary>
        /// The base constructor has already run with manager and context when this body starts. The
        /// order here matters: A() clears the fields first, Attach then runs only for a non-null
        /// context, and CurrentProfile is refreshed last.
        /// </summary>
        public ScreenLayout(GuiManager manager, ScreenContext context) : base(manager, context)
        {
            // Starts null, so when context is null and xA is also null, construction ends with no
            // profile.
            CurrentProfile = null;

            // A() is a virtual call. It resolves to the parameterless override at the end of this
            // class unless a subclass overrides it again, in which case that override runs before
            // the subclass constructor body.
            A();

            // The Log.B condition in Attach requires a non-null context, and Attach then
            // dereferences context. This guard means Attach is only entered with a real context.
            if (context != null)
            {
                Attach(context);
            }

            // When Attach has just run, this assigns the same xA.vP again. When context was null,
            // it still picks up xA.vP if xA is already non-null at this point.
            if (xA != null)
            {
                CurrentProfile = xA.vP;
            }
        }

        /// <summary>
        /// Runs the same sequence as the constructor above. The only difference is the base
        /// constructor call, which receives no GuiManager.
        /// </summary>
        public ScreenLayout(ScreenContext context) : base(context)
        {
            CurrentProfile = null;

            A();

            if (context != null)
            {
                Attach(context);
            }

            if (xA != null)
            {
                CurrentProfile = xA.vP;
            }
        }

        /// <summary>
        /// Precondition: context and context.C() must both be non-null. Log.B is called
        /// with that condition before anything else runs. xA is taken from context.C() only after
        /// base.Attach, so the base class sees the context first.
        /// </summary>
        public void Attach(ScreenContext context)
        {
            Log.B(context != null && context.C() != null, StringTable.Text29());

            base.Attach(context);

            xA = context.C();

            // CurrentProfile follows the context passed most recently. Calling Attach again with
            // another context replaces both xA and CurrentProfile.
            CurrentProfile = xA.vP;
        }

        /// <summary>
        /// Attaches this screen to context, then passes inputEvent together with this screen to
        /// context.A and returns that call's bool unchanged. Attaching first means xA and
        /// CurrentProfile already reflect this context when context.A runs.
        /// </summary>
        public bool Navigate(ScreenContext context, InputEvent inputEvent)
        {
            // This condition covers only context itself. The condition inside Attach, reached
            // next, also involves context.C().
            Log.B(context != null, StringTable.Text29());

            Attach(context);

            return context.A(inputEvent, this);
        }

        /// <summary>
        /// Empty override: whatever state is passed here is ignored.
        /// </summary>
        public override void A(object state)
        {
        }

        /// <summary>
        /// Empty override: nothing happens on this call.
        /// </summary>
        public override void a()
        {
        }

        /// <summary>
        /// Empty override: the message argument is not read.
        /// </summary>
        public override void A(Message message)
        {
        }

        /// <summary>
        /// Returns false for every widget and request, without reading either argument.
        /// </summary>
        public override bool A(Widget widget, Widget.PendingRequest request)
        {
            return false;
        }

        /// <summary>
        /// Returns true only when ResolveHost produced a workspace. The workspace itself is left in
        /// CurrentHost rather than returned. manager.l() is passed as the factory, and when that
        /// result is null, ResolveHost calls manager.l() a second time; if the second call also
        /// returns null, it calls Log.e with aRr.
        /// </summary>
        public override bool A(GuiManager manager)
        {
            // A null manager is rejected here with Log.e and gP, before manager.l() could be
            // called on a null reference.
            if (manager == null)
            {
                Log.e(StringTable.gP());
                return false;
            }

            // Every null outcome from ResolveHost maps to false: null manager, no factory, or no
            // workspace from the factory. ResolveHost has already called Log.e for each of these.
            if (ResolveHost(manager, manager.l()) == null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Asks factory, or manager.l() when factory is null, for the workspace keyed by
        /// GetString6159. It then builds the controls for manager.B()'s layout into that workspace
        /// and stores it in CurrentHost. Returns null, with CurrentHost left null, when manager is
        /// null, when no factory is available, or when the factory returns no workspace.
        /// </summary>
        public Workspace ResolveHost(GuiManager manager, ViewFactory factory)
        {
            // Cleared first so that every early return leaves CurrentHost null, not the workspace
            // from an earlier call. It also stays null while the Build* method below runs.
            CurrentHost = null;

            if (manager == null)
            {
                Log.e(StringTable.gP());
                return null;
            }

            ViewFactory usedFactory;

            // A factory supplied by the caller wins. manager.l() is consulted only as the
            // fallback.
            if (factory != null)
            {
                usedFactory = factory;
            }
            else
            {
                // Load generic parameters
                usedFactory = manager.l();
                // With no factory there is nothing to ask for a workspace, so the method calls
                // Log.e with aRr and returns null.
                if (usedFactory == null)
                {
                    Log.e(StringTable.aRr());
                    return null;
                }
            }

            // A null result sends control to the else branch below, which calls Log.e with
            // GetString6160 and returns null.
            Workspace res = usedFactory.A(StringTable.GetString6159());

            if (res != null)
            {
                bool gotControl = false;

                // The workspace is first given manager.B()'s layout, and each Build* method then
                // calls SetLayout again with its own value. Example: for a layout value that none
                // of the five checks below matches, this call stores that value, and BuildDesktop
                // then replaces it with Desktop.
                res.SetLayout(manager.B());

                // These are separate if statements, not else-if, and manager.B() is called again
                // for each comparison. For a single stable layout value, at most one of the five
                // matches, so one Build* method runs, or the Desktop fallback runs if none
                // matched.
                if (manager.B() == DeviceProfile.Layout.Desktop)
                {
                    BuildDesktop(res);
                    gotControl = true;
                }

                if (manager.B() == DeviceProfile.Layout.PhonePortrait)
                {
                    BuildPhonePortrait(res);
                    gotControl = true;
                }

                if (manager.B() == DeviceProfile.Layout.PhoneLandscape)
                {
                    BuildPhoneLandscape(res);
                    gotControl = true;
                }

                if (manager.B() == DeviceProfile.Layout.TabletPortrait)
                {
                    BuildTabletPortrait(res);
                    gotControl = true;
                }

                if (manager.B() == DeviceProfile.Layout.TabletLandscape)
                {
                    BuildTabletLandscape(res);
                    gotControl = true;
                }

                // Any layout value not matched above falls back to the Desktop build, so an
                // unrecognised layout still yields a populated workspace.
                if (!gotControl)
                {
                    BuildDesktop(res); // Sets the default interface
                    gotControl = true;
                }
            }
            else
            {
                // CurrentHost is not set on this path; it is still null from the reset at entry.
                Log.e(StringTable.GetString6160());
                return null;
            }


            // The Build* return value is not inspected. CurrentHost and the returned workspace are
            // therefore set even when AddPanel failed and RootPanel is null, so callers that need
            // the panel must check RootPanel separately.
            CurrentHost = res;

            return res;
        }


        /// <summary>
        /// Fills an existing panel with the controls of the given layout, using the same five-way
        /// choice and Desktop fallback as ResolveHost. Unlike the Build* methods, it does not call
        /// SetLayout, add a panel, change RootPanel or call panel.A(this); it only rewrites the
        /// sixteen widget fields.
        /// </summary>
        public bool ApplyLayout(DeviceProfile.Layout layout, Panel panel)
        {
            if (panel == null)
            {
                // A null panel is passed to Log.b as a null entry and the method returns false. No
                // Create*Controls method runs, so the widget fields keep their previous values.
                Log.b((Log.LogEntry)null);
                return false;
            }


            // Marks whether a branch ran. After the fallback below it is true for every layout
            // value.
            bool gotControl = false;


            // No branch looks at the Create*Controls result, so a layout whose widgets partly
            // failed still counts as handled.
            if (layout == DeviceProfile.Layout.Desktop)
            {
                CreateDesktopControls(panel);
                gotControl = true;
            }

            if (layout == DeviceProfile.Layout.PhonePortrait)
            {
                CreatePhonePortraitControls(panel);
                gotControl = true;
            }

            if (layout == DeviceProfile.Layout.PhoneLandscape)
            {
                CreatePhoneLandscapeControls(panel);
                gotControl = true;
            }

            if (layout == DeviceProfile.Layout.TabletPortrait)
            {
                CreateTabletPortraitControls(panel);
                gotControl = true;
            }

            if (layout == DeviceProfile.Layout.TabletLandscape)
            {
                CreateTabletLandscapeControls(panel);
                gotControl = true;
            }

            // Layout values outside the five checked above get the Desktop controls.
            if (!gotControl)
            {
                CreateDesktopControls(panel); // Sets the default interface
                gotControl = true;
            }

            // Always true once panel was non-null, whatever the Create*Controls call returned. To
            // learn whether each widget was created, inspect the widget fields for null.
            return gotControl;
        }


        /// <summary>
        /// Tags workspace as Desktop, adds the root panel with the options below and fills it with
        /// the Desktop controls. Returns the new RootPanel, or null when AddPanel fails. A failure
        /// inside CreateDesktopControls is only logged, and the panel is still returned. workspace
        /// is dereferenced without a null check, so it must not be null.
        /// </summary>
        public Panel BuildDesktop(Workspace workspace)
        {
            // Cleared first so that an AddPanel failure leaves RootPanel null rather than pointing
            // at a panel from an earlier build.
            RootPanel = null;

            // All five Build* methods pass identical PageOptions. Apart from the layout and the
            // controls, only the RootPanel calls after AddPanel differ between them, so any change
            // to these options must be repeated in every copy to keep the layouts consistent.
            Panel.PageOptions options = new Panel.PageOptions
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

            // Runs before AddPanel. When reached through ResolveHost's fallback, this replaces the
            // unmatched layout value stored there with Desktop.
            workspace.SetLayout(DeviceProfile.Layout.Desktop);


            // options is passed by ref, so AddPanel may modify or replace it. A fresh value is
            // built on every call, so no such change carries over to the next build.
            RootPanel = workspace.AddPanel(StringTable.aRt(), ref options);

            // On this path the method returns before CreateDesktopControls runs. The widget fields
            // therefore keep whatever the previous build left in them, not nulls.
            if (RootPanel == null)
            {
                Log.e(StringTable.aRU());
                return null;
            }

            // Desktop and PhoneLandscape pass (0, 0, 0, 1) here, PhonePortrait passes (1, 1, 1,
            // 1), and both tablet layouts pass (0, 0, 0, 0). Keep these per-layout values when
            // editing.
            RootPanel.A(0f, 0f, 0f, 1f);

            RootPanel.A(1f, 1f);

            RootPanel.A(TextBlock.HorizontalAlign.Left);

            RootPanel.B(0f, 0f);


            // A false result means at least one widget was not created. It is logged with aRu but
            // does not stop the build, and the widgets that were created stay in their fields.
            if (!CreateDesktopControls(RootPanel))
            {
                Log.e(StringTable.aRu());
            }

            // RootPanel.A(this) runs after the controls are created, and it runs whether or not
            // all of them loaded.
            RootPanel.A(this);

            return RootPanel;
        }


        /// <summary>
        /// Creates the sixteen Desktop widgets on panel through panel.ax().A and styles each one
        /// that comes back non-null. Returns true only if every widget was created. On false, the
        /// widgets that were created stay in their fields, and the missing ones are null.
        /// </summary>
        public bool CreateDesktopControls(Panel panel)
        {
            // Every widget field is cleared before the null-panel check. Even a rejected call
            // therefore leaves no widget from an earlier build reachable through these fields.
            TitleLabel = null;
            MainImage = null;

            TopButton = null;
            LeftButton = null;
            RightButton = null;
            FarRightButton = null;

            SubtitleLabel = null;
            HelpLabel = null;
            LeftEdgeButton = null;
            RightEdgeButton = null;
            BottomLabel = null;
            BottomLeftButton = null;
            BottomRightButton = null;

            CenterPanel = null;
            CenterLabel = null;
            CenterSubLabel = null;


            // Returning here leaves all sixteen fields null, after calling Log.e with GR. Any
            // panel may be passed in, not only RootPanel.
            if (panel == null)
            {
                Log.e(StringTable.GR());
                return false;
            }


            // Starts true and is only ever set to false. One missing widget makes the whole call
            // return false, but the widgets after it are still attempted.
            bool allLoaded = true;

            // Each widget call takes a StringTable value, a CommandCode, two more StringTable
            // values and four floats. In every layout, the seven button fields other than
            // TopButton pass CommandCode.One, and the other nine widgets pass Two.
            TitleLabel = panel.ax().A(StringTable.BDE(), Widget.CommandCode.Two, StringTable.aPI(), StringTable.Text29(),
                90f, 0f, 460f, 125f);

            // A widget is styled only when it was created. A null result skips the styling calls,
            // which would otherwise be made on a null reference, and marks the build as
            // incomplete.
            if (TitleLabel != null)
            {
                // In every layout, each widget first receives Ss through a(), then a four-float B
                // call. The last value of that call is 1 for TitleLabel and MainImage, 0.75 for
                // the three center widgets, and 0.7 for all others.
                TitleLabel.a(StringTable.Ss());
                TitleLabel.B(1f, 1f, 1f, 1f);
                // Desktop uses (1, 1) in this second B call for both TitleLabel and MainImage. The
                // other four layouts use (1.8, 2.3) for these two widgets.
                TitleLabel.B(1f, 1f);
                TitleLabel.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                allLoaded = false;
            }


            // MainImage, like TitleLabel, passes aPI and Text29 in every layout. The two differ
            // only in their first StringTable value and their floats.
            MainImage = panel.ax().A(StringTable.aRV(), Widget.CommandCode.Two, StringTable.aPI(), StringTable.Text29(),
                130f, 140f, 380f, 295f);

            if (MainImage != null)
            {
                MainImage.a(StringTable.Ss());
                MainImage.B(1f, 1f, 1f, 1f);
                MainImage.B(1f, 1f);
                MainImage.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                allLoaded = false;
            }

            // TopButton is the one button field created with CommandCode.Two. It shares aPO only
            // with CenterPanel.
            TopButton = panel.ax().A(StringTable.GetString6161(), Widget.CommandCode.Two, StringTable.aPO(), StringTable.Text29(),
                180f, 10f, 280f, 30f);

            if (TopButton != null)
            {
                TopButton.a(StringTable.Ss());
                TopButton.B(1f, 1f, 1f, 0.7f);
                TopButton.B(1f, 1f);
                TopButton.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                allLoaded = false;
            }

            // In Desktop, LeftButton, RightButton and FarRightButton share a second float of 85,
            // and LeftEdgeButton and RightEdgeButton share 10 with TopButton. Keep such shared
            // values together when editing one widget of a row. LeftButton passes GetString6162
            // here and in three other layouts; PhonePortrait passes BFL instead.
            LeftButton = panel.ax().A(StringTable.Bay(), Widget.CommandCode.One, StringTable.FF(), StringTable.GetString6162(),
                95f, 85f, 80f, 30f);

            if (LeftButton != null)
            {
                LeftButton.a(StringTable.Ss());
                LeftButton.B(1f, 1f, 1f, 0.7f);
                LeftButton.B(1f, 1f);
                LeftButton.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                allLoaded = false;
            }

            RightButton = panel.ax().A(StringTable.GetString6163(), Widget.CommandCode.One, StringTable.FF(), StringTable.GetString6164(),
                240f, 85f, 160f, 30f);

            if (RightButton != null)
            {
                RightButton.a(StringTable.Ss());
                RightButton.B(1f, 1f, 1f, 0.7f);
                RightButton.B(1f, 1f);
                RightButton.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                allLoaded = false;
            }

            FarRightButton = panel.ax().A(StringTable.Gt(), Widget.CommandCode.One, StringTable.FF(), StringTable.BdI(),
                460f, 85f, 80f, 30f);

            if (FarRightButton != null)
            {
                FarRightButton.a(StringTable.Ss());
                FarRightButton.B(1f, 1f, 1f, 0.7f);
                FarRightButton.B(1f, 1f);
                FarRightButton.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                allLoaded = false;
            }

            // SubtitleLabel and HelpLabel pass aCb and are aligned Left and Right in Desktop and
            // both portrait layouts. The two landscape layouts pass aPM instead and center both.
            // Their second B call is (0.9, 0.9), the same value BottomLabel uses, in every layout.
            SubtitleLabel = panel.ax().A(StringTable.avA(), Widget.CommandCode.Two, StringTable.aCb(), StringTable.GetString6165(),
                180f, 50f, 200f, 30f);

            if (SubtitleLabel != null)
            {
                SubtitleLabel.a(StringTable.Ss());
                SubtitleLabel.B(1f, 1f, 1f, 0.7f);
                SubtitleLabel.B(0.9f, 0.9f);
                SubtitleLabel.A(TextBlock.HorizontalAlign.Left);
            }
            else
            {
                allLoaded = false;
            }

            // In Desktop, HelpLabel shares its second and fourth floats (50 and 30) with
            // SubtitleLabel.
            HelpLabel = panel.ax().A(StringTable.GetString6166(), Widget.CommandCode.Two, StringTable.aCb(), StringTable.GetString6167(),
                385f, 50f, 75f, 30f);

            if (HelpLabel != null)
            {
                HelpLabel.a(StringTable.Ss());
                HelpLabel.B(1f, 1f, 1f, 0.7f);
                HelpLabel.B(0.9f, 0.9f);
                HelpLabel.A(TextBlock.HorizontalAlign.Right);
            }
            else
            {
                allLoaded = false;
            }

            // In every layout, LeftEdgeButton and BottomLeftButton both pass WU as their fourth
            // value, and RightEdgeButton and BottomRightButton both pass Text174. In Desktop, each
            // of these pairs also shares its first float, 130 and 470 respectively.
            LeftEdgeButton = panel.ax().A(StringTable.GetString6168(), Widget.CommandCode.One, StringTable.FF(), StringTable.WU(),
                130f, 10f, 40f, 30f);

            if (LeftEdgeButton != null)
            {
                LeftEdgeButton.a(StringTable.Ss());
                LeftEdgeButton.B(1f, 1f, 1f, 0.7f);
                LeftEdgeButton.B(1f, 1f);
                LeftEdgeButton.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                allLoaded = false;
            }

            RightEdgeButton = panel.ax().A(StringTable.GetString6169(), Widget.CommandCode.One, StringTable.FF(), StringTable.Text174(),
                470f, 10f, 40f, 30f);

            if (RightEdgeButton != null)
            {
                RightEdgeButton.a(StringTable.Ss());
                RightEdgeButton.B(1f, 1f, 1f, 0.7f);
                RightEdgeButton.B(1f, 1f);
                RightEdgeButton.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                allLoaded = false;
            }

            // BottomLabel is the only widget that passes TI as its fourth value. In Desktop,
            // BottomLabel, BottomLeftButton and BottomRightButton share a second float of 440.
            BottomLabel = panel.ax().A(StringTable.Bdk(), Widget.CommandCode.Two, StringTable.aPs(), StringTable.TI(),
                175f, 440f, 290f, 30f);

            if (BottomLabel != null)
            {
                BottomLabel.a(StringTable.Ss());
                BottomLabel.B(1f, 1f, 1f, 0.7f);
                BottomLabel.B(0.9f, 0.9f);
                BottomLabel.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                allLoaded = false;
            }

            BottomLeftButton = panel.ax().A(StringTable.BBy(), Widget.CommandCode.One, StringTable.FF(), StringTable.WU(),
                130f, 440f, 40f, 30f);

            if (BottomLeftButton != null)
            {
                BottomLeftButton.a(StringTable.Ss());
                BottomLeftButton.B(1f, 1f, 1f, 0.7f);
                BottomLeftButton.B(1f, 1f);
                BottomLeftButton.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                allLoaded = false;
            }

            BottomRightButton = panel.ax().A(StringTable.BBW(), Widget.CommandCode.One, StringTable.FF(), StringTable.Text174(),
                470f, 440f, 40f, 30f);

            if (BottomRightButton != null)
            {
                BottomRightButton.a(StringTable.Ss());
                BottomRightButton.B(1f, 1f, 1f, 0.7f);
                BottomRightButton.B(1f, 1f);
                BottomRightButton.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                allLoaded = false;
            }

            // CenterPanel, CenterLabel and CenterSubLabel are styled alike in every layout: a last
            // B value of 0.75 and a second B call of (1.3, 1.42).
            CenterPanel = panel.ax().A(StringTable.GetString6170(), Widget.CommandCode.Two, StringTable.aPO(), StringTable.Text29(),
                320f, 135f, 295f, 80f);

            if (CenterPanel != null)
            {
                CenterPanel.a(StringTable.Ss());
                CenterPanel.B(1f, 1f, 1f, 0.75f);
                CenterPanel.B(1.3f, 1.42f);
                CenterPanel.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                allLoaded = false;
            }

            // CenterLabel's first float is 10 more than CenterPanel's (330 against 320), and
            // CenterSubLabel repeats CenterLabel's first and third floats. TabletPortrait uses the
            // same numbers.
            CenterLabel = panel.ax().A(StringTable.GetString6171(), Widget.CommandCode.Two, StringTable.aCb(), StringTable.GetString6172(),
                330f, 140f, 275f, 30f);

            if (CenterLabel != null)
            {
                CenterLabel.a(StringTable.Ss());
                CenterLabel.B(1f, 1f, 1f, 0.75f);
                CenterLabel.B(1.3f, 1.42f);
                CenterLabel.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                allLoaded = false;
            }

            CenterSubLabel = panel.ax().A(StringTable.GetString6173(), Widget.CommandCode.Two, StringTable.aPs(), StringTable.Text29(),
                330f, 175f, 275f, 30f);

            if (CenterSubLabel != null)
            {
                CenterSubLabel.a(StringTable.Ss());
                CenterSubLabel.B(1f, 1f, 1f, 0.75f);
                CenterSubLabel.B(1.3f, 1.42f);
                CenterSubLabel.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                allLoaded = false;
            }


            // One log call covers every failure. Which widgets failed shows only through their
            // null fields.
            if (!allLoaded)
            {
                Log.e(StringTable.aRW());
                return false;
            }

            return true;
        }


        /// <summary>
        /// Runs the same steps as BuildDesktop, with the PhonePortrait layout and controls. Apart
        /// from those, it differs only in passing (1, 1, 1, 1) to RootPanel's first A call.
        /// workspace must not be null.
        /// </summary>
        public Panel BuildPhonePortrait(Workspace workspace)
        {
            RootPanel = null;

            // Identical to the Desktop options. Keep all five copies in step.
            Panel.PageOptions options = new Panel.PageOptions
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

            // Runs before AddPanel, as in every Build* method. Through ResolveHost it stores the
            // same PhonePortrait value that was set there.
            workspace.SetLayout(DeviceProfile.Layout.PhonePortrait);


            RootPanel = workspace.AddPanel(StringTable.aRt(), ref options);

            if (RootPanel == null)
            {
                Log.e(StringTable.aRU());
                return null;
            }

            // (1, 1, 1, 1) is the only setting here that differs from BuildDesktop's panel setup.
            // The next three calls match Desktop.
            RootPanel.A(1f, 1f, 1f, 1f);

            RootPanel.A(1f, 1f);

            RootPanel.A(TextBlock.HorizontalAlign.Left);

            RootPanel.B(0f, 0f);

            // As in the Desktop build, a partial failure is logged with aRu and the panel is still
            // returned.
            if (!CreatePhonePortraitControls(RootPanel))
            {
                Log.e(StringTable.aRu());
            }

            // Runs even when some controls failed to load.
            RootPanel.A(this);

            return RootPanel;
        }


        /// <summary>
        /// Builds the same sixteen widgets as CreateDesktopControls, with PhonePortrait floats. It
        /// also calls E(true) on nine of them: the seven CommandCode.One buttons plus TopButton and
        /// BottomLabel. Returns true only when all sixteen were created.
        /// </summary>
        public bool CreatePhonePortraitControls(Panel panel)
        {
            TitleLabel = null;
            MainImage = null;

            TopButton = null;
            LeftButton = null;
            RightButton = null;
            FarRightButton = null;

            SubtitleLabel = null;
            HelpLabel = null;
            LeftEdgeButton = null;
            RightEdgeButton = null;
            BottomLabel = null;
            BottomLeftButton = null;
            BottomRightButton = null;

            CenterPanel = null;
            CenterLabel = null;
            CenterSubLabel = null;


            if (panel == null)
            {
                Log.e(StringTable.GR());
                return false;
            }


            bool allLoaded = true;

            // TitleLabel starts at 0, 0 with a third float of 640 in this layout. In Desktop it
            // starts at 90, 0 with 460.
            TitleLabel = panel.ax().A(StringTable.BDE(), Widget.CommandCode.Two, StringTable.aPI(), StringTable.Text29(),
                0f, 0f, 640f, 150f);

            if (TitleLabel != null)
            {
                TitleLabel.a(StringTable.Ss());
                TitleLabel.B(1f, 1f, 1f, 1f);
                TitleLabel.B(1.8f, 2.3f);
                TitleLabel.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                allLoaded = false;
            }


            MainImage = panel.ax().A(StringTable.aRV(), Widget.CommandCode.Two, StringTable.aPI(), StringTable.Text29(),
                80f, 165f, 480f, 262f);

            if (MainImage != null)
            {
                MainImage.a(StringTable.Ss());
                MainImage.B(1f, 1f, 1f, 1f);
                MainImage.B(1.8f, 2.3f);
                MainImage.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                allLoaded = false;
            }


            TopButton = panel.ax().A(StringTable.GetString6161(), Widget.CommandCode.Two, StringTable.aPO(), StringTable.Text29(),
                105f, 10f, 440f, 45f);

            if (TopButton != null)
            {
                // In this layout, E(true) comes before the styling calls for nine widgets.
                // TitleLabel, MainImage, SubtitleLabel, HelpLabel and the three center widgets do
                // not receive it.
                TopButton.E(true);

                TopButton.a(StringTable.Ss());
                TopButton.B(1f, 1f, 1f, 0.7f);
                TopButton.B(1f, 1f);
                TopButton.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                allLoaded = false;
            }

            // LeftButton passes BFL as its fourth value only in this layout. The other four
            // layouts pass GetString6162.
            LeftButton = panel.ax().A(StringTable.Bay(), Widget.CommandCode.One, StringTable.FF(), StringTable.BFL(),
                15f, 97f, 135f, 45f);

            if (LeftButton != null)
            {
                LeftButton.E(true);

                LeftButton.a(StringTable.Ss());
                LeftButton.B(1f, 1f, 1f, 0.7f);
                LeftButton.B(1f, 1f);
                LeftButton.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                allLoaded = false;
            }

            // LeftButton, RightButton and FarRightButton share a second float of 97 and a fourth
            // of 45 in this layout.
            RightButton = panel.ax().A(StringTable.GetString6163(), Widget.CommandCode.One, StringTable.FF(), StringTable.GetString6164(),
                180f, 97f, 280f, 45f);

            if (RightButton != null)
            {
                RightButton.E(true);

                RightButton.a(StringTable.Ss());
                RightButton.B(1f, 1f, 1f, 0.7f);
                RightButton.B(1f, 1f);
                RightButton.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                allLoaded = false;
            }

            FarRightButton = panel.ax().A(StringTable.Gt(), Widget.CommandCode.One, StringTable.FF(), StringTable.BdI(),
                490f, 97f, 135f, 45f);

            if (FarRightButton != null)
            {
                FarRightButton.E(true);

                FarRightButton.a(StringTable.Ss());
                FarRightButton.B(1f, 1f, 1f, 0.7f);
                FarRightButton.B(1f, 1f);
                FarRightButton.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                allLoaded = false;
            }

            // SubtitleLabel and HelpLabel share a second float of 60 here and stay aligned Left
            // and Right, as in Desktop.
            SubtitleLabel = panel.ax().A(StringTable.avA(), Widget.CommandCode.Two, StringTable.aCb(), StringTable.GetString6165(),
                15f, 60f, 470f, 30f);

            if (SubtitleLabel != null)
            {
                SubtitleLabel.a(StringTable.Ss());
                SubtitleLabel.B(1f, 1f, 1f, 0.7f);
                SubtitleLabel.B(0.9f, 0.9f);
                SubtitleLabel.A(TextBlock.HorizontalAlign.Left);
            }
            else
            {
                allLoaded = false;
            }

            HelpLabel = panel.ax().A(StringTable.GetString6166(), Widget.CommandCode.Two, StringTable.aCb(), StringTable.GetString6167(),
                490f, 60f, 135f, 30f);

            if (HelpLabel != null)
            {
                HelpLabel.a(StringTable.Ss());
                HelpLabel.B(1f, 1f, 1f, 0.7f);
                HelpLabel.B(0.9f, 0.9f);
                HelpLabel.A(TextBlock.HorizontalAlign.Right);
            }
            else
            {
                allLoaded = false;
            }

            // LeftEdgeButton and RightEdgeButton share second and fourth floats with TopButton (10
            // and 45), just as in Desktop they share the second float 10.
            LeftEdgeButton = panel.ax().A(StringTable.GetString6168(), Widget.CommandCode.One, StringTable.FF(), StringTable.WU(),
                20f, 10f, 70f, 45f);

            if (LeftEdgeButton != null)
            {
                LeftEdgeButton.E(true);

                LeftEdgeButton.a(StringTable.Ss());
                LeftEdgeButton.B(1f, 1f, 1f, 0.7f);
                LeftEdgeButton.B(1f, 1f);
                LeftEdgeButton.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                allLoaded = false;
            }

            RightEdgeButton = panel.ax().A(StringTable.GetString6169(), Widget.CommandCode.One, StringTable.FF(), StringTable.Text174(),
                555f, 10f, 70f, 45f);

            if (RightEdgeButton != null)
            {
                RightEdgeButton.E(true);

                RightEdgeButton.a(StringTable.Ss());
                RightEdgeButton.B(1f, 1f, 1f, 0.7f);
                RightEdgeButton.B(1f, 1f);
                RightEdgeButton.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                allLoaded = false;
            }

            // Among the CommandCode.Two widgets in this layout, only BottomLabel and TopButton get
            // E(true). BottomLabel, BottomLeftButton and BottomRightButton share a second float of
            // 431 and a fourth of 45.
            BottomLabel = panel.ax().A(StringTable.Bdk(), Widget.CommandCode.Two, StringTable.aPs(), StringTable.TI(),
                150f, 431f, 340f, 45f);

            if (BottomLabel != null)
            {
                BottomLabel.E(true);

                BottomLabel.a(StringTable.Ss());
                BottomLabel.B(1f, 1f, 1f, 0.7f);
                BottomLabel.B(0.9f, 0.9f);
                BottomLabel.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                allLoaded = false;
            }

            BottomLeftButton = panel.ax().A(StringTable.BBy(), Widget.CommandCode.One, StringTable.FF(), StringTable.WU(),
                80f, 431f, 70f, 45f);

            if (BottomLeftButton != null)
            {
                BottomLeftButton.E(true);

                BottomLeftButton.a(StringTable.Ss());
                BottomLeftButton.B(1f, 1f, 1f, 0.7f);
                BottomLeftButton.B(1f, 1f);
                BottomLeftButton.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                allLoaded = false;
            }

            BottomRightButton = panel.ax().A(StringTable.BBW(), Widget.CommandCode.One, StringTable.FF(), StringTable.Text174(),
                490f, 431f, 70f, 45f);

            if (BottomRightButton != null)
            {
                BottomRightButton.E(true);

                BottomRightButton.a(StringTable.Ss());
                BottomRightButton.B(1f, 1f, 1f, 0.7f);
                BottomRightButton.B(1f, 1f);
                BottomRightButton.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                allLoaded = false;
            }

            // The center group's floats differ from Desktop here: CenterPanel uses 280, 195, 345,
            // 85. Its styling is the same as in every layout.
            CenterPanel = panel.ax().A(StringTable.GetString6170(), Widget.CommandCode.Two, StringTable.aPO(), StringTable.Text29(),
                280f, 195f, 345f, 85f);

            if (CenterPanel != null)
            {
                CenterPanel.a(StringTable.Ss());
                CenterPanel.B(1f, 1f, 1f, 0.75f);
                CenterPanel.B(1.3f, 1.42f);
                CenterPanel.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                allLoaded = false;
            }

            // CenterLabel and CenterSubLabel share first float 295 and third 315, which are 15
            // more and 30 less than CenterPanel's 280 and 345.
            CenterLabel = panel.ax().A(StringTable.GetString6171(), Widget.CommandCode.Two, StringTable.aCb(), StringTable.GetString6172(),
                295f, 200f, 315f, 30f);

            if (CenterLabel != null)
            {
                CenterLabel.a(StringTable.Ss());
                CenterLabel.B(1f, 1f, 1f, 0.75f);
                CenterLabel.B(1.3f, 1.42f);
                CenterLabel.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                allLoaded = false;
            }

            CenterSubLabel = panel.ax().A(StringTable.GetString6173(), Widget.CommandCode.Two, StringTable.aPs(), StringTable.Text29(),
                295f, 240f, 315f, 30f);

            if (CenterSubLabel != null)
            {
                CenterSubLabel.a(StringTable.Ss());
                CenterSubLabel.B(1f, 1f, 1f, 0.75f);
                CenterSubLabel.B(1.3f, 1.42f);
                CenterSubLabel.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                allLoaded = false;
            }


            // Makes the same single failure log call as the other Create*Controls methods. Any
            // widget that was created remains in its field.
            if (!allLoaded)
            {
                Log.e(StringTable.aRW());
                return false;
            }

            return true;
        }


        /// <summary>
        /// Runs the same steps as BuildDesktop, including the (0, 0, 0, 1) panel values, with the
        /// PhoneLandscape layout and controls. workspace must not be null.
        /// </summary>
        public Panel BuildPhoneLandscape(Workspace workspace)
        {
            RootPanel = null;

            // Identical options again. Only the layout value and the controls differ from the
            // Desktop build.
            Panel.PageOptions options = new Panel.PageOptions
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


            // Called before AddPanel. When ResolveHost chose this layout, the same value was
            // already set there.
            workspace.SetLayout(DeviceProfile.Layout.PhoneLandscape);


            RootPanel = workspace.AddPanel(StringTable.aRt(), ref options);

            if (RootPanel == null)
            {
                Log.e(StringTable.aRU());
                return null;
            }

            // Same values as BuildDesktop, unlike PhonePortrait's (1, 1, 1, 1).
            RootPanel.A(0f, 0f, 0f, 1f);

            RootPanel.A(1f, 1f);

            RootPanel.A(TextBlock.HorizontalAlign.Left);

            RootPanel.B(0f, 0f);

            // A partial failure is logged and RootPanel is still returned.
            if (!CreatePhoneLandscapeControls(RootPanel))
            {
                Log.e(StringTable.aRu());
            }

            RootPanel.A(this);

            return RootPanel;
        }


        /// <summary>
        /// Builds the sixteen widgets with PhoneLandscape floats. Only LeftEdgeButton gets E(true),
        /// and SubtitleLabel and HelpLabel pass aPM and are centered. Returns true only when all
        /// sixteen were created.
        /// </summary>
        public bool CreatePhoneLandscapeControls(Panel panel)
        {
            TitleLabel = null;
            MainImage = null;

            TopButton = null;
            LeftButton = null;
            RightButton = null;
            FarRightButton = null;

            SubtitleLabel = null;
            HelpLabel = null;
            LeftEdgeButton = null;
            RightEdgeButton = null;
            BottomLabel = null;
            BottomLeftButton = null;
            BottomRightButton = null;

            CenterPanel = null;
            CenterLabel = null;
            CenterSubLabel = null;


            if (panel == null)
            {
                Log.e(StringTable.GR());
                return false;
            }


            bool allLoaded = true;

            // TitleLabel's fourth float (470) is larger than its third (305) here, the reverse of
            // the Desktop and portrait values for this widget.
            TitleLabel = panel.ax().A(StringTable.BDE(), Widget.CommandCode.Two, StringTable.aPI(), StringTable.Text29(),
                5f, 5f, 305f, 470f);

            if (TitleLabel != null)
            {
                TitleLabel.a(StringTable.Ss());
                TitleLabel.B(1f, 1f, 1f, 1f);
                TitleLabel.B(1.8f, 2.3f);
                TitleLabel.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                allLoaded = false;
            }

            MainImage = panel.ax().A(StringTable.aRV(), Widget.CommandCode.Two, StringTable.aPI(), StringTable.Text29(),
                330f, 120f, 300f, 245f);

            if (MainImage != null)
            {
                MainImage.a(StringTable.Ss());
                MainImage.B(1f, 1f, 1f, 1f);
                MainImage.B(1.8f, 2.3f);
                MainImage.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                allLoaded = false;
            }


            // Widgets along the left in this layout share a first float of 15: TopButton, the
            // three row buttons, SubtitleLabel, HelpLabel and LeftEdgeButton. All of these except
            // LeftEdgeButton also share a third float of 285.
            TopButton = panel.ax().A(StringTable.GetString6161(), Widget.CommandCode.Two, StringTable.aPO(), StringTable.Text29(),
                15f, 10f, 285f, 60f);

            if (TopButton != null)
            {
                TopButton.a(StringTable.Ss());
                TopButton.B(1f, 1f, 1f, 0.7f);
                TopButton.B(1f, 1f);
                TopButton.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                allLoaded = false;
            }

            // LeftButton, RightButton and FarRightButton share their first, third and fourth
            // floats. Their second float steps by 65: 280, 345, 410.
            LeftButton = panel.ax().A(StringTable.Bay(), Widget.CommandCode.One, StringTable.FF(), StringTable.GetString6162(),
                15f, 280f, 285f, 55f);

            if (LeftButton != null)
            {
                LeftButton.a(StringTable.Ss());
                LeftButton.B(1f, 1f, 1f, 0.7f);
                LeftButton.B(1f, 1f);
                LeftButton.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                allLoaded = false;
            }

            RightButton = panel.ax().A(StringTable.GetString6163(), Widget.CommandCode.One, StringTable.FF(), StringTable.GetString6164(),
                15f, 345f, 285f, 55f);

            if (RightButton != null)
            {
                RightButton.a(StringTable.Ss());
                RightButton.B(1f, 1f, 1f, 0.7f);
                RightButton.B(1f, 1f);
                RightButton.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                allLoaded = false;
            }

            FarRightButton = panel.ax().A(StringTable.Gt(), Widget.CommandCode.One, StringTable.FF(), StringTable.BdI(),
                15f, 410f, 285f, 55f);

            if (FarRightButton != null)
            {
                FarRightButton.a(StringTable.Ss());
                FarRightButton.B(1f, 1f, 1f, 0.7f);
                FarRightButton.B(1f, 1f);
                FarRightButton.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                allLoaded = false;
            }

            // Passes aPM instead of aCb and uses Center alignment for SubtitleLabel and HelpLabel.
            // Desktop and the portrait layouts use aCb with Left and Right.
            SubtitleLabel = panel.ax().A(StringTable.avA(), Widget.CommandCode.Two, StringTable.aPM(), StringTable.GetString6165(),
                15f, 145f, 285f, 55f);

            if (SubtitleLabel != null)
            {
                SubtitleLabel.a(StringTable.Ss());
                SubtitleLabel.B(1f, 1f, 1f, 0.7f);
                SubtitleLabel.B(0.9f, 0.9f);
                SubtitleLabel.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                allLoaded = false;
            }

            HelpLabel = panel.ax().A(StringTable.GetString6166(), Widget.CommandCode.Two, StringTable.aPM(), StringTable.GetString6167(),
                15f, 205f, 285f, 55f);

            if (HelpLabel != null)
            {
                HelpLabel.a(StringTable.Ss());
                HelpLabel.B(1f, 1f, 1f, 0.7f);
                HelpLabel.B(0.9f, 0.9f);
                HelpLabel.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                allLoaded = false;
            }


            LeftEdgeButton = panel.ax().A(StringTable.GetString6168(), Widget.CommandCode.One, StringTable.FF(), StringTable.WU(),
                15f, 75f, 50f, 50f);

            if (LeftEdgeButton != null)
            {
                // The only E(true) call in this layout.
                LeftEdgeButton.E(true);

                LeftEdgeButton.a(StringTable.Ss());
                LeftEdgeButton.B(1f, 1f, 1f, 0.7f);
                LeftEdgeButton.B(1f, 1f);
                LeftEdgeButton.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                allLoaded = false;
            }

            RightEdgeButton = panel.ax().A(StringTable.GetString6169(), Widget.CommandCode.One, StringTable.FF(), StringTable.Text174(),
                250f, 75f, 50f, 55f);

            if (RightEdgeButton != null)
            {
                RightEdgeButton.a(StringTable.Ss());
                RightEdgeButton.B(1f, 1f, 1f, 0.7f);
                RightEdgeButton.B(1f, 1f);
                RightEdgeButton.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                allLoaded = false;
            }


            // BottomLabel, BottomLeftButton and BottomRightButton share a second float of 375 and
            // a fourth of 55. The two buttons use first floats 330 and 580, either side of the
            // label's 385.
            BottomLabel = panel.ax().A(StringTable.Bdk(), Widget.CommandCode.Two, StringTable.aPs(), StringTable.TI(),
                385f, 375f, 190f, 55f);

            if (BottomLabel != null)
            {
                BottomLabel.a(StringTable.Ss());
                BottomLabel.B(1f, 1f, 1f, 0.7f);
                BottomLabel.B(0.9f, 0.9f);
                BottomLabel.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                allLoaded = false;
            }

            BottomLeftButton = panel.ax().A(StringTable.BBy(), Widget.CommandCode.One, StringTable.FF(), StringTable.WU(),
                330f, 375f, 50f, 55f);

            if (BottomLeftButton != null)
            {
                BottomLeftButton.a(StringTable.Ss());
                BottomLeftButton.B(1f, 1f, 1f, 0.7f);
                BottomLeftButton.B(1f, 1f);
                BottomLeftButton.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                allLoaded = false;
            }

            BottomRightButton = panel.ax().A(StringTable.BBW(), Widget.CommandCode.One, StringTable.FF(), StringTable.Text174(),
                580f, 375f, 50f, 55f);

            if (BottomRightButton != null)
            {
                BottomRightButton.a(StringTable.Ss());
                BottomRightButton.B(1f, 1f, 1f, 0.7f);
                BottomRightButton.B(1f, 1f);
                BottomRightButton.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                allLoaded = false;
            }

            // CenterLabel and CenterSubLabel share first float 340 and third 280, which are 10
            // more and 20 less than CenterPanel's 330 and 300.
            CenterPanel = panel.ax().A(StringTable.GetString6170(), Widget.CommandCode.Two, StringTable.aPO(), StringTable.Text29(),
                330f, 10f, 300f, 100f);

            if (CenterPanel != null)
            {
                CenterPanel.a(StringTable.Ss());
                CenterPanel.B(1f, 1f, 1f, 0.75f);
                CenterPanel.B(1.3f, 1.42f);
                CenterPanel.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                allLoaded = false;
            }

            CenterLabel = panel.ax().A(StringTable.GetString6171(), Widget.CommandCode.Two, StringTable.aCb(), StringTable.GetString6172(),
                340f, 20f, 280f, 30f);

            if (CenterLabel != null)
            {
                CenterLabel.a(StringTable.Ss());
                CenterLabel.B(1f, 1f, 1f, 0.75f);
                CenterLabel.B(1.3f, 1.42f);
                CenterLabel.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                allLoaded = false;
            }

            CenterSubLabel = panel.ax().A(StringTable.GetString6173(), Widget.CommandCode.Two, StringTable.aPs(), StringTable.Text29(),
                340f, 65f, 280f, 30f);

            if (CenterSubLabel != null)
            {
                CenterSubLabel.a(StringTable.Ss());
                CenterSubLabel.B(1f, 1f, 1f, 0.75f);
                CenterSubLabel.B(1.3f, 1.42f);
                CenterSubLabel.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                allLoaded = false;
            }


            // A single log call covers every missing widget, as in the other layouts.
            if (!allLoaded)
            {
                Log.e(StringTable.aRW());
                return false;
            }

            return true;
        }


        /// <summary>
        /// Runs the same steps as BuildDesktop, with the TabletPortrait layout and controls.
        /// overlay is the workspace that gets tagged and receives the panel. The root panel gets
        /// (0, 0, 0, 0), (0, 0) and Center instead of the Desktop values.
        /// </summary>
        public Panel BuildTabletPortrait(Workspace overlay)
        {
            RootPanel = null;

            // Identical to the other four PageOptions copies.
            Panel.PageOptions options = new Panel.PageOptions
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


            // overlay is dereferenced here without a null check, so it must not be null.
            overlay.SetLayout(DeviceProfile.Layout.TabletPortrait);


            RootPanel = overlay.AddPanel(StringTable.aRt(), ref options);

            if (RootPanel == null)
            {
                Log.e(StringTable.aRU());
                return null;
            }

            // Both tablet builds pass these zero values and Center alignment. The Desktop and
            // phone builds pass (1, 1) and Left in the next two calls.
            RootPanel.A(0f, 0f, 0f, 0f);

            RootPanel.A(0f, 0f);

            RootPanel.A(TextBlock.HorizontalAlign.Center);

            RootPanel.B(0f, 0f);

            // Partial failures are logged, and RootPanel is returned regardless.
            if (!CreateTabletPortraitControls(RootPanel))
            {
                Log.e(StringTable.aRu());
            }

            RootPanel.A(this);

            return RootPanel;
        }


        /// <summary>
        /// Builds the sixteen widgets with TabletPortrait floats. It calls E(true) on thirteen of
        /// them, every widget except TitleLabel, MainImage and CenterPanel. Returns true only when
        /// all sixteen were created.
        /// </summary>
        public bool CreateTabletPortraitControls(Panel panel)
        {
            TitleLabel = null;
            MainImage = null;

            TopButton = null;
            LeftButton = null;
            RightButton = null;
            FarRightButton = null;

            SubtitleLabel = null;
            HelpLabel = null;
            LeftEdgeButton = null;
            RightEdgeButton = null;
            BottomLabel = null;
            BottomLeftButton = null;
            BottomRightButton = null;

            CenterPanel = null;
            CenterLabel = null;
            CenterSubLabel = null;


            if (panel == null)
            {
                Log.e(StringTable.GR());
                return false;
            }


            bool allLoaded = true;

            // As in PhonePortrait, TitleLabel starts at 0, 0 with a third float of 640. Its fourth
            // float is 125 here against 150 there.
            TitleLabel = panel.ax().A(StringTable.BDE(), Widget.CommandCode.Two, StringTable.aPI(), StringTable.Text29(),
                0f, 0f, 640f, 125f);

            if (TitleLabel != null)
            {
                TitleLabel.a(StringTable.Ss());
                TitleLabel.B(1f, 1f, 1f, 1f);
                TitleLabel.B(1.8f, 2.3f);
                TitleLabel.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                allLoaded = false;
            }


            MainImage = panel.ax().A(StringTable.aRV(), Widget.CommandCode.Two, StringTable.aPI(), StringTable.Text29(),
                90f, 140f, 460f, 295f);

            if (MainImage != null)
            {
                MainImage.a(StringTable.Ss());
                MainImage.B(1f, 1f, 1f, 1f);
                MainImage.B(1.8f, 2.3f);
                MainImage.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                allLoaded = false;
            }


            // TopButton shares a second float of 10 with LeftEdgeButton and RightEdgeButton. All
            // three use a fourth float of 30, the same as the row buttons below.
            TopButton = panel.ax().A(StringTable.GetString6161(), Widget.CommandCode.Two, StringTable.aPO(), StringTable.Text29(),
                95f, 10f, 450f, 30f);

            if (TopButton != null)
            {
                TopButton.E(true);

                TopButton.a(StringTable.Ss());
                TopButton.B(1f, 1f, 1f, 0.7f);
                TopButton.B(1f, 1f);
                TopButton.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                allLoaded = false;
            }

            LeftButton = panel.ax().A(StringTable.Bay(), Widget.CommandCode.One, StringTable.FF(), StringTable.GetString6162(),
                15f, 85f, 150f, 30f);

            if (LeftButton != null)
            {
                LeftButton.E(true);

                LeftButton.a(StringTable.Ss());
                LeftButton.B(1f, 1f, 1f, 0.7f);
                LeftButton.B(1f, 1f);
                LeftButton.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                allLoaded = false;
            }

            // RightButton's first float, 242.5, is the only fractional float in any of the five
            // layouts.
            RightButton = panel.ax().A(StringTable.GetString6163(), Widget.CommandCode.One, StringTable.FF(), StringTable.GetString6164(),
                242.5f, 85f, 210f, 30f);

            if (RightButton != null)
            {
                RightButton.E(true);

                RightButton.a(StringTable.Ss());
                RightButton.B(1f, 1f, 1f, 0.7f);
                RightButton.B(1f, 1f);
                RightButton.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                allLoaded = false;
            }

            FarRightButton = panel.ax().A(StringTable.Gt(), Widget.CommandCode.One, StringTable.FF(), StringTable.BdI(),
                530f, 85f, 95f, 30f);

            if (FarRightButton != null)
            {
                FarRightButton.E(true);

                FarRightButton.a(StringTable.Ss());
                FarRightButton.B(1f, 1f, 1f, 0.7f);
                FarRightButton.B(1f, 1f);
                FarRightButton.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                allLoaded = false;
            }

            SubtitleLabel = panel.ax().A(StringTable.avA(), Widget.CommandCode.Two, StringTable.aCb(), StringTable.GetString6165(),
                95f, 50f, 360f, 30f);

            if (SubtitleLabel != null)
            {
                // SubtitleLabel and HelpLabel receive E(true) only in this layout. Their floats
                // share a second value of 50.
                SubtitleLabel.E(true);

                SubtitleLabel.a(StringTable.Ss());
                SubtitleLabel.B(1f, 1f, 1f, 0.7f);
                SubtitleLabel.B(0.9f, 0.9f);
                SubtitleLabel.A(TextBlock.HorizontalAlign.Left);
            }
            else
            {
                allLoaded = false;
            }

            HelpLabel = panel.ax().A(StringTable.GetString6166(), Widget.CommandCode.Two, StringTable.aCb(), StringTable.GetString6167(),
                455f, 50f, 90f, 30f);

            if (HelpLabel != null)
            {
                HelpLabel.E(true);

                HelpLabel.a(StringTable.Ss());
                HelpLabel.B(1f, 1f, 1f, 0.7f);
                HelpLabel.B(0.9f, 0.9f);
                HelpLabel.A(TextBlock.HorizontalAlign.Right);
            }
            else
            {
                allLoaded = false;
            }

            LeftEdgeButton = panel.ax().A(StringTable.GetString6168(), Widget.CommandCode.One, StringTable.FF(), StringTable.WU(),
                20f, 10f, 65f, 30f);

            if (LeftEdgeButton != null)
            {
                LeftEdgeButton.E(true);

                LeftEdgeButton.a(StringTable.Ss());
                LeftEdgeButton.B(1f, 1f, 1f, 0.7f);
                LeftEdgeButton.B(1f, 1f);
                LeftEdgeButton.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                allLoaded = false;
            }

            RightEdgeButton = panel.ax().A(StringTable.GetString6169(), Widget.CommandCode.One, StringTable.FF(), StringTable.Text174(),
                560f, 10f, 65f, 30f);

            if (RightEdgeButton != null)
            {
                RightEdgeButton.E(true);

                RightEdgeButton.a(StringTable.Ss());
                RightEdgeButton.B(1f, 1f, 1f, 0.7f);
                RightEdgeButton.B(1f, 1f);
                RightEdgeButton.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                allLoaded = false;
            }

            // BottomLabel, BottomLeftButton and BottomRightButton share a second float of 440, the
            // same value Desktop uses for this row.
            BottomLabel = panel.ax().A(StringTable.Bdk(), Widget.CommandCode.Two, StringTable.aPs(), StringTable.TI(),
                160f, 440f, 320f, 30f);

            if (BottomLabel != null)
            {
                BottomLabel.E(true);

                BottomLabel.a(StringTable.Ss());
                BottomLabel.B(1f, 1f, 1f, 0.7f);
                BottomLabel.B(0.9f, 0.9f);
                BottomLabel.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                allLoaded = false;
            }

            BottomLeftButton = panel.ax().A(StringTable.BBy(), Widget.CommandCode.One, StringTable.FF(), StringTable.WU(),
                90f, 440f, 65f, 30f);

            if (BottomLeftButton != null)
            {
                BottomLeftButton.E(true);

                BottomLeftButton.a(StringTable.Ss());
                BottomLeftButton.B(1f, 1f, 1f, 0.7f);
                BottomLeftButton.B(1f, 1f);
                BottomLeftButton.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                allLoaded = false;
            }

            BottomRightButton = panel.ax().A(StringTable.BBW(), Widget.CommandCode.One, StringTable.FF(), StringTable.Text174(),
                485f, 440f, 65f, 30f);

            if (BottomRightButton != null)
            {
                BottomRightButton.E(true);

                BottomRightButton.a(StringTable.Ss());
                BottomRightButton.B(1f, 1f, 1f, 0.7f);
                BottomRightButton.B(1f, 1f);
                BottomRightButton.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                allLoaded = false;
            }

            CenterPanel = panel.ax().A(StringTable.GetString6170(), Widget.CommandCode.Two, StringTable.aPO(), StringTable.Text29(),
                320f, 135f, 295f, 80f);

            // The center group keeps exactly the Desktop floats here. CenterPanel is the only
            // center widget in this layout without E(true).
            if (CenterPanel != null)
            {
                CenterPanel.a(StringTable.Ss());
                CenterPanel.B(1f, 1f, 1f, 0.75f);
                CenterPanel.B(1.3f, 1.42f);
                CenterPanel.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                allLoaded = false;
            }

            CenterLabel = panel.ax().A(StringTable.GetString6171(), Widget.CommandCode.Two, StringTable.aCb(), StringTable.GetString6172(),
                330f, 140f, 275f, 30f);

            if (CenterLabel != null)
            {
                // CenterLabel and CenterSubLabel get E(true) only in this layout.
                CenterLabel.E(true);

                CenterLabel.a(StringTable.Ss());
                CenterLabel.B(1f, 1f, 1f, 0.75f);
                CenterLabel.B(1.3f, 1.42f);
                CenterLabel.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                allLoaded = false;
            }

            CenterSubLabel = panel.ax().A(StringTable.GetString6173(), Widget.CommandCode.Two, StringTable.aPs(), StringTable.Text29(),
                330f, 175f, 275f, 30f);

            if (CenterSubLabel != null)
            {
                CenterSubLabel.E(true);

                CenterSubLabel.a(StringTable.Ss());
                CenterSubLabel.B(1f, 1f, 1f, 0.75f);
                CenterSubLabel.B(1.3f, 1.42f);
                CenterSubLabel.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                allLoaded = false;
            }


            // Makes one combined failure log call, as in the other layouts.
            if (!allLoaded)
            {
                Log.e(StringTable.aRW());
                return false;
            }

            return true;
        }


        /// <summary>
        /// Runs the same steps and root panel values as BuildTabletPortrait, with the
        /// TabletLandscape layout and controls. workspace must not be null.
        /// </summary>
        public Panel BuildTabletLandscape(Workspace workspace)
        {
            RootPanel = null;

            // The same options as every other Build* method.
            Panel.PageOptions options = new Panel.PageOptions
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


            // Called before AddPanel. Through ResolveHost's TabletLandscape branch it repeats the
            // value already set there.
            workspace.SetLayout(DeviceProfile.Layout.TabletLandscape);


            RootPanel = workspace.AddPanel(StringTable.aRt(), ref options);

            if (RootPanel == null)
            {
                Log.e(StringTable.aRU());
                return null;
            }

            // Same zero values and Center alignment as BuildTabletPortrait.
            RootPanel.A(0f, 0f, 0f, 0f);

            RootPanel.A(0f, 0f);

            RootPanel.A(TextBlock.HorizontalAlign.Center);

            RootPanel.B(0f, 0f);

            // A partial failure is logged and RootPanel is still returned.
            if (!CreateTabletLandscapeControls(RootPanel))
            {
                Log.e(StringTable.aRu());
            }

            RootPanel.A(this);

            return RootPanel;
        }


        /// <summary>
        /// Builds the sixteen widgets with TabletLandscape floats. Like Desktop, it calls E(true)
        /// on none of them. Like PhoneLandscape, it passes aPM and Center for SubtitleLabel and
        /// HelpLabel. Returns true only when all sixteen were created.
        /// </summary>
        public bool CreateTabletLandscapeControls(Panel panel)
        {
            TitleLabel = null;
            MainImage = null;

            TopButton = null;
            LeftButton = null;
            RightButton = null;
            FarRightButton = null;

            SubtitleLabel = null;
            HelpLabel = null;
            LeftEdgeButton = null;
            RightEdgeButton = null;
            BottomLabel = null;
            BottomLeftButton = null;
            BottomRightButton = null;

            CenterPanel = null;
            CenterLabel = null;
            CenterSubLabel = null;


            if (panel == null)
            {
                Log.e(StringTable.GR());
                return false;
            }


            bool allLoaded = true;

            // TitleLabel uses 5, 5 and a fourth float of 470, as in PhoneLandscape, but a third
            // float of 250 instead of 305.
            TitleLabel = panel.ax().A(StringTable.BDE(), Widget.CommandCode.Two, StringTable.aPI(), StringTable.Text29(),
                5f, 5f, 250f, 470f);

            if (TitleLabel != null)
            {
                TitleLabel.a(StringTable.Ss());
                TitleLabel.B(1f, 1f, 1f, 1f);
                TitleLabel.B(1.8f, 2.3f);
                TitleLabel.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                allLoaded = false;
            }


            MainImage = panel.ax().A(StringTable.aRV(), Widget.CommandCode.Two, StringTable.aPI(), StringTable.Text29(),
                275f, 125f, 350f, 240f);

            if (MainImage != null)
            {
                MainImage.a(StringTable.Ss());
                MainImage.B(1f, 1f, 1f, 1f);
                MainImage.B(1.8f, 2.3f);
                MainImage.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                allLoaded = false;
            }


            // TopButton, SubtitleLabel and HelpLabel share a first float of 15 and a third of 230.
            // The three row buttons below use 45 and 170 instead.
            TopButton = panel.ax().A(StringTable.GetString6161(), Widget.CommandCode.Two, StringTable.aPO(), StringTable.Text29(),
                15f, 10f, 230f, 50f);

            if (TopButton != null)
            {
                TopButton.a(StringTable.Ss());
                TopButton.B(1f, 1f, 1f, 0.7f);
                TopButton.B(1f, 1f);
                TopButton.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                allLoaded = false;
            }

            // LeftButton, RightButton and FarRightButton step their second float by 60: 300, 360,
            // 420.
            LeftButton = panel.ax().A(StringTable.Bay(), Widget.CommandCode.One, StringTable.FF(), StringTable.GetString6162(),
                45f, 300f, 170f, 45f);

            if (LeftButton != null)
            {
                LeftButton.a(StringTable.Ss());
                LeftButton.B(1f, 1f, 1f, 0.7f);
                LeftButton.B(1f, 1f);
                LeftButton.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                allLoaded = false;
            }

            RightButton = panel.ax().A(StringTable.GetString6163(), Widget.CommandCode.One, StringTable.FF(), StringTable.GetString6164(),
                45f, 360f, 170f, 45f);

            if (RightButton != null)
            {
                RightButton.a(StringTable.Ss());
                RightButton.B(1f, 1f, 1f, 0.7f);
                RightButton.B(1f, 1f);
                RightButton.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                allLoaded = false;
            }

            FarRightButton = panel.ax().A(StringTable.Gt(), Widget.CommandCode.One, StringTable.FF(), StringTable.BdI(),
                45f, 420f, 170f, 45f);

            if (FarRightButton != null)
            {
                FarRightButton.a(StringTable.Ss());
                FarRightButton.B(1f, 1f, 1f, 0.7f);
                FarRightButton.B(1f, 1f);
                FarRightButton.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                allLoaded = false;
            }

            SubtitleLabel = panel.ax().A(StringTable.avA(), Widget.CommandCode.Two, StringTable.aPM(), StringTable.GetString6165(),
                15f, 145f, 230f, 45f);

            if (SubtitleLabel != null)
            {
                SubtitleLabel.a(StringTable.Ss());
                SubtitleLabel.B(1f, 1f, 1f, 0.7f);
                SubtitleLabel.B(0.9f, 0.9f);
                SubtitleLabel.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                allLoaded = false;
            }

            HelpLabel = panel.ax().A(StringTable.GetString6166(), Widget.CommandCode.Two, StringTable.aPM(), StringTable.GetString6167(),
                15f, 195f, 230f, 45f);

            if (HelpLabel != null)
            {
                HelpLabel.a(StringTable.Ss());
                HelpLabel.B(1f, 1f, 1f, 0.7f);
                HelpLabel.B(0.9f, 0.9f);
                HelpLabel.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                allLoaded = false;
            }


            // LeftEdgeButton and RightEdgeButton share a second float of 65 and a third of 50.
            // Their first floats are 15 and 195.
            LeftEdgeButton = panel.ax().A(StringTable.GetString6168(), Widget.CommandCode.One, StringTable.FF(), StringTable.WU(),
                15f, 65f, 50f, 45f);

            if (LeftEdgeButton != null)
            {
                LeftEdgeButton.a(StringTable.Ss());
                LeftEdgeButton.B(1f, 1f, 1f, 0.7f);
                LeftEdgeButton.B(1f, 1f);
                LeftEdgeButton.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                allLoaded = false;
            }

            RightEdgeButton = panel.ax().A(StringTable.GetString6169(), Widget.CommandCode.One, StringTable.FF(), StringTable.Text174(),
                195f, 65f, 50f, 45f);

            if (RightEdgeButton != null)
            {
                RightEdgeButton.a(StringTable.Ss());
                RightEdgeButton.B(1f, 1f, 1f, 0.7f);
                RightEdgeButton.B(1f, 1f);
                RightEdgeButton.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                allLoaded = false;
            }


            // BottomLabel, BottomLeftButton and BottomRightButton share a second float of 380 and
            // a fourth of 45.
            BottomLabel = panel.ax().A(StringTable.Bdk(), Widget.CommandCode.Two, StringTable.aPs(), StringTable.TI(),
                330f, 380f, 240f, 45f);

            if (BottomLabel != null)
            {
                BottomLabel.a(StringTable.Ss());
                BottomLabel.B(1f, 1f, 1f, 0.7f);
                BottomLabel.B(0.9f, 0.9f);
                BottomLabel.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                allLoaded = false;
            }

            BottomLeftButton = panel.ax().A(StringTable.BBy(), Widget.CommandCode.One, StringTable.FF(), StringTable.WU(),
                275f, 380f, 50f, 45f);

            if (BottomLeftButton != null)
            {
                BottomLeftButton.a(StringTable.Ss());
                BottomLeftButton.B(1f, 1f, 1f, 0.7f);
                BottomLeftButton.B(1f, 1f);
                BottomLeftButton.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                allLoaded = false;
            }

            BottomRightButton = panel.ax().A(StringTable.BBW(), Widget.CommandCode.One, StringTable.FF(), StringTable.Text174(),
                575f, 380f, 50f, 45f);

            if (BottomRightButton != null)
            {
                BottomRightButton.a(StringTable.Ss());
                BottomRightButton.B(1f, 1f, 1f, 0.7f);
                BottomRightButton.B(1f, 1f);
                BottomRightButton.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                allLoaded = false;
            }



            // CenterPanel uses 300, 15 here. CenterLabel and CenterSubLabel share first float 310
            // and third 275, with second floats 20 and 55.
            CenterPanel = panel.ax().A(StringTable.GetString6170(), Widget.CommandCode.Two, StringTable.aPO(), StringTable.Text29(),
                300f, 15f, 295f, 80f);

            if (CenterPanel != null)
            {
                CenterPanel.a(StringTable.Ss());
                CenterPanel.B(1f, 1f, 1f, 0.75f);
                CenterPanel.B(1.3f, 1.42f);
                CenterPanel.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                allLoaded = false;
            }

            CenterLabel = panel.ax().A(StringTable.GetString6171(), Widget.CommandCode.Two, StringTable.aCb(), StringTable.GetString6172(),
                310f, 20f, 275f, 30f);

            if (CenterLabel != null)
            {
                CenterLabel.a(StringTable.Ss());
                CenterLabel.B(1f, 1f, 1f, 0.75f);
                CenterLabel.B(1.3f, 1.42f);
                CenterLabel.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                allLoaded = false;
            }

            CenterSubLabel = panel.ax().A(StringTable.GetString6173(), Widget.CommandCode.Two, StringTable.aPs(), StringTable.Text29(),
                310f, 55f, 275f, 30f);

            if (CenterSubLabel != null)
            {
                CenterSubLabel.a(StringTable.Ss());
                CenterSubLabel.B(1f, 1f, 1f, 0.75f);
                CenterSubLabel.B(1.3f, 1.42f);
                CenterSubLabel.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                allLoaded = false;
            }


            // One log call for any number of missing widgets. Callers find which widgets failed by
            // checking the fields.
            if (!allLoaded)
            {
                Log.e(StringTable.aRW());
                return false;
            }

            return true;
        }


        /// <summary>
        /// Sets the host, root panel and all sixteen widget fields to null. It only drops this
        /// screen's references and does not act on the workspace or panels themselves.
        /// CurrentProfile is left as it was. The constructors call it before Attach, and a later
        /// call leaves every field empty until the next ResolveHost, Build* or Create*Controls
        /// call.
        /// </summary>
        public override void A()
        {
            CurrentHost = null;
            RootPanel = null;
            TitleLabel = null;
            MainImage = null;
            TopButton = null;
            LeftButton = null;
            RightButton = null;
            FarRightButton = null;
            SubtitleLabel = null;
            HelpLabel = null;
            LeftEdgeButton = null;
            RightEdgeButton = null;
            BottomLabel = null;
            BottomLeftButton = null;
            BottomRightButton = null;
            CenterPanel = null;
            CenterLabel = null;
            CenterSubLabel = null;
        }
    }
}
