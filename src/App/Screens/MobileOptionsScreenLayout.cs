/*
 * Builds one options screen in five layout variants (Desktop, PhonePortrait, PhoneLandscape,
 * TabletPortrait, TabletLandscape) and uses Desktop for any other layout value. The constructors
 * reset the widget fields through A() and, when given a ScreenContext, call Attach, which binds it
 * and copies Profile from xA.vP. A(GuiManager) calls BuildScreen, which gets a Workspace and hands
 * it to one panel builder; that builder adds a Panel, stores it in Frame and calls its widget
 * builder. ArrangeFrame runs only the widget step, on a Panel the caller supplies. Each widget
 * builder nulls exactly the fields it then assigns, so the other fields keep whatever an earlier
 * build stored.
 */
using Core;
using DeviceProfile = Core.DeviceProfile;
using App.Toolkit;
using App.Screens2;
using App.Sessions;
using Resources;

namespace App.Screens
{
	////////////////////////////////////////
	public class MobileOptionsScreenLayout : ScreenBase
	{
		////////////////////////////////////
		public DeviceProfile Profile = null;

		//////////////////////////////////////////////////////////////////////////
		public Workspace Screen = null;

		//////////////////////////////////////////////////////////////////////////
		public Panel Frame = null;

		//////////////////////////////////////////////////////////////////////////
		public Widget DesktopTitle = null;

		//////////////////////////////////////////////////////////////////////////
		public Widget DesktopRow1Label = null;

		//////////////////////////////////////////////////////////////////////////
		public Widget DesktopRow1Value = null;

		//////////////////////////////////////////////////////////////////////////
		public Widget DesktopRow2Label = null;

		//////////////////////////////////////////////////////////////////////////
		public Widget DesktopRow2Value = null;

		//////////////////////////////////////////////////////////////////////////
		public Widget DesktopRow3Label = null;

		//////////////////////////////////////////////////////////////////////////
		public Widget DesktopRow3Value = null;

		//////////////////////////////////////////////////////////////////////////
		public Widget DesktopRow4Label = null;

		//////////////////////////////////////////////////////////////////////////
		public Widget DesktopRow4Value = null;

		//////////////////////////////////////////////////////////////////////////
		public Widget DesktopRow5Label = null;

		//////////////////////////////////////////////////////////////////////////
		public Widget DesktopRow5Value = null;

		//////////////////////////////////////////////////////////////////////////
		public Widget DesktopRow6Label = null;

		//////////////////////////////////////////////////////////////////////////
		public Widget DesktopRow6Value = null;

		//////////////////////////////////////////////////////////////////////////
		public Widget DesktopRow7Label = null;

		//////////////////////////////////////////////////////////////////////////
		public Widget DesktopRow7Value = null;

		//////////////////////////////////////////////////////////////////////////
		public Widget DesktopRow8Label = null;

		//////////////////////////////////////////////////////////////////////////
		public Widget DesktopRow8Value = null;

		//////////////////////////////////////////////////////////////////////////
		public Widget DesktopRow9Label = null;

		//////////////////////////////////////////////////////////////////////////
		public Slider DesktopRow9Value = null;

		//////////////////////////////////////////////////////////////////////////
		public Widget DesktopRow10Label = null;

		//////////////////////////////////////////////////////////////////////////
		public Widget DesktopRow10Value = null;

		//////////////////////////////////////////////////////////////////////////
		public Widget DesktopRow11Label = null;

		//////////////////////////////////////////////////////////////////////////
		public Widget DesktopRow11Value = null;

		//////////////////////////////////////////////////////////////////////////
		public Widget DesktopRow12Label = null;

		//////////////////////////////////////////////////////////////////////////
		public Slider DesktopRow12Value = null;

		//////////////////////////////////////////////////////////////////////////
		public Widget DesktopRow13Label = null;

		//////////////////////////////////////////////////////////////////////////
		public Slider DesktopRow13Value = null;

		//////////////////////////////////////////////////////////////////////////
		public Widget SharedItem01 = null;

		//////////////////////////////////////////////////////////////////////////
		public Slider SharedItem02 = null;

		//////////////////////////////////////////////////////////////////////////
		public Widget SharedItem03 = null;

		//////////////////////////////////////////////////////////////////////////
		public Widget SharedItem04 = null;

		//////////////////////////////////////////////////////////////////////////
		public Widget SharedItem05 = null;

		//////////////////////////////////////////////////////////////////////////
		public Widget SharedItem06 = null;

		//////////////////////////////////////////////////////////////////////////
		public Widget SharedItem07 = null;

		//////////////////////////////////////////////////////////////////////////
		public Widget SharedItem08 = null;

		//////////////////////////////////////////////////////////////////////////
		public Widget SharedItem09 = null;

		//////////////////////////////////////////////////////////////////////////
		public Widget SharedItem10 = null;

		//////////////////////////////////////////////////////////////////////////
		public Widget SharedItem11 = null;

		//////////////////////////////////////////////////////////////////////////
		public Widget SharedItem12 = null;

		//////////////////////////////////////////////////////////////////////////
		public Widget SharedItem13 = null;

		//////////////////////////////////////////////////////////////////////////
		public Widget SharedItem14 = null;

		//////////////////////////////////////////////////////////////////////////
		public Widget SharedItem15 = null;

		//////////////////////////////////////////////////////////////////////////
		public Slider SharedItem16 = null;

		//////////////////////////////////////////////////////////////////////////
		public Slider SharedItem17 = null;

		//////////////////////////////////////////////////////////////////////////
		public MobileOptionsScreenLayout(GuiManager d, ScreenContext e) : base(d, e)
		{
			// The instance starts from a cleared state. Profile is nulled here, and A(), defined
			// at the end of this class, nulls Screen, Frame and all 44 widget fields. A() never
			// touches Profile, so this line is the only reset Profile gets during construction.
			Profile = null;
			A();
			// The context is optional. The base constructor receives e even when it is null, but
			// Attach is skipped in that case because Attach dereferences its argument through
			// d.C(), which would throw on null.
			if(e != null)
			{
				Attach(e);
			}

			// Attach already copies xA.vP into Profile, so this read adds something only on the
			// no-context path. There, Profile takes xA.vP if xA is non-null at this point and
			// otherwise stays null.
			if(xA != null)
			{
				Profile = xA.vP;
			}
		}

		//////////////////////////////////////////////////////////////////////////
		public MobileOptionsScreenLayout(ScreenContext d) : base(d)
		{
			// Runs the same sequence as the two-argument constructor for callers that have no
			// GuiManager: clear the fields, attach if a context is given, then copy Profile from
			// xA when it is set.
			Profile = null;
			A();
			// A null d skips Attach for the same reason as in the other constructor: Attach would
			// call d.C() on it.
			if(d != null)
			{
				Attach(d);
			}

			if(xA != null)
			{
				Profile = xA.vP;
			}
		}

		//////////////////////////////////////////////////////////////////////////
		public void Attach(ScreenContext d)
		{
			// Log.B receives the combined condition that d and d.C() are both non-null. Because &&
			// short-circuits, d.C() is never evaluated when d is null.
			Log.B(d != null && d.C() != null, StringTable.Text29());

			// The order of these steps matters. The base class is attached first, then xA is taken
			// from d.C(), and Profile is read from that xA. Reading xA.vP before the assignment
			// would use whatever xA held before, possibly null.
			base.Attach(d);
			xA = d.C();
			
			Profile = xA.vP;
		}

		//////////////////////////////////////////////////////////////////////////
		public bool AttachAndShow(ScreenContext d, InputEvent e)
		{
			// Binds the context, then passes the event together with this layout to d.A and
			// returns that bool unchanged. Attach runs its own combined check on d, so the
			// condition d != null reaches Log.B twice on this path.
			Log.B(d != null, StringTable.Text29());

			Attach(d);
			return d.A(e, this);
		}

		//////////////////////////////////////////////////////////////////////////
		public override void A(object d)
		{
		}

		//////////////////////////////////////////////////////////////////////////
		public override void a()
		{
		}

		//////////////////////////////////////////////////////////////////////////
		public override void A(Message d)
		{	
		}

		//////////////////////////////////////////////////////////////////////////
		public override bool A(Widget d, Widget.PendingRequest e)
		{
			// Returns false for every widget and request pair, whatever is passed; nothing in this
			// override inspects its arguments.
			return false;
		}

		//////////////////////////////////////////////////////////////////////////
		public override bool A(GuiManager d)
		{
			// A null manager ends the call with false after StringTable.gP() is passed to Log.e.
			// No workspace is requested on this path.
			if(d == null)
			{
				Log.e(StringTable.gP());
				return false;
			}
			
			// The factory from d.l() is passed in. If it is null, BuildScreen calls d.l() a second
			// time itself and then stops with StringTable.aRr(). Only a null Workspace counts as
			// failure here: BuildScreen returns the workspace even when its panel builder returned
			// null, so this method can report true while Frame is null.
			if(BuildScreen(d, d.l()) == null)
			{
				return false;
			}
			
			return true;
		}

		//////////////////////////////////////////////////////////////////////////
		public Workspace BuildScreen(GuiManager d, ViewFactory e)
		{
			// Screen is cleared first so that every early return leaves it null instead of
			// pointing at a workspace from an earlier call. It is set again only at the end, after
			// a panel builder has run.
			Screen = null;
			if(d == null)
			{
				Log.e(StringTable.gP());
				return null;
			}
			
			ViewFactory f;
			// A factory supplied by the caller takes precedence. Only when e is null does d.l()
			// provide one, and if that is also null the build stops with null before any workspace
			// exists.
			if(e != null)
			{
				f = e;
			}
			else
			{
				f = d.l();
				if(f == null)
				{
					Log.e(StringTable.aRr());
					return null;
				}
			}
			
			// One Workspace is requested from the factory using StringTable.BAE(). A null result
			// goes to the else branch, which passes StringTable.BbV() to Log.e and returns null
			// while Screen is still null.
			Workspace l = f.A(StringTable.BAE());
			if(l != null)
			{
				bool r = false;
				
				// The workspace first receives d.B()'s layout value. Every panel builder then
				// calls SetLayout again with its own fixed value, so the final layout is that of
				// the branch that ran, not necessarily d.B().
				l.SetLayout(d.B());
				
				// d.B() is called again for each of the five comparisons. When it returns the same
				// value every time, the enum values are distinct, so at most one branch runs and r
				// records that it did. For example, PhoneLandscape fails the Desktop and
				// PhonePortrait tests, runs BuildPhoneLandscape, and sets r so that the fallback
				// below is skipped.
				if(d.B() == DeviceProfile.Layout.Desktop)
				{
					BuildFrame(l);
					r = true;
				}
				
				if(d.B() == DeviceProfile.Layout.PhonePortrait)
				{
					BuildPhonePortrait(l);
					r = true;
				}
				
				if(d.B() == DeviceProfile.Layout.PhoneLandscape)
				{
					BuildPhoneLandscape(l);
					r = true;
				}
				
				if(d.B() == DeviceProfile.Layout.TabletPortrait)
				{
					BuildTabletPortrait(l);
					r = true;
				}
				
				if(d.B() == DeviceProfile.Layout.TabletLandscape)
				{
					BuildTabletLandscape(l);
					r = true;
				}

				// Any layout value other than the five tested ones falls back to BuildFrame.
				// BuildFrame sets the workspace layout to Desktop, replacing the unmatched value
				// applied by SetLayout(d.B()) above. The Panel returned by whichever builder ran
				// is discarded here; it survives only in Frame.
				if(r == false)
				{
					BuildFrame(l);
					r = true;
				}
			}
			else
			{
				Log.e(StringTable.BbV());
				return null;
			}
			
			// Screen is set only after a panel builder has been invoked, and the same workspace is
			// returned. A null Frame from that builder does not change this result.
			Screen = l;
			return l;
		}

		//////////////////////////////////////////////////////////////////////////
		public bool ArrangeFrame(DeviceProfile.Layout d, Panel e)
		{
			// Only fills an existing panel with widgets. It creates no panel, calls no SetLayout
			// and does not touch Frame or Screen. A null panel passes null to Log.b and returns
			// false.
			if(e == null)
			{
				Log.b(null);
				return false;
			}
			
			// Uses the same dispatch as BuildScreen, but on the layout value d passed in rather
			// than on a manager call, and it falls back to the Desktop widget set for unknown
			// values.
			bool f = false;
			
			if(d == DeviceProfile.Layout.Desktop)
			{
				BuildDesktopWidgets(e);
				f = true;
			}
			
			if(d == DeviceProfile.Layout.PhonePortrait)
			{
				BuildPhonePortraitWidgets(e);
				f = true;
			}
			
			if(d == DeviceProfile.Layout.PhoneLandscape)
			{
				BuildPhoneLandscapeWidgets(e);
				f = true;
			}
			
			if(d == DeviceProfile.Layout.TabletPortrait)
			{
				BuildTabletPortraitWidgets(e);
				f = true;
			}
			
			if(d == DeviceProfile.Layout.TabletLandscape)
			{
				BuildTabletLandscapeWidgets(e);
				f = true;
			}

			// The widget builders' bool results are discarded, and f is true on every path that
			// gets here. Once e is non-null the method therefore returns true even when some
			// widgets failed to build.
			if(f == false)
			{
				BuildDesktopWidgets(e);
				f = true;
			}

			return f;
		}

		//////////////////////////////////////////////////////////////////////////
		public Panel BuildFrame(Workspace d)
		{
			// Frame is nulled first so that, if AddPanel fails, callers reading Frame see null
			// instead of a panel from an earlier build.
			Frame = null;

			// These option values are identical in BuildTabletPortrait and BuildTabletLandscape.
			// The phone variants set BiA and BiB to true, change BIY and BIZ, and fill BiF, Bib,
			// Bie, Big and BiH, which stay null here. In all five variants BIY plus BIZ is 480: 0
			// + 480 here, 50 + 430 and 55 + 425 for the two phone layouts.
			Panel.PageOptions p = new Panel.PageOptions()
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
				Bih = null,
			};
			
			// SetLayout is applied to the workspace before AddPanel, and with the fixed Desktop
			// value rather than a value from the manager. This is why the fallback path in
			// BuildScreen always ends with a Desktop layout.
			d.SetLayout(DeviceProfile.Layout.Desktop);
			// AddPanel takes the options by ref, so the callee may read and write p. Because p is
			// a local rebuilt on every call, nothing carries over between builds through it.
			Frame = d.AddPanel(StringTable.aRt(), ref p);
			if(Frame == null)
			{
				Log.e(StringTable.aRU());
				return null;
			}

			// These four Frame calls differ between variants. Desktop and TabletPortrait use A(1,
			// 1, 1, 1), left alignment and B(0, 0). TabletLandscape keeps A(1, 1, 1, 1) and B(0,
			// 0) but centers. The two phone layouts use A(1, 1, 1, 0.7), center alignment, and
			// B(0, 560) or B(0, 730).
			Frame.A(1.0f, 1.0f, 1.0f, 1.0f);
			Frame.A(1.0f, 1.0f);
			Frame.A(TextBlock.HorizontalAlign.Left);
			Frame.B(0.0f, 0.0f);

			// A widget failure passes StringTable.aRu() to Log.e but does not stop the build. The
			// partly filled Frame is still finished and returned, so a non-null result does not
			// guarantee that every widget field is set.
			if(BuildDesktopWidgets(Frame) == false)
			{
				Log.e(StringTable.aRu());
			}
			
			// Frame.A(this) runs last, after the widget builder, and on every path that produced a
			// panel.
			Frame.A(this);
			return Frame;
		}

