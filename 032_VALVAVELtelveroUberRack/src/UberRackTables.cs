/*
 * Defines the rack's state-variable types, each a subclass of UberRackSV. Each constructor sets
 * the control law, the unit type and either a table of allowed unit values or a table of display
 * strings, and each copy constructor copies settings from an existing instance. A few types
 * convert between raw values and display units, and the contrast type adds a percent sign in both
 * directions. The output-gain, clip and front-panel-lock types subscribe to their own SvChanged
 * event and push effects outward: to limiter objects, to the node's device-state flags, or to the
 * node's front-panel update.
 */
using System;
using TELTANEX.VALRIBEX.Storage;
using VALVAVEL.telvero;
using Utilities;
using System.ComponentModel;
using Foundation;
using TELTANEX.VALRIBEX.CommProtocol;

namespace VALVAVEL.telvero.UberRack
{
	/// <summary>
	/// Input gain selector whose allowed values are 14 to 28 dBU in 2 dB steps, eight entries in
	/// all.
	/// </summary>
	public class AnalogInSV : UberRackSV
	{
		public AnalogInSV(TELTANEX.VALRIBEX.Storage.Object parent, UberRackTables.eSvTypes classID, UInt16 svID, Foundation.eSvValueTypes type, String name
						  , object min, object max, object defaultVal, Byte flags)
			: base(parent, classID, svID, type, name, min, max, defaultVal, flags)
		{
			this.ControlLaw = Foundation.eSvControlLaw.WritableWithNotification;

			this.UnitType = Foundation.eSvUnits.dBU;

			this.UnitValues = new double[] {
				14, 16, 18, 20, 22, 24, 26, 28
			};
		}

		/// <summary>
		/// Assigns the source's UnitValues array reference, so both instances share one array and
		/// do not hold separate copies.
		/// </summary>
		public AnalogInSV(AnalogInSV sv)
			: base(sv)
		{
			this.ControlLaw = sv.ControlLaw;

			this.UnitType = sv.UnitType;

			this.UnitValues = sv.UnitValues;
		}

		/// <summary>
		/// Scans UnitValues linearly with exact double equality, so 18 matches but 18.0001 does
		/// not; for example, ContainsGain(15) returns false.
		/// </summary>
		public Boolean ContainsGain(Double gain)
		{
			foreach (Double uv in this.UnitValues)
			{
				if (uv == gain)
				{
					return true;
				}
			}

			return false;
		}
	}

	/// <summary>
	/// Output gain selector whose table runs from high to low (24, 22, 20, 12, 8, 4 dBU), which is
	/// why the unit-value order is set to Descending.
	/// </summary>
	public class AnalogOutSV : UberRackSV
	{
		public AnalogOutSV(TELTANEX.VALRIBEX.Storage.Object parent, UberRackTables.eSvTypes classID, UInt16 svID, Foundation.eSvValueTypes type, String name, object min, object max, object defaultVal, Byte flags)
			: base(parent, classID, svID, type, name, min, max, defaultVal, flags)
		{
			this.ControlLaw = Foundation.eSvControlLaw.WritableWithNotification;

			this.UnitType = Foundation.eSvUnits.dBU;

			this._UnitValueOrder = UberRackSV.Order.Descending;

			this.UnitValues = new double[] {
				24, 22, 20, 12, 8, 4
			};

			// The handler runs on every SvChanged raise; it acts only on value changes and
			// re-notifies limiter threshold variables.
			this.SvChanged += new SvChangeHandler(AnalogOutChanged);
		}

		public AnalogOutSV(AnalogOutSV sv)
			: base(sv)
		{
			this.ControlLaw = sv.ControlLaw;

			this.UnitType = sv.UnitType;

			this.UnitValues = sv.UnitValues;

			// The order is set directly here rather than copied, so a copy is always Descending
			// whatever the source holds.
			this._UnitValueOrder = UberRackSV.Order.Descending;

			this.SvChanged += new SvChangeHandler(AnalogOutChanged);
		}

