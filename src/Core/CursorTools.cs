using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading;
using Microsoft.Xna.Framework;

namespace Core
{
	/// <summary>
	/// Small engine helpers: messages and logging, leaving the game for a page or file, random
	/// values, waves and pulses for animation, throttles and comparisons, and the system mouse
	/// speed.
	/// </summary>
	public static class CursorTools
	{
		/// <summary>The kind of a message: information, a question (its action runs on yes), a warning or an error.</summary>
		public enum LogLevel
		{
			avn,
			avm,
			avN,
			Error,
		}

		/// <summary>What runs once the game has been left.</summary>
		public class NavigationOptions
		{
			public readonly Action Action;

			public NavigationOptions(Action action)
			{
				Action = action;
			}
		}

		/// <summary>The system mouse speed, as the game found it.</summary>
		public struct CursorState
		{
			public int Speed;
			public bool Captured;
		}

		private const uint GetMouseSpeed = 0x0070;
		private const uint SetMouseSpeed = 0x0071;

		[DllImport("user32.dll", EntryPoint = "SystemParametersInfoW")]
		private static extern bool SystemParametersInfo(uint action, uint param, ref int value, uint update);

		[DllImport("user32.dll", EntryPoint = "SystemParametersInfoW")]
		private static extern bool SystemParametersInfo(uint action, uint param, IntPtr value, uint update);

		#region Messages

		public static void Log(LogLevel level, string title, string message)
		{
			string text = title == null ? message : title + Environment.NewLine + message;
			switch (level)
			{
				case LogLevel.Error:
					Core.Log.Error(text);
					break;
				case LogLevel.avN:
					Core.Log.Warning(text);
					break;
				default:
					Core.Log.Info(text);
					break;
			}
		}

		/// <summary>Shows a message on the host, logs it, then runs the action that answers it.</summary>
		public static void ShowError(DeviceProfile host, LogLevel level, string title, string message, NavigationOptions options)
		{
			A(host, level, title, message, options == null ? null : options.Action);
		}

		public static void A(DeviceProfile host, LogLevel level, string title, string message, Action action)
		{
			Log(level, title, message);
			if (host != null && host.GraphicsDevice != null)
				host.ShowStatus(message, true);
			if (action != null)
				action();
		}

		public static void A(LogLevel level, string title, string message, Action action)
		{
			A(DeviceProfile.Current, level, title, message, action);
		}

		#endregion

		#region Leaving the game

		/// <summary>
		/// Leaves the game: the host exits after delay milliseconds (at once when not above 0),
		/// and the options' action runs when it has ended.
		/// </summary>
		public static void Navigate(DeviceProfile host, int delay, NavigationOptions options)
		{
			if (host == null)
				return;
			if (options != null && options.Action != null)
				host.AfterExit += options.Action;
			if (delay > 0)
				Thread.Sleep(delay);
			host.Exit();
		}

		public static void OpenStorePage(DeviceProfile host, int delay, NavigationOptions options)
		{
			Navigate(host, delay, options);
		}

		public static void A(DeviceProfile host, int delay, NavigationOptions options)
		{
			Navigate(host, delay, options);
		}

		/// <summary>Opens a file with the system's program for it.</summary>
		public static bool OpenFile(string path)
		{
			try
			{
				Process.Start(new ProcessStartInfo(path) { UseShellExecute = true });
				return true;
			}
			catch (Exception ex)
			{
				Core.Log.Exception(ex, path);
				return false;
			}
		}

		public static bool a(string path)
		{
			return OpenFile(path);
		}

		#endregion

		#region Random values

		public static float RandomRange(float min, float max, bool allowNegative)
		{
			return RandomHelper.NextFloatInRange(min, max, allowNegative);
		}

		public static float A(float min, float max, bool allowNegative)
		{
			return RandomRange(min, max, allowNegative);
		}

		public static float RandomUpTo(float range, bool allowNegative)
		{
			return RandomHelper.NextFloat(range, allowNegative);
		}

		public static double RandomUpTo(double range, bool allowNegative)
		{
			return RandomHelper.NextFloat((float)range, allowNegative);
		}

		/// <summary>True once in odds times.</summary>
		public static bool Chance(int odds)
		{
			return RandomHelper.NextChance(odds);
		}