		//////////////////////////////////////////////////////////////////////////
		public bool BuildDesktopWidgets(Panel d)
		{
			// Every field this method assigns is nulled first: the title and all 13 label and
			// value pairs. On a null panel each of them reads null rather than an older widget.
			// The SharedItem fields are not reset here and keep whatever a phone or tablet build
			// stored.
			DesktopTitle = null;

			DesktopRow1Label = null;
			DesktopRow1Value = null;
			DesktopRow2Label = null;
			DesktopRow2Value = null;
			DesktopRow3Label = null;
			DesktopRow3Value = null;
			DesktopRow4Label = null;
			DesktopRow4Value = null;
			DesktopRow5Label = null;
			DesktopRow5Value = null;
			DesktopRow6Label = null;
			DesktopRow6Value = null;
			DesktopRow7Label = null;
			DesktopRow7Value = null;
			DesktopRow8Label = null;
			DesktopRow8Value = null;
			DesktopRow9Label = null;
			DesktopRow9Value = null;
			DesktopRow10Label = null;
			DesktopRow10Value = null;
			DesktopRow11Label = null;
			DesktopRow11Value = null;
			DesktopRow12Label = null;
			DesktopRow12Value = null;
			DesktopRow13Label = null;
			DesktopRow13Value = null;

			if(d == null)
			{
				Log.e(StringTable.GR());
				return false;
			}
			
			// r starts true and is cleared by any widget whose creation returns null. Creation
			// continues for the remaining widgets, so one failure does not leave later fields
			// unset, and the combined result is checked once at the end.
			bool r = true;

			// The title is created first, with CommandCode.One and the aPI() string. Its trailing
			// sums, 81 + 478 = 559 and 94 + 292 = 386, lie beyond the largest sums of the rows
			// below: 325 + 230 = 555 and 360 + 17 = 377.
			DesktopTitle = d.ax().A
			(
				StringTable.aRV(),
				Widget.CommandCode.One,
				StringTable.aPI(),
				StringTable.Text29(),
				81.0f,
				94.0f,
				478.0f,
				292.0f
			);
			if(DesktopTitle != null)
			{
				DesktopTitle.a(StringTable.Ss());
				DesktopTitle.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopTitle.B(1.0f, 1.0f);
				DesktopTitle.A(TextBlock.HorizontalAlign.Center);
			}
			else { r = false; }

			// Each label uses CommandCode.Two, the aCb() string, right alignment and a C call with
			// a per-row string. Each value uses CommandCode.Nine, FF() and Text26(), with center
			// alignment. In rows 1 and 2 the label's 90 + 175 = 265 ends 5 short of the value's
			// 270.
			DesktopRow1Label = d.ax().A
			(
				StringTable.Bbv(),
				Widget.CommandCode.Two,
				StringTable.aCb(),
				StringTable.BbW(),
				90.0f,
				102.0f,
				175.0f,
				17.0f
			);
			if(DesktopRow1Label != null)
			{
				DesktopRow1Label.a(StringTable.Ss());
				DesktopRow1Label.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopRow1Label.B(1.0f, 1.0f);
				DesktopRow1Label.A(TextBlock.HorizontalAlign.Right);
				DesktopRow1Label.C(StringTable.Bbw());
			}
			else { r = false; }

			// The value widgets of rows 1 and 2 share the 270 and 250 pair, so both end at 520
			// (270 + 250). Row 3 also ends at 520 (395 + 125), although its columns are split
			// differently.
			DesktopRow1Value = d.ax().A
			(
				StringTable.BbX(),
				Widget.CommandCode.Nine,
				StringTable.FF(),
				StringTable.Text26(),
				270.0f,
				102.0f,
				250.0f,
				17.0f
			);
			if(DesktopRow1Value != null)
			{
				DesktopRow1Value.a(StringTable.Ss());
				DesktopRow1Value.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopRow1Value.B(1.0f, 1.0f);
				DesktopRow1Value.A(TextBlock.HorizontalAlign.Center);
			}
			else { r = false; }

			// The second trailing number steps by 20 through rows 1 to 3 (102, 122, 142). It then
			// jumps 29 to 171 for row 4, and rows 5 to 9 step by 19.8 (190.8, 210.6, 230.4, 250.2,
			// 270.0).
			DesktopRow2Label = d.ax().A
			(
				StringTable.Bbx(),
				Widget.CommandCode.Two,
				StringTable.aCb(),
				StringTable.BbY(),
				90.0f,
				122.0f,
				175.0f,
				17.0f
			);
			if(DesktopRow2Label != null)
			{
				DesktopRow2Label.a(StringTable.Ss());
				DesktopRow2Label.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopRow2Label.B(1.0f, 1.0f);
				DesktopRow2Label.A(TextBlock.HorizontalAlign.Right);
				DesktopRow2Label.C(StringTable.Bby());
			}
			else { r = false; }

			DesktopRow2Value = d.ax().A
			(
				StringTable.BbZ(),
				Widget.CommandCode.Nine,
				StringTable.FF(),
				StringTable.Text26(),
				270.0f,
				122.0f,
				250.0f,
				17.0f
			);
			if(DesktopRow2Value != null)
			{
				DesktopRow2Value.a(StringTable.Ss());
				DesktopRow2Value.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopRow2Value.B(1.0f, 1.0f);
				DesktopRow2Value.A(TextBlock.HorizontalAlign.Center);
			}
			else { r = false; }

			// Row 3 has the widest label in the first block, 295. Its value therefore moves to 395
			// and narrows to 125, and the row still ends at 520. The 10 between 385 and 395 is
			// twice the 5 used in rows 1 and 2.
			DesktopRow3Label = d.ax().A
			(
				StringTable.Bbz(),
				Widget.CommandCode.Two,
				StringTable.aCb(),
				StringTable.BCA(),
				90.0f,
				142.0f,
				295.0f,
				17.0f
			);
			if(DesktopRow3Label != null)
			{
				DesktopRow3Label.a(StringTable.Ss());
				DesktopRow3Label.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopRow3Label.B(1.0f, 1.0f);
				DesktopRow3Label.A(TextBlock.HorizontalAlign.Right);
				DesktopRow3Label.C(StringTable.BCa());
			}
			else { r = false; }

			DesktopRow3Value = d.ax().A
			(
				StringTable.BCB(),
				Widget.CommandCode.Nine,
				StringTable.FF(),
				StringTable.Text26(),
				395.0f,
				142.0f,
				125.0f,
				17.0f
			);
			if(DesktopRow3Value != null)
			{
				DesktopRow3Value.a(StringTable.Ss());
				DesktopRow3Value.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopRow3Value.B(1.0f, 1.0f);
				DesktopRow3Value.A(TextBlock.HorizontalAlign.Center);
			}
			else { r = false; }

			// Rows 4 to 9 share one geometry: label 90 with 215 and value 315 with 180, ending at
			// 495. Changing one of these rows alone moves it off the columns that the other five
			// rows share.
			DesktopRow4Label = d.ax().A
			(
				StringTable.BCb(),
				Widget.CommandCode.Two,
				StringTable.aCb(),
				StringTable.BCC(),
				90.0f,
				171.0f,
				215.0f,
				17.0f
			);
			if(DesktopRow4Label != null)
			{
				DesktopRow4Label.a(StringTable.Ss());
				DesktopRow4Label.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopRow4Label.B(1.0f, 1.0f);
				DesktopRow4Label.A(TextBlock.HorizontalAlign.Right);
				DesktopRow4Label.C(StringTable.BCc());
			}
			else { r = false; }

			DesktopRow4Value = d.ax().A
			(
				StringTable.BCD(),
				Widget.CommandCode.Nine,
				StringTable.FF(),
				StringTable.Text26(),
				315.0f,
				171.0f,
				180.0f,
				17.0f
			);
			if(DesktopRow4Value != null)
			{
				DesktopRow4Value.a(StringTable.Ss());
				DesktopRow4Value.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopRow4Value.B(1.0f, 1.0f);
				DesktopRow4Value.A(TextBlock.HorizontalAlign.Center);
			}
			else { r = false; }

			// Each field is created with the same first string in every variant that builds it.
			// DesktopRow5Label always gets BCd() and DesktopRow5Value always gets BCF(). Only the
			// label's fourth argument and its C string vary: BCE() and BCe() here, Bcd() and BcE()
			// in the phone and tablet builders.
			DesktopRow5Label = d.ax().A
			(
				StringTable.BCd(),
				Widget.CommandCode.Two,
				StringTable.aCb(),
				StringTable.BCE(),
				90.0f,
				190.8f,
				215.0f,
				17.0f
			);
			if(DesktopRow5Label != null)
			{
				DesktopRow5Label.a(StringTable.Ss());
				DesktopRow5Label.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopRow5Label.B(1.0f, 1.0f);
				DesktopRow5Label.A(TextBlock.HorizontalAlign.Right);
				DesktopRow5Label.C(StringTable.BCe());
			}
			else { r = false; }

			DesktopRow5Value = d.ax().A
			(
				StringTable.BCF(),
				Widget.CommandCode.Nine,
				StringTable.FF(),
				StringTable.Text26(),
				315.0f,
				190.8f,
				180.0f,
				17.0f
			);
			if(DesktopRow5Value != null)
			{
				DesktopRow5Value.a(StringTable.Ss());
				DesktopRow5Value.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopRow5Value.B(1.0f, 1.0f);
				DesktopRow5Value.A(TextBlock.HorizontalAlign.Center);
			}
			else { r = false; }

			// Row 6 follows the same rule: BCf() and BCH() are the first strings in every variant,
			// while BCG() and BCg() appear only in this desktop build.
			DesktopRow6Label = d.ax().A
			(
				StringTable.BCf(),
				Widget.CommandCode.Two,
				StringTable.aCb(),
				StringTable.BCG(),
				90.0f,
				210.6f,
				215.0f,
				17.0f
			);
			if(DesktopRow6Label != null)
			{
				DesktopRow6Label.a(StringTable.Ss());
				DesktopRow6Label.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopRow6Label.B(1.0f, 1.0f);
				DesktopRow6Label.A(TextBlock.HorizontalAlign.Right);
				DesktopRow6Label.C(StringTable.BCg());
			}
			else { r = false; }

			DesktopRow6Value = d.ax().A
			(
				StringTable.BCH(),
				Widget.CommandCode.Nine,
				StringTable.FF(),
				StringTable.Text26(),
				315.0f,
				210.6f,
				180.0f,
				17.0f
			);
			if(DesktopRow6Value != null)
			{
				DesktopRow6Value.a(StringTable.Ss());
				DesktopRow6Value.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopRow6Value.B(1.0f, 1.0f);
				DesktopRow6Value.A(TextBlock.HorizontalAlign.Center);
			}
			else { r = false; }

			// Row 7 keeps BCh() and BCJ() across variants. Its desktop-only label strings are
			// BCI() and BCi().
			DesktopRow7Label = d.ax().A
			(
				StringTable.BCh(),
				Widget.CommandCode.Two,
				StringTable.aCb(),
				StringTable.BCI(),
				90.0f,
				230.4f,
				215.0f,
				17.0f
			);
			if(DesktopRow7Label != null)
			{
				DesktopRow7Label.a(StringTable.Ss());
				DesktopRow7Label.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopRow7Label.B(1.0f, 1.0f);
				DesktopRow7Label.A(TextBlock.HorizontalAlign.Right);
				DesktopRow7Label.C(StringTable.BCi());
			}
			else { r = false; }

			DesktopRow7Value = d.ax().A
			(
				StringTable.BCJ(),
				Widget.CommandCode.Nine,
				StringTable.FF(),
				StringTable.Text26(),
				315.0f,
				230.4f,
				180.0f,
				17.0f
			);
			if(DesktopRow7Value != null)
			{
				DesktopRow7Value.a(StringTable.Ss());
				DesktopRow7Value.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopRow7Value.B(1.0f, 1.0f);
				DesktopRow7Value.A(TextBlock.HorizontalAlign.Center);
			}
			else { r = false; }

			// Row 8 keeps BCj() and BCL() across variants. The phone and tablet builders replace
			// this BCK() with aha(), and this BCk() with Bcg() on phones or BcS() on tablets.
			DesktopRow8Label = d.ax().A
			(
				StringTable.BCj(),
				Widget.CommandCode.Two,
				StringTable.aCb(),
				StringTable.BCK(),
				90.0f,
				250.2f,
				215.0f,
				17.0f
			);
			if(DesktopRow8Label != null)
			{
				DesktopRow8Label.a(StringTable.Ss());
				DesktopRow8Label.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopRow8Label.B(1.0f, 1.0f);
				DesktopRow8Label.A(TextBlock.HorizontalAlign.Right);
				DesktopRow8Label.C(StringTable.BCk());
			}
			else { r = false; }

			DesktopRow8Value = d.ax().A
			(
				StringTable.BCL(),
				Widget.CommandCode.Nine,
				StringTable.FF(),
				StringTable.Text26(),
				315.0f,
				250.2f,
				180.0f,
				17.0f
			);
			if(DesktopRow8Value != null)
			{
				DesktopRow8Value.a(StringTable.Ss());
				DesktopRow8Value.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopRow8Value.B(1.0f, 1.0f);
				DesktopRow8Value.A(TextBlock.HorizontalAlign.Center);
			}
			else { r = false; }

			// Row 9 exists only in the Desktop variant, and no other builder assigns
			// DesktopRow9Label or DesktopRow9Value. After another layout is built, these two
			// fields still hold the desktop widgets unless A() has cleared them.
			DesktopRow9Label = d.ax().A
			(
				StringTable.BCl(),
				Widget.CommandCode.Two,
				StringTable.aCb(),
				StringTable.BCM(),
				90.0f,
				270.0f,
				215.0f,
				17.0f
			);
			if(DesktopRow9Label != null)
			{
				DesktopRow9Label.a(StringTable.Ss());
				DesktopRow9Label.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopRow9Label.B(1.0f, 1.0f);
				DesktopRow9Label.A(TextBlock.HorizontalAlign.Right);
				DesktopRow9Label.C(StringTable.BCm());
			}
			else { r = false; }

			// DesktopRow9Value is a Slider created through the seven-argument overload of A, which
			// takes no CommandCode. Rows 12 and 13 use the same overload. The assignment compiles
			// only because that overload's return type converts to Slider.
			DesktopRow9Value = d.ax().A
			(
				StringTable.BCN(),
				StringTable.FF(),
				StringTable.Text26(),
				315.0f,
				270.0f,
				180.0f,
				17.0f
			);
			if(DesktopRow9Value != null)
			{
				DesktopRow9Value.a(StringTable.Ss());
				DesktopRow9Value.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopRow9Value.B(1.0f, 1.0f);
				DesktopRow9Value.A(TextBlock.HorizontalAlign.Center);
			}
			else { r = false; }

			// From row 10 the second number steps by 20 again (300, 320, 340, 360) after a gap of
			// 30 from row 9 at 270. Labels widen to 230 and values move to 325 with width 230, so
			// these rows end at 555 rather than 495.
			DesktopRow10Label = d.ax().A
			(
				StringTable.BCn(),
				Widget.CommandCode.Two,
				StringTable.aCb(),
				StringTable.BCO(),
				90.0f,
				300.0f,
				230.0f,
				17.0f
			);
			if(DesktopRow10Label != null)
			{
				DesktopRow10Label.a(StringTable.Ss());
				DesktopRow10Label.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopRow10Label.B(1.0f, 1.0f);
				DesktopRow10Label.A(TextBlock.HorizontalAlign.Right);
				DesktopRow10Label.C(StringTable.BCo());
			}
			else { r = false; }

			// Row 10's value is the only desktop widget created with CommandCode.Seven, and the
			// only one whose fourth argument is aud() rather than Text26(). The other variants
			// build no DesktopRow10Value and use SharedItem09 with BCP() instead.
			DesktopRow10Value = d.ax().A
			(
				StringTable.BCP(),
				Widget.CommandCode.Seven,
				StringTable.FF(),
				StringTable.aud(),
				325.0f,
				300.0f,
				230.0f,
				17.0f
			);
			if(DesktopRow10Value != null)
			{
				DesktopRow10Value.a(StringTable.Ss());
				DesktopRow10Value.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopRow10Value.B(1.0f, 1.0f);
				DesktopRow10Value.A(TextBlock.HorizontalAlign.Center);
			}
			else { r = false; }

			// Rows 11 to 13 are desktop-only, like row 9. The phone and tablet builders neither
			// reset nor assign their fields.
			DesktopRow11Label = d.ax().A
			(
				StringTable.BCp(),
				Widget.CommandCode.Two,
				StringTable.aCb(),
				StringTable.BCQ(),
				90.0f,
				320.0f,
				230.0f,
				17.0f
			);
			if(DesktopRow11Label != null)
			{
				DesktopRow11Label.a(StringTable.Ss());
				DesktopRow11Label.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopRow11Label.B(1.0f, 1.0f);
				DesktopRow11Label.A(TextBlock.HorizontalAlign.Right);
				DesktopRow11Label.C(StringTable.BCq());
			}
			else { r = false; }

			// Row 11's value returns to CommandCode.Nine with Text26(), the same form as the
			// values of rows 1 to 8.
			DesktopRow11Value = d.ax().A
			(
				StringTable.BCR(),
				Widget.CommandCode.Nine,
				StringTable.FF(),
				StringTable.Text26(),
				325.0f,
				320.0f,
				230.0f,
				17.0f
			);
			if(DesktopRow11Value != null)
			{
				DesktopRow11Value.a(StringTable.Ss());
				DesktopRow11Value.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopRow11Value.B(1.0f, 1.0f);
				DesktopRow11Value.A(TextBlock.HorizontalAlign.Center);
			}
			else { r = false; }

			// Row 12 pairs a standard label with a Slider value, the second of three sliders in
			// this variant.
			DesktopRow12Label = d.ax().A
			(
				StringTable.BCr(),
				Widget.CommandCode.Two,
				StringTable.aCb(),
				StringTable.BCS(),
				90.0f,
				340.0f,
				230.0f,
				17.0f
			);
			if(DesktopRow12Label != null)
			{
				DesktopRow12Label.a(StringTable.Ss());
				DesktopRow12Label.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopRow12Label.B(1.0f, 1.0f);
				DesktopRow12Label.A(TextBlock.HorizontalAlign.Right);
				DesktopRow12Label.C(StringTable.BCs());
			}
			else { r = false; }

			// This slider passes BCt() where the other two desktop sliders pass Text26().
			DesktopRow12Value = d.ax().A
			(
				StringTable.BCT(),
				StringTable.FF(),
				StringTable.BCt(),
				325.0f,
				340.0f,
				230.0f,
				17.0f
			);
			if(DesktopRow12Value != null)
			{
				DesktopRow12Value.a(StringTable.Ss());
				DesktopRow12Value.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopRow12Value.B(1.0f, 1.0f);
				DesktopRow12Value.A(TextBlock.HorizontalAlign.Center);
			}
			else { r = false; }

			// Row 13 is the last pair and the last widget created. A null result here still lets
			// the earlier widgets stand; it only clears r.
			DesktopRow13Label = d.ax().A
			(
				StringTable.BCU(),
				Widget.CommandCode.Two,
				StringTable.aCb(),
				StringTable.BCu(),
				90.0f,
				360.0f,
				230.0f,
				17.0f
			);
			if(DesktopRow13Label != null)
			{
				DesktopRow13Label.a(StringTable.Ss());
				DesktopRow13Label.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopRow13Label.B(1.0f, 1.0f);
				DesktopRow13Label.A(TextBlock.HorizontalAlign.Right);
				DesktopRow13Label.C(StringTable.BCV());
			}
			else { r = false; }

			DesktopRow13Value = d.ax().A
			(
				StringTable.BCv(),
				StringTable.FF(),
				StringTable.Text26(),
				325.0f,
				360.0f,
				230.0f,
				17.0f
			);
			if(DesktopRow13Value != null)
			{
				DesktopRow13Value.a(StringTable.Ss());
				DesktopRow13Value.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopRow13Value.B(1.0f, 1.0f);
				DesktopRow13Value.A(TextBlock.HorizontalAlign.Center);
			}
			else { r = false; }

			// One call to Log.e with StringTable.aRW() covers any number of failed widgets. The
			// caller learns only the bool, and the widgets that were created stay on the panel and
			// in their fields.
			if(r == false)
			{
				Log.e(StringTable.aRW());
				return false;
			}
			
			return true;
		}

