/*
 * Builds and holds a launcher screen made of seven text-box widgets, laid out for one of five
 * device layouts. Each constructor clears the screen's references with A(), then binds to the
 * context to get the host and its profile. A(GuiManager) calls BuildRoot, which creates a
 * workspace and uses the manager's layout to pick a page builder, with desktop as the fallback.
 * Each page builder adds one panel, fills it through the matching control builder and registers
 * this screen as the panel's controller. ApplyLayout runs a control builder alone on a panel the
 * caller supplies. CurrentRoot, CurrentPage and the widget fields are shared by all these paths,
 * and each build overwrites them.
 */
using App.Sessions;
using App.Toolkit;
using App.Screens2;
using Core;
using DeviceProfile = Core.DeviceProfile;
using Resources;

namespace App.Screens
{
	public class WebLauncherScreen : ScreenBase
	{
		/// <summary>
		/// Set from Host.Profile by the constructors and Bind. Within this class it is only ever
		/// written; the choice of layout reads manager.GetLayout() instead.
		/// </summary>
		public DeviceProfile Screen;

		/// <summary>
		/// The workspace from the last BuildRoot call that succeeded. BuildRoot sets it to null at
		/// the start, so after a failure it stays null.
		/// </summary>
		public Workspace CurrentRoot;
		/// <summary>
		/// The panel made by the last Create*Page call. It is set to null before AddPanel runs, so
		/// it is null when panel creation fails.
		/// </summary>
		public Panel CurrentPage;

		/// <summary>
		/// These seven widget fields are overwritten by whichever Build*Controls method ran last.
		/// If ApplyLayout is given a panel other than CurrentPage, they then point to controls on
		/// that other panel.
		/// </summary>
		public Widget Banner;
		public Widget PrimaryButton;
		public Widget SecondaryButton;
		public Widget Footer;
		public Widget Caption;
		public Widget BackButton;
		public Widget HelpButton;

		/// <summary>
		/// The order matters: the fields are cleared first, and binding runs only when a context is
		/// given.
		/// </summary>
		public WebLauncherScreen (GuiManager manager, ScreenContext context) : base(manager, context)
		{
			Screen = null;
			// Calls the parameterless override below, which sets the root, page and widget
			// references to null.
			A ();
			if (context != null) {
				Bind (context);
			}
			// This runs even when context was null. In that case Screen comes from whatever Host
			// the base constructor left, and it stays null if there was none.
			if (Host != null) {
				Screen = Host.Profile;
			}
		}
		/// <summary>
		/// Follows the same steps as the constructor above, but without a GuiManager being passed
		/// to the base.
		/// </summary>
		public WebLauncherScreen (ScreenContext context) : base(context)
		{
			Screen = null;
			A ();
			if (context != null) {
				Bind (context);
			}
			if (Host != null) {
				Screen = Host.Profile;
			}
		}

		/// <summary>
		/// The launcher screen of the table's registry.
		/// </summary>
		public WebLauncherScreen (App.Screens2.GameController gameController, ScreenContext context) : this(context)
		{
		}

		/// <summary>
		/// The pointer moved over the launcher: the primary button takes the focus.
		/// </summary>
		public void E () { Hide (); }

		/// <summary>
		/// Does nothing until a control builder has set PrimaryButton, and does nothing again after
		/// A() clears it. A hidden button is never focused.
		/// </summary>
		public void Hover ()
		{
			if (PrimaryButton != null && PrimaryButton.IsVisible()) {
				PrimaryButton.Focus();
			}
		}

		/// <summary>
		/// Stores the host and its profile after the base class has bound the context. The assert
		/// covers both of the dereferences that follow.
		/// </summary>
		public void Bind (ScreenContext context)
		{
			Log.Assert (context != null && context.GetHost() != null, StringTable.Text29());
			// The base binding runs before Host is read back from the context, so the base sees
			// the context first.
			base.Bind (context);
			Host = context.GetHost ();
			// Keeps Screen in step with the host that was just bound, which replaces any profile
			// set during construction.
			Screen = Host.Profile;
		}

		/// <summary>
		/// Binds first, so Host and Screen are set before the input event is attached. Its result
		/// is whatever context.Attach returns.
		/// </summary>
		public bool BindWithHandler (ScreenContext context, InputEvent inputEvent)
		{
			Log.Assert (context != null, StringTable.Text29());
			Bind (context);
			return context.Attach (inputEvent, this);
		}

		/// <summary>
		/// Empty override: it ignores its argument and does nothing.
		/// </summary>
		public override void A (object state)
		{
		}

		/// <summary>
		/// Empty override with no body.
		/// </summary>
		public override void a ()
		{
		}

		/// <summary>
		/// Empty override: the message is ignored.
		/// </summary>
		public override void A (Message message)
		{
		}

		/// <summary>
		/// Always returns false, whatever widget or request it is given.
		/// </summary>
		public override bool A (Widget control, Widget.PendingRequest request)
		{
			return false;
		}


		/// <summary>
		/// Returns true only when BuildRoot returns a workspace. A null manager is logged and gives
		/// false without any building.
		/// </summary>
		public override bool A (GuiManager manager)
		{
			if (manager == null) {
				Log.Error (StringTable.MissingManagerText());
				return false;
			}
			// The factory passed here may be null. BuildRoot then asks the manager again, and logs
			// and returns null if it still gets none.
			if (BuildRoot (manager, manager.GetViewFactory ()) == null) {
				return false;
			}
			return true;
		}

