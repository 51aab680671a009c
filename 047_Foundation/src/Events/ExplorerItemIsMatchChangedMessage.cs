using Foundation.Interfaces;

namespace Foundation
{
    /// <summary>
    /// Published when a venue device becomes matched or unmatched with an online device.
    /// </summary>
    public class ExplorerItemIsMatchChangedMessage
    {
        public INode Node { get; set; }
    }
}
