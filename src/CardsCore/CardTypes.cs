namespace CardsCore
{
	/// <summary>
	/// A pip layout: the cells a card face's pips sit in.
	/// </summary>
	public class PipLayout
	{
		public LayoutCell[] Cells;
	}

	/// <summary>
	/// One pip position in card-relative units (0..1 across and down); Flag 1 draws the pip
	/// upside down.
	/// </summary>
	public struct LayoutCell
	{
		public float X;
		public float Y;
		public int Flag;

		public LayoutCell(float x, float y, int flag)
		{
			X = x;
			Y = y;
			Flag = flag;
		}
	}

	/// <summary>
	/// Pip columns across the card face, in card-relative units.
	/// </summary>
	public static class Column
	{
		public const float FarLeft = 0.2f;
		public const float OuterLeft = 0.22f;
		public const float WideLeft = 0.25f;
		public const float Left = 0.28f;
		public const float NearLeft = 0.3f;
		public const float InnerLeft = 0.33f;
		public const float MidLeft = 0.36f;
		public const float CenterLeft = 0.4f;
		public const float Center = 0.5f;
		public const float CenterRight = 0.6f;
		public const float MidRight = 0.64f;
		public const float InnerRight = 0.67f;
		public const float NearRight = 0.7f;
		public const float Right = 0.72f;
		public const float WideRight = 0.75f;
		public const float FarRight = 0.8f;
	}

	/// <summary>
	/// Pip rows down the card face, in card-relative units.
	/// </summary>
	public static class Row
	{
		public const float Top = 0.17f;
		public const float NearTop = 0.27f;
		public const float FirstQuarter = 0.28f;
		public const float SevenTop = 0.3f;
		public const float TenUpper = 0.34f;
		public const float UpperCenter = 0.34f;
		public const float SecondQuarter = 0.39f;
		public const float SevenMiddle = 0.4f;
		public const float Middle = 0.5f;
		public const float MiddleBand = 0.5f;
		public const float ThirdQuarter = 0.61f;
		public const float LowerCenter = 0.66f;
		public const float TenLower = 0.66f;
		public const float SevenBottom = 0.7f;
		public const float FourthQuarter = 0.72f;
		public const float NearBottom = 0.73f;
		public const float Bottom = 0.83f;
	}

	/// <summary>
	/// One deck-design layer folder: the names found in it.
	/// </summary>
	/// <summary>
	/// The layout of a deck design: the hidden flag and the symbol chosen for each of the eight
	/// layers. Cards.Style.cs calls the same fields by other names (Option1..6 and Style for the hidden
	/// flags, SlotNIndex for the symbols, ShadowMode for Extra).
	/// </summary>
	public struct CardAttributes
	{
		public sbyte Slot1Hidden;
		public sbyte Slot2Hidden;
		public sbyte Slot3Hidden;
		public sbyte Slot4Hidden;
		public sbyte Slot5Hidden;
		public sbyte Slot6Hidden;
		public sbyte Slot7Hidden;
		public short Slot0Symbol;
		public short Slot1Symbol;
		public short Slot2Symbol;
		public short Slot3Symbol;
		public short Slot4Symbol;
		public short Slot5Symbol;
		public short Slot6Symbol;
		public short Slot7Symbol;
		public sbyte Extra;
		public float HeartsOffset;
		public float SpadesOffset;
		public float DiamondsOffset;
		public float ClubsOffset;

		public sbyte Option1 { get { return Slot1Hidden; } }
		public sbyte Option2 { get { return Slot2Hidden; } }
		public sbyte Option3 { get { return Slot3Hidden; } }
		public sbyte Style { get { return Slot4Hidden; } }
		public sbyte Option4 { get { return Slot5Hidden; } }
		public sbyte Option5 { get { return Slot6Hidden; } }
		public sbyte Option6 { get { return Slot7Hidden; } }
		public short Slot0Index { get { return Slot0Symbol; } }
		public short Slot1Index { get { return Slot1Symbol; } }
		public short Slot2Index { get { return Slot2Symbol; } }
		public short Slot3Index { get { return Slot3Symbol; } }
		public short Slot4Index { get { return Slot4Symbol; } }
		public short Slot5Index { get { return Slot5Symbol; } }
		public short Slot6Index { get { return Slot6Symbol; } }
		public short Slot7Index { get { return Slot7Symbol; } }
		public sbyte ShadowMode { get { return Extra; } }
	}

	public class StageItemList
	{
		public int Count;
		public CardItem[] Items;

		public StageItemList()
		{
			Items = new CardItem[50];
			for (int i = 0; i < Items.Length; i++)
				Items[i] = new CardItem();
		}

		public int EntryCount { get { return Count; } set { Count = value; } }
		public CardItem[] Entries { get { return Items; } }
	}

	public class CardItem
	{
		public string Name;
		public int Stage;

		public string Value { get { return Name; } }

		public void CopyFrom(CardItem other)
		{
			Name = other.Name;
			Stage = other.Stage;
		}
	}
}
