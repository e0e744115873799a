using System;
using System.IO;
using App.Options;
using App.Toolkit;
using Engine;
using Resources;
using Xunit;
using App.Screens;
using App.Screens2;

namespace App.Tests
{
    public class OptionsTests
    {
        // The deck upload posts to an address that is a hidden key: the request fails and the
        // publish screen's failure path gets null, not an exception.
        [Fact]
        public void UploadToTheKeyNamedAddressFailsWithNull()
        {
            string reply = Uploader.Post(StringTable.GetString6929(), Compression.Pack(StringTable.GetString6341(), "{}", false)).Result;
            Assert.Null(reply);
        }

        // The activation looks for the first free deck slot: a slot never stored reads as null,
        // a stored one reads back its bytes.
        [Fact]
        public void PrefsSlotReadsNullUntilStored()
        {
            string store = "OptionsTests" + Guid.NewGuid().ToString("N");
            try
            {
                Assert.Null(Prefs.Get(store, StringTable.DeckSection(), StringTable.DeckPathPrefix() + 'A', false, false));
                Assert.True(Prefs.Set(store, StringTable.DeckSection(), StringTable.DeckPathPrefix() + 'A', new byte[] { 1, 2, 3 }, false));
                Assert.Equal(new byte[] { 1, 2, 3 }, (byte[])Prefs.Get(store, StringTable.DeckSection(), StringTable.DeckPathPrefix() + 'A', false, false));
                Assert.Null(Prefs.Get(store, StringTable.DeckSection(), StringTable.DeckPathPrefix() + 'B', false, false));
            }
            finally
            {
                string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), store);
                if (Directory.Exists(folder))
                    Directory.Delete(folder, true);
            }
        }

        private sealed class FormContext : App.Screens2.ScreenContext
        {
            public FormContext(GuiManager gui) : base(null, gui, false) { }
        }

        // An activation code is entered and refused: the failure is shown and no deck slot is
        // stored, so the decks stay locked.
        [Fact]
        public void ActivationCodeIsRefused()
        {
            GuiManager gui = new GuiManager(null);
            CardActivationScreen screen = new CardActivationScreen(null, new FormContext(gui));
            System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            typeof(CardActivationScreen).GetField("accIndex", flags).SetValue(screen, (sbyte)0);
            ((StringHolder)typeof(CardActivationScreen).GetField("accName", flags).GetValue(screen)).Set("Ann");
            ((StringHolder)typeof(CardActivationScreen).GetField("dlcPass", flags).GetValue(screen)).Set("Bee");
            ((StringHolder)typeof(CardActivationScreen).GetField("pinCode", flags).GetValue(screen)).Set("QUJDREVGR0hJSktMTU4");

            screen.Submit();

            Assert.True(gui.HasPrompt());
            Assert.StartsWith(StringTable.ActivationErrorPrefix(), gui.GetPrompt().Title);
            Assert.Null(Prefs.Get(StringTable.PrefsName(), StringTable.DeckSection(), StringTable.DeckPathPrefix() + 'A', false, false));
        }

        // The tell-a-friend request goes to a key-named address: the send fails, so the page
        // shows its failure and nothing is marked as sent.
        [Fact]
        public void RecommendationToTheKeyNamedAddressFails()
        {
            Assert.True(App.Sessions.RecommendSender.SetSender("ann@example.com", null, false));
            Assert.False(App.Sessions.RecommendSender.SendRecommendation(StringTable.Text29(), null, "bee@example.com", "Bee", "Bee", "1234"));
            Assert.False(App.Sessions.RecommendSender.WasSent());
        }
    }

    [Collection("Graphics")]
    public class OptionsScreenTests
    {
        // A card sheet page is composed and written as a PNG file the way PrintCardsCommand
        // writes its pages (Canvas encoded through the host, then saved).
        [Fact]
        [Trait("Category", "Graphics")]
        public void CardSheetPageIsWrittenAsPng()
        {
            App.Screens.GameScreen host;
            App.Sessions.UserProfile profile;
            TestGame.Start(out host, out profile);
            string file = Path.Combine(Path.GetTempPath(), "OptionsTests" + Guid.NewGuid().ToString("N") + ".png");
            try
            {
                Canvas page = new Canvas();
                Assert.True(page.Create(30, 20, 32, Engine.Colour.White));
                Assert.True(page.Fill(0, 0, 10, 10, 1f, 0f, 0f, 1f));
                Core.CardPile encoded = page.Encode(host);
                Assert.NotNull(encoded);
                Assert.True(encoded.SaveTo(file));
                encoded.Release();

                StbImageSharp.ImageResult image;
                using (FileStream stream = File.OpenRead(file))
                    image = StbImageSharp.ImageResult.FromStream(stream, StbImageSharp.ColorComponents.RedGreenBlueAlpha);
                Assert.Equal(30, image.Width);
                Assert.Equal(20, image.Height);
                Assert.Equal(new byte[] { 255, 0, 0, 255 }, new[] { image.Data[0], image.Data[1], image.Data[2], image.Data[3] });
                Assert.Equal(new byte[] { 255, 255, 255, 255 }, new[] { image.Data[(19 * 30 + 29) * 4], image.Data[(19 * 30 + 29) * 4 + 1], image.Data[(19 * 30 + 29) * 4 + 2], image.Data[(19 * 30 + 29) * 4 + 3] });
            }
            finally
            {
                File.Delete(file);
                TestGame.Finish(host);
            }
        }

        // The interface style is changed on the options tab; ending the game saves the options,
        // and a store started afresh for the profile reads the new choice back.
        [Fact]
        [Trait("Category", "Graphics")]
        public void OptionChangedOnTheTabIsKeptAfterRestart()
        {
            App.Screens.GameScreen host;
            App.Sessions.UserProfile profile;
            App.Screens2.GameController controller = TestGame.Start(out host, out profile);
            try
            {
                App.Screens.TableScreen table = controller.GetScreenManager(false);
                App.Screens2.MenuPanel registry = table.GetMenuIds().GetRegistry(false);
                controller.GetUserOptions(false).Misc.UseLegacyInterface = false;
                controller.GetUserOptions(false).Misc.HideInterfaceIcons = false;
                Assert.True(registry.Open(registry.GetEntries().FindIndex(e => e.Id == App.Screens.TableScreen.OptionsSceneId)));

                table.GetOptionsScene().NameValue.SetSelectedIndex(2);
                table.GetOptionsScene().OnInterfaceStyleChanged();
                controller.EndCurrentGame();

                App.Screens2.UserOptionsStore restarted = new App.Screens2.UserOptionsStore(controller, profile);
                Assert.True(restarted.LoadUserOptions(false, false));
                Assert.False(restarted.GetUserOptions().Misc.UseLegacyInterface);
                Assert.True(restarted.GetUserOptions().Misc.HideInterfaceIcons);
            }
            finally
            {
                TestGame.Finish(host);
            }
        }

        // A won game recorded in the statistics file is drawn on the graphs tab: the pie's labels
        // show the won, lost and total counts read back from the file.
        [Fact]
        [Trait("Category", "Graphics")]
        public void GraphsTabShowsTheRecordedGames()
        {
            App.Screens.GameScreen host;
            App.Sessions.UserProfile profile;
            App.Screens2.GameController controller = TestGame.Start(out host, out profile);
            try
            {
                App.Screens2.StatsRecorder stats = (App.Screens2.StatsRecorder)typeof(App.Screens2.GameController)
                    .GetMethod("GetStatsConverter", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(controller, null);
                stats.DeleteSaved();
                stats.ApplyResult(true, false, 10);
                controller.GetUserOptions(false).Menus.ScPieSet = 0;

                App.Screens.TableScreen table = controller.GetScreenManager(false);
                Assert.True(table.Show(App.Screens.TableScreen.GraphsScreenId, null));

                Assert.Equal("1", table.GetGraphsScreen().RowOneValue.GetText());
                Assert.Equal("0", table.GetGraphsScreen().RowTwoValue.GetText());
                Assert.Equal("1", table.GetGraphsScreen().TotalValue.GetText());
            }
            finally
            {
                TestGame.Finish(host);
            }
        }

        // A game won on the table ends, on the next frame, in the game-over screen: the screen
        // shows the game's score, its close button leads to the menus, and the won game is in
        // the statistics file.
        [Fact]
        [Trait("Category", "Graphics")]
        public void WonGameEndsInTheGameOverScreen()
        {
            App.Screens.GameScreen host;
            App.Sessions.UserProfile profile;
            App.Screens2.GameController controller = TestGame.Start(out host, out profile);
            try
            {
                Solitaire.Core.GameCore game = TestGame.NewGame(controller, 5u);
                ((App.Screens2.StatsRecorder)typeof(App.Screens2.GameController).GetMethod("GetStatsConverter", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(controller, null)).DeleteSaved();
                controller.GetUserProfile(false).GetLastGame().GameScore = 118;
                TestGame.Win(game);

                controller.UpdateInput();

                App.Screens.TableScreen table = controller.GetScreenManager(false);
                Assert.Equal(App.Screens.TableScreen.GameSceneId, table.GetCurrentScreen());
                Assert.Contains("118", table.GetGameScene().StatusLabel.GetText());

                // Its close button leaves the game for the menus.
                TestGame.Click(controller.GetTable(false), table.GetGameScene().CloseButton);
                Assert.Equal(App.Screens2.GameController.GameState.MainMenu, controller.GetGameState());
                Assert.Equal(App.Screens.TableScreen.SettingsScreenId, table.GetCurrentScreen());

                // The statistics file holds the won game: the graphs count it.
                controller.GetUserOptions(false).Menus.ScPieSet = 0;
                Assert.True(table.Show(App.Screens.TableScreen.GraphsScreenId, null));
                Assert.Equal("1", table.GetGraphsScreen().RowOneValue.GetText());
            }
            finally
            {
                TestGame.Finish(host);
            }
        }

        // The game in play is saved as the player leaves it for the menus; the main menu window
        // then previews the saved game: its preview holds the saved position.
        [Fact]
        [Trait("Category", "Graphics")]
        public void MainMenuPreviewsTheSavedGame()
        {
            App.Screens.GameScreen host;
            App.Sessions.UserProfile profile;
            App.Screens2.GameController controller = TestGame.Start(out host, out profile);
            try
            {
                Solitaire.Core.GameCore game = TestGame.NewGame(controller, 9u);
                string snapshot = game.BuildPath(Solitaire.Core.GameCore.PathMode.Snapshot, false).Body;
                if (File.Exists(snapshot))
                    File.Delete(snapshot);
                Assert.True(controller.GetHints().NavigateTo(App.Screens2.GameCommandRouter.NavigationTarget.Save));

                App.Screens.TableScreen table = controller.GetScreenManager(false);
                Assert.True(table.Show(App.Screens.TableScreen.MainMenuWindowId, null));

                Solitaire.Core.GameCore.GameState preview = (Solitaire.Core.GameCore.GameState)typeof(PlayScreen)
                    .GetField("_snapshot", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(table.GetPlayScreen());
                System.Func<Solitaire.Core.GameCore.GameState, string> position = state => string.Join(",", System.Linq.Enumerable.Select(game.MakeUndoDetails(state).Cards, c => c.GroupWhere + ":" + c.GroupPos + ":" + c.Suit + "/" + c.Rank));
                Assert.NotNull(preview);
                Assert.Equal(position(game.CurrentGame), position(preview));
            }
            finally
            {
                TestGame.Finish(host);
            }
        }

        // The play page is signalled again and again: the fifth arrow keeps the width the
        // game's column count gives, instead of shrinking on each signal.
        [Fact]
        [Trait("Category", "Graphics")]
        public void PlayPageArrowKeepsItsWidthWhenSignalledAgain()
        {
            App.Screens.GameScreen host;
            App.Sessions.UserProfile profile;
            App.Screens2.GameController controller = TestGame.Start(out host, out profile);
            try
            {
                TestGame.NewGame(controller, 9u);
                PlayScreen play = controller.GetScreenManager(false).GetPlayScreen();
                Assert.True(controller.GetTable(false).BuildScreen(play));
                play.A((object)null);
                float width = play.FifthArrow.GetWidth();
                play.A((object)null);
                Assert.Equal(width, play.FifthArrow.GetWidth());
            }
            finally
            {
                TestGame.Finish(host);
            }
        }

        // A seed is entered on the play page (its seed box) and the confirmation is closed
        // without the player confirming it (as turning the device closes any prompt): the game
        // in play stays.
        [Fact]
        [Trait("Category", "Graphics")]
        public void SeedPromptClosedUnconfirmedKeepsTheGame()
        {
            App.Screens.GameScreen host;
            App.Sessions.UserProfile profile;
            App.Screens2.GameController controller = TestGame.Start(out host, out profile);
            try
            {
                Solitaire.Core.GameCore game = TestGame.NewGame(controller, 9u);
                string before = TestGame.Position(game);
                GuiManager gui = controller.GetTable(false);
                PlayScreen play = controller.GetScreenManager(false).GetPlayScreen();
                Assert.True(gui.BuildScreen(play));
                Assert.True(play.A(play.FooterCheckBox, null));
                gui.GetPrompt().Field.SetText("12");
                gui.ClosePrompt(GuiManager.PromptResult.Confirm);
                Assert.True(gui.HasPrompt());
                gui.ClosePrompt();

                Assert.Equal(before, TestGame.Position(game));
            }
            finally
            {
                TestGame.Finish(host);
            }
        }

        // The main menu window's help button, clicked, opens the about screen, which shows the
        // program's edition (its version line is a format key: a hidden string).
        [Fact]
        [Trait("Category", "Graphics")]
        public void MainMenuHelpButtonOpensTheAboutScreen()
        {
            App.Screens.GameScreen host;
            App.Sessions.UserProfile profile;
            App.Screens2.GameController controller = TestGame.Start(out host, out profile);
            try
            {
                App.Screens.TableScreen table = controller.GetScreenManager(false);
                Assert.True(table.Show(App.Screens.TableScreen.MainMenuWindowId, null));

                TestGame.Click(controller.GetTable(false), table.GetMainMenuWindow().TenthOptionButton);

                Assert.Equal(App.Screens.TableScreen.GameMenuScreenId, table.GetCurrentScreen());
                Assert.Equal(App.Screens2.AppConstants.GetEdition(), table.GetGameMenuScreen().Title.GetText());
            }
            finally
            {
                TestGame.Finish(host);
            }
        }

        // The world list kept in the score cache's file is listed on the scoreboard: the cache
        // saves its list, and the screen lists what is read back, in the cached order.
        [Fact]
        [Trait("Category", "Graphics")]
        public void ScoreboardListsTheCachedWorldScores()
        {
            App.Screens.GameScreen host;
            App.Sessions.UserProfile profile;
            App.Screens2.GameController controller = TestGame.Start(out host, out profile);
            try
            {
                controller.GetUserOptions(false).Scores.Which = App.Screens2.UserOptionsStore.ScoresWhich.World;
                controller.GetUserOptions(false).Scores.Devices = 0;
                controller.GetUserOptions(false).Scores.Range = App.Screens2.ScoreCache.Range.Year;
                App.Screens2.ScoreManager scores = controller.GetStats();
                scores.GetCurrentRank();
                App.Screens2.ScoreCache cache = scores.GetScoreTable();
                Assert.True(cache.IsOpen());
                typeof(App.Screens2.ScoreCache).GetField("scores", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(cache, new System.Collections.Generic.List<App.Screens2.ScoreCache.ScoreEntry>
                {
                    new App.Screens2.ScoreCache.ScoreEntry { Date = App.Toolkit.GameDate.f(), Name = "Ann", Value1 = 30 },
                    new App.Screens2.ScoreCache.ScoreEntry { Date = App.Toolkit.GameDate.f(), Name = "Bee", Value1 = 20 },
                });
                cache.ResetExpiry();
                cache.Close();

                App.Screens.TableScreen table = controller.GetScreenManager(false);
                Assert.True(table.Show(App.Screens.TableScreen.ScoreboardScreenId, null));
                // The refresh reopens the list (its cached copy is read; asking the key-named
                // server fails to start); the table is then rebuilt as GameController's rotation
                // refresh rebuilds it.
                table.GetScoreboardScreen().RequestRefresh(false);
                table.GetScoreboardScreen().Select(-1);

                Assert.Equal(2, cache.GetCount());
                Assert.Contains("Ann", table.GetScoreboardScreen().GetCellValue(0, 1));
                Assert.Contains("Bee", table.GetScoreboardScreen().GetCellValue(1, 1));
                Assert.Null(table.GetScoreboardScreen().GetCellValue(2, 1));
            }
            finally
            {
                TestGame.Finish(host);
            }
        }
    }

    [Collection("Graphics")]
    public class ScoreboardTests
    {
        // When the score server takes a new score, ScoreManager has the scoreboard refresh its
        // ranges (d().A(true)): each range's cached list expires and the table is left closed;
        // the scoreboard showing is not bound again (its status line stays).
        [Fact]
        [Trait("Category", "Graphics")]
        public void AnAddedOnlineScoreRefreshesTheRanges()
        {
            App.Screens.GameScreen host = null;
            try
            {
                GameController controller = TestGame.Start(out host);
                TableScreen table = controller.GetScreenManager(false);
                GuiManager gui = controller.GetTable(false);
                Assert.True(gui.ShowScreen(TableScreen.ScoreboardScreenId, null));
                App.Options.ScoreboardScreen board = table.d();
                board.SetStatusMessage("sent", false);
                table.d().A(true);
                Assert.Equal("sent", board.Divider.GetText());
                Assert.False(controller.GetStats().GetScoreTable().IsOpen());
            }
            finally
            {
                TestGame.Finish(host);
            }
        }

        // A cached world list with one entry that has no name is left out whole, as lists with
        // more bad entries are, instead of the nameless row being read for its name cell.
        [Fact]
        [Trait("Category", "Graphics")]
        public void AWorldListWithANamelessEntryIsNotListed()
        {
            App.Screens.GameScreen host = null;
            try
            {
                GameController controller = TestGame.Start(out host);
                controller.GetUserOptions(false).Scores.Which = UserOptionsStore.ScoresWhich.World;
                controller.GetUserOptions(false).Scores.Devices = 0;
                ScoreManager scores = controller.GetStats();
                scores.GetCurrentRank();
                ScoreCache cache = scores.GetScoreTable();
                typeof(ScoreCache).GetField("scores", TestGame.Any).SetValue(cache, new System.Collections.Generic.List<ScoreCache.ScoreEntry>
                {
                    new ScoreCache.ScoreEntry { Date = GameDate.f(), Name = "Ann", Value1 = 30 },
                    new ScoreCache.ScoreEntry { Date = GameDate.f(), Value1 = 20 },
                });
                cache.ResetExpiry();
                cache.Close();
                TableScreen table = controller.GetScreenManager(false);
                Assert.True(table.Show(TableScreen.ScoreboardScreenId, null));
                table.GetScoreboardScreen().RequestRefresh(false);
                table.GetScoreboardScreen().Select(-1);

                Assert.Null(table.GetScoreboardScreen().GetCellValue(0, 1));
            }
            finally
            {
                TestGame.Finish(host);
            }
        }
    }
}
