namespace CardsCore
{
	public partial class Cards
	{
		/// <summary>
		/// Gives the texture file of a kind for the host and deck (preferred picks the device's
		/// own variant).
		/// </summary>
		public delegate string CardOptions2(Core.DeviceProfile host, Cards cards, TextureFilenameType type, bool preferred);
	}
}
