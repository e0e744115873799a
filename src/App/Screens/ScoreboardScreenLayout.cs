/*
 * Builds one screen in five device-specific arrangements, each placing the same nineteen controls
 * on a single panel with its own hand-tuned numbers. Control starts in A(GuiManager) or BuildHost,
 * which gets a Workspace from a ViewFactory and calls exactly one Create*Pane method, chosen by
 * the value of GuiManager.B(). That method adds the Panel and then calls its matching
 * Build*Controls method. ApplyLayout makes the same choice for a Panel the caller already holds,
 * rebuilding only the controls. Every layout writes into the same control fields, so those fields
 * always reflect the most recent build; the parameterless A override clears them along with Host
 * and Pane, and SetContext supplies the ScreenContext that fills Device and that RenderWith hands
 * this screen to.
 */
using Core;
using DeviceProfile = Core.DeviceProfile;
using App.Sessions;
using App.Toolkit;
using App.Screens2;
using Resources;

namespace App.Screens
{
	/// <summary>
	/// The expected order is: construct (which clears every field), supply a context, then build a
	/// host with BuildHost or A(GuiManager). Rebuilding with ApplyLayout or a Build*Controls method
	/// replaces the control fields but keeps Host and Pane.
	/// </summary>
	public class ScoreboardScreenLayout : ScreenBase
	{
		/// <summary>
		/// Copied from xA.vP whenever a context is applied. It stays null when no context has been
		/// given and xA is null.
		/// </summary>
		public DeviceProfile Device;
		/// <summary>
		/// Written only at the end of a BuildHost call that obtained a workspace. Because BuildHost
		/// clears it first, any failed call leaves it null rather than holding an older workspace.
		/// </summary>
		public Workspace Host;
		/// <summary>
		/// Holds the panel from the latest Create*Pane call, or null if that call's AddPanel
		/// returned null. ApplyLayout and the Build*Controls methods never change it.
		/// </summary>
		public Panel Pane;

		/// <summary>
		/// This and the control fields below it are shared by all five layouts. Each Build*Controls
		/// method nulls all of them first and then refills them, so a field is null whenever its
		/// creation call in the latest build returned null.
		/// </summary>
		public Widget Heading;
		public Widget Subheading;
		public Widget Body;
		/// <summary>
		/// Unlike the other controls this is a Backdrop, created through a six-argument overload of
		/// the same panel call. The build methods cast it to Widget for some setup calls but call
		/// its four-argument B directly.
		/// </summary>
		public Backdrop Grid;
		public Widget NavLinkOne;
		public Widget NavLinkTwo;
		public Widget NavLinkThree;
		public Widget NavLinkFour;
		public Widget ActionOne;
		public Widget ActionTwo;
		public Widget ActionThree;
		public Widget ActionFour;
		public Widget ActionFive;
		public Widget ActionSix;
		public Widget ToggleOne;
		public Widget Divider;
		public Widget MarkerOne;
		public Widget MarkerTwo;
		public Widget Footer;

		/// <summary>
		/// Clears the fields before applying the context, so a context given here is applied to a
		/// screen with no leftover host, pane or controls.
		/// </summary>
		public ScoreboardScreenLayout(GuiManager d, ScreenContext e) : base (d, e)
		{
			// Device is reset here and filled again from xA below, after the context is known.
			this.Device = null;
			// Resolves to the parameterless override at the end of this class, which nulls Host,
			// Pane and every control field. Device and xA are left alone.
			this.A ();
			if (e != null) {
				this.SetContext (e);
			}
			// This also covers a null e. Device is read from whatever xA already holds, and stays
			// null if xA is null.
			if (this.xA != null) {
				this.Device = this.xA.vP;
			}
		}

		/// <summary>
		/// Runs the same steps as the other constructor. The only difference is the base call,
		/// which takes no GuiManager.
		/// </summary>
		public ScoreboardScreenLayout(ScreenContext d) : base(d)
		{
			this.Device = null;
			this.A ();
			// A null context is skipped here instead of being passed to SetContext, whose Log.B
			// check would report it.
			if (d != null) {
				this.SetContext (d);
			}
			if (this.xA != null) {
				this.Device = this.xA.vP;
			}
		}

		/// <summary>
		/// Applies a context and refreshes Device from it. Both constructors and RenderWith go
		/// through here, so Device always follows the latest context passed in.
		/// </summary>
		public void SetContext(ScreenContext d)
		{
			// The condition requires both the context and the result of its C() call to be
			// non-null. If Log.B returns when the condition is false, a null d fails at d.C()
			// below, and a null C() result fails when vP is read.
			Log.B (d != null && d.C () != null, StringTable.Text29 ());
			// The base call comes before d.C() is read, so the base class has taken the context
			// before xA and Device are taken from it.
			base.A (d);
			this.xA = d.C ();
			this.Device = this.xA.vP;
		}

		/// <summary>
		/// Applies the context and then hands the event and this screen to it.
		/// </summary>
		public bool RenderWith(ScreenContext d, InputEvent e)
		{
			// Same check as in SetContext, but only d itself is tested here. The check on d.C()
			// happens again inside SetContext.
			Log.B (d != null, StringTable.Text29 ());
			this.SetContext (d);
			// The result is whatever the context's A call returns for this event and screen. This
			// class adds no logic of its own to it.
			return d.A (e, this);
		}

		/// <summary>
		/// An empty override: any object passed here is ignored.
		/// </summary>
		public override void A(object d)
		{
		}

		/// <summary>
		/// An empty override with no effect on this screen's fields.
		/// </summary>
		public override void a()
		{
		}

		/// <summary>
		/// An empty override: messages passed here are ignored.
		/// </summary>
		public override void A(Message d)
		{
		}

		/// <summary>
		/// Returns false for every widget and every pending request, whatever their values.
		/// </summary>
		public override bool A(Widget d, Widget.PendingRequest e)
		{
			return false;
		}

