using App.Sessions;
using Microsoft.Xna.Framework;
using ProtoBuf;

namespace CardsCore
{
	/// <summary>
	/// A pile of cards at one place on the table: a fixed array of MaxCards cards of which the
	/// first NumCards are in use, its position and how its cards are spread (Align). Callers use
	/// both a readable and a short name for most members; the short ones call the readable ones.
	/// </summary>
	public partial class CardGroup
	{
		public enum AlignType : sbyte { Stacked, VertFromTop, HorzFromLeft, VertFromBottom, HorzFromRight, HorzSpreadFan1 }

		/// <summary>
		/// The settings of a group.
		/// </summary>
		public struct Vars
		{
			public short NumCards;
			public short MaxCards;
			public Vector3 Pos;
			public float Angle;
			public AlignType Align;
			public float StackHeight;
			public float StepX;
			public float StepY;
			public float CompactStepX;
			public float CompactStepY;
			public bool RenderSpaceIfEmpty;
			public bool Render;
			public bool Visible;
			public bool RotateReverse;
			public Cards.CardSpaceType CardSpaceType;
			public short UserData;
			public sbyte DeckIndex;
			public string Name;
			public Vector2 Scale;

			/// <summary>The place code the group was set up with (see Init).</summary>
			public short UserData1 { get { return UserData; } set { UserData = value; } }
		}

		/// <summary>
		/// A group as stored in a save file.
		/// </summary>
		[ProtoContract]
		public struct Compact
		{
			[ProtoMember(1)] public short NumCards;
			[ProtoMember(2)] public short MaxCards;
			[ProtoMember(3)] public float X;
			[ProtoMember(4)] public float Y;
			[ProtoMember(5)] public float Z;
			[ProtoMember(6)] public sbyte Align;
			[ProtoMember(7)] public short UserData;
			[ProtoMember(8)] public float StepX;
			[ProtoMember(9)] public float StepY;
			[ProtoMember(10)] public bool RenderSpaceIfEmpty;
			[ProtoMember(11)] public sbyte[] Suits;
			[ProtoMember(12)] public sbyte[] Ranks;
			[ProtoMember(13)] public sbyte[] Decks;
			[ProtoMember(14)] public bool[] FaceUp;
		}

		public Vars Info;
		/// <summary>The group's transform on the table, from its position and angle.</summary>
		public Matrix World = Matrix.Identity;
		private Card[] cards = new Card[0];
		private Cards owner;
		private object parent;

		public CardGroup(Cards cards, string name)
		{
			owner = cards;
			Info.Name = name;
			Info.Render = true;
			Info.Visible = true;
			Info.Scale = Vector2.One;
		}

		public CardGroup(Cards cards, ref Compact compact, string name) : this(cards, name)
		{
			FromCompact(ref compact);
		}

		public CardGroup(Cards cards, CardPile pile, string name) : this(cards, name)
		{
			parent = pile;
		}

		public CardGroup(Cards cards, CardGroupList list, string name) : this(cards, name)
		{
			parent = list;
		}

		public ref Vars w { get { return ref Info; } }
		public ref Vars Definition { get { return ref Info; } }
		public ref Vars Faces { get { return ref Info; } }
		public short NumCards { get { return Info.NumCards; } }
		public Card[] CardList { get { return cards; } }

		/// <summary>
		/// Sets the group up: its owner, name, capacity and place, and how its cards are spread.
		/// The cards it holds are dropped.
		/// </summary>
		public void Init(Cards cards, string name, short maxCards, sbyte deckIndex, bool render, bool visible, float x, float y, float z, bool rotateReverse, AlignType align, sbyte unused, float stackHeight, float stepY, float stepX, float compactStepY, bool renderSpaceIfEmpty, short userData, float angle)
		{
			owner = cards;
			Info.Name = name;
			Info.MaxCards = maxCards;
			Info.DeckIndex = deckIndex;
			Info.Render = render;
			Info.Visible = visible;
			Info.Pos = new Vector3(x, y, z);
			UpdateWorld();
			Info.RotateReverse = rotateReverse;
			Info.Align = align;
			Info.StackHeight = stackHeight;
			Info.StepY = stepY;
			Info.StepX = stepX;
			Info.CompactStepY = compactStepY;
			Info.RenderSpaceIfEmpty = renderSpaceIfEmpty;
			Info.UserData = userData;
			Info.Angle = angle;
			Resize(maxCards);
			Info.NumCards = 0;
		}

