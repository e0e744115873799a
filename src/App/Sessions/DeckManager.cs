/*
 * Tracks which card deck, card back and card shape the desktop build uses, and turns those choices
 * into calls on the CardsCore.Cards library. DeckManager keeps the choices in a DecksOptions
 * object, and Dealer holds the card size figures, answers the library's path and texture-name
 * callbacks, and sets the shape of each card. The two classes point at each other: the DeckManager
 * constructor calls dealer.AttachDeckManager(this), and until then Dealer methods that need the
 * options log and return -1, false or null. ApplyDeckTextures and Rebuild both run PrepareDeck,
 * which applies the card back through ApplyCardBack, and CheckAllCards, which sets each card
 * face's shape. Most of these operations return early on phone-family devices.
 */
namespace App.Sessions {
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Audio;
    using Microsoft.Xna.Framework.Content;
    using Microsoft.Xna.Framework.Graphics;
    using Microsoft.Xna.Framework.Input;
    using Microsoft.Xna.Framework.Input.Touch;
    using Microsoft.Xna.Framework.Media;

    using SpriteFontPlus;
    using System.Linq;
    using System.Xml.Linq;
    using System.Xml.XPath;

    using Core;

    using CardsCore;

    using App.Toolkit;

    using Resources;

    using Plugin;

    using Keys = Microsoft.Xna.Framework.Input.Keys;

    public class DeckManager {
        public const int MaxCardBacks = 32;

        /// <summary>
        /// Back indices below this are built-in and select an entry of the BackFiles arrays, which
        /// hold 22 entries each. From this value upward an index points into UserCardBacksDesktop
        /// after this offset is subtracted, so back 23 reads UserCardBacksDesktop[1].
        /// </summary>
        public const int BuiltInBackCount = 22;

        /// <summary>
        /// Used as the shape for a fresh options object and also as the built-in back count when
        /// the library has an update handler. For user backs it gives the secondary file index
        /// DefaultCardShape - 1 = 2, which is the last entry of the three-entry short arrays.
        /// </summary>
        public const int DefaultCardShape = 3;

        /// <summary>
        /// Size of UserCardBacksDesktop and also the slot number that receives the secondary back
        /// file. 22 built-in backs plus 10 user entries give 32, the value of MaxCardBacks.
        /// </summary>
        public const int CardBackSlot = 5 + 5;

        public const string DefaultDeckName = "Belgian 1";

        /// <summary>
        /// Used only in ApplyDeckTextures, where device.U() is called after M3d.b.
        /// </summary>
        Core.DeviceProfile device = null; // Our game object.

        ScreenController screens = null; // Set this in the constructor.

        CardsCore.Cards cards = null; // Set this in the constructor.

        /// <summary>
        /// Shape and texture work is handed to it, and the constructor attaches this manager to it.
        /// </summary>
        Dealer dealer = null;

        /// <summary>
        /// The four properties further down return this same instance, and Dealer reads it again on
        /// every GetOptions call, so replacing it takes effect at once for both classes.
        /// </summary>
        public DecksOptions Options = null; // Options used just for the card decks.

        /// <summary>
        /// Set through SetPrintMode, which Dealer.Reset calls.
        /// </summary>
        bool printMode = false; // While printing, a shape change is not kept as the player's choice.

        /// <summary>
        /// The chosen deck's index in the cards' deck list, -1 when it is not there.
        /// </summary>
        public int GetSelectedIndex() {
            // FindDeckSlot returns null both for a name StringUtil.A rejects and for a name that
            // is not in the list, and ?? turns either case into -1. Unlike GetCurrentDeckSlot,
            // this does not switch to the default deck name.
            short? slot = FindDeckSlot(Options.CurDeckNameDesktop);
            return slot ?? -1;
        }

        public void SetPrintMode(bool on) {
            printMode = on;
        }

        /// <summary>
        /// Sets every card face to the shape. Outside print mode it also becomes the current shape.
        /// </summary>
        public bool PrepareShape(sbyte shape) {
            // CheckAllCards applies CardShapeToUseDesktop to every card, while Dealer.Rebuild
            // copies CurrentCardShape back into it. Skipping this write in print mode therefore
            // lets a later Rebuild restore the player's own shape.
            if (!printMode) {
                Options.CurrentCardShape = shape;
            }
            Options.CardShapeToUseDesktop = shape;
            // Returns false at the first card that fails to take the shape, on phone-family
            // devices, or when the dealer cannot reach the options.
            return dealer.CheckAllCards(-1);
        }

        public void SelectPage(sbyte page) {
            // The page is only stored here; GetDescription reads it back.
            Options.DeckControlMenuCurrentSet = page;
        }

        /// <summary>
        /// The first entry of the selected page.
        /// </summary>
        public string GetDescription() {
            return cards.GetEntry(Options.DeckControlMenuCurrentSet, 0);
        }

        /// <summary>
        /// Returns a reference to the field itself, so assigning through it replaces Options for
        /// this manager and, through GetOptions, for the dealer too.
        /// </summary>
        public ref DecksOptions CurrentOptions => ref Options;
        /// <summary>
        /// These return the same object as Options and make no copy.
        /// </summary>
        public DecksOptions Hv => Options;
        public DecksOptions Asset => Options;
        public DecksOptions Settings => Options;

        /// <summary>
        /// Filled from the constructor's argument, which may be null.
        /// </summary>
        ValidityCheck captureComplete = null;

        public delegate bool ValidityCheck();

        /// <summary>
        /// Holds the deck settings. It keeps its own card-library reference only so that
        /// SetExtraLocations can pass extra deck folders on to the library.
        /// </summary>
        public class DecksOptions {
            /// <summary>
            /// Null when the parameterless constructor is used. SetExtraLocations then only logs
            /// when asked to update the library.
            /// </summary>
            CardsCore.Cards cards = null;

            public string CurDeckNameDesktop;

            /// <summary>
            /// ApplyCardBack resets negative values to 0, and also resets values from GetBackCount
            /// up to but not including BuiltInBackCount.
            /// </summary>
            public short CurBackDesktop; // In case there's no deck name set.

            public string[] UserCardBacksDesktop; // Backs numbered from BuiltInBackCount upwards are stored here, at index back - BuiltInBackCount.

            /// <summary>
            /// ApplyDeckTextures compares this with CurDeckNameDesktop and then overwrites it, so a
            /// null value makes the first such call reload.
            /// </summary>
            public string LastLoadedDeckNameDesktop = null; // Used during player preference loading to determine whether we need to update the cards.

            public sbyte LastLoadedTexQualityDesktop;

            /// <summary>
            /// The shape Dealer.SetCardShape records and CheckAllCards applies to every face. While
            /// printing it can differ from CurrentCardShape.
            /// </summary>
            public sbyte CardShapeToUseDesktop;

            /// <summary>
            /// The player's chosen shape, which Dealer.Rebuild copies into CardShapeToUseDesktop.
            /// </summary>
            public sbyte CurrentCardShape;

            public sbyte DeckGenControlCurrentEditSet = 0;

            public bool LockFourCols = false;

            /// <summary>
            /// Page read by GetDescription and written by SelectPage.
            /// </summary>
            public sbyte DeckControlMenuCurrentSet = 0;

            public string DeckControImageSearchPath;

            public string PublishName;

            public string PublishCountryCode;

            public sbyte PrintCardsImagesSize;

            public sbyte PrintCardsCardsShape;