		/// <summary>
		/// Builds the root workspace and one page for the manager's current layout. It returns null
		/// if the manager, the factory or the workspace is missing. Example: layout PhoneLandscape
		/// gives a workspace holding one panel built by CreatePhoneLandscapePage.
		/// </summary>
		public Workspace BuildRoot (GuiManager manager, ViewFactory factory)
		{
			// Cleared first so that no early return leaves an older workspace in CurrentRoot.
			CurrentRoot = null;
			if (manager == null) {
				Log.Error (StringTable.MissingManagerText());
				return null;
			}
			ViewFactory viewFactory;
			// A factory passed in takes priority over the manager's own factory.
			if (factory != null) {
				viewFactory = factory;
			}
			else {
				viewFactory = manager.GetViewFactory ();
				if (viewFactory == null) {
					Log.Error (StringTable.MissingFactoryText());
					return null;
				}
			}
			// Every root is created under the same StringTable.RootName() name.
			Workspace workspace = viewFactory.CreateWorkspace (StringTable.RootName());
			if (workspace != null) {
				bool T = false;
				// The workspace takes the manager's layout here. Each page builder then sets the
				// layout again to the one it builds, which matters when the desktop fallback runs
				// for a layout not listed below.
				workspace.SetLayout (manager.GetLayout ());
				// These five checks are independent ifs on one value, so at most one matches. T
				// records whether any did.
				if (manager.GetLayout () == DeviceProfile.Layout.Desktop) {
					CreateDesktopPage (workspace);
					T = true;
				}
				if (manager.GetLayout () == DeviceProfile.Layout.PhonePortrait) {
					CreatePhonePortraitPage (workspace);
					T = true;
				}
				if (manager.GetLayout () == DeviceProfile.Layout.PhoneLandscape) {
					CreatePhoneLandscapePage (workspace);
					T = true;
				}
				if (manager.GetLayout () == DeviceProfile.Layout.TabletPortrait) {
					CreateTabletPortraitPage (workspace);
					T = true;
				}
				if (manager.GetLayout () == DeviceProfile.Layout.TabletLandscape) {
					CreateTabletLandscapePage (workspace);
					T = true;
				}
				// Any layout value other than the five listed gets the desktop page. The page
				// builder's return value is not checked here, so the root is still stored and
				// returned when page creation fails, and CurrentPage is then null.
				if (!T) {
					CreateDesktopPage (workspace);
					T = true;
				}
			}
			else {
				// On this path CurrentRoot stays null because of the reset at the top.
				Log.Error (StringTable.RootFailedText());
				return null;
			}
			// Only reached with a non-null workspace, whatever the page builder returned.
			CurrentRoot = workspace;
			return workspace;
		}

		/// <summary>
		/// Rebuilds the seven widgets for a layout on a panel that already exists, without making a
		/// workspace or a page. The widget fields then point to the new controls.
		/// </summary>
		public bool ApplyLayout (DeviceProfile.Layout layout, Panel panel)
		{
			if (panel == null) {
				// A null panel is reported with a null log entry instead of an error text, and the
				// method returns false.
				Log.Report ((Log.LogEntry)null);
				return false;
			}

			// The builders' own return values are ignored. For any non-null panel T ends up true,
			// so the method returns true even if some widgets failed to build. Example: an unknown
			// layout builds the desktop controls and returns true.
			bool T = false;
			if (layout == DeviceProfile.Layout.Desktop) {
				BuildDesktopControls (panel);
				T = true;
			}
			if (layout == DeviceProfile.Layout.PhonePortrait) {
				BuildPhonePortraitControls (panel);
				T = true;
			}
			if (layout == DeviceProfile.Layout.PhoneLandscape) {
				BuildPhoneLandscapeControls (panel);
				T = true;
			}
			if (layout == DeviceProfile.Layout.TabletPortrait) {
				BuildTabletPortraitControls (panel);
				T = true;
			}
			if (layout == DeviceProfile.Layout.TabletLandscape) {
				BuildTabletLandscapeControls (panel);
				T = true;
			}
			if (!T) {
				BuildDesktopControls (panel);
				T = true;
			}
			return T;
		}

		/// <summary>
		/// Adds the desktop panel to the workspace and fills it. workspace must not be null,
		/// because SetLayout is called on it without a check.
		/// </summary>
		public Panel CreateDesktopPage (Workspace workspace)
		{
			// Reset first so that a failed AddPanel leaves CurrentPage null.
			CurrentPage = null;
			// These options are identical in all five page builders. Only the layout passed to
			// SetLayout and the control builder that is called differ.
			Panel.PageOptions options = new Panel.PageOptions {
				BIX = Panel.PageKind.Standard,
				BIx = 0,
				BIY = 0,
				BIy = 640,
				BIZ = 480,
				BIz = Panel.PageMode.Normal,
				BiA = false,
				Bia = false,
				BiB = false,
				BiC = StringTable.DefaultStyle(),
				BiF = null,
				BiG = null,
				Bic = StringTable.DefaultStyle(),
				BiD = StringTable.PageBackground(),
				Bib = null,
				Bie = null,
				Bif = null,
				Big = null,
				BiH = null,
				Bih = null
			};
			// Sets the workspace's layout to Desktop, which replaces the value BuildRoot set from
			// the manager.
			workspace.SetLayout (DeviceProfile.Layout.Desktop);
			// The options go by ref, so AddPanel may change this local copy. Each call uses the
			// same StringTable.PageName() name.
			CurrentPage = workspace.AddPanel (StringTable.PageName(), ref options);
			// No controls are built and no controller is set when the panel could not be created.
			if (CurrentPage == null) {
				Log.Error (StringTable.PageFailedText());
				return null;
			}
			// These panel settings are the same in every layout.
			CurrentPage.SetColour (1, 1, 1, 1);
			CurrentPage.SetScale (1, 1);
			CurrentPage.SetAlignment (TextBlock.HorizontalAlign.Left);
			CurrentPage.SetOffset (0, 0);
			// A failure here is logged a second time after the builder's own log, but the page is
			// still finished and returned with whatever widgets were created.
			if (!BuildDesktopControls (CurrentPage)) {
				Log.Error (StringTable.ControlsFailedText());
			}
			// Registers this screen on the panel even when some controls are missing.
			CurrentPage.SetController (this);
			return CurrentPage;
		}

