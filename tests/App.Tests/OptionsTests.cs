using System;
using System.IO;
using App.Options;
using App.Toolkit;
using Engine;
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
    }
}
