/*
 * Loads language files into in-memory phrase tables and answers lookups by section name or by
 * index. LoadLanguage lists the language files of a folder, picks the initial language and reads
 * each file's code and author header. While status is 1, ApplyOverlay may add more folders;
 * CommitLanguage then raises status to 2 and parses the selected language from every overlay, in
 * registration order, into the current table. Each data line 'key=cell#cell' becomes one Section
 * whose PhraseHolders keep the cells in order. Lookups search the table chosen by activeTable, and
 * in some cases a missing name is copied from language 0, which is loaded into the second table on
 * demand. Committing or changing the language reloads the current table and passes the new author
 * to the subscribed handlers.
 */
using FileEnumerator = App.Toolkit.LineReader;
using System;
using System.Collections.Generic;
using Core;
using App.Toolkit;
using Resources;
namespace App.Toolkit
{
    public static partial class LanguageManager
    {
        //## GLOBAL VARIABLES
        #region GLOBAL VARIABLES
        // path where file related to language are stored
        private static readonly string languageFolder = DeviceProfile.KeyPrefix + StringTable.Text2727();
        // path of the fallback folder
        private static readonly string fallbackFolder = DeviceProfile.KeyPrefix + StringTable.Text2728();
        // language changed handlers
        private static LanguageChangedHandler languageChanged = null;
        /// <summary>
        /// Eight plural-rule slots. UpdatePluralForm picks one by matching the selected language's
        /// name against StringTable.Text2690 through Text2697 in order, so Default pairs with
        /// Text2690 and Seventh with Text2697, and any name outside that list also yields Default.
        /// Apart from the IsXForm queries, the value only gates the default-language fallback in
        /// FindSectionIndex, which is skipped while the form is Default.
        /// </summary>
        internal enum PluralForm : int
        {
            Default,
            First,
            Second,
            Third,
            Fourth,
            Fifth,
            Sixth,
            Seventh
        }

        #endregion

        // STATUS of language data.
        // 0    - before initialization,
        // 1    - after initialization,
        // 2    - after loading language
        private static sbyte status = 0;
        // load only files matching the specific name
        private static bool specificOnly = false;
        // index of selected language file
        private static int currentIndex = 0;
        // plural form of selected language
        private static LanguageManager.PluralForm pluralForm = LanguageManager.PluralForm.Default;
        // language files
        private static List<LanguageManager.LanguageInfo> languages = new List<LanguageManager.LanguageInfo>();
        // overlay folders
        private static List<LanguageManager.OverlayEntry> overlays = new List<LanguageManager.OverlayEntry>();
        // loaded sections
        // 0    - current language
        // 1    - default language
        private static List<LanguageManager.Section>[] sections
            = new List<LanguageManager.Section>[] { new List<LanguageManager.Section>(), new List<LanguageManager.Section>() };
        // in-use list
        // 0    - current language
        // 1    - default language
        private static sbyte activeTable = 0;

        // INITIALIZATION & FINALIZATION
        #region INITIALIZATION & FINALIZATION

        public static void AddLanguageChanged(LanguageManager.LanguageChangedHandler handler)
        {
            // Lock-free subscription: it snapshots the handler field, builds the combined delegate
            // from that snapshot and publishes it only if the field still holds the snapshot.
            // Delegates are immutable, so an add or remove from another thread that lands between
            // the read and the write is not lost.
            LanguageManager.LanguageChangedHandler current = languageChanged;
            LanguageManager.LanguageChangedHandler original;
            do
            {
                original = current;
                LanguageManager.LanguageChangedHandler combined = (LanguageManager.LanguageChangedHandler)global::System.Delegate.Combine((global::System.Delegate)original, (global::System.Delegate)handler);
                // CompareExchange returns what the field held before the attempt. If that equals
                // original, the swap happened and the loop ends; otherwise current already holds
                // the newer value for the next pass.
                current = global::System.Threading.Interlocked.CompareExchange<LanguageManager.LanguageChangedHandler>(ref LanguageManager.languageChanged, combined, original);
            }
            while ((object)current != (object)original);
        }

        /// <summary>
        /// Mirror of AddLanguageChanged with the same compare-and-swap retry loop.
        /// </summary>
        public static void RemoveLanguageChanged(LanguageManager.LanguageChangedHandler handler)
        {
            LanguageManager.LanguageChangedHandler current = languageChanged;
            LanguageManager.LanguageChangedHandler original;
            do
            {
                original = current;
                // Delegate.Remove drops the last matching entry from the invocation list and
                // returns the list unchanged when the handler is absent. It returns null once the
                // last entry is gone, which leaves the field null so the null-conditional invokes
                // skip dispatch.
                LanguageManager.LanguageChangedHandler reduced = (LanguageManager.LanguageChangedHandler)global::System.Delegate.Remove((global::System.Delegate)original, (global::System.Delegate)handler);
                current = global::System.Threading.Interlocked.CompareExchange<LanguageManager.LanguageChangedHandler>(ref LanguageManager.languageChanged, reduced, original);
            }
            while ((object)current != (object)original);
        }

        // INITIALIZE ALL LANGUAGES
        public static bool LoadLanguage(
            string folder,
            string languageName = "English",
            bool onlySpecific = false
        )
        {
            // if already initialized, then finalize
            if (status != 0)
            {
                // Calling again drops the state flag to 0 before rebuilding. Every failure path
                // below calls ResetLanguage, so a failed call leaves the manager uninitialised
                // rather than half-built.
                Log.Report(Log.LogMessageKind.AlreadyInitialized);
                status = 0;
            }
            // set flag
            specificOnly = onlySpecific;
            // clear variables
            currentIndex = -1;
            // Both lists start empty on every call, so overlays added before a previous load must
            // be applied again. The section tables are not touched here; the first
            // LoadLanguageFiles call below clears the active one.
            languages.Clear();
            overlays.Clear();
            // check whether folder exists
            if (!StorageFile.DirectoryExists(folder, false))
            {
                Log.Error(StringTable.Text2675() + folder);
                // finalize
                ResetLanguage();
                return false;
            }
            // enumerating files in directory
            FileEnumerator enumerator = new FileEnumerator();
            // IsLanguageFileName is passed as the filter. It accepts names longer than four
            // characters whose last four equal StringTable.Text2686, and the name stored below
            // drops exactly those four characters.
            if (!enumerator.Open(folder, new FileEnumerator.LineHandler(LanguageManager.IsLanguageFileName), true))
            {
                Log.Error(StringTable.Text2676());
                // finalize
                ResetLanguage();
                return false;
            }
            if (!enumerator.Begin())
            {
                // error already printed
                // finalize
                ResetLanguage();
                return false;
            }
            string fileName = null;
            do
            {
                // Each pass takes one name, and the loop stops at the first result without text.
                // With onlySpecific set, only a file whose name equals StringTable.Text2677 is
                // added to the list.
                fileName = enumerator.Next();
                // IS IT SUPPORTED FILE
                if (StringUtil.HasText(fileName))
                {
                    // IS IT SPECIFIC 
                    if (!onlySpecific || StringUtil.AreEqual(fileName, StringTable.Text2677()))
                    {
                        // ADD IT TO LIST OF FILES
                        LanguageManager.LanguageInfo info = new LanguageManager.LanguageInfo();
                        // remove extension
                        info.SetName(fileName.Substring(0, fileName.Length - 4));
                        // check for possible initial language selection
                        if (StringUtil.HasText(languageName) && StringUtil.AreEqual(info.GetName(), languageName))
                        {
                            // languages.Count is the index this entry receives from the Add that
                            // follows. Each later file with a matching name overwrites the choice,
                            // so with duplicate names the last one wins.
                            currentIndex = languages.Count;
                        }
                        else if (!StringUtil.HasText(languageName) && StringUtil.AreEqual(info.GetName(), StringTable.Text2678()))
                        {
                            // When no preferred name is given, the file named StringTable.Text2678
                            // becomes the initial selection; NormalizeLanguageName also returns
                            // that same value by default.
                            currentIndex = languages.Count;
                        }
                        languages.Add(info);
                    }
                }
            } while (StringUtil.HasText(fileName));
            // release immediately
            enumerator.Close();
            enumerator.Release();
            // IS IT EMPTY LIST
            if (languages.Count == 0)
            {
                Log.Error(StringTable.Text2679() + folder);
                // finalize
                ResetLanguage();
                return false;
            }
            // INITIAL SELECTION
            if (currentIndex < 0)
            {
                // No file matched the wanted name, so the first listed language is used, and the
                // error names both the requested and the substituted language. For example, asking
                // for a name with no file while the folder yields A then B selects A at index 0.
                if (StringUtil.HasText(languageName))
                {
                    Log.Error(StringTable.Text2680() + languageName + StringTable.Text2681() + languages[0].GetName() + StringTable.Text174());
                }
                else
                {
                    Log.Error(StringTable.Text2682() + languages[0].GetName() + StringTable.Text174());
                }
                currentIndex = 0;
            }
            // REGISTER FOLDER
            if (!LanguageManager.RegisterOverlayFolder(folder))
            {
                // finalize
                ResetLanguage();
                return false;
            }
            // LOAD LANGUAGES
            for (int i = 0; i < languages.Count; i++)
            {
                // Header-only pass: each language's code and author are read from its file in
                // every registered overlay. At this point that is only the scanned folder. The
                // folder must be registered first, because LoadLanguageFiles refuses to run with
                // no overlays. A failure is logged, and the language stays listed, possibly with a
                // null code or author.
                if (!LanguageManager.LoadLanguageFiles(i, true))
                {
                    // error message displayed
                    Log.Error(StringTable.Text2683() + languages[i].GetName() + StringTable.Text174());
                    // no need for action
                }
            }
            // DETERMINE PLURAL FORM
            LanguageManager.UpdatePluralForm();
            // Status 1 opens the window in which ApplyOverlay may add folders; phrase sections are
            // loaded only later, by CommitLanguage.
            status = 1;

            return true;
        }

