/*
 * Turns game commands into actions on a GameController and its GUI manager, both fixed at
 * construction. HandleCommand passes a command through a chain of gates: drag handling, the phone
 * family, an open panel, and a disabled cursor. It then dispatches the command by mode: menu, edit
 * or play. Many request methods follow one pattern: disable the game scene, pause the score
 * tracker, then open a panel through QueueAction when none is open or switch to it when one is.
 * NavigateTo leads back to the settings screen, deciding first whether the current game is saved.
 */
using System;
using static CardsCore.Cards;
using Core;
using App.Sessions;
using App.Screens;
using App.Toolkit;
using Resources;

namespace App.Screens2
{
    public class GameCommandRouter
    {
        /// <summary>
        /// Targets for NavigateTo. It saves the game for Resume, Restart, Save, Show, Pause and
        /// Reload, and not for the rest. Unknown, or any value outside the list, is logged as an
        /// error and treated as no save.
        /// </summary>
        public enum NavigationTarget
        {
            Unknown, Resume, Hold, Restart, Save, Hide, Exit, Show, Pause, Reload, Skip, Close, Dismiss
        }

        public const GameCommand DefaultCommand = GameCommand.Pause;

        private GameController controller = null;
        private GuiManager gui = null;

        #region Constructors

        /// <summary>
        /// Both the controller and its GUI manager are asserted non-null. The GUI manager is
        /// fetched once here with GetTable(false) and kept for all later calls.
        /// </summary>
        public GameCommandRouter(GameController controller)
        {
            this.controller = controller;
            Log.Assert(this.controller != null, StringTable.CoreExpected());
            gui = this.controller.GetTable(false);
            Log.Assert(gui != null, StringTable.DialogExpected());
        }

        #endregion

        #region Commands

        /// <summary>
        /// Any open dialog is closed first, then the action opens as a panel. Callers that want to
        /// replace an open panel use SwitchPanel instead.
        /// </summary>
        public void QueueAction(InputEvent action)
        {
            if (gui.IsOpen())
            {
                gui.CloseDialog();
            }
            gui.OpenPanel(action, -1);
        }

