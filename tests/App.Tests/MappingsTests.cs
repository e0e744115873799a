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
            GameScreen host;
            GameController controller = TestGame.Start(out host);
            try
            {
                TableScreen table = controller.GetScreenManager(false);
                MenuPanel registry = table.GetRoundController().GetRegistry(false);

                controller.GetUserOptions(false).Misc.BatteryTrans = 50;
                Assert.True(registry.Open(registry.GetEntries().FindIndex(e => e.Id == TableScreen.SideBetAction)));
                table.GetSideBetControl().DesktopRow13Value.HandlePointerEvent(new App.Toolkit.GuiManager.PointerEvent(App.Toolkit.GuiManager.PointerAction.Drag, true));
                Assert.Equal(60, controller.GetUserOptions(false).Misc.BatteryTrans);
            }
            finally
            {
                TestGame.Finish(host);
            }
        }
    }
}
