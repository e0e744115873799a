using System.Collections.Generic;
using App.Screens2;
using App.Sessions;
using Core;
using Microsoft.Xna.Framework;
using Resources;

namespace App.Toolkit
{
	/// <summary>
	/// The names the screens and the game call the GUI's members under, and the GUI's layout
	/// presets, theme and style.
	/// </summary>
	public partial class GuiManager
	{
		/// <summary>
		/// Layout metrics per device layout, set by the data loader.
		/// </summary>
		public class LayoutPreset
		{
			public float Value5880;
			public Vector2 Value5882;
			public float Value5885;
			public float Value5886;
			public float Value5887;
			public float Value5888;
			public Vector2 Value5893;
			public float Value5894;
			public float Value5895;
			public float Value5896;
			public float Value5898;
			public float Value5899;
			public float Value5900;
			public float Value5901;
			public float Value5902;
			public float Value5903;
			public float Value5904;
			public float Value5905;
			public float Value5906;
			public float Value5907;
			public float Value5908;
			public float Value5911;
			public float Value5912;
			public float Value5913;
			public float Value5914;
			public float Value5915;
			public float Value5916;
			public float Value5917;
			public float Value5943;
			public float Value5944;
			public float Value5945;
			public float Value5946;
		}

		public class LayoutSettings
		{
			public bool Enabled;

			public int ActivePreset;

			public LayoutPreset[] Presets = new LayoutPreset[] { new LayoutPreset(), new LayoutPreset(), new LayoutPreset(), new LayoutPreset(), new LayoutPreset() };
		}

		public class FontSettings
		{
			public float OutlineScale = 1f;

			public float ShadowScale = 1f;
		}

		public class ThemeSettings
		{
			public List<FontSettings> Fonts = new List<FontSettings> { new FontSettings() };

			public Dictionary<Styles.ColourId, Engine.ColourRGBA> Colours = new Dictionary<Styles.ColourId, Engine.ColourRGBA>();

			public Engine.ColourRGBA GetColour(Styles.ColourId id)
			{
				Engine.ColourRGBA colour;
				return Colours.TryGetValue(id, out colour) ? colour : new Engine.ColourRGBA(1f, 1f, 1f, 1f);
			}
		}

		/// <summary>
		/// Clipping of the GUI's drawing.
		/// </summary>
		public class GuiStyle
		{
			public bool UseClip;

			public Engine.Dimension ClipRect;
		}

		public class OverlayState
		{
			private GuiManager gui;

			public OverlayState(GuiManager gui) { this.gui = gui; }

			public bool IsActive() { return gui.HasPrompt(); }
		}

		public LayoutSettings Layout = new LayoutSettings();

		public ThemeSettings Theme = new ThemeSettings();

		private GuiStyle style = new GuiStyle();

		private bool inputEnabled = true;

		private string header;

		private string[] buttons;

		public GuiStyle GetStyle() { return style; }

		/// <summary>
		/// Clipping of what the GUI draws next.
		/// </summary>
		public class GuiCanvas
		{
			private GuiManager gui;

			public GuiCanvas(GuiManager gui) { this.gui = gui; }

			public void SetClip(Engine.Dimension area)
			{
				if (gui.vP == null || gui.vP.GraphicsDevice == null)
					return;
				Engine.Dimension screen = gui.ToScreen(area);
				gui.vP.GraphicsDevice.ScissorRectangle = new Rectangle((int)screen.X, (int)screen.Y, (int)screen.W, (int)screen.H);
			}
		}

		public GuiCanvas Canvas { get { return new GuiCanvas(this); } }

		public ThemeSettings GetTheme() { return Theme; }

		public ViewFactory Root { get { return views; } }

		public ViewFactory GetDesktop() { return views; }

		public Core.DeviceProfile Device { get { return vP; } }

		public OverlayState Overlay { get { return new OverlayState(this); } }

		public Engine.ISize GetSize() { return Scaler != null ? Scaler.GetTargetSize() : new Engine.ISize(640, 480); }

