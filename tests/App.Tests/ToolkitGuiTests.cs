using System.Linq;
using App.Screens2;
using App.Toolkit;
using Microsoft.Xna.Framework;
using Xunit;

namespace App.Tests
{
    [Collection("Graphics")]
    public class ToolkitGuiTests : System.IDisposable
    {
        private Core.DeviceProfile host;

        public void Dispose()
        {
            if (host != null)
                host.Dispose();
        }

        /// <summary>
        /// The smallest registry: TableScreen's base with no screens of its own.
        /// </summary>
        private class Registry : ScreenContext
        {
            public Registry(Core.DeviceProfile host, GuiManager gui) : base(host, gui, false) { }
        }

        private static readonly InputEvent MenuId = new InputEvent("menu");

        private MenuScreen Build(out GuiManager gui, out Registry registry)
        {
            host = new Core.DeviceProfile(false, null, null, null, false, null, null, default(Core.DeviceProfile.ScreenFlags));
            gui = new GuiManager(host);
            registry = new Registry(host, gui);
            Assert.True(gui.Initialize());
            MenuScreen screen = new MenuScreen(gui, registry);
            Assert.True(registry.RegisterScreen(MenuId, screen));
            return screen;
        }

        // An 800x480 window: the frame of the program's start page.
        private class FrameScreen : App.Screens.GameScreen
        {
            public Color[] Frame = new Color[800 * 480];

            public FrameScreen()
                : base(false, new ScreenSize(800, 480), null, Resources.StringTable.WindowTitle(), false, default(ScreenSize?), null, false)
            {
            }

            protected override void Refresh()
            {
                base.Refresh();
                GraphicsDevice.GetBackBufferData(Frame);
            }
        }

        // In a window wider than the design space, the start page's name field (101, 200, 438 x 55)
        // is highlighted where the window scale its text draws with maps it, not in the top-left 640x480.
        [Fact]
        public void TheHoveredFieldsHighlightLiesWhereTheWindowScaleMapsIt()
        {
            Color[] frame;
            Vector2 scale;
            using (FrameScreen screen = new FrameScreen())
            {
                screen.RunOneFrame();
                InputEvents.InputEvent move = new InputEvents.InputEvent(InputEvents.EventType.PointerMove, new Vector2(520f, 250f), 0, false, default(GameCommand));
                GuiManager.All.Last().HandleInput(in move);
                screen.RunOneFrame();
                frame = screen.Frame;
                scale = screen.NO.Scale;
            }
            global::Core.DeviceProfile.Finish();

            Assert.Equal(1.25f, scale.X);
            Assert.True(frame[250 * 800 + (int)(530f * scale.X)].R > 20);
            Assert.True(frame[250 * 800 + (int)(545f * scale.X)].R < 5);
        }

        [Fact]
        public void RegisteringMenuScreenBuildsItsWindowAndControls()
        {
            MenuScreen screen = Build(out GuiManager gui, out Registry registry);

            Assert.NotNull(screen.layout);
            Assert.Same(screen.layout, gui.GetViewFactory().Workspaces.Single());
            Assert.Equal(1, screen.layout.PanelCount());
            Assert.Same(screen.window, screen.layout.GetFirstPanel());
            Assert.Equal(640f, screen.window.Bounds.W);
            Assert.Equal(480f, screen.window.Bounds.H);
            Assert.Same(screen, screen.window.Owner);

            // Title, confirm, the two text panels, cancel, header, side and back buttons.
            Assert.Equal(8, screen.window.AllWidgets().Count());
            Assert.IsType<Label2>(screen.titleLabel);
            Assert.Equal(new[] { 170f, 40f, 300f, 20f }, new[] { screen.confirmButton.Bounds.X, screen.confirmButton.Bounds.Y, screen.confirmButton.Bounds.W, screen.confirmButton.Bounds.H });
            Assert.Equal(1.3f, screen.confirmButton.ScaleX);
            Assert.Same(screen.backButton, screen.layout.FindWidget(screen.window.Name, screen.backButton.Name));
        }

