using Microsoft.Xna.Framework;

namespace CardsCore
{
	public partial class Cards
	{
		/// <summary>
		/// A move of a slot under the names the victory animation gives its parts: the card drawn
		/// (Face), its pose in flight (Position, Rotation, Scale), whether it flies (Visible), and
		/// the free values a callback-driven slot keeps per card. Such a slot's moves run no flight
		/// of their own, so their state is the move state the flights use.
		/// </summary>
		public partial class CardSprite
		{
			public ref Vector3 Position { get { return ref ArcPoint; } }
			public ref Vector3 Rotation { get { return ref ArcStart; } }
			public ref Vector3 Scale { get { return ref ArcEnd; } }
			public ref Vector3 Target { get { return ref TargetPosition; } }
			public ref Vector3 Motion { get { return ref Velocity; } }
			public ref Vector3 Anchor { get { return ref StartPosition; } }
			public ref Card Face { get { return ref PivotCard; } }
			public ref bool Visible { get { return ref IsComplete; } }
			public ref sbyte State { get { return ref MoveDirection; } }
			public ref float ParamA { get { return ref Bounce; } }
			public ref float ParamB { get { return ref Damping; } }
			public ref float ParamC { get { return ref Gravity; } }
			public ref float ParamD { get { return ref Friction; } }
			public ref float ParamE { get { return ref Wobble; } }
			public ref float FollowFactor { get { return ref Tilt; } }
			public ref sbyte DirectionX { get { return ref StepIndex; } }
			public ref sbyte DirectionY { get { return ref PhaseIndex; } }
			public ref sbyte SpinX { get { return ref LayerIndex; } }
			public ref sbyte SpinZ { get { return ref SlotIndex; } }
			/// <summary>The sound to play, one more than its index (0 for none), as slot events count.</summary>
			public ref int SoundIndex { get { return ref RepeatCount; } }
			/// <summary>The time the card set off, in the host's seconds.</summary>
			public ref double StartTime { get { return ref TotalTime; } }
		}
	}
}
