/*
 * Presents a RangeBase value as editable text, with commands that step it up or down. Values flow
 * out through OnValueChanged, which formats Value into Display using either ExtendedFormatter or
 * StringFormat. Typed text flows back in when the templated PART_Content text box loses focus or,
 * by default, when Enter is released: DetermineInternalValue parses the text, and CoerceValue
 * clamps it to Minimum..Maximum and rounds it to MaxPrecision digits. The text box reference is
 * assigned only in OnApplyTemplate, so the text handlers and EndEditMode depend on the template
 * having been applied. Dispose detaches the event handlers that OnApplyTemplate attached.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;
using System.Windows.Data;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Globalization;
using Utilities;
using Foundation;
using ICommand = System.Windows.Input.ICommand;

namespace Controls
{
    public class NumericSpinner : RangeBase, IDisposable
    {
        #region members

        #region View

        /// <summary>
        /// The templated PART_Content box. It stays null until OnApplyTemplate runs, or if the
        /// template has no TextBox with that name, and the text handlers read it directly.
        /// </summary>
        private TextBox textBox;

        #endregion

        #region dependency properties

        public static readonly DependencyProperty DisplayProperty = DependencyProperty.Register("Display", typeof(string), typeof(NumericSpinner));
        /// <summary>
        /// The default "{0}" is the one format that DetermineInternalValue does not pass to
        /// StripFormat before parsing.
        /// </summary>
        public static readonly DependencyProperty StringFormatProperty = DependencyProperty.Register("StringFormat", typeof(string), typeof(NumericSpinner), new PropertyMetadata("{0}"));
        /// <summary>
        /// When set, this converter handles both directions: Convert builds Display and ConvertBack
        /// parses typed text, so StringFormat is ignored.
        /// </summary>
        public static readonly DependencyProperty ExtendedFormatterProperty = DependencyProperty.Register("ExtendedFormatter", typeof(IValueConverter), typeof(NumericSpinner));
        public static readonly DependencyProperty IncreaseCommandProperty = DependencyProperty.Register("IncreaseCommand", typeof(ICommand), typeof(NumericSpinner));
        public static readonly DependencyProperty DecreaseCommandProperty = DependencyProperty.Register("DecreaseCommand", typeof(ICommand), typeof(NumericSpinner));
        public static readonly DependencyProperty OrientationProperty = DependencyProperty.Register("Orientation", typeof(Orientation), typeof(NumericSpinner));
        /// <summary>
        /// The number of decimal digits CoerceValue rounds to. Math.Round accepts only 0 to 15 here
        /// and throws for other values.
        /// </summary>
        public static readonly DependencyProperty MaxPrecisionProperty = DependencyProperty.Register("MaxPrecision", typeof(int), typeof(NumericSpinner), new PropertyMetadata(2));
        /// <summary>
        /// The default is read from the system keyboard repeat speed once, when the property is
        /// registered.
        /// </summary>
        public static readonly DependencyProperty IntervalProperty = DependencyProperty.Register("Interval", typeof(int), typeof(NumericSpinner), new PropertyMetadata(SystemParameters.KeyboardSpeed));

        #endregion

        #endregion

        #region accessors

        #region dependency properties

        public string Display
        {
            get { return (string)GetValue(DisplayProperty); }
            set { SetValue(DisplayProperty, value); }
        }

        public int MaxPrecision
        {
            get { return (int)GetValue(MaxPrecisionProperty); }
            set { SetValue(MaxPrecisionProperty, value); }
        }

        public Orientation Orientation
        {
            get { return (Orientation)GetValue(OrientationProperty); }
            set { SetValue(OrientationProperty, value); }
        }

        public string StringFormat
        {
            get { return (string)GetValue(StringFormatProperty); }
            set { SetValue(StringFormatProperty, value); }
        }

        public ICommand IncreaseCommand
        {
            get { return (ICommand)GetValue(IncreaseCommandProperty); }
            set { SetValue(IncreaseCommandProperty, value); }
        }

        public ICommand DecreaseCommand
        {
            get { return (ICommand)GetValue(DecreaseCommandProperty); }
            set { SetValue(DecreaseCommandProperty, value); }
        }

        public IValueConverter ExtendedFormatter
        {
            get { return (IValueConverter)GetValue(ExtendedFormatterProperty); }
            set { SetValue(ExtendedFormatterProperty, value); }
        }

        #endregion

        #region misc

        // if ExplicitUpdateMode is set true, only pressing <enter> updates the value
        public bool ExplicitUpdateMode { get; set; }
        public string ValueUnit { get; set; }

        public int Interval
        {
            get { return (int)GetValue(IntervalProperty); }
            set { SetValue(IntervalProperty, value); }
        }

        public bool IsInteger { get; set; }

        /// <summary>
        /// Slack for the command CanExecute checks, so floating-point drift does not leave a
        /// command enabled at a bound. With LargeChange 1 and SmallChange 0.1 it is min(0.001,
        /// 0.0001) = 0.0001.
        /// </summary>
        private double ErrorTolerance
        {
            get { return Math.Min(this.LargeChange / 1000, this.SmallChange / 1000); }
        }

        #endregion

        #endregion


        static NumericSpinner()
        {
            // Makes the theme look up a style keyed by this type, which must supply the template
            // containing PART_Content.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(NumericSpinner), new FrameworkPropertyMetadata(typeof(NumericSpinner)));
        }

        public NumericSpinner()
        {
            // Each step adds LargeChange and then clamps and rounds through CoerceValue, so Value
            // 9.5 with Maximum 10 and LargeChange 1 becomes 10. CanExecute turns false once Value
            // is within ErrorTolerance of Maximum.
            IncreaseCommand = new RelayCommand(o => { CoerceValue(Value += LargeChange); }, o => { return Value + ErrorTolerance < Maximum; });
            DecreaseCommand = new RelayCommand(o => { CoerceValue(Value -= LargeChange); }, o => { return Value - ErrorTolerance > Minimum; });
            // With this default, key releases commit only on Enter; focus loss commits in either
            // mode.
            ExplicitUpdateMode = true;
        }

        #region overrides

        protected override void OnValueChanged(double oldValue, double newValue)
        {
            base.OnValueChanged(oldValue, newValue);
            if (ExtendedFormatter != null)
            {
                // The converter result is cast to string, so it must return a string or null.
                Display = (string)ExtendedFormatter.Convert(Value, typeof(string), null, TeltaNexCulture.UserCulture);
            }
            else
            {
                // No format provider is passed, so with the default "{0}" a Value of 2.5 appears
                // as "2.5" or "2,5" depending on the current thread culture.
                Display = string.Format(StringFormat, Value);
            }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The part is looked up by name on each template application. If it is absent or not a
            // TextBox, no text input is wired up and Display is not initialised here.
            textBox = this.Template.FindName("PART_Content", this) as TextBox;
            if (textBox != null)
            {
                textBox.PreviewKeyUp += TextBox_PreviewKeyUp;
                textBox.LostFocus += TextBox_LostFocus;
                textBox.PreviewMouseUp += TextBox_PreviewMouseUp;
                // BypassCommand disables the text box's own Undo and Redo handling.
                textBox.CommandBindings.Add(new CommandBinding(ApplicationCommands.Undo, null, BypassCommand));
                textBox.CommandBindings.Add(new CommandBinding(ApplicationCommands.Redo, null, BypassCommand));

                if (ApplicationState.IsPerformanceManager)
                {
                    textBox.Focusable = false;
                }
                // Display is otherwise set only when Value changes, so this call fills it in for
                // the initial Value.
                OnValueChanged(Value, Value);
            }
        }

        #endregion

        #region myfuncs

        #region events

        private void TextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            BindingExpression be = textBox.GetBindingExpression(TextBox.TextProperty);

            DetermineInternalValue(be);
        }

        private void TextBox_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            BindingExpression be = textBox.GetBindingExpression(TextBox.TextProperty);

            if (ExplicitUpdateMode)
            {
                if (e.Key == Key.Enter)
                {
                    DetermineInternalValue(be);
                }
                else if (e.Key == Key.Escape)
                {
                    // Escape discards the typed text by reloading it from the binding source,
                    // leaving Value untouched.
                    be.UpdateTarget();
                }
            }
            else
            {
                // Without explicit mode every key release commits the current text but does not
                // reload it from the binding source, so partial input such as "3." stays.
                DetermineInternalValue(null);
            }
        }

        /// <summary>
        /// Overwritable function to implement a doubleclick(select all) behaviour
        /// </summary>
        public virtual void TextBox_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            // nothing in this very basic implementation
        }

        private void TextBox_DetermineIfValueIsValid(object sender, TextChangedEventArgs e)
        {
            if (textBox.Text.Equals(""))
                return;

            TextBox_LostFocus(null, null);
        }
        #endregion

        protected void DetermineInternalValue(BindingExpression be)
        {
            // Empty text never changes Value; a given binding target is still refreshed below.
            if (!string.IsNullOrEmpty(textBox.Text))
            {
                double rawValue;
                string strValue = string.Empty;

                //check whether we need a value converter to be used
                if (ExtendedFormatter != null)
                {
                    // The result is unboxed as double, so the converter must return a boxed double
                    // or null; null leaves Value unchanged.
                    object convertedValue = ExtendedFormatter.ConvertBack(textBox.Text, typeof(double), null, TeltaNexCulture.UserCulture);
                    if (convertedValue != null)
                    {
                        CoerceValue((double)convertedValue);
                    }

                    if (be != null)
                    {
                        be.UpdateTarget();
                    }
                    // Returning here means neither StripFormat nor double.TryParse runs on text
                    // the converter handled.
                    return;
                }

                //strip the format specifier and whitespace if any from the textbox.Text
                if (!string.IsNullOrEmpty(StringFormat) && StringFormat.CompareTo("{0}") != 0)
                {
                    // With StringFormat "{0} mm", the text "12.5 mm" becomes "12.5".
                    strValue = StripFormat(textBox.Text, StringFormat);
                }
                else
                {
                    strValue = textBox.Text;
                }

                // Unparsable text is ignored; the later UpdateTarget of a given binding restores the
                // displayed text from the source.
                if (double.TryParse(strValue, NumberStyles.Float, TeltaNexCulture.UserCulture, out rawValue))
                {
                    // NumberStyles.Float accepts surrounding whitespace, a sign, a decimal point
                    // and an exponent, but not group separators. So "1e3" gives 1000, while
                    // "1,000" fails under a culture whose group separator is a comma.
                    CoerceValue(rawValue);
                }
            }

            if (be != null)
            {
                be.UpdateTarget();
            }
        }

        private void CoerceValue(double result)
        {
            // The value is clamped first, then rounded. With Minimum 0, Maximum 10 and
            // MaxPrecision 2, an input of 12.7 gives 10 and 3.14159 gives 3.14.
            Value = Math.Round(Math.Max(Minimum, Math.Min(Maximum, result)), MaxPrecision);
        }

        #region ExplicitUpdate

        /// <summary>
        /// Pushes the current text to the binding source rather than parsing it through
        /// DetermineInternalValue. Empty text instead reloads the text from the source.
        /// </summary>
        public void EndEditMode()
        {
            BindingExpression be = textBox.GetBindingExpression(TextBox.TextProperty);
            if (string.IsNullOrEmpty(textBox.Text))
            {
                if (be != null)
                {
                    be.UpdateTarget();
                }
                return;
            }

            if (be != null)
            {
                be.UpdateSource();
            }
        }

        #endregion

        #region helpers

        /// <summary>
        /// Removes the first {...} placeholder from FormatString and treats the leftover literal
        /// text as a set of characters to trim from both ends of the input. If the format has no
        /// placeholder, the whole format is used as the set. If the leftover text is empty, Trim
        /// with an empty array removes whitespace only.
        /// </summary>
        public static string StripFormat(string FormattedString, string FormatString)
        {
            //extract the format specifier (i.e. the string located between { and })
            int iStart = FormatString.IndexOf('{');
            int iEnd = FormatString.IndexOf('}');
            string strFormatSpec = string.Empty;

            if (iStart != -1 && iEnd != -1 && iEnd > iStart)
            {
                // Only the first placeholder is removed, including any format specifier inside it,
                // so "{0:F1} mm" leaves " mm".
                strFormatSpec = FormatString.Remove(iStart, (iEnd - iStart) + 1);
            }

            //check whether we already have a match
            if (!FormattedString.Contains(strFormatSpec))
            {
                // When the leftover literal does not appear as a whole in the input, only
                // surrounding whitespace is trimmed.
                return FormattedString.Trim();
            }

            //remove the format specifier and whitespace from the beginning and end
            return FormattedString.Trim(strFormatSpec.ToArray());
        }

        private void BypassCommand(object sender, CanExecuteRoutedEventArgs e)
        {
            // Marking the event handled stops the routed CanExecute here, so the command reports
            // as unavailable to the text box.
            e.CanExecute = false;
            e.Handled = true;
        }

        #endregion

        #endregion

        public void Dispose()
        {
            // textBox is null if no template was applied. The Undo and Redo command bindings added
            // in OnApplyTemplate are not removed here.
            if(this.textBox != null)
            {
                this.textBox.PreviewKeyUp -= TextBox_PreviewKeyUp;
                this.textBox.LostFocus -= TextBox_LostFocus;
                this.textBox.PreviewMouseUp -= TextBox_PreviewMouseUp;
            }
        }
    }
}
