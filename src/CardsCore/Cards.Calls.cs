using Engine;
using CardMove = CardsCore.Cards.CardSprite;

namespace CardsCore
{
	/// <summary>
	/// The members Cards is called by under other names, each calling the one that does the work.
	/// </summary>
	public partial class Cards
	{
		public delegate void CardSoundHandler(int sound);

		/// <summary>
		/// The design of the deck loaded, as a deck upload sends it.
		/// </summary>
		public class CardsInfoData
		{
			public string Name;
			public Deck Design;
		}

		/// <summary>
		/// The games dealt and won with these cards, as a deck upload sends them.
		/// </summary>
		public class StatsData
		{
			public int GamesPlayed;
			public int GamesWon;
		}

		public StatsData Stats = new StatsData();

		public void PlayNewGame() { Stats.GamesPlayed++; }

		public void PlayWin() { Stats.GamesWon++; }

		public CardsInfoData CardsInfo { get { return new CardsInfoData { Name = ActiveFileName, Design = CardPile }; } }


		public CardSpriteGroup[] SpriteGroups { get { return Categories; } }

		/// <summary>
		/// A slot whose cards the callbacks move, as SetupSlot starts it.
		/// </summary>
		public bool StartAnimation(int count, float speed, PendingSequence onStart, PendingSequence onEnd, SlotCardCallback onInit, SlotCardCallback onUpdate, ActiveSequence onComplete, bool unused)
		{
			return SetupSlot(count, speed, onStart, onEnd, onInit, onUpdate, onComplete, unused);
		}

		public void StopSlot(int slot, bool invokeCallbacks) { ClearSlot(slot, invokeCallbacks); }

		public static bool SwapFaces(Card first, Card second, bool keepState) { return TrySwapCards(first, second, keepState); }

		/// <summary>
		/// Ends the slot animation that runs, with its callbacks when invokeCallbacks is set.
		/// </summary>
		public void StopAnimation(bool invokeCallbacks) { ClearSlot(ActiveSlot, invokeCallbacks); }

		public void StopAll(bool invokeCallbacks)
		{
			for (int i = 0; i < 4; i++)
				ClearSlot(i, invokeCallbacks);
		}

		public bool Update(int slot) { return ProcessSlot(slot); }

		public void RaiseMove(int eventId, MoveKind kind, CardMove move, bool starting) { RaiseSlotEvent(eventId, kind, move, starting); }

		public void A(CardMoveHandler handler) { SetPreMoveHandler(handler); }

		public void A(CardLayoutHandler handler) { SetCardActionHandler(handler); }

		public void A(FloatHolder holder) { SetSpeedHolder(holder); }

		public void A(LayoutInfo resolver) { Layout = resolver; }

		public void A(StyleInfo resolver) { FileResolver = resolver; }

		public void A(CardOptions2 resolver) { Options = resolver; }

		public void A(bool enabled, float value) { SetDelay(enabled, value); }

		public void B(float value) { SetDefaultDelay(value); }

		public void A(Core.CardPile pile, bool flipped, bool alreadyOriented) { DrawPile(pile, flipped, alreadyOriented); }

		public bool A(int slot, Core.CardPile pile) { return PlaceCard(slot, pile); }

		public bool A(int slot, Core.CardPile pile, Rank rank, bool blank) { return PlaceSpace(slot, pile, rank, blank); }

		public bool A(int slot, bool overlay, Core.CardPile pile, string texturePath) { return PlaceTexture(slot, overlay, pile, texturePath); }

		public bool ab() { return LoadSpacesTexture(); }

		public void aK() { BeginRender(); }

		public void aj() { EndRender(); }

		public void BeginDraw() { BeginRender(); }

		public void EndDraw() { EndRender(); }

		/// <summary>
		/// Draws a group: its shadows (DrawGroup), then each card's face or back (DrawCard).
		/// </summary>
		public void Draw(CardGroup group)
		{
			DrawGroup(group);
			for (int i = 0; group.IsVisible() && i < group.Info.NumCards; i++)
				DrawCard(group, i, ref group.CardList[i]);
		}

		/// <summary>
		/// The handler that plays a card's sound hears the event of each slot move.
		/// </summary>
		public void SetHandler(CardSoundHandler handler) { SetOnSlotDealt(handler == null ? null : new Aim(handler)); }

		public void SetHandler(AllowCardHandler handler) { SetBonus(handler); }

		public void SetHandler(DropCardHandler handler) { SetWager(handler); }

