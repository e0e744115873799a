/*
 * Builds, lays out, draws and handles pointer input for a bar of titled columns, each opening a
 * drop-down of options that can open a sub-menu of their own. Columns, options and sub-options are
 * added by index, and each structural change reruns UpdateLayout, which positions every row and
 * sizes every box from measured text. Draw then renders the frames, either separate CardPiles or
 * one skin texture, and after them all text. HandlePointerMove tracks hover and requests sub-menu
 * expansion, Update applies that after a short delay and runs the auto-hide timers and slide, and
 * HandlePointerButton opens columns and passes a chosen option's Tag to its MenuCallback. The
 * slide sets TopInset, which the clip and bounds helpers add to or subtract from the rectangles
 * they pass on; layout metrics stay zero until Reset or ApplyLayout runs, and input is ignored
 * until Open activates the menu.
 */
using Animator = Core.SpriteRenderer;
using System.Collections.Generic;
using App.Sessions;
using App.Toolkit;
using Resources;

namespace Core
{
	public class Menu
	{
		#region Constructors

		/// <summary>
		/// Takes the DisplayScaler and renderer from the profile and registers this menu with the
		/// scaler through SetOptions. If the scaler already held options, the notice is logged, but
		/// SetOptions is still called.
		/// </summary>
		public Menu(DeviceProfile s)
		{
			device = s;
			scaler = s.P();
			animator = s.p();

			if (scaler.Options != null)
			{
				Log.f(StringTable.TV());
			}

			scaler.SetOptions(this);
		}

		#endregion

		#region Instance Fields

		/// <summary>
		/// Read for the timestamps (NX) that the hide, reveal and expand timers compare against,
		/// and for the per-update step (NY) that advances the slide.
		/// </summary>
		private DeviceProfile		device;
		/// <summary>
		/// Supplies Scale (used for TopInset), InverseScale (applied to pointer positions and to
		/// layout values that are not already scaled) and the target and design sizes.
		/// </summary>
		private DisplayScaler		scaler;
		private Animator			animator;
		/// <summary>
		/// Set by Reset and cleared by ClearColumns and Hide; Reset reads it to decide whether
		/// columns need tearing down first.
		/// </summary>
		private bool				isInitialised;
		/// <summary>
		/// The column whose drop-down is open, kept in step with activeColumnIndex; null means only
		/// the bar is shown.
		/// </summary>
		private MenuColumn			activeColumn;
		/// <summary>
		/// Time of the last hover over an expandable option or of the last expansion; Update opens
		/// a pending sub-menu 0.2 after it and closes an open one 0.25 after it.
		/// </summary>
		private double				expandTime;

		/// <summary>
		/// Used when frameMode is 0. SetFrames logs if any of these except titleHighlightFrame and
		/// cursorFrame is null; Draw and DrawCursor null-check only those two.
		/// </summary>
		private CardPile			barFrame;
		private CardPile			titleHighlightFrame;
		private CardPile			columnTopFrame;
		private CardPile			optionFrame;
		private CardPile			columnBottomFrame;
		private CardPile			highlightFrame;
		private CardPile			separatorFrame;
		private CardPile			cursorFrame;
		/// <summary>
		/// Single texture used when frameMode is 1; every bar, title, row and footer piece is drawn
		/// from it with its own coordinate set.
		/// </summary>
		private CardPile			skinFrame;

		private sbyte				frameMode;				// 0 separate frames, 1 single skin texture
		/// <summary>
		/// Set once Show loads the skin; Draw brackets its frame drawing with animator.k and
		/// animator.L only while it is true.
		/// </summary>
		private bool				skinLoaded;

		/// <summary>
		/// Last pointer position in the menu's units (raw position times InverseScale); a move with
		/// no position keeps these.
		/// </summary>
		private int					pointerX;
		private int					pointerY;

		/// <summary>
		/// 0 disables every hide and reveal step; 1 is the only mode in which closing a column or
		/// moving below the bar arms the hide timer; 3 lets SetRevealProgress set the slide
		/// position, and Update then does not animate it.
		/// </summary>
		private sbyte				autoHideMode;
		/// <summary>
		/// True once the bar has slid fully out; Draw, input handling and the clip and bounds
		/// helpers then treat the menu as taking no space.
		/// </summary>
		private bool				isHidden;

		private sbyte				slideState		= 0;		// 0 idle, 1 hiding, 2 revealing
		/// <summary>
		/// How far the bar has slid up, from 0 (fully shown) to ItemHeight (fully hidden). TopInset
		/// is derived from it as (ItemHeight - slideOffset) * Scale.Y.
		/// </summary>
		private float				slideOffset;

		/// <summary>
		/// At most one of the two timers runs: starting either cancels the other, and Update checks
		/// the hide timer first.
		/// </summary>
		private double				hideTimerStart;
		private double				revealTimerStart;
		private bool				isHideTimerRunning;
		private bool				isRevealTimerRunning;
		/// <summary>
		/// Set when a press lands on the bar or opens a column, so the matching release is reported
		/// as handled even if no column is open by then.
		/// </summary>
		private bool				isPointerCaptured;

		private TextBlock			textRenderer;
		/// <summary>
		/// Last clip rectangle built by ApplyViewClip or ApplyClip; GetViewport returns it while
		/// the bar has an inset.
		/// </summary>
		private Microsoft.Xna.Framework.Graphics.Viewport clipViewport;

		private string				skinPath;
		/// <summary>
		/// Extra vertical offset added in every DrawText call, while textScale multiplies every
		/// measured width.
		/// </summary>
		private float				textOffsetY;

		private MenuState			state			= new MenuState();

		/// <summary>
		/// -1 means none. hoverOption indexes the open column's options and hoverSubOption the
		/// sub-options of expandedOption; pendingExpandOption waits in Update before it becomes
		/// expandedOption.
		/// </summary>
		private int					hoverOption			= -1;
		private int					hoverSubOption		= -1;
		private int					activeColumnIndex	= -1;
		private int					pendingExpandOption	= -1;
		private int					expandedOption		= -1;

		/// <summary>
		/// Tints passed to frames: highlightTint for hovered rows and the open column's title,
		/// normalTint elsewhere; both start as opaque white.
		/// </summary>
		private Engine.ColourRGBA	normalTint		= new Engine.ColourRGBA(1f, 1f, 1f, 1f);
		private Engine.ColourRGBA	highlightTint	= new Engine.ColourRGBA(1f, 1f, 1f, 1f);

		/// <summary>
		/// When true, reaching the hidden state (animated, snapped or through Hide) calls
		/// animator.ar.
		/// </summary>
		private bool				resetClipOnHide	= true;

		/// <summary>
		/// Slide rates per unit of device.NY: with the default ItemHeight of 25, a hide covers the
		/// bar over 25 / 75 = 1/3 unit and a reveal over 25 / 150 = 1/6.
		/// </summary>
		private float				hideSpeed		= 75f;
		private float				revealSpeed		= 150f;

		private double				hideDelay		= 2;			// seconds before the bar slides out of view
		private double				revealDelay		= 0.75;			// seconds before the bar slides back in

		private float				textScale		= 1f;
		/// <summary>
		/// Drawn right-aligned on enabled expandable options, and its width is reserved in any
		/// option that has sub-options.
		/// </summary>
		private TextSetting			expandMarker	= new TextSetting(StringTable.Text174());

		#endregion

		#region Nested Types

		/// <summary>
		/// Used both for top-level options and for sub-options. On a top-level option, LeftX, TopY,
		/// Width and ContentHeight describe the box of its sub-menu rather than its own row; Y is
		/// the row's absolute top.
		/// </summary>
		private class	MenuOption
		{
			public List<MenuOption>	SubOptions;
			public bool			IsSeparator;
			public TextSetting		Label;

			public TextSetting		ValueText;
			public MenuCallback	Callback;
			public bool			IsVisible;

			public bool			IsExpandable;

			public int			LeftX;
			public int			TopY;

			public int			Width;
			public int			ContentHeight;
			public bool			IsHighlighted;
			public bool			IsDisabled;
			public int			Y;

			/// <summary>
			/// Passed to Callback on selection and matched by the highlight-by-tag helpers;
			/// sub-options always hold a boxed int here.
			/// </summary>
			public object		Tag;
		}

		/// <summary>
		/// Width comes from the title alone and spaces the titles along the bar; OptionWidth is the
		/// widest option row and sizes the drop-down.
		/// </summary>
		private class	MenuColumn
		{
			public List<MenuOption> Options;
			public TextSetting Title;
			public bool HasTitle;

			public int X;
			public int Width;
			public int OptionWidth;
			/// <summary>
			/// UpdateLayout sets this to the top Y of the last option, which Draw adds to HeaderY +
			/// RowHeight to place the drop-down footer.
			/// </summary>
			public int ContentHeight;
		}

		/// <summary>
		/// Layout metrics and colours shared by layout, drawing and hit-testing. ApplyLayout sets
		/// the base values, UpdateMetrics derives the row metrics from ItemHeight, and HeaderY,
		/// ColumnOriginX and ScrollLimit are read as positions.
		/// </summary>
		private class	MenuState
		{
			public List<MenuColumn> Columns;
			public bool			IsActive;
			public bool			IsPressed;

			public int			X;
			public int			ScrollLimit;
			/// <summary>
			/// Reset assigns the target width here, and Draw uses it as the bar's horizontal
			/// extent.
			/// </summary>
			public int			Height;
			public int			ItemHeight;
			public int			TopInset;
			public int			ColumnOriginX;
			public int			HeaderY;
			public int			RowHeight;
			public int			RowCenterY;
			public int			OptionHeight;
			public int			OptionTextY;
			public int			SeparatorHeight;
			public int			ValueGap;
			public int			Padding;
			public int			FooterHeight;

			public float		ScaleX;
			public float		ScaleY;