		public void Setup(Cards cards, string name, short maxCards, short deckIndex, bool render, bool visible, float x, float y, float z, bool rotateReverse, AlignType align, short unused, float stackHeight, float stepY, float stepX, float compactStepY, bool renderSpaceIfEmpty, short userData, short angle)
		{
			Init(cards, name, maxCards, (sbyte)deckIndex, render, visible, x, y, z, rotateReverse, align, (sbyte)unused, stackHeight, stepY, stepX, compactStepY, renderSpaceIfEmpty, userData, angle);
		}

		/// <summary>
		/// Hands the group to cards and lays its cards out.
		/// </summary>
		public void Finish(Cards cards)
		{
			SetOwner(cards);
			Rearrange();
		}

		/// <summary>
		/// Stretches the group (with cards, its cards too) across and down.
		/// </summary>
		public void SetScale(float x, float y, bool cards)
		{
			Info.Scale = new Vector2(x, y);
			UpdateWorld();
			if (cards)
			{
				foreach (Card card in this.cards)
				{
					card.Stretch = new Vector3(x, y, 1f);
					card.Refresh();
				}
			}
		}

		/// <summary>
		/// Puts a new card of the face given on top.
		/// </summary>
		public bool AddCard(bool faceUp, Cards.Suit suit, Cards.Rank rank, sbyte deckNum, bool arrange)
		{
			return Add(new Card(suit, rank, deckNum, faceUp), true, faceUp, arrange);
		}

		private void Resize(int capacity)
		{
			if (capacity < 0)
				capacity = 0;
			if (cards.Length == capacity)
				return;
			Card[] resized = new Card[capacity];
			for (int i = 0; i < capacity; i++)
				resized[i] = i < cards.Length ? cards[i] : new Card(owner);
			cards = resized;
			if (Info.NumCards > capacity)
				Info.NumCards = (short)capacity;
		}

		public int CardCount()
		{
			return Info.NumCards;
		}

		public int Capacity()
		{
			return Info.MaxCards;
		}

		public short TotalCards()
		{
			return Info.MaxCards;
		}

		/// <summary>
		/// The card at index, or null past the cards in use.
		/// </summary>
		public Card GetCard(int index)
		{
			if (index < 0 || index >= Info.NumCards)
				return null;
			return cards[index];
		}

		public Card CardAt(int index)
		{
			return GetCard(index);
		}

		/// <summary>
		/// With anySlot the card object at any index below the capacity is returned, in use or not.
		/// </summary>
		public Card GetCard(int index, bool anySlot)
		{
			if (!anySlot)
				return GetCard(index);
			if (index < 0 || index >= cards.Length)
				return null;
			return cards[index];
		}

		/// <summary>
		/// The top card, or the bottom card with fromBottom; null when empty.
		/// </summary>
		public Card TopCard(bool fromBottom)
		{
			if (Info.NumCards <= 0)
				return null;
			return fromBottom ? cards[0] : cards[Info.NumCards - 1];
		}

		/// <summary>
		/// Puts a copy of card on top. Returns false when the group is full.
		/// </summary>
		public bool Add(Card card, bool faceUpFromCard = true, bool? faceUp = null, bool arrange = true)
		{
			if (card == null || Info.NumCards >= cards.Length)
				return false;
			Card slot = cards[Info.NumCards];
			slot.CopyFrom(card);
			if (faceUp.HasValue)
				slot.FaceUp = faceUp.Value;
			Info.NumCards++;
			if (arrange)
				Arrange(Info.NumCards, false, 0f, 0f, 0f, 0f, false);
			return true;
		}

