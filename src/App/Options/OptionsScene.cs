/*
 * Builds and runs the settings page. A(object) configures each control that exists, choosing some
 * by device family, and binds most of them to a user option through a callback that writes the
 * control's value straight back, so those settings change as soon as the control does. Controls
 * that need checks or messages, such as interface style, English names, speed, cursor speed and
 * the info buttons, are instead routed by A(Widget, PendingRequest) to handler methods. On phones
 * with row layout, ArrangeRows rebuilds the parent container. ApplyAndRefresh syncs the language
 * option and, when asked, navigates back.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using App.Screens;
using App.Screens2;
using App.Sessions;
using App.Toolkit;
using Core;
using Engine;
using Resources;
using DeviceProfile = App.Toolkit.DeviceProfile;

namespace App.Options
{
    /* Settings page */
    public class OptionsScene : OptionsSceneLayout
    {
        public override void a()
        {
        }

        public override void A(Message j)
        {
        }

        /// <summary>
        /// The previous child page goes to the base class; a missing GameController only triggers
        /// an assertion.
        /// </summary>
        public OptionsScene(GameController gameEngine, GuiManager previousChildPage, ScreenContext manager) : base(previousChildPage, manager)
        {
            _game = gameEngine;
            Log.Assert(_game != null, StringTable.MissingGameMessage());
        }

        public override void A(object stateParam)
        {
            // Three styles map onto two flags. Index 0 is used when UseLegacyInterface is set,
            // which wins over HideInterfaceIcons; index 2 when only HideInterfaceIcons is set;
            // index 1 when neither is. OnInterfaceStyleChanged writes the reverse mapping.
            if (NameValue != null)
            {
                NameValue.SetupOptions(3, StringTable.InterfaceStyleOptions());
                NameValue.SetWrapAround(true);
                if (_game.GetUserOptions(false).Misc.UseLegacyInterface)
                {
                    NameValue.SelectIndex(0, 0);
                }
                else if (_game.GetUserOptions(false).Misc.HideInterfaceIcons)
                {
                    NameValue.SelectIndex(2, 0);
                }
                else
                {
                    NameValue.SelectIndex(1, 0);
                }
            }

            if (DateValue != null)
            {
                // With the default language form only one choice exists, so the English-names row
                // and its button are hidden. Otherwise the two items are the current language code
                // and the English name, and the checked state mirrors ShowGameNamesInEnglish.
                if (LanguageManager.IsDefaultForm())
                {
                    DateValue.SetItems(1, new[] { StringTable.EnglishName() });
                    DateValue.SetDefaultIndex(0);
                    DateLabel?.Hide();
                    DateValue.Hide();
                    DateButton?.Hide();
                }
                else
                {
                    DateValue.SetItems(2, new[] { LanguageManager.GetCurrentLanguageCode(), LanguageManager.GetPhraseOrDefaultAlias(StringTable.EnglishNameKey(), StringTable.EnglishName(), false)?.ToText() });
                    DateValue.SetChecked(_game.GetUserOptions(false).Misc.ShowGameNamesInEnglish);
                }
            }

            // Speed has no bind callback: OnSpeedPressed saves it, possibly after a confirmation.
            // The control is hidden when the game core cannot change speed.
            if (TimeValue != null)
            {
                TimeValue.SetupOptions(2, StringTable.SpeedOptions());
                TimeValue.SelectIndex(_game.GetUserOptions(false).GameSpeed, 0);
                if (!_game.GetGameCore().SupportsSpeedChange())
                {
                    TimeValue.Hide();
                }
            }

            if (ModeValue != null)
            {
                ModeValue.SetupOptions(3, StringTable.UndoOptions());
                // Bind receives the stored value and a callback that writes the new value back;
                // the options are sbyte, so the callbacks cast the widget value.
                ModeValue.Bind(_game.GetUserOptions(false).Misc.UndoLevel, UndoLevelSelected, false);
            }

            if (SizeValue != null)
            {
                SizeValue.SetupOptions(2, StringTable.GetString6257());
                SizeValue.Bind(_game.GetUserOptions(false).Misc.ShowScoreReductionWarning, ScoreWarningToggled, false);
            }

            // Phones get the rotation selector; other devices in default mode get the
            // playable-moves toggle instead.
            if (DeviceProfile.IsPhoneFamily())
            {
                if (BackLabel != null)
                {
                    BackLabel.SetupOptions(3, StringTable.RotationOptions());
                    BackLabel.Bind(_game.GetUserOptions(false).Misc.RotationSettingMobile, RotationSelected, false);
                }
            }
            else if (DeviceProfile.IsDefaultMode() && VolumeValue != null)
            {
                VolumeValue.SetupOptions(2, StringTable.GetString6197());
                VolumeValue.Bind(_game.GetUserOptions(false).Misc.ShowPlayableMoves, PlayableMovesToggled, false);
            }

            // SpeedValue and, on phones, ApplyLabel both edit FoundationEffects: the first through
            // a list value, the second through a wrapping option index cast to sbyte.
            if (SpeedValue != null)
            {
                SpeedValue.SetupList(4, StringTable.EffectsOptions());
                SpeedValue.BindList(_game.GetUserOptions(false).Misc.FoundationEffects, FoundationEffectsSelected, false);
            }

            if (DeviceProfile.IsPhoneFamily())
            {
                if (ApplyLabel != null)
                {
                    ApplyLabel.SetupOptions(4, StringTable.EffectsOptions());
                    ApplyLabel.SetWrapAround(true);
                    ApplyLabel.Bind(_game.GetUserOptions(false).Misc.FoundationEffects, FoundationEffectsMobileSelected, false);
                }
            }
            else
            {
                if (ToneValue != null)
                {
                    ToneValue.SetupOptions(2, StringTable.GetString6257());
                    ToneValue.Bind(_game.GetUserOptions(false).Misc.SwapMouseButtons, SwapMouseButtonsToggled, false);
                }

                if (ContrastValue != null)
                {
                    ContrastValue.SetWrapAround(true);
                    ContrastValue.SetupOptions(6, StringTable.CursorSpeedOptions());
                    ContrastValue.Bind(_game.GetUserOptions(false).Misc.CursorSpeed, CursorSpeedSelected, false);
                    // Without DeviceProfile.HasStorage the cursor-speed row is hidden;
                    // OnCursorSpeedPressed uses the same check to force the speed back to 0.
                    if (!DeviceProfile.HasStorage())
                    {
                        ContrastValue.Hide();
                        BrightnessLabel?.Hide();
                    }
                }
            }

            if (LanguageLabel != null)
            {
                LanguageLabel.SetupOptions(2, StringTable.DateFormatOptions());
                // DateFormat is passed as sbyte, and DateFormatSelected casts the value back to
                // ScreenController.DateFormat.
                LanguageLabel.Bind((sbyte)_game.GetModulesOptions().DateFormat, DateFormatSelected, false);
            }

            if (LocaleLabel != null)
            {
                LocaleLabel.SetupOptions(2, StringTable.UpdateScoresOptions());
                LocaleLabel.Bind(_game.GetUserOptions(false).Scores.UpdateAutomatically, UpdateScoresToggled, false);
            }

            if (FooterLabel != null)
            {
                FooterLabel.SetupOptions(2, StringTable.GetString6257());
                FooterLabel.Bind(_game.GetUserOptions(false).Misc.ShowAwardsPopups, AwardsPopupsToggled, false);
            }

            IsReady();
            if (NoticeLabel != null)
            {
                NoticeLabel.SetupOptions(2, StringTable.GetString6257());
                NoticeLabel.Bind(_game.GetUserOptions(false).Misc.GameOverMoveCards, GameOverMoveCardsToggled, false);
            }

            if (StatusLabel != null)
            {
                StatusLabel.SetupList(3, StringTable.GameOverOptions());
                // Stores the list index rather than a value, so GameOverWhatToDo is 0, 1 or 2 for
                // the three GameOverOptions entries that GameScene.CheckGameOver maps to its
                // buttons.
                StatusLabel.BindList(_game.GetUserOptions(false).Misc.GameOverWhatToDo, GameOverActionSelected, false);
            }

            // A visible confirm row is removed together with its label and CancelButton, and
            // HeaderPanel is shortened by that row's height: a panel with H 400 and a 40-high row
            // ends at H 360.
            if (ConfirmValue != null && ConfirmValue.IsVisible())
            {
                ConfirmValue.Remove();
                ConfirmLabel?.Remove();
                if (CancelButton != null)
                {
                    CancelButton.Remove();
                }

                if (HeaderPanel != null)
                {
                    var ai = HeaderPanel.GetBounds();
                    ai.H -= ConfirmValue.GetBounds().H;
                    HeaderPanel.SetBounds(ref ai);
                }
            }

            _ = _game.GetUserOptions(false).Misc.PowerType;
            if (SaveButton != null)
            {
                // SaveButton's enabled state follows IsNotAlternate. On explicit tablets, its
                // bottom edge is placed 7 units above HeaderPanel's bottom and 5 units in from its
                // left. Example: panel Y 100, panel H 400 and button H 30 give a button Y of 463
                // and a bottom edge at 493.
                SaveButton.SetEnabled(DeviceProfile.IsNotAlternate());
                if (DeviceProfile.IsTabletExplicit() && HeaderPanel != null)
                {
                    var t1 = SaveButton.GetBounds();
                    var t2 = HeaderPanel.GetBounds();
                    t1.X = t2.X + 5f;
                    t1.Y = t2.Y + t2.H - t1.H - 7f;
                    SaveButton.SetBounds(ref t1);
                }
                SaveButton.Remove();
            }
            // Phone rows are rebuilt last, after every control has been configured and the
            // removals above are done.
            if (DeviceProfile.IsPhoneFamily())
            {
                ArrangeRows();
            }
        }

        /// <summary>
        /// Runs only on phones that use row layout and are not explicit tablets. Each visible
        /// control that has no place in the rows is reported with a warning. The container holding
        /// BackButton is then cleared and refilled with the nine rows in the order listed below.
        /// </summary>
        private void ArrangeRows()
        {
            if (!DeviceProfile.IsPhoneFamily())
            {
                return;
            }
            if (!Profile.UsesRowLayout())
            {
                return;
            }
            if (DeviceProfile.IsTabletExplicit())
            {
                return;
            }
            if (VolumeValue?.IsVisible() ?? false)
            {
                Log.Warn(StringTable.PlayableMovesVisibleWarning());
            }
            if (ToneValue?.IsVisible() ?? false)
            {
                Log.Warn(StringTable.SwapMouseVisibleWarning());
            }
            if (ContrastValue?.IsVisible() ?? false)
            {
                Log.Warn(StringTable.CursorSpeedVisibleWarning());
            }
            if (SaveButton?.IsVisible() ?? false)
            {
                Log.Warn(StringTable.SaveVisibleWarning());
            }
            if (NoticeLabel?.IsVisible() ?? false)
            {
                Log.Warn(StringTable.MoveCardsVisibleWarning());
            }
            if (StatusLabel?.IsVisible() ?? false)
            {
                Log.Warn(StringTable.GameOverVisibleWarning());
            }
            if (ConfirmValue?.IsVisible() ?? false)
            {
                Log.Warn(StringTable.ConfirmVisibleWarning());
            }
            var list = new List<Panel.Row>
            {
                new Panel.Row(BackButton, BackLabel)
            };
            list.Add(new Panel.Row(DateLabel, DateValue, DateButton));
            list.Add(new Panel.Row(TimeLabel, TimeValue, TimeButton));
            list.Add(new Panel.Row(ModeLabel, ModeValue, ModeButton));
            list.Add(new Panel.Row(SizeLabel, SizeValue));
            list.Add(new Panel.Row(SpeedLabel, ApplyLabel));
            list.Add(new Panel.Row(BrightnessValue, LanguageLabel));
            list.Add(new Panel.Row(LocaleValue, FooterLabel));
            list.Add(new Panel.Row(LanguageValue, LocaleLabel));
            // When BackButton has no parent, the error is logged before Clear is reached, so the
            // existing layout stays as it was.
            var champNameEntryBatch = BackButton.ParentScreen;
            if (champNameEntryBatch == null)
            {
                Log.Error((Log.LogEntry)null);
                return;
            }
            champNameEntryBatch.Clear();
            champNameEntryBatch.AddRows(list);
        }

        public bool IsReady()
        {
            return true;
        }

        public void OnClosing()
        {
        }

        /// <summary>
        /// Matches the control by reference. Anything unmatched that RootScreen owns applies the
        /// settings and closes the page; everything else returns false as unhandled.
        /// </summary>
        public override bool A(Widget batch, Widget.PendingRequest data)
        {
            if (batch == NameValue)
            {
                OnInterfaceStyleChanged();
            }
            else if (batch == DateValue)
            {
                OnEnglishNamesChanged();
            }
            else if (batch == DateButton)
            {
                ShowCredits();
            }
            else if (batch == TimeValue)
            {
                OnSpeedPressed();
            }
            else if (batch == TimeButton)
            {
                ShowSpeedNotice();
            }
            else if (batch == ModeValue)
            {
                OnUndoChanged();
            }
            else if (batch == ModeButton)
            {
                ShowNotice();
            }
            else if (batch == ContrastValue)
            {
                OnCursorSpeedPressed();
            }
            else if (batch == BrightnessLabel)
            {
                ShowMessage();
            }
            else if (batch == BackLabel)
            {
                OnRotationChanged();
            }
            else if (batch == LocaleLabel)
            {
                OnAutoUpdateChanged();
            }
            else
            {
                if (RootScreen == null || !RootScreen.Owns(batch))
                {
                    return false;
                }
                ApplyAndRefresh(true);
            }
            return true;
        }

        public void OnRotationChanged()
        {
        }

        public void OnInterfaceStyleChanged()
        {
            // Index 0 only sets the legacy flag and leaves HideInterfaceIcons unchanged; indexes 1
            // and 2 clear the legacy flag, and index 2 also sets HideInterfaceIcons.
            var num = NameValue.GetSelectedIndex();
            if (num == 0)
            {
                _game.GetUserOptions(false).Misc.UseLegacyInterface = true;
                return;
            }
            _game.GetUserOptions(false).Misc.UseLegacyInterface = false;
            _game.GetUserOptions(false).Misc.HideInterfaceIcons = num == 2;
        }

        public void OnEnglishNamesChanged()
        {
            _game.GetUserOptions(false).Misc.ShowGameNamesInEnglish = DateValue.IsChecked();
            // Game names are refreshed immediately after the option is stored.
            _game.GetGameCore()?.RefreshGameNames();
        }

        public void ShowCredits()
        {
            // Shows a formatted phrase that includes the current language code.
            Gui.ShowText(LanguageManager.FormatPhrase(StringTable.LanguageInfoMessage(), LanguageManager.GetCurrentLanguageCode()));
        }

        public void OnSpeedPressed()
        {
            // Asks first only when a game with progress is under way: the cursor is not moving,
            // the stats show progress and the game is not over. Otherwise the change is applied as
            // if Confirm had been answered.
            if (!_game.GetCursorController().IsMoving() && _game.GetStatsConverter().HasProgress() && !_game.GetGameCore().Status.IsOver)
            {
                Gui.ShowPrompt(null, LanguageManager.GetPhraseAlias(StringTable.SpeedRestartPrompt())?.ToText(), OnSpeedConfirmed);
                return;
            }
            OnSpeedConfirmed(GuiManager.PromptResult.Confirm);
        }

        public void OnSpeedConfirmed(GuiManager.PromptResult messageBoxResult)
        {
            // Any answer other than Confirm puts the selector back on the saved speed.
            if (messageBoxResult != GuiManager.PromptResult.Confirm)
            {
                TimeValue.SelectIndex(_game.GetUserOptions(false).GameSpeed, 0);
                return;
            }
            var speed = TimeValue.GetValue();
            // The in-progress test is repeated at confirmation time. For such a game, outside the
            // main menu NavigateTo(Show) must succeed or nothing is saved, and the menu bar
            // selection is cleared before saving. With no game in progress, the speed is saved and
            // the move history is reset.
            if (!_game.GetCursorController().IsMoving() && _game.GetStatsConverter().HasProgress() && !_game.GetGameCore().Status.IsOver)
            {
                if (_game.GetGameState() != GameController.GameState.MainMenu && !_game.GetHints().NavigateTo(GameCommandRouter.NavigationTarget.Show))
                {
                    return;
                }
                _game.GetScreenManager(false).GetMenuBar().SetSelection(-1);
                _game.GetUserOptions(false).GameSpeed = (sbyte)speed;
                // The speed notice appears automatically only on the first change for this page
                // instance.
                if (!_speedNoticeShown)
                {
                    ShowSpeedNotice();
                    return;
                }
            }
            else
            {
                _game.GetUserOptions(false).GameSpeed = (sbyte)speed;
                _game.GetMoveHistory().Reset();
                if (!_speedNoticeShown)
                {
                    ShowSpeedNotice();
                }
            }
        }

        public void ShowSpeedNotice()
        {
            Gui.ShowMessage(LanguageManager.GetPhraseAlias(StringTable.SpeedChangedNotice()));
            _speedNoticeShown = true;
        }

        public void OnUndoChanged()
        {
        }

        public void ShowNotice()
        {
            Gui.ShowMessage(LanguageManager.GetPhraseAlias(StringTable.UndoInfoText()), LanguageManager.GetPhraseAlias(StringTable.UndoInfoTitle()));
        }

        public void OnCursorSpeedPressed()
        {
            // With storage, cursor movement is stopped and started again after the change. Without
            // storage, the option is forced to 0, the selector is moved back to 0 and a message is
            // shown.
            if (DeviceProfile.HasStorage())
            {
                _game.StopCursorMovement();
                _game.StartCursorMovement();
                return;
            }
            _game.GetUserOptions(false).Misc.CursorSpeed = 0;
            ContrastValue.SelectIndex(0, 0);
            Gui.ShowMessage(LanguageManager.GetPhraseAlias(StringTable.MouseRequiredText()), LanguageManager.GetPhraseAlias(StringTable.CursorSpeedTitle()));
        }

        public void ShowMessage()
        {
            Gui.ShowMessage(LanguageManager.GetPhraseAlias(StringTable.CursorSpeedHelpText()));
        }

        public void Attach(GuiManager aChildPage, Widget.PendingRequest clickedButtonData, int selectedItemArrayIndex, int selectedItemListIndex)
        {
            OnDialogDismissed();
        }

        public void ShowHintInfo()
        {
            Gui.ShowMessage(LanguageManager.GetPhraseAlias(StringTable.HintInfoText()), LanguageManager.GetPhraseAlias(StringTable.InfoTitle()));
        }

        public void OnDialogDismissed()
        {
        }

        public void ShowGameOverInfo()
        {
            Gui.ShowMessage(LanguageManager.GetPhraseAlias(StringTable.GameOverInfoText()), LanguageManager.GetPhraseAlias(StringTable.InfoTitle()));
        }

        public void OnAutoUpdateChanged()
        {
            if (!DeviceProfile.IsPhoneFamily())
            {
                return;
            }
            _ = _game.GetUserOptions(false).Scores.UpdateAutomatically;
        }

        public void OnBeforeClose(bool showMessageBox, out bool handled)
        {
            // Marks the close as handled and only syncs the language; passing false skips
            // OnClosing and the navigation back.
            handled = true;
            ApplyAndRefresh(false);
        }

        public void ApplyAndRefresh(bool justClosingThisPage)
        {
            // Stores the current language name only when more than one language exists and it
            // differs from the saved one, then has the input helper apply it. The page navigates
            // back only when justClosingThisPage is true, which A(Widget, PendingRequest) passes.
            if (LanguageManager.GetLanguageCount() > 1 && !StringUtil.AreEqual(_game.GetUserOptions(false).Misc.Language, LanguageManager.GetCurrentLanguageName()))
            {
                _game.GetUserOptions(false).Misc.Language = LanguageManager.GetCurrentLanguageName();
                _game.GetInputHelper().ApplyLanguage();
            }
            if (!justClosingThisPage)
            {
                return;
            }
            OnClosing();
            _game.GetScreenManager(false).GetNavigator().GoBack();
        }

        /// <summary>
        /// The callbacks given to Bind and BindList in A(object) start here; each writes one option
        /// without further checks.
        /// </summary>
        private void UndoLevelSelected(Widget batch)
        {
            _game.GetUserOptions(false).Misc.UndoLevel = (sbyte)batch.GetValue();
        }

        private void ScoreWarningToggled(Widget batch)
        {
            _game.GetUserOptions(false).Misc.ShowScoreReductionWarning = batch.IsChecked();
        }

        private void RotationSelected(Widget batch)
        {
            _game.GetUserOptions(false).Misc.RotationSettingMobile = (GameSettings.RotationSetting)batch.GetValue();
        }

        private void PlayableMovesToggled(Widget batch)
        {
            _game.GetUserOptions(false).Misc.ShowPlayableMoves = batch.IsChecked();
        }

        private void FoundationEffectsSelected(Widget batch)
        {
            _game.GetUserOptions(false).Misc.FoundationEffects = batch.GetListValue();
        }

        private void FoundationEffectsMobileSelected(Widget batch)
        {
            _game.GetUserOptions(false).Misc.FoundationEffects = (sbyte)batch.GetValue();
        }

        private void SwapMouseButtonsToggled(Widget batch)
        {
            _game.GetUserOptions(false).Misc.SwapMouseButtons = batch.IsChecked();
        }

        private void CursorSpeedSelected(Widget batch)
        {
            _game.GetUserOptions(false).Misc.CursorSpeed = (sbyte)batch.GetValue();
        }

        private void DateFormatSelected(Widget batch)
        {
            _game.GetModulesOptions().DateFormat = (ScreenController.DateFormat)batch.GetValue();
        }

        private void UpdateScoresToggled(Widget batch)
        {
            _game.GetUserOptions(false).Scores.UpdateAutomatically = batch.IsChecked();
        }

        private void AwardsPopupsToggled(Widget batch)
        {
            _game.GetUserOptions(false).Misc.ShowAwardsPopups = batch.IsChecked();
        }

        private void GameOverMoveCardsToggled(Widget batch)
        {
            _game.GetUserOptions(false).Misc.GameOverMoveCards = batch.IsChecked();
        }

        private void GameOverActionSelected(Widget batch)
        {
            _game.GetUserOptions(false).Misc.GameOverWhatToDo = (sbyte)batch.GetListIndex();
        }

        private GameController _game;

        /// <summary>
        /// Set by ShowSpeedNotice, including when TimeButton shows the notice directly, which stops
        /// OnSpeedConfirmed from showing it again.
        /// </summary>
        private bool _speedNoticeShown;
    }
}
