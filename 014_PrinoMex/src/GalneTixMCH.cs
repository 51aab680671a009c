using CrownCommon;
using CyriTix;
using Foundation;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Storage;
using System;
using System.Windows.Forms;
using Object = TELTANEX.VALRIBEX.Storage.Object;

namespace PrinoMex
{
    public class GalneTixMCH : GalneTix
    {
        System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Constructor for GalneTixMCH
        /// </summary>
        /// <param name="node"></param>
        /// <param name="formType"></param>
        public GalneTixMCH(Node node, FormTypes formType)
            : base(node, formType)
        {
            // Prepare the form
            InitializeComponent();
            Text = string.Format("{0} - {1}", node.Address, node.Name);

            // Enable the timer
            offlineStoreTimer.Enabled = true;

            // Get Help Touchpoint
            helpContents = ((CrownBaseNode)(node as CrownNode)).GetHelpFileName(250);

            // Send commands to the device for all objects in the Workspace on Transition from Offline to Online
            miTools.Visible = (formType != FormTypes.Workspace);

            // Shows the copy and paste speaker items on the Edit menu; the drop-down handler only
            // updates their enabled state while this is set.
            DisplayCopyPasteSpeakerOnMenu = true;
        }

        protected override void miEdit_DropDownOpening(object sender, EventArgs e)
        {
            if (DisplayCopyPasteSpeakerOnMenu)
            {
                // Each paste item is enabled only when the clipboard format equals this form's
                // class ID, so input and speaker data, or 4- and 8-channel data, cannot be pasted
                // across.
                miPasteInputProcessing.Enabled = (Object.GetClipboardFormat() == (uint)GetObjClassID(0));
                miPasteSpeakerProcessing.Enabled = (Object.GetClipboardFormat() == (uint)GetObjClassID(1));
            }
            base.miEdit_DropDownOpening(sender, e);
        }

        private UInt16 GetNumChannels()
        {
            // Node manager class 33 is the eight-channel device; every other class is treated as
            // four channels, so channel loops and clipboard class IDs follow this value.
            return ((Node)node).NodeManager.ClassID == 33 ? (UInt16)8 : (UInt16)4;
        }

        /// <summary>
        /// which 0 selects the input-processing ID and any other value the speaker-processing ID;
        /// the same ID is both the container class and the clipboard format. Example: eight
        /// channels with which 0 gives 264, four channels gives 262.
        /// </summary>
        private UInt16 GetObjClassID(byte which)
        {
            if (which == 0)
            {
                if (GetNumChannels() == 8)
                {
                    return 264;
                }
                else
                {
                    return 262;
                }
            }
            else
            {
                if (GetNumChannels() == 8)
                {
                    return 265;
                }
                else
                {
                    return 263;
                }
            }
        }

        private CrownBaseObj BuildInputProcessingObject()
        {
            CrownBaseObj wkObj = new CrownBaseObj(GetObjClassID(0),0,((Node)node).VirtualDevices[0]);

            CrownBaseObj obj = null;

            for (byte i = 1; i <= GetNumChannels(); ++i)
            {
                // Each channel index (1..channel count) adds only the objects the node returns; a
                // null lookup is skipped, so the container can hold fewer entries than channels
                // times three.
                obj = (node as CrownNode).GetObject(
                    (byte)4,
                    (byte)14, i);
                if (obj != null)
                {
                    wkObj.Objects.Add(obj);
                }

                obj = (node as CrownNode).GetObject(
                    (byte)4,
                    (byte)16, i);
                if (obj != null)
                {
                    wkObj.Objects.Add(obj);
                }

                obj = (node as CrownNode).GetObject(
                    (byte)4,
                    (byte)34, i);
                if (obj != null)
                {
                    wkObj.Objects.Add(obj);
                }
            }

            return wkObj;
        }
        private CrownBaseObj BuildSpeakerProcessingObject()
        {
            CrownBaseObj wkObj = new CrownBaseObj(GetObjClassID(1), 0, ((Node)node).VirtualDevices[0]);

            CrownBaseObj obj = null;

            for (byte i = 1; i <= GetNumChannels(); ++i)
            {
                // Speaker processing gathers five object types per channel; copy and paste build
                // through this same method, so the order matches on both sides.
                obj = (node as CrownNode).GetObject(
                    (byte)5,
                    (byte)15, i);
                if (obj != null)
                {
                    wkObj.Objects.Add(obj);
                }

                obj = (node as CrownNode).GetObject(
                    (byte)5,
                    (byte)16, i);
                if (obj != null)
                {
                    wkObj.Objects.Add(obj);
                }

                obj = (node as CrownNode).GetObject(
                    (byte)5,
                    (byte)24, i);
                if (obj != null)
                {
                    wkObj.Objects.Add(obj);
                }

                obj = (node as CrownNode).GetObject(
                    (byte)5,
                    (byte)35, i);
                if (obj != null)
                {
                    wkObj.Objects.Add(obj);
                }

                obj = (node as CrownNode).GetObject(
                    (byte)5,
                    (byte)36, i);
                if (obj != null)
                {
                    wkObj.Objects.Add(obj);
                }
            }

            return wkObj;
        }

