using System.Linq;
using Xunit;
using App.Screens;
using App.Screens2;
using App.Sessions;
using Solitaire.Core;

namespace App.Tests
{
    /// <summary>
    /// GameController's subsystems as GameScreen creates them: the statistics file and the options
    /// store.
    /// </summary>
    [Collection("Graphics")]
    public class GameControllerTests
    {
        /// <summary>
        /// A won game is counted, the statistics file is written, and loading it gives back the
        /// count that was saved, not a later unsaved one.
        /// </summary>
        [Fact]
        [Trait("Category", "Graphics")]
        public void WonGameStatisticsAreWrittenAndReadBack()
        {
            App.Screens.GameScreen host;
            App.Screens2.GameController controller = TestGame.Start(out host);
            Solitaire.Core.GameCore game = TestGame.GameCore(controller);
            game.SelectGame(game.FindGameIndex(Solitaire.Core.GameCore.GameCode.SCOR));
            game.Deal(false, 5u);
            object stats = typeof(App.Screens2.GameController).GetMethod("GetDisplayManager", TestGame.Any).Invoke(controller, null);
            System.Type type = stats.GetType();
            type.GetMethod("LoadStats").Invoke(stats, null);
            System.Func<int> won = () => (int)type.GetField("data", TestGame.Any).GetValue(stats).GetType().GetField("NumGamesWon").GetValue(type.GetField("data", TestGame.Any).GetValue(stats));
            int start = won();

            type.GetMethod("RecordGameWon").Invoke(stats, new object[] { Solitaire.Core.GameCore.GameCode.SCOR, 1234 });
            Assert.True((bool)type.GetMethod("SaveBlocking").Invoke(stats, null));
            type.GetMethod("RecordGameWon").Invoke(stats, new object[] { Solitaire.Core.GameCore.GameCode.SCOR, 10 });
            Assert.Equal(start + 2, won());

            type.GetMethod("LoadStats").Invoke(stats, null);
            Assert.Equal(start + 1, won());
            TestGame.Finish(host);
        }

        /// <summary>
        /// Options saved by the store come back when the settings file is read again.
        /// </summary>
        [Fact]
        [Trait("Category", "Graphics")]
        public void SavedOptionsAreReadBack()
        {
            App.Screens.GameScreen host;
            App.Screens2.GameController controller = TestGame.Start(out host);
            App.Screens2.UserOptionsStore store = controller.GetUserProfile(false);
            bool shown = controller.GetUserOptions(false).Misc.ShowScore;
            controller.GetUserOptions(false).Misc.ShowScore = !shown;
            Assert.True(store.SaveAll());
            controller.GetUserOptions(false).Misc.ShowScore = shown;

            Assert.True(store.LoadUserOptions(false, false));
            Assert.Equal(!shown, controller.GetUserOptions(false).Misc.ShowScore);
            TestGame.Finish(host);
        }

        /// <summary>
        /// A recorded game's time goes into the statistics file in seconds, as the graphs read it:
        /// a game of 123.4 seconds shows as 123 on today's time.
        /// </summary>
        [Fact]
        [Trait("Category", "Graphics")]
        public void RecordedGameTimeIsReadBackInSeconds()
        {
            App.Screens.GameScreen host;
            App.Screens2.GameController controller = TestGame.Start(out host);
            try
            {
                Solitaire.Core.GameCore game = TestGame.NewGame(controller, 5u);
                App.Screens2.StatsRecorder stats = (App.Screens2.StatsRecorder)typeof(App.Screens2.GameController).GetMethod("GetStatsConverter", TestGame.Any).Invoke(controller, null);
                stats.DeleteSaved();
                controller.GetScoreTracker().Restore(1234, 1, 0);

                stats.ApplyResult(true, false);
                stats.LoadStats();
                object[] entry = new object[] { game.CurrentGameIndex, 0, 0, 0, 0 };
                typeof(App.Screens2.StatsRecorder).GetMethod("GetEntry", TestGame.Any).Invoke(stats, entry);

                Assert.Equal(1, (int)entry[2]);
                Assert.Equal(123, (int)entry[4]);
            }
            finally
            {
                TestGame.Finish(host);
            }
        }
    }