		/// <summary>
		/// Creates the seven desktop widgets on panel. It returns false, after logging, if the
		/// panel is null or any widget could not be created.
		/// </summary>
		public bool BuildDesktopControls (Panel panel)
		{
			// All fields are cleared before the null check, so a failed build never leaves widgets
			// from an earlier layout in these fields.
			Banner = null;
			PrimaryButton = null;
			SecondaryButton = null;
			Footer = null;
			Caption = null;
			BackButton = null;
			HelpButton = null;
			if (panel == null) {
				Log.Error (StringTable.MissingPanelText());
				return false;
			}
			// Stays true only if every AddTextBox call returns a widget. A failure does not stop
			// the later widgets from being attempted.
			bool T = true;

			// Only the banner uses CommandCode.Ten. Footer and Caption use Two, and the four
			// buttons use One. Only the buttons get a SetCommand call.
			Banner = panel.GetControls().AddTextBox (StringTable.BannerName(), Widget.CommandCode.Ten, StringTable.ButtonStyle(), StringTable.Text29(), 200, 145, 240, 230);
			if (Banner != null) {
				Banner.SetFont (StringTable.ControlFont());
				Banner.SetColour (1, 1, 1, 0.8f);
				Banner.SetScale (1, 1);
				Banner.SetAlignment (TextBlock.HorizontalAlign.Center);
			}
			else {
				// Banner stays null here, and the method goes on to the next widget.
				T = false;
			}
			// Banner and PrimaryButton share the second number, 145, in this layout.
			PrimaryButton = panel.GetControls().AddTextBox (StringTable.PrimaryButtonName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.PrimaryButtonText(), 455, 145, 100, 35);
			if (PrimaryButton != null) {
				PrimaryButton.SetFont (StringTable.ControlFont());
				PrimaryButton.SetColour (1, 1, 1, 0.8f);
				PrimaryButton.SetScale (1, 1);
				PrimaryButton.SetAlignment (TextBlock.HorizontalAlign.Center);
				PrimaryButton.SetCommand (StringTable.PrimaryButtonCommand());
			}
			else {
				T = false;
			}
			// SecondaryButtonName is passed both as the widget's name and as its text. BackButton
			// does the same below.
			SecondaryButton = panel.GetControls().AddTextBox (StringTable.SecondaryButtonName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.SecondaryButtonName(), 535, 430, 90, 35);
			if (SecondaryButton != null) {
				SecondaryButton.SetFont (StringTable.ControlFont());
				SecondaryButton.SetColour (1, 1, 1, 0.8f);
				SecondaryButton.SetScale (1, 1);
				SecondaryButton.SetAlignment (TextBlock.HorizontalAlign.Center);
				SecondaryButton.SetCommand (StringTable.SecondaryButtonCommand());
			}
			else {
				T = false;
			}
			Footer = panel.GetControls().AddTextBox (StringTable.FooterName(), Widget.CommandCode.Two, StringTable.DefaultStyle(), StringTable.Text29(), 170, 10, 300, 90);
			if (Footer != null) {
				Footer.SetFont (StringTable.ControlFont());
				Footer.SetColour (1, 1, 1, 0.8f);
				Footer.SetScale (1, 1);
				Footer.SetAlignment (TextBlock.HorizontalAlign.Center);
			}
			else {
				T = false;
			}
			Caption = panel.GetControls().AddTextBox (StringTable.CaptionName(), Widget.CommandCode.Two, StringTable.CaptionStyle(), StringTable.CaptionText(), 200, 430, 240, 35);
			if (Caption != null) {
				Caption.SetFont (StringTable.ControlFont());
				Caption.SetColour (1, 1, 1, 0.8f);
				Caption.SetScale (1, 1);
				Caption.SetAlignment (TextBlock.HorizontalAlign.Center);
			}
			else {
				T = false;
			}
			// The back and help buttons use alpha 0.7 and scale 0.9, which is lower than the 0.8
			// and 1 used by the other widgets on desktop.
			BackButton = panel.GetControls().AddTextBox (StringTable.BackButtonName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.BackButtonName(), 30, 340, 100, 35);
			if (BackButton != null) {
				BackButton.SetFont (StringTable.ControlFont());
				BackButton.SetColour (1, 1, 1, 0.7f);
				BackButton.SetScale (0.9f, 0.9f);
				BackButton.SetAlignment (TextBlock.HorizontalAlign.Center);
				BackButton.SetCommand (StringTable.BackButtonCommand());
			}
			else {
				T = false;
			}
			// Only on desktop does the help button take HelpButtonText and HelpButtonCommand. The
			// other four layouts give it its name as text and InfoButtonCommand as its command.
			HelpButton = panel.GetControls().AddTextBox (StringTable.HelpButtonName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.HelpButtonText(), 100, 145, 85, 30);
			if (HelpButton != null) {
				HelpButton.SetFont (StringTable.ControlFont());
				HelpButton.SetColour (1, 1, 1, 0.7f);
				HelpButton.SetScale (0.9f, 0.9f);
				HelpButton.SetAlignment (TextBlock.HorizontalAlign.Center);
				HelpButton.SetCommand (StringTable.HelpButtonCommand());
			}
			else {
				T = false;
			}
			// The error is logged once here, whatever the number of widgets that failed.
			if (!T) {
				Log.Error (StringTable.MissingControlsText());
				return false;
			}
			return true;
		}

