/*
 * Lays out and animates the two phone HUD bars, a menu bar and a score bar, and returns early from
 * most public methods when DeviceProfile.IsPhoneFamily() is false. ApplyLayout turns the user
 * options, the orientation from screen.aK() and the current fade levels into the game-area
 * viewport (HudViewport), the menu viewport and the score viewport, then pushes banner bounds to
 * the controller's banners. UpdateFade runs each frame to move menuFade and scoreFade toward
 * hidden or shown against the hideAt deadline, and it calls ApplyLayout whenever either level
 * moves. Draw renders the bars and a one-time hint using the state that these two methods leave
 * behind. ExtendStatsHold and HandleStatsEvent only move the deadline or zero the fades, so the
 * change shows on the next UpdateFade.
 */
using App.Screens;
using App.Sessions;
using App.Toolkit;
using Engine;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Resources;
using System.Runtime.InteropServices;
using Log = Core.Log;
using ScreenRotation = Core.DeviceProfile.ScreenRotation;

namespace App.Screens2
{
	public class HudLayout
	{
		/// <summary>
		/// Both tablet menu sizes are equal, so on tablets the large-menu option does not change
		/// the menu height.
		/// </summary>
		private const float TabletMenuLandscapeLarge = 22f;

		private const float TabletMenuPortraitLarge = 28f;

		private const float TabletMenuLandscapeSmall = 22f;

		private const float TabletMenuPortraitSmall = 28f;

		private const float TabletScoreLandscape = 11f;

		private const float TabletScorePortrait = 17f;

		private const float PhoneMenuLandscapeSmall = 43f;

		private const float PhoneMenuLandscapeLarge = 56f;

		private const float PhoneMenuPortraitSmall = 45f;

		private const float PhoneMenuPortraitLarge = 60f;

		private const float PhoneScoreLandscape = 23f;

		private const float PhoneScorePortrait = 29f;

		/// <summary>
		/// The constructor fills these from the controller and asserts each one through Log.B.
		/// </summary>
		private GameScreen screen;

		private GameController controller;

		private GuiManager gui;

		private App.Options.ActionPanel actionPanel;

		private App.Options.HudLayout optionsHud;

		private bool menuShown;

		private bool scoreShown;

		/// <summary>
		/// Each fade runs from 0 (hidden) to 1 (shown) and scales the bar's share of the screen in
		/// ApplyLayout.
		/// </summary>
		private float menuFade;

		private float scoreFade;

		private float menuHeight;

		private float scoreHeight;

		/// <summary>
		/// Non-zero only when menu and score are both hidden and the type label is shown; it then
		/// holds the full score size so the hit band and menu offset still reserve that space.
		/// </summary>
		private float scoreInset;

		private Viewport scoreViewport;

		/// <summary>
		/// Deadline in controller.Host.NX units; a bar set to auto-hide fades out once NX reaches
		/// it.
		/// </summary>
		private double hideAt;

		/// <summary>
		/// 0 means no hint, 1 means the hint is fading in, and 2 means it is held, then fading out.
		/// </summary>
		private sbyte hintStage;

		private bool hintShown;

		private float hintAlpha;

		private double hintHoldUntil;

		private int hintPhrase;

		private Viewport menuViewport;

		public Viewport HudViewport;

		/// <summary>
		/// Returns a reference, so callers can change the viewport fields in place without a copy.
		/// </summary>
		public ref Viewport HudViewportRef()
		{
			return ref HudViewport;
		}

		public Viewport aHh { get { return HudViewport; } }

		/// <summary>
		/// These forward to the named methods and add no logic of their own.
		/// </summary>
		public void ShowFadeLayer() { ApplyMenuViewport(); }

		public void ShowBoardLayer() { EndDraw(); }

		public void DrawFadeLayer() { Draw(); }

		public void UpdateMenuLayout() { Relayout(); }

		public void UpdateMenuVisibility() { Refresh(); }

		public void C() { ApplyLayout(); }

