/*
 * Draws small icons from one texture divided into a 4 by 4 grid. The constructor builds a table of
 * texture coordinates indexed by icon id. LoadTexture must then succeed before DrawIcon draws
 * anything, and ReleaseTexture drops the texture again. DrawAt instead places an icon through a
 * Widget at one of eight fixed slots with a given opacity, and ResetBatch calls bZ on the widget
 * after a null check.
 */
using Core;
using App.Toolkit;
using App.Sessions;
using Resources;
using CardPile = Core.CardPile;

namespace App.Toolkit
{
	public class IconSheet
	{
		public enum IconSlot
		{
			MiddleLeft,
			MiddleRight,
			MiddleCenter,
			UpperLeft,
			UpperRight,
			UpperCenter,
			OuterLeft,
			OuterRight
		}
		/// <summary>
		/// KeyPrefix followed by a StringTable part; LoadTexture loads from this path.
		/// </summary>
		private static readonly string TexturePath = DeviceProfile.KeyPrefix + StringTable.aAw();
		private Core.DeviceProfile profile;
		private CardPile texture;
		private Engine.TexCoords[] texCoords;
		public IconSheet(Core.DeviceProfile profile)
		{
			this.profile = profile;
			this.BuildTexCoords();
		}
		/// <summary>
		/// The index is the icon id, and each cell is a quarter of the texture on both axes, e.g.
		/// id 2 is the top-left cell (0,0)-(0.25,0.25). Ids don't follow grid order: 7 and 8 swap
		/// columns and the third row holds 20, 21, 18, 19. Ids 14 to 17 are built from cells 18 and
		/// 19, so they show the same images as those ids.
		/// </summary>
		private void BuildTexCoords()
		{
			this.texCoords = new Engine.TexCoords[22];
			this.texCoords[2] = new Engine.TexCoords(0f, 0f, 0.25f, 0.25f);
			this.texCoords[3] = new Engine.TexCoords(0.25f, 0f, 0.5f, 0.25f);
			this.texCoords[4] = new Engine.TexCoords(0.5f, 0f, 0.75f, 0.25f);
			this.texCoords[5] = new Engine.TexCoords(0.75f, 0f, 1f, 0.25f);
			this.texCoords[6] = new Engine.TexCoords(0f, 0.25f, 0.25f, 0.5f);
			this.texCoords[8] = new Engine.TexCoords(0.25f, 0.25f, 0.5f, 0.5f);
			this.texCoords[7] = new Engine.TexCoords(0.5f, 0.25f, 0.75f, 0.5f);
			this.texCoords[9] = new Engine.TexCoords(0.75f, 0.25f, 1f, 0.5f);
			this.texCoords[20] = new Engine.TexCoords(0f, 0.5f, 0.25f, 0.75f);
			this.texCoords[21] = new Engine.TexCoords(0.25f, 0.5f, 0.5f, 0.75f);
			this.texCoords[18] = new Engine.TexCoords(0.5f, 0.5f, 0.75f, 0.75f);
			this.texCoords[19] = new Engine.TexCoords(0.75f, 0.5f, 1f, 0.75f);
			this.texCoords[10] = new Engine.TexCoords(0f, 0.75f, 0.25f, 1f);
			this.texCoords[11] = new Engine.TexCoords(0.25f, 0.75f, 0.5f, 1f);
			this.texCoords[12] = new Engine.TexCoords(0.5f, 0.75f, 0.75f, 1f);
			this.texCoords[13] = new Engine.TexCoords(0.75f, 0.75f, 1f, 1f);
			this.texCoords[14] = new Engine.TexCoords(ref this.texCoords[18]);
			this.texCoords[15] = new Engine.TexCoords(ref this.texCoords[18]);
			this.texCoords[16] = new Engine.TexCoords(ref this.texCoords[19]);
			this.texCoords[17] = new Engine.TexCoords(ref this.texCoords[19]);
			// Pulls every edge 0.03 inward across all 22 entries, so cell 2 becomes
			// (0.03,0.03)-(0.22,0.22) and sampling stays away from the neighbouring cells.
			for (int i = 0; i < this.texCoords.Length; i++)
			{
				this.texCoords[i].TU1 += 0.03f;
				this.texCoords[i].TV1 += 0.03f;
				this.texCoords[i].TU2 -= 0.03f;
				this.texCoords[i].TV2 -= 0.03f;
			}
		}
		/// <summary>
		/// Creates the CardPile once and reuses it afterwards. On a failed load the reference is
		/// dropped, so the next call starts with a fresh one. Returns whether the texture is
		/// usable.
		/// </summary>
		public bool LoadTexture()
		{
			if (this.texture == null)
			{
				this.texture = new CardPile(this.profile, null, false);
			}
			if (!this.texture.A(IconSheet.TexturePath, true, CardPile.LoadMode.aXY))
			{
				this.texture = null;
				return false;
			}
			return true;
		}
		/// <summary>
		/// After the first call texture is null, so a second call does nothing.
		/// </summary>
		public void ReleaseTexture()
		{
			if (this.texture != null)
			{
				this.texture.e();
				this.texture = null;
			}
		}
		public CardPile GetTexture()
		{
			return this.texture;
		}
		/// <summary>
		/// icon must be in 0 to 21. A missing table is logged and answered with default
		/// coordinates.
		/// </summary>
		public Engine.TexCoords GetTexCoords(InputRouter.IconId icon)
		{
			if (this.texCoords == null)
			{
				Log.h(null);
				return default(Engine.TexCoords);
			}
			return this.texCoords[(int)icon];
		}
		/// <summary>
		/// Returns silently when the profile has no No object or no texture is loaded; only a
		/// missing table is logged. The coordinates and the area are given to the texture before h
		/// is called, in that order.
		/// </summary>
		public void DrawIcon(InputRouter.IconId icon, [Tracked] ref Engine.Dimension area)
		{
			if (this.texCoords == null)
			{
				Log.h(null);
				return;
			}
			if (this.profile.No == null)
			{
				return;
			}
			if (this.texture == null)
			{
				return;
			}
			this.texture.A(ref this.texCoords[(int)icon]);
			this.texture.A(ref area);
			this.texture.h();
		}
		/// <summary>
		/// Width scales with profile.NO.RD while the height stays 17. The x positions are 6, 56 and
		/// 94 for left, centre and right, with -6 and 106 for the outer slots; y is 50 for the
		/// middle and outer slots and 24 for the upper ones. An unknown slot is logged, but the
		/// opacity is still set.
		/// </summary>
		public void DrawAt(Widget batch, InputRouter.IconId icon, IconSheet.IconSlot slot, float opacity)
		{
			if (batch == null)
			{
				Log.B(null);
				return;
			}
			batch.A(this.texture, 0);
			// Goes through GetTexCoords, so a missing table gives default coordinates instead of
			// an index into null.
			Engine.TexCoords coords = this.GetTexCoords(icon);
			batch.A(ref coords);
			float width = 17f * this.profile.NO.RD;
			switch (slot)
			{
				case IconSheet.IconSlot.MiddleLeft:
					batch.d(6f, 50f, width, 17f);
					break;
				case IconSheet.IconSlot.MiddleRight:
					batch.d(94f, 50f, width, 17f);
					break;
				case IconSheet.IconSlot.MiddleCenter:
					batch.d(56f, 50f, width, 17f);
					break;
				case IconSheet.IconSlot.UpperLeft:
					batch.d(6f, 24f, width, 17f);
					break;
				case IconSheet.IconSlot.UpperRight:
					batch.d(94f, 24f, width, 17f);
					break;
				case IconSheet.IconSlot.UpperCenter:
					batch.d(56f, 24f, width, 17f);
					break;
				case IconSheet.IconSlot.OuterLeft:
					batch.d(-6f, 50f, width, 17f);
					break;
				case IconSheet.IconSlot.OuterRight:
					batch.d(106f, 50f, width, 17f);
					break;
				default:
					Log.e(StringTable.aAW() + slot.ToString());
					break;
			}
			batch.o(opacity);
		}
		public void ResetBatch(Widget batch)
		{
			if (batch == null)
			{
				Log.B(null);
				return;
			}
			batch.bZ();
		}
	}
}
