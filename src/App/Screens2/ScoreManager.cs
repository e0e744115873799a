/*
 * Computes the running score of the current solitaire game, keeps a per-game list of local high
 * scores in JSON files, and passes scores to an online table held in scoreCache. CalculateScore
 * takes its weights from GetScoringRules, which chooses values by solitaire.CurrentGameIndex, and
 * stores the result in the profile's GameScore for UpdateScoreDisplay. RecordScore, the removal
 * methods and the lookups first refill the shared Scores list through LoadScores, then read or
 * change it, and write it back through SaveScores, which sorts it with CompareScores. File paths
 * come from BuildScoreKey and entries are filtered by ComputeGameSeed, so both depend on
 * CurrentGameIndex; RenamePlayerInScores and RemoveAllGameScores step that index through every
 * slot and then restore it. The online methods open scoreCache on demand through OpenScoreTable
 * and close it through FlushScoreTable.
 */
using System;
using System.Collections.Generic;
using App.Sessions;
using App.Toolkit;
using Core;
using Newtonsoft.Json;
using Resources;
using Solitaire.Core;
using DeviceProfile = App.Toolkit.DeviceProfile;

namespace App.Screens2
{
	public class ScoreManager
	{
		// Constants
		public const int MaxHighScores = 201;
		
		// Main fields
		private GameController gameController;
		private GuiManager guiManager;
		private GameCore solitaire;
		private TextSetting scoreText;
		
		// Local variables
		private ScoreCache.ScoreEntry markedScore;
		/// <summary>
		/// Online score table. It is created once in the constructor and is opened or closed for
		/// the current seed and range by OpenScoreTable and FlushScoreTable.
		/// </summary>
		private ScoreCache scoreCache;
		
		// Public envelope fields
		public List<ScoreCache.ScoreEntry> Scores;
		/// <summary>
		/// Subset of Scores rebuilt by FilterScoresByRange; GetBestScoreInRange returns one of its
		/// elements.
		/// </summary>
		public List<ScoreCache.ScoreEntry> FilteredScores;
		/// <summary>
		/// Position in the sorted Scores of the last entry with a nonzero RefIndexSByte, set by
		/// SaveScores. A value of -1 means none, and RecordScore resets it to -1 before any of its
		/// early returns.
		/// </summary>
		public int HighlightIndex;
		/// <summary>
		/// Slot for which HighlightIndex was last set. Only SaveScores writes it, and only when it
		/// finds a flagged entry, so it can still name an earlier slot.
		/// </summary>
		public int HighlightGame;
		public const int MinPlaysToSubmit = 2;
		
		/// <summary>
		/// Last entry passed to SubmitScore, stored even when that call rejects the entry or the
		/// entry is null.
		/// </summary>
		private ScoreCache.ScoreEntry submittedScore;
		
		// Constants
		private const int RefreshSeconds = 60;
		
		
		// Public methods
		public ScoreCache GetScoreTable() { return scoreCache; }
		public ScoreCache GetCache() { return GetScoreTable(); }
		
		/// <summary>
		/// Takes the GUI manager and the game core from the controller, checking each through
		/// Log.B, and builds scoreCache over the host value and the BLW storage. The cache is not
		/// opened here.
		/// </summary>
		internal ScoreManager(GameController paramController)
		{
			gameController = paramController;
			Log.B(gameController != null, StringTable.aec());
			
			guiManager = gameController.GetTable(false);
			Log.B(guiManager != null, StringTable.alH());
			
			solitaire = paramController.GetGameCore();
			Log.B(solitaire != null, StringTable.aeD());
			
			scoreText = new TextSetting(StringTable.rM());
			
			// A value of -1 in both highlight fields means nothing is highlighted until SaveScores
			// finds a flagged entry.
			HighlightIndex = -1;
			HighlightGame = -1;
			
			// Starts as an empty entry, so GetPendingScore reports nothing pending until
			// RecordScore reaches its end.
			markedScore = new ScoreCache.ScoreEntry();
			Scores = new List<ScoreCache.ScoreEntry>();
			FilteredScores = new List<ScoreCache.ScoreEntry>();
			
			scoreCache = new ScoreCache
				(
					gameController.GetHost().a(StringTable.aNE(), true),
					gameController.GetHost().BLW,
					false
				);
		}
		
		/// <summary>
		/// Finalizer that closes the online table if it is still open. ResetState and
		/// RefreshAllRanges call the same FlushScoreTable.
		/// </summary>
		~ScoreManager()
		{
			FlushScoreTable();
		}
		
		/// <summary>
		/// GameScore is zeroed and shown before CalculateScore runs, so the display reads 0
		/// whenever CalculateScore takes an early return; otherwise CalculateScore overwrites both
		/// the stored value and the display.
		/// </summary>
		public void ResetGame()
		{
			gameController.GetUserProfile(false).F().GameScore = 0;
			
			UpdateScoreDisplay();
			CalculateScore();
		}
		
		public void BeginGame() { ResetGame(); }
		
		/// <summary>
		/// Performs the same steps as ResetGame, written out instead of called.
		/// </summary>
		public void RestartGame()
		{
			gameController.GetUserProfile(false).F().GameScore = 0;
			UpdateScoreDisplay();
			CalculateScore();
		}
		
		/// <summary>
		/// Recomputes the score from scratch on each call, from the card layout, the elapsed time
		/// and the undo counters, using the weights from GetScoringRules. Example with the default
		/// weights: 10 cards in the Bkf groups give 500; 605 deci-seconds give 60 one-second units,
		/// or -60; two normal undos give -40; three unused moves give -6. GameScore becomes 394.
		/// </summary>
		public void CalculateScore()
		{
			// If any of these three states holds, GameScore and the display stay as they are.
			if (solitaire.CurrentGame.BkD)
				return;
			
			if (solitaire.@add != 0)
				return;
			
			if (gameController.GetMoveHistory().d())
				return;
			
			int score = 0;
			ScoringRules pr = GetScoringRules();
			
			score -= pr.BaseDeduction;
			// Adds TotalCards minus NumDealtOrig, times CardValue. GetScoringRules never sets
			// CardValue above 0, so this line and the two below add nothing under the shown rules.
			score += (solitaire.CurrentGame.Bkd.TotalCards - solitaire.CurrentGame.Bkd.NumDealtOrig) * pr.CardValue;
			
			score -= solitaire.CurrentGame.BkE.w.NumCards * pr.CardValue;
			score -= solitaire.CurrentGame.Bke.w.NumCards * pr.CardValue;
			
			// Each card in every Bkf group earns FoundationCardValue, which is 50 unless
			// GetScoringRules changes it for the current game.
			for (int i = 0; i < solitaire.CurrentGame.Bkf.A(); i++)
				score += pr.FoundationCardValue * solitaire.CurrentGame.Bkf.a(i).w.NumCards;
			
			// Pair scoring runs when either rule is set. A rule of -1 makes ScoreCardsForRule
			// return 0, so when only the secondary rule is set, every pair falls through to it.
			if (pr.PrimaryPairRule >= 0 || pr.SecondaryPairRule >= 0)
			{
				int nseqs = 0;
				int nparen = 0;
				
				// Checks each neighbouring pair in every BkG group where both cards have bvx set.
				// It passes true as paramFromTableau and the group index as paramDestNum.
				for (int i = 0; i < solitaire.CurrentGame.BkG.A(); i++)
				{
					CardsCore.CardGroup p = solitaire.CurrentGame.BkG.a(i);
					if (p.w.NumCards > 1)
					{
						for (int j = 1; j < p.w.NumCards; j++)
						{
							CardsCore.Card card1 = p.A(j - 1);
							CardsCore.Card card2 = p.A(j);
							if (card1.bvx && card2.bvx)
							{
								int z = nseqs;
								// A pair is tried against the primary rule first. The secondary
								// rule is tried only if the primary rule did not count it, so no
								// pair scores twice.
								nseqs += ScoreCardsForRule(pr.PrimaryPairRule, true, i, card1, card2);
								if (z == nseqs)
									nparen += ScoreCardsForRule(pr.SecondaryPairRule, true, i, card1, card2);
							}
						}
					}
					else if (p.w.NumCards == 1)
					{
						// A one-card group passes null as the second card. Every rule except 21
						// needs both cards, so only rule 21 can score it.
						CardsCore.Card card = p.A(0);
						if (card.bvx)
						{
							int z = nseqs;
							nseqs += ScoreCardsForRule(pr.PrimaryPairRule, true, i, card, null);
							if (z == nseqs)
								nparen += ScoreCardsForRule(pr.SecondaryPairRule, true, i, card, null);
						}
					}
				}
				
				// The counts are turned into points for this area and then reset, so the Bkg pass
				// below starts from zero.
				score += nseqs * pr.PairScore;
				score += nparen * pr.SecondaryPairScore;
				
				nseqs = 0;
				nparen = 0;
				
				// Same pairing pass over the Bkg groups, but with paramFromTableau false, so the
				// SlotGaps branch of rule 21 never scores a single card here.
				for (int i = 0; i < solitaire.CurrentGame.Bkg.A(); i++)
				{
					CardsCore.CardGroup p = solitaire.CurrentGame.Bkg.a(i);
					if (p.w.NumCards > 1)
					{
						for (int j = 1; j < p.w.NumCards; j++)
						{
							CardsCore.Card card1 = p.A(j - 1);
							CardsCore.Card card2 = p.A(j);
							if (card1.bvx && card2.bvx)
							{
								int z = nseqs;
								nseqs += ScoreCardsForRule(pr.PrimaryPairRule, false, i, card1, card2);
								if (z == nseqs)
									nparen += ScoreCardsForRule(pr.SecondaryPairRule, false, i, card1, card2);
							}
						}
					}
					else if (p.w.NumCards == 1)
					{
						CardsCore.Card card = p.A(0);
						if (card.bvx)
						{
							int z = nseqs;
							nseqs += ScoreCardsForRule(pr.PrimaryPairRule, false, i, card, null);
							if (z == nseqs)
								nparen += ScoreCardsForRule(pr.SecondaryPairRule, false, i, card, null);
						}
					}
				}
				
				score += nseqs * pr.PairScore;
				score += nparen * pr.SecondaryPairScore;
			}
			
			// Time penalty
			
			int numtimeunits = 0;
			// A TimeIntervalSeconds of 0 skips the division and leaves the time penalty at 0.
			// Otherwise deci-seconds are divided by 10 and then by the interval, both with integer
			// division: 1,259 deci-seconds at a 5-second interval give 125 / 5 = 25 units.
			if (pr.TimeIntervalSeconds > 0)
				numtimeunits = gameController.GetUserProfile(false).F().GameTimeDeciSecs / 10 / pr.TimeIntervalSeconds;
			score -= numtimeunits * pr.TimePenalty;
			
			// Undos
			
			score -= solitaire.CurrentGame.Bkd.UndoNumCheats * pr.CheatPenalty;
			// Normal undos and cheat undos are charged separately. Games in the first list of
			// GetScoringRules have a CheatPenalty of 0.
			score -= solitaire.CurrentGame.Bkd.UndoNumNormals * pr.UndoPenalty;
			
			score -= solitaire.CurrentGame.Bkd.NumUnusedMoves * pr.UnusedMovePenalty;
			
			// BonusSource is a game-core method bound in GetScoringRules. Its result is added as
			// returned, before the clamp at 0 below.
			if (pr.BonusSource != null)
				score += pr.BonusSource();
			
			// Cap negative scores
			
			if (score < 0)
				score = 0;
			
			// Set and display it
			
			gameController.GetUserProfile(false).F().GameScore = score;
			
			UpdateScoreDisplay();
		}
		