		public HudLayout(GameController controller)
		{
			this.controller = controller;
			Log.B(this.controller != null, StringTable.aec());
			screen = this.controller.GetHost();
			Log.B(screen != null, StringTable.La());
			gui = this.controller.GetTable(false);
			Log.B(gui != null, StringTable.alH());
			actionPanel = this.controller.GetScreenManager(false).h();
			Log.B(actionPanel != null, StringTable.aPe());
			optionsHud = this.controller.GetScreenManager(false).m();
			Log.B(optionsHud != null, StringTable.aPF());
			// The 99x99 viewports hold until the first ApplyLayout sets real sizes. Both bars
			// start fully shown.
			HudViewport = new Viewport(0, 0, 99, 99, 0f, 1f);
			menuShown = true;
			scoreShown = true;
			menuFade = 1f;
			scoreFade = 1f;
			menuHeight = 0f;
			scoreHeight = 0f;
			scoreInset = 0f;
			scoreViewport = new Viewport(0, 0, 99, 99, 0f, 1f);
			hideAt = 0.0;
			hintStage = 0;
			hintShown = false;
			hintAlpha = 0f;
			hintHoldUntil = 0.0;
			hintPhrase = 0;
			menuViewport = new Viewport(0, 0, 99, 99, 0f, 1f);
		}

		public void Relayout()
		{
			ApplyLayout();
		}

		/// <summary>
		/// A positive hold sets the deadline 5 ahead of NX, and zero sets it 2 ahead. A negative
		/// hold only raises the deadline to NX + 2 and never shortens a later one.
		/// </summary>
		public void ExtendStatsHold(sbyte hold)
		{
			if (!DeviceProfile.IsPhoneFamily())
			{
				return;
			}
			if (hold > 0)
			{
				hideAt = controller.Host.NX + 5.0;
			}
			else if (hold == 0)
			{
				hideAt = controller.Host.NX + 2.0;
			}
			else if (hideAt < controller.Host.NX + 2.0)
			{
				hideAt = controller.Host.NX + 2.0;
			}
		}

		public void HandleStatsEvent(sbyte kind)
		{
			if (!DeviceProfile.IsPhoneFamily())
			{
				return;
			}
			// Putting the deadline 1 behind NX makes the next UpdateFade start hiding at once.
			hideAt = controller.Host.NX - 1.0;
			// For kind 2, or kind 1 when the type label is shown, any bar set to hide drops
			// straight to 0 with no animation, and UpdateFade applies the result right away.
			if (kind == 2 || (kind == 1 && ShowsTypeLabel()))
			{
				if (controller.ShouldHideMenu())
				{
					menuFade = 0f;
				}
				if (controller.GetUserOptions(false).Misc.HideStatsbarMobile)
				{
					scoreFade = 0f;
				}
				UpdateFade();
			}
		}

		public bool IsStatsBarShown()
		{
			return menuShown;
		}

		public bool IsMenuSizeLarge()
		{
			return controller.GetUserOptions(false).Misc.MenuSizeMobile != 0;
		}

		/// <summary>
		/// Landscape sizes are multiplied by screen.NO.Re; portrait sizes go through Unscaled
		/// unchanged.
		/// </summary>
		private float Scaled(float pix)
		{
			return pix * screen.NO.Re;
		}

		private float Unscaled(float pix)
		{
			return pix;
		}

