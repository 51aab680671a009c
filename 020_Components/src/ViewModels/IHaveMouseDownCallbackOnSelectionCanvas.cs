using System.Windows.Input;

namespace Components.ViewModels
{
    /// <summary>
    /// An item on the selection canvas that handles a mouse press itself; true when it took the
    /// press.
    /// </summary>
    public interface IHaveMouseDownCallbackOnSelectionCanvas
    {
        bool HandleSelectionCanvasMouseDown(MouseButtonEventArgs e);
    }
}
