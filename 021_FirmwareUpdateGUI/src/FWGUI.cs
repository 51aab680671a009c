using FirmwareUpdateGUI.ViewModels;
using Foundation;
using Foundation.Interfaces;
using System;
using System.Windows.Forms;
using Utilities;

namespace FirmwareUpdateGUI
{
	/// <summary>
	/// The firmware update tool as a WinForms form (the form factory hosts it inside another
	/// window): the devices of FirmwareUpdateViewModel in a grid, Begin Update and Close run the
	/// view model's commands, as FirmwareUpdateGUI.xaml does for the WPF window.
	/// </summary>
	public class FWGUI : LegacyScreen
	{
		private readonly FirmwareUpdateViewModel _firmwareupdateViewModel;
		private DataGridView gridDevices;
		private Button bBeginUpdate;
		private Button bClose;

		public FWGUI(IPreferences prefs, IWindowGovernor windowGovernor)
		{
			if (prefs == null || windowGovernor == null)
			{
				throw new ArgumentNullException("FWGUI constructor");
			}
			_firmwareupdateViewModel = new FirmwareUpdateViewModel(prefs, windowGovernor);
			_firmwareupdateViewModel.CloseWindow += Close;
			InitializeComponent();
			gridDevices.DataSource = new BindingSource { DataSource = _firmwareupdateViewModel.FirmwareupdateList };
		}

		private void InitializeComponent()
		{
			this.gridDevices = new DataGridView();
			this.bBeginUpdate = new Button();
			this.bClose = new Button();
			this.SuspendLayout();
			this.gridDevices.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.gridDevices.Location = new System.Drawing.Point(8, 8);
			this.gridDevices.Size = new System.Drawing.Size(584, 320);
			this.bBeginUpdate.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.bBeginUpdate.Location = new System.Drawing.Point(416, 336);
			this.bBeginUpdate.Size = new System.Drawing.Size(88, 24);
			this.bBeginUpdate.Text = "Begin Update";
			this.bBeginUpdate.Click += (s, e) => _firmwareupdateViewModel.BeginUpdateCommand.Execute(null);
			this.bClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.bClose.Location = new System.Drawing.Point(512, 336);
			this.bClose.Size = new System.Drawing.Size(80, 24);
			this.bClose.Text = "Close";
			this.bClose.Click += (s, e) => _firmwareupdateViewModel.CloseCommand.Execute(null);
			this.ClientSize = new System.Drawing.Size(600, 368);
			this.Controls.Add(this.gridDevices);
			this.Controls.Add(this.bBeginUpdate);
			this.Controls.Add(this.bClose);
			this.Text = "Firmware Update";
			this.ResumeLayout(false);
		}
	}
}
