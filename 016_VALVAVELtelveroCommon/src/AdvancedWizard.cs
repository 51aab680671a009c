using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace VALVAVEL.telvero.Common
{
    /// <summary>
    /// A wizard: its pages shown one at a time above Back, Next, Finish, Cancel and Help buttons.
    /// Back and Next ask their handlers first (a handler may stop the move or send it to another
    /// page); PageChanged tells which page is now shown.
    /// </summary>
    public class AdvancedWizard : UserControl
    {
        private readonly List<WizardPage> _Pages = new List<WizardPage>();
        private readonly Panel _PageArea = new Panel();
        private readonly Button _BackButton = new Button();
        private readonly Button _NextButton = new Button();
        private int _Current = -1;

        public event WizardEventHandler Back;
        public event WizardEventHandler Next;
        public event EventHandler Finish;
        public event EventHandler Cancel;
        public event EventHandler Help;
        public event PageChangedEventHandler PageChanged;

        public AdvancedWizard()
        {
            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Bottom;
            buttons.FlowDirection = FlowDirection.RightToLeft;
            buttons.Height = 36;
            Button finish = new Button();
            Button cancel = new Button();
            Button help = new Button();
            finish.Text = "Finish";
            cancel.Text = "Cancel";
            help.Text = "Help";
            _NextButton.Text = "Next >";
            _BackButton.Text = "< Back";
            finish.Click += delegate { if (Finish != null) Finish(this, EventArgs.Empty); };
            cancel.Click += delegate { if (Cancel != null) Cancel(this, EventArgs.Empty); };
            help.Click += delegate { if (Help != null) Help(this, EventArgs.Empty); };
            _NextButton.Click += delegate { Move(Next, _Current + 1); };
            _BackButton.Click += delegate { Move(Back, _Current - 1); };
            buttons.Controls.AddRange(new Control[] { help, cancel, finish, _NextButton, _BackButton });
            _PageArea.Dock = DockStyle.Fill;
            Controls.Add(_PageArea);
            Controls.Add(buttons);
        }

        /// <summary>Adds a page at the end; the first page added is shown.</summary>
        public void AddPage(WizardPage page)
        {
            page.Dock = DockStyle.Fill;
            page.Visible = false;
            _Pages.Add(page);
            _PageArea.Controls.Add(page);
            if (_Current < 0)
                GoToPage(0);
            _NextButton.Enabled = _Current < _Pages.Count - 1;
        }

        public int IndexOfCurrentPage()
        {
            return _Current;
        }

        /// <summary>Shows a page without asking the Back/Next handlers.</summary>
        public void GoToPage(int index)
        {
            if (index < 0 || index >= _Pages.Count)
                return;
            if (_Current >= 0)
                _Pages[_Current].Visible = false;
            _Current = index;
            _Pages[index].Visible = true;
            _BackButton.Enabled = index > 0;
            _NextButton.Enabled = index < _Pages.Count - 1;
            if (PageChanged != null)
                PageChanged(this, new PageChangedEventArgs(index));
        }

        private void Move(WizardEventHandler handler, int newIndex)
        {
            WizardEventArgs e = new WizardEventArgs(_Current, newIndex);
            if (handler != null)
                handler(this, e);
            if (e.AllowPageChange)
                GoToPage(e.NewTabIndex);
        }
    }
}
