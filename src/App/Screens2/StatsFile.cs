/*
 * Keeps the per-player statistics file: a 4-byte header that carries 7.5f, followed by 15-byte
 * records of a GameDate, a 0/1 result, a duration and an InputEvent tag built from the game core.
 * It follows the same path as HistoryFile (GetFilePath, a header check, then a record loop up to
 * the end of the stream), but it matches players by comparing tags instead of names. ImportRecords
 * converts HistoryFile.HistoryRecord entries into this format. StatsRecorder drives the appending,
 * rewriting, deleting and loading.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.IO;

using App.Sessions;
using App.Toolkit;
using Core;
using Resources;

namespace App.Screens2 {
internal class StatsFile
{
	public const string StatsFileTag = "stn";

	// This is the size of a line of game statistics...
	private const int RecordSize = 15;

	private GameController game;


internal StatsFile ( GameController context )
{
    game = context;
}



private string GetFilePath ( bool forWrite )
{
	// Without the current game's Ko flag the method logs and returns null instead of a path.
	if (!this.game.GetCurrentGame(false).Ko)
	{
		Log.e ( StringTable.aNF() );
		return null;
	}

    // Same Kk.A call as in HistoryFile, but with the name StringTable.anY and false as the last
    // argument.
    return this.game.GetCurrentGame(false).Kk.A (
			this.game.GetCurrentGame(false).B(),
			StringTable.anY(),
			forWrite,
			false );
}



[StructLayout ( LayoutKind.Sequential, Pack = 1 )]
private struct StatsHeader
{
	/// <summary>
	/// The header is this single float, so its packed size is 4.
	/// </summary>
	public float Threshold;
}


/// <summary>
/// Has an empty body; StatsRecorder.Commit reaches only this.
/// </summary>
internal void Flush ()
{
}



/** *
 * Check that all files exist, and has at least the correct header version.
 * @param <none>
 * @return bool          True | False, ok | error.
* /**/
internal bool TryLoadHeader ()
{
	string src = this.GetFilePath ( false );
	if ( StringUtil.A ( src ) )
		return false;

	if ( !StorageFile.FileExists ( src, false ) )
		return false;

	StorageFile file;
	file = new StorageFile();

	if ( !file.Open ( src, true ) )
		return false;

	// A file with a bad header is deleted here, so AppendRecord then creates a new one with a
	// fresh header.
	if ( !this.ReadHeader ( file ).HasValue )
	{
		Log.e ( StringTable.any() );
		file.Close();
		StorageFile.DeleteFile ( src, true );
		return false;
	}

	file.Close();
	return true;
}


private StatsHeader? ReadHeader ( StorageFile file )
{
	StatsHeader header;
	header = new StatsHeader();
	int? size = BinaryHelper.a ( header );
	if ( size != 4 )
	{
		Log.e ( StringTable.anZ() + size.ToString() );
		return null;
	}

	// Only a failed read closes the file here; after a size or Threshold failure the caller still
	// closes it.
	if ( !game.Host.BLW.A <StatsHeader> ( file, ref header ) )
	{
		Log.e ( StringTable.anz() );
		file.Close();
		return null;
	}

	// The header must carry 7.5f as written by WriteHeader, so a file with the history header
	// value 4.3f is rejected.
	if (!CursorTools.A(header.Threshold, 7.5f))
	{
		Log.e(StringTable.aOA() + header.Threshold.ToString());
		return null;
	}

	return header;
}

private bool WriteHeader ( StorageFile file )
{
	StatsHeader header = new StatsHeader() { Threshold = 7.5f };
	if ( !game.Host.BLW.A <StatsHeader> ( file, header ) )
		return false;
	return true;
}



[StructLayout ( LayoutKind.Sequential, Pack = 1 )]
private struct StatsRecord
{
	public GameDate Date;
	public sbyte Result;
	public int Duration;
	/// <summary>
	/// With Pack = 1, Result and Duration take 5 of the 15 bytes of RecordSize, which leaves 10
	/// bytes for Date and Tag together.
	/// </summary>
	public InputEvent Tag;

	public bool IsValid()
	{ 
		// A record is valid only when Date passes A(0, false), Result is 0 or 1, Duration is not
		// negative and the Tag, cast to uint, passes InputEvent.A.
		if ( Date.A ( 0, false ) == false )
			return false;

    	if ( this.Result    <  0    ||  this.Result >  1
    	||   this.Duration  <  0
    	||   InputEvent.A ( (uint)this.Tag, false ) == false )
			return false;

		return true;
	}
}


