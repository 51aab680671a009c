using Infragistics.Windows.Ribbon;

namespace PMShell.Views
{
    /// <summary>
    /// The ribbon tab of PMToolsRibbonViewModel, which RibbonComposer adds to the ribbon: one button per action, and the controls the code finds by name.
    /// </summary>
    public partial class PMToolsRibbonView : RibbonTabItem
    {
        public PMToolsRibbonView()
        {
            InitializeComponent();
        }
    }
}
