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
            Assert.IsType<Label>(screen.titleLabel);
            Assert.Equal(new[] { 170f, 40f, 300f, 20f }, new[] { screen.confirmButton.Bounds.X, screen.confirmButton.Bounds.Y, screen.confirmButton.Bounds.W, screen.confirmButton.Bounds.H });
            Assert.Equal(1.3f, screen.confirmButton.ScaleX);
            Assert.Same(screen.backButton, screen.layout.FindWidget(screen.window.Name, screen.backButton.Name));
        }

        [Fact]
        public void PointerPressAndReleaseOnAButtonRunsItsCommand()
        {
            MenuScreen screen = Build(out GuiManager gui, out Registry registry);
            int ran = 0;
            Widget.PendingRequest seen = null;
            screen.cancelButton.A(new Widget.TextInputCallback((ui, request, type, value) => { ran++; seen = request; }), 0, 0, false);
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
            screen.cancelButton.A(new Widget.TextInputCallback((ui, request, type, value) => ran++), 0, 0, false);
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
            screen.cancelButton.A(new Widget.TextInputCallback((ui, request, type, value) => ran++), 0, 0, false);
            GuiManager.PromptResult result = GuiManager.PromptResult.None;
            gui.ShowQuestion(null, "q", r => result = r);

            InputEvents.InputEvent back = new InputEvents.InputEvent(InputEvents.EventType.Command, Vector2.Zero, 0, true, GameCommand.Back);
            Assert.True(gui.HandleInput(in back));

            Assert.Equal(GuiManager.PromptResult.Cancel, result);
            Assert.False(gui.HasPrompt());
            Assert.Equal(0, ran);
        }
    }

    [Collection("Graphics")]
    public class ToolkitWidgetTests
    {
        // The graphs tab's reset button asks one question (its button names are set first, as
        // GameController sets the exit question's); answering it leaves no prompt behind.
        [Fact]
        [Trait("Category", "Graphics")]
        public void GraphsResetAsksOneQuestion()
        {
            App.Screens.GameScreen host;
            GameController controller = TestGame.Start(out host);
            try
            {
                App.Screens.TableScreen table = controller.GetScreenManager(false);
                Assert.True(table.Show(App.Screens.TableScreen.GraphsScreenId, null));
                GuiManager gui = controller.GetTable(false);

                TestGame.Click(gui, table.GetGraphsScreen().CloseButton);
                Assert.True(gui.HasPrompt());
                gui.HandleCommand(GameCommand.lU);

                Assert.False(gui.HasPrompt());
            }
            finally
            {
                TestGame.Finish(host);
            }
        }

        // Swapping the mouse buttons during play shows its message without dropping the GUI's
        // skin sprites (the prompt is prepared, the skins are not set up again).
        [Fact]
        [Trait("Category", "Graphics")]
        public void SwappingMouseButtonsKeepsTheSkins()
        {
            App.Screens.GameScreen host;
            GameController controller = TestGame.Start(out host);
            try
            {
                TestGame.NewGame(controller, 5u);
                GuiManager gui = controller.GetTable(false);
                int sprites = gui.Skins.Sprites.Count;
                Assert.True(sprites > 0);

                controller.GetHints().ToggleMouseButtons();

                Assert.True(controller.GetUserOptions(false).Misc.SwapMouseButtons);
                Assert.Equal(sprites, gui.Skins.Sprites.Count);
            }
            finally
            {
                TestGame.Finish(host);
            }
        }

        // The replay list's sort prompt is titled as the deck question is (ShowTitle, then the
        // prompt): choosing a game closes it and leaves no prompt behind.
        [Fact]
        [Trait("Category", "Graphics")]
        public void SortListLeavesNoPrompt()
        {
            App.Screens.GameScreen host;
            GameController controller = TestGame.Start(out host);
            try
            {
                GuiManager gui = controller.GetTable(false);
                controller.GetScreenManager(false).GetDeckSlideshow().ShowSortDialog();
                Assert.NotNull(gui.GetActiveList());
                gui.HandleCommand(GameCommand.lU);

                Assert.False(gui.HasPrompt());
            }
            finally
            {
                TestGame.Finish(host);
            }
        }

        // The main menu's focus order holds its visible buttons only (a button the screen hides,
        // as it hides the fifth when no input is accepted, is left out).
        [Fact]
        [Trait("Category", "Graphics")]
        public void MenuFocusOrderSkipsHiddenButtons()
        {
            App.Screens.GameScreen host;
            GameController controller = TestGame.Start(out host);
            try
            {
                App.Screens.TableScreen table = controller.GetScreenManager(false);
                App.Options.GameScreen menu = table.GetMainMenuWindow();
                Assert.True(table.Show(App.Screens.TableScreen.MainMenuWindowId, null));
                menu.FifthOptionButton.ap();
                menu.A((object)null);

                Assert.DoesNotContain(menu.FifthOptionButton, menu.SecondOptionButton.p().FocusOrder);
                Assert.Contains(menu.SixthOptionButton, menu.SecondOptionButton.p().FocusOrder);
            }
            finally
            {
                TestGame.Finish(host);
            }
        }

        // The contact list's page has its own close button: pressing it cancels the list and
        // goes back to the menu shown before.
        [Fact]
        [Trait("Category", "Graphics")]
        public void ContactListCloseButtonGoesBack()
        {
            App.Screens.GameScreen host;
            GameController controller = TestGame.Start(out host);
            try
            {
                App.Screens.TableScreen table = controller.GetScreenManager(false);
                Assert.True(table.Show(App.Screens.TableScreen.MainMenuWindowId, null));
                Assert.True(table.Show(App.Sessions.SessionManager.PrimaryChannel, null));
                App.Options.ItemListScreen list = (App.Options.ItemListScreen)table.GetScreen(App.Sessions.SessionManager.PrimaryChannel);
                Widget close = ((Widget)typeof(App.Options.ItemListScreen).GetField("confirmButton", TestGame.Any).GetValue(list)).p().CloseButton;
                TestGame.Click(controller.GetTable(false), close);

                Assert.Equal(App.Screens.TableScreen.MainMenuWindowId, table.GetCurrentScreen());
            }
            finally
            {
                TestGame.Finish(host);
            }
        }

        // The sound tab's music slider runs over 0..100 (SoundOptionsScreen sets the range):
        // a step right from 50 stores a higher whole volume, and the effect sliders keep their size.
        [Fact]
        [Trait("Category", "Graphics")]
        public void MusicSliderStepsOverItsRange()
        {
            App.Screens.GameScreen host;
            GameController controller = TestGame.Start(out host);
            try
            {
                App.Screens.TableScreen table = controller.GetScreenManager(false);
                MenuPanel registry = table.GetMenuIds().GetRegistry(false);
                controller.GetUserOptions(false).Sounds.GameMusicVol100 = 50;
                Assert.True(registry.Open(registry.GetEntries().FindIndex(e => e.Id == App.Screens.TableScreen.SoundOptionsScreenId)));
                App.Options.SoundOptionsScreen sound = table.SoundOptionsScreen;
                sound.ToggleTwo.HandlePointerEvent(new GuiManager.PointerEvent(GuiManager.PointerAction.Drag, true));

                Assert.True(controller.GetUserOptions(false).Sounds.GameMusicVol100 > 50);
                Assert.True(sound.ToggleOne.GetBounds().W > 0f);
            }
            finally
            {
                TestGame.Finish(host);
            }
        }

        // The seed prompt of the play menu takes typed digits (a letter is filtered out, as its
        // number filter says) into the seed text on Confirm. (The field starts with the key-named
        // empty text Text29, so the seed check after it refuses the text: a hidden-string limit.)
        [Fact]
        [Trait("Category", "Graphics")]
        public void TypedSeedReachesTheSeedText()
        {
            App.Screens.GameScreen host;
            GameController controller = TestGame.Start(out host);
            try
            {
                GuiManager gui = controller.GetTable(false);
                App.Options.PlayScreen play = controller.GetScreenManager(false).GetPlayScreen();
                play.ShowSeedDialog();
                foreach (GameCommand key in new[] { GameCommand.Digit1, GameCommand.LetterA, GameCommand.Digit2, GameCommand.lU })
                    gui.HandleInput(new InputEvents.InputEvent(InputEvents.EventType.Command, default(Microsoft.Xna.Framework.Vector2), 0, true, key));

                Assert.EndsWith("12", ((Engine.StringHolder)typeof(App.Options.PlayScreen).GetField("_seedText", TestGame.Any).GetValue(play)).GetValue());
            }
            finally
            {
                TestGame.Finish(host);
            }
        }

        // A click right of the last character of the profile page's name field puts the cursor
        // at the end, so the next letter is added after the typed ones.
        [Fact]
        [Trait("Category", "Graphics")]
        public void ClickPastTheTextPutsTheCursorAtItsEnd()
        {
            App.Screens.GameScreen host = new App.Screens.GameScreen(false, new Core.DeviceProfile.ScreenSize(640, 480), null, "t", false, null, null, false);
            try
            {
                host.RunOneFrame();
                GameController controller = (GameController)typeof(App.Screens.GameScreen).GetField("controller", TestGame.Any).GetValue(host);
                GuiManager gui = controller.GetTable(false);
                Widget field = controller.GetScreenManager(false).GetChannelHost().RequireOutbound().NameField;
                TestGame.Click(gui, field);
                foreach (GameCommand key in new[] { GameCommand.LetterA, GameCommand.LetterB })
                    gui.HandleInput(new InputEvents.InputEvent(InputEvents.EventType.Command, default(Vector2), 0, true, key));
                Engine.Dimension bounds = field.GetScreenBounds();
                Vector2 at = new Vector2(gui.Scaler.ScaleWidth(bounds.X + bounds.W - 2), gui.Scaler.ScaleHeight(bounds.Y + bounds.H / 2)) * gui.Scaler.Scale;
                gui.HandleInput(new InputEvents.InputEvent(InputEvents.EventType.PointerMove, at, 0, false, default(GameCommand)));
                gui.HandleInput(new InputEvents.InputEvent(InputEvents.EventType.PointerButton, at, 0, true, default(GameCommand)));
                gui.HandleInput(new InputEvents.InputEvent(InputEvents.EventType.PointerButton, at, 0, false, default(GameCommand)));
                gui.HandleInput(new InputEvents.InputEvent(InputEvents.EventType.Command, default(Vector2), 0, true, GameCommand.LetterC));

                Assert.Equal("abc", field.av());
            }
            finally
            {
                TestGame.Finish(host);
            }
        }
    }

    /// <summary>
    /// Members under the short or other names other files call them by.
    /// </summary>
    [Collection("Graphics")]
    public class ToolkitAliasTests
    {
        // The swap key during play shows its message: the router prepares the prompt, shows the
        // toast and closes the dialog, which leaves the toast showing.
        [Fact]
        [Trait("Category", "Graphics")]
        public void SwapKeyShowsItsMessage()
        {
            App.Screens.GameScreen host;
            GameController controller = TestGame.Start(out host);
            try
            {
                TestGame.NewGame(controller, 5u);
                GuiManager gui = controller.GetTable(false);

                Assert.True(controller.GetHints().HandleCommand(GameCommand.SwapMouseButtons));

                Assert.True(controller.GetUserOptions(false).Misc.SwapMouseButtons);
                Assert.True(gui.HasPrompt());
            }
            finally
            {
                TestGame.Finish(host);
            }
        }

        // A two-value option of the options page follows a click: the page reads the selector's
        // value as checked or not.
        [Fact]
        [Trait("Category", "Graphics")]
        public void OptionSelectorClickChangesTheOption()
        {
            App.Screens.GameScreen host;
            GameController controller = TestGame.Start(out host);
            try
            {
                App.Screens.TableScreen table = controller.GetScreenManager(false);
                MenuPanel registry = table.GetMenuIds().GetRegistry(false);
                Assert.True(registry.Open(registry.GetEntries().FindIndex(e => e.Id == App.Screens.TableScreen.OptionsSceneId)));
                bool before = controller.GetUserOptions(false).Misc.ShowScoreReductionWarning;

                TestGame.Click(controller.GetTable(false), table.GetOptionsScene().SizeValue);

                Assert.Equal(!before, controller.GetUserOptions(false).Misc.ShowScoreReductionWarning);
            }
            finally
            {
                TestGame.Finish(host);
            }
        }
    }
}
