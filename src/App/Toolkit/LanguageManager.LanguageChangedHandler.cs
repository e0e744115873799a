/*
 * Declares the single-string callback that LanguageManager invokes after a language is committed
 * or switched.
 */
namespace App.Toolkit
{
	public static partial class LanguageManager
	{
		public delegate void LanguageChangedHandler(string text);
	}
}
