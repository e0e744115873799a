/*
 * Plays the celebration that follows a won game. StartVictory rolls one of eight card effects and
 * hands the card animator the matching per-card or per-frame update, with StopVictory passed in
 * every case. It also freezes the move history, prepares the title text and builds a background
 * mesh and two text layers. Each frame, TickTextFade advances the active text layer and a fade
 * state machine, and RenderVictory scrolls and tints the background, draws the board or the moving
 * cards, then the text and a fade overlay. The stage field is a step counter that StartVictory
 * resets to 0 and each effect interprets in its own way. effectIndex is -1 when idle, and the
 * running checks test it; StopVictory stops the animation, unfreezes history, releases the overlay
 * and sets effectIndex back to -1.
 */
using App.Screens;
using App.Sessions;
using App.Toolkit;
using CardsCore;
using Core;
using Microsoft.Xna.Framework;
using Resources;
using Solitaire.Core;
using System;
using TextAnimation = App.Sessions.TextBox;
using TextAnimationStep = App.Sessions.CharTrack;
using CardPile = Core.CardPile;

namespace App.Screens2
{
	public class VictoryAnimator
	{
		/// <summary>
		/// Working state of UpdateCardWave, zeroed when that effect is at stage 0. wavePhase grows
		/// by waveSpeed each frame. waveAmplitude is recomputed every frame from waveTime (advanced
		/// by waveTimeSpeed) and multiplied by waveScale. When waveTime passes 2π the speeds and
		/// scale are re-rolled. A non-zero waveDirection tilts waveRotation.X toward π; zero tilts
		/// it back to 0.
		/// </summary>
		private struct WaveState
		{
			public float wavePhase;

			public float waveSpeed;

			public Vector3 waveRotation;

			public float waveAmplitude;

			public float waveTime;

			public float waveTimeSpeed;

			public float waveScale;

			public sbyte waveDirection;
		}

		/// <summary>
		/// A delayed ramp. ResetTween deactivates it and sets a deadline. Once the deadline passes,
		/// StartTween sets a start value and rate. AdvanceTween then adds rate × FrameDelta each
		/// frame, until the caller sees value pass its end point and resets it with a new deadline.
		/// GetTweenOffset subtracts a per-card offset from value, so cards with different offsets
		/// run the same ramp at staggered times. targetIndex is free for the caller to cycle
		/// through (UpdateCardSpin uses it to pick a rotation axis).
		/// </summary>
		public struct TweenState
		{
			public bool isActive;

			public float value;

			public float rate;

			public double deadline;

			public int targetIndex;
		}

		/// <summary>
		/// Working state of UpdateCardSpin, zeroed at its stage 0. spinPhase and tiltPhase are wave
		/// phases; when either reaches π, π is subtracted and new random speeds are chosen.
		/// spinAmplitude and tiltAmount chase spinStep and tiltStep, which are derived from those
		/// waves. orbitAngle is kept in [0, 2π). pattern 0–3 selects how targets drift around the
		/// orbit, and 4 pulls every target back to the centre.
		/// </summary>
		private struct SpinState
		{
			public float spinAmplitude;

			public float spinStep;

			public float spinPhase;

			public float spinSpeed;

			public float phaseDriftStep;

			public float phaseDrift;

			public float tiltAmount;

			public float tiltStep;

			public float tiltPhase;

			public float tiltSpeed;

			public float tiltDuration;

			public float orbitAngle;

			public float orbitSpeed;

			public float orbitSpeedTarget;

			public sbyte pattern;
		}

		/// <summary>
		/// Round state of UpdateCardSweep. direction 0 makes the head card bounce off the screen
		/// edges, and any other value makes it follow two wave paths. bounceCount grows by 1 per
		/// edge bounce, or by 4 per horizontal wave wrap. Once it exceeds bounceLimit (10 plus a
		/// random amount), the effect goes to stage 2, which rolls a new round.
		/// </summary>
		private struct ScatterState
		{
			public sbyte direction;

			public int bounceCount;

			public int bounceLimit;
		}

		/// <summary>
		/// Two text layers shown in turn. Index 0 carries the victory phrase and index 1 the game
		/// title. textIndex picks the one that is updated and drawn; -1 means there are no layers.
		/// </summary>
		private TextAnimation[] textLayers = new TextAnimation[2];

		private GameScreen screen;

		private GameController controller;

		private GameCore game;

		private Cards cards;

		private MoveHistory history;

		private TouchHandler fadeOverlay;

		/// <summary>
		/// Step counter of the running effect. StartVictory resets it to 0, and each Update* method
		/// gives the values its own meaning. UpdateCardRing and AnimateCardCascade do not use it.
		/// </summary>
		private int stage;

		/// <summary>
		/// Drift, acceleration and spin rates used only by UpdateCardDrop. They are rolled at its
		/// stage 0, and driftSpeed then swings back and forth because driftAccel flips sign at a
		/// limit.
		/// </summary>
		private Vector3 driftSpeed;

		private Vector3 driftAccel;

		private Vector3 spinRate;

		private Vector3 tiltRate;

		private bool overlayReady;

		private CardPile backgroundTexture;

		private PrimitiveBatch backgroundMesh;

		private const int EffectCount = 8;

		/// <summary>
		/// Shared orbit and spin multipliers for AnimateCardCascade. Each call steps them by their
		/// deltas; the deltas flip sign past ±10 for orbitSpeed and outside 0.1–2 for spinSpeed, so
		/// both oscillate instead of growing.
		/// </summary>
		private float orbitSpeed = 1f;

		private sbyte textIndex;

		/// <summary>
		/// Fade state: 0 fades the board out, 1 fades the background in, and 2–19 count four-unit
		/// text periods. Stage 19 advances to 20, which wraps back to 2.
		/// </summary>
		private sbyte fadeStage;

		private float fadeAlpha;

		private float textBlend;

		private int effectIndex;

		private float dealSpeed;

		/// <summary>
		/// Nine colours, each channel cycling on its own phase and speed. RenderVictory assigns
		/// them to the 24 corners of the eight background triangles, so neighbouring triangles
		/// share colours.
		/// </summary>
		private Engine.ColourRGBA[] vertexColours = new Engine.ColourRGBA[9];

		private bool restorePending;

		private Vector3[] colourPhases = new Vector3[9];

		private Vector3[] colourSpeeds = new Vector3[9];

		private bool textCycleDone;

		private int phraseSection;

		/// <summary>
		/// Title text built by PrepareTitleText. subtitleText is non-null only when the formatted
		/// title was too long and had to be split.
		/// </summary>
		private string titleText;

		private string subtitleText;

		private float textScale;

		private const float TextureCycleOffset = 3f;

		private float spinSpeed = 1f;

		private float orbitSpeedDelta = 1f;

		private float spinSpeedDelta = 1f;

		private WaveState wave;

		private double scatterDeadline;

		private TweenState spinFlipTween;

		private TweenState spinTiltTween;

		private SpinState spin;

		private TweenState pendulumTween;

		private TweenState pendulumTiltTween;

		private ScatterState sweepState;

		private TweenState sweepTween;

		private TweenState sweepTiltTween;

		private float sweepPhaseX;

		private float sweepPhaseY;

		private float lastSweepPhaseX;

		private double textCycleTime;

		private const float FullAlpha = 1f;

		/// <summary>
		/// Scroll offsets of the background texture. They are static, so the scroll carries on from
		/// where the previous victory left it. RenderVictory keeps texU0/texV0 in (0, 1] and
		/// texU1/texV1 exactly 3 above them.
		/// </summary>
		private static float texU0 = 0f;

		private static float texV0 = 0f;

		private static float texU1 = 3f;

		private static float texV1 = 3f;

		private static float texUSpeed = 1f;

		private static float texVSpeed = 1f;

		/// <summary>
		/// Collects the controller's game core, cards, move history and host screen, asserting each
		/// is present. Everything else starts idle: effectIndex -1 means not running, textIndex -1
		/// means no text layers, and all vertex colours are opaque white.
		/// </summary>
		internal VictoryAnimator(GameController owner)
		{
			controller = owner;
			Log.Assert(controller != null, StringTable.AnimatorControllerCheck());
			game = owner.GetGameCore();
			Log.Assert(game != null, StringTable.AnimatorGameCheck());
			cards = owner.GetCards();
			Log.Assert(cards != null, StringTable.AnimatorCardsCheck());
			history = owner.GetMoveHistory();
			Log.Assert(history != null, StringTable.AnimatorHistoryCheck());
			screen = controller.GetHost();
			fadeOverlay = new TouchHandler(screen);
			backgroundTexture = null;
			backgroundMesh = null;
			textLayers[0] = null;
			textLayers[1] = null;
			textIndex = -1;
			stage = 0;
			driftSpeed = new Vector3(0f, 0f, 0f);
			driftAccel = new Vector3(0f, 0f, 0f);
			spinRate = new Vector3(0f, 0f, 0f);
			tiltRate = new Vector3(0f, 0f, 0f);
			overlayReady = false;
			fadeStage = 0;
			fadeAlpha = 1f;
			textBlend = 0f;
			effectIndex = -1;
			dealSpeed = 0f;
			restorePending = false;
			for (int i = 0; i < 9; i++)
			{
				vertexColours[i] = new Engine.ColourRGBA(1f, 1f, 1f, 1f);
			}
			textCycleDone = false;
			phraseSection = -1;
			titleText = null;
			subtitleText = null;
			textScale = 1f;
		}

		/// <summary>
		/// Randomises each background colour channel with a phase in [0, 2π) and a cycle speed
		/// between 0.1 and 0.3, then picks the effect and starts the card animation. StartAnimation
		/// must come before BeginOverlay, because BeginOverlay returns at once unless
		/// IsVictoryRunning sees the cards animating with effectIndex set. The section index is
		/// looked up, the title is prepared and music is switched over last.
		/// </summary>
		public void StartVictory(float speed)
		{
			for (int i = 0; i < 9; i++)
			{
				colourPhases[i].X = CursorTools.RandomUpTo(6.2831855f, false);
				colourPhases[i].Y = CursorTools.RandomUpTo(6.2831855f, false);
				colourPhases[i].Z = CursorTools.RandomUpTo(6.2831855f, false);
				colourSpeeds[i].X = CursorTools.RandomRange(0.1f, 0.3f, true);
				colourSpeeds[i].Y = CursorTools.RandomRange(0.1f, 0.3f, true);
				colourSpeeds[i].Z = CursorTools.RandomRange(0.1f, 0.3f, true);
			}
			fadeStage = 0;
			fadeAlpha = 1f;
			textBlend = 0f;
			textCycleDone = false;
			effectIndex = BinaryHelper.RandomInt(8);
			dealSpeed = speed;
			// Every Forward* method only calls InitCardForDeal, so the pairing of Forward* methods
			// with effects does not change the starting layout. Effect 0 passes per-card callbacks
			// (ForwardCardInit, AnimateCardCascade). The other effects pass a whole-group update
			// that takes a frame number.
			if (effectIndex == 0)
			{
				controller.GetCards().StartAnimation(52, speed, null, null, ForwardCardInit, AnimateCardCascade, StopVictory, true);
				history.IsFrozen = true;
			}
			else if (effectIndex == 1)
			{
				// This branch does not freeze the history itself; UpdateCardDrop freezes it once
				// its stage reaches 2.
				controller.GetCards().StartAnimation(52, speed, null, UpdateCardDrop, ForwardCardCascade, null, StopVictory, true);
			}
			else if (effectIndex == 2)
			{
				controller.GetCards().StartAnimation(52, speed, null, UpdateCardRing, ForwardCardDrop, null, StopVictory, true);
				history.IsFrozen = true;
			}
			else if (effectIndex == 3)
			{
				controller.GetCards().StartAnimation(52, speed, null, UpdateCardWave, ForwardCardRing, null, StopVictory, true);
				history.IsFrozen = true;
			}
			else if (effectIndex == 4)
			{
				controller.GetCards().StartAnimation(52, speed, null, UpdateCardScatter, ForwardCardWave, null, StopVictory, true);
				history.IsFrozen = true;
			}
			else if (effectIndex == 5)
			{
				controller.GetCards().StartAnimation(52, speed, null, UpdateCardSpin, ForwardCardScatter, null, StopVictory, true);
				history.IsFrozen = true;
			}
			else if (effectIndex == 6)
			{
				controller.GetCards().StartAnimation(52, speed, null, UpdateCardPendulum, ForwardCardSpin, null, StopVictory, true);
				history.IsFrozen = true;
			}
			else
			{
				controller.GetCards().StartAnimation(52, speed, null, UpdateCardSweep, ForwardCardPendulum, null, StopVictory, true);
				history.IsFrozen = true;
			}
			stage = 0;
			phraseSection = LanguageManager.GetSectionIndex(StringTable.VictoryPhrase());
			PrepareTitleText(false);
			BeginOverlay();
			controller.ApplyMusicState(true);
		}

