/*
 * Checks that FindCircuiting splits a total into full groups of the given size with any remainder
 * as the last group: size 8 over 20 gives 8, 8, 4, and a total of zero gives nothing.
 */
using TELTANEX.VALRIBEX.Storage.PhysicsCircuiting;
using Xunit;

namespace Tests.Storage
{
    public class PhysicsCircuitingTests
    {
        [Fact]
        public void FindCircuitingFillsCircuitsAndPutsTheRestLast()
        {
            var circuiting = new PhysicsCircuiting();

            Assert.Equal(new[] { 8, 8, 4 }, circuiting.FindCircuiting(8, 20));
            Assert.Equal(new[] { 4, 4 }, circuiting.FindCircuiting(4, 8));
            Assert.Empty(circuiting.FindCircuiting(4, 0));
        }
    }
}
