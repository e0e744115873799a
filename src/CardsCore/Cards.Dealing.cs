/*
 * Runs up to four card-movement slots, each a CardCategory in Categories with its moves in aJt,
 * and also holds the size, position, rotation and timing settings those moves use. The deal, move,
 * swap, setup and manual-build methods check their groups and indexes. They then fill the moves of
 * the slot chosen by ActiveSlot with cards built from source and target cards and call StartSlot.
 * StartSlot works out each move's position and angle deltas and sets aJs to mark the slot running.
 * ProcessSlot dispatches a running slot by its aJT kind. For aiT it steps cards through
 * RunCollect, AdvanceDeal or AnimateSlotCards, and once done it removes cards flagged bwn from
 * their source groups and calls ClearSlot, which fires the stored handlers. Static helpers build,
 * copy and compare Card and Card.Tiny values.
 */
namespace CardsCore
{
	using App.Sessions;
	using Core;
	using Engine;
	using Microsoft.Xna.Framework;
	using Microsoft.Xna.Framework.Graphics;
	using Resources;
	using System;
	using CardMove = CardsCore.Cards.CardSprite;

	public partial class Cards
	{
		/// <summary>
		/// Puts every setting back to its default, then rebuilds the slot tables through
		/// InitializeSlots and the ResetState calls. StackOffset starts at half of BaseScale (0.5
		/// for a scale of 1), the same relation SetSizes keeps.
		/// </summary>
		public void ResetDefaults()
		{
			this.Disabled = false;
			this.IsEnabled2 = false;
			this.BaseScale = new Vector3(1f);
			this.StackOffset = new Vector3(0.5f, 0.5f, 0.5f);
			this.Position = new Vector3(1f);
			this.FaceUp = false;
			this.RenderMode = global::Core.CardPile.LoadMode.aXx;
			this.Locked = false;
			this.HandState = null;
			this.PostMoveHandler = null;
			this.ClipViewport = null;
			this.isVisible = false;
			this.scaleFactor = 0f;
			this.isSelected = false;
			this.FadeInTime = 0f;
			this.IsHidden = false;
			this.IsLocked = false;
			this.Width = 0f;
			this.Height = 0f;
			this.IsSelected = false;
			this.IsVisible = false;
			this.HasRotationZ = false;
			this.Depth = 0f;
			this.OffsetX = 0f;
			this.Alpha = 0f;
			this.InitializeSlots();
			this.ResetState();
			this.ResetState2();
			this.ResetState4();
			this.ResetState3();
		}

		~Cards()
		{
		}

		public void Update()
		{
			this.OnReset();
			this.InitSlots();
			this.Reset();
			this.SetDirectionNone();
		}

		public void Enable()
		{
			this.IsEnabled2 = true;
		}

		public void Disable()
		{
			this.IsEnabled2 = false;
		}

		public void SetInteractive(bool locked)
		{
			this.Locked = locked;
		}

		/// <summary>
		/// Only positive arguments overwrite a component, so passing 0 or a negative value keeps
		/// the current one and lets a caller change a single dimension. StackOffset is always
		/// recomputed as half of BaseScale and DrawAll runs. For example, width 2 with the other
		/// arguments 0 from defaults gives BaseScale (2,1,1) and StackOffset (1,0.5,0.5).
		/// </summary>
		public void SetSizes(float width, float height, float depth, float x, float y, float z)
		{
			if (width > 0.0)
			{
				this.BaseScale.X = width;
			}
			if (height > 0.0)
			{
				this.BaseScale.Y = height;
			}
			if (depth > 0.0)
			{
				this.BaseScale.Z = depth;
			}
			if (x > 0.0)
			{
				this.Position.X = x;
			}
			if (y > 0.0)
			{
				this.Position.Y = y;
			}
			if (z > 0.0)
			{
				this.Position.Z = z;
			}
			this.StackOffset.X = this.BaseScale.X / 2f;
			this.StackOffset.Y = this.BaseScale.Y / 2f;
			this.StackOffset.Z = this.BaseScale.Z / 2f;
			this.DrawAll();
		}

		/// <summary>
		/// Each value is accepted only strictly between 0 and 1; anything else, including exactly 0
		/// or 1, stores 0 and clears its flag. height drives Height and IsLocked, and width drives
		/// Width and IsHidden. For example, height 0.5 sets Height 0.5 and IsLocked true, while
		/// height 1.0 sets Height 0 and IsLocked false.
		/// </summary>
		public void SetAlphaAndShade(float height, float width)
		{
			if (height > 0.0 && height < 1.0)
			{
				this.Height = height;
				this.IsLocked = true;
			}
			else
			{
				this.Height = 0f;
				this.IsLocked = false;
			}
			if (width > 0.0 && width < 1.0)
			{
				this.Width = width;
				this.IsHidden = true;
			}
			else
			{
				this.Width = 0f;
				this.IsHidden = false;
			}
		}

		/// <summary>
		/// Each positive angle is taken in degrees and stored in radians: x goes to Depth with
		/// IsSelected, y to OffsetX with IsVisible, and z to Alpha with HasRotationZ. Zero or a
		/// negative angle turns that axis off, so negative rotations cannot be stored. For example,
		/// 90 becomes about 1.5708.
		/// </summary>
		public void SetRotation(float x, float y, float z)
		{
			if (x > 0.0)
			{
				this.Depth = x * ((float)Math.PI / 180f);
				this.IsSelected = true;
			}
			else
			{
				this.Depth = 0f;
				this.IsSelected = false;
			}
			if (y > 0.0)
			{
				this.OffsetX = y * ((float)Math.PI / 180f);
				this.IsVisible = true;
			}
			else
			{
				this.OffsetX = 0f;
				this.IsVisible = false;
			}
			if (z > 0.0)
			{
				this.Alpha = z * ((float)Math.PI / 180f);
				this.HasRotationZ = true;
			}
			else
			{
				this.Alpha = 0f;
				this.HasRotationZ = false;
			}
		}

		public void SetPreMoveHandler(CardMoveHandler handler)
		{
			this.HandState = handler;
		}

		public void SetPostMoveHandler(Phase2 handler)
		{
			this.PostMoveHandler = handler;
		}

		/// <summary>
		/// The flag is always stored in isVisible, but value reaches scaleFactor only when enabled,
		/// so disabling keeps the previous scaleFactor for a later re-enable.
		/// </summary>
		public void SetDelay(bool enabled, float value)
		{
			this.isVisible = enabled;
			if (enabled)
			{
				this.scaleFactor = value;
			}
		}

		/// <summary>
		/// Same pattern as SetDelay: disabling keeps the last FadeInTime and only clears
		/// isSelected.
		/// </summary>
		public void SetFadeIn(bool enabled, float time)
		{
			this.isSelected = enabled;
			if (enabled)
			{
				this.FadeInTime = time;
			}
		}