		/// <summary>
		/// Formats the localized title with the game name and sizes it for the screen layout. The
		/// layout value indexes two five-entry tables, so it must be 0–4. When the formatted title
		/// reaches the layout's limit, the title becomes the bare game name and a localized
		/// subtitle is added; the longer of the two lines then drives the scale. Both strings are
		/// upper-cased when StringUtil reports that they need it.
		/// </summary>
		private void PrepareTitleText(bool refresh = false)
		{
			subtitleText = null;
			int gameIndex = -1;
			if (gameIndex < 0)
			{
				gameIndex = game.CurrentGameIndex;
			}
			titleText = LanguageManager.FormatPhrase(StringTable.VictoryGameTitle(), game.GetLocalizedGameName(gameIndex));
			// Per-layout limits. A formatted title of at least maxLength characters is split into
			// two lines, and baseLength is the length that still draws at full scale.
			int[] maxLengths = new int[5]
			{
				50,
				25,
				35,
				30,
				40
			};
			int[] baseLengths = new int[5]
			{
				35,
				15,
				25,
				20,
				30
			};
			int maxLength = maxLengths[(int)((global::Core.DeviceProfile)screen).GetLayout(global::Core.DeviceProfile.Layout.Unset)];
			int baseLength = baseLengths[(int)((global::Core.DeviceProfile)screen).GetLayout(global::Core.DeviceProfile.Layout.Unset)];
			int longest;
			if (titleText.Length >= maxLength)
			{
				titleText = game.GetLocalizedGameName(gameIndex);
				subtitleText = LanguageManager.GetPhraseAlias(StringTable.VictorySubtitle()).Resolve();
				longest = Math.Max(titleText.Length, subtitleText.Length);
			}
			else
			{
				longest = titleText.Length;
			}
			// Scale is baseLength / max(longest, baseLength). For example, with base 35 and a
			// 42-character title: 35/42 ≈ 0.833. Any title of 35 characters or fewer keeps scale
			// 1.
			textScale = 1f / ((float)Math.Max(longest, baseLength) / (float)baseLength);
			Log.Info(StringTable.TextLengthLabel() + longest + StringTable.TextBaseLabel() + baseLength + StringTable.TextScaleLabel() + textScale);
			if (StringUtil.NeedsUpperCase(titleText))
			{
				titleText = titleText.ToUpper();
			}
			if (StringUtil.NeedsUpperCase(subtitleText))
			{
				subtitleText = subtitleText.ToUpper();
			}
		}

		/// <summary>
		/// Sets up the two text layers and their step sequences. With reuseLayers false, both
		/// layers are created new and textIndex restarts at 0. With true (called from TickTextFade
		/// when the cycle returns to layer 0), the existing layers and textIndex are kept and only
		/// their settings and steps are rebuilt, with a freshly rolled tint. Layer 1 is sized 1.1×
		/// layer 0 and then multiplied by textScale, so a long title shrinks to fit.
		/// </summary>
		public void BuildTextLayers(bool reuseLayers)
		{
			if (!reuseLayers)
			{
				textIndex = 0;
				textLayers[0] = new TextAnimation(screen);
				textLayers[1] = new TextAnimation(screen);
			}
			Vector2[] sizes = new Vector2[5]
			{
				new Vector2(0.18f, 0.36f),
				new Vector2(0.33f, 0.25f),
				new Vector2(0.22f, 0.35f),
				new Vector2(0.3f, 0.28f),
				new Vector2(0.17f, 0.31f)
			};
			Vector2 size = sizes[(int)((global::Core.DeviceProfile)screen).GetLayout(global::Core.DeviceProfile.Layout.Unset)];
			Vector2 sizeScale = new Vector2(1f, 1f);
			float depth = 1f;
			for (int i = 0; i < 2; i++)
			{
				textLayers[i].Configure(controller.GetEngineConfig());
				if (i == 0)
				{
					textLayers[i].SetSize(size.X * sizeScale.X, size.Y * sizeScale.Y, depth);
				}
				else
				{
					textLayers[i].SetSize(size.X * 1.1f * textScale * sizeScale.X, size.Y * 1.1f * textScale * sizeScale.Y, depth);
				}
				textLayers[i].SetOffset(0f, 21f, 0f);
			}
			// The phrase goes through the ?. operator, so a missing alias passes null to SetText
			// instead of throwing. When a subtitle exists, the title layer shows both lines joined
			// by the line separator.
			textLayers[0].SetText(LanguageManager.GetPhraseAlias(StringTable.VictoryPhrase())?.Resolve());
			if (!StringUtil.IsEmpty(subtitleText))
			{
				string text = StringTable.Text29();
				if (text != null)
				{
					string combined = titleText;
					combined = combined + StringTable.LineSeparator() + subtitleText;
					textLayers[1].SetText(combined, false);
				}
			}
			else
			{
				textLayers[1].SetText(titleText);
			}
			// Random tint per channel, between 0.6 and 1. The colour-cycle steps of both layers
			// swing between white and this tint. On phones the tint is also multiplied by the
			// display brightness.
			float[] tint = new float[3];
			for (int j = 0; j < 3; j++)
			{
				tint[j] = CursorTools.RandomRange(0.6f, 1f, false);
			}
			if (App.Toolkit.DeviceProfile.IsPhoneFamily())
			{
				for (int k = 0; k < 3; k++)
				{
					tint[k] *= controller.GetScreenManager(false).GetDisplay().GetBrightness();
				}
			}
			// Both multipliers are 1.0, so every delay below runs at its base length.
			double holdScale = 1.0;
			double fadeScale = 1.0;
			// Phrase layer sequence: start white at zero alpha, fade in, cycle between white and
			// the tint, pulse, hold 8, fade out, then wait 5. TickTextFade switches to the other
			// layer when IsFinished reports this sequence done.
			TextAnimation title = textLayers[0];
			title.ClearSteps();
			Engine.ColourRGB colour = Engine.Colour.White;
			title.AddColour(new Engine.ColourRGBA(ref colour, 0f)).SetTiming(0.0, 3.0 * fadeScale, 0.0);
			title.AddFadeIn(0.2f, false).SetActive(true);
			colour = Engine.Colour.White;
			title.AddColourCycle(new Engine.ColourRGBA(ref colour, 1f), new Engine.ColourRGBA(tint[0], tint[1], tint[2], 1f), 0.10000000149011612, 0.10000000149011612, 0.1f);
			title.AddPulse(0.2f, 0.5f).SetTiming(0.0, 1.0, 0.0);
			title.AddDelay(8.0 * holdScale);
			title.AddFadeOut(0.5f, false).SetActive(true);
			title.AddDelay(5.0 * fadeScale).SetActive(true);
			// Title layer sequence: colour cycle, fade in, wait 3, a wobble, hold 6, a smaller
			// wobble, hold 5, fade out, then a 15-long tail before the layer counts as finished.
			TextAnimation subtitle = textLayers[1];
			subtitle.ClearSteps();
			colour = Engine.Colour.White;
			subtitle.AddColourCycle(new Engine.ColourRGBA(ref colour, 1f), new Engine.ColourRGBA(tint[0], tint[1], tint[2], 1f), 0.10000000149011612, 0.10000000149011612, 0.1f);
			subtitle.AddFadeIn(0.2f, false);
			subtitle.AddDelay(3.0 * fadeScale);
			TextAnimationStep firstWobble = subtitle.AddWobble((sbyte)0, (sbyte)1, 0.7f, 0.2f);
			firstWobble.SetTiming(0.0, 1.0, 0.0);
			firstWobble.SetActive(true);
			subtitle.AddDelay(6.0 * holdScale).SetActive(true);
			TextAnimationStep secondWobble = subtitle.AddWobble((sbyte)0, (sbyte)1, 0.4f, 0.2f);
			secondWobble.SetTiming(0.0, 1.0, 0.0);
			secondWobble.SetActive(true);
			subtitle.AddDelay(5.0 * holdScale);
			subtitle.AddFadeOut(0.5f, false).SetActive(true);
			subtitle.AddDelay(15.0 * fadeScale).SetActive(true);
		}

		public void RefreshText()
		{
			BuildTextLayers(false);
		}

		/// <summary>
		/// Puts a card at (0, 80, -100), unrotated, visible, face up, at the dealer's default scale
		/// and the current deal speed. The face comes from index: suit = 3 − index/13 + 1, with 4
		/// wrapping to 0, and rank = 13 − index%13. So indices 0–12 are suit 0, ranks 13 down to 1;
		/// 13–25 are suit 3; 26–38 are suit 2; 39–51 are suit 1. Index 51 gives suit 1, rank 1.
		/// </summary>
		public void InitCardForDeal(int index, ref Cards.CardSprite card)
		{
			card.Position.X = 0f;
			card.Position.Y = 80f;
			card.Position.Z = -100f;
			card.Rotation.X = 0f;
			card.Rotation.Y = 0f;
			card.Rotation.Z = 0f;
			card.Visible = true;
			card.Speed = dealSpeed;
			card.Scale = controller.GetDealer().DefaultScale;
			int suit = 3 - index / 13;
			suit++;
			if (suit == 4)
			{
				suit = 0;
			}
			int rank = 14 - (index % 13 + 1);
			card.Face.SetCard(suit, rank);
			card.Face.FaceUp = true;
		}

		public void ForwardCardInit(int index, ref Cards.CardSprite card)
		{
			InitCardForDeal(index, ref card);
		}

