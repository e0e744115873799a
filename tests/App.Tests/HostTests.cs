using Microsoft.Xna.Framework;
using Xunit;

namespace App.Tests
{
    /// <summary>
    /// The game host (Core.DeviceProfile): the window maps to the 640x480 design space.
    /// </summary>
    [Collection("Graphics")]
    public class HostTests
    {
        private class RecordingHost : Core.DeviceProfile
        {
            public RecordingHost() : base(false, new ScreenSize(320, 240), null, "host", false, null, null, ScreenFlags.Default)
            {
            }
        }

        [Fact]
        public void WindowPixelsMapToTheDesignSpaceAndBack()
        {
            using (RecordingHost host = new RecordingHost())
            {
                host.NO.SetDesignSize(new Engine.ISize(1280, 960));
                Vector2 pixel = new Vector2(640f, 480f);
                Vector2 design = host.A(ref pixel);
                Assert.Equal(new Vector2(320f, 240f), design);
                Assert.Equal(pixel, host.a(ref design));
                Assert.Equal(Core.DeviceProfile.Layout.Desktop, host.A(Core.DeviceProfile.Layout.Unset));
            }
            Core.DeviceProfile.Finish();
        }

        // The window takes its size while the host starts (after the device exists): the design
        // space then maps onto the whole window.
        [Fact]
        public void DesignSpaceFillsTheWindowAfterStart()
        {
            App.Screens.GameScreen host = new App.Screens.GameScreen(false, new Core.DeviceProfile.ScreenSize(1280, 960), null, "t", false, null, null, false);
            try
            {
                host.RunOneFrame();
                Vector2 corner = new Vector2(640f, 480f);
                Assert.Equal(new Vector2(1280f, 960f), host.a(ref corner));
            }
            finally
            {
                host.Dispose();
                Core.DeviceProfile.Finish();
            }
        }

        // A prompt's body (wrapped text) draws in the frame without a sprite batch error in the log.
        [Fact]
        public void PromptBodyDrawsInsideATextPass()
        {
            App.Screens.GameScreen host = new App.Screens.GameScreen(false, new Core.DeviceProfile.ScreenSize(640, 480), null, "t", false, null, null, false);
            try
            {
                host.RunOneFrame();
                App.Screens2.GameController controller = (App.Screens2.GameController)typeof(App.Screens.GameScreen).GetField("controller", TestGame.Any).GetValue(host);
                controller.GetTable(false).ShowMessage("t", "t");
                host.RunOneFrame();
                Assert.DoesNotContain("Begin has not", System.IO.File.ReadAllText(Core.Diagnostics2.LogPath));
            }
            finally
            {
                TestGame.Finish(host);
            }
        }

        // A desktop has no battery meter: the display tab's battery sliders stay disabled once the
        // tab shows (its panels are rearranged after the screen disabled them).
        [Fact]
        public void DisplayTabKeepsTheBatterySlidersDisabled()
        {
            App.Screens.GameScreen host;
            App.Screens2.GameController controller = TestGame.Start(out host);
            try
            {
                App.Screens.TableScreen table = controller.GetScreenManager(false);
                App.Screens2.MenuPanel registry = table.GetRoundController().GetRegistry(false);
                Assert.Null(controller.GetHelpOverlay());
                Assert.True(registry.Open(registry.GetEntries().FindIndex(e => e.Id == App.Screens.TableScreen.SideBetAction)));
                Assert.False(table.GetSideBetControl().DesktopRow13Value.Enabled);
            }
            finally
            {
                TestGame.Finish(host);
            }
        }
    }
}