		/// <summary>
		/// Adds one BaseScale.Z per card above the first. A count below 2, including 0 or a
		/// negative count, returns baseHeight unchanged. For example, base 10, count 4 and Z 0.5
		/// give 10 + 3 × 0.5 = 11.5.
		/// </summary>
		public float GetStackHeight(float baseHeight, int count)
		{
			if (count < 2)
			{
				return baseHeight;
			}
			return baseHeight + ((float)(count - 1)) * this.BaseScale.Z;
		}

		public void SetViewport(Viewport viewport)
		{
			// Wrapping the value in a nullable marks ClipViewport as set; ResetDefaults puts it
			// back to null.
			this.ClipViewport = new Viewport?(viewport);
		}

		/// <summary>
		/// Without Host.No the result is (0,0,depth) and false. Otherwise result starts as
		/// (0,0,depth) and is passed by ref, together with ClipViewport and pos, to Host.No.A,
		/// whose outcome becomes the return value.
		/// </summary>
		public bool TryProjectPosition([Tracked] ref Vector2 pos, float depth, out Vector3 result)
		{
			if (this.Host.No == null)
			{
				// The out parameter has to be assigned on every path before returning, so each
				// component is set even on failure.
				result.X = 0f;
				result.Y = 0f;
				result.Z = depth;
				return false;
			}
			result = new Vector3(0f, 0f, depth);
			if (!this.Host.No.A(ref this.ClipViewport, ref pos, depth, ref result))
			{
				return false;
			}
			return true;
		}

		public float GetCardWidth()
		{
			return this.BaseScale.X;
		}

		public float GetCardHeight()
		{
			return this.BaseScale.Y;
		}

		#region Card Helpers

		/// <summary>
		/// If either card is null, it calls Log.B and returns false. Otherwise it returns true
		/// after card.A runs, whatever that call does.
		/// </summary>
		public static bool TryMoveCard(Card card, [Tracked] ref Card source, bool optionA, bool optionB)
		{
			if (card == null || source == null)
			{
				Log.B((Log.LogEntry)null);
				return false;
			}
			card.A(ref source, false, optionA, optionB);
			return true;
		}

		public static bool TrySwapCards(Card first, Card second, bool keepState)
		{
			if (first == null || second == null)
			{
				Log.B((Log.LogEntry)null);
				return false;
			}
			// The snapshots are taken before first.A runs. second.A is then given firstCopy rather
			// than first, so it receives first's state as it was on entry, not as the previous
			// call left it.
			Card firstCopy = new Card(first, false);
			Card secondCopy = new Card(second, false);
			first.A(ref second, false, true, true);
			second.A(ref firstCopy, false, true, true);
			// When keepState is false, the six fields that CopyCardState assigns are restored from
			// each card's own snapshot, so those fields stay with the card object that had them.
			if (!keepState)
			{
				Cards.CopyCardState(first, ref firstCopy);
				Cards.CopyCardState(second, ref secondCopy);
			}
			return true;
		}

		public static bool FillTiny(Card.Tiny tiny, Cards.Suit suit, Cards.Rank rank, sbyte deckNum)
		{
			tiny.Suit = (sbyte)suit;
			tiny.Rank = (sbyte)rank;
			tiny.DeckNum = deckNum;
			return true;
		}

		/// <summary>
		/// A null card gives Suit -1, Rank -1 and DeckNum 0, the same values ClearTiny writes.
		/// Otherwise bvu, bvv and bvw are narrowed to sbyte for Suit, Rank and DeckNum.
		/// </summary>
		public static Card.Tiny ToTiny(Card card)
		{
			if (card == null)
			{
				Log.e(StringTable.Text127());
				return new Card.Tiny
				{
					Suit = -1,
					Rank = -1,
					DeckNum = 0
				};
			}
			return new Card.Tiny
			{
				Suit = (sbyte)card.bvu,
				Rank = (sbyte)card.bvv,
				DeckNum = card.bvw
			};
		}

		/// <summary>
		/// Assigns bvz, bwa, bwc, bwd, bwh and bwi from fromCard, then calls card.M(). If either
		/// card is null, nothing changes and the result is false.
		/// </summary>
		public static bool CopyCardState(Card card, [Tracked] ref Card fromCard)
		{
			if (card == null || fromCard == null)
			{
				Log.B((Log.LogEntry)null);
				return false;
			}
			card.bvz = fromCard.bvz;
			card.bwa = fromCard.bwa;
			card.bwc = fromCard.bwc;
			card.bwd = fromCard.bwd;
			card.bwh = fromCard.bwh;
			card.bwi = fromCard.bwi;
			card.M();
			return true;
		}

		/// <summary>
		/// Compares only bvv and bvu, the fields ToTiny maps to Rank and Suit. bvw is ignored, so
		/// equal cards from different decks match.
		/// </summary>
		public static bool HasSameSuitAndRank(Card first, Card second)
		{
			if (first.bvv != second.bvv)
			{
				return false;
			}
			if (first.bvu != second.bvu)
			{
				return false;
			}
			return true;
		}

		public static void ClearTiny(Card.Tiny tiny)
		{
			tiny.Suit = -1;
			tiny.Rank = -1;
			tiny.DeckNum = 0;
		}

		#endregion

		/// <summary>
		/// hasBeenLoaded is set even when handler is null, so after any call HasUpdateHandler
		/// reports true.
		/// </summary>
		public void SetUpdateHandler(CardStatusHandler handler)
		{
			this.statusHandler = handler;
			this.hasBeenLoaded = true;
		}

		public bool HasUpdateHandler()
		{
			return this.hasBeenLoaded;
		}

		/// <summary>
		/// With no handler set, it calls Log.b and returns without dispatching the status.
		/// </summary>
		public void NotifyUpdate(uint status)
		{
			if (this.statusHandler == null)
			{
				Log.b((Log.LogEntry)null);
				return;
			}
			this.statusHandler(status);
		}

		/// <summary>
		/// The slot tables have four fixed entries. Each Categories entry becomes an empty
		/// CardCategory(0) and each end handler in Slots is cleared. Speed scale 1, DealRate 3 and
		/// ArcHeight 3 are the starting values.
		/// </summary>
		public void InitializeSlots()
		{
			for (int i = 0; i < 4; i++)
			{
				this.Categories[i] = new CardCategory(0);
			}
			this.OffsetY = 1f;
			// TimeSource wraps the scale that AnimateSlotCards multiplies into each move's Speed;
			// SetSpeedScale rebuilds it the same way.
			this.TimeSource = new FloatHolder(this.OffsetY);
			for (int i = 0; i < 4; i++)
			{
				this.Slots[i] = null;
			}
			this.OnSlotDealt = null;
			this.poseKind = null;
			this.ActiveSlot = 0;
			this.DealRate = 3f;
			this.DefaultFaceUp = false;
			this.ArcHeight = 3f;
			this.Animation = null;
			this.OnStateChanged = null;
		}

