/*
 * Keeps a binary file of finished games: a 16-byte header that carries 4.3f, followed by 80-byte
 * records. Each record holds a date, a 0/1 result, a duration and a fixed-width player name. The
 * reading methods get the path from GetFilePath and open their own StorageFile. They check the
 * header with ReadHeader, walk the records with ReadRecord until the stream ends, and close the
 * file before returning. Records are matched to the current player by the wrapped name from
 * GetPlayerName. ReplaceFile and ArchiveFile both move the live file to a backup name.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.IO;

using App.Sessions;
using App.Toolkit;
using Core;
using Resources;

namespace App.Screens2 {
internal class HistoryFile
{
    public const string HistoryFileTag = "sta";

	private const int NameLength = 68;
	/// <summary>
	/// 80 is the packed HistoryRecord layout: Year 4 bytes, the four sbyte fields 4, Duration 4 and
	/// the 68-byte name, so 4 + 4 + 4 + 68 = 80.
	/// </summary>
	private const int RecordSize = 80;


	private GameController game;

internal HistoryFile ( GameController context )
{
	game = context;
}



/// <summary>
/// Has an empty body, so calling it leaves the file untouched.
/// </summary>
internal void Flush ()
{
}


/// <summary>
/// Creates the stream file name.
/// </summary>
private string GetFilePath ( bool forWrite )
    {
        // Without the current game's Ko flag there is no path; the method logs and returns null
        // instead.
        if (!this.game.GetCurrentGame(false).Ko)
        {
            Log.e(StringTable.aNF());
            return null;
        }
        // forWrite is passed through to Kk.A along with the history name StringTable.aOI and true
        // as the last argument; StatsFile makes the same call with its own name and false.
        return this.game.GetCurrentGame(false).Kk.A(
                this.game.GetCurrentGame(false).B(),
                StringTable.aOI(),
                forWrite,
                true);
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

    // A file whose header fails ReadHeader is deleted, so the next AppendRecord finds no file and
    // starts a new one with a correct header.
    if (!this.ReadHeader(file).HasValue)
    {
        Log.e(StringTable.any());
        file.Close();
        StorageFile.DeleteFile(src, true);
        return false;
    }

	file.Close();
	return true;
}


private
	HistoryHeader? ReadHeader ( StorageFile file )
	{
		HistoryHeader header;
		header = new HistoryHeader();

        // 16 is the packed size of HistoryHeader: a 4-byte float plus 12 padding bytes.
        int? size = BinaryHelper.a(header);
        if (size != 16)
        {
            Log.e(StringTable.anZ() + size.ToString());
            return null;
        }

        // Only a failed read closes the file here; after a size or Threshold failure the caller
        // still holds an open file and closes it itself.
        if (!game.Host.BLW.A<HistoryHeader>(file, ref header))
        {
            Log.e(StringTable.anz());
            file.Close();
            return null;
        }

        // Threshold must match 4.3f, the value WriteHeader stores, so a header written with any
        // other value is rejected.
        if ( ! CursorTools.A ( header.Threshold, 4.3f ) )
        {
		    Log.e ( StringTable.aOA() + header.Threshold.ToString() );
            return null;
        }

        return header;
    }


private bool WriteHeader ( StorageFile file )
{
    // Only Threshold is set, so Padding stays null when the header is handed to BLW.A.
    HistoryHeader header = new HistoryHeader() { Threshold = 4.3f };
    if (!game.Host.BLW.A<HistoryHeader>(file, header))
        return false;
    return true;
}


[StructLayout ( LayoutKind.Sequential, Pack = 1 )]
private struct HistoryHeader
{
	public float Threshold;
	[MarshalAs ( UnmanagedType.ByValArray, SizeConst = 12 )]
	public byte[] Padding;
}




/// <summary>
/// Reads the next record from the stream.
/// </summary>
/// <returns> The record, or null on error or when no more are left in file. </returns>
/// <param name="file"> Stream file. </param>
/// <param name="end"> True if the end of the stream was reached. </param>
private HistoryRecord? ReadRecord ( StorageFile file, out bool end )
{
	// end is set true only here, before any read; every later null return leaves it false, which
	// lets callers tell a clean end of stream from a bad record.
	if ( file.IsEndOfStream() )  // End of records in stream...
	{
		end = true;
		return null;
	}
	end = false;

	HistoryRecord record = new HistoryRecord();
    int? size = BinaryHelper.a(record);
    if (size != RecordSize)
    {
        Log.e(StringTable.aOa() + size.ToString() + StringTable.ZM() + RecordSize.ToString()
               + StringTable.Text34());
        return null;
    }

	// As in ReadHeader, a failed read closes the file, while a size or IsValid failure leaves it
	// open.
	if ( !game.Host.BLW.A <HistoryRecord> ( file, ref record ) )
	{
		Log.e ( StringTable.aOB() );
		file.Close();
		return null;
	}

    if (!record.IsValid())
	{
		Log.e ( StringTable.aOb() );
		return null;
	}

	return record;
}



private
bool WriteRecord ( StorageFile file, [In][TrackedAttribute] ref HistoryRecord line )
{
    // Validation runs on a copy; an invalid record is logged, never written, and false is
    // returned.
    HistoryRecord check = line;
    if (!check.IsValid())
    {
        Log.e(StringTable.aOC());
        return false;
    }

    if (!game.Host.BLW.A<HistoryRecord>(file, line))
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
	// Duration is the profile's GameTimeDeciSecs divided by ten with integer division, so 47
	// deciseconds are stored as 4; Result is 1 for a win, else 0.
	HistoryRecord record = new HistoryRecord()
	  {
		Year = date.Year,
		Month = date.Month,
		Day = date.Day,
		Result = (sbyte)( win ? 1 : 0 ),
		Duration =  game.GetUserProfile(false).F().GameTimeDeciSecs / 10
	  };
    // The stored name is the wrapped form from GetPlayerName, the same string that ReplaceFile,
    // ReadRecords and FindEarliestDate match against.
    record.SetName ( this.GetPlayerName() );

    // The size is checked before any file is opened, so a layout mismatch never creates an empty
    // file.
    int? size = BinaryHelper.a(record);
    if (size != RecordSize)
    {
        Log.e(StringTable.aOa() + size.ToString() + StringTable.ZM() + RecordSize.ToString()
               + StringTable.Text34());
        return false;
    }

	string fileName = this.GetFilePath ( true );
	if ( StringUtil.A ( fileName ) )
		return false;   // Cant write here ever.



	StorageFile file;
	file = new StorageFile();

	bool createFile = false;
	// TryLoadHeader runs first so that a file with a bad header is deleted; FileExists below then
	// fails and a new file with a fresh header is created instead of appending to it.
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

	// The header goes only into a newly created file; an existing file is appended to as it
	// stands.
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

	// The backup path is the live path plus StringTable.aOD; an existing backup is removed first
	// so the move has a free target.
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

	// fc_to reads the moved backup and fc_from is the new file at the original path; records flow
	// from fc_to into fc_from.
	StorageFile fc_to = new StorageFile();
	if ( !fc_to.OpenTextReader ( fileNameOld, true ) )
	{
		Log.e ( StringTable.vx() + fileNameOld + StringTable.Text174() );
		StorageFile.DeleteFile ( fileNameOld, true );
		return;
	}


	StorageFile fc_from = new StorageFile();
	if ( !fc_from.CreateStream ( fileName, false ) )
	{
		Log.e ( StringTable.vx() + fileName + StringTable.Text174() );
		fc_to.Close();
		StorageFile.DeleteFile ( fileNameOld, true );
		return;
	}


	// copied becomes true only when the whole backup has been read, either because the stream ends
	// right after a record or because ReadRecord reports end. Header failures and a failed
	// WriteRecord leave it false.
	bool copied = false;
	if ( !this.ReadHeader ( fc_to ).HasValue )
		Log.c ( (Log.LogEntry)null );
	else if ( !this.WriteHeader ( fc_from ) )
	{
		;
	}
	else   // read game per game, row per row...
	{
		bool more = true;
		while ( more )
		{
			bool end;
			HistoryRecord? record = this.ReadRecord ( fc_to, out end );
			if ( record == null )
			{
				Log.e ( StringTable.Text160() );
				copied = end;
				break;
			}

			HistoryRecord line = record.Value;
			// Records that the StringUtil.A check matches to the current player's name are
			// dropped; every other record is written to the new file.
			if ( !StringUtil.A ( line.GetName(), this.GetPlayerName() ) )
			{
				if ( !this.WriteRecord ( fc_from, ref line ) )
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
	// After an incomplete copy the partial new file is deleted and the backup is moved back, so
	// the original records survive; after a full copy the backup is deleted.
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
internal int ReadRecords ( List<StatsRecorder.DayTally> days )
{
	// days must already hold one empty DayTally per slot, as LoadStats prepares it; this player's
	// records are added into those slots and days.Count - 1 is returned, or 0 on any failure.
	string fileName = this.GetFilePath ( false );  // get client statistics games
	if ( StringUtil.A(fileName) )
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

	string player = this.GetPlayerName();
	while ( !file.IsEndOfStream() )
	{
		bool end;
		HistoryRecord? record = this.ReadRecord ( file, out end );
		if ( record == null )
		{
			if ( end )
				Log.c ( (Log.LogEntry)null );
			file.Close();
			return 0;
		}


		if ( StringUtil.A ( record.Value.GetName(), player ) )
		{
			// Slot 0 takes records dated GameDate.f(); slot k takes records dated at the value
			// reached after k calls to E(). With 3 slots the loop tries at most two steps, for
			// slots 1 and 2, and setting i to days.Count stops it at the first match.
			int go = -1;
			GameDate day = GameDate.f();
			if ( record.Value.Year == day.Year
			     && record.Value.Month == day.Month
			     && record.Value.Day == day.Day )
			{
				go = 0;
			}
			else
			if ( days.Count > 0 )
			{
				for ( int i = 0; i < days.Count - 1; i ++ )
				{
					day = day.E();
					if ( record.Value.Year == day.Year
					     && record.Value.Month == day.Month
					     && record.Value.Day == day.Day )
					{
						go = i +1;
						i = days.Count;
					}
				}
			}

			// A record of this player that matches no slot is logged and left out of the tallies.
			if ( go >= 0 )
				days[go].Add
					( record.Value.Result == 1,
				  	record.Value.Duration );
			else
				Log.e ( StringTable.aOe() );
		}
	}

	file.Close();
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
    // date is set before any check so it holds a value even when 0 is returned.
    date = GameDate.f();
	string fileName = this.GetFilePath ( false );  // get client statistics games
	if ( StringUtil.A(fileName) )
		return 0;

	if ( !StorageFile.FileExists ( fileName, false ) )
		return 0;

	StorageFile file = new StorageFile();
	if ( !file.OpenTextReader ( fileName, true ) )
		return 0;

	HistoryHeader? header = this.ReadHeader ( file );
	if ( ! header.HasValue )
	{
		file.Close();
		return 0;
	}

	// min_da starts at GameDate.f() and is replaced only by a record of this player that is
	// earlier by Year, then Month, then Day; a later date never moves it.
	GameDate min_da = GameDate.f();
	bool found = false;

	while ( !file.IsEndOfStream() )
	{
		bool end;
		HistoryRecord? record = this.ReadRecord ( file, out end );
		if ( record == null )
		{
			Log.c ( (Log.LogEntry)null );
			file.Close();
			return 0;
		}

		if ( StringUtil.A ( record.Value.GetName(), this.GetPlayerName() ) )
		{
			if ( record.Value.Year < min_da.Year
			     || ( record.Value.Year == min_da.Year
			         && ( record.Value.Month < min_da.Month
			             || ( record.Value.Month == min_da.Month
			                 && record.Value.Day < min_da.Day ) )
			         )
			   )
			{
				min_da.Year = record.Value.Year;
				min_da.Month = record.Value.Month;
				min_da.Day = record.Value.Day;
			}

            // found is set by every record of this player, even one that did not lower min_da.
            found = true;
        }
	}

	file.Close();

    if ( !found )
        return 0;

	GameDate day = GameDate.f();
	if ( min_da.Year == day.Year
		&& min_da.Month == day.Month
		&& min_da.Day == day.Day )
	{
		return 1;
	}

	// nf counts slots from GameDate.f() to min_da inclusive: a match after two E() steps returns
	// 3, which LoadStats uses as the number of DayTally slots.
	int nf = 1;
	do
	{
		day = day.E();
		nf ++;
		if ( day.Day == min_da.Day
		     && day.Month == min_da.Month
		     && day.Year == min_da.Year )
		{
			break;
		}
	}
	while ( nf < 50000 );

	// If min_da is not reached within 50000 steps, the method logs both dates and returns 0.
	if ( nf >= 50000 )
	{
		Log.e ( StringTable.aOF()
		       + GameDate.f().ToString()
		       + StringTable.aOf()
		       + min_da.ToString()
		       + StringTable.aOG() );
		return 0;
	}

	date = min_da;
	return nf;
}


private string GetPlayerName ()
{
	string name = game.GetGameCore().O ( game.GetGameCore().aDT );
	if (StringUtil.A(name))
	{
		Log.e(StringTable.aOi());
		return StringTable.aOJ();
	}

	// A missing name is logged and replaced by StringTable.aOJ; otherwise the name is wrapped
	// between two copies of StringTable.gr().
	return StringTable.gr() + name + StringTable.gr();
}



/** *
 * Read all statistic game lines from stats file...
 * @param void
 * @return List of all stats in the file,
 *         null if no stats found.
 * /**/
