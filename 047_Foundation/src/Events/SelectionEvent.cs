namespace Foundation.Events
{
    /// <summary>
    /// Published when the selection changes; carries the selected items.
    /// </summary>
    public class SelectionEvent
    {
        public object[] SelectedItems { get; set; }
    }
}
