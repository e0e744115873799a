using Microsoft.Xna.Framework;
using Xunit;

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
}

