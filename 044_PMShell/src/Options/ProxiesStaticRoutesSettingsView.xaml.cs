using System.Windows.Controls;

namespace PMShell.Options
{
	/// <summary>
	/// Interaction logic for ProxiesStaticRoutesSettingsView.xaml
	/// </summary>
	public partial class ProxiesStaticRoutesSettingsView : UserControl
	{
		/// <summary>
		/// Layout and bindings come from the XAML half of this class.
		/// </summary>
		public ProxiesStaticRoutesSettingsView()
		{
			InitializeComponent();
		}
	}
}
