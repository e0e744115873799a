/*
 * Builds a screen made of a framed panel with nine rows, each a label plus an input or button, on
 * a workspace page taken from a view factory. Control flows from A(GuiManager) to CreatePage, then
 * to CreateWindow, which adds the panel, and then to BuildControls, which creates and styles each
 * widget. The page, window and widget references are public fields shared by these methods. Each
 * builder clears the fields it owns before it fills them again, and the parameterless A() clears
 * all of them. Bind stores the context's C() in xA and copies xA.vP into ActivePlatform; Show
 * binds before it hands the screen to the context.
 */
using App.Screens2;
using App.Sessions;
using App.Toolkit;
using Core;
using DeviceProfile = Core.DeviceProfile;
using Resources;

namespace App.Screens
{
	public class SettingsDialog : ScreenBase
	{
		// Assets - View

		public Panel MainWindow;
		public Widget FrameBox;
		public Widget Row1Input;
		public Widget Row2Input;
		public Widget Row3Input;
		public ButtonControl Row4Input;
		public Widget Row5Input;
		public Widget Row6Input;
		public Widget Row7Input;
		public ButtonControl Row8Input;
		public ButtonControl Row9Input;
		public Widget Row1Label;
		public Widget Row2Label;
		public Widget Row3Label;
		public Widget Row4Label;
		public Widget Row5Label;
		public Widget Row6Label;
		public Widget Row7Label;
		public Widget Row8Label;
		public Widget Row9Label;
		/// <summary>
		/// Set by CreatePage only after a workspace is obtained, so it stays null when page
		/// creation fails.
		/// </summary>
		public Workspace CurrentPage;

		// Assets - Control
		public DeviceProfile ActivePlatform;

		// General - Constructors

		public SettingsDialog(GuiManager guiManager, ScreenContext context) : base(guiManager, context)
		{
			// The constructor starts with ActivePlatform null and calls the parameterless A()
			// override so that every view field starts null before binding.
			ActivePlatform = null;

			A();

			if (context != null)
			{
				Bind(context);
			}

			// This runs whether or not a context was bound, so an xA the base constructor left set
			// still fills ActivePlatform. When Bind ran, this assigns the same value again.
			if (xA != null)
			{
				ActivePlatform = xA.vP;
			}
		}

		/// <summary>
		/// This does the same setup as the constructor above, but the base constructor is given no
		/// GuiManager.
		/// </summary>
		public SettingsDialog(ScreenContext context) : base(context)
		{
			ActivePlatform = null;

			A();

			if (context != null)
			{
				Bind(context);
			}

			if (xA != null)
			{
				ActivePlatform = xA.vP;
			}
		}

		// General - Constructors - Load

		public void Bind(ScreenContext context)
		{
			// Log.B receives whether context and context.C() are both non-null. The lines below
			// dereference both, so callers must pass a context whose C() is non-null.
			Log.B(context != null && context.C() != null, StringTable.Text29());
			base.A(context);

			// xA must be set before the next line, because ActivePlatform is read from it.
			xA = context.C();
			ActivePlatform = xA.vP;
		}

		public bool Show(ScreenContext context, InputEvent inputEvent)
		{
			Log.B(context != null, StringTable.Text29());
			Bind(context);
			// The result is whatever the context's A returns for this event and this screen, after
			// binding.
			return context.A(inputEvent, this);
		}

		/// <summary>
		/// The state and message overrides and the request handler below do nothing. Requests
		/// always report false, meaning not handled.
		/// </summary>
		public override void A(object state)
		{
		}

		// General - Constructors - Overrides
	
		public override void a()
		{
		}

		// Core - Overrides

		public override void A(Message message)
		{
		}

		// Core - Events

		public override bool A(Widget source, Widget.PendingRequest request)
		{
			return false;
		}

		// Core - Scene

		public override bool A(GuiManager guiManager)
		{
			// With no GuiManager there is nothing to build on, so the method logs and fails before
			// any fields are touched.
			if (guiManager == null)
			{
				Log.e(StringTable.gP());
				return false;
			}

			// The GuiManager's own l() is passed as the factory, so CreatePage uses its fallback
			// only when that returns null, and then it returns null too.
			if (CreatePage(guiManager, guiManager.l()) == null)
			{
				return false;
			}

			return true;
		}

