/*
 * Builds an options page from one title widget, one back button, one wide widget and ten sliders
 * split between a left set and a right set, and keeps a reference to each in a public field. A
 * GuiManager drives it through A(GuiManager), which calls CreateWindow to get a Workspace from a
 * ViewFactory; CreateWindow calls CreateRoot to add the root Panel, and CreateRoot calls
 * BuildControls to fill that panel. Both constructors run A() to clear every stored reference
 * before Attach binds the ScreenContext and copies Host from xA. The event and message overrides
 * are empty, and the widget-request override returns false for every request.
 */
using App.Sessions;
using Core;
using App.Toolkit;
using App.Screens;
using Microsoft.Xna.Framework;
using App.Screens2;
using Resources;
using DeviceProfile = Core.DeviceProfile;

namespace App.Screens2
{
    public class OptionsScreen : ScreenBase
    {

        /// <summary>
        /// Both constructors set this to null first. Attach copies it from xA.vP, and the
        /// constructors copy it again whenever xA is non-null after attaching.
        /// </summary>
        public DeviceProfile Host = null;
        #region containers

        /// <summary>
        /// CreateWindow clears this on entry and assigns it only at the end of a successful run,
        /// and A() also clears it, so it is null during a window build and after a failed one.
        /// </summary>
        public Workspace Window;
        /// <summary>
        /// CreateRoot sets this to the panel added under the aRt name. It is null if AddPanel
        /// returned null, and after A() runs.
        /// </summary>
        public Panel Root;
        #endregion
        #region elements

        /// <summary>
        /// BuildControls writes these element fields after first nulling them all, and A() clears
        /// them. A field stays null if its own factory call returned null.
        /// </summary>
        public Widget TitleLabel;
        public Widget BackButton;
        /// <summary>
        /// Slider fields take the result of the ax().A overload that has no Widget.CommandCode
        /// argument. The plain Widget fields come from the overload that takes a command code.
        /// </summary>
        public Slider LeftTopField;



        public Slider LeftSecondField;
        public Slider RightTopField;

        public Slider RightSecondField;
        public Slider LeftThirdField;

        public Slider RightThirdField;
        public Widget LeftWideField;
        public Slider LeftFourthField;
        public Slider LeftFifthField;

        public Slider RightFourthField;
        public Slider RightFifthField;
        #endregion
        #region constructors

        /// <summary>
        /// The order matters: A() clears references first, then Attach binds the context, and only
        /// after that is Host read. With a null context Attach is skipped, and Host is filled only
        /// if xA is already non-null; otherwise Host stays null.
        /// </summary>
        public OptionsScreen(GuiManager game_f, ScreenContext c1)
            : base(game_f, c1)
        {
            Host = null;

            A();

            if (c1 != null)
            {
                Attach(c1);
            }

            if(xA!=null)
            {
                Host = xA.vP;
            }
        }




        /// <summary>
        /// Runs the same clear, attach and Host sequence as the GuiManager constructor; the only
        /// difference is which base constructor receives the context.
        /// </summary>
        public OptionsScreen(ScreenContext c1)
            : base(c1)
        {
            Host = null;

            A();

            if (c1 != null)
            {
                Attach(c1);
            }

            if (xA != null)
            {
                Host = xA.vP;
            }
        }

        #endregion
        #region methods

        /// <summary>
        /// Log.B receives the non-null test for both c1 and c1.C(), and the lines after it
        /// dereference c1 and xA. Callers must therefore pass a context whose C() returns an
        /// object. xA is stored before Host is read from it.
        /// </summary>
        public void Attach(ScreenContext c1)
        {

            Log.B(c1 != null && c1.C() != null, StringTable.Text29());
            base.A(c1);
            this.xA = c1.C();
            Host = xA.vP;
        }

        /// <summary>
        /// Attach runs before forwarding, so this screen already holds the context and Host when
        /// c1.A receives the event and the screen. The boolean returned is exactly what c1.A
        /// returns.
        /// </summary>
        public bool Enter(ScreenContext c1, InputEvent adr_p_p)
        {

            Log.B(c1 != null, StringTable.Text29());


            Attach(c1);
            return c1.A(adr_p_p,this);
        }

