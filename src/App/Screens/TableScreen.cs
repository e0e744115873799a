/*
 * Builds the table's screens and controllers, holds them in public fields, and exposes them
 * through asserting getters and short-name forwards. The constructor must run before
 * InitializeScreens, which registers nineteen screens under the static InputEvent ids and then
 * starts ChannelHost, MenuIds, DeckController, RecommendWrapper and SessionManager, reporting
 * failure if any step fails. Later, CheckPending polls those controllers plus the active screen
 * for readiness, and ResetAll puts them back to their starting state. OnActivated clears the
 * InputState singleton that the constructor attached the gui to.
 */
using System.Collections.Generic;
using App.Options;
using App.Screens2;
using App.Sessions;
using App.Toolkit;
using Core;
using Resources;
using HudLayout = App.Options.HudLayout;
using SidePanel = App.Sessions.ChannelHost;

namespace App.Screens
{
	/// <summary>
	/// Builds every menu and option screen for the table, registers them under fixed input events,
	/// and adds three option pages to the registry owned by MenuIds.
	/// </summary>
	public class TableScreen : ScreenContext
	{
		/// <summary>
		/// Set from the constructor's screen argument and asserted non-null; its loadingIndicator
		/// is handed to RecommendWrapper.
		/// </summary>
		private GameScreen gameScreen;
		/// <summary>
		/// Asserted non-null in the constructor. ShowMouseHelp reads user options and the table
		/// through it. Most lambdas capture the gameController parameter instead, which refers to
		/// the same object.
		/// </summary>
		private GameController controller;
		/// <summary>
		/// Typed with the full App.Options name because the gameScreen field's GameScreen resolves
		/// to a different type inside this namespace.
		/// </summary>
		public App.Options.GameScreen MainMenuWindow;
		/// <summary>
		/// Each field from here to SessionManager is assigned once in the constructor. Each is
		/// public, so other code can replace it.
		/// </summary>
		public SettingsScreen SettingsScreen;
		public SelectGameScreen SelectGameScreen;
		public GraphsScreen GraphsScreen;
		public ScoreboardScreen ScoreboardScreen;
		public AwardsScreen AwardsScreen;
		public GameMenuScreen GameMenuScreen;
		public PlayScreen PlayScreen;
		public GameScene GameScene;
		public OptionsScene OptionsScene;
		public ActionPanel ActionPanel;
		public VideosScreen VideosScreen;
		public WebLauncherScreen WebLauncherScreen;
		public MessagesScreen MessagesScreen;
		public ExitScreen ExitScreen;
		/// <summary>
		/// Has no getter and is not passed to RegisterScreen; it is reached only through its
		/// MenuIds registry entry.
		/// </summary>
		public MobileOptionsScreen MobileOptionsScreen;
		public SoundOptionsScreen SoundOptionsScreen;
		public CardDeckSelector CardDeckSelector;
		public CardActivationScreen CardActivationScreen;
		public DeckSlideshow DeckSlideshow;
		public HudLayout HudLayout;
		public LobbyView LobbyView;
		public IdleScreen IdleScreen;
		public MusicBoxScreen MusicBoxScreen;
		/// <summary>
		/// The SidePanel alias names App.Sessions.ChannelHost, so the field and its type share the
		/// name ChannelHost.
		/// </summary>
		public SidePanel ChannelHost;
		/// <summary>
		/// Receives ChannelHost at construction and owns the registry that the three option pages
		/// are added to.
		/// </summary>
		public MenuIds MenuIds;
		public DeckController DeckController;
		public RecommendWrapper RecommendWrapper;
		public SessionManager SessionManager;
		/// <summary>
		/// Created first in the constructor and never reassigned, so GetDefaultHandlers needs no
		/// assertion.
		/// </summary>
		private TableScreen.DefaultHandlers defaultHandlers;

		#region Set and Get

		/// <summary>
		/// Getters of this form call Log.Assert on the field before returning it, so a screen read
		/// before the constructor has run is reported.
		/// </summary>
		public App.Options.GameScreen GetMainMenuWindow() { Log.Assert( MainMenuWindow != null, "Main menu control is null" ); return MainMenuWindow; }

