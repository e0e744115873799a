/*
 * Builds two screens from text-box widgets on top of App.Toolkit.ScreenBase: a full page with
 * fifteen widgets, and a four-widget bar whose placement depends on the device layout. Each
 * constructor first clears every stored reference through A() and then attaches the given context,
 * which supplies Session and ActiveProfile. Building runs from A(GuiManager) to BuildRoot (creates
 * the workspace), then to a panel builder (creates and styles the panel), then to a controls
 * builder (creates the widgets and stores each in a public field). A failure at any step is logged
 * and returns null or false, but a panel whose widgets only partly succeeded is still kept and
 * linked to its screen. HudBarLayout picks one of four panel builders from the manager's layout
 * and creates its workspace hidden.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Graphics.PackedVector;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;



namespace App.Screens
{
#region GameScreenLayout

/// <summary>
/// Full-page screen whose widgets are all created by BuildControls and exposed as public fields, so
/// code outside the class can reach them after a build.
/// </summary>
public class GameScreenLayout : App.Toolkit.ScreenBase
{
	/// <summary>
	/// Null until an attached context supplies a session; it is copied from Session.Profile both in
	/// Attach and at the end of each constructor.
	/// </summary>
	public Core.DeviceProfile ActiveProfile;
	
	/// <summary>
	/// The base constructor runs first. A() then clears Root, Panel and every widget field before
	/// any attach, so a new screen never starts with widget references.
	/// </summary>
	public GameScreenLayout(App.Toolkit.GuiManager sys, App.Screens2.ScreenContext sol) : base( sys, sol )
	{
		this.ActiveProfile = null;

		A();

		// With a null context Attach is skipped, and Session keeps whatever value the base
		// constructor left in it.
		if( sol != null )
		{
			Attach( sol );
		}
		// After a successful Attach this repeats the copy Attach already made. For a null context
		// it is the only place ActiveProfile can be set, and only if the base already supplied a
		// Session.
		if( this.Session != null )
		{
			this.ActiveProfile = this.Session.Profile;
		}
	}
	/// <summary>
	/// Runs the same sequence as the other constructor, but through the base overload that takes no
	/// GUI manager.
	/// </summary>
	public GameScreenLayout(App.Screens2.ScreenContext sol) : base( sol )
	{
		this.ActiveProfile = null;

		A();

		if( sol != null )
		{
			Attach( sol );
		}
		if( this.Session != null )
		{
			this.ActiveProfile = this.Session.Profile;
		}
	}
	
	/// <summary>
	/// Precondition: both sol and its session must be non-null. The assert is the only check, and
	/// the lines after it read sol and the session with no further null tests.
	/// </summary>
	public void Attach(App.Screens2.ScreenContext sol)
	{
		Core.Log.Assert( sol != null && sol.GetSession() != null, Resources.StringTable.Text29() );
		
		// base.Attach runs before Session is assigned here, so the session taken from sol replaces
		// anything the base set. Attaching a second context replaces both Session and
		// ActiveProfile.
		base.Attach( sol );

		this.Session = sol.GetSession();
		this.ActiveProfile = this.Session.Profile;
	}
	
	/// <summary>
	/// Asserts only that sol is non-null. Attach then asserts that a session is present, and the
	/// screen is handed to sol.Run only after Session and ActiveProfile are in place.
	/// </summary>
	public bool AttachAndRun(App.Screens2.ScreenContext sol, App.Toolkit.InputEvent szn)
	{
		Core.Log.Assert( sol != null, Resources.StringTable.Text29() );

		Attach( sol );

		// The bool from sol.Run is passed back unchanged.
		return sol.Run( szn, this ); 
	}
	
	/// <summary>
	/// Empty in this class, as are the two overrides below it.
	/// </summary>
	public override void A(object par)
	{
	}
	
	public override void a()
	{ 
	}
	
	public override void A(App.Toolkit.Message e)
	{
	}
	
	/// <summary>
	/// Returns false for every widget and request, because this class handles none of them itself.
	/// </summary>
	public override bool A(App.Toolkit.Widget wid, App.Toolkit.Widget.PendingRequest evt)
	{
		return false;
	}
	
	/// <summary>
	/// Returns true whenever BuildRoot produces a workspace. That does not mean the panel or its
	/// widgets were built, because BuildRoot ignores BuildPanel's result.
	/// </summary>
	public override bool A(App.Toolkit.GuiManager sys)
	{
		if( sys == null )
		{
			Core.Log.Error( Resources.StringTable.GuiManagerMissingText() );
			
			return false;
		}
		
		// Passes the manager's own view factory. If that factory is null, BuildRoot asks the
		// manager for it again and logs ViewFactoryMissingText when it is still null.
		if( this.BuildRoot(sys,sys.GetViewFactory()) == null )
		{
			return false;
		}
		
		return true;
	}

	/// <summary>
	/// Creates the screen's workspace, using nav when it is given and otherwise the manager's
	/// factory, then fills it through BuildPanel. Returns null only when sys, the factory or the
	/// workspace is missing.
	/// </summary>
	public App.Toolkit.Workspace BuildRoot(App.Toolkit.GuiManager sys, App.Toolkit.ViewFactory nav)
	{
		// Cleared first, so every early return leaves Root null instead of pointing at an earlier
		// workspace.
		this.Root = null;

		if( sys == null )
		{
			Core.Log.Error( Resources.StringTable.GuiManagerMissingText() );
			
			return null;
		}
		
		App.Toolkit.ViewFactory nav2;

		// A caller-supplied factory takes precedence. The manager is queried only when nav is
		// null.
		if( nav != null )
		{
			nav2 = nav;
		}
		else
		{
			nav2 = sys.GetViewFactory();

			if( nav2 == null )
			{
				Core.Log.Error( Resources.StringTable.ViewFactoryMissingText() );

				return null;
			}
		}

		App.Toolkit.Workspace canvas = nav2.CreateWorkspace( Resources.StringTable.GetString6086() );

		if( canvas != null )
		{
			bool canvasDone = false;
			
			// The manager's layout is applied first, but BuildPanel then sets Desktop. For
			// example, a manager reporting PhonePortrait gives a workspace set to PhonePortrait
			// and then to Desktop.
			canvas.SetLayout( sys.GetLayout() );
			
			// Both branches call BuildPanel, so Desktop and every other layout get the same panel.
			// canvasDone only stops the second call once the first has run.
			if( sys.GetLayout() == Core.DeviceProfile.Layout.Desktop )
			{
				// BuildPanel's return value is not checked, so Root below is set even if AddPanel
				// failed and Panel is null.
				this.BuildPanel( canvas );

				canvasDone = true;
			}
			if( canvasDone == false )
			{
				this.BuildPanel( canvas );
				
				canvasDone = true;
			}
		}
		else
		{
			Core.Log.Error( Resources.StringTable.GetString6087() );

			return null;
		}

		// Root is assigned only once a workspace exists. The same object is returned to
		// A(GuiManager).
		this.Root = canvas;

		return canvas;
	}
	
	public App.Toolkit.Workspace Root;


	/// <summary>
	/// Rebuilds the widgets on an existing panel without creating a new one. Every layout value
	/// leads to the same BuildControls call, and the method returns true for any non-null root even
	/// when BuildControls returns false, because that result is dropped.
	/// </summary>
	public bool ApplyLayout(Core.DeviceProfile.Layout x, App.Screens2.Panel root)
	{
		if( root == null )
		{
			// A null root is reported and gives false without calling BuildControls, so the widget
			// fields keep their current values.
			Core.Log.Report( (Core.Log.LogEntry)null );
			
			return false;
		}
		
		bool bDone = false;
		
		if( x == Core.DeviceProfile.Layout.Desktop )
		{
			this.BuildControls( root );

			bDone = true;
		}
		if( bDone == false )
		{
			this.BuildControls( root );

			bDone = true;
		}
		
		return bDone;
	}



	/// <summary>
	/// Set by BuildPanel. It stays null if AddPanel fails, and A() clears it.
	/// </summary>
	public App.Screens2.Panel Panel;
	

	/// <summary>
	/// Creates the single root panel with fixed options, applies a fixed look, builds the widgets
	/// on it and links it back to this screen. Returns null only when AddPanel fails.
	/// </summary>
	public App.Screens2.Panel BuildPanel(App.Toolkit.Workspace canvas)
	{
		this.Panel = null;

		// Fixed option values shared with no other method. The struct is passed by ref, so
		// AddPanel may change this local copy, which is discarded afterwards.
		App.Screens2.Panel.PageOptions bms = new App.Screens2.Panel.PageOptions
		{
			BIX = App.Screens2.Panel.PageKind.Standard,
			BIx = 0.0f,
			BIY = 0.0f,
			BIy = 640.0f,
			BIZ = 480.0f,
			BIz = App.Screens2.Panel.PageMode.Normal,
			BiA = false,
			Bia = false,
			BiB = false,
			BiC = Resources.StringTable.ButtonStyleText(),
			BiF = null,
			BiG = null,
			Bic = Resources.StringTable.ButtonStyleText(),
			BiD = Resources.StringTable.PanelFontText(),
			Bib = null,
			Bie = null,
			Bif = null,
			Big = null,
			BiH = null,
			Bih = null,
		};

		// Overrides the layout that BuildRoot copied from the manager, so the workspace ends up
		// set to Desktop whatever the device reports.
		canvas.SetLayout( Core.DeviceProfile.Layout.Desktop );
		
		// The panel name comes from the same string-table entry that every HudBarLayout panel
		// builder uses.
		this.Panel = canvas.AddPanel( Resources.StringTable.RootPanelNameText(), ref bms );

		if( this.Panel == null )
		{
			Core.Log.Error( Resources.StringTable.PanelCreateFailedText() );
			
			return null;
		}

		// Fixed baseline for the panel: all four colour components 1.0, scale 1.0 on both axes,
		// left alignment and zero offset.
		this.Panel.SetColour( 1.0f, 1.0f, 1.0f, 1.0f );
		
		this.Panel.SetScale( 1.0f, 1.0f );

		this.Panel.SetAlign( App.Sessions.TextBlock.HorizontalAlign.Left );
		
		this.Panel.SetOffset( 0.0f, 0.0f );
		
		// A widget failure is logged but does not stop the method. The caller still receives the
		// panel holding whichever widgets were created.
		if( this.BuildControls(this.Panel) == false )
		{
			Core.Log.Error( Resources.StringTable.ControlsCreateFailedText() );
		}
		
		// Runs after the controls, even when they failed, so the panel is always linked to this
		// screen once it exists.
		this.Panel.SetScreen( this );

		return this.Panel;
	}
	
	/// <summary>
	/// Creates the fifteen widgets in turn. A failure on one does not stop the ones after it: its
	/// field stays null, bOk becomes false, and one summary error is logged at the end.
	/// </summary>
	public bool BuildControls(App.Screens2.Panel root)
	{
		// Clearing every field first means a rebuild on a different root drops the references to
		// widgets on the earlier one. A null root then leaves all fifteen fields null.
		this.HeroImage = null;
		this.TitleLabel = null;
		this.FirstOptionButton = null;
		this.SecondOptionButton = null;
		this.ThirdOptionButton = null;
		this.FourthOptionButton = null;
		this.FifthOptionButton = null;
		this.SixthOptionButton = null;
		this.SeventhOptionButton = null;
		this.EighthOptionButton = null;
		this.NinthOptionButton = null;
		this.TenthOptionButton = null;
		this.EleventhOptionButton = null;
		this.PopupPanel = null;
		this.PopupCalloutButton = null;

		if( root == null )
		{
			Core.Log.Error( Resources.StringTable.PanelMissingText() );

			return false;
		}

		bool bOk = true;

		// Uses CommandCode.Two and the image style, as do PopupPanel and PopupCalloutButton. The
		// title and the eleven option widgets use CommandCode.One.
		this.HeroImage = root.GetWidgets().AddTextBox( Resources.StringTable.GetString6088(), App.Toolkit.Widget.CommandCode.Two, Resources.StringTable.ImageStyleText(), Resources.StringTable.Text29(), 250.0f, 67.5f, 360.0f, 345.0f );
		
		if( this.HeroImage != null )
		{
			this.HeroImage.SetFont( Resources.StringTable.FontNameText() );
			
			// Alpha 0.7 and scale 0.9 match the option widgets. TitleLabel and PopupCalloutButton
			// use alpha 0.8 instead.
			this.HeroImage.SetColour( 1.0f, 1.0f, 1.0f, 0.7f );
			this.HeroImage.SetScale( 0.9f, 0.9f );
			this.HeroImage.SetAlign( App.Sessions.TextBlock.HorizontalAlign.Center );
		}
		else
		{
			bOk = false;
		}
		
		// Uses the title style. This widget and the eleven option widgets share 30.0 and 190.0 as
		// their first and third numbers.
		this.TitleLabel = root.GetWidgets().AddTextBox( Resources.StringTable.TitleLabelNameText(), App.Toolkit.Widget.CommandCode.One, Resources.StringTable.TitleStyleText(), Resources.StringTable.Text29(), 30.0f, 24.0f, 190.0f, 50.0f );
		
		if( this.TitleLabel != null )
		{
			this.TitleLabel.SetFont( Resources.StringTable.FontNameText() );
			
			this.TitleLabel.SetColour( 1.0f, 1.0f, 1.0f, 0.8f );
			this.TitleLabel.SetScale( 1.0f, 1.0f );
			this.TitleLabel.SetAlign( App.Sessions.TextBlock.HorizontalAlign.Center );
		}
		else
		{
			bOk = false;
		}

		// The same string is passed as both the first and the fourth argument. Only the seventh,
		// eighth and ninth widgets take those two from separate string-table entries.
		this.FirstOptionButton = root.GetWidgets().AddTextBox( Resources.StringTable.FirstOptionText(), App.Toolkit.Widget.CommandCode.One, Resources.StringTable.OptionStyleText(), Resources.StringTable.FirstOptionText(), 30.0f, 90.0f, 190.0f, 27.0f );
		
		if( this.FirstOptionButton != null )
		{
			this.FirstOptionButton.SetFont( Resources.StringTable.FontNameText() );
			
			this.FirstOptionButton.SetColour( 1.0f, 1.0f, 1.0f, 0.7f );
			this.FirstOptionButton.SetScale( 0.9f, 0.9f );
			this.FirstOptionButton.SetAlign( App.Sessions.TextBlock.HorizontalAlign.Center );

			// Every option widget except the ninth is given a tooltip.
			this.FirstOptionButton.SetTooltip( Resources.StringTable.GetString6089() );
		}
		else
		{
			bOk = false;
		}
		
		// The second numbers of the option widgets step by 33.9, starting at 90.0: 90.0, 123.9,
		// 157.8, 191.7 and so on. Keep that step when inserting a widget.
		this.SecondOptionButton = root.GetWidgets().AddTextBox( Resources.StringTable.SecondOptionText(), App.Toolkit.Widget.CommandCode.One, Resources.StringTable.OptionStyleText(), Resources.StringTable.SecondOptionText(), 30.0f, 123.9f, 190.0f, 27.0f );
		
		if( this.SecondOptionButton != null )
		{
			this.SecondOptionButton.SetFont( Resources.StringTable.FontNameText() );
			
			this.SecondOptionButton.SetColour( 1.0f, 1.0f, 1.0f, 0.7f );
			this.SecondOptionButton.SetScale( 0.9f, 0.9f );
			this.SecondOptionButton.SetAlign( App.Sessions.TextBlock.HorizontalAlign.Center );

			this.SecondOptionButton.SetTooltip( Resources.StringTable.SecondOptionHintText() );
		}
		else
		{
			bOk = false;
		}
		
		this.ThirdOptionButton = root.GetWidgets().AddTextBox( Resources.StringTable.ThirdOptionText(), App.Toolkit.Widget.CommandCode.One, Resources.StringTable.OptionStyleText(), Resources.StringTable.ThirdOptionText(), 30.0f, 157.8f, 190.0f, 27.0f );
		
		if( this.ThirdOptionButton != null )
		{
			this.ThirdOptionButton.SetFont( Resources.StringTable.FontNameText() );
			
			this.ThirdOptionButton.SetColour( 1.0f, 1.0f, 1.0f, 0.7f );
			this.ThirdOptionButton.SetScale( 0.9f, 0.9f );
			this.ThirdOptionButton.SetAlign( App.Sessions.TextBlock.HorizontalAlign.Center );

			this.ThirdOptionButton.SetTooltip( Resources.StringTable.ThirdOptionHintText() );
		}
		else
		{
			bOk = false;
		}
		
		this.FourthOptionButton = root.GetWidgets().AddTextBox( Resources.StringTable.FourthOptionText(), App.Toolkit.Widget.CommandCode.One, Resources.StringTable.OptionStyleText(), Resources.StringTable.FourthOptionText(), 30.0f, 191.7f, 190.0f, 27.0f );
		
		if( this.FourthOptionButton != null )
		{
			this.FourthOptionButton.SetFont( Resources.StringTable.FontNameText() );
			
			this.FourthOptionButton.SetColour( 1.0f, 1.0f, 1.0f, 0.7f );
			this.FourthOptionButton.SetScale( 0.9f, 0.9f );
			this.FourthOptionButton.SetAlign( App.Sessions.TextBlock.HorizontalAlign.Center );

			this.FourthOptionButton.SetTooltip( Resources.StringTable.FourthOptionHintText() );
		}
		else
		{
			bOk = false;
		}
		
		// At 361.2 this widget falls after the tenth (327.3) in that sequence. Sorted by second
		// number, the order is First, Second, Third, Fourth, Sixth, Seventh, Ninth, Tenth, Fifth,
		// Eighth, Eleventh.
		this.FifthOptionButton = root.GetWidgets().AddTextBox( Resources.StringTable.FifthOptionText(), App.Toolkit.Widget.CommandCode.One, Resources.StringTable.OptionStyleText(), Resources.StringTable.FifthOptionText(), 30.0f, 361.2f, 190.0f, 27.0f );
		
		if( this.FifthOptionButton != null )
		{
			this.FifthOptionButton.SetFont( Resources.StringTable.FontNameText() );
			
			this.FifthOptionButton.SetColour( 1.0f, 1.0f, 1.0f, 0.7f );
			this.FifthOptionButton.SetScale( 0.9f, 0.9f );
			this.FifthOptionButton.SetAlign( App.Sessions.TextBlock.HorizontalAlign.Center );

			this.FifthOptionButton.SetTooltip( Resources.StringTable.FifthOptionHintText() );
		}
		else
		{
			bOk = false;
		}
		
		// Its second number, 225.6, is the fourth widget's 191.7 plus 33.9.
		this.SixthOptionButton = root.GetWidgets().AddTextBox( Resources.StringTable.SixthOptionText(), App.Toolkit.Widget.CommandCode.One, Resources.StringTable.OptionStyleText(), Resources.StringTable.SixthOptionText(), 30.0f, 225.6f, 190.0f, 27.0f );
		
		if( this.SixthOptionButton != null )
		{
			this.SixthOptionButton.SetFont( Resources.StringTable.FontNameText() );
			
			this.SixthOptionButton.SetColour( 1.0f, 1.0f, 1.0f, 0.7f );
			this.SixthOptionButton.SetScale( 0.9f, 0.9f );
			this.SixthOptionButton.SetAlign( App.Sessions.TextBlock.HorizontalAlign.Center );

			this.SixthOptionButton.SetTooltip( Resources.StringTable.SixthOptionHintText() );
		}
		else
		{
			bOk = false;
		}
		
		this.SeventhOptionButton = root.GetWidgets().AddTextBox( Resources.StringTable.SeventhOptionNameText(), App.Toolkit.Widget.CommandCode.One, Resources.StringTable.OptionStyleText(), Resources.StringTable.SeventhOptionText(), 30.0f, 259.5f, 190.0f, 27.0f );
		
		if( this.SeventhOptionButton != null )
		{
			this.SeventhOptionButton.SetFont( Resources.StringTable.FontNameText() );
			
			this.SeventhOptionButton.SetColour( 1.0f, 1.0f, 1.0f, 0.7f );
			this.SeventhOptionButton.SetScale( 0.9f, 0.9f );
			this.SeventhOptionButton.SetAlign( App.Sessions.TextBlock.HorizontalAlign.Center );

			this.SeventhOptionButton.SetTooltip( Resources.StringTable.SeventhOptionHintText() );
		}
		else
		{
			bOk = false;
		}
		
		this.EighthOptionButton = root.GetWidgets().AddTextBox( Resources.StringTable.EighthOptionNameText(), App.Toolkit.Widget.CommandCode.One, Resources.StringTable.OptionStyleText(), Resources.StringTable.EighthOptionText(), 30.0f, 395.1f, 190.0f, 27.0f );
		
		if( this.EighthOptionButton != null )
		{
			this.EighthOptionButton.SetFont( Resources.StringTable.FontNameText() );
			
			this.EighthOptionButton.SetColour( 1.0f, 1.0f, 1.0f, 0.7f );
			this.EighthOptionButton.SetScale( 0.9f, 0.9f );
			this.EighthOptionButton.SetAlign( App.Sessions.TextBlock.HorizontalAlign.Center );

			this.EighthOptionButton.SetTooltip( Resources.StringTable.EighthOptionHintText() );
		}
		else
		{
			bOk = false;
		}
		
		// This is the only option widget with no SetTooltip call.
		this.NinthOptionButton = root.GetWidgets().AddTextBox( Resources.StringTable.NinthOptionNameText(), App.Toolkit.Widget.CommandCode.One, Resources.StringTable.OptionStyleText(), Resources.StringTable.NinthOptionText(), 30.0f, 293.4f, 190.0f, 27.0f );
		
		if( this.NinthOptionButton != null )
		{
			this.NinthOptionButton.SetFont( Resources.StringTable.FontNameText() );
			
			this.NinthOptionButton.SetColour( 1.0f, 1.0f, 1.0f, 0.7f );
			this.NinthOptionButton.SetScale( 0.9f, 0.9f );
			this.NinthOptionButton.SetAlign( App.Sessions.TextBlock.HorizontalAlign.Center );
		}
		else
		{
			bOk = false;
		}
		
		this.TenthOptionButton = root.GetWidgets().AddTextBox( Resources.StringTable.TenthOptionText(), App.Toolkit.Widget.CommandCode.One, Resources.StringTable.OptionStyleText(), Resources.StringTable.TenthOptionText(), 30.0f, 327.3f, 190.0f, 27.0f );
		
		if( this.TenthOptionButton != null )
		{
			this.TenthOptionButton.SetFont( Resources.StringTable.FontNameText() );
			
			this.TenthOptionButton.SetColour( 1.0f, 1.0f, 1.0f, 0.7f );
			this.TenthOptionButton.SetScale( 0.9f, 0.9f );
			this.TenthOptionButton.SetAlign( App.Sessions.TextBlock.HorizontalAlign.Center );

			this.TenthOptionButton.SetTooltip( Resources.StringTable.TenthOptionHintText() );
		}
		else
		{
			bOk = false;
		}
		
		// 429.0 is the eighth widget's 395.1 plus 33.9, the last step in the sequence.
		this.EleventhOptionButton = root.GetWidgets().AddTextBox( Resources.StringTable.EleventhOptionText(), App.Toolkit.Widget.CommandCode.One, Resources.StringTable.OptionStyleText(), Resources.StringTable.EleventhOptionText(), 30.0f, 429.0f, 190.0f, 27.0f );
		
		if( this.EleventhOptionButton != null )
		{
			this.EleventhOptionButton.SetFont( Resources.StringTable.FontNameText() );
			
			this.EleventhOptionButton.SetColour( 1.0f, 1.0f, 1.0f, 0.7f );
			this.EleventhOptionButton.SetScale( 0.9f, 0.9f );
			this.EleventhOptionButton.SetAlign( App.Sessions.TextBlock.HorizontalAlign.Center );

			this.EleventhOptionButton.SetTooltip( Resources.StringTable.EleventhOptionHintText() );
		}
		else
		{
			bOk = false;
		}

		// Shares its first and third numbers (260.0 and 340.0) with PopupCalloutButton below.
		this.PopupPanel = root.GetWidgets().AddTextBox( Resources.StringTable.GetString6090(), App.Toolkit.Widget.CommandCode.Two, Resources.StringTable.ImageStyleText(), Resources.StringTable.Text29(), 260.0f, 170.0f, 340.0f, 200.0f );
		
		if( this.PopupPanel != null )
		{
			this.PopupPanel.SetFont( Resources.StringTable.FontNameText() );
			
			this.PopupPanel.SetColour( 1.0f, 1.0f, 1.0f, 0.7f );
			this.PopupPanel.SetScale( 0.9f, 0.9f );
			this.PopupPanel.SetAlign( App.Sessions.TextBlock.HorizontalAlign.Center );
		}
		else
		{
			bOk = false;
		}
		
		// The callout's second number plus its fourth is 135.0 + 35.0 = 170.0, which equals
		// PopupPanel's second number. Its scale of 1.6 is the largest on the screen.
		this.PopupCalloutButton = root.GetWidgets().AddTextBox( Resources.StringTable.PopupCalloutNameText(), App.Toolkit.Widget.CommandCode.Two, Resources.StringTable.ImageStyleText(), Resources.StringTable.PopupCalloutText(), 260.0f, 135.0f, 340.0f, 35.0f );
		
		if( this.PopupCalloutButton != null )
		{
			this.PopupCalloutButton.SetFont( Resources.StringTable.FontNameText() );
			
			this.PopupCalloutButton.SetColour( 1.0f, 1.0f, 1.0f, 0.8f );
			this.PopupCalloutButton.SetScale( 1.6f, 1.6f );
			this.PopupCalloutButton.SetAlign( App.Sessions.TextBlock.HorizontalAlign.Center );
		}
		else
		{
			bOk = false;
		}
		
		// A single summary error covers every failure. The widgets that failed are not named.
		if( bOk == false )
		{
			Core.Log.Error( Resources.StringTable.WidgetsFailedText() );
			
			return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// Public references to the widgets built on the current panel. Each is null until
	/// BuildControls creates it, and A() and every BuildControls call clear them.
	/// </summary>
	public App.Toolkit.Widget HeroImage;
	public App.Toolkit.Widget TitleLabel;
	public App.Toolkit.Widget FirstOptionButton;
	public App.Toolkit.Widget SecondOptionButton;
	public App.Toolkit.Widget ThirdOptionButton;
	public App.Toolkit.Widget FourthOptionButton;
	public App.Toolkit.Widget FifthOptionButton;
	public App.Toolkit.Widget SixthOptionButton;
	public App.Toolkit.Widget SeventhOptionButton;
	public App.Toolkit.Widget EighthOptionButton;
	public App.Toolkit.Widget NinthOptionButton;
	public App.Toolkit.Widget TenthOptionButton;
	public App.Toolkit.Widget EleventhOptionButton;
	public App.Toolkit.Widget PopupPanel;
	public App.Toolkit.Widget PopupCalloutButton;


	/// <summary>
	/// Clears Root, Panel and all fifteen widget fields, but leaves Session and ActiveProfile
	/// unchanged. The constructors call it before attaching.
	/// </summary>
	public override void A()
	{
		this.Root = null;
		this.Panel = null;
		this.HeroImage = null;
		this.TitleLabel = null;
		this.FirstOptionButton = null;
		this.SecondOptionButton = null;
		this.ThirdOptionButton = null;
		this.FourthOptionButton = null;
		this.FifthOptionButton = null;
		this.SixthOptionButton = null;
		this.SeventhOptionButton = null;
		this.EighthOptionButton = null;
		this.NinthOptionButton = null;
		this.TenthOptionButton = null;
		this.EleventhOptionButton = null;
		this.PopupPanel = null;
		this.PopupCalloutButton = null;
	}
}

#endregion



#region HudBarLayout

/// <summary>
/// Four-widget bar screen with one panel builder and one controls builder for each device layout.
/// All four builders write the same Panel and widget fields.
/// </summary>
public class HudBarLayout : App.Toolkit.ScreenBase
{
	/// <summary>
	/// Null until an attached context supplies a session, set the same way as in GameScreenLayout.
	/// </summary>
	public Core.DeviceProfile ActiveProfile;

	/// <summary>
	/// Clears all references through A() before attaching. With a null context ActiveProfile comes
	/// from the base's Session, if the base set one.
	/// </summary>
	public HudBarLayout(App.Toolkit.GuiManager sys, App.Screens2.ScreenContext sol) : base( sys, sol )
	{
		this.ActiveProfile = null;

		A();

		if( sol != null )
		{
			Attach( sol );
		}
		if( this.Session != null )
		{
			this.ActiveProfile = this.Session.Profile;
		}
	}
	/// <summary>
	/// Same sequence as the constructor above, through the base overload that takes no GUI manager.
	/// </summary>
	public HudBarLayout(App.Screens2.ScreenContext sol) : base( sol )
	{
		this.ActiveProfile = null;

		A();

		if( sol != null )
		{
			Attach( sol );
		}
		if( this.Session != null )
		{
			this.ActiveProfile = this.Session.Profile;
		}
	}
	
	/// <summary>
	/// Both sol and its session must be non-null. After the assert, nothing else checks them before
	/// they are read.
	/// </summary>
	public void Attach(App.Screens2.ScreenContext sol)
	{
		Core.Log.Assert( sol != null && sol.GetSession() != null, Resources.StringTable.Text29() );
		
		base.Attach( sol );

		this.Session = sol.GetSession();
		this.ActiveProfile = this.Session.Profile;
	}
	
	/// <summary>
	/// Attaches first so that Session and ActiveProfile are set, then returns sol.Run's result
	/// unchanged.
	/// </summary>
	public bool AttachAndRun(App.Screens2.ScreenContext sol, App.Toolkit.InputEvent szn)
	{
		Core.Log.Assert( sol != null, Resources.StringTable.Text29() );

		Attach( sol );

		return sol.Run( szn, this ); 
	}
	
	/// <summary>
	/// Empty in this class, as are the two overrides below it.
	/// </summary>
	public override void A(object par)
	{
	}
	
	public override void a()
	{ 
	}
	
	public override void A(App.Toolkit.Message e)
	{
	}
	
	/// <summary>
	/// Returns false for every widget and request.
	/// </summary>
	public override bool A(App.Toolkit.Widget wid, App.Toolkit.Widget.PendingRequest evt)
	{
		return false;
	}
	
	/// <summary>
	/// Succeeds whenever a workspace is created, whether or not the chosen panel builder succeeded.
	/// </summary>
	public override bool A(App.Toolkit.GuiManager sys)
	{
		if( sys == null )
		{
			Core.Log.Error( Resources.StringTable.GuiManagerMissingText() );
			
			return false;
		}
		
		if( this.BuildRoot(sys,sys.GetViewFactory()) == null )
		{
			return false;
		}
		
		return true;
	}

	/// <summary>
	/// Creates the hidden workspace and fills it with the panel variant that matches the manager's
	/// layout. Returns null only when sys, the factory or the workspace is missing.
	/// </summary>
	public App.Toolkit.Workspace BuildRoot(App.Toolkit.GuiManager sys, App.Toolkit.ViewFactory nav)
	{
		this.Root = null;

		if( sys == null )
		{
			Core.Log.Error( Resources.StringTable.GuiManagerMissingText() );
			
			return null;
		}
		
		App.Toolkit.ViewFactory nav2 = null;
		App.Toolkit.Workspace canvas = null;

		if( nav != null )
		{
			nav2 = nav;
		}
		else
		{
			nav2 = sys.GetViewFactory();

			if( nav2 == null )
			{
				Core.Log.Error( Resources.StringTable.ViewFactoryMissingText() );

				return null;
			}
		}

		// Uses its own workspace name and creation-failure text, both different from
		// GameScreenLayout's.
		canvas = nav2.CreateWorkspace( Resources.StringTable.GetString6091() );

		if( canvas != null )
		{
			bool canvasDone = false;
			
			// The workspace is created hidden, and nothing in this class makes it visible.
			canvas.SetVisible( false );

			// Each panel builder overwrites this with its own layout value. For the four named
			// layouts that value equals the manager's.
			canvas.SetLayout( sys.GetLayout() );
			
			// Four separate checks, each reading sys.GetLayout() afresh. Any match sets
			// canvasDone, which stops the fallback below.
			if( sys.GetLayout() == Core.DeviceProfile.Layout.PhonePortrait )
			{
				// None of the builders' return values are checked, so Root is set even when
				// AddPanel failed.
				this.BuildPortraitPanel( canvas );

				canvasDone = true;
			}
			if( sys.GetLayout() == Core.DeviceProfile.Layout.PhoneLandscape )
			{
				this.BuildLandscapePanel( canvas );

				canvasDone = true;
			}
			if( sys.GetLayout() == Core.DeviceProfile.Layout.TabletPortrait )
			{
				this.BuildTabletPortraitPanel( canvas );

				canvasDone = true;
			}
			if( sys.GetLayout() == Core.DeviceProfile.Layout.TabletLandscape )
			{
				this.BuildTabletLandscapePanel( canvas );
				
				canvasDone = true;
			}
			// Desktop and any other unmatched layout fall back to the phone-portrait panel. For
			// example, a Desktop manager gives a workspace set to Desktop and then to
			// PhonePortrait by BuildPortraitPanel.
			if( canvasDone == false )
			{
				this.BuildPortraitPanel( canvas );
				
				canvasDone = true;
			}
		}
		else
		{
			Core.Log.Error( Resources.StringTable.GetString6092() );

			return null;
		}

		this.Root = canvas;

		return canvas;
	}
	
	/// <summary>
	/// Set only at the end of BuildRoot and cleared by A().
	/// </summary>
	public App.Toolkit.Workspace Root;


	/// <summary>
	/// Shared by all four panel builders; whichever ran last owns it.
	/// </summary>
	public App.Screens2.Panel Panel;
	
	/// <summary>
	/// Phone-portrait variant. Apart from the layout value and the option numbers it follows the
	/// same steps as GameScreenLayout.BuildPanel: create, style, add widgets, link to the screen.
	/// </summary>
	public App.Screens2.Panel BuildPortraitPanel(App.Toolkit.Workspace canvas)
	{
		this.Panel = null;

		// Unlike GameScreenLayout's options, this sets the footer style. BIY plus BIZ is 457.2 +
		// 22.8 = 480.0, the same total as the phone-landscape (450.2 + 29.8) and tablet-landscape
		// (462.2 + 17.8) variants. The tablet-portrait total is 468.0 + 13.13 = 481.13.
		App.Screens2.Panel.PageOptions bms = new App.Screens2.Panel.PageOptions
		{
			BIX = App.Screens2.Panel.PageKind.Standard,
			BIx = 0.0f,
			BIY = 457.2f,
			BIy = 640.0f,
			BIZ = 22.8f,
			BIz = App.Screens2.Panel.PageMode.Normal,
			BiA = false,
			Bia = false,
			BiB = false,
			BiC = Resources.StringTable.ButtonStyleText(),
			BiF = null,
			BiG = null,
			Bic = Resources.StringTable.FooterStyleText(),
			BiD = Resources.StringTable.PanelFontText(),
			Bib = null,
			Bie = null,
			Bif = null,
			Big = null,
			BiH = null,
			Bih = null,
		};

		canvas.SetLayout( Core.DeviceProfile.Layout.PhonePortrait );

		this.Panel = canvas.AddPanel( Resources.StringTable.RootPanelNameText(), ref bms );

		if( this.Panel == null )
		{
			Core.Log.Error( Resources.StringTable.PanelCreateFailedText() );
			
			return null;
		}
		
		this.Panel.SetColour( 1.0f, 1.0f, 1.0f, 1.0f );
		
		this.Panel.SetScale( 1.0f, 1.0f );

		this.Panel.SetAlign( App.Sessions.TextBlock.HorizontalAlign.Left );
		
		this.Panel.SetOffset( 0.0f, 0.0f );
		
		// A widget failure is logged while the panel is still linked and returned.
		if( this.BuildPortraitControls(this.Panel) == false )
		{
			Core.Log.Error( Resources.StringTable.ControlsCreateFailedText() );
		}
		
		this.Panel.SetScreen( this );

		return this.Panel;
	}
	
	/// <summary>
	/// Creates the same four widgets as the other three controls builders, with the same name and
	/// text strings, so only the numbers and scales differ between variants.
	/// </summary>
	public bool BuildPortraitControls(App.Screens2.Panel root)
	{
		// Cleared first so that a failed or partial rebuild cannot leave references from another
		// variant's build.
		this.TitleLabel = null;
		this.SubtitleLabel = null;
		this.ValueLabel = null;
		this.FooterCloseButton = null;

		if( root == null )
		{
			Core.Log.Error( Resources.StringTable.PanelMissingText() );

			return false;
		}

		bool bOk = true;

		// Title and footer use CommandCode.One and the two middle widgets use CommandCode.Two, in
		// all four variants. Alignment runs left, centre, centre, right.
		this.TitleLabel = root.GetWidgets().AddTextBox( Resources.StringTable.GetString6093(), App.Toolkit.Widget.CommandCode.One, Resources.StringTable.ButtonStyleText(), Resources.StringTable.GetString6094(), 2.2f, 1.0f, 155.0f, 19.09f );
		
		if( this.TitleLabel != null )
		{
			this.TitleLabel.SetFont( Resources.StringTable.FontNameText() );
			
			this.TitleLabel.SetColour( 1.0f, 1.0f, 1.0f, 0.7f );
			this.TitleLabel.SetScale( 0.9f, 0.95f );
			this.TitleLabel.SetAlign( App.Sessions.TextBlock.HorizontalAlign.Left );
		}
		else
		{
			bOk = false;
		}
		
		this.SubtitleLabel = root.GetWidgets().AddTextBox( Resources.StringTable.SubtitleLabelNameText(), App.Toolkit.Widget.CommandCode.Two, Resources.StringTable.ButtonStyleText(), Resources.StringTable.SubtitleLabelText(), 160.0f, 1.0f, 130.0f, 19.09f );
		
		if( this.SubtitleLabel != null )
		{
			this.SubtitleLabel.SetFont( Resources.StringTable.FontNameText() );
			
			this.SubtitleLabel.SetColour( 1.0f, 1.0f, 1.0f, 0.7f );
			this.SubtitleLabel.SetScale( 0.9f, 0.95f );
			this.SubtitleLabel.SetAlign( App.Sessions.TextBlock.HorizontalAlign.Center );
		}
		else
		{
			bOk = false;
		}
		
		this.ValueLabel = root.GetWidgets().AddTextBox( Resources.StringTable.ValueLabelNameText(), App.Toolkit.Widget.CommandCode.Two, Resources.StringTable.ButtonStyleText(), Resources.StringTable.GetString6095(), 350.0f, 2.0f, 130.0f, 18.09f );
		
		if( this.ValueLabel != null )
		{
			this.ValueLabel.SetFont( Resources.StringTable.FontNameText() );
			
			this.ValueLabel.SetColour( 1.0f, 1.0f, 1.0f, 0.7f );
			this.ValueLabel.SetScale( 0.9f, 0.95f );
			this.ValueLabel.SetAlign( App.Sessions.TextBlock.HorizontalAlign.Center );
		}
		else
		{
			bOk = false;
		}
		
		// The first number plus the third is 483.0 + 155.0 = 638.0. Every variant keeps this total
		// for FooterCloseButton.
		this.FooterCloseButton = root.GetWidgets().AddTextBox( Resources.StringTable.GetString6096(), App.Toolkit.Widget.CommandCode.One, Resources.StringTable.ButtonStyleText(), Resources.StringTable.FooterCloseText(), 483.0f, 1.0f, 155.0f, 19.09f );
		
		if( this.FooterCloseButton != null )
		{
			this.FooterCloseButton.SetFont( Resources.StringTable.FontNameText() );
			
			this.FooterCloseButton.SetColour( 1.0f, 1.0f, 1.0f, 0.7f );
			this.FooterCloseButton.SetScale( 0.9f, 0.95f );
			this.FooterCloseButton.SetAlign( App.Sessions.TextBlock.HorizontalAlign.Right );
		}
		else
		{
			bOk = false;
		}

		// One summary error for any failed widget, as in GameScreenLayout.
		if( bOk == false )
		{
			Core.Log.Error( Resources.StringTable.WidgetsFailedText() );
			
			return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// Shared by all four controls builders and cleared by A(). They refer to the widgets of
	/// whichever variant was built last.
	/// </summary>
	public App.Toolkit.Widget TitleLabel;
	public App.Toolkit.Widget SubtitleLabel;
	public App.Toolkit.Widget ValueLabel;
	public App.Toolkit.Widget FooterCloseButton;
	

	/// <summary>
	/// Phone-landscape variant of the panel builder. It differs from the portrait one only in its
	/// option numbers, its layout value and the controls builder it calls.
	/// </summary>
	public App.Screens2.Panel BuildLandscapePanel(App.Toolkit.Workspace canvas)
	{
		this.Panel = null;

		App.Screens2.Panel.PageOptions bms = new App.Screens2.Panel.PageOptions
		{
			BIX = App.Screens2.Panel.PageKind.Standard,
			BIx = 0.0f,
			BIY = 450.2f,
			BIy = 640.0f,
			BIZ = 29.8f,
			BIz = App.Screens2.Panel.PageMode.Normal,
			BiA = false,
			Bia = false,
			BiB = false,
			BiC = Resources.StringTable.ButtonStyleText(),
			BiF = null,
			BiG = null,
			Bic = Resources.StringTable.FooterStyleText(),
			BiD = Resources.StringTable.PanelFontText(),
			Bib = null,
			Bie = null,
			Bif = null,
			Big = null,
			BiH = null,
			Bih = null,
		};

		canvas.SetLayout( Core.DeviceProfile.Layout.PhoneLandscape );

		this.Panel = canvas.AddPanel( Resources.StringTable.RootPanelNameText(), ref bms );

		if( this.Panel == null )
		{
			Core.Log.Error( Resources.StringTable.PanelCreateFailedText() );
			
			return null;
		}
		
		this.Panel.SetColour( 1.0f, 1.0f, 1.0f, 1.0f );
		
		this.Panel.SetScale( 1.0f, 1.0f );

		this.Panel.SetAlign( App.Sessions.TextBlock.HorizontalAlign.Left );
		
		this.Panel.SetOffset( 0.0f, 0.0f );
		
		if( this.BuildLandscapeControls(this.Panel) == false )
		{
			Core.Log.Error( Resources.StringTable.ControlsCreateFailedText() );
		}
		
		this.Panel.SetScreen( this );

		return this.Panel;
	}
	
	/// <summary>
	/// Same four widgets as the portrait builder, each with 1.71 as the second number and 140.0 as
	/// the third, apart from ValueLabel's fourth number of 24.40.
	/// </summary>
	public bool BuildLandscapeControls(App.Screens2.Panel root)
	{
		this.TitleLabel = null;
		this.SubtitleLabel = null;
		this.ValueLabel = null;
		this.FooterCloseButton = null;

		if( root == null )
		{
			Core.Log.Error( Resources.StringTable.PanelMissingText() );

			return false;
		}

		bool bOk = true;

		// The first numbers run 2.2, 150.0, 350.0 and 498.0 across the four widgets.
		this.TitleLabel = root.GetWidgets().AddTextBox( Resources.StringTable.GetString6093(), App.Toolkit.Widget.CommandCode.One, Resources.StringTable.ButtonStyleText(), Resources.StringTable.GetString6094(), 2.2f, 1.71f, 140.0f, 23.40f );
		
		if( this.TitleLabel != null )
		{
			this.TitleLabel.SetFont( Resources.StringTable.FontNameText() );
			
			this.TitleLabel.SetColour( 1.0f, 1.0f, 1.0f, 0.7f );
			this.TitleLabel.SetScale( 0.9f, 0.95f );
			this.TitleLabel.SetAlign( App.Sessions.TextBlock.HorizontalAlign.Left );
		}
		else
		{
			bOk = false;
		}
		
		this.SubtitleLabel = root.GetWidgets().AddTextBox( Resources.StringTable.SubtitleLabelNameText(), App.Toolkit.Widget.CommandCode.Two, Resources.StringTable.ButtonStyleText(), Resources.StringTable.SubtitleLabelText(), 150.0f, 1.71f, 140.0f, 23.40f );
		
		if( this.SubtitleLabel != null )
		{
			this.SubtitleLabel.SetFont( Resources.StringTable.FontNameText() );
			
			this.SubtitleLabel.SetColour( 1.0f, 1.0f, 1.0f, 0.7f );
			this.SubtitleLabel.SetScale( 0.9f, 0.95f );
			this.SubtitleLabel.SetAlign( App.Sessions.TextBlock.HorizontalAlign.Center );
		}
		else
		{
			bOk = false;
		}
		
		this.ValueLabel = root.GetWidgets().AddTextBox( Resources.StringTable.ValueLabelNameText(), App.Toolkit.Widget.CommandCode.Two, Resources.StringTable.ButtonStyleText(), Resources.StringTable.GetString6095(), 350.0f, 1.71f, 140.0f, 24.40f );
		
		if( this.ValueLabel != null )
		{
			this.ValueLabel.SetFont( Resources.StringTable.FontNameText() );
			
			this.ValueLabel.SetColour( 1.0f, 1.0f, 1.0f, 0.7f );
			this.ValueLabel.SetScale( 0.9f, 0.95f );
			this.ValueLabel.SetAlign( App.Sessions.TextBlock.HorizontalAlign.Center );
		}
		else
		{
			bOk = false;
		}
		
		// 498.0 + 140.0 = 638.0, the same total as in the portrait variant.
		this.FooterCloseButton = root.GetWidgets().AddTextBox( Resources.StringTable.GetString6096(), App.Toolkit.Widget.CommandCode.One, Resources.StringTable.ButtonStyleText(), Resources.StringTable.FooterCloseText(), 498.0f, 1.71f, 140.0f, 23.40f );
		
		if( this.FooterCloseButton != null )
		{
			this.FooterCloseButton.SetFont( Resources.StringTable.FontNameText() );
			
			this.FooterCloseButton.SetColour( 1.0f, 1.0f, 1.0f, 0.7f );
			this.FooterCloseButton.SetScale( 0.9f, 0.95f );
			this.FooterCloseButton.SetAlign( App.Sessions.TextBlock.HorizontalAlign.Right );
		}
		else
		{
			bOk = false;
		}

		if( bOk == false )
		{
			Core.Log.Error( Resources.StringTable.WidgetsFailedText() );
			
			return false;
		}
		
		return true;
	}
	

	
	/// <summary>
	/// Tablet-portrait variant. Its options use -4.0 and 648.0 where the other three variants use
	/// 0.0 and 640.0.
	/// </summary>
	public App.Screens2.Panel BuildTabletPortraitPanel(App.Toolkit.Workspace canvas)
	{
		this.Panel = null;

		App.Screens2.Panel.PageOptions bms = new App.Screens2.Panel.PageOptions
		{
			BIX = App.Screens2.Panel.PageKind.Standard,
			BIx = -4.0f,
			BIY = 468.0f,
			BIy = 648.0f,
			BIZ = 13.13f,
			BIz = App.Screens2.Panel.PageMode.Normal,
			BiA = false,
			Bia = false,
			BiB = false,
			BiC = Resources.StringTable.ButtonStyleText(),
			BiF = null,
			BiG = null,
			Bic = Resources.StringTable.FooterStyleText(),
			BiD = Resources.StringTable.PanelFontText(),
			Bib = null,
			Bie = null,
			Bif = null,
			Big = null,
			BiH = null,
			Bih = null,
		};

		canvas.SetLayout( Core.DeviceProfile.Layout.TabletPortrait );

		this.Panel = canvas.AddPanel( Resources.StringTable.RootPanelNameText(), ref bms );

		if( this.Panel == null )
		{
			Core.Log.Error( Resources.StringTable.PanelCreateFailedText() );
			
			return null;
		}
		
		this.Panel.SetColour( 1.0f, 1.0f, 1.0f, 1.0f );
		
		this.Panel.SetScale( 1.0f, 1.0f );

		this.Panel.SetAlign( App.Sessions.TextBlock.HorizontalAlign.Left );
		
		this.Panel.SetOffset( 0.0f, 0.0f );
		
		if( this.BuildTabletPortraitControls(this.Panel) == false )
		{
			Core.Log.Error( Resources.StringTable.ControlsCreateFailedText() );
		}
		
		this.Panel.SetScreen( this );

		return this.Panel;
	}
	
	/// <summary>
	/// Same four widgets with 139.5 as the third number. Title, subtitle and footer use 0.0 and
	/// 10.09 as their second and fourth numbers.
	/// </summary>
	public bool BuildTabletPortraitControls(App.Screens2.Panel root)
	{
		this.TitleLabel = null;
		this.SubtitleLabel = null;
		this.ValueLabel = null;
		this.FooterCloseButton = null;

		if( root == null )
		{
			Core.Log.Error( Resources.StringTable.PanelMissingText() );

			return false;
		}

		bool bOk = true;

		this.TitleLabel = root.GetWidgets().AddTextBox( Resources.StringTable.GetString6093(), App.Toolkit.Widget.CommandCode.One, Resources.StringTable.ButtonStyleText(), Resources.StringTable.GetString6094(), 2.2f, 0.0f, 139.5f, 10.09f );
		
		if( this.TitleLabel != null )
		{
			this.TitleLabel.SetFont( Resources.StringTable.FontNameText() );
			
			this.TitleLabel.SetColour( 1.0f, 1.0f, 1.0f, 0.7f );
			this.TitleLabel.SetScale( 0.9f, 0.95f );
			this.TitleLabel.SetAlign( App.Sessions.TextBlock.HorizontalAlign.Left );
		}
		else
		{
			bOk = false;
		}
		
		this.SubtitleLabel = root.GetWidgets().AddTextBox( Resources.StringTable.SubtitleLabelNameText(), App.Toolkit.Widget.CommandCode.Two, Resources.StringTable.ButtonStyleText(), Resources.StringTable.SubtitleLabelText(), 151.75f, 0.0f, 139.5f, 10.09f );
		
		if( this.SubtitleLabel != null )
		{
			this.SubtitleLabel.SetFont( Resources.StringTable.FontNameText() );
			
			this.SubtitleLabel.SetColour( 1.0f, 1.0f, 1.0f, 0.7f );
			this.SubtitleLabel.SetScale( 0.9f, 0.95f );
			this.SubtitleLabel.SetAlign( App.Sessions.TextBlock.HorizontalAlign.Center );
		}
		else
		{
			bOk = false;
		}
		
		this.ValueLabel = root.GetWidgets().AddTextBox( Resources.StringTable.ValueLabelNameText(), App.Toolkit.Widget.CommandCode.Two, Resources.StringTable.ButtonStyleText(), Resources.StringTable.GetString6095(), 356.75f, 1.0f, 139.5f, 8.09f );
		
		if( this.ValueLabel != null )
		{
			this.ValueLabel.SetFont( Resources.StringTable.FontNameText() );
			
			this.ValueLabel.SetColour( 1.0f, 1.0f, 1.0f, 0.7f );
			this.ValueLabel.SetScale( 0.9f, 0.95f );
			this.ValueLabel.SetAlign( App.Sessions.TextBlock.HorizontalAlign.Center );
		}
		else
		{
			bOk = false;
		}
		
		// 498.5 + 139.5 = 638.0, the same total as in the other variants.
		this.FooterCloseButton = root.GetWidgets().AddTextBox( Resources.StringTable.GetString6096(), App.Toolkit.Widget.CommandCode.One, Resources.StringTable.ButtonStyleText(), Resources.StringTable.FooterCloseText(), 498.5f, 0.0f, 139.5f, 10.09f );
		
		if( this.FooterCloseButton != null )
		{
			this.FooterCloseButton.SetFont( Resources.StringTable.FontNameText() );
			
			this.FooterCloseButton.SetColour( 1.0f, 1.0f, 1.0f, 0.7f );
			this.FooterCloseButton.SetScale( 0.9f, 0.95f );
			this.FooterCloseButton.SetAlign( App.Sessions.TextBlock.HorizontalAlign.Right );
		}
		else
		{
			bOk = false;
		}

		if( bOk == false )
		{
			Core.Log.Error( Resources.StringTable.WidgetsFailedText() );
			
			return false;
		}
		
		return true;
	}
	

	
	/// <summary>
	/// Tablet-landscape variant of the panel builder, set to TabletLandscape before the panel is
	/// added.
	/// </summary>
	public App.Screens2.Panel BuildTabletLandscapePanel(App.Toolkit.Workspace canvas)
	{
		this.Panel = null;

		App.Screens2.Panel.PageOptions bms = new App.Screens2.Panel.PageOptions
		{
			BIX = App.Screens2.Panel.PageKind.Standard,
			BIx = 0.0f,
			BIY = 462.2f,
			BIy = 640.0f,
			BIZ = 17.8f,
			BIz = App.Screens2.Panel.PageMode.Normal,
			BiA = false,
			Bia = false,
			BiB = false,
			BiC = Resources.StringTable.ButtonStyleText(),
			BiF = null,
			BiG = null,
			Bic = Resources.StringTable.FooterStyleText(),
			BiD = Resources.StringTable.PanelFontText(),
			Bib = null,
			Bie = null,
			Bif = null,
			Big = null,
			BiH = null,
			Bih = null,
		};

		canvas.SetLayout( Core.DeviceProfile.Layout.TabletLandscape );

		this.Panel = canvas.AddPanel( Resources.StringTable.RootPanelNameText(), ref bms );

		if( this.Panel == null )
		{
			Core.Log.Error( Resources.StringTable.PanelCreateFailedText() );
			
			return null;
		}
		
		this.Panel.SetColour( 1.0f, 1.0f, 1.0f, 1.0f );
		
		this.Panel.SetScale( 1.0f, 1.0f );

		this.Panel.SetAlign( App.Sessions.TextBlock.HorizontalAlign.Left );
		
		this.Panel.SetOffset( 0.0f, 0.0f );
		
		if( this.BuildTabletLandscapeControls(this.Panel) == false )
		{
			Core.Log.Error( Resources.StringTable.ControlsCreateFailedText() );
		}
		
		this.Panel.SetScreen( this );

		return this.Panel;
	}
	
	/// <summary>
	/// Same four widgets with 99.3 as the third number. Title, subtitle and footer are scaled 0.75
	/// by 0.90, and ValueLabel is scaled 0.9 by 0.95.
	/// </summary>
	public bool BuildTabletLandscapeControls(App.Screens2.Panel root)
	{
		this.TitleLabel = null;
		this.SubtitleLabel = null;
		this.ValueLabel = null;
		this.FooterCloseButton = null;

		if( root == null )
		{
			Core.Log.Error( Resources.StringTable.PanelMissingText() );

			return false;
		}

		bool bOk = true;

		// The first numbers run 2.2, 165.35, 375.35 and 538.7. From the subtitle onward each gap
		// is 210.0 and 163.35 in turn.
		this.TitleLabel = root.GetWidgets().AddTextBox( Resources.StringTable.GetString6093(), App.Toolkit.Widget.CommandCode.One, Resources.StringTable.ButtonStyleText(), Resources.StringTable.GetString6094(), 2.2f, 0.0f, 99.3f, 14.80f );
		
		if( this.TitleLabel != null )
		{
			this.TitleLabel.SetFont( Resources.StringTable.FontNameText() );
			
			this.TitleLabel.SetColour( 1.0f, 1.0f, 1.0f, 0.7f );
			this.TitleLabel.SetScale( 0.75f, 0.90f );
			this.TitleLabel.SetAlign( App.Sessions.TextBlock.HorizontalAlign.Left );
		}
		else
		{
			bOk = false;
		}
		
		this.SubtitleLabel = root.GetWidgets().AddTextBox( Resources.StringTable.SubtitleLabelNameText(), App.Toolkit.Widget.CommandCode.Two, Resources.StringTable.ButtonStyleText(), Resources.StringTable.SubtitleLabelText(), 165.35f, 0.0f, 99.3f, 14.8f );
		
		if( this.SubtitleLabel != null )
		{
			this.SubtitleLabel.SetFont( Resources.StringTable.FontNameText() );
			
			this.SubtitleLabel.SetColour( 1.0f, 1.0f, 1.0f, 0.7f );
			this.SubtitleLabel.SetScale( 0.75f, 0.90f );
			this.SubtitleLabel.SetAlign( App.Sessions.TextBlock.HorizontalAlign.Center );
		}
		else
		{
			bOk = false;
		}
		
		this.ValueLabel = root.GetWidgets().AddTextBox( Resources.StringTable.ValueLabelNameText(), App.Toolkit.Widget.CommandCode.Two, Resources.StringTable.ButtonStyleText(), Resources.StringTable.GetString6095(), 375.35f, 0.0f, 99.30f, 15.80f );
		
		if( this.ValueLabel != null )
		{
			this.ValueLabel.SetFont( Resources.StringTable.FontNameText() );
			
			this.ValueLabel.SetColour( 1.0f, 1.0f, 1.0f, 0.7f );
			this.ValueLabel.SetScale( 0.9f, 0.95f );
			this.ValueLabel.SetAlign( App.Sessions.TextBlock.HorizontalAlign.Center );
		}
		else
		{
			bOk = false;
		}
		
		// 538.7 + 99.3 = 638.0, the same total as in the other variants.
		this.FooterCloseButton = root.GetWidgets().AddTextBox( Resources.StringTable.GetString6096(), App.Toolkit.Widget.CommandCode.One, Resources.StringTable.ButtonStyleText(), Resources.StringTable.FooterCloseText(), 538.7f, 0.0f, 99.30f, 14.8f );
		
		if( this.FooterCloseButton != null )
		{
			this.FooterCloseButton.SetFont( Resources.StringTable.FontNameText() );
			
			this.FooterCloseButton.SetColour( 1.0f, 1.0f, 1.0f, 0.7f );
			this.FooterCloseButton.SetScale( 0.75f, 0.90f );
			this.FooterCloseButton.SetAlign( App.Sessions.TextBlock.HorizontalAlign.Right );
		}
		else
		{
			bOk = false;
		}

		if( bOk == false )
		{
			Core.Log.Error( Resources.StringTable.WidgetsFailedText() );
			
			return false;
		}
		
		return true;
	}
	

	
	/// <summary>
	/// Clears Root, Panel and the four widget fields. Session and ActiveProfile are left as they
	/// are.
	/// </summary>
	public override void A()
	{
		this.Root = null;
		this.Panel = null;
		this.TitleLabel = null;
		this.SubtitleLabel = null;
		this.ValueLabel = null;
		this.FooterCloseButton = null;
	}
}

#endregion


}
