/*
 * Binds the widgets of an options page to fields of the user options' Misc section and reapplies
 * the matching part of the game display when a widget changes. The bind picks widgets by device
 * profile: phone-family devices get menu, status bar and brightness rows plus a rebuilt row order,
 * other devices get the blend and battery meter rows, and all devices share the card and time
 * rows. Bind callbacks write widget values into Misc, while the event handler triggers each
 * refresh. Brightness percents become three factors on the screen that are multiplied into
 * background, card and table colours.
 */
using System.Collections.Generic;
using App.Screens;
using App.Screens2;
using App.Sessions;
using App.Toolkit;
using Core;
using Resources;
using DeviceProfile = App.Toolkit.DeviceProfile;

namespace App.Options
{
	public class MobileOptionsScreen : App.Screens.MobileOptionsScreenLayout
	{
		/// <summary>
		/// Asserted non-null in the constructor; every handler reaches the options and game parts
		/// through it.
		/// </summary>
		private GameController game;
		/// <summary>
		/// -1 means not yet captured. The first bind stores the battery show type of that moment
		/// and later binds keep it, so LayoutBattery can tell when the user moved away from type 5.
		/// </summary>
		private sbyte initialBatteryShowType;
		/// <summary>
		/// Brightness factors from 0.1 to 1.0, all 1.0 until ApplyBrightness runs. The card and
		/// background factors are relative to the overall one, as the getters below multiply them.
		/// </summary>
		private float overallBrightness;
		private float cardsBrightness;
		private float backgroundBrightness;
		/// <summary>
		/// Makes the hidden-menu notice appear once per screen instance.
		/// </summary>
		private bool menuHintShown;
		/// <summary>
		/// Earliest time the title bar tip may show again; MinValue lets the first tip show at
		/// once.
		/// </summary>
		private System.DateTime nextTitleBarTip = System.DateTime.MinValue;
		/// <summary>
		/// Makes the battery tip appear once per screen instance.
		/// </summary>
		private bool batteryTipShown = false;
		public override void a()
		{
		}
		public void Refresh() { a(); }
		public override void A(Message _message)
		{
		}
		public float B() { return GetOverallBrightness(); }
		public float GetOverallBrightness()
		{
			return this.overallBrightness;
		}
		/// <summary>
		/// Effective card brightness; overall 0.8 and cards 0.5 give 0.4.
		/// </summary>
		public float GetCardsBrightness()
		{
			return this.overallBrightness * this.cardsBrightness;
		}
		/// <summary>
		/// Effective background brightness; overall 0.8 and background 0.75 give 0.6.
		/// </summary>
		public float GetBackgroundBrightness()
		{
			return this.overallBrightness * this.backgroundBrightness;
		}
		public MobileOptionsScreen(GameController _game, GuiManager _gui, ScreenContext _gameScene): base(_gui, _gameScene)
		{
			this.game = _game;
			Log.Assert(this.game != null, StringTable.GetString3177());
			this.initialBatteryShowType = -1;
			this.overallBrightness = 1.0f;
			this.cardsBrightness = 1.0f;
			this.backgroundBrightness = 1.0f;
		}
		public override void A(object _data)
		{
			// On non-phone devices DesktopRow4Value is a two-choice toggle for HideMenuButton;
			// phone-family devices rebind the same widget further down to the three-choice
			// HideMenuMobile.
			if (!DeviceProfile.IsPhoneFamily())
			{
				this.DesktopRow4Value.SetChoices(2, StringTable.GetString6197());
				this.DesktopRow4Value.Bind(this.game.GetUserOptions(false).Misc.HideMenuButton, this.OnHideMenuButtonChanged);
			}
			// Captured on the first bind only, before any change the user makes on this page.
			if (this.initialBatteryShowType == -1)
			{
				this.initialBatteryShowType = this.game.GetUserOptions(false).Misc.BatteryShowType;
			}
			if (DeviceProfile.IsPhoneFamily())
			{
				// On phone-family devices the SharedItem04/05 row is hidden when shown. Wide
				// explicit tablets move rows 06 and DesktopRow4Value into the horizontal slots of
				// 07 and 08 and copy alignments to the paired widgets. Other devices close the gap
				// instead.
				if (this.SharedItem05 != null && this.SharedItem05.IsVisible())
				{
					this.SharedItem04.Hide();
					this.SharedItem05.Hide();
					if (DeviceProfile.IsTabletExplicit() && this.Profile.HasWideLayout()) {
						Engine.Dimension _rowSize = this.SharedItem06.GetBounds();
						_rowSize.X = this.SharedItem07.GetBounds().X;
						_rowSize.W = this.SharedItem07.GetBounds().W;
						this.SharedItem06.SetBounds(ref _rowSize);
						_rowSize = this.DesktopRow4Value.GetBounds();
						_rowSize.X = this.SharedItem08.GetBounds().X;
						_rowSize.W = this.SharedItem08.GetBounds().W;
						this.DesktopRow4Value.SetBounds(ref _rowSize);
						this.SharedItem10?.SetAlignment(this.SharedItem06.GetAlignment());
						this.SharedItem11?.SetAlignment(this.DesktopRow4Value.GetAlignment());
						this.SharedItem14?.SetAlignment(this.SharedItem07.GetAlignment());
						this.SharedItem15?.SetAlignment(this.SharedItem08.GetAlignment());
					} else {
						// The gap is the vertical distance from SharedItem05 to the widget after
						// it. For example, Y 120 and 150 give 30, so every later sibling moves up
						// 30 and the title loses 30 in height.
						float __delta = this.SharedItem05.GetNext().GetBounds().Y - this.SharedItem05.GetBounds().Y;
						for (Widget __control = this.SharedItem05.GetNext(); __control != null; __control = __control.GetNext()) {
							Engine.Dimension __size = __control.GetBounds();
							__size.Y -= __delta;
							__control.SetBounds(ref __size);
						}
						if (this.DesktopTitle != null) {
							Engine.Dimension __size = this.DesktopTitle.GetBounds();
							__size.H -= __delta;
							this.DesktopTitle.SetBounds(ref __size);
						}
					}
				}
				if (this.DesktopRow4Value != null)
				{
					this.DesktopRow4Value.SetLooping(true);
					this.DesktopRow4Value.SetChoices(3, StringTable.GetString6668());
					this.DesktopRow4Value.Bind(this.game.GetUserOptions(false).Misc.HideMenuMobile, this.OnHideMenuMobileChanged);
				}
				if (this.SharedItem13 != null)
				{
					this.SharedItem13.SetLooping(true);
					if (DeviceProfile.IsTabletExplicit()) {
						if (this.SharedItem12 != null) {
							this.SharedItem12.Hide();
						}
						if (this.SharedItem13 != null) {
							this.SharedItem13.Hide();
						}
						// Explicit tablets hide the menu size row and force MenuSizeMobile to 0.
						this.game.GetUserOptions(false).Misc.MenuSizeMobile = 0;
					} else {
						this.SharedItem13.SetChoices(2, StringTable.GetString6669());
						this.SharedItem13.Bind(this.game.GetUserOptions(false).Misc.MenuSizeMobile, this.OnMenuSizeMobileChanged);
					}
				}
				if (this.SharedItem08 != null)
				{
					this.SharedItem08.SetChoices(2, StringTable.GetString6197());
					this.SharedItem08.Bind(this.game.GetUserOptions(false).Misc.HideStatsbarMobile, this.OnHideStatsbarMobileChanged);
				}
				if (this.SharedItem11 != null)
				{
					this.SharedItem11.SetLooping(true);
					this.SharedItem11.SetChoices(2, StringTable.GetString6670());
					this.SharedItem11.Bind(this.game.GetUserOptions(false).Misc.HideTypeMobile, this.OnHideTypeMobileChanged);
				}
				if (this.SharedItem15 != null)
				{
					this.SharedItem15.SetLooping(true);
					// The two choices come from entries 1 and 0 of one phrase list, in that order,
					// each with its own default string.
					this.SharedItem15.SetChoiceList(2, new string[] {
						LanguageManager.GetPhraseAtOrDefaultAlias(StringTable.GetString6671(), 1, StringTable.GetString6672(), false)?.Value(),
						LanguageManager.GetPhraseAtOrDefaultAlias(StringTable.GetString6671(), 0, StringTable.GetString6673(), false)?.Value()
					});
					this.SharedItem15.Bind(this.game.GetUserOptions(false).Misc.MenuPosMobile, this.OnMenuPosMobileChanged);
				}
				if (this.SharedItem02 != null)
				{
					// Brightness sliders run from 10 to 100 percent, which ApplyBrightness turns
					// into factors from 0.1 to 1.0.
					this.SharedItem02.SetRange(10, 100, 0, 0);
					if (DeviceProfile.IsPhoneExplicit())
					{
						this.SharedItem02.Configure(true, false, false);
					}
					this.SharedItem02.Bind<int>(this.game.GetUserOptions(false).Misc.OverallBrightnessMobile, this.OnOverallBrightnessChanged);
				}
				if (this.SharedItem16 != null)
				{
					this.SharedItem16.SetRange(10, 100, 0, 0);
					this.SharedItem16.Bind<int>(this.game.GetUserOptions(false).Misc.CardsBrightnessMobile, this.OnCardsBrightnessChanged);
				}
				if (this.SharedItem17 != null)
				{
					this.SharedItem17.SetRange(10, 100, 0, 0);
					this.SharedItem17.Bind<int>(this.game.GetUserOptions(false).Misc.BgBrightnessMobile, this.OnBackgroundBrightnessChanged);
				}
				if (this.SharedItem09 != null)
				{
					// The battery toggle is usable only when the meter from GetHelpOverlay exists
					// and reports isPresent. Otherwise ShowBatteryMobile is forced off before
					// binding, so the disabled toggle shows off.
					if (this.game.GetHelpOverlay() != null && this.game.GetHelpOverlay().GetState().isPresent)
					{
						this.SharedItem09.Enable();
						if (this.DesktopRow10Label != null)
						{
							this.DesktopRow10Label.Enable();
						}
					}
					else {
						this.game.GetUserOptions(false).Misc.ShowBatteryMobile = false;
						this.SharedItem09.Disable();
						if (this.DesktopRow10Label != null)
						{
							this.DesktopRow10Label.Disable();
						}
					}
					this.SharedItem09.SetChoices(2, StringTable.GetString6197());
					this.SharedItem09.Bind(this.game.GetUserOptions(false).Misc.ShowBatteryMobile, this.OnShowBatteryMobileChanged);
				}
			}
			if (this.DesktopRow1Value != null)
			{
				this.DesktopRow1Value.SetLooping(true);
			}
			if (this.DesktopRow1Value != null)
			{
				// Card alignment and card spacing share the same four-choice list.
				this.DesktopRow1Value.SetChoices(4, StringTable.GetString6674());
			}
			if (this.DesktopRow1Value != null)
			{
				this.DesktopRow1Value.Bind(this.game.GetUserOptions(false).Misc.CardAlign, this.OnCardAlignChanged);
			}
			if (this.DesktopRow2Value != null)
			{
				this.DesktopRow2Value.SetLooping(true);
			}
			if (this.DesktopRow2Value != null)
			{
				this.DesktopRow2Value.SetChoices(4, StringTable.GetString6674());
			}
			if (this.DesktopRow2Value != null)
			{
				this.DesktopRow2Value.Bind(this.game.GetUserOptions(false).Misc.CardSpacing, this.OnCardSpacingChanged);
			}
			if (this.DesktopRow3Value != null)
			{
				this.DesktopRow3Value.SetChoices(2, StringTable.GetString6257());
			}
			if (this.DesktopRow3Value != null)
			{
				this.DesktopRow3Value.Bind(this.game.GetUserOptions(false).Misc.ShowDeckNumCards, this.OnShowDeckNumCardsChanged);
			}
			if (this.DesktopRow5Value != null)
			{
				this.DesktopRow5Value.SetChoices(2, StringTable.GetString6197());
			}
			if (this.DesktopRow5Value != null)
			{
				this.DesktopRow5Value.Bind(this.game.GetUserOptions(false).Misc.ShowTime, this.OnShowTimeValueChanged);
			}
			if (this.DesktopRow6Value != null)
			{
				this.DesktopRow6Value.SetChoices(2, StringTable.GetString6675());
			}
			if (this.DesktopRow6Value != null)
			{
				this.DesktopRow6Value.Bind(this.game.GetUserOptions(false).Misc.ShowTimeFormat, this.OnShowTimeFormatChanged);
			}
			if (this.DesktopRow7Value != null)
			{
				this.DesktopRow7Value.SetChoices(2, StringTable.GetString6197());
			}
			if (this.DesktopRow7Value != null)
			{
				this.DesktopRow7Value.Bind(this.game.GetUserOptions(false).Misc.ShowScore, this.OnShowScoreChanged);
			}
			if (this.DesktopRow8Value != null)
			{
				this.DesktopRow8Value.SetChoices(2, StringTable.GetString6197());
			}
			if (this.DesktopRow8Value != null)
			{
				this.DesktopRow8Value.Bind(this.game.GetUserOptions(false).Misc.ShowClock, this.OnShowClockValueChanged);
			}
			// Battery rows for non-phone devices. BatteryPos has four choices, matching
			// LayoutBattery's cases 0 to 3. The throb percent runs from 1 to 95, and the
			// transparency from 0 to 100 becomes an alpha of 0 to 1.
			if (!DeviceProfile.IsPhoneFamily())
			{
				if (this.DesktopRow9Value != null)
				{
					this.DesktopRow9Value.SetRange(0.1f, 1.0f, 0.0f, 0.0f);
					this.DesktopRow9Value.Bind(this.game.GetUserOptions(false).Misc.ScoreTimeBlend, this.OnScoreTimeBlendChanged);
				}
				this.DesktopRow10Value.SetSpinChoices(6, StringTable.GetString6676());
				this.DesktopRow10Value.BindSpin(this.game.GetUserOptions(false).Misc.BatteryShowType, this.OnBatteryShowTypeChanged);
				this.DesktopRow11Value.SetChoices(4, StringTable.GetString6671());
				this.DesktopRow11Value.Bind(this.game.GetUserOptions(false).Misc.BatteryPos, this.OnBatteryPosChanged);
				this.DesktopRow12Value.SetRange(1, 95, 0, 0);
				this.DesktopRow12Value.Bind(this.game.GetUserOptions(false).Misc.BatteryThrobPerc, this.OnBatteryThrobPercChanged);
				this.UpdateBatteryThrobText();
				this.DesktopRow13Value.SetRange(0, 100, 0, 0);
				this.DesktopRow13Value.Bind(this.game.GetUserOptions(false).Misc.BatteryTrans, this.OnBatteryTransChanged);
				// Without a meter the battery rows stay bound but are disabled.
				if (this.game.GetHelpOverlay() == null)
				{
					this.DesktopRow10Value.Disable();
					this.DesktopRow11Value.Disable();
					this.DesktopRow12Value.Disable();
					this.UpdateBatteryThrobText();
					this.DesktopRow13Value.Disable();
				}
			}
			// Runs after all binds so the time format and blend rows start enabled or disabled to
			// match the stored flags.
			this.OnShowTimeChanged();
			this.CheckMobileLayout();
			// Runs last because it reads the visibility that the hiding above leaves.
			if (DeviceProfile.IsPhoneFamily())
			{
				this.ArrangeMobileRows();
			}
		}
		/// <summary>
		/// Rebuilds the options panel in a fixed row order for phone-family devices that have a row
		/// layout; explicit tablets keep their layout. Empty rows separate the groups, and the
		/// SharedItem04/05 row is included only while SharedItem05 is visible.
		/// </summary>
		private void ArrangeMobileRows()
		{
			if (!DeviceProfile.IsPhoneFamily())
			{
				return;
			}
			if (!this.Profile.HasRowLayout())
			{
				return;
			}
			if (DeviceProfile.IsTabletExplicit())
			{
				return;
			}
			// Each of these widgets has no row in the arrangement below, so finding one visible is
			// logged as an error.
			if (this.DesktopRow9Value?.IsVisible() ?? false)
			{
				Log.LogError(StringTable.GetString6677());
			}
			if (this.DesktopRow10Value?.IsVisible() ?? false)
			{
				Log.LogError(StringTable.GetString6678());
			}
			if (this.DesktopRow11Value?.IsVisible() ?? false)
			{
				Log.LogError(StringTable.GetString6679());
			}
			if (this.DesktopRow12Value?.IsVisible() ?? false)
			{
				Log.LogError(StringTable.GetString6680());
			}
			if (this.DesktopRow13Value?.IsVisible() ?? false)
			{
				Log.LogError(StringTable.GetString6681());
			}
			if (this.SharedItem16?.IsVisible() ?? false)
			{
				Log.LogError(StringTable.GetString6682());
			}
			if (this.SharedItem17?.IsVisible() ?? false)
			{
				Log.LogError(StringTable.GetString6683());
			}
			List<Panel.Row> _controlArrangement = new List<Panel.Row>();
			_controlArrangement.Add(new Panel.Row(this.SharedItem01, this.SharedItem02, this.SharedItem03));
			_controlArrangement.Add(new Panel.Row());
			if (this.SharedItem05?.IsVisible() ?? false)
			{
				_controlArrangement.Add(new Panel.Row(this.SharedItem04, this.SharedItem05));
			}
			_controlArrangement.Add(new Panel.Row(this.SharedItem06, this.DesktopRow4Value));
			_controlArrangement.Add(new Panel.Row(this.SharedItem07, this.SharedItem08));
			_controlArrangement.Add(new Panel.Row(this.SharedItem10, this.SharedItem11));
			_controlArrangement.Add(new Panel.Row(this.SharedItem12, this.SharedItem13));
			_controlArrangement.Add(new Panel.Row(this.SharedItem14, this.SharedItem15));
			_controlArrangement.Add(new Panel.Row());
			_controlArrangement.Add(new Panel.Row(this.DesktopRow5Label, this.DesktopRow5Value));
			_controlArrangement.Add(new Panel.Row(this.DesktopRow6Label, this.DesktopRow6Value));
			_controlArrangement.Add(new Panel.Row(this.DesktopRow7Label, this.DesktopRow7Value));
			_controlArrangement.Add(new Panel.Row(this.DesktopRow8Label, this.DesktopRow8Value));
			_controlArrangement.Add(new Panel.Row(this.DesktopRow10Label, this.SharedItem09));
			_controlArrangement.Add(new Panel.Row());
			_controlArrangement.Add(new Panel.Row(this.DesktopRow1Label, this.DesktopRow1Value));
			_controlArrangement.Add(new Panel.Row(this.DesktopRow2Label, this.DesktopRow2Value));
			_controlArrangement.Add(new Panel.Row(this.DesktopRow3Label, this.DesktopRow3Value));
			// The panel is taken from SharedItem01. Without one, Log.Fail is called and the
			// current layout is left untouched.
			Panel _table = this.SharedItem01.ParentScreen;
			if (_table == null)
			{
				Log.Fail(null);
				return;
			}
			// Cleared first so Arrange places only the rows listed here.
			_table.Clear();
			_table.Arrange(_controlArrangement);
		}
		/// <summary>
		/// Reapplies brightness from the stored options without an event.
		/// </summary>
		public void RefreshLayout()
		{
			this.ApplyBrightness(null);
		}
		/// <summary>
		/// Converts the stored percents to factors only when the current game supports brightness
		/// (80 becomes 0.8); otherwise all three factors are 1.0. Non-phone devices are left
		/// unchanged.
		/// </summary>
		private void ApplyBrightness(Widget.PendingRequest _event)
		{
			if (!DeviceProfile.IsPhoneFamily())
			{
				return;
			}
			if (this.game.GetCurrentGame(false).SupportsBrightness)
			{
				this.overallBrightness = (float)this.game.GetUserOptions(false).Misc.OverallBrightnessMobile / 100.0f;
				this.cardsBrightness = (float)this.game.GetUserOptions(false).Misc.CardsBrightnessMobile / 100.0f;
				this.backgroundBrightness = (float)this.game.GetUserOptions(false).Misc.BgBrightnessMobile / 100.0f;
			} else {
				this.overallBrightness = 1.0f;
				this.cardsBrightness = 1.0f;
				this.backgroundBrightness = 1.0f;
			}
			// A factor below 0.1 means a stored value under 10. All three values are reset to 100
			// and the method runs once more; that second pass reads 100 and gets 1.0 each, so it
			// does not recurse again.
			if (this.overallBrightness < 0.1f || this.cardsBrightness < 0.1f || this.backgroundBrightness < 0.1f)
			{
				Log.LogError(StringTable.GetString6684() + this.overallBrightness.ToString() + StringTable.Text26() + this.cardsBrightness.ToString() + StringTable.Text26() + this.backgroundBrightness.ToString());
				this.game.GetUserOptions(false).Misc.OverallBrightnessMobile = 100;
				this.game.GetUserOptions(false).Misc.CardsBrightnessMobile = 100;
				this.game.GetUserOptions(false).Misc.BgBrightnessMobile = 100;
				this.ApplyBrightness(_event);
				return;
			}
			// The variable named alpha is used as a grey level; every colour keeps alpha 1.0.
			// Background uses overall times background, cards use overall times cards, and
			// overlay, table and edge use overall alone. For example, 0.8, 0.5 and 1.0 give cards
			// 0.4, background 0.8 and table 0.8.
			float alpha = this.overallBrightness;
			float bgAmount = this.overallBrightness * this.backgroundBrightness;
			float cardsAmount = this.overallBrightness * this.cardsBrightness;
			// Background and overlay are tinted only when they exist; card and table colours are
			// always set.
			if (this.game.GetPersistence() != null && this.game.GetPersistence().Background != null)
			{
				this.game.GetPersistence().Background.SetRgba(bgAmount, bgAmount, bgAmount, 1.0f);
			}
			this.game.GetLayout().CardColour.SetRgba(cardsAmount, cardsAmount, cardsAmount, 1.0f);
			if (this.game.GetTouchHandler().Overlay != null)
			{
				this.game.GetTouchHandler().Overlay.SetRgba(alpha, alpha, alpha, 1.0f);
			}
			this.game.GetCards().FaceColour.SetRgba(cardsAmount, cardsAmount, cardsAmount, 1.0f);
			this.game.GetCards().TableColour.SetRgba(alpha, alpha, alpha, 1.0f);
			this.game.GetCards().BackColour.SetRgba(cardsAmount, cardsAmount, cardsAmount, 1.0f);
			this.game.GetCards().EdgeColour.SetRgba(alpha, alpha, alpha, 1.0f);
		}
		/// <summary>
		/// Runs the refresh for the widget that changed and returns true; unrecognised sources
		/// return false. The checks run in order, so the back-button test comes before SharedItem11
		/// and the later items.
		/// </summary>
		public override bool A(Widget _source, Widget.PendingRequest _event)
		{
			if (_source == this.DesktopRow4Value)
			{
				this.OnMenuHidden();
			}
			else if (_source == this.SharedItem03)
			{
				this.ShowInfo();
			}
			else if (_source == this.SharedItem05)
			{
				// The checked state of SharedItem05 becomes the hide-title-bar flag.
				this.ShowTitleBarTip(this.SharedItem05.IsChecked());
			}
			else if (_source == this.SharedItem08)
			{
				this.OnStatsbarToggled();
			}
			else if (_source == this.DesktopRow1Value)
			{
				this.RefreshCardArea();
			}
			else if (_source == this.DesktopRow2Value)
			{
				this.ReapplyCardSpacing();
			}
			else if (_source == this.DesktopRow5Value)
			{
				this.OnShowTimeChanged();
			}
			else if (_source == this.DesktopRow6Value)
			{
				this.ResetTimeDisplay();
			}
			else if (_source == this.DesktopRow7Value)
			{
				this.UpdateStatsVisibility();
			}
			else if (_source == this.DesktopRow8Value)
			{
				this.OnClockChanged();
			}
			else if (_source == this.DesktopRow10Value)
			{
				this.LayoutBattery(_event, false);
			}
			else if (_source == this.DesktopRow11Value)
			{
				this.RefreshBattery();
			}
			else if (_source == this.DesktopRow12Value)
			{
				this.UpdateBatteryThrobText();
			}
			else if (_source == this.DesktopRow13Value)
			{
				this.RefreshBatteryTransparency();
			}
			else if (_source.GetOwner() != null && _source == _source.GetOwner().GetBackButton())
			{
				this.OpenSettingsScreen();
			}
			else if (_source == this.SharedItem11)
			{
				this.game.GetHistoryController().UpdateMenuVisibility();
			}
			else if (_source == this.SharedItem02)
			{
				this.ApplyBrightness(_event);
			}
			else if (_source == this.SharedItem16)
			{
				this.ApplyBrightness(_event);
			}
			else if (_source == this.SharedItem17)
			{
				this.ApplyBrightness(_event);
			}
			else if (DeviceProfile.IsPhoneExplicit() && _source == this.SharedItem13)
			{
				this.game.GetHistoryController().UpdateMenuLayout();
			}
			else if (DeviceProfile.IsPhoneFamily() && _source == this.SharedItem15)
			{
				this.game.GetHistoryController().UpdateMenuLayout();
			}
			else
			{
				return false;
			}
			return true;
		}
		public void CheckMobileLayout()
		{
			DeviceProfile.IsPhoneFamily();
		}
		public void ShowInfo()
		{
			this.Gui.ShowMessage(LanguageManager.GetPhraseAlias(StringTable.GetString6685()));
		}
		/// <summary>
		/// Stores the hide-title-bar flag on every call, but shows the tip at most once per 10
		/// seconds: toggles at 0, 4 and 11 seconds show it at 0 and 11. Missing window options only
		/// warn, and nothing is stored.
		/// </summary>
		public void ShowTitleBarTip(bool _hide)
		{
			if (this.game.GetOptions() == null || this.game.GetOptions().Window == null)
			{
				Log.Warn(null);
				return;
			}
			this.game.GetOptions().Window.Settings.HideTitleBarMobile = _hide;
			if (System.DateTime.Now < this.nextTitleBarTip)
			{
				return;
			}
			this.nextTitleBarTip = System.DateTime.Now.AddSeconds(10.0d);
			this.Gui.ShowMessage(LanguageManager.GetPhraseAlias(StringTable.GetString6686()));
		}
		/// <summary>
		/// Updates menu visibility, then on phone-family devices with HideMenuMobile above 0 shows
		/// a notice once per screen instance.
		/// </summary>
		public void OnMenuHidden()
		{
			this.game.GetHistoryController().UpdateMenuVisibility();
			if (DeviceProfile.IsPhoneFamily() && this.game.GetUserOptions(false).Misc.HideMenuMobile > 0 && !this.menuHintShown)
			{
				this.Gui.ShowNotice(StringTable.GetString6687());
				this.menuHintShown = true;
			}
			this.CheckMobileLayout();
		}
		public void OnStatsbarToggled()
		{
		}
		public void RefreshCardArea()
		{
			game.GetGameCore().RealignCards();
		}
		public void ReapplyCardSpacing()
		{
			game.GetGameCore().ApplySpacing(false);
		}
		/// <summary>
		/// The time format row is enabled only while ShowTime is set; the blend row is recomputed
		/// first.
		/// </summary>
		public void OnShowTimeChanged()
		{
			this.UpdateStatsVisibility();
			if (this.DesktopRow6Label != null)
			{
				this.DesktopRow6Label.SetEnabled(this.game.GetUserOptions(false).Misc.ShowTime);
			}
			if (this.DesktopRow6Value != null)
			{
				this.DesktopRow6Value.SetEnabled(this.game.GetUserOptions(false).Misc.ShowTime);
			}
		}
		/// <summary>
		/// Resets the score display, then forces fresh time and score values into it.
		/// </summary>
		public void ResetTimeDisplay()
		{
			this.game.GetScoreTracker().ResetDisplay();
			this.game.GetScoreTracker().UpdateTime(true);
			this.game.GetScoreTracker().UpdateScore(true);
		}
		/// <summary>
		/// The blend row is enabled while at least one of time, score or clock is shown, and
		/// disabled when all three are off.
		/// </summary>
		public void UpdateStatsVisibility()
		{
			bool _onOrOff = false;
			if (this.game.GetUserOptions(false).Misc.ShowTime || this.game.GetUserOptions(false).Misc.ShowScore || this.game.GetUserOptions(false).Misc.ShowClock)
			{
				_onOrOff = true;
			}
			if (this.DesktopRow9Label != null)
			{
				this.DesktopRow9Label.SetEnabled(_onOrOff);
			}
			if (this.DesktopRow9Value != null)
			{
				this.DesktopRow9Value.SetEnabled(_onOrOff);
			}
		}
		public void OnClockChanged()
		{
			this.UpdateStatsVisibility();
		}
		public void Attach(Widget.PendingRequest _event, bool _force) { LayoutBattery(_event, _force); }