			public int			PaddingLeft;
			public int			PaddingRight;
			public int			CursorWidth;
			public int			CursorHeight;
			public int			ContentInset;
			public float		ScaleFactor;

			public Engine.ColourRGBA	DefaultTextColour;
			public Engine.ColourRGBA	HighlightTextColour;
			public Engine.ColourRGBA	DisabledTextColour;

			public bool			HasSubtitle;
			public TextSetting	Subtitle;
		}

		#endregion

		#region Delegates

		/// <summary>
		/// Invoked with the chosen option's Tag when an enabled, non-expandable option or an
		/// enabled sub-option is clicked.
		/// </summary>
		public delegate void MenuCallback( object p0);

		#endregion

		#region Methods

		/// <summary>
		/// Returns the menu to an empty default layout: existing columns are torn down, each metric
		/// takes its default through ApplyLayout's negative arguments, colours become black, white
		/// and grey, hover and expansion are cleared and the bar is shown and idle. IsActive is
		/// left false, so Open is still needed.
		/// </summary>
		public void Reset()
		{
			if (isInitialised)
			{
				ClearColumns();
				isInitialised = false;
			}

			state.IsActive			= false;
			state.Columns			= null;

			state.X					= 0;
			state.Height			= scaler.GetTargetSize().W;

			state.ScrollLimit		= 0;
			
			//Engine sizes
			ApplyLayout(-1, -1f, -1f, -1f, -1, -1, -1, -1, -1, -1, true);
			UpdateMetrics();
			
			//Engine colours
			SetColours(null, null, null);
			
			//init
			hoverOption			= -1;
			hoverSubOption		= -1;
			activeColumnIndex	= -1;

			activeColumn		= null;

			pendingExpandOption	= -1;
			expandedOption		= -1;

			isInitialised		= true;
			
			// With Columns just cleared, UpdateLayout returns at once; ResetAnimation then sets
			// TopInset to the full bar height from the new ItemHeight.
			UpdateLayout();
			ResetAnimation();
			
			isPointerCaptured = false;
		}

		/// <summary>
		/// A negative argument selects its default (ItemHeight 25, ScaleFactor, ScaleX and ScaleY
		/// 1, ContentInset 2, PaddingLeft 12, PaddingRight 8, ValueGap 20, cursor 8 by 10). Unless
		/// alreadyScaled, values are then multiplied by InverseScale, and a positive scaleFactor
		/// other than 1 multiplies most of them again before UpdateMetrics derives the row sizes
		/// and relays out.
		/// </summary>
		public void ApplyLayout(int itemHeight, float scaleFactor, float scaleX, float scaleY, int contentInset, int paddingLeft, int paddingRight, int valueGap, int cursorWidth, int cursorHeight, bool alreadyScaled)
		{
			state.ItemHeight		= itemHeight < 0 ? 25 : itemHeight;
			state.ScaleFactor		= scaleFactor < 0f ? 1f : scaleFactor;
			state.ScaleX			= scaleX < 0f ? 1f : scaleX;
			state.ScaleY			= scaleY < 0f ? 1f : scaleY;

			state.ContentInset		= contentInset < 0 ? 2 : contentInset;
			state.PaddingLeft		= paddingLeft < 0 ? 12 : paddingLeft;
			state.PaddingRight		= paddingRight < 0 ? 8 : paddingRight;
			state.ValueGap			= valueGap < 0 ? 20 : valueGap;
			state.CursorWidth		= cursorWidth < 0 ? 8 : cursorWidth;
			state.CursorHeight		= cursorHeight < 0 ? 10 : cursorHeight;

			// Converts caller values into the menu's units; e.g. itemHeight 50 with InverseScale.Y
			// 0.5 becomes ItemHeight 25. The OptionHeight set here is replaced when UpdateMetrics
			// recomputes it from ItemHeight.
			if (!alreadyScaled)
			{
				state.ItemHeight	= (int)(state.ItemHeight * scaler.InverseScale.Y);
				state.OptionHeight	= (int)(state.ItemHeight * scaler.InverseScale.Y);
				state.ScaleX		= state.ScaleX * scaler.InverseScale.X;
				state.ScaleY		= state.ScaleY * scaler.InverseScale.Y;
				state.ContentInset	= (int)(state.ContentInset * scaler.InverseScale.X);
				state.PaddingLeft	= (int)(state.PaddingLeft * scaler.InverseScale.X);
				state.PaddingRight	= (int)(state.PaddingRight * scaler.InverseScale.X);
				state.ValueGap		= (int)(state.ValueGap * scaler.InverseScale.X);
				state.CursorWidth	= (int)(state.CursorWidth * scaler.InverseScale.X);
				state.CursorHeight	= (int)(state.CursorHeight * scaler.InverseScale.Y);
			}

			// Checks the argument as well as the stored value, so a defaulted -1 never scales
			// anything. With alreadyScaled true and scaleFactor 2, ItemHeight 25 becomes 50 and
			// CursorHeight 10 becomes 20; casts truncate, and with 1.5 PaddingRight 8 becomes 12
			// and ContentInset 2 becomes 3.
			if (state.ScaleFactor != 1.0f && scaleFactor > 0.0f)
			{
				state.ItemHeight	= (int)(state.ItemHeight * state.ScaleFactor);
				state.ScaleX		= state.ScaleX * state.ScaleFactor;
				state.ScaleY		= state.ScaleY * state.ScaleFactor;

				state.ContentInset	= (int)(state.ContentInset * state.ScaleFactor);
				state.PaddingLeft	= (int)(state.PaddingLeft * state.ScaleFactor);
				state.PaddingRight	= (int)(state.PaddingRight * state.ScaleFactor);

				state.ValueGap		= (int)(state.ValueGap * state.ScaleFactor);
				state.CursorWidth	= (int)(state.CursorWidth * state.ScaleFactor);
				state.CursorHeight	= (int)(state.CursorHeight * state.ScaleFactor);
			}
			
			UpdateMetrics();
		}

		/// <summary>
		/// Null selects the default: black for normal text, white for highlighted text and mid grey
		/// for disabled text, all opaque.
		/// </summary>
		public void SetColours(Engine.ColourRGBA? s, Engine.ColourRGBA? t, Engine.ColourRGBA? u)
		{
			if (s.HasValue)
				state.DefaultTextColour = s.Value;
			else
				state.DefaultTextColour = new Engine.ColourRGBA(0f, 0f, 0f, 1f);
			
			if (t.HasValue)
				state.HighlightTextColour = t.Value;
			else
				state.HighlightTextColour = new Engine.ColourRGBA(1f, 1f, 1f, 1f);
				
			if (u.HasValue)
				state.DisabledTextColour = u.Value;
			else
				state.DisabledTextColour = new Engine.ColourRGBA(0.5f, 0.5f, 0.5f, 1f);
		}

		/// <summary>
		/// Both values feed layout (textScale multiplies measured widths, textOffsetY shifts every
		/// DrawText), so the layout is recomputed at once.
		/// </summary>
		private void SetTextOffset(float s, float t)
		{
			textOffsetY = s;
			textScale = t;
			UpdateLayout();
		}

		/// <summary>
		/// Derives row metrics from ItemHeight by integer division; with ItemHeight 25, RowHeight
		/// and OptionHeight are 25, RowCenterY and OptionTextY 12, and Padding, FooterHeight and
		/// SeparatorHeight 6. TopInset becomes the full bar height in scaled units, which also
		/// snaps back the inset of a partly slid bar.
		/// </summary>
		private void UpdateMetrics()
		{
			state.RowHeight = state.ItemHeight;
			
			state.RowCenterY = state.RowHeight / 2;
			state.OptionHeight = state.ItemHeight;

			state.OptionTextY = state.OptionHeight / 2;
			state.Padding = state.OptionHeight / 4;
			state.FooterHeight = state.Padding;
			state.SeparatorHeight = state.OptionHeight / 4;

			state.TopInset = (int)((float)state.ItemHeight * scaler.Scale.Y);
			UpdateLayout();
		}

		/// <summary>
		/// Selects separate-frame drawing. Arguments in order: bar, open-column title, drop-down
		/// top, option row, drop-down bottom, hovered row, separator row, cursor.
		/// </summary>
		public void SetFrames(CardPile s, CardPile t, CardPile u, CardPile v, CardPile w, CardPile x, CardPile y, CardPile z)
		{
			barFrame				= s;
			titleHighlightFrame		= t;
			columnTopFrame			= u;
			optionFrame				= v;
			columnBottomFrame		= w;

			highlightFrame			= x;
			separatorFrame			= y;
			cursorFrame				= z;

			if (barFrame == null || columnTopFrame == null || optionFrame == null || columnBottomFrame == null || highlightFrame == null || separatorFrame == null)
			{
				Log.e(StringTable.Tv());
			}

			frameMode			= 0;
		}

		/// <summary>
		/// Selects skin drawing and records the path for Show to load. The path must be non-empty
		/// and exist in storage; otherwise the error is logged, false is returned and skinPath
		/// keeps its earlier value.
		/// </summary>
		private bool UseSkin(string s, int t)
		{
			frameMode = 1;
			
			//file name
			if (StringUtil.A(s))
			{
				Log.e(StringTable.TW());
				return false;
			}

			//Does it exist
			if (!StorageFile.FileExists(s, false))
			{
				Log.e(StringTable.Tw());
				return false;
			}
			
			skinPath = s;
			return true;
		}
		
		/// <summary>
		/// Loads the skin only in skin mode; frame mode has nothing to load and reports success. On
		/// load failure false is returned and skinLoaded is not set; on success layout and slide
		/// state are reset and pointer capture is released.
		/// </summary>
		public bool Show()
		{
			if (frameMode != 1)
			{
				return true;
			}
			if (!this.skinFrame.A(skinPath, false, CardPile.LoadMode.axb))
			{
				return false;
			}
			this.skinLoaded = true;
			UpdateLayout();
			ResetAnimation();

			this.isPointerCaptured = false;
			return true;
		}