		/// <summary>
		/// Per-card state machine for effect 0. Each card sets up its orbit (state 0), waits for
		/// its predecessor (1), lifts (2), eases onto its orbiting anchor (3), then locks to it (4
		/// and later). step scales with the card's own speed and the frame time. After the switch,
		/// every state moves the anchor around an ellipse and spins the target, so the easing
		/// chases a moving point.
		/// </summary>
		public void AnimateCardCascade(int index, ref Cards.CardSprite card)
		{
			float step = card.Speed * screen.FrameDelta * 3f;
			Vector3 targetScale = new Vector3(0.8f, 0.8f, 0.8f);
			float restHeight = Dealer.LiftHeight * 0.5f * targetScale.Y;
			switch (card.State)
			{
			case 0:
			{
				// Cards share a start angle per pair of halves through index % 26. With 52
				// sprites, index 39 gives fraction 0.25, so Motion.Z = π and Target.Z = π. Cards
				// below 26 get a flipped Y rotation, a mirrored and 1.5× wider orbit (X radius
				// −24, Y radius 24) and different orbit and spin multipliers. Cards below 13 also
				// turn a further half circle in Z, wrapped back under 2π.
				float fraction = (float)(index % 26) / (float)controller.GetCards().SpriteGroups[0].Count();
				card.Motion.X = 16f;
				card.Motion.Y = 16f;
				card.Motion.Z = fraction * 2f * ((float)Math.PI * 2f);
				card.ParamA = 0.8f;
				card.ParamB = 1.2f;
				card.Anchor.Z = restHeight;
				card.Target.Y = 0f;
				card.Target.Z = fraction * (float)Math.PI * 4f;
				if (index < 26)
				{
					card.Target.Y += (float)Math.PI;
					card.Motion.X = 0f - card.Motion.X * 1.5f;
					card.Motion.Y *= 1.5f;
					card.ParamA = 0.5f;
					card.ParamB = 2.5f;
				}
				if (index < 13)
				{
					card.Target.Z += (float)Math.PI;
					if (card.Target.Z > (float)Math.PI * 2f)
					{
						card.Target.Z -= (float)Math.PI * 2f;
					}
				}
				card.State = 1;
				break;
			}
			case 1:
				// Each card waits until the previous index has reached state 2, so the cards set
				// off one after another. Card 0 passes straight through. A card sound plays on the
				// hand-off when card sounds are on and the card has a sound index.
				if (index != 0 && controller.GetCards().SpriteGroups[0].Sprites[index - 1].State < 2)
				{
					break;
				}
				card.Progress += 3f * step;
				if (index == 0 || card.Progress >= 1f)
				{
					card.State = 2;
					card.Progress = 1f;
					if (controller.GetUserOptions(false).Sounds.CardSoundsOn && card.SoundIndex != 0)
					{
						controller.GetSessionSaver().PlayCardSound(card.SoundIndex - 1);
					}
				}
				break;
			case 2:
				// Progress runs from 1 to 2 in this state. Each call moves the anchor height by
				// the fraction (progress − 1) of the remaining gap to four times the rest height,
				// so the lift speeds up as progress grows. Once progress reaches 2 the anchor
				// drops back to the rest height for state 3.
				card.Anchor.Z = (restHeight * 4f - card.Anchor.Z) * (card.Progress - 1f) + card.Anchor.Z;
				card.Position.Z = card.Anchor.Z;
				card.Progress += 4f * step;
				if (card.Progress >= 2f)
				{
					card.Anchor.Z = restHeight;
					card.State = 3;
				}
				break;
			case 3:
				// For each axis, a full turn is subtracted when that brings the rotation closer to
				// its target, so the interpolation below takes the shorter way round.
				if (ColourBlender.Abs(card.Rotation.X - ((float)Math.PI * 2f) - card.Target.X) < ColourBlender.Abs(card.Rotation.X - card.Target.X))
				{
					card.Rotation.X -= (float)Math.PI * 2f;
				}
				if (ColourBlender.Abs(card.Rotation.Y - ((float)Math.PI * 2f) - card.Target.Y) < ColourBlender.Abs(card.Rotation.Y - card.Target.Y))
				{
					card.Rotation.Y -= (float)Math.PI * 2f;
				}
				if (ColourBlender.Abs(card.Rotation.Z - ((float)Math.PI * 2f) - card.Target.Z) < ColourBlender.Abs(card.Rotation.Z - card.Target.Z))
				{
					card.Rotation.Z -= (float)Math.PI * 2f;
				}
				// The blend factor is progress − 2, which grows from 0 to 1 while progress goes
				// from 2 to 3. Early frames barely move the card, and the last frames pull it
				// almost fully onto the anchor and target. Progress only gains 0.01 × step per
				// call, so this state lasts much longer than the others.
				card.Position.X = (card.Anchor.X - card.Position.X) * (card.Progress - 2f) + card.Position.X;
				card.Position.Y = (card.Anchor.Y - card.Position.Y) * (card.Progress - 2f) + card.Position.Y;
				card.Position.Z = (card.Anchor.Z - card.Position.Z) * (card.Progress - 2f) + card.Position.Z;
				card.Rotation.X = (card.Target.X - card.Rotation.X) * (card.Progress - 2f) + card.Rotation.X;
				card.Rotation.Y = (card.Target.Y - card.Rotation.Y) * (card.Progress - 2f) + card.Rotation.Y;
				card.Rotation.Z = (card.Target.Z - card.Rotation.Z) * (card.Progress - 2f) + card.Rotation.Z;
				card.Progress += 0.01f * step;
				if (card.Progress >= 3f)
				{
					card.State = 4;
				}
				// Scale moves toward 0.8 on each axis by 1.1 × step per call and is clamped so
				// that it never passes 0.8.
				if (card.Scale.X < targetScale.X)
				{
					card.Scale.X += step * 1.1f;
					if (card.Scale.X > targetScale.X)
					{
						card.Scale.X = targetScale.X;
					}
				}
				else if (card.Scale.X > targetScale.X)
				{
					card.Scale.X -= step * 1.1f;
					if (card.Scale.X < targetScale.X)
					{
						card.Scale.X = targetScale.X;
					}
				}
				if (card.Scale.Y < targetScale.Y)
				{
					card.Scale.Y += step * 1.1f;
					if (card.Scale.Y > targetScale.Y)
					{
						card.Scale.Y = targetScale.Y;
					}
				}
				else if (card.Scale.Y > targetScale.Y)
				{
					card.Scale.Y -= step * 1.1f;
					if (card.Scale.Y < targetScale.Y)
					{
						card.Scale.Y = targetScale.Y;
					}
				}
				if (card.Scale.Z < targetScale.Z)
				{
					card.Scale.Z += step * 1.1f;
					if (card.Scale.Z > targetScale.Z)
					{
						card.Scale.Z = targetScale.Z;
					}
				}
				else if (card.Scale.Z > targetScale.Z)
				{
					card.Scale.Z -= step * 1.1f;
					if (card.Scale.Z < targetScale.Z)
					{
						card.Scale.Z = targetScale.Z;
					}
				}
				break;
			default:
				if (card.Scale.X < targetScale.X)
				{
					card.Scale.X += step * 1.1f;
					if (card.Scale.X > targetScale.X)
					{
						card.Scale.X = targetScale.X;
					}
				}
				else if (card.Scale.X > targetScale.X)
				{
					card.Scale.X -= step * 1.1f;
					if (card.Scale.X < targetScale.X)
					{
						card.Scale.X = targetScale.X;
					}
				}
				if (card.Scale.Y < targetScale.Y)
				{
					card.Scale.Y += step * 1.1f;
					if (card.Scale.Y > targetScale.Y)
					{
						card.Scale.Y = targetScale.Y;
					}
				}
				else if (card.Scale.Y > targetScale.Y)
				{
					card.Scale.Y -= step * 1.1f;
					if (card.Scale.Y < targetScale.Y)
					{
						card.Scale.Y = targetScale.Y;
					}
				}
				if (card.Scale.Z < targetScale.Z)
				{
					card.Scale.Z += step * 1.1f;
					if (card.Scale.Z > targetScale.Z)
					{
						card.Scale.Z = targetScale.Z;
					}
				}
				else if (card.Scale.Z > targetScale.Z)
				{
					card.Scale.Z -= step * 1.1f;
					if (card.Scale.Z < targetScale.Z)
					{
						card.Scale.Z = targetScale.Z;
					}
				}
				// From state 4 on the card is pinned to the moving anchor and spinning target.
				card.Position = card.Anchor;
				card.Rotation = card.Target;
				break;
			}
			card.Anchor.X = card.Motion.X * (float)Math.Sin(card.Motion.Z);
			card.Anchor.Y = card.Motion.Y * (float)Math.Cos(card.Motion.Z);
			// orbitSpeed and spinSpeed are shared by all cards and stepped once per call. Their
			// deltas reverse outside ±10 and outside 0.1–2, so the whole group's orbit speeds up,
			// reverses and slows in a loop.
			if (orbitSpeedDelta > 0f && orbitSpeed > 10f)
			{
				orbitSpeedDelta = 0f - orbitSpeedDelta;
			}
			else if (orbitSpeedDelta < 0f && orbitSpeed < -10f)
			{
				orbitSpeedDelta = 0f - orbitSpeedDelta;
			}
			if (spinSpeedDelta > 0f && spinSpeed > 2f)
			{
				spinSpeedDelta = 0f - spinSpeedDelta;
			}
			else if (spinSpeedDelta < 0f && spinSpeed < 0.1f)
			{
				spinSpeedDelta = 0f - spinSpeedDelta;
			}
			orbitSpeed += 0.02f * orbitSpeedDelta * screen.FrameDelta;
			spinSpeed += 0.007f * spinSpeedDelta * screen.FrameDelta;
			// The orbit angle advances by the card's multiplier times the shared orbit speed and
			// is wrapped into [0, 2π). The Y spin is computed in degrees, converted with π/180 and
			// wrapped the same way.
			card.Motion.Z += card.ParamA * 0.2f * step * orbitSpeed;
			if (card.Motion.Z >= (float)Math.PI * 2f)
			{
				card.Motion.Z -= (float)Math.PI * 2f;
			}
			else if (card.Motion.Z < 0f)
			{
				card.Motion.Z += (float)Math.PI * 2f;
			}
			card.Target.Y += card.ParamB * 15f * step * spinSpeed * ((float)Math.PI / 180f);
			if (card.Target.Y >= (float)Math.PI * 2f)
			{
				card.Target.Y -= (float)Math.PI * 2f;
			}
			else if (card.Target.Y < 0f)
			{
				card.Target.Y += (float)Math.PI * 2f;
			}
		}

		public void ForwardCardCascade(int index, ref Cards.CardSprite card)
		{
			InitCardForDeal(index, ref card);
		}

		/// <summary>
		/// Whole-group update for the drop effect. Stage 0 rolls the random rates and stacks every
		/// sprite on the stock pile. Stage 1 shrinks the sprites to nothing, and stage 2 regrows
		/// them at the centre. From stage 2 on, a per-sprite state machine launches each card from
		/// the pile, glides it to the centre and then floats it along sine paths. deckCount is
		/// TotalCards / 52, at least 1, and sets how high the remaining pile sits.
		/// </summary>
		public void UpdateCardDrop(int frame)
		{
			int deckCount = game.CurrentGame.Rules.TotalCards / 52;
			if (deckCount < 1)
			{
				deckCount = 1;
			}
			if (stage == 0)
			{
				Vector3Extensions.Set(ref driftSpeed, CursorTools.RandomRange(0.2f, 2f, true), CursorTools.RandomRange(0.2f, 2f, true), CursorTools.RandomRange(2.5f, 4f, true));
				Vector3Extensions.Set(ref driftAccel, CursorTools.RandomRange(0.03f, 0.2f, true), CursorTools.RandomRange(0.03f, 0.2f, true), CursorTools.RandomRange(0.03f, 0.2f, true));
				Vector3Extensions.Set(ref spinRate, 0f, CursorTools.RandomRange(30f, 70f, true) * ((float)Math.PI / 180f), CursorTools.RandomRange(90f, 160f, true) * ((float)Math.PI / 180f));
				Vector3Extensions.Set(ref tiltRate, CursorTools.RandomRange(4f, 20f, true) * ((float)Math.PI / 180f), CursorTools.RandomRange(4f, 20f, true) * ((float)Math.PI / 180f), CursorTools.RandomRange(4f, 20f, true) * ((float)Math.PI / 180f));
				CursorTools.RandomRange(15f, 80f, true);
				CursorTools.RandomRange(30f, 180f, true);
				for (int i = 0; i < controller.GetCards().SpriteGroups[0].Count(); i++)
				{
					Cards.CardSprite sprite = controller.GetCards().SpriteGroups[0].Sprites[i];
					sprite.Position.X = game.CurrentGame.Piles.Stock.Pos.X;
					sprite.Position.Y = game.CurrentGame.Piles.Stock.Pos.Y;
					// All sprites start at the top of a full stack: stock Z plus one card
					// thickness per card in the rules.
					sprite.Position.Z = game.CurrentGame.Piles.Stock.Pos.Z + controller.GetDealer().CardThickness * (float)game.CurrentGame.Rules.TotalCards;
					sprite.StartTime = screen.Time;
				}
				stage = 1;
				return;
			}
			if (stage == 1)
			{
				for (int i = 0; i < controller.GetCards().SpriteGroups[0].Count(); i++)
				{
					Cards.CardSprite sprite = controller.GetCards().SpriteGroups[0].Sprites[i];
					// Shrinks at 1000 per unit of frame time, which is effectively one frame. The
					// stage moves on as soon as any sprite's X scale clamps to 0.
					sprite.Scale.X -= 1000f * screen.FrameDelta;
					sprite.Scale.Y -= 1000f * screen.FrameDelta;
					sprite.Scale.Z -= 1000f * screen.FrameDelta;
					if (sprite.Scale.X < 0f)
					{
						sprite.Scale.X = 0f;
						stage = 2;
					}
					if (sprite.Scale.Y < 0f)
					{
						sprite.Scale.Y = 0f;
					}
					if (sprite.Scale.Z < 0f)
					{
						sprite.Scale.Z = 0f;
					}
				}
				return;
			}
			if (stage == 2)
			{
				for (int i = 0; i < controller.GetCards().SpriteGroups[0].Count(); i++)
				{
					Cards.CardSprite sprite = controller.GetCards().SpriteGroups[0].Sprites[i];
					// Regrows at 0.1 per unit of frame time and moves on when an X scale reaches
					// 1. Meanwhile every sprite is held at the centre at rest height. The
					// per-sprite pass below runs only from this stage on.
					sprite.Scale.X += 0.1f * screen.FrameDelta;
					sprite.Scale.Y += 0.1f * screen.FrameDelta;
					sprite.Scale.Z += 0.1f * screen.FrameDelta;
					if (sprite.Scale.X > 1f)
					{
						sprite.Scale.X = 1f;
						stage = 3;
					}
					if (sprite.Scale.Y > 1f)
					{
						sprite.Scale.Y = 1f;
					}
					if (sprite.Scale.Z > 1f)
					{
						sprite.Scale.Z = 1f;
					}
					sprite.Position = new Vector3(0f, 0f, controller.GetDealer().RestHeight);
				}
				history.IsFrozen = true;
			}
			else
			{
				history.IsFrozen = true;
			}
			for (int i = 0; i < controller.GetCards().SpriteGroups[0].Count(); i++)
			{
				Cards.CardSprite sprite = controller.GetCards().SpriteGroups[0].Sprites[i];
				if (sprite.State == 0)
				{
					// A sprite leaves (52 − i) × 0.09 after its start time, so higher indices go
					// first. For example, index 51 leaves after 0.09 and index 0 after 4.68.
					if (screen.Time > sprite.StartTime + (52 - i) * 0.09)
					{
						sprite.State = 1;
						sprite.StartTime = screen.Time;
						for (int below = i - 1; below >= 0; below--)
						{
							// When sprite i leaves, every lower index is dropped to a pile height
							// of i × deckCount card thicknesses. For example, i = 30 with one deck
							// puts the rest of the pile 30 thicknesses above the stock, so the
							// pile visibly shrinks.
							controller.GetCards().SpriteGroups[0].Sprites[below].Position.Z = game.CurrentGame.Piles.Stock.Pos.Z + controller.GetDealer().CardThickness * (float)i * (float)deckCount;
						}
					}
				}
				else if (sprite.State == 1)
				{
					sprite.State = 2;
					sprite.Target = new Vector3(0f, 0f, controller.GetDealer().RestHeight);
				}
				else if (sprite.State == 2)
				{
					// Each call covers a tenth of the remaining distance in X, Y and Z. The sprite
					// settles once both the X and Y steps fall below 0.2. Z is not tested.
					float deltaX = sprite.Target.X - sprite.Position.X;
					float deltaY = sprite.Target.Y - sprite.Position.Y;
					float deltaZ = sprite.Target.Z - sprite.Position.Z;
					deltaX /= 10f;
					sprite.Position.X += deltaX;
					deltaY /= 10f;
					sprite.Position.Y += deltaY;
					deltaZ /= 10f;
					sprite.Position.Z += deltaZ;
					if (ColourBlender.Abs(deltaX) < 0.2f && ColourBlender.Abs(deltaY) < 0.2f)
					{
						sprite.State = 3;
					}
				}
				else if (sprite.State == 3)
				{
					sprite.ParamA = 0f;
					sprite.ParamB = 0f;
					// ParamC starts at 3π/2, where the sine is −1, so the Z term below starts
					// exactly at the anchor height. The X and Y sines start at 0 and begin at the
					// anchor too.
					sprite.ParamC = (float)Math.PI * 3f / 2f;
					sprite.State = 4;
					sprite.Anchor = sprite.Position;
				}
				else if (sprite.State == 4)
				{
					sprite.ParamA += driftSpeed.X * screen.FrameDelta;
					sprite.ParamB += driftSpeed.Y * screen.FrameDelta;
					sprite.ParamC += driftSpeed.Z * screen.FrameDelta;
					// The float path swings up to half of HalfWidth in X and 0.525 of HalfHeight
					// in Y around the anchor, and ±16 in Z lifted by 16. The phase speeds come
					// from the shared driftSpeed.
					sprite.Position.X = (float)Math.Sin(sprite.ParamA) * game.HalfWidth * 0.5f + sprite.Anchor.X;
					sprite.Position.Y = (float)Math.Sin(sprite.ParamB) * game.HalfHeight * 0.525f + sprite.Anchor.Y;
					sprite.Position.Z = (float)Math.Sin(sprite.ParamC) * 16f + sprite.Anchor.Z + 16f;
					sprite.Rotation.Y += spinRate.Y * screen.FrameDelta;
					sprite.Rotation.Z += spinRate.Z * screen.FrameDelta;
				}
			}
			// driftAccel reverses once driftSpeed passes ±1.5 in X and Y or ±2 in Z, so the drift
			// speeds keep swinging and the float never settles into one rhythm.
			driftSpeed.X += driftAccel.X * screen.FrameDelta;
			driftSpeed.Y += driftAccel.Y * screen.FrameDelta;
			driftSpeed.Z += driftAccel.Z * screen.FrameDelta;
			if ((driftAccel.X > 0f && driftSpeed.X > 1.5f) || (driftAccel.X < 0f && driftSpeed.X < -1.5f))
			{
				driftAccel.X = 0f - driftAccel.X;
			}
			if ((driftAccel.Y > 0f && driftSpeed.Y > 1.5f) || (driftAccel.Y < 0f && driftSpeed.Y < -1.5f))
			{
				driftAccel.Y = 0f - driftAccel.Y;
			}
			if ((driftAccel.Z > 0f && driftSpeed.Z > 2f) || (driftAccel.Z < 0f && driftSpeed.Z < -2f))
			{
				driftAccel.Z = 0f - driftAccel.Z;
			}
		}

