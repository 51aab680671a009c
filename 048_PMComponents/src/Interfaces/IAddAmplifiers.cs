namespace PMComponents.Interfaces
{
    /// <summary>
    /// The add-amplifiers toolbox (bound to AddAmplifiersViewModel in PMComponentsModule).
    /// </summary>
    public interface IAddAmplifiers
    {
    }
}