		/// <summary>
		/// Acts only in skin mode, calling skinFrame.e; skinLoaded is left as it was.
		/// </summary>
		public void Dismiss()
		{
			if (frameMode != 1)
			{
				return;
			}
			this.skinFrame.e();
		}

		/// <summary>
		/// Values other than 0 keep any slide or timer already under way.
		/// </summary>
		private void SetAutoHideMode(sbyte s)
		{
			autoHideMode = s;
			
			//Reset the timers, or else the bar keeps sliding after being switched off
			if (autoHideMode == 0)
			{
				ResetAnimation();
			}
		}

		/// <summary>
		/// Leaves the bar fully shown and idle with no timer running, and TopInset back at
		/// ItemHeight * Scale.Y. Hover, expansion and the open column are left untouched.
		/// </summary>
		private void ResetAnimation()
		{
			isHideTimerRunning						= false;
			isRevealTimerRunning					= false;

			slideState								= 0;	
			slideOffset								= 0f;

			state.TopInset							= (int)(state.ItemHeight * scaler.Scale.Y);

			hideTimerStart							= 0;
			revealTimerStart						= 0;

			isHidden								= false;
		}

		/// <summary>
		/// Activates the menu with IsPressed set, which HandlePointerMove and HandlePointerButton
		/// need before they hit-test columns, and starts it fully shown.
		/// </summary>
		public void Open()
		{
			state.IsActive							= true;
			state.IsPressed							= true;

			ResetAnimation();
		}

		/// <summary>
		/// Only deactivates; columns, hover and slide state are kept.
		/// </summary>
		public void Close()
		{
			state.IsActive							= false;
		}

		/// <summary>
		/// Returns false and changes nothing while the menu is inactive.
		/// </summary>
		public bool BeginPress()
		{
			if (!state.IsActive)
			{
				return false;
			}
			
			state.IsPressed							= true;
			return true;
		}

		/// <summary>
		/// Besides clearing IsPressed, closes any open column and releases pointer capture;
		/// expandedOption and the hover indices are kept.
		/// </summary>
		public bool EndPress()
		{
			if (!state.IsActive)
			{
				return false;
			}
			
			state.IsPressed							= false;

			activeColumnIndex						= -1;
			activeColumn							= null;	
			
			isPointerCaptured						= false;
			return true;
		}

		/// <summary>
		/// Gives the same result as BeginPress, whose own check repeats this one.
		/// </summary>
		public bool TryBeginPress()
		{
			if (!state.IsActive)
			{
				return false;
			}
			return this.BeginPress();
		}

		public bool TryEndPress()
		{
			if (!state.IsActive)
			{
				return false;
			}
			return this.EndPress();
		}

		/// <summary>
		/// An inactive menu reports not pressed whatever IsPressed holds.
		/// </summary>
		public bool IsPressed()
		{
			if (!state.IsActive)
			{
				return false;
			}
			return state.IsPressed;
		}

		/// <summary>
		/// Arms the hide timer, which Update turns into BeginHide after hideDelay. Nothing starts
		/// when auto-hide is off, the bar is already hidden or hiding, the timer already runs, or
		/// the pointer is still over the bar (pointerY below ItemHeight + slideOffset); a reveal
		/// timer is cancelled before the pointer check, even if the hide timer then does not start.
		/// </summary>
		private void StartHideTimer()
		{
			if (!state.IsActive || autoHideMode == 0)
				return;
			
			if (isHidden || isHideTimerRunning || slideState == 1)
				return;
			
			if (isRevealTimerRunning)
				isRevealTimerRunning				= false;
			
			if (pointerY < state.ItemHeight + slideOffset)
				return;
			
			isHideTimerRunning						= true;
			hideTimerStart							= device.NX;
		}

		/// <summary>
		/// Starts the slide out. Both timers are cancelled first, and a pointer back over the bar
		/// stops the slide from starting. A revealing bar turns around from its current offset, a
		/// hiding or hidden bar is left alone, and a shown idle bar starts hiding from offset 0.
		/// </summary>
		private void BeginHide()
		{
			if (!state.IsActive || autoHideMode == 0)
				return;

			isHideTimerRunning						= false;
			isRevealTimerRunning					= false;

			if (pointerY < (state.ItemHeight + slideOffset))
				return;
				
			if (slideState != 0)
			{
				if (slideState == 2)
				{
					slideState						= 1;
				}
				return;
			}

			if (isHidden)
			{
				return;
			}
			
			slideState								= 1;
			slideOffset								= 0;
		}

		/// <summary>
		/// Arms the reveal timer only for a hidden bar that is neither revealing nor already timing
		/// a reveal, with the pointer within the top ItemHeight; a hide timer is cancelled before
		/// the pointer check. Update calls BeginReveal once revealDelay has passed if the pointer
		/// is still there.
		/// </summary>
		private void StartRevealTimer()
		{
			if (!state.IsActive)
			{
				return;
			}
			if (autoHideMode == 0)
			{
				return;
			}
			if (!isHidden)
			{
				return;
			}
			if (isRevealTimerRunning)
			{
				return;
			}
			if (slideState == 2)
			{
				return;
			}
			if (isHideTimerRunning)
			{
				isHideTimerRunning = false;
			}
			if (pointerY > state.ItemHeight)
			{
				return;
			}
			isRevealTimerRunning = true;
			this.revealTimerStart = this.device.NX;
		}

		/// <summary>
		/// Starts the slide in. A shown, idle bar is left alone; otherwise both timers stop. A
		/// hiding bar turns around from its current offset, and a hidden bar starts at offset
		/// ItemHeight and is marked not hidden at once, so it is drawn and hit-tested while sliding
		/// in.
		/// </summary>
		private void BeginReveal()
		{
			if (!state.IsActive)
			{
				return;
			}
			if (autoHideMode == 0)
			{
				return;
			}
			if (!isHidden && slideState == 0)
			{
				return;
			}
			isHideTimerRunning = false;
			isRevealTimerRunning = false;
			if (slideState != 0)
			{
				if (slideState == 1)
				{
					slideState = 2;
				}
				return;
			}
			slideState = 2;
			isHidden = false;
			slideOffset = state.ItemHeight;
		}

		/// <summary>
		/// Snaps to fully hidden without animating, cancelling only the hide timer; TopInset is
		/// left as it was.
		/// </summary>
		private void SetHidden()
		{
			if (!state.IsActive)
			{
				return;
			}
			if (autoHideMode == 0)
			{
				return;
			}
			isHideTimerRunning = false;
			slideOffset = state.ItemHeight;
			slideState = 0;
			isHidden = true;
			if (resetClipOnHide)
			{
				animator.ar();
			}
		}

		/// <summary>
		/// Snaps to fully shown and cancels both timers; the input handlers call it when an option
		/// or column is reached, which ends any slide in progress.
		/// </summary>
		private void SetShown()
		{
			if (!state.IsActive)
			{
				return;
			}
			if (autoHideMode == 0)
			{
				return;
			}
			isHideTimerRunning = false;
			isRevealTimerRunning = false;
			slideState = 0;
			isHidden = false;
			slideOffset = 0f;
			state.TopInset = (int)((float)state.ItemHeight * scaler.Scale.Y);
		}

		/// <summary>
		/// True while a hide or reveal slide is under way; false whenever auto-hide is off.
		/// </summary>
		private bool IsAnimating()
		{
			return state.IsActive && autoHideMode != 0 && slideState != 0;
		}

		/// <summary>
		/// Sets the slide position directly in mode 3, where Update does not animate; s is the
		/// visible fraction. Example with ItemHeight 25 and Scale.Y 2: s = 0.5 gives slideOffset
		/// 12.5 and TopInset (25 - 12.5) * 2 = 25. BeginReveal runs first so a hidden bar is marked
		/// not hidden before its offset is overwritten.
		/// </summary>
		private void SetRevealProgress(float s)
		{
			if (!state.IsActive || autoHideMode != 3)
			{
				return;
			}
			if (s <= 0f)
			{
				SetHidden();
				return;
			}
			if (s >= 1f)
			{
				SetShown();
				return;
			}
			BeginReveal();
			slideOffset = state.ItemHeight * (1f - s);
			state.TopInset = (int)(((float)state.ItemHeight - slideOffset) * scaler.Scale.Y);
		}

		/// <summary>
		/// Per-update step. A running hide timer only checks expiry and fires BeginHide; a running
		/// reveal timer fires BeginReveal only if the pointer is still within the bar height; these
		/// two and the slide step are exclusive branches. Outside mode 3 the slide moves
		/// slideOffset by speed * device.NY and recomputes TopInset. Sub-menu expansion is
		/// processed afterwards, only while the bar is idle and shown.
		/// </summary>
		private void Update()
		{
			if (!state.IsActive)
			{
				return;
			}
			if (autoHideMode != 0)
			{
				if (isHideTimerRunning)
				{
					if (device.NX > hideTimerStart + hideDelay)
					{
						isHideTimerRunning = false;
						BeginHide();
					}
				}
				else if (isRevealTimerRunning)
				{
					if (device.NX > revealTimerStart + revealDelay)
					{
						isRevealTimerRunning = false;
						if (pointerY <= state.ItemHeight)
						{
							BeginReveal();
						}
					}
				}
				else if (autoHideMode != 3)
				{
					if (slideState == 1)
					{
						// Example with hideSpeed 75 and NY 0.1: slideOffset grows 7.5 per step, so
						// a 25-high bar is hidden after four steps, the last one clamped back to
						// 25.
						slideOffset += hideSpeed * device.NY;
						state.TopInset = (int)(((float)state.ItemHeight - slideOffset) * scaler.Scale.Y);
						if (slideOffset >= state.ItemHeight)
						{
							slideOffset = state.ItemHeight;
							slideState = 0;
							isHidden = true;
							// Reaching the top marks the bar hidden and resets the clip the same
							// way SetHidden does.
							if (resetClipOnHide)
							{
								animator.ar();
							}
						}
					}
					else if (slideState == 2)
					{
						slideOffset -= revealSpeed * device.NY;
						state.TopInset = (int)(((float)state.ItemHeight - slideOffset) * scaler.Scale.Y);
						if (slideOffset <= 0f)
						{
							slideOffset = 0f;
							slideState = 0;
							isHidden = false;
							// The final TopInset is recomputed from ItemHeight so no rounding from
							// the partial steps remains.
							state.TopInset = (int)((float)state.ItemHeight * scaler.Scale.Y);
						}
					}
				}
			}
			// An expandable option opens once 0.2 has passed since expandTime; HandlePointerMove
			// restarts expandTime on each move over it, so this counts from the last move. An open
			// sub-menu closes when the pointer rests on another, non-expandable option for 0.25
			// after expandTime; hovering one of its sub-options keeps hoverOption equal to
			// expandedOption, so it stays open.
			if (slideState == 0 && !isHidden)
			{
				if (pendingExpandOption >= 0 && device.NX >= expandTime + 0.2)
				{
					expandedOption = pendingExpandOption;
					pendingExpandOption = -1;
					expandTime = device.NX;
				}
				else if (pendingExpandOption < 0 && expandedOption >= 0 && hoverOption >= 0 && hoverOption != expandedOption && device.NX >= expandTime + 0.25)
				{
					expandedOption = -1;
					pendingExpandOption = -1;
				}
			}
		}

