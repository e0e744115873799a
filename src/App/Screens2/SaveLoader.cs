/*
 * Converts a legacy binary save file into a new user profile with its settings, favourites and
 * saved game. LoadGame checks that the old file exists and the new profile does not, that the file
 * length equals expectedSize from BinaryHelper.B(save) plus 16 bytes, and that version, flags,
 * slot count and a stored numeric identifier lie in range; it then creates and saves a UserProfile
 * before writing converted options and handling the side files. The private structs fix the byte
 * layout with sequential order, Pack = 1 and ByValArray sizes, so fields LoadGame never reads
 * still set the offsets of those it does. An exception during the options conversion is logged and
 * does not stop the rest of the migration.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using Solitaire.Core;

using Engine;
using Core;
using App.Toolkit;
using App.Sessions;


namespace App.Screens2
{
    public static class SaveLoader
    {
        /// <summary>
        /// Passed with save.Version to CursorTools.A; a save that fails that check is rejected
        /// before any other field is validated.
        /// </summary>
        private const float LegacySaveVersion = 4.3f;


        /// <summary>
        /// Returns false without writing anything on every check that fails before SaveProfile;
        /// after that point the new profile exists even if later steps come to nothing.
        /// </summary>
        public static bool LoadGame(Core.DeviceProfile device, ScreenController screens, ProfileStorage profiles, CryptoStore store, string oldSavePath, string newProfilePath)
        {
            if (!StorageFile.FileExists(oldSavePath, true))
            {
                return false;
            }
            // An existing target profile is never overwritten; the method stops here instead.
            if (StorageFile.FileExists(newProfilePath, false))
            {
                Log.e(Resources.StringTable.aos() + newProfilePath);
                return false;
            }

            SaveFileRaw save = new SaveFileRaw();
            // expectedSize comes from BinaryHelper.B applied to the freshly constructed struct,
            // before any file data is read.
            long expectedSize = BinaryHelper.B(save);

            long? fileSize = StorageFile.GetFileSize(oldSavePath, true);
            if (!fileSize.HasValue)
            {
                Log.e(Resources.StringTable.aoT());
                return false;
            }
            // The file must be exactly 16 bytes longer than expectedSize: a value of 9000 requires
            // a 9016-byte file. The mismatch branch only reports BinaryHelper.B values for the
            // whole struct and each nested struct, then returns false.
            if (fileSize.Value != expectedSize + 16)
            {
                Log.B(Resources.StringTable.aot() + BinaryHelper.B(save).ToString());
                Log.B(Resources.StringTable.aoU() + BinaryHelper.B(new UserOptionsRaw()).ToString());
                Log.B(Resources.StringTable.aou() + BinaryHelper.B(new CardBacksRaw()).ToString());
                Log.B(Resources.StringTable.aoV() + BinaryHelper.B(new DeckSlotsRaw()).ToString());
                Log.B(Resources.StringTable.aov() + BinaryHelper.B(new LightOptionsRaw()).ToString());
                Log.B(Resources.StringTable.aoW() + BinaryHelper.B(new SetsOptionsRaw()).ToString());
                Log.B(Resources.StringTable.aow() + BinaryHelper.B(new MiscOptionsRaw()).ToString());
                Log.B(Resources.StringTable.aoX() + BinaryHelper.B(new PrintCardsRaw()).ToString());
                Log.B(Resources.StringTable.aow() + BinaryHelper.B(new MenuOptionsRaw()).ToString());
                Log.B(Resources.StringTable.aou() + BinaryHelper.B(new BlobRaw()).ToString());

                Log.e(Resources.StringTable.aox() + fileSize.Value.ToString() + Resources.StringTable.Text57() + expectedSize.ToString() + Resources.StringTable.xv() + 16.ToString());
                return false;
            }


            // The store is checked only after the size test, so a wrong-sized file is rejected
            // even without one.
            if (store == null)
            {
                Log.e(Resources.StringTable.rz());
                return false;
            }
            // LoadStruct fills save in place through ref; every later read comes from this struct.
            if (!store.LoadStruct<SaveFileRaw>(oldSavePath, ref save))
            {
                return false;
            }


            // Checks...
            if (!CursorTools.A(save.Version, LegacySaveVersion))
            {
                Log.e(Resources.StringTable.aoY() + save.Version.ToString() + Resources.StringTable.Text34());
                return false;
            }
            // Flags is unsigned, so the first test only rejects zero. Version must lie in [2, 7),
            // so 7.0 is refused. SlotCount must lie in 0..12 to match the twelve DeckSlot fields;
            // 13 fails.
            if (save.Flags <= 0 ||
                save.Version < 2 || save.Version >= 7 ||
                save.Options.ClickedDlcButton < 0 ||
                save.Options.DeckSlots.SlotCount < 0 || save.Options.DeckSlots.SlotCount > 12)
            {
                Log.e(Resources.StringTable.aoy());
                return false;
            }


            // ReservedBlock10 holds decimal text for a numeric identifier; if StringUtil.A flags
            // it the method returns false without logging.
            string identStr = BinaryHelper.B(save.Options.ReservedBlock10);
            if (StringUtil.A(identStr))
            {
                return false;
            }
            int userId;
            // Invariant culture with NumberStyles.Integer accepts surrounding whitespace and a
            // leading sign but no group separators or decimals, so "4310" parses and "4,310" does
            // not.
            if (!int.TryParse(identStr, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out userId))
            {
                Log.e(Resources.StringTable.aoZ() + identStr);
                return false;
            }
            // Accepted range is 2000 to 6999; the value later becomes GameVersion by dividing by
            // 1000, e.g. 4310 gives 4.31.
            if (userId < 2000 || userId >= 7000)
            {
                Log.e(Resources.StringTable.aoz() + userId.ToString());
                return false;
            }
            // The user name comes from the fixed 34-byte NameBytes; a value flagged by
            // StringUtil.A ends the load without logging.
            string userName = BinaryHelper.B(save.NameBytes);
            if (StringUtil.A(userName))
            {
                return false;
            }

            // Only a null result stops here; any other value reaches the decoding step.
            string encodedEmail = BinaryHelper.B(save.PathBytes);
            if (encodedEmail == null)
            {
                return false;
            }

            string decodedEmail = null;
            // Decoding runs only when StringUtil.a holds for the text and screens.Background
            // exists; otherwise decodedEmail stays null and the profile is created without it. A
            // decoded value flagged by StringUtil.A aborts the load.
            if (StringUtil.a(encodedEmail) && screens != null && screens.Background != null)
            {
                decodedEmail = screens.Background.A(encodedEmail);
                if (StringUtil.A(decodedEmail))
                {
                    return false;
                }
            }

            // Rebuilds a 32-bit value from UserIdBytes in big-endian order: bytes 0, 0, 1, 2 give
            // 256 + 2 = 258.
            uint storedUserId = (((uint)save.Options.UserIdBytes[0]) << 24) +
                (((uint)save.Options.UserIdBytes[1]) << 16) +
                (((uint)save.Options.UserIdBytes[2]) << 8) +
                save.Options.UserIdBytes[3];

            UserOptionsStore.UserExtraData extraData = new UserOptionsStore.UserExtraData();
            // The profile receives a fresh UserExtraData and decodedEmail, which may be null.
            UserProfile user = new UserProfile(device, screens, null, userName, null, decodedEmail, storedUserId, extraData);
            user.FileVersion = save.Version;
            user.GameVersion = userId / 1000f;
            // TrySetLargeUserId receives the raw Flags; a refusal stops the load before anything
            // is saved.
            if (!user.TrySetLargeUserId(save.Flags))
            {
                return false;
            }
            // From here on the profile is on disk; later failures do not remove it.
            if (!profiles.SaveProfile(user, false, true))
            {
                return false;
            }

            // userData is the base passed to GetProfilePath for both the settings file and the
            // copied saved game; favourites go under newProfilePath instead.
            string userData = PathUtil.D(oldSavePath);

            try
            {
                // A ref local aliases save.Options inside save rather than copying the large
                // nested struct.
                ref UserOptionsRaw raw = ref save.Options;

                UserOptionsStore.SolUserOptions options = new UserOptionsStore.SolUserOptions();

                // Converted data is tagged with FileVersion 7, the same value used for favourites
                // below.
                options.FileVersion = 7f;

                options.ModulesOptions = new ScreenController.Options();
                // Enum settings such as DateFormat here and ScoresWhich below are cast straight
                // from their sbytes with no range check.
                options.ModulesOptions.DateFormat = (ScreenController.DateFormat)raw.DateFormat;
                options.ModulesOptions.OptionsSubScreenId = InputEvent.TA;

                options.CameraOptionsStore = new CameraController.CameraOptions();
                // Camera selection reuses DeckSlots.SlotCount, already limited to 0..12 above.
                options.CameraOptionsStore.Current = (short)raw.DeckSlots.SlotCount;

                options.LightOptions = new LightPresets.Options();
                options.LightOptions.ColourSet = (LightPresets.ColourSet)raw.LightOptions.ColourSet;
                options.LightOptions.MainColour = new Engine.ColourRGB(raw.LightOptions.MainColour.Red, raw.LightOptions.MainColour.Green, raw.LightOptions.MainColour.Blue);
                // LightSystem 1 maps to 1 and every other value, including negatives, maps to 0.
                options.LightOptions.System = (LightPresets.System)(raw.LightOptions.LightSystem == 1 ? 1 : 0);
                options.LightOptions.DirectionalAmbientLevel = raw.LightOptions.DirectionalAmbientLevel;

                options.SetsOptionsStore = new PersistenceStore.SetsOptions();
                options.SetsOptionsStore.Setup = true;
                options.SetsOptionsStore.CurSetDesktop = raw.SetsOptions.CurSetDesktop;
                options.SetsOptionsStore.WhichDesktop = raw.SetsOptions.WhichDesktop;
                options.SetsOptionsStore.WhichMobile = raw.SetsOptions.WhichMobile;
                options.SetsOptionsStore.CurSetPhone = raw.SetsOptions.CurSetPhone;
                options.SetsOptionsStore.CurSetTablet = raw.SetsOptions.CurSetTablet;
                // Saved flags are sbytes and are converted with > 0 throughout, so 0 and any
                // negative value such as -1 both read as false.
                options.SetsOptionsStore.UsingCustomPhoto = raw.UsingCustomPhoto > 0;
                options.SetsOptionsStore.ImageSearchPath = BinaryHelper.B(raw.MiscOptions.ImageSearchPath);

                options.DeckOptionsStore = new DeckManager.DecksOptions((CardsCore.Cards)null, false);
                options.DeckOptionsStore.LockFourCols = raw.DeckBacks.LockFourCols > 0;

                // Only the first ten card back buffers are copied; the six spare buffers and
                // CardBackCount are not carried over.
                options.DeckOptionsStore.UserCardBacksDesktop =
                    new string[] {
                        raw.DeckBacks.CardBack01.GetText(),
                        raw.DeckBacks.CardBack02.GetText(),
                        raw.DeckBacks.CardBack03.GetText(),
                        raw.DeckBacks.CardBack04.GetText(),
                        raw.DeckBacks.CardBack05.GetText(),
                        raw.DeckBacks.CardBack06.GetText(),
                        raw.DeckBacks.CardBack07.GetText(),
                        raw.DeckBacks.CardBack08.GetText(),
                        raw.DeckBacks.CardBack09.GetText(),
                        raw.DeckBacks.CardBack10.GetText()
                    };

                // The current deck name comes from the string table, not from the save, and the
                // current back index is taken from PosY.
                options.DeckOptionsStore.CurDeckNameDesktop = Resources.StringTable.kd();
                options.DeckOptionsStore.CurBackDesktop = raw.DeckBacks.PosY;

                options.DeckOptionsStore.PublishName = BinaryHelper.B(raw.ImageBlobs.ShortBlob);
                options.DeckOptionsStore.PrintCardsBlurCards = raw.PrintCards.PrintCardsBlurCards > 0;
                options.DeckOptionsStore.PrintCardsCardsShape = raw.PrintCards.PrintCardsCardsShape;
                options.DeckOptionsStore.PrintCardsImagesSize = raw.PrintCards.PrintCardsImagesSize;

                options.Misc = new UserOptionsStore.MiscOptions();
                options.Misc.Language = BinaryHelper.B(raw.MiscOptions.Language);
                options.Misc.CardAlign = raw.MiscOptions.CardAlign;
                options.Misc.CardSpacing = raw.MiscOptions.CardSpacing;
                options.Misc.ShowDeckNumCards = raw.MiscOptions.ShowDeckNumCards > 0;
                options.Misc.UndoLevel = raw.MiscOptions.UndoLevel;
                options.Misc.FoundationEffects = raw.MiscOptions.FoundationEffects;
                options.Misc.SwapMouseButtons = raw.MiscOptions.SwapMouseButtons > 0;
                options.Misc.Power = raw.MiscOptions.Power;
                options.Misc.ShowScore = raw.MiscOptions.ShowScore > 0;
                options.Misc.ShowTime = raw.MiscOptions.ShowTime > 0;
                options.Misc.ShowTimeFormat = raw.MiscOptions.ShowTimeFormat;
                options.Misc.ShowClock = raw.MiscOptions.ShowClock > 0;
                options.Misc.HideMenuButton = raw.MiscOptions.HideMenuButton > 0;
                options.Misc.ScoreTimeBlend = raw.MiscOptions.ScoreTimeBlend;
                options.Misc.GameOverWhatToDo = raw.MiscOptions.GameOverWhatToDo;
                options.Misc.GameOverMoveCards = raw.MiscOptions.GameOverMoveCards > 0;
                options.Misc.GameOverShowText = raw.MiscOptions.GameOverShowText;
                options.Misc.BatteryShowType = raw.MiscOptions.BatteryShowType;
                options.Misc.BatteryPos = raw.MiscOptions.BatteryPos;
                options.Misc.BatteryThrobPerc = raw.MiscOptions.BatteryThrobPercent;
                options.Misc.BatteryTrans = raw.MiscOptions.BatteryTrans;
                options.Misc.PowerType = raw.MiscOptions.PowerType;
                options.Misc.ShowPlayableMoves = raw.MiscOptions.ShowPlayableMoves > 0;
                options.Misc.ShowUndoPopup = raw.MiscOptions.ShowUndoPopup > 0;
                options.Misc.ShowFourColsDeckPopup = raw.MiscOptions.ShowFourColsDeckPopup > 0;
                // GameAdNum is the only int in MiscOptionsRaw carried over; WindowWidth and
                // WindowHeight are not.
                options.Misc.GameAdNum = new Engine.IntHolder(raw.MiscOptions.GameAdNum);
                options.Misc.HideMenuMobile = raw.HideMenuMobile;
                options.Misc.HideStatsbarMobile = raw.HideStatsbarMobile > 0;
                options.Misc.HideTypeMobile = raw.HideTypeMobile;
                options.Misc.MenuSizeMobile = raw.MenuSizeMobile;
                options.Misc.OverallBrightnessMobile = raw.OverallBrightnessMobile;
                options.Misc.ShowBatteryMobile = raw.ShowBatteryMobile > 0;
                options.Misc.CardsBrightnessMobile = raw.CardsBrightnessMobile;
                options.Misc.BgBrightnessMobile = raw.BgBrightnessMobile;
                // Rotation is set to a fixed default rather than read from the save.
                options.Misc.RotationSettingMobile = GameSettings.DefaultRotation.aQX;
                options.Misc.CursorSpeed = raw.CursorSpeed;

                options.Scores = new UserOptionsStore.ScoresOptions();
                options.Scores.Which = (UserOptionsStore.ScoresWhich)raw.ScoresWhich;
                options.Scores.Range = (ScoreCache.Range)raw.ScoresRange;
                options.Scores.UpdateAutomatically = raw.UpdateAutomatically > 0;
                options.Scores.AskedForAutoUpdate = raw.AskedForAutoUpdate > 0;
                options.Scores.Friends = raw.ScoresFriends > 0;

                options.Menus = new UserOptionsStore.MenuOptions();
                options.Menus.McType = raw.MenuOptions.McType;
                options.Menus.OcType = raw.MenuOptions.OcType;
                options.Menus.ScPieSet = raw.MenuOptions.ScPieSet;
                options.Menus.ScGraphSet = raw.MenuOptions.ScGraphSet;
                options.Menus.ScGraphType = raw.MenuOptions.ScGraphType;
                // EndGameState comes from SaveFileRaw itself, not from the options block.
                options.Menus.EndGameState = (GameController.GameState)save.EndGameState;
                // EndGameScreenId is a signed int cast to uint, so a stored -1 becomes 4294967295.
                options.Menus.EndGameScreen = new InputEvent((uint)save.EndGameScreenId);

                options.Sounds = new UserOptionsStore.SoundOptions();
                options.Sounds.CardSoundsOn = raw.MiscOptions.CardSoundsOn > 0;
                options.Sounds.CardSoundsVol = raw.MiscOptions.CardSoundsVolume;
                // Controller sounds copy the card sound switch and volume, so both start out
                // identical.
                options.Sounds.ControllerSoundsOn = raw.MiscOptions.CardSoundsOn > 0;
                options.Sounds.ControllerSoundsVol = raw.MiscOptions.CardSoundsVolume;
                options.Sounds.GameMusicOn = raw.GameMusicOn > 0;
                options.Sounds.GameMusicVol100 = raw.GameMusicVol100;

                // The three OCM bytes are copied as unsigned values, unlike most neighbouring
                // sbyte settings.
                options.OcmLastMonth = raw.OcmLastMonth;
                options.OcmLastYear1 = raw.OcmLastYear1;
                options.OcmLastYear2 = raw.OcmLastYear2;
                options.PromptedToReviewApp = raw.PromptedToReviewApp > 0;

                options.CurrentTipNum = raw.CurrentTipNum;
                options.MainMenuTabPos = raw.MainMenuTabPos;

                options.ClickedFriendsButton = raw.ClickedFriendsButton;
                options.ClickedVideoButton = raw.ClickedVideoButton;
                options.ClickedTipsButton = raw.ClickedTipsButton;
                options.ClickedGamesButton = raw.ClickedGamesButton;
                options.VideosType = raw.VideosType;
                options.VideosViewedUpgradeVideo = raw.VideosViewedUpgradeVideo > 0;
                options.UpgradesLastPackSelected = raw.UpgradesLastPackSelected;
                options.GameSpeed = raw.GameSpeed;
                options.ClickedDlcButton = raw.ClickedDlcButton;
                // Settings are written under userData with the key text for SaveFileKind.Settings.
                UserOptionsStore.SaveUserOptions(profiles.GetProfilePath(userData, UserOptionsStore.GetFileKeyText(UserOptionsStore.SaveFileKind.Settings), false, false), options);
            }
            catch (Exception ex)
            {
                // Any exception during conversion or saving is logged and swallowed, so favourites
                // and the saved game are still migrated and the method can still return true.
                Log.d(Resources.StringTable.aPA());
                Log.A(ex, null);
            }

            // The favourites file sits beside the old save: PathUtil.a of the old path plus a
            // table suffix.
            string favFile = PathUtil.a(oldSavePath, false) + Resources.StringTable.aPa();
            if (StorageFile.FileExists(favFile, false))
            {
                FavouritesRaw favourites = new FavouritesRaw();
                // When OverwriteStruct fails the count is forced to 0, so no codes are read and no
                // favourites file is written.
                if (!StorageFile.OverwriteStruct(favFile, ref favourites))
                {
                    favourites.FavouriteCount = 0;
                }
                if (favourites.FavouriteCount > 0)
                {
                    UserOptionsStore.UserFavs favs =
                        new UserOptionsStore.UserFavs
                        {
                            FileVersion = 7f,
                            GameCodes = new List<string>()
                        };

                    // Each code occupies 5 bytes at index * 5 in a 1000-byte array, so at most 200
                    // fit; for a larger count Array.Copy throws from entry 200 on, and each such
                    // throw is logged and that entry skipped.
                    for (int index = 0; index < favourites.FavouriteCount; index++)
                    {
                        try
                        {
                            byte[] codeBytes = new byte[5];
                            Array.Copy(favourites.FavouriteBytes, index * 5, codeBytes, 0, 5);

                            string gameCode = BinaryHelper.A(codeBytes, true);

                            favs.GameCodes.Add(gameCode);
                        }
                        catch (Exception err)
                        {
                            Log.A(err, null);
                        }
                    }

                    // Favourites are written beside newProfilePath with the Favorites key text
                    // whenever the count is positive, even if every entry failed and the list is
                    // empty.
                    UserOptionsStore.SaveFavorites(PathUtil.a(newProfilePath, false) + UserOptionsStore.GetFileKeyText(UserOptionsStore.SaveFileKind.Favorites), favs);
                }
            }

            // An existing saved game is copied as is into the profile under a table-given name; a
            // missing file is skipped without logging.
            string savedGameFile = PathUtil.a(oldSavePath, false) + Resources.StringTable.aPB();
            if (StorageFile.FileExists(savedGameFile, false))
            {
                string target = profiles.GetProfilePath(userData, Resources.StringTable.aOI(), false, false);
                StorageFile.CopyFile(savedGameFile, target, false);
            }

            return true;
        }


        // A fixed size text field.
        [StructLayoutAttribute(LayoutKind.Sequential, Pack = 1)]
        private struct NameBuffer
        {
            /// <summary>
            /// Exactly 512 bytes of text in the file; GetText passes those bytes to BinaryHelper.B.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
            public byte[] TextBytes;
            public string GetText()
            {
                return BinaryHelper.B(TextBytes);
            }
        }

        /// <summary>
        /// With Pack = 1 the int and float fields follow the sbytes with no padding, so each
        /// field's width and order fixes the offset of ImageSearchPath, GameAdNum and the flags
        /// after them. Many fields here are never read by LoadGame but must stay to keep those
        /// offsets.
        /// </summary>
        [StructLayoutAttribute(LayoutKind.Sequential, Pack = 1)]
        private struct MiscOptionsRaw
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
            public byte[] Language;
            public sbyte HintsOn;
            public sbyte AutoFlip;
            public sbyte AnimationSpeed;
            public sbyte DragMode;
            public int WindowWidth;
            public int WindowHeight;
            public sbyte TipsOn;
            public sbyte CardAlign;
            public sbyte CardSpacing;
            public sbyte ShowDeckNumCards;
            public sbyte CardSoundsOn;
            public sbyte ShowStatsBar;
            public sbyte ConfirmQuit;
            public sbyte ShowCardBacks;
            public float CardSoundsVolume;
            public sbyte HighlightMoves;
            public sbyte AutoComplete;
            public sbyte ShowHints;
            public sbyte ShowGridLines;
            public float ZoomLevel;
            public sbyte UndoLevel;
            public sbyte FoundationEffects;
            public sbyte SwapMouseButtons;
            public sbyte Power;
            public sbyte ShowScore;
            public sbyte ShowTime;
            public sbyte ShowTimeFormat;
            public sbyte ShowClock;
            public sbyte HideMenuButton;
            public sbyte ShowMenuBar;
            public sbyte AnimateDeal;
            public sbyte SoundOn;
            public float ScoreTimeBlend;
            public sbyte GameOverWhatToDo;
            public sbyte GameOverMoveCards;
            public sbyte GameOverShowText;
            public sbyte ShowTimer;
            public sbyte BatteryShowType;
            public sbyte BatteryPos;
            public sbyte BatteryThrobPercent;
            public sbyte BatteryTrans;
            public byte PowerType;
            public sbyte LeftHanded;
            public sbyte ShowLeaderboard;
            public sbyte ShowPlayableMoves;
            public sbyte ShowUndoPopup;
            public sbyte ShowFourColsDeckPopup;

            // Save the output directory too:
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
            public byte[] ImageSearchPath;

            public int GameAdNum;
            public sbyte AutoSave;
            public sbyte NightMode;
            public sbyte ShowWelcome;
            public sbyte TrackStats;
            public sbyte ShowCounter;
            public sbyte ScreenshotOn;
        }

        /// <summary>
        /// Seven one-byte fields; only the first five are copied into MenuOptions.
        /// </summary>
        [StructLayoutAttribute(LayoutKind.Sequential, Pack = 1)]
        private struct MenuOptionsRaw
        {
            public sbyte McType;
            public sbyte OcType;
            public sbyte ScPieSet;
            public sbyte ScGraphSet;
            public sbyte ScGraphType;
            public sbyte ScoreBoardMode;
            public sbyte ScoreBoardLayout;
        }

        /// <summary>
        /// Four shorts, one flag byte, sixteen 512-byte name buffers and a count: 8 + 1 + 8192 + 1
        /// = 8202 bytes.
        /// </summary>
        [StructLayoutAttribute(LayoutKind.Sequential, Pack = 1)]
        private struct CardBacksRaw
        {
            public short PosX;
            public short PosY;
            public short SizeX;
            public short SizeY;
            public sbyte LockFourCols;
            public NameBuffer CardBack01;
            public NameBuffer CardBack02;
            public NameBuffer CardBack03;
            public NameBuffer CardBack04;
            public NameBuffer CardBack05;
            public NameBuffer CardBack06;
            public NameBuffer CardBack07;
            public NameBuffer CardBack08;
            public NameBuffer CardBack09;
            public NameBuffer CardBack10;
            public NameBuffer SpareCardBack01;
            public NameBuffer SpareCardBack02;
            public NameBuffer SpareCardBack03;
            public NameBuffer SpareCardBack04;
            public NameBuffer SpareCardBack05;
            public NameBuffer SpareCardBack06;
            public sbyte CardBackCount;
        }

        /// <summary>
        /// Twelve 32-byte LightingRaw blocks plus the int count: 12 × 32 + 4 = 388 bytes; the 12
        /// matches the upper limit LoadGame accepts for SlotCount.
        /// </summary>
        [StructLayoutAttribute(LayoutKind.Sequential, Pack = 1)]
        private struct DeckSlotsRaw
        {
            public LightingRaw DeckSlot01;
            public LightingRaw DeckSlot02;
            public LightingRaw DeckSlot03;
            public LightingRaw DeckSlot04;
            public LightingRaw DeckSlot05;
            public LightingRaw DeckSlot06;
            public LightingRaw DeckSlot07;
            public LightingRaw DeckSlot08;
            public LightingRaw DeckSlot09;
            public LightingRaw DeckSlot10;
            public LightingRaw DeckSlot11;
            public LightingRaw DeckSlot12;
            public int SlotCount;
        }

        /// <summary>
        /// 4 + 4 + 12 + 4 + 4 = 28 bytes; MainColour is a 12-byte ColourRGBRaw read as three
        /// floats.
        /// </summary>
        [StructLayoutAttribute(LayoutKind.Sequential, Pack = 1)]
        private struct LightOptionsRaw
        {
            public float DirectionalAmbientLevel;
            public sbyte LightSystem;
            public sbyte ColourSet;
            public sbyte ShadowsOn;
            public sbyte ShadowQuality;
            public ColourRGBRaw MainColour;
            public sbyte ShadowSoftness;
            public sbyte Brightness;
            public sbyte Contrast;
            public sbyte Saturation;
            public float Gamma;
        }

        /// <summary>
        /// Three one-byte print settings; BlurCards is read as a flag, the other two are copied as
        /// numbers.
        /// </summary>
        [StructLayoutAttribute(LayoutKind.Sequential, Pack = 1)]
        private struct PrintCardsRaw
        {
            public sbyte PrintCardsImagesSize;
            public sbyte PrintCardsCardsShape;
            public sbyte PrintCardsBlurCards;
        }

        /// <summary>
        /// Layout of the options block nested in SaveFileRaw. Besides settings it carries the
        /// decimal identifier text in ReservedBlock10 and the four big-endian bytes in UserIdBytes;
        /// the other reserved arrays are never read but count toward later offsets and the total
        /// size checked in LoadGame.
        /// </summary>
        [StructLayoutAttribute(LayoutKind.Sequential, Pack = 1)]
        private struct UserOptionsRaw
        {
            public CardBacksRaw DeckBacks;
            public sbyte ShowHelpPopup;
            public sbyte ShowTutorial;
            public DeckSlotsRaw DeckSlots;
            public LightOptionsRaw LightOptions;
            public SetsOptionsRaw SetsOptions;
            public sbyte AnimationsOn;
            public sbyte ShowGuides;
            public sbyte ShowShadows;
            public MiscOptionsRaw MiscOptions;
            public PrintCardsRaw PrintCards;
            public MenuOptionsRaw MenuOptions;
            public BlobRaw ImageBlobs;
            public byte RandomSeed;
            public sbyte SoundLevel;
            public byte OcmLastMonth;
            public byte OcmLastYear1;
            public byte OcmLastYear2;
            public sbyte OcmShowCount;
            public sbyte PromptedToReviewApp;
            public sbyte UsingCustomPhoto;
            public sbyte CurrentTipNum;
            public sbyte MainMenuTabPos;
            public sbyte LastTipShown;
            public sbyte ScoresWhich;
            public sbyte ScoresRange;
            public sbyte UpdateAutomatically;
            public sbyte GameMusicOn;
            public byte GameMusicVol100;
            public sbyte ClickedFriendsButton;
            public sbyte ScoresFriends;
            public sbyte DateFormat;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public byte[] ReservedBytes;
            public sbyte VideosType;
            public sbyte ClickedVideoButton;
            public sbyte ClickedTipsButton;
            public sbyte ClickedGamesButton;
            public sbyte VideosViewedUpgradeVideo;
            public sbyte AskedForAutoUpdate;
            public sbyte UpgradesLastPackSelected;
            public sbyte CursorSpeed;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public byte[] ReservedBlock10;
            public sbyte ShowIntro;
            public sbyte GameSpeed;
            public sbyte ShowBatteryMobile;
            public sbyte ShowCardCounts;
            public sbyte ShowHintsMobile;
            public sbyte SwipeMode;
            public sbyte HideMenuMobile;
            public sbyte HideStatsbarMobile;
            public sbyte HideTypeMobile;
            public sbyte MenuSizeMobile;
            public sbyte OverallBrightnessMobile;
            public sbyte ShowSplash;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public byte[] ReservedBlock5;
            public sbyte ShowCredits;
            public sbyte ShowRules;
            public sbyte ShowIntroMobile;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public byte[] UserIdBytes;
            public sbyte ClickedDlcButton;
            public sbyte CardsBrightnessMobile;
            public sbyte BgBrightnessMobile;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 34)]
            public byte[] ReservedBlock34;
        }

        // List of favourite game codes, 5 bytes each.
        [StructLayoutAttribute(LayoutKind.Sequential, Pack = 1)]
        private struct FavouritesRaw
        {
            /// <summary>
            /// A zero or negative count means no favourites; a count above 200 exceeds the
            /// 1000-byte array.
            /// </summary>
            public int FavouriteCount;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1000)]
            public byte[] FavouriteBytes;
        }

        /// <summary>
        /// Six bytes with Pack = 1: two sbytes followed by a uint, no padding.
        /// </summary>
        [StructLayoutAttribute(LayoutKind.Sequential, Pack = 1)]
        private struct RecordHeader
        {
            public sbyte HeaderMajor;
            public sbyte HeaderMinor;
            public uint HeaderFlags;
        }

        /// <summary>
        /// Eight floats, 32 bytes per slot.
        /// </summary>
        [StructLayoutAttribute(LayoutKind.Sequential, Pack = 1)]
        private struct LightingRaw
        {
            public float ShadowBias;
            public float ShadowRange;
            public float LightX;
            public float LightY;
            public float LightZ;
            public float SpecularLevel;
            public float SpecularPower;
            public float RimLevel;
        }

        /// <summary>
        /// Three floats, 12 bytes, copied one for one into Engine.ColourRGB.
        /// </summary>
        [StructLayoutAttribute(LayoutKind.Sequential, Pack = 1)]
        private struct ColourRGBRaw
        {
            public float Red;
            public float Green;
            public float Blue;
        }

        /// <summary>
        /// Five one-byte set selections; the field order here differs from the assignment order in
        /// LoadGame, which goes by name.
        /// </summary>
        [StructLayoutAttribute(LayoutKind.Sequential, Pack = 1)]
        private struct SetsOptionsRaw
        {
            public sbyte CurSetDesktop;
            public sbyte WhichDesktop;
            public sbyte CurSetPhone;
            public sbyte CurSetTablet;
            public sbyte WhichMobile;
        }

        /// <summary>
        /// 512 + 512 + 66 + 82 + 130 = 1302 bytes; only ShortBlob is read, as the deck PublishName.
        /// </summary>
        [StructLayoutAttribute(LayoutKind.Sequential, Pack = 1)]
        private struct BlobRaw
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
            public byte[] PrimaryBlob;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
            public byte[] SecondaryBlob;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 66)]
            public byte[] ShortBlob;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 82)]
            public byte[] MediumBlob;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 130)]
            public byte[] LongBlob;
        }

        // The whole save file.
        [StructLayoutAttribute(LayoutKind.Sequential, Pack = 1)]
        private struct SaveFileRaw
        {
            /// <summary>
            /// Version is a float checked against LegacySaveVersion and the [2, 7) range; Flags
            /// must be nonzero; EndGameState and EndGameScreenId at the end are restored into
            /// MenuOptions.
            /// </summary>
            public float Version;
            public uint Flags;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 34)]
            public byte[] NameBytes;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 66)]
            public byte[] PathBytes;
            public UserOptionsRaw Options;
            public sbyte EndGameState;
            public sbyte ExtraFlagA;
            public sbyte ExtraFlagB;
            public sbyte ExtraFlagC;
            public int EndGameScreenId;
        }
    }
}
