using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

namespace App.Tests
{
    /// <summary>
    /// The game host (Core.DeviceProfile) under a virtual display: the hooks a game overrides run
    /// in the order GameScreen relies on, frames are drawn, and the window maps to the 640x480
    /// design space.
    /// </summary>
    [Collection("Graphics")]
    public class HostTests
    {
        private class RecordingHost : Core.DeviceProfile
        {
            public readonly List<string> Calls = new List<string>();
            public Color[] Pixel = new Color[1];
            private int frames;

            public RecordingHost() : base(false, new ScreenSize(320, 240), null, "host", false, null, null, ScreenFlags.Default)
            {
            }

            protected override bool StartGame() { Calls.Add("StartGame"); return true; }
            protected override bool ValidateStartup() { Calls.Add("ValidateStartup"); return true; }
            protected override bool CanContinue() { Calls.Add("CanContinue"); return true; }
            protected override bool HandleBackPressed() { Calls.Add("HandleBackPressed"); return true; }
            protected override void PauseGame() { Calls.Add("PauseGame"); }
            protected override void ReleaseResources() { Calls.Add("ReleaseResources"); }

            protected override void Refresh()
            {
                Calls.Add("Refresh");
                No.SetClearColour(1f, 0f, 0f);
                No.Clear();
                if (++frames == 3)
                {
                    // What Refresh drew is in the back buffer before the frame is presented.
                    GraphicsDevice.GetBackBufferData(new Rectangle(10, 10, 1, 1), Pixel, 0, 1);
                    Exit();
                }
            }
        }

        [Fact]
        public void HostCallsTheGameHooksInStartOrderAndDrawsFrames()
        {
            List<string> calls;
            Color pixel;
            using (RecordingHost host = new RecordingHost())
            {
                host.Run();
                calls = host.Calls;
                pixel = host.Pixel[0];
            }
            Core.DeviceProfile.Finish();

            Assert.Equal(new[] { "StartGame", "ValidateStartup", "CanContinue" }, calls.GetRange(0, 3));
            Assert.True(calls.IndexOf("HandleBackPressed") < calls.IndexOf("Refresh"));
            Assert.Equal(3, calls.FindAll(c => c == "Refresh").Count);
            Assert.Equal(new[] { "PauseGame", "ReleaseResources" }, calls.GetRange(calls.Count - 2, 2));
            Assert.Equal(Color.Red, pixel);
            Assert.Equal(0, Core.DeviceProfile.ExitCode ?? 0);
        }

        [Fact]
        public void WindowPixelsMapToTheDesignSpaceAndBack()
        {
            using (RecordingHost host = new RecordingHost())
            {
                host.NO.SetDesignSize(new Engine.ISize(1280, 960));
                Vector2 pixel = new Vector2(640f, 480f);
                Vector2 design = host.A(ref pixel);
                Assert.Equal(new Vector2(320f, 240f), design);
                Assert.Equal(pixel, host.a(ref design));
                Assert.Equal(Core.DeviceProfile.Layout.Desktop, host.A(Core.DeviceProfile.Layout.Unset));
            }
            Core.DeviceProfile.Finish();
        }
    }
}
