using System.Linq;
using App.Sessions;
using CardsCore;
using Xunit;
using App.Screens;
using App.Screens2;
using System.IO;
using Microsoft.Xna.Framework.Graphics;

namespace App.Tests
{
    /// <summary>
    /// Cards and the rules engine: piles of card groups as the game copies them, and (once the
    /// game controller is in the build) GameCore as GameController creates and calls it.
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

        // GameCore as GameController creates it, with every game of the list unlocked.
        private static Solitaire.Core.GameCore StartGame(out App.Screens.GameScreen host)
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
            Solitaire.Core.GameCore game = StartGame(out host);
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
            Solitaire.Core.GameCore game = TestGame.GameCore(controller);
            game.SelectGame(game.FindGameIndex(Solitaire.Core.GameCore.GameCode.TWEN));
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
        public void SavedGameLoadsBackToTheSamePosition()
        {
            App.Screens.GameScreen host;
            Solitaire.Core.GameCore game = StartGame(out host);
            game.SelectGame(game.FindGameIndex(Solitaire.Core.GameCore.GameCode.PYRA));
            game.Deal(false, 3u);
            string saved = TestGame.Position(game);
            Assert.True(game.WriteGameToSlot(game.BuildPath(Solitaire.Core.GameCore.PathMode.BKx, true), game.CurrentGame, true));
            game.Deal(false, 4u);
            Assert.NotEqual(saved, TestGame.Position(game));

            Assert.True(game.ApplyLoadedGame(false, true));
            Assert.Equal(saved, TestGame.Position(game));
            game.CopySaveFiles();
            TestGame.Finish(host);
        }
    }

    /// <summary>
    /// Our card and rules classes as other files call them.
    /// </summary>
    [Collection("Graphics")]
    public class RulesTests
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
                Solitaire.Core.GameCore game = TestGame.NewGame(controller, 3u);
                TutorialPlayer player = (TutorialPlayer)typeof(GameController).GetMethod("GetEffects", TestGame.Any).Invoke(controller, null);
                CardGroup source = game.CurrentGame.Tableaus[0];
                CardGroup target = game.CurrentGame.Deck;
                TutorialPlayer.TutPlayPart part = new TutorialPlayer.TutPlayPart { FromWhere = Solitaire.Core.GameCore.GenPlace.Tableau, ToWhere = Solitaire.Core.GameCore.GenPlace.Deck, Priority = 1 };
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
        /// The tutorial's hint parts go by the game families GameCore names: Pyramid's (aS) pair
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
                Solitaire.Core.GameCore game = TestGame.GameCore(controller);
                TutorialPlayer player = (TutorialPlayer)typeof(GameController).GetMethod("GetEffects", TestGame.Any).Invoke(controller, null);
                string parts = "";
                foreach (Solitaire.Core.GameCore.GameCode code in new[] { Solitaire.Core.GameCore.GameCode.SCOR, Solitaire.Core.GameCore.GameCode.PYRA })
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
        /// Scorpion builds down in suit: GameCore.Fits passed the cards to CanStackSameSuit the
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
                Solitaire.Core.GameCore game = TestGame.NewGame(controller, 3u);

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
                Solitaire.Core.GameCore game = TestGame.NewGame(controller, 3u);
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
                Solitaire.Core.GameCore game = TestGame.NewGame(controller, 3u);
                game.CurrentPlace = 203;
                float y = game.CurrentGame.Tableaus[3].w.Pos.Y;

                controller.HandleKeyCommand(GameCommand.Up, true, false);

                Assert.True(game.a(game.CurrentPlace) == 400 || game.a(game.CurrentPlace) == Solitaire.Core.GameCore.BaseCardId);
                Assert.True(game.A(game.a(game.CurrentPlace), (short)(game.CurrentPlace - game.a(game.CurrentPlace))).w.Pos.Y > y);
            }
            finally
            {
                TestGame.Finish(host);
            }
        }
    }

    /// <summary>
    /// Members of our own classes under the short names other files call them by.
    /// </summary>
    [Collection("Graphics")]
    public class AutoplayFrameTests
    {
        /// <summary>
        /// Autoplay's wait for the card animations (RunAutoPlay, as the game runs it before it is
        /// suspended or saved) is a loop that draws its own frames, as PlayScreen's is: W() starts
        /// it (PushFrame), A(frame) draws, a(frame) ends it (PopFrame), so its time is not one
        /// long frame afterwards. W/a read and wrote the time scale, so the loop drew nothing and
        /// the next frame counted its time.
        /// </summary>
        [Fact]
        public void AutoplayLoopTimeIsNotAFrame()
        {
            GameScreen host;
            GameController controller = TestGame.Start(out host);
            try
            {
                Solitaire.Core.GameCore game = TestGame.NewGame(controller, 3u);
                host.IsFixedTimeStep = false;
                for (int i = 0; i < 3; i++)
                {
                    System.Threading.Thread.Sleep(20);
                    host.RunOneFrame();
                }
                Assert.True(host.FrameDelta > 0f);

                Assert.True(game.RunAutoPlay());
                System.Threading.Thread.Sleep(20);
                host.RunOneFrame();
                Assert.Equal(0f, host.FrameDelta);
            }
            finally
            {
                TestGame.Finish(host);
            }
        }
    }

    [Collection("Graphics")]
    public class CardDrawingTests
    {
        // The table draws a dealt game through GameCore.Draw (GameController's card batch): each
        // card's face or back is drawn over its shadow. The deck's pictures are one small image
        // here (no deck can be listed in this build).
        [Fact]
        [Trait("Category", "Graphics")]
        public void DealtCardsAreDrawnWithTheirFacesOrBacks()
        {
            App.Screens.GameScreen host;
            App.Screens2.GameController controller = TestGame.Start(out host);
            try
            {
                Solitaire.Core.GameCore game = TestGame.GameCore(controller);
                Assert.True(game.SelectGame(0));
                Assert.True(game.Deal(false, 5u));
                Cards cards = controller.GetCards();
                string image = Path.Combine(Path.GetTempPath(), "sessionsjoins.png");
                using (Texture2D white = new Texture2D(host.GraphicsDevice, 4, 4))
                using (FileStream file = File.Create(image))
                    white.SaveAsPng(file, 4, 4);
                Core.CardPile[] faces = (Core.CardPile[])typeof(Cards).GetField("Parts", TestGame.Any).GetValue(cards);
                foreach (Core.CardPile face in faces)
                    Assert.True(face.Load(image, true, Core.CardPile.LoadMode.Opaque));
                cards.BackPile.Load(image, true, Core.CardPile.LoadMode.Opaque);
                long before = host.GraphicsDevice.Metrics.DrawCount;
                cards.BeginDraw();
                game.Draw();
                cards.EndDraw();
                File.Delete(image);
                Assert.Equal(game.MakeUndoDetails(game.CurrentGame).Cards.Length, host.GraphicsDevice.Metrics.DrawCount - before);
            }
            finally
            {
                TestGame.Finish(host);
            }
        }
    }
    [Collection("Graphics")]
    public class CardsAliasTests
    {
        // MoveHistory.Draw draws the cards in flight: GameController's card batch draws the board
        // (GameCore.Draw) and then them, and the victory animation draws only them once the board
        // has faded. Each flying card is posed where its slot put it. It drew the board again.
        // The slot starts as the victory animation starts it (StartVictory itself stops at its
        // title: no language file loads).
        [Fact]
        public void CardsInFlightAreDrawnWhereTheirSlotPutsThem()
        {
            GameScreen host;
            GameController controller = TestGame.Start(out host);
            try
            {
                TestGame.NewGame(controller, 3u);
                Cards cards = controller.GetCards();
                Cards.SlotCardCallback place = (int index, ref Cards.CardSprite sprite) => { sprite.Visible = true; sprite.Position = new Microsoft.Xna.Framework.Vector3(index, 1f, 2f); };
                Assert.True(cards.StartAnimation(52, 1f, null, null, place, null, null, true));
                cards.BeginDraw();
                controller.GetMoveHistory().Draw();
                cards.EndDraw();
                foreach (Cards.CardSprite sprite in cards.SpriteGroups[0].Sprites)
                    Assert.Equal(sprite.Position, sprite.Face.Position);
            }
            finally
            {
                TestGame.Finish(host);
            }
        }

        // Cards.Draw(group) draws a whole group (PlayScreen draws a saved game's piles with it, in
        // the card batch, and nothing else draws them): each card's face or back after the
        // shadows. It drew the shadows only. The pictures are one small image, as in
        // CardDrawingTests.
        [Fact]
        public void AGroupIsDrawnWithItsCards()
        {
            GameScreen host;
            GameController controller = TestGame.Start(out host);
            try
            {
                Solitaire.Core.GameCore game = TestGame.NewGame(controller, 3u);
                Cards cards = controller.GetCards();
                string image = Path.Combine(Path.GetTempPath(), "cardsalias.png");
                using (Texture2D white = new Texture2D(host.GraphicsDevice, 4, 4))
                using (FileStream file = File.Create(image))
                    white.SaveAsPng(file, 4, 4);
                foreach (Core.CardPile face in (Core.CardPile[])typeof(Cards).GetField("Parts", TestGame.Any).GetValue(cards))
                    face.Load(image, true, Core.CardPile.LoadMode.Opaque);
                cards.BackPile.Load(image, true, Core.CardPile.LoadMode.Opaque);
                File.Delete(image);
                CardGroup tableau = game.CurrentGame.Tableaus[0];
                long before = host.GraphicsDevice.Metrics.DrawCount;
                cards.BeginDraw();
                cards.Draw(tableau);
                cards.EndDraw();
                Assert.Equal(tableau.w.NumCards, host.GraphicsDevice.Metrics.DrawCount - before);
            }
            finally
            {
                TestGame.Finish(host);
            }
        }
        // A flip in place (a slot of kind Flip, which UpdateFlight runs) turns a card of its group
        // over and keeps every card of the group. Each landing took the group's top card away.
        [Fact]
        public void AFlipInPlaceKeepsTheCardsOfItsGroup()
        {
            GameScreen host;
            GameController controller = TestGame.Start(out host);
            try
            {
                Solitaire.Core.GameCore game = TestGame.NewGame(controller, 3u);
                Cards cards = controller.GetCards();
                CardGroup column = game.CurrentGame.Tableaus[0];
                int count = column.w.NumCards;
                bool faceUp = column.GetCard(0).FaceUp;
                CardCategory flip = new CardCategory(1) { Kind = MoveKind.Flip };
                flip.Moves[0].FirstCard = new Card(column.GetCard(0), false);
                flip.Moves[0].LastCard = new Card(column.GetCard(0), false) { FaceUp = !faceUp };
                flip.Moves[0].PivotCard = new Card(column.GetCard(0), false);
                flip.Moves[0].SourceGroup = column;
                cards.Categories[0] = flip;
                Assert.True(cards.StartSlot(0.5f, null));
                for (int i = 0; i < 10 && cards.Categories[0].IsBusy; i++)
                    cards.ProcessSlot(0);

                Assert.False(cards.Categories[0].IsBusy);
                Assert.Equal(count, column.w.NumCards);
                Assert.Equal(!faceUp, column.GetCard(0).FaceUp);
            }
            finally
            {
                TestGame.Finish(host);
            }
        }

        // Dragged cards over a column's fanned cards, away from its first place, are over that
        // column (FindHoveredGroup tests each corner of the held cards against the groups with
        // CardGroup.A(x, y, centreX, centreY, ...), the centre being the held cards'). The centre
        // was taken for the card's half size.
        [Fact]
        public void HeldCardsOverAColumnsTopCardAreOverThatColumn()
        {
            GameScreen host;
            GameController controller = TestGame.Start(out host);
            try
            {
                Solitaire.Core.GameCore game = TestGame.NewGame(controller, 3u);
                game.bf();
                CardGroup column = game.CurrentGame.Tableaus[0];
                Card top = column.A(column.w.NumCards - 1);
                game.CurrentGame.BkI.Bka.w.Pos = column.w.Pos + top.Position;
                game.FindHoveredGroup();
                var slots = (System.Collections.Generic.List<Solitaire.Core.GameCore.CardGroupSlot>)typeof(Solitaire.Core.GameCore).GetField("cardGroupSlots", TestGame.Any).GetValue(game);
                Assert.True(game.SelectedGroupIndex >= 0);
                Assert.Same(column, slots[game.SelectedGroupIndex].Bkp);
            }
            finally
            {
                TestGame.Finish(host);
            }
        }
    }
}
