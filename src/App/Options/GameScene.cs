/*
 * Shows the result of the last game and handles what comes after it. A(object) fills the score and
 * time caption, refreshes the music and show-text labels, and compares the last game's pending
 * score against the cache ranges to decide whether it is a new record. a() is then called
 * repeatedly: it opens a record prompt once and animates its opacity, and it fades the Header
 * widgets in and out after OnPress starts a fade. HandleButton is where every button's action
 * runs, whether it comes from a click, from the prompt's Confirm answer or from CheckGameOver's
 * configured game-over action. _recordStage is shared by all of these: the navigation actions and
 * ResetState set it back to 0, and 10 marks the prompt animation as finished.
 */
using System;
using System.Runtime.CompilerServices;
using App.Screens;
using App.Screens2;
using App.Sessions;
using App.Toolkit;
using Core;
using Engine;
using Microsoft.Xna.Framework;
using Resources;
using DeviceProfile = App.Toolkit.DeviceProfile;

namespace App.Options
{
    public class GameScene : App.Screens.MainMenuScreen
    {
        public override void A(Message j)
        {
        }

        /// <summary>
        /// _recordRange starts at All; A(object) sets it again before the record check.
        /// </summary>
        public GameScene(GameController gameEngine, ScreenContext manager) : base(manager)
        {
            _game = gameEngine;
            _recordRange = ScoreCache.Range.All;
        }

        public override void A(object stateParam)
        {
            // HandleButton uses BackButton to toggle game music, so the button is hidden when the
            // resolution settings report sound as off.
            if (!_game.GetResolutionSettings().SoundOn)
            {
                BackButton.Hide();
            }
            // The caption is built from the profile's last game: the localized score caption, the
            // score, the localized time caption and the score tracker's formatting of
            // GameTimeDeciSecs, joined by StringTable pieces.
            StatusLabel.SetText(LanguageManager.GetPhraseAlias(StringTable.ScoreCaption())?.ToText() + StringTable.Text72() + _game.GetUserProfile(false).GetLastGame().GameScore.ToString() + StringTable.Separator() + LanguageManager.GetPhraseAlias(StringTable.TimeCaption())?.ToText() + StringTable.Text72() + _game.GetScoreTracker().FormatTime(_game.GetUserProfile(false).GetLastGame().GameTimeDeciSecs, true)?.ToString());
            CloseButton.Focus();
            // A timeElapsed of -1 makes HandleButton only rewrite the music and show-text labels
            // from the stored options; values are toggled only when timeElapsed is 0 or more.
            HandleButton(new Widget.PendingRequest
            {
                Owner = BackButton
            }, -1, -1);
            HandleButton(new Widget.PendingRequest
            {
                Owner = NextButton
            }, -1, -1);
            // The screen starts with no fade pending and the Header widgets unfaded;
            // _pressPosition is the point that OnPress measures pointer movement from.
            _fadeActive = false;
            _fadeStartTime = Host.TotalTime;
            _fadeAmount = 0.0f;
            Host.ResetActivity();
            if (DeviceProfile.IsDefaultMode())
            {
                _pressPosition = Host.Pointer.GetPosition();
            }
            // Walks the Header chain through Next() so that each widget receives the reset fade of
            // 0.
            for (var batch = Header; batch != null; batch = batch.Next())
            {
                batch.SetFade(_fadeAmount);
            }
            // A score of 0 or less skips the record check entirely.
            if (_game.GetUserProfile(false).GetLastGame().GameScore <= 0)
            {
                return;
            }
            var bestScore = _game.GetStats().GetPendingScore(true);
            // The pending best entry must carry exactly the last game's score; otherwise the check
            // is abandoned after logging.
            if (bestScore == null || RefAccessors.RefLevelInt(bestScore) != _game.GetUserProfile(false).GetLastGame().GameScore)
            {
                Log.Error((Log.LogEntry)null);
                return;
            }
            _isNewRecord = false;
            _recordRange = ScoreCache.Range.All;
            // Takes the first range, in index order, whose entry is missing or lower than the
            // pending score. Later ranges can no longer change _recordRange, but they are still
            // tested for duplicates. Example: pending score 400, range 0 holds 500 and range 1 is
            // empty. Range 0 fails, range 1 becomes _recordRange, and range 2 is only tested with
            // IsSameEntry.
            for (var k = 0; k < _game.GetStats().GetCache().RangeCount; ++k)
            {
                var score = _game.GetStats().GetEntry((ScoreCache.Range)k);
                // An entry that IsSameEntry reports as the pending score itself only produces a
                // warning and never counts as beaten.
                if (score != null && _game.GetStats().IsSameEntry(score, bestScore, true))
                {
                    Log.Warn(StringTable.DuplicateScoreWarning());
                }
                else if (!_isNewRecord && (score == null || RefAccessors.RefLevelInt(bestScore) > RefAccessors.RefLevelInt(score)))
                {
                    _isNewRecord = true;
                    _recordRange = (ScoreCache.Range)k;
                }
            }
        }