        // AUTOMATIC
        public static bool LoadBundledLanguage(
            string languageName = "English",
            bool onlySpecific = false
        )
        {
            // Same as LoadLanguage on the built-in folder, DeviceProfile.KeyPrefix plus
            // StringTable.Text2727. That folder becomes the first overlay, so a later
            // ApplyDefaultOverlay call is refused as a duplicate.
            return LanguageManager.LoadLanguage(LanguageManager.languageFolder, languageName, onlySpecific);
        }

        // REGISTER FOLDER
        private static bool RegisterOverlayFolder(
            string folder
        )
        {
            // check whether folder exists
            if (!StorageFile.DirectoryExists(folder, false))
            {
                Log.Error(StringTable.Text2675() + folder);
                return false;
            }
            // IS IT DUPLICATE PATH
            int i;
            // Paths are compared with StringUtil.AreEqual. Registering the same path twice is
            // refused with an error rather than ignored, so callers see false.
            for (i = 0; i < overlays.Count; i++)
            {
                if (StringUtil.AreEqual(overlays[i].GetPath(), folder))
                {
                    Log.Error(StringTable.Text2684() + folder);
                    return false;
                }
            }
            LanguageManager.OverlayEntry entry = new LanguageManager.OverlayEntry();
            if (!entry.SetPath(folder))
            {
                return false;
            }
            // Registration order is load order. LoadLanguageFiles reads overlays from index 0
            // upward and appends their sections, and name lookups return the first match, so a key
            // defined in an earlier overlay hides the same key in a later one.
            overlays.Add(entry);
            return true;
        }

        // ADD LANGUAGE FOLDER
        public static bool ApplyDefaultOverlay()
        {
            // Registers the built-in language folder as an extra overlay. It returns false if that
            // folder is already registered, for instance after LoadBundledLanguage.
            return LanguageManager.ApplyOverlay(LanguageManager.languageFolder);
        }

        // ADD FALLBACK FOLDER
        public static bool ApplyFallbackOverlay()
        {
            // Registers DeviceProfile.KeyPrefix plus StringTable.Text2728 as an overlay, under the
            // same status and duplicate rules as ApplyOverlay.
            return LanguageManager.ApplyOverlay(LanguageManager.fallbackFolder);
        }

        // ADD FOLDER
        public static bool ApplyOverlay(
            string folder
        )
        {
            // Overlays can be added only between LoadLanguage and CommitLanguage; before the load
            // and after the commit (status 2) the call fails. A folder added here needs a file for
            // every language that will be loaded, since LoadLanguageFiles stops at the first
            // overlay whose file cannot be opened.
            if (LanguageManager.status != 1)
            {
                Log.Fail(null);
                return false;
            }
            // register folder
            if (!LanguageManager.RegisterOverlayFolder(folder))
            {
                return false;
            }
            return true;
        }

        // LOAD SELECTED LANGUAGE
        public static void CommitLanguage()
        {
            // Works only once after a successful LoadLanguage; a second call finds status 2 and
            // fails. Status is raised before loading because LoadLanguageFiles refuses a full load
            // unless status is already 2.
            if (LanguageManager.status != 1)
            {
                Log.Fail(null);
                return;
            }
            // set flag
            LanguageManager.status = 2;
            // Loads the selected language's sections from all overlays into the active table. The
            // result is ignored, so a failed load still notifies handlers, and the table then
            // holds whatever was read before the failing overlay.
            LanguageManager.LoadLanguageFiles(LanguageManager.currentIndex, false);
            // ValidateCurrentIndex returns 0 both for index 0 and after resetting a bad index.
            // RefreshSpecialTypes therefore runs only when a language other than the first is
            // selected.
            if (
                LanguageManager.ValidateCurrentIndex() > 0
            )
            {
                LanguageManager.RefreshSpecialTypes();
            }

            // The handler field is read once into a local, so an unsubscribe on another thread
            // cannot null it between the check and the call. Handlers receive the selected
            // language's author, which may be null if its header had none.
            LanguageManager.LanguageChangedHandler handler = LanguageManager.languageChanged;
            handler?.Invoke(LanguageManager.GetCurrentLanguageAuthor());
        }

        // CORRECT/VALIDATE TYPE
        public static string NormalizeLanguageName(
            string name,
            bool allowAny,
            bool report
        )
        {
            // Null input returns null and is logged only when report is set.
            if (name == null)
            {
                if (report)
                {
                    Log.Report(Log.LogMessageKind.NullArgument);
                }
                return null;
            }
            // With allowAny, any name with text passes through unchanged; otherwise the result is
            // always StringTable.Text2678. For example, with allowAny false, a non-empty name
            // other than Text2678 returns Text2678 without a log entry. An empty name also returns
            // Text2678 and is logged only when report is set.
            if (StringUtil.HasText(name) & allowAny)
            {
                return name;
            }
            if (StringUtil.IsEmpty(name) & report)
            {
                Log.Write(Log.LogCategory.Language, StringTable.Text2685());
            }
            if (name.Equals(StringTable.Text2678()))
            {
                return name;
            }
            return StringTable.Text2678();
        }

        // IS IT LANGUAGE FILE
        private static bool IsLanguageFileName(
            int index,
            string fileName,
            string folder
        )
        {
            // Enumerator callback in which only fileName is inspected. A name of four characters
            // or fewer would leave no name once the suffix is cut, so it is rejected; this also
            // keeps the Substring calls in range.
            int length = fileName.Length;
            if (length <= 4)
            {
                return false;
            }
            if (!StringUtil.AreEqual(fileName.Substring(length - 4), StringTable.Text2686()))
            {
                return false;
            }
            // successful
            return true;
        }
        #endregion

