using System.Collections.Generic;
using Core;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;

namespace App.Toolkit
{
	/// <summary>
	/// Reads the game pad each frame and hands its buttons on as gestures (pressed, held with
	/// repeat, released), and keeps the touches and pointer positions seen since the last clear.
	/// </summary>
	public class InputRouter
	{
		public enum GestureKind
		{
			ButtonA = 0,
			ButtonB,
			ButtonX,
			ButtonY,
			LeftShoulder,
			RightShoulder,
			DPadLeft,
			DPadRight,
			DPadUp,
			DPadDown,
			Back,
			Start
		}

		/// <summary>
		/// The icons of the pad's buttons, in the order of the icon sheet.
		/// </summary>
		public enum IconId
		{
			ButtonA = 0,
			ButtonB,
			ButtonX,
			ButtonY,
			LeftShoulder,
			RightShoulder,
			LeftTrigger,
			RightTrigger,
			DPadLeft,
			DPadRight,
			DPadUp,
			DPadDown,
			DPad,
			Back,
			Start,
			LeftStick,
			RightStick,
			LeftStickButton,
			RightStickButton,
			Home,
			Touch,
			Pointer
		}

		public enum GestureState
		{
			Pressed = 0,
			Held,
			Released
		}

		public struct GestureEvent
		{
			public GestureKind Kind;

			public GestureState State;

			public GestureEvent(GestureKind kind, GestureState state)
			{
				Kind = kind;
				State = state;
			}

			/// <summary>
			/// The first press, or a repeat while held.
			/// </summary>
			public bool IsPressed() { return State != GestureState.Released; }

			/// <summary>
			/// The button is down after this event.
			/// </summary>
			public bool IsDown() { return State != GestureState.Released; }

			public bool IsHeld() { return State == GestureState.Held; }

			public bool IsReleased() { return State == GestureState.Released; }
		}

		public delegate void GestureHandler(GestureEvent gesture);

		/// <summary>
		/// Seconds before a held button repeats, and between repeats.
		/// </summary>
		public const double RepeatDelay = 0.5d;

		public const double RepeatInterval = 0.1d;

		public GamePadState GamePad;

		private Core.DeviceProfile host;

		private GestureHandler handler;

		private GestureHandler secondary;

		private bool usePad;

		private bool useTouch;

		private bool repeat;

		private bool enabled;

		private Dictionary<GestureKind, double> downSince = new Dictionary<GestureKind, double>();

		private Dictionary<GestureKind, double> lastRepeat = new Dictionary<GestureKind, double>();

		private List<Vector2> touches = new List<Vector2>();

		private double time;

		public InputRouter(Core.DeviceProfile host, GestureHandler handler, GestureHandler secondary, bool usePad, bool useTouch, bool repeat)
		{
			this.host = host;
			this.handler = handler;
			this.secondary = secondary;
			this.usePad = usePad;
			this.useTouch = useTouch;
			this.repeat = repeat;
		}

		public void Enable() { enabled = true; }

		public void Disable()
		{
			enabled = false;
			downSince.Clear();
			lastRepeat.Clear();
		}

		public bool IsConnected() { return GamePad.IsConnected; }

		/// <summary>
		/// Read the pad and hand on the gestures of this frame.
		/// </summary>
		public void Update()
		{
			time = host != null ? host.NX : time + 1d / 60d;
			if (useTouch)
			{
				foreach (TouchLocation touch in TouchPanel.GetState())
					touches.Add(touch.Position);
			}
			if (!enabled || !usePad)
				return;
			GamePad = Microsoft.Xna.Framework.Input.GamePad.GetState(PlayerIndex.One);
			if (!GamePad.IsConnected)
				return;
			Step(GestureKind.ButtonA, GamePad.Buttons.A);
			Step(GestureKind.ButtonB, GamePad.Buttons.B);
			Step(GestureKind.ButtonX, GamePad.Buttons.X);
			Step(GestureKind.ButtonY, GamePad.Buttons.Y);
			Step(GestureKind.LeftShoulder, GamePad.Buttons.LeftShoulder);
			Step(GestureKind.RightShoulder, GamePad.Buttons.RightShoulder);
			Step(GestureKind.DPadLeft, GamePad.DPad.Left);
			Step(GestureKind.DPadRight, GamePad.DPad.Right);
			Step(GestureKind.DPadUp, GamePad.DPad.Up);
			Step(GestureKind.DPadDown, GamePad.DPad.Down);
			Step(GestureKind.Back, GamePad.Buttons.Back);
			Step(GestureKind.Start, GamePad.Buttons.Start);
		}

		/// <summary>
		/// One button's state this frame: a press, a repeat after the delay, or a release.
		/// </summary>
		public void Step(GestureKind kind, ButtonState state)
		{
			bool down = state == ButtonState.Pressed;
			bool wasDown = downSince.ContainsKey(kind);
			if (down && !wasDown)
			{
				downSince[kind] = time;
				lastRepeat[kind] = time;
				Raise(new GestureEvent(kind, GestureState.Pressed));
			}
			else if (down && repeat && time - downSince[kind] >= RepeatDelay && time - lastRepeat[kind] >= RepeatInterval)
			{
				lastRepeat[kind] = time;
				Raise(new GestureEvent(kind, GestureState.Held));
			}
			else if (!down && wasDown)
			{
				downSince.Remove(kind);
				lastRepeat.Remove(kind);
				Raise(new GestureEvent(kind, GestureState.Released));
			}
		}

		private void Raise(GestureEvent gesture)
		{
			if (handler != null)
				handler(gesture);
			if (secondary != null)
				secondary(gesture);
		}

		/// <summary>
		/// Start the repeat delay again for every held button (a command was just taken).
		/// </summary>
		public void ResetRepeat()
		{
			foreach (GestureKind kind in new List<GestureKind>(downSince.Keys))
			{
				downSince[kind] = time;
				lastRepeat[kind] = time;
			}
		}

		/// <summary>
		/// A pointer or touch position to keep until the next clear.
		/// </summary>
		public void Track(ref Vector2 position)
		{
			if (useTouch)
				touches.Add(position);
		}

		public bool HasActiveTouch() { return touches.Count > 0; }

		public void Clear() { touches.Clear(); }

		/// <summary>
		/// Hand a gesture to the GUI as navigation: the pad's directions move the focus, A selects
		/// and B goes back (both act on release).
		/// </summary>
		public static void Forward(GestureEvent gesture, GuiManager gui)
		{
			if (gui == null)
				return;
			GuiManager.PointerAction action;
			switch (gesture.Kind)
			{
				case GestureKind.DPadLeft: action = GuiManager.PointerAction.DragStart; break;
				case GestureKind.DPadRight: action = GuiManager.PointerAction.Drag; break;
				case GestureKind.DPadUp: action = GuiManager.PointerAction.Hover; break;
				case GestureKind.DPadDown: action = GuiManager.PointerAction.Leave; break;
				case GestureKind.ButtonA: action = GuiManager.PointerAction.Move; break;
				case GestureKind.ButtonB: action = GuiManager.PointerAction.Tap; break;
				default: return;
			}
			gui.HandlePointerEvent(new GuiManager.PointerEvent(action, gesture.IsPressed()));
		}
	}
}