		public void ForwardCardDrop(int index, ref Cards.CardSprite card)
		{
			InitCardForDeal(index, ref card);
		}

		/// <summary>
		/// Tunnel effect driven by Position.Z. Sprites are spread along Z and sink at a fixed rate
		/// while scaling with depth. The sprite that reaches the target depth is pushed back by 300
		/// and rotated to the end of the array, so sprite order always matches depth order. A
		/// sprite in state 0 goes straight into the state-1 randomising in the same call.
		/// </summary>
		public void UpdateCardRing(int frame)
		{
			Cards.CardSpriteGroup group = controller.GetCards().SpriteGroups[0];
			for (int i = 0; i < group.Count(); i++)
			{
				Cards.CardSprite sprite = group.Sprites[i];
				if (sprite.State == 0)
				{
					// Start depths are spread evenly from 150. With 52 sprites, step 300/52 ≈
					// 5.77, index 0 sits at 150, index 26 at 300 and index 51 at about 444.
					sprite.Position.Z = 150f + (float)i * (300f / (float)group.Count());
					sprite.Target = new Vector3(0f, 0f, 0f);
					sprite.State = 1;
				}
				if (sprite.State == 1)
				{
					sprite.Position.X = CursorTools.RandomRange((float)game.Width * 0.02f, (float)game.Width * 0.03f, true);
					sprite.Position.Y = CursorTools.RandomRange((float)game.Height * 0.02f, (float)game.Height * 0.03f, true);
					sprite.ParamA = CursorTools.RandomRange(0f, 30f, true) * ((float)Math.PI / 180f);
					sprite.Rotation.Z = CursorTools.RandomUpTo(360f, false) * ((float)Math.PI / 180f);
					sprite.State = 2;
				}
				else if (sprite.State == 2)
				{
					// Scale is proportional to depth: Z = 300 draws at 0.9, and Z = 150 at 0.45.
					float scale = 0.9f * sprite.Position.Z / 300f;
					sprite.Scale = new Vector3(scale, scale, scale);
					sprite.Position.Z -= 10f * screen.FrameDelta;
					sprite.Rotation.Z += sprite.ParamA * screen.FrameDelta;
					if (!(sprite.Position.Z <= sprite.Target.Z))
					{
						continue;
					}
					// Index 0 always has the smallest depth and every sprite sinks at the same
					// rate, so only index 0 can reach the target; any other index reaching it goes
					// to Log.Fail. The recycled sprite comes back at 300, just above the previous
					// last sprite (about 294 in the 52-card layout). Its data is moved to the last
					// slot, every other sprite shifts down one, and i = −1 restarts the loop at
					// the new front sprite.
					sprite.Position.Z += 300f;
					if (i == 0)
					{
						sprite.State = 1;
						Cards.CardSprite spare = new Cards.CardSprite();
						BinaryHelper.Copy(spare, group.Sprites[0]);
						for (int j = 1; j < group.Count(); j++)
						{
							BinaryHelper.Copy(group.Sprites[j - 1], group.Sprites[j]);
						}
						BinaryHelper.Copy(group.Sprites[group.Count() - 1], spare);
						i = -1;
					}
					else
					{
						Log.Fail(null);
					}
				}
			}
		}

		public void ForwardCardRing(int index, ref Cards.CardSprite card)
		{
			InitCardForDeal(index, ref card);
		}

		/// <summary>
		/// Swirl effect: cards circle the centre on a radius that grows with ParamA, and
		/// waveAmplitude spreads and tightens the swirl. At stage 0, and whenever waveTime
		/// completes a cycle, the faces are redealt in one of two orders and new wave speeds are
		/// rolled. The method returns at once for an empty group.
		/// </summary>
		public void UpdateCardWave(int frame)
		{
			if (controller.GetCards().SpriteGroups[0].Count() < 1)
			{
				return;
			}
			if (stage == 0)
			{
				wave = default(WaveState);
				for (int i = 0; i < controller.GetCards().SpriteGroups[0].Count(); i++)
				{
					Cards.CardSprite sprite = controller.GetCards().SpriteGroups[0].Sprites[i];
					sprite.Position.X = 0f;
					sprite.Position.Y = 0f;
					sprite.Position.Z = 0f;
					sprite.Rotation.X = 0f;
					wave.waveRotation.X = 0f;
					// ParamA = (i + 1) / (count + 2) lies strictly between 0 and 1. With 52
					// sprites, index 0 gets 1/54 and index 51 gets 52/54, so later cards swing
					// wider.
					sprite.ParamA = (float)(i + 1) / (float)(controller.GetCards().SpriteGroups[0].Count() + 2);
				}
				history.IsFrozen = true;
			}
			wave.wavePhase += wave.waveSpeed * screen.FrameDelta;
			wave.waveAmplitude = CursorTools.AdvanceWave(ref wave.waveTime, wave.waveTimeSpeed * screen.FrameDelta, out bool _) * wave.waveScale;
			if (stage == 0 || wave.waveTime >= (float)Math.PI * 2f)
			{
				bool bySuit = BinaryHelper.CoinFlip();
				for (int j = 0; j < controller.GetCards().SpriteGroups[0].Count(); j++)
				{
					Cards.CardSprite sprite = controller.GetCards().SpriteGroups[0].Sprites[j];
					// Suit order repeats InitCardForDeal's blocks of 13. Interleaved order instead
					// cycles suits 2, 3, 0, 1 and lowers the rank every four cards. For example, j
					// = 0 gives suit 2, rank 13, and j = 5 gives suit 3, rank 12.
					if (bySuit)
					{
						int suit = 3 - j / 13;
						suit++;
						if (suit == 4)
						{
							suit = 0;
						}
						int rank = 14 - (j % 13 + 1);
						sprite.Face.SetCard(suit, rank);
					}
					else
					{
						int suit = j % 4 + 2;
						if (suit >= 4)
						{
							suit -= 4;
						}
						int rank = 13 - j / 4;
						sprite.Face.SetCard(suit, rank);
					}
				}
				if (wave.waveTime >= (float)Math.PI * 2f)
				{
					wave.waveTime -= (float)Math.PI * 2f;
				}
				wave.waveTimeSpeed = CursorTools.RandomRange(0.1f, 0.2f, false);
				wave.waveScale = CursorTools.RandomRange(3f, 9f, false);
				wave.waveAmplitude = CursorTools.AdvanceWave(ref wave.waveTime, wave.waveTimeSpeed * screen.FrameDelta) * wave.waveScale;
				wave.waveSpeed = CursorTools.RandomRange(0f, 2f, true) * ((float)Math.PI / 180f);
				if (stage == 0)
				{
					wave.waveDirection = 0;
				}
				else
				{
					// Yields 0 or 1. The first roll after stage 0 is always 0, so the swirl starts
					// untilted.
					wave.waveDirection = (sbyte)(1 - (BinaryHelper.RandomChance(2) ? 1 : 0));
				}
				stage = 1;
			}
			// The shared X tilt eases toward π when waveDirection is set and back to 0 when it is
			// not, at a fixed angular rate, clamped at each end.
			if (wave.waveDirection != 0 && wave.waveRotation.X < (float)Math.PI)
			{
				wave.waveRotation.X += 0.34906584f * screen.FrameDelta;
				if (wave.waveRotation.X > (float)Math.PI)
				{
					wave.waveRotation.X = (float)Math.PI;
				}
			}
			if (wave.waveDirection == 0 && wave.waveRotation.X > 0f)
			{
				wave.waveRotation.X -= 0.34906584f * screen.FrameDelta;
				if (wave.waveRotation.X < 0f)
				{
					wave.waveRotation.X = 0f;
				}
			}
			for (int k = 0; k < controller.GetCards().SpriteGroups[0].Count(); k++)
			{
				Cards.CardSprite sprite = controller.GetCards().SpriteGroups[0].Sprites[k];
				// Both coordinates use the same angle, wavePhase + ParamA × 2π × waveAmplitude, so
				// every card sits on an ellipse. Its size is the half-screen minus one card,
				// scaled by waveAmplitude × 0.1 × (ParamA + 0.5).
				sprite.Position.X = (float)Math.Sin(wave.wavePhase + sprite.ParamA * ((float)Math.PI * 2f) * wave.waveAmplitude) * ((float)game.HalfWidth - controller.GetDealer().CardWidth) * wave.waveAmplitude * 0.1f * (sprite.ParamA + 0.5f);
				sprite.Position.Y = (float)Math.Cos(wave.wavePhase + sprite.ParamA * ((float)Math.PI * 2f) * wave.waveAmplitude) * ((float)game.HalfHeight - controller.GetDealer().CardHeight) * wave.waveAmplitude * 0.1f * (sprite.ParamA + 0.5f);
				if (wave.waveDirection != 0)
				{
					sprite.Rotation.Z = wave.waveRotation.Z + (float)Math.PI * 2f * sprite.ParamA * wave.waveAmplitude;
				}
				else
				{
					sprite.Rotation.Z = wave.waveRotation.Z - (float)Math.PI * 2f * sprite.ParamA * wave.waveAmplitude;
				}
				sprite.Rotation.X = wave.waveRotation.X;
			}
		}

		public void ForwardCardWave(int index, ref Cards.CardSprite card)
		{
			InitCardForDeal(index, ref card);
		}

