namespace BRATEMEX
{
    /// <summary>
    /// Adapter frame under a cabinet. None: the box needs none; Null (also read as Unknown and
    /// No_Frame): it needs one and none fits, which the drawing marks as an error. Projects store
    /// the number and a load takes -1..6; a value of 1 or more is an adapter, Ext and higher is lost
    /// when the box type changes, and V20_B and higher (except V20_DF) counts as a pole.
    /// </summary>
    public enum AdapterFrame
    {
        Null = -1,
        Unknown = Null,
        No_Frame = Null,
        None = 0,
        VT4800_UA = 1,
        VT4800_DA = 2,
        VT4800_CA = 3,
        V20_B = 4,
        Ext = V20_B,
        VT4886_DF89 = 5,
        VT4886_DF88 = 6,
        V20_DF = 7
    }
}
