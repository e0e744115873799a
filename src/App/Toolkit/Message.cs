namespace App.Toolkit
{
	/// <summary>
	/// The draw layer a screen context passes to its active screen's message slot: the part of
	/// the frame under the panels, between them and over them.
	/// </summary>
	public enum Message
	{
		Background = 0,
		Middle = 1,
		Foreground = 2,
		XZ = Foreground,
		Render = Foreground
	}
}
