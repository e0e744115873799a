using System.Collections.Generic;
using App.Toolkit;
using Core;
using Resources;

namespace App.Screens2
{
	/// <summary>
	/// A registry of screens under their ids, and the navigation among them: which screen shows,
	/// entering and leaving, and the per-frame and draw calls to the one that shows.
	/// </summary>
	public abstract class ScreenContext
	{
		protected Core.DeviceProfile host;

		protected GuiManager gui;

		protected Dictionary<InputEvent, ScreenBase> screens = new Dictionary<InputEvent, ScreenBase>();

		/// <summary>
		/// The order screens were registered in.
		/// </summary>
		protected List<InputEvent> order = new List<InputEvent>();

		private InputEvent current = InputEvent.None;

		/// <summary>
		/// The screens left for the one that shows, the last one on top (Back returns to it).
		/// </summary>
		private List<InputEvent> previous = new List<InputEvent>();

		private bool active;

		private bool initialized;

		private bool keepOpen;

		/// <summary>
		/// A show request made before Initialize registered the screens; Initialize carries it out.
		/// </summary>
		private InputEvent pending = InputEvent.None;

		private object pendingData;

		protected ScreenContext(Core.DeviceProfile host, GuiManager gui, bool keepOpen)
		{
			this.host = host;
			this.gui = gui;
			this.keepOpen = keepOpen;
			if (gui != null)
				gui.AddContext(this);
		}

		#region Slots

		/// <summary>
		/// Register the screens; run once by the GUI's Initialize.
		/// </summary>
		public virtual bool InitializeScreens() { return true; }

		public virtual void OnUpdate() { }

		public virtual void OnScreenEntered(InputEvent id) { }

		public virtual void OnActivated() { }

		public virtual void OnScreenLeft(InputEvent id) { }

		public virtual void OnDraw() { }

		#endregion

		/// <summary>
		/// The GUI the screens of this context build with.
		/// </summary>
		public GuiManager C() { return gui; }

		public GuiManager GetHost() { return C(); }
		public GuiManager GetSession() { return C(); }
		public GuiManager GetScreenData() { return C(); }
		public GuiManager GetManager() { return C(); }
		public GuiManager GetContext() { return C(); }
		public GuiManager GetParent() { return C(); }
		public GuiManager GetGuiManager() { return C(); }
		public GuiManager GetDisplay() { return C(); }
		public GuiManager GetDevice() { return C(); }
		public GuiManager GetConfig() { return C(); }


		/// <summary>
		/// Run InitializeScreens once.
		/// </summary>
		public bool Initialize()
		{
			if (initialized)
				return true;
			initialized = true;
			bool result = InitializeScreens();
			if (pending.IsValid())
				A(pending, pendingData);
			pending = InputEvent.None;
			return result;
		}

		/// <summary>
		/// Register a screen under an id: bind it to this context and let it build its workspace.
		/// </summary>
		public bool A(InputEvent id, ScreenBase screen)
		{
			if (screen == null || !id.IsValid())
			{
				Log.Error(StringTable.Text29());
				return false;
			}
			if (screens.ContainsKey(id))
			{
				Log.Error(StringTable.Text29() + id.ToString());
				return false;
			}
			screens[id] = screen;
			order.Add(id);
			screen.Id = id;
			screen.A(this);
			return gui == null || gui.BuildScreen(screen);
		}

		public bool RegisterScreen(InputEvent id, ScreenBase screen) { return A(id, screen); }
		public bool Register(InputEvent id, ScreenBase screen) { return A(id, screen); }
		public bool Attach(InputEvent id, ScreenBase screen) { return A(id, screen); }
		public bool Dispatch(InputEvent id, ScreenBase screen) { return A(id, screen); }
		public bool Run(InputEvent id, ScreenBase screen) { return A(id, screen); }
		public bool Bind(InputEvent id, ScreenBase screen) { return A(id, screen); }
		public bool AttachScreen(InputEvent id, ScreenBase screen) { return A(id, screen); }
		public bool HandleInput(InputEvent id, ScreenBase screen) { return A(id, screen); }
		public bool Render(InputEvent id, ScreenBase screen) { return A(id, screen); }
		public bool DispatchInput(InputEvent id, ScreenBase screen) { return A(id, screen); }
		public bool BindScreen(InputEvent id, ScreenBase screen) { return A(id, screen); }
		public bool Navigate(InputEvent id, ScreenBase screen) { return A(id, screen); }

		/// <summary>
		/// Show the screen registered under id, handing it data (through the GUI, so the screen
		/// of another context closes); before Initialize, the last request waits for it.
		/// </summary>
		public bool A(InputEvent id, object data)
		{
			if (!initialized)
			{
				pending = id;
				pendingData = data;
				return true;
			}
			if (gui != null)
				return gui.ShowScreen(id, data);
			return Show(id, data);
		}