        // LANGUAGE
        #region LANGUAGE
        // DETERMINE PLURAL FORM OF SELECTED LANGUAGE
        private static void UpdatePluralForm()
        {
            // IF LANGUAGE COUNT IS 0
            if (LanguageManager.languages.Count == 0)
            {
                // Every exit leaves pluralForm assigned, so a failed lookup never keeps the form
                // of a previously selected language.
                Log.Error(StringTable.Text2687());
                LanguageManager.pluralForm = LanguageManager.PluralForm.Default;
                return;
            }
            // IF INDEX IS INCORRECT FIX IT AND DISPLAY ERROR,
            // THEN CONTINUE WITH CORRECTED INDEX
            if (LanguageManager.currentIndex < 0 || LanguageManager.currentIndex >= LanguageManager.languages.Count)
            {
                // An out-of-range index is reset to 0, but the form is forced to Default instead
                // of being derived from language 0. ValidateCurrentIndex calls this method after
                // its own reset, so there language 0 is mapped properly.
                Log.Error(StringTable.Text2688() + LanguageManager.currentIndex.ToString()
                    + StringTable.Text27()
                    + LanguageManager.languages.Count.ToString()
                    + StringTable.Text28()
                );
                LanguageManager.currentIndex = 0;
                LanguageManager.pluralForm = LanguageManager.PluralForm.Default;
                return;
            }
            // LANGUAGE
            string name = LanguageManager.languages[LanguageManager.currentIndex].GetName();
            // IS IT NULL OR EMPTY STRING
            if (StringUtil.IsEmpty(name))
            {
                Log.Error(StringTable.Text2689());
                LanguageManager.pluralForm = LanguageManager.PluralForm.Default;
                return;
            }
            // Names are tested against StringTable.Text2690 through Text2697 with
            // StringUtil.AreEquivalent, one slot per PluralForm value in declaration order, and
            // the first match returns.
            if (StringUtil.AreEquivalent(name, StringTable.Text2690()))
            {
                LanguageManager.pluralForm = LanguageManager.PluralForm.Default;
                return;
            }
            if (StringUtil.AreEquivalent(name, StringTable.Text2691()))
            {
                LanguageManager.pluralForm = LanguageManager.PluralForm.First;
                return;
            }
            if (StringUtil.AreEquivalent(name, StringTable.Text2692()))
            {
                LanguageManager.pluralForm = LanguageManager.PluralForm.Second;
                return;
            }
            if (StringUtil.AreEquivalent(name, StringTable.Text2693()))
            {
                LanguageManager.pluralForm = LanguageManager.PluralForm.Third;
                return;
            }
            if (StringUtil.AreEquivalent(name, StringTable.Text2694()))
            {
                LanguageManager.pluralForm = LanguageManager.PluralForm.Fourth;
                return;
            }
            if (StringUtil.AreEquivalent(name, StringTable.Text2695()))
            {
                LanguageManager.pluralForm = LanguageManager.PluralForm.Fifth;
                return;
            }
            if (StringUtil.AreEquivalent(name, StringTable.Text2696()))
            {
                LanguageManager.pluralForm = LanguageManager.PluralForm.Sixth;
                return;
            }
            if (StringUtil.AreEquivalent(name, StringTable.Text2697()))
            {
                LanguageManager.pluralForm = LanguageManager.PluralForm.Seventh;
                return;
            }
            // A listed language whose name matches none of the eight gets Default and an error
            // naming it, so its lookups never use the default-language fallback.
            Log.Error(StringTable.Text2698()
                + name
            );
            LanguageManager.pluralForm = LanguageManager.PluralForm.Default;
        }

        /// <summary>
        /// These eight queries each compare the stored form with one PluralForm value. The form
        /// changes only through UpdatePluralForm, which runs on LoadLanguage, on each selection
        /// change, and when ValidateCurrentIndex resets the index.
        /// </summary>
        public static bool IsDefaultForm()
        {
            return LanguageManager.pluralForm == LanguageManager.PluralForm.Default;
        }

        public static bool IsFirstForm()
        {
            return LanguageManager.pluralForm == LanguageManager.PluralForm.First;
        }

        public static bool IsSecondForm()
        {
            return LanguageManager.pluralForm == LanguageManager.PluralForm.Second;
        }

        public static bool IsThirdForm()
        {
            return LanguageManager.pluralForm == LanguageManager.PluralForm.Third;
        }

        public static bool IsFourthForm()
        {
            return LanguageManager.pluralForm == LanguageManager.PluralForm.Fourth;
        }

        public static bool IsFifthForm()
        {
            return LanguageManager.pluralForm == LanguageManager.PluralForm.Fifth;
        }

        public static bool IsSixthForm()
        {
            return LanguageManager.pluralForm == LanguageManager.PluralForm.Sixth;
        }

        public static bool IsSeventhForm()
        {
            return LanguageManager.pluralForm == LanguageManager.PluralForm.Seventh;
        }

        // CHANGE LANGUAGE
        private static bool LoadLanguageFiles(
            int index,
            bool headerOnly
        )
        {
            // Header-only reads work in any status, and LoadLanguage relies on that while status
            // is still 0. Full loads need status 2, so SelectLanguage and SelectLanguageByIndex
            // fail here until CommitLanguage has run.
            if (!headerOnly && LanguageManager.status != 2)
            {
                Log.Fail(null);
                return false;
            }
            // With no overlays there is nowhere to read from. ResetLanguage empties the list, so
            // every load after a reset fails here until LoadLanguage runs again.
            if (LanguageManager.overlays.Count < 1)
            {
                Log.Fail(null);
                return false;
            }
            // Checked before ClearSections, so a bad index leaves the current table intact.
            if (index < 0 || index >= LanguageManager.languages.Count)
            {
                Log.Report(Log.LogMessageKind.IndexOutOfRange);
                return false;
            }
            // clear existing
            LanguageManager.ClearSections();
            // Each overlay contributes its own copy of the language file, at folder +
            // StringTable.Text196 + name + StringTable.Text2686, and each file appends to the
            // active table. The table is cleared first even for header-only reads, which add no
            // sections.
            for (
                int i = 0;
                i < LanguageManager.overlays.Count;
                i++
            )
            {
                string folder = LanguageManager.overlays[i].GetPath();
                string name = LanguageManager.languages[index].GetName();
                if (StringUtil.HasText(folder) && StringUtil.HasText(name))
                {
                    // LOAD FROM EACH FOLDER
                    if (!LanguageManager.LoadLanguageFile(folder
                        + StringTable.Text196()
                        + name
                        + StringTable.Text2686(),
                        index,
                        headerOnly
                    ))
                    {
                        // The first file that fails stops the loop and reports failure, but
                        // sections already appended from earlier overlays stay in the table.
                        return false;
                    }
                }
            }

            return true;
        }