		public void ApplyLayout()
		{
			// With no active game the viewports keep their earlier values.
			if (!DeviceProfile.IsPhoneFamily() || !controller.HasActiveGame())
			{
				return;
			}
			bool hideScore = controller.GetUserOptions(false).Misc.HideStatsbarMobile;
			bool hideMenu = controller.ShouldHideMenu();
			float scoreLandscape;
			float scorePortrait;
			float menuLandscapeLarge;
			float menuLandscapeSmall;
			float menuPortraitLarge;
			float menuPortraitSmall;
			// The six sizes come from the tablet set or the phone set. Only the landscape values
			// are scaled.
			if (DeviceProfile.IsTabletExplicit())
			{
				scoreLandscape = Scaled(TabletScoreLandscape);
				scorePortrait = Unscaled(TabletScorePortrait);
				menuLandscapeLarge = Scaled(TabletMenuLandscapeLarge);
				menuLandscapeSmall = Scaled(TabletMenuLandscapeSmall);
				menuPortraitLarge = Unscaled(TabletMenuPortraitLarge);
				menuPortraitSmall = Unscaled(TabletMenuPortraitSmall);
			}
			else
			{
				scoreLandscape = Scaled(PhoneScoreLandscape);
				scorePortrait = Unscaled(PhoneScorePortrait);
				menuLandscapeLarge = Scaled(PhoneMenuLandscapeLarge);
				menuLandscapeSmall = Scaled(PhoneMenuLandscapeSmall);
				menuPortraitLarge = Unscaled(PhoneMenuPortraitLarge);
				menuPortraitSmall = Unscaled(PhoneMenuPortraitSmall);
			}
			float scoreSize;
			if (screen.al())
			{
				// With the type label shown the score keeps its full size; otherwise it shrinks
				// with scoreFade.
				scoreSize = ((!ShowsTypeLabel()) ? (scoreFade * scoreLandscape) : scoreLandscape);
			}
			else
			{
				scoreSize = ((!ShowsTypeLabel()) ? (scoreFade * scorePortrait) : scorePortrait);
			}
			// With no active score panel the score takes no space.
			if (optionsHud.activePanel == null)
			{
				scoreSize = 0f;
			}
			float menuSize;
			if (screen.al())
			{
				menuSize = ((!IsMenuSizeLarge()) ? menuLandscapeSmall : menuLandscapeLarge);
			}
			else
			{
				menuSize = ((!IsMenuSizeLarge()) ? menuPortraitSmall : menuPortraitLarge);
			}
			// menuPart and scorePart are the heights, in 480-high units, that are taken from the
			// game area.
			float menuPart = (ShowsTypeLabel() && hideMenu) ? menuSize : (menuFade * menuSize);
			float scorePart = scoreSize;
			scoreHeight = scoreSize;
			if (ShowsTypeLabel() && hideMenu)
			{
				menuPart = 0f;
			}
			if (ShowsTypeLabel() && hideScore)
			{
				scorePart = 0f;
			}
			scoreHeight = scorePart;
			if (hideMenu && hideScore && ShowsTypeLabel())
			{
				scoreInset = scoreSize;
			}
			else
			{
				scoreInset = 0f;
			}
			// These factors turn 480-unit heights into pixels. For example, a screen height of 960
			// gives heightScale 2.
			float heightScale = screen.NO.A().H / 480f;
			float widthScale = screen.NO.A().W / 480f;
			// The HudViewport cases differ only in where the bars are taken from. Example: phone
			// portrait, small menu not at top, menuFade 1 and scorePart 29 on a 960-high screen
			// give Y = 45 * 2 = 90 and Height = 960 - 90 - 58 = 812.
			if (IsMenuAtTop())
			{
				switch (screen.aK())
				{
				case ScreenRotation.aUU:
				case ScreenRotation.aUu:
				case ScreenRotation.aUV:
				case ScreenRotation.aUv:
					HudViewport.X = 0;
					HudViewport.Y = 0;
					HudViewport.Width = screen.NO.A().W;
					HudViewport.Height = (int)((float)screen.NO.A().H - (float)HudViewport.Y - (scorePart + menuPart) * heightScale);
					break;
				}
			}
			else
			{
				switch (screen.aK())
				{
				case ScreenRotation.aUU:
				case ScreenRotation.aUu:
				case ScreenRotation.aUV:
				case ScreenRotation.aUv:
					HudViewport.X = 0;
					HudViewport.Y = (int)(menuPart * heightScale);
					HudViewport.Width = screen.NO.A().W;
					HudViewport.Height = (int)((float)screen.NO.A().H - (float)HudViewport.Y - scorePart * heightScale);
					break;
				}
			}
			// menuViewport is cut differently for each of the four rotations: the same bar heights
			// are removed from the top, bottom, left or right edge, and widthScale is used when
			// they run along the width.
			if (IsMenuAtTop())
			{
				switch (screen.aK())
				{
				case ScreenRotation.aUU:
					menuViewport.X = 0;
					menuViewport.Y = 0;
					menuViewport.Width = screen.NO.A().W;
					menuViewport.Height = (int)((float)screen.NO.A().H - (float)menuViewport.Y - (scorePart + menuPart) * heightScale);
					break;
				case ScreenRotation.aUu:
					menuViewport.X = 0;
					menuViewport.Y = (int)((scorePart + menuPart) * heightScale);
					menuViewport.Width = screen.NO.A().W;
					menuViewport.Height = screen.NO.A().H - menuViewport.Y;
					break;
				case ScreenRotation.aUV:
					menuViewport.X = (int)((scorePart + menuPart) * widthScale);
					menuViewport.Y = 0;
					menuViewport.Width = screen.NO.A().W - menuViewport.X;
					menuViewport.Height = screen.NO.A().H;
					break;
				case ScreenRotation.aUv:
					menuViewport.X = 0;
					menuViewport.Y = 0;
					menuViewport.Width = (int)((float)(screen.NO.A().W - menuViewport.X) - (scorePart + menuPart) * widthScale);
					menuViewport.Height = screen.NO.A().H;
					break;
				}
			}
			else
			{
				switch (screen.aK())
				{
				case ScreenRotation.aUU:
					menuViewport.X = 0;
					menuViewport.Y = (int)(menuPart * heightScale);
					menuViewport.Width = screen.NO.A().W;
					menuViewport.Height = (int)((float)screen.NO.A().H - (float)menuViewport.Y - scorePart * heightScale);
					break;
				case ScreenRotation.aUu:
					menuViewport.X = 0;
					menuViewport.Y = (int)(scorePart * heightScale);
					menuViewport.Width = screen.NO.A().W;
					menuViewport.Height = (int)((float)screen.NO.A().H - (float)menuViewport.Y - menuPart * heightScale);
					break;
				case ScreenRotation.aUV:
					menuViewport.X = (int)(scorePart * widthScale);
					menuViewport.Y = 0;
					menuViewport.Width = (int)((float)(screen.NO.A().W - menuViewport.X) - menuPart * widthScale);
					menuViewport.Height = screen.NO.A().H;
					break;
				case ScreenRotation.aUv:
					menuViewport.X = (int)(menuPart * widthScale);
					menuViewport.Y = 0;
					menuViewport.Width = (int)((float)(screen.NO.A().W - menuViewport.X) - scorePart * widthScale);
					menuViewport.Height = screen.NO.A().H;
					break;
				}
			}
			// menuHeight keeps one extra unit. For example, a 45 menu at menuFade 0.5 gives (45 +
			// 1) * 0.5 = 23. IsHitInStatsBar and GetMenuOffset both read it.
			if (ShowsTypeLabel() && hideMenu)
			{
				menuHeight = menuSize + 1f;
			}
			else
			{
				menuHeight = (menuSize + 1f) * menuFade;
			}
			int scoreOffset = 0;
			if (hideScore && !hideMenu && IsMenuAtTop() && ShowsTypeLabel())
			{
				scoreViewport = screen.No.c(0, 0, 640, 480 - (int)(menuHeight - 1f));
			}
			else if ((hideScore && ShowsTypeLabel()) || scoreFade == 1f || scoreFade == 0f)
			{
				scoreViewport = screen.No.c(0, 0, 640, 480);
			}
			else
			{
				switch (screen.aK())
				{
				case ScreenRotation.aUU:
					// The shift grows as the fade falls. For example, scoreLandscape 23 at
					// scoreFade 0.5 gives (int)11.5 = 11. The side rotations use scorePortrait *
					// 640 / 480, so 29 at 0.5 gives (int)19.33 = 19.
					scoreOffset = (int)(scoreLandscape * (1f - scoreFade));
					scoreViewport = screen.No.c(0, scoreOffset, 640, 480);
					break;
				case ScreenRotation.aUu:
					scoreOffset = (int)(scoreLandscape * (1f - scoreFade));
					scoreViewport = screen.No.c(0, -scoreOffset, 640, 480);
					break;
				case ScreenRotation.aUV:
					scoreOffset = (int)(scorePortrait * 640f / 480f * (1f - scoreFade));
					scoreViewport = screen.No.c(-scoreOffset, 0, 640, 480);
					break;
				case ScreenRotation.aUv:
					scoreOffset = (int)(scorePortrait * 640f / 480f * (1f - scoreFade));
					scoreViewport = screen.No.c(scoreOffset, 0, 640, 480);
					break;
				}
			}
			float visibleMenu = (ShowsTypeLabel() ? menuSize : (menuSize * menuFade));
			if (visibleMenu >= 0f)
			{
				Dimension bounds = new Dimension(0f, 0f, 640f, 480f);
				if (IsMenuAtTop())
				{
					// At the top setting the banner sits above the menu, score and inset heights
					// in the 480 space. Otherwise it slides in from Y = -menuSize as visibleMenu
					// grows.
					bounds.Y = 480f - visibleMenu - scorePart - scoreInset - 1f;
					bounds.H = menuSize + 1f;
				}
				else
				{
					bounds.Y = 0f - menuSize + visibleMenu;
					bounds.H = menuSize;
				}
				controller.TopBanner?.A(ref bounds);
				controller.BottomBanner?.A(ref bounds);
			}
			// These calls come after the new sizes are stored, so the action panel and score
			// layout read the updated values.
			actionPanel.D();
			optionsHud.LayoutScore();
		}

