using System;
using System.Collections.Generic;
using App.Screens2;
using App.Sessions;
using Core;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Resources;

namespace App.Toolkit
{
	/// <summary>
	/// The GUI: the screen contexts and the screen that shows, the workspaces of the screens, the
	/// prompt on top of them, input dispatch to the focused panel and the drawing of it all.
	/// Panels and widgets are laid out in a 640x480 design space that the host's scaler maps to
	/// the window.
	/// </summary>
	public partial class GuiManager
	{
		#region Nested types

		public enum ActionKind
		{
			None = 0,
			Back = 1,
			Submit = 2
		}

		public enum PromptResult
		{
			None = 0,
			Confirm = 1,
			Cancel = 2,
			No = 3
		}

		/// <summary>
		/// Pointer and navigation actions. Move selects, Tap goes back, DragStart, Drag, Hover and
		/// Leave are the four directions left, right, up and down.
		/// </summary>
		public enum PointerAction
		{
			Move = 0,
			Press,
			Release,
			Tap,
			DragStart,
			Drag,
			Hover,
			Leave,
			Scroll,
			Zoom,
			Pinch,
			Rotate
		}

		public struct PointerEvent
		{
			public PointerAction Kind;

			/// <summary>
			/// True on the press of a direction, false on its release (Move acts on release).
			/// </summary>
			public bool Flag;

			public PointerEvent(PointerAction kind, bool flag)
			{
				Kind = kind;
				Flag = flag;
			}
		}

		/// <summary>
		/// Layout metrics of an element: text padding and text scale.
		/// </summary>
		public struct ElementLayout
		{
			public float BeJ;

			public Vector2 Bei;
		}

		public delegate void ResultHandler(PromptResult result);

		public delegate bool TextValidator(string text);

		public delegate void ClosedHandler();

		public delegate TextSetting ItemProvider(int index, Widget source);

		public delegate string ItemFormatter(int index, Widget source);

		/// <summary>
		/// Input settings of the GUI.
		/// </summary>
		public class InputSettings
		{
			public bool AutoFocus = true;
		}

		/// <summary>
		/// The on-screen keyboard overlay anchor.
		/// </summary>
		public class KeyboardOverlay
		{
			public bool Rb;

			public Vector2 Position;

			internal GuiManager Gui;

			public void A(float x, float y) { Position = new Vector2(x, y); }

			/// <summary>
			/// The area the overlay is laid over: the whole GUI space.
			/// </summary>
			public Engine.Dimension a()
			{
				Engine.ISize size = Gui != null ? Gui.GetSize() : new Engine.ISize(640, 480);
				return new Engine.Dimension(0f, 0f, (float)size.W, (float)size.H);
			}
		}

		/// <summary>
		/// Darkens the frame under a modal panel.
		/// </summary>
		public class ScreenDimmer
		{
			private GuiManager gui;

			public ScreenDimmer(GuiManager gui) { this.gui = gui; }

			public void Fade(float alpha)
			{
				gui.FillRect(new Engine.Dimension(0f, 0f, 640f, 480f), new Color(0f, 0f, 0f, alpha));
			}
		}

		/// <summary>
		/// The fonts of the GUI: one TextBlock per text style name.
		/// </summary>
		public class FontList
		{
			private GuiManager gui;

			private Dictionary<int, TextBlock> blocks = new Dictionary<int, TextBlock>();

			public FontList(GuiManager gui) { this.gui = gui; }

			public TextBlock A(int index)
			{
				if (index < 0 || index >= gui.TextStyles.Count)
					index = 0;
				if (gui.TextStyles.Count == 0 || gui.vP == null)
					return null;
				TextBlock block;
				if (!blocks.TryGetValue(index, out block))
				{
					// Made as the host's default font is: the TrueType file of the style's name, baked.
					TextBlock.TextOptions options = new TextBlock.TextOptions(gui.TextStyles[index]);
					options.Source = TextBlock.FontSource.Procedural;
					block = new TextBlock(gui.vP, options);
					block.LoadFont();
					blocks[index] = block;
				}
				return block;
			}

			public void Clear() { blocks.Clear(); }
		}

		/// <summary>
		/// A prompt: a modal message with buttons (and an optional text field) over the screen.
		/// </summary>
		public class Prompt
		{
			public string Title;

			public string Text;

			public ResultHandler Handler;

			public bool HasCancel;

			public bool HasNo;

			public Engine.StringHolder Input;