		public SettingsScreen GetSettingsScreen() { Log.Assert( SettingsScreen != null, "options screen is null" ); return SettingsScreen; }

		/// <summary>
		/// Forwards to GetSettingsScreen, so it makes the same assertion.
		/// </summary>
		public SettingsScreen c() { return GetSettingsScreen(); }

		public GraphsScreen GetGraphsScreen() { Log.Assert( GraphsScreen != null, "game scoreboard widget is null" ); return GraphsScreen; }

		public ScoreboardScreen GetScoreboardScreen() { Log.Assert( ScoreboardScreen != null, "pause screen is null" ); return ScoreboardScreen; }

		public AwardsScreen GetAwardsScreen() { Log.Assert( AwardsScreen != null, "chord chart is null" ); return AwardsScreen; }

		public SelectGameScreen GetSelectGameScreen() { Log.Assert( SelectGameScreen != null, "select game screen is null" ); return SelectGameScreen; }

		public GameMenuScreen GetGameMenuScreen() { Log.Assert( GameMenuScreen != null, "game changes in game menu is null" ); return GameMenuScreen; }

		public PlayScreen GetPlayScreen() { Log.Assert( PlayScreen != null, "audio controller is null" ); return PlayScreen; }

		public GameScene GetGameScene() { Log.Assert( GameScene != null, "hint screen is null" ); return GameScene; }

		public MobileOptionsScreen GetMobileOptionsScreen() { Log.Assert( MobileOptionsScreen != null, "main store checkout screen is null" ); return MobileOptionsScreen; }

		public OptionsScene GetOptionsScene() { Log.Assert( OptionsScene != null, "buy screen is null" ); return OptionsScene; }

		public ActionPanel GetActionPanel() { Log.Assert( ActionPanel != null, "credits screen is null" ); return ActionPanel; }

		/// <summary>
		/// The new modifier hides an inherited member of the same name. A call through a
		/// ScreenContext reference still reaches the base version, not this one.
		/// </summary>
		public new ActionPanel h() { return GetActionPanel(); }

		public VideosScreen GetVideosScreen() { Log.Assert( VideosScreen != null, "techniques screen is null" ); return VideosScreen; }

		public WebLauncherScreen GetWebLauncherScreen() { Log.Assert( WebLauncherScreen != null, "web launcher screen is null" ); return WebLauncherScreen; }

		public MessagesScreen GetMessagesScreen() { Log.Assert( MessagesScreen != null, "final messages screen is null" ); return MessagesScreen; }

		public ExitScreen GetExitScreen() { Log.Assert( ExitScreen != null, "exit testament screen is null" ); return ExitScreen; }

		public CardDeckSelector GetCardDeckSelector() { Log.Assert( CardDeckSelector != null, "progress screen is null" ); return CardDeckSelector; }

		public CardActivationScreen GetCardActivationScreen() { Log.Assert( CardActivationScreen != null, "stats screen is null" ); return CardActivationScreen; }

		public DeckSlideshow GetDeckSlideshow() { Log.Assert( DeckSlideshow != null, "awards screen is null" ); return DeckSlideshow; }

		public LobbyView GetLobbyView() { Log.Assert( LobbyView != null, "goals screen is null" ); return LobbyView; }

		public MusicBoxScreen GetMusicBoxScreen() { Log.Assert( MusicBoxScreen != null, "music box screen is null" ); return MusicBoxScreen; }

		public HudLayout GetHudLayout() { Log.Assert( HudLayout != null, "language changes in game menu is null" ); return HudLayout; }

		/// <summary>
		/// Forwards to GetHudLayout and makes its assertion.
		/// </summary>
		public HudLayout m() { return GetHudLayout(); }

		/// <summary>
		/// Returns the SidePanel alias type, which is App.Sessions.ChannelHost.
		/// </summary>
		public SidePanel GetChannelHost() { Log.Assert( ChannelHost != null, "accessibility controller is null" ); return ChannelHost; }

		public MenuIds GetMenuIds() { Log.Assert( MenuIds != null, "dialog controller is null" ); return MenuIds; }

		public DeckController GetDeckController() { Log.Assert( DeckController != null, "top message board controller is null" ); return DeckController; }

