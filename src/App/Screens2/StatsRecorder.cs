/*
 * Turns finished games into statistics records and loads them back as per-day tallies. ApplyResult
 * uses the AddedToStats flag on the core's Bkd object to decide, once per game, whether a result
 * counts, then appends it through StatsFile. LoadStats sizes the days list with FindEarliestDate
 * and fills it with ReadRecords, and GetTotals and GetEntry answer from that list. SaveStats moves
 * HistoryFile records into the stats file.
 */
using System;
using System.Collections.Generic;

using Core;
using App.Toolkit;
using Resources;

namespace App.Screens2 {
public class StatsRecorder
{
	private GameController context;

	// STATS...
	// ========
	private List<DayTally> days;


    /// <summary>
    /// Count is the number of games, Wins the games won, and TotalTime the sum of their stored
    /// Duration values.
    /// </summary>
    internal class DayTally
	{
		public int Count; 
		public int Wins; 
		public int TotalTime; 
		public void Add ( bool win, int time )
		{
			if (win)
				this.Wins ++;

			this.TotalTime += time;
			this.Count ++;
		}
	}


	public StatsRecorder ( GameController _context )
	{
		this.context = _context;
		Log.B ( this.context != null, StringTable.aec() );
		this.days = new List<DayTally>();
		this.statsFile = new StatsFile ( _context );
	}


	/** *
	 * Add game to statistics files.
	 * @param bool win
	 * @param bool right
	 * @return void
	 * /**/
	public void ApplyResult ( bool win, bool right,
		int sec = 0 )
	{
		if ( this.context.GetGameCore().aDt.Bkd.TutorialGame )
			return;   // Do no add tutorial games to statistics...

		// Exactly one of win and right must be true; both or neither logs and returns.
		if ( (!win && !right) || (win && right) )   // Shouldnt just happen, code error...
		{
			Log.e ( StringTable.aef() );
			return;
		}

		// Only add to stats once...
		if (this.context.GetGameCore().aDt.Bkd.AddedToStats > 0)
		{
			// A right result after a recorded win (flag 2) resets the flag to 0 without recording;
			// any other repeat is only logged.
			if ( ( this.context.GetGameCore().aDt.Bkd.AddedToStats == 2 ) && ( right ) )
			{
				this.context.GetGameCore().aDt.Bkd.AddedToStats = 0;
			}
			else
			{
				Log.e ( StringTable.anx() + win.ToString() + StringTable.Text31() + right.ToString() + StringTable.Text28() );
			}
			return;
		}

		if (win)
			this.context.GetStats().d();
		if (right)
			this.context.GetStats().D();

		bool add = false;
		// A right result sets the flag to 1 but is recorded only once Bkd.NumPlays reaches 8; a
		// win is always recorded and sets the flag to 2.
		if (right)
		{
			// Only add right games as played if you have played at least
			// 8 games...
			if (this.HasReachedPlayLimit())
			{
				add = true;
			}

			this.context.GetGameCore().aDt.Bkd.AddedToStats = 1;
		}

		if (win)
		{
			add = true;
			this.context.GetGameCore().aDt.Bkd.AddedToStats = 2;
		}

		if ( !add )
			return;

		// The profile's NumPlays grows only for recorded games, while HasReachedPlayLimit reads
		// Bkd.NumPlays.
		this.context.GetUserProfile(false).F().GameOptions.NumPlays++;

		var date = GameDate.f();
		this.context.GetScoreTracker().a (true);
		this.statsFile.AppendRecord ( date, win, sec );

	}


	private StatsFile statsFile;



	public void Commit ()
	{
		statsFile.Flush();
	}


public bool HasReachedPlayLimit()
{
	if (this.context.GetGameCore().aDt.Bkd.NumPlays >= 8)
		return true;

	return false;
}


/** *
 * Delete statistics file
 * @param <none>
 * @return void
 * /**/
public void DeleteSaved ()
{
	statsFile.DeleteFile();
}


/** *
 * Rewrite statistics file without the games of this player
 * @param void
 * @return void
 * /**/
public void RotateFiles ()
{
	statsFile.ReplaceFile();
}


/// <summary>
/// Returns 0 when no earliest date is found; otherwise the days list gets one empty slot per
/// counted day before ReadRecords fills it.
/// </summary>
public int LoadStats ()
{
	days.Clear();

	GameDate date;
	int count = statsFile.FindEarliestDate ( out date );
	if ( count <= 0 )
		return count;

	for ( int i = 0; i < count; i ++ )
	{
		days.Add ( new DayTally()
		{ Count = 0,
		  Wins = 0,
		  TotalTime = 0 } );
	}

	return statsFile.ReadRecords ( days );
}


internal void GetTotals ( int player, int lastDay, out int games, out int wins )
{
	games = 0;  wins = 0;

	// The player index is range-checked against the core's adL; the sums come from the single days
	// list.
	if ( player < 0 || player >= this.context.GetGameCore().adL )
		return;

	if ( days == null )
		return;

	int count;
	// A negative lastDay sums every slot; otherwise lastDay + 1 slots are summed, capped at
	// days.Count, so lastDay 6 with 4 slots sums all 4.
	if ( lastDay < 0 )
		count = days.Count;
	else
	{
		count = lastDay +1;
		if ( count > days.Count )
			count = days.Count;
	}


	int totalGames = 0, totalWins = 0;
	for ( int w = 0; w < count; w ++ )
	{
		totalGames += days[w].Count;
		totalWins += days[w].Wins;
	}

	games = totalGames;
	wins = totalWins;
}



internal void GetEntry ( int player, int day, out int games, out int wins, out int time )
{
	games = 0;  wins = 0;  time = 0;

	if ( player < 0 || player >= this.context.GetGameCore().adL )
		return;

	if ( days == null )
		return;

	// An out-of-range day leaves all three outputs at 0.
	if ( day < 0  ||  day >= days.Count )
		return;

	games = days[day].Count;
	wins = days[day].Wins;
	time = days[day].TotalTime;
}


public void Reset ()
{
	statsFile.Close();
	days.Clear();
}

/// <summary>
/// Short-named forwarders; this Reset overload calls ApplyResult, not the parameterless Reset.
/// </summary>
public void Reset ( bool win, bool right, int sec ) { ApplyResult ( win, right, sec ); }
public bool HasProgress () { return HasReachedPlayLimit (); }
public void A () { Commit (); }
public int C () { return LoadStats (); }
public void b () { RotateFiles (); }
public void B () { DeleteSaved (); }
internal void A ( int player, int lastDay, out int games, out int wins ) { GetTotals ( player, lastDay, out games, out wins ); }
internal void A ( int player, int day, out int games, out int wins, out int time ) { GetEntry ( player, day, out games, out wins, out time ); }



public bool SaveStats ()
{
	if(!this.context.HasActiveGame ())
	{
		Log.h ( null );
		return false;
	}

	HistoryFile history = new HistoryFile ( context );
	List<HistoryFile.HistoryRecord> records = history.ReadAllRecords();
	history.Close();

	// No history records means there is nothing to import, which counts as success.
	if ( records == null )
		return true;

	if ( !statsFile.ImportRecords ( records ) )
	{
		records.Clear();
		GC.Collect();
		return false;
	}

	// The history file is archived only after a successful import, so after a failure it stays in
	// place for the next call.
	history.ArchiveFile();
	records.Clear();

	GC.Collect();
	return true;
}


}  // end class StatsRecorder

  }  // namespace
