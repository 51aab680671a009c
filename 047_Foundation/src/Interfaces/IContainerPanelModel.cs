using Utilities;

namespace Foundation.Interfaces
{
    /// <summary>
    /// A container (custom rack) with a control panel of its own; null when it has none.
    /// </summary>
    public interface IContainerPanelModel
    {
        FormId ContainerPanelId { get; set; }
    }
}
