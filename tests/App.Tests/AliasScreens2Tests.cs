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

        // A game loaded back lays its spaces out from its foundation rank: the count Relayout
        // keeps (which the layout actions reuse) is that rank.
        [Fact]
        public void LoadedGameKeepsItsFoundationRankForTheLayout()
        {
            GameScreen host;
            GameController controller = TestGame.Start(out host);
            try
            {
                Solitaire.Core.GenClass game = TestGame.NewGame(controller, 5u);
                game.CurrentGame.Bkd.FoundationRank = CardsCore.Cards.Rank.Eight;
                Assert.True(game.WriteGameToSlot(game.BuildPath(Solitaire.Core.GenClass.PathMode.BKx, true), game.CurrentGame, true));
                Assert.True(game.ApplyLoadedGame(false, true));
                Assert.Equal((short)8, (short)typeof(BoardLayout).GetField("_curTableauCount", TestGame.Any).GetValue(controller.GetLayout()));
                game.CopySaveFiles();
            }
            finally
            {
                TestGame.Finish(host);
            }
        }

        // A won game whose score beats every stored one is offered as a new record on the
        // game-over screen (for a profile with a country: the stored scores that count carry the
        // profile's country).
        [Fact]
        public void WonGameAboveEveryStoredScoreIsANewRecord()
        {
            GameScreen host;
            GameController controller = TestGame.Start(out host);
            try
            {
                controller.GetCurrentGame(false).CountryCode = "nz";
                Solitaire.Core.GenClass game = TestGame.NewGame(controller, 5u);
                controller.GetUserProfile(false).GetLastGame().GameTimeDeciSecs = 50;
                controller.GetScoreTracker().Resume();
                controller.GetStats().LoadScores();
                controller.GetUserProfile(false).GetLastGame().GameScore = controller.GetStats().Scores.Select(s => RefAccessors.RefLevelInt(s)).DefaultIfEmpty(0).Max() + 1;
                TestGame.Win(game);
                controller.UpdateInput();

                Assert.Equal(TableScreen.ReplayAction, controller.GetScreenManager(false).GetCurrentScreen());
                Assert.True((bool)typeof(App.Options.GameScene).GetField("_isNewRecord", TestGame.Any).GetValue(controller.GetScreenManager(false).GetShowdownView()));
            }
            finally
            {
                TestGame.Finish(host);
            }
        }
    }
}
