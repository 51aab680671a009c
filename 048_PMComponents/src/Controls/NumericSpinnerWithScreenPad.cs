using System.Windows.Controls;
using System.Windows.Input;

namespace PMComponents.Controls
{
	/// <summary>
	/// Numeric spinner whose text box opens the on-screen keypad when clicked (the text box takes
	/// no keyboard focus in Performance Manager); an OK entry is parsed into Value.
	/// </summary>
	public class NumericSpinnerWithScreenPad : global::Controls.NumericSpinner
	{
		public override void TextBox_PreviewMouseUp(object sender, MouseButtonEventArgs e)
		{
			var textBox = sender as TextBox;
			if (textBox == null || !IsEnabled)
			{
				return;
			}
			var keypad = new OnScreenKeypad(textBox.Text, false) { IsPosNegEnabled = Minimum < 0 };
			if (keypad.ShowDialog() == true)
			{
				textBox.Text = keypad.Value;
				DetermineInternalValue(textBox.GetBindingExpression(TextBox.TextProperty));
			}
		}
	}
}
