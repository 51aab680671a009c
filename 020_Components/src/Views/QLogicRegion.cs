using System.Windows.Controls;
using System.Windows.Data;

namespace Components.Views
{
	/// <summary>A cell showing the state colour of its QLogicViewModel (DataContext).</summary>
	public class QLogicRegion : Border
	{
		public QLogicRegion()
		{
			SetBinding(BackgroundProperty, new Binding("Color"));
		}
	}
}
