/*
 * Builds the card catalogue and loads card definitions. LoadSlots fills six stage groups from
 * listings under BasePath. For each stage, the IsCardFile callback uses the shared
 * CurrentSlotIndex to accept names; the names are then trimmed, optionally filtered, stamped with
 * their stage and sorted with CompareItems. LoadCardList rebuilds CardList from ListPath, sorts
 * it, then appends user entries and the decks kept in filteredCards, which SetCardNames and
 * TryAddCard maintain. TryActivateCard chains the rest in a fixed order: a name lookup,
 * LoadCardDefinition, ExportCard and SelectCard. LoadCardDefinition parses key/value lines into
 * CardPile and Attributes, and ExportCard reads both to assign slot textures.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using App.Toolkit;
using Core;
using Resources;

using CardKind = CardsCore.Cards.CardSource;
using DeviceProfile = App.Toolkit.DeviceProfile;

namespace CardsCore
{
    public partial class Cards
    {
        /// <summary>
        /// Fills Stages[0..5] in order and returns false at the first stage that fails. Groups
        /// already filled for earlier stages keep their entries. Returns true only when every stage
        /// yields at least one accepted name.
        /// </summary>
        public bool LoadSlots()
        {
            // Runs before the source and directory checks, so it happens even when the load then
            // fails.
            InitSpecialSlots();
            if (false == HasSource)
            {
                Log.Error(StringTable.Text182());
                return false;
            }
            if (false == StorageFile.DirectoryExists(BasePath, false))
            {
                Log.Error(StringTable.Text183());
                return false;
            }

            // CurrentSlotIndex is a field rather than a local because the IsCardFile callback
            // reads it during reader.Open to choose the stage title suffix. It must be set before
            // each stage's reader is opened.
            CurrentSlotIndex = 0;
            // Six stages, numbered 0 to 5, which match the cases in CompareItems.
            while (CurrentSlotIndex < 6)
            {
                StageItemList group = Stages[CurrentSlotIndex];
                // The listing path for a stage is BasePath, a separator string and that stage's
                // label.
                string listFile = BasePath + StringTable.Text184() + StageLabels[CurrentSlotIndex];
                if (false == StorageFile.DirectoryExists(listFile, false))
                {
                    Log.Error(StringTable.Text185() + listFile + StringTable.Text174());
                    return false;
                }

                // IsCardFile decides which names the reader will hand back through NextLine.
                var reader = new LineReader();
                if (false == reader.Open(listFile, new LineReader.LineHandler(IsCardFile), true))
                {
                    return false;
                }
                // Open can succeed while the reader is still not open; the reader is closed in
                // that case so it does not stay half-initialised.
                if (false == reader.IsOpen())
                {
                    reader.Close();
                    return false;
                }

                string line = null;
                CardItem[] items;
                // Reads until the first line without text. Entries past MaxEntries are read and
                // dropped rather than stopping the loop, so the reader is always drained before
                // Finish and Close.
                do
                {
                    line = reader.NextLine();
                    if (StringUtil.HasText(line) && group.Count < MaxEntries)
                    {
                        int lineLength = line.Length;
                        int suffixLength = StageTitles[CurrentSlotIndex].Length;
                        // Keeps a line only when the name left after removing the stage title and
                        // the four-character ending has 1 to BitsPerPixel - 1 characters. For
                        // example, with a 5-character title a 12-character line leaves a
                        // 3-character name, while a 9-character line leaves nothing and is
                        // skipped.
                        if (lineLength > suffixLength + 4 && lineLength < BitsPerPixel + suffixLength + 4)
                        {
                            // The name goes into the next free slot before it is counted. If the
                            // filter rejects it, Count is not advanced and the next accepted line
                            // overwrites that slot.
                            group.Items[group.Count].Name = line.Substring(0, lineLength - suffixLength - 4);
                            CardKind kind = GetCardKind(group.Items[group.Count].Name);
                            // Only stage 5 is passed through Filter, together with the kind from
                            // GetCardKind. For every other stage, and whenever Filter is null,
                            // each name that passes the length test is counted.
                            if (CurrentSlotIndex == 5 && Filter != null)
                            {
                                if (Filter(group.Items[group.Count].Name, kind))
                                {
                                    group.Count++;
                                }
                            }
                            else
                            {
                                group.Count++;
                            }
                        }
                    }
                } while (StringUtil.HasText(line));
                reader.Finish();
                reader.Close();

                // An empty stage fails the whole load, and later stages are not read.
                if (group.Count <= 0)
                {
                    Log.Error(StringTable.Text186() + StageLabels[CurrentSlotIndex] + StringTable.Text174());
                    return false;
                }

                // The stage is stamped on every entry because CompareItems switches on Stage to
                // choose which name to pin first.
                for (int i = 0; i < group.Count; i++)
                {
                    group.Items[i].Stage = CurrentSlotIndex;
                }

                // Sorts through a temporary array of copies and then copies the results back. Only
                // the first Count entries of group.Items are reordered; slots beyond Count are
                // left as they were.
                items = new CardItem[group.Count];
                for (int i = 0; i < group.Count; i++)
                {
                    items[i] = new CardItem();
                }
                for (int i = 0; i < group.Count; i++)
                {
                    items[i].CopyFrom(group.Items[i]);
                }
                Array.Sort(items, new Comparison<CardItem>(CompareItems));
                for (int i = 0; i < group.Count; i++)
                {
                    group.Items[i].CopyFrom(items[i]);
                }

                CurrentSlotIndex++;
            }
            return true;
        }

        /// <summary>
        /// Line handler for LoadSlots. It accepts a file name only if it has at least 5 characters
        /// and ends in one of four accepted four-character endings, compared case-insensitively.
        /// The current stage's title must sit directly before that ending, and the name must not
        /// begin with the excluded prefix. The lineNumber and folder arguments are not used.
        /// </summary>
        public bool IsCardFile(int lineNumber, string fileName, string folder)
        {
            if (fileName == null)
                return false;
            if (fileName.Length < 5)
                return false;

            string ending = fileName.Substring(fileName.Length - 4);
            if (false == StringUtil.EqualsIgnoreCase(ending, StringTable.Text187())
                && false == StringUtil.EqualsIgnoreCase(ending, StringTable.Text188())
                && false == StringUtil.EqualsIgnoreCase(ending, StringTable.Text189())
                && false == StringUtil.EqualsIgnoreCase(ending, StringTable.Text190()))
            {
                return false;
            }

            // Reads CurrentSlotIndex, so this method only gives meaningful results while LoadSlots
            // is iterating.
            int suffixLength = StageTitles[CurrentSlotIndex].Length;
            if (fileName.Length < 4 + suffixLength)
                return false;
            // Takes the tail made of the title plus the four-character ending. For example, with a
            // 3-character title and a 10-character name, the tail starts at index 3, and
            // StartsWith checks characters 3 to 5 against the title.
            ending = fileName.Substring(fileName.Length - 4 - suffixLength);
            if (false == ending.StartsWith(StageTitles[CurrentSlotIndex], StringComparison.OrdinalIgnoreCase))
                return false;
            if (fileName.StartsWith(StringTable.Text191(), StringComparison.OrdinalIgnoreCase))
                return false;
            return true;
        }

        /// <summary>
        /// Sort comparison for one stage group. Entries with a null name go last. Next, a
        /// stage-specific name, or a prefix for stages 2 and 3, is placed before everything else.
        /// The remaining names use culture-sensitive string.CompareTo.
        /// </summary>
        private int CompareItems(CardItem first, CardItem second)
        {
            if (first.Name == null && second.Name == null)
                return 0;
            if (first.Name == null)
                return 1;
            if (second.Name == null)
                return -1;

            // Switches only on first.Stage. This is sound because LoadSlots stamps the same stage
            // on every entry in a group before sorting. A stage outside 0 to 5 falls through to
            // the plain name comparison.
            switch (first.Stage)
            {
                case 0:
                    if (StringUtil.AreEqual(first.Name, StringTable.Text192()) && !StringUtil.AreEqual(second.Name, StringTable.Text192()))
                        return -1;
                    if (!StringUtil.AreEqual(first.Name, StringTable.Text192()) && StringUtil.AreEqual(second.Name, StringTable.Text192()))
                        return 1;
                    break;
                case 1:
                    if (StringUtil.AreEqual(first.Name, StringTable.Text193()) && !StringUtil.AreEqual(second.Name, StringTable.Text193()))
                        return -1;
                    if (!StringUtil.AreEqual(first.Name, StringTable.Text193()) && StringUtil.AreEqual(second.Name, StringTable.Text193()))
                        return 1;
                    break;
                case 2:
                // Stages 2 and 3 share one rule. Any name starting with the shared prefix ranks
                // ahead of names that do not, and names on the same side of that test fall back to
                // CompareTo.
                case 3:
                    if (first.Name.StartsWith(StringTable.Text194()) && !second.Name.StartsWith(StringTable.Text194()))
                        return -1;
                    if (!first.Name.StartsWith(StringTable.Text194()) && second.Name.StartsWith(StringTable.Text194()))
                        return 1;
                    break;
                case 4:
                    if (StringUtil.AreEqual(first.Name, StringTable.Text170()) && !StringUtil.AreEqual(second.Name, StringTable.Text170()))
                        return -1;
                    if (!StringUtil.AreEqual(first.Name, StringTable.Text170()) && StringUtil.AreEqual(second.Name, StringTable.Text170()))
                        return 1;
                    break;
                case 5:
                    if (StringUtil.AreEqual(first.Name, StringTable.Text171()) && !StringUtil.AreEqual(second.Name, StringTable.Text171()))
                        return -1;
                    if (!StringUtil.AreEqual(first.Name, StringTable.Text171()) && StringUtil.AreEqual(second.Name, StringTable.Text171()))
                        return 1;
                    break;
            }
            // Reached when neither name is pinned or both are, so ties among pinned names are
            // still ordered by name.
            return first.Name.CompareTo(second.Name);
        }

        /// <summary>
        /// Line handler for LoadCardList. It accepts names of at least 5 characters whose last four
        /// characters match the catalogue ending, ignoring case.
        /// </summary>
        private bool HasCardExtension(int lineNumber, string fileName, string folder)
        {
            if (fileName == null)
                return false;
            int length = fileName.Length;
            if (length < 5)
                return false;
            if (false == fileName.Substring(length - 4).Equals(StringTable.Text195(), StringComparison.OrdinalIgnoreCase))
                return false;
            return true;
        }

        /// <summary>
        /// Line handler for the user listing. It rejects every further name once CardList holds
        /// MaxCards. Otherwise it accepts a name only if folder + separator + fileName passes
        /// StorageFile.DirectoryExists.
        /// </summary>
        public bool CanAddFile(int lineNumber, string fileName, string folder)
        {
            if (CardList.Count >= MaxCards)
                return false;
            if (false == StorageFile.DirectoryExists(folder + StringTable.Text196() + fileName, false))
                return false;
            return true;
        }

        /// <summary>
        /// Rebuilds CardList. It first adds the catalogue entries, which are filtered and sorted.
        /// Then, when user cards are allowed and save data exists, it appends validated entries
        /// from the user path, followed by the decks in filteredCards. Returns false only for the
        /// early checks or an empty catalogue; problems with user entries do not fail the load.
        /// </summary>
        public bool LoadCardList()
        {
            // Rejected before CardList.Clear, so on this platform the previous list is left
            // intact.
            if (DeviceProfile.IsPhoneFamily())
            {
                Log.Error(StringTable.Text197());
                return false;
            }

            // Cleared before the remaining checks, so a failure after this point leaves CardList
            // empty.
            CardList.Clear();
            if (false == HasSource)
            {
                Log.Error(StringTable.Text182());
                return false;
            }
            if (false == StorageFile.DirectoryExists(ListPath, false))
            {
                Log.Error(StringTable.Text198());
                return false;
            }

            var reader = new LineReader();
            if (false == reader.Open(ListPath, new LineReader.LineHandler(HasCardExtension), true))
            {
                return false;
            }
            if (false == reader.IsOpen())
            {
                reader.Close();
                return false;
            }

            string line = null;
            do
            {
                line = reader.NextLine();
                // Adds at most MaxCards catalogue entries. The four-character ending is cut off,
                // and lineLength > 4 guarantees the remaining name is not empty.
                if (StringUtil.HasText(line) && CardList.Count < MaxCards)
                {
                    int lineLength = line.Length;
                    if (lineLength > 4)
                    {
                        string name = line.Substring(0, lineLength - 4);
                        CardKind kind = GetCardKind(name);
                        bool enabled = true;
                        // With no LoadFilter every entry is added and enabled. Otherwise the
                        // filter can reject the entry or set its enabled flag through the out
                        // parameter.
                        if (LoadFilter == null || LoadFilter(name, kind, out enabled))
                        {
                            CardList.Add(new CardDeck(name, true, null, enabled));
                        }
                    }
                }
            } while (StringUtil.HasText(line));
            reader.Finish();
            reader.Close();

            if (CardList.Count() == 0)
            {
                Log.Error(StringTable.Text199());
                return false;
            }

            // Only the catalogue entries are sorted. User and filteredCards entries are appended
            // afterwards, in the order they are read or stored, after the sorted block.
            CardList.Sort(CardSorter.Instance.Compare);

            if (false == UserCardsDisabled() && DeviceProfile.HasSaveData())
            {
                // Only logs and then carries on loading user entries.
                if (false == DeviceProfile.IsSupported() && false == DeviceProfile.HasAudio())
                {
                    Log.Error(StringTable.Text200());
                }

                sbyte variant = 1;
                string userPath = GetPath(variant > 0, false);
                if (StringUtil.HasText(userPath))
                {
                    if (StorageFile.DirectoryExists(userPath, false))
                    {
                        var userReader = new LineReader();
                        // CanAddFile acts as the handler, so names stop being accepted once
                        // CardList reaches MaxCards.
                        if (userReader.Open(userPath, new LineReader.LineHandler(CanAddFile), true))
                        {
                            if (userReader.IsOpen())
                            {
                                string userLine = null;
                                do
                                {
                                    userLine = userReader.NextLine();
                                    if (StringUtil.HasText(userLine) && CardList.Count < MaxCards)
                                    {
                                        // Unlike catalogue entries, a user line is used whole as
                                        // the name, with no ending removed. The deck is tied to
                                        // the user folder and added only if Validate(true, false)
                                        // accepts it.
                                        var card = new CardDeck(userLine, false, GetPath(variant > 0, false), true);
                                        if (card.Validate(true, false))
                                        {
                                            CardList.Add(card);
                                        }
                                    }
                                } while (StringUtil.HasText(userLine));
                                userReader.Finish();
                            }
                            userReader.Close();
                        }
                    }
                }
                else
                {
                    // A missing user path is reported, but the filteredCards decks are still
                    // appended below.
                    Log.ReportMissingPath(null);
                }

                // The decks registered through SetCardNames or TryAddCard are added as they stand,
                // after the user entries.
                if (filteredCards != null)
                {
                    foreach (CardDeck card in filteredCards)
                    {
                        CardList.Add(card);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Classifies a name by membership, checking PrimaryKeywords first. A name present in both
        /// sets is therefore Primary. An empty name is reported and yields None.
        /// </summary>
        public CardKind GetCardKind(string name)
        {
            if (StringUtil.IsEmpty(name))
            {
                Log.ReportEmptyArgument(null);
                return CardKind.None;
            }
            if (PrimaryKeywords.Contains(name))
                return CardKind.Primary;
            if (RankNames.Contains(name))
                return CardKind.Secondary;
            return CardKind.None;
        }

        /// <summary>
        /// Validates a full path and stores it in filteredCards unless it is already present. The
        /// out flags are cleared first, so callers can tell a validation failure (invalid), a
        /// repeat (duplicate) and a bad argument (both false) apart. With checkOnly set, a valid,
        /// new path returns true without being stored.
        /// </summary>
        public bool TryAddCard(string path, bool validateFiles, bool strict, bool checkOnly, out bool invalid, out bool duplicate)
        {
            invalid = false;
            duplicate = false;
            if (StringUtil.IsEmpty(path))
            {
                Log.ReportEmptyArgument(null);
                return false;
            }

            // The path is split into a file name and a folder; the deck needs both, and a missing
            // part is logged as its own error.
            string name = PathUtil.GetFileName(path);
            if (StringUtil.IsEmpty(name))
            {
                Log.Error(StringTable.Text201());
                return false;
            }

            string folder = PathUtil.GetDirectory(path);
            if (StringUtil.IsEmpty(folder))
            {
                Log.Error(StringTable.Text202());
                return false;
            }

            var card = new CardDeck(name, false, folder, true);
            if (false == card.Validate(validateFiles, strict))
            {
                invalid = true;
                Log.Error(StringTable.Text203());
                return false;
            }

            // Duplicates are found by comparing each stored deck's GetFullPath with the path
            // exactly as given.
            if (filteredCards != null)
            {
                foreach (CardDeck existing in filteredCards)
                {
                    if (StringUtil.AreEqual(existing.GetFullPath(), path))
                    {
                        duplicate = true;
                        return false;
                    }
                }
            }

            if (checkOnly)
                return true;

            // The list is created on first use, so filteredCards stays null until the first deck
            // is actually stored.
            if (filteredCards == null)
                filteredCards = new List<CardDeck>();
            filteredCards.Add(card);
            return true;
        }

        /// <summary>
        /// Replaces the whole set of extra decks. A null or empty array leaves filteredCards null
        /// and returns true. Otherwise every path is attempted, including after failures, and the
        /// result is false if any path was invalid, malformed or a repeat within the array. The new
        /// decks reach CardList only on the next LoadCardList.
        /// </summary>
        public bool SetCardNames(string[] paths)
        {
            filteredCards?.Clear();
            filteredCards = null;
            if (paths == null || paths.Length == 0)
                return true;

            // Created before the loop, so if every path fails, GetCardNames returns an empty array
            // rather than null.
            filteredCards = new List<CardDeck>();
            bool allAdded = true;
            foreach (string path in paths)
            {
                bool invalid, duplicate;
                if (false == TryAddCard(path, true, false, false, out invalid, out duplicate))
                {
                    allAdded = false;
                }
            }
            return allAdded;
        }

        /// <summary>
        /// Returns null when no set has been given, which is distinct from an empty array.
        /// Otherwise it returns the stored full paths in insertion order.
        /// </summary>
        public string[] GetCardNames()
        {
            if (filteredCards == null)
                return null;

            string[] names = new string[filteredCards.Count];
            for (int i = 0; i < names.Length; i++)
            {
                names[i] = filteredCards[i].GetFullPath();
            }
            return names;
        }

        public short GetCardCount()
        {
            // Narrowed to short, so a count above short.MaxValue would wrap to a negative value.
            return (short)CardList.Count();
        }

        /// <summary>
        /// Returns the index of the first entry whose name matches, or null. It logs every miss, so
        /// callers that only probe should use HasCard instead.
        /// </summary>
        public short? FindCardIndex(string name)
        {
            for (short i = 0; i < CardList.Count; i++)
            {
                if (StringUtil.AreEqual(name, CardList[i].Name))
                    return i;
            }
            Log.Error(StringTable.Text204() + name);
            return null;
        }

        /// <summary>
        /// Same search as FindCardIndex, but it logs a miss only when logMissing is set.
        /// </summary>
        public bool HasCard(string name, bool logMissing = false)
        {
            for (short i = 0; i < CardList.Count; i++)
            {
                if (StringUtil.AreEqual(name, CardList[i].Name))
                    return true;
            }
            if (logMissing)
            {
                Log.Error(StringTable.Text204() + name);
            }
            return false;
        }

        /// <summary>
        /// Inherits the miss logging from FindCardIndex.
        /// </summary>
        public CardDeck GetCard(string name)
        {
            short? index = FindCardIndex(name);
            if (false == index.HasValue)
                return null;
            return CardList[index.Value];
        }

        /// <summary>
        /// Any index outside 0 to Count - 1 is logged and returns null instead of throwing.
        /// </summary>
        public CardDeck GetCardAt(short index)
        {
            if (index < 0 || index >= CardList.Count)
            {
                Log.Error(StringTable.Text205() + index.ToString());
                return null;
            }
            return CardList[index];
        }

        /// <summary>
        /// A positive level overrides quality and always requests size 1024 with mode 0, passing
        /// level - 1. For example, level 2 gives SetBoardSize(1024, 0, 1). Otherwise quality 3
        /// gives (512, 1, 1), 2 gives (512, 1, 0), 1 gives (256, 1, 0), and any other value gives
        /// (128, 1, 0).
        /// </summary>
        public bool ApplyLevelFlags(sbyte quality, sbyte level)
        {
            if (level > 0)
                return SetBoardSize(1024, 0, level - 1);

            int size, extra;
            if (quality == 3)
            {
                size = 512;
                extra = 1;
            }
            else if (quality == 2)
            {
                size = 512;
                extra = 0;
            }
            else if (quality == 1)
            {
                size = 256;
                extra = 0;
            }
            else
            {
                size = 128;
                extra = 0;
            }
            return SetBoardSize(size, 1, extra);
        }

        /// <summary>
        /// Stores the flag and reports whether it changed. Only on a change, and only when
        /// ActiveFileName has text, the file name's ending is swapped to match the new flag. For
        /// example, a name ending in the non-alternate ending loses its last six characters and
        /// gets the alternate ending appended. A name with neither ending simply gets the new
        /// ending appended.
        /// </summary>
        public bool SetVariant(bool alternate)
        {
            bool changed = false;
            if (IsAlternate != alternate)
                changed = true;
            IsAlternate = alternate;

            if (changed && StringUtil.HasText(ActiveFileName))
            {
                if (ActiveFileName.EndsWith(StringTable.Text180()) || ActiveFileName.EndsWith(StringTable.Text181()))
                {
                    ActiveFileName = ActiveFileName.Substring(0, ActiveFileName.Length - 6);
                }
                if (IsAlternate)
                    ActiveFileName += StringTable.Text181();
                else
                    ActiveFileName += StringTable.Text180();
            }
            return changed;
        }

        public bool GetVariant()
        {
            return IsAlternate;
        }

        /// <summary>
        /// SelectedIndex is updated before SetBasePath runs and is not restored if that call fails.
        /// </summary>
        public bool SelectCard(int index)
        {
            if (index < 0 || index >= GetCardCount())
                return false;

            SelectedIndex = index;
            if (false == SetBasePath(ActiveFileName, GetFace(index, null, false), true, true))
            {
                Log.Error(StringTable.Text206());
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns -1 on failure, 0 when the card is active and needs no rebuild, and 1 when a
        /// rebuild is needed or was forced. The definition must be loaded before ExportCard,
        /// because ExportCard reads the CardPile and Attributes it fills.
        /// </summary>
        public sbyte TryActivateCard(string name, sbyte level, bool force)
        {
            short? found = FindCardIndex(name);
            if (false == found.HasValue)
                return -1;
            short index = found.Value;

            if (false == LoadCardDefinition(name))
                return -1;
            if (false == ExportCard(name, level))
                return -1;

            // When selection fails, force turns the failure into 1 instead of -1. The error is
            // still logged.
            if (false == SelectCard(index))
            {
                Log.Error(StringTable.Text206());
                if (force)
                    return 1;
                return -1;
            }

            // With force set, ValidateAll is skipped and 1 is returned straight away.
            if (false == NeedsRebuild())
                return 0;
            if (force)
                return 1;
            if (ValidateAll() < 0)
                return -1;
            return 1;
        }

        /// <summary>
        /// Shared contract of the Parse helpers. They return false without logging when the line is
        /// empty or does not start with key, so LoadCardDefinition's chain moves on to the next
        /// key. When the key matches but the pattern or conversion fails, they log and return
        /// false. The ref target is written only on success.
        /// </summary>
        private bool ParseStringValue(string line, string key, ref string value)
        {
            if (StringUtil.IsEmpty(line))
                return false;
            if (false == line.StartsWith(key))
                return false;

            // The key is placed into the pattern unescaped, so any regex metacharacters in it
            // change the pattern. Group 1 holds the value.
            var regex = new Regex(StringTable.Text207() + key + StringTable.Text208());
            Match match = regex.Match(line);
            if (false == match.Success)
            {
                Log.Error(StringTable.Text209() + key + StringTable.Text210() + line);
                return false;
            }
            value = match.Groups[1].Value;
            return true;
        }

        private bool ParseFloatValue(string line, string key, ref float value)
        {
            if (StringUtil.IsEmpty(line))
                return false;
            if (false == line.StartsWith(key))
                return false;

            var regex = new Regex(StringTable.Text207() + key + StringTable.Text208());
            Match match = regex.Match(line);
            if (false == match.Success)
            {
                Log.Error(StringTable.Text211() + key + StringTable.Text210() + line);
                return false;
            }

            float parsed;
            // Invariant culture makes '.' the decimal separator whatever the user's locale is.
            if (false == float.TryParse(match.Groups[1].Value, NumberStyles.Float, CultureInfo.InvariantCulture, out parsed))
            {
                Log.Error(StringTable.Text212() + line);
                return false;
            }
            value = parsed;
            return true;
        }

        /// <summary>
        /// Tries the four-component pattern first. If it matches, all four values must parse, and
        /// the fourth must be exactly 0, or the line is rejected. Otherwise it falls back to the
        /// three-component pattern. Set is called only after every component parses.
        /// </summary>
        private bool ParseColourValue(string line, string key, ref Engine.ColourRGB value)
        {
            if (StringUtil.IsEmpty(line))
                return false;
            if (false == line.StartsWith(key))
                return false;

            var rgbaRegex = new Regex(StringTable.Text207() + key + StringTable.Text213());
            Match match = rgbaRegex.Match(line);
            float red, green, blue, alpha;
            if (match.Success)
            {
                if (false == float.TryParse(match.Groups[1].Value, NumberStyles.Float, CultureInfo.InvariantCulture, out red))
                {
                    Log.Error(StringTable.Text214() + line);
                    return false;
                }
                if (false == float.TryParse(match.Groups[2].Value, NumberStyles.Float, CultureInfo.InvariantCulture, out green))
                {
                    Log.Error(StringTable.Text215() + line);
                    return false;
                }
                if (false == float.TryParse(match.Groups[3].Value, NumberStyles.Float, CultureInfo.InvariantCulture, out blue))
                {
                    Log.Error(StringTable.Text216() + line);
                    return false;
                }
                if (false == float.TryParse(match.Groups[4].Value, NumberStyles.Float, CultureInfo.InvariantCulture, out alpha))
                {
                    Log.Error(StringTable.Text217() + line);
                    return false;
                }
                // A four-component match whose last value is anything but 0 fails here and does
                // not fall back to the three-component pattern.
                if (alpha != 0f)
                {
                    Log.Error(StringTable.Text218() + line);
                    return false;
                }
                value.Set(red, green, blue);
                return true;
            }

            var rgbRegex = new Regex(StringTable.Text207() + key + StringTable.Text219());
            match = rgbRegex.Match(line);
            if (false == match.Success)
            {
                Log.Error(StringTable.Text220() + key + StringTable.Text210() + line);
                return false;
            }

            float r;
            if (false == float.TryParse(match.Groups[1].Value, NumberStyles.Float, CultureInfo.InvariantCulture, out r))
            {
                Log.Error(StringTable.Text214() + line);
                return false;
            }
            float g;
            if (false == float.TryParse(match.Groups[2].Value, NumberStyles.Float, CultureInfo.InvariantCulture, out g))
            {
                Log.Error(StringTable.Text215() + line);
                return false;
            }
            float b;
            if (false == float.TryParse(match.Groups[3].Value, NumberStyles.Float, CultureInfo.InvariantCulture, out b))
            {
                Log.Error(StringTable.Text216() + line);
                return false;
            }
            value.Set(r, g, b);
            return true;
        }

        private bool ParseIntValue(string line, string key, ref int value)
        {
            if (StringUtil.IsEmpty(line))
                return false;
            if (false == line.StartsWith(key))
                return false;

            var regex = new Regex(StringTable.Text207() + key + StringTable.Text208());
            Match match = regex.Match(line);
            if (false == match.Success)
            {
                Log.Error(StringTable.Text221() + key + StringTable.Text210() + line);
                return false;
            }

            int parsed;
            // A number outside int's range fails TryParse and is logged like any other bad number.
            if (false == int.TryParse(match.Groups[1].Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out parsed))
            {
                Log.Error(StringTable.Text222() + line);
                return false;
            }
            value = parsed;
            return true;
        }

        private bool ParseShortValue(string line, string key, ref short value)
        {
            if (StringUtil.IsEmpty(line))
                return false;
            if (false == line.StartsWith(key))
                return false;

            var regex = new Regex(StringTable.Text207() + key + StringTable.Text208());
            Match match = regex.Match(line);
            if (false == match.Success)
            {
                Log.Error(StringTable.Text223() + key + StringTable.Text210() + line);
                return false;
            }

            short parsed;
            // Values outside -32768 to 32767 fail to parse; for example, 40000 is logged and
            // rejected.
            if (false == short.TryParse(match.Groups[1].Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out parsed))
            {
                Log.Error(StringTable.Text224() + line);
                return false;
            }
            value = parsed;
            return true;
        }

        private bool ParseSByteValue(string line, string key, ref sbyte value)
        {
            if (StringUtil.IsEmpty(line))
                return false;
            if (false == line.StartsWith(key))
                return false;

            var regex = new Regex(StringTable.Text207() + key + StringTable.Text208());
            Match match = regex.Match(line);
            if (false == match.Success)
            {
                Log.Error(StringTable.Text225() + key + StringTable.Text210() + line);
                return false;
            }

            sbyte parsed;
            // Only -128 to 127 parse; for example, 200 is logged and rejected rather than wrapped.
            if (false == sbyte.TryParse(match.Groups[1].Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out parsed))
            {
                Log.Error(StringTable.Text226() + line);
                return false;
            }
            value = parsed;
            return true;
        }

        private bool ParseBoolValue(string line, string key, ref bool value)
        {
            if (StringUtil.IsEmpty(line))
                return false;
            if (false == line.StartsWith(key))
                return false;

            var regex = new Regex(StringTable.Text207() + key + StringTable.Text208());
            Match match = regex.Match(line);
            if (false == match.Success)
            {
                Log.Error(StringTable.Text227() + key + StringTable.Text210() + line);
                return false;
            }

            int parsed;
            if (false == int.TryParse(match.Groups[1].Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out parsed))
            {
                Log.Error(StringTable.Text228() + line);
                return false;
            }
            // Only 0 and 1 are accepted. For example, 2 parses as an int but is rejected here.
            if (parsed < 0 || parsed > 1)
            {
                Log.Error(StringTable.Text229() + line);
                return false;
            }
            value = parsed > 0;
            return true;
        }

        /// <summary>
        /// Resets CardPile and Attributes, finds the card's file through GetCard and GetFilePath,
        /// and reads it line by line. Each line is matched against the known keys in a fixed order.
        /// Fields with no matching line keep their reset values. Unknown lines are ignored, and the
        /// result is true once the file opens, whether or not any key matched.
        /// </summary>
        public bool LoadCardDefinition(string name)
        {
            if (DeviceProfile.IsPhoneFamily())
            {
                Log.Error(StringTable.Text197());
                return false;
            }

            // The reset happens before the HasSource check, so any failure after it still leaves
            // the defaults in place.
            CardPile = new Deck(true);
            Attributes = default(CardAttributes);
            if (false == HasSource)
            {
                Log.Error(StringTable.Text182());
                return false;
            }

            CardDeck card = GetCard(name);
            if (card == null)
                return false;

            string path = card.GetFilePath(ListPath, true);
            if (path == null)
                return false;

            var file = new StorageFile();
            if (false == file.OpenTextReader(path, true))
            {
                Log.Error(StringTable.Text230() + path);
                return false;
            }

            string line;
            sbyte cornerStyle = 0;
            while ((line = file.ReadLine()) != null)
            {
                // Each parser returns true when it accepts the line, which ends the && chain, so a
                // line updates at most one field. Because keys are matched with StartsWith, a key
                // listed earlier takes lines that also begin with it.
                if (!ParseFloatValue(line, StringTable.Text231(), ref CardPile.Transparency)
                    && !ParseBoolValue(line, StringTable.Text232(), ref CardPile.IsVisible)
                    && !ParseColourValue(line, StringTable.Text233(), ref CardPile.BackColour)
                    && !ParseFloatValue(line, StringTable.Text234(), ref CardPile.BackBounds.W)
                    && !ParseFloatValue(line, StringTable.Text235(), ref CardPile.BackBounds.H)
                    && !ParseFloatValue(line, StringTable.Text236(), ref CardPile.BackBounds.X)
                    && !ParseFloatValue(line, StringTable.Text237(), ref CardPile.BackBounds.Y)
                    && !ParseFloatValue(line, StringTable.Text238(), ref CardPile.BorderScale)
                    && !ParseSByteValue(line, StringTable.Text239(), ref CardPile.BackLayer)
                    && !ParseSByteValue(line, StringTable.Text240(), ref CardPile.BackIndex)
                    && !ParseSByteValue(line, StringTable.Text241(), ref CardPile.BorderLayer)
                    && !ParseFloatValue(line, StringTable.Text242(), ref CardPile.BorderBounds.X)
                    && !ParseFloatValue(line, StringTable.Text243(), ref CardPile.BorderBounds.Y)
                    && !ParseFloatValue(line, StringTable.Text244(), ref CardPile.BorderBounds.W)
                    && !ParseFloatValue(line, StringTable.Text245(), ref CardPile.BorderBounds.H)
                    && !ParseIntValue(line, StringTable.Text246(), ref CardPile.Order)
                    && !ParseSByteValue(line, StringTable.Text247(), ref CardPile.ShadowLayer)
                    && !ParseColourValue(line, StringTable.Text248(), ref CardPile.HeartsColour)
                    && !ParseColourValue(line, StringTable.Text249(), ref CardPile.DiamondsColour)
                    && !ParseColourValue(line, StringTable.Text250(), ref CardPile.SpadesColour)
                    && !ParseColourValue(line, StringTable.Text251(), ref CardPile.ClubsColour)
                    && !ParseSByteValue(line, StringTable.Text252(), ref CardPile.RankLayer)
                    && !ParseBoolValue(line, StringTable.Text253(), ref CardPile.ShowRank)
                    && !ParseSByteValue(line, StringTable.Text254(), ref CardPile.SuitLayer)
                    && !ParseFloatValue(line, StringTable.Text255(), ref CardPile.RankBounds.X)
                    && !ParseFloatValue(line, StringTable.Text256(), ref CardPile.RankBounds.Y)
                    && !ParseFloatValue(line, StringTable.Text257(), ref CardPile.RankBounds.W)
                    && !ParseFloatValue(line, StringTable.Text258(), ref CardPile.RankBounds.H)
                    && !ParseSByteValue(line, StringTable.Text259(), ref CardPile.CornerLayer)
                    && !ParseFloatValue(line, StringTable.Text260(), ref CardPile.CornerSpacing))
                {
                    // The corner style is read into a local sbyte first and then cast to
                    // CardPhase, because a ref to the enum field cannot go to ParseSByteValue.
                    if (ParseSByteValue(line, StringTable.Text261(), ref cornerStyle))
                    {
                        CardPile.CornerStyle = (CardPhase)cornerStyle;
                    }
                    else if (!ParseFloatValue(line, StringTable.Text262(), ref CardPile.CornerSize.W)
                        && !ParseFloatValue(line, StringTable.Text263(), ref CardPile.CornerSize.H)
                        && !ParseFloatValue(line, StringTable.Text264(), ref CardPile.IndexBounds.W)
                        && !ParseFloatValue(line, StringTable.Text265(), ref CardPile.IndexBounds.H)
                        && !ParseFloatValue(line, StringTable.Text266(), ref CardPile.IndexBounds.X)
                        && !ParseFloatValue(line, StringTable.Text267(), ref CardPile.IndexBounds.Y)
                        && !ParseSByteValue(line, StringTable.Text268(), ref CardPile.IndexLayer)
                        && !ParseFloatValue(line, StringTable.Text269(), ref CardPile.PipBounds.X)
                        && !ParseFloatValue(line, StringTable.Text270(), ref CardPile.PipBounds.Y)
                        && !ParseFloatValue(line, StringTable.Text271(), ref CardPile.PipBounds.W)
                        && !ParseFloatValue(line, StringTable.Text272(), ref CardPile.PipBounds.H)
                        && !ParseSByteValue(line, StringTable.Text273(), ref Attributes.Slot1Hidden)
                        && !ParseSByteValue(line, StringTable.Text274(), ref Attributes.Slot2Hidden)
                        && !ParseSByteValue(line, StringTable.Text275(), ref Attributes.Slot3Hidden)
                        && !ParseSByteValue(line, StringTable.Text276(), ref Attributes.Slot4Hidden)
                        && !ParseSByteValue(line, StringTable.Text277(), ref Attributes.Slot5Hidden)
                        && !ParseSByteValue(line, StringTable.Text278(), ref Attributes.Slot6Hidden)
                        && !ParseSByteValue(line, StringTable.Text279(), ref Attributes.Slot7Hidden))
                    {
                        // Symbol lines are found by prefix and handed to FindSymbol, with a second
                        // key string and a slot number, to fill the matching Attributes symbol.
                        if (line.StartsWith(StringTable.Text280()))
                        {
                            FindSymbol(line, StringTable.Text281(), 0, ref Attributes.Slot0Symbol);
                        }
                        else if (line.StartsWith(StringTable.Text282()))
                        {
                            FindSymbol(line, StringTable.Text283(), 1, ref Attributes.Slot1Symbol);
                        }
                        else if (line.StartsWith(StringTable.Text284()))
                        {
                            FindSymbol(line, StringTable.Text285(), 2, ref Attributes.Slot2Symbol);
                        }
                        else if (line.StartsWith(StringTable.Text286()))
                        {
                            FindSymbol(line, StringTable.Text287(), 3, ref Attributes.Slot3Symbol);
                        }
                        else if (line.StartsWith(StringTable.Text288()))
                        {
                            FindSymbol(line, StringTable.Text289(), 4, ref Attributes.Slot4Symbol);
                        }
                        else if (line.StartsWith(StringTable.Text290()))
                        {
                            FindSymbol(line, StringTable.Text291(), 5, ref Attributes.Slot7Symbol);
                        }
                        else if (line.StartsWith(StringTable.Text292()))
                        {
                            FindSymbol(line, StringTable.Text293(), 5, ref Attributes.Slot6Symbol);
                        }
                        else if (line.StartsWith(StringTable.Text294()))
                        {
                            FindSymbol(line, StringTable.Text295(), 5, ref Attributes.Slot5Symbol);
                        }
                        else
                        {
                            // Last fallback. A line that fits no key fails this parse silently and
                            // is skipped.
                            ParseSByteValue(line, StringTable.Text296(), ref Attributes.Extra);
                        }
                    }
                }
            }
            // The file is closed only here, after the whole file has been read.
            file.Close();
            return true;
        }

        /// <summary>
        /// Sets slot textures from the loaded Attributes and CardPile, so it relies on
        /// LoadCardDefinition having run first. It returns false only when the card is unknown or
        /// its suits fail to load. A slot whose Hidden flag is non-zero is left untouched rather
        /// than cleared.
        /// </summary>
        public bool ExportCard(string name, sbyte level)
        {
            // These run before the card lookup, so they apply the current CardPile even when the
            // name then fails.
            ApplyLayout();
            SetState(CardPile);

            CardDeck card = GetCard(name);
            if (card == null)
                return false;
            // Only external cards load suits from their full path; a negative result from
            // LoadSuits aborts the export.
            if (card.IsExternal() && LoadSuits(card.GetFullPath(), false) < 0)
                return false;

            string texture;
            // Slot 0 is always set. A positive level swaps the symbol-derived texture for a fixed
            // one.
            if (level > 0)
            {
                texture = StringTable.Text297();
            }
            else
            {
                texture = GetSlot0(Attributes.Slot0Symbol, null) + StringTable.Text119();
            }
            string folder = BasePath + StringTable.Text298();
            SetSlotPair(0, folder, texture);

            if (Attributes.Slot1Hidden == 0)
            {
                // Levels 1 and 2 each use their own fixed texture; any other level builds the name
                // from Slot1Symbol.
                if (level == 2)
                {
                    texture = StringTable.Text299();
                }
                else if (level == 1)
                {
                    texture = StringTable.Text300();
                }
                else
                {
                    texture = GetSlot1(Attributes.Slot1Symbol, null) + StringTable.Text120();
                }
                folder = BasePath + StringTable.Text301();
                SetSlotPair(1, folder, texture);
            }

            if (Attributes.Slot2Hidden == 0)
            {
                texture = GetSlot2(Attributes.Slot2Symbol, null) + StringTable.Text121();
                folder = BasePath + StringTable.Text302();
                SetSlotPair(2, folder, texture);
            }

            if (Attributes.Slot3Hidden == 0)
            {
                texture = GetSlot3(Attributes.Slot3Symbol, null) + StringTable.Text122();
                folder = BasePath + StringTable.Text303();
                SetSlotPair(3, folder, texture);
            }

            if (Attributes.Slot4Hidden == 0)
            {
                texture = GetSlot4(Attributes.Slot4Symbol, null) + StringTable.Text123();
                folder = BasePath + StringTable.Text304();
                SetSlotPair(4, folder, texture);
            }

            // Slots 7, 6 and 5 share one folder and GetSlot5. A positive symbol sets the slot's
            // texture, while zero or a negative value clears the slot by passing nulls.
            if (Attributes.Slot7Hidden == 0)
            {
                if (Attributes.Slot7Symbol > 0)
                {
                    texture = GetSlot5(Attributes.Slot7Symbol, null) + StringTable.Text124();
                    folder = BasePath + StringTable.Text305();
                    SetSlotPair(7, folder, texture);
                }
                else
                {
                    SetSlotPair(7, null, null);
                }
            }

            if (Attributes.Slot6Hidden == 0)
            {
                if (Attributes.Slot6Symbol > 0)
                {
                    texture = GetSlot5(Attributes.Slot6Symbol, null) + StringTable.Text306();
                    folder = BasePath + StringTable.Text305();
                    SetSlotPair(6, folder, texture);
                }
                else
                {
                    SetSlotPair(6, null, null);
                }
            }

            if (Attributes.Slot5Hidden == 0)
            {
                if (Attributes.Slot5Symbol > 0)
                {
                    texture = GetSlot5(Attributes.Slot5Symbol, null) + StringTable.Text307();
                    folder = BasePath + StringTable.Text305();
                    SetSlotPair(5, folder, texture);
                }
                else
                {
                    SetSlotPair(5, null, null);
                }
            }

            return true;
        }
    }
}