		/// <summary>
		/// Follows the same steps as CreateDesktopPage but with the PhonePortrait layout and its
		/// control builder. workspace must not be null.
		/// </summary>
		public Panel CreatePhonePortraitPage (Workspace workspace)
		{
			CurrentPage = null;
			Panel.PageOptions options = new Panel.PageOptions {
				BIX = Panel.PageKind.Standard,
				BIx = 0,
				BIY = 0,
				BIy = 640,
				BIZ = 480,
				BIz = Panel.PageMode.Normal,
				BiA = false,
				Bia = false,
				BiB = false,
				BiC = StringTable.DefaultStyle(),
				BiF = null,
				BiG = null,
				Bic = StringTable.DefaultStyle(),
				BiD = StringTable.PageBackground(),
				Bib = null,
				Bie = null,
				Bif = null,
				Big = null,
				BiH = null,
				Bih = null
			};
			// Sets the workspace's layout to PhonePortrait before the panel is added.
			workspace.SetLayout (DeviceProfile.Layout.PhonePortrait);
			CurrentPage = workspace.AddPanel (StringTable.PageName(), ref options);
			if (CurrentPage == null) {
				Log.Error (StringTable.PageFailedText());
				return null;
			}

			CurrentPage.SetColour (1, 1, 1, 1);
			CurrentPage.SetScale (1, 1);
			CurrentPage.SetAlignment (TextBlock.HorizontalAlign.Left);
			CurrentPage.SetOffset (0, 0);
			if (!BuildPhonePortraitControls (CurrentPage)) {
				Log.Error (StringTable.ControlsFailedText());
			}
			CurrentPage.SetController (this);
			return CurrentPage;
		}

		/// <summary>
		/// Creates the same seven widgets with phone portrait numbers and colours. Its null
		/// handling and return rules match BuildDesktopControls.
		/// </summary>
		public bool BuildPhonePortraitControls (Panel panel)
		{
			Footer = null;
			Banner = null;
			HelpButton = null;
			PrimaryButton = null;
			SecondaryButton = null;
			Caption = null;
			BackButton = null;
			if (panel == null) {
				Log.Error (StringTable.MissingPanelText());
				return false;
			}
			bool T = true;

			// In the phone layouts the footer is drawn with colour 0,0,0 at alpha 0.7 and scale
			// 0.7 by 1, unlike the white footer on desktop.
			Footer = panel.GetControls().AddTextBox (StringTable.FooterName(), Widget.CommandCode.Two, StringTable.DefaultStyle(), StringTable.Text29(), 10, 10, 620, 90);
			if (Footer != null) {
				Footer.SetFont (StringTable.ControlFont());
				Footer.SetColour (0, 0, 0, 0.7f);
				Footer.SetScale (0.7f, 1);
				Footer.SetAlignment (TextBlock.HorizontalAlign.Center);
			}
			else {
				T = false;
			}
			Banner = panel.GetControls().AddTextBox (StringTable.BannerName(), Widget.CommandCode.Ten, StringTable.ButtonStyle(), StringTable.Text29(), 125, 145, 390, 215);
			if (Banner != null) {
				Banner.SetFont (StringTable.ControlFont());
				Banner.SetColour (1, 1, 1, 0.8f);
				Banner.SetScale (1, 1);
				Banner.SetAlignment (TextBlock.HorizontalAlign.Center);
			}
			else {
				T = false;
			}
			// Help and back buttons keep the desktop's 0.7 alpha and 0.9 scale here, but get their
			// names as text.
			HelpButton = panel.GetControls().AddTextBox (StringTable.HelpButtonName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.HelpButtonName(), 15, 430, 120, 40);
			if (HelpButton != null) {
				HelpButton.SetFont (StringTable.ControlFont());
				HelpButton.SetColour (1, 1, 1, 0.7f);
				HelpButton.SetScale (0.9f, 0.9f);
				HelpButton.SetAlignment (TextBlock.HorizontalAlign.Center);
				// The help button sends InfoButtonCommand in this layout.
				HelpButton.SetCommand (StringTable.InfoButtonCommand());
			}
			else {
				T = false;
			}
			PrimaryButton = panel.GetControls().AddTextBox (StringTable.PrimaryButtonName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.PrimaryButtonText(), 200, 380, 240, 40);
			if (PrimaryButton != null) {
				PrimaryButton.SetFont (StringTable.ControlFont());
				PrimaryButton.SetColour (1, 1, 1, 0.8f);
				PrimaryButton.SetScale (1, 1);
				PrimaryButton.SetAlignment (TextBlock.HorizontalAlign.Center);
				PrimaryButton.SetCommand (StringTable.PrimaryButtonCommand());
			}
			else {
				T = false;
			}
			SecondaryButton = panel.GetControls().AddTextBox (StringTable.SecondaryButtonName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.SecondaryButtonName(), 505, 430, 120, 40);
			if (SecondaryButton != null) {
				SecondaryButton.SetFont (StringTable.ControlFont());
				SecondaryButton.SetColour (1, 1, 1, 0.8f);
				SecondaryButton.SetScale (1, 1);
				SecondaryButton.SetAlignment (TextBlock.HorizontalAlign.Center);
				SecondaryButton.SetCommand (StringTable.SecondaryButtonCommand());
			}
			else {
				T = false;
			}
			Caption = panel.GetControls().AddTextBox (StringTable.CaptionName(), Widget.CommandCode.Two, StringTable.CaptionStyle(), StringTable.CaptionText(), 120, 380, 400, 44);
			if (Caption != null) {
				Caption.SetFont (StringTable.ControlFont());
				Caption.SetColour (1, 1, 1, 0.8f);
				Caption.SetScale (1, 1);
				Caption.SetAlignment (TextBlock.HorizontalAlign.Center);
			}
			else {
				T = false;
			}
			BackButton = panel.GetControls().AddTextBox (StringTable.BackButtonName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.BackButtonName(), 245, 430, 150, 40);
			if (BackButton != null) {
				BackButton.SetFont (StringTable.ControlFont());
				BackButton.SetColour (1, 1, 1, 0.7f);
				BackButton.SetScale (0.9f, 0.9f);
				BackButton.SetAlignment (TextBlock.HorizontalAlign.Center);
				BackButton.SetCommand (StringTable.BackButtonCommand());
			}
			else {
				T = false;
			}
			if (!T) {
				Log.Error (StringTable.MissingControlsText());
				return false;
			}
			return true;
		}

