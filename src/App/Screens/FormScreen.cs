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

		public TextBox2 Header { get { return FrameBox; } }
		public TextBox2 AccountField { get { return Row1Input; } }
		public TextBox2 PasswordField { get { return Row2Input; } }
		public TextBox2 PinField { get { return Row3Input; } }
		public TextBox2 KeyButton { get { return Row4Input; } }
		public TextBox2 SubmitButton { get { return Row9Input; } }
	}
}
