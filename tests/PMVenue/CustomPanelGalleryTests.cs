using ControlPanels;
using Xunit;

namespace Tests.PMVenue
{
    // The custom panel gallery a panel file is loaded into (PMVenueViewModel.PasteAndStartup.cs, LoadStartupFile) and a
    // new venue empties (044 PMCleanupDependencies).
    public class CustomPanelGalleryTests
    {
        [Fact]
        public void AnImportedPanelFileIsListedOnceUnderItsNameUntilTheVenueIsNew()
        {
            var gallery = new CustomPanelGalleryViewModel();
            gallery.Import("/tmp/panels/Stage Left.panel");
            gallery.AddCustomPanel(gallery.Panels[0], null, false, true);

            Assert.Equal("Stage Left", Assert.Single(gallery.Panels).Text);
            Assert.Same(gallery.Panels[0], gallery.SelectedPanel);

            gallery.RevertToDefault();
            Assert.Empty(gallery.Panels);
            Assert.Null(gallery.SelectedPanel);
        }
    }
}