		/// <summary>
		/// Follows the same steps as CreateDesktopPage but with the PhoneLandscape layout and its
		/// control builder. workspace must not be null.
		/// </summary>
		public Panel CreatePhoneLandscapePage (Workspace workspace)
		{
			CurrentPage = null;
			Panel.PageOptions options = new Panel.PageOptions {
				BIX = Panel.PageKind.Standard,
				BIx = 0,
				BIY = 0,
				BIy = 640,
				BIZ = 480,
				BIz = Panel.PageMode.Normal,
				BiA = false,
				Bia = false,
				BiB = false,
				BiC = StringTable.DefaultStyle(),
				BiF = null,
				BiG = null,
				Bic = StringTable.DefaultStyle(),
				BiD = StringTable.PageBackground(),
				Bib = null,
				Bie = null,
				Bif = null,
				Big = null,
				BiH = null,
				Bih = null
			};
			// Sets the workspace's layout to PhoneLandscape before the panel is added.
			workspace.SetLayout (DeviceProfile.Layout.PhoneLandscape);
			CurrentPage = workspace.AddPanel (StringTable.PageName(), ref options);
			if (CurrentPage == null) {
				Log.Error (StringTable.PageFailedText());
				return null;
			}
			CurrentPage.SetColour (1, 1, 1, 1);
			CurrentPage.SetScale (1, 1);
			CurrentPage.SetAlignment (TextBlock.HorizontalAlign.Left);
			CurrentPage.SetOffset (0, 0);
			if (!BuildPhoneLandscapeControls (CurrentPage)) {
				Log.Error (StringTable.ControlsFailedText());
			}
			CurrentPage.SetController (this);
			return CurrentPage;
		}

