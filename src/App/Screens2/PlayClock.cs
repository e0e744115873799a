/*
 * Measures a game's play time from the host's clock in seconds, stores it as whole deciseconds in
 * the user profile's metadata, and formats it into one shared text setting. Restart and Resume set
 * the start moment, Pause and Unpause shift it by the time spent paused, and Lock freezes the
 * count. UpdateClock does the central work: it computes elapsed seconds, writes the deciseconds,
 * rebuilds the text, shows it on phone-family devices and refreshes the stats layout. ValidatePlay
 * flags a score problem when many plays have been recorded against very little time.
 */
#region Using Directives

using App.Toolkit;
using Core;
using Resources;
using DeviceProfile = App.Toolkit.DeviceProfile;

#endregion

namespace App.Screens2 {
	public class PlayClock {
		private GameController controller;
		private bool isActive = false;
		private bool isPaused = false;
		/// <summary>
		/// While set, UpdateClock resets startSecs to the current time on every update, so the
		/// count stays at zero until Disable clears this flag.
		/// </summary>
		private bool isWaiting = false;
		/// <summary>
		/// Host seconds from which time is counted. Pauses move it forward and Resume or SetElapsed
		/// move it back, so elapsed time is always the current time minus this value.
		/// </summary>
		private double startSecs = 0;
		private double pauseSecs = 0;
		private bool isLocked = false;
		private double lockSecs = 0;
		private TextSetting timeText;
		/// <summary>
		/// Last elapsed value written out. Unforced updates that differ from it by less than 0.1
		/// seconds change nothing.
		/// </summary>
		private double shownSecs = 0;
		private double nextRefreshSecs = 0;

		internal PlayClock(GameController owner) {
			controller = owner;
			Log.Assert(controller != null, StringTable.ClockNeedsController());

			isActive = false;
			isPaused = false;
			isWaiting = false;
			startSecs = 0.0;
			pauseSecs = 0.0;
			isLocked = false;
			lockSecs = 0.0;
			timeText = new TextSetting(StringTable.InitialTimeText());
			shownSecs = 0.0;
			nextRefreshSecs = 0.0;
		}

		public void Restart() {
			controller.GetUserProfile(false).GetMetaData().GameTimeDeciSecs = 0;
			startSecs = controller.GetHost().NowNumSecs;
			isPaused = false;
			timeText.SetText(StringTable.Text29());
			isActive = true;
			isWaiting = true;
			isLocked = false;

			// isWaiting was just set, so this update moves startSecs to the current time and
			// writes roughly zero.
			UpdateClock(false);

			controller.GetCards().PlayNewGame();
			// Outside normal play, waiting is cleared at once, so the clock counts from this
			// moment instead of holding at zero.
			if (! controller.GetMoveHistory().IsNormallyPlaying()) {
				Disable();
			}

			ValidatePlay(StringTable.StartTag());
		}

		public bool ValidatePlay(string tag) {
			// Thresholds in deciseconds. For example, 9 plays with 5 deciseconds fails the second
			// test (9 > 8 and 5 < 10), and 31 plays need at least 30 deciseconds. A failure only
			// sets the flag and returns false; the clock keeps running.
			if ((controller.GetGameCore().NowDat.MetaData.NumPlays > 4 && controller.GetUserProfile(false).GetMetaData().GameTimeDeciSecs < 1) ||
				(controller.GetGameCore().NowDat.MetaData.NumPlays > 8 && controller.GetUserProfile(false).GetMetaData().GameTimeDeciSecs < 10) ||
				(controller.GetGameCore().NowDat.MetaData.NumPlays > 30 && controller.GetUserProfile(false).GetMetaData().GameTimeDeciSecs < 30)
			) {
				Log.LogWarning(StringTable.ScoreProblemPrefix() + tag + StringTable.Text31() + controller.GetGameCore().NowDat.MetaData.NumPlays.ToString() +
				       StringTable.Text31() + controller.GetUserProfile(false).GetMetaData().GameTimeDeciSecs.ToString());

				controller.GetGameCore().NowDat.MetaData.ScoreProblem = true;
				return false;
			}

			return true;
		}

		public bool IsEnabled() {
			return isWaiting;
		}

		public void Disable() {
			isWaiting = false;
			UpdateClock(false);
		}

