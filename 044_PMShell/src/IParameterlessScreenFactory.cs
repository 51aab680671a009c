using Foundation.Interfaces;

namespace PMShell
{
    /// <summary>
    /// Makes the shell's screens that take no arguments, each from the container.
    /// </summary>
    public interface IParameterlessScreenFactory
    {
        IPropertiesGrid CreatePropertiesGrid();

        INavigationElement CreateNavigationElement();

        ICompilerReport CreateCompilerReport();

        IExplorer CreateExplorer();

        IWindowViewModel CreateVenue();

        IAccessControlGridViewModel CreateAccessControlViewModel();
    }
}
