using System.Linq;
using App.Screens;
using App.Screens2;
using App.Sessions;
using Xunit;

namespace App.Tests
{
    [Collection("Graphics")]
    public class AliasScreens2Tests
    {
        // A won game's score goes into the score list once.
        [Fact]
        public void WonGameRecordsItsScoreOnce()
        {
            GameScreen host;
            GameController controller = TestGame.Start(out host);
            try
            {
                Solitaire.Core.GenClass game = TestGame.NewGame(controller, 5u);
                controller.GetUserProfile(false).GetLastGame().GameTimeDeciSecs = 50;
                controller.GetScoreTracker().Resume();
                controller.GetUserProfile(false).GetLastGame().GameScore = 118;
                TestGame.Win(game);
                controller.GetStats().LoadScores();
                int before = controller.GetStats().Scores.Count;
                controller.UpdateInput();
                Assert.Equal(before + 1, controller.GetStats().Scores.Count);
            }
            finally
            {
                TestGame.Finish(host);
            }
        }
    }
}
