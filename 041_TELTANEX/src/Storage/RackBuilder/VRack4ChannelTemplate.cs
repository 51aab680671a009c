/*
 * Describes the rack variant whose outputs carry twelve bandpass labels. It mirrors the six-label
 * variant but uses the _4CH wiring modes and VRackTemplate's BP4S tables. The mode set at
 * construction selects the label table through BandpassLabels and the picture through
 * GetRackImage, which strips the _4CH suffix to find a PNG in its own resource folder.
 * GetOutputWiringMode reverses the lookup for a twelve-element array, and
 * VRackTemplate.GetVRackOutputWiringMode sends arrays of that length here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Foundation;
using TELTANEX.VALRIBEX.Storage.Interfaces;
using Utilities;

namespace Storage.RackBuilder
{
    public class VRack4ChannelTemplate : VRackTemplate, IVRackTemplate
    {
        /// <summary>
        /// Defaults to AutoMatch4x3500, which both the label and image lookups treat as
        /// ThreeWayPlusSubs_4CH.
        /// </summary>
        public VRack4ChannelTemplate()
        {
            WiringMode = VRackOutputWiringModes.AutoMatch4x3500;
        }

        /// <summary>
        /// Stores any mode without checking it; IsVRack4OutputWiringMode can test whether the mode
        /// belongs to this variant.
        /// </summary>
        public VRack4ChannelTemplate(VRackOutputWiringModes wiringMode)
        {
            WiringMode = wiringMode;
        }

        public override string ToString()
        {
            return "VRACK_4x3500";
        }

        public override string ProductName
        {
            get { return "VRack4x3500"; }
        }

        /// <summary>
        /// Three identical entries, one for each of the devices reported by NumberOfDevices.
        /// </summary>
        public override List<string> ProductNames
        {
            get
            {
                return new List<string>
                {
                    "I-Tech 4x3500HD",
                    "I-Tech 4x3500HD",
                    "I-Tech 4x3500HD"
                };
            }
        }

        //own copies each time because NO ONE accidently changes it!
        public static List<VRackOutputWiringModes> WiringModes
        {
            // Holds the fourteen modes GetOutputWiringMode recognises, in the order it tests them.
            // AutoMatch4x3500 and Custom4x3500 are not offered.
            get
            {
                var list = new List<VRackOutputWiringModes>
                {
                    VRackOutputWiringModes.ThreeWay_4CH,
                    VRackOutputWiringModes.TwoWay_4CH,
                    VRackOutputWiringModes.OneWayPassive_4CH,
                    VRackOutputWiringModes.Subs_4CH,
                    VRackOutputWiringModes.ThreeWayPlusSubs_4CH,
                    VRackOutputWiringModes.ThreeWayPlusSubsParallel_4CH,
                    VRackOutputWiringModes.ThreeWayPlusTwoWay_4CH,
                    VRackOutputWiringModes.ThreeWayPlusOneWay_4CH,
                    VRackOutputWiringModes.TwoWayPlusSubs_4CH,
                    VRackOutputWiringModes.TwoWayPlusOneWay_4CH,
                    VRackOutputWiringModes.OneWayPlusSubs_4CH,
                    VRackOutputWiringModes.SubsPlusTwoWay_4CH,
                    VRackOutputWiringModes.SubsPlusOneWay_4CH,
                    VRackOutputWiringModes.SubsAdapterRequired_4CH
                };
                return list;
            }
        }

        /// <summary>
        /// Three entries, matching the device count, like ProductNames.
        /// </summary>
        public override List<string> AmplifierModels
        {
            get
            {
                return new List<string>
                {
                    "3500HD",
                    "3500HD",
                    "3500HD"
                };
            }
        }

        /// <summary>
        /// Hands back the shared static twelve-entry table, not a copy. For the default mode that
        /// table is L1, L2, M, H twice, followed by S1, S2, S1, S2.
        /// </summary>
        public override List<string> BandpassLabels
        {
            get { return GetBandpasses(OutputWiringMode, true); }
        }

        /// <summary>
        /// Matches position by position with ordinal string comparison and returns the first hit.
        /// The fourteen tables all differ, so the test order does not change the answer. Example:
        /// twelve LOMH strings equal BP4S_OneWayPassive and yield OneWayPassive_4CH, while twelve
        /// S1S2 strings match SubsAdapterRequired_4CH. A null array throws inside SequenceEqual.
        /// </summary>
        public static VRackOutputWiringModes GetOutputWiringMode(string[] bandpasses)
        {
            if (bandpasses.SequenceEqual(BP4S_ThreeWay))
            {
                return VRackOutputWiringModes.ThreeWay_4CH;
            }
            if (bandpasses.SequenceEqual(BP4S_TwoWay))
            {
                return VRackOutputWiringModes.TwoWay_4CH;
            }
            if (bandpasses.SequenceEqual(BP4S_OneWayPassive))
            {
                return VRackOutputWiringModes.OneWayPassive_4CH;
            }
            if (bandpasses.SequenceEqual(BP4S_Subs))
            {
                return VRackOutputWiringModes.Subs_4CH;
            }
            if (bandpasses.SequenceEqual(BP4S_ThreeWayPlusSubs))
            {
                return VRackOutputWiringModes.ThreeWayPlusSubs_4CH;
            }
            if (bandpasses.SequenceEqual(BP4S_ThreeWayPlusSubsParallel))
            {
                return VRackOutputWiringModes.ThreeWayPlusSubsParallel_4CH;
            }
            if (bandpasses.SequenceEqual(BP4S_ThreeWayPlusTwoWay))
            {
                return VRackOutputWiringModes.ThreeWayPlusTwoWay_4CH;
            }
            if (bandpasses.SequenceEqual(BP4S_ThreeWayPlusOneWay))
            {
                return VRackOutputWiringModes.ThreeWayPlusOneWay_4CH;
            }
            if (bandpasses.SequenceEqual(BP4S_TwoWayPlusSubs))
            {
                return VRackOutputWiringModes.TwoWayPlusSubs_4CH;
            }
            if (bandpasses.SequenceEqual(BP4S_TwoWayPlusOneWay))
            {
                return VRackOutputWiringModes.TwoWayPlusOneWay_4CH;
            }
            if (bandpasses.SequenceEqual(BP4S_OneWayPlusSubs))
            {
                return VRackOutputWiringModes.OneWayPlusSubs_4CH;
            }
            if (bandpasses.SequenceEqual(BP4S_SubsPlusTwoWay))
            {
                return VRackOutputWiringModes.SubsPlusTwoWay_4CH;
            }
            if (bandpasses.SequenceEqual(BP4S_SubsPlusOneWay))
            {
                return VRackOutputWiringModes.SubsPlusOneWay_4CH;
            }
            if (bandpasses.SequenceEqual(BP4S_SubsAdapterRequired))
            {
                return VRackOutputWiringModes.SubsAdapterRequired_4CH;
            }
            // Nothing matched, so the failure is logged and the auto-match mode is returned. The
            // label and image lookups then treat that mode as ThreeWayPlusSubs_4CH.
            TelnetLog.Fail("GetOutputWiringMode4() -- can't find bandpasses");
            return VRackOutputWiringModes.AutoMatch4x3500;
        }

        public override ImageSource GetRackImage(VRackOutputWiringModes mode)
        {
            // Auto-match has no image of its own, so it is shown with the ThreeWayPlusSubs_4CH
            // picture.
            mode = (mode == VRackOutputWiringModes.AutoMatch4x3500)
                ? VRackOutputWiringModes.ThreeWayPlusSubs_4CH
                : mode;
            var file = mode.ToString();
            // Image files carry the plain mode name, so ThreeWayPlusSubs_4CH becomes
            // ThreeWayPlusSubs.png under VRack4WiringModes. Replace removes every occurrence of
            // the suffix, not only a trailing one.
            file = file.Replace("_4CH", string.Empty);
            var path = string.Format("pack://application:,,,/Storage;component/Resources/VRack4WiringModes/{0}.png",
                file);
            var uri = new Uri(path, UriKind.RelativeOrAbsolute);
            var image = new BitmapImage(uri);
            TelnetLog.Assert(image != null);
            return image;
        }
    }
}
