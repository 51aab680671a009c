/*
 * Labels amplifier channels with speaker circuit names and sets display and output flags on
 * amplifier nodes. SendParameters runs in two passes: first it writes the display type to every
 * node whose class name is one of two recognized amplifier names, then it walks each container's
 * speaker circuits and rack-associated bandpasses and writes one composed label into that
 * channel's state variable. SendOutputEnabledParameters writes one flag to fixed variables on the
 * same two amplifier kinds. Both resolve every variable through GetStateVariable, using an object
 * id and a variable index.
 */
namespace PMComponents
{
    using System.Collections.Generic;
    using TELTANEX.VALRIBEX.Storage;
    using PMComponents.Interfaces;
    using PMComponents.ViewModels;
    using Foundation;

    public class AmpChannelInfoUtility
    {
        // Sends the circuit names of the given containers to the amplifiers' front panel display
        public static void SendParameters(List<ICircuitableContainerViewModel> containers, byte frontPanelDisplayType = 3)
        {
            foreach (var venueDevice in NodeCollectionManager.Instance.GetAllVenueDevices())
            {
                var node = venueDevice as Node;

                if (node != null)
                {
                    // Nodes with any other class name get no display-type write, though their
                    // channels may still be labelled in the second pass.
                    if (node.ClassName == "Crown I-Tech HD")
                    {
                        GetStateVariable(node, 1703936, 18).SetValue(null, frontPanelDisplayType);
                        // Display type 0 also sets a second variable to 1; other types leave that
                        // variable as it is.
                        if (frontPanelDisplayType == 0)
                            GetStateVariable(node, 1703936, 32).SetValue(null, 1);
                    }
                    else if (node.ClassName == "Crown ITHD4")
                    {
                        GetStateVariable(node, 2304256, 4).SetValue(null, frontPanelDisplayType);
                        if (frontPanelDisplayType == 0)
                            GetStateVariable(node, 2304256, 11).SetValue(null, 1);
                    }
                }
            }

            foreach (ICircuitableContainerViewModel container in containers)
            {
                if (container != null)
                {
                    DistributedFillViewModel distFillVM = container as DistributedFillViewModel;

                    // Only a generic distributed fill lets DPDA circuits through; every other
                    // container type counts as non-generic.
                    bool isGeneric = distFillVM != null ? distFillVM.IsGeneric : false;

                    // This name is reassigned when truncated, so a shortened name carries over to
                    // later bandpasses of the same container.
                    string speakerOrRackName = container.Model.Name;
                    foreach (ICircuit circuit in container.CircuitGridModel.GetCircuits())
                    {
                        SpeakerCircuit spkrCircuit = circuit as SpeakerCircuit;
                        if (spkrCircuit != null)
                        {
                            // Rear-firing circuits get " CARD" appended to the label, so the name
                            // must be cut five characters shorter for them.
                            bool isCircuitRearFiring = container.CircuitGridModel.IsCircuitRearFiring(spkrCircuit.Id);

                            // Skip DPDA circuits unless the container is a generic distributed fill.
                            if (isGeneric || !spkrCircuit.SpeakerModel.IsDPDA)
                            {
                                foreach (IBandpass bandpass in spkrCircuit.Bandpasses)
                                {
                                    // Bandpasses whose associated bandpass is not a RackBandpass
                                    // have no amplifier channel and are skipped.
                                    RackBandpass rackBandpass = bandpass.AssociatedBandpass as RackBandpass;
                                    if (rackBandpass != null)
                                    {
                                        IChannelData channelData = rackBandpass;
                                        int channel = channelData.ChannelNumber;
                                        string circuitGroupId = string.Empty;

                                        var speakerBandpass = bandpass as SpeakerBandpass;
                                        if (speakerBandpass != null)
                                        {
                                            circuitGroupId = MuteMediator.Instance.GroupingToolboxVM.FindCircuitGroupId(speakerBandpass);
                                        }
                                        // Only SpeakerBandpass gets a group id looked up; for any
                                        // other bandpass the label part is just "C".
                                        string circuitInfo = string.Format("C{0}", circuitGroupId);

                                        string associatedBandpassType = rackBandpass.Type.ToString();
                                        var node = NodeCollectionManager.Instance.GetNodeByKey(channelData.DeviceKey);

                                        if (node != null)
                                        {
                                            string className = node.ClassName;
                                            uint oid = 0;
                                            ushort svOffset = 0;

                                            // For a class name that matches neither case, oid and
                                            // svOffset stay 0, so the lookup goes to node manager
                                            // variable 0.
                                            switch (className)
                                            {
                                                case "Crown I-Tech HD":
                                                    oid = 1704192;
                                                    // Channel numbers start at 1 and variable offsets at
                                                    // 0, so channel 1 maps to offset 0 and channel 4 to
                                                    // offset 3.
                                                    svOffset = (ushort)(channel - 1);
                                                    break;
                                                case "Crown ITHD4":
                                                    oid = 2162944;
                                                    svOffset = (ushort)(channel - 1);
                                                    break;
                                            }

                                            StateVariable svByChannel = GetStateVariable(node, oid, svOffset);

                                            if (svByChannel != null)
                                            {
                                                string sendString;

                                                // Only display type 3 sends a label; any other type
                                                // overwrites each channel's label with an empty
                                                // string.
                                                if (frontPanelDisplayType == 3)
                                                {
                                                    // The label holds at most 31 characters. Example:
                                                    // circuitInfo "C3" and type "LF" leave 31 - 2 - 2 -
                                                    // 2 = 25 characters for the name, or 20 when
                                                    // rear-firing; a 28-character name is cut to 25,
                                                    // giving 25 + 1 + 2 + 1 + 2 = 31.
                                                    int charsAvailable = 31 - circuitInfo.Length - associatedBandpassType.Length - 2; // 2 = spaces between sections
                                                    if (isCircuitRearFiring)
                                                    {
                                                        charsAvailable -= 5; // to account for " CARD" at the end
                                                    }

                                                    if (speakerOrRackName.Length > charsAvailable)
                                                    {
                                                        speakerOrRackName = speakerOrRackName.Remove(charsAvailable);
                                                    }

                                                    sendString = string.Format("{0} {1} {2}", speakerOrRackName, circuitInfo, associatedBandpassType);
                                                    if (isCircuitRearFiring)
                                                    {
                                                        sendString += " CARD";
                                                    }

                                                    // The sum checked here only fits if charsAvailable
                                                    // was not negative, which would make Remove throw.
                                                    TelnetLog.Assert(sendString.Length <= 31);
                                                }
                                                else // Send empty string
                                                {
                                                    sendString = string.Empty;
                                                }

                                                svByChannel.SetValue(null, sendString);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes the same enabled flag to variable 4 of consecutive objects: two objects on an
        /// I-Tech HD, four on an ITHD4, none on other nodes.
        /// </summary>
        public static void SendOutputEnabledParameters(bool enabled)
        {
            foreach (var venueDevice in NodeCollectionManager.Instance.GetAllVenueDevices())
            {
                var node = venueDevice as Node;

                if (node != null)
                {
                    switch (node.ClassName)
                    {
                        case "Crown I-Tech HD":
                            GetStateVariable(node, 1316353, 4).SetValue(null, enabled);
                            GetStateVariable(node, 1316354, 4).SetValue(null, enabled);
                            break;
                        case "Crown ITHD4":
                            GetStateVariable(node, 1578753, 4).SetValue(null, enabled);
                            GetStateVariable(node, 1578754, 4).SetValue(null, enabled);
                            GetStateVariable(node, 1578755, 4).SetValue(null, enabled);
                            GetStateVariable(node, 1578756, 4).SetValue(null, enabled);
                            break;
                    }
                }
            }
        }

        // Get the state variable according to given node, oid and svid.
        // If oid equals than zero, then get it from node manager, else get it from virtual device.
        static StateVariable GetStateVariable(Node node, uint oid, ushort svid)
        {
            StateVariable sv;
            // An oid of 0 reads from the node manager; any other value reads that object from the
            // node's first virtual device only, via indexers with no existence check.
            if (oid == 0)
            {
                //Get the state variable from Node Manager
                sv = node.NodeManager.StateVariables[svid];
            }
            else
            {
                //Get the state variable from virtual object 
                sv = node.VirtualDevices[0].Objects[oid].StateVariables[svid];
            }

            return sv;
        }
    }
}
