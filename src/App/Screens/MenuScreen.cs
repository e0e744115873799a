/*
 * Builds and holds a fixed-layout main menu page: a workspace holding one panel of labels,
 * buttons, a slider and two side boxes. The chain A(GuiManager), BuildRoot, CreateWindow,
 * BuildControls creates each level and stores it in the public fields. Each step clears its own
 * fields first, so a failure leaves nulls rather than controls from an earlier build. Binding to a
 * ScreenContext takes the context's session and that session's profile, and BindAndShow binds and
 * then asks the context to show the screen. A() drops every built reference, which Refresh relies
 * on before rebuilding and Draw detects through RootPanel.
 */
using App.Toolkit;

namespace App.Screens
{
	public class MenuScreen : App.Toolkit.ScreenBase
	{
		/// <summary>
		/// Holds the bound session's profile; it stays null until a session is available, either
		/// from the base class at construction or through BindHost.
		/// </summary>
		public Core.DeviceProfile DisplayMode = null;
		
		// UI Controls
		public App.Toolkit.Workspace RootPanel;
		/// <summary>
		/// Set by CreateWindow and cleared by A(); RootPanel, declared above, is set the same way
		/// by BuildRoot, and Draw checks it to tell whether a page exists.
		/// </summary>
		public App.Screens2.Panel MainWindow;
		/// <summary>
		/// These widget and control fields are filled by BuildControls, and each one is null
		/// whenever its creation failed or the page has not been built.
		/// </summary>
		public App.Toolkit.Widget MainBackdrop, NewGameLabel, TitleBanner, OptionsLabel;
		public ButtonControl OptionsButton;
		public App.Toolkit.Widget QuitLabel, Emblem;
		public SliderControl VolumeSlider;
		public App.Toolkit.Widget NameLabel;
		public ButtonControl NameField;
		public App.Toolkit.Widget ScoreLabel;
		public ButtonControl ScoreField;
		public App.Toolkit.Widget LevelLabel;
		public ButtonControl LevelField;
		public App.Toolkit.Widget Footer;
		
		/// <summary>
		/// Both constructors call A() first, so every control field starts null before any binding
		/// happens. When context is null, DisplayMode is still taken from a Session the base
		/// constructor may already have set.
		/// </summary>
		public MenuScreen (App.Toolkit.GuiManager manager, App.Screens2.ScreenContext context) : base (manager, context) {
			this.A ();
			if (context != null) this.BindHost (context);
			if (Session != null) DisplayMode = Session.Profile;
		}
		
		public MenuScreen (App.Screens2.ScreenContext context) : base (context) {
			this.A ();
			if (context != null) this.BindHost (context);
			if (Session != null) DisplayMode = Session.Profile;
		}
		
		/// <summary>
		/// Asserts that both the context and its session exist, then runs the base binding before
		/// copying the session. DisplayMode is read only after Session is assigned, because it
		/// comes from Session.Profile.
		/// </summary>
		public void BindHost (App.Screens2.ScreenContext context) {
			Core.Log.Assert (context != null && context.GetSession () != null, Resources.StringTable.Text29 ());
			
			base.BindHost (context);
			Session = context.GetSession ();
			DisplayMode = Session.Profile;
		}
		
		/// <summary>
		/// Binding must come before Show so that Session and DisplayMode are set when the context
		/// displays this screen. The result is whatever the context's Show returns.
		/// </summary>
		public bool BindAndShow (App.Screens2.ScreenContext context, App.Toolkit.InputEvent input) {
			Core.Log.Assert (context != null, Resources.StringTable.Text29 ());
			
			this.BindHost (context);
			return (context.Show (input, this));
		}
		
		/// <summary>
		/// These overrides do nothing, and the Widget and PendingRequest overload always answers
		/// false.
		/// </summary>
		public override void A (object state) { }
		public override void a () { }
		public override void A (App.Toolkit.Message message) { }
		public override bool A (App.Toolkit.Widget control, App.Toolkit.Widget.PendingRequest request) { return (false); }
		
		/// <summary>
		/// Succeeds only when BuildRoot yields a workspace. The manager's own factory is passed in;
		/// if that is null, BuildRoot asks the manager for it again and logs a no-factory error.
		/// </summary>
		public override bool A (App.Toolkit.GuiManager manager) {
			if (manager == null) {
				Core.Log.Error (Resources.StringTable.NullManagerError ());
				return (false);
			}
			
			if (BuildRoot (manager, manager.GetViewFactory ()) == null) return (false);
			
			return (true);
		}
		
