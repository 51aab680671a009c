namespace Foundation.Events
{
    /// <summary>
    /// Asks the ribbon to update for the given context.
    /// </summary>
    public class UpdateRibbonMessage
    {
        public UpdateRibbonMessage(object context)
        {
            Context = context;
        }

        public object Context { get; private set; }
    }
}
