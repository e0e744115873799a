using App.Screens2;
using Microsoft.Xna.Framework.Input;

namespace App.Toolkit
{
	/// <summary>
	/// The characters that key commands type into a text field, and the modifier keys held.
	/// </summary>
	public static class KeyMap
	{
		/// <summary>
		/// The character a key command types, or null; letters come upper-case (the text box lowers them
		/// when shift is not held).
		/// </summary>
		public static char? A(GameCommand key, bool shifted)
		{
			if (key >= GameCommand.Digit0 && key <= GameCommand.Digit9)
				return (char)('0' + (key - GameCommand.Digit0));
			if (key >= GameCommand.LetterA && key <= GameCommand.LetterZ)
				return (char)('A' + (key - GameCommand.LetterA));
			switch (key)
			{
				case GameCommand.mh: return '-';
				case GameCommand.mi: return '.';
				case GameCommand.mX: return ' ';
				case GameCommand.lJ: return 'C';
				case GameCommand.NA: return 'V';
				default: return null;
			}
		}

		/// <summary>
		/// Shift is held.
		/// </summary>
		public static bool aB()
		{
			KeyboardState state = Keyboard.GetState();
			return state.IsKeyDown(Keys.LeftShift) || state.IsKeyDown(Keys.RightShift);
		}

		/// <summary>
		/// Control is held.
		/// </summary>
		public static bool ab()
		{
			KeyboardState state = Keyboard.GetState();
			return state.IsKeyDown(Keys.LeftControl) || state.IsKeyDown(Keys.RightControl);
		}

		public static bool aD() { return ab(); }

		/// <summary>
		/// Alt is held.
		/// </summary>
		public static bool ad()
		{
			KeyboardState state = Keyboard.GetState();
			return state.IsKeyDown(Keys.LeftAlt) || state.IsKeyDown(Keys.RightAlt);
		}

		/// <summary>
		/// A modifier that keeps keys from typing (control or alt) is held.
		/// </summary>
		public static bool aE() { return ab() || ad(); }
	}
}
