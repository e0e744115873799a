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

        /// <summary>
        /// The tutorial's hint parts go by the game families GenClass names: Pyramid's (aS) pair
        /// its reserves, Scorpion's (A(true, ..)) build down in suit. Scorpion got Pyramid's parts
        /// (aS was Scorpion) and Pyramid the fan parts (ab held Pyramid).
        /// </summary>
        [Fact]
        public void TutorialPartsFollowTheGameFamilies()
        {
            GameScreen host;
            GameController controller = TestGame.Start(out host);
            try
            {
                Solitaire.Core.GenClass game = TestGame.GameCore(controller);
                TutorialPlayer player = (TutorialPlayer)typeof(GameController).GetMethod("GetEffects", TestGame.Any).Invoke(controller, null);
                string parts = "";
                foreach (Solitaire.Core.GenClass.GameCode code in new[] { Solitaire.Core.GenClass.GameCode.SCOR, Solitaire.Core.GenClass.GameCode.PYRA })
                {
                    game.SelectGame(game.FindGameIndex(code));
                    player.BuildParts();
                    TutorialPlayer.PartBucket[] buckets = (TutorialPlayer.PartBucket[])typeof(TutorialPlayer).GetField("buckets", TestGame.Any).GetValue(player);
                    TutorialPlayer.TutPlayPart part = buckets[game.CurrentGameIndex].Parts2.Count > 0 ? buckets[game.CurrentGameIndex].Parts2[0] : null;
                    parts += code + "=" + (part == null ? "none" : part.FromWhere + ">" + part.ToWhere + ":" + part.Type.SameSuit + "/" + part.Type.SameColour + "/" + part.Type.CustomRule) + " ";
                }

                Assert.Equal("SCOR=Tableau>Tableau:2/0/0 PYRA=Reserve>Reserve:0/0/1 ", parts);
            }
            finally
            {
                TestGame.Finish(host);
            }
        }

        /// <summary>
        /// Scorpion builds down in suit: GenClass.Fits passed the cards to CanStackSameSuit the
        /// wrong way round (it takes the lower card second), so no tableau move was legal and the
        /// hint found none. In this deal the ace of hearts lies on top of tableau 2 and the two of
        /// hearts on top of tableau 3.
        /// </summary>
        [Fact]
        public void ScorpionHintFindsATableauMoveDownInSuit()
        {
            GameScreen host;
            GameController controller = TestGame.Start(out host);
            try
            {
                Solitaire.Core.GenClass game = TestGame.NewGame(controller, 3u);

                Assert.True(game.ShowHint());
                Assert.Equal(new[] { 202, 203 }, game.adE);
            }
            finally
            {
                TestGame.Finish(host);
            }
        }

        /// <summary>
        /// The tutorial's hints of a dealt Scorpion are its four legal moves, and nothing stays held
        /// after the search: the tutorial adds a GenPlace to a pile index to make a place code
        /// (GenPlace held 0 to 7), and its move test only asks whether the cards from
        /// SavedPlaceCode can be picked up (it picked them up and left them held).
        /// </summary>
        [Fact]
        public void TutorialHintsAreTheLegalMovesOfAScorpionDeal()
        {
            GameScreen host;
            GameController controller = TestGame.Start(out host);
            try
            {
                Solitaire.Core.GenClass game = TestGame.NewGame(controller, 3u);
                TutorialPlayer player = (TutorialPlayer)typeof(GameController).GetMethod("GetEffects", TestGame.Any).Invoke(controller, null);
                player.BuildParts();
                player.CollectHints();
                string moves = "";
                foreach (object hint in (System.Collections.IList)typeof(TutorialPlayer).GetField("hints", TestGame.Any).GetValue(player))
                    moves += ((TutorialPlayer.HintCandidate)hint).SourceIndex + ":" + ((TutorialPlayer.HintCandidate)hint).SourceCardIndex + ">" + ((TutorialPlayer.HintCandidate)hint).TargetIndex + " ";

                Assert.Equal("2:6>3 3:6>6 5:4>0 6:3>1 ", moves);
                Assert.False(game.BX());
            }
            finally
            {
                TestGame.Finish(host);
            }
        }

        /// <summary>
        /// The Up key moves the keyboard place up the table: from a tableau of Scorpion to a place
        /// of the top row (the table's Y grows upwards). It went down instead, so from the tableau
        /// row there was nowhere to go.
        /// </summary>
        [Fact]
        public void UpKeyMovesTheKeyboardPlaceUp()
        {
            GameScreen host;
            GameController controller = TestGame.Start(out host);
            try
            {
                Solitaire.Core.GenClass game = TestGame.NewGame(controller, 3u);
                game.CurrentPlace = 203;
                float y = game.CurrentGame.Tableaus[3].w.Pos.Y;

                controller.HandleKeyCommand(GameCommand.Up, true, false);

                Assert.True(game.a(game.CurrentPlace) == 400 || game.a(game.CurrentPlace) == Solitaire.Core.GenClass.BaseCardId);
                Assert.True(game.A(game.a(game.CurrentPlace), (short)(game.CurrentPlace - game.a(game.CurrentPlace))).w.Pos.Y > y);
            }
            finally
            {
                TestGame.Finish(host);
            }
        }
    }
}
