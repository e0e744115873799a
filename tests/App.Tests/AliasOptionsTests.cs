using App.Screens;
using App.Screens2;
using App.Toolkit;
using Xunit;

namespace App.Tests
{
    [Collection("Graphics")]
    public class AliasOptionsTests
    {
        // When the score server takes a new score, ScoreManager has the scoreboard refresh its
        // ranges (d().A(true)): each range's cached list expires and the table is left closed;
        // the scoreboard showing is not bound again (its status line stays).
        [Fact]
        [Trait("Category", "Graphics")]
        public void AnAddedOnlineScoreRefreshesTheRanges()
        {
            GameScreen host = null;
            try
            {
                GameController controller = TestGame.Start(out host);
                TableScreen table = controller.GetScreenManager(false);
                GuiManager gui = controller.GetTable(false);
                Assert.True(gui.ShowScreen(TableScreen.AllInAction, null));
                App.Options.ScoreboardScreen board = table.d();
                board.SetStatusMessage("sent", false);
                table.d().A(true);
                Assert.Equal("sent", board.Divider.GetText());
                Assert.False(controller.GetStats().GetScoreTable().IsOpen());
            }
            finally
            {
                TestGame.Finish(host);
            }
        }
    }
}
