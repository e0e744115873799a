/*
 * Plays back a recorded solitaire game from a binary replay file by driving the live game core,
 * one recorded step at a time. StartReplay builds the file path, and LoadReplay first runs
 * ParseReplayData over the whole file, then fills hdr, the step list and one payload list per
 * action kind. StartReplay then swaps in the header's game options and calls StartPlayback, which
 * needs the dealt game's code and shuffle seed to match the header. After that, repeated
 * StepPlayback calls fade notes and run ExecuteNextAction, which waits out each step's delay and
 * then moves genclass.DragPosition or applies a move. NavigateMoves and SeekToMove restart the
 * game and run at top speed up to a target move, and StopReplay puts the saved options back. The
 * shared state is hdr, where a zero Seed means nothing is loaded, together with playbackState (0
 * idle, 1 stepping, 2 finished) and currentMove.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using App.Screens;
using App.Sessions;
using App.Toolkit;
using Core;
using Resources;
using Animator = Core.SpriteRenderer;

namespace App.Screens2
{
    public class ReplayController
    {
        public static readonly bool IsLoggingEnabled;
        public static readonly bool IsTraceEnabled;

        public const int PileCapacity = 128;
        public const int TextureSize = 512;
        public const int ViewWidth = 640;
        public const int NameLength = 64;
        public const int ThumbnailSize = 128;
        public const int PreviewSize = 128;
        /// <summary>
        /// Time a note stays fully shown before fading out. StepPlayback adds it to screen.NX and
        /// shrinks it at higher speed levels, so it is 5 × 0.85 = 4.25 at level 3 and 5 × 0.75 =
        /// 3.75 at level 4.
        /// </summary>
        public const double ShortDelay = 5d;
        public const double MediumDelay = 2d;
        /// <summary>
        /// Pause after the last step before a looping replay restarts. ExecuteNextAction sets
        /// restartTime to screen.NX plus this value, and StepPlayback restarts the game once
        /// screen.NX passes it while skipAnimations is set.
        /// </summary>
        public const double LongDelay = 3d;
        public const int ScrollStep = 30;
        public const float ZoomFactor = 2f;
        /// <summary>
        /// Divisor for CardLocation offsets. An OffsetX of 500 with dealer.hA at 80 becomes 500 ×
        /// 80 / 1000 = 40. StackMove scales divide by 100 instead.
        /// </summary>
        public const float ScaleBase = 1000f;
        public const int SpeedFast = 2;
        public const int SpeedMedium = 3;
        public const int SpeedSlow = 1;
        public const int SpeedNormal = 2;
        public const int SpeedStep = 4;
        /// <summary>
        /// Number of ActionKind values, 0 to 6. It sizes payloadSizes, and a MoveRecord.ActionType
        /// outside 0..6 makes a file invalid in both ParseReplayData and LoadReplay.
        /// </summary>
        private const int ActionKindCount = 7;
        /// <summary>
        /// Byte length of a ReplayHeader as ReadHeader consumes it:
        /// 4+4+32+3+1+64+128+5+3+4+4+4+2+1+61 = 320. ParseReplayData rejects a file when its
        /// running total after the header differs from this.
        /// </summary>
        public const int ExpectedScore = 320;

        /// <summary>
        /// Pile codes stored in CardLocation.Pile. Two codes name single piles, and each base
        /// starts a range whose offset from the base is the index into one group list of the
        /// current game. ResolveCardPosition decodes them.
        /// </summary>
        private const int StockPile = 1;
        private const int WastePile = 2;
        private const int TableauBase = 10;
        private const int FoundationBase = 40;
        private const int ReserveBase = 60;
        private const int CellBase = 150;
        private const int ExtraBase = 220;
        /// <summary>
        /// Codes 200 to 227 are still accepted and mapped onto the same list as ExtraBase, with a
        /// log line. Codes 220 to 227 are matched by the ExtraBase range first whenever that list
        /// is long enough.
        /// </summary>
        private const int LegacyBase = 200;
        /// <summary>
        /// Move counts skipped by NavigateMoves for directions ±1, ±2 and ±3.
        /// </summary>
        private const int MoveJump = 200;
        private const int MoveJumpLarge = 1000;
        private const int MoveJumpHuge = 5000;

        /// <summary>
        /// Payload byte length per action kind, indexed by MoveRecord.ActionType. A zero entry
        /// means the record has no payload, which is the case for None, Deal and Wait.
        /// </summary>
        private readonly short[] payloadSizes;
        private GameScreen screen;
        private GameController controller;
        private Solitaire.Core.GameCore genclass;
        private CardsCore.Cards cards;
        private Dealer dealer;
        /// <summary>
        /// Header of the loaded replay. A zero Seed means nothing is loaded, which is also the
        /// state ClearReplayData leaves, and most methods return early on it.
        /// </summary>
        private ReplayHeader hdr;
        /// <summary>
        /// One entry per file record, in file order. ItemIndex points into whichever of
        /// singleMoves, stackMoves, selectionMoves or notes matches the step's Kind.
        /// </summary>
        private List<ReplayStep> steps;
        private List<SingleMove> singleMoves;
        private List<StackMove> stackMoves;
        private List<SelectionMove> selectionMoves;
        private List<NoteLink> notes;
        /// <summary>
        /// Holds 0 when no playback runs, 1 while steps are being applied, and 2 after the end was
        /// reached but before a restart or EndPlayback.
        /// </summary>
        private sbyte playbackState;
        private bool paused;
        /// <summary>
        /// When set, a playback that finished (state 2) restarts itself from StepPlayback once
        /// restartTime has passed.
        /// </summary>
        private bool skipAnimations;
        private double restartTime;
        private int speedLevel;
        private int maxSpeedLevel;
        private double startTime;
        /// <summary>
        /// Value of screen.NX when the last step ran. ExecuteNextAction measures the wait before
        /// the next step from it, in hundredths.
        /// </summary>
        private double lastStepTime;
        /// <summary>
        /// Sum of the raw step delays divided by 100. GetCurrentNote passes it, times ten, to the
        /// score tracker.
        /// </summary>
        private double elapsedReplayTime;
        private bool historyReset;
        /// <summary>
        /// Index of the last executed step, or -1 before any step has run. The next step to run is
        /// currentMove + 1.
        /// </summary>
        private int currentMove;
        private TextSetting noteText;
        /// <summary>
        /// Zero means the hide time is not yet scheduled. StepPlayback sets it on its first call
        /// after a note appears.
        /// </summary>
        private double noteHideTime;
        /// <summary>
        /// Fade level of the shown note, kept between 0 and 1 by StepPlayback and used as draw
        /// alpha by DrawNoteBox.
        /// </summary>
        private float noteAlpha;
        private bool noteShortWait;
        /// <summary>
        /// Tracks a StartReplay/StopReplay session and its swapped options. This is separate from
        /// playbackState, which StartPlayback and CancelPlayback switch within a session.
        /// </summary>
        private bool isReplaying;
        private PlayState playState;
        /// <summary>
        /// Set while NavigateMoves or ReplayCurrentMove seek. It blocks re-entry, and ShowNote
        /// skips notes while it is set.
        /// </summary>
        private bool isNavigating;
        /// <summary>
        /// Autoplay level that StopReplay puts back. It is -1 when StartReplay found no game
        /// options, and then nothing is restored.
        /// </summary>
        private sbyte savedAutoplayLevel;
        private Engine.FloatHolder speedHolder;
        private string lastConfig;
        /// <summary>
        /// Mode of the running session. It picks the title format in ShowCurrentMove and is Invalid
        /// outside a session.
        /// </summary>
        private ReplayMode replayMode;
        /// <summary>
        /// Region used for notes. It starts as the full 640 × 480 area until SetDragSource derives
        /// it from the anchor box.
        /// </summary>
        private Viewport noteViewport;
        private StepHandler stepHandler;
        private Widget titleBox;
        private Widget anchorBox;
        private Vector2 margin;
        /// <summary>
        /// Deck and card options saved by StartReplay before the header's values replace them.
        /// StopReplay writes them back.
        /// </summary>
        private ViewSettings savedView;
        private readonly sbyte debugLevel;

        /// <summary>
        /// Note box rectangles. DrawNoteBox picks an entry by casting a value from the table to an
        /// index, so that value must be 0 to 4.
        /// </summary>
        private readonly Engine.Dimension[] noteBoxes = new Engine.Dimension[]
        {
            new Engine.Dimension(100f, 360f, 440f, 30f),
            new Engine.Dimension(0f, 360f, 640f, 40f),
            new Engine.Dimension(0f, 355f, 640f, 50f),
            new Engine.Dimension(70f, 360f, 500f, 30f),
            new Engine.Dimension(100f, 355f, 440f, 40f)
        };

        internal ReplayController(GameController par)
        {
            controller = par;
            Log.B(controller != null, StringTable.aec());

            screen = par.GetHost();
            Log.B((object)screen != null, StringTable.La());

            genclass = par.GetGameCore();
            Log.B(genclass != null, StringTable.aeD());

            cards = par.GetCards();
            Log.B(cards != null, StringTable.aed());

            dealer = par.GetDealer();
            Log.B(dealer != null, StringTable.aeM());

            // Only kinds 3 to 6 get a size; entries 0 to 2 stay zero, so those records are read
            // with no payload. The Read methods of these structs consume 6, 20, 8 and 64 bytes,
            // and LoadReplay hands each reader exactly payloadSizes bytes.
            payloadSizes = new short[ActionKindCount];
            payloadSizes[3] = (short)BinaryHelper.B(default(SingleMove));
            payloadSizes[4] = (short)BinaryHelper.B(default(StackMove));
            payloadSizes[5] = (short)BinaryHelper.B(default(SelectionMove));
            payloadSizes[6] = (short)BinaryHelper.B(default(NoteLink));

            hdr = default(ReplayHeader);

            steps = new List<ReplayStep>();
            singleMoves = new List<SingleMove>();
            stackMoves = new List<StackMove>();
            selectionMoves = new List<SelectionMove>();
            notes = new List<NoteLink>();

            // Default speed level 2, with a ceiling of 4. GetSpeedLabel keeps the level within
            // 1..maxSpeedLevel.
            speedLevel = 2;
            maxSpeedLevel = 4;
            currentMove = -1;
            playState = PlayState.Stopped;
            speedHolder = new Engine.FloatHolder(1f);
            replayMode = ReplayMode.Invalid;
            noteViewport = new Viewport(0, 0, ViewWidth, 480);
            margin = Vector2.Zero;
        }

        /// <summary>
        /// Attaches the text boxes that show the replayed game. The second box
        /// positions the note viewport.
        /// </summary>
        public void SetDragSource(Widget par, Widget anchor, float offsetX = 0f, float offsetY = 0f)
        {
            // Without an anchor the note viewport keeps its previous value, but the boxes and
            // offsets are still stored for later use.
            if (anchor != null)
            {
                Engine.Dimension dim = anchor.ai();
                dim = LayoutHelper.A(dim, offsetX, offsetY);

                // The value kept in center becomes the midpoint of the narrowed box, so it is read
                // before the width shrinks. For example, center 320, width 200 and a divisor of 2
                // give width 100 and X 270.
                float center = dim.bBL;
                dim.W /= screen.NO.RD;
                dim.X = center - dim.W / 2f;

                noteViewport = Animator.b(dim);
            }

            titleBox = par;
            anchorBox = anchor;
            margin.X = offsetX;
            margin.Y = offsetY;
        }

        public void SetStepHandler(StepHandler par)
        {
            stepHandler = par;
        }

        public bool StartReplay(ReplayRequest request, PlayState state, ReplayCallback onStarted)
        {
            // A second call during a running session is only logged. It carries on and replaces
            // the loaded replay.
            if (isReplaying)
            {
                Log.e(StringTable.aem());
            }

            if (!controller.GetTable(false).O() || !controller.GetTable(false).I().a())
            {
                Log.e(StringTable.aeN());
                return false;
            }

            // The path comes from BuildCardLabel with scale 0 and the suffix. LoadReplay validates
            // the whole file before it replaces hdr and the step lists, so a bad file leaves
            // nothing half-loaded from this path.
            if (!LoadReplay(BuildCardLabel(request.GameName, request.Mode, 0, true)))
            {
                Log.e(StringTable.aen());
                return false;
            }

            // A header whose game code differs from ExpectedName is logged but still played.
            if (!StringUtil.A(hdr.GetAuthor(), request.ExpectedName))
            {
                Log.e(StringTable.aeO() + hdr.GetAuthor() + StringTable.Text57() + request.ExpectedName + StringTable.aeo());
            }

            lastConfig = BuildCardLabel(request.GameName, request.Mode, 0, true);
            replayMode = request.Mode;

            // Slots are rebuilt and the game matching the header's code is selected before the
            // deal. StartPlayback later refuses a header whose code differs from the current
            // game's code.
            genclass.RebuildSlots(true);
            genclass.o(genclass.FindGameIndexByCode(GetGameName(), true));

            UserOptionsStore.GameOptions gameOpts = controller.GetUserProfile(false).GetCurrentGameOptions().GameOptions;
            if (gameOpts != null)
            {
                savedAutoplayLevel = gameOpts.AutoplayLevel;
            }
            else
            {
                savedAutoplayLevel = -1;
            }

            // A negative Level in the header leaves the user's autoplay level untouched.
            // StopReplay still restores the saved value, which then equals the current one.
            if (gameOpts != null && hdr.Level >= 0)
            {
                gameOpts.AutoplayLevel = hdr.Level;
            }

            // The three view options are saved into savedView and then replaced by the header's
            // LockFourCols, Speed and Pace. StopReplay reverses this.
            savedView.Lock = controller.GetDeckManager().Hv.LockFourCols;
            savedView.Align = controller.GetUserOptions(false).Misc.CardAlign;
            savedView.Spacing = controller.GetUserOptions(false).Misc.CardSpacing;

            controller.GetDeckManager().Hv.LockFourCols = (bool)hdr.LockFourCols;
            controller.GetUserOptions(false).Misc.CardAlign = hdr.Speed;
            controller.GetUserOptions(false).Misc.CardSpacing = hdr.Pace;

            controller.GetScreenManager(false).c().A(false, GetSeed(), false, genclass.CurrentGameIndex);

            if (onStarted != null)
            {
                onStarted();
            }

            // StartPlayback compares the freshly dealt shuffle seed with the header. Its result is
            // not used here, and isReplaying is set either way.
            StartPlayback(GetSeed(), false, true);
            isReplaying = true;
            playState = state;
            // isReplaying must be true before this call. Otherwise GetSpeedLabel would skip
            // ApplyPlaybackSpeed and the cards would keep the profile speed.
            ChangeSpeed(0);
            return true;
        }

        public PlayState GetPlayState(bool logErrors)
        {
            // Three separate conditions report Stopped: no playback running, no session, or a
            // session whose playState is Stopped. logErrors only silences the log for the first.
            if (playbackState == 0)
            {
                if (logErrors)
                {
                    Log.e(StringTable.aeP());
                }
                return PlayState.Stopped;
            }

            if (!isReplaying)
            {
                Log.e(StringTable.aep());
                return PlayState.Stopped;
            }

            if (playState == PlayState.Stopped)
            {
                Log.e(StringTable.aeQ());
                return PlayState.Stopped;
            }

            return playState;
        }

        /// <summary>
        /// Stops the replay and brings the game back to interactive mode.
        /// </summary>
        public void StopReplay()
        {
            if (!isReplaying)
            {
                Log.e(StringTable.aep());
                return;
            }

            // An unexpected playState is only logged; the restoration below still runs.
            if (playState != PlayState.Recording
                && playState != PlayState.Playing
                && playState != PlayState.Paused
                && playState != PlayState.Finished)
            {
                Log.e(StringTable.aeq() + playState.ToString());
            }

            controller.SetGameState(GameController.GameState.MainMenu);
            controller.UpdateCursorMode(false);
            titleBox = null;
            anchorBox = null;
            Vector2Extensions.Set(ref margin, 0f, 0f);

            UserOptionsStore.GameOptions gameOpts = controller.GetUserProfile(false).GetCurrentGameOptions().GameOptions;
            // Autoplay is restored only if StartReplay found game options. A saved value of -1
            // skips it.
            if (gameOpts != null && savedAutoplayLevel >= 0)
            {
                gameOpts.AutoplayLevel = savedAutoplayLevel;
            }

            controller.GetDeckManager().Hv.LockFourCols = savedView.Lock;
            controller.GetUserOptions(false).Misc.CardAlign = savedView.Align;
            controller.GetUserOptions(false).Misc.CardSpacing = savedView.Spacing;

            // The profile's own game speed is reapplied to the cards, replacing the speed that
            // ApplyPlaybackSpeed set.
            controller.GetUserProfile(false).ApplyGameSpeed();
            controller.GetCards().A(controller.GetUserProfile(false).GameSpeedHolder);

            // Clearing the mode and the step handler and rebuilding the game list hands game
            // selection back to the screen manager. playbackState and the loaded steps are left as
            // they are.
            lastConfig = null;
            replayMode = ReplayMode.Invalid;
            genclass.BuildGameList();
            genclass.o(controller.GetScreenManager(false).c().H());
            stepHandler = null;
            isReplaying = false;
            playState = PlayState.Stopped;
        }

        public bool IgnoreSeedRequest(uint seed)
        {
            Log.g(null);
            return false;
        }

        /// <summary>
        /// Returns the code of the replayed game.
        /// </summary>
        public string GetGameName()
        {
            // Returns the header's Author field, which the rest of the class compares with game
            // codes. Returns null when nothing is loaded.
            if (hdr.Seed == 0u)
            {
                Log.e(StringTable.aeR());
                return null;
            }

            return hdr.GetAuthor();
        }

        /// <summary>
        /// Returns the seed of the replayed game.
        /// </summary>
        public uint GetSeed()
        {
            // Returns SeedValue. In this class the Seed field is only tested against zero, as the
            // loaded marker.
            if (hdr.Seed == 0u)
            {
                Log.e(StringTable.aeR());
                return 0u;
            }

            return hdr.SeedValue;
        }

        public bool IsPlaybackBlocked(bool par)
        {
            Log.g(null);
            return false;
        }

        /// <summary>
        /// Moves the drag position onto the card that the location points at.
        /// </summary>
        public bool ResolveCardPosition(in CardLocation pos, bool silent, bool checkOnly = false)
        {
            CardsCore.CardGroup group = null;
            float forceX, forceY;

            // Each branch resolves one range of pile codes into a card group of the current game.
            // Example: code 43 selects entry 3 of the list behind FoundationBase when that list
            // holds at least 4 groups.
            if (pos.Pile == StockPile)
            {
                group = genclass.CurrentGame.BkE;
            }
            else if (pos.Pile == WastePile)
            {
                group = genclass.CurrentGame.Bke;
            }
            else if (pos.Pile >= FoundationBase && pos.Pile < FoundationBase + genclass.CurrentGame.BkH.A())
            {
                group = genclass.CurrentGame.BkH.a(pos.Pile - FoundationBase);
            }
            else if (pos.Pile >= TableauBase && pos.Pile < TableauBase + genclass.CurrentGame.Bkf.A())
            {
                group = genclass.CurrentGame.Bkf.a(pos.Pile - TableauBase);
            }
            else if (pos.Pile >= ReserveBase && pos.Pile < ReserveBase + genclass.CurrentGame.BkG.A())
            {
                group = genclass.CurrentGame.BkG.a(pos.Pile - ReserveBase);
            }
            else if (pos.Pile >= CellBase && pos.Pile < CellBase + genclass.CurrentGame.Bkg.A())
            {
                group = genclass.CurrentGame.Bkg.a(pos.Pile - CellBase);
            }
            else if (pos.Pile >= ExtraBase && pos.Pile < ExtraBase + genclass.CurrentGame.BkF.A())
            {
                group = genclass.CurrentGame.BkF.a(pos.Pile - ExtraBase);
            }
            else if (pos.Pile >= LegacyBase && pos.Pile < LegacyBase + 28)
            {
                Log.C(StringTable.aer() + pos.Pile.ToString() + StringTable.Text31() + hdr.GetAuthor());
                if (pos.Pile - LegacyBase < genclass.CurrentGame.BkF.A())
                {
                    group = genclass.CurrentGame.BkF.a(pos.Pile - LegacyBase);
                }
            }

            // An unknown or out-of-range pile code is logged even in silent mode.
            if (group == null)
            {
                Log.e(StringTable.aeS() + pos.Pile.ToString());
                return false;
            }

            // Index 255 addresses the pile itself and is valid only when the pile holds no cards.
            // Any other index must name an existing card, so with 5 cards indexes 0 to 4 pass
            // while 5 and 255 fail.
            if ((pos.Index == 255 && group.w.NumCards != 0)
                || (pos.Index < 255 && pos.Index >= group.w.NumCards))
            {
                // silent only suppresses the log. The method still returns false, and DragPosition
                // is not touched.
                if (!silent)
                {
                    if (debugLevel >= 1)
                    {
                        Log.e(StringTable.aes());
                    }
                    // Progress in the message is (currentMove + 1) × 100 / MoveCount, so step 49
                    // of 200 shows 25. LoadReplay rejects a MoveCount of zero.
                    Log.e(StringTable.aeT() + pos.Index.ToString()
                                   + StringTable.Text31() + group.w.NumCards.ToString()
                                   + StringTable.Text31() + currentMove.ToString()
                                   + StringTable.aet() + ((currentMove + 1) * 100 / hdr.MoveCount).ToString()
                                   + StringTable.aeU());
                    if (debugLevel >= 1)
                    {
                        Log.e(StringTable.aes());
                    }
                }

                return false;
            }

            // checkOnly stops after validation, so DragPosition is left unchanged.
            if (checkOnly)
            {
                return true;
            }

            forceX = pos.OffsetX;
            forceY = pos.OffsetY;
            // Recorded offsets are scaled by the dealer's current values, keeping them relative to
            // the present layout. For example, OffsetY 250 with dealer.ha at 60 gives 15.
            forceX = forceX * dealer.hA / ScaleBase;
            forceY = forceY * dealer.ha / ScaleBase;

            // Version 5 files are also shifted by dealer.hC and dealer.hc. Version 7, the only
            // other version ParseReplayData accepts, uses the pile or card position as it is.
            if (hdr.Version == 5f)
            {
                // Index 255 anchors the drag position at the group's position; any other index
                // anchors it at that card's offset within the group.
                if (pos.Index == 255)
                {
                    genclass.DragPosition.X = forceX + (group.w.Pos.X - dealer.hC);
                    genclass.DragPosition.Y = forceY + (group.w.Pos.Y + dealer.hc);
                }
                else
                {
                    CardsCore.Card cardAt = group.B((short)pos.Index);
                    genclass.DragPosition.X = forceX + (group.w.Pos.X + cardAt.bwa.X - dealer.hC);
                    genclass.DragPosition.Y = forceY + (group.w.Pos.Y + cardAt.bwa.Y + dealer.hc);
                }
            }
            else if (pos.Index == 255)
            {
                genclass.DragPosition.X = forceX + group.w.Pos.X;
                genclass.DragPosition.Y = forceY + group.w.Pos.Y;
            }
            else
            {
                CardsCore.Card cardAt = group.B((short)pos.Index);
                genclass.DragPosition.X = forceX + (group.w.Pos.X + cardAt.bwa.X);
                genclass.DragPosition.Y = forceY + (group.w.Pos.Y + cardAt.bwa.Y);
            }

            if (debugLevel >= 2)
            {
                Log.b(StringTable.aeu() + BoolConverter.B(silent)
                               + StringTable.aeV() + pos.Pile.ToString()
                               + StringTable.Text31() + pos.Index.ToString()
                               + StringTable.Text31() + pos.OffsetX.ToString()
                               + StringTable.Text31() + pos.OffsetY.ToString()
                               + StringTable.aev() + genclass.DragPosition.ToString());
            }

            return true;
        }

        public bool RequestHint(bool par)
        {
            Log.g(null);
            return false;
        }

        public void ApplySingleMove(SingleMove move)
        {
            // With silent set, a bad card index leaves DragPosition where it was and logs nothing.
            // An unknown pile code is still logged.
            ResolveCardPosition(in move.Location, true, false);
            // Z is cleared before the hovered group is looked up from the new position.
            genclass.DragPosition.Z = 0f;
            genclass.UpdateHoveredGroup(false);
        }

        public bool ApplyClickAction(sbyte type, bool playBackward, bool drag, bool drop, bool followUp)
        {
            Log.g(null);
            return false;
        }

        public void ApplyStackMove(in StackMove mpress)
        {
            // The origin is resolved, with logging, unless Flag4 is set without Flag1. In that
            // case DragPosition keeps what the previous step left.
            if (!(bool)mpress.Flag4 || (bool)mpress.Flag1)
            {
                ResolveCardPosition(in mpress.Origin, false, false);
                genclass.DragPosition.Z = 0f;
                genclass.UpdateHoveredGroup(false);
            }

            genclass.CurrentPlace = mpress.TargetX;
            genclass.SavedPlaceCode = mpress.TargetY;
            // These scales divide by 100 rather than ScaleBase, so ScaleX 150 with dealer.hA 80
            // gives 120.
            genclass.LayoutScale = mpress.ScaleX * dealer.hA / 100f;
            genclass.LayoutOffset = mpress.ScaleY * dealer.ha / 100f;

            genclass.A(mpress.Kind, (bool)mpress.Flag1, (bool)mpress.Flag2, (bool)mpress.Flag3, false, mpress, false, false);
        }

        public void ApplySelectionMove(in SelectionMove sel)
        {
            // Only the place fields and the selection data are applied; DragPosition is not moved
            // for this kind of step.
            genclass.CurrentPlace = sel.PosX;
            genclass.SavedPlaceCode = sel.PosY;

            genclass.A(sel.SourcePile, (bool)sel.FlagA, (bool)sel.FlagB, sel.Count, false, (object)null);
        }

        public bool TryLoadNote(ref NoteLink feedback, string text)
        {
            // An empty text clears both the record and the shown note, and counts as success.
            if (text == null || StringUtil.A(text))
            {
                feedback.SetNoteText(null);
                noteText = null;
                return true;
            }

            string phrase = LanguageManager.GetPhraseAlias(text)?.Value();
            // An unknown phrase returns false and leaves both the record and the current note
            // unchanged.
            if (phrase == null)
            {
                return false;
            }

            // A found phrase restarts the fade from alpha 0 with no hide time, so StepPlayback
            // schedules the hide on its next call.
            noteText = new TextSetting(phrase);
            noteHideTime = 0d;
            noteAlpha = 0f;
            noteShortWait = false;

            // The record stores the lookup key rather than the translated phrase, padded to
            // NameLength bytes.
            feedback.SetNoteText(text);
            return true;
        }

        public void ShowNote(in NoteLink feedback)
        {
            string input, phrase;

            NoteLink note = feedback;
            input = note.GetNoteText();
            // A note step with empty text clears any note on screen.
            if (StringUtil.A(input))
            {
                Log.e(StringTable.TX());
                noteText = null;
                return;
            }

            // While seeking, notes are skipped and the current note stays as it is.
            if (isNavigating)
            {
                return;
            }

            phrase = LanguageManager.GetPhraseAlias(input)?.Value();
            if (phrase == null)
            {
                // If the key is not found, one retry is made after replacing a substring in it,
                // and the replacement is logged. If that also fails, the note is dropped without
                // changing the current one.
                if (input.Contains(StringTable.aeW()))
                {
                    Log.d(StringTable.aew() + input);
                    input = input.Replace(StringTable.aeW(), StringTable.aeX());
                    phrase = LanguageManager.GetPhraseAlias(input)?.Value();
                }

                if (phrase == null)
                {
                    return;
                }
            }

            noteText = new TextSetting(phrase);
            noteHideTime = 0d;
            noteAlpha = 0f;
            noteShortWait = false;
        }

        public bool IsFileLoadBlocked(string path)
        {
            Log.g(null);
            return false;
        }

        public bool CanUndo()
        {
            Log.g(null);
            return false;
        }

        public bool CanRedo()
        {
            Log.g(null);
            return false;
        }

        public bool CanSave()
        {
            Log.g(null);
            return false;
        }

        public bool CanRestart()
        {
            Log.g(null);
            return false;
        }

        public bool CanAutoplayStep(bool playBackward)
        {
            Log.g(null);
            return false;
        }

        /// <summary>
        /// Checks that a replay file has a valid layout and returns the code of its game.
        /// </summary>
        public bool ParseReplayData(string path, out string gameCode)
        {
            long total = 0L;
            gameCode = null;

            StorageFile file = new StorageFile();
            if (!file.OpenTextReader(path, true))
            {
                return false;
            }

            ReplayHeader header = default(ReplayHeader);
            if (!ReplaySerializer.A<ReplayHeader>(file, ref header, ReplayHeader.ReadHeader))
            {
                Log.e(StringTable.aex());
                file.Close();
                return false;
            }

            total += BinaryHelper.B(header);
            if (total != ExpectedScore)
            {
                Log.e(StringTable.aeY() + total.ToString() + StringTable.aey() + ExpectedScore.ToString() + StringTable.Text32());
                file.Close();
                return false;
            }

            gameCode = header.GetAuthor();
            if (StringUtil.A(gameCode))
            {
                Log.e(StringTable.aeZ());
                file.Close();
                return false;
            }

            if (header.Version != 5f && header.Version != 7f)
            {
                Log.e(StringTable.aez() + header.Version.ToString() + StringTable.aFA());
                file.Close();
                return false;
            }

            for (int i = 0; i < header.MoveCount; i++)
            {
                MoveRecord record = default(MoveRecord);

                if (!ReplaySerializer.A<MoveRecord>(file, ref record, MoveRecord.ReadMoveRecord))
                {
                    Log.e(StringTable.aFa());
                    file.Close();
                    return false;
                }

                if (record.ActionType < 0 || record.ActionType >= ActionKindCount)
                {
                    file.Close();
                    Log.e(StringTable.aFB() + record.ActionType.ToString() + StringTable.Text34());
                    return false;
                }

                int recordSize = BinaryHelper.B(record);
                if (recordSize != 4)
                {
                    file.Close();
                    Log.e(StringTable.aFb() + recordSize.ToString() + StringTable.Text34());
                    return false;
                }

                total += recordSize;

                short payloadSize = payloadSizes[record.ActionType];
                if (payloadSize > 0)
                {
                    if (file.ReadBytes(payloadSize) == null)
                    {
                        Log.e(StringTable.aFC() + record.ToString());
                        file.Close();
                        return false;
                    }

                    total += payloadSize;
                }
            }

            file.Close();

            long? fileSize = StorageFile.GetFileSize(path, false);
            if (fileSize.HasValue && total != fileSize.Value)
            {
                Log.e(StringTable.aFc() + total.ToString() + StringTable.Text57() + StorageFile.GetFileSize(path, true).ToString()
                               + StringTable.Ee() + path + StringTable.Text174());
                return false;
            }

            return true;
        }

        /// <summary>
        /// Loads the header and all recorded steps of a replay file.
        /// </summary>
        public bool LoadReplay(string path)
        {
            string gameCode;
            if (!ParseReplayData(path, out gameCode))
            {
                return false;
            }

            ClearReplayData();

            StorageFile file = new StorageFile();
            if (!file.OpenTextReader(path, true))
            {
                return false;
            }

            hdr = default(ReplayHeader);
            if (!ReplaySerializer.A<ReplayHeader>(file, ref hdr, ReplayHeader.ReadHeader))
            {
                Log.e(StringTable.aex());
                ClearReplayData();
                return false;
            }

            if (StringUtil.A(hdr.GetAuthor()) || hdr.Version == 0f || hdr.MoveCount == 0)
            {
                Log.e(StringTable.aFD());
                file.Close();
                ClearReplayData();
                return false;
            }

            for (int i = 0; i < hdr.MoveCount; i++)
            {
                MoveRecord record = default(MoveRecord);

                if (!ReplaySerializer.A<MoveRecord>(file, ref record, MoveRecord.ReadMoveRecord))
                {
                    Log.e(StringTable.aFa());
                    file.Close();
                    ClearReplayData();
                    return false;
                }

                if (record.ActionType < 0 || record.ActionType >= ActionKindCount)
                {
                    file.Close();
                    Log.e(StringTable.aFB() + record.ActionType.ToString() + StringTable.Text34());
                    ClearReplayData();
                    return false;
                }

                ReplayStep step = new ReplayStep { Kind = (ActionKind)record.ActionType, Delay = record.ActionValue };

                short payloadSize = payloadSizes[record.ActionType];
                if (payloadSize > 0)
                {
                    byte[] payload = file.ReadBytes(payloadSize);
                    if (payload == null)
                    {
                        Log.e(StringTable.aFC() + record.ToString());
                        file.Close();
                        return false;
                    }

                    bool failed = false;
                    if (step.Kind == ActionKind.Single)
                    {
                        singleMoves.Add(ReplaySerializer.A<SingleMove>(payload, SingleMove.ReadSingleMove, out failed));
                        step.ItemIndex = singleMoves.Count - 1;
                    }
                    else if (step.Kind == ActionKind.Stack)
                    {
                        stackMoves.Add(ReplaySerializer.A<StackMove>(payload, StackMove.ReadStackMove, out failed));
                        step.ItemIndex = stackMoves.Count - 1;
                    }
                    else if (step.Kind == ActionKind.Select)
                    {
                        selectionMoves.Add(ReplaySerializer.A<SelectionMove>(payload, SelectionMove.ReadSelectionMove, out failed));
                        step.ItemIndex = selectionMoves.Count - 1;
                    }
                    else if (step.Kind == ActionKind.Note)
                    {
                        notes.Add(ReplaySerializer.A<NoteLink>(payload, NoteLink.ReadNoteLink, out failed));
                        step.ItemIndex = notes.Count - 1;
                    }
                    else
                    {
                        Log.e(StringTable.aFd() + step.Kind.ToString());
                        file.Close();
                        ClearReplayData();
                        return false;
                    }

                    if (failed)
                    {
                        Log.e(StringTable.aFE() + step.Kind.ToString() + StringTable.Text32());
                        file.Close();
                        ClearReplayData();
                        return false;
                    }
                }

                steps.Add(step);
            }

            file.Close();

            if (debugLevel >= 1)
            {
                Log.b(StringTable.aFe() + path + StringTable.aFF() + hdr.GetAuthor()
                               + StringTable.Text31() + hdr.SeedValue.ToString()
                               + StringTable.Text31() + hdr.Category.ToString()
                               + StringTable.Text78());
            }

            return true;
        }

        public string GetModeLabel(ReplayMode mode, sbyte scale)
        {
            // Only scale 0 maps modes to built-in asset folders, and Special does so only on
            // phone-family devices. Every other case, Custom included, uses a folder under the
            // documents path.
            if (scale == 0)
            {
                if (mode == ReplayMode.Default)
                {
                    return GameAssetPaths.PrefixedCommonPath;
                }
                if (mode == ReplayMode.Standard)
                {
                    return GameAssetPaths.PrefixedCardsPath;
                }
                if (App.Toolkit.DeviceProfile.IsPhoneFamily() && mode == ReplayMode.Special)
                {
                    return GameAssetPaths.PrefixedMiscPath;
                }
            }

            return SystemPaths.CombineWithDocuments(StringTable.fb(), StringTable.aFf(), true);
        }

        public string BuildSeedLabel(uint seed, sbyte scale)
        {
            // A nonzero scale is only logged; it does not change the label.
            if (scale != 0)
            {
                Log.g(null);
            }

            // The label joins the documents folder, the current game's name, the seed and the
            // suffix. It uses the current game index, not the loaded header.
            string label = SystemPaths.CombineWithDocuments(StringTable.fb(), StringTable.aFf(), true);
            label = label + StringTable.Text196() + genclass.GetGameName(genclass.CurrentGameIndex) + StringTable.gr() + seed.ToString();
            label += StringTable.aFG();
            return label;
        }

        public string BuildCardLabel(string gameName, ReplayMode mode, sbyte scale, bool withSuffix)
        {
            if (gameName == null || StringUtil.A(gameName))
            {
                Log.e(StringTable.zc());
                return null;
            }

            int pos = -1;
            // In Custom mode a name such as abc_2 is accepted when abc is a known game, and the
            // full name is then not checked.
            if (mode == ReplayMode.Custom)
            {
                pos = gameName.IndexOf('_');
                if (pos >= 0)
                {
                    string baseName = gameName.Substring(0, pos);
                    if (controller.GetGameCore().FindGameIndexByName(baseName) < 0)
                    {
                        return null;
                    }
                }
            }

            // Other names, and Custom names without an underscore, must be known game names
            // exactly as given.
            if (pos < 0 && controller.GetGameCore().FindGameIndexByName(gameName) < 0)
            {
                return null;
            }

            string prefix = GetModeLabel(mode, scale);
            if (prefix == null)
            {
                return null;
            }

            // The mode folder and the game name are joined with a separator, and the suffix is
            // appended only when withSuffix is true.
            string label = prefix + StringTable.Text196() + gameName;
            if (withSuffix)
            {
                label += StringTable.aFG();
            }

            return label;
        }

        public bool StartPlayback(uint seedExpected, bool clearFirst, bool resetHistory)
        {
            if (clearFirst)
            {
                ClearReplayData();
            }

            if (hdr.Seed == 0u)
            {
                Log.e(StringTable.aFg());
                return false;
            }

            // A playback already in state 1 is refused. Finished (2) and idle (0) states may start
            // again.
            if (playbackState == 1)
            {
                Log.e(StringTable.aFH());
                return false;
            }

            // The header's code must equal the code of the current game, so StartReplay or the
            // caller must select that game first.
            if (!StringUtil.A(hdr.GetAuthor(), genclass.GetGameCodeText(genclass.CurrentGameIndex)))
            {
                Log.e(StringTable.aFh() + hdr.GetAuthor() + StringTable.gz() + genclass.GetGameCodeText(genclass.CurrentGameIndex) + StringTable.Text38());
                return false;
            }

            // Both the header's SeedValue and the dealt game's shuffle seed must equal
            // seedExpected. The deal therefore has to happen before this call.
            if (hdr.SeedValue != seedExpected || genclass.CurrentGame.Bkd.ShuffleSeed != seedExpected)
            {
                Log.e(StringTable.aFI() + seedExpected.ToString()
                               + StringTable.Text31() + hdr.SeedValue.ToString()
                               + StringTable.Text31() + genclass.CurrentGame.Bkd.ShuffleSeed.ToString()
                               + StringTable.Text78());
                return false;
            }

            // Timing, progress and note state all reset, so the first step's delay is measured
            // from this moment.
            playbackState = 1;
            paused = false;
            startTime = screen.NX;
            lastStepTime = screen.NX;
            elapsedReplayTime = 0d;
            restartTime = 0d;
            historyReset = resetHistory;
            currentMove = -1;
            noteText = null;
            noteHideTime = 0d;
            noteAlpha = 0f;
            noteShortWait = false;

            controller.GetCursorController().d();

            // resetHistory clears the move history so that replayed moves start from an empty
            // history.
            if (resetHistory)
            {
                controller.GetMoveHistory().C();
            }

            if (debugLevel >= 1)
            {
                Log.b(StringTable.aFi());
            }

            return true;
        }

        public bool CancelPlayback()
        {
            if (!IsActive())
            {
                Log.e(StringTable.aeP());
                return false;
            }

            // Only stops stepping. The header and steps stay loaded, so StartPlayback can run them
            // again; EndPlayback clears them instead.
            playbackState = 0;
            return true;
        }

        public void RestartCurrentGame()
        {
            // ExecuteNextAction treats this flag as the end of play, so it must be false before
            // stepping resumes.
            genclass.CurrentGame.BkD = false;

            // The seed is read before CancelPlayback, and the header survives the cancel, so the
            // same deal is replayed.
            uint seed = GetSeed();
            CancelPlayback();
            StartPlayback(seed, false, true);
            // StepPlayback(true) tries the first step right away; it only runs if its delay allows
            // it at the current speed.
            StepPlayback(true);
            ChangeSpeed(0);
        }

        /// <summary>
        /// Returns 0 when nothing is loaded, when idle or paused, or when steps are missing.
        /// Returns 1 when a step ran or is still waiting, and 2 when ExecuteNextAction reached the
        /// end.
        /// </summary>
        public sbyte StepPlayback(bool waitForDelay = true)
        {
            if (hdr.Seed == 0u)
            {
                return 0;
            }

            if (TextSettingExtensions.HasContent(noteText))
            {
                // Higher speed levels shorten how long a note stays on screen by this factor.
                float textSlow = 1f;
                if (speedLevel == 3)
                {
                    textSlow = 0.85f;
                }
                else if (speedLevel == 4)
                {
                    textSlow = 0.75f;
                }
                else if (speedLevel == 5)
                {
                    textSlow = 0.5f;
                }
                else if (speedLevel >= 6)
                {
                    textSlow = 0.2f;
                }

                // The first call with a note schedules when it hides. Later calls fade it in until
                // that time, then fade it out.
                if (noteHideTime == 0d)
                {
                    if (!noteShortWait)
                    {
                        noteHideTime = screen.NX + ShortDelay * textSlow;
                    }
                    else
                    {
                        noteHideTime = screen.NX + MediumDelay * textSlow;
                    }
                }
                else if (screen.NX >= noteHideTime)
                {
                    // Alpha moves by 2 × screen.NY per call in both directions. Once it reaches 0
                    // the note is dropped.
                    noteAlpha -= 2f * screen.NY;
                    if (noteAlpha <= 0f)
                    {
                        noteAlpha = 0f;
                        noteText = null;
                        // The cursor change after a note fades is applied only when playback is
                        // not stepping.
                        if (playbackState != 1)
                        {
                            controller.GetCursorController().E();
                        }
                    }
                }
                else if (noteAlpha < 1f)
                {
                    noteAlpha += 2f * screen.NY;
                    if (noteAlpha > 1f)
                    {
                        noteAlpha = 1f;
                    }
                }
            }

            // When not stepping, a StepHandler takes over and reports 1. Failing that, a finished
            // playback with skipAnimations set loops once restartTime has passed.
            if (hdr.Seed == 0u || playbackState != 1)
            {
                if (stepHandler != null)
                {
                    stepHandler();
                    return 1;
                }

                if (skipAnimations && playbackState == 2)
                {
                    if (screen.NX > restartTime)
                    {
                        RestartCurrentGame();
                    }
                    return 1;
                }

                return 0;
            }

            if (paused)
            {
                return 0;
            }

            // Level 4 applies two steps per call. A step that waits or ends stops the batch, and
            // its result is returned.
            int howMany = 1;
            if (speedLevel == 4)
            {
                howMany = 2;
            }

            for (int i = 0; i < howMany; i++)
            {
                sbyte result = ExecuteNextAction(waitForDelay);
                if (result != 1)
                {
                    return result;
                }
            }

            return 1;
        }

        public sbyte ExecuteNextAction(bool waitForDelay)
        {
            int next = currentMove + 1;
            // Running past MoveCount, or the game core's end flag, ends playback with state 2 and
            // schedules a restart LongDelay later. While controller.GetMoveHistory().d() is true,
            // the end is held off and 1 is returned.
            if (next < 0 || next >= hdr.MoveCount || genclass.CurrentGame.BkD)
            {
                if (controller.GetMoveHistory().d())
                {
                    return 1;
                }

                if (genclass.CurrentGame.BkD)
                {
                    Log.b(StringTable.aFJ());
                }

                if (debugLevel >= 1)
                {
                    Log.b(StringTable.aFj());
                }

                // The cursor change is made at once only when no note is showing. Otherwise
                // StepPlayback makes it when the note fades.
                if (TextSettingExtensions.IsBlank(noteText))
                {
                    controller.GetCursorController().E();
                }

                restartTime = screen.NX + LongDelay;
                playbackState = 2;
                return 2;
            }

            // When fewer steps were loaded than MoveCount says, playback also finishes, but
            // returns 0 instead of 2.
            if (next >= steps.Count)
            {
                restartTime = screen.NX + LongDelay;
                playbackState = 2;
                return 0;
            }

            ReplayStep step = steps[next];

            // While controller.GetMoveHistory().d() is true, only Wait, Single and Note steps run.
            // Other kinds return 1 without advancing, so they are retried on later calls.
            if (controller.GetMoveHistory().d()
                && step.Kind != ActionKind.Wait
                && step.Kind != ActionKind.Single
                && step.Kind != ActionKind.Note)
            {
                return 1;
            }

            // The time since the last step, in hundredths of screen.NX units, to compare with the
            // recorded delay.
            int elapsed = (int)((screen.NX - lastStepTime) * 100d);
            ushort delay = step.Delay;
            // After the first eleven steps, delays above 60 are capped at 300 and compressed to
            // (delay − 60) / 3 + 60. So 150 becomes 90, and 300 or more becomes 140.
            if (delay > 60 && next > 10)
            {
                if (delay > 300)
                {
                    delay = 300;
                }

                delay -= 60;
                delay /= 3;
                delay += 60;
            }

            // Level 1 waits the full delay, level 2 two thirds and level 3 a third; level 4 does
            // not wait. Example: a delay of 90 waits 90, 60, 30 or 0 hundredths.
            if (waitForDelay)
            {
                if (speedLevel == 1 && elapsed < delay)
                {
                    return 1;
                }
                if (speedLevel == 2 && elapsed < delay * 2 / 3)
                {
                    return 1;
                }
                if (speedLevel == 3 && elapsed < delay / 3)
                {
                    return 1;
                }
            }

            switch (step.Kind)
            {
                // A Deal step deals the header's game and seed again, reapplies the speed and
                // refreshes the title box.
                case ActionKind.Deal:
                    if (debugLevel >= 1)
                    {
                        Log.b(StringTable.aFK() + hdr.GetAuthor() + StringTable.Text31() + hdr.SeedValue.ToString() + StringTable.Text78());
                    }

                    int gameIndex = genclass.FindGameIndexByCode(hdr.GetAuthor(), true);
                    controller.GetScreenManager(false).c().A(gameIndex, false, hdr.SeedValue);
                    ChangeSpeed(0);
                    ShowCurrentMove();
                    break;

                case ActionKind.Single:
                    // An item index outside its list is logged and the step counts as done without
                    // effect.
                    if (step.ItemIndex >= 0 && step.ItemIndex < singleMoves.Count)
                    {
                        ApplySingleMove(singleMoves[step.ItemIndex]);
                        break;
                    }
                    Log.e(StringTable.aFk() + step.ItemIndex.ToString() + StringTable.Text27() + singleMoves.Count.ToString() + StringTable.Text28());
                    break;

                case ActionKind.Stack:
                    if (step.ItemIndex >= 0 && step.ItemIndex < stackMoves.Count)
                    {
                        StackMove move = stackMoves[step.ItemIndex];
                        ApplyStackMove(in move);
                        break;
                    }
                    Log.e(StringTable.aFL() + step.ItemIndex.ToString() + StringTable.Text27() + stackMoves.Count.ToString() + StringTable.Text28());
                    break;

                case ActionKind.Note:
                    if (step.ItemIndex >= 0 && step.ItemIndex < notes.Count)
                    {
                        NoteLink note = notes[step.ItemIndex];
                        ShowNote(in note);
                        break;
                    }
                    Log.e(StringTable.aFl() + step.ItemIndex.ToString() + StringTable.Text27() + notes.Count.ToString() + StringTable.Text28());
                    break;

                // A Wait step only consumes its delay.
                case ActionKind.Wait:
                    break;

                case ActionKind.Select:
                    ApplySelectionMove(selectionMoves[step.ItemIndex]);
                    break;

                default:
                    Log.e(StringTable.aFM() + step.Kind.ToString());
                    break;
            }

            // Progress time adds the raw delay, not the compressed one, so 150 adds 1.5 whatever
            // the speed.
            elapsedReplayTime += step.Delay / 100d;
            // currentMove and lastStepTime advance after every step that reaches the switch, Wait
            // steps included.
            currentMove++;
            lastStepTime = screen.NX;
            return 1;
        }

        public void SetViewport()
        {
            if (App.Toolkit.DeviceProfile.IsDefaultMode())
            {
                screen.No.a(ref noteViewport);
                return;
            }

            screen.No.B(ref noteViewport);
        }

        public void EndScene()
        {
            screen.No.ar();
        }

        public void RedrawDragSource()
        {
            // Re-runs SetDragSource with the stored boxes and offsets, so the note viewport is
            // recomputed from the anchor's current dimensions. Nothing happens without an anchor.
            if (anchorBox != null)
            {
                SetDragSource(titleBox, anchorBox, margin.X, margin.Y);
            }
        }

        /// <summary>
        /// Shows the name of the replayed game in the attached text box.
        /// </summary>
        public void ShowCurrentMove()
        {
            if (titleBox == null)
            {
                return;
            }

            if (hdr.Seed == 0u)
            {
                return;
            }

            int gameIndex = genclass.FindGameIndexByCode(hdr.GetAuthor(), true);

            // Default mode wraps the localized game name in a formatted phrase; the other modes
            // show the plain name through another call.
            if (replayMode == ReplayMode.Default)
            {
                string title = LanguageManager.FormatPhrase(StringTable.aFm(), genclass.GetLocalizedGameName(gameIndex));
                titleBox.B(title);
                return;
            }

            titleBox.A(genclass.GetLocalizedGameName(gameIndex));
        }

        public void DrawSelectionHighlight()
        {
            if (hdr.Seed == 0u)
            {
                return;
            }

            // The highlight is drawn only while stepping, only for header Category 87 or 77, and
            // at the current DragPosition.
            if (playbackState == 1)
            {
                if (hdr.Category == 87 || hdr.Category == 77)
                {
                    if (controller.GetCursorController().aGk.g())
                    {
                        screen.No.k();

                        float halfWidth = 2.5f;
                        float height = 1.7f;
                        Vector3 rotation = new Vector3(0f, 0f, 1.8849558f);

                        // The calls guarded by IsDefaultMode come as a pair around the drawing and
                        // must stay matched.
                        if (App.Toolkit.DeviceProfile.IsDefaultMode())
                        {
                            screen.No.u();
                        }

                        screen.No.A(ref genclass.DragPosition, ref rotation);
                        controller.GetCursorController().aGk.A(1f, 1f, 1f, 1f);
                        controller.GetCursorController().aGk.B(-halfWidth, -height / 2f, halfWidth, height);
                        controller.GetCursorController().aGk.A(0f, 0.5f, 0.5f, 0.75f, true);
                        screen.No.aO();

                        if (App.Toolkit.DeviceProfile.IsDefaultMode())
                        {
                            screen.No.U();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Draws the current note in its box on the table.
        /// </summary>
        public void DrawNoteBox()
        {
            if (hdr.Seed == 0u)
            {
                return;
            }

            if (TextSettingExtensions.HasContent(noteText))
            {
                screen.No.L();

                // restoreClip keeps the value returned before drawing; the matching call at the
                // end runs only when it was true.
                bool restoreClip = screen.No.g(true);

                // The table's value picks one of the five noteBoxes entries and must stay within 0
                // to 4.
                ref Engine.Dimension dim = ref noteBoxes[(int)controller.GetTable(false).B()];

                screen.No.k();
                controller.GetCursorController().A(ref dim, noteAlpha);
                screen.No.L();

                controller.GetEngineConfig().a((sbyte)1);
                // Text alpha is 80 percent of the note fade, so a fully faded-in note draws its
                // text at 0.8.
                controller.GetEngineConfig().A(1f, 1f, 1f, noteAlpha * 0.8f);

                controller.GetCursorController().A(noteText, dim.W - 10f);
                // Text is placed at x 320, half of ViewWidth, and at the box's vertical middle.
                // For a box at Y 355 with height 50 that is 380.
                controller.GetEngineConfig().A(320f, dim.Y + dim.H / 2f, noteText, false);
                controller.GetEngineConfig().h();

                if (restoreClip)
                {
                    screen.No.ak();
                }
                screen.No.k();
            }
        }

        public bool IsPaused()
        {
            Log.g(null);
            return false;
        }

        public bool IsActive()
        {
            return playbackState != 0;
        }

        public bool I() { return IsActive(); }

        public sbyte i() { return GetPlaybackState(); }

        public bool IsBusy() { return IsNavigating(); }

        public sbyte GetPlaybackState()
        {
            return playbackState;
        }

        public bool TogglePause()
        {
            // Pausing is refused only when no playback exists. A finished playback can still
            // toggle the flag.
            if (playbackState == 0)
            {
                return false;
            }

            paused = !paused;
            return true;
        }

        public bool CanFastForward()
        {
            return paused;
        }

        public void SetSkipAnimations(bool par)
        {
            skipAnimations = par;
        }

        public bool GetSkipAnimations()
        {
            return skipAnimations;
        }

        public int GetSpeedLevel()
        {
            return speedLevel;
        }

        public int GetMaxSpeedLevel()
        {
            return maxSpeedLevel;
        }

        public int ChangeSpeed(sbyte step)
        {
            return GetSpeedLabel(speedLevel + step);
        }

        public int GetSpeedLabel(int level)
        {
            // A negative result resets to level 2 rather than clamping. For example,
            // ChangeSpeed(-3) at level 2 gives 2, while a result of 0 becomes 1.
            if (level < 0)
            {
                level = 2;
            }

            speedLevel = level;

            if (speedLevel < 1)
            {
                speedLevel = 1;
            }

            // Levels above maxSpeedLevel are capped, so ChangeSpeed(1) at level 4 stays at 4.
            if (speedLevel > maxSpeedLevel)
            {
                speedLevel = maxSpeedLevel;
            }

            // Outside a session only the level is stored; the cards keep their current speed.
            if (isReplaying)
            {
                ApplyPlaybackSpeed();
            }

            return speedLevel;
        }

        private void ApplyPlaybackSpeed()
        {
            controller.GetUserProfile(false).ApplyGameSpeed();
            // The replay speed always starts from the profile's game speed, so repeated calls do
            // not compound.
            speedHolder.A(controller.GetUserProfile(false).GameSpeedHolder.A());

            // Level 4 multiplies the profile value by 1.5, so 2 becomes 3, on top of running two
            // steps per StepPlayback call.
            if (speedLevel == 4)
            {
                Engine.FloatHolder holder = speedHolder;
                holder.A(holder.A() * 1.5f);
            }

            controller.GetCards().A(speedHolder);
        }

        public TextSetting GetCurrentNote()
        {
            if (!IsActive())
            {
                return null;
            }

            // Progress time is passed in tenths, so 12.34 becomes 123.
            return controller.GetScoreTracker().A((int)(elapsedReplayTime * 10d), false);
        }

        /// <summary>
        /// Restarts the replay and runs it at full speed until the given move is reached.
        /// </summary>
        public void SeekToMove(int target, int? tickBytes)
        {
            // The old level is kept so that the seek can run at maxSpeedLevel, where
            // ExecuteNextAction skips delays.
            int oldSpeed = speedLevel;
            GetSpeedLabel(maxSpeedLevel);
            RestartCurrentGame();

            // Seeking stops after 15 seconds of wall-clock time even if the target is not reached.
            DateTime until = DateTime.Now.AddSeconds(15d);
            while (DateTime.Now < until && currentMove < target)
            {
                if (tickBytes.HasValue)
                {
                    ((global::Core.DeviceProfile)screen).A(tickBytes.Value);
                }
                // Nothing in the loop changes currentMove directly. The loop ends only when calls
                // made through genclass.bp() move playback forward or the time limit passes.
                genclass.bp();
            }

            GetSpeedLabel(oldSpeed);

            // A seek that times out is logged, and playback stays wherever it got to.
            if (currentMove < target)
            {
                Log.e(StringTable.aFN() + target.ToString());
            }
        }

        public bool NavigateMoves(int direction, int? tickBytes = null)
        {
            if (playbackState == 0)
            {
                return false;
            }

            // isNavigating blocks nested seeks and, through ShowNote, suppresses notes until the
            // jump is done.
            if (isNavigating)
            {
                return false;
            }
            isNavigating = true;

            // Backward jumps restart from the beginning when the jump would go below zero. At move
            // 350, direction -1 seeks to 150; at move 120 it restarts.
            if (direction == -3)
            {
                if (currentMove < MoveJumpHuge)
                {
                    RestartCurrentGame();
                }
                else
                {
                    SeekToMove(currentMove - MoveJumpHuge, tickBytes);
                }
            }
            else if (direction == -2)
            {
                if (currentMove < MoveJumpLarge)
                {
                    RestartCurrentGame();
                }
                else
                {
                    SeekToMove(currentMove - MoveJumpLarge, tickBytes);
                }
            }
            else if (direction == -1)
            {
                if (currentMove < MoveJump)
                {
                    RestartCurrentGame();
                }
                else
                {
                    SeekToMove(currentMove - MoveJump, tickBytes);
                }
            }
            else if (direction == 1)
            {
                // Forward jumps clamp to the last step. With 1000 moves at move 900, direction 1
                // seeks to 999 because 900 ≥ 1000 − 200.
                if (currentMove >= GetMoveCount() - MoveJump)
                {
                    SeekToMove(GetMoveCount() - 1, tickBytes);
                }
                else
                {
                    SeekToMove(currentMove + MoveJump, tickBytes);
                }
            }
            else if (direction == 2)
            {
                if (currentMove >= GetMoveCount() - MoveJumpLarge)
                {
                    SeekToMove(GetMoveCount() - 1, tickBytes);
                }
                else
                {
                    SeekToMove(currentMove + MoveJumpLarge, tickBytes);
                }
            }
            else if (direction == 3)
            {
                if (currentMove >= GetMoveCount() - MoveJumpHuge)
                {
                    SeekToMove(GetMoveCount() - 1, tickBytes);
                }
                else
                {
                    SeekToMove(currentMove + MoveJumpHuge, tickBytes);
                }
            }
            else if (direction == 4)
            {
                // Direction 4 goes straight to the last step. Any other direction does nothing but
                // still returns true.
                SeekToMove(GetMoveCount() - 1, tickBytes);
            }

            isNavigating = false;
            return true;
        }

        public bool IsNavigating()
        {
            return isNavigating;
        }

        public void ReplayCurrentMove()
        {
            if (!App.Toolkit.DeviceProfile.IsPhoneFamily())
            {
                return;
            }

            if (playbackState == 0)
            {
                return;
            }

            if (isNavigating)
            {
                return;
            }
            isNavigating = true;
            // Replays from the start up to the current move, so the board is rebuilt at the same
            // point. This runs only on phone-family devices.
            SeekToMove(currentMove, default(int?));
            isNavigating = false;
        }

        public void OnResize(float width, float height, bool force)
        {
            IsActive();
        }

        public void OnSpeedChanged(sbyte what, bool useOrBreak, bool skipToggle)
        {
            IsActive();
        }

        public int GetCurrentMoveIndex()
        {
            return currentMove;
        }

        public int GetMoveCount()
        {
            // Returns 0 and logs when nothing is loaded; otherwise returns the header's count.
            if (hdr.Seed == 0u)
            {
                Log.e(StringTable.aFn());
                return 0;
            }

            return hdr.MoveCount;
        }

        public void ClearReplayData()
        {
            steps.Clear();
            singleMoves.Clear();
            stackMoves.Clear();
            selectionMoves.Clear();
            notes.Clear();
            // Resetting hdr sets Seed to zero, which marks the replay as unloaded for the whole
            // class.
            hdr = default(ReplayHeader);
        }

        public bool CanCancel()
        {
            Log.g(null);
            return false;
        }

        public void EndPlayback(bool par)
        {
            stepHandler = null;

            // Clearing the handler first means StepPlayback cannot call it after playback ends.
            controller.GetScreenManager(false).i().E();

            if (debugLevel >= 1)
            {
                Log.b(StringTable.aFO() + par.ToString() + StringTable.Text32());
            }

            // Stops stepping and drops the loaded steps, unlike CancelPlayback, which keeps them.
            playbackState = 0;
            ClearReplayData();
        }

        public class ReplayRequest
        {
            public string GameName;
            public ReplayMode Mode;
            /// <summary>
            /// Compared with the header's game code by StartReplay; a mismatch is only logged.
            /// </summary>
            public string ExpectedName;
            public string Note;
            public long? MaxScore;
        }

        /// <summary>
        /// Position of a card on the table, 6 bytes on disk. Pile uses the pile codes decoded by
        /// ResolveCardPosition.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CardLocation
        {
            public byte Pile;
            /// <summary>
            /// 255 addresses the pile itself and is only valid for an empty pile; other values
            /// index a card in the pile.
            /// </summary>
            public byte Index;
            /// <summary>
            /// Offsets are multiplied by the dealer's scale and divided by ScaleBase when replayed.
            /// </summary>
            public short OffsetX;
            public short OffsetY;

            public override string ToString()
            {
                return Pile.ToString() + StringTable.EO() + Index.ToString() + StringTable.Text27()
                       + OffsetX.ToString() + StringTable.Text31()
                       + OffsetY.ToString() + StringTable.Text28();
            }

            public static bool ReadCardLocation(ReplaySerializer.RecordReader input, ref CardLocation parsing)
            {
                // Fields are read in declaration order, 1+1+2+2 bytes.
                parsing.Pile = input.A();
                parsing.Index = input.A();
                parsing.OffsetX = input.C();
                parsing.OffsetY = input.C();
                return true;
            }
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct SingleMove
        {
            public CardLocation Location;

            public static bool ReadSingleMove(ReplaySerializer.RecordReader input, ref SingleMove parsing)
            {
                CardLocation.ReadCardLocation(input, ref parsing.Location);
                return true;
            }
        }

        /// <summary>
        /// Payload of a Stack step, 1+4+1+6+8 = 20 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct StackMove
        {
            public sbyte Kind;
            public Engine.BoolOneByte Flag1;
            public Engine.BoolOneByte Flag2;
            public Engine.BoolOneByte Flag3;
            /// <summary>
            /// When Flag4 is set and Flag1 is not, ApplyStackMove skips resolving Origin.
            /// </summary>
            public Engine.BoolOneByte Flag4;
            public sbyte Extra;
            public CardLocation Origin;
            public short TargetX;
            public short TargetY;
            /// <summary>
            /// Divided by 100 and multiplied by dealer.hA or dealer.ha to give the layout scale and
            /// offset.
            /// </summary>
            public short ScaleX;
            public short ScaleY;

            public static bool ReadStackMove(ReplaySerializer.RecordReader input, ref StackMove parsing)
            {
                parsing.Kind = input.a();
                parsing.Flag1 = (Engine.BoolOneByte)input.A();
                parsing.Flag2 = (Engine.BoolOneByte)input.A();
                parsing.Flag3 = (Engine.BoolOneByte)input.A();
                parsing.Flag4 = (Engine.BoolOneByte)input.A();
                parsing.Extra = input.a();
                CardLocation.ReadCardLocation(input, ref parsing.Origin);
                parsing.TargetX = input.C();
                parsing.TargetY = input.C();
                parsing.ScaleX = input.C();
                parsing.ScaleY = input.C();
                return true;
            }
        }

        /// <summary>
        /// Payload of a Select step, 8 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct SelectionMove
        {
            public sbyte SourcePile;
            public Engine.BoolOneByte FlagA;
            public Engine.BoolOneByte FlagB;
            public byte Count;
            public short PosX;
            public short PosY;

            public static bool ReadSelectionMove(ReplaySerializer.RecordReader input, ref SelectionMove parsing)
            {
                parsing.SourcePile = input.a();
                parsing.FlagA = (Engine.BoolOneByte)input.A();
                parsing.FlagB = (Engine.BoolOneByte)input.A();
                parsing.Count = input.A();
                parsing.PosX = input.C();
                parsing.PosY = input.C();
                return true;
            }
        }

        /// <summary>
        /// Payload of a Note step: the lookup key for a language phrase, in a fixed 64-byte field.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct NoteLink
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
            public byte[] NoteBytes;

            public string GetNoteText()
            {
                return BinaryHelper.B(NoteBytes);
            }

            public void SetNoteText(string text)
            {
                NoteBytes = BinaryHelper.A(text, NameLength, true);
            }

            public static bool ReadNoteLink(ReplaySerializer.RecordReader input, ref NoteLink parsing)
            {
                // Exactly NameLength bytes are read, matching payloadSizes for this kind.
                parsing.NoteBytes = input.A(NameLength);
                return true;
            }
        }

        /// <summary>
        /// Per-step record of 1+1+2 = 4 bytes; ParseReplayData rejects any other size.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct MoveRecord
        {
            /// <summary>
            /// Indexes payloadSizes and becomes ReplayStep.Kind; it must be within 0 to 6.
            /// </summary>
            public sbyte ActionType;
            public sbyte ActionSub;
            /// <summary>
            /// Becomes ReplayStep.Delay, in hundredths as measured by ExecuteNextAction.
            /// </summary>
            public ushort ActionValue;

            public static bool ReadMoveRecord(ReplaySerializer.RecordReader input, ref MoveRecord parsing)
            {
                parsing.ActionType = input.a();
                parsing.ActionSub = input.a();
                parsing.ActionValue = input.c();
                return true;
            }
        }

        /// <summary>
        /// File header of 320 bytes, followed by MoveCount move records and their payloads.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ReplayHeader
        {
            /// <summary>
            /// Only 5 and 7 pass ParseReplayData; 5 adds the dealer shift in ResolveCardPosition.
            /// </summary>
            public float Version;
            /// <summary>
            /// Tested only against zero in this class. The deal uses SeedValue.
            /// </summary>
            public uint Seed;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] GameNameBytes;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] Tag;
            public byte Category;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
            public byte[] Description;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
            public byte[] Comment;
            /// <summary>
            /// Read through GetAuthor as the game code that identifies which game is replayed.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public byte[] Author;
            public sbyte Option1;
            public sbyte Option2;
            public sbyte Option3;
            public uint SeedValue;
            public sbyte Level;
            public sbyte Difficulty;
            public sbyte Rule1;
            public sbyte Rule2;
            /// <summary>
            /// Number of records that follow the header; LoadReplay rejects zero.
            /// </summary>
            public int MoveCount;
            /// <summary>
            /// Speed and Pace replace the CardAlign and CardSpacing options during a session.
            /// </summary>
            public sbyte Speed;
            public sbyte Pace;
            public Engine.BoolOneByte LockFourCols;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 61)]
            public byte[] Padding;

            public string GetGameName()
            { return BinaryHelper.B(GameNameBytes); }

            public void SetGameName(string par)
            { GameNameBytes = BinaryHelper.A(par, 32, true); }

            public string GetTag()
            { return BinaryHelper.B(Tag); }

            public void SetTag(string par)
            { Tag = BinaryHelper.A(par, 3, true); }

            public string GetDescription()
            { return BinaryHelper.B(Description); }

            public void SetDescription(string par)
            { Description = BinaryHelper.A(par, NameLength, true); }

            public string GetComment()
            { return BinaryHelper.B(Comment); }

            public void SetComment(string par)
            { Comment = BinaryHelper.A(par, 128, true); }

            public string GetAuthor()
            { return BinaryHelper.B(Author); }

            public void SetAuthor(string par)
            { Author = BinaryHelper.A(par, 5, true); }

            public string GetExtra()
            { return BinaryHelper.B(Padding); }

            public void SetExtra(string par)
            { Padding = BinaryHelper.A(par, 61, true); }

            /// <summary>
            /// The read order must match the field order; the byte counts add up to ExpectedScore.
            /// </summary>
            public static bool ReadHeader(ReplaySerializer.RecordReader input, ref ReplayHeader parsing)
            {
                parsing.Version = input.D();
                parsing.Seed = input.b();
                parsing.GameNameBytes = input.A(32);
                parsing.Tag = input.A(3);
                parsing.Category = input.A();
                parsing.Description = input.A(NameLength);
                parsing.Comment = input.A(128);
                parsing.Author = input.A(5);
                parsing.Option1 = input.a();
                parsing.Option2 = input.a();
                parsing.Option3 = input.a();
                parsing.SeedValue = input.b();
                parsing.Level = input.a();
                parsing.Difficulty = input.a();
                parsing.Rule1 = input.a();
                parsing.Rule2 = input.a();
                parsing.MoveCount = input.B();
                parsing.Speed = input.a();
                parsing.Pace = input.a();
                parsing.LockFourCols = (Engine.BoolOneByte)input.A();
                parsing.Padding = input.A(61);
                return true;
            }
        }

        /// <summary>
        /// Chooses the path prefix in GetModeLabel and the title format in ShowCurrentMove.
        /// </summary>
        public enum ReplayMode
        {
            Invalid = -1,
            Default = 0,
            Standard = 1,
            Special = 2,
            Custom = 3
        }

        public delegate void ReplayCallback();

        /// <summary>
        /// The numeric values are the MoveRecord.ActionType codes and the indexes into
        /// payloadSizes.
        /// </summary>
        public enum ActionKind
        {
            None = 0,
            Deal = 1,
            Wait = 2,
            Single = 3,
            Stack = 4,
            Select = 5,
            Note = 6
        }

        /// <summary>
        /// Delay is the recorded wait in hundredths. ItemIndex points into the payload list for
        /// Kind and stays 0 for kinds without payload.
        /// </summary>
        public struct ReplayStep
        {
            public ActionKind Kind;
            public ushort Delay;
            public int ItemIndex;
        }

        /// <summary>
        /// Holds the three deck and card options that a session overrides.
        /// </summary>
        public struct ViewSettings
        {
            public bool Lock;
            public sbyte Align;
            public sbyte Spacing;
        }

        /// <summary>
        /// StartReplay stores the caller's value, and GetPlayState returns it while a session is
        /// playing.
        /// </summary>
        public enum PlayState
        {
            Stopped = 0,
            Recording = 1,
            Playing = 2,
            Paused = 3,
            Finished = 4
        }

        /// <summary>
        /// Called by StepPlayback on every call while not stepping; cleared by StopReplay and
        /// EndPlayback.
        /// </summary>
        public delegate void StepHandler();
    }
}