		/// <summary>
		/// Writes ArcHeight, not DealRate; GetDefaultDuration and SetDefaultDuration work on
		/// DealRate.
		/// </summary>
		public void SetDefaultDelay(float value)
		{
			this.ArcHeight = value;
		}

		public void SetOnSlotDealt(Aim handler)
		{
			this.OnSlotDealt = handler;
		}

		public void SetOnSlotMove(Pose handler)
		{
			this.poseKind = handler;
		}

		/// <summary>
		/// eventId is one-based, and 0 or a negative value suppresses both handlers, which receive
		/// eventId - 1. SetSlotLayout stores its argument plus one, so layout 0 is stored as 1 and
		/// handlers receive 0, while layout -1 is stored as 0 and raises nothing.
		/// </summary>
		public void RaiseSlotEvent(int eventId, MoveKind kind, CardMove move, bool starting)
		{
			if (eventId <= 0)
			{
				return;
			}
			if (this.OnSlotDealt != null)
			{
				this.OnSlotDealt(eventId - 1);
			}
			if (this.poseKind != null)
			{
				this.poseKind(eventId - 1, kind, move, starting);
			}
		}

		/// <summary>
		/// Replaces TimeSource with a new holder, which drops any holder installed by
		/// SetSpeedHolder.
		/// </summary>
		public void SetSpeedScale(float scale)
		{
			this.OffsetY = scale;
			this.TimeSource = new FloatHolder(this.OffsetY);
		}

		public void SetSpeedHolder(FloatHolder holder)
		{
			// A null holder falls back to a new one wrapping the current OffsetY.
			if (holder != null)
			{
				this.TimeSource = holder;
				return;
			}
			this.TimeSource = new FloatHolder(this.OffsetY);
		}

		public float GetDefaultDuration()
		{
			return this.DealRate;
		}

		public void SetDefaultDuration(float duration)
		{
			this.DealRate = duration;
		}

		public void SetCurrentSlot(int slot)
		{
			// Slots outside 0..3 are rejected and ActiveSlot keeps its value. Later deal, move,
			// swap, setup and manual-build calls all act on ActiveSlot.
			if (0 > slot || slot >= 4)
			{
				Log.e(StringTable.Text128() + slot.ToString());
				return;
			}
			this.ActiveSlot = slot;
		}

		/// <summary>
		/// The handler stored here is called by ClearSlot whenever that slot is cleared, whether or
		/// not callbacks were requested.
		/// </summary>
		public void SetSlotEndHandler(int slot, PendingSequence handler)
		{
			if (0 > slot || slot >= 4)
			{
				Log.e(StringTable.Text129() + slot.ToString());
				return;
			}
			this.Slots[slot] = handler;
		}

		public void SetCurrentEndHandler(PendingSequence handler)
		{
			this.SetSlotEndHandler(this.ActiveSlot, handler);
		}

		public void SetDefaultFaceUp(bool faceUp)
		{
			Log.e(StringTable.Text130());
			this.DefaultFaceUp = faceUp;
		}

		public void SetFaceUp(bool faceUp)
		{
			Log.e(StringTable.Text130());
			// Only a running slot (aJs) accepts the change. It writes aJu, which StartSlot
			// initialises from DefaultFaceUp.
			if (!this.Categories[this.ActiveSlot].aJs)
			{
				Log.e(StringTable.Text131());
				return;
			}
			this.Categories[this.ActiveSlot].aJu = faceUp;
		}

		public bool DealCards(CardGroup from, CardGroup to, bool? faceUp, float speed, ActiveSequence onComplete, bool reset)
		{
			// An index of -1 makes DealCardsFull take source cards counting down from from.f() -
			// 1.
			return this.DealCardsAt(from, to, -1, faceUp, speed, onComplete, reset);
		}

		/// <param name="from">From Deck</param>
		/// <param name="to">To Deck</param>
		public bool DealCardsAt(CardGroup from, CardGroup to, int index, bool? faceUp, float speed, ActiveSequence onComplete, bool reset)
		{
			// Deals one card, batch 1, non-sequential, order 0.
			return this.DealCardsFull(1, 1, false, 0, from, to, index, faceUp, speed, onComplete, reset);
		}

		public bool DealCardsMode(int count, int batch, sbyte order, CardGroup from, CardGroup to, bool? faceUp, float speed, ActiveSequence onComplete, bool reset)
		{
			return this.DealCardsFull(count, batch, false, order, from, to, -1, faceUp, speed, onComplete, reset);
		}