		public TextSetting GetScoreDisplay() { return scoreText; }
		public void ApplyLinesLayout() { CalculateScore(); }
		
		public TextSetting C() { return GetScoreDisplay(); }
		
		/// <summary>
		/// Writes GameScore into scoreText. On phone-family devices, scoreText is also handed to
		/// the screen manager through m().b.
		/// </summary>
		public void UpdateScoreDisplay()
		{
			scoreText.SetText(gameController.GetUserProfile(false).F().GameScore.ToString());
			
			if (DeviceProfile.IsPhoneFamily())
				gameController.GetScreenManager(false).m().b(scoreText);
		}
		
		/// <summary>
		/// Records an unlocked entry (paramIsLocked false), and only when NumPlays is 2 or more.
		/// </summary>
		public void RecordIfPlayed()
		{
			if (solitaire.CurrentGame.Bkd.NumPlays >= 2)
				RecordScore(false);
		}
		
		public void D() { RecordIfPlayed(); }
		
		/// <summary>
		/// Records a locked entry before calling GetScoreTracker().Lock(), so the tracker calls
		/// made inside RecordScore happen first.
		/// </summary>
		public void RecordFinishedGame()
		{
			RecordScore(true);
			gameController.GetScoreTracker().Lock();
		}
		
		public void d() { RecordFinishedGame(); }
		
		/// <summary>
		/// Builds the local score file path for the current slot from the host value, the game name
		/// O(CurrentGameIndex) and one of two suffixes chosen by paramIsBackup. Returns null when
		/// CurrentGameIndex is outside 0 to SlotCount - 1.
		/// </summary>
		public string BuildScoreKey(bool paramSave, bool paramIsBackup)
		{
			if (solitaire.CurrentGameIndex < 0 || solitaire.CurrentGameIndex >= solitaire.SlotCount)
			{
				Log.e(StringTable.alY() + solitaire.CurrentGameIndex.ToString());
				return null;
			}
			
			if (paramIsBackup)
				return gameController.GetHost().a(StringTable.aNE(), paramSave) + StringTable.Text196() + solitaire.O(solitaire.CurrentGameIndex) + StringTable.gS();
			return gameController.GetHost().a(StringTable.aNE(), paramSave) + StringTable.Text196() + solitaire.O(solitaire.CurrentGameIndex) + StringTable.aNe();
		}
		
		/// <summary>
		/// Adds the current GameScore as a new local entry for the current seed, after pruning this
		/// player's older, lower entries, and then saves the list. Every early return leaves
		/// markedScore empty, so GetPendingScore then returns null.
		/// </summary>
		public void RecordScore(bool paramIsLocked)
		{
			HighlightIndex = -1;
			
			// Highlight flags are cleared first, so a skipped record leaves no entry highlighted
			// from an earlier save.
			for (int i = 0; i < Scores.Count; i++)
				RefAccessors.RefIndexSByte(Scores[i]) = 0;
			
			markedScore = new ScoreCache.ScoreEntry();
			
			if (solitaire.CurrentGame.Bkd.TutorialGame)
				return;
			
			if (!gameController.GetCurrentGame(false).Ko)
			{
				Log.e(StringTable.aNF());
				return;
			}
			
			int score = gameController.GetUserProfile(false).F().GameScore;
			
			// A score of 0 is never stored. Because CalculateScore clamps at 0, this also covers
			// totals that came out negative.
			if (score == 0)
				return;
			
			if (score > 200000)
			{
				Log.C(StringTable.aNf());
				return;
			}
			
			if (gameController.GetUserProfile(false).F().GameTimeDeciSecs == 0)
			{
				Log.C(StringTable.aNG());
				return;
			}
			
			// This tracker call comes before the ScoreProblem check, so it runs even for games
			// rejected by that check.
			gameController.GetScoreTracker().A(StringTable.lg());
			
			if (solitaire.CurrentGame.Bkd.ScoreProblem)
			{
				Log.C(StringTable.aNg());
				return;
			}
			
			// Only locked records are passed, with the game code, to the display manager.
			if (paramIsLocked)
				gameController.GetDisplayManager().A(gameController.GetGameCore().GetCurrentGameCode(), score);
			
			// LoadScores replaces Scores with the file's entries for the current seed, sorted best
			// first. The pruning below depends on that order.
			LoadScores();
			
			// LoadScores may flag an entry equal to markedScore. The flags are cleared again so
			// that only the new entry ends up flagged.
			for (int i = 0; i < Scores.Count; i++)
				RefAccessors.RefIndexSByte(Scores[i]) = 0;
			
			GameDate now = GameDate.G();
			
			// For step values 1 and 2 in turn, walks this player's entries (same UserId and name)
			// from best to worst. The first entry seen fixes lastyear, and entries from earlier
			// years that score below it get the removal mark 99. Current-year entries set
			// lastmonth in the same way, and within the month lastday; an entry there is marked
			// only when today is day 9 or later and the entry is more than 8 days old. Example: on
			// day 20, a lower entry from day 11 is marked but one from day 12 is kept. Equal
			// scores are never marked.
			for (int page = 1; page < 3; page++)
			{
				int lastyear = -1;
				int lastmonth = -1;
				int lastday = -1;
				
				for (int i = 0; i < Scores.Count; i++)
				{
					ScoreCache.ScoreEntry p = Scores[i];
					
					if
					(
						RefAccessors.RefStepSByte(p) == page
						&&
						p.UserId == gameController.GetCurrentGame(false).A()
						&&
						StringUtil.A(p.Name, gameController.GetCurrentGame(false).A(true))
					)
					{
						if (lastyear < 0)
							lastyear = RefAccessors.RefLevelInt(p);
						
						if (p.Date.Year < now.Year)
						{
							if (RefAccessors.RefLevelInt(p) < lastyear)
								RefAccessors.RefIndexSByte(p) = 99;
						}
						else
						{
							if (lastmonth < 0)
								lastmonth = RefAccessors.RefLevelInt(p);
							
							if (p.Date.Month < now.Month)
							{
								if (RefAccessors.RefLevelInt(p) < lastmonth)
									RefAccessors.RefIndexSByte(p) = 99;
							}
							else
							{
								if (lastday < 0)
									lastday = RefAccessors.RefLevelInt(p);
								
								if (now.Day >= 9 && p.Date.Day < now.Day - 8 && RefAccessors.RefLevelInt(p) < lastday)
									RefAccessors.RefIndexSByte(p) = 99;
							}
						}
					}
				}
			}
			
			// Remove ones marked for removal.
			
			for (int i = 0; i < Scores.Count; i++)
			{
				// Stepping i back after RemoveAt keeps the element that shifted into position i
				// from being skipped.
				if (RefAccessors.RefIndexSByte(Scores[i]) == 99)
				{
					Scores.RemoveAt(i);
					i--;
				}
			}
			
			// Max cap
			
			if (Scores.Count >= MaxHighScores)
				Scores.RemoveAt(Scores.Count - 1);
			
			// Build and save it
			
			ScoreCache.ScoreEntry added = new ScoreCache.ScoreEntry
			{
				Version = ComputeGameSeed(false),
				Date = now,
				UserId = gameController.GetCurrentGame(false).A(),
				Name = gameController.GetCurrentGame(false).A(true),
				Comment = gameController.GetCurrentGame(false).Km,
				Feedback = GetCurrentUserKey()
			};
			
			// When StringUtil.A(Comment) holds, or the comment starts with '?', a StringTable
			// value is stored instead.
			if (StringUtil.A(added.Comment) || added.Comment[0] == '?')
				added.Comment = StringTable.pD();
			// A flag of 1 marks this as the new entry, so SaveScores sets HighlightIndex to its
			// sorted position.
			RefAccessors.RefIndexSByte(added) = 1;
			RefAccessors.RefLevelInt(added) = score;
			// Offset stores 1 for a locked record and 0 otherwise. The file keeps it as Finished,
			// and HandleSubmitResult sets it to -1 on online entries.
			RefAccessors.RefOffsetSByte(added) = (sbyte) (paramIsLocked ? 1 : 0);
			RefAccessors.RefMarkSByte(added) = (sbyte) (solitaire.CurrentGame.Bkd.GameStartedWithSeed ? 1 : 0);
			// Step stores GameSpeed + 1. The pruning pages above and the "- 1" in
			// FilterScoresByRange are written against this value.
			RefAccessors.RefStepSByte(added) = (sbyte) (gameController.GetUserOptions(false).GameSpeed + 1);
			RefAccessors.RefCountInt(added) = gameController.GetUserProfile(false).F().GameTimeDeciSecs;
			RefAccessors.RefFlagsUInt(added) = solitaire.CurrentGame.Bkd.ShuffleSeed;
			// Grade holds the device profile kind as a char. It is not written to the file, which
			// is why LoadScores calls ScoresEqual with paramReverse true.
			added.Grade = (char) DeviceProfile.GetProfileKind(false, false, false, false);
			
			// LoadScores caps the list at MaxHighScores and the step above drops the lowest entry
			// when full, so after this add the list holds at most 201 entries.
			Scores.Add(added);
			gameController.GetScoreTracker().a(true);
			
			// Mark at end
			
			markedScore = new ScoreCache.ScoreEntry();
			// markedScore gets a fresh entry, which is passed with the new one to BinaryHelper.A.
			// GetPendingScore and the highlight match in LoadScores read markedScore afterwards.
			BinaryHelper.A<ScoreCache.ScoreEntry>(markedScore, added);
			
			SaveScores();
		}
		