		public SessionManager GetSessionManager() { Log.Assert( SessionManager != null, "keyboard controller is null" ); return SessionManager; }

		public RecommendWrapper GetRecommendWrapper() { Log.Assert( RecommendWrapper != null, "keyboard controller is null" ); return RecommendWrapper; }

		/// <summary>
		/// No assertion here; the field is set at the start of the constructor.
		/// </summary>
		public TableScreen.DefaultHandlers GetDefaultHandlers() { return defaultHandlers; }

		// The short names other parts call the getters by.
		public ScoreboardScreen d() { return GetScoreboardScreen(); }
		/// <summary>
		/// Each of these forwards to the full getter named in its body, so it makes the same
		/// assertion.
		/// </summary>
		public SelectGameScreen e() { return GetSelectGameScreen(); }
		public PlayScreen f() { return GetPlayScreen(); }
		public MobileOptionsScreen g() { return GetMobileOptionsScreen(); }
		public OptionsScene G() { return GetOptionsScene(); }
		public WebLauncherScreen i() { return GetWebLauncherScreen(); }
		public LobbyView l() { return GetLobbyView(); }
		public MusicBoxScreen L() { return GetMusicBoxScreen(); }
		public DeckController N() { return GetDeckController(); }
		/// <summary>
		/// GetMenuBar, GetSession and GetOptions are further names for the settings screen and the
		/// HUD layout. GetSession is marked new because it hides an inherited member.
		/// </summary>
		public SettingsScreen GetMenuBar() { return GetSettingsScreen(); }
		public new SettingsScreen GetSession() { return GetSettingsScreen(); }
		public HudLayout GetOptions() { return GetHudLayout(); }
		/// <summary>
		/// These three names all return the base class's GuiManager.
		/// </summary>
		public GuiManager GetBoard() { return GetGuiManager(); }
		public GuiManager GetActiveMenu() { return GetGuiManager(); }
		public GuiManager GetNavigator() { return GetGuiManager(); }

		/// <summary>
		/// The screen that shows is built again in the new layout (on leaving the splash screen;
		/// ResetAndRefresh then skips its own reopen).
		/// </summary>
		public void SetMode( sbyte mode ) { Reopen(); }
		#endregion Set and Get

