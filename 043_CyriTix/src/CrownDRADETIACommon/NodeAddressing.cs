namespace CrownDRADETIACommon
{
    /// <summary>Object addresses a node's FormFactory is asked for.</summary>
    public static class NodeAddressing
    {
        /// <summary>The node itself: its product panel.</summary>
        public const uint BASE_UNIT = 0;
    }
}
