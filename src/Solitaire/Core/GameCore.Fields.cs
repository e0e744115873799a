using System.Collections.Generic;
using App.Screens;
using App.Screens2;
using App.Sessions;
using App.Toolkit;
using CardsCore;
using Microsoft.Xna.Framework;
using CardPile = App.Sessions.CardPile;
using GameRules = Solitaire.Core.GameCore.GenVars;

namespace Solitaire.Core
{
	/// <summary>
	/// The fields, the constructor and the game table of GameCore.
	/// </summary>
	public partial class GameCore
	{
		public const int MaxGameCount = 125;
		/// <summary>
		/// These six equal the positions 10 to 15 of GameDefinition.Limits that they index.
		/// </summary>
		public const int BaseCardId = 10;
		public const int CellCount = 11;
		public const int FoundationCount = 12;
		public const int CardsPerSuit = 13;
		public const int AceHighRank = 14;
		public const int RankAfterAceHigh = 15;
		/// <summary>Pile counts named in the game descriptions.</summary>
		private const int acd = 12;
		private const int acF = 16;
		private const int acf = 13;
		private const int acl = 20;
		private const float LayerDepth = 0f;

		internal GameController Presenter;
		internal Cards cardPool;
		public GameState CurrentGame;
		public GameState SavedState;
		public GameState GameBackup;
		public StockState LiveState;
		public int CurrentGameIndex = -1;
		public int SlotCount;
		public int ExtraSlotCount;
		public int ListBuildCount;
		public int LastBuildState = -1;
		public bool? ListFlagA;
		public bool? ListFlagB;
		/// <summary>The full table of games, in name order.</summary>
		public List<GameDefinition> Slots;
		/// <summary>The games offered, in list order; SlotCount of them are in use.</summary>
		public GameDefinition[] SlotArray = new GameDefinition[MaxGameCount + 1];
		private List<LayoutGroup> pileList = new List<LayoutGroup>();
		private Dictionary<string, string> act;
		private int ErrorLogCount;
		private string currentSaveName;

		// Per-game layout values read by LoadGameSettings.
		private bool HasScale;
		private float ScaleValue = 1f;
		private int HorizontalCount;
		private int VerticalCount;
		private float[] HorizontalValues = new float[8];
		private float[] VerticalValues = new float[8];
		private int HorizontalMarks;
		private int VerticalMarks;
		private bool[] HorizontalFlags = new bool[8];
		private bool[] VerticalFlags = new bool[8];

		// Pointer, selection and drag state.
		/// <summary>0 idle, 1 picking up for a trial, 2 trial moves running.</summary>
		public int add;
		public Vector3 DragPosition;
		public short CurrentPlace;
		public short SavedPlaceCode;
		private short PlaceBackup;
		public int SelectedGroupIndex = -1;
		private bool hoveredGroupFaceDown;
		private bool isTryingMove;
		private bool isAutoPlaying;
		private List<CardGroupSlot> cardGroupSlots = new List<CardGroupSlot>();
		private int dragFrameCount;
		private DraggedCard[] draggedCards = new DraggedCard[64];
		private Vector2 dragStartPosition;
		private Vector2 lastDragPosition = new Vector2(-1000f, -1000f);
		private sbyte dragDirection;
		private double? nextAutoDragTime;
		private float remainingPushDistance;
		private float accumulatedPush;
		private float pushDivisor;
		private Vector2 pushVelocity;
		public float LayoutOffset;
		public float LayoutScale;
		private float LayoutDepth;
		public DragState Drag;

		// Spacing of the current layout.
		private float faceUpSpacing;
		private float faceDownSpacing;
		private float defaultSpacing;
		private TablePositions Positions;

