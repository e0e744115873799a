using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;

namespace Core
{
	/// <summary>
	/// The engine's game host (the Core files call it GameHost): window and graphics device, the
	/// render state (No), the 640x480 scaler (NO), frame time, content, and the hooks a game
	/// overrides, called from Initialize, LoadContent, Update and Draw.
	/// </summary>
	public class DeviceProfile : Game
	{
		public struct ScreenSize
		{
			public int Width;
			public int Height;

			public ScreenSize(int width, int height)
			{
				Width = width;
				Height = height;
			}
		}

		[Flags]
		public enum ScreenFlags
		{
			Default = 0,
			VSync = 1,
			MultiSample = 2,
		}

		/// <summary>Device layouts; Workspace and the views index five lists by it from Desktop = 0.</summary>
		public enum Layout
		{
			Desktop = 0,
			PhonePortrait = 1,
			PhoneLandscape = 2,
			TabletPortrait = 3,
			TabletLandscape = 4,
			Unset = 5,
			Any = Desktop,
			Default = Desktop,
			Landscape = Desktop,
			Universal = Desktop,
			Unknown = Desktop,
		}

		public enum ScreenOrientation
		{
			Portrait,
			PortraitUpsideDown,
			LandscapeLeft,
			LandscapeRight,
		}

		/// <summary>Display rotation in quarter turns (0, 90, 180, 270 degrees).</summary>
		public enum ScreenRotation
		{
			aUU,
			aUu,
			aUV,
			aUv,
		}

		public delegate void biq();
		public delegate void DeviceResetHandler();
		public delegate bool LoadContentHandler();
		public delegate void UnloadContentHandler();
		public delegate void DrawHandler();

		/// <summary>Draws the handlers registered with AddHandler(DrawHandler) over the frame.</summary>
		public class DrawLayer
		{
			private readonly DeviceProfile host;

			internal DrawLayer(DeviceProfile host)
			{
				this.host = host;
			}

			public void Draw()
			{
				foreach (DrawHandler handler in host.drawHandlers.ToArray())
				{
					handler();
				}
			}
		}

		public class PlatformInfo
		{
			/// <summary>A build for a store; this desktop build is none.</summary>
			public bool IsStoreBuild;
		}

		private static int? exitCode;

		/// <summary>The host last created (the running game).</summary>
		public static DeviceProfile Current;
		private static readonly List<DeviceProfile> instances = new List<DeviceProfile>();

		public GraphicsDeviceManager nK;
		public SpriteRenderer No;
		public DisplayScaler NO;
		public PlatformInfo Platform = new PlatformInfo();
		public float TimeScale = 1f;
		/// <summary>The scene camera.</summary>
		public Camera Camera;
		/// <summary>The position the scene camera goes back to.</summary>
		public Vector3 CameraResetPosition;
		/// <summary>The store the game's records are read from and written to (GameScreen sets it).</summary>
		public App.Toolkit.CryptoStore BLW;
		/// <summary>The program's own settings (ScreenController.BuildStage sets them).</summary>
		public App.Sessions.GameSettings NW;
		/// <summary>Ends the game (the exit prompt calls it).</summary>
		public Action ExitRequested;
		/// <summary>What runs once the game ends (CursorTools.Navigate adds to it).</summary>
		internal Action AfterExit;

		private readonly List<DeviceResetHandler> resetHandlers = new List<DeviceResetHandler>();
		private readonly List<LoadContentHandler> loadHandlers = new List<LoadContentHandler>();
		private readonly List<UnloadContentHandler> unloadHandlers = new List<UnloadContentHandler>();
		private readonly List<DrawHandler> drawHandlers = new List<DrawHandler>();
		private biq scaleHandlers;

		private readonly string windowTitle;
		private readonly string iconPath;
		private readonly ScreenFlags flags;
		private readonly ScreenSize? windowSize;
		private readonly ScreenSize? fullScreenSize;
		private bool fullScreen;
		private DrawLayer overlay;
		private MessageBanner statusBanner;
		private App.Sessions.TextBlock defaultFont;
		private bool started;
		private bool contentLoaded;
		private double totalSeconds;
		private float frameSeconds;
		private bool resetFrameTimer;
		private bool redrawRequested = true;
		private ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
		private ScreenRotation rotation = ScreenRotation.aUU;
		private MouseState lastMouse;
		private KeyboardState lastKeys;
		private readonly Dictionary<Keys, double> nextKeyRepeat = new Dictionary<Keys, double>();

