/*
 * Builds a card set's layer images from the image files named in the Holders slots, then derives
 * the offsets and tinted face images that depend on them. BuildLayout drives the process: it calls
 * LoadSlot for each slot, and LoadSlot calls LoadSlotImage. LoadSlotImage uses FindImageFile to
 * pick a file and format, and a CardPile to decode most formats. BuildLayout then gives failed
 * slots a blank image and shrinks the label sizes of some slots. It fills the corner offsets and
 * the value grid offsets, and then asks PrepareFaces to build four front and four back images,
 * each tinted by TintImage. The slots are shared, mutable state, so the load step must run before
 * the sizing and face steps that read it; ResolveSlotPath and GetSlotDirectory read the same slots
 * separately.
 */
using System.IO;
using System.Runtime.InteropServices;

using App.Sessions;
using App.Toolkit;
using Core;
using Engine;
using Resources;
using CardPile = Core.CardPile;

namespace CardsCore
{
	/// <summary>
	/// Builds the layer images that make up a full set of cards: the 4 suits x 13 values, plus the back images.
	/// </summary>
	public partial class Cards
    {
        /// <summary>
        /// Build the complete layer class instances.
        /// </summary>
        /// <returns></returns>
        public sbyte BuildLayout()
        {
            // Returns -1 when the object isn't initialized or PrepareFaces fails, 0 when at least
            // one slot could be neither loaded nor replaced by a blank image, and 1 otherwise; a
            // result of 0 still lets the rest of the layout run.
            if (!IsInitialized)
            {
                Log.e(StringTable.EA());
                return -1;
            }
            sbyte result = 1;
            // Slots 5, 6, 7 and 9 may stay empty: when LoadSlot fails for them, this loop neither
            // logs nor creates a blank image, so they keep whatever state LoadSlot left.
            for (int i = 0; i < SlotCount; i++)
            {
                // if loading doesn't work, a blank image is used instead
                if (!LoadSlot(i) && i != 9 && i != 5 && i != 6 && i != 7)
                {
                    Log.e(StringTable.Ea() + i.ToString() + StringTable.EB());
                    CardSlot slot = Holders[i];
                    // The blank fallback calls b() on LabelFont only when its qN is null, then A
                    // with TargetX by TargetY at BitsPerPixel and an RGBA fill of (1, 1, 1, 0). On
                    // success the slot takes that image's qn and qO as its size and is marked
                    // visible, so later steps treat it like a loaded image.
                    if (slot.LabelFont.qN == null)
                    {
                        slot.LabelFont.b();
                    }
                    if (slot.LabelFont.A(TargetX, TargetY, BitsPerPixel, new ColourRGBA(1, 1, 1, 0)))
                    {
                        slot.LabelWidth = slot.LabelFont.qn;
                        slot.LabelHeight = slot.LabelFont.qO;
                        slot.LabelVisible = true;
                    }
                    else
                    {
                        Log.e(StringTable.Eb() + i.ToString() + StringTable.Text28());
                        // A failed fallback downgrades the result to 0, but the loop goes on with
                        // the remaining slots.
                        result = 0;
                    }
                }
            }

            // Slot 2's label size is halved and slot 3's quartered from the LabelFont's qn and qO,
            // giving the cell sizes of a 2 by 2 and a 4 by 4 grid; the int cast truncates, so a qn
            // of 203 gives a half width of 101 and a quarter width of 50.
            CardSlot halfSlot = Holders[2];
            halfSlot.LabelWidth = (int)(halfSlot.LabelFont.qn / 2);
            halfSlot.LabelHeight = (int)(halfSlot.LabelFont.qO / 2);

            CardSlot quarterSlot = Holders[3];
            quarterSlot.LabelWidth = (int)(quarterSlot.LabelFont.qn / 4);
            quarterSlot.LabelHeight = (int)(quarterSlot.LabelFont.qO / 4);

            // Slots 5, 6 and 7 are likewise set to half of their LabelFont's qn and qO, whether or
            // not LoadSlot filled them.
            Anchor image = Holders[7].LabelFont;
            Holders[7].LabelWidth = (int)(image.qn / 2);
            Holders[7].LabelHeight = (int)(image.qO / 2);

            image = Holders[6].LabelFont;
            Holders[6].LabelWidth = (int)(image.qn / 2);
            Holders[6].LabelHeight = (int)(image.qO / 2);

            image = Holders[5].LabelFont;
            Holders[5].LabelWidth = (int)(image.qn / 2);
            Holders[5].LabelHeight = (int)(image.qO / 2);

            // Fills OffsetXs and Indices with the top-left corner of each of the four half-size
            // cells; index 2 is the bottom right and index 3 the bottom left. For a slot-2 image
            // of 200 by 300, LabelWidth is 100 and LabelHeight 150, so j = 1 gives (100, 0), j = 2
            // gives (100, 150) and j = 3 gives (0, 150).
            for (int j = 0; j < 4; j++)
            {
                int x = 0, y = 0;

                // put the base image in the corners
                if (j == 0)
                {
                    // top left
                    x = 0;
                    y = 0;
                }
                if (j == 1)
                {
                    // top right
                    x = halfSlot.LabelWidth;
                    y = 0;
                }
                if (j == 3)
                {
                    // bottom left
                    x = 0;
                    y = halfSlot.LabelHeight;
                }
                if (j == 2)
                {
                    // bottom right
                    x = halfSlot.LabelWidth;
                    y = halfSlot.LabelHeight;
                }

                OffsetXs[j] = x;
                Indices[j] = y;
            }

            // Maps each value j from 1 to 13 onto a cell of slot 3's quarter-size grid, writing
            // the column offset to ColumnOffsets[j] and the row offset to Bounds[j]; index 0 of
            // both arrays is not written here.
            CardSlot valueSlot = Holders[3];
            for (int j = 1; j <= 13; j++)
            {
                int column;
                int row;
                // Rows: 2 to 5 go in row 0, 6 to 9 in row 1, LastExtraSlot to 13 in row 2, and
                // everything else, including 1, in row 3.
                if (j >= 2 && j <= 5)
                {
                    row = 0;
                }
                else if (j >= 6 && j <= 9)
                {
                    row = valueSlot.LabelHeight;
                }
                else if (j >= LastExtraSlot && j <= 13)
                {
                    row = valueSlot.LabelHeight * 2;
                }
                else
                {
                    row = valueSlot.LabelHeight * 3;
                }
                // Columns: 1, 2, 6 and 10 go in column 0; 3, 7 and a j equal to SlotCount go in
                // column 1; 4, 8 and 12 go in column 2; the rest go in column 3. With a quarter
                // cell of 50 by 60, j = 7 lands at column 50, row 60.
                switch (j)
                {
                    case 2:
                    case 6:
                    case 10:
                    case 1:
                        column = 0;
                        break;
                    default:
                        if (j == 3 || j == 7 || j == SlotCount)
                        {
                            column = valueSlot.LabelWidth;
                            break;
                        }
                        if (j == 4 || j == 8 || j == 12)
                        {
                            column = valueSlot.LabelWidth * 2;
                            break;
                        }
                        column = valueSlot.LabelWidth * 3;
                        break;
                }
                ColumnOffsets[j] = column;
                Bounds[j] = row;
            }
            // PrepareFaces checks for itself that slots 2 and 3 are loaded; its failure aborts
            // with -1 after the offsets above have already been written.
            if (!PrepareFaces())
            {
                return -1;
            }
            // When CardOptions.IsVisible is set, each pixel of slot 1's image becomes a shade of
            // CardOptions.BackColour: the smallest of axS, axs and axT is multiplied by the
            // colour's R, G and bxz. For channels 200, 180 and 220 with R = 0.5, axS becomes 180 *
            // 0.5 = 90; axt is left as it was.
            if (CardOptions.IsVisible)
            {
                CardSlot backSlot = Holders[1];
                if (backSlot.LabelVisible && backSlot.LabelFont.qN != null)
                {
                    for (int m = 0; m < backSlot.LabelFont.qn; m++)
                    {
                        for (int n = 0; n < backSlot.LabelFont.qO; n++)
                        {
                            // The pixel is taken by reference, so writing its fields changes qN in
                            // place; the index n * qn + m follows the same layout as the copy
                            // loops elsewhere in this class.
                            ref Anchor.Pixel pixel = ref backSlot.LabelFont.qN[n * backSlot.LabelFont.qn + m];
                            byte lowest = pixel.axS;
                            if (pixel.axs < lowest)
                            {
                                lowest = pixel.axs;
                            }
                            if (pixel.axT < lowest)
                            {
                                lowest = pixel.axT;
                            }
                            int red = (int)(lowest * CardOptions.BackColour.R);
                            int green = (int)(lowest * CardOptions.BackColour.G);
                            int blue = (int)(lowest * CardOptions.BackColour.bxz);
                            pixel.axS = (byte)red;
                            pixel.axs = (byte)green;
                            pixel.axT = (byte)blue;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Builds FrontImages from slot 2's image and BackImages from slot 3's image, one pair for
        /// each suit index from 0 to 3. It logs and returns false if either slot is not visible or
        /// has no data. It returns false without logging if an image can't be allocated, and any
        /// earlier indices stay built.
        /// </summary>
        public bool PrepareFaces()
        {
            CardSlot halfSlot = Holders[2];
            CardSlot quarterSlot = Holders[3];
            if (!halfSlot.LabelVisible || halfSlot.LabelFont.qN == null || !quarterSlot.LabelVisible || quarterSlot.LabelFont.qN == null)
            {
                Log.e(StringTable.EC());
                return false;
            }

            Anchor frontSource = halfSlot.LabelFont;
            Anchor backSource = quarterSlot.LabelFont;

            for (int i = 0; i < 4; i++)
            {
                // A sizes the FrontImages entry to the source's qn by qO with an opaque black
                // fill, then the source pixels are copied one by one; BackImages get the same
                // treatment from slot 3.
                if (!FrontImages[i].A(frontSource.qn, frontSource.qO, BitsPerPixel, new ColourRGBA(0f, 0f, 0f, 1f)))
                {
                    return false;
                }
                for (int j = 0; j < frontSource.qO; j++)
                {
                    for (int k = 0; k < frontSource.qn; k++)
                    {
                        FrontImages[i].qN[j * frontSource.qn + k] = frontSource.qN[j * frontSource.qn + k];
                    }
                }

                if (!BackImages[i].A(backSource.qn, backSource.qO, BitsPerPixel, new ColourRGBA(0f, 0f, 0f, 1f)))
                {
                    return false;
                }
                for (int j = 0; j < backSource.qO; j++)
                {
                    for (int k = 0; k < backSource.qn; k++)
                    {
                        BackImages[i].qN[j * backSource.qn + k] = backSource.qN[j * backSource.qn + k];
                    }
                }

                // for cards, diamond and heart are red; clubs and spades are black
                ColourRGB col = Colour.Black;
                // Index 0 takes HeartsColour and index 1 DiamondsColour; indices 2 and 3 take
                // HeartsColour and DiamondsColour when GetVariant returns false, and SpadesColour
                // and ClubsColour when it returns true.
                if ((i == 0) || ((i == 2) && (!this.GetVariant())))
                {
                    col = CardOptions.HeartsColour;
                }
                else if (i == 2)
                {
                    col = CardOptions.SpadesColour;
                }
                else if ((i == 1) || ((i == 3) && (!this.GetVariant())))
                {
                    col = CardOptions.DiamondsColour;
                }
                else if (i == 3)
                {
                    col = CardOptions.ClubsColour;
                }
                // The front copy is tinted only when CardOptions.ShowRank is off, so with it on
                // the front keeps the source pixels; the back copy is always tinted.
                if (!CardOptions.ShowRank)
                {
                    this.TintImage(ref col, ref frontSource, ref FrontImages[i]);
                }
                this.TintImage(ref col, ref backSource, ref BackImages[i]);
            }
            return true;
        }

        /// <summary>
        /// Copies origData into target and then tints target with col; returns false, writing
        /// nothing, if either is null or their qn, qO or qP differ.
        /// </summary>
        public bool TintImage([In, Tracked] ref ColourRGB col, [In, Tracked] ref Anchor origData, ref Anchor target)
        {
            if (origData == null || target == null)
            {
                Log.h(null);
                return false;
            }
            if ((target.qn != origData.qn) || (target.qO != origData.qO) || (target.qP != origData.qP))
            {
                Log.B((Log.LogEntry)null);
                return false;
            }
            for (int i = 0; i < origData.qO; i++)
            {
                for (var j = 0; j < origData.qn; j++)
                {
                    target.qN[i * origData.qn + j] = origData.qN[i * origData.qn + j];
                }
            }

            // Each colour component is scaled to 0 to 255, capped at 255, and inverted, so it
            // holds how much that channel gets darkened; a component of 1 becomes 0 and leaves its
            // channel white wherever the source is white.
            var r = (int)(255 * col.R);
            if (r > 255)
            {
                r = 255;
            }
            var g = (int)(255 * col.G);
            if (g > 255)
            {
                g = 255;
            }
            var b = (int)(255 * col.bxz);
            if (b > 255)
            {
                b = 255;
            }
            r = 255 - r;
            g = 255 - g;
            b = 255 - b;
            for (int i = 0; i < origData.qO; i++)
            {
                for (int j = 0; j < origData.qn; j++)
                {
                    var pixDataOffset = i * origData.qn + j;
                    // values
                    ref var pixel = ref origData.qN[pixDataOffset];
                    // Darkness is 255 minus the pixel's smallest channel, and each output channel
                    // is 255 minus darkness times the inverted component over 255. A black pixel
                    // with col.R = 0.2 gives r = 204, darkness 255 and axS = 255 - 204 = 51, the
                    // colour's own value; a white pixel has darkness 0 and stays 255, so dark
                    // areas take col and light areas stay light.
                    byte lowest = pixel.axS;
                    if (pixel.axs < lowest)
                    {
                        lowest = pixel.axs;
                    }
                    if (pixel.axT < lowest)
                    {
                        lowest = pixel.axT;
                    }
                    lowest = (byte)(255 - lowest);
                    target.qN[pixDataOffset].axS = (byte)(255 - (byte)((lowest * r) / 255));
                    target.qN[pixDataOffset].axs = (byte)(255 - (byte)((lowest * g) / 255));
                    target.qN[pixDataOffset].axT = (byte)(255 - (byte)((lowest * b) / 255));
                    // axt is copied from the source, so tinting never changes it.
                    target.qN[pixDataOffset].axt = pixel.axt;
                }
            }
            return true;
        }

        /// <summary>
        /// Try to construct one of the cache layers.
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public bool LoadSlot(int index)
        {
            // Returns false for an index outside 0 to SlotCount - 1. A slot that is already
            // visible is first cleared with b() and reset to zero size, so calling this again
            // reloads it from scratch.
            if ((index < 0) || (index >= SlotCount))
            {
                // doesn't exist
                return false;
            }
            CardSlot slot = Holders[index];
            if (slot.LabelVisible)
            {
                slot.LabelFont.b();
                slot.LabelWidth = 0;
                slot.LabelHeight = 0;
                slot.LabelVisible = false;
            }

            // special case
            if (index == 4 && CardOptions.Order == 0)
            {
                // Slot 4 counts as loaded without any image when CardOptions.Order is 0, and it
                // stays not visible.
                return true;
            }

            if (StringUtil.A(slot.LabelText))
            {
                // Slots 5, 6 and 7 may have no file name; they report success and stay not
                // visible. An empty name on any other slot falls through to LoadSlotImage, which
                // logs and fails.
                if (index == 5 || index == 6 || index == 7)
                {
                    return true;
                }
            }
            if (!this.LoadSlotImage(index))
            {
                // A load failure on slot 9 also counts as success, with the slot left not visible.
                if (index == 9)
                {
                    return true;
                }
                Log.e(StringTable.Ec() + index.ToString() + StringTable.Text27() + slot.LabelText + StringTable.Text32());
                return false;
            }
            // A reported load is still rejected when the image has no qN or a non-positive qn or
            // qO; LabelVisible is already false here in every case, so only the image and size are
            // reset.
            if ((slot.LabelFont.qN == null) || (slot.LabelFont.qn <= 0) || (slot.LabelFont.qO <= 0))
            {
                Log.e(StringTable.ED());
                slot.LabelFont.b();
                slot.LabelWidth = 0;
                slot.LabelHeight = 0;
                return false;
            }
            // Only this point makes a slot visible, with its label size equal to the loaded
            // image's qn and qO.
            slot.LabelWidth = slot.LabelFont.qn;
            slot.LabelHeight = slot.LabelFont.qO;
            slot.LabelVisible = true;
            return true;
        }

        /// <summary>
        /// Probes basePath with fifteen StringTable suffixes in a fixed order, three per format,
        /// and returns the first existing file with its format, so the order decides which file
        /// wins when several exist. An empty basePath or no match gives null with format axd;
        /// logMissing only controls whether the miss is logged.
        /// </summary>
        private string FindImageFile(string basePath, bool logMissing, out global::Core.CardPile.ImageFormat format)
        {
            if (StringUtil.A(basePath))
            {
                format = global::Core.CardPile.ImageFormat.axd;
                return null;
            }
            string text = basePath;
            text = basePath + StringTable.Text190();
            if (StorageFile.FileExists(text, false))
            {
                format = global::Core.CardPile.ImageFormat.axf;
                return text;
            }
            text = basePath + StringTable.du();
            if (StorageFile.FileExists(text, false))
            {
                format = global::Core.CardPile.ImageFormat.axf;
                return text;
            }
            text = basePath + StringTable.dS();
            if (StorageFile.FileExists(text, false))
            {
                format = global::Core.CardPile.ImageFormat.axf;
                return text;
            }
            text = basePath + StringTable.Text188();
            if (StorageFile.FileExists(text, false))
            {
                format = global::Core.CardPile.ImageFormat.axF;
                return text;
            }
            text = basePath + StringTable.dv();
            if (StorageFile.FileExists(text, false))
            {
                format = global::Core.CardPile.ImageFormat.axF;
                return text;
            }
            text = basePath + StringTable.dT();
            if (StorageFile.FileExists(text, false))
            {
                format = global::Core.CardPile.ImageFormat.axF;
                return text;
            }
            text = basePath + StringTable.Text189();
            if (StorageFile.FileExists(text, false))
            {
                format = global::Core.CardPile.ImageFormat.axe;
                return text;
            }
            text = basePath + StringTable.dV();
            if (StorageFile.FileExists(text, false))
            {
                format = global::Core.CardPile.ImageFormat.axe;
                return text;
            }
            text = basePath + StringTable.ds();
            if (StorageFile.FileExists(text, false))
            {
                format = global::Core.CardPile.ImageFormat.axe;
                return text;
            }
            text = basePath + StringTable.dR();
            if (StorageFile.FileExists(text, false))
            {
                format = global::Core.CardPile.ImageFormat.axE;
                return text;
            }
            text = basePath + StringTable.dW();
            if (StorageFile.FileExists(text, false))
            {
                format = global::Core.CardPile.ImageFormat.axE;
                return text;
            }
            text = basePath + StringTable.dt();
            if (StorageFile.FileExists(text, false))
            {
                format = global::Core.CardPile.ImageFormat.axE;
                return text;
            }
            text = basePath + StringTable.dr();
            if (StorageFile.FileExists(text, false))
            {
                format = global::Core.CardPile.ImageFormat.axG;
                return text;
            }
            text = basePath + StringTable.dw();
            if (StorageFile.FileExists(text, false))
            {
                format = global::Core.CardPile.ImageFormat.axG;
                return text;
            }
            text = basePath + StringTable.dU();
            if (StorageFile.FileExists(text, false))
            {
                format = global::Core.CardPile.ImageFormat.axG;
                return text;
            }
            if (logMissing)
            {
                Log.e(StringTable.Ed() + basePath);
            }
            format = global::Core.CardPile.ImageFormat.axd;
            return null;
        }

        /// <summary>
        /// Loads the slot's image from the file found for its LabelText and sets LabelAlign from
        /// the format: 1 for axe, 2 for axf, 0 otherwise. Returns false for a bad index, an empty
        /// name (logged except for slot 9), no file, or a format equal to 0.
        /// </summary>
        public bool LoadSlotImage(int index)
        {
            if ((index < 0) || (index >= SlotCount))
            {
                return false;
            }
            CardSlot slot = Holders[index];
            if (StringUtil.A(slot.LabelText))
            {
                if (index != 9)
                {
                    Log.e(StringTable.EE() + index.ToString());
                }
                return false;
            }
            string path = this.FindImageFile(slot.LabelText, false, out var format);
            if (path == null)
            {
                Log.e(StringTable.Ec() + index.ToString() + StringTable.Ee() + slot.LabelText + StringTable.Text174());
                return false;
            }
            if (format == 0)
            {
                Log.e(StringTable.EF() + slot.LabelText);
                return false;
            }
            slot.LabelAlign = 0;
            // axe files are read straight into LabelFont by A(path, true) with no CardPile; every
            // slot but 0 then gets B with CardOptions.Transparency, or with 1 when that option
            // isn't positive.
            if (format == global::Core.CardPile.ImageFormat.axe)
            {
                slot.LabelAlign = 1;
                if (!slot.LabelFont.A(path, true))
                {
                    return false;
                }
                float transparency = 1;
                if (CardOptions.Transparency > 0)
                {
                    transparency = CardOptions.Transparency;
                }
                if (index != 0)
                {
                    slot.LabelFont.B(transparency);
                }
                return true;
            }
            // The load mode starts as axA, slot 0 switches it to aXy, and axf switches it to aXY,
            // which wins over slot 0's mode. axG files are loaded with false and axb instead of
            // loadMode and use ScaleMode axK when copied.
            CardPile.LoadMode loadMode = global::Core.CardPile.LoadMode.axA;
            Anchor.ScaleMode scaleMode = Anchor.ScaleMode.axj;
            if (index == 0)
            {
                loadMode = global::Core.CardPile.LoadMode.aXy;
            }
            if (format == global::Core.CardPile.ImageFormat.axf)
            {
                slot.LabelAlign = 2;
                loadMode = global::Core.CardPile.LoadMode.aXY;
            }
            if (format == global::Core.CardPile.ImageFormat.axG)
            {
                slot.LabelAlign = 0;
                scaleMode = Anchor.ScaleMode.axK;
            }
            var pile = new CardPile(Host, null, false);
            bool loaded;
            if (format == global::Core.CardPile.ImageFormat.axG)
            {
                loaded = pile.A(path, false, global::Core.CardPile.LoadMode.axb);
            }
            else
            {
                loaded = pile.A(path, true, loadMode);
            }
            // If the pile fails to load or g() is false, the method returns without calling
            // pile.e(); every later exit calls e() once the pile has loaded.
            if (!loaded || !pile.g())
            {
                Log.e(StringTable.Ef() + path + StringTable.Text174());
                return false;
            }

            // LabelFont is first sized to the pile's F() by f() at BitsPerPixel; the long A call
            // then fills all of it from the pile, using the new qn and qO and the chosen
            // scaleMode.
            if (!slot.LabelFont.A(pile.F(), pile.f(), BitsPerPixel))
            {
                pile.e();
                Log.e(StringTable.EG() + path + StringTable.Text174());
                return false;
            }

            if (!slot.LabelFont.A(0, 0, pile.F(), pile.f(), pile, 0, 0, slot.LabelFont.qn, slot.LabelFont.qO, false, false, scaleMode, 0))
            {
                pile.e();
                Log.e(StringTable.Eg() + path + StringTable.Text174());
                return false;
            }
            pile.e();

            // B() without an argument runs for every slot but 0 when the format is axF or axE;
            // these are the only formats that reach this point besides axf and axG.
            if ((index != 0) && (format != global::Core.CardPile.ImageFormat.axf) && (format != global::Core.CardPile.ImageFormat.axG))
            {
                slot.LabelFont.B();
            }

            return true;
        }

        /// <summary>
        /// Returns the directory part of slot 5's LabelText via Path.GetDirectoryName, or logs and
        /// returns null when that name is empty.
        /// </summary>
        public string GetSlotDirectory()
        {
            CardSlot slot = Holders[5];
            if (StringUtil.A(slot.LabelText))
            {
                Log.e(StringTable.EH());
                return null;
            }
            return Path.GetDirectoryName(slot.LabelText);
        }

        /// <summary>
        /// Finds the file for the slot and either returns its path or also loads it into pile,
        /// depending on pathOnly. pile must be null when pathOnly is true and non-null when it is
        /// false; any other pairing is logged and gives null.
        /// </summary>
        public string ResolveSlotPath(int index, CardPile pile, bool pathOnly)
        {
            if ((index < 0) || (index >= SlotCount))
            {
                Log.e(StringTable.dJ() + index.ToString());
                return null;
            }
            CardSlot slot = Holders[index];
            if (StringUtil.A(slot.LabelText))
            {
                // Slots 5, 6 and 7 with no file name return StringTable.Text29() rather than null,
                // matching LoadSlot's leniency for these slots.
                if (index == 5 || index == 6 || index == 7)
                {
                    return StringTable.Text29();
                }
                Log.e(StringTable.EE() + index.ToString());
                return null;
            }
            if ((!pathOnly && pile == null) || (pathOnly && pile != null))
            {
                Log.e(StringTable.Eh());
                return null;
            }
            string path = this.FindImageFile(slot.LabelText, false, out var format);
            if (path == null)
            {
                Log.e(StringTable.Ec() + index.ToString() + StringTable.Ee() + slot.LabelText + StringTable.Text174());
                return null;
            }
            if (pathOnly)
            {
                // if fetching file path only
                return path;
            }
            bool flag;
            // Unlike LoadSlotImage, axe files are loaded through the pile here, with true and aXY
            // like axf; every other format uses false and axb, and a failed load gives null.
            if ((format == global::Core.CardPile.ImageFormat.axf) || (format == global::Core.CardPile.ImageFormat.axe))
            {
                flag = pile.A(path, true, global::Core.CardPile.LoadMode.aXY);
            }
            else
            {
                flag = pile.A(path, false, global::Core.CardPile.LoadMode.axb);
            }
            if (!flag)
            {
                return null;
            }
            return path;
        }
    }
}
