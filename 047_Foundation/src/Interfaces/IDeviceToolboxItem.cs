/*
 * Declares a toolbox entry for a product, with display names, image, ordering and quantity.
 */
using System.Windows;
using System.Windows.Media;

namespace Foundation.Interfaces
{
    public interface IDeviceToolboxItem
    {
        string ProductName { get; }
        string ToolboxName { get; set; }
        /// <summary>
        /// Unsigned 16-bit, so never negative.
        /// </summary>
        ushort Order { get; }
        ImageSource ImageSource { get; }
        Visibility ContainerImageVisibility { get; }
        int ProductQuantity { get; set; }
        IProductInfo ProductInfo { get; }
    }
}