		public bool IsMenuAtTop()
		{
			return controller.GetUserOptions(false).Misc.MenuPosMobile == 1;
		}

		public bool ShowsTypeLabel()
		{
			return controller.GetUserOptions(false).Misc.HideTypeMobile == 0;
		}

		public bool IsHitInStatsBar([Tracked] in Vector2 pos)
		{
			if (!DeviceProfile.IsPhoneFamily())
			{
				return false;
			}
			// With the type label shown, a hidden menu takes no touches.
			if (ShowsTypeLabel() && !menuShown)
			{
				return false;
			}
			Vector2 point = pos;
			Vector2 vector = screen.A(ref point);
			if (IsMenuAtTop())
			{
				// Example: menuHeight 46, scoreHeight 29 and scoreInset 0 make every converted Y
				// of 405 or more a hit.
				if (vector.Y >= 480f - (menuHeight + scoreHeight + scoreInset))
				{
					return true;
				}
			}
			else if (vector.Y < menuHeight)
			{
				return true;
			}
			return false;
		}

		public float GetMenuOffset()
		{
			if (!DeviceProfile.IsPhoneFamily())
			{
				return 0f;
			}
			if (IsMenuAtTop())
			{
				// This is the same band edge that IsHitInStatsBar tests, measured from the 480
				// end.
				return 480f - (menuHeight + scoreHeight + scoreInset);
			}
			return 0f;
		}