		/// <summary>
		/// Returns markedScore only when its stored level is above 0, which happens after a
		/// RecordScore that ran to its end. Otherwise returns null, calling Log.e first when
		/// paramFlag is true.
		/// </summary>
		public ScoreCache.ScoreEntry GetPendingScore(bool paramFlag = true)
		{
			if (RefAccessors.RefLevelInt(markedScore) <= 0)
			{
				if (paramFlag)
					Log.e(StringTable.aNH());
				
				return null;
			}
			
			return markedScore;
		}
		
		public bool IsSameEntry(ScoreCache.ScoreEntry paramA, ScoreCache.ScoreEntry paramB, bool paramReverse) { return ScoresEqual(paramA, paramB, paramReverse); }
		
		/// <summary>
		/// Compares score, time, the Offset, Mark and Step flags, the seed Version, date, UserId,
		/// Name and Comment. RefIndexSByte, RefFlagsUInt and Feedback are not compared. A
		/// paramReverse of true also skips Grade, and a null on either side returns false after
		/// Log.B.
		/// </summary>
		public bool ScoresEqual(ScoreCache.ScoreEntry paramA, ScoreCache.ScoreEntry paramB, bool paramReverse)
		{
			if (paramA == null || paramB == null)
			{
				Log.B((Log.LogEntry) null);
				return false;
			}
			
			// Score
			
			if (RefAccessors.RefLevelInt(paramA) != RefAccessors.RefLevelInt(paramB))
				return false;
			
			if (RefAccessors.RefCountInt(paramA) != RefAccessors.RefCountInt(paramB))
				return false;
			
			if (RefAccessors.RefOffsetSByte(paramA) != RefAccessors.RefOffsetSByte(paramB))
				return false;
			
			if (RefAccessors.RefMarkSByte(paramA) != RefAccessors.RefMarkSByte(paramB))
				return false;
			
			if (RefAccessors.RefStepSByte(paramA) != RefAccessors.RefStepSByte(paramB))
				return false;
			
			if (paramA.Version != paramB.Version)
				return false;
			
			// The date
			
			if (!paramA.Date.A(paramB.Date))
				return false;
			
			if (paramA.UserId != paramB.UserId)
				return false;
			
			// Name
			
			if (!StringUtil.A(paramA.Name, paramB.Name))
				return false;
			
			if (!StringUtil.A(paramA.Comment, paramB.Comment))
				return false;
			
			if (!paramReverse && paramA.Grade != paramB.Grade)
				return false;
			
			return true;
		}
		
		/// <summary>
		/// Sorts Scores, recomputes HighlightIndex, then writes every entry to the current slot's
		/// file through BLW.B. Returns false when BuildScoreKey yields no path or the write fails.
		/// </summary>
		public bool SaveScores()
		{
			if (Scores.Count > 0)
				Scores.Sort(CompareScores);
			
			HighlightIndex = -1;
			// The loop does not stop at the first flagged entry, so with several flags
			// HighlightIndex ends on the last one in sorted order.
			for (int i = 0; i < Scores.Count; i++)
			{
				if (RefAccessors.RefIndexSByte(Scores[i]) != 0)
				{
					HighlightIndex = i;
					HighlightGame = solitaire.CurrentGameIndex;
				}
			}
			
			string savefn = BuildScoreKey(true, false);
			if (StringUtil.A(savefn))
				return false;
			
			LocalScoresFileData localscoresfiledata = new LocalScoresFileData
			{ 
				FormatVersion = LocalScoresFileData.VERSION,
				GameName = solitaire.O(solitaire.CurrentGameIndex),
				Lines = new LocalScoresFileDataLine[Scores.Count]
			};
			
			// Only the fields below reach the file. The highlight flag, Grade and Feedback are
			// dropped; Comment is stored under CountryCode and UserId under GameId.
			for (int i = 0; i < Scores.Count; i++)
			{
				ScoreCache.ScoreEntry p = Scores[i];
				
				localscoresfiledata.Lines[i] = new LocalScoresFileDataLine
				{
					Score = RefAccessors.RefLevelInt(p),
					Finished = RefAccessors.RefOffsetSByte(p),
					SeededStart = RefAccessors.RefMarkSByte(p),
					SpeedLevel = RefAccessors.RefStepSByte(p),
					Date = p.Date,
					GameTime = RefAccessors.RefCountInt(p),
					ShuffleSeed = RefAccessors.RefFlagsUInt(p),
					GameId = p.UserId,
					PlayerName = p.Name,
					CountryCode = p.Comment,
					SeedId = p.Version
				};
			}
			
			// Save it
			
			if (!gameController.Host.BLW.B<LocalScoresFileData>(savefn, localscoresfiledata))
			{
				Log.e(StringTable.aNh());
				return false;
			}
			
			return true;
		}
		
		/// <summary>
		/// Replaces Scores with the lines of the current slot's file that carry the current seed,
		/// capped at MaxHighScores and sorted by CompareScores. The screen manager's d().C() is
		/// called at the start and again on every path out.
		/// </summary>
		public void LoadScores()
		{
			// Delete and load
			
			Scores.Clear();
			gameController.GetScreenManager(false).d().C();
			
			string savefn = BuildScoreKey(false, false);
			// A missing path or missing file leaves Scores empty.
			if (StringUtil.A(savefn) || !StorageFile.FileExists(savefn, false))
			{
				gameController.GetScreenManager(false).d().C();
				return;
			}
			
			bool loaded;
			LocalScoresFileData localscoresfiledata = gameController.Host.BLW.A<LocalScoresFileData>(savefn, out loaded);
			// A file that failed to load is deleted, while a file that loaded as null is left in
			// place. Both cases leave Scores empty.
			if (!loaded || localscoresfiledata == null)
			{
				if (!loaded)
					StorageFile.DeleteFile(savefn, true);
				
				gameController.GetScreenManager(false).d().C();
				return;
			}
			
			// The format version is compared exactly with 7.1f. A file with any other version is
			// deleted, and its entries are lost.
			if (localscoresfiledata.FormatVersion != LocalScoresFileData.VERSION)
			{
				Log.e(StringTable.aNI() + localscoresfiledata.FormatVersion.ToString() + StringTable.Text57() + LocalScoresFileData.VERSION.ToString());
				StorageFile.DeleteFile(savefn, true);
				gameController.GetScreenManager(false).d().C();
				return;
			}
			
			if (localscoresfiledata.Lines != null)
			{
				uint localbyte = ComputeGameSeed(false);
				
				for (int i = 0; i < localscoresfiledata.Lines.Length; i++)
				{
					// Lines past MaxHighScores are skipped, but the loop still runs to the end of
					// the array.
					if (Scores.Count < MaxHighScores)
					{
						LocalScoresFileDataLine ls = localscoresfiledata.Lines[i];
						
						// A line with SeedId 0 takes on the current seed, so it is kept and is
						// written back with that seed on the next save.
						if (ls.SeedId == 0)
						{
							Log.d(StringTable.aNi());
							ls.SeedId = localbyte;
						}
						
						// Lines from another seed are not added to Scores. This includes the same
						// game played at a different GameSpeed, since the speed is part of the
						// seed.
						if (ls.SeedId == localbyte)
						{
							ScoreCache.ScoreEntry p = new ScoreCache.ScoreEntry
							{
								Version = ls.SeedId,
								Date = ls.Date,
								UserId = ls.GameId,
								Name = ls.PlayerName,
								Comment = ls.CountryCode
							};
							RefAccessors.RefLevelInt(p) = ls.Score;
							RefAccessors.RefOffsetSByte(p) = ls.Finished;
							RefAccessors.RefMarkSByte(p) = ls.SeededStart;
							RefAccessors.RefStepSByte(p) = ls.SpeedLevel;
							RefAccessors.RefCountInt(p) = ls.GameTime;
							RefAccessors.RefFlagsUInt(p) = ls.ShuffleSeed;
							
							// Re-flags the entry that matches markedScore, so the last recorded
							// score stays highlighted after a reload. paramReverse is true because
							// Grade is not read from the file.
							if (ScoresEqual(p, markedScore, true))
								RefAccessors.RefIndexSByte(p) = 1;
							
							Scores.Add(p);
						}
						else
							Log.e(string.Format(StringTable.aNJ(), ls.SeedId, localbyte));
					}
				}
			}
			
			if (Scores.Count > 0)
				Scores.Sort(CompareScores);
			
			gameController.GetScreenManager(false).d().C();
		}
		
		/// <summary>
		/// Sets PlayerName to paramNameNew in every slot's file for lines whose GameId equals
		/// paramGameIdOld. It reads the files directly, so lines of every seed are changed and
		/// Scores is untouched. Lines already carrying the new name are skipped, and a file is
		/// rewritten only if at least one line changed. Returns false only on the argument checks
		/// or when SlotCount is below 1.
		/// </summary>
		public bool RenamePlayerInScores(ushort paramGameIdOld, string paramNameOld, string paramNameNew)
		{
			if (paramGameIdOld == 0 || StringUtil.A(paramNameOld) || StringUtil.A(paramNameNew))
			{
				Log.B((Log.LogEntry) null);
				return false;
			}
			
			if (solitaire.SlotCount < 1)
			{
				Log.h(null);
				return false;
			}
			
			int actnum = solitaire.CurrentGameIndex;
			// CurrentGameIndex is stepped through every slot because BuildScoreKey reads it.
			// actnum restores it at the end.
			solitaire.CurrentGameIndex = 0;
			
			while (solitaire.CurrentGameIndex < solitaire.SlotCount)
			{
				string savefn = BuildScoreKey(false, false);
				if (StringUtil.a(savefn) && StorageFile.FileExists(savefn, false))
				{
					bool loaded;
					LocalScoresFileData localscoresfiledata = gameController.Host.BLW.A<LocalScoresFileData>(savefn, out loaded);
					if (loaded && localscoresfiledata != null)
					{
						if (localscoresfiledata.FormatVersion == LocalScoresFileData.VERSION && localscoresfiledata.Lines != null)
						{
							int absn = 0;
							
							for (int i = 0; i < localscoresfiledata.Lines.Length; i++)
							{
								LocalScoresFileDataLine ls = localscoresfiledata.Lines[i];
								if (ls.GameId == paramGameIdOld && !StringUtil.A(ls.PlayerName, paramNameNew))
								{
									// A line whose name differs from paramNameOld is still
									// renamed; the mismatch is only passed to Log.d.
									if (!StringUtil.A(ls.PlayerName, paramNameOld))
										Log.d(StringTable.aNj() + ls.PlayerName + StringTable.aNK() + paramNameOld + StringTable.KT());
									
									ls.PlayerName = paramNameNew;
									
									absn++;
								}
							}
							
							if (absn > 0)
								gameController.Host.BLW.B<LocalScoresFileData>(savefn, localscoresfiledata);
						}
						else
							Log.e(StringTable.aNk() + PathUtil.c(savefn));
					}
				}
				
				solitaire.CurrentGameIndex++;
			}
			
			solitaire.CurrentGameIndex = actnum;
			
			return true;
		}
		