		/// <summary>
		/// Construction order matters. ChannelHost must exist before MenuIds, which receives
		/// it. MenuIds must exist before DeckController, and SessionManager before RecommendWrapper, for
		/// the same reason. The three registry entries at the end need OptionsScene, MobileOptionsScreen
		/// and SoundOptionsScreen already built.
		/// </summary>
		public TableScreen( GameScreen screen, ScreenController screens, GameController gameController, GuiManager gui,
			TableHooks.CommandHandler openCallback, SidePanel.StatusCallback closeCallback )
			: base( screen, gui, false )
		{
			// The only state built without the constructor's arguments.
			defaultHandlers = new TableScreen.DefaultHandlers();
			// Attaches the gui to the shared InputState instance; OnActivated resets that same
			// instance.
			InputState.GetInstance().Attach( gui );
			gameScreen = screen;
			// The is object pattern is a plain non-null test.
			Log.Assert( gameScreen is object, StringTable.Text126() );
			controller = gameController;
			Log.Assert( controller != null, StringTable.Text5410() );

			// Every screen built in this group except MusicBoxScreen gets this as its
			// back-reference, so it can reach sibling screens through the getters above.
			MainMenuWindow = new App.Options.GameScreen( gameController, this );
			SettingsScreen = new SettingsScreen( gameController, gui, this );
			GraphsScreen = new GraphsScreen( gameController, this );
			ScoreboardScreen = new ScoreboardScreen( gameController, this );
			// AwardsScreen takes the award tracker from the display manager rather than the
			// controller itself.
			AwardsScreen = new AwardsScreen( this, gameController.GetDisplayManager().GetAwardTracker() );
			GameMenuScreen = new GameMenuScreen( gameController, this );
			SelectGameScreen = new SelectGameScreen( gameController, gui, this );
			PlayScreen = new PlayScreen( gameController, gui, this );
			GameScene = new GameScene( gameController, this );
			OptionsScene = new OptionsScene( gameController, gui, this );
			MobileOptionsScreen = new MobileOptionsScreen( gameController, gui, this );
			SoundOptionsScreen = new SoundOptionsScreen( gameController, gui, this );
			ActionPanel = new ActionPanel( gameController, this );
			VideosScreen = new VideosScreen( gameController, this );
			WebLauncherScreen = new WebLauncherScreen( gameController, this );
			MessagesScreen = new MessagesScreen( gameController, this );
			ExitScreen = new ExitScreen( gameController, this );
			CardDeckSelector = new CardDeckSelector( gameController, this );
			CardActivationScreen = new CardActivationScreen( gameController, this );
			DeckSlideshow = new DeckSlideshow( gameController, this );
			HudLayout = new HudLayout( gameController, this );
			LobbyView = new LobbyView( gameController, this );
			IdleScreen = new IdleScreen( gameController, this );
			// Built from the screen argument and a null second argument rather than from the game
			// controller.
			MusicBoxScreen = new MusicBoxScreen( screen, null, this );

			// A null openCallback stays null instead of being wrapped in a RequestHandler. The
			// caption uses ?.GetText(), so a missing phrase alias yields a null caption rather
			// than an exception.
			ChannelHost = new SidePanel( screen, screens, this, gui, openCallback != null ? new SidePanel.RequestHandler( openCallback ) : null, closeCallback,
				LanguageManager.GetPhraseAlias( StringTable.Text5411() )?.GetText(), true );

			// Device checks are read once here. notPhoneFamily feeds two arguments, while a third
			// argument calls IsPhoneFamily again.
			bool notPhoneFamily = !App.Toolkit.DeviceProfile.IsPhoneFamily();
			bool defaultMode = App.Toolkit.DeviceProfile.IsDefaultMode();
			// Many of the callbacks passed below check gameController for null first. This lets
			// MenuIds call them safely at any time, and each one falls back to a neutral result:
			// false, null or nothing. BuildHelpItems and ShowMouseHelp are passed as method
			// groups, so they run only when MenuIds invokes them.
			MenuIds = new MenuIds( screen, screens, this, gui, ChannelHost, controller.GetPersistence(), controller.GetInputRouter(),
				true, notPhoneFamily, false, !App.Toolkit.DeviceProfile.IsAlternate(), notPhoneFamily, true, defaultMode,
				!App.Toolkit.DeviceProfile.NeedsScaling(), true, !App.Toolkit.DeviceProfile.IsPhoneFamily(), true, false, true, true,
				() => gameController.GetModulesOptions(),
				() => gameController != null && gameController.GetGameState() == GameController.GameState.MainMenu,
				() => App.Toolkit.DeviceProfile.IsOverridden(),
				() => this.controller?.GetGameCore()?.Relayout( true ),
				() =>
				{
					// The false result tells the caller no panel reset took place. True means
					// ResetPanel was called.
					if( gameController == null )
						return false;
					gameController.ResetPanel();
					return true;
				},
				flag =>
				{
					// Forwards the cursor flag; does nothing when there is no controller.
					if( gameController == null )
						return;
					gameController.UpdateCursorMode( flag );
				},
				( in Engine.Dimension dimension, bool redraw ) =>
				{
					// The dimension is passed on by in reference, so it is forwarded without being
					// copied.
					if( gameController == null )
						return;
					gameController.RenderPreview( in dimension, redraw );
				},
				() => gameController?.GetInfoBar(),
				() =>
				{
					// Refreshes the menu layer with true; does nothing without a controller.
					if( gameController != null )
						gameController.RefreshMenuLayer( true );
				},
				() =>
				{
					// Returns null both when there is no controller and when no game is current.
					// Only with a current game are the light options read.
					if( gameController == null || gameController.GetCurrentGame( false ) == null )
						return null;
					return gameController.GetUserOptions( false ).LightOptions;
				},
				() =>
				{
					// Pauses game logic; does nothing without a controller.
					if( gameController != null )
						gameController.PauseLogic( true );
				},
				() => gameController?.GetPersistence(),
				null,
				BuildHelpItems,
				ShowMouseHelp );

			// DeckController gets the MenuIds built just above, together with the same input
			// router.
			DeckController = new DeckController( this, screens, MenuIds, controller.GetInputRouter(), true,
				() => gameController?.GetCards(),
				() => gameController?.GetDeckManager(),
				() => gameController?.GetDealer(),
				() =>
				{
					// Follows the same reset-and-report pattern as the MenuIds callback: false
					// without a controller, otherwise ResetPanel and true.
					if( gameController == null )
						return false;
					gameController.ResetPanel();
					return true;
				},
				() => gameController?.GetCurrentGame( true )?.GetTitle( true ),
				() => gameController?.GetCurrentGame( true )?.CountryCode,
				true, true,
				LanguageManager.GetPhraseAlias( StringTable.Text5412() )?.GetText(),
				( deck, cards ) =>
				{
					// Forwards the picked deck and cards to the controller; drops them when there
					// is no controller.
					if( gameController == null )
						return;
					gameController.HandleDeckPick( deck, cards );
				} );

			// RecommendWrapper below takes this instance, so SessionManager has to be built first.
			SessionManager = new SessionManager( this, null, controller.GetHost().loadingIndicator );
			// The screen's own loading indicator is passed in here, while SessionManager uses the
			// host's indicator.
			RecommendWrapper = new RecommendWrapper( this, SessionManager,
				() => gameController?.GetCurrentGame( true )?.GetTitle( true ),
				LoadoutManager.ItemKind.Drone, 7.84f, gameScreen.loadingIndicator, null );

			// These three entries expose OptionsScene, MobileOptionsScreen and SoundOptionsScreen through
			// MenuIds's registry. They are not passed to RegisterScreen in
			// InitializeScreens.
			MenuIds.GetRegistry( false ).Add( new MenuPanel.Entry()
			{
				Id = OptionsSceneId,
				Title = new MenuPanel.Caption( StringTable.Text1909(), StringTable.Text5413() ),
				Description = new MenuPanel.Caption( StringTable.Text5414(), StringTable.Text5415() ),
				BeforeClose = OptionsScene.OnBeforeClose,
				Show = ( (ScreenBase)OptionsScene ).Show,
				Reset = OptionsScene.a,
				Hide = ( (ScreenBase)OptionsScene ).Hide,
				Apply = OptionsScene.ApplyAndRefresh,
				Data = OptionsScene.A
			} );
			// Same shape as the OptionsScene entry. The ScreenBase casts bind Show and Hide to the
			// ScreenBase members, so any derived member that hides them with new is not the one
			// stored.
			MenuIds.GetRegistry( false ).Add( new MenuPanel.Entry()
			{
				Id = MobileOptionsScreenId,
				Title = new MenuPanel.Caption( StringTable.Text5416(), StringTable.Text5417() ),
				Description = new MenuPanel.Caption( StringTable.Text5418(), StringTable.Text5419() ),
				BeforeClose = MobileOptionsScreen.TryAllow,
				Show = ( (ScreenBase)MobileOptionsScreen ).Show,
				Reset = MobileOptionsScreen.a,
				Hide = ( (ScreenBase)MobileOptionsScreen ).Hide,
				Apply = MobileOptionsScreen.ShowTitleBarTip,
				Data = MobileOptionsScreen.A
			} );
			// Title and Description here share the same first string, unlike the two entries
			// above.
			MenuIds.GetRegistry( false ).Add( new MenuPanel.Entry()
			{
				Id = SoundOptionsScreenId,
				Title = new MenuPanel.Caption( StringTable.Text5420(), StringTable.Text5421() ),
				Description = new MenuPanel.Caption( StringTable.Text5420(), StringTable.Text5422() ),
				BeforeClose = SoundOptionsScreen.TryExit,
				Show = ( (ScreenBase)SoundOptionsScreen ).Show,
				Reset = SoundOptionsScreen.a,
				Hide = ( (ScreenBase)SoundOptionsScreen ).Hide,
				Apply = SoundOptionsScreen.CloseSoundOptions,
				Data = SoundOptionsScreen.A
			} );
		}

