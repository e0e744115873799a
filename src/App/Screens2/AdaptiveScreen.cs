/*
 * Builds and holds one screen whose panel and four widgets are laid out for the current device
 * layout. Construction clears the stored layout references through A() and, given a context, binds
 * to it through SetSource. A(GuiManager) or BuildLayout then asks a view factory for a workspace
 * and picks one of five Create*Panel methods by the manager's layout; each of those configures a
 * panel and calls its matching Build*Controls to place the widgets. Every build step resets the
 * shared fields to null before filling them, so a failed step leaves them null rather than stale.
 * ApplyLayout rebuilds only the widgets on an existing panel.
 */
namespace App.Screens2
{
	using Core;
	using App.Sessions;
	using App.Toolkit;
	using App.Screens2;
	using App.Screens;
	using App.Options;
	using DeviceProfile = Core.DeviceProfile;

	public class AdaptiveScreen : ScreenBase
	{

		/// <summary>
		/// Set from xA.vP whenever xA is non-null, both in the constructors and in SetSource; it
		/// stays null if xA is still null when a constructor finishes.
		/// </summary>
		public DeviceProfile deviceInfo = null;

		/// <summary>
		/// The workspace returned by the last successful BuildLayout; it is reset to null at the
		/// start of every BuildLayout call.
		/// </summary>
		public Workspace layoutRoot = null;

		/// <summary>
		/// Panel made by the last Create*Panel call; it is null if that call's AddPanel failed or
		/// no such call has run.
		/// </summary>
		public Panel activePanel = null;

		/// <summary>
		/// The four widget fields are cleared and then filled by whichever Build*Controls ran last,
		/// so together they describe the panel passed to that call.
		/// </summary>
		public Widget contentBox = null;

		public Backdrop backdrop = null;

		public Widget actionButton = null;

		public Widget dismissButton = null;

		/// <summary>
		/// A() runs first so the layout references start out null. SetSource is skipped for a null
		/// context, and the final check reads deviceInfo only when xA is set at that point.
		/// </summary>
		public AdaptiveScreen(GuiManager manager, ScreenContext context) : base(manager, context)
		{
			deviceInfo = null;
			A();
			if (context != null)
			{
				SetSource(context);
			}
			if (xA != null)
			{
				deviceInfo = xA.vP;
			}
		}

		/// <summary>
		/// Same sequence as the two-argument constructor, built on the base constructor that takes
		/// only the context.
		/// </summary>
		public AdaptiveScreen(ScreenContext context) : base(context)
		{
			deviceInfo = null;
			A();
			if (context != null)
			{
				SetSource(context);
			}
			if (xA != null)
			{
				deviceInfo = xA.vP;
			}
		}

		/// <summary>
		/// Binds the screen to a context by passing it to base.A, then taking xA from context.C()
		/// and deviceInfo from xA. The condition handed to Log.B is the precondition: the following
		/// lines dereference both context and xA, so callers must pass a non-null context whose C()
		/// is non-null.
		/// </summary>
		public void SetSource(ScreenContext context)
		{
			Log.B(context != null && context.C() != null, Resources.StringTable.Text29());
			base.A(context);
			xA = context.C();
			deviceInfo = xA.vP;
		}

		/// <summary>
		/// SetSource runs first, so the screen already has its xA and deviceInfo when context.A
		/// receives it. The result is whatever context.A returns for this screen and event.
		/// </summary>
		public bool Attach(ScreenContext context, InputEvent inputEvent)
		{
			Log.B(context != null, Resources.StringTable.Text29());
			SetSource(context);
			return context.A(inputEvent, this);
		}

		/// <summary>
		/// The overrides for data, a() and messages are empty, so calls to them leave the screen
		/// unchanged.
		/// </summary>
		public override void A(object data)
		{
		}

		public override void a()
		{
		}

		public override void A(Message message)
		{
		}

		/// <summary>
		/// Reports false for every widget and request without inspecting either.
		/// </summary>
		public override bool A(Widget control, Widget.PendingRequest request)
		{
			return false;
		}

