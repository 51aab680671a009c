using System.Drawing;
using System.Windows.Forms;
using Foundation;

namespace Utilities
{
    /// <summary>
    /// A modal message box built with WinForms, so WinForms device panels can show it under Mono
    /// too. The constructor shows the message with one button per answer, in the order given, and
    /// returns once one is chosen; GivenResponse holds it. The default answer (the first unless
    /// given) has the focus and Enter; closing the window or Esc gives the last answer.
    /// </summary>
    public class Dialog<T>
    {
        public T GivenResponse { get; private set; }

        public Dialog(DialogType type, string title, string message, params T[] answers)
            : this(type, answers.Length > 0 ? answers[0] : default(T), title, message, answers)
        {
        }

        public Dialog(DialogType type, T defaultAnswer, string title, string message, params T[] answers)
        {
            GivenResponse = answers.Length > 0 ? answers[answers.Length - 1] : defaultAnswer;

            using (var form = new Form
            {
                Text = string.IsNullOrWhiteSpace(title) ? TeltaNexStrings.APP_NAME : title,
                FormBorderStyle = FormBorderStyle.FixedDialog,
                MinimizeBox = false,
                MaximizeBox = false,
                ShowInTaskbar = false,
                StartPosition = FormStartPosition.CenterScreen,
                AutoSize = true,
                AutoSizeMode = AutoSizeMode.GrowAndShrink
            })
            {
                var layout = new TableLayoutPanel { AutoSize = true, ColumnCount = 2, Padding = new Padding(10) };
                layout.Controls.Add(new PictureBox { Image = IconFor(type).ToBitmap(), SizeMode = PictureBoxSizeMode.AutoSize }, 0, 0);
                layout.Controls.Add(new Label { Text = message, AutoSize = true, MaximumSize = new Size(500, 0) }, 1, 0);

                var buttons = new FlowLayoutPanel { AutoSize = true, Dock = DockStyle.Right };
                foreach (T answer in answers)
                {
                    var button = new Button { Text = answer.ToString(), AutoSize = true };
                    button.Click += (s, e) => { GivenResponse = answer; form.Close(); };
                    buttons.Controls.Add(button);
                    if (Equals(answer, defaultAnswer))
                        form.AcceptButton = button;
                    form.CancelButton = button;
                }
                layout.Controls.Add(buttons, 0, 1);
                layout.SetColumnSpan(buttons, 2);
                form.Controls.Add(layout);
                form.ActiveControl = form.AcceptButton as Button;
                form.ShowDialog();
            }
        }

        private static Icon IconFor(DialogType type)
        {
            switch (type)
            {
                case DialogType.Error:
                    return SystemIcons.Error;
                case DialogType.WarningDialog:
                case DialogType.AlertDialog:
                case DialogType.WARNING_QUERY:
                    return SystemIcons.Warning;
                case DialogType.QuestionDialog:
                    return SystemIcons.Question;
                default:
                    return SystemIcons.Information;
            }
        }
    }
}