			/// <summary>
			/// The text field editing Input (keys go to it; Confirm writes it back).
			/// </summary>
			public Widget Field;

			public TextValidator Validator;

			public double Timeout;

			public double Opened;

			public float Width = 400f;

			public float Height = 160f;

			public Icon Form;

			public double? Progress;

			/// <summary>
			/// The rows of a list prompt and the holder that takes the chosen item.
			/// </summary>
			public App.Screens.Backdrop List;

			public Core.ValueHolder<int> Chosen;
		}

		#endregion

		#region Fields

		/// <summary>
		/// The sprite names of the widget states (in Styles.Icons order), then of the skin slots.
		/// </summary>
		public static readonly string[] WJ = BuildSpriteNames();

		private static string[] BuildSpriteNames()
		{
			List<string> names = new List<string>();
			for (int n = 0; n < Styles.StateCount; n++)
				names.Add(Enum.GetName(typeof(Styles.Icons), n));
			for (int n = 0; n < Styles.SlotCount; n++)
				names.Add(Enum.GetName(typeof(Styles.SpriteSlot), n));
			return names.ToArray();
		}

		/// <summary>
		/// The skin slot a sprite name stands for, or null.
		/// </summary>
		public static Styles.SpriteSlot? a(string name, bool log)
		{
			for (int n = Styles.StateCount; n < WJ.Length; n++)
			{
				if (WJ[n] == name)
					return (Styles.SpriteSlot)(n - Styles.StateCount);
			}
			if (log)
				Log.Error(StringTable.Text29() + name);
			return null;
		}

		/// <summary>
		/// The game host.
		/// </summary>
		public Core.DeviceProfile vP;

		public Styles Skins;

		public List<string> TextStyles = new List<string>();

		public FontList WB;

		public InputSettings Input = new InputSettings();

		public KeyboardOverlay vp = new KeyboardOverlay();

		public ScreenDimmer Dimmer;

		/// <summary>
		/// Text editing goes through the on-screen prompt.
		/// </summary>
		public bool vy;

		/// <summary>
		/// Pointer position in design units.
		/// </summary>
		public Vector2 WC;

		public Workspace TopWorkspace;

		public ActionKind LastAction;

		private ViewFactory views;

		private List<ScreenContext> contexts = new List<ScreenContext>();

		private ScreenContext activeContext;

		private ScreenBase building;

		/// <summary>
		/// The skin sprite of each style name, looked up once (-1: the skin has none).
		/// </summary>
		private Dictionary<string, int> styleIndices = new Dictionary<string, int>();

		private Dictionary<ScreenBase, List<Workspace>> screenWorkspaces = new Dictionary<ScreenBase, List<Workspace>>();

		private List<Prompt> prompts = new List<Prompt>();

		private bool loaded;

		private bool usesKeyboard;

		private Vector2? keyboardAnchor;

		private SpriteBatch batch;

		private Texture2D pixel;

		private bool drawing;

		/// <summary>
		/// A screen was closed this frame.
		/// </summary>
		private bool closing;

		private float promptWidth;

		private float promptHeight;

		private float promptFade = 0.5f;

		#endregion

		/// <summary>
		/// Every GUI made, so a screen id can reach the GUI that shows it.
		/// </summary>
		public static readonly List<GuiManager> All = new List<GuiManager>();

		public GuiManager(Core.DeviceProfile game)
		{
			All.Add(this);
			InputEvent.StackCheck = IsStackedAnywhere;
			vP = game;
			vp.Gui = this;
			views = new ViewFactory(this);
			WB = new FontList(this);
			Dimmer = new ScreenDimmer(this);
			if (game != null)
				Skins = new Styles(game, this);
		}

		#region Host

		public Core.DeviceProfile Profile { get { return vP; } }

		public Core.DeviceProfile Game { get { return vP; } }

		public DisplayScaler Scaler { get { return vP != null ? vP.NO : null; } }

		public SpriteRenderer Renderer { get { return vP != null ? vP.Renderer : null; } }

		public Vector2 CursorPosition { get { return WC; } }

		public Core.DeviceProfile.Layout B() { return vP != null ? vP.GetLayout() : Core.DeviceProfile.Layout.Desktop; }

		public Core.DeviceProfile.Layout GetLayout() { return B(); }

		public ViewFactory l() { return views; }

		public ViewFactory GetViewFactory() { return l(); }

		public bool IsLoaded() { return loaded; }

