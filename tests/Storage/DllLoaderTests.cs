using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Storage;
using TELTANEX.VALRIBEX.Storage.Products;
using Xunit;

namespace Tests.Storage
{
    public class DllLoaderTests
    {
        [Fact]
        public void LoadSimProductLoadGivesEachPluginProductUnderItsClassName()
        {
            var products = new ProductInfoCollection();
            DllLoader.LoadProductsForLoadSim(NodeCollectionManager.CreateInstance(), products, null, null, null, null);

            IProductInfo performer = products.GetProdInfoFromClassName("Si Performer 1");
            Assert.NotNull(performer);
            Assert.Equal("Pellenor", performer.GroupName);
        }
    }
}
