using System;
using System.IO;
using App.Toolkit;
using Resources;
using Xunit;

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
    }
}
