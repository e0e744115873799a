using System.Linq;
using App.Screens;
using App.Screens2;
using App.Toolkit;
using Xunit;
using App.Sessions;

namespace App.Tests
{
    [Collection("Graphics")]
    public class ScreensTests
    {
        // The table screen as GameController builds it when the host starts.
        private static TableScreen StartTable(out GameScreen host, out GameController controller)
        {
            controller = TestGame.Start(out host);
            return controller.GetScreenManager(false);
        }

        // A game dealt and in play, the undo popup on at undo level 1.
        private static void Deal(GameController controller)
        {
            Solitaire.Core.GameCore game = TestGame.GameCore(controller);
            game.SelectGame(game.FindGameIndex(Solitaire.Core.GameCore.GameCode.TWEN));
            game.Deal(false, 9u);
            controller.SetGameState(GameController.GameState.Playing);
            controller.GetUserOptions(false).Misc.UndoLevel = 1;
            controller.GetUserOptions(false).Misc.ShowUndoPopup = true;
        }

        // GetDisplayManager and its class are internal to the program.
        private static App.Sessions.TaskTracker AwardTracker(GameController controller)
        {
            object stats = typeof(GameController).GetMethod("GetDisplayManager", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(controller, null);
            return (App.Sessions.TaskTracker)stats.GetType().GetMethod("GetAwardTracker").Invoke(stats, null);
        }

        // The awards screen lists the award tracker's tasks, one row each, in the tracker's order.
        [Fact]
        [Trait("Category", "Graphics")]
        public void AwardsScreenListsTheTrackersTasks()
        {
            GameScreen host;
            GameController controller;
            TableScreen table = StartTable(out host, out controller);

            Assert.True(table.Show(TableScreen.AwardsScreenId, null));

            string[] expected = AwardTracker(controller).GetSortedTasks().Select(t => t.ResolveName()).ToArray();
            Assert.NotEmpty(expected);
            Assert.Equal(expected, table.GetAwardsScreen().Items.Rows.Select(r => r[0]).ToArray());
            TestGame.Finish(host);
        }

        // Each screen TableScreen registers opens from the entry the program reaches it by (a main
        // menu button, a key command, another screen's button) and its close or Back brings back
        // the screen it was opened from (none: the table).
        [Fact]
        [Trait("Category", "Graphics")]
        public void EachRegisteredScreenOpensFromItsEntryAndClosesBack()
        {
            GameScreen host;
            GameController controller;
            TableScreen table = StartTable(out host, out controller);
            try
            {
                GuiManager gui = table.GetGuiManager();
                App.Options.GameScreen menu = table.GetMainMenuWindow();
                MenuPanel options = table.GetMenuIds().GetRegistry(false);
                System.Action back = () => controller.HandleBackAction();
                System.Func<InputEvent, System.Action> tab = id => () => { options.A((object)id); options.A(options.ConfirmButton, null); };
                var entries = new (InputEvent from, InputEvent id, System.Action open, System.Action close)[]
                {
                    (TableScreen.SettingsScreenId, TableScreen.MainMenuWindowId, back, () => menu.A(menu.FirstOptionButton, null)),
                    (TableScreen.MainMenuWindowId, TableScreen.SettingsScreenId, () => menu.A(menu.FirstOptionButton, null), back),
                    (TableScreen.MainMenuWindowId, TableScreen.GameMenuScreenId, () => menu.A(menu.TenthOptionButton, null), back),
                    (TableScreen.MainMenuWindowId, TableScreen.VideosScreenId, () => menu.A(menu.ThirdOptionButton, null), back),
                    (TableScreen.MainMenuWindowId, TableScreen.MusicBoxScreenId, () => menu.A(menu.SecondOptionButton, null), back),
                    (TableScreen.MainMenuWindowId, TableScreen.SelectGameScreenId, () => menu.A(menu.NinthOptionButton, null), back),
                    (TableScreen.MainMenuWindowId, TableScreen.AwardsScreenId, () => menu.A(menu.FourthOptionButton, null), () => table.GetAwardsScreen().A(table.GetAwardsScreen().MainDialog.CloseButton, null)),
                    (TableScreen.MainMenuWindowId, TableScreen.ScoreboardScreenId, () => controller.GetHints().RequestRestart(), back),
                    (TableScreen.MainMenuWindowId, TableScreen.GraphsScreenId, () => table.GetPlayScreen().ShowCreditsPage(), back),
                    (TableScreen.MainMenuWindowId, TableScreen.DeckSlideshowId, () => table.GetDeckSlideshow().Show(null), () => table.GetDeckSlideshow().Close()),
                    (TableScreen.GameMenuScreenId, MenuIds.Options, () => table.GetGameMenuScreen().A(table.GetGameMenuScreen().ButtonE, null), () => options.A(options.CancelButton, null)),
                    (MenuIds.Options, TableScreen.OptionsSceneId, tab(TableScreen.OptionsSceneId), () => options.Close(false, false)),
                    (MenuIds.Options, TableScreen.MobileOptionsScreenId, tab(TableScreen.MobileOptionsScreenId), () => options.Close(false, false)),
                    (MenuIds.Options, TableScreen.SoundOptionsScreenId, tab(TableScreen.SoundOptionsScreenId), () => options.Close(false, false)),
                    (TableScreen.SettingsScreenId, TableScreen.CardDeckSelectorId, () => DecksScreen.Open(controller), () => table.GetCardDeckSelector().Close()),
                    (TableScreen.CardDeckSelectorId, TableScreen.CardActivationScreenId, () => table.GetCardDeckSelector().Activate(), () => table.GetCardActivationScreen().A(table.GetCardActivationScreen().Header, null)),
                    (TableScreen.VideosScreenId, TableScreen.WebLauncherScreenId, () => table.GetVideosScreen().ShowCurrentVideo(), () => controller.GetDragHandler().EndPlayback(false)),
                    (InputEvent.None, MenuIds.HelpMenu, () => controller.GetHints().RequestHelp(), () => ((HelpDialog)gui.GetScreen()).A(((HelpDialog)gui.GetScreen()).CloseButton, null)),
                    (InputEvent.None, TableScreen.MessagesScreenId, () => controller.GetHints().RequestNewDeal(), () => table.GetMessagesScreen().A(table.GetMessagesScreen().PrimaryButton, null)),
                    // Undo with nothing to undo in a dealt game offers the surrender page.
                    (InputEvent.None, TableScreen.ExitScreenId, () => { Deal(controller); controller.GetHints().Undo(); }, () => table.GetExitScreen().A(table.GetExitScreen().PrimaryButton, null)),
                };
                foreach (var entry in entries)
                {
                    if (entry.from.IsValid())
                        Assert.True(gui.ShowScreen(entry.from, null));
                    else
                        gui.CloseAll();
                    entry.open();
                    Assert.True(gui.GetCurrentScreen() == entry.id, entry.id + " opens");
                    entry.close();
                    Assert.True(gui.GetCurrentScreen() == entry.from, entry.id + " closes back to " + entry.from);
                }
            }
            finally
            {
                TestGame.Finish(host);
            }
        }

        // The first options tab shows the interface style of the user options: hidden icons is
        // choice 2, and the legacy interface (choice 0) wins over it.
        [Fact]
        [Trait("Category", "Graphics")]
        public void OptionsTabShowsTheInterfaceStyleOfTheUserOptions()
        {
            GameScreen host;
            GameController controller;
            TableScreen table = StartTable(out host, out controller);
            MenuPanel registry = table.GetMenuIds().GetRegistry(false);
            int tab = registry.GetEntries().FindIndex(e => e.Id == TableScreen.OptionsSceneId);

            controller.GetUserOptions(false).Misc.UseLegacyInterface = false;
            controller.GetUserOptions(false).Misc.HideInterfaceIcons = true;
            Assert.True(registry.Open(tab));
            Assert.Equal(2, table.GetOptionsScene().NameValue.GetSelectedIndex());
            Assert.True(registry.Close(false, false));

            controller.GetUserOptions(false).Misc.UseLegacyInterface = true;
            Assert.True(registry.Open(tab));
            Assert.Equal(0, table.GetOptionsScene().NameValue.GetSelectedIndex());
            TestGame.Finish(host);
        }

        // A game left for the menus is saved; the menu bar's Continue takes it up where it was
        // left instead of dealing a new one.
        [Fact]
        [Trait("Category", "Graphics")]
        public void ContinueTakesUpTheSavedGame()
        {
            GameScreen host;
            GameController controller;
            TableScreen table = StartTable(out host, out controller);
            try
            {
                Solitaire.Core.GameCore game = TestGame.GameCore(controller);
                table.GetSettingsScreen().NewGame(game.FindGameIndex(Solitaire.Core.GameCore.GameCode.TWEN), false, 9u);
                int from, to;
                TestGame.FindMove(game.CurrentGame.Tableaus, out from, out to);
                game.DragPosition = game.CurrentGame.Tableaus[from].GetCard(0).World;
                game.HandleClick(0, true, false, false, false, null, false, false);
                game.DragPosition = game.CurrentGame.Tableaus[to].GetCard(0).World;
                Assert.True(game.HandleClick(0, false, false, true, false, null, false, false));
                string left = TestGame.Position(game);
                Assert.True(controller.GetHints().NavigateTo(GameCommandRouter.NavigationTarget.Save));

                table.GetSettingsScreen().Continue();

                Assert.Equal(GameController.GameState.Playing, controller.GetGameState());
                Assert.Equal(left, TestGame.Position(game));
            }
            finally
            {
                TestGame.Finish(host);
            }
        }
    }

