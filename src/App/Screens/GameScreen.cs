/*
 * Hosts the game on the platform base class. The constructor runs Initialize, which sets up, in
 * this order, logging, the language files, a CryptoStore, the screen controller and the input
 * router, and then hands back to the base class. StartGame and ValidateStartup create the
 * GameController and bring its board and screens up. PauseGame, ResumeGame, CanContinue and
 * ReleaseResources carry the controller through suspension and shutdown. HandleBackPressed pumps
 * touch input, the timed-run countdown and controller input, while Refresh draws. The controller
 * exists only between StartGame and ReleaseResources, so handlers that forward to it either check
 * it for null or assert it.
 */
using System;
using Plugin.DeviceInfo;
using Core;
using App.Sessions;
using App.Screens2;
using App.Toolkit;
using Resources;

namespace App.Screens
{
    public class GameScreen : Core.DeviceProfile
    {
        /// <summary>
        /// Built once, when the type is initialized, from the profile's key prefix and the language
        /// file name. LoadLanguages loads this path.
        /// </summary>
        private static readonly string LanguageFile = string.Concat(Toolkit.DeviceProfile.KeyPrefix, StringTable.LanguageFileName());

        private Sessions.ScreenController screens;
        private GameController controller;
        private GuiManager gui;
        internal InputRouter touchInput;
        /// <summary>
        /// Null for a normal run. Initialize sets it to 0 for a timed run, and UpdateCountdown
        /// steps it from 0 to 4. While it has a value, CreateInput skips Stage.Apply.
        /// </summary>
        internal int? countdownStep;
        /// <summary>
        /// Deadline for the current countdown step. It is set on moving to step 1, to step 2 (only
        /// when Log.IsVerbose) and to step 3.
        /// </summary>
        internal DateTime? countdownDeadline;
        /// <summary>
        /// Exposes the BLW field under this name. Initialize assigns it before CreateScreens and
        /// CreateInput, which both pass it to the screen controller.
        /// </summary>
        public CryptoStore loadingIndicator { get { return BLW; } set { BLW = value; } }

        /// <summary>
        /// The base constructor runs first and always gets ScreenFlags.Default. timedRun reaches
        /// only Initialize.
        /// </summary>
        public GameScreen(bool fullScreen, ScreenSize? windowSize, string title, string contentPath, bool resizable, ScreenSize? fullScreenSize, string iconPath, bool timedRun)
            : base(fullScreen, windowSize, title, contentPath, resizable, fullScreenSize, iconPath, ScreenFlags.Default)
        {
            Initialize(timedRun);
        }

        /// <summary>
        /// Each step needs the one before it: logging is set up before anything logs,
        /// loadingIndicator exists before CreateScreens passes it to CreateOverlay, and screens
        /// exists before CreateInput builds its stage. The base CompleteInitialization comes last,
        /// after all of this is in place.
        /// </summary>
        private void Initialize(bool timedRun)
        {
            Log.Setup(Logger, StringTable.LogName(), true);
            if (timedRun)
            {
                Log.Notice(StringTable.TimedRunStarted());
                countdownStep = 0;
            }
            LogStartupInfo();
            LoadLanguages();
            loadingIndicator = new CryptoStore(StringTable.StoreName(), true);
            EnsureOverlay();
            CreateScreens();
            CreateInput();
            base.CompleteInitialization();
        }

        /// <summary>
        /// Reads the stage of screens, so it depends on CreateScreens and CreateInput having run.
        /// Before then screens is null.
        /// </summary>
        protected override StartupSettings CreateStartupSettings()
        {
            return screens.Stage.GetStartupSettings();
        }

        private void EnsureOverlay()
        {
            // Evaluates the Overlay getter and discards the value.
            _ = Overlay;
        }

        /// <summary>
        /// Loads the language file, applies the default and fallback overlays, then commits. The
        /// first step that fails returns false and skips the rest, including the commit. One
        /// language or fewer is logged as an error but still returns true, so a single loaded
        /// language counts as success.
        /// </summary>
        private bool LoadLanguages()
        {
            if (!LanguageManager.LoadLanguage(LanguageFile, null, false))
                return false;
            if (!LanguageManager.ApplyDefaultOverlay())
                return false;
            if (!LanguageManager.ApplyFallbackOverlay())
                return false;
            LanguageManager.CommitLanguage();
            if (LanguageManager.GetLanguageCount() <= 1)
            {
                Log.Error(StringTable.NoLanguagesFound());
            }
            return true;
        }

