using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Caliburn.Micro;
using Foundation.Events;
using Foundation.Interfaces;
using Utilities;
using Utilities.Canvases;

namespace Foundation
{
    /// <summary>
    /// A zoomable, scrollable surface of venue objects (Items) shown on a ZoomDragCanvas: adding
    /// and placing them, finding them by key, selection, deleting the selection, zoom to fit and
    /// paste. Subclasses decide which models they accept and how view models are made from
    /// models (MakeViewModel, CreateSurfaceObject).
    /// </summary>
    /// <remarks>In 037 rather than 047 because it shows a ZoomDragCanvas; in namespace Foundation,
    /// which every file of PMVenueViewModel and 044's reader imports.</remarks>
    public abstract class Surface<T> : Screen, ISurface, IDisposable, IHandle<SelectionEvent>, IHandle<ModelSupportMessage>,
        IHandleModeChanged<IModeChangedMessage>
        where T : class, IVenueObject
    {
        protected readonly IWindowGovernor _windowGovernor;
        protected readonly ISurfaceFactory _surfaceFactory;
        protected readonly IEventAggregator _events;
        protected readonly IClipboardWrapper _clipboard;
        protected readonly IGridInfo _grid;
        protected readonly IStateMachine _stateMachine;
        protected readonly IPreferences _prefs;
        protected readonly IViewModelUndoStore _undoStore;
        protected readonly IRoomCombineNavigationViewModel _roomCombineNavigationViewModel;
        protected readonly BindableCollection<T> _items = new BindableCollection<T>();

        /// <summary>The canvas of the view, found once the view has loaded.</summary>
        protected ZoomDragCanvas _canvas;

        protected double _defaultMinimumZoom = 0.1;
        protected double _minimumZoom = 0.1;
        protected double _maximumZoom = 1;
        protected double _overrideZoom = 0.1;

        /// <summary>The keys held when the drag entered the surface.</summary>
        protected DragDropKeyStates _dragMousekeyState;

        /// <summary>Where the last drop landed, in surface coordinates.</summary>
        protected Point _droppedPoint;

        private double _scale = 1;
        private Vector _offsetFromOrigin;
        private double _canvasWidth;
        private double _canvasHeight;
        private double _scrollX;
        private double _scrollY;

        protected Surface(IWindowGovernor windowGovernor, ISurfaceFactory surfaceFactory, IEventAggregator events,
            IClipboardWrapper clipboard, IGridInfo grid, IStateMachine stateMachine, IPreferences prefs,
            IViewModelUndoStore undoStore, IRoomCombineNavigationViewModel roomCombineNavigationViewModel)
        {
            _windowGovernor = windowGovernor;
            _surfaceFactory = surfaceFactory;
            _events = events;
            _clipboard = clipboard;
            _grid = grid;
            _stateMachine = stateMachine;
            _prefs = prefs;
            _undoStore = undoStore;
            _roomCombineNavigationViewModel = roomCombineNavigationViewModel;
            if (_events != null)
            {
                _events.Subscribe(this);
            }
        }

        public BindableCollection<T> Items
        {
            get { return _items; }
        }

        public IEnumerable<IVenueObject> SurfaceObjects
        {
            get { return _items; }
        }

        public double Scale
        {
            get { return _scale; }
            set
            {
                _scale = value;
                if (_canvas != null)
                {
                    _canvas.Scale = value;
                }
                NotifyOfPropertyChange(() => Scale);
            }
        }

        /// <summary>Where the canvas's origin lies in surface coordinates.</summary>
        public Vector OffsetFromOrigin
        {
            get { return _offsetFromOrigin; }
            protected set
            {
                _offsetFromOrigin = value;
                NotifyOfPropertyChange(() => OffsetFromOrigin);
            }
        }

        public double CanvasWidth
        {
            get { return _canvasWidth; }
            set
            {
                _canvasWidth = value;
                NotifyOfPropertyChange(() => CanvasWidth);
            }
        }

        public double CanvasHeight
        {
            get { return _canvasHeight; }
            set
            {
                _canvasHeight = value;
                NotifyOfPropertyChange(() => CanvasHeight);
            }
        }

        public double ScrollX
        {
            get { return _scrollX; }
            set
            {
                _scrollX = value;
                NotifyOfPropertyChange(() => ScrollX);
            }
        }

        public double ScrollY
        {
            get { return _scrollY; }
            set
            {
                _scrollY = value;
                NotifyOfPropertyChange(() => ScrollY);
            }
        }

        /// <summary>The visible part of the surface in surface coordinates.</summary>
        public Rect ViewPort
        {
            get
            {
                if (_canvas != null)
                {
                    return _canvas.GetCurrentViewPort();
                }
                return new Rect(new Point(ScrollX, ScrollY) + OffsetFromOrigin, new Size(CanvasWidth / Scale, CanvasHeight / Scale));
            }
        }

        /// <summary>The box around everything on the surface.</summary>
        public Rect Bounds
        {
            get { return GetContentBoundingBox(); }
        }

        /// <summary>The size of one grid cell items snap to.</summary>
        public virtual double GridRectSize
        {
            get { return 10; }
        }

        private readonly BindableCollection<object> _contextMenuItems = new BindableCollection<object>();

        /// <summary>The entries of the surface's context menu (subclasses add theirs).</summary>
        public virtual BindableCollection<object> ContextMenuItems
        {
            get { return _contextMenuItems; }
        }

        /// <summary>The model types the surface makes view models for when they are pasted or dropped.</summary>
        protected virtual IList<Type> AcceptedModelTypes
        {
            get { return new List<Type>(); }
        }

        /// <summary>The layer new items are put on (none here).</summary>
        protected virtual IVenueElementKey LayerKey
        {
            get { return null; }
        }

        /// <summary>True when something is selected.</summary>
        public virtual bool CanDelete
        {
            get { return _items.Any(i => i.IsSelected); }
        }

        #region Adding and removing

        public void Add(T item)
        {
            if (item != null && !_items.Contains(item))
            {
                _items.Add(item);
            }
        }

        /// <summary>Adds each item where it stands.</summary>
        public void Add(IEnumerable<T> items)
        {
            foreach (T item in items.ToList())
                Add(item);
        }

        /// <summary>Adds the item at the given place.</summary>
        public void Add(T item, Point location)
        {
            PlaceAt(item, location);
            Add(item);
        }

        /// <summary>
        /// Adds the items around the drop point: Circular puts them on a circle around it, one
        /// spacing apart, kept inside rect when it is not empty.
        /// </summary>
        public void Add(IEnumerable<T> items, Point dropPoint, PlacementStrategy strategy, Vector spacingSize, Rect rect)
        {
            List<T> list = items.ToList();
            double spacing = Math.Max(spacingSize.X, spacingSize.Y);
            double radius = list.Count > 1 ? spacing * list.Count / (2 * Math.PI) : 0;
            for (int i = 0; i < list.Count; i++)
            {
                double angle = 2 * Math.PI * i / list.Count;
                Point place = new Point(dropPoint.X + radius * Math.Cos(angle), dropPoint.Y + radius * Math.Sin(angle));
                if (!rect.IsEmpty)
                {
                    place.X = Math.Max(rect.Left, Math.Min(rect.Right - spacingSize.X, place.X));
                    place.Y = Math.Max(rect.Top, Math.Min(rect.Bottom - spacingSize.Y, place.Y));
                }
                Add(list[i], place);
            }
        }

        private static void PlaceAt(T item, Point location)
        {
            if (item.Model != null)
            {
                item.Model.LocationHint = location;
            }
            IMovable movable = item as IMovable;
            if (movable != null)
            {
                movable.Location = location;
            }
        }

        public void Remove(T item)
        {
            if (item != null && _items.Remove(item))
            {
                item.IsSelected = false;
            }
        }

        public virtual void RemoveElements(List<IVenueObject> elements)
        {
            foreach (T item in elements.OfType<T>().ToList())
            {
                Remove(item);
            }
        }

        public void RemoveAllElements()
        {
            RemoveElements(_items.Cast<IVenueObject>().ToList());
        }

        /// <summary>Removes the selected items.</summary>
        public virtual void Delete()
        {
            RemoveElements(_items.Where(i => i.IsSelected).Cast<IVenueObject>().ToList());
        }

        #endregion

        #region Finding and selection

        public virtual IVenueObject Find(IVenueElementKey key)
        {
            return key == null ? null : _items.FirstOrDefault(i => key.Equals(i.Key));
        }

        public virtual ISurfaceObject Find<TK>(TK key)
        {
            return Find(key as IVenueElementKey);
        }

        public virtual void UnselectAll()
        {
            foreach (T item in _items)
            {
                item.IsSelected = false;
            }
        }

        public void UnselectOnly(IVenueObject item)
        {
            if (item != null)
            {
                item.IsSelected = false;
            }
        }

        /// <summary>The selected items, a selected collection standing for the items in it.</summary>
        public IEnumerable<IVenueObject> GetSelectedLeafItems()
        {
            foreach (T item in _items.Where(i => i.IsSelected))
            {
                ICollectionViewModel collection = item as ICollectionViewModel;
                if (collection != null && collection.Items != null && collection.Items.Any())
                {
                    foreach (IVenueObject child in collection.Items)
                    {
                        yield return child;
                    }
                }
                else
                {
                    yield return item;
                }
            }
        }

        #endregion

        #region Zoom

        protected virtual IEnumerable<IVenueObject> GetActiveLayerItems()
        {
            return _items;
        }

        public IEnumerable<IVenueObject> GetItemsToFit()
        {
            return GetActiveLayerItems();
        }

        /// <summary>The box around the items to fit; empty when there are none.</summary>
        protected virtual Rect GetContentBoundingBox()
        {
            Rect box = Rect.Empty;
            foreach (IVenueObject item in GetItemsToFit())
            {
                box.Union(BoundsOf(item));
            }
            return box;
        }

        private static Rect BoundsOf(IVenueObject item)
        {
            ICollectionViewModel collection = item as ICollectionViewModel;
            if (collection != null)
            {
                return collection.RectangleBounds;
            }
            IDeviceViewModel device = item as IDeviceViewModel;
            return device != null ? device.RectangleBounds : new Rect(item.Location, new Size());
        }

        /// <summary>
        /// Scales the surface so the items fill the canvas (within the zoom range) and moves the
        /// canvas origin to their top left corner.
        /// </summary>
        public virtual void ZoomToFit()
        {
            Rect box = GetContentBoundingBox();
            if (box.IsEmpty)
            {
                ResetOffsetAndOverrideZoom();
                return;
            }

            double scale = _maximumZoom;
            if (box.Width > 0 && CanvasWidth > 0)
            {
                scale = Math.Min(scale, CanvasWidth / box.Width);
            }
            if (box.Height > 0 && CanvasHeight > 0)
            {
                scale = Math.Min(scale, CanvasHeight / box.Height);
            }
            Scale = Math.Max(_minimumZoom, scale);
            OffsetFromOrigin = new Vector(box.Left, box.Top);
        }

        public void ResetOffsetAndOverrideZoom()
        {
            OffsetFromOrigin = new Vector();
            _overrideZoom = _minimumZoom;
        }

        #endregion

        #region Paste

        protected virtual ISerializable GetModel(IVenueObject viewModel)
        {
            return viewModel.Model as ISerializable;
        }

        /// <summary>A view model for a pasted model of an accepted type (null for any other).</summary>
        protected virtual IVenueObject MakeViewModel(ISerializable m)
        {
            if (m == null || !AcceptedModelTypes.Any(t => t.IsInstanceOfType(m)))
            {
                return null;
            }
            CreateSurfaceObject(m);
            return _items.LastOrDefault();
        }

        /// <summary>Makes and adds the view model of a model that came to the surface.</summary>
        protected virtual void CreateSurfaceObject(object t)
        {
        }

        /// <summary>
        /// Adds the pasted view models and the view models made for the models that came without
        /// one; returns everything added.
        /// </summary>
        protected virtual HashSet<IVenueObject> PasteViewModels(HashSet<IVenueObject> viewModels, ICollection<ISerializable> modelsWithoutViewModels)
        {
            var pasted = new HashSet<IVenueObject>();
            foreach (T vm in viewModels.OfType<T>())
            {
                Add(vm);
                pasted.Add(vm);
            }
            foreach (ISerializable model in modelsWithoutViewModels)
            {
                IVenueObject vm = MakeViewModel(model);
                if (vm != null)
                {
                    Add(vm as T);
                    pasted.Add(vm);
                }
            }
            return pasted;
        }

        #endregion

        #region Messages, drag and drop, view

        public virtual void Handle(SelectionEvent message)
        {
            NotifyOfPropertyChange(() => CanDelete);
        }

        /// <summary>Adds a view model for an added model and removes the one of a removed model.</summary>
        public virtual void Handle(ModelSupportMessage message)
        {
            if (message.Action == SurfaceAction.Add)
            {
                CreateSurfaceObject(message.Model);
            }
            else if (message.Action == SurfaceAction.Remove && message.Model != null)
            {
                Remove(Find(message.Model.Key) as T);
            }
        }

        public virtual void Handle(IModeChangedMessage message)
        {
            NotifyOfPropertyChange(() => CanDelete);
        }

        public virtual void HandleDragEnter(DragEventArgs e)
        {
        }

        public virtual void HandleDragOver(DragEventArgs e)
        {
        }

        public virtual void HandleDrop(DragEventArgs e)
        {
        }

        public virtual void OnContextMenuOpened(ContextMenuEventArgs e)
        {
            NotifyOfPropertyChange(() => ContextMenuItems);
        }

        /// <summary>Finds the view's canvas and shows the surface at its scale.</summary>
        protected override void OnViewLoaded(object view)
        {
            base.OnViewLoaded(view);
            _canvas = view as ZoomDragCanvas ?? FindCanvas(view as DependencyObject);
            if (_canvas != null)
            {
                _canvas.Scale = _scale;
            }
        }

        private static ZoomDragCanvas FindCanvas(DependencyObject parent)
        {
            if (parent == null)
            {
                return null;
            }
            foreach (object child in LogicalTreeHelper.GetChildren(parent))
            {
                ZoomDragCanvas found = child as ZoomDragCanvas ?? FindCanvas(child as DependencyObject);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>Called once a venue file has been read: the surface shows all of it.</summary>
        public virtual void FileLoaded()
        {
            ZoomToFit();
        }

        /// <summary>Empties the surface and shows it from its origin.</summary>
        public virtual void RevertToDefault()
        {
            RemoveAllElements();
            ResetOffsetAndOverrideZoom();
        }

        /// <summary>Stops listening to messages and empties the surface.</summary>
        public virtual void Dispose()
        {
            if (_events != null)
            {
                _events.Unsubscribe(this);
            }
            RemoveAllElements();
        }

        void ISurface.NotifyOfPropertyChange(string propertyName)
        {
            NotifyOfPropertyChange(propertyName);
        }

        #endregion
    }
}