private
StatsRecord? ReadRecord ( StorageFile file, out bool end )
{
	if ( file.IsEndOfStream() )  // End of records in stream...
	{
		// end is true only here, before any read; a bad record returns null with end false.
		end = true; 
		return null;
	}

	end = false;

	StatsRecord record = new StatsRecord();
	int? size = BinaryHelper.a ( record );
	if ( size != RecordSize )
	{
		Log.e ( StringTable.aOa() + size.ToString() + StringTable.ZM() + RecordSize.ToString()
		       + StringTable.Text34() );
		return null;
	}

	if ( !game.Host.BLW.A <StatsRecord> ( file, ref record ) )
	{
		Log.e ( StringTable.aOB() );
		file.Close();
		return null;
	}

	if ( record.IsValid() == false )
	{
		Log.e ( StringTable.aOb() );
		return null;
	}

	return record;
}



private bool WriteRecord ( StorageFile file, [In][TrackedAttribute] ref StatsRecord line )
{
	// Validation runs on a copy; an invalid record is logged and not written.
	StatsRecord check = line;
	if ( check.IsValid() == false )
	{
		Log.e ( StringTable.aOC() );
		return false;
	}

	if ( !game.Host.BLW.A <StatsRecord> ( file, line ) )
		return false;

	return true;
}



/** *
 * write game stat data...
 * @param 1 game (GameDate date)
 * @param 2 win
* /**/
internal bool AppendRecord ( GameDate date, bool win, int sec )
{
	// Duration is the profile's deciseconds converted to seconds, not taken from sec. For example,
	// 125 deciseconds are stored as 12.
	StatsRecord record = new StatsRecord()
	  { Date = date,
	    Result = (sbyte)( win ? 1 : 0 ),
	    Duration = game.GetUserProfile(false).F().GameTimeDeciSecs / 10,
	    Tag = this.GetPlayerTag() };

	// The size is checked before the file is opened, so a layout mismatch never creates an empty
	// stats file.
	int? size = BinaryHelper.a ( record );
	if ( size != RecordSize )
	{
		Log.e ( StringTable.aOa() + size.ToString() + StringTable.ZM() + RecordSize.ToString()
		       + StringTable.Text34() );
		return false;
	}


	string fileName = this.GetFilePath ( true );
	if ( StringUtil.A ( fileName ) )
		return false;   // Cant write here ever.


	StorageFile file;
	file = new StorageFile();

	bool createFile = false;
	// Runs first so that a file with a bad header is deleted and recreated below rather than
	// appended to.
	this.TryLoadHeader();

	if ( StorageFile.FileExists ( fileName, false ) )
	{
		file.OpenAppend ( fileName );
	}
	else
	{
		file.CreateStream ( fileName, false );
		createFile = true;
	}

	if ( !file.HasStream() )
	{
		Log.e ( StringTable.aOc() );
		return false;
	}

	// The header is written only into a new file.
	if ( createFile )
	{
		if ( !this.WriteHeader ( file ) )
		{
			file.Close();
			return false;
		}
	}

	if ( !this.WriteRecord ( file, ref record ) )
	{
		file.Close();
		return false;
	}


	file.Close();
	return true;
}


/** *
 * Delete statistics file.
 * @param void
 * @return void
 * /**/
internal void DeleteFile ()
{
	string fileName = this.GetFilePath ( false );            // statistic...

	if ( StringUtil.A ( fileName ) )
		return;

	if ( StorageFile.FileExists ( fileName, false ) )
		StorageFile.DeleteFile ( fileName, true );
}


