/*
 * Declares the state of a card object: numeric state and slot constants, deck asset names, layout
 * ratios, and many internal fields for position, scale, visibility, animation and loading. The
 * methods here only hand out or replace stored values. GetFrame and GetPosition return fields as
 * they stand, and SetBonus and SetWager install the two handlers kept in LoadFilter and Filter. No
 * call order is enforced, and both handler fields keep their default value until a setter runs.
 */
using Core;
using Engine;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System.Collections.Generic;

using CardFilter = CardsCore.Cards.DropCardHandler;
using CardLoadFilter = CardsCore.Cards.AllowCardHandler;

namespace CardsCore
{
    public partial class Cards
    {
        public const int BaseSlotCount = 4;
        public const int MaxCards = 100;
        /// <summary>
        /// CardList starts as an empty list, so decks can be added without a null check unless this
        /// public field is replaced.
        /// </summary>
        public System.Collections.Generic.List<CardDeck> CardList = new System.Collections.Generic.List<CardDeck>();
        public const int TotalCards = 56;
        /// <summary>
        /// StateZero through StateSixteen are the consecutive values 0 to 16; ReserveSize, at 17,
        /// equals their count.
        /// </summary>
        public const int StateZero = 0;
        public const int StateOne = 1;
        public const int StateTwo = 2;
        public const int StateThree = 3;
        public const int StateFour = 4;
        public const int StateFive = 5;
        public const int StateSix = 6;
        public const int StateSeven = 7;
        public const int StateEight = 8;
        public const int StateNine = 9;
        public const int StateTen = 10;
        public const int StateEleven = 11;
        public const int StateTwelve = 12;
        public const int StateThirteen = 13;
        public const int StateFourteen = 14;
        public const int StateFifteen = 15;
        public const int StateSixteen = 16;
        public const int ReserveSize = 17;
        /// <summary>
        /// Asset names are bare strings with no folder or extension; ImageExtension below has no
        /// leading dot, so any path built from them must add it.
        /// </summary>
        public const string BelgianDeckAsset = "Desktop_Belgian2";
        public const string DefaultDeckName = "Desktop_Cats2";
        public const string CelticDeckAsset = "Desktop_Celtic";
        public const string CircusDeckAsset = "Desktop_Circus";
        public const string DondorfDeckAsset = "Desktop_Dondorf2";
        public const string DefaultThemeName = "Desktop_FrenchWine";
        public const string DeckTheme = "Desktop_German";
        public const string LithuanianDeckAsset = "Desktop_Lithuanian";
        public const string ImageExtension = "jpg";
        /// <summary>
        /// SlotSixteen carries the same value, 16, as StateSixteen.
        /// </summary>
        public const int SlotSixteen = 16;
        /// <summary>
        /// This run counts 0 to 10, with DoneState holding 3 in place of a slot name; SlotCount,
        /// 11, is one past LastExtraSlot, so a loop over these slots runs from 0 while below
        /// SlotCount.
        /// </summary>
        public const int SlotZero2 = 0;
        public const int SlotOne2 = 1;
        public const int SlotTwo2 = 2;
        public const int DoneState = 3;
        public const int SlotFour2 = 4;
        public const int SlotFive2 = 5;
        public const int SlotSix2 = 6;
        public const int SlotSeven = 7;
        public const int SlotEight = 8;
        public const int SlotNine = 9;
        public const int LastExtraSlot = 10;
        public const int SlotCount = 11;
        internal DeviceProfile Host;
        internal sbyte Phase;
        internal int Priority;
        internal ColourRGBA Tint;
        internal string Label;
        internal bool Disabled;
        internal bool IsEnabled2;
        internal bool IsEnabled;
        internal Vector3 BaseScale;
        internal Vector3 StackOffset;
        internal Vector3 Position;
        internal bool FaceUp;
        internal float Brightness;
        internal CardPile.LoadMode RenderMode;
        internal bool Locked;
        internal CardMoveHandler HandState;
        internal Phase2 PostMoveHandler;
        internal float DepthScale;
        internal LayoutInfo Layout;
        /// <summary>
        /// Being nullable, an absent clip viewport is null rather than a default Viewport.
        /// </summary>
        internal Viewport? ClipViewport;
        internal bool isVisible;
        internal float scaleFactor;
        internal bool isSelected;
        internal string FileSuffix;
        internal CardPile[] Parts;
        internal float FadeInTime;
        internal bool IsLocked;
        internal bool IsHidden;
        internal float Width;
        internal float Height;
        internal bool IsSelected;
        internal float Depth;
        internal float OffsetY2;
        internal byte Opacity;
        internal bool IsVisible;
        internal float OffsetX;
        internal bool HasRotationZ;
        internal float Alpha;
        internal float OffsetY;
        internal Engine.FloatHolder TimeSource;
        internal Aim OnSlotDealt;
        internal Pose poseKind;
        internal int ActiveSlot;
        internal float DealRate;
        internal bool DefaultFaceUp;
        internal float ArcHeight;
        internal Motion Animation;
        internal Hint OnStateChanged;
        internal bool IsAlternate;
        internal int SelectedIndex;
        internal bool HasSource;
        internal string ListPath;
        internal string BasePath;
        internal string ActiveFileName;
        internal short CurrentSlotIndex;
        internal CardFilter Filter;
        internal CardLoadFilter LoadFilter;
        internal Matrix Transform;
        internal bool IsInitialized;
        internal bool hasSize;
        internal bool hasPath;
        internal int TargetX;
        internal int TargetY;
        private CardStatusHandler statusHandler;
        internal sbyte StateCode;
        internal int sizeFactor;
        internal CardPile[] AlternateParts;
        internal bool IsCompact;
        internal float OffsetX2;
        internal float OffsetZ;
        internal sbyte Direction;
        internal CardLayoutHandler CardActionHandler;
        public CardOptions2 Options;
        public CardPile Icon;
        public Engine.TexCoords[] Uvs;
        public CardPile BackPile;
        public CardPile Border;
        public CardPile SecondaryCard;
        public CardPile Highlight;
        public CardPile Frame;
        public CardPile Cursor;
        private bool hasBeenLoaded;
        internal bool IsDirty;
        internal bool IsVisible2;
        internal float Friction;
        internal float CardSize;
        internal CardPile Template;
        internal string Title;
        internal string Caption;
        internal StyleInfo FileResolver;
        internal ModelLoader DeckSideModel;
        /// <summary>
        /// Returns whatever was last assigned to Host.
        /// </summary>
        public DeviceProfile GetFrame()
        {
            return Host;
        }
        /// <summary>
        /// Returns BaseScale, not the Position field, so callers receive the base scale vector.
        /// </summary>
        public Vector3 GetPosition()
        {
            return BaseScale;
        }
        /// <summary>
        /// Replaces LoadFilter with the given AllowCardHandler; no check is made on the argument.
        /// </summary>
        public void SetBonus(CardLoadFilter loadFilter)
        {
            LoadFilter = loadFilter;
        }
        /// <summary>
        /// Replaces Filter with the given DropCardHandler, again without checking the argument.
        /// </summary>
        public void SetWager(CardFilter filter)
        {
            Filter = filter;
        }
        /// <summary>
        /// These ratios form pairs that sum to 1: ThinBorderRatio 0.1 with HighEdgeRatio 0.9,
        /// MidBorderRatio 0.27 with UpperEdgeRatio 0.73, and NarrowGapRatio 0.12 with WideGapRatio
        /// 0.88. In each pair, the larger value lies as far below 1 as the smaller lies above 0.
        /// </summary>
        private const float ThinBorderRatio = 0.1f;
        private Engine.ColourRGBA backColour;
        private const float MidBorderRatio = 0.27f;
        private const float UpperEdgeRatio = 0.73f;
        private const float HighEdgeRatio = 0.9f;
        private const float WideGapRatio = 0.88f;
        /// <summary>
        /// InsetRatio 0.17 and OffsetRatio 0.28 have no such partner among these constants.
        /// </summary>
        private const float InsetRatio = 0.17f;
        private const float NarrowGapRatio = 0.12f;
        private const float OffsetRatio = 0.28f;
        private Core.CursorTools.SpinnerAnimation glowEffect;
        public CardAttributes Attributes;
        /// <summary>
        /// These private slot numbers 0 to 6 share their values with the public SlotZero2 to
        /// SlotSix2.
        /// </summary>
        private const int SlotZero = 0;
        /// <summary>
        /// Starts empty and is private, so only code in this class can fill or read it.
        /// </summary>
        private List<CardDeck> filteredCards = new List<CardDeck>();
        private const int SlotOne = 1;
        private const int SlotTwo = 2;
        private const int SlotThree = 3;
        private const int SlotFour = 4;
        private const int SlotFive = 5;
        private const int SlotSix = 6;
        /// <summary>
        /// MaxEntries, 50, is half of MaxCards.
        /// </summary>
        private const int MaxEntries = 50;
        private bool isBusy;
        /// <summary>
        /// 32 bits per pixel comes to 4 bytes per pixel.
        /// </summary>
        private const int BitsPerPixel = 32;
    }
}
