namespace Foundation.Events
{
    /// <summary>
    /// Asks the ribbon to update the controls of a group.
    /// </summary>
    public class UpdateRibbonMessage
    {
        public UpdateRibbonMessage(RibbonGroups group)
        {
            Group = group;
        }

        public RibbonGroups Group { get; private set; }
    }
}