		/// <summary>
		/// The keys that stand for a command, as the text fields read them (KeyMap's characters,
		/// Widget's editing keys).
		/// </summary>
		private static readonly Dictionary<Keys, App.Screens2.GameCommand> keyCommands = new Dictionary<Keys, App.Screens2.GameCommand>
		{
			{ Keys.Enter, App.Screens2.GameCommand.lU },
			{ Keys.Escape, App.Screens2.GameCommand.lV },
			{ Keys.Left, App.Screens2.GameCommand.MR },
			{ Keys.Right, App.Screens2.GameCommand.mr },
			{ Keys.Home, App.Screens2.GameCommand.Mk },
			{ Keys.End, App.Screens2.GameCommand.lt },
			{ Keys.Back, App.Screens2.GameCommand.lF },
			{ Keys.Space, App.Screens2.GameCommand.mX },
			{ Keys.OemMinus, App.Screens2.GameCommand.mh },
			{ Keys.Subtract, App.Screens2.GameCommand.mh },
			{ Keys.OemPeriod, App.Screens2.GameCommand.mi },
			{ Keys.Decimal, App.Screens2.GameCommand.mi },
			{ Keys.C, App.Screens2.GameCommand.lJ },
			{ Keys.V, App.Screens2.GameCommand.NA },
		};

		public DeviceProfile(bool fullScreen, ScreenSize? windowSize, string contentFolder, string windowTitle, bool resizable, ScreenSize? fullScreenSize, string iconPath, ScreenFlags flags)
		{
			this.fullScreen = fullScreen;
			this.windowSize = windowSize;
			this.windowTitle = windowTitle;
			this.iconPath = iconPath;
			this.flags = flags;
			this.fullScreenSize = fullScreenSize;

			nK = new GraphicsDeviceManager(this);
			nK.SynchronizeWithVerticalRetrace = (flags & ScreenFlags.VSync) != 0;
			nK.PreferMultiSampling = (flags & ScreenFlags.MultiSample) != 0;
			nK.PreferredDepthStencilFormat = DepthFormat.Depth24;
			nK.SupportedOrientations = DisplayOrientation.LandscapeLeft | DisplayOrientation.LandscapeRight | DisplayOrientation.Portrait;
			ApplyScreenSize();
			nK.DeviceReset += (sender, args) => OnDeviceReset();

			Content.RootDirectory = contentFolder ?? "Content";
			ExitRequested = Exit;
			IsMouseVisible = true;
			Window.AllowUserResizing = resizable;
			if (windowTitle != null)
				Window.Title = windowTitle;
			Window.ClientSizeChanged += (sender, args) => OnClientSizeChanged();
			Window.OrientationChanged += (sender, args) => OnClientSizeChanged();

			NO = new DisplayScaler(this);
			No = new SpriteRenderer(this);
			Camera = new Camera(this);
			instances.Add(this);
			Current = this;
		}

		#region Hooks

		/// <summary>What the game saved for the start: rotation lock and hybrid mode.</summary>
		protected virtual App.Sessions.StartupSettings CreateStartupSettings()
		{
			App.Sessions.StartupSettings settings = default(App.Sessions.StartupSettings);
			settings.HybridMode = App.Toolkit.DeviceProfile.GetMode();
			return settings;
		}

		/// <summary>Runs once from Initialize, when the graphics device exists.</summary>
		protected virtual bool StartGame()
		{
			return true;
		}

		/// <summary>Runs from LoadContent, after the content handlers.</summary>
		protected virtual bool ValidateStartup()
		{
			return true;
		}

		/// <summary>Runs after the first LoadContent, before the first frame.</summary>
		protected virtual bool CanContinue()
		{
			return true;
		}

		/// <summary>Per-frame update, before the input events of the frame.</summary>
		protected virtual bool HandleBackPressed()
		{
			return true;
		}

		protected virtual bool HandleInput(ref App.Toolkit.InputEvents.InputEvent e)
		{
			return false;
		}

		/// <summary>Per-frame drawing, between clearing the frame and the overlay.</summary>
		protected virtual void Refresh()
		{
		}

