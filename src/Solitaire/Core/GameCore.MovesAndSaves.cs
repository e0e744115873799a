/*
 * Chooses, tests and carries out automatic card moves, and reads, writes, checks and deletes the
 * current slot's save files. FindAutoMoveTarget walks the card groups in a fixed priority order
 * and asks TryApplyMove whether the held or clicked cards can land on each candidate. Clicked
 * moves are tested in place on the live groups. Other moves go through TrySimulateMove, which
 * calls this.A on the live game and then puts the saved game and layout values back. A place is a
 * set code plus an index (10 foundations, 100 cells, 200 tableaus, 300 fans, 500 waste, 600
 * reserves), and ExecuteMove splits such codes again to pick a move-history call. Saves nest a
 * version-7f GenCompact inside a version-7.2f GenSaveFileData, and currentSaveName is shared
 * between TrySave and WriteGameToSlot as a cache of the last verified path.
 */
using System;
using System.Runtime.InteropServices;
using App.Sessions;
using App.Toolkit;
using Core;
using Resources;
using CardsCore;
using Microsoft.Xna.Framework;
using CardPile = App.Sessions.CardPile;

namespace Solitaire.Core
{
    public partial class GameCore
    {
        /// <summary>
        /// Returns the place code of the first group that accepts the cards, or 0 when none does or
        /// a precondition fails. The code is the set code plus the group index, so tableau 3 gives
        /// 203, foundation 2 gives 12 and the waste always gives 500. The first TryApplyMove
        /// success wins, so reordering the blocks below changes which legal target is chosen. A
        /// preferredSet of 200 or 500 is tried before the generic order, and a failure there falls
        /// through to it.
        /// </summary>
        public short FindAutoMoveTarget(bool fromClick, short preferredSet, short preferredGroup, bool option)
        {
            // Function can be used in two ways
            // Check if the selected cards can be added to any group (fromClick = false)
            // Check to see if a card was clicked to be added (fromClick = true)

            FastMoveVars fastVars = new GameCore.FastMoveVars();
            GroupAnchor slowVars = new GameCore.GroupAnchor();

            bool singleCard;
            // Click path: both guards must pass or the search ends with 0 before any candidate is
            // tried.
            if (fromClick)
            {
                if (!this.D(false))
                {
                    return 0;
                }
                if (!this.a(0, true, 1, this.a(this.CurrentPlace)))
                {
                    return 0;
                }
                // singleCard is true only when B((sbyte)1) is exactly 1; a count of 0 or 2 both
                // count as not single.
                singleCard = (this.B((sbyte)1) == 1);
            }
            else
            {
                // Non-click path: add is 1 around the A call, 2 during the search, and set back to
                // 0 on every return, including the empty-selection exit just below.
                this.add = 1;
                this.A(0, true, true, false, false, null, false, false);
                // An empty held selection (BkI.Bka) after the A call means there is nothing to
                // place, so the search stops before any candidate.
                if (this.CurrentGame.BkI.Bka.w.NumCards == 0)
                {
                    this.add = 0;
                    return 0;
                }
                this.add = 2;
                // singleCard gates foundations, fans, cells and the generic waste check below;
                // tableaus and reserves are tried for any number of held cards.
                singleCard = (this.CurrentGame.BkI.Bka.w.NumCards == 1);
            }
            // Every kind of group is searched by default; QuickMoveCheckType below can switch some
            // of them off.
            bool checkFoundations = true;
            bool checkTableaus = true;
            bool checkFans = true;
            bool checkCells = true;
            bool checkReserves = true;
            bool checkEmptyReserves = true;
            bool checkFilledReserves = true;
            bool checkWaste = true;
            // Type 1 leaves only foundations enabled and type 2 only the waste. Type 3 drops fans,
            // type 4 drops empty reserves and type 5 drops filled reserves. Any other value,
            // including 0, searches everything.
            switch (this.CurrentGame.Bkd.QuickMoveCheckType)
            {
                case 1:
                    checkTableaus = false;
                    checkFans = false;
                    checkCells = false;
                    checkReserves = false;
                    checkWaste = false;
                    break;
                case 2:
                    checkFoundations = false;
                    checkTableaus = false;
                    checkFans = false;
                    checkCells = false;
                    checkReserves = false;
                    break;
                case 3:
                    checkFans = false;
                    break;
                case 4:
                    checkEmptyReserves = false;
                    break;
                case 5:
                    checkFilledReserves = false;
                    break;
            }
            // A negative preferredSet skips this step. Only 200 and 500 are handled; any other
            // non-negative value goes to Log.e and the generic search then runs as usual.
            if (preferredSet >= 0)
            {
                if (preferredSet == 200)
                {
                    if (checkTableaus)
                    {
                        // A preferred tableau is tried with requireNonEmpty true, so an empty
                        // preferred tableau never matches here but can still match in the
                        // empty-tableau pass below.
                        if (preferredGroup >= 0)
                        {
                            CardsCore.CardGroup group = this.CurrentGame.BkG.a((int)preferredGroup);
                            if (fromClick)
                            {
                                this.A(ref fastVars, group, 200, preferredGroup);
                            }
                            else
                            {
                                this.A(ref slowVars, group, 200, preferredGroup);
                            }
                            if (this.TryApplyMove(fromClick, ref fastVars, ref slowVars, true))
                            {
                                if (!fromClick)
                                {
                                    this.add = 0;
                                }
                                // Example: preferredGroup 4 accepted gives 204.
                                return (short)(200 + preferredGroup);
                            }
                            // On failure a message goes to Log.C when GetDragHandler().I() holds,
                            // otherwise to Log.e only when Drag.Bkm is null; in every case the
                            // generic search continues.
                            if (this.Presenter.GetDragHandler().I())
                            {
                                Log.C(StringTable.aKk() + fromClick.ToString() + StringTable.aKL() + preferredGroup.ToString());
                            }
                            else if (this.Drag.Bkm == null)
                            {
                                Log.e(StringTable.aKl() + fromClick.ToString() + StringTable.aKL() + preferredGroup.ToString());
                            }
                        }
                        else
                        {
                            Log.e(StringTable.aKM() + preferredGroup.ToString());
                        }
                    }
                    else
                    {
                        Log.e(StringTable.aKm());
                    }
                }
                else if (preferredSet == 500)
                {
                    // The waste is a single snapshot group with index 0, so its code is always
                    // 500. Unlike the generic waste check near the end, this preferred step has no
                    // single-card or game-index condition.
                    if (checkWaste)
                    {
                        GameCore.CardGroupSnapshot waste = this.CurrentGame.Bke;
                        if (fromClick)
                        {
                            this.A(ref fastVars, waste, 500, 0);
                        }
                        else
                        {
                            this.A(ref slowVars, waste, 500, 0);
                        }
                        if (this.TryApplyMove(fromClick, ref fastVars, ref slowVars, false))
                        {
                            if (!fromClick)
                            {
                                this.add = 0;
                            }
                            return 500;
                        }
                    }
                    else
                    {
                        Log.e(StringTable.aKN());
                    }
                }
                else
                {
                    Log.e(StringTable.aKn() + preferredSet.ToString());
                }
            }
            // Foundations are tried here only when QuickCheckFoundationsFirst is set; otherwise
            // the same loop runs later, after tableaus and fans, so they are tried once either
            // way.
            if (checkFoundations)
            {
                if (singleCard)
                {
                    if (this.CurrentGame.Bkd.QuickCheckFoundationsFirst)
                    {
                        // Foundation i gives code 10 + i; with four foundations the codes run from
                        // 10 to 13.
                        for (short i = 0; i < this.CurrentGame.Bkf.A(); i++)
                        {
                            CardsCore.CardGroup group = this.CurrentGame.Bkf.a(i);
                            if (fromClick)
                            {
                                this.A(ref fastVars, group, 10, i);
                            }
                            else
                            {
                                this.A(ref slowVars, group, 10, i);
                            }
                            if (this.TryApplyMove(fromClick, ref fastVars, ref slowVars, false))
                            {
                                if (!fromClick)
                                {
                                    this.add = 0;
                                }
                                return (short)(10 + i);
                            }
                        }
                    }
                }
            }
            // Tableaus are tried in two passes: first the ones whose f() is above 0, with
            // requireNonEmpty true, then the ones at 0. An existing column is therefore preferred
            // over an empty one, and each pass goes in index order.
            if (checkTableaus)
            {
                for (short j = 0; j < this.CurrentGame.BkG.A(); j++)
                {
                    CardsCore.CardGroup group = this.CurrentGame.BkG.a(j);
                    if (group.f() > 0)
                    {
                        if (fromClick)
                        {
                            this.A(ref fastVars, group, 200, j);
                        }
                        else
                        {
                            this.A(ref slowVars, group, 200, j);
                        }
                        if (this.TryApplyMove(fromClick, ref fastVars, ref slowVars, true))
                        {
                            if (!fromClick)
                            {
                                this.add = 0;
                            }
                            return (short)(200 + j);
                        }
                    }
                }
                // Second pass over the same tableaus, taking only those whose f() is 0 and calling
                // TryApplyMove with requireNonEmpty false.
                for (short k = 0; k < this.CurrentGame.BkG.A(); k++)
                {
                    CardsCore.CardGroup group = this.CurrentGame.BkG.a(k);
                    if (group.f() == 0)
                    {
                        if (fromClick)
                        {
                            this.A(ref fastVars, group, 200, k);
                        }
                        else
                        {
                            this.A(ref slowVars, group, 200, k);
                        }
                        if (this.TryApplyMove(fromClick, ref fastVars, ref slowVars, false))
                        {
                            if (!fromClick)
                            {
                                this.add = 0;
                            }
                            return (short)(200 + k);
                        }
                    }
                }
            }
            // Fans follow the same order as tableaus, non-empty first and then empty, but both
            // passes need exactly one held card.
            if (checkFans)
            {
                if (singleCard)
                {
                    for (short l = 0; l < this.CurrentGame.Bkg.A(); l++)
                    {
                        CardsCore.CardGroup group = this.CurrentGame.Bkg.a(l);
                        if (group.f() > 0)
                        {
                            if (fromClick)
                            {
                                this.A(ref fastVars, group, 300, l);
                            }
                            else
                            {
                                this.A(ref slowVars, group, 300, l);
                            }
                            if (this.TryApplyMove(fromClick, ref fastVars, ref slowVars, true))
                            {
                                if (!fromClick)
                                {
                                    this.add = 0;
                                }
                                return (short)(300 + l);
                            }
                        }
                    }
                }
                if (singleCard)
                {
                    for (short m = 0; m < this.CurrentGame.Bkg.A(); m++)
                    {
                        CardsCore.CardGroup group = this.CurrentGame.Bkg.a(m);
                        if (group.f() == 0)
                        {
                            if (fromClick)
                            {
                                this.A(ref fastVars, group, 300, m);
                            }
                            else
                            {
                                this.A(ref slowVars, group, 300, m);
                            }
                            if (this.TryApplyMove(fromClick, ref fastVars, ref slowVars, false))
                            {
                                if (!fromClick)
                                {
                                    this.add = 0;
                                }
                                return (short)(300 + m);
                            }
                        }
                    }
                }
            }
            // Late foundation pass, which runs only when QuickCheckFoundationsFirst is false, so
            // foundations rank below tableaus and fans in that mode.
            if (checkFoundations)
            {
                if (singleCard)
                {
                    if (!this.CurrentGame.Bkd.QuickCheckFoundationsFirst)
                    {
                        for (short n = 0; n < this.CurrentGame.Bkf.A(); n++)
                        {
                            CardsCore.CardGroup group = this.CurrentGame.Bkf.a(n);
                            if (fromClick)
                            {
                                this.A(ref fastVars, group, 10, n);
                            }
                            else
                            {
                                this.A(ref slowVars, group, 10, n);
                            }
                            if (this.TryApplyMove(fromClick, ref fastVars, ref slowVars, false))
                            {
                                if (!fromClick)
                                {
                                    this.add = 0;
                                }
                                return (short)(10 + n);
                            }
                        }
                    }
                }
            }
            // Cells are tried with no empty or non-empty filter and only for a single card; cell n
            // gives 100 + n.
            if (checkCells)
            {
                if (singleCard)
                {
                    for (short cell = 0; cell < this.CurrentGame.BkH.A(); cell++)
                    {
                        CardsCore.CardGroup group = this.CurrentGame.BkH.a(cell);
                        if (fromClick)
                        {
                            this.A(ref fastVars, group, 100, cell);
                        }
                        else
                        {
                            this.A(ref slowVars, group, 100, cell);
                        }
                        if (this.TryApplyMove(fromClick, ref fastVars, ref slowVars, false))
                        {
                            if (!fromClick)
                            {
                                this.add = 0;
                            }
                            return (short)(100 + cell);
                        }
                    }
                }
            }
            // Reserves are considered only when ShowReserve is positive. Empty reserves are tried
            // before filled ones, and QuickMoveCheckType 4 or 5 can drop either pass.
            if (checkReserves)
            {
                if (this.CurrentGame.Bkd.ShowReserve > 0)
                {
                    if (checkEmptyReserves)
                    {
                        for (short reserve = 0; reserve < this.CurrentGame.BkF.A(); reserve++)
                        {
                            CardsCore.CardGroup group = this.CurrentGame.BkF.a(reserve);
                            if (group.f() == 0)
                            {
                                if (fromClick)
                                {
                                    this.A(ref fastVars, group, 600, reserve);
                                }
                                else
                                {
                                    this.A(ref slowVars, group, 600, reserve);
                                }
                                // Besides the f() filter, w.NumCards must also be 0. Because &&
                                // short-circuits, TryApplyMove is not called for a reserve that
                                // fails that test.
                                if (group.w.NumCards == 0 && this.TryApplyMove(fromClick, ref fastVars, ref slowVars, false))
                                {
                                    if (!fromClick)
                                    {
                                        this.add = 0;
                                    }
                                    return (short)(600 + reserve);
                                }
                            }
                        }
                    }
                    if (checkFilledReserves)
                    {
                        for (short reserve = 0; reserve < this.CurrentGame.BkF.A(); reserve++)
                        {
                            CardsCore.CardGroup group = this.CurrentGame.BkF.a(reserve);
                            // The move vars are filled for every reserve, but TryApplyMove runs
                            // only when w.NumCards is above 0.
                            if (fromClick)
                            {
                                this.A(ref fastVars, group, 600, reserve);
                            }
                            else
                            {
                                this.A(ref slowVars, group, 600, reserve);
                            }
                            if (group.w.NumCards > 0 && this.TryApplyMove(fromClick, ref fastVars, ref slowVars, false))
                            {
                                if (!fromClick)
                                {
                                    this.add = 0;
                                }
                                // Example: reserve 2 accepted gives 602.
                                return (short)(600 + reserve);
                            }
                        }
                    }
                }
            }
            if (checkWaste)
            {
                if (singleCard)
                {
                    // The generic waste check also needs the current game to be the default one or
                    // ab() to hold; the preferred-waste step above has neither condition.
                    if (this.CurrentGameIndex == this.DefaultGameIndex || this.ab())
                    {
                        GameCore.CardGroupSnapshot waste = this.CurrentGame.Bke;
                        if (fromClick)
                        {
                            this.A(ref fastVars, waste, 500, 0);
                        }
                        else
                        {
                            this.A(ref slowVars, waste, 500, 0);
                        }
                        if (this.TryApplyMove(fromClick, ref fastVars, ref slowVars, false))
                        {
                            if (!fromClick)
                            {
                                this.add = 0;
                            }
                            return 500;
                        }
                    }
                }
            }
            // Nothing matched: the non-click path resets add and calls Bt, which is the same pair
            // TrySimulateMove runs after a successful trial. The click path returns 0 with no
            // further calls.
            if (!fromClick)
            {
                this.add = 0;
                this.Bt();
            }
            return 0;
        }

