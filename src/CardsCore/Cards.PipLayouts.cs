/*
 * Holds the fixed data for Cards: text arrays read from Resources.StringTable, small working
 * arrays of four, fourteen and six entries, three two-cell bounding layouts, a sixteen-entry
 * texture coordinate table, and six fourteen-entry pip layout tables. C# runs instance field
 * initializers top to bottom before any constructor body, so every field here is built before the
 * constructor starts, including the tables declared below it. The constructor checks its device
 * profile and creates the pile objects that are built from Host. It fills Categories and only then
 * calls NewGame followed by SetUndoStacksLimit, so both calls run against fully allocated state.
 */
using System.Collections.Generic;

namespace CardsCore
{
	public partial class Cards
	{
		/// <summary>
		/// Two entries, StringTable Text103 and Text104, read once per instance; readonly fixes
		/// only the array reference, so its elements stay assignable.
		/// </summary>
		public readonly string[] PrimaryKeywords = new string[] { Resources.StringTable.Text103(), Resources.StringTable.Text104() };
		/// <summary>
		/// Eight entries, Text105 through Text112 in order, so index i holds Text(105 + i); for
		/// example RankNames[3] is Text108 and the last valid index is 7.
		/// </summary>
		public readonly string[] RankNames = new string[] { Resources.StringTable.Text105(), Resources.StringTable.Text106(), Resources.StringTable.Text107(), Resources.StringTable.Text108(), Resources.StringTable.Text109(), Resources.StringTable.Text110(), Resources.StringTable.Text111(), Resources.StringTable.Text112() };
		/// <summary>
		/// Six labels, Text113 through Text118; the same count as StageTitles and the Stages array,
		/// so one index in the range 0 to 5 fits all three.
		/// </summary>
		private readonly string[] StageLabels = new string[] { Resources.StringTable.Text113(), Resources.StringTable.Text114(), Resources.StringTable.Text115(), Resources.StringTable.Text116(), Resources.StringTable.Text117(), Resources.StringTable.Text118() };
		/// <summary>
		/// Six titles, Text119 through Text124, so StageTitles[i] is Text(119 + i); private, unlike
		/// PrimaryKeywords and RankNames.
		/// </summary>
		private readonly string[] StageTitles = new string[] { Resources.StringTable.Text119(), Resources.StringTable.Text120(), Resources.StringTable.Text121(), Resources.StringTable.Text122(), Resources.StringTable.Text123(), Resources.StringTable.Text124() };

		/// <summary>
		/// The three InputEvent fields run in reverse StringTable order: TertiaryFont takes
		/// Text102, SecondaryFont Text101 and PrimaryFont Text100. Because initializers run top to
		/// bottom, TertiaryFont is created first.
		/// </summary>
		public readonly App.Toolkit.InputEvent TertiaryFont = new App.Toolkit.InputEvent(Resources.StringTable.Text102());
		public readonly App.Toolkit.InputEvent SecondaryFont = new App.Toolkit.InputEvent(Resources.StringTable.Text101());
		public readonly App.Toolkit.InputEvent PrimaryFont = new App.Toolkit.InputEvent(Resources.StringTable.Text100());

		/// <summary>
		/// Slots, OffsetXs, Indices, FrontImages, BackImages and Categories all have four entries,
		/// so a loop bounded by any one of their lengths stays in range for the others. The
		/// constructor does not fill Slots, so its elements keep their default value.
		/// </summary>
		internal PendingSequence[] Slots = new PendingSequence[4];
		/// <summary>
		/// Four ints, all zero on creation, like every int array here.
		/// </summary>
		internal int[] OffsetXs = new int[4];
		/// <summary>
		/// Four ints, all starting at zero; the same length as OffsetXs and Slots.
		/// </summary>
		internal int[] Indices = new int[4];
		/// <summary>
		/// Fourteen entries, the same count as each PipLayout table below, so any index that is
		/// valid for a table is also valid here.
		/// </summary>
		internal int[] ColumnOffsets = new int[14];
		/// <summary>
		/// Also fourteen entries and zero-filled, matching ColumnOffsets and the layout tables.
		/// </summary>
		internal int[] Bounds = new int[14];
		/// <summary>
		/// Built with the same argument as CardPile, but the two are separate Deck instances, so
		/// changing one does not affect the other.
		/// </summary>
		internal Deck CardOptions = new Deck(true);
		/// <summary>
		/// Four entries, matching BackImages; the constructor leaves both arrays at their default
		/// values.
		/// </summary>
		internal Core.Anchor[] FrontImages = new Core.Anchor[4];
		internal Core.Anchor[] BackImages = new Core.Anchor[4];
		/// <summary>
		/// The length comes from SlotCount rather than from a literal, and the entries keep their
		/// defaults until something assigns them.
		/// </summary>
		internal CardSlot[] Holders = new CardSlot[SlotCount];
		/// <summary>
		/// Public and four entries long. Unlike Slots, every element is replaced in the constructor
		/// with a new CardCategory(0), so after construction each index from 0 to 3 holds its own
		/// instance.
		/// </summary>
		public CardCategory[] Categories = new CardCategory[4];
		public Deck CardPile = new Deck(true);
		/// <summary>
		/// Six entries, the same count as StageLabels and StageTitles; the constructor does not
		/// fill it.
		/// </summary>
		private StageItemList[] Stages = new StageItemList[6];

