using System;

namespace TELTANEX.VALRIBEX.Storage.AVB
{
    /// <summary>
    /// The media clock of an AVB device: the sample clock converter's source and clock domain
    /// state variables.
    /// </summary>
    public class AvbMediaClockManagerViewModel : IDisposable
    {
        public AvbMediaClockManagerViewModel(StateVariable clockSource, StateVariable clockDomain)
        {
            ClockSource = new SensorViewModelBase<int>(clockSource);
            ClockDomain = new SensorViewModelBase<int>(clockDomain);
        }

        public SensorViewModelBase<int> ClockSource { get; private set; }

        public SensorViewModelBase<int> ClockDomain { get; private set; }

        public void Dispose()
        {
            ClockSource.Dispose();
            ClockDomain.Dispose();
        }
    }
}
