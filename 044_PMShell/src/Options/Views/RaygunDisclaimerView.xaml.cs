using System.Windows;
using System.Windows.Controls;

namespace PMShell.Options.Views
{
	/// <summary>
	/// Interaction logic for RaygunDisclaimerView.xaml
	/// </summary>
	public partial class RaygunDisclaimerView : Window
	{
		/// <summary>
		/// The disclaimer window shown for RaygunDisclaimerViewModel.
		/// </summary>
		public RaygunDisclaimerView()
		{
			InitializeComponent();
		}
	}
}
