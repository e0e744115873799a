/*
 * Builds a screen that asks a view factory for a workspace, picks one of five device layouts from
 * the GUI manager, and fills the workspace with one panel and five widgets placed for that layout.
 * Construction first clears every widget and container field through A(), then binds the screen
 * context and copies a device profile out of it. DispatchInput rebinds the context before
 * forwarding an input event to it. BuildRoot chooses a view builder; each view builder creates and
 * styles PageView and then calls its matching controls builder, while ApplyLayout reruns only the
 * controls step on a given panel. Every builder writes its results into the public fields, so the
 * fields reflect the most recent build call.
 */
using App.Sessions;
using App.Screens2;
using App.Toolkit;
using Core;
using DeviceProfile = Core.DeviceProfile;
using Resources;

namespace App.Screens
{
	/// <summary>
	/// Apart from the constructors, BindHost and A(), every state change happens inside a builder.
	/// Each builder clears the fields it owns before doing anything else, so a failed step leaves
	/// those fields null instead of holding objects from an earlier build.
	/// </summary>
	public class LayoutScreen : ScreenBase
	{

		/// <summary>
		/// Copied from xA.vP by BindHost and by the constructors. It stays null until a context
		/// with a non-null C() has been bound. DeviceProfile.Layout elsewhere in the class still
		/// resolves to the nested type, because C# accepts a member that shares its type's name.
		/// </summary>
		public DeviceProfile DeviceProfile;
		/// <summary>
		/// Set only once BuildRoot has obtained a workspace. BuildRoot clears it first, so a failed
		/// build leaves it null.
		/// </summary>
		public Workspace RootContainer;
		/// <summary>
		/// Holds the panel made by the most recent view builder. Each view builder clears it first,
		/// so it stays null if AddPanel returns nothing.
		/// </summary>
		public Panel PageView;
		/// <summary>
		/// The five widget fields are cleared at the start of every controls builder and then
		/// refilled one at a time. After a partial failure, the widgets that were created are set
		/// and the ones that failed are null.
		/// </summary>
		public Widget PrimaryButton;
		public Widget Background;
		public Widget SecondaryButton;
		public Widget TertiaryButton;
		public Widget CloseButton;


		// Constructors
		/// --------------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Constructor for the class.
		/// </summary>
		/// 
		/// <param name="d">
		/// GUI manager.
		/// </param>
		/// 
		/// <param name="e">
		/// Screen context.
		/// </param>
		/// 
		/// <since>
		/// 1.0.0
		/// </since>
		/// --------------------------------------------------------------------------------------------------------------------
		public LayoutScreen(GuiManager d, ScreenContext e)
		: base(d, e)
		{
			// Cleared before the bind so that it ends up null when no profile can be read.
			DeviceProfile = null;

			// A() runs first, so every widget and container field is null before anything else
			// touches them. Because A() is an override, this calls the version at the end of this
			// class unless a subclass overrides it again.
			this.A();

			// A null context skips binding, because BindHost requires a non-null context.
			if (e != null)
			{
				this.BindHost(e);
			}

			// DeviceProfile is refreshed from xA whenever xA is non-null at this point. After
			// BindHost has run, this repeats the value it already copied, so DeviceProfile ends
			// null only when xA is null.
			if (xA != null)
			{
				DeviceProfile = xA.vP;
			}

		}


		/// --------------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Constructor for the class.
		/// </summary>
		/// 
		/// <param name="d">
		/// Screen context.
		/// </param>
		/// 
		/// <since>
		/// 1.0.0
		/// </since>
		/// --------------------------------------------------------------------------------------------------------------------
		public LayoutScreen(ScreenContext d)
		: base(d)
		{
			// Follows the same sequence as the two-argument constructor, except that the base
			// receives only the context.
			DeviceProfile = null;

			this.A();

			if (d != null)
			{
				// As in the other constructor, a null context leaves DeviceProfile to be set only
				// by the xA check below.
				this.BindHost(d);
			}

			if (xA != null)
			{
				DeviceProfile = xA.vP;
			}

		}


		/// --------------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Binds the screen context.
		/// 
		/// Takes the device profile from it.
		/// </summary>
		/// 
		/// <param name="d">
		/// Screen context.
		/// </param>
		/// 
		/// <since>
		/// 1.0.0
		/// </since>
		/// --------------------------------------------------------------------------------------------------------------------
		public void BindHost(ScreenContext d)
		{
			// Log.B checks that both the context and its C() are non-null, with
			// StringTable.Text29() as the message. The lines below dereference both without
			// checking again, so callers must pass a context that satisfies this.
			Log.B(d != null && d.C() != null, StringTable.Text29());

			// The base class receives the context first. Then xA is taken from the context's C()
			// and DeviceProfile is copied out of it, which keeps xA and DeviceProfile in step
			// after every bind.
			base.A(d);
			xA = d.C();
			DeviceProfile = xA.vP;

		}


		/// --------------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Binds the screen context and passes the input event to it.
		/// </summary>
		/// 
		/// <param name="d">
		/// Screen context.
		/// </param>
		/// 
		/// <param name="e">
		/// Input event.
		/// </param>
		/// 
		/// <returns>
		/// True if the operation was successful. False, otherwise.
		/// </returns>
		/// 
		/// <since>
		/// 1.0.0
		/// </since>
		/// --------------------------------------------------------------------------------------------------------------------
		public bool DispatchInput(ScreenContext d, InputEvent e)
		{
			// Only the context is checked; the event e is passed on exactly as given, null or not.
			Log.B(d != null, StringTable.Text29());

			// Binding happens before forwarding, so xA and DeviceProfile are already refreshed
			// from d when d.A runs.
			this.BindHost(d);
			// Returns whatever d.A reports for the event, with this screen passed as its second
			// argument.
			return d.A(e, this);

		}