    [Collection("Graphics")]
    public class OptionsMenuTests
    {
        // Back closes the options menu that the action panel's Back step opened.
        [Fact]
        public void BackClosesTheOptionsMenu()
        {
            GameScreen host;
            GameController controller = TestGame.Start(out host);
            try
            {
                TestGame.NewGame(controller, 5u);
                TableScreen table = controller.GetScreenManager(false);
                Assert.True(((ScreenContext)table).ShowScreen(MenuIds.Options, null));
                Assert.Equal(MenuIds.Options, table.GetCurrentScreen());
                typeof(GameController).GetField("m_BackStep", TestGame.Any).SetValue(controller, (sbyte)1);
                typeof(GameController).GetField("m_StatsBarForced", TestGame.Any).SetValue(controller, false);

                Assert.True(controller.HandleBackAction());
                Assert.Equal((sbyte)0, typeof(GameController).GetField("m_BackStep", TestGame.Any).GetValue(controller));

                Assert.NotEqual(MenuIds.Options, table.GetCurrentScreen());
            }
            finally
            {
                TestGame.Finish(host);
            }
        }
    }

    [Collection("Graphics")]
    public class ScreenFrameTests
    {
        // A closed screen marks the GUI as closing (PlayScreen then skips its list overlay and its
        // status message); the next frame of a showing screen, which GameController runs through
        // the menus' context, clears the mark.
        [Fact]
        [Trait("Category", "Graphics")]
        public void AFrameOfTheShowingScreenEndsTheClosing()
        {
            GameScreen host = null;
            try
            {
                GameController controller = TestGame.Start(out host);
                GuiManager gui = controller.GetTable(false);
                Assert.True(gui.ShowScreen(TableScreen.MainMenuWindowId, null));
                gui.CloseScreen();
                Assert.True(gui.IsClosing());
                Assert.True(gui.ShowScreen(TableScreen.MainMenuWindowId, null));
                controller.UpdateInput();
                Assert.False(gui.IsClosing());
            }
            finally
            {
                TestGame.Finish(host);
            }
        }

