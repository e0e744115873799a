using App.Sessions;
using Engine;
using Xunit;

namespace App.Tests
{
    public class EngineTests
    {
        [Fact]
        public void ToHsvTakesSaturationFromMinOverMaxAndValueFromMax()
        {
            ColourHSV hsv = new ColourRGB(0.8f, 0.4f, 0.2f).ToHsv();
            Assert.Equal(0.75f, hsv.S, 5);
            Assert.Equal(0.8f, hsv.V, 5);

            // Black has max 0: saturation 0 instead of a division by zero.
            ColourHSV black = Colour.Black.ToHsv();
            Assert.Equal(0f, black.S);
            Assert.Equal(0f, black.V);
        }

        // A loader told to keep its materials across parts keeps the finished part's mesh when
        // the parser resets for the next part.
        [Fact]
        public void KeepMaterialsKeepsTheMeshForTheNextPart()
        {
            Core.ObjLoader loader = (Core.ObjLoader)System.Activator.CreateInstance(typeof(Core.ObjLoader), true);
            loader.positions = new Microsoft.Xna.Framework.Vector3[1];
            loader.SetKeepMaterials(true);
            loader.ResetParseState(true);
            Assert.NotNull(loader.positions);
        }
    }
}
