using System;
using PMComponents.Interfaces;
using Storage.Interfaces;

namespace PMComponents
{
    /// <summary>
    /// What an imported system group gives its master template: the group's SGF identity, the
    /// template it was deployed with and the hash of the file item it came from.
    /// </summary>
    public class SGFSpeakerTemplateItems : ISGFIdentifier
    {
        public SGFSpeakerTemplateItems(Guid sgfIdentity, SGFCreationTemplate creationTemplate, string hashCode)
        {
            SGFIdentity = sgfIdentity;
            CreationTemplate = creationTemplate;
            HashCode = hashCode;
        }

        public Guid SGFIdentity { get; private set; }

        public SGFCreationTemplate CreationTemplate { get; private set; }

        public string HashCode { get; set; }
    }
}
