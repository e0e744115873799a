using System;
using App.Toolkit;
using Core;
using Resources;

namespace App.Sessions
{
    /// <summary>
    /// The program's own settings, read before any profile loads (ScreenController.Stage): sound,
    /// music, language, rotation, quality and unlock values in one file in the game folder, stored through
    /// the CryptoStore. It also holds the view config and the result of the update check.
    /// </summary>
    public partial class GameSettings
    {
        public struct ViewConfigData
        {
            public UpdateChecker.UpdateEdition UpdateEdition;
            public UpdateChecker.UpdateMode UpdateMode;
            public float Version;
            public float MinVersion;
            public string Edition;
            public bool Enabled;

            public UpdateChecker.UpdateEdition AppId => UpdateEdition;
            public float AppVersion => Version;
        }

        public struct ResolutionSettings
        {
            public int FileVersion;
            public bool SoundOn;
            public bool MusicOn;
            public bool MenuSoundsOn;
            public float? MenuSoundsVolume;
            public string LanguageName;
            public bool LanguageWasSet;
            public sbyte CardTexQuality;
            public sbyte BoardTexQuality;
            public App.Toolkit.DeviceProfile.HybridMode HybridMode;
            public RotationSetting StartupRotationSettingMobile;
            public int JustRegistered;
            public bool HideTitleBarMobile;
            public string Extra1;
            public string Extra2;
            public GameDate LastVersionCheckDate;
            public bool InternetCheckedFreePC;
        }

        private const int FileVersion = 1;
        private const string FileName = "Settings.dat";

        private CryptoStore store;
        private ViewConfigData config;

        public ResolutionSettings Startup;
        public ref ResolutionSettings Settings => ref Startup;
        public ref ResolutionSettings iy => ref Startup;

        /// <summary>
        /// The last update check; null until Apply has run it.
        /// </summary>
        public UpdateChecker.UpdateInfo UpdateInfo;

        public GameSettings(Core.DeviceProfile device, ScreenController screens, CryptoStore store, InputRouter router)
        {
            this.store = store;
            SetDefaults();
        }

        public GameSettings g => this;

        public void A(in ViewConfigData data)
        {
            config = data;
        }

        public ViewConfigData GetViewConfig()
        {
            return config;
        }

        private void SetDefaults()
        {
            Startup = new ResolutionSettings();
            Startup.FileVersion = FileVersion;
            Startup.SoundOn = true;
            Startup.MusicOn = true;
            Startup.MenuSoundsOn = true;
        }

        private string GetPath()
        {
            string folder = SystemPaths.GetGameFolderPath(true);
            return folder == null ? null : System.IO.Path.Combine(folder, FileName);
        }

        /// <summary>
        /// A missing, unreadable or other-version file leaves the defaults.
        /// </summary>
        public bool Load()
        {
            SetDefaults();
            string path = GetPath();
            if (StringUtil.A(path) || !StorageFile.FileExists(path, false))
            {
                return false;
            }
            bool ok;
            ResolutionSettings loaded = store.LoadSerialized<ResolutionSettings>(path, out ok);
            if (!ok || loaded.FileVersion != FileVersion)
            {
                Log.e(StringTable.SettingsVersionMismatchText() + path);
                return false;
            }
            Startup = loaded;
            return true;
        }

        public bool Save(bool quiet = false)
        {
            string path = GetPath();
            if (StringUtil.A(path) || !store.SaveSerialized<ResolutionSettings>(path, Startup))
            {
                if (!quiet)
                {
                    Log.e(StringTable.SettingsMissing() + path);
                }
                return false;
            }
            return true;
        }

        public bool a(bool quiet) => Save(quiet);

        /// <summary>
        /// Once per run (or again when recheck is set) asks the update server about a newer
        /// version, so UpdateInfo is current for the menu.
        /// </summary>
        public void Apply(bool recheck = false)
        {
            if (config.Enabled && (UpdateInfo == null || recheck) && UpdateChecker.IsSupported())
            {
                UpdateChecker.UpdateInfo info;
                UpdateChecker.TryCheckVersion(config.UpdateEdition, config.Version, config.UpdateMode, out info);
                UpdateInfo = info;
            }
        }

        public StartupSettings GetStartupSettings()
        {
            StartupSettings settings = new StartupSettings();
            settings.Rotation = Startup.StartupRotationSettingMobile;
            settings.HybridMode = Startup.HybridMode;
            return settings;
        }
    }
}
