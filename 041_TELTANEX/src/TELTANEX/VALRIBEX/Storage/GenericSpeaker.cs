/*
 * Describes one generic speaker: its name, its list of bands, an image URI with a bitmap built
 * from that URI, and a product quantity that raises change notifications. An instance is either
 * built from an ISpeakerBuilder, or made blank and then filled by FromXml. ToXml writes a
 * "genericSpeaker" element and adds one child element per band, and FromXml reads that same layout
 * back.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using Caliburn.Micro;
using Foundation;
using Foundation.Interfaces;

namespace TELTANEX.VALRIBEX.Storage
{
    public class GenericSpeaker : PropertyChangedBase, IGenericSpeaker, ILinqXml
    {
        public string Name { get; private set; }
        public List<IGenericSpeakerBand> Bands { get; private set; }
        public Uri ImagePath { get; private set; }
        private int _productQuantity;
        private const int MaxNonspeakerQuantity = 24;

        public int ProductQuantity
        {
            get { return _productQuantity; }
            // The setter only acts when the value actually changes. The notification is skipped
            // while ModelRefresh is suspended, so bindings are not told about a change made during
            // a suspended refresh.
            set
            {
                if (_productQuantity != value)
                {
                    _productQuantity = value;
                    HLogger.Debug(string.Format("GenericSpeaker ProductQuantity set to {0} for {1}", value, Name), "Toolbox");
                    if (!SuspendAction.ActionIsSuspended(SuspendAction.SuspendActionType.ModelRefresh))
                    {
                        NotifyOfPropertyChange(() => ProductQuantity);
                    }
                }
            }
        }

        public System.Windows.Media.ImageSource ImageSource { get; set; }

        public int MaxQuantity
        {
            get { return MaxNonspeakerQuantity; }
        }

        /// <summary>
        /// Leaves Name, Bands and ImagePath null, so FromXml has to run before ToXml; ToXml reads
        /// ImagePath.AbsoluteUri and loops over Bands.
        /// </summary>
        internal GenericSpeaker()
        {
            this.ProductQuantity = 1;
        }

        public GenericSpeaker(ISpeakerBuilder builder)
        {
            Name = builder.SpeakerName;
            // The builder's bands are copied into a new list, so adding to or removing from the
            // builder's collection later does not change this speaker.
            Bands = new List<IGenericSpeakerBand>(builder.SpeakerBands);
            ImagePath = new Uri(builder.ImagePath);
            ProductQuantity = 1;
            ImageSource = new System.Windows.Media.Imaging.BitmapImage(ImagePath);
        }

        // These two method are used for multi-venue import/export...
        public void ToXml(System.Xml.XmlTextWriter w)
        {
            XElement xel = ToXml();
            xel.WriteTo(w);
        }
        public XElement ToXml()
        {
            XElement xel = new XElement("genericSpeaker");
            xel.Add(new XAttribute("name", Name));
            xel.Add(new XAttribute("imagePath", ImagePath.AbsoluteUri));

            // Each band is cast to GenericSpeakerBand, so a band of any other IGenericSpeakerBand
            // type throws InvalidCastException here.
            foreach (GenericSpeakerBand gsb in Bands)
            {
                xel.Add(gsb.ToXml());
            }

            return xel;
        }

        public void FromXml(XElement r)
        {
            Name = r.Attribute("name").Value;

            string path = r.Attribute("imagePath").Value;
            // When "WPFComponents" starts at index 23 of the stored path, only the text after the
            // last '/' is kept and placed under the PMComponents resource pack URI; any other path
            // is used as it is.
            if (path.IndexOf("WPFComponents") == 23)
            {
                int index = path.LastIndexOf('/') + 1;
                path = "pack://application:,,,/PMComponents;component/Resources/Generic Speakers/" + path.Substring(index);
            }
            ImagePath = new Uri(path);
            ImageSource = new System.Windows.Media.Imaging.BitmapImage(ImagePath);

            // Replaces the band list instead of appending to it. Only "genericSpeakerBand"
            // children are read, in document order; ProductQuantity is left unchanged.
            Bands = new List<IGenericSpeakerBand>();

            foreach (var gsb in r.Elements("genericSpeakerBand"))
            {
                IGenericSpeakerBand band = new GenericSpeakerBand(string.Empty);
                band.FromXml(gsb);
                Bands.Add(band);
            }
        }
    }
}
