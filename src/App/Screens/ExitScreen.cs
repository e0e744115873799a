using App.Screens2;
using App.Toolkit;

namespace App.Screens
{
	/// <summary>
	/// The small page shown over the table when an undo is not possible; Highlighted asks for its
	/// first button to take the focus the next time it shows.
	/// </summary>
	public class ExitScreen : ExitScreenLayout
	{
		public bool Highlighted;

		public ExitScreen(GameController gameController, ScreenContext context) : base(context)
		{
			Highlighted = false;
		}

		public override void A(object value)
		{
			if (Highlighted && PrimaryButton != null)
			{
				PrimaryButton.Focus();
			}
			Highlighted = false;
		}

		public override bool A(Widget control, Widget.PendingRequest request)
		{
			if ((object)control == (object)PrimaryButton || (object)control == (object)SecondaryButton)
			{
				Hide();
				return true;
			}
			return false;
		}
	}
}
