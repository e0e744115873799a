using Microsoft.Xna.Framework;

namespace CardsCore
{
	public partial class Cards
	{
		public enum Rank : sbyte { Zero = 0, AceLow = 1, Two, Three, Four, Five, Six, Seven, Eight, Nine, Ten, Jack, Queen, King, AceHigh, Unset }

		public enum Suit : sbyte { Hearts = 0, Spades, Diamonds, Clubs }

		public enum PathType { CardFacePics, CardFaceXfile, CardBackXfile, CardSpacePic, CardSpaceXfile, DeckSideXfile, LettersPics }

		public enum XFileType { AllInOne, CardFace, CardBack, CardSpace, DeckSide }

		public enum TextureFilenameType { CardBack, FallbackCardBack, CardShadow, CardSpaces, CardOutline, DeckSide }

		public enum CardSpaceType : sbyte { None, Blank, Custom1, Custom2 }

		public enum CardPhase : sbyte { Default }

		/// <summary>
		/// Where a deck comes from: the free ones (Primary) or the add-on ones (Dlc).
		/// </summary>
		public enum CardSource : sbyte { None, Primary, Dlc, Secondary = Dlc }

		public delegate void ActiveSequence(int slot);
		public delegate void PendingSequence(int slot);
		public delegate void Aim(int eventId);
		public delegate void Hint(int slot, bool started, bool stopped);
		public delegate void CardStatusHandler(uint status);
		public delegate void CardMoveHandler(Card card);
		public delegate void Phase2(Card card);
		public delegate void CardLayoutHandler(Card card);
		public delegate bool DropCardHandler(string name, CardSource kind);
		public delegate bool AllowCardHandler(string name, CardSource kind, out bool enabled);
		public delegate string StyleInfo(XFileType type);
		public delegate string LayoutInfo(PathType type);

		/// <summary>
		/// One deck design of the catalogue: built in, or a user deck in its own folder.
		/// </summary>
		public class CardDeck
		{
			public string Name;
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

	public enum MoveKind : sbyte
	{
		None = 0, Move, Flip, Swap, Insert, Accepted,
		aiT = Move, ait = Flip, aiU = Swap, aiu = Insert, aiV = Accepted
	}
}