		/// <summary>
		/// Takes the card at index out; the cards above it move down one.
		/// </summary>
		public bool RemoveAt(int index)
		{
			if (index < 0 || index >= Info.NumCards)
				return false;
			Card removed = cards[index];
			for (int i = index; i < Info.NumCards - 1; i++)
				cards[i] = cards[i + 1];
			cards[Info.NumCards - 1] = removed;
			removed.Reset();
			Info.NumCards--;
			return true;
		}

		/// <summary>
		/// Takes the card at index out and, with rearrange, lays the rest out again.
		/// </summary>
		public bool RemoveAt(int index, bool rearrange)
		{
			if (!RemoveAt(index))
				return false;
			if (rearrange)
				Rearrange();
			return true;
		}

		public bool RemoveLast()
		{
			return RemoveAt(Info.NumCards - 1);
		}

		public bool RemoveTop(bool rearrange)
		{
			return RemoveAt(Info.NumCards - 1, rearrange);
		}

		public bool RemoveTop(int count = 1)
		{
			if (count > Info.NumCards)
				return false;
			for (int i = 0; i < count; i++)
				RemoveAt(Info.NumCards - 1);
			return true;
		}

		/// <summary>
		/// Places the first count cards (all with count 0) along the group's spread: stacked cards
		/// sit on each other a little higher each, fanned ones step by StepX/StepY, or by the compact
		/// steps when compact is set. Non-zero x, y, z override the steps for this call.
		/// </summary>
		public void Arrange(int count, bool compact, float x, float y, float z, float unused, bool keepRotation)
		{
			if (count <= 0 || count > Info.NumCards)
				count = Info.NumCards;
			float stepX = x != 0f ? x : (compact ? Info.CompactStepX : Info.StepX);
			float stepY = y != 0f ? y : (compact ? Info.CompactStepY : Info.StepY);
			float stepZ = z != 0f ? z : 0.01f;
			for (int i = 0; i < count; i++)
			{
				Card card = cards[i];
				Vector3 pos = Vector3.Zero;
				switch (Info.Align)
				{
					case AlignType.HorzSpreadFan1:
						// A hand of cards: spread across around the centre, each turned a little.
						float offset = i - (count - 1) * 0.5f;
						pos.X = stepX * offset;
						if (!keepRotation)
							card.Rotation = new Vector3(0f, 0f, Info.Angle - offset * 0.1f);
						break;
					case AlignType.VertFromTop:
						pos.Y = -stepY * i;
						break;
					case AlignType.VertFromBottom:
						pos.Y = stepY * i;
						break;
					case AlignType.HorzFromLeft:
						pos.X = stepX * i;
						break;
					case AlignType.HorzFromRight:
						pos.X = -stepX * i;
						break;
				}
				pos.Z = stepZ * i;
				card.Position = pos;
				card.World = Info.Pos + pos;
				if (!keepRotation && Info.Align != AlignType.HorzSpreadFan1)
					card.Rotation = new Vector3(0f, 0f, Info.Angle);
			}
		}

		public void Arrange(short count, bool compact, float x, float y, float z, bool keepRotation)
		{
			Arrange(count, compact, x, y, z, 0f, keepRotation);
		}

		public void Rearrange()
		{
			Arrange(0, false, 0f, 0f, 0f, 0f, false);
		}

		/// <summary>
		/// The world transform from the group's position and angle.
		/// </summary>
		public void UpdateWorld()
		{
			Vector2 scale = Info.Scale == Vector2.Zero ? Vector2.One : Info.Scale;
			World = Matrix.CreateScale(scale.X, scale.Y, 1f) * Matrix.CreateRotationZ(Info.Angle) * Matrix.CreateTranslation(Info.Pos);
		}

		/// <summary>
		/// Sets the group's rotation and the time into its turn (the angle grows with time).
		/// </summary>
		public void SetTransform(ref Vector3 rotation, float time)
		{
			World = Matrix.CreateRotationX(rotation.X * time) * Matrix.CreateRotationY(rotation.Y * time) * Matrix.CreateRotationZ(rotation.Z * time + Info.Angle) * Matrix.CreateTranslation(Info.Pos);
		}