		/// <summary>
		/// Removing a freshly created delegate still detaches the handler, because delegate
		/// equality compares target and method.
		/// </summary>
		public override void Dispose()
		{
			this.SvChanged -= new SvChangeHandler(AnalogOutChanged);

			base.Dispose();
		}

		/// <summary>
		/// On a value change, this looks up the virtual device stored under the OutputMeter index
		/// on the parent object's node. For every LimiterUberRackObject in it, it fires an app
		/// notification for that limiter's output-threshold variable. This lets listeners on the
		/// threshold re-read it whenever output gain moves.
		/// </summary>
		private void AnalogOutChanged(object Sender, StateVariable sv, eSvChangeType type)
		{
			if (type != Foundation.eSvChangeType.Value)
			{
				return;
			}

			// Parent must be an UberRackObject; the cast in the next line throws otherwise.
			object parent = this.Parent;

			TELTANEX.VALRIBEX.Storage.VirtualDevice vd = ((UberRackObject)parent).Node.VirtualDevices[(Byte)eLimiterType.OutputMeter];

			foreach (var obj in vd.Objects.Collection)
			{
				if (obj is LimiterUberRackObject)
				{
					LimiterUberRackObject limiter = obj as LimiterUberRackObject;

					if (limiter != null)
					{
						limiter.StateVariables[(UInt16)UberRackTables.enStateVariable._OutputThreshold].FireAppNotification(this, Foundation.eSvChangeType.Value);
					}
				}
			}
		}

		public Boolean ContainsGain(Double gain)
		{
			foreach (Double uv in this.UnitValues)
			{
				if (uv == gain)
				{
					return true;
				}
			}

			return false;
		}
	}
	/// <summary>
	/// Analog range selector offering 10, 20, 30, 40 or 50 dB.
	/// </summary>
	public class AnalogRTASV : UberRackSV
	{
		public AnalogRTASV(TELTANEX.VALRIBEX.Storage.Object parent, UberRackTables.eSvTypes classID, UInt16 svID, Foundation.eSvValueTypes type, String name
						  , object min, object max, object defaultVal, Byte flags)
			: base(parent, classID, svID, type, name, min, max, defaultVal, flags)
		{
			this.ControlLaw = Foundation.eSvControlLaw.WritableWithNotification;

			this.UnitType = Foundation.eSvUnits.dB;

			this.UnitValues = new double[] {10, 20, 30, 40, 50 };
		}

		public AnalogRTASV(AnalogRTASV sv)
			: base(sv)
		{
			this.ControlLaw = sv.ControlLaw;

			this.UnitType = sv.UnitType;

			this.UnitValues = sv.UnitValues;
		}
	}

	/// <summary>
	/// Two-state indicator whose value 0 displays as "Off" and 1 as "On", taken from the shared
	/// static string table.
	/// </summary>
	public class OnOffSV : UberRackSV, Foundation.Interfaces.IHProActiveSV
	{
		public OnOffSV(TELTANEX.VALRIBEX.Storage.Object parent, UberRackTables.eSvTypes classID, UInt16 svID, Foundation.eSvValueTypes type, String name, object min, object max, object defaultVal, Byte flags)
			: base(parent, classID, svID, type, name, min, max, defaultVal, flags)
		{
			this.ControlLaw = Foundation.eSvControlLaw.NonWritableWithNotification;

			this.UnitStrings = OnOffSV._StringValues;
		}

		public OnOffSV(OnOffSV sv)
			: base(sv)
		{
			this.ControlLaw = sv.ControlLaw;

			this.UnitStrings = sv.UnitStrings;
		}

		[Browsable(false)]
		public Boolean Active
		{
			get
			{
				// The cast unboxes Value, so Value must hold a boxed Byte; any value other than 1
				// reads as inactive.
				return (Byte)Value == 1;
			}
			set
			{
				// Stores 1 or 0 and then raises the change notification itself, so listeners hear
				// about every assignment, even one that repeats the current state.
				this.Value = value ? (Byte)1 : (Byte)0;

				this.FireChangeNotification(this, Foundation.eSvChangeType.Value);
			}
		}

