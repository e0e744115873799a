using System.Runtime.InteropServices;
using App.Toolkit;
using Engine;
using Xunit;

namespace App.Tests
{
    public class FoundationTests
    {
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct FlagRecord
        {
            public int Id;
            public BoolOneByte Won;
        }

        // A record's bool is stored in one byte (1 or 0) and reads back the same.
        [Fact]
        public void BoolOneByteIsOneByteInAWrittenRecord()
        {
            FlagRecord record = new FlagRecord { Id = 7, Won = true };
            byte[] bytes = BinaryHelper.StructToBytes(record);
            Assert.Equal(5, bytes.Length);
            Assert.Equal(1, bytes[4]);

            FlagRecord read = default(FlagRecord);
            Assert.True(BinaryHelper.StructFromBytes(bytes, ref read));
            Assert.True(read.Won);
            Assert.Equal(7, read.Id);

            bytes[4] = 0;
            Assert.True(BinaryHelper.StructFromBytes(bytes, ref read));
            Assert.False(read.Won);
        }
    }
}
