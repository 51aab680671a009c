using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using TELTANEX.VALRIBEX.Storage.Interfaces;

namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>
    /// A rack layout a user saved: its name, the products (amplifier models) it holds and the
    /// bandpass labels of their channels.
    /// </summary>
    public class RackTemplate : IRackTemplate
    {
        public RackTemplate()
            : this(string.Empty)
        {
        }

        public RackTemplate(string name)
        {
            Name = name;
            ProductNames = new List<string>();
            AmplifierModels = new List<string>();
            BandpassLabels = new List<string>();
            ProductQuantity = 1;
        }

        /// <summary>
        /// The template the user built in the rack builder: its name, each slot's product and
        /// amplifier model, and the bandpass type names of every slot's channels in slot order (as
        /// the rack builder reads them back).
        /// </summary>
        public RackTemplate(IRackBuilder builder)
            : this(builder.TemplateName)
        {
            _rackImage = builder.RackImage;
            foreach (IRackBuilderSlot slot in builder.RackSlots)
            {
                ProductNames.Add(slot.ProductName);
                AmplifierModels.Add(slot.AmplifierModel);
                BandpassLabels.AddRange(slot.Bandpasses.Select(b => b.Type.ToString()));
            }
        }

        public string Name { get; set; }
        public int NumberOfDevices { get { return ProductNames.Count; } }
        public string ProductName { get { return ProductNames.FirstOrDefault() ?? string.Empty; } }
        public List<string> ProductNames { get; private set; }
        public List<string> AmplifierModels { get; private set; }
        public List<string> BandpassLabels { get; private set; }
        private readonly System.Windows.Media.ImageSource _rackImage;

        /// <summary>The rack builder's rendering of the rack (none for a template read from a file).</summary>
        public System.Windows.Media.ImageSource RackImage { get { return _rackImage; } }
        public int ProductQuantity { get; set; }
        public int MaxQuantity { get { return 1; } }

        public XElement ToXml()
        {
            return new XElement("RackTemplate", new XAttribute("Name", Name ?? string.Empty),
                ProductNames.Select(p => new XElement("Product", p)),
                AmplifierModels.Select(a => new XElement("Amplifier", a)),
                BandpassLabels.Select(b => new XElement("Bandpass", b)));
        }

        public void FromXml(XElement r)
        {
            Name = (string)r.Attribute("Name") ?? string.Empty;
            ProductNames = r.Elements("Product").Select(e => e.Value).ToList();
            AmplifierModels = r.Elements("Amplifier").Select(e => e.Value).ToList();
            BandpassLabels = r.Elements("Bandpass").Select(e => e.Value).ToList();
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
