using App.Toolkit;
using Core;

namespace CardsCore
{
	/// <summary>
	/// The host's and the toolkit's members under the names the Cards files call them by.
	/// </summary>
	internal static class HostCalls
	{
		public static void Begin(this SpriteRenderer renderer, bool ortho) { renderer.F(ortho); }

		public static void End(this SpriteRenderer renderer) { renderer.ak(); }

		/// <summary>
		/// Sets the part of the texture drawn, mirrored across with mirror.
		/// </summary>
		public static void SetUvs(this CardPile pile, float u1, float v1, float u2, float v2, bool mirror)
		{
			Engine.TexCoords coords = new Engine.TexCoords(u1, v1, u2, v2);
			pile.a(ref coords, mirror);
		}

		public static void SetTexCoords(this CardPile pile, ref Engine.TexCoords coords) { pile.A(ref coords); }

		public static void SetColour(this CardPile pile, ref Engine.ColourRGBA colour) { pile.SetTint(colour.R, colour.G, colour.B, colour.Alpha); }

		public static bool IsOpen(this LineReader reader) { return reader.StartIteration(); }

		public static bool BeginRead(this LineReader reader) { return reader.StartIteration(); }

		public static string NextLine(this LineReader reader) { return reader.NextEntry(); }

		public static string GetValue(this LineReader reader, string name) { return reader.GetChildPath(name); }

		public static void Finish(this LineReader reader) { reader.EndIteration(); }

		public static void EndRead(this LineReader reader) { reader.EndIteration(); }

		public static void Close(this LineReader reader) { reader.Reset(); }
	}
}