        private void CreateScreens()
        {
            // The lambda maps only the default TextKey to the default label and gives null for any
            // other key.
            screens = new Sessions.ScreenController(this, StringTable.ScreenTitle(), 7.84f, key => key == default(Sessions.ScreenController.TextKey) ? StringTable.DefaultLabel() : null);
            // PanelStyle is Wide in the profile's default mode and Compact otherwise. The other
            // fields fix the anchors and visibility of the title, subtitle and buttons.
            Sessions.ScreenController.ModuleData data = new Sessions.ScreenController.ModuleData()
            {
                TitleAnchor = Sessions.ScreenController.AnchorMode.Centre,
                TitleVisible = true,
                ButtonEnabled = true,
                SubtitleAnchor = Sessions.ScreenController.AnchorMode.Right,
                ButtonVisible = true,
                BackVisible = true,
                PanelStyle = Toolkit.DeviceProfile.IsDefaultMode() ? Sessions.ScreenController.PanelMode.Wide : Sessions.ScreenController.PanelMode.Compact
            };
            // loadingIndicator must already be assigned here, and Initialize creates it just
            // before calling this method.
            screens.CreateOverlay(7f, 2, loadingIndicator, null, typeof(UserOptionsStore.UserExtraData), null, null, null, null, ref data);
            // Only the default key resolves to a label. Any other key is logged with its name and
            // gets null.
            screens.RegisterHandler((name, key) =>
            {
                if (StringUtil.AreEqual(key, StringTable.DefaultKey()))
                    return StringTable.DefaultLabel();
                Log.Error(StringTable.UnknownLabelPrefix() + key + StringTable.Text174());
                return null;
            });
            screens.CreateSession(true);
        }

        private void CreateInput()
        {
            // Gestures from the router come back through HandleGesture, which forwards them to the
            // controller once the controller exists.
            touchInput = new InputRouter(this, HandleGesture, null, true, false, true);
            // The two version numbers repeat the values passed in CreateScreens and logged in
            // LogStartupInfo, so keep them in step.
            GameSettings.ViewConfigData config = default(GameSettings.ViewConfigData);
            config.UpdateEdition = UpdateChecker.UpdateEdition.Nightly;
            config.UpdateMode = UpdateChecker.UpdateMode.None;
            config.Version = 7.84f;
            config.MinVersion = 7f;
            config.Edition = AppConstants.GetEdition();
            config.Enabled = true;
            // The language name checked below is read from the stage settings after Load.
            screens.BuildStage(ref config, loadingIndicator, touchInput);
            screens.Stage.Load();
            // An empty or missing saved language name leaves in place the language that
            // LoadLanguages committed.
            if (StringUtil.HasText(screens.Stage.Settings.LanguageName))
            {
                LanguageManager.SelectLanguage(screens.Stage.Settings.LanguageName);
            }
            base.ApplyWindowSettings(true);
            // A timed run skips applying the stage settings.
            if (!countdownStep.HasValue)
            {
                screens.Stage.Apply(false);
            }
        }

        /// <summary>
        /// Creates the controller, takes its GUI table and enters the user menus, then returns what
        /// SetupController reports. With the controller just created, a false result comes from a
        /// failed InitializeBoard.
        /// </summary>
        protected override bool StartGame()
        {
            if (!CanStart())
                return false;

            controller = new GameController(this, screens, StringTable.ControllerName(), 0);
            gui = controller.GetTable(false);
            Log.Assert(gui != null, StringTable.DialogExpected());
            controller.EnterUserMenus();
            return SetupController();
        }

        private bool CanStart()
        {
            return true;
        }

        /// <summary>
        /// Music starts before the controller check, so it plays even when this returns false.
        /// </summary>
        private bool SetupController()
        {
            bool ok = true;
            SoundManager.StartMusic(this);
            if (controller == null)
            {
                Log.Error(StringTable.CoreExpected());
                return false;
            }
            if (!controller.InitializeBoard())
            {
                ok = false;
            }
            return ok;
        }

