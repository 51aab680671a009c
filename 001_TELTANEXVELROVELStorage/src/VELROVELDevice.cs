using System;

namespace TELTANEX.VELROVEL.Storage
{
    /// <summary>A device attached to a wireless virtual device (listed in its Devices).</summary>
    public class VELROVELDevice : IDisposable
    {
        public virtual void Dispose()
        {
        }
    }
}
