namespace App.Screens
{
	/// <summary>
	/// Represents the options screen. Creates the screen's workspace and panel and lays out its controls.
	/// </summary>
	public class OptionsMenu : App.Toolkit.ScreenBase
	{
		/// <summary>
		/// Represents the device profile of the current session.
		/// </summary>
		public Core.DeviceProfile RootContext;

		/// <summary>
		/// Represents the workspace that holds the options panel.
		/// </summary>
		public App.Toolkit.Workspace CurrentFrame;

		/// <summary>
		/// Represents the options panel.
		/// </summary>
		public App.Screens2.Panel Panel;

		/// <summary>
		/// Represents the panel body.
		/// </summary>
		public App.Toolkit.Widget body;

		/// <summary>
		/// Represents the title bar.
		/// </summary>
		public App.Toolkit.Widget titleBar;

		/// <summary>
		/// Represents the content area.
		/// </summary>
		public App.Toolkit.Widget contentArea;

		/// <summary>
		/// Represents the first labelled button.
		/// </summary>
		public App.Toolkit.Widget primaryButton;

		/// <summary>
		/// Represents the second labelled button.
		/// </summary>
		public App.Toolkit.Widget secondaryButton;

		/// <summary>
		/// Represents the third labelled button.
		/// </summary>
		public App.Toolkit.Widget tertiaryButton;

		/// <summary>
		/// Represents the volume slider.
		/// </summary>
		public App.Toolkit.Widget volumeSlider;

		/// <summary>
		/// Represents the language drop-down list.
		/// </summary>
		public App.Toolkit.Widget languageDropdown;

		/// <summary>
		/// Represents the resolution drop-down list.
		/// </summary>
		public App.Toolkit.Widget resolutionDropdown;

		/// <summary>
		/// Represents the key binding field.
		/// </summary>
		public App.Toolkit.Widget keyBindingField;

		/// <summary>
		/// Represents the apply button.
		/// </summary>
		public App.Toolkit.Widget applyButton;

		/// <summary>
		/// Represents the full screen toggle.
		/// </summary>
		public App.Toolkit.Widget fullscreenToggle;

		/// <summary>
		/// Creates a new instance of this class from the supplied manager and screen context.
		/// </summary>
		/// <param name="d">The GUI manager.</param>
		/// <param name="e">The screen context.</param>
		public OptionsMenu(App.Toolkit.GuiManager d, App.Screens2.ScreenContext e) : base(d, e)
		{
			// Fields are reset before binding, so a failed assert in BindContext leaves no stale
			// profile or control references.
			RootContext = null;
			this.A();
			if (e != null)
			{
				this.BindContext(e);
			}
			if (Session != null)
			{
				RootContext = Session.Profile;
			}
		}

		/// <summary>
		/// Creates a new instance of this class from the specified screen context.
		/// </summary>
		/// <param name="d">The screen context.</param>
		public OptionsMenu(App.Screens2.ScreenContext d) : base(d)
		{
			RootContext = null;
			this.A();
			if (d != null)
			{
				this.BindContext(d);
			}
			if (Session != null)
			{
				RootContext = Session.Profile;
			}
		}

		/// <summary>
		/// Initializes this class from the specified screen context.
		/// </summary>
		/// <param name="d">The screen context.</param>
		public void BindContext(App.Screens2.ScreenContext d)
		{
			// The assert also requires a session, because the next lines read Session.Profile
			// without a null check.
			global::Core.Log.Assert(d != null && d.GetSession() != null, Resources.StringTable.Text29());
			base.BindContext(d);
			Session = d.GetSession();
			RootContext = Session.Profile;
		}

		/// <summary>
		/// Initializes this class from the supplied screen context and passes the input to it.
		/// </summary>
		/// <param name="d">The screen context.</param>
		/// <param name="e">The input event.</param>
		/// <returns>True when successful, otherwise false.</returns>
		public bool HandleInput(App.Screens2.ScreenContext d, App.Toolkit.InputEvent e)
		{
			global::Core.Log.Assert(d != null, Resources.StringTable.Text29());
			// The context is rebound on every input, which refreshes Session and RootContext
			// before the event is dispatched.
			this.BindContext(d);
			return d.Dispatch(e, this);
		}

		/// <summary>
		/// Handles attachment.
		/// </summary>
		/// <param name="d">The input data.</param>
		public override void A(object d)
		{
		}

