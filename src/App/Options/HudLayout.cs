/*
 * Builds and updates a status bar on phone-family devices, holding time, clock and score labels
 * plus a battery meter centred over ValueLabel. The bind step A(object) finds TitleLabel's panel
 * and its workspace, which stops the bind if either is missing. On al() profiles it resizes the
 * bar and labels from fixed sizes scaled by ActiveProfile.NO.Re, then fills the labels and calls
 * LayoutHud. LayoutHud applies the user's Misc options and a shared grey shade to each label, then
 * calls LayoutScore to size and centre the meter. activePanel and currentPanel are shared by the
 * bind, LayoutHud, RefreshPanel and ClearPanel; ClearPanel drops both references and calls A() on
 * the screen manager's m().
 */
namespace App.Options
{
    using System.Runtime.InteropServices;
    using App.Screens;
    using App.Screens2;
    using App.Sessions;
    using App.Toolkit;
    using Core;
    using Engine;
    using Resources;
    using DeviceProfile = App.Toolkit.DeviceProfile;

    public class HudLayout : HudBarLayout
    {
        private GameController controller;
        /// <summary>
        /// Workspace YF of TitleLabel's panel. When it is non-null, LayoutHud may clear the bar
        /// instead of laying it out.
        /// </summary>
        public Workspace activePanel;
        /// <summary>
        /// At the end of a full bind this holds Panel, not TitleLabel's panel; RefreshPanel sets it
        /// to TitleLabel's panel instead.
        /// </summary>
        public Panel currentPanel;

        public HudLayout(GameController controller, ScreenContext context)
            : base(context)
        {
            this.controller = controller;
            activePanel = null;
            currentPanel = null;
        }

        public override void a()
        {
        }

        /// <summary>
        /// Returns false for every widget, so no press is handled here.
        /// </summary>
        public override bool A(Widget widget, Widget.PendingRequest request)
        {
            return false;
        }

        public override void A(Message message)
        {
        }

        public override void A(object data = null)
        {
            // Non-phone devices log and return before any field changes.
            if (!DeviceProfile.IsPhoneFamily())
            {
                Log.e(StringTable.Text197());
                return;
            }
            // Each failed check stops the bind and keeps the fields set so far. For example, a
            // missing workspace leaves currentPanel at TitleLabel's panel and activePanel null.
            if (!Log.a(TitleLabel != null, StringTable.hv()))
            {
                return;
            }
            currentPanel = TitleLabel.p();
            if (!Log.a(currentPanel != null, StringTable.Text160()))
            {
                return;
            }
            currentPanel.BA();
            activePanel = currentPanel.YF;
            if (!Log.a(activePanel != null, StringTable.Ih()))
            {
                return;
            }
            // The workspace selects its first item and has its input disabled before currentPanel
            // moves to Panel.
            activePanel.SelectFirst();
            activePanel.DisableInput();
            currentPanel = Panel;
            currentPanel.D(false);

            if (ActiveProfile.al())
            {
                float barHeight, barTop, labelY, labelHeight, valueY, valueHeight, scaleX, scaleY;
                // Explicit phones get a 23-unit bar with 19- and 18-unit rows; other phone-family
                // devices get a 13-unit bar.
                if (DeviceProfile.IsPhoneExplicit())
                {
                    barHeight = 23f;
                    barTop = 480f;
                    labelY = 1f;
                    labelHeight = 19f;
                    valueY = 2f;
                    valueHeight = 18f;
                    scaleX = 0.9f;
                    scaleY = 0.95f;
                }
                else
                {
                    barHeight = 13f;
                    barTop = 481f;
                    labelY = 0f;
                    labelHeight = 10f;
                    valueY = 1f;
                    valueHeight = 8f;
                    scaleX = 0.9f;
                    scaleY = 0.95f;
                }

                // Only the heights grow, and each label row grows by the bar's absolute gain.
                // Example: phone with Re 1.5 gives bar 34.5, a gain of 11.5, so label 30.5, value
                // 29.5 and scaleY 1.425; the Y offsets stay fixed.
                float scale = ActiveProfile.NO.Re;
                float baseHeight = barHeight;
                barHeight *= scale;
                labelHeight += barHeight - baseHeight;
                valueHeight += barHeight - baseHeight;
                scaleY *= scale;

                Dimension bounds = currentPanel.Y();
                // The bar's bottom edge stays at barTop, so it grows upward; for example 480 -
                // 34.5 puts the top at 445.5. X and width are kept.
                currentPanel.B(bounds.X, barTop - barHeight, bounds.W, barHeight);

                // Each label keeps the X and W returned by t() and gets its new Y, height and
                // scale.
                bounds = TitleLabel.t();
                TitleLabel.A(bounds.X, labelY, bounds.W, labelHeight);
                TitleLabel.B(scaleX, scaleY);

                bounds = SubtitleLabel.t();
                SubtitleLabel.A(bounds.X, labelY, bounds.W, labelHeight);
                SubtitleLabel.B(scaleX, scaleY);

                bounds = FooterCloseButton.t();
                FooterCloseButton.A(bounds.X, labelY, bounds.W, labelHeight);
                FooterCloseButton.B(scaleX, scaleY);

                bounds = ValueLabel.t();
                ValueLabel.A(bounds.X, valueY, bounds.W, valueHeight);
                ValueLabel.B(scaleX, scaleY);
            }

            // The main label is cleared, the second takes the input helper's d(), the score takes
            // stats C(), and ValueLabel's text is cleared.
            SetMainLabel(null);
            SetSecondLabel(controller.GetInputHelper().d());
            SetScoreLabel(controller.GetStats().C());
            ValueLabel.B((string)null);
            controller.GetHelpOverlay()?.Refresh();
            // LayoutHud runs after the texts are set, and the history controller's C() runs last.
            LayoutHud();
            controller.GetHistoryController().C();
        }

