using System.Windows;

namespace Foundation.Interfaces.Factories
{
    /// <summary>
    /// Makes the window (WPF) or form (WinForms) of a tool.
    /// </summary>
    public interface IFormFactory
    {
        Window CreateWindow(Tools type);

        System.Windows.Forms.Form Create(Tools type);

        /// <summary>The addresser for the devices at these addresses.</summary>
        Foundation.Interfaces.Device.IDeviceAddresser Create(System.Collections.Generic.List<ushort> address);

        /// <summary>The addresser with no device.</summary>
        Foundation.Interfaces.Device.ISingleAddresser Create();
    }
}