		// Slot of each game in SlotArray, or -1 when not offered; set by AssignSlots.
		public int SlotAcco = -1;
		public int SlotAcup = -1;
		public int SlotAgbe = -1;
		public int SlotAgso = -1;
		public int FoundationGameId = -1;
		public int SlotAlte = -1;
		public int SlotAusp = -1;
		public int FreeCellGameId = -1;
		public int SlotBado = -1;
		public int SlotBaga = -1;
		public int SlotBaro = -1;
		public int SlotBeca = -1;
		public int SlotBlho = -1;
		public int SlotBlal = -1;
		public int SlotBlbr = -1;
		public int SlotBrkw = -1;
		public int SlotBrig = -1;
		public int SlotBris = -1;
		public int SlotBubi = -1;
		public int SlotCalc = -1;
		public int ReserveIndex = -1;
		public int SlotCais = -1;
		public int SlotChso = -1;
		public int SlotChs2 = -1;
		public int SlotCicy = -1;
		public int SlotCloc = -1;
		public int SlotCole = -1;
		public int SlotColr = -1;
		public int SlotCrqu = -1;
		public int SlotCrq3 = -1;
		public int SlotCres = -1;
		public int SlotCrul = -1;
		public int SlotCuwh = -1;
		public int ReserveGameId = -1;
		public int SlotDehn = -1;
		public int DeckGameId = -1;
		public int SlotDscr = -1;
		public int PyramidGameId = -1;
		public int SlotDoyu = -1;
		public int SlotEhvn = -1;
		public int SlotEiof = -1;
		public int SlotFann = -1;
		public int SlotFlga = -1;
		public int SlotFor8 = -1;
		public int SlotFoth = -1;
		public int ClockGameId = -1;
		public int SlotFrto = -1;
		public int SlotFrce = -1;
		public int SlotGaps = -1;
		public int SlotGarg = -1;
		public int SlotGian = -1;
		public int GolfGameId = -1;
		public int SlotGolf = -1;
		public int SlotGdms = -1;
		public int SlotGrcl = -1;
		public int SlotHarp = -1;
		public int SlotInte = -1;
		public int KlondikeGameId = -1;
		public int SlotKing = -1;
		public int SlotKdn8 = -1;
		public int CanfieldGameId = -1;
		public int FortyThievesGameId = -1;
		public int SlotLblu = -1;
		public int SlotLniv = -1;
		public int BakersGameId = -1;
		public int AceyDeuceyGameId = -1;
		public int SlotMart = -1;
		public int HalfDeckSlot = -1;
		public int FullDeckSlot = -1;
		public int ScorpionGameId = -1;
		public int SeparateGameId = -1;
		public int SlotNeyo = -1;
		public int MontanaGameId = -1;
		public int SlotOsmo = -1;
		public int SlotPeek = -1;
		public int SlotPeng = -1;
		public int SlotPers = -1;
		public int SlotPosh = -1;
		public int SlotPosq = -1;
		public int SlotPyra = -1;
		public int SlotPyrb = -1;
		public int CruelGameId = -1;
		public int SlotReno = -1;
		public int SlotRuso = -1;
		public int SlotScor = -1;
		public int SlotScr2 = -1;
		public int SlotScii = -1;
		public int SlotSci2 = -1;
		public int SlotSeat = -1;
		public int SlotSham = -1;
		public int SlotSimj = -1;
		public int SlotSimo = -1;
		public int SlotSirt = -1;
		public int SlotSpid = -1;
		public int ExemptSlotOne = -1;
		public int ExemptSlotTwo = -1;
		public int ExemptSlotThree = -1;
		public int SlotSptr = -1;
		public int AlgerianGameId = -1;
		public int SlotSptt = -1;
		public int ExemptSlotFour = -1;
		public int ExemptSlotFive = -1;
		public int ExemptSlotSix = -1;
		public int SlotSpco = -1;
		public int SlotSctd = -1;
		public int SlotSpir = -1;
		public int SlotStep = -1;
		public int SlotSton = -1;
		public int NoMoveGameId = -1;
		public int KingsGameId = -1;
		public int SlotTbmi = -1;
		public int SlotThce = -1;
		public int SlotTsad = -1;
		public int SlotTapo = -1;
		public int SlotTour = -1;
		public int DefaultGameIndex = -1;
		public int CellGameId = -1;
		public int SlotTrkl = -1;
		public int SlotTuto = -1;
		public int SlotTwen = -1;
		public int SlotUnli = -1;
		public int RoundGameId = -1;
		public int SlotWasp = -1;
		public int SlotWclf = -1;
		public int SlotYuko = -1;

