/*
 * Shows the tracker's tasks as a list with a name column, an optional progress column and a badge
 * column, and reacts to clicks on its rows and on the dialog buttons. A(object) picks two or three
 * columns from the device profile, configures the list inherited from AwardsScreenLayout,
 * registers DrawRow as the list's layout callback and fills the rows through RebuildList.
 * RebuildList writes the text cells and ApplyColours colours them, while DrawRow paints progress
 * frames and level badges over the visible rows. The pulse created in a() drives goldBlend and the
 * badge brightness, and DrawRow draws nothing until a() has run once. The tasks list is shared by
 * all of these methods, and a row index always equals a task index.
 */
namespace App.Screens
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using App.Sessions;
    using Core;
    using App.Toolkit;
    using Engine;
    using Microsoft.Xna.Framework;
    using Resources;

    /// <summary>
    /// Screen listing the tracked tasks with their progress and level badges.
    /// </summary>
    public class AwardsScreen : App.Screens2.AwardsScreenLayout
    {
        /// <summary>
        /// Opaque colour built from Colour.White3 by the static constructor.
        /// </summary>
        private static ColourRGBA PlainColour;

        /// <summary>
        /// Progress-text colour used when showCurrent is set. ApplyColours multiplies its 0.3 alpha
        /// by alpha.
        /// </summary>
        private static ColourRGBA HighlightColour;

        /// <summary>
        /// Progress-text colour used when showCurrent is clear. Its 0.7 alpha is multiplied by
        /// alpha, so with alpha at 1.0 the text stays at 0.7.
        /// </summary>
        private static ColourRGBA TextColour;

        /// <summary>
        /// Scale that ApplyColours gives to every progress cell: 0.8 on both axes.
        /// </summary>
        private static Vector2 CellScale;

        /// <summary>
        /// Row height per layout, indexed by the integer value of the resolved layout. A(object)
        /// divides the list height by it to get the number of visible rows.
        /// </summary>
        private static readonly float[] RowDivisors;

        /// <summary>
        /// Badge size per layout for locked tasks that are not hidden. These badges are drawn
        /// centred in the progress cell.
        /// </summary>
        private static readonly float[] HiddenBadgeSizes;

        /// <summary>
        /// Badge size per layout for tasks whose level value is above 1 and which are not locked.
        /// These badges are drawn centred in the badge column.
        /// </summary>
        private static readonly float[] BadgeSizes;

        /// <summary>
        /// Height of the progress frame per layout.
        /// </summary>
        private readonly float[] frameHeights = new float[] { 40.0f, 15.0f, 20.0f, 40.0f, 40.0f };

        /// <summary>
        /// Supplies the sorted tasks, the level colours, the change handler and the frame and badge
        /// drawing. The constructor asserts that it is non-null.
        /// </summary>
        private TaskTracker tracker;

        /// <summary>
        /// Tasks shown in the list, one per row.
        /// </summary>
        private List<TaskTracker.TaskEntry> tasks;

        /// <summary>
        /// Column indices into the list. A value of -1 marks a column that is not shown; in the
        /// shown code, only progressColumn is ever set to -1.
        /// </summary>
        private sbyte nameColumn;

        private sbyte progressColumn;

        private sbyte badgeColumn;

        /// <summary>
        /// Number of columns given to the list: 3 when the progress column is shown, 2 without it.
        /// </summary>
        private sbyte columnCount;

        /// <summary>
        /// When true, the progress column shows the current text in HighlightColour; otherwise it
        /// shows the next text in TextColour. The constructor sets it to false.
        /// </summary>
        private bool showCurrent;

        /// <summary>
        /// Multiplier for the alpha of the non-gold progress colours; the value 1.0 leaves them
        /// unchanged.
        /// </summary>
        private float alpha;

        /// <summary>
        /// Colour of the highest level, blended by the pulse.
        /// </summary>
        private ColourRGBA goldBlend;

        /// <summary>
        /// Created on the first call to a(). DrawRow returns early while it is null.
        /// </summary>
        private CursorTools.Pulse pulse;

        /// <summary>
        /// Initializes a new instance of the <see cref="AwardsScreen"/> class with a context and a task tracker.
        /// </summary>
        /// <param name="context">Context of the screen.</param>
        /// <param name="tracker">The task tracker that should be tied to this instance.</param>
        public AwardsScreen(App.Screens2.ScreenContext context, TaskTracker tracker) : base(context)
        {
            // The tracker is a precondition: A(object), DrawRow and a() use it without null
            // checks.
            Log.Assert(
                tracker != null,
                StringTable.GetString6174());
            this.tracker = tracker;
            // Starts with the three-column arrangement; A(object) sets these values again from the
            // device profile.
            this.nameColumn = 0;
            this.progressColumn = 1;
            this.badgeColumn = 2;
            this.columnCount = 3;
            this.showCurrent = false;
            this.alpha = 1.0f;
        }

        /// <summary>
        /// Chooses the column arrangement, configures the list and fills it. Only a phone
        /// (IsPhoneExplicit) in portrait drops the progress column, which puts the names in column
        /// 0 and the badges in column 1; any other device gets name, progress and badge in columns
        /// 0, 1 and 2. The columns are reset on every call. The method ends by hiding the dialog's
        /// action button when the tracker has no change handler.
        /// </summary>
        public override void A
            (object data)
        {
            if (global::App.Toolkit.DeviceProfile.IsPhoneExplicit() && this.Profile.IsPortrait())
            {
                this.progressColumn = -1;
                this.nameColumn = 0;
                this.badgeColumn = 1;
                this.columnCount = 2;
            }
            else
            {
                this.nameColumn = 0;
                this.progressColumn = 1;
                this.badgeColumn = 2;
                this.columnCount = 3;
            }
            // All list setup is skipped when the layout failed to create the list; the
            // action-button check below still runs.
            if (this.Items != null)
            {
                // Headers, row lines, selection and scrolling are all switched on before any
                // columns are defined.
                Backdrop.ItemListOptions options = new Backdrop.ItemListOptions();
                options.UseHeaders = true;
                options.UseLines = true;
                options.UseSelection = true;
                options.UseScrolling = true;
                this.Items.SetListOptions(options);
                Dimension area = this.Items.GetArea();

                this.Items.SetColumnCount((int)this.columnCount);
                if (this.progressColumn >= 0)
                {
                    // The widths in each arrangement add up to 100: 25, 55 and 20 with the
                    // progress column, or 60 and 40 without it.
                    this.Items.SetColumnWidth((int)this.nameColumn, 25, true);
                    this.Items.SetColumnWidth((int)this.progressColumn, 55, true);
                    this.Items.SetColumnWidth((int)this.badgeColumn, 20, true);
                }
                else
                {
                    this.Items.SetColumnWidth((int)this.nameColumn, 60, true);
                    this.Items.SetColumnWidth((int)this.badgeColumn, 40, true);
                }
                this.Items.SetColumnAlignment((int)this.nameColumn, TextBlock.HorizontalAlign.Left);
                if (this.progressColumn >= 0)
                {
                    this.Items.SetColumnAlignment((int)this.progressColumn, TextBlock.HorizontalAlign.Left);
                }
                // The badge column is centred, and DrawRow draws each badge at the centre point of
                // its cell.
                this.Items.SetColumnAlignment((int)this.badgeColumn, TextBlock.HorizontalAlign.Center);

                // Picks the row height for the current layout. Values below 1 are raised to 1, so
                // the division below can neither fail on zero nor produce a huge row count.
                float divisor = RowDivisors[(int)this.Profile.ResolveLayout(global::Core.DeviceProfile.Layout.Unset)];
                if (divisor < 1.0f)
                {
                    divisor = 1.0f;
                }
                // The row count is truncated: a list 420 high with a divisor of 50 shows 8 rows
                // (8.4 rounded down).
                int rows = (int)(area.H / divisor);
                this.Items.SetSize(
                    Backdrop.SizeKey.VisibleRows,
                    rows);

                ((Widget)this.Items).SetLayoutCallback(new Widget.TextLayoutCallback(this.DrawRow), 0);
                this.Items.SetScrolling(true, true);

                // Rows are filled only after the columns and the callback exist, because
                // RebuildList writes cells by column index.
                this.RebuildList();
            }
            // The action button calls the tracker's change handler (see A(Widget,
            // PendingRequest)), so it is hidden when the tracker has none. Each link of the chain
            // is null-checked because the dialog or its button may be missing.
            if (this.MainDialog != null && this.MainDialog.GetActionButton() != null && this.MainDialog.GetActionButton().IsVisible() && !this.tracker.HasChangeHandler())
            {
                this.MainDialog.GetActionButton().Hide();
            }
        }

        /// <summary>
        /// Fills the list with the tracker's tasks, recreating the rows when the tasks changed.
        /// </summary>
        public void RebuildList
            ()
        {
            if (this.Items == null)
            {
                Log.Warn(
                    null);
                return;
            }

            // The first visible row is saved before any rows are cleared, so the scroll position
            // can be restored at the end.
            int firstRow = this.Items.GetFirstVisibleRow();
            // Five slots cover any column index used here. Slots for absent columns stay null.
            TextSetting[] headers = new TextSetting[5];
            if (this.nameColumn >= 0)
            {
                headers[this.nameColumn] = LanguageManager.GetPhraseOrDefaultAlias(StringTable.GetString6175(), StringTable.NameColumnDefaultText(), false);
            }
            if (this.progressColumn >= 0)
            {
                headers[this.progressColumn] = LanguageManager.GetPhraseOrDefaultAlias(StringTable.GetString6176(), StringTable.GetString6177(), false);
            }
            if (this.badgeColumn >= 0)
            {
                headers[this.badgeColumn] = LanguageManager.GetPhraseOrDefaultAlias(StringTable.GetString6178(), StringTable.GetString6179(), false);
            }
            this.Items.SetHeaders(headers);

            // changed becomes true when the task list is new, when the count differs, or when any
            // ID differs at the same position. A pure reordering therefore also counts as a
            // change.
            bool changed = false;
            if (this.tasks == null)
            {
                this.tasks = this.tracker.GetSortedTasks();
                changed = true;
            }
            else
            {
                // IDs of the old list are captured before it is replaced, then compared position
                // by position with the freshly sorted list.
                int previousCount = this.tasks.Count;
                InputEvent[] previousIds = new InputEvent[this.tasks.Count];
                for (int i = 0; i < this.tasks.Count; i++)
                {
                    previousIds[i] = new InputEvent((uint)this.tasks[i].Id);
                }
                this.tasks = this.tracker.GetSortedTasks();
                if (previousCount == this.tasks.Count)
                {
                    for (int i = 0; i < this.tasks.Count; i++)
                    {
                        // The first mismatch is enough to force a full rebuild.
                        if (this.tasks[i].Id != previousIds[i])
                        {
                            changed = true;
                            break;
                        }
                    }
                }
                else
                {
                    changed = true;
                }
            }

            bool recreate = false;
            // Rows are also recreated when the list's own row count no longer matches the tasks,
            // even if the IDs agree. For example, 10 tasks with unchanged IDs and 10 rows are
            // updated in place, while 11 tasks cause all rows to be cleared and re-added.
            if (changed || this.Items.RowCount() != this.tasks.Count)
            {
                this.Items.ClearRows();
                recreate = true;
            }

            for (int i = 0; i < this.tasks.Count; i++)
            {
                TaskTracker.TaskEntry entry = this.tasks[i];
                // The badge cell stays null because DrawRow draws badges instead of writing text.
                // A null entry still gets an empty row, so row indices keep matching task indices.
                string[] cells = new string[5];
                if (entry != null)
                {
                    if (this.nameColumn >= 0)
                    {
                        cells[this.nameColumn] = entry.ResolveName();
                    }
                    if (this.progressColumn >= 0)
                    {
                        cells[this.progressColumn] = GetCellText(entry, this.showCurrent);
                    }
                }
                // After a clear, each row is appended; otherwise row i already exists and is
                // overwritten in place.
                if (recreate)
                {
                    this.Items.AddRow(cells);
                }
                else
                {
                    this.Items.SetRow(i, cells);
                }
            }
            // Colours are applied after the text, so recreated rows receive them as well.
            this.ApplyColours();

            // Scrolling is restored only after a full rebuild; in-place updates keep their
            // position.
            if (recreate && firstRow >= 0)
            {
                this.Items.ScrollTo(firstRow);
            }
        }

        /// <summary>
        /// Text of a task for the progress column.
        /// </summary>
        /// <param name="entry">The task whose text is shown.</param>
        /// <param name="current">True for the current text, false for the next one.</param>
        /// <returns>The text, or null when nothing is to be shown.</returns>
        private static string GetCellText
            (TaskTracker.TaskEntry entry, bool current)
        {
            // With current set, a task whose threshold for its present level is 0 or less gives no
            // text. Locked tasks give text only when hidden. Otherwise gold tasks always give
            // CurrentText, and other levels give CurrentText or NextText as requested. Example: a
            // Silver task with current false returns NextText, and with current true it returns
            // CurrentText if its Silver threshold is above 0.
            if (!current || entry.Thresholds[(int)entry.Status] > 0)
            {
                if (entry.Status != TaskTracker.Level.Locked || entry.IsHidden)
                {
                    if (current || entry.Status == TaskTracker.Level.Gold)
                    {
                        return (entry.CurrentText);
                    }
                    else
                    {
                        return (entry.NextText);
                    }
                }
            }
            return (null);
        }

        /// <summary>
        /// Sets the colours and scales of the cells in the list.
        /// </summary>
        private void ApplyColours()
        {
            if (this.Items == null)
            {
                Log.Warn(
                    null);
                return;
            }
            // There is nothing to colour until RebuildList has loaded the tasks.
            if (this.tasks == null)
            {
                return;
            }

            for (int i = 0; i < this.tasks.Count; i++)
            {
                TaskTracker.TaskEntry entry = this.tasks[i];
                if (entry != null)
                {
                    if (this.progressColumn >= 0)
                    {
                        // Gold tasks take goldBlend, which a() recomputes from the pulse, so their
                        // progress cell and name cell pulse together.
                        if (entry.Status == TaskTracker.Level.Gold)
                        {
                            this.Items.SetCellColour(i, (int)this.progressColumn, this.goldBlend);
                        }
                        else
                        {
                            // Non-gold progress text keeps the RGB of its colour and scales its
                            // alpha by alpha. For example, HighlightColour (0.3) with alpha 1.0
                            // gives 0.3.
                            if (this.showCurrent)
                            {
                                this.Items.SetCellColour(
                                i,
                                (int)this.progressColumn,
                                new ColourRGBA(
                                    HighlightColour.R,
                                    HighlightColour.G,
                                    HighlightColour.B,
                                    HighlightColour.Alpha * this.alpha));
                            }
                            else
                            {
                                this.Items.SetCellColour(
                                i,
                                (int)this.progressColumn,
                                new ColourRGBA(
                                    TextColour.R,
                                    TextColour.G,
                                    TextColour.B,
                                    TextColour.Alpha * this.alpha));
                            }
                        }

                        this.Items.SetCellScale(i, (int)this.progressColumn, CellScale);
                    }

                    // Name cells of non-gold tasks take the tracker's colour for their level.
                    if (this.nameColumn >= 0)
                    {
                        if (entry.Status == TaskTracker.Level.Gold)
                        {
                            this.Items.SetCellColour(i, (int)this.nameColumn, this.goldBlend);
                        }
                        else
                        {
                            this.Items.SetCellColour(
                                i,
                                (int)this.nameColumn,
                                (ColourRGBA)TaskTracker.GetLevelColour(entry.Status));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Called when the list is drawn; draws the progress frames and the level badges of the visible rows.
        /// </summary>
        /// <param name="sender">The list control.</param>
        /// <param name="area">Area of the control.</param>
        /// <param name="mode">Drawing mode.</param>
        /// <param name="row">Index of the row being drawn.</param>
        private void DrawRow
            (Widget sender, in Dimension area, App.Screens2.Styles.DrawMode mode, int row)
        {
            if (this.Items == null)
            {
                return;
            }
            if (this.pulse == null)
            {
                return;
            }
            if (this.tasks == null)
            {
                return;
            }

            // Frames and badges are drawn between BeginOverlay and EndOverlay. No return follows
            // BeginOverlay, so every path reaches EndOverlay.
            this.Items.BeginOverlay(false);
            // Frame height per layout comes from frameHeights, which is indexed the same way as
            // RowDivisors.
            float frameHeight = this.frameHeights[(int)this.Profile.ResolveLayout(global::Core.DeviceProfile.Layout.Unset)];
            // Runs from two rows above the first visible row to one row below the last. For
            // example, visible rows 4 to 10 give i from 2 to 11; the index check below skips
            // positions outside the task list.
            for (int i = this.Items.GetFirstVisibleRow() - 2; i <= this.Items.GetLastVisibleRow() + 1; i++)
            {
                if (i >= 0 && i < this.tasks.Count)
                {
                    TaskTracker.TaskEntry entry = this.tasks[i];
                    if (entry != null)
                    {
                        // A negative Progress means no frame is drawn, but the badges below are
                        // still handled.
                        if (entry.Progress >= 0)
                        {
                            int percent;
                            ColourRGBA colour;
                            // Gold tasks draw a full-width frame in goldBlend whatever their
                            // stored Progress is.
                            if (entry.Status == TaskTracker.Level.Gold)
                            {
                                percent = 100;
                                colour = this.goldBlend;
                            }
                            else
                            {
                                percent = entry.Progress;
                                colour = (ColourRGBA)TaskTracker.GetLevelColour(entry.Status);
                            }
                            Dimension nameCell, progressCell, frame;
                            if (this.progressColumn >= 0)
                            {
                                // Columns 0 and 1 are the name and progress columns in the
                                // three-column arrangement. The frame starts at the name cell and
                                // covers the name cell plus the given percentage of the progress
                                // cell.
                                if (this.Items.TryGetCellArea(i, 0, out nameCell) && this.Items.TryGetCellArea(i, 1, out progressCell))
                                {
                                    TaskTracker owner = this.tracker;
                                    // The frame sits 2 units above the bottom of the row. Example:
                                    // a name width of 100, a progress width of 220 and 50 percent
                                    // give a frame width of 100 + 110 = 210.
                                    frame = new Dimension(nameCell.X, progressCell.Bottom - frameHeight - 2.0f, nameCell.W + progressCell.W * percent / 100.0f, frameHeight);
                                    owner.DrawFrame(
                                        ref frame,
                                        colour);
                                }
                            }
                            else
                            {
                                Dimension rowArea;
                                // Without a progress column, the frame spans a percentage of the
                                // whole row; for example, a row 300 wide at 40 percent gives 120.
                                if (this.Items.TryGetRowArea(i, out rowArea))
                                {
                                    TaskTracker owner = this.tracker;
                                    frame = new Dimension(rowArea.X, rowArea.Bottom - frameHeight - 2.0f, rowArea.W * percent / 100.0f, frameHeight);
                                    owner.DrawFrame(
                                        ref frame,
                                        colour);
                                }
                            }
                        }
                        // Locked tasks that are not hidden get a full-brightness badge in the
                        // progress cell, sized by HiddenBadgeSizes. Locked hidden tasks get no
                        // badge.
                        if (entry.Status == TaskTracker.Level.Locked)
                        {
                            if (!entry.IsHidden)
                            {
                                if (this.Items.TryGetCellArea(i, (int)this.progressColumn, out Dimension hiddenArea))
                                {
                                    this.tracker.DrawLevelBadge(
                                    entry.Status,
                                    hiddenArea.CenterX,
                                    hiddenArea.CenterY,
                                        HiddenBadgeSizes[(int)this.Profile.ResolveLayout(global::Core.DeviceProfile.Layout.Unset)],
                                    true,
                                    1.0f,
                                    1.0f);
                                }
                            }
                        }
                        else if ((int)entry.Status > 1)
                        {
                            // Reached for tasks that are not locked and whose level value is above
                            // 1; lower levels draw no badge.
                            if (this.Items.TryGetCellArea(i, (int)this.badgeColumn, out Dimension badgeArea))
                            {
                                // For pulse values from 0 to 1, Gold runs from 0.9 to 1.0
                                // brightness and Silver from 0.85 to 0.9, while other levels stay
                                // at 0.8. A pulse value of 0.5 gives Gold 0.95.
                                float brightness;
                                if (entry.Status == TaskTracker.Level.Gold)
                                {
                                    brightness = 0.9f + this.pulse.Value * 0.1f;
                                }
                                else if (entry.Status == TaskTracker.Level.Silver)
                                {
                                    brightness = 0.85f + this.pulse.Value * 0.05f;
                                }
                                else
                                {
                                    brightness = 0.8f;
                                }
                                this.tracker.DrawLevelBadge(
                                    entry.Status,
                                    badgeArea.CenterX,
                                    badgeArea.CenterY,
                                    BadgeSizes[(int)this.Profile.ResolveLayout(global::Core.DeviceProfile.Layout.Unset)],
                                    true,
                                    brightness,
                                        1.0f);
                            }
                        }
                    }
                }
            }
            this.Items.EndOverlay();
        }

        public bool IsInteractive
            ()
        {
            return true;
        }

        /// <summary>
        /// Holds no state to clear here; Close still calls it before closing.
        /// </summary>
        public void Reset
            ()
        {
        }

        /// <summary>
        /// Updates the pulsing colour of the highest level and reapplies the cell colours.
        /// </summary>
        public override void a()
        {
            // The pulse is created on the first call, from the profile, in oscillating mode with
            // 0.5 as its parameter. DrawRow skips all drawing until this has happened.
            if (this.pulse == null)
            {
                this.pulse = new CursorTools.Pulse(this.Profile, CursorTools.Pulse.PulseMode.Oscillate, 0.5f);
            }
            // goldBlend mixes the gold and accent colours by the pulse sample. ApplyColours then
            // pushes the new blend into every gold cell.
            ColourRGBA gold = (ColourRGBA)TaskTracker.GoldColour;
            ColourRGBA accent = (ColourRGBA)TaskTracker.AccentColour;
            this.goldBlend = ColourBlender.Blend(
                    ref gold,
                    ref accent,
                    this.pulse.Sample(
                        out bool wrapped));
            this.ApplyColours();
        }

        /// <summary>
        /// Handles the dialog's buttons and the selection of a list row.
        /// </summary>
        /// <param name="sender">The control that raised the event.</param>
        /// <param name="request">Info about the event.</param>
        /// <returns>True if handled, false otherwise.</returns>
        public override bool A
            (Widget sender, Widget.PendingRequest request)
        {
            // The action button runs the tracker's change handler, the close button closes the
            // screen, and a click on the list opens the clicked row's details. Any other sender
            // returns false, which leaves the event to the caller.
            if (this.MainDialog != null && this.MainDialog.IsActionButton(sender))
            {
                if (this.tracker != null)
                {
                    this.tracker.InvokeChangeHandler();
                }
            }
            else if (this.MainDialog != null && this.MainDialog.IsCloseButton(sender))
            {
                this.Close();
            }
            else if ((object)sender == (object)this.Items)
            {
                // A negative LineIndex is ignored but still reported as handled.
                if (request.LineIndex >= 0)
                {
                    this.ShowRowDetails(request.LineIndex);
                }
            }
            else
            {
                return false;
            }
            return true;
        }

        public override void A
            (Message message)
        {
        }

        /// <summary>
        /// Shows a message with the details of the task in the given row.
        /// </summary>
        /// <param name="row">The row that was clicked.</param>
        private void ShowRowDetails
            (int row)
        {
            // Rows out of range and null entries show nothing.
            if (this.tasks != null && row >= 0 && row < this.tasks.Count)
            {
                TaskTracker.TaskEntry entry = this.tasks[row];
                if (entry != null)
                {
                    // Both texts are fetched whatever showCurrent is: the current text needs a
                    // positive threshold for the present level, the next text does not.
                    string current = GetCellText(entry, true);
                    string next = GetCellText(entry, false);

                    string currentText = null;
                    // Each non-empty text gets a localized label in front, joined by
                    // StringTable.GetString6182().
                    if (StringUtil.HasText(current))
                    {
                        currentText = LanguageManager.GetPhraseOrDefaultAlias(
                            StringTable.GetString6180(),
                            StringTable.GetString6181(),
                            false)?.Value() + StringTable.GetString6182() + current;
                    }

                    string nextText = null;
                    if (StringUtil.HasText(next))
                    {
                        // When Progress is above 0, trailing periods are cut from the next text
                        // and the progress is appended through the format string from
                        // StringTable.GetString6183().
                        if (entry.Progress > 0)
                        {
                            nextText = LanguageManager.GetPhraseOrDefaultAlias(
                                StringTable.GetString6176(),
                                StringTable.GetString6177(),
                                false)?.Value()
                                + StringTable.GetString6182()
                                + next.TrimEnd('.') + string.Format(StringTable.GetString6183(), entry.Progress);
                        }
                        else
                        {
                            nextText = LanguageManager.GetPhraseOrDefaultAlias(
                                StringTable.GetString6176(),
                                StringTable.GetString6177(),
                                false)?.Value() + StringTable.GetString6182() + next;
                        }
                    }

                    // Gold tasks show only the current text. Otherwise both texts are joined with
                    // the next text first, or whichever one exists is shown alone; nothing is
                    // shown when both are empty.
                    if (entry.Status == TaskTracker.Level.Gold)
                    {
                        this.xA.ShowMessage(entry.ResolveName(), currentText);
                    }
                    else if (StringUtil.HasText(currentText) && StringUtil.HasText(nextText))
                    {
                        this.xA.ShowMessage(entry.ResolveName(), nextText + StringTable.SeparatorText() + currentText);
                    }
                    else if (StringUtil.HasText(nextText))
                    {
                        this.xA.ShowMessage(entry.ResolveName(), nextText);
                    }
                    else if (StringUtil.HasText(currentText))
                    {
                        this.xA.ShowMessage(entry.ResolveName(), currentText);
                    }
                }
            }
        }

        private void Close
        ()
        {
            this.Reset();
            this.xA.Close();
        }

        /// <summary>
        /// Builds the colours from RGB values plus alpha and fills the per-layout arrays. Each
        /// array has five entries, like frameHeights.
        /// </summary>
        static AwardsScreen()
        {
            ColourRGB colour = Colour.White3;
            PlainColour = new ColourRGBA(ref colour, 1.0f);
            colour = Colour.GreenA;
            HighlightColour = new ColourRGBA(ref colour, 0.3f);
            colour = Colour.White1;
            TextColour = new ColourRGBA(ref colour, 0.7f);
            CellScale = new Vector2(
                0.8f,
                0.8f);
            RowDivisors = new float[] { 50.0f, 50.0f, 100.0f, 40.0f, 50.0f };
            HiddenBadgeSizes = new float[] { 50.0f, 50.0f, 80.0f, 40.0f, 50.0f };
            BadgeSizes = new float[] { 50.0f, 50.0f, 90.0f, 40.0f, 40.0f };
        }
    }
}