		public bool IsEmpty()
		{
			return Info.NumCards == 0;
		}

		public bool IsVisible()
		{
			return Info.Visible && Info.Render;
		}

		public AlignType GetAlign()
		{
			return Info.Align;
		}

		public void SetRender(bool render)
		{
			Info.Render = render;
		}

		public void SetOwner(Cards cards)
		{
			owner = cards;
			foreach (Card card in this.cards)
				card.cards = cards;
		}


		public void SetPosition(float x, float y, float z)
		{
			Info.Pos = new Vector3(x, y, z);
			UpdateWorld();
		}

		/// <summary>
		/// Empties the group; with all, its settings are cleared as well.
		/// </summary>
		public void Reset(bool all)
		{
			for (int i = 0; i < cards.Length; i++)
				cards[i].Reset();
			Info.NumCards = 0;
			if (all)
			{
				string name = Info.Name;
				Info = default(Vars);
				Info.Name = name;
				Info.Render = true;
				Info.Visible = true;
				cards = new Card[0];
			}
		}

		public void Clear()
		{
			for (int i = 0; i < Info.NumCards; i++)
				cards[i].Reset();
			Info.NumCards = 0;
		}

		/// <summary>
		/// Copies another group: its settings (withInfo), its cards (withCards).
		/// </summary>
		public bool CopyFrom(CardGroup other, bool withInfo, bool withCards, bool withPositions, bool unused)
		{
			if (other == null)
				return false;
			if (withInfo)
			{
				Info = other.Info;
				Resize(other.cards.Length);
			}
			if (withCards)
			{
				Resize(System.Math.Max(cards.Length, other.Info.NumCards));
				for (int i = 0; i < other.Info.NumCards; i++)
				{
					Vector3 pos = cards[i].Position;
					Vector3 rot = cards[i].Rotation;
					cards[i].CopyFrom(other.cards[i]);
					if (!withPositions)
						cards[i].SetPose(pos, rot);
				}
				for (int i = other.Info.NumCards; i < cards.Length; i++)
					cards[i].Reset();
				Info.NumCards = other.Info.NumCards;
			}
			return true;
		}

		public Compact ToCompact(bool withCards)
		{
			Compact compact = new Compact();
			compact.NumCards = Info.NumCards;
			compact.MaxCards = Info.MaxCards;
			compact.X = Info.Pos.X;
			compact.Y = Info.Pos.Y;
			compact.Z = Info.Pos.Z;
			compact.Align = (sbyte)Info.Align;
			compact.UserData = Info.UserData;
			compact.StepX = Info.StepX;
			compact.StepY = Info.StepY;
			compact.RenderSpaceIfEmpty = Info.RenderSpaceIfEmpty;
			int count = withCards ? Info.NumCards : 0;
			compact.Suits = new sbyte[count];
			compact.Ranks = new sbyte[count];
			compact.Decks = new sbyte[count];
			compact.FaceUp = new bool[count];
			for (int i = 0; i < count; i++)
			{
				compact.Suits[i] = (sbyte)cards[i].Suit;
				compact.Ranks[i] = (sbyte)cards[i].Rank;
				compact.Decks[i] = cards[i].DeckNum;
				compact.FaceUp[i] = cards[i].FaceUp;
			}
			return compact;
		}

		public void FromCompact(ref Compact compact)
		{
			Info.MaxCards = compact.MaxCards;
			Info.Pos = new Vector3(compact.X, compact.Y, compact.Z);
			Info.Align = (AlignType)compact.Align;
			Info.UserData = compact.UserData;
			Info.StepX = compact.StepX;
			Info.StepY = compact.StepY;
			Info.RenderSpaceIfEmpty = compact.RenderSpaceIfEmpty;
			Resize(compact.MaxCards);
			Clear();
			int count = compact.Suits == null ? 0 : compact.Suits.Length;
			for (int i = 0; i < count && i < cards.Length; i++)
			{
				cards[i].Suit = (Cards.Suit)compact.Suits[i];
				cards[i].Rank = (Cards.Rank)compact.Ranks[i];
				cards[i].DeckNum = compact.Decks[i];
				cards[i].FaceUp = compact.FaceUp[i];
			}
			Info.NumCards = (short)System.Math.Min(count, cards.Length);
			Arrange(0, false, 0f, 0f, 0f, 0f, false);
		}