		protected virtual void UpdateLayout()
		{
		}

		/// <summary>Runs from UnloadContent.</summary>
		protected virtual void PauseGame()
		{
		}

		/// <summary>Runs after the graphics device was reset.</summary>
		protected virtual void ResumeGame()
		{
		}

		protected virtual void OnAppearing()
		{
		}

		protected virtual void OnDisappearing()
		{
		}

		/// <summary>Runs once when the game ends, after UnloadContent.</summary>
		protected virtual void ReleaseResources()
		{
		}

		#endregion

		#region Game loop

		protected override void Initialize()
		{
			No.Init();
			NO.RefreshWindow();
			if (!StartGame())
			{
				Log.Error();
				Fail();
				return;
			}
			base.Initialize();
			if (!started)
				return;
			if (!CanContinue())
			{
				Log.Error();
				Fail();
			}
		}

		protected override void LoadContent()
		{
			base.LoadContent();
			// The window took its size in base.Initialize, and no resize event follows.
			OnClientSizeChanged();
			if (!TextBlock.LoadFont())
				Log.Error(Resources.StringTable.FontName());
			foreach (LoadContentHandler handler in loadHandlers.ToArray())
			{
				if (!handler())
					Log.Error();
			}
			contentLoaded = true;
			started = ValidateStartup();
			if (!started)
			{
				Log.Error();
				Fail();
			}
		}

		protected override void UnloadContent()
		{
			if (contentLoaded)
			{
				contentLoaded = false;
				PauseGame();
				foreach (UnloadContentHandler handler in unloadHandlers.ToArray())
				{
					handler();
				}
			}
			base.UnloadContent();
		}

		protected override void Update(GameTime gameTime)
		{
			frameSeconds = resetFrameTimer ? 0f : (float)gameTime.ElapsedGameTime.TotalSeconds;
			resetFrameTimer = false;
			totalSeconds = gameTime.TotalGameTime.TotalSeconds;
			if (HandleBackPressed())
				PollInput();
			base.Update(gameTime);
		}

		protected override bool BeginDraw()
		{
			// An inactive window is drawn only when asked to.
			if (!IsActive && !redrawRequested)
				return false;
			redrawRequested = false;
			return base.BeginDraw();
		}

		protected override void Draw(GameTime gameTime)
		{
			No.BeginFrame();
			Refresh();
			No.EndFrame();
			base.Draw(gameTime);
		}

		protected override void OnActivated(object sender, EventArgs args)
		{
			base.OnActivated(sender, args);
			if (started)
				OnAppearing();
		}

		protected override void OnDeactivated(object sender, EventArgs args)
		{
			base.OnDeactivated(sender, args);
			if (started)
				OnDisappearing();
		}

		protected override void OnExiting(object sender, ExitingEventArgs args)
		{
			base.OnExiting(sender, args);
			Action after = AfterExit;
			AfterExit = null;
			after?.Invoke();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && instances.Contains(this))
			{
				UnloadContent();
				ReleaseResources();
				statusBanner?.Dispose();
				statusBanner = null;
				instances.Remove(this);
				if (Current == this)
					Current = null;
			}
			base.Dispose(disposing);
		}

		private void Fail()
		{
			if (!exitCode.HasValue)
				exitCode = -1;
			Exit();
		}

		private void OnDeviceReset()
		{
			No.aR();
			foreach (DeviceResetHandler handler in resetHandlers.ToArray())
			{
				handler();
			}
			if (started)
				ResumeGame();
		}

		private void OnClientSizeChanged()
		{
			switch (Window.CurrentOrientation)
			{
				case DisplayOrientation.Portrait:
					orientation = ScreenOrientation.Portrait;
					break;
				case DisplayOrientation.PortraitDown:
					orientation = ScreenOrientation.PortraitUpsideDown;
					break;
				case DisplayOrientation.LandscapeRight:
					orientation = ScreenOrientation.LandscapeRight;
					break;
				default:
					orientation = ScreenOrientation.LandscapeLeft;
					break;
			}
			NO.RefreshWindow();
			scaleHandlers?.Invoke();
			if (started)
				UpdateLayout();
		}

