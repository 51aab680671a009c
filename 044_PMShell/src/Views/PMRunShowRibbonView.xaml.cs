using Infragistics.Windows.Ribbon;

namespace PMShell.Views
{
    /// <summary>
    /// The ribbon tab of PMRunShowRibbonViewModel, which RibbonComposer adds to the ribbon: one button per action, and the controls the code finds by name.
    /// </summary>
    public partial class PMRunShowRibbonView : RibbonTabItem
    {
        public PMRunShowRibbonView()
        {
            InitializeComponent();
        }
    }
}
