/*
 * Builds and holds the widget tree of a menu screen. Each constructor clears the widget fields
 * through A(), then attaches to the context if one is given. A(GuiManager) drives the build:
 * BuildLayout picks a view factory and gets a workspace, CreateWindow adds one panel to it, and
 * CreateControls fills that panel with seven widgets kept in public fields. Each build step resets
 * the fields it owns before filling them, so a later build replaces earlier references.
 * AttachAndHandle attaches and then lets the context handle an input event with this screen.
 */
using App.Sessions;
using App.Screens;
using App.Toolkit;
using Core;
using Resources;

namespace App.Screens2
{
	/// <summary>
	/// Menu screen.
	/// </summary>
	public class MenuScreen : ScreenBase
	{
		/// <summary>
		/// Set from xA.vP in Attach and at the end of each constructor; stays null while xA is
		/// null.
		/// </summary>
		public Core.DeviceProfile host;

		/// <summary>
		/// Assigned only when BuildLayout succeeds; null after a failed build or after A().
		/// </summary>
		public Workspace layout;

		/// <summary>
		/// Set by CreateWindow; null when AddPanel fails.
		/// </summary>
		public Panel window;

		/// <summary>
		/// This and the six widget fields below are all reset by CreateControls before any widget
		/// is created, so after a partial failure only the widgets that were built are non-null.
		/// </summary>
		public Label titleLabel;

		public Widget confirmButton;

		public Widget leftPanel;

		public Widget rightPanel;

		public Widget cancelButton;

		public Widget headerLabel;

		public Widget sideButton;

		public Widget backButton;

		public MenuScreen(GuiManager Gui, ScreenContext Context)
			: base(Gui, Context)
		{
			host = null;

			// Clears layout, window and the widget references; host is not touched there, which is
			// why it is reset on the line above.
			this.A();

			if (Context != null)
			{
				this.Attach(Context);
			}

			// When no context was given and xA is still null, host keeps the null set above.
			if (xA != null)
			{
				host = xA.vP;
			}
		}

		public MenuScreen(ScreenContext Context)
			: base(Context)
		{
			host = null;

			this.A();

			if (Context != null)
			{
				this.Attach(Context);
			}

			if (xA != null)
			{
				host = xA.vP;
			}
		}

		public void Attach(ScreenContext Context)
		{
			// Checks that the context and its C() result are non-null before they are used to set
			// xA and host.
			Log.B(Context != null && Context.C() != null, StringTable.Text29());

			base.A(Context);

			xA = Context.C();

			host = xA.vP;
		}

		public bool AttachAndHandle(ScreenContext Context, InputEvent Input)
		{
			// Attaches first so xA and host are set before the context handles the input with this
			// screen; the context's result is returned unchanged.
			Log.B(Context != null, StringTable.Text29());

			this.Attach(Context);

			return Context.A(Input, (ScreenBase)this);
		}

		/// <summary>
		/// This override and the next two do nothing, and the fourth rejects every pending widget
		/// request by returning false.
		/// </summary>
		public override void A(object Value)
		{
		}

		public override void a()
		{
		}

		public override void A(Message Msg)
		{
		}

		public override bool A(Widget Control, Widget.PendingRequest Request)
		{
			return false;
		}

		/// <summary>
		/// Entry point for the build: fails on a null GuiManager and otherwise passes Gui.l() as
		/// the factory, so BuildLayout's own fallback to Gui.l() only serves other callers.
		/// </summary>
		public override bool A(GuiManager Gui)
		{
			if (Gui == null)
			{
				Log.e(StringTable.gP());

				return false;
			}

			if (this.BuildLayout(Gui, Gui.l()) == null)
			{
				return false;
			}

			return true;
		}

