using System.Collections.Generic;
using System.Drawing;

namespace Foundation.Interfaces
{
    /// <summary>
    /// Owns the traces drawn on the measurement chart, including captured and saved ones, and draws
    /// them when the chart asks.
    /// </summary>
    public interface IMeasurementCurveManager
    {
        /// <summary>
        /// Traces kept by capture; read-only here, so callers change them only through the methods
        /// below.
        /// </summary>
        IEnumerable<ITrace> CapTraces { get; }
        /// <summary>
        /// Shows or hides the separators between real-time analyser bars.
        /// </summary>
        void SetRTABarSeperatorVisibility(bool isSeperatorVisible);

        /// <summary>
        /// This is the channel that was selected through the UI. This method is more like an event mechanism
        /// hwere the channel tells the curve manager at the lower side that he's the selected channel and it
        /// stated the channel that it's the selected channel through the UI. This method should be called 
        /// everytime a user selects a channel through the UI where the parameter is the orginal object of the
        /// channel itself
        /// </summary>
        /// <param name="channelToSet"></param>
        void SetSelectedChannel(IMeasurementParamViewModel channelToSet);

        /// <summary>
        /// Call Drawshapes to loop manually through all of the traces in the _curve data and call their respective
        /// draw methods. This draw method is called by the Chart component
        /// </summary>
        /// <param name="dc">The Device context for Winbase, panel windows and DCs in GDI</param>
        void DrawCurve(Graphics dc);

        /// <summary>
        /// Saves, augments and weaves on new information to the existing save interval
        /// </summary>
        /// <param name="trace">Trace to be saved</param>
        void AddToSavedTrace(ITrace trace);

        /// <summary>
        /// Deletes a saved trace
        /// </summary>
        /// <param name="trace">Trace to be deleted</param>
        void DeleteSavedTrace(ITrace trace);

        /// <summary>
        /// Clears all the traces which includes the saved traces as well
        /// </summary>
        void ClearAllTraces();
    }
}