		public CardDeck GetDeck(string name) { return GetCard(name); }

		/// <summary>
		/// The folder the face images are built in.
		/// </summary>
		public string GetImageFolder() { return Caption; }

		/// <summary>
		/// The face images of the 52 cards found in the image folder; -1 without the folder.
		/// </summary>
		public int GetImageCount()
		{
			if (App.Toolkit.StringUtil.IsEmpty(Caption) || !System.IO.Directory.Exists(Caption))
				return -1;
			int count = 0;
			for (int s = 0; s < 4; s++)
			{
				for (int r = 1; r <= 13; r++)
				{
					if (System.IO.File.Exists(Caption + Resources.StringTable.Text196() + GetFaceName((Suit)s, (Rank)r) + Resources.StringTable.Text189()))
						count++;
				}
			}
			return count;
		}

		/// <summary>
		/// Points the face images at folder/name, which is made with create and emptied with clear;
		/// Rebuild then builds them there.
		/// </summary>
		public bool ExportImages(string folder, string name, bool create, bool clear)
		{
			if (App.Toolkit.StringUtil.IsEmpty(folder) || App.Toolkit.StringUtil.IsEmpty(name))
				return false;
			string path = folder + Resources.StringTable.Text196() + name;
			if (clear && System.IO.Directory.Exists(path))
				System.IO.Directory.Delete(path, true);
			if (create)
				System.IO.Directory.CreateDirectory(path);
			if (!System.IO.Directory.Exists(path))
				return false;
			Caption = path;
			MarkDirty();
			return true;
		}

		/// <summary>
		/// The drawing between the two keeps the renderer's state around it.
		/// </summary>
		public void BeginOverlay() { Host.Renderer.PushState(); }

		public void EndOverlay() { Host.Renderer.PopState(); }

		/// <summary>
		/// Builds the face images again.
		/// </summary>
		public sbyte Rebuild() { return ValidateAll(); }

		/// <summary>
		/// Makes the deck of that name the one in use.
		/// </summary>
		public bool SelectDeck(string name, bool force) { return TryActivateCard(name, 0, force) >= 0; }

		/// <summary>
		/// The picture file of layer slot index (0 to 10) of the deck in use.
		/// </summary>
		public string GetFilePath(int index, bool report) { return FindSlotFile(index, report); }

		/// <summary>
		/// The faces of the deck are all built.
		/// </summary>
		public bool y() { return !NeedsRebuild(); }

		/// <summary>
		/// Loads the back, shadow, space, highlight and outline pictures through the path
		/// resolvers set before.
		/// </summary>
		public bool z()
		{
			bool loaded = LoadBackTexture();
			loaded &= LoadShadowTexture();
			loaded &= LoadSpacesTexture();
			loaded &= LoadHighlight();
			loaded &= LoadOutline();
			return loaded;
		}

		/// <summary>
		/// The model scale on each axis and the card size it is multiplied by.
		/// </summary>
		public bool a(float scaleX, float scaleY, float scaleZ, float cardSize)
		{
			CardSize = cardSize;
			return SetScale(scaleX, scaleY, scaleZ);
		}

		public bool a(Suit suit, Rank rank) { return CheckCard((int)suit, (int)rank); }

		/// <summary>
		/// The settings the constructor starts from.
		/// </summary>
		private void NewGame() { ResetDefaults(); }

		/// <summary>
		/// Makes the layer holders, which marks the object initialised for BuildLayout.
		/// </summary>
		private void SetUndoStacksLimit() { Update(); }

		/// <summary>
		/// The texture and model settings of Cards.Drawing.cs back to their start: full-size models, no
		/// compact face sheet and no glow.
		/// </summary>
		public void ResetState4()
		{
			IsCompact = false;
			CardSize = 1f;
			Brightness = 1f;
			Friction = 1f;
			DepthScale = 1f;
			glowEffect = null;
		}

		/// <summary>
		/// Compact mode draws every face from one sheet: the shared Icon shows the face's part.
		/// </summary>
		public void PrepareCompactFace(int faceIndex)
		{
			if (faceIndex >= 0 && faceIndex < Uvs.Length)
				Icon.SetTexCoords(ref Uvs[faceIndex]);
		}

		/// <summary>
		/// User decks are read only when there is a folder for them.
		/// </summary>
		public bool UserCardsDisabled()
		{
			return App.Toolkit.StringUtil.IsEmpty(GetPath(false, false));
		}

		public int GetDeckCount() { return CardList.Count; }
	}
}