		public bool UsesKeyboard() { return usesKeyboard; }

		#endregion

		#region Setup

		/// <summary>
		/// Initialise every registered context (each registers and builds its screens).
		/// </summary>
		public bool Initialize()
		{
			loaded = true;
			bool result = true;
			// The skin images registered since Setup are loaded now; a missing one is logged.
			if (Skins != null)
				Skins.Build();
			foreach (ScreenContext context in contexts.ToArray())
			{
				if (!context.Initialize())
					result = false;
			}
			return result;
		}

		/// <summary>
		/// Prepare the skins and fonts; a rebuild drops what was loaded before.
		/// </summary>
		public void Setup(bool rebuild)
		{
			if (rebuild && Skins != null)
				Skins.Clear();
			WB.Clear();
			styleIndices.Clear();
		}

		public void Release()
		{
			CloseAll();
			foreach (Workspace workspace in views.Workspaces)
				workspace.Release();
			if (Skins != null)
				Skins.ReleaseImages();
			WB.Clear();
			loaded = false;
		}

		public void AddContext(ScreenContext context)
		{
			if (context != null && !contexts.Contains(context))
				contexts.Add(context);
		}

		/// <summary>
		/// Let a screen build its workspaces; those created meanwhile belong to it.
		/// </summary>
		public bool BuildScreen(ScreenBase screen)
		{
			List<Workspace> old;
			if (screenWorkspaces.TryGetValue(screen, out old))
			{
				foreach (Workspace workspace in old)
					views.Remove(workspace);
			}
			screenWorkspaces[screen] = new List<Workspace>();
			ScreenBase outer = building;
			building = screen;
			bool result;
			try
			{
				result = screen.A(this);
			}
			finally
			{
				building = outer;
			}
			return result;
		}

		public void OnWorkspaceCreated(Workspace workspace)
		{
			if (building != null)
				screenWorkspaces[building].Add(workspace);
		}

		public List<Workspace> GetWorkspaces(ScreenBase screen)
		{
			List<Workspace> list;
			return screenWorkspaces.TryGetValue(screen, out list) ? list : new List<Workspace>();
		}

		#endregion

		#region Screens

		/// <summary>
		/// Show the screen registered under id in any context, handing it data.
		/// </summary>
		public bool ShowScreen(InputEvent id, object data)
		{
			foreach (ScreenContext context in contexts)
			{
				if (context.HasScreen(id))
				{
					if (activeContext != null && activeContext != context)
						activeContext.Close();
					activeContext = context;
					return context.Show(id, data);
				}
			}
			Log.Error(StringTable.Text29() + id.ToString());
			return false;
		}

		public void ActivateScreen(ScreenBase screen)
		{
			TopWorkspace = null;
			foreach (Workspace workspace in GetWorkspaces(screen))
			{
				workspace.ReloadLayout();
				workspace.ActivateAll();
				workspace.SetVisible(true);
				workspace.Rearrange();
				TopWorkspace = workspace;
			}
		}

		public void DeactivateScreen(ScreenBase screen)
		{
			foreach (Workspace workspace in GetWorkspaces(screen))
			{
				workspace.Deactivate();
				if (TopWorkspace == workspace)
					TopWorkspace = null;
			}
		}

		public InputEvent GetCurrentScreen()
		{
			return activeContext != null ? activeContext.GetCurrentScreen() : InputEvent.None;
		}

		private static bool IsStackedAnywhere(InputEvent id)
		{
			foreach (GuiManager gui in All)
			{
				if (gui.activeContext != null && gui.activeContext.IsStacked(id))
					return true;
			}
			return false;
		}

		public ScreenBase GetScreen()
		{
			return activeContext != null ? activeContext.GetCurrent() : null;
		}

		public bool IsOpen()
		{
			return activeContext != null && activeContext.IsActive();
		}

		public void CloseScreen()
		{
			closing = true;
			if (activeContext != null)
				activeContext.Close();
			TopWorkspace = null;
		}

		public void CloseAll()
		{
			closing = true;
			prompts.Clear();
			foreach (ScreenContext context in contexts)
				context.Close();
			activeContext = null;
			TopWorkspace = null;
		}

		/// <summary>
		/// Rebuild the screens for the current layout and show the current one again.
		/// </summary>
		public void Relayout()
		{
			foreach (ScreenContext context in contexts)
				context.Reopen();
		}

		#endregion

		#region Prompts

