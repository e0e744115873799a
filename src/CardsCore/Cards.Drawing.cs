/*
 * Loads the textures and the deck-side model that a card renderer needs, then draws cards, card
 * groups, stack sides, card spaces and highlight outlines through Host.Renderer. Each loader gets
 * a path from the Options or Layout delegate, unloads its target pile, loads it with FaceUp and
 * RenderMode, and calls DrawPile to set the pile's corner geometry. The drawing methods later set
 * a world matrix and call Draw on those same piles. PlaceSpace and PlaceCard blit from Highlight,
 * so LoadHighlight must succeed first. BeginRender and EndRender bracket Host.Renderer's Begin and
 * End.
 */
namespace CardsCore {
	public partial class Cards {
		/// <summary>
		/// Fills BackPile from up to three candidate paths and returns false only when a path
		/// cannot be obtained or none of them loads. A disabled instance skips all work and returns
		/// true. The preferred path is requested with the last Options argument true; the standard
		/// and fallback paths are requested with it false.
		/// </summary>
		public bool LoadBackTexture() {
			global::Core.Log.Assert(Host != null, Resources.StringTable.Text126());
			if (!Disabled) {
				if (Options == null) {
					global::Core.Log.Warn(Resources.StringTable.Text447());
					return false;
				}
				string preferredPath = Options.Invoke(Host, this, Cards.TextureFilenameType.CardBack, true);
				string standardPath = Options.Invoke(Host, this, Cards.TextureFilenameType.CardBack, false);
				if (standardPath == null) {
					global::Core.Log.Warn(Resources.StringTable.Text448());
					return false;
				}
				// A preferred path equal to the standard one is dropped, so the same file is not
				// tried twice under both roles.
				if (preferredPath == standardPath) {
					preferredPath = null;
				}
				string fallbackPath = Options.Invoke(Host, this, Cards.TextureFilenameType.FallbackCardBack, false);
				if (fallbackPath == null) {
					global::Core.Log.Warn(Resources.StringTable.Text449());
					return false;
				}
				// BackPile is emptied before any load, so if every attempt below fails it ends up
				// unloaded instead of keeping the previous back.
				BackPile.Unload();
				string path = preferredPath;
				// File-existence pass: a missing preferred file falls back to the standard path. A
				// missing standard file, whether reached directly or after the preferred one, goes
				// straight to the fallback path without any load attempt.
				if (path == null || !global::App.Toolkit.StorageFile.FileExists(path, false)) {
					if (path != null) {
						global::Core.Log.Warn(Resources.StringTable.Text450());
					}
					path = standardPath;
				}
				if (!global::App.Toolkit.StorageFile.FileExists(path, false)) {
					global::Core.Log.Warn(Resources.StringTable.Text451());
					path = fallbackPath;
				}
				BackPile.Load(path, FaceUp, RenderMode);
				// Load-failure pass: a preferred file that exists but fails to load is retried as
				// the standard file. Any remaining failure on a non-fallback path is then retried
				// as the fallback, so Load runs at most three times.
				if (!BackPile.IsLoaded() && path == preferredPath) {
					global::Core.Log.Warn(Resources.StringTable.Text452());
					path = standardPath;
					BackPile.Load(path, FaceUp, RenderMode);
				}
				if (!BackPile.IsLoaded() && path != fallbackPath) {
					global::Core.Log.Warn(Resources.StringTable.Text453());
					path = fallbackPath;
					BackPile.Load(path, FaceUp, RenderMode);
				}
				if (!BackPile.IsLoaded()) {
					global::Core.Log.Warn(Resources.StringTable.Text454());
					return false;
				}
				// Flipped is true here, so in default device mode DrawPile swaps the back's
				// corners relative to face piles.
				this.DrawPile(BackPile, true, false);
			}
			return true;
		}
		/// <summary>
		/// Loads Border from the CardShadow path. An empty path returns false without logging. A
		/// disabled instance returns true and leaves Border untouched.
		/// </summary>
		public bool LoadShadowTexture() {
			if (!Disabled) {
				if (Options == null) {
					global::Core.Log.Warn(Resources.StringTable.Text447());
					return false;
				}
				string path = Options.Invoke(Host, this, Cards.TextureFilenameType.CardShadow, false);
				if (global::App.Toolkit.StringUtil.IsEmpty(path)) {
					return false;
				}
				Border.Unload();
				if (!Border.Load(path, FaceUp, RenderMode)) {
					global::Core.Log.Warn(Resources.StringTable.Text455());
					return false;
				}
				this.DrawPile(Border, true, false);
			}
			return true;
		}
		/// <summary>
		/// Loads SecondaryCard from the CardSpaces path. Unlike the back and shadow loaders, a
		/// disabled instance returns false here.
		/// </summary>
		public bool LoadSpacesTexture() {
			if (Disabled) {
				return false;
			}
			if (Options == null) {
				global::Core.Log.Warn(Resources.StringTable.Text447());
				return false;
			}
			string path = Options.Invoke(Host, this, Cards.TextureFilenameType.CardSpaces, false);
			if (path == null) {
				global::Core.Log.Warn(Resources.StringTable.Text456());
				return false;
			}
			SecondaryCard.Unload();
			if (!SecondaryCard.Load(path, FaceUp, RenderMode)) {
				global::Core.Log.Warn(Resources.StringTable.Text454());
				return false;
			}
			this.DrawPile(SecondaryCard, true, false);
			return true;
		}
		public bool CanMoveBetween(int from, int to) {
			return true;
		}
		/// <summary>
		/// Each non-negative factor temporarily replaces Brightness, Friction or DepthScale, and a
		/// negative one keeps the current value. For example, SetScale(2, -1, -1) rebuilds the
		/// deck-side model with only its X extent doubled.
		/// </summary>
		public bool SetScale(float scaleX, float scaleY, float scaleZ) {
			float savedX = Brightness;
			float savedY = Friction;
			float savedZ = DepthScale;
			if (scaleX >= 0f) {
				Brightness = scaleX;
			}
			if (scaleY >= 0f) {
				Friction = scaleY;
			}
			if (scaleZ >= 0f) {
				DepthScale = scaleZ;
			}
			// The factors only matter inside LoadXFile, which multiplies CardSize by them. Both
			// exits restore the saved values, so the scaling persists only in the built model.
			// DeckSideModel takes the result even when it is null.
			DeckSideModel = this.LoadXFile(Cards.XFileType.DeckSide);
			if (DeckSideModel == null) {
				Brightness = savedX;
				Friction = savedY;
				DepthScale = savedZ;
				global::Core.Log.Warn(Resources.StringTable.Text457());
				return false;
			}
			Brightness = savedX;
			Friction = savedY;
			DepthScale = savedZ;
			return true;
		}
		/// <summary>
		/// Places a blank card space: PlaceSpace receives Rank.Zero with blank set to true, so the
		/// rank is never examined and no Highlight cell is copied.
		/// </summary>
		public bool PlaceCard(int slot, Core.CardPile pile) {
			if (Disabled) {
				global::Core.Log.Warn(Resources.StringTable.Text458());
				return false;
			}
			return this.PlaceSpace(slot, pile, Cards.Rank.Zero, true);
		}
		/// <summary>
		/// Reloads Cursor from the CardOutline path. A pile that is already loaded is unloaded
		/// first with a warning, so calling this twice replaces the outline.
		/// </summary>
		public bool LoadOutline() {
			if (Cursor.IsLoaded()) {
				global::Core.Log.Warn(Resources.StringTable.Text459());
				Cursor.Unload();
			}
			// With no Options delegate the null-conditional yields null, which fails the HasValue
			// check below.
			string path = Options?.Invoke(Host, this, Cards.TextureFilenameType.CardOutline, false);
			if (!global::App.Toolkit.StringUtil.HasValue(path)) {
				global::Core.Log.Warn(Resources.StringTable.Text460());
				return false;
			}
			// Loaded with true and LoadMode.Texture instead of the instance's FaceUp and
			// RenderMode, and positioned unflipped.
			if (!Cursor.Load(path, true, global::Core.CardPile.LoadMode.Texture)) {
				global::Core.Log.Warn(Resources.StringTable.Text454());
				return false;
			}
			this.DrawPile(Cursor, false, false);
			return true;
		}
		/// <summary>
		/// Builds the Highlight path directly from Layout's LettersPics folder rather than through
		/// ResolvePath, so FileSuffix is not applied. An empty folder returns false without
		/// logging.
		/// </summary>
		public bool LoadHighlight() {
			if (Highlight.IsLoaded()) {
				global::Core.Log.Warn(Resources.StringTable.Text459());
				Highlight.Unload();
			}
			if (Layout == null) {
				global::Core.Log.Warn(Resources.StringTable.Text461());
				return false;
			}
			string path = Layout.Invoke(Cards.PathType.LettersPics);
			if (!global::App.Toolkit.StringUtil.HasValue(path)) {
				return false;
			}
			// Appends Text196 unless the folder already ends with Text196 or Text462, then appends
			// Text463. The existence check below catches a missing file before Load is tried.
			if (!path.EndsWith(Resources.StringTable.Text196()) && !path.EndsWith(Resources.StringTable.Text462())) {
				path += Resources.StringTable.Text196();
			}
			path += Resources.StringTable.Text463();
			if (!global::App.Toolkit.StorageFile.FileExists(path, false)) {
				global::Core.Log.Warn(Resources.StringTable.Text464());
				return false;
			}
			if (!Highlight.Load(path, true, global::Core.CardPile.LoadMode.Texture)) {
				global::Core.Log.Warn(Resources.StringTable.Text465());
				return false;
			}
			return true;
		}
		public void ClearHighlight() {
			Highlight.Unload();
		}
		public bool IsValidName(string name) {
			return true;
		}
		public void ClearMarker() {
			Frame.Unload();
		}
		/// <summary>
		/// Loads the card-space texture into pile and, unless blank, stamps a rank cell from the
		/// Highlight sheet onto it. Highlight must be loaded even for a blank space, because that
		/// check comes first.
		/// </summary>
		public bool PlaceSpace(int slot, Core.CardPile pile, Cards.Rank rank, bool blank) {
			if (!Highlight.IsLoaded()) {
				global::Core.Log.Warn(Resources.StringTable.Text466());
				return false;
			}
			int column = 0;
			int row = 0;
			// Ranks map onto a 4-column grid of cells: Two to Five fill row 0, Six to Nine row 1,
			// Ten to King row 2, and both AceLow and AceHigh use column 0, row 3. Any other rank
			// logs and returns false.
			if (!blank) {
				if (rank == Cards.Rank.AceLow) {
					column = 0;
					row = 3;
				} else if (rank == Cards.Rank.Two) {
					column = 0;
					row = 0;
				} else if (rank == Cards.Rank.Three) {
					column = 1;
					row = 0;
				} else if (rank == Cards.Rank.Four) {
					column = 2;
					row = 0;
				} else if (rank == Cards.Rank.Five) {
					column = 3;
					row = 0;
				} else if (rank == Cards.Rank.Six) {
					column = 0;
					row = 1;
				} else if (rank == Cards.Rank.Seven) {
					column = 1;
					row = 1;
				} else if (rank == Cards.Rank.Eight) {
					column = 2;
					row = 1;
				} else if (rank == Cards.Rank.Nine) {
					column = 3;
					row = 1;
				} else if (rank == Cards.Rank.Ten) {
					column = 0;
					row = 2;
				} else if (rank == Cards.Rank.Jack) {
					column = 1;
					row = 2;
				} else if (rank == Cards.Rank.Queen) {
					column = 2;
					row = 2;
				} else if (rank == Cards.Rank.King) {
					column = 3;
					row = 2;
				} else if (rank == Cards.Rank.AceHigh) {
					column = 0;
					row = 3;
				} else {
					global::Core.Log.Warn(Resources.StringTable.Text467() + rank.ToString());
					return false;
				}
			}
			// Rank validation runs before the Disabled and null-pile checks, so a bad rank is
			// reported even on a disabled instance.
			if (Disabled) {
				global::Core.Log.Warn(Resources.StringTable.Text468());
				return false;
			}
			if (pile == null) {
				global::Core.Log.Warn(Resources.StringTable.Text469());
				return false;
			}
			// The pile is unloaded before the path is resolved, so a failed resolve or load leaves
			// it empty.
			pile.Unload();
			// Passing true selects the Text190 suffix instead of FileSuffix, and the CardSpacePic
			// folder comes from Layout.
			string path = this.ResolvePath(Resources.StringTable.Text470(), Cards.PathType.CardSpacePic, true);
			if (!global::App.Toolkit.StringUtil.HasValue(path)) {
				global::Core.Log.Warn(Resources.StringTable.Text471());
				return false;
			}
			if (!pile.Load(path, FaceUp, RenderMode)) {
				global::Core.Log.Warn(Resources.StringTable.Text454());
				return false;
			}
			if (!blank) {
				// Copies the 64-pixel cell at (64*column, 64*row) from Highlight onto the space
				// texture. For example, Queen maps to column 2, row 2, which gives a source origin
				// of (128, 128).
				pile.Blit(Highlight, 64 * column, 64 * row, 64f, 64f, 96f, 96f, 64f, 64f, true, default(System.Nullable<Engine.ColourRGB>));
			}
			this.DrawPile(pile, false, false);
			return true;
		}
		/// <summary>
		/// Loads texturePath into pile, either directly or as an overlay on the standard card-space
		/// texture. A disabled instance logs and still returns true without touching pile.
		/// </summary>
		public bool PlaceTexture(int slot, bool overlay, Core.CardPile pile, string texturePath) {
			if (texturePath == null || global::App.Toolkit.StringUtil.IsEmpty(texturePath)) {
				global::Core.Log.Warn(Resources.StringTable.Text472());
				return false;
			}
			if (Disabled) {
				global::Core.Log.Warn(Resources.StringTable.Text468());
			} else {
				if (pile == null) {
					global::Core.Log.Warn(Resources.StringTable.Text469());
					return false;
				}
				pile.Unload();
				// Overlay mode loads the card-space base into pile first. It then loads
				// texturePath into a temporary pile with LoadMode.Texture, blits it over the base,
				// and unloads the temporary pile.
				if (overlay) {
					string spacePath = this.ResolvePath(Resources.StringTable.Text470(), Cards.PathType.CardSpacePic, true);
					if (global::App.Toolkit.StringUtil.IsEmpty(spacePath)) {
						global::Core.Log.Warn(Resources.StringTable.Text471());
						return false;
					}
					if (!pile.Load(spacePath, FaceUp, RenderMode)) {
						global::Core.Log.Warn(Resources.StringTable.Text454());
						return false;
					}
					Core.CardPile overlayPile = new Core.CardPile(Host, null, false);
					if (!overlayPile.Load(texturePath, true, global::Core.CardPile.LoadMode.Texture)) {
						global::Core.Log.Warn(Resources.StringTable.Text473() + texturePath + Resources.StringTable.Text174());
						return false;
					}
					// Blits from origin 0,0 with -1 extents. The temporary pile is unloaded right
					// after, because only the blitted result in pile is kept.
					pile.Blit(overlayPile, 0f, 0f, -1f, -1f, 0f, 0f, -1f, -1f, true, default(System.Nullable<Engine.ColourRGB>));
					overlayPile.Unload();
				} else if (!pile.Load(texturePath, FaceUp, RenderMode)) {
					global::Core.Log.Warn(Resources.StringTable.Text474() + texturePath + Resources.StringTable.Text174());
					return false;
				}
				this.DrawPile(pile, false, false);
			}
			return true;
		}
		/// <summary>
		/// Builds a new ModelLoader for one of four model kinds, with the folder from Layout and
		/// the file from FileResolver. It returns null when either delegate is missing, when the
		/// kind is not one of the four, or when Load fails.
		/// </summary>
		public Core.ModelLoader LoadXFile(Cards.XFileType fileType) {
			if (Layout == null || FileResolver == null) {
				global::Core.Log.Warn(Resources.StringTable.Text475());
				return null;
			}
			Cards.PathType pathType;
			if (fileType == Cards.XFileType.CardFace) {
				pathType = Cards.PathType.CardFaceXfile;
			} else if (fileType == Cards.XFileType.CardBack) {
				pathType = Cards.PathType.CardBackXfile;
			} else if (fileType == Cards.XFileType.CardSpace) {
				pathType = Cards.PathType.CardSpaceXfile;
			} else if (fileType == Cards.XFileType.DeckSide) {
				pathType = Cards.PathType.DeckSideXfile;
			} else {
				global::Core.Log.Warn(Resources.StringTable.Text476() + fileType.ToString() + Resources.StringTable.Text38());
				return null;
			}
			Core.ModelLoader.LoadOptions options;
			options = default(Core.ModelLoader.LoadOptions);
			// All three MinBound flags are set on otherwise default options.
			options.MinBound = new Engine.BVector3d{X = true, Y = true, Z = true};
			Core.ModelLoader loader = new Core.ModelLoader(Host);
			// The size vector is CardSize times Brightness, Friction and DepthScale per axis; with
			// all three at 1 each axis equals CardSize. GetTexturePath is handed to Load as a
			// method group. A failed Load returns null without a log entry.
			if (!loader.Load(Layout.Invoke(pathType), FileResolver.Invoke(fileType), new Microsoft.Xna.Framework.Vector3(CardSize * Brightness, CardSize * Friction, CardSize * DepthScale), options, false, global::Core.CardPile.LoadMode.Model, GetTexturePath)) {
				return null;
			}
			return loader;
		}
		/// <summary>
		/// Re-runs DrawPile on every pile with alreadyOriented true, so only corners are reset and
		/// normals are left alone. SecondaryCard is included only on the phone device family.
		/// </summary>
		public void DrawAll() {
			for (int i = 0; i < 56; i++) {
				this.DrawPile(Parts[i], false, true);
			}
			this.DrawPile(Icon, false, true);
			for (int i = 0; i < ReserveSize; i++) {
				this.DrawPile(AlternateParts[i], false, true);
			}
			this.DrawPile(BackPile, true, true);
			if (Border.IsLoaded()) {
				this.DrawPile(Border, true, true);
			}
			if (global::App.Toolkit.DeviceProfile.IsPhoneFamily()) {
				this.DrawPile(SecondaryCard, false, true);
			}
			this.DrawPile(Highlight, false, true);
			this.DrawPile(Frame, false, true);
			this.DrawPile(Cursor, false, true);
		}
		/// <summary>
		/// Sets a loaded pile's quad corners around the origin from the card's width and height. A
		/// null or unloaded pile is ignored.
		/// </summary>
		public void DrawPile(Core.CardPile pile, bool flipped, bool alreadyOriented) {
			if (pile == null || !pile.IsLoaded()) {
				return;
			}
			Microsoft.Xna.Framework.Vector3 topLeft;
			topLeft = default(Microsoft.Xna.Framework.Vector3);
			Microsoft.Xna.Framework.Vector3 bottomRight;
			bottomRight = default(Microsoft.Xna.Framework.Vector3);
			float halfWidth = GetCardWidth() / 2f;
			float halfHeight = GetCardHeight() / 2f;
			// For example, with width 2 and height 3 the unflipped corners are (-1, 1.5, 0) and
			// (1, -1.5, 0). A flipped pile in default mode gets them swapped to (1, -1.5, 0) and
			// (-1, 1.5, 0).
			if (global::App.Toolkit.DeviceProfile.IsDefaultMode() & flipped) {
				topLeft = new Microsoft.Xna.Framework.Vector3(halfWidth, -halfHeight, 0f);
				bottomRight = new Microsoft.Xna.Framework.Vector3(-halfWidth, halfHeight, 0f);
			} else {
				topLeft = new Microsoft.Xna.Framework.Vector3(-halfWidth, halfHeight, 0f);
				bottomRight = new Microsoft.Xna.Framework.Vector3(halfWidth, -halfHeight, 0f);
			}
			// The normal (0, 0, -1) is set only on a first positioning in default device mode.
			// DrawAll's repeat passes skip it.
			if (!alreadyOriented && global::App.Toolkit.DeviceProfile.IsDefaultMode()) {
				Microsoft.Xna.Framework.Vector3 normal = new Microsoft.Xna.Framework.Vector3(0f, 0f, -1f);
				pile.SetNormal(ref normal);
			}
			pile.SetCorners(global::Core.CardPile.Placement.Corners, ref topLeft, ref bottomRight);
		}
		/// <summary>
		/// Combines GetFaceName with ResolvePath for CardFacePics using FileSuffix. A missing
		/// Layout returns null here even though ResolvePath's IsEnabled branch would not need it.
		/// </summary>
		public string GetFaceTexturePath(Cards.Suit suit, Cards.Rank rank) {
			if (Layout == null) {
				global::Core.Log.Warn(Resources.StringTable.Text461());
				return null;
			}
			return this.ResolvePath(this.GetFaceName(suit, rank), Cards.PathType.CardFacePics, false);
		}
		/// <summary>
		/// Returns the rank part followed by the suit part. Zero and Unset return their own fixed
		/// names before the suit is looked at. AceLow and AceHigh share the same rank text. An
		/// unknown suit or rank logs and uses Text20 for that part.
		/// </summary>
		public string GetFaceName(Cards.Suit suit, Cards.Rank rank) {
			if (rank == Cards.Rank.Zero) {
				return Resources.StringTable.Text477();
			}
			if (rank == Cards.Rank.Unset) {
				return Resources.StringTable.Text478();
			}
			string suitName;
			switch (suit) {
			case Cards.Suit.Hearts:
				suitName = Resources.StringTable.Text21();
				break;
			case Cards.Suit.Spades:
				suitName = Resources.StringTable.Text22();
				break;
			case Cards.Suit.Diamonds:
				suitName = Resources.StringTable.Text23();
				break;
			case Cards.Suit.Clubs:
				suitName = Resources.StringTable.Text24();
				break;
			default:
				global::Core.Log.Warn(Resources.StringTable.Text479());
				suitName = Resources.StringTable.Text20();
				break;
			}
			string rankName;
			switch (rank) {
			case Cards.Rank.AceLow:
				rankName = Resources.StringTable.Text6();
				break;
			case Cards.Rank.Two:
				rankName = Resources.StringTable.Text7();
				break;
			case Cards.Rank.Three:
				rankName = Resources.StringTable.Text8();
				break;
			case Cards.Rank.Four:
				rankName = Resources.StringTable.Text9();
				break;
			case Cards.Rank.Five:
				rankName = Resources.StringTable.Text10();
				break;
			case Cards.Rank.Six:
				rankName = Resources.StringTable.Text11();
				break;
			case Cards.Rank.Seven:
				rankName = Resources.StringTable.Text12();
				break;
			case Cards.Rank.Eight:
				rankName = Resources.StringTable.Text13();
				break;
			case Cards.Rank.Nine:
				rankName = Resources.StringTable.Text14();
				break;
			case Cards.Rank.Ten:
				rankName = Resources.StringTable.Text480();
				break;
			case Cards.Rank.Jack:
				rankName = Resources.StringTable.Text481();
				break;
			case Cards.Rank.Queen:
				rankName = Resources.StringTable.Text482();
				break;
			case Cards.Rank.King:
				rankName = Resources.StringTable.Text483();
				break;
			case Cards.Rank.AceHigh:
				rankName = Resources.StringTable.Text6();
				break;
			default:
				global::Core.Log.Warn(Resources.StringTable.Text484());
				rankName = Resources.StringTable.Text20();
				break;
			}
			return rankName + suitName;
		}
		/// <summary>
		/// Turns a bare name into a path. Null, empty names and names of 60 or more characters give
		/// null. The suffix is Text190 when useDefaultSuffix is set and FileSuffix otherwise.
		/// </summary>
		public string ResolvePath(string name, Cards.PathType pathType, bool useDefaultSuffix = false) {
			if (name == null || global::App.Toolkit.StringUtil.IsEmpty(name) || name.Length >= 60) {
				global::Core.Log.Warn(Resources.StringTable.Text485());
				return null;
			}
			string suffix;
			if (useDefaultSuffix) {
				suffix = Resources.StringTable.Text190();
			} else {
				suffix = FileSuffix;
			}
			string fileName = name;
			// Face pictures on an enabled instance bypass Layout entirely and are built as Caption
			// + Text196 + name + suffix.
			if (pathType == Cards.PathType.CardFacePics && IsEnabled) {
				return Caption + Resources.StringTable.Text196() + fileName + suffix;
			}
			if (Layout == null) {
				global::Core.Log.Warn(Resources.StringTable.Text461());
				return null;
			}
			// Example: with folder "a", name "b" and suffix s, the result is "a" + Text196 + "b" +
			// s; Text196 is not added again if "a" already ends in Text196 or Text462. With an
			// empty folder the result is just "b" + s.
			string folder = Layout.Invoke(pathType);
			if (!global::App.Toolkit.StringUtil.HasValue(folder)) {
				fileName += suffix;
				return fileName;
			}
			if (folder.Length > 0 && !folder.EndsWith(Resources.StringTable.Text196()) && !folder.EndsWith(Resources.StringTable.Text462())) {
				folder += Resources.StringTable.Text196();
			}
			folder += fileName;
			folder += suffix;
			return folder;
		}
		public Core.ModelLoader GetDeckSide() {
			return DeckSideModel;
		}
		/// <summary>
		/// Releases the deck-side model before unloading every texture pile.
		/// </summary>
		public void ResetAll() {
			ClearDeckSide();
			ClearAll();
		}
		public void ClearDeckSide() {
			DeckSideModel?.Release();
		}
		/// <summary>
		/// Unloads every pile DrawAll positions. The 56 fixed Parts match the 0..55 range that
		/// OnCardMoved accepts.
		/// </summary>
		public void ClearAll() {
			for (int i = 0; i < 56; i++) {
				Parts[i].Unload();
			}
			Icon.Unload();
			for (int i = 0; i < ReserveSize; i++) {
				AlternateParts[i].Unload();
			}
			BackPile.Unload();
			Border.Unload();
			SecondaryCard.Unload();
			Highlight.Unload();
			Frame.Unload();
			Cursor.Unload();
		}
		/// <summary>
		/// Maps a texture name inside a loaded model to a file path by comparing it with SameText.
		/// DeckSide and CardBack names go through Options, and two different names resolve to the
		/// same LettersPics path. Any other name, or a missing Options delegate, gives null.
		/// </summary>
		public string GetTexturePath(Core.ModelLoader loader, int partIndex, string modelName, string textureName) {
			if (Options == null) {
				global::Core.Log.Warn(Resources.StringTable.Text447());
				return null;
			}
			if (global::App.Toolkit.StringUtil.SameText(textureName, Resources.StringTable.Text486())) {
				return Options.Invoke(Host, this, Cards.TextureFilenameType.DeckSide, false);
			}
			if (global::App.Toolkit.StringUtil.SameText(textureName, Resources.StringTable.Text487())) {
				return Options.Invoke(Host, this, Cards.TextureFilenameType.CardBack, false);
			}
			if (global::App.Toolkit.StringUtil.SameText(textureName, Resources.StringTable.Text488())) {
				return this.ResolvePath(Resources.StringTable.Text489(), Cards.PathType.LettersPics, false);
			}
			if (global::App.Toolkit.StringUtil.SameText(textureName, Resources.StringTable.Text490())) {
				return this.ResolvePath(Resources.StringTable.Text489(), Cards.PathType.LettersPics, false);
			}
			return null;
		}
		/// <summary>
		/// Restores offset, opacity and direction defaults, detaches the action handler and sets
		/// Transform to a half turn about X. Opacity 127 equals what SetOffset computes for z =
		/// 0.5, since 255 × 0.5 = 127.5 truncates to 127.
		/// </summary>
		public void ResetState3() {
			OffsetX2 = 0f;
			OffsetY2 = 0f;
			OffsetZ = 0.5f;
			Opacity = 127;
			Direction = 0;
			CardActionHandler = null;
			Transform = Microsoft.Xna.Framework.Matrix.CreateRotationX(3.1415927f);
		}
		public void OnReset() {
		}
		/// <summary>
		/// Opacity follows z, so z in 0..1 maps to 0..255; for example, z = 1 gives 255.
		/// </summary>
		public void SetOffset(float x, float y, float z) {
			OffsetX2 = x;
			OffsetY2 = y;
			OffsetZ = z;
			Opacity = (byte)(255f * z);
		}
		public void SetDirectionUp() {
			Direction = 1;
		}
		public void SetDirectionDown() {
			Direction = -1;
		}
		public void SetDirectionNone() {
			Direction = 0;
		}
		public sbyte GetDirection() {
			return Direction;
		}
		/// <summary>
		/// In DrawCard, for cards that are not flipping, Direction 1 forces the face and -1 forces
		/// the back. Zero, or any other value, follows each card's IsFaceUp.
		/// </summary>
		public void SetDirection(sbyte direction) {
			Direction = direction;
		}
		/// <summary>
		/// PushState runs only when the instance is enabled and FaceUp, and EndRender pops under
		/// the same test. Disabled and FaceUp must therefore stay unchanged between the two calls
		/// to keep the push and pop paired.
		/// </summary>
		public void BeginRender() {
			if (!Disabled && FaceUp) {
				Host.Renderer.PushState();
			}
			Host.Renderer.Begin(false);
		}
		public void EndRender() {
			Host.Renderer.End();
			if (!Disabled && FaceUp) {
				Host.Renderer.PopState();
			}
		}
		/// <summary>
		/// Stretches the deck-side model under a stack: X and Y scale by Position, Z by the group's
		/// StackHeight, then the group's world is applied. Groups with fewer than two cards are
		/// skipped.
		/// </summary>
		public void ApplyStackScale(CardGroup group) {
			if (group == null || group.Info.NumCards < 2) {
				return;
			}
			Microsoft.Xna.Framework.Matrix world = Microsoft.Xna.Framework.Matrix.CreateScale(Position.X, Position.Y, group.Info.StackHeight);
			world = Microsoft.Xna.Framework.Matrix.Multiply(world, group.World);
			Host.Renderer.SetWorld(ref world);
			RedrawDeckSide(group);
		}
		/// <summary>
		/// Draws the shadow of every card in a visible, non-empty, non-stacked group by passing
		/// each card to DrawCardFlat.
		/// </summary>
		public void DrawGroup(CardGroup group) {
			if (group.Info.Align == CardGroup.AlignType.Stacked) {
				return;
			}
			if (group.Info.NumCards == 0) {
				return;
			}
			if (!group.IsVisible()) {
				return;
			}
			for (int i = 0; i < group.Info.NumCards; i++) {
				DrawCardFlat(group, i, group.CardList[i]);
			}
		}
		/// <summary>
		/// Sets the world matrix from ComputeCardTransform and draws the card's face or back.
		/// Hidden and null cards draw nothing. A card with HasAction also invokes CardActionHandler
		/// when one is set.
		/// </summary>
		public void DrawCard(CardGroup group, int index, [App.Sessions.Tracked] ref Card card) {
			if (card == null || card.IsHidden) {
				return;
			}
			// A flipping card draws both sides: the back uses the world rotated a half turn about
			// Y, so it faces the opposite way. Face-up cards draw the back first and the face
			// last, while face-down cards do the reverse.
			if (card.IsFlipping) {
				ComputeCardTransform(group, card, out var world);
				Microsoft.Xna.Framework.Matrix flippedWorld = Microsoft.Xna.Framework.Matrix.CreateRotationY(3.1415927f);
				flippedWorld = Microsoft.Xna.Framework.Matrix.Multiply(flippedWorld, world);
				if (card.IsFaceUp) {
					Host.Renderer.SetWorld(ref flippedWorld);
					FlashBackPile(group, index, ref card.Position, card.BackIndex);
					Host.Renderer.SetWorld(ref world);
					OnCardMoved(group, index, ref card.Position, (int)card.FaceIndex);
				} else {
					Host.Renderer.SetWorld(ref world);
					OnCardMoved(group, index, ref card.Position, (int)card.FaceIndex);
					Host.Renderer.SetWorld(ref flippedWorld);
					FlashBackPile(group, index, ref card.Position, card.BackIndex);
				}
				// Before the handler runs, the unrotated world is put back for face-down cards,
				// since their last draw left the flipped matrix set.
				if (card.HasAction && CardActionHandler != null) {
					if (!card.IsFaceUp) {
						Host.Renderer.SetWorld(ref world);
					}
					CardActionHandler(group);
					return;
				}
			} else {
				ComputeCardTransform(group, card, out var world);
				Host.Renderer.SetWorld(ref world);
				// Example: a face-down card with Direction 1 draws its face, and a face-up card
				// with Direction -1 draws its back.
				if ((card.IsFaceUp || Direction == 1) && Direction != -1) {
					OnCardMoved(group, index, ref card.Position, (int)card.FaceIndex);
				} else {
					FlashBackPile(group, index, ref card.Position, card.BackIndex);
				}
				if (card.HasAction && CardActionHandler != null) {
					CardActionHandler(group);
				}
			}
		}
		/// <summary>
		/// Draws only the Border shadow texture at the card's transform, with no face or back.
		/// </summary>
		public void DrawCardFlat(CardGroup group, int index, Card card) {
			if (card == null || card.IsHidden) {
				return;
			}
			ComputeCardTransform(group, card, out var world);
			Host.Renderer.SetWorld(ref world);
			FlashShadowPile(group, index, ref card.Position, card.BackIndex);
		}
		/// <summary>
		/// Positions and tints Cursor as an outline over one card, a vertical run of cards or the
		/// whole group, then sets its UVs. A null group fails the log and returns false.
		/// </summary>
		public bool HighlightRange(CardGroup group, int firstIndex, int lastIndex, Engine.ColourRGBA? colour) {
			if (Cursor == null) {
				return false;
			}
			if (group == null) {
				global::Core.Log.Fail((global::Core.Log.LogEntry) null);
				return false;
			}
			int count;
			// A negative index gives count 0, which outlines the whole group. If lastIndex is
			// below firstIndex, count is negative and the group branch is also taken; for example,
			// indices 2 and 5 give count 4.
			if (lastIndex < 0 || firstIndex < 0) {
				count = 0;
			} else if (firstIndex == lastIndex) {
				count = 1;
			} else {
				count = lastIndex - firstIndex + 1;
			}
			int align = (int)group.GetAlign();
			// Multi-card outlines need the group's align value to be 1 or 2, and any other value
			// returns false.
			if (count > 1 && (align < 1 || align > 2)) {
				return false;
			}
			Microsoft.Xna.Framework.Matrix world;
			float scaleY = 1f;
			float offsetY = 0f;
			float offsetZ = 0f;
			if (count >= 2) {
				Card firstCard = group.GetCard(firstIndex);
				Card lastCard = group.GetCard(lastIndex);
				if (firstCard == null || lastCard == null) {
					return false;
				}
				// The run spans from StackOffset above the first card to StackOffset below the
				// last. For example, Y values 0 and -3 with offset 0.5 give top 0.5, bottom -3.5,
				// height 4, and a centre offsetY of -1.5.
				float top = firstCard.Position.Y + StackOffset.Y;
				float bottom = lastCard.Position.Y - StackOffset.Y;
				float height = top - bottom;
				if (height <= 0f) {
					return false;
				}
				offsetY = (top - bottom) / 2f + bottom;
				scaleY = height / BaseScale.Y;
				offsetZ = lastCard.Position.Z;
				world = group.World;
			} else if (count == 1) {
				Card card = group.GetCard(firstIndex);
				if (card == null) {
					return false;
				}
				world = Microsoft.Xna.Framework.Matrix.Multiply(card.Transform, group.World);
			} else {
				group.UpdateWorld();
				world = group.World;
			}
			if (offsetY != 0f || offsetZ != 0f) {
				world = Microsoft.Xna.Framework.Matrix.Multiply(Microsoft.Xna.Framework.Matrix.CreateTranslation(0f, offsetY, offsetZ), world);
			}
			// The outline is enlarged by 0.14 on X and Y beyond the card or run size; Z is left
			// unscaled.
			world = Microsoft.Xna.Framework.Matrix.Multiply(Microsoft.Xna.Framework.Matrix.CreateScale(1.14f, scaleY + 0.14f, 1f), world);
			Host.Renderer.SetWorld(ref world);
			if (colour.HasValue) {
				Engine.ColourRGBA tint = colour.Value;
				Cursor.SetColour(ref tint);
			}
			// Picks a quarter-wide strip of the Cursor sheet by run height. A scaleY of 3.5 or
			// more uses u 0.75 to 1. Below 1.5, including the single-card and group cases at
			// scaleY 1, it uses the first quarter.
			if (scaleY >= 3.5f) {
				Cursor.SetUvs(0.75f, 0f, 1f, 1f, false);
			} else if (scaleY >= 2.5f) {
				Cursor.SetUvs(0.5f, 0f, 0.75f, 0.75f, false);
			} else if (scaleY >= 1.5f) {
				Cursor.SetUvs(0.25f, 0f, 0.5f, 0.5f, false);
			} else {
				Cursor.SetUvs(0f, 0f, 0.25f, 0.25f, false);
			}
			return true;
		}
		/// <summary>
		/// Copies the animation's current value into the glow colour's alpha. StartGlow passes
		/// backColour by value, so a change here reaches the outline only on the next StartGlow
		/// call.
		/// </summary>
		public void UpdateGlow() {
			if (glowEffect != null) {
				backColour.Alpha = glowEffect.GetValue();
			}
		}
		/// <summary>
		/// Creates the glow animation and its lightened, desaturated gold colour on the first call
		/// only, then outlines the range with that colour.
		/// </summary>
		public bool StartGlow(CardGroup group, int firstIndex, int lastIndex) {
			if (glowEffect == null) {
				glowEffect = new Core.CursorTools.SpinnerAnimation(Host, 4f, 0.6f, ThinBorderRatio, 0f);
				Engine.ColourRGB glowColour = Engine.Colour.Gold.Lighten(0.2f).Desaturate(0.3f);
				backColour = new Engine.ColourRGBA(ref glowColour);
			}
			return HighlightRange(group, firstIndex, lastIndex, backColour);
		}
		/// <summary>
		/// Card.Transform is multiplied before the group's world, so the card's local placement is
		/// applied inside the group's frame. A null group uses the identity; a null card fails the
		/// log and yields a zero matrix.
		/// </summary>
		public void ComputeCardTransform(CardGroup group, Card card, out Microsoft.Xna.Framework.Matrix world) {
			if (card == null) {
				global::Core.Log.Fail((global::Core.Log.LogEntry) null);
				world = default(Microsoft.Xna.Framework.Matrix);
				return;
			}
			world = group != null ? group.World : Microsoft.Xna.Framework.Matrix.Identity;
			world = Microsoft.Xna.Framework.Matrix.Multiply(card.Transform, world);
		}
		public void SetCardActionHandler(Cards.CardLayoutHandler handler) {
			CardActionHandler = handler;
		}
		/// <summary>
		/// Compact mode prepares the single Icon pile for this face and draws it. Otherwise a
		/// faceIndex outside 0..55 draws nothing.
		/// </summary>
		public void OnCardMoved(CardGroup group, int index, [App.Sessions.Tracked] ref Microsoft.Xna.Framework.Vector3 pos, int faceIndex) {
			if (IsCompact) {
				PrepareCompactFace(faceIndex);
				Icon.Draw();
				return;
			}
			if (faceIndex < 0 || faceIndex >= 56) {
				return;
			}
			Parts[faceIndex].Draw();
		}
		/// <summary>
		/// Draws BackPile with its UV range given reversed, from (1, 1) to (0, 0).
		/// </summary>
		public void FlashBackPile(CardGroup group, int index, [App.Sessions.Tracked] ref Microsoft.Xna.Framework.Vector3 pos, sbyte backIndex) {
			BackPile.SetUvs(1f, 1f, 0f, 0f, false);
			BackPile.Draw();
		}
		public void FlashShadowPile(CardGroup group, int index, [App.Sessions.Tracked] ref Microsoft.Xna.Framework.Vector3 pos, sbyte backIndex) {
			Border.SetUvs(1f, 1f, 0f, 0f, false);
			Border.Draw();
		}
		public void RedrawDeckSide(CardGroup group) {
			DeckSideModel?.RefreshAll();
		}
		/// <summary>
		/// On the phone device family, a single shared SecondaryCard takes UVs from FrameUvs
		/// indexed by the group's CardSpaceType. There slot -1 makes a disabled instance return
		/// silently. Other devices draw the group's own SpacePile at its SpaceIndex slot.
		/// </summary>
		public void PlaceCardSpace(CardGroup group) {
			if (group == null) {
				return;
			}
			if (global::App.Toolkit.DeviceProfile.IsPhoneFamily()) {
				if (group.Info.CardSpaceType == Cards.CardSpaceType.None) {
					return;
				}
				if (!SecondaryCard.IsLoaded()) {
					return;
				}
				SecondaryCard.SetTexCoords(ref FrameUvs[(int)group.Info.CardSpaceType]);
				PositionPile(-1, ref SecondaryCard, group.Info.Pos.X, group.Info.Pos.Y, group.Info.Pos.Z, group.Info.Angle);
			} else {
				PositionPile((int)group.SpaceIndex, ref group.SpacePile, group.Info.Pos.X, group.Info.Pos.Y, group.Info.Pos.Z, group.Info.Angle);
			}
		}
		/// <summary>
		/// A disabled instance draws nothing: negative slots return silently, while other slots log
		/// a warning. An unloaded pile is skipped.
		/// </summary>
		public void PositionPile(int slot, [App.Sessions.Tracked] ref Core.CardPile tex, float x, float y, float z, float angle) {
			if (Disabled) {
				if (slot < 0) {
					return;
				}
				global::Core.Log.Warn(Resources.StringTable.Text492());
				return;
			}
			if (tex == null || !tex.IsLoaded()) {
				return;
			}
			// Rotation about Z is applied before the translation, so the pile turns around its own
			// origin and then moves to (x, y, z). An angle of 0 skips the rotation.
			Microsoft.Xna.Framework.Matrix world = Microsoft.Xna.Framework.Matrix.CreateTranslation(x, y, z);
			if (angle != 0f) {
				world = Microsoft.Xna.Framework.Matrix.Multiply(Microsoft.Xna.Framework.Matrix.CreateRotationZ(angle), world);
			}
			Host.Renderer.SetWorld(ref world);
			tex.Draw();
		}

