using Microsoft.Xna.Framework;
using ProtoBuf;

namespace CardsCore
{
	/// <summary>
	/// One card: its face (suit, rank, deck), whether it shows its face, and where it is drawn
	/// relative to its group. The short names are the ones other files call it by.
	/// </summary>
	public class Card
	{
		public Cards.Suit Suit;
		public Cards.Rank Rank;
		public sbyte DeckNum;
		public bool FaceUp;
		/// <summary>Position relative to the group.</summary>
		public Vector3 Position;
		public Vector3 Rotation;
		public Vector3 Origin;
		/// <summary>Table position: the group's position plus Position, set when the group arranges.</summary>
		public Vector3 World;
		/// <summary>Half the width and height the point test A(x, y) uses.</summary>
		public Vector2 HitSize;
		public float Depth;
		public bool IsHidden;
		public bool IsFlipping;
		public bool Highlighted;
		public bool HasAction;
		public short FaceIndex;
		public sbyte BackIndex;
		public Matrix Transform = Matrix.Identity;
		/// <summary>Scale on each axis, for cards drawn stretched in flight.</summary>
		public Vector3 Stretch = Vector3.One;
		public float Width;
		public float Height;
		public float Scale = 1f;
		/// <summary>Marks a card lifted from the middle of a pile, removed when its move ends.</summary>
		public bool Lifted;
		internal Cards cards;

		public Card()
		{
			Rank = Cards.Rank.Unset;
		}

		public Card(Cards cards) : this()
		{
			this.cards = cards;
		}

		public Card(Card other, bool keepCards) : this()
		{
			if (other != null)
				CopyFrom(other);
		}

		public Card(Cards.Suit suit, Cards.Rank rank, sbyte deckNum, bool faceUp) : this()
		{
			Suit = suit;
			Rank = rank;
			DeckNum = deckNum;
			FaceUp = faceUp;
		}

		/// <summary>1 draws the card from its move's arc, 0 from its group.</summary>
		public short DrawMode;

		public bool IsFaceUp { get { return FaceUp; } set { FaceUp = value; } }
		public bool Hidden { get { return IsHidden; } set { IsHidden = value; } }
		public bool Flipping { get { return IsFlipping; } set { IsFlipping = value; } }
		public Vector3 Offset { get { return Position; } set { Position = value; } }
		public Cards.Suit bvu { get { return Suit; } set { Suit = value; } }
		public Cards.Rank bvv { get { return Rank; } set { Rank = value; } }
		public sbyte bvw { get { return DeckNum; } set { DeckNum = value; } }
		public bool bvx { get { return FaceUp; } set { FaceUp = value; } }
		public bool bvy { get { return IsFlipping; } set { IsFlipping = value; } }
		public bool bwo { get { return Highlighted; } set { Highlighted = value; } }
		public ref Vector3 bwa { get { return ref Position; } }
		public ref Vector3 bwd { get { return ref Rotation; } }
		public ref Vector3 bwc { get { return ref Origin; } }
		public ref float bvz { get { return ref Scale; } }
		public ref float bwh { get { return ref Width; } }
		public ref float bwi { get { return ref Height; } }
		public ref bool bwn { get { return ref Lifted; } }

		public void CopyFrom(Card other)
		{
			Suit = other.Suit;
			Rank = other.Rank;
			DeckNum = other.DeckNum;
			FaceUp = other.FaceUp;
			DrawMode = other.DrawMode;
			Position = other.Position;
			Rotation = other.Rotation;
			Origin = other.Origin;
			World = other.World;
			HitSize = other.HitSize;
			Depth = other.Depth;
			IsHidden = other.IsHidden;
			IsFlipping = other.IsFlipping;
			Highlighted = other.Highlighted;
			HasAction = other.HasAction;
			FaceIndex = other.FaceIndex;
			BackIndex = other.BackIndex;
			Transform = other.Transform;
			Stretch = other.Stretch;
			Width = other.Width;
			Height = other.Height;
			Scale = other.Scale;
			Lifted = other.Lifted;
			if (other.cards != null)
				cards = other.cards;
		}

		/// <summary>
		/// Clears the card back to no card.
		/// </summary>
		public void Reset()
		{
			Suit = Cards.Suit.Hearts;
			Rank = Cards.Rank.Unset;
			DeckNum = 0;
			FaceUp = false;
			Position = Vector3.Zero;
			Rotation = Vector3.Zero;
			Origin = Vector3.Zero;
			Depth = 0f;
			IsHidden = false;
			IsFlipping = false;
			Highlighted = false;
			HasAction = false;
			Transform = Matrix.Identity;
		}

