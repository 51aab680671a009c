using TELTANEX.VALRIBEX.Storage;

namespace AccessControl
{
    /// <summary>The user of a session, as the devices know their users.</summary>
    public class AccessControlUser
    {
        public AccessControlUser(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        /// <summary>
        /// The user's role on the device at nodeAddress: 1 to 4 where the device's user A to D has
        /// this name, else NoRole (also for an unknown device).
        /// </summary>
        public byte GetRoleIndex(ushort nodeAddress)
        {
            Node node = NodeCollectionManager.Instance != null ? NodeCollectionManager.Instance.GetNodeByAddress(nodeAddress) : null;
            NodeManager nm = node != null ? node.NodeManager : null;
            if (nm != null && !string.IsNullOrEmpty(Name))
            {
                string[] users = { nm.UserNameA, nm.UserNameB, nm.UserNameC, nm.UserNameD };
                for (int i = 0; i < users.Length; i++)
                    if (users[i] == Name) return (byte)(i + 1);
            }
            return (byte)Role.AccessControlRole.NoRole;
        }
    }
}