		/// <summary>
		/// Each step runs even after an earlier one fails, because result is only cleared and never
		/// returned early. A single failure makes the whole call return false. PlayScreen,
		/// HudLayout and the three option screens are not registered here.
		/// </summary>
		public override bool InitializeScreens()
		{
			bool result = true;
			if( !this.RegisterScreen( MainMenuWindowId, MainMenuWindow ) )
				result = false;
			if( !this.RegisterScreen( SettingsScreenId, SettingsScreen ) )
				result = false;
			if( !this.RegisterScreen( GraphsScreenId, GraphsScreen ) )
				result = false;
			if( !this.RegisterScreen( ScoreboardScreenId, ScoreboardScreen ) )
				result = false;
			if( !this.RegisterScreen( AwardsScreenId, AwardsScreen ) )
				result = false;
			if( !this.RegisterScreen( GameMenuScreenId, GameMenuScreen ) )
				result = false;
			if( !this.RegisterScreen( SelectGameScreenId, SelectGameScreen ) )
				result = false;
			if( !this.RegisterScreen( GameSceneId, GameScene ) )
				result = false;
			if( !this.RegisterScreen( ActionPanelId, ActionPanel ) )
				result = false;
			if( !this.RegisterScreen( VideosScreenId, VideosScreen ) )
				result = false;
			if( !this.RegisterScreen( WebLauncherScreenId, WebLauncherScreen ) )
				result = false;
			if( !this.RegisterScreen( MessagesScreenId, MessagesScreen ) )
				result = false;
			if( !this.RegisterScreen( ExitScreenId, ExitScreen ) )
				result = false;
			if( !this.RegisterScreen( CardDeckSelectorId, CardDeckSelector ) )
				result = false;
			if( !this.RegisterScreen( CardActivationScreenId, CardActivationScreen ) )
				result = false;
			if( !this.RegisterScreen( DeckSlideshowId, DeckSlideshow ) )
				result = false;
			if( !this.RegisterScreen( LobbyViewId, LobbyView ) )
				result = false;
			if( !this.RegisterScreen( IdleScreenId, IdleScreen ) )
				result = false;
			if( !this.RegisterScreen( MusicBoxScreenId, MusicBoxScreen ) )
				result = false;
			// Controllers start after all screens are registered. RecommendWrapper is opened
			// before SessionManager starts, which is the reverse of their construction order.
			if( !ChannelHost.RegisterChannels( true ) )
				result = false;
			if( !MenuIds.Initialize() )
				result = false;
			if( !DeckController.BindStates() )
				result = false;
			if( !RecommendWrapper.Open() )
				result = false;
			if( !SessionManager.Start() )
				result = false;
			return result;
		}

