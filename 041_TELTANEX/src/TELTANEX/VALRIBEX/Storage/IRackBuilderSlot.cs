using System.Collections.Generic;
using System.Windows.Media;

namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>
    /// One slot in the rack builder: the product, its amplifier and the bandpasses it feeds.
    /// </summary>
    public interface IRackBuilderSlot
    {
        /// <summary>
        /// Gets or sets the product name.
        /// </summary>
        string ProductName { get; set; }

        /// <summary>
        /// Gets or sets the amplifier model.
        /// </summary>
        string AmplifierModel { get; set; }

        /// <summary>
        /// Gets the device image.
        /// </summary>
        ImageSource DeviceImage { get; }

        /// <summary>
        /// Gets the bandpasses.
        /// </summary>
        IList<BandpassSelector> Bandpasses { get; }
    }
}
