using App.Screens;
using App.Screens2;
using App.Toolkit;
using Core;

namespace App.Sessions
{
	/// <summary>
	/// The country page of the profile channels (the country picker): the page lists the country
	/// names of the flag set; a row click selects one and the confirm button hands its code to the
	/// handler given to Open.
	/// </summary>
	public class PageChannel : SimplePage
	{
		public delegate void SelectedHandler(string countryCode);

		private CountryFlagSet countries;
		private string title;
		private SelectedHandler selected;
		private int selectedRow;

		public PageChannel(GuiManager gui, ScreenContext context, CountryFlagSet countries, string title, bool enabled) : base(gui, context)
		{
			this.countries = countries;
			this.title = title;
			this.selectedRow = -1;
		}

		/// <summary>
		/// Shows the picker; the handler gets the chosen country code.
		/// </summary>
		public bool Open(SelectedHandler handler)
		{
			selected = handler;
			selectedRow = -1;
			if (xA == null || !xA.ShowScreen(CountryFlagSet.CountryKey, null))
			{
				selected = null;
				return false;
			}
			return true;
		}

		/// <summary>
		/// Fills the list with the country names when the picker shows.
		/// </summary>
		public override void A(object value)
		{
			if (TitleLabel != null && title != null)
				TitleLabel.SetText(title);
			if (ImageView == null || countries == null)
				return;
			ImageView.SetColumnCount(1);
			ImageView.ClearRows();
			for (int i = 0; i < countries.GetCount(); i++)
				ImageView.AddRow(new string[] { countries.GetNameAt(i) });
		}

		public override bool A(Widget box, Widget.PendingRequest request)
		{
			if ((object)box == (object)ImageView)
			{
				if (request.LineIndex >= 0)
					selectedRow = request.LineIndex;
				return true;
			}
			if ((object)box == (object)ConfirmButton)
			{
				if (selectedRow < 0 || countries == null)
					return true;
				SelectedHandler handler = selected;
				selected = null;
				Hide();
				if (handler != null)
					handler(countries.GetCodeAt(selectedRow));
				return true;
			}
			return false;
		}
	}
}
