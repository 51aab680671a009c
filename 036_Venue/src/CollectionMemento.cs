/*
 * Snapshots a venue collection together with a tree of child snapshots, and supports ISerializable
 * so the tree can be stored. The constructor reads its fields from a live collection through
 * SetState. The serialization constructor reads them back under the names GetObjectData writes.
 * After deserialization, Initialize must supply a venue model before GetState is called, because
 * that model is not serialized.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Windows;
using Foundation;
using Foundation.Interfaces;

namespace Venue
{
    /// <summary>
    /// A snapshot of a venue collection (its kind, key, name, place and parent) with the
    /// snapshots of its devices and inner collections. GetState creates the collection again
    /// under its old key in the venue model given to Initialize; the children are rebuilt from
    /// the enumerated snapshots.
    /// </summary>
    [Serializable]
    public class CollectionMemento : ICollectionMemento, ISerializable
    {
        /// <summary>
        /// Holds NodeMemento and CollectionMemento objects in the order the collection enumerated
        /// them.
        /// </summary>
        private readonly List<ISerializable> _children = new List<ISerializable>();
        private DeviceContainerType _containerType;
        private IVenueElementKey _key;
        /// <summary>
        /// Null for a collection with no parent.
        /// </summary>
        private IVenueElementKey _parentKey;
        private string _name;
        private Point _location;
        /// <summary>
        /// Null after deserialization until Initialize runs, and GetState dereferences it.
        /// </summary>
        [NonSerialized] private IVenueModel _venueModel;

        public CollectionMemento(INodeCollection collection)
        {
            SetState(collection);
        }

        protected CollectionMemento(SerializationInfo info, StreamingContext context)
        {
            _containerType = (DeviceContainerType)info.GetValue("ContainerType", typeof(DeviceContainerType));
            // The keys are read back as whatever type was stored and then cast, so a stored key
            // that does not implement IVenueElementKey fails here.
            _key = (IVenueElementKey)info.GetValue("Key", typeof(object));
            _parentKey = (IVenueElementKey)info.GetValue("ParentKey", typeof(object));
            _name = info.GetString("Name");
            // The location is stored as two doubles under "X" and "Y", matching GetObjectData.
            _location = new Point(info.GetDouble("X"), info.GetDouble("Y"));
            _children.AddRange((ISerializable[])info.GetValue("Children", typeof(ISerializable[])));
        }

        public void Initialize(IVenueModel venueModel)
        {
            _venueModel = venueModel;
        }

        public object GetState()
        {
            // Only this collection is created, under its old key and parent key. The children are
            // not restored here; a caller rebuilds them from the enumerated snapshots.
            INodeCollection collection = _venueModel.CreateAndAdd(_containerType, _key, _parentKey, _name, false);
            collection.LocationHint = _location;
            return collection;
        }

        public void SetState(object state)
        {
            INodeCollection collection = (INodeCollection)state;
            _containerType = collection.ContainerType;
            _key = collection.Key;
            _parentKey = collection.Parent == null ? null : collection.Parent.Key;
            _name = collection.Name;
            _location = collection.LocationHint;
            _children.Clear();
            foreach (object child in collection)
            {
                // IVenueDevice is tested first, so a child that is both a device and a collection
                // is stored as a device. Children of any other kind are skipped.
                if (child is IVenueDevice)
                    _children.Add(new NodeMemento((IVenueDevice)child));
                else if (child is INodeCollection)
                    _children.Add(new CollectionMemento((INodeCollection)child));
            }
        }

        public IEnumerator<ISerializable> GetEnumerator()
        {
            return _children.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("ContainerType", _containerType);
            info.AddValue("Key", _key);
            info.AddValue("ParentKey", _parentKey);
            info.AddValue("Name", _name);
            info.AddValue("X", _location.X);
            info.AddValue("Y", _location.Y);
            // Written as an array, matching the ISerializable[] read back in the serialization
            // constructor.
            info.AddValue("Children", _children.ToArray());
        }
    }
}
