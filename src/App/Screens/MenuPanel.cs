using System.Collections.Generic;
using App.Toolkit;
using App.Screens;
using Core;

namespace App.Screens2
{
	/// <summary>
	/// The options menu of the menus controller: one entry per options tab, each with its title
	/// and description, and the handlers the tab's screen gives for asking to close, showing,
	/// resetting, hiding, applying and taking data. Its page is the menu panel layout: title,
	/// subtitle, description, confirm and cancel.
	/// </summary>
	public class MenuPanel : ResponsiveMenuScreen
	{
		/// <summary>
		/// A phrase key with the text used while the language has no phrase for it.
		/// </summary>
		public struct Caption
		{
			public string Key;
			public string Default;

			public Caption(string key, string defaultText)
			{
				Key = key;
				Default = defaultText;
			}

			public string GetText()
			{
				return LanguageManager.GetPhraseOrDefaultAlias(Key, Default, false)?.Value();
			}
		}

		public delegate void OpenHandler(bool request, out bool allowed);
		public delegate void CloseHandler();
		public delegate void SelectHandler();
		public delegate void CancelHandler();
		public delegate void UpdateHandler(bool closing);
		public delegate void DrawHandler(object data);

		public class Entry
		{
			public InputEvent Id;
			public Caption Title;
			public Caption Description;
			public OpenHandler BeforeClose;
			public CloseHandler Show;
			public SelectHandler Reset;
			public CancelHandler Hide;
			public UpdateHandler Apply;
			public DrawHandler Data;

			public InputEvent State { get { return Id; } set { Id = value; } }
			public Caption Subtitle { get { return Description; } set { Description = value; } }
			public OpenHandler OnOpen { get { return BeforeClose; } set { BeforeClose = value; } }
			public CloseHandler OnClose { get { return Show; } set { Show = value; } }
			public SelectHandler OnSelect { get { return Reset; } set { Reset = value; } }
			public CancelHandler OnCancel { get { return Hide; } set { Hide = value; } }
			public UpdateHandler OnUpdate { get { return Apply; } set { Apply = value; } }
			public DrawHandler OnDraw { get { return Data; } set { Data = value; } }
		}

		private List<Entry> entries = new List<Entry>();
		private int current = -1;
		private int selected = 0;

		public MenuPanel(ScreenContext context) : base(context)
		{
		}

		public List<Entry> GetEntries()
		{
			return entries;
		}

		public void Add(Entry entry)
		{
			if (entry == null)
			{
				Log.ReportNull(null);
				return;
			}
			entries.Add(entry);
		}

		public void AddEntry(Entry entry) { Add(entry); }

		public Entry GetCurrent()
		{
			return current >= 0 && current < entries.Count ? entries[current] : null;
		}

		/// <summary>
		/// Shows the menu page with the entry given as data selected: an InputEvent picks the
		/// entry with that id, an int its index.
		/// </summary>
		public override void A(object value)
		{
			if (value is InputEvent)
			{
				int index = entries.FindIndex(e => e.Id == (InputEvent)value);
				if (index >= 0)
					selected = index;
			}
			else if (value is int && (int)value >= 0 && (int)value < entries.Count)
			{
				selected = (int)value;
			}
			Refresh();
		}

		/// <summary>
		/// Writes the selected entry's title and description into the page.
		/// </summary>
		public void Refresh()
		{
			if (selected < 0 || selected >= entries.Count)
				return;
			Entry entry = entries[selected];
			if (TitleLabel != null)
				TitleLabel.SetText(entry.Title.GetText());
			if (DescriptionLabel != null)
				DescriptionLabel.SetText(entry.Description.GetText());
			if (current >= 0 && current < entries.Count && entries[current].Reset != null)
				entries[current].Reset();
		}

		/// <summary>
		/// Opens the selected entry's tab: its data handler gets the entry id, then its screen
		/// shows.
		/// </summary>
		public bool Open(int index)
		{
			if (index < 0 || index >= entries.Count)
				return false;
			Entry entry = entries[index];
			selected = index;
			current = index;
			if (entry.Data != null)
				entry.Data(entry.Id);
			if (entry.Show != null)
				entry.Show();
			return true;
		}

		/// <summary>
		/// Closes the open tab, and the options menu when it shows. The tab is asked first (with a
		/// message box when asked to); when it allows closing, its changes are applied if apply is
		/// set, then it hides.
		/// </summary>
		public bool Close(bool apply, bool showMessageBox)
		{
			Entry entry = GetCurrent();
			bool shown = xA != null && xA.GetCurrentScreen() == Id;
			if (entry == null)
			{
				Hide();
				return shown;
			}
			bool allowed = true;
			if (entry.BeforeClose != null)
				entry.BeforeClose(showMessageBox, out allowed);
			if (!allowed)
				return false;
			if (apply && entry.Apply != null)
				entry.Apply(true);
			if (entry.Hide != null)
				entry.Hide();
			current = -1;
			if (shown)
				Hide();
			return true;
		}

		public override bool A(Widget box, Widget.PendingRequest request)
		{
			if ((object)box == (object)ConfirmButton)
			{
				Open(selected);
				return true;
			}
			if ((object)box == (object)CancelButton)
			{
				Hide();
				return true;
			}
			if ((object)box == (object)HelpButton && entries.Count > 0)
			{
				selected = (selected + 1) % entries.Count;
				Refresh();
				return true;
			}
			return false;
		}
	}
}
