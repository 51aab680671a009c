/*
 * Checks how a distributed fill accepts products. The product it already holds decides what may
 * join, and the count is capped at eight for that model.
 */
using Foundation.Interfaces;
using Moq;
using TELTANEX.VALRIBEX.Storage;
using Xunit;

namespace Tests.Storage
{
    public class DistributedFillTests
    {
        /// <summary>
        /// A node with only a product name, at address 0x50 with a mocked venue key.
        /// </summary>
        private class Box : Node
        {
            public Box(string product) : base(0x50, false, null, false, new Mock<IVenueElementKey>().Object)
            {
                ProductName = product;
            }
        }

        private static IProductInfo Product(string name)
        {
            var product = new Mock<IProductInfo>();
            product.Setup(p => p.ProductName).Returns(name);
            return product.Object;
        }

        [Fact]
        public void AFillTakesABatchOfItsOwnProductUpToTheModelsLimit()
        {
            var fill = new DistributedFill("Fill", null);
            Assert.True(fill.CanAdd(Product("VRX932LA"), 8));
            fill.Add(new Box("VRX932LA"));

            // With one VRX932LA held, another product is refused and seven more fit, but eight
            // more would go past a total of eight.
            Assert.False(fill.CanAdd(Product("VTX_A8"), 1));
            Assert.True(fill.CanAdd(Product("VRX932LA"), 7));
            Assert.False(fill.CanAdd(Product("VRX932LA"), 8));
            Assert.Null(fill.SuggestedRackOffset);
        }
    }
}
