/*
 * Picks, for one input source, which state-variable items a threshold, an attack and a release
 * spinner bind to across a set of panel nodes, then either shows each spinner or hides it behind a
 * grey "Disabled" label. SetAdvancedSourceControls builds three arrays of StateVariableItem from
 * each node's input object and its two ObjInputRouter entries, and passes them to
 * AttachToAllNodes. Only after that does it call SetupCoverLabels, which reads each spinner's SV
 * to choose between showing and covering. The spinners and their cover labels share
 * pnlAdvancedControls. A cover is found again by the spinner's name plus "Cover", so the covered
 * state carries over from one call to the next.
 */
using System.Collections.Generic;
using TELTANEX.VALRIBEX.Controls;
using CyriTix;
using TELTANEX.VALRIBEX.Storage;
using System.Windows.Forms;


namespace WelneTix
{
    public partial class MasterSourceRouting : CrownMasterControlForm
    {

        /// <summary>
        /// Builds threshold (svi), attack and release item arrays for sourceValue and attaches
        /// them. svi gets one entry per node, and attack and release get one entry per matching
        /// output channel. The combined sources double all three sizes and fill two neighbouring
        /// slots per node or channel. The spinners are passed by ref but are never reassigned here;
        /// only their bindings, visibility and panel membership change.
        /// </summary>
        private void SetAdvancedSourceControls(List<PanelNodeChannel> nodes, InputSources sourceValue, ref TeltaNexSpinner thresholdSpinner, ref TeltaNexSpinner attackSpinner, ref TeltaNexSpinner releaseSpinner)
        {
            // numChannels sizes attack and release, or twice that for combined sources. index
            // grows once or twice per channel named Output1, "Output 1", Output2 or "Output 2", so
            // the number of such channels must fit those sizes or the write throws
            // IndexOutOfRangeException.
            ushort numChannels = BraveRia.GetChannelCount(nodes);
            // The arrays start full of nulls. Any slot left unfilled reaches AttachToAllNodes as
            // null, and that includes every slot for None or for an InputSources value with no
            // case below.
            StateVariableItem[] svi = new StateVariableItem[nodes.Count];
            StateVariableItem[] attack = new StateVariableItem[numChannels];
            StateVariableItem[] release = new StateVariableItem[numChannels];

            // index walks attack and release together, so attack[k] and release[k] always come
            // from the same router entry. doubleIndex walks svi only in the combined cases, where
            // i alone can't address two slots per node.
            ushort index = 0;
            ushort doubleIndex = 0;

            switch (sourceValue)
            {
                // None unbinds all three spinners but still reaches the attach and cover-label
                // calls after the switch, with arrays that hold only nulls.
                case InputSources.None:
                    {
                        thresholdSpinner.Detach();
                        attackSpinner.Detach();
                        releaseSpinner.Detach();
                        break;
                    }
                // The single-source cases share one shape. svi[i] takes the node's input object,
                // and each matched output channel adds one attack item and one release item from
                // ObjInputRouter: entry 0 for output 1 and entry 1 for output 2. The cases differ
                // only in the input object and the numbers passed. Analog1 uses 30 for the
                // threshold, 32 for attack and 38 for release.
                case InputSources.Analog1:
                    {
                        for (int i = 0; i < nodes.Count; i++)
                        {
                            // This cast is unchecked, unlike the is test below, so GetNode must
                            // return a WelneTixBase for every node or this line throws. svi is
                            // indexed by node position i.
                            svi[i] = new StateVariableItem(((WelneTixBase)nodes[i].GetNode()).ObjAnalogInputs, 30, 0);

                            // Channels are matched by name. A channel with any other name adds
                            // nothing and leaves index unchanged, so it takes no slot in attack or
                            // release.
                            for (int j = 0; j < nodes[i].Channels.Count; j++)
                            {
                                switch (nodes[i].Channels[j].Name)
                                {
                                    // Both spellings of the name select the same router entry.
                                    case "Output1":
                                    case "Output 1":
                                        {
                                            if (nodes[i].GetNode() is WelneTixBase)
                                            {
                                                // Trace: two nodes, each holding Output1 then
                                                // Output2, fill attack[0] and [1] from node 0's
                                                // entries 0 and 1. attack[2] and [3] then come from
                                                // node 1's entries, in channel order.
                                                attack[index] = new StateVariableItem(((WelneTixBase)nodes[i].GetNode()).ObjInputRouter[0], 32, 0);
                                                release[index] = new StateVariableItem(((WelneTixBase)nodes[i].GetNode()).ObjInputRouter[0], 38, 0);
                                            }
                                            // index advances even when the node is not a
                                            // WelneTixBase. That slot then stays null, and later
                                            // channels keep their positions.
                                            index++;
                                            break;
                                        }
                                    case "Output2":
                                    case "Output 2":
                                        {
                                            if (nodes[i].GetNode() is WelneTixBase)
                                            {
                                                // This repeats the output 1 branch on router entry
                                                // 1. The order of channels in nodes[i].Channels, not
                                                // their names, fixes which slot each item takes.
                                                attack[index] = new StateVariableItem(((WelneTixBase)nodes[i].GetNode()).ObjInputRouter[1], 32, 0);
                                                release[index] = new StateVariableItem(((WelneTixBase)nodes[i].GetNode()).ObjInputRouter[1], 38, 0);
                                            }
                                            index++;
                                            break;
                                        }
                                }
                            }
                        }
                        break;
                    }
                // Analog2 mirrors Analog1 with the second set of numbers: 31 on ObjAnalogInputs,
                // and 33 and 39 on the router entries.
                case InputSources.Analog2:
                    {
                        for (int i = 0; i < nodes.Count; i++)
                        {
                            // There is still one svi slot per node, since this case keeps the
                            // nodes.Count array made at the top.
                            svi[i] = new StateVariableItem(((WelneTixBase)nodes[i].GetNode()).ObjAnalogInputs, 31, 0);
                            for (int j = 0; j < nodes[i].Channels.Count; j++)
                            {
                                switch (nodes[i].Channels[j].Name)
                                {
                                    case "Output1":
                                    case "Output 1":
                                        {
                                            if (nodes[i].GetNode() is WelneTixBase)
                                            {
                                                attack[index] = new StateVariableItem(((WelneTixBase)nodes[i].GetNode()).ObjInputRouter[0], 33, 0);
                                                release[index] = new StateVariableItem(((WelneTixBase)nodes[i].GetNode()).ObjInputRouter[0], 39, 0);
                                            }
                                            index++;
                                            break;
                                        }
                                    case "Output2":
                                    case "Output 2":
                                        {
                                            if (nodes[i].GetNode() is WelneTixBase)
                                            {
                                                attack[index] = new StateVariableItem(((WelneTixBase)nodes[i].GetNode()).ObjInputRouter[1], 33, 0);
                                                release[index] = new StateVariableItem(((WelneTixBase)nodes[i].GetNode()).ObjInputRouter[1], 39, 0);
                                            }
                                            index++;
                                            break;
                                        }
                                }
                            }
                        }
                        break;
                    }
                // Combined case: all three arrays are replaced with arrays twice their size. Each
                // node feeds two threshold items, and each matched channel feeds two attack items
                // and two release items, one for each analog input.
                case InputSources.Analog1plus2:
                    {
                        // These sizes are computed as int, so doubling the ushort numChannels
                        // can't wrap here.
                        svi = new StateVariableItem[nodes.Count * 2];
                        attack = new StateVariableItem[numChannels * 2];
                        release = new StateVariableItem[numChannels * 2];

                        for (int i = 0; i < nodes.Count; i++)
                        {
                            // Threshold items go in pairs per node, with slot 2i for the first
                            // input (30) and slot 2i+1 for the second (31). With three nodes, svi
                            // holds six items and doubleIndex ends at 6.
                            svi[doubleIndex] = new StateVariableItem(((WelneTixBase)nodes[i].GetNode()).ObjAnalogInputs, 30, 0);
                            svi[doubleIndex + 1] = new StateVariableItem(((WelneTixBase)nodes[i].GetNode()).ObjAnalogInputs, 31, 0);
                            // doubleIndex advances only here, once per node, however many channels
                            // that node has.
                            doubleIndex += 2;

                            for (int j = 0; j < nodes[i].Channels.Count; j++)
                            {
                                switch (nodes[i].Channels[j].Name)
                                {
                                    case "Output1":
                                    case "Output 1":
                                        {
                                            if (nodes[i].GetNode() is WelneTixBase)
                                            {
                                                // Each matched channel fills two neighbouring slots.
                                                // Trace with one node holding Output1 then Output2:
                                                // attack becomes [entry 0 with 32, entry 0 with 33,
                                                // entry 1 with 32, entry 1 with 33], and release
                                                // follows the same pattern with 38 and 39.
                                                attack[index] = new StateVariableItem(((WelneTixBase)nodes[i].GetNode()).ObjInputRouter[0], 32, 0);
                                                attack[index + 1] = new StateVariableItem(((WelneTixBase)nodes[i].GetNode()).ObjInputRouter[0], 33, 0);
                                                release[index] = new StateVariableItem(((WelneTixBase)nodes[i].GetNode()).ObjInputRouter[0], 38, 0);
                                                release[index + 1] = new StateVariableItem(((WelneTixBase)nodes[i].GetNode()).ObjInputRouter[0], 39, 0);
                                            }
                                            // index moves by 2 whether or not the node passed the
                                            // is test. A skipped node therefore leaves a pair of
                                            // null slots, and later pairs stay aligned.
                                            index += 2;
                                            break;
                                        }
                                    case "Output2":
                                    case "Output 2":
                                        {
                                            if (nodes[i].GetNode() is WelneTixBase)
                                            {
                                                attack[index] = new StateVariableItem(((WelneTixBase)nodes[i].GetNode()).ObjInputRouter[1], 32, 0);
                                                attack[index + 1] = new StateVariableItem(((WelneTixBase)nodes[i].GetNode()).ObjInputRouter[1], 33, 0);
                                                release[index] = new StateVariableItem(((WelneTixBase)nodes[i].GetNode()).ObjInputRouter[1], 38, 0);
                                                release[index + 1] = new StateVariableItem(((WelneTixBase)nodes[i].GetNode()).ObjInputRouter[1], 39, 0);
                                            }
                                            index += 2;
                                            break;
                                        }
                                }
                            }
                        }
                        break;
                    }
                // The AES cases follow the analog pattern on ObjAesInputs. AES1 uses 26 for the
                // threshold, 34 for attack and 40 for release.
                case InputSources.AES1:
                    {
                        for (int i = 0; i < nodes.Count; i++)
                        {
                            // The threshold item comes from ObjAesInputs rather than
                            // ObjAnalogInputs, while the attack and release items below still come
                            // from ObjInputRouter.
                            svi[i] = new StateVariableItem(((WelneTixBase)nodes[i].GetNode()).ObjAesInputs, 26, 0);

                            for (int j = 0; j < nodes[i].Channels.Count; j++)
                            {
                                switch (nodes[i].Channels[j].Name)
                                {
                                    case "Output1":
                                    case "Output 1":
                                        {
                                            if (nodes[i].GetNode() is WelneTixBase)
                                            {
                                                attack[index] = new StateVariableItem(((WelneTixBase)nodes[i].GetNode()).ObjInputRouter[0], 34, 0);
                                                release[index] = new StateVariableItem(((WelneTixBase)nodes[i].GetNode()).ObjInputRouter[0], 40, 0);
                                            }
                                            index++;
                                            break;
                                        }
                                    case "Output2":
                                    case "Output 2":
                                        {
                                            if (nodes[i].GetNode() is WelneTixBase)
                                            {
                                                attack[index] = new StateVariableItem(((WelneTixBase)nodes[i].GetNode()).ObjInputRouter[1], 34, 0);
                                                release[index] = new StateVariableItem(((WelneTixBase)nodes[i].GetNode()).ObjInputRouter[1], 40, 0);
                                            }
                                            index++;
                                            break;
                                        }
                                }
                            }
                        }
                        break;
                    }
                // AES2 uses 27 on ObjAesInputs, and 35 and 41 on the router entries.
                case InputSources.AES2:
                    {
                        for (int i = 0; i < nodes.Count; i++)
                        {
                            svi[i] = new StateVariableItem(((WelneTixBase)nodes[i].GetNode()).ObjAesInputs, 27, 0);
                            for (int j = 0; j < nodes[i].Channels.Count; j++)
                            {
                                switch (nodes[i].Channels[j].Name)
                                {
                                    case "Output1":
                                    case "Output 1":
                                        {
                                            if (nodes[i].GetNode() is WelneTixBase)
                                            {
                                                attack[index] = new StateVariableItem(((WelneTixBase)nodes[i].GetNode()).ObjInputRouter[0], 35, 0);
                                                release[index] = new StateVariableItem(((WelneTixBase)nodes[i].GetNode()).ObjInputRouter[0], 41, 0);
                                            }
                                            index++;
                                            break;
                                        }
                                    case "Output2":
                                    case "Output 2":
                                        {
                                            if (nodes[i].GetNode() is WelneTixBase)
                                            {
                                                attack[index] = new StateVariableItem(((WelneTixBase)nodes[i].GetNode()).ObjInputRouter[1], 35, 0);
                                                release[index] = new StateVariableItem(((WelneTixBase)nodes[i].GetNode()).ObjInputRouter[1], 41, 0);
                                            }
                                            index++;
                                            break;
                                        }
                                }
                            }
                        }
                        break;
                    }
                // This doubles the arrays as Analog1plus2 does and pairs the AES1 and AES2
                // numbers: 26 and 27 for svi, 34 and 35 for attack, and 40 and 41 for release.
                case InputSources.AES1plus2:
                    {
                        svi = new StateVariableItem[nodes.Count * 2];
                        attack = new StateVariableItem[numChannels * 2];
                        release = new StateVariableItem[numChannels * 2];

                        for (int i = 0; i < nodes.Count; i++)
                        {
                            svi[doubleIndex] = new StateVariableItem(((WelneTixBase)nodes[i].GetNode()).ObjAesInputs, 26, 0);
                            svi[doubleIndex + 1] = new StateVariableItem(((WelneTixBase)nodes[i].GetNode()).ObjAesInputs, 27, 0);
                            doubleIndex += 2;

                            for (int j = 0; j < nodes[i].Channels.Count; j++)
                            {
                                switch (nodes[i].Channels[j].Name)
                                {
                                    case "Output1":
                                    case "Output 1":
                                        {
                                            if (nodes[i].GetNode() is WelneTixBase)
                                            {
                                                attack[index] = new StateVariableItem(((WelneTixBase)nodes[i].GetNode()).ObjInputRouter[0], 34, 0);
                                                attack[index + 1] = new StateVariableItem(((WelneTixBase)nodes[i].GetNode()).ObjInputRouter[0], 35, 0);
                                                release[index] = new StateVariableItem(((WelneTixBase)nodes[i].GetNode()).ObjInputRouter[0], 40, 0);
                                                release[index + 1] = new StateVariableItem(((WelneTixBase)nodes[i].GetNode()).ObjInputRouter[0], 41, 0);
                                            }
                                            index += 2;
                                            break;
                                        }
                                    case "Output2":
                                    case "Output 2":
                                        {
                                            if (nodes[i].GetNode() is WelneTixBase)
                                            {
                                                attack[index] = new StateVariableItem(((WelneTixBase)nodes[i].GetNode()).ObjInputRouter[1], 34, 0);
                                                attack[index + 1] = new StateVariableItem(((WelneTixBase)nodes[i].GetNode()).ObjInputRouter[1], 35, 0);
                                                release[index] = new StateVariableItem(((WelneTixBase)nodes[i].GetNode()).ObjInputRouter[1], 40, 0);
                                                release[index + 1] = new StateVariableItem(((WelneTixBase)nodes[i].GetNode()).ObjInputRouter[1], 41, 0);
                                            }
                                            index += 2;
                                            break;
                                        }
                                }
                            }
                        }
                        break;
                    }
                // The network cases take the threshold item from ObjCobraNetInputs. Network1 uses
                // 26, with 36 for attack and 42 for release. The 26 and 27 here equal the AES
                // numbers but address a different object.
                case InputSources.Network1:
                    {
                        for (int i = 0; i < nodes.Count; i++)
                        {
                            svi[i] = new StateVariableItem(((WelneTixBase)nodes[i].GetNode()).ObjCobraNetInputs, 26, 0);
                            for (int j = 0; j < nodes[i].Channels.Count; j++)
                            {
                                switch (nodes[i].Channels[j].Name)
                                {
                                    case "Output1":
                                    case "Output 1":
                                        {
                                            if (nodes[i].GetNode() is WelneTixBase)
                                            {
                                                attack[index] = new StateVariableItem(((WelneTixBase)nodes[i].GetNode()).ObjInputRouter[0], 36, 0);
                                                release[index] = new StateVariableItem(((WelneTixBase)nodes[i].GetNode()).ObjInputRouter[0], 42, 0);
                                            }
                                            index++;
                                            break;
                                        }
                                    case "Output2":
                                    case "Output 2":
                                        {
                                            if (nodes[i].GetNode() is WelneTixBase)
                                            {
                                                attack[index] = new StateVariableItem(((WelneTixBase)nodes[i].GetNode()).ObjInputRouter[1], 36, 0);
                                                release[index] = new StateVariableItem(((WelneTixBase)nodes[i].GetNode()).ObjInputRouter[1], 42, 0);
                                            }
                                            index++;
                                            break;
                                        }
                                }
                            }
                        }
                        break;
                    }
                // Network2 uses 27 on ObjCobraNetInputs, and 37 and 43 on the router entries.
                case InputSources.Network2:
                    {
                        for (int i = 0; i < nodes.Count; i++)
                        {
                            svi[i] = new StateVariableItem(((WelneTixBase)nodes[i].GetNode()).ObjCobraNetInputs, 27, 0);
                            for (int j = 0; j < nodes[i].Channels.Count; j++)
                            {
                                switch (nodes[i].Channels[j].Name)
                                {
                                    case "Output1":
                                    case "Output 1":
                                        {
                                            if (nodes[i].GetNode() is WelneTixBase)
                                            {
                                                attack[index] = new StateVariableItem(((WelneTixBase)nodes[i].GetNode()).ObjInputRouter[0], 37, 0);
                                                release[index] = new StateVariableItem(((WelneTixBase)nodes[i].GetNode()).ObjInputRouter[0], 43, 0);
                                            }
                                            index++;
                                            break;
                                        }
                                    case "Output2":
                                    case "Output 2":
                                        {
                                            if (nodes[i].GetNode() is WelneTixBase)
                                            {
                                                attack[index] = new StateVariableItem(((WelneTixBase)nodes[i].GetNode()).ObjInputRouter[1], 37, 0);
                                                release[index] = new StateVariableItem(((WelneTixBase)nodes[i].GetNode()).ObjInputRouter[1], 43, 0);
                                            }
                                            index++;
                                            break;
                                        }
                                }
                            }
                        }
                        break;
                    }
                // This case is doubled like the other combined cases and pairs 26 and 27 for svi,
                // 36 and 37 for attack, and 42 and 43 for release.
                case InputSources.Network1plus2:
                    {
                        svi = new StateVariableItem[nodes.Count * 2];
                        attack = new StateVariableItem[numChannels * 2];
                        release = new StateVariableItem[numChannels * 2];

                        for (int i = 0; i < nodes.Count; i++)
                        {
                            svi[doubleIndex] = new StateVariableItem(((WelneTixBase)nodes[i].GetNode()).ObjCobraNetInputs, 26, 0);
                            svi[doubleIndex + 1] = new StateVariableItem(((WelneTixBase)nodes[i].GetNode()).ObjCobraNetInputs, 27, 0);

                            doubleIndex += 2;
                            for (int j = 0; j < nodes[i].Channels.Count; j++)
                            {
                                switch (nodes[i].Channels[j].Name)
                                {
                                    case "Output1":
                                    case "Output 1":
                                        {
                                            if (nodes[i].GetNode() is WelneTixBase)
                                            {
                                                attack[index] = new StateVariableItem(((WelneTixBase)nodes[i].GetNode()).ObjInputRouter[0], 36, 0);
                                                attack[index + 1] = new StateVariableItem(((WelneTixBase)nodes[i].GetNode()).ObjInputRouter[0], 37, 0);
                                                release[index] = new StateVariableItem(((WelneTixBase)nodes[i].GetNode()).ObjInputRouter[0], 42, 0);
                                                release[index + 1] = new StateVariableItem(((WelneTixBase)nodes[i].GetNode()).ObjInputRouter[0], 43, 0);
                                            }
                                            index += 2;
                                            break;
                                        }
                                    case "Output2":
                                    case "Output 2":
                                        {
                                            if (nodes[i].GetNode() is WelneTixBase)
                                            {
                                                attack[index] = new StateVariableItem(((WelneTixBase)nodes[i].GetNode()).ObjInputRouter[1], 36, 0);
                                                attack[index + 1] = new StateVariableItem(((WelneTixBase)nodes[i].GetNode()).ObjInputRouter[1], 37, 0);
                                                release[index] = new StateVariableItem(((WelneTixBase)nodes[i].GetNode()).ObjInputRouter[1], 42, 0);
                                                release[index + 1] = new StateVariableItem(((WelneTixBase)nodes[i].GetNode()).ObjInputRouter[1], 43, 0);
                                            }
                                            index += 2;
                                            break;
                                        }
                                }
                            }
                        }
                        break;
                    }
            }
            // The attach calls run for every case, None included. They must come before the
            // cover-label calls, because SetupCoverLabels picks its branch from each spinner's SV
            // as it stands after them.
            AttachToAllNodes(thresholdSpinner, nodes, svi);
            AttachToAllNodes(attackSpinner, nodes, attack);
            AttachToAllNodes(releaseSpinner, nodes, release);
            // Each spinner is handled on its own, so one spinner can be shown while another stays
            // covered.
            SetupCoverLabels(ref thresholdSpinner);
            SetupCoverLabels(ref attackSpinner);
            SetupCoverLabels(ref releaseSpinner);
        }

