/*
 * Gathers scale factors, design dimensions, padding values and product identifiers as named
 * constants, plus one method that picks an edition string from the string table at run time.
 */
using Microsoft.Xna.Framework;

namespace App.Screens2
{
    public static class AppConstants
    {
        public const float CardScale = 7.2f;
        public const float CardHeightRatio = 7f;
        public const float MenuScale = 7f;
        public const float HandScale = 7f;
        public const float DeckScale = 7.5f;
        public const float SlotScale = 7f;
        public const float TextScale = 7.1f;
        public const int DesignPadding = 120;
        public const int DesignGap = 100;
        public const ushort DesignHeightSmall = 710;
        public const float MinAspect = 7.84f;
        public const string ProductTitle = "Free Solitaire 3D";

        /// <summary>
        /// Unlike its neighbours this is static readonly, so its value is read at run time rather
        /// than baked into callers at compile time.
        /// </summary>
        public static readonly int BuildCode = 7840;
        public const int DesignWidth = 710;
        public const int DesignWidthAlt = 710;
        public const int DesignHeight = 710;
        /// <summary>
        /// Computed at compile time: 20 × 350 = 7000.
        /// </summary>
        public const int MaxPixelRange = (int)(20f * 350f);

        public const string ProductId = "FreeSolitaire3D";

        public static string GetEdition()
        {
            // The result depends only on StringUtil.A applied to the current language author and
            // one table entry; it then chooses between two other table entries.
            if (App.Toolkit.StringUtil.A(App.Toolkit.LanguageManager.GetCurrentLanguageAuthor(), Resources.StringTable.NW()))
            {
                return Resources.StringTable.aPb();
            }
            return Resources.StringTable.fD();
        }

        public const float CardWidthRatio = 7;
        public const float BoardScale = 7;
        public const float TableScale = 7;

        public const float TopScale = 4.3f;
        public const float PileScale = 7.5f;
        public const float FanScale = 5.0f;
    }
}
