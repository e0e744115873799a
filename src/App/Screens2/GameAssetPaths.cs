/*
 * Gathers the asset locations the game loads: text resource names, directory roots, and file paths
 * for images, effects and sounds. The directory roots come from StringTable in two forms, either
 * prefixed with the device profile's KeyPrefix or taken as they are. File paths are compile-time
 * constants. Most start under Content/, the sound files start under the Solitaire or Cards
 * folders, and two are bare file names.
 */
using static CardsCore.Cards;
using App.Toolkit;
using Resources;

namespace App.Screens2
{
	public static class GameAssetPaths
	{
        /// <summary>
        /// These are names of text resources rather than paths. Being const, their values are
        /// copied into callers at compile time.
        /// </summary>
        public const string CardsTextsName = "CardsTexts";
        public const string CommonTextsName = "CommonTexts";
        public const string TextsName = "Texts";
        /// <summary>
        /// Each prefixed path is computed once, when the class is first initialized, by joining
        /// KeyPrefix with a StringTable directory. A KeyPrefix that changed afterwards would not be
        /// reflected here.
        /// </summary>
        public static readonly string PrefixedCommonPath = string.Concat(DeviceProfile.KeyPrefix, StringTable.CommonDir());
        public static readonly string PrefixedCardsPath = string.Concat(DeviceProfile.KeyPrefix, StringTable.CardsDir());
        public static readonly string PrefixedMiscPath = string.Concat(DeviceProfile.KeyPrefix, StringTable.MiscDir());
        public static readonly string PrefixedSoundsPath = string.Concat(DeviceProfile.KeyPrefix, StringTable.SoundsDir());
        /// <summary>
        /// The base paths hold the StringTable directories with no prefix. There is a textures base
        /// but no prefixed textures counterpart.
        /// </summary>
        public static readonly string BaseCommonPath = StringTable.BaseCommonDir();
        public static readonly string BaseCardsPath = StringTable.BaseCardsDir();
        public static readonly string BaseMiscPath = StringTable.BaseMiscDir();
        public static readonly string BaseSoundsPath = StringTable.BaseSoundsDir();
        public static readonly string BaseTexturesPath = StringTable.BaseTexturesDir();

        /// <summary>
        /// Bare file names with no folder, unlike the other paths here.
        /// </summary>
        public const string BackBlueImagePath = "Back Blue.jpg";
		public const string CardShadowPath = "CardShadow.tga";

        public const string NormalEffectPath = "Content/Solitaire/Misc/NormalEffect.xnb";
        public const string NewTtxPath = "Content/Common/Misc/New.ttx";
        public const string MiscPngPath = "Content/Common/Misc/Misc.png";
        public const string MEMiscPngPath = "Content/Common/Misc/ME_Misc.png";

        public const string WinImagePath = "Content/Solitaire/Misc/Win.jpg";
        public const string ScoreBgPath = "Content/Solitaire/Misc/ScoreBg.jpg";
        public const string MainSolTextPath = "Content/Solitaire/MainSolText.png";
        public const string TutorialsPath = "Content/Solitaire/Misc/Tutorials.png";

        public const string MenuBarNormalPath = "Content/Solitaire/Menus/MenuBar2_N.jpg";
        public const string MenuBarTexture1Path = "Content/Solitaire/Menus/MenuBar2_T1.jpg";
        public const string MenuBarTexture2Path = "Content/Solitaire/Menus/MenuBar2_T2.jpg";
        public const string HighlightPath = "Content/Solitaire/Menus/Highlight.png";
        public const string HighlightHdPath = "Content/Solitaire/Menus/Highlight_HD.png";

        /// <summary>
        /// Sound paths leave out the Content folder that the image and effect paths start with.
        /// </summary>
        public const string GameOverRedSoundPath = "Solitaire/Sounds/GameOverRed.ogg";
        public const string ChalWinningSoundPath = "Solitaire/Sounds/ChalWinning.wav";
        public const string ChalLosingSoundPath = "Solitaire/Sounds/ChalLosing.wav";

        /// <summary>
        /// Card sounds come in five numbered variants each for deal, drop, pickup and turn.
        /// Foundation and ControllerMove have a single file each.
        /// </summary>
        public const string Deal01SoundPath = "Cards/Sounds/Deal01.wav";
        public const string Deal02SoundPath = "Cards/Sounds/Deal02.wav";
        public const string Deal03SoundPath = "Cards/Sounds/Deal03.wav";
        public const string Deal04SoundPath = "Cards/Sounds/Deal04.wav";
        public const string Deal05SoundPath = "Cards/Sounds/Deal05.wav";

        public const string CardDrop1SoundPath = "Cards/Sounds/CardDrop1.wav";
        public const string CardDrop2SoundPath = "Cards/Sounds/CardDrop2.wav";
        public const string CardDrop3SoundPath = "Cards/Sounds/CardDrop3.wav";
        public const string CardDrop4SoundPath = "Cards/Sounds/CardDrop4.wav";
        public const string CardDrop5SoundPath = "Cards/Sounds/CardDrop5.wav";

        public const string CardPickup1SoundPath = "Cards/Sounds/CardPickup1.wav";
        public const string CardPickup2SoundPath = "Cards/Sounds/CardPickup2.wav";
        public const string CardPickup3SoundPath = "Cards/Sounds/CardPickup3.wav";
        public const string CardPickup4SoundPath = "Cards/Sounds/CardPickup4.wav";
        public const string CardPickup5SoundPath = "Cards/Sounds/CardPickup5.wav";

        public const string CardTurn1SoundPath = "Cards/Sounds/CardTurn1.wav";
        public const string CardTurn2SoundPath = "Cards/Sounds/CardTurn2.wav";
        public const string CardTurn3SoundPath = "Cards/Sounds/CardTurn3.wav";
        public const string CardTurn4SoundPath = "Cards/Sounds/CardTurn4.wav";
        public const string CardTurn5SoundPath = "Cards/Sounds/CardTurn5.wav";

        public const string FoundationSoundPath = "Cards/Sounds/Foundation.wav";
        public const string ControllerMoveSoundPath = "Cards/Sounds/ControllerMove.wav";
    }
}
