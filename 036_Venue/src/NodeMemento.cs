/*
 * Captures a venue device as its own written XML plus its name, product name, location and parent
 * container key, and can rebuild a fresh device from that. The constructors call SetState to take
 * the snapshot; GetState reads the XML back through the product factory and then restores the
 * location. The snapshot fields travel through ISerializable, but the aggregator and product
 * factory do not. So a deserialized memento, or one made with the one-argument constructor, needs
 * Initialize with a product factory before GetState.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Windows;
using System.Xml;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Storage.Interfaces;

namespace Venue
{
    /// <summary>
    /// A snapshot of a venue device (its venue file element, product, place and the container it
    /// sat in), taken when it is removed or copied. GetState builds a new device from it through
    /// the product factory given to Initialize.
    /// </summary>
    [Serializable]
    public class NodeMemento : INodeMemento, ISerializable
    {
        private string _xml;
        private string _name;
        private string _productName;
        private Point _location;
        private IVenueElementKey _parentKey;
        [NonSerialized] private INodeAggregator _nodeAggregator;
        [NonSerialized] private IProductFactory _productFactory;

        public NodeMemento(IVenueDevice device)
            : this(device, null, null)
        {
        }

        public NodeMemento(IVenueDevice device, INodeAggregator nodeAggregator, IProductFactory productFactory)
        {
            _nodeAggregator = nodeAggregator;
            _productFactory = productFactory;
            SetState(device);
        }

        /// <summary>
        /// Deserialization restores only the snapshot fields, so both injected services stay null
        /// here.
        /// </summary>
        protected NodeMemento(SerializationInfo info, StreamingContext context)
        {
            _xml = info.GetString("Xml");
            _name = info.GetString("Name");
            _productName = info.GetString("ProductName");
            _location = new Point(info.GetDouble("X"), info.GetDouble("Y"));
            // A device that had no container was stored with a null key, and that comes back as
            // null.
            _parentKey = (IVenueElementKey)info.GetValue("ParentKey", typeof(object));
        }

        public IVenueElementKey ParentKey
        {
            get { return _parentKey; }
        }

        public void Initialize(INodeAggregator nodeAggregator)
        {
            _nodeAggregator = nodeAggregator;
        }

        public void Initialize(IProductFactory productFactory)
        {
            _productFactory = productFactory;
        }

        /// <summary>A new device read from the snapshot, at the place the old one had.</summary>
        public object GetState()
        {
            using (XmlTextReader reader = new XmlTextReader(new StringReader(_xml)))
            {
                // Moves past the XML declaration to the device's own element, so the factory
                // starts reading at it.
                reader.MoveToContent();
                IVenueDevice device = _productFactory.CreateProduct(_name, _productName, reader, false);
                if (device != null)
                    device.LocationHint = _location;
                return device;
            }
        }

        /// <summary>Takes the snapshot of the device given.</summary>
        public void SetState(object state)
        {
            IVenueDevice device = (IVenueDevice)state;
            StringWriter text = new StringWriter();
            // Disposing the writer flushes it, so the StringWriter holds the full element before
            // it is read.
            using (XmlTextWriter writer = new XmlTextWriter(text))
            {
                device.ToXml(writer);
            }
            _xml = text.ToString();
            _name = device.Name;
            _productName = device.ProductInfo.ProductName;
            _location = device.LocationHint;
            _parentKey = device.Parent == null ? null : device.Parent.Key;
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Xml", _xml);
            info.AddValue("Name", _name);
            info.AddValue("ProductName", _productName);
            // The Point is stored as two doubles and rebuilt from them in the deserialization
            // constructor.
            info.AddValue("X", _location.X);
            info.AddValue("Y", _location.Y);
            info.AddValue("ParentKey", _parentKey);
        }
    }
}