		/// <summary>
		/// Fills the active slot with count deal moves from one group to another, or within one
		/// group, and starts it. batch and sequential choose how ProcessSlot steps it, and order
		/// picks reversed source or target indexes.
		/// </summary>
		public bool DealCardsFull(int count, int batch, bool sequential, sbyte order, CardGroup from, CardGroup to, int index, bool? faceUp, float speed, ActiveSequence onComplete, bool reset)
		{
			// A running slot is refused, so a new deal cannot overwrite moves that are still in
			// flight.
			if (this.Categories[this.ActiveSlot].aJs)
			{
				Log.e(StringTable.Text132());
				return false;
			}
			if (count <= 0 || speed <= 0.0)
			{
				Log.e(StringTable.Text133());
				return false;
			}
			if (from == null || from.f() < count)
			{
				Log.e(StringTable.Text134());
				return false;
			}
			if (to == null)
			{
				Log.e(StringTable.Text135());
				return false;
			}
			// Capacity is checked only between different groups: to.f() + count must not exceed
			// to.R().
			if (from != to && to.f() + count > to.R())
			{
				Log.e(StringTable.Text136());
				return false;
			}
			// An explicit index combined with a batch other than 1, when not sequential, only
			// triggers Log.e; execution continues.
			if (index >= 0 && batch != 1 && !sequential)
			{
				Log.e(StringTable.Text137());
			}
			if (sequential)
			{
				Log.J(null);
			}
			// Replaces whatever the active slot held with one move per card. From here on, an
			// early return leaves this unstarted CardCategory in place, because only StartSlot
			// sets aJs.
			this.Categories[this.ActiveSlot] = new CardCategory(count);
			this.Categories[this.ActiveSlot].aJx = batch;
			// A non-sequential batch above 1 must equal count. It sets aJY, so ProcessSlot uses
			// RunCollect, and keeps order in aJy. A sequential deal between different groups sets
			// aJZ instead (AdvanceDeal), with aJz false until that path finishes.
			if (!sequential && batch > 1)
			{
				if (batch != count)
				{
					Log.e(StringTable.Text138());
					return false;
				}
				this.Categories[this.ActiveSlot].aJY = true;
				this.Categories[this.ActiveSlot].aJy = order;
			}
			else if (sequential && from != to)
			{
				this.Categories[this.ActiveSlot].aJZ = true;
				this.Categories[this.ActiveSlot].aJz = false;
			}
			for (int i = 0; i < count; i++)
			{
				CardMove tween = this.Categories[this.ActiveSlot].aJt[i];
				int sourceIndex;
				int targetIndex;
				if (from != to)
				{
					// A negative index takes cards from the end: with from.f() = 10 and count 3,
					// sources are 9, 8, 7. Index 4 gives 4, 5, 6.
					if (index < 0)
					{
						sourceIndex = from.f() - 1 - i;
					}
					else
					{
						sourceIndex = index + i;
					}
					// A sequential deal with order 1 reverses the pick, so the first example
					// becomes 7, 8, 9 for i = 0..2.
					if (sequential && order == 1)
					{
						if (index < 0)
						{
							sourceIndex = from.f() - 1 - (count - 1 - i);
						}
						else
						{
							sourceIndex = index + (count - 1 - i);
						}
					}
					// Targets follow to.f(), and order 2 reverses them: with to.f() = 5 and count
					// 3 they are 5, 6, 7, or 7, 6, 5 with order 2.
					if (order == 2)
					{
						targetIndex = to.f() + (count - 1 - i);
					}
					else
					{
						targetIndex = to.f() + i;
					}
				}
				else
				{
					if (index < 0)
					{
						sourceIndex = from.f() - 1 - i;
					}
					else
					{
						sourceIndex = index + i;
					}
					// Within one group the target is always from.f() - 1 - i, so with a negative
					// index each move's source and target are the same position.
					targetIndex = from.f() - 1 - i;
				}
				// Any index out of range calls Log.c and returns false, leaving the moves filled
				// so far unstarted.
				if (0 > sourceIndex || sourceIndex >= from.f() || 0 > targetIndex || targetIndex >= to.R())
				{
					Log.c((Log.LogEntry)null);
					return false;
				}
				Card sourceCard = from.A(sourceIndex);
				Card targetCard = to.A(targetIndex, true);
				// FirstCard, LastCard and PivotCard are new Card objects built from the group
				// cards, so later edits to them do not touch the cards in the groups.
				tween.FirstCard = new Card(sourceCard, false);
				tween.LastCard = new Card(targetCard, false);
				// LastCard is built before k() runs on the target group's own card, so LastCard
				// keeps the card's state from before the reset.
				if (reset && targetCard != null)
				{
					targetCard.k();
				}
				tween.FromIndex = (short)sourceIndex;
				tween.ToIndex = (short)targetIndex;
				// A null faceUp keeps the source card's bvx; a value forces every dealt card to
				// it.
				if (faceUp != null)
				{
					tween.LastCard.bvx = faceUp.Value;
				}
				else
				{
					tween.LastCard.bvx = sourceCard.bvx;
				}
				tween.SourceGroup = from;
				tween.TargetGroup = to;
				tween.Threshold = speed;
				tween.PivotCard = new Card(sourceCard, false);
				tween.MoveDirection = 0;
			}
			// aJT = aiT routes the slot to the deal branch of ProcessSlot, and aJV follows the
			// source group's RotateReverse.
			this.Categories[this.ActiveSlot].aJT = MoveKind.aiT;
			this.Categories[this.ActiveSlot].aJV = from.w.RotateReverse;
			return this.StartSlot(speed, onComplete);
		}

		/// <summary>
		/// Inserts one card from another group into to at toIndex. Move 0 animates the incoming
		/// card, and moves 1..n animate the existing cards of to that shift aside. The slot kind
		/// aiu makes ProcessSlot step it through StepRelease.
		/// </summary>
		public bool MoveCardsOnto(CardGroup from, int fromIndex, CardGroup to, int toIndex, bool? faceUp, float speed, ActiveSequence onComplete)
		{
			if (this.Categories[this.ActiveSlot].aJs)
			{
				Log.e(StringTable.Text132());
				return false;
			}
			if (speed <= 0.0)
			{
				Log.e(StringTable.Text139());
				return false;
			}
			if (from == null || from.f() < 1)
			{
				Log.e(StringTable.Text134());
				return false;
			}
			if (to == null)
			{
				Log.e(StringTable.Text135());
				return false;
			}
			if (from == to)
			{
				Log.e(StringTable.Text140());
				return false;
			}
			if (from != to && to.f() + 1 > to.R())
			{
				Log.e(StringTable.Text136());
				return false;
			}
			// A negative fromIndex means the last card of from. A negative toIndex, checked
			// further down, means appending at to.f().
			if (fromIndex < 0)
			{
				fromIndex = from.f() - 1;
			}
			if (0 > fromIndex || fromIndex >= from.f())
			{
				Log.e(StringTable.Text141() + fromIndex.ToString());
				return false;
			}
			if (toIndex < 0)
			{
				toIndex = to.f();
			}
			// toIndex may equal to.f(), which appends, but it must stay below to.R().
			if (0 > toIndex || toIndex > to.f() || toIndex >= to.R())
			{
				Log.e(StringTable.Text142() + toIndex.ToString());
				return false;
			}
			// The slot size is to.f() + 1: move 0 is the incoming card, and move p + 1 is the card
			// that sat at position p. aJx covers every move and aJY is set, so they run as one
			// batch.
			this.Categories[this.ActiveSlot] = new CardCategory(to.f() + 1);
			CardCategory tweens = this.Categories[this.ActiveSlot];
			tweens.aJx = (int)tweens.A();
			tweens.aJY = true;
			tweens.aJy = 0;
			// This first pass records each existing card's index and appearance before to is
			// altered by the following calls.
			for (short position = 0; position < to.f(); position++)
			{
				CardMove tween = tweens.aJt[(int)(position + 1)];
				Card card = to.B((int)position);
				tween.FromIndex = position;
				tween.FirstCard = new Card(card, false);
				tween.PivotCard = new Card(card, false);
				tween.SourceGroup = to;
			}
			to.A(from.A(fromIndex), false, false, true);
			to.A(to.f(), false, 0f, 0f, 0f, 0f, false);
			// The second pass maps old positions to new ones: positions before toIndex keep their
			// index, and those at or after it move up by one. With toIndex 1, card 0 stays at 0
			// and cards 1 and 2 go to 2 and 3.
			for (short position = 0; position < to.f(); position++)
			{
				CardMove tween = tweens.aJt[(int)(position + 1)];
				Card targetCard = null;
				if (position < toIndex)
				{
					targetCard = to.B((int)position);
					tween.ToIndex = position;
				}
				else
				{
					targetCard = to.A((int)(position + 1));
					tween.ToIndex = (short)(position + 1);
				}
				// When no target card is found, LastCard is left unset for that move. A null
				// faceUp copies bvx from the card now at ToIndex.
				if (targetCard != null)
				{
					tween.LastCard = new Card(targetCard, false);
					if (faceUp != null)
					{
						tween.LastCard.bvx = faceUp.Value;
					}
					else
					{
						tween.LastCard.bvx = to.B((int)tween.ToIndex).bvx;
					}
				}
				tween.TargetGroup = to;
			}
			// Move 0 takes the incoming card from fromIndex to toIndex and keeps its own bvx
			// unless faceUp overrides it.
			CardMove tween2 = tweens.aJt[0];
			Card movedCard = from.A(fromIndex);
			Card slotCard = to.A(toIndex);
			tween2.FirstCard = new Card(movedCard, false);
			tween2.LastCard = new Card(slotCard, false);
			tween2.PivotCard = new Card(movedCard, false);
			tween2.FromIndex = (short)fromIndex;
			tween2.ToIndex = (short)toIndex;
			if (faceUp != null)
			{
				tween2.LastCard.bvx = faceUp.Value;
			}
			else
			{
				tween2.LastCard.bvx = movedCard.bvx;
			}
			tween2.SourceGroup = from;
			tween2.TargetGroup = to;
			to.U();
			to.A(to.f(), false, 0f, 0f, 0f, 0f, false);

			// Each move gets speed as its Threshold and restarts at MoveDirection 0.
			for (int i = 0; i < tweens.A(); i++)
			{
				tween2 = tweens.aJt[i];
				tween2.Threshold = speed;
				tween2.MoveDirection = 0;
			}
			tweens.aJT = MoveKind.aiu;
			tweens.aJV = from.w.RotateReverse;
			return this.StartSlot(speed, onComplete);
		}

