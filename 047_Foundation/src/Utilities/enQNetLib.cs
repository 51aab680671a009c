namespace Utilities
{
    /// <summary>HiQnet numbers the panels use.</summary>
    public static class enQNetLib
    {
        /// <summary>
        /// Virtual-device bytes of panel form ids. SCREEN marks a screen (custom panel) form id;
        /// its number is not in the tree, so it is one no device's virtual device uses.
        /// </summary>
        public enum OBJ_TYPE : byte
        {
            SCREEN = 0xFF
        }
    }
}
