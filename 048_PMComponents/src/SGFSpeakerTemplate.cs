using System;
using PMComponents.Interfaces;
using Storage.Interfaces;

namespace PMComponents
{
    /// <summary>
    /// A master grouping template made from an imported system group; it keeps the group's SGF
    /// identity, creation template and file hash so a later import can refresh it.
    /// </summary>
    public class SGFSpeakerTemplate : SpeakerTemplate, ISGFSpeakerTemplate
    {
        readonly SGFSpeakerTemplateItems _items;

        public SGFSpeakerTemplate(string name, Guid parent, SGFSpeakerTemplateItems items, string color = null)
            : base(name, parent, color)
        {
            _items = items;
        }

        public ISGFIdentifier SGFIdentifier
        {
            get { return _items; }
        }

        public SGFCreationTemplate CreationTemplate
        {
            get { return _items.CreationTemplate; }
        }

        public string HashCode
        {
            get { return _items.HashCode; }
        }

        public void SetHash(string hashCode)
        {
            _items.HashCode = hashCode;
        }
    }
}
