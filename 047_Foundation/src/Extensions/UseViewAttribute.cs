using System;

namespace Foundation.Extensions
{
    /// <summary>
    /// Names the view to use for a view model instead of the one found by naming convention.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [AttributeUsage(AttributeTargets.Class)]
    public class UseViewAttribute : Attribute
    {
        public UseViewAttribute(string viewName, bool isFullyQualifiedName = false)
        {
            ViewName = viewName;
            IsFullyQualifiedName = isFullyQualifiedName;
        }

        public string ViewName { get; private set; }

        public bool IsFullyQualifiedName { get; private set; }
    }
}
