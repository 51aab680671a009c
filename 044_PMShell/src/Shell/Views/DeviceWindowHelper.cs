using System.Linq;
using Foundation.Interfaces;

namespace Shell.Views
{
    /// <summary>
    /// Finds a device's open view: the view model of the governed window showing the device, or
    /// the device itself when none shows it; showing the device's view brings that window
    /// forward.
    /// </summary>
    public class DeviceWindowHelper : IDeviceWindowHelper
    {
        private readonly IWindowGovernor _governor;

        public DeviceWindowHelper(IWindowGovernor governor)
        {
            _governor = governor;
        }

        public object GetDevice(IVenueDevice device)
        {
            return OpenView(device) ?? device;
        }

        public void ShowDeviceView(IVenueDevice device)
        {
            object view = OpenView(device);
            if (view != null)
                _governor.Show(view);
        }

        private object OpenView(IVenueDevice device)
        {
            IGovernedPane pane = _governor.FindAll(vm => (vm as IDeviceViewModel)?.Model == device).FirstOrDefault();
            return pane?.ViewModel;
        }
    }
}