		/// <summary>
		/// RootPanel is cleared up front and set only at the very end, so on any failed path it
		/// stays null and Draw returns false. An explicit factory takes priority over the
		/// manager's.
		/// </summary>
		public App.Toolkit.Workspace BuildRoot (App.Toolkit.GuiManager manager, App.Toolkit.ViewFactory factory) {
			RootPanel = null;
			
			if (manager == null) {
				Core.Log.Error (Resources.StringTable.NullManagerError ());
				return (null);
			}
			
			App.Toolkit.ViewFactory viewFactory;
			if (factory != null) {
				viewFactory = factory;
			} else {
				viewFactory = manager.GetViewFactory ();
				if (viewFactory == null) {
					Core.Log.Error (Resources.StringTable.NoFactoryError ());
					return (null);
				}
			}
			
			App.Toolkit.Workspace workspace = viewFactory.CreateWorkspace (Resources.StringTable.WindowName ());
			if (workspace != null) {
				bool created = false;
				
				// The workspace first takes the manager's layout, but CreateWindow then sets it to
				// Desktop before adding the panel.
				workspace.SetLayout (manager.GetLayout ());
				
				// Both branches lead to one CreateWindow call. For example, with layout 0 the
				// first branch sets created, and the second is skipped. Any other value falls
				// through to the second branch. A failed CreateWindow is not checked here, so the
				// workspace is still stored and returned.
				if ((int)(manager.GetLayout ()) == 0) {
					CreateWindow (workspace);
					created = true;
				}
				
				if (created == false) {
					CreateWindow (workspace);
					created = true;
				}
			} else {
				Core.Log.Error (Resources.StringTable.WindowCreateError ());
				return (null);
			}
			
			RootPanel = workspace;
			return (workspace);
		}
		
		/// <summary>
		/// Returns false and logs an info entry only for a null panel. For any layout value,
		/// BuildControls runs exactly once, and the result is true even when BuildControls reports
		/// missing controls.
		/// </summary>
		public bool ApplyLayout (Core.DeviceProfile.Layout layout, App.Screens2.Panel panel) {
			if (panel == null) {
				Core.Log.Info ((Core.Log.LogEntry)null);
				return (false);
			}
			
			bool built = false;
			
			if ((int)layout == 0) {
				BuildControls (panel);
				built = true;
			}
			
			if (built == false) {
				BuildControls (panel);
				built = true;
			}
			
			return (built);
		}
		
		/// <summary>
		/// Builds one page sized by the options below and places it at offset 0,0 with full colour
		/// and unit scale. MainWindow stays null if AddPanel fails.
		/// </summary>
		public App.Screens2.Panel CreateWindow (App.Toolkit.Workspace workspace) {
			MainWindow = null;
			
			App.Screens2.Panel.PageOptions options = new App.Screens2.Panel.PageOptions () {
				BIX = App.Screens2.Panel.PageKind.Standard, BIx = 0, BIY = 0, BIy = 640, BIZ = 480, BIz = App.Screens2.Panel.PageMode.Normal, BiA = false, Bia = false, BiB = false, BiC = Resources.StringTable.BlankText (), BiF = null, BiG = null, Bic = Resources.StringTable.BlankText (), BiD = Resources.StringTable.PageCaption (), Bib = null, Bie = null, Bif = null, Big = null, BiH = null, Bih = null
			};
			
			workspace.SetLayout (Core.DeviceProfile.Layout.Desktop);
			
			MainWindow = workspace.AddPanel (Resources.StringTable.MainPanelName (), ref options);
			if (MainWindow == null) {
				Core.Log.Error (Resources.StringTable.PanelCreateError ());
				return (null);
			}
			
			MainWindow.SetColour (1, 1, 1, 1);
			MainWindow.SetScale (1, 1);
			MainWindow.SetAlign (App.Sessions.TextBlock.HorizontalAlign.Left);
			
			MainWindow.SetOffset (0, 0);
			
			// A failed control build is only logged. The panel is still given this screen as owner
			// and returned, so callers get a panel that may have some control fields null.
			if (BuildControls (MainWindow) == false) {
				Core.Log.Error (Resources.StringTable.ControlsBuildError ());
			}
				
			MainWindow.SetOwner (this);
				
			return (MainWindow);
		}
		
