/*
 * Loads per-game layout settings and builds the ordered list of playable games. SetGame clears the
 * scale value and the two eight-entry tables of horizontal and vertical values. It then resolves a
 * game code, and ApplyGame reads settings lines keyed by the card name of that game's base
 * variant, so variants share one set of entries. BuildGameList and RebuildSlots fill SlotArray
 * from the Slots definitions and then call AssignSlots, which refreshes the named slot-index
 * fields that MapGameIndex compares against. The horizontal and vertical getters only return
 * entries below the counts that the last load set, and they return 0 for anything else.
 */
using System;
using System.Collections.Generic;
using App.Toolkit;
using App.Screens;
using App.Screens2;
using App.Sessions;
using Resources;
using Log = Core.Log;

namespace Solitaire.Core
{
    public partial class GameCore
    {
        /// <summary>
        /// Passes UNSET with reportMissing off. The tables are reset, but if a list is built and a
        /// current index exists, SetGame reloads that current game's settings rather than leaving
        /// them empty.
        /// </summary>
        public void ClearGame()
        {
            SetGame(GameCode.UNSET, false);
        }

        /// <summary>
        /// When Layout is null, logs and returns whatever State.A gives for Layout.Unset, so
        /// callers never get null from here. Otherwise the result comes from Layout.B().
        /// </summary>
        public global::Core.DeviceProfile.Layout GetLayout()
        {
            if (Layout == null)
            {
                Log.e(StringTable.ajF());
                return State.A(global::Core.DeviceProfile.Layout.Unset);
            }
            return Layout.B();
        }

        /// <summary>
        /// This and the next three flag methods each forward one DeviceProfile query with no
        /// caching, so their answers follow the profile at the moment of the call.
        /// </summary>
        public bool IsGameFlagOne()
        {
            return DeviceProfile.IsDefaultMode();
        }


        public bool IsGameFlagTwo()
        {
            return DeviceProfile.IsPhoneFamily();
        }

        public bool IsGameFlagThree()
        {
            return DeviceProfile.IsPhoneExplicit();
        }

        public bool IsGameFlagFour()
        {
            return DeviceProfile.IsTabletExplicit();
        }

        public bool HasStateLayout()
        {
            return State.al();
        }

        /// <summary>
        /// True only when both the explicit-phone check and State.al() hold; either one alone gives
        /// false.
        /// </summary>
        public bool CanUseLayout()
        {
            if (IsGameFlagThree() && HasStateLayout())
            {
                return true;
            }
            return false;
        }

        public bool HasStateMatch()
        {
            return State.aM();
        }

        /// <summary>
        /// Clears all layout state before loading anything, so a failed or partial load leaves
        /// scale off, counts at 0 and every value at 0. Returns whatever ApplyGame returns, false
        /// when no game can be resolved, or true for a silent no-op.
        /// </summary>
        public bool SetGame(GameCode game, bool reportMissing)
        {
            HasScale = false;
            ScaleValue = 1.0f;
            HorizontalCount = 0;
            VerticalCount = 0;
            // These loops and the flag loops assume each of the four tables holds at least 8
            // entries, matching the 0..7 slot range that LoadGameSettings reads.
            for(int horizontal = 0; horizontal < 8; horizontal++)
            {
                HorizontalValues[horizontal] = 0.0f;
            }
            for(int vertical = 0; vertical < 8; vertical++)
            {
                VerticalValues[vertical] = 0.0f;
            }
            HorizontalMarks = 0;
            VerticalMarks = 0;
            for (int horizontalFlag = 0; horizontalFlag < 8; horizontalFlag++)
            {
                HorizontalFlags[horizontalFlag] = false;
            }
            for(int verticalFlag = 0; verticalFlag < 8; verticalFlag++)
            {
                VerticalFlags[verticalFlag] = false;
            }
            // UNSET means "use the current game". That only works after BuildGameList has run
            // (ListBuildCount > 0) and a non-negative CurrentGameIndex exists.
            if (game == GameCode.UNSET)
            {
                if (ListBuildCount > 0 && CurrentGameIndex >= 0)
                {
                    // The index is read through Presenter.GetGameCore(), not through this
                    // instance's field. The guard above, however, tests this instance's
                    // CurrentGameIndex.
                    game = GetGameCode(Presenter.GetGameCore().CurrentGameIndex);
                    if (game == GameCode.UNSET)
                    {
                        return false; 
                    }
                    return ApplyGame(game);
                }
                else 
                { 
                    // With reportMissing off, having no current game is treated as success after
                    // the reset. With it on, the same case logs and returns false.
                    if (reportMissing == false)
                    {
                        return true;
                    }
                    Log.e(StringTable.ajf());
                    return false; 
                }
            }
            
            return ApplyGame(game);
        }
        
        private string ResolveGameText(string name)
        {
            return PathUtil.A(GameAssetPaths.PrefixedSoundsPath, name, false, false);
        }

