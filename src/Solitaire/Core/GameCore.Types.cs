using System.Collections.Generic;
using App.Sessions;
using CardsCore;
using ProtoBuf;
using Rank = CardsCore.Cards.Rank;

namespace Solitaire.Core
{
	/// <summary>
	/// The game codes, the game state and the save format of GameCore.
	/// </summary>
	public partial class GameCore
	{
		public enum GameCode : sbyte
		{
			ACCO, ACUP, AGBE, AGSO, ALGP, ALTE, AUSP, AUS2, BADO, BAGA, BARO, BECA, BLHO, BLAL, BLBR, BRKW,
			BRIG, BRIS, BUBI, CALC, CANF, CAIS, CHSO, CHS2, CICY, CLOC, COLE, COLR, CRQU, CRQ3, CRES, CRUL,
			CUWH, CUW2, DEHN, DOKL, DSCR, DSC2, DOYU, EHVN, EIOF, FANN, FLGA, FOR8, FOTH, FOTE, FRTO, FRCE,
			GAPS, GARG, GIAN, GIZA, GOLF, GDMS, GRCL, HARP, INTE, INCH, KING, KDN8, KLON, KLO2, LBLU, LNIV,
			LAVE, LAV2, MART, MEMO, MEM2, MIMI, MOCA, NEYO, NUTE, OSMO, PEEK, PENG, PERS, POSH, POSQ, PYRA,
			PYRB, QOIT, RENO, RUSO, SCOR, SCR2, SCII, SCI2, SEAT, SHAM, SIMJ, SIMO, SIRT, SPID, SP3S, SP2S,
			SP1S, SPTR, SPTD, SPTT, SPT3, SPT2, SPT1, SPCO, SCTD, SPIR, STEP, STON, STRA, STRE, TBMI, THCE,
			TSAD, TAPO, TOUR, TRPE, TEHN, TRKL, TUTO, TWEN, UNLI, WAMO, WASP, WCLF, YUKO,
			UNSET = -1
		}

		/// <summary>
		/// A place set as its place code: the set plus a pile index is the pile's place (the
		/// tutorial adds them).
		/// </summary>
		public enum GenPlace : short { None, Foundation = BaseCardId, Cell = 100, Tableau = 200, Fan = 300, Deck = 400, Waste = 500, Reserve = 600 }

		/// <summary>
		/// BKx and BKY are the autosave slot file and its backup.
		/// </summary>
		public enum PathMode : sbyte
		{
			Local, Shared, Profile, ProfileBackup,
			BKx = Profile, BKY = ProfileBackup, Autosave = Profile, Backup = ProfileBackup, Snapshot = Local, LastGame = Shared
		}

		public enum DealType : sbyte { Normal, Klondike, AllCardsFaceUp }

		public enum LabelKind : sbyte { BKD, BKd, BKE, BKe }

		/// <summary>
		/// Build rules by number. Each of the four drop rules of SelDropRule holds one of these.
		/// </summary>
		public static class DropRule
		{
			public const short None = 0;
			public const short Any = 1;
			public const short DownAlternate = 2;
			public const short DownSameSuit = 3;
			public const short DownAnySuit = 4;
			public const short UpSameSuit = 5;
			public const short UpOrDownAnySuit = 6;
			public const short OnlyRank = 7;
			public const short PairThirteen = 8;
			public const short NextInRow = 9;
			public const short Algerian = 13;
			public const short NoSpace = 19;
			public const short Fan = 21;
		}

		[ProtoContract]
		public struct SelDrop
		{
			[ProtoMember(1)] public short TableauRule;
			[ProtoMember(2)] public short FanRule;
			[ProtoMember(3)] public short TableauSpaceRule;
			[ProtoMember(4)] public short FanSpaceRule;
			[ProtoMember(5)] public short FoundationRule;
			[ProtoMember(6)] public short ReserveRule;
			[ProtoMember(7)] public short CellRule;
			[ProtoMember(8)] public short WasteRule;
		}

