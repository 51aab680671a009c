using TELTANEX.VALRIBEX.Storage;

namespace AccessControl
{
    /// <summary>
    /// Where the shell finds access control: the venue's access control manager and, through it,
    /// the session now in force.
    /// </summary>
    public static class AccessControlProvider
    {
        public static AccessControlManager Manager
        {
            get { return AccessControlManager.Instance; }
        }
    }
}
