/*
 * Builds a slot menu page from three CommandCode.Ten buttons, three CommandCode.Two slot buttons,
 * three profile labels, two further command-code widgets and nine sliders, and keeps a reference
 * to each in a public field. The control path matches OptionsScreen: A(GuiManager) calls
 * CreateWindow, which requests a workspace under the aSl name and calls CreateRoot, which adds the
 * aRt panel and fills it through BuildControls. Both constructors run A() to clear all references
 * before Attach binds the ScreenContext and copies Host from xA. The event and message overrides
 * are empty, and the widget-request override returns false every time.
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
    public class SlotsMenuScreen:ScreenBase
    {

        /// <summary>
        /// Starts null. Attach copies it from xA.vP, and the constructors copy it again when xA is
        /// set after attaching.
        /// </summary>
        public DeviceProfile Host = null;
        #region containers

        /// <summary>
        /// The initializer makes this null, and A() and the start of CreateWindow clear it again.
        /// It is assigned only after CreateWindow has obtained a workspace.
        /// </summary>
        public Workspace Window = null;

        /// <summary>
        /// CreateRoot assigns this. It stays null if AddPanel returned null, and A() clears it.
        /// </summary>
        public Panel Root=null;
        #endregion
        #region elements

        /// <summary>
        /// These three buttons are built with CommandCode.Ten and identical numbers. Only their
        /// first StringTable argument differs.
        /// </summary>
        public Widget NewGameButton;
        public Widget LoadGameButton;
        public Widget OptionsButton;

        /// <summary>
        /// Each slot button gets a CommandCode.Two widget and its own C string: aSo, aSp or aSq.
        /// </summary>
        public Widget SlotOneButton;

        public Widget SlotTwoButton;
        public Widget SlotThreeButton;

        /// <summary>
        /// Each profile label is created from the same StringTable call (dn, dO or do) that its
        /// slot button receives as its fourth argument, which pairs labels and buttons one to one.
        /// </summary>
        public Widget ProfileLabelOne;
        public Widget ProfileLabelTwo;
        public Widget ProfileLabelThree;

        /// <summary>
        /// InputAlpha through InputEpsilon form the left slider set at 133. RightFieldTwo through
        /// RightFieldFive form the right set at 329.
        /// </summary>
        public Slider InputAlpha;
        public Slider InputBeta;
        public Slider InputGamma;

        public Slider InputDelta;
        public Slider InputEpsilon;
        /// <summary>
        /// LeftFieldSix ends the left set and RightFieldOne starts the right set. Both are plain
        /// command-code widgets, not sliders.
        /// </summary>
        public Widget LeftFieldSix;
        public Widget RightFieldOne;
        public Slider RightFieldTwo;

        public Slider RightFieldThree;
        public Slider RightFieldFour;
        public Slider RightFieldFive;
        #endregion
        #region constructors

        /// <summary>
        /// Clears the references with A(), binds a non-null context through Attach, and then reads
        /// Host from xA if xA is set. With a null context, Host stays null unless xA was already
        /// non-null.
        /// </summary>
        public SlotsMenuScreen(GuiManager game_f, ScreenContext c1)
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
        /// Same sequence as the GuiManager constructor; only the base constructor call differs.
        /// </summary>
        public SlotsMenuScreen(ScreenContext c1)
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
        /// The check passed to Log.B covers both c1 and c1.C(), and the lines after it dereference
        /// both. A context whose C() returns null therefore cannot be attached. xA must be assigned
        /// before Host is read from it.
        /// </summary>
        public void Attach(ScreenContext c1)
        {

            Log.B(c1 != null && c1.C() != null, StringTable.Text29());
            base.A(c1);
            this.xA = c1.C();
            Host = xA.vP;
        }

        /// <summary>
        /// The context is bound first, so the screen and Host are ready before c1.A receives the
        /// event and the screen. The result is returned unchanged.
        /// </summary>
        public bool Enter(ScreenContext c1, InputEvent adr_p_p)
        {

            Log.B(c1 != null, StringTable.Text29());


            Attach(c1);
            return c1.A(adr_p_p,this);
        }

        /// <summary>
        /// This override and the next two do nothing for this screen.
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
        /// Always declines: returns false whatever widget and request are passed.
        /// </summary>
        public override bool A(Widget node_p, Widget.PendingRequest on_p)
        {
            return false;
        }

        /// <summary>
        /// Succeeds only when game_f is non-null and CreateWindow returns a workspace. The factory
        /// argument is game_f.l().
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
        /// Clears Window, then uses pnt_c_p or, if that is null, c1.l(). It logs and returns null
        /// when no factory is available or when p1.A returns no workspace for the aSl name.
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

            Workspace w1 = p1.A(StringTable.aSl());


            if (w1 != null)
            {
                bool on_b = false;

                // This layout does not last: CreateRoot sets the same workspace to Desktop, so the
                // workspace ends up with Desktop whatever c1.B() returned.
                w1.SetLayout(c1.B());

                // On_b ensures CreateRoot runs exactly once. The Desktop branch and the fallback
                // make the same call, so every layout builds the same page.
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
                Log.e(StringTable.aSM());
                return null;
            }



            // Stored whenever the workspace exists, even if CreateRoot returned null and left Root
            // unset.
            Window = w1;



            return w1;
        }


        /// <summary>
        /// Rebuilds the controls on a given panel. A null panel gives a Log.b call with a null
        /// entry and false. Any other panel gets exactly one BuildControls call, whichever branch
        /// runs, and the method returns true without checking BuildControls' result.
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
        /// Clears Root, then adds the aRt panel with page options passed by ref. The options values
        /// are the same as in OptionsScreen, so both screens share one page setup.
        /// </summary>
        public Panel CreateRoot(Workspace w_f)
        {

            Root = null;


            Panel.PageOptions r_r=new Panel.PageOptions
            {
              BIX=Panel.PageKind.Standard,BIx=0.0f,BIY=0.0f,BIy=640.0f,BIZ=480.0f,BIz=Panel.PageMode.Normal,BiA=false,Bia=false,BiB=false,BiC=StringTable.aCb(),BiF=null,BiG=null,Bic=StringTable.aCb(),BiD=StringTable.aBQ(),Bib=null,Bie=null,Bif=null,Big=null,BiH=null,Bih=null
            };

            // Overrides the layout CreateWindow set, so the panel is always added under Desktop.
            w_f.SetLayout(DeviceProfile.Layout.Desktop);

            Root = w_f.AddPanel(StringTable.aRt(), ref r_r);

            if (Root == null)
            {
                Log.e(StringTable.aRU());
                return null;
            }


            // 1f and 1.0f are the same float value, so this styling equals OptionsScreen's root
            // styling.
            Root.A(1f,1f,1f,1.0f);
            Root.A(1.0f, 1.0f);
            Root.A(TextBlock.HorizontalAlign.Left);
            Root.B(0.0f, 0.0f);

            

            // A failed build is logged but does not stop the panel from being registered through
            // Root.A(this) and returned.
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
        /// Nulls all twenty element fields, in an order different from their declaration order,
        /// before testing the panel. A null panel or a failed build therefore leaves no references
        /// from an earlier call. Each factory call is attempted even after a failure; any null
        /// result makes the method log once and return false.
        /// </summary>
        public bool BuildControls(Panel w_f)
        {

            LoadGameButton = null;

            NewGameButton = null;
            
            SlotTwoButton = null;

            OptionsButton = null;

            SlotOneButton = null;
            
            ProfileLabelOne = null;

            SlotThreeButton = null;
            
            ProfileLabelTwo = null;

            InputDelta = null;   
            
            ProfileLabelThree = null;

            InputGamma = null;

            InputBeta = null;
            
            InputAlpha = null;

            InputEpsilon = null;

            LeftFieldSix = null;

            RightFieldOne = null;

            RightFieldThree = null;

            RightFieldTwo = null;

            RightFieldFive = null;

            RightFieldFour = null;

            
            if (w_f == null)
            {
                /*
                * Log
                */
                Log.e(StringTable.GR());
                return false;
            }

            bool on_b=true;

            // All three Ten buttons receive 524, 80, 109 and 355, and left alignment without
            // E(true). As built here they share every number and differ only in their first
            // string.
            NewGameButton = w_f.ax().A(StringTable.aSm()
                       , Widget.CommandCode.Ten
                       , StringTable.FF()
                       , StringTable.Text29()
                       , 524.0f
                       , 80f
                       , 109.0f
                       , 355.0f
                      );

            if (NewGameButton != null)
            {
                NewGameButton.a(StringTable.Ss());
                NewGameButton.B(1.0f, 1.0f, 1.0f, 0.7f);
                NewGameButton.B(1.0f, 1.0f);
                NewGameButton.A(TextBlock.HorizontalAlign.Left);
            }
            else
            {
                on_b = false;
            }

            LoadGameButton = w_f.ax().A(StringTable.aSN()
                       , Widget.CommandCode.Ten
                       , StringTable.FF()
                       , StringTable.Text29()
                       , 524.0f
                       , 80f
                       , 109.0f
                       , 355.0f
                      );

            if (LoadGameButton != null)
            {
                LoadGameButton.a(StringTable.Ss());
                LoadGameButton.B(1.0f, 1.0f, 1.0f, 0.7f);
                LoadGameButton.B(1.0f, 1.0f);
                LoadGameButton.A(TextBlock.HorizontalAlign.Left);
            }
            else
            {
                on_b = false;
            }

            OptionsButton = w_f.ax().A(StringTable.aSn()
                       , Widget.CommandCode.Ten
                       , StringTable.FF()
                       , StringTable.Text29()
                       , 524.0f
                       , 80f
                       , 109.0f
                       , 355.0f
                      );

            if (OptionsButton != null)
            {
                OptionsButton.a(StringTable.Ss());
                OptionsButton.B(1.0f, 1.0f, 1.0f, 0.7f);
                OptionsButton.B(1.0f, 1.0f);
                OptionsButton.A(TextBlock.HorizontalAlign.Left);
            }
            else
            {
                on_b = false;
            }

            // The three slot buttons share 15.2, 76.87, 114 and 19. They differ in their first
            // string, their fourth string and their C string. They are right-aligned and do not
            // call E(true).
            SlotOneButton = w_f.ax().A(StringTable.aSO()
                                       , Widget.CommandCode.Two
                                       , StringTable.aCb()
                                       , StringTable.dn()
                                       , 15.2f
                                       , 76.87f
                                       , 114.0f
                                       , 19.0f
                                      );

            if (SlotOneButton != null)
            {
                SlotOneButton.a(StringTable.Ss());
                SlotOneButton.B(1.0f, 1.0f, 1.0f, 0.7f);
                SlotOneButton.B(1.0f, 1.0f);
                SlotOneButton.A(TextBlock.HorizontalAlign.Right);
                SlotOneButton.C(StringTable.aSo());
            }
            else
            {
                on_b = false;
            }

            SlotTwoButton = w_f.ax().A(StringTable.aSP()
                                       , Widget.CommandCode.Two
                                       , StringTable.aCb()
                                       , StringTable.dO()
                                       , 15.2f
                                       , 76.87f
                                       , 114.0f
                                       , 19.0f
                                      );

            if (SlotTwoButton != null)
            {
                SlotTwoButton.a(StringTable.Ss());
                SlotTwoButton.B(1.0f, 1.0f, 1.0f, 0.7f);
                SlotTwoButton.B(1.0f, 1.0f);
                SlotTwoButton.A(TextBlock.HorizontalAlign.Right);
                SlotTwoButton.C(StringTable.aSp());
            }
            else
            {
                on_b = false;
            }

            SlotThreeButton = w_f.ax().A(StringTable.aSQ()
                                       , Widget.CommandCode.Two
                                       , StringTable.aCb()
                                       , StringTable.@do()
                                       , 15.2f
                                       , 76.87f
                                       , 114.0f
                                       , 19.0f
                                      );

            if (SlotThreeButton != null)
            {
                SlotThreeButton.a(StringTable.Ss());
                SlotThreeButton.B(1.0f, 1.0f, 1.0f, 0.7f);
                SlotThreeButton.B(1.0f, 1.0f);
                SlotThreeButton.A(TextBlock.HorizontalAlign.Right);
                SlotThreeButton.C(StringTable.aSq());
            }
            else
            {
                on_b = false;
            }


            // The three profile labels share 132.2, 79.87, 384 and 19 and are centred. Like the
            // buttons, they get neither E(true) nor a C string.
            ProfileLabelOne = w_f.ax().A(StringTable.dn()
                    , Widget.CommandCode.Nine
                    , StringTable.FF()
                    , StringTable.Text29()
                    , 132.2f
                    , 79.87f
                    , 384.0f
                    , 19.0f
                   );

            if (ProfileLabelOne != null)
            {
                ProfileLabelOne.a(StringTable.Ss());
                ProfileLabelOne.B(1.0f, 1.0f, 1.0f, 0.7f);
                ProfileLabelOne.B(1.0f, 1.0f);
                ProfileLabelOne.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                on_b = false;
            }

            ProfileLabelTwo = w_f.ax().A(StringTable.dO()
                    , Widget.CommandCode.Nine
                    , StringTable.FF()
                    , StringTable.Text29()
                    , 132.2f
                    , 79.87f
                    , 384.0f
                    , 19.0f
                   );

            if (ProfileLabelTwo != null)
            {
                ProfileLabelTwo.a(StringTable.Ss());
                ProfileLabelTwo.B(1.0f, 1.0f, 1.0f, 0.7f);
                ProfileLabelTwo.B(1.0f, 1.0f);
                ProfileLabelTwo.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                on_b = false;
            }

            ProfileLabelThree = w_f.ax().A(StringTable.@do()
                    , Widget.CommandCode.Nine
                    , StringTable.FF()
                    , StringTable.Text29()
                    , 132.2f
                    , 79.87f
                    , 384.0f
                    , 19.0f
                   );

            if (ProfileLabelThree != null)
            {
                ProfileLabelThree.a(StringTable.Ss());
                ProfileLabelThree.B(1.0f, 1.0f, 1.0f, 0.7f);
                ProfileLabelThree.B(1.0f, 1.0f);
                ProfileLabelThree.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                on_b = false;
            }

            // The left sliders' second numbers run 114, 137, 160.33, 183.67 and 207. The steps are
            // 23, 23.33, 23.34 and 23.33, which covers 93 over four steps. LeftFieldSix follows at
            // 230, 23 below the last slider.
            InputAlpha = w_f.ax().A(StringTable.aSR()
                                       , StringTable.FF()
                                       , StringTable.aSr()
                                       , 133.0f
                                       , 114.0f
                                       , 182.0f
                                       , 20.0f
                                      );


            if (InputAlpha != null)
            {
                // Each slider gets E(true), the Ss string, B(1, 1, 1, 0.7), B(1, 1), centre
                // alignment and its own C string, in that order.
                InputAlpha.E(true);
                InputAlpha.a(StringTable.Ss());
                InputAlpha.B(1.0f, 1.0f, 1.0f, 0.7f);
                InputAlpha.B(1.0f, 1.0f);
                ((Widget)InputAlpha).A(TextBlock.HorizontalAlign.Center);
                InputAlpha.C(StringTable.aSS());
            }
            else
            {
                on_b = false;
            }

            // The numbers are written on fewer lines but keep the same order as the other sliders:
            // 133, 137, 182, 20.
            InputBeta = w_f.ax().A(StringTable.aSs()
                                       , StringTable.FF()
                                       , StringTable.aST()
                                       , 133f          ,137f
                                       , 182.0f        
                                       , 20.0f
                                      );


            if (InputBeta != null)
            {
                InputBeta.E(true);
                InputBeta.a(StringTable.Ss());
                InputBeta.B(1.0f, 1.0f, 1.0f, 0.7f);
                InputBeta.B(1.0f, 1.0f);
                ((Widget)InputBeta).A(TextBlock.HorizontalAlign.Center);
                InputBeta.C(StringTable.aSt());
            }
            else
            {
                on_b = false;
            }

            InputGamma = w_f.ax().A(StringTable.aSU()
                                       , StringTable.FF()
                                       , StringTable.aSu()
                                       , 133.0f
                                       , 160.33f
                                       , 182.0f
                                       , 20.0f
                                      );


            if (InputGamma != null)
            {
                InputGamma.E(true);
                InputGamma.a(StringTable.Ss());
                InputGamma.B(1.0f, 1.0f, 1.0f, 0.7f);
                InputGamma.B(1.0f, 1.0f);
                ((Widget)InputGamma).A(TextBlock.HorizontalAlign.Center);
                InputGamma.C(StringTable.aSV());
            }
            else
            {
                on_b = false;
            }

            InputDelta = w_f.ax().A(StringTable.aSv()
                                       , StringTable.FF()
                                       , StringTable.aSW()
                                       , 133.0f
                                       , 183.67f
                                       , 182.0f
                                       , 20.0f
                                      );


            if (InputDelta != null)
            {
                InputDelta.E(true);
                InputDelta.a(StringTable.Ss());
                InputDelta.B(1.0f, 1.0f, 1.0f, 0.7f);
                InputDelta.B(1.0f, 1.0f);
                ((Widget)InputDelta).A(TextBlock.HorizontalAlign.Center);
                InputDelta.C(StringTable.aSw());
            }
            else
            {
                on_b = false;
            }

            InputEpsilon = w_f.ax().A(StringTable.aSX()
                                       , StringTable.FF()
                                       , StringTable.aSx()
                                       , 133.0f
                                       , 207.0f
                                       , 182.0f
                                       , 20.0f
                                      );


            if (InputEpsilon != null)
            {
                InputEpsilon.E(true);
                InputEpsilon.a(StringTable.Ss());
                InputEpsilon.B(1.0f, 1.0f, 1.0f, 0.7f);
                InputEpsilon.B(1.0f, 1.0f);
                ((Widget)InputEpsilon).A(TextBlock.HorizontalAlign.Center);
                InputEpsilon.C(StringTable.aSY());
            }
            else
            {
                on_b = false;
            }


            // A Nine-command widget that takes E(true) like the sliders but has no C string. It
            // continues the left set at 230.
            LeftFieldSix = w_f.ax().A(StringTable.aSy()
                       , Widget.CommandCode.Nine
                       , StringTable.FF()
                       , StringTable.Text29()
                       , 133.0f
                       , 230.0f
                       , 182.0f
                       , 20.0f
                      );

            if (LeftFieldSix != null)
            {
                LeftFieldSix.E(true);
                LeftFieldSix.a(StringTable.Ss());
                LeftFieldSix.B(1.0f, 1.0f, 1.0f, 0.7f);
                LeftFieldSix.B(1.0f, 1.0f);
                LeftFieldSix.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                on_b = false;
            }

            // Fills the right set's first row at 114 as a command-code widget. The left set ends
            // at 133 + 182 = 315, which leaves a gap of 14 before 329; the right set ends at 329 +
            // 182 = 511.
            RightFieldOne = w_f.ax().A(StringTable.aSZ()
                       , Widget.CommandCode.Nine
                       , StringTable.FF()
                       , StringTable.Text29()
                       , 329.0f
                       , 114.0f
                       , 182.0f
                       , 20.0f
                      );


            if (RightFieldOne != null)
            {
                RightFieldOne.E(true);
                RightFieldOne.a(StringTable.Ss());
                RightFieldOne.B(1.0f, 1.0f, 1.0f, 0.7f);
                RightFieldOne.B(1.0f, 1.0f);
                RightFieldOne.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                on_b = false;
            }

            // The right sliders reuse the left rows from 137 to 207. There is no right-hand entry
            // at 230.
            RightFieldTwo = w_f.ax().A(StringTable.aSz()
                       , StringTable.FF()
                       , StringTable.asA()
                       , 329.0f
                       , 137.0f
                       , 182.0f
                       , 20.0f
                      );


            if (RightFieldTwo != null)
            {
                RightFieldTwo.E(true);
                RightFieldTwo.a(StringTable.Ss());
                RightFieldTwo.B(1.0f, 1.0f, 1.0f, 0.7f);
                RightFieldTwo.B(1.0f, 1.0f);
                ((Widget)RightFieldTwo).A(TextBlock.HorizontalAlign.Center);
                RightFieldTwo.C(StringTable.asa());
            }
            else
            {
                on_b = false;
            }

            RightFieldThree = w_f.ax().A(StringTable.asB()
                       , StringTable.FF()
                       , StringTable.asb()
                       , 329.0f
                       , 160.33f
                       , 182.0f
                       , 20.0f
                      );

            if (RightFieldThree != null)
            {
                RightFieldThree.E(true);
                RightFieldThree.a(StringTable.Ss());
                RightFieldThree.B(1.0f, 1.0f, 1.0f, 0.7f);
                RightFieldThree.B(1.0f, 1.0f);
                ((Widget)RightFieldThree).A(TextBlock.HorizontalAlign.Center);
                RightFieldThree.C(StringTable.asC());
            }
            else
            {
                on_b = false;
            }

            RightFieldFour = w_f.ax().A(StringTable.asc()
                       , StringTable.FF()
                       , StringTable.asD()
                       , 329.0f
                       , 183.67f
                       , 182.0f
                       , 20.0f
                      );

            if (RightFieldFour != null)
            {
                RightFieldFour.E(true);
                RightFieldFour.a(StringTable.Ss());
                RightFieldFour.B(1.0f, 1.0f, 1.0f, 0.7f);
                RightFieldFour.B(1.0f, 1.0f);
                ((Widget)RightFieldFour).A(TextBlock.HorizontalAlign.Center);
                RightFieldFour.C(StringTable.asd());
            }
            else
            {
                on_b = false;
            }

            RightFieldFive = w_f.ax().A(StringTable.asE()
                       , StringTable.FF()
                       , StringTable.ase()
                       , 329.0f
                       , 207.0f
                       , 182.0f
                       , 20.0f
                      );

            if (RightFieldFive != null)
            {
                RightFieldFive.E(true);
                RightFieldFive.a(StringTable.Ss());
                RightFieldFive.B(1.0f, 1.0f, 1.0f, 0.7f);
                RightFieldFive.B(1.0f, 1.0f);
                ((Widget)RightFieldFive).A(TextBlock.HorizontalAlign.Center);
                RightFieldFive.C(StringTable.asF());
            }
            else
            {
                on_b = false;
            }


            // Returns false if any of the twenty factory calls returned null. Fields that were
            // built stay assigned.
            if (!on_b)
            {
                Log.e(StringTable.aRW());
                return false;
            }


            return true;
        }

        /// <summary>
        /// Clears Window, Root and every element field. Both constructors call this before Attach,
        /// so a fresh screen starts with no references. Host and xA are not changed.
        /// </summary>
        public override void A()
        {


            Window = null;

            Root = null;

            NewGameButton = null;

            LoadGameButton = null;

            OptionsButton = null;

            SlotOneButton = null;
            
            SlotTwoButton = null;

            SlotThreeButton = null;
            
            ProfileLabelOne = null;

            ProfileLabelTwo = null;
            
            ProfileLabelThree = null;

            InputAlpha = null;

            InputBeta = null;

            InputGamma = null;

            InputDelta = null;

            InputEpsilon = null;

            LeftFieldSix = null;

            RightFieldOne = null;

            RightFieldTwo = null;

            RightFieldThree = null;

            RightFieldFour = null;

            RightFieldFive = null;
        }
        #endregion
    }
}
