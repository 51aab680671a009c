using System.Windows.Controls;
using System.Windows.Input;

namespace Controls
{
    public class NumericTextBoxWithoutPaste : NumericTextBox
    {
        public NumericTextBoxWithoutPaste()
        {
            this.ContextMenu = null; //disable the context menu because it will allow pasting which we don't want

            // Marks paste as handled so it does nothing, which together with the removed context
            // menu blocks pasting.
            this.CommandBindings.Add(new CommandBinding(ApplicationCommands.Paste, OnPaste));
        }
        
        private void OnPaste(object sender, ExecutedRoutedEventArgs e)
        {
          e.Handled = true;
        }
    }
}