        // READ HEADER OR SECTIONS OF ONE FILE
        private static bool LoadLanguageFile(
            string path,
            int index,
            bool headerOnly
        )
        {
            // An unopenable file is logged with its path, and the method returns false without
            // touching the language entry or the table.
            StorageFile reader = new StorageFile();
            if (!reader.OpenTextReader(path, true))
            {
                Log.Error(StringTable.Text230()
                    + path
                );
                return false;
            }
            // Header mode reads only until both the code and the author have been seen. Lines are
            // recognised by how the whole line starts, not by comparing the key alone.
            if (headerOnly)
            {
                bool codeFound = false;
                bool authorFound = false;
                string headerLine = null;
                while ((headerLine = reader.ReadLine()) != null)
                {
                    // Empty lines and lines starting with ';' or '[' are never data; the full
                    // parse below applies the same rule.
                    int length = headerLine.Length;
                    // quickly exclude if structure
                    if (length <= 0 || headerLine[0] == ';' || headerLine[0] == '[')
                    {
                        continue;
                    }
                    // find '='
                    int separator = -1;
                    // Only the first '=' splits key from value, and any later '=' belongs to the
                    // value. Setting k to length ends the scan.
                    for (int k = 0; k < length; k++)
                    {
                        if (headerLine[k] == '=')
                        {
                            // it MUST BE AT index greater than 0
                            // string that is not comment and not memory list tag and not empty
                            // MUST be key (name) and value
                            separator = k;
                            k = length;
                            // break out of for-loop
                        }
                    }
                    // separator stays -1 when no '=' exists, and 0 means the key is empty; both
                    // kinds of line are skipped.
                    if (separator <= 0)
                    {
                        continue;
                    }
                    if (length <= separator)
                    {
                        continue;
                    }

                    // LANGUAGE CODE
                    if (headerLine.StartsWith(StringTable.Text2699()))
                    {
                        // has value
                        // set language ID
                        string code = headerLine.Substring(separator + 1);
                        // The value is everything after the first '=', with trailing CR, LF, space
                        // and tab removed; leading spaces stay. Example: a value part of ' ab \t'
                        // is stored as ' ab'.
                        code = code.TrimEnd(
                            new char[] { '\r', '\n', ' ', '\t' }
                        );
                        // SetCode and SetAuthor reject an empty value. A key with nothing after
                        // '=' therefore logs a null-argument report and leaves the field null, yet
                        // the matching found flag is still set.
                        LanguageManager.languages[index].SetCode(code);
                        codeFound = true;
                    }
                    // LANGUAGE AUTHOR
                    if (headerLine.StartsWith(StringTable.Text2700()))
                    {
                        // has value
                        string author = headerLine.Substring(separator + 1);
                        author = author.TrimEnd(
                            new char[] { '\r', '\n', ' ', '\t' }
                        );
                        LanguageManager.languages[index].SetAuthor(author);
                        authorFound = true;
                    }

                    // After every data line both flags are checked. As soon as code and author are
                    // known, the reader is closed and the method returns true, so a later line
                    // with the same key is never read.
                    if (
                        codeFound
                        & authorFound
                    )
                    {
                        reader.Close();
                        return true;
                    }
                }
                // At end of file, each missing value logs its own error and the read fails; a
                // value that was found is still kept on the language entry.
                if (!codeFound)
                {
                    Log.Error(StringTable.Text2701());
                }
                if (!authorFound)
                {
                    Log.Error(StringTable.Text2702());
                }

                reader.Close();
                return false;
            }

            // LANGUAGE
            string line = null;
            // Full parse: every data line becomes one Section appended to sections[activeTable].
            // Nothing is merged, so a key repeated within a file or across overlays gives several
            // sections, and name lookups only see the first.
            while ((line = reader.ReadLine()) != null)
            {
                int length = line.Length;
                // quickly exclude if structure
                if (length <= 0 || line[0] == ';' || line[0] == '[')
                {
                    continue;
                }
                // find '='
                int separator = -1;
                for (int k = 0; k < length; k++)
                {
                    if (line[k] == '=')
                    {
                        // it MUST BE AT index greater than 0
                        // string that is not comment and not memory list tag and not empty
                        // MUST be key (name) and value
                        separator = k;
                        k = length;
                        // break out of for-loop
                    }
                }
                if (separator <= 0)
                {
                    continue;
                }
                if (length <= separator)
                {
                    continue;
                }

                LanguageManager.Section section = new LanguageManager.Section();

                // The key is the text before the first '=' with spaces trimmed from both ends;
                // tabs are kept.
                string sectionName = line.Substring(0, separator).Trim(
                    new char[] { ' ' }
                );
                section.SetName(sectionName);
                section.phrases.Clear();
                // position marks where the current cell starts. end runs one past the last
                // character, so the final cell is emitted when end equals length. This guarantees
                // at least one PhraseHolder per section, which GetSectionFirstPhrase and the
                // phrase-0 lookups depend on.
                int position = separator + 1;
                for (int end = separator + 1; end <= length; end++)
                {
                    // A '#' ends a cell only when neither neighbour is '#'. A doubled '##'
                    // therefore never splits and stays in the text as two characters, and a
                    // trailing '#' yields one extra empty cell. Example: 'k=a#b##c#' gives the
                    // cells 'a', 'b##c' and ''.
                    if (
                        // if end of line reached
                        end == length
                        ||
                        // table cell
                            line[end] == '#'
                            &&
                                // next character is not a delimiter
                                (
                                    end == length - 1
                                    || line[end + 1] != '#'
                                )
                            &&
                                // previous character is not a delimiter
                                (
                                    end == 0
                                    || line[end - 1] != '#'
                                )
                    )
                    {
                        LanguageManager.PhraseHolder holder = new LanguageManager.PhraseHolder();
                        string text = StringTable.Text29();
                        int totalCount = end - position;
                        // IS IT SUPPORTED ESCAPED \n NEW LINE
                        string head = line.Substring(0, end);
                        // The cell text is line[position..end). When it contains
                        // StringTable.Text2703, every backslash followed by 'n' is replaced by
                        // StringTable.Text1188 and the 'n' is skipped, while other characters are
                        // copied one by one. Without it the cell is taken as is.
                        if (head.Substring(position).Contains(
                            StringTable.Text2703())
                            )
                        {
                            int count = totalCount;
                            {
                                string tail = head.Substring(position);
                                for (int pos = 0; pos < count; pos++)
                                {
                                    if (tail[pos] == '\\'
                                        && tail[pos + 1] == 'n'
                                        )
                                    {
                                        text += StringTable.Text1188();
                                        totalCount--;
                                        // skip \n
                                        pos++;
                                    } else
                                    {
                                        text += tail[pos].ToString();
                                    }
                                }
                            }
                        } else
                        {
                            text = head.Substring(position);
                        }
                        // new position
                        position = end + 1;
                        // The first marker character is cut out of the cell text.
                        int markIndex = text.IndexOf(StringTable.Text2704());
                        // Only one character is removed, at the first occurrence; any later
                        // occurrence stays in the text.
                        if (markIndex >= 0)
                        {
                            text = text.Substring(0, markIndex)
                                + text.Substring(markIndex + 1);
                        }
                        // Spaces, not tabs, are trimmed from both ends. The holder is appended
                        // whether or not SetPhrase accepted the text, so phrase index n always
                        // matches the n-th cell of the line.
                        holder.SetPhrase(new TextSetting(text.Trim(
                            new char[] { ' ' }
                            )));
                        section.phrases.Add(holder);
                    }
                }
                // The section goes into whichever table activeTable selects; the fallback in
                // FindSectionIndex switches it to 1 so that language 0 fills the second table.
                LanguageManager.sections[LanguageManager.activeTable].Add(section);
            }

            reader.Close();
            return true;
        }

        // IS DATA LOADED
        public static bool HasLanguages()
        {
            // True once at least one language file is listed. It says nothing about loaded
            // sections, which exist only after CommitLanguage or a selection.
            if (languages.Count >= 1)
            {
                return true;
            }
            return false;
        }

        public static int GetLanguageCount()
        {
            return languages.Count;
        }

        // GET LANGUAGE FILE LIST
        public static string GetLanguageName(int i)
        {
            // The per-index getters return null for an out-of-range index. Code and author can
            // also be null when the header lacked them or gave an empty value.
            if (i < 0 || i >= languages.Count)
            {
                return null;
            }
            return languages[i].GetName();
        }

        public static string GetLanguageCode(int i)
        {
            if (i < 0 || i >= languages.Count)
            {
                return null;
            }
            return languages[i].GetCode();
        }

        public static string GetLanguageAuthor(int i)
        {
            if (i < 0 || i >= languages.Count)
            {
                return null;
            }
            return languages[i].GetAuthor();
        }

        /// <summary>
        /// Returns true for the first listed value and false for four others. Every other value,
        /// including null for a bad index, counts as left-to-right. The test uses the stored code
        /// field.
        /// </summary>
        public static bool IsLeftToRight(int i)
        {
            string s = LanguageManager.GetLanguageCode(i);
            if (StringUtil.AreEqual(s, StringTable.Text1653()))
            {
                return true;
            } else
            {
                if (StringUtil.AreEqual(s, StringTable.Text1396()))
                {
                    return false;
                } else
                {
                    if (StringUtil.AreEqual(s, StringTable.Text1406()))
                    {
                        return false;
                    } else
                    {
                        if (StringUtil.AreEqual(s, StringTable.Text1408()))
                        {
                            return false;
                        } else
                        {
                            if (StringUtil.AreEqual(s, StringTable.Text1285()))
                            {
                                return false;
                            }
                            return true;
                        }
                    }
                }
            }
        }

        // GET CURRENT LANGUAGE
        public static string GetCurrentLanguageName()
        {
            if (LanguageManager.currentIndex < 0 || LanguageManager.currentIndex >= LanguageManager.languages.Count)
            {
                return null;
            }
            return LanguageManager.languages[LanguageManager.currentIndex].GetName();
        }

        public static string GetCurrentLanguageCode()
        {
            if (LanguageManager.currentIndex < 0 || LanguageManager.currentIndex >= LanguageManager.languages.Count)
            {
                return null;
            }
            return LanguageManager.languages[LanguageManager.currentIndex].GetCode();
        }