		/// <summary>
		/// Orders by level descending, then time ascending, then Name in reverse CompareTo order.
		/// Example: 500 points in 450 deci-seconds sorts before 500 points in 600, and both sort
		/// after 510 points.
		/// </summary>
		private int CompareScores(ScoreCache.ScoreEntry paramA, ScoreCache.ScoreEntry paramB)
		{
			if (RefAccessors.RefLevelInt(paramA) != RefAccessors.RefLevelInt(paramB))
				return RefAccessors.RefLevelInt(paramB) - RefAccessors.RefLevelInt(paramA);

			if (RefAccessors.RefCountInt(paramA) != RefAccessors.RefCountInt(paramB))
				return RefAccessors.RefCountInt(paramA) - RefAccessors.RefCountInt(paramB);
			
			return paramB.Name.CompareTo(paramA.Name);
		}
		
		/// <summary>
		/// Removes the current slot's entries whose Name and Comment match the current game's
		/// A(true) and Km values, then saves. Only the current seed's entries are loaded, so only
		/// they are considered, and SaveScores rewrites the file from the list that remains.
		/// </summary>
		public void RemoveMatchingScores()
		{
			LoadScores();
			if (Scores.Count <= 0)
				return;
			
			int cou = Scores.Count;
			for (int i = 0; i < Scores.Count; i++)
			{
				ScoreCache.ScoreEntry p = Scores[i];
				
				if
				(
					i < cou
					&&
					StringUtil.A(p.Name, gameController.GetCurrentGame(false).A(true))
					&&
					StringUtil.A(p.Comment, gameController.GetCurrentGame(false).Km)
				)
				{
					// Decrementing i after RemoveAt keeps the following entry from being skipped.
					Scores.RemoveAt(i);
					cou--;
					i--;
				}
			}
			
			if (Scores.Count != cou)
				Log.c((Log.LogEntry) null);
			
			SaveScores();
		}
		
		/// <summary>
		/// Runs RemoveMatchingScores for each slot by setting CurrentGameIndex, then restores the
		/// slot that was current.
		/// </summary>
		public void RemoveAllGameScores()
		{
			int oldgameid = solitaire.CurrentGameIndex;
			
			for (int i = 0; i < solitaire.SlotCount; i++)
			{
				solitaire.CurrentGameIndex = i;
				RemoveMatchingScores();
			}
			
			solitaire.CurrentGameIndex = oldgameid;
		}
		
		/// <summary>
		/// Handler that SubmitScore passes to guiManager.b for entries with a nonzero RefMarkSByte.
		/// On Confirm it removes this player's entries with a nonzero RefMarkSByte, saves, and
		/// calls A(null) on the screen manager's d() cast to ScreenBase. Any other result does
		/// nothing.
		/// </summary>
		public void OnScoreStateChanged(GuiManager.PromptResult paramResult)
		{
			if (paramResult != GuiManager.PromptResult.Confirm)
				return;
			
			LoadScores();
			if (Scores.Count <= 0)
				return;
			
			int cou = Scores.Count;
			for (int i = 0; i < Scores.Count; i++)
			{
				ScoreCache.ScoreEntry p = Scores[i];
				
				if
				(
					i < cou
					&&
					StringUtil.A(p.Name, gameController.GetCurrentGame(false).A(true))
					&&
					StringUtil.A(p.Comment, gameController.GetCurrentGame(false).Km)
					&&
					RefAccessors.RefMarkSByte(p) != 0
				)
				{
					Scores.RemoveAt(i);
					cou--;
					i--;
				}
			}
			
			if (Scores.Count != cou)
				Log.c((Log.LogEntry) null);
			
			SaveScores();
			
			((ScreenBase) gameController.GetScreenManager(false).d()).A((object) null);
		}
		
		/// <summary>
		/// Rebuilds FilteredScores from Scores as they currently stand: it keeps entries of the
		/// current seed whose Step minus 1 equals paramSpeed and whose date falls in paramRange
		/// relative to today. Callers load Scores first, as GetBestScoreInRange does. Always
		/// returns true.
		/// </summary>
		public bool FilterScoresByRange(ScoreCache.Range paramRange, bool paramIgnoreEmpty, sbyte paramSpeed, bool paramIgnoreSpeed)
		{
			FilteredScores.Clear();
			
			GameDate now = GameDate.G();
			uint matchedlocalbyte = ComputeGameSeed(false);
			
			for (int i = 0; i < Scores.Count; i++)
			{
				ScoreCache.ScoreEntry p = Scores[i];
				
				if (p.Version == matchedlocalbyte)
				{
					if (RefAccessors.RefStepSByte(p) - 1 == paramSpeed)
					{
						bool d;
						bool w;
						bool m;
						bool y;
						// CompareDates sets one flag per range. The single & on booleans evaluates
						// both sides but gives the same result as &&.
						ScoreCache.CompareDates(ref now, ref p.Date, out d, out w, out m, out y);
						
						if
						(
							paramRange == ScoreCache.Range.All
							||
							(paramRange == ScoreCache.Range.Year & y)
							||
							(paramRange == ScoreCache.Range.Month & m)
							||
							(paramRange == ScoreCache.Range.Week & w)
							||
							(paramRange == ScoreCache.Range.Day & d)
						)
							FilteredScores.Add(p);
					}
				}
				else
					Log.e(string.Format(StringTable.aNL(), p.Version, matchedlocalbyte));
			}
			
			return true;
		}
		