		public void SetOnSlotComplete(Motion handler)
		{
			this.Animation = handler;
		}

		/// <summary>
		/// Starts the active slot. The Animation handler is called once with the slot number and
		/// its CardCategory, then cleared, so SetOnSlotComplete must be called again before each
		/// start that needs it.
		/// </summary>
		public bool StartSlot(float speed, ActiveSequence onComplete)
		{
			CardCategory tween = this.Categories[this.ActiveSlot];
			if (this.Animation != null)
			{
				this.Animation(this.ActiveSlot, tween);
				this.Animation = null;
			}
			// onComplete and speed overwrite the stored values only when given, so CommitSlot's
			// (-1, null) keeps what PrepareSlot stored.
			if (onComplete != null)
			{
				tween.ajB = onComplete;
			}
			if (speed > 0f)
			{
				tween.aja = speed;
			}
			// aJw is reset to 0 here, so the counter that AddCardToSlot used while filling becomes
			// the progress counter of the running slot.
			tween.aJw = 0;
			tween.aJX = 0f;
			tween.aJu = this.DefaultFaceUp;
			// Sequential slots get PrepareMoves before the start and end positions below are
			// filled in.
			if (tween.aJZ)
			{
				this.PrepareMoves(this.ActiveSlot);
			}
			tween.aJU = new CardGroup(this, (string)null);
			for (int i = 0; i < tween.A(); i++)
			{
				CardMove move = tween.aJt[i];
				// With both groups set, start and target come from the source and target groups'
				// Pos and Angle. With only a source group, as in SwapCards, both ends use that
				// group. With neither, as in SetupSlot, everything is zero.
				if (move.SourceGroup != null && move.TargetGroup != null)
				{
					move.StartPosition = move.SourceGroup.w.Pos;
					move.TargetPosition = move.TargetGroup.w.Pos;
					move.StartAngle = move.SourceGroup.w.Angle;
					move.Duration = move.TargetGroup.w.Angle;
				}
				else if (move.SourceGroup != null)
				{
					move.StartPosition = move.SourceGroup.w.Pos;
					move.TargetPosition = move.SourceGroup.w.Pos;
					move.StartAngle = move.SourceGroup.w.Angle;
					move.Duration = move.SourceGroup.w.Angle;
				}
				else
				{
					move.StartPosition = Vector3.Zero;
					move.TargetPosition = Vector3.Zero;
					move.StartAngle = 0;
					move.Duration = 0;
				}
				// StartRotation holds the position delta (target minus start), and Progress holds
				// the angle delta.
				move.StartRotation.X = move.TargetPosition.X - move.StartPosition.X;
				move.StartRotation.Y = move.TargetPosition.Y - move.StartPosition.Y;
				move.StartRotation.Z = move.TargetPosition.Z - move.StartPosition.Z;
				move.Progress = move.Duration - move.StartAngle;
				// The angle delta is kept within ±π so the shorter turn is taken. For start 0.1
				// and end 6.0 the delta 5.9 exceeds π, so the end becomes 6.0 - 2π ≈ -0.283 and
				// the delta ≈ -0.383.
				if (move.Progress > (float)Math.PI)
				{
					move.Duration -= (float)(Math.PI * 2);
					move.Progress = move.Duration - move.StartAngle;
				}
				if (move.Progress < -(float)Math.PI)
				{
					move.Duration += (float)(Math.PI * 2);
					move.Progress = move.Duration - move.StartAngle;
				}
				move.MoveDirection = 0;
				move.Speed = 0f;
				move.PivotCard.bvy = true;
			}
			// aJs marks the slot as running; every start method refuses a running slot, and
			// ProcessSlot skips slots without it. Listeners are then told through
			// OnStateChanged(slot, true, false).
			tween.aJs = true;
			if (this.OnStateChanged != null)
			{
				this.OnStateChanged(this.ActiveSlot, true, false);
			}
			return true;
		}

		public void SetOnStateChanged(Hint handler)
		{
			this.OnStateChanged = handler;
		}

		/// <summary>
		/// First of three manual steps: PrepareSlot sizes the slot and stores speed and onComplete
		/// without starting it. AddCardToSlot is then called once per move, and CommitSlot starts
		/// the slot.
		/// </summary>
		public bool PrepareSlot(int count, int batch, float speed, ActiveSequence onComplete)
		{
			if (this.Categories[this.ActiveSlot].aJs)
			{
				Log.e(StringTable.Text132());
				return false;
			}
			if (count <= 0)
			{
				Log.e(StringTable.Text143() + count.ToString());
				return false;
			}
			if (speed <= 0.0)
			{
				Log.e(StringTable.Text144() + speed.ToString());
				return false;
			}
			this.Categories[this.ActiveSlot] = new CardCategory(count);
			this.Categories[this.ActiveSlot].aJx = batch;
			// As in DealCardsFull, a batch above 1 must equal count and selects the RunCollect
			// path through aJY.
			if (batch > 1)
			{
				if (batch != count)
				{
					Log.e(StringTable.Text138());
					return false;
				}
				this.Categories[this.ActiveSlot].aJY = true;
			}
			this.Categories[this.ActiveSlot].aJT = MoveKind.aiT;
			this.Categories[this.ActiveSlot].aja = speed;
			this.Categories[this.ActiveSlot].ajB = onComplete;
			return true;
		}