		/// <summary>
		/// Two mirrored cells: each coordinate of the second cell is one minus the first (0.1 + 0.9
		/// = 1, 0.12 + 0.88 = 1), so the pair is symmetric about (0.5, 0.5). As in the tables
		/// below, the cell with the smaller second coordinate has 0 as its last argument and the
		/// other has 1.
		/// </summary>
		private readonly PipLayout MidBounds = new PipLayout
		{
			Cells = new LayoutCell[]
			{
				new LayoutCell(0.1f, 0.12f, 0),
				new LayoutCell(0.9f, 0.88f, 1)
			}
		};

		/// <summary>
		/// Mirrored in the same way as MidBounds (0.28 + 0.72 = 1, 0.17 + 0.83 = 1), but tighter on
		/// both axes: the first coordinates span 0.44 against 0.8, and the second coordinates span
		/// 0.66 against 0.76.
		/// </summary>
		private readonly PipLayout HighBounds = new PipLayout
		{
			Cells = new LayoutCell[]
			{
				new LayoutCell(0.28f, 0.17f, 0),
				new LayoutCell(0.72f, 0.83f, 1)
			}
		};

		/// <summary>
		/// Uses the same first coordinates as MidBounds, 0.1 and 0.9, but pulls the second in to
		/// 0.27 and 0.73, a span of 0.46 against 0.76. The pair is still mirrored about 0.5.
		/// </summary>
		private readonly PipLayout LowBounds = new PipLayout
		{
			Cells = new LayoutCell[]
			{
				new LayoutCell(0.1f, 0.27f, 0),
				new LayoutCell(0.9f, 0.73f, 1)
			}
		};

		/// <summary>
		/// Sixteen entries, each covering one quarter-by-quarter square of a 4 by 4 grid, with the
		/// last two arguments each a quarter above the first two. Index 0 is the square starting at
		/// (0.25, 0.75). Indices 1 to 15 then walk the remaining fifteen squares in groups of four,
		/// row by row, and skip that square in the last group, so every square appears exactly
		/// once. For example, index 6 is the second square of the second group, running from (0.25,
		/// 0.25) to (0.5, 0.5).
		/// </summary>
		private readonly Engine.TexCoords[] FrameUvs = new Engine.TexCoords[]
		{
			new Engine.TexCoords(0.25f,  0.75f,  0.5f, 1f),

			new Engine.TexCoords(0f,     0f,     0.25f,  0.25f),
			new Engine.TexCoords(0.25f,  0f,     0.5f, 0.25f),
			new Engine.TexCoords(0.5f, 0f,     0.75f,  0.25f),
			new Engine.TexCoords(0.75f,  0f,     1f, 0.25f),

			new Engine.TexCoords(0f,     0.25f,  0.25f,  0.5f),
			new Engine.TexCoords(0.25f,  0.25f,  0.5f, 0.5f),
			new Engine.TexCoords(0.5f, 0.25f,  0.75f,  0.5f),
			new Engine.TexCoords(0.75f,  0.25f,  1f, 0.5f),

			new Engine.TexCoords(0f,     0.5f, 0.25f,  0.75f),
			new Engine.TexCoords(0.25f,  0.5f, 0.5f, 0.75f),
			new Engine.TexCoords(0.5f, 0.5f, 0.75f,  0.75f),
			new Engine.TexCoords(0.75f,  0.5f, 1f, 0.75f),

			new Engine.TexCoords(0f,     0.75f,  0.25f,  1f),
			new Engine.TexCoords(0.5f, 0.75f,  0.75f,  1f),
			new Engine.TexCoords(0.75f,  0.75f,  1f, 1f)
		};

		/// <summary>
		/// Read once from StringTable Text125 at construction; it is not readonly, so it can be
		/// reassigned later.
		/// </summary>
		private string Title2 = Resources.StringTable.Text125();

		/// <summary>
		/// Every CardPile created here gets the same arguments, (Host, null, false), so the piles
		/// differ only in the field or array slot that holds them. The order matters: Host first,
		/// then piles and the loader built from it, then Categories, and the two game calls last.
		/// </summary>
		public Cards(Core.DeviceProfile game)
		{
			// The condition is checked before Host is assigned and before anything is built from
			// the profile.
			Core.Log.Assert(game != null, Resources.StringTable.Text126());
			// Must be set before the piles below, because each CardPile and the ModelLoader are
			// constructed from Host.
			Host = game;

			// Fifty-six piles, each built separately so that no two slots share an instance; Uvs
			// below is created with the same count.
			Parts = new Core.CardPile[56];
			for (int i = 0; i < Parts.Length; ++i)
				Parts[i] = new Core.CardPile(Host, null, false);

			// The size comes from ReserveSize, and the array is filled the same way as Parts, one
			// new pile per slot.
			AlternateParts = new Core.CardPile[ReserveSize];
			for (int i = 0; i < AlternateParts.Length; ++i)
				AlternateParts[i] = new Core.CardPile(Host, null, false);

			// Template and Icon are single piles built with the same arguments as the array
			// entries.
			Template = new Core.CardPile(Host, null, false);
			Icon = new Core.CardPile(Host, null, false);

			// The same length as Parts, 56, with every element explicitly created by the
			// parameterless TexCoords constructor.
			Uvs = new Engine.TexCoords[56];
			for (int i = 0; i < Uvs.Length; ++i)
				Uvs[i] = new Engine.TexCoords();

			// Six more standalone piles, created the same way as Template and Icon.
			BackPile = new Core.CardPile(Host, null, false);
			Border = new Core.CardPile(Host, null, false);
			SecondaryCard = new Core.CardPile(Host, null, false);
			Highlight = new Core.CardPile(Host, null, false);
			Frame = new Core.CardPile(Host, null, false);
			Cursor = new Core.CardPile(Host, null, false);

			// Starts empty; nothing is added to it during construction.
			CardList = new System.Collections.Generic.List<CardDeck>();
			// Replaces each of the four default elements of Categories with a fresh
			// CardCategory(0), so every index from 0 to 3 holds its own instance.
			for (int i = 0; i < Categories.Length; ++i)
				Categories[i] = new CardCategory(0);

			// Created after all the piles, though like them it needs only Host.
			DeckSideModel = new Core.ModelLoader(Host);

			// Comes after every allocation in this constructor, so the piles, Uvs, CardList,
			// Categories and DeckSideModel are all in place before it runs.
			NewGame();
			// Runs after NewGame, as the last step of construction.
			SetUndoStacksLimit();
		}

