using System.Collections.Generic;

namespace CyriTix
{
    /// <summary>
    /// A fixed list kept by a device class (for example its product definitions).
    /// </summary>
    public class DeviceStaticList<T> : List<T>
    {
    }
}
