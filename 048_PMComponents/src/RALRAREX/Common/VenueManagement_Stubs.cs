// Contains stubbings for the needed classes and methods from VenueManagement, which was removed in a later version of the code

using System.Collections.Generic;
using System.Linq;
using Utilities;

namespace RALRAREX.Common
{
    /// <summary>
    /// These members do nothing, so calls compile but have no effect on any node.
    /// </summary>
    public static class SoundwebLondonNode
    {
        public static void UpdateMarker(ushort nodeid, string reason)
        {
        }
        public static void CompileEmptyConfigs(){}
    }

    public static class LogicHelper
	{
        /// <summary>
        /// Always returns an empty list, so callers see no devices of any type.
        /// </summary>
        public static List<NameAndAddress> GetAllDeviceNames(DeviceType devtype)
        {
            return new List<NameAndAddress>();
        }
    }
}
