using System.Windows;
using System.Windows.Media;

namespace PMShell
{
    /// <summary>
    /// The event-log button's state colour as an attached property, so the button's template can
    /// show it.
    /// </summary>
    public static class EventLogState
    {
        public static readonly DependencyProperty LogStateProperty = DependencyProperty.RegisterAttached(
            "LogState", typeof(SolidColorBrush), typeof(EventLogState), new PropertyMetadata(null));

        public static void SetLogState(DependencyObject element, SolidColorBrush value)
        {
            element.SetValue(LogStateProperty, value);
        }

        public static SolidColorBrush GetLogState(DependencyObject element)
        {
            return (SolidColorBrush)element.GetValue(LogStateProperty);
        }
    }
}
