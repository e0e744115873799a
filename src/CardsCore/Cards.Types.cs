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
		public delegate void CardLayoutHandler(CardGroup group);
		public delegate bool DropCardHandler(string name, CardSource kind);
		public delegate bool AllowCardHandler(string name, CardSource kind, out bool enabled);
		public delegate string StyleInfo(XFileType type);
		public delegate string LayoutInfo(PathType type);

	}

	public enum MoveKind : sbyte
	{
		None = 0, Move, Flip, Swap, Insert, Accepted,
		aiT = Move, ait = Flip, aiU = Swap, aiu = Insert, aiV = Accepted
	}
}