        /// <summary>
        /// Checks one candidate target, held in fastVars for a click or in slowVars otherwise, and
        /// reports whether the cards can go there. The click check runs in place on the live groups
        /// and undoes its changes before returning. The other path hands off to TrySimulateMove,
        /// passing the slow group as both group and target. With requireNonEmpty, an empty target
        /// fails at once: by w.NumCards on the click path and by f() in TrySimulateMove.
        /// </summary>
        public bool TryApplyMove(bool fromClick, [In][Tracked] ref FastMoveVars fastVars, [In][Tracked] ref GroupAnchor slowVars, bool requireNonEmpty)
        {
            if (fromClick)
            {
                if (requireNonEmpty && fastVars.Group.w.NumCards == 0)
                {
                    return false;
                }
                SelectionPickedUpDetails selection = this.CurrentGame.BkI.Bkb;
                // The picked-up selection (BkI.Bkb) must have a positive source place, a positive
                // set and at least one card; otherwise a message goes to Log.e and the check
                // fails.
                if (selection.FromPlace <= 0)
                {
                    Log.e(StringTable.aKO() + selection.FromPlace + StringTable.Text34());
                    return false;
                }
                if (selection.FromGroupSet <= 0 || selection.NumCards < 1)
                {
                    Log.e(StringTable.aKo());
                    return false;
                }
                // Column + Row is the candidate's place code; a candidate equal to the place the
                // cards came from is never a move.
                if (fastVars.Column + fastVars.Row == selection.FromPlace)
                {
                    return false;
                }
                // A target whose f() has reached R() is rejected before any state is touched.
                if (fastVars.Group.f() >= fastVars.Group.R())
                {
                    return false;
                }
                CardsCore.CardGroup sourceGroup = this.A(selection.FromGroupSet, selection.FromGroupNum);
                if (sourceGroup == null)
                {
                    return false;
                }
                // The selected count is subtracted from the source group so the placement check
                // sees the source without those cards, and it is added back right after. The two
                // steps must stay paired or the source keeps a wrong count. Example: a source of 7
                // with 3 selected is checked at 4 and then restored to 7.
                sourceGroup.w.NumCards = (short)(sourceGroup.w.NumCards - (short)selection.NumCards);
                // CurrentPlace is pointed at the candidate only for the A call and restored
                // straight after, before the source count is put back.
                short savedPlace = this.CurrentPlace;
                this.CurrentPlace = (short)(fastVars.Column + fastVars.Row);
                // Column is passed as the group set, matching how the slow path passes
                // slowVars.Column as groupSet.
                short placed = this.A(0, false, 2, (int)fastVars.Column, false);
                this.CurrentPlace = savedPlace;
                sourceGroup.w.NumCards = (short)(sourceGroup.w.NumCards + (short)selection.NumCards);
                // Any non-zero result from the A call counts as a legal placement.
                return placed != 0;
            }
            // Non-click path: the group's s() and T() values become the drag coordinates for the
            // trial.
            return this.TrySimulateMove(slowVars.Group, (int)slowVars.Column, (int)slowVars.Row, slowVars.Group.s(), slowVars.Group.T(), slowVars.Group, requireNonEmpty);
        }

