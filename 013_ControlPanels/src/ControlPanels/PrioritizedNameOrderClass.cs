using Foundation.Interfaces;

namespace ControlPanels
{
    /// <summary>
    /// Orders London nodes matched with a device on the network before the others, each group by name.
    /// </summary>
    public class PrioritizedNameOrderClass : NameOrderClass
    {
        public override int Compare(object x, object y)
        {
            bool xMatched = ((ISoundwebLondonNode)x).IsMatched, yMatched = ((ISoundwebLondonNode)y).IsMatched;
            if (xMatched != yMatched)
                return xMatched ? -1 : 1;
            return base.Compare(x, y);
        }
    }
}
