namespace AccessControl
{
    /// <summary>The access control roles a user may hold on a device.</summary>
    public class Role
    {
        /// <summary>NoRole: the user is none of the device's users (1 to 4 are its users A to D).</summary>
        public enum AccessControlRole : byte
        {
            NoRole = 0,
        }
    }
}
