using Foundation.Interfaces.ControlsLib;
using Utilities.Components.ControlsLib;
using Utilities;
using Utilities.Components;
using Foundation.Interfaces;
using Foundation;
using Foundation.ContolLib.Interface;
using Foundation.Interfaces.VELROVEL;
using VELROVEL.Utils;
using Storage;
using VELROVEL.Forms;

namespace CYNERIO.Utilities
{
    /// <summary>
    /// Has no members yet. The constructor does nothing, and no field or method uses the imported
    /// namespaces.
    /// </summary>
    class HubSlot
    {
        public HubSlot()
        {
            
        }
    }
}