		/// <summary>
		/// The settings and counters of one game, saved with it.
		/// </summary>
		[ProtoContract]
		public struct GenVars
		{
			[ProtoMember(1)] public short TotalCards;
			[ProtoMember(2)] public sbyte FoundationShowSpaces;
			[ProtoMember(3)] public Rank FoundationRank;
			[ProtoMember(4)] public int AddedToStats;
			[ProtoMember(5)] public SelDrop SelDropRule;
			[ProtoMember(6)] public uint ShuffleSeed;
			[ProtoMember(7)] public int NumPlays;
			[ProtoMember(8)] public bool TutorialGame;
			[ProtoMember(9)] public sbyte ShowReserve;
			[ProtoMember(10)] public int ReservesNumGroupsForSave;
			[ProtoMember(11)] public short TableauSpaceRank;
			[ProtoMember(12)] public bool ReserveVertical;
			[ProtoMember(13)] public bool ReserveShowSpaces;
			[ProtoMember(14)] public bool ReservePileOnly;
			[ProtoMember(15)] public bool RankWrapped;
			[ProtoMember(16)] public Rank FanSpaceRank;
			[ProtoMember(17)] public bool QuickCheckFoundationsFirst;
			[ProtoMember(18)] public short NumDealtOrig;
			[ProtoMember(19)] public bool GameStartedWithSeed;
			[ProtoMember(20)] public sbyte DeckSpaceType;
			[ProtoMember(21)] public bool AcesHigh;
			[ProtoMember(22)] public int UndoNumNormals;
			[ProtoMember(23)] public int UndoNumCheats;
			[ProtoMember(24)] public int ReservesMaxGroups;
			[ProtoMember(25)] public int FoundationsMaxGroups;
			[ProtoMember(26)] public int TableausMaxGroups;
			[ProtoMember(27)] public int FansMaxGroups;
			[ProtoMember(28)] public int CellsMaxGroups;
			[ProtoMember(29)] public bool TableauShrinkVertically;
			[ProtoMember(30)] public bool TableauShowSpaces;
			[ProtoMember(31)] public bool ShowWaste;
			[ProtoMember(32)] public bool ShowDeck;
			[ProtoMember(33)] public bool ScoreProblem;
			[ProtoMember(34)] public bool ReserveMustBeEmpty;
			[ProtoMember(35)] public sbyte QuickMoveCheckType;
			[ProtoMember(36)] public int NumUnusedMoves;
			[ProtoMember(37)] public sbyte CVar1;
			/// <summary>Whole face-up runs may be moved (otherwise one card at a time).</summary>
			[ProtoMember(40)] public bool MoveRuns;
		}

		/// <summary>
		/// Where the cards held by the pointer came from.
		/// </summary>
		[ProtoContract]
		public class SelectionPickedUpDetails
		{
			[ProtoMember(1)] public short FromPlace;
			[ProtoMember(2)] public short FromGroupSet;
			[ProtoMember(3)] public short FromGroupNum;
			[ProtoMember(4)] public short NumCards;

			public void CopyFrom(SelectionPickedUpDetails other)
			{
				FromPlace = other.FromPlace;
				FromGroupSet = other.FromGroupSet;
				FromGroupNum = other.FromGroupNum;
				NumCards = other.NumCards;
			}

			public void Reset()
			{
				FromPlace = 0;
				FromGroupSet = 0;
				FromGroupNum = 0;
				NumCards = 0;
			}
		}

		/// <summary>
		/// The cards held by the pointer (Group), where they came from (Order) and the source place
		/// code (Index).
		/// </summary>
		public class StockState
		{
			public short Index;
			public SelectionPickedUpDetails Order = new SelectionPickedUpDetails();
			public CardGroupView Group;

			public StockState(Cards cards)
			{
				Group = new CardGroupView(cards);
				Group.Init(cards, null, 156, 0, true, true, 0f, 0f, 0f, true, CardGroup.AlignType.VertFromTop, 0, 0f, 0f, 0f, 0f, false, 0, 0);
			}

			public ref CardGroupView Bka { get { return ref Group; } }
			public SelectionPickedUpDetails Bkb { get { return Order; } }
			public short BkB { get { return Index; } set { Index = value; } }

			/// <summary>
			/// True while cards are held.
			/// </summary>
			public bool a()
			{
				return Group.w.NumCards > 0;
			}

			/// <summary>
			/// True while nothing is held (the tutorial's drag check runs only then).
			/// </summary>
			public bool B()
			{
				return !a();
			}

			public CardGroup.Compact A()
			{
				return Group.D(true);
			}

			public void Reset()
			{
				Index = 0;
				Order.Reset();
				Group.Clear();
			}
		}

		/// <summary>
		/// One game: its piles, the deal record and its settings. The piles are App.Sessions.CardPile
		/// lists of card groups, sized for the largest layout of any game.
		/// </summary>
		public class GameState
		{
			public CardGroupView Deck;
			public CardGroupSnapshot Waste;
			public CardPile Reserves;
			public CardPile Foundations;
			public CardPile Tableaus;
			public CardPile Fans;
			public CardPile Cells;
			public StockState Stock;
			public DealRecord Deal;
			public GenVars Vars;
			public float ElapsedTime;
			public bool IsDealt;
			public bool IsModified;
			public bool IsDealReady;
			public bool IsFinished;
			public bool IsWon;
			public float BkC;

			public GameState(Cards cards)
			{
				Deck = new CardGroupView(cards);
				Waste = new CardGroupSnapshot(cards);
				Reserves = new CardPile(28, cards);
				Foundations = new CardPile(12, cards);
				Tableaus = new CardPile(52, cards);
				Fans = new CardPile(64, cards);
				Cells = new CardPile(11, cards);
				Stock = new StockState(cards);
				Deal = new DealRecord(cards);
			}

