using App.Toolkit;
using App.Screens2;

namespace App.Screens
{
	/// <summary>
	/// The form dialog layout under the names CardActivationScreen gives its controls: the frame
	/// is the header, the first three input rows are the account, password and pin fields, the
	/// button of the fourth row pastes the key and the last row's button submits.
	/// </summary>
	public class FormScreen : SettingsDialog
	{
		public FormScreen(ScreenContext context) : base(context)
		{
		}

		public Widget Header { get { return FrameBox; } }
		public Widget AccountField { get { return Row1Input; } }
		public Widget PasswordField { get { return Row2Input; } }
		public Widget PinField { get { return Row3Input; } }
		public Widget KeyButton { get { return Row4Input; } }
		public Widget SubmitButton { get { return Row9Input; } }
	}
}