		/// --------------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Handles incoming data. Nothing to do for this screen.
		/// </summary>
		/// 
		/// <param name="d">
		/// Data.
		/// </param>
		/// 
		/// <since>
		/// 1.0.0
		/// </since>
		/// --------------------------------------------------------------------------------------------------------------------
		public override void A(object d)
		{

		}


		/// --------------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Nothing to do for this screen.
		/// </summary>
		/// 
		/// <since>
		/// 1.0.0
		/// </since>
		/// --------------------------------------------------------------------------------------------------------------------
		public override void a()
		{

		}


		/// --------------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Handles a message. Nothing to do for this screen.
		/// </summary>
		/// 
		/// <param name="d">
		/// Message.
		/// </param>
		/// 
		/// <since>
		/// 1.0.0
		/// </since>
		/// --------------------------------------------------------------------------------------------------------------------
		public override void A(Message d)
		{

		}


		/// --------------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Handles an element event. Not handled by this screen.
		/// </summary>
		/// 
		/// <param name="d">
		/// Text box.
		/// </param>
		/// 
		/// <param name="e">
		/// Pending request.
		/// </param>
		/// 
		/// <returns>
		/// Always false.
		/// </returns>
		/// 
		/// <since>
		/// 1.0.0
		/// </since>
		/// --------------------------------------------------------------------------------------------------------------------
		public override bool A(Widget d, Widget.PendingRequest e)
		{
			return false;

		}


		/// --------------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Builds the screen.
		/// </summary>
		/// 
		/// <param name="d">
		/// GUI manager.
		/// </param>
		/// 
		/// <returns>
		/// True if operation was successful, false otherwise.
		/// </returns>
		/// 
		/// <since>
		/// 1.0.0
		/// </since>
		/// --------------------------------------------------------------------------------------------------------------------
		public override bool A(GuiManager d)
		{
			// A null manager logs StringTable.gP() and fails before BuildRoot is reached.
			if (d == null)
			{
				Log.e(StringTable.gP());
				return false;
			}

			// The factory passed here is d.l(). If that is null, BuildRoot calls d.l() again, logs
			// StringTable.aRr() and returns null, so this still ends in false. True means only
			// that a workspace was made; it does not report whether its panel and controls were
			// built.
			if (this.BuildRoot(d, d.l()) == null)
			{
				return false;
			}

			return true;

		}


		/// --------------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Builds the root workspace for the current layout.
		/// </summary>
		/// 
		/// <param name="d">
		/// GUI manager.
		/// </param>
		/// 
		/// <param name="e">
		/// View factory (Optional).
		/// </param>
		/// 
		/// <returns>
		/// Workspace. NULL, otherwise.
		/// </returns>
		/// 
		/// <since>
		/// 1.0.0
		/// </since>
		/// --------------------------------------------------------------------------------------------------------------------
		public Workspace BuildRoot(GuiManager d, ViewFactory e)
		{
			// Core attributes
			RootContainer = null;

			// Check argument validity
			if (d == null)
			{
				// The manager supplies both the factory and the layout, so a null manager fails
				// here with RootContainer already cleared.
				Log.e(StringTable.gP());
				return null;
			}

			// Get view factory
			ViewFactory f;
			// An explicit factory takes priority. Otherwise the manager's own factory from d.l()
			// is used, and if that is also null the build fails with StringTable.aRr() logged.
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

			// Build UI menu structure
			Workspace g = f.A(StringTable.awx());
			// The workspace comes from f.A under the StringTable.awx() key, the same key every
			// controls builder gives the Background widget. A null result logs StringTable.awY()
			// and returns null, leaving RootContainer null.
			if (g != null)
			{
				// Assign layout
				bool h = false;
				// The workspace layout is set from d.B() first, and the chosen view builder then
				// sets it again to its own layout. For the five named values the two agree. d.B()
				// is read afresh for each comparison below.
				g.SetLayout(d.B());

				// At most one of the five comparisons can match, and h records that one did.
				// Example: if d.B() is PhoneLandscape, the third test calls
				// BuildPhoneLandscapeView(g), h becomes true, and the desktop fallback is skipped.
				if (d.B() == DeviceProfile.Layout.Desktop)
				{
					this.BuildDesktopView(g);
					h = true;
				}

				if (d.B() == DeviceProfile.Layout.PhonePortrait)
				{
					this.BuildPhonePortraitView(g);
					h = true;
				}

				if (d.B() == DeviceProfile.Layout.PhoneLandscape)
				{
					this.BuildPhoneLandscapeView(g);
					h = true;
				}

				if (d.B() == DeviceProfile.Layout.TabletPortrait)
				{
					this.BuildTabletPortraitView(g);
					h = true;
				}

				if (d.B() == DeviceProfile.Layout.TabletLandscape)
				{
					this.BuildTabletLandscapeView(g);
					h = true;
				}

				if ((h == false) && (d.B() == DeviceProfile.Layout.TabletPortrait))
				{
					this.BuildPhonePortraitView(g);
					h = true;
				}

				if ((h == false) && (d.B() == DeviceProfile.Layout.TabletLandscape))
				{
					this.BuildPhoneLandscapeView(g);
					h = true;
				}

				// Any layout value other than the five named above ends here and gets the desktop
				// view. Its builder also overwrites the workspace layout with Desktop, replacing
				// the value set from d.B().
				if (h == false)
				{
					this.BuildDesktopView(g);
					h = true;
				}

			}
			else
			{
				Log.e(StringTable.awY());
				return null;
			}

			// The panel returned by the view builder is not checked, so g is stored and returned
			// even when its panel or controls could not be made. PageView is null when the panel
			// itself failed.
			RootContainer = g;

			return g;

		}


