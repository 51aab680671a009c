using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Storage;

namespace PMComponents.Controls
{
	/// <summary>
	/// Touch keypad dialog: numeric (digits, decimal point, ±) or alphanumeric, with optional unit
	/// keys. ShowDialog() is true on OK; Value (or Password when masked) holds the entry.
	/// </summary>
	public class OnScreenKeypad : Window, IOnScreenKeyPad
	{
		private const string Letters = "QWERTYUIOP ASDFGHJKL ZXCVBNM";
		private readonly TextBoxEx _entry = new TextBoxEx { Background = Brushes.Black, Margin = new Thickness(4) };
		private readonly Button _posNeg;
		private readonly Button _point;

		public OnScreenKeypad(string text)
			: this(text, false)
		{
		}

		public OnScreenKeypad(string text, bool isAlphaNumericKeypad, params string[] customUnits)
		{
			Title = isAlphaNumericKeypad ? "Keyboard" : "Keypad";
			SizeToContent = SizeToContent.WidthAndHeight;
			ResizeMode = ResizeMode.NoResize;
			WindowStartupLocation = WindowStartupLocation.CenterOwner;
			_entry.Text = text ?? string.Empty;

			var panel = new StackPanel();
			panel.Children.Add(_entry);
			panel.Children.Add(Row("789"));
			panel.Children.Add(Row("456"));
			panel.Children.Add(Row("123"));
			var last = Row("0");
			_point = AddKey(last, ".");
			_posNeg = AddKey(last, "±", (s, e) => ToggleSign());
			panel.Children.Add(last);
			if (isAlphaNumericKeypad)
			{
				foreach (var row in Letters.Split(' '))
				{
					panel.Children.Add(Row(row));
				}
				AddKey((Panel)panel.Children[panel.Children.Count - 1], "Space", (s, e) => Append(" "));
			}
			if (customUnits != null && customUnits.Length > 0)
			{
				var units = new UniformGrid { Rows = 1 };
				foreach (var unit in customUnits)
				{
					AddKey(units, unit);
				}
				panel.Children.Add(units);
			}
			var commands = new UniformGrid { Rows = 1 };
			AddKey(commands, "Back", (s, e) => Backspace());
			AddKey(commands, "Clear", (s, e) => SetText(string.Empty));
			AddKey(commands, "OK", (s, e) => DialogResult = true);
			AddKey(commands, "Cancel", (s, e) => DialogResult = false);
			panel.Children.Add(commands);
			Content = panel;
		}

		/// <summary>
		/// Numeric keypad for a state variable's value; the unit is shown beside the entry when
		/// displayUnits is set, and an integer entry has no decimal point.
		/// </summary>
		public OnScreenKeypad(StateVariable sv, string initValue, string unitString, bool displayUnits, bool isInteger)
			: this(initValue, false)
		{
			if (displayUnits && !string.IsNullOrEmpty(unitString))
			{
				Title = unitString;
			}
			_point.Visibility = isInteger ? Visibility.Collapsed : Visibility.Visible;
		}

		public string Value => IsPasswordEnabled ? _entry.Password : _entry.Text;

		public string Password => _entry.Password;

		public bool IsPosNegEnabled
		{
			get => _posNeg.Visibility == Visibility.Visible;
			set => _posNeg.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
		}

		/// <summary>
		/// Masks the entry; the typed characters are read through Password.
		/// </summary>
		public bool IsPasswordEnabled
		{
			get => _entry.IsPasswordEntryEnabled;
			set => _entry.IsPasswordEntryEnabled = value;
		}

		/// <summary>
		/// Opens an integer keypad for the clicked TextBox or TextBlock and writes the entry back.
		/// </summary>
		public static void IntegerKeypad(object sender, bool isPosNeg = true)
		{
			EditInPlace(sender, text =>
			{
				var keypad = new OnScreenKeypad(text, false) { IsPosNegEnabled = isPosNeg };
				keypad._point.Visibility = Visibility.Collapsed;
				return keypad;
			});
		}

		/// <summary>
		/// Opens the alphanumeric keyboard for the clicked TextBox or TextBlock and writes the
		/// entry back.
		/// </summary>
		public static void AlphaKeyboard(object sender)
		{
			EditInPlace(sender, text => new OnScreenKeypad(text, true));
		}

		private static void EditInPlace(object sender, System.Func<string, OnScreenKeypad> create)
		{
			var textBox = sender as TextBox;
			var textBlock = sender as TextBlock;
			if (textBox == null && textBlock == null)
			{
				return;
			}
			var keypad = create(textBox != null ? textBox.Text : textBlock.Text);
			if (keypad.ShowDialog() != true)
			{
				return;
			}
			if (textBox != null)
			{
				textBox.Text = keypad.Value;
				textBox.GetBindingExpression(TextBox.TextProperty)?.UpdateSource();
			}
			else
			{
				textBlock.Text = keypad.Value;
				textBlock.GetBindingExpression(TextBlock.TextProperty)?.UpdateSource();
			}
		}

		private UniformGrid Row(string keys)
		{
			var row = new UniformGrid { Rows = 1 };
			foreach (var c in keys)
			{
				AddKey(row, c.ToString());
			}
			return row;
		}

		private Button AddKey(Panel row, string key, RoutedEventHandler click = null)
		{
			var button = new Button { Content = key, MinWidth = 48, MinHeight = 48, Margin = new Thickness(2) };
			button.Click += click ?? ((s, e) => Append(key));
			row.Children.Add(button);
			return button;
		}

		private void Append(string key)
		{
			SetText((IsPasswordEnabled ? new string('●', _entry.Password.Length) : _entry.Text) + key);
		}

		private void Backspace()
		{
			var length = IsPasswordEnabled ? _entry.Password.Length : _entry.Text.Length;
			if (length > 0)
			{
				SetText(_entry.Text.Substring(0, length - 1));
			}
		}

		private void ToggleSign()
		{
			var text = _entry.Text;
			SetText(text.StartsWith("-") ? text.Substring(1) : "-" + text);
		}

		private void SetText(string text)
		{
			// the masked box tracks the password edit by the caret at the end of the entry
			_entry.CurrentCaretIndex = _entry.Text.Length;
			_entry.Text = text;
			_entry.CurrentCaretIndex = text.Length;
		}
	}
}
