using System;
using System.Drawing;
using System.Windows.Forms;

using TELTANEX.VALRIBEX.Controls;

namespace VALVAVEL.telvero.UberRack.Editors
{
	/// <summary>
	/// The designer part of the tablet output-delay editor, rebuilt plainly from what the other
	/// part uses: one delay spinner for each of the eight output delay modules (column 13 of the
	/// program, delay in state variable 1, the one the channel table links), each under its
	/// output's label, and the Revert button, which puts back the delays the editor opened with.
	/// </summary>
	public partial class OutDelayTablet
	{
		private const ushort OUTPUT_DELAY_COLUMN = 13;
		private const ushort DELAY_SV = 1;

		private TeltaNexButton Revert;
		private Label[] OutputLabels = new Label[8];
		private TeltaNexSpinner[] DelaySpinners = new TeltaNexSpinner[8];

		public OutDelayTablet(TELTANEX.VALRIBEX.Storage.Object o)
			: base(o)
		{
			InitializeComponent();
			UberRackVirtualDevice vd = o.Parent as UberRackVirtualDevice;
			for (byte i = 0; i < DelaySpinners.Length; i++)
			{
				UberRackObject delay = vd != null ? vd.FindObject(OUTPUT_DELAY_COLUMN, i) : null;
				if (delay == null)
				{
					DelaySpinners[i].Enabled = false;
					continue;
				}
				OutputLabels[i].Text = delay.Name;
				DelaySpinners[i].StateVariableItems = new StateVariableItem[] { new StateVariableItem(delay, DELAY_SV) };
			}
			AttachControls(o);
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			for (int i = 0; i < DelaySpinners.Length; i++)
			{
				OutputLabels[i] = new Label();
				OutputLabels[i].Name = "OutputLabel" + (i + 1);
				OutputLabels[i].Text = "Output " + (i + 1);
				OutputLabels[i].TextAlign = ContentAlignment.MiddleCenter;
				OutputLabels[i].ForeColor = Color.White;
				OutputLabels[i].Location = new Point(12 + i * 96, 12);
				OutputLabels[i].Size = new Size(88, 20);

				DelaySpinners[i] = new TeltaNexSpinner();
				DelaySpinners[i].Name = "DelaySpinner" + (i + 1);
				DelaySpinners[i].Location = new Point(12 + i * 96, 36);
				DelaySpinners[i].Size = new Size(88, 40);
				DelaySpinners[i].TabIndex = i;

				this.Controls.Add(OutputLabels[i]);
				this.Controls.Add(DelaySpinners[i]);
			}

			this.Revert = new TeltaNexButton();
			this.Revert.Name = "Revert";
			this.Revert.Text = "Revert";
			this.Revert.Location = new Point(12 + 7 * 96, 92);
			this.Revert.Size = new Size(88, 32);
			this.Revert.TabIndex = DelaySpinners.Length;
			this.Revert.Click += new EventHandler(this.Revert_Click);
			this.Controls.Add(this.Revert);

			this.BackColor = Color.FromArgb(48, 48, 48);
			this.ClientSize = new Size(12 + 8 * 96, 136);
			this.Name = "OutDelayTablet";
			this.Text = "Output Delay";
			this.ResumeLayout(false);
		}
	}
}