		/// <summary>
		/// Every field is nulled first, so after a rebuild no field points at a control from an
		/// earlier panel. Creation carries on past individual failures, so one failed control
		/// leaves only its own field null. The method returns false if any single control failed.
		/// </summary>
		public bool BuildControls (App.Screens2.Panel panel) {
			MainBackdrop = null;
			NewGameLabel = null;
			TitleBanner = null;
			OptionsLabel = null;
			OptionsButton = null;
			QuitLabel = null;
			Emblem = null;
			VolumeSlider = null;
			NameLabel = null;
			NameField = null;
			ScoreLabel = null;
			ScoreField = null;
			LevelLabel = null;
			LevelField = null;
			Footer = null;
			
			if (panel == null) {
				Core.Log.Error (Resources.StringTable.NullPanelError ());
				return (false);
			}
			
			bool success = true;
			// Left side box at x 20 to 310, y 105 to 375. Footer below mirrors it at x 330 to 620,
			// leaving a 20-unit gap between the two.
			MainBackdrop = panel.GetControls ().AddTextBox (Resources.StringTable.BackdropName (), App.Toolkit.Widget.CommandCode.Two, Resources.StringTable.BackdropImage (), Resources.StringTable.Text29 (), 20, 105, 290, 270);
			if (MainBackdrop != null) {
				MainBackdrop.SetFont (Resources.StringTable.ControlFont ());
				MainBackdrop.SetColour (1, 1, 1, 0.7f);
				MainBackdrop.SetScale (1, 1);
				MainBackdrop.SetAlign (App.Sessions.TextBlock.HorizontalAlign.Center);
			} else { success = false; }
			// Menu rows share x 30 to 300. Captioned entries are inset to x 55 with width 219, and
			// each is followed by a 21-high bar or button underneath.
			NewGameLabel = panel.GetControls ().AddTextBox (Resources.StringTable.NewGameLabelName (), App.Toolkit.Widget.CommandCode.Two, Resources.StringTable.BlankText (), Resources.StringTable.NewGameLabelLink (), 55, 105, 219, 18);
			if (NewGameLabel != null) {
				NewGameLabel.SetFont (Resources.StringTable.ControlFont ());
				NewGameLabel.SetColour (1, 1, 1, 0.7f);
				NewGameLabel.SetScale (1, 1);
				NewGameLabel.SetAlign (App.Sessions.TextBlock.HorizontalAlign.Center);
				NewGameLabel.SetText (Resources.StringTable.NewGameCaption ());
			} else { success = false; }
			TitleBanner = panel.GetControls ().AddTextBox (Resources.StringTable.TitleBannerName (), App.Toolkit.Widget.CommandCode.Nine, Resources.StringTable.ButtonStyle (), Resources.StringTable.Text26 (), 30, 125, 270, 21);
			if (TitleBanner != null) {
				TitleBanner.SetFont (Resources.StringTable.ControlFont ());
				TitleBanner.SetColour (1, 1, 1, 0.7f);
				TitleBanner.SetScale (1, 1);
				TitleBanner.SetAlign (App.Sessions.TextBlock.HorizontalAlign.Center);
			} else { success = false; }
			OptionsLabel = panel.GetControls ().AddTextBox (Resources.StringTable.OptionsLabelName (), App.Toolkit.Widget.CommandCode.Two, Resources.StringTable.BlankText (), Resources.StringTable.OptionsLabelLink (), 55, 150, 219, 18);
			if (OptionsLabel != null) {
				OptionsLabel.SetFont (Resources.StringTable.ControlFont ());
				OptionsLabel.SetColour (1, 1, 1, 0.7f);
				OptionsLabel.SetScale (1, 1);
				OptionsLabel.SetAlign (App.Sessions.TextBlock.HorizontalAlign.Center);
				OptionsLabel.SetText (Resources.StringTable.OptionsCaption ());
			} else { success = false; }
			OptionsButton = panel.GetControls ().AddButton (Resources.StringTable.OptionsButtonName (), Resources.StringTable.ButtonStyle (), Resources.StringTable.Text26 (), 30, 165, 270, 21);
			if (OptionsButton != null) {
				OptionsButton.SetFont (Resources.StringTable.ControlFont ());
				OptionsButton.SetColour (1, 1, 1, 0.7f);
				OptionsButton.SetScale (1, 1);
				((App.Toolkit.Widget)OptionsButton).SetAlign (App.Sessions.TextBlock.HorizontalAlign.Center);
			} else { success = false; }
			QuitLabel = panel.GetControls ().AddTextBox (Resources.StringTable.QuitLabelName (), App.Toolkit.Widget.CommandCode.Two, Resources.StringTable.BlankText (), Resources.StringTable.QuitLabelLink (), 55, 188, 219, 18);
			if (QuitLabel != null) {
				QuitLabel.SetFont (Resources.StringTable.ControlFont ());
				QuitLabel.SetColour (1, 1, 1, 0.7f);
				QuitLabel.SetScale (1, 1);
				QuitLabel.SetAlign (App.Sessions.TextBlock.HorizontalAlign.Center);
				QuitLabel.SetText (Resources.StringTable.QuitCaption ());
			} else { success = false; }
			Emblem = panel.GetControls ().AddTextBox (Resources.StringTable.EmblemName (), App.Toolkit.Widget.CommandCode.Nine, Resources.StringTable.ButtonStyle (), Resources.StringTable.Text26 (), 30, 207, 270, 21);
			if (Emblem != null) {
				Emblem.SetFont (Resources.StringTable.ControlFont ());
				Emblem.SetColour (1, 1, 1, 0.7f);
				Emblem.SetScale (1, 1);
				Emblem.SetAlign (App.Sessions.TextBlock.HorizontalAlign.Center);
			} else { success = false; }
			// The slider is made through the b call on the control list, with a height of 53,
			// which fills the space down to the name row at 295.
			VolumeSlider = panel.GetControls ().b (Resources.StringTable.VolumeSliderName (), Resources.StringTable.BlankText (), Resources.StringTable.Text26 (), 30, 230.37f, 270, 53);
			if (VolumeSlider != null) {
				VolumeSlider.SetFont (Resources.StringTable.ControlFont ());
				VolumeSlider.SetColour (1, 1, 1, 0.7f);
				VolumeSlider.SetScale (1, 1);
				((App.Toolkit.Widget)VolumeSlider).SetAlign (App.Sessions.TextBlock.HorizontalAlign.Center);
			} else { success = false; }
			// Form rows step by 25 (295, 320, 345). Each right-aligned label spans x 30 to 95, and
			// its field starts at x 100, leaving a 5-unit gap.
			NameLabel = panel.GetControls ().AddTextBox (Resources.StringTable.NameLabelName (), App.Toolkit.Widget.CommandCode.Two, Resources.StringTable.BlankText (), Resources.StringTable.NameFieldName (), 30, 295, 65, 21);
			if (NameLabel != null) {
				NameLabel.SetFont (Resources.StringTable.ControlFont ());
				NameLabel.SetColour (1, 1, 1, 0.7f);
				NameLabel.SetScale (1, 1);
				NameLabel.SetAlign (App.Sessions.TextBlock.HorizontalAlign.Right);
				NameLabel.SetText (Resources.StringTable.NameCaption ());
			} else { success = false; }
			NameField = panel.GetControls ().AddButton (Resources.StringTable.NameFieldName (), Resources.StringTable.ButtonStyle (), Resources.StringTable.Text26 (), 100, 295, 200, 21);
			if (NameField != null) {
				NameField.SetFont (Resources.StringTable.ControlFont ());
				NameField.SetColour (1, 1, 1, 0.7f);
				NameField.SetScale (1, 1);
				((App.Toolkit.Widget)NameField).SetAlign (App.Sessions.TextBlock.HorizontalAlign.Center);
			} else { success = false; }
			ScoreLabel = panel.GetControls ().AddTextBox (Resources.StringTable.ScoreLabelName (), App.Toolkit.Widget.CommandCode.Two, Resources.StringTable.BlankText (), Resources.StringTable.ScoreLabelLink (), 30, 320, 65, 21);
			if (ScoreLabel != null) {
				ScoreLabel.SetFont (Resources.StringTable.ControlFont ());
				ScoreLabel.SetColour (1, 1, 1, 0.7f);
				ScoreLabel.SetScale (1, 1);
				ScoreLabel.SetAlign (App.Sessions.TextBlock.HorizontalAlign.Right);
				ScoreLabel.SetText (Resources.StringTable.ScoreCaption ());
			} else { success = false; }
			ScoreField = panel.GetControls ().AddButton (Resources.StringTable.ScoreFieldName (), Resources.StringTable.ButtonStyle (), Resources.StringTable.Text26 (), 100, 320, 200, 21);
			if (ScoreField != null) {
				ScoreField.SetFont (Resources.StringTable.ControlFont ());
				ScoreField.SetColour (1, 1, 1, 0.7f);
				ScoreField.SetScale (1, 1);
				((App.Toolkit.Widget)ScoreField).SetAlign (App.Sessions.TextBlock.HorizontalAlign.Center);
			} else { success = false; }
			LevelLabel = panel.GetControls ().AddTextBox (Resources.StringTable.LevelLabelName (), App.Toolkit.Widget.CommandCode.Two, Resources.StringTable.BlankText (), Resources.StringTable.LevelFieldName (), 30, 345, 65, 21);
			if (LevelLabel != null) {
				LevelLabel.SetFont (Resources.StringTable.ControlFont ());
				LevelLabel.SetColour (1, 1, 1, 0.7f);
				LevelLabel.SetScale (1, 1);
				LevelLabel.SetAlign (App.Sessions.TextBlock.HorizontalAlign.Right);
				LevelLabel.SetText (Resources.StringTable.LevelCaption ());
			} else { success = false; }
			LevelField = panel.GetControls ().AddButton (Resources.StringTable.LevelFieldName (), Resources.StringTable.ButtonStyle (), Resources.StringTable.Text26 (), 100, 345, 200, 21);
			if (LevelField != null) {
				LevelField.SetFont (Resources.StringTable.ControlFont ());
				LevelField.SetColour (1, 1, 1, 0.7f);
				LevelField.SetScale (1, 1);
				((App.Toolkit.Widget)LevelField).SetAlign (App.Sessions.TextBlock.HorizontalAlign.Center);
			} else { success = false; }
			Footer = panel.GetControls ().AddTextBox (Resources.StringTable.FooterName (), App.Toolkit.Widget.CommandCode.Two, Resources.StringTable.FooterImage (), Resources.StringTable.Text29 (), 330, 105, 290, 270);
			if (Footer != null) {
				Footer.SetFont (Resources.StringTable.ControlFont ());
				Footer.SetColour (1, 1, 1, 0.7f);
				Footer.SetScale (1, 1);
				Footer.SetAlign (App.Sessions.TextBlock.HorizontalAlign.Center);
			} else { success = false; }
			
			// A single logged error covers all failed controls, since the individual failures
			// above are not logged one by one.
			if (success == false) {
				Core.Log.Error (Resources.StringTable.ControlsMissingError ());
				return (false);
			}
			
			return (true);
		}
		