        /// <summary>
        /// Unlike the name and code getters, an invalid current index gives StringTable.Text29
        /// instead of null; this is the value passed to LanguageChanged handlers.
        /// </summary>
        public static string GetCurrentLanguageAuthor()
        {
            if (LanguageManager.currentIndex < 0 || LanguageManager.currentIndex >= LanguageManager.languages.Count)
            {
                return StringTable.Text29();
            }
            return LanguageManager.languages[LanguageManager.currentIndex].GetAuthor();
        }

        public static bool IsCurrentLeftToRight()
        {
            return LanguageManager.IsLeftToRight(LanguageManager.currentIndex);
        }

        // CORRECT SELECTION
        public static int ValidateCurrentIndex()
        {
            // Resets the selection instead of failing. With no languages it logs and returns 0;
            // with an index out of range it sets 0 and recomputes the plural form. The result
            // cannot tell a reset index from a valid 0.
            if (LanguageManager.languages.Count < 1)
            {
                Log.Fail(null);
                return 0;
            }
            // CORRECT THE INDEX IF IT IS INVALID
            if (LanguageManager.currentIndex < 0
                || LanguageManager.currentIndex >= LanguageManager.languages.Count
                )
            {
                Log.Error(StringTable.Text2705()
                    + LanguageManager.currentIndex.ToString()
                );
                // CHOOSE DEFAULT
                LanguageManager.currentIndex = 0;
                // SET SPECIAL VALUES
                LanguageManager.UpdatePluralForm();
                return 0;
            }
            return LanguageManager.currentIndex;
        }

        // SELECT LANGUAGE BY NAME
        public static bool SelectLanguage(
            string name
        )
        {
            // Names are matched with StringUtil.AreEquivalent in list order, and the first match
            // wins.
            if (LanguageManager.languages.Count < 1)
            {
                return false;
            }
            for (int i = 0; i < LanguageManager.languages.Count; i++)
            {
                if (StringUtil.AreEquivalent(name, LanguageManager.languages[i].GetName()))
                {
                    // Choosing the language already selected returns true without reloading or
                    // notifying handlers.
                    if (LanguageManager.currentIndex == i)
                    {
                        return true;
                    }
                    // clear existing
                    LanguageManager.ClearSections();
                    // The order matters: the active table is cleared and the index and plural form
                    // are updated before loading, because LoadLanguageFiles reads the name through
                    // the index. If loading fails, the new index and form remain set, the table
                    // holds only what was read before the failure, and no handler runs.
                    LanguageManager.currentIndex = i;
                    LanguageManager.UpdatePluralForm();
                    if (!LanguageManager.LoadLanguageFiles(LanguageManager.currentIndex, false))
                    {
                        return false;
                    }
                    // DISPATCHING
                    LanguageManager.LanguageChangedHandler handler = LanguageManager.languageChanged;
                    // Handlers run only after a successful load and receive the new language's
                    // author.
                    handler?.Invoke(LanguageManager.GetCurrentLanguageAuthor());
                    // successfull change
                    return true;
                }
            }
            Log.Error(StringTable.Text2706() + name);
            return false;
        }

        /// <summary>
        /// Same sequence as SelectLanguage, addressed by position. A bad index is logged and leaves
        /// the current selection untouched.
        /// </summary>
        public static bool SelectLanguageByIndex(
            int i
        )
        {
            if (i < 0 || i >= LanguageManager.languages.Count)
            {
                Log.Error(StringTable.Text2707() + i.ToString());
                return false;
            }
            if (LanguageManager.currentIndex == i)
            {
                return true;
            }
            // clear existing
            LanguageManager.ClearSections();
            LanguageManager.currentIndex = i;
            LanguageManager.UpdatePluralForm();
            if (!LanguageManager.LoadLanguageFiles(LanguageManager.currentIndex, false))
            {
                return false;
            }
            // DISPATCHING
            LanguageManager.LanguageChangedHandler handler = LanguageManager.languageChanged;
            handler?.Invoke(LanguageManager.GetCurrentLanguageAuthor());
            return true;
        }

        // LANGUAGE FAMILY OF A CODE
        public static string GetLanguageFamily(
            string code
        )
        {
            // Maps a code to a family value by checking four code lists and then one single code,
            // in fixed order; the lists are rebuilt on every call. An empty code returns null, and
            // so does any code while no language is listed, even though the mapping does not use
            // the listed languages.
            if (StringUtil.IsEmpty(code))
            {
                Log.Info((Log.LogEntry)null);
                return null;
            }
            // NO LANGUAGES
            if (LanguageManager.languages.Count < 1)
            {
                return null;
            }
            string[] group1 = new string[]
            {
                StringTable.Text1618(),
                StringTable.Text1322(),
                StringTable.Text1653(),
                StringTable.Text1386(),
                StringTable.Text1273(),
                StringTable.Text1227(),
                StringTable.Text1488(),
                StringTable.Text1219(),
                StringTable.Text1233(),
                StringTable.Text1245(),
                StringTable.Text1313(),
                StringTable.Text1354(),
                StringTable.Text1366(),
                StringTable.Text1394(),
                StringTable.Text1534(),
                StringTable.Text1536(),
                StringTable.Text1538(),
                StringTable.Text1600(),
            };
            // A code in the first list returns StringTable.Text2678.
            for (int i = 0; i < group1.Length; i++)
            {
                if (StringUtil.AreEqual(code, group1[i]))
                {
                    return StringTable.Text2678();
                }
            }
            string[] group2 = new string[]
            {
                StringTable.Text1570(),
                StringTable.Text1221(),
                StringTable.Text1253(),
                StringTable.Text1283(),
                StringTable.Text1287(),
                StringTable.Text1297(),
                StringTable.Text1303(),
                StringTable.Text1316(),
                StringTable.Text637(),
                StringTable.Text1360(),
                StringTable.Text1324(),
                StringTable.Text1370(),
                StringTable.Text1456(),
                StringTable.Text1490(),
                StringTable.Text1508(),
                StringTable.Text1514(),
                StringTable.Text1522(),
                StringTable.Text1512(),
                StringTable.Text1320(),
                StringTable.Text1620(),
                StringTable.Text1628(),
            };
            // StringTable.Text1324 appears both in this list and in the next one. Because this
            // list is checked first, that code yields StringTable.Text2708, and its entry in the
            // next list is never reached.
            for (int k = 0; k < group2.Length; k++)
            {
                if (StringUtil.AreEqual(code, group2[k]))
                {
                    return StringTable.Text2708();
                }
            }
            string[] group3 = new string[]
            {
                StringTable.Text1259(),
                StringTable.Text1472(),
                StringTable.Text1213(),
                StringTable.Text1520(),
                StringTable.Text1364(),
                StringTable.Text1594(),
                StringTable.Text1324(),
                StringTable.Text1432(),
                StringTable.Text1275(),
                StringTable.Text1544(),
            };
            for (int j = 0; j < group3.Length; j++)
            {
                if (StringUtil.AreEqual(code, group3[j]))
                {
                    return StringTable.Text2709();
                }
            }
            string[] group4 = new string[]
            {
                StringTable.Text1344(),
                StringTable.Text1229(),
                StringTable.Text1426(),
                StringTable.Text1582(),
            };
            for (int l = 0; l < group4.Length; l++)
            {
                if (StringUtil.AreEqual(code, group4[l]))
                {
                    return StringTable.Text111();
                }
            }
            // StringTable.Text1396, for which IsLeftToRight returns false, maps on its own to
            // StringTable.Text2710.
            if (StringUtil.AreEqual(code, StringTable.Text1396()))
            {
                return StringTable.Text2710();
            }
            // UNKNOWN CODE
            Log.Warning(StringTable.Text2711()
                + code
            );
            // Unknown codes are logged as a warning, not an error, and return null.
            return null;
        }

        // IS SET
        public static bool HasSection(
            string name
        )
        {
            // Checks phrase 0 without the default-language fallback, so a name that is simply
            // absent is neither logged nor copied into the current table.
            return LanguageManager.HasSectionEntry(name, 0);
        }