        /// <summary>
        /// Both steps run even if the first fails, because the ok flag collects failures instead of
        /// returning early. TryStartGame is therefore attempted even after PrepareScreens reports
        /// false.
        /// </summary>
        protected override bool ValidateStartup()
        {
            bool ok = true;
            if (!PrepareScreens())
            {
                ok = false;
            }
            Log.Assert(controller != null, StringTable.Text29());
            if (!controller.TryStartGame())
            {
                ok = false;
            }
            return ok;
        }

        /// <summary>
        /// Counterpart of UnloadScreens. Screens are made ready or released, the background loaded
        /// or unloaded, the icons initialized or released, and touch input enabled or disabled.
        /// </summary>
        private bool PrepareScreens()
        {
            screens.EnsureScreenReady();
            screens.Background.Load();
            PlatformIcons.Initialize(this);
            touchInput.Enable();
            return true;
        }

        /// <summary>
        /// The controller is suspended before screens and input are released.
        /// </summary>
        protected override void PauseGame()
        {
            if (controller != null)
            {
                controller.SuspendGame();
            }
            UnloadScreens();
        }

        private void UnloadScreens()
        {
            screens.ReleaseScreens();
            PlatformIcons.Release();
            screens.Background.Unload();
            touchInput.Disable();
        }

        /// <summary>
        /// Returns false only when the controller's StartSession fails.
        /// </summary>
        protected override bool CanContinue()
        {
            bool ok = true;
            Log.Assert(controller != null, StringTable.Text29());
            if (!controller.StartSession())
            {
                ok = false;
            }
            return ok;
        }

        protected override void ResumeGame()
        {
            if (controller != null)
            {
                controller.OnResume();
            }
        }

        /// <summary>
        /// Appearing passes true and disappearing passes false to OnPauseChanged.
        /// </summary>
        protected override void OnAppearing()
        {
            NotifyPause(true);
        }

        protected override void OnDisappearing()
        {
            NotifyPause(false);
        }

        /// <summary>
        /// Logs an error and does nothing when the controller is absent, for example after
        /// ReleaseResources.
        /// </summary>
        private void NotifyPause(bool state)
        {
            if (controller == null)
            {
                Log.Error(StringTable.CoreExpected());
                return;
            }
            controller.OnPauseChanged(state);
        }

        /// <summary>
        /// Returns false only when Graphics is null, and with no Input it returns true without
        /// doing any work. Touch input is pumped only while the screen is active, but the countdown
        /// and the controller's input update run on every call.
        /// </summary>
        protected override bool HandleBackPressed()
        {
            if (Graphics == null)
                return false;
            if (Input == null)
                return true;
            if (base.IsActive)
            {
                touchInput.Update();
            }
            UpdateCountdown();
            if (controller != null)
            {
                controller.UpdateInput();
            }
            return true;
        }

        /// <summary>
        /// Timed-run state machine driven by countdownStep. Step 0 sets a 7 s deadline. At step 1,
        /// once that deadline passes, a notice is shown and 5 s are added, but only when
        /// Log.IsVerbose. Step 2 shows the exit status and sets 3 s, and step 3 moves to 4 and
        /// navigates. Without verbose logging, step 1 leaves the old deadline, which has already
        /// passed, so step 2 fires on the next call: about 7 s to the exit message instead of 12.
        /// </summary>
        private void UpdateCountdown()
        {
            if (!countdownStep.HasValue)
                return;

            switch (countdownStep.Value)
            {
                case 0:
                    countdownDeadline = DateTime.Now.AddSeconds(7d);
                    countdownStep = countdownStep.Value + 1;
                    return;
                case 1:
                    if (DateTime.Now > countdownDeadline.Value)
                    {
                        if (Log.IsVerbose)
                        {
                            controller?.GetTable(true)?.ShowNotice(StringTable.TimedRunNotice());
                            countdownDeadline = DateTime.Now.AddSeconds(5d);
                        }
                        countdownStep = countdownStep.Value + 1;
                        return;
                    }
                    break;
                case 2:
                    if (DateTime.Now > countdownDeadline.Value)
                    {
                        ShowStatus(StringTable.TimedRunExitMessage(), true);
                        countdownDeadline = DateTime.Now.AddSeconds(3d);
                        countdownStep = countdownStep.Value + 1;
                        return;
                    }
                    break;
                case 3:
                    if (DateTime.Now > countdownDeadline.Value)
                    {
                        // The step advances before Navigate, so this case cannot repeat. Step 4
                        // matches no case, and the countdown stops there.
                        countdownStep = countdownStep.Value + 1;
                        CursorTools.Navigate(this, Log.IsVerbose ? -1 : 100, null);
                    }
                    break;
            }
        }