        /// <summary>
        /// This override and the next two are empty, so calls to them through ScreenBase leave this
        /// screen unchanged.
        /// </summary>
        public override void A(object caller_p)
        {
        }

        public override void a()
        {
        }

        public override void A(Message event_p)
        {
        }

        /// <summary>
        /// Returns false for every widget and request. Neither parameter is read.
        /// </summary>
        public override bool A(Widget node_p, Widget.PendingRequest on_p)
        {
            return false;
        }

        /// <summary>
        /// Returns false when game_f is null or when CreateWindow produces no workspace, and true
        /// otherwise. It passes game_f.l() as the preferred factory.
        /// </summary>
        public override bool A(GuiManager game_f)
        {
            if (game_f == null)
            {
                /*
                * Log
                */
                Log.e(StringTable.gP());
                return false;
            }

            
            if (CreateWindow(game_f, game_f.l()) == null)
            {
                return false;
            }
            

            return true;
        }


        /// <summary>
        /// Clears Window first, then chooses a factory: the given one if it is non-null, otherwise
        /// c1.l(), and it returns null if neither exists. The workspace is requested under the asf
        /// name.
        /// </summary>
        public Workspace CreateWindow(GuiManager c1, ViewFactory pnt_c_p)
        {

            Window = null;

            if (c1 == null)
            {
                /*
                * Log
                */
                Log.e(StringTable.gP());
                return null;
            }


            ViewFactory p1;

            if (pnt_c_p != null)
            {
                p1 = pnt_c_p;
            }
            else
            {
                p1 = c1.l();

                if (p1 == null)
                {
                    /*
                    * Log
                    */
                    Log.e(StringTable.aRr());
                    return null;
                }
            }

            Workspace w1 = p1.A(StringTable.asf());


            if (w1 != null)
            {
                bool on_b = false;

                // CreateRoot later calls SetLayout(Desktop) on this same workspace, so once this
                // method finishes the workspace layout is Desktop even when c1.B() returned
                // something else.
                w1.SetLayout(c1.B());

                // Desktop and every other layout take the same path. Setting on_b here stops the
                // fallback below from calling CreateRoot a second time, so each window gets
                // exactly one call.
                if (c1.B() == DeviceProfile.Layout.Desktop)
                {

                    CreateRoot(w1);

                    on_b = true;
                }



                if (!on_b)
                {

                    CreateRoot(w1);

                    on_b = true;
                }
            }
            else
            {
                Log.e(StringTable.asG());
                return null;
            }



            // Window is stored whenever the workspace exists. CreateRoot's return value is not
            // checked here, so Window can be set while Root is null.
            Window = w1;



            return w1;
        }


        /// <summary>
        /// Builds controls on an existing panel. A null panel logs through Log.b with a null entry
        /// and returns false. For any other panel, both layout branches call BuildControls exactly
        /// once, and the method returns true whatever BuildControls returned.
        /// </summary>
        public bool ApplyLayout(DeviceProfile.Layout lt_p, Panel c1)
        {

            if (c1 == null)
            {
                Log.b((Log.LogEntry)null);
                return false;
            }


            bool on_b = false;


            if (lt_p == DeviceProfile.Layout.Desktop)
            {

                BuildControls(c1);

                on_b = true;
            }


            if (!on_b)
            {

                BuildControls(c1);

                on_b = true;
            }


            return on_b;
        }


