namespace PMComponents.Interfaces
{
    /// <summary>
    /// The handler receives the composite selection change as a single argument.
    /// </summary>
    public delegate void SelectionChangedEvent(CompositeSelectionChangedEventArgs args);
    
    /// <summary>
    /// Defines a mediator support object contract.
    /// </summary>
    /// <remarks>
    /// The mediator implementation will act as a communication agent between registered listeners such that any change 
    /// made by any one of the participants (derived from <see cref="IHandleSGFSelection"/>) - triggered by either a
    /// user UI action or code - will update the remaining participants.
    /// </remarks>
    public interface ISGFSelectionMediator
    {
        /// <summary>
        /// Method called by a participant to indicate its <see cref="IHandleSGFSelection.IsSelected"/> has changed.
        /// </summary>
        /// <param name="source">Participant whose selected state has changed</param>
        /// <param name="isSelected">New value of participants <see cref="IHandleSGFSelection.IsSelected"/></param>
        void SetSelection(IHandleSGFSelection source, bool isSelected);

        /// <summary>
        /// Called by a participant to indicate which participants it is interested in
        /// </summary>
        /// <param name="source">Participant seeking to be registered with its desired partners</param>
        /// <param name="listeners">List of desired (listener) partners</param>
        void Register(IHandleSGFSelection source, params IHandleSGFSelection[] listeners);

        /// <summary>
        /// Undo a prior <see cref="Register"/> request by a participant
        /// </summary>
        /// <param name="source">Participant to be de-registered</param>
        void UnRegister(IHandleSGFSelection source = null);
    }
}