		/// <summary>
		/// Turns the mouse, touch and command-key changes of this frame into input events, in
		/// window pixels (their readers convert to 640x480 design coordinates), and hands each
		/// to HandleInput.
		/// </summary>
		private void PollInput()
		{
			if (!IsActive)
				return;
			MouseState mouse = Mouse.GetState();
			App.Toolkit.InputEvents.InputEvent e;
			Vector2 position = new Vector2(mouse.X, mouse.Y);
			if (mouse.X != lastMouse.X || mouse.Y != lastMouse.Y)
			{
				e = NewEvent(App.Toolkit.InputEvents.EventType.PointerMove, position);
				HandleInput(ref e);
			}
			PostButton(mouse.LeftButton, lastMouse.LeftButton, 0, position);
			PostButton(mouse.RightButton, lastMouse.RightButton, 1, position);
			PostButton(mouse.MiddleButton, lastMouse.MiddleButton, 2, position);
			lastMouse = mouse;

			TouchCollection touches = TouchPanel.GetState();
			foreach (TouchLocation touch in touches)
			{
				Vector2 touchPosition = touch.Position;
				App.Toolkit.InputEvents.EventType type;
				switch (touch.State)
				{
					case TouchLocationState.Pressed:
						type = App.Toolkit.InputEvents.EventType.TouchDown;
						break;
					case TouchLocationState.Moved:
						type = App.Toolkit.InputEvents.EventType.TouchHold;
						break;
					case TouchLocationState.Released:
						type = App.Toolkit.InputEvents.EventType.TouchUp;
						break;
					default:
						type = App.Toolkit.InputEvents.EventType.TouchCancel;
						break;
				}
				e = NewEvent(type, touchPosition);
				HandleInput(ref e);
			}

			KeyboardState keys = Keyboard.GetState();
			foreach (Keys key in keys.GetPressedKeys())
			{
				App.Screens2.GameCommand command;
				if (!TryGetCommand(key, out command))
					continue;
				bool held = lastKeys.IsKeyDown(key);
				if (held && NX < nextKeyRepeat[key])
					continue;
				nextKeyRepeat[key] = NX + (held ? App.Toolkit.InputRouter.RepeatInterval : App.Toolkit.InputRouter.RepeatDelay);
				e = NewEvent(held ? App.Toolkit.InputEvents.EventType.CommandRepeat : App.Toolkit.InputEvents.EventType.Command, position);
				e.Command = command;
				e.Pressed = true;
				HandleInput(ref e);
			}
			foreach (Keys key in lastKeys.GetPressedKeys())
			{
				App.Screens2.GameCommand command;
				if (keys.IsKeyDown(key) || !TryGetCommand(key, out command))
					continue;
				e = NewEvent(App.Toolkit.InputEvents.EventType.Command, position);
				e.Command = command;
				e.Pressed = false;
				HandleInput(ref e);
			}
			lastKeys = keys;
		}

		private static bool TryGetCommand(Keys key, out App.Screens2.GameCommand command)
		{
			if (key >= Keys.D0 && key <= Keys.D9)
			{
				command = App.Screens2.GameCommand.Digit0 + (key - Keys.D0);
				return true;
			}
			if (key >= Keys.NumPad0 && key <= Keys.NumPad9)
			{
				command = App.Screens2.GameCommand.Digit0 + (key - Keys.NumPad0);
				return true;
			}
			if (keyCommands.TryGetValue(key, out command))
				return true;
			if (key >= Keys.A && key <= Keys.Z)
			{
				command = App.Screens2.GameCommand.LetterA + (key - Keys.A);
				return true;
			}
			return false;
		}

		private static App.Toolkit.InputEvents.InputEvent NewEvent(App.Toolkit.InputEvents.EventType type, Vector2 position)
		{
			App.Toolkit.InputEvents.InputEvent e = default(App.Toolkit.InputEvents.InputEvent);
			e.Type = type;
			e.Position = position;
			return e;
		}

		private void PostButton(ButtonState now, ButtonState before, sbyte button, Vector2 position)
		{
			if (now == before)
				return;
			App.Toolkit.InputEvents.InputEvent e = NewEvent(App.Toolkit.InputEvents.EventType.PointerButton, position);
			e.Button = button;
			e.Pressed = now == ButtonState.Pressed;
			HandleInput(ref e);
		}

