/*
 * Builds the wizard frame entirely in code as a control template: a DockPanel with the instruction
 * docked at the top, the Back and Next button row docked at the bottom, and a ContentPresenter
 * filling the rest with the window's own Content. Back and Next are routed commands that the
 * constructor wires to four virtual methods. Those methods disable both buttons and do nothing by
 * default, so a derived builder must override them to make any step navigable.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace PMComponents
{
    /// <summary>
    /// Base window of the speaker and rack builder wizards: the page content with Back and Next
    /// buttons under it and the step's instruction above it. Each builder says when a step may be
    /// left and what leaving it does, and sets the instruction and the Next button's text.
    /// </summary>
    public class NavigationWindow : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// Registered without a default value, so the instruction stays empty until a builder sets
        /// it.
        /// </summary>
        public static readonly DependencyProperty InstructionTextProperty =
            DependencyProperty.Register("InstructionText", typeof(string), typeof(NavigationWindow));
        public static readonly DependencyProperty NextButtonTextProperty =
            DependencyProperty.Register("NextButtonText", typeof(string), typeof(NavigationWindow), new PropertyMetadata("Next >"));

        /// <summary>
        /// Static so the template's buttons can name them. Each window instance handles them
        /// through its own command bindings, set in the constructor.
        /// </summary>
        public static readonly RoutedCommand BackCommand = new RoutedCommand("Back", typeof(NavigationWindow));
        public static readonly RoutedCommand NextCommand = new RoutedCommand("Next", typeof(NavigationWindow));

        public NavigationWindow()
        {
            // The can-execute handlers ask the virtual CanGoBack and CanGoForward, which is what
            // enables or disables the Back and Next buttons.
            CommandBindings.Add(new CommandBinding(BackCommand, (s, e) => GoBack(), (s, e) => e.CanExecute = CanGoBack()));
            CommandBindings.Add(new CommandBinding(NextCommand, (s, e) => GoForward(), (s, e) => e.CanExecute = CanGoForward()));

            var buttons = new FrameworkElementFactory(typeof(StackPanel));
            buttons.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);
            buttons.SetValue(HorizontalAlignmentProperty, HorizontalAlignment.Right);
            buttons.SetValue(DockPanel.DockProperty, Dock.Bottom);
            buttons.AppendChild(MakeButton("< Back", BackCommand));
            var next = MakeButton(null, NextCommand);
            // Next gets its text from a TemplateBinding to NextButtonText ("Next >" unless a
            // builder changes it), while Back keeps its fixed text.
            next.SetValue(ContentControl.ContentProperty, new TemplateBindingExtension(NextButtonTextProperty));
            buttons.AppendChild(next);
            var instruction = new FrameworkElementFactory(typeof(TextBlock));
            instruction.SetValue(TextBlock.TextProperty, new TemplateBindingExtension(InstructionTextProperty));
            instruction.SetValue(TextBlock.TextWrappingProperty, TextWrapping.Wrap);
            instruction.SetValue(MarginProperty, new Thickness(8));
            instruction.SetValue(DockPanel.DockProperty, Dock.Top);
            var dock = new FrameworkElementFactory(typeof(DockPanel));
            dock.SetValue(Panel.BackgroundProperty, SystemColors.ControlBrush);
            // Order matters: with DockPanel's default LastChildFill, the ContentPresenter appended
            // last fills whatever space the top and bottom docks leave.
            dock.AppendChild(instruction);
            dock.AppendChild(buttons);
            // In a ControlTemplate for a ContentControl such as Window, a ContentPresenter shows
            // the templated control's Content without an explicit binding.
            dock.AppendChild(new FrameworkElementFactory(typeof(ContentPresenter)));
            Template = new ControlTemplate(typeof(NavigationWindow)) { VisualTree = dock };
        }

        private static FrameworkElementFactory MakeButton(string text, ICommand command)
        {
            var button = new FrameworkElementFactory(typeof(Button));
            button.SetValue(ContentControl.ContentProperty, text);
            button.SetValue(Button.CommandProperty, command);
            button.SetValue(MarginProperty, new Thickness(4));
            // Written as 75.0 because MinWidth is a double dependency property, and SetValue
            // rejects an int boxed value.
            button.SetValue(MinWidthProperty, 75.0);
            return button;
        }

        /// <summary>
        /// Raised only through OnPropertyChanged for a derived builder's plain properties; the two
        /// dependency properties do not raise it.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        public string InstructionText
        {
            get { return (string)GetValue(InstructionTextProperty); }
            set { SetValue(InstructionTextProperty, value); }
        }

        public string NextButtonText
        {
            get { return (string)GetValue(NextButtonTextProperty); }
            set { SetValue(NextButtonTextProperty, value); }
        }

        protected void OnPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Both directions default to disabled, so a plain NavigationWindow has inert Back and Next
        /// buttons.
        /// </summary>
        protected virtual bool CanGoBack() { return false; }

        protected virtual void GoBack() { }

        protected virtual bool CanGoForward() { return false; }

        protected virtual void GoForward() { }
    }
}
