using System;

namespace Foundation.Interfaces
{
    /// <summary>
    /// View model wrapper around one channel, as shown in the bandpass view.
    /// </summary>
    public interface IMeasurementParamViewModel : IMeasurementChannelBase, IDisposable
    {
        bool IsPlaying { get; }

        /// <summary>
        /// Spectrum plot data as rectangles. The setter replaces the whole array at once.
        /// </summary>
        System.Drawing.RectangleF[] RTAGraphData {
            get; set; }

        /// <summary>
        /// Mouse handler exposed on the interface so the view can wire up the delay control
        /// directly.
        /// </summary>
        void Delay_OnMouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e);

        void FindDelay();
        
        /// <summary>
        /// Refresh Measurement viewmodel based on model data values
        /// </summary>
        void RefreshProperties();
    }
}
