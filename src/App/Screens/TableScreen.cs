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
	/// and adds three option pages to the registry owned by RoundController.
	/// </summary>
	public class TableScreen : ScreenContext
	{
		private GameScreen gameScreen;
		private GameController controller;
		public App.Options.GameScreen BetControl;
		public SettingsScreen ChipControl;
		public SelectGameScreen DealerChip;
		public GraphsScreen HandControl;
		public ScoreboardScreen TableCards;
		public AwardsScreen SeatLayout;
		public GameMenuScreen PotDisplay;
		public PlayScreen BlindControl;
		public GameScene ShowdownView;
		public OptionsScene AnteControl;
		public ActionPanel TimerView;
		public VideosScreen RaiseControl;
		public WebLauncherScreen ChatView;
		public MessagesScreen MenuControl;
		public ExitScreen MenuButtons;
		public MobileOptionsScreen SideBetControl;
		public SoundOptionsScreen StatusView;
		public CardDeckSelector HelpView;
		public CardActivationScreen ScoreView;
		public DeckSlideshow HistoryView;
		public HudLayout TipControl;
		public LobbyView LobbyView;
		public IdleScreen ReplayView;
		public MusicBoxScreen RebuyView;
		public SidePanel SeatsPanel;
		public MenuIds RoundController;
		public DeckController TableRules;
		public RecommendWrapper Bankroll;
		public SessionManager SessionTimer;
		private TableScreen.DefaultHandlers defaultHandlers;

		#region Set and Get

		/// <summary>
		/// Each getter asserts that its screen exists, then returns it. The constructor assigns all
		/// of them, so a failed assert means the getter ran before construction finished.
		/// </summary>
		public App.Options.GameScreen GetBetControl() { Log.Assert( BetControl != null, "Main menu control is null" ); return BetControl; }

		public SettingsScreen GetChipControl() { Log.Assert( ChipControl != null, "options screen is null" ); return ChipControl; }

		public SettingsScreen c() { return GetChipControl(); }

		public GraphsScreen GetHandControl() { Log.Assert( HandControl != null, "game scoreboard widget is null" ); return HandControl; }

		public ScoreboardScreen GetTableCards() { Log.Assert( TableCards != null, "pause screen is null" ); return TableCards; }

		public AwardsScreen GetSeatLayout() { Log.Assert( SeatLayout != null, "chord chart is null" ); return SeatLayout; }

		public SelectGameScreen GetDealerChip() { Log.Assert( DealerChip != null, "select game screen is null" ); return DealerChip; }

		public GameMenuScreen GetPotDisplay() { Log.Assert( PotDisplay != null, "game changes in game menu is null" ); return PotDisplay; }

		public PlayScreen GetBlindControl() { Log.Assert( BlindControl != null, "audio controller is null" ); return BlindControl; }

		public GameScene GetShowdownView() { Log.Assert( ShowdownView != null, "hint screen is null" ); return ShowdownView; }

		public MobileOptionsScreen GetSideBetControl() { Log.Assert( SideBetControl != null, "main store checkout screen is null" ); return SideBetControl; }

		public OptionsScene GetAnteControl() { Log.Assert( AnteControl != null, "buy screen is null" ); return AnteControl; }

		public ActionPanel GetTimerView() { Log.Assert( TimerView != null, "credits screen is null" ); return TimerView; }

		public new ActionPanel h() { return GetTimerView(); }

		public VideosScreen GetRaiseControl() { Log.Assert( RaiseControl != null, "techniques screen is null" ); return RaiseControl; }

		public WebLauncherScreen GetChatView() { Log.Assert( ChatView != null, "web launcher screen is null" ); return ChatView; }

		public MessagesScreen GetMenuControl() { Log.Assert( MenuControl != null, "final messages screen is null" ); return MenuControl; }

		public ExitScreen GetMenuButtons() { Log.Assert( MenuButtons != null, "exit testament screen is null" ); return MenuButtons; }

		public CardDeckSelector GetHelpView() { Log.Assert( HelpView != null, "progress screen is null" ); return HelpView; }

		public CardActivationScreen GetScoreView() { Log.Assert( ScoreView != null, "stats screen is null" ); return ScoreView; }

		public DeckSlideshow GetHistoryView() { Log.Assert( HistoryView != null, "awards screen is null" ); return HistoryView; }

		public LobbyView GetLobbyView() { Log.Assert( LobbyView != null, "goals screen is null" ); return LobbyView; }

		public MusicBoxScreen GetRebuyView() { Log.Assert( RebuyView != null, "music box screen is null" ); return RebuyView; }

		public HudLayout GetTipControl() { Log.Assert( TipControl != null, "language changes in game menu is null" ); return TipControl; }

		public HudLayout m() { return GetTipControl(); }

		public SidePanel GetSeatsPanel() { Log.Assert( SeatsPanel != null, "accessibility controller is null" ); return SeatsPanel; }

		public MenuIds GetRoundController() { Log.Assert( RoundController != null, "dialog controller is null" ); return RoundController; }

		public DeckController GetTableRules() { Log.Assert( TableRules != null, "top message board controller is null" ); return TableRules; }

		public SessionManager GetSessionTimer() { Log.Assert( SessionTimer != null, "keyboard controller is null" ); return SessionTimer; }

		public RecommendWrapper GetBankroll() { Log.Assert( Bankroll != null, "keyboard controller is null" ); return Bankroll; }

		public TableScreen.DefaultHandlers GetDefaultHandlers() { return defaultHandlers; }

		// The short names other parts call the getters by.
		public ScoreboardScreen d() { return GetTableCards(); }
		public SelectGameScreen e() { return GetDealerChip(); }
		public PlayScreen f() { return GetBlindControl(); }
		public MobileOptionsScreen g() { return GetSideBetControl(); }
		public OptionsScene G() { return GetAnteControl(); }
		public WebLauncherScreen i() { return GetChatView(); }
		public LobbyView l() { return GetLobbyView(); }
		public MusicBoxScreen L() { return GetRebuyView(); }
		public DeckController N() { return GetTableRules(); }
		public SettingsScreen GetMenuBar() { return GetChipControl(); }
		public new SettingsScreen GetSession() { return GetChipControl(); }
		public HudLayout GetOptions() { return GetTipControl(); }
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
		/// Construction order matters. SeatsPanel must exist before RoundController, which receives
		/// it. RoundController must exist before TableRules, and SessionTimer before Bankroll, for
		/// the same reason. The three registry entries at the end need AnteControl, SideBetControl
		/// and StatusView already built.
		/// </summary>
		public TableScreen( GameScreen screen, ScreenController screens, GameController gameController, GuiManager gui,
			TableHooks.CommandHandler openCallback, SidePanel.StatusCallback closeCallback )
			: base( screen, gui, false )
		{
			defaultHandlers = new TableScreen.DefaultHandlers();
			InputState.GetInstance().Attach( gui );
			gameScreen = screen;
			Log.Assert( gameScreen is object, StringTable.Text126() );
			controller = gameController;
			Log.Assert( controller != null, StringTable.Text5410() );

			BetControl = new App.Options.GameScreen( gameController, this );
			ChipControl = new SettingsScreen( gameController, gui, this );
			HandControl = new GraphsScreen( gameController, this );
			TableCards = new ScoreboardScreen( gameController, this );
			SeatLayout = new AwardsScreen( this, gameController.GetDisplayManager().GetAwardTracker() );
			PotDisplay = new GameMenuScreen( gameController, this );
			DealerChip = new SelectGameScreen( gameController, gui, this );
			BlindControl = new PlayScreen( gameController, gui, this );
			ShowdownView = new GameScene( gameController, this );
			AnteControl = new OptionsScene( gameController, gui, this );
			SideBetControl = new MobileOptionsScreen( gameController, gui, this );
			StatusView = new SoundOptionsScreen( gameController, gui, this );
			TimerView = new ActionPanel( gameController, this );
			RaiseControl = new VideosScreen( gameController, this );
			ChatView = new WebLauncherScreen( gameController, this );
			MenuControl = new MessagesScreen( gameController, this );
			MenuButtons = new ExitScreen( gameController, this );
			HelpView = new CardDeckSelector( gameController, this );
			ScoreView = new CardActivationScreen( gameController, this );
			HistoryView = new DeckSlideshow( gameController, this );
			TipControl = new HudLayout( gameController, this );
			LobbyView = new LobbyView( gameController, this );
			ReplayView = new IdleScreen( gameController, this );
			RebuyView = new MusicBoxScreen( screen, null, this );

			SeatsPanel = new SidePanel( screen, screens, this, gui, openCallback != null ? new SidePanel.RequestHandler( openCallback ) : null, closeCallback,
				LanguageManager.GetPhraseAlias( StringTable.Text5411() )?.GetText(), true );

			bool notPhoneFamily = !App.Toolkit.DeviceProfile.IsPhoneFamily();
			bool defaultMode = App.Toolkit.DeviceProfile.IsDefaultMode();
			// The bool arguments go in by position; most come from DeviceProfile, so the same
			// build enables different features per device. Keep their order in step with the
			// MenuIds constructor.
			RoundController = new MenuIds( screen, screens, this, gui, SeatsPanel, controller.GetPersistence(), controller.GetInputRouter(),
				true, notPhoneFamily, false, !App.Toolkit.DeviceProfile.IsAlternate(), notPhoneFamily, true, defaultMode,
				!App.Toolkit.DeviceProfile.NeedsScaling(), true, !App.Toolkit.DeviceProfile.IsPhoneFamily(), true, false, true, true,
				() => gameController.GetModulesOptions(),
				() => gameController != null && gameController.GetGameState() == GameController.GameState.MainMenu,
				() => App.Toolkit.DeviceProfile.IsOverridden(),
				() => this.controller?.GetGameCore()?.Relayout( true ),
				() =>
				{
					if( gameController == null )
						return false;
					gameController.ResetPanel();
					return true;
				},
				flag =>
				{
					if( gameController == null )
						return;
					gameController.UpdateCursorMode( flag );
				},
				( in Engine.Dimension dimension, bool redraw ) =>
				{
					if( gameController == null )
						return;
					gameController.RenderPreview( in dimension, redraw );
				},
				() => gameController?.GetInfoBar(),
				() =>
				{
					if( gameController != null )
						gameController.RefreshMenuLayer( true );
				},
				() =>
				{
					// Light options are only looked up while a game is loaded; with no current
					// game the callback yields null, and the caller has to handle that.
					if( gameController == null || gameController.GetCurrentGame( false ) == null )
						return null;
					return gameController.GetUserOptions( false ).LightOptions;
				},
				() =>
				{
					if( gameController != null )
						gameController.PauseLogic( true );
				},
				() => gameController?.GetPersistence(),
				null,
				BuildHelpItems,
				ShowMouseHelp );

			// TableRules gets the RoundController built just above, together with the same input
			// router.
			TableRules = new DeckController( this, screens, RoundController, controller.GetInputRouter(), true,
				() => gameController?.GetCards(),
				() => gameController?.GetDeckManager(),
				() => gameController?.GetDealer(),
				() =>
				{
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
					if( gameController == null )
						return;
					gameController.HandleDeckPick( deck, cards );
				} );

			SessionTimer = new SessionManager( this, null, controller.GetHost().loadingIndicator );
			// The screen's own loading indicator is passed in here, while SessionTimer uses the
			// host's indicator.
			Bankroll = new RecommendWrapper( this, SessionTimer,
				() => gameController?.GetCurrentGame( true )?.GetTitle( true ),
				LoadoutManager.ItemKind.Drone, 7.84f, gameScreen.loadingIndicator, null );

			// These three entries expose AnteControl, SideBetControl and StatusView through
			// RoundController's registry. They are not passed to RegisterScreen in
			// InitializeScreens.
			RoundController.GetRegistry( false ).Add( new MenuPanel.Entry()
			{
				Id = BlindAction,
				Title = new MenuPanel.Caption( StringTable.Text1909(), StringTable.Text5413() ),
				Description = new MenuPanel.Caption( StringTable.Text5414(), StringTable.Text5415() ),
				BeforeClose = AnteControl.OnBeforeClose,
				Show = ( (ScreenBase)AnteControl ).Show,
				Reset = AnteControl.a,
				Hide = ( (ScreenBase)AnteControl ).Hide,
				Apply = AnteControl.ApplyAndRefresh,
				Data = AnteControl.A
			} );
			RoundController.GetRegistry( false ).Add( new MenuPanel.Entry()
			{
				Id = SideBetAction,
				Title = new MenuPanel.Caption( StringTable.Text5416(), StringTable.Text5417() ),
				Description = new MenuPanel.Caption( StringTable.Text5418(), StringTable.Text5419() ),
				BeforeClose = SideBetControl.TryAllow,
				Show = ( (ScreenBase)SideBetControl ).Show,
				Reset = SideBetControl.a,
				Hide = ( (ScreenBase)SideBetControl ).Hide,
				Apply = SideBetControl.ShowTitleBarTip,
				Data = SideBetControl.A
			} );
			RoundController.GetRegistry( false ).Add( new MenuPanel.Entry()
			{
				Id = AnteAction,
				Title = new MenuPanel.Caption( StringTable.Text5420(), StringTable.Text5421() ),
				Description = new MenuPanel.Caption( StringTable.Text5420(), StringTable.Text5422() ),
				BeforeClose = StatusView.TryExit,
				Show = ( (ScreenBase)StatusView ).Show,
				Reset = StatusView.a,
				Hide = ( (ScreenBase)StatusView ).Hide,
				Apply = StatusView.CloseSoundOptions,
				Data = StatusView.A
			} );
		}

		/// <summary>
		/// Every step runs even after an earlier one fails; result only records whether any step
		/// failed, so one bad screen does not stop the rest from registering.
		/// </summary>
		public override bool InitializeScreens()
		{
			bool result = true;
			if( !this.RegisterScreen( CallAction, BetControl ) )
				result = false;
			if( !this.RegisterScreen( CheckAction, ChipControl ) )
				result = false;
			if( !this.RegisterScreen( RaiseAction, HandControl ) )
				result = false;
			if( !this.RegisterScreen( AllInAction, TableCards ) )
				result = false;
			if( !this.RegisterScreen( DoubleAction, SeatLayout ) )
				result = false;
			if( !this.RegisterScreen( BetAction, PotDisplay ) )
				result = false;
			if( !this.RegisterScreen( InsureAction, DealerChip ) )
				result = false;
			if( !this.RegisterScreen( ReplayAction, ShowdownView ) )
				result = false;
			if( !this.RegisterScreen( ChatAction, TimerView ) )
				result = false;
			if( !this.RegisterScreen( RebuyAction, RaiseControl ) )
				result = false;
			if( !this.RegisterScreen( SitOutAction, ChatView ) )
				result = false;
			if( !this.RegisterScreen( SplitAction, MenuControl ) )
				result = false;
			if( !this.RegisterScreen( SurrenderAction, MenuButtons ) )
				result = false;
			if( !this.RegisterScreen( ReturnAction, HelpView ) )
				result = false;
			if( !this.RegisterScreen( LeaveAction, ScoreView ) )
				result = false;
			if( !this.RegisterScreen( TipAction, HistoryView ) )
				result = false;
			if( !this.RegisterScreen( MenuAction, LobbyView ) )
				result = false;
			if( !this.RegisterScreen( HelpAction, ReplayView ) )
				result = false;
			if( !this.RegisterScreen( ExitAction, RebuyView ) )
				result = false;
			// The panels and controllers start only after all screens are registered, and they
			// start in the same order they were constructed.
			if( !SeatsPanel.RegisterChannels( true ) )
				result = false;
			if( !RoundController.Initialize() )
				result = false;
			if( !TableRules.BindStates() )
				result = false;
			if( !Bankroll.Open() )
				result = false;
			if( !SessionTimer.Start() )
				result = false;
			return result;
		}

		/// <summary>
		/// The order of the items is the order shown in the help dialog. The desktop item is left
		/// out on alternate devices, and FinalItem always comes last.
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
			if( !App.Toolkit.DeviceProfile.IsAlternate() )
				items.Add( HelpDialog.DesktopItem() );
			items.Add( HelpDialog.FinalItem() );
			return items;
		}

		/// <summary>
		/// Builds the mouse help text from five phrases. When the player has swapped the mouse
		/// buttons, the third and fourth phrases trade places, so each action is paired with the
		/// button that now performs it.
		/// </summary>
		private void ShowMouseHelp()
		{
			string first = LanguageManager.GetPhraseAlias( StringTable.Text5449() ).GetText();
			string second = LanguageManager.GetPhraseAlias( StringTable.Text5450() ).GetText();
			string third = LanguageManager.GetPhraseAlias( StringTable.Text5451() ).GetText();
			string fourth = LanguageManager.GetPhraseAlias( StringTable.Text5452() ).GetText();
			string fifth = LanguageManager.GetPhraseAlias( StringTable.Text5453() ).GetText();
			// This starting value is always replaced by one of the two branches below.
			string text = StringTable.Text29();
			if( controller.GetUserOptions( false ).Misc.SwapMouseButtons )
				text = first + StringTable.Text72() + third + StringTable.Text1188() + second + StringTable.Text72() + fourth + StringTable.Text507() + fifth;
			else
				text = first + StringTable.Text72() + fourth + StringTable.Text1188() + second + StringTable.Text72() + third + StringTable.Text507() + fifth;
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
			// Clears any input state left over from the previous screen, so a key or button held
			// during the switch does not carry into this one.
			InputState.GetInstance().Reset();
		}

		public override void OnScreenLeft( InputEvent s )
		{
		}

		public override void OnDraw()
		{
		}

		/// <summary>
		/// Returns false while any panel or controller is not ready. A null panel or controller
		/// counts as ready. It also runs a per-frame step for the screen that is currently active.
		/// </summary>
		public bool CheckPending()
		{
			bool result = true;
			// Every check runs without returning early; result only turns false, so one pending
			// part still lets the others update.
			if( SeatsPanel != null && !SeatsPanel.CanStart() )
				result = false;
			if( RoundController != null && !RoundController.IsReady() )
				result = false;
			if( TableRules != null && !TableRules.CanExecuteCurrentState() )
				result = false;
			if( base.GetActiveScreen() == CheckAction )
				this.GetChipControl().Update();
			else if( base.GetActiveScreen() == MenuAction )
				GetLobbyView().IsVisible();
			else if( base.GetActiveScreen() == ReturnAction )
				GetHelpView().PrepareSession( false );
			// The exit screen is only waited on while it is the active one.
			if( base.GetActiveScreen() == ExitAction && !RebuyView.IsReady() )
				result = false;
			return result;
		}

		/// <summary>
		/// Puts every panel and controller back to its start state. The exit screen is closed only
		/// if it is the one showing.
		/// </summary>
		public void ResetAll()
		{
			if( SeatsPanel != null )
				SeatsPanel.SetKeyState();
			if( RoundController != null )
				RoundController.Reset();
			if( TableRules != null )
				TableRules.ReloadDeck();
			this.GetChipControl().Reset();
			GetLobbyView().OnLeave();
			GetHelpView().ReleaseSession();
			if( base.GetActiveScreen() == ExitAction )
				RebuyView.Close();
		}

		/// <summary>
		/// Each input event is keyed by its own string. The events passed to RegisterScreen and to
		/// the registry must stay distinct from one another.
		/// </summary>
		public static readonly InputEvent DefaultAction = new InputEvent( StringTable.Text5455() );
		public static readonly InputEvent CallAction = new InputEvent( StringTable.Text5456() );
		public static readonly InputEvent CheckAction = new InputEvent( StringTable.Text5457() );
		public static readonly InputEvent BetAction = new InputEvent( StringTable.Text5458() );
		public static readonly InputEvent FoldAction = new InputEvent( StringTable.Text5459() );
		public static readonly InputEvent AllInAction = new InputEvent( StringTable.Text5460() );
		public static readonly InputEvent RaiseAction = new InputEvent( StringTable.Text5461() );
		public static readonly InputEvent DoubleAction = new InputEvent( StringTable.Text5462() );
		public static readonly InputEvent SplitAction = new InputEvent( StringTable.Text5463() );
		public static readonly InputEvent InsureAction = new InputEvent( StringTable.Text5464() );
		public static readonly InputEvent SurrenderAction = new InputEvent( StringTable.Text5465() );
		public static readonly InputEvent MenuAction = new InputEvent( StringTable.Text5466() );
		public static readonly InputEvent HelpAction = new InputEvent( StringTable.Text5467() );
		public static readonly InputEvent ReplayAction = new InputEvent( StringTable.Text5468() );
		public static readonly InputEvent ChatAction = new InputEvent( StringTable.Text5469() );
		public static readonly InputEvent TipAction = new InputEvent( StringTable.Text5470() );
		public static readonly InputEvent RebuyAction = new InputEvent( StringTable.Text5471() );
		public static readonly InputEvent SitOutAction = new InputEvent( StringTable.Text5472() );
		public static readonly InputEvent StandAction = new InputEvent( StringTable.Text5473() );
		public static readonly InputEvent HitAction = new InputEvent( StringTable.Text5474() );
		public static readonly InputEvent ReturnAction = new InputEvent( StringTable.Text5475() );
		public static readonly InputEvent LeaveAction = new InputEvent( StringTable.Text5476() );
		public static readonly InputEvent ExitAction = new InputEvent( StringTable.Text5477() );
		public static readonly InputEvent BlindAction = new InputEvent( StringTable.Text5478() );
		public static readonly InputEvent SideBetAction = new InputEvent( StringTable.Text5479() );
		public static readonly InputEvent AnteAction = new InputEvent( StringTable.Text5480() );

		/// <summary>
		/// Reset does nothing, and OnError only writes an empty log entry.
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