		#region Screens

		public bool O() { return IsOpen(); }
		public bool IsActive() { return IsOpen(); }
		public bool IsMenuOpen() { return IsOpen(); }
		public InputEvent I() { return GetCurrentScreen(); }
		public InputEvent GetCurrentPanel() { return GetCurrentScreen(); }
		public InputEvent GetCurrentAction() { return GetCurrentScreen(); }
		public InputEvent CurrentAction() { return GetCurrentScreen(); }

		public bool A(InputEvent id, object data) { return ShowScreen(id, data); }
		public bool A(InputEvent id) { return ShowScreen(id, null); }
		public bool SwitchPanel(InputEvent id, object data) { return ShowScreen(id, data); }
		public bool Open(InputEvent id, object data) { return ShowScreen(id, data); }
		public bool OpenPanel(InputEvent id, object data) { return ShowScreen(id, data); }

		/// <summary>
		/// Show a screen unless it already shows; true if it shows now.
		/// </summary>
		public bool A(InputEvent id, bool reopen)
		{
			if (!reopen && GetCurrentScreen() == id)
				return true;
			return ShowScreen(id, null);
		}

		/// <summary>
		/// Back: the screen shown before, or close when there is none.
		/// </summary>
		public void GoBack()
		{
			if (activeContext == null)
				return;
			if (!activeContext.Navigate())
				CloseScreen();
		}

		public void A() { GoBack(); }
		public void ClosePanel(int index) { CloseScreen(); }
		public void Close() { GoBack(); }
		public void Deactivate() { CloseAll(); }

		public void Activate(bool show)
		{
			if (show && activeContext != null && !activeContext.IsActive())
				activeContext.ShowUserMenus();
		}

		public void Refresh()
		{
			if (TopWorkspace != null)
				TopWorkspace.RefreshAll();
		}

		public void Rebuild() { Relayout(); }

		public void ApplyLanguage() { Relayout(); }

		public void Prepare(bool rebuild) { BeginPrompt(); }

		public void SetInputEnabled(bool value)
		{
			inputEnabled = value;
			foreach (Workspace workspace in views.Workspaces)
			{
				if (value)
					workspace.EnableInput();
				else
					workspace.DisableInput();
			}
		}

		public bool IsInputEnabled() { return inputEnabled; }

		/// <summary>
		/// A prompt or an open screen takes the input.
		/// </summary>
		public bool IsBlocking() { return HasPrompt() || IsOpen(); }

		/// <summary>
		/// A screen was closed during this frame.
		/// </summary>
		public bool IsClosing() { return closing; }

		/// <summary>
		/// Close toasts that are still showing; true if there was one.
		/// </summary>
		public bool FinishAnimation()
		{
			bool closed = false;
			for (int n = prompts.Count - 1; n >= 0; n--)
			{
				if (prompts[n].Timeout > 0d)
				{
					prompts.RemoveAt(n);
					closed = true;
				}
			}
			return closed;
		}

		/// <summary>
		/// Pad sticks: the left stick moves the focus like the direction keys.
		/// </summary>
		public void UpdateNavigation(Vector2 left, Vector2 right, bool connected)
		{
			if (!connected)
				return;
			if (left.X < -0.5f || left.X > 0.5f)
				HandlePointerEvent(new PointerEvent(left.X < 0f ? PointerAction.DragStart : PointerAction.Drag, true));
			else if (left.Y < -0.5f || left.Y > 0.5f)
				HandlePointerEvent(new PointerEvent(left.Y > 0f ? PointerAction.Hover : PointerAction.Leave, true));
		}

		#endregion

		#region Menu sound

		private MusicPlayer menuSound;

		/// <summary>
		/// Play the menu sound at a volume (looping when asked).
		/// </summary>
		public void PlaySound(MusicPlayer sound, float volume, bool loop)
		{
			if (sound == null)
				return;
			menuSound = sound;
			sound.SetVolume(volume);
			if (!sound.IsPlaying())
				sound.Play(loop);
		}