		/// <summary>
		/// Returns true only when BuildHost gets a workspace. A pane or control failure inside it
		/// is logged and does not change the result.
		/// </summary>
		public override bool A(GuiManager d)
		{
			// A null manager is logged and rejected before BuildHost runs, so Host is left as it
			// was in this case.
			if (d == null) {
				Log.e (StringTable.gP ());
				return false;
			}
			// Passes the manager's own factory. If that factory is null, BuildHost asks d.l()
			// again and logs when it is still null.
			if (this.BuildHost (d, d.l ()) == null)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Gets a workspace from a factory and adds exactly one pane to it, chosen by the value of
		/// d.B(). Returns the workspace and stores it in Host, or returns null with Host left null.
		/// </summary>
		public Workspace BuildHost(GuiManager d, ViewFactory e)
		{
			// Cleared before any check, so every early return below leaves Host null.
			this.Host = null;
			if (d == null) {
				Log.e (StringTable.gP ());
				return null;
			}
			// An explicit factory wins. A null e falls back to the manager's d.l(), and a null
			// result from that is logged and ends the call.
			ViewFactory f;
			if (e != null) {
				f = e;
			} else {
				f = d.l ();
				if (f == null) {
					Log.e (StringTable.aRr ());
					return null;
				}
			}
			// The workspace is looked up with a fixed StringTable key. A null result is logged in
			// the else branch and returns null.
			Workspace g = f.A (StringTable.aNE ());
			if (g != null) {
				bool h = false;
				// The workspace's layout is first set to the raw d.B() value. Each Create*Pane
				// then sets it again to its own fixed layout.
				g.SetLayout (d.B ());
				// These are independent if statements and d.B() is called again for each test. For
				// example, with PhoneLandscape only the third test matches:
				// CreatePhoneLandscapePane runs, h becomes true, and every later test fails.
				if (d.B () == DeviceProfile.Layout.Desktop) {
					this.CreateDesktopPane (g);
					h = true;
				}
				if (d.B () == DeviceProfile.Layout.PhonePortrait) {
					this.CreatePhonePortraitPane (g);
					h = true;
				}
				if (d.B () == DeviceProfile.Layout.PhoneLandscape) {
					this.CreatePhoneLandscapePane (g);
					h = true;
				}
				if (d.B () == DeviceProfile.Layout.TabletPortrait) {
					this.CreateTabletPortraitPane (g);
					h = true;
				}
				if (d.B () == DeviceProfile.Layout.TabletLandscape) {
					this.CreateTabletLandscapePane (g);
					h = true;
				}
				if (!h && d.B () == DeviceProfile.Layout.TabletPortrait) {
					this.CreatePhonePortraitPane (g);
					h = true;
				}
				if (!h && d.B () == DeviceProfile.Layout.TabletLandscape) {
					this.CreatePhoneLandscapePane (g);
					h = true;
				}
				// Any d.B() value other than the five named layouts reaches only this branch. The
				// workspace first gets that raw value above, and CreateDesktopPane then switches
				// it to Desktop before adding the panel.
				if (!h) {
					this.CreateDesktopPane (g);
					h = true;
				}
			}
			else
			{
				Log.e (StringTable.GetString6048 ());
				return null;
			}
			// The pane method's return value is not checked. Host is set and the workspace is
			// returned even when AddPanel gave null and Pane is null.
			this.Host = g;
			return g;
		}

		/// <summary>
		/// Rebuilds the controls for layout d on a panel the caller supplies, using the same choice
		/// of method as BuildHost. It does not create a pane, set Pane, or call the panel's
		/// A(this).
		/// </summary>
		public bool ApplyLayout(DeviceProfile.Layout d, Panel e)
		{
			// A null panel is reported through Log.b with a null entry, and the call returns
			// false.
			if (e == null) {
				Log.b ((Log.LogEntry)null);
				return false;
			}
			// By the final branch f is true for every layout value. So for any non-null panel the
			// method returns true, and the bool returned by the chosen Build*Controls method is
			// dropped.
			bool f = false;
			if (d == DeviceProfile.Layout.Desktop) {
				this.BuildDesktopControls (e);
				f = true;
			}
			if (d == DeviceProfile.Layout.PhonePortrait) {
				this.BuildPhonePortraitControls (e);
				f = true;
			}
			if (d == DeviceProfile.Layout.PhoneLandscape) {
				this.BuildPhoneLandscapeControls (e);
				f = true;
			}
			if (d == DeviceProfile.Layout.TabletPortrait) {
				this.BuildTabletPortraitControls (e);
				f = true;
			}
			if (d == DeviceProfile.Layout.TabletLandscape) {
				this.BuildTabletLandscapeControls (e);
				f = true;
			}
			if (!f && d == DeviceProfile.Layout.TabletPortrait) {
				this.BuildPhonePortraitControls (e);
				f = true;
			}
			if (!f && d == DeviceProfile.Layout.TabletLandscape) {
				this.BuildPhoneLandscapeControls (e);
				f = true;
			}
			// Layout values outside the five named ones get the desktop controls here.
			if (!f) {
				this.BuildDesktopControls (e);
				f = true;
			}
			return f;
		}

		/// <summary>
		/// Adds the desktop panel to the workspace, styles it, fills it with controls and registers
		/// this screen on it. Returns the panel, or null if AddPanel failed.
		/// </summary>
		public Panel CreateDesktopPane(Workspace d)
		{
			// Cleared first so that a failed AddPanel leaves Pane null rather than holding a panel
			// from an earlier call.
			this.Pane = null;
			Panel.PageOptions e = new Panel.PageOptions ();
			e.BIX = Panel.PageKind.Standard;
			// In every variant BIY and BIZ add up to 480 and BIy stays 640: 0+480 here, then
			// 50+430, 55+425, 35+445 and 40+440 in the phone and tablet variants.
			e.BIx = 0f;
			e.BIY = 0f;
			e.BIy = 640f;
			e.BIZ = 480f;
			e.BIz = Panel.PageMode.Normal;
			// The desktop pane sets these three flags to false and leaves most string fields null.
			// The four other variants set all three flags to true and fill every string field.
			e.BiA = false;
			e.Bia = false;
			e.BiB = false;
			e.BiC = StringTable.aCb ();
			e.BiF = null;
			e.BiG = null;
			e.Bic = StringTable.aCb ();
			e.BiD = StringTable.aBQ ();
			e.Bib = null;
			e.Bie = null;
			e.Bif = null;
			e.Big = null;
			e.BiH = null;
			e.Bih = null;
			// The workspace layout is set before AddPanel, so the panel is added under Desktop
			// even when BuildHost first gave the workspace another value.
			d.SetLayout (DeviceProfile.Layout.Desktop);
			// The options are passed by ref. All five variants use the same StringTable key for
			// the panel.
			this.Pane = d.AddPanel (StringTable.aRt (), ref e);
			if (this.Pane == null) {
				Log.e (StringTable.aRU ());
				return null;
			}
			// The desktop pane gets 1,1,1,1 and Left alignment here. The other four variants use
			// 1,1,1,0.8 and Center.
			this.Pane.A (1f, 1f, 1f, 1f);
			this.Pane.A (1f, 1f);
			this.Pane.A (TextBlock.HorizontalAlign.Left);
			this.Pane.B (0f, 0f);
			// A failed control build is only logged. The pane is still registered and returned, so
			// callers can get a non-null pane while some control fields are null.
			if (!this.BuildDesktopControls (this.Pane)) {
				Log.e (StringTable.aRu ());
			}
			// Registering this screen is the last step, after the controls exist. It also runs
			// when the control build reported a failure.
			this.Pane.A (this);
			return this.Pane;
		}

		/// <summary>
		/// Creates all nineteen desktop controls on panel d, each through d.ax().A with its own
		/// strings and four numbers. Returns false, after one log entry, if the panel is null or
		/// any control came back null.
		/// </summary>
		public bool BuildDesktopControls(Panel d)
		{
			// Every field is nulled before the panel check. A null panel therefore leaves no
			// controls from an earlier layout in place.
			this.Heading = null;
			this.Subheading = null;
			this.Body = null;
			this.Grid = null;
			this.NavLinkOne = null;
			this.NavLinkTwo = null;
			this.NavLinkThree = null;
			this.NavLinkFour = null;
			this.ActionOne = null;
			this.ActionTwo = null;
			this.ActionThree = null;
			this.ActionFour = null;
			this.ActionFive = null;
			this.ActionSix = null;
			this.ToggleOne = null;
			this.Divider = null;
			this.MarkerOne = null;
			this.MarkerTwo = null;
			this.Footer = null;
			if (d == null) {
				Log.e (StringTable.GR ());
				return false;
			}
			// This flag collects failures. A null control sets it to false, but the remaining
			// controls are still created, so one failure never stops the rest.
			bool e = true;
			// The first and third numbers here give 215+410/2=420. The Subheading (230+380/2),
			// Body (215+410/2), Grid (225+390/2), Divider (225+390/2) and Footer (364+112/2) work
			// out to the same 420.
			this.Heading = d.ax ().A (StringTable.GetString6049 (), Widget.CommandCode.Two, StringTable.aPI (), StringTable.Text29 (), 215f, 69f, 410f, 36f);
			if (this.Heading != null) {
				this.Heading.a (StringTable.Ss ());
				this.Heading.B (1f, 1f, 1f, 0.8f);
				this.Heading.B (1f, 1f);
				this.Heading.A (TextBlock.HorizontalAlign.Center);
			} else {
				e = false;
			}
			// Only the Subheading among the text controls gets a C call, with BEA. The same BEA
			// string also appears in the non-desktop pane options.
			this.Subheading = d.ax ().A (StringTable.apj(), Widget.CommandCode.Two, StringTable.aCb (), StringTable.aNE (), 230f, 69f, 380f, 36f);
			if (this.Subheading != null) {
				this.Subheading.a (StringTable.Ss());
				this.Subheading.B (1f, 1f, 1f, 0.8f);
				this.Subheading.B (1f, 1f);
				this.Subheading.A (TextBlock.HorizontalAlign.Center);
				this.Subheading.C (StringTable.BEA ());
			} else {
				e = false;
			}
			// The Body shares the Heading's first and third numbers (215 and 410). Its second and
			// fourth numbers (105 and 320) are much larger.
			this.Body = d.ax ().A (StringTable.aRV (), Widget.CommandCode.Two, StringTable.aPI (), StringTable.Text29 (), 215f, 105f, 410f, 320f);
			if (this.Body != null) {
				this.Body.a (StringTable.Ss());
				this.Body.B (1f, 1f, 1f, 0.8f);
				this.Body.B (1f, 1f);
				this.Body.A (TextBlock.HorizontalAlign.Center);
			} else {
				e = false;
			}
			// The Grid uses the two-string overload. Its first and third numbers give 225 and
			// 225+390=615, the span that the link row and the action row both fill.
			this.Grid = d.ax ().A (StringTable.aNE (), StringTable.aCb (), 225f, 145f, 390f, 240f);
			if (this.Grid != null) {
				((Widget)this.Grid).a (StringTable.Ss ());
				(this.Grid).B (1f,1f, 1f, 0.7f);
				((Widget)this.Grid).B (0.9f, 0.9f);
				((Widget)this.Grid).A (TextBlock.HorizontalAlign.Center);
			} else {
				e = false;
			}
			// The four links chain with a fixed step of 6.67: 225+80+6.67=311.67,
			// 311.67+140+6.67=458.33, and 458.33+70+6.67=535. The last one ends at 535+80=615,
			// matching the Grid.
			this.NavLinkOne = d.ax ().A (StringTable.aXU (), Widget.CommandCode.Nine, StringTable.FF (), StringTable.Text29 (), 225f, 116f, 80f, 20f);
			if (this.NavLinkOne != null) {
				this.NavLinkOne.a (StringTable.Ss ());
				this.NavLinkOne.B (1f, 1f, 1f, 0.7f);
				this.NavLinkOne.B (0.8f, 0.8f);
				this.NavLinkOne.A (TextBlock.HorizontalAlign.Center);
			} else {
				e = false;
			}
			this.NavLinkTwo = d.ax ().A (StringTable.GetString6050 (), Widget.CommandCode.Nine, StringTable.FF (), StringTable.Text29 (), 311.67f, 116f, 140f, 20f);
			if (this.NavLinkTwo != null) {
				this.NavLinkTwo.a (StringTable.Ss ());
				this.NavLinkTwo.B (1f, 1f, 1f, 0.7f);
				this.NavLinkTwo.B (0.8f, 0.8f);
				this.NavLinkTwo.A (TextBlock.HorizontalAlign.Center);
			} else {
				e = false;
			}
			this.NavLinkThree = d.ax ().A (StringTable.GetString6051 (), Widget.CommandCode.Nine, StringTable.FF (), StringTable.Text29 (), 458.33f, 116f, 70f, 20f);
			if (this.NavLinkThree != null) {
				this.NavLinkThree.a (StringTable.Ss ());
				this.NavLinkThree.B (1f, 1f, 1f, 0.7f);
				this.NavLinkThree.B (0.8f, 0.8f);
				this.NavLinkThree.A (TextBlock.HorizontalAlign.Center);
			} else {
				e = false;
			}
			this.NavLinkFour = d.ax ().A (StringTable.GetString6052 (), Widget.CommandCode.Nine, StringTable.FF (), StringTable.Text29 (), 535f, 116f, 80f, 20f);
			if (this.NavLinkFour != null) {
				this.NavLinkFour.a (StringTable.Ss ());
				this.NavLinkFour.B (1f, 1f, 1f, 0.7f);
				this.NavLinkFour.B (0.8f, 0.8f);
				this.NavLinkFour.A (TextBlock.HorizontalAlign.Center);
			} else {
				e = false;
			}
			// The action row shares 393 and 25 and chains with a step of 8.71: 225+65+8.71=298.71,
			// then 372.42, 412.58, 491.29, and ToggleOne at 565. The row ends at 565+50=615.
			this.ActionOne = d.ax ().A (StringTable.BEg (), Widget.CommandCode.One, StringTable.FF (), StringTable.BEg (), 225f, 393f, 65f, 25f);
			if (this.ActionOne != null) {
				this.ActionOne.a (StringTable.Ss ());
				this.ActionOne.B (1f, 1f, 1f, 0.7f);
				this.ActionOne.B (0.9f, 0.9f);
				this.ActionOne.A (TextBlock.HorizontalAlign.Center);
				this.ActionOne.C (StringTable.BEH ());
			} else {
				e = false;
			}
			this.ActionTwo = d.ax ().A (StringTable.GetString6053 (), Widget.CommandCode.One, StringTable.FF (), StringTable.GetString6053 (), 298.71f, 393f, 65f, 25f);
			if (this.ActionTwo != null) {
				this.ActionTwo.a (StringTable.Ss ());
				this.ActionTwo.B (1f, 1f, 1f, 0.7f);
				this.ActionTwo.B (0.9f, 0.9f);
				this.ActionTwo.A (TextBlock.HorizontalAlign.Center);
				this.ActionTwo.C (StringTable.GetString6054 ());
			} else {
				e = false;
			}
			// Unlike the other action controls, which pass the same string twice, this one passes
			// GetString6055 first and GetString6056 fourth. It is the narrowest control in the
			// row, at 31.45.
			this.ActionThree = d.ax ().A (StringTable.GetString6055 (), Widget.CommandCode.One, StringTable.FF (), StringTable.GetString6056 (), 372.42f, 393f, 31.45f, 25f);
			if (this.ActionThree != null) {
				this.ActionThree.a (StringTable.Ss ());
				this.ActionThree.B (1f, 1f, 1f, 0.7f);
				this.ActionThree.B (0.9f, 0.9f);
				this.ActionThree.A (TextBlock.HorizontalAlign.Center);
				this.ActionThree.C (StringTable.GetString6057 ());
			} else {
				e = false;
			}
			this.ActionFour = d.ax ().A (StringTable.Bfo (), Widget.CommandCode.One, StringTable.FF (), StringTable.Bfo (), 412.58f, 393f, 70f, 25f);
			if (this.ActionFour != null) {
				this.ActionFour.a (StringTable.Ss ());
				this.ActionFour.B (1f, 1f, 1f, 0.7f);
				this.ActionFour.B (0.9f, 0.9f);
				this.ActionFour.A (TextBlock.HorizontalAlign.Center);
				this.ActionFour.C (StringTable.BfP ());
			} else {
				e = false;
			}
			this.ActionFive = d.ax ().A (StringTable.qF (), Widget.CommandCode.One, StringTable.FF (), StringTable.qF (), 491.29f, 393f, 65f, 25f);
			if (this.ActionFive != null) {
				this.ActionFive.a (StringTable.Ss ());
				this.ActionFive.B (1f, 1f, 1f, 0.7f);
				this.ActionFive.B (0.9f, 0.9f);
				this.ActionFive.A (TextBlock.HorizontalAlign.Center);
				this.ActionFive.C (StringTable.GetString6058 ());
			} else {
				e = false;
			}
			// ActionSix sits off the action row, at 232.85 and 311.03. It gets a b call with 0.5
			// and no C call, and its fourth string is GetString6059, where every other layout uses
			// atF with a C call of BFi.
			this.ActionSix = d.ax ().A (StringTable.BFw (), Widget.CommandCode.One, StringTable.FF (), StringTable.GetString6059 (), 232.85f, 311.03f, 131.71f, 27.04f);
			if (this.ActionSix != null) {
				this.ActionSix.a (StringTable.Ss ());
				this.ActionSix.B (1f, 1f, 1f, 0.7f);
				this.ActionSix.B (0.9f, 0.9f);
				this.ActionSix.A (TextBlock.HorizontalAlign.Center);
				this.ActionSix.b (1f, 1f, 1f, 0.5f);
			} else {
				e = false;
			}
			// ToggleOne closes the action row here. In the other four layouts it moves away from
			// that row and gets a b call and ap().
			this.ToggleOne = d.ax ().A (StringTable.GetString6060 (), Widget.CommandCode.One, StringTable.FF (), StringTable.GetString6060 (), 565f, 393f, 50f, 25f);
			if (this.ToggleOne != null) {
				this.ToggleOne.a (StringTable.Ss ());
				this.ToggleOne.B (1f, 1f, 1f, 0.7f);
				this.ToggleOne.B (0.8f, 0.8f);
				this.ToggleOne.A (TextBlock.HorizontalAlign.Center);
				this.ToggleOne.C (StringTable.GetString6061 ());
			} else {
				e = false;
			}
			// The desktop Divider passes aPu as its third string. All other layouts pass aPO.
			this.Divider = d.ax ().A (StringTable.aua (), Widget.CommandCode.Two, StringTable.aPu (), StringTable.aua(), 225f, 370f, 390f, 16f);
			if (this.Divider != null) {
				this.Divider.a (StringTable.Ss ());
				this.Divider.B (1f, 1f, 1f, 0.7f);
				this.Divider.B (0.9f, 0.9f);
				this.Divider.A (TextBlock.HorizontalAlign.Center);
			} else {
				e = false;
			}
			// The desktop markers run 545..580 and 585..620, a gap of 5, with MarkerTwo on the
			// right. In the other layouts MarkerTwo is placed to the left of MarkerOne.
			this.MarkerOne = d.ax ().A (StringTable.GetString6062 (), Widget.CommandCode.One, StringTable.FF (), StringTable.fW (), 545f, 141f, 35f, 15f);
			if (this.MarkerOne != null) {
				this.MarkerOne.a (StringTable.Ss ());
				this.MarkerOne.B (1f, 1f, 1f, 0.7f);
				this.MarkerOne.B (0.75f, 0.9f);
				this.MarkerOne.A (TextBlock.HorizontalAlign.Center);
				this.MarkerOne.b (1f, 1f, 1f, 0.3f);
			} else {
				e = false;
			}
			this.MarkerTwo = d.ax ().A (StringTable.GetString6063 (), Widget.CommandCode.One, StringTable.FF (), StringTable.aph (), 585f, 141f, 35f, 15f);
			if (this.MarkerTwo != null) {
				this.MarkerTwo.a (StringTable.Ss ());
				this.MarkerTwo.B (1f, 1f, 1f, 0.7f);
				this.MarkerTwo.B (0.75f, 0.9f);
				this.MarkerTwo.A (TextBlock.HorizontalAlign.Center);
				this.MarkerTwo.b (1f, 1f, 1f, 0.3f);
			} else {
				e = false;
			}
			// The desktop Footer passes Gt both first and fourth. The other layouts pass FE as the
			// fourth string, and their Footers get ap() where this one gets a C call with avd.
			this.Footer = d.ax ().A (StringTable.Gt (), Widget.CommandCode.One, StringTable.FF (), StringTable.Gt (), 364f, 426f, 112f, 31f);
			if (this.Footer != null) {
				this.Footer.a (StringTable.Ss ());
				this.Footer.B (1f, 1f, 1f, 0.8f);
				this.Footer.B (1f, 1f);
				this.Footer.A (TextBlock.HorizontalAlign.Center);
				this.Footer.C (StringTable.avd ());
			} else {
				e = false;
			}

			// One log entry covers any number of failed controls.
			if (!e) {
				Log.e (StringTable.aRW ());
				return false;
			}
			return true;
		}

		/// <summary>
		/// Adds the phone-portrait panel: 50+430 keeps the same 480 total as the desktop pane. The
		/// filled options and the 0.8/Center styling are shared with the other three non-desktop
		/// variants.
		/// </summary>
		public Panel CreatePhonePortraitPane(Workspace d)
		{
			this.Pane = null;
			Panel.PageOptions e = new Panel.PageOptions ();
			e.BIX = Panel.PageKind.Standard;
			e.BIx = 0f;
			e.BIY = 50f;
			e.BIy = 640f;
			e.BIZ = 430f;
			e.BIz = Panel.PageMode.Normal;
			// These three flags and the string fields below are identical in all four non-desktop
			// variants. Only the two numeric fields and the SetLayout value differ between them.
			e.BiA = true;
			e.Bia = true;
			e.BiB = true;
			e.BiC = StringTable.FF ();
			e.BiF = StringTable.FF ();
			e.BiG = StringTable.FF ();
			e.Bic = StringTable.FF ();
			e.BiD = StringTable.Ss ();
			e.Bib = StringTable.aNE ();
			e.Bie = StringTable.dP ();
			e.Bif = StringTable.GetString6060 ();
			e.Big = StringTable.BEA ();
			e.BiH = StringTable.aRT ();
			e.Bih = StringTable.GetString6064();
			d.SetLayout (DeviceProfile.Layout.PhonePortrait);
			this.Pane = d.AddPanel (StringTable.aRt (), ref e);
			if (this.Pane == null) {
				Log.e (StringTable.aRU ());
				return null;
			}
			this.Pane.A (1f, 1f, 1f, 0.8f);
			this.Pane.A (1f, 1f);
			this.Pane.A (TextBlock.HorizontalAlign.Center);
			this.Pane.B (0f, 0f);
			// As in every Create*Pane, a failed build is logged while the pane is still registered
			// and returned.
			if (!this.BuildPhonePortraitControls (this.Pane)) {
				Log.e (StringTable.aRu ());
			}
			this.Pane.A (this);
			return this.Pane;
		}

		/// <summary>
		/// Creates the phone-portrait controls, with larger second B values on the headings and
		/// E(true) on the top and bottom rows. It has the same null handling and failure flag as
		/// the desktop build.
		/// </summary>
		public bool BuildPhonePortraitControls(Panel d)
		{
			this.Heading = null;
			this.Subheading = null;
			this.Body = null;
			this.Grid = null;
			this.NavLinkOne = null;
			this.NavLinkTwo = null;
			this.NavLinkThree = null;
			this.NavLinkFour = null;
			this.ActionOne = null;
			this.ActionTwo = null;
			this.ActionThree = null;
			this.ActionFour = null;
			this.ActionFive = null;
			this.ActionSix = null;
			this.ToggleOne = null;
			this.Divider = null;
			this.MarkerOne = null;
			this.MarkerTwo = null;
			this.Footer = null;
			if (d == null) {
				Log.e (StringTable.GR ());
				return false;
			}
			bool e = true;
			// Heading and Subheading use 1.3,1.3 in their second B call, where the desktop uses
			// 1,1. They also end with ap(), as do the Body, NavLinkThree, ToggleOne and Footer in
			// this layout.
			this.Heading = d.ax ().A (StringTable.GetString6049 (), Widget.CommandCode.Two, StringTable.aPI (), StringTable.Text29 (), 20f, 300f, 85f, 45.87f);
			if (this.Heading != null) {
				this.Heading.a (StringTable.Ss ());
				this.Heading.B (1f, 1f, 1f, 0.8f);
				this.Heading.B (1.3f, 1.3f);
				this.Heading.A (TextBlock.HorizontalAlign.Center);
				this.Heading.ap ();
			} else {
				e = false;
			}
			this.Subheading = d.ax ().A (StringTable.apj(), Widget.CommandCode.Two, StringTable.aCb (), StringTable.aNE (), 65f, 310f, 110f, 25f);
			if (this.Subheading != null) {
				this.Subheading.a (StringTable.Ss());
				this.Subheading.B (1f, 1f, 1f, 0.8f);
				this.Subheading.B (1.3f, 1.3f);
				this.Subheading.A (TextBlock.HorizontalAlign.Center);
				this.Subheading.ap ();
			} else {
				e = false;
			}
			// The Body moves far to the right here (465..535), away from the Heading at 20..105.
			this.Body = d.ax ().A (StringTable.aRV (), Widget.CommandCode.Two, StringTable.aPI (), StringTable.Text29 (), 465f, 315f, 70f, 40f);
			if (this.Body != null) {
				this.Body.a (StringTable.Ss());
				this.Body.B (1f, 1f, 1f, 0.8f);
				this.Body.B (1f, 1f);
				this.Body.A (TextBlock.HorizontalAlign.Center);
				this.Body.ap ();
			} else {
				e = false;
			}
			// The Grid spans 10..630. The action row below and the Divider at 355 use the same 10
			// and 630 edges.
			this.Grid = d.ax ().A (StringTable.aNE (), StringTable.aCb (), 10f, 110f, 620f, 260f);
			if (this.Grid != null) {
				((Widget)this.Grid).a (StringTable.Ss ());
				(this.Grid).B (1f,1f, 1f, 0.7f);
				((Widget)this.Grid).B (0.9f, 0.9f);
				((Widget)this.Grid).A (TextBlock.HorizontalAlign.Center);
			} else {
				e = false;
			}
			// Top row: NavLinkOne 10..268, NavLinkFour 285..545 and ActionThree 555..630.
			// NavLinkTwo spans the full 10..630 on a second row at 55. These three links pass aud
			// as their fourth string, where other layouts pass Text29.
			this.NavLinkOne = d.ax ().A (StringTable.aXU (), Widget.CommandCode.Nine, StringTable.FF (), StringTable.aud (), 10f, 5f, 258f, 45f);
			if (this.NavLinkOne != null) {
				// E(true) appears only in this layout and the tablet-portrait one. Here it is
				// applied to the top-row links and every action control, but not to NavLinkThree,
				// the markers or the Footer.
				this.NavLinkOne.E (true);
				this.NavLinkOne.a (StringTable.Ss ());
				this.NavLinkOne.B (1f, 1f, 1f, 0.7f);
				this.NavLinkOne.B (0.9f, 0.9f);
				this.NavLinkOne.A (TextBlock.HorizontalAlign.Center);
			} else {
				e = false;
			}
			this.NavLinkTwo = d.ax ().A (StringTable.GetString6050 (), Widget.CommandCode.Nine, StringTable.FF (), StringTable.aud (), 10f, 55f, 620f, 45f);
			if (this.NavLinkTwo != null) {
				this.NavLinkTwo.E (true);
				this.NavLinkTwo.a (StringTable.Ss ());
				this.NavLinkTwo.B (1f, 1f, 1f, 0.7f);
				this.NavLinkTwo.B (0.9f, 0.9f);
				this.NavLinkTwo.A (TextBlock.HorizontalAlign.Center);
			} else {
				e = false;
			}
			// NavLinkThree sits lower on the right (470..620 at 325) and gets ap(). The same
			// pattern, at slightly different numbers, appears in the other three non-desktop
			// layouts.
			this.NavLinkThree = d.ax ().A (StringTable.GetString6051 (), Widget.CommandCode.Nine, StringTable.FF (), StringTable.Text29 (), 470f, 325f, 150f, 25f);
			if (this.NavLinkThree != null) {
				this.NavLinkThree.a (StringTable.Ss ());
				this.NavLinkThree.B (1f, 1f, 1f, 0.7f);
				this.NavLinkThree.B (0.9f, 0.9f);
				this.NavLinkThree.A (TextBlock.HorizontalAlign.Center);
				this.NavLinkThree.ap ();
			} else {
				e = false;
			}
			this.NavLinkFour = d.ax ().A (StringTable.GetString6052 (), Widget.CommandCode.Nine, StringTable.FF (), StringTable.aud (), 285f, 5f, 260f, 45f);
			if (this.NavLinkFour != null) {
				this.NavLinkFour.E (true);
				this.NavLinkFour.a (StringTable.Ss ());
				this.NavLinkFour.B (1f, 1f, 1f, 0.7f);
				this.NavLinkFour.B (0.9f, 0.9f);
				this.NavLinkFour.A (TextBlock.HorizontalAlign.Center);
			} else {
				e = false;
			}
			// The action row uses a step of 126.25: 10, 136.25, 262.5, 388.75, 515. With width 115
			// this leaves an 11.25 gap each time, and the last control ends at 515+115=630.
			this.ActionOne = d.ax ().A (StringTable.BEg (), Widget.CommandCode.One, StringTable.FF (), StringTable.BEg (), 10f, 380f, 115f, 45f);
			if (this.ActionOne != null) {
				this.ActionOne.E (true);
				this.ActionOne.a (StringTable.Ss ());
				this.ActionOne.B (1f, 1f, 1f, 0.7f);
				this.ActionOne.B (0.9f, 0.9f);
				this.ActionOne.A (TextBlock.HorizontalAlign.Center);
				this.ActionOne.C (StringTable.BEH ());
			} else {
				e = false;
			}
			this.ActionTwo = d.ax ().A (StringTable.GetString6053 (), Widget.CommandCode.One, StringTable.FF (), StringTable.GetString6053 (), 136.25f, 380f, 115f, 45f);
			if (this.ActionTwo != null) {
				this.ActionTwo.E (true);
				this.ActionTwo.a (StringTable.Ss ());
				this.ActionTwo.B (1f, 1f, 1f, 0.7f);
				this.ActionTwo.B (0.9f, 0.9f);
				this.ActionTwo.A (TextBlock.HorizontalAlign.Center);
				this.ActionTwo.C (StringTable.GetString6054 ());
			} else {
				e = false;
			}
			// ActionThree moves to the top row here, at 555..630. That pattern holds in every
			// non-desktop layout.
			this.ActionThree = d.ax ().A (StringTable.GetString6055 (), Widget.CommandCode.One, StringTable.FF (), StringTable.GetString6056 (), 555f, 5f, 75f, 45f);
			if (this.ActionThree != null) {
				this.ActionThree.E (true);
				this.ActionThree.a (StringTable.Ss ());
				this.ActionThree.B (1f, 1f, 1f, 0.7f);
				this.ActionThree.B (0.9f, 0.9f);
				this.ActionThree.A (TextBlock.HorizontalAlign.Center);
				this.ActionThree.C (StringTable.GetString6057 ());
			} else {
				e = false;
			}
			this.ActionFour = d.ax ().A (StringTable.Bfo (), Widget.CommandCode.One, StringTable.FF (), StringTable.Bfo (), 262.5f, 380f, 115f, 45f);
			if (this.ActionFour != null) {
				this.ActionFour.E (true);
				this.ActionFour.a (StringTable.Ss ());
				this.ActionFour.B (1f, 1f, 1f, 0.7f);
				this.ActionFour.B (0.9f, 0.9f);
				this.ActionFour.A (TextBlock.HorizontalAlign.Center);
				this.ActionFour.C (StringTable.BfP ());
			} else {
				e = false;
			}
			this.ActionFive = d.ax ().A (StringTable.qF (), Widget.CommandCode.One, StringTable.FF (), StringTable.qF (), 388.75f, 380f, 115f, 45f);
			if (this.ActionFive != null) {
				this.ActionFive.E (true);
				this.ActionFive.a (StringTable.Ss ());
				this.ActionFive.B (1f, 1f, 1f, 0.7f);
				this.ActionFive.B (0.9f, 0.9f);
				this.ActionFive.A (TextBlock.HorizontalAlign.Center);
				this.ActionFive.C (StringTable.GetString6058 ());
			} else {
				e = false;
			}
			// ActionSix rejoins the action row in this layout and uses atF with a C call of BFi,
			// unlike the desktop version.
			this.ActionSix = d.ax ().A (StringTable.BFw (), Widget.CommandCode.One, StringTable.FF (), StringTable.atF (), 515f, 380f, 115f, 45f);
			if (this.ActionSix != null) {
				this.ActionSix.E (true);
				this.ActionSix.a (StringTable.Ss ());
				this.ActionSix.B (1f, 1f, 1f, 0.7f);
				this.ActionSix.B (0.9f, 0.9f);
				this.ActionSix.A (TextBlock.HorizontalAlign.Center);
				this.ActionSix.C (StringTable.BFi ());
			} else {
				e = false;
			}
			// ToggleOne moves to 10,140 and gets a b call with 0.6923975 before ap(). Each
			// non-desktop layout uses its own value here.
			this.ToggleOne = d.ax ().A (StringTable.GetString6060 (), Widget.CommandCode.One, StringTable.FF (), StringTable.GetString6060 (), 10f, 140f, 90f, 45f);
			if (this.ToggleOne != null) {
				this.ToggleOne.E (true);
				this.ToggleOne.a (StringTable.Ss ());
				this.ToggleOne.B (1f, 1f, 1f, 0.7f);
				this.ToggleOne.B (0.9f, 0.9f);
				this.ToggleOne.A (TextBlock.HorizontalAlign.Center);
				this.ToggleOne.b (1f, 1f, 1f, 0.6923975f);
				this.ToggleOne.ap ();
			} else {
				e = false;
			}
			// The Divider spans 10..630 at 355, above the action row at 380.
			this.Divider = d.ax ().A (StringTable.aua (), Widget.CommandCode.Two, StringTable.aPO (), StringTable.aua(), 10f, 355f, 620f, 19f);
			if (this.Divider != null) {
				this.Divider.a (StringTable.Ss ());
				this.Divider.B (1f, 1f, 1f, 0.7f);
				this.Divider.B (0.9f, 0.9f);
				this.Divider.A (TextBlock.HorizontalAlign.Center);
			} else {
				e = false;
			}
			// The markers get d(true) here and in the tablet-landscape layout only. MarkerTwo
			// 255..315 and MarkerOne 325..385 are centred on (255+385)/2=320, half of the pane's
			// 640.
			this.MarkerOne = d.ax ().A (StringTable.GetString6062 (), Widget.CommandCode.One, StringTable.FF (), StringTable.fW (), 325f, 325f, 60f, 25f);
			if (this.MarkerOne != null) {
				this.MarkerOne.d (true);
				this.MarkerOne.a (StringTable.Ss ());
				this.MarkerOne.B (1f, 1f, 1f, 0.7f);
				this.MarkerOne.B (0.75f, 0.9f);
				this.MarkerOne.A (TextBlock.HorizontalAlign.Center);
				this.MarkerOne.b (1f, 1f, 1f, 0.3f);
			} else {
				e = false;
			}
			this.MarkerTwo = d.ax ().A (StringTable.GetString6063 (), Widget.CommandCode.One, StringTable.FF (), StringTable.aph (), 255f, 325f, 60f, 25f);
			if (this.MarkerTwo != null) {
				this.MarkerTwo.d (true);
				this.MarkerTwo.a (StringTable.Ss ());
				this.MarkerTwo.B (1f, 1f, 1f, 0.7f);
				this.MarkerTwo.B (0.75f, 0.9f);
				this.MarkerTwo.A (TextBlock.HorizontalAlign.Center);
				this.MarkerTwo.b (1f, 1f, 1f, 0.3f);
			} else {
				e = false;
			}
			// The Footer passes FE as its fourth string and ends with ap().
			this.Footer = d.ax ().A (StringTable.Gt (), Widget.CommandCode.One, StringTable.FF (), StringTable.FE (), 35f, 290f, 105f, 49.79f);
			if (this.Footer != null) {
				this.Footer.a (StringTable.Ss ());
				this.Footer.B (1f, 1f, 1f, 0.7f);
				this.Footer.B (0.9f, 0.9f);
				this.Footer.A (TextBlock.HorizontalAlign.Center);
				this.Footer.ap ();
			} else {
				e = false;
			}

			if (!e) {
				Log.e (StringTable.aRW ());
				return false;
			}
			return true;
		}

		/// <summary>
		/// Adds the phone-landscape panel: 55+425=480. The options and styling otherwise match the
		/// phone-portrait variant.
		/// </summary>
		public Panel CreatePhoneLandscapePane(Workspace d)
		{
			this.Pane = null;
			Panel.PageOptions e = new Panel.PageOptions ();
			e.BIX = Panel.PageKind.Standard;
			e.BIx = 0f;
			e.BIY = 55f;
			e.BIy = 640f;
			e.BIZ = 425f;
			e.BIz = Panel.PageMode.Normal;
			e.BiA = true;
			e.Bia = true;
			e.BiB = true;
			e.BiC = StringTable.FF ();
			e.BiF = StringTable.FF ();
			e.BiG = StringTable.FF ();
			e.Bic = StringTable.FF ();
			e.BiD = StringTable.Ss ();
			e.Bib = StringTable.aNE ();
			e.Bie = StringTable.dP ();
			e.Bif = StringTable.GetString6060 ();
			e.Big = StringTable.BEA ();
			e.BiH = StringTable.aRT ();
			e.Bih = StringTable.GetString6064();
			d.SetLayout (DeviceProfile.Layout.PhoneLandscape);
			this.Pane = d.AddPanel (StringTable.aRt (), ref e);
			if (this.Pane == null) {
				Log.e (StringTable.aRU ());
				return null;
			}
			this.Pane.A (1f, 1f, 1f, 0.8f);
			this.Pane.A (1f, 1f);
			this.Pane.A (TextBlock.HorizontalAlign.Center);
			this.Pane.B (0f, 0f);
			if (!this.BuildPhoneLandscapeControls (this.Pane)) {
				Log.e (StringTable.aRu ());
			}
			this.Pane.A (this);
			return this.Pane;
		}

		/// <summary>
		/// Creates the phone-landscape controls. This layout uses no E(true) or d(true) calls, and
		/// most controls have a fourth number of 49.79.
		/// </summary>
		public bool BuildPhoneLandscapeControls(Panel d)
		{
			this.Heading = null;
			this.Subheading = null;
			this.Body = null;
			this.Grid = null;
			this.NavLinkOne = null;
			this.NavLinkTwo = null;
			this.NavLinkThree = null;
			this.NavLinkFour = null;
			this.ActionOne = null;
			this.ActionTwo = null;
			this.ActionThree = null;
			this.ActionFour = null;
			this.ActionFive = null;
			this.ActionSix = null;
			this.ToggleOne = null;
			this.Divider = null;
			this.MarkerOne = null;
			this.MarkerTwo = null;
			this.Footer = null;
			if (d == null) {
				Log.e (StringTable.GR ());
				return false;
			}
			bool e = true;
			// Heading, Subheading and Body get overlapping 45 by 35 boxes at 15, 25 and 20, with
			// second numbers of 265 to 275.
			this.Heading = d.ax ().A (StringTable.GetString6049 (), Widget.CommandCode.Two, StringTable.aPI (), StringTable.Text29 (), 15f, 265f, 45f, 35f);
			if (this.Heading != null) {
				this.Heading.a (StringTable.Ss ());
				this.Heading.B (1f, 1f, 1f, 0.8f);
				this.Heading.B (1.3f, 1.3f);
				this.Heading.A (TextBlock.HorizontalAlign.Center);
				this.Heading.ap ();
			} else {
				e = false;
			}
			this.Subheading = d.ax ().A (StringTable.apj(), Widget.CommandCode.Two, StringTable.aCb (), StringTable.aNE (), 25f, 265f, 45f, 35f);
			if (this.Subheading != null) {
				this.Subheading.a (StringTable.Ss());
				this.Subheading.B (1f, 1f, 1f, 0.8f);
				this.Subheading.B (1.3f, 1.3f);
				this.Subheading.A (TextBlock.HorizontalAlign.Center);
				this.Subheading.ap ();
			} else {
				e = false;
			}
			this.Body = d.ax ().A (StringTable.aRV (), Widget.CommandCode.Two, StringTable.aPI (), StringTable.Text29 (), 20f, 275f, 45f, 35f);
			if (this.Body != null) {
				this.Body.a (StringTable.Ss());
				this.Body.B (1f, 1f, 1f, 0.8f);
				this.Body.B (1f, 1f);
				this.Body.A (TextBlock.HorizontalAlign.Center);
				this.Body.ap ();
			} else {
				e = false;
			}
			// The Grid spans 5..635, wider than in the other layouts.
			this.Grid = d.ax ().A (StringTable.aNE (), StringTable.aCb (), 5f, 65f, 630f, 300f);
			if (this.Grid != null) {
				((Widget)this.Grid).a (StringTable.Ss ());
				(this.Grid).B (1f,1f, 1f, 0.7f);
				((Widget)this.Grid).B (0.9f, 0.9f);
				((Widget)this.Grid).A (TextBlock.HorizontalAlign.Center);
			} else {
				e = false;
			}
			// Top row: 5..130, 140..430, 440..582.78, then ActionThree at 590..635. The gaps are
			// 10, 10 and 7.22.
			this.NavLinkOne = d.ax ().A (StringTable.aXU (), Widget.CommandCode.Nine, StringTable.FF (), StringTable.Text29 (), 5f, 5f, 125f, 49.79f);
			if (this.NavLinkOne != null) {
				this.NavLinkOne.a (StringTable.Ss ());
				this.NavLinkOne.B (1f, 1f, 1f, 0.7f);
				this.NavLinkOne.B (0.9f, 0.9f);
				this.NavLinkOne.A (TextBlock.HorizontalAlign.Center);
			} else {
				e = false;
			}
			this.NavLinkTwo = d.ax ().A (StringTable.GetString6050 (), Widget.CommandCode.Nine, StringTable.FF (), StringTable.Text29 (), 140f, 5f, 290f, 49.79f);
			if (this.NavLinkTwo != null) {
				this.NavLinkTwo.a (StringTable.Ss ());
				this.NavLinkTwo.B (1f, 1f, 1f, 0.7f);
				this.NavLinkTwo.B (0.9f, 0.9f);
				this.NavLinkTwo.A (TextBlock.HorizontalAlign.Center);
			} else {
				e = false;
			}
			this.NavLinkThree = d.ax ().A (StringTable.GetString6051 (), Widget.CommandCode.Nine, StringTable.FF (), StringTable.Text29 (), 480f, 305f, 150f, 25f);
			if (this.NavLinkThree != null) {
				this.NavLinkThree.a (StringTable.Ss ());
				this.NavLinkThree.B (1f, 1f, 1f, 0.7f);
				this.NavLinkThree.B (0.9f, 0.9f);
				this.NavLinkThree.A (TextBlock.HorizontalAlign.Center);
				this.NavLinkThree.ap ();
			} else {
				e = false;
			}
			this.NavLinkFour = d.ax ().A (StringTable.GetString6052 (), Widget.CommandCode.Nine, StringTable.FF (), StringTable.Text29 (), 440f, 5f, 142.78f, 49.79f);
			if (this.NavLinkFour != null) {
				this.NavLinkFour.a (StringTable.Ss ());
				this.NavLinkFour.B (1f, 1f, 1f, 0.7f);
				this.NavLinkFour.B (0.9f, 0.9f);
				this.NavLinkFour.A (TextBlock.HorizontalAlign.Center);
			} else {
				e = false;
			}
			// The action row uses a step of 130: 10, 140, 270, 400, 530. With width 100.49 the
			// last control ends at 630.49.
			this.ActionOne = d.ax ().A (StringTable.BEg (), Widget.CommandCode.One, StringTable.FF (), StringTable.BEg (), 10f, 370f, 100.49f, 49.79f);
			if (this.ActionOne != null) {
				this.ActionOne.a (StringTable.Ss ());
				this.ActionOne.B (1f, 1f, 1f, 0.7f);
				this.ActionOne.B (0.9f, 0.9f);
				this.ActionOne.A (TextBlock.HorizontalAlign.Center);
				this.ActionOne.C (StringTable.BEH ());
			} else {
				e = false;
			}
			this.ActionTwo = d.ax ().A (StringTable.GetString6053 (), Widget.CommandCode.One, StringTable.FF (), StringTable.GetString6053 (), 140f, 370f, 100.49f, 49.79f);
			if (this.ActionTwo != null) {
				this.ActionTwo.a (StringTable.Ss ());
				this.ActionTwo.B (1f, 1f, 1f, 0.7f);
				this.ActionTwo.B (0.9f, 0.9f);
				this.ActionTwo.A (TextBlock.HorizontalAlign.Center);
				this.ActionTwo.C (StringTable.GetString6054 ());
			} else {
				e = false;
			}
			this.ActionThree = d.ax ().A (StringTable.GetString6055 (), Widget.CommandCode.One, StringTable.FF (), StringTable.GetString6056 (), 590f, 5f, 45f, 49.79f);
			if (this.ActionThree != null) {
				this.ActionThree.a (StringTable.Ss ());
				this.ActionThree.B (1f, 1f, 1f, 0.7f);
				this.ActionThree.B (0.9f, 0.9f);
				this.ActionThree.A (TextBlock.HorizontalAlign.Center);
				this.ActionThree.C (StringTable.GetString6057 ());
			} else {
				e = false;
			}
			this.ActionFour = d.ax ().A (StringTable.Bfo (), Widget.CommandCode.One, StringTable.FF (), StringTable.Bfo (), 270f, 370f, 100.49f, 49.79f);
			if (this.ActionFour != null) {
				this.ActionFour.a (StringTable.Ss ());
				this.ActionFour.B (1f, 1f, 1f, 0.7f);
				this.ActionFour.B (0.9f, 0.9f);
				this.ActionFour.A (TextBlock.HorizontalAlign.Center);
				this.ActionFour.C (StringTable.BfP ());
			} else {
				e = false;
			}
			this.ActionFive = d.ax ().A (StringTable.qF (), Widget.CommandCode.One, StringTable.FF (), StringTable.qF (), 400f, 370f, 100.49f, 49.79f);
			if (this.ActionFive != null) {
				this.ActionFive.a (StringTable.Ss ());
				this.ActionFive.B (1f, 1f, 1f, 0.7f);
				this.ActionFive.B (0.9f, 0.9f);
				this.ActionFive.A (TextBlock.HorizontalAlign.Center);
				this.ActionFive.C (StringTable.GetString6058 ());
			} else {
				e = false;
			}
			this.ActionSix = d.ax ().A (StringTable.BFw (), Widget.CommandCode.One, StringTable.FF (), StringTable.atF (), 530f, 370f, 100.49f, 49.79f);
			if (this.ActionSix != null) {
				this.ActionSix.a (StringTable.Ss ());
				this.ActionSix.B (1f, 1f, 1f, 0.7f);
				this.ActionSix.B (0.9f, 0.9f);
				this.ActionSix.A (TextBlock.HorizontalAlign.Center);
				this.ActionSix.C (StringTable.BFi ());
			} else {
				e = false;
			}
			// ToggleOne sits at 60,80 with a b value of 0.6980737, followed by ap().
			this.ToggleOne = d.ax ().A (StringTable.GetString6060 (), Widget.CommandCode.One, StringTable.FF (), StringTable.GetString6060 (), 60f, 80f, 70f, 49.79f);
			if (this.ToggleOne != null) {
				this.ToggleOne.a (StringTable.Ss ());
				this.ToggleOne.B (1f, 1f, 1f, 0.7f);
				this.ToggleOne.B (0.9f, 0.9f);
				this.ToggleOne.A (TextBlock.HorizontalAlign.Center);
				this.ToggleOne.b (1f, 1f, 1f, 0.6980737f);
				this.ToggleOne.ap ();
			} else {
				e = false;
			}
			// The Divider spans 5..635 at 340, matching the Grid's edges.
			this.Divider = d.ax ().A (StringTable.aua (), Widget.CommandCode.Two, StringTable.aPO (), StringTable.aua(), 5f, 340f, 630f, 25f);
			if (this.Divider != null) {
				this.Divider.a (StringTable.Ss ());
				this.Divider.B (1f, 1f, 1f, 0.7f);
				this.Divider.B (0.9f, 0.9f);
				this.Divider.A (TextBlock.HorizontalAlign.Center);
			} else {
				e = false;
			}
			// The markers have no d(true) here. MarkerTwo 270..315 and MarkerOne 325..370 are
			// centred on (270+370)/2=320.
			this.MarkerOne = d.ax ().A (StringTable.GetString6062 (), Widget.CommandCode.One, StringTable.FF (), StringTable.fW (), 325f, 300f, 45f, 35f);
			if (this.MarkerOne != null) {
				this.MarkerOne.a (StringTable.Ss ());
				this.MarkerOne.B (1f, 1f, 1f, 0.7f);
				this.MarkerOne.B (0.75f, 0.9f);
				this.MarkerOne.A (TextBlock.HorizontalAlign.Center);
				this.MarkerOne.b (1f, 1f, 1f, 0.3f);
			} else {
				e = false;
			}
			this.MarkerTwo = d.ax ().A (StringTable.GetString6063 (), Widget.CommandCode.One, StringTable.FF (), StringTable.aph (), 270f, 300f, 45f, 35f);
			if (this.MarkerTwo != null) {
				this.MarkerTwo.a (StringTable.Ss ());
				this.MarkerTwo.B (1f, 1f, 1f, 0.7f);
				this.MarkerTwo.B (0.75f, 0.9f);
				this.MarkerTwo.A (TextBlock.HorizontalAlign.Center);
				this.MarkerTwo.b (1f, 1f, 1f, 0.3f);
			} else {
				e = false;
			}
			this.Footer = d.ax ().A (StringTable.Gt (), Widget.CommandCode.One, StringTable.FF (), StringTable.FE (), 50f, 305f, 45f, 30f);
			if (this.Footer != null) {
				this.Footer.a (StringTable.Ss ());
				this.Footer.B (1f, 1f, 1f, 0.7f);
				this.Footer.B (0.9f, 0.9f);
				this.Footer.A (TextBlock.HorizontalAlign.Center);
				this.Footer.ap ();
			} else {
				e = false;
			}

			if (!e) {
				Log.e (StringTable.aRW ());
				return false;
			}
			return true;
		}

		/// <summary>
		/// Adds the tablet-portrait panel: 35+445=480. The options and styling otherwise match the
		/// other non-desktop variants.
		/// </summary>
		public Panel CreateTabletPortraitPane(Workspace d)
		{
			this.Pane = null;
			Panel.PageOptions e = new Panel.PageOptions ();
			e.BIX = Panel.PageKind.Standard;
			e.BIx = 0f;
			e.BIY = 35f;
			e.BIy = 640f;
			e.BIZ = 445f;
			e.BIz = Panel.PageMode.Normal;
			e.BiA = true;
			e.Bia = true;
			e.BiB = true;
			e.BiC = StringTable.FF ();
			e.BiF = StringTable.FF ();
			e.BiG = StringTable.FF ();
			e.Bic = StringTable.FF ();
			e.BiD = StringTable.Ss ();
			e.Bib = StringTable.aNE ();
			e.Bie = StringTable.dP ();
			e.Bif = StringTable.GetString6060 ();
			e.Big = StringTable.BEA ();
			e.BiH = StringTable.aRT ();
			e.Bih = StringTable.GetString6064();
			d.SetLayout (DeviceProfile.Layout.TabletPortrait);
			this.Pane = d.AddPanel (StringTable.aRt (), ref e);
			if (this.Pane == null) {
				Log.e (StringTable.aRU ());
				return null;
			}
			this.Pane.A (1f, 1f, 1f, 0.8f);
			this.Pane.A (1f, 1f);
			this.Pane.A (TextBlock.HorizontalAlign.Center);
			this.Pane.B (0f, 0f);
			if (!this.BuildTabletPortraitControls (this.Pane)) {
				Log.e (StringTable.aRu ());
			}
			this.Pane.A (this);
			return this.Pane;
		}

		/// <summary>
		/// Creates the tablet-portrait controls, with E(true) on the top-row links and every action
		/// control, as in phone portrait.
		/// </summary>
		public bool BuildTabletPortraitControls(Panel d)
		{
			this.Heading = null;
			this.Subheading = null;
			this.Body = null;
			this.Grid = null;
			this.NavLinkOne = null;
			this.NavLinkTwo = null;
			this.NavLinkThree = null;
			this.NavLinkFour = null;
			this.ActionOne = null;
			this.ActionTwo = null;
			this.ActionThree = null;
			this.ActionFour = null;
			this.ActionFive = null;
			this.ActionSix = null;
			this.ToggleOne = null;
			this.Divider = null;
			this.MarkerOne = null;
			this.MarkerTwo = null;
			this.Footer = null;
			if (d == null) {
				Log.e (StringTable.GR ());
				return false;
			}
			bool e = true;
			// Heading, Subheading, Body and Footer all receive the same four numbers: 110, 280,
			// 105.19, 29.52.
			this.Heading = d.ax ().A (StringTable.GetString6049 (), Widget.CommandCode.Two, StringTable.aPI (), StringTable.Text29 (), 110f, 280f, 105.19f, 29.52f);
			if (this.Heading != null) {
				this.Heading.a (StringTable.Ss ());
				this.Heading.B (1f, 1f, 1f, 0.8f);
				this.Heading.B (1.3f, 1.3f);
				this.Heading.A (TextBlock.HorizontalAlign.Center);
				this.Heading.ap ();
			} else {
				e = false;
			}
			this.Subheading = d.ax ().A (StringTable.apj(), Widget.CommandCode.Two, StringTable.aCb (), StringTable.aNE (), 110f, 280f, 105.19f, 29.52f);
			if (this.Subheading != null) {
				this.Subheading.a (StringTable.Ss());
				this.Subheading.B (1f, 1f, 1f, 0.8f);
				this.Subheading.B (1.3f, 1.3f);
				this.Subheading.A (TextBlock.HorizontalAlign.Center);
				this.Subheading.ap ();
			} else {
				e = false;
			}
			this.Body = d.ax ().A (StringTable.aRV (), Widget.CommandCode.Two, StringTable.aPI (), StringTable.Text29 (), 110f, 280f, 105.19f, 29.52f);
			if (this.Body != null) {
				this.Body.a (StringTable.Ss());
				this.Body.B (1f, 1f, 1f, 0.8f);
				this.Body.B (1f, 1f);
				this.Body.A (TextBlock.HorizontalAlign.Center);
				this.Body.ap ();
			} else {
				e = false;
			}
			// The Grid spans 10..630 across and 40..400 (40+360) in its second and fourth numbers.
			this.Grid = d.ax ().A (StringTable.aNE (), StringTable.aCb (), 10f, 40f, 620f, 360f);
			if (this.Grid != null) {
				((Widget)this.Grid).a (StringTable.Ss ());
				(this.Grid).B (1f,1f, 1f, 0.7f);
				((Widget)this.Grid).B (0.9f, 0.9f);
				((Widget)this.Grid).A (TextBlock.HorizontalAlign.Center);
			} else {
				e = false;
			}
			// Top row with a 6.67 step: 10..130, 136.67..436.67, 443.33..573.33, then ActionThree
			// 580..630.
			this.NavLinkOne = d.ax ().A (StringTable.aXU (), Widget.CommandCode.Nine, StringTable.FF (), StringTable.Text29 (), 10f, 5f, 120f, 30f);
			if (this.NavLinkOne != null) {
				this.NavLinkOne.E (true);
				this.NavLinkOne.a (StringTable.Ss ());
				this.NavLinkOne.B (1f, 1f, 1f, 0.7f);
				this.NavLinkOne.B (0.9f, 0.9f);
				this.NavLinkOne.A (TextBlock.HorizontalAlign.Center);
			} else {
				e = false;
			}
			this.NavLinkTwo = d.ax ().A (StringTable.GetString6050 (), Widget.CommandCode.Nine, StringTable.FF (), StringTable.Text29 (), 136.67f, 5f, 300f, 30f);
			if (this.NavLinkTwo != null) {
				this.NavLinkTwo.E (true);
				this.NavLinkTwo.a (StringTable.Ss ());
				this.NavLinkTwo.B (1f, 1f, 1f, 0.7f);
				this.NavLinkTwo.B (0.9f, 0.9f);
				this.NavLinkTwo.A (TextBlock.HorizontalAlign.Center);
			} else {
				e = false;
			}
			// NavLinkThree sits at 475..625 with 350, and gets ap() but no E(true).
			this.NavLinkThree = d.ax ().A (StringTable.GetString6051 (), Widget.CommandCode.Nine, StringTable.FF (), StringTable.Text29 (), 475f, 350f, 150f, 25f);
			if (this.NavLinkThree != null) {
				this.NavLinkThree.a (StringTable.Ss ());
				this.NavLinkThree.B (1f, 1f, 1f, 0.7f);
				this.NavLinkThree.B (0.9f, 0.9f);
				this.NavLinkThree.A (TextBlock.HorizontalAlign.Center);
				this.NavLinkThree.ap ();
			} else {
				e = false;
			}
			this.NavLinkFour = d.ax ().A (StringTable.GetString6052 (), Widget.CommandCode.Nine, StringTable.FF (), StringTable.Text29 (), 443.33f, 5f, 130f, 30f);
			if (this.NavLinkFour != null) {
				this.NavLinkFour.E (true);
				this.NavLinkFour.a (StringTable.Ss ());
				this.NavLinkFour.B (1f, 1f, 1f, 0.7f);
				this.NavLinkFour.B (0.9f, 0.9f);
				this.NavLinkFour.A (TextBlock.HorizontalAlign.Center);
			} else {
				e = false;
			}
			// The action row keeps a 26.24 gap: 15+110.01+26.24=151.25, then 287.5. After the
			// width drops to 95.01 the controls come at 408.75 and 530, and the row ends at
			// 625.01.
			this.ActionOne = d.ax ().A (StringTable.BEg (), Widget.CommandCode.One, StringTable.FF (), StringTable.BEg (), 15f, 409f, 110.01f, 30f);
			if (this.ActionOne != null) {
				this.ActionOne.E (true);
				this.ActionOne.a (StringTable.Ss ());
				this.ActionOne.B (1f, 1f, 1f, 0.7f);
				this.ActionOne.B (0.9f, 0.9f);
				this.ActionOne.A (TextBlock.HorizontalAlign.Center);
				this.ActionOne.C (StringTable.BEH ());
			} else {
				e = false;
			}
			this.ActionTwo = d.ax ().A (StringTable.GetString6053 (), Widget.CommandCode.One, StringTable.FF (), StringTable.GetString6053 (), 151.25f, 409f, 110.01f, 30f);
			if (this.ActionTwo != null) {
				this.ActionTwo.E (true);
				this.ActionTwo.a (StringTable.Ss ());
				this.ActionTwo.B (1f, 1f, 1f, 0.7f);
				this.ActionTwo.B (0.9f, 0.9f);
				this.ActionTwo.A (TextBlock.HorizontalAlign.Center);
				this.ActionTwo.C (StringTable.GetString6054 ());
			} else {
				e = false;
			}
			this.ActionThree = d.ax ().A (StringTable.GetString6055 (), Widget.CommandCode.One, StringTable.FF (), StringTable.GetString6056 (), 580f, 5f, 50f, 30f);
			if (this.ActionThree != null) {
				this.ActionThree.E (true);
				this.ActionThree.a (StringTable.Ss ());
				this.ActionThree.B (1f, 1f, 1f, 0.7f);
				this.ActionThree.B (0.9f, 0.9f);
				this.ActionThree.A (TextBlock.HorizontalAlign.Center);
				this.ActionThree.C (StringTable.GetString6057 ());
			} else {
				e = false;
			}
			this.ActionFour = d.ax ().A (StringTable.Bfo (), Widget.CommandCode.One, StringTable.FF (), StringTable.Bfo (), 287.5f, 409f, 95.01f, 30f);
			if (this.ActionFour != null) {
				this.ActionFour.E (true);
				this.ActionFour.a (StringTable.Ss ());
				this.ActionFour.B (1f, 1f, 1f, 0.7f);
				this.ActionFour.B (0.9f, 0.9f);
				this.ActionFour.A (TextBlock.HorizontalAlign.Center);
				this.ActionFour.C (StringTable.BfP ());
			} else {
				e = false;
			}
			this.ActionFive = d.ax ().A (StringTable.qF (), Widget.CommandCode.One, StringTable.FF (), StringTable.qF (), 408.75f, 409f, 95.01f, 30f);
			if (this.ActionFive != null) {
				this.ActionFive.E (true);
				this.ActionFive.a (StringTable.Ss ());
				this.ActionFive.B (1f, 1f, 1f, 0.7f);
				this.ActionFive.B (0.9f, 0.9f);
				this.ActionFive.A (TextBlock.HorizontalAlign.Center);
				this.ActionFive.C (StringTable.GetString6058 ());
			} else {
				e = false;
			}
			this.ActionSix = d.ax ().A (StringTable.BFw (), Widget.CommandCode.One, StringTable.FF (), StringTable.atF (), 530f, 409f, 95.01f, 30f);
			if (this.ActionSix != null) {
				this.ActionSix.E (true);
				this.ActionSix.a (StringTable.Ss ());
				this.ActionSix.B (1f, 1f, 1f, 0.7f);
				this.ActionSix.B (0.9f, 0.9f);
				this.ActionSix.A (TextBlock.HorizontalAlign.Center);
				this.ActionSix.C (StringTable.BFi ());
			} else {
				e = false;
			}
			// ToggleOne has no E(true) in this layout. It gets a b value of 0.7977612 and ap().
			this.ToggleOne = d.ax ().A (StringTable.GetString6060 (), Widget.CommandCode.One, StringTable.FF (), StringTable.GetString6060 (), 65f, 240f, 64.85f, 29.52f);
			if (this.ToggleOne != null) {
				this.ToggleOne.a (StringTable.Ss ());
				this.ToggleOne.B (1f, 1f, 1f, 0.7f);
				this.ToggleOne.B (0.9f, 0.9f);
				this.ToggleOne.A (TextBlock.HorizontalAlign.Center);
				this.ToggleOne.b (1f, 1f, 1f, 0.7977612f);
				this.ToggleOne.ap ();
			} else {
				e = false;
			}
			// The Divider spans 10..630 at 385.
			this.Divider = d.ax ().A (StringTable.aua (), Widget.CommandCode.Two, StringTable.aPO (), StringTable.aua(), 10f, 385f, 620f, 19f);
			if (this.Divider != null) {
				this.Divider.a (StringTable.Ss ());
				this.Divider.B (1f, 1f, 1f, 0.7f);
				this.Divider.B (0.9f, 0.9f);
				this.Divider.A (TextBlock.HorizontalAlign.Center);
			} else {
				e = false;
			}
			// No d(true) here. MarkerTwo 262.5..317.5 and MarkerOne 322.5..377.5 are centred on
			// 320, with a gap of 5.
			this.MarkerOne = d.ax ().A (StringTable.GetString6062 (), Widget.CommandCode.One, StringTable.FF (), StringTable.fW (), 322.5f, 305f, 55f, 20f);
			if (this.MarkerOne != null) {
				this.MarkerOne.a (StringTable.Ss ());
				this.MarkerOne.B (1f, 1f, 1f, 0.7f);
				this.MarkerOne.B (0.75f, 0.9f);
				this.MarkerOne.A (TextBlock.HorizontalAlign.Center);
				this.MarkerOne.b (1f, 1f, 1f, 0.3f);
			} else {
				e = false;
			}
			this.MarkerTwo = d.ax ().A (StringTable.GetString6063 (), Widget.CommandCode.One, StringTable.FF (), StringTable.aph (), 262.5f, 305f, 55f, 20f);
			if (this.MarkerTwo != null) {
				this.MarkerTwo.a (StringTable.Ss ());
				this.MarkerTwo.B (1f, 1f, 1f, 0.7f);
				this.MarkerTwo.B (0.75f, 0.9f);
				this.MarkerTwo.A (TextBlock.HorizontalAlign.Center);
				this.MarkerTwo.b (1f, 1f, 1f, 0.3f);
			} else {
				e = false;
			}
			this.Footer = d.ax ().A (StringTable.Gt (), Widget.CommandCode.One, StringTable.FF (), StringTable.FE (), 110f, 280f, 105.19f, 29.52f);
			if (this.Footer != null) {
				this.Footer.a (StringTable.Ss ());
				this.Footer.B (1f, 1f, 1f, 0.8f);
				this.Footer.B (1f, 1f);
				this.Footer.A (TextBlock.HorizontalAlign.Center);
				this.Footer.ap ();
			} else {
				e = false;
			}

			if (!e) {
				Log.e (StringTable.aRW ());
				return false;
			}
			return true;
		}

		/// <summary>
		/// Adds the tablet-landscape panel: 40+440=480. The options and styling otherwise match the
		/// other non-desktop variants.
		/// </summary>
		public Panel CreateTabletLandscapePane(Workspace d)
		{
			this.Pane = null;
			Panel.PageOptions e = new Panel.PageOptions ();
			e.BIX = Panel.PageKind.Standard;
			e.BIx = 0f;
			e.BIY = 40f;
			e.BIy = 640f;
			e.BIZ = 440f;
			e.BIz = Panel.PageMode.Normal;
			e.BiA = true;
			e.Bia = true;
			e.BiB = true;
			e.BiC = StringTable.FF ();
			e.BiF = StringTable.FF ();
			e.BiG = StringTable.FF ();
			e.Bic = StringTable.FF ();
			e.BiD = StringTable.Ss ();
			e.Bib = StringTable.aNE ();
			e.Bie = StringTable.dP ();
			e.Bif = StringTable.GetString6060 ();
			e.Big = StringTable.BEA ();
			e.BiH = StringTable.aRT ();
			e.Bih = StringTable.GetString6064();
			d.SetLayout (DeviceProfile.Layout.TabletLandscape);
			this.Pane = d.AddPanel (StringTable.aRt (), ref e);
			if (this.Pane == null) {
				Log.e (StringTable.aRU ());
				return null;
			}
			this.Pane.A (1f, 1f, 1f, 0.8f);
			this.Pane.A (1f, 1f);
			this.Pane.A (TextBlock.HorizontalAlign.Center);
			this.Pane.B (0f, 0f);
			if (!this.BuildTabletLandscapeControls (this.Pane)) {
				Log.e (StringTable.aRu ());
			}
			this.Pane.A (this);
			return this.Pane;
		}

		/// <summary>
		/// Creates the tablet-landscape controls. There is no E(true) here, but the markers get
		/// d(true), and some controls use 0.8 and 1,1 instead of 0.7 and 0.9,0.9.
		/// </summary>
		public bool BuildTabletLandscapeControls(Panel d)
		{
			this.Heading = null;
			this.Subheading = null;
			this.Body = null;
			this.Grid = null;
			this.NavLinkOne = null;
			this.NavLinkTwo = null;
			this.NavLinkThree = null;
			this.NavLinkFour = null;
			this.ActionOne = null;
			this.ActionTwo = null;
			this.ActionThree = null;
			this.ActionFour = null;
			this.ActionFive = null;
			this.ActionSix = null;
			this.ToggleOne = null;
			this.Divider = null;
			this.MarkerOne = null;
			this.MarkerTwo = null;
			this.Footer = null;
			if (d == null) {
				Log.e (StringTable.GR ());
				return false;
			}
			bool e = true;
			// Heading, Subheading, Body and Footer all receive 40, 265, 84.94, 39.79.
			this.Heading = d.ax ().A (StringTable.GetString6049 (), Widget.CommandCode.Two, StringTable.aPI (), StringTable.Text29 (), 40f, 265f, 84.94f, 39.79f);
			if (this.Heading != null) {
				this.Heading.a (StringTable.Ss ());
				this.Heading.B (1f, 1f, 1f, 0.8f);
				this.Heading.B (1.3f, 1.3f);
				this.Heading.A (TextBlock.HorizontalAlign.Center);
				this.Heading.ap ();
			} else {
				e = false;
			}
			this.Subheading = d.ax ().A (StringTable.apj(), Widget.CommandCode.Two, StringTable.aCb (), StringTable.aNE (), 40f, 265f, 84.94f, 39.79f);
			if (this.Subheading != null) {
				this.Subheading.a (StringTable.Ss());
				this.Subheading.B (1f, 1f, 1f, 0.8f);
				this.Subheading.B (1.3f, 1.3f);
				this.Subheading.A (TextBlock.HorizontalAlign.Center);
				this.Subheading.ap ();
			} else {
				e = false;
			}
			this.Body = d.ax ().A (StringTable.aRV (), Widget.CommandCode.Two, StringTable.aPI (), StringTable.Text29 (), 40f, 265f, 84.94f, 39.79f);
			if (this.Body != null) {
				this.Body.a (StringTable.Ss());
				this.Body.B (1f, 1f, 1f, 0.8f);
				this.Body.B (1f, 1f);
				this.Body.A (TextBlock.HorizontalAlign.Center);
				this.Body.ap ();
			} else {
				e = false;
			}
			// The Grid spans 10..630 across and 50..390 (50+340).
			this.Grid = d.ax ().A (StringTable.aNE (), StringTable.aCb (), 10f, 50f, 620f, 340f);
			if (this.Grid != null) {
				((Widget)this.Grid).a (StringTable.Ss ());
				(this.Grid).B (1f,1f, 1f, 0.7f);
				((Widget)this.Grid).B (0.9f, 0.9f);
				((Widget)this.Grid).A (TextBlock.HorizontalAlign.Center);
			} else {
				e = false;
			}
			// Top row with an 18.89 step: 10..150, 168.89..438.89, 457.78..566.11, then
			// ActionThree 585..630.
			this.NavLinkOne = d.ax ().A (StringTable.aXU (), Widget.CommandCode.Nine, StringTable.FF (), StringTable.Text29 (), 10f, 5f, 140f, 40f);
			if (this.NavLinkOne != null) {
				this.NavLinkOne.a (StringTable.Ss ());
				this.NavLinkOne.B (1f, 1f, 1f, 0.7f);
				this.NavLinkOne.B (0.9f, 0.9f);
				this.NavLinkOne.A (TextBlock.HorizontalAlign.Center);
			} else {
				e = false;
			}
			this.NavLinkTwo = d.ax ().A (StringTable.GetString6050 (), Widget.CommandCode.Nine, StringTable.FF (), StringTable.Text29 (), 168.89f, 5f, 270f, 40f);
			if (this.NavLinkTwo != null) {
				this.NavLinkTwo.a (StringTable.Ss ());
				this.NavLinkTwo.B (1f, 1f, 1f, 0.7f);
				this.NavLinkTwo.B (0.9f, 0.9f);
				this.NavLinkTwo.A (TextBlock.HorizontalAlign.Center);
			} else {
				e = false;
			}
			this.NavLinkThree = d.ax ().A (StringTable.GetString6051 (), Widget.CommandCode.Nine, StringTable.FF (), StringTable.Text29 (), 475f, 335f, 150f, 25f);
			if (this.NavLinkThree != null) {
				this.NavLinkThree.a (StringTable.Ss ());
				this.NavLinkThree.B (1f, 1f, 1f, 0.7f);
				this.NavLinkThree.B (0.9f, 0.9f);
				this.NavLinkThree.A (TextBlock.HorizontalAlign.Center);
				this.NavLinkThree.ap ();
			} else {
				e = false;
			}
			this.NavLinkFour = d.ax ().A (StringTable.GetString6052 (), Widget.CommandCode.Nine, StringTable.FF (), StringTable.Text29 (), 457.78f, 5f, 108.33f, 40f);
			if (this.NavLinkFour != null) {
				this.NavLinkFour.a (StringTable.Ss ());
				this.NavLinkFour.B (1f, 1f, 1f, 0.7f);
				this.NavLinkFour.B (0.9f, 0.9f);
				this.NavLinkFour.A (TextBlock.HorizontalAlign.Center);
			} else {
				e = false;
			}
			// The action row keeps a 28.74 gap: 10+110.01+28.74=148.75, then 287.5, 411.25 and 535
			// once the width drops to 95.01. The row ends at 630.01.
			this.ActionOne = d.ax ().A (StringTable.BEg (), Widget.CommandCode.One, StringTable.FF (), StringTable.BEg (), 10f, 393f, 110.01f, 39.79f);
			if (this.ActionOne != null) {
				this.ActionOne.a (StringTable.Ss ());
				this.ActionOne.B (1f, 1f, 1f, 0.7f);
				this.ActionOne.B (0.9f, 0.9f);
				this.ActionOne.A (TextBlock.HorizontalAlign.Center);
				this.ActionOne.C (StringTable.BEH ());
			} else {
				e = false;
			}
			this.ActionTwo = d.ax ().A (StringTable.GetString6053 (), Widget.CommandCode.One, StringTable.FF (), StringTable.GetString6053 (), 148.75f, 393f, 110.01f, 39.79f);
			if (this.ActionTwo != null) {
				this.ActionTwo.a (StringTable.Ss ());
				this.ActionTwo.B (1f, 1f, 1f, 0.7f);
				this.ActionTwo.B (0.9f, 0.9f);
				this.ActionTwo.A (TextBlock.HorizontalAlign.Center);
				this.ActionTwo.C (StringTable.GetString6054 ());
			} else {
				e = false;
			}
			this.ActionThree = d.ax ().A (StringTable.GetString6055 (), Widget.CommandCode.One, StringTable.FF (), StringTable.GetString6056 (), 585f, 5f, 45f, 40f);
			if (this.ActionThree != null) {
				this.ActionThree.a (StringTable.Ss ());
				this.ActionThree.B (1f, 1f, 1f, 0.7f);
				this.ActionThree.B (0.9f, 0.9f);
				this.ActionThree.A (TextBlock.HorizontalAlign.Center);
				this.ActionThree.C (StringTable.GetString6057 ());
			} else {
				e = false;
			}
			this.ActionFour = d.ax ().A (StringTable.Bfo (), Widget.CommandCode.One, StringTable.FF (), StringTable.Bfo (), 287.5f, 393f, 95.01f, 39.79f);
			if (this.ActionFour != null) {
				this.ActionFour.a (StringTable.Ss ());
				this.ActionFour.B (1f, 1f, 1f, 0.7f);
				this.ActionFour.B (0.9f, 0.9f);
				this.ActionFour.A (TextBlock.HorizontalAlign.Center);
				this.ActionFour.C (StringTable.BfP ());
			} else {
				e = false;
			}
			// ActionFive alone in its row uses 0.8 and 1,1 in its two B calls. Its neighbours use
			// 0.7 and 0.9,0.9.
			this.ActionFive = d.ax ().A (StringTable.qF (), Widget.CommandCode.One, StringTable.FF (), StringTable.qF (), 411.25f, 393f, 95.01f, 39.79f);
			if (this.ActionFive != null) {
				this.ActionFive.a (StringTable.Ss ());
				this.ActionFive.B (1f, 1f, 1f, 0.8f);
				this.ActionFive.B (1f, 1f);
				this.ActionFive.A (TextBlock.HorizontalAlign.Center);
				this.ActionFive.C (StringTable.GetString6058 ());
			} else {
				e = false;
			}
			this.ActionSix = d.ax ().A (StringTable.BFw (), Widget.CommandCode.One, StringTable.FF (), StringTable.atF (), 535f, 393f, 95.01f, 39.79f);
			if (this.ActionSix != null) {
				this.ActionSix.a (StringTable.Ss ());
				this.ActionSix.B (1f, 1f, 1f, 0.7f);
				this.ActionSix.B (0.9f, 0.9f);
				this.ActionSix.A (TextBlock.HorizontalAlign.Center);
				this.ActionSix.C (StringTable.BFi ());
			} else {
				e = false;
			}
			// ToggleOne also takes 0.8 and 1,1 here, with a b value of 0.800625, followed by ap().
			this.ToggleOne = d.ax ().A (StringTable.GetString6060 (), Widget.CommandCode.One, StringTable.FF (), StringTable.GetString6060 (), 30f, 265f, 59f, 39.79f);
			if (this.ToggleOne != null) {
				this.ToggleOne.a (StringTable.Ss ());
				this.ToggleOne.B (1f, 1f, 1f, 0.8f);
				this.ToggleOne.B (1f, 1f);
				this.ToggleOne.A (TextBlock.HorizontalAlign.Center);
				this.ToggleOne.b (1f, 1f, 1f, 0.800625f);
				this.ToggleOne.ap ();
			} else {
				e = false;
			}
			this.Divider = d.ax ().A (StringTable.aua (), Widget.CommandCode.Two, StringTable.aPO (), StringTable.aua(), 10f, 370f, 620f, 19f);
			if (this.Divider != null) {
				this.Divider.a (StringTable.Ss ());
				this.Divider.B (1f, 1f, 1f, 0.7f);
				this.Divider.B (0.9f, 0.9f);
				this.Divider.A (TextBlock.HorizontalAlign.Center);
			} else {
				e = false;
			}
			// The markers get d(true). MarkerTwo 257.5..317.5 and MarkerOne 322.5..382.5 are
			// centred on 320, with a gap of 5.
			this.MarkerOne = d.ax ().A (StringTable.GetString6062 (), Widget.CommandCode.One, StringTable.FF (), StringTable.fW (), 322.5f, 340f, 60f, 25f);
			if (this.MarkerOne != null) {
				this.MarkerOne.d (true);
				this.MarkerOne.a (StringTable.Ss ());
				this.MarkerOne.B (1f, 1f, 1f, 0.7f);
				this.MarkerOne.B (0.75f, 0.9f);
				this.MarkerOne.A (TextBlock.HorizontalAlign.Center);
				this.MarkerOne.b (1f, 1f, 1f, 0.3f);
			} else {
				e = false;
			}
			this.MarkerTwo = d.ax ().A (StringTable.GetString6063 (), Widget.CommandCode.One, StringTable.FF (), StringTable.aph (), 257.5f, 340f, 60f, 25f);
			if (this.MarkerTwo != null) {
				this.MarkerTwo.d (true);
				this.MarkerTwo.a (StringTable.Ss ());
				this.MarkerTwo.B (1f, 1f, 1f, 0.7f);
				this.MarkerTwo.B (0.75f, 0.9f);
				this.MarkerTwo.A (TextBlock.HorizontalAlign.Center);
				this.MarkerTwo.b (1f, 1f, 1f, 0.3f);
			} else {
				e = false;
			}
			this.Footer = d.ax ().A (StringTable.Gt (), Widget.CommandCode.One, StringTable.FF (), StringTable.FE (), 40f, 265f, 84.94f, 39.79f);
			if (this.Footer != null) {
				this.Footer.a (StringTable.Ss ());
				this.Footer.B (1f, 1f, 1f, 0.8f);
				this.Footer.B (1f, 1f);
				this.Footer.A (TextBlock.HorizontalAlign.Center);
				this.Footer.ap ();
			} else {
				e = false;
			}

			if (!e) {
				Log.e (StringTable.aRW ());
				return false;
			}
			return true;
		}

		/// <summary>
		/// Nulls Host, Pane and all nineteen control fields, but leaves Device and xA as they are.
		/// Both constructors call it before any context is applied, and it can be called again
		/// before a fresh BuildHost.
		/// </summary>
		public override void A()
		{
			this.Host = null;
			this.Pane = null;

			this.Heading = null;
			this.Subheading = null;
			this.Body = null;
			this.Grid = null;
			this.NavLinkOne = null;
			this.NavLinkTwo = null;
			this.NavLinkThree = null;
			this.NavLinkFour = null;
			this.ActionOne = null;
			this.ActionTwo = null;
			this.ActionThree = null;
			this.ActionFour = null;
			this.ActionFive = null;
			this.ActionSix = null;
			this.ToggleOne = null;
			this.Divider = null;
			this.MarkerOne = null;
			this.MarkerTwo = null;
			this.Footer = null;
		}
	}
}
