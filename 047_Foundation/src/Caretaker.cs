using System;
using System.Collections.Generic;
using Foundation.Interfaces;

namespace Foundation
{
    /// <summary>
    /// Keeps the undo history of the venue and whether it changed since it was last saved.
    /// Commands added while IsAutoCompositing is on are kept as one step, which ends when it is
    /// switched off. CaretakerChanged tells when the changed state flips.
    /// </summary>
    public sealed class Caretaker : IHaveDefaultState
    {
        /// <summary>
        /// Several commands kept as one undo step; undone in reverse order.
        /// </summary>
        private class CompositeCommand : ICommand
        {
            public readonly List<ICommand> Children = new List<ICommand>();

            public bool Execute()
            {
                bool result = true;
                foreach (ICommand child in Children)
                {
                    result &= child.Execute();
                }
                return result;
            }

            public bool Unexecute()
            {
                bool result = true;
                for (int i = Children.Count - 1; i >= 0; i--)
                {
                    result &= Children[i].Unexecute();
                }
                return result;
            }
        }

        private readonly object _lock = new object();
        private readonly List<ICommand> _history = new List<ICommand>();
        private CompositeCommand _composite;
        private bool _isDirty;

        public static Caretaker Instance { get; } = new Caretaker();

        public event EventHandler<CaretakerChangedEventArgs> CaretakerChanged;

        public bool IsDirty
        {
            get { return _isDirty; }
        }

        public bool IsAutoCompositing
        {
            get { lock (_lock) { return _composite != null; } }
            set
            {
                lock (_lock)
                {
                    if (value && _composite == null)
                    {
                        _composite = new CompositeCommand();
                    }
                    else if (!value && _composite != null)
                    {
                        if (_composite.Children.Count > 0)
                        {
                            _history.Add(_composite);
                        }
                        _composite = null;
                    }
                }
            }
        }

        /// <summary>
        /// Records a command that has been or will be carried out by the caller.
        /// </summary>
        public void Add(ICommand command)
        {
            lock (_lock)
            {
                if (_composite != null)
                {
                    _composite.Children.Add(command);
                }
                else
                {
                    _history.Add(command);
                }
            }
            SetDirty(true);
        }

        /// <summary>
        /// Carries the command out and records it if it succeeded.
        /// </summary>
        public bool ExecuteAdd(ICommand command)
        {
            bool done = command.Execute();
            if (done)
            {
                Add(command);
            }
            return done;
        }

        /// <summary>
        /// Records the command first (in the current step when compositing), then carries it out,
        /// so commands it adds while running come after it.
        /// </summary>
        public bool MultiTierAddThenExecute(ICommand command)
        {
            Add(command);
            return command.Execute();
        }

        /// <summary>
        /// Drops the history; the venue counts as unchanged.
        /// </summary>
        public void Clear()
        {
            lock (_lock)
            {
                _history.Clear();
                if (_composite != null)
                {
                    _composite = new CompositeCommand();
                }
            }
            SetDirty(false);
        }

        /// <summary>
        /// The venue was saved: it counts as unchanged; the history stays.
        /// </summary>
        public void Save()
        {
            SetDirty(false);
        }

        public void SetIsDirtyManually(ManualSetDirtyReason reason = ManualSetDirtyReason.UserUpdate)
        {
            SetDirty(true);
        }

        public void RevertToDefault()
        {
            IsAutoCompositing = false;
            Clear();
        }

        private void SetDirty(bool isDirty)
        {
            if (_isDirty == isDirty)
            {
                return;
            }
            _isDirty = isDirty;
            CaretakerChanged?.Invoke(this, new CaretakerChangedEventArgs(isDirty));
        }
    }
}
