namespace LACModel
{
    using System.ComponentModel;

    /// <summary>
    /// Defines ClusterType
    /// </summary>
    public enum ClusterType
    {
        /// <summary>
        /// Defines the Unknown
        /// </summary>
        [Description("Unknown ClusterType")]
        Unknown = 0,

        /// <summary>
        /// Defines the Flown
        /// </summary>
        [Description("Flown Array")]
        Flown = 1,

        /// <summary>
        /// Defines the GroundStack
        /// </summary>
        [Description("Ground Stack")]
        GroundStack = 2,

        /// <summary>
        /// Defines the FlownSubs
        /// </summary>
        [Description("Flown Subs")]
        FlownSubs = 3, 

        /// <summary>
        /// Defines the GSoE
        /// </summary>
        [Description("Ground Stacked Subs")]
        GSoE = 4,

        /// <summary>
        /// Defines the COUNT
        /// </summary>
        [Description("COUNT")]
        COUNT,

        // The spellings PM's LAC import uses: a flown cluster maps to a plain (suspended) array and
        // a ground stack to an inverted one (048 LACWrapper's array type map).
        // Each alias carries its member's description, so a name lookup by value finds the same text.
        [Description("Flown Array")]
        Cluster = Flown,
        [Description("Ground Stack")]
        FlownCluster = GroundStack,
        [Description("Flown Subs")]
        FlownSub = FlownSubs,
        [Description("Ground Stacked Subs")]
        SubwooferGroundStack = GSoE,
    }
}
