using Core;

namespace CardsCore
{
	/// <summary>
	/// The host's members under the names the Cards files call them by.
	/// </summary>
	internal static class HostCalls
	{
		/// <summary>
		/// Sets the part of the texture drawn, mirrored across with mirror.
		/// </summary>
		public static void SetUvs(this CardPile pile, float u1, float v1, float u2, float v2, bool mirror)
		{
			pile.SetUvs(mirror ? u2 : u1, v1, mirror ? u1 : u2, v2);
		}
	}
}