		/// --------------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Adds the controls for a layout.
		/// </summary>
		/// 
		/// <param name="d">
		/// Layout.
		/// </param>
		/// 
		/// <param name="e">
		/// Panel.
		/// </param>
		/// 
		/// <returns>
		/// True if operation is successul. False, otherwise.
		/// </returns>
		/// 
		/// <since>
		/// 1.0.0
		/// </since>
		/// --------------------------------------------------------------------------------------------------------------------
		public bool ApplyLayout(DeviceProfile.Layout d, Panel e)
		{
			// Check argument validity
			if (e == null)
			{
				// A null panel logs through Log.b with a null entry and returns false. The widget
				// fields are left as they were, because no controls builder ran.
				Log.b((Log.LogEntry)null);
				return false;
			}

			// Layout based setup
			bool f = false;

			// Uses the same dispatch as BuildRoot, but switches on the argument d instead of the
			// manager's layout, and builds only controls into the existing panel. Example: d =
			// TabletLandscape calls BuildTabletLandscapeControls(e) and skips every fallback.
			if (d == DeviceProfile.Layout.Desktop)
			{
				this.BuildDesktopControls(e);
				f = true;
			}

			if (d == DeviceProfile.Layout.PhonePortrait)
			{
				this.BuildPhonePortraitControls(e);
				f = true;
			}

			if (d == DeviceProfile.Layout.PhoneLandscape)
			{
				this.BuildPhoneLandscapeControls(e);
				f = true;
			}

			if (d == DeviceProfile.Layout.TabletPortrait)
			{
				this.BuildTabletPortraitControls(e);
				f = true;
			}

			if (d == DeviceProfile.Layout.TabletLandscape)
			{
				this.BuildTabletLandscapeControls(e);
				f = true;
			}

			if ((f == false) && (d == DeviceProfile.Layout.TabletPortrait))
			{
				this.BuildPhonePortraitControls(e);
				f = true;
			}

			if ((f == false) && (d == DeviceProfile.Layout.TabletLandscape))
			{
				this.BuildPhoneLandscapeControls(e);
				f = true;
			}

			// Any layout value outside the five named ones gets the desktop controls.
			if (f == false)
			{
				this.BuildDesktopControls(e);
				f = true;
			}

			// f is true on every path that reaches here, so any non-null panel yields true. A
			// controls builder that fails reports this only by logging StringTable.aRW() and
			// leaving some widget fields null.
			return f;

		}


		/// --------------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Add UI panel.
		/// </summary>
		/// 
		/// <param name="d">
		/// Workspace.
		/// </param>
		/// 
		/// <returns>
		/// Panel if operation was successful. Otherwise, NULL.
		/// </returns>
		/// 
		/// <since>
		/// 1.0.0
		/// </since>
		/// --------------------------------------------------------------------------------------------------------------------
		public Panel BuildDesktopView(Workspace d)
		{
			// Constant attributes
			PageView = null;
			// All five view builders share these option values except BIZ and BIY, which differ
			// per layout. Here they are 450 and 30; phone portrait, for comparison, uses 430 and
			// 50. PageView is cleared just above, so a failed AddPanel leaves it null.
			Panel.PageOptions e = new Panel.PageOptions
			{
				BIy = 640.0f,
				BIZ = 450.0f,
				BiF = StringTable.FF(),
				BiC = StringTable.FF(),
				BiG = null,
				BIx = 0.0f,
				BIY = 30.0f,
				BIz = Panel.PageMode.Normal,
				BiA = true,
				Bia = false,
				BiB = true,
				Bic = StringTable.aCb(),
				BiD = StringTable.Ss(),
				BIX = Panel.PageKind.Standard,
				Bib = StringTable.awy(),
				Bie = StringTable.dP(),
				Bif = null,
				Big = StringTable.awZ(),
				BiH = StringTable.aRT(),
				Bih = null
			};

			// Assign layout
			d.SetLayout(DeviceProfile.Layout.Desktop);

			// Specific content
			PageView = d.AddPanel(StringTable.aRt(), ref e);

			// AddPanel receives the options by ref under the StringTable.aRt() key, after the
			// workspace layout has been set to Desktop. When it returns null, StringTable.aRU() is
			// logged and no controls are built.
			if (PageView == null)
			{
				Log.e(StringTable.aRU());
				return null;
			}

			// Content based setup
			PageView.A(1.0f, 1.0f, 1.0f, 0.7f);
			// These styling calls are identical in all five view builders; only the options above
			// and the controls builder called below differ.
			PageView.A(1.0f, 1.0f);
			PageView.A(TextBlock.HorizontalAlign.Center);
			PageView.B(0.0f, 0.0f);

			// Add controls
			if (this.BuildDesktopControls(PageView) == false)
			{
				// A controls failure is only logged, with StringTable.aRu(). The panel is still
				// handed this screen and returned, holding whatever widgets were created.
				Log.e(StringTable.aRu());
			}

			// PageView.A receives this screen after the controls step, whether or not every widget
			// was created.
			PageView.A(this);

			return PageView;

		}


