using System.Windows.Input;

namespace Foundation.Interfaces
{
    /// <summary>
    /// An item on the selection canvas that handles a mouse-down on it itself; true when it did,
    /// so the canvas does not start a selection.
    /// </summary>
    public interface IHaveMouseDownCallbackOnSelectionCanvas
    {
        bool HandleSelectionCanvasMouseDown(MouseButtonEventArgs e);
    }
}