        public override void a()
        {
            // Nothing in this update runs until BackButton exists.
            if (BackButton == null)
            {
                return;
            }
            // Opens the record prompt at stage 0 only, while the overlay is active and no other
            // prompt is open. The stage becomes 1 even when the localized text is empty, so the
            // prompt is not retried.
            if (_isNewRecord && _recordStage == 0 && _game.GetOverlay().IsActive() && !Gui.IsPromptOpen())
            {
                var bestScore = _game.GetStats().GetPendingScore(true);
                // Repeats the A(object) check against the last game's score before the pending
                // score is used in the message.
                if (bestScore != null && RefAccessors.RefLevelInt(bestScore) == _game.GetUserProfile(false).GetLastGame().GameScore)
                {
                    // The message arguments are the label for _recordRange, the score and the game
                    // name.
                    var str = LanguageManager.FormatPhraseWithArgs(StringTable.NewRecordMessage(), ScoreCache.ModeLabelsA[(int)_recordRange], RefAccessors.RefLevelInt(bestScore).ToString(), _game.GetGameCore().GetGameName());
                    if (StringUtil.HasText(str))
                    {
                        Host.MarkActivity();
                        Gui.PreparePrompt();
                        Gui.ShowPrompt(null, str, OnDialogResult);
                        Gui.GetPromptWindow().BringToFront();
                        _recordFade = 0.0f;
                    }
                    _recordStage = 1;
                }
                else
                {
                    Log.Error((Log.LogEntry)null);
                }
            }
            // While any prompt is open, only the record animation advances. The screen fade below
            // stays frozen, and CheckGameOver and OnPress also return early.
            if (Gui.IsPromptOpen())
            {
                // Stages 1 to 4 animate the record prompt. Stages 1 and 2 raise _recordFade by
                // 0.25 per second, and the prompt is capped at 0.75, which it reaches after 3 s
                // (stage 2). Once _recordFade hits 2.0 after 8 s, stage 3 snaps it back to 0.75
                // and stage 4 lowers it by 1 per second, so the prompt closes about 0.75 s later.
                if (_recordStage >= 1 && _recordStage < 10)
                {
                    var num = 0.75f;
                    if (_recordStage == 1 || _recordStage == 2)
                    {
                        _recordFade += 0.25f * Host.ElapsedSeconds;
                        if (_recordFade >= (double)num)
                        {
                            _recordStage = 2;
                        }
                        if (_recordFade >= 2.0)
                        {
                            _recordStage = 3;
                        }
                    }
                    else if (_recordStage == 3)
                    {
                        _recordFade = num;
                        _recordStage = 4;
                    }
                    else if (_recordStage == 4)
                    {
                        _recordFade -= 1f * Host.ElapsedSeconds;
                        if (_recordFade <= 0.0)
                        {
                            // Stage 10 stops the animation. The prompt is closed here rather than
                            // by the user, and Page is shown again unless a screen fade is in
                            // progress.
                            _recordStage = 10;
                            Gui.ClosePrompt();
                            if (!_fadeActive)
                            {
                                Host.ResetActivity();
                                var command = Page;
                                command?.Show();
                            }
                            return;
                        }
                    }
                    // Caps the opacity given to the prompt at 0.75 while _recordFade runs beyond
                    // it during the hold.
                    if (_recordFade >= (double)num)
                    {
                        Gui.SetPromptFade(num);
                        return;
                    }
                    Gui.SetPromptFade(_recordFade);
                }
                return;
            }
            // A fade started by OnPress lasts 5 s from _fadeStartTime. When it ends, the press
            // origin is sampled again and Page is shown.
            if (_fadeActive && Host.TotalTime >= _fadeStartTime + 5.0)
            {
                _fadeActive = false;
                Host.ResetActivity();
                if (DeviceProfile.IsDefaultMode())
                {
                    _pressPosition = Host.Pointer.GetPosition();
                }
                Page?.Show();
            }
            var batchesDrawPropsChanged = false;
            // The fade moves at 2 per second, toward 1 while active and toward 0 otherwise, so
            // each direction takes 0.5 s. Page is hidden once the amount reaches 0.5. Example: an
            // amount of 0.4 with 0.1 s elapsed becomes 0.6 and hides Page.
            if (_fadeActive && _fadeAmount < 1.0)
            {
                _fadeAmount += Host.ElapsedSeconds * 2f;
                if (_fadeAmount > 1.0)
                {
                    _fadeAmount = 1f;
                }
                if (_fadeAmount >= 0.5)
                {
                    Page?.Hide();
                }
                batchesDrawPropsChanged = true;
            }
            if (!_fadeActive && _fadeAmount > 0.0)
            {
                _fadeAmount -= Host.ElapsedSeconds * 2f;
                if (_fadeAmount < 0.0)
                {
                    _fadeAmount = 0f;
                }
                batchesDrawPropsChanged = true;
            }
            // Header widgets are only updated on calls where the amount actually moved.
            if (!batchesDrawPropsChanged)
            {
                return;
            }
            for (var batch = Header; batch != null; batch = batch.Next())
            {
                batch.SetFade(_fadeAmount);
            }
        }

