using System;
using System.Collections.Generic;
using Foundation.Interfaces;

namespace Foundation
{
    /// <summary>
    /// Tells whoever asked when an object is done with: Reap calls each invitation registered for
    /// the object once (in the order given) and forgets them.
    /// </summary>
    public class GrimReaper : IGrimReaper
    {
        private readonly Dictionary<object, List<Action<object>>> _invitations = new Dictionary<object, List<Action<object>>>();

        public static GrimReaper Instance { get; } = new GrimReaper();

        public void SubscribeForFuneralInvitation(object doomed, Action<object> invitation)
        {
            lock (_invitations)
            {
                List<Action<object>> list;
                if (!_invitations.TryGetValue(doomed, out list))
                    _invitations[doomed] = list = new List<Action<object>>();
                list.Add(invitation);
            }
        }

        /// <summary>The invitation is no longer wanted (its work was done another way).</summary>
        public void MarkAsAlreadyDone(object doomed, Action<object> invitation)
        {
            lock (_invitations)
            {
                List<Action<object>> list;
                if (_invitations.TryGetValue(doomed, out list) && list.Remove(invitation) && list.Count == 0)
                    _invitations.Remove(doomed);
            }
        }

        public void Reap(object doomed)
        {
            List<Action<object>> list;
            lock (_invitations)
            {
                if (doomed == null || !_invitations.TryGetValue(doomed, out list))
                    return;
                _invitations.Remove(doomed);
            }
            foreach (Action<object> invitation in list)
                invitation(doomed);
        }
    }
}
