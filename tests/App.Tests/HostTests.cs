using Microsoft.Xna.Framework;
using Xunit;
using Microsoft.Xna.Framework.Input;

namespace App.Tests
{
    /// <summary>
    /// The game host (Core.DeviceProfile): the window maps to the 640x480 design space.
    /// </summary>
    [Collection("Graphics")]
    public class HostTests
    {
        private class RecordingHost : Core.DeviceProfile
        {
            public RecordingHost() : base(false, new ScreenSize(320, 240), null, "host", false, null, null, ScreenFlags.Default)
            {
            }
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

        // The window takes its size while the host starts (after the device exists): the design
        // space then maps onto the whole window.
        [Fact]
        public void DesignSpaceFillsTheWindowAfterStart()
        {
            App.Screens.GameScreen host = new App.Screens.GameScreen(false, new Core.DeviceProfile.ScreenSize(1280, 960), null, "t", false, null, null, false);
            try
            {
                host.RunOneFrame();
                Vector2 corner = new Vector2(640f, 480f);
                Assert.Equal(new Vector2(1280f, 960f), host.a(ref corner));
            }
            finally
            {
                host.Dispose();
                Core.DeviceProfile.Finish();
            }
        }

        // A prompt's body (wrapped text) draws in the frame without a sprite batch error in the log.
        [Fact]
        public void PromptBodyDrawsInsideATextPass()
        {
            App.Screens.GameScreen host = new App.Screens.GameScreen(false, new Core.DeviceProfile.ScreenSize(640, 480), null, "t", false, null, null, false);
            try
            {
                host.RunOneFrame();
                App.Screens2.GameController controller = (App.Screens2.GameController)typeof(App.Screens.GameScreen).GetField("controller", TestGame.Any).GetValue(host);
                controller.GetTable(false).ShowMessage("t", "t");
                host.RunOneFrame();
                Assert.DoesNotContain("Begin has not", System.IO.File.ReadAllText(Core.Log.LogPath));
            }
            finally
            {
                TestGame.Finish(host);
            }
        }

        // A desktop has no battery meter: the display tab's battery sliders stay disabled once the
        // tab shows (its panels are rearranged after the screen disabled them).
        [Fact]
        public void DisplayTabKeepsTheBatterySlidersDisabled()
        {
            App.Screens.GameScreen host;
            App.Screens2.GameController controller = TestGame.Start(out host);
            try
            {
                App.Screens.TableScreen table = controller.GetScreenManager(false);
                App.Screens2.MenuPanel registry = table.GetMenuIds().GetRegistry(false);
                Assert.Null(controller.GetHelpOverlay());
                Assert.True(registry.Open(registry.GetEntries().FindIndex(e => e.Id == App.Screens.TableScreen.MobileOptionsScreenId)));
                Assert.False(table.GetMobileOptionsScreen().DesktopRow13Value.Enabled);
            }
            finally
            {
                TestGame.Finish(host);
            }
        }
    }

    /// <summary>
    /// The engine classes (Core, Engine) as other files call them.
    /// </summary>
    [Collection("Graphics")]
    public class HostInputTests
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

        // Pages are drawn at the target's scale and then the window's: the host's pointer is read
        // back through both, so in a 1280x960 window a click where the profile page's name field
        // is drawn (at twice its 640x480 place) reaches the field, which takes the typing.
        [Fact]
        public void AClickReachesTheFieldDrawnUnderItInALargerWindow()
        {
            App.Screens.GameScreen host = new App.Screens.GameScreen(false, new Core.DeviceProfile.ScreenSize(1280, 960), null, "t", false, null, null, false);
            try
            {
                host.RunOneFrame();
                App.Screens2.GameController controller = (App.Screens2.GameController)typeof(App.Screens.GameScreen).GetField("controller", TestGame.Any).GetValue(host);
                App.Toolkit.GuiManager gui = controller.GetTable(false);
                Engine.Dimension field = ((App.Sessions.OutputChannel)gui.GetScreen()).NameField.GetScreenBounds();
                Mouse.SetPosition((int)((field.X + field.W / 2) * gui.Scaler.Scale.X), (int)((field.Y + field.H / 2) * gui.Scaler.Scale.Y));
                typeof(Core.DeviceProfile).GetMethod("PollInput", TestGame.Any).Invoke(host, null);
                gui.HandleInput(new App.Toolkit.InputEvents.InputEvent(App.Toolkit.InputEvents.EventType.PointerButton, Vector2.Zero, 0, true, default(App.Screens2.GameCommand)));
                gui.HandleInput(new App.Toolkit.InputEvents.InputEvent(App.Toolkit.InputEvents.EventType.PointerButton, Vector2.Zero, 0, false, default(App.Screens2.GameCommand)));
                Assert.True(gui.IsTyping());
            }
            finally
            {
                TestGame.Finish(host);
            }
        }