        public override bool A(Widget batch, Widget.PendingRequest data)
        {
            // A click passes a timeElapsed of 0, so BackButton and NextButton change their values,
            // unlike the refresh calls that pass -1.
            return HandleButton(data, 0, 0);
        }

        public void OnDialogResult(GuiManager.PromptResult messageBoxResult)
        {
            // Any answer ends the record animation. Only Confirm goes on to run the SaveButton
            // action, which sets the stage back to 0.
            _recordStage = 10;
            if (messageBoxResult != GuiManager.PromptResult.Confirm)
            {
                return;
            }
            HandleButton(new Widget.PendingRequest
            {
                Owner = SaveButton
            }, -1, -1);
        }

        public void Hover() { OnPress(); }

        /// <summary>
        /// Starts the 5 s screen fade. In default mode, a pointer less than 10 units from
        /// _pressPosition is ignored: moving from (100,100) to (103,104) is a distance of 5 and
        /// does nothing, while moving to (106,108) is a distance of 10 and starts the fade.
        /// </summary>
        public void OnPress()
        {
            if (Gui.IsPromptOpen())
            {
                return;
            }
            if (DeviceProfile.IsDefaultMode())
            {
                var position = Host.Pointer.GetPosition();
                var num1 = _pressPosition.X - position.X;
                var num2 = _pressPosition.Y - position.Y;
                if (Math.Sqrt(num1 * (double)num1 + num2 * (double)num2) < 10.0)
                {
                    return;
                }
            }
            _fadeActive = true;
            _fadeStartTime = Host.TotalTime;
            Host.MarkActivity();
        }

        public void Update() { CheckGameOver(); }

        /// <summary>
        /// Fires the configured game-over action once the Y from GetScreenPosRef is below the
        /// Header's bounds.Y minus 5. With bounds.Y at 200, a Y of 194 acts and a Y of 195 does
        /// not.
        /// </summary>
        public void CheckGameOver()
        {
            if (Gui.IsPromptOpen())
            {
                return;
            }
            var champNameEntryListsBatch = Header;
            if (champNameEntryListsBatch == null)
            {
                return;
            }
            var bounds = champNameEntryListsBatch.GetAbsoluteBounds();
            if (_game.GetScreenPosRef().Y >= bounds.Y - 5.0)
            {
                return;
            }
            // GameOverWhatToDo values 0, 1 and 2, stored by OptionsScene.GameOverActionSelected as
            // a list index, map to CloseButton, LoadButton and HelpButton; any other value does
            // nothing.
            if (_game.GetUserOptions(false).Misc.GameOverWhatToDo == 0)
            {
                HandleButton(new Widget.PendingRequest
                {
                    Owner = CloseButton
                }, -1, -1);
            }
            else if (_game.GetUserOptions(false).Misc.GameOverWhatToDo == 1)
            {
                HandleButton(new Widget.PendingRequest
                {
                    Owner = LoadButton
                }, -1, -1);
            }
            else
            {
                if (_game.GetUserOptions(false).Misc.GameOverWhatToDo != 2)
                {
                    return;
                }
                HandleButton(new Widget.PendingRequest
                {
                    Owner = HelpButton
                }, -1, -1);
            }
        }