			public ref CardGroupView BkE { get { return ref Deck; } }
			public ref CardGroupSnapshot Bke { get { return ref Waste; } }
			public ref CardPile BkF { get { return ref Reserves; } }
			public ref CardPile Reserve { get { return ref Reserves; } }
			public ref CardPile Bkf { get { return ref Foundations; } }
			public ref CardPile BkG { get { return ref Tableaus; } }
			public ref CardPile Tableau { get { return ref Tableaus; } }
			public ref CardPile Bkg { get { return ref Fans; } }
			public ref CardPile StockPiles { get { return ref Fans; } }
			public ref CardPile BkH { get { return ref Cells; } }
			public ref StockState BkI { get { return ref Stock; } }
			public ref GenVars Bkd { get { return ref Vars; } }
			public ref GenVars Rules { get { return ref Vars; } }
			public ref GenVars Settings { get { return ref Vars; } }
			public ref DealRecord Bkh { get { return ref Deal; } }
			public ref DealRecord DealInfo { get { return ref Deal; } }
			public ref bool Bkc { get { return ref IsDealt; } }
			public ref bool BkD { get { return ref IsFinished; } }
			public GameState Board { get { return this; } }
			public PileInfo Piles { get { return new PileInfo(this); } }
		}

		/// <summary>
		/// The deck's settings under the name the victory animation reads them by (Stock).
		/// </summary>
		public class PileInfo
		{
			private readonly GameState state;

			public PileInfo(GameState state)
			{
				this.state = state;
			}

			public ref CardGroup.Vars Stock { get { return ref state.Deck.Info; } }
		}

		[ProtoContract]
		public class GenCompact
		{
			[ProtoMember(1)] public float FileVersion;
			[ProtoMember(2)] public bool InitOk;
			[ProtoMember(3)] public bool GameOver;
			[ProtoMember(4)] public GenVars Vars;
			[ProtoMember(5)] public CardGroup.Compact Deck;
			[ProtoMember(6)] public CardGroup.Compact Waste;
			[ProtoMember(7)] public CardGroup.Compact[] Reserves;
			[ProtoMember(8)] public CardGroup.Compact[] Foundations;
			[ProtoMember(9)] public CardGroup.Compact[] Tableaus;
			[ProtoMember(10)] public CardGroup.Compact[] Fans;
			[ProtoMember(11)] public CardGroup.Compact[] Cells;
			[ProtoMember(12)] public DealRecord Deal;
			[ProtoMember(13)] public CardGroup.Compact Selection;
			[ProtoMember(14)] public int ReservesNumGroups;
		}

		/// <summary>
		/// The cards of a deal in deal order, as plain suit/rank/deck/face values.
		/// </summary>
		[ProtoContract]
		public class CardFacedBasicGroup
		{
			[ProtoMember(1)] public List<Card.Tiny> Items = new List<Card.Tiny>();

			public CardFacedBasicGroup()
			{
			}

			public CardFacedBasicGroup(int count)
			{
				for (int i = 0; i < count; i++)
					Items.Add(new Card.Tiny());
			}

			public int Length { get { return Items.Count; } }

			public Card.Tiny At(int index)
			{
				return Items[index];
			}

			public void Clear()
			{
				Items.Clear();
			}

			public void CopyFrom(CardFacedBasicGroup other)
			{
				Items.Clear();
				foreach (Card.Tiny item in other.Items)
					Items.Add(new Card.Tiny(item));
			}
		}

		public partial class DealRecord
		{
			public DealRecord(DealRecord other) : this()
			{
				CopyFrom(other);
			}

			/// <summary>The seed the deal was shuffled with.</summary>
			[ProtoMember(6)]
			public uint ShuffleSeed;

			public void CopyFrom(DealRecord other)
			{
				Place = (int[])other.Place.Clone();
				Cards.CopyFrom(other.Cards);
				Type = other.Type;
				FirstCardToFoundation = other.FirstCardToFoundation;
				Speed = other.Speed;
				ShuffleSeed = other.ShuffleSeed;
			}

			public void Reset()
			{
				for (int i = 0; i < Place.Length; i++)
					Place[i] = 0;
				Cards.Clear();
				Type = DealType.Normal;
				FirstCardToFoundation = false;
				Speed = 0f;
				ShuffleSeed = 0;
			}
		}

		/// <summary>
		/// One drop target of the current layout for the pointer search: its group (Bkp), the card
		/// that marks its empty space (BkQ), its place set (BkN) and index (Bkn), whether it is a
		/// face-down group (BkO) or one that is only a last resort (Bko).
		/// </summary>
		public class CardGroupSlot
		{
			public CardGroup Bkp;
			public Card BkQ;
			public short BkN;
			public short Bkn;
			public bool BkO;
			public bool Bko;
		}

		/// <summary>
		/// A pointer position queued while a move was running: where (BKp), when (BKP), the button
		/// state (BKQ, BKq) and whether it is a card drag (BKR).
		/// </summary>
		public class DraggedCard
		{
			public Microsoft.Xna.Framework.Vector2 BKp;
			public double BKP;
			public sbyte BKQ;
			public bool BKq;
			public bool BKR;
		}
	}
}
