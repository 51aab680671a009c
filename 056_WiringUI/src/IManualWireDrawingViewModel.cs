/*
 * View model for manually drawn wires on a surface: holds the wire collection, finds segments and
 * view models at a point, and relays scale threshold changes.
 */
using System;
using System.Windows;
using Foundation.Interfaces;
using PMComponents;

namespace WiringUI
{
    public interface IManualWireDrawingViewModel : ISurfaceObject, ISelectable, IVisible, IMovable, IDisposable, Caliburn.Micro.INotifyPropertyChangedEx, ICanCutAndCopy, IHaveWireInfo
    {
        Caliburn.Micro.BindableCollection<IWireViewModel> Wires { get; }
        bool IsPointOnSegment(Point segmentStart, Point segmentEnd, Point candidate);
        System.Collections.Generic.List<object> GetAllViewModelsAtPoint(Point position);
        IWireSegmentViewModel FindWireSegmentAtPoint(Point position);
        event EventHandler<ScaleThresholdChangedEventArgs> ScaleThresholdChanged;
        /// <summary>
        /// Raises ScaleThresholdChanged with the given scale, since an event can only be invoked
        /// directly from inside the class that declares it.
        /// </summary>
        void FireScaleThresholdChangedEvent(double newThresholdScale);
    }
}