		#endregion

		#region Waves

		/// <summary>
		/// Moves the phase on by step (in cycles) and returns the wave at it, from 0 up to 1 and
		/// back to 0 over one cycle; wrapped tells that a cycle ended.
		/// </summary>
		public static float AdvanceWave(ref float phase, float step, out bool wrapped)
		{
			phase += step;
			wrapped = false;
			if (phase >= 1f || phase < 0f)
			{
				phase -= (float)Math.Floor(phase);
				wrapped = true;
			}
			return 0.5f - 0.5f * (float)Math.Cos(phase * MathHelper.TwoPi);
		}

		public static float AdvanceWave(ref float phase, float step)
		{
			bool wrapped;
			return AdvanceWave(ref phase, step, out wrapped);
		}

		public static float A(ref float phase, float step)
		{
			return AdvanceWave(ref phase, step);
		}

		public static float Oscillate(ref float phase, float step, out bool cycled)
		{
			return AdvanceWave(ref phase, step, out cycled);
		}

		/// <summary>Moves value toward target by at most step; true once it is there.</summary>
		public static bool MoveTowards(ref Vector3 value, ref Vector3 target, float step, out float remaining)
		{
			Vector3 difference = target - value;
			remaining = difference.Length();
			if (remaining <= step)
			{
				value = target;
				remaining = 0f;
				return true;
			}
			value += difference / remaining * step;
			remaining -= step;
			return false;
		}

		public static bool MoveTowards(ref Engine.ColourRGBA value, Engine.ColourRGBA target, float step, out float remaining)
		{
			Vector4 current = new Vector4(value.R, value.G, value.B, value.Alpha);
			Vector4 difference = new Vector4(target.R, target.G, target.B, target.Alpha) - current;
			remaining = difference.Length();
			bool reached = remaining <= step;
			if (reached)
			{
				current += difference;
				remaining = 0f;
			}
			else
			{
				current += difference / remaining * step;
				remaining -= step;
			}
			value.R = current.X;
			value.G = current.Y;
			value.B = current.Z;
			value.Alpha = current.W;
			return reached;
		}

		#endregion

		#region Time and comparisons

		/// <summary>Waits the given seconds.</summary>
		public static void A(double seconds)
		{
			Thread.Sleep(TimeSpan.FromSeconds(seconds));
		}

		/// <summary>True at most once per interval (seconds of game time); last holds the time it was last true.</summary>
		public static bool A(DeviceProfile host, ref double last, double interval)
		{
			if (host == null)
				return false;
			if (host.NX - last < interval && host.NX >= last)
				return false;
			last = host.NX;
			return true;
		}

		public static bool NearlyEqual(float a, float b)
		{
			return Math.Abs(a - b) < 0.0001f;
		}

		/// <summary>The two versions are the same.</summary>
		public static bool A(float a, float b)
		{
			return NearlyEqual(a, b);
		}

		public static string FormatVersion(float version)
		{
			return version.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
		}

		public static string A(float version)
		{
			return FormatVersion(version);
		}

		/// <summary>A byte count in kilobytes with the given decimals.</summary>
		public static string A(long bytes, int decimals)
		{
			return (bytes / 1024.0).ToString("F" + decimals, System.Globalization.CultureInfo.InvariantCulture) + Resources.StringTable.KB();
		}

		private static readonly Regex MailPattern = new Regex(@"^[^@\s]+@[^@\s]+\.[^@\s]+$");

		/// <summary>A well-formed e-mail address no longer than maxLength (-1: any length).</summary>
		public static bool A(string address, int maxLength)
		{
			if (string.IsNullOrEmpty(address))
				return false;
			if (maxLength >= 0 && address.Length > maxLength)
				return false;
			return MailPattern.IsMatch(address);
		}

		#endregion

		#region System mouse speed

