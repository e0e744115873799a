using Microsoft.Xna.Framework;
using Xunit;
using System.Reflection;
using App.Screens2;
using App.Toolkit;

namespace App.Tests
{
    /// <summary>The program's start: GameScreen as Program.Main creates it, run for a few frames.</summary>
    [Collection("Graphics")]
    public class HostStartTests
    {
        private class CountingScreen : App.Screens.GameScreen
        {
            public int Updates;
            public int Frames;
            public Color Pixel = Color.Magenta;

            public CountingScreen()
                : base(true, default(ScreenSize?), null, Resources.StringTable.WindowTitle(), true, default(ScreenSize?), null, false)
            {
            }

            protected override bool HandleBackPressed()
            {
                Updates++;
                return base.HandleBackPressed();
            }

            protected override void Refresh()
            {
                GraphicsDevice.Clear(Color.Magenta);
                base.Refresh();
                Color[] data = new Color[1];
                GraphicsDevice.GetBackBufferData(new Rectangle(GraphicsDevice.Viewport.Width / 2, GraphicsDevice.Viewport.Height / 2, 1, 1), data, 0, 1);
                Pixel = data[0];
                Frames++;
            }
        }

        // Reads back the frame of a 640x480 window.
        private class FrameScreen : App.Screens.GameScreen
        {
            public Color[] Frame = new Color[640 * 480];

            public FrameScreen()
                : base(false, new ScreenSize(640, 480), null, Resources.StringTable.WindowTitle(), false, default(ScreenSize?), null, false)
            {
            }

            protected override void Refresh()
            {
                base.Refresh();
                GraphicsDevice.GetBackBufferData(Frame);
            }
        }

        // The page the program opens at start shows its text in the GUI's font (the skin art is
        // key-named and missing, so the text and the field highlight are what shows).
        [Fact]
        public void StartPageShowsItsText()
        {
            Color[] frame;
            using (FrameScreen screen = new FrameScreen())
            {
                for (int i = 0; i < 3; i++)
                    screen.RunOneFrame();
                frame = screen.Frame;
            }
            Core.DeviceProfile.Finish();

            Assert.Contains(frame, c => c.R > 100);
        }

        [Fact]
        public void GameScreenStartsUpdatesAndDrawsFrames()
        {
            int updates, frames;
            Color pixel;
            using (CountingScreen screen = new CountingScreen())
            {
                // Frames are stepped as the game loop steps them; Run's own loop is not used, so
                // the window tests share one process safely.
                for (int i = 0; i < 5; i++)
                    screen.RunOneFrame();
                updates = screen.Updates;
                frames = screen.Frames;
                pixel = screen.Pixel;
            }
            Core.DeviceProfile.Finish();

            Assert.Equal(5, frames);
            Assert.True(updates >= 1);
            Assert.NotEqual(Color.Magenta, pixel);
        }
    }

    /// <summary>
    /// The program's start: the profile page shows first, and a name entered there loads the
    /// profile.
    /// </summary>
    [Collection("Graphics")]
    public class ProfileStartTests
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
                Vector2 at = new Vector2(gui.Scaler.ScaleWidth(245f), gui.Scaler.ScaleHeight(226f)) * gui.Scaler.Scale;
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
