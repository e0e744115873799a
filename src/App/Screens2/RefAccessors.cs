/*
 * Extension methods that return a ref to each field of ScoreCache.ScoreEntry, so callers can read
 * and write that field in place.
 */
using App.Sessions;

namespace App.Screens2
{
	public static class RefAccessors
	{
		/// <summary>
		/// The compiler accepts returning a field ref from a by-value parameter only for a
		/// reference type, so each write changes the shared entry.
		/// </summary>
		public static ref int RefLevelInt( this ScoreCache.ScoreEntry d ) { return ref d.Value1; }
		public static ref int RefCountInt( this ScoreCache.ScoreEntry d ) { return ref d.Value2; }
		public static ref uint RefFlagsUInt( this ScoreCache.ScoreEntry d ) { return ref d.Value3; }
		public static ref sbyte RefOffsetSByte( this ScoreCache.ScoreEntry d ) { return ref d.Flag1; }
		public static ref sbyte RefMarkSByte( this ScoreCache.ScoreEntry d ) { return ref d.Flag2; }
		public static ref sbyte RefIndexSByte( this ScoreCache.ScoreEntry d ) { return ref d.Flag3; }
		public static ref sbyte RefStepSByte( this ScoreCache.ScoreEntry d ) { return ref d.Flag4; }
	}
}