        /// <summary>
        /// Returns true only when a command was handled, and the gates run in order. While a drag
        /// is active only Back is taken, leading to NavigateTo(Exit). The phone family handles
        /// nothing here. An open panel over a non-blocking overlay only finishes its animation and
        /// returns false, and a disabled cursor also ends the call. For example, Digit3 calls
        /// SelectCardSet(3) in play mode but SetCurrentSet(3) in menu mode.
        /// </summary>
        public bool HandleCommand(GameCommand code)
        {
            if (controller.GetDragHandler().IsActive())
            {
                if (code == GameCommand.Back)
                {
                    NavigateTo(NavigationTarget.Exit);
                    return true;
                }
                return false;
            }

            if (Toolkit.DeviceProfile.IsPhoneFamily())
                return false;

            if (gui.IsOpen() && !controller.GetOverlay().IsBlocking())
            {
                gui.FinishAnimation();
                return false;
            }

            if (!controller.GetCursorController().IsEnabled())
                return false;

            // Menu mode counts only when edit mode is off. Edit mode has its own branch, and every
            // other state is treated as play.
            if (controller.Host.IsMenuMode() && !controller.Host.IsEditMode())
            {
                if (code == GameCommand.NewGame)
                {
                    StartNewGame(null);
                    return true;
                }
                else if (code == GameCommand.Undo)
                {
                    Undo();
                    return true;
                }
                else if (code == GameCommand.Redo)
                {
                    Redo();
                    return true;
                }
                else if (code == GameCommand.Digit0)
                {
                    SetCurrentSet(0);
                    return true;
                }
                else if (code == GameCommand.Digit1)
                {
                    SetCurrentSet(1);
                    return true;
                }
                else if (code == GameCommand.Digit2)
                {
                    SetCurrentSet(2);
                    return true;
                }
                else if (code == GameCommand.Digit3)
                {
                    SetCurrentSet(3);
                    return true;
                }
                else if (code == GameCommand.Digit4)
                {
                    SetCurrentSet(4);
                    return true;
                }
                else if (code == GameCommand.Digit5)
                {
                    SetCurrentSet(5);
                    return true;
                }
                else if (code == GameCommand.Digit6)
                {
                    SetCurrentSet(6);
                    return true;
                }
                else if (code == GameCommand.Digit7)
                {
                    SetCurrentSet(7);
                    return true;
                }
                else if (code == GameCommand.Digit8)
                {
                    SetCurrentSet(8);
                    return true;
                }
                else if (code == GameCommand.Digit9)
                {
                    SetCurrentSet(9);
                    return true;
                }
            }
            else if (controller.Host.IsEditMode())
            {
                // Edit mode takes only LoadDeck and CardSetMenu, and every other command returns
                // false.
                if (code == GameCommand.LoadDeck)
                {
                    LoadDeck();
                    return true;
                }
                else if (code == GameCommand.CardSetMenu)
                {
                    ShowCardSetMenu();
                    return true;
                }
            }
            else
            {
                // Play mode handles pause, digit, rules, deal, message, restart, mouse, hint,
                // autoplay and back commands. Back goes to the settings screen through
                // NavigateTo(Show), which saves when saving is allowed.
                if (code == GameCommand.Pause)
                {
                    RequestPause();
                    return true;
                }
                else if (code == GameCommand.Digit0)
                {
                    SelectCardSet(0);
                    return true;
                }
                else if (code == GameCommand.Digit1)
                {
                    SelectCardSet(1);
                    return true;
                }
                else if (code == GameCommand.Digit2)
                {
                    SelectCardSet(2);
                    return true;
                }
                else if (code == GameCommand.Digit3)
                {
                    SelectCardSet(3);
                    return true;
                }
                else if (code == GameCommand.Digit4)
                {
                    SelectCardSet(4);
                    return true;
                }
                else if (code == GameCommand.Digit5)
                {
                    SelectCardSet(5);
                    return true;
                }
                else if (code == GameCommand.Digit6)
                {
                    SelectCardSet(6);
                    return true;
                }
                else if (code == GameCommand.Digit7)
                {
                    SelectCardSet(7);
                    return true;
                }
                else if (code == GameCommand.Digit8)
                {
                    SelectCardSet(8);
                    return true;
                }
                else if (code == GameCommand.Digit9)
                {
                    SelectCardSet(9);
                    return true;
                }
                else if (code == GameCommand.Rules)
                {
                    RequestRules();
                    return true;
                }
                else if (code == GameCommand.NewDeal)
                {
                    RequestNewDeal();
                    return true;
                }
                else if (code == GameCommand.TextMessage)
                {
                    ShowTextMessage();
                    return true;
                }
                else if (code == GameCommand.Restart)
                {
                    RequestRestart();
                    return true;
                }
                else if (code == GameCommand.SwapMouseButtons)
                {
                    ToggleMouseButtons();
                    return true;
                }
                else if (code == GameCommand.Hint)
                {
                    controller.GetGameCore().ShowHint();
                    return true;
                }
                else if (code == GameCommand.AutoPlay)
                {
                    controller.GetGameCore().AutoPlay();
                    return true;
                }
                else if (code == GameCommand.Back)
                {
                    NavigateTo(NavigationTarget.Show);
                    return true;
                }
            }
            // Commands not matched in the current mode fall through to false.
            return false;
        }

        #endregion

        #region New game

        /// <summary>
        /// A null seed makes the user profile draw a new seed, and only a given seed marks the game
        /// as started with a seed; Deal receives the seed either way. In the default mode an open
        /// panel is closed first, and the menu is restored at the end.
        /// </summary>
        public void StartNewGame(uint? seed = null)
        {
            bool reopen = false;
            if (Toolkit.DeviceProfile.IsDefaultMode() && gui.IsOpen())
            {
                gui.ClosePanel(-1);
                reopen = true;
            }
            if (!seed.HasValue)
            {
                controller.GetUserProfile(false).NewSeed();
            }
            controller.GetStatsConverter().Reset(false, true, 0);
            controller.GetOverlay().Hide(0);
            controller.GetScreenManager(false).GetGameScene().SetEnabled(true);
            controller.GetCursorController().Reset();
            controller.GetGameCore().Deal(true, seed);
            controller.SetGameState(GameController.GameState.Playing);
            controller.GetScoreTracker().Restart();
            controller.GetStats().BeginGame();
            controller.GetCursorController().Home();
            // Runs after Deal, so the recorded game code is the one just dealt.
            controller.GetDisplayManager().RecordGameStarted(controller.GetGameCore().GetCurrentGameCode());
            if (seed.HasValue)
            {
                controller.GetGameCore().SolState.Current.GameStartedWithSeed = true;
            }
            controller.GetMoveHistory().Clear();
            if (Toolkit.DeviceProfile.IsDefaultMode())
            {
                if (reopen)
                {
                    controller.GetInputHelper().RestoreMenu();
                }
            }
        }

