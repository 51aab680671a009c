/*
 * The colour helper is a shared instance, so the test resets it first. It then checks that colours
 * come out in palette order and continue after a colour set from a loaded group. After the last
 * palette colour it wraps to the first, and a colour not in the palette also starts again at the
 * first.
 */
using Utilities;
using Xunit;

namespace Tests.Utilities
{
    public class PMGroupColorHelperTests
    {
        [Fact]
        public void HandsOutThePaletteInOrderResumingAfterASetColourAndWrapping()
        {
            var helper = PMGroupColorHelper.Instance;
            var palette = helper.PaletteColor;

            helper.Reset();
            Assert.Equal(palette[0], helper.Color);
            Assert.Equal(palette[1], helper.Color);

            // The next group continues after the colour a loaded group already has.
            helper.Set(palette[4]);
            Assert.Equal(palette[5], helper.Color);

            helper.Set(palette[palette.Count - 1]);
            Assert.Equal(palette[0], helper.Color);

            // This colour is not in the palette.
            helper.Set("#123456");
            Assert.Equal(palette[0], helper.Color);
        }
    }
}