		/// <summary>
		/// Starts from default weights and adjusts them for the current slot in three stages. A
		/// membership list zeroes CheatPenalty. A series of separate ifs sets PrimaryPairRule, with
		/// a later match overriding an earlier one. Finally an else-if chain applies only its first
		/// matching branch. Example: SlotSimo ends with CheatPenalty 0, PrimaryPairRule 2,
		/// SecondaryPairRule 6, PairScore 50 and FoundationCardValue 0.
		/// </summary>
		public ScoringRules GetScoringRules()
		{
			ScoringRules rules = new ScoringRules
			{
				PrimaryPairRule = -1,
				SecondaryPairRule = -1,
				CardValue = 0,
				
				FoundationCardValue = 50,
				PairScore = 25,
				SecondaryPairScore = 10,
				
				TimeIntervalSeconds = 1,
				TimePenalty = 1,
				CheatPenalty = 100,
				UndoPenalty = 20,
				UnusedMovePenalty = 2,
				
				BaseDeduction = 0,
				BonusSource = null
			};
			
			int game = solitaire.CurrentGameIndex;
			
			if (game == solitaire.SlotAcco || game == solitaire.SlotSpir || game == solitaire.SlotBado || game == solitaire.SlotBaga || game == solitaire.SlotBaro || game == solitaire.SlotBubi || game == solitaire.SlotCloc || game == solitaire.SlotCuwh || game == solitaire.ReserveGameId || game == solitaire.SlotFrto || game == solitaire.SlotFrce || game == solitaire.SlotGaps || game == solitaire.GolfGameId || game == solitaire.SlotGdms || game == solitaire.SlotInte || game == solitaire.SlotKing || game == solitaire.SlotLniv || game == solitaire.HalfDeckSlot || game == solitaire.FullDeckSlot || game == solitaire.SlotNeyo || game == solitaire.SlotPeng || game == solitaire.SlotPosq || game == solitaire.SlotPosh || solitaire.aS() || game == solitaire.SlotSham || game == solitaire.SlotSimo || game == solitaire.SlotSimj || game == solitaire.SlotThce || game == solitaire.SlotTuto || game == solitaire.DefaultGameIndex)
			{
				// No cheat penalty.
				rules.CheatPenalty = 0;
			}
			
			// A slot can appear in several of these lists, and the last matching if decides
			// PrimaryPairRule. SlotBaga ends with 2 and SlotBado with 6.
			if (game == solitaire.SlotAgbe || game == solitaire.SlotBlal || game == solitaire.SlotChso || game == solitaire.SlotChs2 || game == solitaire.SlotDehn || game == solitaire.DeckGameId || game == solitaire.SlotDoyu || game == solitaire.SlotEhvn || game == solitaire.SlotFrce || game == solitaire.SlotHarp || game == solitaire.SlotKdn8 || game == solitaire.CanfieldGameId || game == solitaire.FortyThievesGameId || game == solitaire.BakersGameId || game == solitaire.AceyDeuceyGameId || game == solitaire.ScorpionGameId || game == solitaire.SlotNeyo || game == solitaire.MontanaGameId || game == solitaire.SlotSton || game == solitaire.KingsGameId || game == solitaire.SlotThce || game == solitaire.CellGameId || game == solitaire.SlotTrkl || game == solitaire.SlotWclf || game == solitaire.SlotYuko)
				rules.PrimaryPairRule = 1;
			
			if (game == solitaire.SlotBaga || game == solitaire.SlotCole || game == solitaire.SlotCrul || game == solitaire.SlotFor8 || game == solitaire.SlotFoth || game == solitaire.ClockGameId || game == solitaire.SlotPeng || game == solitaire.SlotPers || game == solitaire.SlotSimo || game == solitaire.SlotSimj || game == solitaire.SlotSpid || game == solitaire.ExemptSlotOne || game == solitaire.ExemptSlotTwo || game == solitaire.ExemptSlotThree || game == solitaire.AlgerianGameId || game == solitaire.SlotSptt || game == solitaire.ExemptSlotFour || game == solitaire.ExemptSlotFive || game == solitaire.ExemptSlotSix || game == solitaire.SlotSpco || game == solitaire.SlotSctd || game == solitaire.RoundGameId || solitaire.A(false, false, false))
				rules.PrimaryPairRule = 2;
			
			if (game == solitaire.SlotBado || game == solitaire.SlotGdms)
				rules.PrimaryPairRule = 6;
			
			if (game == solitaire.SlotAgso)
				rules.PrimaryPairRule = 3;
			
			// Rule 21 is resolved per game inside ScoreCardsForRule and GetScoreRuleLabel, which
			// handle SlotGaps, SlotCuwh and ReserveGameId.
			if (game == solitaire.SlotCuwh || game == solitaire.ReserveGameId || game == solitaire.SlotGaps)
				rules.PrimaryPairRule = 21;
			
			if (game == solitaire.SlotTapo)
				rules.PrimaryPairRule = 5;
			
			if (game == solitaire.FoundationGameId)
				rules.PrimaryPairRule = 4;
			
			if (game == solitaire.SlotAcco || game == solitaire.SlotSpir)
			{
				rules.FoundationCardValue = 0;
				rules.UndoPenalty = 100;
				// The bonus delegate is bound to the game core here and is called only when
				// CalculateScore totals the score.
				rules.BonusSource = new BonusProvider(gameController.GetGameCore().x);
			}
			else if (game == solitaire.SlotBaro)
			{
				rules.FoundationCardValue = 0;
				rules.PairScore = 0;
				rules.UndoPenalty = 100;
				rules.BonusSource = new BonusProvider(gameController.GetGameCore().M);
			}
			else if (game == solitaire.SlotColr)
			{
				rules.CheatPenalty = 50;
				rules.UnusedMovePenalty = 0;
			}
			else if (game == solitaire.HalfDeckSlot || game == solitaire.FullDeckSlot)
			{
				rules.FoundationCardValue = 0;
				rules.PairScore = 0;
				rules.UndoPenalty = 0;
				rules.BonusSource = new BonusProvider(gameController.GetGameCore().z);
			}
			else if (game == solitaire.SeparateGameId)
			{
				rules.FoundationCardValue = 0;
				rules.PairScore = 0;
				rules.BonusSource = new BonusProvider(gameController.GetGameCore().z);
			}
			else if (game == solitaire.SlotBubi)
			{
				rules.FoundationCardValue = 25;
				rules.UndoPenalty = 100;
			}
			else if (game == solitaire.SlotCole)
				rules.SecondaryPairRule = 6;
			else if (game == solitaire.SlotCuwh || game == solitaire.ReserveGameId)
				rules.UndoPenalty = 100;
			else if (game == solitaire.SlotGaps)
			{
				rules.FoundationCardValue = 0;
				rules.PairScore = 50;
				rules.UndoPenalty = 100;
			}
			else if (game == solitaire.SlotGrcl)
				rules.BaseDeduction = 120;
			else if (game == solitaire.SlotNeyo)
				rules.UndoPenalty = 100;
			else if (game == solitaire.SlotOsmo || game == solitaire.SlotPeek)
			{
				rules.UnusedMovePenalty = 5;
				// BaseDeduction copies FoundationCardValue, which is still 50 at this point, so
				// these games start 50 points down.
				rules.BaseDeduction = rules.FoundationCardValue;
			}
			else if (game == solitaire.SlotPosq || game == solitaire.SlotPosh)
			{
				// An interval of 0 turns off the time penalty in CalculateScore and drops its line
				// from BuildScoreDescription.
				rules.TimeIntervalSeconds = 0;
				rules.FoundationCardValue = 0;
				rules.UndoPenalty = 100;
				rules.BonusSource = new BonusProvider(gameController.GetGameCore().aq);
			}
			else if (solitaire.aS() || game == solitaire.SlotTuto || game == solitaire.GolfGameId || game == solitaire.SlotFrto)
			{
				rules.UndoPenalty = 100;
				rules.UnusedMovePenalty = 0;
			}
			else if (game == solitaire.SlotSimo || game == solitaire.SlotSimj || game == solitaire.SlotSpid || game == solitaire.ExemptSlotOne || game == solitaire.ExemptSlotTwo || game == solitaire.ExemptSlotThree || game == solitaire.AlgerianGameId || game == solitaire.SlotSptt || game == solitaire.ExemptSlotFour || game == solitaire.ExemptSlotFive || game == solitaire.ExemptSlotSix || game == solitaire.SlotSpco || game == solitaire.SlotSctd)
			{
				rules.SecondaryPairRule = 6;
				
				if (game == solitaire.SlotSimo || game == solitaire.SlotSimj)
				{
					// PairScore takes the foundation value of 50 before that value is cleared, so
					// each pair scores what a foundation card otherwise would.
					rules.PairScore = rules.FoundationCardValue;
					rules.FoundationCardValue = 0;
				}
			}
			else if (game == solitaire.DefaultGameIndex)
			{
				rules.FoundationCardValue = 0;
				rules.PairScore = 50;
				rules.UndoPenalty = 100;
				rules.BonusSource = new BonusProvider(gameController.GetGameCore().aU);
			}
			else if (game == solitaire.SlotCloc)
			{
				rules.FoundationCardValue = 0;
				rules.PairScore = 0;
				rules.UndoPenalty = 0;
				rules.BonusSource = new BonusProvider(gameController.GetGameCore().af);
			}
			else if (game == solitaire.SlotTwen)
				rules.BaseDeduction = 80;
			
			return rules;
		}
		
		/// <summary>
		/// Builds a text summary of the same ScoringRules that CalculateScore uses. It starts with
		/// a lead-in for games that have a BonusSource, then adds one part for each nonzero weight,
		/// each part ending in StringTable.et(). When the text ends with that terminator, its last
		/// two characters are cut.
		/// </summary>
		public string BuildScoreDescription()
		{
			ScoringRules pr = GetScoringRules();
			
			string text = StringTable.Text29();
			
			// Each game given a BonusSource in GetScoringRules has its own lead-in here.
			if (pr.BonusSource != null)
			{
				if (solitaire.CurrentGameIndex == solitaire.SlotAcco || solitaire.CurrentGameIndex == solitaire.SlotSpir)
				{
					text += StringTable.LW();
					text += LanguageManager.GetPhraseAlias(StringTable.aNl())?.ToString();
					text += StringTable.LW();
					text += StringTable.LW();
				}
				else if (solitaire.CurrentGameIndex == solitaire.SlotBaro)
				{
					text += StringTable.LW();
					text += LanguageManager.GetPhraseAlias(StringTable.aNM())?.ToString();
					text += StringTable.aNm();
				}
				else if (solitaire.CurrentGameIndex == solitaire.HalfDeckSlot || solitaire.CurrentGameIndex == solitaire.FullDeckSlot || solitaire.CurrentGameIndex == solitaire.SeparateGameId)
				{
					text += StringTable.LW();
					text += LanguageManager.GetPhraseAlias(StringTable.aNM())?.ToString();
					text += StringTable.aNm();
				}
				else if (solitaire.CurrentGameIndex == solitaire.SlotPosq || solitaire.CurrentGameIndex == solitaire.SlotPosh)
				{
					text += StringTable.LW();
					text += LanguageManager.GetPhraseAlias(StringTable.aNN())?.ToString();
					text += StringTable.et();
				}
				else if (solitaire.CurrentGameIndex == solitaire.DefaultGameIndex)
				{
					text += StringTable.LW();
					text += LanguageManager.GetPhraseAlias(StringTable.aNn())?.ToString();
					text += StringTable.aNm();
				}
				else if (solitaire.CurrentGameIndex == solitaire.SlotCloc)
				{
					text += StringTable.LW();
					text += LanguageManager.GetPhraseAlias(StringTable.aNO())?.ToString();
					text += StringTable.aNo();
				}
			}
			
			if (pr.FoundationCardValue > 0)
			{
				// The wording is chosen by whether a BaseDeduction is set.
				if (pr.BaseDeduction > 0)
					text = text + LanguageManager.GetPhraseAlias(StringTable.aNP())?.ToString() + StringTable.aNp() + pr.FoundationCardValue.ToString() + StringTable.et();
				else
					text = text + LanguageManager.GetPhraseAlias(StringTable.aNQ())?.ToString() + StringTable.aNp() + pr.FoundationCardValue.ToString() + StringTable.et();
			}
			
			if (pr.CardValue > 0)
				text = text + LanguageManager.GetPhraseAlias(StringTable.aNq())?.ToString() + StringTable.aNR() + pr.CardValue.ToString() + StringTable.et();
			
			string froms;
			// froms depends on which of BkG and Bkg have groups, and it is inserted into both pair
			// lines below.
			if (solitaire.CurrentGame.BkG.A() > 0 && solitaire.CurrentGame.Bkg.A() > 0)
				froms = LanguageManager.GetPhraseAlias(StringTable.aNr())?.Value();
			else if (solitaire.CurrentGame.BkG.A() > 0)
				froms = LanguageManager.GetPhraseAlias(StringTable.aNS())?.Value();
			else if (solitaire.CurrentGame.Bkg.A() > 0)
				froms = LanguageManager.GetPhraseAlias(StringTable.aNs())?.Value();
			else
				froms = LanguageManager.GetPhraseAlias(StringTable.aNT())?.Value();
			
			if (pr.PrimaryPairRule >= 0 && pr.PairScore > 0)
			{
				text += LanguageManager.FormatPhraseWithArg2(StringTable.aNt(), GetScoreRuleLabel(pr.PrimaryPairRule), froms);
				text = text + StringTable.aNp() + pr.PairScore.ToString() + StringTable.et();
			}
			
			if (pr.SecondaryPairRule >= 0 && pr.SecondaryPairScore > 0)
			{
				text += LanguageManager.FormatPhraseWithArg2(StringTable.aNt(), GetScoreRuleLabel(pr.SecondaryPairRule), froms);
				text = text + StringTable.aNp() + pr.SecondaryPairScore.ToString() + StringTable.et();
			}
			
			if (pr.TimePenalty > 0 && pr.TimeIntervalSeconds > 0)
			{
				// An interval of one second uses a fixed phrase; any other interval is formatted
				// into the phrase.
				if (pr.TimeIntervalSeconds == 1)
					text = text + LanguageManager.GetPhraseAlias(StringTable.aNU())?.ToString() + StringTable.aNR() + pr.TimePenalty.ToString() + StringTable.et();
				else
					text = text + LanguageManager.FormatPhrase(StringTable.aNu(), pr.TimeIntervalSeconds.ToString()) + StringTable.aNR() + pr.TimePenalty.ToString() + StringTable.et();
			}
			
			if (pr.UndoPenalty > 0)
			{
				// The undo wording changes when cheat undos are also penalised.
				if (pr.CheatPenalty > 0)
					text = text + LanguageManager.GetPhraseAlias(StringTable.aNV())?.ToString() + StringTable.aNR() + pr.UndoPenalty.ToString() + StringTable.et();
				else
					text = text + LanguageManager.GetPhraseAlias(StringTable.aNv())?.ToString() + StringTable.aNR() + pr.UndoPenalty.ToString() + StringTable.et();
			}
			
			if (pr.CheatPenalty > 0)
				text = text + LanguageManager.GetPhraseAlias(StringTable.aNW())?.ToString() + StringTable.aNR() + pr.CheatPenalty.ToString() + StringTable.et();
			
			if (pr.UnusedMovePenalty > 0)
				text = text + LanguageManager.GetPhraseAlias(StringTable.aNw())?.ToString() + StringTable.aNR() + pr.UnusedMovePenalty.ToString() + StringTable.et();
			
			if (text.EndsWith(StringTable.et()))
				text = text.Substring(0, text.Length - 2);
			
			return text;
		}
		
