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
    }
}
