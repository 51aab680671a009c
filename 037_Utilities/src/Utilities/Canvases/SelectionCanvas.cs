using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using Foundation.Interfaces;
using PMComponents;

namespace Utilities.Canvases
{
    /// <summary>
    /// The venue surface with selection: a left press on the empty canvas starts a rubber band
    /// (lasso) that selects the items it covers when the button is released. A press on an item
    /// whose view model asks for it (IHaveMouseDownCallbackOnSelectionCanvas) goes to that item
    /// first; when the item handles it, no lasso starts.
    /// </summary>
    public class SelectionCanvas : ZoomDragCanvas
    {
        private readonly Rectangle _lasso = new Rectangle
        {
            Stroke = Brushes.DodgerBlue,
            StrokeThickness = 1,
            Fill = new SolidColorBrush(Color.FromArgb(40, 30, 144, 255)),
            IsHitTestVisible = false
        };

        private Point _lassoStart;

        /// <summary>True while a rubber-band selection drag is under way.</summary>
        public bool IsLassoSelection { get; private set; }

        /// <summary>Selects or unselects the one item, as a click on it would.</summary>
        public void UpdateSelectionForItem(ISelectable item, bool isSelected)
        {
            if (item == null)
                return;
            if (isSelected)
                item.Select();
            else
                item.Unselect();
        }

        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseLeftButtonDown(e);
            for (DependencyObject d = e.OriginalSource as DependencyObject; d != null && d != this; d = VisualTreeHelper.GetParent(d))
            {
                var callback = (d as FrameworkElement)?.DataContext as IHaveMouseDownCallbackOnSelectionCanvas;
                if (callback != null && callback.HandleSelectionCanvasMouseDown(e))
                {
                    e.Handled = true;
                    return;
                }
            }
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            if (e.Handled || e.OriginalSource != this)
                return;
            _lassoStart = e.GetPosition(this);
            IsLassoSelection = true;
            SetLasso(_lassoStart);
            Children.Add(_lasso);
            CaptureMouse();
            e.Handled = true;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (IsLassoSelection)
                SetLasso(e.GetPosition(this));
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            if (!IsLassoSelection)
                return;
            Rect band = new Rect(_lassoStart, e.GetPosition(this));
            IsLassoSelection = false;
            Children.Remove(_lasso);
            ReleaseMouseCapture();

            // Items wholly inside the band are selected, the others unselected unless Ctrl or
            // Shift keeps the selection made before.
            bool keep = IsCtrlKeyDown || IsShiftKeyDown;
            foreach (FrameworkElement child in Children.OfType<FrameworkElement>().ToList())
            {
                ISelectable item = child.DataContext as ISelectable;
                if (item == null)
                    continue;
                Rect bounds = new Rect(GetLeft(child).OrZero(), GetTop(child).OrZero(), child.ActualWidth, child.ActualHeight);
                if (band.Contains(bounds))
                    UpdateSelectionForItem(item, true);
                else if (!keep)
                    UpdateSelectionForItem(item, false);
            }
            e.Handled = true;
        }

        private void SetLasso(Point to)
        {
            Rect r = new Rect(_lassoStart, to);
            SetLeft(_lasso, r.X);
            SetTop(_lasso, r.Y);
            _lasso.Width = r.Width;
            _lasso.Height = r.Height;
        }
    }

    internal static class CanvasCoordinate
    {
        /// <summary>An unset Canvas.Left/Top (NaN) counts as 0, where the canvas places the child.</summary>
        public static double OrZero(this double value) => double.IsNaN(value) ? 0 : value;
    }
}
