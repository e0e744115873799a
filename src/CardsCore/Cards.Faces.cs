using System.IO;
using Core;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace CardsCore
{
	/// <summary>
	/// The face images ValidateAll builds from the layers BuildLayout loaded: each card of the
	/// four suits, the back (rank 0) and the blank space (rank -1), saved under Caption.
	/// </summary>
	public partial class Cards
	{
		/// <summary>
		/// Builds and saves the face image of one card. Suit is 0 to 3 and rank 1 (ace) to 13
		/// (king); rank 0 is the back and -1 the blank space. The corner value comes from the
		/// value sheet (slot 3) and the suit sign from the suit sheet (slot 2), both in the suit's
		/// colour; number cards lay their pips out by TrickLayouts, court cards draw their picture
		/// from slots 5 to 7.
		/// </summary>
		public bool CheckCard(int suit, int rank)
		{
			Rank faceRank = rank < 0 ? Rank.Unset : (Rank)rank;
			string path = Caption + Resources.StringTable.Text196() + GetFaceName((Suit)suit, faceRank) + Resources.StringTable.Text189();
			Anchor face = new Anchor();
			if (!face.A(TargetX, TargetY, BitsPerPixel, new Engine.ColourRGBA(1f, 1f, 1f, 1f)))
				return false;
			if (rank == 0)
			{
				CopyLayer(face, Holders[1].LabelFont, 0, 0, -1, -1, 0, 0, TargetX, TargetY, false);
			}
			else if (rank < 0)
			{
				CopyLayer(face, Holders[4].LabelFont, 0, 0, -1, -1, 0, 0, TargetX, TargetY, false);
			}
			else
			{
				CopyLayer(face, Holders[0].LabelFont, 0, 0, -1, -1, 0, 0, TargetX, TargetY, false);
				int valueWidth = Holders[3].LabelWidth;
				int valueHeight = Holders[3].LabelHeight;
				int signWidth = Holders[2].LabelWidth;
				int signHeight = Holders[2].LabelHeight;
				// The corner value and sign, and the same turned round in the opposite corner.
				int cornerWidth = (int)(TargetX * 0.12f * CardOptions.IndexBounds.W);
				int cornerHeight = (int)(TargetY * 0.1f * CardOptions.IndexBounds.H);
				int cornerX = (int)(TargetX * (0.03f + CardOptions.IndexBounds.X));
				int cornerY = (int)(TargetY * (0.02f + CardOptions.IndexBounds.Y));
				int signSize = (int)(cornerWidth * CardOptions.CornerSize.W);
				CopyLayer(face, BackImages[suit], ColumnOffsets[rank], Bounds[rank], valueWidth, valueHeight, cornerX, cornerY, cornerWidth, cornerHeight, false);
				CopyLayer(face, FrontImages[suit], OffsetXs[suit], Indices[suit], signWidth, signHeight, cornerX, cornerY + cornerHeight, signSize, signSize, false);
				CopyLayer(face, BackImages[suit], ColumnOffsets[rank], Bounds[rank], valueWidth, valueHeight, TargetX - cornerX - cornerWidth, TargetY - cornerY - cornerHeight, cornerWidth, cornerHeight, true);
				CopyLayer(face, FrontImages[suit], OffsetXs[suit], Indices[suit], signWidth, signHeight, TargetX - cornerX - signSize, TargetY - cornerY - cornerHeight - signSize, signSize, signSize, true);
				int areaX = (int)(TargetX * CardOptions.PipBounds.X);
				int areaY = (int)(TargetY * CardOptions.PipBounds.Y);
				int areaWidth = TargetX - 2 * areaX;
				int areaHeight = TargetY - 2 * areaY;
				if (rank >= 11)
				{
					// Jack, queen and king: the court picture of the suit, a 2 x 2 sheet per slot.
					CardSlot court = Holders[rank == 11 ? 5 : (rank == 12 ? 6 : 7)];
					CopyLayer(face, court.LabelFont, (suit % 2) * court.LabelWidth, (suit / 2) * court.LabelHeight, court.LabelWidth, court.LabelHeight, areaX, areaY, areaWidth, areaHeight, false);
				}
				else
				{
					int pipSize = (int)(TargetX * 0.16f * CardOptions.PipBounds.W);
					foreach (LayoutCell cell in TrickLayouts[rank].Cells)
					{
						int x = areaX + (int)(cell.X * areaWidth) - pipSize / 2;
						int y = areaY + (int)(cell.Y * areaHeight) - pipSize / 2;
						CopyLayer(face, FrontImages[suit], OffsetXs[suit], Indices[suit], signWidth, signHeight, x, y, pipSize, pipSize, cell.Flag == 1);
					}
				}
			}
			bool saved = SaveImage(face, path);
			if (!saved)
				Log.Error(Resources.StringTable.Text230() + path);
			face.Release();
			return saved;
		}

		/// <summary>
		/// The deal picture, when the deck shows one: the back, saved under Title2.
		/// </summary>
		public bool CheckDeal()
		{
			Anchor deal = new Anchor();
			if (!deal.A(TargetX, TargetY, BitsPerPixel, new Engine.ColourRGBA(1f, 1f, 1f, 1f)))
				return false;
			CopyLayer(deal, Holders[1].LabelFont, 0, 0, -1, -1, 0, 0, TargetX, TargetY, false);
			bool saved = SaveImage(deal, Caption + Resources.StringTable.Text196() + Title2);
			deal.Release();
			return saved;
		}

		/// <summary>
		/// Frees the layer images and the tinted sheets once the faces are built.
		/// </summary>
		public void FinishValidation()
		{
			for (int i = 0; i < Holders.Length; i++)
			{
				if (Holders[i] != null)
					Holders[i].LabelFont.Release();
			}
			for (int i = 0; i < 4; i++)
			{
				FrontImages[i].Release();
				BackImages[i].Release();
			}
		}

		/// <summary>
		/// Draws the region (sx, sy, sw, sh) of source into (dx, dy, dw, dh) of target, scaled,
		/// blending by the source alpha; turned round with rotate. sw -1 takes the whole source.
		/// </summary>
		private static void CopyLayer(Anchor target, Anchor source, int sx, int sy, int sw, int sh, int dx, int dy, int dw, int dh, bool rotate)
		{
			if (source == null || source.qN == null || target.qN == null || dw <= 0 || dh <= 0)
				return;
			if (sw < 0)
			{
				sw = source.qn;
				sh = source.qO;
			}
			if (sw <= 0 || sh <= 0)
				return;
			for (int y = 0; y < dh; y++)
			{
				int ty = dy + y;
				if (ty < 0 || ty >= target.qO)
					continue;
				for (int x = 0; x < dw; x++)
				{
					int tx = dx + x;
					if (tx < 0 || tx >= target.qn)
						continue;
					int u = rotate ? dw - 1 - x : x;
					int v = rotate ? dh - 1 - y : y;
					int px = sx + u * sw / dw;
					int py = sy + v * sh / dh;
					if (px < 0 || py < 0 || px >= source.qn || py >= source.qO)
						continue;
					Anchor.Pixel from = source.qN[py * source.qn + px];
					ref Anchor.Pixel to = ref target.qN[ty * target.qn + tx];
					int alpha = from.axt;
					to.axS = (byte)((from.axS * alpha + to.axS * (255 - alpha)) / 255);
					to.axs = (byte)((from.axs * alpha + to.axs * (255 - alpha)) / 255);
					to.axT = (byte)((from.axT * alpha + to.axT * (255 - alpha)) / 255);
					to.axt = (byte)System.Math.Max(to.axt, alpha);
				}
			}
		}

		/// <summary>
		/// Writes the image as a JPEG file through a texture of the host's device.
		/// </summary>
		private bool SaveImage(Anchor image, string path)
		{
			if (Host == null || Host.GraphicsDevice == null || image.qN == null || string.IsNullOrEmpty(path))
				return false;
			Color[] colours = new Color[image.qN.Length];
			for (int i = 0; i < colours.Length; i++)
				colours[i] = new Color(image.qN[i].axS, image.qN[i].axs, image.qN[i].axT, image.qN[i].axt);
			try
			{
				using (Texture2D texture = new Texture2D(Host.GraphicsDevice, image.qn, image.qO))
				{
					texture.SetData(colours);
					string folder = Path.GetDirectoryName(path);
					if (!string.IsNullOrEmpty(folder))
						Directory.CreateDirectory(folder);
					using (FileStream stream = File.Create(path))
						texture.SaveAsJpeg(stream, image.qn, image.qO);
				}
				return true;
			}
			catch (System.Exception error)
			{
				Log.Error(error.Message);
				return false;
			}
		}
	}
}