		public GameCore(GameController presenter)
		{
			Presenter = presenter;
			cardPool = presenter.GetCards();
			CurrentGame = new GameState(cardPool);
			SavedState = new GameState(cardPool);
			GameBackup = new GameState(cardPool);
			LiveState = new StockState(cardPool);
			Drag = new DragState(this);
			for (int i = 0; i < draggedCards.Length; i++)
				draggedCards[i] = new DraggedCard();
			Slots = new List<GameDefinition>
			{
				new GameDefinition(GameCode.ACCO.ToString(), GameCode.ACCO, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.ACUP.ToString(), GameCode.ACUP, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.AGBE.ToString(), GameCode.AGBE, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.AGSO.ToString(), GameCode.AGSO, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.ALGP.ToString(), GameCode.ALGP, default(GameRules), 8, 6, 0, 8, 0, 0, 0, 0, 0, 1),
				new GameDefinition(GameCode.ALTE.ToString(), GameCode.ALTE, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.AUSP.ToString(), GameCode.AUSP, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.AUS2.ToString(), GameCode.AUS2, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.BADO.ToString(), GameCode.BADO, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.BAGA.ToString(), GameCode.BAGA, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.BARO.ToString(), GameCode.BARO, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.BECA.ToString(), GameCode.BECA, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.BLHO.ToString(), GameCode.BLHO, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.BLAL.ToString(), GameCode.BLAL, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.BLBR.ToString(), GameCode.BLBR, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.BRKW.ToString(), GameCode.BRKW, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.BRIG.ToString(), GameCode.BRIG, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.BRIS.ToString(), GameCode.BRIS, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.BUBI.ToString(), GameCode.BUBI, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.CALC.ToString(), GameCode.CALC, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.CANF.ToString(), GameCode.CANF, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.CAIS.ToString(), GameCode.CAIS, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.CHSO.ToString(), GameCode.CHSO, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.CHS2.ToString(), GameCode.CHS2, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.CICY.ToString(), GameCode.CICY, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.CLOC.ToString(), GameCode.CLOC, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.COLE.ToString(), GameCode.COLE, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.COLR.ToString(), GameCode.COLR, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.CRQU.ToString(), GameCode.CRQU, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.CRQ3.ToString(), GameCode.CRQ3, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.CRES.ToString(), GameCode.CRES, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.CRUL.ToString(), GameCode.CRUL, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.CUWH.ToString(), GameCode.CUWH, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.CUW2.ToString(), GameCode.CUW2, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.DEHN.ToString(), GameCode.DEHN, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.DOKL.ToString(), GameCode.DOKL, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.DSCR.ToString(), GameCode.DSCR, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.DSC2.ToString(), GameCode.DSC2, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.DOYU.ToString(), GameCode.DOYU, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.EHVN.ToString(), GameCode.EHVN, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.EIOF.ToString(), GameCode.EIOF, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.FANN.ToString(), GameCode.FANN, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.FLGA.ToString(), GameCode.FLGA, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.FOR8.ToString(), GameCode.FOR8, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.FOTH.ToString(), GameCode.FOTH, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.FOTE.ToString(), GameCode.FOTE, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.FRTO.ToString(), GameCode.FRTO, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.FRCE.ToString(), GameCode.FRCE, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.GAPS.ToString(), GameCode.GAPS, default(GameRules), 52, 4, 0, 4, 0, 0, 0, 0, 1, 1),
				new GameDefinition(GameCode.GARG.ToString(), GameCode.GARG, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.GIAN.ToString(), GameCode.GIAN, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.GIZA.ToString(), GameCode.GIZA, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.GOLF.ToString(), GameCode.GOLF, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.GDMS.ToString(), GameCode.GDMS, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.GRCL.ToString(), GameCode.GRCL, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.HARP.ToString(), GameCode.HARP, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.INTE.ToString(), GameCode.INTE, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.INCH.ToString(), GameCode.INCH, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.KING.ToString(), GameCode.KING, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.KDN8.ToString(), GameCode.KDN8, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.KLON.ToString(), GameCode.KLON, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.KLO2.ToString(), GameCode.KLO2, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.LBLU.ToString(), GameCode.LBLU, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.LNIV.ToString(), GameCode.LNIV, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.LAVE.ToString(), GameCode.LAVE, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.LAV2.ToString(), GameCode.LAV2, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.MART.ToString(), GameCode.MART, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.MEMO.ToString(), GameCode.MEMO, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.MEM2.ToString(), GameCode.MEM2, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.MIMI.ToString(), GameCode.MIMI, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.MOCA.ToString(), GameCode.MOCA, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.NEYO.ToString(), GameCode.NEYO, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.NUTE.ToString(), GameCode.NUTE, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.OSMO.ToString(), GameCode.OSMO, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.PEEK.ToString(), GameCode.PEEK, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.PENG.ToString(), GameCode.PENG, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.PERS.ToString(), GameCode.PERS, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.POSH.ToString(), GameCode.POSH, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.POSQ.ToString(), GameCode.POSQ, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.PYRA.ToString(), GameCode.PYRA, default(GameRules), 0, 7, 28, 1, 0, 0, 0, 0, 0, 1),
				new GameDefinition(GameCode.PYRB.ToString(), GameCode.PYRB, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.QOIT.ToString(), GameCode.QOIT, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.RENO.ToString(), GameCode.RENO, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.RUSO.ToString(), GameCode.RUSO, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.SCOR.ToString(), GameCode.SCOR, default(GameRules), 7, 7, 0, 4, 0, 0, 0, 0, 0, 1),
				new GameDefinition(GameCode.SCR2.ToString(), GameCode.SCR2, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.SCII.ToString(), GameCode.SCII, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.SCI2.ToString(), GameCode.SCI2, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.SEAT.ToString(), GameCode.SEAT, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.SHAM.ToString(), GameCode.SHAM, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.SIMJ.ToString(), GameCode.SIMJ, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.SIMO.ToString(), GameCode.SIMO, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.SIRT.ToString(), GameCode.SIRT, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.SPID.ToString(), GameCode.SPID, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.SP3S.ToString(), GameCode.SP3S, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.SP2S.ToString(), GameCode.SP2S, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.SP1S.ToString(), GameCode.SP1S, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.SPTR.ToString(), GameCode.SPTR, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.SPTD.ToString(), GameCode.SPTD, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.SPTT.ToString(), GameCode.SPTT, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.SPT3.ToString(), GameCode.SPT3, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.SPT2.ToString(), GameCode.SPT2, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.SPT1.ToString(), GameCode.SPT1, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.SPCO.ToString(), GameCode.SPCO, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.SCTD.ToString(), GameCode.SCTD, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.SPIR.ToString(), GameCode.SPIR, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.STEP.ToString(), GameCode.STEP, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.STON.ToString(), GameCode.STON, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.STRA.ToString(), GameCode.STRA, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.STRE.ToString(), GameCode.STRE, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.TBMI.ToString(), GameCode.TBMI, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.THCE.ToString(), GameCode.THCE, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.TSAD.ToString(), GameCode.TSAD, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.TAPO.ToString(), GameCode.TAPO, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.TOUR.ToString(), GameCode.TOUR, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.TRPE.ToString(), GameCode.TRPE, default(GameRules), 0, 4, 28, 1, 0, 0, 0, 0, 0, 1),
				new GameDefinition(GameCode.TEHN.ToString(), GameCode.TEHN, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.TRKL.ToString(), GameCode.TRKL, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.TUTO.ToString(), GameCode.TUTO, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.TWEN.ToString(), GameCode.TWEN, default(GameRules), 20, 1, 0, 8, 0, 0, 0, 0, 0, 1),
				new GameDefinition(GameCode.UNLI.ToString(), GameCode.UNLI, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.WAMO.ToString(), GameCode.WAMO, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.WASP.ToString(), GameCode.WASP, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.WCLF.ToString(), GameCode.WCLF, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
				new GameDefinition(GameCode.YUKO.ToString(), GameCode.YUKO, default(GameRules), 0, 0, 0, 0, 0, 0, 0, 0, 0, 0)
			};
			BuildGameDescriptions();
		}

		private GameScreen State { get { return Presenter.Host; } }

		private GuiManager Layout { get { return Presenter.GetTable(true); } }

		private TableScale Scale { get { return new TableScale(Presenter.CardDealer); } }

		private float HorizontalSpacing { get { return faceUpSpacing; } }

		private float VerticalSpacing { get { return faceUpSpacing; } }

		private float CompactVerticalSpacing { get { return faceDownSpacing; } }

		private float LastPileSpacing { get { return faceUpSpacing * 0.5f; } }

		/// <summary>
		/// The edges of the table area the layouts place their piles at.
		/// </summary>
		private struct TablePositions
		{
			public float Left;
			public float WideLeft;
			public float Right;
			public float WideRight;
			public float Top;
		}

		/// <summary>
		/// The card sizes of the dealer as the layouts use them: the card's width and height, the
		/// steps between cards (hA, ha) and the half sizes (hC, hc). The table is laid out around
		/// the origin, so the centre offsets are zero.
		/// </summary>
		private struct TableScale
		{
			public float CardWidth;
			public float CardHeight;
			public float hA;
			public float ha;
			public float hC;
			public float hc;
			public float CenterOffsetX;
			public float CenterOffsetY;

			public TableScale(Dealer dealer)
			{
				CardWidth = dealer.CardWidth;
				CardHeight = dealer.CardHeight;
				hA = dealer.hA;
				ha = dealer.ha;
				hC = dealer.hC;
				hc = dealer.hc;
				CenterOffsetX = 0f;
				CenterOffsetY = 0f;
			}
		}

		/// <summary>
		/// The drag in progress: the object dragged (Bkm), whether a finished move is shown at
		/// once instead of animated (Bkk), and the pick-up and placement checks at the keyboard
		/// place (BkK) the tutorial asks.
		/// </summary>
		public class DragState
		{
			public object Bkm;
			public bool Bkk;
			/// <summary>
			/// With pickUp, whether the cards at the keyboard place (from card SavedPlaceCode) can be
			/// picked up, which picks them up; otherwise whether they may go on the keyboard place,
			/// after which they are let go.
			/// </summary>
			public System.Func<int, bool, sbyte, bool> BkK;
			private readonly GameCore game;

			public DragState(GameCore game)
			{
				this.game = game;
				BkK = Check;
			}

			private bool Check(int cardIndex, bool pickUp, sbyte mode)
			{
				if (pickUp)
					return game.PickUp(game.CurrentPlace, game.SavedPlaceCode);
				bool fits = game.A(cardIndex, false, mode, game.a(game.CurrentPlace), false) != 0;
				game.ClearHeld();
				return fits;
			}
		}
	}
}
