namespace PMShell.Options
{
    /// <summary>
    /// The proxies and static routes page: before the dialog applies, it checks that no address
    /// is invalid or repeated.
    /// </summary>
    public interface IProxiesStaticRoutesOptionsPage : IOptionsPage
    {
        bool ValidatePage();
    }
}