		/// <summary>
		/// Built once from the device profile's KeyPrefix followed by Text493.
		/// </summary>
		public static readonly string ContentRoot = global::App.Toolkit.DeviceProfile.KeyPrefix + Resources.StringTable.Text493();
		/// <summary>
		/// Two families of fractions mirrored about 0.5 through 1 - x: 0.28 pairs with 0.72, and
		/// 0.2 pairs with 0.8.
		/// </summary>
		private static readonly float LayoutMetric01 = 0.28f;
		private static readonly float LayoutMetric02 = 0.5f;
		private static readonly float LayoutMetric03 = 1f - LayoutMetric01;
		private static readonly float LayoutMetric04 = LayoutMetric01;
		private static readonly float LayoutMetric05 = global::Core.ColourBlender.Blend(LayoutMetric01, LayoutMetric02);
		private static readonly float LayoutMetric06 = LayoutMetric02;
		private static readonly float LayoutMetric07 = 1f - LayoutMetric05;
		private static readonly float LayoutMetric08 = 1f - LayoutMetric04;
		private static readonly float LayoutMetric09 = LayoutMetric01;
		/// <summary>
		/// Steps of one sixth of the 0.28 to 0.72 span: Metric10 is about 0.3533, Metric11 about
		/// 0.4267, and their mirrors are about 0.6467 and 0.5733. The sevenths below give about
		/// 0.3429 and 0.4057.
		/// </summary>
		private static readonly float LayoutMetric10 = LayoutMetric09 + (LayoutMetric03 - LayoutMetric01) / 6f;
		private static readonly float LayoutMetric11 = LayoutMetric10 + (LayoutMetric03 - LayoutMetric01) / 6f;
		private static readonly float LayoutMetric12 = 1f - LayoutMetric11;
		private static readonly float LayoutMetric13 = 1f - LayoutMetric10;
		private static readonly float LayoutMetric14 = 1f - LayoutMetric09;
		private static readonly float LayoutMetric15 = LayoutMetric01;
		private static readonly float LayoutMetric16 = LayoutMetric15 + (LayoutMetric03 - LayoutMetric01) / 7f;
		private static readonly float LayoutMetric17 = LayoutMetric16 + (LayoutMetric03 - LayoutMetric01) / 7f;
		private static readonly float LayoutMetric18 = LayoutMetric02;
		private static readonly float LayoutMetric19 = 1f - LayoutMetric17;
		private static readonly float LayoutMetric20 = 1f - LayoutMetric16;
		private static readonly float LayoutMetric21 = 1f - LayoutMetric15;
		private static readonly float LayoutMetric22 = 0.2f;
		private static readonly float LayoutMetric23 = 0.5f;
		private static readonly float LayoutMetric24 = 0.51f;
		private static readonly float LayoutMetric25 = 1f - LayoutMetric22;
		private static readonly float LayoutMetric26 = LayoutMetric22;
		private static readonly float LayoutMetric27 = global::Core.ColourBlender.Blend(LayoutMetric22, LayoutMetric23);
		private static readonly float LayoutMetric28 = LayoutMetric23;
		private static readonly float LayoutMetric29 = 1f - LayoutMetric27;
		private static readonly float LayoutMetric30 = 1f - LayoutMetric26;
		private static readonly float LayoutMetric31 = LayoutMetric22;
		/// <summary>
		/// The 0.2 to 0.8 span divided by 6 gives steps of 0.1, so Metric32 is 0.3, Metric33 is
		/// 0.4, and their mirrors are 0.7 and 0.6. The sevenths give about 0.2857 and 0.3714.
		/// </summary>
		private static readonly float LayoutMetric32 = LayoutMetric31 + (LayoutMetric25 - LayoutMetric22) / 6f;
		private static readonly float LayoutMetric33 = LayoutMetric32 + (LayoutMetric25 - LayoutMetric22) / 6f;
		private static readonly float LayoutMetric34 = 1f - LayoutMetric33;
		private static readonly float LayoutMetric35 = 1f - LayoutMetric32;
		private static readonly float LayoutMetric36 = 1f - LayoutMetric31;
		private static readonly float LayoutMetric37 = LayoutMetric22;
		private static readonly float LayoutMetric38 = LayoutMetric37 + (LayoutMetric25 - LayoutMetric22) / 7f;
		private static readonly float LayoutMetric39 = LayoutMetric38 + (LayoutMetric25 - LayoutMetric22) / 7f;
		private static readonly float LayoutMetric40 = LayoutMetric23;
		private static readonly float LayoutMetric41 = 1f - LayoutMetric39;
		private static readonly float LayoutMetric42 = 1f - LayoutMetric38;
		private static readonly float LayoutMetric43 = 1f - LayoutMetric37;
		public struct Deck {
			public float Transparency;
			public bool IsVisible;
			public Engine.ColourRGB BackColour;
			public Engine.Dimension BackBounds;
			public sbyte BackLayer;
			public sbyte BackIndex;
			public float BorderScale;
			public sbyte BorderLayer;
			public Engine.Dimension BorderBounds;
			public int Order;
			public sbyte ShadowLayer;
			public float HeartsOffset;
			public float SpadesOffset;
			public float DiamondsOffset;
			public float ClubsOffset;
			public Engine.Size ShadowSize;
			public Engine.ColourRGB HeartsColour;
			public Engine.ColourRGB SpadesColour;
			public Engine.ColourRGB DiamondsColour;
			public Engine.ColourRGB ClubsColour;
			public bool ShowRank;
			public sbyte RankLayer;
			public sbyte SuitLayer;
			public Engine.Dimension RankBounds;
			public sbyte CornerLayer;
			public float CornerSpacing;
			public Cards.CardPhase CornerStyle;
			public Engine.Size CornerSize;
			public Engine.Dimension IndexBounds;
			public sbyte IndexLayer;
			public Engine.Dimension PipBounds;
			/// <summary>
			/// Sets every field to a fixed value, with suit offsets at 0, distinct colours per suit
			/// and index layer 2.
			/// </summary>
			public Deck(bool useDefaults) {
				Transparency = 0f;
				IsVisible = false;
				BackColour = Engine.Colour.White;
				BackBounds = new Engine.Dimension(0f, 0f, 0.5f, 0.742f);
				BackLayer = 0;
				BackIndex = 0;
				BorderScale = 1f;
				BorderLayer = 0;
				BorderBounds = new Engine.Dimension(ThinBorderRatio, ThinBorderRatio, 1f, 1f);
				Order = 0;
				ShadowLayer = 0;
				HeartsOffset = 0f;
				SpadesOffset = 0f;
				DiamondsOffset = 0f;
				ClubsOffset = 0f;
				ShadowSize = default(Engine.Size);
				HeartsColour = new Engine.ColourRGB(1f, 0.3f, 0.2f);
				SpadesColour = new Engine.ColourRGB(0.23f, 0.45f, 0.16f);
				DiamondsColour = new Engine.ColourRGB(ThinBorderRatio, 0.13f, 0.13f);
				ClubsColour = new Engine.ColourRGB(0.2f, 0.24f, 0.43f);
				ShowRank = false;
				RankLayer = 0;
				SuitLayer = 1;
				RankBounds = new Engine.Dimension(ThinBorderRatio, 0.05f, 1f, 1f);
				CornerLayer = 0;
				CornerSpacing = 0f;
				CornerStyle = Cards.CardPhase.Default;
				CornerSize = new Engine.Size(1f, 1f);
				IndexBounds = new Engine.Dimension(0f, 0f, 0.85f, 1f);
				IndexLayer = 2;
				PipBounds = new Engine.Dimension(0.16f, 0.15f, 1f, 1f);
			}

