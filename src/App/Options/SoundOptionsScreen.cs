/*
 * Edits card, controller, menu, awards and music volumes in the user options through five sliders,
 * and keeps on flags, resolution settings and live playback in step. The bind step A(object)
 * zeroes volumes that the resolution settings have switched off, configures the sliders, and runs
 * each On...Changed with a null request so only flags and captions refresh. Slider handlers store
 * raw values; A(Widget, request) then runs the matching On...Changed with the request, which
 * derives the on flag from volume > 0, may switch sound back on globally and may play a preview
 * throttled by nextSoundTime. a() compares the music settings with snapshots, starts or updates
 * music on a volume change and stops it two seconds later. CloseSoundOptions pushes the final
 * volumes and stops the music.
 */
namespace App.Options
{
    using System;
    using System.Collections.Generic;
    using App.Screens;
    using App.Screens2;
    using App.Toolkit;
    using Core;
    using Resources;
    using DeviceProfile = App.Toolkit.DeviceProfile;

    // Implements options commands.
    public class SoundOptionsScreen : SoundOptionsScreenLayout
    {
        private GameController controller;

        /// <summary>
        /// Snapshots taken at bind time; a() compares the live music settings against them and
        /// updates them after reacting.
        /// </summary>
        private bool musicOn;
        private byte musicVolume;
        /// <summary>
        /// Deadline two seconds after the latest music volume change; null means no stop is
        /// pending.
        /// </summary>
        private DateTime? musicStopTime;
        /// <summary>
        /// MinValue means no preview has been armed yet. The first user change only arms a 0.1 s
        /// timer and plays nothing.
        /// </summary>
        private DateTime nextSoundTime = DateTime.MinValue;
        /// <summary>
        /// Starts at -1 so the first card preview uses DealSoundBase + 0. It then cycles, for
        /// example 0, 1, 2, 0 when DealSoundCount is 3.
        /// </summary>
        private int dealSoundIndex = -1;

        public SoundOptionsScreen(
            GameController controller,
            GuiManager gui,
            ScreenContext context)
            : base(gui, context)
        {
            this.controller = controller;

            Log.B(this.controller != null, StringTable.aec());
        }

        public override void A(Message message)
        {
        }

        public override void A(object data)
        {
            // Missing options, il, or user options are logged, and the bind stops before any
            // slider is touched.
            if (controller.GetOptions() == null ||
                controller.GetOptions().il == null ||
                controller.GetUserOptions(true) == null)
            {
                Log.h(null);
                return;
            }

            // With sound off in the resolution settings, all four sound groups start at zero;
            // music is forced off separately.
            if (!controller.GetResolutionSettings().SoundOn)
            {
                controller.GetUserOptions(false).Sounds.CardSoundsOn = false;
                controller.GetUserOptions(false).Sounds.CardSoundsVol = 0f;
                controller.GetUserOptions(false).Sounds.ControllerSoundsOn = false;
                controller.GetUserOptions(false).Sounds.ControllerSoundsVol = 0f;
                controller.GetUserOptions(false).Sounds.AwardsSoundsOn = false;
                controller.GetUserOptions(false).Sounds.AwardsSoundsVol = 0f;
                controller.GetUserOptions(false).Sounds.MenuSoundsOn = false;
                controller.GetUserOptions(false).Sounds.MenuSoundsVol = 0f;
            }

            if (!controller.GetResolutionSettings().MusicOn)
            {
                controller.GetUserOptions(false).Sounds.GameMusicOn = false;
                controller.GetUserOptions(false).Sounds.GameMusicVol100 = 0;
            }

            musicOn = controller.GetUserOptions(false).Sounds.GameMusicOn;
            musicVolume = controller.GetUserOptions(false).Sounds.GameMusicVol100;

            if (ToggleOne != null)
            {
                // Float sliders use A(0f, 1f, 0f, 0f) and hold the 0 to 1 volumes, while the music
                // slider uses 0 to 100 for the byte GameMusicVol100.
                ToggleOne.A(true, 1f);
                ToggleOne.A(0f, 1f, 0f, 0f);
                ToggleOne.A<float>(controller.GetUserOptions(false).Sounds.CardSoundsVol,
                    new Slider.SliderChangedHandler(OnCardVolumeSlid), false);
            }
            if (ToggleFive != null)
            {
                ToggleFive.A(true, 1f);
                ToggleFive.A(0f, 1f, 0f, 0f);
                ToggleFive.A<float>(controller.GetUserOptions(false).Sounds.ControllerSoundsVol,
                    new Slider.SliderChangedHandler(OnControllerVolumeSlid), false);
            }
            if (ToggleFour != null)
            {
                ToggleFour.A(true, 1f);
                ToggleFour.A(0f, 1f, 0f, 0f);
                ToggleFour.A<float>(controller.GetUserOptions(false).Sounds.MenuSoundsVol,
                    new Slider.SliderChangedHandler(OnMenuVolumeSlid), false);
            }
            if (ToggleThree != null)
            {
                ToggleThree.A(true, 1f);
                ToggleThree.A(0f, 1f, 0f, 0f);
                ToggleThree.A<float>(controller.GetUserOptions(false).Sounds.AwardsSoundsVol,
                    new Slider.SliderChangedHandler(OnAwardsVolumeSlid), false);
            }
            if (ToggleTwo != null)
            {
                ToggleTwo.A(true, 1f);
                ToggleTwo.A(0, 100, 0, 0);
                ToggleTwo.A<byte>(controller.GetUserOptions(false).Sounds.GameMusicVol100,
                    new Slider.SliderChangedHandler(OnMusicVolumeSlid), false);
            }

            // A null request stops each handler before any preview or music update, so binding
            // plays no sound.
            IsReady();
            OnCardSoundChanged(null);
            OnControllerSoundChanged(null);
            OnMenuSoundChanged(null);
            OnAwardsSoundChanged(null);
            OnMusicChanged(null);

            if (DeviceProfile.IsPhoneFamily())
            {
                BuildNavigation();
            }
        }

