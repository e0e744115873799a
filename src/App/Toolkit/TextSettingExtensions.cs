/*
 * Null-tolerant helpers over TextSetting.Text: each returns a fixed answer for a null setting and
 * otherwise either reads the length or passes Text to a StringUtil helper.
 */
using App.Toolkit;

namespace App.Toolkit
{
	public static class TextSettingExtensions
	{
		public static string TextOrNull(this TextSetting setting)
		{
			if (setting == null)
			{
				return null;
			}
			return setting.Text;
		}
		/// <summary>
		/// Returns zero for a null setting or null text, and the string length otherwise.
		/// </summary>
		public static int GetLength(this TextSetting setting)
		{
			if (setting == null)
			{
				return 0;
			}
			if (setting.Text == null)
			{
				return 0;
			}
			return setting.Text.Length;
		}
		/// <summary>
		/// A null setting counts as blank, while HasContent answers false for it, so the two
		/// methods agree on null.
		/// </summary>
		public static bool IsBlank(this TextSetting setting)
		{
			if (setting == null)
			{
				return true;
			}
			return StringUtil.A(setting.Text);
		}
		public static bool HasContent(this TextSetting setting)
		{
			if (setting == null)
			{
				return false;
			}
			return StringUtil.a(setting.Text);
		}
		/// <summary>
		/// Both settings must be non-null. SameAs and EqualsText use StringUtil.A, and the two
		/// Matches methods use StringUtil.a.
		/// </summary>
		public static bool SameAs(this TextSetting setting, TextSetting other)
		{
			if (setting == null)
			{
				return false;
			}
			if (other == null)
			{
				return false;
			}
			return StringUtil.A(setting.Text, other.Text);
		}
		public static bool EqualsText(this TextSetting setting, string text)
		{
			if (setting == null)
			{
				return false;
			}
			return StringUtil.A(setting.Text, text);
		}
		public static bool MatchesText(this TextSetting setting, string text)
		{
			if (setting == null)
			{
				return false;
			}
			return StringUtil.a(setting.Text, text);
		}
		public static bool MatchesValue(this TextSetting setting, TextSetting other)
		{
			if (setting == null)
			{
				return false;
			}
			if (other == null)
			{
				return false;
			}
			return StringUtil.a(setting.Text, other.Text);
		}
		/// <summary>
		/// A null setting, or a null other in CompareValue, yields 0 without calling StringUtil.b.
		/// </summary>
		public static int CompareText(this TextSetting setting, string text)
		{
			if (setting == null)
			{
				return 0;
			}
			return StringUtil.b(setting.Text, text);
		}
		public static int CompareValue(this TextSetting setting, TextSetting other)
		{
			if (setting == null)
			{
				return 0;
			}
			if (other == null)
			{
				return 0;
			}
			return StringUtil.b(setting.Text, other.Text);
		}
	}
}