		/// <summary>
		/// Bounce effect: cards fly from the centre with random velocities and spins, reflect off
		/// the half-screen edges until a random deadline, then glide back to the origin. Stage 0
		/// sets the deadline to the current time, so stage 1 passes through on the next call. Stage
		/// 3 returns to stage 0 once everything has settled, which starts a new round with fresh
		/// random values.
		/// </summary>
		public void UpdateCardScatter(int frame)
		{
			Vector3 zero = Vector3.Zero;
			switch (stage)
			{
			case 0:
			{
				for (int i = 0; i < controller.GetCards().SpriteGroups[0].Count(); i++)
				{
					Cards.CardSprite sprite = controller.GetCards().SpriteGroups[0].Sprites[i];
					sprite.Position.X = 0f;
					sprite.Position.Y = 0f;
					sprite.Position.Z = 0f;
					sprite.ParamA = CursorTools.RandomRange(2f, 10f, true);
					sprite.ParamB = CursorTools.RandomRange(2f, 10f, true);
					sprite.ParamC = CursorTools.RandomRange(2f, 10f, true);
					sprite.ParamD = CursorTools.RandomRange(10f, 100f, true);
					sprite.ParamE = CursorTools.RandomRange(10f, 100f, true);
				}
				history.IsFrozen = true;
				stage = 1;
				scatterDeadline = screen.Time;
				break;
			}
			case 1:
				if (screen.Time < scatterDeadline)
				{
					break;
				}
				stage = 2;
				// The bounce phase lasts 15 plus a random whole number below 30 time units.
				scatterDeadline = screen.Time + 15.0 + (double)BinaryHelper.RandomInt(30);
				break;
			case 2:
			{
				for (int i = controller.GetCards().SpriteGroups[0].Count() - 1; i >= 0; i--)
				{
					Cards.CardSprite sprite = controller.GetCards().SpriteGroups[0].Sprites[i];
					sprite.Position.X -= sprite.ParamA * screen.FrameDelta;
					sprite.Position.Y -= sprite.ParamB * screen.FrameDelta;
					// A velocity component is negated once the card is at or past the matching
					// half-width or half-height edge and still on that side. The check uses the
					// sign of the position, not of the velocity.
					if ((sprite.Position.X > 0f && sprite.Position.X >= (float)game.HalfWidth) || (sprite.Position.X < 0f && sprite.Position.X <= (float)(-game.HalfWidth)))
					{
						sprite.ParamA = 0f - sprite.ParamA;
					}
					if ((sprite.Position.Y > 0f && sprite.Position.Y >= (float)game.HalfHeight) || (sprite.Position.Y < 0f && sprite.Position.Y <= (float)(-game.HalfHeight)))
					{
						sprite.ParamB = 0f - sprite.ParamB;
					}
					sprite.Rotation.Z += sprite.ParamD * 0.017453292f * screen.FrameDelta;
					sprite.Rotation.Y += sprite.ParamE * 0.017453292f * screen.FrameDelta;
					ColourBlender.WrapAngle(ref sprite.Rotation.Y);
					ColourBlender.WrapAngle(ref sprite.Rotation.Z);
				}
				if (screen.Time >= scatterDeadline)
				{
					stage = 3;
				}
				break;
			}
			case 3:
			{
				// settled stays true only if MoveTowards reports that every sprite's position and
				// rotation reached zero in this call.
				bool settled = true;
				for (int i = controller.GetCards().SpriteGroups[0].Count() - 1; i >= 0; i--)
				{
					Cards.CardSprite sprite = controller.GetCards().SpriteGroups[0].Sprites[i];
					if (!CursorTools.MoveTowards(ref sprite.Position, ref zero, 15f * screen.FrameDelta, out float _))
					{
						settled = false;
					}
					if (!CursorTools.MoveTowards(ref sprite.Rotation, ref zero, (float)Math.PI / 2f * screen.FrameDelta, out float _))
					{
						settled = false;
					}
				}
				if (settled)
				{
					stage = 0;
				}
				break;
			}
			}
		}

		public void ForwardCardScatter(int index, ref Cards.CardSprite card)
		{
			InitCardForDeal(index, ref card);
		}

		/// <summary>
		/// Orbit effect. Each card's target drifts around an orbit whose angle is offset by the
		/// card's ParamA. Positions chase the targets, and rotations copy Motion, which two
		/// staggered tweens sweep (a flip tween and a tilt tween). New speeds and a new pattern are
		/// rolled each time the spin phase passes π. The method returns at once for an empty group.
		/// </summary>
		public void UpdateCardSpin(int frame)
		{
			if (controller.GetCards().SpriteGroups[0].Count() < 1)
			{
				return;
			}
			if (stage == 0)
			{
				spin = default(SpinState);
				for (int i = 0; i < controller.GetCards().SpriteGroups[0].Count(); i++)
				{
					Cards.CardSprite sprite = controller.GetCards().SpriteGroups[0].Sprites[i];
					sprite.Position.X = 0f;
					sprite.Position.Y = 0f;
					sprite.Position.Z = 0f;
					sprite.Target.X = 0f;
					sprite.Target.Y = 0f;
					sprite.Target.Z = 0f;
					sprite.Rotation.X = (float)Math.PI;
					sprite.Rotation.Y = 0f;
					sprite.Rotation.Z = 0f;
					sprite.Motion.X = (float)Math.PI;
					sprite.Motion.Y = 0f;
					sprite.Motion.Z = 0f;
					// ParamA = (count − 1 − i) / count. With 52 sprites, index 0 gets 51/52 and
					// index 51 gets 0. It serves as the tween stagger and as the orbit-angle
					// offset (times π).
					sprite.ParamA = (float)(controller.GetCards().SpriteGroups[0].Count() - 1 - i) / (float)controller.GetCards().SpriteGroups[0].Count();
				}
				ResetTween(ref spinFlipTween, CursorTools.RandomUpTo(2.5, false), 0);
				ResetTween(ref spinTiltTween, CursorTools.RandomUpTo(5.0, false), 0);
				history.IsFrozen = true;
			}
			if (stage == 0 || spin.spinPhase >= (float)Math.PI)
			{
				spin.spinPhase -= (float)Math.PI;
				spin.spinSpeed = CursorTools.RandomRange(0.2f, 0.5f, false);
				spin.orbitSpeedTarget = CursorTools.RandomRange(0.1f, 1f, true) * ((float)Math.PI / 180f);
				spin.pattern = (sbyte)BinaryHelper.RandomInt(4);
				Cards.CardSpriteGroup group = controller.GetCards().SpriteGroups[0];
				// Forces pattern 4, which pulls targets back to the centre at speed 0.4, when the
				// first or last card's target has left the half-screen bounds. It does the same
				// whenever CursorTools.Chance(8) returns false. Otherwise the random pattern 0–3
				// stands.
				if (ColourBlender.Abs(group.Sprites[0].Target.X) > (float)game.HalfWidth || ColourBlender.Abs(group.Sprites[0].Target.Y) > (float)game.HalfHeight || ColourBlender.Abs(group.Sprites[group.Count() - 1].Target.X) > (float)game.HalfWidth || ColourBlender.Abs(group.Sprites[group.Count() - 1].Target.Y) > (float)game.HalfHeight || !CursorTools.Chance(8))
				{
					spin.pattern = 4;
					spin.spinSpeed = 0.4f;
				}
				spin.phaseDriftStep = CursorTools.RandomRange(0.003f, 0.006f, true);
				spin.phaseDrift += spin.phaseDriftStep;
			}
			if (stage == 0 || spin.tiltPhase >= (float)Math.PI)
			{
				spin.tiltPhase -= (float)Math.PI;
				spin.tiltSpeed = CursorTools.RandomRange(0.03f, 0.5f, false);
				spin.tiltDuration = CursorTools.RandomRange(100f, 1000f, false);
			}
			if (IsTweenActive(in spinFlipTween))
			{
				AdvanceTween(ref spinFlipTween);
				for (int j = 0; j < controller.GetCards().SpriteGroups[0].Count(); j++)
				{
					Cards.CardSprite sprite = controller.GetCards().SpriteGroups[0].Sprites[j];
					// The offset is clamped to [−1, 1], so the axis angle stays within 90° either
					// side of its base. For example, value 0 with ParamA 0.5 gives offset −0.5,
					// and case 0 gives (270 − 45)° = 225°. The tween runs from −2.1 to 2.1, so
					// every card with ParamA in [0, 1) passes through the full range.
					float offset = GetTweenOffset(in spinFlipTween, sprite.ParamA);
					switch (spinFlipTween.targetIndex)
					{
					case 0:
						sprite.Motion.X = (270f + offset * 90f) * 0.017453292f;
						break;
					case 1:
						sprite.Motion.X = (90f + offset * 90f) * 0.017453292f;
						break;
					case 2:
						sprite.Motion.Y = (90f + offset * 90f) * 0.017453292f;
						break;
					default:
						sprite.Motion.Y = (270f + offset * 90f) * 0.017453292f;
						break;
					}
				}
				if (spinFlipTween.value > 2.1f)
				{
					// After a sweep, targetIndex moves on to the next of four axis/base pairs,
					// wrapping to 0. The next sweep waits up to 25 time units.
					spinFlipTween.targetIndex++;
					if (spinFlipTween.targetIndex >= 4)
					{
						spinFlipTween.targetIndex = 0;
					}
					ResetTween(ref spinFlipTween, CursorTools.RandomUpTo(25.0, false), spinFlipTween.targetIndex);
				}
			}
			else if (IsTweenDue(in spinFlipTween))
			{
				StartTween(ref spinFlipTween, -2.1f, CursorTools.RandomRange(0.02f, 0.3f, false));
			}
			if (IsTweenActive(in spinTiltTween))
			{
				AdvanceTween(ref spinTiltTween);
				if (spinTiltTween.value > 2f)
				{
					spinTiltTween.targetIndex++;
					if (spinTiltTween.targetIndex >= 2)
					{
						spinTiltTween.targetIndex = 0;
					}
					ResetTween(ref spinTiltTween, CursorTools.RandomUpTo(1.0, false), spinTiltTween.targetIndex);
				}
			}
			else if (IsTweenDue(in spinTiltTween))
			{
				StartTween(ref spinTiltTween, -2f, CursorTools.RandomRange(0.1f, 0.3f, false));
			}
			for (int k = 0; k < controller.GetCards().SpriteGroups[0].Count(); k++)
			{
				Cards.CardSprite sprite = controller.GetCards().SpriteGroups[0].Sprites[k];
				float tilt = GetTweenOffset(in spinTiltTween, sprite.ParamA);
				// When the tilt tween is idle, GetTweenOffset returns −1 and cos(−π) = −1, so
				// every card takes the full +tiltAmount tilt. A running tween rolls the tilt
				// through −tiltAmount and back, card by card.
				sprite.Motion.Z = 0f - (float)Math.Cos(tilt * (float)Math.PI) * spin.tiltAmount * ((float)Math.PI / 180f);
			}
			if (stage == 0)
			{
				stage = 1;
			}
			// spinAmplitude and tiltAmount do not jump to the new wave values: spinAmplitude and
			// orbitSpeed move a fraction of the gap each frame, and tiltAmount moves a fixed
			// amount. This smooths the re-rolls above.
			spin.spinStep = CursorTools.AdvanceWave(ref spin.spinPhase, spin.spinSpeed * screen.FrameDelta) * spin.phaseDriftStep;
			spin.tiltStep = CursorTools.AdvanceWave(ref spin.tiltPhase, spin.tiltSpeed * screen.FrameDelta) * spin.tiltDuration;
			Approach(ref spin.orbitSpeed, spin.orbitSpeedTarget, 0.17453292f * screen.FrameDelta);
			Approach(ref spin.spinAmplitude, spin.spinStep, 0.17453292f * screen.FrameDelta);
			StepTowards(ref spin.tiltAmount, spin.tiltStep, 30f * screen.FrameDelta);
			spin.orbitAngle += spin.orbitSpeed * screen.FrameDelta;
			if (spin.orbitAngle < 0f)
			{
				spin.orbitAngle += (float)Math.PI * 2f;
			}
			if (spin.orbitAngle >= (float)Math.PI * 2f)
			{
				spin.orbitAngle -= (float)Math.PI * 2f;
			}
			for (int l = 0; l < controller.GetCards().SpriteGroups[0].Count(); l++)
			{
				Cards.CardSprite sprite = controller.GetCards().SpriteGroups[0].Sprites[l];
				float angle = spin.orbitAngle + sprite.ParamA * (float)Math.PI;
				float sin = (float)Math.Sin(angle) * spin.spinAmplitude;
				float cos = (float)Math.Cos(angle) * spin.spinAmplitude;
				float step = 100f * screen.FrameDelta;
				// Patterns 0–3 add sine and cosine terms scaled by card size to each target,
				// tracing different orbit shapes. Pattern 4 shrinks each target coordinate by a
				// fraction of its own magnitude each frame, so it slows as it nears the centre.
				switch (spin.pattern)
				{
				case 0:
					sprite.Target.X += sin * controller.GetDealer().CardWidth * step;
					sprite.Target.Y += cos * controller.GetDealer().CardHeight * step;
					break;
				case 1:
					sprite.Target.X += cos * controller.GetDealer().CardWidth * step;
					sprite.Target.Y += sin * controller.GetDealer().CardHeight * step;
					break;
				case 2:
					sprite.Target.X += sin * cos * 1000f * controller.GetDealer().CardWidth * step;
					sprite.Target.Y += cos * controller.GetDealer().CardHeight * step;
					break;
				case 3:
					sprite.Target.X += (sin + cos) * 0.5f * controller.GetDealer().CardWidth * step;
					sprite.Target.Y += cos * controller.GetDealer().CardHeight * step;
					break;
				case 4:
					StepTowards(ref sprite.Target.X, 0f, 1f * screen.FrameDelta * ColourBlender.Abs(sprite.Target.X));
					StepTowards(ref sprite.Target.Y, 0f, 1f * screen.FrameDelta * ColourBlender.Abs(sprite.Target.Y));
					break;
				}
			}
			for (int m = 0; m < controller.GetCards().SpriteGroups[0].Count(); m++)
			{
				Cards.CardSprite sprite = controller.GetCards().SpriteGroups[0].Sprites[m];
				// Position covers 30% of the gap to the target per call, independent of frame
				// time. Rotation copies Motion directly.
				Approach(ref sprite.Position, in sprite.Target, 0.3f);
				sprite.Rotation = sprite.Motion;
			}
		}

