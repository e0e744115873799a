/*
 * Keeps a registry of texture images and of four-part sprites cut from them, binds sprites to
 * fixed slot and state numbers, and draws them either stretched or sliced into three or nine
 * pieces. Setup runs in order: AddImage records keyed file paths, trying fallback names on disk;
 * AddSprite and the slot and state helpers create sprites whose quads point at images by list
 * position; Build then creates a CardPile texture for each image. DrawSprite resolves a sprite
 * index and part to a quad, falls back to the primary part when the requested one has no image,
 * and returns false while the image's texture has not been created. Images, Sprites and the two
 * index arrays are shared state linked only by list positions, so Clear and Reset reset them
 * together.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using App.Toolkit;
using Core;
using Engine;
using Resources;

namespace App.Screens2
{
    // Styles hold the imagery for UI elements.  Each UI element (sprite) has exactly
    // 4 renderable component parts.  Textures are loaded once when the styles are
    // built, and only the texture coordinates are used to cut each part at draw time.
    public class Styles
    {
        #region Constants
        // Number of quad parts per sprite
        public const int QuadCount = 4;

        // Number of sprite slots
        public const int SlotCount = 35;

        // Number of sprite states
        public const int StateCount = 5;
        #endregion

        #region Fields - Private
        private global::Core.DeviceProfile deviceProfile = null;
        /// <summary>
        /// Supplies FitFactor and AspectFactor, which DrawSprite multiplies into each sprite's
        /// horizontal and vertical border before deciding whether to slice.
        /// </summary>
        private DisplayScaler scaler = null;
        private GuiManager guiManager = null;
        /// <summary>
        /// True only after a Build in which every image loaded. ReleaseImages sets it back to
        /// false, and Clear and Reset release textures only when it is set.
        /// </summary>
        private bool built = false;

        private List<string> pendingKeys = new List<string>();
        #endregion

        #region Fields - Public

        // This is the list of images that hold the textures that are to be drawn.
        public List<ImageSource> Images = new List<ImageSource>();

        // This is the list of sprites that are drawn.  Each part of a sprite stores
        // the index of the image it is cut from.
        public List<Sprite> Sprites = new List<Sprite>();

        // Slots and states aren't found by name, but instead this has a list of
        // indices that point to each Sprites entry.
        private int[] slotIndices = new int[SlotCount];
        /// <summary>
        /// Same scheme as slotIndices, with one entry per Icons value 0 to 4 and -1 for no sprite.
        /// Entries are positions in Sprites, so they stay valid only while Sprites keeps its order;
        /// Clear and Reset reset both arrays along with the list.
        /// </summary>
        private int[] stateIndices = new int[StateCount];
        #endregion

        #region Constructor
        /// <summary>
        /// Only records its collaborators and marks every slot and state unbound; nothing is loaded
        /// until images are added and Build runs.
        /// </summary>
        internal Styles(global::Core.DeviceProfile d, GuiManager e)
        {
            deviceProfile = d;
            guiManager = e;
            // The scaler is read once here from d.P(); DrawSprite later scales sprite borders by
            // its factors.
            scaler = d.P();

            // -1 is the unbound marker that the slot and state lookups, ClearSlot and ClearState
            // test against.
            for (int val = 0; val < SlotCount; ++val)
            {
                slotIndices[val] = -1;
            }

            for (int val = 0; val < StateCount; ++val)
            {
                stateIndices[val] = -1;
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Records an image to load later: only the file's existence is checked here, and the
        /// texture itself is created in Build. Keys are not checked for duplicates; lookups stop at
        /// the first entry that satisfies StringUtil.A, so a later image with the same key is not
        /// chosen by AssignQuad.
        /// </summary>
        public bool AddImage(string texKey, string texName, bool texGradient, CardPile.LoadMode texDataType)
        {
            // texKey - The unique key that can be used to identify the image later.
            // texName - The image texture filename.

            if (String.IsNullOrEmpty(texName))
            {
                Log.e(StringTable.aEj());
                return false;
            }

            // Holds each alternative path tried when texName itself is not found in storage.
            string candidate = null;
            if (!StorageFile.FileExists(texName, false))
            {
                Boolean found = false;

                // First fallback: a name that starts with KeyPrefix plus StringTable.Text196(),
                // and not already with KeyPrefix plus aEK(), is rebuilt as KeyPrefix plus aEK()
                // followed by the rest of the name. The Substring skips the prefix and one further
                // character.
                if (texName.StartsWith(App.Toolkit.DeviceProfile.KeyPrefix + StringTable.Text196()) && !texName.StartsWith(App.Toolkit.DeviceProfile.KeyPrefix + StringTable.aEK()))
                {
                    candidate = App.Toolkit.DeviceProfile.KeyPrefix + StringTable.aEK() + texName.Substring(App.Toolkit.DeviceProfile.KeyPrefix.Length + 1);

                    if (StorageFile.FileExists(candidate, false))
                    {
                        texName = candidate;
                        found = true;
                    }
                    else
                    {
                        // If the rebuilt path is missing too, it is retried with its last four
                        // characters replaced by StringTable.Text187(), unless it already ends
                        // with that text.
                        if (!candidate.EndsWith(StringTable.Text187()))
                        {
                            candidate = candidate.Substring(0, candidate.Length - 4) + StringTable.Text187();

                            if (StorageFile.FileExists(candidate, false))
                            {
                                texName = candidate;
                                found = true;
                            }
                        }
                    }
                }

                // Second fallback, on the original texName when nothing has matched yet: its last
                // four characters are replaced by Text187(). texName is only reassigned on
                // success, so this checks the unrewritten name with the new ending.
                if (!found && !texName.EndsWith(StringTable.Text187()))
                {
                    candidate = texName.Substring(0, texName.Length - 4) + StringTable.Text187();

                    if (StorageFile.FileExists(candidate, false))
                    {
                        texName = candidate;
                        found = true;
                    }
                }

                // Failure returns false before an ImageSource is created, so no entry is added for
                // a path that was not found.
                if (!found)
                {
                    Log.e(StringTable.uu() + texName);
                    return false;
                }
            }

            ImageSource image;
            // The stored Path is whichever name was found, which may differ from the one passed
            // in; Texture stays null until Build.
            image = new ImageSource() { Key = texKey, Path = texName, Smooth = texGradient, Filter = texDataType };

            Images.Add(image);
            return true;
        }

        /// <summary>
        /// Chooses load options from the name: when CardPile.A(texName, false) holds, the image is
        /// added with gradient set and LoadMode.axb, otherwise without gradient and with
        /// LoadMode.aXX. The early return depends on StringUtil.A(texName) and logs through Log.B.
        /// </summary>
        public bool AddImage(string texKey, string texName)
        {
            Boolean isEmpty = StringUtil.A(texName);

            if (isEmpty)
            {
                Log.B((Log.LogEntry)null);
                return false;
            }

            Boolean isGradient = CardPile.A(texName, false);

            if (isGradient)
            {
                return this.AddImage(texKey, texName, true, CardPile.LoadMode.axb);
            }

            return this.AddImage(texKey, texName, false, CardPile.LoadMode.aXX);
        }

        /// <summary>
        /// Creates a sprite under a unique key and points up to four of its parts at previously
        /// added images. Returns null and logs when the key is empty or already used in Sprites,
        /// compared with Equals, so case matters. A part with an empty image key keeps ImageIndex
        /// -1, and one whose key is not found is left at -1 by AssignQuad; either way DrawSprite
        /// draws the primary part in its place.
        /// </summary>
        public Sprite AddSprite(string key, string txtKey, Engine.TexCoords texCoords, string up, Engine.TexCoords upTxt, string down, Engine.TexCoords downTxt, string focus, Engine.TexCoords focusTxt)
        {
            if (String.IsNullOrEmpty(key))
            {
                Log.e(StringTable.aEk());
                return null;
            }

            for (int index = 0; index < Sprites.Count; ++index)
            {
                if (key.Equals(Sprites[index].GetName()))
                {
                    Log.e(StringTable.aEL() + key);
                    return null;
                }
            }

            Sprite sprite = new Sprite();
            sprite.Initialize(key);

            if (!String.IsNullOrEmpty(txtKey))
            {
                this.AssignQuad(sprite, QuadPart.Primary, txtKey, texCoords);
            }

            if (!String.IsNullOrEmpty(up))
            {
                this.AssignQuad(sprite, QuadPart.Secondary, up, upTxt);
            }

            if (!String.IsNullOrEmpty(down))
            {
                this.AssignQuad(sprite, QuadPart.Tertiary, down, downTxt);
            }

            if (!String.IsNullOrEmpty(focus))
            {
                this.AssignQuad(sprite, QuadPart.Quaternary, focus, focusTxt);
            }

            // Defaults give one slice in each direction, so DrawSprite stretches the whole quad
            // until SetTiling raises a slice count above 1; the 16-unit borders only matter then.
            sprite.HorizontalSlices = 1;
            sprite.HorizontalCenter = 0.0f;
            sprite.VerticalSlices = 1;
            sprite.VerticalCenter = 0.0f;
            sprite.HorizontalBorder = 16.0f;
            sprite.VerticalBorder = 16.0f;

            // The sprite's position in Sprites is the index that slots, states and DrawSprite use
            // from now on.
            Sprites.Add(sprite);
            return Sprites[Sprites.Count - 1];
        }

        /// <summary>
        /// Uses the same image key and texture coordinates for all four parts, so every state draws
        /// identically.
        /// </summary>
        public Sprite AddSprite(string key, string txtKey, Engine.TexCoords texCoords)
        {
            return this.AddSprite(key, txtKey, texCoords, txtKey, texCoords, txtKey, texCoords, txtKey, texCoords);
        }

        /// <summary>
        /// Builds the sprite with txt on all four parts at TexCoords(true), then repoints the
        /// secondary, tertiary and quaternary parts to up, down and focus when given. An override
        /// whose image key is not found leaves that part at ImageIndex -1, so it falls back to the
        /// primary part rather than keeping txt.
        /// </summary>
        public Sprite AddSprite(string key, string txt, string up, string down, string focus)
        {
            // Up, Down, & Focus Textures
            Sprite sprite = this.AddSprite(key, txt, new Engine.TexCoords(true));

            if (sprite == null)
            {
                return null;
            }

            if (!String.IsNullOrEmpty(up))
            {
                this.AssignQuad(sprite, QuadPart.Secondary, up, new Engine.TexCoords(true));
            }

            if (!String.IsNullOrEmpty(down))
            {
                this.AssignQuad(sprite, QuadPart.Tertiary, down, new Engine.TexCoords(true));
            }

            if (!String.IsNullOrEmpty(focus))
            {
                this.AssignQuad(sprite, QuadPart.Quaternary, focus, new Engine.TexCoords(true));
            }

            return sprite;
        }

        /// <summary>
        /// Two-argument form: one image key on all four parts at TexCoords(true).
        /// </summary>
        public Sprite AddSprite(string chk, string tx)
        {
            return this.AddSprite(chk, tx, new Engine.TexCoords(true));
        }

        /// <summary>
        /// Adds the image and then a sprite under the same key showing it on all four parts. If the
        /// image is added but the sprite is refused, for example because a sprite already has that
        /// key, the image stays in Images.
        /// </summary>
        public Sprite AddImageSprite(string chk, string txt, bool grad, CardPile.LoadMode typ)
        {
            // chk - A unique key used for both the added image and the added sprite.
            // txt - The texture filename of the image.
            if (!this.AddImage(chk, txt, grad, typ))
            {
                return null;
            }
            return this.AddSprite(chk, chk);
        }

        /// <summary>
        /// Shorthand with no gradient and LoadMode.aXX.
        /// </summary>
        public Sprite AddSpriteFromImage(string chk, string tex)
        {
            return this.AddImageSprite(chk, tex, false, CardPile.LoadMode.aXX);
        }

        /// <summary>
        /// Looks the sprite up by exact name; the loop keeps scanning after a match, so the last
        /// matching entry is used. It refuses a sprite whose primary part has no image, then passes
        /// each of parts 1 to 3 together with the primary quad to BinaryHelper.A.
        /// </summary>
        private bool CopyPrimaryQuad(string spriteKey)
        {
            if (String.IsNullOrEmpty(spriteKey))
            {
                Log.e(StringTable.aEk());
                return false;
            }

            int found = -1;
            Sprite sprite;

            for (int index = 0; index < Sprites.Count; ++index)
            {
                if (spriteKey.Equals(Sprites[index].GetName()))
                {
                    found = index;
                }
            }

            if (found < 0)
            {
                Log.e(StringTable.aEl() + spriteKey);
                return false;
            }

            sprite = Sprites[found];
            Quad primary = sprite.Quads[0];

            if (primary.ImageIndex < 0)
            {
                Log.e(StringTable.aEM() + spriteKey);
                return false;
            }

            for (int index = 1; index <= 3; ++index)
            {
                Quad target = sprite.Quads[index];
                Log.k(null);
                BinaryHelper.A<Quad>(target, primary);
            }

            return true;
        }

        /// <summary>
        /// Points one part of a sprite at the first image whose key satisfies StringUtil.A with
        /// name, and passes texCoords to the quad's Coords.A. The part is reset to -1 before any
        /// check, so a failed call leaves the part without an image instead of keeping its old one,
        /// and drawing then falls back to the primary part.
        /// </summary>
        private bool AssignQuad(Sprite sprite, QuadPart part, string name, Engine.TexCoords texCoords)
        {
            if (sprite != null)
            {
                sprite.Quads[(int)part].ImageIndex = -1;
            }

            if (sprite == null || String.IsNullOrEmpty(name))
            {
                Log.e(StringTable.aEm());
                return false;
            }

            int found = -1;
            for (int index = 0; index < Images.Count; ++index)
            {
                Boolean matches = StringUtil.A(Images[index].Key, name);

                if (matches)
                {
                    found = index;
                    // Setting index to Images.Count ends the loop, so the first match is kept.
                    index = Images.Count;
                }
            }

            if (found < 0)
            {
                Log.e(StringTable.aEN() + name);
                return false;
            }

            // Quad is a class, so this reference updates the sprite's own part in place.
            Quad quad = sprite.Quads[(int)part];
            quad.ImageIndex = found;
            quad.Coords.A(ref texCoords);

            return true;
        }

        /// <summary>
        /// Key-based form: resolves the sprite through FindSpriteIndex, which also logs a miss,
        /// then defers to the sprite form.
        /// </summary>
        private bool AssignQuad(string key, QuadPart part, string name, Engine.TexCoords texCoords)
        {
            if (String.IsNullOrEmpty(key) || String.IsNullOrEmpty(name))
            {
                Log.e(StringTable.aEm());
                return false;
            }

            int spriteIdx = FindSpriteIndex(key);

            if (spriteIdx < 0)
            {
                Log.e(StringTable.aEn() + key);
                return false;
            }

            return this.AssignQuad(Sprites[spriteIdx], part, name, texCoords);
        }

        /// <summary>
        /// Overwrites all six tiling values of an existing sprite. A slice count of 1 or less turns
        /// slicing off in that direction in DrawSprite; the Center values are the texture fractions
        /// each edge piece takes and the Border values are on-screen edge sizes before scaling.
        /// </summary>
        public bool SetTiling(string spriteKey, int horizontalSlices, float horizontalCenter, float horizontalBorder, int verticalSlices, float verticalCenter, float verticalBorder)
        {
            int spriteIdx = this.FindSpriteIndex(spriteKey);

            if (spriteIdx < 0)
            {
                Log.e(StringTable.aEn() + spriteKey);
                return false;
            }

            Sprite sprite = Sprites[spriteIdx];
            sprite.HorizontalSlices = horizontalSlices;
            sprite.HorizontalCenter = horizontalCenter;
            sprite.HorizontalBorder = horizontalBorder;
            sprite.VerticalSlices = verticalSlices;
            sprite.VerticalCenter = verticalCenter;
            sprite.VerticalBorder = verticalBorder;

            return true;
        }

        /// <summary>
        /// Sets how far DrawSprite grows the sprite's rectangle: PaddingX is split evenly between
        /// left and right, PaddingY is added above and PaddingBottom below.
        /// </summary>
        public bool SetOffset(string spriteKey, float paddingX, float paddingY, float paddingBottom)
        {
            int spriteIdx = this.FindSpriteIndex(spriteKey);

            if (spriteIdx < 0)
            {
                Log.e(StringTable.aEn() + spriteKey);
                return false;
            }

            Sprite sprite = Sprites[spriteIdx];
            sprite.PaddingX = paddingX;
            sprite.PaddingY = paddingY;
            sprite.PaddingBottom = paddingBottom;

            return true;
        }

        /// <summary>
        /// Passes seperate through as the horizontal padding and half of extendW as both top and
        /// bottom padding; with extendW 10 a sprite gains 5 units above and 5 below.
        /// </summary>
        public bool SetOffsetCentered(string spriteKey, float seperate, float extendW, float extendH, float extendExtra)
        {
            float half = extendW / 2.0f;
            return this.SetOffset(spriteKey, seperate, half, half);
        }

        /// <summary>
        /// Binds a slot to the first sprite whose name equals spriteKey exactly, skipping sprites
        /// with null names such as those cleared by ClearSlot. An empty key unbinds the slot and
        /// still counts as success; an out-of-range slot or unknown key logs and returns false,
        /// leaving the previous binding unchanged.
        /// </summary>
        private bool AssignSlot(SpriteSlot slot, string spriteKey)
        {
            if ((int)slot < 0 || (int)slot >= SlotCount)
            {
                Log.e(StringTable.aEO() + ((int)slot).ToString());
                return false;
            }

            if (String.IsNullOrEmpty(spriteKey))
            {
                slotIndices[(int)slot] = -1;
                return true;
            }

            Int32 found = -1;

            for (Int32 index = 0; index < Sprites.Count; ++index)
            {
                if (Sprites[index].GetName() != null && Sprites[index].GetName().Equals(spriteKey))
                {
                    found = index;
                    // Jumps index to the end so the first match is kept.
                    index = Sprites.Count;
                }
            }

            if (found < 0)
            {
                Log.e(StringTable.aEn() + spriteKey);
                return false;
            }

            slotIndices[(int)slot] = found;
            return true;
        }

        /// <summary>
        /// Same rules as AssignSlot, applied to the five state entries.
        /// </summary>
        private bool AssignState(Icons state, string spriteKey)
        {
            if ((int)state < 0 || (int)state >= StateCount)
            {
                Log.e(StringTable.aEo() + ((int)state).ToString());
                return false;
            }

            if (String.IsNullOrEmpty(spriteKey))
            {
                stateIndices[(int)state] = -1;
                return true;
            }

            Int32 found = -1;

            for (Int32 index = 0; index < Sprites.Count; ++index)
            {
                if (Sprites[index].GetName() != null && Sprites[index].GetName().Equals(spriteKey))
                {
                    found = index;
                    index = Sprites.Count;
                }
            }

            if (found < 0)
            {
                Log.e(StringTable.aEn() + spriteKey);
                return false;
            }

            stateIndices[(int)state] = found;
            return true;
        }

        /// <summary>
        /// With no sprite, StringTable.Text27() is passed as the key instead of a name.
        /// </summary>
        private bool AssignSlot(SpriteSlot slot, Sprite sprite)
        {
            if (sprite != null)
            {
                return this.AssignSlot(slot, sprite.GetName());
            }
            return this.AssignSlot(slot, StringTable.Text27());
        }

        /// <summary>
        /// Creates the sprite, binds it to the slot, then applies tiling. Arguments map by
        /// position, so upKey fills the primary part, downKey the secondary, focusKey the tertiary
        /// and textKey the quaternary. A failure after the sprite is created returns false but
        /// leaves the sprite in Sprites.
        /// </summary>
        internal bool AddSlotSpriteWithLayout(SpriteSlot slot, string spriteKey, string upKey, Engine.TexCoords uv1, string downKey, Engine.TexCoords uv2, string focusKey, Engine.TexCoords uv3, string textKey, Engine.TexCoords uv4, int horizontalSlices, float horizontalCenter, float horizontalBorder, int verticalSlices, float verticalCenter, float verticalBorder)
        {
            if (!this.AddSlotSprite(slot, spriteKey, upKey, uv1, downKey, uv2, focusKey, uv3, textKey, uv4))
            {
                return false;
            }
            if (!this.SetTiling(spriteKey, horizontalSlices, horizontalCenter, horizontalBorder, verticalSlices, verticalCenter, verticalBorder))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Uses one image key and coordinates for every part. The tiling defaults are all zero and
        /// SetTiling is always called, so omitting them replaces AddSprite's one-slice, 16-unit
        /// defaults with zero slices and zero borders, which DrawSprite treats as no slicing.
        /// </summary>
        internal bool AddStateSpriteWithLayout(Icons state, string spriteKey, string allKey, Engine.TexCoords allUV, int horizontalSlices = 0, float horizontalCenter = 0f, float horizontalBorder = 0f, int verticalSlices = 0, float verticalCenter = 0f, float verticalBorder = 0f)
        {
            if (!this.AddStateSprite(state, spriteKey, allKey, allUV, allKey, allUV, allKey, allUV, allKey, allUV))
            {
                return false;
            }
            if (!this.SetTiling(spriteKey, horizontalSlices, horizontalCenter, horizontalBorder, verticalSlices, verticalCenter, verticalBorder))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns false without binding when AddSprite refuses the key, so a sprite that already
        /// has that name is not bound to the slot through this path.
        /// </summary>
        internal bool AddSlotSprite(SpriteSlot slot, string spriteKey, string txtKey, Engine.TexCoords txtUV, string upKey, Engine.TexCoords upUV, string downKey, Engine.TexCoords downUV, string focusKey, Engine.TexCoords focusUV)
        {
            if (this.AddSprite(spriteKey, txtKey, txtUV, upKey, upUV, downKey, downUV, focusKey, focusUV) == null)
            {
                return false;
            }
            return this.AssignSlot(slot, spriteKey);
        }

        internal bool AddStateSprite(Icons state, string spriteKey, string txtKey, Engine.TexCoords txtUV, string upKey, Engine.TexCoords upUV, string downKey, Engine.TexCoords downUV, string focusKey, Engine.TexCoords focusUV)
        {
            if (this.AddSprite(spriteKey, txtKey, txtUV, upKey, upUV, downKey, downUV, focusKey, focusUV) == null)
            {
                return false;
            }
            return this.AssignState(state, spriteKey);
        }

        /// <summary>
        /// Maps by position through AddSprite(key, txt, up, down, focus): up becomes the primary
        /// part, down the secondary, focus the tertiary and texture the quaternary, each at
        /// TexCoords(true).
        /// </summary>
        internal bool AddSlotSprite(SpriteSlot slot, string spriteKey, string up, string down, string focus, string texture)
        {
            if (this.AddSprite(spriteKey, up, down, focus, texture) == null)
            {
                return false;
            }
            return this.AssignSlot(slot, spriteKey);
        }

        /// <summary>
        /// Same positional mapping for states: up is primary, down secondary, focus tertiary and
        /// forAll quaternary.
        /// </summary>
        internal bool AddStateSprite(Icons state, string spriteKey, string up, string down, string focus, string forAll)
        {
            if (this.AddSprite(spriteKey, up, down, focus, forAll) == null)
            {
                return false;
            }
            return this.AssignState(state, spriteKey);
        }

        /// <summary>
        /// Adds an image and a same-named sprite, then binds the slot; the image and sprite stay
        /// added even if a later step fails.
        /// </summary>
        private bool AddSlotImage(SpriteSlot slot, string spriteKey, string filekey, bool tintable, CardPile.LoadMode setType)
        {
            if (this.AddImageSprite(spriteKey, filekey, tintable, setType) == null)
            {
                return false;
            }
            return this.AssignSlot(slot, spriteKey);
        }

        private bool AddSlotImage(SpriteSlot slot, string spriteKey, string filekey)
        {
            return this.AddSlotImage(slot, spriteKey, filekey, false, CardPile.LoadMode.aXX);
        }

        /// <summary>
        /// A tint is stored only when one is given and its byb component is above zero; null, or a
        /// byb of zero or less, switches tinting off for the part and leaves the stored Tint value
        /// as it was. The part is used directly as an index into Quads, so it must be one of the
        /// four real parts.
        /// </summary>
        internal bool SetQuadTint(string key, QuadPart part, System.Nullable<Engine.ColourRGBA> tint)
        {
            if (String.IsNullOrEmpty(key))
            {
                Log.e(StringTable.aEP());
                return false;
            }

            int spriteIdx = FindSpriteIndex(key);

            if (spriteIdx < 0)
            {
                Log.e(StringTable.aEp() + key);
                return false;
            }

            Quad quad = Sprites[spriteIdx].Quads[(int)part];

            if (tint.HasValue && tint.Value.byb > 0.0f)
            {
                quad.HasTint = true;
                Engine.ColourRGBA value = tint.Value;
                // Copied into a local first because a nullable's Value is a property and cannot be
                // passed by ref.
                quad.Tint.A(ref value);
            }
            else
            {
                quad.HasTint = false; // no tinting
            }

            return true;
        }

        internal bool SetQuadTint(string key, QuadPart part, float r, float g, float b, float a)
        {
            Engine.ColourRGBA colour = new Engine.ColourRGBA(r, g, b, a);
            return this.SetQuadTint(key, part, new System.Nullable<Engine.ColourRGBA>(colour));
        }

        /// <summary>
        /// Grey tint: val on the first three channels and 1 on the fourth, so 0.5 gives (0.5, 0.5,
        /// 0.5, 1).
        /// </summary>
        internal bool SetQuadTint(string key, QuadPart part, float val)
        {
            Engine.ColourRGBA colour = new Engine.ColourRGBA(val, val, val, 1f);
            return this.SetQuadTint(key, part, new System.Nullable<Engine.ColourRGBA>(colour));
        }

        /// <summary>
        /// Resolves the slot's sprite name first; an unbound slot yields null, which makes the key
        /// form log and return false.
        /// </summary>
        internal bool SetQuadTint(SpriteSlot slot, QuadPart part, System.Nullable<Engine.ColourRGBA> tint)
        {
            return this.SetQuadTint(this.GetSlotSpriteName(slot), part, tint);
        }

        internal bool SetQuadTint(Icons state, QuadPart part, System.Nullable<Engine.ColourRGBA> tint)
        {
            return this.SetQuadTint(this.GetStateSpriteName(state), part, tint);
        }

        internal bool SetQuadTint(SpriteSlot slot, QuadPart part, float r, float g, float b, float a)
        {
            Engine.ColourRGBA colour = new Engine.ColourRGBA(r, g, b, a);
            return this.SetQuadTint(this.GetSlotSpriteName(slot), part, new System.Nullable<Engine.ColourRGBA>(colour));
        }

        internal bool SetQuadTint(Icons state, QuadPart part, float r, float g, float b, float a)
        {
            Engine.ColourRGBA colour = new Engine.ColourRGBA(r, g, b, a);
            return this.SetQuadTint(this.GetStateSpriteName(state), part, new System.Nullable<Engine.ColourRGBA>(colour));
        }

        internal bool SetQuadTint(SpriteSlot slot, QuadPart part, float val)
        {
            Engine.ColourRGBA colour = new Engine.ColourRGBA(val, val, val, 1f);
            return this.SetQuadTint(this.GetSlotSpriteName(slot), part, new System.Nullable<Engine.ColourRGBA>(colour));
        }

        /// <summary>
        /// Unbinds a slot and calls Initialize(null) on its sprite, which stays in Sprites without
        /// a name. Other slots or states bound to the same index keep pointing at it. Returns false
        /// without logging when ColourBlender.A rejects the stored index against 0 and
        /// Sprites.Count.
        /// </summary>
        public bool ClearSlot(SpriteSlot slot)
        {
            if ((int)slot < 0 || (int)slot >= SlotCount)
            {
                Log.e(StringTable.aEQ() + ((int)slot).ToString());
                return false;
            }

            bool valid = ColourBlender.A(slotIndices[(int)slot], 0, Sprites.Count);

            if (!valid)
            {
                return false;
            }

            Sprites[slotIndices[(int)slot]].Initialize(null);
            slotIndices[(int)slot] = -1;

            return true;
        }

        /// <summary>
        /// Same steps as ClearSlot for a state entry.
        /// </summary>
        public bool ClearState(Icons state)
        {
            if ((int)state < 0 || (int)state >= StateCount)
            {
                Log.e(StringTable.aEq() + ((int)state).ToString());
                return false;
            }

            bool valid = ColourBlender.A(stateIndices[(int)state], 0, Sprites.Count);

            if (!valid)
            {
                return false;
            }

            Sprites[stateIndices[(int)state]].Initialize(null);
            stateIndices[(int)state] = -1;

            return true;
        }

        internal int GetSlotIndex(SpriteSlot slot)
        {
            // Returns the index within the Sprites list.

            if ((int)slot < 0 || (int)slot >= SlotCount)
            {
                Log.e(StringTable.aEQ() + (slot).ToString());
                return -1;
            }

            // An unbound slot returns -1 without logging; the stored value is not compared with
            // Sprites.Count here, unlike GetSlotSpriteName.
            if (slotIndices[(int)slot] < 0)
            {
                return -1;
            }

            return slotIndices[(int)slot];
        }

        internal int GetStateIndex(Icons state)
        {
            // Returns the index within the Sprites list.

            if ((int)state < 0 || (int)state >= StateCount)
            {
                Log.e(StringTable.aEq() + (state).ToString());
                return -1;
            }

            if (stateIndices[(int)state] < 0)
            {
                return -1;
            }

            return stateIndices[(int)state];
        }

        /// <summary>
        /// Returns the bound sprite's name or null, logging both an out-of-range slot and a stored
        /// index rejected by ColourBlender.A, so callers such as SetQuadTint get null for an
        /// unbound slot.
        /// </summary>
        internal string GetSlotSpriteName(SpriteSlot slot)
        {
            if ((int)slot < 0 || (int)slot >= SlotCount)
            {
                Log.e(StringTable.aEQ() + ((int)slot).ToString());
                return null;
            }

            bool valid = ColourBlender.A(slotIndices[(int)slot], 0, Sprites.Count);

            if (!valid)
            {
                Log.e(String.Format(StringTable.aER(), slotIndices[(int)slot], slot));
                return null;
            }

            return Sprites[slotIndices[(int)slot]].GetName();
        }

        internal string GetStateSpriteName(Icons state)
        {
            if ((int)state < 0 || (int)state >= StateCount)
            {
                Log.e(StringTable.aEq() + ((int)state).ToString());
                return null;
            }

            bool valid = ColourBlender.A(stateIndices[(int)state], 0, Sprites.Count);

            if (!valid)
            {
                Log.e(String.Format(StringTable.aER(), stateIndices[(int)state], state));
                return null;
            }

            return Sprites[stateIndices[(int)state]].GetName();
        }

        /// <summary>
        /// Returns the bound sprite itself. show only silences the log for a rejected stored index,
        /// so callers can probe an optional slot quietly; an out-of-range slot is always logged.
        /// </summary>
        internal Sprite FindSlotSprite(SpriteSlot slot, bool show = true)
        {
            if ((int)slot < 0 || (int)slot >= SlotCount)
            {
                Log.e(StringTable.aEQ() + ((int)slot).ToString());
                return null;
            }

            Boolean valid = ColourBlender.A(slotIndices[(int)slot], 0, Sprites.Count);

            if (!valid)
            {
                if (show)
                {
                    Log.e(String.Format(StringTable.aER(), slotIndices[(int)slot], slot));
                }
                return null;
            }
            return Sprites[slotIndices[(int)slot]];
        }

        internal Sprite FindStateSprite(Icons state, bool show = true)
        {
            if ((int)state < 0 || (int)state >= StateCount)
            {
                Log.e(StringTable.aEq() + ((int)state).ToString());
                return null;
            }

            Boolean valid = ColourBlender.A(stateIndices[(int)state], 0, Sprites.Count);

            if (!valid)
            {
                if (show)
                {
                    Log.e(String.Format(StringTable.aER(), stateIndices[(int)state], state));
                }
                return null;
            }
            return Sprites[stateIndices[(int)state]];
        }

        /// <summary>
        /// Returns the position of the first sprite whose name satisfies StringUtil.A with
        /// spriteKey, or -1. Unlike FindSprite it logs every miss, and the early return depends on
        /// StringUtil.A(spriteKey).
        /// </summary>
        internal int FindSpriteIndex(string spriteKey)
        {
            if (StringUtil.A(spriteKey))
            {
                Log.B((Log.LogEntry)null);
                return -1;
            }

            for (int index = 0; index < Sprites.Count; ++index)
            {
                if (StringUtil.A(Sprites[index].GetName(), spriteKey))
                {
                    return index;
                }
            }

            Log.e(StringTable.aEr() + spriteKey);
            return -1;
        }

        /// <summary>
        /// Returns StringTable.aCb() for an index outside Sprites. Unless ignoreInUse is set, a
        /// sprite bound to a slot returns StringTable.FF() instead of its name; when chkCommand has
        /// a value, only the slot given by Widget.a for that command counts. Example: sprite 3
        /// bound to slot 7 and a command giving slot 7 returns FF(), a command giving slot 2
        /// returns the name. State bindings are not checked.
        /// </summary>
        public string GetSpriteDisplayName(int spriteIdx, bool ignoreInUse, System.Nullable<Widget.CommandCode> chkCommand)
        {
            if (spriteIdx < 0 || spriteIdx >= Sprites.Count)
            {
                return StringTable.aCb();
            }

            if (!ignoreInUse)
            {
                for (int slot = 0; slot < SlotCount; ++slot)
                {
                    if (spriteIdx == slotIndices[slot])
                    {
                        if (!chkCommand.HasValue || slot == (int)Widget.a(chkCommand.Value))
                        {
                            return StringTable.FF();
                        }
                    }
                }
            }

            return Sprites[spriteIdx].GetName();
        }

        /// <summary>
        /// Compares the key with the first StateCount entries of GuiManager.WJ using StringUtil.A,
        /// and the matching position becomes the Icons value, so entry 0 maps to Idle and entry 4
        /// to Focused. A miss logs and returns null.
        /// </summary>
        internal static System.Nullable<Icons> ParseState(string spriteKey)
        {
            if (StringUtil.A(spriteKey))
            {
                Log.B((Log.LogEntry)null);
                return null;
            }

            for (int index = 0; index < StateCount; index++)
            {
                if (StringUtil.A(spriteKey, GuiManager.WJ[index]))
                {
                    return (Icons)index;
                }
            }

            Log.e(StringTable.aES() + spriteKey);
            return null;
        }

        /// <summary>
        /// Linear scan returning the first match; unlike FindSpriteIndex, this, FindImage and
        /// FindSprite return -1 or null without logging.
        /// </summary>
        public int FindImageIndex(string chk)
        {
            for (int index = 0; index < Images.Count; ++index)
            {
                if (StringUtil.A(Images[index].Key, chk))
                {
                    return index;
                }
            }
            return -1;
        }

        private ImageSource FindImage(string chk)
        {
            for (int index = 0; index < Images.Count; ++index)
            {
                if (StringUtil.A(Images[index].Key, chk))
                {
                    return Images[index];
                }
            }
            return null;
        }

        public Sprite FindSprite(string key)
        {
            for (int index = 0; index < Sprites.Count; ++index)
            {
                if (StringUtil.A(Sprites[index].GetName(), key))
                {
                    return Sprites[index];
                }
            }
            return null;
        }

        /// <summary>
        /// Creates and loads a CardPile for every image added so far. A failed load leaves that
        /// image's Texture null and marks the build failed, but the loop goes on, so later images
        /// still load; built is then false although some textures exist. DrawSprite returns false
        /// for parts whose image has a null texture.
        /// </summary>
        internal bool Build()
        {
            bool success = true;

            // Whether earlier textures are released first depends on what Log.a returns for !built
            // and the message.
            if (!Log.a(!(this.built), StringTable.aEs()))
            {
                this.ReleaseImages();
            }

            for (int index = 0; index < Images.Count; index++)
            {
                ImageSource image = Images[index];
                // Each texture is named from StringTable.aET() plus the image's position, so
                // position 2 gives aET() followed by "2".
                image.Texture = new CardPile(guiManager.vP, StringTable.aET() + index.ToString(), false);

                if (!image.Texture.A(image.Path, image.Smooth, image.Filter))
                {
                    image.Texture = null;
                    success = false;
                }
            }

            this.built = success;
            return success;
        }

        /// <summary>
        /// Calls e() on every created texture and nulls it, so DrawSprite returns false for every
        /// sprite until the next Build. Image entries and their paths are kept for reloading.
        /// </summary>
        internal void ReleaseImages()
        {
            Log.a(this.built, StringTable.aEt());

            for (Int32 index = 0; index < Images.Count; index++)
            {
                ImageSource image = Images[index];

                if (image.Texture != null)
                {
                    image.Texture.e();
                    image.Texture = null;
                }
            }

            this.built = false;
        }

        internal bool IsBuilt()
        {
            return this.built;
        }

        /// <summary>
        /// Fractions are taken across the quad's own coordinates, not the whole texture: with TU1
        /// 0.25, TU2 0.75, u1 0.2 and u2 0.8 the width is 0.5, so cutU1 is 0.35 and cutU2 0.65.
        /// </summary>
        private static void DrawQuad(CardPile textures, Quad quad, float u1, float v1, float u2, float v2, System.Nullable<Engine.ColourRGBA> tint)
        {
            // u1, v1 - The portion horizontally and vertically of the quad's
            //          texture coordinates to start cutting from.
            // u2, v2 - The portion horizontally and vertically of the quad's
            //          texture coordinates to stop cutting up to.
            // tint - If this value is passed in (otherwise set as "null"), then this
            //        value is multiplied with the quad's own tint when it has one.

            if (textures == null || !textures.g())
            {
                // Returns without drawing when textures is null or textures.g() returns false.
                return;
            }

            Single cutU1, cutV1, cutU2, cutV2;

            float width = quad.Coords.TU2 - quad.Coords.TU1;
            float height = quad.Coords.TV2 - quad.Coords.TV1;

            cutU1 = quad.Coords.TU1 + width * u1;
            cutU2 = quad.Coords.TU1 + width * u2;
            cutV1 = quad.Coords.TV1 + height * v1;
            cutV2 = quad.Coords.TV1 + height * v2;

            // Four tint cases: with both tints the components are multiplied, with only one it is
            // passed unchanged, and with neither the colour passed is null.
            System.Nullable<Engine.ColourRGBA> colour;
            if (tint.HasValue)
            {
                if (!quad.HasTint)
                {
                    colour = tint.Value;
                    textures.A(cutU1, cutV1, cutU2, cutV2, ref colour, true);
                }
                else
                {
                    // Each of R, G, bya and byb is the product of the quad's and the caller's
                    // component, so 0.5 and 0.8 give 0.4.
                    textures.A(cutU1, cutV1, cutU2, cutV2, (quad.Tint.R * tint.Value.R), (quad.Tint.G * tint.Value.G), (quad.Tint.bya * tint.Value.bya), (quad.Tint.byb * tint.Value.byb), true);
                }
            }
            else
            {
                if (!quad.HasTint)
                {
                    colour = null;
                    textures.A(cutU1, cutV1, cutU2, cutV2, ref colour, true);
                }
                else
                {
                    colour = quad.Tint;
                    textures.A(cutU1, cutV1, cutU2, cutV2, ref colour, true);
                }
            }
        }

        /// <summary>
        /// Same tint rules as the fractional overload, but draws the quad's full TU1 to TU2 and TV1
        /// to TV2 range.
        /// </summary>
        private static void DrawQuad(CardPile textures, Quad quad, System.Nullable<Engine.ColourRGBA> tint)
        {
            if (textures == null || !textures.g())
            {
                return;
            }

            System.Nullable<Engine.ColourRGBA> colour;
            if (tint.HasValue)
            {
                if (!quad.HasTint)
                {
                    colour = tint.Value;
                    textures.A(quad.Coords.TU1, quad.Coords.TV1, quad.Coords.TU2, quad.Coords.TV2, ref colour, true);
                }
                else
                {
                    textures.A(quad.Coords.TU1, quad.Coords.TV1, quad.Coords.TU2, quad.Coords.TV2, (quad.Tint.R * tint.Value.R), (quad.Tint.G * tint.Value.G), (quad.Tint.bya * tint.Value.bya), (quad.Tint.byb * tint.Value.byb), true);
                }
            }
            else
            {
                if (!quad.HasTint)
                {
                    colour = null;
                    textures.A(quad.Coords.TU1, quad.Coords.TV1, quad.Coords.TU2, quad.Coords.TV2, ref colour, true);
                }
                else
                {
                    colour = quad.Tint;
                    textures.A(quad.Coords.TU1, quad.Coords.TV1, quad.Coords.TU2, quad.Coords.TV2, ref colour, true);
                }
            }
        }

        /// <summary>
        /// Unpacks a Dimension into the rectangle overload.
        /// </summary>
        internal bool DrawSprite(int spriteIdx, QuadPart part, Engine.Dimension area, System.Nullable<Engine.ColourRGBA> tint)
        {
            return this.DrawSprite(spriteIdx, part, area.X, area.Y, area.W, area.H, tint);
        }

        /// <summary>
        /// Draws one part of a sprite into a rectangle, stretched whole or sliced into three or
        /// nine pieces. Returns false without drawing for a non-positive size, an index outside
        /// Sprites, None or Invalid as the part (logged), or when the part, after primary fallback,
        /// has no image with a created texture. Once drawing starts it returns true.
        /// </summary>
        internal bool DrawSprite(int spriteIdx, QuadPart part, float x, float y, float w, float h, System.Nullable<Engine.ColourRGBA> tint = default(System.Nullable<Engine.ColourRGBA>))
        {
            if (w <= 0.0f || h <= 0.0f)
            {
                return false;
            }
            if (spriteIdx < 0 || spriteIdx >= Sprites.Count)
            {
                return false;
            }

            Sprite sprite = Sprites[spriteIdx];

            // None and Invalid are negative and cannot index Quads, so they are rejected before
            // the lookup below.
            if (part == QuadPart.None || part == QuadPart.Invalid)
            {
                Log.e(StringTable.aEU() + part.ToString());
                return false;
            }

            // A part with no image falls back to the primary part; if the primary has none either,
            // the next check returns false.
            if (sprite.Quads[(int)part].ImageIndex < 0)
            {
                part = QuadPart.Primary;
            }

            Quad quad = Sprites[spriteIdx].Quads[(int)part];

            if (quad.ImageIndex < 0 || quad.ImageIndex >= Images.Count)
            {
                return false;
            }

            ImageSource image = Images[quad.ImageIndex];
            if (image.Texture == null || !image.Texture.g())
            {
                return false;
            }

            // Dependent on the nature of this being a sprite, it might extend its
            // draw rectangle by a small amount.
            if (sprite.PaddingX != 0.0f)
            {
                // Split across both sides: x 100, w 50 and PaddingX 10 become x 95 and w 60.
                Single padding = sprite.PaddingX;
                x -= padding * 0.5f;
                w += padding;
            }
            if (sprite.PaddingY != 0.0f)
            {
                // Moves the top edge up and grows the height by the same amount, so the bottom
                // stays where it was.
                y -= sprite.PaddingY;
                h += sprite.PaddingY;
            }
            if (sprite.PaddingBottom != 0.0f)
            {
                // Only grows the height downward.
                h += sprite.PaddingBottom;
            }

            Boolean drawn = false;
            Boolean sliceHorizontal = false;

            // Scaled by FitFactor; slicing needs more than one slice and room for two borders, so
            // a 16-unit border at factor 1 needs w above 32.
            Single horizontalBorder = sprite.HorizontalBorder * this.scaler.FitFactor;
            if (sprite.HorizontalSlices > 1 && horizontalBorder > 0.0f && w > (horizontalBorder + horizontalBorder))
            {
                sliceHorizontal = true;
            }

            Boolean sliceVertical = false;

            // Vertical borders scale by AspectFactor instead.
            Single verticalBorder = sprite.VerticalBorder * this.scaler.AspectFactor;
            if (sprite.VerticalSlices > 1 && verticalBorder > 0.0f && h > (verticalBorder + verticalBorder))
            {
                sliceVertical = true;
            }

            Single edgeWidth = 0.0f;
            Single edgeHeight = 0.0f;
            if (sliceHorizontal)
            {
                edgeWidth = horizontalBorder;
                if (edgeWidth <= 0.0f || w <= (edgeWidth + edgeWidth))
                {
                    sliceHorizontal = false;
                }
            }
            if (sliceVertical)
            {
                // The vertical edge is 1.333333 times the scaled border and the room check is
                // repeated with it: a border of 16 at factor 1 gives an edge of about 21.33, so h
                // must exceed about 42.67; h 40 passes the first test but fails this one, and the
                // sprite is not sliced vertically.
                edgeHeight = (verticalBorder * 1.333333f);
                if (edgeHeight <= 0.0f || h <= (edgeHeight + edgeHeight))
                {
                    sliceVertical = false;
                }
            }

            Single uMin = 0.0f;
            Single vMin = 0.0f;
            Single uMax = 1.0f;
            Single vMax = 1.0f;

            // Three pieces across: edges edgeWidth wide on each side and the middle stretched.
            // With w 200, edgeWidth 16 and HorizontalCenter 0.25, the left piece is 16 wide from u
            // 0 to 0.25, the middle 168 wide from 0.25 to 0.75, and the right 16 wide from 0.75 to
            // 1.
            if (sliceHorizontal && !sliceVertical)
            {
                float middleWidth;

                middleWidth = w - edgeWidth - edgeWidth;

                if (edgeWidth > 0.0f)
                {
                    // Each piece passes its rectangle to Texture.a immediately before its DrawQuad
                    // call.
                    image.Texture.a(x, y, edgeWidth, h);
                    Styles.DrawQuad(image.Texture, quad, uMin, vMin, sprite.HorizontalCenter, vMax, tint);
                }

                // middleWidth is positive here whenever the flag test held, since w had to exceed
                // two edges.
                if (middleWidth > 0.0f)
                {
                    image.Texture.a(x + edgeWidth, y, middleWidth, h);
                    Styles.DrawQuad(image.Texture, quad, sprite.HorizontalCenter, vMin, uMax - sprite.HorizontalCenter, vMax, tint);
                }

                if (edgeWidth > 0.0f && middleWidth > 0.0f)
                {
                    image.Texture.a(x + w - edgeWidth, y, edgeWidth, h);
                    Styles.DrawQuad(image.Texture, quad, uMax - sprite.HorizontalCenter, vMin, uMax, vMax, tint);
                }

                drawn = true;
            }
            else if (sliceVertical && !sliceHorizontal)
            {
                // Three pieces down: top and bottom pieces edgeHeight tall, each taking a
                // VerticalCenter fraction of the texture, with the middle stretched between them.
                float middleHeight;

                middleHeight = h - edgeHeight - edgeHeight;

                if (edgeHeight > 0.0f)
                {
                    image.Texture.a(x, y, w, edgeHeight);
                    Styles.DrawQuad(image.Texture, quad, uMin, vMin, uMax, sprite.VerticalCenter, tint);
                }

                if (middleHeight > 0.0f)
                {
                    image.Texture.a(x, y + edgeHeight, w, middleHeight);
                    Styles.DrawQuad(image.Texture, quad, uMin, sprite.VerticalCenter, uMax, vMax - sprite.VerticalCenter, tint);
                }

                if (edgeHeight > 0.0f && middleHeight > 0.0f)
                {
                    image.Texture.a(x, y + h - edgeHeight, w, edgeHeight);
                    Styles.DrawQuad(image.Texture, quad, uMin, vMax - sprite.VerticalCenter, uMax, vMax, tint);
                }

                drawn = true;
            }
            else if (sliceHorizontal & sliceVertical)
            {
                // Nine pieces in a three-by-three grid: corners at edge size, side pieces
                // stretched in one direction and the centre in both, with texture fractions split
                // by HorizontalCenter and VerticalCenter as in the three-piece cases.
                Single middleWidth = w - edgeWidth - edgeWidth;
                Single middleHeight = h - edgeHeight - edgeHeight;

                if (edgeWidth > 0.0f && edgeHeight > 0.0f)
                {
                    image.Texture.a(x, y, edgeWidth, edgeHeight);
                    Styles.DrawQuad(image.Texture, quad, uMin, vMin, sprite.HorizontalCenter, sprite.VerticalCenter, tint);
                }

                if (middleWidth > 0.0f && edgeHeight > 0.0f)
                {
                    image.Texture.a(x + edgeWidth, y, middleWidth, edgeHeight);
                    Styles.DrawQuad(image.Texture, quad, sprite.HorizontalCenter, vMin, uMax - sprite.HorizontalCenter, sprite.VerticalCenter, tint);
                }

                if (edgeWidth > 0.0f && edgeHeight > 0.0f && middleWidth > 0.0f)
                {
                    image.Texture.a(x + w - edgeWidth, y, edgeWidth, edgeHeight);
                    Styles.DrawQuad(image.Texture, quad, uMax - sprite.HorizontalCenter, vMin, uMax, sprite.VerticalCenter, tint);
                }

                if (edgeWidth > 0.0f && middleHeight > 0.0f)
                {
                    image.Texture.a(x, y + edgeHeight, edgeWidth, middleHeight);
                    Styles.DrawQuad(image.Texture, quad, uMin, sprite.VerticalCenter, sprite.HorizontalCenter, vMax - sprite.VerticalCenter, tint);
                }

                if (middleWidth > 0.0f && middleHeight > 0.0f)
                {
                    image.Texture.a(x + edgeWidth, y + edgeHeight, middleWidth, middleHeight);
                    Styles.DrawQuad(image.Texture, quad, sprite.HorizontalCenter, sprite.VerticalCenter, uMax - sprite.HorizontalCenter, vMax - sprite.VerticalCenter, tint);
                }

                if (edgeWidth > 0.0f && middleHeight > 0.0f && middleWidth > 0.0f)
                {
                    image.Texture.a(x + w - edgeWidth, y + edgeHeight, edgeWidth, middleHeight);
                    Styles.DrawQuad(image.Texture, quad, uMax - sprite.HorizontalCenter, sprite.VerticalCenter, uMax, vMax - sprite.VerticalCenter, tint);
                }

                if (edgeWidth > 0.0f && edgeHeight > 0.0f && middleHeight > 0.0f)
                {
                    image.Texture.a(x, y + h - edgeHeight, edgeWidth, edgeHeight);
                    Styles.DrawQuad(image.Texture, quad, uMin, vMax - sprite.VerticalCenter, sprite.HorizontalCenter, vMax, tint);
                }

                if (middleWidth > 0.0f && edgeHeight > 0.0f && middleHeight > 0.0f)
                {
                    image.Texture.a(x + edgeWidth, y + h - edgeHeight, middleWidth, edgeHeight);
                    Styles.DrawQuad(image.Texture, quad, sprite.HorizontalCenter, vMax - sprite.VerticalCenter, uMax - sprite.HorizontalCenter, vMax, tint);
                }

                if (edgeWidth > 0.0f && edgeHeight > 0.0f && middleWidth > 0.0f && middleHeight > 0.0f)
                {
                    image.Texture.a(x + w - edgeWidth, y + h - edgeHeight, edgeWidth, edgeHeight);
                    Styles.DrawQuad(image.Texture, quad, uMax - sprite.HorizontalCenter, vMax - sprite.VerticalCenter, uMax, vMax, tint);
                }

                drawn = true;
            }

            // Without slicing, the whole rectangle shows the quad's full texture area, stretched.
            if (!drawn)
            {
                image.Texture.a(x, y, w, h);
                Styles.DrawQuad(image.Texture, quad, tint);
            }

            return true;
        }

        /// <summary>
        /// Draws a chosen fraction of a sprite part into a rectangle with no slicing or padding,
        /// always passing the tint as present so it combines with the quad's own tint. Uses the
        /// same primary fallback and texture checks as DrawSprite.
        /// </summary>
        private bool DrawSpriteRegion(int spriteIdx, QuadPart part, float x, float y, float w, float h, float u1, float v1, float u2, float v2, Engine.ColourRGBA tint)
        {
            if (spriteIdx < 0 || spriteIdx >= Sprites.Count)
            {
                return false;
            }

            // If the part has no image, then instead use the primary part to draw.
            if (Sprites[spriteIdx].Quads[(int)part].ImageIndex < 0)
            {
                part = QuadPart.Primary;
            }

            Quad quad = Sprites[spriteIdx].Quads[(int)part];
            if (quad.ImageIndex < 0 || quad.ImageIndex >= Images.Count)
            {
                return false;
            }

            ImageSource image = Images[quad.ImageIndex];
            if (image.Texture == null || !image.Texture.g())
            {
                return false;
            }

            image.Texture.a(x, y, w, h);
            Styles.DrawQuad(image.Texture, quad, u1, v1, u2, v2, new System.Nullable<Engine.ColourRGBA>(tint));

            return true;
        }

        /// <summary>
        /// Returns false when no area is given; an offset moves the rectangle without changing its
        /// size.
        /// </summary>
        private bool DrawSpriteAt(int spriteIdx, QuadPart part, System.Nullable<Engine.Dimension> area, System.Nullable<Engine.Dimension> offset, System.Nullable<Engine.ColourRGBA> tint)
        {
            if (!area.HasValue)
            {
                return false;
            }

            if (offset.HasValue)
            {
                return this.DrawSprite(spriteIdx, part, area.Value.X + offset.Value.X, area.Value.Y + offset.Value.Y, area.Value.W, area.Value.H, tint);
            }

            return this.DrawSprite(spriteIdx, part, area.Value.X, area.Value.Y, area.Value.W, area.Value.H, tint);
        }

        /// <summary>
        /// Reports the padding set by SetOffset, or zeros and false for an index outside Sprites.
        /// </summary>
        internal bool GetSpriteOffset(int spriteIdx, out float paddingX, out float paddingY, out float paddingBottom)
        {
            if (spriteIdx < 0 || spriteIdx >= Sprites.Count)
            {
                paddingX = 0;
                paddingY = 0;
                paddingBottom = 0;
                return false;
            }

            Sprite sprite = Sprites[spriteIdx];
            paddingX = sprite.PaddingX;
            paddingY = sprite.PaddingY;
            paddingBottom = sprite.PaddingBottom;

            return true;
        }

        /// <summary>
        /// Drops all sprites and bindings but keeps Images and their paths, so a following Build
        /// reloads the same textures. Textures are released only when built is set.
        /// </summary>
        internal void Clear()
        {
            if (this.built)
            {
                this.ReleaseImages();
            }

            this.Sprites.Clear();

            for (Int32 index = 0; index < SlotCount; ++index)
            {
                this.slotIndices[index] = -1;
            }
            for (Int32 index = 0; index < StateCount; ++index)
            {
                this.stateIndices[index] = -1;
            }
        }

        /// <summary>
        /// Drops images, sprites and bindings. This loop covers textures left when built is false,
        /// as after a Build where an image failed, because ReleaseImages is skipped then; after
        /// ReleaseImages every Texture is already null and the loop skips them.
        /// </summary>
        internal void Reset()
        {
            if (this.built)
            {
                this.ReleaseImages();
            }

            foreach (ImageSource image in this.Images)
            {
                if (image.Texture != null)
                {
                    image.Texture.e();
                }
            }

            this.Images.Clear();
            this.Sprites.Clear();

            for (Int32 index = 0; index < SlotCount; index++)
            {
                this.slotIndices[index] = -1;
            }
            for (Int32 index = 0; index < StateCount; index++)
            {
                this.stateIndices[index] = -1;
            }
        }

        ~Styles()
        {
        }
        #endregion

        #region Types - Private
        /// <summary>
        /// One registered image: Key is what sprite parts refer to, Path is the file found by
        /// AddImage, Smooth and Filter go to the texture load in Build, and Texture stays null
        /// until Build loads it.
        /// </summary>
        public class ImageSource
        {
            public string Key;
            public string Path;
            public Boolean Smooth;
            public CardPile.LoadMode Filter;
            public CardPile Texture;
        }

        public class Quad
        {
            // Used to index the image list which is being used to reference
            // textures.
            public Int32 ImageIndex;

            // This is used to specify which part of the texture to cut.
            public Engine.TexCoords Coords;

            // Tint the part when drawing.
            public Boolean HasTint;

            // This is the colour to tint the part when being drawn.
            public Engine.ColourRGBA Tint;

            /// <summary>
            /// ImageIndex -1 marks a part with no image, which drawing replaces with the primary
            /// part.
            /// </summary>
            public Quad()
            {
                ImageIndex = -1;
                Coords.A();
                Tint.A();
            }
        }
        #endregion

        #region Older names (GuiManager.Skins callers)
        /// <summary>
        /// Forwarding wrappers under older names; each calls the current method with the same
        /// arguments.
        /// </summary>
        public bool LoadTexture(string texKey, string texName, bool texGradient, CardPile.LoadMode texDataType) { return AddImage(texKey, texName, texGradient, texDataType); }
        public Sprite CreateSkin(string key, string txtKey, Engine.TexCoords texCoords, string up, Engine.TexCoords upTxt, string down, Engine.TexCoords downTxt, string focus, Engine.TexCoords focusTxt) { return AddSprite(key, txtKey, texCoords, up, upTxt, down, downTxt, focus, focusTxt); }
        public bool SetBorder(string spriteKey, int horizontalSlices, float horizontalCenter, float horizontalBorder, int verticalSlices, float verticalCenter, float verticalBorder) { return SetTiling(spriteKey, horizontalSlices, horizontalCenter, horizontalBorder, verticalSlices, verticalCenter, verticalBorder); }
        public bool SetMetrics(string spriteKey, float paddingX, float paddingY, float paddingBottom) { return SetOffset(spriteKey, paddingX, paddingY, paddingBottom); }
        public bool ResetSlot(SpriteSlot slot) { return ClearSlot(slot); }
        public bool ResetSlot(Icons state) { return ClearState(state); }
        internal bool BindSkin(SpriteSlot slot, string spriteKey, string txtKey, Engine.TexCoords txtUV, string upKey, Engine.TexCoords upUV, string downKey, Engine.TexCoords downUV, string focusKey, Engine.TexCoords focusUV) { return AddSlotSprite(slot, spriteKey, txtKey, txtUV, upKey, upUV, downKey, downUV, focusKey, focusUV); }
        internal bool BindSkin(Icons state, string spriteKey, string txtKey, Engine.TexCoords txtUV, string upKey, Engine.TexCoords upUV, string downKey, Engine.TexCoords downUV, string focusKey, Engine.TexCoords focusUV) { return AddStateSprite(state, spriteKey, txtKey, txtUV, upKey, upUV, downKey, downUV, focusKey, focusUV); }
        internal bool SetColor(string key, QuadPart part, float r, float g, float b, float a) { return SetQuadTint(key, part, r, g, b, a); }
        internal bool SetColor(SpriteSlot slot, QuadPart part, float r, float g, float b, float a) { return SetQuadTint(slot, part, r, g, b, a); }
        internal bool SetColor(Icons state, QuadPart part, float r, float g, float b, float a) { return SetQuadTint(state, part, r, g, b, a); }
        #endregion

        #region Types - Public
        #region Enum - Public
        /// <summary>
        /// Values 0 to 3 index Sprite.Quads, and Normal, Hover, Pressed and Disabled are aliases of
        /// those four. None and Invalid are negative and are rejected by DrawSprite.
        /// </summary>
        public enum QuadPart : int
        {
            Invalid = -2,
            None = -1,
            Primary = 0,
            Secondary = 1,
            Tertiary = 2,
            Quaternary = 3,
            Normal = Primary,
            Hover = Secondary,
            Pressed = Tertiary,
            Disabled = Quaternary,
        }

        /// <summary>
        /// The look a list row is drawn in, handed to a widget's layout callback.
        /// </summary>
        public enum DrawMode : int { Idle = 0, Hover = 1, Pressed = 2, Disabled = 3, Focused = 4 }

        /// <summary>
        /// Colours of the GUI theme.
        /// </summary>
        public enum ColourId : int { Highlight = 0 }

        /// <summary>
        /// Values 0 to 4 index the state table, matching StateCount; Home, Back and Icon01 to
        /// Icon05 share those values, so Home and Icon01 both select entry 0.
        /// </summary>
        public enum Icons : int
        {
            Idle = 0,
            Hover = 1,
            Pressed = 2,
            Disabled = 3,
            Focused = 4,
            Home = Idle,
            Back = Hover,
            Icon01 = Idle,
            Icon02 = Hover,
            Icon03 = Pressed,
            Icon04 = Disabled,
            Icon05 = Focused,
        }

        /// <summary>
        /// One value per entry of slotIndices, 0 to 34, matching SlotCount.
        /// </summary>
        public enum SpriteSlot : int
        {
            Slot0 = 0,
            Slot1 = 1,
            Slot2 = 2,
            Slot3 = 3,
            Slot4 = 4,
            Slot5 = 5,
            Slot6 = 6,
            Slot7 = 7,
            Slot8 = 8,
            Slot9 = 9,
            Slot10 = 10,
            Slot11 = 11,
            Slot12 = 12,
            Slot13 = 13,
            Slot14 = 14,
            Slot15 = 15,
            Slot16 = 16,
            Slot17 = 17,
            Slot18 = 18,
            Slot19 = 19,
            Slot20 = 20,
            Slot21 = 21,
            Slot22 = 22,
            Slot23 = 23,
            Slot24 = 24,
            Slot25 = 25,
            Slot26 = 26,
            Slot27 = 27,
            Slot28 = 28,
            Slot29 = 29,
            Slot30 = 30,
            Slot31 = 31,
            Slot32 = 32,
            Slot33 = 33,
            Slot34 = 34,
        }
        #endregion

        #region Class - Public
        /// <summary>
        /// A named sprite with QuadCount parts plus the tiling and padding values read by
        /// DrawSprite. Its name is set only through Initialize, and AddSprite refuses a key that an
        /// existing entry in Sprites already has.
        /// </summary>
        public class Sprite
        {
            private string name;

            // The corresponding UI slot of this sprite, if its name is one.
            public System.Nullable<SpriteSlot> Slot;

            // The parts of this sprite.  All sprites fall back to the first part
            // when a part has no image.
            public Quad[] Quads;

            /// <summary>
            /// Slices above 1 enable three- or nine-piece drawing in that direction; the Center
            /// values are the texture fraction for each edge piece and the Border values the edge
            /// size before scaling.
            /// </summary>
            public int HorizontalSlices;
            public int VerticalSlices;
            public float HorizontalCenter;
            public float VerticalCenter;
            public float HorizontalBorder;
            public float VerticalBorder;

            /// <summary>
            /// Extends the drawing horizontally, half on each side.
            /// </summary>
            public float PaddingX;

            /// <summary>
            /// Extends the drawing upwards.
            /// </summary>
            public float PaddingY;

            /// <summary>
            /// Extends the drawing downwards.
            /// </summary>
            public float PaddingBottom;

            #region Method
            [System.Runtime.CompilerServices.SpecialName]
            public string GetName()
            {
                return this.name;
            }

            [System.Runtime.CompilerServices.SpecialName]
            private void SetName(string value)
            {
                this.name = value;
            }

            public Sprite()
            {
                // Every part exists from construction with ImageIndex -1, so indexing Quads with
                // one of the four real parts never finds a null entry.
                this.Quads = new Quad[Styles.QuadCount];
                for (Int32 index = 0; index < Styles.QuadCount; index++)
                {
                    this.Quads[index] = new Quad();
                }
            }

            /// <summary>
            /// Sets the name and recomputes Slot: GuiManager.a(d, false) when StringUtil.a(d)
            /// holds, otherwise null. ClearSlot and ClearState call it with null to remove the
            /// sprite's name.
            /// </summary>
            public void Initialize(string d)
            {
                this.SetName(d);
                if (StringUtil.a(d))
                {
                    this.Slot = GuiManager.a(d, false);
                }
                else
                {
                    this.Slot = null;
                }
            }
            #endregion
        }
        #endregion
        #endregion
    }
}
