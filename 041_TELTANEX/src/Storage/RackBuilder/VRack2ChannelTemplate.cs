/*
 * Describes the rack variant whose outputs carry six bandpass labels, built on the shared tables
 * in VRackTemplate. The wiring mode chosen in a constructor drives the rest: BandpassLabels looks
 * up that mode's six-label table, and GetRackImage turns the mode's enum name into a packaged PNG.
 * GetOutputWiringMode works the other way, matching a six-label array against each table to
 * recover a mode. VRackTemplate.GetVRackOutputWiringMode routes six-element arrays here.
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
    public class VRack2ChannelTemplate : VRackTemplate, IVRackTemplate
    {
        /// <summary>
        /// Starts in AutoMatch12000, which GetBandpasses and GetRackImage both treat as
        /// ThreeWayPlusSubs.
        /// </summary>
        public VRack2ChannelTemplate()
        {
            WiringMode = VRackOutputWiringModes.AutoMatch12000;
        }

        /// <summary>
        /// Stores the mode without checking it, so passing a _4CH mode makes BandpassLabels return
        /// a twelve-entry table.
        /// </summary>
        public VRack2ChannelTemplate(VRackOutputWiringModes wiringMode)
        {
            WiringMode = wiringMode;
        }

        /// <summary>
        /// Copies only the wiring mode. The base constructor still gives the copy a new Guid, so
        /// its Name differs while Equals reports it equal to the source.
        /// </summary>
        public VRack2ChannelTemplate(VRack2ChannelTemplate template)
        {
            WiringMode = template.OutputWiringMode;
        }

        public override string ToString()
        {
            return "VRACK";
        }

        public override string ProductName
        {
            get { return "VRack12000"; }
        }

        /// <summary>
        /// One entry per device, matching the three reported by NumberOfDevices.
        /// </summary>
        public override List<string> ProductNames
        {
            get
            {
                return new List<string>
                {
                    "I-Tech HD Series",
                    "I-Tech HD Series",
                    "I-Tech HD Series"
                };
            }
        }

        //own copies each time because NO ONE accidently changes it!
        public static List<VRackOutputWiringModes> WiringModes
        {
            // Lists the twelve modes GetOutputWiringMode can recognise, in the same order it tests
            // them. AutoMatch12000 and Custom12000 are not offered.
            get
            {
                var list = new List<VRackOutputWiringModes>
                {
                    VRackOutputWiringModes.ThreeWay,
                    VRackOutputWiringModes.ThreeWayPlusSubs,
                    VRackOutputWiringModes.ThreeWayPlusTwoWay,
                    VRackOutputWiringModes.Subs,
                    VRackOutputWiringModes.TwoWay,
                    VRackOutputWiringModes.TwoWayPlusSubsTopBottom,
                    VRackOutputWiringModes.OneWayPassive,
                    VRackOutputWiringModes.OneWayPassivePlusSubsTopBottom,
                    VRackOutputWiringModes.OneWayPassivePlusSubsLeftRight,
                    VRackOutputWiringModes.SubsPlusThreeWay,
                    VRackOutputWiringModes.TwoWayPlusSubsLeftRight,
                    VRackOutputWiringModes.OneWayPassivePlusSubsMixed
                };
                return list;
            }
        }

        public override List<string> AmplifierModels
        {
            get
            {
                return new List<string>
                {
                    "I-T12000",
                    "I-T12000",
                    "I-T12000"
                };
            }
        }

        /// <summary>
        /// Returns the shared static table itself, not a copy, so callers must not modify it. For
        /// the default AutoMatch12000 mode it yields M, H, L1, L2, S1S2, S1S2.
        /// </summary>
        public override List<string> BandpassLabels
        {
            get { return GetBandpasses(OutputWiringMode); }
        }

        /// <summary>
        /// Compares the array with each table element by element, using ordinal string equality, so
        /// order and case matter. The first match wins, and because all twelve tables differ at
        /// most one can match. A null array throws inside SequenceEqual, which
        /// GetVRackOutputWiringMode guards against. Round trip: GetBandpasses(AutoMatch12000) gives
        /// the ThreeWayPlusSubs table, and matching that table returns ThreeWayPlusSubs, not
        /// AutoMatch12000.
        /// </summary>
        public static VRackOutputWiringModes GetOutputWiringMode(string[] bandpasses)
        {
            if (bandpasses.SequenceEqual(BP2S_ThreeWay))
            {
                return VRackOutputWiringModes.ThreeWay;
            }
            if (bandpasses.SequenceEqual(BP2S_ThreeWayPlusSubs))
            {
                return VRackOutputWiringModes.ThreeWayPlusSubs;
            }
            if (bandpasses.SequenceEqual(BP2S_ThreeWayPlusTwoWay))
            {
                return VRackOutputWiringModes.ThreeWayPlusTwoWay;
            }
            if (bandpasses.SequenceEqual(BP2S_Subs))
            {
                return VRackOutputWiringModes.Subs;
            }
            if (bandpasses.SequenceEqual(BP2S_TwoWay))
            {
                return VRackOutputWiringModes.TwoWay;
            }
            if (bandpasses.SequenceEqual(BP2S_TwoWayPlusSubsTopBottom))
            {
                return VRackOutputWiringModes.TwoWayPlusSubsTopBottom;
            }
            if (bandpasses.SequenceEqual(BP2S_OneWayPassive))
            {
                return VRackOutputWiringModes.OneWayPassive;
            }
            if (bandpasses.SequenceEqual(BP2S_OneWayPassivePlusSubsTopBottom))
            {
                return VRackOutputWiringModes.OneWayPassivePlusSubsTopBottom;
            }
            if (bandpasses.SequenceEqual(BP2S_OneWayPassivePlusSubsLeftRight))
            {
                return VRackOutputWiringModes.OneWayPassivePlusSubsLeftRight;
            }
            if (bandpasses.SequenceEqual(BP2S_SubsPlusThreeWay))
            {
                return VRackOutputWiringModes.SubsPlusThreeWay;
            }
            if (bandpasses.SequenceEqual(BP2S_TwoWayPlusSubsLeftRight))
            {
                return VRackOutputWiringModes.TwoWayPlusSubsLeftRight;
            }
            if (bandpasses.SequenceEqual(BP2S_OneWayPassivePlusSubsMixed))
            {
                return VRackOutputWiringModes.OneWayPassivePlusSubsMixed;
            }
            // No table matched, so the miss is reported through TelnetLog and the auto-match mode
            // is returned instead of throwing.
            TelnetLog.Fail("GetOutputWiringMode2() -- can't find bandpasses");
            return VRackOutputWiringModes.AutoMatch12000;
        }

        public override ImageSource GetRackImage(VRackOutputWiringModes mode)
        {
            // The auto-match mode has no picture of its own, so it borrows the ThreeWayPlusSubs
            // image.
            mode = (mode == VRackOutputWiringModes.AutoMatch12000) ? VRackOutputWiringModes.ThreeWayPlusSubs : mode;
            // The enum name is the file name: TwoWay resolves to
            // Resources/VRackWiringModes/TwoWay.png in the Storage assembly. Renaming an enum
            // member therefore means renaming its image as well.
            var file = mode.ToString();
            var path = string.Format("pack://application:,,,/Storage;component/Resources/VRackWiringModes/{0}.png",
                file);
            var uri = new Uri(path, UriKind.RelativeOrAbsolute);
            // A new BitmapImage is built on every call, and RackImage calls this method on each
            // read.
            var image = new BitmapImage(uri);
            return image;
        }
    }
}
