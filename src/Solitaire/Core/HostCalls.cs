using App.Toolkit;
using GameHost = Core.DeviceProfile;

namespace Solitaire.Core
{
	/// <summary>
	/// The host's and the toolkit's members under the names GenClass calls them by.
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
		/// The window is wider than tall (al() is the other way round).
		/// </summary>
		public static bool aM(this GameHost host)
		{
			return host.IsLandscape();
		}

		/// <summary>
		/// The time scale, in thousandths, that autoplay keeps and puts back.
		/// </summary>
		public static int W(this GameHost host)
		{
			return (int)System.Math.Round(host.TimeScale * 1000f);
		}

		public static void A(this GameHost host, int timeScale)
		{
			host.TimeScale = timeScale / 1000f;
		}

		public static void a(this GameHost host, int timeScale)
		{
			host.TimeScale = timeScale / 1000f;
		}

		public static bool A<T>(this CryptoStore store, string folder, string file, T value)
		{
			return store.SaveObjectNamed<T>(folder, file, value);
		}

		public static T A<T>(this CryptoStore store, string folder, string file)
		{
			return store.LoadObjectNamed<T>(folder, file);
		}

		public static T B<T>(this CryptoStore store, string file)
		{
			return store.LoadObject<T>(file);
		}
	}
}
