using App.Screens;
using App.Screens2;
using Xunit;

namespace App.Tests
{
    /// <summary>
    /// Short-named members of our own classes as their first-commit callers use them.
    /// </summary>
    [Collection("Graphics")]
    public class AliasSessionsTests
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
                Solitaire.Core.GenClass game = TestGame.NewGame(controller, 3u);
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
}