		/// <summary>
		/// Same result as BeginReveal, whose own checks repeat these.
		/// </summary>
		private void Reveal()
		{
			if (!state.IsActive || autoHideMode == 0)
			{
				return;
			}
			BeginReveal();
		}

		/// <summary>
		/// A null renderer is logged and stored, after which Draw draws nothing and MeasureWidth
		/// returns 0. Widths measured before a renderer is set stay 0 until the next UpdateLayout.
		/// </summary>
		public void SetTextRenderer(TextBlock s)
		{
			if (s == null)
			{
				Log.e(StringTable.Kp());
				this.textRenderer = null;
				return;
			}
			this.textRenderer = s;
		}

		/// <summary>
		/// Empties each sub-option list, option list and the column list, drops them and marks the
		/// menu uninitialised; hover and open-column indices are not reset here.
		/// </summary>
		private void ClearColumns()
		{
			if (state.Columns == null)
			{
				return;
			}
			for (int i = 0; i < state.Columns.Count; i++)
			{
				MenuColumn column = state.Columns[i];
				if (column.Options != null)
				{
					for (int j = 0; j < column.Options.Count; j++)
					{
						MenuOption item = column.Options[j];
						if (item.SubOptions != null)
						{
							item.SubOptions.Clear();
							item.SubOptions = null;
						}
					}
					column.Options.Clear();
					column.Options = null;
				}
			}
			state.Columns.Clear();
			state.Columns = null;
			isInitialised = false;
		}

		/// <summary>
		/// An empty title is refused with -1. Returns the new column's index, which the option and
		/// sub-option calls take as their first argument.
		/// </summary>
		public int AddColumn(string s)
		{
			if (StringUtil.A(s))
			{
				Log.e(StringTable.TX());
				return -1;
			}
			if (state.Columns == null)
			{
				state.Columns = new List<MenuColumn>();
			}
			MenuColumn column = new MenuColumn();
			column.Title = new TextSetting(s);
			column.HasTitle = true;
			state.Columns.Add(column);
			UpdateLayout();
			return state.Columns.Count - 1;
		}

		/// <summary>
		/// row is the column index, and an empty label makes the option a separator row. Returns
		/// the option's index within that column, or -1 when the column does not exist; a negative
		/// row returns -1 without logging.
		/// </summary>
		public int AddOption(int row, string s, string t, MenuCallback u, object v)
		{
			if (row < 0)
			{
				return -1;
			}
			if (row < 0 || row >= this.GetColumnCount())
			{
				Log.e(StringTable.Tx() + row);
				return -1;
			}
			
			MenuColumn column;
			if (!this.TryGetColumn(row, out column))
			{
				Log.a(Log.LogMessageKind.ayb);
				return -1;
			}
			
			if (column.Options == null)
			{
				column.Options = new List<MenuOption>();
			}
			
			MenuOption option		= new MenuOption();
			option.Label			= new TextSetting(s);

			option.IsSeparator		= StringUtil.A(s);
			option.IsVisible		= true;
			option.IsExpandable		= false;

			option.Callback			= u;
			option.Tag				= v;

			option.ValueText		= new TextSetting(t);
			column.Options.Add(option);
			
			UpdateLayout();
			
			return column.Options.Count - 1;
		}

		/// <summary>
		/// Adds an option with no value text or callback and a boxed 0 as its tag, then marks it
		/// expandable. Returns 0 on success rather than the option's index, which is the column's
		/// option count minus one.
		/// </summary>
		private int AddExpandableOption(int s, string t)
		{
			var num			= AddOption(s, t, null, null, 0);
			
			if (num < 0)
			{
				Log.e(StringTable.TY());
				return -1;
			}
			
			MenuColumn column;
			MenuOption option;
			if (!TryGetOption(s, num, out column, out option))
			{
				Log.a(Log.LogMessageKind.ayb);
				return -1;
			}
			option.IsExpandable = true;
			return 0;
		}

		/// <summary>
		/// Adds a sub-option under option t of column s, storing the int x boxed as its Tag. The
		/// parent is not made expandable here; its sub-menu is laid out regardless, but drawn and
		/// hit-tested only once the parent is expandable and expanded, so the parent needs
		/// AddExpandableOption for it to appear.
		/// </summary>
		private int AddSubOption(int s, int t, string u, string v, MenuCallback w, int x)
		{
			if (s < 0 || t < 0)
			{
				return -1;
			}
			MenuColumn column;
			MenuOption option;
			if (!TryGetOption(s, t, out column, out option))
			{
				return -1;
			}
			if (option.SubOptions == null)
			{
				option.SubOptions = new List<MenuOption>();
			}
			
			MenuOption subOption		= new MenuOption();
			
			subOption.Label				= new TextSetting(u);
			subOption.IsSeparator		= StringUtil.A(u);
			
			subOption.IsVisible			= true;
			subOption.IsExpandable		= false;

			subOption.Callback			= w;
			subOption.ValueText			= new TextSetting(v);
			subOption.Tag				= x;
			
			option.SubOptions.Add(subOption);
			
			UpdateLayout();
			
			return option.SubOptions.Count - 1;
		}

		/// <summary>
		/// Returns true for an existing column even if it had no options; false only when the
		/// column index is invalid.
		/// </summary>
		public bool ClearOptions(int s)
		{
			MenuColumn column;
			if (!TryGetColumn(s, out column))
			{
				return false;
			}
			if (column.Options == null)
			{
				return true;
			}
			for (int i = 0; i < column.Options.Count; i++)
			{
				MenuOption option = column.Options[i];
				if (option.SubOptions != null)
				{
					option.SubOptions.Clear();
					option.SubOptions = null;
				}
			}
			column.Options.Clear();
			column.Options = null;
			UpdateLayout();
			return true;
		}

		/// <summary>
		/// Returns true for an existing option even without sub-options; false only when an index
		/// is invalid.
		/// </summary>
		private bool ClearSubOptions(int s, int t)
		{
			MenuColumn column;
			MenuOption option;
			if (!TryGetOption(s, t, out column, out option))
			{
				return false;
			}
			if (option.SubOptions == null)
			{
				return true;
			}
			option.SubOptions.Clear();
			option.SubOptions = null;
			UpdateLayout();
			return true;
		}

		private void SetOptionHighlighted(int s, int t, bool u)
		{
			MenuColumn column;
			MenuOption option;
			if (!TryGetOption(s, t, out column, out option))
			{
				return;
			}
			option.IsHighlighted = u;
		}

		/// <summary>
		/// With u and v both true this selects exclusively: matching options are highlighted and
		/// each other option with the same tag type is cleared. Example: int tags 1, 2, 3 and tag 2
		/// leave only the second highlighted. With u false, only matching options are cleared.
		/// </summary>
		private void HighlightOptionByTag<T>(int s, T tag, bool u, bool v)
		{
			MenuColumn column;
			if (!TryGetColumn(s, out column))
			{
				return;
			}
			if (column.Options == null)
			{
				Log.e(StringTable.Ty());
				return;
			}
			foreach (var option in column.Options)
			{
				// The Tag's runtime type must equal T exactly. Options with other tag types, or
				// no tag, keep their highlight unchanged.
				if (option.Tag != null && option.Tag.GetType() == typeof(T))
				{
					if (((T)option.Tag).Equals(tag))
					{
						option.IsHighlighted = u;
					}
					else if (u & v)
					{
						option.IsHighlighted = false;
					}
				}
			}
		}

		private void SetSubOptionHighlighted(int s, int t, int u, bool v)
		{
			MenuColumn column;
			MenuOption option;
			MenuOption subOption;
			if (!TryGetSubOption(s, t, u, out column, out option, out subOption))
			{
				return;
			}
			subOption.IsHighlighted = v;
		}

		/// <summary>
		/// Works like HighlightOptionByTag over the sub-options of option t. Sub-option tags are
		/// always boxed ints from AddSubOption, so only T = int can match.
		/// </summary>
		private void HighlightSubOptionByTag<T>(int s, int t, T tag, bool u, bool v)
		{
			MenuColumn column;
			MenuOption option;
			if (!TryGetOption(s, t, out column, out option))
			{
				return;
			}
			if (option.SubOptions == null)
			{
				Log.e(StringTable.TZ());
				return;
			}
			foreach (var subOption in option.SubOptions)
			{
				if (subOption.Tag.GetType() == typeof(T))
				{
					if (((T)subOption.Tag).Equals(tag))
					{
						subOption.IsHighlighted = u;
					}
					else if (u & v)
					{
						subOption.IsHighlighted = false;
					}
				}
			}
		}

