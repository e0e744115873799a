namespace App.Toolkit
{
	/// <summary>
	/// A screen (or task) id: the 32-bit FNV-1a hash of its key string, so it can be saved as a
	/// number and compared cheaply. Zero is no id.
	/// </summary>
	public struct InputEvent
	{
		private uint id;

		public static readonly InputEvent None = new InputEvent(0u);

		public static readonly InputEvent Default = None;

		public static readonly InputEvent TA = None;

		public InputEvent(string key)
		{
			uint hash = 2166136261u;
			if (key != null)
			{
				foreach (char c in key)
				{
					hash ^= c;
					hash *= 16777619u;
				}
			}
			id = hash;
		}

		public InputEvent(uint value)
		{
			id = value;
		}

		public bool IsValid()
		{
			return id != 0u;
		}

		public bool a() { return IsValid(); }

		/// <summary>
		/// The GUI hands this in when it is made: whether a screen shows or is one to go back to.
		/// </summary>
		public static System.Func<InputEvent, bool> StackCheck;

		/// <summary>
		/// Whether a GUI shows this screen or has it to go back to.
		/// </summary>
		public bool IsStacked() { return StackCheck != null && StackCheck(this); }

		/// <summary>
		/// Whether a saved id number is a valid id.
		/// </summary>
		public static bool A(uint value, bool log) { return new InputEvent(value).IsValid(); }

		public static explicit operator uint(InputEvent e) { return e.id; }

		public static explicit operator InputEvent(uint value) { return new InputEvent(value); }

		public static bool operator ==(InputEvent a, InputEvent b) { return a.id == b.id; }

		public static bool operator !=(InputEvent a, InputEvent b) { return a.id != b.id; }

		public override bool Equals(object obj) { return obj is InputEvent && ((InputEvent)obj).id == id; }

		public override int GetHashCode() { return (int)id; }

		public override string ToString() { return id.ToString(); }
	}
}