		/// <summary>
		/// Fourteen PipLayouts indexed 0 to 13. For each index n from 1 to 10, entry n holds
		/// exactly n cells, and entries 0, 11, 12 and 13 are empty. Each cell names a Column and a
		/// Row. In every entry the cells with last argument 0 are listed first, and the cells with
		/// 1, all on bottom-side rows such as Bottom, LowerCenter, SevenBottom, ThirdQuarter or
		/// FourthQuarter, come last. Example: entry 3 places Center at Top and at Middle, both with
		/// 0, and Center at Bottom with 1.
		/// </summary>
		private readonly PipLayout[] TrickLayouts = new PipLayout[]
		{
			new PipLayout
			{
				// Index 0 has no cells, so looking up 0 returns an empty layout instead of going
				// out of range.
				Cells = new LayoutCell[0]
			},
			new PipLayout
			{
				Cells = new LayoutCell[]
				{
					new LayoutCell(Column.Center, Row.Middle, 0)
				}
			},
			new PipLayout
			{
				Cells = new LayoutCell[]
				{
					new LayoutCell(Column.Center, Row.Top, 0),
					new LayoutCell(Column.Center, Row.Bottom, 1)
				}
			},
			new PipLayout
			{
				Cells = new LayoutCell[]
				{
					new LayoutCell(Column.Center, Row.Top, 0),
					new LayoutCell(Column.Center, Row.Middle, 0),
					new LayoutCell(Column.Center, Row.Bottom, 1)
				}
			},
			new PipLayout
			{
				Cells = new LayoutCell[]
				{
					new LayoutCell(Column.Left, Row.Top, 0),
					new LayoutCell(Column.Right, Row.Top, 0),
					new LayoutCell(Column.Left, Row.Bottom, 1),
					new LayoutCell(Column.Right, Row.Bottom, 1)
				}
			},
			new PipLayout
			{
				Cells = new LayoutCell[]
				{
					new LayoutCell(Column.Left, Row.Top, 0),
					new LayoutCell(Column.Right, Row.Top, 0),
					new LayoutCell(Column.Center, Row.Middle, 0),
					new LayoutCell(Column.Left, Row.Bottom, 1),
					new LayoutCell(Column.Right, Row.Bottom, 1)
				}
			},
			new PipLayout
			{
				Cells = new LayoutCell[]
				{
					new LayoutCell(Column.Left, Row.Top, 0),
					new LayoutCell(Column.Right, Row.Top, 0),
					new LayoutCell(Column.Left, Row.Middle, 0),
					new LayoutCell(Column.Right, Row.Middle, 0),
					new LayoutCell(Column.Left, Row.Bottom, 1),
					new LayoutCell(Column.Right, Row.Bottom, 1)
				}
			},
			new PipLayout
			{
				Cells = new LayoutCell[]
				{
					new LayoutCell(Column.Left, Row.SevenTop, 0),
					new LayoutCell(Column.Right, Row.SevenTop, 0),
					new LayoutCell(Column.Center, Row.UpperCenter, 0),
					new LayoutCell(Column.Left, Row.SevenMiddle, 0),
					new LayoutCell(Column.Right, Row.SevenMiddle, 0),
					new LayoutCell(Column.Left, Row.SevenBottom, 1),
					new LayoutCell(Column.Right, Row.SevenBottom, 1)
				}
			},
			new PipLayout
			{
				Cells = new LayoutCell[]
				{
					new LayoutCell(Column.Left, Row.SevenTop, 0),
					new LayoutCell(Column.Right, Row.SevenTop, 0),
					new LayoutCell(Column.Center, Row.UpperCenter, 0),
					new LayoutCell(Column.Left, Row.SevenMiddle, 0),
					new LayoutCell(Column.Right, Row.SevenMiddle, 0),
					new LayoutCell(Column.Center, Row.LowerCenter, 1),
					new LayoutCell(Column.Left, Row.SevenBottom, 1),
					new LayoutCell(Column.Right, Row.SevenBottom, 1)
				}
			},
			new PipLayout
			{
				Cells = new LayoutCell[]
				{
					new LayoutCell(Column.Left, Row.FirstQuarter, 0),
					new LayoutCell(Column.Right, Row.FirstQuarter, 0),
					new LayoutCell(Column.Left, Row.SecondQuarter, 0),
					new LayoutCell(Column.Right, Row.SecondQuarter, 0),
					new LayoutCell(Column.Center, Row.Middle, 0),
					new LayoutCell(Column.Left, Row.ThirdQuarter, 1),
					new LayoutCell(Column.Right, Row.ThirdQuarter, 1),
					new LayoutCell(Column.Left, Row.FourthQuarter, 1),
					new LayoutCell(Column.Right, Row.FourthQuarter, 1)
				}
			},
			new PipLayout
			{
				Cells = new LayoutCell[]
				{
					new LayoutCell(Column.Left, Row.FirstQuarter, 0),
					new LayoutCell(Column.Right, Row.FirstQuarter, 0),
					new LayoutCell(Column.Center, Row.TenUpper, 0),
					new LayoutCell(Column.Left, Row.SecondQuarter, 0),
					new LayoutCell(Column.Right, Row.SecondQuarter, 0),
					new LayoutCell(Column.Left, Row.ThirdQuarter, 1),
					new LayoutCell(Column.Right, Row.ThirdQuarter, 1),
					new LayoutCell(Column.Center, Row.TenLower, 1),
					new LayoutCell(Column.Left, Row.FourthQuarter, 1),
					new LayoutCell(Column.Right, Row.FourthQuarter, 1)
				}
			},
			new PipLayout
			{
				Cells = new LayoutCell[0]
			},
			new PipLayout
			{
				Cells = new LayoutCell[0]
			},
			new PipLayout
			{
				Cells = new LayoutCell[0]
			}
		};