		public bool AddCardToSlot(CardGroup from, int fromIndex, CardGroup to, int toIndex, bool? faceUp, bool reset)
		{
			// Only an unstarted slot prepared with kind aiT accepts moves.
			if (this.Categories[this.ActiveSlot].aJs || this.Categories[this.ActiveSlot].aJT != MoveKind.aiT)
			{
				Log.e(StringTable.Text145());
				return false;
			}
			if (from == null || 0 > fromIndex || fromIndex >= from.f())
			{
				Log.e(StringTable.Text146());
				return false;
			}
			// toIndex -1 is allowed: no target card is read and LastCard is a new blank Card.
			// AnimateSlotCards later gives such moves a zero target.
			if (to == null || -1 > toIndex || toIndex >= to.R())
			{
				Log.e(StringTable.Text147());
				return false;
			}
			// aJw acts as the fill cursor and must stay below the slot's A(), so extra calls are
			// refused once every move is filled.
			if (0 > this.Categories[this.ActiveSlot].aJw || this.Categories[this.ActiveSlot].aJw >= this.Categories[this.ActiveSlot].A())
			{
				Log.e(StringTable.Text148() + this.Categories[this.ActiveSlot].aJw.ToString() + StringTable.Text28());
				return false;
			}
			if (from == to)
			{
				Log.e(StringTable.Text149());
				return false;
			}
			CardMove tween = this.Categories[this.ActiveSlot].aJt[(int)this.Categories[this.ActiveSlot].aJw];
			Card sourceCard = from.A(fromIndex);
			Card targetCard = null;
			if (toIndex >= 0)
			{
				targetCard = to.A(toIndex, true);
			}
			tween.FirstCard = new Card(sourceCard, false);
			if (targetCard != null)
			{
				tween.LastCard = new Card(targetCard, false);
			}
			else
			{
				tween.LastCard = new Card();
			}
			// Here reset calls k() on the new LastCard, not on the group's card as DealCardsFull
			// does.
			if (reset)
			{
				tween.LastCard.k();
			}
			tween.FromIndex = (short)fromIndex;
			tween.ToIndex = (short)toIndex;
			if (faceUp != null)
			{
				tween.LastCard.bvx = faceUp.Value;
			}
			else
			{
				tween.LastCard.bvx = sourceCard.bvx;
			}
			tween.SourceGroup = from;
			tween.TargetGroup = to;
			// Threshold comes from the speed that PrepareSlot stored in aja.
			tween.Threshold = this.Categories[this.ActiveSlot].aja;
			tween.PivotCard = new Card(sourceCard, false);
			tween.MoveDirection = 0;
			this.Categories[this.ActiveSlot].aJw += 1;
			return true;
		}

		public bool CommitSlot(bool sequential)
		{
			if (this.Categories[this.ActiveSlot].aJs || this.Categories[this.ActiveSlot].aJT != MoveKind.aiT)
			{
				Log.e(StringTable.Text145());
				return false;
			}
			// Every prepared move must have been added, meaning aJw equals A(), before the slot
			// may start.
			if (this.Categories[this.ActiveSlot].aJw != this.Categories[this.ActiveSlot].A())
			{
				Log.e(StringTable.Text150());
				return false;
			}
			// Sequential mode sets aJZ with aJz false and runs PrepareMoves; otherwise aJZ is
			// cleared. aJV is always false for manual slots.
			if (sequential)
			{
				this.Categories[this.ActiveSlot].aJZ = true;
				this.Categories[this.ActiveSlot].aJz = false;
				this.PrepareMoves(this.ActiveSlot);
			}
			else
			{
				this.Categories[this.ActiveSlot].aJZ = false;
			}
			this.Categories[this.ActiveSlot].aJV = false;
			return this.StartSlot(-1f, null);
		}

		/// <summary>
		/// Builds a two-move slot that swaps two positions in one group: move 0 goes first→second
		/// and move 1 goes second→first. Each LastCard is built from the other card. Stacked groups
		/// are refused.
		/// </summary>
		public bool SwapCards(CardGroup group, short first, short second, float speed, ActiveSequence onComplete, bool reset)
		{
			if (this.Categories[this.ActiveSlot].aJs)
			{
				Log.e(StringTable.Text132());
				return false;
			}
			if (speed <= 0.0)
			{
				Log.e(StringTable.Text139());
				return false;
			}
			if (group == null)
			{
				return false;
			}
			if (0 > first || 0 > second || first >= group.f() || second >= group.f())
			{
				Log.e(StringTable.Text151());
				return false;
			}
			if (group.w.Align == CardGroup.AlignType.Stacked)
			{
				Log.e(StringTable.Text152());
				return false;
			}
			this.Categories[this.ActiveSlot] = new CardCategory(2);
			this.Categories[this.ActiveSlot].aJt[0].FromIndex = first;
			this.Categories[this.ActiveSlot].aJt[1].FromIndex = second;
			this.Categories[this.ActiveSlot].aJt[0].ToIndex = second;
			this.Categories[this.ActiveSlot].aJt[1].ToIndex = first;
			this.Categories[this.ActiveSlot].aJt[0].FirstCard = new Card(group.B(first), false);
			this.Categories[this.ActiveSlot].aJt[1].FirstCard = new Card(group.B(second), false);
			this.Categories[this.ActiveSlot].aJt[0].LastCard = new Card(group.B(second), false);
			this.Categories[this.ActiveSlot].aJt[1].LastCard = new Card(group.B(first), false);
			// reset calls k() on both new LastCard values, not on the group's cards.
			if (reset)
			{
				this.Categories[this.ActiveSlot].aJt[0].LastCard.k();
				this.Categories[this.ActiveSlot].aJt[1].LastCard.k();
			}
			this.Categories[this.ActiveSlot].aJt[0].SourceGroup = group;
			this.Categories[this.ActiveSlot].aJt[1].SourceGroup = group;
			// With TargetGroup null, StartSlot uses the source group's Pos and Angle for both ends
			// of each move.
			this.Categories[this.ActiveSlot].aJt[0].TargetGroup = null;
			this.Categories[this.ActiveSlot].aJt[1].TargetGroup = null;
			this.Categories[this.ActiveSlot].aJT = MoveKind.aiU;
			this.Categories[this.ActiveSlot].aJx = 2;
			this.Categories[this.ActiveSlot].aJt[0].IsComplete = true;
			this.Categories[this.ActiveSlot].aJt[1].IsComplete = true;
			this.Categories[this.ActiveSlot].aJV = group.w.RotateReverse;
			// PivotCard is replaced by new Card(this) on every move after the moves are filled.
			for (int i = 0; i < this.Categories[this.ActiveSlot].aJt.Length; i++)
			{
				this.Categories[this.ActiveSlot].aJt[i].PivotCard = new Card(this);
			}
			return this.StartSlot(speed, onComplete);
		}