		private static String[] _StringValues = new String[] { "Off", "On" };
	}

	[Serializable]
	public class ContrastSV : UberRackSV
	{
		public ContrastSV(TELTANEX.VALRIBEX.Storage.Object parent, UberRackTables.eSvTypes classID, UInt16 svID, Foundation.eSvValueTypes type, String name
						  , object min, object max, object defaultVal, Byte flags)
			: base(parent, classID, svID, type, name, min, max, defaultVal, flags)
		{
			this.ControlLaw = Foundation.eSvControlLaw.WritableWithNotification;

			this.UnitType = default(Foundation.eSvUnits);

			// Builds 64 entries as floor(x * 1.6), spreading 0 to 100 percent: x=0 gives 0, x=1
			// gives 1, x=2 gives 3, and x=63 gives floor(100.8)=100.
			Double[] unitValues = new Double[64];
			for (int x = 0; x < unitValues.Length; x++)
			{
				unitValues[x] = Math.Floor((Double)x * 1.6);
			}
			this.UnitValues = unitValues;
		}

		public ContrastSV(ContrastSV sv)
			: base(sv)
		{
			this.ControlLaw = sv.ControlLaw;

			this.UnitType = sv.UnitType;

			this.UnitValues = sv.UnitValues;
		}

		/// <summary>
		/// Appends "%" to whatever the base formatter returns, so 50 is shown as "50%".
		/// </summary>
		public override string UnitValueToUnitStringAttributed(double dVal, eSvUnits unit, String Format, Boolean AppendAttribute)
		{
			return base.UnitValueToUnitStringAttributed(dVal, unit, Format, AppendAttribute) + "%";
		}

		/// <summary>
		/// Strips one trailing "%" before parsing, so "50%" and "50" both parse the same; a "%"
		/// anywhere else is left for the base parser.
		/// </summary>
		public override double UnitStringToUnitValueAttributed(string sVal, eSvUnits unit)
		{
			if (sVal.EndsWith("%"))
			{
				sVal = sVal.Substring(0, sVal.LastIndexOf(@"%"));
			}

			return base.UnitStringToUnitValueAttributed(sVal, unit);
		}
	}
	/// <summary>
	/// Selector for the analyzer source, with eleven choices from "MIC" through "Inputs 1+2+3+4".
	/// </summary>
	public class RTAInputSV : UberRackSV
	{
		public RTAInputSV(TELTANEX.VALRIBEX.Storage.Object parent, UberRackTables.eSvTypes classID, UInt16 svID, Foundation.eSvValueTypes type, String name, object min, object max, object defaultVal, Byte flags)
			: base(parent, classID, svID, type, name, min, max, defaultVal, flags)
		{
			this.ControlLaw = Foundation.eSvControlLaw.NonWritableWithNotification;

			this.UnitStrings = RTAInputSV._StringValues;
		}

		public RTAInputSV(RTAInputSV sv)
			: base(sv)
		{
			this.ControlLaw = sv.ControlLaw;

			this.UnitStrings = sv.UnitStrings;
		}

		/// <summary>
		/// Indexes the description table by the current value, so Value must be a Byte from 0 to
		/// 10; for example, a value of 5 returns "Inputs 1+2".
		/// </summary>
		public String GetDescription()
		{
			return RTAInputSV._Descriptions[(Byte)this.Value];
		}

		private static String[] _StringValues = new String[] { "MIC", "Input 1", "Input 2", "Input 3", "Input 4", "Inputs 1+2", "Inputs 2+3", "Inputs 3+4", "Inputs 1+2+3", "Inputs 2+3+4", "Inputs 1+2+3+4" };

		public static String[] _Descriptions = new String[] { "MIC", "Input 1", "Input 2", "Input 3", "Input 4", "Inputs 1+2", "Inputs 2+3", "Inputs 3+4", "Inputs 1+2+3", "Inputs 2+3+4", "Inputs 1+2+3+4" };
	}