		/// <summary>
		/// Updates the state of this screen.
		/// </summary>
		public override void a()
		{
		}

		/// <summary>
		/// Handles a message.
		/// </summary>
		/// <param name="d">The message.</param>
		public override void A(App.Toolkit.Message d)
		{
		}

		/// <summary>
		/// Handles a control event.
		/// </summary>
		/// <param name="d">The control.</param>
		/// <param name="e">The pending request.</param>
		/// <returns>True when handled, otherwise false.</returns>
		public override bool A(App.Toolkit.Widget d, App.Toolkit.Widget.PendingRequest e)
		{
			// Every control event is reported as unhandled.
			return false;
		}

		/// <summary>
		/// Initializes this class from the supplied manager.
		/// </summary>
		/// <param name="d">The GUI manager.</param>
		/// <returns>True when successful, otherwise false.</returns>
		public override bool A(App.Toolkit.GuiManager d)
		{
			if (d == null)
			{
				global::Core.Log.Error(Resources.StringTable.GuiManagerMissing());
				return false;
			}
			// The manager's own factory is passed in. If it is null, CreateFrame falls back to the
			// manager again and logs the missing factory.
			if (this.CreateFrame(d, d.GetViewFactory()) == null)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Creates the workspace and its panel. Returns the created workspace when successful, otherwise returns null.
		/// </summary>
		/// <param name="d">The GUI manager.</param>
		/// <param name="e">The view factory, or null to use the manager's.</param>
		/// <returns>The created workspace when successful, otherwise returns null.</returns>
		public App.Toolkit.Workspace CreateFrame(App.Toolkit.GuiManager d, App.Toolkit.ViewFactory e)
		{
			// This is cleared first, so any early return leaves no workspace from an earlier call.
			CurrentFrame = null;
			if (d == null)
			{
				global::Core.Log.Error(Resources.StringTable.GuiManagerMissing());
				return null;
			}
			App.Toolkit.ViewFactory f;
			if (e != null)
			{
				f = e;
			}
			else
			{
				f = d.GetViewFactory();
				if (f == null)
				{
					global::Core.Log.Error(Resources.StringTable.ViewFactoryMissing());
					return null;
				}
			}
			// A null workspace is the only failure that returns null. The frame is stored and
			// returned even when CreatePanel fails, so callers must check Panel for that.
			App.Toolkit.Workspace g = f.CreateWorkspace(Resources.StringTable.OptionsWorkspaceName());
			if (g != null)
			{
				bool h = false;
				g.SetLayout(d.GetLayout());
				if (d.GetLayout() == global::Core.DeviceProfile.Layout.Desktop)
				{
					this.CreatePanel(g);
					h = true;
				}
				// Both layouts call CreatePanel exactly once. The flag runs this call only when
				// the Desktop branch did not.
				if (!h)
				{
					this.CreatePanel(g);
					h = true;
				}
			}
			else
			{
				global::Core.Log.Error(Resources.StringTable.WorkspaceCreateFailed());
				return null;
			}
			CurrentFrame = g;
			return g;
		}

		/// <summary>
		/// Adds layout-specific elements.
		/// </summary>
		/// <param name="d">The layout.</param>
		/// <param name="e">The panel.</param>
		/// <returns>True when successful, otherwise false.</returns>
		public bool ApplyLayout(Core.DeviceProfile.Layout d, App.Screens2.Panel e)
		{
			if (e == null)
			{
				// A null panel is logged with a null entry rather than a message.
				global::Core.Log.Info((Core.Log.LogEntry)null);
				return false;
			}
			bool f = false;
			if (d == global::Core.DeviceProfile.Layout.Desktop)
			{
				this.BuildControls(e);
				f = true;
			}
			// Both layouts build the same controls. The result is true whenever the panel is
			// non-null, even if BuildControls itself reports a failure.
			if (!f)
			{
				this.BuildControls(e);
				f = true;
			}
			return f;
		}

		/// <summary>
		/// Creates the options panel and returns it when successful, otherwise returns null.
		/// </summary>
		/// <param name="d">The workspace.</param>
		/// <returns>The created panel when successful, otherwise returns null.</returns>
		public App.Screens2.Panel CreatePanel(App.Toolkit.Workspace d)
		{
			// This is cleared first, so a failed AddPanel leaves Panel null rather than stale.
			Panel = null;
			App.Screens2.Panel.PageOptions e = new App.Screens2.Panel.PageOptions()
			{
				BIX = App.Screens2.Panel.PageKind.Standard,
				BIx = 0f,
				BIY = 30f,
				BIy = 640f,
				BIZ = 450f,
				BIz = App.Screens2.Panel.PageMode.Normal,
				BiA = true,
				Bia = false,
				BiB = true,
				BiC = Resources.StringTable.ButtonStyle(),
				BiF = Resources.StringTable.ButtonStyle(),
				BiG = null,
				Bic = Resources.StringTable.LabelStyle(),
				BiD = Resources.StringTable.FontName(),
				Bib = Resources.StringTable.OptionsTitle(),
				Bie = Resources.StringTable.PanelBackground(),
				Bif = null,
				Big = Resources.StringTable.OptionsCaption(),
				BiH = Resources.StringTable.PanelFrame(),
				Bih = null
			};
			// This forces the Desktop layout onto the workspace, replacing the layout CreateFrame
			// took from the manager.
			d.SetLayout(global::Core.DeviceProfile.Layout.Desktop);
			// The options are passed by ref, so AddPanel may change them.
			Panel = d.AddPanel(Resources.StringTable.OptionsPanelName(), ref e);
			if (Panel == null)
			{
				global::Core.Log.Error(Resources.StringTable.PanelCreateFailed());
				return null;
			}
			Panel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
			Panel.SetScale(1.0f, 1.0f);
			Panel.SetAlignment(global::App.Sessions.TextBlock.HorizontalAlign.Center);
			Panel.SetOffset(0.0f, 0.0f);
			// A failed control build is only logged. The panel is still returned and given this
			// screen as its handler, possibly with some control fields left null.
			if (!this.BuildControls(Panel))
			{
				global::Core.Log.Error(Resources.StringTable.ControlsCreateFailed());
			}
			Panel.SetHandler(this);
			return Panel;
		}

		/// <summary>
		/// Creates the controls on the specified panel.
		/// </summary>
		/// <param name="d">The panel.</param>
		/// <returns>True when successful, otherwise false.</returns>
		public bool BuildControls(App.Screens2.Panel d)
		{
			// Every control reference is cleared before the null check, so a failed or partial
			// build never leaves references from an earlier build.
			body = null;
			titleBar = null;
			contentArea = null;
			primaryButton = null;
			secondaryButton = null;
			tertiaryButton = null;
			volumeSlider = null;
			languageDropdown = null;
			resolutionDropdown = null;
			keyBindingField = null;
			applyButton = null;
			fullscreenToggle = null;
			if (d == null)
			{
				global::Core.Log.Error(Resources.StringTable.PanelMissing());
				return false;
			}
			// This stays false once any control fails, but later controls are still created. The
			// single error at the end covers all failures.
			bool e = true;
			// The body spans x 80 to 560 on the 640-wide panel, with 80 units left on each side,
			// so it is centred.
			body = d.GetControls().AddTextBox(Resources.StringTable.BodyName(), App.Toolkit.Widget.CommandCode.Two, Resources.StringTable.FrameStyle(), Resources.StringTable.Text29(), 80f, 10f, 480.0f, 295f);
			if (body != null)
			{
				body.SetFont(Resources.StringTable.FontName());
				body.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
				body.SetScale(1.0f, 1.0f);
				body.SetAlignment(global::App.Sessions.TextBlock.HorizontalAlign.Center);
			}
			else
			{
				e = false;
			}
			// The title bar spans 115 to 525, leaving 115 on each side.
			titleBar = d.GetControls().AddTextBox(Resources.StringTable.TitleBarName(), App.Toolkit.Widget.CommandCode.Two, Resources.StringTable.LabelStyle(), Resources.StringTable.OptionsHeading(), 115f, 15f, 410f, 35f);
			if (titleBar != null)
			{
				titleBar.SetFont(Resources.StringTable.FontName());
				titleBar.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
				titleBar.SetScale(1.0f, 1.0f);
				titleBar.SetAlignment(global::App.Sessions.TextBlock.HorizontalAlign.Center);
				titleBar.SetTooltip(Resources.StringTable.OptionsHeadingTooltip());
			}
			else
			{
				e = false;
			}
			contentArea = d.GetControls().AddTextBox(Resources.StringTable.ContentAreaName(), App.Toolkit.Widget.CommandCode.Two, Resources.StringTable.ContentStyle(), Resources.StringTable.Text29(), 95f, 60f, 460f, 160f);
			if (contentArea != null)
			{
				contentArea.SetFont(Resources.StringTable.FontName());
				contentArea.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
				contentArea.SetScale(1.0f, 1.0f);
				contentArea.SetAlignment(global::App.Sessions.TextBlock.HorizontalAlign.Center);
			}
			else
			{
				e = false;
			}
			// The three buttons sit at y 80, 125 and 170. Each is 30 high, so a 15-unit gap
			// separates them.
			primaryButton = d.GetControls().AddTextBox(Resources.StringTable.PrimaryButtonName(), App.Toolkit.Widget.CommandCode.Two, Resources.StringTable.LabelStyle(), Resources.StringTable.PrimaryButtonText(), 105f, 80f, 80f, 30f);
			if (primaryButton != null)
			{
				primaryButton.SetFont(Resources.StringTable.FontName());
				primaryButton.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
				primaryButton.SetScale(1.0f, 1.0f);
				primaryButton.SetAlignment(global::App.Sessions.TextBlock.HorizontalAlign.Right);
				primaryButton.SetTooltip(Resources.StringTable.PrimaryButtonTooltip());
				primaryButton.SetHoverColour(1.0f, 1.0f, 1.0f, 0.7846167f);
			}
			else
			{
				e = false;
			}
			secondaryButton = d.GetControls().AddTextBox(Resources.StringTable.SecondaryButtonName(), App.Toolkit.Widget.CommandCode.Two, Resources.StringTable.LabelStyle(), Resources.StringTable.SecondaryButtonText(), 105f, 125f, 80f, 30f);
			if (secondaryButton != null)
			{
				secondaryButton.SetFont(Resources.StringTable.FontName());
				secondaryButton.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
				secondaryButton.SetScale(1.0f, 1.0f);
				secondaryButton.SetAlignment(global::App.Sessions.TextBlock.HorizontalAlign.Right);
				secondaryButton.SetTooltip(Resources.StringTable.SecondaryButtonTooltip());
				secondaryButton.SetHoverColour(1.0f, 1.0f, 1.0f, 0.7846167f);
			}
			else
			{
				e = false;
			}
			tertiaryButton = d.GetControls().AddTextBox(Resources.StringTable.TertiaryButtonName(), App.Toolkit.Widget.CommandCode.Two, Resources.StringTable.LabelStyle(), Resources.StringTable.TertiaryButtonText(), 105f, 170f, 80f, 30f);
			if (tertiaryButton != null)
			{
				tertiaryButton.SetFont(Resources.StringTable.FontName());
				tertiaryButton.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
				tertiaryButton.SetScale(1.0f, 1.0f);
				tertiaryButton.SetAlignment(global::App.Sessions.TextBlock.HorizontalAlign.Right);
				tertiaryButton.SetTooltip(Resources.StringTable.TertiaryButtonTooltip());
				tertiaryButton.SetHoverColour(1.0f, 1.0f, 1.0f, 0.7846167f);
			}
			else
			{
				e = false;
			}
			// The slider spans 87.5 to 552.5, leaving 87.5 on each side. Word wrap is set before
			// the font and scale, as on the toggle.
			volumeSlider = d.GetControls().AddTextBox(Resources.StringTable.VolumeSliderName(), App.Toolkit.Widget.CommandCode.Two, Resources.StringTable.LabelStyle(), Resources.StringTable.VolumeSliderText(), 87.5f, 225f, 465f, 20f);
			if (volumeSlider != null)
			{
				volumeSlider.SetWordWrap(true);
				volumeSlider.SetFont(Resources.StringTable.FontName());
				volumeSlider.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
				volumeSlider.SetScale(0.75f, 0.9f);
				volumeSlider.SetAlignment(global::App.Sessions.TextBlock.HorizontalAlign.Center);
				volumeSlider.SetTooltip(Resources.StringTable.VolumeSliderTooltip());
				volumeSlider.SetHoverColour(1.0f, 1.0f, 1.0f, 0.6307715f);
			}
			else
			{
				e = false;
			}
			// The drop-down lists start at x 190, which is 5 past the buttons' right edge (105 +
			// 80 = 185). Their rows line up with the buttons.
			languageDropdown = d.GetControls().AddTextBox(Resources.StringTable.LanguageDropdownName(), App.Toolkit.Widget.CommandCode.Three, Resources.StringTable.ButtonStyle(), Resources.StringTable.Text29(), 190f, 80f, 160f, 30f);
			if (languageDropdown != null)
			{
				// Only this control takes focus when the controls are built.
				languageDropdown.Focus();
				languageDropdown.SetFont(Resources.StringTable.FontName());
				languageDropdown.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
				languageDropdown.SetScale(0.9f, 0.9f);
				languageDropdown.SetAlignment(global::App.Sessions.TextBlock.HorizontalAlign.Left);
			}
			else
			{
				e = false;
			}
			resolutionDropdown = d.GetControls().AddTextBox(Resources.StringTable.ResolutionDropdownName(), App.Toolkit.Widget.CommandCode.Three, Resources.StringTable.ButtonStyle(), Resources.StringTable.Text29(), 190f, 125f, 160f, 30f);
			if (resolutionDropdown != null)
			{
				resolutionDropdown.SetFont(Resources.StringTable.FontName());
				resolutionDropdown.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
				resolutionDropdown.SetScale(0.9f, 0.9f);
				resolutionDropdown.SetAlignment(global::App.Sessions.TextBlock.HorizontalAlign.Left);
			}
			else
			{
				e = false;
			}
			// The field spans 190 to 545, covering the third button's row.
			keyBindingField = d.GetControls().AddTextBox(Resources.StringTable.KeyBindingFieldName(), App.Toolkit.Widget.CommandCode.Three, Resources.StringTable.ButtonStyle(), Resources.StringTable.Text29(), 190f, 170f, 355f, 30f);
			if (keyBindingField != null)
			{
				keyBindingField.SetFont(Resources.StringTable.FontName());
				keyBindingField.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
				keyBindingField.SetScale(0.9f, 0.9f);
				keyBindingField.SetAlignment(global::App.Sessions.TextBlock.HorizontalAlign.Left);
			}
			else
			{
				e = false;
			}
			// The apply button spans 260 to 380, leaving 260 on each side, so it is centred. It
			// sits below the slider, which ends at y 245.
			applyButton = d.GetControls().AddTextBox(Resources.StringTable.ApplyButtonName(), App.Toolkit.Widget.CommandCode.One, Resources.StringTable.ButtonStyle(), Resources.StringTable.ApplyButtonText(), 260f, 260f, 120f, 30f);
			if (applyButton != null)
			{
				applyButton.SetFont(Resources.StringTable.FontName());
				applyButton.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
				applyButton.SetScale(1.0f, 1.0f);
				applyButton.SetAlignment(global::App.Sessions.TextBlock.HorizontalAlign.Center);
				applyButton.SetTooltip(Resources.StringTable.ApplyButtonTooltip());
			}
			else
			{
				e = false;
			}
			// The toggle spans y 145 to 165, which ends before the key binding row starts at 170.
			fullscreenToggle = d.GetControls().AddTextBox(Resources.StringTable.FullscreenToggleText(), App.Toolkit.Widget.CommandCode.One, Resources.StringTable.ButtonStyle(), Resources.StringTable.FullscreenToggleText(), 495f, 145f, 45f, 20f);
			if (fullscreenToggle != null)
			{
				fullscreenToggle.SetWordWrap(true);
				fullscreenToggle.SetFont(Resources.StringTable.FontName());
				fullscreenToggle.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
				fullscreenToggle.SetScale(0.9f, 0.9f);
				fullscreenToggle.SetAlignment(global::App.Sessions.TextBlock.HorizontalAlign.Center);
				fullscreenToggle.SetTooltip(Resources.StringTable.FullscreenToggleTooltip());
			}
			else
			{
				e = false;
			}
			if (!e)
			{
				global::Core.Log.Error(Resources.StringTable.BuildControlsFailed());
				return false;
			}
			return true;
		}

		/// <summary>
		/// Releases the references to the workspace, the panel and the controls.
		/// </summary>
		public override void A()
		{
			// Only references are dropped here. The same fields are nulled again at the start of
			// each BuildControls call.
			CurrentFrame = null;
			Panel = null;
			body = null;
			titleBar = null;
			contentArea = null;
			primaryButton = null;
			secondaryButton = null;
			tertiaryButton = null;
			volumeSlider = null;
			languageDropdown = null;
			resolutionDropdown = null;
			keyBindingField = null;
			applyButton = null;
			fullscreenToggle = null;
		}
	}
}