		/// <param name="count">Number in Tween.</param>
		public bool SetupSlot(int count, float speed, PendingSequence onStart, PendingSequence onEnd, SlotCardCallback onInit, SlotCardCallback onUpdate, ActiveSequence onComplete, bool unused)
		{
			if (this.Categories[this.ActiveSlot].aJs)
			{
				Log.e(StringTable.Text132());
				return false;
			}
			if (speed <= 0.0)
			{
				Log.e(StringTable.Text139());
				return false;
			}
			if (count <= 0)
			{
				Log.e(StringTable.Text86() + count.ToString());
				return false;
			}
			this.Categories[this.ActiveSlot] = new CardCategory(count)
			{
				aJx = count,
				ajC = onEnd,
				ajc = onUpdate,
				aJT = MoveKind.aiV,
				aJV = false
			};
			for (int i = 0; i < this.Categories[this.ActiveSlot].aJt.Length; i++)
			{
				this.Categories[this.ActiveSlot].aJt[i].PivotCard = new Card(this);
			}
			// StartSlot runs before onStart and onInit, so onInit receives each move by ref after
			// StartSlot has zeroed its positions and can set its own values.
			if (!this.StartSlot(speed, onComplete))
			{
				return false;
			}
			if (onStart != null)
			{
				onStart(this.ActiveSlot);
			}
			if (onInit != null)
			{
				for (int i = 0; i < count; i++)
				{
					onInit(i, ref this.Categories[this.ActiveSlot].aJt[i]);
				}
			}
			return true;
		}

		/// <summary>
		/// Applies to a running slot only. Both values are stored one-based on every move, so a
		/// negative argument stores 0 and suppresses the event. AnimateSlotCards raises RepeatCount
		/// when a card starts and CurrentRepeat when it lands.
		/// </summary>
		public bool SetSlotLayout(int repeatCount, int currentRepeat)
		{
			if (!this.Categories[this.ActiveSlot].aJs)
			{
				Log.e(StringTable.Text131());
				return false;
			}
			for (int i = 0; i < this.Categories[this.ActiveSlot].A(); i++)
			{
				if (repeatCount >= 0)
				{
					this.Categories[this.ActiveSlot].aJt[i].RepeatCount = repeatCount + 1;
				}
				else
				{
					this.Categories[this.ActiveSlot].aJt[i].RepeatCount = 0;
				}
				if (currentRepeat >= 0)
				{
					this.Categories[this.ActiveSlot].aJt[i].CurrentRepeat = currentRepeat + 1;
				}
				else
				{
					this.Categories[this.ActiveSlot].aJt[i].CurrentRepeat = 0;
				}
			}
			return true;
		}

		public void ClearSlot(int slot, bool invokeCallbacks)
		{
			if (0 > slot || slot >= 4)
			{
				Log.e(StringTable.Text129() + slot.ToString());
				return;
			}
			// The callbacks are read before the slot is replaced, so when they run the slot is
			// already empty and they can start new work in it.
			CardCategory tween = this.Categories[slot];
			ActiveSequence tweenCompleteCallback = tween.ajB;
			PendingSequence tweenPreStartCallback = tween.ajb;
			this.Categories[slot] = new CardCategory(0);
			// The completion and pre-start callbacks run only when invokeCallbacks is set. The
			// Slots end handler and OnStateChanged(slot, false, true) always run, in that order.
			if (invokeCallbacks && tweenCompleteCallback != null)
			{
				tweenCompleteCallback(slot);
			}
			if (invokeCallbacks && tweenPreStartCallback != null)
			{
				tweenPreStartCallback(slot);
			}
			PendingSequence endHandler = this.Slots[slot];
			if (endHandler != null)
			{
				endHandler(slot);
			}
			if (this.OnStateChanged != null)
			{
				this.OnStateChanged(slot, false, true);
			}
		}

		public void ResetFirstSlot(bool invokeCallbacks)
		{
			this.ClearSlot(0, invokeCallbacks);
		}

		/// <summary>
		/// Empties the slot without calling its stored callbacks; only OnStateChanged is notified.
		/// </summary>
		public void ResetSlot(int slot)
		{
			if (0 > slot || slot >= 4)
			{
				Log.e(StringTable.Text129() + slot.ToString());
				return;
			}
			this.Categories[slot] = new CardCategory(0);
			if (this.OnStateChanged != null)
			{
				this.OnStateChanged(slot, false, true);
			}
		}

		public void ResetAllSlots()
		{
			for (int i = 0; i < 4; i++)
			{
				this.ResetSlot(i);
			}
		}

		/// <summary>
		/// All four slots are visited even after one fails. The result is false only if a
		/// ProcessSlot call returns false, which the ProcessSlot here does only for a slot outside
		/// 0..3.
		/// </summary>
		public bool ProcessAllSlots()
		{
			bool allDone = true;
			for (int i = 0; i < 4; i++)
			{
				if (!this.ProcessSlot(i))
				{
					allDone = false;
				}
			}
			return allDone;
		}

		public bool ProcessSlot(int slot)
		{
			if (0 > slot || slot >= 4)
			{
				Log.e(StringTable.Text129() + slot.ToString());
				return false;
			}
			CardCategory tween = this.Categories[slot];
			// An idle slot counts as done.
			if (!tween.aJs)
			{
				return true;
			}
			switch (tween.aJT)
			{
				case MoveKind.aiT:
					// aJY (batch) uses RunCollect, aJZ (sequential) uses AdvanceDeal, and every
					// other case uses AnimateSlotCards.
					if (tween.aJY)
					{
						this.RunCollect(slot);
					}
					else if (tween.aJZ)
					{
						this.AdvanceDeal(slot);
					}
					else
					{
						this.AnimateSlotCards(slot);
					}
					// Sequential slots finish when aJz is set; the others finish when aJw reaches
					// A() or aJx is 0 or less.
					if ((tween.aJZ && tween.aJz) || (!tween.aJZ && (tween.aJw >= tween.A() || tween.aJx <= 0)))
					{
						for (int i = 0; i < tween.A(); i++)
						{
							CardMove move = tween.aJt[i];
							if (move.SourceGroup != null)
							{
								// Each pass handles the first card in the source group whose bwn
								// flag is set (AnimateSlotCards sets it on cards leaving from
								// below the top). Pushing position past group.f() ends the for
								// loop, and the do-loop restarts the scan from 0 until no flagged
								// card is found.
								bool removed;
								do
								{
									removed = false;
									CardGroup group = move.SourceGroup;
									for (short position = 0; position < group.f(); position++)
									{
										if (move.SourceGroup.B((int)position).bwn)
										{
											group.A((int)position, false);
											position = (short)(group.f() + 1);
											removed = true;
										}
									}
								}
								while (removed);
							}
						}
						this.ClearSlot(slot, true);
						return true;
					}
					return true;
				case MoveKind.ait:
					this.UpdateFlight(slot);
					return true;
				case MoveKind.aiU:
					this.StepTransfer(slot);
					return true;
				case MoveKind.aiu:
					this.StepRelease(slot);
					return true;
				case MoveKind.aiV:
					this.InvokeCallbacks(slot);
					return true;
				// Unknown kinds are cleared with callbacks, so a slot cannot stay stuck running.
				default:
					Log.e(StringTable.Text153());
					this.ClearSlot(slot, true);
					return true;
			}
		}