        /// <summary>
        /// Nothing is drawn without Graphics. The controller updates its frame before the overlay
        /// draws, so the overlay is drawn last.
        /// </summary>
        protected override void Refresh()
        {
            if (Graphics == null)
                return;
            if (controller != null)
            {
                controller.UpdateFrame();
            }
            if (Overlay != null)
            {
                Overlay.Draw();
            }
        }

        protected override bool HandleInput(ref InputEvents.InputEvent e)
        {
            if (Input == null)
                return false;
            // Events of kind 0 update the touch router's tracked position before the controller
            // sees them.
            if (e.Kind == 0)
            {
                touchInput.Track(ref e.Position);
            }
            if (controller == null)
            {
                Log.Error(StringTable.CoreExpected());
                return false;
            }
            return controller.HandleInputEvent(ref e);
        }

        private void HandleGesture(InputRouter.GestureEvent gesture)
        {
            if (controller == null)
            {
                Log.Error(StringTable.CoreExpected());
                return;
            }
            controller.HandleAction(gesture);
        }

        /// <summary>
        /// Rotation changes reach the controller only on the phone family, and only once the
        /// controller exists.
        /// </summary>
        protected override void UpdateLayout()
        {
            if (controller == null)
                return;
            if (!Toolkit.DeviceProfile.IsPhoneFamily())
                return;
            controller.ChangeRotation(GetOrientation(), true);
        }

        /// <summary>
        /// Once the controller is null, the handlers above skip their work or log an error.
        /// </summary>
        protected override void ReleaseResources()
        {
            if (controller != null)
            {
                controller.ResetAllState();
                controller = null;
            }
            SoundManager.StopMusic();
            LanguageManager.ResetLanguage();
        }

        /// <summary>
        /// The CrossDeviceInfo queries sit in a try block, so a failure is logged and startup goes
        /// on. The app version line is left out when the reported version equals the
        /// unknown-version string.
        /// </summary>
        private void LogStartupInfo()
        {
            Log.Info(StringTable.EditionLabel() + AppConstants.GetEdition() + StringTable.EditionSuffix());
            Log.Info(StringTable.ScaleLabel() + 7.84f.ToString() + StringTable.ScaleSeparator() + 7f.ToString() + StringTable.Text28());
            Log.Info(StringTable.ProfileLabel() + Toolkit.DeviceProfile.GetProfileName(false, false, false, false));
            Log.Info(StringTable.DeviceVersionLabel() + Toolkit.DeviceProfile.GetDeviceVersion());
            try
            {
                if (!StringUtil.AreEqual(CrossDeviceInfo.Current.AppVersion, StringTable.UnknownVersion()))
                {
                    Log.Info(StringTable.AppVersionLabel() + CrossDeviceInfo.Current.AppVersion + StringTable.Text27() + CrossDeviceInfo.Current.AppBuild + StringTable.Text28());
                }
                // IsDevice picks the ending: a physical device adds Text29, otherwise the emulator
                // suffix is added.
                Log.Info(StringTable.PlatformLabel() + CrossDeviceInfo.Current.Platform.ToString() + StringTable.Text27() + CrossDeviceInfo.Current.Idiom.ToString() + StringTable.OsVersionLabel() + CrossDeviceInfo.Current.Version + (CrossDeviceInfo.Current.IsDevice ? StringTable.Text29() : StringTable.EmulatorSuffix()));
            }
            catch (Exception ex)
            {
                Log.LogException(ex, StringTable.DeviceInfoFailed());
            }
            Log.Notice(StringTable.StartupLogDone());
        }
    }
}