            public bool PrintCardsBlurCards;

            /// <summary>
            /// SetExtraLocations replaces this with its own copy and hands it to
            /// cards.SetCardNames.
            /// </summary>
            public string[] ExtraUserDeckLocations = null;

            public DecksOptions() {
                // Has no card library, so with the flag false the extra-location step neither
                // sends anything nor logs.
                Initialize((CardsCore.Cards)null, false);
            }

            public DecksOptions(CardsCore.Cards cards, bool loadExtraUserDeckLocations) {
                Initialize(cards, loadExtraUserDeckLocations);
            }

            /// <summary>
            /// Sets the deck fields to their starting values: the deck name from the string table,
            /// back 0, the default shape for both shape fields, and quality -1. Extra locations are
            /// cleared, and when the flag is true the library is told about the empty list.
            /// </summary>
            void Initialize(CardsCore.Cards cards, bool loadExtraUserDeckLocations) {
                this.cards = cards;
                // Always CardBackSlot entries long; CopyFrom copies exactly that many.
                UserCardBacksDesktop = new string[CardBackSlot];

                CurDeckNameDesktop = StringTable.kd();
                CurBackDesktop = 0;
                LastLoadedDeckNameDesktop = null;
                LastLoadedTexQualityDesktop = -1; // Invalidate, so we load.
                CurrentCardShape = DefaultCardShape;
                CardShapeToUseDesktop = DefaultCardShape;

                SetExtraLocations((string[])null, loadExtraUserDeckLocations);
            }

            public DecksOptions([In] [Tracked] ref DecksOptions o, bool loadExtraUserDeckLocations) {
                // With a null source it returns before any field is set, so the fields keep their
                // declared initial values and UserCardBacksDesktop stays null.
                if (o == null) { return; }
                CopyFrom(ref o, loadExtraUserDeckLocations);
            }

            public void Assign(ref DecksOptions o, bool loadExtraUserDeckLocations) => CopyFrom(ref o, loadExtraUserDeckLocations);

            public void CopyFrom([In] [Tracked] ref DecksOptions o, bool loadExtraUserDeckLocations) {
                // BinaryHelper.A runs first with this object and the source. Then the user back
                // names are assigned one entry at a time for CardBackSlot entries, so the source
                // must have at least that many. The extra locations go through SetExtraLocations,
                // which gives this object its own array.
                BinaryHelper.A(this, o);
                for (int i = 0; i < CardBackSlot; i++) {
                    UserCardBacksDesktop[i] = o.UserCardBacksDesktop[i];
                }

                SetExtraLocations(o.ExtraUserDeckLocations, loadExtraUserDeckLocations);
            }

            public void SetExtraLocations(string[] newExtras, bool callCheckUserFiles) {
                // Builds a new array and copies each path into it, so later changes to the
                // caller's array do not reach this object. A null input clears the list.
                if (newExtras != null) {
                    ExtraUserDeckLocations = new string[newExtras.Length];
                    for ( int i = 0; i < newExtras.Length; i++ ) {
                        ExtraUserDeckLocations[i] = newExtras[i];
                    }
                }
                else {
                    ExtraUserDeckLocations = null;
                }

                // The & evaluates both sides, and both are plain reads. With callCheckUserFiles
                // false nothing is sent and nothing is logged. With it true and no card library,
                // only the error is logged.
                if ((cards != null) & callCheckUserFiles) {
                    cards.SetCardNames(ExtraUserDeckLocations);
                }
                else if (callCheckUserFiles) {
                    Log.e(StringTable.auX());
                }
            }
        } // end class

        public void ShowDeckMissingError() {
            // Only when LoadCardDefinition returns false is the deck name logged after a
            // string-table prefix. No result is passed back.
            if (!cards.LoadCardDefinition(Options.CurDeckNameDesktop)) {
                Log.e(StringTable.kb() + Options.CurDeckNameDesktop);
            }
        }

        public bool DeckExists() {
            // The answer is whatever cards.TryPlay returns for the current deck name.
            return cards.TryPlay(Options.CurDeckNameDesktop);
        }

        public sbyte ValidateDeckName(string userFile, string builtIn) {
            // Result codes: 1 when all eight layout files were copied. 0 when the user path cannot
            // be resolved or any copy fails. -1 when the resolved folder already exists, -2 when
            // it cannot be created, -3 when StringUtil.A accepts builtIn, and -4 when builtIn is
            // not an existing folder. When userFile is given, the builtIn argument is replaced by
            // the resolved path. Files copied before a failed copy, and a folder created here, are
            // left in place.
            if (userFile != null) {
                builtIn = cards.ResolvePath(userFile, true, true);
                if (builtIn == null) {
                    return 0;
                }

                if (StorageFile.DirectoryExists(builtIn, false)) {
                    return -1;
                }
                if (!StorageFile.CreateDirectory(builtIn, true)) {
                    return -2;
                }
            }
            else {
                if (StringUtil.A(builtIn)) {
                    return -3;
                }
                if (!StorageFile.DirectoryExists(builtIn, false)) {
                    return -4;
                }
            }

            string[] files = {
                StringTable.kC(),
                StringTable.dN(),
                StringTable.Text115(),
                StringTable.Text116(),
                StringTable.Text117(),
                StringTable.dn(),
                StringTable.dO(),
                StringTable.@do()
            };

            // The count 8 matches the files array. Entry 0 takes the extension from kc, and
            // entries 1 to 7 take the one from gL.
            for ( int i = 0; i < 8; i++ ) {
                string extension = StringTable.gL();
                if (i == 0) {
                    extension = StringTable.kc();
                }

                // Source and target are built from the same string-table pieces and differ only in
                // the leading folder: DeckLayoutDirectory for the source and the target folder for
                // the copy.
                string xFileNoExtBuiltIn = Dealer.DeckLayoutDirectory + StringTable.Text196() + files[i] + StringTable.Text34() + extension;
                string target = builtIn + StringTable.Text196() + files[i] + StringTable.Text34() + extension;

                if (!StorageFile.CopyFile(xFileNoExtBuiltIn, target, true)) {
                    return 0; // If a file is missing, then we should just cancel.
                }
            }

            return 1;
        }

        public void RefreshCards() {
            // LoadDeck calls this before and after its deletions, so the slots it looks up match
            // the library's current list.
            cards.LoadCardList();
        }

        public bool ReloadDeck(sbyte texQualityIndex) {
            // The missing-deck check runs only for its log entry. The result is whatever
            // ApplyDeckQuality returns.
            ShowDeckMissingError();

            if (!ApplyDeckQuality(texQualityIndex)) {
                return false;
            }

            return true;
        }

        public bool ApplyDeckQuality(sbyte texQualityIndex) {
            // Passes the current deck name and the quality index to cards.ExportCard and returns
            // its result.
            return cards.ExportCard(Options.CurDeckNameDesktop, texQualityIndex);
        }

        public string GetDeckPath() {
            // Goes through GetValidDeckSlot, so a deck name that is not in the list is first
            // replaced by the default name.
            return cards.GetFace((int)GetValidDeckSlot(), (Widget)null, false);
        }