		#endregion

		#region Start and end

		/// <summary>Where the log hands each line on to: the debugger output.</summary>
		public Action<string> Logger
		{
			get { return line => System.Diagnostics.Debug.WriteLine(line); }
		}

		public DrawLayer Overlay
		{
			get
			{
				if (overlay == null)
					overlay = new DrawLayer(this);
				return overlay;
			}
		}

		/// <summary>The input devices; null until the game started.</summary>
		public object Input
		{
			get { return started ? (object)lastMouse : null; }
		}

		public SpriteRenderer Graphics
		{
			get { return GraphicsDevice == null ? null : No; }
		}

		public SpriteRenderer Renderer
		{
			get { return No; }
		}

		public DisplayScaler Screen
		{
			get { return NO; }
		}

		public DisplayScaler Display
		{
			get { return NO; }
		}

		public DisplayScaler Scaler
		{
			get { return NO; }
		}

		/// <summary>The country of the machine's region settings (two letters).</summary>
		public string NZ
		{
			get { return System.Globalization.RegionInfo.CurrentRegion.TwoLetterISORegionName; }
		}

		/// <summary>The area of the screen the window is on, in pixels.</summary>
		public static Engine.Dimension? ah()
		{
			DisplayMode mode = GraphicsAdapter.DefaultAdapter == null ? null : GraphicsAdapter.DefaultAdapter.CurrentDisplayMode;
			if (mode == null)
				return null;
			return new Engine.Dimension(0f, 0f, mode.Width, mode.Height);
		}

		/// <summary>Ends the constructor's setup: the window shows the title and icon.</summary>
		public void CompleteInitialization()
		{
			if (windowTitle != null)
				Window.Title = windowTitle;
			if (iconPath != null && File.Exists(iconPath))
				Log.Info(iconPath);
		}

		/// <summary>
		/// Applies the startup settings: the hybrid mode (device family) and the rotation lock,
		/// then the window size; with apply set, a running device takes them at once.
		/// </summary>
		public void ApplyWindowSettings(bool apply)
		{
			App.Sessions.StartupSettings settings = CreateStartupSettings();
			App.Toolkit.DeviceProfile.SetMode(settings.HybridMode);
			switch (settings.Rotation)
			{
				case App.Sessions.GameSettings.RotationSetting.PortraitOnly:
					nK.SupportedOrientations = DisplayOrientation.Portrait | DisplayOrientation.PortraitDown;
					break;
				case App.Sessions.GameSettings.RotationSetting.LandscapeOnly:
					nK.SupportedOrientations = DisplayOrientation.LandscapeLeft | DisplayOrientation.LandscapeRight;
					break;
				default:
					nK.SupportedOrientations = DisplayOrientation.LandscapeLeft | DisplayOrientation.LandscapeRight | DisplayOrientation.Portrait | DisplayOrientation.PortraitDown;
					break;
			}
			ApplyScreenSize();
			if (apply && GraphicsDevice != null)
				nK.ApplyChanges();
		}

		private void ApplyScreenSize()
		{
			nK.IsFullScreen = fullScreen;
			ScreenSize? size = fullScreen ? fullScreenSize : windowSize;
			if (size.HasValue)
			{
				nK.PreferredBackBufferWidth = size.Value.Width;
				nK.PreferredBackBufferHeight = size.Value.Height;
			}
			else if (fullScreen)
			{
				nK.PreferredBackBufferWidth = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width;
				nK.PreferredBackBufferHeight = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height;
			}
			else
			{
				nK.PreferredBackBufferWidth = 1024;
				nK.PreferredBackBufferHeight = 768;
			}
		}

		/// <summary>Shows a status line over the frame; an auto-hidden one goes after three seconds.</summary>
		public void ShowStatus(string text, bool autoHide)
		{
			Log.Info(text);
			statusBanner?.Dispose();
			statusBanner = new MessageBanner(this, TextBlock, text, null, MessageBanner.AnchorPosition.Bottom, 1f);
			statusBanner.Show();
			if (autoHide)
				statusBanner.DismissAfter(3d);
		}

		public void ShowBanner(string text, MessageBanner.AnchorPosition anchor, float scale)
		{
			MessageBanner banner = new MessageBanner(this, TextBlock, text, null, anchor, scale);
			banner.Show();
			banner.DismissAfter(3d);
		}

