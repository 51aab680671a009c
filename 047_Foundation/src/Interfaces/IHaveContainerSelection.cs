namespace Foundation.Interfaces
{
    /// <summary>
    /// Lets a container's attribute report and change its parent's selection.
    /// </summary>
    public interface IHaveContainerSelection
    {
        /// <summary>
        /// Represents whether or not the attributes parent is selected
        /// </summary>
        bool IsSelected { get; set; }
    }
}