        public bool LoadDeck(out string deckNamePlain) {
            // Removes the current deck's folder from storage: each entry the LineReader lists
            // under deck.b()'s path is deleted, then the folder itself, and the current deck name
            // falls back to the default if the library no longer has it. The out value is null on
            // the early returns. From deck.b() onward it holds the folder path, even if deletion
            // later fails.
            deckNamePlain = null;

            RefreshCards();

            CardsCore.Cards.CardDeck deck = cards.GetCardAt(GetValidDeckSlot());
            if (deck == null) {
                return false;
            }

            // When deck.a() is false, the method logs and stops before touching storage.
            if (!deck.a()) {
                Log.e(StringTable.kD());
                return false;
            }

            deckNamePlain = deck.b();

            LineReader dcmp = new LineReader();
            if (!dcmp.Open(deckNamePlain, (LineReader.LineHandler)null, true)) {
                return false;
            }

            // If iteration cannot start, the reader is reset before returning false.
            if (!dcmp.StartIteration()) {
                dcmp.Reset();
                return false;
            }

            bool success = true;
            string closerEntry = null;
            // The loop runs at least once and stops at the first entry that StringUtil.a rejects.
            // A failed delete marks the result false but does not stop the loop.
            do {
                closerEntry = dcmp.NextEntry();

                if ((StringUtil.a(closerEntry)) && (!StorageFile.DeleteFile(deckNamePlain + StringTable.Text196() + closerEntry, true))) {
                    success = false;
                }
            } while (StringUtil.a(closerEntry));

            // Iteration is ended and the reader reset before the folder itself is removed.
            dcmp.EndIteration();
            dcmp.Reset();

            if (!StorageFile.DeleteDirectory(deckNamePlain)) {
                success = false;
            }

            IsDeckValid();
            RefreshCards();

            // After the list has been reloaded, a current name the library no longer has is
            // replaced by the default name, so later slot lookups find a deck.
            if ((cards != null) && (!cards.HasCard(Options.CurDeckNameDesktop, true))) {
                Options.CurDeckNameDesktop = StringTable.kd(); // Fallback
            }

            return success;
        }

        public bool IsDeckValid() {
            return cards.y();
        }

        /// <summary>
        /// Used with index 0 to 21 when the library has no update handler. Each entry is set on
        /// slot 8, and the entry at the same index in BackFilesSecondary is set on slot
        /// CardBackSlot.
        /// </summary>
        internal readonly string[] BackFilesPrimary = { StringTable.kE(), StringTable.ke(), StringTable.kF(), StringTable.kf(), StringTable.kG(), StringTable.kg(), StringTable.kH(), StringTable.kh(), StringTable.kI(), StringTable.ki(), StringTable.kJ(), StringTable.kj(), StringTable.kK(), StringTable.kk(), StringTable.kL(), StringTable.kl(), StringTable.kM(), StringTable.km(), StringTable.kN(), StringTable.kn(), StringTable.kO(), StringTable.ko() };

        internal readonly string[] BackFilesSecondary = { StringTable.kP(), StringTable.kp(), StringTable.kQ(), StringTable.kP(), StringTable.kP(), StringTable.kP(), StringTable.kq(), StringTable.kq(), StringTable.kP(), StringTable.kP(), StringTable.kP(), StringTable.kP(), StringTable.kP(), StringTable.kp(), StringTable.kP(), StringTable.kP(), StringTable.kQ(), StringTable.kP(), StringTable.kp(), StringTable.kq(), StringTable.kp(), StringTable.kP() };

        /// <summary>
        /// Used instead of the long arrays when cards.HasUpdateHandler() is true. GetBackCount then
        /// returns 3, which keeps built-in indices in 0 to 2.
        /// </summary>
        internal readonly string[] ShortBackFilesPrimary = { StringTable.kE(), StringTable.kG(), StringTable.kh() };

        internal readonly string[] ShortBackFilesSecondary = { StringTable.kP(), StringTable.kP(), StringTable.kq() };


        public DeckManager(Core.DeviceProfile device, ScreenController screens, CardsCore.Cards cards, Dealer dealer, ValidityCheck captureCompleteDelegate) {
            // Stores the collaborators, builds fresh options that pass the empty extra-location
            // list to the library, and attaches itself to the dealer. this.dealer is dereferenced
            // on the last line, so it must not be null.
            this.device = device;
            Log.B(this.device != null, StringTable.Text29());

            this.screens = screens;
            Log.B(this.screens != null, StringTable.Text29());

            this.cards = cards;
            Log.B(this.cards != null, StringTable.Text29());

            this.dealer = dealer;
            Log.B(this.dealer != null, StringTable.Text29());

            captureComplete = captureCompleteDelegate; // Not checked for null; this may be intentional.

            // Built with the same card library, so the null extra list is passed to
            // cards.SetCardNames straight away.
            Options = new DecksOptions(cards, true);
            this.dealer.AttachDeckManager(this);
        }

        public static DecksOptions CreateOptions(CardsCore.Cards cards) {
            // Each call returns a new, independent options object.
            return new DecksOptions(cards, true);
        }

        public static DecksOptions CreateDefaultOptions(CardsCore.Cards cards) => CreateOptions(cards);

        /// <summary>
        /// Searches the card list in order, comparing each entry's ajS with file through
        /// StringUtil.A. The first match wins, so with duplicate names the lower index is returned.
        /// </summary>
        public short? FindDeckSlot(string file) { // returns NULL if not found; returns index, if found
            // When StringUtil.A(file) holds, the method returns null without searching.
            if (StringUtil.A(file)) {
                Log.B((Log.LogEntry)null);
                return null;
            }

            for (short i = 0; i < cards.GetCardCount(); i++) {
                if (StringUtil.A(file, cards.CardList[i].ajS)) {
                    return i;
                }
            }

            Log.e(StringTable.kR() + file + StringTable.kr());
            return null;
        }

        public short GetCurrentDeckSlot() {
            // Falls back in two steps. If the current name is not found, it is replaced by the
            // default name from the string table and searched again. If that search also fails,
            // slot 0 is returned. The first step writes Options, so this lookup can change the
            // saved deck name.
            short? curDeckIndex = FindDeckSlot(Options.CurDeckNameDesktop);
            if (curDeckIndex == null) {
                Options.CurDeckNameDesktop = StringTable.kd();
                curDeckIndex = FindDeckSlot(Options.CurDeckNameDesktop);
                if (curDeckIndex == null) {
                    Log.e(StringTable.kS());
                    return 0;
                }
            }

            return (short)curDeckIndex;
        }

        public void SetDeckSlot(int index) { // "index" here is a 0-based index into the card list.
            // With 5 decks in the list, index 5 is rejected and leaves the name unchanged, while
            // index 4 selects the last deck's name.
            if (index < 0 || index >= cards.GetCardCount()) {
                Log.B((Log.LogEntry)null);
                return;
            }

            Options.CurDeckNameDesktop = cards.CardList[index].ajS;
        }

        public string GetCardShadowPath() {
            // Returns the fixed path whatever the blur mode, unlike Dealer.GetTextureFilename for
            // CardShadow.
            return Dealer.CardShadowPath;
        }

        public bool NeedsLayoutUpdate() {
            // True only in default mode and only when PrepareDeck reports a positive result.
            // Because PrepareDeck runs here, this check itself reloads the card list, applies the
            // card back and may activate the deck.
            bool wasCapturing = false;
            if (App.Toolkit.DeviceProfile.IsDefaultMode() && dealer.PrepareDeck(false, 0, true) > 0) {
                wasCapturing = true;
            }

            return wasCapturing;
        }