		/// --------------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Add UI buttons.
		/// </summary>
		/// 
		/// <param name="d">
		/// Panel.
		/// </param>
		/// 
		/// <returns>
		/// True if the operation was successful. False, otherwise.
		/// </returns>
		/// 
		/// <since>
		/// 1.0.0
		/// </since>
		/// --------------------------------------------------------------------------------------------------------------------
		public bool BuildDesktopControls(Panel d)
		{
			// Check argument validity
			PrimaryButton = null;
			Background = null;
			SecondaryButton = null;
			TertiaryButton = null;
			CloseButton = null;

			// All five fields are cleared before the null check, so even a null panel wipes out
			// the widgets from an earlier build. The null case logs StringTable.GR() and returns
			// false.
			if (d == null)
			{
				Log.e(StringTable.GR());
				return false;
			}

			// Specific content setup
			bool e = true;

			// Each widget comes from d.ax().A with a key, a command code, StringTable.FF(), a text
			// and four numbers specific to this layout. Creation continues after a failure so that
			// every widget is attempted; e only records that at least one failed. Desktop gives
			// PrimaryButton the text aXA and the C value aXa, whereas the other four layouts use
			// aXE and aXe.
			PrimaryButton = d.ax().A(StringTable.awz(), Widget.CommandCode.One, StringTable.FF(), StringTable.aXA(), 20.0f, 405.0f, 190.0f, 35.0f);
			if (PrimaryButton != null)
			{
				PrimaryButton.a(StringTable.Ss());
				PrimaryButton.B(1.0f, 1.0f, 1.0f, 0.7f);
				PrimaryButton.B(1.0f, 1.0f);
				PrimaryButton.A(TextBlock.HorizontalAlign.Center);
				// C is called on every button here except TertiaryButton.
				PrimaryButton.C(StringTable.aXa());
			}
			else
			{
				e = false;
			}

			// Background is the only widget made with CommandCode.Ten. It uses B(0.9, 0.9) here,
			// while the other four layouts use B(0.75, 0.9), and its fourth number is 390 here.
			Background = d.ax().A(StringTable.awx(), Widget.CommandCode.Ten, StringTable.FF(), StringTable.Text26(), 10.0f, 5.0f, 620.0f, 390.0f);
			if (Background != null)
			{
				Background.a(StringTable.Ss());
				Background.B(1.0f, 1.0f, 1.0f, 0.7f);
				Background.B(0.9f, 0.9f);
				Background.A(TextBlock.HorizontalAlign.Left);
			}
			else
			{
				e = false;
			}

			// Desktop gives SecondaryButton the text aXb and the C value aXC; the other layouts
			// use aXF and aXf instead.
			SecondaryButton = d.ax().A(StringTable.aXB(), Widget.CommandCode.One, StringTable.FF(), StringTable.aXb(), 225.0f, 405.0f, 135.0f, 35.0f);
			if (SecondaryButton != null)
			{
				SecondaryButton.a(StringTable.Ss());
				SecondaryButton.B(1.0f, 1.0f, 1.0f, 0.7f);
				SecondaryButton.B(1.0f, 1.0f);
				SecondaryButton.A(TextBlock.HorizontalAlign.Center);
				SecondaryButton.C(StringTable.aXC());
			}
			else
			{
				e = false;
			}

			// TertiaryButton gets the same styling as the other buttons but no C call, and this
			// holds in every layout.
			TertiaryButton = d.ax().A(StringTable.aXc(), Widget.CommandCode.One, StringTable.FF(), StringTable.Text20(), 375.0f, 405.0f, 30.0f, 35.0f);
			if (TertiaryButton != null)
			{
				TertiaryButton.a(StringTable.Ss());
				TertiaryButton.B(1.0f, 1.0f, 1.0f, 0.7f);
				TertiaryButton.B(1.0f, 1.0f);
				TertiaryButton.A(TextBlock.HorizontalAlign.Center);
			}
			else
			{
				e = false;
			}

			// CloseButton uses StringTable.aXD() both as its key and as its text.
			CloseButton = d.ax().A(StringTable.aXD(), Widget.CommandCode.One, StringTable.FF(), StringTable.aXD(), 560.0f, 405.0f, 60.0f, 35.0f);
			if (CloseButton != null)
			{
				CloseButton.a(StringTable.Ss());
				CloseButton.B(1.0f, 1.0f, 1.0f, 0.7f);
				CloseButton.B(1.0f, 1.0f);
				CloseButton.A(TextBlock.HorizontalAlign.Center);
				CloseButton.C(StringTable.aXd());
			}
			else
			{
				e = false;
			}

			// Check result of assignment
			if (e == false)
			{
				// A single StringTable.aRW() message covers any number of failed widgets, and the
				// widgets that were created stay in their fields.
				Log.e(StringTable.aRW());
				return false;
			}

			return true;

		}


		/// --------------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Add UI panel.
		/// </summary>
		/// 
		/// <param name="d">
		/// Workspace.
		/// </param>
		/// 
		/// <returns>
		/// Panel if operation was successful. Otherwise, NULL.
		/// </returns>
		/// 
		/// <since>
		/// 1.0.0
		/// </since>
		/// --------------------------------------------------------------------------------------------------------------------
		public Panel BuildPhonePortraitView(Workspace d)
		{
			// Constant attributes
			PageView = null;
			// Same options as the desktop view, except BIZ = 430 and BIY = 50.
			Panel.PageOptions e = new Panel.PageOptions
			{
				BIy = 640.0f,
				BIZ = 430.0f,
				BiF = StringTable.FF(),
				BiC = StringTable.FF(),
				BiG = null,
				BIx = 0.0f,
				BIY = 50.0f,
				BIz = Panel.PageMode.Normal,
				BiA = true,
				Bia = false,
				BiB = true,
				Bic = StringTable.aCb(),
				BiD = StringTable.Ss(),
				BIX = Panel.PageKind.Standard,
				Bib = StringTable.awy(),
				Bie = StringTable.dP(),
				Bif = null,
				Big = StringTable.awZ(),
				BiH = StringTable.aRT(),
				Bih = null
			};

			// Assign layout
			d.SetLayout(DeviceProfile.Layout.PhonePortrait);

			// Specific content
			PageView = d.AddPanel(StringTable.aRt(), ref e);

			// Failure handling matches BuildDesktopView: a null panel logs StringTable.aRU(),
			// leaves PageView null and skips the controls.
			if (PageView == null)
			{
				Log.e(StringTable.aRU());
				return null;
			}

			// Content based setup
			PageView.A(1.0f, 1.0f, 1.0f, 0.7f);
			PageView.A(1.0f, 1.0f);
			PageView.A(TextBlock.HorizontalAlign.Center);
			PageView.B(0.0f, 0.0f);

			// Add controls
			if (this.BuildPhonePortraitControls(PageView) == false)
			{
				// The failure is logged, but it does not stop the panel from receiving this screen
				// below.
				Log.e(StringTable.aRu());
			}

			PageView.A(this);

			return PageView;

		}


