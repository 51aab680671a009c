/*
 * Base for converted models; each one yields its values for hashing.
 */
using System.Collections.Generic;

namespace PMComponents.SystemGroupFormat.SGFPMModels
{
    public abstract class SGFPMBaseModel
    {
        public abstract IEnumerable<object> GetValuesToHash();
    }
}