		/// <summary>
		/// Follows the same fourteen-entry shape and the same rule of n cells at index n as
		/// TrickLayouts. Entries 1 and 7 to 10 have the same cells as the matching TrickLayouts
		/// entries, but each is a separate PipLayout instance, so editing one table leaves the
		/// other unchanged. Entries 2 to 6 differ; for example, entry 2 uses UpperCenter and
		/// LowerCenter where TrickLayouts uses Top and Bottom.
		/// </summary>
		private readonly PipLayout[] RunLayouts = new PipLayout[]
		{
			new PipLayout
			{
				// Empty, as is the first entry of every table; indices 11 to 13 are empty as well.
				Cells = new LayoutCell[0]
			},
			new PipLayout
			{
				Cells = new LayoutCell[]
				{
					new LayoutCell(Column.Center, Row.Middle, 0)
				}
			},
			new PipLayout
			{
				Cells = new LayoutCell[]
				{
					new LayoutCell(Column.Center, Row.UpperCenter, 0),
					new LayoutCell(Column.Center, Row.LowerCenter, 1)
				}
			},
			new PipLayout
			{
				Cells = new LayoutCell[]
				{
					new LayoutCell(Column.Center, Row.NearTop, 0),
					new LayoutCell(Column.Center, Row.Middle, 0),
					new LayoutCell(Column.Center, Row.NearBottom, 1)
				}
			},
			new PipLayout
			{
				Cells = new LayoutCell[]
				{
					new LayoutCell(Column.WideLeft, Row.UpperCenter, 0),
					new LayoutCell(Column.WideRight, Row.UpperCenter, 0),
					new LayoutCell(Column.WideLeft, Row.LowerCenter, 1),
					new LayoutCell(Column.WideRight, Row.LowerCenter, 1)
				}
			},
			new PipLayout
			{
				Cells = new LayoutCell[]
				{
					new LayoutCell(Column.WideLeft, Row.NearTop, 0),
					new LayoutCell(Column.WideRight, Row.NearTop, 0),
					new LayoutCell(Column.Center, Row.Middle, 0),
					new LayoutCell(Column.WideLeft, Row.NearBottom, 1),
					new LayoutCell(Column.WideRight, Row.NearBottom, 1)
				}
			},
			new PipLayout
			{
				Cells = new LayoutCell[]
				{
					new LayoutCell(Column.OuterLeft, Row.Top, 0),
					new LayoutCell(Column.WideRight, Row.Top, 0),
					new LayoutCell(Column.OuterLeft, Row.Middle, 0),
					new LayoutCell(Column.WideRight, Row.Middle, 0),
					new LayoutCell(Column.OuterLeft, Row.Bottom, 1),
					new LayoutCell(Column.WideRight, Row.Bottom, 1)
				}
			},
			new PipLayout
			{
				Cells = new LayoutCell[]
				{
					new LayoutCell(Column.Left, Row.SevenTop, 0),
					new LayoutCell(Column.Right, Row.SevenTop, 0),
					new LayoutCell(Column.Center, Row.UpperCenter, 0),
					new LayoutCell(Column.Left, Row.SevenMiddle, 0),
					new LayoutCell(Column.Right, Row.SevenMiddle, 0),
					new LayoutCell(Column.Left, Row.SevenBottom, 1),
					new LayoutCell(Column.Right, Row.SevenBottom, 1)
				}
			},
			new PipLayout
			{
				Cells = new LayoutCell[]
				{
					new LayoutCell(Column.Left, Row.SevenTop, 0),
					new LayoutCell(Column.Right, Row.SevenTop, 0),
					new LayoutCell(Column.Center, Row.UpperCenter, 0),
					new LayoutCell(Column.Left, Row.SevenMiddle, 0),
					new LayoutCell(Column.Right, Row.SevenMiddle, 0),
					new LayoutCell(Column.Center, Row.LowerCenter, 1),
					new LayoutCell(Column.Left, Row.SevenBottom, 1),
					new LayoutCell(Column.Right, Row.SevenBottom, 1)
				}
			},
			new PipLayout
			{
				Cells = new LayoutCell[]
				{
					new LayoutCell(Column.Left, Row.FirstQuarter, 0),
					new LayoutCell(Column.Right, Row.FirstQuarter, 0),
					new LayoutCell(Column.Left, Row.SecondQuarter, 0),
					new LayoutCell(Column.Right, Row.SecondQuarter, 0),
					new LayoutCell(Column.Center, Row.Middle, 0),
					new LayoutCell(Column.Left, Row.ThirdQuarter, 1),
					new LayoutCell(Column.Right, Row.ThirdQuarter, 1),
					new LayoutCell(Column.Left, Row.FourthQuarter, 1),
					new LayoutCell(Column.Right, Row.FourthQuarter, 1)
				}
			},
			new PipLayout
			{
				Cells = new LayoutCell[]
				{
					new LayoutCell(Column.Left, Row.FirstQuarter, 0),
					new LayoutCell(Column.Right, Row.FirstQuarter, 0),
					new LayoutCell(Column.Center, Row.TenUpper, 0),
					new LayoutCell(Column.Left, Row.SecondQuarter, 0),
					new LayoutCell(Column.Right, Row.SecondQuarter, 0),
					new LayoutCell(Column.Left, Row.ThirdQuarter, 1),
					new LayoutCell(Column.Right, Row.ThirdQuarter, 1),
					new LayoutCell(Column.Center, Row.TenLower, 1),
					new LayoutCell(Column.Left, Row.FourthQuarter, 1),
					new LayoutCell(Column.Right, Row.FourthQuarter, 1)
				}
			},
			new PipLayout
			{
				Cells = new LayoutCell[0]
			},
			new PipLayout
			{
				Cells = new LayoutCell[0]
			},
			new PipLayout
			{
				Cells = new LayoutCell[0]
			}
		};