		public void Resume() {
			timeText.SetText(StringTable.Text29());
			isActive = true;
			isWaiting = false;
			isPaused = false;
			isLocked = false;

			// Moves the start back by the stored time. For example, 1234 deciseconds puts the
			// start 123.4 seconds before now. isWaiting is cleared above so this start is not
			// overwritten.
			startSecs = controller.GetHost().NowNumSecs - controller.GetUserProfile(false).GetMetaData().GameTimeDeciSecs/10.0;

			UpdateClock(true);
			controller.GetCards().PlayNewGame();
			ValidatePlay(StringTable.ResumeTag());
		}

		public void Pause(bool playWin = true) {
			// This forced update records time up to this moment even when the guards below return
			// early.
			UpdateClock(true);
			if (isLocked) {
				return;
			}
			if (! isActive) {
				return;
			}
			if (isPaused) {
				return;
			}

			pauseSecs = controller.GetHost().NowNumSecs;
			isPaused = true;

			UpdateClock(false);
			if (playWin == true) {
				controller.GetCards().PlayWin();
			}
			ValidatePlay(StringTable.PauseTag());
		}

		public void Unpause() {
			if (isLocked) {
				return;
			}
			if (! isActive) {
				return;
			}
			if (! isPaused) {
				return;
			}

			// Shifts the start by the paused span. For example, start 40, paused at 100 and
			// resumed at 130 gives start 70, so elapsed time is still 60. A negative span is set
			// to zero and flagged.
			var pausedSecs = controller.GetHost().NowNumSecs - pauseSecs;
			if (pausedSecs < 0) {
				pausedSecs = 0;
				controller.GetGameCore().NowDat.MetaData.ScoreProblem = true;
			}
			startSecs += pausedSecs;

			isPaused = false;
			UpdateClock(false);
			controller.GetCards().PlayNewGame();

			ValidatePlay(StringTable.UnpauseTag());
		}

		public bool IsPaused()	{ return isPaused; }
		public bool a()	{ return IsPaused(); }
		public bool c()	{ return IsEnabled(); }
		public void a(bool playWin)	{ Pause(playWin); }
		public bool A(string tag)	{ return ValidatePlay(tag); }
		public TextSetting E()	{ return GetTimeText(); }
		public void UpdateScore(bool force)	{ UpdateClock(force); }
		public TextSetting A(int deciSecs, bool showTenths)	{ return FormatTime(deciSecs, showTenths); }
		public void Hide()	{ Stop(); }
		public void ResetDisplay()	{ Refresh(); }
		public void UpdateTime(bool force)	{ UpdateClock(force); }

		/// <summary>
		/// A second call logs an error and keeps the first lockSecs. Only Restart and Resume clear
		/// the lock.
		/// </summary>
		public void Lock() {
			if (isLocked) {
				Log.LogError(StringTable.AlreadyLockedMessage());
				return;
			}
			lockSecs = controller.GetHost().NowNumSecs;
			isLocked = true;
			UpdateClock(true);
		}

		/// <summary>
		/// UpdateClock then returns straight away, so the stored time and text keep their last
		/// values.
		/// </summary>
		public void Stop()	{ isActive = false; }

		/// <summary>The game time in deciseconds, read now.</summary>
		public int GetTicks() {
			UpdateClock(true);
			return controller.GetUserProfile(false).GetMetaData().GameTimeDeciSecs;
		}

		/// <summary>The seconds counted since the clock started.</summary>
		public double GetElapsed() {
			// Reads the fields directly. It ignores isLocked and isWaiting and returns 0 when
			// inactive.
			return isActive ? (isPaused ? pauseSecs : controller.GetHost().NowNumSecs) - startSecs : 0.0;
		}

		/// <summary>Puts the game time back to the given deciseconds and counts on from there.</summary>
		public void Restore(int deciSecs, int plays, int unused) {
			controller.GetUserProfile(false).GetMetaData().GameTimeDeciSecs = deciSecs;
			Resume();
		}

		/// <summary>Backdates the start so that the given seconds have been counted.</summary>
		public void SetElapsed(int secs) {
			// If isWaiting is set, the next update sets startSecs back to the current time.
			startSecs = controller.GetHost().NowNumSecs - secs;
			UpdateClock(true);
		}

