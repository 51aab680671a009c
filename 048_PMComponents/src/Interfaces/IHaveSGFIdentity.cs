using Storage.Interfaces;

namespace PMComponents.Interfaces
{
    /// <summary>
    /// Defines an implementations requirement for SGF properties and support
    /// </summary>
    public interface IHaveSGFIdentity
    {
        /// <summary>
        /// Identity information for the implementation
        /// </summary>
        ISGFIdentifier SGFIdentifier { get; }
        
        /// <summary>
        /// Template used to deploy the implementation
        /// </summary>
        SGFCreationTemplate CreationTemplate { get; }
    }
}
