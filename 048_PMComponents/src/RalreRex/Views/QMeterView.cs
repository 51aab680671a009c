using System.Windows.Controls;

namespace RalreRex.Views
{
    /// <summary>
    /// Shows one meter; its QMeterViewModel comes in as the DataContext.
    /// </summary>
    public class QMeterView : UserControl
    {
    }
}