		public Prompt OpenPrompt(string title, string text, ResultHandler handler, bool cancel, bool no)
		{
			Prompt prompt = new Prompt();
			if (title == null) { title = header; header = null; }
			prompt.Title = title;
			prompt.Text = text;
			prompt.Handler = handler;
			prompt.HasCancel = cancel;
			prompt.HasNo = no;
			prompt.Opened = vP != null ? vP.NX : 0d;
			if (promptWidth > 0f)
				prompt.Width = promptWidth;
			if (promptHeight > 0f)
				prompt.Height = promptHeight;
			promptWidth = promptHeight = 0f;
			prompts.Add(prompt);
			return prompt;
		}

		/// <summary>
		/// A message with one button.
		/// </summary>
		public void ShowPrompt(string title, string text, ResultHandler handler) { OpenPrompt(title, text, handler, false, false); }

		/// <summary>
		/// A question with Confirm and Cancel.
		/// </summary>
		public void ShowQuestion(string title, string text, ResultHandler handler) { OpenPrompt(title, text, handler, true, false); }

		/// <summary>
		/// A choice with Confirm, No and Cancel.
		/// </summary>
		public void ShowChoice(string title, string text, ResultHandler handler) { OpenPrompt(title, text, handler, true, true); }

		/// <summary>
		/// A short message that closes by itself after the given seconds.
		/// </summary>
		public void ShowToast(string text, double seconds)
		{
			Prompt prompt = OpenPrompt(null, text, null, false, false);
			prompt.Timeout = seconds;
		}

		public void ShowMessage(string title, string text) { ShowPrompt(title, text, null); }

		public void ShowMessage(string title, string text, ResultHandler handler) { ShowPrompt(title, text, handler); }

		public void ShowMessage(TextSetting title, TextSetting text) { ShowPrompt(title != null ? title.Value() : null, text != null ? text.Value() : null, null); }

		/// <summary>
		/// A prompt with a text field bound to a string holder.
		/// </summary>
		public void A(string title, string text, Engine.StringHolder input, ResultHandler handler, int? maxLength, TextValidator validator, Widget.InputFilter? filter, int? mode)
		{
			Prompt prompt = OpenPrompt(title, text, handler, true, false);
			prompt.Input = input;
			prompt.Validator = validator;
			prompt.Field = new Widget(this, null, null, Widget.CommandCode.Unset, null, input.A(), 0f, 0f, 0f, 0f);
			prompt.Field.BindText(input, null, maxLength);
			filter = filter ?? promptFilter;
			promptFilter = null;
			if (filter.HasValue)
				prompt.Field.A(filter.Value);
			prompt.Field.BeginEdit(1);
		}

		/// <summary>
		/// A prompt with a list of count items named by the formatter (or provider), sorted by
		/// name until SetSortable(false); the item chosen on Confirm goes to the holder.
		/// </summary>
		public void ShowList(string title, string text, int count, int selected, float width, float height, ItemFormatter formatter, bool multiSelect, bool cancel, Core.ValueHolder<int> chosen, ResultHandler handler, ItemProvider provider, ClosedHandler closed)
		{
			ResultHandler done = handler;
			if (closed != null)
				done = result => { if (handler != null) handler(result); closed(); };
			Prompt prompt = OpenPrompt(title, text, done, cancel, false);
			prompt.Width = width;
			prompt.Height = height;
			Engine.Dimension area = PromptArea();
			App.Screens.Backdrop list = new App.Screens.Backdrop(null, null, null, area.X + 10f, area.Y + 35f, area.W - 20f, area.H - 80f);
			list.Host = this;
			list.Formatter = formatter;
			list.Provider = provider;
			list.D(multiSelect);
			list.SetColumnCount(1);
			for (int n = 0; n < count; n++)
				list.AddRow(new[] { list.ItemText(n) });
			list.A(App.Screens.Backdrop.SizeKey.VisibleRows, (int?)null);
			list.Scrolling = true;
			list.ListOptions.UseSelection = true;
			list.SetSortable(true);
			if (selected >= 0)
				list.A(list.RowItems.IndexOf(selected), (sbyte)0);
			prompt.List = list;
			prompt.Chosen = chosen;
		}

		public App.Screens.Backdrop GetActiveList()
		{
			Prompt prompt = GetPrompt();
			return prompt != null ? prompt.List : null;
		}

		public bool HasPrompt() { return prompts.Count > 0; }

		public bool ah() { return HasPrompt(); }