        /// <summary>
        /// Custom navigation is built only on phone-family devices where Surface.al() is true and
        /// the device is not an explicit tablet. Each caption is paired with its slider, separated
        /// by empty rows, and ToggleFive is not placed in the rows.
        /// </summary>
        private void BuildNavigation()
        {
            if (!DeviceProfile.IsPhoneFamily())
            {
                return;
            }

            if (!Surface.al())
            {
                return;
            }

            if (DeviceProfile.IsTabletExplicit())
            {
                return;
            }

            List<Panel.WidgetRow> rows = new List<Panel.WidgetRow>();
            rows.Add(new Panel.WidgetRow(TitleCaption, (Widget)ToggleOne));
            rows.Add(new Panel.WidgetRow());
            rows.Add(new Panel.WidgetRow(CaptionThree, (Widget)ToggleFour));
            rows.Add(new Panel.WidgetRow());
            rows.Add(new Panel.WidgetRow(CaptionOne, (Widget)ToggleTwo));
            rows.Add(new Panel.WidgetRow());
            rows.Add(new Panel.WidgetRow(CaptionTwo, (Widget)ToggleThree));

            Panel panel = ToggleOne.ParentScreen;
            if (panel == null)
            {
                Log.c((Log.LogEntry)null);
                return;
            }
            // Runs aj() on the panel before handing it the rows; a missing parent panel is logged
            // and nothing is built.
            panel.aj();
            panel.A(rows);
        }

        public bool IsReady()
        {
            return true;
        }

        public void ResetState()
        {
        }

        public override void a()
        {
            if (controller.GetUserOptions(true) == null)
            {
                return;
            }

            bool on = controller.GetUserOptions(false).Sounds.GameMusicOn;
            byte volume = controller.GetUserOptions(false).Sounds.GameMusicVol100;

            // Turning music off stops it at once; turning it on only updates the snapshot.
            if (on != musicOn)
            {
                if (!on)
                {
                    controller.GetSessionSaver().StopGameMusic(false);
                }
                musicOn = on;
            }
            // A volume change while music is on starts it if it is silent, or else updates it, and
            // moves the stop deadline to two seconds out. Example: changes at t=0 and t=1.5 stop
            // music at t=3.5. A change while music is off only updates the snapshot.
            if (volume != musicVolume)
            {
                if (on)
                {
                    if (!controller.GetSessionSaver().IsMusicOn())
                    {
                        controller.GetSessionSaver().StartGameMusic();
                    }
                    else
                    {
                        controller.GetSessionSaver().UpdateMusic(false);
                    }
                    musicStopTime = DateTime.Now.AddSeconds(2d);
                }
                musicVolume = volume;
            }
            // Checked on every call; when the deadline passes, music stops and the deadline
            // clears.
            if (musicStopTime.HasValue && DateTime.Now >= musicStopTime.Value)
            {
                controller.GetSessionSaver().StopGameMusic(false);
                musicStopTime = null;
            }
        }

