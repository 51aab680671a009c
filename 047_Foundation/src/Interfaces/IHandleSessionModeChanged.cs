/*
 * Lets an implementer handle a whole list of mode-changed messages in one call.
 */
using System.Collections.Generic;

namespace Foundation.Interfaces
{
    public interface IHandleSessionModeChanged
    {
        void Handle(List<IModeChangedMessage> messages);
    }
}