		public Prompt GetPrompt() { return prompts.Count > 0 ? prompts[prompts.Count - 1] : null; }

		/// <summary>
		/// Close the top prompt with a result and run its handler.
		/// </summary>
		public void ClosePrompt(PromptResult result)
		{
			Prompt prompt = GetPrompt();
			if (prompt == null)
				return;
			if (result == PromptResult.Confirm && prompt.Field != null)
				prompt.Field.CommitEdit(0);
			if (result == PromptResult.Confirm && prompt.Input != null && prompt.Validator != null && !prompt.Validator(prompt.Input.A()))
				return;
			prompts.Remove(prompt);
			if (result == PromptResult.Confirm && prompt.List != null && prompt.Chosen != null && prompt.List.bL() >= 0)
				prompt.Chosen.A(prompt.List.RowItems[prompt.List.bL()]);
			if (prompt.Handler != null)
				prompt.Handler(result);
		}

		public void ClosePrompt() { ClosePrompt(PromptResult.None); }

		public void am() { ClosePrompt(); }

		#endregion

		#region Input

		public void A(ActionKind kind) { LastAction = kind; }

		/// <summary>
		/// The focus may have changed: hover marks are cleared until the pointer moves again.
		/// </summary>
		public void w()
		{
			if (TopWorkspace != null)
				TopWorkspace.UpdatePanels();
		}

		/// <summary>
		/// Choose the focused panel again.
		/// </summary>
		public void q()
		{
			if (TopWorkspace != null)
				TopWorkspace.ProcessFocus();
		}

		public void SetActionKind(ActionKind kind) { A(kind); }

		public void A(ref Vector2? anchor) { keyboardAnchor = anchor; }

		/// <summary>
		/// Choose keyboard entry: the filter, caret fallback and masking of the next text prompt.
		/// </summary>
		public void A(Widget.InputFilter filter, bool fallback, bool masked) { vp.Rb = masked; promptFilter = filter; }

		private Widget.InputFilter? promptFilter;

		/// <summary>
		/// Whether the pointer lies inside a rectangle of the design space (and a clip, if any).
		/// </summary>
		public bool A(ref Engine.Dimension area, Engine.Dimension? clip)
		{
			if (!Inside(area, WC))
				return false;
			return clip == null || Inside(clip.Value, WC);
		}

		public bool ContainsPointer(ref Engine.Dimension area, Engine.Dimension? clip) { return A(ref area, clip); }

		private static bool Inside(Engine.Dimension area, Vector2 point)
		{
			return point.X >= area.X && point.X < area.X + area.W && point.Y >= area.Y && point.Y < area.Y + area.H;
		}

		/// <summary>
		/// Typing into a text field of the focused panel.
		/// </summary>
		public bool IsTyping()
		{
			if (TopWorkspace == null)
				return false;
			Panel panel = TopWorkspace.GetFocusedPanel();
			return panel != null && panel.IsBusy();
		}

		/// <summary>
		/// Window pixels to design units: the window's scale to the target, then the target's to the design.
		/// </summary>
		public Vector2 ToDesign(Vector2 position)
		{
			DisplayScaler scaler = Scaler;
			if (scaler == null)
				return position;
			float sx = scaler.ScaleWidth(scaler.Scale.X);
			float sy = scaler.ScaleHeight(scaler.Scale.Y);
			return new Vector2(sx != 0f ? position.X / sx : position.X, sy != 0f ? position.Y / sy : position.Y);
		}

		/// <summary>
		/// Hand a raw input event to the prompt or the showing screen's workspace; true if used.
		/// </summary>
		public bool HandleInput(in InputEvents.InputEvent e)
		{
			switch (e.Type)
			{
				case InputEvents.EventType.PointerMove:
				case InputEvents.EventType.TouchHold:
					usesKeyboard = false;
					WC = ToDesign(e.Position);
					if (TopWorkspace != null && !HasPrompt())
					{
						Panel hover = TopWorkspace.GetFocusedPanel();
						if (hover != null)
							hover.HoverAt(WC.X, WC.Y);
					}
					return HasPrompt();
				case InputEvents.EventType.PointerButton:
				case InputEvents.EventType.TouchDown:
				case InputEvents.EventType.TouchUp:
					usesKeyboard = false;
					if (e.Type != InputEvents.EventType.PointerButton)
						WC = ToDesign(e.Position);
					if (e.Button != 0)
						return false;
					bool pressed = e.Type == InputEvents.EventType.TouchDown || (e.Type == InputEvents.EventType.PointerButton && e.Pressed);
					return HandlePointer(WC.X, WC.Y, pressed);
				case InputEvents.EventType.Command:
				case InputEvents.EventType.CommandRepeat:
					if (!e.Pressed && e.Type == InputEvents.EventType.Command)
						return false;
					usesKeyboard = true;
					return HandleCommand(e.Command);
				default:
					return false;
			}
		}

