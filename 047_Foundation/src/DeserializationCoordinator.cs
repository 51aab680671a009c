/*
 * Tells a deserialization pass whether the data it reads is a template; the flag is set once, when
 * the object is made.
 */
using Foundation.Interfaces;

namespace Foundation
{
    public class DeserializationCoordinator : IDeserializationCoordinator
    {
        public DeserializationCoordinator(bool isTemplate)
        {
            IsTemplate = isTemplate;
        }

        public bool IsTemplate { get; private set; }
    }
}