        /// <summary>
        /// Picks one of five base paths and passes it through ResolveGameText. The local path
        /// depends only on HasStateLayout. The non-local path depends on the phone-family check and
        /// then on HasStateLayout. Example: local false, phone family, State.al() true gives
        /// BaseCardsPath; local false and not phone family gives BaseCommonPath whatever the layout
        /// state.
        /// </summary>
        public string GetGameFileName(bool local)
        {
            if(local == true)
            {
                if(HasStateLayout() == true)
                {
                    return ResolveGameText(GameAssetPaths.BaseSoundsPath);
                }
                else
                {
                    return ResolveGameText(GameAssetPaths.BaseTexturesPath);
                }
            }
            // Only reached for the non-local path; the local branch above always returns.
            if (DeviceProfile.IsPhoneFamily() == true)
            {
                if (HasStateLayout() == true)
                {
                    return ResolveGameText(GameAssetPaths.BaseCardsPath);
                }
                else
                {
                    return ResolveGameText(GameAssetPaths.BaseMiscPath);
                }
            }
            else
            {
                return ResolveGameText(GameAssetPaths.BaseCommonPath);
            }
        }
        
        /// <summary>
        /// Two-pass load. The non-local file is read first. On an explicit tablet, a local file
        /// that exists is read again on top, so its entries overwrite the first pass.
        /// LoadGameSettings returns nothing, so a missing or empty file only logs, and this still
        /// returns true.
        /// </summary>
        public bool ApplyGame(GameCode game)
        {
            if(game == GameCode.UNSET)
            {
                Log.e(StringTable.ajG());
                return false;
            }

            GetGameFileName(false);

            // markSlots is false here, so the first pass sets values and counts without touching
            // the flags or mark counters.
            LoadGameSettings(game, GetGameFileName(false), false);
            // The second pass runs only for DeviceProfile.IsTabletExplicit(). On other devices
            // only the non-local file applies.
            if (IsGameFlagFour())
            {
                string path = GetGameFileName(true);
                if(StringUtil.A(path))
                {
                    Log.e(StringTable.ajg());
                    return false;
                }
                if(StorageFile.FileExists(path, false))
                {
                    // markSlots true flags every slot that this local file supplies, and counts
                    // each successful read in HorizontalMarks or VerticalMarks.
                    LoadGameSettings(game, path, true);
                }
            }
            
            return true;
        }

        /// <summary>
        /// Reads every line of path and applies those that start with the base game's card key.
        /// Counts only grow across calls, so a second pass can extend HorizontalCount or
        /// VerticalCount but never shrink them. Values not present in the file keep what they held
        /// before.
        /// </summary>
        public void LoadGameSettings(GameCode game, string path, bool markSlots)
        {
            if (game == GameCode.UNSET)
            {
                Log.B((Log.LogEntry)null);
                return;
            }

            // Variants are looked up by their base code. For example, SPT2 becomes SPTT, so both
            // read the SPTT entries.
            GameCode baseGame = GetBaseGame(game);

            string[] lines = StorageFile.ReadAllLines(path);
            if (lines == null)
            {
                Log.e(StringTable.ajH()); 
                return;
            }
            if (lines.Length == 0)
            {
                Log.e(StringTable.ajh());
                return;
            }

            int cardIndex = -1;
            // Linear search. Setting index to MaxGameCount stops the loop at the first match, so
            // the lowest matching card index wins.
            for(int index = 0; index < MaxGameCount; index++)
            {
                if (GetCardGameCode(index) == baseGame)
                {
                    cardIndex = index;
                    index = MaxGameCount;
                }
            }
            if (cardIndex < 0)
            {
                Log.e(StringTable.ajI() + game.ToString());
                return;
            }
            // The card name, possibly replaced by NormalizeKey, is the prefix that every matching
            // line must begin with.
            string key = GetCardName(cardIndex);
            key = NormalizeKey(key);
            foreach (string line in lines)
            {
                // Only lines with this key plus separator are examined further. One line can carry
                // the scale entry or one slot entry, since each test below checks its own prefix.
                if(line.StartsWith(key + StringTable.gr()))
                {
                    string scalePrefix = key + StringTable.aji();
                    if (line.StartsWith(scalePrefix) == true)
                    {
                        try
                        {
                            // After the prefix, the rest is trimmed and split on single spaces,
                            // and exactly two parts are required. Example: "1.25 0.8" sets
                            // ScaleValue to 1.25. "1.25  0.8" with two spaces yields three parts
                            // and is only logged. Both parts must parse as invariant-culture
                            // floats before HasScale is set; a parse failure is caught and logged.
                            string[] parts = line.Substring(scalePrefix.Length).Trim().Split(new char[] { ' '});
                            if (parts != null && parts.Length == 2)
                            {
                                ScaleValue = float.Parse(parts[0], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);
                                float.Parse(parts[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);
                                HasScale = true;
                            } 
                            else 
                            { 
                                Log.e(StringTable.ajJ() + line); 
                            }
                        } 
                        catch (Exception error)
                        {
                            Log.A(error, (string)null);
                        }
                    }

                    // Slots 0..7 each have their own key suffix. TryReadScale writes straight into
                    // the array element, and only on success, so a failed read leaves the earlier
                    // value in place.
                    for (int horizontal = 0; horizontal < 8; horizontal++)
                    {
                        if (TryReadScale(line, key + StringTable.ajj() + horizontal.ToString(), ref HorizontalValues[horizontal]))
                        {
                            // The count is the highest slot read plus one, not the number of slots
                            // read. Example: if only slot 3 appears, HorizontalCount becomes 4,
                            // and slots 0..2 stay at their reset value of 0.
                            if (horizontal >= HorizontalCount) { HorizontalCount = horizontal + 1; }

                            // Marks counts successful reads rather than distinct slots, so two
                            // lines for the same slot in one file add 2.
                            if (markSlots == true)
                            {
                                HorizontalFlags[horizontal] = true;
                                HorizontalMarks++;
                            }
                        }
                    }

                    for (int vertical = 0; vertical < 8; vertical++)
                    {
                        if (TryReadScale(line, key + StringTable.ajK() + vertical.ToString(), ref VerticalValues[vertical]))
                        {
                            if (vertical >= VerticalCount) { VerticalCount = vertical + 1; }

                            if (markSlots == true)
                            {
                                VerticalFlags[vertical] = true;
                                VerticalMarks++;
                            }
                        }
                    }
                } 
            }
        }

        /// <summary>
        /// Succeeds only when line starts with key followed by StringTable.EO() and the rest parses
        /// as an invariant-culture float. value is assigned only on success, so callers can pass
        /// the current entry and keep it on failure. Keys of two characters or fewer are rejected
        /// with a log.
        /// </summary>
        public bool TryReadScale(string line, string key, ref float value)
        {
            if (line == null || key == null || key.Length <= 2)
            {
                Log.B((Log.LogEntry)null);
                return false;
            }
            if (line.StartsWith(key + StringTable.EO()) == false)
            {
                return false;
            }
            // Skips the key and one more character, the separator just tested, then trims
            // surrounding whitespace before parsing.
            string text = line.Substring(key.Length + 1).Trim();
            if (StringUtil.A(text))
            {
                Log.e(StringTable.ajk() + line);
                return false;
            }
            float parsed;
            if (float.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out parsed) == false)
            {
                Log.e(StringTable.ajL() + line);
                return false;
            }
            // The ref target is written only here, after the parse has succeeded.
            value = parsed;
            return true;
        }

