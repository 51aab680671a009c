using System;
using System.Windows.Input;
using Foundation.Interfaces;

namespace Controls.ViewModels
{
    /// <summary>
    /// The resize handles of one object on a surface, found by its key; they are hidden while the
    /// object is locked. Holding Shift keeps the object's proportions.
    /// </summary>
    public class LockableResizeDecoratorViewModel<K> where K : IEquatable<K>
    {
        protected readonly IResizableObject _viewModel;
        protected readonly IGridInfo _grid;
        protected readonly ISurface _surface;
        protected readonly K _key;
        protected readonly IViewModelUndoStore _undoStore;

        public LockableResizeDecoratorViewModel(IResizableObject viewModel, IGridInfo grid, ISurface surface, K key, IViewModelUndoStore undoStore)
        {
            _viewModel = viewModel;
            _grid = grid;
            _surface = surface;
            _key = key;
            _undoStore = undoStore;
        }

        public K Key
        {
            get { return _key; }
        }

        public bool IsShiftKeyPressed
        {
            get { return (Keyboard.Modifiers & ModifierKeys.Shift) != 0; }
        }

        public virtual bool MaintainAspectRatio
        {
            get { return IsShiftKeyPressed; }
        }

        public virtual bool IsVisible
        {
            get { return !_viewModel.IsLocked; }
        }
    }
}