        [Fact]
        public void PointerPressAndReleaseOnAButtonRunsItsCommand()
        {
            MenuScreen screen = Build(out GuiManager gui, out Registry registry);
            int ran = 0;
            TextBox2.PendingRequest seen = null;
            screen.cancelButton.A(new TextBox2.TextInputCallback((ui, request, type, value) => { ran++; seen = request; }), 0, 0, false);
            Assert.True(gui.ShowScreen(MenuId, null));
            Assert.Equal(MenuId, gui.GetCurrentScreen());

            // The centre of the cancel button (235, 410, 70 x 25) in window pixels.
            Vector2 at = new Vector2(gui.Scaler.ScaleWidth(270f), gui.Scaler.ScaleHeight(422f));
            InputEvents.InputEvent move = new InputEvents.InputEvent(InputEvents.EventType.PointerMove, at, 0, false, default(GameCommand));
            InputEvents.InputEvent press = new InputEvents.InputEvent(InputEvents.EventType.PointerButton, at, 0, true, default(GameCommand));
            InputEvents.InputEvent release = new InputEvents.InputEvent(InputEvents.EventType.PointerButton, at, 0, false, default(GameCommand));
            gui.HandleInput(in move);
            Assert.True(gui.HandleInput(in press));
            Assert.Equal(0, ran);
            Assert.True(gui.HandleInput(in release));

            Assert.Equal(1, ran);
            Assert.Same(screen.cancelButton, seen.Owner);
        }

        [Fact]
        public void ReleaseOffThePressedButtonRunsNothing()
        {
            MenuScreen screen = Build(out GuiManager gui, out Registry registry);
            int ran = 0;
            screen.cancelButton.A(new TextBox2.TextInputCallback((ui, request, type, value) => ran++), 0, 0, false);
            gui.ShowScreen(MenuId, null);

            Vector2 on = new Vector2(gui.Scaler.ScaleWidth(270f), gui.Scaler.ScaleHeight(422f));
            Vector2 off = new Vector2(gui.Scaler.ScaleWidth(20f), gui.Scaler.ScaleHeight(20f));
            InputEvents.InputEvent moveOn = new InputEvents.InputEvent(InputEvents.EventType.PointerMove, on, 0, false, default(GameCommand));
            InputEvents.InputEvent press = new InputEvents.InputEvent(InputEvents.EventType.PointerButton, on, 0, true, default(GameCommand));
            InputEvents.InputEvent moveOff = new InputEvents.InputEvent(InputEvents.EventType.PointerMove, off, 0, false, default(GameCommand));
            InputEvents.InputEvent release = new InputEvents.InputEvent(InputEvents.EventType.PointerButton, off, 0, false, default(GameCommand));
            gui.HandleInput(in moveOn);
            gui.HandleInput(in press);
            gui.HandleInput(in moveOff);
            gui.HandleInput(in release);

            Assert.Equal(0, ran);
        }

        [Fact]
        public void APromptTakesTheInputAndHandsItsResultToTheHandler()
        {
            MenuScreen screen = Build(out GuiManager gui, out Registry registry);
            gui.ShowScreen(MenuId, null);
            int ran = 0;
            screen.cancelButton.A(new TextBox2.TextInputCallback((ui, request, type, value) => ran++), 0, 0, false);
            GuiManager.PromptResult result = GuiManager.PromptResult.None;
            gui.ShowQuestion(null, "q", r => result = r);

            InputEvents.InputEvent back = new InputEvents.InputEvent(InputEvents.EventType.Command, Vector2.Zero, 0, true, GameCommand.Back);
            Assert.True(gui.HandleInput(in back));

            Assert.Equal(GuiManager.PromptResult.Cancel, result);
            Assert.False(gui.HasPrompt());
            Assert.Equal(0, ran);
        }
    }
}