        public static bool HasSectionEntry(
            string name,
            int index
        )
        {
            if (LanguageManager.languages.Count < 1)
            {
                return false;
            }
            // If the index is beyond the section's phrase count, FindSectionIndex logs an error
            // and this method returns false, just as for a missing name.
            if (LanguageManager.FindSectionIndex(name, index, false) >= 0)
            {
                return true;
            }
            return false;
        }

        // READ BY NAME
        public static TextSetting GetPhrase(
            string name
        )
        {
            return LanguageManager.GetPhraseAt(name, 0);
        }

        public static TextSetting GetPhraseAlias(
            string name
        )
        {
            // This and the other Alias members only forward to the method they wrap.
            return LanguageManager.GetPhrase(name);
        }

        public static TextSetting GetPhraseAt(
            string name,
            int index
        )
        {
            // Uses the fallback, so for a language whose form is not Default, a name missing from
            // the current table may be copied in from language 0 and returned. A failed lookup is
            // logged here as well as inside FindSectionIndex.
            int i = LanguageManager.FindSectionIndex(name, index, true);
            if (i < 0)
            {
                Log.Error(StringTable.Text2712()
                    + name
                    + StringTable.Text444()
                    + index.ToString()
                );
                return null;
            }
            // FindSectionIndex has already range-checked index against the section it returned, so
            // this read stays in range. The result can still be null if SetPhrase rejected that
            // cell.
            return LanguageManager.sections[LanguageManager.activeTable][i].phrases[index].GetPhrase();
        }

        public static TextSetting GetPhraseAtAlias(
            string name,
            int index
        )
        {
            return LanguageManager.GetPhraseAt(name, index);
        }

        // DEFAULT STRING - BEST FOR TEXT
        //... NAME, DEFAULT VALUE
        public static TextSetting GetPhraseOrDefault(
            string name,
            string defaultValue,
            bool useFallback = false
        )
        {
            // With no languages listed, the default is returned without touching the tables.
            // useFallback defaults to false here, unlike FindSection, so a missing name silently
            // returns defaultValue.
            if (!LanguageManager.HasLanguages())
            {
                return new TextSetting(defaultValue);
            }
            int i = LanguageManager.FindSectionIndex(name, 0, useFallback);
            if (i < 0)
            {
                return new TextSetting(defaultValue);
            }
            // The stored TextSetting object itself is returned, whereas the default path builds a
            // new one on each call.
            return LanguageManager.sections[LanguageManager.activeTable][i].phrases[0].GetPhrase();
        }

        //... NAME, ELEMENT INDEX, DEFAULT VALUE
        public static TextSetting GetPhraseAtOrDefault(
            string name,
            int index,
            string defaultValue,
            bool useFallback = false
        )
        {
            if (!LanguageManager.HasLanguages())
            {
                return new TextSetting(defaultValue);
            }
            // An index past the section's phrase count makes FindSectionIndex log and return -1,
            // so the default comes back even though the name exists.
            int i = LanguageManager.FindSectionIndex(name, index, useFallback);
            if (i < 0)
            {
                return new TextSetting(defaultValue);
            }
            return LanguageManager.sections[LanguageManager.activeTable][i].phrases[index].GetPhrase();
        }

        //... NAME, DEFAULT VALUE
        public static TextSetting GetPhraseOrDefaultAlias(
            string name,
            string defaultValue,
            bool useFallback = false
        )
        {
            return LanguageManager.GetPhraseOrDefault(name, defaultValue, useFallback);
        }

        //... NAME, ELEMENT INDEX, DEFAULT VALUE
        public static TextSetting GetPhraseAtOrDefaultAlias(
            string name,
            int index,
            string defaultValue,
            bool useFallback = false
        )
        {
            return LanguageManager.GetPhraseAtOrDefault(name, index, defaultValue, useFallback);
        }

        // READ BY INDEX
        public static TextSetting GetPhraseByIndex(
            int i
        )
        {
            // Reads by table position rather than by name, with no fallback; positions follow load
            // order and change whenever the table is reloaded.
            return LanguageManager.GetEntryPhrase(i, 0);
        }

        public static TextSetting GetPhraseByIndexAlias(
            int i
        )
        {
            return LanguageManager.GetPhraseByIndex(i);
        }

        public static TextSetting GetEntryPhrase(
            int i,
            int index
        )
        {
            // Both indexes are bounds-checked, each with its own log message, and either failure
            // returns null.
            if (i < 0 || i >= LanguageManager.sections[LanguageManager.activeTable].Count)
            {
                Log.Error(StringTable.Text2713()
                    + i.ToString()
                    + StringTable.Text2654()
                );
                return null;
            }
            LanguageManager.Section section = LanguageManager.sections[LanguageManager.activeTable][i];

            if (index < 0 || index >= section.phrases.Count)
            {
                Log.Error(StringTable.Text2714()
                    + index.ToString()
                    + StringTable.Text2715()
                    + section.GetName()
                );
                return null;
            }
            return section.phrases[index].GetPhrase();
        }

        public static TextSetting GetEntryPhraseAlias(
            int i,
            int index
        )
        {
            return LanguageManager.GetEntryPhrase(i, index);
        }

        // ... GROUP NAME, ARG1
        // ... GROUP NAME, ARG1, ARG2
        // ... GROUP NAME, ARG1, ARG2, ARG3

        public static string FormatPhrase(
            string name,
            string arg1
        )
        {
            // Wrappers that pass null for the unused arguments; a null arg2 or arg3 leaves its
            // placeholder in the output as written.
            return LanguageManager.FormatPhraseWithArgs(name, arg1, (string)null, (string)null);
        }

        public static string FormatPhraseWithArg2(
            string name,
            string arg1,
            string arg2
        )
        {
            return LanguageManager.FormatPhraseWithArgs(name, arg1, arg2, (string)null);
        }

        // NULL STRING INPUT - RETURNING NULL (WARNING)
        public static string FormatPhraseWithArgs(
            string name,
            string arg1,
            string arg2,
            string arg3
        )
        {
            // name and arg1 must both have text, while arg2 and arg3 are optional. The pattern
            // comes from GetPhrase, so the default-language fallback applies, and a blank pattern
            // returns null without a second message.
            if (StringUtil.IsEmpty(name)
                || StringUtil.IsEmpty(arg1)
            )
            {
                Log.Report(Log.LogMessageKind.NullArgument);
                return null;
            }
            TextSetting pattern = LanguageManager.GetPhrase(name);
            if (TextSettingExtensions.IsBlank(pattern))
            {
                // do not print second error
                return null;
            }
            int length1 = arg1.Length;
            // ARG2
            int length2;
            if (StringUtil.HasText(arg2))
            {
                length2 = arg2.Length;
            } else
            {
                length2 = 0;
            }
            // ARG3
            int length3;
            if (StringUtil.HasText(arg3))
            {
                length3 = arg3.Length;
            } else
            {
                length3 = 0;
            }
            int patternLength = pattern.Value().Length;
            int insertedLength = 0;
            string result = StringTable.Text29();
            bool used1 = false;
            bool used2 = false;
            bool used3 = false;
            // A single left-to-right pass over the pattern. '%1', '%2' and '%3' are replaced by
            // their arguments only at their first occurrence; a repeat falls through and is copied
            // literally. '%%' becomes one '%'. Example: the pattern '%1 of %2 (100%%)' with '3'
            // and '5' gives '3 of 5 (100%)'.
            for (int i = 0; i < patternLength; i++)
            {
                if (i < patternLength - 1)
                {
                    // Each position is examined once from the left, so '%%1' becomes '%1': the two
                    // '%' pair up as an escape before the '1' is looked at.
                    if (
                            !used1
                            && pattern.Value()[i] == '%'
                            && pattern.Value()[i + 1] == '1'
                        )
                    {
                        result += arg1;
                        insertedLength += length1;
                        used1 = true;
                        // NEXT CHARACTER IS SKIPPED
                        i++;
                        continue;
                    }
                    // arg2 is tested for null, not for text, so an empty arg2 still consumes '%2'
                    // and inserts nothing; arg3 behaves the same way.
                    if (
                            arg2 != null
                            && !used2
                            && pattern.Value()[i] == '%'
                            && pattern.Value()[i + 1] == '2'
                        )
                    {
                        result += arg2;
                        insertedLength += length2;
                        used2 = true;
                        // NEXT CHARACTER IS SKIPPED
                        i++;
                        continue;
                    }
                    if (
                            arg3 != null
                            && !used3
                            && pattern.Value()[i] == '%'
                            && pattern.Value()[i+1] == '3'
                        )
                    {
                        result += arg3;
                        insertedLength += length3;
                        used3 = true;
                        // NEXT CHARACTER IS SKIPPED
                        i++;
                        continue;
                    }
                    if (pattern.Value()[i] == '%'
                        && pattern.Value()[i + 1] == '%'
                        )
                    {
                        // only one character
                        result += pattern.Value()[i].ToString();
                        // NEXT CHARACTER IS SKIPPED
                        i++;
                        continue;
                    }
                    result += pattern.Value()[i].ToString();
                    continue;
                } else
                {
                    // The last character cannot start a two-character token, so it is copied as is
                    // and the loop ends; a pattern ending in a lone '%' keeps it.
                    result += pattern.Value()[i].ToString();
                    break;
                }
            }
            return result;
        }
        #endregion

