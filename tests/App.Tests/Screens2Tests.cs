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

            public static bool Read(ReplaySerializer.bmv input, ref StepRecord parsing)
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