		/// <summary>
		/// Advances a window of up to aJx moves starting at aJw, placing each in-flight card
		/// through ApplyPosition and landing it when its Speed reaches 1.
		/// </summary>
		public void AnimateSlotCards(int slot)
		{
			if (0 > slot || slot >= 4)
			{
				Log.e(StringTable.Text129() + slot.ToString());
				return;
			}
			CardCategory tween = this.Categories[slot];
			for (int i = 0; i < tween.aJx; i++)
			{
				if (i + tween.aJw < tween.A())
				{
					CardMove tween2 = tween.aJt[i + (int)tween.aJw];
					CardGroup group = tween2.SourceGroup;
					CardGroup group2 = tween2.TargetGroup;
					if (null == group || null == group2)
					{
						Log.c((Log.LogEntry)null);
						this.ClearSlot(slot, true);
						return;
					}
					// First visit to a move, when MoveDirection is 0. A card taken from the top of
					// its group decrements NumCards and calls group.B(true). A card taken from
					// below the top is flagged bwn so ProcessSlot removes it when the slot ends.
					if (tween2.MoveDirection == 0)
					{
						tween2.MoveDirection = 1;
						tween2.Speed = 0f;
						if (0 > (int)tween2.FromIndex || (int)tween2.FromIndex >= group.f())
						{
							Log.e(StringTable.Text154());
							this.ClearSlot(slot, true);
							return;
						}
						tween2.Velocity = tween2.FirstCard.o();
						tween2.MaxBounds = tween2.FirstCard.bwd;
						if ((int)tween2.FromIndex == group.f() - 1)
						{
							group.w.NumCards--;
							group.B(true);
						}
						else
						{
							group.B((int)tween2.FromIndex).bwn = true;
						}
						tween2.ArcPoint = tween2.Velocity;
						tween2.ArcStart = tween2.MaxBounds;
						// ToIndex 0 or more reads the destination from the target group's card and
						// LastCard.bwd, and -1 uses zero. Any other negative value returns and
						// leaves the slot running.
						if (tween2.ToIndex >= 0)
						{
							tween2.Acceleration = group2.A((int)tween2.ToIndex, true).bwa;
							tween2.Centre = tween2.LastCard.bwd;
						}
						else if (tween2.ToIndex == -1)
						{
							tween2.Acceleration = Vector3.Zero;
							tween2.Centre = Vector3.Zero;
						}
						else
						{
							Log.e(StringTable.Text155() + tween2.ToIndex.ToString() + StringTable.Text34());
							return;
						}
						// MinBounds is the position delta and Offset is the bwd delta from start
						// to destination, which ApplyPosition uses from here on.
						tween2.MinBounds.X = tween2.Acceleration.X - tween2.Velocity.X;
						tween2.MinBounds.Y = tween2.Acceleration.Y - tween2.Velocity.Y;
						tween2.MinBounds.Z = tween2.Acceleration.Z - tween2.Velocity.Z;
						tween2.Offset.X = tween2.Centre.X - tween2.MaxBounds.X;
						tween2.Offset.Y = tween2.Centre.Y - tween2.MaxBounds.Y;
						tween2.Offset.Z = tween2.Centre.Z - tween2.MaxBounds.Z;
						// The lead move of the window starts moving at once (MoveDirection 1); the
						// others wait with MoveDirection 2.
						if (i == 0)
						{
							tween2.MoveDirection = 1;
							tween2.IsComplete = true;
						}
						else
						{
							tween2.MoveDirection = 2;
							tween2.IsComplete = false;
						}
						this.ApplyPosition(slot, i + (int)tween.aJw);
						this.RaiseSlotEvent(tween2.RepeatCount, MoveKind.aiT, tween2, true);
					}
					else
					{
						if (tween2.MoveDirection == 1)
						{
							// A moving card advances by TimeSource × Threshold × Host.NY per call.
							tween2.Speed += this.TimeSource.A() * tween2.Threshold * this.Host.NY;
						}
						else if (tween.aJt[i + (int)tween.aJw - 1].Speed > 1f / (float)tween.aJx)
						{
							tween2.MoveDirection = 1;
							tween2.IsComplete = true;
						}
						if (tween2.Speed < 1f)
						{
							this.ApplyPosition(slot, i + (int)tween.aJw);
						}
						else
						{
							tween2.IsComplete = false;
							// On landing, the target group must sit at ToIndex or ToIndex - 1
							// unless ToIndex is -1 or the move stays within one group. The group
							// must also have room, or the whole slot is cleared.
							if (tween2.ToIndex != -1 && group2.f() != tween2.ToIndex && group2 != group && group2.f() != tween2.ToIndex - 1)
							{
								Log.e(StringTable.Text156());
								this.ClearSlot(slot, true);
								return;
							}
							if (group2.f() >= group2.R())
							{
								Log.e(StringTable.Text157());
								this.ClearSlot(slot, true);
								return;
							}
							// The landing card takes LastCard's bvx, and also bwd and bwc unless
							// ToIndex is -1, before being handed to group2.A.
							tween2.FirstCard.bvx = tween2.LastCard.bvx;
							if (tween2.ToIndex != -1)
							{
								tween2.FirstCard.bwd = tween2.LastCard.bwd;
								tween2.FirstCard.bwc = tween2.LastCard.bwc;
							}
							group2.A(tween2.FirstCard, false, true, true);
							// Only the lead's landing moves aJw on, so on the next call the
							// window's first move is the old second one. Since its predecessor has
							// already passed Speed 1/aJx, it switches to moving.
							if (i == 0)
							{
								tween.aJw += 1;
							}
							this.RaiseSlotEvent(tween2.CurrentRepeat, MoveKind.aiT, tween2, false);
						}
					}
				}
			}
		}
	}
}
