using CardMove = CardsCore.Cards.CardSprite;

namespace CardsCore
{
	public partial class Cards
	{
		public delegate void SlotCardCallback(int index, ref CardMove move);
		public delegate void Pose(int eventId, MoveKind kind, CardMove move, bool starting);
		public delegate void Motion(int slot, CardCategory category);

		/// <summary>
		/// One animation slot of Cards: the moves it runs and its callbacks. Cards.Dealing.cs and Cards.Animation.cs use
		/// two names for the same members.
		/// </summary>
		public class CardSpriteGroup
		{
			public CardMove[] Moves;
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

			public CardSpriteGroup(int count)
			{
				Moves = new CardMove[count];
				for (int i = 0; i < count; i++)
					Moves[i] = new CardMove();
			}

			public int MoveCount() { return Moves.Length; }

			public int Count() { return Moves.Length; }

			public short A() { return (short)Moves.Length; }
			public CardMove[] aJt { get { return Moves; } set { Moves = value; } }
			public CardMove[] Sprites { get { return Moves; } }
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

	/// <summary>
	/// The slot type Cards creates; SpriteGroups hands the same objects out as CardSpriteGroup.
	/// </summary>
	public class CardCategory : Cards.CardSpriteGroup
	{
		public CardCategory(int count) : base(count)
		{
		}
	}
}
