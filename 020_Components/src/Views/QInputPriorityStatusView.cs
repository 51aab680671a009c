using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Components.Converters;

namespace Components.Views
{
	/// <summary>
	/// The input source an amplifier channel plays (QInputPriorityStatusViewModel as DataContext):
	/// its text on its colour.
	/// </summary>
	public class QInputPriorityStatusView : Border
	{
		public QInputPriorityStatusView()
		{
			SetBinding(BackgroundProperty, new Binding("DisplayColor") { Converter = new ColorToBrushConverter() });
			var text = new TextBlock { HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center };
			text.SetBinding(TextBlock.TextProperty, new Binding("DisplayText"));
			Child = new Viewbox { Child = text };
		}
	}
}