		public Workspace CreatePage(GuiManager guiManager, ViewFactory factory)
		{
			// CurrentPage is cleared first so that every early return leaves it null and not
			// pointing at an earlier page.
			CurrentPage = null;

			if (guiManager == null)
			{
				Log.e(StringTable.gP());
				return null;
			}

			ViewFactory source;

			// A caller-supplied factory wins. Otherwise the GuiManager's l() is used, and the
			// method fails if that is also null.
			if (factory != null)
			{
				source = factory;
			}
			else
			{
				source = guiManager.l();

				if (source == null)
				{
					Log.e(StringTable.aRr());
					return null;
				}
			}

			Workspace workspace = source.A(StringTable.qC());

			if (workspace != null)
			{
				bool handled = false;
				// The workspace first gets the GuiManager's layout, but CreateWindow later sets it
				// to Desktop, so Desktop is the final layout either way.
				workspace.SetLayout(guiManager.B());

				// Both branches call CreateWindow, and the handled flag makes sure it runs exactly
				// once for any layout.
				if (guiManager.B() == DeviceProfile.Layout.Desktop)
				{
					CreateWindow(workspace);
					handled = true;
				}

				if (!handled)
				{
					CreateWindow(workspace);
					handled = true;
				}
			}
			else
			{
				Log.e(StringTable.aWm());
				return null;
			}

			// CurrentPage is set even if CreateWindow returned null, because its result is not
			// checked.
			CurrentPage = workspace;
			return workspace;
		}
	
		// Assets

		public bool ShowLayout(DeviceProfile.Layout layout, Panel panel)
		{
			// A null panel is logged with a null entry and returns false.
			if (panel == null)
			{
				Log.b((Log.LogEntry)null);
				return false;
			}

			bool shown = false;

			// Both branches call BuildControls once. The result of BuildControls is discarded, so
			// any non-null panel returns true.
			if (layout == DeviceProfile.Layout.Desktop)
			{
				BuildControls(panel);
				shown = true;
			}

			if (!shown)
			{
				BuildControls(panel);
				shown = true;
			}

			return shown;
		}

		public Panel CreateWindow(Workspace workspace)
		{
			// MainWindow is cleared first, so a failed AddPanel leaves it null. The workspace is
			// dereferenced without a check and must be non-null.
			MainWindow = null;

			// The options are passed by ref to AddPanel below.
			Panel.PageOptions options = new Panel.PageOptions()
			{
				BIX = Panel.PageKind.Standard,
				BIx = 0f,
				BIy = 640f,
				BIY = 0f,
				BIZ = 480f,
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
				Bih = null
			};

			// The layout is forced to Desktop before the panel is added, whatever layout
			// CreatePage set.
			workspace.SetLayout(DeviceProfile.Layout.Desktop);

			MainWindow = workspace.AddPanel(StringTable.aRt(), ref options);

			if (MainWindow == null)
			{
				Log.e(StringTable.aRU());
				return null;
			}

			MainWindow.A(1f, 1f, 1f, 1f);
			MainWindow.A(1f, 1f);
			MainWindow.A(TextBlock.HorizontalAlign.Left);
			MainWindow.B(0f, 0f);

			// A BuildControls failure is only logged. The window is still returned, and this
			// screen is still passed to MainWindow.A.
			if (!BuildControls(MainWindow))
			{
				Log.e(StringTable.aRu());
			}

			MainWindow.A(this);
			return MainWindow;
		}

