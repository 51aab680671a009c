using TELTANEX.VALRIBEX.Storage;

namespace CyriTix
{
    /// <summary>
    /// This is hack object - used to set selected object for the common object copy/paste function.
    /// </summary>
    public class CopyPasteObject : Object
    {
        public CopyPasteObject(ushort classid, uint address, object parent) : base(classid, address, parent)
        {
        }

        /// <summary>
        /// Built from an existing Object through the base constructor; this class adds no state.
        /// </summary>
        public CopyPasteObject(Object o) : base(o)
        {

        }
    }
}