		/// <summary>
		/// Returns the phrase for a pair rule number. It starts from StringTable.dI(), which is
		/// returned when no case sets a phrase. Rule 21's label depends on the slot, and an unknown
		/// rule number or slot is passed to Log.e.
		/// </summary>
		public string GetScoreRuleLabel(int paramSeqVal)
		{
			string str = StringTable.dI();
			
			switch (paramSeqVal)
			{
				case 6:
					str = LanguageManager.GetPhraseAlias(StringTable.aNX())?.Value();
					break;
				
				case 2:
					str = LanguageManager.GetPhraseAlias(StringTable.aNx())?.Value();
					break;
				
				case 3:
					str = LanguageManager.GetPhraseAlias(StringTable.aNY())?.Value();
					break;
				
				case 1:
					str = LanguageManager.GetPhraseAlias(StringTable.aNy())?.Value();
					break;
				
				case 5:
					str = LanguageManager.GetPhraseAlias(StringTable.aNZ())?.Value();
					break;
				
				case 4:
					str = LanguageManager.GetPhraseAlias(StringTable.aNz())?.Value();
					break;
				
				case 21:
					if (solitaire.CurrentGameIndex == solitaire.SlotGaps)
						str = LanguageManager.GetPhraseAlias(StringTable.anA())?.Value();
					else if (solitaire.CurrentGameIndex == solitaire.SlotCuwh)
						str = LanguageManager.GetPhraseAlias(StringTable.ana())?.Value();
					else if (solitaire.CurrentGameIndex == solitaire.ReserveGameId)
						str = LanguageManager.GetPhraseAlias(StringTable.ana())?.Value();
					else
						Log.e(StringTable.anB() + solitaire.CurrentGameIndex.ToString());
					break;

				default:
					Log.e(StringTable.anb() + paramSeqVal.ToString());
					break;
			}
			
			return str;
		}
		
		/// <summary>
		/// Returns 1 when paramCardA and paramCardB satisfy rule paramSeqVal, and 0 otherwise; a
		/// negative rule always gives 0. Rules 6, 2, 3, 1 and 5 need both cards and
		/// IsOneRankBelow(A's bvv, B's bvv), and differ in the bvu test: none for 6, equal for 2,
		/// solitaire.A true for 3, solitaire.A false for 1, unequal for 5. Rule 4 needs equal bvu
		/// and AreRanksAdjacent.
		/// </summary>
		public int ScoreCardsForRule(int paramSeqVal, bool paramFromTableau, int paramDestNum, CardsCore.Card paramCardA, CardsCore.Card paramCardB)
		{
			if (paramSeqVal < 0)
				return 0;
			
			switch (paramSeqVal)
			{
				case 6:
					
					if (paramCardA != null && paramCardB != null && solitaire.IsOneRankBelow(paramCardA.bvv, paramCardB.bvv))
						return 1;
					
					break;

				case 2:
					
					if (paramCardA != null && paramCardB != null && paramCardA.bvu == paramCardB.bvu && solitaire.IsOneRankBelow(paramCardA.bvv, paramCardB.bvv))
						return 1;
					
					break;

				case 3:
					
					if (paramCardA != null && paramCardB != null && solitaire.A(paramCardA.bvu, paramCardB.bvu) && solitaire.IsOneRankBelow(paramCardA.bvv, paramCardB.bvv))
						return 1;
					
					break;

				case 1:
					
					if (paramCardA != null && paramCardB != null && !solitaire.A(paramCardA.bvu, paramCardB.bvu) && solitaire.IsOneRankBelow(paramCardA.bvv, paramCardB.bvv))
						return 1;
					
					break;

				case 5:
					
					if (paramCardA != null && paramCardB != null && paramCardA.bvu != paramCardB.bvu && solitaire.IsOneRankBelow(paramCardA.bvv, paramCardB.bvv))
						return 1;
					
					break;

				case 4:
					
					if (paramCardA != null && paramCardB != null && paramCardA.bvu == paramCardB.bvu && solitaire.AreRanksAdjacent(paramCardA.bvv, paramCardB.bvv))
						return 1;
					
					break;

				case 21:
					
					if (solitaire.CurrentGameIndex == solitaire.SlotBaro)
						return 0;
					
					if (solitaire.CurrentGameIndex == solitaire.SlotGaps)
					{
						// For SlotGaps, a single BkG card counts only if its block of 13 groups is
						// in order up to paramDestNum. The block starts at 0, 13, 26 or 39. Every
						// group j from that start must hold a first card of the same bvu as the
						// start group's card, with bvv equal to j - start + 2. Example:
						// paramDestNum 15 gives start 13, so groups 13, 14 and 15 need bvv 2, 3
						// and 4.
						if (paramFromTableau && paramCardA != null && paramCardB == null)
						{
							int c_fnd1;
							// Any paramDestNum of 39 or more maps to the block starting at 39.
							if (paramDestNum >= 39)
								c_fnd1 = 39;
							else if (paramDestNum >= 26)
								c_fnd1 = 26;
							else if (paramDestNum >= 13)
								c_fnd1 = 13;
							else
								c_fnd1 = 0;
							
							bool good = true;
							for (int j = c_fnd1; j <= paramDestNum; j++)
							{
								CardsCore.Card c2 = solitaire.CurrentGame.BkG.a(j).A(0, true);
								CardsCore.Card c1 = solitaire.CurrentGame.BkG.a(c_fnd1).A(0, true);
								
								if (c2 == null || c1 == null || c2.bvu != c1.bvu || (int) c2.bvv != j - c_fnd1 + 2)
									good = false;
							}
							
							if (good)
								return 1;
						}
					}
					else if (solitaire.CurrentGameIndex == solitaire.SlotCuwh || solitaire.CurrentGameIndex == solitaire.ReserveGameId)
					{
						// For SlotCuwh and ReserveGameId, a pair counts when the bvv values are
						// equal, or when the bvu values match and A is one rank below B.
						if (paramCardA != null && paramCardB != null)
						{
							if (paramCardA.bvv == paramCardB.bvv)
								return 1;
							
							if (paramCardA.bvu == paramCardB.bvu && solitaire.IsOneRankBelow(paramCardA.bvv, paramCardB.bvv))
								return 1;
						}
					}
					else
					{
						// DefaultGameIndex returns 0 without the Log.e call.
						if (solitaire.CurrentGameIndex == solitaire.DefaultGameIndex)
							return 0;
						
						Log.e(StringTable.anB() + solitaire.CurrentGameIndex.ToString());
					}
					
					break;

				default:
					Log.e(StringTable.anb() + paramSeqVal.ToString());
					break;
			}
			
			return 0;
		}
		
		/// <summary>
		/// Reloads Scores and returns the highest-level entry of the current seed whose Name and
		/// Comment match the current game's A(true) and Km values, or null. The returned object is
		/// the list element itself, with Feedback set to GetCurrentUserKey(). Since best starts at
		/// 0, an entry of level 0 or less never wins.
		/// </summary>
		public ScoreCache.ScoreEntry GetBestScore()
		{
			if (!gameController.GetCurrentGame(false).Ko)
			{
				Log.e(StringTable.ams());
				return null;
			}
			
			LoadScores();
			if (Scores.Count <= 0)
				return null;
			
			// The strict > keeps the first of equal scores, which after sorting is the one with
			// the shorter time.
			int best = 0;
			int bestindex = -1;
			uint localbyte = ComputeGameSeed(false);
			
			for (int i = 0; i < Scores.Count; i++)
			{
				ScoreCache.ScoreEntry p = Scores[i];
				if (p.Version == localbyte)
				{
					if (StringUtil.A(p.Name, gameController.GetCurrentGame(false).A(true)) && StringUtil.A(p.Comment, gameController.GetCurrentGame(false).Km) && RefAccessors.RefLevelInt(p) > best)
					{
						bestindex = i;
						best = RefAccessors.RefLevelInt(p);
					}
				}
				else
					Log.e(string.Format(StringTable.aNL(), p.Version, localbyte));
			}
			
			if (bestindex < 0)
				return null;
			
			Scores[bestindex].Feedback = GetCurrentUserKey();
			return Scores[bestindex];
		}
		
