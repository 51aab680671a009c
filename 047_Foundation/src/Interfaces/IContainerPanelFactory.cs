namespace Foundation.Interfaces
{
    /// <summary>
    /// Marks the factory of container panels.
    /// </summary>
    public interface IContainerPanelFactory
    {
        /// <summary>Releases a panel the factory made.</summary>
        void Release(IAssociatePanels instance);
    }
}
