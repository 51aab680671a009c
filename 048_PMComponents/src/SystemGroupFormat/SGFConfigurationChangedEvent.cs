/*
 * Collects the distinct identifiers of speaker templates affected by a configuration change,
 * either from one template directly or by tracing venue objects up to their parent templates.
 */
using System.Collections.Generic;
using System.Linq;
using Foundation.Interfaces;
using PMComponents.ViewModels;
using Storage.Interfaces;

namespace PMComponents.SystemGroupFormat
{
    public class SGFConfigurationChangedEvent
    {
        readonly List<ISGFIdentifier> _identities = new List<ISGFIdentifier>();

        public IEnumerable<ISGFIdentifier> Identities
        {
            get
            {
                return _identities;
            }
        }

        /// <summary>
        /// For each object, finds the template listing its key among its array children, then that
        /// template's parent by GUID. Null input gives an empty set, and a parent that is not an
        /// SGFSpeakerTemplate is skipped.
        /// </summary>
        public SGFConfigurationChangedEvent(params IVenueObject[] arrays)
        {
            if (arrays != null)
            {
                foreach (var venueObject in arrays)
                {
                    var key = venueObject.Key;
                    var arrayTemplate = GroupingToolboxViewModel.AllTemplates.FirstOrDefault(t => t.ArrayChildrenKeys.Contains(key));

                    if (arrayTemplate != null)
                    {
                        var template = GroupingToolboxViewModel.AllTemplates.FirstOrDefault(t => t.GuidId == arrayTemplate.ParentGuid);
                        Add(template as SGFSpeakerTemplate);
                    }
                }
            }
        }

        public SGFConfigurationChangedEvent(SGFSpeakerTemplate template)
        {
            Add(template);
        }

        /// <summary>
        /// Skips null templates and identifiers already present, so each identifier appears once.
        /// </summary>
        void Add(SGFSpeakerTemplate template)
        {
            if (template != null && !_identities.Contains(template.SGFIdentifier))
            {
                _identities.Add(template.SGFIdentifier);
            }
        }
    }
}
