/*
 * Builds and holds the settings screen's GUI: a workspace window that holds one panel filled with
 * 33 widgets, sliders among them. Construction clears all GUI references, attaches to a
 * ScreenContext when one is given, and copies Display from xA. A(GuiManager) calls CreateWindow,
 * which picks a view factory, gets a workspace and calls CreateForm. CreateForm adds the panel and
 * calls BuildWidgets, which creates every widget in a fixed order. Failures go to Log with a
 * StringTable message and leave the related fields null, while the input and message overrides do
 * nothing.
 */
using Core;
using DeviceProfile = Core.DeviceProfile;
using App.Toolkit;
using App.Screens2;
using App.Sessions;
using Resources;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace App.Screens
{
    /// <summary>
    /// Screen for the game's Settings.
    /// </summary>
    public class SettingsView : ScreenBase
    {
        #region Fields

        /// <summary>
        /// Set to null at construction, then copied from xA.vP whenever xA is non-null, both in the
        /// constructors and in Attach; A() does not clear it, so it survives a reset.
        /// </summary>
        public DeviceProfile Display;

        /// <summary>
        /// Holds the workspace that CreateWindow obtained; CreateWindow nulls it first, so it stays
        /// null whenever that method returns null.
        /// </summary>
        public Workspace Window;
        /// <summary>
        /// The panel that CreateForm adds to the workspace and BuildWidgets fills; null until
        /// CreateForm succeeds, and null again after A().
        /// </summary>
        public Panel Form;
        /// <summary>
        /// Widget01 to Widget33 are filled by BuildWidgets in numeric order. Widget18 and Widget20
        /// come from the factory's b method as SliderControl, and Widget26, 27, 31 and 32 come as
        /// Slider from the A overload without a command code. Any field may be null after a build
        /// in which that one creation failed, so code that reads them needs a null check.
        /// </summary>
        public Widget Widget01;
        public Widget Widget02;
        public Widget Widget03;
        public Widget Widget04;
        public Widget Widget05;
        public Widget Widget06;
        public Widget Widget07;
        public Widget Widget08;
        public Widget Widget09;
        public Widget Widget10;
        public Widget Widget11;
        public Widget Widget12;
        public Widget Widget13;
        public Widget Widget14;
        public Widget Widget15;
        public Widget Widget16;
        public Widget Widget17;
        public SliderControl Widget18;
        public Widget Widget19;
        public SliderControl Widget20;
        public Widget Widget21;
        public Widget Widget22;
        public Widget Widget23;
        public Widget Widget24;
        public Widget Widget25;
        public Slider Widget26;
        public Slider Widget27;
        public Widget Widget28;
        public Widget Widget29;
        public Widget Widget30;
        public Slider Widget31;
        public Slider Widget32;
        public Widget Widget33;

        #endregion

        #region Constructors

        /// <summary>
        /// Both constructors run the same sequence after their base constructor: null Display,
        /// clear every GUI reference through A(), attach when a context is given, then read Display
        /// again from xA. A() is virtual, so a derived override would run here, before the derived
        /// constructor body.
        /// </summary>
        public SettingsView(GuiManager screenMng, ScreenContext contMng)
            : base(screenMng, contMng)
        {
            this.Display = null;
            A();
            if (contMng != null)
            {
                Attach(contMng);
            }
            // The second read of Display covers a null contMng: Attach is skipped then, and
            // Display is filled only if xA is already non-null.
            if (this.xA != null)
            {
                this.Display = this.xA.vP;
            }
        }

        /// <summary>
        /// Same sequence as the GuiManager constructor; only the base constructor call differs,
        /// taking the context alone.
        /// </summary>
        public SettingsView(ScreenContext contMng)
            : base(contMng)
        {
            this.Display = null;
            A();
            if (contMng != null)
            {
                Attach(contMng);
            }
            if (this.xA != null)
            {
                this.Display = this.xA.vP;
            }
        }

        #endregion

        #region Beginning methods

        /// <summary>
        /// Declared with new, so it hides the base member, and a call through a ScreenBase
        /// reference does not reach this method. contMng and contMng.C() must both be non-null,
        /// since both are dereferenced after the Log.B call. base.A runs with the context before xA
        /// and Display are read from contMng.C().
        /// </summary>
        public new void Attach(ScreenContext contMng)
        {
            Log.B(contMng != null && contMng.C() != null, StringTable.Text29());
            base.A(contMng);
            this.xA = contMng.C();
            this.Display = this.xA.vP;
        }

        /// <summary>
        /// Attaches, then hands the given event and this screen to contMng.A and returns its
        /// result. The ScreenBase cast picks the overload of A that takes a ScreenBase. contMng
        /// must be non-null, as Attach dereferences it.
        /// </summary>
        public bool AttachAndRun(ScreenContext contMng, InputEvent screen)
        {
            Log.B(contMng != null, StringTable.Text29());
            Attach(contMng);
            return contMng.A(screen, (ScreenBase)this);
        }

        /// <summary>
        /// This override and the next two are empty, so options, this call and messages have no
        /// effect on this screen.
        /// </summary>
        public override void A(object options)
        {
        }

        public override void a()
        {
        }

        public override void A(Message gt)
        {
        }

        /// <summary>
        /// Returns false for every control and state passed in.
        /// </summary>
        public override bool A(Widget control, Widget.PendingRequest buttonState)
        {
            return false;
        }

        /// <summary>
        /// Builds the window with the manager's own factory from l(). Returns false when screenMng
        /// is null, with StringTable.gP() passed to Log.e, or when CreateWindow returns null;
        /// otherwise returns true, with Window set.
        /// </summary>
        public override bool A(GuiManager screenMng)
        {
            if (screenMng == null)
            {
                Log.e(StringTable.gP());
                return false;
            }
            // If screenMng.l() returns null, CreateWindow calls l() again itself and returns null
            // after passing aRr to Log.e, so this check also covers a missing factory.
            if (CreateWindow(screenMng, screenMng.l()) == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns the built workspace and stores it in Window, or returns null and leaves Window
        /// null. The factory is thisMenu when given, else screenMng.l(), and the workspace comes
        /// from its A method called with StringTable.aXr().
        /// </summary>
        public Workspace CreateWindow(GuiManager screenMng, ViewFactory thisMenu)
        {
            // Cleared first so that every early return leaves Window null instead of a workspace
            // from an earlier call.
            this.Window = null;
            if (screenMng == null)
            {
                Log.e(StringTable.gP());
                return null;
            }

            ViewFactory menuFactory;
            if (thisMenu != null)
            {
                menuFactory = thisMenu;
            }
            else
            {
                menuFactory = screenMng.l();
                if (menuFactory == null)
                {
                    Log.e(StringTable.aRr());
                    return null;
                }
            }
            Workspace This_view = menuFactory.A(StringTable.aXr());
            if (This_view != null)
            {
                bool success = false;
                // The layout set here from screenMng.B() does not last: CreateForm calls
                // SetLayout(Desktop) on the same view, so after this block the view is set to
                // Desktop whatever the manager's layout.
                This_view.SetLayout(screenMng.B());

                // Both branches call CreateForm once. Desktop takes the first branch and sets
                // success, which skips the fallback, and any other layout reaches the fallback, so
                // the layout does not change what gets built.
                if (screenMng.B() == DeviceProfile.Layout.Desktop)
                {
                    CreateForm(This_view);
                    success = true;
                }

                if (!success)
                {
                    CreateForm(This_view);
                    success = true;
                }
            }
            else
            {
                Log.e(StringTable.aXS());
                return null;
            }
            // Window is set whenever the factory returned a view. CreateForm's return value is not
            // read here, so Form, not this return, shows whether the panel was built.
            this.Window = This_view;
            return This_view;
        }

        /// <summary>
        /// Rebuilds the widgets into mainMenu. As in CreateWindow, the Desktop branch and the
        /// fallback each call BuildWidgets once, so every layout builds the same set. A null panel
        /// passes a null entry to Log.b and gives false; any other panel gives true, since
        /// BuildWidgets' own result is not read.
        /// </summary>
        public bool ApplyLayout(DeviceProfile.Layout curLayout, Panel mainMenu)
        {
            if (mainMenu == null)
            {
                Log.b((Log.LogEntry)null);
                return false;
            }

            bool success = false;
            if (curLayout == DeviceProfile.Layout.Desktop)
            {
                BuildWidgets(mainMenu);
                success = true;
            }

            if (!success)
            {
                BuildWidgets(mainMenu);
                success = true;
            }

            return success;
        }

        /// <summary>
        /// Adds the settings panel to thisView, sets it up, fills it and returns it; Form holds the
        /// same panel, or null on failure. thisView must be non-null, as it is dereferenced without
        /// a check.
        /// </summary>
        public Panel CreateForm(Workspace thisView)
        {
            this.Form = null;
            // The page options go to AddPanel by ref, so it may write to them; nothing here reads
            // them afterward.
            Panel.PageOptions MgrParams = new Panel.PageOptions()
            {
                BIX = Panel.PageKind.Standard,
                BIx = 0.0f,
                BIY = 0.0f,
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
                Bih = null,
            };
            // Setting Desktop here overrides the layout CreateWindow applied just before, so the
            // panel is always added to a view set to Desktop.
            thisView.SetLayout(DeviceProfile.Layout.Desktop);
            this.Form = thisView.AddPanel(StringTable.aRt(), ref MgrParams);
            // On a null panel, aRU goes to Log.e and null is returned before any widget is built,
            // leaving the widget fields as A() or an earlier build left them.
            if (this.Form == null)
            {
                Log.e(StringTable.aRU());
                return null;
            }
            this.Form.A(1f, 1f, 1f, 1f);
            this.Form.A(1f, 1f);
            this.Form.A(TextBlock.HorizontalAlign.Left);
            this.Form.B(0.0f, 0.0f);
            // A failed widget build only goes to Log.e: the panel still receives this screen and
            // is returned, so callers can get a Form with some null widget fields.
            if (!BuildWidgets(this.Form))
            {
                Log.e(StringTable.aRu());
            }
            // Called after BuildWidgets, so the panel receives this screen only once its widgets
            // exist.
            this.Form.A(this);
            return this.Form;
        }

        /// <summary>
        /// Creates all 33 widgets on mainMenu through the factory from mainMenu.ax(), styling each
        /// right after it is created. Returns false if mainMenu is null or any creation returned
        /// null, and true only when all 33 exist.
        /// </summary>
        public bool BuildWidgets(Panel mainMenu)
        {
            // All widget fields are cleared before the null check, so a failed or partial build
            // never leaves a widget from an earlier build beside new ones.
            this.Widget01 = null;
            this.Widget02 = null;
            this.Widget03 = null;
            this.Widget04 = null;
            this.Widget05 = null;
            this.Widget06 = null;
            this.Widget07 = null;
            this.Widget08 = null;
            this.Widget09 = null;
            this.Widget10 = null;
            this.Widget11 = null;
            this.Widget12 = null;
            this.Widget13 = null;
            this.Widget14 = null;
            this.Widget15 = null;
            this.Widget16 = null;
            this.Widget17 = null;
            this.Widget18 = null;
            this.Widget19 = null;
            this.Widget20 = null;
            this.Widget21 = null;
            this.Widget22 = null;
            this.Widget23 = null;
            this.Widget24 = null;
            this.Widget25 = null;
            this.Widget26 = null;
            this.Widget27 = null;
            this.Widget28 = null;
            this.Widget29 = null;
            this.Widget30 = null;
            this.Widget31 = null;
            this.Widget32 = null;
            this.Widget33 = null;
            if (mainMenu == null)
            {
                Log.e(StringTable.GR());
                return false;
            }
            // success only goes from true to false. A null widget does not stop the build: the
            // rest are still created and styled, and a single report comes at the end.
            bool success = true;
            // Each call of A here takes a string, a command code, two more strings and four
            // numbers. Every created widget then gets a(StringTable.Ss()), a four-value B call
            // ending in 0.7f, a two-value B call and an alignment.
            this.Widget01 = mainMenu.ax().A(StringTable.aRV(), Widget.CommandCode.Two, StringTable.aPI(), StringTable.Text29(), 20, 105, 290, 320);
            if (this.Widget01 != null)
            {
                this.Widget01.a(StringTable.Ss());
                this.Widget01.B(1f, 1f, 1f, 0.7f);
                this.Widget01.B(1f, 1f);
                this.Widget01.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                success = false;
            }
            // Widget02, Widget03 and Widget04 are the only widgets that get E(true).
            this.Widget02 = mainMenu.ax().A(StringTable.aXs(), Widget.CommandCode.Two, StringTable.aCb(), StringTable.aXT(), 56.27f, 110, 212.45f, 20f);
            if (this.Widget02 != null)
            {
                this.Widget02.E(true);
                this.Widget02.a(StringTable.Ss());
                this.Widget02.B(1f, 1f, 1f, 0.7f);
                this.Widget02.B(1f, 1f);
                this.Widget02.A(TextBlock.HorizontalAlign.Center);
                this.Widget02.C(StringTable.aXt());
            }
            else
            {
                success = false;
            }
            this.Widget03 = mainMenu.ax().A(StringTable.aXU(), Widget.CommandCode.Nine, StringTable.FF(), StringTable.Text29(), 25f, 135f, 275f, 20f);
            if (this.Widget03 != null)
            {
                this.Widget03.E(true);
                this.Widget03.a(StringTable.Ss());
                this.Widget03.B(1f, 1f, 1f, 0.7f);
                this.Widget03.B(1f, 1f);
                this.Widget03.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                success = false;
            }
            this.Widget04 = mainMenu.ax().A(StringTable.aXu(), Widget.CommandCode.One, StringTable.FF(), StringTable.Sx(), 285, 105, 25f, 20f);
            if (this.Widget04 != null)
            {
                this.Widget04.E(true);
                this.Widget04.a(StringTable.Ss());
                this.Widget04.B(1f, 1f, 1f, 0.7f);
                this.Widget04.B(1f, 1f);
                this.Widget04.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                success = false;
            }
            // Widget05 starts a repeated pairing: a command code Two widget with
            // StringTable.aCb(), right alignment, B(0.75f, 0.9f) and a C call, followed by a
            // widget with the same second number, 170 here, that rises by 20 per pair.
            this.Widget05 = mainMenu.ax().A(StringTable.aXV(), Widget.CommandCode.Two, StringTable.aCb(), StringTable.aXi(), 25, 170, 70, 15);
            if (this.Widget05 != null)
            {
                this.Widget05.a(StringTable.Ss());
                this.Widget05.B(1f, 1f, 1f, 0.7f);
                this.Widget05.B(0.75f, 0.9f);
                this.Widget05.A(TextBlock.HorizontalAlign.Right);
                this.Widget05.C(StringTable.aXv());
            }
            else
            {
                success = false;
            }
            this.Widget06 = mainMenu.ax().A(StringTable.aXW(), Widget.CommandCode.Nine, StringTable.FF(), StringTable.Text29(), 100, 170, 200, 15);
            if (this.Widget06 != null)
            {
                this.Widget06.a(StringTable.Ss());
                this.Widget06.B(1f, 1f, 1f, 0.7f);
                this.Widget06.B(0.75f, 0.9f);
                this.Widget06.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                success = false;
            }
            this.Widget07 = mainMenu.ax().A(StringTable.aTk(), Widget.CommandCode.Two, StringTable.aCb(), StringTable.dm(), 25, 190, 70, 15);
            if (this.Widget07 != null)
            {
                this.Widget07.a(StringTable.Ss());
                this.Widget07.B(1f, 1f, 1f, 0.7f);
                this.Widget07.B(0.75f, 0.9f);
                this.Widget07.A(TextBlock.HorizontalAlign.Right);
                this.Widget07.C(StringTable.aXw());
            }
            else
            {
                success = false;
            }
            this.Widget08 = mainMenu.ax().A(StringTable.dm(), Widget.CommandCode.Nine, StringTable.FF(), StringTable.Text29(), 100, 190, 200, 15);
            if (this.Widget08 != null)
            {
                this.Widget08.a(StringTable.Ss());
                this.Widget08.B(1f, 1f, 1f, 0.7f);
                this.Widget08.B(0.75f, 0.9f);
                this.Widget08.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                success = false;
            }
            this.Widget09 = mainMenu.ax().A(StringTable.aXX(), Widget.CommandCode.Two, StringTable.aCb(), StringTable.aXx(), 25, 210, 70, 15);
            if (this.Widget09 != null)
            {
                this.Widget09.a(StringTable.Ss());
                this.Widget09.B(1f, 1f, 1f, 0.7f);
                this.Widget09.B(0.75f, 0.9f);
                this.Widget09.A(TextBlock.HorizontalAlign.Right);
                this.Widget09.C(StringTable.aXY());
            }
            else
            {
                success = false;
            }
            // Widget10 and Widget11 are both created with 100 and 210 as their first two numbers,
            // and Widget16 below also uses 210, so three widgets share that second number with
            // Widget09.
            this.Widget10 = mainMenu.ax().A(StringTable.aDh(), Widget.CommandCode.One, StringTable.aPu(), StringTable.Text29(), 100, 210, 135, 15);
            if (this.Widget10 != null)
            {
                this.Widget10.a(StringTable.Ss());
                this.Widget10.B(1f, 1f, 1f, 0.7f);
                this.Widget10.B(0.75f, 0.9f);
                this.Widget10.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                success = false;
            }
            this.Widget11 = mainMenu.ax().A(StringTable.aXy(), Widget.CommandCode.Seven, StringTable.FF(), StringTable.aud(), 100, 210, 200, 15);
            if (this.Widget11 != null)
            {
                this.Widget11.a(StringTable.Ss());
                this.Widget11.B(1f, 1f, 1f, 0.7f);
                this.Widget11.B(0.75f, 0.9f);
                this.Widget11.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                success = false;
            }
            this.Widget12 = mainMenu.ax().A(StringTable.aXZ(), Widget.CommandCode.Two, StringTable.aCb(), StringTable.aXz(), 25, 230, 70, 15);
            if (this.Widget12 != null)
            {
                this.Widget12.a(StringTable.Ss());
                this.Widget12.B(1f, 1f, 1f, 0.7f);
                this.Widget12.B(0.75f, 0.9f);
                this.Widget12.A(TextBlock.HorizontalAlign.Right);
                this.Widget12.C(StringTable.axA());
            }
            else
            {
                success = false;
            }
            this.Widget13 = mainMenu.ax().A(StringTable.axa(), Widget.CommandCode.Nine, StringTable.FF(), StringTable.Text29(), 100, 230, 200, 15);
            if (this.Widget13 != null)
            {
                this.Widget13.a(StringTable.Ss());
                this.Widget13.B(1f, 1f, 1f, 0.7f);
                this.Widget13.B(0.75f, 0.9f);
                this.Widget13.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                success = false;
            }
            this.Widget14 = mainMenu.ax().A(StringTable.axB(), Widget.CommandCode.Two, StringTable.aCb(), StringTable.axb(), 25, 250, 70, 15);
            if (this.Widget14 != null)
            {
                this.Widget14.a(StringTable.Ss());
                this.Widget14.B(1f, 1f, 1f, 0.7f);
                this.Widget14.B(0.75f, 0.9f);
                this.Widget14.A(TextBlock.HorizontalAlign.Right);
                this.Widget14.C(StringTable.axC());
            }
            else
            {
                success = false;
            }
            this.Widget15 = mainMenu.ax().A(StringTable.axb(), Widget.CommandCode.Nine, StringTable.FF(), StringTable.Text29(), 100, 250, 200, 15);
            if (this.Widget15 != null)
            {
                this.Widget15.a(StringTable.Ss());
                this.Widget15.B(1f, 1f, 1f, 0.7f);
                this.Widget15.B(0.75f, 0.9f);
                this.Widget15.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                success = false;
            }
            // Widget16 is the only command code One widget that also gets a C call.
            this.Widget16 = mainMenu.ax().A(StringTable.axc(), Widget.CommandCode.One, StringTable.FF(), StringTable.axD(), 245, 210, 55, 15);
            if (this.Widget16 != null)
            {
                this.Widget16.a(StringTable.Ss());
                this.Widget16.B(1f, 1f, 1f, 0.7f);
                this.Widget16.B(0.75f, 0.9f);
                this.Widget16.A(TextBlock.HorizontalAlign.Center);
                this.Widget16.C(StringTable.axd());
            }
            else
            {
                success = false;
            }
            // Widget17 and Widget19 use 30 as their last number, where the other paired widgets
            // use 15; the sliders created after each of them use 30 as well.
            this.Widget17 = mainMenu.ax().A(StringTable.axE(), Widget.CommandCode.Two, StringTable.aCb(), StringTable.axe(), 25, 270, 70, 30);
            if (this.Widget17 != null)
            {
                this.Widget17.a(StringTable.Ss());
                this.Widget17.B(1f, 1f, 1f, 0.7f);
                this.Widget17.B(0.75f, 0.9f);
                this.Widget17.A(TextBlock.HorizontalAlign.Right);
                this.Widget17.C(StringTable.axF());
            }
            else
            {
                success = false;
            }
            // The sliders come from a different factory method (b) with no command code. The cast
            // on the alignment call selects the Widget alignment method for the slider.
            this.Widget18 = mainMenu.ax().b(StringTable.axf(), StringTable.FF(), StringTable.Text26(), 100, 270, 200, 30);
            if (this.Widget18 != null)
            {
                this.Widget18.a(StringTable.Ss());
                this.Widget18.B(1f, 1f, 1f, 0.7f);
                this.Widget18.B(0.75f, 0.9f);
                ((Widget)this.Widget18).A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                success = false;
            }
            this.Widget19 = mainMenu.ax().A(StringTable.axG(), Widget.CommandCode.Two, StringTable.aCb(), StringTable.axg(), 25, 305, 70, 30);
            if (this.Widget19 != null)
            {
                this.Widget19.a(StringTable.Ss());
                this.Widget19.B(1f, 1f, 1f, 0.7f);
                this.Widget19.B(0.75f, 0.9f);
                this.Widget19.A(TextBlock.HorizontalAlign.Right);
                this.Widget19.C(StringTable.axH());
            }
            else
            {
                success = false;
            }
            this.Widget20 = mainMenu.ax().b(StringTable.axh(), StringTable.FF(), StringTable.Text26(), 100, 305, 200, 30);
            if (this.Widget20 != null)
            {
                this.Widget20.a(StringTable.Ss());
                this.Widget20.B(1f, 1f, 1f, 0.7f);
                this.Widget20.B(0.75f, 0.9f);
                ((Widget)this.Widget20).A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                success = false;
            }
            this.Widget21 = mainMenu.ax().A(StringTable.axI(), Widget.CommandCode.Two, StringTable.aCb(), StringTable.axi(), 25, 340, 70, 15);
            if (this.Widget21 != null)
            {
                this.Widget21.a(StringTable.Ss());
                this.Widget21.B(1f, 1f, 1f, 0.7f);
                this.Widget21.B(0.75f, 0.9f);
                this.Widget21.A(TextBlock.HorizontalAlign.Right);
                this.Widget21.C(StringTable.axJ());
            }
            else
            {
                success = false;
            }
            this.Widget22 = mainMenu.ax().A(StringTable.axj(), Widget.CommandCode.Nine, StringTable.FF(), StringTable.Text29(), 100, 340, 200, 15);
            if (this.Widget22 != null)
            {
                this.Widget22.a(StringTable.Ss());
                this.Widget22.B(1f, 1f, 1f, 0.7f);
                this.Widget22.B(0.75f, 0.9f);
                this.Widget22.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                success = false;
            }
            this.Widget23 = mainMenu.ax().A(StringTable.axK(), Widget.CommandCode.Two, StringTable.aCb(), StringTable.axk(), 25, 360, 70, 15);
            if (this.Widget23 != null)
            {
                this.Widget23.a(StringTable.Ss());
                this.Widget23.B(1f, 1f, 1f, 0.7f);
                this.Widget23.B(0.75f, 0.9f);
                this.Widget23.A(TextBlock.HorizontalAlign.Right);
                this.Widget23.C(StringTable.axL());
            }
            else
            {
                success = false;
            }
            this.Widget24 = mainMenu.ax().A(StringTable.axl(), Widget.CommandCode.Nine, StringTable.FF(), StringTable.Text29(), 100, 360, 200, 15);
            if (this.Widget24 != null)
            {
                this.Widget24.a(StringTable.Ss());
                this.Widget24.B(1f, 1f, 1f, 0.7f);
                this.Widget24.B(0.75f, 0.9f);
                this.Widget24.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                success = false;
            }
            this.Widget25 = mainMenu.ax().A(StringTable.axM(), Widget.CommandCode.Two, StringTable.aCb(), StringTable.axm(), 25, 380, 70, 15);
            if (this.Widget25 != null)
            {
                this.Widget25.a(StringTable.Ss());
                this.Widget25.B(1f, 1f, 1f, 0.7f);
                this.Widget25.B(0.75f, 0.9f);
                this.Widget25.A(TextBlock.HorizontalAlign.Right);
                this.Widget25.C(StringTable.axN());
            }
            else
            {
                success = false;
            }
            // Widget26 and Widget27 come from the A overload without a command code and are stored
            // as Slider; the Widget cast on the alignment call again picks the Widget version of
            // A.
            this.Widget26 = mainMenu.ax().A(StringTable.axn(), StringTable.FF(), StringTable.Text29(), 100, 380, 85, 15);
            if (this.Widget26 != null)
            {
                this.Widget26.a(StringTable.Ss());
                this.Widget26.B(1f, 1f, 1f, 0.7f);
                this.Widget26.B(0.75f, 0.9f);
                ((Widget)this.Widget26).A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                success = false;
            }
            this.Widget27 = mainMenu.ax().A(StringTable.axO(), StringTable.FF(), StringTable.Text29(), 190, 380, 85, 15);
            if (this.Widget27 != null)
            {
                this.Widget27.a(StringTable.Ss());
                this.Widget27.B(1f, 1f, 1f, 0.7f);
                this.Widget27.B(0.75f, 0.9f);
                ((Widget)this.Widget27).A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                success = false;
            }
            // Widget28 and Widget33 use StringTable.Text20() and 15 for both of the last two
            // numbers. Along with Widget01 to Widget04 and Widget29, they get B(1f, 1f) rather
            // than B(0.75f, 0.9f).
            this.Widget28 = mainMenu.ax().A(StringTable.axo(), Widget.CommandCode.One, StringTable.FF(), StringTable.Text20(), 285, 380, 15, 15);
            if (this.Widget28 != null)
            {
                this.Widget28.a(StringTable.Ss());
                this.Widget28.B(1f, 1f, 1f, 0.7f);
                this.Widget28.B(1f, 1f);
                this.Widget28.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                success = false;
            }
            // Widget29 shares 105 as its second number and 290 as its third with Widget01, but it
            // is created between the Widget25 and Widget30 groups, so its place in the creation
            // order does not follow its second number.
            this.Widget29 = mainMenu.ax().A(StringTable.aWH(), Widget.CommandCode.Two, StringTable.aPO(), StringTable.Text29(), 330, 105, 290, 270);
            if (this.Widget29 != null)
            {
                this.Widget29.a(StringTable.Ss());
                this.Widget29.B(1f, 1f, 1f, 0.7f);
                this.Widget29.B(1f, 1f);
                this.Widget29.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                success = false;
            }
            // Widget30 to Widget33 repeat the pattern of Widget25 to Widget28, with 400 in place
            // of 380.
            this.Widget30 = mainMenu.ax().A(StringTable.axP(), Widget.CommandCode.Two, StringTable.aCb(), StringTable.axp(), 25, 400, 70, 15);
            if (this.Widget30 != null)
            {
                this.Widget30.a(StringTable.Ss());
                this.Widget30.B(1f, 1f, 1f, 0.7f);
                this.Widget30.B(0.75f, 0.9f);
                this.Widget30.A(TextBlock.HorizontalAlign.Right);
                this.Widget30.C(StringTable.axQ());
            }
            else
            {
                success = false;
            }
            this.Widget31 = mainMenu.ax().A(StringTable.axq(), StringTable.FF(), StringTable.Text29(), 100, 400, 85, 15);
            if (this.Widget31 != null)
            {
                this.Widget31.a(StringTable.Ss());
                this.Widget31.B(1f, 1f, 1f, 0.7f);
                this.Widget31.B(0.75f, 0.9f);
                ((Widget)this.Widget31).A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                success = false;
            }
            this.Widget32 = mainMenu.ax().A(StringTable.axR(), StringTable.FF(), StringTable.Text29(), 190, 400, 85, 15);
            if (this.Widget32 != null)
            {
                this.Widget32.a(StringTable.Ss());
                this.Widget32.B(1f, 1f, 1f, 0.7f);
                this.Widget32.B(0.75f, 0.9f);
                ((Widget)this.Widget32).A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                success = false;
            }
            this.Widget33 = mainMenu.ax().A(StringTable.axr(), Widget.CommandCode.One, StringTable.FF(), StringTable.Text20(), 285, 400, 15, 15);
            if (this.Widget33 != null)
            {
                this.Widget33.a(StringTable.Ss());
                this.Widget33.B(1f, 1f, 1f, 0.7f);
                this.Widget33.B(1f, 1f);
                this.Widget33.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                success = false;
            }
            // One report, with aRW passed to Log.e, covers any number of failed widgets; which
            // ones failed shows only by checking the fields for null.
            if (!success)
            {
                Log.e(StringTable.aRW());
                return false;
            }
            return true;
        }

        /// <summary>
        /// Resets the screen by nulling Window, Form and all 33 widget fields, leaving Display and
        /// the base state as they are. The constructors call it before Attach, and BuildWidgets
        /// repeats only its widget part.
        /// </summary>
        public override void A()
        {
            this.Window = null;
            this.Form = null;
            this.Widget01 = null;
            this.Widget02 = null;
            this.Widget03 = null;
            this.Widget04 = null;
            this.Widget05 = null;
            this.Widget06 = null;
            this.Widget07 = null;
            this.Widget08 = null;
            this.Widget09 = null;
            this.Widget10 = null;
            this.Widget11 = null;
            this.Widget12 = null;
            this.Widget13 = null;
            this.Widget14 = null;
            this.Widget15 = null;
            this.Widget16 = null;
            this.Widget17 = null;
            this.Widget18 = null;
            this.Widget19 = null;
            this.Widget20 = null;
            this.Widget21 = null;
            this.Widget22 = null;
            this.Widget23 = null;
            this.Widget24 = null;
            this.Widget25 = null;
            this.Widget26 = null;
            this.Widget27 = null;
            this.Widget28 = null;
            this.Widget29 = null;
            this.Widget30 = null;
            this.Widget31 = null;
            this.Widget32 = null;
            this.Widget33 = null;
        }

        #endregion
    }
}