    [Collection("Graphics")]
    public class GameEndTests
    {
        // A won game's score goes into the score list once.
        [Fact]
        public void WonGameRecordsItsScoreOnce()
        {
            GameScreen host;
            GameController controller = TestGame.Start(out host);
            try
            {
                Solitaire.Core.GameCore game = TestGame.NewGame(controller, 5u);
                controller.GetUserProfile(false).GetLastGame().GameTimeDeciSecs = 50;
                controller.GetScoreTracker().Resume();
                controller.GetUserProfile(false).GetLastGame().GameScore = 118;
                TestGame.Win(game);
                controller.GetStats().LoadScores();
                int before = controller.GetStats().Scores.Count;
                controller.UpdateInput();
                Assert.Equal(before + 1, controller.GetStats().Scores.Count);
            }
            finally
            {
                TestGame.Finish(host);
            }
        }

        // A game loaded back lays its spaces out from its foundation rank: the count Relayout
        // keeps (which the layout actions reuse) is that rank.
        [Fact]
        public void LoadedGameKeepsItsFoundationRankForTheLayout()
        {
            GameScreen host;
            GameController controller = TestGame.Start(out host);
            try
            {
                Solitaire.Core.GameCore game = TestGame.NewGame(controller, 5u);
                game.CurrentGame.Bkd.FoundationRank = CardsCore.Cards.Rank.Eight;
                Assert.True(game.WriteGameToSlot(game.BuildPath(Solitaire.Core.GameCore.PathMode.BKx, true), game.CurrentGame, true));
                Assert.True(game.ApplyLoadedGame(false, true));
                Assert.Equal((short)8, (short)typeof(BoardLayout).GetField("_curTableauCount", TestGame.Any).GetValue(controller.GetLayout()));
                game.CopySaveFiles();
            }
            finally
            {
                TestGame.Finish(host);
            }
        }

        // A won game whose score beats every stored one is offered as a new record on the
        // game-over screen (for a profile with a country: the stored scores that count carry the
        // profile's country).
        [Fact]
        public void WonGameAboveEveryStoredScoreIsANewRecord()
        {
            GameScreen host;
            GameController controller = TestGame.Start(out host);
            try
            {
                controller.GetCurrentGame(false).CountryCode = "nz";
                Solitaire.Core.GameCore game = TestGame.NewGame(controller, 5u);
                controller.GetUserProfile(false).GetLastGame().GameTimeDeciSecs = 50;
                controller.GetScoreTracker().Resume();
                controller.GetStats().LoadScores();
                controller.GetUserProfile(false).GetLastGame().GameScore = controller.GetStats().Scores.Select(s => RefAccessors.RefLevelInt(s)).DefaultIfEmpty(0).Max() + 1;
                TestGame.Win(game);
                controller.UpdateInput();

                Assert.Equal(TableScreen.GameSceneId, controller.GetScreenManager(false).GetCurrentScreen());
                Assert.True((bool)typeof(App.Options.GameScene).GetField("_isNewRecord", TestGame.Any).GetValue(controller.GetScreenManager(false).GetGameScene()));
            }
            finally
            {
                TestGame.Finish(host);
            }
        }
    }

    [Collection("Graphics")]
    public class GameProgressTests
    {
        // A new game counts towards the games-played award.
        [Fact]
        public void NewGameCountsTowardsTheGamesPlayedAward()
        {
            GameScreen host;
            UserProfile profile;
            GameController controller = TestGame.Start(out host, out profile);
            try
            {
                object stats = typeof(GameController).GetMethod("GetDisplayManager", TestGame.Any).Invoke(controller, null);
                TaskTracker awards = (TaskTracker)stats.GetType().GetMethod("GetAwardTracker").Invoke(stats, null);
                App.Toolkit.InputEvent played = new App.Toolkit.InputEvent(Resources.StringTable.aMZ());
                TestGame.NewGame(controller, 5u);
                long before = awards.FindTask(played, true).Amount;

                controller.GetHints().StartNewGame(6u);

                Assert.Equal(before + 1, awards.FindTask(played, true).Amount);
            }
            finally
            {
                TestGame.Finish(host);
            }
        }

