using System;
using System.Collections;
using Foundation.Interfaces;

namespace ControlPanels
{
    /// <summary>
    /// Orders London nodes by name (case ignored).
    /// </summary>
    public class NameOrderClass : IComparer
    {
        public virtual int Compare(object x, object y)
        {
            return string.Compare(((ISoundwebLondonNode)x).Name, ((ISoundwebLondonNode)y).Name, StringComparison.OrdinalIgnoreCase);
        }
    }
}