        #endregion

        #region Undo / redo

        /// <summary>
        /// Forwards to StartNewGame with the given seed.
        /// </summary>
        public void A(uint? seed) { StartNewGame(seed); }

        /// <summary>
        /// Forwards to ShowTextMessage.
        /// </summary>
        public void b() { ShowTextMessage(); }

        /// <summary>
        /// Ignored while cards are moving or autoplay is running. Every path that does not open the
        /// exit screen ends in GameCore.Undo.
        /// </summary>
        public void Undo()
        {
            if (controller.GetGameCore().SolState.IsMoving)
                return;
            if (controller.GetGameCore().IsAutoPlaying())
                return;

            bool x;
            // When undo is refused and x is set, with undo level 1, the popup option on, no panel
            // open and a game in play, the exit screen is offered instead of undoing.
            if (!controller.GetGameCore().CanUndo(out x))
            {
                if (x && controller.GetUserOptions(false).Misc.UndoLevel == 1 && controller.GetUserOptions(false).Misc.ShowUndoPopup && !gui.IsOpen() && controller.GetGameState() == GameController.GameState.Playing)
                {
                    controller.GetScreenManager(false).GetExitScreen().Highlighted = true;
                    gui.OpenPanel(TableScreen.ExitScreenId, -1);
                    return;
                }
            }
            controller.GetGameCore().Undo();
        }

        /// <summary>
        /// Same guards as Undo, with no popup path.
        /// </summary>
        public void Redo()
        {
            if (controller.GetGameCore().SolState.IsMoving)
                return;
            if (controller.GetGameCore().IsAutoPlaying())
                return;
            controller.GetGameCore().Redo();
        }

        #endregion

        #region Menus

        /// <summary>
        /// The host is cast to Core.DeviceProfile, so the cast throws if the host is any other
        /// type.
        /// </summary>
        public void OpenGameMenu()
        {
            CursorTools.Navigate((Core.DeviceProfile)controller.GetHost(), 0, null);
        }

        /// <summary>
        /// Returns false only when Reload or Save is requested and the game cannot be saved. Every
        /// other target ends on the settings screen and returns true. Saving needs a target that
        /// saves, CanSave true and no active replay. For example, Show with CanSave true and no
        /// replay saves the game, while Hold never does.
        /// </summary>
        public bool NavigateTo(NavigationTarget target)
        {
            if (target == NavigationTarget.Reload || target == NavigationTarget.Save)
            {
                if (!controller.GetGameCore().CanSave())
                {
                    Log.Warning(StringTable.SaveNotAllowed());
                    return false;
                }
            }

            bool save;
            switch (target)
            {
                case NavigationTarget.Resume:
                case NavigationTarget.Restart:
                case NavigationTarget.Save:
                case NavigationTarget.Show:
                case NavigationTarget.Pause:
                case NavigationTarget.Reload:
                    save = true;
                    break;
                case NavigationTarget.Hold:
                case NavigationTarget.Hide:
                case NavigationTarget.Exit:
                case NavigationTarget.Skip:
                case NavigationTarget.Close:
                case NavigationTarget.Dismiss:
                    save = false;
                    break;
                default:
                    Log.Error(StringTable.UnknownTargetPrefix() + target.ToString() + StringTable.Text34());
                    save = false;
                    break;
            }
            if (save && !controller.GetGameCore().CanSave())
            {
                save = false;
            }

            // The cursor is made visible, and where storage exists its movement is stopped, before
            // any panel changes.
            Core.DeviceProfile host = (Core.DeviceProfile)controller.GetHost();
            if (!host.IsCursorVisible())
            {
                host.ShowCursor();
            }
            if (Toolkit.DeviceProfile.HasStorage())
            {
                controller.StopCursorMovement();
            }
            // An open deck slideshow is only closed, and the command returns without going to the
            // menu.
            if (gui.IsOpen())
            {
                if (gui.GetCurrentPanel() == TableScreen.DeckSlideshowId)
                {
                    controller.GetScreenManager(false).GetDeckSlideshow().Close();
                    return true;
                }
                // A stacked panel is closed with ClosePanel, and any other panel with CloseDialog.
                if (gui.GetCurrentPanel().IsStacked())
                {
                    gui.ClosePanel(-1);
                }
                else
                {
                    gui.CloseDialog();
                }
            }

            // The replay state is read before EndPlayback, so it is still known for the save
            // decision, StopReplay and the Recording check below.
            ReplayController.PlayState state = controller.GetDragHandler().GetPlayState(false);
            if (state != default(ReplayController.PlayState))
            {
                save = false;
            }
            controller.GetDragHandler().EndPlayback(false);
            if (Toolkit.DeviceProfile.IsPhoneFamily())
            {
                controller.GetScreenManager(false).GetActionPanel().Refresh(true, null, false);
            }
            controller.GetCursorController().Reset();
            controller.GetScoreTracker().Stop();
            // Saving comes after playback ends and the score tracker stops, and before the state
            // changes to MainMenu.
            if (save)
            {
                controller.GetGameCore().SaveGame();
            }
            controller.GetGameCore().StopHints();
            controller.GetGameCore().ClearSelection();
            controller.GetOverlay().Hide(0);
            controller.GetScoreTracker().Hide();
            controller.SetGameState(GameController.GameState.MainMenu);
            if (state != default(ReplayController.PlayState))
            {
                controller.GetDragHandler().StopReplay();
            }
            gui.OpenPanel(TableScreen.SettingsScreenId, -1);
            controller.UpdateCursorMode(false);
            // After a recording, the videos screen replaces the settings screen just opened.
            if (state == ReplayController.PlayState.Recording)
            {
                gui.SwitchPanel(TableScreen.VideosScreenId, null);
            }
            return true;
        }

