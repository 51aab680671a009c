namespace CyriTix
{
    /// <summary>
    /// Class ids of state variables, by which a CrownProgIcon picks the SVs of an object.
    /// </summary>
    public enum SVClasses : ushort
    {
    }
}