		/// <summary>
		/// A press or release at a point of the design space.
		/// </summary>
		public bool HandlePointer(float x, float y, bool pressed)
		{
			if (HasPrompt())
			{
				App.Screens.Backdrop list = GetPrompt().List;
				if (list != null && Inside(list.Bounds, new Vector2(x, y)))
				{
					if (pressed)
						list.Press();
				}
				else if (!pressed)
					ClosePrompt(HitPromptButton(x, y));
				return true;
			}
			if (TopWorkspace == null)
				return false;
			for (int n = TopWorkspace.Layers[(byte)TopWorkspace.GetLayout()].Count - 1; n >= 0; n--)
			{
				Panel panel = TopWorkspace.Layers[(byte)TopWorkspace.GetLayout()][n];
				if (!panel.IsVisible() || !Inside(panel.Bounds, new Vector2(x, y)))
					continue;
				if (pressed && !panel.IsActive())
				{
					TopWorkspace.ActivateAll();
					foreach (Panel other in TopWorkspace.Layers[(byte)TopWorkspace.GetLayout()])
					{
						if (other != panel)
							other.Deactivate();
					}
					panel.Activate();
				}
				return panel.HandlePointer(x, y, pressed);
			}
			return false;
		}

		/// <summary>
		/// A key or pad command: the prompt takes confirm and back, otherwise the workspace.
		/// </summary>
		public bool HandleCommand(GameCommand command)
		{
			if (HasPrompt())
			{
				if (command == GameCommand.Back)
					ClosePrompt(GetPrompt().HasCancel ? PromptResult.Cancel : PromptResult.Confirm);
				else if (command == GameCommand.lU)
					ClosePrompt(PromptResult.Confirm);
				else if (GetPrompt().Field != null)
					GetPrompt().Field.A(command);
				return true;
			}
			if (TopWorkspace == null)
				return false;
			if (IsTyping())
				return TopWorkspace.HandleInput(command);
			switch (command)
			{
				case GameCommand.lU:
				case GameCommand.Select:
					return HandlePointerEvent(new PointerEvent(PointerAction.Move, false));
				case GameCommand.Left:
					return HandlePointerEvent(new PointerEvent(PointerAction.DragStart, true));
				case GameCommand.Right:
					return HandlePointerEvent(new PointerEvent(PointerAction.Drag, true));
				case GameCommand.Up:
					return HandlePointerEvent(new PointerEvent(PointerAction.Hover, true));
				case GameCommand.Down:
					return HandlePointerEvent(new PointerEvent(PointerAction.Leave, true));
			}
			return TopWorkspace.HandleInput(command) || TopWorkspace.HandleAction(command);
		}

		/// <summary>
		/// A navigation event (from the pad or the keys) to the prompt or the workspace.
		/// </summary>
		public bool HandlePointerEvent(PointerEvent ev)
		{
			usesKeyboard = true;
			if (HasPrompt())
			{
				if (ev.Kind == PointerAction.Move && !ev.Flag)
					ClosePrompt(PromptResult.Confirm);
				else if (ev.Kind == PointerAction.Tap && !ev.Flag)
					ClosePrompt(GetPrompt().HasCancel ? PromptResult.Cancel : PromptResult.Confirm);
				return true;
			}
			if (TopWorkspace == null)
				return false;
			return TopWorkspace.HandleCommand(ev);
		}

		/// <summary>
		/// The per-frame step, run by the context's Update: prompt time-outs, hover and focus.
		/// </summary>
		public void Update()
		{
			closing = false;
			Prompt prompt = GetPrompt();
			if (prompt != null && prompt.Timeout > 0d && vP != null && vP.NX - prompt.Opened >= prompt.Timeout)
				ClosePrompt(PromptResult.None);
			if (TopWorkspace != null)
			{
				TopWorkspace.UpdateHover();
				TopWorkspace.ProcessFocus();
			}
		}

		#endregion

		#region Drawing