		//////////////////////////////////////////////////////////////////////////
		public Panel BuildPhonePortrait(Workspace d)
		{
			// Same structure as BuildFrame, but with phone options, the PhonePortrait layout and
			// the phone widget set.
			Frame = null;

			// Besides BiA and BiB becoming true, BIY moves to 50 and BIZ shrinks to 430. The
			// string members use FF() and Ss() where the desktop options use aCb() and aBQ().
			Panel.PageOptions p = new Panel.PageOptions()
			{
				BIX = Panel.PageKind.Standard,
				BIx = 0.0f,
				BIY = 50.0f,
				BIy = 640.0f,
				BIZ = 430.0f,
				BIz = Panel.PageMode.Normal,
				BiA = true,
				Bia = false,
				BiB = true,
				BiC = StringTable.FF(),
				BiF = StringTable.FF(),
				BiG = null,
				Bic = StringTable.FF(),
				BiD = StringTable.Ss(),
				Bib = StringTable.BAF(),
				Bie = StringTable.dP(),
				Bif = null,
				Big = StringTable.BAf(),
				BiH = StringTable.aRT(),
				Bih = null,
			};
			
			// SetLayout again precedes AddPanel, here with PhonePortrait. AddPanel receives the
			// same StringTable.aRt() string in all five variants.
			d.SetLayout(DeviceProfile.Layout.PhonePortrait);
			Frame = d.AddPanel(StringTable.aRt(), ref p);
			if(Frame == null)
			{
				Log.e(StringTable.aRU());
				return null;
			}

			Frame.A(1.0f, 1.0f, 1.0f, 0.7f);
			Frame.A(1.0f, 1.0f);
			Frame.A(TextBlock.HorizontalAlign.Center);
			// The second argument is 560 here, compared with 730 for PhoneLandscape and 0 in the
			// other three variants. For comparison, the deepest portrait widgets end at 970 (925 +
			// 45) and the deepest landscape ones at 1135 (1070 + 65).
			Frame.B(0.0f, 560.0f);

			// As in BuildFrame, a widget failure is only reported through Log.e, and the panel is
			// still finished and returned.
			if(BuildPhonePortraitWidgets(Frame) == false)
			{
				Log.e(StringTable.aRu());
			}

			Frame.A(this);
			return Frame;
		}

