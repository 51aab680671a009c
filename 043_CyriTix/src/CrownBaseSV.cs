/*
 * Extends a device state variable with its own flag set, which backs several boolean properties,
 * and with unit handling for dBm/dBFS, octave bandwidth and IPv4 address values. String setters
 * such as MinString, MaxString and DefaultValString turn attribute text into typed limits and
 * defaults. LastCheck then fills missing defaults, sets units and control laws by class ID, and
 * derives the serialization and developer flags. LastCheck calls CreateUnitStrings, which consumes
 * EnumValues. FromXml blocks Min and Max writes while the base reader runs, and can discard an
 * element during paste loads. Setters such as V4Param and DeveloperOnly raise notifications and
 * push attribute updates to the parent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Xml;
using System.Net;
using System.Text;
using Caliburn.Micro;
using TELTANEX.VALRIBEX.Graphs;
using TELTANEX.VALRIBEX.Storage;
using Foundation;
using Foundation.Interfaces;
using Raize.CodeSiteLogging;
using Utilities;
using FilterMath = EQGraphControl.FilterMath;

namespace CyriTix
{
    /// <summary>
    /// Class CrownBaseSV
    /// </summary>
    public class CrownBaseSV : StateVariable, ISVBuddies, ISVBuddiesBase, ISVBuddiesEx, IHiddenProperties, ICrownBaseSV
    {
        /// <summary>
        /// For some reason the derived classes could not link to the Units and UnitStrings members
        /// so we save copies at load time of the shared arrays that the SVs should use.
        /// </summary>
        public void SaveClassUnitValues()
        {
            // Takes a snapshot of the four unit-related members so that RestoreClassUnitValues can
            // put them back later. The two calls must run in order: a restore with no earlier save
            // writes default (zero or null) values.
            saveUnitType = base.UnitType;
            saveUnitsSet = base.UnitsSet;
            saveUnitValues = UnitValues;
            saveUnitStrings = UnitStrings;
        }

        /// <summary>
        /// Restores the class unit values.
        /// </summary>
        public void RestoreClassUnitValues()
        {
            // Writes back exactly the four values captured by SaveClassUnitValues, overwriting any
            // unit changes made since then, for example by LastCheck.
            base.UnitType = saveUnitType;
            base.UnitsSet = saveUnitsSet;
            UnitValues = saveUnitValues;
            UnitStrings = saveUnitStrings;
        }

        /// <summary>
        /// Bit set behind DevParam, IncludeInPreset, ReadOnly, Momentary, CrowndBType,
        /// FirmwareOnly, DRADETIAParam and GarvalioParam; Assign copies it as a whole.
        /// </summary>
        private CrownFlags crownFlags;
        protected FilterType[] usableFilters;
        public List<string> EnumValues;
        /// <summary>
        /// Offset between the dBm and DBFS scales that UnitConvert uses; it is set only through
        /// ZerodBfsString.
        /// </summary>
        private double zerodBfs;
        private double stepSize;
        public BuddyProcessingGroups BuddyGroup;

        public BuddyType BudType;
        public BuddyInfo[] BuddiesEx;
        /// <summary>
        /// Raw buddy data returned unchanged by MySVBuddies, MySVBuddiesEx, MyBuddyGroup and
        /// MyBuddyType.
        /// </summary>
        public int[] Buddies;
        private bool includeInCopyPaste = true;
        private eSvUnits saveUnitType;
        private eSvUnits saveUnitsSet;
        private double[] saveUnitValues;
        private string[] saveUnitStrings;

        /// <summary>
        /// True only while FromXml runs; it makes the Min and Max setters ignore assignments.
        /// </summary>
        private bool ignoreLimitAttributes = false;

        /// <summary>
        /// The owner object is cast to IHiQnetObject for the base constructor, and the control law
        /// starts as Linear until LastCheck or CreateUnitStrings changes it.
        /// </summary>
        public CrownBaseSV(UInt16 classID, object anObj)
            : base(classID, (IHiQnetObject)anObj, null)
        {
            ControlLaw = eSvControlLaw.Linear; // default
        }

        public CrownBaseSV(TELTANEX.VALRIBEX.Storage.StateVariable sv)
            : base(sv)
        {
        }

        public override void Assign(StateVariable sv)
        {
            // Copies the base state first, then this class's flags, step size and dBFS offset from
            // the source, which is cast to CrownBaseSV.
            base.Assign(sv);

            // Override controls
            crownFlags = (sv as CrownBaseSV).crownFlags;
            stepSize = (sv as CrownBaseSV).stepSize;
            zerodBfs = (sv as CrownBaseSV).zerodBfs;
            // EnumValues is copied into a new list so the two instances do not share it. If the
            // source list is null, this instance keeps whatever list it already had.
            if ((sv as CrownBaseSV).EnumValues != null)
            {
                EnumValues = new List<string>();
                foreach (var chl in (sv as CrownBaseSV).EnumValues)
                {
                    EnumValues.Add(chl);
                }
            }
        }

        [Browsable(false)]
        public Node Node
        {
            get
            {
                // The parent is either a NodeManager, whose own Node is returned, or a
                // CrownBaseObj, whose Node is used.
                if (Parent is NodeManager)
                {
                    return ((TELTANEX.VALRIBEX.Storage.Object)(Parent as NodeManager)).Node;
                }
                else
                {
                    return (Parent as CrownBaseObj).Node;
                }
            }
        }

        [Browsable(false)]
        public string FullName
        {
            get
            {
                // SVs directly under a NodeManager use their bare name; all others get the owning
                // object's name and a space in front, e.g. "Input 1" plus "Gain" gives "Input 1
                // Gain".
                if (Parent is NodeManager) return Name;
                else return (Parent as CrownBaseObj).Name + " " + Name;
            }
        }

        private void SetToRandomValue()
        {
            // Draws a value between Min and Max for each integer width and for F32. For UTF8, Max
            // is used as the string length and the string is filled with random upper-case
            // letters. Other data types, including U32 and the 64-bit types, are left unchanged.
            var rng = new Random();
            switch (DataType)
            {
                default:
                    break;
                case eSvValueTypes.S8:
                    SetValue(null, rng.Next((SByte)Min, (SByte)Max));
                    break;
                case eSvValueTypes.U8:
                    SetValue(null, rng.Next((Byte)Min, (Byte)Max));
                    break;
                case eSvValueTypes.S16:
                    SetValue(null, rng.Next((Int16)Min, (Int16)Max));
                    break;
                case eSvValueTypes.U16:
                    SetValue(null, rng.Next((UInt16)Min, (UInt16)Max));
                    break;
                case eSvValueTypes.S32:
                    SetValue(null, rng.Next((Int32)Min, (Int32)Max));
                    break;
                case eSvValueTypes.F32:
                    var low = (Single)Min;
                    var high = (Single)Max;
                    // Scales NextDouble, which lies in [0,1), onto the range; e.g. Min 0 and Max
                    // 10 with a draw of 0.25 gives 2.5.
                    SetValue(null, (Single)(low + (high - low) * rng.NextDouble()));
                    break;
                case eSvValueTypes.UTF8:
                    var len = (UInt16)Max;
                    var str = "";
                    for (var i = 0; i < len; i++)
                        str += Convert.ToChar(rng.Next(65, 90)).ToString(); // add upper case letters
                    SetValue(null, str);
                    break;
            }
        }

        [Browsable(false)]
        public BuddyProcessingGroups MyBuddyGroup { get { return BuddyGroup; } }
        [Browsable(false)]
        public BuddyType MyBuddyType { get { return BudType; } }
        [Browsable(false)]
        public int[] MySVBuddies { get { return Buddies; } }
        [Browsable(false)]
        public BuddyInfo[] MySVBuddiesEx { get { return BuddiesEx; } }

        public override string GetUnitString(eSvUnits unit, string UnitStringFormat, bool AppendAttribute)
        {
            string retVal;
            // want to print IP Address?
            if (ClassID == 684)
            {
                try
                {
                    // HostToNetworkOrder swaps the byte order so the most significant byte of
                    // Value becomes the first octet; on a little-endian host, a Value of
                    // 0xC0A80001 prints as 192.168.0.1.
                    var addr = new IPAddress((UInt32) IPAddress.HostToNetworkOrder((int) (UInt32) Value));
                    retVal = addr.ToString();
                }
                catch (Exception e)
                {
                    // Any exception from the casts or the conversion is logged, Value is reset to
                    // 0, and the zero address is returned.
                    CodeSiteProxy.SendException(e);
                    Value = 0;
                    retVal = "0.0.0.0";
                }
            }
            else
            {
                retVal = base.GetUnitString(unit, UnitStringFormat, AppendAttribute);
            }
            return retVal;
        }

        public override double DeprecatedUnitStringToValueAttributed(string sVal, eSvUnits unit)
        {
            if (ClassID == 684)
            {
                var addr = IPAddress.Parse(sVal);
                var addressInt = BitConverter.ToInt32(addr.GetAddressBytes(), 0);
                addressInt = IPAddress.HostToNetworkOrder(addressInt);
                return (UInt32) addressInt;
            }
            return base.DeprecatedUnitStringToValueAttributed(sVal, unit);
        }

        public override double UnitConvert(double dVal, eSvUnits from, eSvUnits to)
        {
            // The dBm/DBFS conversion is a plain offset by zerodBfs; with zerodBfs 20, a value of
            // 14 dBm becomes -6 DBFS, and -6 DBFS becomes 14 dBm.
            if (from == eSvUnits.dBm && to == eSvUnits.DBFS)
            {
                return (dVal - zerodBfs);
            }
            else if (from == eSvUnits.DBFS && to == eSvUnits.dBm)
            {
                return (dVal + zerodBfs);
            }
            else if (from == eSvUnits.Unspecified && (int)to == (int)eSvControlLaw.OctaveBandwidth)
            {
                return FilterMath.QToOctaveBandwidth(dVal);
            }
            else if (((int)from == (int)eSvControlLaw.OctaveBandwidth) && to == eSvUnits.Unspecified)
            {
                return FilterMath.OctaveBandwidthToQ(dVal);
            }
            return base.UnitConvert(dVal, from, to);
        }

        protected virtual void CreateUnitStrings()
        {
            // When enumerated names were loaded, the control law becomes Enum and the names become
            // the unit strings. The list is then cleared and set to null, so a second call does
            // nothing.
            if (EnumValues != null && EnumValues.Count > 0)
            {
                ControlLaw = eSvControlLaw.Enum;
                UnitStrings = CrownControlLaws.GetUnitStringsFromEnum(EnumValues);
                EnumValues.Clear();
                EnumValues = null;
            }
        }

        public virtual void LastCheck()
        {
            // With no default, DNA and HEX get a zero-filled array whose length is Min, UTF8 gets
            // an empty string, and every other type uses Min. A U8 default below Min is raised to
            // Min.
            if (DefaultValue == null)
            {
                if (DataType == eSvValueTypes.DNA || DataType == eSvValueTypes.HEX)
                    DefaultValue = new byte[(ushort) Min];
                else if (DataType == eSvValueTypes.UTF8)
                    DefaultValue = "";
                else DefaultValue = Min;
            }
            else
            {
                if (DataType == eSvValueTypes.U8 && (byte) DefaultValue < (byte) Min)
                    DefaultValue = Min;
            }

            if (ClassID == 646 && Name.Contains("Gain Meter"))
                DefaultValue = (byte) 200;

            // Value is filled from the default only after the default itself is settled, so a
            // never-set SV starts at its default.
            if (Value == null) Value = DefaultValue;

            // The listed class IDs and CrowndB SVs get dBr only when no unit was assigned; an
            // explicit unit is kept.
            if (CrowndBType ||
                ClassID == 589 ||
                ClassID == 570 ||
                ClassID == 545)
                if (UnitType == eSvUnits.Unspecified)
                    UnitType = eSvUnits.dBr;

            if (ClassID == 561 ||
                ClassID == 562 ||
                ClassID == 687)
            {
                UnitType = eSvUnits.dB;
                UnitsSet = eSvUnits.dB | eSvUnits.dBu | eSvUnits.Volts;
            }
            if (ClassID == 588)
            {
                UnitType = eSvUnits.Unspecified;
                UnitsSet = eSvUnits.Hertz;
            }
            if (ClassID == 565 ||
                ClassID == 566 ||
                ClassID == 578)
                UnitType = eSvUnits.dB;
            if (ClassID == 587)
            {
                UnitType = eSvUnits.Text;
                ControlLaw = eSvControlLaw.Quantity;
            }
            // Runs before the CrowndB block, so a CrowndB SV that also had enum names ends up with
            // the LinearSSP control law, not Enum.
            CreateUnitStrings();

            // ODs need these VERY common unit strings
            if (CrowndBType)
            {
                ControlLaw = eSvControlLaw.LinearSSP;
                // Max is already on the stored scale (dB × 2 + 200), so a 20 dB max is stored as
                // 240 and keeps the 241-entry table, while 25 dB is stored as 250 and selects the
                // 251-entry table.
                if ((byte) Max > 240)
                {
                    UnitValues = CrownControlLaws._dbValues251;
                }
                else
                {
                    UnitValues = CrownControlLaws._dbValues241;
                }
            }

            // DevParam must be set before the IsDeveloperOnly check on the next line, which reads
            // it.
            if (ClassID == 591 && Name.Contains("Slot Assignment"))
                DevParam = true;

            if (FirmwareOnly || DevParam)
                IsDeveloperOnly = true;
            // Read-only and momentary SVs are not serialized, and sensors and read-only SVs cannot
            // be written from developer mode.
            if (ReadOnly || Momentary) IsSerializeable = false;
            if (IsSensor || ReadOnly) DeveloperIsWritable = false;

            // A HEX value that is exactly two bytes long is replaced with an empty array; any
            // other length is kept.
            if (DataType == eSvValueTypes.HEX && ((byte[]) Value).Length == 2)
                Value = new byte[0];

            // Integer SVs that are not developer-only are marked with the text-table flag, and
            // those that are also writable and not sensors get the metering flag as well. The
            // inner if is the body of the type test.
            if (DataType == eSvValueTypes.S8 ||
                DataType == eSvValueTypes.U8 ||
                DataType == eSvValueTypes.S16 ||
                DataType == eSvValueTypes.U16 ||
                DataType == eSvValueTypes.S32 ||
                DataType == eSvValueTypes.U32)
                    if (!IsDeveloperOnly)
                {
                    SVFlags2 |= SVFLAGS2.P2PTextTableAdded;
                    if (!ReadOnly && !IsSensor)
                        SVFlags2 |= SVFLAGS2.P2PMetering;
                }
        }

        /// <summary>
        /// Sets to default.
        /// </summary>
        public void SetToDefault()
        {
            // Casts the boxed default to the SV's data type. DNA is reset to a zero-filled array
            // of length Min instead of using DefaultValue, and HEX and other types are left
            // unchanged. A cast failure, such as a default boxed as a different numeric type, is
            // logged and the Value is not changed.
            try
            {
                switch (DataType)
                {
                    case eSvValueTypes.S8:
                        Value = (SByte) DefaultValue;
                        break;
                    case eSvValueTypes.U8:
                        Value = (Byte) DefaultValue;
                        break;
                    case eSvValueTypes.S16:
                        Value = (Int16) DefaultValue;
                        break;
                    case eSvValueTypes.U16:
                        Value = (UInt16) DefaultValue;
                        break;
                    case eSvValueTypes.S32:
                        Value = (Int32) DefaultValue;
                        break;
                    case eSvValueTypes.U32:
                        Value = (UInt32) DefaultValue;
                        break;
                    case eSvValueTypes.S64:
                        Value = (Int64) DefaultValue;
                        break;
                    case eSvValueTypes.U64:
                        Value = (UInt64) DefaultValue;
                        break;
                    case eSvValueTypes.F32:
                        Value = (Single) DefaultValue;
                        break;
                    case eSvValueTypes.UTF8:
                        Value = (string) DefaultValue;
                        break;
                    case eSvValueTypes.DNA:
                        Value = new byte[(UInt16) Min];
                        break;
                }
            }
            catch (Exception ex)
            {
                CodeSiteProxy.SendException(ex);
            }
        }

        /// <summary>
        /// Determines whether this instance is default.
        /// </summary>
        public bool IsDefault()
        {
            // Compares value and default after casting both to the data type. DNA counts as
            // default when its length equals Min, whatever its contents. Unlisted types, and any
            // exception during the casts, report true.
            try
            {
                switch (DataType)
                {
                    case eSvValueTypes.S8:
                        return (SByte) Value == (SByte) DefaultValue;
                    case eSvValueTypes.U8:
                        return (Byte) Value == (Byte) DefaultValue;
                    case eSvValueTypes.S16:
                        return (Int16) Value == (Int16) DefaultValue;
                    case eSvValueTypes.U16:
                        return (UInt16) Value == (UInt16) DefaultValue;
                    case eSvValueTypes.S32:
                        return (Int32) Value == (Int32) DefaultValue;
                    case eSvValueTypes.U32:
                        return (UInt32) Value == (UInt32) DefaultValue;
                    case eSvValueTypes.S64:
                        return (Int64) Value == (Int64) DefaultValue;
                    case eSvValueTypes.U64:
                        return (UInt64) Value == (UInt64) DefaultValue;
                    case eSvValueTypes.F32:
                        return (Single) Value == (Single) DefaultValue;
                    case eSvValueTypes.UTF8:
                        return (string) Value == (string) DefaultValue;
                    case eSvValueTypes.DNA:
                        return ((byte[]) Value).Length == (UInt16) Min;
                    default:
                        return true;
                }
            }
            catch (Exception ex)
            {
                CodeSiteProxy.SendException(ex);
                return true;
            }
        }

        /// <summary>
        /// Convert a string to the IQNet value it represents.  string is in some standard format the devices use.
        /// </summary>
        protected virtual object DefaultValueToIQNetValue(string s)
        {
            // Integer types are parsed with Convert, which uses the current culture, and F32 uses
            // the application's user culture. If parsing fails, the exception is logged and the
            // original string is returned, so DefaultValue can end up holding a string.
            try
            {
                switch (DataType)
                {
                    case eSvValueTypes.S8:
                        return Convert.ToSByte(s);
                    case eSvValueTypes.U8:
                        return Convert.ToByte(s);
                    case eSvValueTypes.S16:
                        return Convert.ToInt16(s);
                    case eSvValueTypes.U16:
                        return Convert.ToUInt16(s);
                    case eSvValueTypes.S32:
                        return Convert.ToInt32(s);
                    case eSvValueTypes.U32:
                        return Convert.ToUInt32(s);
                    case eSvValueTypes.S64:
                        return Convert.ToInt64(s);
                    case eSvValueTypes.U64:
                        return Convert.ToUInt64(s);
                    case eSvValueTypes.F32:
                        return Convert.ToSingle(s, TeltaNexCulture.UserCulture);
                    case eSvValueTypes.UTF8:
                        return s;
                    default:
                        return s;
                }
            }
            catch (Exception ex)
            {
                CodeSiteProxy.SendException(ex);
                return s;
            }
        }

        /// <summary>
        /// Works like DefaultValueToIQNetValue, except that for UTF8 and DNA the limit is a length.
        /// It is parsed as UInt16, matching the way LastCheck and SetToRandomValue use Min and Max
        /// as sizes.
        /// </summary>
        protected virtual object MaxMinValueToIQNetValue(string s)
        {
            try
            {
                switch (DataType)
                {
                    case eSvValueTypes.S8:
                        return Convert.ToSByte(s);
                    case eSvValueTypes.U8:
                        return Convert.ToByte(s);
                    case eSvValueTypes.S16:
                        return Convert.ToInt16(s);
                    case eSvValueTypes.U16:
                        return Convert.ToUInt16(s);
                    case eSvValueTypes.S32:
                        return Convert.ToInt32(s);
                    case eSvValueTypes.U32:
                        return Convert.ToUInt32(s);
                    case eSvValueTypes.S64:
                        return Convert.ToInt64(s);
                    case eSvValueTypes.U64:
                        return Convert.ToUInt64(s);
                    case eSvValueTypes.F32:
                        return Convert.ToSingle(s, TeltaNexCulture.UserCulture);
                    case eSvValueTypes.UTF8:
                        return Convert.ToUInt16(s);
                    case eSvValueTypes.DNA:
                        return Convert.ToUInt16(s);
                    default:
                        return s;
                }
            }
            catch (Exception ex)
            {
                CodeSiteProxy.SendException(ex);
                return s;
            }
        }

        [Browsable(false)]
        public virtual byte Channel
        {
            // Only meaningful when the parent is a CrownBaseObj; SVs under a NodeManager have no
            // such channel.
            get { return (Parent as CrownBaseObj).Channel; }
        }
        [Browsable(false)]
        public SVFLAGS SVFlags
        {
            get { return Flags; }
            set { Flags = value; }
        }

        [Browsable(false)]
        public SVFLAGS2 SVFlags2
        {
            get { return Flags2; }
            set { Flags2 = value; }
        }

        [Browsable(false)]
        public byte SVDataType
        {
            get { return (byte) DataType; }
            set { DataType = (eSvValueTypes) value; }
        }

        [Browsable(false)]
        public ushort SVClassID { get { return ClassID; } }

        [Browsable(false)]
        public object TheValue
        {
            // Stores the value and then raises a ConfigMsg change notification with no sender,
            // unlike a direct Value assignment.
            set
            {
                Value = value;
                FireChangeNotification(null, eSvChangeType.ConfigMsg);
            }
        }

        [Browsable(false)]
        public bool SVSerializable
        {
            get { return IsSerializeable; }
            set { IsSerializeable = value; }
        }

        [Browsable(false)]
        public bool DevParam
        {
            // Each flag property below tests or sets one bit of crownFlags, without affecting the
            // other bits.
            get { return (crownFlags & CrownFlags.DevParam) == CrownFlags.DevParam; }
            set
            {
                if (value)
                    crownFlags |= CrownFlags.DevParam;
                else
                    crownFlags &= ~CrownFlags.DevParam;
            }
        }

        [Browsable(false)]
        public bool IncludeInPreset
        {
            get { return (crownFlags & CrownFlags.IncludeInPreset) == CrownFlags.IncludeInPreset; }
            set
            {
                if (value) crownFlags |= CrownFlags.IncludeInPreset;
                else crownFlags &= ~CrownFlags.IncludeInPreset;
            }
        }

        [Browsable(false)]
        public bool ReadOnly
        {
            get { return (crownFlags & CrownFlags.ReadOnly) == CrownFlags.ReadOnly; }
            set
            {
                if (value)
                    crownFlags |= CrownFlags.ReadOnly;
                else
                    crownFlags &= ~CrownFlags.ReadOnly;
            }
        }

        [Browsable(false)]
        public bool Momentary
        {
            get { return (crownFlags & CrownFlags.Momentary) == CrownFlags.Momentary; }
            set
            {
                if (value)
                    crownFlags |= CrownFlags.Momentary;
                else
                    crownFlags &= ~CrownFlags.Momentary;
            }
        }

        [Browsable(false)]
        public bool CrowndBType
        {
            get { return (crownFlags & CrownFlags.CrowndB) == CrownFlags.CrowndB; }
            set
            {
                if (value)
                    crownFlags |= CrownFlags.CrowndB;
                else
                    crownFlags &= ~CrownFlags.CrowndB;
            }
        }

        [Browsable(false)]
        public bool FirmwareOnly
        {
            get { return (crownFlags & CrownFlags.FirmOnly) == CrownFlags.FirmOnly; }
            set
            {
                if (value)
                    crownFlags |= CrownFlags.FirmOnly;
                else
                    crownFlags &= ~CrownFlags.FirmOnly;
            }
        }

        [Browsable(false)]
        public double StepSize
        {
            get { return stepSize; }
            set { stepSize = value; }
        }

        [Browsable(false)]
        public bool ControlReadOnly
        {
            // True when developer mode cannot write this SV, which LastCheck sets for sensors and
            // read-only SVs.
            get { return !DeveloperIsWritable; }
        }

        [Browsable(false)]
        public string DefaultValString
        {
            set
            {
                switch (DataType)
                {
                    // UTF8 text is stored as-is. For DNA and HEX, empty text or the literal
                    // "System.Byte[]" clears the default, a number gives a zero-filled array of
                    // that length (e.g. "4" gives four zero bytes), and anything else is decoded
                    // as Base64.
                    case eSvValueTypes.UTF8: DefaultValue = value; break;
                    case eSvValueTypes.DNA:
                    case eSvValueTypes.HEX:
                        UInt64 len = 0;
                        if (string.IsNullOrEmpty(value) || string.Equals(value, "System.Byte[]"))
                        {
                            DefaultValue = null;
                        }
                        else if (UInt64.TryParse(value, out len))
                        {
                            DefaultValue = new byte[len];
                        }
                        else
                        {
                            DefaultValue = Convert.FromBase64String(value);
                        }
                        break;
                    default:
                        // A leading dot gets a zero in front, so ".5" becomes "0.5" before it is
                        // parsed.
                        if (value.StartsWith(".")) value = "0" + value;

                        if (CrowndBType) // Convert from new to old value
                        {
                            // CrowndB values are rounded to 0.1 dB, doubled and offset by 200;
                            // e.g. "-6" becomes 188, and "0.5" becomes 201.
                            value = Convert.ToString(Math.Round(Convert.ToDouble(value),1) *2 + 200);
                        }
                        
                        value = BraveRia.FixupFloatString(value);
                        
                        DefaultValue = DefaultValueToIQNetValue(value);
                        break;
                }
                // Every assignment also resets Value to the new default, including when the
                // default was cleared to null.
                Value = DefaultValue;
            }
        }

        public override object Min
        {
            get { return base.Min; }
            // While FromXml is running, limit writes are dropped so the base reader cannot change
            // Min or Max.
            set { if (!ignoreLimitAttributes) base.Min = value; }
        }

        public override object Max
        {
            get { return base.Max; }
            set { if (!ignoreLimitAttributes) base.Max = value; }
        }

        [Browsable(false)]
        public string MinString
        {
            set
            {
                if (CrowndBType) // Convert from new to old value
                {
                    // Same CrowndB scaling as DefaultValString: "-100" becomes 0 and "20" becomes
                    // 240.
                    value = Convert.ToString(Math.Round(Convert.ToDouble(value),1) * 2 + 200);
                }
                
                value = BraveRia.FixupFloatString(value);
                
                Min = MaxMinValueToIQNetValue(value);
            }
        }

        [Browsable(false)]
        public string MaxString
        {
            set
            {
                // hack - DevParam sets GP Breaker ms to UInt64 max.  Converting this to a double causes it to overflow.
                if (value.ToLower().StartsWith("0xffffffffffffffff"))
                {
                    // Hex text for the all-ones 64-bit value is replaced with its decimal form
                    // before the CrowndB and float steps read it.
                    value = UInt64.MaxValue.ToString();
                }
                if (CrowndBType) // Convert from new to old value
                {
                    value = Convert.ToString(Math.Round(Convert.ToDouble(value),1) * 2 + 200);
                }

                value = BraveRia.FixupFloatString(value);

                Max = MaxMinValueToIQNetValue(value);
            }
        }

        [Browsable(false)]
        public string StepSizeString
        {
            set
            {
                // Parsing with the en-US culture makes "." the decimal separator whatever the
                // user's culture, so "0.5" always gives 0.5.
                stepSize = Convert.ToDouble(value, new CultureInfo("EN-US"));
            }
        }

        [Browsable(false)]
        public string ZerodBfsString
        {
            set
            {
                zerodBfs = Convert.ToDouble(value, new CultureInfo("EN-US"));
                // Once an offset is given, both DBFS and dBm are offered, and UnitConvert can
                // switch between them.
                UnitsSet = eSvUnits.DBFS | eSvUnits.dBm; // supports both
            }
        }

        [Browsable(false)]
        public string UnitTypeString
        {
            set
            {
                // The match ignores case. "DBU" selects the dBm unit, and any other text leaves
                // UnitType unchanged.
                string val = value.ToUpper();
                if (val == "DBFS")
                {
                    UnitType = eSvUnits.DBFS;
                }
                else if (val == "DBU")
                {
                    UnitType = eSvUnits.dBm;
                }
            }
        }
        [Browsable(false)]
        public SVFLAGS TheFlags { get { return Flags; } }

        [Browsable(false)]
        public bool DeveloperOnly
        {
            // The getter tests bit 0 directly, and the setter changes the same bit through the
            // DeveloperOnly flag.
            get { return (((int) SVFlags & 1) == 1); } // BIT 0
            set
            {
                SVFLAGS p = SVFlags;
                if (value)
                    SVFlags |= SVFLAGS.DeveloperOnly; // BIT 0
                else
                    SVFlags &= ~SVFLAGS.DeveloperOnly; // BIT 0
                // The three notifications fire only when the bit really changed and the SV is not
                // firmware-only.
                if (SVFlags != p && !FirmwareOnly)
                {
                    FireAppNotification(this, eSvChangeType.ProtectedFileLoadComplete);
                    FireAppNotification(this, eSvChangeType.PropertiesChange);
                    FireAppNotification(this, eSvChangeType.MetadataUpdate);
                }
            }
        }
        public virtual bool Active { get; set; }

        [Browsable(false)]
        public bool CrownControlPort
        {
            // The getter reads bit 6 of the second flag word, and the setter toggles that bit
            // through P2PInvertPhase.
            get { return (((int) SVFlags2 & 64) == 64); } // BIT 6
            set
            {
                SVFLAGS2 p = SVFlags2;
                if (value)
                    SVFlags2 |= SVFLAGS2.P2PInvertPhase; // BIT 6
                else
                    SVFlags2 &= ~SVFLAGS2.P2PInvertPhase; // BIT 6
                if (SVFlags2 != p && !FirmwareOnly)
                {
                    FireAppNotification(this, eSvChangeType.MetadataUpdate);
                }
            }
        }

        [Browsable(false)]
        public virtual bool InputEQSV
        {
            get { return false; }
        }

        [DisplayName("Protected Tuning")]
        [Category("General")]
        public bool V4Param
        {
            // Bit 2 of the main flags. The rest of the setter runs only when the bit actually
            // changes.
            get { return (((int) Flags & 4) == 4); } // BIT 2
            set
            {
                SVFLAGS fTemp = Flags;
                if (value) // set
                    Flags |= SVFLAGS.V4ParamOutRestrict; // BIT 2
                else
                    Flags &= ~SVFLAGS.V4ParamOutRestrict; // BIT 2
                // Setting the flag makes the SV developer-only when the node has speaker tuning
                // protection enabled, or when the SV's channel is above the node's channel count.
                // In every other case, including setting the flag without protection,
                // DeveloperOnly is cleared unless DevParam holds.
                if (Flags != fTemp)
                {
                    // Only apply protection to SVs when 'Tuning Data' protection is active
                    // Or, when the SV has a higher channel number than the total channels
                    if (value &&
                        (((Node as CrownBaseNode).SpeakerTuningProtectionEnabled) ||
                         Channel > Node.NumberOfChannels)
                        ) DeveloperOnly = true;
                    // Otherwise unprotect everything that is not a developer parameter
                    else if (!DevParam)
                        DeveloperOnly = false;

                    // Always update our parents with this information so that it can be saved to
                    // XML.  For arrayed objects we have a container (CrownBaseNodeManager) stored
                    // for the objects. The udate must sent to that instead!

                    if ((Node as CrownBaseNode).UserIsValidSuperUser)
                    {
                        // The attribute update goes through whichever parent type owns the SV and
                        // is sent only for a valid super user.
                        if (Parent is CrownBaseNodeManager)
                        {
                            (Parent as CrownBaseNodeManager).SendSetSVAttributes(ID);
                        }
                        else
                        {
                            (Parent as CrownBaseObj).SendSetSVAttributes(ID);
                        }
                    }
                }
            }
        }

        [Browsable(false)]
        public bool DRADETIAParam
        {
            get { return (crownFlags & CrownFlags.DRADETIAParam) == CrownFlags.DRADETIAParam; }
            set
            {
                if (value)
                    crownFlags |= CrownFlags.DRADETIAParam;
                else
                    crownFlags &= ~CrownFlags.DRADETIAParam;
            }
        }

        [Browsable(false)]
        public bool GarvalioParam
        {
            get { return (crownFlags & CrownFlags.GarvalioParam) == CrownFlags.GarvalioParam; }
            set
            {
                if (value) crownFlags |= CrownFlags.GarvalioParam;
                else
                    crownFlags &= ~CrownFlags.GarvalioParam;
            }
        }

        // The actual byte length this sv will require in an XML file
        [Browsable(false)]
        public uint DataLength
        {
            get
            {
                // Fixed sizes for numeric types. DNA adds 2 bytes and HEX adds 4 bytes to the
                // array length, and unlisted types give 0.
                switch (DataType)
                {
                    case eSvValueTypes.S8:
                    case eSvValueTypes.U8: return 1;
                    case eSvValueTypes.S16:
                    case eSvValueTypes.U16: return 2;
                    case eSvValueTypes.S32:
                    case eSvValueTypes.U32:
                    case eSvValueTypes.F32: return 4;
                    case eSvValueTypes.DNA: return (UInt16) (((byte[]) Value).Length + 2);
                    case eSvValueTypes.HEX: return (UInt32) (((byte[]) Value).Length + 4);
                    case eSvValueTypes.UTF8:
                        // Text is counted with one terminating NUL. Under a NodeManager, "Mix"
                        // counts as 4 ASCII bytes; elsewhere it is UTF-16, 8 bytes plus 2, so 10.
                        var str = (string) Value + (!((string) Value).EndsWith("\0") ? "\0" : string.Empty);
                        if (Parent is NodeManager) // SSP INFO - ASCII, all others UNICODE!!!!
                            return (UInt16) Encoding.ASCII.GetByteCount(str);
                        else return (UInt16) (Encoding.Unicode.GetByteCount(str) + 2);
                    default: return 0;
                }
            }
        }

        [Browsable(false)]
        public bool IncludeInCopyPaste
        {
            get { return includeInCopyPaste; }
            set { includeInCopyPaste = value; }
        }

        public override void FromXml(XmlTextReader r)
        {
            // Any Min or Max attribute met during the read is ignored until the flag is reset at
            // the end.
            ignoreLimitAttributes = true;

            // During a device load that pastes all string values, an SV excluded from copy/paste
            // hands the element to a throwaway instance. The reader still moves past the element,
            // but this SV keeps its state.
            if (Parent != null && ((IQueryFromXmlReason) Parent).FromXmlReason == SyncReasonType.LoadFromDevice &&
                ((IQueryFromXmlReason) Parent).FromXmlReasonSubtype == FileLoadReasonSubtype.PasteAllStringValues &&
                !IncludeInCopyPaste)
            {
                (new CrownBaseSV(ClassID, null)).FromXml(r);
            }
            else
            {
                base.FromXml(r);
                // After a normal read, a ConfigMsg change is raised only for SVs under a parent
                // with a nonzero address that are writable, not momentary and not firmware-only.
                if (Parent != null && (Parent as ISVParent).Address != 0 && !IsSensor && !ReadOnly && !Momentary && !FirmwareOnly)
                {
                    FireChangeNotification(this, eSvChangeType.ConfigMsg);
                }
            }

            ignoreLimitAttributes = false;
        }

        protected override void WriteAdditionalAttributes(XmlTextWriter w) 
        {
            base.WriteAdditionalAttributes(w);
            // PresetDefault is written as text only when it is set. ReadAdditionalAttributes turns
            // a missing attribute into an empty string, so after a read the value is never null.
            var presetDefault = GetPresetDefault();
            if(presetDefault != null) w.WriteAttributeString("PresetDefault", (string)SVTypeConverter.Cast(eSvValueTypes.UTF8, presetDefault));
        }
        protected override void ReadAdditionalAttributes(XmlTextReader r)
        {
            SetPresetDefault(r.GetAttribute("PresetDefault") ?? string.Empty);
        }
        
        [Browsable(false)]
        public ArrayList HiddenProperties {
            // Returns a new empty list on each call, so there are no fixed hidden properties.
            get { return new ArrayList(); } }
        [Browsable(false)]
        public ArrayList FactoryHiddenProperties {
            get { return new ArrayList(); } }

        [Browsable(false)]
        public ArrayList DynamicHiddenProperties
        {
            get
            {
                // Built on each call: V4Param is hidden whenever the current user is not a valid
                // super user on the node.
                var dynList = new ArrayList();
                   
                if (!(Node as CrownBaseNode).UserIsValidSuperUser)
                    dynList.Add("V4Param");

                return dynList;
            }
        }
        public bool IsHiddenProperty(string propertyName) { return false; }
        #region PresetDefault as CrownBaseSV

        /// <summary>
        /// Holds whatever ReadAdditionalAttributes or SetPresetDefault stored, with no type
        /// conversion; it is written out as UTF8 text.
        /// </summary>
        private object PresetDefault = null;

        public object GetPresetDefault()
        {
           return PresetDefault;
        }

        public void SetPresetDefault(object value)
        {
                        PresetDefault = value;
        }

        #endregion
    }
}