		/// <summary>
		/// Stored inverted in IsDisabled. Disabled rows draw in DisabledTextColour, get the plain
		/// frame when hovered, show no expand marker and ignore clicks.
		/// </summary>
		private void SetOptionEnabled(int s, int t, bool u)
		{
			MenuColumn column;
			MenuOption option;
			if (!TryGetOption(s, t, out column, out option))
			{
				return;
			}
			option.IsDisabled = !u;
		}

		private void SetSubOptionEnabled(int s, int t, int u, bool v)
		{
			MenuColumn column;
			MenuOption option;
			MenuOption subOption;
			if (!TryGetSubOption(s, t, u, out column, out option, out subOption))
			{
				return;
			}
			subOption.IsDisabled = !v;
		}

		/// <summary>
		/// 0 when no column list exists, so AddOption's range check rejects any row before the
		/// first column is added.
		/// </summary>
		private int GetColumnCount()
		{
			if (state.Columns == null)
			{
				return 0;
			}
			return state.Columns.Count;
		}

		private int GetOptionCount(int s)
		{
			MenuColumn column;
			if (!TryGetColumn(s, out column))
			{
				return 0;
			}
			if (column.Options == null)
			{
				return 0;
			}
			return column.Options.Count;
		}

		private int GetSubOptionCount(int s, int t)
		{
			MenuColumn column;
			MenuOption option;
			if (!TryGetOption(s, t, out column, out option))
			{
				return 0;
			}
			if (option.SubOptions == null)
			{
				return 0;
			}
			return option.SubOptions.Count;
		}

		/// <summary>
		/// null for separators and other blank labels as well as for invalid indices.
		/// </summary>
		private string GetOptionLabel(int s, int t)
		{
			MenuColumn column;
			MenuOption option;
			if (!TryGetOption(s, t, out column, out option))
			{
				return null;
			}
			if (TextSettingExtensions.IsBlank(option.Label))
			{
				return null;
			}
			return option.Label.Value();
		}

		/// <summary>
		/// Each TryGet helper logs why it failed and leaves its outputs null unless an outer level
		/// was already found.
		/// </summary>
		private bool TryGetColumn(int s, out MenuColumn t)
		{
			t = null;
			if (state.Columns == null)
			{
				Log.e(StringTable.Tz());
				return false;
			}
			if (s < 0 || s >= state.Columns.Count)
			{
				Log.e(StringTable.tA() + s);
				return false;
			}
			t = state.Columns[s];
			return true;
		}

		/// <summary>
		/// On a bad option index the column found so far stays in u while v is null.
		/// </summary>
		private bool TryGetOption(int s, int t, out MenuColumn u, out MenuOption v)
		{
			v = null;
			if (!TryGetColumn(s, out u))
			{
				return false;
			}
			if (u.Options == null)
			{
				Log.e(StringTable.ta());
				return false;
			}
			if (t < 0 || t >= u.Options.Count)
			{
				Log.e(StringTable.tB() + t);
				return false;
			}
			v = u.Options[t];
			return true;
		}

		/// <summary>
		/// Resolves column, option and sub-option in turn; on failure the levels already resolved
		/// stay set.
		/// </summary>
		private bool TryGetSubOption(int s, int t, int u, out MenuColumn v, out MenuOption w, out MenuOption x)
		{
			x = null;
			w = null;
			if (!TryGetOption(s, t, out v, out w))
			{
				return false;
			}
			if (w.SubOptions == null)
			{
				Log.e(StringTable.tb());
				return false;
			}
			if (u < 0 || u >= w.SubOptions.Count)
			{
				Log.e(StringTable.tC() + u);
				return false;
			}
			x = w.SubOptions[u];
			return true;
		}

		/// <summary>
		/// Recomputes every position from scratch. Columns are placed left to right from
		/// ColumnOriginX, each advancing by its title width; options stack down from HeaderY +
		/// RowHeight + Padding, separators taking SeparatorHeight and others RowHeight. Example
		/// with default metrics and HeaderY 0: options at 31, a separator at 56, the next option at
		/// 62.
		/// </summary>
		private void UpdateLayout()
		{
			if (state.Columns == null)
			{
				return;
			}
			int offsetX = 0;
			foreach (MenuColumn column in state.Columns)
			{
				column.X = state.ColumnOriginX + offsetX;
				int lastY = 0;
				column.OptionWidth = 0;
				if (column.Options != null)
				{
					int y = state.HeaderY + state.RowHeight + state.Padding;
					foreach (MenuOption option in column.Options)
					{
						option.Y = y;
						option.Width = 0;
						if (option.SubOptions != null)
						{
							option.ContentHeight = 0;
							option.TopY = y;
							int subY = y + state.Padding;
							foreach (MenuOption subOption in option.SubOptions)
							{
								subOption.Y = subY;
								if (subOption.IsSeparator)
								{
									subY += state.SeparatorHeight;
								}
								else
								{
									subY += state.OptionHeight;
								}
								if (subOption.IsSeparator)
								{
									option.ContentHeight += state.SeparatorHeight;
								}
								else
								{
									option.ContentHeight += state.OptionHeight;
								}
								// Row width is the label plus both paddings, plus ValueGap and the
								// value width when there is value text; the widest sub-option sets
								// the sub-menu width.
								int subWidth = MeasureWidth(subOption.Label) + state.PaddingLeft + state.PaddingRight;
								if (TextSettingExtensions.HasContent(subOption.ValueText))
								{
									subWidth += state.ValueGap;
									subWidth += MeasureWidth(subOption.ValueText);
								}
								if (subWidth > option.Width)
								{
									option.Width = subWidth;
								}
							}
						}
						// lastY ends as the top of the last option, which becomes the column's
						// ContentHeight.
						lastY = y;
						if (option.IsSeparator)
						{
							y += state.SeparatorHeight;
						}
						else
						{
							y += state.RowHeight;
						}
						// An option with sub-options also reserves PaddingLeft plus the marker
						// width; the widest option sets the drop-down width.
						int width = MeasureWidth(option.Label) + state.PaddingLeft + state.PaddingRight;
						if (option.SubOptions != null)
						{
							width += state.PaddingLeft + MeasureWidth(this.expandMarker);
						}
						if (TextSettingExtensions.HasContent(option.ValueText))
						{
							width += state.ValueGap;
							width += MeasureWidth(option.ValueText);
						}
						if (width > column.OptionWidth)
						{
							column.OptionWidth = width;
						}
					}
				}
				column.ContentHeight = lastY;
				// Example: a title 40 wide with default padding gives 40 + 12 + 8 - 2 = 58, so the
				// next column starts 58 further right.
				column.Width = MeasureWidth(column.Title) + state.PaddingLeft + state.PaddingRight - state.ContentInset;
				offsetX += column.Width;
				if (column.Options != null)
				{
					foreach (MenuOption option in column.Options)
					{
						// Sub-menus open to the right of the drop-down and flip to its left when
						// they would pass the target width. Example: target width 800, column X
						// 700, OptionWidth 80, sub-menu width 60: 780 + 60 = 840 > 800, so LeftX
						// becomes 700 - 60 = 640.
						option.LeftX = column.X + column.OptionWidth;
						if (option.LeftX + option.Width > scaler.GetTargetSize().W)
						{
							option.LeftX = column.X - option.Width;
						}
					}
				}
			}
		}

		/// <summary>
		/// Measures at the menu's ScaleX and ScaleY, then puts back the renderer's own scale so its
		/// other users see it unchanged; the width is multiplied by textScale and passed through
		/// ColourBlender.a. Blank text and a missing renderer measure as 0.
		/// </summary>
		private int MeasureWidth(TextSetting s)
		{
			if (TextSettingExtensions.IsBlank(s))
			{
				return 0;
			}
			if (textRenderer == null)
			{
				return 0;
			}
			float scaleX;
			float scaleY;
			textRenderer.GetScale(out scaleX, out scaleY);
			textRenderer.SetScale(state.ScaleX, state.ScaleY);
			int width = (int)textRenderer.MeasureText(s.Value(), true);
			textRenderer.SetScale(scaleX, scaleY);
			return ColourBlender.a(width * textScale);
		}

		/// <summary>
		/// Draws nothing for blank text or without a renderer; all menu text goes through here, so
		/// textOffsetY shifts it all alike.
		/// </summary>
		private void DrawText(int s, float t, TextSetting u, TextBlock.HorizontalAlign v, TextBlock.VerticalAlign w)
		{
			if (TextSettingExtensions.IsBlank(u))
			{
				return;
			}
			if (textOffsetY != 0f)
			{
				t += textOffsetY;
			}
			if (textRenderer != null)
			{
				textRenderer.DrawAligned(s, t, v, w, u, false);
			}
		}

		/// <summary>
		/// Needs a non-null textRenderer; Draw, its only caller, checks that first.
		/// </summary>
		private void SetTextColour(Engine.ColourRGBA s)
		{
			textRenderer.SetColour(ref s);
		}

		public void ResetClip()
		{
			animator.ar();
		}

		/// <summary>
		/// While the bar has an inset, clips to the area under it and stores that rectangle for
		/// GetViewport. Example: design size 800 by 600 and TopInset 25 give (0, 25, 800, 575). An
		/// inactive or hidden menu, or a bar with no inset, resets the clip instead.
		/// </summary>
		public void ApplyViewClip()
		{
			if (!state.IsActive || isHidden)
			{
				this.ResetClip();
				return;
			}
			if (state.TopInset <= 0)
			{
				this.animator.ar();
				return;
			}
			this.clipViewport = Animator.C(0, state.TopInset, scaler.GetDesignSize().W, scaler.GetDesignSize().H - state.TopInset);
			this.animator.A(ref this.clipViewport);
		}