        /// <summary>
        /// Maps a variant's slot index to its base game's slot index, using the same pairs as
        /// GetBaseGame in slot form. The comparisons read the fields that AssignSlots fills, so
        /// results are only meaningful after AssignSlots has run for the current SlotArray. Tests
        /// run in order and the first match wins, which matters if two fields hold the same index.
        /// </summary>
        public int MapGameIndex(int index)
        {
            // Indexes outside 0..SlotCount-1 log and return -1, so callers must check for -1
            // before indexing.
            if(index < 0 || index >= SlotCount)
            {
                Log.e(StringTable.ajl());
                return -1;
            }

            if (index == SlotAgso)
            {
                return SlotAgbe;
            }
            if (index == SlotBrkw)
            {
                return SlotAlte;
            }
            if (index == FreeCellGameId)
            {
                return SlotAusp;
            }
            if (index == SlotCais)
            {
                return SlotBado;
            }
            if (index == SlotGdms)
            {
                return SlotBado;
            }
            if (index == SlotChs2)
            {
                return SlotChso;
            }
            if (index == SlotCrq3)
            {
                return SlotCrqu;
            }
            if (index == SlotDehn)
            {
                return DeckGameId;
            }
            if (index == ClockGameId)
            {
                return SlotFoth;
            }
            if (index == SlotBaga)
            {
                return SlotFrce;
            }
            if (index == SlotThce)
            {
                return SlotFrce;
            }
            if (index == FortyThievesGameId)
            {
                return CanfieldGameId;
            }
            if (index == BakersGameId)
            {
                return CanfieldGameId;
            }
            if (index == AceyDeuceyGameId)
            {
                return CanfieldGameId;
            }
            if (index == SlotEhvn)
            {
                return CanfieldGameId;
            }
            if (index == SlotBlal)
            {
                return CanfieldGameId;
            }
            if (index == SlotTsad)
            {
                return SlotLblu;
            }
            if (index == SlotPeek)
            {
                return SlotOsmo;
            }
            if (index == SlotCrul)
            {
                return SlotPers;
            }
            if (index == SlotPosq)
            {
                return SlotPosh;
            }
            if (index == SlotPyrb)
            {
                return SlotPyra;
            }
            if (index == SlotTuto)
            {
                return SlotPyra;
            }
            if (index == SlotDscr)
            {
                return SlotScor;
            }
            if (index == PyramidGameId)
            {
                return SlotScor;
            }
            if (index == SlotScr2)
            {
                return SlotScor;
            }
            if (index == SlotScii)
            {
                return SlotScor;
            }
            if (index == SlotSci2)
            {
                return SlotScor;
            }
            if (index == SlotWasp)
            {
                return SlotScor;
            }
            if (index == ExemptSlotOne)
            {
                return SlotSpid;
            }
            if (index == ExemptSlotTwo)
            {
                return SlotSpid;
            }
            if (index == ExemptSlotThree)
            {
                return SlotSpid;
            }
            if (index == ExemptSlotFour)
            {
                return SlotSptt;
            }
            if (index == ExemptSlotFive)
            {
                return SlotSptt;
            }
            if (index == ExemptSlotSix)
            {
                return SlotSptt;
            }
            if (index == SlotLniv)
            {
                return SlotTour;
            }
            if (index == SlotRuso)
            {
                return SlotYuko;
            }
            // Indexes that match no variant field map to themselves; base games and unpaired games
            // pass through unchanged.
            return index;
        }

