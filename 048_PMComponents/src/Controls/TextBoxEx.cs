using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace PMComponents.Controls
{
	/// <summary>
	/// Text box that can show every character as a mask while Password keeps the real text.
	/// </summary>
	public class TextBoxEx : TextBox
	{
		#region Constructor

		private bool _dirtyBaseText;

		public TextBoxEx()
			: base()
		{
			Foreground = new SolidColorBrush(Colors.WhiteSmoke);
			FontSize = 20;
		}

		#endregion

		#region Private Fields

		private char PWD_CHAR = '●';

		private string _password = string.Empty;

		private bool _isPasswordEntryEnabled = false;

		private int _currentCaretIndex = 0;
		#endregion

		#region OnTextChanged

		/// <summary>
		/// When the change came from our own masking write, the base handler is skipped so
		/// listeners never see the masked reset as user input.
		/// </summary>
		protected override void OnTextChanged(System.Windows.Controls.TextChangedEventArgs e)
		{
			if (UpdateText())
				return;
			base.OnTextChanged(e);
		}

		#endregion

		protected override System.Windows.Automation.Peers.AutomationPeer OnCreateAutomationPeer()
		{
			return new System.Windows.Automation.Peers.FrameworkElementAutomationPeer(this);
		}

		#region Logic For Masking A TextBox And Whilst Still Keeping Track Of What Has Been Entered

		/// <summary>
		/// Returns true only while BaseText is being set, which stops the re-entrant TextChanged
		/// raised by that write.
		/// </summary>
		private bool UpdateText()
		{
			//Checking If IsPasswordEntryEnabled Has Been Enabled
			if (IsPasswordEntryEnabled)
			{
				//Checking If Dirty
				if (_dirtyBaseText)
					return true;

				//Grabbing Text
				var text = BaseText;

				// Emptied text, such as select-all and delete, clears the whole password and
				// resets the caret.
				if (string.IsNullOrEmpty(text) && text.Length == 0 && !string.IsNullOrEmpty(_password))
				{
					_password = string.Empty;
					CurrentCaretIndex = 0;
				}
				else if (text != null && _password != null && text.Length < _password.Length)
				{
					var index = CaretIndex;
					var count = _password.Length - text.Length;

					if (index > -1 && index + count <= _password.Length)
					{
						_password = _password.Remove(index, count);
						CurrentCaretIndex = index;
					}
				}

				if (string.IsNullOrEmpty(text))
					return false;

				//Grabbing The Index Of The Characters Inserted
				var trueCharactersIndex = GetInsertedCharactersIndex(text);

				// Any character that is not a mask is new input; with equal lengths it overwrites
				// the same position, otherwise it is inserted and the caret moves past it.
				if (trueCharactersIndex > -1)
				{
					//Generating The Password
					for (int i = 0; i < text.Length; i++)
					{
						//Only Char Generation If Those Characters Are Not Already Masking Characters; This Is To Stop Duplications
						if (text[i] != PWD_CHAR)
						{
							//Removing And Replacing Masked Character At Index
							if (BaseText.Length == _password.Length)
								_password = _password.Remove(i, 1).Insert(i, text[i].ToString());
							//Inserting Character And Moving Caret Index To The Right
							else
							{
								_password = _password.Insert(i, text[i].ToString());
								CurrentCaretIndex = ++trueCharactersIndex;
							}
						}
					}
				}

				//Updating The Text To The Face Of The Masking Mechanism
				BaseText = new string(PWD_CHAR, _password.Length);

				//Setting Caret Index Based On Current Caret Index
				SelectionStart = CurrentCaretIndex;
			}

			return false;
		}

		/// <summary>
		/// Caret position is captured after each key and mouse release so the next edit knows where
		/// the change happened.
		/// </summary>
		protected override void OnPreviewKeyUp(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			CurrentCaretIndex = CaretIndex;
		}

		protected override void OnPreviewMouseUp(System.Windows.Input.MouseButtonEventArgs e)
		{
			base.OnPreviewMouseUp(e);
			CurrentCaretIndex = CaretIndex;
		}

		/// <summary>
		/// Index of the first unmasked character, or -1 when every character is a mask.
		/// </summary>
		private int GetInsertedCharactersIndex(string inputString)
		{
			int insertIndex = -1;

			for (int i = 0; i < inputString.Length; i++)
			{
				if (inputString[i] != PWD_CHAR)
				{
					insertIndex = i;
					break;
				}
			}

			return insertIndex;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Writes set the flag for the whole synchronous TextChanged raised by the assignment.
		/// </summary>
		private string BaseText
		{
			get => Text;
			set
			{
				_dirtyBaseText = true;
				Text = value;
				_dirtyBaseText = false;
			}
		}

		public bool IsPasswordEntryEnabled
		{
			get => _isPasswordEntryEnabled;
			set
			{
				_isPasswordEntryEnabled = value;

				// Turning masking on masks any text that is already in the box; turning it off
				// leaves the box as it is.
				if (value)
					UpdateText();
			}
		}

		/// <summary>
		/// Holds the real characters only while masking is on.
		/// </summary>
		public string Password => _password;

		public int CurrentCaretIndex
		{
			get => _currentCaretIndex;
			set => _currentCaretIndex = value;
		}
		#endregion
	}
}
