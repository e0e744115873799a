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

		public enum CardSource : sbyte { None, Dlc }

		public delegate void ActiveSequence(int slot);
		public delegate void PendingSequence(int slot);
		public delegate void SlotCardCallback(int index, ref CardMove move);
		public delegate void Aim(int eventId);
		public delegate void Pose(int eventId, MoveKind kind, CardMove move, bool starting);
		public delegate void Motion(int slot, CardCategory category);
		public delegate void Hint(int slot, bool started, bool stopped);
		public delegate void CardStatusHandler(uint status);
		public delegate void CardMoveHandler(Card card);
		public delegate void Phase2(Card card);
		public delegate void CardLayoutHandler(Card card);
		public delegate bool CardFilter(string name, CardKind kind);
		public delegate bool CardLoadFilter(string name, CardKind kind, out bool enabled);
		public delegate string StyleInfo(XFileType type);
		public delegate string LayoutInfo(PathType type);
		public delegate string CardOptions2(Core.DeviceProfile host, Cards cards, TextureFilenameType type, bool preferred);

		/// <summary>
		/// One deck design of the catalogue: built in, or a user deck in its own folder.
		/// </summary>
		public class CardDeck
		{
		}
	}

	public struct CardAttributes
	{
	}

	public enum MoveKind : sbyte
	{
		None = 0, Move, Flip, Swap, Insert, Accepted,
		aiT = Move, ait = Flip, aiU = Swap, aiu = Insert, aiV = Accepted
	}

	public enum CardKind : sbyte { None, Primary, Secondary }

	/// <summary>
	/// One animation slot of Cards: the moves it runs and its callbacks. Cards.3 and Cards.4 use
	/// two names for the same members.
	/// </summary>
	public class CardCategory
	{
		public Cards.CardMove[] Moves;
		public bool IsBusy;
		public int NextMove;
		public int aJx;
		public bool aJY;
		public sbyte Order;
		public bool aJZ;
		public bool aJz;
		public MoveKind Kind;
		public bool FlipReversed;
		public bool FlipDisabled;
		public float Speed;
		public float DealProgress;
		public CardGroup Group;
		public Cards.ActiveSequence Active;
		public Cards.PendingSequence Pending;
		public Cards.PendingSequence OnStart;
		public Cards.SlotCardCallback OnMove;
		public sbyte State;
		public bool IsDone;
		public bool RestoreLayout;
		public bool LayoutMode;
		public float LayoutX;
		public float LayoutY;
		public float LayoutZ;

		public CardCategory(int count)
		{
			Moves = new Cards.CardMove[count];
			for (int i = 0; i < count; i++)
				Moves[i] = new Cards.CardMove();
		}

		public int MoveCount() { return Moves.Length; }

		public short A() { return (short)Moves.Length; }
		public Cards.CardMove[] aJt { get { return Moves; } set { Moves = value; } }
		public Cards.CardMove[] Sprites { get { return Moves; } }
		public bool aJs { get { return IsBusy; } set { IsBusy = value; } }
		public int aJw { get { return NextMove; } set { NextMove = value; } }
		public sbyte aJy { get { return Order; } set { Order = value; } }
		public MoveKind aJT { get { return Kind; } set { Kind = value; } }
		public bool aJV { get { return FlipReversed; } set { FlipReversed = value; } }
		public bool aJu { get { return FlipDisabled; } set { FlipDisabled = value; } }
		public float aja { get { return Speed; } set { Speed = value; } }
		public float aJX { get { return DealProgress; } set { DealProgress = value; } }
		public CardGroup aJU { get { return Group; } set { Group = value; } }
		public Cards.ActiveSequence ajB { get { return Active; } set { Active = value; } }
		public Cards.PendingSequence ajb { get { return Pending; } set { Pending = value; } }
		public Cards.PendingSequence ajC { get { return OnStart; } set { OnStart = value; } }
		public Cards.SlotCardCallback ajc { get { return OnMove; } set { OnMove = value; } }
	}
}
