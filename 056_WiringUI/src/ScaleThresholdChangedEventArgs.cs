using System;

namespace WiringUI
{
    /// <summary>
    /// The zoom scale at which wire drawing changes detail has a new value.
    /// </summary>
    public class ScaleThresholdChangedEventArgs : EventArgs
    {
        public ScaleThresholdChangedEventArgs(double newThresholdScale)
        {
            NewThresholdScale = newThresholdScale;
        }

        public double NewThresholdScale { get; private set; }
    }
}