        /// <summary>
        /// Runs the action of the button that owns the request and returns true, or returns false
        /// for an unknown owner; activity is marked in both cases. Only timeElapsed is read, and a
        /// negative value limits BackButton and NextButton to relabelling.
        /// </summary>
        public bool HandleButton(Widget.PendingRequest buttonData, int timeElapsed, int mouseHoverTimeElapsed)
        {
            Host.MarkActivity();
            if (buttonData.Owner == BackButton)
            {
                if (timeElapsed >= 0)
                {
                    // Flips the music option, then starts or stops the music to match the new
                    // value.
                    _game.GetUserOptions(false).Sounds.GameMusicOn = !_game.GetUserOptions(false).Sounds.GameMusicOn;
                    if (!_game.GetUserOptions(false).Sounds.GameMusicOn)
                    {
                        _game.GetSessionSaver().StopGameMusic(false);
                    }
                    else
                    {
                        _game.GetSessionSaver().StartGameMusic();
                    }
                }
                // The second phrase is picked by index: 1 for on, 0 for off.
                BackButton.SetText(LanguageManager.GetPhraseAlias(StringTable.MusicCaption())?.ToText() + StringTable.Text72() + LanguageManager.GetPhraseAt(StringTable.GetString6257(), _game.GetUserOptions(false).Sounds.GameMusicOn ? 1 : 0)?.ToText());
            }
            else if (buttonData.Owner == NextButton)
            {
                if (timeElapsed >= 0)
                {
                    // Cycles GameOverShowText through 0, 1, 2 and back to 0; the label phrase is
                    // then picked by that same index.
                    _game.GetUserOptions(false).Misc.GameOverShowText++;
                    if (_game.GetUserOptions(false).Misc.GameOverShowText >= 3)
                    {
                        _game.GetUserOptions(false).Misc.GameOverShowText = 0;
                    }
                }
                NextButton.SetText(LanguageManager.GetPhraseAlias(StringTable.ShowTextCaption())?.ToText() + StringTable.Text72() + LanguageManager.GetPhraseAt(StringTable.ShowTextOptions(), _game.GetUserOptions(false).Misc.GameOverShowText)?.ToText());
            }
            else if (buttonData.Owner == SaveButton)
            {
                _recordStage = 0;
                // SaveButton, HelpButton and CloseButton all navigate to Hold. SaveButton and
                // HelpButton also select menu bar entry 3, and only SaveButton finalizes the
                // session and refreshes the board.
                _game.GetHints().NavigateTo(GameCommandRouter.NavigationTarget.Hold);
                _game.GetScreenManager(false).GetMenuBar().SetSelection(3);
                _game.FinalizeSession(false, false);
                _game.GetScreenManager(false).GetBoard().Refresh();
            }
            else if (buttonData.Owner == LoadButton)
            {
                // Records when the reset happened, then starts a new game with a null uint?
                // argument.
                LastResetTime = Host.TotalTime;
                _recordStage = 0;
                _game.GetHints().StartNewGame(new uint?());
            }
            else if (buttonData.Owner == HelpButton)
            {
                _recordStage = 0;
                _game.GetHints().NavigateTo(GameCommandRouter.NavigationTarget.Hold);
                _game.GetScreenManager(false).GetMenuBar().SetSelection(3);
            }
            else
            {
                if (buttonData.Owner != CloseButton)
                {
                    return false;
                }
                _recordStage = 0;
                _game.GetHints().NavigateTo(GameCommandRouter.NavigationTarget.Hold);
            }
            return true;
        }

        public void SetEnabled(bool gamesLost) { ResetState(gamesLost); }

        /// <summary>
        /// Setting the stage to 0 re-arms the stage-0 prompt check in a(). LastResetTime is stamped
        /// only when gamesLost is true, and activity is marked only when a pointer exists.
        /// </summary>
        public void ResetState(bool gamesLost)
        {
            if (gamesLost)
            {
                LastResetTime = Host.TotalTime;
            }
            _recordStage = 0;
            if (Host.Pointer != null)
            {
                Host.MarkActivity();
            }
        }

        private GameController _game;

        /// <summary>
        /// True from OnPress until the 5 s timeout in a(); while true, it drives _fadeAmount toward
        /// 1.
        /// </summary>
        private bool _fadeActive;

        private double _fadeStartTime;

        /// <summary>
        /// Fade applied to every Header widget, kept between 0 and 1.
        /// </summary>
        private float _fadeAmount;

        private bool _isNewRecord;

        /// <summary>
        /// First cache range that the pending score beats; it indexes ScoreCache.ModeLabelsA for
        /// the record message.
        /// </summary>
        private ScoreCache.Range _recordRange;

        /// <summary>
        /// 0 means the record prompt has not been opened yet, 1 to 4 means the prompt is animating,
        /// and 10 means it is finished.
        /// </summary>
        private int _recordStage;

        /// <summary>
        /// Drives the record prompt's opacity; it climbs as high as 2.0, but the prompt itself
        /// never gets more than 0.75.
        /// </summary>
        private float _recordFade;

        /// <summary>
        /// Pointer position taken in A(object) and when a fade ends; OnPress needs 10 units of
        /// movement away from it.
        /// </summary>
        private Vector2 _pressPosition;

        /// <summary>
        /// Host.TotalTime stamped by LoadButton and by ResetState(true).
        /// </summary>
        public double? LastResetTime;

        private const double FadeDelay = 5.0;

        private const float FadeSpeed = 2f;

        private const float RecordFadeSpeed = 0.25f;
    }
}
