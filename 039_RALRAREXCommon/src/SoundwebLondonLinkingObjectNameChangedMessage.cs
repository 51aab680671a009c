using Utilities;

namespace RALRAREX.Common
{
    /// <summary>Published when a linking object takes the new name of its link.</summary>
    public class SoundwebLondonLinkingObjectNameChangedMessage
    {
        public SoundwebLondonLinkingObjectNameChangedMessage(IQNetAddress address, string oldName, string newName)
        {
            Address = address;
            OldName = oldName;
            NewName = newName;
        }

        public IQNetAddress Address { get; private set; }

        public string OldName { get; private set; }

        public string NewName { get; private set; }
    }
}