        /// <summary>
        /// Tests a move by calling this.A on the live game and then restoring it. The game, place,
        /// layout values and drag position are saved; the drag position is set to (x, y); A runs
        /// with isTryingMove set; and target's f() is compared before and after the call. A change
        /// in f() means the move was accepted. LiveState and PlaceBackup are set before the trial
        /// and are not restored, and ExecuteMove reads both when fromClick is false.
        /// </summary>
        public bool TrySimulateMove(CardsCore.CardGroup group, int groupSet, int groupNum, float x, float y, CardsCore.CardGroup target, bool requireNonEmpty)
        {
            // An empty held selection goes to Log.e and the trial fails without touching any
            // state.
            if (this.CurrentGame.BkI.Bka.w.NumCards == 0)
            {
                Log.e(StringTable.aKP());
                return false;
            }
            // groupSet + groupNum is the candidate's place code; if it equals BkI.BkB, the trial
            // fails.
            if (groupSet + groupNum == this.CurrentGame.BkI.BkB)
            {
                return false;
            }
            // countBefore is read before anything changes, so it reflects the target as it was.
            int countBefore = target.f();
            if (requireNonEmpty && countBefore == 0)
            {
                return false;
            }
            // CopyState takes GameBackup first and CurrentGame by ref. The call with the arguments
            // swapped, after the trial, closes this bracket, so the two calls must stay paired and
            // in this order.
            this.CopyState(this.GameBackup, ref this.CurrentGame, true, true);
            // The place, the saved place code, the three layout values and the drag position are
            // kept in locals and written back below, after the trial call.
            short savedPlace = this.CurrentPlace;
            short savedPlaceCode = this.SavedPlaceCode;
            float savedScale = this.LayoutScale;
            float savedOffset = this.LayoutOffset;
            float savedDepth = this.LayoutDepth;
            Vector3 savedDragPosition = this.DragPosition;
            // LiveState is handed the current BkI before the trial. ExecuteMove later takes its
            // card count from LiveState.Bka for a non-click move.
            this.CopyStockState(this.LiveState, ref this.CurrentGame.BkI, true);
            this.PlaceBackup = this.CurrentPlace;
            // The trial is aimed by moving the drag position onto the target's coordinates and
            // recomputing the hovered group from that position.
            this.DragPosition.X = x;
            this.DragPosition.Y = y;
            this.UpdateHoveredGroup(true);
            // isTryingMove is true only for the duration of the A call below.
            this.isTryingMove = true;
            this.A(0, false, true, false, false, null, false, false);
            // countAfter is read before the restoring CopyState call, so it reflects the result of
            // the trial.
            short countAfter = target.f();
            this.CopyState(this.CurrentGame, ref this.GameBackup, true, true);
            this.CurrentPlace = savedPlace;
            this.SavedPlaceCode = savedPlaceCode;
            this.LayoutScale = savedScale;
            this.LayoutOffset = savedOffset;
            this.LayoutDepth = savedDepth;
            this.DragPosition = savedDragPosition;
            this.isTryingMove = false;
            // The hovered group is recomputed again, this time from the restored drag position.
            this.UpdateHoveredGroup(true);
            // An unchanged f() means the trial placed nothing. Example: 5 before and 6 after
            // returns true; 5 and 5 returns false.
            if ((int)countAfter == countBefore)
            {
                return false;
            }
            // On success add is reset and Bt is called here as well, so FindAutoMoveTarget's own
            // reset after a success repeats this one.
            this.add = 0;
            this.Bt();
            return true;
        }

