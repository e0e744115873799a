/*
 * Holds one overlay folder path for LanguageManager; SetPath stores a non-empty path, and on null
 * or empty input logs, clears the path and returns false.
 */
namespace App.Toolkit
{
	public static partial class LanguageManager
	{
		internal class OverlayEntry
		{
			private string path;

			internal OverlayEntry() { }

			~OverlayEntry()
			{
				this.ClearPath();
			}

			internal string GetPath()
			{
				return path;
			}

			internal bool SetPath(string value)
			{
				if (string.IsNullOrEmpty(value))
				{
					global::Core.Log.Report(global::Core.Log.LogMessageKind.NullArgument);
					this.ClearPath();
					return false;
				}
				path = value;
				return true;
			}

			internal void ClearPath()
			{
				path = null;
			}
		}
	}
}
