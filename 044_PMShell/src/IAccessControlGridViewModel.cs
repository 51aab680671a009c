namespace PMShell
{
    /// <summary>
    /// The access-control grid screen of the shell.
    /// </summary>
    public interface IAccessControlGridViewModel
    {
    }
}
