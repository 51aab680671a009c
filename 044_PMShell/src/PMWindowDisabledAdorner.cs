using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace PMShell
{
    /// <summary>
    /// PMWindowDisabledAdorner class. This adorner can be used on any window to show the user that it is disabled.
    /// </summary>
    public class PMWindowDisabledAdorner : Adorner
    {
        /// <summary>
        /// Both brushes are frozen, which makes them immutable and lets WPF share them without
        /// change tracking.
        /// </summary>
        private Brush _transparentBrush;
        private Brush _darkBrush;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="adornedElement"></param>
        /// <param name="layer"></param>
        public PMWindowDisabledAdorner(UIElement adornedElement, AdornerLayer layer) 
            : base(adornedElement)
        {
            // Create an adorner
            _transparentBrush = new SolidColorBrush(Colors.Transparent);
            _transparentBrush.Freeze();

            // Alpha 100 of 255 gives black at about 39% opacity, darkening the window without
            // hiding it.
            _darkBrush = new SolidColorBrush(Color.FromArgb(100, 0, 0, 0));
            _darkBrush.Freeze();

            // The adorner adds itself to the given layer, so callers must not add it again.
            layer.Add(this);
        }

        /// <summary>
        /// OnMouseDown - prevents uses from being able to select windows when we are blocking.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseDown(System.Windows.Input.MouseButtonEventArgs e)
        {  
            // Marking the event handled stops clicks reaching the window underneath. This only
            // fires while the adorner is hit-test visible.
            e.Handled = true;
        }

        protected override void OnRender(System.Windows.Media.DrawingContext drawingContext)
        {
            Brush theBrush;

            // Hit-test visibility doubles as the disabled flag. When disabled the overlay is dark;
            // when enabled it is transparent and lets input pass through.
            if(base.IsHitTestVisible)
                theBrush = _darkBrush;
            else
                theBrush = _transparentBrush;

            // Draw the rectangle of alpha'ized thingo
            drawingContext.DrawRectangle(theBrush, null, new Rect(0, 0, AdornedElement.RenderSize.Width, AdornedElement.RenderSize.Height));
        } 

        /// <summary>
        /// EnableWindow - stop rendering and make the adorner non-hit test visible.
        /// </summary>
        public void EnableWindow()
        {
            // The visual must be invalidated because OnRender picks the brush from this flag.
            base.IsHitTestVisible = false;
            InvalidateVisual();
        }

        /// <summary>
        /// DisableWindow - start rendering and make the adorner hit-testable.
        /// </summary>
        public void DisableWindow()
        {
            base.IsHitTestVisible = true;
            InvalidateVisual();
        }

    }

}