		/// <summary>
		/// Builds a new list on every call: eighteen fixed items, then DesktopItem when the device
		/// is not the alternate kind, then FinalItem. That gives 19 items or 20.
		/// </summary>
		private List<HelpDialog.HelpItem> BuildHelpItems()
		{
			List<HelpDialog.HelpItem> items = new List<HelpDialog.HelpItem>();
			items.Add( new HelpDialog.HelpItem( LanguageManager.GetPhraseAlias( StringTable.Text5423() ), StringTable.Text5424() ) );
			items.Add( new HelpDialog.HelpItem( LanguageManager.GetPhraseAlias( StringTable.Text5425() ), LanguageManager.GetPhraseAlias( StringTable.Text5426() ) ) );
			items.Add( new HelpDialog.HelpItem( LanguageManager.GetPhraseAlias( StringTable.Text5427() ), LanguageManager.GetPhraseAlias( StringTable.Text5428() ) ) );
			items.Add( new HelpDialog.HelpItem( LanguageManager.GetPhraseAlias( StringTable.Text5429() ), LanguageManager.GetPhraseAlias( StringTable.Text5430() ) ) );
			items.Add( new HelpDialog.HelpItem( LanguageManager.GetPhraseAlias( StringTable.Text5431() ), StringTable.Text5432() ) );
			items.Add( new HelpDialog.HelpItem( LanguageManager.GetPhraseAlias( StringTable.Text5433() ), StringTable.Text5434() ) );
			items.Add( new HelpDialog.HelpItem( LanguageManager.GetPhraseAlias( StringTable.Text5435() ), LanguageManager.GetPhraseAlias( StringTable.Text5436() ) ) );
			items.Add( new HelpDialog.HelpItem( LanguageManager.GetPhraseAlias( StringTable.Text5437() ), StringTable.Text5438() ) );
			items.Add( new HelpDialog.HelpItem( LanguageManager.GetPhraseAlias( StringTable.Text5439() ), StringTable.Text19() ) );
			items.Add( new HelpDialog.HelpItem( LanguageManager.GetPhraseAlias( StringTable.Text5440() ), StringTable.Text5441() ) );
			items.Add( HelpDialog.CreateItem( StringTable.Text5442() ) );
			items.Add( HelpDialog.StandardItem1() );
			items.Add( HelpDialog.StandardItem2() );
			items.Add( HelpDialog.StandardItem3() );
			items.Add( HelpDialog.StandardItem4() );
			items.Add( new HelpDialog.HelpItem( LanguageManager.GetPhraseAlias( StringTable.Text5443() ), StringTable.Text5444() ) );
			items.Add( new HelpDialog.HelpItem( LanguageManager.GetPhraseAlias( StringTable.Text5445() ), StringTable.Text5446() ) );
			items.Add( new HelpDialog.HelpItem( LanguageManager.GetPhraseAlias( StringTable.Text5447() ), StringTable.Text5448() ) );
			// Whether or not DesktopItem is added, FinalItem is always appended after it, so it
			// stays last.
			if( !App.Toolkit.DeviceProfile.IsAlternate() )
				items.Add( HelpDialog.DesktopItem() );
			items.Add( HelpDialog.FinalItem() );
			return items;
		}