        /// <summary>
        /// Carries out a chosen move by dispatching on the source and destination set codes to the
        /// matching GetMoveHistory() call, using a fixed duration of 0.5. For a click, the source
        /// place and card count come from a((sbyte)1) and B((sbyte)1). Otherwise they come from
        /// PlaceBackup and LiveState.Bka, which TrySimulateMove fills, so a non-click call relies
        /// on a trial having run first.
        /// </summary>
        public void ExecuteMove(short destination, bool fromClick)
        {
            bool handled = true;
            short source;
            if (fromClick)
            {
                source = this.a((sbyte)1);
            }
            else
            {
                source = this.PlaceBackup;
            }
            // A place splits into a set and an index: for place 203 with a set of 200, the index
            // is 3.
            short sourceSet = this.a(source);
            short sourceIndex = (short)(source - sourceSet);
            short numCards;
            if (fromClick)
            {
                numCards = this.B((sbyte)1);
            }
            else
            {
                numCards = this.LiveState.Bka.w.NumCards;
            }
            float duration = 0.5f;
            // Nothing happens while GetMoveHistory().d() holds, which is the same condition
            // RunAutoPlay loops on; this check comes before any validation.
            if (this.Presenter.GetMoveHistory().d())
            {
                return;
            }
            // A count of zero or less goes to Log.e and the move is dropped.
            if ((int)numCards <= 0)
            {
                Log.e(StringTable.Text86() + numCards.ToString() + StringTable.Text34());
                return;
            }
            // A destination equal to the source does nothing and reports nothing.
            if (destination == source)
            {
                return;
            }
            short destSet = this.a(destination);
            short destIndex = (short)(destination - destSet);
            // Source and destination pairs not listed set handled to false. Cell and waste
            // destinations from a tableau or fan also set it to false when more than one card is
            // held.
            switch (sourceSet)
            {
                case 200:
                    switch (destSet)
                    {
                        case 200:
                            this.Presenter.GetMoveHistory().G((int)numCards, (int)sourceIndex, (int)destIndex, duration);
                            break;
                        case 10:
                            this.Presenter.GetMoveHistory().A((int)numCards, (int)sourceIndex, (int)destIndex, duration, true);
                            break;
                        case 100:
                            if (numCards == 1)
                            {
                                this.Presenter.GetMoveHistory().A((int)sourceIndex, (int)destIndex, duration);
                            }
                            else
                            {
                                handled = false;
                            }
                            break;
                        case 500:
                            if (numCards == 1)
                            {
                                this.Presenter.GetMoveHistory().a((int)sourceIndex, duration);
                            }
                            else
                            {
                                handled = false;
                            }
                            break;
                        case 600:
                            this.Presenter.GetMoveHistory().a((int)numCards, (int)sourceIndex, (int)destIndex, duration, true);
                            break;
                        default:
                            handled = false;
                            break;
                    }
                    break;
                case 300:
                    switch (destSet)
                    {
                        case 300:
                            this.Presenter.GetMoveHistory().g((int)numCards, (int)sourceIndex, (int)destIndex, duration);
                            break;
                        case 10:
                            // Fan to foundation passes a null bool? as the last argument, where
                            // tableau to foundation passes true.
                            this.Presenter.GetMoveHistory().A((int)numCards, (int)sourceIndex, (int)destIndex, duration, default(bool?));
                            break;
                        case 100:
                            if (numCards == 1)
                            {
                                this.Presenter.GetMoveHistory().a((int)sourceIndex, (int)destIndex, duration);
                            }
                            else
                            {
                                handled = false;
                            }
                            break;
                        case 500:
                            if (numCards == 1)
                            {
                                this.Presenter.GetMoveHistory().B((int)sourceIndex, duration);
                            }
                            else
                            {
                                handled = false;
                            }
                            break;
                        default:
                            handled = false;
                            break;
                    }
                    break;
                case 10:
                    switch (destSet)
                    {
                        case 200:
                            this.Presenter.GetMoveHistory().b((int)numCards, (int)sourceIndex, (int)destIndex, duration);
                            break;
                        case 300:
                            this.Presenter.GetMoveHistory().C((int)numCards, (int)sourceIndex, (int)destIndex, duration);
                            break;
                        case 600:
                            this.Presenter.GetMoveHistory().c((int)numCards, (int)sourceIndex, (int)destIndex, duration);
                            break;
                        case 10:
                            this.Presenter.GetMoveHistory().D((int)numCards, (int)sourceIndex, (int)destIndex, duration);
                            break;
                        default:
                            handled = false;
                            break;
                    }
                    break;
                case 100:
                    switch (destSet)
                    {
                        case 200:
                            this.Presenter.GetMoveHistory().a((int)numCards, (int)sourceIndex, (int)destIndex, duration);
                            break;
                        case 10:
                            this.Presenter.GetMoveHistory().A((int)numCards, (int)sourceIndex, (int)destIndex, duration);
                            break;
                        // Cell to cell returns early, so the final GetMoveHistory().A(Drag.Bkk)
                        // call is skipped and no message goes to Log.e.
                        case 100:
                            return;
                        case 600:
                            this.Presenter.GetMoveHistory().B((int)numCards, (int)sourceIndex, (int)destIndex, duration);
                            break;
                        default:
                            handled = false;
                            break;
                    }
                    break;
                // Sources 400 and 500 pass only the destination index, never a source index;
                // source 400 also passes a 0.
                case 400:
                    switch (destSet)
                    {
                        case 200:
                            this.Presenter.GetMoveHistory().A((int)numCards, (int)destIndex, 0, duration);
                            break;
                        case 10:
                            this.Presenter.GetMoveHistory().C((int)numCards, (int)destIndex, duration);
                            break;
                        case 600:
                            // A reserve destination from source 400 or 500 is ignored when
                            // ShowReserve is 0, yet handled stays true, so the final call still
                            // runs.
                            if (this.CurrentGame.Bkd.ShowReserve > 0)
                            {
                                this.Presenter.GetMoveHistory().d((int)numCards, (int)destIndex, 0, duration);
                            }
                            break;
                        default:
                            handled = false;
                            break;
                    }
                    break;
                case 500:
                    switch (destSet)
                    {
                        case 200:
                            this.Presenter.GetMoveHistory().D((int)numCards, (int)destIndex, duration);
                            break;
                        case 300:
                            this.Presenter.GetMoveHistory().d((int)numCards, (int)destIndex, duration);
                            break;
                        case 10:
                            this.Presenter.GetMoveHistory().B((int)numCards, (int)destIndex, duration);
                            break;
                        case 600:
                            if (this.CurrentGame.Bkd.ShowReserve > 0)
                            {
                                this.Presenter.GetMoveHistory().b((int)numCards, (int)destIndex, duration);
                            }
                            break;
                        default:
                            handled = false;
                            break;
                    }
                    break;
                // Reserves are the only source here that has a waste destination (set 500).
                case 600:
                    switch (destSet)
                    {
                        case 200:
                            this.Presenter.GetMoveHistory().B((int)numCards, (int)sourceIndex, (int)destIndex, duration, true);
                            break;
                        case 300:
                            this.Presenter.GetMoveHistory().e((int)numCards, (int)sourceIndex, (int)destIndex, duration);
                            break;
                        case 10:
                            this.Presenter.GetMoveHistory().E((int)numCards, (int)sourceIndex, (int)destIndex, duration);
                            break;
                        case 100:
                            this.Presenter.GetMoveHistory().F((int)numCards, (int)sourceIndex, (int)destIndex, duration);
                            break;
                        case 600:
                            this.Presenter.GetMoveHistory().f((int)numCards, (int)sourceIndex, (int)destIndex, duration);
                            break;
                        case 500:
                            this.Presenter.GetMoveHistory().c((int)numCards, (int)sourceIndex, duration);
                            break;
                        default:
                            handled = false;
                            break;
                    }
                    break;
                default:
                    handled = false;
                    break;
            }
            // An unhandled pair goes to Log.e and returns before the final call.
            if (!handled)
            {
                Log.e(StringTable.aKp());
                return;
            }
            // Runs after every handled dispatch, passing Drag.Bkk.
            this.Presenter.GetMoveHistory().A(this.Drag.Bkk);
        }