		/// --------------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Add UI buttons.
		/// </summary>
		/// 
		/// <param name="d">
		/// Panel.
		/// </param>
		/// 
		/// <returns>
		/// True if the operation was successful. False, otherwise.
		/// </returns>
		/// 
		/// <since>
		/// 1.0.0
		/// </since>
		/// --------------------------------------------------------------------------------------------------------------------
		public bool BuildPhonePortraitControls(Panel d)
		{
			// Check argument validity
			PrimaryButton = null;
			Background = null;
			SecondaryButton = null;
			TertiaryButton = null;
			CloseButton = null;

			// As in every controls builder, the fields are already cleared when a null panel is
			// rejected here.
			if (d == null)
			{
				Log.e(StringTable.GR());
				return false;
			}

			// Specific content setup
			bool e = true;

			// The primary and secondary buttons take their texts and C values from aXE, aXe, aXF
			// and aXf, as the landscape and tablet builders do, not from the desktop entries.
			PrimaryButton = d.ax().A(StringTable.awz(), Widget.CommandCode.One, StringTable.FF(), StringTable.aXE(), 5.0f, 380.0f, 245.0f, 45.0f);
			if (PrimaryButton != null)
			{
				// Phone portrait, tablet portrait and tablet landscape call E(true) on all four
				// buttons. Desktop and phone landscape make no E call at all, and Background never
				// gets one.
				PrimaryButton.E(true);
				PrimaryButton.a(StringTable.Ss());
				PrimaryButton.B(1.0f, 1.0f, 1.0f, 0.7f);
				PrimaryButton.B(1.0f, 1.0f);
				PrimaryButton.A(TextBlock.HorizontalAlign.Center);
				PrimaryButton.C(StringTable.aXe());
			}
			else
			{
				e = false;
			}

			// Here Background's fourth number is 365, against 390 for desktop, and B uses 0.75
			// where desktop uses 0.9.
			Background = d.ax().A(StringTable.awx(), Widget.CommandCode.Ten, StringTable.FF(), StringTable.Text26(), 10.0f, 5.0f, 620.0f, 365.0f);
			if (Background != null)
			{
				Background.a(StringTable.Ss());
				Background.B(1.0f, 1.0f, 1.0f, 0.7f);
				Background.B(0.75f, 0.9f);
				Background.A(TextBlock.HorizontalAlign.Left);
			}
			else
			{
				e = false;
			}

			SecondaryButton = d.ax().A(StringTable.aXB(), Widget.CommandCode.One, StringTable.FF(), StringTable.aXF(), 260.0f, 380.0f, 160.0f, 45.0f);
			if (SecondaryButton != null)
			{
				SecondaryButton.E(true);
				SecondaryButton.a(StringTable.Ss());
				SecondaryButton.B(1.0f, 1.0f, 1.0f, 0.7f);
				SecondaryButton.B(1.0f, 1.0f);
				SecondaryButton.A(TextBlock.HorizontalAlign.Center);
				SecondaryButton.C(StringTable.aXf());
			}
			else
			{
				e = false;
			}

			TertiaryButton = d.ax().A(StringTable.aXc(), Widget.CommandCode.One, StringTable.FF(), StringTable.Text20(), 430.0f, 380.0f, 75.0f, 45.0f);
			if (TertiaryButton != null)
			{
				TertiaryButton.E(true);
				TertiaryButton.a(StringTable.Ss());
				TertiaryButton.B(1.0f, 1.0f, 1.0f, 0.7f);
				TertiaryButton.B(1.0f, 1.0f);
				TertiaryButton.A(TextBlock.HorizontalAlign.Center);
			}
			else
			{
				e = false;
			}

			// CloseButton again uses aXD as both key and text; its four numbers here are 520, 380,
			// 115 and 45.
			CloseButton = d.ax().A(StringTable.aXD(), Widget.CommandCode.One, StringTable.FF(), StringTable.aXD(), 520.0f, 380.0f, 115.0f, 45.0f);
			if (CloseButton != null)
			{
				CloseButton.E(true);
				CloseButton.a(StringTable.Ss());
				CloseButton.B(1.0f, 1.0f, 1.0f, 0.7f);
				CloseButton.B(1.0f, 1.0f);
				CloseButton.A(TextBlock.HorizontalAlign.Center);
				CloseButton.C(StringTable.aXd());
			}
			else
			{
				e = false;
			}

			// Check result of assignment
			if (e == false)
			{
				// Reached if any of the four A calls above returned null, with the successful
				// widgets still kept.
				Log.e(StringTable.aRW());
				return false;
			}

			return true;

		}


		/// --------------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Add UI panel.
		/// </summary>
		/// 
		/// <param name="d">
		/// Workspace.
		/// </param>
		/// 
		/// <returns>
		/// Panel if operation was successful. Otherwise, NULL.
		/// </returns>
		/// 
		/// <since>
		/// 1.0.0
		/// </since>
		/// --------------------------------------------------------------------------------------------------------------------
		public Panel BuildPhoneLandscapeView(Workspace d)
		{
			// Constant attributes
			PageView = null;
			// Same options as the other view builders, except BIZ = 425 and BIY = 55.
			Panel.PageOptions e = new Panel.PageOptions
			{
				BIy = 640.0f,
				BIZ = 425.0f,
				BiF = StringTable.FF(),
				BiC = StringTable.FF(),
				BiG = null,
				BIx = 0.0f,
				BIY = 55.0f,
				BIz = Panel.PageMode.Normal,
				BiA = true,
				Bia = false,
				BiB = true,
				Bic = StringTable.aCb(),
				BiD = StringTable.Ss(),
				BIX = Panel.PageKind.Standard,
				Bib = StringTable.awy(),
				Bie = StringTable.dP(),
				Bif = null,
				Big = StringTable.awZ(),
				BiH = StringTable.aRT(),
				Bih = null
			};

			// Assign layout
			d.SetLayout(DeviceProfile.Layout.PhoneLandscape);

			// Specific content
			PageView = d.AddPanel(StringTable.aRt(), ref e);

			// A null AddPanel result logs StringTable.aRU() and returns with PageView null, so no
			// controls are built.
			if (PageView == null)
			{
				Log.e(StringTable.aRU());
				return null;
			}

			// Content based setup
			PageView.A(1.0f, 1.0f, 1.0f, 0.7f);
			PageView.A(1.0f, 1.0f);
			PageView.A(TextBlock.HorizontalAlign.Center);
			PageView.B(0.0f, 0.0f);

			// Add controls
			if (this.BuildPhoneLandscapeControls(PageView) == false)
			{
				// The panel is still returned and still receives this screen after this log.
				Log.e(StringTable.aRu());
			}

			PageView.A(this);

			return PageView;

		}