		/// <summary>
		/// Places the battery meter by BatteryPos. Value 0 gives a horizontal 40 by 14 box at (300,
		/// 463), 1 the same at (300, 2), 2 a vertical 14 by 40 box at (4, 220), and any other value
		/// a vertical one at (622, 220). Transparency 75 gives alpha 0.75. The input helper is
		/// refreshed even without a meter.
		/// </summary>
		public void LayoutBattery(Widget.PendingRequest _event, bool _force)
		{
			BatteryMeter _fuelGauge = this.game.GetHelpOverlay();
			if (_fuelGauge != null)
			{
				Engine.Dimension _fuelGaugeBounds;
				if (this.game.GetUserOptions(false).Misc.BatteryPos == 0)
				{
					_fuelGaugeBounds = new Engine.Dimension(300.0f, 463.0f, 40.0f, 14.0f);
					_fuelGauge.SetLayout(true, ref _fuelGaugeBounds);
				}
				else if (this.game.GetUserOptions(false).Misc.BatteryPos == 1)
				{
					_fuelGaugeBounds = new Engine.Dimension(300.0f, 2.0f, 40.0f, 14.0f);
					_fuelGauge.SetLayout(true, ref _fuelGaugeBounds);
				}
				else if (this.game.GetUserOptions(false).Misc.BatteryPos == 2)
				{
					_fuelGaugeBounds = new Engine.Dimension(4.0f, 220.0f, 14.0f, 40.0f);
					_fuelGauge.SetLayout(false, ref _fuelGaugeBounds);
				}
				else
				{
					_fuelGaugeBounds = new Engine.Dimension(622.0f, 220.0f, 14.0f, 40.0f);
					_fuelGauge.SetLayout(false, ref _fuelGaugeBounds);
				}
				_fuelGauge.SetAlpha(this.game.GetUserOptions(false).Misc.BatteryTrans / 100.0f);
				if (!batteryTipShown)
				{
					// The tip needs a forward event or a forced call. It also needs the show type
					// captured at first bind to be 5 and the current type to be below 5. It shows
					// once per instance.
					if (((_event != null && _event.Direction > 0) || _force) && (this.initialBatteryShowType == 5 && this.game.GetUserOptions(false).Misc.BatteryShowType < 5))
					{
						this.Gui.ShowMessage(null, LanguageManager.GetPhraseAlias(StringTable.GetString6688()));
						batteryTipShown = true;
					}
				}
			}
			this.game.GetInputHelper().Refresh();
		}
		/// <summary>
		/// Relayout with no event and no force, so the battery tip cannot appear from here.
		/// </summary>
		public void RefreshBattery()
		{
			this.LayoutBattery(null, false);
		}
		/// <summary>
		/// Shows the current throb percent followed by a fixed suffix.
		/// </summary>
		public void UpdateBatteryThrobText()
		{
			if (this.DesktopRow12Value != null)
			{
				this.DesktopRow12Value.SetText(this.game.GetUserOptions(false).Misc.BatteryThrobPerc.ToString() + StringTable.GetString6689());
			}
		}
		public void RefreshBatteryTransparency()
		{
			this.LayoutBattery(null, false);
		}
		/// <summary>
		/// Always grants the request.
		/// </summary>
		public void TryAllow(bool _request, out bool _allowed)
		{
			_allowed = true;
		}
		/// <summary>
		/// Closes the active menu; it opens no screen itself.
		/// </summary>
		public void OpenSettingsScreen()
		{
			this.game.GetScreenManager(false).GetActiveMenu().Close();
		}