		/// <summary>
		/// Same as ApplyViewClip within the given rectangle: its top moves down by TopInset and its
		/// height shrinks by the same amount; when the bar takes no space the rectangle is applied
		/// unchanged.
		/// </summary>
		public void ApplyClip(in Engine.IDimension d)
		{
			if (!state.IsActive || isHidden)
			{
				this.animator.A(in d);
				return;
			}
			if (state.TopInset <= 0)
			{
				this.animator.A(in d);
				return;
			}
			this.clipViewport = Animator.C(d.X, d.Y + state.TopInset, d.W, d.H - state.TopInset);
			this.animator.A(ref this.clipViewport);
		}

		/// <summary>
		/// The subtitle is drawn only when s is true and t is non-empty; otherwise the flag is
		/// cleared and earlier subtitle text is kept but not drawn.
		/// </summary>
		private void SetSubtitle(bool s, string t)
		{
			if (!s || StringUtil.A(t))
			{
				state.HasSubtitle							= false;
				return;
			}

			state.Subtitle								= new TextSetting(t);
			state.HasSubtitle							= true;
		}

		/// <summary>
		/// Draws in two passes, first every frame (the bar, then for the open column only its title
		/// highlight, drop-down rows, cursor marks and any expanded sub-menu), then all text, so
		/// text lands on top. Nothing is drawn without a text renderer, while inactive or hidden,
		/// or with no columns. The value returned by animator.G(true) decides whether animator.ak
		/// runs at the end.
		/// </summary>
		public void Draw()
		{
			if (this.textRenderer == null)
			{
				return;
			}
			if (!state.IsActive || isHidden)
			{
				return;
			}
			if (state.Columns == null)
			{
				return;
			}
			float scaleX;
			float scaleY;
			CardPile frame					= null;
			bool wasEnabled					= false;
			bool hasBegun					= false;
			Engine.ColourRGBA? tint;
			wasEnabled						= animator.G(true);
			animator.d(false);
			
			if (skinLoaded)
			{
				animator.k();
			}
			
			// The bar follows the slide upwards: with ScrollLimit 0 and slideOffset 10 it is drawn
			// at -10, and a positive result is clamped to 0.
			float top						= state.ScrollLimit - slideOffset;
			if (top > 0f)
			{
				top							= 0f;
			}
			if (frameMode == 0)
			{
				barFrame.a(state.X, top, state.Height, state.ItemHeight);
				barFrame.h();
			}
			else
			{
				// Skin mode builds the bar from three pieces: a 16-wide left end at X, a middle of
				// width Height - 32 starting at 16, and a 16-wide right end at X + Height - 16,
				// each drawn with its own coordinate set and normalTint.
				float edge					= 16f;
				skinFrame.a(state.X, top, edge, state.ItemHeight);
				tint						= normalTint;
				skinFrame.A(0.005f, 0.005f, 0.12f, 0.12f, ref tint, false);
				skinFrame.a(edge, top, state.Height - edge - edge, state.ItemHeight);
				tint						= normalTint;
				skinFrame.A(0.13f, 0.005f, 0.87f, 0.12f, ref tint, false);
				skinFrame.a(state.X + state.Height - edge, top, edge, state.ItemHeight);
				tint						= normalTint;
				skinFrame.A(0.88f, 0.005f, 0.995f, 0.12f, ref tint, false);
			}
			
			int count						= state.Columns.Count;
			for (int i = 0; i < count; i++)
			{
				MenuColumn column			= state.Columns[i];
				// Only the open column gets frames; other titles appear as text alone in the
				// second pass.
				if (i == activeColumnIndex)
				{
					if (frameMode == 0)
					{
						if (titleHighlightFrame != null)
						{
							titleHighlightFrame.a(column.X, state.HeaderY, column.Width, state.RowHeight);
							titleHighlightFrame.a(ref this.highlightTint);
						}
					}
					else
					{
						skinFrame.a(column.X, state.HeaderY, column.Width, state.RowHeight);
						tint				= normalTint;
						skinFrame.A(0.005f, 0.13f, 0.495f, 0.245f, ref tint, false);
					}
					if (frameMode == 0)
					{
						columnTopFrame.a(column.X, state.HeaderY + state.RowHeight, column.OptionWidth, state.Padding);
						columnTopFrame.h();
					}
					else
					{
						skinFrame.a(column.X, state.HeaderY + state.RowHeight, column.OptionWidth, state.Padding);
						tint				= normalTint;
						skinFrame.A(0.005f, 0.255f, 0.495f, 0.37f, ref tint, false);
					}
					if (column.Options != null)
					{
						int count2			= column.Options.Count;
						for (int j = 0; j < count2; j++)
						{
							MenuOption option	= column.Options[j];
							// Separators use the separator frame (skin row 2); a hovered row uses
							// the highlight frame (row 1) unless disabled, when it takes the plain
							// frame (row 0); other rows use the plain frame. skinRow stays -1 in
							// frame mode.
							int skinRow		= -1;
							int rowHeight	= 0;
							if (option.IsSeparator)
							{
								rowHeight	= state.SeparatorHeight;
								if (frameMode == 0)
								{
									frame	= separatorFrame;
								}
								else
								{
									skinRow	= 2;
								}
							}
							else
							{
								if (j == hoverOption)
								{
									if (frameMode == 0)
									{
										frame	= option.IsDisabled ? optionFrame : highlightFrame;
									}
									else
									{
										skinRow	= option.IsDisabled ? 0 : 1;
									}
								}
								else if (frameMode == 0)
								{
									frame	= optionFrame;
								}
								else
								{
									skinRow 	= 0;
								}
								rowHeight		= state.OptionHeight;
							}
							if (frameMode == 0)
							{
								if (frame != null)
								{
									frame.a(column.X, option.Y, column.OptionWidth, rowHeight);
									
									//Frame colour -----------
									if (j == hoverOption)
									{
										frame.a(ref this.highlightTint);
									}
									else
									{
										frame.a(ref this.normalTint);
									}
								}
							}
							else if (skinRow >= 0)
							{
								skinFrame.a(column.X, option.Y, column.OptionWidth, rowHeight);
								switch (skinRow)
								{
								case 0:
									tint = normalTint;
									skinFrame.A(0.005f, 0.38f, 0.495f, 0.495f, ref tint, false);
									break;
								case 1:
									tint = highlightTint;
									skinFrame.A(0.005f, 0.505f, 0.495f, 0.62f, ref tint, false);
									break;
								case 2:
									tint = normalTint;
									skinFrame.A(0.005f, 0.63f, 0.495f, 0.745f, ref tint, false);
									break;
								}
							}
							// The cursor is centred on the row: with OptionHeight 25 and
							// CursorHeight 10 it sits (25 - 10) / 2 = 7 below the row top,
							// ContentInset in from the column edge.
							if (option.IsHighlighted)
							{
								DrawCursor(column.X + state.ContentInset, option.Y + (state.OptionHeight - state.CursorHeight) / 2);
							}
							// The sub-menu gets a top strip at the parent's TopY, a row at each
							// sub-option's Y and a footer at TopY + ContentHeight + Padding; e.g.
							// TopY 31 with two normal rows of 25 puts the footer at 31 + 50 + 6 =
							// 87.
							if (option.IsExpandable && j == expandedOption && option.SubOptions != null)
							{
								if (frameMode == 0)
								{
									columnTopFrame.a(option.LeftX, option.TopY, option.Width, state.Padding);
									columnTopFrame.h();
								}
								else
								{
									skinFrame.a(option.LeftX, option.TopY, option.Width, state.Padding);
									skinFrame.a(0.005f, 0.255f, 0.495f, 0.37f, false);
								}
								int count3	= option.SubOptions.Count;
								for (int k = 0; k < count3; k++)
								{
									MenuOption subOption 	= option.SubOptions[k];
									int subSkinRow		= -1;
									if (subOption.IsSeparator)
									{
										// Mirrors the option rows above, with hoverSubOption in
										// place of hoverOption.
										rowHeight		= state.SeparatorHeight;
										if (frameMode == 0)
										{
											frame		= separatorFrame;
										}
										else
										{
											subSkinRow	= 2;
										}
									}
									else
									{
										if (k == hoverSubOption)
										{
											if (frameMode == 0)
											{
												frame	= subOption.IsDisabled ? optionFrame : highlightFrame;
											}
											else
											{
												subSkinRow	= subOption.IsDisabled ? 0 : 1;
											}
										}
										else if (frameMode == 0)
										{
											frame	= optionFrame;
										}
										else
										{
											subSkinRow 	= 0;
										}
										rowHeight		= state.OptionHeight;
									}
									if (frameMode == 0)
									{
										if (frame != null)
										{
											frame.a(option.LeftX, subOption.Y, option.Width, rowHeight);
											
											//Frame colour -----------
											if (k == hoverSubOption)
											{
												frame.a(ref this.highlightTint);
											}
											else
											{
												frame.a(ref this.normalTint);
											}
										}
									}
									else if (subSkinRow >= 0)
									{
										skinFrame.a(option.LeftX, subOption.Y, option.Width, rowHeight);
										
										switch (subSkinRow)
										{
										case 0:
											tint = normalTint;
											skinFrame.A(0.005f, 0.38f, 0.495f, 0.495f, ref tint, false);
											break;
										case 1:
											tint = highlightTint;
											skinFrame.A(0.005f, 0.505f, 0.495f, 0.62f, ref tint, false);
											break;
										case 2:
											tint = normalTint;
											skinFrame.A(0.005f, 0.63f, 0.495f, 0.745f, ref tint, false);
											break;
										}
									}
									if (subOption.IsHighlighted)
									{
										DrawCursor(option.LeftX + state.ContentInset, subOption.Y + (state.OptionHeight - state.CursorHeight) / 2);
									}
								}
								if (frameMode == 0)
								{
									columnBottomFrame.a(option.LeftX, option.TopY + option.ContentHeight + state.Padding, option.Width, state.FooterHeight);
									columnBottomFrame.h();
								}
								else
								{
									skinFrame.a(option.LeftX, option.TopY + option.ContentHeight + state.Padding, option.Width, state.FooterHeight);
									skinFrame.a(0f, 0.75f, 0.5f, 0.875f, false);
								}
							}
						}
						// ContentHeight already holds the last option's absolute top Y, and
						// HeaderY + RowHeight is added to it here.
						if (frameMode == 0)
						{
							columnBottomFrame.a(column.X, state.HeaderY + state.RowHeight + column.ContentHeight, column.OptionWidth, state.FooterHeight);
							columnBottomFrame.h();
						}
						else
						{
							skinFrame.a(column.X, state.HeaderY + state.RowHeight + column.ContentHeight, column.OptionWidth, state.FooterHeight);
							skinFrame.a(0.005f, 0.755f, 0.495f, 0.87f, false);
						}
					}
				}
			}
			if (skinLoaded)
			{
				animator.L();
			}
			// The renderer's scale is swapped for the menu's and restored at the end, and End runs
			// only if TryBegin set hasBegun.
			this.textRenderer.GetScale(out scaleX, out scaleY);
			this.textRenderer.SetScale(state.ScaleX, state.ScaleY);
			this.textRenderer.TryBegin(1, out hasBegun);
			
			//Title shadow/back font colour ----------
			this.SetTextColour(state.DefaultTextColour);
			
			// The subtitle sits right-aligned PaddingLeft in from the target's right edge on the
			// title row; titles and subtitle subtract slideOffset so they move up with the bar.
			if (state.HasSubtitle)
			{
				this.DrawText(scaler.GetTargetSize().W - state.PaddingLeft, state.HeaderY + state.RowCenterY - slideOffset, state.Subtitle, TextBlock.HorizontalAlign.Right, TextBlock.VerticalAlign.Middle);
			}
			count							= state.Columns.Count;
			// DefaultTextColour stays current between items: each switch to the highlight or
			// disabled colour is undone right after that item's text, so the order of these calls
			// matters.
			for (int i = 0; i < count; i++)
			{
				MenuColumn column			= state.Columns[i];
				
				//Title fore colour ----------
				if (i == activeColumnIndex)
				{
					this.SetTextColour(state.HighlightTextColour);
				}
				this.DrawText(column.X + state.PaddingLeft - state.ContentInset, state.HeaderY + state.RowCenterY - slideOffset, column.Title, TextBlock.HorizontalAlign.Left, TextBlock.VerticalAlign.Middle);
				
				//Title shadow/back font colour ----------
				if (i == activeColumnIndex)
				{
					this.SetTextColour(state.DefaultTextColour);
				}
				if (i == activeColumnIndex && column.Options != null)
				{
					int count2				= column.Options.Count;
					for (int j = 0; j < count2; j++)
					{
						MenuOption option	= column.Options[j];
						// Separators draw no text, and disabled wins over hover for the text
						// colour.
						if (!option.IsSeparator)
						{
							//Button fore colour ----------
							if (option.IsDisabled)
							{
								this.SetTextColour(state.DisabledTextColour);
							}
							else if (j == hoverOption)
							{
								this.SetTextColour(state.HighlightTextColour);
							}
							this.DrawText(column.X + state.PaddingLeft, option.Y + state.OptionTextY, option.Label, TextBlock.HorizontalAlign.Left, TextBlock.VerticalAlign.Middle);
							
							//Note colour ----------
							if (TextSettingExtensions.HasContent(option.ValueText))
							{
								this.DrawText(column.X + column.OptionWidth - state.PaddingRight, option.Y + state.OptionTextY, option.ValueText, TextBlock.HorizontalAlign.Right, TextBlock.VerticalAlign.Middle);
							}
							
							//Button shadow/back font colour ----------
							if (option.IsDisabled || j == hoverOption)
							{
								this.SetTextColour(state.DefaultTextColour);
							}
							// An enabled expandable option draws the expand marker, and its
							// sub-menu text while that sub-menu is open.
							if (option.IsExpandable && !option.IsDisabled)
							{
								// The marker is right-aligned PaddingLeft in from the drop-down's
								// right edge.
								this.DrawText(column.X + column.OptionWidth - state.PaddingLeft, option.Y + state.OptionTextY, expandMarker, TextBlock.HorizontalAlign.Right, TextBlock.VerticalAlign.Middle);
								if (j == expandedOption && option.SubOptions != null)
								{
									int count3	= option.SubOptions.Count;
									for (int k = 0; k < count3; k++)
									{
										MenuOption subOption 	= option.SubOptions[k];
										if (!subOption.IsSeparator)
										{
											//Line fore colour ----------
											if (subOption.IsDisabled)
											{
												this.SetTextColour(state.DisabledTextColour);
											}
											else if (k == hoverSubOption)
											{
												this.SetTextColour(state.HighlightTextColour);
											}
											this.DrawText(option.LeftX + state.PaddingLeft, subOption.Y + state.OptionTextY, subOption.Label, TextBlock.HorizontalAlign.Left, TextBlock.VerticalAlign.Middle);
											
											//Note fore colour ----------
											if (TextSettingExtensions.HasContent(subOption.ValueText))
											{
												this.DrawText(option.LeftX + option.Width - state.PaddingRight, subOption.Y + state.OptionTextY, subOption.ValueText, TextBlock.HorizontalAlign.Right, TextBlock.VerticalAlign.Middle);
											}
											
											//Line shadow/back font colour ----------
											if (subOption.IsDisabled || k == hoverSubOption)
											{
												this.SetTextColour(state.DefaultTextColour);
											}
										}
									}
								}
							}
						}
					}
				}
			}
			if (hasBegun)
			{
				this.textRenderer.End();
			}
			this.textRenderer.SetScale(scaleX, scaleY);
			
			animator.P();
			if (wasEnabled)
			{
				animator.ak();
			}
		}

