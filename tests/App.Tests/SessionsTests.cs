using System;
using System.IO;
using App.Sessions;
using App.Toolkit;
using Resources;
using Xunit;

namespace App.Tests
{
    [Collection("Graphics")]
    public partial class SessionsTests
    {
        private static readonly CryptoStore Store = new CryptoStore(StringTable.StoreName(), true);

        private static Core.DeviceProfile NewDevice()
        {
            return new Core.DeviceProfile(false, null, null, null, false, null, null, Core.DeviceProfile.ScreenFlags.Default);
        }

        private static string UniqueName(string prefix)
        {
            return prefix + new Random().Next(10000, 99999).ToString();
        }

        [Fact]
        public void ContactIsAddedAndReadBackFromItsFile()
        {
            using (Core.DeviceProfile device = NewDevice())
            {
                string email = UniqueName("ann") + "@example.com";
                ContactBook book = new ContactBook(device, Store);
                string error;
                int index = book.AddContact("Ann", "Lee", email, false, true, out error);
                Assert.True(index >= 0, error);

                ContactBook again = new ContactBook(device, Store);
                int found = -1;
                for (int i = 0; i < again.GetCount(); i++)
                {
                    if (again.GetContact(i).Email == email)
                        found = i;
                }
                Assert.True(found >= 0);
                Assert.Equal("Ann", again.GetContact(found).FirstName);

                Assert.True(again.RemoveContact(found));
            }
        }
    }
}

namespace App.Tests
{
    public partial class SessionsTests
    {
        [Fact]
        public void ProfileIsCreatedSavedLoadedAndDeleted()
        {
            using (Core.DeviceProfile device = NewDevice())
            {
                ScreenController screens = new ScreenController(device, null, 7.84f, null);
                ProfileStorage profiles = new ProfileStorage(device, screens, 7f, 2, Store, null, null, null, null, null, null);
                string name = UniqueName("Tester");

                UserProfile created = profiles.CreateProfile(name, name, "GB");
                Assert.NotNull(created);
                Assert.True(profiles.ProfileExists(name));

                string country;
                bool shown, template;
                UserProfile loaded;
                Assert.True(profiles.TryLoadProfile(name, name, false, out country, out shown, out template, out loaded));
                Assert.False(template);
                Assert.Equal(created.GetUserId(), loaded.GetUserId());
                Assert.Equal("GB", country);

                Assert.True(profiles.DeleteProfile(name, true));
                Assert.False(profiles.ProfileExists(name));
            }
        }

        [Fact]
        public void FailedSaveKeepsTheStoredProfile()
        {
            using (Core.DeviceProfile device = NewDevice())
            {
                ScreenController screens = new ScreenController(device, null, 7.84f, null);
                ProfileStorage profiles = new ProfileStorage(device, screens, 7f, 2, Store, null, null, null, null, null, null);
                string name = UniqueName("Keeper");

                UserProfile created = profiles.CreateProfile(name, name, "GB");
                Assert.NotNull(created);
                System.Collections.Generic.List<object> loop = new System.Collections.Generic.List<object>();
                loop.Add(loop);
                created.ExtraData = loop;

                Assert.False(profiles.SaveProfile(created, false, true));
                Assert.True(profiles.ProfileExists(name));

                Assert.True(profiles.DeleteProfile(name, true));
            }
        }

        // The flag sheet is a 16 by 16 grid read row by row: the country at table position 142
        // is drawn from cell 142 (row 8, column 14), as its neighbours are from their own cells.
        [Fact]
        public void FlagAtPosition142IsCutFromItsOwnCell()
        {
            using (Core.DeviceProfile device = NewDevice())
            {
                CountryFlagSet flags = new CountryFlagSet(device, new ScreenController(device, null, 7.84f, null));
                Engine.TexCoords cell;
                Assert.True(flags.ComputeTexCoords(142, out cell));
                Assert.Equal(new[] { 0.875f, 0.5f }, new[] { cell.TU1, cell.TV1 });
            }
        }

        [Fact]
        public void TitleArtKeyQaResolvesToItsText()
        {
            using (Core.DeviceProfile device = NewDevice())
            {
                ScreenController screens = new ScreenController(device, null, 7.84f, null);
                Assert.NotNull(screens.ResolveText(null, StringTable.Qa()));
            }
        }