        // A won game's time stops with the game: a menu closed afterwards (which unpauses the
        // clock) does not start it counting again.
        [Fact]
        public void WonGameKeepsItsTime()
        {
            GameScreen host;
            UserProfile profile;
            GameController controller = TestGame.Start(out host, out profile);
            try
            {
                GameCore game = TestGame.NewGame(controller, 5u);
                controller.GetScoreTracker().Resume();
                for (int i = 0; i < 30; i++)
                    host.RunOneFrame();
                TestGame.Win(game);
                controller.UpdateInput();
                Assert.Equal(TableScreen.GameSceneId, controller.GetScreenManager(false).GetCurrentScreen());
                int time = controller.GetUserProfile(false).GetLastGame().GameTimeDeciSecs;
                Assert.True(time > 0);

                controller.GetScoreTracker().Unpause();
                for (int i = 0; i < 30; i++)
                    host.RunOneFrame();
                controller.GetScoreTracker().UpdateClock(true);

                Assert.Equal(time, controller.GetUserProfile(false).GetLastGame().GameTimeDeciSecs);
            }
            finally
            {
                TestGame.Finish(host);
            }
        }

        // A paused game's clock stands still: frames played while the pause panel is up add no
        // time.
        [Fact]
        public void PausedGameKeepsItsTime()
        {
            GameScreen host;
            UserProfile profile;
            GameController controller = TestGame.Start(out host, out profile);
            try
            {
                TestGame.NewGame(controller, 5u);
                controller.GetScoreTracker().Resume();
                for (int i = 0; i < 30; i++)
                    host.RunOneFrame();
                controller.GetScoreTracker().Pause(true);
                int time = controller.GetUserProfile(false).GetLastGame().GameTimeDeciSecs;

                for (int i = 0; i < 30; i++)
                {
                    host.RunOneFrame();
                    controller.UpdateInput();
                }
                controller.GetScoreTracker().UpdateClock(true);

                Assert.Equal(time, controller.GetUserProfile(false).GetLastGame().GameTimeDeciSecs);
            }
            finally
            {
                TestGame.Finish(host);
            }
        }

        // A new deal leaves the play clock waiting; the first move starts it.
        [Fact]
        public void TheFirstMoveStartsTheClock()
        {
            GameScreen host;
            GameController controller = TestGame.Start(out host);
            try
            {
                GameCore game = TestGame.GameCore(controller);
                game.SelectGame(game.FindGameIndex(GameCore.GameCode.TWEN));
                controller.GetHints().StartNewGame(9u);
                Assert.True(controller.GetScoreTracker().IsEnabled());
                int from, to;
                TestGame.FindMove(game.CurrentGame.Tableaus, out from, out to);
                game.DragPosition = game.CurrentGame.Tableaus[from].GetCard(0).World;
                game.HandleClick(0, true, false, false, false, null, false, false);
                Assert.True(controller.GetScoreTracker().IsEnabled());
                game.DragPosition = game.CurrentGame.Tableaus[to].GetCard(0).World;
                Assert.True(game.HandleClick(0, false, false, true, false, null, false, false));

                Assert.False(controller.GetScoreTracker().IsEnabled());
            }
            finally
            {
                TestGame.Finish(host);
            }
        }
    }

