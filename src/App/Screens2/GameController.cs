using System;
using System.Globalization;
using App.Options;
using App.Screens;
using App.Sessions;
using App.Toolkit;
using CardsCore;
using Core;
using Engine;
using Microsoft.Xna.Framework;
using Resources;
using Solitaire.Core;
using CoreDevice = Core.DeviceProfile;
using DeviceProfile = App.Toolkit.DeviceProfile;
using GameScreen = App.Screens.GameScreen;
using ScreenController = App.Sessions.ScreenController;
using CardPile = Core.CardPile;

namespace App.Screens2
{
    /// <summary>
    /// Base solitaire class. Connects the GUI, input and rendering to the core solitaire game
    /// </summary>
    public class GameController
    {
        /// <summary>
        /// Set by SuspendGame and cleared by ResumeGame. TryStartGame reads it to decide between
        /// resuming the sound session and just playing the menu sound.
        /// </summary>
        private bool m_Paused;
        /// <summary>
        /// The clip range last chosen by ApplyMusicState. True means the 0.001 to 1000 range, false
        /// means 10 to 300. A null argument to ApplyMusicState reuses this value, so ReloadScreen
        /// keeps whatever range was last applied.
        /// </summary>
        private bool m_WideClipRange;
        /// <summary>
        /// Assigned once in the constructor after a non-null assert. It is cast to CoreDevice for
        /// the single-argument field-of-view call, for orientation changes and for dialogs.
        /// </summary>
        internal GameScreen Host;

        /// <summary>
        /// The Window Title
        /// </summary>
        private string _title;
        /// <summary>
        /// Stored from the constructor and only handed back by GetSlotIndex.
        /// </summary>
        private int _slotIndex;
        private ScreenController _screenController;
        private GuiManager _guiManager;
        /// <summary>
        /// Built with LoadGame as its command handler, so a profile chosen in the menus reaches
        /// LoadGame through this object. MainMenu2 and Actions are read from it in the constructor,
        /// so it must exist before those lines run.
        /// </summary>
        private TableScreen m_AllMenus;
        /// <summary>
        /// Null until LoadGame runs and set back to null at the very end of EndCurrentGame. Most
        /// methods check both null and IsInitialized before they touch profile data.
        /// </summary>
        private UserProfile m_User;
        /// <summary>
        /// Replaced by a new store on every LoadGame. The quiet getters return null while it is
        /// unset instead of throwing.
        /// </summary>
        private UserOptionsStore _uOptions;
        internal Cards CardDeck;
        internal Dealer CardDealer;
        internal DeckManager DeckSetup;

        /// <summary>
        /// The core game logic class. All solitaire specific stuff is handled in this class
        /// </summary>
        private GameCore _sol;
        private BoardLayout m_BoardLayout;
        private GameCommandRouter m_CommandRouter;
        private PlayClock m_PlayClock;
        private TutorialController m_Tutorial;
        private TutorialPlayer m_TutorialPlayer;
        private ScoreManager m_ScoreManager;
        private StatsRecorder _uStatsManager;
        private StatisticsTracker m_Statistics;
        private CameraController m_Camera;
        private PersistenceStore m_Persistence;
        private GameHud m_Hud;
        private TouchHandler m_TouchHandler;
        private MoveHistory m_MoveHistory;
        private VictoryAnimator m_VictoryAnimator;
        private ReplayController m_Replay;
        private HudLayout m_HudLayout;
        private GameFileList m_GameFiles;
        private SoundManager m_Sound;

        /// <summary>
        /// The GameState, is it Splash, or Playing etc
        /// </summary>
        private GameState m_GameState;
        /// <summary>
        /// Carries the dealer preparation result from startup step 1 to step 2. A positive value
        /// makes step 2 run a second Prepare call, and step 2 resets it to 0 after that call
        /// succeeds.
        /// </summary>
        private sbyte m_DealResult;
        /// <summary>
        /// Set when losing focus during play requested a new deal. On regaining focus it lets the
        /// messages screen resume, and every activation then clears it.
        /// </summary>
        private bool m_PausedByFocusLoss;
        /// <summary>
        /// True while a custom cursor speed is applied. StopCursorMovement only restores
        /// m_CursorState, the state captured before the first change, when this flag is set.
        /// </summary>
        private bool m_CursorActive;
        private CursorTools.CursorState m_CursorState;
        /// <summary>
        /// Created in the constructor but set to null in LoadGame when the meter reports it is
        /// unavailable, so every later use null-checks it.
        /// </summary>
        private BatteryMeter m_Battery;
        /// <summary>
        /// Records that a Back press forced the stats bar to show. While it is set, the next Back
        /// on the action panel or game scene hides the bar instead of toggling the action panel.
        /// </summary>
        private bool m_StatsBarForced;
        /// <summary>
        /// Back-press progress. HandleBackAction sets 1 after toggling the action panel during play
        /// and 2 after going back from the settings screen. A positive value lets Back on the
        /// Options menu close it, which resets this to 0.
        /// </summary>
        private sbyte m_BackStep;
        public App.Screens.MenuScreen MainMenu2;
        public ActionPanel Actions;
        public CardPile PrimaryDialog;
        public CardPile TopBanner;
        public CardPile BottomBanner;
        /// <summary>
        /// Makes StartSession run its one-time NoOpStep call only on the first session.
        /// </summary>
        private bool m_StartedOnce;

        /// <summary>
        /// Stores the last pointer position
        /// </summary>
        private Vector2 m_LastPos;
        /// <summary>
        /// World and screen forms of the last pointer position, both recomputed by
        /// HandlePointerMove. The screen form is compared against the corner constants below to
        /// find the top-right menu regions.
        /// </summary>
        private Vector2 m_PointerWorld;
        private Vector2 m_PointerScreen;
        /// <summary>
        /// Phone tap tracking. 0 means no press, 1 means pressed, and 2 means the pointer moved
        /// more than 4 units on either axis after 0.15 s. When the button is released, state 1 is
        /// handed to MoveCursor as a drop with dragging hover, and state 2 is not.
        /// </summary>
        private sbyte m_TouchState;
        private Vector2 m_TouchStart;
        /// <summary>
        /// Host.Time at the phone press, used for the 0.15 s delay before movement can switch
        /// m_TouchState to 2.
        /// </summary>
        private double m_TouchStartTime;
        /// <summary>
        /// Set when a phone double tap is swallowed, so that the matching release is swallowed too
        /// and then the flag is cleared.
        /// </summary>
        private bool m_SuppressRelease;
        /// <summary>
        /// Host.Time of the last counted phone press of button 0. A new press within
        /// DOUBLE_TAP_TIME of it is treated as a double tap.
        /// </summary>
        private double m_LastPressTime;
        /// <summary>
        /// Wall-clock start of a touch press, or null. While it has a value, PointerMove and
        /// PointerButton events stop driving the cursor, so a touch is not handled twice by the
        /// emulated mouse events.
        /// </summary>
        private DateTime? m_PressStartTime;

        /// <summary>
        /// Screen-space bounds of the top-right corner. A left press with X above 580 and Y below
        /// 20 toggles the main menu. On desktop, hovering with X above 575 and Y below 21 opens the
        /// HUD menu, and on the action panel any X below 575 shows the panel.
        /// </summary>
        private const int RIGHT_TXT_X = 580;
        private const int PWR_BUT_Y = 20;
        private const int PWR_BUT_X = 575;
        private const int PWR_BUT_H = 21;
        /// <summary>
        /// Double-tap window in seconds, compared with Host.Time. With the last press at 10.0, a
        /// press at 10.2 counts as a double tap, and a press at 10.4 does not.
        /// </summary>
        private const double DOUBLE_TAP_TIME = 0.3;

        /// <summary>
        /// The CardGroup used to draw the card preview
        /// </summary>
        private CardGroup m_PreviewGroup;
        /// <summary>
        /// Makes only the first LoadGame of this controller increment the profile's RunCount, so
        /// switching profiles later does not count as another run.
        /// </summary>
        private bool m_FirstLoad = true;

        /// <summary>
        /// Returns true on success, or false if the game failed to start (the boot class should stop if that happens)
        /// </summary>
        public bool TryStartGame()
        {
            // If the GUI cannot start, the method returns before any other subsystem is started.
            if (!_guiManager.Initialize())
            {
                return false;
            }

            // VerifyStatus returns true in every case, so this call does not affect the result.
            this.VerifyStatus();
            m_TouchHandler.Start();
            m_Tutorial.EnsureReady();
            m_Statistics.GetAwardTracker().Start();

            // The dialog texture is required. If it fails to load, the error is logged and start
            // fails, and the boot class is expected to stop.
            if (!PrimaryDialog.Load(StringTable.DialogTexture(), false, CardPile.LoadMode.Normal))
            {
                Log.Error(StringTable.DialogLoadFailed());
                return false;
            }
            // Banners exist only on phones. RebuildBanners checks this too, and this outer check
            // just skips the call.
            if (DeviceProfile.IsPhoneFamily())
            {
                RebuildBanners();
            }

            m_VictoryAnimator.BeginOverlay();
            m_AllMenus.CheckPending();
            // The battery meter may have been set to null by an earlier LoadGame, so it is opened
            // only if it still exists.
            m_Battery?.Open();

            // The settings screen opens when returning to the user menus or to the SettingsScreenId
            // screen.
            if (m_GameState == GameState.UserMenus || _guiManager.GetCurrentScreen() == TableScreen.SettingsScreenId)
            {
                m_AllMenus.GetSettingsScreen().Open();
            }

            // Startup steps and the screen reload need a loaded profile. When the steps fail,
            // ProcessStartupSteps has already asked the host to exit, and this method reports
            // failure.
            if (m_User != null && m_User.IsInitialized)
            {
                if (!this.ProcessStartupSteps())
                {
                    return false;
                }

                ReloadScreen();
            }
            // After a SuspendGame, ResumeGame restarts the sound session and also plays the menu
            // sound. On a first start only the menu sound plays.
            if (m_Paused)
            {
                this.ResumeGame();
            }
            else
            {
                m_Sound.PlayMenuSound();
            }

            return true;
        }

        /// <summary>
        /// Resumes the engine after the window was deactivated
        /// </summary>
        public void ResumeGame()
        {
            // Releases the sound session with true before restarting sounds. Clearing m_Paused
            // means a later TryStartGame does not resume a second time.
            m_Sound.ReleaseSession(true);
            m_Sound.PlaySounds();
            m_Sound.PlayMenuSound();
            m_Paused = false;
        }

        /// <summary>
        /// Reloads the top and bottom banners on the mobile version
        /// </summary>
        public void RebuildBanners()
        {
            // No-op off phones. TopBanner and BottomBanner then stay null from the constructor,
            // and the draw code has to cope with that.
            if (!DeviceProfile.IsPhoneFamily())
            {
                return;
            }

            // Existing banners are unloaded first, because this runs again on each rotation
            // through RefreshRotationState and would otherwise keep the old textures.
            if (TopBanner != null)
            {
                TopBanner.Unload();
                TopBanner = null;
            }
            if (BottomBanner != null)
            {
                BottomBanner.Unload();
                BottomBanner = null;
            }

            TopBanner = new CardPile(Host, null, false);
            // Texture choice. An explicit tablet uses the normal texture in portrait and the
            // tablet texture in landscape. Other phones use the portrait texture in portrait and
            // the normal texture in landscape.
            if (DeviceProfile.IsTabletExplicit())
            {
                if (Host.IsPortrait())
                {
                    TopBanner.Load(StringTable.TopBannerTexture(), false, CardPile.LoadMode.Normal);
                }
                else
                {
                    TopBanner.Load(StringTable.TopBannerTextureTablet(), false, CardPile.LoadMode.Normal);
                }
            }
            else if (Host.IsPortrait())
            {
                TopBanner.Load(StringTable.TopBannerTexturePortrait(), false, CardPile.LoadMode.Normal);
            }
            else
            {
                TopBanner.Load(StringTable.TopBannerTexture(), false, CardPile.LoadMode.Normal);
            }
            // A banner whose texture failed to load is unloaded and left null, so callers
            // null-check it instead of drawing an empty pile.
            if (TopBanner.IsLoaded())
            {
                TopBanner.SetBounds(0f, 0f, 640f, 45f);
            }
            else
            {
                TopBanner.Unload();
                TopBanner = null;
            }

            // The bottom banner loads with the true flag and Tiled mode, the tablet texture for
            // explicit tablets and the normal texture otherwise.
            BottomBanner = new CardPile(Host, null, false);
            if (DeviceProfile.IsTabletExplicit())
            {
                BottomBanner.Load(StringTable.BottomBannerTextureTablet(), true, CardPile.LoadMode.Tiled);
            }
            else
            {
                BottomBanner.Load(StringTable.BottomBannerTexture(), true, CardPile.LoadMode.Tiled);
            }
            if (BottomBanner.IsLoaded())
            {
                // Both banners get the same 640 by 45 bounds at the origin. The early return skips
                // the failure cleanup below.
                BottomBanner.SetBounds(0f, 0f, 640f, 45f);
                return;
            }
            BottomBanner.Unload();
            BottomBanner = null;
        }

        public bool VerifyStatus()
        {
            // The result of IsPhoneFamily is discarded, and the method returns true in every case.
            DeviceProfile.IsPhoneFamily();
            return true;
        }

        /// <summary>
        /// Empty method. SuspendGame calls it between releasing the GUI and resetting the layout.
        /// </summary>
        public void OnIdle()
        {
        }