		public float GetMenuSize()
		{
			if (!DeviceProfile.IsPhoneFamily())
			{
				return 0f;
			}
			// On tablets the menu-size option is ignored and the large constant is always used.
			if (DeviceProfile.IsTabletExplicit())
			{
				if (screen.al())
				{
					return Scaled(TabletMenuLandscapeLarge);
				}
				return Unscaled(TabletMenuPortraitLarge);
			}
			if (screen.al())
			{
				if (IsMenuSizeLarge())
				{
					return Scaled(PhoneMenuLandscapeLarge);
				}
				return Scaled(PhoneMenuLandscapeSmall);
			}
			if (IsMenuSizeLarge())
			{
				return Unscaled(PhoneMenuPortraitLarge);
			}
			return Unscaled(PhoneMenuPortraitSmall);
		}

		public void UpdateFade()
		{
			if (!DeviceProfile.IsPhoneFamily())
			{
				return;
			}
			// While not on ActionPanelId, each call pushes the hide deadline 3 seconds ahead. The
			// bars can therefore only auto-hide on that screen.
			if (gui.I() != TableScreen.ActionPanelId)
			{
				hideAt = controller.Host.NX + 3.0;
			}
			// direction records whether any fade moved during this call, and the layout is rebuilt
			// only if one did.
			sbyte direction = 0;
			bool hideScore = controller.GetUserOptions(false).Misc.HideStatsbarMobile;
			bool hideMenu = controller.ShouldHideMenu();
			// The hide and show branches for each bar exclude each other. Fading out takes 3 *
			// screen.NY per call and fading in takes 6 * screen.NY, so a bar shows again in half
			// as many calls as it takes to hide.
			if (hideMenu && menuShown && controller.Host.NX >= hideAt)
			{
				menuFade -= 3f * screen.NY;
				if (menuFade <= 0f)
				{
					menuFade = 0f;
					menuShown = false;
					// hintShown is never cleared in this class, so the hint starts only the first
					// time the menu finishes hiding.
					if (!hintShown)
					{
						hintStage = 1;
						hintShown = true;
						hintAlpha = 0f;
						hintPhrase = LanguageManager.GetSectionIndex(StringTable.aPf());
					}
				}
				direction = -1;
			}
			if ((!hideMenu || controller.Host.NX < hideAt) && menuFade < 1f)
			{
				menuShown = true;
				menuFade += 6f * screen.NY;
				if (menuFade >= 1f)
				{
					menuFade = 1f;
				}
				direction = 1;
			}
			if (hideScore && scoreShown && controller.Host.NX >= hideAt)
			{
				scoreFade -= 3f * screen.NY;
				if (scoreFade <= 0f)
				{
					scoreFade = 0f;
					scoreShown = false;
				}
				direction = -1;
			}
			if ((!hideScore || controller.Host.NX < hideAt) && scoreFade < 1f)
			{
				scoreShown = true;
				scoreFade += 6f * screen.NY;
				if (scoreFade >= 1f)
				{
					scoreFade = 1f;
				}
				direction = 1;
			}
			// The score panel and every widget in its chain receive the new score fade, with the
			// widgets' value scaled by the ScoreTimeBlend option.
			if (direction != 0 && hideScore && ShowsTypeLabel() && optionsHud.activePanel != null)
			{
				Panel panel = optionsHud.activePanel.a(gui.B());
				if (panel != null)
				{
					panel.B(scoreFade);
					for (Widget textBox = panel.ax().h(); textBox != null; textBox = textBox.BL())
					{
						textBox.j(scoreFade * controller.GetUserOptions(false).Misc.ScoreTimeBlend);
					}
				}
			}
			if (direction != 0)
			{
				ApplyLayout();
			}
			if (hintStage <= 0)
			{
				return;
			}
			// The hint fades in at 2 * screen.NY, holds until NX passes hintHoldUntil (2 after it
			// reached full alpha), then fades out and sets the stage back to 0.
			if (hintStage == 1)
			{
				hintAlpha += 2f * screen.NY;
				if (hintAlpha >= 1f)
				{
					hintAlpha = 1f;
					hintHoldUntil = controller.Host.NX + 2.0;
					hintStage = 2;
				}
			}
			else if (hintStage == 2 && controller.Host.NX >= hintHoldUntil)
			{
				hintAlpha -= 2f * screen.NY;
				if (hintAlpha <= 0f)
				{
					hintAlpha = 0f;
					hintStage = 0;
				}
			}
		}