	[Serializable]
	public class RTAGainSV : UberRackSV
	{
		public RTAGainSV(TELTANEX.VALRIBEX.Storage.Object parent, UberRackTables.eSvTypes classID, UInt16 svID, Foundation.eSvValueTypes type, String name
						  , object min, object max, object defaultVal, Byte flags)
			: base(parent, classID, svID, type, name, min, max, defaultVal, flags)
		{
			this.ControlLaw = Foundation.eSvControlLaw.WritableWithNotification;

			this.UnitType = Foundation.eSvUnits.dB;

			// Builds 61 entries as x - 20, covering -20 to +40 dB in 1 dB steps; x=20 gives 0 dB.
			Double[] unitValues = new Double[61];
			for (int x = 0; x < unitValues.Length; x++)
			{
				unitValues[x] = x - 20;
			}
			this.UnitValues = unitValues;
		}

		public RTAGainSV(RTAGainSV sv)
			: base(sv)
		{
			this.ControlLaw = sv.ControlLaw;

			this.UnitType = sv.UnitType;

			this.UnitValues = sv.UnitValues;
		}
	}

	public class RTARateSV : UberRackSV
	{
		public RTARateSV(TELTANEX.VALRIBEX.Storage.Object parent, UberRackTables.eSvTypes classID, UInt16 svID, Foundation.eSvValueTypes type, String name, object min, object max, object defaultVal, Byte flags)
			: base(parent, classID, svID, type, name, min, max, defaultVal, flags)
		{
			this.ControlLaw = Foundation.eSvControlLaw.WritableWithNotification;

			this.UnitType = Foundation.eSvUnits.Time;

			// Eight time settings, each double the previous one, from 0.02 to 2.56.
			this.UnitValues = new double[] { 0.02, 0.04, 0.08, 0.16, 0.32, 0.64, 1.28, 2.56 };
		}

		public RTARateSV(RTARateSV sv)
			: base(sv)
		{
			this.ControlLaw = sv.ControlLaw;

			this.UnitValues = sv.UnitValues;
		}
	}

	public class RTAScaleSV : UberRackSV
	{
		public RTAScaleSV(TELTANEX.VALRIBEX.Storage.Object parent, UberRackTables.eSvTypes classID, UInt16 svID, Foundation.eSvValueTypes type, String name, object min, object max, object defaultVal, Byte flags)
			: base(parent, classID, svID, type, name, min, max, defaultVal, flags)
		{
			this.ControlLaw = Foundation.eSvControlLaw.NonWritableWithNotification;

			this.UnitStrings = RTAScaleSV._StringValues;
		}

		public RTAScaleSV(RTAScaleSV sv)
			: base(sv)
		{
			this.ControlLaw = sv.ControlLaw;

			this.UnitStrings = sv.UnitStrings;
		}

		/// <summary>
		/// Two entries, so Value must be 0 or 1: 0 returns "15 dB" and 1 returns "30 dB".
		/// </summary>
		public String GetDescription()
		{
			return RTAScaleSV._Descriptions[(Byte)this.Value];
		}

		private static String[] _StringValues = new String[] { "15 dB", "30 dB" };

		public static String[] _Descriptions = new String[] { "15 dB", "30 dB" };
	}


	[Serializable]
	public class RTAMeterSV : UberRackSV
	{
		/// <summary>
		/// A multiplier of 320 / ln 10, about 138.97, used together with the bias in the linear
		/// mapping below.
		/// </summary>
		private double VAL_MULT = (320) / Math.Log(10);
		private double VAL_BIAS = 3.92;

		public RTAMeterSV(TELTANEX.VALRIBEX.Storage.Object parent, UberRackTables.eSvTypes classID, UInt16 svID, Foundation.eSvValueTypes type, String name
						  , object min, object max, object defaultVal, Byte flags)
			: base(parent, classID, svID, type, name, min, max, defaultVal, flags)
		{
			this.ControlLaw = Foundation.eSvControlLaw.NonWritableNoNotification;

			// Allows display in dBU, Volts or Default units, and starts in Default.
			this.UnitsSet = Foundation.eSvUnits.dBU | Foundation.eSvUnits.Volts | Foundation.eSvUnits.Default;

			this.UnitType = Foundation.eSvUnits.Default;

			this.DeveloperIsWritable = false;

			// Meter readings are read-only for developers and are left out of serialization.
			this.IsSerializeable = false;
		}

