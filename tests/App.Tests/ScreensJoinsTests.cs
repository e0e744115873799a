using App.Screens;
using App.Screens2;
using App.Toolkit;
using Xunit;

namespace App.Tests
{
    [Collection("Graphics")]
    public class ScreensJoinsTests
    {
        // A closed screen marks the GUI as closing (PlayScreen then skips its list overlay and its
        // status message); the next frame of a showing screen, which GameController runs through
        // the menus' context, clears the mark.
        [Fact]
        [Trait("Category", "Graphics")]
        public void AFrameOfTheShowingScreenEndsTheClosing()
        {
            GameScreen host = null;
            try
            {
                GameController controller = TestGame.Start(out host);
                GuiManager gui = controller.GetTable(false);
                Assert.True(gui.ShowScreen(TableScreen.CallAction, null));
                gui.CloseScreen();
                Assert.True(gui.IsClosing());
                Assert.True(gui.ShowScreen(TableScreen.CallAction, null));
                controller.UpdateInput();
                Assert.False(gui.IsClosing());
            }
            finally
            {
                TestGame.Finish(host);
            }
        }
    }
}