		/// <summary>
		/// Builds with the manager's own factory from l() and succeeds only when BuildLayout
		/// returns a workspace. A null manager is logged and gives false before anything else runs.
		/// </summary>
		public override bool A(GuiManager manager)
		{
			if (manager == null)
			{
				Log.e(Resources.StringTable.gP());
				return false;
			}
			if (BuildLayout(manager, manager.l()) == null)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Resolves a factory, asks it for a workspace, sets that workspace's layout to manager.B()
		/// and creates the panel for that layout. layoutRoot is cleared first, so every early
		/// return leaves it null. It is set only at the end, and this happens even when the chosen
		/// Create*Panel returned null, because that return value is not checked.
		/// </summary>
		public Workspace BuildLayout(GuiManager manager, ViewFactory viewFactory)
		{
			layoutRoot = null;
			if (manager == null)
			{
				Log.e(Resources.StringTable.gP());
				return null;
			}
			// A passed factory takes priority; manager.l() is used only when it is null, and a
			// null from that aborts with a log entry.
			ViewFactory factory;
			if (viewFactory != null)
			{
				factory = viewFactory;
			}
			else
			{
				factory = manager.l();
				if (factory == null)
				{
					Log.e(Resources.StringTable.aRr());
					return null;
				}
			}
			// A null workspace is logged in the else branch and ends the build with null.
			Workspace workspace = factory.A(Resources.StringTable.aVj());
			if (workspace != null)
			{
				// flag records whether a layout-specific panel was made, and each of the five
				// named layouts matches one check below. Example: manager.B() is TabletLandscape,
				// so CreateTabletLandscapePanel runs, flag becomes true, and no later check fires.
				bool flag = false;
				workspace.SetLayout(manager.B());
				if (manager.B() == DeviceProfile.Layout.Desktop)
				{
					CreateDesktopPanel(workspace);
					flag = true;
				}
				if (manager.B() == DeviceProfile.Layout.PhonePortrait)
				{
					CreatePhonePortraitPanel(workspace);
					flag = true;
				}
				if (manager.B() == DeviceProfile.Layout.PhoneLandscape)
				{
					CreatePhoneLandscapePanel(workspace);
					flag = true;
				}
				if (manager.B() == DeviceProfile.Layout.TabletPortrait)
				{
					CreateTabletPortraitPanel(workspace);
					flag = true;
				}
				if (manager.B() == DeviceProfile.Layout.TabletLandscape)
				{
					CreateTabletLandscapePanel(workspace);
					flag = true;
				}
				if (!flag && manager.B() == DeviceProfile.Layout.TabletPortrait)
				{
					CreatePhonePortraitPanel(workspace);
					flag = true;
				}
				if (!flag && manager.B() == DeviceProfile.Layout.TabletLandscape)
				{
					CreatePhoneLandscapePanel(workspace);
					flag = true;
				}
				// Any layout value other than the five named ones falls through to the desktop
				// panel.
				if (!flag)
				{
					CreateDesktopPanel(workspace);
					flag = true;
				}
			}
			else
			{
				Log.e(Resources.StringTable.aVK());
				return null;
			}
			layoutRoot = workspace;
			return workspace;
		}

		/// <summary>
		/// Rebuilds only the widgets on an existing panel, using the same dispatch and desktop
		/// fallback as BuildLayout. A null panel is logged and returns false. Otherwise the result
		/// is true in every branch because the Build*Controls return values are not used, so true
		/// does not mean all widgets were created.
		/// </summary>
		public bool ApplyLayout(DeviceProfile.Layout layout, Panel panel)
		{
			if (panel == null)
			{
				Log.b((Log.LogEntry)null);
				return false;
			}
			bool result = false;
			if (layout == DeviceProfile.Layout.Desktop)
			{
				BuildDesktopControls(panel);
				result = true;
			}
			if (layout == DeviceProfile.Layout.PhonePortrait)
			{
				BuildPhonePortraitControls(panel);
				result = true;
			}
			if (layout == DeviceProfile.Layout.PhoneLandscape)
			{
				BuildPhoneLandscapeControls(panel);
				result = true;
			}
			if (layout == DeviceProfile.Layout.TabletPortrait)
			{
				BuildTabletPortraitControls(panel);
				result = true;
			}
			if (layout == DeviceProfile.Layout.TabletLandscape)
			{
				BuildTabletLandscapeControls(panel);
				result = true;
			}
			if (!result && layout == DeviceProfile.Layout.TabletPortrait)
			{
				BuildPhonePortraitControls(panel);
				result = true;
			}
			if (!result && layout == DeviceProfile.Layout.TabletLandscape)
			{
				BuildPhoneLandscapeControls(panel);
				result = true;
			}
			if (!result)
			{
				BuildDesktopControls(panel);
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Fills a PageOptions value, sets the workspace layout, adds the panel with the aRt()
		/// string, styles it and fills it through BuildDesktopControls. activePanel is cleared
		/// first, so a failed AddPanel leaves it null and the method returns null. A failed control
		/// build is only logged; the panel is still handed this screen through A(this) and
		/// returned.
		/// </summary>
		public Panel CreateDesktopPanel(Workspace workspace)
		{
			activePanel = null;
			// Setting fields on the result of default means PageOptions is a struct, so every
			// field not assigned below keeps its zero or null value.
			Panel.PageOptions options = default(Panel.PageOptions);
			options.BIX = Panel.PageKind.Standard;
			options.BIx = 0f;
			// BIY plus BIZ is 480 here (30 + 450) and in every other Create*Panel variant (50 +
			// 430, 55 + 425, 35 + 445, 40 + 440); changing one alone changes that shared total.
			options.BIY = 30f;
			options.BIy = 640f;
			options.BIZ = 450f;
			options.BIz = Panel.PageMode.Normal;
			options.BiA = true;
			options.Bia = false;
			options.BiB = true;
			options.BiC = Resources.StringTable.FF();
			options.BiF = Resources.StringTable.FF();
			options.BiG = null;
			options.Bic = Resources.StringTable.FF();
			options.BiD = Resources.StringTable.Ss();
			// Bib and Big vary between variants: only the phone-portrait panel uses aVj and aVO,
			// and Bif is null only in this desktop variant.
			options.Bib = Resources.StringTable.aVk();
			options.Bie = Resources.StringTable.dP();
			options.Bif = null;
			options.Big = Resources.StringTable.aVL();
			options.BiH = Resources.StringTable.aRT();
			options.Bih = null;
			// The workspace layout is set again here, overriding what BuildLayout set, so a direct
			// caller of this method gets the desktop layout whatever the manager reports.
			workspace.SetLayout(DeviceProfile.Layout.Desktop);
			activePanel = workspace.AddPanel(Resources.StringTable.aRt(), ref options);
			if (activePanel == null)
			{
				Log.e(Resources.StringTable.aRU());
				return null;
			}
			// The same four styling calls follow AddPanel in every Create*Panel variant.
			activePanel.A(1f, 1f, 1f, 0.7f);
			activePanel.A(1f, 1f);
			activePanel.A(TextBlock.HorizontalAlign.Center);
			activePanel.B(0f, 0f);
			if (!BuildDesktopControls(activePanel))
			{
				Log.e(Resources.StringTable.aRu());
			}
			activePanel.A(this);
			return activePanel;
		}

		/// <summary>
		/// Creates the content box, backdrop, action button and dismiss button on the panel's ax()
		/// container, in that order. All four fields are cleared first so a failure never leaves
		/// widgets from an earlier build. A failed creation only clears flag, and the remaining
		/// widgets are still attempted; if any of the four is null, one log entry is written and
		/// false is returned.
		/// </summary>
		public bool BuildDesktopControls(Panel panel)
		{
			contentBox = null;
			backdrop = null;
			actionButton = null;
			dismissButton = null;
			if (panel == null)
			{
				Log.e(Resources.StringTable.GR());
				return false;
			}
			bool flag = true;
			// contentBox and dismissButton are created with CommandCode.One and the FF() string,
			// while actionButton uses CommandCode.Two and aPq(). The four numbers differ in each
			// layout.
			contentBox = panel.ax().A(Resources.StringTable.aVl(), Widget.CommandCode.One, Resources.StringTable.FF(), Resources.StringTable.Text3(), 567f, 379f, 55f, 20f);
			if (contentBox != null)
			{
				contentBox.E(true);
				contentBox.a(Resources.StringTable.Ss());
				contentBox.B(1f, 1f, 1f, 0.7f);
				contentBox.B(1f, 1f);
				contentBox.A(TextBlock.HorizontalAlign.Center);
			}
			else
			{
				flag = false;
			}
			// The Widget casts below select the Widget members a, B and A, while the four-argument
			// B is called on the Backdrop type itself, so removing a cast can change which method
			// binds.
			backdrop = panel.ax().A(Resources.StringTable.aVh(), Resources.StringTable.FF(), 80f, 10f, 480f, 390f);
			if (backdrop != null)
			{
				((Widget)backdrop).a(Resources.StringTable.Ss());
				backdrop.B(1f, 1f, 1f, 0.7f);
				((Widget)backdrop).B(1f, 1f);
				((Widget)backdrop).A(TextBlock.HorizontalAlign.Center);
			}
			else
			{
				flag = false;
			}
			// Unlike the other four layouts, the desktop action button gets no E(true) call, and
			// its two-argument B call uses 0.9f values instead of 1f.
			actionButton = panel.ax().A(Resources.StringTable.aVM(), Widget.CommandCode.Two, Resources.StringTable.aPq(), Resources.StringTable.aVm(), 215f, 415f, 210f, 25f);
			if (actionButton != null)
			{
				actionButton.a(Resources.StringTable.Ss());
				actionButton.B(1f, 1f, 1f, 0.7f);
				actionButton.B(0.9f, 0.9f);
				actionButton.A(TextBlock.HorizontalAlign.Center);
				// C is called only on the action button, in every layout.
				actionButton.C(Resources.StringTable.aVN());
			}
			else
			{
				flag = false;
			}
			dismissButton = panel.ax().A(Resources.StringTable.aVn(), Widget.CommandCode.One, Resources.StringTable.FF(), Resources.StringTable.Text20(), 430f, 417f, 25f, 20f);
			if (dismissButton != null)
			{
				dismissButton.E(true);
				dismissButton.a(Resources.StringTable.Ss());
				dismissButton.B(1f, 1f, 1f, 0.7f);
				dismissButton.B(1f, 1f);
				dismissButton.A(TextBlock.HorizontalAlign.Center);
			}
			else
			{
				flag = false;
			}
			if (!flag)
			{
				Log.e(Resources.StringTable.aRW());
				return false;
			}
			return true;
		}

		/// <summary>
		/// Same sequence as CreateDesktopPanel, with the phone-portrait options and controls.
		/// </summary>
		public Panel CreatePhonePortraitPanel(Workspace workspace)
		{
			activePanel = null;
			Panel.PageOptions options = default(Panel.PageOptions);
			options.BIX = Panel.PageKind.Standard;
			options.BIx = 0f;
			options.BIY = 50f;
			options.BIy = 640f;
			options.BIZ = 430f;
			options.BIz = Panel.PageMode.Normal;
			options.BiA = true;
			options.Bia = false;
			options.BiB = true;
			options.BiC = Resources.StringTable.FF();
			options.BiF = Resources.StringTable.FF();
			options.BiG = null;
			options.Bic = Resources.StringTable.FF();
			options.BiD = Resources.StringTable.Ss();
			options.Bib = Resources.StringTable.aVj();
			options.Bie = Resources.StringTable.dP();
			options.Bif = Resources.StringTable.Text3();
			options.Big = Resources.StringTable.aVO();
			options.BiH = Resources.StringTable.aRT();
			options.Bih = null;
			workspace.SetLayout(DeviceProfile.Layout.PhonePortrait);
			activePanel = workspace.AddPanel(Resources.StringTable.aRt(), ref options);
			if (activePanel == null)
			{
				Log.e(Resources.StringTable.aRU());
				return null;
			}
			activePanel.A(1f, 1f, 1f, 0.7f);
			activePanel.A(1f, 1f);
			activePanel.A(TextBlock.HorizontalAlign.Center);
			activePanel.B(0f, 0f);
			if (!BuildPhonePortraitControls(activePanel))
			{
				Log.e(Resources.StringTable.aRu());
			}
			activePanel.A(this);
			return activePanel;
		}

		/// <summary>
		/// Unlike the phone-landscape and tablet variants, neither contentBox nor dismissButton
		/// receives d(true) here. The other styling calls match the remaining layouts.
		/// </summary>
		public bool BuildPhonePortraitControls(Panel panel)
		{
			contentBox = null;
			backdrop = null;
			actionButton = null;
			dismissButton = null;
			if (panel == null)
			{
				Log.e(Resources.StringTable.GR());
				return false;
			}
			bool flag = true;
			contentBox = panel.ax().A(Resources.StringTable.aVl(), Widget.CommandCode.One, Resources.StringTable.FF(), Resources.StringTable.Text3(), 530f, 380f, 95f, 45f);
			if (contentBox != null)
			{
				contentBox.E(true);
				contentBox.a(Resources.StringTable.Ss());
				contentBox.B(1f, 1f, 1f, 0.7f);
				contentBox.B(1f, 1f);
				contentBox.A(TextBlock.HorizontalAlign.Center);
			}
			else
			{
				flag = false;
			}
			backdrop = panel.ax().A(Resources.StringTable.aVh(), Resources.StringTable.FF(), 10f, 5f, 620f, 370f);
			if (backdrop != null)
			{
				((Widget)backdrop).a(Resources.StringTable.Ss());
				backdrop.B(1f, 1f, 1f, 0.7f);
				((Widget)backdrop).B(1f, 1f);
				((Widget)backdrop).A(TextBlock.HorizontalAlign.Center);
			}
			else
			{
				flag = false;
			}
			actionButton = panel.ax().A(Resources.StringTable.aVM(), Widget.CommandCode.Two, Resources.StringTable.aPq(), Resources.StringTable.aVm(), 10f, 380f, 345f, 45f);
			if (actionButton != null)
			{
				actionButton.E(true);
				actionButton.a(Resources.StringTable.Ss());
				actionButton.B(1f, 1f, 1f, 0.7f);
				actionButton.B(1f, 1f);
				actionButton.A(TextBlock.HorizontalAlign.Center);
				actionButton.C(Resources.StringTable.aVN());
			}
			else
			{
				flag = false;
			}
			dismissButton = panel.ax().A(Resources.StringTable.aVn(), Widget.CommandCode.One, Resources.StringTable.FF(), Resources.StringTable.Text20(), 365f, 380f, 95f, 45f);
			if (dismissButton != null)
			{
				dismissButton.E(true);
				dismissButton.a(Resources.StringTable.Ss());
				dismissButton.B(1f, 1f, 1f, 0.7f);
				dismissButton.B(1f, 1f);
				dismissButton.A(TextBlock.HorizontalAlign.Center);
			}
			else
			{
				flag = false;
			}
			if (!flag)
			{
				Log.e(Resources.StringTable.aRW());
				return false;
			}
			return true;
		}

		/// <summary>
		/// Same sequence as CreateDesktopPanel, with the phone-landscape options and controls.
		/// </summary>
		public Panel CreatePhoneLandscapePanel(Workspace workspace)
		{
			activePanel = null;
			Panel.PageOptions options = default(Panel.PageOptions);
			options.BIX = Panel.PageKind.Standard;
			options.BIx = 0f;
			options.BIY = 55f;
			options.BIy = 640f;
			options.BIZ = 425f;
			options.BIz = Panel.PageMode.Normal;
			options.BiA = true;
			options.Bia = false;
			options.BiB = true;
			options.BiC = Resources.StringTable.FF();
			options.BiF = Resources.StringTable.FF();
			options.BiG = null;
			options.Bic = Resources.StringTable.FF();
			options.BiD = Resources.StringTable.Ss();
			options.Bib = Resources.StringTable.aVk();
			options.Bie = Resources.StringTable.dP();
			options.Bif = Resources.StringTable.Text3();
			options.Big = Resources.StringTable.aVL();
			options.BiH = Resources.StringTable.aRT();
			options.Bih = null;
			workspace.SetLayout(DeviceProfile.Layout.PhoneLandscape);
			activePanel = workspace.AddPanel(Resources.StringTable.aRt(), ref options);
			if (activePanel == null)
			{
				Log.e(Resources.StringTable.aRU());
				return null;
			}
			activePanel.A(1f, 1f, 1f, 0.7f);
			activePanel.A(1f, 1f);
			activePanel.A(TextBlock.HorizontalAlign.Center);
			activePanel.B(0f, 0f);
			if (!BuildPhoneLandscapeControls(activePanel))
			{
				Log.e(Resources.StringTable.aRu());
			}
			activePanel.A(this);
			return activePanel;
		}

		/// <summary>
		/// Adds d(true) to the content box and dismiss button, as both tablet variants also do.
		/// </summary>
		public bool BuildPhoneLandscapeControls(Panel panel)
		{
			contentBox = null;
			backdrop = null;
			actionButton = null;
			dismissButton = null;
			if (panel == null)
			{
				Log.e(Resources.StringTable.GR());
				return false;
			}
			bool flag = true;
			contentBox = panel.ax().A(Resources.StringTable.aVl(), Widget.CommandCode.One, Resources.StringTable.FF(), Resources.StringTable.Text3(), 570f, 365f, 60f, 50f);
			if (contentBox != null)
			{
				contentBox.d(true);
				contentBox.E(true);
				contentBox.a(Resources.StringTable.Ss());
				contentBox.B(1f, 1f, 1f, 0.7f);
				contentBox.B(1f, 1f);
				contentBox.A(TextBlock.HorizontalAlign.Center);
			}
			else
			{
				flag = false;
			}
			backdrop = panel.ax().A(Resources.StringTable.aVh(), Resources.StringTable.FF(), 10f, 10f, 620f, 345f);
			if (backdrop != null)
			{
				((Widget)backdrop).a(Resources.StringTable.Ss());
				backdrop.B(1f, 1f, 1f, 0.7f);
				((Widget)backdrop).B(1f, 1f);
				((Widget)backdrop).A(TextBlock.HorizontalAlign.Center);
			}
			else
			{
				flag = false;
			}
			actionButton = panel.ax().A(Resources.StringTable.aVM(), Widget.CommandCode.Two, Resources.StringTable.aPq(), Resources.StringTable.aVm(), 10f, 365f, 240f, 50f);
			if (actionButton != null)
			{
				actionButton.E(true);
				actionButton.a(Resources.StringTable.Ss());
				actionButton.B(1f, 1f, 1f, 0.7f);
				actionButton.B(1f, 1f);
				actionButton.A(TextBlock.HorizontalAlign.Center);
				actionButton.C(Resources.StringTable.aVN());
			}
			else
			{
				flag = false;
			}
			dismissButton = panel.ax().A(Resources.StringTable.aVn(), Widget.CommandCode.One, Resources.StringTable.FF(), Resources.StringTable.Text20(), 260f, 365f, 60f, 50f);
			if (dismissButton != null)
			{
				dismissButton.d(true);
				dismissButton.E(true);
				dismissButton.a(Resources.StringTable.Ss());
				dismissButton.B(1f, 1f, 1f, 0.7f);
				dismissButton.B(1f, 1f);
				dismissButton.A(TextBlock.HorizontalAlign.Center);
			}
			else
			{
				flag = false;
			}
			if (!flag)
			{
				Log.e(Resources.StringTable.aRW());
				return false;
			}
			return true;
		}

		/// <summary>
		/// Same sequence as CreateDesktopPanel, with the tablet-portrait options and controls.
		/// </summary>
		public Panel CreateTabletPortraitPanel(Workspace workspace)
		{
			activePanel = null;
			Panel.PageOptions options = default(Panel.PageOptions);
			options.BIX = Panel.PageKind.Standard;
			options.BIx = 0f;
			options.BIY = 35f;
			options.BIy = 640f;
			options.BIZ = 445f;
			options.BIz = Panel.PageMode.Normal;
			options.BiA = true;
			options.Bia = false;
			options.BiB = true;
			options.BiC = Resources.StringTable.FF();
			options.BiF = Resources.StringTable.FF();
			options.BiG = null;
			options.Bic = Resources.StringTable.FF();
			options.BiD = Resources.StringTable.Ss();
			options.Bib = Resources.StringTable.aVk();
			options.Bie = Resources.StringTable.dP();
			options.Bif = Resources.StringTable.Text3();
			options.Big = Resources.StringTable.aVL();
			options.BiH = Resources.StringTable.aRT();
			options.Bih = null;
			workspace.SetLayout(DeviceProfile.Layout.TabletPortrait);
			activePanel = workspace.AddPanel(Resources.StringTable.aRt(), ref options);
			if (activePanel == null)
			{
				Log.e(Resources.StringTable.aRU());
				return null;
			}
			activePanel.A(1f, 1f, 1f, 0.7f);
			activePanel.A(1f, 1f);
			activePanel.A(TextBlock.HorizontalAlign.Center);
			activePanel.B(0f, 0f);
			if (!BuildTabletPortraitControls(activePanel))
			{
				Log.e(Resources.StringTable.aRu());
			}
			activePanel.A(this);
			return activePanel;
		}

		/// <summary>
		/// Same widget set and styling as the phone-landscape build; only the four numbers passed
		/// for each widget differ.
		/// </summary>
		public bool BuildTabletPortraitControls(Panel panel)
		{
			contentBox = null;
			backdrop = null;
			actionButton = null;
			dismissButton = null;
			if (panel == null)
			{
				Log.e(Resources.StringTable.GR());
				return false;
			}
			bool flag = true;
			contentBox = panel.ax().A(Resources.StringTable.aVl(), Widget.CommandCode.One, Resources.StringTable.FF(), Resources.StringTable.Text3(), 570f, 405f, 60f, 30f);
			if (contentBox != null)
			{
				contentBox.d(true);
				contentBox.E(true);
				contentBox.a(Resources.StringTable.Ss());
				contentBox.B(1f, 1f, 1f, 0.7f);
				contentBox.B(1f, 1f);
				contentBox.A(TextBlock.HorizontalAlign.Center);
			}
			else
			{
				flag = false;
			}
			backdrop = panel.ax().A(Resources.StringTable.aVh(), Resources.StringTable.FF(), 5f, 10f, 630f, 385f);
			if (backdrop != null)
			{
				((Widget)backdrop).a(Resources.StringTable.Ss());
				backdrop.B(1f, 1f, 1f, 0.7f);
				((Widget)backdrop).B(1f, 1f);
				((Widget)backdrop).A(TextBlock.HorizontalAlign.Center);
			}
			else
			{
				flag = false;
			}
			actionButton = panel.ax().A(Resources.StringTable.aVM(), Widget.CommandCode.Two, Resources.StringTable.aPq(), Resources.StringTable.aVm(), 5f, 405f, 215f, 30f);
			if (actionButton != null)
			{
				actionButton.E(true);
				actionButton.a(Resources.StringTable.Ss());
				actionButton.B(1f, 1f, 1f, 0.7f);
				actionButton.B(1f, 1f);
				actionButton.A(TextBlock.HorizontalAlign.Center);
				actionButton.C(Resources.StringTable.aVN());
			}
			else
			{
				flag = false;
			}
			dismissButton = panel.ax().A(Resources.StringTable.aVn(), Widget.CommandCode.One, Resources.StringTable.FF(), Resources.StringTable.Text20(), 225f, 405f, 60f, 30f);
			if (dismissButton != null)
			{
				dismissButton.d(true);
				dismissButton.E(true);
				dismissButton.a(Resources.StringTable.Ss());
				dismissButton.B(1f, 1f, 1f, 0.7f);
				dismissButton.B(1f, 1f);
				dismissButton.A(TextBlock.HorizontalAlign.Center);
			}
			else
			{
				flag = false;
			}
			if (!flag)
			{
				Log.e(Resources.StringTable.aRW());
				return false;
			}
			return true;
		}

		/// <summary>
		/// Same sequence as CreateDesktopPanel, with the tablet-landscape options and controls.
		/// </summary>
		public Panel CreateTabletLandscapePanel(Workspace workspace)
		{
			activePanel = null;
			Panel.PageOptions options = default(Panel.PageOptions);
			options.BIX = Panel.PageKind.Standard;
			options.BIx = 0f;
			options.BIY = 40f;
			options.BIy = 640f;
			options.BIZ = 440f;
			options.BIz = Panel.PageMode.Normal;
			options.BiA = true;
			options.Bia = false;
			options.BiB = true;
			options.BiC = Resources.StringTable.FF();
			options.BiF = Resources.StringTable.FF();
			options.BiG = null;
			options.Bic = Resources.StringTable.FF();
			options.BiD = Resources.StringTable.Ss();
			options.Bib = Resources.StringTable.aVk();
			options.Bie = Resources.StringTable.dP();
			options.Bif = Resources.StringTable.Text3();
			options.Big = Resources.StringTable.aVL();
			options.BiH = Resources.StringTable.aRT();
			options.Bih = null;
			workspace.SetLayout(DeviceProfile.Layout.TabletLandscape);
			activePanel = workspace.AddPanel(Resources.StringTable.aRt(), ref options);
			if (activePanel == null)
			{
				Log.e(Resources.StringTable.aRU());
				return null;
			}
			activePanel.A(1f, 1f, 1f, 0.7f);
			activePanel.A(1f, 1f);
			activePanel.A(TextBlock.HorizontalAlign.Center);
			activePanel.B(0f, 0f);
			if (!BuildTabletLandscapeControls(activePanel))
			{
				Log.e(Resources.StringTable.aRu());
			}
			activePanel.A(this);
			return activePanel;
		}

		/// <summary>
		/// Same widget set and styling as the tablet-portrait build; only the four numbers passed
		/// for each widget differ.
		/// </summary>
		public bool BuildTabletLandscapeControls(Panel panel)
		{
			contentBox = null;
			backdrop = null;
			actionButton = null;
			dismissButton = null;
			if (panel == null)
			{
				Log.e(Resources.StringTable.GR());
				return false;
			}
			bool flag = true;
			contentBox = panel.ax().A(Resources.StringTable.aVl(), Widget.CommandCode.One, Resources.StringTable.FF(), Resources.StringTable.Text3(), 565f, 395f, 60f, 35f);
			if (contentBox != null)
			{
				contentBox.d(true);
				contentBox.E(true);
				contentBox.a(Resources.StringTable.Ss());
				contentBox.B(1f, 1f, 1f, 0.7f);
				contentBox.B(1f, 1f);
				contentBox.A(TextBlock.HorizontalAlign.Center);
			}
			else
			{
				flag = false;
			}
			backdrop = panel.ax().A(Resources.StringTable.aVh(), Resources.StringTable.FF(), 10f, 10f, 620f, 375f);
			if (backdrop != null)
			{
				((Widget)backdrop).a(Resources.StringTable.Ss());
				backdrop.B(1f, 1f, 1f, 0.7f);
				((Widget)backdrop).B(1f, 1f);
				((Widget)backdrop).A(TextBlock.HorizontalAlign.Center);
			}
			else
			{
				flag = false;
			}
			actionButton = panel.ax().A(Resources.StringTable.aVM(), Widget.CommandCode.Two, Resources.StringTable.aPq(), Resources.StringTable.aVm(), 10f, 395f, 190f, 35f);
			if (actionButton != null)
			{
				actionButton.E(true);
				actionButton.a(Resources.StringTable.Ss());
				actionButton.B(1f, 1f, 1f, 0.7f);
				actionButton.B(1f, 1f);
				actionButton.A(TextBlock.HorizontalAlign.Center);
				actionButton.C(Resources.StringTable.aVN());
			}
			else
			{
				flag = false;
			}
			dismissButton = panel.ax().A(Resources.StringTable.aVn(), Widget.CommandCode.One, Resources.StringTable.FF(), Resources.StringTable.Text20(), 205f, 395f, 60f, 35f);
			if (dismissButton != null)
			{
				dismissButton.d(true);
				dismissButton.E(true);
				dismissButton.a(Resources.StringTable.Ss());
				dismissButton.B(1f, 1f, 1f, 0.7f);
				dismissButton.B(1f, 1f);
				dismissButton.A(TextBlock.HorizontalAlign.Center);
			}
			else
			{
				flag = false;
			}
			if (!flag)
			{
				Log.e(Resources.StringTable.aRW());
				return false;
			}
			return true;
		}

		/// <summary>
		/// Clears every stored layout reference; both constructors call it before binding. Only the
		/// references are dropped here, and the panel and widgets themselves are not called.
		/// </summary>
		public override void A()
		{
			layoutRoot = null;
			activePanel = null;
			contentBox = null;
			backdrop = null;
			actionButton = null;
			dismissButton = null;
		}

	}

}