        public void ApplyDeckTextures(sbyte desktopDefaultTexQuality, bool updateWithNeither, sbyte overideLTexQuality, GuiManager M3d) {
            // Reloads only when a quality is forced (greater than 0), when the deck name differs
            // from the last loaded one, or when the override quality differs from the last loaded
            // one. Example: after loading name A at quality 1, a call with quality 0, override 1
            // and name A does nothing, while switching to name B reloads. The last-loaded fields
            // are recorded before loading starts.
            if (App.Toolkit.DeviceProfile.IsPhoneFamily()) {
                return;
            }

            bool wasNull = false;
            if ((desktopDefaultTexQuality > 0) || (!StringUtil.A(Options.CurDeckNameDesktop, Options.LastLoadedDeckNameDesktop)) || (overideLTexQuality != Options.LastLoadedTexQualityDesktop)) {
                Options.LastLoadedDeckNameDesktop = Options.CurDeckNameDesktop;
                Options.LastLoadedTexQualityDesktop = overideLTexQuality;

                // M3d.b is called only when updateWithNeither is true and M3d passes O() and fails
                // ah(). The phrase is chosen by the quality: 2, 1 and any other value each pick
                // their own phrase, with a string-table text used when the phrase lookup gives
                // null.
                if (updateWithNeither && M3d != null && M3d.O() && !M3d.ah()) {

                    string logo = null;
                    if (desktopDefaultTexQuality == 2) {
                        logo = LanguageManager.GetPhraseAlias(StringTable.ks())?.A();
                    }
                    else if (desktopDefaultTexQuality == 1) {
                        logo = LanguageManager.GetPhraseAlias(StringTable.kT())?.A();
                    }
                    else {
                        logo = LanguageManager.GetPhraseAlias(StringTable.kt())?.A();
                    }

                    if (logo == null) { logo = StringTable.kU(); }

                    M3d.b((string)null, logo);

                    // Records that M3d.b was called, so M3d.am runs at the end only in that case.
                    wasNull = true;

                    device.U();
                }

                // PrepareDeck also applies the card back, and it may switch to the default deck
                // when the current one cannot be activated.
                dealer.PrepareDeck(false, 0);

                if (App.Toolkit.DeviceProfile.IsDefaultMode()) {
                    // In default mode every card face is then set to the current
                    // CardShapeToUseDesktop.
                    dealer.CheckAllCards(-1);
                }

                dealer.AreCardsLoaded();
                dealer.IsCardLayoutReady();

                // The deck-side texture name from the dealer is passed to the library only when
                // GetDeckSide returns non-null.
                if (cards.GetDeckSide() != null) {
                    cards.GetDeckSide().A(0, dealer.GetTextureFilename(device, cards, CardsCore.Cards.TextureFilenameType.DeckSide, false), false, global::Core.CardPile.LoadMode.aXX, true);
                }

                // M3d.O() is checked again here, so it must still hold for am() to run.
                if ((updateWithNeither && M3d != null && M3d.O()) & wasNull) {
                    M3d.am();
                }
            }
        }

        public void ApplyCardBack(bool updateXFile) {
            // Maps CurBackDesktop onto texture slots. Slot 8 gets the back image, slot
            // CardBackSlot (10) the matching secondary file, and slot 9 is either cleared or given
            // a fixed file.
            if (App.Toolkit.DeviceProfile.IsPhoneFamily()) {
                Log.e(StringTable.Text197());
                return;
            }

            int check = Options.CurBackDesktop;
            // With an update handler GetBackCount is 3, so back 5 is reset to 0, back 22 stays as
            // the first user back, and -1 is reset to 0. Without one the count is 22, and every
            // value from 0 upward is kept.
            if (check < 0 || ((check >= GetBackCount()) && check < BuiltInBackCount)) {
                Log.e(StringTable.ku() + check.ToString() + StringTable.Text34());
                Options.CurBackDesktop = 0;
                check = Options.CurBackDesktop;
            }

            if (check < GetBackCount()) {
                if (cards.HasUpdateHandler()) {
                    cards.SetSlotPair(8, Dealer.BackTexturePrefix, ShortBackFilesPrimary[check]);
                    cards.SetSlotPair(CardBackSlot, Dealer.BackTexturePrefix, ShortBackFilesSecondary[check]);
                } else {
                    cards.SetSlotPair(8, Dealer.BackTexturePrefix, BackFilesPrimary[check]);
                    cards.SetSlotPair(CardBackSlot, Dealer.BackTexturePrefix, BackFilesSecondary[check]);
                }
            } else if (check >= BuiltInBackCount) {
                cards.SetSlotPath(8, Options.UserCardBacksDesktop[check - BuiltInBackCount]);
                if (cards.HasUpdateHandler()) {
                    // A user back stores only its image path, so the secondary slot gets the file
                    // at index DefaultCardShape - 1 = 2.
                    cards.SetSlotPair(CardBackSlot, Dealer.BackTexturePrefix, ShortBackFilesSecondary[DefaultCardShape - 1]);
                } else {
                    cards.SetSlotPair(CardBackSlot, Dealer.BackTexturePrefix, BackFilesSecondary[DefaultCardShape - 1]);
                }
            }

            // With updateXFile true, slot 9 is cleared with a null prefix and name. Otherwise it
            // gets a fixed file under BackTexturePrefix.
            if (updateXFile) {
                cards.SetSlotPair(9, null, null);
                return;
            }

            cards.SetSlotPair(9, Dealer.BackTexturePrefix, StringTable.dp());
        }

        public short GetBackCount() {
            // Gives 3 when the library has an update handler, matching the three-entry short
            // arrays, and 22 otherwise.
            if (cards.HasUpdateHandler()) {
                return DefaultCardShape;
            }
            return BuiltInBackCount;
        }

        public short GetValidDeckSlot() {
            // Outside default mode this only logs and still returns GetCurrentDeckSlot, which may
            // rewrite the deck name to the default.
            if (!App.Toolkit.DeviceProfile.IsDefaultMode()) {
                Log.e(StringTable.kV());
            }

            return GetCurrentDeckSlot();
        }
    }

    /// <summary>
    /// Holds the card size figures, answers the card library's path callbacks, and prepares the
    /// deck and each card's shape using the options it reaches through the attached DeckManager.
    /// </summary>
    public class Dealer {
        public const int DefaultQuality = 2;

        Core.DeviceProfile device = null;

        ScreenController screens = null;

        CardsCore.Cards cards = null;

        DeckManager deckManager = null;

        /// <summary>
        /// Set by Setup. CheckContinue calls it with -1 and treats a missing callback as false.
        /// </summary>
        SpaceRefreshHandler spaceRefresh = null;

        /// <summary>
        /// When false, GetPathForType returns null for LettersPics and Rebuild skips LoadHighlight.
        /// </summary>
        bool loadBacks = false;

        sbyte blurMode = 0; // 0 off, 1 no blur, 2 blur.

        /// <summary>
        /// 0 turns the print blur off, 1 prints without blur (no soft card shadow), 2 with blur.
        /// </summary>
        public bool SetBlurMode(sbyte mode) {
            // An out-of-range mode is logged and leaves the current mode unchanged.
            // GetTextureFilename drops the shadow path only for mode 1.
            if (mode < 0 || mode > 2) {
                Log.e(StringTable.Text29());
                return false;
            }
            blurMode = mode;
            return true;
        }

