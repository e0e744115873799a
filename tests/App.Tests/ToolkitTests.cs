using App.Toolkit;
using Xunit;

namespace App.Tests
{
    [Collection("Graphics")]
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

        // A package path is read from the installed content, not from the working folder.
        [Fact]
        public void ReadAllLinesReadsPackageFileWhenStartedFromAnotherFolder()
        {
            string name = "tk-lines-" + System.Guid.NewGuid().ToString("N") + ".txt";
            string installed = System.IO.Path.Combine(System.AppContext.BaseDirectory, "Content", name);
            System.IO.File.WriteAllLines(installed, new[] { "first", "second" });
            string oldFolder = System.IO.Directory.GetCurrentDirectory();
            string otherFolder = System.IO.Directory.CreateTempSubdirectory().FullName;
            string[] lines;
            try
            {
                System.IO.Directory.SetCurrentDirectory(otherFolder);
                lines = StorageFile.ReadAllLines("Content/" + name);
            }
            finally
            {
                System.IO.Directory.SetCurrentDirectory(oldFolder);
                System.IO.File.Delete(installed);
                System.IO.Directory.Delete(otherFolder);
            }
            Assert.Equal(new[] { "first", "second" }, lines);
        }
    }
}