internal List<HistoryRecord> ReadAllRecords ()
{
	// Returns the records of every player; one bad record discards the whole list and returns
	// null, as does a file with a header but no records.
	string fileName = this.GetFilePath ( false );  // get client statistics games
	if ( StringUtil.A(fileName) )
		return null;

	if ( !StorageFile.FileExists ( fileName, false ) )
		return null;

	StorageFile file = new StorageFile();
	if ( !file.OpenTextReader ( fileName, true ) )
		return null;

	HistoryHeader? header = this.ReadHeader ( file );
	if ( ! header.HasValue )
	{
		file.Close();
		return null;
	}

	List<HistoryRecord> records = new List<HistoryRecord>();
	while ( !file.IsEndOfStream() )
	{
		bool end;
		HistoryRecord? record = this.ReadRecord ( file, out end );
		if ( record == null )
		{
			Log.c ( (Log.LogEntry)null );
			file.Close();
			return null;
		}

		records.Add ( record.Value );
	}

	file.Close();

	if ( records.Count == 0 )
		return null;

	return records;   // Not ordered by player...
}



/** *
 * Move stats file to a backup name, replacing an older backup.
 * @param <none>
 * @return void
 * /**/
internal void ArchiveFile ()
{
	string streamP = this.GetFilePath ( false );
	// The backup suffix is StringTable.aOj, not ReplaceFile's aOD; an older backup is deleted
	// before the move, and afterwards ReadAllRecords finds no file and returns null.
	string streamQ = streamP + StringTable.aOj();
	if ( StorageFile.FileExists ( streamQ, false ) )
		StorageFile.DeleteFile ( streamQ, true );

	StorageFile.MoveFile ( streamP, streamQ );
}




