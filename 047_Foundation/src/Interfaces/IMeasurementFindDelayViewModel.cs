/*
 * A disposable view model that is set up with a channel name and exposes a measured delay as a
 * float.
 */
using System;

namespace Foundation.Interfaces
{
    public interface IMeasurementFindDelayViewModel : IDisposable
    {
        bool IsInsertDelay { get; set; }
        float MeasuredDelay { get; set; }
        
        void Initialize(string channel);
        void InsertDelay();
        void FindDelay();
        void OnCancel();
    }
}
