#region using

using System;
using Foundation;

#endregion

namespace Components
{
    /// <summary>
    /// Defines the meter states available.
    /// </summary>
    [Serializable]
    public enum MeterState
    {
        /// <summary>
        /// To be paused
        /// </summary>
        Pause = 0,

        /// <summary>
        /// To be started
        /// </summary>
        Start = 1,

    }
}