		/// <summary>
		/// Fourteen entries again, with entry n holding n cells for n from 1 to 10. Entries 2 and 3
		/// keep all their cells on Row.Middle, spread across Left, Center and Right, so each of
		/// those cells has 0. In entries 9 and 10, the Top and Bottom rows each hold four cells
		/// across FarLeft, NearLeft, NearRight and FarRight, and the middle row takes one cell in
		/// entry 9 and two in entry 10: 4 + 1 + 4 = 9 and 4 + 2 + 4 = 10.
		/// </summary>
		private readonly PipLayout[] FlushLayouts = new PipLayout[]
		{
			new PipLayout
			{
				// No cells; together with the empty entries 11 to 13, this means only indices 1 to
				// 10 place anything.
				Cells = new LayoutCell[0]
			},
			new PipLayout
			{
				Cells = new LayoutCell[]
				{
					new LayoutCell(Column.Center, Row.Middle, 0)
				}
			},
			new PipLayout
			{
				Cells = new LayoutCell[]
				{
					new LayoutCell(Column.Left, Row.Middle, 0),
					new LayoutCell(Column.Right, Row.Middle, 0)
				}
			},
			new PipLayout
			{
				Cells = new LayoutCell[]
				{
					new LayoutCell(Column.Left, Row.Middle, 0),
					new LayoutCell(Column.Center, Row.Middle, 0),
					new LayoutCell(Column.Right, Row.Middle, 0)
				}
			},
			new PipLayout
			{
				Cells = new LayoutCell[]
				{
					new LayoutCell(Column.Left, Row.Top, 0),
					new LayoutCell(Column.Right, Row.Top, 0),
					new LayoutCell(Column.Left, Row.Bottom, 1),
					new LayoutCell(Column.Right, Row.Bottom, 1)
				}
			},
			new PipLayout
			{
				Cells = new LayoutCell[]
				{
					new LayoutCell(Column.Left, Row.Top, 0),
					new LayoutCell(Column.Right, Row.Top, 0),
					new LayoutCell(Column.Center, Row.Middle, 0),
					new LayoutCell(Column.Left, Row.Bottom, 1),
					new LayoutCell(Column.Right, Row.Bottom, 1)
				}
			},
			new PipLayout
			{
				Cells = new LayoutCell[]
				{
					new LayoutCell(Column.Left, Row.Top, 0),
					new LayoutCell(Column.Center, Row.Top, 0),
					new LayoutCell(Column.Right, Row.Top, 0),
					new LayoutCell(Column.Left, Row.Bottom, 1),
					new LayoutCell(Column.Center, Row.Bottom, 1),
					new LayoutCell(Column.Right, Row.Bottom, 1)
				}
			},
			new PipLayout
			{
				Cells = new LayoutCell[]
				{
					new LayoutCell(Column.InnerLeft, Row.Top, 0),
					new LayoutCell(Column.Center, Row.Top, 0),
					new LayoutCell(Column.InnerRight, Row.Top, 0),
					new LayoutCell(Column.MidLeft, Row.Middle, 0),
					new LayoutCell(Column.InnerLeft, Row.Bottom, 1),
					new LayoutCell(Column.Center, Row.Bottom, 1),
					new LayoutCell(Column.InnerRight, Row.Bottom, 1)
				}
			},
			new PipLayout
			{
				Cells = new LayoutCell[]
				{
					new LayoutCell(Column.InnerLeft, Row.Top, 0),
					new LayoutCell(Column.Center, Row.Top, 0),
					new LayoutCell(Column.InnerRight, Row.Top, 0),
					new LayoutCell(Column.MidLeft, Row.Middle, 0),
					new LayoutCell(Column.MidRight, Row.Middle, 0),
					new LayoutCell(Column.InnerLeft, Row.Bottom, 1),
					new LayoutCell(Column.Center, Row.Bottom, 1),
					new LayoutCell(Column.InnerRight, Row.Bottom, 1)
				}
			},
			new PipLayout
			{
				Cells = new LayoutCell[]
				{
					new LayoutCell(Column.FarLeft, Row.Top, 0),
					new LayoutCell(Column.NearLeft, Row.Top, 0),
					new LayoutCell(Column.NearRight, Row.Top, 0),
					new LayoutCell(Column.FarRight, Row.Top, 0),
					new LayoutCell(Column.Center, Row.Middle, 0),
					new LayoutCell(Column.FarLeft, Row.Bottom, 1),
					new LayoutCell(Column.NearLeft, Row.Bottom, 1),
					new LayoutCell(Column.NearRight, Row.Bottom, 1),
					new LayoutCell(Column.FarRight, Row.Bottom, 1)
				}
			},
			new PipLayout
			{
				Cells = new LayoutCell[]
				{
					new LayoutCell(Column.FarLeft, Row.Top, 0),
					new LayoutCell(Column.NearLeft, Row.Top, 0),
					new LayoutCell(Column.NearRight, Row.Top, 0),
					new LayoutCell(Column.FarRight, Row.Top, 0),
					new LayoutCell(Column.CenterLeft, Row.Middle, 0),
					new LayoutCell(Column.CenterRight, Row.Middle, 0),
					new LayoutCell(Column.FarLeft, Row.Bottom, 1),
					new LayoutCell(Column.NearLeft, Row.Bottom, 1),
					new LayoutCell(Column.NearRight, Row.Bottom, 1),
					new LayoutCell(Column.FarRight, Row.Bottom, 1)
				}
			},
			new PipLayout
			{
				Cells = new LayoutCell[0]
			},
			new PipLayout
			{
				Cells = new LayoutCell[0]
			},
			new PipLayout
			{
				Cells = new LayoutCell[0]
			}
		};

