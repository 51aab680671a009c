using System;
using Foundation.Interfaces;

namespace Venue.ModeTransition
{
    /// <summary>
    /// Utility class for <see cref="ModeTransitionManager"/>.
    /// <para>Once constructed, link <see cref="ModeHandler"/>s together in a chain where <see cref="AddAssociation"/>
    /// shows the connections.</para>
    /// <para>Call <see cref="Handle"/> to kick it off.</para>
    /// </summary>
    internal class ModeHandler
    {
        private readonly Foundation.Interfaces.IStateMachine _stateMachine;
        private readonly Foundation.Interfaces.IRibbonComposer _composer;
        private readonly Enum _mode;
        private readonly Func<bool> _condition;
        private readonly Action _action;
        private readonly Foundation.RibbonTabs? _tab;
        private ModeHandler _successor;
        private ModeHandler _predecessor;

        public ModeHandler(
            Foundation.Interfaces.IStateMachine stateMachine,
            Foundation.Interfaces.IRibbonComposer composer,
            Enum mode,
            Func<bool> condition,
            Action action,
            Foundation.RibbonTabs? tab)
        {
            _stateMachine = stateMachine;
            _composer = composer;
            _mode = mode;
            _condition = condition;
            _action = action;
            _tab = tab;
        }

        public void AddAssociation(ModeHandler predecessor, ModeHandler successor)
        {
            _predecessor = predecessor;
            _successor = successor;
        }

        public Enum Mode => _mode;

        /// <summary>
        /// This will execute whatever logic is passed into the constructor if the condition is met.
        /// </summary>
        /// <returns>true if this executed.</returns>
        public bool TryExecute()
        {
            // Unlike the chain walk, this runs only this handler and never moves to a neighbour.
            if (_condition())
            {
                Execute();
                return true;
            }

            // nothing to do
            return false;
        }

        /// <summary>
        /// Kicks off the chain.
        /// </summary>
        /// <param name="type">Handler will look for next handler of appropriate type and call their
        /// <see cref="HandleTransaction"/> method.</param>
        public void Handle(ModeTransitionType type)
        {
            // Previous walks toward predecessors and any other type walks toward successors, so
            // the same chain serves both directions.
            var next = GetNextHandler(type);

            // we use null as the proxy for the end of the chain
            if (next != null)
            { 
                // Only once the walk reaches a handler whose mode is currently active does it
                // switch to evaluating conditions; before that, handlers are skipped without
                // checking their condition.
                if (_stateMachine.IsInMode(_mode))
                {
                    // The active handler's own condition is never tested; evaluation starts with
                    // its neighbour.
                    next.HandleTransaction(type);
                }
                else
                {
                    next.Handle(type);
                }
            }
        }

        /// <summary>
        /// Stops at the first handler in the walk direction whose condition holds, so at most one
        /// handler executes per transition; if none holds, nothing runs.
        /// </summary>
        private void HandleTransaction(ModeTransitionType type)
        {
            if (_condition())
            {
                Execute();
                return;
            }
            
            var next = GetNextHandler(type);
            next?.HandleTransaction(type);
        }

        private void Execute()
        {
            // The tab is selected before the action runs, so the action sees the new tab already
            // selected.
            if (_tab != null)
            {
                _composer.SelectTab(_tab.Value);
            }

            // A null action is allowed and makes this handler only switch tabs.
            _action?.Invoke();
        }

        private ModeHandler GetNextHandler(ModeTransitionType type)
        {
            return type == ModeTransitionType.Previous
                ? _predecessor
                : _successor;
        }
    }
}
