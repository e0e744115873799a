using App.Screens;
using App.Screens2;
using Xunit;

namespace App.Tests
{
    [Collection("Graphics")]
    public class MappingsTests
    {
        // A step of the battery transparency slider on the display options tab stores the
        // slider's new value (0..100 by tens) in the user options, not the widget's list index.
        [Fact]
        [Trait("Category", "Graphics")]
        public void SliderStepOnTheDisplayTabStoresItsValue()
        {
            GameScreen host = new GameScreen(false, new Core.DeviceProfile.ScreenSize(640, 480), "t", null, false, null, null, false);
            try
            {
                host.RunOneFrame();
                GameController controller = (GameController)typeof(GameScreen)
                    .GetField("controller", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(host);
                App.Sessions.ProfileStorage profiles = controller.GetScreenManager(false).GetSeatsPanel().RequireSessionState().Overlay;
                string country;
                bool shown, template;
                App.Sessions.UserProfile profile;
                profiles.TryLoadProfile("t", "t", true, out country, out shown, out template, out profile);
                controller.LoadGame(profile ?? profiles.CreateProfile("t", "t", string.Empty), true, false);
                TableScreen table = controller.GetScreenManager(false);
                MenuPanel registry = table.GetRoundController().GetRegistry(false);

                controller.GetUserOptions(false).Misc.BatteryTrans = 50;
                Assert.True(registry.Open(registry.GetEntries().FindIndex(e => e.Id == TableScreen.SideBetAction)));
                table.GetSideBetControl().DesktopRow13Value.HandlePointerEvent(new App.Toolkit.GuiManager.PointerEvent(App.Toolkit.GuiManager.PointerAction.Drag, true));
                Assert.Equal(60, controller.GetUserOptions(false).Misc.BatteryTrans);
            }
            finally
            {
                host.Dispose();
                Core.DeviceProfile.Finish();
            }
        }
    }
}