		public RTAMeterSV(RTAMeterSV sv)
			: base(sv)
		{
			this.ControlLaw = sv.ControlLaw;

			this.UnitType = sv.UnitType;
		}

		/// <summary>
		/// Inverse of ValueToUnitValue: (unit - 3.92) / 138.97, returned as a float; for example,
		/// 3.92 maps back to 0.
		/// </summary>
		public override object UnitValueToValue(double Val)
		{
			return (float)((Val - VAL_BIAS)/VAL_MULT);
		}

		/// <summary>
		/// Raw value times about 138.97 plus 3.92: a raw 0 gives 3.92, and a raw 1 gives about
		/// 142.89.
		/// </summary>
		public override double ValueToUnitValue(object Val)
		{
			return Convert.ToDouble(Val) * VAL_MULT + VAL_BIAS;
		}
	}

	public class PresetSV : UberRackSV
	{
		public PresetSV(TELTANEX.VALRIBEX.Storage.Object parent, UberRackTables.eSvTypes classID, UInt16 svID, Foundation.eSvValueTypes type, String name
						  , object min, object max, object defaultVal, Byte flags)
			: base(parent, classID, svID, type, name, min, max, defaultVal, flags)
		{
			this.ControlLaw = Foundation.eSvControlLaw.WritableWithNotification;

			// Fifty preset slots with unit values 0 to 49.
			Double[] unitValues = new Double[50];
			for (int x = 0; x < unitValues.Length; x++)
			{
				unitValues[x] = (Double)x;
			}
			this.UnitValues = unitValues;
		}

		public PresetSV(PresetSV sv)
			: base(sv)
		{
			this.ControlLaw = sv.ControlLaw;

			this.UnitValues = sv.UnitValues;
		}

		/// <summary>
		/// Each entry pairs the zero-based index as its value string with a one-based label, so
		/// slot 0 with preset name "A" is listed as "1: A".
		/// </summary>
		public override StringData[] GetList()
		{
			StringData[] stringables = new StringData[this.UnitValues.Length];

			// The preset list is reached through the node of the owning object; GetList indexes
			// Presets for every one of the 50 unit values, so the node must hold at least that
			// many presets.
			UberRackNode be = ((UberRackObject)this.Parent).Node as UberRackNode;
			for (int i = 0; i < stringables.Length; i++)
			{
				stringables[i] = new StringData(Convert.ToString(i), (i + 1) + @": " + be.Presets[i].Name);
			}
			return stringables;
		}
	}


	/// <summary>
	/// Gain-reduction meter that converts between a linear raw value and a dB display value.
	/// </summary>
	[Serializable]
	public class GRMeterSV : UberRackSV
	{
		public GRMeterSV(TELTANEX.VALRIBEX.Storage.Object parent, UberRackTables.eSvTypes classID, UInt16 svID, Foundation.eSvValueTypes type, String name
						  , object min, object max, object defaultVal, Byte flags)
			: base(parent, classID, svID, type, name, min, max, defaultVal, flags)
		{
			this.ControlLaw = Foundation.eSvControlLaw.NonWritableNoNotification;

			this.UnitType = Foundation.eSvUnits.dB;

			this.DeveloperIsWritable = false;

			this.IsSerializeable = false;
		}

		public GRMeterSV(GRMeterSV sv)
			: base(sv)
		{
			this.ControlLaw = sv.ControlLaw;

			this.UnitType = sv.UnitType;
		}

		public override object UnitValueToValue(double Val)
		{
			// Converts dB to a linear ratio before passing it to the base conversion: -6 dB gives
			// 10^(-0.3), about 0.501, and 0 dB gives 1.
			return base.UnitValueToValue(Math.Pow(10, (Val / 20)));
		}