        // SECTIONS

        // NUMBER OF GROUPS
        public static int GetSectionCount()
        {
            // Counts the active table, which after a fallback copy also includes records added
            // from language 0.
            return LanguageManager.sections[LanguageManager.activeTable].Count;
        }

        // GROUP NAME AT INDEX
        public static string GetSectionName(
            int i
        )
        {
            // Returns StringTable.Text29 rather than null when there is no valid selection or i is
            // out of range. FindSectionWithCount and FindOrImportSection compare names through
            // this method.
            if (LanguageManager.currentIndex < 0 || LanguageManager.currentIndex >= LanguageManager.languages.Count)
            {
                return StringTable.Text29();
            }
            if (i < 0 || i >= LanguageManager.sections[LanguageManager.activeTable].Count)
            {
                return StringTable.Text29();
            }
            return LanguageManager.sections[LanguageManager.activeTable][i].GetName();
        }

        public static string GetSectionFirstPhrase(
            int i
        )
        {
            if (LanguageManager.currentIndex < 0 || LanguageManager.currentIndex >= LanguageManager.languages.Count)
            {
                return null;
            }
            if (i < 0 || i >= LanguageManager.sections[LanguageManager.activeTable].Count)
            {
                return null;
            }
            // phrases[0] exists for every section built by the parser or by the fallback copy,
            // since each parsed line yields at least one cell; the null-conditional covers a cell
            // whose text SetPhrase rejected.
            return LanguageManager.sections[LanguageManager.activeTable][i].phrases[0].GetPhrase()?.Value();
        }

        // GROUP INDEX
        public static int FindSection(
            string name,
            bool useFallback = true
        )
        {
            // Looks up phrase 0, with the fallback on by default.
            return LanguageManager.FindSectionIndex(name, 0, useFallback);
        }

        // GROUP ELEMENT INDEX
        public static int FindSectionIndex(
            string name,
            int index,
            bool useFallback = true
        )
        {
            // Search order: first the active table, by case-sensitive string.Equals with the first
            // match winning; then, when allowed and applicable, the default-language table.
            if (!LanguageManager.HasLanguages())
            {
                Log.Fail(null);
                return -1;
            }
            if (StringUtil.IsEmpty(name))
            {
                Log.Error(StringTable.Text2716());
                return -1;
            }
            int count = LanguageManager.sections[LanguageManager.activeTable].Count;
            for (int i = 0; i < count; i++)
            {
                if (name.Equals(LanguageManager.sections[LanguageManager.activeTable][i].GetName()))
                {
                    // If the name is found but the element index is out of range, the lookup fails
                    // at once. The fallback is not tried, even if the default language has more
                    // cells under that name.
                    if (index < 0 || index >= LanguageManager.sections[LanguageManager.activeTable][i].phrases.Count)
                    {
                        Log.Error(StringTable.Text2717() + index.ToString()
                            + StringTable.Text2718()
                            + name
                        );
                        return -1;
                    }
                    return i;
                }
            }
            // Without fallback, a missing name returns -1 with no log entry, which keeps
            // HasSection and the OrDefault getters quiet.
            if (!useFallback)
            {
                return -1;
            }
            // IS IT NOT DEFAULT LANGUAGE AND WE ARE SEARCHING CURRENT TABLE
            if (
                !LanguageManager.IsDefaultForm()
                &&
                LanguageManager.activeTable == 0
                &&
                LanguageManager.currentIndex > 0
                )
            {
                // then search default language and
                // create the record in the current table
                if (LanguageManager.sections[1].Count == 0)
                {
                    // The fallback applies only while the current table is searched, the selected
                    // language is not index 0 and its plural form is not Default. On first use,
                    // activeTable and currentIndex are switched so that LoadLanguageFiles fills
                    // table 1 with language 0's sections; then both are restored. The second table
                    // keeps those sections until something clears it.
                    Log.Info(StringTable.Text2719());
                    LanguageManager.activeTable = 1;
                    int savedIndex = LanguageManager.currentIndex;
                    LanguageManager.currentIndex = 0;
                    LanguageManager.LoadLanguageFiles(LanguageManager.currentIndex, false);
                    LanguageManager.currentIndex = savedIndex;
                    LanguageManager.activeTable = 0;
                }
                // Still empty means that load failed, for instance because status is not yet 2, so
                // the lookup fails; each later fallback lookup tries the load again.
                if (LanguageManager.sections[1].Count == 0)
                {
                    Log.Error(StringTable.Text2720());
                    return -1;
                }
                // SEARCH DEFAULT LANGUAGE
                LanguageManager.activeTable = 1;
                // The recursive call searches table 1. Because activeTable is 1 there, it cannot
                // recurse again, and when the name is missing it logs its own error before this
                // method logs again below.
                int fallbackIndex = LanguageManager.FindSectionIndex(name, index, true);
                LanguageManager.activeTable = 0;
                // CREATE THE RECORD
                if (fallbackIndex >= 0)
                {
                    // The found section is copied into the current table with new holders that
                    // share the same TextSetting objects as the default table. The returned index
                    // points at the copy, so the next lookup of this name finds it directly.
                    LanguageManager.Section source = LanguageManager.sections[1][fallbackIndex];
                    LanguageManager.Section copy = new LanguageManager.Section();
                        string sectionName = source.GetName();
                        copy.SetName(sectionName);
                        // MESSAGE LIST
                        for (int i = 0; i < source.phrases.Count; i++)
                        {
                            LanguageManager.PhraseHolder sourceHolder = source.phrases[i];
                            LanguageManager.PhraseHolder copyHolder = new LanguageManager.PhraseHolder();
                                copyHolder.SetPhrase(sourceHolder.GetPhrase());
                            copy.phrases.Add(copyHolder);
                        }
                    LanguageManager.sections[0].Add(copy);
                    // RECORD ADDED TO CURRENT TABLE
                    return LanguageManager.sections[0].Count - 1;
                }
            }

            Log.Error(StringTable.Text2712()
                + name
            );
            // not found
            return -1;
        }

        // GROUP INDEX AND ELEMENT COUNT
        public static int FindSectionWithCount(
            string name,
            out int count
        )
        {
            // Searches only the active table, with no fallback and no element check, and reports
            // the phrase count through count, which stays 0 on failure.
            count = 0;
            if (StringUtil.IsEmpty(name))
            {
                Log.Error(StringTable.Text2721());
                return -1;
            }
            int total = LanguageManager.sections[LanguageManager.activeTable].Count;
            for (int i = 0; i < total; i++)
            {
                // Names are read through GetSectionName, so when no valid language is selected
                // every name reads as StringTable.Text29.
                if (name.Equals(
                    LanguageManager.GetSectionName(i)
                ))
                {
                    count = LanguageManager.sections[LanguageManager.activeTable][i].phrases.Count;
                    return i;
                }
            }
            Log.Error(StringTable.Text2722() + name);
            return -1;
        }

        public static int GetSectionIndex(
            string name
        )
        {
            int count;
            // Discards the count. Unlike FindSection, it never falls back, yet it always logs a
            // missing name.
            return LanguageManager.FindSectionWithCount(name, out count);
        }