		/// <summary>
		/// Entries 7 to 10 match FlushLayouts entries 7 to 10 cell for cell, though as separate
		/// instances. Entries 2 to 6 differ and use MidLeft, MidRight, WideLeft and WideRight with
		/// the NearTop and NearBottom rows. Example: entry 4 places MidLeft and MidRight on NearTop
		/// with 0, and the same two columns on NearBottom with 1.
		/// </summary>
		private readonly PipLayout[] StraightLayouts = new PipLayout[]
		{
			new PipLayout
			{
				// Index 0 is empty here too, which keeps the cell count equal to the index.
				Cells = new LayoutCell[0]
			},
			new PipLayout
			{
				Cells = new LayoutCell[]
				{
					new LayoutCell(Column.Center, Row.Middle, 0)
				}
			},
			new PipLayout
			{
				Cells = new LayoutCell[]
				{
					new LayoutCell(Column.MidLeft, Row.Middle, 0),
					new LayoutCell(Column.MidRight, Row.Middle, 0)
				}
			},
			new PipLayout
			{
				Cells = new LayoutCell[]
				{
					new LayoutCell(Column.WideLeft, Row.Middle, 0),
					new LayoutCell(Column.Center, Row.Middle, 0),
					new LayoutCell(Column.WideRight, Row.Middle, 0)
				}
			},
			new PipLayout
			{
				Cells = new LayoutCell[]
				{
					new LayoutCell(Column.MidLeft, Row.NearTop, 0),
					new LayoutCell(Column.MidRight, Row.NearTop, 0),
					new LayoutCell(Column.MidLeft, Row.NearBottom, 1),
					new LayoutCell(Column.MidRight, Row.NearBottom, 1)
				}
			},
			new PipLayout
			{
				Cells = new LayoutCell[]
				{
					new LayoutCell(Column.WideLeft, Row.NearTop, 0),
					new LayoutCell(Column.WideRight, Row.NearTop, 0),
					new LayoutCell(Column.Center, Row.Middle, 0),
					new LayoutCell(Column.WideLeft, Row.NearBottom, 1),
					new LayoutCell(Column.WideRight, Row.NearBottom, 1)
				}
			},
			new PipLayout
			{
				Cells = new LayoutCell[]
				{
					new LayoutCell(Column.WideLeft, Row.NearTop, 0),
					new LayoutCell(Column.Center, Row.NearTop, 0),
					new LayoutCell(Column.WideRight, Row.NearTop, 0),
					new LayoutCell(Column.WideLeft, Row.NearBottom, 1),
					new LayoutCell(Column.Center, Row.NearBottom, 1),
					new LayoutCell(Column.WideRight, Row.NearBottom, 1)
				}
			},
			new PipLayout
			{
				Cells = new LayoutCell[]
				{
					new LayoutCell(Column.InnerLeft, Row.Top, 0),
					new LayoutCell(Column.Center, Row.Top, 0),
					new LayoutCell(Column.InnerRight, Row.Top, 0),
					new LayoutCell(Column.MidLeft, Row.Middle, 0),
					new LayoutCell(Column.InnerLeft, Row.Bottom, 1),
					new LayoutCell(Column.Center, Row.Bottom, 1),
					new LayoutCell(Column.InnerRight, Row.Bottom, 1)
				}
			},
			new PipLayout
			{
				Cells = new LayoutCell[]
				{
					new LayoutCell(Column.InnerLeft, Row.Top, 0),
					new LayoutCell(Column.Center, Row.Top, 0),
					new LayoutCell(Column.InnerRight, Row.Top, 0),
					new LayoutCell(Column.MidLeft, Row.Middle, 0),
					new LayoutCell(Column.MidRight, Row.Middle, 0),
					new LayoutCell(Column.InnerLeft, Row.Bottom, 1),
					new LayoutCell(Column.Center, Row.Bottom, 1),
					new LayoutCell(Column.InnerRight, Row.Bottom, 1)
				}
			},
			new PipLayout
			{
				Cells = new LayoutCell[]
				{
					new LayoutCell(Column.FarLeft, Row.Top, 0),
					new LayoutCell(Column.NearLeft, Row.Top, 0),
					new LayoutCell(Column.NearRight, Row.Top, 0),
					new LayoutCell(Column.FarRight, Row.Top, 0),
					new LayoutCell(Column.Center, Row.Middle, 0),
					new LayoutCell(Column.FarLeft, Row.Bottom, 1),
					new LayoutCell(Column.NearLeft, Row.Bottom, 1),
					new LayoutCell(Column.NearRight, Row.Bottom, 1),
					new LayoutCell(Column.FarRight, Row.Bottom, 1)
				}
			},
			new PipLayout
			{
				Cells = new LayoutCell[]
				{
					new LayoutCell(Column.FarLeft, Row.Top, 0),
					new LayoutCell(Column.NearLeft, Row.Top, 0),
					new LayoutCell(Column.NearRight, Row.Top, 0),
					new LayoutCell(Column.FarRight, Row.Top, 0),
					new LayoutCell(Column.CenterLeft, Row.Middle, 0),
					new LayoutCell(Column.CenterRight, Row.Middle, 0),
					new LayoutCell(Column.FarLeft, Row.Bottom, 1),
					new LayoutCell(Column.NearLeft, Row.Bottom, 1),
					new LayoutCell(Column.NearRight, Row.Bottom, 1),
					new LayoutCell(Column.FarRight, Row.Bottom, 1)
				}
			},
			new PipLayout
			{
				Cells = new LayoutCell[0]
			},
			new PipLayout
			{
				Cells = new LayoutCell[0]
			},
			new PipLayout
			{
				Cells = new LayoutCell[0]
			}
		};