        protected override void miCopyInputProcessing_Click(object sender, EventArgs e)
        {
            //Copy the Input Processing objects that belong to this node to the clipboard
            BuildInputProcessingObject().CopyToClipboard(GetObjClassID(0));
        }

        protected override void miPasteInputProcessing_Click(object sender, EventArgs e)
        {
            //Paste the Input Processing objects from the clipboard onto this device
            if (Object.GetClipboardFormat() == GetObjClassID(0))
            {
                // The container is rebuilt from the live node objects so the paste writes into
                // this device's own objects rather than into new ones.
                Object obj = BuildInputProcessingObject();
                obj.PasteFromClipboard();
                // Send the commands to make the pasted object go online
                // If this is an offline device we’ll just send it to the Store
                foreach (Object item in obj.Objects.Collection)
                {
                    // Every non-sensor state variable raises a value-changed notification so the
                    // pasted values are sent to the device, or stored while offline; sensors are
                    // skipped because they carry readings, not settings.
                    foreach (CrownBaseSV csv in item.StateVariables.Collection)
                    {
                        if (!csv.IsSensor)
                        {
                            csv.FireAppNotification(null, eSvChangeType.eValueChanged);
                        }
                    }
                }
            }
        }

        protected override void miCopySpeaker_Click(object sender, EventArgs e)
        {
            // Copy the Processing objects that belong to this node to the clipboard
            BuildSpeakerProcessingObject().CopyToClipboard(GetObjClassID(1));
        }

        protected override void miPasteSpeaker_Click(object sender, EventArgs e)
        {
            // Paste the Processing objects from the clipboard onto this device
            if (Object.GetClipboardFormat() == GetObjClassID(1))
            {
                // Same order as the input paste: build from the node's objects, paste into them,
                // then notify so the values go out.
                Object obj = BuildSpeakerProcessingObject();
                obj.PasteFromClipboard();
                // Send the commands to make the pasted object go online
                // If this is an offline device we’ll just send it to the Store
                foreach (Object item in obj.Objects.Collection)
                {
                    foreach (CrownBaseSV csv in item.StateVariables.Collection)
                    {
                        if (!csv.IsSensor)
                        {
                            csv.FireAppNotification(null, eSvChangeType.eValueChanged);
                        }
                    }
                }
            }
        }

        public void SetTextAndFontSize(TeltaNexLabel label, string s)
        {
            //Sets the label text, and then adjusts the font size to make it print on one line
            float fontsize = 8;
            label.Text = s;
            label.Font = new System.Drawing.Font("Tahoma", fontsize);  // Start with 8 point size
            // The Graphics and each replaced Font are not disposed here.
            System.Drawing.Graphics g = label.CreateGraphics();
            System.Drawing.SizeF size = g.MeasureString(s, label.Font);

            // reduce the font size if the text will not fit on one line
            while (size.Width > label.Width)
            {
                fontsize -= 0.5f;
                label.Font = new System.Drawing.Font("Tahoma", fontsize);
                size = g.MeasureString(s, label.Font);
            }
        }
        /// <summary>
        /// Parameterless constructor only builds the layout; node-based setup such as the title,
        /// timer and help lookup does not run.
        /// </summary>
        public GalneTixMCH()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScrollMinSize = new System.Drawing.Size(348, 266);
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(294, 268);
            this.Name = "GalneTixMCH";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