		/// <summary>
		/// Creates the seven phone landscape widgets. Its null handling and return rules match the
		/// other builders.
		/// </summary>
		public bool BuildPhoneLandscapeControls (Panel panel)
		{
			Banner = null;
			HelpButton = null;
			PrimaryButton = null;
			SecondaryButton = null;
			Caption = null;
			Footer = null;
			BackButton = null;

			if (panel == null) {
				Log.Error (StringTable.MissingPanelText());
				return false;
			}
			bool T = true;

			// Banner here uses fractional numbers, 158.58, 120.61, 322.83 and 282.61.
			Banner = panel.GetControls().AddTextBox (StringTable.BannerName(), Widget.CommandCode.Ten, StringTable.ButtonStyle(), StringTable.Text29(), 158.58f, 120.61f, 322.83f, 282.61f);
			if (Banner != null) {
				Banner.SetFont (StringTable.ControlFont());
				Banner.SetColour (1, 1, 1, 0.8f);
				Banner.SetScale (1, 1);
				Banner.SetAlignment (TextBlock.HorizontalAlign.Center);
			}
			else {
				T = false;
			}
			HelpButton = panel.GetControls().AddTextBox (StringTable.HelpButtonName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.HelpButtonName(), 10, 420, 100, 50);
			if (HelpButton != null) {
				// Starting with this layout, buttons and the caption call SetAutoSize(true). The
				// desktop and phone portrait builders never call it.
				HelpButton.SetAutoSize (true);
				HelpButton.SetFont (StringTable.ControlFont());
				HelpButton.SetColour (1, 1, 1, 0.8f);
				HelpButton.SetScale (1, 1);
				HelpButton.SetAlignment (TextBlock.HorizontalAlign.Center);
				HelpButton.SetCommand (StringTable.InfoButtonCommand());
			}
			else {
				T = false;
			}
			// PrimaryButton and Caption below are given the same four numbers, 158.58, 420, 322.83
			// and 50.
			PrimaryButton = panel.GetControls().AddTextBox (StringTable.PrimaryButtonName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.PrimaryButtonText(), 158.58f, 420, 322.83f, 50);
			if (PrimaryButton != null) {
				PrimaryButton.SetAutoSize (true);
				PrimaryButton.SetFont (StringTable.ControlFont());
				PrimaryButton.SetColour (1, 1, 1, 0.8f);
				PrimaryButton.SetScale (1, 1);
				PrimaryButton.SetAlignment (TextBlock.HorizontalAlign.Center);
				PrimaryButton.SetCommand (StringTable.PrimaryButtonCommand());
			}
			else {
				T = false;
			}
			SecondaryButton = panel.GetControls().AddTextBox (StringTable.SecondaryButtonName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.SecondaryButtonName(), 530, 420, 100, 50);
			if (SecondaryButton != null) {
				SecondaryButton.SetAutoSize (true);
				SecondaryButton.SetFont (StringTable.ControlFont());
				SecondaryButton.SetColour (1, 1, 1, 0.8f);
				SecondaryButton.SetScale (1, 1);
				SecondaryButton.SetAlignment (TextBlock.HorizontalAlign.Center);
				SecondaryButton.SetCommand (StringTable.SecondaryButtonCommand());
			}
			else {
				T = false;
			}
			// This uses the same numbers as PrimaryButton above, with autosize on as well.
			Caption = panel.GetControls().AddTextBox (StringTable.CaptionName(), Widget.CommandCode.Two, StringTable.CaptionStyle(), StringTable.CaptionText(), 158.58f, 420, 322.83f, 50);
			if (Caption != null) {
				Caption.SetAutoSize (true);
				Caption.SetFont (StringTable.ControlFont());
				Caption.SetColour (1, 1, 1, 0.8f);
				Caption.SetScale (1, 1);
				Caption.SetAlignment (TextBlock.HorizontalAlign.Center);
			}
			else {
				T = false;
			}
			// The footer uses 0 as its second number here, where every other layout uses 10.
			Footer = panel.GetControls().AddTextBox (StringTable.FooterName(), Widget.CommandCode.Two, StringTable.DefaultStyle(), StringTable.Text29(), 120, 0, 400, 90);
			if (Footer != null) {
				Footer.SetFont (StringTable.ControlFont());
				Footer.SetColour (0, 0, 0, 0.7f);
				Footer.SetScale (0.7f, 1);
				Footer.SetAlignment (TextBlock.HorizontalAlign.Center);
			}
			else {
				T = false;
			}
			BackButton = panel.GetControls().AddTextBox (StringTable.BackButtonName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.BackButtonName(), 10, 360, 100, 50);
			if (BackButton != null) {
				BackButton.SetAutoSize (true);
				BackButton.SetFont (StringTable.ControlFont());
				BackButton.SetColour (1, 1, 1, 0.8f);
				BackButton.SetScale (1, 1);
				BackButton.SetAlignment (TextBlock.HorizontalAlign.Center);
				BackButton.SetCommand (StringTable.BackButtonCommand());
			}
			else {
				T = false;
			}
			if (!T) {
				Log.Error (StringTable.MissingControlsText());
				return false;
			}
			return true;
		}

		/// <summary>
		/// Follows the same steps as CreateDesktopPage but with the TabletPortrait layout and its
		/// control builder. workspace must not be null.
		/// </summary>
		public Panel CreateTabletPortraitPage (Workspace workspace)
		{
			CurrentPage = null;
			Panel.PageOptions options = new Panel.PageOptions {
				BIX = Panel.PageKind.Standard,
				BIx = 0,
				BIY = 0,
				BIy = 640,
				BIZ = 480,
				BIz = Panel.PageMode.Normal,
				BiA = false,
				Bia = false,
				BiB = false,
				BiC = StringTable.DefaultStyle(),
				BiF = null,
				BiG = null,
				Bic = StringTable.DefaultStyle(),
				BiD = StringTable.PageBackground(),
				Bib = null,
				Bie = null,
				Bif = null,
				Big = null,
				BiH = null,
				Bih = null
			};
			// Sets the workspace's layout to TabletPortrait before the panel is added.
			workspace.SetLayout (DeviceProfile.Layout.TabletPortrait);
			CurrentPage = workspace.AddPanel (StringTable.PageName(), ref options);
			if (CurrentPage == null) {
				Log.Error (StringTable.PageFailedText());
				return null;
			}
			CurrentPage.SetColour (1, 1, 1, 1);
			CurrentPage.SetScale (1, 1);
			CurrentPage.SetAlignment (TextBlock.HorizontalAlign.Left);
			CurrentPage.SetOffset (0, 0);
			if (!BuildTabletPortraitControls (CurrentPage)) {
				Log.Error (StringTable.ControlsFailedText());
			}
			CurrentPage.SetController (this);
			return CurrentPage;
		}