		public bool BuildControls(Panel panel)
		{
			// Every widget field is cleared first, so after a failure the fields hold only the
			// widgets created in this call, and the rest are null.
			FrameBox = null;
			Row1Label = null;
			Row1Input = null;
			Row2Label = null;
			Row2Input = null;
			Row3Label = null;
			Row3Input = null;
			Row4Label = null;
			Row4Input = null;
			Row5Label = null;
			Row5Input = null;
			Row6Label = null;
			Row6Input = null;
			Row7Label = null;
			Row7Input = null;
			Row8Label = null;
			Row8Input = null;
			Row9Label = null;
			Row9Input = null;

			// Returning here leaves all widget fields null.
			if (panel == null)
			{
				Log.e(StringTable.GR());
				return false;
			}

			// The ok flag is set false when a widget fails, but creation goes on, so one missing
			// widget doesn't stop the others. A single log entry follows at the end.
			bool ok = true;

			// The frame uses a different first coordinate, 92.5, from the label column at 100 and
			// the input column at 325.
			FrameBox = panel.ax().A(StringTable.aRV(), Widget.CommandCode.Two, StringTable.aPI(), StringTable.Text29(), 92.5f, 90f, 455f, 300f);

			if (FrameBox != null)
			{
				FrameBox.a(StringTable.Ss());
				FrameBox.B(1f, 1f, 1f, 0.7f);
				FrameBox.B(1f, 1f);
				FrameBox.A(TextBlock.HorizontalAlign.Center);
			}
			else
			{
				ok = false;
			}

			// Labels use CommandCode.Two and the aCb() style, and they are right-aligned with an
			// extra C(...) text. Their second coordinate rises by 30 for each row: 100, 130, 160,
			// 190 and 220. Row 6 then jumps by 50 to 270, and the rows continue at 300, 330 and
			// 360.
			Row1Label = panel.ax().A(StringTable.aWN(), Widget.CommandCode.Two, StringTable.aCb(), StringTable.aWn(), 100f, 100f, 220f, 22f);

			if (Row1Label != null)
			{
				Row1Label.a(StringTable.Ss());
				Row1Label.B(1f, 1f, 1f, 0.7f);
				Row1Label.B(1f, 1f);
				Row1Label.A(TextBlock.HorizontalAlign.Right);
				Row1Label.C(StringTable.aWO());
			}
			else
			{
				ok = false;
			}

			// Inputs sit in the same row as their label, at first coordinate 325, and are centred.
			// Rows 1, 3, 5, 6 and 7 use CommandCode.Nine.
			Row1Input = panel.ax().A(StringTable.aWo(), Widget.CommandCode.Nine, StringTable.FF(), StringTable.aud(), 325f, 100f, 210f, 22f);

			if (Row1Input != null)
			{
				Row1Input.a(StringTable.Ss());
				Row1Input.B(1f, 1f, 1f, 0.7f);
				Row1Input.B(1f, 1f);
				Row1Input.A(TextBlock.HorizontalAlign.Center);
			}
			else
			{
				ok = false;
			}

			Row2Label = panel.ax().A(StringTable.aWP(), Widget.CommandCode.Two, StringTable.aCb(), StringTable.aWp(), 100f, 130f, 220f, 22f);

			if (Row2Label != null)
			{
				Row2Label.a(StringTable.Ss());
				Row2Label.B(1f, 1f, 1f, 0.7f);
				Row2Label.B(1f, 1f);
				Row2Label.A(TextBlock.HorizontalAlign.Right);
				Row2Label.C(StringTable.aWQ());
			}
			else
			{
				ok = false;
			}

			// Row 2 alone uses CommandCode.Seven for its input.
			Row2Input = panel.ax().A(StringTable.aWq(), Widget.CommandCode.Seven, StringTable.FF(), StringTable.aud(), 325f, 130f, 210f, 22f);

			if (Row2Input != null)
			{
				Row2Input.a(StringTable.Ss());
				Row2Input.B(1f, 1f, 1f, 0.7f);
				Row2Input.B(1f, 1f);
				Row2Input.A(TextBlock.HorizontalAlign.Center);
			}
			else
			{
				ok = false;
			}

			Row3Label = panel.ax().A(StringTable.aWR(), Widget.CommandCode.Two, StringTable.aCb(), StringTable.aWr(), 100f, 160f, 220f, 22f);

			if (Row3Label != null)
			{
				Row3Label.a(StringTable.Ss());
				Row3Label.B(1f, 1f, 1f, 0.7f);
				Row3Label.B(1f, 1f);
				Row3Label.A(TextBlock.HorizontalAlign.Right);
				Row3Label.C(StringTable.aWS());
			}
			else
			{
				ok = false;
			}

			Row3Input = panel.ax().A(StringTable.aWs(), Widget.CommandCode.Nine, StringTable.FF(), StringTable.aud(), 325f, 160f, 210f, 22f);

			if (Row3Input != null)
			{
				Row3Input.a(StringTable.Ss());
				Row3Input.B(1f, 1f, 1f, 0.7f);
				Row3Input.B(1f, 1f);
				Row3Input.A(TextBlock.HorizontalAlign.Center);
			}
			else
			{
				ok = false;
			}

			Row4Label = panel.ax().A(StringTable.aWT(), Widget.CommandCode.Two, StringTable.aCb(), StringTable.aWt(), 100f, 190f, 220f, 22f);

			if (Row4Label != null)
			{
				Row4Label.a(StringTable.Ss());
				Row4Label.B(1f, 1f, 1f, 0.7f);
				Row4Label.B(1f, 1f);
				Row4Label.A(TextBlock.HorizontalAlign.Right);
				Row4Label.C(StringTable.aWU());
			}
			else
			{
				ok = false;
			}

			// Rows 4, 8 and 9 are buttons made by the overload without a command code. The cast
			// reaches the Widget alignment overload.
			Row4Input = panel.ax().A(StringTable.aWu(), StringTable.FF(), StringTable.Text29(), 325f, 190f, 210f, 22f);

			if (Row4Input != null)
			{
				Row4Input.a(StringTable.Ss());
				Row4Input.B(1f, 1f, 1f, 0.7f);
				Row4Input.B(1f, 1f);
				((Widget)Row4Input).A(TextBlock.HorizontalAlign.Center);
			}
			else
			{
				ok = false;
			}

			Row5Label = panel.ax().A(StringTable.aWV(), Widget.CommandCode.Two, StringTable.aCb(), StringTable.aWv(), 100f, 220f, 220f, 22f);

			if (Row5Label != null)
			{
				Row5Label.a(StringTable.Ss());
				Row5Label.B(1f, 1f, 1f, 0.7f);
				Row5Label.B(1f, 1f);
				Row5Label.A(TextBlock.HorizontalAlign.Right);
				Row5Label.C(StringTable.aWW());
			}
			else
			{
				ok = false;
			}

			// From row 5 on, the inputs pass Text29() where rows 1 to 3 passed aud().
			Row5Input = panel.ax().A(StringTable.aWw(), Widget.CommandCode.Nine, StringTable.FF(), StringTable.Text29(), 325f, 220f, 210f, 22f);

			if (Row5Input != null)
			{
				Row5Input.a(StringTable.Ss());
				Row5Input.B(1f, 1f, 1f, 0.7f);
				Row5Input.B(1f, 1f);
				Row5Input.A(TextBlock.HorizontalAlign.Center);
			}
			else
			{
				ok = false;
			}

			Row6Label = panel.ax().A(StringTable.aWX(), Widget.CommandCode.Two, StringTable.aCb(), StringTable.aWx(), 100f, 270f, 220f, 22f);

			if (Row6Label != null)
			{
				Row6Label.a(StringTable.Ss());
				Row6Label.B(1f, 1f, 1f, 0.7f);
				Row6Label.B(1f, 1f);
				Row6Label.A(TextBlock.HorizontalAlign.Right);
				Row6Label.C(StringTable.aWY());
			}
			else
			{
				ok = false;
			}

			Row6Input = panel.ax().A(StringTable.aWy(), Widget.CommandCode.Nine, StringTable.FF(), StringTable.Text29(), 325f, 270f, 210f, 22f);

			if (Row6Input != null)
			{
				Row6Input.a(StringTable.Ss());
				Row6Input.B(1f, 1f, 1f, 0.7f);
				Row6Input.B(1f, 1f);
				Row6Input.A(TextBlock.HorizontalAlign.Center);
			}
			else
			{
				ok = false;
			}

			Row7Label = panel.ax().A(StringTable.aWZ(), Widget.CommandCode.Two, StringTable.aCb(), StringTable.aWz(), 100f, 300f, 220f, 22f);

			if (Row7Label != null)
			{
				Row7Label.a(StringTable.Ss());
				Row7Label.B(1f, 1f, 1f, 0.7f);
				Row7Label.B(1f, 1f);
				Row7Label.A(TextBlock.HorizontalAlign.Right);
				Row7Label.C(StringTable.awA());
			}
			else
			{
				ok = false;
			}

			Row7Input = panel.ax().A(StringTable.awa(), Widget.CommandCode.Nine, StringTable.FF(), StringTable.Text29(), 325f, 300f, 210f, 22f);

			if (Row7Input != null)
			{
				Row7Input.a(StringTable.Ss());
				Row7Input.B(1f, 1f, 1f, 0.7f);
				Row7Input.B(1f, 1f);
				Row7Input.A(TextBlock.HorizontalAlign.Center);
			}
			else
			{
				ok = false;
			}
			
			Row8Label = panel.ax().A(StringTable.awB(), Widget.CommandCode.Two, StringTable.aCb(), StringTable.awb(), 100f, 330f, 220f, 22f);

			if (Row8Label != null)
			{
				Row8Label.a(StringTable.Ss());
				Row8Label.B(1f, 1f, 1f, 0.7f);
				Row8Label.B(1f, 1f);
				Row8Label.A(TextBlock.HorizontalAlign.Right);
				Row8Label.C(StringTable.awC());
			}
			else
			{
				ok = false;
			}

			Row8Input = panel.ax().A(StringTable.awc(), StringTable.FF(), StringTable.Text29(), 325f, 330f, 210f, 22f);

			if (Row8Input != null)
			{
				Row8Input.a(StringTable.Ss());
				Row8Input.B(1f, 1f, 1f, 0.7f);
				Row8Input.B(1f, 1f);
				((Widget)Row8Input).A(TextBlock.HorizontalAlign.Center);
			}
			else
			{
				ok = false;
			}

			Row9Label = panel.ax().A(StringTable.awD(), Widget.CommandCode.Two, StringTable.aCb(), StringTable.awd(), 100f, 360f, 220f, 22f);

			if (Row9Label != null)
			{
				Row9Label.a(StringTable.Ss());
				Row9Label.B(1f, 1f, 1f, 0.7f);
				Row9Label.B(1f, 1f);
				Row9Label.A(TextBlock.HorizontalAlign.Right);
				Row9Label.C(StringTable.awE());
			}
			else
			{
				ok = false;
			}

			Row9Input = panel.ax().A(StringTable.awe(), StringTable.FF(), StringTable.Text29(), 325f, 360f, 210f, 22f);

			if (Row9Input != null)
			{
				Row9Input.a(StringTable.Ss());
				Row9Input.B(1f, 1f, 1f, 0.7f);
				Row9Input.B(1f, 1f);
				((Widget)Row9Input).A(TextBlock.HorizontalAlign.Center);
			}
			else
			{
				ok = false;
			}

			// One failure log covers however many widgets were missing. The method returns true
			// only when all nineteen were created.
			if (!ok)
			{
				Log.e(StringTable.aRW());
				return false;
			}

			return true;
		}

		// Core - Scene - Cleanup

		public override void A()
		{
			// CurrentPage and MainWindow are cleared here too, unlike in BuildControls.
			// ActivePlatform and xA are left as they are.
			CurrentPage = null;
			MainWindow = null;
			FrameBox = null;
			Row1Label = null;
			Row1Input = null;
			Row2Label = null;
			Row2Input = null;
			Row3Label = null;
			Row3Input = null;
			Row4Label = null;
			Row4Input = null;
			Row5Label = null;
			Row5Input = null;
			Row6Label = null;
			Row6Input = null;
			Row7Label = null;
			Row7Input = null;
			Row8Label = null;
			Row8Input = null;
			Row9Label = null;
			Row9Input = null;
		}
	}
}
