using System.Windows.Forms;
using TELTANEX.VALRIBEX.Controls;

namespace CyriTix
{
    public partial class BraveRia
    {
        /// <summary>
        /// On a panel over several devices, every state-variable control (at any depth) alerts
        /// when the devices' values differ (ManualOverrideAlert).
        /// </summary>
        private static void SetupMVSPopup_Sub(Control cntrl)
        {
            TeltaNexSVControl svControl = cntrl as TeltaNexSVControl;
            if (svControl != null && svControl.StateVariableItems.Length != 0)
                svControl.ManualOverrideAlert = true;
            foreach (Control subCntrl in cntrl.Controls)
                SetupMVSPopup_Sub(subCntrl);
        }
    }
}
