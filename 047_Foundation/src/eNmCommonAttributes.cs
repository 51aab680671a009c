namespace Foundation
{
    /// <summary>
    /// Attribute numbers every state variable has (attribute messages about state variables),
    /// in HiQnet order.
    /// </summary>
    public enum eNmCommonAttributes : ushort
    {
        State_DataType = 0,
        State_Name = 1,
        State_Min = 2,
        State_Max = 3,
        State_ControlLaw = 4,
        State_Flags = 5,
        State_DefaultValue = 6,
        State_AccessRights = 7
    }
}