        /// <summary>
        /// Runs all the startup steps, returns false if one of them failed
        /// </summary>
        public bool ProcessStartupSteps()
        {
            // With no initialized profile there is nothing to run, and that counts as success.
            if (m_User == null || !m_User.IsInitialized)
            {
                return true;
            }

            // Runs steps 0, 1, 2 and upward until a step returns false or null. Steps 0 to 74
            // return true when they succeed, so the loop normally stops when step 75 returns null.
            int step = 0;
            bool? result = true;
            do
            {
                result = this.RunStartupStep(step, true);
                step++;
            } while (result.HasValue && result.Value);

            // Only an explicit false is a failure. It logs, asks a non-null host to exit and
            // returns false. A null result means the steps ran out, which is success.
            if (result.HasValue && !result.Value)
            {
                Log.Error(StringTable.StartupFailed());
                if ((object)Host != null)
                {
                    Host.Exit();
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs one startup step. Returns null when there are no more steps
        /// </summary>
        public bool? RunStartupStep(int step, bool force)
        {
            // Step 0 clears the dealer result left over from an earlier run.
            if (step == 0)
            {
                m_DealResult = 0;
            }
            else if (step == 1)
            {
                // Step 1 runs only off phones. A negative Prepare result is turned into 1, so step
                // 2 retries with the first flag false. Any positive result also leads to step 2.
                if (!DeviceProfile.IsPhoneFamily())
                {
                    m_DealResult = CardDealer.Prepare(true, (sbyte)0, true);
                    if (m_DealResult < 0)
                    {
                        m_DealResult = 1;
                    }
                }
            }
            else if (step == 2)
            {
                // Step 2 retries only when step 1 left a positive result. A negative result here
                // is fatal and aborts startup.
                if (m_DealResult > 0)
                {
                    if (CardDealer.Prepare(false, (sbyte)0, true) < 0)
                    {
                        Log.Error(StringTable.DealerInitFailed());
                        return false;
                    }
                    m_DealResult = 0;
                }
            }
            else if (step >= 3 && step < 73)
            {
                if (!m_BoardLayout.ApplyAction(step - 3))
                {
                    Log.Error(StringTable.BoardInitFailedPrefix() + (step - 3).ToString() + StringTable.Text38());
                    return false;
                }
            }
            else if (step != 73 && step != 74)
            {
                return null;
            }

            return true;
        }

        /// <summary>
        /// Reapplies the remembered clip range, the camera and the menu layer, refreshes the main
        /// menu, then resets the renderer and layout without reopening the GUI.
        /// </summary>
        public void ReloadScreen()
        {
            this.ApplyMusicState(null);
            GetInfoBar()?.ApplyCamera(-1, null);
            RefreshMenuLayer(false);
            m_AllMenus.GetMenuIds().GetMainMenu(false).Refresh();
            ResetAndRefresh(true);
        }

        /// <summary>
        /// Sets the renderer clip range. Null reuses m_WideClipRange. The chosen value is stored,
        /// so ResetAndRefresh, which passes false, makes the narrow range stick for later null
        /// calls.
        /// </summary>
        public void ApplyMusicState(bool? state)
        {
            if (!state.HasValue)
            {
                state = m_WideClipRange;
            }
            if (state.Value)
            {
                Host.Renderer.SetClipRange(0.001f, 1000f, true);
            }
            else
            {
                Host.Renderer.SetClipRange(10f, 300f, true);
            }
            m_WideClipRange = state.Value;
            // The camera is reapplied with the default arguments after the clip range changes.
            GetInfoBar()?.ApplyCamera(-1, null);
        }

        /// <summary>
        /// Deactivates the window (i.e, game is paused)
        /// </summary>
        public void SuspendGame()
        {
            // Auto-play runs before the teardown while a game is in play, so the board settles
            // before anything is unloaded.
            if (m_GameState == GameState.Playing)
            {
                _sol.RunAutoPlay();
            }

            // Teardown order: menus, battery, tutorial and award tracker stop, then the banner and
            // dialog textures unload, then the GUI releases. TryStartGame reloads these in roughly
            // the reverse order.
            m_AllMenus.ResetAll();
            m_Battery?.Close();
            m_Tutorial.Close();
            m_Statistics.GetAwardTracker().Stop();
            if (TopBanner != null)
            {
                TopBanner.Unload();
                TopBanner = null;
            }
            if (BottomBanner != null)
            {
                BottomBanner.Unload();
                BottomBanner = null;
            }

            PrimaryDialog.Unload();
            _guiManager.Release();

            this.OnIdle();

            // The layout is reset after the GUI is released. This also drops the preview group,
            // which RenderPreview rebuilds on its next call.
            ResetLayout();
            m_VictoryAnimator.EndOverlay();
            m_TouchHandler.Stop();

            // Setting m_Paused tells the next TryStartGame to call ResumeGame.
            m_Paused = true;
        }

        /// <summary>
        /// Clears persisted board data and pile positions and drops the preview cards. RestartGame,
        /// SuspendGame and EndCurrentGame all call it before the board is rebuilt or released.
        /// </summary>
        public void ResetLayout()
        {
            m_Persistence.Clear();
            m_BoardLayout.ResetPiles();
            m_PreviewGroup = null;
        }

        /// <summary>
        /// Initialises the game
        /// </summary>
        public GameController(GameScreen host, ScreenController screenController, string title, int slotIndex)
        {
            // The asserts only log. The fields are still assigned if the arguments are null.
            Log.Assert((object)host != null, StringTable.HostMissing());
            Host = host;
            Log.Assert(screenController != null, StringTable.ScreenControllerMissing());
            _screenController = screenController;

            if (title != null)
            {
                _title = title;
            }
            else
            {
                _title = StringTable.DefaultTitle();
            }
            _slotIndex = slotIndex;

            // The state is set before any subsystem exists. SetGameState only touches Host's field
            // of view and the empty OnStateChanged, so this is possible.
            this.SetGameState(GameState.Unset);
            m_CursorState = default(CursorTools.CursorState);

            // Construction order matters. Cards come before the dealer, and the dealer and game
            // core come before the deck manager, which receives both and a delegate to the game
            // core's slot check.
            _guiManager = new GuiManager(Host);
            CardDeck = new Cards(Host);
            CardDealer = new Dealer(Host, _screenController, CardDeck, true);
            _sol = new GameCore(this);
            DeckSetup = new DeckManager(Host, _screenController, CardDeck, CardDealer, new DeckManager.ValidityCheck(_sol.IsCurrentSlotValid));
            m_BoardLayout = new BoardLayout(this);
            m_Statistics = new StatisticsTracker(this);
            // The menus are created with LoadGame as their command handler. The null last argument
            // is passed through unchanged.
            m_AllMenus = new TableScreen(Host, _screenController, this, _guiManager, new TableHooks.CommandHandler(this.LoadGame), null);
            m_CommandRouter = new GameCommandRouter(this);
            m_PlayClock = new PlayClock(this);
            m_Tutorial = new TutorialController(this);
            m_TutorialPlayer = new TutorialPlayer(this);
            m_ScoreManager = new ScoreManager(this);
            _uStatsManager = new StatsRecorder(this);
            // The camera is given the preset function as its override handler. LoadGame also calls
            // that function directly for presets 10 and 11.
            m_Camera = new CameraController(Host, new CameraController.CameraOverrideHandler(CameraPresets.ApplyCameraPresets));
            m_Persistence = new PersistenceStore(Host, StringTable.PersistenceName());
            m_Hud = new GameHud(this);
            m_TouchHandler = new TouchHandler(this);
            m_MoveHistory = new MoveHistory(this);
            m_VictoryAnimator = new VictoryAnimator(this);
            m_Replay = new ReplayController(this);
            m_HudLayout = new HudLayout(this);
            m_GameFiles = new GameFileList(this);
            m_Sound = new SoundManager(this);

            // MainMenu2 and Actions are cached here, so m_AllMenus must already exist.
            MainMenu2 = m_AllMenus.GetMenuIds().GetMainMenu(false);
            Actions = m_AllMenus.GetActionPanel();

            // Two overloads of SetHandler register the deck allow and drop checks. The card sound
            // handler is added later in LoadGame, once options are known.
            CardDeck.SetHandler(new Cards.AllowCardHandler(this.CheckCardAllowed));
            CardDeck.SetHandler(new Cards.DropCardHandler(this.CanDropCard));

            // The dialog pile is created empty and loads its texture in TryStartGame. The banners
            // stay null until RebuildBanners runs on a phone.
            PrimaryDialog = new CardPile(Host, null, false);
            TopBanner = null;
            BottomBanner = null;
            m_Battery = new BatteryMeter(Host);
        }

        #region -------- GETTERS AND SETTERS --------

        /// <summary>
        /// Returns the GameScreen instance
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        public GameScreen GetHost()
        {
            return Host;
        }

        /// <summary>
        /// Gets the screen controller instance
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        public ScreenController GetOptions()
        {
            return _screenController;
        }

        /// <summary>
        /// Gets the settings held by the screen controller
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        public GameSettings GetSettings(bool quiet = false)
        {
            // Asserts unless quiet, but returns null instead of throwing when the controller or
            // its Stage is missing, so quiet callers must null-check.
            Log.Assert(quiet || _screenController != null && _screenController.Stage != null, StringTable.Text29());

            if (_screenController == null || _screenController.Stage == null)
            {
                return null;
            }

            return _screenController.Stage;
        }

        /// <summary>
        /// Gets the startup resolution settings
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        public ref GameSettings.ResolutionSettings GetResolutionSettings()
        {
            Log.Assert(_screenController != null && _screenController.Stage != null, StringTable.Text29());
            // Returns by reference, so callers write Startup fields such as Extra1, Extra2 and
            // HybridMode directly into the stage settings. There is no null guard beyond the
            // assert.
            return ref _screenController.Stage.Startup;
        }

        /// <summary>
        /// Gets the current user profile
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        public UserProfile GetCurrentGame(bool quiet = false)
        {
            // m_User can be set and still uninitialized. HasActiveGame is the check for a usable
            // profile.
            Log.Assert(quiet || m_User != null, StringTable.Text29());
            return m_User;
        }

        /// <summary>
        /// Returns if a valid user profile is loaded
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        public bool HasActiveGame()
        {
            if (m_User == null || !m_User.IsInitialized)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Gets the user options store
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        public UserOptionsStore GetUserProfile(bool quiet = false)
        {
            Log.Assert(quiet || _uOptions != null, StringTable.Text29());
            return _uOptions;
        }

        /// <summary>
        /// Like the other profile getters, this asserts unless quiet and returns null while no
        /// options store is loaded.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        public UserOptionsStore.SolUserOptions GetUserOptions(bool quiet = false)
        {
            Log.Assert(quiet || _uOptions != null, StringTable.Text29());

            if (_uOptions == null)
            {
                return null;
            }

            return _uOptions.GetUserOptions();
        }

        [System.Diagnostics.DebuggerStepThrough]
        public UserOptionsStore.UserExtraData GetUserExtraData(bool quiet = false)
        {
            Log.Assert(quiet || _uOptions != null, StringTable.Text29());

            if (_uOptions == null)
            {
                return null;
            }

            // The extra data is requested with the false flag each time.
            return _uOptions.GetExtraData(false);
        }

        [System.Diagnostics.DebuggerStepThrough]
        public UserOptionsStore.UserFavs GetUserFavorites(bool quiet = false)
        {
            Log.Assert(quiet || _uOptions != null, StringTable.Text29());

            if (_uOptions == null)
            {
                return null;
            }

            return _uOptions.GetFavorites();
        }

        /// <summary>
        /// Gets the GUI Manager
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        public GuiManager GetTable(bool quiet = false)
        {
            Log.Assert(quiet || _guiManager != null, StringTable.Text29());
            return _guiManager;
        }

        /// <summary>
        /// Gets the table screen holding all the menus
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        public TableScreen GetScreenManager(bool quiet = false)
        {
            // The quiet flag is not part of this assert.
            Log.Assert(m_AllMenus != null, StringTable.Text29());
            return m_AllMenus;
        }

        [System.Diagnostics.DebuggerStepThrough]
        public Cards GetCards()
        {
            return CardDeck;
        }

        [System.Diagnostics.DebuggerStepThrough]
        public Dealer GetDealer()
        {
            return CardDealer;
        }

        [System.Diagnostics.DebuggerStepThrough]
        public DeckManager GetDeckManager()
        {
            return DeckSetup;
        }

        /// <summary>
        /// REF: Access the current pointer position on screen
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        public ref Vector2 GetScreenPosRef()
        {
            // Returns a reference to the field that HandlePointerMove overwrites on each pointer
            // update, so readers see the latest screen position.
            return ref m_PointerScreen;
        }

        /// <summary>
        /// Gets the window title
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        public string GetProfileName()
        {
            return _title;
        }

        [System.Diagnostics.DebuggerStepThrough]
        public int GetSlotIndex()
        {
            return _slotIndex;
        }

        [System.Diagnostics.DebuggerStepThrough]
        public TextBlock GetEngineConfig()
        {
            return Host.TextBlock;
        }

        [System.Diagnostics.DebuggerStepThrough]
        internal GameCore GetGameCore()
        {
            return _sol;
        }

        [System.Diagnostics.DebuggerStepThrough]
        public BoardLayout GetLayout()
        {
            return m_BoardLayout;
        }

        [System.Diagnostics.DebuggerStepThrough]
        public GameCommandRouter GetHints()
        {
            return m_CommandRouter;
        }

        [System.Diagnostics.DebuggerStepThrough]
        public PlayClock GetScoreTracker()
        {
            return m_PlayClock;
        }

        [System.Diagnostics.DebuggerStepThrough]
        internal TutorialController GetCursorController()
        {
            return m_Tutorial;
        }

        [System.Diagnostics.DebuggerStepThrough]
        internal TutorialPlayer GetEffects()
        {
            return m_TutorialPlayer;
        }

        [System.Diagnostics.DebuggerStepThrough]
        public ScoreManager GetStats()
        {
            return m_ScoreManager;
        }

        [System.Diagnostics.DebuggerStepThrough]
        internal StatsRecorder GetStatsConverter()
        {
            return _uStatsManager;
        }

        [System.Diagnostics.DebuggerStepThrough]
        internal StatisticsTracker GetDisplayManager()
        {
            return m_Statistics;
        }

        [System.Diagnostics.DebuggerStepThrough]
        internal CameraController GetInfoBar()
        {
            return m_Camera;
        }

        [System.Diagnostics.DebuggerStepThrough]
        public GameHud GetInputHelper()
        {
            return m_Hud;
        }

        [System.Diagnostics.DebuggerStepThrough]
        internal TouchHandler GetTouchHandler()
        {
            return m_TouchHandler;
        }

        [System.Diagnostics.DebuggerStepThrough]
        public MoveHistory GetMoveHistory()
        {
            return m_MoveHistory;
        }

        [System.Diagnostics.DebuggerStepThrough]
        public VictoryAnimator GetOverlay()
        {
            return m_VictoryAnimator;
        }

        [System.Diagnostics.DebuggerStepThrough]
        public ReplayController GetDragHandler()
        {
            return m_Replay;
        }

        [System.Diagnostics.DebuggerStepThrough]
        public HudLayout GetHistoryController()
        {
            return m_HudLayout;
        }

        [System.Diagnostics.DebuggerStepThrough]
        public GameFileList GetTimerService()
        {
            return m_GameFiles;
        }

        [System.Diagnostics.DebuggerStepThrough]
        public SoundManager GetSessionSaver()
        {
            return m_Sound;
        }

        [System.Diagnostics.DebuggerStepThrough]
        public BatteryMeter GetHelpOverlay()
        {
            return m_Battery;
        }

        [System.Diagnostics.DebuggerStepThrough]
        public InputRouter GetInputRouter()
        {
            return Host.touchInput;
        }
        #endregion

        /// <summary>
        /// Leaves the current game and goes to the user menus
        /// </summary>
        public bool EnterUserMenus()
        {
            // A build code other than 7840 is only logged, and the method continues.
            if (AppConstants.BuildCode != 7840)
            {
                Log.Error(StringTable.BuildCodeMismatch());
            }

            // The game core, touch, HUD and tutorial are reset before the state switch, so the
            // user menus start with a clean board.
            _sol.ResetForMenus();
            m_TouchHandler.Reset();
            m_Hud.Refresh();
            m_Tutorial.Reset();

            // SetGameState here also switches the camera to the non-play field of view.
            this.SetGameState(GameState.UserMenus);
            ((ScreenContext)m_AllMenus).ShowUserMenus();
            // When the main menu closes, the mobile options screen refreshes through this handler.
            m_AllMenus.GetMenuIds().GetMainMenu(false).SetClosedHandler(new App.Screens.MenuScreen.ClosedHandler(m_AllMenus.GetMobileOptionsScreen().Refresh));
            m_AllMenus.GetChannelHost().Reset();

            return true;
        }

        internal bool InitializeBoard()
        {
            // Sets up the GUI, applies the button skin for the device key prefix and replaces
            // every text style with the single skin name before the common skin step. It returns
            // true in every case.
            _guiManager.Setup(true);
            ButtonSkinBuilder.ApplyButtonSkin(_guiManager, DeviceProfile.KeyPrefix);
            _guiManager.TextStyles.Clear();
            _guiManager.TextStyles.Add(StringTable.SkinName());
            ApplyGuiSkin();

            m_Statistics.GetAwardTracker().SetMusic(SoundManager.GetMusicTrack());

            return true;
        }

        /// <summary>
        /// Shared by InitializeBoard and RefreshRotationState, so it runs again after each
        /// rotation.
        /// </summary>
        private void ApplyGuiSkin()
        {
            ButtonSkinBuilder.ApplyDefaultSettings(_guiManager);
            // On outdoor displays the first font's outline and shadow are scaled by 1.5, for
            // example an outline scale of 2 becomes 3.
            if (DeviceProfile.IsOutdoorDisplay())
            {
                _guiManager.Theme.Fonts[0].OutlineScale *= 1.5f;
                _guiManager.Theme.Fonts[0].ShadowScale *= 1.5f;
            }
            // GUI scaling is applied last, after the defaults and any font changes.
            GuiScaler.Apply(Host, _guiManager);
        }

        public GameState GetGameState()
        {
            return m_GameState;
        }

        /// <summary>
        /// Sets the game state and the matching camera
        /// </summary>
        public void SetGameState(GameState state)
        {
            // The state is stored first, and the camera is then chosen from it.
            m_GameState = state;

            // Play uses field of view 65 on phones and 40 with the 90 and 2 arguments elsewhere.
            // Other states use 45 on phones and 60 with 90 and 1 elsewhere.
            if (m_GameState == GameState.Playing)
            {
                if (DeviceProfile.IsPhoneFamily())
                {
                    ((CoreDevice)Host).SetFieldOfView(65d);
                }
                else
                {
                    Host.SetFieldOfView(40d, 90d, 2d);
                }
            }
            else if (DeviceProfile.IsPhoneFamily())
            {
                ((CoreDevice)Host).SetFieldOfView(45d);
            }
            else
            {
                Host.SetFieldOfView(60d, 90d, 1d);
            }

            OnStateChanged();
        }

        /// <summary>
        /// Empty hook called at the end of every SetGameState.
        /// </summary>
        public void OnStateChanged()
        {
        }

        /// <summary>
        /// Returns false on Retina devices and true everywhere else.
        /// </summary>
        public bool CanAcceptInput()
        {
            if (DeviceProfile.IsRetina())
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Called on leaving the splash screen
        /// </summary>
        public bool StartSession()
        {
            // Missing menus are reported as a bug and the session does not start.
            if (m_AllMenus == null)
            {
                Log.Bug(null);
                return false;
            }

            // Menu mode 1 is set only when the menus already show a valid screen.
            if (((ScreenContext)m_AllMenus).GetCurrentScreen().IsValid())
            {
                m_AllMenus.SetMode((sbyte)1);
            }

            // The one-time call goes to NoOpStep, which is empty.
            if (!m_StartedOnce)
            {
                m_StartedOnce = true;
                this.NoOpStep((sbyte)2);
            }

            // The reset skips reopening the GUI.
            ResetAndRefresh(true);
            return true;
        }

        /// <summary>
        /// Resets the renderer and layout (call before going from one screen to the next)
        /// </summary>
        public void ResetAndRefresh(bool skipReopen = false)
        {
            // Blending and depth writes are turned off around a renderer state reset, so the next
            // screen starts from known render state.
            if (Host.Renderer != null)
            {
                Host.Renderer.SetBlending(false);
                Host.Renderer.ResetState();
                Host.Renderer.SetDepthWrite(false);
            }
            if (m_BoardLayout != null)
            {
                // The board is laid out with zero sizes and the Unset layout.
                m_BoardLayout.LayoutBoard(0f, 0f, CoreDevice.Layout.Unset);
            }
            // Persisted data is saved only when an initialized profile is loaded.
            if (HasActiveGame())
            {
                m_Persistence.Save();
            }

            m_HudLayout.Relayout();
            m_Hud.LayoutBoxes();
            // Victory text is refreshed only while the victory animation runs.
            if (m_VictoryAnimator.IsVictoryRunning())
            {
                m_VictoryAnimator.RefreshText();
            }
            if (HasActiveGame())
            {
                m_AllMenus.GetActionPanel().Reset();
            }

            // Forces the narrow 10 to 300 clip range and stores it, so a later null call to
            // ApplyMusicState keeps the narrow range.
            this.ApplyMusicState(false);
            // RefreshMenuLayer ends with PauseLogic, so while playing this also calls the game
            // core's QuitGame and saves persisted data.
            RefreshMenuLayer(false);

            // Unless skipReopen is set, an open and active menu closes any prompt and reopens its
            // screen so it picks up the new layout.
            if (!skipReopen && _guiManager.IsOpen() && ((ScreenContext)m_AllMenus).IsActive())
            {
                if (_guiManager.HasPrompt())
                {
                    _guiManager.ClosePrompt();
                }
                ((ScreenContext)m_AllMenus).Reopen();
            }

            // State follow-up. The main menu shows the settings screen with its zoom applied to
            // the camera. Play relays the board.
            switch (m_GameState)
            {
                case GameState.MainMenu:
                    m_AllMenus.GetSettingsScreen().Show();
                    GetInfoBar()?.ApplyCamera(10, m_AllMenus.GetSettingsScreen().GetZoom());
                    RefreshMenuLayer(false);
                    break;
                case GameState.Playing:
                    _sol.Relayout(true);
                    break;
            }

            // The stage settings are applied on every reset. Phones also begin a renderer batch
            // here.
            _screenController.Stage.Apply();
            if (DeviceProfile.IsPhoneFamily())
            {
                Host.Renderer.BeginBatch();
            }
            if (m_User != null)
            {
                m_AllMenus.GetMobileOptionsScreen().Refresh();
            }
        }

        /// <summary>
        /// Quits the running game while playing, or in any state when forced. It then saves
        /// persisted data if a profile object exists and resets the clear colour through
        /// UpdateCursorMode.
        /// </summary>
        public void PauseLogic(bool force = false)
        {
            if (m_GameState == GameState.Playing || force)
            {
                _sol.QuitGame();
            }
            if (m_User != null)
            {
                m_Persistence.Save();
            }
            UpdateCursorMode(false);
        }

        /// <summary>
        /// Returns null without an initialized profile or options store. LoadGame and
        /// FinalizeSession read HybridMode from this.
        /// </summary>
        internal ScreenController.Options GetModulesOptions()
        {
            if (m_User == null || !m_User.IsInitialized)
            {
                return null;
            }

            if (_uOptions == null)
            {
                return null;
            }

            return _uOptions.GetUserOptions().ModulesOptions;
        }

        /// <summary>
        /// Returns the store only while an initialized profile is loaded, otherwise null.
        /// </summary>
        internal PersistenceStore GetPersistence()
        {
            if (m_User == null || !m_User.IsInitialized)
            {
                return null;
            }

            return m_Persistence;
        }

        /// <summary>
        /// With reset, the camera is reapplied with default arguments. Otherwise only its transform
        /// is updated. Both paths end in PauseLogic.
        /// </summary>
        internal void RefreshMenuLayer(bool reset = false)
        {
            if (reset)
            {
                GetInfoBar()?.ApplyCamera(-1, null);
            }
            else
            {
                GetInfoBar()?.UpdateCameraTransform();
            }
            PauseLogic(false);
        }

        /// <summary>
        /// Applies the user's cursor speed
        /// </summary>
        public void StartCursorMovement()
        {
            // Needs a loaded profile and storage support.
            if (!HasActiveGame())
            {
                return;
            }
            if (!DeviceProfile.HasStorage())
            {
                return;
            }

            // A speed of zero or less means the system cursor speed. If a custom speed is active,
            // the captured original state is put back.
            if (this.GetUserOptions(false).Misc.CursorSpeed <= 0)
            {
                if (m_CursorActive)
                {
                    StopCursorMovement();
                }
                return;
            }

            // The original cursor state is captured only on the first activation, so m_CursorState
            // always holds the pre-change state that StopCursorMovement restores.
            if (!m_CursorActive && !CursorTools.CaptureState(ref m_CursorState))
            {
                Log.Error(StringTable.CursorCaptureFailed());
                return;
            }

            CursorTools.CursorState state = m_CursorState;
            // Speeds outside 0 to 6 are reset to 0 in the options. For example, a saved 9 becomes
            // 0 and is then applied as 0.
            if (this.GetUserOptions(false).Misc.CursorSpeed < 0 || this.GetUserOptions(false).Misc.CursorSpeed > 6)
            {
                this.GetUserOptions(false).Misc.CursorSpeed = 0;
            }
            CursorTools.SetSpeed(ref state, (int)this.GetUserOptions(false).Misc.CursorSpeed);
            CursorTools.ApplyState(ref state);
            m_CursorActive = true;
        }

        /// <summary>
        /// Restores the original cursor speed
        /// </summary>
        public void StopCursorMovement()
        {
            if (!DeviceProfile.HasStorage())
            {
                return;
            }
            if (!m_CursorActive)
            {
                return;
            }

            // Restores the state captured before the first speed change and marks the cursor as
            // inactive.
            CursorTools.ApplyState(ref m_CursorState);
            m_CursorActive = false;
        }

        public void UpdateCursorMode(bool force = false)
        {
            // Only desktop default mode during play, without force, may use the saved background
            // colour. It uses that colour when a profile exists and the background mode is 0.
            // Every other case clears to black.
            if (DeviceProfile.IsDefaultMode() && m_GameState == GameState.Playing && !force)
            {
                if (!DeviceProfile.IsPhoneFamily() && m_User != null && m_Persistence.Background.Mode == 0)
                {
                    Host.Renderer.SetClearColour(ref m_Persistence.Background.Colour);
                    return;
                }
                Host.Renderer.SetClearColour(0f, 0f, 0f);
                return;
            }
            Host.Renderer.SetClearColour(0f, 0f, 0f);
        }

        /// <summary>
        /// Reads the user option. 0 never hides the menu, 1 hides it only in landscape, 2 always
        /// hides it, and any other value does not hide it.
        /// </summary>
        public bool ShouldHideMenu()
        {
            switch (this.GetUserOptions(false).Misc.HideMenuMobile)
            {
                case 0:
                    return false;
                case 1:
                    if (Host.IsLandscape())
                    {
                        return true;
                    }
                    return false;
                case 2:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Returns the settings screen id. LoadGame and ApplyCompatibilityFixes open it as the
        /// first screen.
        /// </summary>
        public InputEvent GetDefaultScreen()
        {
            return TableScreen.SettingsScreenId;
        }

        /// <summary>
        /// An integer stored as text in the startup settings' Extra1. It reads as -1 when the
        /// settings are missing or the text is not an integer, for example "" gives -1 and "7"
        /// gives 7. Writes are ignored, with a log entry, when the settings are missing.
        /// </summary>
        private int StartupExtra1
        {
            get
            {
                if (this.GetSettings(true) == null)
                {
                    Log.Error(StringTable.SettingsMissing());
                    return -1;
                }

                int value;
                if (!int.TryParse(GetResolutionSettings().Extra1, NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
                {
                    return -1;
                }
                return value;
            }
            set
            {
                if (this.GetSettings(true) == null)
                {
                    Log.Error(StringTable.SettingsMissing());
                    return;
                }
                GetResolutionSettings().Extra1 = value.ToString();
            }
        }

        /// <summary>
        /// Same text storage in Extra2. The value 10 marks the extra decks as unlocked, as
        /// RestartGame writes and HasDecksUnlocked checks.
        /// </summary>
        private int DecksUnlockLevel
        {
            get
            {
                if (this.GetSettings(true) == null)
                {
                    Log.Error(StringTable.SettingsMissing());
                    return -1;
                }

                int value;
                if (!int.TryParse(GetResolutionSettings().Extra2, NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
                {
                    return -1;
                }
                return value;
            }
            set
            {
                if (this.GetSettings(true) == null)
                {
                    Log.Error(StringTable.SettingsMissing());
                    return;
                }
                GetResolutionSettings().Extra2 = value.ToString();
            }
        }

        /// <summary>
        /// Loads the user profile and upgrades the settings saved by older versions
        /// </summary>
        public bool LoadGame(UserProfile profile, bool quiet, bool skip)
        {
            // A skipped load releases any sound session and returns false without touching the
            // profile.
            if (skip)
            {
                if (m_Sound.HasSoundSlots())
                {
                    m_Sound.ReleaseSession(false);
                }
                return false;
            }

            m_User = profile;
            // Only the first load of this controller counts as a new run.
            if (m_FirstLoad)
            {
                m_User.RunCount++;
                m_FirstLoad = false;
            }

            // Progress is reset before the new options store loads, so nothing from the previous
            // profile carries over.
            _sol.ResetProgress();
            _uOptions = new UserOptionsStore(this, profile);
            _uOptions.LoadAll(quiet, skip);

            // HybridMode from the profile's module options overrides the startup setting when they
            // differ.
            if (GetResolutionSettings().HybridMode != GetModulesOptions().HybridMode)
            {
                GetResolutionSettings().HybridMode = GetModulesOptions().HybridMode;
            }

            CameraPresets.ApplyCameraPresets(m_Camera.Presets, 10);
            CameraPresets.ApplyCameraPresets(m_Camera.Presets, 11);

            // Migrations compare the version the profile was saved with. For example, a profile
            // saved at 7.82 is below 7.83 and 7.821, so the score warning is turned off and award
            // popups are turned on, but it is not below 7.8.
            if (_uOptions.ParseGameVersion() < 7.83f)
            {
                Log.Info(StringTable.UpgradeScoreWarning());
                this.GetUserOptions(false).Misc.ShowScoreReductionWarning = false;
            }
            if (_uOptions.ParseGameVersion() < 7.821f)
            {
                Log.Info(StringTable.UpgradeAwardsPopups());
                this.GetUserOptions(false).Misc.ShowAwardsPopups = true;
            }
            // Runs for profiles before 7.8, or when the startup settings have no menu sound volume
            // yet. Menu sounds default to off on phones and on elsewhere at 0.1, mirrored into the
            // startup settings. Controller sounds are turned on at 0.2.
            if (_uOptions.ParseGameVersion() < 7.8f || !GetResolutionSettings().MenuSoundsVolume.HasValue)
            {
                Log.Info(StringTable.UpgradeMenuSounds());
                if (DeviceProfile.IsPhoneFamily())
                {
                    this.GetUserOptions(false).Sounds.MenuSoundsOn = false;
                }
                else
                {
                    this.GetUserOptions(false).Sounds.MenuSoundsOn = true;
                }
                this.GetUserOptions(false).Sounds.MenuSoundsVol = 0.1f;
                if (this.GetSettings(true) != null)
                {
                    GetResolutionSettings().MenuSoundsOn = this.GetUserOptions(false).Sounds.MenuSoundsOn;
                    GetResolutionSettings().MenuSoundsVolume = this.GetUserOptions(false).Sounds.MenuSoundsVol;
                }
                this.GetUserOptions(false).Sounds.ControllerSoundsOn = true;
                this.GetUserOptions(false).Sounds.ControllerSoundsVol = 0.2f;
            }

            m_Statistics.LoadStats();
            // A meter that is not available is dropped for the rest of the session, so later uses
            // see null.
            if (m_Battery != null)
            {
                m_Battery.Refresh();
                if (!m_Battery.IsAvailable())
                {
                    m_Battery = null;
                }
            }

            // Keeps the unlock in sync both ways. A settings level of 10 sets the profile's DLC
            // flag. A profile with the flag but another level writes 10 and saves the settings.
            if (DecksUnlockLevel == 10 && this.GetUserOptions(false) != null && !(bool)this.GetUserExtraData(false).HasDecksDLC)
            {
                this.GetUserExtraData(false).HasDecksDLC = (BoolOneByte)true;
            }
            else if (m_User != null && m_User.IsInitialized && (bool)this.GetUserExtraData(false).HasDecksDLC && DecksUnlockLevel != 10)
            {
                DecksUnlockLevel = 10;
                this.GetSettings(true)?.Save(false);
            }

            // The layout is refreshed and the game list is rebuilt before the current game index
            // is taken from the settings screen's selection.
            m_BoardLayout.Refresh(CoreDevice.Layout.Unset);
            _sol.BuildGameList();
            _sol.CurrentGameIndex = m_AllMenus.GetSettingsScreen().GetSelectedGame();

            // Statistics are converted once, on non-quiet loads. The flag is set only when
            // SaveStats succeeds, so a failed conversion is tried again next time.
            if (!quiet && !this.GetUserOptions(false).Misc.ConvertedStats && _uStatsManager.SaveStats())
            {
                this.GetUserOptions(false).Misc.ConvertedStats = true;
            }

            // A startup failure shows an error dialog and abandons the load. ProcessStartupSteps
            // has already asked the host to exit.
            if (!this.ProcessStartupSteps())
            {
                CursorTools.ShowError((CoreDevice)Host, CursorTools.LogLevel.Error, StringTable.StartupErrorTitle(), StringTable.StartupErrorText(), (CursorTools.NavigationOptions)null);
                return false;
            }

            this.ResumeGame();
            // The card sound handler is set unconditionally here. UpdateCardSounds below replaces
            // or clears it according to the CardSoundsOn option.
            CardDeck.SetHandler(new Cards.CardSoundHandler(m_MoveHistory.PlayCardSound));
            _sol.LoadOptions(false);
            m_AllMenus.GetLobbyView().Show();
            this.SetGameState(GameState.MainMenu);
            _sol.SelectGame(m_AllMenus.GetSettingsScreen().GetSelectedGame());

            // Phones hide the options scene and force the current orientation through
            // ChangeRotation, so the rotation lock is applied even when the orientation is
            // unchanged.
            if (DeviceProfile.IsPhoneFamily())
            {
                m_AllMenus.GetOptionsScene().Hide();
                this.ChangeRotation(Host.GetOrientation(), true);
            }

            UpdateCardSounds();
            if (DeviceProfile.HasStorage())
            {
                StartCursorMovement();
            }

            m_AllMenus.GetOptionsScene().Attach(_guiManager, (Widget.PendingRequest)null, -1, 0);
            SyncLanguage();
            m_AllMenus.GetMobileOptionsScreen().Attach((Widget.PendingRequest)null, true);
            m_Sound.UpdateVolumes();
            _guiManager.ShowScreen(GetDefaultScreen(), (object)null);

            // A JustRegistered value of 1 opens the game menu once and becomes 2, so it does not
            // open again.
            if (GetResolutionSettings().JustRegistered == 1)
            {
                _guiManager.ShowScreen(TableScreen.GameMenuScreenId, (object)null);
                GetResolutionSettings().JustRegistered = 2;
            }

            // If the profile's country code is not found, a country page and prompt open and the
            // method returns early. The screen reload, upgrade notices and compatibility fixes are
            // skipped on this load.
            if (_screenController.Background.IndexOfCode(m_User.CountryCode, true) < 0)
            {
                GetScreenManager(false).GetChannelHost().RequirePages().Open(new PageChannel.SelectedHandler(this.SetPlayerName));
                _guiManager.ShowPrompt((string)null, StringTable.ChooseCountryPrompt(), new GuiManager.ResultHandler(this.OnMenuChoice));
                return true;
            }

            this.VerifyStatus();
            ReloadScreen();

            // Upgrade notices are chosen by the saved version. On default mode, 7.83 up to 7.831
            // gets a message with no title, and anything below 7.83 gets the interface-changed
            // notice and the legacy interface turned off. A version below 7.8 in another mode
            // copies the card sound setting to award sounds at 0.2.
            string message = null;
            string title = null;
            if (!quiet && m_User.GameVersion >= 7.83f && m_User.GameVersion < 7.831f && DeviceProfile.IsDefaultMode())
            {
                Log.Warning(string.Format(StringTable.UpgradeLog7830(), (object)m_User.GameVersion));
                title = null;
                message = StringTable.UpgradeNotice7830();
            }
            else if (!quiet && m_User.GameVersion < 7.83f && DeviceProfile.IsDefaultMode())
            {
                Log.Warning(string.Format(StringTable.UpgradeLog783(), (object)m_User.GameVersion));
                title = LanguageManager.GetPhraseAlias(StringTable.InterfaceChangedTitle())?.Value();
                message = LanguageManager.GetPhraseAlias(StringTable.InterfaceChangedText())?.Value();
                this.GetUserOptions(false).Misc.UseLegacyInterface = false;
                this.GetUserOptions(false).Misc.HideInterfaceIcons = false;
            }
            else if (!quiet && m_User.GameVersion < 7.8f)
            {
                Log.Warning(string.Format(StringTable.UpgradeLog78(), (object)m_User.GameVersion));
                title = LanguageManager.GetPhraseOrDefaultAlias(StringTable.SoundsChangedKey(), StringTable.SoundsChangedDefault(), false)?.Value();
                message = StringTable.SoundsChangedText();
                this.GetUserOptions(false).Sounds.AwardsSoundsOn = this.GetUserOptions(false).Sounds.CardSoundsOn;
                this.GetUserOptions(false).Sounds.AwardsSoundsVol = 0.2f;
            }
            else if (!quiet && m_User.GameVersion < 7.5f && DeviceProfile.IsDefaultMode())
            {
                Log.Warning(string.Format(StringTable.UpgradeLog75(), (object)m_User.GameVersion));
                title = StringTable.OldVersionTitle();
                message = StringTable.OldVersionText();
            }

            // The compatibility fixes and the periodic deck slideshow run only when no upgrade
            // notice is due. Runs 14, 19, 24 and so on (10 or more, remainder 4 when divided by 5)
            // show the deck slideshow.
            if (!quiet && message == null && title == null)
            {
                ApplyCompatibilityFixes();
                if (!_guiManager.HasPrompt() && this.GetCurrentGame(false).RunCount >= 10u && this.GetCurrentGame(false).RunCount % 5u == 4u)
                {
                    m_AllMenus.GetDeckSlideshow().Show((string)null);
                }
            }

            // A notice is shown only when the GUI is open with no prompt. Otherwise it is logged
            // and dropped. Closing it opens the game menu screen.
            if (title != null || message != null)
            {
                if (_guiManager.IsOpen() && !_guiManager.HasPrompt())
                {
                    _guiManager.ShowPrompt(title, message, new GuiManager.ResultHandler(this.OnUpgradeNoticeClosed));
                }
                else
                {
                    Log.Error(StringTable.PromptSkipped());
                }
            }

            return true;
        }

        /// <summary>
        /// The result is ignored. Any answer opens the country flag screen.
        /// </summary>
        public void OnMenuChoice(GuiManager.PromptResult result)
        {
            _guiManager.ShowScreen(CountryFlagSet.CountryKey, (object)null);
        }

        /// <summary>
        /// Stores the given country code on the profile and refreshes the GUI. It is reported as a
        /// bug when no initialized profile is loaded.
        /// </summary>
        public void SetPlayerName(string countryCode)
        {
            if (m_User == null || !m_User.IsInitialized)
            {
                Log.Bug(null);
                return;
            }

            m_User.CountryCode = countryCode;
            _guiManager.Refresh();
        }

        /// <summary>
        /// Selects the language saved in the user options
        /// </summary>
        public void SyncLanguage()
        {
            GameSettings settings = this.GetSettings(false);
            // A language chosen at startup wins. Its name is copied into the user options and the
            // flag is cleared, so the saved option does not override it this time.
            if (settings.Startup.LanguageWasSet)
            {
                this.GetUserOptions(false).Misc.Language = LanguageManager.GetCurrentLanguageName();
                settings.Startup.LanguageWasSet = false;
                return;
            }

            int current = LanguageManager.ValidateCurrentIndex();
            int found = -1;
            // Case-insensitive search over all languages. If names repeat, the last match wins.
            for (int i = 0; i < LanguageManager.GetLanguageCount(); i++)
            {
                if (StringUtil.EqualsIgnoreCase(this.GetUserOptions(false).Misc.Language, LanguageManager.GetLanguageName(i)))
                {
                    found = i;
                }
            }

            // Changes only when a match exists and differs from the current index. It then stores
            // the name in the startup settings, applies it to the GUI and relays a loaded GUI.
            if (found >= 0 && found != current)
            {
                LanguageManager.SelectLanguageByIndex(found);
                settings.Startup.LanguageName = LanguageManager.GetCurrentLanguageName();
                _guiManager.ApplyLanguage();
                if (_guiManager.IsLoaded())
                {
                    _guiManager.Relayout();
                }
            }
        }

        /// <summary>
        /// With decks unlocked, a header and question are shown and the answer goes to OnDecksOpen.
        /// Otherwise OnDecksOpen runs at once. The deck name and source are not read.
        /// </summary>
        internal void HandleDeckPick(string deckName, Cards.CardSource source)
        {
            if (HasDecksUnlocked())
            {
                _guiManager.SetHeader(LanguageManager.GetPhraseAlias(StringTable.DecksUnlockedTitle())?.Value(), (string)null);
                _guiManager.ShowQuestion((string)null, LanguageManager.GetPhraseAlias(StringTable.DecksUnlockedText())?.Value(), new GuiManager.ResultHandler(this.OnDecksOpen));
                return;
            }

            this.OnDecksOpen(GuiManager.PromptResult.Confirm);
        }

        /// <summary>
        /// The result is ignored. It navigates to Show and opens the deck selector with the
        /// Accepted move kind.
        /// </summary>
        private void OnDecksOpen(GuiManager.PromptResult result)
        {
            m_CommandRouter.NavigateTo(GameCommandRouter.NavigationTarget.Show);
            _guiManager.ShowScreen(TableScreen.CardDeckSelectorId, (object)MoveTracker.MoveKind.Accepted);
        }

        /// <summary>
        /// Unlocks the extra decks and restarts the game
        /// </summary>
        public void RestartGame(bool silent = false)
        {
            // The unlock state is read before it is changed, so the toast below appears only on
            // the first unlock.
            bool wasUnlocked = HasDecksUnlocked();
            // Writes the unlock level and saves the settings at once. GetSettings(false) is not
            // null-checked here.
            DecksUnlockLevel = 10;
            this.GetSettings(false).Save(false);

            // A loaded profile also gets the DLC flag and its user data is saved.
            if (m_User != null && m_User.IsInitialized && this.GetUserOptions(false) != null)
            {
                this.GetUserExtraData(false).HasDecksDLC = (BoolOneByte)true;
                SaveUserData();
            }
            if (_sol != null)
            {
                _sol.BuildGameList();
            }

            // The board is reset, relaid and run through the startup steps again, ignoring their
            // result, then the screen reloads so the unlocked decks are used.
            ResetLayout();
            if (m_BoardLayout != null)
            {
                m_BoardLayout.Refresh(CoreDevice.Layout.Unset);
            }

            this.ProcessStartupSteps();
            ReloadScreen();

            // The toast shows for 4 seconds, and only when the GUI is open without a prompt and
            // silent is false.
            if (!wasUnlocked && _guiManager != null && _guiManager.IsOpen() && !_guiManager.HasPrompt() && !silent)
            {
                _guiManager.ShowToast((TextSetting)null, LanguageManager.GetPhraseAlias(StringTable.DecksUnlockedToast()), 4d, false);
            }
        }

        /// <summary>
        /// The profile flag is checked first. Without a usable profile a warning is logged. Then
        /// the settings level 10 counts as unlocked on its own.
        /// </summary>
        public bool HasDecksUnlocked()
        {
            if (m_User != null && m_User.IsInitialized && this.GetUserOptions(false) != null)
            {
                if ((bool)this.GetUserExtraData(false).HasDecksDLC)
                {
                    return true;
                }
            }
            else
            {
                Log.Warning((Log.LogEntry)null);
            }

            if (DecksUnlockLevel == 10)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The return value says whether the check could decide, and allowed carries the decision,
        /// which defaults to true. An empty name, no profile or a None source return false. Only
        /// DLC decks depend on the unlock state.
        /// </summary>
        public bool CheckCardAllowed(string deckName, Cards.CardSource source, out bool allowed)
        {
            allowed = true;
            if (StringUtil.IsNullOrEmpty(deckName))
            {
                Log.Warning((Log.LogEntry)null);
                return false;
            }
            if (m_User == null || !m_User.IsInitialized)
            {
                Log.Bug(null);
                return false;
            }
            if (source == Cards.CardSource.None)
            {
                return false;
            }
            if (source == Cards.CardSource.Dlc)
            {
                allowed = HasDecksUnlocked();
                return true;
            }
            return true;
        }

        /// <summary>
        /// Same guards as CheckCardAllowed without the DLC rule. Any named deck from a real source
        /// may be dropped once a profile is loaded.
        /// </summary>
        public bool CanDropCard(string deckName, Cards.CardSource source)
        {
            if (StringUtil.IsNullOrEmpty(deckName))
            {
                Log.Warning((Log.LogEntry)null);
                return false;
            }
            if (m_User == null || !m_User.IsInitialized)
            {
                Log.Bug(null);
                return false;
            }
            if (source == Cards.CardSource.None)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Fixes up settings saved by older versions and restores the screen the user left the game on
        /// </summary>
        public void ApplyCompatibilityFixes()
        {
            // Makes sure some valid screen shows before the fixes run, using the default screen
            // with the -1 argument.
            if (!_guiManager.IsOpen())
            {
                _guiManager.ShowScreen(GetDefaultScreen(), (sbyte)(-1));
            }
            else if (!_guiManager.GetCurrentScreen().IsValid())
            {
                _guiManager.ShowScreen(GetDefaultScreen(), (sbyte)(-1));
            }

            _uOptions.ParseGameVersion();
            // Before 6.71, mobile brightness values below 10 are reset to 100. For example, a
            // saved 5 becomes 100 and 40 stays 40.
            if (_uOptions.ParseGameVersion() < 6.71f)
            {
                if (this.GetUserOptions(false).Misc.CardsBrightnessMobile < 10)
                {
                    this.GetUserOptions(false).Misc.CardsBrightnessMobile = 100;
                }
                if (this.GetUserOptions(false).Misc.BgBrightnessMobile < 10)
                {
                    this.GetUserOptions(false).Misc.BgBrightnessMobile = 100;
                }
            }
            // Before 6.4, persisted deck data is reset and the deck manager options take the
            // defaults built from the current cards.
            if (_uOptions.ParseGameVersion() < 6.4f)
            {
                GetPersistence().Decks.Reset();
                DeckManager.DecksOptions current = GetDeckManager().Options;
                DeckManager.DecksOptions defaults = DeckManager.CreateDefaultOptions(GetCards());
                current.CopyFrom(ref defaults, true);
            }
            if (_uOptions.ParseGameVersion() < 6f)
            {
                _uOptions.ApplyDisplayDefaults();
            }
            // Before 6.36, the camera options are reset and preset 1 is selected.
            if (_uOptions.ParseGameVersion() < 6.36f)
            {
                GetInfoBar().ResetOptions();
                GetInfoBar().Presets.Current = 1;
            }
            // Versions below 7 stop here after showing the game menu screen, so the last screen is not
            // restored.
            if (_uOptions.ParseGameVersion() < 7f)
            {
                m_AllMenus.GetGameMenuScreen().Show();
                return;
            }

            // The last screen is not restored while a prompt is up or the host has a countdown
            // running.
            if (_guiManager.HasPrompt())
            {
                Log.Debug(StringTable.ResumeBlockedByPrompt());
                return;
            }
            if (Host.countdownStep.HasValue)
            {
                Log.Info(StringTable.ResumeBlockedByCountdown());
                return;
            }

            // A profile that ended during play continues the saved game, but only if TrySave
            // succeeds. Otherwise nothing is restored.
            if (this.GetUserOptions(false).Menus.EndGameState == GameState.Playing)
            {
                if (_sol.TrySave(true, true))
                {
                    m_AllMenus.GetSettingsScreen().Continue();
                    return;
                }
            }
            else if (this.GetUserOptions(false).Menus.EndGameState == GameState.MainMenu)
            {
                bool restore = true;
                InputEvent screen = this.GetUserOptions(false).Menus.EndGameScreen;
                if (screen == TableScreen.DeckSlideshowId || screen == MenuIds.Options || screen == DeckController.EditState || screen == MenuIds.Rules || screen == TableScreen.MessagesScreenId || screen == TableScreen.ScoreboardScreenId || screen == TableScreen.GraphsScreenId || screen == TableScreen.CardActivationScreenId || screen == MenuIds.Awards || screen == MenuIds.Statistics || screen == DeckController.ExportState || screen == DeckController.PrintState || screen == MenuIds.About || screen == ShareMenu.Screen || screen == SessionManager.PrimaryChannel || screen == SessionManager.SecondaryChannel)
                {
                    restore = false;
                }
                else if (screen == TableScreen.FoldAction)
                {
                    if (DeviceProfile.IsPhoneFamily())
                    {
                        restore = false;
                    }
                }
                else if (screen == TableScreen.CardDeckSelectorId)
                {
                    restore = false;
                    DecksScreen.Open(this);
                }
                else if (screen == TableScreen.MusicBoxScreenId)
                {
                    restore = false;
                    m_AllMenus.GetSettingsScreen().ShowExit();
                }
                else if (screen == TableScreen.HitAction)
                {
                    restore = false;
                }

                // The restore is also skipped when the saved screen is invalid or already showing.
                if (restore && this.GetUserOptions(false).Menus.EndGameScreen.IsValid() && _guiManager.GetCurrentScreen() != this.GetUserOptions(false).Menus.EndGameScreen)
                {
                    _guiManager.ShowScreen(this.GetUserOptions(false).Menus.EndGameScreen, (object)null);
                }
            }
        }

        /// <summary>
        /// Installs the card sound handler when card sounds are on and clears it otherwise.
        /// </summary>
        public void UpdateCardSounds()
        {
            if (this.GetUserOptions(false).Sounds.CardSoundsOn)
            {
                CardDeck.SetHandler(new Cards.CardSoundHandler(m_MoveHistory.PlayCardSound));
                return;
            }
            CardDeck.SetHandler((Cards.CardSoundHandler)null);
        }

        /// <summary>
        /// Saves and unloads the current user profile
        /// </summary>
        public void EndCurrentGame()
        {
            // Both missing and uninitialized profiles are logged as critical and nothing is saved.
            if (m_User == null)
            {
                Log.Critical(StringTable.NoUserProfile());
                return;
            }

            if (!m_User.IsInitialized)
            {
                Log.Critical(StringTable.UserProfileInvalid());
                return;
            }

            if (DeviceProfile.HasStorage())
            {
                StopCursorMovement();
            }

            // Save order: lobby, end state and options, then user data. Each needs m_User, so
            // m_User is cleared only after the core, layout, score highlight and sound session are
            // reset.
            m_AllMenus.GetLobbyView().Save();
            SaveEndState();
            if (_uOptions != null)
            {
                _uOptions.SaveAll();
            }
            SaveUserData();
            _sol.Reset();
            ResetLayout();
            GetStats().HighlightIndex = -1;
            m_Sound.ReleaseSession(false);

            m_User = null;
        }

        /// <summary>
        /// Resets the select-game screen.
        /// </summary>
        public void ResetPanel()
        {
            m_AllMenus.GetSelectGameScreen().Reset();
        }

        /// <summary>
        /// Default mode gets a full reset with the GUI reopened. Other modes refresh the rotation
        /// state, which also resets and refreshes.
        /// </summary>
        public void OnResume()
        {
            if (DeviceProfile.IsDefaultMode())
            {
                ResetAndRefresh(false);
                return;
            }
            RefreshRotationState();
        }

        /// <summary>
        /// Called when the window gains or loses the focus
        /// </summary>
        public void OnPauseChanged(bool active)
        {
            // Custom cursor speed applies only while the window has focus, so the system cursor is
            // restored on focus loss.
            if (DeviceProfile.HasStorage())
            {
                if (!active)
                {
                    StopCursorMovement();
                }
                else
                {
                    StartCursorMovement();
                }
            }

            // Focus handling is skipped during the victory animation or a replay.
            if (!m_VictoryAnimator.IsVictoryRunning() && !m_Replay.IsActive())
            {
                // On regaining focus, the messages screen resumes only if it was the focus loss
                // that paused play.
                if (active && _guiManager.IsOpen() && _guiManager.GetCurrentScreen() == TableScreen.MessagesScreenId && m_PausedByFocusLoss)
                {
                    m_AllMenus.GetMessagesScreen().Resume();
                }
                else if (!active && m_GameState == GameState.Playing)
                {
                    // Losing focus while playing pauses the game on desktop when no GUI is open,
                    // and on phones when the ActionPanelId screen shows. The flag records that the
                    // pause came from the focus loss.
                    if (DeviceProfile.IsDefaultMode() && !_guiManager.IsOpen() || DeviceProfile.IsPhoneFamily() && _guiManager.GetCurrentScreen() == TableScreen.ActionPanelId)
                    {
                        m_CommandRouter.RequestNewDeal();
                        m_PausedByFocusLoss = true;
                    }
                }
            }

            // The flag is cleared on every activation, after the check above has read it.
            if (active)
            {
                m_PausedByFocusLoss = false;
            }

            // On focus loss, game music stops. With a ready renderer on phones or Retina devices,
            // outside a replay, the session is finalized without ending the profile, and a game in
            // progress is saved.
            if (!active)
            {
                if (m_Sound != null)
                {
                    m_Sound.StopGameMusic(true);
                }
                if (Host.Renderer.IsReady())
                {
                    if ((DeviceProfile.IsPhoneFamily() || DeviceProfile.IsRetina()) && !m_Replay.IsActive())
                    {
                        this.FinalizeSession(m_Tutorial.IsInteractive(), false);
                        if (HasActiveGame() && m_GameState == GameState.Playing && _sol.IsGameInProgress())
                        {
                            _sol.SaveState();
                            return;
                        }
                    }
                }
                else
                {
                    Log.Warning(StringTable.RendererUnavailable());
                }
            }
        }

        /// <summary>
        /// Changes the screen orientation on the mobile version
        /// </summary>
        public void ChangeRotation(CoreDevice.ScreenOrientation orientation, bool force)
        {
            // Rotation is handled on phones only.
            if (!DeviceProfile.IsPhoneFamily())
            {
                return;
            }

            if (m_User != null && m_User.IsInitialized)
            {
                // Portrait-only turns a landscape request into the current orientation if it is
                // already portrait, or into Portrait otherwise.
                if (this.GetUserOptions(false).Misc.RotationSettingMobile == GameSettings.RotationLock.PortraitOnly)
                {
                    if (orientation == CoreDevice.ScreenOrientation.LandscapeLeft || orientation == CoreDevice.ScreenOrientation.LandscapeRight)
                    {
                        if (Host.IsPortrait())
                        {
                            orientation = Host.GetOrientation();
                        }
                        else
                        {
                            orientation = CoreDevice.ScreenOrientation.Portrait;
                        }
                    }
                }
                else if (this.GetUserOptions(false).Misc.RotationSettingMobile == GameSettings.RotationLock.LandscapeOnly)
                {
                    if (orientation == default(CoreDevice.ScreenOrientation) || orientation == CoreDevice.ScreenOrientation.PortraitUpsideDown)
                    {
                        if (Host.IsLandscape())
                        {
                            orientation = Host.GetOrientation();
                        }
                        else
                        {
                            orientation = CoreDevice.ScreenOrientation.LandscapeLeft;
                        }
                    }
                }
            }

            // Nothing happens when the resulting orientation matches the current one, unless force
            // is set.
            if (!force && orientation == Host.GetOrientation())
            {
                return;
            }

            // An open prompt is closed before rotating.
            if (_guiManager.HasPrompt())
            {
                _guiManager.ClosePrompt();
            }

            ((CoreDevice)Host).SetOrientation(orientation);

            // The GUI is rebuilt in both cases, and an open GUI is also relaid.
            if (_guiManager.IsOpen())
            {
                _guiManager.Rebuild();
                _guiManager.Relayout();
            }
            else
            {
                _guiManager.Rebuild();
            }

            RefreshRotationState();

            // An active replay re-runs its current move so the board matches the new layout.
            if (m_Replay.IsActive())
            {
                m_Replay.ReplayCurrentMove();
            }
        }

        /// <summary>
        /// Reset and GUI skin are applied even without a profile. The layout-dependent steps below
        /// need an initialized profile.
        /// </summary>
        public void RefreshRotationState()
        {
            ResetAndRefresh(false);
            ApplyGuiSkin();
            if (m_User == null || !m_User.IsInitialized)
            {
                return;
            }

            // An open scoreboard has its selection cleared with -1.
            if (_guiManager.IsOpen() && _guiManager.GetCurrentScreen() == TableScreen.ScoreboardScreenId)
            {
                m_AllMenus.GetScoreboardScreen().Select(-1);
            }

            this.RebuildBanners();
            m_HudLayout.ApplyLayout();
            m_Tutorial.ApplyLayout();

            if (_guiManager.IsOpen() && ((ScreenContext)m_AllMenus).GetCurrentScreen() == TableScreen.DeckSlideshowId)
            {
                m_AllMenus.GetDeckSlideshow().Refresh();
            }
            if (m_Replay.IsActive())
            {
                m_Replay.RedrawDragSource();
                m_Replay.ShowCurrentMove();
            }
            // Phones also update the game core for the new orientation.
            if (DeviceProfile.IsPhoneFamily())
            {
                _sol.UpdateOrientation(true);
            }
        }

        /// <summary>
        /// Stores the state and screen the game is left on
        /// </summary>
        internal void SaveEndState()
        {
            // An active replay is exited first, so the saved state is not replay state. A
            // recording also opens the videos screen, which the screen capture below then stores
            // if the GUI is open.
            if (m_Replay.IsActive())
            {
                ReplayController.PlayState state = m_Replay.GetPlayState(true);
                if (state == ReplayController.PlayState.Recording)
                {
                    m_CommandRouter.NavigateTo(GameCommandRouter.NavigationTarget.Exit);
                    _guiManager.ShowScreen(TableScreen.VideosScreenId, (object)null);
                }
                else if (state == ReplayController.PlayState.Playing)
                {
                    m_CommandRouter.NavigateTo(GameCommandRouter.NavigationTarget.Exit);
                }
                else if (state == ReplayController.PlayState.Paused)
                {
                    m_CommandRouter.NavigateTo(GameCommandRouter.NavigationTarget.Exit);
                }
                else if (state == ReplayController.PlayState.Finished)
                {
                    m_CommandRouter.NavigateTo(GameCommandRouter.NavigationTarget.Exit);
                }
                else
                {
                    Log.Error(StringTable.UnknownPlayState() + state.ToString());
                    m_CommandRouter.NavigateTo(GameCommandRouter.NavigationTarget.Exit);
                }
            }

            // The end state and current screen are stored, or InputEvent.None when no GUI is open.
            // ApplyCompatibilityFixes reads these on the next load.
            this.GetUserOptions(false).Menus.EndGameState = m_GameState;
            if (_guiManager.IsOpen())
            {
                this.GetUserOptions(false).Menus.EndGameScreen = _guiManager.GetCurrentScreen();
                return;
            }
            this.GetUserOptions(false).Menus.EndGameScreen = InputEvent.None;
        }

        /// <summary>
        /// Empty method. StartSession calls it once with 2.
        /// </summary>
        public void NoOpStep(sbyte step)
        {
        }

        /// <summary>
        /// Saves everything before the game is closed or sent to the background
        /// </summary>
        public void FinalizeSession(bool saveState, bool endGame)
        {
            // A running game is auto-played and saved only during play, when no auto-play is
            // already running and no replay is active.
            if (saveState && m_GameState == GameState.Playing && _sol != null && _sol.IsGameInProgress() && !_sol.IsAutoPlaying() && !m_Replay.IsActive())
            {
                _sol.RunAutoPlay();
                _sol.SaveState();
            }
            // On phones with an active profile, the rotation lock and hybrid mode are copied into
            // the startup settings that are saved at the end.
            if (DeviceProfile.IsPhoneFamily() && HasActiveGame())
            {
                if (_uOptions != null)
                {
                    _screenController.Stage.Startup.StartupRotationSettingMobile = _uOptions.GetUserOptions().Misc.RotationSettingMobile;
                }
                if (GetModulesOptions() != null)
                {
                    _screenController.Stage.Startup.HybridMode = GetModulesOptions().HybridMode;
                }
            }
            // Ending releases the whole profile through EndCurrentGame. Otherwise the end state,
            // options and user data are saved and the profile stays loaded.
            if (endGame)
            {
                EndCurrentGame();
            }
            else if (HasActiveGame())
            {
                SaveEndState();
                if (_uOptions != null)
                {
                    _uOptions.SaveAll();
                }
                SaveUserData();
            }
            // The stage settings are applied and saved on every path, even with no profile.
            _screenController.Stage.Apply();
            _screenController.Stage.Save(true);
        }

        /// <summary>
        /// Needs an initialized profile. It updates the extra data, flushes statistics, then has
        /// the overlay save the user.
        /// </summary>
        private void SaveUserData()
        {
            if (m_User == null || !m_User.IsInitialized)
            {
                Log.Bug(null);
                return;
            }

            this.GetUserExtraData(false).Update();
            m_Statistics.FlushSave();
            _screenController.Overlay.SaveUser(m_User, true, false);
        }

        public void ResetAllState()
        {
            // An active replay is exited before the profile is finalized.
            if (m_Replay.IsActive())
            {
                m_CommandRouter.NavigateTo(GameCommandRouter.NavigationTarget.Exit);
            }

            // Both branches end the profile. A non-interactive tutorial resets the settings page
            // and skips saving the game. An interactive one saves the game in progress first.
            if (!m_Tutorial.IsInteractive())
            {
                if (m_User?.IsInitialized ?? false)
                {
                    m_AllMenus.GetSettingsScreen().SetPage((sbyte)0);
                }
                this.FinalizeSession(false, true);
            }
            else
            {
                this.FinalizeSession(true, true);
            }

            // After the profile is gone, score tables, replay, stats, files, hints, menus, open
            // GUI screens and language are reset, and the sound session is released.
            GetStats().HighlightIndex = -1;
            m_ScoreManager.FlushScoreTable();
            m_ScoreManager.ClearFilteredScores();
            m_Replay.EndPlayback(true);
            _uStatsManager.Reset();
            m_GameFiles.Clear();
            m_TutorialPlayer.ClearHints();
            ((ScreenContext)m_AllMenus).Reset();
            if (_guiManager.IsOpen())
            {
                _guiManager.CloseAll();
            }
            LanguageManager.ResetLanguage();
            m_Sound.ReleaseSession(true);
        }

        /// <summary>
        /// Handles a touch, mouse or command event
        /// </summary>
        public bool HandleInputEvent(in InputEvents.InputEvent e)
        {
            bool handled;
            if (_guiManager.IsOpen())
            {
                // On phones with the ActionPanelId screen, input goes to the GUI only when it lands
                // on the stats bar, the game is not finished, and either the game is not in
                // progress or the stock is empty. Other events over the bar only extend the bar's
                // hold time and are consumed.
                if (DeviceProfile.IsPhoneFamily())
                {
                    if (_guiManager.GetCurrentScreen() == TableScreen.ActionPanelId)
                    {
                        // An event of the enum's default type first updates the hover position.
                        if (e.Type == default(InputEvents.EventType))
                        {
                            this.HandlePointerMove(in e.Position, false);
                        }

                        bool overStatsBar = GetHistoryController().IsHitInStatsBar(in e.Position);
                        if (!_sol.CurrentGame.IsFinished && overStatsBar)
                        {
                            if (GetGameState() != GameState.Playing || GetGameCore().CurrentGame.Board.Stock.Group.NumCards < 1)
                            {
                                if (_guiManager.HandleInput(in e))
                                {
                                    return true;
                                }
                            }
                        }
                        if (overStatsBar && e.Type != default(InputEvents.EventType))
                        {
                            GetHistoryController().ExtendStatsHold((sbyte)(-1));
                            return true;
                        }
                    }
                    else if (_guiManager.HandleInput(in e))
                    {
                        return true;
                    }
                }
                else if (_guiManager.HandleInput(in e))
                {
                    return true;
                }
            }

            // When the GUI did not take the event, it drives the game directly.
            handled = false;
            switch (e.Type)
            {
                // A press records the position, hovers there, sends a press that is not a drop,
                // and starts the press timer that mutes emulated pointer events.
                case InputEvents.EventType.TouchDown:
                    m_LastPos = e.Position;
                    this.HandlePointerMove(in m_LastPos, false);
                    handled = this.MoveCursor(e.Button, true, false, true, false);
                    m_PressStartTime = DateTime.Now;
                    break;
                // A hold moves the hover and restarts the press timer without sending a click.
                case InputEvents.EventType.TouchHold:
                    m_LastPos = e.Position;
                    this.HandlePointerMove(in e.Position, false);
                    m_PressStartTime = DateTime.Now;
                    break;
                // A release hovers with dragging set and sends a release marked as a drop, then
                // ends the timed press.
                case InputEvents.EventType.TouchUp:
                    m_LastPos = e.Position;
                    this.HandlePointerMove(in m_LastPos, true);
                    handled = this.MoveCursor(e.Button, false, true, true, false);
                    m_PressStartTime = null;
                    break;
                // A cancel sends a release that is not a drop.
                case InputEvents.EventType.TouchCancel:
                    m_LastPos = e.Position;
                    this.HandlePointerMove(in m_LastPos, false);
                    handled = this.MoveCursor(e.Button, false, false, true, false);
                    m_PressStartTime = null;
                    break;
                case InputEvents.EventType.TouchEnd:
                    m_PressStartTime = null;
                    break;
                case InputEvents.EventType.PointerMove:
                    // Pointer moves are ignored while a touch press is timed. On phones, movement
                    // of more than 4 units on either axis after 0.15 s marks the press as moved.
                    // For example, a press at (100,100) and a pointer at (106,101) at 0.2 s gives
                    // dx 6, so the state becomes 2.
                    if (!m_PressStartTime.HasValue)
                    {
                        m_LastPos = e.Position;
                        this.HandlePointerMove(in e.Position, false);
                        if (DeviceProfile.IsPhoneFamily() && m_TouchState == 1 && Host.Time > m_TouchStartTime + 0.15)
                        {
                            if (ColourBlender.Abs(e.Position.X - m_TouchStart.X) > 4f || ColourBlender.Abs(e.Position.Y - m_TouchStart.Y) > 4f)
                            {
                                m_TouchState = 2;
                            }
                        }
                    }
                    break;
                case InputEvents.EventType.PointerButton:
                    if (!m_PressStartTime.HasValue)
                    {
                        // On phones, a press still in state 1 is treated as a drop with dragging
                        // hover, and a moved press is not. A press then starts tracking again, and
                        // a release clears the state.
                        if (DeviceProfile.IsPhoneFamily())
                        {
                            if (m_TouchState == 1)
                            {
                                this.HandlePointerMove(in m_LastPos, true);
                                handled = this.MoveCursor(e.Button, e.Pressed, true, false, false);
                            }
                            else
                            {
                                this.HandlePointerMove(in m_LastPos, false);
                                handled = this.MoveCursor(e.Button, e.Pressed, false, false, false);
                            }

                            if (e.Pressed)
                            {
                                m_TouchState = 1;
                                m_TouchStart.X = m_LastPos.X;
                                m_TouchStart.Y = m_LastPos.Y;
                                m_TouchStartTime = Host.Time;
                            }
                            else
                            {
                                m_TouchState = 0;
                            }
                        }
                        else
                        {
                            handled = this.MoveCursor(e.Button, e.Pressed, false, false, false);
                        }
                    }
                    else if (!e.Pressed)
                    {
                        if (DateTime.Now >= m_PressStartTime.Value.AddSeconds(2d))
                        {
                            Log.Debug(StringTable.LongPressCancelled());
                            m_PressStartTime = null;
                        }
                    }
                    break;
                // Commands go to HandleButtonPress and repeats to HandleButton. Both return false
                // on phones.
                case InputEvents.EventType.Command:
                    handled = this.HandleButtonPress(e.Command, e.Pressed);
                    break;
                case InputEvents.EventType.CommandRepeat:
                    handled = this.HandleButton(e.Command);
                    break;
            }

            return handled;
        }

        /// <summary>
        /// Handles a gamepad gesture
        /// </summary>
        internal void HandleAction(InputRouter.GestureEvent gesture)
        {
            // While menus are active, Back and Start are handled here and every other gesture is
            // forwarded to the GUI.
            if (((ScreenContext)m_AllMenus).IsActive())
            {
                if (gesture.Kind == InputRouter.GestureKind.Back)
                {
                    if (gesture.IsReleased())
                    {
                        // While playing on the ActionPanelId screen, Back shows the action panel
                        // instead of the usual back handling.
                        if (m_GameState == GameState.Playing && ((ScreenContext)m_AllMenus).GetCurrentScreen() == TableScreen.ActionPanelId)
                        {
                            _guiManager.SetActionKind(GuiManager.ActionKind.Submit);
                            m_AllMenus.GetActionPanel().Show();
                            return;
                        }
                        _guiManager.SetActionKind(GuiManager.ActionKind.Submit);
                        HandleBackAction();
                    }
                    return;
                }
                // Start continues from the settings screen on release, and only when no prompt is
                // open.
                if (gesture.Kind == InputRouter.GestureKind.Start)
                {
                    if (gesture.IsReleased() && ((ScreenContext)m_AllMenus).GetCurrentScreen() == TableScreen.SettingsScreenId && !_guiManager.HasPrompt())
                    {
                        _guiManager.SetActionKind(GuiManager.ActionKind.None);
                        m_AllMenus.GetSettingsScreen().Continue();
                    }
                    return;
                }
                InputRouter.Forward(gesture, _guiManager);
                return;
            }

            switch (gesture.Kind)
            {
                // Face buttons send cursor button 0 or 1 with exact set. Held repeats are ignored
                // so a long press does not click again.
                case InputRouter.GestureKind.ButtonA:
                    if (!gesture.IsHeld())
                    {
                        this.MoveCursor((sbyte)0, gesture.IsDown(), false, false, true);
                    }
                    return;

                case InputRouter.GestureKind.ButtonB:
                    if (!gesture.IsHeld())
                    {
                        this.MoveCursor((sbyte)1, gesture.IsDown(), false, false, true);
                    }
                    return;

                case InputRouter.GestureKind.LeftShoulder:
                    if (gesture.IsReleased())
                    {
                        _sol.Undo();
                    }
                    return;

                case InputRouter.GestureKind.RightShoulder:
                    if (gesture.IsReleased())
                    {
                        _sol.AutoMove();
                    }
                    return;

                // The tutorial gets first use of each direction. If it does not take the move, the
                // game core moves the selection by the same step.
                case InputRouter.GestureKind.DPadLeft:
                    if (gesture.IsPressed() && !m_Tutorial.MoveSelection((sbyte)(-1), (sbyte)0))
                    {
                        _sol.MoveSelection((sbyte)(-1), (sbyte)0, false, true);
                    }
                    return;

                case InputRouter.GestureKind.DPadRight:
                    if (gesture.IsPressed() && !m_Tutorial.MoveSelection((sbyte)1, (sbyte)0))
                    {
                        _sol.MoveSelection((sbyte)1, (sbyte)0, false, true);
                    }
                    return;

                case InputRouter.GestureKind.DPadUp:
                    if (gesture.IsPressed() && !m_Tutorial.MoveSelection((sbyte)0, (sbyte)(-1)))
                    {
                        _sol.MoveSelection((sbyte)0, (sbyte)(-1), false, true);
                    }
                    return;

                case InputRouter.GestureKind.DPadDown:
                    if (gesture.IsPressed() && !m_Tutorial.MoveSelection((sbyte)0, (sbyte)1))
                    {
                        _sol.MoveSelection((sbyte)0, (sbyte)1, false, true);
                    }
                    return;

                // During play, Back toggles the main menu and opens and focuses the action panel.
                case InputRouter.GestureKind.Back:
                    if (gesture.IsReleased())
                    {
                        m_CommandRouter.ToggleMainMenu();
                        _guiManager.SetActionKind(GuiManager.ActionKind.Submit);
                        m_AllMenus.GetActionPanel().Open();
                        m_AllMenus.GetActionPanel().Focus();
                    }
                    return;

                case InputRouter.GestureKind.Start:
                    if (gesture.IsReleased())
                    {
                        m_CommandRouter.NavigateTo(GameCommandRouter.NavigationTarget.Show);
                        _guiManager.SetActionKind(GuiManager.ActionKind.None);
                    }
                    return;

                default:
                    return;
            }
        }

        /// <summary>
        /// Game-core touch handling runs only while the touch input reports an active touch.
        /// </summary>
        public void CheckAutoPlay()
        {
            if (Host.touchInput.HasActiveTouch())
            {
                _sol.HandleTouch();
            }
        }

        public bool HandleKeyCommand(GameCommand command, bool pressed, bool repeat)
        {
            // Keyboard form of the gamepad mapping. Select and AltSelect ignore repeats, and
            // directions act only on press. Every listed command returns true even when nothing
            // moved.
            switch (command)
            {
                case GameCommand.Select:
                    if (!repeat)
                    {
                        this.MoveCursor((sbyte)0, pressed, false, false, true);
                    }
                    return true;

                case GameCommand.AltSelect:
                    if (!repeat)
                    {
                        this.MoveCursor((sbyte)1, pressed, false, false, true);
                    }
                    return true;

                case GameCommand.Left:
                    if (pressed && !m_Tutorial.MoveSelection((sbyte)(-1), (sbyte)0))
                    {
                        _sol.MoveSelection((sbyte)(-1), (sbyte)0, false, true);
                    }
                    return true;

                case GameCommand.Right:
                    if (pressed && !m_Tutorial.MoveSelection((sbyte)1, (sbyte)0))
                    {
                        _sol.MoveSelection((sbyte)1, (sbyte)0, false, true);
                    }
                    return true;

                case GameCommand.Up:
                    if (pressed && !m_Tutorial.MoveSelection((sbyte)0, (sbyte)(-1)))
                    {
                        _sol.MoveSelection((sbyte)0, (sbyte)(-1), false, true);
                    }
                    return true;

                case GameCommand.Down:
                    if (pressed && !m_Tutorial.MoveSelection((sbyte)0, (sbyte)1))
                    {
                        _sol.MoveSelection((sbyte)0, (sbyte)1, false, true);
                    }
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Handles a click or tap with the given button
        /// </summary>
        public bool MoveCursor(sbyte button, bool pressed, bool isDrop, bool fromTouch, bool exact = false)
        {
            if (DeviceProfile.IsPhoneFamily())
            {
                // Double-tap detection on phones for button 0. With the last press at 10.0, a
                // press at 10.2 falls inside the 0.3 s window. If the tutorial is interactive and
                // double tap is enabled, that press and its release are swallowed.
                if (button == 0)
                {
                    if (m_SuppressRelease && !pressed)
                    {
                        m_SuppressRelease = false;
                        return true;
                    }

                    if (pressed && Host.Time < m_LastPressTime + DOUBLE_TAP_TIME)
                    {
                        if (m_Tutorial.IsInteractive() && _sol.IsDoubleTapEnabled())
                        {
                            m_SuppressRelease = true;
                            return true;
                        }
                    }
                    else if (pressed)
                    {
                        m_LastPressTime = Host.Time;
                    }
                }

                // On phones, game clicks are handled only during play on the action panel screen.
                // A replay or tutorial click takes them first.
                if (m_GameState == GameState.Playing && _guiManager.GetCurrentScreen() == TableScreen.ActionPanelId)
                {
                    if (m_Replay.IsActive())
                    {
                        m_Replay.OnSpeedChanged(button, pressed, isDrop);
                        return true;
                    }

                    if (m_Tutorial.TryHandleClick(button, pressed))
                    {
                        return true;
                    }

                    if (!_sol.CurrentGame.IsFinished)
                    {
                        // The move history brackets the click. After a double click the last press
                        // time is moved back 0.3 s, so the next tap cannot count as a double tap.
                        m_MoveHistory.BeginClick();
                        _sol.HandleClick(button, pressed, false, isDrop, false, (object)null, false, false);
                        if (m_MoveHistory.WasDoubleClick())
                        {
                            m_LastPressTime = Host.Time - DOUBLE_TAP_TIME;
                        }

                        // The score is recalculated on release only.
                        if (!pressed)
                        {
                            m_ScoreManager.CalculateScore();
                        }
                    }
                    else if (!m_Tutorial.IsRunning())
                    {
                        m_ScoreManager.RecordFinishedGame();
                        bool newHighScore = false;
                        int rangeIndex = 0;
                        UserOptionsStore.UserSingleGameOptions gameOptions = _uOptions.GetCurrentGameOptions();
                        string scoreLine, timeLine, rankLine;
                        // Looks for the first range whose newest entry is missing or lower than
                        // this score. For example, with a score of 400, range 0 holding 500 and
                        // range 1 empty, range 1 is picked. A score of 0 or less logs an error and
                        // is not a high score.
                        if (gameOptions != null && gameOptions.GameScore > 0)
                        {
                            for (int i = 0; i < m_ScoreManager.GetScoreTable().RangeCount; i++)
                            {
                                ScoreCache.ScoreEntry entry = m_ScoreManager.GetNewestScoreInRange((ScoreCache.Range)i);
                                if (!newHighScore)
                                {
                                    if (entry == null || RefAccessors.RefLevelInt(entry) < gameOptions.GameScore)
                                    {
                                        newHighScore = true;
                                        rangeIndex = i;
                                    }
                                }
                            }
                        }
                        else
                        {
                            Log.Error(StringTable.NoGameOptions());
                        }

                        // The rank line uses the mode label for the chosen range, which is 0 when
                        // no high score was found.
                        scoreLine = LanguageManager.FormatPhrase(StringTable.ScoreLinePhrase(), m_ScoreManager.GetScoreDisplay().Value());
                        timeLine = LanguageManager.FormatPhrase(StringTable.TimeLinePhrase(), m_PlayClock.GetTimeText().Value());
                        rankLine = LanguageManager.FormatPhraseWithArg2(StringTable.RankLinePhrase(), ScoreCache.ModeLabelsA[rangeIndex], _sol.GetCurrentLocalizedName());

                        // The message is shown only if all three phrases resolved.
                        if (scoreLine != null && timeLine != null && rankLine != null)
                        {
                            string message;
                            if (newHighScore)
                            {
                                message = m_User.GetDisplayName(true) + StringTable.Text31() + scoreLine + StringTable.Text26() + timeLine + StringTable.LineBreak() + rankLine + StringTable.ParagraphBreak() + LanguageManager.GetPhraseAlias(StringTable.NewHighScorePhrase())?.ToString();
                            }
                            else
                            {
                                message = m_User.GetDisplayName(true) + StringTable.Text31() + scoreLine + StringTable.Text26() + timeLine + StringTable.LineBreak() + LanguageManager.GetPhraseAlias(StringTable.GameOverPhrase())?.ToString();
                            }

                            // The action panel closes and the scoreboard opens. A high score asks
                            // a question answered by the scoreboard, and otherwise a plain message
                            // is shown, both only when no prompt is already open.
                            Actions.Close();
                            _guiManager.ShowScreen(TableScreen.ScoreboardScreenId, (object)null);
                            if (!_guiManager.HasPrompt())
                            {
                                if (newHighScore)
                                {
                                    _guiManager.ShowQuestion((string)null, message, new GuiManager.ResultHandler(m_AllMenus.GetScoreboardScreen().OnHighScoreChoice));
                                }
                                else
                                {
                                    _guiManager.ShowMessage(message);
                                }
                            }
                        }

                        return true;
                    }
                }
            }
            else
            {
                // Off phones, clicks reach the game only during play with no GUI open.
                if (!_guiManager.IsOpen() && m_GameState == GameState.Playing)
                {
                    if (m_Replay.IsActive())
                    {
                        m_Replay.OnSpeedChanged(button, pressed, isDrop);
                        return true;
                    }

                    if (m_Tutorial.TryHandleClick(button, pressed))
                    {
                        return true;
                    }

                    // In default mode, the swap option exchanges buttons 0 and 1 before any other
                    // check.
                    if (DeviceProfile.IsDefaultMode() && this.GetUserOptions(false).Misc.SwapMouseButtons)
                    {
                        if (button == 1)
                        {
                            button = 0;
                        }
                        else if (button == 0)
                        {
                            button = 1;
                        }
                    }

                    // A left press in the top-right corner, X above 580 and Y below 20, toggles
                    // the main menu and returns false without clicking the board.
                    if (button == 0 && pressed && m_PointerScreen.X > RIGHT_TXT_X && m_PointerScreen.Y < PWR_BUT_Y)
                    {
                        m_CommandRouter.ToggleMainMenu();
                        return false;
                    }

                    // Clicking a finished game navigates to Hold instead of sending the click to
                    // the board.
                    if (_sol.CurrentGame.IsFinished)
                    {
                        m_CommandRouter.NavigateTo(GameCommandRouter.NavigationTarget.Hold);
                        return true;
                    }

                    _sol.HandleClick(button, pressed, false, false, false, (object)null, false, exact);
                    if (!pressed)
                    {
                        m_ScoreManager.CalculateScore();
                    }
                }

                // While the victory animation runs, the game scene updates after each click.
                if (m_VictoryAnimator.IsVictoryRunning())
                {
                    m_AllMenus.GetGameScene().Update();
                }
            }

            // Clicks that reach the board still return false here, so HandleInputEvent reports
            // them as not handled.
            return false;
        }

        /// <summary>
        /// Hovers at the pointer location 'pos'
        /// </summary>
        public void HandlePointerMove(in Vector2 pos, bool dragging = false)
        {
            // Both coordinate forms are recomputed before any branch, so m_PointerScreen is
            // current for the corner checks in MoveCursor.
            m_PointerWorld = Host.ToWorld(in pos);
            m_PointerScreen = Host.ToScreen(in pos);
            OnPointerIdle();

            if (_guiManager.IsOpen())
            {
                if (_guiManager.GetCurrentScreen() == TableScreen.ActionPanelId)
                {
                    // On phones during play, the action panel lets the pointer drive a replay or
                    // drag cards, unless the tutorial shows a hint on the table.
                    if (DeviceProfile.IsPhoneFamily())
                    {
                        if (m_GameState == GameState.Playing)
                        {
                            if (m_Replay.IsActive())
                            {
                                m_Replay.OnResize(m_PointerWorld.X, m_PointerWorld.Y, dragging);
                                return;
                            }
                            if (!m_Tutorial.ShowsHintOnTable())
                            {
                                _sol.MoveDraggedCards(ref m_PointerWorld, dragging, false);
                                return;
                            }
                        }
                    }
                    else if (m_PointerScreen.X < PWR_BUT_X)
                    {
                        m_AllMenus.GetActionPanel().Show();
                        return;
                    }
                }
                else
                {
                    // Other open screens only receive hover on the game scene and web launcher
                    // screens.
                    if (_guiManager.GetCurrentScreen() == TableScreen.GameSceneId)
                    {
                        m_AllMenus.GetGameScene().Hover();
                        return;
                    }
                    if (_guiManager.GetCurrentScreen() == TableScreen.WebLauncherScreenId)
                    {
                        m_AllMenus.GetWebLauncherScreen().Hover();
                        return;
                    }
                }
            }
            else if (m_GameState == GameState.Playing)
            {
                if (m_Replay.IsActive())
                {
                    m_Replay.OnResize(m_PointerWorld.X, m_PointerWorld.Y, dragging);
                    return;
                }
                if (!m_Tutorial.ShowsHintOnTable())
                {
                    _sol.MoveDraggedCards(ref m_PointerWorld, dragging, false);
                }
                // In default mode, hovering the top-right region, X above 575 and Y below 21,
                // opens the HUD menu, and leaving it closes the menu.
                if (DeviceProfile.IsDefaultMode())
                {
                    if (m_PointerScreen.X > PWR_BUT_X && m_PointerScreen.Y < PWR_BUT_H)
                    {
                        _ = this.GetUserOptions(false).Misc.PowerType;
                        m_Hud.OpenMenu(false);
                        return;
                    }
                    m_Hud.CloseMenu();
                }
            }
        }

        /// <summary>
        /// Empty method called on every pointer move.
        /// </summary>
        public void OnPointerIdle()
        {
        }

        private void OnExitChoice(GuiManager.PromptResult result)
        {
            // A dismissed prompt, the enum's default result, does nothing. Confirm opens the store
            // page, and Cancel raises ExitRequested if it has subscribers.
            if (result == default(GuiManager.PromptResult))
            {
                return;
            }
            if (result == GuiManager.PromptResult.Confirm)
            {
                CursorTools.OpenStorePage((CoreDevice)Host, 0, (CursorTools.NavigationOptions)null);
                return;
            }
            if (result == GuiManager.PromptResult.Cancel)
            {
                Host.ExitRequested?.Invoke();
            }
        }

        private void OnExitInfoClosed(GuiManager.PromptResult result)
        {
            // Any answer except a dismissal opens the store page.
            if (result == default(GuiManager.PromptResult))
            {
                return;
            }
            CursorTools.OpenStorePage((CoreDevice)Host, 0, (CursorTools.NavigationOptions)null);
        }

        public bool HandleButtonPress(GameCommand command, bool pressed)
        {
            // Commands are not handled on phones.
            if (DeviceProfile.IsPhoneFamily())
            {
                return false;
            }

            // Exit on the SettingsScreenId screen asks for confirmation. Non-store, non-alternate
            // builds get a two-button choice, the others an information question.
            if (((ScreenContext)m_AllMenus).IsActive() && ((ScreenContext)m_AllMenus).GetCurrentScreen() == TableScreen.SettingsScreenId && !_guiManager.HasPrompt() && command == GameCommand.Exit)
            {
                // Builds that are not store builds and not alternate get a two-button exit choice.
                // The others get an information question.
                if (!Host.Platform.IsStoreBuild && !DeviceProfile.IsAlternate())
                {
                    _guiManager.BeginPrompt();
                    _guiManager.SetButtons(LanguageManager.GetPhraseAtAlias(StringTable.ExitDialogKey(), 0).ToString(), LanguageManager.GetPhraseAtAlias(StringTable.ExitDialogKey(), 1).ToString(), (string)null);
                    _guiManager.ShowChoice((string)null, LanguageManager.GetPhraseAlias(StringTable.ExitQuestionPhrase()).ToString(), new GuiManager.ResultHandler(this.OnExitChoice));
                    _guiManager.EndPrompt();
                    return true;
                }

                _guiManager.SetHeader(LanguageManager.GetPhraseAtAlias(StringTable.ExitDialogKey(), 0).ToString(), (string)null);
                _guiManager.ShowQuestion((string)null, LanguageManager.GetPhraseAlias(StringTable.ExitInfoPhrase()).ToString(), new GuiManager.ResultHandler(this.OnExitInfoClosed));
                return true;
            }

            // During play the command router gets the first chance, then the key mapping. A
            // command taken by the key mapping resets the input router's repeat.
            if (m_GameState == GameState.Playing)
            {
                if (m_CommandRouter.HandleCommand(command))
                {
                    return true;
                }
                if (this.HandleKeyCommand(command, pressed, false))
                {
                    GetInputRouter()?.ResetRepeat();
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Repeat path, desktop play only. It passes pressed false, so direction commands do
        /// nothing and Select or AltSelect send a release.
        /// </summary>
        public bool HandleButton(GameCommand command)
        {
            if (DeviceProfile.IsPhoneFamily())
            {
                return false;
            }
            return m_GameState == GameState.Playing && this.HandleKeyCommand(command, false, false);
        }

        /// <summary>
        /// Handles the back button, returns true if it was used
        /// </summary>
        public bool HandleBackAction()
        {
            // While playing, the first Back forces the stats bar on. The next Back on the
            // ActionPanelId screen hides the bar again. A Back with no forced bar toggles the action
            // panel and sets m_BackStep to 1 so a later Back closes the options.
            if (m_GameState == GameState.Playing)
            {
                // While playing, a first Back only forces the stats bar on.
                if (!m_HudLayout.IsStatsBarShown())
                {
                    m_HudLayout.ExtendStatsHold((sbyte)1);
                    m_StatsBarForced = true;
                    return true;
                }
                if (_guiManager.GetCurrentScreen() == TableScreen.ActionPanelId)
                {
                    if (m_StatsBarForced)
                    {
                        m_HudLayout.HandleStatsEvent((sbyte)1);
                        m_StatsBarForced = false;
                    }
                    else
                    {
                        m_BackStep = 1;
                        Actions.Toggle();
                    }
                    return true;
                }
                // On the Options menu after a counted Back or a forced bar, Back closes it. If
                // that returns to the action panel with a forced bar, the bar is hidden too.
                if (_guiManager.GetCurrentScreen() == MenuIds.Options && (m_BackStep > 0 || m_StatsBarForced))
                {
                    m_BackStep = 0;
                    m_AllMenus.GetMenuIds().GetOptions(false).Close(true, false);
                    if (m_StatsBarForced && _guiManager.GetCurrentScreen() == TableScreen.ActionPanelId)
                    {
                        m_HudLayout.HandleStatsEvent((sbyte)1);
                        m_StatsBarForced = false;
                    }
                    return true;
                }
            }
            else if (_guiManager.IsOpen())
            {
                // Back from the settings screen records step 2 and goes back.
                if (_guiManager.GetCurrentScreen() == TableScreen.SettingsScreenId)
                {
                    m_BackStep = 2;
                    m_AllMenus.GetSettingsScreen().GoBack();
                    return true;
                }
                // These menus all go back to the SettingsScreenId screen.
                if (_guiManager.GetCurrentScreen() == TableScreen.GameMenuScreenId || _guiManager.GetCurrentScreen() == TableScreen.FoldAction || _guiManager.GetCurrentScreen() == TableScreen.ScoreboardScreenId || _guiManager.GetCurrentScreen() == TableScreen.GraphsScreenId || _guiManager.GetCurrentScreen() == TableScreen.SelectGameScreenId || _guiManager.GetCurrentScreen() == TableScreen.LobbyViewId || _guiManager.GetCurrentScreen() == TableScreen.VideosScreenId || _guiManager.GetCurrentScreen() == TableScreen.MusicBoxScreenId)
                {
                    _guiManager.ShowScreen(TableScreen.SettingsScreenId, (object)null);
                    m_AllMenus.GetSettingsScreen().GoBack();
                    return true;
                }
                // The game scene cycles like play: force the bar on, then hide it, then toggle the
                // action panel.
                if (_guiManager.GetCurrentScreen() == TableScreen.GameSceneId)
                {
                    if (!m_HudLayout.IsStatsBarShown())
                    {
                        m_HudLayout.ExtendStatsHold((sbyte)1);
                        m_StatsBarForced = true;
                    }
                    else if (m_StatsBarForced)
                    {
                        m_HudLayout.HandleStatsEvent((sbyte)1);
                        m_StatsBarForced = false;
                    }
                    else
                    {
                        Actions.Toggle();
                    }
                    return true;
                }
                if (_guiManager.GetCurrentScreen() == TableScreen.ActionPanelId)
                {
                    if (m_StatsBarForced)
                    {
                        m_HudLayout.HandleStatsEvent((sbyte)1);
                        m_StatsBarForced = false;
                    }
                    else
                    {
                        Actions.Toggle();
                    }
                    return true;
                }
                if (_guiManager.GetCurrentScreen() == MenuIds.Options)
                {
                    if (m_BackStep > 0 || m_StatsBarForced)
                    {
                        m_BackStep = 0;
                        m_AllMenus.GetMenuIds().GetOptions(false).Close(true, false);
                        if (m_StatsBarForced && _guiManager.GetCurrentScreen() == TableScreen.ActionPanelId)
                        {
                            m_HudLayout.HandleStatsEvent((sbyte)1);
                            m_StatsBarForced = false;
                        }
                        return true;
                    }
                }
            }

            // Unmatched screens return false, so the caller can apply its own Back handling.
            return false;
        }

        /// <summary>
        /// Draws one frame
        /// </summary>
        public void UpdateFrame()
        {
            // Nothing is drawn before the renderer exists.
            if (Host.Renderer == null)
            {
                return;
            }

            if (DeviceProfile.IsPhoneFamily())
            {
                RenderFrame();
            }
            else if (_guiManager.IsOpen())
            {
                RenderScene();
                _guiManager.DrawBegin();
                ApplyTableMode();
                _guiManager.DrawLayers();
                _guiManager.DrawEnd();
                ApplyOverlayMode();
            }
            else
            {
                UpdateDefault();
            }

            // The award tracker draws after every path, on top of the frame.
            m_Statistics.GetAwardTracker().Draw();

            // Touch input is cleared each frame except during play while a drag is in progress
            // without a tutorial highlight. Outside play it is kept only while a blocking GUI is
            // open.
            if (m_GameState == GameState.Playing)
            {
                if (!_sol.IsDragging() || m_Tutorial.IsHighlighting())
                {
                    Host.touchInput.Clear();
                    return;
                }
            }
            else if (_guiManager == null || !_guiManager.IsOpen() || !_guiManager.IsBlocking())
            {
                Host.touchInput.Clear();
            }
        }

        public void UpdateDefault()
        {
            // The board is drawn only in the Playing and Decks states.
            if (m_GameState == GameState.Playing || m_GameState == GameState.Decks)
            {
                UpdateBoardFrame();
            }
        }

        public void UpdateBoardFrame()
        {
            // A replay draws background, HUD hiding and viewport, with phones drawing the
            // background before the viewport and desktop after it.
            if (m_Replay.IsActive())
            {
                if (DeviceProfile.IsPhoneFamily())
                {
                    SetMouseCapture(false);
                    m_Hud.HideMenu(true);
                    m_Replay.SetViewport();
                }
                else
                {
                    m_Replay.SetViewport();
                    SetMouseCapture(false);
                    m_Hud.HideMenu(true);
                }
            }
            else if (_sol.CurrentGame.IsFinished && (_sol.CurrentGameIndex == _sol.SlotPosq || _sol.CurrentGameIndex == _sol.SlotPosh))
            {
                Host.Renderer.ClearDepth();
                SetMouseCapture(false);
                m_Hud.HideMenu(true);
            }
            else
            {
                SetMouseCapture(false);
                m_Hud.HideMenu(true);
            }

            // Draw order: touch overlay, tutorial pulse, cards and move history inside one card
            // batch, replay scene end, then HUD, tutorial and replay note box on top.
            m_TouchHandler.Draw();
            m_Tutorial.Pulse();
            CardDeck.BeginDraw();
            _sol.Draw();
            m_MoveHistory.Draw();
            CardDeck.EndDraw();
            if (m_Replay.IsActive())
            {
                m_Replay.EndScene();
            }
            m_Hud.OnLoad();
            m_Hud.DrawHud();
            m_Tutorial.Draw();
            m_Replay.DrawNoteBox();
        }

        /// <summary>
        /// Draws the table background
        /// </summary>
        public void SetMouseCapture(bool skipClear)
        {
            // Desktop only. Background mode 0, or a missing or unloaded image, just clears unless
            // skipClear is set. Otherwise the image is drawn with depth testing when a profile
            // exists.
            if (!DeviceProfile.IsPhoneFamily())
            {
                if (m_Persistence.Background.Mode == 0 || m_Persistence.BackgroundImage == null || !m_Persistence.BackgroundImage.IsLoaded())
                {
                    if (!skipClear)
                    {
                        Host.Renderer.Clear();
                    }
                }
                else
                {
                    Host.Renderer.SetDepthTest(true);
                    if (m_User != null)
                    {
                        m_Persistence.BackgroundImage.Draw();
                    }
                    Host.Renderer.RestoreState();
                }
            }
        }

        /// <summary>
        /// Draws a fan of sample cards in the given area. The first call only builds the cards
        /// </summary>
        public void RenderPreview(in Dimension area, bool drawBackground)
        {
            // The first call only builds the sample group and returns without drawing, so the
            // preview appears from the second call on.
            if (m_PreviewGroup == null)
            {
                if (CardDeck == null)
                {
                    return;
                }

                m_PreviewGroup = new CardGroup(CardDeck, (string)null);
                m_PreviewGroup.Setup(CardDeck, StringTable.PreviewGroupName(), (short)52, (short)0, true, true, 0f, 0f, 0f, true, CardGroup.AlignType.HorzSpreadFan1, (short)6, 1.2f, 0f, 1.2f, 0f, false, (short)0, (short)0);
                m_PreviewGroup.SetScale(2f, 1.5f, true);
                m_PreviewGroup.AddCard(true, Cards.Suit.Hearts, Cards.Rank.AceHigh, (sbyte)0, true);
                m_PreviewGroup.AddCard(true, Cards.Suit.Spades, Cards.Rank.King, (sbyte)0, true);
                m_PreviewGroup.AddCard(true, Cards.Suit.Diamonds, Cards.Rank.Queen, (sbyte)0, true);
                m_PreviewGroup.AddCard(true, Cards.Suit.Clubs, Cards.Rank.Jack, (sbyte)0, true);
                m_PreviewGroup.AddCard(true, Cards.Suit.Hearts, Cards.Rank.Ten, (sbyte)0, true);
                m_PreviewGroup.AddCard(false, Cards.Suit.Hearts, Cards.Rank.Nine, (sbyte)0, true);
                // Every sample card gets a 1, 1.1, 1 scale and keeps its position and rotation,
                // which are passed as null.
                foreach (Card card in m_PreviewGroup.CardList)
                {
                    Vector3? position = null;
                    Vector3? rotation = null;
                    Vector3? scale = new Vector3(1f, 1.1f, 1f);
                    card.SetTransform(ref position, ref rotation, ref scale);
                }
                m_PreviewGroup.Finish(CardDeck);
                return;
            }

            // Later calls restore the group scale and camera, draw into the given area, and clear
            // depth at the end so later drawing is not depth-tested against the preview.
            m_PreviewGroup.SetScale(2f, 1.5f, true);
            GetInfoBar()?.ApplyCamera(-1, null);
            Host.Renderer.SetViewport(in area);
            if (drawBackground)
            {
                // The background is drawn without clearing when requested.
                SetMouseCapture(true);
            }
            m_Hud.HideMenu(drawBackground);
            CardDeck.BeginDraw();
            m_PreviewGroup.Draw();
            CardDeck.EndDraw();
            m_Hud.OnLoad();
            Host.Renderer.ClearDepth();
        }

        public void RenderScene()
        {
            // The victory animation replaces the whole scene, including the background menu layer
            // drawn at the end.
            if (m_VictoryAnimator.IsVictoryRunning())
            {
                m_VictoryAnimator.RenderVictory();
                return;
            }

            switch (m_GameState)
            {
                case GameState.Unset:
                case GameState.Splash:
                case GameState.UserMenus:
                    RenderBackground();
                    break;
                case GameState.MainMenu:
                case GameState.DeckGen:
                    RenderBackground();
                    break;
                case GameState.Playing:
                case GameState.Decks:
                    // An active deck slideshow clears the screen before the board draws under it.
                    if (((ScreenContext)m_AllMenus).IsActive() && ((ScreenContext)m_AllMenus).GetCurrentScreen() == TableScreen.DeckSlideshowId)
                    {
                        Host.Renderer.Clear();
                    }
                    UpdateDefault();
                    break;
            }

            m_AllMenus.DrawLayer(Message.Background);
        }

        /// <summary>
        /// Draws the middle menu layer between the GUI begin and GUI layers on desktop.
        /// </summary>
        public void ApplyTableMode()
        {
            m_AllMenus.DrawLayer(Message.Middle);
        }

        /// <summary>
        /// Draws the foreground menu layer after the GUI ends on desktop.
        /// </summary>
        public void ApplyOverlayMode()
        {
            m_AllMenus.DrawLayer(Message.Foreground);
        }

        /// <summary>
        /// Draws one frame on the mobile version
        /// </summary>
        public void RenderFrame()
        {
            // This phone path batches only in default mode, and ends the batch at the bottom.
            if (DeviceProfile.IsDefaultMode())
            {
                Host.Renderer.BeginBatch();
            }

            switch (m_GameState)
            {
                case GameState.Unset:
                case GameState.Splash:
                case GameState.UserMenus:
                    RenderBackground();
                    break;
                case GameState.MainMenu:
                case GameState.DeckGen:
                    // The main menu draws itself, and when that returns false the background is
                    // drawn instead.
                    if (!MainMenu2.Draw(false))
                    {
                        RenderBackground();
                    }
                    break;
                case GameState.Playing:
                case GameState.Decks:
                    if (m_VictoryAnimator.IsVictoryRunning())
                    {
                        m_VictoryAnimator.RenderVictory();
                    }
                    else
                    {
                        if (((ScreenContext)m_AllMenus).GetCurrentScreen() == TableScreen.DeckSlideshowId)
                        {
                            Host.Renderer.Clear();
                        }
                        UpdateDefault();
                    }
                    break;
            }

            // GUI layering: background layer, sprites with HUD layout unless the game is finished,
            // the other workspaces, middle layer, top workspace, then foreground layer.
            if (_guiManager.IsOpen())
            {
                m_AllMenus.DrawLayer(Message.Background);
                Host.Renderer.SetOrtho(true);
                Host.Renderer.BeginSprites();
                // On the exit screen, depth is cleared instead of drawing the HUD layout, and the
                // menu viewport is applied before the sprites end.
                if (((ScreenContext)m_AllMenus).GetCurrentScreen() == TableScreen.ExitScreenId)
                {
                    Host.Renderer.ClearDepth();
                }
                else if (!_sol.CurrentGame.IsFinished)
                {
                    m_HudLayout.Draw();
                }

                Host.Renderer.BeginPanel(false);
                // Every workspace is drawn here except the top workspace, the HUD bar and the
                // action panel. The top workspace is drawn after the middle layer so it sits above
                // it.
                for (int i = 0; i < _guiManager.Root.Workspaces.Count; i++)
                {
                    Workspace workspace = _guiManager.Root.Workspaces[i];
                    if (workspace != null && (object)workspace != (object)_guiManager.TopWorkspace && (object)workspace != (object)m_AllMenus.HudLayout.Panel && (object)workspace != (object)Actions.Panel)
                    {
                        if (workspace.CheckActive() && _guiManager.GetStyle().UseClip)
                        {
                            _guiManager.Canvas.SetClip(_guiManager.GetStyle().ClipRect);
                        }
                        workspace.DrawPanels();
                    }
                }
                Host.Renderer.EndPanel();

                if (((ScreenContext)m_AllMenus).GetCurrentScreen() == TableScreen.ExitScreenId)
                {
                    m_HudLayout.ApplyMenuViewport();
                }
                Host.Renderer.EndSprites();
                m_AllMenus.DrawLayer(Message.Middle);
                Host.Renderer.ResetViewport();

                if (_guiManager.TopWorkspace != null)
                {
                    Host.Renderer.BeginPanel(false);
                    if (_guiManager.TopWorkspace.CheckActive() && _guiManager.GetStyle().UseClip)
                    {
                        _guiManager.Canvas.SetClip(_guiManager.GetStyle().ClipRect);
                    }
                    _guiManager.TopWorkspace.DrawPanels();
                    Host.Renderer.EndPanel();
                }

                m_AllMenus.DrawLayer(Message.Foreground);
                _guiManager.DrawEnd();
                Host.Renderer.RestoreState();
            }

            if (DeviceProfile.IsDefaultMode())
            {
                Host.Renderer.EndBatch();
            }
        }

        /// <summary>
        /// Batching is suspended while the screen controller draws and resumed only if it was
        /// active before.
        /// </summary>
        public void RenderBackground()
        {
            bool wasBatching = Host.Renderer.SuspendBatch();
            _screenController.Draw(_guiManager);
            if (wasBatching)
            {
                Host.Renderer.BeginBatch();
            }
        }

        public void UpdateInput()
        {
            // The pending-sound result is not used. The award tracker updates every frame.
            m_Sound.HasPendingSound();
            m_Statistics.GetAwardTracker().Update();

            // With the GUI open, navigation uses both thumbsticks and the connection state, then
            // ProcessRelease runs. Otherwise the board updates directly.
            if (_guiManager.IsOpen())
            {
                _guiManager.UpdateNavigation(Host.touchInput.GamePad.ThumbSticks.Left, Host.touchInput.GamePad.ThumbSticks.Right, Host.touchInput.IsConnected());
                ProcessRelease();
                return;
            }

            CheckAutoPlay();
            ProcessHover();
        }

        public bool ProcessHover()
        {
            // Touch is updated with the factor 1. Its result later decides whether a redraw is
            // requested.
            bool touched = m_TouchHandler.Update(1f);
            if (DeviceProfile.IsPhoneFamily())
            {
                m_Hud.UpdateMenu(false);
            }
            else
            {
                m_Hud.UpdateMenu(false);
            }

            // Only the Playing state updates the core, clock, tutorial and HUD fade. Every state
            // returns true.
            switch (m_GameState)
            {
                case GameState.MainMenu:
                    return true;
                case GameState.Playing:
                    _sol.Update();
                    m_PlayClock.Refresh();
                    m_Tutorial.Update();
                    m_HudLayout.UpdateFade();
                    // A won game, its last cards landed, is recorded (scores and statistics) and
                    // the game-over screen shows (phones record it on the next tap, and show the
                    // scores).
                    if (_sol.CurrentGame.IsWon && !DeviceProfile.IsPhoneFamily() && !m_MoveHistory.IsAnimating() && !m_Replay.IsActive() && !m_Tutorial.IsRunning())
                    {
                        _uStatsManager.ApplyResult(true, false);
                        _guiManager.ShowScreen(TableScreen.GameSceneId, (object)null);
                    }
                    // A redraw is requested while touch, move animation, victory or tutorial
                    // activity is ongoing.
                    if (touched || m_MoveHistory.IsAnimating() || m_VictoryAnimator.IsVictoryRunning() || m_Tutorial.IsRunning())
                    {
                        Host.RequestRedraw();
                    }
                    return true;
                default:
                    return true;
            }
        }

        public bool ProcessRelease()
        {
            // A false result from the menu update stops the frame here and is returned.
            m_TouchHandler.Poll();
            _screenController.Update();
            if (!((ScreenContext)m_AllMenus).Update())
            {
                return false;
            }

            // The victory animation keeps the game core updating while the GUI is open.
            if (m_VictoryAnimator.IsVictoryRunning())
            {
                _sol.Update();
            }

            if (DeviceProfile.IsDefaultMode())
            {
                m_Hud.UpdateMenu(true);
            }
            else
            {
                m_Hud.UpdateMenu(true);
            }

            // During play, a replay or the phone action panel also runs the board update through
            // ProcessHover.
            switch (m_GameState)
            {
                case GameState.MainMenu:
                    return true;
                case GameState.Playing:
                    // During a replay, or on phones with the ActionPanelId screen, the board keeps
                    // updating even though the GUI is open.
                    if (m_Replay.IsActive())
                    {
                        ProcessHover();
                        return true;
                    }
                    if (DeviceProfile.IsPhoneFamily() && _guiManager.GetCurrentScreen() == TableScreen.ActionPanelId)
                    {
                        ProcessHover();
                    }
                    return true;
                default:
                    return true;
            }
        }

        /// <summary>
        /// The result is ignored. Closing the upgrade notice opens the game menu screen.
        /// </summary>
        private void OnUpgradeNoticeClosed(GuiManager.PromptResult result)
        {
            m_AllMenus.GetGameMenuScreen().Show();
        }

        public struct DirectionOffsets
        {
            public sbyte Left;
            public sbyte Right;
            public sbyte Up;
            public sbyte Down;
        }

        public struct InputFlags
        {
            public bool Pressed;
            public sbyte Button;
            public sbyte Repeat;
            public bool Handled;
        }

        /// <summary>
        /// Groups direction, option selection, input flag and scroll values with a flag for whether
        /// they are saved.
        /// </summary>
        public struct SavedInputState
        {
            public bool IsSaved;
            public DirectionOffsets Directions;
            public SelectionHolder Selection;
            public InputFlags Flags;
            public ScrollOffsets Scroll;
        }

        /// <summary>
        /// Unset is set by the constructor. Playing and Decks draw the board, MainMenu and DeckGen
        /// draw the menu or background, and SetGameState uses the play field of view only for
        /// Playing.
        /// </summary>
        public enum GameState : int
        {
            Unset = -1,
            Splash = 0,
            UserMenus = 1,
            MainMenu = 2,
            Playing = 3,
            Decks = 4,
            DeckGen = 5,
        }

        public enum OptionKind : int
        {
            None = 0,
            Sound = 1,
            Music = 2,
            Animation = 3,
            Cards = 4,
            Background = 5,
            Language = 6,
            Rotation = 7,
            Brightness = 8,
            Cursor = 9,
            Advanced = 10,
        }

        public struct SelectionHolder
        {
            public OptionKind Kind;
        }

        public struct ScrollOffsets
        {
            public sbyte StepX;
            public sbyte StepY;
            public sbyte PageX;
            public sbyte PageY;
        }
    }
}
