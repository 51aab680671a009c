using System;
using System.Collections.Generic;
using System.Linq;

namespace Foundation.Extensions
{
    /// <summary>
    /// Class attribute for on collection of viewModels to show in a list of findControl especifyied in the param views.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.AttributeUsage(System.AttributeTargets.Class)]
    public class UseMultipleViewAttribute : System.Attribute
    {
        /// <summary>
        /// Views to choose from
        /// </summary>
        readonly IEnumerable<UseViewAttribute> _views;

        /// <summary>
        /// Each name becomes a UseViewAttribute created with true as its second argument.
        /// </summary>
        public UseMultipleViewAttribute(string[] views)
        {
            // A null array yields an empty set, so GetView then returns null instead of throwing.
            if (views == null)
            {
                _views = new List<UseViewAttribute>();
                return;
            }
            // Select is lazy, so the view attributes are rebuilt on every GetView call.
            _views = views.Select(v => new UseViewAttribute(v, true));
        }

        /// <summary>
        /// Gets the first view whose name contains the given context
        /// </summary>
        public UseViewAttribute GetView(string context)
        {
            // Matching is a case-sensitive substring test and the first match in array order wins;
            // no match returns null.
            return _views.FirstOrDefault(v => v.ViewName.Contains(context));
        }
    }
}