		/// <summary>
		/// Without cursorFrame highlighted rows show no mark; the cursor is drawn with
		/// BlendMode.atE between animator.b(true) and animator.b(false).
		/// </summary>
		private void DrawCursor(int s, int t)
		{
			if (cursorFrame == null)
			{
				return;
			}
			animator.b(true);
			animator.a(Animator.BlendMode.atE);
			cursorFrame.a(s, t, state.CursorWidth, state.CursorHeight);
			cursorFrame.h();
			animator.b(false);
		}

		/// <summary>
		/// Hit-tests the pointer and returns true when the menu claims it; a null position reuses
		/// the last one. During a hide or its countdown only the still visible part of the bar is
		/// claimed; during a reveal nothing is. An unpressed menu claims only the bar strip, or the
		/// top 2 units when hidden. With no open column the bar strip is claimed and mode 1 arms
		/// the hide timer below it; with a column open, title switches, then option and sub-option
		/// hover are resolved.
		/// </summary>
		public bool HandlePointerMove(in Microsoft.Xna.Framework.Vector2? pos)
		{
			if (!state.IsActive)
			{
				return false;
			}
			if (state.Columns == null)
			{
				return false;
			}
			if (pos.HasValue)
			{
				// Stored in the menu's own units, matching the layout values.
				pointerX						= (int)(pos.Value.X * scaler.InverseScale.X);
				pointerY						= (int)(pos.Value.Y * scaler.InverseScale.Y);
			}
			if (slideState == 1 || isHideTimerRunning)
			{
				if (pointerY < state.ItemHeight - slideOffset)
				{
					StartRevealTimer();
					return true;
				}
				return false;
			}
			if (slideState == 2 || isRevealTimerRunning)
			{
				return false;
			}
			if (!state.IsPressed)
			{
				if (!isHidden && pointerY <= state.ItemHeight)
				{
					return true;
				}
				// A hidden bar is reachable only through a 2-unit strip at the very top.
				if (isHidden && pointerY < 2)
				{
					return true;
				}
				return false;
			}
			if (isHidden)
			{
				if (pointerY < 2)
				{
					StartRevealTimer();
					return true;
				}
				return false;
			}
			if (activeColumn == null)
			{
				if (pointerY <= state.ItemHeight)
				{
					StartRevealTimer();
					return true;
				}
				if (autoHideMode == 1)
				{
					StartHideTimer();
				}
				return false;
			}
			// Hover is cleared first, so leaving every row leaves nothing hovered, while an open
			// sub-menu stays open until Update or a click closes it.
			hoverOption		= -1;
			hoverSubOption	= -1;
			int count = state.Columns.Count;
			for (int i = 0; i < count; i++)
			{
				MenuColumn column = state.Columns[i];
				if (pointerX >= column.X && pointerX < column.X + column.Width && pointerY >= state.HeaderY && pointerY < state.HeaderY + state.RowHeight)
				{
					// Moving onto another title switches the open column and drops hover and
					// expansion; staying on the same title changes nothing.
					if (activeColumnIndex != i)
					{
						activeColumnIndex	= i;
						activeColumn		= column;
						hoverOption			= -1;
						expandedOption		= -1;
						pendingExpandOption	= -1;
					}

					return true;
				}
			}
			// Elsewhere on the title row the pointer is claimed without hovering anything.
			if (pointerY >= state.HeaderY && pointerY < state.HeaderY + state.RowHeight)
			{
				return true;
			}
			if (activeColumn.Options != null)
			{
				int count2	= activeColumn.Options.Count;
				for (int j = 0; j < count2; j++)
				{
					MenuOption option		= activeColumn.Options[j];
					// Top-level rows are tested across the drop-down width with OptionHeight, and
					// sub-rows of the expanded, enabled option across the sub-menu box with
					// RowHeight. Hovering a sub-row also reports its parent as hoverOption and
					// cancels any pending expansion.
					if (pointerX >= activeColumn.X && pointerX < activeColumn.X + activeColumn.OptionWidth && pointerY >= option.Y && pointerY < option.Y + state.OptionHeight)
					{
						hoverOption					= j;
						SetShown();
					}
					else if (j == expandedOption && option.SubOptions != null && !option.IsDisabled)
					{
						int count3			= option.SubOptions.Count;
						for (int k = 0; k < count3; k++)
						{
							MenuOption subOption				= option.SubOptions[k];
							if (pointerX >= option.LeftX && pointerX < option.LeftX + option.Width && pointerY >= subOption.Y && pointerY < subOption.Y + state.RowHeight)
							{
								hoverSubOption					= k;
								hoverOption						= expandedOption;
								pendingExpandOption				= -1;
								SetShown();
							}
						}
					}
				}
			}
			// Each move over an enabled expandable option makes it pending and restarts
			// expandTime, so Update opens it 0.2 after the last move over it; any other hover, or
			// none, clears the request. TryGetOption also writes the same column back into
			// activeColumn.
			if (hoverOption >= 0)
			{
				MenuOption hovered;
				if (TryGetOption(activeColumnIndex, hoverOption, out activeColumn, out hovered))
				{
					if (hovered.IsExpandable && !hovered.IsDisabled)
					{
						pendingExpandOption	= hoverOption;
						expandTime			= device.NX;
					}
					else
					{
						pendingExpandOption	= -1;
					}
				}
			}
			else
			{
				pendingExpandOption = -1;
			}
			return true;
		}

