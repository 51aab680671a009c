namespace PMShell
{
    /// <summary>
    /// What FileHelper.GrantFullAccess opens to every user.
    /// </summary>
    public enum FileOrDirectory
    {
        File,
        Directory
    }
}