        /// <summary>
        /// On phones the menu is toggled through the input helper. Elsewhere the action panel opens
        /// only when no panel is open, and an open one is logged as an error.
        /// </summary>
        public void ToggleMainMenu()
        {
            if (Toolkit.DeviceProfile.IsPhoneFamily())
            {
                controller.GetInputHelper().ToggleMenu(true);
                return;
            }
            if (gui.IsOpen())
            {
                Log.Error(StringTable.MenuAlreadyOpen());
                return;
            }
            QueueAction(TableScreen.ActionPanelId);
        }

        /// <summary>
        /// Does nothing on the phone family or for a negative index. Index 10 pauses play and opens
        /// the camera menu without changing the preset. Any other non-negative index becomes the
        /// info bar's current preset. Both cases reapply the camera and refresh the menu layer. For
        /// example, 3 sets Presets.Current to 3, while -1 changes nothing.
        /// </summary>
        public void SelectCardSet(short index)
        {
            if (Toolkit.DeviceProfile.IsPhoneFamily())
                return;

            if (index == 10)
            {
                controller.GetScreenManager(false).GetGameScene().SetEnabled(false);
                controller.GetScoreTracker().Pause(true);
                QueueAction(MenuIds.CameraMenu);
                controller.GetInfoBar()?.ApplyCamera(-1, null);
                controller.RefreshMenuLayer(false);
                return;
            }
            if (index >= 0)
            {
                controller.GetInfoBar().Presets.Current = index;
                controller.GetInfoBar()?.ApplyCamera(-1, null);
                controller.RefreshMenuLayer(false);
            }
        }

        /// <summary>
        /// The game scene is disabled before any check, so it stays disabled even when nothing else
        /// happens. Index 99 opens help. Otherwise a loading banner shows, and the set loads only
        /// if the index is in range: on phones against Sets.Count with LoadSet, in the default mode
        /// against SetCount with SelectSet. For example, with SetCount 5, index 7 shows the banner
        /// and changes nothing.
        /// </summary>
        public void SetCurrentSet(short index)
        {
            controller.GetScreenManager(false).GetGameScene().SetEnabled(false);
            if (index == 99)
            {
                controller.GetScoreTracker().Pause(true);
                RequestHelp();
                return;
            }
            if (controller.GetPersistence() == null)
                return;

            controller.GetHost().ShowBanner(StringTable.LoadingSet(), MessageBanner.AnchorPosition.Center, 1f);
            if (Toolkit.DeviceProfile.IsPhoneFamily())
            {
                if (controller.GetPersistence().Sets != null && index >= 0 && index < controller.GetPersistence().Sets.Count)
                {
                    controller.GetPersistence().LoadSet(index);
                    controller.GetScreenManager(false).GetMenuIds().GetView(false).Refresh();
                    return;
                }
            }
            else if (Toolkit.DeviceProfile.IsDefaultMode() && index >= 0 && index < controller.GetPersistence().SetCount)
            {
                controller.GetPersistence().SelectSet(index);
                controller.GetScreenManager(false).GetMenuIds().GetView(false).Refresh();
            }
        }

