using Foundation;

namespace AccessControl
{
    /// <summary>
    /// One device function a user may be granted access to: its name and the node manager
    /// permission it stands for.
    /// </summary>
    public class AccessControlDeviceFunctionInfo
    {
        public AccessControlDeviceFunctionInfo(string name, eNmPermissions permission)
        {
            Name = name;
            Permission = permission;
        }

        public string Name { get; private set; }

        public eNmPermissions Permission { get; private set; }
    }
}
