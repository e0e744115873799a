using System.IO;
using System.Runtime.InteropServices;
using App.Toolkit;
using Core;
using Xunit;

namespace App.Tests
{
    public class Screens2Tests
    {
        // A replay step record as the replay file holds it: two signed bytes and a ushort.
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct StepRecord
        {
            public sbyte Kind;
            public sbyte Sub;
            public ushort Delay;

            public static bool Read(ReplaySerializer.RecordReader input, ref StepRecord parsing)
            {
                parsing.Kind = input.a();
                parsing.Sub = input.a();
                parsing.Delay = input.c();
                return true;
            }
        }

        // The replay reader opens the file as ReplayController does and reads packed records
        // one after another, little-endian; a record cut short by the end of the file fails.
        [Fact]
        public void ReplayRecordsReadInFileOrderAndStopAtTheEnd()
        {
            string path = Path.Combine(Path.GetTempPath(), nameof(ReplayRecordsReadInFileOrderAndStopAtTheEnd) + ".bin");
            File.WriteAllBytes(path, new byte[] { 3, 0xFF, 0x2C, 0x01, 6, 1, 0x0A, 0x00, 4 });

            StorageFile file = new StorageFile();
            Assert.True(file.OpenTextReader(path, true));
            StepRecord first = default(StepRecord);
            StepRecord second = default(StepRecord);
            StepRecord cut = default(StepRecord);
            Assert.True(ReplaySerializer.A<StepRecord>(file, ref first, StepRecord.Read));
            Assert.True(ReplaySerializer.A<StepRecord>(file, ref second, StepRecord.Read));
            Assert.False(ReplaySerializer.A<StepRecord>(file, ref cut, StepRecord.Read));
            file.Close();
            File.Delete(path);

            Assert.Equal((3, -1, 300), (first.Kind, first.Sub, first.Delay));
            Assert.Equal((6, 1, 10), (second.Kind, second.Sub, second.Delay));
        }

        // A picture background whose set cannot be loaded (no set pictures here) falls back to
        // the plain colour, and saving keeps that choice in the options of this device kind.
        [Fact]
        public void PictureBackgroundWithoutSetsFallsBackToColour()
        {
            PersistenceStore store = new PersistenceStore(null, nameof(PictureBackgroundWithoutSetsFallsBackToColour));
            store.CurrentSets.WhichDesktop = 1;
            store.a();
            Assert.Equal(0, store.Background.Mode);
            Assert.Null(store.BackgroundImage);

            store.Save();
            Assert.Equal(0, store.CurrentSets.WhichDesktop);
        }

        // Payloads read from a byte buffer report a short buffer through failed.
        [Fact]
        public void ShortReplayPayloadIsReportedAsFailed()
        {
            bool failed;
            StepRecord record = ReplaySerializer.A<StepRecord>(new byte[] { 1, 2 }, StepRecord.Read, out failed);
            Assert.True(failed);
        }
    }
}

namespace App.Tests
{
    using System.Collections.Generic;
    using System.Linq;
    using App.Screens2;
    using Solitaire.Core;
    using Xunit;

    [Collection("Graphics")]
    public class ReplayPlaybackTests
    {
        private static void Add(List<string> seen, string position)
        {
            if (seen.Count == 0 || seen[seen.Count - 1] != position)
                seen.Add(position);
        }

        private static byte[] Bytes<T>(T record) where T : struct
        {
            return App.Toolkit.BinaryHelper.StructToBytes(record);
        }

        // The replay file's step: its 4-byte record and the payload of its kind.
        private static IEnumerable<byte> Step(ReplayController.ActionKind kind, byte[] payload)
        {
            ReplayController.MoveRecord record = new ReplayController.MoveRecord { ActionType = (sbyte)kind };
            return Bytes(record).Concat(payload ?? new byte[0]);
        }

