/*
 * Data objects for a dragged source: SourceData carries a display name and device key, and
 * AMDeviceSignalData adds the device position, compares by key, position and name, and hands
 * itself over as the drag payload.
 */
namespace PMComponents {
    public class SourceData {
        public SourceData(string deviceName, Foundation.Interfaces.IVenueElementKey deviceKey) {
            Name = deviceName;
            DeviceKey = deviceKey;
        }

		public string Name { get; set; }
        public ushort DeviceID { get; private set; }
        public Foundation.Interfaces.IVenueElementKey DeviceKey { get; private set; }
    }

    public class AMDeviceSignalData : SourceData , Foundation.Interfaces.IDragSource {
        public AMDeviceSignalData(string deviceName, Foundation.Interfaces.IVenueElementKey deviceKey, ushort devicePosition) : base(deviceName, deviceKey) {
			DevicePosition = devicePosition;
        }

        public ushort DevicePosition { get; private set; }

		/// <summary>
		/// Only another AMDeviceSignalData can be equal; a plain SourceData never is.
		/// </summary>
		public override bool Equals(object obj)
		{
			AMDeviceSignalData other = obj as AMDeviceSignalData;
			if (other != null && DeviceKey.Equals(other.DeviceKey) && DevicePosition == other.DevicePosition && Name == other.Name) {
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			// Combines key, position and name, matching Equals.
			unchecked {
				int hash = DeviceKey != null ? DeviceKey.GetHashCode() : 0;
				// Inside unchecked, the multiply by 31 wraps around on overflow instead of
				// throwing.
				hash = hash * 31 + DevicePosition;
				hash = hash * 31 + (Name != null ? Name.GetHashCode() : 0);
				return hash;
			}
		}

		public bool IsDragSource { get { return true; } }
		/// <summary>
		/// The drop target receives this same instance.
		/// </summary>
		public object ProvideDataObject() {
			return this;
		}
    }
}
