/*
 * Holds one user's saved preferences in three JSON files under the user's profile store: global
 * settings, per-game options and favourite game codes. The constructor runs ResetDefaults, which
 * builds a full default state, seeds one per-game entry for each populated game slot and pushes
 * camera, set and deck options into the controller's modules. LoadAll first resets to defaults,
 * then reads each file in turn; each file falls back separately when its path, read or version
 * check fails. SaveAll copies the live module state back into the options and writes the three
 * files in order. GetCurrentGameOptions finds the entry for the controller's current game, caching
 * its list index and adding an entry when none exists. A loaded file whose FileVersion does not
 * match 7 is deleted, and that load reports failure.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using App.Sessions;
using App.Toolkit;
using Core;
using Engine;
using Resources;
using Solitaire.Core;
using DeviceProfile = App.Toolkit.DeviceProfile;

namespace App.Screens2
{
    /// <summary>
    /// The options, favourites and all-games objects are replaced wholesale on reset or load rather
    /// than edited in place. A caller that kept an object from GetUserOptions, GetFavorites or
    /// GetCurrentGameOptions may hold a stale instance after LoadAll or ResetDefaults.
    /// </summary>
    public class UserOptionsStore
    {
        
        public enum SettingLevel
        {
            Level0,
            Level1,
            Level2,
            Level3,
            Level4,
            Level5,
            Level6,
            Level7,
            Level8,
            Level9
        }

        
        /// <summary>
        /// Serialized as the Misc part of the settings file. ResetDefaults and ApplyDisplayDefaults
        /// set most fields. Fields they skip, such as Language, MenuPosMobile, ConvertedStats,
        /// StartedAGame and ShowGameNamesInEnglish, keep the language defaults of null, zero or
        /// false.
        /// </summary>
        public class MiscOptions
        {
            
            public string Language;

            
            public Solitaire.Core.GameCore.GameCode GamesPanelGameCode;

            
            public sbyte CardAlign;

            
            public sbyte CardSpacing;

            
            public bool ShowDeckNumCards;

            
            public sbyte UndoLevel;

            
            public sbyte FoundationEffects;

            
            public bool SwapMouseButtons;

            
            public sbyte Power;

            
            public bool ShowScore;

            
            public bool ShowTime;

            
            public sbyte ShowTimeFormat;

            
            public bool ShowClock;

            
            public bool HideMenuButton;

            
            public float ScoreTimeBlend;

            
            public sbyte GameOverWhatToDo;

            
            public bool GameOverMoveCards;

            public sbyte GameOverShowText;

            public sbyte BatteryShowType;

            public sbyte BatteryPos;

            public int BatteryThrobPerc;

            public int BatteryTrans;

            
            public byte PowerType;

            
            public bool ShowPlayableMoves;

            
            public bool ShowUndoPopup;

            
            public bool ShowFourColsDeckPopup;

            
            /// <summary>
            /// This reference-type holder is recreated with 0 on every ResetDefaults, so a holder
            /// obtained earlier no longer belongs to the current options.
            /// </summary>
            public IntHolder GameAdNum;

            
            public sbyte HideMenuMobile;

            
            public bool HideStatsbarMobile;

            
            public sbyte HideTypeMobile;

            
            public sbyte MenuSizeMobile;

            
            public sbyte MenuPosMobile;

            
            /// <summary>
            /// Defaults to 100 after ResetDefaults, as do CardsBrightnessMobile and
            /// BgBrightnessMobile.
            /// </summary>
            public int OverallBrightnessMobile;

            
            public bool ShowBatteryMobile;

            
            public int CardsBrightnessMobile;

            
            public int BgBrightnessMobile;

            public GameSettings.RotationSetting RotationSettingMobile;

            public sbyte CursorSpeed;

            
            public bool ConvertedStats;

            public bool StartedAGame;

            public bool ShowGameNamesInEnglish;

            
            public bool ShowedGameNamesNativeOrEnglishPopup;

            public bool ShowAwardsPopups;

            
            public bool UseLegacyInterface;

            
            public bool HideInterfaceIcons;

            public bool ShowScoreReductionWarning;

        }

        
        /// <summary>
        /// AddGameOptions creates this empty for each new game, so InternetMinHighScore starts at
        /// 0.
        /// </summary>
        public class MiscGameOptions
        {
            public int InternetMinHighScore;

        }

        
        /// <summary>
        /// When an entry is created, ApplyDefaultAutoplay sets AutoplayLevel from the game slot's
        /// autoplay flags; Variation and NumPlays start at 0.
        /// </summary>
        public class GameOptions
        {
            public sbyte AutoplayLevel;

            
            public sbyte Variation;

            
            public uint NumPlays;

        }

        
        /// <summary>
        /// ResetDefaults sets World scores over a Year range with Friends off. Automatic updates
        /// are on only when the device is not in the phone family. Devices is not set and stays 0.
        /// </summary>
        public class ScoresOptions
        {
            public ScoresWhich Which;

            public ScoreCache.Range Range;

            public bool UpdateAutomatically;

            public bool AskedForAutoUpdate;

            public bool Friends;

            public sbyte Devices;

        }

        
        public enum ScoresWhich
        {
            Local,
            World
        }

        
        /// <summary>
        /// After ResetDefaults, EndGameState is Unset, EndGameScreen is InputEvent.Default and all
        /// type and set selectors are 0.
        /// </summary>
        public class MenuOptions
        {
            
            public sbyte McType;

            
            public sbyte OcType;

            
            public sbyte ScPieSet;

            
            public sbyte ScGraphSet;

            public sbyte ScGraphType;

            
            public GameController.GameState EndGameState;

            
            public InputEvent EndGameScreen;

        }

        
        /// <summary>
        /// Effect volumes are floats, set to 0.5 for cards, 0.2 for controller and awards and 0.1
        /// for menus. Game music is a byte percentage that LoadUserOptions checks against 100.
        /// </summary>
        public class SoundOptions
        {
            
            public bool CardSoundsOn;

            public float CardSoundsVol;

            public bool ControllerSoundsOn;

            public float ControllerSoundsVol;

            public bool MenuSoundsOn;

            public float MenuSoundsVol;

            
            public bool GameMusicOn;

            
            public byte GameMusicVol100;

            public bool AwardsSoundsOn;

            public float AwardsSoundsVol;

        }

        
        /// <summary>
        /// Root object of the settings file. SaveAll rebuilds the camera, sets and deck members
        /// from the live modules before writing, and ApplyToModules pushes those three back. After
        /// a read, LoadUserOptions replaces null modules, camera, light or deck options with new
        /// ones.
        /// </summary>
        public class SolUserOptions
        {
            
            /// <summary>
            /// SaveAll sets this to 7 before writing; a loaded value that does not match 7 makes
            /// LoadUserOptions delete the file.
            /// </summary>
            public float FileVersion;

            
            public ScreenController.Options ModulesOptions;

            public CameraController.CameraOptions CameraOptionsStore;

            public LightPresets.Options LightOptions;

            public PersistenceStore.SetsOptions SetsOptionsStore;

            public DeckManager.DecksOptions DeckOptionsStore;

            
            public MiscOptions Misc = new MiscOptions();

            
            public ScoresOptions Scores = new ScoresOptions();

            
            public MenuOptions Menus = new MenuOptions();

            
            public SoundOptions Sounds = new SoundOptions();

            
            public byte OcmLastMonth;

            
            public byte OcmLastYear1;

            
            public byte OcmLastYear2;

            
            public bool PromptedToReviewApp;

            
            /// <summary>
            /// Starts at -1 after ResetDefaults.
            /// </summary>
            public int CurrentTipNum;

            
            public sbyte MainMenuTabPos;

            
            public int ClickedFriendsButton;

            
            public int ClickedVideoButton;

            
            public int ClickedTipsButton;

            
            public int ClickedGamesButton;

            
            public int ClickedShareButton;

            
            public DateTime? ClickedShareButtonDate;

            public sbyte VideosType;

            public bool VideosViewedUpgradeVideo;

            public int UpgradesLastPackSelected;

            /// <summary>
            /// UpdateLastGameSeed sets this only from a nonzero shuffle seed of the current deal.
            /// </summary>
            public uint LastGameSeedNumber;

            
            /// <summary>
            /// ApplyGameSpeed treats 0 as the slower rate and any other value, negative included,
            /// as the faster one; ApplyDisplayDefaults sets 1.
            /// </summary>
            public sbyte GameSpeed;

            public int ClickedDlcButton;

        }

        
        /// <summary>
        /// One entry per game, matched by GameCode, which holds the GameCore.GameCode enum name as
        /// text. Score and time start at 0.
        /// </summary>
        public class UserSingleGameOptions
        {
            
            public string GameCode;

            public int GameScore;

            public int GameTimeDeciSecs;

            public GameOptions GameOptions = new GameOptions();

            
            public MiscGameOptions MiscOptions = new MiscGameOptions();

        }

        
        /// <summary>
        /// Root of the all-games file. AddGameOptions never appends a second entry for a code
        /// already present, and it always appends at the end of Games.
        /// </summary>
        public class UserAllGamesOptions
        {
            public float FileVersion;

            public List<UserSingleGameOptions> Games = new List<UserSingleGameOptions>();

        }

        
        /// <summary>
        /// Root of the favourites file: a plain list of game code strings, empty after every reset
        /// or failed load.
        /// </summary>
        public class UserFavs
        {
            public float FileVersion;

            public List<string> GameCodes = new List<string>();

        }

        
        /// <summary>
        /// Stored on the UserProfile itself rather than in the three option files. The constructor
        /// and Update both stamp the current version string.
        /// </summary>
        public class UserExtraData
        {
            public UserExtraData()
            {
                SetCurrentVersion();
            }

            public void SetCurrentVersion()
            {
                // ParseGameVersion reads this back as 7840 / 1000 = 7.84.
                GameVersion_1000 = 7840.ToString();
            }

            public void Update() { SetCurrentVersion(); }

            public string GameVersion_1000;

            public GameDate DateToUnlockGame;

            public BoolOneByte ExtraGameUnlocked;

            public BoolOneByte AlgerianPatienceUnlocked;

            public BoolOneByte HasDecksDLC;
        }

        
        /// <summary>
        /// Selects which of the three per-user files GetFileKeyText and GetFilePath refer to.
        /// </summary>
        public enum SaveFileKind
        {
            
            Settings,
            
            AllGames,
            
            Favorites
        }

        
        public const int SixtyFourLimit = 64;


        
        public const int ZeroValueLower = 0;


        
        public const int OneValue = 1;


        
        public const int TwoValue = 2;


        
        internal const float DefaultSoundVolume = 0.2f;


        
        internal const float MenuSoundVolume = 0.1f;


        
        public const int ZeroValueUpper = 0;


        
        public const int ZeroValueE = 0;


        
        public const int ZeroValueF = 0;

        /// <summary>
        /// Must be non-null when constructing, because the constructor's call to ResetDefaults
        /// queries the current game, the cards and the slots through it.
        /// </summary>
        private GameController controller;

        /// <summary>
        /// May be null. GetFilePath and GetExtraData then return null, so loads report failure and
        /// SaveAll writes nothing and returns false.
        /// </summary>
        private UserProfile profile;

        private SolUserOptions options;

        private UserFavs favorites;

        private UserAllGamesOptions allGames;

        /// <summary>
        /// Detached entry that GetCurrentGameOptions returns when no real entry can be resolved. It
        /// is not in allGames, so changes to it are never written to the all-games file.
        /// </summary>
        private UserSingleGameOptions fallbackGame;

        /// <summary>
        /// Index into allGames.Games of the last entry GetCurrentGameOptions returned, or -1. It is
        /// only a hint: it is checked against the list length and the game code before use, so it
        /// stays harmless when LoadAllGames or LoadAllGamesFile replaces the list.
        /// </summary>
        private int cachedGameIndex;

        
        /// <summary>
        /// Returns the live object, not a copy. ResetDefaults and LoadUserOptions replace it rather
        /// than change it.
        /// </summary>
        [DebuggerStepThrough]
        public SolUserOptions GetUserOptions()
        {
            return options;
        }

        
        [DebuggerStepThrough]
        public UserFavs GetFavorites()
        {
            return favorites;
        }

        
        /// <summary>
        /// Animation speed set by ApplyGameSpeed. The constructor's ResetDefaults overwrites the
        /// initial 1 before any caller can see it.
        /// </summary>
        public FloatHolder GameSpeedHolder = new FloatHolder(1f);

        
        /// <summary>
        /// The fields are assigned before ResetDefaults runs last, because ResetDefaults needs the
        /// controller for the current game, card set and game slots.
        /// </summary>
        public UserOptionsStore(GameController controller, UserProfile profile)
        {
            this.controller = controller;
            this.profile = profile;
            favorites = new UserFavs();
            allGames = new UserAllGamesOptions
            {
                Games = new List<UserSingleGameOptions>()
            };
            fallbackGame = new UserSingleGameOptions();
            cachedGameIndex = -1;
            ResetDefaults();
        }

        
        /// <summary>
        /// Replaces options with a fresh object and fills in defaults, then rebuilds per-game
        /// entries from the slots, empties favourites and pushes camera, set and deck options into
        /// the modules. On phone-family devices the clock is shown, while game-over card moves,
        /// menu sounds and automatic score updates are off. No files are read or written here.
        /// </summary>
        public void ResetDefaults()
        {
            options = new SolUserOptions {
                FileVersion = 7f
            };
            options.Misc.CardAlign = 0;
            options.Misc.CardSpacing = 0;
            options.Misc.ShowDeckNumCards = true;
            options.Misc.FoundationEffects = 3;
            options.Misc.SwapMouseButtons = false;
            options.Misc.PowerType = 0;
            options.Misc.Power = 1;
            options.Misc.HideMenuButton = false;
            options.Misc.ShowScore = true;
            options.Misc.ShowTime = true;
            options.Misc.ShowTimeFormat = 0;
            options.Misc.ShowClock = DeviceProfile.IsPhoneFamily();
            options.Misc.ScoreTimeBlend = 0.5f;
            options.Misc.ShowAwardsPopups = true;
            options.Misc.UseLegacyInterface = false;
            options.Misc.HideInterfaceIcons = false;
            options.Misc.ShowScoreReductionWarning = true;
            options.Misc.GamesPanelGameCode = GameCore.GameCode.KLON;
            options.Misc.GamesPanelGameCode = GameCore.GameCode.TWEN;
            options.Misc.UndoLevel = 2;
            options.Misc.GameOverWhatToDo = 0;
            options.Misc.GameOverMoveCards = !DeviceProfile.IsPhoneFamily();
            options.Misc.GameOverShowText = 1;
            options.Sounds.CardSoundsOn = true;
            options.Sounds.CardSoundsVol = 0.5f;
            options.Sounds.ControllerSoundsOn = true;
            options.Sounds.ControllerSoundsVol = 0.2f;
            options.Sounds.MenuSoundsOn = !DeviceProfile.IsPhoneFamily();
            options.Sounds.MenuSoundsVol = 0.1f;
            options.Sounds.AwardsSoundsOn = true;
            options.Sounds.AwardsSoundsVol = 0.2f;
            options.Sounds.GameMusicOn = true;
            options.Sounds.GameMusicVol100 = 50;
            options.PromptedToReviewApp = false;
            options.CurrentTipNum = -1;
            options.OcmLastMonth = 0;
            options.OcmLastYear1 = 0;
            options.OcmLastYear2 = 0;
            options.Menus.McType = 0;
            options.Menus.OcType = 0;
            options.Menus.ScPieSet = 0;
            options.Menus.ScGraphSet = 0;
            options.Menus.ScGraphType = 0;
            options.Menus.EndGameState = GameController.GameState.Unset;
            options.Menus.EndGameScreen = InputEvent.Default;
            // The ?. gives a null country code when there is no current game.
            options.ModulesOptions = new ScreenController.Options(controller.GetCurrentGame(true)?.CountryCode);
            options.CameraOptionsStore = new CameraController.CameraOptions();
            options.LightOptions = new LightPresets.Options();
            options.SetsOptionsStore = PersistenceStore.CreateDefaultSetsOptions();
            options.DeckOptionsStore = DeckManager.CreateDefaultOptions(controller.GetCards());
            options.Misc.GameAdNum = new IntHolder(0);
            options.Misc.ShowUndoPopup = true;
            options.Misc.ShowFourColsDeckPopup = true;
            options.Misc.HideMenuMobile = 0;
            options.Misc.HideStatsbarMobile = false;
            options.Misc.HideTypeMobile = 0;
            options.Misc.MenuSizeMobile = 0;
            options.Misc.OverallBrightnessMobile = 100;
            options.Misc.CardsBrightnessMobile = 100;
            options.Misc.BgBrightnessMobile = 100;
            options.Misc.RotationSettingMobile = GameSettings.RotationSetting.Auto;
            options.Misc.ShowPlayableMoves = true;
            options.Misc.BatteryShowType = 5;
            options.Misc.BatteryPos = 0;
            options.Misc.BatteryThrobPerc = 15;
            options.Misc.BatteryTrans = 30;
            options.Scores.Which = ScoresWhich.World;
            options.Scores.Range = ScoreCache.Range.Year;
            options.Scores.Friends = false;
            options.Scores.UpdateAutomatically = !DeviceProfile.IsPhoneFamily();
            options.Scores.AskedForAutoUpdate = false;
            options.UpgradesLastPackSelected = 0;
            options.ClickedFriendsButton = 0;
            options.VideosType = 0;
            options.ClickedVideoButton = 0;
            options.ClickedTipsButton = 0;
            options.ClickedGamesButton = 0;
            options.ClickedShareButton = 0;
            options.ClickedDlcButton = 0;
            options.VideosViewedUpgradeVideo = false;
            // Sets GameSpeed before calling ApplyGameSpeed, so GameSpeedHolder matches the new
            // default.
            ApplyDisplayDefaults();
            // Any per-game data already held is discarded and one default entry is rebuilt for
            // each populated slot.
            LoadAllGames();
            favorites = new UserFavs();
            // Makes the running modules match the reset camera, set and deck values.
            ApplyToModules();
        }

        
        /// <summary>
        /// Resets cursor speed, game speed and battery display. The ApplyGameSpeed call keeps
        /// GameSpeedHolder in step with the new GameSpeed.
        /// </summary>
        public void ApplyDisplayDefaults()
        {
            options.Misc.CursorSpeed = 0;
            options.GameSpeed = 1;
            ApplyGameSpeed();
            options.Misc.ShowBatteryMobile = true;
        }

        
        /// <summary>
        /// Picks from four fixed rates by device family and whether GameSpeed is 0. Example: a
        /// phone-family device with GameSpeed 1 gets 16, and a non-phone device with GameSpeed 0
        /// gets 7.
        /// </summary>
        public void ApplyGameSpeed()
        {
            if (DeviceProfile.IsPhoneFamily())
            {
                if (options.GameSpeed == 0)
                {
                    GameSpeedHolder.Set(10f);
                    return;
                }
                GameSpeedHolder.Set(16f);
                return;
            }
            else
            {
                if (options.GameSpeed == 0)
                {
                    GameSpeedHolder.Set(7f);
                    return;
                }
                GameSpeedHolder.Set(12f);
                return;
            }
        }

        
        /// <summary>
        /// Replaces the per-game list with a fresh one stamped version 7. It walks slot indexes 0
        /// to GameCore.MaxGameCount - 1 and adds a default entry for every slot with a nonzero game
        /// code; zero-code slots are logged and skipped. cachedGameIndex is left as is, because
        /// every use checks it first.
        /// </summary>
        public void LoadAllGames()
        {
            allGames = new UserAllGamesOptions
            {
                FileVersion = 7f,
                Games = new List<UserSingleGameOptions>()
            };
            for (int i = 0; i < GameCore.MaxGameCount; i++)
            {
                if ((int)controller.GetGameCore().Slots[i].GameCode != 0)
                {
                    AddGameOptions(controller.GetGameCore().Slots[i].GameCode);
                }
                else
                {
                    Log.LogError(StringTable.MissingSlotGameText() + i.ToString() + StringTable.Text34());
                }
            }
        }

        /// <summary>
        /// Returns false for code 0 or for a code that has no card index in the game core. It
        /// returns true without adding anything when an entry with the same code text exists, so a
        /// duplicate looks like success to the caller. A new entry gets zeroed score, time,
        /// variation and play count, and ApplyDefaultAutoplay then sets its autoplay level.
        /// </summary>
        private bool AddGameOptions(GameCore.GameCode code)
        {
            GameCore.GameCode gameCode = code;
            if ((int)gameCode == 0)
            {
                Log.Report(null);
                return false;
            }
            if (controller.GetGameCore().FindCardIndex(gameCode) < 0)
            {
                Log.LogError(StringTable.UnknownGameCodeText() + gameCode.ToString() + StringTable.Text38());
                return false;
            }
            // Compares against the enum name string, the same form stored in GameCode.
            if (allGames.Games.Where(game => StringUtil.AreEqual(game.GameCode, gameCode.ToString())).FirstOrDefault() != null)
            {
                Log.LogError(StringTable.GameAlreadyAddedText() + gameCode.ToString());
                return true;
            }
            UserSingleGameOptions entry = new UserSingleGameOptions
            {
                GameCode = gameCode.ToString(),
                MiscOptions = new MiscGameOptions(),
                GameTimeDeciSecs = 0,
                GameScore = 0,
                GameOptions = new GameOptions()
            };
            entry.GameOptions.Variation = 0;
            entry.GameOptions.NumPlays = 0U;
            // Appending keeps a new entry last, and GetCurrentGameOptions relies on that to
            // confirm the add.
            allGames.Games.Add(entry);
            ApplyDefaultAutoplay(gameCode);
            return true;
        }

        /// <summary>
        /// Finds the entry by code text and the slot index by FindCardIndex, then maps the slot's
        /// AutoplayFlags. If flag 0 is off the level is 0; otherwise the first set flag among 1, 2
        /// and 3 gives that level, and none gives 0. A card game code of SIRT or ALGP forces the
        /// level back to 0. Example: flags true, false, true for another game give level 2. Flags 0
        /// to 3 are read, so the array needs at least four elements.
        /// </summary>
        private void ApplyDefaultAutoplay(GameCore.GameCode code)
        {
            GameCore.GameCode gameCode = code;
            if (controller == null)
            {
                Log.LogError(StringTable.MissingControllerText());
                return;
            }
            if ((int)gameCode == 0)
            {
                Log.Report(null);
                return;
            }
            UserSingleGameOptions userSingleGameOptions = (from game in allGames.Games
                                                           where game.GameCode != null && StringUtil.AreEqual(game.GameCode, gameCode.ToString())
                                                           select game).FirstOrDefault<UserSingleGameOptions>();
            if (userSingleGameOptions == null)
            {
                Log.LogError(StringTable.GameOptionsNotFoundText() + gameCode.ToString() + StringTable.Text34());
                return;
            }
            int num = controller.GetGameCore().FindCardIndex(gameCode);
            if (num < 0)
            {
                // With no card index the entry keeps whatever AutoplayLevel it already had.
                return;
            }
            if (controller.GetGameCore().Slots[num].AutoplayFlags[0])
            {
                if (controller.GetGameCore().Slots[num].AutoplayFlags[1])
                {
                    userSingleGameOptions.GameOptions.AutoplayLevel = 1;
                }
                else if (controller.GetGameCore().Slots[num].AutoplayFlags[2])
                {
                    userSingleGameOptions.GameOptions.AutoplayLevel = 2;
                }
                else if (controller.GetGameCore().Slots[num].AutoplayFlags[3])
                {
                    userSingleGameOptions.GameOptions.AutoplayLevel = 3;
                }
                else
                {
                    userSingleGameOptions.GameOptions.AutoplayLevel = 0;
                }
                GameCore.GameCode? cardGameCode = controller.GetGameCore().GetCardGameCode(num);
                GameCore.GameCode gameCode2 = GameCore.GameCode.SIRT;
                // A null card game code matches neither SIRT nor ALGP, so the level computed above
                // stays.
                if (!(cardGameCode.GetValueOrDefault() == gameCode2 && cardGameCode != null))
                {
                    cardGameCode = controller.GetGameCore().GetCardGameCode(num);
                    gameCode2 = GameCore.GameCode.ALGP;
                    if (!(cardGameCode.GetValueOrDefault() == gameCode2 && cardGameCode != null))
                    {
                        return;
                    }
                }
                userSingleGameOptions.GameOptions.AutoplayLevel = 0;
                return;
            }
            userSingleGameOptions.GameOptions.AutoplayLevel = 0;
        }

        /// <summary>
        /// Returns the profile's extra data. On the first call for a profile it creates and
        /// attaches a default instance, which stamps the version. Returns null when there is no
        /// profile, asserting unless allowMissingUser is true. Also returns null when ExtraData
        /// holds another type; that is logged and the object is left in place.
        /// </summary>
        public UserExtraData GetExtraData(bool allowMissingUser = false)
        {
            Log.Assert((allowMissingUser || profile != null), StringTable.MissingUserText());

            if (profile == null)
            {
                return null;
            }

            if (profile.ExtraData == null)
                profile.ExtraData = new UserExtraData();

            if (profile.ExtraData is UserExtraData)
                return (UserExtraData)profile.ExtraData;

            Log.LogError(StringTable.WrongExtraDataTypeText() + profile.ExtraData.GetType()?.ToString());
            return null;
        }

        
        /// <summary>
        /// Maps a file kind to its StringTable key. A kind outside the enum, reachable only by
        /// casting an integer, logs an error and returns null, which GetFilePath treats as failure.
        /// </summary>
        public static string GetFileKeyText(SaveFileKind kind)
        {
            switch (kind)
            {
                case SaveFileKind.Settings: return StringTable.SettingsFileKeyText();
                case SaveFileKind.AllGames: return StringTable.AllGamesFileKeyText();
                case SaveFileKind.Favorites: return StringTable.FavoritesFileKeyText();
                default:
                    Log.LogError(StringTable.UnknownFileKindText() + kind.ToString());
                    return null;
            }
        }

        
        /// <summary>
        /// Builds the per-user path through the profile's store from the profile name and the file
        /// key. Returns null when the profile or its name is missing or the key is empty. The
        /// static save helpers in this class return false for such a path.
        /// </summary>
        private string GetFilePath(SaveFileKind kind, bool create = false)
        {
            if (profile == null || StringUtil.IsNullOrEmpty(profile.GetName()))
            {
                Log.LogError(StringTable.MissingUserNameText());
                return null;
            }
            string path = GetFileKeyText(kind);
            if (StringUtil.IsNullOrEmpty(path))
            {
                return null;
            }
            return profile.Store.BuildFilePath(profile.GetName(), path, create, false);
        }

        
        /// <summary>
        /// Returns whether the settings file loaded. The all-games and favourites files fall back
        /// separately and do not affect the result. Example: LoadAll(true, false) deletes all three
        /// files in LoadUserOptions, the next two loads delete nothing further and return true, and
        /// the result is true with defaults everywhere.
        /// </summary>
        public bool LoadAll(bool reset, bool clear)
        {
            bool flag = true;
            ResetDefaults();
            favorites = new UserFavs();
            if (!LoadUserOptions(reset, clear))
            {
                // Replaces the unusable or partly loaded options; this also rebuilds the per-game
                // list, which the next step may then overwrite from its file.
                ResetDefaults();
                flag = false;
            }
            if (!LoadAllGamesFile(reset, clear))
            {
                // When the all-games file is unusable, the game core's CopyAllSaveFiles runs and
                // the per-game entries are rebuilt from the slots.
                controller.GetGameCore().CopyAllSaveFiles();
                LoadAllGames();
            }
            if (!LoadFavoritesFile(reset, clear))
            {
                favorites = new UserFavs();
            }
            return flag;
        }

        
        /// <summary>
        /// Returns true after a reset or clear, which deletes all three files and restores
        /// defaults, or after a valid read. Returns false when there is no path or no file. It also
        /// returns false on unreadable JSON or a version other than 7, deleting the file in both
        /// cases. A read replaces options outright, and the null checks below refill the modules,
        /// camera, light and deck members.
        /// </summary>
        public bool LoadUserOptions(bool reset, bool clear)
        {
            string text = GetFilePath(SaveFileKind.Settings);
            if (StringUtil.IsNullOrEmpty(text))
            {
                return false;
            }
            if (clear || reset)
            {
                StorageFile.DeleteFileAt(null, text, true);
                StorageFile.DeleteFileAt(null, GetFilePath(SaveFileKind.AllGames), false);
                StorageFile.DeleteFileAt(null, GetFilePath(SaveFileKind.Favorites), false);
                ResetDefaults();
                return true;
            }
            if (!StorageFile.FileExistsAt(null, text, false))
            {
                return false;
            }
            bool flag;
            // options is overwritten before it is validated; when this method returns false,
            // LoadAll calls ResetDefaults to replace it.
            options = StorageFile.ReadJsonAt<SolUserOptions>(null, text, out flag);
            if (options == null || !flag)
            {
                StorageFile.DeleteFileAt(null, text, true);
                return false;
            }
            if (!CursorTools.NearlyEqual(options.FileVersion, 7f))
            {
                Log.LogError(StringTable.SettingsVersionMismatchText() + options.FileVersion.ToString() + StringTable.ExpectedVersionText() + (7f).ToString() + StringTable.Text28());
                StorageFile.DeleteFileAt(null, text, true);
                return false;
            }
            // Recomputes GameSpeedHolder from the loaded GameSpeed.
            ApplyGameSpeed();
            if (options.ModulesOptions == null)
            {
                options.ModulesOptions = new ScreenController.Options(controller.GetCurrentGame(true)?.CountryCode);
            }
            if (options.CameraOptionsStore == null)
            {
                options.CameraOptionsStore = new CameraController.CameraOptions();
            }
            if (options.LightOptions == null)
            {
                options.LightOptions = new LightPresets.Options();
            }
            options.LightOptions.EnsureValidColour();
            options.SetsOptionsStore.EnsureValid();
            if (options.DeckOptionsStore == null)
            {
                options.DeckOptionsStore = new DeckManager.DecksOptions(controller.GetCards(), true);
            }
            // A music volume above 100 is out of range. Example: a stored 150 becomes 90, and
            // music is turned on.
            if (options.Sounds.GameMusicVol100 > 100)
            {
                options.Sounds.GameMusicOn = true;
                options.Sounds.GameMusicVol100 = 90;
            }
            // Pushes the loaded camera, set and deck options into the live modules.
            ApplyToModules();
            return true;
        }

        
        /// <summary>
        /// Copies stored camera presets into the info bar, hands the sets options to the
        /// persistence store and assigns the deck options to the deck manager. Each missing target
        /// is logged and skipped. The deck branch returns early, so the final log runs only when
        /// the deck manager or the deck options are missing. Light and modules options are not
        /// pushed here.
        /// </summary>
        private void ApplyToModules()
        {
            if (controller.GetInfoBar() != null && options.CameraOptionsStore != null)
            {
                controller.GetInfoBar().Presets.CopyFrom(options.CameraOptionsStore);
            }
            else
            {
                Log.LogError(StringTable.MissingCameraText());
            }
            if (controller.GetPersistence() != null)
            {
                controller.GetPersistence().CurrentSets = options.SetsOptionsStore;
            }
            else
            {
                Log.LogError(StringTable.MissingPersistenceText());
            }
            if (controller.GetDeckManager() != null && options.DeckOptionsStore != null)
            {
                controller.GetDeckManager().CurrentOptions.Assign(ref options.DeckOptionsStore, true);
                return;
            }
            Log.LogError(StringTable.MissingDeckManagerText());
        }

        
        /// <summary>
        /// Follows the same pattern as LoadUserOptions for the all-games file. A reset or clear
        /// deletes only this file and returns true, keeping the current allGames. A valid read
        /// replaces allGames wholesale.
        /// </summary>
        public bool LoadAllGamesFile(bool reset, bool clear)
        {
            string text = GetFilePath(SaveFileKind.AllGames);
            if (StringUtil.IsNullOrEmpty(text))
            {
                return false;
            }
            if (clear || reset)
            {
                StorageFile.DeleteFileAt(null, text, true);
                return true;
            }
            if (!StorageFile.FileExistsAt(null, text, false))
            {
                return false;
            }
            bool flag;
            // allGames is overwritten before it is checked; when this returns false, LoadAll
            // rebuilds it from the slots.
            allGames = StorageFile.ReadJsonAt<UserAllGamesOptions>(null, text, out flag);
            if (allGames == null || !flag)
            {
                StorageFile.DeleteFileAt(null, text, true);
                return false;
            }
            if (!CursorTools.NearlyEqual(allGames.FileVersion, 7f))
            {
                Log.LogError(StringTable.AllGamesVersionMismatchText() + allGames.FileVersion.ToString() + StringTable.ExpectedVersionText() + (7f).ToString() + StringTable.Text28());
                StorageFile.DeleteFileAt(null, text, true);
                return false;
            }
            return true;
        }

        
        /// <summary>
        /// Follows the same pattern for the favourites file. On any false result, LoadAll
        /// substitutes an empty UserFavs.
        /// </summary>
        public bool LoadFavoritesFile(bool reset, bool clear)
        {
            string text = GetFilePath(SaveFileKind.Favorites);
            if (StringUtil.IsNullOrEmpty(text))
            {
                return false;
            }
            if (clear || reset)
            {
                StorageFile.DeleteFileAt(null, text, true);
                return true;
            }
            if (!StorageFile.FileExistsAt(null, text, false))
            {
                return false;
            }
            bool flag;
            favorites = StorageFile.ReadJsonAt<UserFavs>(null, text, out flag);
            if (favorites == null || !flag)
            {
                StorageFile.DeleteFile(text, true);
                return false;
            }
            if (!CursorTools.NearlyEqual(favorites.FileVersion, 7f))
            {
                Log.LogError(StringTable.FavoritesVersionMismatchText() + favorites.FileVersion.ToString() + StringTable.ExpectedVersionText() + (7f).ToString() + StringTable.Text28());
                StorageFile.DeleteFile(text, true);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Parses the extra data's version stamp as an invariant-culture integer and divides by
        /// 1000; for example "7840" gives 7.84. Returns 0 when there is no extra data, the stamp is
        /// empty or the text is not an integer. GetExtraData is called without allowMissingUser, so
        /// a missing profile also triggers its assertion.
        /// </summary>
        public float ParseGameVersion()
        {
            var userExtraData = GetExtraData();
            if (userExtraData == null)
            {
                return 0f;
            }
            if (StringUtil.IsNullOrEmpty(userExtraData.GameVersion_1000))
            {
                return 0f;
            }
            if (!int.TryParse(userExtraData.GameVersion_1000, NumberStyles.Integer, CultureInfo.InvariantCulture, out int result))
            {
                return 0f;
            }
            return (float)result / 1000f;
        }

        public void NewSeed() { UpdateLastGameSeed(); }

        /// <summary>
        /// Stores the current deal's shuffle seed only when a game is loaded and the seed is
        /// nonzero, so a zero seed never replaces a stored one. The inequality test only skips a
        /// write of the same value.
        /// </summary>
        public void UpdateLastGameSeed()
        {
            if (controller.GetGameCore().CurrentGame != null && controller.GetGameCore().CurrentGame.Deal.ShuffleSeed != 0U && controller.GetGameCore().CurrentGame.Deal.ShuffleSeed != options.LastGameSeedNumber)
            {
                options.LastGameSeedNumber = controller.GetGameCore().CurrentGame.Deal.ShuffleSeed;
            }
        }

        
        /// <summary>
        /// First copies live module state into options: camera options built from the info bar
        /// presets, the persistence store's current sets and a copy of the deck manager's options,
        /// with a default for any missing module. It then stamps version 7 on each object and
        /// writes settings, all-games and favourites in that order. It stops at the first failed
        /// write, so later files stay unwritten, and returns true only when all three writes
        /// succeed.
        /// </summary>
        public bool SaveAll()
        {
            if (controller.GetInfoBar() != null)
            {
                options.CameraOptionsStore = new CameraController.CameraOptions(controller.GetInfoBar().Presets);
            }
            else
            {
                options.CameraOptionsStore = new CameraController.CameraOptions();
            }
            if (controller.GetPersistence() != null)
            {
                options.SetsOptionsStore = controller.GetPersistence().CurrentSets;
            }
            else
            {
                // Without a persistence store the saved sets options fall back to the type's
                // default value.
                options.SetsOptionsStore = default(PersistenceStore.SetsOptions);
            }
            if (controller.GetDeckManager() != null)
            {
                options.DeckOptionsStore = new DeckManager.DecksOptions(ref controller.GetDeckManager().CurrentOptions, false);
            }
            else
            {
                options.DeckOptionsStore = DeckManager.CreateDefaultOptions(controller.GetCards());
            }
            options.FileVersion = 7f;
            if (!SaveUserOptions(GetFilePath(SaveFileKind.Settings), options))
            {
                return false;
            }
            allGames.FileVersion = 7f;
            if (!SaveAllGamesOptions(GetFilePath(SaveFileKind.AllGames), allGames))
            {
                return false;
            }
            favorites.FileVersion = 7f;
            return SaveFavorites(GetFilePath(SaveFileKind.Favorites), favorites);
        }

        /// <summary>
        /// Writes data as JSON to path. Null data is reported and an empty path returns false. Any
        /// exception from the write is logged and turned into false.
        /// </summary>
        public static bool SaveUserOptions(string path, SolUserOptions data)
        {
            if (data == null)
            {
                Log.Report(null);
                return false;
            }
            if (StringUtil.IsNullOrEmpty(path))
            {
                return false;
            }
            try
            {
                return StorageFile.WriteJsonAt<SolUserOptions>(null, path, data);
            }
            catch (Exception e)
            {
                Log.LogException(e, null);
            }
            return false;
        }

        
        /// <summary>
        /// Same contract as SaveUserOptions, for the all-games object.
        /// </summary>
        public static bool SaveAllGamesOptions(string path, UserAllGamesOptions data)
        {
            if (data == null)
            {
                Log.Report(null);
                return false;
            }
            if (StringUtil.IsNullOrEmpty(path))
            {
                return false;
            }
            try
            {
                return StorageFile.WriteJsonAt<UserAllGamesOptions>(null, path, data);
            }
            catch (Exception e)
            {
                Log.LogException(e, null);
            }
            return false;
        }

        
        /// <summary>
        /// Same contract as SaveUserOptions, for the favourites object.
        /// </summary>
        public static bool SaveFavorites(string path, UserFavs data)
        {
            if (data == null)
            {
                Log.Report(null);
                return false;
            }
            if (StringUtil.IsNullOrEmpty(path))
            {
                return false;
            }
            try
            {
                return StorageFile.WriteJsonAt<UserFavs>(null, path, data);
            }
            catch (Exception e)
            {
                Log.LogException(e, null);
            }
            return false;
        }

        
        /// <summary>
        /// F, GetMetaData and GetLastGame are aliases that all return the entry chosen by
        /// GetCurrentGameOptions.
        /// </summary>
        public UserSingleGameOptions F() { return GetCurrentGameOptions(); }

        public UserSingleGameOptions GetMetaData() { return GetCurrentGameOptions(); }

        public UserSingleGameOptions GetLastGame() { return GetCurrentGameOptions(); }

        /// <summary>
        /// Returns the per-game entry for the game core's CurrentGameIndex, or the shared
        /// fallbackGame after logging when there is no controller, the profile is missing or not
        /// initialized, the index is outside 0 to SlotCount - 1, the code is missing or zero, or
        /// the add fails. Lookup tries the cached index, then a linear scan, then adds an entry.
        /// Example: with entries KLON, TWEN and current code TWEN, an empty cache scans to index 1
        /// and caches it, and the next call returns index 1 directly.
        /// </summary>
        public UserSingleGameOptions GetCurrentGameOptions()
        {
            if (controller == null)
            {
                Log.LogError(StringTable.MissingControllerText());
                return fallbackGame;
            }
            if (profile == null || !profile.IsInitialized)
            {
                Log.LogError(StringTable.UserNotInitializedText());
                return fallbackGame;
            }
            if (controller.GetGameCore().CurrentGameIndex < 0 || controller.GetGameCore().CurrentGameIndex >= controller.GetGameCore().SlotCount)
            {
                Log.LogError(StringTable.GameIndexOutOfRangeText() + controller.GetGameCore().CurrentGameIndex.ToString() + StringTable.Text69() + controller.GetGameCore().SlotCount.ToString() + StringTable.Text38());
                return fallbackGame;
            }
            // A list whose version does not match 7 is rebuilt from the slots before the search.
            if (!CursorTools.NearlyEqual(allGames.FileVersion, 7f))
            {
                LoadAllGames();
            }
            GameCore.GameCode? gameCode = controller.GetGameCore().GetGameCode(controller.GetGameCore().CurrentGameIndex);
            if (!gameCode.HasValue || (int)gameCode.Value == 0)
            {
                Log.LogError(StringTable.MissingGameCodeText());
                return fallbackGame;
            }
            // ToString on a nullable that has a value gives the enum name, the same text stored in
            // GameCode.
            string code2 = gameCode.ToString();
            if (cachedGameIndex >= 0 && cachedGameIndex < allGames.Games.Count && StringUtil.AreEqual(code2, allGames.Games[cachedGameIndex].GameCode))
            {
                return allGames.Games[cachedGameIndex];
            }
            for (int j = 0; j < allGames.Games.Count; j++)
            {
                if (StringUtil.AreEqual(allGames.Games[j].GameCode, code2))
                {
                    cachedGameIndex = j;
                    return allGames.Games[j];
                }
            }
            // AddGameOptions also returns true for an existing code, so the check below confirms
            // that the new entry really is last.
            if (!AddGameOptions(gameCode.Value))
            {
                Log.LogError(StringTable.AddGameFailedText());
                return fallbackGame;
            }
            if (allGames.Games.Count == 0 || !StringUtil.AreEqual(allGames.Games[allGames.Games.Count - 1].GameCode, code2))
            {
                Log.LogError(StringTable.GameNotAddedText() + gameCode.ToString());
                return fallbackGame;
            }
            cachedGameIndex = allGames.Games.Count - 1;
            return allGames.Games[allGames.Games.Count - 1];
        }
    }
}