		/// <summary>
		/// Callback with no arguments, invoked by Refresh after the page fields have been cleared.
		/// </summary>
		public delegate void ClosedHandler ();

		/// <summary>
		/// Only one handler is kept; setting another replaces it, and setting null turns the
		/// callback off.
		/// </summary>
		private ClosedHandler closedHandler;

		/// <summary>
		/// The handler runs each time the built page is dropped for a rebuild.
		/// </summary>
		public void SetClosedHandler (ClosedHandler handler) {
			closedHandler = handler;
		}

		/// <summary>
		/// Drops the page built for the previous layout and builds it again for the current one.
		/// </summary>
		public void Refresh () {
			// Clearing and the handler run only when a page exists. Because clearing comes first,
			// the handler sees every control field already null.
			if (RootPanel != null) {
				A ();
				if (closedHandler != null) closedHandler ();
			}
			// This step runs whenever xA is set, even if no page existed before.
			if (xA != null) A (xA);
		}

		/// <summary>
		/// Draws the page behind the menus; false when no page is built, so the caller draws its
		/// own background.
		/// </summary>
		public bool Draw (bool overlay) {
			// The overlay argument does not change what is drawn; the result depends only on
			// whether RootPanel is set.
			if (RootPanel == null) return (false);
			RootPanel.DrawPanels ();
			return (true);
		}

		/// <summary>
		/// Nulls every reference that BuildRoot, CreateWindow and BuildControls set. Afterwards
		/// Draw returns false and Refresh skips its handler until a new page is built.
		/// </summary>
		public override void A () {
			RootPanel = null;
			MainWindow = null;
			
			MainBackdrop = NewGameLabel = TitleBanner = OptionsLabel = null;
			OptionsButton = null;
			QuitLabel = Emblem = null;
			VolumeSlider = null;
			NameLabel = null;
			NameField = null;
			ScoreLabel = null;
			ScoreField = null;
			LevelLabel = null;
			LevelField = null;
			Footer = null;
		}
	}
}