		public void ForwardCardSpin(int index, ref Cards.CardSprite card)
		{
			InitCardForDeal(index, ref card);
		}

		/// <summary>
		/// Two leader cards, indices 12 and 51, wander with random velocities. Every other card is
		/// pushed away from the leaders when near them, pulled toward the centre, and turned toward
		/// its nearer leader. Because the leaders are read by index, the group must hold at least
		/// 52 sprites. Stage 0 sets the layout up, and stage 1 runs the simulation.
		/// </summary>
		public void UpdateCardPendulum(int frame)
		{
			if (controller.GetCards().SpriteGroups[0].Count() < 1)
			{
				return;
			}
			if (stage == 0)
			{
				for (int i = 0; i < controller.GetCards().SpriteGroups[0].Count(); i++)
				{
					Cards.CardSprite sprite = controller.GetCards().SpriteGroups[0].Sprites[i];
					sprite.Position.X = 0f;
					sprite.Position.Y = 0f;
					sprite.Position.Z = 0f;
					sprite.Target.X = 0f;
					sprite.Target.Y = 0f;
					sprite.Target.Z = 0f;
					sprite.Rotation.X = 0f;
					sprite.Rotation.Y = 0f;
					sprite.Rotation.Z = 0f;
					sprite.Motion.X = 0f;
					sprite.Motion.Y = 0f;
					sprite.Motion.Z = 0f;
					sprite.ParamA = CursorTools.RandomRange(4f, 10f, true);
					sprite.ParamB = CursorTools.RandomRange(4f, 10f, true);
					// ParamC weighs every force on a card: (i % 13)/13 + 0.2 + |i − 26| × 0.2.
					// Index 0 gets 5.4, index 12 about 3.92 and index 26 only 0.2, so cards far
					// from index 26 react most.
					sprite.ParamC = (float)(i % 13) / 13f;
					sprite.ParamC += 0.2f + ColourBlender.Abs(i - 26) * 0.2f;
				}
				ResetTween(ref pendulumTween, CursorTools.RandomUpTo(2.5, false), 0);
				ResetTween(ref pendulumTiltTween, CursorTools.RandomUpTo(5.0, false), 0);
				history.IsFrozen = true;
				stage = 1;
			}
			else if (stage == 1)
			{
				for (int j = 0; j < controller.GetCards().SpriteGroups[0].Count(); j++)
				{
					Cards.CardSprite sprite = controller.GetCards().SpriteGroups[0].Sprites[j];
					// Leaders move by their own velocities. Past a half-screen edge, the outward
					// velocity is replaced by a fresh random inward speed between 4 and 10.
					if (j == 12 || j == 51)
					{
						sprite.Target.X += sprite.ParamA * screen.FrameDelta;
						sprite.Target.Y += sprite.ParamB * screen.FrameDelta;
						if (sprite.ParamA > 0f && sprite.Target.X > (float)game.HalfWidth)
						{
							sprite.ParamA = 0f - CursorTools.RandomRange(4f, 10f, false);
						}
						else if (sprite.ParamA < 0f && sprite.Target.X < (float)(-game.HalfWidth))
						{
							sprite.ParamA = CursorTools.RandomRange(4f, 10f, false);
						}
						if (sprite.ParamB > 0f && sprite.Target.Y > (float)game.HalfHeight)
						{
							sprite.ParamB = 0f - CursorTools.RandomRange(4f, 10f, false);
						}
						else if (sprite.ParamB < 0f && sprite.Target.Y < (float)(-game.HalfHeight))
						{
							sprite.ParamB = CursorTools.RandomRange(4f, 10f, false);
						}
					}
					float[] distances = new float[3];
					for (int k = 0; k < 3; k++)
					{
						float distance;
						float deltaY;
						float deltaX;
						float force;
						float weight;
						if (k < 2)
						{
							int[] leaders = new int[2]
							{
								12,
								51
							};
							Cards.CardSprite leader = controller.GetCards().SpriteGroups[0].Sprites[leaders[k]];
							deltaX = sprite.Target.X - leader.Position.X;
							deltaY = sprite.Target.Y - leader.Position.Y;
							weight = 0.03f * sprite.ParamC;
							distance = (float)Math.Sqrt(deltaX * deltaX + deltaY * deltaY);
							// Closeness is HalfHeight minus the distance, clamped at 0 for the
							// force, so a leader only pushes cards within HalfHeight, and harder
							// the closer they are. delta points from the leader to the card, and
							// the weight is positive, so the push is away from the leader.
							distance = (float)game.HalfHeight - distance;
							distances[k] = distance;
							if (distance < 0f)
							{
								distance = 0f;
							}
							bool firstHalf = false;
							// Indices 0–12 and 26–38 barely react to leader 0, and the rest barely
							// react to leader 1 (weight × 0.01). Each card therefore mostly
							// responds to one leader.
							if (j <= 12 || (j > 25 && j <= 38))
							{
								firstHalf = true;
							}
							if ((k == 0 & firstHalf) || (k == 1 && !firstHalf))
							{
								weight *= 0.01f;
							}
							if (j == 12 || j == 51)
							{
								weight *= 0.1f;
							}
						}
						else
						{
							deltaX = sprite.Position.X;
							deltaY = sprite.Position.Y;
							// The third term has a negative weight and uses the distance from the
							// origin, so it pulls the card toward the centre with a strength that
							// grows with the square of that distance.
							weight = -0.0004f * sprite.ParamC;
							distance = (float)Math.Sqrt(deltaX * deltaX + deltaY * deltaY);
						}
						// Stores the clamped closeness, which the turn below reads. Leaders have
						// every weight set to 0 so that nothing pushes them.
						distances[k] = distance;
						if (j == 12 || j == 51)
						{
							weight = 0f;
						}
						force = 22f * screen.FrameDelta * distance;
						if (deltaX != 0f)
						{
							sprite.Target.X += deltaX * force * weight;
						}
						if (deltaY != 0f)
						{
							sprite.Target.Y += deltaY * force * weight;
						}
					}
					switch (j)
					{
					default:
					{
						float turn = 0f;
						// nearest is the larger closeness, meaning the nearer leader. Beyond 10
						// the card turns in Z, one way for leader 1 and the other way for leader
						// 0, at a rate that grows with closeness. Otherwise its Z turn target
						// eases back to 0 without overshooting.
						float nearest = ((!(distances[1] > distances[0])) ? distances[0] : distances[1]);
						turn = nearest * 0.1f;
						if (nearest > 10f)
						{
							if (nearest == distances[1])
							{
								sprite.Motion.Z += turn * 57.29578f * screen.FrameDelta;
							}
							else
							{
								sprite.Motion.Z -= turn * 57.29578f * screen.FrameDelta;
							}
						}
						else
						{
							float settle = 1.7453293f * screen.FrameDelta;
							if (sprite.Motion.Z > 0f)
							{
								sprite.Motion.Z -= settle;
								if (sprite.Motion.Z < 0f)
								{
									sprite.Motion.Z = 0f;
								}
							}
							if (sprite.Motion.Z < 0f)
							{
								sprite.Motion.Z += settle;
								if (sprite.Motion.Z > 0f)
								{
									sprite.Motion.Z = 0f;
								}
							}
						}
						break;
					}
					case 51:
					case 12:
						break;
					}
					sprite.Target.Z = 0f;
				}
			}
			for (int l = 0; l < controller.GetCards().SpriteGroups[0].Count(); l++)
			{
				Cards.CardSprite sprite = controller.GetCards().SpriteGroups[0].Sprites[l];
				// Positions close the whole gap each call when FrameDelta is 1 and proportionally
				// less for shorter frames. Rotations follow Motion with a far smaller factor, so
				// turns lag well behind.
				Approach(ref sprite.Position, in sprite.Target, 1f * screen.FrameDelta);
				Approach(ref sprite.Rotation, in sprite.Motion, 0.0034906585f * screen.FrameDelta);
			}
		}

		public void ForwardCardPendulum(int index, ref Cards.CardSprite card)
		{
			InitCardForDeal(index, ref card);
		}

