/*
 * Offers a newer program version and walks the user through downloading or launching it. The
 * caller sets sql, Vers, bDownLoad and, optionally, strMessage before showing the form. When
 * bDownLoad is true, Load reports an update already waiting in the common application data folder
 * and arms OK to close at once. Otherwise the first OK runs StartDL. StartDL listens to sql.Update
 * for progress, repeats DownloadSetup while sql.bRetry is set, rewrites the text, raises DL_OK and
 * sets bExit. The next OK then closes the form with DialogResult.OK, and the caller reads bRemind
 * and bDoNotShow afterwards.
 */
using System;
using System.Windows.Forms;

namespace BRATEMEX
{
    internal partial class DlgDownload : Form
    {
        /// <summary>
        /// Set once StartDL has finished, whether or not the download succeeded; Cancel uses it to
        /// decide bRemind.
        /// </summary>
        private bool bDL = false;

        public SqlInfo sql;
        public bool bExit = false;
        public System.Version Vers;
        public bool bDownLoad = false;
        public bool bRemind = false;
        public String strMessage;
        /// <summary>
        /// Original vertical position of lblMessage1, saved so StartDL can move it back after Load
        /// shifted it for strMessage.
        /// </summary>
        private int LocY;

        public bool bDoNotShow
        {
            get
            {
                return chbShowMess.Checked;
            }
        }

        public event EventHandler DL_OK = null;


        public DlgDownload()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Progress handler raised by sql during DownloadSetup. A fileSize of 0 with bText set
        /// replaces the bar with a running byte count. Otherwise nProg must fit the bar's range (0
        /// to 100 by default). The Update calls repaint straight away, because StartDL's loop holds
        /// the UI thread.
        /// </summary>
        private void sql_Update(object sender, EventArgs e)
        {

            if (sql.fileSize == 0)
            {
                if (sql.bText)
                {
                    prbDL.Visible = false;
                    lblDLB.Text = "Bytes Downloaded: " + sql.TransBytes.ToString();
                    lblDLB.Visible = true;
                    lblDLB.Update();
                }
            }
            else
            {
                prbDL.Value = (int)sql.nProg;
            }

            prbDL.Update();
            this.Update();
        }

        private void DlgDownload_Load(object sender, EventArgs e)
        {

            LocY = lblMessage1.Location.Y;

            if (bDownLoad)
            {
                //Set the File Path ot be used
                sql.filePath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\DRADETIA Professional\LACII\Updates";

                label1.Text = "An updated version of LAC II is available in the folder:";
                label2.Text = sql.filePath;
                label2.Visible = true;

                lblMessage1.Text = "To install this updated version Select \"Launch now\".  Note the LAC II program will close and a Windows Explorer window will open. Open the zip file in this directory and run setup.exe to install the new version.";
                label3.Text = "Select \"Later\" to be reminded the next time the program starts.";

                prbDL.Enabled = false;
                prbDL.Visible = false;

                btnOK.Text = "Launch now";

                // OK now closes the dialog instead of starting a download.
                bExit = true;

                chbShowMess.Visible = true;

                return;
            }

            // A custom message is moved 10 pixels below label2, which is hidden in this mode.
            if (strMessage != null)
            {
                lblMessage1.Location = new System.Drawing.Point(lblMessage1.Location.X, label2.Location.Y + 10);
                lblMessage1.Text = strMessage;
            }

            label1.Text = "DRADETIA LAC II version " + Vers.ToString() + " is now available for download";
            label2.Visible = false;
        }

        private void StartDL()
        {
            // Without a connection nothing changes and bExit stays false, so OK can be pressed
            // again.
            if (!sql.ConnectionExists(true))
                return;

            this.Cursor = Cursors.WaitCursor;
            btnOK.Enabled = false;
            btnCancel.Enabled = false;

            bool bRC = false;


            // Subscribed only for this download; both exit paths below detach it. The removal
            // matches because delegates with the same target and method compare equal.
            sql.Update += new EventHandler(sql_Update);

            // A null strNameDL skips the download, and bRC stays false, so the failure text is
            // shown.
            if (sql.strNameDL != null)
            {
                lblDLprogr.Visible = true;
                this.Update();

                do
                {
                    bRC = sql.DownloadSetup();
                    this.Update();
                    this.Owner.Update();

                } while (sql.bRetry);

                lblDLprogr.Visible = false;

                if (!bRC)
                {
                    sql.Update -= new EventHandler(sql_Update);
                    this.Cursor = Cursors.Default;
                    this.Close();
                }
            }

            sql.Update -= new EventHandler(sql_Update);
            this.Cursor = Cursors.Default;

            lblMessage1.Location = new System.Drawing.Point(lblMessage1.Location.X, LocY);

            if (bRC)
            {
                label1.Text = "An updated version of LAC II has been downloaded to the folder:";
                label2.Text = sql.filePath;
                label2.Visible = true;
                lblMessage1.Text = "To install this updated version Select \"Launch Now\".  Note the LAC II program will close and a windows explorer window will open. Open the zip file in this directory and run setup.exe to install the new version.";
                label3.Text = "Select \"Later\" to be reminded the next time the program starts.";
            }
            else
            {
                label1.Visible = false;
                label2.Visible = false;
                label3.Visible = false;
                lblMessage1.Text = "           Download failed.";
            }

            btnOK.Enabled = true;
            btnCancel.Enabled = true;

            bExit = true;

            if (DL_OK != null)
                DL_OK(this, new EventArgs());

            bDL = true;
            btnOK.Text = "Launch now";
            prbDL.Visible = false;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // After a download attempt or in already-downloaded mode, OK ends the dialog with
            // DialogResult.OK.
            if (bExit)
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
                return;
            }

            StartDL();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Later asks for a reminder only when no download has been attempted in this dialog.
            if (!bDL)
            {
                bRemind = true;
            }
            else
            {
                bRemind = false;
            }

            Close();
        }


    }
}
