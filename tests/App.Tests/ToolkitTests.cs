using App.Toolkit;
using Xunit;

namespace App.Tests
{
    public class ToolkitTests
    {
        private static readonly InputEvent MenuId = new InputEvent("menu");

        [Fact]
        public void ScreenIdsComeFromTheKeyString()
        {
            Assert.Equal(new InputEvent("menu"), MenuId);
            Assert.NotEqual(new InputEvent("menus"), MenuId);
            Assert.Equal(MenuId, new InputEvent((uint)MenuId));
            Assert.False(InputEvent.None.IsValid());
        }
    }
}
