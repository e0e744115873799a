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
    }
}
