using Infragistics.Windows.Ribbon;

namespace Measurement
{
    /// <summary>
    /// The ribbon tab of MesaurementRibbonViewModel, which RibbonComposer adds to the ribbon: one button per action, and the connection status button the code finds by name.
    /// </summary>
    public partial class MesaurementRibbonView : RibbonTabItem
    {
        public MesaurementRibbonView()
        {
            InitializeComponent();
        }
    }
}