        /// <summary>
        /// Returns true when the control is one of the sliders or MainPanel claims it; any other
        /// control returns false.
        /// </summary>
        public override bool A(Widget control, Widget.PendingRequest request)
        {
            if (control == ToggleOne)
            {
                OnCardSoundChanged(request);
            }
            else if (control == ToggleFive)
            {
                OnControllerSoundChanged(request);
            }
            else if (control == ToggleFour)
            {
                OnMenuSoundChanged(request);
            }
            else if (control == ToggleThree)
            {
                OnAwardsSoundChanged(request);
            }
            else if (control == ToggleTwo)
            {
                OnMusicChanged(request);
            }
            else if (MainPanel != null && MainPanel.A(control))
            {
                // The page's close or back button closes the screen and returns to the menu.
                CloseSoundOptions(true);
            }
            else
            {
                return false;
            }
            return true;
        }

        public void OnCardSoundChanged(Widget.PendingRequest request)
        {
            // The on flag always follows the volume, so a slider at 0 switches the group off.
            controller.GetUserOptions(false).Sounds.CardSoundsOn =
                    controller.GetUserOptions(false).Sounds.CardSoundsVol > 0f;
            // Turning a group on while il.iy.SoundOn is false sets the resolution SoundOn, applies
            // settings with a(false), and resumes the game.
            if (controller.GetUserOptions(false).Sounds.CardSoundsOn &&
                !controller.GetOptions().il.iy.SoundOn)
            {
                controller.GetResolutionSettings().SoundOn = true;
                controller.GetSettings(false).a(false);
                controller.ResumeGame();
            }

            ToggleOne.B(FormatVolume(controller.GetUserOptions(false).Sounds.CardSoundsVol));

            if (request == null)
            {
                return;
            }

            // Previews play at most once per 0.1 s: a change before nextSoundTime is dropped, and
            // each played sample re-arms the timer.
            if (nextSoundTime == DateTime.MinValue)
            {
                nextSoundTime = DateTime.Now.AddSeconds(0.1);
                return;
            }
            if (DateTime.Now < nextSoundTime)
            {
                return;
            }

            // Volumes are pushed before playing so the preview uses the new level.
            controller.GetSessionSaver().UpdateVolumes();
            dealSoundIndex++;
            if (dealSoundIndex >= SoundManager.DealSoundCount)
            {
                dealSoundIndex = 0;
            }
            controller.GetSessionSaver().PlaySoundSlot(SoundManager.DealSoundBase + dealSoundIndex);

            nextSoundTime = DateTime.Now.AddSeconds(0.1);
        }

        public void OnControllerSoundChanged(Widget.PendingRequest request)
        {
            controller.GetUserOptions(false).Sounds.ControllerSoundsOn =
                    controller.GetUserOptions(false).Sounds.ControllerSoundsVol > 0f;
            if (controller.GetUserOptions(false).Sounds.ControllerSoundsOn &&
                !controller.GetOptions().il.iy.SoundOn)
            {
                controller.GetResolutionSettings().SoundOn = true;
                controller.GetSettings(false).a(false);
                controller.ResumeGame();
            }

            ToggleFive.B(FormatVolume(controller.GetUserOptions(false).Sounds.ControllerSoundsVol));

            if (request == null)
            {
                return;
            }

            if (nextSoundTime == DateTime.MinValue)
            {
                nextSoundTime = DateTime.Now.AddSeconds(0.1);
                return;
            }
            if (DateTime.Now < nextSoundTime)
            {
                return;
            }

            controller.GetSessionSaver().UpdateVolumes();
            // Shares nextSoundTime with the card previews, so moving either slider throttles the
            // other.
            controller.GetSessionSaver().PlaySoundSlot(SoundManager.ControllerSoundIndex);

            nextSoundTime = DateTime.Now.AddSeconds(0.1);
        }

        private void OnMenuSoundChanged(Widget.PendingRequest request)
        {
            controller.GetUserOptions(false).Sounds.MenuSoundsOn =
                    controller.GetUserOptions(false).Sounds.MenuSoundsVol > 0f;
            if (controller.GetUserOptions(false).Sounds.MenuSoundsOn &&
                !controller.GetOptions().il.iy.SoundOn)
            {
                controller.GetResolutionSettings().SoundOn = true;
                controller.GetResolutionSettings().MenuSoundsOn = true;
                controller.GetResolutionSettings().MenuSoundsVolume = controller.GetUserOptions(false).Sounds.MenuSoundsVol;
                controller.GetSettings(false).a(false);
                controller.ResumeGame();
            }
            // Unlike the other groups, the menu flag and volume are copied into the resolution
            // settings on every call, not only when sound is re-enabled.
            controller.GetResolutionSettings().MenuSoundsOn =
                    controller.GetUserOptions(false).Sounds.MenuSoundsOn;
            controller.GetResolutionSettings().MenuSoundsVolume =
                    controller.GetUserOptions(false).Sounds.MenuSoundsVol;

            ToggleFour.B(FormatVolume(controller.GetUserOptions(false).Sounds.MenuSoundsVol));

            if (request == null)
            {
                return;
            }

            // When menu sounds are on, the table's sound starts if G() is false and its volume is
            // set. When they are off, a running sound is stopped through g().
            if (controller.GetUserOptions(false).Sounds.MenuSoundsOn)
            {
                if (!controller.GetTable(false).G())
                {
                    controller.GetSessionSaver().PlayMenuSound();
                }
                controller.GetTable(false).a(controller.GetUserOptions(false).Sounds.MenuSoundsVol);
                return;
            }
            if (controller.GetTable(false).G())
            {
                controller.GetTable(false).g();
            }
        }

