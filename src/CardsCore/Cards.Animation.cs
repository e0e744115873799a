/*
 * Steps the card animations of four slots frame by frame. Each slot is a CardCategory that holds
 * an active sequence, a pending sequence and an array of moves, and the deal, collect, flip, swap
 * and insert routines drive those moves. Most routines run each move through states kept in
 * MoveDirection: 0 waiting, 1 in flight, 2 landed and, where used, 3 finished. Each step advances
 * a 0-to-1 Speed by the time step, the host time scale and a rate, then calls ApplyPosition to
 * interpolate the pose that ApplyCardTransform draws while IsComplete is set. AdvanceDeal reads
 * the end poses that PrepareMoves stores, and most failures log and call StopSlot. The rest resets
 * state and opens the list, base and active directories, creating the active subfolders when
 * missing, before loading entries, slots and cards.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System;
using System.IO;
using System.Linq;

using CardMove = CardsCore.Cards.CardSprite;

namespace CardsCore
{
    public partial class Cards
    {
        /// <summary>
        /// Steps each of the four slots once through Update, in slot order 0 to 3.
        /// </summary>
        public void UpdateAll()
        {
            for (int i = 0; i < 4; i++)
            {
                Update(i);
            }
        }

        /// <summary>
        /// Gives the same answer as HasBusySlot: true when any of the four slots reports busy.
        /// </summary>
        public bool IsAnyBusy()
        {
            return HasBusySlot();
        }

        public bool HasPendingInActiveSlot()
        {
            return HasPendingSequence(ActiveSlot);
        }

        /// <summary>
        /// Rebuilds all six stage lists from scratch and discards their old entries. Only stages 4
        /// and 5 get a preset entry, each a single item named from the string table.
        /// </summary>
        private void InitSpecialSlots()
        {
            for (int i = 0; i < 6; i++)
            {
                Stages[i] = new StageItemList();
            }

            Stages[4].EntryCount = 1;
            Stages[4].Entries[0].Name = Resources.StringTable.Text170();

            Stages[5].EntryCount = 1;
            Stages[5].Entries[0].Name = Resources.StringTable.Text171();
        }

        /// <summary>
        /// Forwards to the slot overload with ActiveSlot, so the result depends on which slot is
        /// active at the time of the call.
        /// </summary>
        public bool TrySetSequence(ActiveSequence sequence, bool onlyIfFree, bool logErrors)
        {
            return this.TrySetSequence(ActiveSlot, sequence, onlyIfFree, logErrors);
        }

        /// <summary>
        /// Pending counterpart of the overload above, also routed to ActiveSlot.
        /// </summary>
        public bool TrySetPendingSequence(PendingSequence sequence, bool onlyIfFree, bool logErrors)
        {
            return this.TrySetPendingSequence(ActiveSlot, sequence, onlyIfFree, logErrors);
        }

        /// <summary>
        /// Stores sequence as the slot's active one. With onlyIfFree false, an existing sequence is
        /// overwritten without notice; with it true, an occupied slot is refused and false is
        /// returned. logErrors silences only the occupied-slot message; a slot outside 0 to 3 is
        /// always logged and rejected.
        /// </summary>
        public bool TrySetSequence(int slot, ActiveSequence sequence, bool onlyIfFree, bool logErrors)
        {
            if (slot < 0 || slot >= 4)
            {
                global::Core.Log.Error(Resources.StringTable.Text129() + slot.ToString());
                return false;
            }

            CardCategory category = Categories[slot];
            // The slot counts as occupied only when onlyIfFree is also set; otherwise the
            // assignment below replaces whatever sequence is there.
            if (category.Active != null & onlyIfFree)
            {
                if (logErrors)
                {
                    global::Core.Log.Error(Resources.StringTable.Text169());
                }
                return false;
            }
            category.Active = sequence;

            return true;
        }

        /// <summary>
        /// Same contract as TrySetSequence, applied to the Pending field, which is separate from
        /// Active, so a slot can hold one of each.
        /// </summary>
        public bool TrySetPendingSequence(int slot, PendingSequence sequence, bool onlyIfFree, bool logErrors)
        {
            if (slot < 0 || slot >= 4)
            {
                global::Core.Log.Error(Resources.StringTable.Text129() + slot.ToString());
                return false;
            }

            CardCategory category = Categories[slot];
            if (category.Pending != null & onlyIfFree)
            {
                if (logErrors)
                {
                    global::Core.Log.Error(Resources.StringTable.Text169());
                }
                return false;
            }
            category.Pending = sequence;

            return true;
        }

        /// <summary>
        /// Reports only whether a pending sequence is stored; an out-of-range slot logs and counts
        /// as having none.
        /// </summary>
        public bool HasPendingSequence(int slot)
        {
            if (slot < 0 || slot >= 4)
            {
                global::Core.Log.Error(Resources.StringTable.Text129() + slot.ToString());
                return false;
            }

            if (Categories[slot].Pending != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Asks HasActiveSequence about ActiveSlot.
        /// </summary>
        public bool HasActiveSlotSequence()
        {
            return HasActiveSequence(ActiveSlot);
        }

        /// <summary>
        /// Stops at the first busy slot. Every index passed here is in range, so IsSlotBusy never
        /// takes its fallback path from this loop.
        /// </summary>
        public bool HasBusySlot()
        {
            for (int i = 0; i < 4; i++)
            {
                if (IsSlotBusy(i))
                {
                    return true;
                }
            }
            return false;
        }

        public bool IsSlotBusy(int slot)
        {
            if (slot < 0 || slot >= 4)
            {
                global::Core.Log.Error(Resources.StringTable.Text129() + slot.ToString());
                // An out-of-range slot does not simply answer false. It falls back to whether any
                // slot is busy, so a caller with a bad index still sees true while animations run.
                return HasBusySlot();
            }
            return Categories[slot].IsBusy;
        }

        /// <summary>
        /// Returns the instance to an unopened state: paths, filters, selection (-1 for none), slot
        /// index, attributes and the card list are cleared, and a fresh Deck is created. Unlike
        /// Reset, it leaves the stage lists alone.
        /// </summary>
        public void ResetState()
        {
            IsAlternate = false;
            SelectedIndex = -1;
            HasSource = false;
            ListPath = null;
            BasePath = null;
            ActiveFileName = null;
            CurrentSlotIndex = 0;
            LoadFilter = null;
            Filter = null;
            CardPile = new Deck(true);
            Attributes = default(CardAttributes);
            CardList.Clear();
            filteredCards = null;
        }

        /// <summary>
        /// Lighter than ResetState: it rebuilds the stage lists and drops the loaded cards, but
        /// keeps paths, filters and the deck. Because HasSource becomes false, GetActivePath logs
        /// an error until Open succeeds again.
        /// </summary>
        public void Reset()
        {
            InitSpecialSlots();

            HasSource = false;
            CardList.Clear();
            filteredCards = null;
        }

        /// <summary>
        /// Computes each move's end pose before a deal. Every cross-group card is staged in its
        /// target so the layout places it, the resulting pose is read, and the staging is undone in
        /// a second pass. Returns false on the first invalid move.
        /// </summary>
        public bool PrepareMoves(int slot)
        {
            if (slot < 0 || slot >= 4)
            {
                global::Core.Log.Error(Resources.StringTable.Text129() + slot.ToString());
                return false;
            }

            CardCategory category = Categories[slot];
            for (int i = 0; i < category.MoveCount(); i++)
            {
                CardMove move = category.Moves[i];
                CardGroup source = move.SourceGroup;
                CardGroup target = move.TargetGroup;
                if (move == null || source == null || target == null)
                {
                    global::Core.Log.Report((global::Core.Log.LogEntry)null);
                    return false;
                }

                // Cross-group moves are appended to the target; moves within one group keep their
                // place.
                if (!ReferenceEquals(target, source))
                {
                    // A fixed ToIndex must equal the target's current count, so the card goes on
                    // the end. Staged cards stay added until the second loop, so several moves
                    // into one target need consecutive indices: with 3 cards there, ToIndex 3 then
                    // 4 passes, while 3 then 3 fails on the second move.
                    if (move.ToIndex >= 0 && target.CardCount() != move.ToIndex)
                    {
                        global::Core.Log.Error(Resources.StringTable.Text156());
                        return false;
                    }
                    // Capacity is checked against the count that already includes cards staged by
                    // earlier moves of this slot.
                    if (target.CardCount() >= target.Capacity())
                    {
                        global::Core.Log.Error(Resources.StringTable.Text157());
                        return false;
                    }

                    // The card is staged with the face it will have on arrival (LastCard's), so
                    // the layout treats it as landed; its own face is restored straight after.
                    bool wasFaceUp = move.FirstCard.FaceUp;
                    move.FirstCard.FaceUp = move.LastCard.FaceUp;
                    target.Add(move.FirstCard, false, true, true);
                    move.FirstCard.FaceUp = wasFaceUp;

                    bool savedFaceUp = move.FirstCard.FaceUp;
                    move.FirstCard.FaceUp = move.LastCard.FaceUp;
                    // A negative ToIndex means no fixed slot, so end position and rotation stay
                    // zero. With a fixed index, the staged card now at ToIndex supplies the layout
                    // position, while the end rotation comes from LastCard rather than from the
                    // layout.
                    if (move.ToIndex >= 0)
                    {
                        move.Acceleration = target.GetCard((int)move.ToIndex, true).Position;
                        move.Centre = move.LastCard.Rotation;
                    }
                    else
                    {
                        move.Acceleration = Vector3.Zero;
                        move.Centre = Vector3.Zero;
                    }
                    move.FirstCard.FaceUp = savedFaceUp;
                }
                else
                {
                    // A move inside one group must keep its index and only changes pose. Its end
                    // position is where the layout already holds that card.
                    if (move.FromIndex != move.ToIndex)
                    {
                        global::Core.Log.Error(Resources.StringTable.Text158());
                        return false;
                    }
                    if (move.FromIndex < 0 || move.FromIndex >= source.CardCount())
                    {
                        global::Core.Log.Error(Resources.StringTable.Text159() + move.FromIndex.ToString() + Resources.StringTable.Text27() + source.CardCount().ToString() + Resources.StringTable.Text28());
                        return false;
                    }
                    move.Acceleration = source.GetCard((int)move.ToIndex, true).Position;
                    move.Centre = move.LastCard.Rotation;
                }
            }

            // Undoes the staging: one RemoveLast per cross-group move, matching the single card
            // each such move added, then the target is arranged again.
            for (int i = 0; i < category.MoveCount(); i++)
            {
                CardMove move = category.Moves[i];
                CardGroup target = move.TargetGroup;
                if (move == null || target == null)
                {
                    global::Core.Log.Error(Resources.StringTable.Text160());
                    return false;
                }
                if (!ReferenceEquals(move.TargetGroup, move.SourceGroup))
                {
                    target.RemoveLast();
                    target.Arrange((short)0, false, 0f, 0f, 0f, 0f, false);
                }
            }

            // Every move takes the first move's Threshold, the rate AdvanceDeal multiplies into
            // Speed, so all cards of the slot fly at the same pace. With a single move this loop
            // does nothing.
            for (int i = 1; i < category.MoveCount(); i++)
            {
                category.Moves[i].Threshold = category.Moves[0].Threshold;
            }
            return true;
        }

        /// <summary>
        /// Per-frame deal step. It starts moves one after another at DealRate, advances every card
        /// in flight, lands each card when its Speed reaches 1, and sets IsDone once all have
        /// landed. It needs State 1 and the end poses from PrepareMoves; any inconsistency logs and
        /// stops the slot.
        /// </summary>
        public void AdvanceDeal(int slot)
        {
            if (slot < 0 || slot >= 4)
            {
                global::Core.Log.Error(Resources.StringTable.Text129() + slot.ToString());
                return;
            }

            CardCategory category = Categories[slot];
            if (category.State != (sbyte)1)
            {
                global::Core.Log.Error(Resources.StringTable.Text161());
                StopSlot(slot, true);
                return;
            }
            if (category.NextMove < category.MoveCount())
            {
                // DealProgress grows by DealRate times the time step and host time scale, and move
                // n starts once the truncated progress exceeds n. Example: rate 8 and step 0.05
                // add 0.4 per frame, so progress runs 0.4, 0.8, 1.2 and move 0 starts on the third
                // frame; move 1 starts when progress first reaches 2 or more. A large step can
                // start several moves in one frame.
                category.DealProgress += this.DealRate * this.TimeSource.Get() * this.Host.TimeScale;
                while (category.NextMove < (int)category.DealProgress && category.NextMove < category.MoveCount())
                {
                    CardMove move = category.Moves[category.NextMove];
                    CardGroup source = move.SourceGroup;
                    CardGroup target = move.TargetGroup;
                    if (move == null || source == null || target == null)
                    {
                        global::Core.Log.Report((global::Core.Log.LogEntry)null);
                        return;
                    }
                    // Starting a move: direction 1 marks it in flight, IsComplete lets
                    // ApplyCardTransform draw it, Speed restarts at 0, and the card's current pose
                    // becomes the start of the interpolation.
                    move.MoveDirection = (sbyte)1;
                    move.IsComplete = true;
                    move.Speed = 0.0f;
                    move.Velocity = move.FirstCard.Position;
                    move.MaxBounds = move.FirstCard.Rotation;
                    if (!ReferenceEquals(move.SourceGroup, move.TargetGroup))
                    {
                        if (move.FromIndex < 0 || move.FromIndex >= source.CardCount())
                        {
                            global::Core.Log.Error(Resources.StringTable.Text154());
                            StopSlot(slot, true);
                            return;
                        }
                        // Only the top card of the source is actually removed, together with the
                        // NumCards count. A card lower down is hidden in place, so the indices of
                        // later moves from that source still point at the same cards.
                        if ((int)move.FromIndex == source.CardCount() - 1)
                        {
                            --source.Info.NumCards;
                            source.RemoveTop(true);
                        }
                        else
                        {
                            Card card = source.CardAt((int)move.FromIndex);
                            if (card == null)
                            {
                                global::Core.Log.Error(Resources.StringTable.Text162());
                                StopSlot(slot, true);
                                return;
                            }
                            card.Hidden = true;
                        }
                    }

                    // MinBounds and Offset hold end minus start for position and rotation, and
                    // ApplyPosition scales them by Speed. Example: start X 10 and end X 40 give
                    // MinBounds.X 30, so at Speed 0.5 the card sits at X 25.
                    move.ArcPoint = move.Velocity;
                    move.ArcStart = move.MaxBounds;
                    move.MinBounds.X = move.Acceleration.X - move.Velocity.X;
                    move.MinBounds.Y = move.Acceleration.Y - move.Velocity.Y;
                    move.MinBounds.Z = move.Acceleration.Z - move.Velocity.Z;
                    move.Offset.X = move.Centre.X - move.MaxBounds.X;
                    move.Offset.Y = move.Centre.Y - move.MaxBounds.Y;
                    move.Offset.Z = move.Centre.Z - move.MaxBounds.Z;
                    // The first frame is posed before the start event is raised. NextMove advances
                    // only after both, so the while condition then tests the next move.
                    this.ApplyPosition(slot, category.NextMove);
                    this.RaiseMove(move.RepeatCount, MoveKind.Move, move, true);
                    ++category.NextMove;
                }
            }
            // Second pass over all moves, including those started this frame. Each move in flight
            // gains time step times its Threshold times the time scale; below 1 it is re-posed,
            // and at 1 or more it lands.
            bool landed = false;
            for (int i = 0; i < category.MoveCount(); ++i)
            {
                CardMove move = category.Moves[i];
                CardGroup source = move.SourceGroup;
                CardGroup target = move.TargetGroup;
                if (move == null || source == null || target == null)
                {
                    global::Core.Log.Report((global::Core.Log.LogEntry)null);
                    StopSlot(slot, true);
                    return;
                }
                if ((int)move.MoveDirection == 1)
                {
                    move.Speed += this.TimeSource.Get() * move.Threshold * this.Host.TimeScale;
                    if (move.Speed < 1.0f)
                    {
                        this.ApplyPosition(slot, i);
                    }
                    else
                    {
                        // On landing, IsComplete false stops the flight drawing and the real card
                        // in the group takes over.
                        move.IsComplete = false;
                        if (!ReferenceEquals(move.SourceGroup, move.TargetGroup))
                        {
                            // Besides the end slot set up by PrepareMoves, a count one lower is
                            // also accepted. Example: ToIndex 5 passes with 4 or 5 cards in the
                            // target and fails with any other count, while ToIndex -1 skips the
                            // check. The ReferenceEquals part is always true in this branch.
                            if ((int)move.ToIndex != -1 && target.CardCount() != (int)move.ToIndex && (!ReferenceEquals(target, source) && target.CardCount() != (int)move.ToIndex - 1))
                            {
                                global::Core.Log.Error(Resources.StringTable.Text156());
                                StopSlot(slot, true);
                                return;
                            }
                            if (target.CardCount() >= target.Capacity())
                            {
                                global::Core.Log.Error(Resources.StringTable.Text157());
                                StopSlot(slot, true);
                                return;
                            }
                            move.FirstCard.FaceUp = move.LastCard.FaceUp;
                            target.Add(move.FirstCard, false, true, true);
                        }
                        else
                        {
                            // A same-group landing copies the final card state over the card at
                            // ToIndex instead of adding a card.
                            Card card = target.CardAt((int)move.ToIndex);
                            if (card == null)
                            {
                                global::Core.Log.Error(Resources.StringTable.Text163() + move.ToIndex.ToString() + Resources.StringTable.Text27() + target.CardCount().ToString() + Resources.StringTable.Text32());
                                StopSlot(slot, true);
                                return;
                            }
                            card.CopyFrom(ref move.LastCard, false, true, true);
                        }
                        this.RaiseMove(move.CurrentRepeat, MoveKind.Move, move, false);
                        // Direction 2 means landed. Such a move is never advanced again here, so
                        // each card lands once.
                        move.MoveDirection = (sbyte)2;
                        landed = true;
                    }
                }
            }
            // The completion scan runs only in frames where some card landed, so IsDone is set on
            // the frame of the last landing.
            if (!landed)
            {
                return;
            }
            bool allLanded = true;
            for (int i = 0; i < category.MoveCount(); ++i)
            {
                if (category.Moves[i].MoveDirection != 2)
                {
                    allLanded = false;
                    // Setting i to the count ends the scan at the first move that has not landed.
                    i = category.MoveCount();
                }
            }
            if (!allLanded)
            {
                return;
            }
            category.IsDone = true;
        }

        /// <summary>
        /// Collects all cards of a slot into the single target of its first move. The first call,
        /// when the first move is at direction 0, sets up every move at once; later calls advance
        /// them together. When the first move's Speed reaches 1, all cards are put into the target
        /// and NextMove is set to the move count. A missing move or target logs and stops the slot.
        /// </summary>
        public void RunCollect(int slot)
        {
            if (slot < 0 || slot >= 4)
            {
                global::Core.Log.Error(Resources.StringTable.Text129() + slot.ToString());
            }
            else
            {
                CardCategory category = Categories[slot];
                CardMove first = category.Moves[0];

                if (category.MoveCount() < 1)
                {
                    global::Core.Log.Error(Resources.StringTable.Text164());
                    StopSlot(slot, true);
                }
                else
                {
                    CardGroup target = category.Moves[0].TargetGroup;
                    if (target == null)
                    {
                        global::Core.Log.Report((global::Core.Log.LogEntry)null);
                        StopSlot(slot, true);
                    }
                    else
                    {
                        // Only the first move's direction decides between setup and progress, so
                        // the moves are handled as one group.
                        if ((int)first.MoveDirection == 0)
                        {
                            for (int index = 0; index < category.MoveCount(); ++index)
                            {
                                CardMove move = category.Moves[index];
                                move.MoveDirection = (sbyte)1;
                                move.Speed = 0.0f;
                            }
                            for (int index = 0; index < category.MoveCount(); ++index)
                            {
                                CardMove move = category.Moves[index];
                                move.Velocity = move.FirstCard.Position;
                                move.MaxBounds = move.FirstCard.Rotation;
                                move.ArcPoint = move.Velocity;
                                move.ArcStart = move.MaxBounds;
                            }
                            // Cards are removed from their sources by FromIndex before they are
                            // staged in the target.
                            for (int index = 0; index < category.MoveCount(); ++index)
                            {
                                CardMove move = category.Moves[index];
                                if (move.SourceGroup != null)
                                {
                                    move.SourceGroup.RemoveAt(move.FromIndex, true);
                                }
                            }
                            // Staging: each card is added to the target, and the newly added card
                            // takes origin, rotation and size from a move chosen by Order. With
                            // Order 1 the i-th added card copies from move i; otherwise the order
                            // is reversed, so with 3 moves the added cards copy from moves 2, 1
                            // and 0.
                            for (int index = 0; index < category.MoveCount(); ++index)
                            {
                                target.Add(category.Moves[index].FirstCard, false, true, true);
                                Card card = category.Order != (sbyte)1 ? category.Moves[category.MoveCount() - index - 1].FirstCard : category.Moves[index].FirstCard;
                                Card added = target.GetCard(target.CardCount() - 1, false);
                                if (added != null)
                                {
                                    added.Origin = card.Origin;
                                    added.Rotation = card.Rotation;
                                    added.Width = card.Width;
                                    added.Height = card.Height;
                                }
                            }
                            // Arranging with the staged cards lets the layout supply the end
                            // poses: move i takes the card i places from the end, so move 0 ends
                            // on the last card. With 3 moves in a target now holding 7, moves 0, 1
                            // and 2 read cards 6, 5 and 4.
                            target.Arrange((short)0, false, 0.0f, 0.0f, 0.0f, 0.0f, false);
                            for (int index = 0; index < category.MoveCount(); ++index)
                            {
                                CardMove move = category.Moves[index];
                                move.Acceleration = target.GetCard(target.CardCount() - index - 1, true).Position;
                                move.Centre = target.GetCard(target.CardCount() - index - 1, true).Rotation;
                            }
                            // The staged cards are removed again; they are added for real on
                            // landing.
                            for (int index = 0; index < category.MoveCount(); ++index)
                            {
                                target.RemoveLast();
                            }
                            // Same end-minus-start deltas as in AdvanceDeal. Every card starts in
                            // flight and drawable, and only the lead move raises the start event.
                            for (int index = 0; index < category.MoveCount(); ++index)
                            {
                                CardMove move = category.Moves[index];
                                move.MinBounds.X = move.Acceleration.X - move.Velocity.X;
                                move.MinBounds.Y = move.Acceleration.Y - move.Velocity.Y;
                                move.MinBounds.Z = move.Acceleration.Z - move.Velocity.Z;
                                move.Offset.X = move.Centre.X - move.MaxBounds.X;
                                move.Offset.Y = move.Centre.Y - move.MaxBounds.Y;
                                move.Offset.Z = move.Centre.Z - move.MaxBounds.Z;
                                move.MoveDirection = (sbyte)1;
                                move.IsComplete = true;
                                this.ApplyPosition(slot, index);
                            }
                            CardMove lead = category.Moves[0];
                            this.RaiseMove(lead.RepeatCount, MoveKind.Move, lead, true);
                        }
                        else
                        {
                            // Every move advances by its own Threshold, but only the first move's
                            // Speed decides when the group lands.
                            for (int index = 0; index < category.MoveCount(); ++index)
                            {
                                CardMove move = category.Moves[index];
                                move.Speed += this.TimeSource.Get() * move.Threshold * this.Host.TimeScale;
                            }
                            if (first.Speed < 1.0f)
                            {
                                for (int index = 0; index < category.MoveCount(); ++index)
                                    this.ApplyPosition(slot, index);
                            }
                            else
                            {
                                // Only the first move's IsComplete is cleared here.
                                first.IsComplete = false;
                                // Cards are added in Order: with Order 1 in move order, otherwise
                                // from the last move back to the first. Each card first takes its
                                // final position, depth, face, origin and rotation from LastCard.
                                for (int i = 0; i < category.MoveCount(); i++)
                                {
                                    CardMove move = (category.Order != (sbyte)1) ? category.Moves[category.MoveCount() - i - 1] : category.Moves[i];

                                    move.FirstCard.Position = move.LastCard.Position;
                                    move.FirstCard.Depth = move.LastCard.Depth;
                                    move.FirstCard.FaceUp = move.LastCard.FaceUp;
                                    move.FirstCard.Origin = move.LastCard.Origin;
                                    move.FirstCard.Rotation = move.LastCard.Rotation;
                                    move.FirstCard.Refresh();
                                    target.Add(move.FirstCard, true, true, true);
                                }
                                category.NextMove = category.MoveCount();
                                CardMove lead = category.Moves[0];
                                this.RaiseMove(lead.CurrentRepeat, MoveKind.Move, lead, false);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Per-frame flip step: each move turns card i of its source group in place, from
        /// FirstCard's pose to LastCard's. Direction 0 sets the move up and poses the first frame,
        /// 1 advances it, 2 copies the final state into the card and rearranges the group, and 3
        /// leaves it alone. While any move is at 0 or 1 the method returns early; otherwise the
        /// group layout is optionally restored and the slot is stopped.
        /// </summary>
        public void UpdateFlight(int slot)
        {
            if (slot < 0 || slot >= 4)
            {
                global::Core.Log.Error(string.Concat(Resources.StringTable.Text129(), slot.ToString()));
            }
            else
            {
                CardCategory category = Categories[slot];
                bool moving = false;
                for (int i = 0; i < category.MoveCount(); ++i)
                {
                    // Moves are read starting at NextMove, while the source card is taken at index
                    // i.
                    CardMove move = category.Moves[i + category.NextMove];
                    CardGroup source = move.SourceGroup;
                    if (move == null || source == null)
                    {
                        global::Core.Log.Report((global::Core.Log.LogEntry)null);
                        StopSlot(slot, true);
                        return;
                    }
                    else if (source.CardCount() <= 0)
                    {
                        global::Core.Log.Error(Resources.StringTable.Text165());
                        StopSlot(slot, true);
                        return;
                    }
                    else
                    {
                        if ((int)move.MoveDirection == 0)
                        {
                            move.Speed = 0.0f;
                            move.Velocity = move.FirstCard.Position;
                            move.MaxBounds = move.FirstCard.Rotation;
                            move.ArcPoint = move.Velocity;
                            move.ArcStart = move.MaxBounds;
                            // The end pose is LastCard's own position and rotation, not a layout
                            // position.
                            move.Acceleration = move.LastCard.Position;
                            move.Centre = move.LastCard.Rotation;
                            move.MinBounds.X = move.Acceleration.X - move.Velocity.X;
                            move.MinBounds.Y = move.Acceleration.Y - move.Velocity.Y;
                            move.MinBounds.Z = move.Acceleration.Z - move.Velocity.Z;
                            move.Offset.X = move.Centre.X - move.MaxBounds.X;
                            move.Offset.Y = move.Centre.Y - move.MaxBounds.Y;
                            move.Offset.Z = move.Centre.Z - move.MaxBounds.Z;
                            move.MoveDirection = (sbyte)1;
                            moving = true;
                            this.ApplyPosition(slot, i + category.NextMove);
                            Card card = source.GetCard(i);
                            Vector3? position = new Vector3?(move.ArcPoint);
                            Vector3? rotation = new Vector3?(move.ArcStart);
                            card.SetPose(ref position, ref rotation);
                            // The source card is marked Flipping only when the move changes its
                            // face.
                            if (move.LastCard.FaceUp != move.FirstCard.FaceUp)
                            {
                                source.GetCard(i).Flipping = true;
                            }
                            this.RaiseMove(move.RepeatCount, MoveKind.Flip, move, true);
                        }
                        else if ((int)move.MoveDirection == 1)
                        {
                            // The rate here is category.Speed, shared by all moves, not each
                            // move's Threshold.
                            move.Speed += this.TimeSource.Get() * category.Speed * this.Host.TimeScale;
                            if (move.Speed < 1.0f)
                            {
                                this.ApplyPosition(slot, i + category.NextMove);
                                Card card = source.GetCard(i);
                                Vector3? position = new Vector3?(move.ArcPoint);
                                Vector3? rotation = new Vector3?(move.ArcStart);
                                card.SetPose(ref position, ref rotation);
                            }
                            else
                            {
                                // Reaching 1 only switches to direction 2 without posing; the
                                // landing work runs on the next call.
                                move.MoveDirection = (sbyte)2;
                            }
                            // Only directions 0 and 1 keep the slot running. A move landing in
                            // this call (direction 2) does not, so once the last move lands the
                            // slot stops in the same call.
                            moving = true;
                        }
                        else if ((int)move.MoveDirection == 2)
                        {
                            // On landing, the flipped card of the source takes the final card state,
                            // and then the source is laid out again.
                            Card card = source.GetCard(i, true);
                            card.CopyFrom(ref move.LastCard, false, true, true);
                            source.Rearrange();
                            move.MoveDirection = (sbyte)3;
                            this.RaiseMove(move.CurrentRepeat, MoveKind.Flip, move, false);
                        }
                    }
                }
                if (moving)
                {
                    return;
                }
                // With RestoreLayout, the first move's source group is laid out again with the
                // category's layout mode and X, Y and Z values before the slot stops.
                if (category.MoveCount() > 0 && category.RestoreLayout)
                {
                    CardGroup group = category.Moves[0].SourceGroup;
                    if (group != null)
                    {
                        group.Arrange((short)0, category.LayoutMode, category.LayoutX, category.LayoutY, category.LayoutZ, false);
                    }
                }
                StopSlot(slot, true);
            }
        }

        /// <summary>
        /// Per-frame swap step for exactly two moves, Moves[0] and Moves[1], each within its
        /// SourceGroup. Each card travels from FromIndex toward LastCard's pose, and on landing the
        /// card at ToIndex receives FirstCard's state with LastCard's placement. The slot stops on
        /// the first call in which neither move is at direction 0, 1 or 2.
        /// </summary>
        public void StepTransfer(int slot)
        {
            if (slot < 0 || slot >= 4)
            {
                global::Core.Log.Error(string.Concat(Resources.StringTable.Text129(), slot.ToString()));
                return;
            }

            CardCategory category = this.Categories[slot];
            bool active = false;

            for (int i = 0; i < 2; i++)
            {
                CardMove move = category.Moves[i];
                CardGroup group = category.Moves[i].SourceGroup;

                if (group == null)
                {
                    global::Core.Log.Report((global::Core.Log.LogEntry)null);
                    StopSlot(slot, true);
                    return;
                }

                // Both cards are looked up on every call, whatever the move's state.
                Card card = group.CardAt((int)move.FromIndex);
                Card targetCard = group.GetCard((int)move.ToIndex, true);
                sbyte state = move.MoveDirection;

                if (state != 2)
                {
                    switch (state)
                    {
                        case 0:
                            {
                                move.Velocity = move.FirstCard.Position;
                                move.Acceleration = move.LastCard.Position;
                                move.MinBounds.X = move.Acceleration.X - move.Velocity.X;
                                move.MinBounds.Y = move.Acceleration.Y - move.Velocity.Y;
                                move.MinBounds.Z = move.Acceleration.Z - move.Velocity.Z;
                                move.MaxBounds = move.FirstCard.Rotation;
                                move.Centre = move.LastCard.Rotation;
                                move.Offset.X = move.Centre.X - move.MaxBounds.X;
                                move.Offset.Y = move.Centre.Y - move.MaxBounds.Y;
                                move.Offset.Z = move.Centre.Z - move.MaxBounds.Z;
                                move.ArcPoint = move.Velocity;
                                move.ArcStart = move.MaxBounds;
                                move.MoveDirection = 1;
                                move.Speed = 0f;
                                this.ApplyPosition(slot, i);
                                // The card at FromIndex is the one posed along the path each frame
                                // until the move reaches direction 2.
                                Card moving = card;
                                Vector3? position = new Vector3?(move.ArcPoint);
                                Vector3? rotation = new Vector3?(move.ArcStart);
                                moving.SetPose(ref position, ref rotation);
                                this.RaiseMove(move.RepeatCount, MoveKind.Swap, move, true);
                                active = true;
                                break;
                            }
                        case 1:
                            {
                                move.Speed += this.TimeSource.Get() * category.Speed * this.Host.TimeScale;
                                // As in the flip, reaching 1 only sets direction 2; the landing is
                                // done on the next call.
                                if (move.Speed >= 1f)
                                {
                                    move.MoveDirection = 2;
                                }
                                else
                                {
                                    this.ApplyPosition(slot, i);
                                    Card moving = card;
                                    Vector3? position = new Vector3?(move.ArcPoint);
                                    Vector3? rotation = new Vector3?(move.ArcStart);
                                    moving.SetPose(ref position, ref rotation);
                                }
                                active = true;
                                break;
                            }
                        default:
                            break;
                    }
                }
                else
                {
                    // Landing copies FirstCard into the card at ToIndex, then overwrites its
                    // depth, position, origin and rotation with LastCard's.
                    move.IsComplete = false;
                    targetCard.CopyFrom(ref move.FirstCard, false, true, true);
                    targetCard.Depth = move.LastCard.Depth;
                    targetCard.Position = move.LastCard.Position;
                    targetCard.Origin = move.LastCard.Origin;
                    targetCard.Rotation = move.LastCard.Rotation;
                    targetCard.Refresh();
                    this.RaiseMove(move.CurrentRepeat, MoveKind.Swap, move, false);
                    move.MoveDirection = 3;
                    // The landing call still counts as active, so StopSlot runs one call later,
                    // once both moves reached 3.
                    active = true;
                }
            }
            if (!active)
            {
                StopSlot(slot, true);
            }
        }

        /// <summary>
        /// Per-frame insert step: every move flies from its FirstCard's pose to LastCard's and is
        /// added to its target on landing. Once no move is active, the cards 0 to ToIndex of the
        /// first move's target are rotated and the slot is stopped.
        /// </summary>
        public void StepRelease(int slot)
        {
            if (slot < 0 || slot >= 4)
            {
                global::Core.Log.Error(Resources.StringTable.Text129() + slot.ToString());
            }
            else
            {
                // Get group
                CardCategory category = Categories[slot];

                if (category.MoveCount() < 1)
                {
                    global::Core.Log.Error(Resources.StringTable.Text164());
                    StopSlot(slot, true);
                }
                else
                {
                    bool active = false;

                    for (int i = 0; i < category.MoveCount(); i++)
                    {
                        CardMove move = category.Moves[i];
                        CardGroup source = move.SourceGroup;
                        CardGroup target = move.TargetGroup;
                        if (source == null || target == null)
                        {
                            global::Core.Log.Report((global::Core.Log.LogEntry)null);
                            StopSlot(slot, true);
                            return;
                        }

                        switch (move.MoveDirection)
                        {
                            case 0:
                                {
                                    move.MoveDirection = 1;
                                    move.Speed = 0f;

                                    // An empty source stops every slot through StopAll, not just
                                    // this one.
                                    if (source.CardCount() < 1)
                                    {
                                        global::Core.Log.Error(Resources.StringTable.Text166());
                                        StopAll(true);
                                        return;
                                    }
                                    else
                                    {
                                        move.Velocity = move.FirstCard.Position;
                                        move.MaxBounds = move.FirstCard.Rotation;
                                        move.ArcPoint = move.Velocity;
                                        move.ArcStart = move.MaxBounds;

                                        // Every move lowers the source's NumCards, but only move 0
                                        // removes the top card, and only move 0 raises the start
                                        // and end events.
                                        source.Info.NumCards--;
                                        if (i == 0)
                                        {
                                            source.RemoveTop(true);
                                        }

                                        move.Acceleration = move.LastCard.Position;
                                        move.Centre = move.LastCard.Rotation;
                                        move.MinBounds = move.Acceleration - move.Velocity;
                                        move.Offset = move.Centre - move.MaxBounds;
                                        move.MoveDirection = 1;
                                        move.IsComplete = true;
                                        this.ApplyPosition(slot, i);
                                        if (i == 0)
                                        {
                                            this.RaiseMove(move.RepeatCount, MoveKind.Insert, move, true);
                                        }
                                        active = true;
                                    }
                                    break;
                                }
                            default:
                                {
                                    // After the start the direction stays 1, so every later call
                                    // comes here, and Speed doubles as the landed marker.
                                    move.Speed += this.TimeSource.Get() * move.Threshold * this.Host.TimeScale;
                                    if (move.Speed < 1f)
                                    {
                                        this.ApplyPosition(slot, i);
                                        active = true;
                                    }
                                    else if (move.Speed < 10000f)
                                    {
                                        move.Speed = 10000f;
                                        move.IsComplete = false;
                                        move.FirstCard.FaceUp = move.LastCard.FaceUp;
                                        target.Add(move.FirstCard, false, false, false);
                                        CopyCardState(target.GetCard(target.CardCount() - 1, true), ref move.LastCard);
                                        if (i == 0)
                                        {
                                            this.RaiseMove(move.CurrentRepeat, MoveKind.Insert, move, false);
                                        }
                                        active = true;
                                    }
                                    break;
                                }
                        }
                    }

                    // The final step rotates cards 0 to ToIndex of the first move's target left by
                    // one. Card 0 is copied aside, each following card is copied one place down,
                    // and the saved card lands at ToIndex. Example: with ToIndex 2, [A, B, C, D]
                    // becomes [B, C, A, D]; ToIndex 0 leaves the order unchanged.
                    if (!active)
                    {
                        CardMove first = category.Moves[0];
                        CardGroup target = first.TargetGroup;

                        if (target != null && target.CardCount() > 0)
                        {
                            // The copy is needed because the shift overwrites card 0 before the
                            // saved values are written back.
                            Card saved = new Card(target.GetCard(0), false);
                            for (int i = 1; i <= first.ToIndex; i++)
                            {
                                Card previous = target.GetCard(i - 1);
                                Card next = target.GetCard(i);
                                previous.CopyFrom(ref next, false, true, true);
                            }
                            target.CardAt((int)first.ToIndex).CopyFrom(ref saved, false, true, true);
                            saved = null;
                        }
                        StopSlot(slot, true);
                    }
                }
            }
        }

        /// <summary>
        /// Calls OnStart once with the slot, then OnMove for every move with its index. The move
        /// entry is passed by reference, so a handler can replace what the array holds. A slot
        /// without moves logs and stops without calling either.
        /// </summary>
        public void InvokeCallbacks(int slot)
        {
            if (slot < 0 || slot >= 4)
            {
                global::Core.Log.Error(Resources.StringTable.Text129() + slot.ToString());
                return;
            }

            CardCategory category = this.Categories[slot];

            if (category.MoveCount() < 1)
            {
                global::Core.Log.Error(Resources.StringTable.Text167());
                this.StopSlot(slot, true);
            }
            else
            {
                if (category.OnStart != null)
                {
                    category.OnStart(slot);
                }

                if (category.OnMove != null)
                {
                    for (int i = 0; i < category.MoveCount(); i++)
                    {
                        category.OnMove(i, ref category.Moves[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Writes one move's interpolated pose for its current Speed, used as t from 0 at the start
        /// to 1 at the end; each value is base plus delta times t. Example: Velocity.X 10,
        /// MinBounds.X 30 and Speed 0.25 give ArcPoint.X 17.5. Only the slot is validated, so index
        /// must be a valid move.
        /// </summary>
        public void ApplyPosition(int slot, int index)
        {
            if (slot < 0 || slot >= 4)
            {
                global::Core.Log.Error(Resources.StringTable.Text129() + slot.ToString());
                return;
            }

            CardCategory category = this.Categories[slot];
            CardMove move = category.Moves[index];

            // EndRotation and ElapsedTime follow the same base-plus-delta-times-t rule from
            // StartPosition, StartRotation, StartAngle and Progress; ApplyCardTransform hands them
            // to the group.
            move.EndRotation.X = move.StartRotation.X * move.Speed + move.StartPosition.X;
            move.EndRotation.Y = move.StartRotation.Y * move.Speed + move.StartPosition.Y;
            move.EndRotation.Z = move.StartRotation.Z * move.Speed + move.StartPosition.Z;
            move.ElapsedTime = move.Progress * move.Speed + move.StartAngle;

            move.ArcPoint.X = move.MinBounds.X * move.Speed + move.Velocity.X;
            move.ArcPoint.Y = move.MinBounds.Y * move.Speed + move.Velocity.Y;
            move.ArcStart.X = move.Offset.X * move.Speed + move.MaxBounds.X;
            move.ArcStart.Y = move.Offset.Y * move.Speed + move.MaxBounds.Y;
            move.ArcStart.Z = move.Offset.Z * move.Speed + move.MaxBounds.Z;
            // A flip that keeps the face has neither turn nor lift: Z is interpolated in a
            // straight line and the face handling below is skipped.
            if (category.Kind == MoveKind.Flip && move.FirstCard.FaceUp == move.LastCard.FaceUp)
            {
                move.ArcPoint.Z = move.MinBounds.Z * move.Speed + move.Velocity.Z;
                return;
            }

            // The lift starts from the Z delta plus ArcHeight and is doubled below for
            // face-changing flips.
            float height = move.MinBounds.Z + this.ArcHeight;
            // With FlipDisabled an error is logged on every call, and the face turn and DrawMode
            // change are skipped, but the arc lift still applies.
            if (category.FlipDisabled)
            {
                global::Core.Log.Error(Resources.StringTable.Text168());
            }
            else
            {
                // Face-down to face-up replaces the interpolated Y rotation with a half turn: from
                // pi to 2 pi normally, and from pi to 0 when FlipReversed. At Speed 0.5 that gives
                // 1.5 pi or 0.5 pi.
                if (!move.FirstCard.FaceUp && move.LastCard.FaceUp)
                {
                    if (category.FlipReversed)
                    {
                        move.ArcStart.Y = -move.Speed * 3.1415927f + 3.1415927f;
                    }
                    else
                    {
                        move.ArcStart.Y = move.Speed * 3.1415927f + 3.1415927f;
                    }

                    if (category.Kind == MoveKind.Flip)
                    {
                        height *= 2f;
                    }
                }
                else if (move.FirstCard.FaceUp && !move.LastCard.FaceUp)
                {
                    // Face-up to face-down turns from 0 to -pi normally and from 0 to pi when
                    // reversed.
                    if (category.FlipReversed)
                    {
                        move.ArcStart.Y = move.Speed * 3.1415927f;
                    }
                    else
                    {
                        move.ArcStart.Y = -move.Speed * 3.1415927f;
                    }
                    if (category.Kind == MoveKind.Flip)
                    {
                        height *= 2f;
                    }
                }
                else if (!move.FirstCard.FaceUp || !move.LastCard.FaceUp)
                {
                    move.ArcStart.Y += 3.1415927f; // flip to show back
                }
                move.PivotCard.DrawMode = (short)1;
            }
            // An insert lifts only the lead card and the cards after the first move's ToIndex, and
            // at one fifth of the height; cards at or before that index slide flat.
            if (category.Kind == MoveKind.Insert)
            {
                if (index == 0)
                {
                    move.ArcPoint.Z = move.Velocity.Z + move.MinBounds.Z * move.Speed + (float)Math.Sin(move.Speed * 3.1415927f) * height * 0.2f;
                }
                else if (index > (int)category.Moves[0].ToIndex)
                {
                    move.ArcPoint.Z = move.Velocity.Z + move.MinBounds.Z * move.Speed + (float)Math.Sin(move.Speed * 3.1415927f) * height * 0.2f;
                }
                else
                {
                    move.ArcPoint.Z = move.Velocity.Z + move.MinBounds.Z * move.Speed;
                }
                return;
            }

            // All other kinds follow a full sine arc. sin(Speed times pi) is 0 at both ends and 1
            // halfway, so with a Z delta of 0 and ArcHeight 2 the card rises to 2 at Speed 0.5 (4
            // for a face-changing flip) and lands exactly on the end Z.
            move.ArcPoint.Z = move.Velocity.Z + move.MinBounds.Z * move.Speed + (float)Math.Sin(move.Speed * 3.1415927f) * height;
        }

        /// <summary>
        /// Draws one move while it is in flight; IsComplete is set at start and cleared on landing.
        /// The group gets EndRotation and ElapsedTime, the pivot card gets the pose from
        /// ApplyPosition, and DrawCard renders it. ArcEnd is passed as a third value only when its
        /// X or Y is non-zero; a non-zero Z alone does not count.
        /// </summary>
        public void ApplyCardTransform(CardCategory category, in CardMove move)
        {
            if (!move.IsComplete)
            {
                return;
            }
            category.Group.SetTransform(ref move.EndRotation, move.ElapsedTime);
            if (move.ArcEnd.X != 0f || move.ArcEnd.Y != 0f)
            {
                Card pivot = move.PivotCard;
                Vector3? position = new Vector3?(move.ArcPoint);
                Vector3? rotation = new Vector3?(move.ArcStart);
                Vector3? velocity = new Vector3?(move.ArcEnd);
                pivot.SetPose(ref position, ref rotation, ref velocity);
            }
            else
            {
                Card pivot = move.PivotCard;
                Vector3? position = new Vector3?(move.ArcPoint);
                Vector3? rotation = new Vector3?(move.ArcStart);
                pivot.SetPose(ref position, ref rotation);
            }
            this.DrawCard(category.Group, 0, ref move.PivotCard);
        }

        /// <summary>
        /// An out-of-range slot logs and reports no active sequence.
        /// </summary>
        public bool HasActiveSequence(int slot)
        {
            if (slot < 0 || slot >= 4)
            {
                global::Core.Log.Error(Resources.StringTable.Text129() + slot.ToString());
            }
            else
            {
                if (Categories[slot].Active != null)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Opens a card source. The list and base paths must be non-empty existing directories,
        /// extraPath must be null, and BuildActivePath prepares the active path. Only after all
        /// that is HasSource set and entries, slots and the card list loaded, in that order.
        /// </summary>
        public bool Open(string listPath, string basePath, string extraPath, string activePath)
        {
            if (listPath == null || global::App.Toolkit.StringUtil.IsEmpty(listPath))
            {
                global::Core.Log.Error(Resources.StringTable.Text172());
                return false;
            }
            if (!global::App.Toolkit.StorageFile.DirectoryExists(listPath, false))
            {
                global::Core.Log.Error(Resources.StringTable.Text173() + listPath + Resources.StringTable.Text174());
                return false;
            }
            // ListPath is stored before basePath is checked, so a later failure returns false with
            // ListPath already changed; BasePath is kept the same way.
            ListPath = listPath;

            if (basePath == null || global::App.Toolkit.StringUtil.IsEmpty(basePath))
            {
                global::Core.Log.Error(Resources.StringTable.Text175());
                return false;
            }
            if (!global::App.Toolkit.StorageFile.DirectoryExists(basePath, false))
            {
                global::Core.Log.Error(Resources.StringTable.Text176() + basePath + Resources.StringTable.Text174());
                return false;
            }
            BasePath = basePath;

            // Any non-null extraPath, even an empty one, makes Open fail.
            if (extraPath != null)
            {
                global::Core.Log.Error(Resources.StringTable.Text177());
                return false;
            }
            if (!this.BuildActivePath(activePath))
            {
                return false;
            }

            HasSource = true;
            ScanEntries();
            LoadSlots();
            LoadCardList();
            return true;
        }

        /// <summary>
        /// Requires path to be an existing directory and makes sure both subdirectories, path plus
        /// Text180 and path plus Text181, exist. It then sets ActiveFileName to the one chosen by
        /// IsAlternate: Text181 when set, Text180 otherwise.
        /// </summary>
        public bool BuildActivePath(string path)
        {
            if (path == null || global::App.Toolkit.StringUtil.IsEmpty(path))
            {
                global::Core.Log.Error(Resources.StringTable.Text178());
                return false;
            }
            if (!global::App.Toolkit.StorageFile.DirectoryExists(path, false))
            {
                global::Core.Log.Error(Resources.StringTable.Text179() + path + Resources.StringTable.Text174());
                return false;
            }

            // ActiveFileName serves as scratch for each directory to create and is rebuilt from
            // path each time; its final value is set at the end.
            ActiveFileName = path;
            if (!global::App.Toolkit.StorageFile.DirectoryExists(ActiveFileName, false))
            {
                global::App.Toolkit.StorageFile.CreateDirectory(ActiveFileName, true);
            }

            ActiveFileName += Resources.StringTable.Text180();
            if (!global::App.Toolkit.StorageFile.DirectoryExists(ActiveFileName, false))
            {
                global::App.Toolkit.StorageFile.CreateDirectory(ActiveFileName, true);
            }

            ActiveFileName = path;
            ActiveFileName += Resources.StringTable.Text181();
            if (!global::App.Toolkit.StorageFile.DirectoryExists(ActiveFileName, false))
            {
                global::App.Toolkit.StorageFile.CreateDirectory(ActiveFileName, true);
            }

            ActiveFileName = path;
            if (IsAlternate)
            {
                ActiveFileName += Resources.StringTable.Text181();
            }
            else
            {
                ActiveFileName += Resources.StringTable.Text180();
            }
            return true;
        }

        /// <summary>
        /// Without an opened source it logs and returns the Text29 string instead of
        /// ActiveFileName.
        /// </summary>
        public string GetActivePath()
        {
            if (!HasSource)
            {
                global::Core.Log.Error(Resources.StringTable.Text182());
                return Resources.StringTable.Text29();
            }
            return ActiveFileName;
        }
    }
}