		private void OnHideMenuButtonChanged(Widget _control)
		{
			this.game.GetUserOptions(false).Misc.HideMenuButton = _control.IsChecked();
		}
		/// <summary>
		/// List callbacks store the selected index as sbyte; the lists bound here have at most four
		/// choices, so the value fits.
		/// </summary>
		private void OnHideMenuMobileChanged(Widget _control)
		{
			this.game.GetUserOptions(false).Misc.HideMenuMobile = (sbyte)_control.GetSelectedIndex();
		}
		private void OnMenuSizeMobileChanged(Widget _control)
		{
			this.game.GetUserOptions(false).Misc.MenuSizeMobile = (sbyte)_control.GetSelectedIndex();
		}
		private void OnHideStatsbarMobileChanged(Widget _control)
		{
			this.game.GetUserOptions(false).Misc.HideStatsbarMobile = _control.IsChecked();
		}
		private void OnHideTypeMobileChanged(Widget _control)
		{
			this.game.GetUserOptions(false).Misc.HideTypeMobile = (sbyte)_control.GetSelectedIndex();
		}
		private void OnMenuPosMobileChanged(Widget _control)
		{
			this.game.GetUserOptions(false).Misc.MenuPosMobile = (sbyte)_control.GetSelectedIndex();
		}
		/// <summary>
		/// Slider callbacks store whole percents within the range set in the bind.
		/// </summary>
		private void OnOverallBrightnessChanged(Slider _control)
		{
			this.game.GetUserOptions(false).Misc.OverallBrightnessMobile = _control.GetIntValue();
		}
		private void OnCardsBrightnessChanged(Slider _control)
		{
			this.game.GetUserOptions(false).Misc.CardsBrightnessMobile = _control.GetIntValue();
		}
		private void OnBackgroundBrightnessChanged(Slider _control)
		{
			this.game.GetUserOptions(false).Misc.BgBrightnessMobile = _control.GetIntValue();
		}
		private void OnShowBatteryMobileChanged(Widget _control)
		{
			this.game.GetUserOptions(false).Misc.ShowBatteryMobile = _control.IsChecked();
		}
		private void OnCardAlignChanged(Widget _control)
		{
			this.game.GetUserOptions(false).Misc.CardAlign = (sbyte)_control.GetSelectedIndex();
		}
		private void OnCardSpacingChanged(Widget _control)
		{
			this.game.GetUserOptions(false).Misc.CardSpacing = (sbyte)_control.GetSelectedIndex();
		}
		private void OnShowDeckNumCardsChanged(Widget _control)
		{
			this.game.GetUserOptions(false).Misc.ShowDeckNumCards = _control.IsChecked();
		}
		private void OnShowTimeValueChanged(Widget _control)
		{
			this.game.GetUserOptions(false).Misc.ShowTime = _control.IsChecked();
		}
		private void OnShowTimeFormatChanged(Widget _control)
		{
			this.game.GetUserOptions(false).Misc.ShowTimeFormat = (sbyte)_control.GetSelectedIndex();
		}
		private void OnShowScoreChanged(Widget _control)
		{
			this.game.GetUserOptions(false).Misc.ShowScore = _control.IsChecked();
		}
		private void OnShowClockValueChanged(Widget _control)
		{
			this.game.GetUserOptions(false).Misc.ShowClock = _control.IsChecked();
		}
		/// <summary>
		/// Stores the slider's float value, which the bind limits to 0.1 to 1.0.
		/// </summary>
		private void OnScoreTimeBlendChanged(Slider _control)
		{
			this.game.GetUserOptions(false).Misc.ScoreTimeBlend = _control.GetFloatValue();
		}
		/// <summary>
		/// Stores the spin value as given, without the sbyte cast the list callbacks use.
		/// </summary>
		private void OnBatteryShowTypeChanged(Widget _control)
		{
			this.game.GetUserOptions(false).Misc.BatteryShowType = _control.GetSpinValue();
		}
		private void OnBatteryPosChanged(Widget _control)
		{
			this.game.GetUserOptions(false).Misc.BatteryPos = (sbyte)_control.GetSelectedIndex();
		}
		private void OnBatteryThrobPercChanged(Slider _control)
		{
			this.game.GetUserOptions(false).Misc.BatteryThrobPerc = _control.GetIntValue();
		}
		private void OnBatteryTransChanged(Slider _control)
		{
			this.game.GetUserOptions(false).Misc.BatteryTrans = _control.GetIntValue();
		}
	}
}