        /// <summary>
        /// Has an empty body, so calling it has no effect.
        /// </summary>
        public void NoOpHook()
        {
        }

        /// <summary>
        /// Steps the move history until it stops, until the overlay's c() becomes true, or until
        /// six seconds pass. It then either deletes the slot's save files or writes the game to the
        /// BKx path. It returns false only for a bad slot index or a failed write.
        /// </summary>
        public bool RunAutoPlay()
        {
            // CurrentGameIndex must lie in 0..SlotCount-1; with 3 slots, an index of 3 is
            // rejected.
            if (this.CurrentGameIndex < 0 || this.CurrentGameIndex >= this.SlotCount)
            {
                Log.e(StringTable.aKQ() + this.CurrentGameIndex.ToString());
                return false;
            }
            this.Bt();
            // This is a wall-clock limit: the loop ends about six seconds after this point even if
            // GetMoveHistory().d() still holds.
            DateTime deadline = DateTime.Now.AddSeconds(6.0);
            // The loop draws its own frames (one after each step), and its time does not count as
            // a frame once it ends.
            int previousSetting = this.State.W();
            // isAutoPlaying stays true through the loop and the clean-up that follows, and is
            // cleared before the save decision.
            this.isAutoPlaying = true;
            while (this.Presenter.GetMoveHistory().d() && !this.Presenter.GetOverlay().c() && DateTime.Now < deadline)
            {
                // One history step per pass; the value W() returned before the loop is passed to
                // State's A after each step and to its a once the loop ends.
                this.Presenter.GetMoveHistory().c();
                ((global::Core.DeviceProfile)this.State).A(previousSetting);
            }
            ((global::Core.DeviceProfile)this.State).a(previousSetting);
            if (this.Presenter.GetOverlay().c())
            {
                // If the overlay's c() ended the loop, E(0) is called on it.
                this.Presenter.GetOverlay().E(0);
            }
            // If d() still holds here, the loop ended on the deadline or the overlay; a message
            // goes to Log.e and GetMoveHistory().A(true) is called.
            if (this.Presenter.GetMoveHistory().d())
            {
                Log.e(StringTable.aKq());
                this.Presenter.GetMoveHistory().A(true);
            }
            this.isAutoPlaying = false;
            // If any of these holds (GetMoveHistory().E(), BkD set, the overlay's c(), the cursor
            // controller's I() false, or NumPlays below 1), the slot's files are deleted and true
            // is returned without writing.
            if (this.Presenter.GetMoveHistory().E() || this.CurrentGame.BkD || this.Presenter.GetOverlay().c() || !this.Presenter.GetCursorController().I() || this.CurrentGame.Bkd.NumPlays < 1)
            {
                this.CopySaveFiles();
                return true;
            }
            // Otherwise the game is written to the BKx path with undo data, and only a failed
            // write returns false.
            GameCore.LabeledText path = this.BuildPath(GameCore.PathMode.BKx, true);
            if (!this.WriteGameToSlot(path, this.CurrentGame, true))
            {
                Log.e(StringTable.aKR());
                return false;
            }
            // The screen manager call happens only in default mode and only after a successful
            // write.
            if (global::App.Toolkit.DeviceProfile.IsDefaultMode())
            {
                this.Presenter.GetScreenManager(false).f().b();
            }
            return true;
        }

