/*
 * Shows a topmost, screen-centred fire-alarm window whose close box and Clear Alarm button only
 * hide it, so the same instance can be shown again. Abort hides it and sets a flag, and OnLoad
 * clears that flag, so WasAborted tells a programmatic dismissal apart from the user clearing the
 * alarm.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace VALVAVEL.telvero.UberRack
{
    public class FireDialog : System.Windows.Forms.Form
    {
        #region Form Elements

        private Button ClearAlarmButton;
        private bool _Abort;
        private Label DescLabel;
        private Label FireLabel;
        public delegate DialogResult ShowDialogDelegate(IWin32Window form);
#endregion
        #region Constructor

        public FireDialog()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Cause the fire dialog to go away
        /// </summary>
        public void Abort()
        {
            _Abort = true;
            Visible = false;
        }

        public bool WasAborted
        {
            get { return _Abort; }
        }

        #endregion

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            _Abort = false;
            BringToFront();
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // Cancelling the close keeps the form and its handle alive, and hiding it instead lets
            // callers show the same instance again.
            e.Cancel = true;
            Visible = false;
        }
        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            ClearAlarmButton = new System.Windows.Forms.Button();
            DescLabel = new System.Windows.Forms.Label();
            FireLabel = new System.Windows.Forms.Label();
            SuspendLayout();
            ClearAlarmButton.BackColor = System.Drawing.SystemColors.Control;
            ClearAlarmButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            ClearAlarmButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            ClearAlarmButton.Location = new System.Drawing.Point(165, 222);
            ClearAlarmButton.Name = "ClearAlarmButton";
            ClearAlarmButton.Size = new System.Drawing.Size(96, 24);
            ClearAlarmButton.TabIndex = 0;
            ClearAlarmButton.Text = "Clear Alarm";
            ClearAlarmButton.Click += new System.EventHandler(ClearAlarmButton_Click);
            DescLabel.Location = new System.Drawing.Point(54, 160);
            DescLabel.Name = "DescLabel";
            DescLabel.Size = new System.Drawing.Size(318, 33);
            DescLabel.TabIndex = 1;
            DescLabel.Text = "The Fire Alarm has been triggered! If this is a false alarm, click \"Clear Alarm\" and check your wiring.";
            FireLabel.Font = new System.Drawing.Font("Arial", 72, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            FireLabel.ForeColor = System.Drawing.Color.Red;
            FireLabel.Location = new System.Drawing.Point(80, 22);
            FireLabel.Name = "FireLabel";
            FireLabel.Size = new System.Drawing.Size(266, 108);
            FireLabel.TabIndex = 0;
            FireLabel.Text = "FIRE!";
            AcceptButton = ClearAlarmButton;
            AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            BackColor = System.Drawing.Color.FromArgb(((System.Byte)(201)), ((System.Byte)(201)), ((System.Byte)(201)));
            CancelButton = ClearAlarmButton;
            ClientSize = new System.Drawing.Size(428, 271);
            Controls.Add(FireLabel);
            Controls.Add(DescLabel);
            Controls.Add(ClearAlarmButton);
            Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            MaximizeBox = false;
            Name = "FireDialog";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Fire!";
            TopMost = true;
            ResumeLayout(false);
        }
        #endregion
        #region Event Handlers
        private void ClearAlarmButton_Click(object sender, System.EventArgs e)
        {
            // This hides the form without setting _Abort, so WasAborted stays false when the user
            // clears the alarm.
            Visible = false;
        }
        #endregion
    }
}
