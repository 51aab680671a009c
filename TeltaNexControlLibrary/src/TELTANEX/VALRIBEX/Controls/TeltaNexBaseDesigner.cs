using System.Collections;
using System.Windows.Forms.Design;

namespace TELTANEX.VALRIBEX.Controls
{
    /// <summary>The Visual Studio designer of the TeltaNex controls: hides the properties the control lists as hidden.</summary>
    public class TeltaNexBaseDesigner : ControlDesigner
    {
        protected override void PostFilterProperties(IDictionary properties)
        {
            base.PostFilterProperties(properties);
            TeltaNexControl ctrl = Control as TeltaNexControl;
            if (ctrl != null)
                foreach (object name in ctrl.HiddenProperties)
                    properties.Remove(name);
        }
    }
}