		public bool ShowScreen(InputEvent id, object data) { return A(id, data); }

		public ScreenBase GetScreen(InputEvent id)
		{
			ScreenBase screen;
			return screens.TryGetValue(id, out screen) ? screen : null;
		}

		public bool HasScreen(InputEvent id) { return screens.ContainsKey(id); }

		/// <summary>
		/// Whether the screen shows or was shown before the one that shows (Back returns to it).
		/// </summary>
		public bool IsStacked(InputEvent id) { return id.IsValid() && (id == current || previous.Contains(id)); }

		/// <summary>
		/// The id of the screen that shows, or None.
		/// </summary>
		public InputEvent GetCurrentScreen() { return current; }

		public InputEvent GetActiveScreen() { return current; }
		public InputEvent CurrentKey() { return current; }
		public InputEvent GetCurrentState() { return current; }

		/// <summary>
		/// Show the screen registered under id with a number as its data.
		/// </summary>
		public bool SetState(InputEvent id, int value) { return A(id, (object)value); }
		public InputEvent GetCurrentId() { return current; }
		public bool HasCurrent() { return current.IsValid(); }
		public bool HasKey(InputEvent id) { return screens.ContainsKey(id); }

		/// <summary>
		/// Whether the context has a screen showing (its GUI is open on it).
		/// </summary>
		public bool h() { return IsActive(); }

		public ScreenBase GetCurrent() { return GetScreen(current); }

		public bool IsActive() { return active && current.IsValid(); }

		/// <summary>
		/// Show the screen registered under id, handing it data; the one showing before leaves.
		/// </summary>
		public bool Show(InputEvent id, object data)
		{
			ScreenBase screen = GetScreen(id);
			if (screen == null)
				return false;
			if (current.IsValid() && current != id)
				Leave();
			// Showing a screen left before goes back to it: the ones left since drop off.
			if (previous.Contains(id))
				previous.RemoveRange(previous.IndexOf(id), previous.Count - previous.IndexOf(id));
			bool entering = current != id;
			current = id;
			if (!active)
			{
				previous.Clear();
				active = true;
				OnActivated();
			}
			if (entering)
				OnScreenEntered(id);
			screen.A(data);
			if (gui != null)
				gui.ActivateScreen(screen);
			return true;
		}


		/// <summary>
		/// The screen that shows leaves; the context is inactive until the next Show.
		/// </summary>
		public void Leave()
		{
			if (!current.IsValid())
				return;
			InputEvent left = current;
			ScreenBase screen = GetScreen(left);
			previous.Add(left);
			current = InputEvent.None;
			if (gui != null && screen != null)
				gui.DeactivateScreen(screen);
			OnScreenLeft(left);
		}

		/// <summary>
		/// Close the screen that shows, and go inactive.
		/// </summary>
		public void Close()
		{
			Leave();
			active = false;
		}

		/// <summary>
		/// Show the screen shown before the current one.
		/// </summary>
		public bool Navigate()
		{
			if (previous.Count == 0)
				return false;
			return Show(previous[previous.Count - 1], null);
		}

		/// <summary>
		/// Rebuild every screen (after a layout change) and show the current one again.
		/// </summary>
		public void Reopen()
		{
			InputEvent showing = current;
			foreach (InputEvent id in order)
			{
				ScreenBase screen = screens[id];
				screen.A();
				if (gui != null)
					gui.BuildScreen(screen);
			}
			current = InputEvent.None;
			if (showing.IsValid())
				Show(showing, null);
		}

		/// <summary>
		/// Close the screen that shows and forget the history.
		/// </summary>
		public void Reset()
		{
			Close();
			previous.Clear();
		}

		/// <summary>
		/// Show the first registered screen (the menus of the user).
		/// </summary>
		public bool ShowUserMenus()
		{
			if (order.Count == 0)
				return false;
			return Show(order[0], null);
		}

		/// <summary>
		/// The per-frame step of the GUI, the context and the screen that shows.
		/// </summary>
		public bool Update()
		{
			if (gui != null)
				gui.Update();
			OnUpdate();
			ScreenBase screen = GetCurrent();
			if (screen != null)
				screen.a();
			return IsActive();
		}

		/// <summary>
		/// Hand a draw layer to the screen that shows.
		/// </summary>
		public void DrawLayer(Message layer)
		{
			if (layer == Message.Foreground)
				OnDraw();
			ScreenBase screen = GetCurrent();
			if (screen != null)
				screen.A(layer);
		}
	}
}