		/// <summary>
		/// Shares entries 4 to 8 with StraightLayouts cell for cell, and entries 7 and 8 with
		/// FlushLayouts as well. Entry 3 puts one cell on NearTop with 0 and two on NearBottom with
		/// 1, so it is not mirrored top to bottom. Entries 9 and 10 place three cells on each of
		/// Top and Bottom, across WideLeft, Center and WideRight. The rest go on Row.MiddleBand,
		/// three cells in entry 9 and four in entry 10: 3 + 3 + 3 = 9 and 3 + 4 + 3 = 10.
		/// </summary>
		private readonly PipLayout[] FullHouseLayouts = new PipLayout[]
		{
			new PipLayout
			{
				// Zero cells at index 0, consistent with the count-equals-index rule.
				Cells = new LayoutCell[0]
			},
			new PipLayout
			{
				Cells = new LayoutCell[]
				{
					new LayoutCell(Column.Center, Row.Middle, 0)
				}
			},
			new PipLayout
			{
				Cells = new LayoutCell[]
				{
					new LayoutCell(Column.Center, Row.NearTop, 0),
					new LayoutCell(Column.Center, Row.NearBottom, 1)
				}
			},
			new PipLayout
			{
				Cells = new LayoutCell[]
				{
					new LayoutCell(Column.Center, Row.NearTop, 0),
					new LayoutCell(Column.MidLeft, Row.NearBottom, 1),
					new LayoutCell(Column.MidRight, Row.NearBottom, 1)
				}
			},
			new PipLayout
			{
				Cells = new LayoutCell[]
				{
					new LayoutCell(Column.MidLeft, Row.NearTop, 0),
					new LayoutCell(Column.MidRight, Row.NearTop, 0),
					new LayoutCell(Column.MidLeft, Row.NearBottom, 1),
					new LayoutCell(Column.MidRight, Row.NearBottom, 1)
				}
			},
			new PipLayout
			{
				Cells = new LayoutCell[]
				{
					new LayoutCell(Column.WideLeft, Row.NearTop, 0),
					new LayoutCell(Column.WideRight, Row.NearTop, 0),
					new LayoutCell(Column.Center, Row.Middle, 0),
					new LayoutCell(Column.WideLeft, Row.NearBottom, 1),
					new LayoutCell(Column.WideRight, Row.NearBottom, 1)
				}
			},
			new PipLayout
			{
				Cells = new LayoutCell[]
				{
					new LayoutCell(Column.WideLeft, Row.NearTop, 0),
					new LayoutCell(Column.Center, Row.NearTop, 0),
					new LayoutCell(Column.WideRight, Row.NearTop, 0),
					new LayoutCell(Column.WideLeft, Row.NearBottom, 1),
					new LayoutCell(Column.Center, Row.NearBottom, 1),
					new LayoutCell(Column.WideRight, Row.NearBottom, 1)
				}
			},
			new PipLayout
			{
				Cells = new LayoutCell[]
				{
					new LayoutCell(Column.InnerLeft, Row.Top, 0),
					new LayoutCell(Column.Center, Row.Top, 0),
					new LayoutCell(Column.InnerRight, Row.Top, 0),
					new LayoutCell(Column.MidLeft, Row.Middle, 0),
					new LayoutCell(Column.InnerLeft, Row.Bottom, 1),
					new LayoutCell(Column.Center, Row.Bottom, 1),
					new LayoutCell(Column.InnerRight, Row.Bottom, 1)
				}
			},
			new PipLayout
			{
				Cells = new LayoutCell[]
				{
					new LayoutCell(Column.InnerLeft, Row.Top, 0),
					new LayoutCell(Column.Center, Row.Top, 0),
					new LayoutCell(Column.InnerRight, Row.Top, 0),
					new LayoutCell(Column.MidLeft, Row.Middle, 0),
					new LayoutCell(Column.MidRight, Row.Middle, 0),
					new LayoutCell(Column.InnerLeft, Row.Bottom, 1),
					new LayoutCell(Column.Center, Row.Bottom, 1),
					new LayoutCell(Column.InnerRight, Row.Bottom, 1)
				}
			},
			new PipLayout
			{
				Cells = new LayoutCell[]
				{
					new LayoutCell(Column.WideLeft, Row.Top, 0),
					new LayoutCell(Column.Center, Row.Top, 0),
					new LayoutCell(Column.WideRight, Row.Top, 0),
					new LayoutCell(Column.Left, Row.MiddleBand, 0),
					new LayoutCell(Column.NearLeft, Row.MiddleBand, 0),
					new LayoutCell(Column.Right, Row.MiddleBand, 0),
					new LayoutCell(Column.WideLeft, Row.Bottom, 1),
					new LayoutCell(Column.Center, Row.Bottom, 1),
					new LayoutCell(Column.WideRight, Row.Bottom, 1)
				}
			},
			new PipLayout
			{
				Cells = new LayoutCell[]
				{
					new LayoutCell(Column.WideLeft, Row.Top, 0),
					new LayoutCell(Column.Center, Row.Top, 0),
					new LayoutCell(Column.WideRight, Row.Top, 0),
					new LayoutCell(Column.Left, Row.MiddleBand, 0),
					new LayoutCell(Column.NearLeft, Row.MiddleBand, 0),
					new LayoutCell(Column.NearRight, Row.MiddleBand, 0),
					new LayoutCell(Column.Right, Row.MiddleBand, 0),
					new LayoutCell(Column.WideLeft, Row.Bottom, 1),
					new LayoutCell(Column.Center, Row.Bottom, 1),
					new LayoutCell(Column.WideRight, Row.Bottom, 1)
				}
			},
			new PipLayout
			{
				Cells = new LayoutCell[0]
			},
			new PipLayout
			{
				Cells = new LayoutCell[0]
			},
			new PipLayout
			{
				Cells = new LayoutCell[0]
			}
		};

