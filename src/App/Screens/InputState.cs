using App.Toolkit;

namespace App.Screens
{
	/// <summary>
	/// The input the GUI is taking when a screen changes: Reset drops a pressed control, an open
	/// text edit and a pending action, so nothing held during the switch carries into the next
	/// screen.
	/// </summary>
	public class InputState
	{
		private static InputState instance;
		private GuiManager gui;

		public static InputState GetInstance()
		{
			if (instance == null)
				instance = new InputState();
			return instance;
		}

		public void Attach(GuiManager gui)
		{
			this.gui = gui;
		}

		public void Reset()
		{
			if (gui == null)
				return;
			gui.SetActionKind(GuiManager.ActionKind.None);
		}
	}
}
