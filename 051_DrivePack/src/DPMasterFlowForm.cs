/*
 * Runs a device master panel that shows or hides per-channel controls for up to three channels. A
 * menu item opens a factory master form, chosen by the model label's text, through
 * LaunchProductForm. Product forms get an id holding only this form's instance byte, and they
 * replace this form, which closes. Multi-channel child forms add their form number to that
 * instance and open beside this form. Each launch passes the current panel name to the new form,
 * shows a wait cursor, logs and swallows any exception, and restores the earlier cursor.
 */
namespace DrivePack
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Foundation;
    using TELTANEX.VALRIBEX.AudioMath;
    using TELTANEX.VALRIBEX.Controls;
    using TELTANEX.VALRIBEX.Storage;
    using Utilities;

    /// <summary>
    /// Summary description for MasterPanel.
    /// 
    /// This file defines the content of the Master Panel
    /// </summary>
    public partial class DPMasterFlowForm : CyriTix.CrownMasterProductForm
    {
        /// <summary>
        /// Shows channel 2 controls and the mid panel when numChan is at least 2, and channel 3
        /// controls and the hi panel only when it equals 3. Channel 1 controls are never touched.
        /// For example, numChan 2 shows channel 2 and hides channel 3, while 0 or 1 hides both.
        /// </summary>
        private void SetVisible(int numChan)
        {
            // The chained assignment evaluates the comparison once and gives every listed control
            // the same Visible value.
            lblChannel2.Visible =
                piXOver2.Visible =
                piOutEQ2.Visible =
                piOutDelay2.Visible =
                piOutLimiter2.Visible =
                piAmp2.Visible =
                piLoad2.Visible =
                ilThermal2.Visible =
                ilReady2.Visible = plMid.Visible = (numChan >= 2);

            lblChannel3.Visible =
                piXOver3.Visible =
                piOutEQ3.Visible =
                piOutDelay3.Visible =
                piOutLimiter3.Visible =
                piAmp3.Visible =
                piLoad3.Visible =
                ilThermal3.Visible =
                ilReady3.Visible = plHi.Visible = (numChan == 3);

            // The factory item is always hidden here, and the table item follows only the node's
            // flag, whatever numChan is.
            this.piFactory.Visible = false;
            // Expects the node to be a DrivePackBase; with any other type the as cast yields null
            // and reading FactoryGuy throws.
            if ((this.node as DrivePackBase).FactoryGuy)
            {
                this.piTable.Visible = true;
            }
            else
            {
                this.piTable.Visible = false;
            }
        }


        /// <summary>
        /// Picks the factory form by exact, case-sensitive match of the model label text, and each
        /// matched model passes its own form id.
        /// </summary>
        private void openFactoryMasterPanelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.lblModelName.Text == "DRADETIA VPSB7118AN")
            {
                DPMasterVPSB7118AN child = new DPMasterVPSB7118AN(_NodeList);
                LaunchProductForm(child, 117);
            }
            else if (this.lblModelName.Text == "DRADETIA VT4881AN")
            {
                DPMasterVT4881AN child = new DPMasterVT4881AN(_NodeList);
                LaunchProductForm(child, 119);
            }
            else if (this.lblModelName.Text == "DRADETIA VPSB7118CN")
            {
                DPMasterVPSB7118CN child = new DPMasterVPSB7118CN(_NodeList);
                LaunchProductForm(child, 118);
            }
            else if (this.lblModelName.Text == "DRADETIA VT4881CN")
            {
                DPMasterVT4881CN child = new DPMasterVT4881CN(_NodeList);
                LaunchProductForm(child, 120);
            }
            else if (this.lblModelName.Text == "DRADETIA VT4882AN")
            {
                DPMasterVT4882AN child = new DPMasterVT4882AN(_NodeList);
                LaunchProductForm(child, 105);
            }
            else if (this.lblModelName.Text == "DRADETIA VT4887AN")
            {
                DPMasterVT4887AN child = new DPMasterVT4887AN(_NodeList);
                LaunchProductForm(child, 121);
            }
            else if (this.lblModelName.Text == "DRADETIA VP7212AN")
            {
                DPMasterVP7212AN child = new DPMasterVP7212AN(_NodeList);
                LaunchProductForm(child, 111);
            }
            else if (this.lblModelName.Text == "DRADETIA VP7215AN")
            {
                DPMasterVP7215AN child = new DPMasterVP7215AN(_NodeList);
                LaunchProductForm(child, 113);
            }
            else if (this.lblModelName.Text == "DRADETIA VP7315AN")
            {
                DPMasterVP7315AN child = new DPMasterVP7315AN(_NodeList);
                LaunchProductForm(child, 115);
            }
            else if (this.lblModelName.Text == "DRADETIA VT4882CN")
            {
                DPMasterVT4882CN child = new DPMasterVT4882CN(_NodeList);
                LaunchProductForm(child, 106);
            }
            else if (this.lblModelName.Text == "DRADETIA VT4887CN")
            {
                DPMasterVT4887CN child = new DPMasterVT4887CN(_NodeList);
                LaunchProductForm(child, 122);
            }
            else if (this.lblModelName.Text == "DRADETIA VP7212CN")
            {
                DPMasterVP7212CN child = new DPMasterVP7212CN(_NodeList);
                LaunchProductForm(child, 112);
            }
            else if (this.lblModelName.Text == "DRADETIA VP7215CN")
            {
                DPMasterVP7215CN child = new DPMasterVP7215CN(_NodeList);
                LaunchProductForm(child, 114);
            }
            else if (this.lblModelName.Text == "DRADETIA VP7315CN")
            {
                DPMasterVP7315CN child = new DPMasterVP7315CN(_NodeList);
                LaunchProductForm(child, 116);
            }
            else if (this.lblModelName.Text == "DRADETIA VT4888AN")
            {
                DPMasterVT4888AN child = new DPMasterVT4888AN(_NodeList);
                LaunchProductForm(child, 103);
            }
            else if (this.lblModelName.Text == "DRADETIA VT4888CN")
            {
                DPMasterVT4888CN child = new DPMasterVT4888CN(_NodeList);
                LaunchProductForm(child, 104);
            }
            else if (this.lblModelName.Text == "DRADETIA VT4880AN")
            {
                DPMasterVT4888AN child = new DPMasterVT4888AN(_NodeList);
                LaunchProductForm(child, 109);
            }
            else if (this.lblModelName.Text == "DRADETIA VT4880CN")
            {
                DPMasterVT4888CN child = new DPMasterVT4888CN(_NodeList);
                LaunchProductForm(child, 110);
            }
            else if (this.lblModelName.Text == "DRADETIA VT4889AN")
            {
                DPMasterVT4888AN child = new DPMasterVT4888AN(_NodeList);
                LaunchProductForm(child, 107);
            }
            else if (this.lblModelName.Text == "DRADETIA VT4889CN")
            {
                DPMasterVT4888CN child = new DPMasterVT4888CN(_NodeList);
                LaunchProductForm(child, 108);
            }
            else
            {
                DPMasterBasicForm child = new DPMasterBasicForm(_NodeList);
                // Used for any label text not listed above, including an empty label.
                LaunchProductForm(child, 99);
            }
        }

        /// <summary>
        /// Launch Child Form - this launches a Product Form from
        /// a product master form. 
        /// </summary>
        /// <param name="childForm"></param>
        /// <param name="thisFormID"></param>
        public void LaunchProductForm(CyriTix.CrownMasterProductForm childForm, int thisFormID)
        {
            // The catch below handles every exception, so the saved cursor is put back whether or
            // not the launch fails.
            Cursor old_cursor = System.Windows.Forms.Cursor.Current;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            try
            {
                if (childForm != null)
                {
                    
                    // Passing the name first lets the child start with this panel's name.
                    childForm.NameChanged(this._Name);

                    // Keeps only bits 16-23 of this form's address object, the instance byte; for
                    // example 0x12345678 gives 0x00340000.
                    int instance = (int)((IQNetAddress)this.FormId).obj & 0xFF0000;

                    // Product forms use type byte 1 and carry the instance alone as their number.
                    FormId childFormId = new FormId(0, (byte)1, (uint)instance);


                    // The proxy is handed to the application's display panel, which shows the
                    // child form.
                    FormProxy fpFormProxy = new FormProxy(childForm, childFormId, new FormsAvailable(1), FormTypes.Product);
                    TeltaNexApplication.IDisplayPanel.DisplayPanel(fpFormProxy);
                    childForm.IsRecyclePoint = false;
                    // The child takes this form's position before this form closes, so it appears
                    // in the same place and replaces it.
                    childForm.Location = new Point(this.Location.X, this.Location.Y);
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                // Any failure, including one in Close, is logged and not rethrown, so the caller
                // never sees it.
                EventLog.TeltaNexLog.Log(ex);
            }
            System.Windows.Forms.Cursor.Current = old_cursor;
        }


        /// <summary>
        /// Launch Child Form - this launches a multi-channel form.
        /// The form ID is aggregated with the current instance to create the 
        /// form number of the child form.
        /// </summary>
        /// <param name="childForm"></param>
        /// <param name="thisFormID"></param>
        public void LaunchChildForm(CyriTix.CrownMasterControlForm childForm, int thisFormID)
        {
            Cursor old_cursor = System.Windows.Forms.Cursor.Current;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            try
            {
                if (childForm != null)
                {

                    // Passing the name first lets the child start with this panel's name.
                    childForm.NameChanged(this._Name);

                    // The same masking as in LaunchProductForm: 0x12345678 gives 0x00340000.
                    int instance = (int)((IQNetAddress)this.FormId).obj & 0xFF0000;
                    // The instance is already in bits 16-23, so the child form keeps it there.
                    int formNumber = thisFormID + instance;
                    
                    // Type byte 2 is used for these child forms, which differs from the product
                    // forms above. For example, thisFormID 5 with instance 0x340000 gives
                    // 0x340005. Because the parts are added, thisFormID must stay below 0x10000 or
                    // it would spill into the instance bits.
                    FormId childFormId = new FormId(0, (byte)2, (uint)formNumber);

                    FormProxy fpFormProxy = new FormProxy(childForm, childFormId, new FormsAvailable(1), FormTypes.Product);
                    // Unlike LaunchProductForm, this form stays open and its location is not
                    // passed on.
                    TeltaNexApplication.IDisplayPanel.DisplayPanel(fpFormProxy);
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and swallowed here too, so the cursor below is always
                // restored.
                EventLog.TeltaNexLog.Log(ex);
            }
            System.Windows.Forms.Cursor.Current = old_cursor;
        }        

        //Inherited Method
        /// <summary>
        /// Name Changed Handler
        /// </summary>
        /// <param name="newPanelName"></param>
        public override void NameChanged(string newPanelName)
        {
            // Only stores the name; both launch methods later pass it on to the form they open.
            this._Name = newPanelName;
        }


        #region -------------------- CONSTRUCTOR --------------------
        /// <summary>
        /// The given constructor which creates & initializes
        /// the Master Panel.
        /// </summary>
        public DPMasterFlowForm()
        {
            // Builds the designer-defined controls that SetVisible and the launch methods use.
            InitializeComponent();
        }
        #endregion


        #region -------------------- USER INTERFACE --------------------

        //Clean up any used resources.
        protected override void Dispose(bool disposing)
        {
            // components holds designer-created resources and can be null when none were made. It
            // is released only on an explicit dispose, before the base class releases the form
            // itself.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
