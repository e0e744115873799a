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

