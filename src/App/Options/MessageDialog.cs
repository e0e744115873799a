namespace App.Toolkit
{
	/// <summary>
	/// A message box shown through the GUI's prompt.
	/// </summary>
	public static class MessageDialog
	{
		public enum ButtonSet
		{
			Ok
		}

		public enum IconKind
		{
			Info
		}

		/// <summary>
		/// Shows the text under the title with the given buttons through the GUI of the device; the
		/// GUI's prompt has no icons.
		/// </summary>
		public static void Show(Core.DeviceProfile device, GuiManager gui, string title, string text, ButtonSet buttons, IconKind icon)
		{
			if (gui == null)
			{
				Core.Log.ReportNull(null);
				return;
			}
			gui.ShowMessage(title, text);
		}
	}
}
