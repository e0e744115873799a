/*
 * Builds a lobby form screen in one of several device layouts and keeps a public reference to
 * every widget it creates. Construction clears all references through A(), binds a screen context
 * when one is given, and copies the host's device profile into Device. A(GuiManager) starts the
 * build by calling CreateRoot, which creates a workspace and picks one of five Build...Panel
 * methods from the manager's layout, using the desktop builder when none matches. Each panel
 * builder sets the workspace layout, adds and styles the main panel, fills it through the matching
 * Build...Controls method and then makes this screen the panel's owner. ApplyLayout reruns only a
 * controls builder on a given panel, and every controls builder first nulls the thirteen widget
 * fields so they only ever point at widgets from the latest build.
 */
using App.Sessions;
using App.Toolkit;
using App.Screens2;
using Core;
using DeviceProfile = Core.DeviceProfile;
using Resources;
namespace App.Screens
{
	/// <summary>
	/// Derives from ScreenBase and overrides its A, a and A(...) hooks; among these, only A() and
	/// A(GuiManager) do any work here, while the rest are empty or return false.
	/// </summary>
	public class LobbyViewLayout : ScreenBase
	{
		/// <summary>
		/// Profile of the bound host; reset to null at the start of each constructor and filled
		/// only once a host is known.
		/// </summary>
		public DeviceProfile Device;
		/// <summary>
		/// Workspace from the last CreateRoot call; CreateRoot clears it first and assigns it only
		/// after a workspace was created, so a failed call leaves it null rather than holding an
		/// earlier workspace.
		/// </summary>
		public Workspace Root;
		/// <summary>
		/// Panel from the most recent Build...Panel call; each panel builder nulls it first, so it
		/// stays null when AddPanel returns null.
		/// </summary>
		public Panel MainPanel;
		/// <summary>
		/// Header through StatusText are the thirteen widget references; every controls builder
		/// nulls all of them and then assigns each from its own AddTextBox call, so after a partly
		/// failed build any of them may be null.
		/// </summary>
		public Widget Header;
		public Widget Icon;
		public Widget NameLabel;
		public Widget NameField;
		public Widget NameHint;
		public Widget EmailLabel;
		public Widget EmailField;
		public Widget PhoneLabel;
		public Widget PhoneField;
		public Widget SubmitButton;
		public Widget CancelButton;
		public Widget HelpButton;
		public Widget StatusText;
		/// <summary>
		/// The manager and context go to the base constructor before any field of this class is
		/// touched.
		/// </summary>
		public LobbyViewLayout(GuiManager d, ScreenContext e) : base(d, e) 
		{
			// A() clears every other reference but not Device, which is why Device is reset on its
			// own line here.
			Device = null;

			// Runs before binding so that the panel and widget fields start empty; the override at
			// the end of the class sets them all to null.
			this.A();

			// A null context is allowed here and simply skips binding, whereas BindContext itself
			// asserts a non-null context with a host.
			if (e != null)
			{
				this.BindContext(e);
			}

			// After a bind, Host was just read from the context and this repeats the profile copy
			// BindContext made; without a context, Device is filled only if Host is already
			// non-null at this point.
			if (Host != null)
			{
				Device = Host.Profile;
			}
		}
		/// <summary>
		/// Follows the same sequence as the two-argument constructor, for a base built from the
		/// context alone.
		/// </summary>
		public LobbyViewLayout(ScreenContext d) : base(d) 
		{
			Device = null;

			this.A();

			// As in the other constructor, binding happens only for a non-null context, so Device
			// can remain null after construction.
			if (d != null)
			{
				this.BindContext(d);
			}

			if (Host != null)
			{
				Device = Host.Profile;
			}
		}
		/// <summary>
		/// Binds this screen to a context: the base binding runs first, then the host is read from
		/// the context and its profile cached in Device.
		/// </summary>
		public void BindContext(ScreenContext d)
		{
			// Precondition: both the context and its host must be non-null; if execution continues
			// past a failed assertion, calling GetHost on a null context or reading Profile on a
			// null host throws NullReferenceException.
			Log.Assert(d != null && d.GetHost() != null, StringTable.Text29());

			// The base binding runs before Host and Device are set, so those two always end up
			// taken from d, not from anything the base call leaves behind.
			base.BindContext(d);

			Host = d.GetHost();
			// Device is derived from the host just stored, so the two always refer to the same
			// host after a bind.
			Device = Host.Profile;
		}
		/// <summary>
		/// Binds the context and then attaches the input event with this screen, returning whatever
		/// Attach reports.
		/// </summary>
		public bool BindWithHandler(ScreenContext d, InputEvent e)
		{
			// Only the context is checked here; BindContext asserts it again together with its
			// host.
			Log.Assert(d != null, StringTable.Text29());
			
			this.BindContext(d);

			// Attach runs after binding, so by then Host and Device already reflect d.
			return d.Attach(e, this);
		}
		/// <summary>
		/// Empty override; this screen does nothing on this hook.
		/// </summary>
		public override void A(object d)
		{
			
		}
		/// <summary>
		/// Empty override; this screen does nothing on this hook.
		/// </summary>
		public override void a()
		{
		}
		/// <summary>
		/// Empty override; the message is not read.
		/// </summary>
		public override void A(Message d)
		{
		}
		/// <summary>
		/// Returns false for every widget and request and leaves both untouched.
		/// </summary>
		public override bool A(Widget d, Widget.PendingRequest e)
		{
			return false;
		}
		/// <summary>
		/// Builds the screen for a manager; it returns true only when CreateRoot produced a
		/// workspace.
		/// </summary>
		public override bool A(GuiManager d)
		{
			// A null manager is logged and reported as failure before any field is touched, so
			// Root keeps its previous value in this case.
			if (d == null)
			{
				Log.Error(StringTable.ErrorNoManager());
				return false;
			}

			// The manager's own view factory is passed in; if it is null, CreateRoot asks the
			// manager again and fails with its own error. Panel or control failures inside
			// CreateRoot do not make this return false, since only the workspace result is
			// checked.
			if (this.CreateRoot(d, d.GetViewFactory()) == null)
			{
				return false;
			}

			return true;
		}
		/// <summary>
		/// Creates the root workspace with the given factory or the manager's, then builds the
		/// panel for the manager's current layout; it returns the workspace, or null when the
		/// manager, the factory or the workspace is missing.
		/// </summary>
		public Workspace CreateRoot(GuiManager d, ViewFactory e)
		{
			// Cleared first so every early return below leaves Root null instead of an earlier
			// workspace.
			Root = null;

			if (d == null)
			{
				Log.Error(StringTable.ErrorNoManager());
				return null;
			}

			ViewFactory f;

			// A caller-supplied factory takes priority; the manager's factory is consulted only
			// when e is null, and only then is a null factory an error.
			if (e != null)
			{
				f = e;
			}
			else
			{
				f = d.GetViewFactory();

				if (f == null)
				{
					Log.Error(StringTable.ErrorNoViewFactory());
					return null;
				}
			}

			// The name comes from the string table, so every call requests a workspace under the
			// same name.
			Workspace g = f.CreateWorkspace(StringTable.WorkspaceName());

			if (g != null)
			{
				// h records whether a panel builder has run, so the desktop builder at the end
				// runs only when the layout matched none of the checks.
				bool h = false;
				// The manager's layout is stored on the workspace first; each panel builder then
				// calls SetLayout again with its own value, and for the Default case the desktop
				// builder stores DeviceProfile.Layout.Desktop, replacing the value set here.
				g.SetLayout(d.GetLayout());

				// GetLayout is read again for every comparison instead of once into a local, and
				// the checks are separate ifs rather than else-ifs.
				if (d.GetLayout() == DeviceProfile.Layout.Default)
				{
					this.BuildDesktopPanel(g);
					h = true;
				}

				if (d.GetLayout() == DeviceProfile.Layout.PhonePortrait)
				{
					this.BuildPhonePortraitPanel(g);
					h = true;
				}

				if (d.GetLayout() == DeviceProfile.Layout.PhoneLandscape)
				{
					this.BuildPhoneLandscapePanel(g);
					h = true;
				}

				if (d.GetLayout() == DeviceProfile.Layout.TabletPortrait)
				{
					this.BuildTabletPortraitPanel(g);
					h = true;
				}

				if (d.GetLayout() == DeviceProfile.Layout.TabletLandscape)
				{
					this.BuildTabletLandscapePanel(g);
					h = true;
				}

				if (h == false && d.GetLayout() == DeviceProfile.Layout.TabletPortrait)
				{
					this.BuildPhonePortraitPanel(g);
					h = true;
				}

				if (h == false && d.GetLayout() == DeviceProfile.Layout.TabletLandscape)
				{
					this.BuildPhoneLandscapePanel(g);
					h = true;
				}

				// Catches any layout value that matched none of the comparisons above and gives it
				// the desktop panel.
				if (h == false)
				{
					this.BuildDesktopPanel(g);
					h = true;
				}
			}
			else
			{
				Log.Error(StringTable.ErrorNoWorkspace());
				return null;
			}

			// The panel builders' results are not checked, so Root is set and returned whenever
			// the workspace exists, even if AddPanel failed and MainPanel is null.
			Root = g;

			return g;
		}
		/// <summary>
		/// Rebuilds only the controls of an existing panel for layout d, with the same five-way
		/// choice and desktop default as CreateRoot; no workspace or panel is created and no layout
		/// is stored.
		/// </summary>
		public bool ApplyLayout(DeviceProfile.Layout d, Panel e)
		{
			// A null panel is logged and returns false before any widget field is reset.
			if(e == null)	
			{
				Log.Info((Log.LogEntry)null);
				return false;
			}

			// f only records that some builder ran; the builders' own success results are not
			// passed back, so this returns true whenever e is non-null.
			bool f = false;

			if (d == DeviceProfile.Layout.Default)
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

			if (f == false && d == DeviceProfile.Layout.TabletPortrait)
			{
				this.BuildPhonePortraitControls(e);
				f = true;
			}

			if (f == false && d == DeviceProfile.Layout.TabletLandscape)
			{
				this.BuildPhoneLandscapeControls(e);
				f = true;
			}

			if (f == false)
			{
				this.BuildDesktopControls(e);
				f = true;
			}

			return f;
		}
		/// <summary>
		/// Desktop panel builder; the five panel builders differ only in their page options, the
		/// layout stored on the workspace and the controls builder they call. Of the five option
		/// sets, only this one fills Big and BiH, from PanelTitle and PanelSubtitle; the others
		/// leave them null. Its BIY and BIZ are 30 and 450, against 50/480, 55/480, 35/445 and
		/// 40/480 in the phone and tablet builders.
		/// </summary>
		public Panel BuildDesktopPanel(Workspace d)
		{
			// Cleared first so a failed AddPanel leaves MainPanel null.
			MainPanel = null;

			// The options are passed by ref to AddPanel, so AddPanel may change them; e is not
			// read again afterwards.
			Panel.PageOptions e = new Panel.PageOptions
			{
				BIX = Panel.PageKind.Standard,
				BIx = 0.0f,
				BIY = 30.0f,
				BIy = 640.0f,
				BIZ = 450.0f,
				BIz = Panel.PageMode.Normal,
				BiA = true,
				Bia = false,
				BiB = true,
				BiC = StringTable.ButtonStyle(),
				BiF = StringTable.ButtonStyle(),
				BiG = null,
				Bic = StringTable.LabelStyle(),
				BiD = StringTable.DefaultFont(),
				Bib = StringTable.WorkspaceName(),
				Bie = StringTable.PanelBackground(),
				Bif = null,
				Big = StringTable.PanelTitle(),
				BiH = StringTable.PanelSubtitle(),
				Bih = null
			};

			// Stores Desktop on the workspace before the panel is added, replacing whatever layout
			// CreateRoot set.
			d.SetLayout(DeviceProfile.Layout.Desktop);

			MainPanel = d.AddPanel(StringTable.MainPanelName(), ref e);

			if (MainPanel == null)
			{
				Log.Error(StringTable.ErrorNoPanel());
				return null;
			}

			// White at 0.7 alpha, unit scale, centred, zero offset; all five panel builders use
			// exactly these values.
			MainPanel.SetColour(1, 1, 1, 0.7f);
			MainPanel.SetScale(1, 1);
			MainPanel.SetAlignment(TextBlock.HorizontalAlign.Center);
			MainPanel.SetOffset(0.0f, 0.0f);

			// A control build failure is only logged; the panel is still owned and returned, so
			// callers get a non-null panel whose widget fields may be partly null.
			if (this.BuildDesktopControls(MainPanel) == false)
			{
				Log.Error(StringTable.ErrorControlsFailed());
			}

			// Ownership is set after the controls are built, and also when that build failed.
			MainPanel.SetOwner(this);

			return MainPanel;
		}
		/// <summary>
		/// Builds the thirteen desktop widgets on d and stores each in its field; every control is
		/// attempted even after an earlier one fails, and failures are gathered in one flag and
		/// reported once at the end.
		/// </summary>
		public bool BuildDesktopControls(Panel d)
		{
			// All widget fields are nulled before the parent check, so a failed or partial build
			// never leaves widgets from an earlier layout in these fields.
			Header = null;
			Icon = null;
			NameLabel = null;
			NameField = null;
			NameHint = null;
			EmailLabel = null;
			EmailField = null;
			PhoneLabel = null;
			PhoneField = null;
			SubmitButton = null;
			CancelButton = null;
			HelpButton = null;
			StatusText = null;
			
			// With no parent nothing is added and every widget field stays null.
			if (d == null)
			{
				Log.Error(StringTable.ErrorNoParent());
				return false;
			}
			
			// Stays true only if every AddTextBox call returns a widget; a null result clears it
			// but does not stop the remaining controls.
			bool _LayoutLoopSucceeded = true;

			// Each control gets a name, a command code, a style, initial text and four numbers.
			// Here 65 + 510 / 2 = 320, half of the 640 in this layout's page options, and the same
			// holds for the icon (300 + 40 / 2) and the submit button (217.5 + 205 / 2).
			Header = d.GetControls().AddTextBox(StringTable.HeaderName(), Widget.CommandCode.One, StringTable.HeaderStyle(), StringTable.Text29(), 65.0f, 35.0f, 510.0f, 150.0f);

			// Styling is applied only to a widget that was created; a null widget just clears the
			// flag.
			if(Header != null)
			{
				Header.SetFont(StringTable.DefaultFont());
				Header.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
				Header.SetScale(1.0f, 1.0f);
				Header.SetAlignment(TextBlock.HorizontalAlign.Center);
			}
			else 
			{
				_LayoutLoopSucceeded = false;
			}

			Icon = d.GetControls().AddTextBox(StringTable.IconName(), Widget.CommandCode.Two, StringTable.IconStyle(), StringTable.Text29(), 300.0f, 40.0f, 40.0f, 45.0f);

			if(Icon != null)
			{
				Icon.SetFont(StringTable.DefaultFont());
				Icon.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
				Icon.SetScale(1.0f, 1.0f);
				Icon.SetAlignment(TextBlock.HorizontalAlign.Center);
			}
			else 
			{
				_LayoutLoopSucceeded = false;
			}

			// The label is right aligned and ends at 79 + 131 = 210, five short of the name
			// field's 215, so its text sits against the field.
			NameLabel = d.GetControls().AddTextBox(StringTable.NameLabelName(), Widget.CommandCode.Two, StringTable.LabelStyle(), StringTable.NameLabelText(), 79.0f, 95.0f, 131.0f, 30.0f);

			if(NameLabel != null)
			{
				NameLabel.SetFont(StringTable.DefaultFont());
				NameLabel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
				NameLabel.SetScale(1.0f, 1.0f);
				NameLabel.SetAlignment(TextBlock.HorizontalAlign.Right);
				// In this layout the name and email labels, the hint, both phone controls and the
				// three buttons get tooltips; the header, icon, fields and status text do not.
				NameLabel.SetTooltip(StringTable.NameLabelTip());
			}
			else 
			{
				_LayoutLoopSucceeded = false;
			}

			NameField = d.GetControls().AddTextBox(StringTable.NameFieldName(), Widget.CommandCode.Two, StringTable.FieldStyle(), StringTable.Text29(), 215.0f, 95.0f, 215.0f, 30.0f);

			if(NameField != null)
			{
				NameField.SetFont(StringTable.DefaultFont());
				NameField.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
				NameField.SetScale(1.0f, 1.0f);
				NameField.SetAlignment(TextBlock.HorizontalAlign.Center);
			}
			else 
			{
				_LayoutLoopSucceeded = false;
			}

			NameHint = d.GetControls().AddTextBox(StringTable.NameHintName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.NameHintText(), 455.0f, 95.0f, 105.0f, 30.0f);

			if(NameHint != null)
			{
				NameHint.SetFont(StringTable.DefaultFont());
				NameHint.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
				NameHint.SetScale(1.0f, 1.0f);
				NameHint.SetAlignment(TextBlock.HorizontalAlign.Center);
				NameHint.SetTooltip(StringTable.NameHintTip());
			}
			else 
			{
				_LayoutLoopSucceeded = false;
			}

			// Same pattern as the name row one step lower: 75 + 135 = 210, again five short of the
			// email field at 215.
			EmailLabel = d.GetControls().AddTextBox(StringTable.EmailLabelName(), Widget.CommandCode.Two, StringTable.LabelStyle(), StringTable.EmailLabelText(), 75.0f, 140.0f, 135.0f, 30.0f);

			if(EmailLabel != null)
			{
				EmailLabel.SetFont(StringTable.DefaultFont());
				EmailLabel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
				EmailLabel.SetScale(1.0f, 1.0f);
				EmailLabel.SetAlignment(TextBlock.HorizontalAlign.Right);
				EmailLabel.SetTooltip(StringTable.EmailLabelTip());
			}
			else 
			{
				_LayoutLoopSucceeded = false;
			}

			EmailField = d.GetControls().AddTextBox(StringTable.EmailFieldName(), Widget.CommandCode.Two, StringTable.FieldStyle(), StringTable.Text29(), 215.0f, 140.0f, 120.0f, 30.0f);

			if(EmailField != null)
			{
				EmailField.SetFont(StringTable.DefaultFont());
				EmailField.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
				EmailField.SetScale(1.0f, 1.0f);
				EmailField.SetAlignment(TextBlock.HorizontalAlign.Center);
			}
			else 
			{
				_LayoutLoopSucceeded = false;
			}

			PhoneLabel = d.GetControls().AddTextBox(StringTable.PhoneLabelName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.PhoneLabelText(), 375.0f, 140.0f, 55.0f, 30.0f);

			if(PhoneLabel != null)
			{
				PhoneLabel.SetFont(StringTable.DefaultFont());
				PhoneLabel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
				PhoneLabel.SetScale(1.0f, 1.0f);
				PhoneLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
				PhoneLabel.SetTooltip(StringTable.PhoneLabelTip());
			}
			else 
			{
				_LayoutLoopSucceeded = false;
			}

			PhoneField = d.GetControls().AddTextBox(StringTable.PhoneFieldName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.PhoneFieldText(), 455.0f, 140.0f, 105.0f, 30.0f);

			if(PhoneField != null)
			{
				PhoneField.SetFont(StringTable.DefaultFont());
				PhoneField.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
				PhoneField.SetScale(1.0f, 1.0f);
				PhoneField.SetAlignment(TextBlock.HorizontalAlign.Center);
				PhoneField.SetTooltip(StringTable.PhoneFieldTip());
			}
			else 
			{
				_LayoutLoopSucceeded = false;
			}

			SubmitButton = d.GetControls().AddTextBox(StringTable.SubmitButtonName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.SubmitButtonText(), 217.5f, 225.0f, 205.0f, 35.0f);

			if(SubmitButton != null)
			{
				SubmitButton.SetFont(StringTable.DefaultFont());
				SubmitButton.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
				SubmitButton.SetScale(1.0f, 1.0f);
				SubmitButton.SetAlignment(TextBlock.HorizontalAlign.Center);
				SubmitButton.SetTooltip(StringTable.SubmitButtonTip());
			}
			else 
			{
				_LayoutLoopSucceeded = false;
			}

			// Cancel and help mirror each other: cancel starts 10 in from 0 and help ends at 570 +
			// 60 = 630, 10 short of 640.
			CancelButton = d.GetControls().AddTextBox(StringTable.CancelButtonName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.CancelButtonName(), 10.0f, 405.0f, 60.0f, 35.0f);

			if(CancelButton != null)
			{
				// Only in this layout do cancel and help keep their aspect; cancel is also scaled
				// to 0.9 while help stays at 1.
				CancelButton.SetKeepAspect(true);
				CancelButton.SetFont(StringTable.DefaultFont());
				CancelButton.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
				CancelButton.SetScale(0.9f, 0.9f);
				CancelButton.SetAlignment(TextBlock.HorizontalAlign.Center);
				CancelButton.SetTooltip(StringTable.CancelButtonTip());
			}
			else 
			{
				_LayoutLoopSucceeded = false;
			}

			HelpButton = d.GetControls().AddTextBox(StringTable.HelpButtonName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.HelpButtonText(), 570.0f, 405.0f, 60.0f, 35.0f);

			if(HelpButton != null)
			{
				HelpButton.SetKeepAspect(true);
				HelpButton.SetFont(StringTable.DefaultFont());
				HelpButton.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
				HelpButton.SetScale(1.0f, 1.0f);
				HelpButton.SetAlignment(TextBlock.HorizontalAlign.Center);
				HelpButton.SetTooltip(StringTable.HelpButtonTip());
			}
			else 
			{
				_LayoutLoopSucceeded = false;
			}

			// The status text sits on the email row at 140, from 345 to 365, between the email
			// field ending at 215 + 120 = 335 and the phone label starting at 375.
			StatusText = d.GetControls().AddTextBox(StringTable.StatusTextName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.Text20(), 345.0f, 140.0f, 20.0f, 30.0f);

			if(StatusText != null)
			{
				StatusText.SetFont(StringTable.DefaultFont());
				StatusText.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
				StatusText.SetScale(1.0f, 1.0f);
				StatusText.SetAlignment(TextBlock.HorizontalAlign.Center);
			}
			else 
			{
				_LayoutLoopSucceeded = false;
			}

			// One error is logged however many controls failed, and false is returned; widgets
			// that were created stay on the panel and in their fields.
			if (_LayoutLoopSucceeded == false)
			{
				Log.Error(StringTable.ErrorLayoutFailed());
				return false;
			}

			return true;
		}
		/// <summary>
		/// Phone portrait panel: the same steps as the desktop builder, with its own page options
		/// (50 and 480), PhonePortrait stored on the workspace and the phone portrait controls.
		/// </summary>
		public Panel BuildPhonePortraitPanel(Workspace d)
		{
			MainPanel = null;

			Panel.PageOptions e = new Panel.PageOptions
			{
				BIX = Panel.PageKind.Standard,
				BIx = 0.0f,
				BIY = 50.0f,
				BIy = 640.0f,
				BIZ = 480.0f,
				BIz = Panel.PageMode.Normal,
				BiA = true,
				Bia = false,
				BiB = true,
				BiC = StringTable.ButtonStyle(),
				BiF = StringTable.ButtonStyle(),
				BiG = null,
				Bic = StringTable.LabelStyle(),
				BiD = StringTable.DefaultFont(),
				Bib = StringTable.WorkspaceName(),
				Bie = StringTable.PanelBackground(),
				Bif = null,
				Big = null,
				BiH = null,
				Bih = null
			};

			d.SetLayout(DeviceProfile.Layout.PhonePortrait);

			MainPanel = d.AddPanel(StringTable.MainPanelName(), ref e);

			if (MainPanel == null)
			{
				Log.Error(StringTable.ErrorNoPanel());
				return null;
			}

			MainPanel.SetColour(1, 1, 1, 0.7f);
			MainPanel.SetScale(1, 1);
			MainPanel.SetAlignment(TextBlock.HorizontalAlign.Center);
			MainPanel.SetOffset(0.0f, 0.0f);

			// As in every panel builder, a control failure is logged but the panel is still owned
			// and returned.
			if (this.BuildPhonePortraitControls(MainPanel) == false)
			{
				Log.Error(StringTable.ErrorControlsFailed());
			}

			MainPanel.SetOwner(this);

			return MainPanel;
		}
		/// <summary>
		/// Phone portrait variant: most controls are stacked in one centred column with wide boxes
		/// such as the 600-unit name field, and auto size is turned on for the hint, the phone
		/// field and the three buttons.
		/// </summary>
		public bool BuildPhonePortraitControls(Panel d)
		{
			Header = null;
			Icon = null;
			NameLabel = null;
			NameField = null;
			NameHint = null;
			EmailLabel = null;
			EmailField = null;
			PhoneLabel = null;
			PhoneField = null;
			SubmitButton = null;
			CancelButton = null;
			HelpButton = null;
			StatusText = null;

			if (d == null)
			{
				Log.Error(StringTable.ErrorNoParent());
				return false;
			}

			// Same failure flag as in every controls builder: cleared by any null widget, checked
			// once after all thirteen.
			bool _LayoutLoopSucceeded = true;

			// The header spans 10 to 345 on the second number; unlike the desktop and tablet
			// builders it is drawn black at 0.7 alpha and scaled 0.9 by 1.8.
			Header = d.GetControls().AddTextBox(StringTable.HeaderName(), Widget.CommandCode.One, StringTable.HeaderStyle(), StringTable.Text29(), 10.0f, 10.0f, 620.0f, 335.0f);

			if(Header != null)
			{
				Header.SetFont(StringTable.DefaultFont());
				Header.SetColour(0.0f, 0.0f, 0.0f, 0.7f);
				Header.SetScale(0.9f, 1.8f);
				Header.SetAlignment(TextBlock.HorizontalAlign.Center);
			}
			else 
			{
				_LayoutLoopSucceeded = false;
			}

			Icon = d.GetControls().AddTextBox(StringTable.IconName(), Widget.CommandCode.Two, StringTable.IconStyle(), StringTable.Text29(), 15.0f, 15.0f, 105.0f, 65.0f);

			if(Icon != null)
			{
				Icon.SetFont(StringTable.DefaultFont());
				Icon.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
				Icon.SetScale(1.0f, 1.0f);
				Icon.SetAlignment(TextBlock.HorizontalAlign.Center);
			}
			else 
			{
				_LayoutLoopSucceeded = false;
			}

			// Uses the short name text and centres it, with the label at 65 placed above the field
			// at 95 rather than beside it.
			NameLabel = d.GetControls().AddTextBox(StringTable.NameLabelName(), Widget.CommandCode.Two, StringTable.LabelStyle(), StringTable.NameLabelShortText(), 120.0f, 65.0f, 400.0f, 20.0f);

			if(NameLabel != null)
			{
				NameLabel.SetFont(StringTable.DefaultFont());
				NameLabel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
				NameLabel.SetScale(1.0f, 1.0f);
				NameLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
			}
			else 
			{
				_LayoutLoopSucceeded = false;
			}

			NameField = d.GetControls().AddTextBox(StringTable.NameFieldName(), Widget.CommandCode.Two, StringTable.FieldStyle(), StringTable.Text29(), 20.0f, 95.0f, 600.0f, 30.0f);

			if(NameField != null)
			{
				NameField.SetFont(StringTable.DefaultFont());
				NameField.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
				NameField.SetScale(1.0f, 1.0f);
				NameField.SetAlignment(TextBlock.HorizontalAlign.Center);
			}
			else 
			{
				_LayoutLoopSucceeded = false;
			}

			// Auto size lets the hint resize itself; the hint is the only control with a tooltip
			// in this layout.
			NameHint = d.GetControls().AddTextBox(StringTable.NameHintName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.NameHintText(), 230.0f, 135.0f, 180.0f, 45.0f);

			if(NameHint != null)
			{
				NameHint.SetAutoSize(true);
				NameHint.SetFont(StringTable.DefaultFont());
				NameHint.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
				NameHint.SetScale(1.0f, 1.0f);
				NameHint.SetAlignment(TextBlock.HorizontalAlign.Center);
				NameHint.SetTooltip(StringTable.NameHintTip());
			}
			else 
			{
				_LayoutLoopSucceeded = false;
			}

			// The email label follows the name label's pattern, short text centred above its field
			// (215 over 245).
			EmailLabel = d.GetControls().AddTextBox(StringTable.EmailLabelName(), Widget.CommandCode.Two, StringTable.LabelStyle(), StringTable.EmailLabelShortText(), 20.0f, 215.0f, 600.0f, 20.0f);

			if(EmailLabel != null)
			{
				EmailLabel.SetFont(StringTable.DefaultFont());
				EmailLabel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
				EmailLabel.SetScale(1.0f, 1.0f);
				EmailLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
			}
			else 
			{
				_LayoutLoopSucceeded = false;
			}

			EmailField = d.GetControls().AddTextBox(StringTable.EmailFieldName(), Widget.CommandCode.Two, StringTable.FieldStyle(), StringTable.Text29(), 190.0f, 245.0f, 260.0f, 30.0f);

			if(EmailField != null)
			{
				EmailField.SetFont(StringTable.DefaultFont());
				EmailField.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
				EmailField.SetScale(1.0f, 1.0f);
				EmailField.SetAlignment(TextBlock.HorizontalAlign.Center);
			}
			else 
			{
				_LayoutLoopSucceeded = false;
			}

			// The phone label (25 to 160), email field (190 to 450) and status text (475 to 610)
			// share the row at 245.
			PhoneLabel = d.GetControls().AddTextBox(StringTable.PhoneLabelName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.PhoneLabelText(), 25.0f, 245.0f, 135.0f, 30.0f);

			if(PhoneLabel != null)
			{
				PhoneLabel.SetFont(StringTable.DefaultFont());
				PhoneLabel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
				PhoneLabel.SetScale(1.0f, 1.0f);
				PhoneLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
			}
			else 
			{
				_LayoutLoopSucceeded = false;
			}

			PhoneField = d.GetControls().AddTextBox(StringTable.PhoneFieldName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.PhoneFieldShortText(), 240.0f, 285.0f, 160.0f, 45.0f);

			if(PhoneField != null)
			{
				PhoneField.SetAutoSize(true);
				PhoneField.SetFont(StringTable.DefaultFont());
				PhoneField.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
				PhoneField.SetScale(1.0f, 1.0f);
				PhoneField.SetAlignment(TextBlock.HorizontalAlign.Center);
			}
			else 
			{
				_LayoutLoopSucceeded = false;
			}

			// Only this layout gives submit the long text; it is centred at 155 + 330 / 2 = 320.
			SubmitButton = d.GetControls().AddTextBox(StringTable.SubmitButtonName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.SubmitButtonLongText(), 155.0f, 375.0f, 330.0f, 45.0f);

			if(SubmitButton != null)
			{
				SubmitButton.SetAutoSize(true);
				SubmitButton.SetFont(StringTable.DefaultFont());
				SubmitButton.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
				SubmitButton.SetScale(1.0f, 1.0f);
				SubmitButton.SetAlignment(TextBlock.HorizontalAlign.Center);
			}
			else 
			{
				_LayoutLoopSucceeded = false;
			}

			// Cancel and help swap sides compared with desktop: help starts at 15 and cancel ends
			// at 515 + 115 = 630, and only cancel is scaled to 0.9.
			CancelButton = d.GetControls().AddTextBox(StringTable.CancelButtonName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.CancelButtonName(), 515.0f, 375.0f, 115.0f, 45.0f);

			if(CancelButton != null)
			{
				CancelButton.SetAutoSize(true);
				CancelButton.SetFont(StringTable.DefaultFont());
				CancelButton.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
				CancelButton.SetScale(0.9f, 0.9f);
				CancelButton.SetAlignment(TextBlock.HorizontalAlign.Center);
			}
			else 
			{
				_LayoutLoopSucceeded = false;
			}

			HelpButton = d.GetControls().AddTextBox(StringTable.HelpButtonName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.HelpButtonText(), 15.0f, 375.0f, 115.0f, 45.0f);

			if(HelpButton != null)
			{
				HelpButton.SetAutoSize(true);
				HelpButton.SetFont(StringTable.DefaultFont());
				HelpButton.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
				HelpButton.SetScale(1.0f, 1.0f);
				HelpButton.SetAlignment(TextBlock.HorizontalAlign.Center);
			}
			else 
			{
				_LayoutLoopSucceeded = false;
			}

			StatusText = d.GetControls().AddTextBox(StringTable.StatusTextName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.HelpButtonText(), 475.0f, 245.0f, 135.0f, 30.0f);

			if(StatusText != null)
			{
				StatusText.SetFont(StringTable.DefaultFont());
				StatusText.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
				StatusText.SetScale(1.0f, 1.0f);
				StatusText.SetAlignment(TextBlock.HorizontalAlign.Center);
			}
			else 
			{
				_LayoutLoopSucceeded = false;
			}

			// Same single report as the other builders; created widgets remain on the panel.
			if (_LayoutLoopSucceeded == false)
			{
				Log.Error(StringTable.ErrorLayoutFailed());
				return false;
			}

			return true;
		}
		/// <summary>
		/// Phone landscape panel: its options differ from phone portrait only in 55 instead of 50,
		/// and PhoneLandscape is stored on the workspace.
		/// </summary>
		public Panel BuildPhoneLandscapePanel(Workspace d)
		{
			MainPanel = null;

			Panel.PageOptions e = new Panel.PageOptions
			{
				BIX = Panel.PageKind.Standard,
				BIx = 0.0f,
				BIY = 55.0f,
				BIy = 640.0f,
				BIZ = 480.0f,
				BIz = Panel.PageMode.Normal,
				BiA = true,
				Bia = false,
				BiB = true,
				BiC = StringTable.ButtonStyle(),
				BiF = StringTable.ButtonStyle(),
				BiG = null,
				Bic = StringTable.LabelStyle(),
				BiD = StringTable.DefaultFont(),
				Bib = StringTable.WorkspaceName(),
				Bie = StringTable.PanelBackground(),
				Bif = null,
				Big = null,
				BiH = null,
				Bih = null
			};

			d.SetLayout(DeviceProfile.Layout.PhoneLandscape);

			MainPanel = d.AddPanel(StringTable.MainPanelName(), ref e);

			if (MainPanel == null)
			{
				Log.Error(StringTable.ErrorNoPanel());
				return null;
			}

			MainPanel.SetColour(1, 1, 1, 0.7f);
			MainPanel.SetScale(1, 1);
			MainPanel.SetAlignment(TextBlock.HorizontalAlign.Center);
			MainPanel.SetOffset(0.0f, 0.0f);

			// A failure here is logged and the panel is still owned and returned.
			if (this.BuildPhoneLandscapeControls(MainPanel) == false)
			{
				Log.Error(StringTable.ErrorControlsFailed());
			}

			MainPanel.SetOwner(this);

			return MainPanel;
		}
		/// <summary>
		/// Phone landscape variant: labels are left aligned above wide fields on the left side, the
		/// icon sits at the right edge, and auto size is on only for the three buttons.
		/// </summary>
		public bool BuildPhoneLandscapeControls(Panel d)
		{
			Header = null;
			Icon = null;
			NameLabel = null;
			NameField = null;
			NameHint = null;
			EmailLabel = null;
			EmailField = null;
			PhoneLabel = null;
			PhoneField = null;
			SubmitButton = null;
			CancelButton = null;
			HelpButton = null;
			StatusText = null;

			if (d == null)
			{
				Log.Error(StringTable.ErrorNoParent());
				return false;
			}

			// Cleared by any control that comes back null; all thirteen are still attempted.
			bool _LayoutLoopSucceeded = true;

			// Styled like the phone portrait header, black and scaled 0.9 by 1.8, but 280 tall
			// instead of 335.
			Header = d.GetControls().AddTextBox(StringTable.HeaderName(), Widget.CommandCode.One, StringTable.HeaderStyle(), StringTable.Text29(), 10.0f, 10.0f, 620.0f, 280.0f);

			if(Header != null)
			{
				Header.SetFont(StringTable.DefaultFont());
				Header.SetColour(0.0f, 0.0f, 0.0f, 0.7f);
				Header.SetScale(0.9f, 1.8f);
				Header.SetAlignment(TextBlock.HorizontalAlign.Center);
			}
			else 
			{
				_LayoutLoopSucceeded = false;
			}

			// The icon sits at the right, from 530 to 620, instead of being centred.
			Icon = d.GetControls().AddTextBox(StringTable.IconName(), Widget.CommandCode.Two, StringTable.IconStyle(), StringTable.Text29(), 530.0f, 25.0f, 90.0f, 120.0f);

			if(Icon != null)
			{
				Icon.SetFont(StringTable.DefaultFont());
				Icon.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
				Icon.SetScale(1.0f, 1.0f);
				Icon.SetAlignment(TextBlock.HorizontalAlign.Center);
			}
			else 
			{
				_LayoutLoopSucceeded = false;
			}

			// Labels are left aligned and sit 45 above their fields: 20 over 65 for the name, 165
			// over 210 for the email.
			NameLabel = d.GetControls().AddTextBox(StringTable.NameLabelName(), Widget.CommandCode.Two, StringTable.LabelStyle(), StringTable.NameLabelShortText(), 15.0f, 20.0f, 315.0f, 40.0f);

			if(NameLabel != null)
			{
				NameLabel.SetFont(StringTable.DefaultFont());
				NameLabel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
				NameLabel.SetScale(1.0f, 1.0f);
				NameLabel.SetAlignment(TextBlock.HorizontalAlign.Left);
			}
			else 
			{
				_LayoutLoopSucceeded = false;
			}

			NameField = d.GetControls().AddTextBox(StringTable.NameFieldName(), Widget.CommandCode.Two, StringTable.FieldStyle(), StringTable.Text29(), 15.0f, 65.0f, 315.0f, 65.0f);

			if(NameField != null)
			{
				NameField.SetFont(StringTable.DefaultFont());
				NameField.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
				NameField.SetScale(1.0f, 1.0f);
				NameField.SetAlignment(TextBlock.HorizontalAlign.Center);
			}
			else 
			{
				_LayoutLoopSucceeded = false;
			}

			// The hint (345 to 465) follows the name field that ends at 15 + 315 = 330; it is the
			// only control with a tooltip here.
			NameHint = d.GetControls().AddTextBox(StringTable.NameHintName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.NameHintText(), 345.0f, 65.0f, 120.0f, 65.0f);

			if(NameHint != null)
			{
				NameHint.SetFont(StringTable.DefaultFont());
				NameHint.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
				NameHint.SetScale(1.0f, 1.0f);
				NameHint.SetAlignment(TextBlock.HorizontalAlign.Center);
				NameHint.SetTooltip(StringTable.NameHintTip());
			}
			else 
			{
				_LayoutLoopSucceeded = false;
			}

			EmailLabel = d.GetControls().AddTextBox(StringTable.EmailLabelName(), Widget.CommandCode.Two, StringTable.LabelStyle(), StringTable.EmailLabelShortText(), 15.0f, 165.0f, 315.0f, 40.0f);

			if(EmailLabel != null)
			{
				EmailLabel.SetFont(StringTable.DefaultFont());
				EmailLabel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
				EmailLabel.SetScale(1.0f, 1.0f);
				EmailLabel.SetAlignment(TextBlock.HorizontalAlign.Left);
			}
			else 
			{
				_LayoutLoopSucceeded = false;
			}

			EmailField = d.GetControls().AddTextBox(StringTable.EmailFieldName(), Widget.CommandCode.Two, StringTable.FieldStyle(), StringTable.Text29(), 15.0f, 210.0f, 245.0f, 65.0f);

			if(EmailField != null)
			{
				EmailField.SetFont(StringTable.DefaultFont());
				EmailField.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
				EmailField.SetScale(1.0f, 1.0f);
				EmailField.SetAlignment(TextBlock.HorizontalAlign.Center);
			}
			else 
			{
				_LayoutLoopSucceeded = false;
			}

			// On the 210 row the phone field (275 to 385) comes before the phone label (405 to
			// 490), followed by the status text (510 to 580).
			PhoneLabel = d.GetControls().AddTextBox(StringTable.PhoneLabelName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.PhoneLabelText(), 405.0f, 210.0f, 85.0f, 65.0f);

			if(PhoneLabel != null)
			{
				PhoneLabel.SetFont(StringTable.DefaultFont());
				PhoneLabel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
				PhoneLabel.SetScale(1.0f, 1.0f);
				PhoneLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
			}
			else 
			{
				_LayoutLoopSucceeded = false;
			}

			PhoneField = d.GetControls().AddTextBox(StringTable.PhoneFieldName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.PhoneFieldShortText(), 275.0f, 210.0f, 110.0f, 65.0f);

			if(PhoneField != null)
			{
				PhoneField.SetFont(StringTable.DefaultFont());
				PhoneField.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
				PhoneField.SetScale(1.0f, 1.0f);
				PhoneField.SetAlignment(TextBlock.HorizontalAlign.Center);
			}
			else 
			{
				_LayoutLoopSucceeded = false;
			}

			// Submit uses the short text and auto size and is centred at 150 + 340 / 2 = 320.
			SubmitButton = d.GetControls().AddTextBox(StringTable.SubmitButtonName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.SubmitButtonShortText(), 150.0f, 350.0f, 340.0f, 50.0f);

			if(SubmitButton != null)
			{
				SubmitButton.SetAutoSize(true);
				SubmitButton.SetFont(StringTable.DefaultFont());
				SubmitButton.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
				SubmitButton.SetScale(1.0f, 1.0f);
				SubmitButton.SetAlignment(TextBlock.HorizontalAlign.Center);
			}
			else 
			{
				_LayoutLoopSucceeded = false;
			}

			// Cancel starts at 10 and help ends at 520 + 110 = 630, both auto sized; only cancel
			// is scaled to 0.9.
			CancelButton = d.GetControls().AddTextBox(StringTable.CancelButtonName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.CancelButtonName(), 10.0f, 350.0f, 110.0f, 50.0f);

			if(CancelButton != null)
			{
				CancelButton.SetAutoSize(true);
				CancelButton.SetFont(StringTable.DefaultFont());
				CancelButton.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
				CancelButton.SetScale(0.9f, 0.9f);
				CancelButton.SetAlignment(TextBlock.HorizontalAlign.Center);
			}
			else 
			{
				_LayoutLoopSucceeded = false;
			}

			HelpButton = d.GetControls().AddTextBox(StringTable.HelpButtonName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.HelpButtonText(), 520.0f, 350.0f, 110.0f, 50.0f);

			if(HelpButton != null)
			{
				HelpButton.SetAutoSize(true);
				HelpButton.SetFont(StringTable.DefaultFont());
				HelpButton.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
				HelpButton.SetScale(1.0f, 1.0f);
				HelpButton.SetAlignment(TextBlock.HorizontalAlign.Center);
			}
			else 
			{
				_LayoutLoopSucceeded = false;
			}

			StatusText = d.GetControls().AddTextBox(StringTable.StatusTextName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.HelpButtonText(), 510.0f, 210.0f, 70.0f, 65.0f);

			if(StatusText != null)
			{
				StatusText.SetFont(StringTable.DefaultFont());
				StatusText.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
				StatusText.SetScale(1.0f, 1.0f);
				StatusText.SetAlignment(TextBlock.HorizontalAlign.Center);
			}
			else 
			{
				_LayoutLoopSucceeded = false;
			}

			// One logged error and false for any number of missing widgets.
			if (_LayoutLoopSucceeded == false)
			{
				Log.Error(StringTable.ErrorLayoutFailed());
				return false;
			}

			return true;
		}
		/// <summary>
		/// Tablet portrait panel: options use 35 and 445, and TabletPortrait is stored on the
		/// workspace.
		/// </summary>
		public Panel BuildTabletPortraitPanel(Workspace d)
		{
			MainPanel = null;

			Panel.PageOptions e = new Panel.PageOptions
			{
				BIX = Panel.PageKind.Standard,
				BIx = 0.0f,
				BIY = 35.0f,
				BIy = 640.0f,
				BIZ = 445.0f,
				BIz = Panel.PageMode.Normal,
				BiA = true,
				Bia = false,
				BiB = true,
				BiC = StringTable.ButtonStyle(),
				BiF = StringTable.ButtonStyle(),
				BiG = null,
				Bic = StringTable.LabelStyle(),
				BiD = StringTable.DefaultFont(),
				Bib = StringTable.WorkspaceName(),
				Bie = StringTable.PanelBackground(),
				Bif = null,
				Big = null,
				BiH = null,
				Bih = null
			};

			d.SetLayout(DeviceProfile.Layout.TabletPortrait);

			MainPanel = d.AddPanel(StringTable.MainPanelName(), ref e);

			if (MainPanel == null)
			{
				Log.Error(StringTable.ErrorNoPanel());
				return null;
			}

			MainPanel.SetColour(1, 1, 1, 0.7f);
			MainPanel.SetScale(1, 1);
			MainPanel.SetAlignment(TextBlock.HorizontalAlign.Center);
			MainPanel.SetOffset(0.0f, 0.0f);

			if (this.BuildTabletPortraitControls(MainPanel) == false)
			{
				Log.Error(StringTable.ErrorControlsFailed());
			}

			MainPanel.SetOwner(this);

			return MainPanel;
		}
		/// <summary>
		/// Tablet portrait variant: desktop-like rows with right-aligned labels beside their
		/// fields, and auto size on every control except the header and the icon.
		/// </summary>
		public bool BuildTabletPortraitControls(Panel d)
		{
			Header = null;
			Icon = null;
			NameLabel = null;
			NameField = null;
			NameHint = null;
			EmailLabel = null;
			EmailField = null;
			PhoneLabel = null;
			PhoneField = null;
			SubmitButton = null;
			CancelButton = null;
			HelpButton = null;
			StatusText = null;

			if (d == null)
			{
				Log.Error(StringTable.ErrorNoParent());
				return false;
			}

			// Same flag pattern as the other builders.
			bool _LayoutLoopSucceeded = true;

			Header = d.GetControls().AddTextBox(StringTable.HeaderName(), Widget.CommandCode.One, StringTable.HeaderStyle(), StringTable.Text29(), 10.0f, 5.0f, 620.0f, 155.0f);

			if(Header != null)
			{
				Header.SetFont(StringTable.DefaultFont());
				Header.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
				Header.SetScale(1.0f, 1.0f);
				Header.SetAlignment(TextBlock.HorizontalAlign.Center);
			}
			else 
			{
				_LayoutLoopSucceeded = false;
			}

			// Only this layout keeps the icon's aspect; the icon is centred at 290 + 60 / 2 = 320.
			Icon = d.GetControls().AddTextBox(StringTable.IconName(), Widget.CommandCode.Two, StringTable.IconStyle(), StringTable.Text29(), 290.0f, 10.0f, 60.0f, 45.0f);

			if(Icon != null)
			{
				Icon.SetKeepAspect(true);
				Icon.SetFont(StringTable.DefaultFont());
				Icon.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
				Icon.SetScale(1.0f, 1.0f);
				Icon.SetAlignment(TextBlock.HorizontalAlign.Center);
			}
			else 
			{
				_LayoutLoopSucceeded = false;
			}

			// The name label ends at 20 + 205 = 225, five short of the field at 230; the email
			// label ends at 15 + 210 = 225 the same way.
			NameLabel = d.GetControls().AddTextBox(StringTable.NameLabelName(), Widget.CommandCode.Two, StringTable.LabelStyle(), StringTable.NameLabelText(), 20.0f, 65.0f, 205.0f, 30.0f);

			if(NameLabel != null)
			{
				NameLabel.SetAutoSize(true);
				NameLabel.SetFont(StringTable.DefaultFont());
				NameLabel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
				NameLabel.SetScale(1.0f, 1.0f);
				NameLabel.SetAlignment(TextBlock.HorizontalAlign.Right);
			}
			else 
			{
				_LayoutLoopSucceeded = false;
			}

			NameField = d.GetControls().AddTextBox(StringTable.NameFieldName(), Widget.CommandCode.Two, StringTable.FieldStyle(), StringTable.Text29(), 230.0f, 65.0f, 245.0f, 30.0f);

			if(NameField != null)
			{
				NameField.SetAutoSize(true);
				NameField.SetFont(StringTable.DefaultFont());
				NameField.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
				NameField.SetScale(1.0f, 1.0f);
				NameField.SetAlignment(TextBlock.HorizontalAlign.Center);
			}
			else 
			{
				_LayoutLoopSucceeded = false;
			}

			// The hint is the only control with a tooltip in this layout.
			NameHint = d.GetControls().AddTextBox(StringTable.NameHintName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.NameHintText(), 495.0f, 65.0f, 125.0f, 30.0f);

			if(NameHint != null)
			{
				NameHint.SetAutoSize(true);
				NameHint.SetFont(StringTable.DefaultFont());
				NameHint.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
				NameHint.SetScale(1.0f, 1.0f);
				NameHint.SetAlignment(TextBlock.HorizontalAlign.Center);
				NameHint.SetTooltip(StringTable.NameHintTip());
			}
			else 
			{
				_LayoutLoopSucceeded = false;
			}

			EmailLabel = d.GetControls().AddTextBox(StringTable.EmailLabelName(), Widget.CommandCode.Two, StringTable.LabelStyle(), StringTable.EmailLabelText(), 15.0f, 110.0f, 210.0f, 30.0f);

			if(EmailLabel != null)
			{
				EmailLabel.SetAutoSize(true);
				EmailLabel.SetFont(StringTable.DefaultFont());
				EmailLabel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
				EmailLabel.SetScale(1.0f, 1.0f);
				EmailLabel.SetAlignment(TextBlock.HorizontalAlign.Right);
			}
			else 
			{
				_LayoutLoopSucceeded = false;
			}

			EmailField = d.GetControls().AddTextBox(StringTable.EmailFieldName(), Widget.CommandCode.Two, StringTable.FieldStyle(), StringTable.Text29(), 230.0f, 110.0f, 85.0f, 30.0f);

			if(EmailField != null)
			{
				EmailField.SetAutoSize(true);
				EmailField.SetFont(StringTable.DefaultFont());
				EmailField.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
				EmailField.SetScale(1.0f, 1.0f);
				EmailField.SetAlignment(TextBlock.HorizontalAlign.Center);
			}
			else 
			{
				_LayoutLoopSucceeded = false;
			}

			PhoneLabel = d.GetControls().AddTextBox(StringTable.PhoneLabelName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.PhoneLabelText(), 380.0f, 110.0f, 85.0f, 30.0f);

			if(PhoneLabel != null)
			{
				PhoneLabel.SetAutoSize(true);
				PhoneLabel.SetFont(StringTable.DefaultFont());
				PhoneLabel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
				PhoneLabel.SetScale(1.0f, 1.0f);
				PhoneLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
			}
			else 
			{
				_LayoutLoopSucceeded = false;
			}

			PhoneField = d.GetControls().AddTextBox(StringTable.PhoneFieldName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.PhoneFieldShortText(), 495.0f, 110.0f, 125.0f, 30.0f);

			if(PhoneField != null)
			{
				PhoneField.SetAutoSize(true);
				PhoneField.SetFont(StringTable.DefaultFont());
				PhoneField.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
				PhoneField.SetScale(1.0f, 1.0f);
				PhoneField.SetAlignment(TextBlock.HorizontalAlign.Center);
			}
			else 
			{
				_LayoutLoopSucceeded = false;
			}

			SubmitButton = d.GetControls().AddTextBox(StringTable.SubmitButtonName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.SubmitButtonShortText(), 170.0f, 220.0f, 300.0f, 30.0f);

			if(SubmitButton != null)
			{
				SubmitButton.SetAutoSize(true);
				SubmitButton.SetFont(StringTable.DefaultFont());
				SubmitButton.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
				SubmitButton.SetScale(1.0f, 1.0f);
				SubmitButton.SetAlignment(TextBlock.HorizontalAlign.Center);
			}
			else 
			{
				_LayoutLoopSucceeded = false;
			}

			// Cancel and help are both scaled 0.75 by 0.9 and sit 5 from each edge: cancel starts
			// at 5 and help ends at 560 + 75 = 635.
			CancelButton = d.GetControls().AddTextBox(StringTable.CancelButtonName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.CancelButtonName(), 5.0f, 405.0f, 75.0f, 30.0f);

			if(CancelButton != null)
			{
				CancelButton.SetAutoSize(true);
				CancelButton.SetFont(StringTable.DefaultFont());
				CancelButton.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
				CancelButton.SetScale(0.75f, 0.9f);
				CancelButton.SetAlignment(TextBlock.HorizontalAlign.Center);
			}
			else 
			{
				_LayoutLoopSucceeded = false;
			}

			HelpButton = d.GetControls().AddTextBox(StringTable.HelpButtonName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.HelpButtonText(), 560.0f, 405.0f, 75.0f, 30.0f);

			if(HelpButton != null)
			{
				HelpButton.SetAutoSize(true);
				HelpButton.SetFont(StringTable.DefaultFont());
				HelpButton.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
				HelpButton.SetScale(0.75f, 0.9f);
				HelpButton.SetAlignment(TextBlock.HorizontalAlign.Center);
			}
			else 
			{
				_LayoutLoopSucceeded = false;
			}

			// The status text spans 325 to 370, between the email field ending at 230 + 85 = 315
			// and the phone label at 380.
			StatusText = d.GetControls().AddTextBox(StringTable.StatusTextName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.Text20(), 325.0f, 110.0f, 45.0f, 30.0f);

			if(StatusText != null)
			{
				StatusText.SetAutoSize(true);
				StatusText.SetFont(StringTable.DefaultFont());
				StatusText.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
				StatusText.SetScale(1.0f, 1.0f);
				StatusText.SetAlignment(TextBlock.HorizontalAlign.Center);
			}
			else 
			{
				_LayoutLoopSucceeded = false;
			}

			// One logged error and false when any widget is missing.
			if (_LayoutLoopSucceeded == false)
			{
				Log.Error(StringTable.ErrorLayoutFailed());
				return false;
			}

			return true;
		}
		/// <summary>
		/// Tablet landscape panel: options use 40 and 480, and TabletLandscape is stored on the
		/// workspace.
		/// </summary>
		public Panel BuildTabletLandscapePanel(Workspace d)
		{
			MainPanel = null;

			Panel.PageOptions e = new Panel.PageOptions
			{
				BIX = Panel.PageKind.Standard,
				BIx = 0.0f,
				BIY = 40.0f,
				BIy = 640.0f,
				BIZ = 480.0f,
				BIz = Panel.PageMode.Normal,
				BiA = true,
				Bia = false,
				BiB = true,
				BiC = StringTable.ButtonStyle(),
				BiF = StringTable.ButtonStyle(),
				BiG = null,
				Bic = StringTable.LabelStyle(),
				BiD = StringTable.DefaultFont(),
				Bib = StringTable.WorkspaceName(),
				Bie = StringTable.PanelBackground(),
				Bif = null,
				Big = null,
				BiH = null,
				Bih = null
			};

			d.SetLayout(DeviceProfile.Layout.TabletLandscape);

			MainPanel = d.AddPanel(StringTable.MainPanelName(), ref e);

			if (MainPanel == null)
			{
				Log.Error(StringTable.ErrorNoPanel());
				return null;
			}

			MainPanel.SetColour(1, 1, 1, 0.7f);
			MainPanel.SetScale(1, 1);
			MainPanel.SetAlignment(TextBlock.HorizontalAlign.Center);
			MainPanel.SetOffset(0.0f, 0.0f);

			if (this.BuildTabletLandscapeControls(MainPanel) == false)
			{
				Log.Error(StringTable.ErrorControlsFailed());
			}

			MainPanel.SetOwner(this);

			return MainPanel;
		}
		/// <summary>
		/// Tablet landscape variant: close to the desktop arrangement pulled inward, with auto size
		/// only on the three buttons and a tooltip only on the hint.
		/// </summary>
		public bool BuildTabletLandscapeControls(Panel d)
		{
			Header = null;
			Icon = null;
			NameLabel = null;
			NameField = null;
			NameHint = null;
			EmailLabel = null;
			EmailField = null;
			PhoneLabel = null;
			PhoneField = null;
			SubmitButton = null;
			CancelButton = null;
			HelpButton = null;
			StatusText = null;

			if (d == null)
			{
				Log.Error(StringTable.ErrorNoParent());
				return false;
			}

			// Same flag pattern as the other builders.
			bool _LayoutLoopSucceeded = true;

			// The header is centred at 40 + 560 / 2 = 320 and is narrower than the 620-wide tablet
			// portrait header.
			Header = d.GetControls().AddTextBox(StringTable.HeaderName(), Widget.CommandCode.One, StringTable.HeaderStyle(), StringTable.Text29(), 40.0f, 5.0f, 560.0f, 155.0f);

			if(Header != null)
			{
				Header.SetFont(StringTable.DefaultFont());
				Header.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
				Header.SetScale(1.0f, 1.0f);
				Header.SetAlignment(TextBlock.HorizontalAlign.Center);
			}
			else 
			{
				_LayoutLoopSucceeded = false;
			}

			Icon = d.GetControls().AddTextBox(StringTable.IconName(), Widget.CommandCode.Two, StringTable.IconStyle(), StringTable.Text29(), 300.0f, 10.0f, 40.0f, 45.0f);

			if(Icon != null)
			{
				Icon.SetFont(StringTable.DefaultFont());
				Icon.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
				Icon.SetScale(1.0f, 1.0f);
				Icon.SetAlignment(TextBlock.HorizontalAlign.Center);
			}
			else 
			{
				_LayoutLoopSucceeded = false;
			}

			// The name label ends at 55 + 180 = 235, five short of the field at 240; the email
			// label (50 + 185) ends there too.
			NameLabel = d.GetControls().AddTextBox(StringTable.NameLabelName(), Widget.CommandCode.Two, StringTable.LabelStyle(), StringTable.NameLabelText(), 55.0f, 65.0f, 180.0f, 30.0f);

			if(NameLabel != null)
			{
				NameLabel.SetFont(StringTable.DefaultFont());
				NameLabel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
				NameLabel.SetScale(1.0f, 1.0f);
				NameLabel.SetAlignment(TextBlock.HorizontalAlign.Right);
			}
			else 
			{
				_LayoutLoopSucceeded = false;
			}

			NameField = d.GetControls().AddTextBox(StringTable.NameFieldName(), Widget.CommandCode.Two, StringTable.FieldStyle(), StringTable.Text29(), 240.0f, 65.0f, 215.0f, 30.0f);

			if(NameField != null)
			{
				NameField.SetFont(StringTable.DefaultFont());
				NameField.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
				NameField.SetScale(1.0f, 1.0f);
				NameField.SetAlignment(TextBlock.HorizontalAlign.Center);
			}
			else 
			{
				_LayoutLoopSucceeded = false;
			}

			NameHint = d.GetControls().AddTextBox(StringTable.NameHintName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.NameHintText(), 480.0f, 65.0f, 105.0f, 30.0f);

			if(NameHint != null)
			{
				NameHint.SetFont(StringTable.DefaultFont());
				NameHint.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
				NameHint.SetScale(1.0f, 1.0f);
				NameHint.SetAlignment(TextBlock.HorizontalAlign.Center);
				NameHint.SetTooltip(StringTable.NameHintTip());
			}
			else 
			{
				_LayoutLoopSucceeded = false;
			}

			EmailLabel = d.GetControls().AddTextBox(StringTable.EmailLabelName(), Widget.CommandCode.Two, StringTable.LabelStyle(), StringTable.EmailLabelText(), 50.0f, 110.0f, 185.0f, 30.0f);

			if(EmailLabel != null)
			{
				EmailLabel.SetFont(StringTable.DefaultFont());
				EmailLabel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
				EmailLabel.SetScale(1.0f, 1.0f);
				EmailLabel.SetAlignment(TextBlock.HorizontalAlign.Right);
			}
			else 
			{
				_LayoutLoopSucceeded = false;
			}

			EmailField = d.GetControls().AddTextBox(StringTable.EmailFieldName(), Widget.CommandCode.Two, StringTable.FieldStyle(), StringTable.Text29(), 240.0f, 110.0f, 120.0f, 30.0f);

			if(EmailField != null)
			{
				EmailField.SetFont(StringTable.DefaultFont());
				EmailField.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
				EmailField.SetScale(1.0f, 1.0f);
				EmailField.SetAlignment(TextBlock.HorizontalAlign.Center);
			}
			else 
			{
				_LayoutLoopSucceeded = false;
			}

			// Only the phone label keeps its aspect in this layout.
			PhoneLabel = d.GetControls().AddTextBox(StringTable.PhoneLabelName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.PhoneLabelText(), 400.0f, 110.0f, 60.0f, 30.0f);

			if(PhoneLabel != null)
			{
				PhoneLabel.SetKeepAspect(true);
				PhoneLabel.SetFont(StringTable.DefaultFont());
				PhoneLabel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
				PhoneLabel.SetScale(1.0f, 1.0f);
				PhoneLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
			}
			else 
			{
				_LayoutLoopSucceeded = false;
			}

			PhoneField = d.GetControls().AddTextBox(StringTable.PhoneFieldName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.PhoneFieldShortText(), 480.0f, 110.0f, 105.0f, 30.0f);

			if(PhoneField != null)
			{
				PhoneField.SetFont(StringTable.DefaultFont());
				PhoneField.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
				PhoneField.SetScale(1.0f, 1.0f);
				PhoneField.SetAlignment(TextBlock.HorizontalAlign.Center);
			}
			else 
			{
				_LayoutLoopSucceeded = false;
			}

			// Submit is centred: 186.25 + 267.5 / 2 = 186.25 + 133.75 = 320.
			SubmitButton = d.GetControls().AddTextBox(StringTable.SubmitButtonName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.SubmitButtonShortText(), 186.25f, 210.0f, 267.5f, 30.0f);

			if(SubmitButton != null)
			{
				SubmitButton.SetAutoSize(true);
				SubmitButton.SetFont(StringTable.DefaultFont());
				SubmitButton.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
				SubmitButton.SetScale(1.0f, 1.0f);
				SubmitButton.SetAlignment(TextBlock.HorizontalAlign.Center);
			}
			else 
			{
				_LayoutLoopSucceeded = false;
			}

			// Cancel starts at 5 and help ends at 565 + 70 = 635, mirrored 5 from each edge; only
			// cancel is scaled to 0.9.
			CancelButton = d.GetControls().AddTextBox(StringTable.CancelButtonName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.CancelButtonName(), 5.0f, 400.0f, 70.0f, 30.0f);

			if(CancelButton != null)
			{
				CancelButton.SetAutoSize(true);
				CancelButton.SetFont(StringTable.DefaultFont());
				CancelButton.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
				CancelButton.SetScale(0.9f, 0.9f);
				CancelButton.SetAlignment(TextBlock.HorizontalAlign.Center);
			}
			else 
			{
				_LayoutLoopSucceeded = false;
			}

			HelpButton = d.GetControls().AddTextBox(StringTable.HelpButtonName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.HelpButtonText(), 565.0f, 400.0f, 70.0f, 30.0f);

			if(HelpButton != null)
			{
				HelpButton.SetAutoSize(true);
				HelpButton.SetFont(StringTable.DefaultFont());
				HelpButton.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
				HelpButton.SetScale(1.0f, 1.0f);
				HelpButton.SetAlignment(TextBlock.HorizontalAlign.Center);
			}
			else 
			{
				_LayoutLoopSucceeded = false;
			}

			// The status text spans 370 to 395, between the email field ending at 240 + 120 = 360
			// and the phone label at 400.
			StatusText = d.GetControls().AddTextBox(StringTable.StatusTextName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.Text20(), 370.0f, 110.0f, 25.0f, 30.0f);

			if(StatusText != null)
			{
				StatusText.SetFont(StringTable.DefaultFont());
				StatusText.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
				StatusText.SetScale(1.0f, 1.0f);
				StatusText.SetAlignment(TextBlock.HorizontalAlign.Center);
			}
			else 
			{
				_LayoutLoopSucceeded = false;
			}

			// One logged error and false when any widget is missing; the widgets that were created
			// stay in their fields.
			if (_LayoutLoopSucceeded == false)
			{
				Log.Error(StringTable.ErrorLayoutFailed());
				return false;
			}

			return true;
		}
		/// <summary>
		/// Clears the workspace, the panel and all thirteen widget references but leaves Device as
		/// it is; it only drops references and calls nothing on the widgets or panel themselves.
		/// </summary>
		public override void A()
		{
			Root = null;
			MainPanel = null;
			Header = null;
			Icon = null;
			NameLabel = null;
			NameField = null;
			NameHint = null;
			EmailLabel = null;
			EmailField = null;
			PhoneLabel = null;
			PhoneField = null;
			SubmitButton = null;
			CancelButton = null;
			HelpButton = null;
			StatusText = null;
		}
	}
}
