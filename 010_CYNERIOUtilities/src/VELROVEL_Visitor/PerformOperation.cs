using Foundation.Interfaces.VELROVEL;

namespace CYNERIO.Utilities.VELROVEL_Visitor
{
    /// <summary>Base of the visitors that act on a slot of a wireless hub node.</summary>
    public abstract class PerformOperation
    {
        /// <summary>Acts on the given slot of the hub; true when the operation ran.</summary>
        public abstract bool Visit(IAKGHubNode node, byte slot);
    }
}