		public override double ValueToUnitValue(object Val)
		{
			// Converts the raw linear value to dB with 20 * log10 before passing it to the base
			// conversion. A raw 1 gives 0 dB and 0.5 gives about -6.02 dB. A raw 0 produces
			// negative infinity, and a negative raw value produces NaN.
			return base.ValueToUnitValue(20 * Math.Log10(Convert.ToDouble(Val)));
		}
	}


	[Serializable]
	public class OutputTrimSV : UberRackSV
	{
		public OutputTrimSV(TELTANEX.VALRIBEX.Storage.Object parent, UberRackTables.eSvTypes classID, UInt16 svID, Foundation.eSvValueTypes type, String name
						  , object min, object max, object defaultVal, Byte flags)
			: base(parent, classID, svID, type, name, min, max, defaultVal, flags)
		{
			this.ControlLaw = Foundation.eSvControlLaw.WritableWithNotification;

			this.UnitType = Foundation.eSvUnits.dB;

			// Builds 97 entries as (x - 48) / 4, giving -12 to +12 dB in 0.25 dB steps; x=48 is 0
			// dB and x=49 is 0.25 dB.
			Double[] unitValues = new Double[97];
			for (int x = 0; x < unitValues.Length; x++)
			{
				unitValues[x] = (x - 48) / 4.0;
			}
			this.UnitValues = unitValues;
		}

		public OutputTrimSV(OutputTrimSV sv)
			: base(sv)
		{
			this.ControlLaw = sv.ControlLaw;

			this.UnitType = sv.UnitType;

			this.UnitValues = sv.UnitValues;
		}
	}


	[Serializable]
	public class OutputTrimMinSV : UberRackSV
	{
		public OutputTrimMinSV(TELTANEX.VALRIBEX.Storage.Object parent, UberRackTables.eSvTypes classID, UInt16 svID, Foundation.eSvValueTypes type, String name
						  , object min, object max, object defaultVal, Byte flags)
			: base(parent, classID, svID, type, name, min, max, defaultVal, flags)
		{
			this.ControlLaw = Foundation.eSvControlLaw.WritableWithNotification;

			this.UnitType = Foundation.eSvUnits.dB;

			// Five entries as (x - 4) * 3: -12, -9, -6, -3 and 0 dB.
			Double[] unitValues = new Double[5];
			for (int x = 0; x < unitValues.Length; x++)
			{
				unitValues[x] = (x - 4) * 3.0;
			}
			this.UnitValues = unitValues;
		}

		public OutputTrimMinSV(OutputTrimMinSV sv)
			: base(sv)
		{
			this.ControlLaw = sv.ControlLaw;

			this.UnitType = sv.UnitType;

			this.UnitValues = sv.UnitValues;
		}
	}


	[Serializable]
	public class OutputTrimMaxSV : UberRackSV
	{
		public OutputTrimMaxSV(TELTANEX.VALRIBEX.Storage.Object parent, UberRackTables.eSvTypes classID, UInt16 svID, Foundation.eSvValueTypes type, String name
						  , object min, object max, object defaultVal, Byte flags)
			: base(parent, classID, svID, type, name, min, max, defaultVal, flags)
		{
			this.ControlLaw = Foundation.eSvControlLaw.WritableWithNotification;

			this.UnitType = Foundation.eSvUnits.dB;

			// Five entries as x * 3: 0, 3, 6, 9 and 12 dB, mirroring the minimum table above.
			Double[] unitValues = new Double[5];
			for (int x = 0; x < unitValues.Length; x++)
			{
				unitValues[x] = (x * 3.0);
			}
			this.UnitValues = unitValues;
		}

		public OutputTrimMaxSV(OutputTrimMaxSV sv)
			: base(sv)
		{
			this.ControlLaw = sv.ControlLaw;

			this.UnitType = sv.UnitType;

			this.UnitValues = sv.UnitValues;
		}
	}