		public void Draw()
		{
			if (!DeviceProfile.IsPhoneFamily())
			{
				return;
			}
			// With no actionPanel.Bry nothing is drawn, including the hint.
			if (actionPanel.Bry == null)
			{
				return;
			}
			screen.No.ar();
			float brightness = controller.GetScreenManager(false).g().B();
			if (menuShown && controller.TopBanner != null)
			{
				ColourRGBA colour;
				// While the menu is auto-hiding with the type label, the banner and action panel
				// are drawn with alpha menuFade; otherwise they are fully opaque.
				if (controller.ShouldHideMenu() && ShowsTypeLabel() && menuFade < 1f)
				{
					screen.No.d(false);
					colour = new ColourRGBA(brightness, brightness, brightness, menuFade);
					controller.TopBanner.a(ref colour);
					screen.No.P();
					actionPanel.A(menuFade);
				}
				else
				{
					screen.No.d(false);
					colour = new ColourRGBA(brightness, brightness, brightness, 1f);
					controller.TopBanner.a(ref colour);
					screen.No.P();
					actionPanel.A(1f);
				}
			}
			if (scoreShown && optionsHud.activePanel != null && optionsHud.currentPanel != null)
			{
				// If the active score panel's vH is not this gui, both score panel references are
				// cleared and Draw returns early, so the hint is skipped for this frame.
				if ((object)optionsHud.activePanel.vH != (object)gui)
				{
					Log.c((Log.LogEntry)null);
					optionsHud.currentPanel = null;
					optionsHud.activePanel = null;
					return;
				}
				ColourRGBA colourRGBA = optionsHud.currentPanel.w();
				// Brightness is written back only when a colour channel differs, so the panel tint
				// follows the current brightness value.
				if (colourRGBA.R != brightness || colourRGBA.G != brightness || colourRGBA.bya != brightness)
				{
					optionsHud.currentPanel.a(brightness, brightness, brightness, 1f);
				}
				// A fully shown score bar is drawn in the current viewport. A partly faded one is
				// drawn through scoreViewport, which ApplyLayout shifts with the fade.
				if (scoreFade == 1f && !controller.GetUserOptions(false).Misc.HideStatsbarMobile)
				{
					screen.No.d(false);
					optionsHud.activePanel.k();
					optionsHud.UpdateBattery();
					screen.No.P();
				}
				else if (scoreFade > 0f)
				{
					if (controller.GetUserOptions(false).Misc.HideStatsbarMobile && ShowsTypeLabel())
					{
						screen.No.A(ref scoreViewport);
						screen.No.d(false);
						optionsHud.activePanel.k();
						optionsHud.UpdateBattery();
						screen.No.P();
						screen.No.ar();
					}
					else
					{
						screen.No.A(ref scoreViewport);
						screen.No.d(false);
						optionsHud.activePanel.k();
						optionsHud.UpdateBattery();
						screen.No.P();
						screen.No.ar();
					}
				}
			}
			// On the ActionPanelId screen the menu viewport is applied again after drawing.
			if (gui.I() == TableScreen.ActionPanelId)
			{
				ApplyMenuViewport();
			}
			if (hintStage <= 0)
			{
				return;
			}
			// The hint text is drawn twice, first in black at an offset of (shadowX, shadowY) and
			// then tinted by brightness at x 320. Both copies use hintAlpha.
			controller.GetEngineConfig().a((sbyte)1);
			float shadowX;
			float shadowY;
			if (DeviceProfile.IsTabletExplicit())
			{
				if (screen.al())
				{
					controller.GetEngineConfig().A(1.2f, 1f);
					shadowX = 2f;
					shadowY = 1.5f;
				}
				else
				{
					controller.GetEngineConfig().A(0.9f, 1.4f);
					shadowX = 1.6f;
					shadowY = 1.6f;
				}
			}
			else if (screen.al())
			{
				controller.GetEngineConfig().A(1.7f, 1.5f);
				shadowX = 2f;
				shadowY = 1.5f;
			}
			else
			{
				controller.GetEngineConfig().A(1.3f, 2f);
				shadowX = 2f;
				shadowY = 2f;
			}
			controller.GetEngineConfig().A(0f, 0f, 0f, hintAlpha);
			// Example: with the type label shown and the menu at the top, textY = 440 - 30 = 410.
			float textY = (float)((!ShowsTypeLabel()) ? 460 : 440) - ((!IsMenuAtTop()) ? 0f : 30f);
			controller.GetEngineConfig().A(320f + shadowX, textY + shadowY, LanguageManager.GetPhraseByIndexAlias(hintPhrase), false);
			controller.GetEngineConfig().A(brightness, brightness, brightness, hintAlpha);
			controller.GetEngineConfig().A(320f, textY, LanguageManager.GetPhraseByIndexAlias(hintPhrase), false);
			controller.GetEngineConfig().h();
		}

		public void ApplyMenuViewport()
		{
			if (!DeviceProfile.IsPhoneFamily())
			{
				return;
			}
			// When menu and score both auto-hide with the type label, screen.No.ar() is called
			// instead of applying menuViewport.
			if (controller.ShouldHideMenu() && controller.GetUserOptions(false).Misc.HideStatsbarMobile && ShowsTypeLabel())
			{
				screen.No.ar();
			}
			else
			{
				screen.No.A(ref menuViewport);
			}
		}

		public void EndDraw()
		{
			if (!DeviceProfile.IsPhoneFamily())
			{
				return;
			}
			screen.No.ar();
		}

		/// <summary>
		/// If ApplyLayout returns early because no game is active, actionPanel.D() still runs here.
		/// </summary>
		public void Refresh()
		{
			if (DeviceProfile.IsPhoneFamily())
			{
				ApplyLayout();
				actionPanel.D();
			}
		}
	}
}