		/// <summary>
		/// Breaks the count-equals-index rule of the other five tables. Every entry from 1 to 10
		/// holds the same single cell at Column.Center, Row.Middle with 0, and entries 0, 11, 12
		/// and 13 are empty. An index from 1 to 10 therefore always yields one centred cell; for
		/// example, entries 2 and 9 both give exactly that one cell.
		/// </summary>
		private readonly PipLayout[] QuadLayouts = new PipLayout[]
		{
			new PipLayout
			{
				// Empty, so only indices 1 to 10 in this table yield the centred cell.
				Cells = new LayoutCell[0]
			},
			new PipLayout
			{
				Cells = new LayoutCell[]
				{
					new LayoutCell(Column.Center, Row.Middle, 0)
				}
			},
			new PipLayout
			{
				Cells = new LayoutCell[]
				{
					new LayoutCell(Column.Center, Row.Middle, 0)
				}
			},
			new PipLayout
			{
				Cells = new LayoutCell[]
				{
					new LayoutCell(Column.Center, Row.Middle, 0)
				}
			},
			new PipLayout
			{
				Cells = new LayoutCell[]
				{
					new LayoutCell(Column.Center, Row.Middle, 0)
				}
			},
			new PipLayout
			{
				Cells = new LayoutCell[]
				{
					new LayoutCell(Column.Center, Row.Middle, 0)
				}
			},
			new PipLayout
			{
				Cells = new LayoutCell[]
				{
					new LayoutCell(Column.Center, Row.Middle, 0)
				}
			},
			new PipLayout
			{
				Cells = new LayoutCell[]
				{
					new LayoutCell(Column.Center, Row.Middle, 0)
				}
			},
			new PipLayout
			{
				Cells = new LayoutCell[]
				{
					new LayoutCell(Column.Center, Row.Middle, 0)
				}
			},
			new PipLayout
			{
				Cells = new LayoutCell[]
				{
					new LayoutCell(Column.Center, Row.Middle, 0)
				}
			},
			new PipLayout
			{
				Cells = new LayoutCell[]
				{
					new LayoutCell(Column.Center, Row.Middle, 0)
				}
			},
			new PipLayout
			{
				Cells = new LayoutCell[0]
			},
			new PipLayout
			{
				Cells = new LayoutCell[0]
			},
			new PipLayout
			{
				Cells = new LayoutCell[0]
			}
		};
	}
}
