using Infragistics.Windows.Ribbon;

namespace PMShell.Views
{
    /// <summary>
    /// The ribbon tab of PMDebugRibbonViewModel, which RibbonComposer adds to the ribbon: one button per action.
    /// </summary>
    public partial class PMDebugRibbonView : RibbonTabItem
    {
        public PMDebugRibbonView()
        {
            InitializeComponent();
        }
    }
}