        /// <summary>
        /// Skipped in the default mode while the overlay blocks. Otherwise play pauses, and the
        /// select-game screen opens or replaces the open panel.
        /// </summary>
        public void RequestPause()
        {
            if (Toolkit.DeviceProfile.IsDefaultMode() && controller.GetOverlay().IsBlocking())
                return;

            controller.GetScreenManager(false).GetGameScene().SetEnabled(false);
            controller.GetScoreTracker().Pause(true);
            if (!gui.IsOpen())
            {
                QueueAction(TableScreen.SelectGameScreenId);
                return;
            }
            gui.SwitchPanel(TableScreen.SelectGameScreenId, null);
        }

        /// <summary>
        /// Same flow as RequestPause, but with the scoreboard screen.
        /// </summary>
        public void RequestRestart()
        {
            if (Toolkit.DeviceProfile.IsDefaultMode() && controller.GetOverlay().IsBlocking())
                return;

            controller.GetScreenManager(false).GetGameScene().SetEnabled(false);
            controller.GetScoreTracker().Pause(true);
            if (!gui.IsOpen())
            {
                QueueAction(TableScreen.ScoreboardScreenId);
                return;
            }
            gui.SwitchPanel(TableScreen.ScoreboardScreenId, null);
        }

        /// <summary>
        /// Same flow again, with the quit menu and no overlay check.
        /// </summary>
        public void RequestQuit()
        {
            controller.GetScreenManager(false).GetGameScene().SetEnabled(false);
            controller.GetScoreTracker().Pause(true);
            if (!gui.IsOpen())
            {
                QueueAction(MenuIds.QuitMenu);
                return;
            }
            gui.SwitchPanel(MenuIds.QuitMenu, null);
        }

        /// <summary>
        /// When a panel is already open, the messages screen is not shown; on phones the action panel is
        /// dismissed instead.
        /// </summary>
        public void RequestNewDeal()
        {
            // Play is paused in every case, even when no screen ends up opening.
            controller.GetScreenManager(false).GetGameScene().SetEnabled(false);
            controller.GetScoreTracker().Pause(true);
            if (!gui.IsOpen())
            {
                QueueAction(TableScreen.MessagesScreenId);
                return;
            }
            if (Toolkit.DeviceProfile.IsPhoneFamily())
            {
                controller.GetScreenManager(false).GetActionPanel().Dismiss();
            }
        }

        /// <summary>
        /// Does nothing unless the current desktop deck exists and is unlocked, no panel is open,
        /// this call finished no animation, and the game is in play. FinishAnimation is reached
        /// only when no panel is open, and a true result ends the method.
        /// </summary>
        public void LoadDeck()
        {
            CardDeck deck = controller.GetCards().GetDeck(controller.GetDeckManager().Asset.CurDeckNameDesktop);
            if (deck == null)
                return;
            if (deck.IsLocked())
                return;
            if (gui.IsOpen() || gui.FinishAnimation() || controller.GetGameState() != GameController.GameState.Playing)
                return;

            controller.GetScreenManager(false).GetGameScene().SetEnabled(false);
            controller.GetScoreTracker().Pause(true);
            QueueAction(DeckController.ExportState);
        }

        /// <summary>
        /// The scene is disabled and the score paused before any check, so both hold even when a
        /// guard returns. The card-set menu opens only off phones, with no panel or animation, in
        /// play, with persistence present and CurSetDesktop in [9, SetCount). For example,
        /// CurSetDesktop 4 returns without showing the menu.
        /// </summary>
        public void ShowCardSetMenu()
        {
            controller.GetScreenManager(false).GetGameScene().SetEnabled(false);
            controller.GetScoreTracker().Pause(true);
            if (Toolkit.DeviceProfile.IsPhoneFamily())
                return;
            if (gui.IsOpen() || gui.FinishAnimation() || controller.GetGameState() != GameController.GameState.Playing || controller.GetPersistence() == null)
                return;
            if (controller.GetPersistence().Options.CurSetDesktop < 9 || controller.GetPersistence().Options.CurSetDesktop >= controller.GetPersistence().SetCount)
                return;

            QueueAction(MenuIds.CardSetMenu);
        }

