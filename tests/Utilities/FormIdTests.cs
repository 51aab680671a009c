/*
 * Checks that a FormId prints as dot-separated hex fields and parses back to an equal value with
 * the same hash. It must differ when a single field differs, not equal null, and be empty when
 * every field is zero.
 */
using Utilities;
using Xunit;

namespace Tests.Utilities
{
    public class FormIdTests
    {
        [Fact]
        public void TheTextFormReadsBackToTheSamePanelAndOtherAddressesDiffer()
        {
            var id = new FormId(0x1A2B, 0x03, 0x12345678);

            FormId read = FormId.Parse(id.ToString());

            Assert.Equal("1A2B.03.12345678", id.ToString());
            Assert.True(read == id);
            Assert.Equal(id.GetHashCode(), read.GetHashCode());
            Assert.True(new FormId(0x1A2B, 0x04, 0x12345678) != id);
            Assert.False(new FormId(0, 0, 0) == null);
            Assert.True(new FormId(0, 0, 0).IsEmpty);
        }
    }
}