        /// <summary>
        /// Puts the print mode and blur mode back and, when asked, rebuilds the cards with the
        /// current shape.
        /// </summary>
        public void Reset(bool printMode, sbyte mode, bool rebuild) {
            // Does nothing when no manager is attached. The SetBlurMode result is not checked, so
            // an invalid mode keeps the previous one while print mode still changes.
            if (GetDeckManager() == null) {
                return;
            }
            deckManager.SetPrintMode(printMode);
            SetBlurMode(mode);
            if (rebuild) {
                Rebuild(deckManager);
            }
        }

        /// <summary>
        /// ApplyLayout sets width and height as base size times CardScale times the screen factor.
        /// Depth is base depth times CardScale.Z, with no screen factor.
        /// </summary>
        public float ScaledWidth;

        public float ScaledHeight;

        public float ScaledDepth;

        /// <summary>
        /// Starts at (1, 1, 1). ApplyLayout overwrites X and Y with positive section sizes and sets
        /// Z to their mean.
        /// </summary>
        public Vector3 CardScale;

        public float HalfWidth; // Half the card's width.

        public float HalfHeight; // Half the card's height.

        /// <summary>
        /// Aliases of the fields above. CardThickness and RestHeight both return ScaledDepth.
        /// </summary>
        public float CardWidth => ScaledWidth;
        public float CardHeight => ScaledHeight;
        public float CardThickness => ScaledDepth;
        public float RestHeight => ScaledDepth;
        public float hA => ScaledWidth;
        public float ha => ScaledHeight;
        public float hC => HalfWidth;
        public float hc => HalfHeight;
        public Vector3 DefaultScale => CardScale;

        /// <summary>
        /// Divisor in ComputeScale: 0.05 × 0.01 / 0.01309 gives about 0.0382.
        /// </summary>
        static readonly float ThicknessRatio = 0.01309f;

        /// <summary>
        /// These paths are KeyPrefix followed by a string-table part, and they are built once, when
        /// the type is initialized.
        /// </summary>
        public static readonly string CardBackDirectory = App.Toolkit.DeviceProfile.KeyPrefix + StringTable.Li();

        public static readonly string CardBackDirectoryAlt = App.Toolkit.DeviceProfile.KeyPrefix + StringTable.LJ();

        public static readonly string DeckLayoutDirectory = App.Toolkit.DeviceProfile.KeyPrefix + StringTable.Lj();

        public static readonly string BackTexturePrefix = App.Toolkit.DeviceProfile.KeyPrefix + StringTable.LK();

        public static readonly string EmptyBackPath = null;

        /// <summary>
        /// Null, so GetPathForType reports no path for DeckSideXfile.
        /// </summary>
        public static readonly string DeckSideXFilePath = null;

        public static readonly string LettersPicsPath = App.Toolkit.DeviceProfile.KeyPrefix + StringTable.Lk();

        public static readonly string CardSpacePicPath = App.Toolkit.DeviceProfile.KeyPrefix + StringTable.LL();

        public static readonly string CardBackPicPath = App.Toolkit.DeviceProfile.KeyPrefix + StringTable.Ll();

        public static readonly string XFilePath = App.Toolkit.DeviceProfile.KeyPrefix + StringTable.LM();

        public static readonly string FallbackCardBackPath = App.Toolkit.DeviceProfile.KeyPrefix + StringTable.Lm();

        public static readonly string CardShadowPath = App.Toolkit.DeviceProfile.KeyPrefix + StringTable.LN();

        public static readonly string CardOutlinePath = App.Toolkit.DeviceProfile.KeyPrefix + StringTable.Ln();


        /// <summary>
        /// GetPrefix picks one of these three by device: Alt for HD tablets, Wide for LQ tablets,
        /// and the plain one otherwise. None of them carries KeyPrefix.
        /// </summary>
        public static readonly string BasePathPrefix = StringTable.LO();

        public static readonly string BasePathPrefixAlt = StringTable.Lo();

        public static readonly string BasePathPrefixWide = StringTable.LP();

        /// <summary>
        /// Valid phone back codes are 0 to 11. The file is numbered code + 1, so code 0 gives file
        /// 1.
        /// </summary>
        public static readonly int StandardBackCount = 12;

        public static readonly string StandardPathPart = StringTable.dP();

        public static readonly string StandardPathSuffix = StringTable.Text190();

        public static readonly string CardSpacesPath = StringTable.Lp();

        /// <summary>
        /// Same limit of 0 to 11 for tablets, checked in GetCardBackPath.
        /// </summary>
        public static readonly int WideBackCount = 12;

        public static readonly string WidePathPart = StringTable.dP();

        public static readonly string WidePathSuffix = StringTable.Text190();

        /// <summary>
        /// Tablet file-name parts: A for HD tablets, B for the others.
        /// </summary>
        public static readonly string WideVariantA = StringTable.Text29();

        public static readonly string WideVariantB = StringTable.Text29();

        public static readonly string CardSpacesSuffix = StringTable.LQ();

        public static readonly string LettersPicsRoot = App.Toolkit.DeviceProfile.KeyPrefix + StringTable.Lq();

        /// <summary>
        /// Built from LettersPicsRoot. Static initializers run in declaration order, and
        /// LettersPicsRoot is declared just above, so it is already set here.
        /// </summary>
        public static readonly string DeckSidePath = LettersPicsRoot + StringTable.LR();

        public static readonly string BackgroundRoot = App.Toolkit.DeviceProfile.KeyPrefix + StringTable.Lr();

        public static readonly string DeckFileRoot = App.Toolkit.DeviceProfile.KeyPrefix + StringTable.LS();

        public static readonly float CardWidthBase = 5.8f; // Raw area before game scaling.

        /// <summary>
        /// With CardScale at one and both screen factors at one, ApplyLayout gives a 5.8 × 8.12 ×
        /// 0.05 card with half sizes 2.9 and 4.06.
        /// </summary>
        public static readonly float CardHeightBase = 8.12f;

        public static readonly float CardDepthBase = 0.05f;

        public delegate bool SpaceRefreshHandler(int id);

        /// <summary>
        /// Picks the string-table part GetPrefix adds. Primary is used for back paths and Tertiary
        /// for card-space images.
        /// </summary>
        public enum LayoutVariant : int {
            Primary = 0,
            Secondary = 1,
            Tertiary = 2
        }

        public Dealer(Core.DeviceProfile device, ScreenController screens, CardsCore.Cards CoreCards, bool loadBacks_) {
            // Sizes start at zero and the scale at one until ApplyLayout runs. The deck manager is
            // attached later by the DeckManager constructor, and until then the methods that
            // depend on options fail.
            this.device = device;
            Log.B(this.device != null, StringTable.Text126());

            this.screens = screens;
            Log.B(this.screens != null, StringTable.kv());

            cards = CoreCards;
            Log.B(cards != null, StringTable.Text164());

            spaceRefresh = null;

            loadBacks = loadBacks_;

            ScaledWidth = 0;
            ScaledHeight = 0;
            ScaledDepth = 0;
            CardScale = new Vector3(1f, 1f, 1f);
            HalfWidth = 0;
            HalfHeight = 0;
        }

        public void AttachDeckManager(DeckManager mainClass) {
            deckManager = mainClass;
        }

        DeckManager GetDeckManager() {
            // Logs and returns null when no manager is attached.
            if (deckManager == null) {
                Log.e(StringTable.kW());
                return null;
            }

            return deckManager;
        }