        // FIND BY PHRASE TEXT
        public static int FindMatchingSection(
            string text,
            bool exactOnly,
            bool reportMissing = false,
            int start = 0
        )
        {
            // Finds the section whose phrase 0 equals text, scanning from start. Only when
            // exactOnly is false does a second scan use TextSettingExtensions.MatchesText. The
            // exact scan finishes first, so an exact match later in the table beats a looser match
            // earlier.
            if (StringUtil.IsEmpty(text))
            {
                Log.Report(Log.LogMessageKind.NullArgument);
                return -1;
            }
            int count = LanguageManager.GetSectionCount();
            for (int j = start; j < count; j++)
            {
                // The phrase is fetched by name, not by position, so when section names repeat,
                // the first section of that name is compared for every duplicate.
                if (TextSettingExtensions.EqualsText(LanguageManager.GetPhraseAlias(
                    LanguageManager.GetSectionName(j)
                ), text))
                {
                    return j;
                }
            }
            if (exactOnly)
            {
                if (reportMissing)
                {
                    Log.Error(StringTable.Text2723() + text);
                }
                return -1;
            }
            for (int k = start; k < count; k++)
            {
                if (TextSettingExtensions.MatchesText(LanguageManager.GetPhraseAlias(
                    LanguageManager.GetSectionName(k)
                ), text))
                {
                    return k;
                }
            }
            if (reportMissing)
            {
                Log.Error(StringTable.Text2723() + text);
            }
            return -1;
        }

        // FIND OR ADD TO DEFAULT LANGUAGE FILE
        public static int FindOrImportSection(
            string name,
            string value
        )
        {
            // Returns the index of an existing section with this name in the active table.
            // Otherwise it appends a line to the file of every listed language whose name matches
            // StringTable.Text2690 in the first overlay folder, then reloads the current language
            // and searches again.
            if (StringUtil.IsEmpty(name))
            {
                Log.Info((Log.LogEntry)null);
                return -1;
            }
            for (int i = 0; i < LanguageManager.GetSectionCount(); i++)
            {
                if (StringUtil.AreEqual(LanguageManager.GetSectionName(i), name))
                {
                    return i;
                }
            }
            if (LanguageManager.overlays.Count < 1)
            {
                Log.Fail(null);
                return -1;
            }
            for (int j = 0; j < LanguageManager.languages.Count; j++)
            {
                string languageName = LanguageManager.languages[j].GetName();
                // Only overlays[0] is written to, which is the folder passed to LoadLanguage. The
                // appended text is the name, StringTable.Text2541 and the value, or the bare name
                // when the value has no text.
                string folder = LanguageManager.overlays[0].GetPath();
                if (StringUtil.HasText(folder) && StringUtil.HasText(languageName))
                {
                    if (StringUtil.AreEquivalent(languageName, StringTable.Text2690()))
                    {
                        string path = folder
                            + StringTable.Text196()
                            + languageName
                            + StringTable.Text2686();
                        StorageFile file = new StorageFile();
                        // path is reused for the text to write only after a successful open, so
                        // the failure branch below still logs the file path. On failure the file
                        // is closed and the method still goes on to reload.
                        if (file.OpenAppend(path)
                            && file.AttachWriter())
                        {
                            if (StringUtil.HasText(value))
                            {
                                path = name
                                    + StringTable.Text2541()
                                    + value;
                            } else
                            {
                                path = name;
                            }
                            if (!file.WriteLine(path))
                            {
                                Log.Error(StringTable.Text2724());
                            }
                            file.Close();
                        } else
                        {
                            file.Close();
                            Log.Error(StringTable.Text230()
                                + path
                            );
                        }
                    }
                }
            }
            // The reload re-reads every overlay into the active table and needs status 2. The
            // appended line shows up only if the current language is one of those written to, and
            // only if it parses as a key=value line.
            if (!LanguageManager.LoadLanguageFiles(LanguageManager.currentIndex, false))
            {
                Log.Error(StringTable.Text2725()
                    + LanguageManager.languages[LanguageManager.currentIndex].GetName()
                );
            }
            // Searches the reloaded table once more; a failure is logged and returns -1.
            for (int k = 0; k < LanguageManager.GetSectionCount(); k++)
            {
                if (StringUtil.AreEqual(LanguageManager.GetSectionName(k), name))
                {
                    return k;
                }
            }
            Log.Error(StringTable.Text2726());
            return -1;
        }

        // SPECIAL TYPES
        private static void RefreshSpecialTypes()
        {
            // Only calls Log.Flush with null; CommitLanguage runs it when a language other than
            // index 0 is selected.
            Log.Flush(null);
        }

        // CLEAN ALL GROUPS
        private static void ClearSections(
            List<LanguageManager.Section> list = null
        )
        {
            // With no list given, the active table is cleared. Each section's name and holders are
            // emptied before the list itself, so a reference still held to a removed Section sees
            // it empty.
            if (list == null)
            {
                list = LanguageManager.sections[LanguageManager.activeTable];
            }
            if (list.Count == 0)
            {
                return;
            }
            for (int i = 0; i < list.Count; i++)
            {
                LanguageManager.Section section = list[i];
                section.ClearName();
                if (section.phrases.Count > 0)
                {
                    for (int j = 0; j < section.phrases.Count; j++)
                    {
                        section.phrases[j].Clear();
                    }
                    section.phrases.Clear();
                }
            }
            list.Clear();
        }

        /// <summary>
        /// Returns the manager to its uninitialised state: both tables, the language list and the
        /// overlays are emptied, and status goes to 0. currentIndex, pluralForm, activeTable and
        /// the handler list keep their values; the next LoadLanguage sets the selection again.
        /// </summary>
        public static void ResetLanguage()
        {
            // default language table
            LanguageManager.ClearSections(LanguageManager.sections[1]);
            // current language table
            LanguageManager.ClearSections(LanguageManager.sections[0]);

            // language list
            LanguageManager.languages.Clear();
            // overlay list
            if (LanguageManager.overlays.Count > 0)
            {
                for (int i = 0; i < LanguageManager.overlays.Count; i++)
                {
                    LanguageManager.overlays[i].ClearPath();
                }
                LanguageManager.overlays.Clear();
            }
            LanguageManager.status = 0;
        }

        /// <summary>
        /// Wraps one cell of a section. SetPhrase stores the given TextSetting object itself, and a
        /// blank value clears the holder instead.
        /// </summary>
        internal class PhraseHolder
        {
            private TextSetting phrase;
            internal PhraseHolder() { }
            ~PhraseHolder()
            {
                this.Clear();
            }
            internal TextSetting GetPhrase()
            {
                return phrase;
            }
            internal int GetLength()
            {
                return TextSettingExtensions.GetLength(phrase);
            }
            internal bool SetPhrase(TextSetting value)
            {
                if (TextSettingExtensions.IsBlank(value))
                {
                    Log.Report(Log.LogMessageKind.NullArgument);
                    this.Clear();
                    return false;
                }
                phrase = value;
                return true;
            }

            internal void Clear()
            {
                phrase = null;
            }
        }

        /// <summary>
        /// One parsed key: its name plus its cells in line order, so phrase index n is the n-th
        /// '#'-separated cell. The phrases list is exposed directly and is filled by the parser and
        /// by the fallback copy.
        /// </summary>
        internal class Section
        {
            private string name;
            internal List<LanguageManager.PhraseHolder> phrases = new List<LanguageManager.PhraseHolder>();
            internal Section() { }
            ~Section()
            {
                this.ClearName();
                phrases.Clear();
            }
            internal string GetName()
            {
                return name;
            }
            /// <summary>
            /// Throws NullReferenceException after ClearName or a rejected SetName, because name is
            /// null then.
            /// </summary>
            internal int GetNameLength()
            {
                return name.Length;
            }
            internal bool SetName(string value)
            {
                if (string.IsNullOrEmpty(value))
                {
                    Log.Report(Log.LogMessageKind.NullArgument);
                    this.ClearName();
                    return false;
                }
                name = value;
                return true;
            }
            internal void ClearName()
            {
                name = null;
            }
        }
    }
}