        // A game of Twenty is played with the pointer on the table. The program has no recorder
        // (ReplayController only reads replay files), so the moves are
        // written here in the packed records the replay reader maps: the pointer's place, then
        // the press or release there (the second press as a selection of one card). The videos screen plays the file as it plays a listed video
        // (its folder scan can't list key-named files, so the entry is the one GameFileList
        // makes), the game's frame update steps it (GameScreen calls UpdateInput each frame; here the
        // board setup fails once the profile loads, no deck can be listed, and the failed start
        // asks the host to exit, so the test calls it), and it goes through
        // the same positions in order.
        [Fact]
        [Trait("Category", "Graphics")]
        public void ReplayOfAPlayedGamePlaysTheSameMoves()
        {
            App.Screens.GameScreen host;
            GameController controller = TestGame.Start(out host);
            string file = null;
            try
            {
                GameCore game = TestGame.GameCore(controller);
                App.Screens.TableScreen table = controller.GetScreenManager(false);
                table.c().A(false, 9u, false, game.FindGameIndex(GameCore.GameCode.TWEN));

                // Played: two moves of a card onto the next higher one, each a press and a release.
                List<string> played = new List<string>();
                List<byte> steps = new List<byte>(Step(ReplayController.ActionKind.Deal, null));
                int count = 1;
                Add(played, TestGame.Position(game));
                for (int move = 0; move < 2; move++)
                {
                    App.Sessions.CardPile t = game.CurrentGame.Tableaus;
                    int from, to;
                    TestGame.FindMove(t, out from, out to);
                    Assert.True(to >= 0);
                    foreach (int pile in new[] { from, to })
                    {
                        bool press = pile == from;
                        ReplayController.CardLocation at = new ReplayController.CardLocation { Pile = (byte)(60 + pile), Index = 0 };
                        steps.AddRange(Step(ReplayController.ActionKind.Single, Bytes(new ReplayController.SingleMove { Location = at })));
                        if (press && move == 1)
                            steps.AddRange(Step(ReplayController.ActionKind.Select, Bytes(new ReplayController.SelectionMove { FlagA = true, Count = 1 })));
                        else
                            steps.AddRange(Step(ReplayController.ActionKind.Stack, Bytes(new ReplayController.StackMove { Flag1 = press, Flag3 = !press, Origin = at })));
                        count += 2;
                        game.DragPosition = t[pile].GetCard(0).World;
                        game.HandleClick(0, press, false, !press, false, null, false, false);
                        Add(played, TestGame.Position(game));
                    }
                }
                Assert.Equal(3, played.Count);

                ReplayController replay = controller.GetDragHandler();
                string name = game.GetCardName(game.FindCardIndex(GameCore.GameCode.TWEN));
                // Seed only marks a loaded header; SeedValue is the deal's seed.
                ReplayController.ReplayHeader header = new ReplayController.ReplayHeader { Version = 7f, Seed = 1u, SeedValue = 9u, MoveCount = count, Level = -1, Speed = controller.GetUserOptions(false).Misc.CardAlign, Pace = controller.GetUserOptions(false).Misc.CardSpacing };
                header.SetGameName(name);
                header.SetTag(null);
                header.SetDescription(null);
                header.SetComment(null);
                header.SetAuthor("TWEN");
                header.SetExtra(null);
                file = replay.BuildCardLabel(name, ReplayController.ReplayMode.Standard, 0, true);
                System.IO.File.WriteAllBytes(file, Bytes(header).Concat(steps).ToArray());

                Assert.True(controller.GetTable(false).ShowScreen(App.Screens.TableScreen.VideosScreenId, null));
                List<ReplayController.ReplayRequest> listed = (List<ReplayController.ReplayRequest>)typeof(GameFileList).GetField("games", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(controller.GetTimerService());
                listed.Add(new ReplayController.ReplayRequest { Mode = ReplayController.ReplayMode.Standard, GameName = name, ExpectedName = "TWEN", Note = string.Empty });
                table.GetVideosScreen().PlaySelectedVideo();
                Assert.True(replay.IsActive());

                List<string> replayed = new List<string>();
                Add(replayed, TestGame.Position(game));
                // One Update a frame, however long the setup took: a fixed time step catches up on
                // the wall time that passed with several Updates in one frame, unseen between them.
                host.IsFixedTimeStep = false;
                for (int frame = 0; frame < 600 && replay.GetCurrentMoveIndex() < count - 1; frame++)
                {
                    host.RunOneFrame();
                    controller.UpdateInput();
                    Add(replayed, TestGame.Position(game));
                }
                Assert.Equal(count - 1, replay.GetCurrentMoveIndex());
                Assert.Equal(played, replayed);

                // Back ends a replay started from the videos screen and goes back to its list.
                Assert.True(controller.GetHints().HandleCommand(GameCommand.Back));
                Assert.False(replay.IsActive());
                Assert.Equal(App.Screens.TableScreen.VideosScreenId, controller.GetTable(false).GetCurrentScreen());
            }
            finally
            {
                if (file != null)
                    System.IO.File.Delete(file);
                TestGame.Finish(host);
            }
        }
    }
}