        // A click on a row of the awards list shows that row's task.
        [Fact]
        [Trait("Category", "Graphics")]
        public void AClickOnAnAwardsRowShowsItsTask()
        {
            GameScreen host = null;
            try
            {
                GameController controller = TestGame.Start(out host);
                TableScreen table = controller.GetScreenManager(false);
                GuiManager gui = controller.GetTable(false);
                Assert.True(table.Show(TableScreen.AwardsScreenId, null));
                AwardsScreen awards = table.GetAwardsScreen();
                Engine.Dimension row;
                Assert.True(awards.Items.TryGetRowArea(1, out row));
                Microsoft.Xna.Framework.Vector2 at = new Microsoft.Xna.Framework.Vector2(gui.Scaler.ScaleWidth(row.X + row.W / 2), gui.Scaler.ScaleHeight(row.Y + row.H / 2));
                gui.HandleInput(new InputEvents.InputEvent(InputEvents.EventType.PointerMove, at, 0, false, default(GameCommand)));
                gui.HandleInput(new InputEvents.InputEvent(InputEvents.EventType.PointerButton, at, 0, true, default(GameCommand)));
                gui.HandleInput(new InputEvents.InputEvent(InputEvents.EventType.PointerButton, at, 0, false, default(GameCommand)));
                Assert.True(gui.HasPrompt());
                Assert.Equal(awards.Items.Rows[1][0], gui.GetPrompt().Title);
            }
            finally
            {
                TestGame.Finish(host);
            }
        }
    }

    [Collection("Graphics")]
    public class DeckPageTests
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
                EditDeckScreen deckPage = table.GetDeckController().GetEditDeckCommand();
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
                table.GetActionPanel().Open();
                App.Options.ActionPanel bar = table.GetActionPanel();
                Assert.True(gui.GetCurrentScreen() == TableScreen.ActionPanelId);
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
