namespace CyriTix
{
    /// <summary>
    /// State-variable attribute numbers sent in set/get-many-attributes messages: after data type 0
    /// and name 1 come the minimum 2, the maximum 3, control law 4 and flags 5. The step size has no
    /// number anywhere in the tree: 6, the first after those, is a placeholder.
    /// </summary>
    public enum eAttributeType : ushort
    {
        eatMin = 2,
        eatMax = 3,
        eatStepSize = 6
    }
}
