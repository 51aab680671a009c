/*
 * Checks the mapping from stored layout names to dropped array types: older stack names fold into
 * the current types, and an unknown name or null gives Invalid instead of an exception.
 */
using Foundation;
using Xunit;

namespace Tests.Foundation
{
    public class DroppedArrayTypeUtilityTests
    {
        [Theory]
        [InlineData("ColumnStack", DroppedArrayType.RepeatingArray)]
        [InlineData("FlownArrayStack", DroppedArrayType.RepeatingArray)]
        [InlineData("RowStack", DroppedArrayType.DistributedSubwoofer)]
        [InlineData("FlownArray", DroppedArrayType.FlownArray)]
        [InlineData("DSW", DroppedArrayType.DSW)]
        [InlineData("NoSuchLayout", DroppedArrayType.Invalid)]
        [InlineData(null, DroppedArrayType.Invalid)]
        public void MapsLegacyAndCurrentNames(string name, DroppedArrayType expected)
        {
            Assert.Equal(expected, DroppedArrayTypeUtility.ConvertToEnum(name));
        }
    }
}