		public static int? ExitCode
		{
			get { return exitCode; }
		}

		/// <summary>Ends the program's use of the engine: every host still open is disposed.</summary>
		public static void Finish()
		{
			foreach (DeviceProfile host in instances.ToArray())
			{
				host.Dispose();
			}
			instances.Clear();
		}

		#endregion

		#region Handlers

		public void AddHandler(DeviceResetHandler handler) { resetHandlers.Add(handler); }
		public void AddHandler(LoadContentHandler handler) { loadHandlers.Add(handler); }
		public void AddHandler(UnloadContentHandler handler) { unloadHandlers.Add(handler); }
		public void AddHandler(DrawHandler handler) { drawHandlers.Add(handler); }
		public void RemoveHandler(DeviceResetHandler handler) { resetHandlers.Remove(handler); }
		public void RemoveHandler(LoadContentHandler handler) { loadHandlers.Remove(handler); }
		public void RemoveHandler(UnloadContentHandler handler) { unloadHandlers.Remove(handler); }
		public void RemoveHandler(DrawHandler handler) { drawHandlers.Remove(handler); }

		/// <summary>Registers a handler called when the window size (and so the scale) changes.</summary>
		public void A(biq handler) { scaleHandlers += handler; }

		public void a(biq handler) { scaleHandlers -= handler; }

		#endregion

		#region Time

		/// <summary>Seconds since the game started.</summary>
		public double NX { get { return totalSeconds; } }
		public double NowNumSecs { get { return totalSeconds; } }
		public double Time { get { return totalSeconds; } }

		/// <summary>Seconds the last frame took.</summary>
		public float NY { get { return frameSeconds; } }
		public float FrameDelta { get { return frameSeconds; } }
		public float DeltaTime { get { return frameSeconds; } }
		public float Elapsed { get { return frameSeconds; } }

		/// <summary>The next frame counts as taking no time (after a long load).</summary>
		public void ResetFrameTimer()
		{
			resetFrameTimer = true;
		}

		#endregion

		#region Scale and layout

		public SpriteRenderer p() { return No; }
		public SpriteRenderer GetAnimator() { return No; }
		public DisplayScaler P() { return NO; }
		public DisplayScaler GetScaler() { return NO; }

		/// <summary>Window pixels to 640x480 design coordinates.</summary>
		public Vector2 A(ref Vector2 position)
		{
			return new Vector2(position.X * NO.InverseScale.X, position.Y * NO.InverseScale.Y);
		}

		/// <summary>640x480 design coordinates to window pixels.</summary>
		public Vector2 a(ref Vector2 position)
		{
			return new Vector2(position.X * NO.Scale.X, position.Y * NO.Scale.Y);
		}

		/// <summary>Window pixels to 640x480 design coordinates.</summary>
		public Vector2 ToWorld(in Vector2 position) { Vector2 value = position; return A(ref value); }
		public Vector2 ToScreen(in Vector2 position) { Vector2 value = position; return A(ref value); }

		/// <summary>The window is taller than wide.</summary>
		public bool al()
		{
			return NO.GetDesignSize().H > NO.GetDesignSize().W;
		}

		public bool IsPortrait() { return al(); }
		public bool IsLandscape() { return !al(); }
		public bool aM() { return IsLandscape(); }

		public ScreenOrientation GetOrientation()
		{
			if (al())
				return orientation == ScreenOrientation.PortraitUpsideDown ? orientation : ScreenOrientation.Portrait;
			return orientation == ScreenOrientation.LandscapeRight ? orientation : ScreenOrientation.LandscapeLeft;
		}

		public void SetOrientation(ScreenOrientation value)
		{
			orientation = value;
			nK.SupportedOrientations = value == ScreenOrientation.Portrait ? DisplayOrientation.Portrait : value == ScreenOrientation.PortraitUpsideDown ? DisplayOrientation.PortraitDown : value == ScreenOrientation.LandscapeRight ? DisplayOrientation.LandscapeRight : DisplayOrientation.LandscapeLeft;
			if (GraphicsDevice != null)
				nK.ApplyChanges();
		}

		/// <summary>The current display rotation.</summary>
		public ScreenRotation aK() { return rotation; }