		public void k()
		{
			Reset();
		}

		/// <summary>
		/// Copies another card: its face always, its face side with withFace, its pose (position,
		/// rotation, origin) with withPose.
		/// </summary>
		public void CopyFrom(ref Card other, bool withMarks, bool withFace, bool withPose)
		{
			Suit = other.Suit;
			Rank = other.Rank;
			DeckNum = other.DeckNum;
			FaceIndex = other.FaceIndex;
			BackIndex = other.BackIndex;
			HasAction = other.HasAction;
			if (withMarks)
			{
				Lifted = other.Lifted;
				Highlighted = other.Highlighted;
			}
			if (withFace)
			{
				FaceUp = other.FaceUp;
				IsHidden = other.IsHidden;
			}
			if (withPose)
			{
				Position = other.Position;
				Rotation = other.Rotation;
				Origin = other.Origin;
				Scale = other.Scale;
				Width = other.Width;
				Height = other.Height;
				Refresh();
			}
		}

		public void A(ref Card other, bool withMarks, bool withFace, bool withPose)
		{
			CopyFrom(ref other, withMarks, withFace, withPose);
		}

		/// <summary>
		/// The card's own transform from its scale, rotation and position.
		/// </summary>
		public void Refresh()
		{
			Transform = Matrix.CreateScale(Stretch * Scale) * Matrix.CreateRotationX(Rotation.X) * Matrix.CreateRotationY(Rotation.Y) * Matrix.CreateRotationZ(Rotation.Z) * Matrix.CreateTranslation(Position);
		}

		public void M()
		{
			Refresh();
		}

		/// <summary>
		/// Sets the parts of the pose given; a null part stays as it is.
		/// </summary>
		public void SetPose(ref Vector3? position, ref Vector3? rotation)
		{
			if (position.HasValue)
				Position = position.Value;
			if (rotation.HasValue)
				Rotation = rotation.Value;
			Refresh();
		}

		public void SetPose(ref Vector3? position, ref Vector3? rotation, ref Vector3? stretch)
		{
			if (stretch.HasValue)
				Stretch = stretch.Value;
			SetPose(ref position, ref rotation);
		}

		public void SetTransform(ref Vector3? position, ref Vector3? rotation, ref Vector3? stretch)
		{
			SetPose(ref position, ref rotation, ref stretch);
		}

		/// <summary>
		/// Gives the card a face: suit 0 to 3 and rank 1 (ace) to 13 (king).
		/// </summary>
		public void SetCard(int suit, int rank)
		{
			Suit = (Cards.Suit)suit;
			Rank = (Cards.Rank)rank;
		}

		public Vector3 o()
		{
			return World;
		}

		/// <summary>
		/// True when the point lies on the card at its table position.
		/// </summary>
		public bool A(float x, float y)
		{
			return x >= World.X - HitSize.X && x <= World.X + HitSize.X && y >= World.Y - HitSize.Y && y <= World.Y + HitSize.Y;
		}

		public void SetPose(Vector3 position, Vector3 rotation)
		{
			Position = position;
			Rotation = rotation;
		}

		public bool IsRed()
		{
			return Suit == Cards.Suit.Hearts || Suit == Cards.Suit.Diamonds;
		}

		public int SuitIndex()
		{
			return (int)Suit;
		}

		/// <summary>
		/// 1 for an ace (high or low) up to 13 for a king.
		/// </summary>
		public int RankValue()
		{
			if (Rank == Cards.Rank.AceHigh)
				return 1;
			return (int)Rank;
		}

		public int n()
		{
			return RankValue();
		}

		public Cards.Suit d()
		{
			return Suit;
		}

		public Cards.Rank E()
		{
			return Rank;
		}

		/// <summary>
		/// The colour: true for red.
		/// </summary>
		public bool F()
		{
			return IsRed();
		}

		public override string ToString()
		{
			return Rank.ToString() + Suit.ToString();
		}

		/// <summary>
		/// The face of a card only, as stored in a deal record.
		/// </summary>
		[ProtoContract]
		public class Tiny
		{
			[ProtoMember(1)] public sbyte Suit;
			[ProtoMember(2)] public sbyte Rank;
			[ProtoMember(3)] public sbyte DeckNum;
			[ProtoMember(4)] public bool FaceUp;

			public Tiny()
			{
			}

			public Tiny(Tiny other)
			{
				Suit = other.Suit;
				Rank = other.Rank;
				DeckNum = other.DeckNum;
				FaceUp = other.FaceUp;
			}
		}
	}
}
