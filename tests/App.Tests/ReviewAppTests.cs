using App.Screens;
using App.Screens2;
using App.Toolkit;
using Xunit;

namespace App.Tests
{
    [Collection("Graphics")]
    public class ReviewAppTests
    {
        // Back closes the options menu that the action panel's Back step opened.
        [Fact]
        public void BackClosesTheOptionsMenu()
        {
            GameScreen host;
            GameController controller = TestGame.Start(out host);
            try
            {
                TestGame.NewGame(controller, 5u);
                TableScreen table = controller.GetScreenManager(false);
                Assert.True(((ScreenContext)table).ShowScreen(MenuIds.Options, null));
                Assert.Equal(MenuIds.Options, table.GetCurrentScreen());
                typeof(GameController).GetField("m_BackStep", TestGame.Any).SetValue(controller, (sbyte)1);
                typeof(GameController).GetField("m_StatsBarForced", TestGame.Any).SetValue(controller, false);

                Assert.True(controller.HandleBackAction());
                Assert.Equal((sbyte)0, typeof(GameController).GetField("m_BackStep", TestGame.Any).GetValue(controller));

                Assert.NotEqual(MenuIds.Options, table.GetCurrentScreen());
            }
            finally
            {
                TestGame.Finish(host);
            }
        }
    }
}