		/// --------------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Add UI buttons.
		/// </summary>
		/// 
		/// <param name="d">
		/// Panel.
		/// </param>
		/// 
		/// <returns>
		/// True if the operation was successful. False, otherwise.
		/// </returns>
		/// 
		/// <since>
		/// 1.0.0
		/// </since>
		/// --------------------------------------------------------------------------------------------------------------------
		public bool BuildPhoneLandscapeControls(Panel d)
		{
			// Check argument validity
			PrimaryButton = null;
			Background = null;
			SecondaryButton = null;
			TertiaryButton = null;
			CloseButton = null;

			if (d == null)
			{
				Log.e(StringTable.GR());
				return false;
			}

			// Specific content setup
			bool e = true;

			// Uses the same strings as phone portrait but, like desktop, makes no E(true) calls on
			// its buttons.
			PrimaryButton = d.ax().A(StringTable.awz(), Widget.CommandCode.One, StringTable.FF(), StringTable.aXE(), 15.0f, 370.0f, 195.0f, 45.0f);
			if (PrimaryButton != null)
			{
				PrimaryButton.a(StringTable.Ss());
				PrimaryButton.B(1.0f, 1.0f, 1.0f, 0.7f);
				PrimaryButton.B(1.0f, 1.0f);
				PrimaryButton.A(TextBlock.HorizontalAlign.Center);
				PrimaryButton.C(StringTable.aXe());
			}
			else
			{
				e = false;
			}

			// Background's fourth number is 355 in this layout, with B(0.75, 0.9) as in the
			// non-desktop layouts.
			Background = d.ax().A(StringTable.awx(), Widget.CommandCode.Ten, StringTable.FF(), StringTable.Text26(), 10.0f, 5.0f, 620.0f, 355.0f);
			if (Background != null)
			{
				Background.a(StringTable.Ss());
				Background.B(1.0f, 1.0f, 1.0f, 0.7f);
				Background.B(0.75f, 0.9f);
				Background.A(TextBlock.HorizontalAlign.Left);
			}
			else
			{
				e = false;
			}

			SecondaryButton = d.ax().A(StringTable.aXB(), Widget.CommandCode.One, StringTable.FF(), StringTable.aXF(), 220.0f, 370.0f, 160.0f, 45.0f);
			if (SecondaryButton != null)
			{
				SecondaryButton.a(StringTable.Ss());
				SecondaryButton.B(1.0f, 1.0f, 1.0f, 0.7f);
				SecondaryButton.B(1.0f, 1.0f);
				SecondaryButton.A(TextBlock.HorizontalAlign.Center);
				SecondaryButton.C(StringTable.aXf());
			}
			else
			{
				e = false;
			}

			// The TertiaryButton numbers here are 390, 370, 55 and 45; as elsewhere, it gets no C
			// call.
			TertiaryButton = d.ax().A(StringTable.aXc(), Widget.CommandCode.One, StringTable.FF(), StringTable.Text20(), 390.0f, 370.0f, 55.0f, 45.0f);
			if (TertiaryButton != null)
			{
				TertiaryButton.a(StringTable.Ss());
				TertiaryButton.B(1.0f, 1.0f, 1.0f, 0.7f);
				TertiaryButton.B(1.0f, 1.0f);
				TertiaryButton.A(TextBlock.HorizontalAlign.Center);
			}
			else
			{
				e = false;
			}

			CloseButton = d.ax().A(StringTable.aXD(), Widget.CommandCode.One, StringTable.FF(), StringTable.aXD(), 520.0f, 370.0f, 105.0f, 45.0f);
			if (CloseButton != null)
			{
				CloseButton.a(StringTable.Ss());
				CloseButton.B(1.0f, 1.0f, 1.0f, 0.7f);
				CloseButton.B(1.0f, 1.0f);
				CloseButton.A(TextBlock.HorizontalAlign.Center);
				CloseButton.C(StringTable.aXd());
			}
			else
			{
				e = false;
			}

			// Check result of assignment
			if (e == false)
			{
				// Reached if any of the four A calls above returned null.
				Log.e(StringTable.aRW());
				return false;
			}

			return true;

		}


		/// --------------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Add UI panel.
		/// </summary>
		/// 
		/// <param name="d">
		/// Workspace.
		/// </param>
		/// 
		/// <returns>
		/// Panel if operation was successful. Otherwise, NULL.
		/// </returns>
		/// 
		/// <since>
		/// 1.0.0
		/// </since>
		/// --------------------------------------------------------------------------------------------------------------------
		public Panel BuildTabletPortraitView(Workspace d)
		{
			// Constant attributes
			PageView = null;
			// BIZ is 450, the same as desktop, but BIY is 35 instead of 30.
			Panel.PageOptions e = new Panel.PageOptions
			{
				BIy = 640.0f,
				BIZ = 450.0f,
				BiF = StringTable.FF(),
				BiC = StringTable.FF(),
				BiG = null,
				BIx = 0.0f,
				BIY = 35.0f,
				BIz = Panel.PageMode.Normal,
				BiA = true,
				Bia = false,
				BiB = true,
				Bic = StringTable.aCb(),
				BiD = StringTable.Ss(),
				BIX = Panel.PageKind.Standard,
				Bib = StringTable.awy(),
				Bie = StringTable.dP(),
				Bif = null,
				Big = StringTable.awZ(),
				BiH = StringTable.aRT(),
				Bih = null
			};

			// Assign layout
			d.SetLayout(DeviceProfile.Layout.TabletPortrait);

			// Specific content
			PageView = d.AddPanel(StringTable.aRt(), ref e);

			// Failure here also leaves PageView null and skips the controls.
			if (PageView == null)
			{
				Log.e(StringTable.aRU());
				return null;
			}

			// Content based setup
			PageView.A(1.0f, 1.0f, 1.0f, 0.7f);
			PageView.A(1.0f, 1.0f);
			PageView.A(TextBlock.HorizontalAlign.Center);
			PageView.B(0.0f, 0.0f);

			// Add controls
			if (this.BuildTabletPortraitControls(PageView) == false)
			{
				// Controls failure is only logged; the panel is still returned.
				Log.e(StringTable.aRu());
			}

			PageView.A(this);

			return PageView;

		}


