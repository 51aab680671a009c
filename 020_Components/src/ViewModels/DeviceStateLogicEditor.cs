using System.Drawing.Design;

namespace Components.ViewModels
{
    /// <summary>
    /// Property-grid editor of a logic light's DeviceStateLogic. It opens no dialog of its own: the
    /// devices are chosen in the light's device list (QLogicViewModel.Devices) and the conditions
    /// in its StateIndicationViewModel.
    /// </summary>
    public class DeviceStateLogicEditor : UITypeEditor
    {
    }
}
