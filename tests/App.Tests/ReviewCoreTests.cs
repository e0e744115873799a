using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace App.Tests
{
    /// <summary>
    /// The engine classes (Core, Engine) as their first-commit callers use them.
    /// </summary>
    [Collection("Graphics")]
    public class ReviewCoreTests
    {
        // The host hands the pointer on in window pixels, and its readers convert them to the
        // 640x480 design space once (GameController's screen position is tested against design
        // units): in a 1280x960 window the pointer at (1200, 40) is at (600, 20).
        [Fact]
        public void ThePointerReachesTheTableInDesignUnits()
        {
            App.Screens.GameScreen host = new App.Screens.GameScreen(false, new Core.DeviceProfile.ScreenSize(1280, 960), null, "t", false, null, null, false);
            try
            {
                host.RunOneFrame();
                App.Screens2.GameController controller = (App.Screens2.GameController)typeof(App.Screens.GameScreen).GetField("controller", TestGame.Any).GetValue(host);
                TestGame.LoadProfile(controller);
                Mouse.SetPosition(1200, 40);
                typeof(Core.DeviceProfile).GetMethod("PollInput", TestGame.Any).Invoke(host, null);
                Assert.Equal(new Vector2(600f, 20f), controller.GetScreenPosRef());
            }
            finally
            {
                TestGame.Finish(host);
            }
        }

        // On a desktop the hint arrows are drawn between No.u() and No.U(), and the hint's text
        // panel (a textured nine-patch) right after them: a texture bound after the arrows is
        // drawn textured.
        [Fact]
        public void AfterTheHintArrowsTexturesStillDraw()
        {
            App.Screens.GameScreen host;
            App.Screens2.GameController controller = TestGame.Start(out host);
            try
            {
                // The first game of a profile starts the tutorial, which shows hints once the
                // play clock runs (after the first move).
                Solitaire.Core.GenClass game = TestGame.GameCore(controller);
                game.SelectGame(game.FindGameIndex(Solitaire.Core.GenClass.GameCode.SCOR));
                controller.GetUserProfile(false).F().GameOptions.NumPlays = 0u;
                controller.GetHints().StartNewGame(7u);
                controller.GetScoreTracker().Disable();
                App.Screens2.TutorialPlayer hints = (App.Screens2.TutorialPlayer)typeof(App.Screens2.GameController).GetMethod("GetEffects", TestGame.Any).Invoke(controller, null);
                ((System.Collections.IList)typeof(App.Screens2.TutorialPlayer).GetField("hints", TestGame.Any).GetValue(hints)).Add(new App.Screens2.TutorialPlayer.HintCandidate());
                hints.Draw();
                host.No.A(new Microsoft.Xna.Framework.Graphics.Texture2D(host.GraphicsDevice, 1, 1));
                host.No.E();
                Assert.True(host.No.kU.TextureEnabled);
            }
            finally
            {
                TestGame.Finish(host);
            }
        }
    }
}