        public void LayoutHud()
        {
            // With a workspace active, xA.O() true and time, clock and score all off, the bar is
            // cleared after passing StringTable.GetString6091() to xA.l().a; this is the same
            // string RefreshPanel matches.
            if (activePanel != null &&
                xA.O() &&
                !controller.GetUserOptions(false).Misc.ShowTime &&
                !controller.GetUserOptions(false).Misc.ShowClock &&
                !controller.GetUserOptions(false).Misc.ShowScore)
            {
                xA.l().a(StringTable.GetString6091());
                ClearPanel();
                return;
            }

            // One shade from the screen manager's g().B() becomes R, G and B with alpha 1 on every
            // label.
            float shade = controller.GetScreenManager(false).g().B();

            if (TitleLabel != null)
            {
                TitleLabel.p();
            }

            if (TitleLabel != null)
            {
                TitleLabel.B(controller.GetUserOptions(false).Misc.ShowTime);
                TitleLabel.j(controller.GetUserOptions(false).Misc.ScoreTimeBlend);
                TitleLabel.B(shade, shade, shade, 1f);
            }
            if (SubtitleLabel != null)
            {
                Dimension bounds = SubtitleLabel.t();
                if (controller.GetUserOptions(false).Misc.ShowBatteryMobile)
                {
                    // With the battery shown, the subtitle's right edge sits as far left of 320 as
                    // ValueLabel's X is right of it. Example: W 60 and value X 340 give X 240, a
                    // right edge of 300. Without the battery it is centred, giving X 290.
                    bounds.X = 320f - bounds.W - (ValueLabel.t().X - 320f);
                }
                else
                {
                    bounds.X = 320f - bounds.W / 2f;
                }
                SubtitleLabel.a(ref bounds);
                SubtitleLabel.B(controller.GetUserOptions(false).Misc.ShowClock);
                SubtitleLabel.j(controller.GetUserOptions(false).Misc.ScoreTimeBlend);
                SubtitleLabel.B(shade, shade, shade, 1f);
            }
            if (ValueLabel != null)
            {
                ValueLabel.j(controller.GetUserOptions(false).Misc.ScoreTimeBlend);
                ValueLabel.B(shade, shade, shade, 1f);
                // The meter is laid out only when ValueLabel exists, after the label's own shade
                // is set.
                LayoutScore();
            }
            if (FooterCloseButton != null)
            {
                FooterCloseButton.B(controller.GetUserOptions(false).Misc.ShowScore);
                FooterCloseButton.j(controller.GetUserOptions(false).Misc.ScoreTimeBlend);
                FooterCloseButton.B(shade, shade, shade, 1f);
            }

            if (TitleLabel != null)
            {
                TitleLabel.p();
            }
        }

        public void ShowTimeText(TextSetting text) { SetMainLabel(text); }

        /// <summary>
        /// Text is written only while TitleLabel.ui matches StringTable.GetString6093(); otherwise
        /// the mismatch is logged and ClearPanel drops both panel references.
        /// </summary>
        public void SetMainLabel(TextSetting text)
        {
            if (TitleLabel == null)
            {
                return;
            }
            if (!StringUtil.A(TitleLabel.ui, StringTable.GetString6093()))
            {
                Log.e(StringTable.BOv());
                ClearPanel();
                return;
            }
            TitleLabel.A(text);
        }