		/// <summary>
		/// Returns the matching entry with the latest Date that is not earlier than
		/// GameDate.G().a(-2), or null. On equal dates the earlier list position, which holds the
		/// better score, is kept.
		/// </summary>
		public ScoreCache.ScoreEntry GetLatestScore()
		{
			if (!gameController.GetCurrentGame(false).Ko)
			{
				Log.e(StringTable.ams());
				return null;
			}
			
			LoadScores();
			if (Scores.Count <= 0)
				return null;
			
			int latestindex = -1;
			GameDate latest = default(GameDate);
			GameDate cutoff = GameDate.G().a(-2);
			uint localbyte = ComputeGameSeed(false);
			
			for (int i = 0; i < Scores.Count; i++)
			{
				ScoreCache.ScoreEntry p = Scores[i];
				if (p.Version == localbyte)
				{
					if (StringUtil.A(p.Name, gameController.GetCurrentGame(false).A(true)) && StringUtil.A(p.Comment, gameController.GetCurrentGame(false).Km) && p.Date > latest && p.Date >= cutoff)
					{
						latestindex = i;
						latest = p.Date;
					}
				}
				else
					Log.e(string.Format(StringTable.aNL(), p.Version, localbyte));
			}
			
			if (latestindex < 0)
				return null;
			
			Scores[latestindex].Feedback = GetCurrentUserKey();
			return Scores[latestindex];
		}
		
		public ScoreCache.ScoreEntry GetEntry(ScoreCache.Range paramRange) { return GetNewestScoreInRange(paramRange); }
		
		/// <summary>
		/// Loads Scores, filters them by paramRange and the current GameSpeed, and returns the best
		/// matching entry as an element of FilteredScores.
		/// </summary>
		public ScoreCache.ScoreEntry GetBestScoreInRange(ScoreCache.Range paramRange)
		{
			if (!gameController.GetCurrentGame(false).Ko)
			{
				Log.e(StringTable.ams());
				return null;
			}
			
			LoadScores();
			if (Scores.Count <= 0)
				return null;
			
			if (!FilterScoresByRange(paramRange, true, gameController.GetUserOptions(false).GameSpeed, false))
				return null;
			
			int best = 0;
			int bestindex = -1;
			uint localbyte = ComputeGameSeed(false);
			
			for (int i = 0; i < FilteredScores.Count; i++)
			{
				ScoreCache.ScoreEntry p = FilteredScores[i];
				if (p.Version == localbyte)
				{
					if (StringUtil.A(p.Name, gameController.GetCurrentGame(false).A(true)) && StringUtil.A(p.Comment, gameController.GetCurrentGame(false).Km) && RefAccessors.RefLevelInt(p) > best)
					{
						bestindex = i;
						best = RefAccessors.RefLevelInt(p);
					}
				}
				else
					Log.e(string.Format(StringTable.aNL(), p.Version, localbyte));
			}
			
			if (bestindex < 0)
				return null;
			
			FilteredScores[bestindex].Feedback = GetCurrentUserKey();
			return FilteredScores[bestindex];
		}
		
		/// <summary>
		/// Returns the highest-scoring matching entry whose RefIndexSByte is 0 and whose date falls
		/// in paramRange. A flagged entry, such as the one just recorded, is passed over.
		/// </summary>
		public ScoreCache.ScoreEntry GetNewestScoreInRange(ScoreCache.Range paramRange)
		{
			if (!gameController.GetCurrentGame(false).Ko)
			{
				Log.e(StringTable.ams());
				return null;
			}
			
			LoadScores();
			if (Scores.Count <= 0)
				return null;
			
			int best = 0;
			int bestindex = -1;
			uint localbyte = ComputeGameSeed(false);
			GameDate now = GameDate.G();
			
			for (int i = 0; i < Scores.Count; i++)
			{
				ScoreCache.ScoreEntry p = Scores[i];
				if (p.Version == localbyte)
				{
					if (StringUtil.A(p.Name, gameController.GetCurrentGame(false).A(true)) && StringUtil.A(p.Comment, gameController.GetCurrentGame(false).Km) && RefAccessors.RefLevelInt(p) > best)
					{
						if (RefAccessors.RefIndexSByte(p) == 0)
						{
							bool d;
							bool w;
							bool m;
							bool y;
							ScoreCache.CompareDates(ref now, ref p.Date, out d, out w, out m, out y);
							
							if
							(
								paramRange == ScoreCache.Range.All
								||
								(paramRange == ScoreCache.Range.Year & y)
								||
								(paramRange == ScoreCache.Range.Month & m)
								||
								(paramRange == ScoreCache.Range.Week & w)
								||
								(paramRange == ScoreCache.Range.Day & d)
							)
							{
								bestindex = i;
								best = RefAccessors.RefLevelInt(p);
							}
						}
					}
				}
				else
					Log.e(string.Format(StringTable.aNL(), p.Version, localbyte));
			}
			
			if (bestindex < 0)
				return null;
			
			Scores[bestindex].Feedback = GetCurrentUserKey();
			return Scores[bestindex];
		}
		
		/// <summary>
		/// Returns the screen manager's l().c() when l().b() is true, and null otherwise. The
		/// lookups store the result in Feedback.
		/// </summary>
		public string GetCurrentUserKey()
		{
			if (gameController.GetScreenManager(false).l().b())
				return gameController.GetScreenManager(false).l().c();
			
			return null;
		}
		
		public void ClearFilteredScores()
		{
			FilteredScores.Clear();
		}
		
		public void ShowLatestScore()
		{
			SubmitScore(GetLatestScore());
		}
		
		/// <summary>
		/// Checks the entry, then hands it to scoreCache.SubmitScore with the current seed and
		/// OnSubmitProgress as the callback, writing back the profile's InternetMinHighScore. Null,
		/// invalid and zero-level entries show the same phrase through guiManager.A. An entry with
		/// a nonzero RefMarkSByte is not sent; the user is prompted instead and OnScoreStateChanged
		/// handles the answer.
		/// </summary>
		public bool SubmitScore(ScoreCache.ScoreEntry paramScore)
		{
			submittedScore = paramScore;
			
			if (paramScore == null)
			{
				Log.e(StringTable.anC());
				guiManager.A((TextSetting) null, LanguageManager.GetPhraseAlias(StringTable.hu()));
				return false;
			}
			
			// Validate receives paramScore by ref, so the checks and the submit below use whatever
			// entry it leaves there.
			if (!ScoreCache.Validate(ref paramScore, false))
			{
				Log.e(StringTable.anc());
				guiManager.A((TextSetting) null, LanguageManager.GetPhraseAlias(StringTable.hu()));
				return false;
			}
			
			if (RefAccessors.RefMarkSByte(paramScore) != 0)
			{
				guiManager.b((string) null, LanguageManager.GetPhraseAlias(StringTable.anD())?.Value(), new GuiManager.ResultHandler(OnScoreStateChanged));
				return false;
			}
			
			if (RefAccessors.RefLevelInt(paramScore) == 0)
			{
				Log.e(StringTable.@and());
				guiManager.A((TextSetting) null, LanguageManager.GetPhraseAlias(StringTable.hu()));
				return false;
			}
			
			ScoreCache.SubmitResult result = scoreCache.SubmitScore(GetSubmitScope(), 100, 710, 201u, ComputeGameSeed(false), paramScore, new ScoreCache.SubmitProgress(OnSubmitProgress), guiManager, out gameController.GetUserProfile(false).F().MiscOptions.InternetMinHighScore);
			
			// A newly added online entry is reported to the display manager and to the screen
			// manager's d().A(true).
			if (result == ScoreCache.SubmitResult.AddedNew)
			{
				gameController.GetDisplayManager().a(gameController.GetGameCore().GetCurrentGameCode(), RefAccessors.RefLevelInt(paramScore));
				gameController.GetScreenManager(false).d().A(true);
			}
			
			if (result == ScoreCache.SubmitResult.OldVersion)
				gameController.GetOptions().il.iy.LastVersionCheckDate = default(GameDate);
			
			// Any result of 1 or more sets InternetCheckedFreePC, and OldVersion also clears
			// LastVersionCheckDate. The method returns true only for results of 1 or more other
			// than OldVersion.
			if ((int) result >= 1)
				gameController.GetOptions().il.iy.InternetCheckedFreePC = true;
			
			if ((int) result < 1 || result == ScoreCache.SubmitResult.OldVersion)
			{
				Log.e(StringTable.anE() + result.ToString() + StringTable.Text78());
				return false;
			}
			
			return true;
		}
		
		/// <summary>
		/// Serves scoreCache in two modes. With paramQuery true it only answers, returning false
		/// when guiManager is null, guiManager.O() is false or guiManager.ah() is true. Otherwise
		/// it passes the title and text to guiManager.C for errors or guiManager.a for the rest,
		/// passes any progress value to guiManager.A, and returns true.
		/// </summary>
		private bool OnSubmitProgress(bool paramQuery, bool paramIsError, string paramTitle, string paramText, double? paramProgress)
		{
			if (paramQuery)
			{
				if (guiManager == null || !guiManager.O() || guiManager.ah())
					return false;
				
				return true;
			}
			
			if (paramIsError)
				guiManager.C(paramTitle, paramText);
			else
				guiManager.a(paramTitle, paramText);
			
			if (paramProgress.HasValue)
				guiManager.A(paramProgress.Value);
			
			return true;
		}
		
		/// <summary>
		/// Returns 0 while the table is closed and does not open it; GetOnlineScores below returns
		/// null in the same case.
		/// </summary>
		public int GetScoreCount()
		{
			if (scoreCache == null || !scoreCache.IsOpen())
				return 0;
			
			return scoreCache.GetCount();
		}
		
		public List<ScoreCache.ScoreEntry> GetOnlineScores()
		{
			if (scoreCache == null || !scoreCache.IsOpen())
				return null;
			
			return scoreCache.GetScores(false);
		}
		
		public void ResetState()
		{
			FlushScoreTable();
			ClearFilteredScores();
		}
		
		/// <summary>
		/// Always returns ScoreMode.Normal; SubmitScore and OpenScoreTable both use it.
		/// </summary>
		public ScoreCache.ScoreMode GetSubmitScope()
		{
			return ScoreCache.ScoreMode.Normal;
		}
		