		public void DrawBegin()
		{
			if (vP == null || vP.GraphicsDevice == null)
				return;
			if (batch == null)
			{
				batch = new SpriteBatch(vP.GraphicsDevice);
				pixel = new Texture2D(vP.GraphicsDevice, 1, 1);
				pixel.SetData(new[] { Color.White });
			}
			drawing = true;
		}

		/// <summary>
		/// Draw the context layers, the showing workspace and the prompt.
		/// </summary>
		public void DrawLayers()
		{
			if (activeContext != null)
				activeContext.DrawLayer(Message.Background);
			if (activeContext != null)
				activeContext.DrawLayer(Message.Middle);
			if (TopWorkspace != null)
				TopWorkspace.DrawPanels();
			if (activeContext != null)
				activeContext.DrawLayer(Message.Foreground);
			DrawPrompt();
		}

		public void DrawEnd()
		{
			drawing = false;
		}

		/// <summary>
		/// Fill a rectangle of the design space with a colour.
		/// </summary>
		public void FillRect(Engine.Dimension area, Color colour)
		{
			if (batch == null || !drawing)
				return;
			Engine.Dimension screen = ToScreen(area);
			batch.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);
			batch.Draw(pixel, new Rectangle((int)screen.X, (int)screen.Y, (int)screen.W, (int)screen.H), colour);
			batch.End();
		}