        DeckManager.DecksOptions GetOptions() {
            // Reads deckManager.Options on every call, so a replaced Options object is seen at
            // once. Returns null, with a log entry, when either the manager or its options are
            // missing.
            if (deckManager == null) {
                Log.e(StringTable.kw());
                return null;
            }

            if (deckManager.Options == null) {
                Log.e(StringTable.kX());
                return null;
            }

            return deckManager.Options;
        }

        public void Setup(SpaceRefreshHandler captureDelegate = null, Core.DeviceProfile.Layout layout = Core.DeviceProfile.Layout.Unset) {
            // Stores the refresh callback and recomputes the sizes. In default mode it also checks
            // a stored setting file under the texture path, purging the cached texture folders and
            // writing 2 when the value is not 2. Finally it registers three callbacks with the
            // card library: the path for a type, the x-file path, and the texture file name.
            spaceRefresh = captureDelegate;

            // Zero arguments keep the current CardScale and only recompute the sizes from it.
            ApplyLayout(0, 0, layout); // Passing 0, 0 resets to defaults.

            if (App.Toolkit.DeviceProfile.IsDefaultMode()) {
                string texPath = device.a(StringTable.kx(), true);
                string CardFrontNameHiRes = texPath + StringTable.kY();
                // setting starts at 0 and is passed by reference to StorageFile.OverwriteStruct
                // only when the file exists. Any value other than 2 afterwards leads to the purge
                // and a write of 2, so the purge does not repeat while the file holds 2.
                int setting = 0;
                if (StorageFile.FileExists(CardFrontNameHiRes, false)) {
                    StorageFile.OverwriteStruct<int>(CardFrontNameHiRes, ref setting);
                }
                if (setting != 2) {
                    PurgeCachedTextures(texPath);
                    int newSetting = 2;
                    StorageFile.WriteStructFile<int>(CardFrontNameHiRes, ref newSetting);
                }
                cards.Open(CardBackDirectory, CardBackDirectoryAlt, null, texPath);
            }

            cards.A(new CardsCore.Cards.LayoutInfo(GetPathForType));
            cards.A(new CardsCore.Cards.StyleInfo(GetXFilePath));
            cards.A(new CardsCore.Cards.CardOptions2(GetTextureFilename));
            cards.z();
        }

        void PurgeCachedTextures(string codePath) {
            // Looks at two folders under codePath, numbered (i × 2) + 2: i = 0 gives 2 and i = 1
            // gives 4, each followed by a string-table suffix. In each folder that exists, every
            // listed subfolder has its filtered files deleted and is then removed, and after that
            // the folder itself is removed.
            Log.B(StringTable.ky());

            for ( int i = 0; i < 2; i++ ) {
                string path = codePath + StringTable.Text196() + ((i * 2) + 2).ToString() + StringTable.kZ();
                if (StorageFile.DirectoryExists(path, false)) {
                    string codeBackFilename;
                    List<string> layerMethodTabOKResDirs = LineReader.ListExisting(path, out codeBackFilename);
                    if (layerMethodTabOKResDirs != null) {
                        foreach (string letrsFile in layerMethodTabOKResDirs) {
                            Log.B(StringTable.kz() + letrsFile);

                            string letrsFileDirAndLetrsFile = path + StringTable.Text196() + letrsFile;

                            List<string> whatHadBeenLettersAndNumbersList = LineReader.ListFiltered(letrsFileDirAndLetrsFile, new string[] { StringTable.gm() }, out codeBackFilename);
                            if (whatHadBeenLettersAndNumbersList != null) {
                                foreach (string entry in whatHadBeenLettersAndNumbersList) {
                                    StorageFile.DeleteFile(letrsFileDirAndLetrsFile + StringTable.Text196() + entry, true); // Delete.
                                }
                            }

                            StorageFile.DeleteDirectory(letrsFileDirAndLetrsFile);
                        }
                    }

                    // Removed even when the listing returned null. codeBackFilename is reused by
                    // both listing calls, so only the message from the last call is logged.
                    StorageFile.DeleteDirectory(path); // Clobber directory.

                    if (StringUtil.a(codeBackFilename)) {
                        Log.e(codeBackFilename);
                    }
                }
            }

            Log.B(StringTable.LA());
        }

        public void ApplyLayout(float cardSectionWidth, float cardSectionHeight, Core.DeviceProfile.Layout layout = Core.DeviceProfile.Layout.Unset) {
            // Positive arguments update CardScale. Zero or negative ones keep the old X or Y, and
            // when neither argument is positive, Z is kept too. Example: width 2 with height 0 and
            // screen factors 0.5 and 1 gives scale (2, 1, 1.5), width 5.8 × 2 × 0.5 = 5.8, height
            // 8.12, depth 0.075 and half width 2.9.
            if ((cardSectionWidth > 0f) || (cardSectionHeight > 0f)) {
                if (cardSectionWidth > 0f) {
                    CardScale.X = cardSectionWidth;
                }
                if (cardSectionHeight > 0f) {
                    CardScale.Y = cardSectionHeight;
                }
                CardScale.Z = (CardScale.X + CardScale.Y) / 2f;
            }

            ScaledWidth = Dealer.CardWidthBase * CardScale.X;
            ScaledHeight = Dealer.CardHeightBase * CardScale.Y;
            ScaledDepth = Dealer.CardDepthBase * CardScale.Z;

            float zeroOneRealWidthClumpFract;
            float zeroOneRealHeightClumpFract;
            screens.GetLayoutScale(out zeroOneRealWidthClumpFract, out zeroOneRealHeightClumpFract, layout);

            ScaledWidth *= zeroOneRealWidthClumpFract;
            ScaledHeight *= zeroOneRealHeightClumpFract;

            HalfWidth = ScaledWidth * 0.5f;
            HalfHeight = ScaledHeight * 0.5f;

            // The library receives the final sizes plus scale factors that include the screen
            // factors for X and Y but not for Z.
            cards.SetSizes(ScaledWidth, ScaledHeight, ScaledDepth, CardScale.X * zeroOneRealWidthClumpFract, CardScale.Y * zeroOneRealHeightClumpFract, CardScale.Z);
        }