		/// <summary>
		/// Reads the current game code as a base-36 number with the first character least
		/// significant: A to Z count 0 to 25, 0 to 9 count 26 to 35, and other characters count 0
		/// after a Log.e call. Unless paramRaw is true, it then adds 1 plus 2,000,000 times
		/// GameSpeed, so each speed of a game gets its own seed. Example: "AB" gives 0 + 1 × 36 =
		/// 36, which becomes 37 at speed 0 or 2,000,037 at speed 1.
		/// </summary>
		public uint ComputeGameSeed(bool paramRaw = false)
		{
			uint limit = uint.MaxValue;
			uint seed = 0;
			
			string code = gameController.GetGameCore().GetCurrentGameCodeText();
			if (code == null || StringUtil.A(code))
				return 0;
			
			for (int len = code.Length, i = 0; i < len; i++)
			{
				char ch = code[i];
				// When StringUtil.A matches the code against a StringTable entry, the fourth
				// character is read as '2'.
				if (i == 3 && StringUtil.A(code, StringTable.ane()))
					ch = '2';
				
				char digit = '\0';
				if (ch >= 'A' && ch <= 'Z')
					digit = (char) (ch - 'A');
				else if (ch >= '0' && ch <= '9')
					digit = (char) (ch - '0' + 26);
				else
					Log.e(string.Concat(StringTable.anF(), ch.ToString(), StringTable.anf(), code, StringTable.Text174()));
				
				// weight is 36 to the power i, built by repeated multiplication. From i = 7 onward
				// it exceeds the uint range and wraps in an unchecked context.
				uint weight = 1;
				if (i > 0)
				{
					for (int j = 0; j < i; j++)
						weight *= 36;
				}
				
				seed += weight * digit;
			}
			
			if (!paramRaw)
			{
				seed++;
				seed += (uint) (2000000 * gameController.GetUserOptions(false).GameSpeed);
			}
			
			if (seed >= limit)
				Log.e(StringTable.anG() + code + StringTable.Text174());
			
			return seed;
		}
		
		/// <summary>
		/// Closes and reopens scoreCache for the current seed, with the user's Range and
		/// UpdateAutomatically options and RefreshSeconds. Returns false when there is no cache or
		/// Open fails. Because the seed and range are read at call time, reopening is how a change
		/// of game, speed or range reaches the table.
		/// </summary>
		private bool OpenScoreTable()
		{
			if (scoreCache == null)
			{
				Log.h(null);
				return false;
			}
			
			scoreCache.Close();
			
			if (!scoreCache.Open(GetSubmitScope(), 710, 120, 710, MaxHighScores, ComputeGameSeed(false), gameController.GetUserOptions(false).Scores.Range, null, gameController.GetUserOptions(false).Scores.UpdateAutomatically, RefreshSeconds))
			{
				Log.e(StringTable.ang());
				return false;
			}
			
			return true;
		}
		
		public bool CanUpdateScores()
		{
			if (scoreCache == null || !scoreCache.IsOpen())
				return false;
			
			return scoreCache.HasStarted();
		}
		
		/// <summary>
		/// Opens the table if it is closed and returns its CheckScores value for the current seed.
		/// Returns 0 when there is no cache or it cannot be opened.
		/// </summary>
		public sbyte GetCurrentRank()
		{
			if (scoreCache == null)
			{
				Log.h(null);
				return 0;
			}
			
			if (!scoreCache.IsOpen() && !OpenScoreTable())
				return 0;
			
			return scoreCache.CheckScores(ComputeGameSeed(false), false);
		}
		
		/// <summary>
		/// Opens the table if needed and returns the result of scoreCache.Start(). Returns false
		/// when there is no cache or it cannot be opened.
		/// </summary>
		public bool SyncScores()
		{
			if (scoreCache == null)
			{
				Log.h(null);
				return false;
			}
			
			if (!scoreCache.IsOpen() && !OpenScoreTable())
				return false;
			
			return scoreCache.Start();
		}
		
		/// <summary>
		/// Reads the table's slot for the current seed, then shows either the old-version phrase or
		/// the returned message, marked as a failure when status is Failed. Returns the ReadSlot
		/// value, or 0 when the table is not open.
		/// </summary>
		public sbyte HandleSubmitResult()
		{
			if (scoreCache == null || !scoreCache.IsOpen())
			{
				Log.e(StringTable.anH());
				return 0;
			}
			
			TimedDownloader.DownloadStatus status;
			string message;
			bool oldversion;
			sbyte result = scoreCache.ReadSlot(ComputeGameSeed(false), out status, out message, out oldversion);
			
			if (oldversion)
				gameController.GetScreenManager(false).d().SetStatusMessage(LanguageManager.GetPhraseAlias(StringTable.IE())?.Value(), false);
			else if (StringUtil.a(message))
				gameController.GetScreenManager(false).d().SetStatusMessage(message, status == TimedDownloader.DownloadStatus.Failed);
			
			// On a result of 1, each cached online entry gets Offset -1 and Mark and Index 0. None
			// of them is then highlighted, or taken as a seeded start by SubmitScore.
			if (result == 1)
			{
				for (int i = 0; i < scoreCache.GetCount(); i++)
				{
					ScoreCache.ScoreEntry p = scoreCache.GetScore(i);
					if (p != null)
					{
						RefAccessors.RefOffsetSByte(p) = -1;
						RefAccessors.RefMarkSByte(p) = 0;
						RefAccessors.RefIndexSByte(p) = 0;
					}
				}
			}
			
			return result;
		}
		
		/// <summary>
		/// OpenScoreTable reads the Range option, so each range from 0 to RangeCount - 1 is written
		/// into the options in turn; the table is opened, its expiry reset, and closed again. The
		/// user's range is restored at the end, and the table is left closed.
		/// </summary>
		public void RefreshAllRanges()
		{
			FlushScoreTable();
			
			if (scoreCache == null)
			{
				Log.e(StringTable.anh());
				return;
			}
			
			ScoreCache.Range oldrange = gameController.GetUserOptions(false).Scores.Range;
			
			for (int i = 0; i < scoreCache.RangeCount; i++)
			{
				gameController.GetUserOptions(false).Scores.Range = (ScoreCache.Range) i;
				scoreCache.Close();
				
				if (OpenScoreTable())
				{
					scoreCache.ResetExpiry();
					scoreCache.Close();
				}
			}
			
			gameController.GetUserOptions(false).Scores.Range = oldrange;
		}
		
		/// <summary>
		/// Passes the entry to scoreCache.UploadScore with fixed arguments and returns the result.
		/// Returns false, after Log.e, when the table is not open.
		/// </summary>
		public bool DeleteOnlineScore(ScoreCache.ScoreEntry paramScore)
		{
			if (scoreCache == null || !scoreCache.IsOpen())
			{
				Log.e(StringTable.anI());
				return false;
			}
			
			return scoreCache.UploadScore(100, 710, paramScore);
		}
		
		/// <summary>
		/// Closes the table only if it exists and is open, so repeated calls do nothing after the
		/// first.
		/// </summary>
		public void FlushScoreTable()
		{
			if (scoreCache != null && scoreCache.IsOpen())
				scoreCache.Close();
		}
		
		/// <summary>
		/// One stored score line. The JsonProperty names are the keys in the file; Newtonsoft
		/// leaves a field at its default when an older file lacks its key, so changing a key loses
		/// that field when such files are read.
		/// </summary>
		private class LocalScoresFileDataLine
		{
			[JsonProperty("S")]
			public int Score;
			[JsonProperty("GT")]
			public int GameTime;
			[JsonProperty("SD")]
			public uint ShuffleSeed;
			[JsonProperty("C")]
			public sbyte Finished;
			[JsonProperty("SS")]
			public sbyte SeededStart;
			[JsonProperty("SP")]
			public sbyte SpeedLevel;
			[JsonProperty("D")]
			public GameDate Date;
			[JsonProperty("U")]
			public ushort GameId;
			[JsonProperty("N")]
			public string PlayerName;
			[JsonProperty("CC")]
			public string CountryCode;
			[JsonProperty("SN")]
			public uint SeedId;
			
			/// <summary>
			/// Accepts a line only when all of these hold: positive Score and GameTime, Finished
			/// and SeededStart of 0 or 1, a non-negative SpeedLevel, a Date passing Date.A(0,
			/// false), and nonzero GameId and SeedId. PlayerName must be at most 32 characters and
			/// CountryCode at most 3, with StringUtil.A false for each.
			/// </summary>
			public bool IsValid()
			{
				if (Score <= 0)
					return false;
				
				if (GameTime <= 0)
					return false;
				
				if (Finished < 0 || Finished > 1)
					return false;
				
				if (SeededStart < 0 || SeededStart > 1)
					return false;
				
				if (SpeedLevel < 0)
					return false;
				
				if (!Date.A(0, false))
					return false;
				
				if (GameId == 0)
					return false;
				
				if (StringUtil.A(PlayerName) || PlayerName.Length > 32)
					return false;
				
				if (StringUtil.A(CountryCode) || CountryCode.Length > 3)
					return false;
				
				if (SeedId == 0)
					return false;
				
				return true;
			}
		}
		
		/// <summary>
		/// Root of a local score file: the format version, the game name and the lines in the
		/// CompareScores order SaveScores wrote them in.
		/// </summary>
		private class LocalScoresFileData
		{
			/// <summary>
			/// LoadScores deletes files with any other version and RenamePlayerInScores skips them,
			/// so changing this value discards existing local scores on the next load.
			/// </summary>
			public const float VERSION = 7.1f;
			
			[JsonProperty("V")]
			public float FormatVersion;
			[JsonProperty("G")]
			public string GameName;
			[JsonProperty("L")]
			public LocalScoresFileDataLine[] Lines;
		}
		
		/// <summary>
		/// Game-core method whose result CalculateScore adds before clamping the total at 0.
		/// </summary>
		public delegate int BonusProvider();
		
		/// <summary>
		/// Weights for one game, built fresh by GetScoringRules on each call. As a struct it is
		/// returned by value, so changing the returned copy does not affect later calls.
		/// </summary>
		public struct ScoringRules
		{
			/// <summary>
			/// Rule number passed to ScoreCardsForRule; -1 means no rule.
			/// </summary>
			public int PrimaryPairRule;
			public int SecondaryPairRule;
			public int CardValue;
			public int FoundationCardValue;
			public int PairScore;
			public int SecondaryPairScore;
			/// <summary>
			/// Seconds per time-penalty unit; 0 disables the penalty.
			/// </summary>
			public int TimeIntervalSeconds;
			public int TimePenalty;
			public int CheatPenalty;
			public int UndoPenalty;
			public int UnusedMovePenalty;
			/// <summary>
			/// Subtracted once from every total.
			/// </summary>
			public int BaseDeduction;
			public BonusProvider BonusSource;
		}
	}
}