		public bool IsPlaying() { return menuSound != null && menuSound.IsPlaying(); }

		public bool G() { return IsPlaying(); }

		public void Stop()
		{
			if (menuSound != null)
				menuSound.Stop();
		}

		public void g() { Stop(); }

		public void a(float volume)
		{
			if (menuSound != null)
				menuSound.SetVolume(volume);
		}

		#endregion

		/// <summary>
		/// The context whose screen shows (or null).
		/// </summary>
		public ScreenContext H() { return activeContext; }

		#region Prompts

		/// <summary>
		/// A dialog: title, subtitle, text and button name, size, kind and buttons, and the handler
		/// its result goes to.
		/// </summary>
		public void ShowDialog(string title, string subtitle, string text, string button, float width, float height, int kind, sbyte buttons, bool both, ResultHandler handler)
		{
			Prompt prompt = OpenPrompt(title, subtitle != null ? subtitle + StringTable.Text26() + text : text, handler, buttons != 0, both);
			prompt.Width = width;
			prompt.Height = height;
		}

		public void A(string title, string subtitle, string text, string button, float width, float height, int kind, sbyte buttons, bool both, ResultHandler handler) { ShowDialog(title, subtitle, text, button, width, height, kind, buttons, both, handler); }

		/// <summary>
		/// The widget the top prompt's text is laid out in (its line styles), or null.
		/// </summary>
		public Icon GetActiveDialog()
		{
			Prompt prompt = GetPrompt();
			if (prompt == null)
				return null;
			if (prompt.Form == null)
				prompt.Form = new Icon(null, null, null, 0f, 0f, prompt.Width, prompt.Height);
			return prompt.Form;
		}

		public Icon af() { return GetActiveDialog(); }

		/// <summary>
		/// Size of the next prompt (width, height) and of its buttons.
		/// </summary>
		public void A(float width, float height, float buttonWidth)
		{
			promptWidth = width;
			promptHeight = height;
		}

		/// <summary>
		/// Opacity of the next prompt's backdrop (null: the default).
		/// </summary>
		public void A(float? fade) { promptFade = fade ?? 0.5f; }

		public void SetPromptFade(float? fade) { A(fade); }

		public void aI() { BeginPrompt(); }

		public void aJ() { EndPrompt(); }

		public void C(string title, string text, ResultHandler handler) { ShowQuestion(title, text, handler); }

		public void ShowError(string text) { ShowPrompt(null, text, null); }
		public void ShowInfo(TextSetting text) { ShowMessage(null, text); }
		public void ShowText(string text) { ShowPrompt(null, text, null); }
		public void ShowNotice(string text) { ShowToast(text, 3d); }
		public void ShowMessage(TextSetting text) { ShowMessage(null, text); }
		public void ShowMessage(string text) { ShowPrompt(null, text, null); }
		public void ShowInfo(string title, string text) { ShowPrompt(title, text, null); }
		public void ShowTitle(string title, string text) { SetHeader(title, text); }

		/// <summary>
		/// Keyboard entry for the next text prompt: its filter and caret mode.
		/// </summary>
		public void A(Widget.InputFilter filter, bool fallback) { A(filter, fallback, false); }