		/// <summary>
		/// Draw a pie in a rectangle of the design space: clockwise from the top, the share in the
		/// first colour and the rest in the second, with a ring in the outline colour.
		/// </summary>
		public void DrawPie(Engine.Dimension area, float share, Engine.ColourRGBA first, Engine.ColourRGBA rest, Engine.ColourRGBA outline, float alpha)
		{
			if (batch == null || !drawing)
				return;
			Engine.Dimension screen = ToScreen(area);
			float radius = Math.Min(screen.W, screen.H) / 2f;
			Vector2 centre = new Vector2(screen.X + screen.W / 2f, screen.Y + screen.H / 2f);
			int steps = Math.Max(16, (int)(radius * 8f));
			batch.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);
			for (int n = 0; n < steps; n++)
			{
				float angle = MathHelper.TwoPi * n / steps - MathHelper.PiOver2;
				Engine.ColourRGBA c = (float)n / steps < share ? first : rest;
				Color colour = new Color(c.R, c.G, c.B, c.Alpha * alpha);
				Color ring = new Color(outline.R, outline.G, outline.B, outline.Alpha * alpha);
				batch.Draw(pixel, centre, null, colour, angle, new Vector2(0f, 0.5f), new Vector2(radius, 2f), SpriteEffects.None, 0f);
				batch.Draw(pixel, centre + radius * new Vector2((float)Math.Cos(angle), (float)Math.Sin(angle)), null, ring, angle + MathHelper.PiOver2, new Vector2(0.5f, 0.5f), new Vector2(MathHelper.TwoPi * radius / steps + 1f, 2f), SpriteEffects.None, 0f);
			}
			batch.End();
		}

		/// <summary>
		/// Draw a skin sprite by name over a rectangle of the design space; false if the skin has
		/// no such sprite.
		/// </summary>
		public bool DrawFrame(string style, Engine.Dimension area, Engine.ColourRGBA tint)
		{
			if (Skins == null || string.IsNullOrEmpty(style) || !drawing)
				return false;
			int index;
			if (!styleIndices.TryGetValue(style, out index))
				styleIndices[style] = index = Skins.FindSpriteIndex(style);
			if (index < 0)
				return false;
			// The skin's quads draw in the renderer's 640x480 design space (as CardPile.Prepare does).
			bool restore = Renderer.G(true);
			bool drawn = Skins.DrawSprite(index, Styles.QuadPart.Primary, area, tint);
			if (restore)
				Renderer.ak();
			return drawn;
		}

		/// <summary>
		/// A rectangle of the design space in window pixels, by the window scale the text draws with.
		/// </summary>
		private Engine.Dimension ToScreen(Engine.Dimension area)
		{
			Vector2 scale = Scaler != null ? Scaler.Scale : Vector2.One;
			return new Engine.Dimension(area.X * scale.X, area.Y * scale.Y, area.W * scale.X, area.H * scale.Y);
		}

		/// <summary>
		/// Draw a text in a rectangle of the design space with a text style.
		/// </summary>
		public void DrawText(int style, TextSetting text, Engine.Dimension area, TextBlock.HorizontalAlign align, Engine.ColourRGBA colour, float scaleX, float scaleY, bool wrap)
		{
			if (!drawing || text == null)
				return;
			TextBlock block = WB.A(style);
			if (block == null)
				return;
			Engine.Dimension screen = Scaler != null ? Scaler.ScaleDimension(area) : area;
			block.SetColour(colour);
			block.SetScale(scaleX, scaleY);
			if (wrap)
			{
				// Wrapped lines open no text pass of their own (single-line shadow text does): open one here.
				bool opened;
				block.TryBegin2(1, out opened);
				block.DrawWrapped(screen.X, screen.Y, screen.W, screen.H, align, TextBlock.VerticalAlign.Middle, text, true, 0);
				if (opened)
					block.End();
			}
			else
			{
				float x = align == TextBlock.HorizontalAlign.Left ? screen.X : (align == TextBlock.HorizontalAlign.Right ? screen.X + screen.W : screen.X + screen.W / 2f);
				block.DrawAligned(x, screen.Y + screen.H / 2f, align, TextBlock.VerticalAlign.Middle, text, true);
			}
		}

		/// <summary>
		/// Draw an element's text in its rectangle, padded, in the panel's colour.
		/// </summary>
		public void A(int element, int style, float padding, ref Engine.Dimension area, ref Engine.Dimension? clip, TextSetting text, Engine.ColourRGBA colour, bool shadow, bool alternate)
		{
			Engine.Dimension inner = new Engine.Dimension(area.X + padding, area.Y, area.W - 2f * padding, area.H);
			DrawText(style, text, inner, TextBlock.HorizontalAlign.Left, colour, 1f, 1f, false);
		}

		private Engine.Dimension PromptArea()
		{
			Prompt prompt = GetPrompt();
			float w = prompt != null ? prompt.Width : 400f;
			float h = prompt != null ? prompt.Height : 160f;
			return new Engine.Dimension((640f - w) / 2f, (480f - h) / 2f, w, h);
		}

		private PromptResult HitPromptButton(float x, float y)
		{
			Prompt prompt = GetPrompt();
			Engine.Dimension area = PromptArea();
			if (prompt == null || y < area.Y + area.H - 40f || y > area.Y + area.H)
				return PromptResult.None;
			int count = 1 + (prompt.HasCancel ? 1 : 0) + (prompt.HasNo ? 1 : 0);
			int index = (int)((x - area.X) / (area.W / count));
			if (index <= 0)
				return PromptResult.Confirm;
			if (prompt.HasNo && index == 1)
				return PromptResult.No;
			return PromptResult.Cancel;
		}

		private void DrawPrompt()
		{
			Prompt prompt = GetPrompt();
			if (prompt == null)
				return;
			Dimmer.Fade(promptFade);
			Engine.Dimension area = PromptArea();
			if (!DrawFrame(TextStyles.Count > 0 ? TextStyles[0] : null, area, new Engine.ColourRGBA(1f, 1f, 1f, 1f)))
				FillRect(area, new Color(0.1f, 0.1f, 0.15f, 0.95f));
			Engine.ColourRGBA white = new Engine.ColourRGBA(1f, 1f, 1f, 1f);
			if (prompt.Title != null)
				DrawText(0, new TextSetting(prompt.Title), new Engine.Dimension(area.X + 10f, area.Y + 5f, area.W - 20f, 30f), TextBlock.HorizontalAlign.Center, white, 1f, 1f, false);
			string body = prompt.Input != null ? prompt.Text + StringTable.Text26() + prompt.Field.av() : prompt.Text;
			if (prompt.Progress.HasValue)
			{
				FillRect(new Engine.Dimension(area.X + 10f, area.Y + area.H - 30f, area.W - 20f, 10f), new Color(1f, 1f, 1f, 0.2f));
				FillRect(new Engine.Dimension(area.X + 10f, area.Y + area.H - 30f, (area.W - 20f) * (float)System.Math.Min(1d, prompt.Progress.Value), 10f), new Color(1f, 1f, 1f, 0.8f));
			}
			if (prompt.List != null)
				prompt.List.Draw(false);
			else if (body != null)
				DrawText(0, new TextSetting(body), new Engine.Dimension(area.X + 10f, area.Y + 35f, area.W - 20f, area.H - 80f), TextBlock.HorizontalAlign.Center, white, 1f, 1f, true);
		}

		#endregion
	}
}