/** *
 * Rewrite statistics file, leaving out the games of this player
* /**/
internal void ReplaceFile ()
{
	string fileName = this.GetFilePath ( false );            // statistic...
	if ( StringUtil.A ( fileName ) )
		return;

	if ( !StorageFile.FileExists ( fileName, false ) )  return;

	// The live file is moved to its path plus StringTable.aOD after any older backup is removed.
	string fileNameOld = fileName + StringTable.aOD();
	if ( StorageFile.FileExists ( fileNameOld, false ) )
	{
		// Delete old copy, before moving!!!
		StorageFile.DeleteFile ( fileNameOld, true );
	}

	if ( !StorageFile.MoveFile ( fileName, fileNameOld ) )
	{
		Log.e ( StringTable.aOd() + fileName + StringTable.aOE() + fileNameOld + StringTable.Text174() );
		return;
	}


	StorageFile fc_to = new StorageFile();
	if ( !fc_to.OpenTextReader ( fileNameOld, true ) )
	{
		Log.e ( StringTable.vx() + fileNameOld + StringTable.Text174() );
		// If the backup cannot be opened for reading it is moved back, so the file is not lost.
		StorageFile.MoveFile ( fileNameOld, fileName );
		return;
	}


	StorageFile fc_from = new StorageFile();
	if ( !fc_from.CreateStream ( fileName, false ) )
	{
		Log.e ( StringTable.vx() + fileName + StringTable.Text174() );
		fc_to.Close();
		// If the new file cannot be created, any partial file is removed and the backup restored.
		if ( StorageFile.FileExists ( fileName, false ) )
			StorageFile.DeleteFile ( fileName, true );
		StorageFile.MoveFile ( fileNameOld, fileName );
		return;
	}


	bool copied = false;
	if ( !this.ReadHeader ( fc_to ).HasValue )
		Log.c ( (Log.LogEntry)null );
	else if ( !this.WriteHeader ( fc_from ) )
	{
		// A failed header write restores the backup at once instead of falling through to the
		// shared cleanup.
		fc_from.Close();
		fc_to.Close();
		StorageFile.DeleteFile ( fileName, true );
		StorageFile.MoveFile ( fileNameOld, fileName );
		return;
	}
	else   // read game per game, row per row...
	{
		// The tag is read once, before the loop, and compared with each record.
		InputEvent tag = this.GetPlayerTag();
		bool more = true;
		while ( more )
		{
			bool end;
			StatsRecord? record = this.ReadRecord ( fc_to, out end );
			if ( record == null )
			{
				Log.e ( StringTable.Text160() );
				copied = end;
				break;
			}


			StatsRecord line = record.Value;
			// The && short-circuits, so records carrying this player's tag are skipped without a
			// write; any other record is written, and a failed write ends the loop with copied
			// still false.
			if ( line.Tag != tag
			      &&
			      !this.WriteRecord ( fc_from, ref line ) )
			{
				break;
			}


			if ( fc_to.IsEndOfStream() )
			{
				more = false;
				copied = true;
			}
		}
	}

	fc_from.Close();
	fc_to.Close();
	// An incomplete copy is undone by deleting the new file and restoring the backup; a complete
	// one deletes the backup.
	if ( !copied )
	{
		// Copy incomplete: put the original file back.
		StorageFile.DeleteFile ( fileName, true );
		StorageFile.MoveFile ( fileNameOld, fileName );
		return;
	}
	StorageFile.DeleteFile ( fileNameOld, true );
}



/** *
 * Read all statistic game lines from stats file...
 * @param output array to save stats in.
 * @return
 *   0    File not found or error...
 *   >0
 * /**/
public int ReadRecords ( List<StatsRecorder.DayTally> days )
{
	// Fills caller-sized days slots the same way HistoryFile.ReadRecords does, but matches by tag
	// and compares dates with GameDate equality.
	string fileName = this.GetFilePath ( false );  // get client statistics games
	if ( StringUtil.A ( fileName ) )
		return 0;

	if ( !StorageFile.FileExists ( fileName, false ) )
		return 0;

	StorageFile file = new StorageFile();
	if ( !file.OpenTextReader ( fileName, true ) )
		return 0;

	if ( !this.ReadHeader ( file ).HasValue )
	{
		file.Close();
		return 0;
	}


    var tag = this.GetPlayerTag();
	while ( !file.IsEndOfStream() )
	{
		bool end;
		StatsRecord? record = this.ReadRecord ( file, out end );
		if ( record == null )
		{
			if ( end )
				Log.c ( (Log.LogEntry)null );
			file.Close();
			return 0;
		}

		if ( record.Value.Tag == tag )
		{
			int go= -1;
			GameDate day = GameDate.f();
			if ( record.Value.Date == day )
			{
				go = 0;
			}
			else
			if ( days.Count > 0 )
			{
				for ( int i = 0; i < days.Count - 1; i ++ )
				{
					// With 4 slots, dates reached after 1, 2 and 3 E() steps from GameDate.f() map
					// to slots 1, 2 and 3; setting i to days.Count stops the search after a match.
					day = day.E();
					if ( record.Value.Date == day )
					{
						go = i +1;
						i = days.Count;
					}
				}
			}

                if ( go >= 0 )
                    days[go].Add ( record.Value.Result == 1, record.Value.Duration );
                else
                    Log.e ( StringTable.aOe() );
		}
	}

	file.Close();
	// On success this is days.Count - 1, so a single slot also returns 0.
	return days.Count -1;
}


