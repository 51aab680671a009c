using Caliburn.Micro;
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using Grid = System.Windows.Controls.Grid;

namespace Foundation.Interfaces
{
    /// <summary>
    /// Interface publically defines the implemented public methods
    /// </summary>
    public interface IMeasurementDisplayViewModel : IWindowViewModel, IHaveDockingPrecedence, IScreen, IHaveDisplayName, IActivate, IDeactivate, IGuardClose,
                                IClose, INotifyPropertyChangedEx, IDisposable
    {
        /// <summary>
        /// Update the data with the new data pointers
        /// </summary>
        /// <param name="newData">New Data</param>
        void UpdateData(List<IDataPoint> newData);
    }
}
