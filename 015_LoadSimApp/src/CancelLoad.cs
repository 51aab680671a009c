using System;
using System.Windows.Forms;

namespace LoadSimApp
{
	/// <summary>
	/// Small modeless dialog shown while a file is loaded or saved: counts the items done
	/// (CounterUpdate) and lets the user cancel, which tells the owning form through
	/// LoadSimForm.CancelLoad().
	/// </summary>
	public class CancelLoad : Form
	{
		private LoadSimForm _owner;
		private int _count;
		private Label _counterLabel;
		private Button _cancelButton;

		public CancelLoad(LoadSimForm owner, string title)
		{
			_owner = owner;
			_counterLabel = new Label();
			_counterLabel.Location = new System.Drawing.Point(12, 12);
			_counterLabel.Size = new System.Drawing.Size(260, 20);
			_counterLabel.Text = "0";
			_cancelButton = new Button();
			_cancelButton.Location = new System.Drawing.Point(104, 40);
			_cancelButton.Text = "Cancel";
			_cancelButton.Click += new EventHandler(_cancelButton_Click);
			Text = title;
			ClientSize = new System.Drawing.Size(284, 75);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			ControlBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Controls.Add(_counterLabel);
			Controls.Add(_cancelButton);
		}

		/// <summary>
		/// Counts one more item done and shows the count.
		/// </summary>
		public void CounterUpdate()
		{
			_count++;
			_counterLabel.Text = _count.ToString();
		}

		private void _cancelButton_Click(object sender, EventArgs e)
		{
			_cancelButton.Enabled = false;
			_owner.CancelLoad();
		}
	}
}
