using App.Screens;
using App.Screens2;
using CardsCore;
using Xunit;

namespace App.Tests
{
    /// <summary>
    /// Our card and rules classes as their first-commit callers use them.
    /// </summary>
    [Collection("Graphics")]
    public class ReviewCardsTests
    {
        /// <summary>
        /// The hint rating takes only the top card onto a stacked group: TutorialPlayer compares
        /// the card with CardGroup.C(true) ("Only the top card can be moved onto a stacked group"),
        /// which gave the bottom card, so a top card's move rated nothing.
        /// </summary>
        [Fact]
        public void HintRatesTheTopCardOntoAStackedGroup()
        {
            GameScreen host;
            GameController controller = TestGame.Start(out host);
            try
            {
                Solitaire.Core.GenClass game = TestGame.NewGame(controller, 3u);
                TutorialPlayer player = (TutorialPlayer)typeof(GameController).GetMethod("GetEffects", TestGame.Any).Invoke(controller, null);
                CardGroup source = game.CurrentGame.Tableaus[0];
                CardGroup target = game.CurrentGame.Deck;
                TutorialPlayer.TutPlayPart part = new TutorialPlayer.TutPlayPart { FromWhere = Solitaire.Core.GenClass.GenPlace.Tableau, ToWhere = Solitaire.Core.GenClass.GenPlace.Deck, Priority = 1 };
                int top = source.w.NumCards - 1;

                Assert.True(top > 0 && target.w.NumCards > 0);
                Assert.Equal(100f, player.ScoreMove(true, 0, part, source, 0, top, source.GetCard(top), target, 0, target.w.NumCards - 1, target.GetCard(target.w.NumCards - 1)));
            }
            finally
            {
                TestGame.Finish(host);
            }
        }
    }
}
