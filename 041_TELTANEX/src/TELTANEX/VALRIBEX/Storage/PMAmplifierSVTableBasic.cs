/*
 * Resolves amplifier monitoring and DSP parameters to live StateVariable objects on a device Node,
 * using a lookup table built on first use and keyed by device class ID and 1-based channel number.
 * A caller passes a node, or a key that NodeCollectionManager turns into a node. LookupTable picks
 * the NodeChannelTable for that class and channel, and the table's object address and SV ID then
 * select a state variable from the object that FindObjectByAddressLegacy returns. FillTables
 * writes addresses as dotted strings, and ConvertObjAddr turns them into 32-bit values;
 * ConvertObjAddr and several lookups share static scratch instances. The class also converts
 * wiring modes between enum values, indices and text labels, and picks gain meter SVs from the
 * value of an input-source SV.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Foundation;
using Foundation.Interfaces;
using Storage;
using Storage.RackBuilder;
using Utilities;

namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>
    /// Holds only static members and nested types. No instance state is kept: shared state lives in
    /// the static Fb and IqnetAddr scratch fields and in the MonitorSVTable singleton.
    /// </summary>
    public class PMAmplifierSVTableBasic
    {
        #region Public Static Methods

        /// <summary>
        /// Maps a wiring mode to a numeric index with a fixed switch, so the index does not come
        /// from the enum's numeric values. The two-channel modes and the four-channel modes each
        /// start their own range at 0. The same index therefore means different modes in each
        /// family: ThreeWay and ThreeWay_4CH both give 0, and Subs and Subs_4CH both give 3. The
        /// caller must know which family a mode belongs to before reading the result.
        /// </summary>
        public static int VRackWiringModeToCrownWiringModeIndex(VRackOutputWiringModes wiringMode)
        {
            // Every case returns directly, so no branch falls through. The two-channel cases come
            // first and the four-channel cases follow inside the region.
            switch (wiringMode)
            {
                case VRackOutputWiringModes.ThreeWay:
                    return 0;
                case VRackOutputWiringModes.ThreeWayPlusSubs:
                    return 1;
                case VRackOutputWiringModes.ThreeWayPlusTwoWay:
                    return 2;
                case VRackOutputWiringModes.Subs:
                    return 3;
                case VRackOutputWiringModes.TwoWay:
                    // In the two-channel family no mode returns 4, so the indices there run 0–3
                    // and then 5–12.
                    return 5;
                case VRackOutputWiringModes.TwoWayPlusSubsTopBottom:
                    return 6;
                case VRackOutputWiringModes.OneWayPassive:
                    return 7;
                case VRackOutputWiringModes.OneWayPassivePlusSubsTopBottom:
                    return 8;
                case VRackOutputWiringModes.OneWayPassivePlusSubsLeftRight:
                    return 9;
                case VRackOutputWiringModes.SubsPlusThreeWay:
                    return 10;
                case VRackOutputWiringModes.TwoWayPlusSubsLeftRight:
                    return 11;
                case VRackOutputWiringModes.OneWayPassivePlusSubsMixed:
                    return 12;
                // Custom12000 returns -1, the same value the default branch returns. The result
                // alone cannot separate a custom mode from an unknown one.
                case VRackOutputWiringModes.Custom12000:
                    return -1;
                #region 4 Channel
                // The four-channel indices run without gaps from 0 to 13 and overlap completely
                // with the two-channel range above.
                case VRackOutputWiringModes.ThreeWay_4CH:
                    return 0;
                case VRackOutputWiringModes.TwoWay_4CH:
                    return 1;
                case VRackOutputWiringModes.OneWayPassive_4CH:
                    return 2;
                case VRackOutputWiringModes.Subs_4CH:
                    return 3;
                case VRackOutputWiringModes.ThreeWayPlusSubs_4CH:
                    return 4;
                case VRackOutputWiringModes.ThreeWayPlusTwoWay_4CH:
                    return 5;
                case VRackOutputWiringModes.ThreeWayPlusOneWay_4CH:
                    return 6;
                case VRackOutputWiringModes.TwoWayPlusSubs_4CH:
                    return 7;
                case VRackOutputWiringModes.TwoWayPlusOneWay_4CH:
                    return 8;
                case VRackOutputWiringModes.OneWayPlusSubs_4CH:
                    return 9;
                case VRackOutputWiringModes.SubsPlusTwoWay_4CH:
                    return 10;
                case VRackOutputWiringModes.SubsPlusOneWay_4CH:
                    return 11;
                case VRackOutputWiringModes.SubsAdapterRequired_4CH:
                    return 12;
                case VRackOutputWiringModes.ThreeWayPlusSubsParallel_4CH:
                    return 13;
                #endregion
                case VRackOutputWiringModes.Custom4x3500:
                    return -1;
                // Any enum value without a case of its own also yields -1, like the two custom
                // modes.
                default:
                    return -1;
            }
        }

        /// <summary>
        /// Despite its name, the mode arrives as a text label, not as an index, and is matched
        /// exactly and case-sensitively by the string switch. numChannels selects which label set
        /// applies. "SUB" gives Subs for 2 channels and Subs_4CH for 4, and "CUSTOM" gives
        /// Custom12000 or Custom4x3500 in the same way.
        /// </summary>
        public static VRackOutputWiringModes CrownWiringModeIndexToVRackWiringMode(string crownWiringMode, int numChannels)
        {
            if (numChannels == 2)
            {
                // The two-channel labels use hyphenated words such as "3-WAY+SUB". The numbered
                // suffixes, as in "2-WAY+SUB 1" and "2-WAY+SUB 2", separate the top/bottom and
                // left/right variants of one mode.
                switch (crownWiringMode)
                {
                    case "3-WAY+3-WAY":
                        return VRackOutputWiringModes.ThreeWay;
                    case "3-WAY+SUB":
                        return VRackOutputWiringModes.ThreeWayPlusSubs;
                    case "3-WAY+2-WAY":
                        return VRackOutputWiringModes.ThreeWayPlusTwoWay;
                    case "SUB":
                        return VRackOutputWiringModes.Subs;
                    case "2-WAY":
                        return VRackOutputWiringModes.TwoWay;
                    case "2-WAY+SUB 1":
                        return VRackOutputWiringModes.TwoWayPlusSubsTopBottom;
                    case "PASSIVE (1-WAY)":
                        return VRackOutputWiringModes.OneWayPassive;
                    case "PASSIVE+SUB 1":
                        return VRackOutputWiringModes.OneWayPassivePlusSubsTopBottom;
                    case "PASSIVE+SUB 2":
                        return VRackOutputWiringModes.OneWayPassivePlusSubsLeftRight;
                    case "SUB+3-WAY":
                        return VRackOutputWiringModes.SubsPlusThreeWay;
                    case "2-WAY+SUB 2":
                        return VRackOutputWiringModes.TwoWayPlusSubsLeftRight;
                    case "PASSIVE+SUB 3":
                        return VRackOutputWiringModes.OneWayPassivePlusSubsMixed;
                    case "CUSTOM":
                        return VRackOutputWiringModes.Custom12000;
                    // An unrecognised two-channel label falls back to ThreeWayPlusSubs without any
                    // log call; the four-channel branch logs in the same situation. A null string
                    // also ends up here, because a string switch sends null to default.
                    default:
                        return VRackOutputWiringModes.ThreeWayPlusSubs;
                }
            }
            else if (numChannels == 4)
            {
                // The four-channel labels use short forms such as "3W+SUB". "SUB2" selects the
                // adapter-required sub mode and "3W+SUBP" the parallel sub variant.
                switch (crownWiringMode)
                {
                    case "3W":
                        return VRackOutputWiringModes.ThreeWay_4CH;
                    case "2W":
                        return VRackOutputWiringModes.TwoWay_4CH;
                    case "1W":
                        return VRackOutputWiringModes.OneWayPassive_4CH;
                    case "SUB":
                        return VRackOutputWiringModes.Subs_4CH;
                    case "3W+SUB":
                        return VRackOutputWiringModes.ThreeWayPlusSubs_4CH;
                    case "3W+2W":
                        return VRackOutputWiringModes.ThreeWayPlusTwoWay_4CH;
                    case "3W+1W":
                        return VRackOutputWiringModes.ThreeWayPlusOneWay_4CH;
                    case "2W+SUB":
                        return VRackOutputWiringModes.TwoWayPlusSubs_4CH;
                    case "2W+1W":
                        return VRackOutputWiringModes.TwoWayPlusOneWay_4CH;
                    case "1W+SUB":
                        return VRackOutputWiringModes.OneWayPlusSubs_4CH;
                    case "SUB+2W":
                        return VRackOutputWiringModes.SubsPlusTwoWay_4CH;
                    case "SUB+1W":
                        return VRackOutputWiringModes.SubsPlusOneWay_4CH;
                    case "SUB2":
                        return VRackOutputWiringModes.SubsAdapterRequired_4CH;
                    case "3W+SUBP":
                        return VRackOutputWiringModes.ThreeWayPlusSubsParallel_4CH;
                    case "CUSTOM":
                        return VRackOutputWiringModes.Custom4x3500;
                    // An unknown four-channel label is reported through TelnetLog.Fail, and
                    // ThreeWay_4CH is then returned as the fallback.
                    default:
                        TelnetLog.Fail("CrownWiringModeIndexToVRackWiringMode() illegal mode");

                        return VRackOutputWiringModes.ThreeWay_4CH;
                }
            }
            else
            {
                // Any channel count other than 2 or 4, for example 3, is reported through
                // TelnetLog.Fail and answered with the two-channel default ThreeWayPlusSubs.
                TelnetLog.Fail("CrownWiringModeIndexToVRackWiringMode() illegal channel count");

                return VRackOutputWiringModes.ThreeWayPlusSubs;
            }
        }

        /// <summary>
        ///  This function takes a HI-DPRO 8-bit hardware address and converts it to a 32-bit IQ object address
        /// </summary>
        public static uint ConvertObjAddr(string value)
        {
            uint uint32Address;
            // The literal "NULL" marks a table entry that has no object. It becomes uint.MaxValue,
            // which GetSVFromDevice checks for when it decides that a parameter is unavailable.
            if (value == "NULL")
            {
                uint32Address = uint.MaxValue;
            }
            else
            {
                // Bytes are specified in order from most significant to least significant
                Fb.uval = 0;

                // The three-part branch below never writes b3, so the top byte of the result is
                // whatever the uval reset above left in it. Removing that reset would carry b3
                // over from the previous call on the shared Fb.
                string[] subStrings = value.Split('.');
                // Exactly three parts fill b2, b1 and b0, with the first part going to b2; for
                // example, "9.35.1" sets b2 = 9, b1 = 35 and b0 = 1. Any other part count takes
                // the four-part branch. There, a one- or two-part string throws
                // IndexOutOfRangeException once the missing part is indexed, and parts after the
                // fourth are ignored.
                if (subStrings.Length == 3)
                {
                    // Byte.Parse throws FormatException for an empty or non-numeric part and
                    // OverflowException for a value above 255. Each part must therefore be a
                    // decimal number from 0 to 255.
                    Fb.b2 = Byte.Parse(subStrings[0]);
                    Fb.b1 = Byte.Parse(subStrings[1]);
                    Fb.b0 = Byte.Parse(subStrings[2]);
                }
                else
                {
                    // Four parts fill b3, b2, b1 and b0, from most to least significant, as the
                    // comment above states.
                    Fb.b3 = Byte.Parse(subStrings[0]);
                    Fb.b2 = Byte.Parse(subStrings[1]);
                    Fb.b1 = Byte.Parse(subStrings[2]);
                    Fb.b0 = Byte.Parse(subStrings[3]);
                }

                // The combined 32-bit value is read back from the shared Fb, so it has to be read
                // before any other call reuses Fb.
                uint32Address = Fb.uval;
            }

            return (uint32Address);
        }

        /// <summary>
        ///  This function takes a 32-bit IQ address value and converts it to a HI-DPRO hardware address
        /// </summary>
        public static string ConvertObjAddr( uint addr )
        {
            // Loads the value into the shared Fb and prints b2, b1 and b0 in the same order in
            // which the three-part parse fills them. A value built from "9.35.1" is printed as
            // "9.35.1". b3 is never printed, so the first part of a four-part address does not
            // appear, and uint.MaxValue prints as "255.255.255" rather than "NULL".
            Fb.uval = addr;
            string returnValue = $"{Fb.b2}.{Fb.b1}.{Fb.b0}";

            return (returnValue);
        }

        /// <summary>
        /// Resolves the key through NodeCollectionManager and passes the node to the Node overload
        /// without a null check. If GetNodeByKey yields null, LookupTable throws
        /// NullReferenceException when it reads device.ClassID.
        /// </summary>
        public static int GetFilterParamsCount(IVenueElementKey deviceKey, int channelNumber)
        {
            var device = NodeCollectionManager.Instance.GetNodeByKey(deviceKey);
            return (GetFilterParamsCount(device, channelNumber));
        }

        /// <summary>
        /// Returns the number of input-filter slots that the channel's table defines. That is 16
        /// for classes 76 and 140, 20 for classes 151 to 156, and 0 when the class or channel has
        /// no table or the table has no Filters array. GetFilterParams accepts a filterNumber from
        /// 0 up to one less than this count.
        /// </summary>
        public static int GetFilterParamsCount(Node device, int channelNumber)
        {
            var table = LookupTable(device, channelNumber);
            if (table != null && table.Filters != null)
            {
                // The assertion checks that each filter tuple has an object address and the
                // reverse. GetFilterParams indexes FilterObjects and Filters with the same
                // filterNumber, so a length mismatch would make some slots throw there.
                TelnetLog.Assert(
                    table.Filters.Count() == table.FilterObjects.Count()
                    );

                return table.Filters.Count();
            }
            else
                return (0);
        }

        /// <summary>
        /// Counts the calibration curves stored for the channel. Every table that FillTables builds
        /// holds five (ASC, AAC, TDC, PEQ1 and PEQ2), and a missing table gives 0. A table created
        /// by the constructor but not filled still has an empty dictionary and also gives 0.
        /// </summary>
        public static int GetCalibrationFilterParamsCount(Node device, int channelNumber)
        {
            var table = LookupTable(device, channelNumber);
            return (table?.CalibrationFilters?.Count ?? 0);
        }

        /// <summary>
        /// Key-based wrapper that resolves the node and, like the count wrapper above, passes it on
        /// without checking for null.
        /// </summary>
        public static FilterParams GetFilterParams(IVenueElementKey deviceKey, int channelNumber, int filterNumber)
        {
            var device = NodeCollectionManager.Instance.GetNodeByKey(deviceKey);
            return (GetFilterParams(device, channelNumber, filterNumber));
        }

        /// <summary>
        /// Builds the six state variables of one input filter. The object address comes from
        /// FilterObjects[filterNumber] and the six SV IDs from the tuple at the same index in
        /// Filters. For classes 151 to 156, slot 12 uses the second filter object, converted from
        /// "8.29.0", and tuple (12..17), so Enable is SV 12 and Type is SV 17 on that object.
        /// </summary>
        public static FilterParams GetFilterParams(Node device, int channelNumber, int filterNumber)
        {
            var table = LookupTable(device, channelNumber);
            // A missing table or a table without filters returns null without an assertion. A
            // missing object further down is asserted as well.
            if (table == null || table.Filters == null)
                return (null);

            // filterNumber is a 0-based slot. A value at or above the array length throws
            // IndexOutOfRangeException here, before any object lookup.
            uint objAddress = table.FilterObjects[filterNumber];
            // The object is looked up on this node with the node's own address combined with the
            // table's object address. If no object is found, the method asserts and returns null.
            Object obj = device.FindObjectByAddressLegacy(new IQNetAddress(device.Address, objAddress), false);
            TelnetLog.Assert(obj != null);

            if (obj == null)
                return (null);

            FilterSetTuple tuple = table.Filters[filterNumber];
            // Each property takes the StateVariable that the object's StateVariables indexer
            // returns for the tuple's SV ID. The tuple's IDs therefore have to follow the object's
            // SV layout of six consecutive SVs per filter.
            FilterParams filterParams = new FilterParams
            {
                Enable = obj.StateVariables[tuple.Enable],
                Frequency = obj.StateVariables[tuple.Frequency],
                Q = obj.StateVariables[tuple.Q],
                Slope = obj.StateVariables[tuple.Slope],
                Gain = obj.StateVariables[tuple.Gain],
                Type = obj.StateVariables[tuple.Type]
            };
            return (filterParams);
        }

        /// <summary>
        /// Returns the six state variables of one named calibration curve for the channel. A
        /// missing table, or a table whose CalibrationFilters is null, asserts and gives null. The
        /// only null check is on the looked-up value.
        /// </summary>
        public static FilterParams GetCalibrationFilterParams(Node device, int channelNumber, CalibrateArrayCurves curveName)
        {
            var table = LookupTable(device, channelNumber);
            if (table == null || table.CalibrationFilters == null)
            {
                TelnetLog.Assert(false);
                return (null);
            }

            // The Dictionary indexer throws KeyNotFoundException for a curve the table does not
            // hold, so that case never reaches the null check below.
            CurveData curveData = table.CalibrationFilters[curveName];
            if (curveData == null)
                return (null);

            // Uses the shared static IqnetAddr instead of a fresh address. NodeObj is cleared
            // first, then node and obj are set. The object address is taken from Enable because
            // CreateCurveParameters gives all six entries of a curve the same address.
            IqnetAddr.NodeObj  = 0;
            IqnetAddr.node     = device.Address;
            IqnetAddr.obj      = curveData.Enable.ObjectAddress;
            // A missing object is asserted and gives null, like a missing table above.
            Object obj   = device.FindObjectByAddressLegacy(IqnetAddr, false);
            if (obj == null)
            {
                TelnetLog.Assert(false);
                return (null);
            }

            // Each field comes from the same object through its own SV ID. For the ASC curve of
            // class 76, channel 1, that is Enable at SV 12 and Frequency, Q, Slope, Gain and Type
            // at SVs 1 to 5 of the object converted from "29.39.1".
            FilterParams filterParams = new FilterParams
            {
                Enable    = obj.StateVariables[curveData.Enable.SVID],
                Frequency = obj.StateVariables[curveData.Frequency.SVID],
                Q         = obj.StateVariables[curveData.Q.SVID],
                Slope     = obj.StateVariables[curveData.Slope.SVID],
                Gain      = obj.StateVariables[curveData.Gain.SVID],
                Type      = obj.StateVariables[curveData.Type.SVID]
            };

            return (filterParams);
        }

        /// <summary>
        /// Does not consult the lookup table; the object address is computed from the class ID and
        /// channel number. For class 140, channel 2, the address is 0x283400 + 2 = 0x283402. For
        /// any class other than 76 or 140, objAddress stays 0 and the lookup is made with that
        /// value.
        /// </summary>
        public static ArrayCompensationParams GetArrayCompensationParams(Node device, int channelNumber)
        {
            uint objAddress = 0;
            // Only classes 76 and 140 replace the initial 0. The channel number is added without a
            // range check.
            if (device.ClassID == 76)
                objAddress = (uint)(0x1D2700 + channelNumber);
            else if (device.ClassID == 140)
                objAddress = (uint)(0x283400 + channelNumber);

            // If no object is found, the method asserts and returns null.
            Object obj = device.FindObjectByAddressLegacy(new IQNetAddress(device.Address, objAddress), false);
            TelnetLog.Assert(obj != null);

            if (obj == null)
                return (null);

            // A null object has already returned, so a non-null result has all thirteen properties
            // set from one and the same object.
            return new ArrayCompensationParams
            {
                Bypass     = obj.StateVariables[12],
                Enable1    = obj.StateVariables[0],
                Frequency1 = obj.StateVariables[1],
                Q1         = obj.StateVariables[2],
                Slope1     = obj.StateVariables[3],
                Gain1      = obj.StateVariables[4],
                Type1      = obj.StateVariables[5],
                Enable2    = obj.StateVariables[6],
                Frequency2 = obj.StateVariables[7],
                Q2         = obj.StateVariables[8],
                Slope2     = obj.StateVariables[9],
                Gain2      = obj.StateVariables[10],
                Type2      = obj.StateVariables[11]
            };
        }

        /// <summary>
        /// Holds one filter's six state variables: the StateVariable instances that the device
        /// object's StateVariables indexer returned for the tuple or curve SV IDs.
        /// </summary>
        public class FilterParams
        {
            public StateVariable Enable    { get; set; }
            public StateVariable Frequency { get; set; }
            public StateVariable Q         { get; set; }
            public StateVariable Slope     { get; set; }
            public StateVariable Gain      { get; set; }
            public StateVariable Type      { get; set; }
        }

        /// <summary>
        /// Extends the six filter fields with one more state variable, FilterLevel.
        /// </summary>
        public class HD4DFilterParams : FilterParams
        {
            public StateVariable FilterLevel { get; set; }
        }

        /// <summary>
        /// Holds six state variables together with three integers: ChannelNumber, BandNumber and
        /// ChannelInfo.
        /// </summary>
        public class MEQParams
        {
            public StateVariable Enable { get; set; }
            public StateVariable Frequency1 { get; set; }
            public StateVariable Frequency2 { get; set; }
            public StateVariable Q1 { get; set; }
            public StateVariable Q2 { get; set; }
            public StateVariable Gain { get; set; }

            public int ChannelNumber { get; set; }
            public int BandNumber { get; set; }
            public int ChannelInfo { get; set; }
        }

        /// <summary>
        /// Filled by GetArrayCompensationParams from a single object. The suffixes 1 and 2 name
        /// that object's two filter blocks, SVs 0 to 5 and SVs 6 to 11, each in the order enable,
        /// frequency, Q, slope, gain, type, with Bypass at SV 12.
        /// </summary>
        public class ArrayCompensationParams
        {
            public StateVariable Bypass { get; set; }
            // filter 1
            public StateVariable Enable1 { get; set; }
            public StateVariable Frequency1 { get; set; }
            public StateVariable Q1 { get; set; }
            public StateVariable Slope1 { get; set; }
            public StateVariable Gain1 { get; set; }
            public StateVariable Type1 { get; set; }
            // filter 2
            public StateVariable Enable2 { get; set; }
            public StateVariable Frequency2 { get; set; }
            public StateVariable Q2 { get; set; }
            public StateVariable Slope2 { get; set; }
            public StateVariable Gain2 { get; set; }
            public StateVariable Type2 { get; set; }
        }

        /// <summary>
        /// Plain numeric settings for two filters. Filter 1 carries frequency, gain and slope, and
        /// filter 2 carries frequency, FIlter2_Gain and Q.
        /// </summary>
        public class ArraySizeCompensationConfig
        {
            public double Filter1_Freq;
            public double Filter1_Gain;
            public double Filter1_Slope;

            public double Filter2_Freq;
            public double FIlter2_Gain;
            public double Filter2_Q;
        }

        /// <summary>
        /// Key-based wrapper that passes the resolved node on without checking it for null.
        /// </summary>
        public static FilterParams GetOutputFilterParams(IVenueElementKey deviceKey, int channelNumber, int filterNumber)
        {
            var device = NodeCollectionManager.Instance.GetNodeByKey(deviceKey);
            return (GetOutputFilterParams(device, channelNumber, filterNumber));
        }

        /// <summary>
        /// Follows the same steps as GetFilterParams, but the object address comes from
        /// OutputFilterObjects. Only the tables of classes 76 and 140 set OutputFilterObjects, so
        /// for classes 151 to 156 this returns null without an assertion. The guard also requires
        /// Filters, because the tuple of SV IDs below comes from there.
        /// </summary>
        public static FilterParams GetOutputFilterParams(Node device, int channelNumber, int filterNumber)
        {
            var table = LookupTable(device, channelNumber);
            if (table == null || table.Filters == null || table.OutputFilterObjects == null)
                return (null);

            // The shown tables give OutputFilterObjects 16 entries per channel, all with the same
            // address. An index outside the object array or the tuple array throws
            // IndexOutOfRangeException.
            uint objAddress = table.OutputFilterObjects[filterNumber];
            Object obj      = device.FindObjectByAddressLegacy(new IQNetAddress(device.Address, objAddress), false);
            TelnetLog.Assert(obj != null);

            if (obj == null)
                return (null);

            FilterSetTuple tuple = table.Filters[filterNumber];
            FilterParams filterParams = new FilterParams
            {
                Enable    = obj.StateVariables[tuple.Enable],
                Frequency = obj.StateVariables[tuple.Frequency],
                Q         = obj.StateVariables[tuple.Q],
                Slope     = obj.StateVariables[tuple.Slope],
                Gain      = obj.StateVariables[tuple.Gain],
                Type      = obj.StateVariables[tuple.Type]
            };
            return (filterParams);
        }

        /// <summary>
        /// Gets the calibrate array parameters.
        /// It returns a two dimensional array holding, per channel, the type (or slope) state variable of each of the first six filters.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="isFilterType">if set to <c>true</c> the filter type state variables are returned, otherwise the slope state variables.</param>
        /// <returns>StateVariable[,].</returns>
        public static StateVariable[,] GetCalibrateArrayParams(Node device, bool isFilterType)
        {
            // Each filter occupies six consecutive SVs in FilterSetTuple order (enable, frequency,
            // Q, slope, gain, type). Slope therefore sits at offset 3 and type at offset 5 within
            // a filter's block.
            const int FILTER_COUNT   = 6;
            const int SVS_PER_FILTER = 6;
            const int TYPE_SV_OFFSET  = 5;
            const int SLOPE_SV_OFFSET = 3;

            // isFilterType selects the offset: true gives 5 (type) and false gives 3 (slope).
            int svOffset     = isFilterType ? TYPE_SV_OFFSET : SLOPE_SV_OFFSET;
            // The first dimension is the class's channel count from DeviceInfo. An unknown class
            // gives 0 channels and therefore an empty 0-by-6 array, not null.
            var channelCount = LookupChanelCount(device.ClassID);

            // Rows are channels, counted from 0, and columns are filter slots 0 to 5.
            var parms = new StateVariable[channelCount, FILTER_COUNT];
            // Tables number channels from 1, hence i + 1. If any channel lacks a table or filters,
            // the whole result is null, even when earlier channels were already filled.
            for (int i = 0; i < channelCount; ++i)
            {
                var table = LookupTable(device, i + 1);
                if (table == null || table.Filters == null)
                    return (null);

                // Only the first six filter slots are read, however many slots the table defines.
                for (ushort p = 0; p < FILTER_COUNT; ++p)
                {
                    uint objAddress = table.FilterObjects[p];
                    Object obj      = device.FindObjectByAddressLegacy(new IQNetAddress(device.Address, objAddress), false);
                    // One missing object discards the whole array: the method asserts and returns
                    // null.
                    TelnetLog.Assert(obj != null);

                    if (obj == null)
                        return (null);

                    // The SV ID is computed rather than read from Filters: filter p starts at SV p
                    // × 6. For p = 2, type is 12 + 5 = 17 and slope is 12 + 3 = 15, which matches
                    // the tables' tuple (12, 13, 14, 15, 16, 17).
                    ushort svId = (ushort)((p * SVS_PER_FILTER) + svOffset);
                    parms[i, p] = obj.StateVariables[svId];
                }
            }
            return (parms);
        }

        /// <summary>
        /// Reads SV 1 of each channel's first filter object. In the tables' tuple layout, that is
        /// the frequency of filter slot 0, tuple (0..5).
        /// </summary>
        public static StateVariable[] GetLACP1FreqParams(Node device)
        {
            const ushort LACP1_FREQ_SVID = 1;
            return GetFreqParams(device, LACP1_FREQ_SVID);
        }

        /// <summary>
        /// Reads SV 31 of each channel's first filter object. In the tables' tuple layout, that is
        /// the frequency of filter slot 5, tuple (30..35).
        /// </summary>
        public static StateVariable[] GetHFThrowDCFreqParams(Node device)
        {
            const ushort DC_FILTER_FREQ_SVID = 31;
            return GetFreqParams(device, DC_FILTER_FREQ_SVID);
        }

        /// <summary>
        /// Collects one state variable per channel, in channel order, from the object at
        /// FilterObjects[0]. A channel without a table or without an object makes the whole result
        /// null, and an unknown class gives an empty array.
        /// </summary>
        private static StateVariable[] GetFreqParams(Node device, int frequencySVID)
        {
            var channelCount = LookupChanelCount(device.ClassID);
            var result = new StateVariable[channelCount];

            for (int i = 0; i < channelCount; ++i)
            {
                var table = LookupTable(device, i + 1);
                if (table == null || table.Filters == null)
                    return (null);

                uint objAddress = table.FilterObjects[0]; // use first object in group
                Object obj      = device.FindObjectByAddressLegacy(new IQNetAddress(device.Address, objAddress), false);
                TelnetLog.Assert(obj != null);

                if (obj == null)
                    return (null);

                // The int SV ID is narrowed to ushort; an unchecked cast keeps only the low 16
                // bits, so values above 65535 wrap.
                ushort svId = (ushort)frequencySVID;
                result[i] = obj.StateVariables[svId];
            }
            return (result);
        }

        /// <summary>
        /// Gets a monitoring parameter for the specified device from the device's global monitoring data table.
        /// </summary>
        public static StateVariable GetMonitorParameter(Node node, PMMonitorParameterType type)
        {
            // Uses the first entry of node.GetDeviceChannelNumbers(). Enumerable.First throws
            // InvalidOperationException if that sequence is empty.
            return GetMonitorParameter(node, node.GetDeviceChannelNumbers().First(), type);
        }

        /// <summary>
        /// Gets a monitoring parameter for the specified device from the device's global monitoring data table.
        /// </summary>
        public static StateVariable GetMonitorParameter(IVenueElementKey nodeKey, int channelNumber, 
                                                        PMMonitorParameterType type)
        {

            // Unlike the filter wrappers, this overload handles a key that resolves to no node and
            // returns null for it.
            var node = NodeCollectionManager.Instance.GetNodeByKey(nodeKey);
            if (node == null)
            {
                // The assertion fires only when neither the VenueReload nor the Shutdown suspend
                // action is active. In both cases null is still returned.
                if (!SuspendAction.ActionIsSuspended(SuspendAction.SuspendActionType.VenueReload) &&
                    !SuspendAction.ActionIsSuspended(SuspendAction.SuspendActionType.Shutdown))
                {
                    TelnetLog.Assert(false);
                }
                return null;
            }
            return GetMonitorParameter(node, channelNumber, type);
        }

        /// <summary>
        /// Forwards to GetSVFromDevice unchanged.
        /// </summary>
        public static StateVariable GetMonitorParameter(Node device, int channelNumber, PMMonitorParameterType type)
        {
            return GetSVFromDevice(device, channelNumber, type);
        }

        /// <summary>
        /// Resolves one monitoring parameter through three checks: the table for class and channel,
        /// the slot Triples[(int)type], and the slot's address and SV ID. Each failure returns
        /// null. The assertion is skipped only for an empty ArrayVolumeControl slot and for a
        /// GlobalThermal entry made from the NULL marker.
        /// </summary>
        private static StateVariable GetSVFromDevice(Node device, int channelNumber, PMMonitorParameterType type)
        {
            var table = LookupTable(device, channelNumber);

            // A missing table asserts for every parameter type, including the types that are
            // exempt further down.
            if (table == null)
            {
                TelnetLog.Assert(false);
                return null;
            }

            // The numeric value of type is the array index. A triple is found only if FillTables
            // stored it in the slot equal to its type's value, and a value of 48 or more throws
            // IndexOutOfRangeException on the 48-slot array.
            MonitorSVTriple svs = table.Triples[(int)type];
            if (svs == null)
            {
                // Not every device supports array volume control.
                // So if this triple is not there, swallow the assertion.
                if (type != PMMonitorParameterType.ArrayVolumeControl)
                    TelnetLog.Assert(false);
                return null;
            }

            // Entries made from "NULL" carry uint.MaxValue as their address and 0xFFFF as their SV
            // ID, and either value marks the parameter as unavailable. Class 156 defines ReadyLed
            // this way for all three channels, so a ReadyLed request for that class returns null
            // and asserts.
            if (svs.ObjectAddress == uint.MaxValue || svs.SVID == 0xFFFF)
            {
                // Not every device can report the global thermal status.
                // So if this triple is not there, swallow the assertion.
                if (type != PMMonitorParameterType.GlobalThermal)
                    TelnetLog.Assert(false);
                return null;
            }

            // The shared IqnetAddr has NodeObj cleared and node and obj overwritten on every call.
            // Its contents are valid only until the next method that uses it.
            IqnetAddr.NodeObj = 0;
            IqnetAddr.node = device.Address;
            IqnetAddr.obj = svs.ObjectAddress;
            Object obj = device.FindObjectByAddressLegacy(IqnetAddr, false);
            if (obj == null)
            {
                TelnetLog.Assert(false);
                return null;
            }

            // Indexes the found object's state variables with the triple's SV ID.
            return obj.StateVariables[svs.SVID];
        }

        /// <summary>
        /// Gets the input source data.
        /// </summary>
        /// <param name="deviceKey">The device.</param>
        /// <param name="channelNumber">The channel number.</param>
        /// <param name="neglectFloatingChannel">Passed on to the device overload.</param>
        /// <returns>InputSourceData.</returns>
        public static InputSourceData GetInputSourceData(IVenueElementKey deviceKey, int channelNumber, 
                                                         bool neglectFloatingChannel = false)
        {
            // A null node asserts and gives null before any table lookup.
            var device = NodeCollectionManager.Instance.GetNodeByKey(deviceKey);
            if (device == null)
            {
                TelnetLog.Assert(false);
                return null;
            }
            return GetInputSourceData(device, channelNumber, neglectFloatingChannel);
        }

        /// <summary>
        /// Gets the input source data.
        /// </summary>
        /// <returns>InputSourceData.</returns>
        /// <param name="device">Device.</param>
        /// <param name="channelNumber">Channel number.</param>
        /// <param name="neglectFloatingChannel">Not evaluated.</param>
        public static InputSourceData GetInputSourceData(Node device, int channelNumber, 
                                                         bool neglectFloatingChannel = false)
        {
            // Builds the channel's input-source list. Each (SV ID, label) pair in the table
            // becomes a (state variable, label) pair on the input-source object, in the table's
            // order. Class 76, channel 1, yields SVs 19, 18 and 17 of the object converted from
            // "5.12.1", labelled High, Medium and Low Priority.
            NodeChannelTable table = LookupTable(device, channelNumber);

            // A missing table or input-source entry asserts and returns null. Every table that
            // FillTables builds has InputSources set.
            if (table == null || table.InputSources == null)
            {
                TelnetLog.Assert(false);
                return null;
            }

            // The object address is written into the shared IqnetAddr, which the other SV lookups
            // also use.
            InputSourceDataInternal info = table.InputSources;
            IqnetAddr.node   = device.Address;
            IqnetAddr.obj    = info.ObjAddr;
            Object obj = device.FindObjectByAddressLegacy(IqnetAddr, false);
            if (obj == null)
            {
                TelnetLog.Assert(false);
                return null;
            }

            // A new result and a new pairs array are made on each call. The SV IDs and labels come
            // from arrays that FillTables shares between channels of one class.
            InputSourceData sourceData = new InputSourceData();
            // The result has as many pairs as the table entry: three for every class that
            // FillTables defines.
            Int32 pairCount = info.Pairs.Length;
            sourceData.Pairs = new KeyValuePair<StateVariable, String>[pairCount];

            for (int i = 0; i < pairCount; ++i)
            {
                KeyValuePair<ushort, string> pair = info.Pairs[i];
                StateVariable sv = obj.StateVariables[pair.Key];
                sourceData.Pairs[i] = new KeyValuePair<StateVariable, string>(sv, pair.Value);
            }

            return (sourceData);
        }

        /// <summary>
        /// Same null handling as the key overload of GetInputSourceData.
        /// BaseInputStatusData.CreateInputStatusData builds the result.
        /// </summary>
        public static BaseInputStatusData GetInputStatusData(IVenueElementKey deviceKey, int channelNumber)
        {
            var device = NodeCollectionManager.Instance.GetNodeByKey(deviceKey);
            if (device == null)
            {
                TelnetLog.Assert(false);
                return null;
            }
            return BaseInputStatusData.CreateInputStatusData(device, channelNumber);
        }

        /// <summary>
        /// The Node overload passes straight through without a null check.
        /// </summary>
        public static BaseInputStatusData GetInputStatusData(Node device, int channelNumber)
        {
            return BaseInputStatusData.CreateInputStatusData(device, channelNumber);
        }

        /// <summary>
        /// Gets the gain meter SVs.
        /// </summary>
        public static List<Tuple<StateVariable, StateVariable>> GetGainMeterSVs(StateVariable inputSourceSV)
        {
            // Picks the meter state variables that match the input type held in the given
            // input-source SV. The list holds at most one tuple. It is empty if the SV has no
            // Object parent, if the SV ID is outside the known ranges, or if the type value has no
            // case. A single meter is returned with null as the second item; the no-input value
            // returns a tuple of two nulls.
            List<Tuple<StateVariable, StateVariable>> retVal = new List<Tuple<StateVariable, StateVariable>>();

            // UnitValue is cast to int, so a fractional value is truncated toward zero before the
            // switch.
            int chType = (int)inputSourceSV.UnitValue;

            // The meters are read from the object that owns the input-source SV. A parent of
            // another type gives null here and therefore an empty list.
            Object obj = inputSourceSV.Parent as Object;
            if (obj == null)
            {
                TelnetLog.Assert(false);
                return retVal;
            }

            // SV IDs 17 to 19 and 8 to 10 are the IDs that FillTables lists as input-source pairs
            // for classes 76 and 140 respectively. Each branch has its own fixed meter SV IDs. For
            // example, an SV with ID 18 and UnitValue 3 yields (SV 44, SV 45) of its parent.
            if (inputSourceSV.ID >= 17 && inputSourceSV.ID <= 19) // vRackPRO
            {
                switch (chType)
                {
                    case 0: // PrimaryChType_NoCurrentInput
                        retVal.Add(new Tuple<StateVariable, StateVariable>(null, null));
                        break;
                    case 1: // PrimaryChType_AES
                        retVal.Add(new Tuple<StateVariable, StateVariable>(obj.StateVariables[44], null));
                        break;
                    case 2: // PrimaryChType_Analog
                        retVal.Add(new Tuple<StateVariable, StateVariable>(obj.StateVariables[45], null));
                        break;
                    case 3: // PrimaryChType_Digital
                        // A combined type returns both meters of one source. Value 3 gives SVs 44
                        // and 45, the same two SVs that values 1 and 2 give one at a time; values
                        // 6 and 9 pair 46/47 and 48/49 in the same way.
                        retVal.Add(new Tuple<StateVariable, StateVariable>(obj.StateVariables[44], obj.StateVariables[45]));
                        break;
                    case 4: // SecondaryChType_AES
                        retVal.Add(new Tuple<StateVariable, StateVariable>(obj.StateVariables[46], null));
                        break;
                    case 5: // SecondaryChType_Aanalog
                        retVal.Add(new Tuple<StateVariable, StateVariable>(obj.StateVariables[47], null));
                        break;
                    case 6: // SecondaryChType_Digital
                        retVal.Add(new Tuple<StateVariable, StateVariable>(obj.StateVariables[46], obj.StateVariables[47]));
                        break;
                    case 7: // ProcessedPrimaryChType_AES
                        retVal.Add(new Tuple<StateVariable, StateVariable>(obj.StateVariables[48], null));
                        break;
                    case 8: // ProcessedPrimaryChType_Analog
                        retVal.Add(new Tuple<StateVariable, StateVariable>(obj.StateVariables[49], null));
                        break;
                    case 9: // ProcessedPrimaryChType_Digital
                        retVal.Add(new Tuple<StateVariable, StateVariable>(obj.StateVariables[48], obj.StateVariables[49]));
                        break;
                    // An input type outside 0 to 9 asserts and leaves the list empty.
                    default:
                        TelnetLog.Assert(false);
                        break;
                }
            }
            else if (inputSourceSV.ID >= 8 && inputSourceSV.ID <= 10) // I-TechHD
            {
                // Types 1 to 18 map to meter SVs 59 to 70. Each group of four single types is
                // followed by two combined types that pair the same meters. For example, value 11
                // gives (SV 63, SV 64), the SVs that values 7 and 8 give one at a time.
                switch (chType)
                {
                    case 0: // NoCurrentInput
                        retVal.Add(new Tuple<StateVariable, StateVariable>(null, null));
                        break;
                    case 1: // Analog
                        retVal.Add(new Tuple<StateVariable, StateVariable>(obj.StateVariables[59], null));
                        break;
                    case 2: // AES
                        retVal.Add(new Tuple<StateVariable, StateVariable>(obj.StateVariables[60], null));
                        break;
                    case 3: // EBU
                        retVal.Add(new Tuple<StateVariable, StateVariable>(obj.StateVariables[61], null));
                        break;
                    case 4: // Dante
                        retVal.Add(new Tuple<StateVariable, StateVariable>(obj.StateVariables[62], null));
                        break;
                    case 5: // DigitalMixed
                        retVal.Add(new Tuple<StateVariable, StateVariable>(obj.StateVariables[59], obj.StateVariables[60]));
                        break;
                    case 6: // DigitalMusic
                        retVal.Add(new Tuple<StateVariable, StateVariable>(obj.StateVariables[61], obj.StateVariables[62]));
                        break;
                    case 7: // AdvancedAnalog
                        retVal.Add(new Tuple<StateVariable, StateVariable>(obj.StateVariables[63], null));
                        break;
                    case 8: // AdvancedAES
                        retVal.Add(new Tuple<StateVariable, StateVariable>(obj.StateVariables[64], null));
                        break;
                    case 9: // AdvancedEBU
                        retVal.Add(new Tuple<StateVariable, StateVariable>(obj.StateVariables[65], null));
                        break;
                    case 10: // AdvancedDante
                        retVal.Add(new Tuple<StateVariable, StateVariable>(obj.StateVariables[66], null));
                        break;
                    case 11: // AdvancedDigitalMixed
                        retVal.Add(new Tuple<StateVariable, StateVariable>(obj.StateVariables[63], obj.StateVariables[64]));
                        break;
                    case 12: // AdvancedDigitalMusic
                        retVal.Add(new Tuple<StateVariable, StateVariable>(obj.StateVariables[65], obj.StateVariables[66]));
                        break;
                    case 13: // ProcessedAnalog
                        retVal.Add(new Tuple<StateVariable, StateVariable>(obj.StateVariables[67], null));
                        break;
                    case 14: // ProcessedAES
                        retVal.Add(new Tuple<StateVariable, StateVariable>(obj.StateVariables[68], null));
                        break;
                    case 15: // ProcessedEBU
                        retVal.Add(new Tuple<StateVariable, StateVariable>(obj.StateVariables[69], null));
                        break;
                    case 16: // ProcessedDante
                        retVal.Add(new Tuple<StateVariable, StateVariable>(obj.StateVariables[70], null));
                        break;
                    case 17: // ProcessedDigitalMixed
                        retVal.Add(new Tuple<StateVariable, StateVariable>(obj.StateVariables[67], obj.StateVariables[68]));
                        break;
                    case 18: // ProcessedDigitalMusic
                        retVal.Add(new Tuple<StateVariable, StateVariable>(obj.StateVariables[69], obj.StateVariables[70]));
                        break;
                    // An input type outside 0 to 18 asserts and leaves the list empty.
                    default:
                        TelnetLog.Assert(false);
                        break;
                }
            }
            else
            {
                // Any other SV ID adds nothing to the list. The assertion is skipped when the
                // parent object's address is 0x40800.
                if (obj.Address != 0x40800)
                    TelnetLog.Assert(false);
            }
            return retVal;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Lookups the table.
        /// </summary>
        private static NodeChannelTable LookupTable(Node device, int channelNumber)
        {
            // Searches every table linearly for the device's class ID and the 1-based channel
            // number, and returns the first match or null. FillTables builds exactly one table per
            // class and channel, so no pair matches twice. Every element of NodeChannelTables must
            // be non-null, because the predicate reads NodeClassID from each element up to the
            // match.
            var tables = MonitorSVTable.Instance.NodeChannelTables;
            var deviceClassID = device.ClassID;
            // channelNumber is an int compared with the ushort ChannelNum, so 0, negative numbers
            // and numbers above a class's channel count never match and give null.
            return tables.FirstOrDefault(t => t.NodeClassID == deviceClassID && t.ChannelNum == channelNumber);
        }

        /// <summary>
        /// Looks up the number of channels of the given device class.
        /// </summary>
        public static int LookupChanelCount(ushort nodeClassID)
        {
            // Scans DeviceInfo for the class and returns its channel count: 4 for class 140 and 3
            // for classes 151 to 156. An unknown class gives 0, which the callers use as a loop
            // bound, so their results come out empty.
            foreach (var pair in MonitorSVTable.Instance.DeviceInfo)
            {
                if (pair.ClassID == nodeClassID)
                {
                    return pair.ChannelCount;
                }
            }
            // No entry matched the class, so no channels are reported.
            return 0;
        }

        #endregion Private Methods

        #region Fields

        /// <summary>
        /// ConvertObjAddr writes and then reads this FourByte within one call. Any call that reuses
        /// the instance in between would change the value that is read back.
        /// </summary>
        private static readonly FourByte Fb = new FourByte();
        /// <summary>
        /// GetCalibrationFilterParams, GetSVFromDevice and GetInputSourceData overwrite this shared
        /// address before each object lookup instead of creating a new one.
        /// </summary>
        private static readonly IQNetAddress IqnetAddr = new IQNetAddress();

        #endregion Fields

        #region Helper Classes

        /// <summary>Object addresses of a PM amplifier's objects.</summary>
        public enum PmObjectsIDs : uint
        {
            AmpAmplifier = 0xFE2000, // placeholder: the PM amplifier object's address is not in the tree
        }

        /// <summary>SV ids of a PM amplifier's amplifier object.</summary>
        public enum PMAmpAmplifierSVIDs : uint
        {
            AESAINMode = 0xFE20, // placeholder: the AES input mode SV's id is not in the tree
        }

        /// <summary>
        /// One monitoring entry: the object address and SV ID that hold a parameter. The string
        /// constructor converts a dotted address, turning "NULL" into uint.MaxValue, and the uint
        /// constructor stores a raw address. FillTables stores some instances in several slots, so
        /// a setter call would change every slot that holds that instance.
        /// </summary>
        private class MonitorSVTriple
        {
            public MonitorSVTriple(PMMonitorParameterType type, string objAddrTriple, ushort svid)
            {
                Type          = type;
                ObjectAddress = ConvertObjAddr(objAddrTriple);
                SVID          = svid;
            }

            /// <summary>
            /// Takes the address as a raw 32-bit value, skipping ConvertObjAddr. FillTables uses
            /// this form only for the VRack entries.
            /// </summary>
            public MonitorSVTriple(PMMonitorParameterType type, uint objAddr, ushort svid)
            {
                Type = type;
                ObjectAddress = objAddr;
                SVID = svid;
            }

            public PMMonitorParameterType Type { private get; set; }
            public uint ObjectAddress { get; set; }
            public ushort SVID { get; set; }
        }

        /// <summary>
        /// The six entries of one calibration curve. CreateCurveParameters gives all six the same
        /// object address, and GetCalibrationFilterParams relies on that when it looks up the
        /// object through Enable alone.
        /// </summary>
        private class CurveData
        {
            public CurveData(MonitorCalibrateEQSVTriple enable, MonitorCalibrateEQSVTriple frequency, MonitorCalibrateEQSVTriple q, MonitorCalibrateEQSVTriple slope, MonitorCalibrateEQSVTriple gain, MonitorCalibrateEQSVTriple type)
            {
                Enable = enable;
                Type = type;
                Frequency = frequency;
                Slope = slope;
                Q = q;
                Gain = gain;
            }

            public MonitorCalibrateEQSVTriple Enable { get; private set; }
            public MonitorCalibrateEQSVTriple Type { get; private set; }
            public MonitorCalibrateEQSVTriple Frequency { get; private set; }
            public MonitorCalibrateEQSVTriple Slope { get; private set; }
            public MonitorCalibrateEQSVTriple Gain { get; private set; }
            public MonitorCalibrateEQSVTriple Q { get; private set; }
        }

        /// <summary>
        /// Monitors the calibrate EQSV triple.
        /// </summary>
        private class MonitorCalibrateEQSVTriple
        {
            /// <summary>
            /// The private constructor sets the band parameter and SV ID. The public constructor
            /// chains to it and then converts the dotted address, so every instance built from
            /// outside this nested class also has an address.
            /// </summary>
            private MonitorCalibrateEQSVTriple(BandParams type, ushort svid)
            {
                Type = type;
                SVID = svid;
            }

            /// <summary>
            /// The string is converted on every construction. A curve made by CreateCurveParameters
            /// therefore converts its address six times, each time to the same value.
            /// </summary>
            public MonitorCalibrateEQSVTriple(BandParams type, string objAddrTriple, ushort svid)
                : this(type, svid)
            {
                ObjectAddress = ConvertObjAddr(objAddrTriple);
            }

            public BandParams Type { get; set; }
            public uint ObjectAddress { get; set; }
            public UInt16 SVID { get; set; }
        }

        /// <summary>
        /// SV IDs of one filter's six parameters on its filter object. The constructor takes them
        /// in the order enable, frequency, Q, slope, gain, type, so new FilterSetTuple(12, 13, 14,
        /// 15, 16, 17) means Enable 12, Frequency 13, Q 14, Slope 15, Gain 16 and Type 17.
        /// GetCalibrateArrayParams computes the same positions as offsets 3 and 5.
        /// </summary>
        private class FilterSetTuple
        {
            public ushort Enable { get; private set; }
            public ushort Frequency { get; private set; }
            public ushort Q { get; private set; }
            public ushort Slope { get; private set; }
            public ushort Gain { get; private set; }
            public ushort Type { get; private set; }

            public FilterSetTuple(ushort enable, ushort freq, ushort q, ushort slope, ushort gain, ushort type)
            {
                Enable    = enable;
                Frequency = freq;
                Gain      = gain;
                Q         = q;
                Slope     = slope;
                Type      = type;
            }
        }

        /// <summary>
        /// One channel's input-source object address together with its (SV ID, label) pairs.
        /// GetInputSourceData keeps the pairs in this order.
        /// </summary>
        private class InputSourceDataInternal
        {
            public uint ObjAddr { get; set; }
            public KeyValuePair<ushort, string>[] Pairs { get; set; }
        }

        /// <summary>
        /// Everything known for one class and channel pair. The filter, output-filter and
        /// input-source members stay null until FillTables sets them, and the lookups test for that
        /// null. FillTables assigns several members the same array or dictionary instance across
        /// tables, so writing into one table's array changes the others too.
        /// </summary>
        private class NodeChannelTable
        {
            public NodeChannelTable(ushort nodeClassId, ushort channelNum)
            {
                NodeClassID = nodeClassId;
                ChannelNum = channelNum;
                // The 48 slots match indices 0 to 47 as used by FillTables. A slot that is never
                // written stays null, and GetSVFromDevice treats it as an unsupported parameter.
                Triples = new MonitorSVTriple[48];
                CalibrationFilters = new Dictionary<CalibrateArrayCurves, CurveData>();
            }

            public ushort NodeClassID { get; private set; }
            public ushort ChannelNum { get; private set; }
            public MonitorSVTriple[] Triples { get; set; }
            public Dictionary<CalibrateArrayCurves, CurveData> CalibrationFilters { get; set; }
            public uint[] FilterObjects { get; set; }
            public FilterSetTuple[] Filters { get; set; }

            public uint[] OutputFilterObjects { get; set; }
            public FilterSetTuple[] OutputFilters { get; set; }

            public uint[] ArrayFilterObjects { get; set; }
            public FilterSetTuple[] ArrayFilters { get; set; }

            public InputSourceDataInternal InputSources { get; set; }
        }

        /// <summary>
        /// A class ID with its channel count. The counts decide the size of NodeChannelTables and
        /// the loop bounds in GetCalibrateArrayParams and GetFreqParams.
        /// </summary>
        private class DeviceClassInfo
        {
            public DeviceClassInfo(ushort id, string name, int chCount)
            {
                ClassID = id;
                ProductName = name;
                ChannelCount = chCount;
            }

            public ushort ClassID { get; set; }
            public string ProductName { get; set; }
            public int ChannelCount { get; private set; }
        }

        /// <summary>
        /// Holds every device class and per-channel table. It is built once, by FillTables, the
        /// first time Instance is read, and reused afterwards.
        /// </summary>
        private class MonitorSVTable
        {
            private static MonitorSVTable _instance;

            /// <summary>
            /// The private setters keep outside code from replacing the arrays, but their elements
            /// and the tables' own members can still be written.
            /// </summary>
            public DeviceClassInfo[] DeviceInfo { get; private set; }
            public NodeChannelTable[] NodeChannelTables { get; private set; }

            /// <summary>
            /// The private constructor fills the tables immediately, so an instance obtained
            /// through Instance is always complete.
            /// </summary>
            private MonitorSVTable()
            {
                FillTables();
            }

            /// <summary>
            /// The first read of Instance creates the instance and runs FillTables; later reads
            /// return the stored instance.
            /// </summary>
            public static MonitorSVTable Instance => _instance ?? (_instance = new MonitorSVTable());

            private void FillTables()
            {
                // Lookups search DeviceInfo by ClassID, so the order of its entries does not
                // matter. The channel counts do matter, because their sum sizes NodeChannelTables.
                DeviceInfo = new[] {
                    new DeviceClassInfo(76,  "I-Tech HD Series", 2),
                    new DeviceClassInfo(140, "I-Tech 4x3500HD",  4),
                    new DeviceClassInfo(156, "VT4889ADP-DA",     3),
                    new DeviceClassInfo(155, "VT4888DP-DA",      3),
                    new DeviceClassInfo(154, "VT4887ADP-DA",     3),
                    new DeviceClassInfo(151, "VT4880ADP-DA",     3),
                    new DeviceClassInfo(152, "VT4881ADP-DA",     3),
                    new DeviceClassInfo(153, "VT4882DP-DA",      3),
                };

                // The sum is 2 + 4 + 6 × 3 = 24 tables, indices 0 to 23. Every one of these
                // indices is filled below, which LookupTable needs because it reads NodeClassID
                // from each element.
                int deviceCount = DeviceInfo.Sum(dci => dci.ChannelCount);
                NodeChannelTables = new NodeChannelTable[deviceCount];

                // Tables 0 and 1 are class 76, channels 1 and 2. In the per-channel entries that
                // follow, the last part of the dotted address equals the channel number. Addresses
                // ending in 0 name one object shared by both channels.
                NodeChannelTables[ 0] = new NodeChannelTable(76, 1);
                NodeChannelTables[ 1] = new NodeChannelTable(76, 2);
                

                // Each Triples index is the slot that GetSVFromDevice reads as (int)type, so it
                // has to equal the entry's PMMonitorParameterType value. The entries are not
                // written in slot order; slot 47 comes third, for example.
                NodeChannelTables[ 0].Triples[ 0] = new MonitorSVTriple(PMMonitorParameterType.InputClip,        "5.12.1", 14);
                NodeChannelTables[ 1].Triples[ 0] = new MonitorSVTriple(PMMonitorParameterType.InputClip,        "5.12.2", 14);

                NodeChannelTables[ 0].Triples[ 1] = new MonitorSVTriple(PMMonitorParameterType.TempLed,          "20.22.1", 5);
                NodeChannelTables[ 1].Triples[ 1] = new MonitorSVTriple(PMMonitorParameterType.TempLed,          "20.22.2", 5);

                // GlobalThermal uses the last slot, 47. Both channels point at the same
                // device-wide object and SV.
                NodeChannelTables[ 0].Triples[47] = new MonitorSVTriple(PMMonitorParameterType.GlobalThermal,    "26.23.0", 2);
                NodeChannelTables[ 1].Triples[47] = new MonitorSVTriple(PMMonitorParameterType.GlobalThermal,    "26.23.0", 2);

                NodeChannelTables[ 0].Triples[ 2] = new MonitorSVTriple(PMMonitorParameterType.LimitLed,         "19.21.1", 7);
                NodeChannelTables[ 1].Triples[ 2] = new MonitorSVTriple(PMMonitorParameterType.LimitLed,         "19.21.2", 7);

                NodeChannelTables[ 0].Triples[ 3] = new MonitorSVTriple(PMMonitorParameterType.LoadLed,          "21.25.1", 4);
                NodeChannelTables[ 1].Triples[ 3] = new MonitorSVTriple(PMMonitorParameterType.LoadLed,          "21.25.2", 4);

                // LoadAverge here and Impedance in slot 46 read SV 6 of the same per-channel
                // object, so both give the same state variable for this class.
                NodeChannelTables[ 0].Triples[33] = new MonitorSVTriple(PMMonitorParameterType.LoadAverge,       "21.25.1", 6);
                NodeChannelTables[ 1].Triples[33] = new MonitorSVTriple(PMMonitorParameterType.LoadAverge,       "21.25.2", 6);

                // ReadyLed here and OutputEnabled in slot 40 both resolve to SV 4 of the same
                // per-channel object.
                NodeChannelTables[ 0].Triples[ 4] = new MonitorSVTriple(PMMonitorParameterType.ReadyLed,         "20.22.1", 4);
                NodeChannelTables[ 1].Triples[ 4] = new MonitorSVTriple(PMMonitorParameterType.ReadyLed,         "20.22.2", 4);

                NodeChannelTables[ 0].Triples[ 5] = new MonitorSVTriple(PMMonitorParameterType.OutputClip,        "14.15.1", 5);
                NodeChannelTables[ 1].Triples[ 5] = new MonitorSVTriple(PMMonitorParameterType.OutputClip,        "14.15.2", 5);

                NodeChannelTables[ 0].Triples[ 6] = new MonitorSVTriple(PMMonitorParameterType.OutputRMSMeter,    "20.22.1", 3);
                NodeChannelTables[ 1].Triples[ 6] = new MonitorSVTriple(PMMonitorParameterType.OutputRMSMeter,    "20.22.2", 3);

                NodeChannelTables[ 0].Triples[ 7] = new MonitorSVTriple(PMMonitorParameterType.OutputPeakMeter,   "20.22.1", 2);
                NodeChannelTables[ 1].Triples[ 7] = new MonitorSVTriple(PMMonitorParameterType.OutputPeakMeter,   "20.22.2", 2);

                // OutputLevel and InputAttenuation in slot 17 both resolve to SV 0 of the same
                // per-channel object. That object also carries Polarity at SV 1, OutputMute at SV
                // 2 and LimitLed at SV 7.
                NodeChannelTables[ 0].Triples[ 8] = new MonitorSVTriple(PMMonitorParameterType.OutputLevel,       "19.21.1", 0);
                NodeChannelTables[ 1].Triples[ 8] = new MonitorSVTriple(PMMonitorParameterType.OutputLevel,       "19.21.2", 0);

                NodeChannelTables[ 0].Triples[ 9] = new MonitorSVTriple(PMMonitorParameterType.OutputMute,        "19.21.1", 2);
                NodeChannelTables[ 1].Triples[ 9] = new MonitorSVTriple(PMMonitorParameterType.OutputMute,        "19.21.2", 2);

                // Only channel 1 has an AC entry. Channel 2 uses the NULL marker, so an AC request
                // for channel 2 returns null from GetSVFromDevice and asserts.
                NodeChannelTables[ 0].Triples[10] = new MonitorSVTriple(PMMonitorParameterType.AC,                "26.23.0", 0);
                NodeChannelTables[ 1].Triples[10] = new MonitorSVTriple(PMMonitorParameterType.AC,                "NULL", 0xFFFF);

                NodeChannelTables[ 0].Triples[11] = new MonitorSVTriple(PMMonitorParameterType.InputPeakLevelMeter,"5.12.1", 12);
                NodeChannelTables[ 1].Triples[11] = new MonitorSVTriple(PMMonitorParameterType.InputPeakLevelMeter,"5.12.2", 12);

                NodeChannelTables[ 0].Triples[12] = new MonitorSVTriple(PMMonitorParameterType.InputRMSLevelMeter, "5.12.1", 13);
                NodeChannelTables[ 1].Triples[12] = new MonitorSVTriple(PMMonitorParameterType.InputRMSLevelMeter, "5.12.2", 13);

                // GainReductionMeter and LimitLed in slot 2 both use SV 7 of the same per-channel
                // object.
                NodeChannelTables[ 0].Triples[13] = new MonitorSVTriple(PMMonitorParameterType.GainReductionMeter, "19.21.1", 7 );//ExpanderGRL
                NodeChannelTables[ 1].Triples[13] = new MonitorSVTriple(PMMonitorParameterType.GainReductionMeter, "19.21.2", 7 );

                NodeChannelTables[ 0].Triples[14] = new MonitorSVTriple(PMMonitorParameterType.LimiterThreshold,   "16.17.1", 1);
                NodeChannelTables[ 1].Triples[14] = new MonitorSVTriple(PMMonitorParameterType.LimiterThreshold,   "16.17.2", 1);

                // The coarse and fine delay values and their two bypass flags, in slots 15, 16, 19
                // and 20, are SVs 0 to 3 of one per-channel delay object.
                NodeChannelTables[ 0].Triples[15] = new MonitorSVTriple(PMMonitorParameterType.CoarseInputDelay,   "8.20.1", 0);
                NodeChannelTables[ 1].Triples[15] = new MonitorSVTriple(PMMonitorParameterType.CoarseInputDelay,   "8.20.2", 0);

                NodeChannelTables[ 0].Triples[16] = new MonitorSVTriple(PMMonitorParameterType.FineInputDelay,     "8.20.1", 1);
                NodeChannelTables[ 1].Triples[16] = new MonitorSVTriple(PMMonitorParameterType.FineInputDelay,     "8.20.2", 1);

                NodeChannelTables[ 0].Triples[17] = new MonitorSVTriple(PMMonitorParameterType.InputAttenuation,  "19.21.1", 0);
                NodeChannelTables[ 1].Triples[17] = new MonitorSVTriple(PMMonitorParameterType.InputAttenuation,  "19.21.2", 0);

                NodeChannelTables[ 0].Triples[18] = new MonitorSVTriple(PMMonitorParameterType.LoadMonitoring,    "21.25.1", 0);
                NodeChannelTables[ 1].Triples[18] = new MonitorSVTriple(PMMonitorParameterType.LoadMonitoring,    "21.25.2", 0);

                NodeChannelTables[ 0].Triples[19] = new MonitorSVTriple(PMMonitorParameterType.CoarseDelayBypass,  "8.20.1", 2);
                NodeChannelTables[ 1].Triples[19] = new MonitorSVTriple(PMMonitorParameterType.CoarseDelayBypass,  "8.20.2", 2);

                NodeChannelTables[ 0].Triples[20] = new MonitorSVTriple(PMMonitorParameterType.FineDelayBypass,    "8.20.1", 3);
                NodeChannelTables[ 1].Triples[20] = new MonitorSVTriple(PMMonitorParameterType.FineDelayBypass,    "8.20.2", 3);

                // EQBypassOne, EQBypassTwo and ArrayVolumeControl use SVs 96, 97 and 98 of the
                // filter object, directly after the 16 filters that occupy SVs 0 to 95 there.
                NodeChannelTables[ 0].Triples[21] = new MonitorSVTriple(PMMonitorParameterType.EQBypassOne,        "9.35.1", 96);
                NodeChannelTables[ 1].Triples[21] = new MonitorSVTriple(PMMonitorParameterType.EQBypassOne,        "9.35.2", 96);

                NodeChannelTables[ 0].Triples[22] = new MonitorSVTriple(PMMonitorParameterType.EQBypassTwo,        "9.35.1", 97);
                NodeChannelTables[ 1].Triples[22] = new MonitorSVTriple(PMMonitorParameterType.EQBypassTwo,        "9.35.2", 97);

                NodeChannelTables[ 0].Triples[32] = new MonitorSVTriple(PMMonitorParameterType.ArrayVolumeControl, "9.35.1", 98);
                NodeChannelTables[ 1].Triples[32] = new MonitorSVTriple(PMMonitorParameterType.ArrayVolumeControl, "9.35.2", 98);

                NodeChannelTables[ 0].Triples[23] = new MonitorSVTriple(PMMonitorParameterType.SigGenFader,        "5.12.1", 15);
                NodeChannelTables[ 1].Triples[23] = new MonitorSVTriple(PMMonitorParameterType.SigGenFader,        "5.12.2", 15);

                NodeChannelTables[ 0].Triples[24] = new MonitorSVTriple(PMMonitorParameterType.SigGenMute,         "5.12.1", 16);
                NodeChannelTables[ 1].Triples[24] = new MonitorSVTriple(PMMonitorParameterType.SigGenMute,         "5.12.2", 16);

                // The VRack entries use raw 32-bit addresses instead of dotted strings and exist
                // only for channel 1. Requests for them on channel 2 find an empty slot, so they
                // assert and return null.
                NodeChannelTables[ 0].Triples[25] = new MonitorSVTriple(PMMonitorParameterType.VRackOutputWiringMode,         1703936u, 35);
                NodeChannelTables[ 0].Triples[26] = new MonitorSVTriple(PMMonitorParameterType.VRackPrimaryInput,             1703936u, 33);
                NodeChannelTables[ 0].Triples[27] = new MonitorSVTriple(PMMonitorParameterType.VRackSecondaryInput,           1703936u, 34);

                // The limiter enables use separate per-channel objects. LimiterThreshold in slot
                // 14 shares the peak limiter's object at SV 1, and the sidechain flag sits at SV 5
                // of the same object.
                NodeChannelTables[ 0].Triples[28] = new MonitorSVTriple(PMMonitorParameterType.LimiterSuiteEnable,           "15.16.1", 0);
                NodeChannelTables[ 1].Triples[28] = new MonitorSVTriple(PMMonitorParameterType.LimiterSuiteEnable,           "15.16.2", 0);

                NodeChannelTables[ 0].Triples[29] = new MonitorSVTriple(PMMonitorParameterType.PeakLimiterEnable,             "16.17.1", 0);
                NodeChannelTables[ 1].Triples[29] = new MonitorSVTriple(PMMonitorParameterType.PeakLimiterEnable,             "16.17.2", 0);

                NodeChannelTables[ 0].Triples[30] = new MonitorSVTriple(PMMonitorParameterType.PeakLimiterSidechainEnable,    "16.17.1", 5);
                NodeChannelTables[ 1].Triples[30] = new MonitorSVTriple(PMMonitorParameterType.PeakLimiterSidechainEnable,    "16.17.2", 5);

                NodeChannelTables[ 0].Triples[31] = new MonitorSVTriple(PMMonitorParameterType.RMSLimiterEnable,              "17.18.1", 0);
                NodeChannelTables[ 1].Triples[31] = new MonitorSVTriple(PMMonitorParameterType.RMSLimiterEnable,              "17.18.2", 0);
                
                // AESStatus is one SV shared by both channels. AESTrims advances by 6 per channel
                // on the same object: SV 3 for channel 1 and SV 9 for channel 2.
                NodeChannelTables[ 0].Triples[34] = new MonitorSVTriple(PMMonitorParameterType.AESStatus,                     "2.9.0", 24);
                NodeChannelTables[ 1].Triples[34] = new MonitorSVTriple(PMMonitorParameterType.AESStatus,                     "2.9.0", 24);

                NodeChannelTables[ 0].Triples[35] = new MonitorSVTriple(PMMonitorParameterType.AESTrims,                      "2.9.0", 3);
                NodeChannelTables[ 1].Triples[35] = new MonitorSVTriple(PMMonitorParameterType.AESTrims,                      "2.9.0", 9);

                // A single MonitorSVTriple instance is stored in both channels' slots for the
                // device-wide front-panel settings, so a change to one of its properties affects
                // both channels.
                MonitorSVTriple Ch488x_Ch4000_Ch3000_vRack_FrontPanelBlackout = new MonitorSVTriple(PMMonitorParameterType.FrontPanelBlackout, "26.0.0", 18);
                NodeChannelTables[ 0].Triples[37] = Ch488x_Ch4000_Ch3000_vRack_FrontPanelBlackout;
                NodeChannelTables[ 1].Triples[37] = Ch488x_Ch4000_Ch3000_vRack_FrontPanelBlackout;

                MonitorSVTriple Ch488x_Ch4000_Ch3000_vRack_FrontPanelDisplayHomeScreen = new MonitorSVTriple(PMMonitorParameterType.FrontPanelDisplayHomeScreen, "26.0.0", 32);
                NodeChannelTables[ 0].Triples[38] = Ch488x_Ch4000_Ch3000_vRack_FrontPanelDisplayHomeScreen;
                NodeChannelTables[ 1].Triples[38] = Ch488x_Ch4000_Ch3000_vRack_FrontPanelDisplayHomeScreen;

                // AmpUserLabel uses SV channel − 1 on one device-wide object: 0 for channel 1 and
                // 1 for channel 2.
                NodeChannelTables[ 0].Triples[39] = new MonitorSVTriple(PMMonitorParameterType.AmpUserLabel, "26.1.0", 0);
                NodeChannelTables[ 1].Triples[39] = new MonitorSVTriple(PMMonitorParameterType.AmpUserLabel, "26.1.0", 1);

                NodeChannelTables[ 0].Triples[40] = new MonitorSVTriple(PMMonitorParameterType.OutputEnabled, "20.22.1", 4);
                NodeChannelTables[ 1].Triples[40] = new MonitorSVTriple(PMMonitorParameterType.OutputEnabled, "20.22.2", 4);

                // The signal-generator entries in slots 41 to 44 point at one device-wide object,
                // with SVs 1, 3, 2 and 0. Each slot holds the same instance for both channels.
                MonitorSVTriple Ch488x_Ch4000_Ch3000_vRack = new MonitorSVTriple(PMMonitorParameterType.SigGenMode, "23.11.0", 1);
                NodeChannelTables[ 0].Triples[41] = Ch488x_Ch4000_Ch3000_vRack;
                NodeChannelTables[ 1].Triples[41] = Ch488x_Ch4000_Ch3000_vRack;

                MonitorSVTriple Ch488x_Ch4000_Ch3000_vRack_Frequency = new MonitorSVTriple(PMMonitorParameterType.SigGenFrequency, "23.11.0", 3);
                NodeChannelTables[ 0].Triples[42] = Ch488x_Ch4000_Ch3000_vRack_Frequency;
                NodeChannelTables[ 1].Triples[42] = Ch488x_Ch4000_Ch3000_vRack_Frequency;

                MonitorSVTriple Ch488x_Ch4000_Ch3000_vRack_Level = new MonitorSVTriple(PMMonitorParameterType.SigGenAttenuation, "23.11.0", 2);
                NodeChannelTables[ 0].Triples[43] = Ch488x_Ch4000_Ch3000_vRack_Level;
                NodeChannelTables[ 1].Triples[43] = Ch488x_Ch4000_Ch3000_vRack_Level;

                MonitorSVTriple Ch488x_Ch4000_Ch3000_vRack_Enable = new MonitorSVTriple(PMMonitorParameterType.SigGenEnable, "23.11.0", 0);
                NodeChannelTables[ 0].Triples[44] = Ch488x_Ch4000_Ch3000_vRack_Enable;
                NodeChannelTables[ 1].Triples[44] = Ch488x_Ch4000_Ch3000_vRack_Enable;

                NodeChannelTables[ 0].Triples[45] = new MonitorSVTriple(PMMonitorParameterType.Polarity, "19.21.1", 1);
                NodeChannelTables[ 1].Triples[45] = new MonitorSVTriple(PMMonitorParameterType.Polarity, "19.21.2", 1);

                NodeChannelTables[ 0].Triples[46] = new MonitorSVTriple(PMMonitorParameterType.Impedance, "21.25.1", 6);
                NodeChannelTables[ 1].Triples[46] = new MonitorSVTriple(PMMonitorParameterType.Impedance, "21.25.2", 6);

                // Calibration filters
                NodeChannelTables[ 0].CalibrationFilters[CalibrateArrayCurves.ASCFilter]  = CreateCurveParameters("29.39.1", 12, 1, 2, 3, 4, 5);
                // The AAC, TDC, PEQ1 and PEQ2 curves sit on the filter object at SVs 24–29, 30–35,
                // 12–17 and 18–23, the same blocks as filter slots 4, 5, 2 and 3. The ASC curve
                // above uses another object, with Enable at SV 12 and the other parameters at SVs
                // 1 to 5.
                NodeChannelTables[ 0].CalibrationFilters[CalibrateArrayCurves.AACFilter]  = CreateCurveParameters("9.35.1", 24, 25, 26, 27, 28, 29);
                NodeChannelTables[ 0].CalibrationFilters[CalibrateArrayCurves.TDCFilter]  = CreateCurveParameters("9.35.1", 30, 31, 32, 33, 34, 35);
                NodeChannelTables[ 0].CalibrationFilters[CalibrateArrayCurves.PEQ1Filter] = CreateCurveParameters("9.35.1", 12, 13, 14, 15, 16, 17);
                NodeChannelTables[ 0].CalibrationFilters[CalibrateArrayCurves.PEQ2Filter] = CreateCurveParameters("9.35.1", 18, 19, 20, 21, 22, 23);

                // Channel 2 repeats channel 1's curves with addresses whose last part is 2.
                NodeChannelTables[ 1].CalibrationFilters[CalibrateArrayCurves.ASCFilter]  = CreateCurveParameters("29.39.2", 12, 1, 2, 3, 4, 5);
                NodeChannelTables[ 1].CalibrationFilters[CalibrateArrayCurves.AACFilter]  = CreateCurveParameters("9.35.2", 24, 25, 26, 27, 28, 29);
                NodeChannelTables[ 1].CalibrationFilters[CalibrateArrayCurves.TDCFilter]  = CreateCurveParameters("9.35.2", 30, 31, 32, 33, 34, 35);
                NodeChannelTables[ 1].CalibrationFilters[CalibrateArrayCurves.PEQ1Filter] = CreateCurveParameters("9.35.2", 12, 13, 14, 15, 16, 17);
                NodeChannelTables[ 1].CalibrationFilters[CalibrateArrayCurves.PEQ2Filter] = CreateCurveParameters("9.35.2", 18, 19, 20, 21, 22, 23);

                #region Initialize the I-Tech HD filter table

                uint ch488x_objAddr;

                // All 16 input-filter slots of a channel point at the same object. The slot number
                // only selects the SV block through Filters.
                ch488x_objAddr                                 = ConvertObjAddr("9.35.1");
                NodeChannelTables[0].FilterObjects             = new uint[16] { ch488x_objAddr, ch488x_objAddr, ch488x_objAddr, ch488x_objAddr,
                                                                                ch488x_objAddr, ch488x_objAddr, ch488x_objAddr, ch488x_objAddr,
                                                                                ch488x_objAddr, ch488x_objAddr, ch488x_objAddr, ch488x_objAddr,
                                                                                ch488x_objAddr, ch488x_objAddr, ch488x_objAddr, ch488x_objAddr };

                ch488x_objAddr                                 = ConvertObjAddr("9.35.2");
                NodeChannelTables[1].FilterObjects             = new uint[16] { ch488x_objAddr, ch488x_objAddr, ch488x_objAddr, ch488x_objAddr,
                                                                                ch488x_objAddr, ch488x_objAddr, ch488x_objAddr, ch488x_objAddr,
                                                                                ch488x_objAddr, ch488x_objAddr, ch488x_objAddr, ch488x_objAddr,
                                                                                ch488x_objAddr, ch488x_objAddr, ch488x_objAddr, ch488x_objAddr };

                // Slot k uses SVs 6k to 6k + 5 in the order enable, frequency, Q, slope, gain,
                // type, so slot 15 ends at SV 95.
                FilterSetTuple[] ch488x_filters = new FilterSetTuple[16] { new FilterSetTuple(  0,  1,  2,  3,  4,  5), new FilterSetTuple(  6,  7,  8,  9, 10, 11),
                                                                    new FilterSetTuple( 12, 13, 14, 15, 16, 17), new FilterSetTuple( 18, 19, 20, 21, 22, 23),
                                                                    new FilterSetTuple( 24, 25, 26, 27, 28, 29), new FilterSetTuple( 30, 31, 32, 33, 34, 35),
                                                                    new FilterSetTuple( 36, 37, 38, 39, 40, 41), new FilterSetTuple( 42, 43, 44, 45, 46, 47),
                                                                    new FilterSetTuple( 48, 49, 50, 51, 52, 53), new FilterSetTuple( 54, 55, 56, 57, 58, 59),
                                                                    new FilterSetTuple( 60, 61, 62, 63, 64, 65), new FilterSetTuple( 66, 67, 68, 69, 70, 71),
                                                                    new FilterSetTuple( 72, 73, 74, 75, 76, 77), new FilterSetTuple( 78, 79, 80, 81, 82, 83),
                                                                    new FilterSetTuple( 84, 85, 86, 87, 88, 89), new FilterSetTuple( 90, 91, 92, 93, 94, 95) };
                // Both channels hold the same array instance.
                NodeChannelTables[0].Filters       = ch488x_filters;
                NodeChannelTables[1].Filters       = ch488x_filters;

                #region Initialize the Output Filterswtt


                // output filters
                ch488x_objAddr = ConvertObjAddr("12.34.1");
                // Output filters also have 16 address slots per channel, all pointing at one
                // per-channel object.
                NodeChannelTables[0].OutputFilterObjects = new uint[16]
                {
                    ch488x_objAddr, ch488x_objAddr, ch488x_objAddr, ch488x_objAddr,
                    ch488x_objAddr, ch488x_objAddr, ch488x_objAddr, ch488x_objAddr,
                    ch488x_objAddr, ch488x_objAddr, ch488x_objAddr, ch488x_objAddr,
                    ch488x_objAddr, ch488x_objAddr, ch488x_objAddr, ch488x_objAddr
                };

                ch488x_objAddr = ConvertObjAddr("12.34.2");
                NodeChannelTables[1].OutputFilterObjects = new uint[16]
                {
                    ch488x_objAddr, ch488x_objAddr, ch488x_objAddr, ch488x_objAddr,
                    ch488x_objAddr, ch488x_objAddr, ch488x_objAddr, ch488x_objAddr,
                    ch488x_objAddr, ch488x_objAddr, ch488x_objAddr, ch488x_objAddr,
                    ch488x_objAddr, ch488x_objAddr, ch488x_objAddr, ch488x_objAddr
                };

                // Reassigning ch488x_filters creates a new 12-entry array for the output tuples.
                // Tables 0 and 1 keep the 16-entry Filters array assigned earlier, because the
                // assignment copied the reference, not the variable.
                ch488x_filters = new FilterSetTuple[12] 
                    { 
                        new FilterSetTuple( 0, 1, 2, 3, 4, 5), new FilterSetTuple( 6, 7, 8, 9, 10, 11),
                        new FilterSetTuple( 12, 13, 14, 15, 16, 17), new FilterSetTuple( 18, 19, 20, 21, 22, 23),
                        new FilterSetTuple( 24, 25, 26, 27, 28, 29), new FilterSetTuple( 30, 31, 32, 33, 34, 35),
                        new FilterSetTuple( 36, 37, 38, 39, 40, 41), new FilterSetTuple( 42, 43, 44, 45, 46, 47),
                        new FilterSetTuple( 48, 49, 50, 51, 52, 53), new FilterSetTuple( 54, 55, 56, 57, 58, 59),
                        new FilterSetTuple( 60, 61, 62, 63, 64, 65), new FilterSetTuple( 66, 67, 68, 69, 70, 71)
                    };

                // The 12 output tuples cover SVs 0 to 71 of the output filter object, six per
                // filter.
                NodeChannelTables[0].OutputFilters = ch488x_filters;
                NodeChannelTables[1].OutputFilters = ch488x_filters;
                
                #endregion 

                #region Initialize the PropertyValue

                // One pairs array serves both channels: SVs 19, 18 and 17 of each channel's input
                // object, listed in that order.
                KeyValuePair<ushort, string>[] proterties = new KeyValuePair<ushort, string>[3]
                {
                    new KeyValuePair<UInt16, string>(19, "High Priority"),
                    new KeyValuePair<UInt16, string>(18, "Medium Priority"),
                    new KeyValuePair<UInt16, string>(17, "Low Priority")
                };

                // Each channel gets its own InputSourceDataInternal, with a channel-specific
                // object address but the shared pairs array.
                InputSourceDataInternal property = new InputSourceDataInternal
                {
                    ObjAddr = ConvertObjAddr("5.12.1"),
                    Pairs = proterties
                };

                NodeChannelTables[0].InputSources = property;

                property = new InputSourceDataInternal
                {
                    ObjAddr = ConvertObjAddr("5.12.2"),
                    Pairs = proterties
                };
                NodeChannelTables[1].InputSources= property;

                #endregion 

                #endregion

                // Tables 2 to 5 are class 140, channels 1 to 4. They follow the same slot layout
                // as class 76, with different object addresses and some different SV IDs.
                NodeChannelTables[2] = new NodeChannelTable(140,  1);
                NodeChannelTables[3] = new NodeChannelTable(140,  2);
                NodeChannelTables[4] = new NodeChannelTable(140,  3);
                NodeChannelTables[5] = new NodeChannelTable(140,  4);

                #region Intialized the 4x3500 monitoring table

                // Per-channel entries end in the channel number 1 to 4. Device-wide entries end in
                // 0 and are repeated, as separate instances, for each channel.
                NodeChannelTables[2].Triples[0] = new MonitorSVTriple(PMMonitorParameterType.InputClip,        "6.13.1", 5);
                NodeChannelTables[3].Triples[0] = new MonitorSVTriple(PMMonitorParameterType.InputClip,        "6.13.2", 5);
                NodeChannelTables[4].Triples[0] = new MonitorSVTriple(PMMonitorParameterType.InputClip,        "6.13.3", 5);
                NodeChannelTables[5].Triples[0] = new MonitorSVTriple(PMMonitorParameterType.InputClip,        "6.13.4", 5);

                NodeChannelTables[2].Triples[1] = new MonitorSVTriple(PMMonitorParameterType.TempLed,          "24.23.1", 5);
                NodeChannelTables[3].Triples[1] = new MonitorSVTriple(PMMonitorParameterType.TempLed,          "24.23.2", 5);
                NodeChannelTables[4].Triples[1] = new MonitorSVTriple(PMMonitorParameterType.TempLed,          "24.23.3", 5);
                NodeChannelTables[5].Triples[1] = new MonitorSVTriple(PMMonitorParameterType.TempLed,          "24.23.4", 5);
                
                // GlobalThermal for this class is SV 10 of one device-wide object, the same object
                // that holds AC at SV 0.
                NodeChannelTables[2].Triples[47] = new MonitorSVTriple(PMMonitorParameterType.GlobalThermal,    "33.24.0", 10);
                NodeChannelTables[3].Triples[47] = new MonitorSVTriple(PMMonitorParameterType.GlobalThermal,    "33.24.0", 10);
                NodeChannelTables[4].Triples[47] = new MonitorSVTriple(PMMonitorParameterType.GlobalThermal,    "33.24.0", 10);
                NodeChannelTables[5].Triples[47] = new MonitorSVTriple(PMMonitorParameterType.GlobalThermal,    "33.24.0", 10);
                
                NodeChannelTables[2].Triples[ 2] = new MonitorSVTriple(PMMonitorParameterType.LimitLed,         "22.22.1", 7);
                NodeChannelTables[3].Triples[ 2] = new MonitorSVTriple(PMMonitorParameterType.LimitLed,         "22.22.2", 7);
                NodeChannelTables[4].Triples[ 2] = new MonitorSVTriple(PMMonitorParameterType.LimitLed,         "22.22.3", 7);
                NodeChannelTables[5].Triples[ 2] = new MonitorSVTriple(PMMonitorParameterType.LimitLed,         "22.22.4", 7);

                NodeChannelTables[2].Triples[ 3] = new MonitorSVTriple(PMMonitorParameterType.LoadLed,          "25.25.1", 4);
                NodeChannelTables[3].Triples[ 3] = new MonitorSVTriple(PMMonitorParameterType.LoadLed,          "25.25.2", 4);
                NodeChannelTables[4].Triples[ 3] = new MonitorSVTriple(PMMonitorParameterType.LoadLed,          "25.25.3", 4);
                NodeChannelTables[5].Triples[ 3] = new MonitorSVTriple(PMMonitorParameterType.LoadLed,          "25.25.4", 4);
                
                NodeChannelTables[2].Triples[33] = new MonitorSVTriple(PMMonitorParameterType.LoadAverge,       "25.25.1", 6);
                NodeChannelTables[3].Triples[33] = new MonitorSVTriple(PMMonitorParameterType.LoadAverge,       "25.25.2", 6);
                NodeChannelTables[4].Triples[33] = new MonitorSVTriple(PMMonitorParameterType.LoadAverge,       "25.25.3", 6);
                NodeChannelTables[5].Triples[33] = new MonitorSVTriple(PMMonitorParameterType.LoadAverge,       "25.25.4", 6);
                
                // ReadyLed uses SV 31 here, while OutputEnabled in slot 40 uses SV 4 of the same
                // object; for class 76 the two use the same SV.
                NodeChannelTables[2].Triples[ 4] = new MonitorSVTriple(PMMonitorParameterType.ReadyLed,         "24.23.1", 31);
                NodeChannelTables[3].Triples[ 4] = new MonitorSVTriple(PMMonitorParameterType.ReadyLed,         "24.23.2", 31);
                NodeChannelTables[4].Triples[ 4] = new MonitorSVTriple(PMMonitorParameterType.ReadyLed,         "24.23.3", 31);
                NodeChannelTables[5].Triples[ 4] = new MonitorSVTriple(PMMonitorParameterType.ReadyLed,         "24.23.4", 31);
                
                NodeChannelTables[2].Triples[ 5] = new MonitorSVTriple(PMMonitorParameterType.OutputClip,        "16.16.1", 5);
                NodeChannelTables[3].Triples[ 5] = new MonitorSVTriple(PMMonitorParameterType.OutputClip,        "16.16.2", 5);
                NodeChannelTables[4].Triples[ 5] = new MonitorSVTriple(PMMonitorParameterType.OutputClip,        "16.16.3", 5);
                NodeChannelTables[5].Triples[ 5] = new MonitorSVTriple(PMMonitorParameterType.OutputClip,        "16.16.4", 5);
                
                NodeChannelTables[2].Triples[ 6] = new MonitorSVTriple(PMMonitorParameterType.OutputRMSMeter,    "24.23.1", 3);
                NodeChannelTables[3].Triples[ 6] = new MonitorSVTriple(PMMonitorParameterType.OutputRMSMeter,    "24.23.2", 3);
                NodeChannelTables[4].Triples[ 6] = new MonitorSVTriple(PMMonitorParameterType.OutputRMSMeter,    "24.23.3", 3);
                NodeChannelTables[5].Triples[ 6] = new MonitorSVTriple(PMMonitorParameterType.OutputRMSMeter,    "24.23.4", 3);
                
                NodeChannelTables[2].Triples[ 7] = new MonitorSVTriple(PMMonitorParameterType.OutputPeakMeter,   "24.23.1", 2);
                NodeChannelTables[3].Triples[ 7] = new MonitorSVTriple(PMMonitorParameterType.OutputPeakMeter,   "24.23.2", 2);
                NodeChannelTables[4].Triples[ 7] = new MonitorSVTriple(PMMonitorParameterType.OutputPeakMeter,   "24.23.3", 2);
                NodeChannelTables[5].Triples[ 7] = new MonitorSVTriple(PMMonitorParameterType.OutputPeakMeter,   "24.23.4", 2);
                
                NodeChannelTables[2].Triples[ 8] = new MonitorSVTriple(PMMonitorParameterType.OutputLevel,       "22.22.1", 0);
                NodeChannelTables[3].Triples[ 8] = new MonitorSVTriple(PMMonitorParameterType.OutputLevel,       "22.22.2", 0);
                NodeChannelTables[4].Triples[ 8] = new MonitorSVTriple(PMMonitorParameterType.OutputLevel,       "22.22.3", 0);
                NodeChannelTables[5].Triples[ 8] = new MonitorSVTriple(PMMonitorParameterType.OutputLevel,       "22.22.4", 0);
                
                NodeChannelTables[2].Triples[ 9] = new MonitorSVTriple(PMMonitorParameterType.OutputMute,        "22.22.1", 2);
                NodeChannelTables[3].Triples[ 9] = new MonitorSVTriple(PMMonitorParameterType.OutputMute,        "22.22.2", 2);
                NodeChannelTables[4].Triples[ 9] = new MonitorSVTriple(PMMonitorParameterType.OutputMute,        "22.22.3", 2);
                NodeChannelTables[5].Triples[ 9] = new MonitorSVTriple(PMMonitorParameterType.OutputMute,        "22.22.4", 2);
                
                // Only channel 1 has an AC entry. Channels 2 to 4 use the NULL marker, so AC
                // requests for them assert and return null.
                NodeChannelTables[2].Triples[10] = new MonitorSVTriple(PMMonitorParameterType.AC,                "33.24.0", 0);
                NodeChannelTables[3].Triples[10] = new MonitorSVTriple(PMMonitorParameterType.AC,                "NULL", 0xFFFF);
                NodeChannelTables[4].Triples[10] = new MonitorSVTriple(PMMonitorParameterType.AC,                "NULL", 0xFFFF);
                NodeChannelTables[5].Triples[10] = new MonitorSVTriple(PMMonitorParameterType.AC,                "NULL", 0xFFFF);
                
                NodeChannelTables[2].Triples[11] = new MonitorSVTriple(PMMonitorParameterType.InputPeakLevelMeter,"6.13.1", 3);
                NodeChannelTables[3].Triples[11] = new MonitorSVTriple(PMMonitorParameterType.InputPeakLevelMeter,"6.13.2", 3);
                NodeChannelTables[4].Triples[11] = new MonitorSVTriple(PMMonitorParameterType.InputPeakLevelMeter,"6.13.3", 3);
                NodeChannelTables[5].Triples[11] = new MonitorSVTriple(PMMonitorParameterType.InputPeakLevelMeter,"6.13.4", 3);
        
                NodeChannelTables[2].Triples[12] = new MonitorSVTriple(PMMonitorParameterType.InputRMSLevelMeter, "6.13.1", 4);
                NodeChannelTables[3].Triples[12] = new MonitorSVTriple(PMMonitorParameterType.InputRMSLevelMeter, "6.13.2", 4);
                NodeChannelTables[4].Triples[12] = new MonitorSVTriple(PMMonitorParameterType.InputRMSLevelMeter, "6.13.3", 4);
                NodeChannelTables[5].Triples[12] = new MonitorSVTriple(PMMonitorParameterType.InputRMSLevelMeter, "6.13.4", 4);
                
                NodeChannelTables[2].Triples[13] = new MonitorSVTriple(PMMonitorParameterType.GainReductionMeter, "22.22.1", 7); // ExpandGRL
                NodeChannelTables[3].Triples[13] = new MonitorSVTriple(PMMonitorParameterType.GainReductionMeter, "22.22.2", 7);
                NodeChannelTables[4].Triples[13] = new MonitorSVTriple(PMMonitorParameterType.GainReductionMeter, "22.22.3", 7);
                NodeChannelTables[5].Triples[13] = new MonitorSVTriple(PMMonitorParameterType.GainReductionMeter, "22.22.4", 7);
                
                NodeChannelTables[2].Triples[14] = new MonitorSVTriple(PMMonitorParameterType.LimiterThreshold,   "18.18.1", 1);
                NodeChannelTables[3].Triples[14] = new MonitorSVTriple(PMMonitorParameterType.LimiterThreshold,   "18.18.2", 1);
                NodeChannelTables[4].Triples[14] = new MonitorSVTriple(PMMonitorParameterType.LimiterThreshold,   "18.18.3", 1);
                NodeChannelTables[5].Triples[14] = new MonitorSVTriple(PMMonitorParameterType.LimiterThreshold,   "18.18.4", 1);
                
                NodeChannelTables[2].Triples[15] = new MonitorSVTriple(PMMonitorParameterType.CoarseInputDelay,   "10.21.1", 0);
                NodeChannelTables[3].Triples[15] = new MonitorSVTriple(PMMonitorParameterType.CoarseInputDelay,   "10.21.2", 0);
                NodeChannelTables[4].Triples[15] = new MonitorSVTriple(PMMonitorParameterType.CoarseInputDelay,   "10.21.3", 0);
                NodeChannelTables[5].Triples[15] = new MonitorSVTriple(PMMonitorParameterType.CoarseInputDelay,   "10.21.4", 0);
                
                NodeChannelTables[2].Triples[16] = new MonitorSVTriple(PMMonitorParameterType.FineInputDelay,     "10.21.1", 1);
                NodeChannelTables[3].Triples[16] = new MonitorSVTriple(PMMonitorParameterType.FineInputDelay,     "10.21.2", 1);
                NodeChannelTables[4].Triples[16] = new MonitorSVTriple(PMMonitorParameterType.FineInputDelay,     "10.21.3", 1);
                NodeChannelTables[5].Triples[16] = new MonitorSVTriple(PMMonitorParameterType.FineInputDelay,     "10.21.4", 1);
                
                NodeChannelTables[2].Triples[17] = new MonitorSVTriple(PMMonitorParameterType.InputAttenuation,  "22.22.1", 0);
                NodeChannelTables[3].Triples[17] = new MonitorSVTriple(PMMonitorParameterType.InputAttenuation,  "22.22.2", 0);
                NodeChannelTables[4].Triples[17] = new MonitorSVTriple(PMMonitorParameterType.InputAttenuation,  "22.22.3", 0);
                NodeChannelTables[5].Triples[17] = new MonitorSVTriple(PMMonitorParameterType.InputAttenuation,  "22.22.4", 0);
                
                NodeChannelTables[2].Triples[18] = new MonitorSVTriple(PMMonitorParameterType.LoadMonitoring,    "25.25.1", 0);
                NodeChannelTables[3].Triples[18] = new MonitorSVTriple(PMMonitorParameterType.LoadMonitoring,    "25.25.2", 0);
                NodeChannelTables[4].Triples[18] = new MonitorSVTriple(PMMonitorParameterType.LoadMonitoring,    "25.25.3", 0);
                NodeChannelTables[5].Triples[18] = new MonitorSVTriple(PMMonitorParameterType.LoadMonitoring,    "25.25.4", 0);
                
                NodeChannelTables[2].Triples[19] = new MonitorSVTriple(PMMonitorParameterType.CoarseDelayBypass,  "10.21.1", 2);
                NodeChannelTables[3].Triples[19] = new MonitorSVTriple(PMMonitorParameterType.CoarseDelayBypass,  "10.21.2", 2);
                NodeChannelTables[4].Triples[19] = new MonitorSVTriple(PMMonitorParameterType.CoarseDelayBypass,  "10.21.3", 2);
                NodeChannelTables[5].Triples[19] = new MonitorSVTriple(PMMonitorParameterType.CoarseDelayBypass,  "10.21.4", 2);
                
                NodeChannelTables[2].Triples[20] = new MonitorSVTriple(PMMonitorParameterType.FineDelayBypass,    "10.21.1", 3);
                NodeChannelTables[3].Triples[20] = new MonitorSVTriple(PMMonitorParameterType.FineDelayBypass,    "10.21.2", 3);
                NodeChannelTables[4].Triples[20] = new MonitorSVTriple(PMMonitorParameterType.FineDelayBypass,    "10.21.3", 3);
                NodeChannelTables[5].Triples[20] = new MonitorSVTriple(PMMonitorParameterType.FineDelayBypass,    "10.21.4", 3);
                
                NodeChannelTables[2].Triples[21] = new MonitorSVTriple(PMMonitorParameterType.EQBypassOne,        "11.36.1", 96);
                NodeChannelTables[3].Triples[21] = new MonitorSVTriple(PMMonitorParameterType.EQBypassOne,        "11.36.2", 96);
                NodeChannelTables[4].Triples[21] = new MonitorSVTriple(PMMonitorParameterType.EQBypassOne,        "11.36.3", 96);
                NodeChannelTables[5].Triples[21] = new MonitorSVTriple(PMMonitorParameterType.EQBypassOne,        "11.36.4", 96);
                
                NodeChannelTables[2].Triples[22] = new MonitorSVTriple(PMMonitorParameterType.EQBypassTwo,        "11.36.1", 97);
                NodeChannelTables[3].Triples[22] = new MonitorSVTriple(PMMonitorParameterType.EQBypassTwo,        "11.36.2", 97);
                NodeChannelTables[4].Triples[22] = new MonitorSVTriple(PMMonitorParameterType.EQBypassTwo,        "11.36.3", 97);
                NodeChannelTables[5].Triples[22] = new MonitorSVTriple(PMMonitorParameterType.EQBypassTwo,        "11.36.4", 97);
                
                NodeChannelTables[2].Triples[32] = new MonitorSVTriple(PMMonitorParameterType.ArrayVolumeControl, "11.36.1", 98);
                NodeChannelTables[3].Triples[32] = new MonitorSVTriple(PMMonitorParameterType.ArrayVolumeControl, "11.36.2", 98);
                NodeChannelTables[4].Triples[32] = new MonitorSVTriple(PMMonitorParameterType.ArrayVolumeControl, "11.36.3", 98);
                NodeChannelTables[5].Triples[32] = new MonitorSVTriple(PMMonitorParameterType.ArrayVolumeControl, "11.36.4", 98);
                
                NodeChannelTables[2].Triples[23] = new MonitorSVTriple(PMMonitorParameterType.SigGenFader,        "6.13.1", 6);
                NodeChannelTables[3].Triples[23] = new MonitorSVTriple(PMMonitorParameterType.SigGenFader,        "6.13.2", 6);
                NodeChannelTables[4].Triples[23] = new MonitorSVTriple(PMMonitorParameterType.SigGenFader,        "6.13.3", 6);
                NodeChannelTables[5].Triples[23] = new MonitorSVTriple(PMMonitorParameterType.SigGenFader,        "6.13.4", 6);
                
                NodeChannelTables[2].Triples[24] = new MonitorSVTriple(PMMonitorParameterType.SigGenMute,         "6.13.1", 7);
                NodeChannelTables[3].Triples[24] = new MonitorSVTriple(PMMonitorParameterType.SigGenMute,         "6.13.2", 7);
                NodeChannelTables[4].Triples[24] = new MonitorSVTriple(PMMonitorParameterType.SigGenMute,         "6.13.3", 7);
                NodeChannelTables[5].Triples[24] = new MonitorSVTriple(PMMonitorParameterType.SigGenMute,         "6.13.4", 7);
                
                // As for class 76, the VRack entries use raw addresses and are set only on the
                // channel 1 table (table 2). Channels 2 to 4 have empty slots 25 to 27.
                NodeChannelTables[2].Triples[25] = new MonitorSVTriple(PMMonitorParameterType.VRackOutputWiringMode,         2162688u, 39);
                NodeChannelTables[2].Triples[26] = new MonitorSVTriple(PMMonitorParameterType.VRackPrimaryInput,             2162688u, 37);
                NodeChannelTables[2].Triples[27] = new MonitorSVTriple(PMMonitorParameterType.VRackSecondaryInput,           2162688u, 38);
                
                NodeChannelTables[2].Triples[28] = new MonitorSVTriple(PMMonitorParameterType.LimiterSuiteEnable,           "17.17.1", 0);
                NodeChannelTables[3].Triples[28] = new MonitorSVTriple(PMMonitorParameterType.LimiterSuiteEnable,           "17.17.2", 0);
                NodeChannelTables[4].Triples[28] = new MonitorSVTriple(PMMonitorParameterType.LimiterSuiteEnable,           "17.17.3", 0);
                NodeChannelTables[5].Triples[28] = new MonitorSVTriple(PMMonitorParameterType.LimiterSuiteEnable,           "17.17.4", 0);
                
                NodeChannelTables[2].Triples[29] = new MonitorSVTriple(PMMonitorParameterType.PeakLimiterEnable,             "18.18.1", 0);
                NodeChannelTables[3].Triples[29] = new MonitorSVTriple(PMMonitorParameterType.PeakLimiterEnable,             "18.18.2", 0);
                NodeChannelTables[4].Triples[29] = new MonitorSVTriple(PMMonitorParameterType.PeakLimiterEnable,             "18.18.3", 0);
                NodeChannelTables[5].Triples[29] = new MonitorSVTriple(PMMonitorParameterType.PeakLimiterEnable,             "18.18.4", 0);
                
                NodeChannelTables[2].Triples[30] = new MonitorSVTriple(PMMonitorParameterType.PeakLimiterSidechainEnable,    "18.18.1", 5);
                NodeChannelTables[3].Triples[30] = new MonitorSVTriple(PMMonitorParameterType.PeakLimiterSidechainEnable,    "18.18.2", 5);
                NodeChannelTables[4].Triples[30] = new MonitorSVTriple(PMMonitorParameterType.PeakLimiterSidechainEnable,    "18.18.3", 5);
                NodeChannelTables[5].Triples[30] = new MonitorSVTriple(PMMonitorParameterType.PeakLimiterSidechainEnable,    "18.18.4", 5);
                
                NodeChannelTables[2].Triples[31] = new MonitorSVTriple(PMMonitorParameterType.RMSLimiterEnable,              "19.19.1", 0);
                NodeChannelTables[3].Triples[31] = new MonitorSVTriple(PMMonitorParameterType.RMSLimiterEnable,              "19.19.2", 0);
                NodeChannelTables[4].Triples[31] = new MonitorSVTriple(PMMonitorParameterType.RMSLimiterEnable,              "19.19.3", 0);
                NodeChannelTables[5].Triples[31] = new MonitorSVTriple(PMMonitorParameterType.RMSLimiterEnable,              "19.19.4", 0);
                
                // AESStatus pairs the channels: channels 1 and 2 share SV 72, and channels 3 and 4
                // share SV 73.
                NodeChannelTables[2].Triples[34] = new MonitorSVTriple(PMMonitorParameterType.AESStatus,                     "2.9.0", 72);
                NodeChannelTables[3].Triples[34] = new MonitorSVTriple(PMMonitorParameterType.AESStatus,                     "2.9.0", 72);
                NodeChannelTables[4].Triples[34] = new MonitorSVTriple(PMMonitorParameterType.AESStatus,                     "2.9.0", 73);
                NodeChannelTables[5].Triples[34] = new MonitorSVTriple(PMMonitorParameterType.AESStatus,                     "2.9.0", 73);
                
                // AESTrims steps by 6 per channel on the same object: SV = 3 + 6 × (channel − 1),
                // which gives 3, 9, 15 and 21.
                NodeChannelTables[2].Triples[35] = new MonitorSVTriple(PMMonitorParameterType.AESTrims,                      "2.9.0", 3);
                NodeChannelTables[3].Triples[35] = new MonitorSVTriple(PMMonitorParameterType.AESTrims,                      "2.9.0", 9);
                NodeChannelTables[4].Triples[35] = new MonitorSVTriple(PMMonitorParameterType.AESTrims,                      "2.9.0", 15);
                NodeChannelTables[5].Triples[35] = new MonitorSVTriple(PMMonitorParameterType.AESTrims,                      "2.9.0", 21);


                // AmpUserLabel uses SV channel − 1 on one device-wide object, so SVs 0 to 3 for
                // channels 1 to 4.
                NodeChannelTables[2].Triples[39] = new MonitorSVTriple(PMMonitorParameterType.AmpUserLabel,                  "33.1.0", 0);
                NodeChannelTables[3].Triples[39] = new MonitorSVTriple(PMMonitorParameterType.AmpUserLabel,                  "33.1.0", 1);
                NodeChannelTables[4].Triples[39] = new MonitorSVTriple(PMMonitorParameterType.AmpUserLabel,                  "33.1.0", 2);
                NodeChannelTables[5].Triples[39] = new MonitorSVTriple(PMMonitorParameterType.AmpUserLabel,                  "33.1.0", 3);

                NodeChannelTables[2].Triples[40] = new MonitorSVTriple(PMMonitorParameterType.OutputEnabled,                 "24.23.1", 4);
                NodeChannelTables[3].Triples[40] = new MonitorSVTriple(PMMonitorParameterType.OutputEnabled,                 "24.23.2", 4);
                NodeChannelTables[4].Triples[40] = new MonitorSVTriple(PMMonitorParameterType.OutputEnabled,                 "24.23.3", 4);
                NodeChannelTables[5].Triples[40] = new MonitorSVTriple(PMMonitorParameterType.OutputEnabled,                 "24.23.4", 4);


                // One front-panel instance is shared by all four channel tables, as it is for
                // class 76, but with the SV IDs of this class's device object.
                MonitorSVTriple Ch488x_Ch4000_Ch3000_vRack_4CH_FrontPanelBlackout = new MonitorSVTriple(PMMonitorParameterType.FrontPanelBlackout,             "35.41.0", 4);
                NodeChannelTables[ 2].Triples[37] = Ch488x_Ch4000_Ch3000_vRack_4CH_FrontPanelBlackout;
                NodeChannelTables[ 3].Triples[37] = Ch488x_Ch4000_Ch3000_vRack_4CH_FrontPanelBlackout;
                NodeChannelTables[ 4].Triples[37] = Ch488x_Ch4000_Ch3000_vRack_4CH_FrontPanelBlackout;
                NodeChannelTables[ 5].Triples[37] = Ch488x_Ch4000_Ch3000_vRack_4CH_FrontPanelBlackout;

                MonitorSVTriple Ch488x_Ch4000_Ch3000_vRack_4CH_FrontPanelDisplayHomeScreen = new MonitorSVTriple(PMMonitorParameterType.FrontPanelDisplayHomeScreen,   "35.41.0", 11);
                NodeChannelTables[ 2].Triples[38] = Ch488x_Ch4000_Ch3000_vRack_4CH_FrontPanelDisplayHomeScreen;
                NodeChannelTables[ 3].Triples[38] = Ch488x_Ch4000_Ch3000_vRack_4CH_FrontPanelDisplayHomeScreen;
                NodeChannelTables[ 4].Triples[38] = Ch488x_Ch4000_Ch3000_vRack_4CH_FrontPanelDisplayHomeScreen;
                NodeChannelTables[ 5].Triples[38] = Ch488x_Ch4000_Ch3000_vRack_4CH_FrontPanelDisplayHomeScreen;

                // The signal-generator entries for slots 41 to 44 use one device-wide object, and
                // each slot holds one instance for all four channels.
                MonitorSVTriple Ch4000_vRack_SigGenMode = new MonitorSVTriple(PMMonitorParameterType.SigGenMode, "29.12.0", 1);
                NodeChannelTables[2].Triples[41] = Ch4000_vRack_SigGenMode;
                NodeChannelTables[3].Triples[41] = Ch4000_vRack_SigGenMode;
                NodeChannelTables[4].Triples[41] = Ch4000_vRack_SigGenMode;
                NodeChannelTables[5].Triples[41] = Ch4000_vRack_SigGenMode;
                
                MonitorSVTriple Ch4000_vRack_SigGenFrequency = new MonitorSVTriple(PMMonitorParameterType.SigGenFrequency, "29.12.0", 3);
                NodeChannelTables[2].Triples[42] = Ch4000_vRack_SigGenFrequency;
                NodeChannelTables[3].Triples[42] = Ch4000_vRack_SigGenFrequency;
                NodeChannelTables[4].Triples[42] = Ch4000_vRack_SigGenFrequency;
                NodeChannelTables[5].Triples[42] = Ch4000_vRack_SigGenFrequency;

                MonitorSVTriple Ch4000_vRack_SigGenGevelel = new MonitorSVTriple(PMMonitorParameterType.SigGenAttenuation, "29.12.0", 2);
                NodeChannelTables[2].Triples[43] = Ch4000_vRack_SigGenGevelel;
                NodeChannelTables[3].Triples[43] = Ch4000_vRack_SigGenGevelel;
                NodeChannelTables[4].Triples[43] = Ch4000_vRack_SigGenGevelel;
                NodeChannelTables[5].Triples[43] = Ch4000_vRack_SigGenGevelel;

                MonitorSVTriple Ch4000_vRack_SigGenEnable = new MonitorSVTriple(PMMonitorParameterType.SigGenEnable, "29.12.0", 0);
                NodeChannelTables[2].Triples[44] = Ch4000_vRack_SigGenEnable;
                NodeChannelTables[3].Triples[44] = Ch4000_vRack_SigGenEnable;
                NodeChannelTables[4].Triples[44] = Ch4000_vRack_SigGenEnable;
                NodeChannelTables[5].Triples[44] = Ch4000_vRack_SigGenEnable;
                
                NodeChannelTables[2].Triples[45] = new MonitorSVTriple(PMMonitorParameterType.Polarity, "22.22.1", 1);
                NodeChannelTables[3].Triples[45] = new MonitorSVTriple(PMMonitorParameterType.Polarity, "22.22.2", 1);
                NodeChannelTables[4].Triples[45] = new MonitorSVTriple(PMMonitorParameterType.Polarity, "22.22.3", 1);
                NodeChannelTables[5].Triples[45] = new MonitorSVTriple(PMMonitorParameterType.Polarity, "22.22.4", 1);

                NodeChannelTables[2].Triples[46] = new MonitorSVTriple(PMMonitorParameterType.Impedance, "25.25.1", 6);
                NodeChannelTables[3].Triples[46] = new MonitorSVTriple(PMMonitorParameterType.Impedance, "25.25.2", 6);
                NodeChannelTables[4].Triples[46] = new MonitorSVTriple(PMMonitorParameterType.Impedance, "25.25.3", 6);
                NodeChannelTables[5].Triples[46] = new MonitorSVTriple(PMMonitorParameterType.Impedance, "25.25.4", 6);

                // calibration filters
                NodeChannelTables[2].CalibrationFilters[CalibrateArrayCurves.ASCFilter] = CreateCurveParameters("40.52.1", 12, 1, 2, 3, 4, 5);
                // The curves follow class 76's SV blocks on this class's filter object. ASC again
                // uses a separate per-channel object with Enable at SV 12.
                NodeChannelTables[2].CalibrationFilters[CalibrateArrayCurves.AACFilter] = CreateCurveParameters("11.36.1", 24, 25, 26, 27, 28, 29);
                NodeChannelTables[2].CalibrationFilters[CalibrateArrayCurves.TDCFilter] = CreateCurveParameters("11.36.1", 30, 31, 32, 33, 34, 35);
                NodeChannelTables[2].CalibrationFilters[CalibrateArrayCurves.PEQ1Filter] = CreateCurveParameters("11.36.1", 12, 13, 14, 15, 16, 17);
                NodeChannelTables[2].CalibrationFilters[CalibrateArrayCurves.PEQ2Filter] = CreateCurveParameters("11.36.1", 18, 19, 20, 21, 22, 23);

                // Channels 2 to 4 repeat channel 1's curve definitions, changing only the last
                // part of each address.
                NodeChannelTables[3].CalibrationFilters[CalibrateArrayCurves.ASCFilter] = CreateCurveParameters("40.52.2", 12, 1, 2, 3, 4, 5);
                NodeChannelTables[3].CalibrationFilters[CalibrateArrayCurves.AACFilter] = CreateCurveParameters("11.36.2", 24, 25, 26, 27, 28, 29);
                NodeChannelTables[3].CalibrationFilters[CalibrateArrayCurves.TDCFilter] = CreateCurveParameters("11.36.2", 30, 31, 32, 33, 34, 35);
                NodeChannelTables[3].CalibrationFilters[CalibrateArrayCurves.PEQ1Filter] = CreateCurveParameters("11.36.2", 12, 13, 14, 15, 16, 17);
                NodeChannelTables[3].CalibrationFilters[CalibrateArrayCurves.PEQ2Filter] = CreateCurveParameters("11.36.2", 18, 19, 20, 21, 22, 23);

                NodeChannelTables[4].CalibrationFilters[CalibrateArrayCurves.ASCFilter] = CreateCurveParameters("40.52.3", 12, 1, 2, 3, 4, 5);
                NodeChannelTables[4].CalibrationFilters[CalibrateArrayCurves.AACFilter] = CreateCurveParameters("11.36.3", 24, 25, 26, 27, 28, 29);
                NodeChannelTables[4].CalibrationFilters[CalibrateArrayCurves.TDCFilter] = CreateCurveParameters("11.36.3", 30, 31, 32, 33, 34, 35);
                NodeChannelTables[4].CalibrationFilters[CalibrateArrayCurves.PEQ1Filter] = CreateCurveParameters("11.36.3", 12, 13, 14, 15, 16, 17);
                NodeChannelTables[4].CalibrationFilters[CalibrateArrayCurves.PEQ2Filter] = CreateCurveParameters("11.36.3", 18, 19, 20, 21, 22, 23);

                NodeChannelTables[5].CalibrationFilters[CalibrateArrayCurves.ASCFilter] = CreateCurveParameters("40.52.4", 12, 1, 2, 3, 4, 5);
                NodeChannelTables[5].CalibrationFilters[CalibrateArrayCurves.AACFilter] = CreateCurveParameters("11.36.4", 24, 25, 26, 27, 28, 29);
                NodeChannelTables[5].CalibrationFilters[CalibrateArrayCurves.TDCFilter] = CreateCurveParameters("11.36.4", 30, 31, 32, 33, 34, 35);
                NodeChannelTables[5].CalibrationFilters[CalibrateArrayCurves.PEQ1Filter] = CreateCurveParameters("11.36.4", 12, 13, 14, 15, 16, 17);
                NodeChannelTables[5].CalibrationFilters[CalibrateArrayCurves.PEQ2Filter] = CreateCurveParameters("11.36.4", 18, 19, 20, 21, 22, 23);

                #region Initialize the 4x3500 filter table

                uint ch4000_objAddr;

                // Each channel has 16 filter slots, all pointing at that channel's filter object,
                // as for class 76.
                ch4000_objAddr                                 = ConvertObjAddr("11.36.1");
                NodeChannelTables[2].FilterObjects             = new uint[16] { ch4000_objAddr, ch4000_objAddr, ch4000_objAddr, ch4000_objAddr,
                                                                                ch4000_objAddr, ch4000_objAddr, ch4000_objAddr, ch4000_objAddr,
                                                                                ch4000_objAddr, ch4000_objAddr, ch4000_objAddr, ch4000_objAddr,
                                                                                ch4000_objAddr, ch4000_objAddr, ch4000_objAddr, ch4000_objAddr };

                ch4000_objAddr                                 = ConvertObjAddr("11.36.2");
                NodeChannelTables[3].FilterObjects             = new uint[16] { ch4000_objAddr, ch4000_objAddr, ch4000_objAddr, ch4000_objAddr,
                                                                                ch4000_objAddr, ch4000_objAddr, ch4000_objAddr, ch4000_objAddr,
                                                                                ch4000_objAddr, ch4000_objAddr, ch4000_objAddr, ch4000_objAddr,
                                                                                ch4000_objAddr, ch4000_objAddr, ch4000_objAddr, ch4000_objAddr };

                ch4000_objAddr                                 = ConvertObjAddr("11.36.3");
                NodeChannelTables[4].FilterObjects             = new uint[16] { ch4000_objAddr, ch4000_objAddr, ch4000_objAddr, ch4000_objAddr,
                                                                                ch4000_objAddr, ch4000_objAddr, ch4000_objAddr, ch4000_objAddr,
                                                                                ch4000_objAddr, ch4000_objAddr, ch4000_objAddr, ch4000_objAddr,
                                                                                ch4000_objAddr, ch4000_objAddr, ch4000_objAddr, ch4000_objAddr };

                ch4000_objAddr                                 = ConvertObjAddr("11.36.4");
                NodeChannelTables[5].FilterObjects             = new uint[16] { ch4000_objAddr, ch4000_objAddr, ch4000_objAddr, ch4000_objAddr,
                                                                                ch4000_objAddr, ch4000_objAddr, ch4000_objAddr, ch4000_objAddr,
                                                                                ch4000_objAddr, ch4000_objAddr, ch4000_objAddr, ch4000_objAddr,
                                                                                ch4000_objAddr, ch4000_objAddr, ch4000_objAddr, ch4000_objAddr };

                // A new 16-entry tuple array with the same layout as class 76 is assigned below to
                // all four channels.
                ch488x_filters = new FilterSetTuple[16] { new FilterSetTuple( 0,  1,  2,  3,  4,  5), new FilterSetTuple( 6,  7,  8,  9, 10, 11),
                                                                        new FilterSetTuple( 12, 13, 14, 15, 16, 17), new FilterSetTuple( 18, 19, 20, 21, 22, 23),
                                                                        new FilterSetTuple( 24, 25, 26, 27, 28, 29), new FilterSetTuple( 30, 31, 32, 33, 34, 35),
                                                                        new FilterSetTuple( 36, 37, 38, 39, 40, 41), new FilterSetTuple( 42, 43, 44, 45, 46, 47),
                                                                        new FilterSetTuple( 48, 49, 50, 51, 52, 53), new FilterSetTuple( 54, 55, 56, 57, 58, 59),
                                                                        new FilterSetTuple( 60, 61, 62, 63, 64, 65), new FilterSetTuple( 66, 67, 68, 69, 70, 71),
                                                                        new FilterSetTuple( 72, 73, 74, 75, 76, 77), new FilterSetTuple( 78, 79, 80, 81, 82, 83),
                                                                        new FilterSetTuple( 84, 85, 86, 87, 88, 89), new FilterSetTuple( 90, 91, 92, 93, 94, 95) };
                NodeChannelTables[2].Filters       = ch488x_filters;
                NodeChannelTables[3].Filters       = ch488x_filters;
                NodeChannelTables[4].Filters       = ch488x_filters;
                NodeChannelTables[5].Filters       = ch488x_filters;

                #region Initialize the Output Filterswtt

                // output filters
                ch4000_objAddr = ConvertObjAddr("14.35.1");
                // Output filters again have 16 address slots per channel, one object per channel.
                NodeChannelTables[2].OutputFilterObjects = new uint[16]
                {
                    ch4000_objAddr, ch4000_objAddr, ch4000_objAddr, ch4000_objAddr,
                    ch4000_objAddr, ch4000_objAddr, ch4000_objAddr, ch4000_objAddr,
                    ch4000_objAddr, ch4000_objAddr, ch4000_objAddr, ch4000_objAddr,
                    ch4000_objAddr, ch4000_objAddr, ch4000_objAddr, ch4000_objAddr
                };

                ch4000_objAddr = ConvertObjAddr("14.35.2");
                NodeChannelTables[3].OutputFilterObjects = new uint[16]
                {
                    ch4000_objAddr, ch4000_objAddr, ch4000_objAddr, ch4000_objAddr,
                    ch4000_objAddr, ch4000_objAddr, ch4000_objAddr, ch4000_objAddr,
                    ch4000_objAddr, ch4000_objAddr, ch4000_objAddr, ch4000_objAddr,
                    ch4000_objAddr, ch4000_objAddr, ch4000_objAddr, ch4000_objAddr
                };

                ch4000_objAddr = ConvertObjAddr("14.35.3");
                NodeChannelTables[4].OutputFilterObjects = new uint[16]   
                {
                    ch4000_objAddr, ch4000_objAddr, ch4000_objAddr, ch4000_objAddr,
                    ch4000_objAddr, ch4000_objAddr, ch4000_objAddr, ch4000_objAddr,
                    ch4000_objAddr, ch4000_objAddr, ch4000_objAddr, ch4000_objAddr,
                    ch4000_objAddr, ch4000_objAddr, ch4000_objAddr, ch4000_objAddr
                };

                ch4000_objAddr = ConvertObjAddr("14.35.4");
                NodeChannelTables[5].OutputFilterObjects = new uint[16]
                {
                    ch4000_objAddr, ch4000_objAddr, ch4000_objAddr, ch4000_objAddr,
                    ch4000_objAddr, ch4000_objAddr, ch4000_objAddr, ch4000_objAddr,
                    ch4000_objAddr, ch4000_objAddr, ch4000_objAddr, ch4000_objAddr,
                    ch4000_objAddr, ch4000_objAddr, ch4000_objAddr, ch4000_objAddr
                };

                // The 12 output tuples cover SVs 0 to 71, as for class 76, in a new array shared
                // by the four channels.
                ch488x_filters = new FilterSetTuple[12]
                {
                    new FilterSetTuple( 0, 1, 2, 3, 4, 5),
                    new FilterSetTuple( 6, 7, 8, 9, 10, 11),
                    new FilterSetTuple( 12, 13, 14, 15, 16, 17),
                    new FilterSetTuple( 18, 19, 20, 21, 22, 23),
                    new FilterSetTuple( 24, 25, 26, 27, 28, 29),
                    new FilterSetTuple( 30, 31, 32, 33, 34, 35),
                    new FilterSetTuple( 36, 37, 38, 39, 40, 41),
                    new FilterSetTuple( 42, 43, 44, 45, 46, 47),
                    new FilterSetTuple( 48, 49, 50, 51, 52, 53),
                    new FilterSetTuple( 54, 55, 56, 57, 58, 59),
                    new FilterSetTuple( 60, 61, 62, 63, 64, 65),
                    new FilterSetTuple( 66, 67, 68, 69, 70, 71)
                };
                NodeChannelTables[2].OutputFilters = ch488x_filters;
                NodeChannelTables[3].OutputFilters = ch488x_filters;
                NodeChannelTables[4].OutputFilters = ch488x_filters;
                NodeChannelTables[5].OutputFilters = ch488x_filters;
   
                #endregion

                #region Initial the Input Sources for 4000

                // Input sources for class 140 are SVs 10, 9 and 8 of each channel's input object,
                // with the same labels and order as class 76.
                KeyValuePair<ushort, string>[] properties2 = new KeyValuePair<ushort, string>[3]
                {
                    new KeyValuePair<UInt16, string>(10, "High Priority"),
                    new KeyValuePair<UInt16, string>(9, "Medium Priority"),
                    new KeyValuePair<UInt16, string>(8, "Low Priority")
                };

                // param is reassigned below, but each assignment creates a new object, so the four
                // tables do not share one instance; they share only the pairs array.
                var param = new InputSourceDataInternal
                {
                    ObjAddr = ConvertObjAddr("6.13.1"),
                    Pairs = properties2
                };
                NodeChannelTables[2].InputSources = param;

                param = new InputSourceDataInternal
                {
                    ObjAddr = ConvertObjAddr("6.13.2"),
                    Pairs = properties2
                };
                NodeChannelTables[3].InputSources = param;

                param = new InputSourceDataInternal
                {
                    ObjAddr = ConvertObjAddr("6.13.3"),
                    Pairs = properties2
                };
                NodeChannelTables[4].InputSources = param;

                param = new InputSourceDataInternal
                {
                    ObjAddr = ConvertObjAddr("6.13.4"),
                    Pairs = properties2
                };
                NodeChannelTables[5].InputSources = param;

                #endregion

                #endregion

                #endregion

                #region Intialized the VT4889ADP monitoring table


                // Tables 6 to 8 are class 156, channels 1 to 3. Many entries here point at one
                // device-wide object, with an address ending in 0, for all three channels, so a
                // request for any of the channels gets the same state variable.
                NodeChannelTables[6] = new NodeChannelTable(156, 1);
                NodeChannelTables[7] = new NodeChannelTable(156, 2);
                NodeChannelTables[8] = new NodeChannelTable(156, 3);

                // Input clip and the input meters come from SVs 8, 6 and 7 of one device-wide
                // input object, which also holds OutputLevel and InputAttenuation at SV 4.
                NodeChannelTables[6].Triples[0] = new MonitorSVTriple(PMMonitorParameterType.InputClip,              "4.8.0", 8);
                NodeChannelTables[7].Triples[0] = new MonitorSVTriple(PMMonitorParameterType.InputClip,              "4.8.0", 8);
                NodeChannelTables[8].Triples[0] = new MonitorSVTriple(PMMonitorParameterType.InputClip,              "4.8.0", 8);

                NodeChannelTables[6].Triples[1] = new MonitorSVTriple(PMMonitorParameterType.TempLed,                "26.22.0", 7);
                NodeChannelTables[7].Triples[1] = new MonitorSVTriple(PMMonitorParameterType.TempLed,                "26.22.0", 7);
                NodeChannelTables[8].Triples[1] = new MonitorSVTriple(PMMonitorParameterType.TempLed,                "26.22.0", 7);

                // GlobalThermal uses the NULL marker for this class. GetSVFromDevice returns null
                // for it without asserting, because GlobalThermal is the one type exempt from the
                // NULL-entry assertion.
                NodeChannelTables[6].Triples[47] = new MonitorSVTriple(PMMonitorParameterType.GlobalThermal,         "NULL",    0XFFFF);
                NodeChannelTables[7].Triples[47] = new MonitorSVTriple(PMMonitorParameterType.GlobalThermal,         "NULL",    0XFFFF);
                NodeChannelTables[8].Triples[47] = new MonitorSVTriple(PMMonitorParameterType.GlobalThermal,         "NULL",    0XFFFF);

                NodeChannelTables[6].Triples[2] = new MonitorSVTriple(PMMonitorParameterType.LimitLed,              "19.16.1", 6);
                NodeChannelTables[7].Triples[2] = new MonitorSVTriple(PMMonitorParameterType.LimitLed,              "19.16.2", 6);
                NodeChannelTables[8].Triples[2] = new MonitorSVTriple(PMMonitorParameterType.LimitLed,              "19.16.3", 6);

                NodeChannelTables[6].Triples[3] = new MonitorSVTriple(PMMonitorParameterType.LoadLed,               "21.19.1", 4);
                NodeChannelTables[7].Triples[3] = new MonitorSVTriple(PMMonitorParameterType.LoadLed,               "21.19.2", 4);
                NodeChannelTables[8].Triples[3] = new MonitorSVTriple(PMMonitorParameterType.LoadLed,               "21.19.3", 4);

                NodeChannelTables[6].Triples[33] = new MonitorSVTriple(PMMonitorParameterType.LoadAverge,           "21.19.1", 6);
                NodeChannelTables[7].Triples[33] = new MonitorSVTriple(PMMonitorParameterType.LoadAverge,           "21.19.2", 6);
                NodeChannelTables[8].Triples[33] = new MonitorSVTriple(PMMonitorParameterType.LoadAverge,           "21.19.3", 6);

                // ReadyLed uses the NULL marker on all three channels. Unlike GlobalThermal it is
                // not exempt, so each request for it asserts and returns null.
                NodeChannelTables[6].Triples[4] = new MonitorSVTriple(PMMonitorParameterType.ReadyLed,              "NULL",    0xFFFF);
                NodeChannelTables[7].Triples[4] = new MonitorSVTriple(PMMonitorParameterType.ReadyLed,              "NULL",    0xFFFF);
                NodeChannelTables[8].Triples[4] = new MonitorSVTriple(PMMonitorParameterType.ReadyLed,              "NULL",    0xFFFF);

                NodeChannelTables[6].Triples[5] = new MonitorSVTriple(PMMonitorParameterType.OutputClip,             "19.16.1", 5);
                NodeChannelTables[7].Triples[5] = new MonitorSVTriple(PMMonitorParameterType.OutputClip,             "19.16.2", 5);
                NodeChannelTables[8].Triples[5] = new MonitorSVTriple(PMMonitorParameterType.OutputClip,             "19.16.3", 5);
                
                NodeChannelTables[6].Triples[6] = new MonitorSVTriple(PMMonitorParameterType.OutputRMSMeter,        "20.17.1", 3);
                NodeChannelTables[7].Triples[6] = new MonitorSVTriple(PMMonitorParameterType.OutputRMSMeter,        "20.17.2", 3);
                NodeChannelTables[8].Triples[6] = new MonitorSVTriple(PMMonitorParameterType.OutputRMSMeter,        "20.17.3", 3);

                NodeChannelTables[6].Triples[7] = new MonitorSVTriple(PMMonitorParameterType.OutputPeakMeter,       "20.17.1", 2);
                NodeChannelTables[7].Triples[7] = new MonitorSVTriple(PMMonitorParameterType.OutputPeakMeter,       "20.17.2", 2);
                NodeChannelTables[8].Triples[7] = new MonitorSVTriple(PMMonitorParameterType.OutputPeakMeter,       "20.17.3", 2);
                
                // OutputLevel here and InputAttenuation in slot 17 resolve to SV 4 of the same
                // device-wide object, so both give one shared state variable.
                NodeChannelTables[6].Triples[8] = new MonitorSVTriple(PMMonitorParameterType.OutputLevel,           "4.8.0", 4);
                NodeChannelTables[7].Triples[8] = new MonitorSVTriple(PMMonitorParameterType.OutputLevel,           "4.8.0", 4);
                NodeChannelTables[8].Triples[8] = new MonitorSVTriple(PMMonitorParameterType.OutputLevel,           "4.8.0", 4);
                
                NodeChannelTables[6].Triples[9] = new MonitorSVTriple(PMMonitorParameterType.OutputMute,            "19.16.1", 2);
                NodeChannelTables[7].Triples[9] = new MonitorSVTriple(PMMonitorParameterType.OutputMute,            "19.16.2", 2);
                NodeChannelTables[8].Triples[9] = new MonitorSVTriple(PMMonitorParameterType.OutputMute,            "19.16.3", 2);
                
                // AC is available on every channel of this class, through one device-wide object
                // at SV 12.
                NodeChannelTables[6].Triples[10] = new MonitorSVTriple(PMMonitorParameterType.AC,                    "1.18.0", 12);
                NodeChannelTables[7].Triples[10] = new MonitorSVTriple(PMMonitorParameterType.AC,                    "1.18.0", 12);
                NodeChannelTables[8].Triples[10] = new MonitorSVTriple(PMMonitorParameterType.AC,                    "1.18.0", 12);
                
                NodeChannelTables[6].Triples[11] = new MonitorSVTriple(PMMonitorParameterType.InputPeakLevelMeter,    "4.8.0", 6);
                NodeChannelTables[7].Triples[11] = new MonitorSVTriple(PMMonitorParameterType.InputPeakLevelMeter,    "4.8.0", 6);
                NodeChannelTables[8].Triples[11] = new MonitorSVTriple(PMMonitorParameterType.InputPeakLevelMeter,    "4.8.0", 6);
                
                NodeChannelTables[6].Triples[12] = new MonitorSVTriple(PMMonitorParameterType.InputRMSLevelMeter,     "4.8.0", 7);
                NodeChannelTables[7].Triples[12] = new MonitorSVTriple(PMMonitorParameterType.InputRMSLevelMeter,     "4.8.0", 7);
                NodeChannelTables[8].Triples[12] = new MonitorSVTriple(PMMonitorParameterType.InputRMSLevelMeter,     "4.8.0", 7);
                
                NodeChannelTables[6].Triples[13] = new MonitorSVTriple(PMMonitorParameterType.GainReductionMeter,    "16.12.1", 4);
                NodeChannelTables[7].Triples[13] = new MonitorSVTriple(PMMonitorParameterType.GainReductionMeter,    "16.12.2", 4);
                NodeChannelTables[8].Triples[13] = new MonitorSVTriple(PMMonitorParameterType.GainReductionMeter,    "16.12.3", 4);
                
                NodeChannelTables[6].Triples[14] = new MonitorSVTriple(PMMonitorParameterType.LimiterThreshold,      "16.12.1", 1);
                NodeChannelTables[7].Triples[14] = new MonitorSVTriple(PMMonitorParameterType.LimiterThreshold,      "16.12.2", 1);
                NodeChannelTables[8].Triples[14] = new MonitorSVTriple(PMMonitorParameterType.LimiterThreshold,      "16.12.3", 1);
                
                NodeChannelTables[6].Triples[15] = new MonitorSVTriple(PMMonitorParameterType.CoarseInputDelay,      "6.15.0", 0);
                NodeChannelTables[7].Triples[15] = new MonitorSVTriple(PMMonitorParameterType.CoarseInputDelay,      "6.15.0", 0);
                NodeChannelTables[8].Triples[15] = new MonitorSVTriple(PMMonitorParameterType.CoarseInputDelay,      "6.15.0", 0);
                
                NodeChannelTables[6].Triples[16] = new MonitorSVTriple(PMMonitorParameterType.FineInputDelay,        "6.15.0", 1);
                NodeChannelTables[7].Triples[16] = new MonitorSVTriple(PMMonitorParameterType.FineInputDelay,        "6.15.0", 1);
                NodeChannelTables[8].Triples[16] = new MonitorSVTriple(PMMonitorParameterType.FineInputDelay,        "6.15.0", 1);
                
                NodeChannelTables[6].Triples[17] = new MonitorSVTriple(PMMonitorParameterType.InputAttenuation,      "4.8.0", 4);
                NodeChannelTables[7].Triples[17] = new MonitorSVTriple(PMMonitorParameterType.InputAttenuation,      "4.8.0", 4);
                NodeChannelTables[8].Triples[17] = new MonitorSVTriple(PMMonitorParameterType.InputAttenuation,      "4.8.0", 4);
                
                NodeChannelTables[6].Triples[18] = new MonitorSVTriple(PMMonitorParameterType.LoadMonitoring,        "21.19.1", 0);
                NodeChannelTables[7].Triples[18] = new MonitorSVTriple(PMMonitorParameterType.LoadMonitoring,        "21.19.2", 0);
                NodeChannelTables[8].Triples[18] = new MonitorSVTriple(PMMonitorParameterType.LoadMonitoring,        "21.19.3", 0);
                
                NodeChannelTables[6].Triples[19] = new MonitorSVTriple(PMMonitorParameterType.CoarseDelayBypass,      "6.15.0", 2);
                NodeChannelTables[7].Triples[19] = new MonitorSVTriple(PMMonitorParameterType.CoarseDelayBypass,      "6.15.0", 2);
                NodeChannelTables[8].Triples[19] = new MonitorSVTriple(PMMonitorParameterType.CoarseDelayBypass,      "6.15.0", 2);
                
                NodeChannelTables[6].Triples[20] = new MonitorSVTriple(PMMonitorParameterType.FineDelayBypass,        "6.15.0", 3);
                NodeChannelTables[7].Triples[20] = new MonitorSVTriple(PMMonitorParameterType.FineDelayBypass,        "6.15.0", 3);
                NodeChannelTables[8].Triples[20] = new MonitorSVTriple(PMMonitorParameterType.FineDelayBypass,        "6.15.0", 3);
                
                // EQBypassOne and EQBypassTwo both use SV 60, but on two different objects: the
                // objects that hold filter slots 0–9 and 10–19. On each object, SV 60 follows the
                // ten filters at SVs 0 to 59.
                NodeChannelTables[6].Triples[21] = new MonitorSVTriple(PMMonitorParameterType.EQBypassOne,           "7.29.0", 60);
                NodeChannelTables[7].Triples[21] = new MonitorSVTriple(PMMonitorParameterType.EQBypassOne,           "7.29.0", 60);
                NodeChannelTables[8].Triples[21] = new MonitorSVTriple(PMMonitorParameterType.EQBypassOne,           "7.29.0", 60);
                
                NodeChannelTables[6].Triples[22] = new MonitorSVTriple(PMMonitorParameterType.EQBypassTwo,           "8.29.0", 60);
                NodeChannelTables[7].Triples[22] = new MonitorSVTriple(PMMonitorParameterType.EQBypassTwo,           "8.29.0", 60);
                NodeChannelTables[8].Triples[22] = new MonitorSVTriple(PMMonitorParameterType.EQBypassTwo,           "8.29.0", 60);
                
                // The signal-generator fader and mute are defined for channel 1 only. Channels 2
                // and 3 use the NULL marker and assert when requested.
                NodeChannelTables[6].Triples[23] = new MonitorSVTriple(PMMonitorParameterType.SigGenFader,           "23.7.0", 2);
                NodeChannelTables[7].Triples[23] = new MonitorSVTriple(PMMonitorParameterType.SigGenFader,           "NULL",   0xFFFF);
                NodeChannelTables[8].Triples[23] = new MonitorSVTriple(PMMonitorParameterType.SigGenFader,           "NULL",   0xFFFF);
                
                NodeChannelTables[6].Triples[24] = new MonitorSVTriple(PMMonitorParameterType.SigGenMute,            "23.7.0", 0);
                NodeChannelTables[7].Triples[24] = new MonitorSVTriple(PMMonitorParameterType.SigGenMute,            "NULL",   0xFFFF);
                NodeChannelTables[8].Triples[24] = new MonitorSVTriple(PMMonitorParameterType.SigGenMute,            "NULL",   0xFFFF);
                
                // AES status and trims also exist only for channel 1. Channels 2 and 3 use the
                // NULL marker.
                NodeChannelTables[6].Triples[34] = new MonitorSVTriple(PMMonitorParameterType.AESStatus,             "3.6.0", 20);
                NodeChannelTables[7].Triples[34] = new MonitorSVTriple(PMMonitorParameterType.AESStatus,             "NULL",  0xFFFF);
                NodeChannelTables[8].Triples[34] = new MonitorSVTriple(PMMonitorParameterType.AESStatus,             "NULL",  0xFFFF);
                
                NodeChannelTables[6].Triples[35] = new MonitorSVTriple(PMMonitorParameterType.AESTrims,              "3.6.0", 3);
                NodeChannelTables[7].Triples[35] = new MonitorSVTriple(PMMonitorParameterType.AESTrims,              "NULL",  0xFFFF);
                NodeChannelTables[8].Triples[35] = new MonitorSVTriple(PMMonitorParameterType.AESTrims,              "NULL",  0xFFFF);

                // The signal-generator mode, frequency, attenuation and enable entries share one
                // device-wide object, and each slot holds one instance for all three channels.
                MonitorSVTriple Ch488x_Ch4000_Ch3000_vRack_SigGenMode = new MonitorSVTriple(PMMonitorParameterType.SigGenMode, "23.7.0", 1);
                NodeChannelTables[6].Triples[41] = Ch488x_Ch4000_Ch3000_vRack_SigGenMode;
                NodeChannelTables[7].Triples[41] = Ch488x_Ch4000_Ch3000_vRack_SigGenMode;
                NodeChannelTables[8].Triples[41] = Ch488x_Ch4000_Ch3000_vRack_SigGenMode;

                MonitorSVTriple Ch488x_Ch4000_Ch3000_vRack_SigGenFrequency = new MonitorSVTriple(PMMonitorParameterType.SigGenFrequency, "23.7.0", 3);
                NodeChannelTables[6].Triples[42] = Ch488x_Ch4000_Ch3000_vRack_SigGenFrequency;
                NodeChannelTables[7].Triples[42] = Ch488x_Ch4000_Ch3000_vRack_SigGenFrequency;
                NodeChannelTables[8].Triples[42] = Ch488x_Ch4000_Ch3000_vRack_SigGenFrequency;

                MonitorSVTriple Ch488x_Ch4000_Ch3000_vRack_SigGenLevel = new MonitorSVTriple(PMMonitorParameterType.SigGenAttenuation, "23.7.0", 2);
                NodeChannelTables[6].Triples[43] = Ch488x_Ch4000_Ch3000_vRack_SigGenLevel;
                NodeChannelTables[7].Triples[43] = Ch488x_Ch4000_Ch3000_vRack_SigGenLevel;
                NodeChannelTables[8].Triples[43] = Ch488x_Ch4000_Ch3000_vRack_SigGenLevel;

                MonitorSVTriple Ch488x_Ch4000_Ch3000_vRack_SigGenEnable = new MonitorSVTriple(PMMonitorParameterType.SigGenEnable, "23.7.0", 0);
                NodeChannelTables[6].Triples[44] = Ch488x_Ch4000_Ch3000_vRack_SigGenEnable;
                NodeChannelTables[7].Triples[44] = Ch488x_Ch4000_Ch3000_vRack_SigGenEnable;
                NodeChannelTables[8].Triples[44] = Ch488x_Ch4000_Ch3000_vRack_SigGenEnable;

                // Slots 25 to 32 and 36 to 40 are never set for this class, so those parameters
                // come back null. Only ArrayVolumeControl does so without an assertion.
                NodeChannelTables[6].Triples[45] = new MonitorSVTriple(PMMonitorParameterType.Polarity, "19.16.1", 1);
                NodeChannelTables[7].Triples[45] = new MonitorSVTriple(PMMonitorParameterType.Polarity, "19.16.2", 1);
                NodeChannelTables[8].Triples[45] = new MonitorSVTriple(PMMonitorParameterType.Polarity, "19.16.3", 1);

                NodeChannelTables[6].Triples[46] = new MonitorSVTriple(PMMonitorParameterType.Impedance, "21.19.1", 6);
                NodeChannelTables[7].Triples[46] = new MonitorSVTriple(PMMonitorParameterType.Impedance, "21.19.2", 6);
                NodeChannelTables[8].Triples[46] = new MonitorSVTriple(PMMonitorParameterType.Impedance, "21.19.3", 6);

                #endregion

                #region Intialized the VT4888DP monitoring table

                // Tables 9 to 11 are class 155 and receive the same Triples arrays as tables 6 to
                // 8. A slot written through either table is therefore visible in both. Their
                // curves, filters and input sources are set further down.
                NodeChannelTables[9] = new NodeChannelTable(155, 1);
                NodeChannelTables[10] = new NodeChannelTable(155, 2);
                NodeChannelTables[11] = new NodeChannelTable(155, 3);
                NodeChannelTables[9].Triples = NodeChannelTables[6].Triples;
                NodeChannelTables[10].Triples = NodeChannelTables[7].Triples;
                NodeChannelTables[11].Triples = NodeChannelTables[8].Triples;

                #endregion

                #region Initialized the VT4887ADP/VT4880ADP/VT4881ADP/VT4882DP monitoring table

                // Tables 12 to 14 (class 154) keep their own Triples arrays from the constructor
                // and are filled separately below. Tables 15–17 (class 151), 18–20 (class 152) and
                // 21–23 (class 153) share the arrays of tables 6 to 8.
                NodeChannelTables[12] = new NodeChannelTable(154, 1);
                NodeChannelTables[13] = new NodeChannelTable(154, 2);
                NodeChannelTables[14] = new NodeChannelTable(154, 3);

                NodeChannelTables[15] = new NodeChannelTable(151, 1);
                NodeChannelTables[16] = new NodeChannelTable(151, 2);
                NodeChannelTables[17] = new NodeChannelTable(151, 3);
                NodeChannelTables[15].Triples = NodeChannelTables[6].Triples;
                NodeChannelTables[16].Triples = NodeChannelTables[7].Triples;
                NodeChannelTables[17].Triples = NodeChannelTables[8].Triples;

                NodeChannelTables[18] = new NodeChannelTable(152, 1);
                NodeChannelTables[19] = new NodeChannelTable(152, 2);
                NodeChannelTables[20] = new NodeChannelTable(152, 3);
                NodeChannelTables[18].Triples = NodeChannelTables[6].Triples;
                NodeChannelTables[19].Triples = NodeChannelTables[7].Triples;
                NodeChannelTables[20].Triples = NodeChannelTables[8].Triples;

                NodeChannelTables[21] = new NodeChannelTable(153, 1);
                NodeChannelTables[22] = new NodeChannelTable(153, 2);
                NodeChannelTables[23] = new NodeChannelTable(153, 3);
                NodeChannelTables[21].Triples = NodeChannelTables[6].Triples;
                NodeChannelTables[22].Triples = NodeChannelTables[7].Triples;
                NodeChannelTables[23].Triples = NodeChannelTables[8].Triples;

                #endregion

                #region Initialize the VT4887ADP monitoring table triples

                // The device-wide input, delay, EQ bypass and AC entries for class 154 repeat
                // those of class 156, as separate instances.
                NodeChannelTables[12].Triples[0] = new MonitorSVTriple(PMMonitorParameterType.InputClip,              "4.8.0", 8);
                NodeChannelTables[13].Triples[0] = new MonitorSVTriple(PMMonitorParameterType.InputClip,              "4.8.0", 8);
                NodeChannelTables[14].Triples[0] = new MonitorSVTriple(PMMonitorParameterType.InputClip,              "4.8.0", 8);

                NodeChannelTables[12].Triples[1] = new MonitorSVTriple(PMMonitorParameterType.TempLed,                "26.22.0", 7);
                NodeChannelTables[13].Triples[1] = new MonitorSVTriple(PMMonitorParameterType.TempLed,                "26.22.0", 7);
                NodeChannelTables[14].Triples[1] = new MonitorSVTriple(PMMonitorParameterType.TempLed,                "26.22.0", 7);

                NodeChannelTables[12].Triples[47] = new MonitorSVTriple(PMMonitorParameterType.GlobalThermal,         "NULL",    0xFFFF);
                NodeChannelTables[13].Triples[47] = new MonitorSVTriple(PMMonitorParameterType.GlobalThermal,         "NULL",    0xFFFF);
                NodeChannelTables[14].Triples[47] = new MonitorSVTriple(PMMonitorParameterType.GlobalThermal,         "NULL",    0xFFFF);

                // In the LED, meter, mute, limiter and load entries for class 154, channel 2
                // points at the objects whose address ends in 3, and channel 3 uses the NULL
                // marker. Requests for those parameters on channel 3 therefore assert and return
                // null.
                NodeChannelTables[12].Triples[2] = new MonitorSVTriple(PMMonitorParameterType.LimitLed,              "19.16.1", 6);
                NodeChannelTables[13].Triples[2] = new MonitorSVTriple(PMMonitorParameterType.LimitLed,              "19.16.3", 6);
                NodeChannelTables[14].Triples[2] = new MonitorSVTriple(PMMonitorParameterType.LimitLed,              "NULL" ,   0xFFFF);


                NodeChannelTables[12].Triples[3] = new MonitorSVTriple(PMMonitorParameterType.LoadLed,               "21.19.1", 4);
                NodeChannelTables[13].Triples[3] = new MonitorSVTriple(PMMonitorParameterType.LoadLed,               "21.19.3", 4);
                NodeChannelTables[14].Triples[3] = new MonitorSVTriple(PMMonitorParameterType.LoadLed,               "NULL",     0xFFFF);

                NodeChannelTables[12].Triples[33] = new MonitorSVTriple(PMMonitorParameterType.LoadAverge,            "21.19.1", 6);
                NodeChannelTables[13].Triples[33] = new MonitorSVTriple(PMMonitorParameterType.LoadAverge,            "21.19.3", 6);
                NodeChannelTables[14].Triples[33] = new MonitorSVTriple(PMMonitorParameterType.LoadAverge,            "NULL",    0xFFFF);

                NodeChannelTables[12].Triples[4] = new MonitorSVTriple(PMMonitorParameterType.ReadyLed,               "NULL",    0xFFFF);
                NodeChannelTables[13].Triples[4] = new MonitorSVTriple(PMMonitorParameterType.ReadyLed,               "NULL",    0xFFFF);
                NodeChannelTables[14].Triples[4] = new MonitorSVTriple(PMMonitorParameterType.ReadyLed,               "NULL",    0xFFFF);

                NodeChannelTables[12].Triples[5] = new MonitorSVTriple(PMMonitorParameterType.OutputClip,             "19.16.1", 5);
                NodeChannelTables[13].Triples[5] = new MonitorSVTriple(PMMonitorParameterType.OutputClip,             "19.16.3", 5);
                NodeChannelTables[14].Triples[5] = new MonitorSVTriple(PMMonitorParameterType.OutputClip,             "NULL",    0xFFFF);

                NodeChannelTables[12].Triples[6] = new MonitorSVTriple(PMMonitorParameterType.OutputRMSMeter,         "20.17.1", 3);
                NodeChannelTables[13].Triples[6] = new MonitorSVTriple(PMMonitorParameterType.OutputRMSMeter,         "20.17.3", 3);
                NodeChannelTables[14].Triples[6] = new MonitorSVTriple(PMMonitorParameterType.OutputRMSMeter,         "NULL",    0xFFFF);

                NodeChannelTables[12].Triples[7] = new MonitorSVTriple(PMMonitorParameterType.OutputPeakMeter,        "20.17.1", 2);
                NodeChannelTables[13].Triples[7] = new MonitorSVTriple(PMMonitorParameterType.OutputPeakMeter,        "20.17.3", 2);
                NodeChannelTables[14].Triples[7] = new MonitorSVTriple(PMMonitorParameterType.OutputPeakMeter,        "NULL",    0xFFFF);

                NodeChannelTables[12].Triples[8] = new MonitorSVTriple(PMMonitorParameterType.OutputLevel,            "4.8.0", 4);
                NodeChannelTables[13].Triples[8] = new MonitorSVTriple(PMMonitorParameterType.OutputLevel,            "4.8.0", 4);
                NodeChannelTables[14].Triples[8] = new MonitorSVTriple(PMMonitorParameterType.OutputLevel,            "4.8.0", 4);

                NodeChannelTables[12].Triples[9] = new MonitorSVTriple(PMMonitorParameterType.OutputMute,             "19.16.1", 2);
                NodeChannelTables[13].Triples[9] = new MonitorSVTriple(PMMonitorParameterType.OutputMute,             "19.16.3", 2);
                NodeChannelTables[14].Triples[9] = new MonitorSVTriple(PMMonitorParameterType.OutputMute,             "NULL",    0xFFFF);

                NodeChannelTables[12].Triples[10] = new MonitorSVTriple(PMMonitorParameterType.AC,                     "1.18.0",  12);
                NodeChannelTables[13].Triples[10] = new MonitorSVTriple(PMMonitorParameterType.AC,                     "1.18.0",  12);
                NodeChannelTables[14].Triples[10] = new MonitorSVTriple(PMMonitorParameterType.AC,                     "1.18.0",  12);

                NodeChannelTables[12].Triples[11] = new MonitorSVTriple(PMMonitorParameterType.InputPeakLevelMeter,     "4.8.0",  6);
                NodeChannelTables[13].Triples[11] = new MonitorSVTriple(PMMonitorParameterType.InputPeakLevelMeter,     "4.8.0",  6);
                NodeChannelTables[14].Triples[11] = new MonitorSVTriple(PMMonitorParameterType.InputPeakLevelMeter,     "4.8.0",  6);

                NodeChannelTables[12].Triples[12] = new MonitorSVTriple(PMMonitorParameterType.InputRMSLevelMeter,      "4.8.0",  7);
                NodeChannelTables[13].Triples[12] = new MonitorSVTriple(PMMonitorParameterType.InputRMSLevelMeter,      "4.8.0",  7);
                NodeChannelTables[14].Triples[12] = new MonitorSVTriple(PMMonitorParameterType.InputRMSLevelMeter,      "4.8.0",  7);

                NodeChannelTables[12].Triples[13] = new MonitorSVTriple(PMMonitorParameterType.GainReductionMeter,     "16.12.1", 4);
                NodeChannelTables[13].Triples[13] = new MonitorSVTriple(PMMonitorParameterType.GainReductionMeter,     "16.12.3", 4);
                NodeChannelTables[14].Triples[13] = new MonitorSVTriple(PMMonitorParameterType.GainReductionMeter,     "NULL",    0xFFFF);

                NodeChannelTables[12].Triples[14] = new MonitorSVTriple(PMMonitorParameterType.LimiterThreshold,       "16.12.1", 1);
                NodeChannelTables[13].Triples[14] = new MonitorSVTriple(PMMonitorParameterType.LimiterThreshold,       "16.12.3", 1);
                NodeChannelTables[14].Triples[14] = new MonitorSVTriple(PMMonitorParameterType.LimiterThreshold,       "NULL",   0xFFFF);
                
                NodeChannelTables[12].Triples[15] = new MonitorSVTriple(PMMonitorParameterType.CoarseInputDelay,       "6.15.0",  0);
                NodeChannelTables[13].Triples[15] = new MonitorSVTriple(PMMonitorParameterType.CoarseInputDelay,       "6.15.0",  0);
                NodeChannelTables[14].Triples[15] = new MonitorSVTriple(PMMonitorParameterType.CoarseInputDelay,       "6.15.0",  0);

                NodeChannelTables[12].Triples[16] = new MonitorSVTriple(PMMonitorParameterType.FineInputDelay,         "6.15.0",  1);
                NodeChannelTables[13].Triples[16] = new MonitorSVTriple(PMMonitorParameterType.FineInputDelay,         "6.15.0",  1);
                NodeChannelTables[14].Triples[16] = new MonitorSVTriple(PMMonitorParameterType.FineInputDelay,         "6.15.0",  1);

                NodeChannelTables[12].Triples[17] = new MonitorSVTriple(PMMonitorParameterType.InputAttenuation,       "4.8.0",  4);
                NodeChannelTables[13].Triples[17] = new MonitorSVTriple(PMMonitorParameterType.InputAttenuation,       "4.8.0",  4);
                NodeChannelTables[14].Triples[17] = new MonitorSVTriple(PMMonitorParameterType.InputAttenuation,       "4.8.0",  4);

                NodeChannelTables[12].Triples[18] = new MonitorSVTriple(PMMonitorParameterType.LoadMonitoring,         "21.19.1", 0);
                NodeChannelTables[13].Triples[18] = new MonitorSVTriple(PMMonitorParameterType.LoadMonitoring,         "21.19.3", 0);
                NodeChannelTables[14].Triples[18] = new MonitorSVTriple(PMMonitorParameterType.LoadMonitoring,         "NULL",    0xFFFF);

                NodeChannelTables[12].Triples[19] = new MonitorSVTriple(PMMonitorParameterType.CoarseDelayBypass,       "6.15.0",  2);
                NodeChannelTables[13].Triples[19] = new MonitorSVTriple(PMMonitorParameterType.CoarseDelayBypass,       "6.15.0",  2);
                NodeChannelTables[14].Triples[19] = new MonitorSVTriple(PMMonitorParameterType.CoarseDelayBypass,       "6.15.0",  2);

                NodeChannelTables[12].Triples[20] = new MonitorSVTriple(PMMonitorParameterType.FineDelayBypass,         "6.15.0",  3);
                NodeChannelTables[13].Triples[20] = new MonitorSVTriple(PMMonitorParameterType.FineDelayBypass,         "6.15.0",  3);
                NodeChannelTables[14].Triples[20] = new MonitorSVTriple(PMMonitorParameterType.FineDelayBypass,         "6.15.0",  3);

                NodeChannelTables[12].Triples[21] = new MonitorSVTriple(PMMonitorParameterType.EQBypassOne,            "7.29.0", 60);
                NodeChannelTables[13].Triples[21] = new MonitorSVTriple(PMMonitorParameterType.EQBypassOne,            "7.29.0", 60);
                NodeChannelTables[14].Triples[21] = new MonitorSVTriple(PMMonitorParameterType.EQBypassOne,            "7.29.0", 60);

                NodeChannelTables[12].Triples[22] = new MonitorSVTriple(PMMonitorParameterType.EQBypassTwo,            "8.29.0", 60);
                NodeChannelTables[13].Triples[22] = new MonitorSVTriple(PMMonitorParameterType.EQBypassTwo,            "8.29.0", 60);
                NodeChannelTables[14].Triples[22] = new MonitorSVTriple(PMMonitorParameterType.EQBypassTwo,            "8.29.0", 60);

                NodeChannelTables[12].Triples[23] = new MonitorSVTriple(PMMonitorParameterType.SigGenFader,            "23.7.0", 2);
                NodeChannelTables[13].Triples[23] = new MonitorSVTriple(PMMonitorParameterType.SigGenFader,           "NULL",    0xFFFF);
                NodeChannelTables[14].Triples[23] = new MonitorSVTriple(PMMonitorParameterType.SigGenFader,           "NULL",    0xFFFF);

                NodeChannelTables[12].Triples[24] = new MonitorSVTriple(PMMonitorParameterType.SigGenMute,             "23.7.0", 0);
                NodeChannelTables[13].Triples[24] = new MonitorSVTriple(PMMonitorParameterType.SigGenMute,            "NULL",    0xFFFF);
                NodeChannelTables[14].Triples[24] = new MonitorSVTriple(PMMonitorParameterType.SigGenMute,            "NULL",    0xFFFF);

                NodeChannelTables[12].Triples[34] = new MonitorSVTriple(PMMonitorParameterType.AESStatus,              "3.6.0",   20);
                NodeChannelTables[13].Triples[34] = new MonitorSVTriple(PMMonitorParameterType.AESStatus,              "NULL",    0xFFFF);
                NodeChannelTables[14].Triples[34] = new MonitorSVTriple(PMMonitorParameterType.AESStatus,              "NULL",    0xFFFF);

                NodeChannelTables[12].Triples[35] = new MonitorSVTriple(PMMonitorParameterType.AESTrims,               "3.6.0",   3);
                NodeChannelTables[13].Triples[35] = new MonitorSVTriple(PMMonitorParameterType.AESTrims,               "NULL",    0xFFFF);
                NodeChannelTables[14].Triples[35] = new MonitorSVTriple(PMMonitorParameterType.AESTrims,               "NULL",    0xFFFF);

                MonitorSVTriple vRack_SigGenMode = new MonitorSVTriple(PMMonitorParameterType.SigGenMode, "23.7.0", 1);
                NodeChannelTables[12].Triples[41] = vRack_SigGenMode;
                NodeChannelTables[13].Triples[41] = vRack_SigGenMode;
                NodeChannelTables[14].Triples[41] = vRack_SigGenMode;

                MonitorSVTriple vRack_SigGenFrequency = new MonitorSVTriple(PMMonitorParameterType.SigGenFrequency, "23.7.0", 3);
                NodeChannelTables[12].Triples[42] = vRack_SigGenFrequency;
                NodeChannelTables[13].Triples[42] = vRack_SigGenFrequency;
                NodeChannelTables[14].Triples[42] = vRack_SigGenFrequency;

                MonitorSVTriple vRack_SigGenLevel = new MonitorSVTriple(PMMonitorParameterType.SigGenAttenuation, "23.7.0", 2);
                NodeChannelTables[12].Triples[43] = vRack_SigGenLevel;
                NodeChannelTables[13].Triples[43] = vRack_SigGenLevel;
                NodeChannelTables[14].Triples[43] = vRack_SigGenLevel;

                MonitorSVTriple vRack_SigGenEnable = new MonitorSVTriple(PMMonitorParameterType.SigGenEnable, "23.7.0", 0);
                NodeChannelTables[12].Triples[44] = vRack_SigGenEnable;
                NodeChannelTables[13].Triples[44] = vRack_SigGenEnable;
                NodeChannelTables[14].Triples[44] = vRack_SigGenEnable;

                // Polarity and Impedance use the addresses ending in 1, 2 and 3 for channels 1 to
                // 3, the same as class 156.
                NodeChannelTables[12].Triples[45] = new MonitorSVTriple(PMMonitorParameterType.Polarity, "19.16.1", 1);
                NodeChannelTables[13].Triples[45] = new MonitorSVTriple(PMMonitorParameterType.Polarity, "19.16.2", 1);
                NodeChannelTables[14].Triples[45] = new MonitorSVTriple(PMMonitorParameterType.Polarity, "19.16.3", 1);

                NodeChannelTables[12].Triples[46] = new MonitorSVTriple(PMMonitorParameterType.Impedance, "21.19.1", 6);
                NodeChannelTables[13].Triples[46] = new MonitorSVTriple(PMMonitorParameterType.Impedance, "21.19.2", 6);
                NodeChannelTables[14].Triples[46] = new MonitorSVTriple(PMMonitorParameterType.Impedance, "21.19.3", 6);

                #endregion

                #region Initialize the VT488x Filters

                // One curve dictionary is filled on table 6. ASC uses SVs 0 to 5 of the first
                // filter object here, the same block as filter slot 0, while the other four curves
                // keep the SV blocks used by classes 76 and 140.
                NodeChannelTables[6].CalibrationFilters[CalibrateArrayCurves.ASCFilter]  = CreateCurveParameters("7.29.0", 0, 1, 2, 3, 4, 5);
                NodeChannelTables[6].CalibrationFilters[CalibrateArrayCurves.AACFilter]  = CreateCurveParameters("7.29.0", 24, 25, 26, 27, 28, 29);
                NodeChannelTables[6].CalibrationFilters[CalibrateArrayCurves.TDCFilter]  = CreateCurveParameters("7.29.0", 30, 31, 32, 33, 34, 35);
                NodeChannelTables[6].CalibrationFilters[CalibrateArrayCurves.PEQ1Filter] = CreateCurveParameters("7.29.0", 12, 13, 14, 15, 16, 17);
                NodeChannelTables[6].CalibrationFilters[CalibrateArrayCurves.PEQ2Filter] = CreateCurveParameters("7.29.0", 18, 19, 20, 21, 22, 23);
                // Assigning the reference replaces the constructors' empty dictionaries, so tables
                // 7 to 23 share table 6's dictionary, and a curve added to any of them appears in
                // all eighteen.
                NodeChannelTables[7].CalibrationFilters  = NodeChannelTables[6].CalibrationFilters;
                NodeChannelTables[8].CalibrationFilters  = NodeChannelTables[6].CalibrationFilters;
                NodeChannelTables[9].CalibrationFilters  = NodeChannelTables[6].CalibrationFilters;
                NodeChannelTables[10].CalibrationFilters = NodeChannelTables[6].CalibrationFilters;
                NodeChannelTables[11].CalibrationFilters = NodeChannelTables[6].CalibrationFilters;
                NodeChannelTables[12].CalibrationFilters = NodeChannelTables[6].CalibrationFilters;
                NodeChannelTables[13].CalibrationFilters = NodeChannelTables[6].CalibrationFilters;
                NodeChannelTables[14].CalibrationFilters = NodeChannelTables[6].CalibrationFilters;
                NodeChannelTables[15].CalibrationFilters = NodeChannelTables[6].CalibrationFilters;
                NodeChannelTables[16].CalibrationFilters = NodeChannelTables[6].CalibrationFilters;
                NodeChannelTables[17].CalibrationFilters = NodeChannelTables[6].CalibrationFilters;
                NodeChannelTables[18].CalibrationFilters = NodeChannelTables[6].CalibrationFilters;
                NodeChannelTables[19].CalibrationFilters = NodeChannelTables[6].CalibrationFilters;
                NodeChannelTables[20].CalibrationFilters = NodeChannelTables[6].CalibrationFilters;
                NodeChannelTables[21].CalibrationFilters = NodeChannelTables[6].CalibrationFilters;
                NodeChannelTables[22].CalibrationFilters = NodeChannelTables[6].CalibrationFilters;
                NodeChannelTables[23].CalibrationFilters = NodeChannelTables[6].CalibrationFilters;

                #region Initialize the filter table

                // The 20 filter slots are split over two objects: slots 0 to 9 use the first and
                // slots 10 to 19 the second.
                ch488x_objAddr = ConvertObjAddr("7.29.0");
                uint pantmode_objAddr = ConvertObjAddr("8.29.0");
                NodeChannelTables[6].FilterObjects       = new uint[20] { ch488x_objAddr, ch488x_objAddr, ch488x_objAddr, ch488x_objAddr, ch488x_objAddr, 
                                                                          ch488x_objAddr, ch488x_objAddr, ch488x_objAddr, ch488x_objAddr, ch488x_objAddr, 
                                                                          pantmode_objAddr, pantmode_objAddr, pantmode_objAddr, pantmode_objAddr, pantmode_objAddr, 
                                                                          pantmode_objAddr, pantmode_objAddr, pantmode_objAddr, pantmode_objAddr, pantmode_objAddr};

                // Tables 7 and 8, and tables 9 to 23 below, receive table 6's FilterObjects array
                // by reference, so all eighteen tables of classes 151 to 156 share it.
                NodeChannelTables[7].FilterObjects = NodeChannelTables[6].FilterObjects;
                NodeChannelTables[8].FilterObjects = NodeChannelTables[6].FilterObjects;

                // The tuples for slots 10 to 19 restart at SV 0 because they address the second
                // object. Slot 12 therefore reads SVs 12 to 17 of the second object.
                ch488x_filters = new FilterSetTuple[20] { new FilterSetTuple( 0, 1, 2, 3, 4, 5), new FilterSetTuple( 6, 7, 8, 9, 10, 11),
                                                                        new FilterSetTuple( 12, 13, 14, 15, 16, 17), new FilterSetTuple( 18, 19, 20, 21, 22, 23),
                                                                        new FilterSetTuple( 24, 25, 26, 27, 28, 29), new FilterSetTuple( 30, 31, 32, 33, 34, 35),
                                                                        new FilterSetTuple( 36, 37, 38, 39, 40, 41), new FilterSetTuple( 42, 43, 44, 45, 46, 47),
                                                                        new FilterSetTuple( 48, 49, 50, 51, 52, 53), new FilterSetTuple( 54, 55, 56, 57, 58, 59),
                                                                        new FilterSetTuple( 0, 1, 2, 3, 4, 5), new FilterSetTuple( 6, 7, 8, 9, 10, 11),
                                                                        new FilterSetTuple( 12, 13, 14, 15, 16, 17), new FilterSetTuple( 18, 19, 20, 21, 22, 23),
                                                                        new FilterSetTuple( 24, 25, 26, 27, 28, 29), new FilterSetTuple( 30, 31, 32, 33, 34, 35),
                                                                        new FilterSetTuple( 36, 37, 38, 39, 40, 41), new FilterSetTuple( 42, 43, 44, 45, 46, 47),
                                                                        new FilterSetTuple( 48, 49, 50, 51, 52, 53), new FilterSetTuple( 54, 55, 56, 57, 58, 59)};

                NodeChannelTables[6].Filters       = ch488x_filters;
                NodeChannelTables[7].Filters       = ch488x_filters;
                NodeChannelTables[8].Filters       = ch488x_filters;

                // Classes 155, 154, 151, 152 and 153 receive the same object array and tuple array
                // as class 156, so filter lookups resolve identically for all six classes.
                NodeChannelTables[9].FilterObjects  = NodeChannelTables[6].FilterObjects;
                NodeChannelTables[10].FilterObjects = NodeChannelTables[6].FilterObjects;
                NodeChannelTables[11].FilterObjects = NodeChannelTables[6].FilterObjects;
                NodeChannelTables[9].Filters        = ch488x_filters;
                NodeChannelTables[10].Filters       = ch488x_filters;
                NodeChannelTables[11].Filters       = ch488x_filters;

                NodeChannelTables[12].FilterObjects  = NodeChannelTables[6].FilterObjects;
                NodeChannelTables[13].FilterObjects  = NodeChannelTables[6].FilterObjects;
                NodeChannelTables[14].FilterObjects  = NodeChannelTables[6].FilterObjects;
                NodeChannelTables[12].Filters        = ch488x_filters;
                NodeChannelTables[13].Filters       = ch488x_filters;
                NodeChannelTables[14].Filters       = ch488x_filters;

                NodeChannelTables[15].FilterObjects  = NodeChannelTables[6].FilterObjects;
                NodeChannelTables[16].FilterObjects  = NodeChannelTables[6].FilterObjects;
                NodeChannelTables[17].FilterObjects  = NodeChannelTables[6].FilterObjects;
                NodeChannelTables[15].Filters        = ch488x_filters;
                NodeChannelTables[16].Filters       = ch488x_filters;
                NodeChannelTables[17].Filters       = ch488x_filters;

                NodeChannelTables[18].FilterObjects  = NodeChannelTables[6].FilterObjects;
                NodeChannelTables[19].FilterObjects  = NodeChannelTables[6].FilterObjects;
                NodeChannelTables[20].FilterObjects  = NodeChannelTables[6].FilterObjects;
                NodeChannelTables[18].Filters        = ch488x_filters;
                NodeChannelTables[19].Filters        = ch488x_filters;
                NodeChannelTables[20].Filters        = ch488x_filters;

                NodeChannelTables[21].FilterObjects  = NodeChannelTables[6].FilterObjects;
                NodeChannelTables[22].FilterObjects  = NodeChannelTables[6].FilterObjects;
                NodeChannelTables[23].FilterObjects  = NodeChannelTables[6].FilterObjects;
                NodeChannelTables[21].Filters        = ch488x_filters;
                NodeChannelTables[22].Filters        = ch488x_filters;
                NodeChannelTables[23].Filters        = ch488x_filters;

                #endregion

                #region Intialize the Input Setting for 488x ADP and Pant Mode

                // The input settings for classes 151 to 156 are SVs 0, 1 and 9 of one device-wide
                // input object, in that order.
                KeyValuePair<ushort, string>[] properties3 = new KeyValuePair<ushort, string>[3]
                {
                    new KeyValuePair<UInt16, string>(0, "Input Mode"),
                    new KeyValuePair<UInt16, string>(1, "AES Channel Select"),
                    new KeyValuePair<UInt16, string>(9, "AES Loop-Thru Configuration")
     
                };

                // Unlike the class 140 input sources, a single InputSourceDataInternal instance is
                // assigned to all eighteen tables.
                param = new InputSourceDataInternal
                {
                    ObjAddr = ConvertObjAddr("4.8.0"),
                    Pairs = properties3
                };

                NodeChannelTables[6].InputSources = param;
                NodeChannelTables[7].InputSources = param;
                NodeChannelTables[8].InputSources = param;
                NodeChannelTables[9].InputSources = param;
                NodeChannelTables[10].InputSources = param;
                NodeChannelTables[11].InputSources = param;
                NodeChannelTables[12].InputSources = param;
                NodeChannelTables[13].InputSources = param;
                NodeChannelTables[14].InputSources = param;
                NodeChannelTables[15].InputSources = param;
                NodeChannelTables[16].InputSources = param;
                NodeChannelTables[17].InputSources = param;
                NodeChannelTables[18].InputSources = param;
                NodeChannelTables[19].InputSources = param;
                NodeChannelTables[20].InputSources = param;
                NodeChannelTables[21].InputSources = param;
                NodeChannelTables[22].InputSources = param;
                NodeChannelTables[23].InputSources = param;

                #endregion

                #endregion
            }

            /// <summary>
            /// Builds a curve from one dotted object address and six SV IDs. Fewer than six IDs
            /// throw IndexOutOfRangeException, and any IDs after the sixth are ignored.
            /// </summary>
            private static CurveData CreateCurveParameters(string objectId, params ushort[] svIds)
            {
                // The entries are created in the order Enable, Frequency, Q, Slope, Gain, Type,
                // which is also the CurveData constructor's parameter order, so svIds[k] lands in
                // the k-th of those properties. Each entry converts the same address string, so
                // all six carry one object address.
                return new CurveData(new MonitorCalibrateEQSVTriple(BandParams.Enable, objectId, svIds[0]),
                                     new MonitorCalibrateEQSVTriple(BandParams.Frequency, objectId, svIds[1]),
                                     new MonitorCalibrateEQSVTriple(BandParams.Q, objectId, svIds[2]),
                                     new MonitorCalibrateEQSVTriple(BandParams.Slope, objectId, svIds[3]),
                                     new MonitorCalibrateEQSVTriple(BandParams.Gain, objectId, svIds[4]),
                                     new MonitorCalibrateEQSVTriple(BandParams.Type, objectId, svIds[5]));
            }
        }
        #endregion Helper Classes
    }
}