		/// <summary>
		/// Creates the seven tablet portrait widgets. Its null handling and return rules match the
		/// other builders.
		/// </summary>
		public bool BuildTabletPortraitControls (Panel panel)
		{
			Footer = null;
			Banner = null;
			HelpButton = null;
			PrimaryButton = null;
			SecondaryButton = null;
			Caption = null;
			BackButton = null;
			if (panel == null) {
				Log.Error (StringTable.MissingPanelText());
				return false;
			}
			bool T = true;

			Footer = panel.GetControls().AddTextBox (StringTable.FooterName(), Widget.CommandCode.Two, StringTable.DefaultStyle(), StringTable.Text29(), 90, 10, 460, 70);
			if (Footer != null) {
				Footer.SetFont (StringTable.ControlFont());
				Footer.SetColour (0, 0, 0, 0.8f);
				// In both tablet layouts the footer uses alpha 0.8 and scale 1 by 1.3, unlike the
				// 0.7 by 1 scale in the phone layouts.
				Footer.SetScale (1, 1.3f);
				Footer.SetAlignment (TextBlock.HorizontalAlign.Center);
			}
			else {
				T = false;
			}
			Banner = panel.GetControls().AddTextBox (StringTable.BannerName(), Widget.CommandCode.Ten, StringTable.ButtonStyle(), StringTable.Text29(), 120, 145, 400, 215);
			if (Banner != null) {
				Banner.SetFont (StringTable.ControlFont());
				Banner.SetColour (1, 1, 1, 0.8f);
				Banner.SetScale (1, 1);
				Banner.SetAlignment (TextBlock.HorizontalAlign.Center);
			}
			else {
				T = false;
			}
			// In the tablet and phone landscape builders every button uses alpha 0.8 and scale 1,
			// unlike the 0.7 and 0.9 on desktop and phone portrait.
			HelpButton = panel.GetControls().AddTextBox (StringTable.HelpButtonName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.HelpButtonName(), 10, 440, 120, 30);
			if (HelpButton != null) {
				HelpButton.SetAutoSize (true);
				HelpButton.SetFont (StringTable.ControlFont());
				HelpButton.SetColour (1, 1, 1, 0.8f);
				HelpButton.SetScale (1, 1);
				HelpButton.SetAlignment (TextBlock.HorizontalAlign.Center);
				HelpButton.SetCommand (StringTable.InfoButtonCommand());
			}
			else {
				T = false;
			}
			PrimaryButton = panel.GetControls().AddTextBox (StringTable.PrimaryButtonName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.PrimaryButtonText(), 240, 380, 160, 30);
			if (PrimaryButton != null) {
				PrimaryButton.SetAutoSize (true);
				PrimaryButton.SetFont (StringTable.ControlFont());
				PrimaryButton.SetColour (1, 1, 1, 0.8f);
				PrimaryButton.SetScale (1, 1);
				PrimaryButton.SetAlignment (TextBlock.HorizontalAlign.Center);
				PrimaryButton.SetCommand (StringTable.PrimaryButtonCommand());
			}
			else {
				T = false;
			}
			SecondaryButton = panel.GetControls().AddTextBox (StringTable.SecondaryButtonName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.SecondaryButtonName(), 510, 440, 120, 30);
			if (SecondaryButton != null) {
				SecondaryButton.SetAutoSize (true);
				SecondaryButton.SetFont (StringTable.ControlFont());
				SecondaryButton.SetColour (1, 1, 1, 0.8f);
				SecondaryButton.SetScale (1, 1);
				SecondaryButton.SetAlignment (TextBlock.HorizontalAlign.Center);
				SecondaryButton.SetCommand (StringTable.SecondaryButtonCommand());
			}
			else {
				T = false;
			}
			Caption = panel.GetControls().AddTextBox (StringTable.CaptionName(), Widget.CommandCode.Two, StringTable.CaptionStyle(), StringTable.CaptionText(), 120, 380, 400, 30);
			if (Caption != null) {
				Caption.SetAutoSize (true);
				Caption.SetFont (StringTable.ControlFont());
				Caption.SetColour (1, 1, 1, 0.8f);
				Caption.SetScale (1, 1);
				Caption.SetAlignment (TextBlock.HorizontalAlign.Center);
			}
			else {
				T = false;
			}
			BackButton = panel.GetControls().AddTextBox (StringTable.BackButtonName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.BackButtonName(), 260, 440, 120, 30);
			if (BackButton != null) {
				BackButton.SetAutoSize (true);
				BackButton.SetFont (StringTable.ControlFont());
				BackButton.SetColour (1, 1, 1, 0.8f);
				BackButton.SetScale (1, 1);
				BackButton.SetAlignment (TextBlock.HorizontalAlign.Center);
				BackButton.SetCommand (StringTable.BackButtonCommand());
			}
			else {
				T = false;
			}
			if (!T) {
				Log.Error (StringTable.MissingControlsText());
				return false;
			}
			return true;
		}

		/// <summary>
		/// Follows the same steps as CreateDesktopPage but with the TabletLandscape layout and its
		/// control builder. workspace must not be null.
		/// </summary>
		public Panel CreateTabletLandscapePage (Workspace workspace)
		{
			CurrentPage = null;
			Panel.PageOptions options = new Panel.PageOptions {
				BIX = Panel.PageKind.Standard,
				BIx = 0,
				BIY = 0,
				BIy = 640,
				BIZ = 480,
				BIz = Panel.PageMode.Normal,
				BiA = false,
				Bia = false,
				BiB = false,
				BiC = StringTable.DefaultStyle(),
				BiF = null,
				BiG = null,
				Bic = StringTable.DefaultStyle(),
				BiD = StringTable.PageBackground(),
				Bib = null,
				Bie = null,
				Bif = null,
				Big = null,
				BiH = null,
				Bih = null
			};
			// Sets the workspace's layout to TabletLandscape before the panel is added.
			workspace.SetLayout (DeviceProfile.Layout.TabletLandscape);
			CurrentPage = workspace.AddPanel (StringTable.PageName(), ref options);
			if (CurrentPage == null) {
				Log.Error (StringTable.PageFailedText());
				return null;
			}
			CurrentPage.SetColour (1, 1, 1, 1);
			CurrentPage.SetScale (1, 1);
			CurrentPage.SetAlignment (TextBlock.HorizontalAlign.Left);
			CurrentPage.SetOffset (0, 0);
			if (!BuildTabletLandscapeControls (CurrentPage)) {
				Log.Error (StringTable.ControlsFailedText());
			}
			CurrentPage.SetController (this);
			return CurrentPage;
		}