		/// <summary>
		/// The progress (0 to 1) shown in the top prompt.
		/// </summary>
		public void A(double progress)
		{
			Prompt prompt = GetPrompt();
			if (prompt == null)
				prompt = OpenPrompt(null, null, null, false, false);
			prompt.Progress = progress;
		}
		public void ShowMessage(string title, string text, double seconds, bool wait) { ShowToast(title != null ? title + StringTable.Text26() + text : text, seconds); }
		public void ShowMessage(TextSetting title, TextSetting text, double seconds, bool wait) { ShowMessage(title != null ? title.Value() : null, text != null ? text.Value() : null, seconds, wait); }
		public void ShowToast(TextSetting title, TextSetting text, double seconds, bool wait) { ShowMessage(title, text, seconds, wait); }
		public void A(TextSetting text) { ShowMessage(null, text); }
		public void A(TextSetting title, TextSetting text) { ShowMessage(title, text); }
		public void A(string first, string second) { SetButtons(first, second); }
		public void C(string title, string text) { ShowPrompt(title, text, null); }
		public void a(string title, string text) { ShowPrompt(title, text, null); }
		public void a(string first, string second, string third) { SetButtons(first, second, third); }
		public void B(string title, string text, ResultHandler handler) { ShowQuestion(title, text, handler); }
		public void b(string title, string text, ResultHandler handler) { ShowQuestion(title, text, handler); }
		public void b(string title, string text) { ShowPrompt(title, text, null); }
		public void b(string text) { ShowPrompt(null, text, null); }
		public void AskQuestion(string title, string text, ResultHandler handler) { ShowQuestion(title, text, handler); }
		public void Ask(string title, string text, ResultHandler handler) { ShowQuestion(title, text, handler); }

		/// <summary>
		/// A toast for some seconds.
		/// </summary>
		public void A(string text, double seconds, bool wait) { ShowToast(text, seconds); }
		public void A(object title, string text, double seconds, bool wait) { ShowMessage(title is TextSetting ? ((TextSetting)title).Value() : (string)title, text, seconds, wait); }

		/// <summary>
		/// A status line (a toast until replaced).
		/// </summary>
		public void SetStatus(string title, TextSetting text) { ShowMessage(title, text != null ? text.Value() : null, 2d, false); }
		public void SetStatus(string title, string text) { ShowMessage(title, text, 2d, false); }
		public void B(string text) { ShowToast(text, 2d); }
		public void ShowStatus(string title, string text) { SetStatus(title, text); }

		/// <summary>
		/// A prompt with a text field bound to a string holder.
		/// </summary>
		public void ShowInput(string title, string text, Engine.StringHolder input, ResultHandler handler, int? maxLength, TextValidator validator, Widget.InputFilter? filter, int? mode) { A(title, text, input, handler, maxLength, validator, filter, mode); }

		/// <summary>
		/// Close the progress toast.
		/// </summary>
		public void HideProgress()
		{
			for (int n = prompts.Count - 1; n >= 0; n--)
			{
				if (prompts[n].Progress.HasValue)
					prompts.RemoveAt(n);
			}
		}

		/// <summary>
		/// Close the top dialog; a toast closes by itself (the router closes the dialog right after its toast).
		/// </summary>
		public void CloseDialog() { if (GetPrompt() != null && GetPrompt().Timeout <= 0d) ClosePrompt(PromptResult.Cancel); }

		public bool IsPromptOpen() { return HasPrompt(); }

		public bool IsBusy() { return HasPrompt() || IsTyping(); }

		public void ShowFailure(string title, string text) { ShowPrompt(title, text, null); }

		public void PreparePrompt() { BeginPrompt(); }

		public Icon GetPromptWindow() { return GetActiveDialog(); }

		public int GetLayoutIndex() { return (int)B(); }

		/// <summary>
		/// The display brightness: the overall factor of the table's display options (1 before
		/// they exist).
		/// </summary>
		public float GetBrightness()
		{
			foreach (ScreenContext context in contexts)
			{
				App.Screens.TableScreen table = context as App.Screens.TableScreen;
				if (table != null && table.MobileOptionsScreen != null)
					return table.MobileOptionsScreen.GetOverallBrightness();
			}
			return 1f;
		}

		/// <summary>
		/// Header and buttons of the next prompt, between BeginPrompt and EndPrompt.
		/// </summary>
		public void BeginPrompt() { header = null; buttons = null; }

		public void SetHeader(string text, string subtitle) { header = text; }

		public void SetButtons(params string[] names) { buttons = names; }

		public void EndPrompt()
		{
			Prompt prompt = GetPrompt();
			if (prompt != null && header != null)
				prompt.Title = header;
			if (prompt != null && buttons != null)
				prompt.HasCancel = buttons.Length > 1;
		}

		#endregion
	}
}
