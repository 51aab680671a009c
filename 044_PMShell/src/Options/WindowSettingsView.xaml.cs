using System.Windows.Controls;

namespace PMShell.Options
{
	/// <summary>
	/// Interaction logic for WindowSettingsView.xaml
	/// </summary>
	public partial class WindowSettingsView : UserControl
	{
		/// <summary>
		/// The check boxes bind to window options on the data context.
		/// </summary>
		public WindowSettingsView()
		{
			InitializeComponent();
		}
	}
}
