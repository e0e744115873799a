using System.Collections.Generic;
using System.Text;
using App.Toolkit;
using App.Screens2;

namespace App.Screens
{
	/// <summary>
	/// The help dialog of the menus: the reader page with one line per help item, an action and
	/// the input that does it, in the order the menus' builder gives them.
	/// </summary>
	public class HelpDialog : ReaderScreen
	{
		/// <summary>
		/// One line of the help dialog: what is done, and how.
		/// </summary>
		public class HelpItem
		{
			public TextSetting Label;
			public TextSetting Text;

			public HelpItem(TextSetting label, TextSetting text)
			{
				Label = label;
				Text = text;
			}

			public HelpItem(TextSetting label, string text) : this(label, new TextSetting(text))
			{
			}

			public string GetLine()
			{
				string label = Label != null ? Label.Value() : null;
				string text = Text != null ? Text.Value() : null;
				if (string.IsNullOrEmpty(text))
					return label;
				return label + Resources.StringTable.Text72() + text;
			}
		}

		/// <summary>
		/// A heading line: the phrase of the key, with no input after it.
		/// </summary>
		public static HelpItem CreateItem(string key)
		{
			return new HelpItem(LanguageManager.GetPhraseAlias(key), (TextSetting)null);
		}

		public static HelpItem StandardItem1() { return CreateItem(nameof(StandardItem1)); }
		public static HelpItem StandardItem2() { return CreateItem(nameof(StandardItem2)); }
		public static HelpItem StandardItem3() { return CreateItem(nameof(StandardItem3)); }
		public static HelpItem StandardItem4() { return CreateItem(nameof(StandardItem4)); }
		public static HelpItem DesktopItem() { return CreateItem(nameof(DesktopItem)); }
		public static HelpItem FinalItem() { return CreateItem(nameof(FinalItem)); }

		private MenuIds menus;

		public HelpDialog(ScreenContext context, MenuIds menus) : base(context)
		{
			this.menus = menus;
		}

		/// <summary>
		/// Fills the body with the help lines each time the dialog shows.
		/// </summary>
		public override void A(object value)
		{
			if (BodyPanel == null)
				return;
			StringBuilder lines = new StringBuilder();
			foreach (HelpItem item in menus.GetHelpItems())
			{
				if (item == null)
					continue;
				if (lines.Length > 0)
					lines.Append('\n');
				lines.Append(item.GetLine());
			}
			BodyPanel.SetText(lines.ToString());
		}

		/// <summary>
		/// The help button shows the mouse help; the back and close buttons leave the dialog.
		/// </summary>
		public override bool A(Widget box, Widget.PendingRequest request)
		{
			if ((object)box == (object)HelpButton)
			{
				menus.ShowMouseHelp();
				return true;
			}
			if ((object)box == (object)CloseButton || (object)box == (object)BackButton)
			{
				Hide();
				return true;
			}
			return false;
		}
	}
}
