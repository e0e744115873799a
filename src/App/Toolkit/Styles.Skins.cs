using App.Screens2;
using Core;
using Engine;

namespace App.Toolkit
{
	/// <summary>
	/// The skin slots under the names the data loader uses (Slot01 is the first SpriteSlot).
	/// </summary>
	public enum SkinSlots
	{
		Slot01 = 0,
		Slot02 = 1,
		Slot03 = 2,
		Slot04 = 3,
		Slot05 = 4,
		Slot06 = 5,
		Slot07 = 6,
		Slot08 = 7,
		Slot09 = 8,
		Slot10 = 9,
		Slot11 = 10,
		Slot12 = 11,
		Slot13 = 12,
		Slot14 = 13,
		Slot15 = 14,
		Slot16 = 15,
		Slot17 = 16,
		Slot18 = 17,
		Slot19 = 18,
		Slot20 = 19,
		Slot21 = 20,
		Slot22 = 21,
		Slot23 = 22,
		Slot24 = 23,
		Slot25 = 24,
		Slot26 = 25,
		Slot27 = 26,
		Slot28 = 27,
		Slot29 = 28,
		Slot30 = 29,
		Slot31 = 30,
		Slot32 = 31,
		Slot33 = 32,
		Slot34 = 33,
		Slot35 = 34
	}

	/// <summary>
	/// The quad parts of a skin under the names the data loader uses.
	/// </summary>
	public enum ColorRole
	{
		Normal = Styles.QuadPart.Primary,
		Hover = Styles.QuadPart.Secondary,
		Pressed = Styles.QuadPart.Tertiary,
		Disabled = Styles.QuadPart.Quaternary
	}

	/// <summary>
	/// GuiManager.Skins is the Styles of the GUI; the data loader calls its members under these
	/// older names.
	/// </summary>
	public static class StylesSkinNames
	{
		public static bool LoadTexture(this Styles skins, string key, string path, bool smooth, CardPile.LoadMode mode) { return skins.AddImage(key, path, smooth, mode); }

		public static Styles.Sprite CreateSkin(this Styles skins, string key, string texture, TexCoords uv, string up, TexCoords upUv, string down, TexCoords downUv, string focus, TexCoords focusUv) { return skins.AddSprite(key, texture, uv, up, upUv, down, downUv, focus, focusUv); }

		public static bool SetBorder(this Styles skins, string key, int horizontalSlices, float horizontalCenter, float horizontalBorder, int verticalSlices, float verticalCenter, float verticalBorder) { return skins.SetTiling(key, horizontalSlices, horizontalCenter, horizontalBorder, verticalSlices, verticalCenter, verticalBorder); }

		public static bool SetMetrics(this Styles skins, string key, float paddingX, float paddingY, float paddingBottom) { return skins.SetOffset(key, paddingX, paddingY, paddingBottom); }

		public static bool BindSkin(this Styles skins, SkinSlots slot, string key, string texture, TexCoords uv, string up, TexCoords upUv, string down, TexCoords downUv, string focus, TexCoords focusUv) { return skins.AddSlotSprite((Styles.SpriteSlot)slot, key, texture, uv, up, upUv, down, downUv, focus, focusUv); }

		public static bool SetColor(this Styles skins, string key, ColorRole role, float r, float g, float b, float a) { return skins.SetQuadTint(key, (Styles.QuadPart)role, r, g, b, a); }

		public static bool ResetSlot(this Styles skins, SkinSlots slot) { return skins.ClearSlot((Styles.SpriteSlot)slot); }

		public static bool SetColor(this Styles skins, SkinSlots slot, ColorRole role, float r, float g, float b, float a) { return skins.SetQuadTint((Styles.SpriteSlot)slot, (Styles.QuadPart)role, r, g, b, a); }

		public static bool SetColor(this Styles skins, Styles.Icons state, ColorRole role, float r, float g, float b, float a) { return skins.SetQuadTint(state, (Styles.QuadPart)role, r, g, b, a); }

		public static bool BindSkin(this Styles skins, Styles.Icons state, string key, string texture, TexCoords uv, string up, TexCoords upUv, string down, TexCoords downUv, string focus, TexCoords focusUv) { return skins.AddStateSprite(state, key, texture, uv, up, upUv, down, downUv, focus, focusUv); }

		public static bool ResetSlot(this Styles skins, Styles.Icons state) { return skins.ClearState(state); }
	}
}