			/// <summary>
			/// Returns the stored offset for one of the four suits. Any other suit value logs a
			/// warning and returns 0.
			/// </summary>
			public float SuitOffset(Cards.Suit suit) {
				if (suit == Cards.Suit.Hearts) {
					return HeartsOffset;
				}
				if (suit == Cards.Suit.Spades) {
					return SpadesOffset;
				}
				if (suit == Cards.Suit.Diamonds) {
					return DiamondsOffset;
				}
				if (suit == Cards.Suit.Clubs) {
					return ClubsOffset;
				}
				global::Core.Log.Warn(Resources.StringTable.Text4487() + suit);
				return 0f;
			}
		}
		/// <summary>
		/// Holds one label's font anchor, text, pixel size, visibility and alignment. Only
		/// LabelFont is created with the instance, and the other fields start at their defaults.
		/// </summary>
		public class CardSlot {
			public Core.Anchor LabelFont = new Core.Anchor();
			public string LabelText;
			public int LabelWidth;
			public int LabelHeight;
			public bool LabelVisible;
			public sbyte LabelAlign;
		}
		public partial class CardSprite {
			public CardGroup SourceGroup;
			public CardGroup TargetGroup;
			public Microsoft.Xna.Framework.Vector3 StartPosition;
			public Microsoft.Xna.Framework.Vector3 TargetPosition;
			public Microsoft.Xna.Framework.Vector3 StartRotation;
			public float StartAngle;
			public float Duration;
			public float Progress;
			public Microsoft.Xna.Framework.Vector3 EndRotation;
			public float ElapsedTime;
			public short FromIndex;
			public short ToIndex;
			public Card FirstCard;
			public Card LastCard;
			public Card PivotCard;
			public sbyte MoveDirection;
			public float Speed;
			public Microsoft.Xna.Framework.Vector3 Velocity;
			public Microsoft.Xna.Framework.Vector3 Acceleration;
			public Microsoft.Xna.Framework.Vector3 MinBounds;
			public Microsoft.Xna.Framework.Vector3 MaxBounds;
			public Microsoft.Xna.Framework.Vector3 Centre;
			public Microsoft.Xna.Framework.Vector3 Offset;
			public bool IsComplete;
			public float Threshold;
			public Microsoft.Xna.Framework.Vector3 ArcPoint;
			public Microsoft.Xna.Framework.Vector3 ArcStart;
			public Microsoft.Xna.Framework.Vector3 ArcEnd;
			public int RepeatCount;
			public int CurrentRepeat;
			public float Bounce;
			public float Damping;
			public float Gravity;
			public float Friction;
			public float Wobble;
			public float Tilt;
			public float Spin;
			public float ZoomFactor;
			public float FadeAmount;
			public float Lift;
			public sbyte StepIndex;
			public sbyte PhaseIndex;
			public sbyte LayerIndex;
			public sbyte SlotIndex;
			public double TotalTime;
		}
	}
}
