/*
 * Creates window remotes through the composition root and registers each with the grim reaper,
 * whose callback later hands the remote back to the root for release.
 */
using System;
using Foundation;
using Foundation.Interfaces;

namespace PMShell
{
internal class PMCommonRemoteFactory : ICommonRemoteFactory
{
    private IGrimReaper _grimReaper;

    public PMCommonRemoteFactory(IGrimReaper grimReaper)
    {
        _grimReaper = grimReaper;
    }

    public IWindowRemote CreateRemote(Func<IWindowViewModel> viewModelFactory, WaysToDisappear preferredWayToClose)
    {
        // The view model factory delegate and preferred closing style are passed as named
        // arguments.
        var remote = PMCompositionRoot.Instance.Resolve(
            typeof(Utilities.CommonRemote),
            new Tuple<string, object>("viewModelFactory", viewModelFactory),
            new Tuple<string, object>("preferredWayToClose", preferredWayToClose)) as Foundation.Interfaces.IWindowRemote;
        _grimReaper.SubscribeForFuneralInvitation(remote, ReleaseDoomedRemote);
        return remote;
    }
    void ReleaseDoomedRemote(object doomedRemote)
    {
        // Only objects that are IWindowRemote are released; anything else is logged as a failure
        // and left alone.
        if (doomedRemote is IWindowRemote)
            PMCompositionRoot.Instance.Release(doomedRemote);
        else
            TelnetLog.Fail("Tried to release a thing not owned by this factory.");
    }
}
}
