using System.Windows.Controls;
using System.Windows.Data;
using Components.Converters;

namespace Components.Views
{
	/// <summary>
	/// A cell filled with the colour of its discrete view model's selected item (DataContext, e.g.
	/// a QListViewModel whose items carry a colour as their display).
	/// </summary>
	public class PMQRegion : Border
	{
		public PMQRegion()
		{
			SetBinding(BackgroundProperty, new Binding("SelectedItem.Display") { Converter = new ColorToBrushConverter() });
		}
	}
}