		/// --------------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Add UI buttons.
		/// </summary>
		/// 
		/// <param name="d">
		/// Panel.
		/// </param>
		/// 
		/// <returns>
		/// True if the operation was successful. False, otherwise.
		/// </returns>
		/// 
		/// <since>
		/// 1.0.0
		/// </since>
		/// --------------------------------------------------------------------------------------------------------------------
		public bool BuildTabletPortraitControls(Panel d)
		{
			// Check argument validity
			PrimaryButton = null;
			Background = null;
			SecondaryButton = null;
			TertiaryButton = null;
			CloseButton = null;

			if (d == null)
			{
				Log.e(StringTable.GR());
				return false;
			}

			// Specific content setup
			bool e = true;

			// All four buttons in this layout share 410 as their second number and 30 as their
			// fourth, and all of them receive E(true).
			PrimaryButton = d.ax().A(StringTable.awz(), Widget.CommandCode.One, StringTable.FF(), StringTable.aXE(), 10.0f, 410.0f, 220.0f, 30.0f);
			if (PrimaryButton != null)
			{
				PrimaryButton.E(true);
				PrimaryButton.a(StringTable.Ss());
				PrimaryButton.B(1.0f, 1.0f, 1.0f, 0.7f);
				PrimaryButton.B(1.0f, 1.0f);
				PrimaryButton.A(TextBlock.HorizontalAlign.Center);
				PrimaryButton.C(StringTable.aXe());
			}
			else
			{
				e = false;
			}

			// Background's fourth number is 400 here, the largest of the five layouts.
			Background = d.ax().A(StringTable.awx(), Widget.CommandCode.Ten, StringTable.FF(), StringTable.Text26(), 10.0f, 5.0f, 620.0f, 400.0f);
			if (Background != null)
			{
				Background.a(StringTable.Ss());
				Background.B(1.0f, 1.0f, 1.0f, 0.7f);
				Background.B(0.75f, 0.9f);
				Background.A(TextBlock.HorizontalAlign.Left);
			}
			else
			{
				e = false;
			}

			SecondaryButton = d.ax().A(StringTable.aXB(), Widget.CommandCode.One, StringTable.FF(), StringTable.aXF(), 240.0f, 410.0f, 165.0f, 30.0f);
			if (SecondaryButton != null)
			{
				SecondaryButton.E(true);
				SecondaryButton.a(StringTable.Ss());
				SecondaryButton.B(1.0f, 1.0f, 1.0f, 0.7f);
				SecondaryButton.B(1.0f, 1.0f);
				SecondaryButton.A(TextBlock.HorizontalAlign.Center);
				SecondaryButton.C(StringTable.aXf());
			}
			else
			{
				e = false;
			}

			TertiaryButton = d.ax().A(StringTable.aXc(), Widget.CommandCode.One, StringTable.FF(), StringTable.Text20(), 415.0f, 410.0f, 45.0f, 30.0f);
			if (TertiaryButton != null)
			{
				TertiaryButton.E(true);
				TertiaryButton.a(StringTable.Ss());
				TertiaryButton.B(1.0f, 1.0f, 1.0f, 0.7f);
				TertiaryButton.B(1.0f, 1.0f);
				TertiaryButton.A(TextBlock.HorizontalAlign.Center);
			}
			else
			{
				e = false;
			}

			CloseButton = d.ax().A(StringTable.aXD(), Widget.CommandCode.One, StringTable.FF(), StringTable.aXD(), 520.0f, 410.0f, 110.0f, 30.0f);
			if (CloseButton != null)
			{
				CloseButton.E(true);
				CloseButton.a(StringTable.Ss());
				CloseButton.B(1.0f, 1.0f, 1.0f, 0.7f);
				CloseButton.B(1.0f, 1.0f);
				CloseButton.A(TextBlock.HorizontalAlign.Center);
				CloseButton.C(StringTable.aXd());
			}
			else
			{
				e = false;
			}

			// Check result of assignment
			if (e == false)
			{
				// One message covers every failed widget, and the successfully created widgets
				// keep their fields.
				Log.e(StringTable.aRW());
				return false;
			}

			return true;

		}


