/*
 * Runs a guided walk-through overlay on top of a card game. The overlay is a state machine over
 * TutorialState, driven by numeric codes from SetCommand and by repeated Update calls. It shows
 * one message panel with up to three buttons: ShowMessage lays them out in a 640x480 space and
 * Draw renders them. TryHandleClick and MoveSelection find the button under the pointer and pass
 * its index to HandleChoice, which moves the state on. AdvanceHint and ShowCurrentHint walk a list
 * of steps and frame cards with UpdateBounds, while RequestHint and OnPromptResult start a replay.
 * ApplyLayout must fill the size fields before ShowMessage runs, and ShowMessage must run before
 * Draw or the hit test read the button bounds.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using App.Screens;
using App.Sessions;
using App.Toolkit;
using Resources;

namespace App.Screens2
{
	/// <summary>
	/// Keeps all of its state in fields. Reset puts them back to their start values, and the
	/// constructor calls Reset too.
	/// </summary>
	public class TutorialController
	{
		/// <summary>
		/// Equals the length of buttonBounds and buttonLabels; the loops over those arrays use the
		/// same literal 3.
		/// </summary>
		public const int SlotCount = 3;
		private GameScreen host;
		private GameController controller;
		private Solitaire.Core.GameCore gameCore;
		/// <summary>
		/// Size and scale fields filled by ApplyLayout. On phone-family devices only the landscape
		/// and portrait sets are written; on other devices only the desktop set is written.
		/// </summary>
		private float textWidth;
		private float buttonMargin;
		private float paddingX;
		private float paddingY;
		private float landscapeButtonWidth;
		private float landscapeButtonHeight;
		private float portraitButtonWidth;
		private float portraitButtonHeight;
		private Microsoft.Xna.Framework.Vector2 landscapeTextScale;
		private Microsoft.Xna.Framework.Vector2 portraitTextScale;
		private float desktopButtonWidth;
		private float desktopButtonHeight;
		private Microsoft.Xna.Framework.Vector2 desktopTextScale;
		/// <summary>
		/// stepIndex points into steps; AdvanceHint increments it before reading, and
		/// ShowCurrentHint checks it against the list's bounds.
		/// </summary>
		private HintStep currentStep;
		private List<HintStep> steps;
		private int stepIndex;
		/// <summary>
		/// panelBounds is set by ShowMessage in the 640x480 space; highlightBounds is set by
		/// SetPanel from card positions, with Y negated.
		/// </summary>
		private Engine.Dimension panelBounds;
		private Engine.Dimension highlightBounds;
		private bool running;
		/// <summary>
		/// Command code: 0 means none; 1 is taken by TryAdvance and 2 by Update, both entering
		/// Playing; 3 makes Update enter Opening and rewrite the code to 2; 4 is checked by
		/// HandleChoice while in Opening.
		/// </summary>
		private sbyte pendingCommand;
		/// <summary>
		/// Holds host.NX at the moment Playing is entered. Update leaves Playing only once host.NX
		/// exceeds it by more than 0.5.
		/// </summary>
		private double stateTime;
		private bool messageVisible;
		private bool highlightVisible;
		/// <summary>
		/// Number of valid entries at the front of buttonBounds and buttonLabels. Draw,
		/// GetHoveredButton and MoveSelection read only that many.
		/// </summary>
		private int buttonCount;
		private Engine.Dimension[] buttonBounds = new Engine.Dimension[3];
		public TutorialState State;
		public TextSetting CurrentMessage;
		public Core.CardPile Renderer;
		private TextSetting[] buttonLabels = new TextSetting[3];

		/// <summary>
		/// Reset gives Idle. TryAdvance and command 3 give Opening; Playing follows, then Waiting
		/// or Completing; Closed is set when HandleChoice finishes the walk-through.
		/// </summary>
		public enum TutorialState : int
		{
			Idle,
			Opening,
			Playing,
			Completing,
			Waiting,
			Choosing,
			Closed
		}

		/// <summary>
		/// Horizontal placement used by ShowMessage: Center centres the panel on x 320, Left puts
		/// its left edge at 80, Right puts its right edge at 560.
		/// </summary>
		public enum HintPlacement : int
		{
			Center,
			Left,
			Right
		}

		private const float StartDelay = 0.5f;
		private const float StepDelay = 0.5f;
		/// <summary>
		/// Opaque white, reused by DrawPanel whenever the requested alpha is exactly 1.
		/// </summary>
		private readonly Engine.ColourRGBA panelColour = new Engine.ColourRGBA(1f, 1f, 1f, 1f);
		/// <summary>
		/// Set to -1 by Reset, filled by RequestHint, and read by OnPromptResult to name the game
		/// to replay.
		/// </summary>
		private int replayGameIndex;

		/// <summary>
		/// One hint step. UpdateBounds handles PileCode 10, 400, 500 and 600. StartIndex and
		/// CardCount pick a range of cards, MessageKey is looked up through
		/// LanguageManager.GetPhraseAlias, and Placement positions the panel.
		/// </summary>
		private class HintStep
		{
			public int PileCode;
			public int StartIndex;
			public int CardCount;
			public string MessageKey;
			public HintPlacement Placement;
			public float SpacingX;
			public float SpacingY;
		}

		/// <summary>
		/// Reads the game core and host from the controller, then creates the renderer with that
		/// host. Reset runs last, so every field starts idle and the layout fields match the
		/// device.
		/// </summary>
		public TutorialController(GameController m)
		{
			this.controller = m;
			Core.Log.B(this.controller != null, StringTable.aec());
			this.gameCore = m.GetGameCore();
			Core.Log.B(this.gameCore != null, StringTable.aeD());
			this.host = this.controller.GetHost();
			this.Renderer = new Core.CardPile(this.host, null, false);
			this.Reset();
		}

		/// <summary>
		/// Zeroes all layout fields before ApplyLayout refills the set for the current device, so
		/// the unused set stays 0. It also replaces steps with a new empty list and resets
		/// stepIndex to 0.
		/// </summary>
		public void Reset()
		{
			this.State = TutorialState.Idle;
			this.CurrentMessage = null;
			this.running = false;
			this.pendingCommand = 0;
			this.stateTime = 0.0;
			this.messageVisible = false;
			this.highlightVisible = false;
			this.buttonCount = 0;
			for (int m = 0; m < 3; m++)
			{
				this.buttonLabels[m] = null;
			}
			this.textWidth = 0f;
			this.buttonMargin = 0f;
			this.paddingX = 0f;
			this.paddingY = 0f;
			this.landscapeButtonWidth = 0f;
			this.landscapeButtonHeight = 0f;
			this.portraitButtonWidth = 0f;
			this.portraitButtonHeight = 0f;
			this.landscapeTextScale = Microsoft.Xna.Framework.Vector2.Zero;
			this.portraitTextScale = Microsoft.Xna.Framework.Vector2.Zero;
			this.desktopButtonWidth = 0f;
			this.desktopButtonHeight = 0f;
			this.desktopTextScale = Microsoft.Xna.Framework.Vector2.Zero;
			this.ApplyLayout();

			this.currentStep = null;
			this.steps = new List<HintStep>();
			this.stepIndex = 0;
			this.replayGameIndex = -1;
		}

		/// <summary>
		/// Chooses one of three size profiles: phone-family tablet, other phone-family device, or
		/// non-phone. Every text scale it sets is then passed through host.NO.ApplyCorrection
		/// (host.NO is a Core.DisplayScaler) before use.
		/// </summary>
		public void ApplyLayout()
		{
			if (DeviceProfile.IsPhoneFamily())
			{
				if (DeviceProfile.IsTabletExplicit())
				{
					Vector2Extensions.Set(ref this.landscapeTextScale, 1.6f, 1.2f);
					Vector2Extensions.Set(ref this.portraitTextScale, 1.4f, 1.6f);
					this.textWidth = 320f;
					this.landscapeButtonWidth = 110f;
					this.landscapeButtonHeight = 30f;
					this.portraitButtonWidth = 120f;
					this.portraitButtonHeight = 40f;
					this.buttonMargin = 10f;
					this.paddingX = 14f;
					this.paddingY = 14f;
				}
				else
				{
					Vector2Extensions.Set(ref this.landscapeTextScale, 2.5f, 1.7f);
					Vector2Extensions.Set(ref this.portraitTextScale, 1.7f, 2.1f);
					this.textWidth = 400f;
					this.landscapeButtonWidth = 160f;
					this.landscapeButtonHeight = 40f;
					this.portraitButtonWidth = 130f;
					this.portraitButtonHeight = 50f;
					this.buttonMargin = 10f;
					this.paddingX = 14f;
					this.paddingY = 14f;
				}
				this.host.NO.ApplyCorrection(ref this.landscapeTextScale);
				this.host.NO.ApplyCorrection(ref this.portraitTextScale);
				// Returns here so a phone never writes the desktop fields; they keep whatever
				// value they had, which is 0 after Reset.
				return;
			}
			Vector2Extensions.Set(ref this.desktopTextScale, 1.1f, 1.1f);
			this.textWidth = 260f;
			this.desktopButtonWidth = 110f;
			this.desktopButtonHeight = 30f;
			this.buttonMargin = 10f;
			this.paddingX = 10f;
			this.paddingY = 10f;
			this.host.NO.ApplyCorrection(ref this.desktopTextScale);
		}

		/// <summary>
		/// Returns true only when it changed state. The first four guards refuse while the table,
		/// effects or play count say no. Command 1 goes straight to Playing; with no command, the
		/// overlay opens with a message naming the current game.
		/// </summary>
		public bool TryAdvance()
		{
			// Refuses while the table's O() is true and its I() is anything other than
			// ActionPanelId.
			if (this.controller.GetTable(false).O() && this.controller.GetTable(false).I() != TableScreen.ActionPanelId)
			{
				return false;
			}
			if (this.controller.GetTable(false).ah())
			{
				return false;
			}
			if (!this.CanProceed(false))
			{
				return false;
			}
			// With no pending command, the overlay only starts when NumPlays is 0. NumPlays is
			// then set to 1 below, so a second call with code 0 is refused. Example: NumPlays 0,
			// code 0 leads to Opening; the next call sees NumPlays 1 and returns false.
			if (this.pendingCommand == 0 && this.controller.GetUserProfile(false).F().GameOptions.NumPlays != 0u)
			{
				return false;
			}
			// NumPlays is unsigned, so this test is true only when it is exactly 0.
			if (this.controller.GetUserProfile(false).F().GameOptions.NumPlays <= 0u)
			{
				this.controller.GetUserProfile(false).F().GameOptions.NumPlays = 1u;
			}
			if (this.pendingCommand == 1)
			{
				this.running = true;
				this.State = TutorialState.Playing;
				this.stateTime = this.host.NX;
				this.pendingCommand = 0;
			}
			else
			{
				// Codes 2 to 4 are left for Update and HandleChoice. An overlay that is already
				// running is not opened a second time.
				if (this.pendingCommand != 0 || this.running)
				{
					return false;
				}
				// running is set before EnsureReady, so EnsureReady skips its early true return
				// and really checks the renderer and effects; both of its results are discarded
				// here.
				this.running = true;
				this.State = TutorialState.Opening;
				this.EnsureReady();
				this.CurrentMessage = new TextSetting(LanguageManager.FormatPhrase(StringTable.aOK(), this.gameCore.GetCurrentLocalizedName()));
				// Outside Choosing, n=1 and o=1 give two buttons. Label 0 comes from the phrase
				// used when n is not 2, and label 1 from the second-button phrase.
				this.ShowMessage(this.CurrentMessage, 1, 1, HintPlacement.Center, -1);
				this.EnsureReady();
			}
			this.pendingCommand = 0;
			return true;
		}

		/// <summary>
		/// Stores the code only; nothing happens until TryAdvance, Update or HandleChoice reads it.
		/// </summary>
		public void SetCommand(sbyte m)
		{
			this.pendingCommand = (sbyte)m;
		}

		/// <summary>
		/// True when the effects' a() is true. When m is set, a cursor K() above 0 also counts.
		/// </summary>
		public bool CanProceed(bool m)
		{
			if (this.controller.GetEffects().a())
			{
				return true;
			}
			if (m && this.controller.GetCursorController().K() > 0)
			{
				return true;
			}
			return false;
		}

		public bool IsRunning()
		{
			return this.running;
		}

		/// <summary>
		/// Each short-named member below forwards to the named method beside it with the same
		/// arguments. IsMoving and b() both report IsRunning, and IsEnabled(bool) reports
		/// CanProceed.
		/// </summary>
		public bool b() { return IsRunning(); }

		public bool IsMoving() { return IsRunning(); }

		public bool I() { return IsInteractive(); }

		public void E() { Update(); }

		public void d() { Reset(); }

		public sbyte K() { return GetHintKind(); }

		public bool Home() { return TryAdvance(); }

		public void A(ref Engine.Dimension dim, float m) { DrawPanel(ref dim, m); }

		public void A(TextSetting m, float n) { ScrollView(m, n); }

		public bool IsEnabled() { return IsInteractive(); }

		public bool IsEnabled(bool m) { return CanProceed(m); }

		public Core.CardPile aGk { get { return Renderer; } }

		/// <summary>
		/// Leaves State unchanged. Clearing running is enough to make Update, Draw and the input
		/// handlers return early.
		/// </summary>
		public void Stop()
		{
			this.running = false;
			this.Close();
		}

		/// <summary>
		/// Only acts while running. It re-enters Playing and restarts the 0.5 delay from the
		/// current host.NX.
		/// </summary>
		public void Resume()
		{
			if (!this.running)
			{
				return;
			}
			this.State = TutorialState.Playing;
			this.stateTime = this.host.NX;
			this.pendingCommand = 0;
		}

		/// <summary>
		/// Only in Waiting or Choosing does it call the effects' F() and return true; State is not
		/// changed here.
		/// </summary>
		public bool TryRestart()
		{
			if (!this.running)
			{
				return false;
			}
			if (this.State == TutorialState.Waiting || this.State == TutorialState.Choosing)
			{
				this.controller.GetEffects().F();
				return true;
			}
			return false;
		}

		/// <summary>
		/// Returns true at once when the overlay is not running and the drag handler is inactive.
		/// Otherwise the renderer must report g() or load through A(...) successfully, and the
		/// effects' B() must also be true.
		/// </summary>
		public bool EnsureReady()
		{
			if ((!this.running) && (!this.controller.GetDragHandler().IsActive()))
			{
				return true;
			}
			if ((!this.Renderer.g()) && (!this.Renderer.A(StringTable.aOk(), true, Core.CardPile.LoadMode.aXY)))
			{
				return false;
			}
			if (!this.controller.GetEffects().B())
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Touches neither running nor State, so callers set those themselves before or after
		/// calling it.
		/// </summary>
		public void Close()
		{
			this.controller.GetEffects().b();
			this.Renderer.e();
		}

		/// <summary>
		/// Takes any pending command first, then advances the current state. Example: after
		/// SetCommand(3), the first call sets Opening and rewrites the code to 2; the second call
		/// sets Playing with a fresh stateTime and clears the code.
		/// </summary>
		public void Update()
		{
			// A pending code can revive a stopped overlay, so both conditions must be clear before
			// returning.
			if (this.pendingCommand == 0 && !this.running)
			{
				return;
			}
			if (this.pendingCommand == 2)
			{
				this.running = true;
				this.State = TutorialState.Playing;
				this.stateTime = this.host.NX;
				this.pendingCommand = 0;
			}
			else if (this.pendingCommand == 3)
			{
				this.running = true;
				this.State = TutorialState.Opening;
				this.EnsureReady();
				this.pendingCommand = 2;
			}
			// Codes 1 and 4 are not handled here, so when they are pending with running false the
			// method stops at this check.
			if (!this.running)
			{
				return;
			}
			switch (this.State)
			{
				case TutorialState.Playing:
					// Playing waits until more than 0.5 has passed on host.NX and the move
					// history's d() is false. Because both outcomes then leave Playing, this block
					// runs once each time Playing is entered.
					if (this.host.NX <= this.stateTime + 0.5 || this.controller.GetMoveHistory().d())
					{
						break;
					}
					this.EnsureReady();
					if (this.controller.GetEffects().a())
					{
						this.State = TutorialState.Waiting;
						this.controller.GetEffects().C();
					}
					else
					{
						// ReportFailure always returns false and only logs; the state still moves
						// to Completing.
						this.ReportFailure();
						this.State = TutorialState.Completing;
					}
					this.gameCore.CurrentGame.Bkd.TutorialGame = true;
					break;
				// Each call in Waiting calls the effects' e() and changes nothing else.
				case TutorialState.Waiting:
					this.controller.GetEffects().e();
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// m is a button index. In Choosing it is mapped to an action (num16): 0 and 1 close the
		/// overlay and start a new game, 0 then also resumes Playing, and 2 hides the overlay and
		/// returns to the table. Elsewhere, button 0 moves the walk-through on and button 1 stops
		/// it.
		/// </summary>
		public void HandleChoice(int m)
		{
			if (this.State == TutorialState.Choosing)
			{
				// Defaults to action 2, so any index with no mapping hides the overlay. When BkD
				// is true only two buttons exist, and index 0 maps to 1 and index 1 maps to 2.
				int num16 = 2;
				if (this.gameCore.CurrentGame.BkD)
				{
					if (m == 0) { num16 = 1; }
					if (m == 1) { num16 = 2; }
				}
				else
				{
					if (m == 0) { num16 = 0; }
					if (m == 1) { num16 = 1; }
					if (m == 2) { num16 = 2; }
				}
				if (num16 == 0 || num16 == 1)
				{
					this.controller.GetScreenManager(false).c().A(0);
					this.State = TutorialState.Closed;
					this.running = false;
					this.ClearHighlight();
					this.Close();
					this.controller.GetHints().StartNewGame(default(uint?));
					this.ClearHighlight();
				}
				// Must run after the closing block above: it overrides Closed and running false,
				// leaving code 1 for the next TryAdvance call to take.
				if (num16 == 0)
				{
					this.State = TutorialState.Playing;
					this.stateTime = this.host.NX;
					this.running = true;
					this.pendingCommand = 1;
				}
				if (num16 == 2)
				{
					this.ClearHighlight();
					this.controller.GetHints().NavigateTo(GameCommandRouter.NavigationTarget.Hide);
					this.controller.GetScreenManager(false).c().N();
					this.running = false;
					this.ClearHighlight();
					this.Close();
					this.controller.GetTable(false).A(LanguageManager.GetPhraseAlias(StringTable.aOL()));
				}
			}
			else if (m == 0)
			{
				if (this.State == TutorialState.Opening)
				{
					// Code 4 defers the start: running becomes false with code 2 pending, and the
					// next Update then enters Playing.
					if (this.pendingCommand == 4)
					{
						this.pendingCommand = 2;
						this.running = false;
						return;
					}
					this.ClearHighlight();
					this.State = TutorialState.Playing;
					this.stateTime = this.host.NX;
				}
				else if (this.State == TutorialState.Completing && !this.AdvanceHint())
				{
					this.State = TutorialState.Closed;
					this.running = false;
					this.ClearHighlight();
					this.Close();
				}
			}
			else if (m == 1)
			{
				// Stops without changing State, like Stop, but also clears the message and
				// buttons.
				this.running = false;
				this.ClearHighlight();
				this.Close();
			}
		}

		public bool IsHighlighting()
		{
			if (!this.IsRunning())
			{
				return false;
			}
			return this.messageVisible;
		}

		/// <summary>
		/// Hides only the message and its buttons. highlightVisible and the stored bounds stay as
		/// they were.
		/// </summary>
		public void ClearHighlight()
		{
			this.messageVisible = false;
			this.buttonCount = 0;
			for (int m = 0; m < 3; m++)
			{
				this.buttonLabels[m] = null;
			}
			this.CurrentMessage = null;
		}

		/// <summary>
		/// Takes two corners rather than a size. Example: (2, 3, 10, 7) gives X 2, Y 3, W 8, H 4.
		/// </summary>
		public void SetPanel(bool m, float n, float o, float p, float q)
		{
			this.highlightVisible = (bool)m;
			this.highlightBounds.X = n;
			this.highlightBounds.Y = o;
			this.highlightBounds.W = p - n;
			this.highlightBounds.H = q - o;
		}

		/// <summary>
		/// n and o choose the buttons outside Choosing, p places the panel, and q is a pile code. A
		/// null or blank message clears the overlay instead. The text is measured at the draw
		/// scale, the panel is widened to fit the buttons, clamped inside 640x480, and then
		/// buttonBounds is filled.
		/// </summary>
		public void ShowMessage(TextSetting m, sbyte n, sbyte o, HintPlacement p, int q = -1)
		{
			if (m == null || TextSettingExtensions.IsBlank(m))
			{
				this.ClearHighlight();
				return;
			}
			// Copies the text into a new TextSetting unless the caller passed CurrentMessage
			// itself, as TryAdvance does, in which case it keeps that object.
			if (m != this.CurrentMessage)
			{
				this.CurrentMessage = new TextSetting(m.Value());
			}
			this.messageVisible = true;
			this.buttonCount = 0;
			// In Choosing, n and o are ignored. The button count comes from the game's BkD flag,
			// and the same phrase ends up in a different slot depending on whether there are two
			// or three buttons.
			if (this.State == TutorialState.Choosing)
			{
				if (this.gameCore.CurrentGame.BkD)
				{
					this.buttonLabels[0] = LanguageManager.GetPhraseAlias(StringTable.aOl());
					this.buttonLabels[1] = LanguageManager.GetPhraseAlias(StringTable.aOM());
					this.buttonCount = 2;
				}
				else
				{
					this.buttonLabels[0] = LanguageManager.GetPhraseAlias(StringTable.aOm());
					this.buttonLabels[1] = LanguageManager.GetPhraseAlias(StringTable.aOl());
					this.buttonLabels[2] = LanguageManager.GetPhraseAlias(StringTable.aOM());
					this.buttonCount = 3;
				}
			}
			else
			{
				// Both non-zero give two buttons and only n gives one; when n is 0 there are none.
				// Both labels are still assigned, but only the first buttonCount are drawn.
				if (n != 0 && o != 0)
				{
					this.buttonCount = 2;
				}
				else if (n != 0)
				{
					this.buttonCount = 1;
				}
				else
				{
					this.buttonCount = 0;
				}
				if (n == 2)
				{
					this.buttonLabels[0] = LanguageManager.GetPhraseAlias(StringTable.aON());
				}
				else
				{
					this.buttonLabels[0] = LanguageManager.GetPhraseAlias(StringTable.aOn());
				}
				this.buttonLabels[1] = LanguageManager.GetPhraseAlias(StringTable.aDW());
			}
			this.controller.GetEngineConfig().SetColour(1f, 1f, 1f, 1f);
			// Sets the same base text scale that Draw uses, so the wrapped size measured next
			// matches what is drawn.
			this.ScrollView(null, 0f);
			float num;
			float num2;
			int num3;
			bool flag;
			// Wraps within textWidth by 480; num receives the text width and num2 its height.
			this.controller.GetEngineConfig().LayoutWrapped(0f, 0f, this.textWidth, 480f, TextBlock.HorizontalAlign.Left, TextBlock.VerticalAlign.Top, this.CurrentMessage, false, 0, (List<TextBlock.TextFragment>)null, out num, out num2, out num3, out flag);
			float num5;
			float f;
			if (DeviceProfile.IsPhoneFamily())
			{
				if (this.host.al())
				{
					num5 = this.landscapeButtonWidth;
					f = this.landscapeButtonHeight;
				}
				else
				{
					num5 = this.portraitButtonWidth;
					f = this.portraitButtonHeight;
				}
			}
			else
			{
				// On desktop only the button width is multiplied by FitFactor; the height is used
				// as set.
				num5 = this.desktopButtonWidth * this.host.NO.FitFactor;
				f = this.desktopButtonHeight;
			}
			if (DeviceProfile.IsPhoneFamily() && this.State == TutorialState.Choosing)
			{
				num5 *= 1.5f;
			}
			// Widens the text area so the buttons fit. Example: desktop, FitFactor 1, width 110,
			// two buttons; text 200 wide is below 231, so it becomes 242, and the panel width
			// becomes 242 + 3*10 = 272.
			if (this.buttonCount == 3 && num < num5 * 3.1f)
			{
				num = num5 * 3.3f;
			}
			else if (this.buttonCount == 2 && num < num5 * 2.1f)
			{
				num = num5 * 2.2f;
			}
			else if (this.buttonCount == 1 && num < num5 * 1.1f)
			{
				num = num5 * 1.1f;
			}
			this.panelBounds.W = num + this.paddingX * 3f;
			// Reserves room for the padding and one row of buttons plus its margin.
			this.panelBounds.H = num2 + this.paddingY * 3f + f + this.buttonMargin;
			if (this.buttonCount == 3 && DeviceProfile.IsPhoneFamily())
			{
				// On phones three buttons are stacked, so two more rows of (f + margin/2) are
				// added. Example: f 50 and margin 10 add 110.
				this.panelBounds.H += (f + this.buttonMargin / 2f) * 2f;
			}
			// Centres the panel vertically on y 240; the clamps below keep it inside 640x480.
			this.panelBounds.Y = 240f - this.panelBounds.H / 2f;
			Microsoft.Xna.Framework.Vector3 pos = Microsoft.Xna.Framework.Vector3.Zero;
			if (q == 500)
			{
				pos = this.gameCore.CurrentGame.Bke.w.Pos;
			}
			else if (q == 400)
			{
				pos = this.gameCore.CurrentGame.BkE.w.Pos;
			}
			else if (q == 600 && this.gameCore.CurrentGame.BkF.A() > 0)
			{
				for (int i = 0; i < this.gameCore.CurrentGame.BkF.A(); i++)
				{
					pos += this.gameCore.CurrentGame.BkF.a(i).w.Pos;
				}
				pos.X /= this.gameCore.CurrentGame.BkF.A();
				pos.Y /= this.gameCore.CurrentGame.BkF.A();
				pos.Z /= this.gameCore.CurrentGame.BkF.A();
			}
			if (p == HintPlacement.Center)
			{
				this.panelBounds.X = 320f - this.panelBounds.W / 2f;
			}
			else if (p == HintPlacement.Left)
			{
				this.panelBounds.X = 80f;
			}
			else if (p == HintPlacement.Right)
			{
				this.panelBounds.X = 560f - this.panelBounds.W;
			}
			if (this.panelBounds.X + this.panelBounds.W > 640f)
			{
				this.panelBounds.X = 640f - this.panelBounds.W;
			}
			if (this.panelBounds.X < 0f)
			{
				this.panelBounds.X = 0f;
			}
			if (this.panelBounds.Y + this.panelBounds.H > 480f)
			{
				this.panelBounds.Y = 480f - this.panelBounds.H;
			}
			if (this.panelBounds.Y < 0f)
			{
				this.panelBounds.Y = 0f;
			}
			// Buttons share one size and sit in a single bottom row, one margin above the panel's
			// lower edge.
			for (int j = 0; j < this.buttonCount; j++)
			{
				this.buttonBounds[j].W = num5;
				this.buttonBounds[j].H = f;
				this.buttonBounds[j].Y = this.panelBounds.Y + this.panelBounds.H - f - this.buttonMargin;
			}
			float num10 = this.panelBounds.X + this.panelBounds.W / 2f;
			if (this.buttonCount == 3)
			{
				// The stacked buttons use a fixed width (300 when host.al() is true, otherwise
				// 220) and are centred on x 320, not on the panel. Example: f 50, margin 10,
				// bottom B gives Y values of B-170, B-115 and B-60 for k 0 to 2.
				if (DeviceProfile.IsPhoneFamily())
				{
					for (int k = 0; k < this.buttonCount; k++)
					{
						if (this.host.al())
						{
							this.buttonBounds[k].W = 300f;
						}
						else
						{
							this.buttonBounds[k].W = 220f;
						}
						this.buttonBounds[k].H = f;
						this.buttonBounds[k].X = 320f - this.buttonBounds[k].W / 2f;
						this.buttonBounds[k].Y = this.panelBounds.Y + this.panelBounds.H - (f + this.buttonMargin / 2f) * (3 - k) - this.buttonMargin / 2f;
					}
					return;
				}
				// Centres the middle button on the panel centre and puts the others 10 units to
				// each side, using button 0's width for all three.
				this.buttonBounds[1].X = num10 - this.buttonBounds[0].W / 2f;
				this.buttonBounds[0].X = this.buttonBounds[1].X - this.buttonBounds[0].W - 10f;
				this.buttonBounds[2].X = this.buttonBounds[1].X + this.buttonBounds[0].W + 10f;
				return;
			}
			else
			{
			    if (this.buttonCount == 2)
			    {
				    // The half-widths cancel, so button 0 ends 10 left of centre and button 1
				    // starts 10 right of it, leaving a 20-unit gap.
				    this.buttonBounds[0].X = num10 - this.buttonBounds[0].W / 2f - this.buttonBounds[0].W / 2f - 10f;
				    this.buttonBounds[1].X = num10 + this.buttonBounds[0].W / 2f - this.buttonBounds[0].W / 2f + 10f;
				    return;
			    }
			    if (this.buttonCount == 1)
			    {
				    this.buttonBounds[0].X = num10 - this.buttonBounds[0].W / 2f;
			    }
			}
		}

		/// <summary>
		/// Always sets the base text scale for the device and orientation. When m is given and n is
		/// above 0, it shrinks only the X scale so that m fits within n. Example: base X 2.5 and a
		/// measured width of 500 against n 400 give X 2.0, with Y unchanged.
		/// </summary>
		public void ScrollView(TextSetting m = null, float n = 0f)
		{
			if (DeviceProfile.IsPhoneFamily())
			{
				if (this.host.al())
				{
					this.controller.GetEngineConfig().SetScale(ref this.landscapeTextScale);
				}
				else
				{
					this.controller.GetEngineConfig().SetScale(ref this.portraitTextScale);
				}
			}
			else
			{
				this.controller.GetEngineConfig().SetScale(ref this.desktopTextScale);
			}
			if (m != null && n > 0f)
			{
				float num = this.controller.GetEngineConfig().MeasureText(m?.Value(), true);
				if (num > n)
				{
					float num2 = n / num;
					if (DeviceProfile.IsPhoneFamily())
					{
						if (this.host.al())
						{
							this.controller.GetEngineConfig().SetScale(this.landscapeTextScale.X * num2, this.landscapeTextScale.Y);
							return;
						}
						this.controller.GetEngineConfig().SetScale(this.portraitTextScale.X * num2, this.portraitTextScale.Y);
						return;
					}
					else
					{
						this.controller.GetEngineConfig().SetScale(this.desktopTextScale.X * num2, this.desktopTextScale.Y);
					}
				}
			}
		}

		public void Pulse()
		{
			if (!this.running)
			{
				return;
			}
			if (this.State == TutorialState.Waiting)
			{
				return;
			}
		}

		/// <summary>
		/// Draws nothing unless running. In Waiting it only calls the effects' f(). Otherwise it
		/// draws the panel backgrounds between host.No.k() and L(), then the text between Begin2
		/// and End. host.No.ak() is called at the end only when g(true) returned true.
		/// </summary>
		public void Draw()
		{
			if (!this.running)
			{
				return;
			}
			if (this.State == TutorialState.Waiting)
			{
				this.controller.GetEffects().f();
				return;
			}
			bool flag = this.host.No.g(true);
			this.host.No.k();
			if (this.messageVisible)
			{
				this.DrawPanel(ref this.panelBounds, 1f);
			}
			for (int i = 0; i < this.buttonCount; i++)
			{
				this.DrawPanel(ref this.buttonBounds[i], 1f);
			}
			this.host.No.L();
			this.controller.GetEngineConfig().Begin2(1);
			this.controller.GetEngineConfig().SetColour(1f, 1f, 1f, 1f);
			// Resets the base scale, because ScrollView may have left a shrunken X scale behind.
			if (DeviceProfile.IsPhoneFamily())
			{
				if (this.host.al())
				{
					this.controller.GetEngineConfig().SetScale(ref this.landscapeTextScale);
				}
				else
				{
					this.controller.GetEngineConfig().SetScale(ref this.portraitTextScale);
				}
			}
			else
			{
				this.controller.GetEngineConfig().SetScale(ref this.desktopTextScale);
			}
			if (this.messageVisible)
			{
				// The text box is the panel inset by paddingX and paddingY on every side.
				this.controller.GetEngineConfig().DrawWrapped(this.panelBounds.X + this.paddingX, this.panelBounds.Y + this.paddingY, this.panelBounds.W - this.paddingX - this.paddingX, this.panelBounds.H - this.paddingY - this.paddingY, TextBlock.HorizontalAlign.Left, TextBlock.VerticalAlign.Top, this.CurrentMessage, true, 0);
			}
			for (int j = 0; j < this.buttonCount; j++)
			{
				// Each label is drawn at its button's centre point.
				float x = this.buttonBounds[j].X + this.buttonBounds[j].W / 2f;
				float y = this.buttonBounds[j].Y + this.buttonBounds[j].H / 2f;
				this.controller.GetEngineConfig().DrawAligned(x, y, this.buttonLabels[j], false);
			}
			this.controller.GetEngineConfig().End();
			if (flag)
			{
				this.host.No.ak();
			}
			return;
		}

		/// <summary>
		/// m is the alpha, and the colour is always white. The constants are passed positionally to
		/// DrawNinePatch, whose parameters have other names, so they arrive as u 0, v 0,
		/// nineSliceUVUScale 0.5, nineSliceUVVScale 0.5, nineSliceMaxU 8, nineSliceMaxV 8,
		/// nineSliceU 0.1 and nineSliceV 0.1.
		/// </summary>
		public void DrawPanel([In] [Tracked] ref Engine.Dimension dim, float m = 1f)
		{
			float x = 0f;
			float y = 0f;
			float nineSliceU = 0.5f;
			float nineSliceV = 0.5f;
			float nineSliceMaxU = 8f;
			float nineSliceMaxV = 8f;
			float nineSliceUVUScale = 0.1f;
			float nineSliceUVVScale = 0.1f;
			Engine.ColourRGBA color;

			if (m == 1f) { color = this.panelColour; }
			else { color = new Engine.ColourRGBA(1f, 1f, 1f, m); }

			this.DrawNinePatch(Renderer, ref dim, x, y, nineSliceU, nineSliceV, nineSliceMaxU, nineSliceMaxV, nineSliceUVUScale, nineSliceUVVScale, ref color);
		}

		/// <summary>
		/// Emits nine regions, each as a rectangle call followed by a source-coordinate call. The
		/// corners are nineSliceMaxU by nineSliceMaxV and the edges and centre stretch. With
		/// DrawPanel's values the corners are 8 by 8, and the source spans 0 to 0.5 split at 0.1
		/// and 0.4. The middle sizes are W-16 and H-16, so boxes need W and H of at least 16.
		/// </summary>
		public void DrawNinePatch(Core.CardPile spriteBatch, [In] [Tracked] ref Engine.Dimension dim, float u, float v, float nineSliceUVUScale, float nineSliceUVVScale, float nineSliceMaxU, float nineSliceMaxV, float nineSliceU, float nineSliceV, [In] [Tracked] ref Engine.ColourRGBA col)
		{
			float num = nineSliceMaxU;
			float num2 = nineSliceMaxV;
			spriteBatch.A(ref col);
			spriteBatch.a(dim.X, dim.Y, num, num2);
			spriteBatch.a(u, v, u + nineSliceU, v + nineSliceV, false);
			spriteBatch.a(dim.X + num, dim.Y, dim.W - num - num, num2);
			spriteBatch.a(u + nineSliceU, v, nineSliceUVUScale - nineSliceU, v + nineSliceV, false);
			spriteBatch.a(dim.X + dim.W - num, dim.Y, num, num2);
			spriteBatch.a(nineSliceUVUScale - nineSliceU, v, nineSliceUVUScale, v + nineSliceV, false);
			spriteBatch.a(dim.X, dim.Y + num2, num, dim.H - num2 - num2);
			spriteBatch.a(u, v + nineSliceV, u + nineSliceU, nineSliceUVVScale - nineSliceV, false);
			spriteBatch.a(dim.X + num, dim.Y + num2, dim.W - num - num, dim.H - num2 - num2);
			spriteBatch.a(u + nineSliceU, v + nineSliceV, nineSliceUVUScale - nineSliceU, nineSliceUVVScale - nineSliceV, false);
			spriteBatch.a(dim.X + dim.W - num, dim.Y + num2, num, dim.H - num2 - num2);
			spriteBatch.a(nineSliceUVUScale - nineSliceU, v + nineSliceV, nineSliceUVUScale, nineSliceUVVScale - nineSliceV, false);
			spriteBatch.a(dim.X, dim.Y + dim.H - num2, num, num2);
			spriteBatch.a(u, nineSliceUVVScale - nineSliceV, u + nineSliceU, nineSliceUVVScale, false);
			spriteBatch.a(dim.X + num, dim.Y + dim.H - num2, dim.W - num - num, num2);
			spriteBatch.a(u + nineSliceU, nineSliceUVVScale - nineSliceV, nineSliceUVUScale - nineSliceU, nineSliceUVVScale, false);
			spriteBatch.a(dim.X + dim.W - num, dim.Y + dim.H - num2, num, num2);
			spriteBatch.a(nineSliceUVUScale - nineSliceU, nineSliceUVVScale - nineSliceV, nineSliceUVUScale, nineSliceUVVScale, false);
			spriteBatch.i();
		}

		/// <summary>
		/// True only while running, off phone-family devices, and outside Waiting.
		/// </summary>
		public bool ShowsHintOnTable()
		{
			if (!this.running)
			{
				return false;
			}
			if (DeviceProfile.IsPhoneFamily())
			{
				return false;
			}
			if (this.State == TutorialState.Waiting)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Returns whether the input was taken. A hit on a button is always taken, but it acts only
		/// when m is 0 and n is false. Off phones, misses are taken too while the overlay is shown;
		/// on phones they pass through.
		/// </summary>
		public bool TryHandleClick(sbyte m, bool n)
		{
			if (!this.running)
			{
				return false;
			}
			if (this.State == TutorialState.Waiting)
			{
				return false;
			}
			int? num = this.GetHoveredButton();
			if (num.HasValue)
			{
				if (m == 0 && !n)
				{
					this.HandleChoice(num.Value);
				}
				return true;
			}
			if (DeviceProfile.IsPhoneFamily())
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Hit-tests the controller's screen position against the first buttonCount rectangles,
		/// with the right and bottom edges excluded. The first match wins.
		/// </summary>
		private int? GetHoveredButton()
		{
			Microsoft.Xna.Framework.Vector2 res = this.controller.GetScreenPosRef();
			for (int i = 0; i < this.buttonCount; i++)
			{
				Engine.Dimension refx = this.buttonBounds[i];
				if (res.X >= refx.X && res.X < refx.X + refx.W && res.Y >= refx.Y && res.Y < refx.Y + refx.H)
				{
					return new int?(i);
				}
			}
			return null;
		}

		/// <summary>
		/// m gives the direction. With nothing hovered, it picks button 0, or button 1 when m is
		/// positive and there are at least two. Otherwise it steps by one and stops at the ends
		/// without wrapping. The pointer is then moved to the chosen button through SetMouseScaled.
		/// It returns true even when nothing moved.
		/// </summary>
		public bool MoveSelection(sbyte m, sbyte n)
		{
			if (!this.running)
			{
				return false;
			}
			if (this.State == TutorialState.Waiting)
			{
				return false;
			}
			int? num = null;
			int? num2 = this.GetHoveredButton();
			if (num2 == null)
			{
				if (this.buttonCount > 0)
				{
					num = new int?(0);
					if (this.buttonCount > 1 && m > 0)
					{
						num = new int?(1);
					}
				}
			}
			else if (m < 0 && num2.Value > 0)
			{
				num = new int?(num2.Value - 1);
			}
			else if (m > 0 && num2.Value < this.buttonCount - 1)
			{
				num = new int?(num2.Value + 1);
			}
			if (num == null)
			{
				return true;
			}
			Engine.Dimension dimension = this.buttonBounds[num.Value];
			Core.DisplayScaler scaler = this.host.NO;
			Microsoft.Xna.Framework.Vector2 pos = new Microsoft.Xna.Framework.Vector2(dimension.bBL, dimension.bBl);
			scaler.SetMouseScaled(ref pos);
			return true;
		}

		/// <summary>
		/// False only while running in Opening or Choosing; a stopped overlay counts as
		/// interactive.
		/// </summary>
		public bool IsInteractive()
		{
			if (!this.running)
			{
				return true;
			}
			if (this.State == TutorialState.Opening)
			{
				return false;
			}
			if (this.State == TutorialState.Choosing)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Logs with the current game index appended, and always returns false.
		/// </summary>
		public bool ReportFailure()
		{
			Core.Log.e(StringTable.aOO() + this.controller.GetGameCore().CurrentGameIndex.ToString());
			return false;
		}

		/// <summary>
		/// Increments first. Inside the list it shows that step; exactly one past the end it hides
		/// the highlight and shows a closing message whose n of 2 selects the other first label;
		/// further on it returns false. Example: with 3 steps, going from 2 to 3 shows the closing
		/// message and 3 to 4 returns false. With the empty list from Reset, the first call goes
		/// from 0 to 1 and returns false.
		/// </summary>
		public bool AdvanceHint()
		{
			this.stepIndex++;
			if (this.stepIndex >= this.steps.Count)
			{
				if (this.stepIndex == this.steps.Count)
				{
					this.SetPanel(false, 0f, 0f, 0f, 0f);
					string s;
					if (DeviceProfile.IsPhoneFamily())
					{
						s = LanguageManager.GetPhraseAlias(StringTable.aOo())?.Value();
					}
					else
					{
						s = LanguageManager.GetPhraseAlias(StringTable.aOP())?.Value();
					}
					string text = LanguageManager.FormatPhrase(StringTable.aOp(), s);
					this.ShowMessage(new TextSetting(text), 2, 0, HintPlacement.Center);
					return true;
				}
				return false;
			}
			else
			{
				this.ShowCurrentHint();
			}
			return true;
		}

		/// <summary>
		/// Frames the step's cards, then shows its message with one button, passing PileCode as q.
		/// </summary>
		public bool ShowCurrentHint()
		{
			if (this.steps == null)
			{
				return false;
			}
			if (this.stepIndex < 0 || this.stepIndex >= this.steps.Count)
			{
				return false;
			}
			this.currentStep = this.steps[this.stepIndex];
			if (this.currentStep == null)
			{
				return false;
			}
			this.UpdateBounds(this.currentStep.PileCode, this.currentStep.StartIndex, this.currentStep.CardCount);
			sbyte b = 1;
			if (this.stepIndex >= this.steps.Count)
			{
				b = 2;
			}
			this.ShowMessage(LanguageManager.GetPhraseAlias(this.currentStep.MessageKey), b, 0, this.currentStep.Placement, this.currentStep.PileCode);
			return true;
		}

		/// <summary>
		/// m is the pile code, n the first index and o the count. The range end is n+o when o is
		/// positive; otherwise it is the whole pile for 10 and 600, or 1 for the single positions
		/// 400 and 500. The corners of the positions found are padded by the dealer's hC+1 in X and
		/// hc+1.5 in Y, then passed to SetPanel with Y negated.
		/// </summary>
		public void UpdateBounds(int m, int n, int o)
		{
			int num = 0;
			if (o > 0)
			{
				num = n + o;
			}
			else if (m == 10)
			{
				num = this.controller.GetGameCore().CurrentGame.Bkf.A();
			}
			else if (m == 600)
			{
				num = this.controller.GetGameCore().CurrentGame.BkF.A();
			}
			else if (m == 400)
			{
				num = 1;
			}
			else if (m == 500)
			{
				num = 1;
			}
			else
			{
				// Any other code with o of 0 returns without touching the highlight. With o
				// positive and such a code, the loop below returns on its first pass.
				return;
			}
			float num2 = 0f;
			float num3 = 0f;
			float num4 = 0f;
			float num5 = 0f;
			for (int i = n; i < num; i++)
			{
				Microsoft.Xna.Framework.Vector3? vector = null;
				if (m == 10)
				{
					vector = new Microsoft.Xna.Framework.Vector3?(this.controller.GetGameCore().CurrentGame.Bkf.a(i).w.Pos);
				}
				else if (m == 600)
				{
					vector = new Microsoft.Xna.Framework.Vector3?(this.controller.GetGameCore().CurrentGame.BkF.a(i).w.Pos);
				}
				else if (m == 400)
				{
					vector = new Microsoft.Xna.Framework.Vector3?(this.controller.GetGameCore().CurrentGame.BkE.w.Pos);
				}
				else
				{
					if (m != 500)
					{
						return;
					}
					vector = new Microsoft.Xna.Framework.Vector3?(this.controller.GetGameCore().CurrentGame.Bke.w.Pos);
				}
				if (vector == null)
				{
					return;
				}
				// The first position seeds all four extremes. If the loop never runs, they stay 0
				// and only the padding is applied.
				if (i == n)
				{
					num2 = vector.Value.X;
					num4 = vector.Value.X;
					num3 = vector.Value.Y;
					num5 = vector.Value.Y;
				}
				else
				{
					if (vector.Value.X < num2)
					{
						num2 = vector.Value.X;
					}
					if (vector.Value.X > num4)
					{
						num4 = vector.Value.X;
					}
					if (vector.Value.Y < num3)
					{
						num3 = vector.Value.Y;
					}
					if (vector.Value.Y > num5)
					{
						num5 = vector.Value.Y;
					}
				}
			}
			float num6 = 1f;
			float num7 = 1.5f;
			num2 -= this.controller.GetDealer().hC + num6;
			num4 += this.controller.GetDealer().hC + num6;
			num3 -= this.controller.GetDealer().hc + num7;
			num5 += this.controller.GetDealer().hc + num7;
			// Example: X from 2 to 6, Y from 1 to 3, hC 0.5 and hc 0.7 give corners 0.5 and 7.5 in
			// X and -1.2 and 5.2 in Y, so SetPanel(true, 0.5, -5.2, 7.5, 1.2) yields W 7 and H
			// 6.4.
			this.SetPanel(true, num2, -num5, num4, -num3);
		}

		/// <summary>
		/// Returns 2 for the SlotSpid and ExemptSlotOne indexes, 1 for the other listed indexes,
		/// and 0 otherwise. RequestHint replays directly on 1 and asks through GetMessageKey
		/// otherwise.
		/// </summary>
		public sbyte GetHintKind()
		{
			if (this.gameCore.CurrentGameIndex == this.gameCore.FoundationGameId)
			{
				return 1;
			}
			if (this.gameCore.CurrentGameIndex == this.gameCore.SlotCloc)
			{
				return 1;
			}
			if (this.gameCore.CurrentGameIndex == this.gameCore.SlotFrce)
			{
				return 1;
			}
			if (this.gameCore.CurrentGameIndex == this.gameCore.SlotSimo)
			{
				return 1;
			}
			if (this.gameCore.CurrentGameIndex == this.gameCore.SlotSpid)
			{
				return 2;
			}
			if (this.gameCore.CurrentGameIndex == this.gameCore.ExemptSlotOne)
			{
				return 2;
			}
			if (this.gameCore.CurrentGameIndex == this.gameCore.ExemptSlotTwo)
			{
				return 1;
			}
			if (this.gameCore.CurrentGameIndex == this.gameCore.ExemptSlotThree)
			{
				return 1;
			}
			if (this.gameCore.CurrentGameIndex == this.gameCore.ExemptSlotSix)
			{
				return 1;
			}
			if (this.gameCore.CurrentGameIndex == this.gameCore.DefaultGameIndex)
			{
				return 1;
			}
			return 0;
		}

		/// <summary>
		/// Returns a key only for the two indexes that GetHintKind maps to 2; for any other index
		/// it logs and returns null.
		/// </summary>
		public string GetMessageKey()
		{
			if (this.gameCore.CurrentGameIndex == this.gameCore.SlotSpid) { return StringTable.aOQ(); }
			if (this.gameCore.CurrentGameIndex == this.gameCore.ExemptSlotOne) { return StringTable.aOQ(); }
			Core.Log.c((Core.Log.LogEntry)null);
			return null;
		}

		/// <summary>
		/// Acts only in the MainMenu game state, with the table's O() true and its I() equal to
		/// SettingsScreenId; otherwise it logs. Kind 1 replays the current game at once by calling
		/// OnPromptResult with Confirm. Other kinds look up a related game and ask first, with
		/// OnPromptResult as the prompt callback.
		/// </summary>
		public void RequestHint()
		{
			if (this.controller.GetGameState() != GameController.GameState.MainMenu || !this.controller.GetTable(false).O() || this.controller.GetTable(false).I() != TableScreen.SettingsScreenId)
			{
				Core.Log.e(StringTable.aOq());
				return;
			}
			if (this.GetHintKind() == 1)
			{
				this.replayGameIndex = this.gameCore.GetGameIndexForCode(this.gameCore.CurrentGameIndex);
				this.OnPromptResult(GuiManager.PromptResult.Confirm);
				return;
			}
			string text = this.GetMessageKey();
			if (text == null)
			{
				Core.Log.c((Core.Log.LogEntry)null);
				return;
			}
			int num = this.gameCore.FindCardIndexByName(text);
			// An index of 0 is treated the same as not found.
			if (num > 0)
			{
				this.replayGameIndex = num;
				string text2 = LanguageManager.FormatPhraseWithArg2(StringTable.aOR(), this.gameCore.GetLocalizedCardName(num), this.gameCore.GetCurrentLocalizedName());
				if (text2 == null)
				{
					return;
				}
				this.controller.GetTable(false).B(null, text2, new GuiManager.ResultHandler(this.OnPromptResult));
				return;
			}
			Core.Log.c((Core.Log.LogEntry)null);
			return;
		}

		/// <summary>
		/// Ignores every result except Confirm. The request names the game at replayGameIndex, and
		/// ExpectedName is that game's code as text, or null when it has none. ShowMainMenu is the
		/// callback; if StartReplay returns false, the table's a() is called with two strings.
		/// </summary>
		public void OnPromptResult(GuiManager.PromptResult m)
		{
			if (m != GuiManager.PromptResult.Confirm)
			{
				return;
			}
			ReplayController.ReplayRequest request = new ReplayController.ReplayRequest
			{
				GameName = this.gameCore.GetCardName(this.replayGameIndex),
				Mode = ReplayController.ReplayMode.Default
			};
			Solitaire.Core.GameCore.GameCode? gameCode = this.gameCore.GetCardGameCode(this.replayGameIndex);
			ReplayController.ReplayRequest replayData = request;
			replayData.ExpectedName = (gameCode.HasValue ? gameCode.GetValueOrDefault().ToString() : null);
			if (!this.controller.GetDragHandler().StartReplay(replayData, ReplayController.PlayState.Playing, new ReplayController.ReplayCallback(this.ShowMainMenu)))
			{
				this.controller.GetTable(false).a(StringTable.Ib(), StringTable.aOr());
			}
		}

		/// <summary>
		/// Sends the table to WebLauncherScreenId. OnPromptResult passes this as the replay
		/// callback.
		/// </summary>
		public void ShowMainMenu()
		{
			this.controller.GetTable(false).A(TableScreen.WebLauncherScreenId, null);
		}
	}
}