        public sbyte PrepareDeck(bool isScreenShot, sbyte desktopDefaultTexQuality, bool updateWithNeither = true) { // Returns -1 on error; 0 if nothing more to do; otherwise the load result.
            // Steps: refuse on phone family or when the device or options are missing, reload the
            // card list, apply the card back, and then check the screens. The back is therefore
            // applied even when the screen check then returns -1.
            if (App.Toolkit.DeviceProfile.IsPhoneFamily()) {
                Log.e(StringTable.Text197());
                return -1;
            }

            if (device == null) {
                Log.e(StringTable.La());
                return -1;
            }

            if (GetOptions() == null) {
                return -1;
            }

            cards.LoadCardList();

            deckManager.ApplyCardBack(false);

            if ((screens == null) || (screens.Stage == null)) {
                Log.e(StringTable.LB());
                return -1;
            }

            // When ApplyLevelFlags reports no change, the call ends with 1 for a screenshot and 0
            // otherwise.
            if (!cards.ApplyLevelFlags(screens.Stage.iy.CardTexQuality, desktopDefaultTexQuality)) {
                if (isScreenShot) {
                    return 1; // Screenshot wanted, but layout hasn't changed, so do it with the current texture size.
                }
                return 0;
            }

            // With updateWithNeither false this flag is simply true. Otherwise it is SetVariant's
            // result, called with false when a quality is forced and with the CheckContinue
            // callback's answer when none is.
            bool loadLocThreads = false;
            if (updateWithNeither) {
                if (desktopDefaultTexQuality > 0) {
                    loadLocThreads = cards.SetVariant(false);
                } else {
                    loadLocThreads = cards.SetVariant(CheckContinue());
                }
            } else {
                loadLocThreads = true;
            }

            string curDeckNameDesktop = GetOptions().CurDeckNameDesktop;
            sbyte rt = cards.TryActivateCard(curDeckNameDesktop, desktopDefaultTexQuality, isScreenShot);
            if (rt < 0) {
                // The || checks short-circuit, so GetCard is reached only when StringUtil.A
                // rejects the name, and .a() is called only on a non-null card. When any check
                // holds, the default name is stored and activated instead.
                if (StringUtil.A(curDeckNameDesktop) || (cards.GetCard(curDeckNameDesktop) == null) || cards.GetCard(curDeckNameDesktop).a()) {
                    Log.e(StringTable.Lb());
                    GetOptions().CurDeckNameDesktop = StringTable.kd();
                    rt = cards.TryActivateCard(GetOptions().CurDeckNameDesktop, desktopDefaultTexQuality, isScreenShot);
                }
            }

            if (rt < 0) {
                Log.e(StringTable.LC());
                return -1;
            }

            // Example: a result of 0 with the flag true resets every card shape and returns 0, or
            // returns 0 at once for a screenshot. A result such as 2 is returned as it is.
            if ((rt == 0) && loadLocThreads) {
                if (isScreenShot) {
                    return 0; // Not done loading before the screenshot.
                }

                if (!CheckAllCards(-1)) {
                    Log.e(StringTable.Lc());
                    return -1;
                }

                return 0;
            }

            return rt;
        }

        public bool CheckContinue() {
            if (spaceRefresh == null) {
                return false;
            }
            return spaceRefresh(-1);
        }

        public bool SetTextureQuality(sbyte texQualityIndex) {
            if ((screens == null) || (screens.Stage == null)) {
                Log.e(StringTable.LD());
                return false;
            }

            return cards.ApplyLevelFlags(screens.Stage.iy.CardTexQuality, texQualityIndex);
        }

        public bool Rebuild(DeckManager mainClass) {
            // Recomputes sizes with the current scale and sets the library's scale from
            // ComputeScale before the options are checked. It then copies CurrentCardShape into
            // CardShapeToUseDesktop, and in default mode loads the highlight when loadBacks is
            // set, prepares the deck as a screenshot, resets every card face and loads the
            // outline. It returns true even when the later texture loads or SetScale log errors.
            if ((device) == null) {
                Log.e(StringTable.Ld());
                return false;
            }

            ApplyLayout(0, 0, Core.DeviceProfile.Layout.Unset);

            float mssmax; float mssmin; float d3;
            ComputeScale(out mssmax, out mssmin, out d3);
            cards.a(mssmax, mssmin, d3, 1f);

            if (GetOptions() == null) {
                return false;
            }

            GetOptions().CardShapeToUseDesktop = GetOptions().CurrentCardShape;

            if (App.Toolkit.DeviceProfile.IsDefaultMode()) {
                if (loadBacks) {
                    cards.LoadHighlight();
                }

                PrepareDeck(true, 0);

                if (!CheckAllCards(-1)) {
                    Log.e(StringTable.Lc());
                    return false;
                }

                cards.LoadOutline();
            }

            if (!AreCardsLoaded()) {
                Log.e(StringTable.LE());
            }

            IsCardLayoutReady();

            float scaledWidth; float scaledHeight;
            // ComputeScale gives 0.029 and 0.0406, so the scale passed is 0.028565 × 0.039585 on
            // explicit tablets and 0.02842 × 0.039788 otherwise.
            if (App.Toolkit.DeviceProfile.IsTabletExplicit()) {
                scaledWidth = mssmax * 0.985f;
                scaledHeight = mssmin * 0.975f;
            }
            else {
                scaledWidth = mssmax * 0.98f;
                scaledHeight = mssmin * 0.98f;
            }

            if (!cards.SetScale(scaledWidth, scaledHeight, 0.01f)) {
                Log.e(StringTable.Le());
            }
            return true;
        }

        /// <summary>
        /// Walks 4 suits by ranks 1 to 14 with a running counter. Rank 14 is skipped but still
        /// advances the counter, so each suit takes 14 counter values: index 14 is suit 1 rank 1,
        /// and index 13 matches no card. With index -1 every card is set. The walk stops at the
        /// first failure.
        /// </summary>
        public bool CheckAllCards(int index) { // -1 checks all cards.
            if (App.Toolkit.DeviceProfile.IsPhoneFamily()) {
                Log.e(StringTable.Text197());
                return false;
            }

            if (GetOptions() == null) {
                return false;
            }

            int idx;
            int jdx;
            int inc = 0;

            for ( idx = 0; idx < 4; idx++ ) {
                for ( jdx = 1; jdx < 15; jdx++ ) {
                    if ((index < 0) || (inc == index)) { // -1 means draw all
                        // The Ace High (14) is skipped.
                        if ((jdx != 14) && (!SetCardShape(GetOptions().CardShapeToUseDesktop, (CardsCore.Cards.Suit)idx, (CardsCore.Cards.Rank)jdx))) {
                            return false;
                        }
                    }
                    inc++;
                }
            }

            return true;
        }

        public static string GetPrefix(LayoutVariant variant) {
            // An unknown variant is logged and uses the Text29 part. The device checks then run HD
            // tablet first, LQ tablet second, and everything else last.
            string ret;
            switch (variant) {
            case LayoutVariant.Primary:
                ret = StringTable.LF();
                break;
            case LayoutVariant.Secondary:
                ret = StringTable.Lf();
                break;
            case LayoutVariant.Tertiary:
                ret = StringTable.LG();
                break;
            default:
                ret = StringTable.Text29();
                Log.c((Log.LogEntry)null);
                break;
            }

            if (App.Toolkit.DeviceProfile.IsHdTabletExplicit()) {
                return Dealer.BasePathPrefixAlt + ret;
            }

            if (App.Toolkit.DeviceProfile.IsLQTabletExplicit()) {
                return Dealer.BasePathPrefixWide + ret;
            }

            return Dealer.BasePathPrefix + ret;
        }

        public static string GetCardBackPath(ref short backCode) {
            // Serves phone-family devices only; on others it logs and returns null. Tablets are
            // checked against WideBackCount and other phones against StandardBackCount. An
            // out-of-range code is logged and written back as 0 through ref, so the caller sees
            // the corrected value. Code 3 gives file number 4.
            if (!App.Toolkit.DeviceProfile.IsPhoneFamily()) {
                Log.c((Log.LogEntry)null);
                return null;
            }

            if (App.Toolkit.DeviceProfile.IsTabletExplicit()) {
                if ((backCode < 0) || (backCode >= Dealer.WideBackCount)) {
                    Log.e(StringTable.Lg() + backCode.ToString());
                    backCode = 0;
                }

                string append;
                if (App.Toolkit.DeviceProfile.IsHdTabletExplicit()) {
                    append = Dealer.WideVariantA;
                }
                else {
                    append = Dealer.WideVariantB;
                }

                return GetPrefix(LayoutVariant.Primary) + Dealer.WidePathPart + (backCode + 1).ToString() + append + Dealer.WidePathSuffix;
            }


            if ((backCode < 0) || (backCode >= Dealer.StandardBackCount)) {
                Log.e(StringTable.LH() + backCode.ToString());
                backCode = 0;
            }

            return GetPrefix(LayoutVariant.Primary) + Dealer.StandardPathPart + (backCode + 1).ToString() + Dealer.StandardPathSuffix;
        }