		/// --------------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Add UI panel.
		/// </summary>
		/// 
		/// <param name="d">
		/// Workspace.
		/// </param>
		/// 
		/// <returns>
		/// Panel if operation was successful. Otherwise, NULL.
		/// </returns>
		/// 
		/// <since>
		/// 1.0.0
		/// </since>
		/// --------------------------------------------------------------------------------------------------------------------
		public Panel BuildTabletLandscapeView(Workspace d)
		{
			// Constant attributes
			PageView = null;
			// Same options as the other view builders, except BIZ = 445 and BIY = 40.
			Panel.PageOptions e = new Panel.PageOptions
			{
				BIy = 640.0f,
				BIZ = 445.0f,
				BiF = StringTable.FF(),
				BiC = StringTable.FF(),
				BiG = null,
				BIx = 0.0f,
				BIY = 40.0f,
				BIz = Panel.PageMode.Normal,
				BiA = true,
				Bia = false,
				BiB = true,
				Bic = StringTable.aCb(),
				BiD = StringTable.Ss(),
				BIX = Panel.PageKind.Standard,
				Bib = StringTable.awy(),
				Bie = StringTable.dP(),
				Bif = null,
				Big = StringTable.awZ(),
				BiH = StringTable.aRT(),
				Bih = null
			};

			// Assign layout
			d.SetLayout(DeviceProfile.Layout.TabletLandscape);

			// Specific content
			PageView = d.AddPanel(StringTable.aRt(), ref e);

			// A null result logs StringTable.aRU() and returns null, leaving PageView cleared.
			if (PageView == null)
			{
				Log.e(StringTable.aRU());
				return null;
			}

			// Content based setup
			PageView.A(1.0f, 1.0f, 1.0f, 0.7f);
			PageView.A(1.0f, 1.0f);
			PageView.A(TextBlock.HorizontalAlign.Center);
			PageView.B(0.0f, 0.0f);

			// Add controls
			if (this.BuildTabletLandscapeControls(PageView) == false)
			{
				// Controls failure is logged, and the panel is still handed this screen and
				// returned.
				Log.e(StringTable.aRu());
			}

			PageView.A(this);

			return PageView;

		}


		/// --------------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Add UI buttons.
		/// </summary>
		/// 
		/// <param name="d">
		/// Panel.
		/// </param>
		/// 
		/// <returns>
		/// True if the operation was successful. False, otherwise.
		/// </returns>
		/// 
		/// <since>
		/// 1.0.0
		/// </since>
		/// --------------------------------------------------------------------------------------------------------------------
		public bool BuildTabletLandscapeControls(Panel d)
		{
			// Check argument validity
			PrimaryButton = null;
			Background = null;
			SecondaryButton = null;
			TertiaryButton = null;
			CloseButton = null;

			if (d == null)
			{
				Log.e(StringTable.GR());
				return false;
			}

			// Specific content setup
			bool e = true;

			// Uses the non-desktop strings and E(true) calls, with 400 as the second number and 35
			// as the fourth for all four buttons.
			PrimaryButton = d.ax().A(StringTable.awz(), Widget.CommandCode.One, StringTable.FF(), StringTable.aXE(), 15.0f, 400.0f, 190.0f, 35.0f);
			if (PrimaryButton != null)
			{
				PrimaryButton.E(true);
				PrimaryButton.a(StringTable.Ss());
				PrimaryButton.B(1.0f, 1.0f, 1.0f, 0.7f);
				PrimaryButton.B(1.0f, 1.0f);
				PrimaryButton.A(TextBlock.HorizontalAlign.Center);
				PrimaryButton.C(StringTable.aXe());
			}
			else
			{
				e = false;
			}

			// Background's fourth number is 390 here, the same as desktop, but B uses 0.75 rather
			// than 0.9.
			Background = d.ax().A(StringTable.awx(), Widget.CommandCode.Ten, StringTable.FF(), StringTable.Text26(), 10.0f, 5.0f, 620.0f, 390.0f);
			if (Background != null)
			{
				Background.a(StringTable.Ss());
				Background.B(1.0f, 1.0f, 1.0f, 0.7f);
				Background.B(0.75f, 0.9f);
				Background.A(TextBlock.HorizontalAlign.Left);
			}
			else
			{
				e = false;
			}

			SecondaryButton = d.ax().A(StringTable.aXB(), Widget.CommandCode.One, StringTable.FF(), StringTable.aXF(), 220.0f, 400.0f, 135.0f, 35.0f);
			if (SecondaryButton != null)
			{
				SecondaryButton.E(true);
				SecondaryButton.a(StringTable.Ss());
				SecondaryButton.B(1.0f, 1.0f, 1.0f, 0.7f);
				SecondaryButton.B(1.0f, 1.0f);
				SecondaryButton.A(TextBlock.HorizontalAlign.Center);
				SecondaryButton.C(StringTable.aXf());
			}
			else
			{
				e = false;
			}

			TertiaryButton = d.ax().A(StringTable.aXc(), Widget.CommandCode.One, StringTable.FF(), StringTable.Text20(), 370.0f, 400.0f, 45.0f, 35.0f);
			if (TertiaryButton != null)
			{
				TertiaryButton.E(true);
				TertiaryButton.a(StringTable.Ss());
				TertiaryButton.B(1.0f, 1.0f, 1.0f, 0.7f);
				TertiaryButton.B(1.0f, 1.0f);
				TertiaryButton.A(TextBlock.HorizontalAlign.Center);
			}
			else
			{
				e = false;
			}

			CloseButton = d.ax().A(StringTable.aXD(), Widget.CommandCode.One, StringTable.FF(), StringTable.aXD(), 540.0f, 400.0f, 85.0f, 35.0f);
			if (CloseButton != null)
			{
				CloseButton.E(true);
				CloseButton.a(StringTable.Ss());
				CloseButton.B(1.0f, 1.0f, 1.0f, 0.7f);
				CloseButton.B(1.0f, 1.0f);
				CloseButton.A(TextBlock.HorizontalAlign.Center);
				CloseButton.C(StringTable.aXd());
			}
			else
			{
				e = false;
			}

			// Check result of assignment
			if (e == false)
			{
				// Reached if any of the four A calls above returned null.
				Log.e(StringTable.aRW());
				return false;
			}

			return true;

		}


		/// <summary>
		/// Both constructors call this before the context is bound. It clears the root, the panel
		/// and all five widgets but leaves DeviceProfile alone, which the constructors clear
		/// themselves.
		/// </summary>
		public override void A()
		{
			// Core attributes
			RootContainer = null;

			PageView = null;
			PrimaryButton = null;
			Background = null;
			SecondaryButton = null;
			TertiaryButton = null;
			CloseButton = null;

		}


	}

}
