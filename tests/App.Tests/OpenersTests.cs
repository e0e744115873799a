using App.Screens;
using App.Screens2;
using App.Sessions;
using App.Toolkit;
using Xunit;

namespace App.Tests
{
    [Collection("Graphics")]
    public class OpenersTests
    {
        // The table screen as GameController builds it when the host starts, with a profile
        // loaded as the profile page loads it.
        private static TableScreen StartTable(out GameScreen host, out GameController controller)
        {
            host = new GameScreen(false, new Core.DeviceProfile.ScreenSize(640, 480), "t", null, false, null, null, false);
            host.RunOneFrame();
            controller = (GameController)typeof(GameScreen)
                .GetField("controller", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(host);
            ProfileStorage profiles = controller.GetScreenManager(false).GetSeatsPanel().RequireSessionState().Overlay;
            string country;
            bool shown, template;
            UserProfile profile;
            profiles.TryLoadProfile("t", "t", true, out country, out shown, out template, out profile);
            controller.LoadGame(profile ?? profiles.CreateProfile("t", "t", string.Empty), true, false);
            return controller.GetScreenManager(false);
        }

        // A click at the centre of a button: the pointer moves there, presses and releases.
        private static void Click(GuiManager gui, TextBox2 button)
        {
            Engine.Dimension bounds = button.GetScreenBounds();
            Microsoft.Xna.Framework.Vector2 at = new Microsoft.Xna.Framework.Vector2(gui.Scaler.ScaleWidth(bounds.X + bounds.W / 2), gui.Scaler.ScaleHeight(bounds.Y + bounds.H / 2));
            gui.HandleInput(new InputEvents.InputEvent(InputEvents.EventType.PointerMove, at, 0, false, default(GameCommand)));
            gui.HandleInput(new InputEvents.InputEvent(InputEvents.EventType.PointerButton, at, 0, true, default(GameCommand)));
            gui.HandleInput(new InputEvents.InputEvent(InputEvents.EventType.PointerButton, at, 0, false, default(GameCommand)));
        }

        // The deck page (opened by the router's RequestAbout) leads to the deck's other pages
        // through its row of buttons; the action bar is built from the menu bar view and shows
        // when Back opens it in a game.
        [Fact]
        [Trait("Category", "Graphics")]
        public void DeckPageButtonsOpenTheDeckPagesAndTheActionBarShowsItsButtons()
        {
            GameScreen host;
            GameController controller;
            TableScreen table = StartTable(out host, out controller);
            try
            {
                GuiManager gui = table.GetGuiManager();
                EditDeckScreen deckPage = table.GetTableRules().GetEditDeckCommand();
                controller.GetHints().RequestAbout();
                Assert.True(gui.GetCurrentScreen() == DeckController.EditState);

                Click(gui, deckPage.SecondaryButton);
                Assert.True(gui.GetCurrentScreen() == DeckController.ExportState);
                gui.GoBack();
                Assert.True(gui.GetCurrentScreen() == DeckController.EditState);

                // The print and publish buttons open their pages the same way, but both pages
                // go straight back here: no deck can be listed in this build (hidden-string limit).

                // As the gamepad's Back does in a game: the router opens the game screen, then the bar.
                gui.CloseAll();
                controller.GetHints().ToggleMainMenu();
                table.GetTimerView().Open();
                App.Options.ActionPanel bar = table.GetTimerView();
                Assert.True(gui.GetCurrentScreen() == TableScreen.ChatAction);
                Assert.Same(bar.CurrentPage, bar.Bry);
                Assert.True(bar.Bry.IsVisible());
                Assert.NotNull(bar.MenuButtonOne);
                Assert.NotNull(bar.MenuButtonTwelve);
            }
            finally
            {
                host.Dispose();
                Core.DeviceProfile.Finish();
            }
        }
    }
}
