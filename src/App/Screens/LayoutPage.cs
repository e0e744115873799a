/*
 * Builds a fixed set of ten labels and buttons on one main panel for one of five device layouts,
 * and binds the page to a host whose profile it copies into CurrentScreen. Construction clears
 * every widget field and then binds the host when a context is given. A(GuiManager) or
 * CreateLayoutView creates a named workspace from a view factory and picks a panel builder from
 * the manager's layout, using desktop for Default and for any unmatched value. Each panel builder
 * adds MainPanel and calls its matching controls builder, which fills the widget fields.
 * ApplyLayout reruns only a controls builder, on a panel the caller supplies. Every builder
 * overwrites the same fields, so the last one run owns them.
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
	/// Page screen whose widget fields hold the widgets from whichever of A() or a controls builder
	/// ran last. A field is null where that run created nothing.
	/// </summary>
	public class LayoutPage : ScreenBase
	{
		/// <summary>
		/// Copied from Host.Profile by BindHost and by the constructors. It stays null while no
		/// host is bound.
		/// </summary>
		public DeviceProfile CurrentScreen;
		/// <summary>
		/// Set only at the end of a CreateLayoutView call that got a workspace. It is cleared at
		/// the start of that call, so a failed call leaves it null rather than holding an older
		/// workspace.
		/// </summary>
		public Workspace LayoutView;
		/// <summary>
		/// Set by whichever panel builder ran last. It is null when that builder's AddPanel call
		/// returned null.
		/// </summary>
		public Panel MainPanel;
		/// <summary>
		/// This and the nine widget fields after it are cleared together by A() and at the start of
		/// every controls builder, then reassigned one by one. Any widget that AddTextBox or
		/// AddIcon fails to create stays null.
		/// </summary>
		public Widget TitleLabel;
		/// <summary>
		/// Unlike the other nine fields, this is an Icon added through AddIcon. It still receives
		/// the same font, text colour and text scale calls as the text boxes.
		/// </summary>
		public Icon Logo;
		/// <summary>
		/// One of only two widgets given a command in every layout; this one gets CloseCommand.
		/// </summary>
		public Widget CloseButton;
		public Widget ContentBox;
		/// <summary>
		/// Shares its text, LeftButtonText, with PrevButton in every layout.
		/// </summary>
		public Widget MenuButton;
		/// <summary>
		/// Shares its text, Text174, with NextButton in every layout.
		/// </summary>
		public Widget HelpButton;
		/// <summary>
		/// In each layout its four numeric values either equal ContentBox's or differ from them by
		/// a few units.
		/// </summary>
		public Widget InnerBox;
		public Widget PrevButton;
		/// <summary>
		/// Disabled right after creation in the desktop layout only. The other layouts leave it in
		/// whatever state AddTextBox returns.
		/// </summary>
		public Widget NextButton;
		/// <summary>
		/// The other widget given a command in every layout, BackCommand. Its text scale is 0.9 by
		/// 0.9 on desktop and 1 by 1 elsewhere.
		/// </summary>
		public Widget BackButton;

		#region Constructors

		/// <summary>
		/// Clears CurrentScreen and all built-widget fields before any binding, so the page starts
		/// with nothing built. A() runs before BindHost, so a bound host is never followed by a
		/// reset.
		/// </summary>
		public LayoutPage(GuiManager manager, ScreenContext context) : base(manager, context) 
		{
			CurrentScreen = null;
			A();
			// A null context skips BindHost and its assertion. The page can then be built unbound
			// and bound later through BindHost or ShowIn.
			if (context != null)
			{
				BindHost(context);
			}
			// Checked separately from context. With a null context this still copies the profile
			// from any Host already set by the base. After BindHost it repeats the same
			// assignment.
			if (Host != null)
			{
				CurrentScreen = Host.Profile;
			}
		}

		/// <summary>
		/// Same steps as the constructor above, but it uses the base constructor that takes only
		/// the context.
		/// </summary>
		public LayoutPage(ScreenContext context) : base(context)
		{
			CurrentScreen = null;
			A();
			if (context != null)
			{
				BindHost(context);
			}
			// As in the other constructor, this picks up a profile from a Host already present
			// even when context was null.
			if (Host != null)
			{
				CurrentScreen = Host.Profile;
			}
		}
		
		#endregion
		
		#region Public Members

		/// <summary>
		/// Preconditions: context must be non-null and its GetHost() must be non-null. After the
		/// assertion, Host.Profile is read with no null check. Host is taken from the context after
		/// base.BindHost runs, so the page keeps GetHost()'s value. CurrentScreen is refreshed from
		/// that host every time the page is rebound.
		/// </summary>
		public void BindHost(ScreenContext context)
		{
			Log.Assert(context != null && context.GetHost() != null, StringTable.Text29());
			// Runs before Host is assigned here, so any Host value the base sets is replaced on
			// the next line.
			base.BindHost(context);
			Host = context.GetHost();
			CurrentScreen = Host.Profile;
		}

		/// <summary>
		/// Rebinds the page to context before showing it, so CurrentScreen matches the host of the
		/// context it is shown in. The result is whatever context.Show returns for this page and
		/// event.
		/// </summary>
		public bool ShowIn(ScreenContext context, InputEvent inputEvent)
		{
			Log.Assert(context != null, StringTable.Text29());
			BindHost(context);
			return context.Show(inputEvent, this);
		}
		
		#region Methods Overriding Parent Class
		
		/// <summary>
		/// Accepts any argument, including null, and does nothing.
		/// </summary>
		public override void A(object data) 
		{
		}
		
		/// <summary>
		/// Resets LayoutView, MainPanel and the ten widget fields to null. It leaves CurrentScreen
		/// and the host untouched. Only the references are dropped; nothing already added to a
		/// workspace or panel is removed by this method.
		/// </summary>
		public override void A() 
		{
            this.LayoutView = null;

            this.MainPanel = null;

            this.TitleLabel = null;
            this.Logo = null;
            this.CloseButton = null;
            this.ContentBox = null;
            this.MenuButton = null;
            this.HelpButton = null;
            this.InnerBox = null;
            this.PrevButton = null;
            this.NextButton = null;
            this.BackButton = null;
			return;
		}
		
		/// <summary>
		/// Does nothing.
		/// </summary>
		public override void a() 
		{
			return;
		}
		
		
		#endregion
		#endregion
		#region Layout Members

		#region Methods Overriding Parent Class
		/// <summary>
		/// Ignores every message, null included.
		/// </summary>
		public override void A(Message message) 
		{
			return;
		}
		/// <summary>
		/// Returns false for every widget and request, without reading either argument.
		/// </summary>
		public override bool A(Widget control, Widget.PendingRequest request) 
		{
			return false;
		}
		/// <summary>
		/// Returns true exactly when CreateLayoutView produced a workspace. A null manager logs
		/// MissingManager and returns false before any field is touched. The factory passed on is
		/// the manager's own, so CreateLayoutView's fallback asks the same manager again when it is
		/// null.
		/// </summary>
		public override bool A(GuiManager manager) 
		{
			if (manager == null)
			{
                Log.Error(StringTable.MissingManager());
				return false;
			}
			// CreateLayoutView clears LayoutView first. After a false result here, LayoutView is
			// null even if an earlier call had set it.
			if (CreateLayoutView(manager, manager.GetViewFactory()) == null)
			{
				return false;
			}
			return true;
		}
		#endregion
		
		#region Layout Selection
		/// <summary>
		/// This method should configure this page using the page settings.
		/// </summary>
        public Workspace CreateLayoutView(GuiManager manager, ViewFactory factory)
		{
            // Cleared first so that every early return leaves no workspace from an earlier call.
            // Example: when the manager layout is TabletLandscape and CreateWorkspace succeeds,
            // the view is set to TabletLandscape. BuildTabletLandscapePanel then adds MainPanel
            // and its controls, and the view is stored and returned.
            LayoutView = null;
            if (manager == null)
            {
                Log.Error(StringTable.MissingManager());
                return null;
            }
			// A non-null factory argument wins. Only a null argument falls back to the manager's
			// factory, and a null from there logs MissingFactory and returns null.
			ViewFactory source;
            if (factory != null)
            {
                source = factory;
            }
            else
            {
                source = manager.GetViewFactory();
                if (source == null)
                {
                    Log.Error(StringTable.MissingFactory());
                    return null;
                }
            }
            // The workspace is named by LayoutViewName. A null workspace logs MissingLayoutView
            // and returns null with LayoutView still cleared.
            Workspace view = source.CreateWorkspace(StringTable.LayoutViewName());
            if (view != null)
            {
                bool handled = false;
                // The manager's layout is applied to the view first. Each panel builder then calls
                // SetLayout on the same workspace again, and the Default case sets Desktop rather
                // than Default.
                view.SetLayout(manager.GetLayout());
                // These are separate ifs, not else-ifs, and handled records whether any matched. A
                // single layout value equals at most one of the five constants.
                if (manager.GetLayout() == DeviceProfile.Layout.Default) 
                {
                    BuildDesktopPanel(view);
                    handled = true;
                }
                if (manager.GetLayout() == DeviceProfile.Layout.PhonePortrait)
                {
					BuildPhonePortraitPanel(view);
					handled = true;
				}
                if (manager.GetLayout() == DeviceProfile.Layout.PhoneLandscape)
                {
					BuildPhoneLandscapePanel(view);
					handled = true;
				}
                if (manager.GetLayout() == DeviceProfile.Layout.TabletPortrait)
                {
					BuildTabletPortraitPanel(view);
					handled = true;
				}
                if (manager.GetLayout() == DeviceProfile.Layout.TabletLandscape)
                {
					BuildTabletLandscapePanel(view);
					handled = true;
				}
				// Any layout other than the five checked gets the desktop panel, including Desktop
				// itself. So every non-null view receives exactly one panel builder call.
				if (!handled)
				{
					BuildDesktopPanel(view);
					handled = true;
				}
			}
			else
			{
				Log.Error(StringTable.MissingLayoutView());
				return null;
			}
            // The panel builder's return value is not checked. The view is stored and returned
            // even when AddPanel failed and MainPanel is null.
            LayoutView = view;
            return view;
        }
        
        /// <summary>
        /// This method should configure this page using the page settings.
        /// </summary>
        public bool ApplyLayout(DeviceProfile.Layout layout, Panel panel)
        {
            // Rebuilds only the widgets on the given panel, using the same layout-to-builder
            // mapping as CreateLayoutView. It creates no workspace or panel and leaves LayoutView
            // and MainPanel as they are. A null panel returns false before any widget field is
            // cleared.
            if (panel == null)
            {
                Log.Write((Log.LogEntry)null);
                return false;
            }
            // handled ends true for every non-null panel, because unmatched layouts fall back to
            // the desktop controls. The controls builder's own result is discarded, so true does
            // not mean all ten widgets were created.
            bool handled = false;
            if (layout == DeviceProfile.Layout.Default) 
            {
                BuildDesktopControls(panel);
                handled = true;
            }
            if (layout == DeviceProfile.Layout.PhonePortrait)
            {
				BuildPhonePortraitControls(panel);
				handled = true;
			}
            if (layout == DeviceProfile.Layout.PhoneLandscape)
            {
				BuildPhoneLandscapeControls(panel);
				handled = true;
			}
            if (layout == DeviceProfile.Layout.TabletPortrait)
            {
				BuildTabletPortraitControls(panel);
				handled = true;
			}
            if (layout == DeviceProfile.Layout.TabletLandscape)
            {
				BuildTabletLandscapeControls(panel);
				handled = true;
			}
			// Fallback for layouts outside the five checked, matching CreateLayoutView's choice of
			// desktop.
			if (!handled)
			{
				BuildDesktopControls(panel);
				handled = true;
			}
			return handled;
        }
        
		#endregion

		#region Desktop Layout
		/// <summary>
		/// Adds the desktop MainPanel to the workspace, styles it, fills it with the desktop
		/// widgets and attaches this page to it. The workspace must be non-null, since SetLayout is
		/// called on it with no check. It returns null only when AddPanel fails; an incomplete
		/// widget set is logged, but the panel is still returned.
		/// </summary>
		public Panel BuildDesktopPanel(Workspace workspace)
		{
            // Cleared first so a failed AddPanel leaves MainPanel null instead of a panel from an
            // earlier build.
            MainPanel = null;
            // Desktop differs from the other four panel builders in three ways: Bia is false, BiG,
            // Bif and Bih are null, and only here is Bic set to DesktopBackground. In every
            // builder BIy is 640 and BIY plus BIZ is 480; here 30 + 450 = 480.
            Panel.PageOptions options = new Panel.PageOptions()
            {
                BIX = Panel.PageKind.Standard,
                BIx = 0f,
                BIY = 30f,
                BIy = 640f,
                BIZ = 450f,
                BIz = Panel.PageMode.Normal,
                BiA = true,
                Bia = false,
                BiB = true,
                BiC = StringTable.EmptyText(),
                BiF = StringTable.EmptyText(),
                BiG = null,
                Bic = StringTable.DesktopBackground(),
                BiD = StringTable.DefaultFont(),
                Bib = StringTable.PanelBackground(),
                Bie = StringTable.PanelFrame(),
                Bif = null,
                Big = StringTable.PanelTitle(),
                BiH = StringTable.PanelStyle(),
                Bih = null
            };
            // Sets Desktop on the workspace even when CreateLayoutView reached this builder
            // through Default or through the fallback.
            workspace.SetLayout(DeviceProfile.Layout.Desktop);
            // options is passed by ref and the local is not read again after this call.
            MainPanel = workspace.AddPanel(StringTable.MainPanelName(), ref options);
            if (MainPanel == null)
            {
                Log.Error(StringTable.MissingMainPanel());
                return null;
            }
            // All five panel builders apply the same colour values 1, 1, 1, 0.7, scale 1 by 1,
            // centre alignment and zero offset.
            MainPanel.SetColour(1f, 1f, 1f, 0.7f);
            MainPanel.SetScale(1f, 1f);
            MainPanel.SetAlignment(TextBlock.HorizontalAlign.Center);
            MainPanel.SetOffset(0f, 0f);
            // A false result from the controls builder is only logged with ControlsFailed. The
            // panel is still attached and returned.
            if (!BuildDesktopControls(MainPanel))
            {
                Log.Error(StringTable.ControlsFailed());
            }
            // Attaching happens after the widgets are added, whether or not all of them were
            // created.
            MainPanel.AttachScreen(this);
            return MainPanel;
        }

        /// <summary>
        /// Fills the ten widget fields on panel with desktop values. Every field is cleared first,
        /// so a null panel or a failed widget leaves null rather than a widget from a previously
        /// built layout. Each widget is created and styled on its own. A failure marks the set
        /// incomplete, but the remaining widgets are still added, and any gap makes the method log
        /// once and return false.
        /// </summary>
        public bool BuildDesktopControls(Panel panel)
        {
            TitleLabel = null;
            Logo = null;
            CloseButton = null;
            ContentBox = null;
            MenuButton = null;
            HelpButton = null;
            InnerBox = null;
            PrevButton = null;
            NextButton = null;
            BackButton = null;
            // Checked after clearing, so a null panel both returns false and leaves all ten fields
            // null.
            if (panel == null)
			{
			    Log.Error(StringTable.MissingPanel());
				return false;
			}
			// Starts true and is only ever set to false, so one missing widget is enough to fail
			// the whole set.
			bool complete = true;
            // TitleLabel, ContentBox and InnerBox are added with CommandCode.Two and a named
            // style. The seven buttons use CommandCode.One with EmptyText as the style. Across
            // layouts, only the four trailing numbers differ in these calls.
            TitleLabel = panel.GetWidgets().AddTextBox(StringTable.TitleLabelName(), Widget.CommandCode.Two, StringTable.LabelStyle(), StringTable.TitleText(), 164.45f, 10f, 310.55f, 35f);
            if (TitleLabel != null)
			{
                // No SetAutoSize or SetWrap call is made anywhere in the desktop layout. In every
                // layout, only the title uses text alpha 0.75 and text scale 1.3 by 1.42.
                TitleLabel.SetFont(StringTable.DefaultFont());
                TitleLabel.SetTextColour(1f, 1f, 1f, 0.75f);
                TitleLabel.SetTextScale(1.3f, 1.42f);
                TitleLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
			}
			else
			{
				complete = false;
			}
            // Added through AddIcon with LogoImage, with no command code or style argument.
            Logo = panel.GetWidgets().AddIcon(StringTable.LogoName(), StringTable.LogoImage(), 80.25f, 61.12f, 479.38f, 108.74f);
            if (Logo != null)
			{
                Logo.SetFont(StringTable.DefaultFont());
                Logo.SetTextColour(1f, 1f, 1f, 0.7f);
                // The alignment call after this goes through a Widget cast. It throws an
                // InvalidCastException at run time if the Icon returned is not a Widget.
                Logo.SetTextScale(1f, 1f);
                ((Widget)Logo).SetAlignment(TextBlock.HorizontalAlign.Center);
			}
			else
			{
				complete = false;
			}
            // CloseButton is one of the two widgets given a command.
            CloseButton = panel.GetWidgets().AddTextBox(StringTable.CloseButtonName(), Widget.CommandCode.One, StringTable.EmptyText(), StringTable.CloseText(), 485f, 10f, 70f, 35f);
            if (CloseButton != null)
			{
                CloseButton.SetFont(StringTable.DefaultFont());
                CloseButton.SetTextColour(1f, 1f, 1f, 0.7f);
                CloseButton.SetTextScale(1f, 1f);
                CloseButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                CloseButton.SetCommand(StringTable.CloseCommand());
			}
			else
			{
				complete = false;
			}
            // ContentBox and InnerBox both start with Text29 as their text in every layout.
            ContentBox = panel.GetWidgets().AddTextBox(StringTable.ContentBoxName(), Widget.CommandCode.Two, StringTable.LabelStyle(), StringTable.Text29(), 104.75f, 180f, 430f, 265f);
            if (ContentBox != null)
			{
                ContentBox.SetFont(StringTable.DefaultFont());
                ContentBox.SetTextColour(1f, 1f, 1f, 0.7f);
                ContentBox.SetTextScale(1f, 1f);
                ContentBox.SetAlignment(TextBlock.HorizontalAlign.Center);
			}
			else
			{
				complete = false;
			}
            MenuButton = panel.GetWidgets().AddTextBox(StringTable.MenuButtonName(), Widget.CommandCode.One, StringTable.EmptyText(), StringTable.LeftButtonText(), 164.45f, 10f, 35f, 35f);
            if (MenuButton != null)
			{
                MenuButton.SetFont(StringTable.DefaultFont());
                MenuButton.SetTextColour(1f, 1f, 1f, 0.7f);
                MenuButton.SetTextScale(1f, 1f);
                MenuButton.SetAlignment(TextBlock.HorizontalAlign.Center);
			}
			else
			{
				complete = false;
			}
            HelpButton = panel.GetWidgets().AddTextBox(StringTable.HelpButtonName(), Widget.CommandCode.One, StringTable.EmptyText(), StringTable.Text174(), 445f, 10f, 30f, 35f);
            if (HelpButton != null)
			{
                HelpButton.SetFont(StringTable.DefaultFont());
                HelpButton.SetTextColour(1f, 1f, 1f, 0.7f);
                HelpButton.SetTextScale(1f, 1f);
                HelpButton.SetAlignment(TextBlock.HorizontalAlign.Center);
			}
			else
			{
				complete = false;
			}
            // InnerBox's values differ from ContentBox's (104.75, 180, 430, 265) by +0.5, +3, -2
            // and -7, giving 105.25, 183, 428, 258.
            InnerBox = panel.GetWidgets().AddTextBox(StringTable.InnerBoxName(), Widget.CommandCode.Two, StringTable.InnerBoxStyle(), StringTable.Text29(), 105.25f, 183f, 428f, 258f);
            if (InnerBox != null)
			{
                InnerBox.SetFont(StringTable.DefaultFont());
                InnerBox.SetTextColour(1f, 1f, 1f, 0.7f);
                InnerBox.SetTextScale(1f, 1f);
                InnerBox.SetAlignment(TextBlock.HorizontalAlign.Center);
			}
			else
			{
				complete = false;
			}
            // PrevButton and NextButton share their last three values here, 297, 35 and 30, and
            // differ only in the first (40 and 565).
            PrevButton = panel.GetWidgets().AddTextBox(StringTable.PrevButtonName(), Widget.CommandCode.One, StringTable.EmptyText(), StringTable.LeftButtonText(), 40f, 297f, 35f, 30f);
            if (PrevButton != null)
			{
                PrevButton.SetFont(StringTable.DefaultFont());
                PrevButton.SetTextColour(1f, 1f, 1f, 0.7f);
                PrevButton.SetTextScale(1f, 1f);
                PrevButton.SetAlignment(TextBlock.HorizontalAlign.Center);
			}
			else
			{
				complete = false;
			}
            NextButton = panel.GetWidgets().AddTextBox(StringTable.NextButtonName(), Widget.CommandCode.One, StringTable.EmptyText(), StringTable.Text174(), 565f, 297f, 35f, 30f);
            if (NextButton != null)
			{
                // Disabled before any styling, and only in this layout.
                NextButton.Disable();
                NextButton.SetFont(StringTable.DefaultFont());
                NextButton.SetTextColour(1f, 1f, 1f, 0.7f);
                NextButton.SetTextScale(1f, 1f);
                NextButton.SetAlignment(TextBlock.HorizontalAlign.Center);
			}
			else
			{
				complete = false;
			}
            BackButton = panel.GetWidgets().AddTextBox(StringTable.BackButtonName(), Widget.CommandCode.One, StringTable.EmptyText(), StringTable.BackText(), 79.63f, 10f, 70f, 35f);
            if (BackButton != null)
			{
                BackButton.SetFont(StringTable.DefaultFont());
                BackButton.SetTextColour(1f, 1f, 1f, 0.7f);
                // A smaller text scale than the other buttons here: 0.9 by 0.9 instead of 1 by 1.
                BackButton.SetTextScale(0.9f, 0.9f);
                BackButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                BackButton.SetCommand(StringTable.BackCommand());
			}
			else
			{
				complete = false;
			}
			// A single ControlsIncomplete error covers any number of missing widgets. The calling
			// panel builder adds ControlsFailed on top of it.
			if (!complete)
			{
			    Log.Error(StringTable.ControlsIncomplete());
				return false;
			}
			return true;
        }
		#endregion
		#region Phone Portrait Layout
		/// <summary>
		/// Same sequence as BuildDesktopPanel, with phone-portrait options and controls. The
		/// workspace must be non-null. It returns null only when AddPanel fails.
		/// </summary>
		public Panel BuildPhonePortraitPanel(Workspace workspace)
		{
            MainPanel = null;
            // Here BIY + BIZ = 50 + 430 = 480. Bia is true, and BiG, Bic, Bif and Bih are all set,
            // with Bic as EmptyText. The four non-desktop builders share this pattern and differ
            // only in BIY and BIZ.
            Panel.PageOptions options = new Panel.PageOptions()
            {
                BIX = Panel.PageKind.Standard,
                BIx = 0f,
                BIY = 50f,
                BIy = 640f,
                BIZ = 430f,
                BIz = Panel.PageMode.Normal,
                BiA = true,
                Bia = true,
                BiB = true,
                BiC = StringTable.EmptyText(),
                BiF = StringTable.EmptyText(),
                BiG = StringTable.EmptyText(),
                Bic = StringTable.EmptyText(),
                BiD = StringTable.DefaultFont(),
                Bib = StringTable.PanelBackground(),
                Bie = StringTable.PanelFrame(),
                Bif = StringTable.PanelIcon(),
                Big = StringTable.PanelTitle(),
                BiH = StringTable.PanelStyle(),
                Bih = StringTable.PanelFooter()
            };
            // Sets the workspace to PhonePortrait, whatever layout CreateLayoutView applied
            // before.
            workspace.SetLayout(DeviceProfile.Layout.PhonePortrait);
            MainPanel = workspace.AddPanel(StringTable.MainPanelName(), ref options);
            if (MainPanel == null)
            {
                Log.Error(StringTable.MissingMainPanel());
                return null;
            }
            MainPanel.SetColour(1f, 1f, 1f, 0.7f);
            MainPanel.SetScale(1f, 1f);
            MainPanel.SetAlignment(TextBlock.HorizontalAlign.Center);
            MainPanel.SetOffset(0f, 0f);
            // As on desktop, a false result is only logged, and the panel is still attached and
            // returned.
            if (!BuildPhonePortraitControls(MainPanel))
            {
                Log.Error(StringTable.ControlsFailed());
            }
            MainPanel.AttachScreen(this);
            return MainPanel;
        }

        /// <summary>
        /// Same clear, create and mark-incomplete steps as BuildDesktopControls. This layout calls
        /// SetAutoSize(true) on the title and all seven buttons, but not on Logo, ContentBox or
        /// InnerBox. NextButton is left enabled.
        /// </summary>
        public bool BuildPhonePortraitControls(Panel panel)
        {
            TitleLabel = null;
            Logo = null;
            CloseButton = null;
            ContentBox = null;
            MenuButton = null;
            HelpButton = null;
            InnerBox = null;
            PrevButton = null;
            NextButton = null;
            BackButton = null;
            // A null panel returns false with all ten fields already cleared.
            if (panel == null)
			{
			    Log.Error(StringTable.MissingPanel());
				return false;
			}
			bool complete = true;
            // Auto-size is switched on before font and text scale are set, the same order used for
            // every auto-sized widget.
            TitleLabel = panel.GetWidgets().AddTextBox(StringTable.TitleLabelName(), Widget.CommandCode.Two, StringTable.LabelStyle(), StringTable.TitleText(), 100f, 8f, 440f, 45f);
            if (TitleLabel != null)
			{
                TitleLabel.SetAutoSize(true);
                TitleLabel.SetFont(StringTable.DefaultFont());
                TitleLabel.SetTextColour(1f, 1f, 1f, 0.75f);
                TitleLabel.SetTextScale(1.3f, 1.42f);
                TitleLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
			}
			else
			{
				complete = false;
			}
            // Logo's values here are 10, 65, 620, 135. Phone landscape reuses 10, 620 and 135 and
            // moves only the second value, to 70.
            Logo = panel.GetWidgets().AddIcon(StringTable.LogoName(), StringTable.LogoImage(), 10f, 65f, 620f, 135f);
            if (Logo != null)
			{
                Logo.SetFont(StringTable.DefaultFont());
                Logo.SetTextColour(1f, 1f, 1f, 0.7f);
                Logo.SetTextScale(1f, 1f);
                ((Widget)Logo).SetAlignment(TextBlock.HorizontalAlign.Center);
			}
			else
			{
				complete = false;
			}
            // CloseButton shares its second value, 375, with BackButton in this layout.
            CloseButton = panel.GetWidgets().AddTextBox(StringTable.CloseButtonName(), Widget.CommandCode.One, StringTable.EmptyText(), StringTable.CloseText(), 205f, 375f, 230f, 45f);
            if (CloseButton != null)
			{
                CloseButton.SetAutoSize(true);
                CloseButton.SetFont(StringTable.DefaultFont());
                CloseButton.SetTextColour(1f, 1f, 1f, 0.7f);
                CloseButton.SetTextScale(1f, 1f);
                CloseButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                CloseButton.SetCommand(StringTable.CloseCommand());
			}
			else
			{
				complete = false;
			}
            ContentBox = panel.GetWidgets().AddTextBox(StringTable.ContentBoxName(), Widget.CommandCode.Two, StringTable.LabelStyle(), StringTable.Text29(), 100f, 205f, 440f, 165f);
            if (ContentBox != null)
			{
                ContentBox.SetFont(StringTable.DefaultFont());
                ContentBox.SetTextColour(1f, 1f, 1f, 0.7f);
                ContentBox.SetTextScale(1f, 1f);
                ContentBox.SetAlignment(TextBlock.HorizontalAlign.Center);
			}
			else
			{
				complete = false;
			}
            MenuButton = panel.GetWidgets().AddTextBox(StringTable.MenuButtonName(), Widget.CommandCode.One, StringTable.EmptyText(), StringTable.LeftButtonText(), 10f, 8f, 80f, 45f);
            if (MenuButton != null)
			{
                MenuButton.SetAutoSize(true);
                MenuButton.SetFont(StringTable.DefaultFont());
                MenuButton.SetTextColour(1f, 1f, 1f, 0.7f);
                MenuButton.SetTextScale(1f, 1f);
                MenuButton.SetAlignment(TextBlock.HorizontalAlign.Center);
			}
			else
			{
				complete = false;
			}
            HelpButton = panel.GetWidgets().AddTextBox(StringTable.HelpButtonName(), Widget.CommandCode.One, StringTable.EmptyText(), StringTable.Text174(), 550f, 8f, 80f, 45f);
            if (HelpButton != null)
			{
                HelpButton.SetAutoSize(true);
                HelpButton.SetFont(StringTable.DefaultFont());
                HelpButton.SetTextColour(1f, 1f, 1f, 0.7f);
                HelpButton.SetTextScale(1f, 1f);
                HelpButton.SetAlignment(TextBlock.HorizontalAlign.Center);
			}
			else
			{
				complete = false;
			}
            // Compared with ContentBox (100, 205, 440, 165), InnerBox's first two values are
            // larger by 5 and 3 and its last two smaller by 10 and 5.
            InnerBox = panel.GetWidgets().AddTextBox(StringTable.InnerBoxName(), Widget.CommandCode.Two, StringTable.InnerBoxStyle(), StringTable.Text29(), 105f, 208f, 430f, 160f);
            if (InnerBox != null)
			{
                InnerBox.SetFont(StringTable.DefaultFont());
                InnerBox.SetTextColour(1f, 1f, 1f, 0.7f);
                InnerBox.SetTextScale(1f, 1f);
                InnerBox.SetAlignment(TextBlock.HorizontalAlign.Center);
			}
			else
			{
				complete = false;
			}
            // PrevButton and NextButton share 266, 80 and 45 and differ only in the first value,
            // 15 versus 545.
            PrevButton = panel.GetWidgets().AddTextBox(StringTable.PrevButtonName(), Widget.CommandCode.One, StringTable.EmptyText(), StringTable.LeftButtonText(), 15f, 266f, 80f, 45f);
            if (PrevButton != null)
			{
                PrevButton.SetAutoSize(true);
                PrevButton.SetFont(StringTable.DefaultFont());
                PrevButton.SetTextColour(1f, 1f, 1f, 0.7f);
                PrevButton.SetTextScale(1f, 1f);
                PrevButton.SetAlignment(TextBlock.HorizontalAlign.Center);
			}
			else
			{
				complete = false;
			}
            // Unlike on desktop, NextButton is not disabled here.
            NextButton = panel.GetWidgets().AddTextBox(StringTable.NextButtonName(), Widget.CommandCode.One, StringTable.EmptyText(), StringTable.Text174(), 545f, 266f, 80f, 45f);
            if (NextButton != null)
			{
                NextButton.SetAutoSize(true);
                NextButton.SetFont(StringTable.DefaultFont());
                NextButton.SetTextColour(1f, 1f, 1f, 0.7f);
                NextButton.SetTextScale(1f, 1f);
                NextButton.SetAlignment(TextBlock.HorizontalAlign.Center);
			}
			else
			{
				complete = false;
			}
            BackButton = panel.GetWidgets().AddTextBox(StringTable.BackButtonName(), Widget.CommandCode.One, StringTable.EmptyText(), StringTable.BackText(), 15f, 375f, 70f, 45f);
            if (BackButton != null)
			{
                BackButton.SetAutoSize(true);
                BackButton.SetFont(StringTable.DefaultFont());
                BackButton.SetTextColour(1f, 1f, 1f, 0.7f);
                BackButton.SetTextScale(1f, 1f);
                BackButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                BackButton.SetCommand(StringTable.BackCommand());
			}
			else
			{
				complete = false;
			}
			// Any missing widget gives one ControlsIncomplete error and false.
			if (!complete)
			{
			    Log.Error(StringTable.ControlsIncomplete());
				return false;
			}
			return true;
        }
		#endregion
		#region Phone Landscape Layout
		/// <summary>
		/// Same sequence as the other panel builders. BIY + BIZ = 55 + 425 = 480, and every other
		/// option matches phone portrait.
		/// </summary>
		public Panel BuildPhoneLandscapePanel(Workspace workspace)
		{
            MainPanel = null;
            Panel.PageOptions options = new Panel.PageOptions()
            {
                BIX = Panel.PageKind.Standard,
                BIx = 0f,
                BIY = 55f,
                BIy = 640f,
                BIZ = 425f,
                BIz = Panel.PageMode.Normal,
                BiA = true,
                Bia = true,
                BiB = true,
                BiC = StringTable.EmptyText(),
                BiF = StringTable.EmptyText(),
                BiG = StringTable.EmptyText(),
                Bic = StringTable.EmptyText(),
                BiD = StringTable.DefaultFont(),
                Bib = StringTable.PanelBackground(),
                Bie = StringTable.PanelFrame(),
                Bif = StringTable.PanelIcon(),
                Big = StringTable.PanelTitle(),
                BiH = StringTable.PanelStyle(),
                Bih = StringTable.PanelFooter()
            };
            // Sets the workspace to PhoneLandscape, replacing the layout CreateLayoutView applied.
            workspace.SetLayout(DeviceProfile.Layout.PhoneLandscape);
            MainPanel = workspace.AddPanel(StringTable.MainPanelName(), ref options);
            if (MainPanel == null)
            {
                Log.Error(StringTable.MissingMainPanel());
                return null;
            }
            MainPanel.SetColour(1f, 1f, 1f, 0.7f);
            MainPanel.SetScale(1f, 1f);
            MainPanel.SetAlignment(TextBlock.HorizontalAlign.Center);
            MainPanel.SetOffset(0f, 0f);
            // A false result is only logged, and the panel is still attached.
            if (!BuildPhoneLandscapeControls(MainPanel))
            {
                Log.Error(StringTable.ControlsFailed());
            }
            MainPanel.AttachScreen(this);
            return MainPanel;
        }

        /// <summary>
        /// Same clear, create and mark-incomplete steps as the other controls builders. This layout
        /// makes no SetAutoSize call. It calls SetWrap(true) on MenuButton, HelpButton, PrevButton
        /// and NextButton only; title, close, back, content and inner boxes get neither call.
        /// </summary>
        public bool BuildPhoneLandscapeControls(Panel panel)
        {
            TitleLabel = null;
            Logo = null;
            CloseButton = null;
            ContentBox = null;
            MenuButton = null;
            HelpButton = null;
            InnerBox = null;
            PrevButton = null;
            NextButton = null;
            BackButton = null;
            // A null panel returns false with every field cleared.
            if (panel == null)
			{
			    Log.Error(StringTable.MissingPanel());
				return false;
			}
			bool complete = true;
            // The title's values 75, 5, 490, 55 leave room for MenuButton at 10 and HelpButton at
            // 570, which share the second and fourth values 5 and 55.
            TitleLabel = panel.GetWidgets().AddTextBox(StringTable.TitleLabelName(), Widget.CommandCode.Two, StringTable.LabelStyle(), StringTable.TitleText(), 75f, 5f, 490f, 55f);
            if (TitleLabel != null)
			{
                TitleLabel.SetFont(StringTable.DefaultFont());
                TitleLabel.SetTextColour(1f, 1f, 1f, 0.75f);
                TitleLabel.SetTextScale(1.3f, 1.42f);
                TitleLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
			}
			else
			{
				complete = false;
			}
            Logo = panel.GetWidgets().AddIcon(StringTable.LogoName(), StringTable.LogoImage(), 10f, 70f, 620f, 135f);
            if (Logo != null)
			{
                Logo.SetFont(StringTable.DefaultFont());
                Logo.SetTextColour(1f, 1f, 1f, 0.7f);
                Logo.SetTextScale(1f, 1f);
                ((Widget)Logo).SetAlignment(TextBlock.HorizontalAlign.Center);
			}
			else
			{
				complete = false;
			}
            // CloseButton and BackButton share 215, 120 and 65 here and differ only in the first
            // value, 505 versus 15.
            CloseButton = panel.GetWidgets().AddTextBox(StringTable.CloseButtonName(), Widget.CommandCode.One, StringTable.EmptyText(), StringTable.CloseText(), 505f, 215f, 120f, 65f);
            if (CloseButton != null)
			{
                CloseButton.SetFont(StringTable.DefaultFont());
                CloseButton.SetTextColour(1f, 1f, 1f, 0.7f);
                CloseButton.SetTextScale(1f, 1f);
                CloseButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                CloseButton.SetCommand(StringTable.CloseCommand());
			}
			else
			{
				complete = false;
			}
            // ContentBox is 165, 215, 310, 200 in this layout.
            ContentBox = panel.GetWidgets().AddTextBox(StringTable.ContentBoxName(), Widget.CommandCode.Two, StringTable.LabelStyle(), StringTable.Text29(), 165f, 215f, 310f, 200f);
            if (ContentBox != null)
			{
                ContentBox.SetFont(StringTable.DefaultFont());
                ContentBox.SetTextColour(1f, 1f, 1f, 0.7f);
                ContentBox.SetTextScale(1f, 1f);
                ContentBox.SetAlignment(TextBlock.HorizontalAlign.Center);
			}
			else
			{
				complete = false;
			}
            // Wrap is switched on before font and text scale, the same order used for each wrapped
            // button.
            MenuButton = panel.GetWidgets().AddTextBox(StringTable.MenuButtonName(), Widget.CommandCode.One, StringTable.EmptyText(), StringTable.LeftButtonText(), 10f, 5f, 60f, 55f);
            if (MenuButton != null)
			{
                MenuButton.SetWrap(true);
                MenuButton.SetFont(StringTable.DefaultFont());
                MenuButton.SetTextColour(1f, 1f, 1f, 0.7f);
                MenuButton.SetTextScale(1f, 1f);
                MenuButton.SetAlignment(TextBlock.HorizontalAlign.Center);
			}
			else
			{
				complete = false;
			}
            HelpButton = panel.GetWidgets().AddTextBox(StringTable.HelpButtonName(), Widget.CommandCode.One, StringTable.EmptyText(), StringTable.Text174(), 570f, 5f, 60f, 55f);
            if (HelpButton != null)
			{
                HelpButton.SetWrap(true);
                HelpButton.SetFont(StringTable.DefaultFont());
                HelpButton.SetTextColour(1f, 1f, 1f, 0.7f);
                HelpButton.SetTextScale(1f, 1f);
                HelpButton.SetAlignment(TextBlock.HorizontalAlign.Center);
			}
			else
			{
				complete = false;
			}
            // Compared with ContentBox, InnerBox's first two values are larger by 4 and its last
            // two smaller by 8: 169, 219, 302, 192.
            InnerBox = panel.GetWidgets().AddTextBox(StringTable.InnerBoxName(), Widget.CommandCode.Two, StringTable.InnerBoxStyle(), StringTable.Text29(), 169f, 219f, 302f, 192f);
            if (InnerBox != null)
			{
                InnerBox.SetFont(StringTable.DefaultFont());
                InnerBox.SetTextColour(1f, 1f, 1f, 0.7f);
                InnerBox.SetTextScale(1f, 1f);
                InnerBox.SetAlignment(TextBlock.HorizontalAlign.Center);
			}
			else
			{
				complete = false;
			}
            // PrevButton and NextButton share 360, 60 and 55 and differ only in the first value,
            // 95 versus 485.
            PrevButton = panel.GetWidgets().AddTextBox(StringTable.PrevButtonName(), Widget.CommandCode.One, StringTable.EmptyText(), StringTable.LeftButtonText(), 95f, 360f, 60f, 55f);
            if (PrevButton != null)
			{
                PrevButton.SetWrap(true);
                PrevButton.SetFont(StringTable.DefaultFont());
                PrevButton.SetTextColour(1f, 1f, 1f, 0.7f);
                PrevButton.SetTextScale(1f, 1f);
                PrevButton.SetAlignment(TextBlock.HorizontalAlign.Center);
			}
			else
			{
				complete = false;
			}
            NextButton = panel.GetWidgets().AddTextBox(StringTable.NextButtonName(), Widget.CommandCode.One, StringTable.EmptyText(), StringTable.Text174(), 485f, 360f, 60f, 55f);
            if (NextButton != null)
			{
                NextButton.SetWrap(true);
                NextButton.SetFont(StringTable.DefaultFont());
                NextButton.SetTextColour(1f, 1f, 1f, 0.7f);
                NextButton.SetTextScale(1f, 1f);
                NextButton.SetAlignment(TextBlock.HorizontalAlign.Center);
			}
			else
			{
				complete = false;
			}
            BackButton = panel.GetWidgets().AddTextBox(StringTable.BackButtonName(), Widget.CommandCode.One, StringTable.EmptyText(), StringTable.BackText(), 15f, 215f, 120f, 65f);
            if (BackButton != null)
			{
                BackButton.SetFont(StringTable.DefaultFont());
                BackButton.SetTextColour(1f, 1f, 1f, 0.7f);
                BackButton.SetTextScale(1f, 1f);
                BackButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                BackButton.SetCommand(StringTable.BackCommand());
			}
			else
			{
				complete = false;
			}
			// Any missing widget gives one ControlsIncomplete error and false.
			if (!complete)
			{
			    Log.Error(StringTable.ControlsIncomplete());
				return false;
			}
			return true;
        }
		#endregion
		#region Tablet Portrait Layout
		/// <summary>
		/// Same sequence as the other panel builders. BIY + BIZ = 35 + 445 = 480, and every other
		/// option matches the phone builders.
		/// </summary>
		public Panel BuildTabletPortraitPanel(Workspace workspace)
		{
            MainPanel = null;
            Panel.PageOptions options = new Panel.PageOptions()
            {
                BIX = Panel.PageKind.Standard,
                BIx = 0f,
                BIY = 35f,
                BIy = 640f,
                BIZ = 445f,
                BIz = Panel.PageMode.Normal,
                BiA = true,
                Bia = true,
                BiB = true,
                BiC = StringTable.EmptyText(),
                BiF = StringTable.EmptyText(),
                BiG = StringTable.EmptyText(),
                Bic = StringTable.EmptyText(),
                BiD = StringTable.DefaultFont(),
                Bib = StringTable.PanelBackground(),
                Bie = StringTable.PanelFrame(),
                Bif = StringTable.PanelIcon(),
                Big = StringTable.PanelTitle(),
                BiH = StringTable.PanelStyle(),
                Bih = StringTable.PanelFooter()
            };
            // Sets the workspace to TabletPortrait, replacing the layout CreateLayoutView applied.
            workspace.SetLayout(DeviceProfile.Layout.TabletPortrait);
            MainPanel = workspace.AddPanel(StringTable.MainPanelName(), ref options);
            if (MainPanel == null)
            {
                Log.Error(StringTable.MissingMainPanel());
                return null;
            }
            MainPanel.SetColour(1f, 1f, 1f, 0.7f);
            MainPanel.SetScale(1f, 1f);
            MainPanel.SetAlignment(TextBlock.HorizontalAlign.Center);
            MainPanel.SetOffset(0f, 0f);
            // A false result is only logged, and the panel is still attached.
            if (!BuildTabletPortraitControls(MainPanel))
            {
                Log.Error(StringTable.ControlsFailed());
            }
            MainPanel.AttachScreen(this);
            return MainPanel;
        }

        /// <summary>
        /// Same clear, create and mark-incomplete steps as the other controls builders. Auto-size
        /// is used as in phone portrait: on the title and the seven buttons, not on Logo,
        /// ContentBox or InnerBox.
        /// </summary>
        public bool BuildTabletPortraitControls(Panel panel)
        {
            TitleLabel = null;
            Logo = null;
            CloseButton = null;
            ContentBox = null;
            MenuButton = null;
            HelpButton = null;
            InnerBox = null;
            PrevButton = null;
            NextButton = null;
            BackButton = null;
            // A null panel returns false with every field cleared.
            if (panel == null)
			{
			    Log.Error(StringTable.MissingPanel());
				return false;
			}
			bool complete = true;
            TitleLabel = panel.GetWidgets().AddTextBox(StringTable.TitleLabelName(), Widget.CommandCode.Two, StringTable.LabelStyle(), StringTable.TitleText(), 115f, 10f, 410f, 30f);
            if (TitleLabel != null)
			{
                TitleLabel.SetAutoSize(true);
                TitleLabel.SetFont(StringTable.DefaultFont());
                TitleLabel.SetTextColour(1f, 1f, 1f, 0.75f);
                TitleLabel.SetTextScale(1.3f, 1.42f);
                TitleLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
			}
			else
			{
				complete = false;
			}
            // Logo's values here are 20, 45, 600, 125.
            Logo = panel.GetWidgets().AddIcon(StringTable.LogoName(), StringTable.LogoImage(), 20f, 45f, 600f, 125f);
            if (Logo != null)
			{
                Logo.SetFont(StringTable.DefaultFont());
                Logo.SetTextColour(1f, 1f, 1f, 0.7f);
                Logo.SetTextScale(1f, 1f);
                ((Widget)Logo).SetAlignment(TextBlock.HorizontalAlign.Center);
			}
			else
			{
				complete = false;
			}
            // CloseButton is 230, 400, 180, 30 and keeps CloseCommand as in every layout.
            CloseButton = panel.GetWidgets().AddTextBox(StringTable.CloseButtonName(), Widget.CommandCode.One, StringTable.EmptyText(), StringTable.CloseText(), 230f, 400f, 180f, 30f);
            if (CloseButton != null)
			{
                CloseButton.SetAutoSize(true);
                CloseButton.SetFont(StringTable.DefaultFont());
                CloseButton.SetTextColour(1f, 1f, 1f, 0.7f);
                CloseButton.SetTextScale(1f, 1f);
                CloseButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                CloseButton.SetCommand(StringTable.CloseCommand());
			}
			else
			{
				complete = false;
			}
            // ContentBox is 145, 180, 350, 210 in this layout.
            ContentBox = panel.GetWidgets().AddTextBox(StringTable.ContentBoxName(), Widget.CommandCode.Two, StringTable.LabelStyle(), StringTable.Text29(), 145f, 180f, 350f, 210f);
            if (ContentBox != null)
			{
                ContentBox.SetFont(StringTable.DefaultFont());
                ContentBox.SetTextColour(1f, 1f, 1f, 0.7f);
                ContentBox.SetTextScale(1f, 1f);
                ContentBox.SetAlignment(TextBlock.HorizontalAlign.Center);
			}
			else
			{
				complete = false;
			}
            MenuButton = panel.GetWidgets().AddTextBox(StringTable.MenuButtonName(), Widget.CommandCode.One, StringTable.EmptyText(), StringTable.LeftButtonText(), 20f, 10f, 85f, 30f);
            if (MenuButton != null)
			{
                MenuButton.SetAutoSize(true);
                MenuButton.SetFont(StringTable.DefaultFont());
                MenuButton.SetTextColour(1f, 1f, 1f, 0.7f);
                MenuButton.SetTextScale(1f, 1f);
                MenuButton.SetAlignment(TextBlock.HorizontalAlign.Center);
			}
			else
			{
				complete = false;
			}
            HelpButton = panel.GetWidgets().AddTextBox(StringTable.HelpButtonName(), Widget.CommandCode.One, StringTable.EmptyText(), StringTable.Text174(), 535f, 10f, 85f, 30f);
            if (HelpButton != null)
			{
                HelpButton.SetAutoSize(true);
                HelpButton.SetFont(StringTable.DefaultFont());
                HelpButton.SetTextColour(1f, 1f, 1f, 0.7f);
                HelpButton.SetTextScale(1f, 1f);
                HelpButton.SetAlignment(TextBlock.HorizontalAlign.Center);
			}
			else
			{
				complete = false;
			}
            // InnerBox uses exactly ContentBox's four values here, 145, 180, 350, 210.
            InnerBox = panel.GetWidgets().AddTextBox(StringTable.InnerBoxName(), Widget.CommandCode.Two, StringTable.InnerBoxStyle(), StringTable.Text29(), 145f, 180f, 350f, 210f);
            if (InnerBox != null)
			{
                InnerBox.SetFont(StringTable.DefaultFont());
                InnerBox.SetTextColour(1f, 1f, 1f, 0.7f);
                InnerBox.SetTextScale(1f, 1f);
                InnerBox.SetAlignment(TextBlock.HorizontalAlign.Center);
			}
			else
			{
				complete = false;
			}
            // PrevButton and NextButton share 270, 85 and 30 and differ only in the first value,
            // 25 versus 530.
            PrevButton = panel.GetWidgets().AddTextBox(StringTable.PrevButtonName(), Widget.CommandCode.One, StringTable.EmptyText(), StringTable.LeftButtonText(), 25f, 270f, 85f, 30f);
            if (PrevButton != null)
			{
                PrevButton.SetAutoSize(true);
                PrevButton.SetFont(StringTable.DefaultFont());
                PrevButton.SetTextColour(1f, 1f, 1f, 0.7f);
                PrevButton.SetTextScale(1f, 1f);
                PrevButton.SetAlignment(TextBlock.HorizontalAlign.Center);
			}
			else
			{
				complete = false;
			}
            NextButton = panel.GetWidgets().AddTextBox(StringTable.NextButtonName(), Widget.CommandCode.One, StringTable.EmptyText(), StringTable.Text174(), 530f, 270f, 85f, 30f);
            if (NextButton != null)
			{
                NextButton.SetAutoSize(true);
                NextButton.SetFont(StringTable.DefaultFont());
                NextButton.SetTextColour(1f, 1f, 1f, 0.7f);
                NextButton.SetTextScale(1f, 1f);
                NextButton.SetAlignment(TextBlock.HorizontalAlign.Center);
			}
			else
			{
				complete = false;
			}
            // BackButton is 10, 195, 120, 30 and keeps BackCommand.
            BackButton = panel.GetWidgets().AddTextBox(StringTable.BackButtonName(), Widget.CommandCode.One, StringTable.EmptyText(), StringTable.BackText(), 10f, 195f, 120f, 30f);
            if (BackButton != null)
			{
                BackButton.SetAutoSize(true);
                BackButton.SetFont(StringTable.DefaultFont());
                BackButton.SetTextColour(1f, 1f, 1f, 0.7f);
                BackButton.SetTextScale(1f, 1f);
                BackButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                BackButton.SetCommand(StringTable.BackCommand());
			}
			else
			{
				complete = false;
			}
			// Any missing widget gives one ControlsIncomplete error and false.
			if (!complete)
			{
			    Log.Error(StringTable.ControlsIncomplete());
				return false;
			}
			return true;
        }
		#endregion
		#region Tablet Landscape Layout
		/// <summary>
		/// Same sequence as the other panel builders. BIY + BIZ = 40 + 440 = 480, and every other
		/// option matches the other non-desktop builders.
		/// </summary>
		public Panel BuildTabletLandscapePanel(Workspace workspace)
		{
            MainPanel = null;
            Panel.PageOptions options = new Panel.PageOptions()
            {
                BIX = Panel.PageKind.Standard,
                BIx = 0f,
                BIY = 40f,
                BIy = 640f,
                BIZ = 440f,
                BIz = Panel.PageMode.Normal,
                BiA = true,
                Bia = true,
                BiB = true,
                BiC = StringTable.EmptyText(),
                BiF = StringTable.EmptyText(),
                BiG = StringTable.EmptyText(),
                Bic = StringTable.EmptyText(),
                BiD = StringTable.DefaultFont(),
                Bib = StringTable.PanelBackground(),
                Bie = StringTable.PanelFrame(),
                Bif = StringTable.PanelIcon(),
                Big = StringTable.PanelTitle(),
                BiH = StringTable.PanelStyle(),
                Bih = StringTable.PanelFooter()
            };
            // Sets the workspace to TabletLandscape, replacing the layout CreateLayoutView
            // applied.
            workspace.SetLayout(DeviceProfile.Layout.TabletLandscape);
            MainPanel = workspace.AddPanel(StringTable.MainPanelName(), ref options);
            if (MainPanel == null)
            {
                Log.Error(StringTable.MissingMainPanel());
                return null;
            }
            MainPanel.SetColour(1f, 1f, 1f, 0.7f);
            MainPanel.SetScale(1f, 1f);
            MainPanel.SetAlignment(TextBlock.HorizontalAlign.Center);
            MainPanel.SetOffset(0f, 0f);
            // A false result is only logged, and the panel is still attached.
            if (!BuildTabletLandscapeControls(MainPanel))
            {
                Log.Error(StringTable.ControlsFailed());
            }
            MainPanel.AttachScreen(this);
            return MainPanel;
        }

        /// <summary>
        /// Same clear, create and mark-incomplete steps as the other controls builders, with the
        /// same auto-size pattern as tablet portrait.
        /// </summary>
        public bool BuildTabletLandscapeControls(Panel panel)
        {
            TitleLabel = null;
            Logo = null;
            CloseButton = null;
            ContentBox = null;
            MenuButton = null;
            HelpButton = null;
            InnerBox = null;
            PrevButton = null;
            NextButton = null;
            BackButton = null;
            // A null panel returns false with every field cleared.
            if (panel == null)
			{
			    Log.Error(StringTable.MissingPanel());
				return false;
			}
			bool complete = true;
            TitleLabel = panel.GetWidgets().AddTextBox(StringTable.TitleLabelName(), Widget.CommandCode.Two, StringTable.LabelStyle(), StringTable.TitleText(), 75f, 10f, 380f, 35f);
            if (TitleLabel != null)
			{
                TitleLabel.SetAutoSize(true);
                TitleLabel.SetFont(StringTable.DefaultFont());
                TitleLabel.SetTextColour(1f, 1f, 1f, 0.75f);
                TitleLabel.SetTextScale(1.3f, 1.42f);
                TitleLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
			}
			else
			{
				complete = false;
			}
            // Logo's values here are 15, 60, 250, 370. This is the only layout whose fourth logo
            // value exceeds its third.
            Logo = panel.GetWidgets().AddIcon(StringTable.LogoName(), StringTable.LogoImage(), 15f, 60f, 250f, 370f);
            if (Logo != null)
			{
                Logo.SetFont(StringTable.DefaultFont());
                Logo.SetTextColour(1f, 1f, 1f, 0.7f);
                Logo.SetTextScale(1f, 1f);
                ((Widget)Logo).SetAlignment(TextBlock.HorizontalAlign.Center);
			}
			else
			{
				complete = false;
			}
            // CloseButton shares the second and fourth values 10 and 35 with the title, MenuButton
            // and HelpButton in this layout.
            CloseButton = panel.GetWidgets().AddTextBox(StringTable.CloseButtonName(), Widget.CommandCode.One, StringTable.EmptyText(), StringTable.CloseText(), 530f, 10f, 95f, 35f);
            if (CloseButton != null)
			{
                CloseButton.SetAutoSize(true);
                CloseButton.SetFont(StringTable.DefaultFont());
                CloseButton.SetTextColour(1f, 1f, 1f, 0.7f);
                CloseButton.SetTextScale(1f, 1f);
                CloseButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                CloseButton.SetCommand(StringTable.CloseCommand());
			}
			else
			{
				complete = false;
			}
            // ContentBox is 280, 60, 345, 330 here, and PrevButton below starts at the same first
            // value, 280.
            ContentBox = panel.GetWidgets().AddTextBox(StringTable.ContentBoxName(), Widget.CommandCode.Two, StringTable.LabelStyle(), StringTable.Text29(), 280f, 60f, 345f, 330f);
            if (ContentBox != null)
			{
                ContentBox.SetFont(StringTable.DefaultFont());
                ContentBox.SetTextColour(1f, 1f, 1f, 0.7f);
                ContentBox.SetTextScale(1f, 1f);
                ContentBox.SetAlignment(TextBlock.HorizontalAlign.Center);
			}
			else
			{
				complete = false;
			}
            MenuButton = panel.GetWidgets().AddTextBox(StringTable.MenuButtonName(), Widget.CommandCode.One, StringTable.EmptyText(), StringTable.LeftButtonText(), 20f, 10f, 50f, 35f);
            if (MenuButton != null)
			{
                MenuButton.SetAutoSize(true);
                MenuButton.SetFont(StringTable.DefaultFont());
                MenuButton.SetTextColour(1f, 1f, 1f, 0.7f);
                MenuButton.SetTextScale(1f, 1f);
                MenuButton.SetAlignment(TextBlock.HorizontalAlign.Center);
			}
			else
			{
				complete = false;
			}
            HelpButton = panel.GetWidgets().AddTextBox(StringTable.HelpButtonName(), Widget.CommandCode.One, StringTable.EmptyText(), StringTable.Text174(), 460f, 10f, 50f, 35f);
            if (HelpButton != null)
			{
                HelpButton.SetAutoSize(true);
                HelpButton.SetFont(StringTable.DefaultFont());
                HelpButton.SetTextColour(1f, 1f, 1f, 0.7f);
                HelpButton.SetTextScale(1f, 1f);
                HelpButton.SetAlignment(TextBlock.HorizontalAlign.Center);
			}
			else
			{
				complete = false;
			}
            // InnerBox uses exactly ContentBox's four values in this layout, as in tablet
            // portrait.
            InnerBox = panel.GetWidgets().AddTextBox(StringTable.InnerBoxName(), Widget.CommandCode.Two, StringTable.InnerBoxStyle(), StringTable.Text29(), 280f, 60f, 345f, 330f);
            if (InnerBox != null)
			{
                InnerBox.SetFont(StringTable.DefaultFont());
                InnerBox.SetTextColour(1f, 1f, 1f, 0.7f);
                InnerBox.SetTextScale(1f, 1f);
                InnerBox.SetAlignment(TextBlock.HorizontalAlign.Center);
			}
			else
			{
				complete = false;
			}
            // PrevButton and NextButton share 395, 50 and 35 and differ only in the first value,
            // 280 versus 575.
            PrevButton = panel.GetWidgets().AddTextBox(StringTable.PrevButtonName(), Widget.CommandCode.One, StringTable.EmptyText(), StringTable.LeftButtonText(), 280f, 395f, 50f, 35f);
            if (PrevButton != null)
			{
                PrevButton.SetAutoSize(true);
                PrevButton.SetFont(StringTable.DefaultFont());
                PrevButton.SetTextColour(1f, 1f, 1f, 0.7f);
                PrevButton.SetTextScale(1f, 1f);
                PrevButton.SetAlignment(TextBlock.HorizontalAlign.Center);
			}
			else
			{
				complete = false;
			}
            NextButton = panel.GetWidgets().AddTextBox(StringTable.NextButtonName(), Widget.CommandCode.One, StringTable.EmptyText(), StringTable.Text174(), 575f, 395f, 50f, 35f);
            if (NextButton != null)
			{
                NextButton.SetAutoSize(true);
                NextButton.SetFont(StringTable.DefaultFont());
                NextButton.SetTextColour(1f, 1f, 1f, 0.7f);
                NextButton.SetTextScale(1f, 1f);
                NextButton.SetAlignment(TextBlock.HorizontalAlign.Center);
			}
			else
			{
				complete = false;
			}
            // BackButton is 305, 265, 70, 35 and keeps BackCommand.
            BackButton = panel.GetWidgets().AddTextBox(StringTable.BackButtonName(), Widget.CommandCode.One, StringTable.EmptyText(), StringTable.BackText(), 305f, 265f, 70f, 35f);
            if (BackButton != null)
			{
                BackButton.SetAutoSize(true);
                BackButton.SetFont(StringTable.DefaultFont());
                BackButton.SetTextColour(1f, 1f, 1f, 0.7f);
                BackButton.SetTextScale(1f, 1f);
                BackButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                BackButton.SetCommand(StringTable.BackCommand());
			}
			else
			{
				complete = false;
			}
			// Any missing widget gives one ControlsIncomplete error and false, which the panel
			// builder logs again as ControlsFailed.
			if (!complete)
			{
			    Log.Error(StringTable.ControlsIncomplete());
				return false;
			}
			return true;
        }
		#endregion
		#endregion
	}
}