        /// <summary>
        /// Maps each variant code to the base code whose settings it shares. Several variants can
        /// share one base; for example, DSCR, DSC2, SCR2, SCII, SCI2 and WASP all give SCOR. Any
        /// code not listed, including UNSET, is returned as is.
        /// </summary>
        public GameCode GetBaseGame(GameCode game)
        {
            if (game == GameCode.AGSO) 
            {
                return GameCode.AGBE;
            }
            if (game == GameCode.BRKW) 
            {
                return GameCode.ALTE;
            }
            if (game == GameCode.AUS2) 
            {
                return GameCode.AUSP;
            }
            if (game == GameCode.CAIS) 
            {
                return GameCode.BADO;
            }
            if (game == GameCode.GDMS) 
            {
                return GameCode.BADO;
            }
            if (game == GameCode.CHS2) 
            {
                return GameCode.CHSO;
            }
            if (game == GameCode.CRQ3) 
            {
                return GameCode.CRQU;
            }
            if (game == GameCode.DEHN) 
            {
                return GameCode.DOKL;
            }
            if (game == GameCode.FOTE) 
            {
                return GameCode.FOTH;
            }
            if (game == GameCode.BAGA) 
            {
                return GameCode.FRCE;
            }
            if (game == GameCode.THCE) 
            {
                return GameCode.FRCE;
            }
            if (game == GameCode.KLO2) 
            {
                return GameCode.KLON;
            }
            if (game == GameCode.LAVE) 
            {
                return GameCode.KLON;
            }
            if (game == GameCode.LAV2) 
            {
                return GameCode.KLON;
            }
            if (game == GameCode.EHVN) 
            {
                return GameCode.KLON;
            }
            if (game == GameCode.BLAL) 
            {
                return GameCode.KLON;
            }
            if (game == GameCode.TSAD) 
            {
                return GameCode.LBLU;
            }
            if (game == GameCode.PEEK) 
            {
                return GameCode.OSMO;
            }
            if (game == GameCode.CRUL) 
            {
                return GameCode.PERS;
            }
            if (game == GameCode.POSQ) 
            {
                return GameCode.POSH;
            }
            if (game == GameCode.PYRB) 
            {
                return GameCode.PYRA;
            }
            if (game == GameCode.TUTO) 
            {
                return GameCode.PYRA;
            }
            if (game == GameCode.DSCR) 
            {
                return GameCode.SCOR;
            }
            if (game == GameCode.DSC2) 
            {
                return GameCode.SCOR;
            }
            if (game == GameCode.SCR2) 
            {
                return GameCode.SCOR;
            }
            if (game == GameCode.SCII) 
            {
                return GameCode.SCOR;
            }
            if (game == GameCode.SCI2) 
            {
                return GameCode.SCOR;
            }
            if (game == GameCode.WASP) 
            {
                return GameCode.SCOR;
            }
            if (game == GameCode.SP3S) 
            {
                return GameCode.SPID;
            }
            if (game == GameCode.SP2S) 
            {
                return GameCode.SPID;
            }
            if (game == GameCode.SP1S) 
            {
                return GameCode.SPID;
            }
            if (game == GameCode.SPT3) 
            {
                return GameCode.SPTT;
            }
            if (game == GameCode.SPT2) 
            {
                return GameCode.SPTT;
            }
            if (game == GameCode.SPT1) 
            {
                return GameCode.SPTT;
            }
            if (game == GameCode.LNIV) 
            {
                return GameCode.TOUR;
            }
            if (game == GameCode.RUSO) 
            {
                return GameCode.YUKO;
            }
            return game;
        }

        /// <summary>
        /// Replaces the card key with StringTable.ajm() when StringUtil.A matches it against
        /// StringTable.ajM(). Any other key is returned unchanged.
        /// </summary>
        private string NormalizeKey(string key)
        {
            if (StringUtil.A(key, StringTable.ajM()))
            {
                return StringTable.ajm();
            }
            return key;
        }

        /// <summary>
        /// Gives 1.0 unless a scale line was parsed after the last reset. GetScaleValue is a direct
        /// alias.
        /// </summary>
        public float GetScale()
        {
            if (HasScale == false)
            {
                return 1.0f;
            }
            return ScaleValue;
        }

        public float GetScaleValue()
        {
            return GetScale();
        }

        /// <summary>
        /// Reads the same HasScale and ScaleValue as GetScale, so both always return the same
        /// number.
        /// </summary>
        public float GetAspect()
        {
            if (HasScale == false)
            {
                return 1.0f;
            }
            return ScaleValue;
        }

        public float GetAspectValue()
        {
            return GetAspect();
        }
        
