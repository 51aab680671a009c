using System.Windows;
using System.Windows.Controls;

namespace Controls
{
    /// <summary>
    /// A text block whose text the user may edit in place while IsInEditMode is set.
    /// </summary>
    public class EditableTextBlock : TextBlock
    {
        public static readonly DependencyProperty IsInEditModeProperty =
            DependencyProperty.Register("IsInEditMode", typeof(bool), typeof(EditableTextBlock), new FrameworkPropertyMetadata(false));

        public bool IsInEditMode
        {
            get { return (bool)GetValue(IsInEditModeProperty); }
            set { SetValue(IsInEditModeProperty, value); }
        }
    }
}
