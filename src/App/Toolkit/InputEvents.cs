using App.Screens2;
using Microsoft.Xna.Framework;

namespace App.Toolkit
{
	/// <summary>
	/// The raw input events the host hands on each frame: pointer moves and buttons, touches and
	/// commands (keys and pad buttons mapped to a GameCommand).
	/// </summary>
	public static class InputEvents
	{
		public enum EventType
		{
			PointerMove = 0,
			PointerButton,
			Command,
			CommandRepeat,
			TouchDown,
			TouchHold,
			TouchUp,
			TouchCancel,
			TouchEnd
		}

		public struct InputEvent
		{
			public EventType Type;

			/// <summary>
			/// Pointer or touch position, in screen pixels.
			/// </summary>
			public Vector2 Position;

			/// <summary>
			/// Pointer button: 0 left, 1 right, 2 middle.
			/// </summary>
			public sbyte Button;

			public bool Pressed;

			public GameCommand Command;

			public EventType Kind { get { return Type; } }

			public InputEvent(EventType type, Vector2 position, sbyte button, bool pressed, GameCommand command)
			{
				Type = type;
				Position = position;
				Button = button;
				Pressed = pressed;
				Command = command;
			}
		}
	}
}
