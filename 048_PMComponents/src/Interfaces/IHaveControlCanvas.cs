using System.Windows;

namespace PMComponents.Interfaces
{
    /// <summary>
    /// Creates a contract which requires the implementing implementation to refresh its view based on an update state
    /// </summary>
    interface IHaveControlCanvas
    {
        /// <summary>
        /// Called to indicate to the implementing implementation to refresh the containing views
        /// </summary>
        void RefreshView();
    }
}