		/// <summary>
		/// Puts five phrases together into one message body; the body depends on the swap-buttons
		/// option.
		/// </summary>
		private void ShowMouseHelp()
		{
			string first = LanguageManager.GetPhraseAlias( StringTable.Text5449() ).GetText();
			string second = LanguageManager.GetPhraseAlias( StringTable.Text5450() ).GetText();
			string third = LanguageManager.GetPhraseAlias( StringTable.Text5451() ).GetText();
			string fourth = LanguageManager.GetPhraseAlias( StringTable.Text5452() ).GetText();
			string fifth = LanguageManager.GetPhraseAlias( StringTable.Text5453() ).GetText();
			// This starting value is always overwritten by one of the two branches below.
			string text = StringTable.Text29();
			// Unswapped order is first, third, second, fourth, fifth. With SwapMouseButtons set,
			// third and fourth trade places, so each of the first two phrases is paired with the
			// other one.
			if( !controller.GetUserOptions( false ).Misc.SwapMouseButtons )
				text = first + StringTable.Text72() + third + StringTable.Text1188() + second + StringTable.Text72() + fourth + StringTable.Text507() + fifth;
			else
				text = first + StringTable.Text72() + fourth + StringTable.Text1188() + second + StringTable.Text72() + third + StringTable.Text507() + fifth;
			// Shown through the table with its own title phrase.
			controller.GetTable( false ).ShowMessage( LanguageManager.GetPhraseAlias( StringTable.Text5454() ).GetText(), text );
		}

		public override void OnUpdate()
		{
		}

		public override void OnScreenEntered( InputEvent s )
		{
		}

		public override void OnActivated()
		{
			// Clears the InputState singleton each time this context becomes active, so input held
			// over from another context is dropped.
			InputState.GetInstance().Reset();
		}

		public override void OnScreenLeft( InputEvent s )
		{
		}

		public override void OnDraw()
		{
		}

		/// <summary>
		/// Returns false when ChannelHost cannot start, MenuIds is not ready, DeckController cannot
		/// run its current state, or the music box is active and not ready. A controller that is
		/// null is skipped, not counted as a failure. For example, if the music box is active but
		/// not ready, the result is false even when all three controllers pass.
		/// </summary>
		public bool CheckPending()
		{
			bool result = true;
			if( ChannelHost != null && !ChannelHost.CanStart() )
				result = false;
			if( MenuIds != null && !MenuIds.IsReady() )
				result = false;
			if( DeckController != null && !DeckController.CanExecuteCurrentState() )
				result = false;
			// Only one of these three per-screen calls runs, chosen by the active screen, and none
			// of them changes the result. The music box check below is separate and can lower it.
			if( base.GetActiveScreen() == SettingsScreenId )
				this.GetSettingsScreen().Update();
			else if( base.GetActiveScreen() == LobbyViewId )
				GetLobbyView().IsVisible();
			else if( base.GetActiveScreen() == CardDeckSelectorId )
				GetCardDeckSelector().PrepareSession( false );
			if( base.GetActiveScreen() == MusicBoxScreenId && !MusicBoxScreen.IsReady() )
				result = false;
			return result;
		}

