/*
 * Holds how one button state looks, and the property grid expands it in place through
 * ExpandableObjectConverter.
 */
using System.ComponentModel;
using System.Drawing;

namespace TELTANEX.VALRIBEX.Controls
{
    /// <summary>How a button looks in one state: label, colours and backing image.</summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class StateIndicationItem
    {
        public string StateName { get; set; }
        public string LabelText { get; set; }
        public Color LabelColor { get; set; } = Color.Black;
        /// <summary>
        /// Color.Empty means no backing colour, so TeltaNexBtnList fills a lit cell with the
        /// control's BackColor instead.
        /// </summary>
        public Color BackingColor { get; set; } = Color.Empty;
        public Image BackingImage { get; set; }
        public object BackingImageInfo { get; set; }
        public bool CanBackingColor { get; set; } = true;
        public bool CanBackingImage { get; set; } = true;
        public string ObsoleteStateValue { get; set; }
    }
}