		/// <summary>The layout this device shows: Unset stands for the current one.</summary>
		public Layout A(Layout layout)
		{
			if (layout != Layout.Unset)
				return layout;
			if (!App.Toolkit.DeviceProfile.IsPhoneFamily())
				return Layout.Desktop;
			if (App.Toolkit.DeviceProfile.IsTabletExplicit())
				return al() ? Layout.TabletPortrait : Layout.TabletLandscape;
			return al() ? Layout.PhonePortrait : Layout.PhoneLandscape;
		}

		public Layout GetLayout(Layout layout = Layout.Unset) { return A(layout); }
		public Layout ResolveLayout(Layout layout = Layout.Unset) { return A(layout); }

		/// <summary>A phone or tablet layout.</summary>
		public bool a(Layout layout = Layout.Unset) { return A(layout) != Layout.Desktop; }

		/// <summary>A portrait layout.</summary>
		public bool B(Layout layout = Layout.Unset)
		{
			Layout value = A(layout);
			return value == Layout.PhonePortrait || value == Layout.TabletPortrait;
		}

		/// <summary>A landscape phone or tablet layout.</summary>
		public bool C(Layout layout = Layout.Unset)
		{
			Layout value = A(layout);
			return value == Layout.PhoneLandscape || value == Layout.TabletLandscape;
		}

		/// <summary>A tablet layout.</summary>
		public bool c(Layout layout = Layout.Unset)
		{
			Layout value = A(layout);
			return value == Layout.TabletPortrait || value == Layout.TabletLandscape;
		}

		public bool ShouldBeLandscape(Layout layout = Layout.Unset) { return C(layout); }
		public bool ShouldBeRotated(Layout layout = Layout.Unset) { return B(layout); }
		public bool HasWideLayout() { return C(); }
		public bool IsWideLayout() { return C(); }
		public bool HasRowLayout() { return B(); }
		public bool UsesRowLayout() { return B(); }
		public bool IsCompactLayout() { return B(); }

		#endregion

		#region Scene

		/// <summary>The host as the game whose scene the camera shows.</summary>
		public DeviceProfile Game
		{
			get { return this; }
		}

		/// <summary>Angle of view in degrees.</summary>
		public void SetFieldOfView(double degrees)
		{
			Camera.SetAngleOfView((float)degrees, true);
		}

		/// <summary>Angle of view in degrees, with the far and near clip planes.</summary>
		public void SetFieldOfView(double degrees, double far, double near)
		{
			Camera.SetClipPlanes((float)near, (float)far, false);
			Camera.SetAngleOfView((float)degrees, true);
		}

		public bool IsCursorVisible()
		{
			return IsMouseVisible;
		}

		public void ShowCursor()
		{
			IsMouseVisible = true;
		}

		/// <summary>Menu mode: the Alt key is held.</summary>
		public bool IsMenuMode()
		{
			KeyboardState keys = Keyboard.GetState();
			return keys.IsKeyDown(Keys.LeftAlt) || keys.IsKeyDown(Keys.RightAlt);
		}

		/// <summary>Edit mode: the Control key is held.</summary>
		public bool IsEditMode()
		{
			KeyboardState keys = Keyboard.GetState();
			return keys.IsKeyDown(Keys.LeftControl) || keys.IsKeyDown(Keys.RightControl);
		}

		/// <summary>Asks for the next frame to be drawn even when the game skips drawing.</summary>
		public void RequestRedraw()
		{
			redrawRequested = true;
		}

		public void X()
		{
			RequestRedraw();
		}

		/// <summary>A long load ended: the next frame counts as taking no time.</summary>
		public void u()
		{
			ResetFrameTimer();
		}

		public void U()
		{
			ResetFrameTimer();
		}

		#endregion

		#region Content and files

		public ContentManager GetContentManager()
		{
			return Content;
		}

		public ContentManager Q()
		{
			return Content;
		}

		/// <summary>The default font, the program's TrueType font baked at load.</summary>
		public App.Sessions.TextBlock TextBlock
		{
			get
			{
				if (defaultFont == null)
				{
					App.Sessions.TextBlock.TextOptions options = new App.Sessions.TextBlock.TextOptions(Resources.StringTable.FontName());
					options.Source = App.Sessions.TextBlock.FontSource.Procedural;
					defaultFont = new App.Sessions.TextBlock(this, options);
				}
				return defaultFont;
			}
		}

