/*
 * Resolves each parameterless screen view model from the composition root and registers it with
 * the grim reaper, so the root releases it when the reaper calls back.
 */
using Foundation;
using Foundation.Interfaces;
using PMComponents.ViewModels;

namespace PMShell
{
public class PMParameterlessScreenFactory : IParameterlessScreenFactory
{
    private IGrimReaper _grimReaper;

    public PMParameterlessScreenFactory(IGrimReaper grimReaper)
    {
        _grimReaper = grimReaper;
    }

    private T CreateViewModel<T>()
    {
        T vm = (T) PMCompositionRoot.Instance.Resolve(typeof(T), true);
        // The Grim Reaper will come calling if the presenter goes away and will help to
        // let the presenter know when it needs to exit.
        _grimReaper.SubscribeForFuneralInvitation(vm, ReleaseDoomedObject);
        return vm;
    }

    private void ReleaseDoomedObject(object doomedRemote)
    {
        // Releases whatever object the reaper hands back, without checking its type.
        PMCompositionRoot.Instance.Release(doomedRemote);
    }

    public IPropertiesGrid CreatePropertiesGrid()
    {
        return CreateViewModel<IPropertiesGrid>();
    }

    public INavigationElement CreateNavigationElement()
    {
        return CreateViewModel<INavigationElement>();
    }

    public ICompilerReport CreateCompilerReport()
    {
        return CreateViewModel<ICompilerReport>();
    }

    public IExplorer CreateExplorer()
    {
        return CreateViewModel<IExplorer>();
    }

    public IWindowViewModel CreateVenue()
    {
        // The venue is resolved as IPMVenueViewModel but exposed only through IWindowViewModel.
        return CreateViewModel<IPMVenueViewModel>();
    }

    public IAccessControlGridViewModel CreateAccessControlViewModel()
    {
        return CreateViewModel<IAccessControlGridViewModel>();
    }
}
}
