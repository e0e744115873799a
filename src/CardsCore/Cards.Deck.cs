namespace CardsCore
{
	public partial class Cards
	{
		/// <summary>
		/// One deck design of the catalogue: built in, or a user deck in its own folder.
		/// </summary>
		public class CardDeck
		{
			public string Name;
			public string ajS { get { return Name; } }
			/// <summary>The folder a user deck lies in; null for a deck of the built-in list.</summary>
			public string Folder;
			public bool IsBuiltIn;
			public bool IsEnabled;

			public CardDeck(string name, bool builtIn, string folder, bool enabled)
			{
				Name = name;
				IsBuiltIn = builtIn;
				Folder = folder;
				IsEnabled = enabled;
			}

			public bool IsExternal()
			{
				return !IsBuiltIn;
			}

			/// <summary>
			/// A deck that is not enabled (an add-on not unlocked) cannot be used.
			/// </summary>
			public bool IsLocked()
			{
				return !IsEnabled;
			}

			/// <summary>
			/// Only the built-in decks have names in the language files.
			/// </summary>
			public bool HasTranslation()
			{
				return IsBuiltIn;
			}

			/// <summary>
			/// A user deck's own folder, or the name of a built-in deck.
			/// </summary>
			public string GetFullPath()
			{
				if (IsBuiltIn || Folder == null)
					return Name;
				return Folder + Resources.StringTable.Text196() + Name;
			}

			/// <summary>
			/// The deck's definition file: in the list folder for a built-in deck, in its own folder
			/// for a user deck. With mustExist a missing file gives null.
			/// </summary>
			public string GetFilePath(string listPath, bool mustExist)
			{
				string folder = IsBuiltIn ? listPath : GetFullPath();
				if (App.Toolkit.StringUtil.IsEmpty(folder) || App.Toolkit.StringUtil.IsEmpty(Name))
					return null;
				string path = folder + Resources.StringTable.Text196() + Name + Resources.StringTable.Text187();
				if (mustExist && !App.Toolkit.StorageFile.FileExists(path, false))
					return null;
				return path;
			}

			/// <summary>
			/// A deck needs a name, and a user deck its folder; with validateFiles that folder must
			/// exist, and with strict its definition file too.
			/// </summary>
			public bool Validate(bool validateFiles, bool strict)
			{
				if (App.Toolkit.StringUtil.IsEmpty(Name))
					return false;
				if (IsBuiltIn)
					return true;
				if (App.Toolkit.StringUtil.IsEmpty(Folder))
					return false;
				if (validateFiles && !App.Toolkit.StorageFile.DirectoryExists(GetFullPath(), false))
					return false;
				if (strict && GetFilePath(null, true) == null)
					return false;
				return true;
			}

			public bool a()
			{
				return IsExternal();
			}

			public string b()
			{
				return GetFullPath();
			}
		}

		/// <summary>
		/// Orders decks by name.
		/// </summary>
		public class CardSorter : System.Collections.Generic.IComparer<CardDeck>
		{
			public static readonly CardSorter Instance = new CardSorter();

			public int Compare(CardDeck first, CardDeck second)
			{
				return string.CompareOrdinal(first.Name, second.Name);
			}
		}
	}
}