		public Workspace BuildLayout(GuiManager Gui, ViewFactory Factory)
		{
			// Cleared first so a failed build never leaves an older workspace in layout.
			layout = null;

			if (Gui == null)
			{
				Log.e(StringTable.gP());

				return null;
			}

			ViewFactory factory;

			if (Factory != null)
			{
				factory = Factory;
			}
			else
			{
				factory = Gui.l();

				if (factory == null)
				{
					Log.e(StringTable.aRr());

					return null;
				}
			}

			Workspace workspace = factory.A(StringTable.avl());

			if (workspace != null)
			{
				bool ConfirmCorrectLayoutFound = false;

				// CreateWindow later sets the workspace to Desktop, so the workspace ends in
				// Desktop mode whatever Gui.B() returns here.
				workspace.SetLayout(Gui.B());

				// Both branches call CreateWindow once, so Desktop and every other mode build the
				// same window.
				if (Gui.B() == Core.DeviceProfile.Layout.Desktop)
				{
					this.CreateWindow(workspace);

					ConfirmCorrectLayoutFound = true;
				}

				if (!ConfirmCorrectLayoutFound)
				{
					this.CreateWindow(workspace);

					ConfirmCorrectLayoutFound = true;
				}
			}
			else
			{
				Log.e(StringTable.avM());

				return null;
			}

			// The workspace is stored and returned even when CreateWindow returned null, which
			// that method only logs.
			layout = workspace;

			return workspace;
		}

		/// <summary>
		/// Fills Target with the same controls in any mode; the result is true for every non-null
		/// Target, whether or not CreateControls succeeded.
		/// </summary>
		public bool ApplyLayout(Core.DeviceProfile.Layout ScreenMode, Panel Target)
		{
			if (Target == null)
			{
				Log.b((Log.LogEntry)null);

				return false;
			}

			bool ConfirmCorrectLayoutFound = false;

			if (ScreenMode == Core.DeviceProfile.Layout.Desktop)
			{
				this.CreateControls(Target);

				ConfirmCorrectLayoutFound = true;
			}

			if (!ConfirmCorrectLayoutFound)
			{
				this.CreateControls(Target);

				ConfirmCorrectLayoutFound = true;
			}

			return ConfirmCorrectLayoutFound;
		}

		public Panel CreateWindow(Workspace Target)
		{
			window = null;

			Panel.PageOptions options = new Panel.PageOptions();

			options.BIX = Panel.PageKind.Standard;
			options.BIx = 0f;
			options.BIY = 0f;
			options.BIy = 640f;
			options.BIZ = 480f;
			options.BIz = Panel.PageMode.Normal;
			options.BiA = false;
			options.Bia = false;
			options.BiB = false;
			options.BiC = StringTable.aCb();
			options.BiF = null;
			options.BiG = null;
			options.Bic = StringTable.aCb();
			options.BiD = StringTable.aBQ();
			options.Bib = null;
			options.Bie = null;
			options.Bif = null;
			options.Big = null;
			options.BiH = null;
			options.Bih = null;

			Target.SetLayout(Core.DeviceProfile.Layout.Desktop);

			// Uses the same StringTable key as the workspace lookup in BuildLayout.
			window = Target.AddPanel(StringTable.avl(), ref options);

			if (window == null)
			{
				Log.e(StringTable.aRU());

				return null;
			}

			window.A(1f, 1f, 1f, 1f);

			window.A(1f, 1f);

			window.A(TextBlock.HorizontalAlign.Left);

			window.B(0f, 0f);

			// A failed control build is only logged; the window is still bound to this screen and
			// returned, possibly with some widget fields null.
			if (!this.CreateControls(window))
			{
				Log.e(StringTable.aRu());
			}

			window.A((ScreenBase)this);

			return window;
		}

