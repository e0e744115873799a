using System.IO;
using CardsCore;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

namespace App.Tests
{
    [Collection("Graphics")]
    public class SessionsJoinsTests
    {
        // The table draws a dealt game through GenClass.Draw (GameController's card batch): each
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
                Solitaire.Core.GenClass game = TestGame.GameCore(controller);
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
}
