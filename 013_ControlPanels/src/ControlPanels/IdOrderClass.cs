using System.Collections;
using Foundation.Interfaces;

namespace ControlPanels
{
    /// <summary>
    /// Orders London nodes by node address.
    /// </summary>
    public class IdOrderClass : IComparer
    {
        public int Compare(object x, object y)
        {
            return ((ISoundwebLondonNode)x).Address.CompareTo(((ISoundwebLondonNode)y).Address);
        }
    }
}
