/*
 * Three isobar step sets, numbered 1 to 3, each described by its offsets.
 */
using System.ComponentModel;

namespace LACModel
{
    public enum IsobarType
    {
        [Description("0, +3, +6")]
        Isobars036 = 1,
        [Description("0, +2, +4")]
        Isobars024 = 2,
        [Description("0, +1, +2")]
        Isobars012 = 3
    }
}