        /// <summary>
        /// Shows the play screen's message. When no panel was open, the GUI is prepared first and
        /// the dialog closed afterwards. An already open panel is left as it was.
        /// </summary>
        public void ShowTextMessage()
        {
            if (controller.GetOverlay().IsBlocking())
                return;
            if (gui.FinishAnimation() || controller.GetGameState() != GameController.GameState.Playing)
                return;

            string text;
            controller.GetScreenManager(false).GetPlayScreen().GetMessage(out text);
            bool wasOpen = false;
            if (gui.IsOpen())
            {
                wasOpen = true;
            }
            else
            {
                gui.Prepare(true);
            }
            gui.ShowMessage((string)null, text, 1d, false);
            if (!wasOpen)
            {
                gui.CloseDialog();
            }
        }

        /// <summary>
        /// Flips SwapMouseButtons and reports the new value, swapped or normal, in a message shown
        /// between Prepare and CloseDialog. A blocking overlay, an open panel or animation, or any
        /// state other than Playing stops it first.
        /// </summary>
        public void ToggleMouseButtons()
        {
            if (controller.GetOverlay().IsBlocking())
                return;
            if (gui.IsOpen() || gui.FinishAnimation() || controller.GetGameState() != GameController.GameState.Playing)
                return;

            controller.GetUserOptions(false).Misc.SwapMouseButtons = !controller.GetUserOptions(false).Misc.SwapMouseButtons;
            gui.Prepare(true);
            if (controller.GetUserOptions(false).Misc.SwapMouseButtons)
            {
                gui.ShowMessage((TextSetting)null, LanguageManager.GetPhraseAlias(StringTable.MouseButtonsSwapped()), 1d, false);
            }
            else
            {
                gui.ShowMessage((TextSetting)null, LanguageManager.GetPhraseAlias(StringTable.MouseButtonsNormal()), 1d, false);
            }
            gui.CloseDialog();
        }

        /// <summary>
        /// Does nothing on phones. Elsewhere play pauses, but the settings menu opens only when no
        /// panel is open, and an open panel is not switched.
        /// </summary>
        public void RequestSettings()
        {
            if (Toolkit.DeviceProfile.IsPhoneFamily())
                return;

            controller.GetScreenManager(false).GetGameScene().SetEnabled(false);
            controller.GetScoreTracker().Pause(true);
            if (!gui.IsOpen())
            {
                QueueAction(MenuIds.SettingsMenu);
            }
        }

        /// <summary>
        /// Opens DeckController.EditState through the same queue-or-switch flow.
        /// </summary>
        public void RequestAbout()
        {
            controller.GetScreenManager(false).GetGameScene().SetEnabled(false);
            controller.GetScoreTracker().Pause(true);
            if (!gui.IsOpen())
            {
                QueueAction(DeckController.EditState);
                return;
            }
            gui.SwitchPanel(DeckController.EditState, null);
        }

        /// <summary>
        /// The overlay check applies only on the phone family, unlike RequestPause, where it
        /// applies in the default mode.
        /// </summary>
        public void RequestRules()
        {
            if (Toolkit.DeviceProfile.IsPhoneFamily() && controller.GetOverlay().IsBlocking())
                return;

            controller.GetScreenManager(false).GetGameScene().SetEnabled(false);
            controller.GetScoreTracker().Pause(true);
            if (!gui.IsOpen())
            {
                QueueAction(MenuIds.RulesMenu);
                return;
            }
            gui.SwitchPanel(MenuIds.RulesMenu, null);
        }

        /// <summary>
        /// SetCurrentSet calls this for index 99. The help menu opens only when no panel is open.
        /// </summary>
        public void RequestHelp()
        {
            controller.GetScreenManager(false).GetGameScene().SetEnabled(false);
            controller.GetScoreTracker().Pause(true);
            if (!gui.IsOpen())
            {
                QueueAction(MenuIds.HelpMenu);
            }
        }

        /// <summary>
        /// Same as RequestHelp, but with the credits menu.
        /// </summary>
        public void RequestCredits()
        {
            controller.GetScreenManager(false).GetGameScene().SetEnabled(false);
            controller.GetScoreTracker().Pause(true);
            if (!gui.IsOpen())
            {
                QueueAction(MenuIds.CreditsMenu);
            }
        }

        #endregion
    }
}