        [Fact]
        public void ProfileNameTheRulesRefuseIsNotCreated()
        {
            using (Core.DeviceProfile device = NewDevice())
            {
                ScreenController screens = new ScreenController(device, null, 7.84f, null);
                ProfileStorage profiles = new ProfileStorage(device, screens, 7f, 2, Store, null, null, null, null, null, null);

                Assert.Null(profiles.CreateProfile("Ann -Lee", null, "GB"));
                Assert.False(profiles.ProfileExists("Ann -Lee"));
            }
        }

        [Fact]
        public async System.Threading.Tasks.Task AwardProgressIsCountedAndSaved()
        {
            string path = Path.Combine(Path.GetTempPath(), UniqueName("awards") + ".dat");
            InputEvent id = new InputEvent(UniqueName("Award"));

            TaskTracker tracker = new TaskTracker(null, Store, null, true);
            tracker.AddTask(id, 1, 10, 20, 30, false, 0, 0, null, StringTable.Kh(), null, null, StringTable.KI());
            tracker.SetUnlockCheck((out bool allowed) => allowed = false);
            tracker.FindTask(id).Amount = 15;

            Assert.True(tracker.UpdateTasks());
            Assert.Equal(TaskTracker.Level.Bronze, tracker.FindTask(id).Status);
            Assert.Equal(50, tracker.FindTask(id).Progress);
            Assert.True(await tracker.SaveAsync(7.84f, path));

            TaskTracker reloaded = new TaskTracker(null, Store, null, true);
            reloaded.AddTask(id, 1, 10, 20, 30, false, 0, 0, null, StringTable.Kh(), null, null, StringTable.KI());
            Assert.True(reloaded.Load(7.84f, path));
            Assert.Equal(TaskTracker.Level.Bronze, reloaded.FindTask(id).Status);
            File.Delete(path);
        }

        [Fact]
        public void UserDeckIsCreatedFromTheTemplates()
        {
            string[] files = { StringTable.kC(), StringTable.dN(), StringTable.Text115(), StringTable.Text116(), StringTable.Text117(), StringTable.dn(), StringTable.dO(), StringTable.@do() };
            string deckFolder = Path.Combine(Path.GetTempPath(), UniqueName("deck"));
            Directory.CreateDirectory(deckFolder);
            string[] templates = new string[files.Length];
            string[] copies = new string[files.Length];
            for (int i = 0; i < files.Length; i++)
            {
                string name = StringTable.Text196() + files[i] + StringTable.Text34() + (i == 0 ? StringTable.kc() : StringTable.gL());
                templates[i] = Dealer.DeckLayoutDirectory + name;
                copies[i] = deckFolder + name;
                File.WriteAllText(templates[i], files[i]);
            }

            DeckManager decks = new DeckManager(null, null, null, new Dealer(null, null, null, false), null);
            Assert.Equal(1, decks.ValidateDeckName(null, deckFolder));
            for (int i = 0; i < files.Length; i++)
            {
                Assert.Equal(files[i], File.ReadAllText(copies[i]));
            }
            Assert.Equal(-4, decks.ValidateDeckName(null, deckFolder + StringTable.Text196() + files[0]));

            foreach (string path in templates)
                File.Delete(path);
            foreach (string path in copies)
                File.Delete(path);
            Directory.Delete(deckFolder, true);
        }

        [Fact]
        public void UpdateCheckAgainstTheKeyNamedAddressReportsNoUpdate()
        {
            GameSettings settings = new GameSettings(null, null, Store, null);
            GameSettings.ViewConfigData config = default(GameSettings.ViewConfigData);
            config.UpdateEdition = UpdateChecker.UpdateEdition.Nightly;
            config.UpdateMode = UpdateChecker.UpdateMode.None;
            config.Version = 7.84f;
            config.Enabled = true;
            settings.A(in config);

            settings.Apply(false);

            Assert.NotNull(settings.UpdateInfo);
            Assert.False(settings.UpdateInfo.UpdateAvailable);
        }
    }
}
