using System.Windows.Controls;
using System.Windows.Data;

namespace Components.Views
{
	/// <summary>The text of its QTextViewModel (DataContext) in the view model's font and colours.</summary>
	public class PMQLabel : Label
	{
		public PMQLabel()
		{
			SetBinding(ContentProperty, new Binding("Text"));
			SetBinding(ForegroundProperty, new Binding("Foreground"));
			SetBinding(BackgroundProperty, new Binding("Background"));
			SetBinding(FontSizeProperty, new Binding("FontSize"));
			SetBinding(FontWeightProperty, new Binding("FontWeight"));
		}
	}
}
