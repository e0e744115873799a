using System.Linq;
using Xunit;

namespace App.Tests
{
    /// <summary>
    /// GameController's subsystems as GameScreen creates them: the statistics file and the options
    /// store.
    /// </summary>
    [Collection("Graphics")]
    public class GameControllerTests
    {
        /// <summary>
        /// A won game is counted, the statistics file is written, and loading it gives back the
        /// count that was saved, not a later unsaved one.
        /// </summary>
        [Fact]
        [Trait("Category", "Graphics")]
        public void WonGameStatisticsAreWrittenAndReadBack()
        {
            App.Screens.GameScreen host;
            App.Screens2.GameController controller = TestGame.Start(out host);
            Solitaire.Core.GenClass game = TestGame.GameCore(controller);
            game.SelectGame(game.FindGameIndex(Solitaire.Core.GenClass.GameCode.SCOR));
            game.Deal(false, 5u);
            object stats = typeof(App.Screens2.GameController).GetMethod("GetDisplayManager", TestGame.Any).Invoke(controller, null);
            System.Type type = stats.GetType();
            type.GetMethod("LoadStats").Invoke(stats, null);
            System.Func<int> won = () => (int)type.GetField("data", TestGame.Any).GetValue(stats).GetType().GetField("NumGamesWon").GetValue(type.GetField("data", TestGame.Any).GetValue(stats));
            int start = won();

            type.GetMethod("RecordGameWon").Invoke(stats, new object[] { Solitaire.Core.GenClass.GameCode.SCOR, 1234 });
            Assert.True((bool)type.GetMethod("SaveBlocking").Invoke(stats, null));
            type.GetMethod("RecordGameWon").Invoke(stats, new object[] { Solitaire.Core.GenClass.GameCode.SCOR, 10 });
            Assert.Equal(start + 2, won());

            type.GetMethod("LoadStats").Invoke(stats, null);
            Assert.Equal(start + 1, won());
            TestGame.Finish(host);
        }

        /// <summary>
        /// Options saved by the store come back when the settings file is read again.
        /// </summary>
        [Fact]
        [Trait("Category", "Graphics")]
        public void SavedOptionsAreReadBack()
        {
            App.Screens.GameScreen host;
            App.Screens2.GameController controller = TestGame.Start(out host);
            App.Screens2.UserOptionsStore store = controller.GetUserProfile(false);
            bool shown = controller.GetUserOptions(false).Misc.ShowScore;
            controller.GetUserOptions(false).Misc.ShowScore = !shown;
            Assert.True(store.SaveAll());
            controller.GetUserOptions(false).Misc.ShowScore = shown;

            Assert.True(store.LoadUserOptions(false, false));
            Assert.Equal(!shown, controller.GetUserOptions(false).Misc.ShowScore);
            TestGame.Finish(host);
        }
    }
}