        /// <summary>
        /// Clears Root, then adds a panel named by aRt with the page options below. The options are
        /// passed by ref, so AddPanel can write back into r_r.
        /// </summary>
        public Panel CreateRoot(Workspace w_f)
        {

            Root = null;



            Panel.PageOptions r_r=new Panel.PageOptions
            {
              BIX=Panel.PageKind.Standard,BIx=0.0f,BIY=0.0f,BIy=640.0f,BIZ=480.0f,BIz=Panel.PageMode.Normal,BiA=false,Bia=false,BiB=false,BiC=StringTable.aCb(),BiF=null,BiG=null,Bic=StringTable.aCb(),BiD=StringTable.aBQ(),Bib=null,Bie=null,Bif=null,Big=null,BiH=null,Bih=null
            };

            // This replaces whatever layout CreateWindow set from c1.B() before the panel is
            // added.
            w_f.SetLayout(DeviceProfile.Layout.Desktop);

            Root = w_f.AddPanel(StringTable.aRt(), ref r_r);

            if (Root == null)
            {
                Log.e(StringTable.aRU());
                return null;
            }


            Root.A(1.0f, 1.0f, 1.0f, 1.0f);
            Root.A(1.0f, 1.0f);
            Root.A(TextBlock.HorizontalAlign.Left);
            Root.B(0.0f, 0.0f);

            

            // A failed BuildControls is only logged. The panel is still passed to Root.A(this) and
            // returned, possibly with some element fields null.
            if (!BuildControls(Root))
            {
                /*
                * Log
                */
                Log.e(StringTable.aRu());
            }
            Root.A(this);
            return Root;
        }