		/// <summary>
		/// True when the point lies on the group's empty space or on one of its cards; hit is the
		/// centre of what was hit. With topOnly only the top card counts.
		/// </summary>
		public bool HitTest(float x, float y, float halfWidth, float halfHeight, out float hitX, out float hitY, bool topOnly)
		{
			hitX = Info.Pos.X;
			hitY = Info.Pos.Y;
			int first = topOnly ? Info.NumCards - 1 : 0;
			for (int i = Info.NumCards - 1; i >= first && i >= 0; i--)
			{
				float cx = Info.Pos.X + cards[i].Position.X;
				float cy = Info.Pos.Y + cards[i].Position.Y;
				if (x >= cx - halfWidth && x <= cx + halfWidth && y >= cy - halfHeight && y <= cy + halfHeight)
				{
					hitX = cx;
					hitY = cy;
					return true;
				}
			}
			return x >= Info.Pos.X - halfWidth && x <= Info.Pos.X + halfWidth && y >= Info.Pos.Y - halfHeight && y <= Info.Pos.Y + halfHeight;
		}

		public bool IsHorizontal()
		{
			return Info.Align == AlignType.HorzFromLeft || Info.Align == AlignType.HorzFromRight;
		}

		public bool IsVertical()
		{
			return Info.Align == AlignType.VertFromTop || Info.Align == AlignType.VertFromBottom;
		}

		public override string ToString()
		{
			return Info.Name + ":" + Info.NumCards.ToString() + "/" + Info.MaxCards.ToString();
		}

		// Short names other files call these by.
		public short f() { return Info.NumCards; }
		/// <summary>Sets how many cards count as in the group, for a check on part of it.</summary>
		public void c(short count) { Info.NumCards = count; }
		public string G() { return Info.Name; }
		public bool S() { return IsEmpty(); }
		public short R() { return Info.MaxCards; }
		public Card A(int index) { return GetCard(index); }
		public Card A(int index, bool keep)
		{
			Card card = GetCard(index, true);
			if (!keep)
				RemoveAt(index);
			return card;
		}
		public void B(bool rearrange) { if (rearrange) Rearrange(); }
		public Card B(int index) { return GetCard(index); }
		/// <summary>The top card (callers pass either value and read the top).</summary>
		public Card C(bool unused) { return TopCard(false); }
		public AlignType A() { return Info.Align; }
		public bool A(Card card, bool faceUpFromCard, bool? faceUp, bool arrange) { return Add(card, faceUpFromCard, faceUp, arrange); }
		public void A(int count, bool compact, float x, float y, float z, float unused, bool keepRotation) { Arrange(count, compact, x, y, z, unused, keepRotation); }
		public void A(Cards cards) { SetOwner(cards); }
		public void B(Cards cards) { SetOwner(cards); }
		public bool A(CardGroup other, bool withInfo, bool withCards, bool withPositions, bool unused) { return CopyFrom(other, withInfo, withCards, withPositions, unused); }
		public Compact D(bool withCards) { return ToCompact(withCards); }
		public void V() { Rearrange(); }
		public void U() { Rearrange(); }
		public void k() { Rearrange(); }
		public void d(bool all) { Reset(all); }
		public float s() { return Info.Pos.X; }
		public float T() { return Info.Pos.Y; }
		public Vector3 g() { return Info.Pos; }
		public bool p() { return IsHorizontal(); }
		public bool P() { return IsVertical(); }
		public void a(float x, float y, float z) { SetPosition(x, y, z); }
		/// <summary>A point over the group's cards (card-sized); centreX/Y is the held cards' centre.</summary>
		public bool A(float x, float y, float centreX, float centreY, out float hitX, out float hitY, bool topOnly) { return HitTest(x, y, owner.GetCardWidth() / 2f, owner.GetCardHeight() / 2f, out hitX, out hitY, topOnly); }
	}
}
