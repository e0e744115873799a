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

        // A click on a row of the awards list shows that row's task.
        [Fact]
        [Trait("Category", "Graphics")]
        public void AClickOnAnAwardsRowShowsItsTask()
        {
            GameScreen host = null;
            try
            {
                GameController controller = TestGame.Start(out host);
                TableScreen table = controller.GetScreenManager(false);
                GuiManager gui = controller.GetTable(false);
                Assert.True(table.Show(TableScreen.DoubleAction));
                AwardsScreen awards = table.GetSeatLayout();
                Engine.Dimension row;
                Assert.True(awards.Items.TryGetRowArea(1, out row));
                Microsoft.Xna.Framework.Vector2 at = new Microsoft.Xna.Framework.Vector2(gui.Scaler.ScaleWidth(row.X + row.W / 2), gui.Scaler.ScaleHeight(row.Y + row.H / 2));
                gui.HandleInput(new InputEvents.InputEvent(InputEvents.EventType.PointerMove, at, 0, false, default(GameCommand)));
                gui.HandleInput(new InputEvents.InputEvent(InputEvents.EventType.PointerButton, at, 0, true, default(GameCommand)));
                gui.HandleInput(new InputEvents.InputEvent(InputEvents.EventType.PointerButton, at, 0, false, default(GameCommand)));
                Assert.True(gui.HasPrompt());
                Assert.Equal(awards.Items.Rows[1][0], gui.GetPrompt().Title);
            }
            finally
            {
                TestGame.Finish(host);
            }
        }
    }
}