        // A key held down types once, and repeats only after the repeat delay: the letter B held
        // over the frames of the first 0.45 s (the host's game time, 60 frames a second) types
        // one b into the profile page's name field.
        [Fact]
        public void AHeldKeyTypesOnceBeforeTheRepeatDelay()
        {
            App.Screens.GameScreen host = new App.Screens.GameScreen(false, new Core.DeviceProfile.ScreenSize(640, 480), null, "t", false, null, null, false);
            System.Collections.Generic.List<Keys> keys = (System.Collections.Generic.List<Keys>)typeof(Keyboard).GetField("_keys", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).GetValue(null);
            try
            {
                host.RunOneFrame();
                App.Screens2.GameController controller = (App.Screens2.GameController)typeof(App.Screens.GameScreen).GetField("controller", TestGame.Any).GetValue(host);
                App.Toolkit.GuiManager gui = controller.GetTable(false);
                App.Sessions.OutputChannel page = (App.Sessions.OutputChannel)gui.GetScreen();
                TestGame.Click(gui, page.NameField);
                keys.Add(Keys.B);
                System.Reflection.MethodInfo update = typeof(Core.DeviceProfile).GetMethod("Update", TestGame.Any, null, new[] { typeof(GameTime) }, null);
                for (int frame = 1; frame <= 27; frame++)
                    update.Invoke(host, new object[] { new GameTime(System.TimeSpan.FromSeconds(10d + frame / 60d), System.TimeSpan.FromSeconds(1d / 60d)) });
                Assert.Equal("b", page.NameField.GetText());
            }
            finally
            {
                keys.Remove(Keys.B);
                TestGame.Finish(host);
            }
        }

        // A message whose time is up goes at the next frame, on the game loop: its timer only
        // marks it (disposed from the timer's thread, its sprite batch could go while a frame
        // drew it).
        [Fact]
        public void ADismissedMessageGoesAtTheNextFrame()
        {
            App.Screens.GameScreen host = new App.Screens.GameScreen(false, new Core.DeviceProfile.ScreenSize(640, 480), null, "t", false, null, null, false);
            try
            {
                host.RunOneFrame();
                Core.MessageBanner banner = new Core.MessageBanner(host, host.TextBlock, "x", null);
                banner.Show();
                banner.DismissAfter(0.05d);
                System.Reflection.FieldInfo timer = typeof(Core.MessageBanner).GetField("dismissTimer", TestGame.Any);
                Assert.True(System.Threading.SpinWait.SpinUntil(() => timer.GetValue(banner) == null, 5000));
                Assert.False(banner.IsDisposed());
                host.RunOneFrame();
                Assert.True(banner.IsDisposed());
            }
            finally
            {
                TestGame.Finish(host);
            }
        }

