using System.Linq;
using Xunit;

namespace App.Tests
{
    /// <summary>
    /// GameController's subsystems as GameScreen creates them: the command router, the statistics
    /// file and the options store.
    /// </summary>
    [Collection("Graphics")]
    public class GameControllerTests
    {
        /// <summary>
        /// A move taken on the table is undone and made again through the command router.
        /// </summary>
        [Fact]
        [Trait("Category", "Graphics")]
        public void RouterUndoesAndRedoesAMove()
        {
            App.Screens.GameScreen host;
            App.Screens2.GameController controller = TestGame.Start(out host);
            Solitaire.Core.GenClass game = TestGame.GameCore(controller);
            game.SelectGame(game.FindGameIndex(Solitaire.Core.GenClass.GameCode.TWEN));
            game.Deal(false, 9u);
            App.Sessions.CardPile t = game.CurrentGame.Tableaus;
            string before = TestGame.Position(game);
            int from = -1;
            int to = -1;
            for (int i = 0; i < 20 && to < 0; i++)
                for (int j = 0; j < 20 && to < 0; j++)
                    if (i != j && (int)t[i].GetCard(0).Rank == (int)t[j].GetCard(0).Rank - 1) { from = i; to = j; }
            game.DragPosition = t[from].GetCard(0).World;
            game.HandleClick(0, true, false, false, false, null, false, false);
            game.DragPosition = t[to].GetCard(0).World;
            Assert.True(game.HandleClick(0, false, false, true, false, null, false, false));
            string after = TestGame.Position(game);

            App.Screens2.GameCommandRouter router = controller.GetHints();
            router.Undo();
            Assert.Equal(before, TestGame.Position(game));
            router.Redo();
            Assert.Equal(after, TestGame.Position(game));
            TestGame.Finish(host);
        }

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