        /// <summary>
        /// True exactly for 0 &lt;= slot &lt; HorizontalCount. Slots below the count that the file
        /// skipped still pass and read as 0.
        /// </summary>
        public bool HasHorizontalSlot(int slot)
        {
            if(slot < 0 || slot >= HorizontalCount)
            {
                return false;
            }
            return true;
        }

        public bool HasVerticalSlot(int slot)
        {
            if (slot < 0 || slot >= VerticalCount)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Out-of-range slots return 0 instead of throwing. quiet only suppresses the log line, and
        /// the returned value is the same either way.
        /// </summary>
        public float GetHorizontalValue(int slot, bool quiet = false)
        {
            if(slot < 0 || slot >= HorizontalCount)
            {
                if (quiet == true)
                {
                    return 0.0f;
                }
                Log.e(StringTable.ajN() + slot.ToString());
                return 0.0f;
            }
            return HorizontalValues[slot];
        }

        public float GetHorizontal(int slot)
        {
            return GetHorizontalValue(slot, false);
        }

        /// <summary>
        /// Multiplies the raw slot value by Scale.hA. A missing slot still logs and gives 0.
        /// </summary>
        public float GetScaledHorizontal(int slot)
        {
            return Scale.hA * GetHorizontalValue(slot, false);
        }

        /// <summary>
        /// The offset is added before scaling. Example: value 10, offset 2, Scale.hA 1.5 gives 1.5
        /// * 12 = 18.
        /// </summary>
        public float GetHorizontalOffset(int slot, float offset)
        {
            return Scale.hA * (GetHorizontalValue(slot, false) + offset);
        }

        public float GetVerticalValue(int slot, bool quiet = false)
        {
            if (slot < 0 || slot >= VerticalCount)
            {
                if (quiet == true)
                {
                    return 0.0f;
                }
                Log.e(StringTable.ajN() + slot.ToString());
                return 0.0f;
            }
            return VerticalValues[slot];
        }

        public float GetVertical(int slot)
        {
            return GetVerticalValue(slot, false);
        }

        public float GetScaledVertical(int slot)
        {
            return Scale.ha * GetVerticalValue(slot, false);
        }

        public float GetVerticalOffset(int slot, float offset)
        {
            return Scale.ha * (GetVerticalValue(slot, false) + offset);
        }

        /// <summary>
        /// Puts the list state back to "never built". With ListBuildCount at 0, SetGame(UNSET, …)
        /// can no longer fall back to the current game.
        /// </summary>
        public void ResetState()
        {
            SlotCount = 0;
            ExtraSlotCount = 0;
            ListBuildCount = 0;
            LastBuildState = -1;
            ListFlagA = null;
            ListFlagB = null; 
        }

        /// <summary>
        /// Builds the list from a fixed set of five games plus ALGP when unlocked. The list is
        /// sorted by localized card name and copied into SlotArray in that order, then the
        /// slot-index fields are refreshed. LastBuildState at 0 or above only logs through Log.c,
        /// and the build still proceeds.
        /// </summary>
        public bool BuildGameList()
        {
            if(LastBuildState >= 0)
            {
                Log.c((Log.LogEntry)null);
            }

            ListBuildCount = 0;
            SlotCount = 0;
            
            List<GameCode> games = new List<GameCode>();
            // AddGame drops duplicates and UNSET, so the order of these calls affects nothing; the
            // sort below sets the final order.
            AddGame(ref games, GameCode.GAPS);
            AddGame(ref games, GameCode.PYRA);
            AddGame(ref games, GameCode.SCOR);
            AddGame(ref games, GameCode.TWEN);
            AddGame(ref games, GameCode.TRPE);

            // Reads the user's unlock state at build time. Unlocking later needs another build or
            // a RebuildSlots call to show the game.
            if(Presenter.GetUserExtraData(false).AlgerianPatienceUnlocked == true)
            {
                AddGame(ref games, GameCode.ALGP);
            }

            ListBuildCount++;
            if (ListBuildCount != 1)
            {
                Log.e(StringTable.ajn() + ListBuildCount.ToString() + StringTable.Text28());
                return false;
            }

            // The sort must finish before the copy loop, because each SetSlot call fixes a game's
            // position in SlotArray.
            games.Sort(new Comparison<GameCode>(CompareGames));
            for (int index = 0; index < games.Count; index++)
            {
                // SlotCount++ passes the old value but has already incremented the field when
                // SetSlot runs. Example: the first call passes 0 while SlotCount is 1, which
                // satisfies SetSlot's slot == SlotCount - 1 check.
                SetSlot(SlotCount++, games[index]);
            }

            // Must follow the copy loop, because the named slot fields are looked up in the
            // freshly filled SlotArray.
            AssignSlots();
            games = null; 
            return true;
        }

        /// <summary>
        /// UNSET is never available. ALGP is hidden while locked unless showAll is set. SPIR is
        /// hidden on large tablets even when showAll is set.
        /// </summary>
        public bool IsGameAvailable(GameCode game, bool showAll)
        {
            if(game == GameCode.UNSET)
            {
                Log.B((Log.LogEntry)null);
                return false;
            }

            if (showAll == false)
            {
                if (Presenter.GetUserExtraData(false).AlgerianPatienceUnlocked == false)
                {
                    if (game == GameCode.ALGP)
                    {
                        return false;
                    }
                }
            }

            // This device check sits outside the showAll guard, so showAll cannot bring SPIR back
            // on large tablets.
            if (DeviceProfile.IsLargeTablet() == true)
            {
                if (game == GameCode.SPIR)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Walks all MaxGameCount definitions in Slots, in their stored order, and adds each
        /// available code once.
        /// </summary>
        void AddAvailableGames(ref List<GameCode> games, bool showAll = false)
        {
            for (int index = 0; index < MaxGameCount; index++)
            {
                if (IsGameAvailable(Slots[index].Code, showAll) == true)
                {
                    AddGame(ref games, Slots[index].Code);
                }
            }
        }

        /// <summary>
        /// Appends game unless it is UNSET, already present, or the list has reached MaxGameCount.
        /// A null list only logs.
        /// </summary>
        void AddGame(ref List<GameCode> games, GameCode game)
        {
            if (games == null)
            {
                Log.B((Log.LogEntry)null);
                return;
            }
            if (game == GameCode.UNSET)
            {
                Log.e(StringTable.ajO());
                return;
            }

            // Linear duplicate check: adding a code that is already present returns silently with
            // no log.
            foreach (GameCode existing in games)
            {
                if (existing == game)
                {
                    return;
                }
            }
            // The size cap is checked after the duplicate test, so re-adding an existing code at
            // the cap is silent rather than logged.
            if (games.Count >= MaxGameCount)
            {
                Log.e(StringTable.ajo());
                return;
            }
            games.Add(game); 
        }

        /// <summary>
        /// Orders two codes by their localized card names. UNSET compares equal to anything, so it
        /// does not throw but leaves its position to the sort.
        /// </summary>
        private int CompareGames(GameCode first, GameCode second)
        {
            if (first == GameCode.UNSET || second == GameCode.UNSET) 
            { 
                return 0; 
            }
            int firstIndex = FindCardIndex(first);
            int secondIndex = FindCardIndex(second);
            // string.CompareTo uses the current culture, so the list order can change with the
            // device language.
            return GetLocalizedCardName(firstIndex).CompareTo(GetLocalizedCardName(secondIndex));       
        }

        /// <summary>
        /// Compacts every available definition from Slots into the front of SlotArray in Slots
        /// order, with no name sort. Entries past the new count are left untouched. Then it
        /// refreshes the slot fields.
        /// </summary>
        public void RebuildSlots(bool showAll = false)
        {
            int count = 0;
            for (int index = 0; index < MaxGameCount; index++)
            {
                if (IsGameAvailable(Slots[index].Code, showAll) == true)
                {
                    {
                        // Each entry gets a new GameDefinition filled by CopyFrom from a local
                        // copy of the Slots element, rather than sharing the Slots entry.
                        SlotArray[count] = new GameDefinition();
                        GameDefinition source = Slots[index];
                        SlotArray[count].CopyFrom(ref source);
                        count++;
                    }
                }
            }
            // SlotCount is set only after the loop, so it equals the number of games copied.
            SlotCount = count;
            AssignSlots();
        }

        /// <summary>
        /// Refreshes every named slot-index field by looking up its code in the current SlotArray;
        /// some field names do not match their codes. count rises once per assignment, so the check
        /// below compares the number of lookups with MaxGameCount, not how many games were found.
        /// </summary>
        public void AssignSlots()
        {
            int count = 0;

            SlotAcco = FindGameIndex(GameCode.ACCO, false); count++;
            SlotAcup = FindGameIndex(GameCode.ACUP, false); count++;
            SlotAgbe = FindGameIndex(GameCode.AGBE, false); count++;
            SlotAgso = FindGameIndex(GameCode.AGSO, false); count++;
            FoundationGameId = FindGameIndex(GameCode.ALGP, false); count++;
            SlotAlte = FindGameIndex(GameCode.ALTE, false); count++;
            SlotAusp = FindGameIndex(GameCode.AUSP, false); count++;
            FreeCellGameId = FindGameIndex(GameCode.AUS2, false); count++;
            SlotBado = FindGameIndex(GameCode.BADO, false); count++;
            SlotBaga = FindGameIndex(GameCode.BAGA, false); count++; 
            SlotBaro = FindGameIndex(GameCode.BARO, false); count++;
            SlotBeca = FindGameIndex(GameCode.BECA, false); count++;
            SlotBlho = FindGameIndex(GameCode.BLHO, false); count++;
            SlotBlal = FindGameIndex(GameCode.BLAL, false); count++;
            SlotBlbr = FindGameIndex(GameCode.BLBR, false); count++;
            SlotBrkw = FindGameIndex(GameCode.BRKW, false); count++;
            SlotBrig = FindGameIndex(GameCode.BRIG, false); count++;
            SlotBris = FindGameIndex(GameCode.BRIS, false); count++;
            SlotBubi = FindGameIndex(GameCode.BUBI, false); count++;
            SlotCalc = FindGameIndex(GameCode.CALC, false); count++;
            ReserveIndex = FindGameIndex(GameCode.CANF, false); count++;
            SlotCais = FindGameIndex(GameCode.CAIS, false); count++;
            SlotChso = FindGameIndex(GameCode.CHSO, false); count++;
            SlotChs2 = FindGameIndex(GameCode.CHS2, false); count++;
            SlotCicy = FindGameIndex(GameCode.CICY, false); count++;
            SlotCloc = FindGameIndex(GameCode.CLOC, false); count++;
            SlotCole = FindGameIndex(GameCode.COLE, false); count++;
            SlotColr = FindGameIndex(GameCode.COLR, false); count++;
            SlotCrqu = FindGameIndex(GameCode.CRQU, false); count++;
            SlotCrq3 = FindGameIndex(GameCode.CRQ3, false); count++;
            SlotCres = FindGameIndex(GameCode.CRES, false); count++;
            SlotCrul = FindGameIndex(GameCode.CRUL, false); count++;
            SlotCuwh = FindGameIndex(GameCode.CUWH, false); count++;
            ReserveGameId = FindGameIndex(GameCode.CUW2, false); count++;
            SlotDehn = FindGameIndex(GameCode.DEHN, false); count++;
            DeckGameId = FindGameIndex(GameCode.DOKL, false); count++;
            SlotDscr = FindGameIndex(GameCode.DSCR, false); count++;
            PyramidGameId = FindGameIndex(GameCode.DSC2, false); count++;
            SlotDoyu = FindGameIndex(GameCode.DOYU, false); count++;
            SlotEhvn = FindGameIndex(GameCode.EHVN, false); count++;
            SlotEiof = FindGameIndex(GameCode.EIOF, false); count++;
            SlotFann = FindGameIndex(GameCode.FANN, false); count++;
            SlotFlga = FindGameIndex(GameCode.FLGA, false); count++;
            SlotFor8 = FindGameIndex(GameCode.FOR8, false); count++;
            SlotFoth = FindGameIndex(GameCode.FOTH, false); count++;
            ClockGameId = FindGameIndex(GameCode.FOTE, false); count++;
            SlotFrto = FindGameIndex(GameCode.FRTO, false); count++;
            SlotFrce = FindGameIndex(GameCode.FRCE, false); count++;
            SlotGaps = FindGameIndex(GameCode.GAPS, false); count++;
            SlotGarg = FindGameIndex(GameCode.GARG, false); count++;
            SlotGian = FindGameIndex(GameCode.GIAN, false); count++;
            GolfGameId = FindGameIndex(GameCode.GIZA, false); count++;
            SlotGolf = FindGameIndex(GameCode.GOLF, false); count++;
            SlotGdms = FindGameIndex(GameCode.GDMS, false); count++;
            SlotGrcl = FindGameIndex(GameCode.GRCL, false); count++;
            SlotHarp = FindGameIndex(GameCode.HARP, false); count++;
            SlotInte = FindGameIndex(GameCode.INTE, false); count++;
            KlondikeGameId = FindGameIndex(GameCode.INCH, false); count++;
            SlotKing = FindGameIndex(GameCode.KING, false); count++;
            SlotKdn8 = FindGameIndex(GameCode.KDN8, false); count++;
            CanfieldGameId = FindGameIndex(GameCode.KLON, false); count++;
            FortyThievesGameId = FindGameIndex(GameCode.KLO2, false); count++;
            SlotLblu = FindGameIndex(GameCode.LBLU, false); count++;
            SlotLniv = FindGameIndex(GameCode.LNIV, false); count++;
            BakersGameId = FindGameIndex(GameCode.LAVE, false); count++;
            AceyDeuceyGameId = FindGameIndex(GameCode.LAV2, false); count++;
            SlotMart = FindGameIndex(GameCode.MART, false); count++;
            HalfDeckSlot = FindGameIndex(GameCode.MEMO, false); count++;
            FullDeckSlot = FindGameIndex(GameCode.MEM2, false); count++;
            ScorpionGameId = FindGameIndex(GameCode.MIMI, false); count++;
            SeparateGameId = FindGameIndex(GameCode.MOCA, false); count++;
            SlotNeyo = FindGameIndex(GameCode.NEYO, false); count++;
            MontanaGameId = FindGameIndex(GameCode.NUTE, false); count++;
            SlotOsmo = FindGameIndex(GameCode.OSMO, false); count++;
            SlotPeek = FindGameIndex(GameCode.PEEK, false); count++;
            SlotPeng = FindGameIndex(GameCode.PENG, false); count++;
            SlotPers = FindGameIndex(GameCode.PERS, false); count++;
            SlotPosh = FindGameIndex(GameCode.POSH, false); count++;
            SlotPosq = FindGameIndex(GameCode.POSQ, false); count++;
            SlotPyra = FindGameIndex(GameCode.PYRA, false); count++;
            SlotPyrb = FindGameIndex(GameCode.PYRB, false); count++;
            CruelGameId = FindGameIndex(GameCode.QOIT, false); count++;
            SlotReno = FindGameIndex(GameCode.RENO, false); count++;
            SlotRuso = FindGameIndex(GameCode.RUSO, false); count++;
            SlotScor = FindGameIndex(GameCode.SCOR, false); count++;
            SlotScr2 = FindGameIndex(GameCode.SCR2, false); count++;
            SlotScii = FindGameIndex(GameCode.SCII, false); count++;
            SlotSci2 = FindGameIndex(GameCode.SCI2, false); count++;
            SlotSeat = FindGameIndex(GameCode.SEAT, false); count++;
            SlotSham = FindGameIndex(GameCode.SHAM, false); count++;
            SlotSimj = FindGameIndex(GameCode.SIMJ, false); count++;
            SlotSimo = FindGameIndex(GameCode.SIMO, false); count++;
            SlotSirt = FindGameIndex(GameCode.SIRT, false); count++;
            SlotSpid = FindGameIndex(GameCode.SPID, false); count++;
            ExemptSlotOne = FindGameIndex(GameCode.SP3S, false); count++;
            ExemptSlotTwo = FindGameIndex(GameCode.SP2S, false); count++;
            ExemptSlotThree = FindGameIndex(GameCode.SP1S, false); count++;
            SlotSptr = FindGameIndex(GameCode.SPTR, false); count++;
            AlgerianGameId = FindGameIndex(GameCode.SPTD, false); count++;
            SlotSptt = FindGameIndex(GameCode.SPTT, false); count++;
            ExemptSlotFour = FindGameIndex(GameCode.SPT3, false); count++;
            ExemptSlotFive = FindGameIndex(GameCode.SPT2, false); count++;
            ExemptSlotSix = FindGameIndex(GameCode.SPT1, false); count++;
            SlotSpco = FindGameIndex(GameCode.SPCO, false); count++;
            SlotSctd = FindGameIndex(GameCode.SCTD, false); count++;
            SlotSpir = FindGameIndex(GameCode.SPIR, false); count++;
            SlotStep = FindGameIndex(GameCode.STEP, false); count++;
            SlotSton = FindGameIndex(GameCode.STON, false); count++;
            NoMoveGameId = FindGameIndex(GameCode.STRA, false); count++;
            KingsGameId = FindGameIndex(GameCode.STRE, false); count++;
            SlotTbmi = FindGameIndex(GameCode.TBMI, false); count++;
            SlotThce = FindGameIndex(GameCode.THCE, false); count++;
            SlotTsad = FindGameIndex(GameCode.TSAD, false); count++;
            SlotTapo = FindGameIndex(GameCode.TAPO, false); count++;
            SlotTour = FindGameIndex(GameCode.TOUR, false); count++;
            DefaultGameIndex = FindGameIndex(GameCode.TRPE, false); count++;
            CellGameId = FindGameIndex(GameCode.TEHN, false); count++;
            SlotTrkl = FindGameIndex(GameCode.TRKL, false); count++;
            SlotTuto = FindGameIndex(GameCode.TUTO, false); count++;
            SlotTwen = FindGameIndex(GameCode.TWEN, false); count++;
            SlotUnli = FindGameIndex(GameCode.UNLI, false); count++;
            RoundGameId = FindGameIndex(GameCode.WAMO, false); count++;
            SlotWasp = FindGameIndex(GameCode.WASP, false); count++;
            SlotWclf = FindGameIndex(GameCode.WCLF, false); count++;
            SlotYuko = FindGameIndex(GameCode.YUKO, false); count++;

            // A mismatch only logs; the fields already assigned stay as they are.
            if (count != MaxGameCount)
            {
                Log.e(string.Format(StringTable.ajP(), count, MaxGameCount));
            }
        }

        /// <summary>
        /// Append-only write into SlotArray. The caller must already have raised SlotCount so that
        /// slot is its last index, as BuildGameList does with SlotCount++. Copies the first
        /// definition in Slots whose code matches; an unknown code logs and returns false, leaving
        /// that position unwritten.
        /// </summary>
        public bool SetSlot(int slot, GameCode game)
        {
            // Rejects any out-of-order or repeated write, for example slot 0 while SlotCount is 2.
            if(slot != SlotCount - 1)
            {
                Log.e(StringTable.ajp() + slot.ToString() + StringTable.Text69() + SlotCount.ToString() + StringTable.Text38());
                return false;
            }

            // Searches all MaxGameCount entries of Slots; the first match is copied and the search
            // stops.
            for (int index = 0; index < MaxGameCount; index++)
            {
                if (Slots[index].Code == game)
                {
                    {
                        SlotArray[slot] = new GameDefinition();
                        GameDefinition source = Slots[index];
                        SlotArray[slot].CopyFrom(ref source);
                        return true;
                    }
                }
            }

            Log.e(StringTable.ajQ() + game.ToString() + StringTable.Text174());
            return false;
        }

        /// <summary>
        /// Builds label text for a game in the list. A negative gameIndex means the current game,
        /// and isCurrent tells GetPileText whether the index is the current one.
        /// </summary>
        public string FormatGame(LabelKind kind, int gameIndex, int line)
        {
            bool isCurrent = false;
            // Resolving the negative index first means the following equality test always marks
            // the defaulted case as current.
            if(gameIndex < 0)
            {
                gameIndex = CurrentGameIndex;
            }
            if(gameIndex == CurrentGameIndex)
            {
                isCurrent = true;
            }
            int codeIndex = GetGameIndexForCode(gameIndex);
            return GetPileText(kind, codeIndex, line, isCurrent);
        }
    }
}
