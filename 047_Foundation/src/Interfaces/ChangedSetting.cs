/*
 * Describes one setting change as a message plus detail lines; a null detail list becomes an empty
 * sequence, so readers need no null check.
 */
using System.Linq;
using System.Collections.Generic;

namespace Foundation.Interfaces
{
    public class ChangedSetting
    {
        public string Message { get; private set; }
        public IEnumerable<string> SubMessages { get; private set; }

        public ChangedSetting(string message, IEnumerable<string> subMessages = null)
        {
            Message = message;
            SubMessages = subMessages ?? Enumerable.Empty<string>();
        }
    }
}