        /// <summary>
        /// Packs a GameState into a GenCompact for saving, or returns null. The five group
        /// collections must report exactly 28, 12, 52, 64 and 11 from a(), and any other shape is
        /// rejected. The per-group arrays are sized by A(), except Reserves, which uses
        /// GetReserveGroupCount, and each entry is that group's D(true).
        /// </summary>
        public GameCore.GenCompact BuildCompactGame(GameCore.GameState state)
        {
            if (state == null)
            {
                Log.e(StringTable.aKr());
                return null;
            }
            if (state.BkF.a() != 28 || state.Bkf.a() != 12 || state.BkG.a() != 52 || state.Bkg.a() != 64 || state.BkH.a() != 11)
            {
                Log.e(StringTable.aKS());
                return null;
            }
            // A negative reserve count rejects the state before anything is built.
            int reserveCount = this.GetReserveGroupCount(state);
            if (reserveCount < 0 || state.Bkf == null || state.BkG == null || state.Bkg == null || state.BkH == null)
            {
                Log.e(StringTable.aKs());
                return null;
            }
            GameCore.GenCompact genCompact = new GameCore.GenCompact();
            // 7f is the compact version. IsValidSaveFile requires exactly this value, while
            // ReadGameFromSlot accepts any compact version above 0.
            genCompact.FileVersion = 7f;
            genCompact.InitOk = state.Bkc;
            genCompact.GameOver = state.BkD;
            // Vars is taken from state.Bkd and its MaxGroups fields are set below; once the shape
            // check has passed, they hold 28, 12, 52, 64 and 11.
            genCompact.Vars = state.Bkd;
            // The deck and the waste are packed with the same D(true) call used for every group in
            // the loops below.
            genCompact.Deck = state.BkE.D(true);
            genCompact.Waste = state.Bke.D(true);
            genCompact.Reserves = new CardsCore.CardGroup.Compact[reserveCount];
            genCompact.Foundations = new CardsCore.CardGroup.Compact[state.Bkf.A()];
            genCompact.Tableaus = new CardsCore.CardGroup.Compact[state.BkG.A()];
            genCompact.Fans = new CardsCore.CardGroup.Compact[state.Bkg.A()];
            genCompact.Cells = new CardsCore.CardGroup.Compact[state.BkH.A()];
            genCompact.Deal = new GameCore.DealRecord(state.Bkh);
            // The held selection is stored through BkI.A(), separately from the group arrays.
            genCompact.Selection = state.BkI.A();
            genCompact.Vars.ReservesMaxGroups = state.BkF.a();
            genCompact.Vars.FoundationsMaxGroups = state.Bkf.a();
            genCompact.Vars.TableausMaxGroups = state.BkG.a();
            genCompact.Vars.FansMaxGroups = state.Bkg.a();
            genCompact.Vars.CellsMaxGroups = state.BkH.a();
            // ReservesNumGroups stores BkF.A(), while the Reserves array is sized by
            // GetReserveGroupCount instead.
            genCompact.ReservesNumGroups = state.BkF.A();
            for (int i = 0; i < reserveCount; i++)
            {
                genCompact.Reserves[i] = state.BkF.a(i).D(true);
            }
            for (int j = 0; j < genCompact.Foundations.Length; j++)
            {
                genCompact.Foundations[j] = state.Bkf.a(j).D(true);
            }
            for (int k = 0; k < genCompact.Tableaus.Length; k++)
            {
                genCompact.Tableaus[k] = state.BkG.a(k).D(true);
            }
            for (int l = 0; l < genCompact.Fans.Length; l++)
            {
                genCompact.Fans[l] = state.Bkg.a(l).D(true);
            }
            for (int m = 0; m < genCompact.Cells.Length; m++)
            {
                genCompact.Cells[m] = state.BkH.a(m).D(true);
            }
            return genCompact;
        }

