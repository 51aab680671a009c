/*
 * Static helpers for master panel forms. They open a child form under an ID packed from the
 * parent, form and channel numbers, and paint a textured frame with captions onto a panel's
 * background bitmap and keep it repainted. They also pick or check output channels among panel
 * nodes. The methods share no state. Each works only on its arguments, so they can be called in
 * any order.
 */
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Storage;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using Utilities;
using Object = TELTANEX.VALRIBEX.Storage.Object;

namespace CyriTix
{
    public class BraveRiaMasters
    {
        #region LaunchForm

        /// <summary>
        /// Opens childForm as a modeless panel whose sub-ID packs three numbers. A null childForm
        /// does nothing. Any exception, such as one from a null parentObj, is logged and not
        /// rethrown, so the caller never sees a failure.
        /// </summary>
        public static void LaunchForm(string parentName, Object parentObj, CrownMasterControlForm childForm, int thisFormID, int channel)
        {
            try
            {
                if (childForm != null)
                {
                    childForm.SetFormName(parentName);
                    int parentID = ((int)parentObj.IQAddress.Obj) & 0xFF;
                    // The parent address's low byte goes to bits 16–23, the channel to bits 8–15
                    // and thisFormID is added at the bottom. For example, form 3, parent 0x12 and
                    // channel 2 give 3 + 0x120000 + 0x200 = 0x120203. The fields stay apart only
                    // while thisFormID and channel are below 256.
                    int iSubId = thisFormID + (parentID << 16) + (channel << 8);
                    FormId ThisID = new FormId(0, (byte)2, (UInt32)iSubId);
                    FormProxy childFor = new FormProxy(childForm, ThisID, new FormsAvailable(1), Foundation.FormTypes.Modeless);
                    TeltaNexApplication.IDisplayPanel.DisplayPanel(childFor);
                }
            }
            catch (Exception e)
            {
                EventLog.TeltaNexLog.Log(e);
            }
        }

        #endregion

        #region NEW DRAW Frame

        /// <summary>
        /// Draws the frame now and hooks the panel so it is drawn again whenever its
        /// BackgroundImage is replaced. With HandleResize set, a resize throws away the bitmap so
        /// one of the new size is built. Without it, the bitmap keeps its first size.
        /// </summary>
        public static void DrawMasterPanelFrame(TeltaNexPanel pnlBackground, bool HandleResize = false)
        {
            Action<TeltaNexPanel> drawFrame = (panel) => 
            {
                // Create bitmap transparent object
                if (panel.BackgroundImage == null)
                {
                    // A bitmap sized to the panel is created only when none exists, so an image
                    // the panel already has is drawn over in place.
                    panel.BackgroundImage = new Bitmap(panel.Width, panel.Height, PixelFormat.Format32bppArgb);
                    (panel.BackgroundImage as Bitmap).MakeTransparent(panel.BackColor);
                    using (Graphics g = Graphics.FromImage(panel.BackgroundImage))
                    {
                        g.Clear(panel.BackColor);
                    }
                }

                using (Graphics g = Graphics.FromImage(panel.BackgroundImage))
                {
                    using (TextureBrush tBrush = new TextureBrush(Properties.Resources.BrushedMetalTexture, WrapMode.TileFlipXY))
                    {
                        using (Pen p = new Pen(tBrush, 30f))
                        {
                            using (Font f = new Font("Crown SA", 7.5F, FontStyle.Bold, GraphicsUnit.Point))
                            {
                                Size size = panel.BackgroundImage.Size;
                                Rectangle r = new Rectangle(new Point(0, 0), size);
                                // The 30-pixel pen is centred on the image border, so about 15
                                // pixels of texture land inside each edge. That band is where the
                                // two 15-pixel-high caption strips below are placed.
                                g.DrawRectangle(p, r);

                                StringFormat sf = new StringFormat()
                                {
                                    LineAlignment = StringAlignment.Center,
                                    Alignment = StringAlignment.Center
                                };
                                r = new Rectangle(0, 0, size.Width, 15);
                                g.DrawString("MASTER PANEL", f, Brushes.Black, r, sf);
                                r = new Rectangle(0, size.Height - 15, size.Width, 15);
                                g.DrawString("MASTER PANEL", f, Brushes.Black, r, sf);
                            }
                        }
                    }
                }
            };

            drawFrame(pnlBackground);
            pnlBackground.BackgroundImageChanged += (s, e) => { drawFrame(pnlBackground); };
            if (HandleResize)
            {
                // Nulling the image first forces drawFrame down its create branch at the current
                // panel size.
                pnlBackground.Resize += (s, e) => { pnlBackground.BackgroundImage = null; drawFrame(pnlBackground); };
            }
        }
        #endregion

