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
		/// Shows the text under the title with the given buttons; the GUI's prompt has no icons.
		/// </summary>
		public static void Show(GuiManager device, GuiManager gui, string title, string text, ButtonSet buttons, IconKind icon)
		{
			GuiManager target = gui != null ? gui : device;
			if (target == null)
			{
				Core.Diagnostics2.ReportNull(null);
				return;
			}
			target.ShowMessage(title, text);
		}
	}
}