/** *
 * Get oldest game date of this player in the stats stream...
 * @param output                date of oldest game.
 * @return
 *    0      File not found or error...
 *    >0     Number of days up to today.
* /**/
internal int FindEarliestDate ( out GameDate date )
{
	date = GameDate.f();
	string fileName = this.GetFilePath ( false );  // get client statistics games
	if ( StringUtil.A ( fileName ) )
		return 0;

	if ( !StorageFile.FileExists ( fileName, false ) )
		return 0;

	StorageFile file = new StorageFile();
	if ( !file.OpenTextReader ( fileName, true ) )
		return 0;

	StatsHeader? header = this.ReadHeader ( file );
	if ( !header.HasValue )
	{
		file.Close();
		return 0;
	}

	InputEvent tag = this.GetPlayerTag();
	GameDate minDate = GameDate.f();
	bool found = false;

	while ( !file.IsEndOfStream() )
	{
		bool end;
		StatsRecord? record = this.ReadRecord ( file, out end );
		if ( record == null )
		{
			Log.c ( (Log.LogEntry)null );
			file.Close();
			return 0;
		}

		if ( record.Value.Tag == tag )
		{
			// minDate only moves to an earlier date, so records dated after GameDate.f() leave it
			// where it is.
			if ( record.Value.Date < minDate )
				minDate = record.Value.Date;

			found = true;
		}
	}

	file.Close();

	if ( !found )
		return 0;

	GameDate day = GameDate.f();
	if ( minDate == day )
		return 1;

	// count is 1 for the start date and grows by one per E() step; reaching minDate after two
	// steps gives 3.
	int count = 1;
	do
	{
		day = day.E();
		count ++;
	}
	while ( day != minDate && count < 50000 );

	// If minDate is not reached within 50000 steps the dates are logged and 0 is returned.
	if ( count >= 50000 )
	{
		Log.e ( StringTable.aOF()
		       + GameDate.f().ToString()
		       + StringTable.aOf()
		       + minDate.ToString()
		       + StringTable.aOG() );
		return 0;
	}

	date = minDate;
	return count;
}


private InputEvent GetPlayerTag ()
{
	// The tag is built from the core's BM() value, the same value used to filter and tag records.
	return new InputEvent ( game.GetGameCore().BM() );
}


/** *
 * Write history records of known players to a new stats file.
 * @param records               history records to convert.
 * @return bool                 True | False, ok | error.
* /**/
internal bool ImportRecords ( List<HistoryFile.HistoryRecord> records )
{
	// A null or empty list is logged and returns false before any file is touched.
	if ( records == null || records.Count == 0 )
	{
		Log.B ( (Log.LogEntry)null );
		return false;
	}

	string fileName = this.GetFilePath ( true );
	if ( StringUtil.A ( fileName ) )
		return false;

	// An existing stats file is logged and deleted, so an import replaces the file instead of
	// merging into it.
	if ( StorageFile.FileExists ( fileName, false ) )
	{
		Log.e ( StringTable.aOg() + fileName + StringTable.aOH() );
		StorageFile.DeleteFile ( fileName, true );
	}

	StorageFile file = new StorageFile();
	if ( !file.CreateStream ( fileName, false ) )
		return false;

	if ( !this.WriteHeader ( file ) )
	{
		file.Close();
		StorageFile.DeleteFile ( fileName, true );
		return false;
	}

	foreach ( HistoryFile.HistoryRecord record in records )
	{
		string name = record.GetName();
		// Only names longer than two characters that start and end with '_' are converted; "_ab_"
		// is looked up as "ab".
		if ( name.Length > 2 && name[0] == '_' && name[name.Length - 1] == '_' )
		{
			name = name.Substring ( 1, name.Length - 2 );
			int index = game.GetGameCore().f ( name );
			// A record is written only when the core's f finds an index and the id from J passes
			// StringUtil.a; otherwise it is skipped without a log.
			if ( index >= 0 )
			{
				string id = game.GetGameCore().J ( index );
				if ( StringUtil.a ( id ) )
				{
					StatsRecord line = new StatsRecord()
					  { Date = new GameDate ( record.Year, record.Month, record.Day ),
					    Result = record.Result,
					    Duration = record.Duration,
					    Tag = new InputEvent ( id ) };
					// The result is not checked, so an invalid converted record is logged by
					// WriteRecord and the loop moves on.
					this.WriteRecord ( file, ref line );
				}
			}
		}
		else
		{
			Log.e ( StringTable.aOh() + name );
		}
	}

	file.Close();
	// Returns true once the header is written, even when no record was converted.
	return true;
}


internal void Close ()
{
}


} // end class StatsFile.





}  // namespace
