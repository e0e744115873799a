using App.Toolkit;

namespace App.Screens
{
	/// <summary>
	/// The GUI lays its pages out on a 640 by 480 design space; the host's scaler maps that space
	/// onto the window.
	/// </summary>
	public static class GuiScaler
	{
		public static void Apply(Core.DeviceProfile host, GuiManager gui)
		{
			host.NO.SetTargetSize(640, 480, false);
		}
	}
}
