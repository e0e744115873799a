using System.Reflection;
using Microsoft.Xna.Framework;
using App.Screens2;
using App.Toolkit;
using Xunit;

namespace App.Tests
{
    /// <summary>
    /// The program's start: the profile page shows first, and a name entered there loads the
    /// profile.
    /// </summary>
    [Collection("Graphics")]
    public class StartTests
    {
        [Fact]
        [Trait("Category", "Graphics")]
        public void ProfilePageShowsAtStartAndANameEnteredThereLoadsTheProfile()
        {
            App.Screens.GameScreen host = new App.Screens.GameScreen(true, null, null, Resources.StringTable.WindowTitle(), true, null, null, false);
            try
            {
                for (int i = 0; i < 3; i++)
                    host.RunOneFrame();
                GameController controller = (GameController)typeof(App.Screens.GameScreen).GetField("controller", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(host);
                GuiManager gui = controller.GetTable(false);
                Assert.Equal(App.Sessions.ChannelHost.OutputKey, gui.GetCurrentScreen());
                Assert.Null(controller.GetUserExtraData(true));

                // A click on the name field (108.6, 215, 273 x 22) opens its text prompt; the name
                // is typed into it and confirmed.
                App.Sessions.OutputChannel page = (App.Sessions.OutputChannel)gui.GetScreen();
                Vector2 at = new Vector2(gui.Scaler.ScaleWidth(245f), gui.Scaler.ScaleHeight(226f));
                InputEvents.InputEvent press = new InputEvents.InputEvent(InputEvents.EventType.PointerButton, at, 0, true, default(GameCommand));
                InputEvents.InputEvent release = new InputEvents.InputEvent(InputEvents.EventType.PointerButton, at, 0, false, default(GameCommand));
                InputEvents.InputEvent move = new InputEvents.InputEvent(InputEvents.EventType.PointerMove, at, 0, false, default(GameCommand));
                gui.HandleInput(in move);
                gui.HandleInput(in press);
                gui.HandleInput(in release);
                Assert.True(gui.HasPrompt());
                gui.GetPrompt().Input.Set("start");
                InputEvents.InputEvent confirm = new InputEvents.InputEvent(InputEvents.EventType.Command, Vector2.Zero, 0, true, GameCommand.lU);
                gui.HandleInput(in confirm);

                Assert.NotNull(controller.GetUserExtraData(false));
            }
            finally
            {
                host.Dispose();
                global::Core.DeviceProfile.Finish();
            }
        }
    }
}