    /// <summary>
    /// The tutorial: a new profile's first game of a variant starts it, and the next game is
    /// played without it.
    /// </summary>
    [Collection("Graphics")]
    public class TutorialTests
    {
        [Fact]
        public void FirstGameRunsTheTutorial()
        {
            GameScreen host;
            GameController controller = TestGame.Start(out host);
            try
            {
                GameCore game = TestGame.GameCore(controller);
                game.SelectGame(game.FindGameIndex(GameCore.GameCode.TWEN));
                controller.GetUserProfile(false).F().GameOptions.NumPlays = 0u;
                controller.GetHints().StartNewGame(5u);
                TutorialController tutorial = (TutorialController)typeof(GameController).GetMethod("GetCursorController", TestGame.Any).Invoke(controller, null);
                Assert.Equal(TutorialController.TutorialState.Opening, tutorial.State);
                Assert.Equal(1u, controller.GetUserProfile(false).F().GameOptions.NumPlays);

                // The next game starts without it.
                controller.GetHints().StartNewGame(6u);
                Assert.False(tutorial.IsRunning());
            }
            finally
            {
                TestGame.Finish(host);
            }
        }
    }

    [Collection("Graphics")]
    public class HintCommandTests
    {
        // The hint key during play (a key command as the input router hands it on) highlights the top cards of a legal move's two places.
        [Fact]
        public void HintKeyHighlightsAMove()
        {
            GameScreen host;
            GameController controller = TestGame.Start(out host);
            try
            {
                GameCore game = TestGame.NewGame(controller, 5u);

                Assert.True(controller.HandleInputEvent(new App.Toolkit.InputEvents.InputEvent(App.Toolkit.InputEvents.EventType.Command, default(Microsoft.Xna.Framework.Vector2), 0, true, GameCommand.Hint)));

                Assert.Equal(2, game.adE.Count);
                Assert.Equal(2, game.CurrentGame.Tableaus.Sum(t => Enumerable.Range(0, t.w.NumCards).Count(i => t.GetCard(i).Highlighted)));
            }
            finally
            {
                TestGame.Finish(host);
            }
        }

        // An arrow key pressed and let go (a key command as the input router hands it on, once
        // down and once up) moves the keyboard place one step, on the press.
        [Fact]
        public void ArrowKeyPressAndReleaseMovesOnce()
        {
            GameScreen host;
            GameController controller = TestGame.Start(out host);
            try
            {
                GameCore game = TestGame.NewGame(controller, 3u);
                game.CurrentPlace = 203;

                controller.HandleInputEvent(new App.Toolkit.InputEvents.InputEvent(App.Toolkit.InputEvents.EventType.Command, default(Microsoft.Xna.Framework.Vector2), 0, true, GameCommand.Right));
                short pressed = game.CurrentPlace;
                controller.HandleInputEvent(new App.Toolkit.InputEvents.InputEvent(App.Toolkit.InputEvents.EventType.Command, default(Microsoft.Xna.Framework.Vector2), 0, false, GameCommand.Right));

                Assert.NotEqual((short)203, pressed);
                Assert.Equal(pressed, game.CurrentPlace);
            }
            finally
            {
                TestGame.Finish(host);
            }
        }

        // A second press of the hint key shows another move, not the same one again.
        [Fact]
        public void SecondHintPressShowsTheNextMove()
        {
            GameScreen host;
            GameController controller = TestGame.Start(out host);
            try
            {
                GameCore game = TestGame.NewGame(controller, 5u);
                controller.GetHints().HandleCommand(GameCommand.Hint);
                string first = string.Join(",", game.adE);

                controller.GetHints().HandleCommand(GameCommand.Hint);

                Assert.Equal(2, game.adE.Count);
                Assert.NotEqual(first, string.Join(",", game.adE));
            }
            finally
            {
                TestGame.Finish(host);
            }
        }

        // The autoplay key plays the four finished suits to the foundations and wins the game.
        [Fact]
        public void AutoPlayKeyPlaysToTheFoundations()
        {
            GameScreen host;
            GameController controller = TestGame.Start(out host);
            try
            {
                GameCore game = TestGame.NewGame(controller, 5u);
                TestGame.PlaceFinishedSuits(game);

                Assert.True(controller.GetHints().HandleCommand(GameCommand.AutoPlay));

                Assert.Equal(0, game.CurrentGame.Tableaus.Sum(t => t.w.NumCards));
                Assert.True(game.CurrentGame.IsWon);
                Assert.True(game.CurrentGame.IsFinished);
            }
            finally
            {
                TestGame.Finish(host);
            }
        }