	/// <summary>
	/// Clip indicator that mirrors its value into the node's device-state flags.
	/// </summary>
	[Serializable]
	public class ClipSV : UberRackSV
	{
		public ClipSV(TELTANEX.VALRIBEX.Storage.Object parent, UberRackTables.eSvTypes classID, UInt16 svID, Foundation.eSvValueTypes type, String name
						  , object min, object max, object defaultVal, Byte flags)
			: base(parent, classID, svID, type, name, min, max, defaultVal, flags)
		{
			this.ControlLaw = Foundation.eSvControlLaw.NonWritableNoNotification;

			this.UnitType = default(Foundation.eSvUnits);

			this.DeveloperIsWritable = false;

			this.IsSerializeable = false;

			this.SvChanged += new SvChangeHandler(ClipChanged);
		}

		public ClipSV(ClipSV sv)
			: base(sv)
		{
			this.ControlLaw = sv.ControlLaw;

			this.UnitType = sv.UnitType;

			this.UnitValues = sv.UnitValues;

			this.SvChanged += new SvChangeHandler(ClipChanged);
		}

		public override void Dispose()
		{
			this.SvChanged -= new SvChangeHandler(ClipChanged);

			base.Dispose();
		}

		/// <summary>
		/// Acts only on value changes. A nonzero unit value ORs the Clipping flag into the node's
		/// CurrentDeviceState, and zero masks it out. Other state flags survive either way, because
		/// only that one bit is touched.
		/// </summary>
		private void ClipChanged(object Sender, StateVariable sv, eSvChangeType type)
		{
			if (type != Foundation.eSvChangeType.Value)
			{
				return;
			}

			if (sv.UnitValue != 0)
			{
				((UberRackObject)this.Parent).Node.CurrentDeviceState |= Foundation.enDeviceState.Clipping;
			}
			else
			{
				((UberRackObject)this.Parent).Node.CurrentDeviceState &= ~Foundation.enDeviceState.Clipping;
			}
		}
	}

	public class FrontPanelLockSV : UberRackSV
	{
		/// <summary>
		/// Holds the last value forwarded to the node, so that UpdateFrontPanelLock is called only
		/// when the value actually changes.
		/// </summary>
		private Byte _LastValue = 0;

		public FrontPanelLockSV(TELTANEX.VALRIBEX.Storage.Object parent, UberRackTables.eSvTypes classID, UInt16 svID, Foundation.eSvValueTypes type, String name, object min, object max, object defaultVal, Byte flags)
			: base(parent, classID, svID, type, name, min, max, defaultVal, flags)
		{
			this.ControlLaw = eSvControlLaw.NonWritableNoNotification;

			// Starts from the default value, so a first change that matches the default forwards
			// nothing.
			this._LastValue = Convert.ToByte(defaultVal);

			// The following is to receive direct DSP messages.
			this.SvChanged += FrontPanelLock_SvChanged;
		}

		public FrontPanelLockSV(FrontPanelLockSV sv)
			: base(sv)
		{
			this.ControlLaw = sv.ControlLaw;

			this.UnitStrings = sv.UnitStrings;

			this._LastValue = sv._LastValue;

			// The following is to receive direct DSP messages.
			this.SvChanged += FrontPanelLock_SvChanged;
		}

		public override void Dispose()
		{
			this.SvChanged -= FrontPanelLock_SvChanged;

			base.Dispose();
		}

		/// <summary>
		/// Changes raised with an UberRackObject as sender are ignored. For any other sender, the
		/// node is updated only when the byte value differs from the last one forwarded, and the
		/// update is done after the stored copy is refreshed.
		/// </summary>
		private void FrontPanelLock_SvChanged(object Sender, StateVariable sv, eSvChangeType type)
		{
			// Our SV has been changed by a direct DSP message.
			if (Sender is UberRackObject)
			{
				return;
			}

			// Compares as bytes, so Value must convert to Byte. Repeated notifications carrying
			// the same value do not reach the node again.
			if (this._LastValue != Convert.ToByte(this.Value))
			{
				this._LastValue = Convert.ToByte(this.Value);

				((UberRackNode)((UberRackObject)this.Parent).Node).UpdateFrontPanelLock(Convert.ToByte(this.Value));
			}
		}
	}
}
