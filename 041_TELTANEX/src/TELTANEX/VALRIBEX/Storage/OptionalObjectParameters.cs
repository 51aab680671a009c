namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>
    /// Extra values a node's ObjectFactory may be handed when it builds an object.
    /// </summary>
    public class OptionalObjectParameters
    {
    }
}
