using Ninject;
using PMComponents;
using PMComponents.Interfaces;
using PMComponents.SystemGroupFormat;
using Xunit;

namespace Tests.PMComponents
{
    // The shell's composition root loads PMComponentsModule into its kernel; the services it binds
    // then resolve from there, singletons once.
    public class PMComponentsModuleTests
    {
        [Fact]
        public void KernelWithTheModuleResolvesItsSingletons()
        {
            var kernel = new StandardKernel(new PMComponentsModule());

            var mediator = kernel.Get<ISGFSelectionMediator>();
            Assert.IsType<SGFSelectionMediator>(mediator);
            Assert.Same(mediator, kernel.Get<ISGFSelectionMediator>());

            var cache = kernel.Get<ICacheManager>();
            Assert.Equal("PMComponents.CacheManager.CacheManager", cache.GetType().FullName);
            Assert.Same(cache, kernel.Get<ICacheManager>());
        }
    }
}
