/*
 * Runs a play/options screen that previews a saved solitaire game and manages autoplay and seed
 * settings. Each pass of A(object) refreshes panels and sizes the arrow widgets from the current
 * game definition. On non-phone devices it then loads a snapshot from up to three save files,
 * repairs the autosave when it fails validation, and draws the snapshot into a scaled viewport on
 * Render messages. UpdateAutoplayFlags fills _autoplayLevels, and the list, label, cycle and
 * message methods read it afterwards. Seed entry runs as a chain of dialogs that share _seedText.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using App.Screens;
using App.Screens2;
using App.Toolkit;
using CardsCore;
using Engine;
using Microsoft.Xna.Framework.Graphics;
using Resources;
using Solitaire.Core;
using Log = global::Core.Log;

namespace App.Options
{
    public class PlayScreen : App.Screens.PlayScreenLayout
    {
        /// <summary>
        /// Supplies the game core, screen manager, layout, card renderer and user profile used
        /// throughout the screen.
        /// </summary>
        private GameController _controller;
        private GameCore _game;
        /// <summary>
        /// Saved game loaded for preview; null means nothing is loaded, and RebuildPiles and
        /// RestoreSnapshot then do nothing.
        /// </summary>
        private GameCore.GameState _snapshot;
        /// <summary>
        /// Width of FifthArrow as the layout first built it; ApplyCardSpacing scales both resizable
        /// arrows from this value and never from their current width.
        /// </summary>
        private float _baseArrowWidth;
        private Widget _baseArrow;
        /// <summary>
        /// Region where the snapshot is drawn, in display pixels, filled by ComputeViewport and
        /// applied during rendering.
        /// </summary>
        private Viewport _viewport;
        /// <summary>
        /// Holds the seed text while the input, confirm and apply dialogs run, so each callback
        /// reads the same value.
        /// </summary>
        private StringHolder _seedText;
        /// <summary>
        /// Original bounds of the detail tag and sub-value boxes, saved so that UpdateDetailTag can
        /// shift them relative to fixed values and restore them later.
        /// </summary>
        private Dimension? _detailTagBounds;
        private Dimension? _detailSubValueBounds;
        /// <summary>
        /// Re-entrancy guard for RepairSavedGames; it is true only while a repair is in progress.
        /// </summary>
        public bool IsAutoSaving;
        /// <summary>
        /// Seed of the last game and the file path it was read from; the path acts as a cache key,
        /// so the file is reread only when the path changes.
        /// </summary>
        private uint? _lastSeed;
        private string _lastSeedPath;
        /// <summary>
        /// Identifies which file _snapshot came from: 0 none, 1 snapshot, 2 autosave, 3 backup.
        /// </summary>
        private sbyte _snapshotSource;
        private string _snapshotPath;
        /// <summary>
        /// One slot per autoplay level 0..3, each holding 0 or 1 to mark whether that level is
        /// offered. A list index maps to a level by a running sum over the slots.
        /// </summary>
        private sbyte[] _autoplayLevels = new sbyte[4];

        /// <summary>
        /// Both the controller and its game core are asserted non-null here, since most methods
        /// dereference them without further checks.
        /// </summary>
        public PlayScreen(GameController controller, GuiManager guiManager, ScreenContext context) : base(guiManager, context)
        {
            _controller = controller;
            Log.Assert(_controller != null, StringTable.ControllerMissingMessage());
            _game = _controller.GetGameCore();
            Log.Assert(_game != null, StringTable.GameCoreMissingMessage());
        }

        /// <summary>
        /// Refreshes the whole screen and must run after the layout builds its widgets. Arrow
        /// sizing needs _baseArrowWidth, and the autoplay list needs UpdateAutoplayFlags to have
        /// filled _autoplayLevels first.
        /// </summary>
        public override void A(object signal = null)
        {
            if (MainPanel != null)
            {
                MainPanel.Refresh();
            }
            // On phones, DetailPanel takes the place of ListPanel, and the snapshot loading,
            // viewport and file repair steps later in this method are skipped.
            if (DeviceProfile.IsPhoneFamily() && DetailPanel != null)
            {
                DetailPanel.Refresh();
            }
            // The fifth arrow's original width becomes the base for ApplyCardSpacing, so it is
            // captured once per arrow built by the layout, before that call first resizes it.
            if (_baseArrow != FifthArrow)
            {
                _baseArrow = FifthArrow;
                _baseArrowWidth = FifthArrow.GetWidth();
            }
            ApplyCardSpacing();
            RefreshLayoutIfNeeded();
            _game.PrepareScreen();
            _controller.GetInfoBar().Show(10, _controller.GetScreenManager(false).GetSession().GetStatus());
            _controller.RefreshMenuLayer(false);
            if (!DeviceProfile.IsPhoneFamily())
            {
                LoadSavedGame();
            }
            UpdateAutoplayFlags();
            UpdateAutoplayOptions();
            // Saves the original bounds before UpdateDetailTag can move the boxes. The active
            // caption is used only when the cursor controller is enabled.
            if (DeviceProfile.IsPhoneFamily() && DetailTagBox != null && DetailSubValueBox != null)
            {
                _detailTagBounds = DetailTagBox.GetBounds();
                _detailSubValueBounds = DetailSubValueBox.GetBounds();
                if (_controller.GetCursorController().IsEnabled(true))
                {
                    UpdateDetailTag(0);
                }
                else
                {
                    UpdateDetailTag(null);
                }
            }
            // The footer check box shows the seed of the last game when that game was started with
            // a seed, and otherwise shows a fixed text.
            if (FooterCheckBox != null)
            {
                GameCore.LabeledText lastGame = _game.BuildPath(GameCore.PathMode.LastGame, false);
                if (lastGame != null && StringUtil.IsNotEmpty(lastGame.Body) && StorageFile.FileExistsAt(lastGame.Prefix, lastGame.Body, false))
                {
                    // The save file is parsed only when its path differs from the cached one. The
                    // cache is cleared first, so a failed read leaves no stale seed behind.
                    if (!StringUtil.AreEqual(_lastSeedPath, lastGame.Body))
                    {
                        _lastSeed = null;
                        _lastSeedPath = null;
                        bool loaded;
                        GameCore.GameState state = _game.ReadGameFromSlot(lastGame, false, null, false, out loaded);
                        if (loaded && state != null)
                        {
                            if (state.Settings.GameStartedWithSeed)
                            {
                                _lastSeed = state.Settings.ShuffleSeed;
                            }
                            else
                            {
                                _lastSeed = null;
                            }
                            _lastSeedPath = lastGame.Body;
                        }
                    }
                }
                else
                {
                    _lastSeed = null;
                    _lastSeedPath = null;
                }
                if (_lastSeed.HasValue)
                {
                    FooterCheckBox.SetText(_lastSeed.Value.ToString());
                }
                else
                {
                    FooterCheckBox.SetTextKey(StringTable.Text29());
                }
            }
            _controller.GetScreenManager(false).GetSession().Update();
            if (_controller.GetScreenManager(false).GetSession().HasViewport())
            {
                Widget panel = ListPanel;
                if (DeviceProfile.IsPhoneFamily())
                {
                    panel = DetailPanel;
                }
                // Recomputes the viewport only when the session reports having one, measuring the
                // panel that the snapshot is drawn over.
                ComputeViewport(_controller, panel, ref _viewport);
            }
            if (DeviceProfile.IsPhoneExplicit())
            {
                if (ActiveProfile.IsWideLayout())
                {
                    // Sets the focus order among the detail boxes; the value box joins the chain
                    // only in the wide layout.
                    Widget.ChainFocus(new List<Widget> { DetailTagBox, DetailSubValueBox, DetailValueBox });
                }
                else
                {
                    Widget.ChainFocus(new List<Widget> { DetailSubValueBox, DetailTagBox });
                }
            }
            // Runs last so that a broken autosave is rebuilt after the screen is otherwise up to
            // date.
            RepairSavedGames();
        }

        /// <summary>
        /// Aligns the title block to the top and the footer block to the bottom of the anchor, each
        /// inset by margin, and keeps the list panel at its former distance from the footer. Each
        /// loop shifts a widget and its ancestors, stopping before FooterHintLabel's parent, or at
        /// the root if that parent is not on the chain.
        /// </summary>
        internal void AlignPanels(Widget anchor, float margin)
        {
            // The gap is measured before anything moves. For example, a footer top of 400 and a
            // list bottom of 380 give 20, and after the moves the list's top edge is set to the
            // new footer top minus 20.
            float listOffset = FooterPanel.GetTop() - ListPanel.GetBottom();
            // A positive value moves the title chain up. For example, a title top of 50 with an
            // anchor top of 30 and a margin of 10 gives 10, so Y decreases by 10.
            float shiftUp = TitleLabel.GetTop() - (anchor.GetTop() + margin);
            for (Widget box = TitleLabel; box != null && box != FooterHintLabel.GetParent(); box = box.GetParent())
            {
                box.SetY(box.GetY() - shiftUp);
            }
            float shiftDown = anchor.GetBottom() - margin - FooterPanel.GetBottom();
            for (Widget box = FooterPanel; box != null && box != FooterHintLabel.GetParent(); box = box.GetParent())
            {
                box.SetY(box.GetY() + shiftDown);
            }
            ListPanel.SetTopEdge(FooterPanel.GetTop() - listOffset);
            ListPanel.SetLeft(FooterPanel.GetLeft());
            ListPanel.SetRight(FooterPanel.GetRight());
        }

        /// <summary>
        /// Routes a click on a footer or detail widget to its action and returns true whenever the
        /// widget is one of these six, even when the phone-only actions are skipped. It returns
        /// false for any other widget.
        /// </summary>
        public override bool A(Widget widget, Widget.PendingRequest request)
        {
            if (widget == FooterNoteBox)
            {
                CycleAutoplayLevel();
            }
            else if (widget == FooterHintLabel)
            {
                ShowHelpDialog();
            }
            else if (widget == FooterCheckBox)
            {
                ShowSeedDialog();
            }
            else if (widget == DetailTagBox)
            {
                if (DeviceProfile.IsPhoneFamily())
                {
                    ShowHelpPage();
                }
            }
            else if (widget == DetailValueBox)
            {
                if (DeviceProfile.IsPhoneFamily())
                {
                    ShowAboutPage();
                }
            }
            else if (widget == DetailSubValueBox)
            {
                if (DeviceProfile.IsPhoneFamily())
                {
                    ShowCreditsPage();
                }
            }
            else
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Shows one, two or three of the first arrows according to the foundation count. The
        /// fourth arrow's width shrinks as RowCount grows, and the fifth arrow's width grows with
        /// ColumnCount, both as percentages of _baseArrowWidth.
        /// </summary>
        public void ApplyCardSpacing()
        {
            GameCore.GameDefinition definition = _game.SlotArray[_game.CurrentGameIndex];
            FirstArrow.SetVisible(definition.FoundationCount >= 1);
            SecondArrow.SetVisible(definition.FoundationCount >= 2);
            ThirdArrow.SetVisible(definition.FoundationCount >= 3);
            Dimension bounds = FourthArrow.GetBounds();
            // For example, a base of 200 with RowCount 1 gives 200, and with RowCount 50 gives
            // 102. RowCount 101 or more gives zero or less, which the clamp raises to 1.
            bounds.W = _baseArrowWidth * (101f - definition.RowCount) / 100f;
            if (bounds.W <= 1f)
            {
                bounds.W = 1f;
            }
            FourthArrow.SetBounds(ref bounds);
            bounds = FifthArrow.GetBounds();
            // For example, a base of 200 with ColumnCount 25 gives a width of 50; ColumnCount 0
            // gives 0, which is clamped to 1.
            bounds.W = _baseArrowWidth * definition.ColumnCount / 100f;
            if (bounds.W <= 1f)
            {
                bounds.W = 1f;
            }
            FifthArrow.SetBounds(ref bounds);
        }

        public void b() { ResetGameState(); }

        public void C() { LoadSavedGame(); }

        public void A(bool force) { RebuildPiles(force); }

        /// <summary>
        /// Does nothing on phones. Otherwise it creates the snapshot object on first use, passes it
        /// to CopyState together with the current game, and writes the current game to the snapshot
        /// path built with the true flag.
        /// </summary>
        public void StoreCurrentGame()
        {
            if (DeviceProfile.IsPhoneFamily())
            {
                return;
            }
            if (_game == null)
            {
                return;
            }
            if (_snapshot == null)
            {
                _snapshot = new GameCore.GameState(_controller.GetCards());
            }
            _game.CopyState(_snapshot, ref _game.CurrentGame, true, true);
            GameCore.LabeledText path = _game.BuildPath(GameCore.PathMode.Snapshot, true);
            _game.WriteGameToSlot(path, _game.CurrentGame, false);
        }

        /// <summary>
        /// Loads the preview from the first save file that yields a game, trying snapshot, then
        /// autosave, then backup. The || chain stops at the first success, so later files are not
        /// read.
        /// </summary>
        public void LoadSavedGame()
        {
            if (DeviceProfile.IsPhoneFamily())
            {
                return;
            }
            if (_game == null)
            {
                return;
            }
            _game.PrepareSaveFolder(true);
            // An unreadable snapshot or backup file is deleted, while an unreadable autosave is
            // kept; RepairSavedGames handles the autosave.
            bool loaded = TryLoadSnapshot(GameCore.PathMode.Snapshot, 1, true)
                || TryLoadSnapshot(GameCore.PathMode.Autosave, 2, false)
                || TryLoadSnapshot(GameCore.PathMode.Backup, 3, true);
            // When the loaded game fails the pile-count limits, the snapshot and backup files are
            // deleted and the cache key is cleared. The autosave file is left in place.
            if (loaded && !IsSnapshotValid())
            {
                loaded = false;
                GameCore.LabeledText path = _game.BuildPath(GameCore.PathMode.Snapshot, false);
                if (StorageFile.FileExists(path.Body, false))
                {
                    StorageFile.DeleteFile(path.Body, true);
                }
                path = _game.BuildPath(GameCore.PathMode.Backup, false);
                if (StorageFile.FileExists(path.Body, false))
                {
                    StorageFile.DeleteFile(path.Body, true);
                }
                _snapshotPath = null;
                _snapshotSource = 0;
            }
            if (loaded)
            {
                RestoreSnapshot();
                return;
            }
            // Also reached after a validation failure, so an invalid game is never kept for
            // rendering.
            _snapshot = null;
        }

        /// <summary>
        /// Reports whether _snapshot holds the game from this save mode. If the same source and
        /// path are already cached it returns true without reading the file. After a successful
        /// read, the path and source are recorded as the new cache key.
        /// </summary>
        private bool TryLoadSnapshot(GameCore.PathMode mode, sbyte source, bool deleteInvalid)
        {
            GameCore.LabeledText path = _game.BuildPath(mode, false);
            if (_snapshot != null && _snapshotSource == source && StringUtil.AreEqual(path.Body, _snapshotPath))
            {
                return true;
            }
            if (!StorageFile.FileExists(path.Body, false))
            {
                return false;
            }
            bool loaded;
            // The loaded flag is ignored, and success is judged only by a non-null result.
            _snapshot = _game.ReadGameFromSlot(path, false, null, true, out loaded);
            if (_snapshot != null)
            {
                _snapshotPath = path.Body;
                _snapshotSource = source;
                return true;
            }
            // Only callers that pass deleteInvalid remove a file that exists but cannot be read.
            if (deleteInvalid)
            {
                StorageFile.DeleteFile(path.Body, true);
            }
            return false;
        }

        /// <summary>
        /// Returns false on phones, when nothing is loaded, or when any pile count exceeds its
        /// limit: 28 reserves, 11 foundations, 12 tableaus, 64 fans or 52 cells.
        /// </summary>
        public bool IsSnapshotValid()
        {
            if (DeviceProfile.IsPhoneFamily())
            {
                Log.Warn(StringTable.Text197());
                return false;
            }
            if (_game == null || _snapshot == null)
            {
                return false;
            }
            if (_snapshot.Reserves.Count() < 0 || _snapshot.Reserves.Count() > 28
                || _snapshot.Foundations.Count() < 0 || _snapshot.Foundations.Count() > 11
                || _snapshot.Tableaus.Count() < 0 || _snapshot.Tableaus.Count() > 12
                || _snapshot.Fans.Count() < 0 || _snapshot.Fans.Count() > 64
                || _snapshot.Cells.Count() < 0 || _snapshot.Cells.Count() > 52)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Hands the loaded snapshot to the controller's layout. Each group's Layout is cleared
        /// first, so every group is placed again from scratch. Spacing and deck space come from the
        /// snapshot's settings, and then the groups are added in a fixed order.
        /// </summary>
        public void RestoreSnapshot()
        {
            if (DeviceProfile.IsPhoneFamily())
            {
                Log.Warn(StringTable.Text197());
                return;
            }
            if (_game == null)
            {
                return;
            }
            if (_snapshot == null)
            {
                Log.Warn(StringTable.NoSnapshotMessage());
                return;
            }
            _snapshot.Deck.Layout = null;
            _snapshot.Waste.Layout = null;
            for (int i = 0; i < _snapshot.Reserves.Count(); i++)
            {
                _snapshot.Reserves.Get(i).Layout = null;
            }
            for (int i = 0; i < _snapshot.Foundations.Count(); i++)
            {
                _snapshot.Foundations.Get(i).Layout = null;
            }
            for (int i = 0; i < _snapshot.Tableaus.Count(); i++)
            {
                _snapshot.Tableaus.Get(i).Layout = null;
            }
            for (int i = 0; i < _snapshot.Fans.Count(); i++)
            {
                _snapshot.Fans.Get(i).Layout = null;
            }
            for (int i = 0; i < _snapshot.Cells.Count(); i++)
            {
                _snapshot.Cells.Get(i).Layout = null;
            }
            var layout = _controller.GetLayout();
            // The second argument selects which spacing slot is set: 10 for foundations, 200 for
            // tableaus, 300 for fans, and 500 for the waste.
            layout.SetSpacing((short)_snapshot.Settings.FoundationRank, 10);
            layout.SetSpacing((short)_snapshot.Settings.TableauSpaceRank, 200);
            layout.SetSpacing(_snapshot.Settings.FanSpaceRank, 300);
            layout.SetDeckSpace(_snapshot.Settings.DeckSpaceType);
            if (_snapshot.Settings.ShowWaste)
            {
                layout.SetSpacing(-1, 500);
            }
            layout.AddGroup((CardGroup)_snapshot.Deck, false);
            if (_snapshot.Settings.ShowWaste)
            {
                layout.AddGroup((CardGroup)_snapshot.Waste, false);
            }
            for (int i = 0; i < _snapshot.Reserves.Count(); i++)
            {
                layout.AddGroup(_snapshot.Reserves.Get(i), false);
            }
            for (int i = 0; i < _snapshot.Foundations.Count(); i++)
            {
                layout.AddGroup(_snapshot.Foundations.Get(i), false);
            }
            for (int i = 0; i < _snapshot.Tableaus.Count(); i++)
            {
                layout.AddGroup(_snapshot.Tableaus.Get(i), false);
            }
            // A cell is added only when UserData1 in its definition is positive, and fans are
            // added last.
            for (int i = 0; i < _snapshot.Cells.Count(); i++)
            {
                if (_snapshot.Cells.Get(i).Definition.UserData1 > 0)
                {
                    layout.AddGroup(_snapshot.Cells.Get(i), false);
                }
            }
            for (int i = 0; i < _snapshot.Fans.Count(); i++)
            {
                layout.AddGroup(_snapshot.Fans.Get(i), false);
            }
        }

        /// <summary>
        /// Rebuilds the autoplay drop-down from _autoplayLevels. For example, levels [1,0,1,0] give
        /// two items, and a stored AutoplayLevel of 2 selects item 1, because the running index
        /// skips the unused level 1. When no level is offered, the list is cleared and a fixed text
        /// is shown.
        /// </summary>
        public void UpdateAutoplayOptions()
        {
            if (FooterNoteBox == null || FooterHintLabel == null)
            {
                return;
            }
            int count = 0;
            for (int level = 0; level < 4; level++)
            {
                count += _autoplayLevels[level];
            }
            if (count > 0)
            {
                FooterNoteBox.EnableList();
                FooterNoteBox.SetItems(count, new GuiManager.ItemFormatter(GetAutoplayLabel));
                UserOptionsStore.GameOptions options = _controller.GetUserProfile(false).GetCurrentGameOptions().GameOptions;
                int index = 0;
                for (int level = 0; level < 4; level++)
                {
                    // A stored level that is not offered matches no list position, so no item is
                    // explicitly selected.
                    if (options.AutoplayLevel == level)
                    {
                        FooterNoteBox.SelectItem(index, false);
                    }
                    index += _autoplayLevels[level];
                }
                return;
            }
            FooterNoteBox.ClearItems();
            FooterNoteBox.SetText(LanguageManager.GetPhraseAlias(StringTable.NoAutoplayKey()));
        }

        /// <summary>
        /// Formats a list item by mapping its index back to a level. With levels [1,0,1,0], index 1
        /// passes level 1, whose slot is 0, and matches at level 2. An index past the offered
        /// levels gets the fallback label.
        /// </summary>
        public string GetAutoplayLabel(int index, Widget box)
        {
            int position = 0;
            for (int level = 0; level < 4; level++)
            {
                if (index == position && _autoplayLevels[level] != 0)
                {
                    return LanguageManager.GetPhraseAtAlias(StringTable.AutoplayLevelKey(), level)?.GetText();
                }
                position += _autoplayLevels[level];
            }
            return StringTable.UnknownAutoplayLabel();
        }

        /// <summary>
        /// Maps the drop-down's selected index back to a level, using the same walk as
        /// GetAutoplayLabel, and stores that level in the current game options. An index that
        /// matches no level changes nothing.
        /// </summary>
        public void CycleAutoplayLevel()
        {
            if (FooterNoteBox == null)
            {
                return;
            }
            UserOptionsStore.GameOptions options = _controller.GetUserProfile(false).GetCurrentGameOptions().GameOptions;
            int selected = FooterNoteBox.GetSelectedIndex();
            int position = 0;
            for (sbyte level = 0; level < 4; level++)
            {
                if (selected == position && _autoplayLevels[level] != 0)
                {
                    options.AutoplayLevel = level;
                    return;
                }
                position += _autoplayLevels[level];
            }
        }

        /// <summary>
        /// Opens the first of three help pages. Each page's close handler opens the next one
        /// whatever the result, so closing any page advances the chain.
        /// </summary>
        public void ShowHelpDialog()
        {
            Gui.ShowMessage(LanguageManager.GetPhraseAlias(StringTable.HelpTitleKey())?.GetText(), LanguageManager.GetPhraseAlias(StringTable.HelpPage1Key())?.GetText(), new GuiManager.ResultHandler(OnHelpPage1Closed));
        }

        private void OnHelpPage1Closed(GuiManager.PromptResult result)
        {
            Gui.ShowMessage(null, LanguageManager.GetPhraseAlias(StringTable.HelpPage2Key())?.GetText(), new GuiManager.ResultHandler(OnHelpPage2Closed));
        }

        private void OnHelpPage2Closed(GuiManager.PromptResult result)
        {
            Gui.ShowInfo(null, LanguageManager.GetPhraseAlias(StringTable.HelpPage3Key())?.GetText());
        }

        /// <summary>
        /// Recomputes which autoplay levels the current game offers. When Flags[0] is false, every
        /// slot stays 0 and autoplay counts as unavailable. Otherwise level 0 is always offered,
        /// and levels 1..3 are offered according to Flags[1..3].
        /// </summary>
        public void UpdateAutoplayFlags()
        {
            GameCore.GameDefinition definition = _game.SlotArray[_game.CurrentGameIndex];
            for (int level = 0; level < 4; level++)
            {
                _autoplayLevels[level] = 0;
            }
            if (definition.Flags[0])
            {
                // True when at least two of Flags[1..3] are set.
                bool several = definition.Flags[1] && definition.Flags[2]
                    || definition.Flags[1] && definition.Flags[3]
                    || definition.Flags[2] && definition.Flags[3];
                if (definition.Flags[1])
                {
                    _autoplayLevels[1] = 1;
                }
                if (definition.Flags[2])
                {
                    _autoplayLevels[2] = 1;
                }
                if (definition.Flags[3])
                {
                    _autoplayLevels[3] = 1;
                }
                // When fewer than two flags are set, the sum is 1 or 0, so the warning fires only
                // when none of levels 1..3 is offered.
                if (!several && _autoplayLevels[1] + _autoplayLevels[2] + _autoplayLevels[3] != 1)
                {
                    Log.Warn(StringTable.AutoplayFlagsWarning());
                }
                _autoplayLevels[0] = 1;
            }
        }

        /// <summary>
        /// Moves the stored autoplay level to the next offered level and returns the message to
        /// show, or returns false with an unavailable message when no level is offered.
        /// </summary>
        public bool GetMessage(out string message)
        {
            int count = 0;
            message = null;
            for (int level = 0; level < 4; level++)
            {
                count += _autoplayLevels[level];
            }
            if (count == 0)
            {
                message = LanguageManager.GetPhraseAlias(StringTable.AutoplayUnavailableKey())?.GetText();
                return false;
            }
            UserOptionsStore.GameOptions options = _controller.GetUserProfile(false).GetCurrentGameOptions().GameOptions;
            sbyte current = -1;
            sbyte next = -1;
            // Records the current level and the first offered level after it. With levels
            // [1,1,0,1] and a current level of 1, next becomes 3.
            for (sbyte level = 0; level < 4; level++)
            {
                if (options.AutoplayLevel == level)
                {
                    current = level;
                }
                else if (current >= 0 && next < 0 && _autoplayLevels[level] != 0)
                {
                    next = level;
                }
            }
            // Wraps around to the lowest offered level when nothing follows the current one, or
            // when the stored level is outside 0..3. For example, with [1,0,1,0] and a current
            // level of 2, next becomes 0.
            if (next < 0)
            {
                for (sbyte level = 0; level < 4; level++)
                {
                    if (_autoplayLevels[level] != 0)
                    {
                        next = level;
                        break;
                    }
                }
            }
            message = LanguageManager.GetPhraseAtAlias(StringTable.AutoplaySetKey(), next)?.GetText();
            options.AutoplayLevel = next;
            return true;
        }

        /// <summary>
        /// Prefills the seed input with the current shuffle seed when it is positive, and otherwise
        /// with a fixed text. Input is limited to 10 characters through the signed-integer filter.
        /// </summary>
        public void ShowSeedDialog()
        {
            uint? seed = _game.GetShuffleSeed(true);
            if (seed.HasValue && seed.Value > 0u)
            {
                _seedText = new StringHolder(seed.Value.ToString());
            }
            else
            {
                _seedText = new StringHolder(StringTable.Text29());
            }
            Gui.ShowInput(null, LanguageManager.GetPhraseAlias(StringTable.EnterSeedKey())?.GetText(), _seedText, new GuiManager.ResultHandler(OnSeedEntered), 10, null, Widget.InputFilter.SignedInteger, null);
        }

        /// <summary>
        /// Accepts only 1 to 10 ASCII digits that parse as a non-zero uint, and then asks for
        /// confirmation. A value such as 9999999999 passes the digit check but exceeds
        /// uint.MaxValue, so TryParse rejects it.
        /// </summary>
        public void OnSeedEntered(GuiManager.PromptResult result)
        {
            if (result != GuiManager.PromptResult.Confirm)
            {
                return;
            }
            string text = _seedText.GetValue();
            int length = text.Length;
            if (length < 1 || length > 10)
            {
                return;
            }
            for (int i = 0; i < length; i++)
            {
                if (text[i] < '0' || text[i] > '9')
                {
                    return;
                }
            }
            uint seed;
            if (!uint.TryParse(text, NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite, CultureInfo.InvariantCulture, out seed))
            {
                return;
            }
            if (seed == 0u)
            {
                return;
            }
            Gui.ShowMessage(null, LanguageManager.GetPhraseAlias(StringTable.ConfirmSeedKey())?.GetText(), new GuiManager.ResultHandler(ApplySeed));
        }

        /// <summary>
        /// The text is parsed again from the shared holder rather than passed along from
        /// OnSeedEntered. A confirmed non-zero seed starts a new session game with that seed.
        /// </summary>
        public void ApplySeed(GuiManager.PromptResult result)
        {
            if (result != GuiManager.PromptResult.Confirm)
            {
                return;
            }
            uint seed;
            if (!uint.TryParse(_seedText.GetValue(), NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite, CultureInfo.InvariantCulture, out seed))
            {
                return;
            }
            if (seed == 0u)
            {
                return;
            }
            _controller.GetScreenManager(false).GetSession().StartWithSeed(seed);
        }

        public void ShowHelpPage()
        {
            Gui.Open(TableScreen.SelectGameScreenId, null);
        }

        public void ShowAboutPage()
        {
            Gui.Open(TableScreen.ScoreboardScreenId, null);
        }

        public void ShowCreditsPage()
        {
            Gui.Open(TableScreen.GraphsScreenId, null);
        }

        /// <summary>
        /// Recomputes the viewport over ListPanel only on non-phone devices, and only while the
        /// settings screen is the open GUI action.
        /// </summary>
        public void RefreshLayoutIfNeeded()
        {
            if (DeviceProfile.IsPhoneFamily())
            {
                return;
            }
            if (!Gui.IsOpen() || Gui.CurrentAction() != TableScreen.SettingsScreenId)
            {
                return;
            }
            ComputeViewport(_controller, ListPanel, ref _viewport);
        }

        /// <summary>
        /// Converts the panel's screen bounds, inset by 4 on each side, into display pixels by
        /// treating them as coordinates on a 640 by 480 canvas. For example, a left of 100 becomes
        /// 104, which on a 1280-wide display gives 104 × 1280 / 640 = 208. A null panel leaves the
        /// viewport unchanged.
        /// </summary>
        internal static void ComputeViewport(GameController controller, Widget panel, ref Viewport viewport)
        {
            if (panel == null)
            {
                return;
            }
            App.Screens.GameScreen host = controller.GetHost();
            Dimension bounds = panel.GetScreenBounds();
            int left = (int)bounds.X;
            int top = (int)bounds.Y;
            int right = (int)bounds.Right;
            int bottom = (int)bounds.Bottom;
            int border = 4;
            viewport.X = left + border;
            viewport.Y = top + border;
            viewport.Width = right - left - border - border;
            viewport.Height = bottom - top - border - border;
            // The multiplication comes before the integer division, so fractions are truncated
            // only once. Dividing first would truncate 104/640 to 0.
            viewport.X *= host.Display.GetSize().W;
            viewport.Y *= host.Display.GetSize().H;
            viewport.Width *= host.Display.GetSize().W;
            viewport.Height *= host.Display.GetSize().H;
            viewport.X /= 640;
            viewport.Y /= 480;
            viewport.Width /= 640;
            viewport.Height /= 480;
            viewport.MinDepth = 0f;
            viewport.MaxDepth = 1f;
        }

        /// <summary>
        /// Does nothing on this screen.
        /// </summary>
        public override void a()
        {
        }

        /// <summary>
        /// A null mode shows the idle caption and restores the saved bounds. A value shows the
        /// active caption and, in the compact phone layout, moves the tag box 20 units left and
        /// widens it by 20 while narrowing the sub-value box by 20. These changes are based on the
        /// saved bounds, so repeated calls do not add up. For example, a tag at X 100 with width 80
        /// becomes X 80 with width 100.
        /// </summary>
        private void UpdateDetailTag(int? mode)
        {
            if (!mode.HasValue)
            {
                DetailTagBox.SetCaption(StringTable.DetailTagIdleText());
            }
            else
            {
                DetailTagBox.SetCaption(StringTable.DetailTagActiveText());
            }
            if (DeviceProfile.IsPhoneExplicit() && ActiveProfile.IsCompactLayout() && DetailTagBox != null && DetailSubValueBox != null && _detailTagBounds.HasValue && _detailSubValueBounds.HasValue)
            {
                if (!mode.HasValue)
                {
                    Dimension bounds = _detailTagBounds.Value;
                    DetailTagBox.SetBounds(ref bounds);
                    bounds = _detailSubValueBounds.Value;
                    DetailSubValueBox.SetBounds(ref bounds);
                    return;
                }
                DetailSubValueBox.SetWidth(_detailSubValueBounds.Value.W - 20f);
                DetailTagBox.SetX(_detailTagBounds.Value.X - 20f);
                DetailTagBox.SetWidth(_detailTagBounds.Value.W + 20f);
            }
        }

        /// <summary>
        /// Handles only Render messages, and only on non-phone devices, by drawing the snapshot
        /// inside the computed viewport. An open autoplay drop-down is then drawn over it in a
        /// separate UI batch.
        /// </summary>
        public override void A(Message message)
        {
            if (message != Message.Render)
            {
                return;
            }
            if (DeviceProfile.IsPhoneFamily())
            {
                return;
            }
            ActiveProfile.Renderer.SetViewport(ref _viewport);
            _controller.GetInputHelper().Begin(true);
            RenderSnapshot();
            _controller.GetInputHelper().End();
            ActiveProfile.Renderer.ResetViewport();
            if (FooterNoteBox != null && Gui.IsOpen() && !Gui.IsClosing() && FooterNoteBox.IsListOpen())
            {
                // EndBatch reports whether a batch was active, so the batch is restarted only in
                // that case and the caller's batch state is left as it was.
                bool batching = ActiveProfile.Renderer.EndBatch(true);
                ActiveProfile.Renderer.BeginUiBatch();
                FooterNoteBox.DrawList();
                ActiveProfile.Renderer.EndUiBatch();
                if (batching)
                {
                    ActiveProfile.Renderer.BeginBatch();
                }
            }
        }

        private void RenderSnapshot()
        {
            if (!DeviceProfile.IsPhoneFamily())
            {
                RebuildPiles(false);
            }
        }

        /// <summary>
        /// Draws the loaded snapshot's piles in a fixed order: deck, waste, foundations, tableaus,
        /// fans, cells, then reserves when ShowReserve is positive. When the session overlay is
        /// active, the drawing is bracketed by overlay begin and end calls, and the same check is
        /// made before and after.
        /// </summary>
        internal void RebuildPiles(bool force)
        {
            if (_game == null || _snapshot == null)
            {
                return;
            }
            var cards = _controller.GetCards();
            if (_controller.GetScreenManager(false).GetSession().Overlay != null && _controller.GetScreenManager(false).GetSession().Overlay.IsActive())
            {
                cards.BeginOverlay();
            }
            cards.BeginDraw();
            if (_snapshot.Settings.ShowDeck)
            {
                cards.Draw((CardGroup)_snapshot.Deck);
            }
            if (_snapshot.Settings.ShowWaste)
            {
                cards.Draw((CardGroup)_snapshot.Waste);
            }
            for (int i = 0; i < _snapshot.Foundations.Count(); i++)
            {
                cards.Draw(_snapshot.Foundations.Get(i));
            }
            for (int i = 0; i < _snapshot.Tableaus.Count(); i++)
            {
                cards.Draw(_snapshot.Tableaus.Get(i));
            }
            for (int i = 0; i < _snapshot.Fans.Count(); i++)
            {
                cards.Draw(_snapshot.Fans.Get(i));
            }
            for (int i = 0; i < _snapshot.Cells.Count(); i++)
            {
                cards.Draw(_snapshot.Cells.Get(i));
            }
            if (_snapshot.Settings.ShowReserve > 0)
            {
                for (int i = 0; i < _snapshot.Reserves.Count(); i++)
                {
                    cards.Draw(_snapshot.Reserves.Get(i));
                }
            }
            cards.EndDraw();
            if (_controller.GetScreenManager(false).GetSession().Overlay != null && _controller.GetScreenManager(false).GetSession().Overlay.IsActive())
            {
                cards.EndOverlay();
            }
        }

        /// <summary>
        /// Rebuilds the autosave on non-phone devices when it fails validation and no valid backup
        /// exists. An invalid backup is deleted. The rebuild starts a new game for the current slot
        /// and runs its pending moves, then restores the timer, copies the snapshot file to the
        /// backup path, and saves the session.
        /// </summary>
        private void RepairSavedGames()
        {
            if (DeviceProfile.IsPhoneFamily())
            {
                return;
            }
            // Prevents a nested repair, since the steps below pump game frames.
            if (IsAutoSaving)
            {
                return;
            }
            IsAutoSaving = true;
            GameCore.LabeledText path = _game.BuildPath(GameCore.PathMode.Autosave, false);
            if (_game.IsValidSaveFile(path.Body))
            {
                IsAutoSaving = false;
                return;
            }
            Log.Warn(StringTable.InvalidAutosaveWarning() + path?.ToString());
            path = _game.BuildPath(GameCore.PathMode.Backup, false);
            if (StorageFile.FileExists(path.Body, false))
            {
                if (_game.IsValidSaveFile(path.Body))
                {
                    IsAutoSaving = false;
                    return;
                }
                Log.Error(StringTable.InvalidBackupWarning() + path?.ToString());
                StorageFile.DeleteFile(path.Body, true);
            }
            // Shows a status message and presents one frame before closing the GUI, so the message
            // is visible during the blocking work that follows.
            if (Gui.IsOpen() && !Gui.IsClosing())
            {
                Gui.ShowStatus(null, LanguageManager.GetPhraseAlias(StringTable.RebuildingSaveKey())?.GetText());
                ActiveProfile.Present();
                Gui.Close();
            }
            // The timer's ticks and elapsed time are saved before NewGame, and they are put back
            // afterwards so the rebuild does not reset the player's clock.
            int ticks = _controller.GetScreenManager(false).GetSession().Timer.GetTicks();
            int elapsed = (int)_controller.GetScreenManager(false).GetSession().Timer.GetElapsed();
            _controller.GetScreenManager(false).GetSession().NewGame(_game.CurrentGameIndex, false, 1u);
            // Steps the game and draws frames while the move history is busy, for at most two
            // seconds; after that, any pending moves are cancelled.
            DateTime deadline = DateTime.Now.AddSeconds(2d);
            int frame = ActiveProfile.PushFrame();
            while (_controller.GetMoveHistory().IsBusy() && DateTime.Now < deadline)
            {
                _game.Step();
                ActiveProfile.DrawFrame(frame);
            }
            ActiveProfile.PopFrame(frame);
            if (DateTime.Now >= deadline)
            {
                Log.Warn(StringTable.AutoplayTimeoutWarning());
                _controller.GetMoveHistory().Cancel();
            }
            _controller.GetHints().NavigateTo(GameCommandRouter.NavigationTarget.Restart);
            _controller.GetScreenManager(false).GetSession().Timer.Restore(ticks, 1, 0);
            _controller.GetScreenManager(false).GetSession().Timer.SetElapsed(elapsed);
            // The backup path is built with the true flag, and the snapshot file, if present, is
            // copied to it before the session is saved.
            GameCore.LabeledText backup = _game.BuildPath(GameCore.PathMode.Backup, true);
            path = _game.BuildPath(GameCore.PathMode.Snapshot, false);
            if (StorageFile.FileExists(path.Body, false))
            {
                StorageFile.CopyFile(path.Body, backup.Body, false);
            }
            _controller.GetScreenManager(false).GetSession().Save();
            IsAutoSaving = false;
        }

        /// <summary>
        /// Passes the loaded snapshot to ResetState and then clears it, its cache key and the
        /// last-seed cache, so the next refresh reads every file again.
        /// </summary>
        public void ResetGameState()
        {
            if (_snapshot != null && _game != null)
            {
                _game.ResetState(_snapshot);
            }
            _snapshot = null;
            _snapshotSource = 0;
            _snapshotPath = null;
            _lastSeed = null;
            _lastSeedPath = null;
        }
    }
}