		//////////////////////////////////////////////////////////////////////////
		public bool BuildPhonePortraitWidgets(Panel d)
		{
			// Resets exactly the 31 fields assigned below. DesktopTitle, DesktopRow4Label, both
			// row 9 fields, DesktopRow10Value, rows 11 to 13, SharedItem16 and SharedItem17 are
			// outside this set and keep whatever an earlier build stored, for example the widgets
			// of a previous Desktop build.
			SharedItem01 = null;
			SharedItem02 = null;
			SharedItem03 = null;
			SharedItem04 = null;
			SharedItem05 = null;
			SharedItem06 = null;
			DesktopRow4Value = null;
			SharedItem07 = null;
			SharedItem08 = null;
			DesktopRow5Label = null;
			DesktopRow5Value = null;
			DesktopRow6Label = null;
			DesktopRow6Value = null;
			DesktopRow7Label = null;
			DesktopRow7Value = null;
			DesktopRow8Label = null;
			DesktopRow8Value = null;
			DesktopRow10Label = null;
			SharedItem09 = null;
			DesktopRow1Label = null;
			DesktopRow1Value = null;
			DesktopRow2Label = null;
			DesktopRow2Value = null;
			DesktopRow3Label = null;
			DesktopRow3Value = null;
			SharedItem10 = null;
			SharedItem11 = null;
			SharedItem12 = null;
			SharedItem13 = null;
			SharedItem14 = null;
			SharedItem15 = null;

			if(d == null)
			{
				Log.e(StringTable.GR());
				return false;
			}
			
			bool r = true;

			// Labels start at 17.35 with width 220 and values at 245, rows are 45 tall, and the
			// second number mostly steps by 55. Labels get B(0.9, 0.9) and values B(1, 1). E(true)
			// is called on every widget in this method except the three DesktopRow1 to DesktopRow3
			// labels.
			SharedItem01 = d.ax().A
			(
				StringTable.BCW(),
				Widget.CommandCode.Two,
				StringTable.aCb(),
				StringTable.BCw(),
			    17.35f,
				20.0f,
				220.0f,
				45.0f
			);
			if(SharedItem01 != null)
			{
				SharedItem01.E(true);
				SharedItem01.a(StringTable.Ss());
				SharedItem01.B(1.0f, 1.0f, 1.0f, 0.7f);
				SharedItem01.B(0.9f, 0.9f);
				SharedItem01.A(TextBlock.HorizontalAlign.Right);
				SharedItem01.C(StringTable.BCX());
			}
			else { r = false; }

			// SharedItem02 is a Slider from the seven-argument overload. Its first string, BCw(),
			// is the same string passed as SharedItem01's fourth argument, and that pairing holds
			// in every variant that builds SharedItem02.
			SharedItem02 = d.ax().A
			(
				StringTable.BCw(),
				StringTable.FF(),
				StringTable.Text29(),
				245.0f,
				20.0f,
				285.0f,
				45.0f
			);
			if(SharedItem02 != null)
			{
				SharedItem02.E(true);
				SharedItem02.a(StringTable.Ss());
				SharedItem02.B(1.0f, 1.0f, 1.0f, 0.7f);
				SharedItem02.B(1.0f, 1.0f);
				SharedItem02.A(TextBlock.HorizontalAlign.Center);
			}
			else { r = false; }

			// SharedItem03 is the only widget in the class that gets d(true), and it gets it in
			// both phone variants but not in the tablet ones. Starting at 535 with width 60, it
			// ends at 595, 5 past the 590 where the values below end (245 + 345).
			SharedItem03 = d.ax().A
			(
				StringTable.BCx(),
				Widget.CommandCode.One,
				StringTable.FF(),
				StringTable.Text20(),
				535.0f,
				20.0f,
				60.0f,
				45.0f
			);
			if(SharedItem03 != null)
			{
				SharedItem03.d(true);
				SharedItem03.E(true);
				SharedItem03.a(StringTable.Ss());
				SharedItem03.B(1.0f, 1.0f, 1.0f, 0.7f);
				SharedItem03.B(1.0f, 1.0f);
				SharedItem03.A(TextBlock.HorizontalAlign.Center);
			}
			else { r = false; }

			// The step from 20 to 85 is 65; from here on each label and value pair advances by 55
			// (85, 140, 195).
			SharedItem04 = d.ax().A
			(
				StringTable.BCY(),
				Widget.CommandCode.Two,
				StringTable.aCb(),
				StringTable.BCy(),
			    17.35f,
				85.0f,
				220.0f,
				45.0f
			);
			if(SharedItem04 != null)
			{
				SharedItem04.E(true);
				SharedItem04.a(StringTable.Ss());
				SharedItem04.B(1.0f, 1.0f, 1.0f, 0.7f);
				SharedItem04.B(0.9f, 0.9f);
				SharedItem04.A(TextBlock.HorizontalAlign.Right);
				SharedItem04.C(StringTable.BCZ());
			}
			else { r = false; }

			SharedItem05 = d.ax().A
			(
				StringTable.BCz(),
				Widget.CommandCode.Nine,
				StringTable.FF(),
				StringTable.Text26(),
				245.0f,
				85.0f,
				345.0f,
				45.0f
			);
			if(SharedItem05 != null)
			{
				SharedItem05.E(true);
				SharedItem05.a(StringTable.Ss());
				SharedItem05.B(1.0f, 1.0f, 1.0f, 0.7f);
				SharedItem05.B(1.0f, 1.0f);
				SharedItem05.A(TextBlock.HorizontalAlign.Center);
			}
			else { r = false; }

			SharedItem06 = d.ax().A
			(
				StringTable.BcA(),
				Widget.CommandCode.Two,
				StringTable.aCb(),
				StringTable.Bca(),
			    17.35f,
				140.0f,
				220.0f,
				45.0f
			);
			if(SharedItem06 != null)
			{
				SharedItem06.E(true);
				SharedItem06.a(StringTable.Ss());
				SharedItem06.B(1.0f, 1.0f, 1.0f, 0.7f);
				SharedItem06.B(0.9f, 0.9f);
				SharedItem06.A(TextBlock.HorizontalAlign.Right);
				SharedItem06.C(StringTable.BcB());
			}
			else { r = false; }

			// DesktopRow4Value is placed next to SharedItem06 here, because only the Desktop
			// variant creates DesktopRow4Label. It keeps its desktop first string BCD().
			DesktopRow4Value = d.ax().A
			(
				StringTable.BCD(),
				Widget.CommandCode.Nine,
				StringTable.FF(),
				StringTable.Text26(),
				245.0f,
				140.0f,
				345.0f,
				45.0f
			);
			if(DesktopRow4Value != null)
			{
				DesktopRow4Value.E(true);
				DesktopRow4Value.a(StringTable.Ss());
				DesktopRow4Value.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopRow4Value.B(1.0f, 1.0f);
				DesktopRow4Value.A(TextBlock.HorizontalAlign.Center);
			}
			else { r = false; }

			SharedItem07 = d.ax().A
			(
				StringTable.Bcb(),
				Widget.CommandCode.Two,
				StringTable.aCb(),
				StringTable.BcC(),
			    17.35f,
				195.0f,
				220.0f,
				45.0f
			);
			if(SharedItem07 != null)
			{
				SharedItem07.E(true);
				SharedItem07.a(StringTable.Ss());
				SharedItem07.B(1.0f, 1.0f, 1.0f, 0.7f);
				SharedItem07.B(0.9f, 0.9f);
				SharedItem07.A(TextBlock.HorizontalAlign.Right);
				SharedItem07.C(StringTable.Bcc());
			}
			else { r = false; }

			SharedItem08 = d.ax().A
			(
				StringTable.BcD(),
				Widget.CommandCode.Nine,
				StringTable.FF(),
				StringTable.Text26(),
				245.0f,
				195.0f,
				345.0f,
				45.0f
			);
			if(SharedItem08 != null)
			{
				SharedItem08.E(true);
				SharedItem08.a(StringTable.Ss());
				SharedItem08.B(1.0f, 1.0f, 1.0f, 0.7f);
				SharedItem08.B(1.0f, 1.0f);
				SharedItem08.A(TextBlock.HorizontalAlign.Center);
			}
			else { r = false; }

			// Creation order and position differ. DesktopRow5 to DesktopRow10 sit at 430 to 650,
			// while SharedItem10 to SharedItem15, created later, take 250, 305 and 360.02. Those
			// fill the gap between SharedItem07 and SharedItem08 at 195 and this row at 430.
			DesktopRow5Label = d.ax().A
			(
				StringTable.BCd(),
				Widget.CommandCode.Two,
				StringTable.aCb(),
				StringTable.Bcd(),
			    17.35f,
				430.0f,
				220.0f,
				45.0f
			);
			if(DesktopRow5Label != null)
			{
				DesktopRow5Label.E(true);
				DesktopRow5Label.a(StringTable.Ss());
				DesktopRow5Label.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopRow5Label.B(0.9f, 0.9f);
				DesktopRow5Label.A(TextBlock.HorizontalAlign.Right);
				DesktopRow5Label.C(StringTable.BcE());
			}
			else { r = false; }

			DesktopRow5Value = d.ax().A
			(
				StringTable.BCF(),
				Widget.CommandCode.Nine,
				StringTable.FF(),
				StringTable.Text26(),
				245.0f,
				430.0f,
				345.0f,
				45.0f
			);
			if(DesktopRow5Value != null)
			{
				DesktopRow5Value.E(true);
				DesktopRow5Value.a(StringTable.Ss());
				DesktopRow5Value.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopRow5Value.B(1.0f, 1.0f);
				DesktopRow5Value.A(TextBlock.HorizontalAlign.Center);
			}
			else { r = false; }

			DesktopRow6Label = d.ax().A
			(
				StringTable.BCf(),
				Widget.CommandCode.Two,
				StringTable.aCb(),
				StringTable.Bce(),
			    17.35f,
				485.0f,
				220.0f,
				45.0f
			);
			if(DesktopRow6Label != null)
			{
				DesktopRow6Label.E(true);
				DesktopRow6Label.a(StringTable.Ss());
				DesktopRow6Label.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopRow6Label.B(0.9f, 0.9f);
				DesktopRow6Label.A(TextBlock.HorizontalAlign.Right);
				DesktopRow6Label.C(StringTable.BcF());
			}
			else { r = false; }

			DesktopRow6Value = d.ax().A
			(
				StringTable.BCH(),
				Widget.CommandCode.Nine,
				StringTable.FF(),
				StringTable.Text26(),
				245.0f,
				485.0f,
				345.0f,
				45.0f
			);
			if(DesktopRow6Value != null)
			{
				DesktopRow6Value.E(true);
				DesktopRow6Value.a(StringTable.Ss());
				DesktopRow6Value.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopRow6Value.B(1.0f, 1.0f);
				DesktopRow6Value.A(TextBlock.HorizontalAlign.Center);
			}
			else { r = false; }

			DesktopRow7Label = d.ax().A
			(
				StringTable.BCh(),
				Widget.CommandCode.Two,
				StringTable.aCb(),
				StringTable.Bcf(),
			    17.35f,
				540.0f,
				220.0f,
				45.0f
			);
			if(DesktopRow7Label != null)
			{
				DesktopRow7Label.E(true);
				DesktopRow7Label.a(StringTable.Ss());
				DesktopRow7Label.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopRow7Label.B(0.9f, 0.9f);
				DesktopRow7Label.A(TextBlock.HorizontalAlign.Right);
				DesktopRow7Label.C(StringTable.BcG());
			}
			else { r = false; }

			DesktopRow7Value = d.ax().A
			(
				StringTable.BCJ(),
				Widget.CommandCode.Nine,
				StringTable.FF(),
				StringTable.Text26(),
				245.0f,
				540.0f,
				345.0f,
				45.0f
			);
			if(DesktopRow7Value != null)
			{
				DesktopRow7Value.E(true);
				DesktopRow7Value.a(StringTable.Ss());
				DesktopRow7Value.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopRow7Value.B(1.0f, 1.0f);
				DesktopRow7Value.A(TextBlock.HorizontalAlign.Center);
			}
			else { r = false; }

			DesktopRow8Label = d.ax().A
			(
				StringTable.BCj(),
				Widget.CommandCode.Two,
				StringTable.aCb(),
				StringTable.aha(),
			    17.35f,
				595.0f,
				220.0f,
				45.0f
			);
			if(DesktopRow8Label != null)
			{
				DesktopRow8Label.E(true);
				DesktopRow8Label.a(StringTable.Ss());
				DesktopRow8Label.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopRow8Label.B(0.9f, 0.9f);
				DesktopRow8Label.A(TextBlock.HorizontalAlign.Right);
				DesktopRow8Label.C(StringTable.Bcg());
			}
			else { r = false; }

			DesktopRow8Value = d.ax().A
			(
				StringTable.BCL(),
				Widget.CommandCode.Nine,
				StringTable.FF(),
				StringTable.Text26(),
				245.0f,
				595.0f,
				345.0f,
				45.0f
			);
			if(DesktopRow8Value != null)
			{
				DesktopRow8Value.E(true);
				DesktopRow8Value.a(StringTable.Ss());
				DesktopRow8Value.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopRow8Value.B(1.0f, 1.0f);
				DesktopRow8Value.A(TextBlock.HorizontalAlign.Center);
			}
			else { r = false; }

			// DesktopRow10Label is paired with SharedItem09 here, because the phone and tablet
			// builders never assign DesktopRow10Value. SharedItem09 reuses BCP(), the first string
			// DesktopRow10Value gets in the Desktop variant.
			DesktopRow10Label = d.ax().A
			(
				StringTable.BCn(),
				Widget.CommandCode.Two,
				StringTable.aCb(),
				StringTable.BcH(),
			    17.35f,
				650.0f,
				220.0f,
				45.0f
			);
			if(DesktopRow10Label != null)
			{
				DesktopRow10Label.E(true);
				DesktopRow10Label.a(StringTable.Ss());
				DesktopRow10Label.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopRow10Label.B(0.9f, 0.9f);
				DesktopRow10Label.A(TextBlock.HorizontalAlign.Right);
				DesktopRow10Label.C(StringTable.Bch());
			}
			else { r = false; }

			SharedItem09 = d.ax().A
			(
				StringTable.BCP(),
				Widget.CommandCode.Nine,
				StringTable.FF(),
				StringTable.Text26(),
				245.0f,
				650.0f,
				345.0f,
				45.0f
			);
			if(SharedItem09 != null)
			{
				SharedItem09.E(true);
				SharedItem09.a(StringTable.Ss());
				SharedItem09.B(1.0f, 1.0f, 1.0f, 0.7f);
				SharedItem09.B(1.0f, 1.0f);
				SharedItem09.A(TextBlock.HorizontalAlign.Center);
			}
			else { r = false; }

			// Rows 1 to 3 switch to a stacked form. Each label is left-aligned, 20 tall and
			// without E(true), and its value sits 25 further down, starting at 20 with width 575
			// (725 then 750).
			DesktopRow1Label = d.ax().A
			(
				StringTable.Bbv(),
				Widget.CommandCode.Two,
				StringTable.aCb(),
				StringTable.BbW(),
			    17.35f,
				725.0f,
				295.0f,
				20.0f
			);
			if(DesktopRow1Label != null)
			{
				DesktopRow1Label.a(StringTable.Ss());
				DesktopRow1Label.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopRow1Label.B(0.9f, 0.9f);
				DesktopRow1Label.A(TextBlock.HorizontalAlign.Left);
				DesktopRow1Label.C(StringTable.Bbw());
			}
			else { r = false; }

			DesktopRow1Value = d.ax().A
			(
				StringTable.BbX(),
				Widget.CommandCode.Nine,
				StringTable.FF(),
				StringTable.Text26(),
				20.0f,
				750.0f,
				575.0f,
				45.0f
			);
			if(DesktopRow1Value != null)
			{
				DesktopRow1Value.E(true);
				DesktopRow1Value.a(StringTable.Ss());
				DesktopRow1Value.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopRow1Value.B(1.0f, 1.0f);
				DesktopRow1Value.A(TextBlock.HorizontalAlign.Center);
			}
			else { r = false; }

			// Row 2 starts at 805, 10 after row 1's value ends at 795 (750 + 45), and repeats the
			// 25 offset to its value at 830.
			DesktopRow2Label = d.ax().A
			(
				StringTable.Bbx(),
				Widget.CommandCode.Two,
				StringTable.aCb(),
				StringTable.BbY(),
			    17.35f,
				805.0f,
				295.0f,
				20.0f
			);
			if(DesktopRow2Label != null)
			{
				DesktopRow2Label.a(StringTable.Ss());
				DesktopRow2Label.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopRow2Label.B(0.9f, 0.9f);
				DesktopRow2Label.A(TextBlock.HorizontalAlign.Left);
				DesktopRow2Label.C(StringTable.Bby());
			}
			else { r = false; }

			DesktopRow2Value = d.ax().A
			(
				StringTable.BbZ(),
				Widget.CommandCode.Nine,
				StringTable.FF(),
				StringTable.Text26(),
				20.0f,
				830.0f,
				575.0f,
				45.0f
			);
			if(DesktopRow2Value != null)
			{
				DesktopRow2Value.E(true);
				DesktopRow2Value.a(StringTable.Ss());
				DesktopRow2Value.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopRow2Value.B(1.0f, 1.0f);
				DesktopRow2Value.A(TextBlock.HorizontalAlign.Center);
			}
			else { r = false; }

			// Row 3's label widens to 580, against 295 for rows 1 and 2. It starts at 900, 25
			// after row 2's value ends at 875 (830 + 45).
			DesktopRow3Label = d.ax().A
			(
				StringTable.Bbz(),
				Widget.CommandCode.Two,
				StringTable.aCb(),
				StringTable.BCA(),
			    17.35f,
				900.0f,
				580.0f,
				20.0f
			);
			if(DesktopRow3Label != null)
			{
				DesktopRow3Label.a(StringTable.Ss());
				DesktopRow3Label.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopRow3Label.B(0.9f, 0.9f);
				DesktopRow3Label.A(TextBlock.HorizontalAlign.Left);
				DesktopRow3Label.C(StringTable.BCa());
			}
			else { r = false; }

			DesktopRow3Value = d.ax().A
			(
				StringTable.BCB(),
				Widget.CommandCode.Nine,
				StringTable.FF(),
				StringTable.Text26(),
				20.0f,
				925.0f,
				575.0f,
				45.0f
			);
			if(DesktopRow3Value != null)
			{
				DesktopRow3Value.E(true);
				DesktopRow3Value.a(StringTable.Ss());
				DesktopRow3Value.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopRow3Value.B(1.0f, 1.0f);
				DesktopRow3Value.A(TextBlock.HorizontalAlign.Center);
			}
			else { r = false; }

			// SharedItem10 to SharedItem15 use the same right-aligned label and centered value
			// pattern as the rows above, with the shared 17.35 and 245 columns.
			SharedItem10 = d.ax().A
			(
				StringTable.BcI(),
				Widget.CommandCode.Two,
				StringTable.aCb(),
				StringTable.Bci(),
			    17.35f,
				250.0f,
				220.0f,
				45.0f
			);
			if(SharedItem10 != null)
			{
				SharedItem10.E(true);
				SharedItem10.a(StringTable.Ss());
				SharedItem10.B(1.0f, 1.0f, 1.0f, 0.7f);
				SharedItem10.B(0.9f, 0.9f);
				SharedItem10.A(TextBlock.HorizontalAlign.Right);
				SharedItem10.C(StringTable.BcJ());
			}
			else { r = false; }

			SharedItem11 = d.ax().A
			(
				StringTable.Bcj(),
				Widget.CommandCode.Nine,
				StringTable.FF(),
				StringTable.Text26(),
				245.0f,
				250.0f,
				345.0f,
				45.0f
			);
			if(SharedItem11 != null)
			{
				SharedItem11.E(true);
				SharedItem11.a(StringTable.Ss());
				SharedItem11.B(1.0f, 1.0f, 1.0f, 0.7f);
				SharedItem11.B(1.0f, 1.0f);
				SharedItem11.A(TextBlock.HorizontalAlign.Center);
			}
			else { r = false; }

			// SharedItem12 and SharedItem13 exist only in the phone variants. The tablet builders
			// neither reset nor assign them.
			SharedItem12 = d.ax().A
			(
				StringTable.BcK(),
				Widget.CommandCode.Two,
				StringTable.aCb(),
				StringTable.Bck(),
			    17.35f,
				305.0f,
				220.0f,
				45.0f
			);
			if(SharedItem12 != null)
			{
				SharedItem12.E(true);
				SharedItem12.a(StringTable.Ss());
				SharedItem12.B(1.0f, 1.0f, 1.0f, 0.7f);
				SharedItem12.B(0.9f, 0.9f);
				SharedItem12.A(TextBlock.HorizontalAlign.Right);
				SharedItem12.C(StringTable.BcL());
			}
			else { r = false; }

			SharedItem13 = d.ax().A
			(
				StringTable.Bcl(),
				Widget.CommandCode.Nine,
				StringTable.FF(),
				StringTable.Text26(),
				245.0f,
				305.0f,
				345.0f,
				45.0f
			);
			if(SharedItem13 != null)
			{
				SharedItem13.E(true);
				SharedItem13.a(StringTable.Ss());
				SharedItem13.B(1.0f, 1.0f, 1.0f, 0.7f);
				SharedItem13.B(1.0f, 1.0f);
				SharedItem13.A(TextBlock.HorizontalAlign.Center);
			}
			else { r = false; }

			// SharedItem14 and SharedItem15 use 360.02, which is 0.02 beyond a 55 step from 305.
			SharedItem14 = d.ax().A
			(
				StringTable.BcM(),
				Widget.CommandCode.Two,
				StringTable.aCb(),
				StringTable.Bcm(),
			    17.35f,
				360.02f,
				220.0f,
				45.0f
			);
			if(SharedItem14 != null)
			{
				SharedItem14.E(true);
				SharedItem14.a(StringTable.Ss());
				SharedItem14.B(1.0f, 1.0f, 1.0f, 0.7f);
				SharedItem14.B(0.9f, 0.9f);
				SharedItem14.A(TextBlock.HorizontalAlign.Right);
				SharedItem14.C(StringTable.BcN());
			}
			else { r = false; }

			SharedItem15 = d.ax().A
			(
				StringTable.Bcn(),
				Widget.CommandCode.Nine,
				StringTable.FF(),
				StringTable.Text26(),
				245.0f,
				360.02f,
				345.0f,
				45.0f
			);
			if(SharedItem15 != null)
			{
				SharedItem15.E(true);
				SharedItem15.a(StringTable.Ss());
				SharedItem15.B(1.0f, 1.0f, 1.0f, 0.7f);
				SharedItem15.B(1.0f, 1.0f);
				SharedItem15.A(TextBlock.HorizontalAlign.Center);
			}
			else { r = false; }

			// A single Log.e with StringTable.aRW() again covers all failures, and the widgets
			// that were created remain in their fields.
			if(r == false)
			{
				Log.e(StringTable.aRW());
				return false;
			}

			return true;
		}

		//////////////////////////////////////////////////////////////////////////
		public Panel BuildPhoneLandscape(Workspace d)
		{
			// Same flow as BuildPhonePortrait with the PhoneLandscape layout. Its options differ
			// only in BIY, 55 instead of 50, and BIZ, 425 instead of 430.
			Frame = null;

			Panel.PageOptions p = new Panel.PageOptions()
			{
				BIX = Panel.PageKind.Standard,
				BIx = 0.0f,
				BIY = 55.0f,
				BIy = 640.0f,
				BIZ = 425.0f,
				BIz = Panel.PageMode.Normal,
				BiA = true,
				Bia = false,
				BiB = true,
				BiC = StringTable.FF(),
				BiF = StringTable.FF(),
				BiG = null,
				Bic = StringTable.FF(),
				BiD = StringTable.Ss(),
				Bib = StringTable.BAF(),
				Bie = StringTable.dP(),
				Bif = null,
				Big = StringTable.BAf(),
				BiH = StringTable.aRT(),
				Bih = null,
			};
			
			d.SetLayout(DeviceProfile.Layout.PhoneLandscape);
			Frame = d.AddPanel(StringTable.aRt(), ref p);
			if(Frame == null)
			{
				Log.e(StringTable.aRU());
				return null;
			}

			Frame.A(1.0f, 1.0f, 1.0f, 0.7f);
			Frame.A(1.0f, 1.0f);
			Frame.A(TextBlock.HorizontalAlign.Center);
			// The second argument is 730, against 560 in portrait. The landscape content reaches
			// further, to 1135 rather than 970.
			Frame.B(0.0f, 730.0f);

			if(BuildPhoneLandscapeWidgets(Frame) == false)
			{
				Log.e(StringTable.aRu());
			}

			Frame.A(this);
			return Frame;
		}

