using System;

namespace Foundation.Interfaces
{
    /// <summary>
    /// A captured measurement trace.
    /// </summary>
    public interface ITrace : IMeasurementChannelBase, IDisposable
    {
        DateTime Timestamp { get; }
    }
}
