namespace CyriTix
{
    /// <summary>
    /// State-variable attribute numbers sent in set/get-many-attributes messages. Min is HiQnet's
    /// SV minimum attribute (after data type 0 and name 1); the step size has no number anywhere in
    /// the tree: 6, the first after HiQnet's SV attributes (max 3, control law 4, flags 5), is a
    /// placeholder.
    /// </summary>
    public enum eAttributeType : ushort
    {
        eatMin = 2,
        eatStepSize = 6
    }
}
