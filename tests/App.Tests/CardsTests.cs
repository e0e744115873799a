using System.Linq;
using App.Sessions;
using CardsCore;
using Xunit;

namespace App.Tests
{
    /// <summary>
    /// Cards and the rules engine: piles of card groups as the game copies them, and (once the
    /// game controller is in the build) GenClass as GameController creates and calls it.
    /// </summary>
    [Collection("Graphics")]
    public class CardsTests
    {
        private static CardGroup Column(Cards.Suit suit, int count)
        {
            CardGroup group = new CardGroup(null, "t");
            group.Init(null, "t", 13, 0, true, true, 0f, 0f, 0f, true, CardGroup.AlignType.VertFromTop, 0, 0f, 1f, 0f, 0.5f, false, 200, 0f);
            for (int rank = 13; rank > 13 - count; rank--)
                group.Add(new Card(suit, (Cards.Rank)rank, 0, rank % 2 == 0), true, null, true);
            return group;
        }

        /// <summary>
        /// CopyState copies each pile of a game with CardPile.CopyFrom: every card of every group
        /// in use must arrive with its face and face side, and the groups past the ones in use
        /// keep their place.
        /// </summary>
        [Fact]
        public void PileCopyKeepsEveryCardWithItsFace()
        {
            CardPile source = new CardPile(3);
            source.SetPosition(2);
            source[0] = Column(Cards.Suit.Spades, 5);
            source[1] = Column(Cards.Suit.Hearts, 2);
            CardPile target = new CardPile(3);

            Assert.True(target.CopyFrom(source, true));

            Assert.Equal(2, target.GetPosition());
            for (int g = 0; g < 2; g++)
            {
                Assert.Equal(source[g].w.NumCards, target[g].w.NumCards);
                for (int i = 0; i < source[g].w.NumCards; i++)
                {
                    Card expected = source[g].GetCard(i);
                    Card actual = target[g].GetCard(i);
                    Assert.Equal(expected.Suit, actual.Suit);
                    Assert.Equal(expected.Rank, actual.Rank);
                    Assert.Equal(expected.FaceUp, actual.FaceUp);
                    Assert.NotSame(expected, actual);
                }
            }
        }

        /// <summary>
        /// A copy into a pile of another size is refused and leaves the target as it was.
        /// </summary>
        [Fact]
        public void PileCopyOfAnotherSizeIsRefused()
        {
            CardPile source = new CardPile(2);
            source.SetPosition(1);
            source[0] = Column(Cards.Suit.Clubs, 3);
            CardPile target = new CardPile(3);

            Assert.False(target.CopyFrom(source, true));
            Assert.Equal(0, target.GetPosition());
        }

        // GenClass as GameController creates it, with every game of the list unlocked.
        private static Solitaire.Core.GenClass StartGame(out App.Screens.GameScreen host)
        {
            App.Screens2.GameController controller = TestGame.Start(out host);
            controller.GetUserExtraData(false).AlgerianPatienceUnlocked = (Engine.BoolOneByte)true;
            return TestGame.GameCore(controller);
        }

        [Fact]
        [Trait("Category", "Graphics")]
        public void EverySeededDealIsRepeatedAndPlacesEveryCardOnce()
        {
            App.Screens.GameScreen host;
            Solitaire.Core.GenClass game = StartGame(out host);
            Assert.Equal(6, game.SlotCount);
            for (int i = 0; i < game.SlotCount; i++)
            {
                Assert.True(game.SelectGame(i));
                Assert.True(game.Deal(false, 77u));
                string first = TestGame.Position(game);
                Assert.True(game.ValidateLayout("test"));
                Assert.Equal(game.CurrentGame.Vars.TotalCards, game.MakeUndoDetails(game.CurrentGame).Cards.Length);
                game.Deal(false, 77u);
                Assert.Equal(first, TestGame.Position(game));
            }
            TestGame.Finish(host);
        }

        [Fact]
        [Trait("Category", "Graphics")]
        public void LegalMoveIsTakenIllegalOneRefusedAndTheRouterUndoesAndRedoesIt()
        {
            App.Screens.GameScreen host;
            App.Screens2.GameController controller = TestGame.Start(out host);
            Solitaire.Core.GenClass game = TestGame.GameCore(controller);
            game.SelectGame(game.FindGameIndex(Solitaire.Core.GenClass.GameCode.TWEN));
            game.Deal(false, 9u);
            App.Sessions.CardPile t = game.CurrentGame.Tableaus;
            string before = TestGame.Position(game);
            int from, to;
            TestGame.FindMove(t, out from, out to);
            int wrong = Enumerable.Range(0, 20).First(j => j != from && (int)t[from].GetCard(0).Rank != (int)t[j].GetCard(0).Rank - 1);

            game.DragPosition = t[from].GetCard(0).World;
            game.HandleClick(0, true, false, false, false, null, false, false);
            game.DragPosition = t[wrong].GetCard(0).World;
            Assert.False(game.HandleClick(0, false, false, true, false, null, false, false));
            Assert.Equal(before, TestGame.Position(game));

            game.DragPosition = t[from].GetCard(0).World;
            game.HandleClick(0, true, false, false, false, null, false, false);
            game.DragPosition = t[to].GetCard(0).World;
            Assert.True(game.HandleClick(0, false, false, true, false, null, false, false));
            Assert.Equal(2, t[to].w.NumCards);
            Assert.Equal(0, t[from].w.NumCards);
            string after = TestGame.Position(game);

            App.Screens2.GameCommandRouter router = controller.GetHints();
            router.Undo();
            Assert.Equal(before, TestGame.Position(game));
            router.Redo();
            Assert.Equal(after, TestGame.Position(game));
            TestGame.Finish(host);
        }

        [Fact]
        [Trait("Category", "Graphics")]
        public void AutoplayFinishesAWonPositionAndTheGameIsWon()
        {
            App.Screens.GameScreen host;
            Solitaire.Core.GenClass game = StartGame(out host);
            game.SelectGame(game.FindGameIndex(Solitaire.Core.GenClass.GameCode.SCOR));
            game.Deal(false, 5u);

            TestGame.Win(game);
            Assert.True(game.CurrentGame.IsWon);
            Assert.True(game.CurrentGame.IsFinished);
            TestGame.Finish(host);
        }

        [Fact]
        [Trait("Category", "Graphics")]
        public void SavedGameLoadsBackToTheSamePosition()
        {
            App.Screens.GameScreen host;
            Solitaire.Core.GenClass game = StartGame(out host);
            game.SelectGame(game.FindGameIndex(Solitaire.Core.GenClass.GameCode.PYRA));
            game.Deal(false, 3u);
            string saved = TestGame.Position(game);
            Assert.True(game.WriteGameToSlot(game.BuildPath(Solitaire.Core.GenClass.PathMode.BKx, true), game.CurrentGame, true));
            game.Deal(false, 4u);
            Assert.NotEqual(saved, TestGame.Position(game));

            Assert.True(game.ApplyLoadedGame(false, true));
            Assert.Equal(saved, TestGame.Position(game));
            game.CopySaveFiles();
            TestGame.Finish(host);
        }
    }
}