		public App.Sessions.TextBlock NN
		{
			get { return TextBlock; }
		}

		/// <summary>A folder in the game's folder (made when create is set).</summary>
		public string a(string name, bool create)
		{
			return SystemPaths.CombineWithGameFolder(name, create);
		}

		public string CombinePath(string name, bool create)
		{
			return a(name, create);
		}

		/// <summary>A folder for temporary files (made when create is set).</summary>
		public string GetTempFolder(string name, bool create)
		{
			string folder = Path.Combine(Path.GetTempPath(), name);
			if (create)
				Directory.CreateDirectory(folder);
			return folder;
		}

		/// <summary>The game's folder exists, or is made when create is set.</summary>
		public bool IsPathAvailable(bool create)
		{
			string folder = SystemPaths.GetGameFolderPath(create);
			return folder != null && Directory.Exists(folder);
		}

		public bool HasDefaultPath()
		{
			return IsPathAvailable(false);
		}

		/// <summary>The user's documents folder is there to keep files in.</summary>
		public bool Y()
		{
			string folder = SystemPaths.GetDocumentsPath(false);
			return folder != null && Directory.Exists(folder);
		}

		/// <summary>The game's folder in the user's documents.</summary>
		public string C(bool create)
		{
			return SystemPaths.GetDocumentsPath(Resources.StringTable.GameFolderName(), create);
		}

		/// <summary>The game's folder in the application data.</summary>
		public string b(bool create)
		{
			return SystemPaths.GetGameFolderPath(create);
		}

		/// <summary>The content folder on disk.</summary>
		public string ContentFolder
		{
			get { return Path.Combine(AppContext.BaseDirectory, Content.RootDirectory); }
		}

		#endregion
		#region Frames, activity and pointer

		/// <summary>Reads the pointer in 640x480 design coordinates.</summary>
		public class PointerInput
		{
			private readonly DeviceProfile host;

			internal PointerInput(DeviceProfile host)
			{
				this.host = host;
			}

			public Vector2 GetPosition()
			{
				MouseState mouse = Mouse.GetState();
				Vector2 position = new Vector2(mouse.X, mouse.Y);
				return host.A(ref position);
			}
		}

		private PointerInput pointer;
		private int modalFrames;

		public PointerInput Pointer
		{
			get
			{
				if (pointer == null)
					pointer = new PointerInput(this);
				return pointer;
			}
		}

		public double TotalTime { get { return totalSeconds; } }
		public float ElapsedSeconds { get { return frameSeconds; } }

		/// <summary>The user did something: the window is redrawn even when inactive.</summary>
		public void ResetActivity()
		{
			redrawRequested = true;
		}

		public void MarkActivity() { ResetActivity(); }

		/// <summary>Draws one frame now, while the caller blocks the game loop.</summary>
		public void Present()
		{
			if (GraphicsDevice == null)
				return;
			redrawRequested = true;
			if (BeginDraw())
			{
				Draw(new GameTime(TimeSpan.FromSeconds(totalSeconds), TimeSpan.Zero));
				EndDraw();
			}
		}

		public void Update() { Present(); }

		/// <summary>Starts a blocking loop that draws its own frames; returns its token.</summary>
		public int PushFrame()
		{
			return ++modalFrames;
		}

		/// <summary>Draws a frame for the innermost blocking loop.</summary>
		public void DrawFrame(int frame)
		{
			if (frame == modalFrames)
				Present();
		}

		public void A(int frame) { DrawFrame(frame); }

		/// <summary>Ends the blocking loop; its time does not count as one frame.</summary>
		public void PopFrame(int frame)
		{
			modalFrames = frame - 1;
			ResetFrameTimer();
		}

		/// <summary>A key for the command is down in this frame.</summary>
		public bool A(App.Screens2.GameCommand command)
		{
			foreach (Keys key in lastKeys.GetPressedKeys())
			{
				App.Screens2.GameCommand value;
				if (TryGetCommand(key, out value) && value == command)
					return true;
			}
			return false;
		}

		/// <summary>Shows the text as the window title.</summary>
		public void a(string title)
		{
			Window.Title = title;
		}

		#endregion
	}
}
