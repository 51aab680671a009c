using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Storage;

namespace PMComponents
{
    /// <summary>
    /// One amplifier of the rack builder: its product, model, image and a bandpass selector for
    /// each output channel.
    /// </summary>
    public class DeviceSlot : IRackBuilderSlot
    {
        public DeviceSlot(string productName, string amplifierModel, ImageSource deviceImage)
        {
            ProductName = productName;
            AmplifierModel = amplifierModel;
            DeviceImage = deviceImage;
            // Channel counts as the monitor table of PMAmplifierSVTableBasic gives them: the
            // 4x3500HD has four outputs, the I-Tech HD amplifiers two.
            var channels = productName != null && productName.Contains("4x3500") ? 4 : 2;
            Bandpasses = Enumerable.Range(1, channels).Select(c => new BandpassSelector(c, default(BandpassChannelTypes))).ToList();
        }

        /// <summary>
        /// A copy of another slot, with its bandpass choices.
        /// </summary>
        public DeviceSlot(IRackBuilderSlot other)
            : this(other.ProductName, other.AmplifierModel, other.DeviceImage)
        {
            Bandpasses = other.Bandpasses.Select(b => new BandpassSelector(b.Channel, b.Type)).ToList();
        }

        public string ProductName { get; set; }

        public string AmplifierModel { get; set; }

        public ImageSource DeviceImage { get; private set; }

        public IList<BandpassSelector> Bandpasses { get; private set; }
    }
}