		public TextSetting GetTimeText() {
			if (! isActive) {
				return timeText;
			}
			if (isPaused) {
				return timeText;
			}
			UpdateClock(false);
			return timeText;
		}

		public void Refresh() {
			// Rebuilds the text at most once per host second.
			if (controller.GetHost().NowNumSecs < nextRefreshSecs) {
				return ;
			}
			UpdateClock(false);
			nextRefreshSecs = controller.GetHost().NowNumSecs + 1.0;
		}

		public void UpdateClock(bool force) {
			if (! isActive) {
				return ;
			}

			if (isWaiting) {
				startSecs = controller.GetHost().NowNumSecs;
			}

			double elapsed;
			if (isLocked) {
				// Once locked, elapsed is frozen at the lock moment (or the pause moment, if locked
				// while paused) no matter how much later it is read.
				elapsed = (isPaused ? pauseSecs : lockSecs) - startSecs;
			} else if (isPaused) {
				// While paused, elapsed is frozen at the pause moment.
				elapsed = pauseSecs - startSecs;
			} else {
				elapsed = controller.GetHost().NowNumSecs - startSecs;
			}

			// force skips this 0.1 second threshold.
			if (force != true && ColourBlender.Abs(elapsed - shownSecs) < 0.1) {
				return ;
			}

			// Elapsed time can be negative when startSecs is after the pause, lock or current
			// moment. It is set to zero and the score problem is flagged.
			if (elapsed < 0) {
				Log.LogError(StringTable.NegativeTimePrefix() + elapsed + StringTable.NegativeTimeSuffix());
				controller.GetGameCore().NowDat.MetaData.ScoreProblem = true;
				elapsed = 0;
			}

			// The cast truncates: 12.37 seconds is stored as 123.
			controller.GetUserProfile(false).GetMetaData().GameTimeDeciSecs = (int)(elapsed*10.0);

			FormatTime(controller.GetUserProfile(false).GetMetaData().GameTimeDeciSecs, false);

			shownSecs = elapsed;

			if (DeviceProfile.IsPhoneFamily()) {
				controller.GetScreenManager(false).GetOptions().ShowTimeText(timeText);
			}
			controller.GetStats().ApplyLinesLayout();
		}

		/// <summary>
		/// Splits deciseconds into parts. For example, 37234 gives 1 hour (36000), leaving 1234,
		/// then 2 minutes (1200), leaving 34, then 3 seconds and 4 tenths. When ShowTimeFormat is
		/// 1, only hours and padded minutes are shown. Otherwise the hours are left out when they
		/// are zero. UpdateClock always passes showTenths as false.
		/// </summary>
		public TextSetting FormatTime(int deciSecs, bool showTenths = true) {
			int hours, minutes, seconds, tenths;
			hours = deciSecs / 36000; deciSecs -= hours*36000;
			minutes = deciSecs / 600; deciSecs -= minutes*600;
			seconds = deciSecs / 10; deciSecs -= seconds*10;
			tenths = deciSecs;

			if (controller.GetUserOptions(false).Misc.ShowTimeFormat == 1) {
				timeText.SetText(hours.ToString()+StringTable.TimeSeparator()+minutes.ToString(StringTable.TwoDigitFormat()));
			} else if (showTenths == true) {
				if (hours > 0) {
					timeText.SetText(hours.ToString()+StringTable.TimeSeparator()+minutes.ToString(StringTable.TwoDigitFormat())+
					    StringTable.TimeSeparator()+seconds.ToString(StringTable.TwoDigitFormat())+StringTable.Text34()+tenths.ToString());
				} else {
					timeText.SetText(minutes.ToString()+StringTable.TimeSeparator()+seconds.ToString(StringTable.TwoDigitFormat())+StringTable.Text34()+tenths.ToString());
				}
			} else {
				if (hours > 0) {
					timeText.SetText(hours.ToString()+StringTable.TimeSeparator()+minutes.ToString(StringTable.TwoDigitFormat())+
					    StringTable.TimeSeparator()+seconds.ToString(StringTable.TwoDigitFormat()));
				} else {
					timeText.SetText(minutes.ToString()+StringTable.TimeSeparator()+seconds.ToString(StringTable.TwoDigitFormat()));
				}
			}

			return timeText;
		}
	}
}
