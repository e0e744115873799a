using App.Screens2;
using App.Toolkit;
using Xunit;

namespace App.Tests
{
    [Collection("Graphics")]
    public class ReviewGuiTests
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
                Assert.True(table.Show(App.Screens.TableScreen.RaiseAction));
                GuiManager gui = controller.GetTable(false);

                TestGame.Click(gui, table.GetHandControl().CloseButton);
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
                controller.GetScreenManager(false).GetHistoryView().ShowSortDialog();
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
                App.Options.GameScreen menu = table.GetBetControl();
                Assert.True(table.Show(App.Screens.TableScreen.CallAction));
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
                Assert.True(table.Show(App.Screens.TableScreen.CallAction));
                Assert.True(table.Show(App.Sessions.SessionManager.PrimaryChannel));
                App.Options.ItemListScreen list = (App.Options.ItemListScreen)table.GetScreen(App.Sessions.SessionManager.PrimaryChannel);
                TextBox2 close = ((TextBox2)typeof(App.Options.ItemListScreen).GetField("confirmButton", TestGame.Any).GetValue(list)).p().CloseButton;
                TestGame.Click(controller.GetTable(false), close);

                Assert.Equal(App.Screens.TableScreen.CallAction, table.GetCurrentScreen());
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
                MenuPanel registry = table.GetRoundController().GetRegistry(false);
                controller.GetUserOptions(false).Sounds.GameMusicVol100 = 50;
                Assert.True(registry.Open(registry.GetEntries().FindIndex(e => e.Id == App.Screens.TableScreen.AnteAction)));
                App.Options.SoundOptionsScreen sound = table.StatusView;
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
                App.Options.PlayScreen play = controller.GetScreenManager(false).GetBlindControl();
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
    }
}