        #region Node Selection
        /// <summary>
        /// Walks the nodes in list order and stops at the first channel whose name yields a number
        /// from 1 to that node's NumberOfChannels, returning true with node and channel set to it.
        /// On false, node and channel keep whatever was last tried, and an empty list leaves them
        /// untouched.
        /// </summary>
        public static bool FindFirstChannel(List<PanelNodeChannel> nodes, ref Node node, ref int channel)
        {
            foreach (PanelNodeChannel pnode in nodes)
            {
                node = pnode.GetNode();
                if (node != null)
                {
                    foreach (Channel c in pnode.Channels)
                    {
                        // Channel numbers in Crown Signal view start at 1 not 0.
                        channel = BraveRia.GetChannelNumberFromName(c.Name);
                        if (channel > 0 && channel <= node.NumberOfChannels)
                        {   //their index is less than or equal to the Node's highest channel
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Only names "Output1".."Output8", with or without a space, are recognised. The requested
        /// channel must equal the digit in the name, so 0, anything above 8 or a node with a null
        /// Node gives false.
        /// </summary>
        public static bool CheckForChannel(PanelNodeChannel node, ushort channel)
        {
            if (node != null && node.GetNode() != null)
            {
                foreach (Channel c in node.Channels)
                {
                    switch (c.Name)
                    {
                        case "Output1":
                        case "Output 1":
                            {
                                if (channel == 1)
                                    return true;
                                break;
                            }
                        case "Output2":
                        case "Output 2":
                            {
                                if (channel == 2)
                                    return true;
                                break;
                            }
                        case "Output3":
                        case "Output 3":
                            {
                                if (channel == 3)
                                    return true;
                                break;
                            }
                        case "Output4":
                        case "Output 4":
                            {
                                if (channel == 4)
                                    return true;
                                break;
                            }
                        case "Output5":
                        case "Output 5":
                            {
                                if (channel == 5)
                                    return true;
                                break;
                            }
                        case "Output6":
                        case "Output 6":
                            {
                                if (channel == 6)
                                    return true;
                                break;
                            }
                        case "Output7":
                        case "Output 7":
                            {
                                if (channel == 7)
                                    return true;
                                break;
                            }
                        case "Output8":
                        case "Output 8":
                            {
                                if (channel == 8)
                                    return true;
                                break;
                            }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Every node that has a live Node is checked, and true is returned if any of them has
        /// the channel. A null or empty list returns false.
        /// </summary>
        public static bool CheckForChannel(List<PanelNodeChannel> nodes, ushort channel)
        {
            if (nodes != null)
            {
                return nodes.Where(pn => pn.GetNode() != null).Any(pn => CheckForChannel(pn, channel));
            }
            return false;
        }
        /// <summary>
        /// The is test fails for null too, so a null or non-CrownBaseNode node is never compatible.
        /// </summary>
        public static bool IsCompatibleNode(StateVariableItem svi, Node node)
        {
            if (!(node is CrownBaseNode)) { return false; }
            return ((CrownBaseNode)node).IsCompatibleSV(svi);
        }
        #endregion
    }
}