		public bool CreateControls(Panel Target)
		{
			titleLabel = null;

			confirmButton = null;
			leftPanel = null;
			rightPanel = null;
			cancelButton = null;
			headerLabel = null;
			sideButton = null;
			backButton = null;

			if (Target == null)
			{
				Log.e(StringTable.GR());

				return false;
			}

			// Each creation below runs even after an earlier one fails; for example, if only
			// sideButton comes back null, the other six stay assigned, success turns false, and
			// one error is logged before returning false.
			bool success = true;

			titleLabel = Target.ax().C(StringTable.avm(), StringTable.FF(), StringTable.Text29(), 40f, 30f, 560f, 420f);

			if (titleLabel != null)
			{
				titleLabel.a(StringTable.Ss());
				titleLabel.B(1f, 1f, 1f, 0.7f);
				titleLabel.B(1f, 1f);
				titleLabel.A(TextBlock.HorizontalAlign.Center);
			}
			else
			{
				success = false;
			}

			confirmButton = Target.ax().A(StringTable.apj(), Widget.CommandCode.Two, StringTable.aCb(), StringTable.avN(), 170f, 40f, 300f, 20f);

			if (confirmButton != null)
			{
				confirmButton.E(true);

				confirmButton.a(StringTable.Ss());
				confirmButton.B(1f, 1f, 1f, 0.75f);
				confirmButton.B(1.3f, 1.42f);
				confirmButton.A(TextBlock.HorizontalAlign.Center);
				confirmButton.C(StringTable.avn());
			}
			else
			{
				success = false;
			}

			leftPanel = Target.ax().A(StringTable.avO(), Widget.CommandCode.Ten, StringTable.FF(), StringTable.Text29(), 55f, 105f, 85f, 295f);

			if (leftPanel != null)
			{
				leftPanel.a(StringTable.Ss());
				leftPanel.B(1f, 1f, 1f, 0.7f);
				leftPanel.B(1f, 1f);
				leftPanel.A(TextBlock.HorizontalAlign.Left);
			}
			else
			{
				success = false;
			}

			rightPanel = Target.ax().A(StringTable.avo(), Widget.CommandCode.Ten, StringTable.FF(), StringTable.Text29(), 145f, 105f, 305f, 295f);

			if (rightPanel != null)
			{
				rightPanel.a(StringTable.Ss());
				rightPanel.B(1f, 1f, 1f, 0.7f);
				rightPanel.B(1f, 1f);
				rightPanel.A(TextBlock.HorizontalAlign.Left);
			}
			else
			{
				success = false;
			}

			cancelButton = Target.ax().A(StringTable.FE(), Widget.CommandCode.One, StringTable.FF(), StringTable.aDT(), 235f, 410f, 70f, 25f);

			if (cancelButton != null)
			{
				cancelButton.a(StringTable.Ss());
				cancelButton.B(1f, 1f, 1f, 0.7f);
				cancelButton.B(1f, 1f);
				cancelButton.A(TextBlock.HorizontalAlign.Center);
				cancelButton.C(StringTable.aOn());
			}
			else
			{
				success = false;
			}

			headerLabel = Target.ax().A(StringTable.avP(), Widget.CommandCode.Two, StringTable.aCb(), StringTable.Sn(), 55f, 75f, 400f, 25f);

			if (headerLabel != null)
			{
				headerLabel.a(StringTable.Ss());
				headerLabel.B(1f, 1f, 1f, 0.7f);
				headerLabel.B(1f, 1f);
				headerLabel.A(TextBlock.HorizontalAlign.Left);
			}
			else
			{
				success = false;
			}

			sideButton = Target.ax().A(StringTable.avp(), Widget.CommandCode.Two, StringTable.aPs(), StringTable.Text29(), 460f, 170f, 125f, 140f);

			if (sideButton != null)
			{
				sideButton.a(StringTable.Ss());
				sideButton.B(1f, 1f, 1f, 0.7f);
				sideButton.B(1f, 1f);
				sideButton.A(TextBlock.HorizontalAlign.Center);
			}
			else
			{
				success = false;
			}

			backButton = Target.ax().A(StringTable.FI(), Widget.CommandCode.One, StringTable.FF(), StringTable.FI(), 335f, 410f, 70f, 25f);

			if (backButton != null)
			{
				backButton.a(StringTable.Ss());
				backButton.B(1f, 1f, 1f, 0.7f);
				backButton.B(1f, 1f);
				backButton.A(TextBlock.HorizontalAlign.Center);
				backButton.C(StringTable.aDW());
			}
			else
			{
				success = false;
			}

			if (!success)
			{
				Log.e(StringTable.aRW());

				return false;
			}

			return true;
		}

		/// <summary>
		/// Clears layout, window and all seven widget references but not host; the constructors
		/// call this before attaching.
		/// </summary>
		public override void A()
		{
			layout = null;

			window = null;
			titleLabel = null;
			confirmButton = null;
			leftPanel = null;
			rightPanel = null;
			cancelButton = null;
			headerLabel = null;
			sideButton = null;
			backButton = null;
		}
	}
}