/// <summary>
/// Has an empty body, so it releases nothing.
/// </summary>
internal void Close ()
{
}





[StructLayout ( LayoutKind.Sequential, Pack = 1 )]
internal struct HistoryRecord
{
	public int Year;
	public sbyte Month;
	public sbyte Day;
	public sbyte Result;
	public sbyte Reserved;
	public int Duration;         // elapsed time...
	[MarshalAs ( UnmanagedType.ByValArray, SizeConst = NameLength )]
	public byte[] NameBytes;

	public string GetName ()
	{
		return BinaryHelper.B ( this.NameBytes );
	}

	public void SetName ( string value )
	{
		this.NameBytes = BinaryHelper.A ( value, NameLength, true );
	}


	public bool IsValid ()
	{
		// A record is valid only when its date passes A(0, false), Result is 0 or 1, Duration is
		// not negative, and the name passes StringUtil.A and is at most NameLength (68) characters
		// long.
		GameDate date = new GameDate ( this.Year, this.Month, this.Day );

		if ( !date.A ( 0, false ) )
			return false;

		if (
			this.Result < 0  ||  this.Result > 1
			||   this.Duration  < 0 )
			return false;

		string name = this.GetName();
		if ( StringUtil.A(name)  ||  name.Length > NameLength )
			return false;

		return true;
	}
}

}  // end class HistoryFile

}  // namespace
