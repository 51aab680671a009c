using Foundation.Interfaces;
using PMComponents.Views;
using System.Windows;

namespace PMComponents.Interfaces
{
    /// <summary>
    /// Creates a cotract for a type of View Model declaring zoom, rotate, and persistence operations.
    /// </summary>
    public interface IViewModel : IAlignable<Point>
                                , ILocation<Point>
                                , System.IDisposable
                                , ILinqXml
                                , IStreamXml
    {
        /// <summary>
        /// Model and View are settable, so a view model can be rebound to another model or view
        /// after it is created.
        /// </summary>
        string Name { get; set; }
        IVenueItem Model { get; set; }
        VenueElement View { get; set; }

        /// <summary>
        /// Rectangle gives the bounds of the element.
        /// </summary>
        Rect Rectangle { get; }
        /// <summary>
        /// Removes any child view models.
        /// </summary>
        void RemoveViewModels();

        bool IsSelected { get; set; }
        /// <summary>
        /// Select and Unselect exist next to the settable IsSelected flag.
        /// </summary>
        void Select();
        void Unselect();
        /// <summary>
        /// Check IsDisposed before using an instance that may already have been disposed.
        /// </summary>
        bool IsDisposed { get; }
        bool CanMove { get; set; }
    }
}