		/// <summary>
		/// Snake effect. The last sprite is the head, moved by edge bounces or by wave paths. Every
		/// other card targets the card after it, so the group trails behind the head. Stage 0
		/// centres everything and rolls signs; stage 2, reached when a round's bounce limit is
		/// exceeded, only re-rolls the speeds and bounce limit and keeps the current positions. The
		/// method returns at once for an empty group.
		/// </summary>
		public void UpdateCardSweep(int frame)
		{
			if (controller.GetCards().SpriteGroups[0].Count() < 1)
			{
				return;
			}
			if (stage == 0 || stage == 2)
			{
				sweepState = new ScatterState
				{
					direction = (sbyte)BinaryHelper.RandomInt(2),
					bounceCount = 0,
					bounceLimit = BinaryHelper.RandomInt(30) + 10
				};
				for (int i = 0; i < controller.GetCards().SpriteGroups[0].Count(); i++)
				{
					Cards.CardSprite sprite = controller.GetCards().SpriteGroups[0].Sprites[i];
					if (stage == 0)
					{
						sprite.Position.X = 0f;
						sprite.Position.Y = 0f;
						sprite.Position.Z = 0f;
						sprite.Target.X = 0f;
						sprite.Target.Y = 0f;
						sprite.Target.Z = 0f;
						sprite.Rotation.X = 0f;
						sprite.Rotation.Y = 0f;
						sprite.Rotation.Z = 0f;
						sprite.Motion.X = 0f;
						sprite.Motion.Y = 0f;
						sprite.Motion.Z = 0f;
						// Each sign becomes −1 or +1 from RandomInt(2) × 2 − 1.
						sprite.DirectionX = (sbyte)(BinaryHelper.RandomInt(2) * 2 - 1);
						sprite.DirectionY = (sbyte)(BinaryHelper.RandomInt(2) * 2 - 1);
						sprite.SpinX = (sbyte)(BinaryHelper.RandomInt(2) * 2 - 1);
						sprite.SpinZ = (sbyte)(BinaryHelper.RandomInt(2) * 2 - 1);
					}
					sprite.ParamA = CursorTools.RandomRange(12f, 30f, false);
					sprite.ParamB = CursorTools.RandomRange(10f, 20f, false);
					sprite.ParamC = CursorTools.RandomRange(0.05f, 0.8f, false);
					sprite.ParamD = CursorTools.RandomRange(0.02f, 0.5f, false);
					sprite.FollowFactor = 0.9f;
				}
				ResetTween(ref sweepTween, CursorTools.RandomUpTo(2.5, false), 0);
				ResetTween(ref sweepTiltTween, CursorTools.RandomUpTo(5.0, false), 0);
				history.IsFrozen = true;
				stage = 1;
			}
			else if (stage == 1)
			{
				for (int j = 0; j < controller.GetCards().SpriteGroups[0].Count(); j++)
				{
					Cards.CardSprite sprite = controller.GetCards().SpriteGroups[0].Sprites[j];
					if (j == controller.GetCards().SpriteGroups[0].Count() - 1)
					{
						if (sweepState.direction == 0)
						{
							sprite.Target.X += sprite.ParamA * (float)sprite.DirectionX * screen.FrameDelta;
							if ((sprite.DirectionX > 0 && sprite.Position.X > (float)game.Width / 2f) || (sprite.DirectionX < 0 && sprite.Position.X < (float)(-game.Width) / 2f))
							{
								sprite.DirectionX = (sbyte)(-sprite.DirectionX);
								// After a bounce, SpinX becomes −1 or 0 and SpinZ −1, 0 or 1, so
								// the head can stop spinning on an axis.
								sprite.SpinX = (sbyte)(BinaryHelper.RandomInt(2) - 1);
								sprite.SpinZ = (sbyte)(BinaryHelper.RandomInt(3) - 1);
								sweepState.bounceCount++;
							}
							sprite.Target.Y += sprite.ParamB * (float)sprite.DirectionY * screen.FrameDelta;
							if ((sprite.DirectionY > 0 && sprite.Position.Y > (float)game.Height / 2f) || (sprite.DirectionY < 0 && sprite.Position.Y < (float)(-game.Height) / 2f))
							{
								sprite.DirectionY = (sbyte)(-sprite.DirectionY);
								sprite.SpinX = (sbyte)(BinaryHelper.RandomInt(2) - 1);
								sprite.SpinZ = (sbyte)(BinaryHelper.RandomInt(3) - 1);
								sweepState.bounceCount++;
							}
						}
						else
						{
							// In wave mode the head is placed directly, by setting both target and
							// position, across the full width and height. A drop in sweepPhaseX
							// counts as a wrap; it adds 4 to bounceCount so that this mode ends
							// its round sooner per sweep.
							sprite.Target.X = CursorTools.AdvanceWave(ref sweepPhaseX, sprite.ParamC * screen.FrameDelta) * (float)game.Width - (float)game.Width * 0.5f;
							sprite.Position.X = sprite.Target.X;
							sprite.Target.Y = CursorTools.AdvanceWave(ref sweepPhaseY, sprite.ParamD * screen.FrameDelta) * (float)game.Height - (float)game.Height * 0.5f;
							sprite.Position.Y = sprite.Target.Y;
							if (sweepPhaseX < lastSweepPhaseX)
							{
								sprite.SpinX = (sbyte)(BinaryHelper.RandomInt(2) - 1);
								sprite.SpinZ = (sbyte)(BinaryHelper.RandomInt(3) - 1);
								sweepState.bounceCount += 4;
							}
							lastSweepPhaseX = sweepPhaseX;
						}
						if (sweepState.bounceCount > sweepState.bounceLimit)
						{
							stage = 2;
						}
						sprite.Rotation.X += 30f * (float)sprite.SpinX * screen.FrameDelta * ((float)Math.PI / 180f);
						if (sprite.Rotation.X > (float)Math.PI * 2f)
						{
							sprite.Rotation.X -= (float)Math.PI * 2f;
						}
						if (sprite.Rotation.X < 0f)
						{
							sprite.Rotation.X += (float)Math.PI * 2f;
						}
						sprite.Rotation.Z += 30f * (float)sprite.SpinZ * screen.FrameDelta * ((float)Math.PI / 180f);
						if (sprite.Rotation.Z > (float)Math.PI * 2f)
						{
							sprite.Rotation.Z -= (float)Math.PI * 2f;
						}
						if (sprite.Rotation.Z < 0f)
						{
							sprite.Rotation.Z += (float)Math.PI * 2f;
						}
					}
					else
					{
						Cards.CardSprite next = controller.GetCards().SpriteGroups[0].Sprites[j + 1];
						float gapX = next.Position.X - sprite.Position.X;
						gapX *= sprite.FollowFactor;
						// The follower targets a point just short of the next card: next − gap ×
						// FollowFactor × FrameDelta × 0.1. For example, with next X at 100, this X
						// at 80 and FrameDelta 1, the target is 100 − 1.8 = 98.2. The rotation
						// targets are derived the same way.
						float followX = next.Position.X - gapX * screen.FrameDelta * 0.1f;
						float gapY = next.Position.Y - sprite.Position.Y;
						gapY *= sprite.FollowFactor;
						float followY = next.Position.Y - gapY * screen.FrameDelta * 0.1f;
						sprite.Target.X = followX;
						sprite.Target.Y = followY;
						float gapRotX = next.Rotation.X - sprite.Rotation.X;
						gapRotX *= sprite.FollowFactor;
						float followRotX = next.Rotation.X - gapRotX * screen.FrameDelta * 0.1f;
						float gapRotZ = next.Rotation.Z - sprite.Rotation.Z;
						gapRotZ *= sprite.FollowFactor;
						float followRotZ = next.Rotation.Z - gapRotZ * screen.FrameDelta * 0.1f;
						sprite.Motion.X = followRotX;
						sprite.Motion.Z = followRotZ;
					}
				}
			}
			for (int k = 0; k < controller.GetCards().SpriteGroups[0].Count(); k++)
			{
				Cards.CardSprite sprite = controller.GetCards().SpriteGroups[0].Sprites[k];
				// Followers ease position and rotation toward their targets. The head's rotation
				// is skipped because it was set directly above.
				Approach(ref sprite.Position, in sprite.Target, 10f * screen.FrameDelta);
				if (k != controller.GetCards().SpriteGroups[0].Count() - 1)
				{
					Approach(ref sprite.Rotation, in sprite.Motion, 5f * screen.FrameDelta);
				}
			}
		}

		/// <summary>
		/// Returns false when no effect is running; otherwise it advances the text and the fade and
		/// returns true. When the current text layer finishes, the other layer takes over.
		/// Returning to layer 0 rebuilds both sequences with a new tint, and the new layer gets its
		/// first update in the same call.
		/// </summary>
		public bool TickTextFade()
		{
			if (effectIndex < 0)
			{
				return false;
			}
			if (textIndex >= 0 && textLayers[textIndex] != null)
			{
				textLayers[textIndex].Update();
				if (textLayers[textIndex].IsFinished())
				{
					textIndex++;
					if (textIndex >= 2)
					{
						textIndex = 0;
					}
					if (textIndex == 0)
					{
						BuildTextLayers(true);
					}
					textLayers[textIndex].Update();
				}
			}
			if (fadeStage == 0)
			{
				// Stage 0 lowers alpha by 0.6 per unit of frame time, from 1 to 0, in about 1.67
				// units. At 0 the layout zoom is reset and stage 1 raises alpha back to 1 at half
				// that rate.
				fadeAlpha -= 0.6f * screen.FrameDelta;
				if (fadeAlpha <= 0f)
				{
					fadeAlpha = 0f;
					fadeStage = 1;
					controller.GetLayout().SetZoom(1f, 1f, global::Core.DeviceProfile.Layout.Unset);
				}
			}
			else if (fadeStage == 1)
			{
				fadeAlpha += 0.3f * screen.FrameDelta;
				if (fadeAlpha >= 1f)
				{
					fadeAlpha = 1f;
					fadeStage = 2;
					textCycleTime = screen.Time;
				}
			}
			else if (fadeStage >= 2)
			{
				// From stage 2, fadeStage increases every 4 time units and wraps from 20 to 2.
				// textBlend is the elapsed fraction of the current period. It is exactly 0 only on
				// the call that starts a period, which is where textCycleDone is set. For example,
				// stage 2 at time T reaches 6 at T + 16, and text limited to one cycle then stops.
				if (screen.Time > textCycleTime + 4.0)
				{
					textCycleTime = screen.Time;
					fadeStage++;
					if (fadeStage >= 20)
					{
						fadeStage = 2;
					}
				}
				textBlend = (float)(screen.Time - textCycleTime) / 4f;
				if (textBlend > 1f)
				{
					textBlend = 1f;
				}
				if (textBlend <= 0f)
				{
					if (fadeStage > 5)
					{
						textCycleDone = true;
					}
					textBlend = 0f;
				}
			}
			return true;
		}

		/// <summary>
		/// Builds the background and text layers once per run. It does nothing if they are already
		/// built or no effect is running. If the texture fails to load, it returns without marking
		/// the overlay ready, so backgroundMesh stays null and RenderVictory draws nothing.
		/// </summary>
		public void BeginOverlay()
		{
			if (overlayReady || !IsVictoryRunning())
			{
				return;
			}
			backgroundTexture = new CardPile(screen, null, false);
			if (!backgroundTexture.Load(StringTable.VictoryBackground(), false, CardPile.LoadMode.Texture))
			{
				Log.Error(StringTable.VictoryBackgroundFailed());
				return;
			}
			backgroundTexture.SetSourceRect(0f, 0f, 640f, 480f);
			backgroundMesh = new PrimitiveBatch(screen, PrimitiveBatch.VertexFormat.PositionColorTexture, 9, backgroundTexture);
			// Eight triangles, two per quad, tile the square from −1 to 1 in X and Y. These
			// texture coordinates are placeholders, since RenderVictory rewrites them every frame.
			backgroundMesh.SetTrianglePositionsFromCoordinates(0, -1f, 0f, 0f, -1f, 1f, 0f, 0f, 1f, 0f);
			backgroundMesh.SetTrianglePositionsFromCoordinates(1, -1f, 0f, 0f, 0f, 1f, 0f, 0f, 0f, 0f);
			backgroundMesh.SetTrianglePositionsFromCoordinates(2, 0f, 0f, 0f, 0f, 1f, 0f, 1f, 1f, 0f);
			backgroundMesh.SetTrianglePositionsFromCoordinates(3, 0f, 0f, 0f, 1f, 1f, 0f, 1f, 0f, 0f);
			backgroundMesh.SetTrianglePositionsFromCoordinates(4, -1f, -1f, 0f, -1f, 0f, 0f, 0f, 0f, 0f);
			backgroundMesh.SetTrianglePositionsFromCoordinates(5, -1f, -1f, 0f, 0f, 0f, 0f, 0f, -1f, 0f);
			backgroundMesh.SetTrianglePositionsFromCoordinates(6, 0f, -1f, 0f, 0f, 0f, 0f, 1f, 0f, 0f);
			backgroundMesh.SetTrianglePositionsFromCoordinates(7, 0f, -1f, 0f, 1f, 0f, 0f, 1f, -1f, 0f);
			backgroundMesh.SetTextureCoordinatesFromFloats(0, 0f, 0f, 0f, 1f, 1f, 1f);
			backgroundMesh.SetTextureCoordinatesFromFloats(1, 0f, 0f, 1f, 1f, 1f, 0f);
			backgroundMesh.SetTextureCoordinatesFromFloats(2, 0f, 0f, 0f, 1f, 1f, 1f);
			backgroundMesh.SetTextureCoordinatesFromFloats(3, 0f, 0f, 1f, 1f, 1f, 0f);
			backgroundMesh.SetTextureCoordinatesFromFloats(4, 0f, 0f, 0f, 1f, 1f, 1f);
			backgroundMesh.SetTextureCoordinatesFromFloats(5, 0f, 0f, 1f, 1f, 1f, 0f);
			backgroundMesh.SetTextureCoordinatesFromFloats(6, 0f, 0f, 0f, 1f, 1f, 1f);
			backgroundMesh.SetTextureCoordinatesFromFloats(7, 0f, 0f, 1f, 1f, 1f, 0f);
			BuildTextLayers(false);
			overlayReady = true;
		}

		/// <summary>
		/// Drops the mesh, releases the texture and discards both text layers. textIndex −1 makes
		/// TickTextFade and RenderVictory skip text until the layers are rebuilt.
		/// </summary>
		public void EndOverlay()
		{
			if (overlayReady)
			{
				backgroundMesh = null;
				if (backgroundTexture != null)
				{
					backgroundTexture.Release();
					backgroundTexture = null;
				}
				textLayers[0] = null;
				textLayers[1] = null;
				textIndex = -1;
				overlayReady = false;
			}
		}