		/// <summary>
		/// The three controllers are guarded against null. The settings, lobby and deck-selector
		/// screens go through their asserting getters. The music box is closed only while it is the
		/// active screen.
		/// </summary>
		public void ResetAll()
		{
			if( ChannelHost != null )
				ChannelHost.SetKeyState();
			if( MenuIds != null )
				MenuIds.Reset();
			if( DeckController != null )
				DeckController.ReloadDeck();
			this.GetSettingsScreen().Reset();
			GetLobbyView().OnLeave();
			GetCardDeckSelector().ReleaseSession();
			if( base.GetActiveScreen() == MusicBoxScreenId )
				MusicBoxScreen.Close();
		}

		/// <summary>
		/// Static readonly fields are set before any instance is constructed, so the constructor
		/// can use the option ids and InitializeScreens can use the screen ids safely.
		/// </summary>
		public static readonly InputEvent DefaultAction = new InputEvent( StringTable.Text5455() );
		public static readonly InputEvent MainMenuWindowId = new InputEvent( StringTable.Text5456() );
		public static readonly InputEvent SettingsScreenId = new InputEvent( StringTable.Text5457() );
		public static readonly InputEvent GameMenuScreenId = new InputEvent( StringTable.Text5458() );
		public static readonly InputEvent FoldAction = new InputEvent( StringTable.Text5459() );
		public static readonly InputEvent ScoreboardScreenId = new InputEvent( StringTable.Text5460() );
		public static readonly InputEvent GraphsScreenId = new InputEvent( StringTable.Text5461() );
		public static readonly InputEvent AwardsScreenId = new InputEvent( StringTable.Text5462() );
		public static readonly InputEvent MessagesScreenId = new InputEvent( StringTable.Text5463() );
		public static readonly InputEvent SelectGameScreenId = new InputEvent( StringTable.Text5464() );
		public static readonly InputEvent ExitScreenId = new InputEvent( StringTable.Text5465() );
		public static readonly InputEvent LobbyViewId = new InputEvent( StringTable.Text5466() );
		public static readonly InputEvent IdleScreenId = new InputEvent( StringTable.Text5467() );
		public static readonly InputEvent GameSceneId = new InputEvent( StringTable.Text5468() );
		public static readonly InputEvent ActionPanelId = new InputEvent( StringTable.Text5469() );
		public static readonly InputEvent DeckSlideshowId = new InputEvent( StringTable.Text5470() );
		public static readonly InputEvent VideosScreenId = new InputEvent( StringTable.Text5471() );
		public static readonly InputEvent WebLauncherScreenId = new InputEvent( StringTable.Text5472() );
		public static readonly InputEvent StandAction = new InputEvent( StringTable.Text5473() );
		public static readonly InputEvent HitAction = new InputEvent( StringTable.Text5474() );
		public static readonly InputEvent CardDeckSelectorId = new InputEvent( StringTable.Text5475() );
		public static readonly InputEvent CardActivationScreenId = new InputEvent( StringTable.Text5476() );
		public static readonly InputEvent MusicBoxScreenId = new InputEvent( StringTable.Text5477() );
		/// <summary>
		/// These three ids are used only as registry entry ids in the constructor, not with
		/// RegisterScreen.
		/// </summary>
		public static readonly InputEvent OptionsSceneId = new InputEvent( StringTable.Text5478() );
		public static readonly InputEvent MobileOptionsScreenId = new InputEvent( StringTable.Text5479() );
		public static readonly InputEvent SoundOptionsScreenId = new InputEvent( StringTable.Text5480() );

		/// <summary>
		/// Reset has an empty body. OnError writes a null log entry and does not use its GuiManager
		/// argument.
		/// </summary>
		public class DefaultHandlers
		{
			public void Reset() { }
			public void OnError( GuiManager s )
			{
				Log.Write( (Log.LogEntry)null );
			}
		}
	}
}
