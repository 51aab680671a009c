using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Foundation;
using Foundation.Interfaces;

namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>
    /// A speaker array of stacked boxes (flown or ground stacked): columns of speakers, drawn
    /// with the Y axis inverted when flown, that may be stacked on the end of another array and
    /// face a side of the house for its rack. Aliased arrays are the mirror copies that follow it.
    /// </summary>
    public class StackableSpeakerContainer : CircuitableGriddedNodeCollection
    {
        /// <summary>The Type a venue file gives these arrays (the reader maps it to Stackable).</summary>
        public const string XML_LABEL = "StackableSpeakerContainer";

        private bool _circuitingChanged;

        public StackableSpeakerContainer(string name, IVenueElementKey key, bool invertYAxis, bool isStackedOnEnd)
            : base(name, key)
        {
            InvertYAxis = invertYAxis;
            IsStackedOnEnd = isStackedOnEnd;
        }

        public override DeviceContainerType ContainerType
        {
            get { return DeviceContainerType.Stackable; }
        }

        /// <summary>Makes the keys of the arrays this one refers to.</summary>
        public IVenueElementKeyFactory KeyFactory
        {
            get { return Utilities.ServiceLocator.Instance.GetService<IVenueElementKeyFactory>(); }
        }

        public virtual bool HasUniqueName { get { return true; } }

        /// <summary>The arrays configured together with this one: just itself for a plain array.</summary>
        public virtual IEnumerable<CircuitableGriddedNodeCollection> GetGroupedArrays()
        {
            return new CircuitableGriddedNodeCollection[] { this };
        }

        public bool CircuitingChanged { get { return _circuitingChanged; } }

        /// <summary>Flips the flag, so listeners hear that the circuiting (of a circuit, -1 all) changed.</summary>
        protected void ToggleCircuitingChangedFlag(int circuitId)
        {
            _circuitingChanged = !_circuitingChanged;
            NotifyOfPropertyChange("CircuitingChanged");
        }

        /// <summary>Adds the array's side, mirroring and drop type to the base data.</summary>
        protected override void AddUniqueXmlData(XElement element)
        {
            base.AddUniqueXmlData(element);
            element.SetAttributeValue("AssociatedRackOrientation", AssociatedRackOrientation);
            element.SetAttributeValue("IsMirrored", IsMirrored);
            element.Add(new XElement("DroppedArrayType", DroppedArrayType));
        }

        public override void FromXml(XElement element)
        {
            base.FromXml(element);
            HouseOrientation orientation;
            if (System.Enum.TryParse((string)element.Attribute("AssociatedRackOrientation"), out orientation)) AssociatedRackOrientation = orientation;
            IsMirrored = (bool?)element.Attribute("IsMirrored") ?? false;
            IsStackedOnEnd = (bool?)element.Attribute("IsStackedOnEnd") ?? IsStackedOnEnd;
            DroppedArrayType dropped;
            if (System.Enum.TryParse((string)element.Element("DroppedArrayType"), out dropped)) DroppedArrayType = dropped;
        }
    }
}