		/// <summary>
		/// Creates the seven tablet landscape widgets. Its null handling and return rules match the
		/// other builders.
		/// </summary>
		public bool BuildTabletLandscapeControls (Panel panel)
		{
			Footer = null;
			Banner = null;
			HelpButton = null;
			PrimaryButton = null;
			SecondaryButton = null;
			Caption = null;
			BackButton = null;

			if (panel == null) {
				Log.Error (StringTable.MissingPanelText());
				return false;
			}
			bool T = true;

			Footer = panel.GetControls().AddTextBox (StringTable.FooterName(), Widget.CommandCode.Two, StringTable.DefaultStyle(), StringTable.Text29(), 140, 10, 360, 90);
			if (Footer != null) {
				Footer.SetFont (StringTable.ControlFont());
				Footer.SetColour (0, 0, 0, 0.8f);
				Footer.SetScale (1, 1.3f);
				Footer.SetAlignment (TextBlock.HorizontalAlign.Center);
			}
			else {
				T = false;
			}
			// The banner's numbers, 158.59, 125, 322.83 and 282.61, are close to those in phone
			// landscape but not equal.
			Banner = panel.GetControls().AddTextBox (StringTable.BannerName(), Widget.CommandCode.Ten, StringTable.ButtonStyle(), StringTable.Text29(), 158.59f, 125, 322.83f, 282.61f);
			if (Banner != null) {
				Banner.SetFont (StringTable.ControlFont());
				Banner.SetColour (1, 1, 1, 0.8f);
				Banner.SetScale (1, 1);
				Banner.SetAlignment (TextBlock.HorizontalAlign.Center);
			}
			else {
				T = false;
			}
			HelpButton = panel.GetControls().AddTextBox (StringTable.HelpButtonName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.HelpButtonName(), 15, 435, 100, 35);
			if (HelpButton != null) {
				HelpButton.SetAutoSize (true);
				HelpButton.SetFont (StringTable.ControlFont());
				HelpButton.SetColour (1, 1, 1, 0.8f);
				HelpButton.SetScale (1, 1);
				HelpButton.SetAlignment (TextBlock.HorizontalAlign.Center);
				HelpButton.SetCommand (StringTable.InfoButtonCommand());
			}
			else {
				T = false;
			}
			// PrimaryButton uses 236.8 and 166.41 here, while Caption below uses 158.59 and 322.83
			// with the same 435 and 35.
			PrimaryButton = panel.GetControls().AddTextBox (StringTable.PrimaryButtonName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.PrimaryButtonText(), 236.8f, 435, 166.41f, 35);
			if (PrimaryButton != null) {
				PrimaryButton.SetAutoSize (true);
				PrimaryButton.SetFont (StringTable.ControlFont());
				PrimaryButton.SetColour (1, 1, 1, 0.8f);
				PrimaryButton.SetScale (1, 1);
				PrimaryButton.SetAlignment (TextBlock.HorizontalAlign.Center);
				PrimaryButton.SetCommand (StringTable.PrimaryButtonCommand());
			}
			else {
				T = false;
			}
			SecondaryButton = panel.GetControls().AddTextBox (StringTable.SecondaryButtonName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.SecondaryButtonName(), 525, 435, 100, 35);
			if (SecondaryButton != null) {
				SecondaryButton.SetAutoSize (true);
				SecondaryButton.SetFont (StringTable.ControlFont());
				SecondaryButton.SetColour (1, 1, 1, 0.8f);
				SecondaryButton.SetScale (1, 1);
				SecondaryButton.SetAlignment (TextBlock.HorizontalAlign.Center);
				SecondaryButton.SetCommand (StringTable.SecondaryButtonCommand());
			}
			else {
				T = false;
			}
			Caption = panel.GetControls().AddTextBox (StringTable.CaptionName(), Widget.CommandCode.Two, StringTable.CaptionStyle(), StringTable.CaptionText(), 158.59f, 435, 322.83f, 35);
			if (Caption != null) {
				Caption.SetAutoSize (true);
				Caption.SetFont (StringTable.ControlFont());
				Caption.SetColour (1, 1, 1, 0.8f);
				Caption.SetScale (1, 1);
				Caption.SetAlignment (TextBlock.HorizontalAlign.Center);
			}
			else {
				T = false;
			}
			BackButton = panel.GetControls().AddTextBox (StringTable.BackButtonName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.BackButtonName(), 15, 390, 100, 35);
			if (BackButton != null) {
				BackButton.SetAutoSize (true);
				BackButton.SetFont (StringTable.ControlFont());
				BackButton.SetColour (1, 1, 1, 0.8f);
				BackButton.SetScale (1, 1);
				BackButton.SetAlignment (TextBlock.HorizontalAlign.Center);
				BackButton.SetCommand (StringTable.BackButtonCommand());
			}
			else {
				T = false;
			}
			if (!T) {
				Log.Error (StringTable.MissingControlsText());
				return false;
			}
			return true;
		}
		/// <summary>
		/// Clears every reference this screen holds, and the constructors call it first. It calls
		/// nothing on the widgets, the panel or the workspace. It only drops the fields, so Hover
		/// and later builds start from nulls.
		/// </summary>
		public override void A()
		{
			// The root and page are cleared along with the widgets, so after this call both
			// BuildRoot and a page builder must run before the screen has a panel again.
			CurrentRoot = null;
			CurrentPage = null;

			Banner = null;
			PrimaryButton = null;
			SecondaryButton = null;
			Footer = null;
			Caption = null;
			BackButton = null;
			HelpButton = null;
		}
	}
}
