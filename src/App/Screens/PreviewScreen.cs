using App.Toolkit;
using App.Screens2;

namespace App.Screens
{
	/// <summary>
	/// The help page layout under the names DeckSlideshow gives its controls: the title is the
	/// heading, the body the preview area, the page label the info line, and the corner buttons
	/// its exit and help buttons.
	/// </summary>
	public class PreviewScreen : HelpScreen
	{
		public PreviewScreen(ScreenContext context) : base(context)
		{
		}

		public Core.DeviceProfile CurrentScreen { get { return Profile; } }
		public TextBox2 HeadingLabel { get { return TitleBox; } }
		public TextBox2 PreviewBox { get { return BodyBox; } }
		public TextBox2 InfoLabel { get { return PageLabel; } }
		public TextBox2 PrevButton { get { return PreviousButton; } }
		public TextBox2 ExitButton { get { return RightButton; } }
		public TextBox2 HelpButton { get { return LeftButton; } }
		public TextBox2 SortButton { get { return OptionButton; } }
	}
}
