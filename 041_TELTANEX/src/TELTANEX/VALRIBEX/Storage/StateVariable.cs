/*
 * Holds one typed parameter value of an owning object, together with its range, default, unit text
 * tables and access flags. Writes that should be observed go through SetValue. SetValue runs the
 * optional ValueTransformEvent, converts the result with ConvertToDataType, and raises SvChanged
 * only when the stored value differs. The LoadSimFast setters, Assign and SetFlagsWithoutNotifying
 * write fields directly and raise nothing. The unit members form one chain: ValueToUnitValue turns
 * the stored value into a double, UnitValToPos and UnitPosToVal map that double linearly onto 0..1
 * between Min and Max, and the string methods either index UnitStrings from Min or format and
 * parse numbers with a unit suffix. ToXml and FromXml round-trip the value as an SV element, using
 * base64 for Block data.
 */
using System;
using System.Globalization;
using System.Xml;
using Foundation;
using Foundation.Interfaces;
using Utilities;

namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>
    /// A state variable: one typed parameter of an object with its range, default, units and
    /// flags. Setting Value (or SetValue) clamps nothing, stores the value converted to DataType
    /// and tells the SvChanged subscribers when the value changed.
    /// </summary>
    public class StateVariable : ISVData, IDeviceStateVariable
    {
        /// <summary>
        /// Holds the value already converted by ConvertToDataType, so the equality test in SetValue
        /// compares like CLR types; with DataType F32, for example, both 1 and 1.0 are stored as
        /// the float 1.
        /// </summary>
        private object _value;
        /// <summary>
        /// Backs Flags and the IsDeveloperOnly, IsReadOnly and IsModified bit properties; those
        /// three setters write it directly, so unlike the Flags setter they raise no eFlagsChanged.
        /// </summary>
        private SVFLAGS _flags;
        /// <summary>
        /// Counts add and remove calls on SvChanged and is passed to SvAttached and SvDetached, so
        /// listeners see the handler count after each change.
        /// </summary>
        private int _attachCount;
        private SvChangeHandler _svChanged;

        /// <summary>
        /// Starts as a 32-bit float with no units, serialisable, and with every AccessRights bit
        /// set, so IsReadable and AccessControlIsWriteable hold until rights are assigned.
        /// </summary>
        public StateVariable(ushort classID, object parent, IVenueElementKey key)
        {
            ClassID = classID;
            Parent = parent;
            Key = key;
            DataType = eSvValueTypes.F32;
            UnitType = eSvUnits.NONE;
            UnitsSet = eSvUnits.NONE;
            IsSerializeable = true;
            AccessRights = 0xFF;
        }

        /// <summary>
        /// Chains to the main constructor first, so Parent and Key come from sv, then Assign copies
        /// the rest; subscribers and the transform handler are not copied.
        /// </summary>
        public StateVariable(StateVariable sv)
            : this(sv.ClassID, sv.Parent, sv.Key)
        {
            Assign(sv);
        }

        /// <summary>
        /// Custom accessors let the variable track its subscribers; each add or remove raises
        /// SvAttached or SvDetached with the new count, so the first add reports 1.
        /// </summary>
        public event SvChangeHandler SvChanged
        {
            add
            {
                _svChanged += value;
                _attachCount++;
                if (SvAttached != null) SvAttached(this, this, _attachCount);
            }
            remove
            {
                _svChanged -= value;
                _attachCount--;
                if (SvDetached != null) SvDetached(this, this, _attachCount);
            }
        }

        public event SvAttachHandler SvAttached;
        public event SvAttachHandler SvDetached;
        public event SvValueTransformHandler ValueTransformEvent;

        public ushort ClassID { get; set; }
        public ushort ID { get; set; }
        public string Name { get; set; }
        public object Parent { get; protected set; }
        public IVenueElementKey Key { get; protected set; }
        public eSvValueTypes DataType { get; set; }
        public eSvControlLaw ControlLaw { get; set; }
        public virtual object Min { get; set; }
        public virtual object Max { get; set; }
        public object DefaultValue { get; set; }
        public byte AccessRights { get; set; }
        public SVFLAGS2 Flags2 { get; set; }
        public bool IsSensor { get; set; }
        public bool IsProtectedTuning { get; set; }
        public bool IsEventType { get; set; }
        public bool DeveloperIsWritable { get; set; }
        public bool DeveloperIsReadable { get; set; }
        public bool IsSerializeable { get; set; }
        public eSvUnits UnitType { get; set; }
        public eSvUnits UnitsSet { get; set; }
        public double[] UnitValues { get; set; }
        public string[] UnitStrings { get; set; }
        /// <summary>The values a control's scale is labelled at.</summary>
        public double[] UnitLabels { get; set; }
        public string UnitStringFormat { get; set; }

        /// <summary>Flags of a state variable beyond Foundation.SVFLAGS, tested against Flags.</summary>
        [Flags]
        public enum eSvFlags
        {
            SensorRateOnly = 0x2000, // placeholder: the device's sensor-rate bit is not in the tree; collides with no SVFLAGS bit
        }

        /// <summary>
        /// An equal value returns early, so eFlagsChanged fires only on a real change;
        /// SetFlagsWithoutNotifying writes the flags silently.
        /// </summary>
        public virtual SVFLAGS Flags
        {
            get { return _flags; }
            set
            {
                if (_flags == value) return;
                _flags = value;
                FireChangeNotification(this, eSvChangeType.eFlagsChanged);
            }
        }

        public void SetFlagsWithoutNotifying(SVFLAGS flags)
        {
            _flags = flags;
        }

        public bool IsDeveloperOnly
        {
            get { return (_flags & SVFLAGS.DeveloperOnly) != 0; }
            set { _flags = value ? _flags | SVFLAGS.DeveloperOnly : _flags & ~SVFLAGS.DeveloperOnly; }
        }

        public bool IsReadOnly
        {
            get { return (_flags & SVFLAGS.ReadOnly) != 0; }
            set { _flags = value ? _flags | SVFLAGS.ReadOnly : _flags & ~SVFLAGS.ReadOnly; }
        }

        public bool IsModified
        {
            get { return (_flags & SVFLAGS.ModifiedFlag) != 0; }
            set { _flags = value ? _flags | SVFLAGS.ModifiedFlag : _flags & ~SVFLAGS.ModifiedFlag; }
        }

        /// <summary>
        /// Bit 0x1 of AccessRights grants read and bit 0x2 grants write; IsWriteable also requires
        /// the variable to be neither a sensor nor read-only, so with AccessRights 0x03 and
        /// IsSensor true it is false while AccessControlIsWriteable is true.
        /// </summary>
        public bool IsReadable { get { return (AccessRights & 0x1) != 0; } }
        public bool IsWriteable { get { return !IsSensor && !IsReadOnly && (AccessRights & 0x2) != 0; } }
        /// <summary>The write bit of the access rights alone, whatever the SV's own flags.</summary>
        public bool AccessControlIsWriteable { get { return (AccessRights & 0x2) != 0; } }

        /// <summary>The owning object (an Object, a VirtualDevice or a NodeManager).</summary>
        public Object Object { get { return Parent as Object; } }

        public Node Node { get { return Object != null ? Object.Node : null; } }

        /// <summary>Address of the owning object.</summary>
        public IQNetAddress Address { get { return Object != null ? Object.IQAddress : new IQNetAddress(); } }

        /// <summary>
        /// Setting Value is SetValue with no sender, so change notifications report the variable
        /// itself as sender.
        /// </summary>
        public object Value
        {
            get { return _value; }
            set { SetValue(null, value); }
        }

        /// <summary>Stores the value converted to DataType; subscribers hear of a change.</summary>
        public void SetValue(object sender, object value)
        {
            // The transform runs before conversion, so a handler may return any type
            // ConvertToDataType accepts; the equality test then sees the transformed, converted
            // value.
            if (ValueTransformEvent != null) value = ValueTransformEvent(value, this);
            object v = ConvertToDataType(value);
            // Writing the same converted value leaves IsModified as it was and fires nothing.
            if (Equals(_value, v)) return;
            _value = v;
            // IsModified sets its bit through _flags directly, so no eFlagsChanged accompanies the
            // ValueChanged notification.
            IsModified = true;
            FireChangeNotification(sender, eSvChangeType.ValueChanged);
        }

        public void FireChangeNotification(object sender, eSvChangeType type)
        {
            // A null sender is replaced by the variable itself, so handlers always receive a
            // non-null sender.
            if (_svChanged != null) _svChanged(sender ?? this, this, type);
        }

        public void FireAppNotification(object sender, eSvChangeType type)
        {
            FireChangeNotification(sender, type);
        }

        /// <summary>
        /// Both fast loaders store the converted value straight into _value, skipping the
        /// transform, the equality test, IsModified and all notifications.
        /// </summary>
        public void LoadSimFastSetValueByte(byte value)
        {
            _value = ConvertToDataType(value);
        }

        public void LoadSimFastSetValueFloat(float value)
        {
            _value = ConvertToDataType(value);
        }

        /// <summary>
        /// The default is converted when stored, so SetToDefault passes an already typed value
        /// through SetValue and fires only if it differs from the current value.
        /// </summary>
        public void SetDefaultValue(object sender, object value)
        {
            DefaultValue = ConvertToDataType(value);
        }

        public object GetPresetDefault()
        {
            return DefaultValue;
        }

        public void SetToDefault()
        {
            SetValue(null, DefaultValue);
        }

        public object ParameterValue { get { return _value; } }

        public string StringValue { get { return Convert.ToString(_value, CultureInfo.InvariantCulture); } }

        /// <summary>The value as a plain number in its unit (double), or 0 for non-numbers.</summary>
        public double UnitValue
        {
            // Non-numeric values read as 0; a write converts the double back into DataType through
            // UnitValueToValue and then goes through SetValue.
            get { return ValueToUnitValue(_value); }
            set { SetValue(null, UnitValueToValue(value)); }
        }

        /// <summary>Position 0..1 of the value between Min and Max.</summary>
        public double UnitPosition
        {
            // Linear mapping: with Min 0 and Max 10, a UnitValue of 2.5 reads as position 0.25,
            // and setting 0.25 writes 2.5 through UnitValue.
            get { return UnitValToPos(UnitValue); }
            set
            {
                UnitValue = UnitPosToVal(value);
            }
        }

        public double UnitValToPos(double unitValue)
        {
            double min = ValueToUnitValue(Min), max = ValueToUnitValue(Max);
            // When Max equals Min the position is 0 instead of a division by zero; a value outside
            // the range yields a position outside 0..1, since nothing is clamped.
            return max == min ? 0 : (unitValue - min) / (max - min);
        }

        /// <summary>The unit value at a position 0..1 between Min and Max (inverse of UnitValToPos).</summary>
        public double UnitPosToVal(double position)
        {
            double min = ValueToUnitValue(Min), max = ValueToUnitValue(Max);
            // Positions are not limited, so with Min 0 and Max 10 a position of 1.5 gives 15.
            return min + (max - min) * position;
        }

        /// <summary>The position 0..1 of a typed unit string.</summary>
        public double UnitStringToPosition(string text, eSvUnits unit)
        {
            return UnitValToPos(UnitStringToUnitValueAttributed(text, unit));
        }

        public virtual double ValueToUnitValue(object val)
        {
            // Strings and byte arrays give 0 rather than being parsed, and a null Min or Max also
            // reads as 0.
            if (val == null || val is string || val is byte[]) return 0;
            return Convert.ToDouble(val, CultureInfo.InvariantCulture);
        }

        public virtual object UnitValueToValue(double val)
        {
            return ConvertToDataType(val);
        }

        public virtual int ValueToIndex(object val)
        {
            return ValueToIndex(ValueToUnitValue(val));
        }

        /// <summary>The discrete index of a unit value, counted from Min.</summary>
        protected virtual int ValueToIndex(double unitValue)
        {
            // Both parts are truncated toward zero before subtracting; with Min 2 and a unit value
            // of 4.7, (int)4.7 is 4, giving index 2.
            return (int)unitValue - (int)ValueToUnitValue(Min);
        }

        public virtual double UnitConvert(double dVal, eSvUnits from, eSvUnits to)
        {
            // The base implementation returns dVal unchanged for every pair of units.
            return dVal;
        }

        public string GetUnitString()
        {
            return GetUnitString(UnitType, UnitStringFormat, true);
        }

        /// <summary>The value in a unit, in the SV's own format with its attribute appended.</summary>
        public string GetUnitString(eSvUnits unit)
        {
            return GetUnitString(unit, UnitStringFormat, true);
        }

        public virtual string GetUnitString(eSvUnits unit, string unitStringFormat, bool appendAttribute)
        {
            return UnitValueToUnitStringAttributed(UnitValue, unit, unitStringFormat, appendAttribute);
        }

        public virtual string UnitValueToUnitStringAttributed(double dVal, eSvUnits unit, string format, bool appendAttribute)
        {
            // A value that has a matching unit string is shown as that string. With UnitValues
            // set, the index comes from the overridable ValueToIndex after a round trip through
            // DataType. For example, Min 1, UnitStrings {"Off","On"} and dVal 2 give index 1 and
            // "On".
            if (UnitStrings != null && UnitStrings.Length > 0)
            {
                // Without unit values the strings are counted from Min.
                int i = UnitValues != null ? ValueToIndex(UnitValueToValue(dVal)) : (int)dVal - (int)ValueToUnitValue(Min);
                if (i >= 0 && i < UnitStrings.Length) return UnitStrings[i];
            }
            // Indexes out of range fall through to numeric text with at most two decimals by
            // default; 3.14159 in DECIBEL gives "3.14 dB", while units without an attribute get no
            // suffix.
            string s = dVal.ToString(string.IsNullOrEmpty(format) ? "0.##" : format, CultureInfo.InvariantCulture);
            return appendAttribute && UnitAttribute(unit).Length > 0 ? s + " " + UnitAttribute(unit) : s;
        }

        public virtual double UnitStringToUnitValueAttributed(string sVal, eSvUnits unit)
        {
            // Text that matches a unit string maps back to Min plus its index, the inverse of the
            // lookup in UnitValueToUnitStringAttributed.
            if (UnitStrings != null)
            {
                int i = Array.IndexOf(UnitStrings, sVal);
                if (i >= 0) return ValueToUnitValue(Min) + i;
            }
            string a = UnitAttribute(unit);
            // The unit suffix is stripped before parsing, so "3.5 dB" and "3.5" both give 3.5 for
            // DECIBEL; double.Parse uses the invariant culture and throws on text that is not a
            // number.
            if (a.Length > 0 && sVal.EndsWith(a)) sVal = sVal.Substring(0, sVal.Length - a.Length);
            return double.Parse(sVal.Trim(), CultureInfo.InvariantCulture);
        }

        public virtual double DeprecatedUnitStringToValueAttributed(string sVal, eSvUnits unit)
        {
            return UnitStringToUnitValueAttributed(sVal, unit);
        }

        /// <summary>The value a text of the variable's own unit stands for.</summary>
        public double DeprecatedUnitStringToValue(string sVal)
        {
            return DeprecatedUnitStringToValueAttributed(sVal, UnitType);
        }

        /// <summary>
        /// The choices of a list-valued state variable: each value (from Min up) with the text
        /// shown for it. Empty when the variable has no unit strings.
        /// </summary>
        public virtual StringData[] GetList()
        {
            // Each entry pairs a numeric value, counted from Min, with its text; Min 0 and strings
            // {"Low","High"} give ("0","Low") and ("1","High").
            if (UnitStrings == null) return new StringData[0];
            int min = (int)ValueToUnitValue(Min);
            StringData[] list = new StringData[UnitStrings.Length];
            for (int i = 0; i < list.Length; i++)
            {
                list[i] = new StringData((min + i).ToString(CultureInfo.InvariantCulture), UnitStrings[i]);
            }
            return list;
        }

        public void SetUnitString(eSvUnits unit, string sVal)
        {
            SetUnitString(sVal, unit);
        }

        public void SetUnitString(string sVal, eSvUnits unit)
        {
            // Parses through UnitStringToUnitValueAttributed and writes through UnitValue, so the
            // usual conversion, change test and notification apply.
            UnitValue = UnitStringToUnitValueAttributed(sVal, unit);
        }

        public string UnitPosToString(double position, eSvUnits unit, string unitStringFormat, bool displayUnits)
        {
            double min = ValueToUnitValue(Min), max = ValueToUnitValue(Max);
            // Uses the same linear map as UnitPosToVal, then formats the result; displayUnits
            // decides whether the unit suffix is appended.
            return UnitValueToUnitStringAttributed(min + (max - min) * position, unit, unitStringFormat, displayUnits);
        }

        private static string UnitAttribute(eSvUnits unit)
        {
            // Only these units carry a suffix; any other unit gives an empty attribute, and
            // numbers are shown without one.
            switch (unit)
            {
                case eSvUnits.DECIBEL: return "dB";
                case eSvUnits.HERTZ: return "Hz";
                case eSvUnits.kHz: return "kHz";
                case eSvUnits.MILLISECOND: return "ms";
                case eSvUnits.SECONDS: return "s";
                case eSvUnits.Percent: return "%";
                case eSvUnits.METERS: return "m";
                case eSvUnits.FEET: return "ft";
                case eSvUnits.Volts: return "V";
                default: return "";
            }
        }

        /// <summary>Converts a value to the CLR type of DataType.</summary>
        protected object ConvertToDataType(object value)
        {
            // A null value stays null. The Convert methods throw on text that does not parse and
            // on values outside the target range, such as 300 for U8.
            if (value == null) return null;
            IFormatProvider c = CultureInfo.InvariantCulture;
            switch (DataType)
            {
                case eSvValueTypes.S8: return Convert.ToSByte(value, c);
                case eSvValueTypes.U8: return Convert.ToByte(value, c);
                case eSvValueTypes.S16: return Convert.ToInt16(value, c);
                case eSvValueTypes.U16: return Convert.ToUInt16(value, c);
                case eSvValueTypes.S32: return Convert.ToInt32(value, c);
                case eSvValueTypes.U32: return Convert.ToUInt32(value, c);
                case eSvValueTypes.F32: return Convert.ToSingle(value, c);
                case eSvValueTypes.Float64: return Convert.ToDouble(value, c);
                case eSvValueTypes.S64: return Convert.ToInt64(value, c);
                case eSvValueTypes.U64: return Convert.ToUInt64(value, c);
                case eSvValueTypes.UTF8: return Convert.ToString(value, c);
                // Any other DataType, Block included, keeps the value as given, so byte arrays
                // pass through unchanged.
                default: return value;
            }
        }

        /// <summary>
        /// Copies settings and the value straight into fields, so no transform, change test or
        /// notification runs. Arrays such as UnitStrings and UnitValues are shared by reference.
        /// Parent, Key and the event handlers keep their own values.
        /// </summary>
        public virtual void Assign(StateVariable sv)
        {
            ClassID = sv.ClassID;
            ID = sv.ID;
            Name = sv.Name;
            DataType = sv.DataType;
            ControlLaw = sv.ControlLaw;
            Min = sv.Min;
            Max = sv.Max;
            DefaultValue = sv.DefaultValue;
            _flags = sv._flags;
            Flags2 = sv.Flags2;
            AccessRights = sv.AccessRights;
            IsSensor = sv.IsSensor;
            IsSerializeable = sv.IsSerializeable;
            DeveloperIsReadable = sv.DeveloperIsReadable;
            DeveloperIsWritable = sv.DeveloperIsWritable;
            UnitType = sv.UnitType;
            UnitsSet = sv.UnitsSet;
            UnitValues = sv.UnitValues;
            UnitStrings = sv.UnitStrings;
            UnitStringFormat = sv.UnitStringFormat;
            _value = sv._value;
        }

        /// <summary>Writes &lt;SV ID=".." Value=".."/&gt;.</summary>
        public virtual void ToXml(XmlTextWriter w)
        {
            // WriteAdditionalAttributes runs between ID and Value, so an override can add
            // attributes that FromXml reads back through ReadAdditionalAttributes.
            w.WriteStartElement("SV");
            w.WriteAttributeString("ID", ID.ToString(CultureInfo.InvariantCulture));
            WriteAdditionalAttributes(w);
            // Block data held as a byte array is written as base64; every other value uses the
            // invariant-culture text of StringValue, which FromXml converts back.
            w.WriteAttributeString("Value", DataType == eSvValueTypes.Block && _value is byte[]
                ? Convert.ToBase64String((byte[])_value) : StringValue);
            w.WriteEndElement();
        }

        /// <summary>The value of one of this SV's attributes to send to the device; null for an attribute it does not give.</summary>
        public virtual ATTRIB_DATA? GetAttributeData(ushort attributeId)
        {
            return null;
        }

        protected virtual void WriteAdditionalAttributes(XmlTextWriter w)
        {
        }

        protected virtual void ReadAdditionalAttributes(XmlTextReader r)
        {
        }

        /// <summary>Reads the value of an SV element written by ToXml.</summary>
        public virtual void FromXml(XmlTextReader r)
        {
            ReadAdditionalAttributes(r);
            string v = r.GetAttribute("Value");
            // A missing Value attribute leaves the current value unchanged.
            if (v == null) return;
            // Loading goes through SetValue, so SvChanged fires and IsModified is set whenever the
            // loaded value differs.
            if (DataType == eSvValueTypes.Block) SetValue(null, ReadBase64Large(v));
            else SetValue(null, ConvertToDataType(v));
        }

        public static byte[] ReadBase64Large(string text)
        {
            return Convert.FromBase64String(text);
        }

        /// <summary>Reads the base64 content of the element the reader is on, in chunks (the block may be large).</summary>
        public static byte[] ReadBase64Large(XmlTextReader r)
        {
            // Reads 4096-byte chunks until ReadElementContentAsBase64 returns 0 at the end of the
            // content, collecting them in a stream so the whole block is never held as one string.
            using (System.IO.MemoryStream data = new System.IO.MemoryStream())
            {
                byte[] chunk = new byte[4096];
                int n;
                while ((n = r.ReadElementContentAsBase64(chunk, 0, chunk.Length)) > 0)
                    data.Write(chunk, 0, n);
                return data.ToArray();
            }
        }

        public void DoLastDitchEffort_LegacyLoad_SetKey()
        {
            // Fills only a missing key, taking it from the owning Object; an existing key, or a
            // parent that is not an Object, leaves Key unchanged.
            if (Key == null && Object != null) Key = Object.Key;
        }

        public virtual void Dispose()
        {
            // Drops all handlers, so the variable holds no references to subscribers; _attachCount
            // keeps its value and no SvDetached is raised.
            _svChanged = null;
            SvAttached = null;
            SvDetached = null;
            ValueTransformEvent = null;
        }

        public override string ToString()
        {
            // Shows the name and the invariant-culture value, for example "Gain = 3.5".
            return Name + " = " + StringValue;
        }
    }
}
