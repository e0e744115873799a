/*
 * Builds the game menu page. The bind sets a version subtitle and edition title, hides unused
 * buttons and panels, and builds a multi-line info message whose blocks depend on the device
 * profile. It then stretches the frame and fits the message inside it. Widget events close the
 * active menu, open help or info dialogs, show the settings screen or show the update prompt. The
 * updating flag handles the nested bind that happens when the game is not in the Playing state.
 * updatePromptShown limits the automatic update prompt to one per instance, and helpText lives
 * only while the help dialog is open.
 */
using App.Screens;
using App.Screens2;
using App.Sessions;
using App.Toolkit;
using Core;
using Resources;
using DeviceProfile = App.Toolkit.DeviceProfile;

namespace App.Options
{
	public class GameMenuScreen : DesktopScreen
	{
		/// <summary>
		/// Source of the game state, the settings with their update info, and the screen manager;
		/// every handler reads through it.
		/// </summary>
		private GameController game;
		/// <summary>
		/// True while a bind is running; a nested bind entered with it set skips the state check
		/// and the invalidate and goes straight to filling the widgets.
		/// </summary>
		private bool updating;
		/// <summary>
		/// Info message text, rebuilt from scratch on each bind that finds a Message widget.
		/// </summary>
		private string infoText;
		/// <summary>
		/// Help dialog text, built by ShowHelpDialog and dropped by OnHelpClosed when the dialog
		/// closes.
		/// </summary>
		private string helpText;
		/// <summary>
		/// Limits the automatic update prompt in the bind to one per screen instance; clicking the
		/// subtitle can still open it at any time.
		/// </summary>
		private bool updatePromptShown = false;
		public GameMenuScreen(GameController _game, ScreenContext _gameScene): base(_gameScene)
		{
			this.game = _game;
			this.updating = false;
			this.infoText = null;
			this.helpText = null;
		}
		public override void A(Message _menu)
		{
		}
		/// <summary>
		/// Apart from the early exit, the steps run in a fixed order: subtitle and version status,
		/// caption and title, hidden buttons, info message, frame stretch, message inset, then the
		/// update highlight. Later steps read bounds that earlier steps set.
		/// </summary>
		public override void A(object _data)
		{
			if (!this.updating)
			{
				this.updating = true;
				// Outside the Playing state the bind shows the two table screens and returns
				// early. Showing GameMenuScreenId binds this same screen again, and that nested bind
				// clears updating at its end.
				if (this.game.GetGameState() != GameController.GameState.Playing)
				{
					Gui.ShowScreen(TableScreen.SettingsScreenId, null);
					Gui.ShowScreen(TableScreen.GameMenuScreenId, null);
					return;
				}
				// Reached only on an outer bind while Playing; a nested bind skips it.
				Subtitle.GetOwner().Invalidate(true, true);
			}
			// A missing phrase gives an empty prefix, so the subtitle still shows the separator
			// and the formatted version.
			Subtitle.SetText((LanguageManager.GetPhraseAlias(StringTable.Text520())?.ToString() ?? "") + StringTable.Text26() + CursorTools.FormatVersion(7.84f));
			// Settings are applied on every bind, nested or not, before ShowVersionStatus is given
			// their update info.
			this.game.GetSettings(false).Apply();
			UpdateChecker.ShowVersionStatus(Subtitle, 7.84f, this.game.GetSettings(false).UpdateInfo);
			if (this.Caption != null)
			{
				this.Caption.SetText(StringTable.GetString5485());
			}
			this.Title.SetText(AppConstants.GetEdition());
			if (this.ButtonA != null)
			{
				this.ButtonA.Hide();
			}
			if (this.ButtonB != null)
			{
				this.ButtonB.Hide();
			}
			if (this.CloseButton != null)
			{
				this.CloseButton.Hide();
			}
			if (this.Message != null)
			{
				this.infoText = null;
				this.Message.SetLineStyle(1, Engine.Colour.FernGreen.Darken(0.8f).WithAlpha(0.3f), 0.8f, 0.8f);
				this.Message.SetLineStyle(2, (Engine.ColourRGBA)Engine.Colour.White, 1.0f, 1.0f);
				this.Message.SetLineStyle(3, (Engine.ColourRGBA)Engine.Colour.LightGoldenrodYellow.Lighten(0.2f), 0.8f, 0.8f);
				// The message is a common opening, then extra blocks for default mode or, failing
				// that, for an explicit tablet, then a common closing. With neither profile no
				// extra block is added. Text507 is appended after each block.
				this.infoText = StringTable.Text29();
				this.infoText += StringTable.GetString6603();
				this.infoText += StringTable.GetString6604();
				this.infoText += StringTable.GetString6605();
				this.infoText += StringTable.Text507();
				if (DeviceProfile.IsDefaultMode())
				{
					this.infoText += StringTable.GetString6606();
					this.infoText += StringTable.GetString6607();
					this.infoText += StringTable.Text507();
					this.infoText += StringTable.GetString6608();
					this.infoText += StringTable.GetString6609();
					this.infoText += StringTable.Text507();
					this.infoText += StringTable.GetString6610();
					this.infoText += StringTable.GetString6611();
					this.infoText += StringTable.GetString6612();
					this.infoText += StringTable.Text507();
				}
				else if (DeviceProfile.IsTabletExplicit())
				{
					this.infoText += StringTable.GetString6613();
					this.infoText += StringTable.GetString6614();
					this.infoText += StringTable.GetString6615();
					this.infoText += StringTable.Text507();
				}
				this.infoText += StringTable.GetString6616();
				this.infoText += StringTable.GetString6617();
				this.infoText += StringTable.GetString6618();
				this.infoText += StringTable.Text507();
				this.infoText += StringTable.GetString6619();
				this.infoText += StringTable.GetString6620();
				this.infoText += StringTable.GetString6621();
				this.Message.SetText(this.infoText);
				this.Message.SetLineSpacing(1.5f);
			}
			if (this.Body != null)
			{
				if (this.Body != null)
				{
					this.Body.Hide();
				}
				if (this.Highlight != null)
				{
					this.Highlight.Hide();
				}
				if (this.Footer != null)
				{
					this.Footer.Hide();
				}
				if (this.Badge != null)
				{
					this.Badge.Hide();
				}
				// Stretches the frame down to the bottom edge of Body. For example, frame Y 100
				// with body Y 250 and H 50 gives H = 250 + 50 - 100 = 200, so both end at 300.
				if (!this.Body.IsVisible() && this.Frame != null && this.Message != null)
				{
					Engine.Dimension d = this.Frame.GetBounds();
					Engine.Dimension e = this.Body.GetBounds();
					d.H = (e.Y + e.H - d.Y);
					this.Frame.SetBounds(ref d);
				}
			}
			if (this.Frame != null && this.Message != null)
			{
				// Insets the message by 2 on the left and right and by 4 at the top and bottom: a
				// frame of (10, 20, 200, 100) gives (12, 24, 196, 92). This runs after the
				// stretch, so the message follows the new frame height.
				Engine.Dimension l = this.Frame.GetBounds();
				l.X += 2.0f;
				l.W -= 4.0f;
				l.Y += 4.0f;
				l.H -= 8.0f;
				this.Message.SetBounds(ref l);
			}
			if (UpdateChecker.IsSupported())
			{
				// A null update info counts as no update available.
				if (this.game.GetSettings(false).UpdateInfo?.UpdateAvailable ?? false)
				{
					Subtitle.SetTextColour(Gui.GetTheme().GetColour(Styles.ColourId.Highlight));
					if (!this.updatePromptShown)
					{
						// The flag keeps later binds from opening the prompt again.
						this.OpenGameSettings();
						this.updatePromptShown = true;
					}
				}
			}
			// Cleared on paths that reach the end; the nested bind clears it before the early return.
			this.updating = false;
		}
		/// <summary>
		/// Drives the update indicator on the subtitle with the current update info; does nothing
		/// where update checking is unsupported.
		/// </summary>
		public override void a()
		{
			if (UpdateChecker.IsSupported())
			{
				UpdateChecker.AnimateIndicator(this.CurrentDevice, this.Subtitle, this.game.GetSettings(false).UpdateInfo);
			}
		}
		/// <summary>
		/// Returns true for every source it recognises and false otherwise, so the caller can pass
		/// unhandled events on.
		/// </summary>
		public override bool A(Widget _source, Widget.PendingRequest _event)
		{
			// Any widget inside MainPanel counts as the page's close control.
			if (this.MainPanel != null && this.MainPanel.Contains(_source))
			{
				// Outside the Playing state the page's close button opens the settings screen instead
				// of closing the menu.
				if (this.game.GetGameState() != GameController.GameState.Playing)
				{
					Gui.ShowScreen(TableScreen.SettingsScreenId, null);
					return true;
				}
				// While Playing, closes whichever menu is currently active rather than this screen
				// by reference.
				this.game.GetScreenManager(false).GetActiveMenu().Close();
			}
			else if (_source == this.ButtonC)
			{
				this.ShowHelpDialog();
			}
			else if (_source == this.ButtonD)
			{
				this.ShowInfoDialog();
			}
			else if (_source == this.ButtonF)
			{
				// ButtonF shows a fixed informational message with a single OK button.
				MessageDialog.Show(this.CurrentDevice, this.Gui, null, StringTable.GetString6622(), MessageDialog.ButtonSet.Ok, MessageDialog.IconKind.Info);
			}
			else if (_source == this.ButtonE)
			{
				((ScreenContext)this.game.GetScreenManager(false)).ShowScreen(MenuIds.Settings, null);
			}
			else if (_source == this.Subtitle && UpdateChecker.IsSupported())
			{
				// Clicking the subtitle opens the update prompt, which OpenGameSettings shows only
				// when an update is available.
				this.OpenGameSettings();
			}
			else
			{
				return false;
			}
			return true;
		}
		/// <summary>
		/// Fixed informational message with one OK button; ButtonD routes here.
		/// </summary>
		public void ShowInfoDialog()
		{
			MessageDialog.Show(this.CurrentDevice, this.Gui, null, StringTable.GetString6623(), MessageDialog.ButtonSet.Ok, MessageDialog.IconKind.Info);
		}
		/// <summary>
		/// Builds the help text from fixed strings plus sections chosen by device profile, then
		/// shows it in a dialog whose size depends on the profile. Text1188 is appended after each
		/// section.
		/// </summary>
		public void ShowHelpDialog()
		{
			this.helpText = StringTable.Text29();
			if (AppConstants.BuildCode != 7840)
			{
				Log.Halt(null);
			}
			this.helpText += StringTable.GetString6624();
			// Default-mode devices get extra lines in several sections, and phone-family or
			// explicit phone and tablet devices get their own lines further on.
			if (DeviceProfile.IsDefaultMode())
			{
				this.helpText += StringTable.GetString6625();
			}
			this.helpText += StringTable.Text1188();
			this.helpText += StringTable.GetString6626();
			if (DeviceProfile.IsDefaultMode())
			{
				this.helpText += StringTable.GetString6627();
			}
			this.helpText += StringTable.GetString6628();
			this.helpText += StringTable.GetString6629();
			this.helpText += StringTable.Text1188();
			this.helpText += StringTable.GetString6630();
			this.helpText += StringTable.GetString6631();
			this.helpText += StringTable.GetString6632();
			this.helpText += StringTable.GetString6633();
			this.helpText += StringTable.Text1188();
			this.helpText += StringTable.GetString6634();
			this.helpText += StringTable.GetString6635();
			this.helpText += StringTable.GetString6636();
			this.helpText += StringTable.GetString6637();
			this.helpText += StringTable.Text1188();
			this.helpText += StringTable.GetString6638();
			this.helpText += StringTable.GetString6639();
			if (DeviceProfile.IsPhoneFamily())
			{
				this.helpText += StringTable.GetString6640();
			}
			this.helpText += StringTable.Text1188();
			if (DeviceProfile.IsDefaultMode())
			{
				this.helpText += StringTable.GetString6641();
				this.helpText += StringTable.GetString6640();
				this.helpText += StringTable.Text1188();
			}
			if (DeviceProfile.IsDefaultMode())
			{
				this.helpText += StringTable.GetString6642();
				if (DeviceProfile.IsDefaultMode())
				{
					this.helpText += StringTable.GetString6643();
					this.helpText += StringTable.GetString6644();
				}
				this.helpText += StringTable.Text1188();
			}
			this.helpText += StringTable.GetString6645();
			this.helpText += StringTable.GetString6646();
			if (DeviceProfile.IsPhoneFamily())
			{
				this.helpText += StringTable.GetString6647();
			}
			if (DeviceProfile.IsTabletExplicit())
			{
				this.helpText += StringTable.GetString6648();
			}
			this.helpText += StringTable.Text1188();
			this.helpText += StringTable.GetString6649();
			if (DeviceProfile.IsPhoneExplicit())
			{
				this.helpText += StringTable.GetString6650();
			}
			this.helpText += StringTable.GetString6651();
			this.helpText += StringTable.Text1188();
			this.helpText += StringTable.GetString6652();
			this.helpText += StringTable.GetString6650();
			this.helpText += StringTable.GetString6651();
			this.helpText += StringTable.Text1188();
			this.helpText += StringTable.GetString6653();
			this.helpText += StringTable.GetString6654();
			this.helpText += StringTable.Text1188();
			this.helpText += StringTable.GetString6655();
			this.helpText += StringTable.GetString6656();
			this.helpText += StringTable.GetString6657();
			this.helpText += StringTable.Text1188();
			this.helpText += StringTable.GetString6658();
			this.helpText += StringTable.GetString6659();
			this.helpText += StringTable.Text1188();
			this.helpText += StringTable.GetString6660();
			this.helpText += StringTable.GetString6661();
			this.helpText += StringTable.GetString6662();
			this.helpText += StringTable.GetString6663();
			this.helpText += StringTable.GetString6664();
			this.helpText += StringTable.GetString6665();
			this.helpText += StringTable.GetString6666();
			this.helpText += StringTable.Text1188();
			// One extra line is added only when the current screen is not the game menu screen
			// itself.
			if (((ScreenContext)this.game.GetScreenManager(false)).GetCurrentId() != TableScreen.GameMenuScreenId)
			{
				this.helpText += StringTable.GetString6667();
			}
			float _wd, _hd;
			// Explicit phones get a 580 by 400 dialog; all other devices get 500 by 300.
			if (DeviceProfile.IsPhoneExplicit())
			{
				_wd = 580.0f;
				_hd = 400.0f;
			}
			else
			{
				_wd = 500.0f;
				_hd = 300.0f;
			}
			// OnHelpClosed is the close callback, so the text is released when the dialog goes.
			Gui.ShowDialog(null, null, this.helpText, StringTable.GetString4288(), _wd, _hd, 1, 0, false, this.OnHelpClosed);
			// Line styles go onto whichever dialog is active right after showing; if none is
			// active, no styles are set.
			Icon _form = Gui.GetActiveDialog();
			if (_form != null)
			{
				_form.SetLineStyle(1, (Engine.ColourRGBA)Engine.Colour.White, 0.8f, 0.72f);
				_form.SetLineStyle(2, (Engine.ColourRGBA)Engine.Colour.White, 0.64f, 0.8f);
				_form.SetLineStyle(3, (Engine.ColourRGBA)Engine.Colour.RedA, 0.72f, 0.72f);
				_form.SetLineStyle(4, (Engine.ColourRGBA)Engine.Colour.White, 0.64f, 0.72f);
			}
		}
		/// <summary>
		/// Releases the help text; the dialog result is not used.
		/// </summary>
		public void OnHelpClosed(GuiManager.PromptResult _message)
		{
			this.helpText = null;
		}
		/// <summary>
		/// Shows the update prompt and nothing else, and only when update checking is supported and
		/// the settings report an available update. An unsupported platform calls Log.Fail and
		/// returns; a null update info or no available update returns quietly.
		/// </summary>
		public void OpenGameSettings()
		{
			if (!UpdateChecker.IsSupported())
			{
				Log.Fail(null);
				return;
			}
			if (this.game.GetSettings(false).UpdateInfo == null || !this.game.GetSettings(false).UpdateInfo.UpdateAvailable)
			{
				return;
			}
			UpdateChecker.ShowUpdatePrompt(this.CurrentDevice, this.Gui, this.game.GetSettings(false).UpdateInfo);
		}
	}
}
