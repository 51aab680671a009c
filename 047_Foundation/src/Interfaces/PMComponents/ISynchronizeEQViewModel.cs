using System;

namespace Foundation.Interfaces.PMComponents
{
    public interface ISynchronizeEQViewModel
    {
        /// <summary>
        /// Implementers receive a delegate that maps an IDeviceStateVariable to an int.
        /// </summary>
        void SynchronizeEQ(Func<IDeviceStateVariable, int> channel);
    }
}
