/*
 * Holds what both rack variants share: the wiring-mode property with change notification, value
 * equality, the fixed device count, and static tables tying each wiring mode to an ordered list of
 * bandpass labels. GetBandpasses maps a mode to its table, and each subclass's GetOutputWiringMode
 * maps a table back to a mode. GetVRackOutputWiringMode picks the subclass by array length, six or
 * twelve. Subclasses supply product names, amplifier models, label lists and images, and set the
 * protected WiringMode field directly in their constructors.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Windows.Media;
using System.Xml;
using System.Xml.Linq;
using Foundation;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Storage.Interfaces;
using Utilities;

namespace Storage.RackBuilder
{
    public abstract class VRackTemplate : NotificationBase, IRackTemplate, ILinqXml
    {
        /// <summary>
        /// Set once per instance and exposed only through Name; it plays no part in Equals or
        /// GetHashCode.
        /// </summary>
        private readonly Guid _id;
        /// <summary>
        /// Backing field for OutputWiringMode. Subclass constructors write it directly, which
        /// raises no PropertyChanged, while changes made through the property notify listeners.
        /// </summary>
        protected VRackOutputWiringModes WiringMode;

        public abstract ImageSource GetRackImage(VRackOutputWiringModes mode);

        public VRackOutputWiringModes OutputWiringMode
        {
            get { return WiringMode; }
            set
            {
                // Skipping equal values keeps listeners from being notified when nothing changed.
                if (WiringMode == value) return;
                WiringMode = value;
                // Raised only after the field is updated, so handlers that read OutputWiringMode
                // see the new value.
                this.OnPropertyChanged(o => o.OutputWiringMode);
            }
        }

        public Func<bool> VerifyChangeFunction { private get; set; }

        protected VRackTemplate()
        {
            // Every instance, including one made by a subclass copy constructor, gets a fresh
            // Guid, so Name is unique per object.
            _id = Guid.NewGuid();
        }

        /// <summary>
        /// Two templates are equal when they are the same concrete type with the same wiring mode;
        /// Name and ProductQuantity are ignored. For example, two default six-label templates are
        /// equal even though their Guids differ.
        /// </summary>
        public override bool Equals(object obj)
        {
            var template = obj as VRackTemplate;
            return
                template != null &&
                OutputWiringMode.Equals(template.OutputWiringMode) &&
                (GetType() == template.GetType());
        }

        /// <summary>
        /// The hash uses the concrete type only, so equal templates hash the same and a template's
        /// hash stays fixed when its wiring mode is changed in place.
        /// </summary>
        public override int GetHashCode()
        {
            return GetType().GetHashCode();
        }

        /// <summary>
        /// The mode alone picks the table, and numberOfChannels only decides whether a lookup
        /// happens at all. Any count other than 2 or 4 gives an empty list, so
        /// GetOldBandpasses(ThreeWay, 3) returns no labels.
        /// </summary>
        public static List<string> GetOldBandpasses(VRackOutputWiringModes mode, int numberOfChannels = 2)
        {
            if (numberOfChannels == 2)
            {
                return GetBandpasses(mode);
            }
            if (numberOfChannels == 4)
            {
                return GetBandpasses(mode, true);
            }
            return new List<string>();
        }

        /// <summary>
        /// Routes by length because the six-label and twelve-label tables never share a length: six
        /// goes to the 2-channel matcher and twelve to the 4-channel one. Null, empty or any other
        /// length is reported through TelnetLog and answered with ThreeWayPlusSubs. An unmatched
        /// array of the right length instead comes back as that variant's auto-match mode.
        /// </summary>
        public static VRackOutputWiringModes GetVRackOutputWiringMode(string[] bandpasses)
        {
            if (bandpasses == null || bandpasses.Length == 0)
            {
                TelnetLog.Fail("GetBandpasses() wrong number of channels");
                return VRackOutputWiringModes.ThreeWayPlusSubs;
            }
            if (bandpasses.Length == 6)
            {
                return VRack2ChannelTemplate.GetOutputWiringMode(bandpasses);
            }
            if (bandpasses.Length == 12)
            {
                return VRack4ChannelTemplate.GetOutputWiringMode(bandpasses);
            }
            TelnetLog.Fail("GetBandpasses() wrong number of channels");
            return VRackOutputWiringModes.ThreeWayPlusSubs;
        }

        public void ToXml(XmlTextWriter w)
        {
            //these aren't used
        }

        public XElement ToXml()
        {
            //these aren't used
            return null;
        }

        public void FromXml(XElement r)
        {
            //these aren't used
        }

        /// <summary>
        /// A per-instance Guid string, so it differs between copies and between runs and is not a
        /// stable key for a template's settings.
        /// </summary>
        public string Name
        {
            get { return _id.ToString(); }
        }

        /// <summary>
        /// Fixed at three; each subclass's product and amplifier lists have three entries to match.
        /// </summary>
        public int NumberOfDevices
        {
            get { return 3; }
        }

        //abstract
        public abstract string ProductName { get; }
        public abstract List<string> ProductNames { get; }
        public abstract List<string> AmplifierModels { get; }
        public abstract List<string> BandpassLabels { get; }

        //virtual
        public virtual ImageSource RackImage
        {
            // Recomputed on each read, so with the subclasses shown every access builds a new
            // BitmapImage from the current mode.
            get { return GetRackImage(OutputWiringMode); }
        }

        public int ProductQuantity { get; set; }

        public int MaxQuantity { get; }

        /// <summary>
        /// Returns the static table instance for the mode, shared by every caller, so the result
        /// must not be modified. The AutoMatch and Custom modes of each variant fall back to that
        /// variant's ThreeWayPlusSubs table. Any other value is logged and gets a new empty list.
        /// </summary>
        public static List<string> GetBandpasses(VRackOutputWiringModes mode, bool is4Channel = false)
        {
            switch (mode)
            {
                case VRackOutputWiringModes.ThreeWay:
                    return BP2S_ThreeWay;
                case VRackOutputWiringModes.ThreeWayPlusSubs:
                    return BP2S_ThreeWayPlusSubs;
                case VRackOutputWiringModes.ThreeWayPlusTwoWay:
                    return BP2S_ThreeWayPlusTwoWay;
                case VRackOutputWiringModes.Subs:
                    return BP2S_Subs;
                case VRackOutputWiringModes.TwoWay:
                    return BP2S_TwoWay;
                case VRackOutputWiringModes.TwoWayPlusSubsTopBottom:
                    return BP2S_TwoWayPlusSubsTopBottom;
                case VRackOutputWiringModes.OneWayPassive:
                    return BP2S_OneWayPassive;
                case VRackOutputWiringModes.OneWayPassivePlusSubsTopBottom:
                    return BP2S_OneWayPassivePlusSubsTopBottom;
                case VRackOutputWiringModes.OneWayPassivePlusSubsLeftRight:
                    return BP2S_OneWayPassivePlusSubsLeftRight;
                case VRackOutputWiringModes.SubsPlusThreeWay:
                    return BP2S_SubsPlusThreeWay;
                case VRackOutputWiringModes.TwoWayPlusSubsLeftRight:
                    return BP2S_TwoWayPlusSubsLeftRight;
                case VRackOutputWiringModes.OneWayPassivePlusSubsMixed:
                    return BP2S_OneWayPassivePlusSubsMixed;
                // Auto-match and custom 2-channel modes both report the ThreeWayPlusSubs layout,
                // so matching their labels afterwards yields ThreeWayPlusSubs rather than the
                // original mode.
                case VRackOutputWiringModes.AutoMatch12000:
                    return BP2S_ThreeWayPlusSubs;
                case VRackOutputWiringModes.Custom12000:
                    return BP2S_ThreeWayPlusSubs;
                case VRackOutputWiringModes.ThreeWay_4CH:
                    return BP4S_ThreeWay;
                case VRackOutputWiringModes.TwoWay_4CH:
                    return BP4S_TwoWay;
                case VRackOutputWiringModes.OneWayPassive_4CH:
                    return BP4S_OneWayPassive;
                case VRackOutputWiringModes.Subs_4CH:
                    return BP4S_Subs;
                case VRackOutputWiringModes.ThreeWayPlusSubs_4CH:
                    return BP4S_ThreeWayPlusSubs;
                case VRackOutputWiringModes.ThreeWayPlusSubsParallel_4CH:
                    return BP4S_ThreeWayPlusSubsParallel;
                case VRackOutputWiringModes.ThreeWayPlusTwoWay_4CH:
                    return BP4S_ThreeWayPlusTwoWay;
                case VRackOutputWiringModes.ThreeWayPlusOneWay_4CH:
                    return BP4S_ThreeWayPlusOneWay;
                case VRackOutputWiringModes.TwoWayPlusSubs_4CH:
                    return BP4S_TwoWayPlusSubs;
                case VRackOutputWiringModes.TwoWayPlusOneWay_4CH:
                    return BP4S_TwoWayPlusOneWay;
                case VRackOutputWiringModes.OneWayPlusSubs_4CH:
                    return BP4S_OneWayPlusSubs;
                case VRackOutputWiringModes.SubsPlusTwoWay_4CH:
                    return BP4S_SubsPlusTwoWay;
                case VRackOutputWiringModes.SubsPlusOneWay_4CH:
                    return BP4S_SubsPlusOneWay;
                case VRackOutputWiringModes.SubsAdapterRequired_4CH:
                    return BP4S_SubsAdapterRequired;
                // The same fallback applies to the 4-channel variant, so these two modes cannot be
                // recovered from their labels either.
                case VRackOutputWiringModes.AutoMatch4x3500:
                    return BP4S_ThreeWayPlusSubs;
                case VRackOutputWiringModes.Custom4x3500:
                    return BP4S_ThreeWayPlusSubs;
                default:
                    TelnetLog.Fail("GetBandpasses has wrong enum");
                    return new List<string>();
            }
        }

        /// <summary>
        /// Checks the underlying integer against the inclusive range 0 to 11, then accepts
        /// AutoMatch12000 separately. Which members fall inside the range is fixed by the enum's
        /// numbering, so adding or renumbering members changes the answer.
        /// </summary>
        public static bool IsVRack2OutputWiringMode(VRackOutputWiringModes mode)
        {
            return (((0 <= (int)mode) && ((int)mode <= 11)) || mode == VRackOutputWiringModes.AutoMatch12000);
        }

        /// <summary>
        /// Same test using the inclusive range 32 to 45 plus AutoMatch4x3500. The two numeric
        /// ranges do not overlap.
        /// </summary>
        public static bool IsVRack4OutputWiringMode(VRackOutputWiringModes mode)
        {
            return (((32 <= (int)mode) && ((int)mode <= 45)) || mode == VRackOutputWiringModes.AutoMatch4x3500);
        }

        /// <summary>
        /// Six-label tables used by the 2-channel variant. Position matters because matching
        /// compares element by element. Each table must also stay distinct from the others, or
        /// GetOutputWiringMode would return whichever equal table it tests first.
        /// </summary>
        protected static readonly List<string> BP2S_ThreeWay = new List<string> { "H", "H", "M", "M", "L1L2", "L1L2" };
        protected static readonly List<string> BP2S_ThreeWayPlusSubs = new List<string> { "M", "H", "L1", "L2", "S1S2", "S1S2" };
        protected static readonly List<string> BP2S_ThreeWayPlusTwoWay = new List<string> { "M", "H", "L1", "L2", "LO", "MH" };
        protected static readonly List<string> BP2S_Subs = new List<string> { "S1S2", "S1S2", "S1S2", "S1S2", "S1S2", "S1S2" };
        protected static readonly List<string> BP2S_TwoWay = new List<string> { "LO", "MH", "LO", "MH", "LO", "MH" };
        protected static readonly List<string> BP2S_TwoWayPlusSubsTopBottom = new List<string> { "MH", "MH", "LO", "LO", "S1S2", "S1S2" };
        protected static readonly List<string> BP2S_OneWayPassive = new List<string> { "LOMH", "LOMH", "LOMH", "LOMH", "LOMH", "LOMH" };
        protected static readonly List<string> BP2S_OneWayPassivePlusSubsTopBottom = new List<string> { "LOMH", "LOMH", "LOMH", "LOMH", "S1S2", "S1S2" };
        protected static readonly List<string> BP2S_OneWayPassivePlusSubsLeftRight = new List<string> { "S1S2", "LOMH", "S1S2", "LOMH", "S1S2", "LOMH" };
        protected static readonly List<string> BP2S_SubsPlusThreeWay = new List<string> { "S1S2", "H", "S1S2", "M", "S1S2", "L1L2" };
        protected static readonly List<string> BP2S_TwoWayPlusSubsLeftRight = new List<string> { "LO", "MH", "LO", "MH", "S1S2", "S1S2" };
        protected static readonly List<string> BP2S_OneWayPassivePlusSubsMixed = new List<string> { "LOMH", "LOMH", "S1", "S2", "S1S2", "S1S2" };

        /// <summary>
        /// Twelve-label tables for the 4-channel variant, made of three groups of four labels.
        /// Tables named X-Plus-Y, other than the SubsPlus ones, keep X's pattern in the first two
        /// groups and put Y in the last group, so ThreeWayPlusSubs ends in S1, S2, S1, S2. The
        /// SubsPlus tables instead repeat one mixed group three times.
        /// </summary>
        protected static readonly List<string> BP4S_ThreeWay = new List<string> { "L1", "L2", "M", "H", "L1", "L2", "M", "H", "L1", "L2", "M", "H" };
        protected static readonly List<string> BP4S_TwoWay = new List<string> { "LO", "MH", "LO", "MH", "LO", "MH", "LO", "MH", "LO", "MH", "LO", "MH" };
        protected static readonly List<string> BP4S_OneWayPassive = new List<string> { "LOMH", "LOMH", "LOMH", "LOMH", "LOMH", "LOMH", "LOMH", "LOMH", "LOMH", "LOMH", "LOMH", "LOMH" };
        protected static readonly List<string> BP4S_Subs = new List<string> { "S1", "S2", "S1", "S2", "S1", "S2", "S1", "S2", "S1", "S2", "S1", "S2" };
        protected static readonly List<string> BP4S_ThreeWayPlusSubs = new List<string> { "L1", "L2", "M", "H", "L1", "L2", "M", "H", "S1", "S2", "S1", "S2" };
        protected static readonly List<string> BP4S_ThreeWayPlusSubsParallel = new List<string> { "L1", "L2", "M", "H", "L1", "L2", "M", "H", "S1S2", "S1S2", "S1S2", "S1S2" };
        protected static readonly List<string> BP4S_ThreeWayPlusTwoWay = new List<string> { "L1", "L2", "M", "H", "L1", "L2", "M", "H", "LO", "MH", "LO", "MH" };
        protected static readonly List<string> BP4S_ThreeWayPlusOneWay = new List<string> { "L1", "L2", "M", "H", "L1", "L2", "M", "H", "LOMH", "LOMH", "LOMH", "LOMH" };
        protected static readonly List<string> BP4S_TwoWayPlusSubs = new List<string> { "LO", "MH", "LO", "MH", "LO", "MH", "LO", "MH", "S1", "S2", "S1", "S2" };
        protected static readonly List<string> BP4S_TwoWayPlusOneWay = new List<string> { "LO", "MH", "LO", "MH", "LO", "MH", "LO", "MH", "LOMH", "LOMH", "LOMH", "LOMH" };
        protected static readonly List<string> BP4S_OneWayPlusSubs = new List<string> { "LOMH", "LOMH", "LOMH", "LOMH", "LOMH", "LOMH", "LOMH", "LOMH", "S1", "S2", "S1", "S2" };
        protected static readonly List<string> BP4S_SubsPlusTwoWay = new List<string> { "S1", "S2", "LO", "MH", "S1", "S2", "LO", "MH", "S1", "S2", "LO", "MH" };
        protected static readonly List<string> BP4S_SubsPlusOneWay = new List<string> { "S1", "S2", "LOMH", "LOMH", "S1", "S2", "LOMH", "LOMH", "S1", "S2", "LOMH", "LOMH" };
        protected static readonly List<string> BP4S_SubsAdapterRequired = new List<string> { "S1S2", "S1S2", "S1S2", "S1S2", "S1S2", "S1S2", "S1S2", "S1S2", "S1S2", "S1S2", "S1S2", "S1S2" };
    }
}
