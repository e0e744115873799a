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
		public Widget HeadingLabel { get { return TitleBox; } }
		public Widget PreviewBox { get { return BodyBox; } }
		public Widget InfoLabel { get { return PageLabel; } }
		public Widget PrevButton { get { return PreviousButton; } }
		public Widget ExitButton { get { return RightButton; } }
		public Widget HelpButton { get { return LeftButton; } }
		public Widget SortButton { get { return OptionButton; } }
	}
}
