/*
 * Preset helpers for CrownBaseNode devices. They show the current preset name on a label with a
 * font shrunk to fit, and keep one colour byte per preset in a state variable on the node's preset
 * object. They also set colour swatch images, run the store and recall dialogs, and choose
 * store-button images by the parent form's type. The store dialog path goes StorePreset, then
 * UpdatePresetColor, then SetPresetColors, which fires a change notification, and when offline it
 * also refreshes the label through UpdateCurrentPresetName. Store and recall set
 * TeltaNexStorage.IsDirty once the node has been changed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Foundation;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Storage;
using System.Text.RegularExpressions;
using Object = TELTANEX.VALRIBEX.Storage.Object;

namespace CyriTix
{
    public class BraveRiaPresets
    {
        #region Utility Methods
        /// <summary>
        /// Finds, in ID order, the first CrownBaseSV on the preset object whose name contains
        /// "Current Preset Name" in any case. The pattern has no anchors, so a longer name that
        /// includes it also matches. Returns -1 when there is no preset object or no match. The
        /// node must be a CrownBaseNode, because the as cast gives null for any other type and the
        /// call would then throw.
        /// </summary>
        public static int GetCurrentPresetNameSVID(Node node)
        {
            Regex currentPresetNameRegex = new Regex(@"Current Preset Name", RegexOptions.Compiled | RegexOptions.IgnoreCase);
            Object presetObj = (node as CrownBaseNode).GetPresetObject();
            if(presetObj != null)
            {
                var temp = presetObj.StateVariables.IDOrderedCollection
                    .OfType<CrownBaseSV>()
                    .Where(sv => currentPresetNameRegex.IsMatch(sv.Name));
                if (temp.Count() > 0)
                    return temp.First().ID;
                else
                    return -1;
            }
            return -1;
        }
        #region Preset Color Label
        /// <summary>
        /// Writes "number: name" to the label, for example presetNr 3 with stored name "Live" gives
        /// "3: Live". "Access Controlled" stays when there is no preset object or the name state
        /// variable cannot be found. A null label or a node that is not a CrownBaseNode leaves
        /// everything unchanged.
        /// </summary>
        public static void UpdateCurrentPresetName(System.Windows.Forms.Control lblPresetSelect, Node node, ushort presetNr)
        {
            if (lblPresetSelect != null && node is CrownBaseNode)
            {
                string selectedPreset = "Access Controlled";
                Object presetObject = (node as CrownBaseNode).GetPresetObject();
                if (presetObject != null)
                {
                    ushort presetNameID = (node as CrownBaseNode).PresetNameID(presetNr);
                    /// CDi3 doesn't have a preset name SV, but preset name can be read from a DeviceStateVariable.
                    if (node.ClassID == (UInt16)NodeTypes.CDi3)
                    {
                        selectedPreset = UpdateCDi3CurrentPresetName(node, presetNr, selectedPreset, presetObject, presetNameID);
                    }
                    else
                    {
                        // A presetNameID of 0 is treated as no name variable for non-CDi3 nodes.
                        // The CDi3 branch checks only Contains.
                        if (presetNameID != 0 && presetObject.StateVariables.Contains(presetNameID))
                        {
                            object name = presetObject.StateVariables[presetNameID].Value;
                            selectedPreset = string.Format("{0}: {1}", presetNr, name);
                            //Set current preset name so that it can be compared later for dirty flags
                            int currentPresetNameID = GetCurrentPresetNameSVID(node);
                            if (currentPresetNameID >= 0 && presetObject.StateVariables.Contains((ushort)currentPresetNameID))
                            {
                                // The current preset name is written only when that variable
                                // exists, and -1 from the lookup skips it.
                                presetObject.StateVariables[(ushort)currentPresetNameID].SetValue(null, name);
                            }
                        }
                    }
                }
                // The font is fitted to the final text before the text is assigned, so the label
                // is laid out once at the chosen size.
                SetPresetNameFontSize(lblPresetSelect, selectedPreset);
                // Annotations show text through TextLines and also get the full name as a tooltip
                // in case the shrunken font still clips it. Other controls use Text.
                if (lblPresetSelect is TeltaNexAnnotation)
                {
                    (lblPresetSelect as TeltaNexAnnotation).TextLines = new string[] { selectedPreset };
                    (lblPresetSelect as TeltaNexAnnotation).ToolTipText = selectedPreset;
                }
                else
                    lblPresetSelect.Text = selectedPreset;
            }
        }

        /// <summary>
        /// Returns the incoming selectedPreset unchanged when the name variable is absent. While
        /// the node is offline the name is also copied into the device's last-preset-name variable,
        /// and that copy is skipped if the variable is null.
        /// </summary>
        private static string UpdateCDi3CurrentPresetName(Node node, 
                                                    ushort presetNr, 
                                                    string selectedPreset, 
                                                    Object presetObject, 
                                                    ushort presetNameID)
        {
            if (presetObject.StateVariables.Contains(presetNameID))
            {
                object name = presetObject.StateVariables[presetNameID].Value;
                selectedPreset = string.Format("{0}: {1}", presetNr, name);
                //Store the preset name when offline so that it can be used as current preset name.
                if (!node.Online)
                {
                    IDeviceStateVariable lastPresetNameSV = (node as CrownBaseNode).GetLastPresetNameSV();
                    if (lastPresetNameSV != null)
                    {
                        lastPresetNameSV.SetValue(null, name);
                    }
                }
            }

            return selectedPreset;
        }

        /// <summary>
        /// Starts at Tahoma 8 and drops by 0.5 while the measured width exceeds the label width,
        /// stopping at 6. For example, text 120 wide on a 100-wide label tries 7.5, 7, 6.5 and 6 at
        /// most, and 6 is kept even if the text still does not fit. A disposed label is left alone.
        /// </summary>
        public static void SetPresetNameFontSize(Control lbl, string s)
        {
            if (!lbl.IsDisposed)
            {
                float emSize = 8F;
                lbl.Font = new Font("Tahoma", emSize);
                Graphics g = lbl.CreateGraphics();
                SizeF size = g.MeasureString(s, lbl.Font);
                while (size.Width > lbl.Width && emSize > 6F)
                {
                    emSize -= 0.5F;
                    lbl.Font = new Font("Tahoma", emSize);
                    size = g.MeasureString(s, lbl.Font);
                }
            }
        }
        /// <summary>
        /// Only the class IDs listed here support preset colours, and every other class ID returns
        /// false. GetPresetColors, SetPresetColors and UpdatePresetColor all gate on this list.
        /// </summary>
        public static bool NodeSupportPresetColors(Node node)
        {
            switch (node.ClassID)
            {
                case (UInt16)NodeTypes.DigitThree:
                case (UInt16)NodeTypes.VT4880:
                case (UInt16)NodeTypes.VT4881:
                case (UInt16)NodeTypes.VT4888:
                case (UInt16)NodeTypes.DigitThreeVt:
                case (UInt16)NodeTypes.DPDAMCIPVerticalRackNode:
                case (UInt16)NodeTypes.IqRPU2Node:
                case (UInt16)NodeTypes.IqRackPowerSupply:
                case (UInt16)NodeTypes.IqRack4:
                case (UInt16)NodeTypes.Rack4Node:
                case (UInt16)NodeTypes.DPDA_DSP:
                case (UInt16)NodeTypes.DigitThreeVtx:
                case (UInt16)NodeTypes.DigitThreeCom:
                case (UInt16)NodeTypes.VT4882:
                case (UInt16)NodeTypes.VT4889:
                case (UInt16)NodeTypes.CHMasterDSPNode_DCi_N:
                case (UInt16)NodeTypes.CHMasterDSPNode_DCi_H:
                case (UInt16)NodeTypes.CHMasterDSPNode_DCi_D:
                case (UInt16)NodeTypes.CHMasterDSPNode_DCi_G:
                case (UInt16)NodeTypes.MasterDSPNode_DRADETIA_PP:
                case (UInt16)NodeTypes.MasterDSPNode_DRADETIA_SRX:
                case (UInt16)NodeTypes.CHMasterDSPNode_ITHD4:
                case (UInt16)NodeTypes.MasterDSPNode_ITHD4:
                case (UInt16)NodeTypes.MasterDSPNode_ES_TD308M:
                case (UInt16)NodeTypes.CHMasterDSPNode_ES_TD308M:
                case (UInt16)NodeTypes.DCiDA:
                    {
                        return true;
                    }
                default:
                    return false;
            }
        }
        /// <summary>
        /// The result is a constant, so every supported node keeps its colours in the same state
        /// variable ID of its preset object.
        /// </summary>
        public static ushort GetPresetColorSVID(Node node)
        {
            /// Always get from the product CURRENT PRESET SVID
            /// that way all nodes supporting it use the same one.
            return 0;
        }
        /// <summary>
        /// Returns one colour byte per preset name ID. Unsupported nodes get an empty array. When
        /// the stored array's length differs from the preset count, a zero-filled array of the
        /// right length is written back and returned. For example, 16 presets with 8 stored bytes
        /// gives 16 zeros.
        /// </summary>
        public static byte[] GetPresetColors(Node node)
        {
            byte[] presetColors = new byte[0];
            if (NodeSupportPresetColors(node) && node is CrownBaseNode)
            {
                presetColors = new byte[(node as CrownBaseNode).GetPresetNameIDs().Length];
                var colorSvid = GetPresetColorSVID(node);
                byte[] storedPresetColors = (byte[])(node as CrownBaseNode).GetPresetObject().StateVariables[colorSvid].Value;
                if (storedPresetColors.Length == presetColors.Length)
                    presetColors = storedPresetColors;
                else
                    SetPresetColors(node, presetColors);
            }
            return presetColors;
        }
        /// <summary>
        /// The write happens only when newColors has exactly one byte per preset name ID, and any
        /// other length is dropped without notice. The change notification goes out after the value
        /// is set, so listeners read the new array.
        /// </summary>
        public static void SetPresetColors(Node node, byte[] newColors)
        {
            if (NodeSupportPresetColors(node) && node is CrownBaseNode
                && newColors.Length == (node as CrownBaseNode).GetPresetNameIDs().Length)
            {
                var presetColorSVID = GetPresetColorSVID(node);
                (node as CrownBaseNode).GetPresetObject().StateVariables[presetColorSVID].Value = newColors;
                (node as CrownBaseNode).GetPresetObject().StateVariables[presetColorSVID].FireChangeNotification(node as CrownBaseNode, eSvChangeType.PresetColorChanged);
            }
        }
        /// <summary>
        /// For each of the eight swatches, the one whose enum index equals selectedColorIndex gets
        /// its Selected image and is brought to the front so it draws over its neighbours. All
        /// others get the plain square. An index matching none leaves every swatch plain.
        /// </summary>
        public static void SetupColorPicker(ushort selectedColorIndex, PresetColorLabels presetLabels)
        {
            if (selectedColorIndex != (UInt16)PresetColorEnum.BlueColorIndex)
                presetLabels.lblBlue.BackgroundImage = Properties.Resources.Square_Blue;
            else
            {
                presetLabels.lblBlue.BackgroundImage = Properties.Resources.Selected_Blue;
                presetLabels.lblBlue.BringToFront();
            }

            if (selectedColorIndex != (UInt16)PresetColorEnum.DarkGreyColorIndex)
                presetLabels.lblGrey.BackgroundImage = Properties.Resources.Square_DarkGrey;
            else
            {
                presetLabels.lblGrey.BackgroundImage = Properties.Resources.Selected_DarkGrey;
                presetLabels.lblGrey.BringToFront();
            }

            if (selectedColorIndex != (UInt16)PresetColorEnum.RedColorIndex)
                presetLabels.lblRed.BackgroundImage = Properties.Resources.Square_Red;
            else
            {
                presetLabels.lblRed.BackgroundImage = Properties.Resources.Selected_Red;
                presetLabels.lblRed.BringToFront();
            }

            if (selectedColorIndex != (UInt16)PresetColorEnum.GreenColorIndex)
                presetLabels.lblGreen.BackgroundImage = Properties.Resources.Square_Green;
            else
            {
                presetLabels.lblGreen.BackgroundImage = Properties.Resources.Selected_Green;
                presetLabels.lblGreen.BringToFront();
            }

            if (selectedColorIndex != (UInt16)PresetColorEnum.VioletColorIndex)
                presetLabels.lblViolet.BackgroundImage = Properties.Resources.Square_Violet;
            else
            {
                presetLabels.lblViolet.BackgroundImage = Properties.Resources.Selected_Violet;
                presetLabels.lblViolet.BringToFront();
            }

            if (selectedColorIndex != (UInt16)PresetColorEnum.GoldColorIndex)
                presetLabels.lblGold.BackgroundImage = Properties.Resources.Square_Gold;
            else
            {
                presetLabels.lblGold.BackgroundImage = Properties.Resources.Selected_Gold;
                presetLabels.lblGold.BringToFront();
            }

            if (selectedColorIndex != (UInt16)PresetColorEnum.AquaColorIndex)
                presetLabels.lblAqua.BackgroundImage = Properties.Resources.Square_Aqua;
            else
            {
                presetLabels.lblAqua.BackgroundImage = Properties.Resources.Selected_Aqua;
                presetLabels.lblAqua.BringToFront();
            }

            if (selectedColorIndex != (UInt16)PresetColorEnum.OrangeColorIndex)
                presetLabels.lblOrange.BackgroundImage = Properties.Resources.Square_Orange;
            else
            {
                presetLabels.lblOrange.BackgroundImage = Properties.Resources.Selected_Orange;
                presetLabels.lblOrange.BringToFront();
            }
        }
        /// <summary>
        /// presetNumber is used as a zero-based index into the colour array and must be below the
        /// preset count, or the array access throws. SetPresetColors runs only when the array was
        /// rebuilt or the byte actually changed.
        /// </summary>
        public static void UpdatePresetColor(Node node, ushort presetNumber, byte presetColor)
        {
            if (node is CrownBaseNode && NodeSupportPresetColors(node))
            {
                bool isDirty = false;
                var presetColors = GetPresetColors(node);
                var numPresets = (node as CrownBaseNode).GetPresetNameIDs().Length;
                if (presetColors.Length != numPresets)
                {
                    presetColors = new byte[numPresets];
                    isDirty = true;
                }
                else if (presetColors[presetNumber] != presetColor)
                {
                    presetColors[presetNumber] = presetColor;
                    isDirty = true;
                }
                if (isDirty)
                {
                    SetPresetColors(node, presetColors);
                }
            }
        }

        #endregion

        #region Preset Recall / Store
        /// <summary>
        /// With a null node, every panel node is checked and any lock returns true. Panel nodes
        /// with a null Node are skipped, and any other node must be a CrownBaseNode for the cast.
        /// With a node given, only that node is asked.
        /// </summary>
        public static bool NodeHasPresetLocked(ushort presetNr,
            CrownBaseNode node,
            List<PanelNode> nodes)
        {
            if (node == null)
                return nodes
                    .Select(panelNode => (CrownBaseNode)panelNode.GetNode())
                    .Any(n => n != null && n.PresetIsLocked(presetNr));
            return node.PresetIsLocked(presetNr);
        }
        /// <summary>
        /// currentPresetNr is 1-based and the dialog index 0-based. A number above the preset count
        /// is reset to 1, so with 4 presets a value of 5 opens the dialog at index 0. The ref is
        /// changed only by that reset and not by the preset chosen, and only OK triggers a recall.
        /// </summary>
        public static void PresetRecallClickAction(IWin32Window sender,
    Node node,
    ref ushort currentPresetNr)
        {
            if (node is CrownBaseNode)
            {
                PresetStoreRecallDialog dlg = new PresetStoreRecallDialog(node as CrownBaseNode, false);

                ushort[] presetNameIDs = (node as CrownBaseNode).GetPresetNameIDs();

                if (currentPresetNr > presetNameIDs.Length)
                    currentPresetNr = 1;
                dlg.SelectedIndex = currentPresetNr - 1;

                dlg.ShowDialog(sender);

                if (dlg.DialogResult == DialogResult.OK)
                {
                    ushort presetNr = (ushort)(dlg.SelectedIndex + 1);
                    RecallPreset(node, presetNr);
                }
            }
        }
        //LISTENTODEVICE, MANAGED
        public static void RecallPreset(Node node, ushort presetNr)
        {
            // After the recall, the compare variables are created afresh and the document is
            // flagged dirty. Nodes that are not a CrownBaseNode are ignored.
            if(node is CrownBaseNode)
            {
                (node as CrownBaseNode).RecallPreset(presetNr);

                (node as CrownBaseNode).CreatePresetCompareSvs();

                TeltaNexStorage.IsDirty = true;
            }
        }
        //LISTENTODEVICE, MANAGED
        public static void PresetStoreClickAction(IWin32Window sender,
    Node node,
    ref ushort currentPresetNr,
    Control lblPresetSelect)
        {
            // CDi3 nodes get the extended dialog, and other nodes the plain one, both in store
            // mode. The same reset-to-1 rule for currentPresetNr applies as in recall.
            if (node is CrownBaseNode)
            {
                /// Launch dialog
                PresetStoreRecallDialog dlg;
                if (node.ClassID == (UInt16)NodeTypes.CDi3)
                    dlg = new PresetStoreRecallDialogExtended(node as CrownBaseNode, true);
                else
                    dlg = new PresetStoreRecallDialog(node as CrownBaseNode, true);
                ushort[] presetNameIDs = (node as CrownBaseNode).GetPresetNameIDs();

                if (currentPresetNr > presetNameIDs.Length)
                    currentPresetNr = 1;
                dlg.SelectedIndex = currentPresetNr - 1;

                dlg.ShowDialog(sender);

                if (dlg.DialogResult == DialogResult.OK)
                {
                    ushort presetNr = (ushort)(dlg.SelectedIndex + 1);
                    (node as CrownBaseNode).StorePreset(presetNr, dlg.NewPresetName);

                    // StorePreset receives the 1-based number while UpdatePresetColor receives the
                    // 0-based SelectedIndex, matching the zero-based indexing of the colour array.
                    UpdatePresetColor(node, (ushort)dlg.SelectedIndex, dlg.selectedColor);

                    /// Update the current preset name label
                    if(!node.Online)
                        UpdateCurrentPresetName(lblPresetSelect, node, presetNr);

                    TeltaNexStorage.IsDirty = true;
                }
            }
        }
        #endregion
        #region UpdateButtonColor
        /// <summary>
        /// Picks the button look by the parent form's full type name. The long list of forms gets
        /// the yellow 45x20 image when the preset is invalid and the gray one when valid. The two
        /// MAI forms get the STORE images, and any other form just switches between Gold and Gray
        /// colours. A null button or parent form does nothing.
        /// </summary>
        public static void UpdateButtonColorsOnPresetValid(TeltaNexOnOffButton btn,bool presetValid)
        {
            if (btn != null && btn.ParentForm != null)
            {
                System.IO.Stream image = null;
                if (!presetValid)
                {
                    switch (btn.ParentForm.GetType().ToString())
                    {
                        case "CrownCommon.PresetManager":
                        case "WelneTix.ProductFormUSP4":
                        case "WelneTix.MasterProductCN":
                        case "CrownCDi3.ProductFormCDi3":
                        case "CrownBenelux.GalneTixITHD":
                        case "SelraVio.PIPBluChMasterProduct":
                        case "CrownBenelux.CrownProductMasterITHD":
                        case "CrownBenelux.CrownProductCHMasterITHD":
                        case "GarlaRa.VRProductForm":
                        case "DPDA.MasterVP7212_64DPDA":
                        case "DPDA.MasterVP7212_95DPDA":
                        case "DPDA.MasterVP7215_64DPDA":
                        case "DPDA.MasterVP7215_95DPDA":
                        case "WelneTix.MasterProductAVB":
                        case "GarlaRa4.VR4ProductForm":
                        case "CalnoRo.ProductMasterDCiN":
                        case "CalnoRo.ProductMasterDCiH":
                        case "CalnoRo.ProductMasterDCiD":
                        case "CalnoRo.ProductMasterDCiG":
                        case "CybeVel.ProductFormPPA":
                        case "WelneTix.CHMasterProductAVB":
                        case "CalnoRo.ProductCHMasterDCiN":
                        case "CalnoRo.ProductCHMasterDCiH":
                        case "CalnoRo.ProductCHMasterDCiD":
                        case "CalnoRo.ProductCHMasterDCiG":
                        case "CybeVel.ProductMasterSRX":
                        case "WelneTix.CHMasterProductCN":
                        case "CrownBeneluxMCH.ProductFormITHD4":
                        case "CrownBeneluxMCH.ProductFormITHD4Tabs":
                        case "CrownBeneluxMCH.CHMasterProductITHD4":
                        case "CrownBeneluxMCH.MasterProductITHD4":
                        case "SelraVio.PIPBluProductForm":
                        case "SelraVio.PIPBluMasterProduct":
                        case "CalnoRo.ProductFormDCi":
                        case "DPDA.MasterVPSB7118DPDA":
                        case "DPDA.DPDAProductForm":
                        case "DPDA.MasterBlankDPDA":
                        case "DPDA.MasterVT4880DPDA":
                        case "DPDA.MasterVT4881DPDA":
                        case "DPDA.MasterVT4882DPDA":
                        case "DPDA.MasterVT4887DPDA":
                        case "DPDA.MasterVT4888DPDA":
                        case "DPDA.MasterVT4889DPDA":
                        case "DPDA.MasterVP7315DPDA":
                            // Both Image.FromStream calls read the same stream, rewound
                            // between them; it is never disposed.
                            image = BraveRia.GetCyriTix().GetManifestResourceStream("CyriTix.images.Buttons.btn_OFF_Yellow_45x20.png");
                            btn.OnStateIndicationItem.BackingImageInfo = new ImageInfoItem(-1, null, System.Drawing.Image.FromStream(image), false, ResType.img);
                            image.Position = 0;
                            btn.OffStateIndicationItem.BackingImageInfo = new ImageInfoItem(-1, null, System.Drawing.Image.FromStream(image), false, ResType.img);
                            btn.InvalidateEx();
                            break;
                        case "CrownBenelux.GalneTixMAI":
                        case "CrownBenelux.CrownProductMasterMAI":
                            image = BraveRia.GetCyriTix().GetManifestResourceStream("CyriTix.images.Buttons.STORE-yellow.png");
                            btn.OnStateIndicationItem.BackingImageInfo = new ImageInfoItem(-1, null, System.Drawing.Image.FromStream(image), false, ResType.img);
                            image.Position = 0;
                            btn.OffStateIndicationItem.BackingImageInfo = new ImageInfoItem(-1, null, System.Drawing.Image.FromStream(image), false, ResType.img);
                            btn.InvalidateEx();
                            break;
                        default:
                            btn.OnColor = Color.Gold;
                            btn.OffColor = Color.Gold;
                            break;
                    }
                }
                else
                {
                    // This list repeats the one in the invalid branch. A form type added to one
                    // list has to be added to the other, or it will show images in one state and
                    // plain colours in the other.
                    switch (btn.ParentForm.GetType().ToString())
                    {
                        case "CrownCommon.PresetManager":
                        case "WelneTix.ProductFormUSP4":
                        case "WelneTix.MasterProductCN":
                        case "CrownCDi3.ProductFormCDi3":
                        case "CrownBenelux.GalneTixITHD":
                        case "SelraVio.PIPBluChMasterProduct":
                        case "CrownBenelux.CrownProductMasterITHD":
                        case "CrownBenelux.CrownProductCHMasterITHD":
                        case "GarlaRa.VRProductForm":
                        case "DPDA.MasterVP7212_64DPDA":
                        case "DPDA.MasterVP7212_95DPDA":
                        case "DPDA.MasterVP7215_64DPDA":
                        case "DPDA.MasterVP7215_95DPDA":
                        case "WelneTix.MasterProductAVB":
                        case "GarlaRa4.VR4ProductForm":
                        case "CalnoRo.ProductMasterDCiN":
                        case "CalnoRo.ProductMasterDCiH":
                        case "CalnoRo.ProductMasterDCiD":
                        case "CalnoRo.ProductMasterDCiG":
                        case "CybeVel.ProductFormPPA":
                        case "WelneTix.CHMasterProductAVB":
                        case "CalnoRo.ProductCHMasterDCiN":
                        case "CalnoRo.ProductCHMasterDCiH":
                        case "CalnoRo.ProductCHMasterDCiD":
                        case "CalnoRo.ProductCHMasterDCiG":
                        case "CybeVel.ProductMasterSRX":
                        case "WelneTix.CHMasterProductCN":
                        case "CrownBeneluxMCH.ProductFormITHD4":
                        case "CrownBeneluxMCH.ProductFormITHD4Tabs":
                        case "CrownBeneluxMCH.CHMasterProductITHD4":
                        case "CrownBeneluxMCH.MasterProductITHD4":
                        case "SelraVio.PIPBluProductForm":
                        case "SelraVio.PIPBluMasterProduct":
                        case "CalnoRo.ProductFormDCi":
                        case "DPDA.MasterVPSB7118DPDA":
                        case "DPDA.DPDAProductForm":
                        case "DPDA.MasterBlankDPDA":
                        case "DPDA.MasterVT4880DPDA":
                        case "DPDA.MasterVT4881DPDA":
                        case "DPDA.MasterVT4882DPDA":
                        case "DPDA.MasterVT4887DPDA":
                        case "DPDA.MasterVT4888DPDA":
                        case "DPDA.MasterVT4889DPDA":
                        case "DPDA.MasterVP7315DPDA":
                            image = BraveRia.GetCyriTix().GetManifestResourceStream("CyriTix.images.Buttons.btn_OFF_GRAY_45x20.png");
                            btn.OnStateIndicationItem.BackingImageInfo = new ImageInfoItem(-1, null, System.Drawing.Image.FromStream(image), false, ResType.img);
                            image.Position = 0;
                            btn.OffStateIndicationItem.BackingImageInfo = new ImageInfoItem(-1, null, System.Drawing.Image.FromStream(image), false, ResType.img);
                            btn.InvalidateEx();
                            break;
                        case "CrownBenelux.GalneTixMAI":
                        case "CrownBenelux.CrownProductMasterMAI":
                            image = BraveRia.GetCyriTix().GetManifestResourceStream("CyriTix.images.Buttons.STORE.png");
                            btn.OnStateIndicationItem.BackingImageInfo = new ImageInfoItem(-1, null, System.Drawing.Image.FromStream(image), false, ResType.img);
                            image.Position = 0;
                            btn.OffStateIndicationItem.BackingImageInfo = new ImageInfoItem(-1, null, System.Drawing.Image.FromStream(image), false, ResType.img);
                            btn.InvalidateEx();
                            break;
                        default:
                            btn.OnColor = Color.Gray;
                            btn.OffColor = Color.Gray;
                            break;
                    }
                }
            }
        }
        #endregion
        #endregion
    }
}
