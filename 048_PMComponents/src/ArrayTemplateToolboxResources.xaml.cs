/*
 * Code-behind for a XAML resource dictionary; its constructor only loads the markup-defined
 * resources through InitializeComponent.
 */
using System.Windows;

namespace PMComponents
{
    /// <summary>
    /// Interaction logic for ArrayTemplateToolboxResources.xaml
    /// </summary>
    public partial class ArrayTemplateToolboxResources : ResourceDictionary
    {
        public ArrayTemplateToolboxResources()
        {
            InitializeComponent();
        }
    }
}