        /// <summary>
        /// Returns true only for a named, existing file that loads through loadingIndicator.B with
        /// an outer version of exactly 7.2f and a non-null compact of version exactly 7f. Every
        /// failure returns false and nothing goes to Log.e.
        /// </summary>
        public bool IsValidSaveFile(string fileName)
        {
            if (fileName == null)
            {
                return false;
            }
            if (StringUtil.A(fileName))
            {
                return false;
            }
            if (!StorageFile.FileExists(fileName, false))
            {
                return false;
            }
            // The whole file is loaded only to read its two version fields and the compact
            // reference.
            GameCore.GenSaveFileData genSaveFileData = this.State.loadingIndicator.B<GameCore.GenSaveFileData>(fileName);
            if (genSaveFileData == null)
            {
                return false;
            }
            if (genSaveFileData.FileVersion != 7.2f)
            {
                return false;
            }
            if (genSaveFileData.GenCompact == null)
            {
                return false;
            }
            if (genSaveFileData.GenCompact.FileVersion != 7f)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Loads the current slot's save into the live game if its BKx file is present. TrySave
        /// runs first without verifying; with option false it may delete stale files through BC(),
        /// and with option true that check is skipped. &amp;&amp; short-circuits, so
        /// ApplyLoadedGame, with missing-file reporting on, runs only when TrySave returns true.
        /// </summary>
        public bool TryRestoreGame(bool option)
        {
            return this.TrySave(false, !option) && this.ApplyLoadedGame(option, true);
        }

        /// <summary>
        /// Deletes the current slot's BKx and BKY files, each only if it exists; nothing is copied.
        /// RunAutoPlay and TrySave call it to drop a save.
        /// </summary>
        public void CopySaveFiles()
        {
            GameCore.LabeledText path = this.BuildPath(GameCore.PathMode.BKx, false);
            if (StorageFile.FileExistsAt(path.Prefix, path.Body, false))
            {
                StorageFile.DeleteFileAt(path.Prefix, path.Body, true);
            }
            path = this.BuildPath(GameCore.PathMode.BKY, false);
            if (StorageFile.FileExistsAt(path.Prefix, path.Body, false))
            {
                StorageFile.DeleteFileAt(path.Prefix, path.Body, true);
            }
        }

        /// <summary>
        /// Calls CopySaveFiles once with CurrentGameIndex set to each value from 0 to SlotCount-1,
        /// then puts the original index back.
        /// </summary>
        public void CopyAllSaveFiles()
        {
            int savedIndex = this.CurrentGameIndex;
            for (int i = 0; i < this.SlotCount; i++)
            {
                this.CurrentGameIndex = i;
                this.CopySaveFiles();
            }
            this.CurrentGameIndex = savedIndex;
        }

        /// <summary>
        /// Writes nothing: it checks that the current slot's BKx save exists and, when verify is
        /// set, that it loads. It returns false for a rejected path, a missing file, a stale file
        /// (discardStale set and BC() true) or a failed load, and the last two cases also delete
        /// the slot's files. currentSaveName lets repeated verifies of the same path skip the read
        /// until WriteGameToSlot clears it.
        /// </summary>
        public bool TrySave(bool verify, bool discardStale = true)
        {
            GameCore.LabeledText path = this.BuildPath(GameCore.PathMode.BKx, false);
            if (StringUtil.A(path.Body))
            {
                return false;
            }
            if (!StorageFile.FileExistsAt(path.Prefix, path.Body, false))
            {
                return false;
            }
            if (discardStale && this.BC())
            {
                this.CopySaveFiles();
                return false;
            }
            // Without verify, an existing file that is not stale is enough to return true.
            if (!verify)
            {
                return true;
            }
            // When StringUtil.A matches the cached name against this path, the earlier successful
            // load is reused and nothing is read.
            if (StringUtil.A(this.currentSaveName, path.Body))
            {
                return true;
            }
            // The cache is cleared before the read, so a failed load never leaves an old name
            // behind.
            this.currentSaveName = null;
            bool ok;
            // The loaded state is thrown away; only the success flag matters here.
            this.ReadGameFromSlot(path, true, null, false, out ok);
            if (!ok)
            {
                this.CopySaveFiles();
                return false;
            }
            this.currentSaveName = path.Body;
            return true;
        }

        /// <summary>
        /// Serializes state to path through loadingIndicator.A and returns that call's result. It
        /// fails without writing if state or path is missing or if BuildCompactGame rejects the
        /// state. BkC on the caller's state is set to 7.2f before building, so the state is changed
        /// even when the build then fails.
        /// </summary>
        public bool WriteGameToSlot(GameCore.LabeledText path, GameCore.GameState state, bool includeUndo)
        {
            if (state == null)
            {
                Log.e(StringTable.aKU());
                return false;
            }
            if (path == null || StringUtil.A(path.Body))
            {
                Log.e(StringTable.Yb());
                return false;
            }
            // Clears the TrySave cache so the next verify re-reads whatever is written now.
            this.currentSaveName = null;
            state.BkC = 7.2f;
            GameCore.GenSaveFileData genSaveFileData = new GameCore.GenSaveFileData();
            genSaveFileData.FileVersion = 7.2f;
            genSaveFileData.GenCompact = this.BuildCompactGame(state);
            if (genSaveFileData.GenCompact == null)
            {
                Log.e(StringTable.aKu());
                return false;
            }
            // With includeUndo the undo data is filled by this.A. Otherwise UndoData is null, and
            // ReadGameFromSlot will then clear a caller's undo list when this file is read.
            if (includeUndo)
            {
                genSaveFileData.UndoData = new GameCore.GenSaveFileUndoData();
                this.A(genSaveFileData.UndoData);
            }
            else
            {
                genSaveFileData.UndoData = null;
            }
            return this.State.loadingIndicator.A<GameCore.GenSaveFileData>(path.Prefix, path.Body, genSaveFileData);
        }

        /// <summary>
        /// Loads a save from path and builds a GameState from its compact form through this.A, or
        /// returns null. success is false on every early exit and is otherwise set by that final A
        /// call. The outer version must be exactly 7.2f and the compact version above 0. A given
        /// undoData is either filled from the file or has its UndoList cleared, so it never keeps a
        /// list from before the call.
        /// </summary>
        public GameCore.GameState ReadGameFromSlot(GameCore.LabeledText path, bool option, GameCore.GenSaveFileUndoData undoData, bool logMissing, out bool success)
        {
            success = false;
            if (path == null || StringUtil.A(path.Body))
            {
                Log.e(StringTable.Yb());
                return null;
            }
            // logMissing only decides whether a missing file sends a message to Log.e; the result
            // is null either way.
            if (!StorageFile.FileExistsAt(path.Prefix, path.Body, false))
            {
                if (logMissing)
                {
                    Log.e(StringTable.Km() + path + StringTable.Text78());
                }
                return null;
            }
            GameCore.GenSaveFileData genSaveFileData = this.State.loadingIndicator.A<GameCore.GenSaveFileData>(path.Prefix, path.Body);
            if (genSaveFileData == null)
            {
                Log.e(StringTable.aKV() + path);
                return null;
            }
            // A version of 0, one below 7.2 and one above 7.2 each send their own message to
            // Log.e, and all of them return null. Example: a file marked 7.1 takes the middle
            // branch.
            if (genSaveFileData.FileVersion != 7.2f)
            {
                if (genSaveFileData.FileVersion == 0f)
                {
                    Log.e(StringTable.aKv() + path + StringTable.Text38());
                }
                else if (genSaveFileData.FileVersion < 7.2f)
                {
                    Log.e(string.Concat(new string[]
                    {
                        StringTable.aKW(),
                        genSaveFileData.FileVersion.ToString(),
                        StringTable.aKw(),
                        path.ToString(),
                        StringTable.Text38()
                    }));
                }
                else
                {
                    Log.e(string.Concat(new string[]
                    {
                        StringTable.aez(),
                        genSaveFileData.FileVersion.ToString(),
                        StringTable.aKw(),
                        path.ToString(),
                        StringTable.Text38()
                    }));
                }
                return null;
            }
            if (genSaveFileData.GenCompact == null)
            {
                Log.e(StringTable.aKX() + path);
                return null;
            }
            if (genSaveFileData.GenCompact.FileVersion <= 0f)
            {
                Log.e(StringTable.aKx() + genSaveFileData.GenCompact.FileVersion.ToString() + StringTable.aKY() + path);
                return null;
            }
            // An absent or empty saved undo list sets UndoList to null instead of copying an empty
            // list.
            if (undoData != null)
            {
                if (genSaveFileData.UndoData != null && genSaveFileData.UndoData.UndoList != null && genSaveFileData.UndoData.UndoList.Length != 0)
                {
                    undoData.A(genSaveFileData.UndoData);
                }
                else
                {
                    undoData.UndoList = null;
                }
            }
            // The option flag is passed straight through to this.A along with the compact data.
            return this.A(genSaveFileData.GenCompact, option, out success);
        }

        /// <summary>
        /// Returns the ShuffleSeed stored in the current slot's BKx save, or null when it cannot be
        /// read. With seededOnly it also returns null unless GameStartedWithSeed is set. A missing
        /// file sends nothing to Log.e.
        /// </summary>
        public uint? GetShuffleSeed(bool seededOnly)
        {
            uint? result;
            GameCore.LabeledText path = this.BuildPath(GameCore.PathMode.BKx, false);
            bool ok;
            GameCore.GameState state = this.ReadGameFromSlot(path, false, null, false, out ok);
            if (state == null)
            {
                result = null;
            }
            else if (seededOnly && !state.Bkd.GameStartedWithSeed)
            {
                result = null;
            }
            else
            {
                result = new uint?(state.Bkd.ShuffleSeed);
            }
            return result;
        }

        /// <summary>
        /// Replaces the live game with the current slot's BKx save and its undo data. The file is
        /// read into a separate state first, so a failed read returns false and leaves the live
        /// game untouched. After CopyState, ApplyCurrentGame works from the updated CurrentGame,
        /// the undo data is applied afterwards, and SelectedGroupIndex is reset to -1.
        /// </summary>
        public bool ApplyLoadedGame(bool option, bool logMissing)
        {
            if (this.CurrentGameIndex < 0 || this.CurrentGameIndex >= this.SlotCount)
            {
                Log.e(StringTable.aKQ() + this.CurrentGameIndex.ToString());
                return false;
            }
            GameCore.LabeledText path = this.BuildPath(GameCore.PathMode.BKx, false);
            GameCore.GenSaveFileUndoData genSaveFileUndoData = new GameCore.GenSaveFileUndoData();
            bool ok;
            GameCore.GameState state = this.ReadGameFromSlot(path, false, genSaveFileUndoData, logMissing, out ok);
            if (state == null)
            {
                return false;
            }
            // bl() runs only after a successful read, just before the live game is overwritten.
            this.bl();
            // Same argument order as in TrySimulateMove: CurrentGame first, the loaded state by
            // ref.
            this.CopyState(this.CurrentGame, ref state, true, true);
            this.ApplyCurrentGame();
            this.bf();
            this.bG();
            // The undo list read along with the game is handed over only after the game itself is
            // in place.
            this.a(genSaveFileUndoData);
            this.Bu();
            this.BT();
            this.SelectedGroupIndex = -1;
            if (global::App.Toolkit.DeviceProfile.IsPhoneFamily())
            {
                this.I(true);
            }
            this.Presenter.OnPointerIdle();
            return true;
        }

        /// <summary>
        /// Feeds the live game through RefreshEngineGroups; only the live game passes that method's
        /// CurrentGame check and reaches the layout step.
        /// </summary>
        public void ApplyCurrentGame()
        {
            this.RefreshEngineGroups(this.CurrentGame);
        }

        /// <summary>
        /// Calls B(cardPool) on the deck, the waste, the held selection and every group up to each
        /// collection's a() count. Then, only if state is CurrentGame, it passes the foundation
        /// rank, the deck space type and each group up to its A() count to the layout. For any
        /// other state the card-pool pass still runs, a message goes to Log.e, and the layout is
        /// not touched.
        /// </summary>
        public void RefreshEngineGroups(GameCore.GameState state)
        {
            if (state == null)
            {
                Log.e(StringTable.aKU());
                return;
            }
            state.BkE.B(this.cardPool);
            state.Bke.B(this.cardPool);
            for (int i = 0; i < state.BkF.a(); i++)
            {
                state.BkF.a(i).B(this.cardPool);
            }
            for (int j = 0; j < state.Bkf.a(); j++)
            {
                state.Bkf.a(j).B(this.cardPool);
            }
            for (int k = 0; k < state.BkG.a(); k++)
            {
                state.BkG.a(k).B(this.cardPool);
            }
            for (int l = 0; l < state.Bkg.a(); l++)
            {
                state.Bkg.a(l).B(this.cardPool);
            }
            for (int m = 0; m < state.BkH.a(); m++)
            {
                state.BkH.a(m).B(this.cardPool);
            }
            state.BkI.Bka.B(this.cardPool);
            // This is a reference comparison, so a separate state with equal contents does not
            // pass.
            if ((object)state != (object)this.CurrentGame)
            {
                Log.e(StringTable.aKy());
                return;
            }
            this.Presenter.GetLayout().A((short)state.Bkd.FoundationRank);
            this.Presenter.GetLayout().A(state.Bkd.DeckSpaceType);
            for (int n = 0; n < state.Bkf.A(); n++)
            {
                this.Presenter.GetLayout().A(state.Bkf.a(n), false);
            }
            for (int tableau = 0; tableau < state.BkG.A(); tableau++)
            {
                this.Presenter.GetLayout().A(state.BkG.a(tableau), false);
            }
            for (int fan = 0; fan < state.Bkg.A(); fan++)
            {
                this.Presenter.GetLayout().A(state.Bkg.a(fan), false);
            }
            for (int cell = 0; cell < state.BkH.A(); cell++)
            {
                this.Presenter.GetLayout().A(state.BkH.a(cell), false);
            }
            // Reserves are bounded by GetReserveGroupCount here, as in BuildCompactGame, rather
            // than by BkF.A().
            for (int reserve = 0; reserve < this.GetReserveGroupCount(state); reserve++)
            {
                this.Presenter.GetLayout().A(state.BkF.a(reserve), false);
            }
            // The deck, the waste and the held selection go to the layout after all the groups.
            this.Presenter.GetLayout().A(state.BkE, false);
            this.Presenter.GetLayout().A(state.Bke, false);
            this.Presenter.GetLayout().A(state.BkI.Bka, false);
        }

        /// <summary>
        /// Copies only BkD, AddedToStats and NumPlays from the current slot's save into the live
        /// game and leaves everything else as it is. It returns false for a bad slot index or an
        /// unreadable save.
        /// </summary>
        public bool CopyGameStats()
        {
            if (this.CurrentGameIndex < 0 || this.CurrentGameIndex >= this.SlotCount)
            {
                Log.e(StringTable.aKQ() + this.CurrentGameIndex.ToString());
                return false;
            }
            GameCore.LabeledText path = this.BuildPath(GameCore.PathMode.BKx, false);
            bool ok;
            // The save is read without undo data because only three fields are used from it.
            GameCore.GameState state = this.ReadGameFromSlot(path, false, null, false, out ok);
            if (state == null)
            {
                return false;
            }
            this.CurrentGame.BkD = state.BkD;
            this.CurrentGame.Bkd.AddedToStats = state.Bkd.AddedToStats;
            this.CurrentGame.Bkd.NumPlays = state.Bkd.NumPlays;
            return true;
        }
    }
}