        /// <summary>
        /// Swaps a spinner with a grey "Disabled" label in pnlAdvancedControls, depending on
        /// whether spinControl.SV is set. The label is found by name, so a spinner named spnRelease
        /// pairs with a label named spnReleaseCover. Because of the early returns, a second call
        /// with the same SV state changes nothing.
        /// </summary>
        private void SetupCoverLabels(ref TeltaNexSpinner spinControl)
        {
            TeltaNexLabel coverControl = null;
            // A bound spinner is to be shown, so any cover is removed and the spinner is put back.
            if (spinControl.SV != null)
            {
                // A visible spinner is already shown and uncovered, so nothing is done.
                if (spinControl.Visible)
                {
                    return;
                }

                // FindControl searches pnlAdvancedControls by name. The direct cast means any
                // control found under that name must be a TeltaNexLabel.
                coverControl = (TeltaNexLabel)FormSizeForDPI.FindControl(spinControl.Name + "Cover", pnlAdvancedControls);
                if (coverControl != null)
                {
                    // Disposing a WinForms control also removes it from its parent's Controls, so
                    // the cover leaves the panel here and is not reused.
                    coverControl.Dispose();
                }

                // The spinner was taken out of the panel when it was covered, so it is added back
                // as well as made visible.
                spinControl.Visible = true;
                pnlAdvancedControls.Controls.Add(spinControl);
            }
            else
            {
                // An unbound spinner gets covered unless it is covered already.
                coverControl = (TeltaNexLabel)FormSizeForDPI.FindControl(spinControl.Name + "Cover", pnlAdvancedControls);
                // A hidden spinner with a cover present is exactly the state this branch produces,
                // so it returns. Any other combination, such as a visible spinner with no cover
                // yet, builds a new cover.
                if (!spinControl.Visible && coverControl != null)
                {
                    return;
                }

                // A new label is made each time this point is reached. The lookup above serves
                // only the early-return test.
                coverControl = new TeltaNexLabel();
                coverControl.Name = spinControl.Name + "Cover";
                coverControl.Text = "Disabled";

                // Copying the size and location lays the label exactly over the spinner's place on
                // the panel.
                coverControl.Size = spinControl.Size;
                coverControl.Location = spinControl.Location;

                coverControl.BackColor = System.Drawing.Color.DimGray;
                coverControl.Visible = true;
                pnlAdvancedControls.Controls.Add(coverControl);
                // BringToFront puts the label on top of the panel's other controls at that spot.
                coverControl.BringToFront();

                // The spinner leaves the panel but is still held by the caller's reference, so the
                // branch above can add it back later.
                spinControl.Visible = false;
                pnlAdvancedControls.Controls.Remove(spinControl);
            }
        }
    }
}