		//////////////////////////////////////////////////////////////////////////
		public bool BuildPhoneLandscapeWidgets(Panel d)
		{
			// Resets the same 31 fields as the portrait builder and assigns the same set. This
			// variant makes no E(true) calls, keeps d(true) on SharedItem03, and gives labels B(1,
			// 1) instead of B(0.9, 0.9).
			SharedItem01 = null;
			SharedItem02 = null;
			SharedItem03 = null;
			SharedItem04 = null;
			SharedItem05 = null;
			SharedItem06 = null;
			DesktopRow4Value = null;
			SharedItem07 = null;
			SharedItem08 = null;
			DesktopRow5Label = null;
			DesktopRow5Value = null;
			DesktopRow6Label = null;
			DesktopRow6Value = null;
			DesktopRow7Label = null;
			DesktopRow7Value = null;
			DesktopRow8Label = null;
			DesktopRow8Value = null;
			DesktopRow10Label = null;
			SharedItem09 = null;
			DesktopRow1Label = null;
			DesktopRow1Value = null;
			DesktopRow2Label = null;
			DesktopRow2Value = null;
			DesktopRow3Label = null;
			DesktopRow3Value = null;
			SharedItem10 = null;
			SharedItem11 = null;
			SharedItem12 = null;
			SharedItem13 = null;
			SharedItem14 = null;
			SharedItem15 = null;

			if(d == null)
			{
				Log.e(StringTable.GR());
				return false;
			}

			bool r = true;

			// Labels start at 5 with width 205 (ending 210) and values start at 215 with width 380
			// (ending 595). Rows are 65 tall, and the second number steps by 70 after the first
			// pair (15, 100, 170, 240).
			SharedItem01 = d.ax().A
			(
				StringTable.BCW(),
				Widget.CommandCode.Two,
				StringTable.aCb(),
				StringTable.BCw(),
			    5.0f,
				15.0f,
				205.0f,
				65.0f
			);
			if(SharedItem01 != null)
			{
				SharedItem01.a(StringTable.Ss());
				SharedItem01.B(1.0f, 1.0f, 1.0f, 0.7f);
				SharedItem01.B(1.0f, 1.0f);
				SharedItem01.A(TextBlock.HorizontalAlign.Right);
				SharedItem01.C(StringTable.BCX());
			}
			else { r = false; }

			// The slider spans 215 to 520 (215 + 305), leaving 15 before SharedItem03 starts at
			// 535. SharedItem03 then ends at 595, the same end as the values below.
			SharedItem02 = d.ax().A
			(
				StringTable.BCw(),
				StringTable.FF(),
				StringTable.Text29(),
				215.0f,
				15.0f,
				305.0f,
				65.0f
			);
			if(SharedItem02 != null)
			{
				SharedItem02.a(StringTable.Ss());
				SharedItem02.B(1.0f, 1.0f, 1.0f, 0.7f);
				SharedItem02.B(1.0f, 1.0f);
				SharedItem02.A(TextBlock.HorizontalAlign.Center);
			}
			else { r = false; }

			SharedItem03 = d.ax().A
			(
				StringTable.BCx(),
				Widget.CommandCode.One,
				StringTable.FF(),
				StringTable.Text20(),
				535.0f,
				15.0f,
				60.0f,
				65.0f
			);
			if(SharedItem03 != null)
			{
				SharedItem03.d(true);
				SharedItem03.a(StringTable.Ss());
				SharedItem03.B(1.0f, 1.0f, 1.0f, 0.7f);
				SharedItem03.B(1.0f, 1.0f);
				SharedItem03.A(TextBlock.HorizontalAlign.Center);
			}
			else { r = false; }

			SharedItem04 = d.ax().A
			(
				StringTable.BCY(),
				Widget.CommandCode.Two,
				StringTable.aCb(),
				StringTable.BCy(),
			    5.0f,
				100.0f,
				205.0f,
				65.0f
			);
			if(SharedItem04 != null)
			{
				SharedItem04.a(StringTable.Ss());
				SharedItem04.B(1.0f, 1.0f, 1.0f, 0.7f);
				SharedItem04.B(1.0f, 1.0f);
				SharedItem04.A(TextBlock.HorizontalAlign.Right);
				SharedItem04.C(StringTable.BCZ());
			}
			else { r = false; }

			SharedItem05 = d.ax().A
			(
				StringTable.BCz(),
				Widget.CommandCode.Nine,
				StringTable.FF(),
				StringTable.Text26(),
				215.0f,
				100.0f,
				380.0f,
				65.0f
			);
			if(SharedItem05 != null)
			{
				SharedItem05.a(StringTable.Ss());
				SharedItem05.B(1.0f, 1.0f, 1.0f, 0.7f);
				SharedItem05.B(1.0f, 1.0f);
				SharedItem05.A(TextBlock.HorizontalAlign.Center);
			}
			else { r = false; }

			SharedItem06 = d.ax().A
			(
				StringTable.BcA(),
				Widget.CommandCode.Two,
				StringTable.aCb(),
				StringTable.Bca(),
			    5.0f,
				170.0f,
				205.0f,
				65.0f
			);
			if(SharedItem06 != null)
			{
				SharedItem06.a(StringTable.Ss());
				SharedItem06.B(1.0f, 1.0f, 1.0f, 0.7f);
				SharedItem06.B(1.0f, 1.0f);
				SharedItem06.A(TextBlock.HorizontalAlign.Right);
				SharedItem06.C(StringTable.BcB());
			}
			else { r = false; }

			DesktopRow4Value = d.ax().A
			(
				StringTable.BCD(),
				Widget.CommandCode.Nine,
				StringTable.FF(),
				StringTable.Text26(),
				215.0f,
				170.0f,
				380.0f,
				65.0f
			);
			if(DesktopRow4Value != null)
			{
				DesktopRow4Value.a(StringTable.Ss());
				DesktopRow4Value.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopRow4Value.B(1.0f, 1.0f);
				DesktopRow4Value.A(TextBlock.HorizontalAlign.Center);
			}
			else { r = false; }

			SharedItem07 = d.ax().A
			(
				StringTable.Bcb(),
				Widget.CommandCode.Two,
				StringTable.aCb(),
				StringTable.BcC(),
			    5.0f,
				240.0f,
				205.0f,
				65.0f
			);
			if(SharedItem07 != null)
			{
				SharedItem07.a(StringTable.Ss());
				SharedItem07.B(1.0f, 1.0f, 1.0f, 0.7f);
				SharedItem07.B(1.0f, 1.0f);
				SharedItem07.A(TextBlock.HorizontalAlign.Right);
				SharedItem07.C(StringTable.Bcc());
			}
			else { r = false; }

			SharedItem08 = d.ax().A
			(
				StringTable.BcD(),
				Widget.CommandCode.Nine,
				StringTable.FF(),
				StringTable.Text26(),
				215.0f,
				240.0f,
				380.0f,
				65.0f
			);
			if(SharedItem08 != null)
			{
				SharedItem08.a(StringTable.Ss());
				SharedItem08.B(1.0f, 1.0f, 1.0f, 0.7f);
				SharedItem08.B(1.0f, 1.0f);
				SharedItem08.A(TextBlock.HorizontalAlign.Center);
			}
			else { r = false; }

			// As in portrait, the SharedItem10 to SharedItem15 pairs take the positions 310, 380
			// and 450 between SharedItem07 at 240 and this row, which starts after a larger gap of
			// 90 at 540.
			DesktopRow5Label = d.ax().A
			(
				StringTable.BCd(),
				Widget.CommandCode.Two,
				StringTable.aCb(),
				StringTable.Bcd(),
			    5.0f,
				540.0f,
				205.0f,
				65.0f
			);
			if(DesktopRow5Label != null)
			{
				DesktopRow5Label.a(StringTable.Ss());
				DesktopRow5Label.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopRow5Label.B(1.0f, 1.0f);
				DesktopRow5Label.A(TextBlock.HorizontalAlign.Right);
				DesktopRow5Label.C(StringTable.BcE());
			}
			else { r = false; }

			DesktopRow5Value = d.ax().A
			(
				StringTable.BCF(),
				Widget.CommandCode.Nine,
				StringTable.FF(),
				StringTable.Text26(),
				215.0f,
				540.0f,
				380.0f,
				65.0f
			);
			if(DesktopRow5Value != null)
			{
				DesktopRow5Value.a(StringTable.Ss());
				DesktopRow5Value.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopRow5Value.B(1.0f, 1.0f);
				DesktopRow5Value.A(TextBlock.HorizontalAlign.Center);
			}
			else { r = false; }

			DesktopRow6Label = d.ax().A
			(
				StringTable.BCf(),
				Widget.CommandCode.Two,
				StringTable.aCb(),
				StringTable.Bce(),
			    5.0f,
				610.0f,
				205.0f,
				65.0f
			);
			if(DesktopRow6Label != null)
			{
				DesktopRow6Label.a(StringTable.Ss());
				DesktopRow6Label.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopRow6Label.B(1.0f, 1.0f);
				DesktopRow6Label.A(TextBlock.HorizontalAlign.Right);
				DesktopRow6Label.C(StringTable.BcF());
			}
			else { r = false; }

			DesktopRow6Value = d.ax().A
			(
				StringTable.BCH(),
				Widget.CommandCode.Nine,
				StringTable.FF(),
				StringTable.Text26(),
				215.0f,
				610.0f,
				380.0f,
				65.0f
			);
			if(DesktopRow6Value != null)
			{
				DesktopRow6Value.a(StringTable.Ss());
				DesktopRow6Value.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopRow6Value.B(1.0f, 1.0f);
				DesktopRow6Value.A(TextBlock.HorizontalAlign.Center);
			}
			else { r = false; }

			DesktopRow7Label = d.ax().A
			(
				StringTable.BCh(),
				Widget.CommandCode.Two,
				StringTable.aCb(),
				StringTable.Bcf(),
			    5.0f,
				680.0f,
				205.0f,
				65.0f
			);
			if(DesktopRow7Label != null)
			{
				DesktopRow7Label.a(StringTable.Ss());
				DesktopRow7Label.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopRow7Label.B(1.0f, 1.0f);
				DesktopRow7Label.A(TextBlock.HorizontalAlign.Right);
				DesktopRow7Label.C(StringTable.BcG());
			}
			else { r = false; }

			DesktopRow7Value = d.ax().A
			(
				StringTable.BCJ(),
				Widget.CommandCode.Nine,
				StringTable.FF(),
				StringTable.Text26(),
				215.0f,
				680.0f,
				380.0f,
				65.0f
			);
			if(DesktopRow7Value != null)
			{
				DesktopRow7Value.a(StringTable.Ss());
				DesktopRow7Value.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopRow7Value.B(1.0f, 1.0f);
				DesktopRow7Value.A(TextBlock.HorizontalAlign.Center);
			}
			else { r = false; }

			DesktopRow8Label = d.ax().A
			(
				StringTable.BCj(),
				Widget.CommandCode.Two,
				StringTable.aCb(),
				StringTable.aha(),
			    5.0f,
				750.0f,
				205.0f,
				65.0f
			);
			if(DesktopRow8Label != null)
			{
				DesktopRow8Label.a(StringTable.Ss());
				DesktopRow8Label.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopRow8Label.B(1.0f, 1.0f);
				DesktopRow8Label.A(TextBlock.HorizontalAlign.Right);
				DesktopRow8Label.C(StringTable.Bcg());
			}
			else { r = false; }

			DesktopRow8Value = d.ax().A
			(
				StringTable.BCL(),
				Widget.CommandCode.Nine,
				StringTable.FF(),
				StringTable.Text26(),
				215.0f,
				750.0f,
				380.0f,
				65.0f
			);
			if(DesktopRow8Value != null)
			{
				DesktopRow8Value.a(StringTable.Ss());
				DesktopRow8Value.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopRow8Value.B(1.0f, 1.0f);
				DesktopRow8Value.A(TextBlock.HorizontalAlign.Center);
			}
			else { r = false; }

			DesktopRow10Label = d.ax().A
			(
				StringTable.BCn(),
				Widget.CommandCode.Two,
				StringTable.aCb(),
				StringTable.BcH(),
			    5.0f,
				820.0f,
				205.0f,
				65.0f
			);
			if(DesktopRow10Label != null)
			{
				DesktopRow10Label.a(StringTable.Ss());
				DesktopRow10Label.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopRow10Label.B(1.0f, 1.0f);
				DesktopRow10Label.A(TextBlock.HorizontalAlign.Right);
				DesktopRow10Label.C(StringTable.Bch());
			}
			else { r = false; }

			SharedItem09 = d.ax().A
			(
				StringTable.BCP(),
				Widget.CommandCode.Nine,
				StringTable.FF(),
				StringTable.Text26(),
				215.0f,
				820.0f,
				380.0f,
				65.0f
			);
			if(SharedItem09 != null)
			{
				SharedItem09.a(StringTable.Ss());
				SharedItem09.B(1.0f, 1.0f, 1.0f, 0.7f);
				SharedItem09.B(1.0f, 1.0f);
				SharedItem09.A(TextBlock.HorizontalAlign.Center);
			}
			else { r = false; }

			// Rows 1 and 2 stay side by side in landscape, unlike the stacked portrait form. They
			// use the same 5 and 215 columns at 910 and 980.
			DesktopRow1Label = d.ax().A
			(
				StringTable.Bbv(),
				Widget.CommandCode.Two,
				StringTable.aCb(),
				StringTable.BbW(),
			    5.0f,
				910.0f,
				205.0f,
				65.0f
			);
			if(DesktopRow1Label != null)
			{
				DesktopRow1Label.a(StringTable.Ss());
				DesktopRow1Label.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopRow1Label.B(1.0f, 1.0f);
				DesktopRow1Label.A(TextBlock.HorizontalAlign.Right);
				DesktopRow1Label.C(StringTable.Bbw());
			}
			else { r = false; }

			DesktopRow1Value = d.ax().A
			(
				StringTable.BbX(),
				Widget.CommandCode.Nine,
				StringTable.FF(),
				StringTable.Text26(),
				215.0f,
				910.0f,
				380.0f,
				65.0f
			);
			if(DesktopRow1Value != null)
			{
				DesktopRow1Value.a(StringTable.Ss());
				DesktopRow1Value.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopRow1Value.B(1.0f, 1.0f);
				DesktopRow1Value.A(TextBlock.HorizontalAlign.Center);
			}
			else { r = false; }

			DesktopRow2Label = d.ax().A
			(
				StringTable.Bbx(),
				Widget.CommandCode.Two,
				StringTable.aCb(),
				StringTable.BbY(),
			    5.0f,
				980.0f,
				205.0f,
				65.0f
			);
			if(DesktopRow2Label != null)
			{
				DesktopRow2Label.a(StringTable.Ss());
				DesktopRow2Label.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopRow2Label.B(1.0f, 1.0f);
				DesktopRow2Label.A(TextBlock.HorizontalAlign.Right);
				DesktopRow2Label.C(StringTable.Bby());
			}
			else { r = false; }

			DesktopRow2Value = d.ax().A
			(
				StringTable.BbZ(),
				Widget.CommandCode.Nine,
				StringTable.FF(),
				StringTable.Text26(),
				215.0f,
				980.0f,
				380.0f,
				65.0f
			);
			if(DesktopRow2Value != null)
			{
				DesktopRow2Value.a(StringTable.Ss());
				DesktopRow2Value.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopRow2Value.B(1.0f, 1.0f);
				DesktopRow2Value.A(TextBlock.HorizontalAlign.Center);
			}
			else { r = false; }

			// Row 3's label starts at 10 and widens to 380. Its value therefore starts at 395 with
			// width 200 and still ends at 595. The row sits 90 below row 2 rather than 70.
			DesktopRow3Label = d.ax().A
			(
				StringTable.Bbz(),
				Widget.CommandCode.Two,
				StringTable.aCb(),
				StringTable.BCA(),
			    10.0f,
				1070.0f,
				380.0f,
				65.0f
			);
			if(DesktopRow3Label != null)
			{
				DesktopRow3Label.a(StringTable.Ss());
				DesktopRow3Label.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopRow3Label.B(1.0f, 1.0f);
				DesktopRow3Label.A(TextBlock.HorizontalAlign.Right);
				DesktopRow3Label.C(StringTable.BCa());
			}
			else { r = false; }

			DesktopRow3Value = d.ax().A
			(
				StringTable.BCB(),
				Widget.CommandCode.Nine,
				StringTable.FF(),
				StringTable.Text26(),
				395.0f,
				1070.0f,
				200.0f,
				65.0f
			);
			if(DesktopRow3Value != null)
			{
				DesktopRow3Value.a(StringTable.Ss());
				DesktopRow3Value.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopRow3Value.B(1.0f, 1.0f);
				DesktopRow3Value.A(TextBlock.HorizontalAlign.Center);
			}
			else { r = false; }

			SharedItem10 = d.ax().A
			(
				StringTable.BcI(),
				Widget.CommandCode.Two,
				StringTable.aCb(),
				StringTable.Bci(),
			    5.0f,
				310.0f,
				205.0f,
				65.0f
			);
			if(SharedItem10 != null)
			{
				SharedItem10.a(StringTable.Ss());
				SharedItem10.B(1.0f, 1.0f, 1.0f, 0.7f);
				SharedItem10.B(1.0f, 1.0f);
				SharedItem10.A(TextBlock.HorizontalAlign.Right);
				SharedItem10.C(StringTable.BcJ());
			}
			else { r = false; }

			SharedItem11 = d.ax().A
			(
				StringTable.Bcj(),
				Widget.CommandCode.Nine,
				StringTable.FF(),
				StringTable.Text26(),
				215.0f,
				310.0f,
				380.0f,
				65.0f
			);
			if(SharedItem11 != null)
			{
				SharedItem11.a(StringTable.Ss());
				SharedItem11.B(1.0f, 1.0f, 1.0f, 0.7f);
				SharedItem11.B(1.0f, 1.0f);
				SharedItem11.A(TextBlock.HorizontalAlign.Center);
			}
			else { r = false; }

			SharedItem12 = d.ax().A
			(
				StringTable.BcK(),
				Widget.CommandCode.Two,
				StringTable.aCb(),
				StringTable.Bck(),
			    5.0f,
				380.0f,
				205.0f,
				65.0f
			);
			if(SharedItem12 != null)
			{
				SharedItem12.a(StringTable.Ss());
				SharedItem12.B(1.0f, 1.0f, 1.0f, 0.7f);
				SharedItem12.B(1.0f, 1.0f);
				SharedItem12.A(TextBlock.HorizontalAlign.Right);
				SharedItem12.C(StringTable.BcL());
			}
			else { r = false; }

			SharedItem13 = d.ax().A
			(
				StringTable.Bcl(),
				Widget.CommandCode.Nine,
				StringTable.FF(),
				StringTable.Text26(),
				215.0f,
				380.0f,
				380.0f,
				65.0f
			);
			if(SharedItem13 != null)
			{
				SharedItem13.a(StringTable.Ss());
				SharedItem13.B(1.0f, 1.0f, 1.0f, 0.7f);
				SharedItem13.B(1.0f, 1.0f);
				SharedItem13.A(TextBlock.HorizontalAlign.Center);
			}
			else { r = false; }

			SharedItem14 = d.ax().A
			(
				StringTable.BcM(),
				Widget.CommandCode.Two,
				StringTable.aCb(),
				StringTable.Bcm(),
			    5.0f,
				450.0f,
				205.0f,
				65.0f
			);
			if(SharedItem14 != null)
			{
				SharedItem14.a(StringTable.Ss());
				SharedItem14.B(1.0f, 1.0f, 1.0f, 0.7f);
				SharedItem14.B(1.0f, 1.0f);
				SharedItem14.A(TextBlock.HorizontalAlign.Right);
				SharedItem14.C(StringTable.BcN());
			}
			else { r = false; }

			SharedItem15 = d.ax().A
			(
				StringTable.Bcn(),
				Widget.CommandCode.Nine,
				StringTable.FF(),
				StringTable.Text26(),
				215.0f,
				450.0f,
				380.0f,
				65.0f
			);
			if(SharedItem15 != null)
			{
				SharedItem15.a(StringTable.Ss());
				SharedItem15.B(1.0f, 1.0f, 1.0f, 0.7f);
				SharedItem15.B(1.0f, 1.0f);
				SharedItem15.A(TextBlock.HorizontalAlign.Center);
			}
			else { r = false; }

			// Reports all failures through a single Log.e call, as the other widget builders do.
			if(r == false)
			{
				Log.e(StringTable.aRW());
				return false;
			}

			return true;
		}

