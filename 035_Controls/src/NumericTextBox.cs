using System.Globalization;
using System.Windows.Controls;
using System.Windows.Input;

namespace Controls
{
    /// <summary>
    /// A text box that takes only typed digits, the decimal separator and the minus sign.
    /// </summary>
    public class NumericTextBox : TextBox
    {
        protected override void OnPreviewTextInput(TextCompositionEventArgs e)
        {
            NumberFormatInfo format = NumberFormatInfo.CurrentInfo;
            foreach (char c in e.Text)
            {
                if (!char.IsDigit(c) && format.NumberDecimalSeparator.IndexOf(c) < 0 && format.NegativeSign.IndexOf(c) < 0)
                {
                    e.Handled = true;
                    return;
                }
            }
            base.OnPreviewTextInput(e);
        }
    }
}
