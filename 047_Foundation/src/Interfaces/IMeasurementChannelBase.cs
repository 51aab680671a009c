/*
 * Describes a measurement channel that holds selection state, an IMeasurementInfo with its
 * settings, and several lists of raw blocks and data points alongside the drawable curve data.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows;

namespace Foundation.Interfaces
{
    public interface IMeasurementChannelBase
    {
        bool IsSelected { get; set; }
        bool IsHideGraph { get; }
        IMeasurementInfo ChannelInfo { get; set; }
        SAPI_GROUP_TYPE GroupType { get; }
        List<IDataBlockStructure> RawData { get; set; }
        List<IDataPoint> DataCollection { get; set; }
        List<IDataPoint> BlankedDataCollection { get; }
        List<IDataPoint> CohDataCollection { get; set; }
        /// <summary>
        /// CurveData holds one PointF array per curve, while CohCurveData is a single array.
        /// </summary>
        List<PointF[]> CurveData { get; set; }
        PointF[] CohCurveData { get; set; }
        RecentSelectionType RecentSelectionType { get; set; }
        void SetDataCollection();
        void UpdateBlankedDataCollection();
        bool OpenInfoDialog();
    }
}
