/*
 * Asks whether a speaker template can refresh, then refreshes it using update options, optionally
 * raising a notification.
 */
using PMComponents.SystemGroupFormat.SGFUpdate;

namespace PMComponents.SystemGroupFormat.Interfaces
{
    internal interface IHandleSGFRefresh
    {
        bool CanRefresh(SGFSpeakerTemplate template);
        void HandleRefresh(SGFSpeakerTemplate template, ISGFUpdateOptions options, bool raiseNotification);
    }
}
