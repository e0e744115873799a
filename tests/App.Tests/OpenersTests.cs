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
        private static TableScreen StartTable(out GameScreen host, out GameController controller)
        {
            controller = TestGame.Start(out host);
            return controller.GetScreenManager(false);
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

                TestGame.Click(gui, deckPage.SecondaryButton);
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
                TestGame.Finish(host);
            }
        }
    }
}
