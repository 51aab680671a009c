/*
 * Drives a master speaker-processor page that edits the same output-channel settings on every
 * attached amplifier node at once. InitSVIDs looks up each node's "Output 1" and "Output 2"
 * channels and builds one state variable item per setting for each of them, plus eight EQ biquads
 * per output. It then binds each on-screen control and the filter graph to those per-channel
 * arrays through AttachToAllNodes. The fields node, obj and fChannel are shared between InitSVIDs,
 * the delete handler and the channel selector. Clicking a channel selector button stores the new
 * channel and reruns InitSVIDs, and SetBackImage switches the section label art between channel 1
 * and channel 2. The restore branch of SetBackImage reuses the images that StoreCH1Labels saved,
 * so StoreCH1Labels must run while the channel 1 art is still showing.
 */
namespace BriteRa
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using CurveSelectionEventArgs = EQGraphControl.CurveSelectionEventArgs;
    //Masters
    using CrownBenelux;
    using CyriTix;
    using CrownDRADETIACommon;
    using Drawing = System.Drawing;
    using TELTANEX.VALRIBEX.Controls;
    using TELTANEX.VALRIBEX.Graphs;
    using TELTANEX.VALRIBEX.Storage;
    using Resx = Properties.Resources;

    /// <summary>
    /// Master control for the BriteRa EQ page
    /// </summary>
    public partial class PIPMasterSpkrProcForm : CrownMasterControlForm
    {
        #region Custom Methods

        /// <summary>
        /// Initializes the state variable identifiers
        /// </summary>
        private void InitSVIDs(List<PanelNodeChannel> nodes)
        {
            // Get a pointer to the first valid node in the list
            // Set a pointer to the node manager resident in that node
            // so we can do the magic association between the node manager
            // object's state variables and the NUI graph wise and
            // CrownMasterControlForm.AttachToAllNodes() method
            node = BraveRia.GetNodeWithMostChannels(_NodeList);
            // The channel count sizes every per-channel array below. If no node is found or the
            // count is zero, the else branch hides all graph curves and binds nothing.
            ushort curves = BraveRia.GetChannelCount(nodes);
            if (node != null && curves > 0)
            {
                // obj keeps this node's manager, and the delete handler passes it to the graph
                // again when it rebuilds the graph.
                obj = node.NodeManager;

                // The graph is first built from entry 0 of each SVID table, with both byte
                // arguments set to 0. Only the delete handler rebuilds it with the fChannel
                // entries.
                BraveRiaGraphs.InitFiltersGraph_Bandpass(teltaNexFiltersGraph, obj, 0, 0, StartSVIDs[0], HPSVIDs[0], LPSVIDs[0], GainSVIDs[0]);
                // The graph's panel and selector names are linked before a default filter is
                // selected, so the selection reaches the widget panels.
                SetGraphPanelAssociations();
                // Filter 1 is preselected, so the page opens with a curve already chosen.
                BraveRiaGraphs.SelectDefaultFilter(teltaNexFiltersGraph, 1);

                // Set up all our controls
                // Set up some SVs that are not DSP side.
                // Set up the 8 EQ filters per channel/processor.
                StateVariableItem[] channelButtons = new StateVariableItem[curves];
                // Each of these arrays has one slot per matched output channel, filled at index i
                // in the order the channels are found.
                StateVariableItem[] channelMuteButtons = new StateVariableItem[curves];
                StateVariableItem[] channelDelayBypassButtons = new StateVariableItem[curves];
                StateVariableItem[] channelDelays = new StateVariableItem[curves];
                StateVariableItem[] channelPhaseButtons = new StateVariableItem[curves];
                StateVariableItem[] channelPeakEnableButtons = new StateVariableItem[curves]; // 2130
                StateVariableItem[] channelPeakThresholds = new StateVariableItem[curves];
                StateVariableItem[] channelPeakAttackTimes = new StateVariableItem[curves];
                StateVariableItem[] channelPeakReleaseTimes = new StateVariableItem[curves]; // 2133
                StateVariableItem[] channelPowerEnableButtons = new StateVariableItem[curves]; // 2140
                StateVariableItem[] channelRMSPowerThresholds = new StateVariableItem[curves];
                StateVariableItem[] channelRMSPowerAttackTimes = new StateVariableItem[curves];
                StateVariableItem[] channelRMSPowerReleaseTimes = new StateVariableItem[curves]; // 2143 
                StateVariableItem[] channelNominalImpedance = new StateVariableItem[curves];     // 2181
                StateVariableItem[] channelHighPassEnable = new StateVariableItem[curves];      // 5160
                StateVariableItem[] channelLowPassEnable = new StateVariableItem[curves];       // 5180
                StateVariableItem[] channelHighPassFrequency = new StateVariableItem[curves];   // 5161
                StateVariableItem[] channelLowPassFrequency = new StateVariableItem[curves];    // 5181
                StateVariableItem[] channelHighPassFilterType = new StateVariableItem[curves];   // 5164
                StateVariableItem[] channelLowPassFilterType = new StateVariableItem[curves];    // 5184
                // The biquad array holds eight items per output channel, filled in blocks at index
                // e. For example, with curves = 2 the first output fills slots 0..7 and the second
                // fills 8..15.
                StateVariableItem[] channelIndStates = new StateVariableItem[curves * 8];
                // i counts matched outputs and indexes the per-channel arrays. e moves in steps of
                // 8 and indexes channelIndStates.
                ushort i = 0; // counts processors found
                ushort e = 0; // counts EQ filters 
                // Attach the SVs to the controls
                for (int n = 0; n < nodes.Count; n++)
                {
                    // Every channel of every node is scanned, so the arrays receive outputs in
                    // node order and then in channel order within each node.
                    for (int s = 0; s < ((PanelNode)nodes[n]).Channels.Count; s++)
                    {
                        // Both spellings of each output name are accepted. Channels with any other
                        // name match no case and are skipped without moving i or e.
                        switch (nodes[n].Channels[s].Name)
                        {
                            case "Output1":
                            case "Output 1":
                                // Items are created only when the node is a CrownBaseNode.
                                // Otherwise the slots stay null, but i and e still advance below,
                                // so later channels keep their positions.
                                if (((PanelNode)nodes[n]).GetNode() is CrownBaseNode)
                                {
                                    // Output 1 uses the 2xxx SVID block. Each item pairs the
                                    // node's IQAddress with one SVID and a trailing 0.
                                    channelButtons[i] = new StateVariableItem(((PanelNode)nodes[n]).GetNode().IQAddress, 2166, 0);
                                    channelMuteButtons[i] = new StateVariableItem(((PanelNode)nodes[n]).GetNode().IQAddress, 2161, 0);
                                    channelDelayBypassButtons[i] = new StateVariableItem(((PanelNode)nodes[n]).GetNode().IQAddress, 2082, 0);
                                    channelDelays[i] = new StateVariableItem(((PanelNode)nodes[n]).GetNode().IQAddress, 2080, 0);
                                    channelPhaseButtons[i] = new StateVariableItem(((PanelNode)nodes[n]).GetNode().IQAddress, 2162, 0);
                                    channelPeakEnableButtons[i] = new StateVariableItem(((PanelNode)nodes[n]).GetNode().IQAddress, 2130, 0);
                                    channelPeakThresholds[i] = new StateVariableItem(((PanelNode)nodes[n]).GetNode().IQAddress, 2131, 0);
                                    channelPeakAttackTimes[i] = new StateVariableItem(((PanelNode)nodes[n]).GetNode().IQAddress, 2132, 0);
                                    channelPeakReleaseTimes[i] = new StateVariableItem(((PanelNode)nodes[n]).GetNode().IQAddress, 2133, 0);
                                    channelPowerEnableButtons[i] = new StateVariableItem(((PanelNode)nodes[n]).GetNode().IQAddress, 2140, 0);
                                    channelRMSPowerThresholds[i] = new StateVariableItem(((PanelNode)nodes[n]).GetNode().IQAddress, 2141, 0);
                                    channelRMSPowerAttackTimes[i] = new StateVariableItem(((PanelNode)nodes[n]).GetNode().IQAddress, 2142, 0);
                                    channelRMSPowerReleaseTimes[i] = new StateVariableItem(((PanelNode)nodes[n]).GetNode().IQAddress, 2143, 0);
                                    channelNominalImpedance[i] = new StateVariableItem(((PanelNode)nodes[n]).GetNode().IQAddress, 2181, 0);
                                    // High Pass Filter
                                    channelHighPassEnable[i] = new StateVariableItem(((PanelNode)nodes[n]).GetNode().IQAddress, 5160, 0);
                                    channelHighPassFrequency[i] = new StateVariableItem(((PanelNode)nodes[n]).GetNode().IQAddress, 5161, 0);
                                    channelHighPassFilterType[i] = new StateVariableItem(((PanelNode)nodes[n]).GetNode().IQAddress, 5164, 0);
                                    // Low Pass Filter
                                    channelLowPassEnable[i] = new StateVariableItem(((PanelNode)nodes[n]).GetNode().IQAddress, 5180, 0);
                                    channelLowPassFrequency[i] = new StateVariableItem(((PanelNode)nodes[n]).GetNode().IQAddress, 5181, 0);
                                    channelLowPassFilterType[i] = new StateVariableItem(((PanelNode)nodes[n]).GetNode().IQAddress, 5184, 0);
                                    // Channel Biquads
                                    ushort svid5;
                                    // Output 1's eight biquads start at 5200 and are spaced 10
                                    // apart: 5200, 5210, and so on up to 5270.
                                    svid5 = 5200;
                                    channelIndStates[e] =
                                        new StateVariableItem(((PanelNode)nodes[n]).GetNode().IQAddress, svid5, 0);
                                    channelIndStates[e + 1] = new StateVariableItem(((PanelNode)nodes[n]).GetNode().IQAddress, (ushort)(svid5 + 10), 0);
                                    channelIndStates[e + 2] =
                                        new StateVariableItem(((PanelNode)nodes[n]).GetNode().IQAddress, (ushort)(svid5 + 20), 0);
                                    channelIndStates[e + 3] =
                                        new StateVariableItem(((PanelNode)nodes[n]).GetNode().IQAddress, (ushort)(svid5 + 30), 0);
                                    channelIndStates[e + 4] =
                                        new StateVariableItem(((PanelNode)nodes[n]).GetNode().IQAddress, (ushort)(svid5 + 40), 0);
                                    channelIndStates[e + 5] =
                                        new StateVariableItem(((PanelNode)nodes[n]).GetNode().IQAddress, (ushort)(svid5 + 50), 0);
                                    channelIndStates[e + 6] =
                                        new StateVariableItem(((PanelNode)nodes[n]).GetNode().IQAddress, (ushort)(svid5 + 60), 0);
                                    channelIndStates[e + 7] =
                                        new StateVariableItem(((PanelNode)nodes[n]).GetNode().IQAddress, (ushort)(svid5 + 70), 0);
                                }

                                // The counters advance whether or not items were created, so slot
                                // positions always follow channel order.
                                e += 8;
                                i += 1;
                                // Nothing follows the switch inside the loop body, so continue
                                // here behaves the same as the break in the Output 2 case.
                                continue;
                            // Output 2 mirrors Output 1 one thousand higher, in the 3xxx block.
                            // Its high-pass and low-pass settings use 5440 and 5460 instead of
                            // 5160 and 5180.
                            case "Output 2":
                            case "Output2":
                                if (((PanelNode)nodes[n]).GetNode() is CrownBaseNode)
                                {
                                    channelButtons[i] = new StateVariableItem(((PanelNode)nodes[n]).GetNode().IQAddress, 3166, 0);
                                    channelMuteButtons[i] = new StateVariableItem(((PanelNode)nodes[n]).GetNode().IQAddress, 3161, 0);
                                    channelDelayBypassButtons[i] = new StateVariableItem(((PanelNode)nodes[n]).GetNode().IQAddress, 3082, 0);
                                    channelDelays[i] = new StateVariableItem(((PanelNode)nodes[n]).GetNode().IQAddress, 3080, 0);
                                    channelPhaseButtons[i] = new StateVariableItem(((PanelNode)nodes[n]).GetNode().IQAddress, 3162, 0);
                                    channelPeakEnableButtons[i] = new StateVariableItem(((PanelNode)nodes[n]).GetNode().IQAddress, 3130, 0);
                                    channelPeakThresholds[i] = new StateVariableItem(((PanelNode)nodes[n]).GetNode().IQAddress, 3131, 0);
                                    channelPeakAttackTimes[i] = new StateVariableItem(((PanelNode)nodes[n]).GetNode().IQAddress, 3132, 0);
                                    channelPeakReleaseTimes[i] = new StateVariableItem(((PanelNode)nodes[n]).GetNode().IQAddress, 3133, 0);
                                    channelPowerEnableButtons[i] = new StateVariableItem(((PanelNode)nodes[n]).GetNode().IQAddress, 3140, 0);
                                    channelRMSPowerThresholds[i] = new StateVariableItem(((PanelNode)nodes[n]).GetNode().IQAddress, 3141, 0);
                                    channelRMSPowerAttackTimes[i] = new StateVariableItem(((PanelNode)nodes[n]).GetNode().IQAddress, 3142, 0);
                                    channelRMSPowerReleaseTimes[i] = new StateVariableItem(((PanelNode)nodes[n]).GetNode().IQAddress, 3143, 0);
                                    channelNominalImpedance[i] = new StateVariableItem(((PanelNode)nodes[n]).GetNode().IQAddress, 3181, 0);
                                    // High Pass Filter
                                    channelHighPassEnable[i] = new StateVariableItem(((PanelNode)nodes[n]).GetNode().IQAddress, 5440, 0);
                                    channelHighPassFrequency[i] = new StateVariableItem(((PanelNode)nodes[n]).GetNode().IQAddress, 5441, 0);
                                    channelHighPassFilterType[i] = new StateVariableItem(((PanelNode)nodes[n]).GetNode().IQAddress, 5444, 0);
                                    // Low Pass Filter
                                    channelLowPassEnable[i] = new StateVariableItem(((PanelNode)nodes[n]).GetNode().IQAddress, 5460, 0);
                                    channelLowPassFrequency[i] = new StateVariableItem(((PanelNode)nodes[n]).GetNode().IQAddress, 5461, 0);
                                    channelLowPassFilterType[i] = new StateVariableItem(((PanelNode)nodes[n]).GetNode().IQAddress, 5464, 0);
                                    // Channel Biquads
                                    ushort svid5;
                                    // Output 2's biquads start at 5480 and step by 10, giving 5480
                                    // through 5550.
                                    svid5 = 5480;
                                    channelIndStates[e] =
                                        new StateVariableItem(((PanelNode)nodes[n]).GetNode().IQAddress, svid5, 0);
                                    channelIndStates[e + 1] = new StateVariableItem(((PanelNode)nodes[n]).GetNode().IQAddress, (ushort)(svid5 + 10), 0);
                                    channelIndStates[e + 2] =
                                        new StateVariableItem(((PanelNode)nodes[n]).GetNode().IQAddress, (ushort)(svid5 + 20), 0);
                                    channelIndStates[e + 3] =
                                        new StateVariableItem(((PanelNode)nodes[n]).GetNode().IQAddress, (ushort)(svid5 + 30), 0);
                                    channelIndStates[e + 4] =
                                        new StateVariableItem(((PanelNode)nodes[n]).GetNode().IQAddress, (ushort)(svid5 + 40), 0);
                                    channelIndStates[e + 5] =
                                        new StateVariableItem(((PanelNode)nodes[n]).GetNode().IQAddress, (ushort)(svid5 + 50), 0);
                                    channelIndStates[e + 6] =
                                        new StateVariableItem(((PanelNode)nodes[n]).GetNode().IQAddress, (ushort)(svid5 + 60), 0);
                                    channelIndStates[e + 7] =
                                        new StateVariableItem(((PanelNode)nodes[n]).GetNode().IQAddress, (ushort)(svid5 + 70), 0);
                                }

                                e += 8;
                                i += 1;
                                break;
                        }
                    }
                }


                // Attach the controls to the SVs...
                AttachToAllNodes(slOutput, nodes, channelButtons);
                // Each AttachToAllNodes call binds one control to one per-channel array across the
                // node list. The level slider above uses the 2166/3166 items.
                AttachToAllNodes(btnOutputMute, nodes, channelMuteButtons);
                AttachToAllNodes(btnPolarity, nodes, channelPhaseButtons);
                AttachToAllNodes(btnPeakEnable, nodes, channelPeakEnableButtons);
                AttachToAllNodes(spPeakThreshold, nodes, channelPeakThresholds);
                AttachToAllNodes(spPeakAttack, nodes, channelPeakAttackTimes);
                AttachToAllNodes(spPeakRelease, nodes, channelPeakReleaseTimes);
                AttachToAllNodes(btnDelayBypass, nodes, channelDelayBypassButtons);
                AttachToAllNodes(btnRMSEnable, nodes, channelPowerEnableButtons);
                AttachToAllNodes(spPowerThreshold, nodes, channelRMSPowerThresholds);
                AttachToAllNodes(spPowerAttack, nodes, channelRMSPowerAttackTimes);
                AttachToAllNodes(spPowerRelease, nodes, channelRMSPowerReleaseTimes);
                AttachToAllNodes(spNominalImpedance, nodes, channelNominalImpedance);
                AttachToAllNodes(btnHPEnable, nodes, channelHighPassEnable);
                AttachToAllNodes(btnLPEnable, nodes, channelLowPassEnable);
                AttachToAllNodes(spBandpassFreqHP, nodes, channelHighPassFrequency);
                AttachToAllNodes(spBandpassFreqLP, nodes, channelLowPassFrequency);
                // The bandpass filter-type combo boxes bind to the 5164/5184 and 5444/5464 items.
                AttachToAllNodes(cbBandpassHP, nodes, channelHighPassFilterType);
                AttachToAllNodes(cbBandpassLP, nodes, channelLowPassFilterType);
                // The three delay controls share the same channelDelays items. They show one delay
                // value in milliseconds, feet and meters, and SetupDelays later assigns each
                // control its unit.
                AttachToAllNodes(spDelayMs, nodes, channelDelays);
                AttachToAllNodes(spDelayFt, nodes, channelDelays);
                AttachToAllNodes(spDelayMtrs, nodes, channelDelays);


                // The graph gets the eight biquads per channel together with each channel's
                // high-pass and low-pass enables and the level items. The arrays are matched by
                // channel index, so they must stay in the same order.
                AttachNodeSVsToGraph_SpeakerProcessor(teltaNexFiltersGraph, nodes, channelIndStates, channelHighPassEnable, channelLowPassEnable, channelButtons);
                // The associations are set again after the attach step, which may have changed the
                // graph's channels.
                SetGraphPanelAssociations();


                // SetupDelays runs last, after the delay controls already have their state
                // variables.
                SetupDelays();
            }
            else
            {
                // With no usable node or no channels, every curve on every graph channel is
                // hidden, so no stale filter shapes stay on screen.
                foreach (EQChannel zChannel in teltaNexFiltersGraph.Channels)
                {
                    foreach (TeltaNexEQCurve zBand in zChannel.Curves)
                    {
                        zBand.IsVisible = false;
                    }
                }
            }

            
        } // End Function InitSVIDs()

        /// <summary>
        /// Changes the background image of the labels at the top of the screen
        /// and swaps images
        /// Image Swapping could most likely be handled by VBA.
        /// Decided rather than have the background object change color, move another object over top
        /// of it instead.
        /// </summary>
        private void SetBackImage()
        {
            // Bool ImageChange indicates that we are switching to CH2
            if (fChannel != 0)
            {
                // The channel 2 label images are read as embedded resources from the assembly that
                // BraveRia.GetCyriTix returns.
                System.IO.Stream s = null;
                System.Reflection.Assembly a = BraveRia.GetCyriTix();
                string resourceString = "CyriTix.images.LCDs.LCD-FilterLabel-CH2-Raised-141x30.png";
                // If a resource stream cannot be found, that label keeps its current image and the
                // method moves on to the next label.
                s = a.GetManifestResourceStream(resourceString);
                if (s != null)
                {
                    lblFilterEQLCD.BackgroundImageInfo = new ImageInfoItem(-1, null, Drawing.Image.FromStream(s), false, ResType.Normal);
                }


                resourceString = "CyriTix.images.PIP_Labels.Bandpass-CH2-Raised-14pt.png";
                s = a.GetManifestResourceStream(resourceString);
                if (s != null)
                {
                    lblBandPass.BackgroundImageInfo = new ImageInfoItem(-1, null, Drawing.Image.FromStream(s), false, ResType.Normal);
                }


                resourceString = "CyriTix.images.SpkrProc_Labels.OutputDelay-CH2-Raised-14pt.png";
                s = a.GetManifestResourceStream(resourceString);
                if (s != null)
                {
                    lblOutputDelay.BackgroundImageInfo = new ImageInfoItem(-1, null, Drawing.Image.FromStream(s), false, ResType.Normal);
                }


                resourceString = "CyriTix.images.SpkrProc_Labels.PeakVoltage-CH2-Raised-14pt.png";
                s = a.GetManifestResourceStream(resourceString);
                if (s != null)
                {
                    lblPeakVoltage.BackgroundImageInfo = new ImageInfoItem(-1, null, Drawing.Image.FromStream(s), false, ResType.Normal);
                }


                resourceString = "CyriTix.images.SpkrProc_Labels.RMSPower-CH2-Raised-14pt.png";
                s = a.GetManifestResourceStream(resourceString);
                if (s != null)
                {
                    lblRMSPower.BackgroundImageInfo = new ImageInfoItem(-1, null, Drawing.Image.FromStream(s), false, ResType.Normal);
                }


                resourceString = "CyriTix.images.PIP_Labels.BandpassGain-CH2-Raised-14pt.png";
                s = a.GetManifestResourceStream(resourceString);
                if (s != null)
                {
                    lblBandPassGain.BackgroundImageInfo = new ImageInfoItem(-1, null, Drawing.Image.FromStream(s), false, ResType.Normal);
                }


            }
            else // Restore the original images
            {
                // The channel 1 art comes back from the bmp fields that StoreCH1Labels filled. If
                // that method never ran, these fields were never assigned here.
                lblFilterEQLCD.BackgroundImageInfo = new ImageInfoItem(-1, null, bmpFilterEQLCD, false, ResType.Normal);
                lblBandPass.BackgroundImageInfo = new ImageInfoItem(-1, null, bmpBandPass, false, ResType.Normal);
                lblOutputDelay.BackgroundImageInfo = new ImageInfoItem(-1, null, bmpOutputDelay, false, ResType.Normal);
                lblPeakVoltage.BackgroundImageInfo = new ImageInfoItem(-1, null, bmpPeakVoltage, false, ResType.Normal);
                lblRMSPower.BackgroundImageInfo = new ImageInfoItem(-1, null, bmpRMSPower, false, ResType.Normal);
                lblBandPassGain.BackgroundImageInfo = new ImageInfoItem(-1, null, bmpBandPassGain, false, ResType.Normal);
            }
            
        } // End Function SetBackImage()

        /// <summary>
        /// Stores the original labels
        /// used if toggling multiple times
        /// </summary>
        private void StoreCH1Labels()
        {
            // The current background images are captured so that SetBackImage can return to them
            // after any number of channel 2 swaps. This only works if it runs before the first
            // swap.
            bmpFilterEQLCD = lblFilterEQLCD.BackgroundImage;
            bmpBandPass = lblBandPass.BackgroundImage;
            bmpOutputDelay = lblOutputDelay.BackgroundImage;
            bmpPeakVoltage = lblPeakVoltage.BackgroundImage;
            bmpRMSPower = lblRMSPower.BackgroundImage;
            bmpBandPassGain = lblBandPassGain.BackgroundImage;
        } // End function StoreCH1Labels

        /// <summary>
        /// Initializes the Delay Controls
        /// </summary>
        private void SetupDelays()
        {
            // Each delay control is given its unit string: s, ft or m.
            BraveRia.InitializeDelayControl(spDelayMs, "s");
            BraveRia.InitializeDelayControl(spDelayFt, "ft");
            BraveRia.InitializeDelayControl(spDelayMtrs, "m");
        } // End SetupDelays()

        /// <summary>
        /// Handles the NUI Graph's OnSelectionChanged
        /// Event. This event fires when a curve is selected.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        /// <remarks></remarks>
        private void teltaNexFiltersGraph_OnSelectionChanged(object sender, CurveSelectionEventArgs args)
        {
            // Selection changes are ignored while fAllowSVUpdates is false and when no curve is
            // selected.
            if (fAllowSVUpdates && args._graph.SelectedCurve != null)
            {
                // BandNumber counts from zero, and fFilterNumber stores it counting from one. For
                // example, band 3 gives fFilterNumber 4 and the label "EQ Filter - 4".
                int band = args._graph.SelectedCurve.BandNumber;
                fFilterNumber = band + 1;
                // Bands above 7 still update fFilterNumber but leave the EQ label unchanged,
                // because only the eight EQ biquads have a label.
                if (band <= 7)
                {
                    lblFilterEQ.Text = "EQ Filter - " + fFilterNumber;
                }
            }
        } // End Sub teltaNexFiltersGraph_OnSelectionChanged(object sender, CurveSelectionEventArgs e)

        /// <summary>
        /// After our controls are initialized in OnStartup, we need to
        /// set the graph name property so it can set the panel name for the
        /// channel selector and widget panel, and as an added cherry we can tell the
        /// channel selector which graph it's associated with.
        /// </summary>
        private void SetGraphPanelAssociations()
        {
            // The graph and its three panels are linked in both directions by control name: the
            // graph stores each panel's name, and each panel stores the graph's name.
            teltaNexFiltersGraph.SelectorPanelName = SelectorPanel1.Name;
            teltaNexFiltersGraph.WidgetPanelName = WidgetPanel.Name;
            teltaNexFiltersGraph.ChannelSelectorName = ChannelSelector.Name;
            SelectorPanel1.GraphName = teltaNexFiltersGraph.Name;
            ChannelSelector.GraphName = teltaNexFiltersGraph.Name;
            WidgetPanel.GraphName = teltaNexFiltersGraph.Name;
        } // End Sub SetGraphPanelAssociations

        /// <summary>
        /// Once the form is shown, we need to add a Mouse Click Event Handler to the channelselector
        /// button objects.  The selector buttons deliver OnMouseDown or OnMouseUp events
        /// but no OnClick, so OnMouseClick is used instead of the intended use of Mouse Down and Mouse up
        /// This method enables MouseClick Event which is used to refresh the graph after the channel 
        /// changes because of user selection.  
        /// </summary>
        /// <param name="e"></param>
        /// <remarks></remarks>
        protected override void OnShown(EventArgs e)
        {
            // Only the first two child controls of the channel selector are checked, one per
            // output channel. The click handler is attached only if a control is a
            // TeltaNexSelectorButton.
            if (ChannelSelector.Controls[0] is TeltaNexSelectorButton)
            {
                ChannelSelector.Controls[0].MouseClick +=
                    new MouseEventHandler(btnCHSelector_MouseClick);
            }
            if (ChannelSelector.Controls[1] is TeltaNexSelectorButton)
            {
                ChannelSelector.Controls[1].MouseClick +=
                    new MouseEventHandler(btnCHSelector_MouseClick);
            }
            // The associations are set again once the form is visible, before base.OnShown raises
            // the Shown event.
            SetGraphPanelAssociations();
            base.OnShown(e);
        }

        /// <summary>
        /// Runs on a click of either channel selector button and reacts only when the selected
        /// channel differs from fChannel.
        /// </summary>
        private void btnCHSelector_MouseClick(object sender, MouseEventArgs e)
        {
            if (fChannel != ChannelSelector.SelectedChannelNumber)
            {
                fChannel = ChannelSelector.SelectedChannelNumber;
                // fChannel is updated before InitSVIDs runs again, so every control and graph
                // binding is rebuilt for ChannelNodeList.
                InitSVIDs(ChannelNodeList);
            }
        }

        /// <summary>
        /// Handles the Delete button: after the user confirms, the selected filter's parameters are
        /// reset to defaults.
        /// </summary>
        private void btnRestoreDefault_Click(object sender, EventArgs e)
        {
            // Nothing happens unless there is a node, because the multi-channel branch reads
            // node.NodeManager.
            if (BraveRia.GetNodeWithMostChannels(_NodeList) != null)
            {
                // btnRestoreDefault is the name of the "Delete" button
                // singleChannelMode, btnCompositeView is the name of the "Composite View" button
                if (singleChannelMode)
                {
                    // The prompt shows the selected curve index counting from one. In this branch
                    // the reset works directly on that curve's own state variable items.
                    if (MessageBox.Show(
                            "Are you sure you want to delete Filter " + (teltaNexFiltersGraph.SelectedCurveIndex + 1) +
                            "?\n(Deleting a filter sets it's parameters to default values.)", "Confirm",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // less than 8 means we aren't dealing with filters 9 or 10 the speaker processor doesn't have
                        if (teltaNexFiltersGraph.SelectedCurveIndex < 8)
                        {
                            // Get a pointer to the filter that is currently selected (needs to be an NUIV1 curve)
                            StateVariableItem[] aSVs = teltaNexFiltersGraph.SelectedCurve.StateVariableItems;
                            // Only the selected curve's items are reset, and the graph is not
                            // rebuilt afterwards in this branch.
                            SetOneChannelMasterFilterToDefault(aSVs);
                        }
                    }
                }
                else if (
                    MessageBox.Show(
                        "Are you sure you want to delete Filter " + (teltaNexFiltersGraph.SelectedCurveIndex + 1) +
                        " from Channel " + (fChannel + 1) +
                        "?\n(Deleting a filter sets it's parameters to default values.)", "Confirm",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // less than 8 means we aren't dealing with filters 9 or 10 the speaker processor doesn't have
                    if (teltaNexFiltersGraph.SelectedCurveIndex < 8)
                    {
                        // each filter's SVIDs start 10 above those of the previous filter
                        ushort thisFilterSVID =
                            (ushort)
                            (StartSVIDs[fChannel] +
                             (teltaNexFiltersGraph.SelectedCurveIndex * 10));

                        // Get a pointer to the filter slope SV
                        StateVariable svSlopeType =
                            node.NodeManager.StateVariables[(ushort)(thisFilterSVID + 4)];
                        // Get a pointer to the filter slope choices SV
                        StateVariable svSlopeOptions =
                            ((node as CrownNode).GetSlopeSVForFilterTypeSV(svSlopeType));

                        // The filter is reset on every node in _NodeList. The graph is then
                        // rebuilt for the current channel, the node SVs are attached again and the
                        // panel names are linked again; the curves only reflect the reset after
                        // these steps.
                        SetOneMasterFilterToDefault(thisFilterSVID, _NodeList,
                                svSlopeOptions.ID);
                        BraveRiaGraphs.InitFiltersGraph_Bandpass(teltaNexFiltersGraph, obj, (byte)fChannel, (byte)fChannel, StartSVIDs[fChannel], HPSVIDs[fChannel], LPSVIDs[fChannel], GainSVIDs[fChannel]);
                        AttachNodeSVsToGraph(teltaNexFiltersGraph, _NodeList);
                        SetGraphPanelAssociations();
                    }
                }
            }
        }

        /// <summary>
        /// Handles the Composite View button, which switches the graph between a single channel and
        /// all channels.
        /// </summary>
        private void btnCompositeView_Click(object sender, EventArgs e)
        {
            // The call is made only when the sender is a Button. The button, graph and timer are
            // passed by ref, so ShowAllChannelsClick can replace these fields.
            if (sender is System.Windows.Forms.Button)
            {
                BraveRia.ShowAllChannelsClick(ref btnCompositeView, ref teltaNexFiltersGraph, ref SACTimer);
            }
        }
        #endregion

    } // End Class PIPMasterSpkrProcForm
} // End Namespace BriteRa