		/// <summary>Reads the system mouse speed (only Windows has one to read).</summary>
		public static bool CaptureState(ref CursorState state)
		{
			if (!RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
				return false;
			int speed = 0;
			if (!SystemParametersInfo(GetMouseSpeed, 0, ref speed, 0))
				return false;
			state.Speed = speed;
			state.Captured = true;
			return true;
		}

		/// <summary>Sets the speed (1 to 20) in the state.</summary>
		public static void SetSpeed(ref CursorState state, int speed)
		{
			state.Speed = Math.Max(1, Math.Min(20, speed));
		}

		public static void ApplyState(ref CursorState state)
		{
			if (!state.Captured || !RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
				return;
			SystemParametersInfo(SetMouseSpeed, 0, new IntPtr(state.Speed), 0);
		}

		#endregion

		/// <summary>A value that runs along a curve over time, driven by the host's frame time.</summary>
		public class Pulse
		{
			public enum CurveKind
			{
				None,
				Linear,
				Smooth,
				Bounce,
				Overshoot,
			}

			public enum PulseMode
			{
				Once,
				Oscillate,
			}

			private readonly DeviceProfile host;
			private readonly PulseMode mode;
			private float position;
			private double elapsed;

			public CurveKind Kind;
			public float Rate;
			public float Value;
			/// <summary>Seconds of one period of Update.</summary>
			public double Period = 1d;
			/// <summary>Seconds at the start of each period that the value takes to rise.</summary>
			public double Delay;

			public Pulse(DeviceProfile host) : this(host, PulseMode.Oscillate, 1f)
			{
			}

			public Pulse(DeviceProfile host, PulseMode mode, float rate)
			{
				this.host = host;
				this.mode = mode;
				Kind = CurveKind.Smooth;
				Rate = rate;
			}

			public Pulse(DeviceProfile host, CurveKind kind, float rate)
			{
				this.host = host;
				mode = PulseMode.Once;
				Kind = kind;
				Rate = rate;
				position = rate < 0f ? 1f : 0f;
				Value = Curve(position);
			}

			private float Curve(float t)
			{
				switch (Kind)
				{
					case CurveKind.Linear:
						return t;
					case CurveKind.Smooth:
						return t * t * (3f - 2f * t);
					case CurveKind.Bounce:
						if (t < 1f / 2.75f)
							return 7.5625f * t * t;
						if (t < 2f / 2.75f)
							return 7.5625f * (t -= 1.5f / 2.75f) * t + 0.75f;
						if (t < 2.5f / 2.75f)
							return 7.5625f * (t -= 2.25f / 2.75f) * t + 0.9375f;
						return 7.5625f * (t -= 2.625f / 2.75f) * t + 0.984375f;
					case CurveKind.Overshoot:
						return 1f + 2.70158f * (float)Math.Pow(t - 1f, 3) + 1.70158f * (float)Math.Pow(t - 1f, 2);
					default:
						return t;
				}
			}

			/// <summary>Moves on by the frame time; finished once the curve has run to its end.</summary>
			public float Step(out bool finished)
			{
				float delta = host == null ? 0f : host.NY;
				if (mode == PulseMode.Oscillate)
				{
					Value = AdvanceWave(ref position, delta * Rate, out finished);
					return Value;
				}
				position += delta * Rate;
				finished = position >= 1f || position <= 0f;
				position = MathHelper.Clamp(position, 0f, 1f);
				Value = Curve(position);
				return Value;
			}

			public float Sample(out bool wrapped)
			{
				return Step(out wrapped);
			}

			/// <summary>Moves on by the frame time; true when a period ended.</summary>
			public bool Update()
			{
				elapsed += host == null ? 0d : host.NY;
				bool ended = elapsed >= Period;
				if (ended)
					elapsed -= Period;
				Value = Delay > 0d && elapsed < Delay ? (float)(elapsed / Delay) : 1f;
				return ended;
			}
		}

		/// <summary>A glow between two levels, turning at a rate in cycles per second.</summary>
		public class SpinnerAnimation
		{
			private readonly DeviceProfile host;
			private readonly float rate;
			private readonly float high;
			private readonly float low;
			private readonly float phase;

			public SpinnerAnimation(DeviceProfile host, float rate, float high, float low, float phase)
			{
				this.host = host;
				this.rate = rate;
				this.high = high;
				this.low = low;
				this.phase = phase;
			}

			public float GetValue()
			{
				float t = (float)(host.NX * rate / MathHelper.TwoPi) + phase;
				float wave = 0.5f - 0.5f * (float)Math.Cos(t * MathHelper.TwoPi);
				return low + (high - low) * wave;
			}
		}
	}
}
