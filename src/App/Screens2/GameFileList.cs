/*
 * Builds a sorted list of replayable game files for one replay mode by scanning that mode's
 * folder, deriving a game name from each file name and resolving it to a game code through the
 * controller's game core. LoadGames clears the list, runs ScanFolder once or twice, then sorts
 * entries by their Note text; GetGame, GetCount and Clear read or reset the same list, and the
 * short aliases at the end forward to them. Entries are dropped for unknown names, for device or
 * input-state exclusions, for the unknownOnly filter and, on a second pass, for codes already
 * listed.
 */
using System;
using System.Collections.Generic;
using Solitaire.Core;
using Core;
using App.Sessions;
using App.Toolkit;

namespace App.Screens2
{
    public class GameFileList
    {
        /// <summary>
        /// Supplies the folder path, the game core used for name and code lookups, and the input
        /// state checked while scanning; the constructor stores it and nothing reassigns it.
        /// </summary>
        private GameController controller;
        /// <summary>
        /// Filled only by ScanFolder and emptied by Clear; LoadGames leaves it sorted by Note.
        /// </summary>
        private List<ReplayController.ReplayRequest> games;

        public GameFileList(GameController d)
        {
            controller = d;
            Log.B(controller != null, Resources.StringTable.aec());
            games = new List<ReplayController.ReplayRequest>();
        }
        /// <summary>
        /// Always starts from an empty list, so a failed load leaves nothing from an earlier one.
        /// Returns false when no file survived the filters, and in that case no sort is done.
        /// </summary>
        public bool LoadGames(ReplayController.ReplayMode mode, bool unknownOnly = false)
        {
            Clear();

            if (mode == ReplayController.ReplayMode.Standard)
            {
                if (App.Toolkit.DeviceProfile.IsPhoneFamily())
                {
                    // On phone-family devices the Special folder is scanned first and the Standard
                    // pass skips codes already listed, so for a code found in both folders the
                    // Special entry wins.
                    ScanFolder(ReplayController.ReplayMode.Special, unknownOnly, false);
                    ScanFolder(ReplayController.ReplayMode.Standard, unknownOnly, true);
                }
                else
                {
                    ScanFolder(ReplayController.ReplayMode.Standard, unknownOnly, false);
                }

            }
            else
                ScanFolder(mode, unknownOnly, false);

            // None found?
            if (games.Count < 1)
            {
                return false;
            }

            // Sorted by Note, the text GetGameTextByName returned for each code, using
            // string.CompareTo, which is culture-sensitive.
            games.Sort(CompareEntries);

            return true;
        }