        string GetPathForType(CardsCore.Cards.PathType pathType) {
            // Registered with the library in Setup. Unknown types get null.
            switch (pathType) {
            case CardsCore.Cards.PathType.DeckSideXfile:
                return Dealer.DeckSideXFilePath;
            case CardsCore.Cards.PathType.LettersPics:
                if (!loadBacks) {
                    return null;
                }
                return Dealer.LettersPicsPath;
            case CardsCore.Cards.PathType.CardSpacePic:
                return Dealer.CardSpacePicPath;
            default:
                return null;
            }
        }

        string GetXFilePath(CardsCore.Cards.XFileType xFileType) {
            // Only the AllInOne type has a path. Every other type gets null.
            if (xFileType == CardsCore.Cards.XFileType.AllInOne) {
                return Dealer.XFilePath;
            }
            return null;
        }

        public string GetTextureFilename(Core.DeviceProfile profile, CardsCore.Cards deckCards, CardsCore.Cards.TextureFilenameType txtName_, bool isScreenShot) {
            // Registered with the library in Setup and also called directly by DeckManager. The
            // dealer's own cards field is used to find the base path.
            switch (txtName_) {
            case CardsCore.Cards.TextureFilenameType.CardBack:
                // On phone family this only logs and still goes on to check the base path.
                if (App.Toolkit.DeviceProfile.IsPhoneFamily()) {
                    Log.e(StringTable.Lh());
                }
                // The file name is appended only when StringUtil.a accepts the base path, and the
                // result is returned only if that file exists. Otherwise the method returns null.
                string charmName = cards.GetBasePath();
                if (StringUtil.a(charmName)) {
                    charmName += StringTable.Text369();
                    if (StorageFile.FileExists(charmName, false)) {
                        return charmName;
                    }
                }
                return null;
            case CardsCore.Cards.TextureFilenameType.FallbackCardBack:
                if (App.Toolkit.DeviceProfile.IsPhoneFamily()) {
                    if (App.Toolkit.DeviceProfile.IsHdTabletExplicit()) {
                        return GetPrefix(LayoutVariant.Primary) + Dealer.WidePathPart + StringTable.LI() + Dealer.WideVariantA + Dealer.WidePathSuffix;
                    }
                    if (App.Toolkit.DeviceProfile.IsLQTabletExplicit()) {
                        return GetPrefix(LayoutVariant.Primary) + Dealer.WidePathPart + StringTable.LI() + Dealer.WideVariantB + Dealer.WidePathSuffix;
                    }
                    return GetPrefix(LayoutVariant.Primary) + Dealer.StandardPathPart + StringTable.LI() + Dealer.StandardPathSuffix;
                }
                return Dealer.FallbackCardBackPath;
            case CardsCore.Cards.TextureFilenameType.CardShadow:
                // Blur mode 1 means printing without the soft shadow, so no shadow texture is
                // named.
                return blurMode == 1 ? null : Dealer.CardShadowPath;
            case CardsCore.Cards.TextureFilenameType.CardOutline:
                return Dealer.CardOutlinePath;
            case CardsCore.Cards.TextureFilenameType.DeckSide:
                if (App.Toolkit.DeviceProfile.IsPhoneFamily()) {
                    return Dealer.DeckSidePath;
                }
                string charmNameii = cards.GetBasePath();
                if (StringUtil.a(charmNameii)) {
                    charmNameii += StringTable.Text370();
                    if (StorageFile.FileExists(charmNameii, false)) {
                        return charmNameii;
                    }
                }
                return null;
            case CardsCore.Cards.TextureFilenameType.CardSpaces:
                if (App.Toolkit.DeviceProfile.IsPhoneFamily()) {
                    if (App.Toolkit.DeviceProfile.IsTabletExplicit()) {
                        return GetPrefix(LayoutVariant.Tertiary) + Dealer.CardSpacesSuffix;
                    }
                    return GetPrefix(LayoutVariant.Tertiary) + Dealer.CardSpacesPath;
                }
                return null;
            default:
                return null;
            }
        }

        public void ComputeScale(out float Width, out float Height, out float Thickness) {
            // Depends only on the base constants: width 0.029, height 0.0406 and thickness about
            // 0.0382.
            Width = Dealer.CardWidthBase * 0.005f;
            Height = Dealer.CardHeightBase * 0.005f;
            Thickness = Dealer.CardDepthBase * 0.01f / Dealer.ThicknessRatio;
        }

        public void GetBaseDimensions(out float Width, out float Height, out float Thickness) {
            Width = Dealer.CardWidthBase;
            Height = Dealer.CardHeightBase;
            Thickness = Dealer.CardDepthBase;
        }

        public bool AreCardsLoaded() {
            return cards.LoadBackTexture();
        }

        public bool IsCardLayoutReady() {
            return cards.LoadShadowTexture();
        }

        public bool SetCardShape(sbyte cardPackZIndex, CardsCore.Cards.Suit suit, CardsCore.Cards.Rank rank) {
            // Each call stores cardPackZIndex as CardShapeToUseDesktop and resets the library's
            // scale before asking it to build the card. AceHigh is passed on as AceLow.
            if (App.Toolkit.DeviceProfile.IsPhoneFamily()) {
                Log.e(StringTable.Text197());
                return false;
            }

            if (GetOptions() == null) {
                return false;
            }

            float mssmax; float mssmin; float d4;
            ComputeScale(out mssmax, out mssmin, out d4);
            cards.a(mssmax, mssmin, d4, 1f);

            GetOptions().CardShapeToUseDesktop = cardPackZIndex;

            if (!cards.a(suit, NormalizeRank(rank))) {
                return false;
            }

            return true;
        }

        public void ReleaseCards() {
            if (cards != null) {
                cards.ResetAll();
            }
        }

        public static CardsCore.Cards.Rank NormalizeRank(CardsCore.Cards.Rank rank) {
            // Rank 14 and rank 1 share a single face.
            if (rank == CardsCore.Cards.Rank.AceHigh) {
                return CardsCore.Cards.Rank.AceLow;
            }
            return rank;
        }

        // The short names the board and game controller call these by.
        public void A(SpaceRefreshHandler captureDelegate, Core.DeviceProfile.Layout layout) { Setup(captureDelegate, layout); }
        public void A(float cardSectionWidth, float cardSectionHeight, Core.DeviceProfile.Layout layout) { ApplyLayout(cardSectionWidth, cardSectionHeight, layout); }
        public sbyte Prepare(bool isScreenShot, sbyte desktopDefaultTexQuality, bool updateWithNeither) { return PrepareDeck(isScreenShot, desktopDefaultTexQuality, updateWithNeither); }
        public bool a(DeckManager mainClass) { return Rebuild(mainClass); }
        public void c() { ReleaseCards(); }
        public static CardsCore.Cards.Rank A(CardsCore.Cards.Rank rank) { return NormalizeRank(rank); }
        public static string hg => LettersPicsPath;
        public static string hh => CardBackPicPath;
        public static string hr => BackgroundRoot;
        public static string hS => DeckFileRoot;
        /// <summary>
        /// Returns the unscaled base height of 8.12, not ScaledHeight.
        /// </summary>
        public static float LiftHeight => CardHeightBase;
    }

}