		/// <summary>
		/// Draws one frame of the celebration, or nothing when no effect is running or the
		/// background failed to load. From fade stage 1 on, the scrolling background is blended
		/// additively under the animated cards. During stage 0 the normal board is drawn instead.
		/// Text is drawn from stage 1 on, subject to the user's option, and the fade overlay only
		/// during stages 0 and 1.
		/// </summary>
		public void RenderVictory()
		{
			if (effectIndex < 0 || backgroundMesh == null)
			{
				return;
			}
			if (App.Toolkit.DeviceProfile.IsPhoneFamily())
			{
				if (fadeStage == 0)
				{
					controller.GetHistoryController().ShowFadeLayer();
				}
				else
				{
					controller.GetHistoryController().ShowBoardLayer();
				}
			}
			// The scroll offsets advance at 0.06 and 0.07 per unit of frame time and wrap above 1.
			// For example, texU0 at 0.98 with FrameDelta 1 becomes 1.04 and then 0.04.
			texU0 += texUSpeed * 0.06f * screen.FrameDelta;
			texV0 += texVSpeed * 0.07f * screen.FrameDelta;
			if (texU0 > 1f)
			{
				texU0 -= 1f;
			}
			if (texV0 > 1f)
			{
				texV0 -= 1f;
			}
			texU1 = texU0 + 3f;
			texV1 = texV0 + 3f;
			// On phones u and v are drawn flipped; the flip goes into the drawn copies, so the next
			// frame builds on the unflipped offsets.
			float u0 = texU0, v0 = texV0, u1 = texU1, v1 = texV1;
			if (App.Toolkit.DeviceProfile.IsPhoneFamily())
			{
				v0 = 1f - texV0;
				v1 = 1f - texV1;
				u0 = 1f - texU0;
				u1 = 1f - texU1;
			}
			for (int i = 0; i < 9; i++)
			{
				for (int j = 0; j < 3; j++)
				{
					float level;
					switch (j)
					{
					case 0:
						// Each channel level is AdvanceWave × 0.5 + 0.2, advanced on its own
						// random phase and speed. On phones it is then dimmed by the display
						// brightness.
						level = CursorTools.AdvanceWave(ref colourPhases[i].X, screen.FrameDelta * colourSpeeds[i].X) * 0.5f + 0.2f;
						break;
					case 1:
						level = CursorTools.AdvanceWave(ref colourPhases[i].Y, screen.FrameDelta * colourSpeeds[i].Y) * 0.5f + 0.2f;
						break;
					default:
						level = CursorTools.AdvanceWave(ref colourPhases[i].Z, screen.FrameDelta * colourSpeeds[i].Z) * 0.5f + 0.2f;
						break;
					}
					if (App.Toolkit.DeviceProfile.IsPhoneFamily())
					{
						level *= controller.GetScreenManager(false).GetDisplay().GetBrightness();
					}
					switch (j)
					{
					case 0:
						vertexColours[i].R = level;
						break;
					case 1:
						vertexColours[i].G = level;
						break;
					default:
						vertexColours[i].B = level;
						break;
					}
				}
			}
			// Every triangle's texture coordinates span from (u0, v0) to (u1, v1), three units
			// across. The renderer state is restored after the additive draw so that later drawing
			// is unaffected.
			if (fadeStage >= 1)
			{
				screen.Renderer.BeginAdditive(true);
				backgroundMesh.SetTextureCoordinatesFromFloats(0, u0, v0, u0, v1, u1, v1);
				backgroundMesh.SetTextureCoordinatesFromFloats(1, u0, v0, u1, v1, u1, v0);
				backgroundMesh.SetTextureCoordinatesFromFloats(2, u0, v0, u0, v1, u1, v1);
				backgroundMesh.SetTextureCoordinatesFromFloats(3, u0, v0, u1, v1, u1, v0);
				backgroundMesh.SetTextureCoordinatesFromFloats(4, u0, v0, u0, v1, u1, v1);
				backgroundMesh.SetTextureCoordinatesFromFloats(5, u0, v0, u1, v1, u1, v0);
				backgroundMesh.SetTextureCoordinatesFromFloats(6, u0, v0, u0, v1, u1, v1);
				backgroundMesh.SetTextureCoordinatesFromFloats(7, u0, v0, u1, v1, u1, v0);
				backgroundMesh.SetVertexColor(0, 0, ref vertexColours[7]);
				backgroundMesh.SetVertexColor(0, 2, ref vertexColours[0]);
				backgroundMesh.SetVertexColor(0, 1, ref vertexColours[1]);
				backgroundMesh.SetVertexColor(1, 0, ref vertexColours[7]);
				backgroundMesh.SetVertexColor(1, 2, ref vertexColours[1]);
				backgroundMesh.SetVertexColor(1, 1, ref vertexColours[8]);
				backgroundMesh.SetVertexColor(2, 0, ref vertexColours[8]);
				backgroundMesh.SetVertexColor(2, 2, ref vertexColours[1]);
				backgroundMesh.SetVertexColor(2, 1, ref vertexColours[2]);
				backgroundMesh.SetVertexColor(3, 0, ref vertexColours[8]);
				backgroundMesh.SetVertexColor(3, 2, ref vertexColours[2]);
				backgroundMesh.SetVertexColor(3, 1, ref vertexColours[3]);
				backgroundMesh.SetVertexColor(4, 0, ref vertexColours[6]);
				backgroundMesh.SetVertexColor(4, 2, ref vertexColours[7]);
				backgroundMesh.SetVertexColor(4, 1, ref vertexColours[8]);
				backgroundMesh.SetVertexColor(5, 0, ref vertexColours[6]);
				backgroundMesh.SetVertexColor(5, 2, ref vertexColours[8]);
				backgroundMesh.SetVertexColor(5, 1, ref vertexColours[5]);
				backgroundMesh.SetVertexColor(6, 0, ref vertexColours[5]);
				backgroundMesh.SetVertexColor(6, 2, ref vertexColours[8]);
				backgroundMesh.SetVertexColor(6, 1, ref vertexColours[3]);
				backgroundMesh.SetVertexColor(7, 0, ref vertexColours[5]);
				backgroundMesh.SetVertexColor(7, 2, ref vertexColours[3]);
				backgroundMesh.SetVertexColor(7, 1, ref vertexColours[4]);
				backgroundMesh.Draw();
				screen.Renderer.RestoreState();
			}
			if (fadeStage == 0)
			{
				controller.GetInputHelper().BeginBoardDraw(true);
				controller.GetCards().BeginDraw();
				game.DrawBoard();
				controller.GetCards().EndDraw();
				controller.GetInputHelper().EndBoardDraw();
				if (App.Toolkit.DeviceProfile.IsPhoneFamily())
				{
					// The fade layer is drawn with depth testing off. State is restored only if
					// depth testing was on before, and the batch is flushed straight away.
					bool depthWasOn = screen.Renderer.IsDepthTestEnabled(true);
					screen.Renderer.DisableDepthTest();
					controller.GetHistoryController().DrawFadeLayer();
					screen.Renderer.ResetTransform();
					if (depthWasOn)
					{
						screen.Renderer.RestoreState();
					}
					screen.Renderer.Flush();
				}
			}
			else
			{
				controller.GetCards().BeginDraw();
				controller.GetMoveHistory().Draw();
				controller.GetCards().EndDraw();
			}
			// GameOverShowText 1 always shows the text, and 2 shows it only until TickTextFade
			// marks the cycle done. The text needs fade stage 1 or later and existing layers.
			if (controller.GetUserOptions(false).Misc.GameOverShowText == 1 || (controller.GetUserOptions(false).Misc.GameOverShowText == 2 && !textCycleDone))
			{
				if (fadeStage >= 1 && textIndex >= 0)
				{
					if (textLayers[textIndex] != null)
					{
						textLayers[textIndex].Draw();
					}
					controller.RefreshMenuLayer(false);
				}
			}
			if (fadeStage <= 1)
			{
				fadeOverlay.DrawFade(fadeAlpha);
			}
		}

		/// <summary>
		/// Running means the card animator is busy and an effect index is set. StopVictory sets the
		/// index to −1, so this turns false as soon as it runs.
		/// </summary>
		public bool IsVictoryRunning()
		{
			return controller.GetCards().IsAnimating() && effectIndex >= 0;
		}

		public bool c() { return IsVictoryRunning(); }

		public bool IsActive() { return IsVictoryRunning(); }

		/// <summary>
		/// True once the game is won and the board fade-out has finished.
		/// </summary>
		public bool IsBlocking() { return !CanAcceptInput(); }

		public void E(int frame) { StopVictory(frame); }

		public void Hide(int frame) { StopVictory(frame); }

		/// <summary>
		/// True while the effect runs and the background has fully faded in (stage 2 or later).
		/// </summary>
		public bool IsFadeComplete()
		{
			return controller.GetCards().IsAnimating() && effectIndex >= 0 && fadeStage >= 2;
		}

		/// <summary>
		/// Input is accepted while the game is not won, or while the board is still fading out at
		/// stage 0.
		/// </summary>
		public bool CanAcceptInput()
		{
			if (!game.CurrentGame.IsWon)
			{
				return true;
			}
			if (fadeStage == 0)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Runs count rounds of face swaps. Each round picks an offset below count − 1 and swaps
		/// sprite j + offset with sprite j for every j up to the end. For example, with 52 sprites
		/// and offset 10 it swaps 10↔0, 11↔1 … 51↔41, in order, so later swaps move faces that
		/// earlier ones already moved. Groups of fewer than 2 sprites are left alone.
		/// </summary>
		public void ShuffleCardPiles(int count)
		{
			if (controller.GetCards().SpriteGroups[0].Count() < 2)
			{
				return;
			}
			for (int i = 0; i < count; i++)
			{
				int offset = BinaryHelper.RandomInt(controller.GetCards().SpriteGroups[0].Count() - 1);
				int length = controller.GetCards().SpriteGroups[0].Count() - offset;
				if (length == 0)
				{
					length = 1;
				}
				int j;
				for (j = 0; j < length; j++)
				{
					if (j + offset >= controller.GetCards().SpriteGroups[0].Count())
					{
						Log.Fail(null);
						return;
					}
					Cards.SwapFaces(controller.GetCards().SpriteGroups[0].Sprites[j + offset].Face, controller.GetCards().SpriteGroups[0].Sprites[j].Face, false);
				}
			}
		}

		/// <summary>
		/// Passed to StartAnimation by every effect, and also called through E and Hide. It stops a
		/// running animation, unfreezes the move history, restores the board when a restore is
		/// pending, clears effectIndex, stops sounds, discards the overlay and switches the music
		/// state back. The frame timer is reset last.
		/// </summary>
		public void StopVictory(int frame)
		{
			if (controller.GetCards().IsAnimating())
			{
				controller.GetCards().StopAnimation(false);
			}
			history.IsFrozen = false;
			if (restorePending)
			{
				game.RestoreBoard();
				restorePending = false;
			}
			effectIndex = -1;
			controller.GetSessionSaver().StopSounds(false);
			EndOverlay();
			controller.ApplyMusicState(false);
			((global::Core.DeviceProfile)screen).ResetFrameTimer();
		}

		/// <summary>
		/// Deactivates the tween and schedules it delay time units from now. A null delay sets the
		/// deadline to 0, which IsTweenDue treats as never due.
		/// </summary>
		private void ResetTween(ref TweenState tween, double? delay, int targetIndex)
		{
			tween.isActive = false;
			tween.rate = 0f;
			tween.value = 0f;
			tween.targetIndex = targetIndex;
			if (delay.HasValue)
			{
				tween.deadline = screen.Time + delay.Value;
			}
			else
			{
				tween.deadline = 0.0;
			}
		}

		/// <summary>
		/// A deadline of 0 is never due. An active tween always is. Otherwise the tween is due once
		/// the screen time has passed its deadline.
		/// </summary>
		private bool IsTweenDue(in TweenState tween)
		{
			if (tween.deadline == 0.0)
			{
				return false;
			}
			if (tween.isActive)
			{
				return true;
			}
			if (screen.Time > tween.deadline)
			{
				return true;
			}
			return false;
		}

		private bool IsTweenActive(in TweenState tween)
		{
			if (tween.isActive)
			{
				return true;
			}
			return false;
		}

		private void StartTween(ref TweenState tween, float start, float rate)
		{
			tween.value = start;
			tween.rate = rate;
			tween.isActive = true;
		}

		private void AdvanceTween(ref TweenState tween)
		{
			if (tween.isActive)
			{
				tween.value += tween.rate * screen.FrameDelta;
			}
		}

		/// <summary>
		/// Returns value − offset clamped to [−1, 1], or −1 while inactive. For example, value −0.3
		/// and offset 0.5 give −0.8, and value 2 with offset 0.5 clamps to 1.
		/// </summary>
		private float GetTweenOffset(in TweenState tween, float offset)
		{
			if (!tween.isActive)
			{
				return -1f;
			}
			float result = tween.value - offset;
			if (result < -1f)
			{
				result = -1f;
			}
			if (result > 1f)
			{
				result = 1f;
			}
			return result;
		}

		/// <summary>
		/// Moves current by the fraction factor of the gap. For example, from 0 toward 10 with
		/// factor 0.3 it gives 3, then 5.1. A factor of 1 lands exactly on the target.
		/// </summary>
		private void Approach(ref float current, float target, float factor)
		{
			float delta = target - current;
			delta *= factor;
			current += delta;
		}

		/// <summary>
		/// Moves current by a fixed step toward target and clamps it there instead of passing it.
		/// When current equals target, nothing changes. For example, 4 toward 5 with step 3 gives
		/// 5.
		/// </summary>
		private void StepTowards(ref float current, float target, float step)
		{
			if (current < target)
			{
				current += step;
				if (current > target)
				{
					current = target;
				}
			}
			else
			{
				if (!(current > target))
				{
					return;
				}
				current -= step;
				if (current < target)
				{
					current = target;
				}
			}
		}

		/// <summary>
		/// Moves each component by the fraction factor of its gap, like the float overload.
		/// </summary>
		private void Approach(ref Vector3 current, in Vector3 dest, float factor)
		{
			Vector3 delta = dest - current;
			delta *= factor;
			current += delta;
		}
	}
}