        /// <summary>
        /// Same guard as SetMainLabel; the colour is only read, and it is applied only when it has
        /// a value.
        /// </summary>
        public void SetMainLabelColour(TextSetting text, [In, Optional, Tracked] ref ColourRGBA? colour)
        {
            if (TitleLabel == null)
            {
                return;
            }
            if (!StringUtil.A(TitleLabel.ui, StringTable.GetString6093()))
            {
                Log.e(StringTable.BOv());
                ClearPanel();
                return;
            }
            TitleLabel.A(text);
            if (colour.HasValue)
            {
                TitleLabel.A(ref colour);
            }
        }

        public void SetSecondLabel(TextSetting text)
        {
            if (SubtitleLabel == null)
            {
                return;
            }
            SubtitleLabel.A(text);
        }

        public void SetThirdLabel(TextSetting text)
        {
            if (SubtitleLabel == null)
            {
                return;
            }
            SubtitleLabel.A(text);
        }

        public void b(TextSetting text) { SetScoreLabel(text); }

        /// <summary>
        /// Score text appears only when the cursor controller's b() is false and the game is not a
        /// tutorial; otherwise the label gets StringTable.aMJ() through C() and the text argument
        /// is ignored.
        /// </summary>
        public void SetScoreLabel(TextSetting text)
        {
            if (FooterCloseButton == null)
            {
                return;
            }
            if (!controller.GetCursorController().b() && !controller.GetGameCore().aDt.Bkd.TutorialGame)
            {
                FooterCloseButton.A(text);
                return;
            }
            FooterCloseButton.C(StringTable.aMJ());
        }

        /// <summary>
        /// Unlike SetScoreLabel, this writes the text without the cursor or tutorial check.
        /// </summary>
        public void SetScoreLabelColour(TextSetting text, [In, Optional, Tracked] ref ColourRGBA? colour)
        {
            if (FooterCloseButton == null)
            {
                return;
            }
            FooterCloseButton.A(text);
            if (colour.HasValue)
            {
                FooterCloseButton.A(ref colour);
            }
        }

        public void LayoutScore()
        {
            if (ValueLabel == null)
            {
                return;
            }
            BatteryMeter meter = controller.GetHelpOverlay();
            if (meter == null)
            {
                return;
            }

            float shade = controller.GetScreenManager(false).g().B();
            meter.SetColour(shade, shade, shade);
            meter.SetDataPath(ValueLabel.BA());

            // The meter size is chosen by xA.B() cast to int. Index 0 gives zero size, and values
            // outside 0 to 4 throw IndexOutOfRangeException.
            float[] widths = new float[] { 0f, 52f, 40f, 35f, 28f };
            float[] heights = new float[] { 0f, 15f, 19f, 9f, 13f };
            float width = widths[(int)xA.B()];
            float halfWidth = width / 2f;
            float height = heights[(int)xA.B()];
            float halfHeight = height / 2f;

            Dimension labelBounds = ValueLabel.ai();
            // With the clock hidden, the label area becomes X 300, W 40, so the meter centres on x
            // 320. Example: index 1 is 52 by 15, giving X 294 and Y equal to the label's Y + H/2 -
            // 7.5.
            if (!controller.GetUserOptions(false).Misc.ShowClock)
            {
                labelBounds.X = 300f;
                labelBounds.W = 40f;
            }

            Dimension meterBounds = new Dimension(
                labelBounds.X + labelBounds.W / 2f - halfWidth,
                labelBounds.Y + labelBounds.H / 2f - halfHeight,
                width,
                height);
            meter.SetLayout(true, ref meterBounds);
        }

        /// <summary>
        /// Draws the meter only when ShowBatteryMobile is set and the overlay exists.
        /// </summary>
        public void UpdateBattery()
        {
            if (controller.GetUserOptions(false).Misc.ShowBatteryMobile)
            {
                controller.GetHelpOverlay()?.Draw(false);
            }
        }

        /// <summary>
        /// Both references are cleared first and restored only when the workspace title matches
        /// StringTable.GetString6091(), so any other panel leaves both null.
        /// </summary>
        public void RefreshPanel()
        {
            activePanel = null;
            currentPanel = null;
            if (TitleLabel != null &&
                TitleLabel.p() != null &&
                TitleLabel.p().YF != null &&
                StringUtil.A(TitleLabel.p().YF.Title, StringTable.GetString6091()))
            {
                currentPanel = TitleLabel.p();
                activePanel = currentPanel.YF;
            }
        }

        public void ClearPanel()
        {
            activePanel = null;
            currentPanel = null;
            ((ScreenBase)controller.GetScreenManager(false).m()).A();
        }
    }
}
