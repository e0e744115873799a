using GameHost = Core.DeviceProfile;

namespace Solitaire.Core
{
	/// <summary>
	/// The host's members under the names GameCore calls them by.
	/// </summary>
	internal static class HostCalls
	{
		/// <summary>
		/// A folder in the game's folder.
		/// </summary>
		public static string GetFolderPath(this GameHost host, string folder, bool create)
		{
			return host.CombinePath(folder, create);
		}

		/// <summary>
		/// A file in a folder of the game's folder.
		/// </summary>
		public static string GetFilePath(this GameHost host, string folder, string file, bool create)
		{
			string path = host.CombinePath(folder, create);
			if (path == null)
				return null;
			return System.IO.Path.Combine(path, file);
		}

		/// <summary>
		/// Starts a loop that draws its own frames (autoplay's); A(frame) draws one, a(frame) ends it.
		/// </summary>
		public static int W(this GameHost host)
		{
			return host.PushFrame();
		}

		public static void a(this GameHost host, int frame)
		{
			host.PopFrame(frame);
		}
	}
}