        private void OnAwardsSoundChanged(Widget.PendingRequest request)
        {
            controller.GetUserOptions(false).Sounds.AwardsSoundsOn =
                    controller.GetUserOptions(false).Sounds.AwardsSoundsVol > 0f;
            if (controller.GetUserOptions(false).Sounds.AwardsSoundsOn &&
                !controller.GetOptions().il.iy.SoundOn)
            {
                controller.GetResolutionSettings().SoundOn = true;
                controller.GetSettings(false).a(false);
                controller.ResumeGame();
            }

            ToggleThree.B(FormatVolume(controller.GetUserOptions(false).Sounds.AwardsSoundsVol));

            // There is no preview or throttle here: the display manager's a() runs only for
            // non-null requests that are not user actions.
            if (request == null ||
                request.IsUserAction)
            {
                return;
            }

            controller.GetDisplayManager().a();
        }

        /// <summary>
        /// Values outside 0 to 1 are logged but still formatted. Zero or below gives
        /// StringTable.xO(), values in (0, 0.01] give StringTable.LI(), and others give a rounded
        /// percentage, for example 0.256 gives 26. Math.Round rounds halves to even, so 0.125 gives
        /// 12.
        /// </summary>
        private string FormatVolume(float volume)
        {
            if (volume < 0f ||
                volume > 1f)
            {
                Log.B((Log.LogEntry)null);
            }

            if (volume <= 0f)
            {
                return StringTable.xO();
            }
            if (volume <= 0.01f)
            {
                return StringTable.LI();
            }

            return Math.Round((double)(volume * 100f)).ToString();
        }

        private void OnMusicChanged(Widget.PendingRequest request)
        {
            // Music has no separate global-sound switch here; the caption shows the 0 to 100
            // number or StringTable.xO() when it is off.
            controller.GetUserOptions(false).Sounds.GameMusicOn =
                    controller.GetUserOptions(false).Sounds.GameMusicVol100 > 0;
            ToggleTwo.B(controller.GetUserOptions(false).Sounds.GameMusicOn
                    ? controller.GetUserOptions(false).Sounds.GameMusicVol100.ToString()
                    : StringTable.xO());
            if (request == null)
            {
                return;
            }

            controller.GetSessionSaver().UpdateMusic(false);
        }

        /// <summary>
        /// Always reports that exit may proceed, whatever force is; it closes without returning to
        /// the menu.
        /// </summary>
        public void TryExit(bool force, out bool exit)
        {
            exit = true;
            CloseSoundOptions(false);
        }

        public void CloseSoundOptions(bool returnToMenu)
        {
            controller.UpdateCardSounds();
            controller.GetSessionSaver().UpdateVolumes();
            controller.GetSessionSaver().StopGameMusic(false);
            // Clearing the deadline stops a() from stopping the music a second time after close.
            musicStopTime = null;
            if (!returnToMenu)
            {
                return;
            }

            controller.GetScreenManager(false).e().C();
        }

        /// <summary>
        /// Slider callbacks only store the value; flags, captions and previews follow when
        /// A(Widget, request) runs the matching On...Changed.
        /// </summary>
        private void OnCardVolumeSlid(Slider slider)
        {
            controller.GetUserOptions(false).Sounds.CardSoundsVol = slider.J();
        }

        private void OnControllerVolumeSlid(Slider slider)
        {
            controller.GetUserOptions(false).Sounds.ControllerSoundsVol = slider.J();
        }

        private void OnMenuVolumeSlid(Slider slider)
        {
            controller.GetUserOptions(false).Sounds.MenuSoundsVol = slider.J();
        }

        private void OnAwardsVolumeSlid(Slider slider)
        {
            controller.GetUserOptions(false).Sounds.AwardsSoundsVol = slider.J();
        }

        private void OnMusicVolumeSlid(Slider slider)
        {
            controller.GetUserOptions(false).Sounds.GameMusicVol100 = slider.K();
        }
    }
}
