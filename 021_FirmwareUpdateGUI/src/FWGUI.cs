/*
 * Shows the firmware update view model's devices in a WinForms grid and passes cell clicks and
 * button presses on to the view model and each row's model. The constructor builds the view model,
 * routes its CloseWindow to Close, creates the controls, then binds the grid to
 * FirmwareupdateList. The form reads the view model's state back in RefreshFromViewModel, on a 250
 * ms timer tick and after each cell click. Once binding completes, each row's version combo gets
 * its own device's versions.
 */
using FirmwareUpdateGUI.Models;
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
	/// window): the devices of FirmwareUpdateViewModel in a grid with the columns
	/// FirmwareUpdateGUI.xaml binds (versions to choose, update and reboot choices, status, and
	/// Locate, Reboot Now and Release Notes buttons), the info text, and Begin Update and Close
	/// running the view model's commands. The view model changes from the update's worker, so the
	/// form reads it back on a timer.
	/// </summary>
	public class FWGUI : LegacyScreen
	{
		private readonly FirmwareUpdateViewModel _firmwareupdateViewModel;
		private DataGridView gridDevices;
		private DataGridViewComboBoxColumn colVersions;
		private DataGridViewCheckBoxColumn colUpdate;
		private DataGridViewCheckBoxColumn colReboot;
		private DataGridViewButtonColumn colLocate;
		private DataGridViewButtonColumn colRebootNow;
		private DataGridViewButtonColumn colReleaseNotes;
		private TextBox tbInfo;
		private Button bBeginUpdate;
		private Button bClose;
		private Timer timerRefresh;

		public FWGUI(IPreferences prefs, IWindowGovernor windowGovernor)
		{
			if (prefs == null || windowGovernor == null)
			{
				throw new ArgumentNullException("FWGUI constructor");
			}
			_firmwareupdateViewModel = new FirmwareUpdateViewModel(prefs, windowGovernor);
			_firmwareupdateViewModel.CloseWindow += Close;
			// Must run before the binding below, since it creates gridDevices and every control
			// RefreshFromViewModel reads.
			InitializeComponent();
			gridDevices.DataSource = new BindingSource { DataSource = _firmwareupdateViewModel.FirmwareupdateList };
			RefreshFromViewModel();
		}

		private FirmwareUpdateModel RowModel(int row)
		{
			// The grid is bound to FirmwareupdateList, so each row's bound item is that device's
			// FirmwareUpdateModel.
			return (FirmwareUpdateModel)gridDevices.Rows[row].DataBoundItem;
		}

		private void RefreshFromViewModel()
		{
			gridDevices.Invalidate();
			gridDevices.Enabled = _firmwareupdateViewModel.EnableGrid;
			// Compared first so the text is replaced and scrolled to its end only when it changed,
			// not on every timer tick.
			if (tbInfo.Text != _firmwareupdateViewModel.InfoText)
			{
				tbInfo.Text = _firmwareupdateViewModel.InfoText;
				tbInfo.SelectionStart = tbInfo.TextLength;
				tbInfo.ScrollToCaret();
			}
			bBeginUpdate.Enabled = _firmwareupdateViewModel.CanBeginUpdateCommand;
			bClose.Text = _firmwareupdateViewModel.CloseButtonText;
		}

		private void GridDataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
		{
			// Each row chooses among its own device's versions.
			foreach (DataGridViewRow row in gridDevices.Rows)
			{
				((DataGridViewComboBoxCell)row.Cells[colVersions.Index]).DataSource = RowModel(row.Index).AvailableVersions;
			}
		}

		private void GridCellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
		{
			// Cancels editing only for the version cell of a device with no versions to offer;
			// other columns are never blocked here.
			e.Cancel = e.ColumnIndex == colVersions.Index && !RowModel(e.RowIndex).HasAvailableVersions;
		}

		private void GridCellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			// Header clicks report row -1, which Rows[] would reject.
			if (e.RowIndex < 0)
			{
				return;
			}
			FirmwareUpdateModel model = RowModel(e.RowIndex);
			// The choices are read-only cells set here, so a click reaches the view model at once.
			if (e.ColumnIndex == colUpdate.Index && model.CanDeviceUpdate) model.DeviceUpdate = !model.DeviceUpdate;
			else if (e.ColumnIndex == colReboot.Index && model.CanDeviceReboot) model.DeviceReboot = !model.DeviceReboot;
			else if (e.ColumnIndex == colLocate.Index) model.LocateCommand.Execute(null);
			else if (e.ColumnIndex == colRebootNow.Index) model.RebootNowCommand.Execute(null);
			else if (e.ColumnIndex == colReleaseNotes.Index && model.HasReleaseNotes) model.ReleaseNotesCommand.Execute(null);
			// Shows the click's effect at once instead of on the next timer tick.
			RefreshFromViewModel();
		}

		private void InitializeComponent()
		{
			this.gridDevices = new DataGridView();
			this.colVersions = new DataGridViewComboBoxColumn();
			this.colUpdate = new DataGridViewCheckBoxColumn();
			this.colReboot = new DataGridViewCheckBoxColumn();
			this.colLocate = new DataGridViewButtonColumn();
			this.colRebootNow = new DataGridViewButtonColumn();
			this.colReleaseNotes = new DataGridViewButtonColumn();
			this.tbInfo = new TextBox();
			this.bBeginUpdate = new Button();
			this.bClose = new Button();
			this.timerRefresh = new Timer();
			this.SuspendLayout();
			this.gridDevices.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.gridDevices.Location = new System.Drawing.Point(8, 8);
			this.gridDevices.Size = new System.Drawing.Size(884, 320);
			this.gridDevices.AutoGenerateColumns = false;
			this.gridDevices.AllowUserToAddRows = false;
			this.gridDevices.AllowUserToDeleteRows = false;
			this.gridDevices.RowHeadersVisible = false;
			this.gridDevices.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Device", DataPropertyName = "DeviceName", ReadOnly = true });
			this.gridDevices.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Type", DataPropertyName = "DeviceType", ReadOnly = true });
			this.gridDevices.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Current Version", DataPropertyName = "CurrentVersion", ReadOnly = true });
			this.colVersions.HeaderText = "Available Versions";
			this.colVersions.DataPropertyName = "SelectedVersion";
			this.gridDevices.Columns.Add(this.colVersions);
			this.colUpdate.HeaderText = "Update";
			this.colUpdate.DataPropertyName = "DeviceUpdate";
			this.colUpdate.Width = 50;
			this.colUpdate.ReadOnly = true;
			this.gridDevices.Columns.Add(this.colUpdate);
			this.colReboot.HeaderText = "Reboot";
			this.colReboot.DataPropertyName = "DeviceReboot";
			this.colReboot.Width = 50;
			this.colReboot.ReadOnly = true;
			this.gridDevices.Columns.Add(this.colReboot);
			this.gridDevices.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Status", DataPropertyName = "DeviceStatus", ReadOnly = true, Width = 80 });
			this.gridDevices.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Progress", DataPropertyName = "PercentComplete", ReadOnly = true, Width = 60 });
			this.colLocate.HeaderText = "";
			this.colLocate.DataPropertyName = "LocateText";
			this.colLocate.Width = 70;
			this.gridDevices.Columns.Add(this.colLocate);
			this.colRebootNow.HeaderText = "";
			this.colRebootNow.Text = "Reboot Now";
			this.colRebootNow.UseColumnTextForButtonValue = true;
			this.colRebootNow.Width = 80;
			this.gridDevices.Columns.Add(this.colRebootNow);
			this.colReleaseNotes.HeaderText = "";
			this.colReleaseNotes.Text = "Release Notes";
			this.colReleaseNotes.UseColumnTextForButtonValue = true;
			this.colReleaseNotes.Width = 90;
			this.gridDevices.Columns.Add(this.colReleaseNotes);
			this.gridDevices.DataBindingComplete += GridDataBindingComplete;
			this.gridDevices.CellBeginEdit += GridCellBeginEdit;
			this.gridDevices.CellContentClick += GridCellContentClick;
			this.tbInfo.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.tbInfo.Location = new System.Drawing.Point(8, 336);
			this.tbInfo.Size = new System.Drawing.Size(884, 96);
			this.tbInfo.Multiline = true;
			this.tbInfo.ReadOnly = true;
			this.tbInfo.ScrollBars = ScrollBars.Vertical;
			this.bBeginUpdate.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.bBeginUpdate.Location = new System.Drawing.Point(716, 440);
			this.bBeginUpdate.Size = new System.Drawing.Size(88, 24);
			this.bBeginUpdate.Text = "Begin Update";
			this.bBeginUpdate.Click += (s, e) => _firmwareupdateViewModel.BeginUpdateCommand.Execute(null);
			this.bClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.bClose.Location = new System.Drawing.Point(812, 440);
			this.bClose.Size = new System.Drawing.Size(80, 24);
			this.bClose.Text = "Close";
			this.bClose.Click += (s, e) => _firmwareupdateViewModel.CloseCommand.Execute(null);
			this.timerRefresh.Interval = 250;
			this.timerRefresh.Tick += (s, e) => RefreshFromViewModel();
			this.timerRefresh.Enabled = true;
			this.Disposed += (s, e) => this.timerRefresh.Dispose();
			this.ClientSize = new System.Drawing.Size(900, 472);
			this.Controls.Add(this.gridDevices);
			this.Controls.Add(this.tbInfo);
			this.Controls.Add(this.bBeginUpdate);
			this.Controls.Add(this.bClose);
			this.Text = "Firmware Update";
			this.ResumeLayout(false);
		}
	}
}