        /// <summary>
        /// Every element field is nulled before the panel check, so a null panel or a partial
        /// failure never leaves references from an earlier build. Each widget is still attempted
        /// after an earlier one fails; on_b only records that some call returned null, and in that
        /// case the method logs once and returns false.
        /// </summary>
        public bool BuildControls(Panel w_f)
        {

            BackButton = null;

            LeftSecondField = null;

            TitleLabel = null;

            LeftWideField = null;

            LeftFourthField = null;

            LeftFifthField = null;

            RightFourthField = null;

            RightFifthField = null;


            LeftTopField = null;


            RightTopField = null;

            RightSecondField = null;
            
            LeftThirdField = null;

            RightThirdField = null;

            
            if (w_f == null)
            {
                /*
                * Log
                */
                Log.e(StringTable.GR());
                return false;
            }

            bool on_b=true;

            // The title's first and third numbers, 132 and 384, add up to 516. The right sliders'
            // 326 and 190 also add up to 516, so the title starts with the left set and ends with
            // the right set.
            TitleLabel = w_f.ax().A(StringTable.asg()
                       , Widget.CommandCode.Nine
                       , StringTable.FF()
                       , StringTable.Text29()
                       , 132.0f
                       , 80.0f
                       , 384.0f
                       , 20.0f
                      );

            if (TitleLabel != null)
            {
                TitleLabel.E(true);
                TitleLabel.a(StringTable.Ss());
                TitleLabel.B(1.0f, 1.0f, 1.0f, 0.7f);
                TitleLabel.B(1.0f, 1.0f);
                TitleLabel.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                on_b = false;
            }

            // In this file only the back button uses CommandCode.Two and right alignment. Its
            // third string is aCb, the same string CreateRoot places in the page options.
            BackButton = w_f.ax().A(StringTable.asH()
                       , Widget.CommandCode.Two
                       , StringTable.aCb()
                       , StringTable.ash()
                       , 50.6f, 80.0f
                       , 80.6f, 20.0f
                      );

            if (BackButton != null)
            {
                BackButton.a(StringTable.Ss());
                BackButton.B(1.0f, 1.0f, 1.0f, 0.7f);
                BackButton.B(1.0f, 1.0f);
                BackButton.A(TextBlock.HorizontalAlign.Right);
                BackButton.C(StringTable.asI());
            }
            else
            {
                on_b = false;
            }

            // The second number steps by 22 between rows: 103, 125 and 147, then 205 and 227. The
            // wide widget sits at 182 between them, 35 after 147 and 23 before 205.
            LeftTopField = w_f.ax().A(StringTable.asi()
                       , StringTable.FF()
                       , StringTable.asJ()
                       , 132.0f
                       , 103.0f
                       , 190.0f
                       , 20.0f
                      );

            // Every slider that is created gets the same styling in the same order: E(true), the
            // Ss string, B with three 1.0 values and 0.7, B(1, 1), centre alignment, and last its
            // own C string.
            if (LeftTopField != null)
            {
                LeftTopField.E(true);
                LeftTopField.a(StringTable.Ss());
                LeftTopField.B(1.0f, 1.0f, 1.0f, 0.7f);
                LeftTopField.B(1.0f, 1.0f);
                ((Widget)LeftTopField).A(TextBlock.HorizontalAlign.Center);
                LeftTopField.C(StringTable.asj());
            }
            else
            {
                on_b = false;
            }

            LeftSecondField = w_f.ax().A(StringTable.asK()
                       , StringTable.FF()
                       , StringTable.ask()
                       , 132.0f
                       , 125.0f
                       , 190.0f
                       , 20.0f
                      );

            if (LeftSecondField != null)
            {
                LeftSecondField.E(true);
                LeftSecondField.a(StringTable.Ss());
                LeftSecondField.B(1.0f, 1.0f, 1.0f, 0.7f);
                LeftSecondField.B(1.0f, 1.0f);
                ((Widget)LeftSecondField).A(TextBlock.HorizontalAlign.Center);
                LeftSecondField.C(StringTable.asL());
            }
            else
            {
                on_b = false;
            }

            // The right set repeats the left rows at 326 instead of 132. The left set ends at 132
            // + 190 = 322, which leaves a gap of 4 before 326.
            RightTopField = w_f.ax().A(StringTable.asl()
                   , StringTable.FF()
                   , StringTable.asM()
                   , 326.0f
                   , 103.0f
                   , 190.0f
                   , 20.0f
                  );

            if (RightTopField != null)
            {
                RightTopField.E(true);
                RightTopField.a(StringTable.Ss());
                RightTopField.B(1.0f, 1.0f, 1.0f, 0.7f);
                RightTopField.B(1.0f, 1.0f);
                ((Widget)RightTopField).A(TextBlock.HorizontalAlign.Center);
                RightTopField.C(StringTable.asm());
            }
            else
            {
                on_b = false;
            }

            RightSecondField = w_f.ax().A(StringTable.asN()
                       , StringTable.FF()
                       , StringTable.asn()
                       , 326.0f
                       , 125.0f
                       , 190.0f
                       , 20.0f
                      );

            if (RightSecondField != null)
            {
                RightSecondField.E(true);
                RightSecondField.a(StringTable.Ss());
                RightSecondField.B(1.0f, 1.0f, 1.0f, 0.7f);
                RightSecondField.B(1.0f, 1.0f);
                ((Widget)RightSecondField).A(TextBlock.HorizontalAlign.Center);
                RightSecondField.C(StringTable.asO());
            }
            else
            {
                on_b = false;
            }

            LeftThirdField = w_f.ax().A(StringTable.aso()
                       , StringTable.FF()
                       , StringTable.asP()
                       , 132.0f
                       , 147.0f
                       , 190.0f
                       , 20.0f
                      );

            if (LeftThirdField != null)
            {
                LeftThirdField.E(true);
                LeftThirdField.a(StringTable.Ss());
                LeftThirdField.B(1.0f, 1.0f, 1.0f, 0.7f);
                LeftThirdField.B(1.0f, 1.0f);
                ((Widget)LeftThirdField).A(TextBlock.HorizontalAlign.Center);
                LeftThirdField.C(StringTable.asp());
            }
            else
            {
                on_b = false;
            }


            RightThirdField = w_f.ax().A(StringTable.asQ()
                       , StringTable.FF()
                       , StringTable.asq()
                       , 326.0f
                       , 147.0f
                       , 190.0f
                       , 20.0f
                      );

            if (RightThirdField != null)
            {
                RightThirdField.E(true);
                RightThirdField.a(StringTable.Ss());
                RightThirdField.B(1.0f, 1.0f, 1.0f, 0.7f);
                RightThirdField.B(1.0f, 1.0f);
                ((Widget)RightThirdField).A(TextBlock.HorizontalAlign.Center);
                RightThirdField.C(StringTable.asR());
            }
            else
            {
                on_b = false;
            }


            // This is a command-code widget, not a slider. It reuses the title's 132 and 384, so
            // it covers the same span as the title, placed between the third and fourth slider
            // rows.
            LeftWideField = w_f.ax().A(StringTable.asr()
                       , Widget.CommandCode.Nine
                       , StringTable.FF()
                       , StringTable.Text29()
                       , 132.0f
                       , 182.0f
                       , 384.0f
                       , 20.0f
                      );


            if (LeftWideField != null)
            {
                LeftWideField.E(true);
                LeftWideField.a(StringTable.Ss());
                LeftWideField.B(1.0f, 1.0f, 1.0f, 0.7f);
                LeftWideField.B(1.0f, 1.0f);
                LeftWideField.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                on_b = false;
            }

            LeftFourthField = w_f.ax().A(StringTable.asS()
                       , StringTable.FF()
                       , StringTable.ass()
                       , 132.0f
                       , 205.0f
                       , 190.0f
                       , 20.0f
                      );

            if (LeftFourthField != null)
            {
                LeftFourthField.E(true);
                LeftFourthField.a(StringTable.Ss());
                LeftFourthField.B(1.0f, 1.0f, 1.0f, 0.7f);
                LeftFourthField.B(1.0f, 1.0f);
                ((Widget)LeftFourthField).A(TextBlock.HorizontalAlign.Center);
                LeftFourthField.C(StringTable.asT());
            }
            else
            {
                on_b = false;
            }

            LeftFifthField = w_f.ax().A(StringTable.ast()
                       , StringTable.FF()
                       , StringTable.asU()
                       , 132.0f
                       , 227.0f
                       , 190.0f
                       , 20.0f
                      );

            if (LeftFifthField != null)
            {
                LeftFifthField.E(true);
                LeftFifthField.a(StringTable.Ss());
                LeftFifthField.B(1.0f, 1.0f, 1.0f, 0.7f);
                LeftFifthField.B(1.0f, 1.0f);
                ((Widget)LeftFifthField).A(TextBlock.HorizontalAlign.Center);
                LeftFifthField.C(StringTable.asu());
            }
            else
            {
                on_b = false;
            }

            RightFourthField = w_f.ax().A(StringTable.asV()
                       , StringTable.FF()
                       , StringTable.asv()
                       , 326.0f
                       , 205.0f
                       , 190.0f
                       , 20.0f
                      );

            if (RightFourthField != null)
            {
                RightFourthField.E(true);
                RightFourthField.a(StringTable.Ss());
                RightFourthField.B(1.0f, 1.0f, 1.0f, 0.7f);
                RightFourthField.B(1.0f, 1.0f);
                ((Widget)RightFourthField).A(TextBlock.HorizontalAlign.Center);
                RightFourthField.C(StringTable.asW());
            }
            else
            {
                on_b = false;
            }

            RightFifthField = w_f.ax().A(StringTable.asw()
                       , StringTable.FF()
                       , StringTable.asX()
                       , 326.0f
                       , 227.0f
                       , 190.0f
                       , 20.0f
                      );

            if (RightFifthField != null)
            {
                RightFifthField.E(true);
                RightFifthField.a(StringTable.Ss());
                RightFifthField.B(1.0f, 1.0f, 1.0f, 0.7f);
                RightFifthField.B(1.0f, 1.0f);
                ((Widget)RightFifthField).A(TextBlock.HorizontalAlign.Center);
                RightFifthField.C(StringTable.asx());
            }
            else
            {
                on_b = false;
            }


            // Returns false if any of the thirteen factory calls returned null. Fields that were
            // built successfully stay assigned.
            if (!on_b)
            {
                Log.e(StringTable.aRW());
                return false;
            }


            return true;
        }

        /// <summary>
        /// Clears Window, Root and every element field. Both constructors call this before Attach,
        /// so a new screen starts with no widget references. Host and xA are left unchanged.
        /// </summary>
        public override void A()
        {


            Window = null;

            Root = null;

            BackButton = null;

            LeftSecondField = null;


            TitleLabel = null;

            LeftWideField = null;

            LeftFourthField = null;

            LeftFifthField = null;

            RightFourthField = null;

            RightFifthField = null;



            LeftTopField = null;


            RightTopField = null;

            RightSecondField = null;

            LeftThirdField = null;

            RightThirdField = null;

        }
        #endregion
    }
}
