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
        /// <summary>An input event as GameScreen.HandleInput hands it to the controller.</summary>
        private static void Send(GameController controller, InputEvents.EventType type, Vector2 at, bool pressed, GameCommand command)
        {
            InputEvents.InputEvent e = new InputEvents.InputEvent(type, at, 0, pressed, command);
            controller.HandleInputEvent(in e);
        }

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

                // A click on the name field (108.6, 215, 273 x 22) starts typing into it; the
                // name is typed with the keys and ended with Enter.
                Vector2 at = new Vector2(gui.Scaler.ScaleWidth(245f), gui.Scaler.ScaleHeight(226f));
                Send(controller, InputEvents.EventType.PointerMove, at, true, default(GameCommand));
                Send(controller, InputEvents.EventType.PointerButton, at, true, default(GameCommand));
                Send(controller, InputEvents.EventType.PointerButton, at, false, default(GameCommand));
                foreach (GameCommand key in new[] { GameCommand.Digit2, GameCommand.LetterT, GameCommand.lJ, GameCommand.NA, GameCommand.lU })
                    Send(controller, InputEvents.EventType.Command, Vector2.Zero, true, key);

                Assert.Equal("2tcv", ((App.Sessions.OutputChannel)gui.GetScreen()).NameField.GetText());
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