		/// <summary>
		/// s selects the button and only 0 is handled; t is true for a press and false for a
		/// release. A press on a title opens its column, a press on the title row while one is open
		/// closes it, and a press on an enabled, non-expandable option or an enabled sub-option
		/// invokes its callback with its Tag and closes the column. Returns true when the menu
		/// claims the event.
		/// </summary>
		public bool HandlePointerButton(sbyte s, bool t)
		{
			if (s != 0)
			{
				isPointerCaptured = false;
				return false;
			}
			if (!state.IsActive)
			{
				isPointerCaptured = false;
				return false;
			}
			if (state.Columns == null)
			{
				isPointerCaptured = false;
				return false;
			}
			if (!state.IsPressed)
			{
				if (!isHidden && pointerY <= state.ItemHeight)
				{
					return true;
				}
				if (isHidden && pointerY < 2)
				{
					return true;
				}
				return false;
			}
			// A release is claimed only if a column is open or the press was captured; capture
			// ends up released either way.
			if (!t)
			{
				if (activeColumn != null)
				{
					isPointerCaptured = false;
					return true;
				}
				if (isPointerCaptured)
				{
					isPointerCaptured = false;
					return true;
				}
				return false;
			}
			// During a slide a press is captured only above ScrollLimit - slideOffset, and nothing
			// is selected.
			if (slideState != 0)
			{
				if (pointerY < state.ScrollLimit - slideOffset)
				{
					isPointerCaptured = true;
					return true;
				}
				isPointerCaptured = false;
				return false;
			}
			if (isHidden)
			{
				isPointerCaptured = false;
				return false;
			}
			// With no column open only a title can be hit; it opens that column, snaps the bar
			// shown and captures the press.
			if (activeColumn == null || activeColumnIndex < 0)
			{
				int count = state.Columns.Count;
				for (int i = 0; i < count; i++)
				{
					MenuColumn column = state.Columns[i];
					if (pointerX >= column.X && pointerX < column.X + column.Width && pointerY >= state.HeaderY && pointerY < state.HeaderY + state.RowHeight)
					{
						activeColumnIndex = i;
						activeColumn = column;
						hoverOption = -1;
						expandedOption = -1;
						pendingExpandOption = -1;
						SetShown();
						isPointerCaptured = true;

						return true;
					}
				}
				isPointerCaptured = false;
				return false;
			}

			isPointerCaptured = true;
			// A press anywhere on the title row closes the open column, its own title included,
			// since only Y is tested here.
			if (pointerY >= state.HeaderY && pointerY < state.HeaderY + state.RowHeight)
			{
				activeColumnIndex = -1;
				activeColumn = null;
				if (autoHideMode == 1)
					StartHideTimer();
				return true;
			}
			// Which option or sub-option is pressed comes from the hover indices left by the last
			// HandlePointerMove, not from a fresh hit-test.
			int optionCount = GetOptionCount(activeColumnIndex);
			// While a sub-menu is open only a press on one of its rows selects; a press anywhere
			// else, a top-level option included, closes the column and leaves expandedOption set.
			if (expandedOption >= 0)
			{
				int subOptionCount = GetSubOptionCount(activeColumnIndex, expandedOption);
				if (hoverSubOption >= 0 && hoverSubOption < subOptionCount)
				{
					MenuColumn column;
					MenuOption option;
					MenuOption subOption;
					if (!TryGetSubOption(activeColumnIndex, expandedOption, hoverSubOption, out column, out option, out subOption))
					{
						Log.e(StringTable.tc());
						return true;
					}
					// A disabled sub-option takes the press and leaves everything open.
					if (!subOption.IsDisabled)
					{
						if (subOption.Callback != null)
						{
							subOption.Callback(subOption.Tag);
						}
						expandedOption = -1;
						pendingExpandOption = -1;
						activeColumnIndex = -1;
						activeColumn = null;
						if (autoHideMode == 1)
						{
							StartHideTimer();
						}
					}
					return true;
				}
				else
				{
					activeColumnIndex = -1;
					activeColumn = null;
					if (autoHideMode == 1)
					{
						StartHideTimer();
					}
					return true;
				}
			}
			else
			{
				if (hoverOption >= 0 && hoverOption < optionCount)
				{
					MenuColumn column;
					MenuOption option;
					if (!TryGetOption(activeColumnIndex, hoverOption, out column, out option))
					{
						Log.e(StringTable.Text160());
					}
					// Expandable and disabled options keep the column open; an expandable one
					// opens through hover instead.
					if (!option.IsDisabled && !option.IsExpandable)
					{
						if (option.Callback != null)
						{
							option.Callback(option.Tag);
						}
						activeColumnIndex = -1;
						activeColumn = null;
						if (autoHideMode == 1)
						{
							StartHideTimer();
						}
					}
					return true;
				}
				// A press with no hovered option closes the column and clears any expansion.
				expandedOption = -1;
				pendingExpandOption = -1;
				activeColumnIndex = -1;
				activeColumn = null;
				if (autoHideMode == 1)
				{
					StartHideTimer();
				}
				return true;
			}
		}

		public bool IsActive()
		{
			return state.IsActive;
		}

		/// <summary>
		/// True while the menu is active and not fully hidden, including during a slide.
		/// </summary>
		public bool IsInteractive()
		{
			return state.IsActive && !isHidden;
		}

		public bool IsFullyHidden()
		{
			return state.IsActive && isHidden;
		}

		public bool HasActiveColumn()
		{
			return IsInteractive() && activeColumn != null;
		}

		/// <summary>
		/// Closes the open column as a press on the title row would, arming the hide timer in mode
		/// 1; does nothing while inactive, hidden or with no column open.
		/// </summary>
		public void ClearActiveColumn()
		{
			if (!HasActiveColumn())
			{
				return;
			}
			activeColumnIndex = -1;

			activeColumn = null;
			if (autoHideMode == 1)
				StartHideTimer();
		}

		/// <summary>
		/// Returns ItemHeight while active and not hidden, else 0; unlike GetTopInset it ignores
		/// Scale.Y and partial slides.
		/// </summary>
		public int GetWidth()
		{
			if (!state.IsActive || isHidden)
			{
				return 0;
			}
			return state.ItemHeight;
		}

		/// <summary>
		/// TopInset in scaled units, partial slides included; 0 while inactive or hidden. HasMargin
		/// and GetMargin are built on it.
		/// </summary>
		public int GetTopInset()
		{
			if (!state.IsActive || isHidden)
			{
				return 0;
			}
			return state.TopInset;
		}

		public bool HasMargin() { return GetTopInset() > 0; }

		public int GetMargin() { return GetTopInset(); }

		/// <summary>
		/// Returns the rectangle last built by ApplyViewClip or ApplyClip while the menu is active
		/// and the bar has an inset; otherwise the value from animator.aS.
		/// </summary>
		public Microsoft.Xna.Framework.Graphics.Viewport GetViewport()
		{
			if (!state.IsActive || state.TopInset <= 0)
			{
				return animator.aS();
			}
			return this.clipViewport;
		}

		/// <summary>
		/// Grows the given height by TopInset while the bar takes space; e.g. (0, 25, 800, 575)
		/// with TopInset 25 becomes (0, 25, 800, 600).
		/// </summary>
		public void SetBounds(Engine.Dimension s)
		{
			if (state.IsActive && !isHidden)
			{
				animator.A(s.X, s.Y, s.W, s.H + state.TopInset);
			}
			else
			{
				animator.A(s);
			}
		}

		public void SetBounds(float s, float t, float u, float v)
		{
			if (state.IsActive && !isHidden)
			{
				animator.A(s, t, u, v + (float)state.TopInset);
			}
			else
			{
				animator.A(s, t, u, v);
			}
		}

		/// <summary>
		/// While the menu is visible, moves the top up by ItemHeight and grows the height by the
		/// same unscaled amount; e.g. Y 25 and H 575 with ItemHeight 25 become Y 0 and H 600.
		/// </summary>
		public void SetExpandedBounds(Engine.Dimension s)
		{
			if (state.IsActive && !isHidden)
			{
				animator.a(s.X, s.Y - state.ItemHeight, s.W, s.H + state.ItemHeight);
			}
			else
			{
				animator.a(s);
			}
		}

		/// <summary>
		/// Tears down every column, deactivates the menu and releases capture; unlike Close it
		/// leaves no columns to reopen, so they must be added again. Metrics, colours and slide
		/// state stay as they were.
		/// </summary>
		public void Hide()
		{
			if (isInitialised)
			{
				ClearColumns();
			}
			isInitialised = false;

			state.IsActive = false;
			if (resetClipOnHide)
			{
				animator.ar();
			}

			isPointerCaptured = false;
		}

		#endregion
	}
}