        // A message dismissed after no delay: its timer's callback may run before DismissAfter
        // returns, and still finds the timer (over many messages, one such early callback is
        // all but certain).
        [Fact]
        public void MessagesDismissedAtOnceAllGo()
        {
            App.Screens.GameScreen host = new App.Screens.GameScreen(false, new Core.DeviceProfile.ScreenSize(640, 480), null, "t", false, null, null, false);
            try
            {
                host.RunOneFrame();
                System.Collections.Generic.List<Core.MessageBanner> banners = new System.Collections.Generic.List<Core.MessageBanner>();
                for (int i = 0; i < 30000; i++)
                {
                    banners.Add(new Core.MessageBanner(host, host.TextBlock, "x", null));
                    banners[i].DismissAfter(0d);
                }
                System.Reflection.FieldInfo timer = typeof(Core.MessageBanner).GetField("dismissTimer", TestGame.Any);
                Assert.True(System.Threading.SpinWait.SpinUntil(() => banners.TrueForAll(b => timer.GetValue(b) == null), 5000));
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
                Solitaire.Core.GameCore game = TestGame.GameCore(controller);
                game.SelectGame(game.FindGameIndex(Solitaire.Core.GameCore.GameCode.SCOR));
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

    /// <summary>
    /// The host's members under the short names other files call them by.
    /// </summary>
    [Collection("Graphics")]
    public class HostAliasTests
    {
        // The scoreboard draws a country flag in 2D mode (F(true)); the flag sheet's last call,
        // a(ref cell, mirror), is its draw: the flag reaches the screen.
        [Fact]
        public void ScoreboardFlagReachesTheScreen()
        {
            App.Screens.GameScreen host = new App.Screens.GameScreen(false, new Core.DeviceProfile.ScreenSize(640, 480), null, "t", false, null, null, false);
            try
            {
                host.RunOneFrame();
                App.Screens2.GameController controller = (App.Screens2.GameController)typeof(App.Screens.GameScreen).GetField("controller", TestGame.Any).GetValue(host);
                App.Sessions.CountryFlagSet flags = controller.GetOptions().Background;
                Microsoft.Xna.Framework.Graphics.Texture2D white = new Microsoft.Xna.Framework.Graphics.Texture2D(host.GraphicsDevice, 1, 1);
                white.SetData(new[] { Color.White });
                Core.CardPile sheet = new Core.CardPile(host, null, false);
                typeof(Core.CardPile).GetField("texture", TestGame.Any).SetValue(sheet, white);
                typeof(App.Sessions.CountryFlagSet).GetField("sheet", TestGame.Any).SetValue(flags, sheet);
                host.No.H();
                Engine.Dimension area = new Engine.Dimension(0f, 0f, 640f, 480f);
                host.No.F(true);
                flags.A(0, ref area, 1f);
                host.No.ak();
                Color[] pixels = new Color[640 * 480];
                host.GraphicsDevice.GetBackBufferData(pixels);
                Assert.Contains(Color.White, pixels);
            }
            finally
            {
                TestGame.Finish(host);
            }
        }

        // An award row's frame is cut from its cell of the panel sheet (the sheet's bottom
        // quarter here is white, the rest clear): the frame's corner shows the cell.
        [Fact]
        public void AwardFrameIsCutFromItsCell()
        {
            App.Screens.GameScreen host = new App.Screens.GameScreen(false, new Core.DeviceProfile.ScreenSize(640, 480), null, "t", false, null, null, false);
            try
            {
                host.RunOneFrame();
                App.Screens2.GameController controller = (App.Screens2.GameController)typeof(App.Screens.GameScreen).GetField("controller", TestGame.Any).GetValue(host);
                object statistics = typeof(App.Screens2.GameController).GetMethod("GetDisplayManager", TestGame.Any).Invoke(controller, null);
                App.Sessions.TaskTracker awards = (App.Sessions.TaskTracker)statistics.GetType().GetMethod("GetAwardTracker").Invoke(statistics, null);
                Microsoft.Xna.Framework.Graphics.Texture2D panel = new Microsoft.Xna.Framework.Graphics.Texture2D(host.GraphicsDevice, 1, 4);
                panel.SetData(new[] { Color.Transparent, Color.Transparent, Color.White, Color.White });
                Core.CardPile sheet = new Core.CardPile(host, null, false);
                typeof(Core.CardPile).GetField("texture", TestGame.Any).SetValue(sheet, panel);
                typeof(App.Sessions.TaskTracker).GetField("panelBatch", TestGame.Any).SetValue(awards, sheet);
                host.No.H();
                Engine.Dimension area = new Engine.Dimension(0f, 0f, 640f, 480f);
                host.No.F(true);
                awards.DrawFrame(ref area, new Engine.ColourRGBA(1f, 1f, 1f, 1f));
                host.No.ak();
                Color[] pixels = new Color[640 * 480];
                host.GraphicsDevice.GetBackBufferData(pixels);
                Assert.Equal(Color.White, pixels[640 + 1]);
            }
            finally
            {
                TestGame.Finish(host);
            }
        }
    }

    /// <summary>
    /// The menu bar (Core.Menu): one column whose first option opens a sub-menu, and a plain
    /// option added with no tag.
    /// </summary>
    [Collection("Graphics")]
    public class HostMenuTests
    {
        // The column is clicked open and the pointer rests on the first option until its
        // sub-menu opens.
        private static Core.Menu OpenSubMenu(App.Screens.GameScreen host)
        {
            host.RunOneFrame();
            Core.Menu menu = new Core.Menu(host);
            menu.Reset();
            menu.SetTextRenderer(host.TextBlock);
            menu.AddColumn("File");
            typeof(Core.Menu).GetMethod("AddExpandableOption", TestGame.Any).Invoke(menu, new object[] { 0, "Recent" });
            typeof(Core.Menu).GetMethod("AddSubOption", TestGame.Any).Invoke(menu, new object[] { 0, 0, "One", null, null, 1 });
            menu.AddOption(0, "Quit", null, null, null);
            menu.Open();
            Move(host, menu, 5, 5);
            menu.HandlePointerButton(0, true);
            menu.HandlePointerButton(0, false);
            Move(host, menu, 5, 40);
            return menu;
        }

        // The pointer moves to (x, y) in design units, and the menu updates a second later.
        private static void Move(App.Screens.GameScreen host, Core.Menu menu, float x, float y)
        {
            menu.HandlePointerMove(new Vector2(x, y));
            System.Reflection.FieldInfo time = typeof(Core.DeviceProfile).GetField("totalSeconds", TestGame.Any);
            time.SetValue(host, (double)time.GetValue(host) + 1d);
            typeof(Core.Menu).GetMethod("Update", TestGame.Any).Invoke(menu, null);
        }

        // The first option's sub-menu closes when the pointer rests on the option below it.
        [Fact]
        public void TheFirstSubMenuClosesOnHoverElsewhere()
        {
            App.Screens.GameScreen host = new App.Screens.GameScreen(false, new Core.DeviceProfile.ScreenSize(640, 480), null, "t", false, null, null, false);
            try
            {
                Core.Menu menu = OpenSubMenu(host);
                System.Reflection.FieldInfo expanded = typeof(Core.Menu).GetField("expandedOption", TestGame.Any);
                Assert.Equal(0, expanded.GetValue(menu));
                Move(host, menu, 5, 65);
                Assert.Equal(-1, expanded.GetValue(menu));
            }
            finally
            {
                TestGame.Finish(host);
            }
        }

        // Highlighting by tag passes over the option added with no tag.
        [Fact]
        public void HighlightByTagPassesAnOptionWithNoTag()
        {
            App.Screens.GameScreen host = new App.Screens.GameScreen(false, new Core.DeviceProfile.ScreenSize(640, 480), null, "t", false, null, null, false);
            try
            {
                Core.Menu menu = OpenSubMenu(host);
                typeof(Core.Menu).GetMethod("HighlightOptionByTag", TestGame.Any).MakeGenericMethod(typeof(int)).Invoke(menu, new object[] { 0, 0, true, true });
            }
            finally
            {
                TestGame.Finish(host);
            }
        }

        // The open sub-menu shows its option's label to the right of the column (frames black on
        // black, text white).
        [Fact]
        public void AnOpenSubMenuShowsItsLabels()
        {
            App.Screens.GameScreen host = new App.Screens.GameScreen(false, new Core.DeviceProfile.ScreenSize(640, 480), null, "t", false, null, null, false);
            try
            {
                Core.Menu menu = OpenSubMenu(host);
                Microsoft.Xna.Framework.Graphics.Texture2D black = new Microsoft.Xna.Framework.Graphics.Texture2D(host.GraphicsDevice, 1, 1);
                black.SetData(new[] { Color.Black });
                Core.CardPile frame = new Core.CardPile(host, null, false);
                typeof(Core.CardPile).GetField("texture", TestGame.Any).SetValue(frame, black);
                menu.SetFrames(frame, frame, frame, frame, frame, frame, frame, null);
                Engine.ColourRGBA white = new Engine.ColourRGBA(1f, 1f, 1f, 1f);
                menu.SetColours(white, white, white);
                host.No.H();
                menu.Draw();
                Color[] pixels = new Color[640 * 480];
                host.GraphicsDevice.GetBackBufferData(pixels);
                object state = typeof(Core.Menu).GetField("state", TestGame.Any).GetValue(menu);
                object column = ((System.Collections.IList)state.GetType().GetField("Columns").GetValue(state))[0];
                int right = (int)column.GetType().GetField("OptionWidth").GetValue(column);
                Assert.Contains(System.Linq.Enumerable.Range(31 * 640, 50 * 640), i => i % 640 >= right && pixels[i] != Color.Black);
            }
            finally
            {
                TestGame.Finish(host);
            }
        }
    }
}
