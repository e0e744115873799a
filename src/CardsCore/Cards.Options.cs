namespace CardsCore
{
	/// <summary>
	/// The Cards members the option and victory screens call: pile tints, the face folder, the
	/// automatic update and whether the slot animation runs.
	/// </summary>
	public partial class Cards
	{
		/// <summary>
		/// The tint of a set of the pictures Cards draws; setting it tints each of them.
		/// </summary>
		public class PileTint
		{
			private readonly Core.CardPile[][] sets;

			public PileTint(params Core.CardPile[][] sets)
			{
				this.sets = sets;
			}

			public void SetRgba(float r, float g, float b, float a)
			{
				foreach (Core.CardPile[] set in sets)
				{
					if (set == null)
						continue;
					foreach (Core.CardPile pile in set)
					{
						if (pile != null)
							pile.SetTint(r, g, b, a);
					}
				}
			}
		}

		/// <summary>The card faces: the 56 face pictures, the alternate ones and the compact sheet.</summary>
		public PileTint FaceColour { get { return new PileTint(Parts, AlternateParts, new[] { Icon }); } }

		/// <summary>The card backs.</summary>
		public PileTint BackColour { get { return new PileTint(new[] { BackPile }); } }

		/// <summary>The border drawn around each card.</summary>
		public PileTint EdgeColour { get { return new PileTint(new[] { Border }); } }

		/// <summary>The empty spaces drawn on the table.</summary>
		public PileTint TableColour { get { return new PileTint(new[] { SecondaryCard }); } }

		/// <summary>The folder the deck face pictures are under.</summary>
		public static string FaceFolder { get { return ContentRoot; } }

		public bool IsAutoUpdate() { return IsEnabled2; }

		public void SetAutoUpdate(bool enabled)
		{
			if (enabled)
				Enable();
			else
				Disable();
		}

		/// <summary>
		/// The slot animation StartAnimation started is running.
		/// </summary>
		public bool IsAnimating() { return IsSlotBusy(ActiveSlot); }
	}
}
