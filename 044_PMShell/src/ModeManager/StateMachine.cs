using System;
using System.Collections.Generic;
using System.Linq;
using Foundation.Interfaces;

namespace MVVMFramework
{
    /// <summary>
    /// The application's modes: trees of enum values (one tree per concern, e.g. online control or
    /// the measurement connection), each with one active path from its root down; the values of
    /// one enum are siblings under the mode it was appended to. Changing to a
    /// mode makes the path to it active in its tree; the modes that leave the path and the modes
    /// that join it are told, in order leaving, entering, left, entered, through
    /// IHandleModeChanged of the subscribers of each of those modes (IHandleModeChanged of
    /// IModeChangedMessage gets all four).
    /// </summary>
    public class StateMachine : IStateMachine, IHaveDefaultState
    {
        private readonly Dictionary<Enum, Enum> _parents = new Dictionary<Enum, Enum>();
        private readonly Dictionary<Enum, Enum> _activeByRoot = new Dictionary<Enum, Enum>();
        private readonly Dictionary<Enum, List<object>> _subscribers = new Dictionary<Enum, List<object>>();

        public void StartNewTree(Enum root)
        {
            _parents[root] = null;
            _activeByRoot[root] = root;
        }

        // Every value of the mode's enum joins the tree as a child of the parent, so a later
        // append may hang under any of them.
        public void AppendToTree(Enum mode, Enum parent)
        {
            if (!_parents.ContainsKey(parent))
                throw new ArgumentException("Mode " + parent + " is in no tree.", "parent");
            foreach (Enum m in Enum.GetValues(mode.GetType()))
                _parents[m] = parent;
        }

        public bool IsInMode(Enum mode)
        {
            return _parents.ContainsKey(mode) && PathTo(_activeByRoot[RootOf(mode)]).Contains(mode);
        }

        public void ChangeMode(Enum mode)
        {
            if (!_parents.ContainsKey(mode))
                throw new ArgumentException("Mode " + mode + " is in no tree.", "mode");

            Enum root = RootOf(mode);
            List<Enum> oldPath = PathTo(_activeByRoot[root]);
            List<Enum> newPath = PathTo(mode);
            List<Enum> leaving = oldPath.Except(newPath).Reverse().ToList();
            List<Enum> entering = newPath.Except(oldPath).ToList();
            if (leaving.Count == 0 && entering.Count == 0)
                return;

            List<object> leavingList = leaving.Cast<object>().ToList();
            List<object> enteringList = entering.Cast<object>().ToList();
            foreach (Enum m in leaving)
                Tell<IModeLeavingMessage>(m, new ModeLeavingMessage(m, enteringList));
            foreach (Enum m in entering)
                Tell<IModeEnteringMessage>(m, new ModeEnteringMessage(m, leavingList));

            _activeByRoot[root] = mode;

            foreach (Enum m in leaving)
                Tell<IModeLeftMessage>(m, new ModeLeftMessage(m, enteringList));
            foreach (Enum m in entering)
                Tell<IModeEnteredMessage>(m, new ModeEnteredMessage(m, leavingList));
        }

        public void Subscribe(object subscriber, Enum mode)
        {
            List<object> list;
            if (!_subscribers.TryGetValue(mode, out list))
                _subscribers[mode] = list = new List<object>();
            if (!list.Contains(subscriber))
                list.Add(subscriber);
        }

        public void Unsubscribe(object subscriber, Enum mode)
        {
            List<object> list;
            if (_subscribers.TryGetValue(mode, out list))
                list.Remove(subscriber);
        }

        // The file is closed: each tree goes back to its root, its subscribers told as on any
        // change (so the panels shown are hidden); the trees and subscribers stay.
        public void RevertToDefault()
        {
            foreach (Enum root in _activeByRoot.Keys.ToList())
                ChangeMode(root);
        }

        private Enum RootOf(Enum mode)
        {
            while (_parents[mode] != null)
                mode = _parents[mode];
            return mode;
        }

        // Root first.
        private List<Enum> PathTo(Enum mode)
        {
            var path = new List<Enum>();
            for (Enum m = mode; m != null; m = _parents[m])
                path.Insert(0, m);
            return path;
        }

        private void Tell<T>(Enum mode, T message) where T : IModeChangedMessage
        {
            List<object> list;
            if (!_subscribers.TryGetValue(mode, out list))
                return;
            // A handler may subscribe or unsubscribe while being told.
            foreach (object subscriber in list.ToList())
            {
                (subscriber as IHandleModeChanged<T>)?.Handle(message);
                (subscriber as IHandleModeChanged<IModeChangedMessage>)?.Handle(message);
            }
        }

        private class ModeLeavingMessage : IModeLeavingMessage
        {
            public ModeLeavingMessage(object mode, List<object> entering) { CallingMode = mode; ModesEntering = entering; }
            public object CallingMode { get; private set; }
            public List<object> ModesEntering { get; private set; }
        }

        private class ModeEnteringMessage : IModeEnteringMessage
        {
            public ModeEnteringMessage(object mode, List<object> leaving) { CallingMode = mode; ModesLeaving = leaving; }
            public object CallingMode { get; private set; }
            public List<object> ModesLeaving { get; private set; }
        }

        private class ModeLeftMessage : IModeLeftMessage
        {
            public ModeLeftMessage(object mode, List<object> entered) { CallingMode = mode; ModesEntered = entered; }
            public object CallingMode { get; private set; }
            public List<object> ModesEntered { get; private set; }
        }

        private class ModeEnteredMessage : IModeEnteredMessage
        {
            public ModeEnteredMessage(object mode, List<object> left) { CallingMode = mode; ModesLeft = left; }
            public object CallingMode { get; private set; }
            public List<object> ModesLeft { get; private set; }
        }
    }
}