        private void ScanFolder(ReplayController.ReplayMode mode, bool unknownOnly, bool skipDuplicates)
        {
            // The folder comes from the drag handler's label for this mode; DirectoryScanner then
            // receives it together with IsGameFile as a callback through folder.A.
            string folderPath = controller.GetDragHandler().GetModeLabel(mode, 0);

            DirectoryScanner folder = new DirectoryScanner();
            if (folder.A(folderPath, IsGameFile, true))
            {
                if (folder.B())
                {
                    string fileName = folder.b();
                    // Every pass ends by fetching the next name through folder.b(), so an excluded
                    // file never skips that step.
                    while (fileName != null && StringUtil.a(fileName))
                    {
                        // gameCode keeps this table entry unless the name resolves to a game whose
                        // GetCardGameCode is non-null.
                        string gameCode = Resources.StringTable.Text29();
                        string baseName = StorageFile.GetFirstLine(fileName);

                        // The position is taken in the raw base name and moved onto the filtered
                        // candidate below, where it is applied.
                        int versionPos = baseName.IndexOf(Resources.StringTable.gr());
                        if (versionPos >= 0)
                        {
                            Log.e(Resources.StringTable.aPC() + baseName + Resources.StringTable.Text38());
                        }

                        // Find a candidate name, trimmed...
                        string candidate = Resources.StringTable.Text29();
                        // Keeps only characters NameText.A accepts and, on reaching the marker
                        // index, moves versionPos to the current length of candidate; e.g. a
                        // marker at index 5 with two earlier characters dropped gives versionPos
                        // 3, so the later Substring cut falls at the same logical place.
                        for (int n = 0; n < baseName.Length; n++)
                        {
                            if (n == versionPos) versionPos = candidate.Length;
                            if (NameText.A(baseName[n], false, false, false, false) == true)
                            {
                                candidate += baseName[n];
                            }
                        }

                        // Three specific candidate names are replaced by other table entries
                        // before any lookup, so the renamed form is what FindGameIndexByName sees.
                        if (StringUtil.a(candidate, Resources.StringTable.aPc()))
                        {
                            candidate = Resources.StringTable.aLW();
                        }
                        else if (StringUtil.a(candidate, Resources.StringTable.aPD()))
                        {
                            candidate = Resources.StringTable.aLg();
                        }
                        else if (StringUtil.a(candidate, Resources.StringTable.aPd()))
                        {
                            candidate = Resources.StringTable.aLi();
                        }

                        // The extended baseName is what becomes GameName and what the size lookup
                        // uses.
                        baseName += Resources.StringTable.aFG(); // re-add the extension

                        bool include = true;

                        // One candidate is dropped on devices where IsPhoneExplicit holds, another
                        // while the controller reports CanAcceptInput as false.
                        if (App.Toolkit.DeviceProfile.IsPhoneExplicit() && StringUtil.A(candidate, Resources.StringTable.aJO()) == true)
                        {
                            include = false;
                        }

                        if (controller.CanAcceptInput() == false)
                        {
                            if (StringUtil.A(candidate, Resources.StringTable.akr()) == true)
                            {
                                include = false;
                            }
                        }

                        if (include == true)
                        {
                            // Only Standard, Special and mode 0 produce entries; every other mode
                            // drops the file here, so scanning such a folder yields an empty list.
                            if (mode == ReplayController.ReplayMode.Standard || mode == ReplayController.ReplayMode.Special || mode == 0)
                            {
                                string fullName = null;
                                if (versionPos >= 0) // handle the older game styles
                                {
                                    fullName = candidate;
                                    candidate = candidate.Substring(0, versionPos);
                                }

                                // A name the core cannot find marks the file as a custom game and
                                // excludes it; a found name with a null code keeps the default
                                // gameCode.
                                int num = controller.GetGameCore().FindGameIndexByName(candidate);
                                if (num >= 0)
                                {
                                    Solitaire.Core.GameCore.GameCode? code = controller.GetGameCore().GetCardGameCode(num);
                                    if (code != null)
                                    {
                                        gameCode = code.ToString();
                                    }
                                }
                                else
                                {
                                    include = false; // is an unknown "custom" game!
                                }

                                if (versionPos >= 0)
                                {
                                    candidate = fullName;
                                }
                            }
                            else
                            {
                                include = false;
                            }
                        }

                        if (include == true)
                        {
                            bool add = true;
                            // With unknownOnly set, only codes that FindGameIndexByCode cannot
                            // resolve are kept.
                            if (unknownOnly == true)
                            {
                                add = false;
                                if (controller.GetGameCore().FindGameIndexByCode(gameCode, false) < 0)
                                {
                                    add = true;
                                }
                            }

                            if (App.Toolkit.DeviceProfile.IsPhoneExplicit() && StringUtil.A(gameCode, Resources.StringTable.aPE()))
                            {
                                add = false;
                            }

                            // Compares gameCode with the ExpectedName of every listed entry; the
                            // loop does not stop early, and any match clears add.
                            if (add == true && skipDuplicates == true && GetCount() > 0)
                            {
                                for (int n = 0; n < GetCount(); n++)
                                {
                                    ReplayController.ReplayRequest existing = GetGame(n);
                                    if (existing == null || StringUtil.A(existing.ExpectedName, gameCode) == true)
                                    {
                                        add = false;
                                    }
                                }
                            }

                            if (add == true)
                            {
                                // Note holds the game text for the code and is the key LoadGames
                                // sorts on.
                                ReplayController.ReplayRequest entry = new ReplayController.ReplayRequest { Mode = mode, GameName = StorageFile.GetFirstLine(baseName), ExpectedName = gameCode, Note = controller.GetGameCore().GetGameTextByName(gameCode), MaxScore = null, };

                                long? size = StorageFile.GetFileSize(folder.A(baseName), false);
                                if (size.HasValue == true)
                                {
                                    // MaxScore stays null when the size is unknown; otherwise it
                                    // holds whole kilobytes by integer division, so 5000 bytes
                                    // gives 4.
                                    entry.MaxScore = size.Value / 1024;
                                }

                                games.Add(entry);
                            }
                        }

                        fileName = folder.b();
                    }
                    folder.C();
                }

                folder.c();
            }
        }

        /// <summary>
        /// Accepts a file only when its name ends with the same table entry that ScanFolder appends
        /// back to baseName; the index and folder arguments are ignored.
        /// </summary>
        private bool IsGameFile(int index, string fileName, string folderPath)
        {
            if (fileName.EndsWith(Resources.StringTable.aFG()) == true)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Orders ascending by Note; CompareTo is called on first.Note, so that value must be
        /// non-null.
        /// </summary>
        private int CompareEntries(ReplayController.ReplayRequest first, ReplayController.ReplayRequest second)
        {
            return first.Note.CompareTo(second.Note);
        }

        // Access
        public int GetCount()
        {
            return games.Count;
        }

        /// <summary>
        /// Out-of-range indexes are logged and return null instead of throwing; e.g. index 3 in a
        /// three-entry list gives null.
        /// </summary>
        public ReplayController.ReplayRequest GetGame(int index)
        {
            if (index < 0 || index >= games.Count)
            {
                Log.e(Resources.StringTable.XE() + index.ToString() + Resources.StringTable.Text27() + GetCount().ToString() + Resources.StringTable.Text28());
                return null;
            }

            return games[index];
        }

        public void Clear()
        {
            games.Clear();
        }

        /// <summary>
        /// These one-line members forward unchanged to LoadGames, GetGame, GetCount and Clear;
        /// unlike LoadGames, both load forms require unknownOnly to be passed.
        /// </summary>
        public bool Load(ReplayController.ReplayMode mode, bool unknownOnly) { return LoadGames(mode, unknownOnly); }

        public bool A(ReplayController.ReplayMode mode, bool unknownOnly) { return LoadGames(mode, unknownOnly); }

        public ReplayController.ReplayRequest Get(int index) { return GetGame(index); }

        public ReplayController.ReplayRequest A(int index) { return GetGame(index); }

        public int A() { return GetCount(); }

        public void a() { Clear(); }

    }
}
