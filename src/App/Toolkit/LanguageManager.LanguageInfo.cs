/*
 * Holds one listed language's name, code and author; LanguageManager takes the name from the file
 * name and the other two from the file's header. Each setter stores a non-empty value. On null or
 * empty input it logs a null-argument report, nulls the field and returns false.
 */
using Resources;

namespace App.Toolkit
{
	public static partial class LanguageManager
	{
		internal class LanguageInfo
		{
			private string name;
			// ID of THIS LANGUAGE
			private string code;
			private string author;

			internal LanguageInfo() { }

			~LanguageInfo()
			{
				this.Clear();
			}

			internal string GetName()
			{
				return name;
			}
			internal string GetCode()
			{
				return code;
			}
			internal string GetAuthor()
			{
				return author;
			}

			/// <summary>
			/// A rejected value also erases any earlier value, so a failed set never leaves the
			/// previous text in place.
			/// </summary>
			internal bool SetName(string value)
			{
				if (string.IsNullOrEmpty(value))
				{
					global::Core.Log.Report(global::Core.Log.LogMessageKind.NullArgument);
					name = null;
					return false;
				}
				name = value;
				return true;
			}

			internal bool SetCode(string value)
			{
				if (string.IsNullOrEmpty(value))
				{
					global::Core.Log.Report(global::Core.Log.LogMessageKind.NullArgument);
					code = null;
					return false;
				}
				code = value;
				return true;
			}

			internal bool SetAuthor(string value)
			{
				if (string.IsNullOrEmpty(value))
				{
					global::Core.Log.Report(global::Core.Log.LogMessageKind.NullArgument);
					author = null;
					return false;
				}
				author = value;
				return true;
			}


			private void Clear()
			{
				name = null;
				code = null;
				author = null;
			}
		}
	}
}
