using Foundation.Interfaces;

namespace Foundation
{
    /// <summary>
    /// Published when an explorer item is renamed.
    /// </summary>
    public class ExplorerItemNameChangedMessage
    {
        public IVenueElementKey Key { get; set; }

        public string NewName { get; set; }
    }
}