		//////////////////////////////////////////////////////////////////////////
		public Panel BuildTabletPortrait(Workspace d)
		{
			// Uses the desktop option values and alignment, but sets the TabletPortrait layout and
			// calls the tablet portrait widget builder.
			Frame = null;

			Panel.PageOptions p = new Panel.PageOptions()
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
				Bih = null,
			};
			
			d.SetLayout(DeviceProfile.Layout.TabletPortrait);
			Frame = d.AddPanel(StringTable.aRt(), ref p);
			if(Frame == null)
			{
				Log.e(StringTable.aRU());
				return null;
			}

			Frame.A(1.0f, 1.0f, 1.0f, 1.0f);
			Frame.A(1.0f, 1.0f);
			Frame.A(TextBlock.HorizontalAlign.Left);
			Frame.B(0.0f, 0.0f);

			if(BuildTabletPortraitWidgets(Frame) == false)
			{
				Log.e(StringTable.aRu());
			}

			Frame.A(this);
			return Frame;
		}

		//////////////////////////////////////////////////////////////////////////
		public bool BuildTabletPortraitWidgets(Panel d)
		{
			// Resets exactly the 31 fields assigned below, DesktopTitle included. SharedItem01,
			// SharedItem12 and SharedItem13 are not built in tablet layouts and keep whatever an
			// earlier phone build stored.
			DesktopTitle = null;

			SharedItem02 = null;
			SharedItem03 = null;
			SharedItem16 = null;
			SharedItem17 = null;
			SharedItem04 = null;
			SharedItem05 = null;
			SharedItem06 = null;
			DesktopRow4Value = null;
			SharedItem07 = null;
			SharedItem08 = null;
			DesktopRow5Label = null;
			DesktopRow5Value = null;
			DesktopRow6Label = null;
			DesktopRow6Value = null;
			DesktopRow7Label = null;
			DesktopRow7Value = null;
			DesktopRow8Label = null;
			DesktopRow8Value = null;
			DesktopRow10Label = null;
			SharedItem09 = null;
			DesktopRow1Label = null;
			DesktopRow1Value = null;
			DesktopRow2Label = null;
			DesktopRow2Value = null;
			DesktopRow3Label = null;
			DesktopRow3Value = null;
			SharedItem10 = null;
			SharedItem11 = null;
			SharedItem14 = null;
			SharedItem15 = null;

			if(d == null)
			{
				Log.e(StringTable.GR());
				return false;
			}
			
			bool r = true;

			// The title reuses the desktop first string aRV() and CommandCode.One. Its trailing
			// numbers are 15, 30, 610 and 410 here, 81, 94, 478 and 292 on desktop, and 10, 35,
			// 620 and 376 in TabletLandscape.
			DesktopTitle = d.ax().A
			(
				StringTable.aRV(),
				Widget.CommandCode.One,
				StringTable.aPI(),
				StringTable.Text29(),
				15.0f,
				30.0f,
				610.0f,
				410.0f
			);
			if(DesktopTitle != null)
			{
				DesktopTitle.a(StringTable.Ss());
				DesktopTitle.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopTitle.B(1.0f, 1.0f);
				DesktopTitle.A(TextBlock.HorizontalAlign.Center);
			}
			else { r = false; }

			// In the tablet variants SharedItem02 gets BcO() instead of Text29() and an extra C
			// call with Bco(). It starts at 25 with width 525, ending at 550.
			SharedItem02 = d.ax().A
			(
				StringTable.BCw(),
				StringTable.FF(),
				StringTable.BcO(),
				25.0f,
				35.0f,
				525.0f,
				21.0f
			);
			if(SharedItem02 != null)
			{
				SharedItem02.a(StringTable.Ss());
				SharedItem02.B(1.0f, 1.0f, 1.0f, 0.7f);
				SharedItem02.B(1.0f, 1.0f);
				SharedItem02.A(TextBlock.HorizontalAlign.Center);
				SharedItem02.C(StringTable.Bco());
			}
			else { r = false; }

			// SharedItem03 starts at 565 with width 45 and ends at 610, the same end as the value
			// column below (255 + 355).
			SharedItem03 = d.ax().A
			(
				StringTable.BCx(),
				Widget.CommandCode.One,
				StringTable.FF(),
				StringTable.Text20(),
				565.0f,
				40.0f,
				45.0f,
				35.0f
			);
			if(SharedItem03 != null)
			{
				SharedItem03.a(StringTable.Ss());
				SharedItem03.B(1.0f, 1.0f, 1.0f, 0.7f);
				SharedItem03.B(1.0f, 1.0f);
				SharedItem03.A(TextBlock.HorizontalAlign.Center);
			}
			else { r = false; }

			// SharedItem16 and SharedItem17 are tablet-only sliders. Each is 255 wide, starting at
			// 25 and 295, so they end at 280 and 550. The 550 matches SharedItem02's end.
			SharedItem16 = d.ax().A
			(
				StringTable.BcP(),
				StringTable.FF(),
				StringTable.Bcp(),
				25.0f,
				60.0f,
				255.0f,
				21.0f
			);
			if(SharedItem16 != null)
			{
				SharedItem16.a(StringTable.Ss());
				SharedItem16.B(1.0f, 1.0f, 1.0f, 0.7f);
				SharedItem16.B(1.0f, 1.0f);
				SharedItem16.A(TextBlock.HorizontalAlign.Center);
				SharedItem16.C(StringTable.BcQ());
			}
			else { r = false; }

			SharedItem17 = d.ax().A
			(
				StringTable.Bcq(),
				StringTable.FF(),
				StringTable.BcR(),
				295.0f,
				60.0f,
				255.0f,
				21.0f
			);
			if(SharedItem17 != null)
			{
				SharedItem17.a(StringTable.Ss());
				SharedItem17.B(1.0f, 1.0f, 1.0f, 0.7f);
				SharedItem17.B(1.0f, 1.0f);
				SharedItem17.A(TextBlock.HorizontalAlign.Center);
				SharedItem17.C(StringTable.Bcr());
			}
			else { r = false; }

			// All tablet portrait widgets use B(1, 1). Labels start at 30 with width 220 (ending
			// 250), values at 255 with width 355 (ending 610), rows are 21 tall, and the second
			// number steps by 25 (90, 115, 140).
			SharedItem04 = d.ax().A
			(
				StringTable.BCY(),
				Widget.CommandCode.Two,
				StringTable.aCb(),
				StringTable.BCy(),
				30.0f,
				90.0f,
				220.0f,
				21.0f
			);
			if(SharedItem04 != null)
			{
				SharedItem04.a(StringTable.Ss());
				SharedItem04.B(1.0f, 1.0f, 1.0f, 0.7f);
				SharedItem04.B(1.0f, 1.0f);
				SharedItem04.A(TextBlock.HorizontalAlign.Right);
				SharedItem04.C(StringTable.BCZ());
			}
			else { r = false; }

			SharedItem05 = d.ax().A
			(
				StringTable.BCz(),
				Widget.CommandCode.Nine,
				StringTable.FF(),
				StringTable.Text26(),
				255.0f,
				90.0f,
				355.0f,
				21.0f
			);
			if(SharedItem05 != null)
			{
				SharedItem05.a(StringTable.Ss());
				SharedItem05.B(1.0f, 1.0f, 1.0f, 0.7f);
				SharedItem05.B(1.0f, 1.0f);
				SharedItem05.A(TextBlock.HorizontalAlign.Center);
			}
			else { r = false; }

			SharedItem06 = d.ax().A
			(
				StringTable.BcA(),
				Widget.CommandCode.Two,
				StringTable.aCb(),
				StringTable.Bca(),
				30.0f,
				115.0f,
				220.0f,
				21.0f
			);
			if(SharedItem06 != null)
			{
				SharedItem06.a(StringTable.Ss());
				SharedItem06.B(1.0f, 1.0f, 1.0f, 0.7f);
				SharedItem06.B(1.0f, 1.0f);
				SharedItem06.A(TextBlock.HorizontalAlign.Right);
				SharedItem06.C(StringTable.BcB());
			}
			else { r = false; }

			DesktopRow4Value = d.ax().A
			(
				StringTable.BCD(),
				Widget.CommandCode.Nine,
				StringTable.FF(),
				StringTable.Text26(),
				255.0f,
				115.0f,
				355.0f,
				21.0f
			);
			if(DesktopRow4Value != null)
			{
				DesktopRow4Value.a(StringTable.Ss());
				DesktopRow4Value.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopRow4Value.B(1.0f, 1.0f);
				DesktopRow4Value.A(TextBlock.HorizontalAlign.Center);
			}
			else { r = false; }

			SharedItem07 = d.ax().A
			(
				StringTable.Bcb(),
				Widget.CommandCode.Two,
				StringTable.aCb(),
				StringTable.BcC(),
				30.0f,
				140.0f,
				220.0f,
				21.0f
			);
			if(SharedItem07 != null)
			{
				SharedItem07.a(StringTable.Ss());
				SharedItem07.B(1.0f, 1.0f, 1.0f, 0.7f);
				SharedItem07.B(1.0f, 1.0f);
				SharedItem07.A(TextBlock.HorizontalAlign.Right);
				SharedItem07.C(StringTable.Bcc());
			}
			else { r = false; }

			SharedItem08 = d.ax().A
			(
				StringTable.BcD(),
				Widget.CommandCode.Nine,
				StringTable.FF(),
				StringTable.Text26(),
				255.0f,
				140.0f,
				355.0f,
				21.0f
			);
			if(SharedItem08 != null)
			{
				SharedItem08.a(StringTable.Ss());
				SharedItem08.B(1.0f, 1.0f, 1.0f, 0.7f);
				SharedItem08.B(1.0f, 1.0f);
				SharedItem08.A(TextBlock.HorizontalAlign.Center);
			}
			else { r = false; }

			// Position again differs from creation order. SharedItem10 and SharedItem11 at 165 and
			// SharedItem14 and SharedItem15 at 190 fill the gap between 140 and this row at 225,
			// although they are created last.
			DesktopRow5Label = d.ax().A
			(
				StringTable.BCd(),
				Widget.CommandCode.Two,
				StringTable.aCb(),
				StringTable.Bcd(),
				30.0f,
				225.0f,
				220.0f,
				21.0f
			);
			if(DesktopRow5Label != null)
			{
				DesktopRow5Label.a(StringTable.Ss());
				DesktopRow5Label.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopRow5Label.B(1.0f, 1.0f);
				DesktopRow5Label.A(TextBlock.HorizontalAlign.Right);
				DesktopRow5Label.C(StringTable.BcE());
			}
			else { r = false; }

			DesktopRow5Value = d.ax().A
			(
				StringTable.BCF(),
				Widget.CommandCode.Nine,
				StringTable.FF(),
				StringTable.Text26(),
				255.0f,
				225.0f,
				355.0f,
				21.0f
			);
			if(DesktopRow5Value != null)
			{
				DesktopRow5Value.a(StringTable.Ss());
				DesktopRow5Value.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopRow5Value.B(1.0f, 1.0f);
				DesktopRow5Value.A(TextBlock.HorizontalAlign.Center);
			}
			else { r = false; }

			DesktopRow6Label = d.ax().A
			(
				StringTable.BCf(),
				Widget.CommandCode.Two,
				StringTable.aCb(),
				StringTable.Bce(),
				30.0f,
				250.0f,
				220.0f,
				21.0f
			);
			if(DesktopRow6Label != null)
			{
				DesktopRow6Label.a(StringTable.Ss());
				DesktopRow6Label.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopRow6Label.B(1.0f, 1.0f);
				DesktopRow6Label.A(TextBlock.HorizontalAlign.Right);
				DesktopRow6Label.C(StringTable.BcF());
			}
			else { r = false; }

			DesktopRow6Value = d.ax().A
			(
				StringTable.BCH(),
				Widget.CommandCode.Nine,
				StringTable.FF(),
				StringTable.Text26(),
				255.0f,
				250.0f,
				355.0f,
				21.0f
			);
			if(DesktopRow6Value != null)
			{
				DesktopRow6Value.a(StringTable.Ss());
				DesktopRow6Value.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopRow6Value.B(1.0f, 1.0f);
				DesktopRow6Value.A(TextBlock.HorizontalAlign.Center);
			}
			else { r = false; }

			DesktopRow7Label = d.ax().A
			(
				StringTable.BCh(),
				Widget.CommandCode.Two,
				StringTable.aCb(),
				StringTable.Bcf(),
				30.0f,
				275.0f,
				220.0f,
				21.0f
			);
			if(DesktopRow7Label != null)
			{
				DesktopRow7Label.a(StringTable.Ss());
				DesktopRow7Label.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopRow7Label.B(1.0f, 1.0f);
				DesktopRow7Label.A(TextBlock.HorizontalAlign.Right);
				DesktopRow7Label.C(StringTable.BcG());
			}
			else { r = false; }

			DesktopRow7Value = d.ax().A
			(
				StringTable.BCJ(),
				Widget.CommandCode.Nine,
				StringTable.FF(),
				StringTable.Text26(),
				255.0f,
				275.0f,
				355.0f,
				21.0f
			);
			if(DesktopRow7Value != null)
			{
				DesktopRow7Value.a(StringTable.Ss());
				DesktopRow7Value.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopRow7Value.B(1.0f, 1.0f);
				DesktopRow7Value.A(TextBlock.HorizontalAlign.Center);
			}
			else { r = false; }

			DesktopRow8Label = d.ax().A
			(
				StringTable.BCj(),
				Widget.CommandCode.Two,
				StringTable.aCb(),
				StringTable.aha(),
				30.0f,
				300.0f,
				220.0f,
				21.0f
			);
			if(DesktopRow8Label != null)
			{
				DesktopRow8Label.a(StringTable.Ss());
				DesktopRow8Label.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopRow8Label.B(1.0f, 1.0f);
				DesktopRow8Label.A(TextBlock.HorizontalAlign.Right);
				// In the tablet variants DesktopRow8Label's C call receives BcS(), while the phone
				// variants pass Bcg().
				DesktopRow8Label.C(StringTable.BcS());
			}
			else { r = false; }

			DesktopRow8Value = d.ax().A
			(
				StringTable.BCL(),
				Widget.CommandCode.Nine,
				StringTable.FF(),
				StringTable.Text26(),
				255.0f,
				300.0f,
				355.0f,
				21.0f
			);
			if(DesktopRow8Value != null)
			{
				DesktopRow8Value.a(StringTable.Ss());
				DesktopRow8Value.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopRow8Value.B(1.0f, 1.0f);
				DesktopRow8Value.A(TextBlock.HorizontalAlign.Center);
			}
			else { r = false; }

			DesktopRow10Label = d.ax().A
			(
				StringTable.BCn(),
				Widget.CommandCode.Two,
				StringTable.aCb(),
				StringTable.BcH(),
				30.0f,
				325.0f,
				220.0f,
				21.0f
			);
			if(DesktopRow10Label != null)
			{
				DesktopRow10Label.a(StringTable.Ss());
				DesktopRow10Label.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopRow10Label.B(1.0f, 1.0f);
				DesktopRow10Label.A(TextBlock.HorizontalAlign.Right);
				DesktopRow10Label.C(StringTable.Bch());
			}
			else { r = false; }

			SharedItem09 = d.ax().A
			(
				StringTable.BCP(),
				Widget.CommandCode.Nine,
				StringTable.FF(),
				StringTable.Text26(),
				255.0f,
				325.0f,
				355.0f,
				21.0f
			);
			if(SharedItem09 != null)
			{
				SharedItem09.a(StringTable.Ss());
				SharedItem09.B(1.0f, 1.0f, 1.0f, 0.7f);
				SharedItem09.B(1.0f, 1.0f);
				SharedItem09.A(TextBlock.HorizontalAlign.Center);
			}
			else { r = false; }

			// Rows 1 and 2 keep the side-by-side form at 355 and 380, 30 and then 25 below the
			// SharedItem09 row at 325.
			DesktopRow1Label = d.ax().A
			(
				StringTable.Bbv(),
				Widget.CommandCode.Two,
				StringTable.aCb(),
				StringTable.BbW(),
				30.0f,
				355.0f,
				220.0f,
				21.0f
			);
			if(DesktopRow1Label != null)
			{
				DesktopRow1Label.a(StringTable.Ss());
				DesktopRow1Label.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopRow1Label.B(1.0f, 1.0f);
				DesktopRow1Label.A(TextBlock.HorizontalAlign.Right);
				DesktopRow1Label.C(StringTable.Bbw());
			}
			else { r = false; }

			DesktopRow1Value = d.ax().A
			(
				StringTable.BbX(),
				Widget.CommandCode.Nine,
				StringTable.FF(),
				StringTable.Text26(),
				255.0f,
				355.0f,
				355.0f,
				21.0f
			);
			if(DesktopRow1Value != null)
			{
				DesktopRow1Value.a(StringTable.Ss());
				DesktopRow1Value.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopRow1Value.B(1.0f, 1.0f);
				DesktopRow1Value.A(TextBlock.HorizontalAlign.Center);
			}
			else { r = false; }

			DesktopRow2Label = d.ax().A
			(
				StringTable.Bbx(),
				Widget.CommandCode.Two,
				StringTable.aCb(),
				StringTable.BbY(),
				30.0f,
				380.0f,
				220.0f,
				21.0f
			);
			if(DesktopRow2Label != null)
			{
				DesktopRow2Label.a(StringTable.Ss());
				DesktopRow2Label.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopRow2Label.B(1.0f, 1.0f);
				DesktopRow2Label.A(TextBlock.HorizontalAlign.Right);
				DesktopRow2Label.C(StringTable.Bby());
			}
			else { r = false; }

			DesktopRow2Value = d.ax().A
			(
				StringTable.BbZ(),
				Widget.CommandCode.Nine,
				StringTable.FF(),
				StringTable.Text26(),
				255.0f,
				380.0f,
				355.0f,
				21.0f
			);
			if(DesktopRow2Value != null)
			{
				DesktopRow2Value.a(StringTable.Ss());
				DesktopRow2Value.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopRow2Value.B(1.0f, 1.0f);
				DesktopRow2Value.A(TextBlock.HorizontalAlign.Center);
			}
			else { r = false; }

			// Row 3's label starts at 25 with width 420 and ends at 445. Its value starts at 450
			// with width 160 and ends at 610, the same end as the other values.
			DesktopRow3Label = d.ax().A
			(
				StringTable.Bbz(),
				Widget.CommandCode.Two,
				StringTable.aCb(),
				StringTable.BCA(),
				25.0f,
				415.0f,
				420.0f,
				21.0f
			);
			if(DesktopRow3Label != null)
			{
				DesktopRow3Label.a(StringTable.Ss());
				DesktopRow3Label.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopRow3Label.B(1.0f, 1.0f);
				DesktopRow3Label.A(TextBlock.HorizontalAlign.Right);
				DesktopRow3Label.C(StringTable.BCa());
			}
			else { r = false; }

			DesktopRow3Value = d.ax().A
			(
				StringTable.BCB(),
				Widget.CommandCode.Nine,
				StringTable.FF(),
				StringTable.Text26(),
				450.0f,
				415.0f,
				160.0f,
				21.0f
			);
			if(DesktopRow3Value != null)
			{
				DesktopRow3Value.a(StringTable.Ss());
				DesktopRow3Value.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopRow3Value.B(1.0f, 1.0f);
				DesktopRow3Value.A(TextBlock.HorizontalAlign.Center);
			}
			else { r = false; }

			// SharedItem10 and SharedItem11 take 165, directly after SharedItem07 and SharedItem08
			// at 140.
			SharedItem10 = d.ax().A
			(
				StringTable.BcI(),
				Widget.CommandCode.Two,
				StringTable.aCb(),
				StringTable.Bci(),
				30.0f,
				165.0f,
				220.0f,
				21.0f
			);
			if(SharedItem10 != null)
			{
				SharedItem10.a(StringTable.Ss());
				SharedItem10.B(1.0f, 1.0f, 1.0f, 0.7f);
				SharedItem10.B(1.0f, 1.0f);
				SharedItem10.A(TextBlock.HorizontalAlign.Right);
				SharedItem10.C(StringTable.BcJ());
			}
			else { r = false; }

			SharedItem11 = d.ax().A
			(
				StringTable.Bcj(),
				Widget.CommandCode.Nine,
				StringTable.FF(),
				StringTable.Text26(),
				255.0f,
				165.0f,
				355.0f,
				21.0f
			);
			if(SharedItem11 != null)
			{
				SharedItem11.a(StringTable.Ss());
				SharedItem11.B(1.0f, 1.0f, 1.0f, 0.7f);
				SharedItem11.B(1.0f, 1.0f);
				SharedItem11.A(TextBlock.HorizontalAlign.Center);
			}
			else { r = false; }

			SharedItem14 = d.ax().A
			(
				StringTable.BcM(),
				Widget.CommandCode.Two,
				StringTable.aCb(),
				StringTable.Bcm(),
				30.0f,
				190.0f,
				220.0f,
				21.0f
			);
			if(SharedItem14 != null)
			{
				SharedItem14.a(StringTable.Ss());
				SharedItem14.B(1.0f, 1.0f, 1.0f, 0.7f);
				SharedItem14.B(1.0f, 1.0f);
				SharedItem14.A(TextBlock.HorizontalAlign.Right);
				SharedItem14.C(StringTable.BcN());
			}
			else { r = false; }

			SharedItem15 = d.ax().A
			(
				StringTable.Bcn(),
				Widget.CommandCode.Nine,
				StringTable.FF(),
				StringTable.Text26(),
				255.0f,
				190.0f,
				355.0f,
				21.0f
			);
			if(SharedItem15 != null)
			{
				SharedItem15.a(StringTable.Ss());
				SharedItem15.B(1.0f, 1.0f, 1.0f, 0.7f);
				SharedItem15.B(1.0f, 1.0f);
				SharedItem15.A(TextBlock.HorizontalAlign.Center);
			}
			else { r = false; }

			// Reports all failures through a single Log.e call, as the other widget builders do.
			if(r == false)
			{
				Log.e(StringTable.aRW());
				return false;
			}

			return true;
		}

		//////////////////////////////////////////////////////////////////////////
		public Panel BuildTabletLandscape(Workspace d)
		{
			// Same options as BuildTabletPortrait. The only Frame setting that differs is center
			// alignment instead of left.
			Frame = null;

			Panel.PageOptions p = new Panel.PageOptions()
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
				Bih = null,
			};
			
			d.SetLayout(DeviceProfile.Layout.TabletLandscape);
			Frame = d.AddPanel(StringTable.aRt(), ref p);
			if(Frame == null)
			{
				Log.e(StringTable.aRU());
				return null;
			}

			Frame.A(1.0f, 1.0f, 1.0f, 1.0f);
			Frame.A(1.0f, 1.0f);
			Frame.A(TextBlock.HorizontalAlign.Center);
			Frame.B(0.0f, 0.0f);

			if(BuildTabletLandscapeWidgets(Frame) == false)
			{
				Log.e(StringTable.aRu());
			}

			Frame.A(this);
			return Frame;
		}

		//////////////////////////////////////////////////////////////////////////
		public bool BuildTabletLandscapeWidgets(Panel d)
		{
			// Resets the same 31 fields as the tablet portrait builder, in a different order, and
			// assigns the same set.
			DesktopTitle = null;

			SharedItem02 = null;
			SharedItem16 = null;
			SharedItem17 = null;
			SharedItem03 = null;
			SharedItem04 = null;
			SharedItem05 = null;
			SharedItem06 = null;
			DesktopRow4Value = null;
			SharedItem07 = null;
			SharedItem08 = null;
			DesktopRow5Label = null;
			DesktopRow5Value = null;
			DesktopRow6Label = null;
			DesktopRow6Value = null;
			DesktopRow7Label = null;
			DesktopRow7Value = null;
			DesktopRow8Label = null;
			DesktopRow8Value = null;
			DesktopRow10Label = null;
			SharedItem09 = null;
			DesktopRow1Label = null;
			DesktopRow1Value = null;
			DesktopRow2Label = null;
			DesktopRow2Value = null;
			DesktopRow3Label = null;
			DesktopRow3Value = null;
			SharedItem10 = null;
			SharedItem11 = null;
			SharedItem14 = null;
			SharedItem15 = null;

			if(d == null)
			{
				Log.e(StringTable.GR());
				return false;
			}
			
			bool r = true;

			// The title spans 10 to 630 (10 + 620) and 35 to 411 (35 + 376).
			DesktopTitle = d.ax().A
			(
				StringTable.aRV(),
				Widget.CommandCode.One,
				StringTable.aPI(),
				StringTable.Text29(),
				10.0f,
				35.0f,
				620.0f,
				376.0f
			);
			if(DesktopTitle != null)
			{
				DesktopTitle.a(StringTable.Ss());
				DesktopTitle.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopTitle.B(1.0f, 1.0f);
				DesktopTitle.A(TextBlock.HorizontalAlign.Center);
			}
			else { r = false; }

			// The top band holds three 180-wide sliders at 17.24, 205 and 395, ending at 197.24,
			// 385 and 575, followed by SharedItem03 at 585 with width 39, ending at 624. All four
			// start at 43.35 and are 30 tall.
			SharedItem02 = d.ax().A
			(
				StringTable.BCw(),
				StringTable.FF(),
				StringTable.BcO(),
			    17.24f,
				43.35f,
				180.0f,
				30.0f
			);
			if(SharedItem02 != null)
			{
				SharedItem02.a(StringTable.Ss());
				SharedItem02.B(1.0f, 1.0f, 1.0f, 0.7f);
				SharedItem02.B(1.0f, 1.0f);
				SharedItem02.A(TextBlock.HorizontalAlign.Center);
				SharedItem02.C(StringTable.Bco());
			}
			else { r = false; }

			SharedItem16 = d.ax().A
			(
				StringTable.BcP(),
				StringTable.FF(),
				StringTable.Bcp(),
			    205.0f,
				43.35f,
				180.0f,
				30.0f
			);
			if(SharedItem16 != null)
			{
				SharedItem16.a(StringTable.Ss());
				SharedItem16.B(1.0f, 1.0f, 1.0f, 0.7f);
				SharedItem16.B(1.0f, 1.0f);
				SharedItem16.A(TextBlock.HorizontalAlign.Center);
				SharedItem16.C(StringTable.BcQ());
			}
			else { r = false; }

			SharedItem17 = d.ax().A
			(
				StringTable.Bcq(),
				StringTable.FF(),
				StringTable.BcR(),
			    395.0f,
				43.35f,
				180.0f,
				30.0f
			);
			if(SharedItem17 != null)
			{
				SharedItem17.a(StringTable.Ss());
				SharedItem17.B(1.0f, 1.0f, 1.0f, 0.7f);
				SharedItem17.B(1.0f, 1.0f);
				SharedItem17.A(TextBlock.HorizontalAlign.Center);
				SharedItem17.C(StringTable.Bcr());
			}
			else { r = false; }

			SharedItem03 = d.ax().A
			(
				StringTable.BCx(),
				Widget.CommandCode.One,
				StringTable.FF(),
				StringTable.Text20(),
				585.0f,
				43.35f,
				39.0f,
				30.0f
			);
			if(SharedItem03 != null)
			{
				SharedItem03.a(StringTable.Ss());
				SharedItem03.B(1.0f, 1.0f, 1.0f, 0.7f);
				SharedItem03.B(1.0f, 1.0f);
				SharedItem03.A(TextBlock.HorizontalAlign.Center);
			}
			else { r = false; }

			// Rows form two columns. On the left, labels run from 12.42 to 154.84 (width 142.42)
			// and values from 157.42 to 349.84 (width 192.42). On the right, labels run from
			// 357.42 to 479.84 (width 122.42) and values from 482.42 to 619.84 (width 137.42).
			// Each label ends 2.58 before its value starts.
			SharedItem04 = d.ax().A
			(
				StringTable.BCY(),
				Widget.CommandCode.Two,
				StringTable.aCb(),
				StringTable.BCy(),
			    12.42f,
				95.0f,
				142.42f,
				30.0f
			);
			if(SharedItem04 != null)
			{
				SharedItem04.a(StringTable.Ss());
				SharedItem04.B(1.0f, 1.0f, 1.0f, 0.7f);
				SharedItem04.B(0.9f, 0.9f);
				SharedItem04.A(TextBlock.HorizontalAlign.Right);
				SharedItem04.C(StringTable.BCZ());
			}
			else { r = false; }

			SharedItem05 = d.ax().A
			(
				StringTable.BCz(),
				Widget.CommandCode.Nine,
				StringTable.FF(),
				StringTable.Text26(),
				157.42f,
				95.0f,
				192.42f,
				30.0f
			);
			if(SharedItem05 != null)
			{
				SharedItem05.a(StringTable.Ss());
				SharedItem05.B(1.0f, 1.0f, 1.0f, 0.7f);
				SharedItem05.B(1.0f, 1.0f);
				SharedItem05.A(TextBlock.HorizontalAlign.Center);
			}
			else { r = false; }

			// SharedItem06 and DesktopRow4Value open the right column at 95, level with
			// SharedItem04 and SharedItem05 on the left.
			SharedItem06 = d.ax().A
			(
				StringTable.BcA(),
				Widget.CommandCode.Two,
				StringTable.aCb(),
				StringTable.Bca(),
			    357.42f,
				95.0f,
				122.42f,
				30.0f
			);
			if(SharedItem06 != null)
			{
				SharedItem06.a(StringTable.Ss());
				SharedItem06.B(1.0f, 1.0f, 1.0f, 0.7f);
				SharedItem06.B(0.9f, 0.9f);
				SharedItem06.A(TextBlock.HorizontalAlign.Right);
				SharedItem06.C(StringTable.BcB());
			}
			else { r = false; }

			DesktopRow4Value = d.ax().A
			(
				StringTable.BCD(),
				Widget.CommandCode.Nine,
				StringTable.FF(),
				StringTable.Text26(),
				482.42f,
				95.0f,
				137.42f,
				30.0f
			);
			if(DesktopRow4Value != null)
			{
				DesktopRow4Value.a(StringTable.Ss());
				DesktopRow4Value.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopRow4Value.B(1.0f, 1.0f);
				DesktopRow4Value.A(TextBlock.HorizontalAlign.Center);
			}
			else { r = false; }

			SharedItem07 = d.ax().A
			(
				StringTable.Bcb(),
				Widget.CommandCode.Two,
				StringTable.aCb(),
				StringTable.BcC(),
			    12.42f,
				130.0f,
				142.42f,
				30.0f
			);
			if(SharedItem07 != null)
			{
				SharedItem07.a(StringTable.Ss());
				SharedItem07.B(1.0f, 1.0f, 1.0f, 0.7f);
				SharedItem07.B(0.9f, 0.9f);
				SharedItem07.A(TextBlock.HorizontalAlign.Right);
				SharedItem07.C(StringTable.Bcc());
			}
			else { r = false; }

			SharedItem08 = d.ax().A
			(
				StringTable.BcD(),
				Widget.CommandCode.Nine,
				StringTable.FF(),
				StringTable.Text26(),
				157.42f,
				130.0f,
				192.42f,
				30.0f
			);
			if(SharedItem08 != null)
			{
				SharedItem08.a(StringTable.Ss());
				SharedItem08.B(1.0f, 1.0f, 1.0f, 0.7f);
				SharedItem08.B(1.0f, 1.0f);
				SharedItem08.A(TextBlock.HorizontalAlign.Center);
			}
			else { r = false; }

			// The left column jumps 45 from 130 to 175 here. The right column steps by 35 (95,
			// 130, 165) and continues at 210 and 245 in line with rows 6 and 7.
			DesktopRow5Label = d.ax().A
			(
				StringTable.BCd(),
				Widget.CommandCode.Two,
				StringTable.aCb(),
				StringTable.Bcd(),
			    12.42f,
				175.0f,
				142.42f,
				30.0f
			);
			if(DesktopRow5Label != null)
			{
				DesktopRow5Label.a(StringTable.Ss());
				DesktopRow5Label.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopRow5Label.B(0.9f, 0.9f);
				DesktopRow5Label.A(TextBlock.HorizontalAlign.Right);
				DesktopRow5Label.C(StringTable.BcE());
			}
			else { r = false; }

			DesktopRow5Value = d.ax().A
			(
				StringTable.BCF(),
				Widget.CommandCode.Nine,
				StringTable.FF(),
				StringTable.Text26(),
				157.42f,
				175.0f,
				192.42f,
				30.0f
			);
			if(DesktopRow5Value != null)
			{
				DesktopRow5Value.a(StringTable.Ss());
				DesktopRow5Value.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopRow5Value.B(1.0f, 1.0f);
				DesktopRow5Value.A(TextBlock.HorizontalAlign.Center);
			}
			else { r = false; }

			DesktopRow6Label = d.ax().A
			(
				StringTable.BCf(),
				Widget.CommandCode.Two,
				StringTable.aCb(),
				StringTable.Bce(),
			    12.42f,
				210.0f,
				142.42f,
				30.0f
			);
			if(DesktopRow6Label != null)
			{
				DesktopRow6Label.a(StringTable.Ss());
				DesktopRow6Label.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopRow6Label.B(0.9f, 0.9f);
				DesktopRow6Label.A(TextBlock.HorizontalAlign.Right);
				DesktopRow6Label.C(StringTable.BcF());
			}
			else { r = false; }

			DesktopRow6Value = d.ax().A
			(
				StringTable.BCH(),
				Widget.CommandCode.Nine,
				StringTable.FF(),
				StringTable.Text26(),
				157.42f,
				210.0f,
				192.42f,
				30.0f
			);
			if(DesktopRow6Value != null)
			{
				DesktopRow6Value.a(StringTable.Ss());
				DesktopRow6Value.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopRow6Value.B(1.0f, 1.0f);
				DesktopRow6Value.A(TextBlock.HorizontalAlign.Center);
			}
			else { r = false; }

			DesktopRow7Label = d.ax().A
			(
				StringTable.BCh(),
				Widget.CommandCode.Two,
				StringTable.aCb(),
				StringTable.Bcf(),
			    12.42f,
				245.0f,
				142.42f,
				30.0f
			);
			if(DesktopRow7Label != null)
			{
				DesktopRow7Label.a(StringTable.Ss());
				DesktopRow7Label.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopRow7Label.B(0.9f, 0.9f);
				DesktopRow7Label.A(TextBlock.HorizontalAlign.Right);
				DesktopRow7Label.C(StringTable.BcG());
			}
			else { r = false; }

			DesktopRow7Value = d.ax().A
			(
				StringTable.BCJ(),
				Widget.CommandCode.Nine,
				StringTable.FF(),
				StringTable.Text26(),
				157.42f,
				245.0f,
				192.42f,
				30.0f
			);
			if(DesktopRow7Value != null)
			{
				DesktopRow7Value.a(StringTable.Ss());
				DesktopRow7Value.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopRow7Value.B(1.0f, 1.0f);
				DesktopRow7Value.A(TextBlock.HorizontalAlign.Center);
			}
			else { r = false; }

			// DesktopRow8 moves to the right column at 210, beside row 6, and DesktopRow10Label
			// and SharedItem09 follow at 245, beside row 7.
			DesktopRow8Label = d.ax().A
			(
				StringTable.BCj(),
				Widget.CommandCode.Two,
				StringTable.aCb(),
				StringTable.aha(),
			    357.42f,
				210.0f,
				122.42f,
				30.0f
			);
			if(DesktopRow8Label != null)
			{
				DesktopRow8Label.a(StringTable.Ss());
				DesktopRow8Label.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopRow8Label.B(0.9f, 0.9f);
				DesktopRow8Label.A(TextBlock.HorizontalAlign.Right);
				DesktopRow8Label.C(StringTable.BcS());
			}
			else { r = false; }

			DesktopRow8Value = d.ax().A
			(
				StringTable.BCL(),
				Widget.CommandCode.Nine,
				StringTable.FF(),
				StringTable.Text26(),
				482.42f,
				210.0f,
				137.42f,
				30.0f
			);
			if(DesktopRow8Value != null)
			{
				DesktopRow8Value.a(StringTable.Ss());
				DesktopRow8Value.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopRow8Value.B(1.0f, 1.0f);
				DesktopRow8Value.A(TextBlock.HorizontalAlign.Center);
			}
			else { r = false; }

			DesktopRow10Label = d.ax().A
			(
				StringTable.BCn(),
				Widget.CommandCode.Two,
				StringTable.aCb(),
				StringTable.BcH(),
			    357.42f,
				245.0f,
				122.42f,
				30.0f
			);
			if(DesktopRow10Label != null)
			{
				DesktopRow10Label.a(StringTable.Ss());
				DesktopRow10Label.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopRow10Label.B(0.9f, 0.9f);
				DesktopRow10Label.A(TextBlock.HorizontalAlign.Right);
				DesktopRow10Label.C(StringTable.Bch());
			}
			else { r = false; }

			SharedItem09 = d.ax().A
			(
				StringTable.BCP(),
				Widget.CommandCode.Nine,
				StringTable.FF(),
				StringTable.Text26(),
				482.42f,
				245.0f,
				137.42f,
				30.0f
			);
			if(SharedItem09 != null)
			{
				SharedItem09.a(StringTable.Ss());
				SharedItem09.B(1.0f, 1.0f, 1.0f, 0.7f);
				SharedItem09.B(1.0f, 1.0f);
				SharedItem09.A(TextBlock.HorizontalAlign.Center);
			}
			else { r = false; }

			// Rows 1 and 2 sit below both columns. Labels start at 55 with width 170 (ending 225)
			// and values at 230 with width 350 (ending 580), at 290 and 325.
			DesktopRow1Label = d.ax().A
			(
				StringTable.Bbv(),
				Widget.CommandCode.Two,
				StringTable.aCb(),
				StringTable.BbW(),
			    55.0f,
				290.0f,
				170.0f,
				30.0f
			);
			if(DesktopRow1Label != null)
			{
				DesktopRow1Label.a(StringTable.Ss());
				DesktopRow1Label.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopRow1Label.B(0.9f, 0.9f);
				DesktopRow1Label.A(TextBlock.HorizontalAlign.Right);
				DesktopRow1Label.C(StringTable.Bbw());
			}
			else { r = false; }

			DesktopRow1Value = d.ax().A
			(
				StringTable.BbX(),
				Widget.CommandCode.Nine,
				StringTable.FF(),
				StringTable.Text26(),
				230.0f,
				290.0f,
				350.0f,
				30.0f
			);
			if(DesktopRow1Value != null)
			{
				DesktopRow1Value.a(StringTable.Ss());
				DesktopRow1Value.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopRow1Value.B(1.0f, 1.0f);
				DesktopRow1Value.A(TextBlock.HorizontalAlign.Center);
			}
			else { r = false; }

			DesktopRow2Label = d.ax().A
			(
				StringTable.Bbx(),
				Widget.CommandCode.Two,
				StringTable.aCb(),
				StringTable.BbY(),
			    55.0f,
				325.0f,
				170.0f,
				30.0f
			);
			if(DesktopRow2Label != null)
			{
				DesktopRow2Label.a(StringTable.Ss());
				DesktopRow2Label.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopRow2Label.B(0.9f, 0.9f);
				DesktopRow2Label.A(TextBlock.HorizontalAlign.Right);
				DesktopRow2Label.C(StringTable.Bby());
			}
			else { r = false; }

			DesktopRow2Value = d.ax().A
			(
				StringTable.BbZ(),
				Widget.CommandCode.Nine,
				StringTable.FF(),
				StringTable.Text26(),
				230.0f,
				325.0f,
				350.0f,
				30.0f
			);
			if(DesktopRow2Value != null)
			{
				DesktopRow2Value.a(StringTable.Ss());
				DesktopRow2Value.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopRow2Value.B(1.0f, 1.0f);
				DesktopRow2Value.A(TextBlock.HorizontalAlign.Center);
			}
			else { r = false; }

			// Row 3's label starts at 75 with width 340 (ending 415). Its value starts at 420 with
			// width 160 and also ends at 580.
			DesktopRow3Label = d.ax().A
			(
				StringTable.Bbz(),
				Widget.CommandCode.Two,
				StringTable.aCb(),
				StringTable.BCA(),
			    75.0f,
				370.0f,
				340.0f,
				30.0f
			);
			if(DesktopRow3Label != null)
			{
				DesktopRow3Label.a(StringTable.Ss());
				DesktopRow3Label.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopRow3Label.B(0.9f, 0.9f);
				DesktopRow3Label.A(TextBlock.HorizontalAlign.Right);
				DesktopRow3Label.C(StringTable.BCa());
			}
			else { r = false; }

			DesktopRow3Value = d.ax().A
			(
				StringTable.BCB(),
				Widget.CommandCode.Nine,
				StringTable.FF(),
				StringTable.Text26(),
				420.0f,
				370.0f,
				160.0f,
				30.0f
			);
			if(DesktopRow3Value != null)
			{
				DesktopRow3Value.a(StringTable.Ss());
				DesktopRow3Value.B(1.0f, 1.0f, 1.0f, 0.7f);
				DesktopRow3Value.B(1.0f, 1.0f);
				DesktopRow3Value.A(TextBlock.HorizontalAlign.Center);
			}
			else { r = false; }

			// SharedItem10 and SharedItem11 are created late but sit in the right column at 130,
			// between SharedItem06 at 95 and SharedItem14 at 165.
			SharedItem10 = d.ax().A
			(
				StringTable.BcI(),
				Widget.CommandCode.Two,
				StringTable.aCb(),
				StringTable.Bci(),
			    357.42f,
				130.0f,
				122.42f,
				30.0f
			);
			if(SharedItem10 != null)
			{
				SharedItem10.a(StringTable.Ss());
				SharedItem10.B(1.0f, 1.0f, 1.0f, 0.7f);
				SharedItem10.B(0.9f, 0.9f);
				SharedItem10.A(TextBlock.HorizontalAlign.Right);
				SharedItem10.C(StringTable.BcJ());
			}
			else { r = false; }

			SharedItem11 = d.ax().A
			(
				StringTable.Bcj(),
				Widget.CommandCode.Nine,
				StringTable.FF(),
				StringTable.Text26(),
				482.42f,
				130.0f,
				137.42f,
				30.0f
			);
			if(SharedItem11 != null)
			{
				SharedItem11.a(StringTable.Ss());
				SharedItem11.B(1.0f, 1.0f, 1.0f, 0.7f);
				SharedItem11.B(1.0f, 1.0f);
				SharedItem11.A(TextBlock.HorizontalAlign.Center);
			}
			else { r = false; }

			SharedItem14 = d.ax().A
			(
				StringTable.BcM(),
				Widget.CommandCode.Two,
				StringTable.aCb(),
				StringTable.Bcm(),
			    357.42f,
				165.0f,
				122.42f,
				30.0f
			);
			if(SharedItem14 != null)
			{
				SharedItem14.a(StringTable.Ss());
				SharedItem14.B(1.0f, 1.0f, 1.0f, 0.7f);
				SharedItem14.B(0.9f, 0.9f);
				SharedItem14.A(TextBlock.HorizontalAlign.Right);
				SharedItem14.C(StringTable.BcN());
			}
			else { r = false; }

			SharedItem15 = d.ax().A
			(
				StringTable.Bcn(),
				Widget.CommandCode.Nine,
				StringTable.FF(),
				StringTable.Text26(),
				482.42f,
				165.0f,
				137.42f,
				30.0f
			);
			if(SharedItem15 != null)
			{
				SharedItem15.a(StringTable.Ss());
				SharedItem15.B(1.0f, 1.0f, 1.0f, 0.7f);
				SharedItem15.B(1.0f, 1.0f);
				SharedItem15.A(TextBlock.HorizontalAlign.Center);
			}
			else { r = false; }

			// Reports all failures through a single Log.e call, as the other widget builders do.
			if(r == false)
			{
				Log.e(StringTable.aRW());
				return false;
			}

			return true;
		}

		//////////////////////////////////////////////////////////////////////////
		public override void A()
		{
			// Clears Screen, Frame and all 44 widget fields but leaves Profile untouched; the
			// constructors null Profile themselves just before calling this. The method only
			// assigns null to fields and makes no call on the workspace, panel or widgets they
			// referenced.
			Screen = null;
			Frame = null;

			DesktopTitle = null;
			DesktopRow1Label = null;
			DesktopRow1Value = null;
			DesktopRow2Label = null;
			DesktopRow2Value = null;
			DesktopRow3Label = null;
			DesktopRow3Value = null;
			DesktopRow4Label = null;
			DesktopRow4Value = null;
			DesktopRow5Label = null;
			DesktopRow5Value = null;
			DesktopRow6Label = null;
			DesktopRow6Value = null;
			DesktopRow7Label = null;
			DesktopRow7Value = null;
			DesktopRow8Label = null;
			DesktopRow8Value = null;
			DesktopRow9Label = null;
			DesktopRow9Value = null;
			DesktopRow10Label = null;
			DesktopRow10Value = null;
			DesktopRow11Label = null;
			DesktopRow11Value = null;
			DesktopRow12Label = null;
			DesktopRow12Value = null;
			DesktopRow13Label = null;
			DesktopRow13Value = null;
			SharedItem01 = null;
			SharedItem02 = null;
			SharedItem03 = null;
			SharedItem04 = null;
			SharedItem05 = null;
			SharedItem06 = null;
			SharedItem07 = null;
			SharedItem08 = null;
			SharedItem09 = null;
			SharedItem10 = null;
			SharedItem11 = null;
			SharedItem12 = null;
			SharedItem13 = null;
			SharedItem14 = null;
			SharedItem15 = null;
			SharedItem16 = null;
			SharedItem17 = null;
		}
	}
}