        // The hinted move, once played, leaves no card highlighted.
        [Fact]
        public void PlayedHintLeavesNoHighlight()
        {
            GameScreen host;
            GameController controller = TestGame.Start(out host);
            try
            {
                GameCore game = TestGame.NewGame(controller, 5u);
                controller.GetHints().HandleCommand(GameCommand.Hint);
                CardsCore.CardGroup from = game.CurrentGame.Tableaus[game.adE[0] - 200], to = game.CurrentGame.Tableaus[game.adE[1] - 200];
                game.DragPosition = from.GetCard(from.w.NumCards - 1).World;
                game.HandleClick(0, true, false, false, false, null, false, false);
                game.DragPosition = to.GetCard(to.w.NumCards - 1).World;
                Assert.True(game.HandleClick(0, false, false, true, false, null, false, false));

                Assert.Equal(0, game.CurrentGame.Tableaus.Sum(t => Enumerable.Range(0, t.w.NumCards).Count(i => t.GetCard(i).Highlighted)));
            }
            finally
            {
                TestGame.Finish(host);
            }
        }
    }
}

namespace App.Tests
{
    [Collection("Graphics")]
    public class HudTests
    {
        // A move in a new game of Scorpion: the score is rebuilt by the game's scoring (25 for each
        // same-suit pair counting down from the queen, 1 off per second), the clock counts once
        // the move started it, and the desktop HUD drawn each frame shows them with the clock.
        [Fact]
        public void TheHudShowsTheGamesTimeAndScore()
        {
            GameScreen host;
            GameController controller = TestGame.Start(out host);
            try
            {
                GameCore game = TestGame.NewGame(controller, 5u);
                for (int i = 0; i < game.CurrentGame.Tableaus.Count(); i++)
                    game.CurrentGame.Tableaus[i].Clear();
                game.CurrentGame.Deck.Clear();
                for (int r = 13; r >= 2; r--)
                    game.CurrentGame.Tableaus[r > 2 ? 0 : 1].Add(new CardsCore.Card(CardsCore.Cards.Suit.Hearts, (CardsCore.Cards.Rank)r, 0, true), true, true, true);
                UserOptionsStore.MiscOptions misc = controller.GetUserOptions(false).Misc;
                Assert.True(misc.ShowTime && misc.ShowScore);
                misc.ShowClock = true;
                Assert.Equal(Resources.StringTable.Text29(), controller.GetScoreTracker().E().GetText());

                game.DragPosition = game.CurrentGame.Tableaus[1].GetCard(0).World;
                game.HandleClick(0, true, false, false, false, null, false, false);
                game.DragPosition = game.CurrentGame.Tableaus[0].GetCard(0).World;
                Assert.True(game.HandleClick(0, false, false, true, false, null, false, false));
                for (int i = 0; i < 90; i++)
                {
                    host.RunOneFrame();
                    controller.UpdateInput();
                }

                int deciSecs = controller.GetUserProfile(false).F().GameTimeDeciSecs;
                Assert.True(deciSecs > 0);
                Assert.Equal(10 * 25 - deciSecs / 10, controller.GetUserProfile(false).F().GameScore);
                Assert.Equal(controller.GetUserProfile(false).F().GameScore.ToString(), controller.GetStats().C().GetText());
                Assert.NotEqual(Resources.StringTable.Text29(), controller.GetScoreTracker().E().GetText());
                Assert.NotNull(typeof(GameHud).GetField("clockLabel", TestGame.Any).GetValue(controller.GetInputHelper()));
            }
            finally
            {
                TestGame.Finish(host);
            }
        }
    }
}
