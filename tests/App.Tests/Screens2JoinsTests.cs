using App.Screens;
using App.Screens2;
using App.Sessions;
using Solitaire.Core;
using Xunit;

namespace App.Tests
{
    [Collection("Graphics")]
    public class Screens2JoinsTests
    {
        // A new game counts towards the games-played award.
        [Fact]
        public void NewGameCountsTowardsTheGamesPlayedAward()
        {
            GameScreen host;
            UserProfile profile;
            GameController controller = TestGame.Start(out host, out profile);
            try
            {
                object stats = typeof(GameController).GetMethod("GetDisplayManager", TestGame.Any).Invoke(controller, null);
                TaskTracker awards = (TaskTracker)stats.GetType().GetMethod("GetAwardTracker").Invoke(stats, null);
                App.Toolkit.InputEvent played = new App.Toolkit.InputEvent(Resources.StringTable.aMZ());
                TestGame.NewGame(controller, 5u);
                long before = awards.FindTask(played, true).Amount;

                controller.GetHints().StartNewGame(6u);

                Assert.Equal(before + 1, awards.FindTask(played, true).Amount);
            }
            finally
            {
                TestGame.Finish(host);
            }
        }

        // A won game's time stops with the game: a menu closed afterwards (which unpauses the
        // clock) does not start it counting again.
        [Fact]
        public void WonGameKeepsItsTime()
        {
            GameScreen host;
            UserProfile profile;
            GameController controller = TestGame.Start(out host, out profile);
            try
            {
                GenClass game = TestGame.NewGame(controller, 5u);
                controller.GetScoreTracker().Resume();
                for (int i = 0; i < 30; i++)
                    host.RunOneFrame();
                TestGame.Win(game);
                controller.UpdateInput();
                Assert.Equal(TableScreen.ReplayAction, controller.GetScreenManager(false).GetCurrentScreen());
                int time = controller.GetUserProfile(false).GetLastGame().GameTimeDeciSecs;
                Assert.True(time > 0);

                controller.GetScoreTracker().Unpause();
                for (int i = 0; i < 30; i++)
                    host.RunOneFrame();
                controller.GetScoreTracker().UpdateClock(true);

                Assert.Equal(time, controller.GetUserProfile(false).GetLastGame().GameTimeDeciSecs);
            }
            finally
            {
                TestGame.Finish(host);
            }
        }

        // A new deal leaves the play clock waiting; the first move starts it.
        [Fact]
        public void TheFirstMoveStartsTheClock()
        {
            GameScreen host;
            GameController controller = TestGame.Start(out host);
            try
            {
                GenClass game = TestGame.GameCore(controller);
                game.SelectGame(game.FindGameIndex(GenClass.GameCode.TWEN));
                controller.GetHints().StartNewGame(9u);
                Assert.True(controller.GetScoreTracker().IsEnabled());
                int from, to;
                TestGame.FindMove(game.CurrentGame.Tableaus, out from, out to);
                game.DragPosition = game.CurrentGame.Tableaus[from].GetCard(0).World;
                game.HandleClick(0, true, false, false, false, null, false, false);
                Assert.True(controller.GetScoreTracker().IsEnabled());
                game.DragPosition = game.CurrentGame.Tableaus[to].GetCard(0).World;
                Assert.True(game.HandleClick(0, false, false, true, false, null, false, false));

                Assert.False(controller.GetScoreTracker().IsEnabled());
            }
            finally
            {
                TestGame.Finish(host);
            }
        }
    }
}
