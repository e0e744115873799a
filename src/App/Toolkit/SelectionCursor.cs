/*
 * Draws a single textured cursor sprite with its own SpriteBatch. Setting Variant, Level, Opacity
 * or Flip immediately recomputes the source cell, size, hotspot offset and tint in UpdateLayout.
 * PositionAt then places the sprite so the hotspot sits on a point, and DrawCursor renders it.
 * TryInitialize must succeed before drawing, since DrawCursor returns quietly without a batch or
 * texture, and Release undoes it. Names holds a small set of localized labels, rebuilt when the
 * language changes.
 */
using System;
using Resources;
using CardPile = Core.CardPile;
using Animator = Core.SpriteRenderer;
using Core;
using App.Toolkit;
using App.Sessions;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace App.Toolkit
{
	public class SelectionCursor
	{
		public const sbyte DefaultLevel = 5;
		public const sbyte MaxLevel = 8;
		public const float MinOpacity = 0.1f;
		public const float FullOpacity = 1f;
		private static readonly string TexturePath = DeviceProfile.KeyPrefix + StringTable.aAz();
		private Core.DeviceProfile profile;
		private CardPile texture;
		private Color tint;
		public string[] Names;
		private sbyte variant;
		private sbyte level;
		private float opacity;
		private sbyte flip;
		private Engine.Size size;
		private SpriteBatch spriteBatch;
		private BlendState blendState;
		private Vector2 offset;
		private Rectangle sourceRect;
		private Rectangle destRect;
		private string languageName;
		/// <summary>
		/// Each setter here stores the value and reruns UpdateLayout, so the change shows on the
		/// next DrawCursor without any other call.
		/// </summary>
		public sbyte Variant
		{
			get
			{
				return this.variant;
			}
			set
			{
				this.variant = value;
				this.UpdateLayout();
			}
		}
		public sbyte Level
		{
			get
			{
				return this.level;
			}
			set
			{
				this.level = value;
				this.UpdateLayout();
			}
		}
		public float Opacity
		{
			get
			{
				return this.opacity;
			}
			set
			{
				this.opacity = value;
				this.UpdateLayout();
			}
		}
		public sbyte Flip
		{
			get
			{
				return this.flip;
			}
			set
			{
				this.flip = value;
				this.UpdateLayout();
			}
		}
		/// <summary>
		/// The language handler keeps Names current. destRect starts at 10 by 10 only as a
		/// placeholder, because UpdateLayout replaces its width and height right away.
		/// </summary>
		public SelectionCursor(Core.DeviceProfile profile)
		{
			this.profile = profile;
			this.RefreshNames();
			LanguageManager.AddLanguageChanged(new LanguageManager.LanguageChangedHandler(this.OnLanguageChanged));
			this.variant = 0;
			this.level = 0;
			this.opacity = 1f;
			this.destRect = new Rectangle(0, 0, 10, 10);
			this.UpdateLayout();
		}
		/// <summary>
		/// Ignores the argument and rereads the current language through RefreshNames.
		/// </summary>
		private void OnLanguageChanged(string language)
		{
			this.RefreshNames();
		}
		/// <summary>
		/// Keeps the current Names when StringUtil.A is true for the cached author name and the
		/// current one. Otherwise it takes the defaults from StringTable and, if the section
		/// exists, replaces each with the phrase at the same index; a missing phrase leaves null in
		/// that slot through the ?. operator.
		/// </summary>
		private void RefreshNames()
		{
			if (StringUtil.A(this.languageName, LanguageManager.GetCurrentLanguageAuthor()))
			{
				return;
			}
			this.Names = new string[]
			{
				StringTable.qF(),
				StringTable.aAX(),
				StringTable.aAx(),
				StringTable.aAY(),
				StringTable.aAy()
			};
			if (LanguageManager.HasSection(StringTable.aAZ()))
			{
				for (int i = 0; i < this.Names.Length; i++)
				{
					this.Names[i] = LanguageManager.GetPhraseAtAlias(StringTable.aAZ(), i)?.Value();
				}
			}
			this.languageName = LanguageManager.GetCurrentLanguageAuthor();
		}
		/// <summary>
		/// Returns false, with neither a texture nor a batch kept, when loading fails. A
		/// SpriteBatch failure is logged, and Release then drops the texture as well, so a true
		/// result means both exist. blendState is taken from the profile only after both succeed.
		/// </summary>
		public bool TryInitialize()
		{
			if (this.texture == null)
			{
				this.texture = new CardPile(this.profile, null, false);
			}
			if (!this.texture.A(SelectionCursor.TexturePath, true, CardPile.LoadMode.aXY))
			{
				this.texture = null;
				this.spriteBatch = null;
				return false;
			}
			try
			{
				this.spriteBatch = new SpriteBatch(this.profile.GraphicsDevice);
			}
			catch (Exception ex)
			{
				Log.A(ex, null);
				this.spriteBatch = null;
				this.Release();
				return false;
			}
			this.blendState = this.profile.No.A(Animator.BlendMode.atb);
			this.UpdateLayout();
			return true;
		}
		/// <summary>
		/// Calls e on the texture and drops it, then clears the batch reference, so DrawCursor
		/// stops drawing until TryInitialize runs again.
		/// </summary>
		public void Release()
		{
			if (this.texture != null)
			{
				this.texture.e();
				this.texture = null;
			}
			this.spriteBatch = null;
		}
		/// <summary>
		/// Variants 2, 3 and 4 pick their own cells; any other value, including 0 and 1, uses the
		/// 95 by 127 cell at the origin. Size grows by 12 per level from 17 by 23, so level 5 gives
		/// 77 by 83. The base hotspot (12, 8) is scaled by size over source size, e.g. 12*77/95 ≈
		/// 9.73 and 8*83/127 ≈ 5.23, before going through ColourBlender.a.
		/// </summary>
		private void UpdateLayout()
		{
			if (this.variant == 2)
			{
				this.sourceRect = new Rectangle(0, 128, 95, 127);
			}
			else
			{
				if (this.variant == 3)
				{
					this.sourceRect = new Rectangle(128, 0, 127, 127);
				}
				else
				{
					if (this.variant == 4)
					{
						this.sourceRect = new Rectangle(128, 128, 127, 127);
					}
					else
					{
						this.sourceRect = new Rectangle(0, 0, 95, 127);
					}
				}
			}
			this.size = new Engine.Size((float)(17 + (int)this.level * 12), (float)(23 + (int)this.level * 12));
			this.offset = new Vector2(12f, 8f);
			this.offset.X = ColourBlender.a(this.offset.X * this.size.W / (float)this.sourceRect.Width);
			this.offset.Y = ColourBlender.a(this.offset.Y * this.size.H / (float)this.sourceRect.Height);
			// White, with alpha set to opacity, used as the draw colour.
			this.tint = new Color(1f, 1f, 1f, this.opacity);
			this.destRect.Width = (int)this.size.W;
			this.destRect.Height = (int)this.size.H;
			// Only a flip of 1 mirrors the sprite, negating both the width and the X offset
			// together.
			if (this.flip == 1)
			{
				this.destRect.Width = -this.destRect.Width;
				this.offset.X = -this.offset.X;
			}
		}
		/// <summary>
		/// Subtracts the hotspot offset so that point, not the sprite's corner, lands on pos. For
		/// example, pos (100, 50) with offset (10, 5) puts the corner at (90, 45).
		/// </summary>
		internal void PositionAt([Tracked] ref Vector2 pos)
		{
			this.destRect.X = ColourBlender.a(pos.X - this.offset.X);
			this.destRect.Y = ColourBlender.a(pos.Y - this.offset.Y);
		}
		/// <summary>
		/// Returns quietly if the batch is missing or disposed, the profile has no No object, or no
		/// texture is loaded. The result of No.at decides whether No.aU is called after End, so the
		/// two calls bracket the immediate-mode draw.
		/// </summary>
		public void DrawCursor()
		{
			if (this.spriteBatch == null || this.spriteBatch.IsDisposed)
			{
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
			bool restore = this.profile.No.at();
			this.spriteBatch.Begin(SpriteSortMode.Immediate, this.blendState, SamplerState.LinearWrap, DepthStencilState.None, RasterizerState.CullNone, null, null);
			this.spriteBatch.Draw(this.texture.a(), this.destRect, new Rectangle?(this.sourceRect), this.tint);
			this.spriteBatch.End();
			if (restore)
			{
				this.profile.No.aU();
			}
		}
	}
}
