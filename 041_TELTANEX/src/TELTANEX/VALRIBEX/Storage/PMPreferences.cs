/*
 * Stores the application's preference values on top of the base Preferences, copies them from
 * another preferences object, and writes them out as JSON text. Most properties wrap private
 * fields whose initializers set the defaults a new instance starts with. Copy lets the base class
 * copy its part first, then copies the values reachable through IPMPreferences, then a few that
 * need the concrete type. ToJsonString walks a reflected property list, built once per process,
 * and hands each value to AppendJsonValue, which recurses into lists and uses AppendEscapedString
 * for string content.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text;
using Foundation;
using Foundation.Enumerations;
using Foundation.Interfaces;

namespace TELTANEX.VALRIBEX.Storage
{
	public class PMPreferences : Preferences, IPMPreferences
	{
		/// <summary>The preferences the node manager synchronizes by: these same PM preferences.</summary>
		public IPreferences SyncPrefs { get { return this; } }

		/// <summary>
		/// Runs in three stages: base values, then interface-level values when pref implements
		/// IPMPreferences, then values that can only be read through a concrete PMPreferences. If
		/// pref is some other IPreferences, the assertion condition fails, only the base stage
		/// applies, and the PM values keep what they had.
		/// </summary>
		public override void Copy(IPreferences pref)
		{
			IPMPreferences tempPrefs = (pref as IPMPreferences);
			base.Copy(pref);
			TelnetLog.Assert((tempPrefs != null), "PMPreferences is null");
			if (tempPrefs != null)
			{
				this.DPDAVersion = tempPrefs.DPDAVersion;
				this.ShowDPDAEducation = tempPrefs.ShowDPDAEducation;
				this.MatchDevicesUsesVenueNodeAddresses = tempPrefs.MatchDevicesUsesVenueNodeAddresses;
				this.MatchDevicesUsesVenueRackNames = tempPrefs.MatchDevicesUsesVenueRackNames;
				this.AutomaticZoomFitEnabled = tempPrefs.AutomaticZoomFitEnabled;
				this.SpecifyHiQnetAddOnAutoAmp = tempPrefs.SpecifyHiQnetAddOnAutoAmp;
				this.ShowDeviceNames = tempPrefs.ShowDeviceNames;
				this.PreventComputerFromSleep = tempPrefs.PreventComputerFromSleep;
				this.ShowContainerNames = tempPrefs.ShowContainerNames;
				this.SpecifyHiQnetAddOnAutoAmp = tempPrefs.SpecifyHiQnetAddOnAutoAmp;
				this.LastVersionCheckedString = tempPrefs.LastVersionCheckedString;
				this.IsMeasurementTabEnabled = tempPrefs.IsMeasurementTabEnabled;
				this.DefaultRack = tempPrefs.DefaultRack;
				this.DefaultVRX900Mode = tempPrefs.DefaultVRX900Mode;
				this.DefaultVTXMMode = tempPrefs.DefaultVTXMMode;
				this.DefaultVTXV20Mode = tempPrefs.DefaultVTXV20Mode;
				this.DefaultAmpModeG28 = tempPrefs.DefaultAmpModeG28;
				this.DefaultAmpModeS25 = tempPrefs.DefaultAmpModeS25;
				this.DefaultAmpModeS28 = tempPrefs.DefaultAmpModeS28;
				// The two hex display flags are cleared rather than taken from the source, so
				// after a Copy both are false whatever the source held.
				this.DisplayAddressesInHex = false;
				this.DisplayMessageInHex = false;
				this.PMTheme = tempPrefs.PMTheme;
				// Fills this object's own log-preferences instance from the source's instead of
				// assigning the source's reference.
				this.ApplicationLogs.Copy(tempPrefs.ApplicationLogs);
			}
			// LastOpenedVenueFile and DockPanels are read through a cast to the concrete class, so
			// they carry over only when the source is itself a PMPreferences.
			PMPreferences pm = pref as PMPreferences;
			if (pm != null)
			{
				this.LastOpenedVenueFile = pm.LastOpenedVenueFile;
				this.DockPanels = pm.DockPanels;
			}
		}
		
		public PMApplicationLogPreferences ApplicationLogs
		{
			get { return _applicationLogs; }
			set { _applicationLogs = value; }
		}

		/// <summary>
		/// Initialized here so ApplicationLogs is non-null on a new instance; Copy calls Copy on it
		/// without a null check.
		/// </summary>
		private PMApplicationLogPreferences _applicationLogs = new PMApplicationLogPreferences();
		
		public PMThemes PMTheme { get; set; }

		public byte DPDAVersion
		{
			get { return _dpdaVersion; }
			set { _dpdaVersion = value; }
		}

		public bool ShowDPDAEducation
		{
			get { return _showDPDAEducation; }
			set { _showDPDAEducation = value; }
		}

		public String DefaultRack
		{
			get { return _defaultRack; }
			set { _defaultRack = value; }
		}

		public bool SpecifyHiQnetAddOnAutoAmp
		{
			get { return _specifyHiQnetAddOnAutoAmp; }
			set { _specifyHiQnetAddOnAutoAmp = value; }
		}

		public bool IsMeasurementTabEnabled
		{
			get { return _isMeasurementTabEnabled; }
			set { _isMeasurementTabEnabled = value; }
		}

		public new bool ShowDeviceNames
		{
			get { return false; }
			set { _showDeviceNames = value; }
		}

		public bool PreventComputerFromSleep
		{
			get { return _preventComputerFromSleep; }
			set { _preventComputerFromSleep = value; }
		}

		public bool ShowContainerNames
		{
			get { return _showContainerNames; }
			set { _showContainerNames = value; }
		}

		public bool AutomaticZoomFitEnabled
		{
			get { return _automaticZoomFitEnabled; }
			set { _automaticZoomFitEnabled = value; }
		}

		public bool MatchDevicesUsesVenueNodeAddresses
		{
			get { return _matchDevicesUsesVenueNodeAddresses; }
			set { _matchDevicesUsesVenueNodeAddresses = value; }
		}

		public bool MatchDevicesUsesVenueRackNames
		{
			get { return _matchDevicesUsesVenueRackNames; }
			set { _matchDevicesUsesVenueRackNames = value; }
		}

		public bool OpenNetworkAdapter
		{
			get { return _openNetworkAdapter; }
			set { _openNetworkAdapter = value; }
		}

		public VTX_V20Modes DefaultVTXV20Mode
		{
			get { return _defaultVTXV20mode; }
			set { _defaultVTXV20mode = value; }
		}

		public SmallboxModes DefaultVRX900Mode
		{
			get { return _defaultVRX900Mode; }
			set { _defaultVRX900Mode = value; }
		}

		public SmallboxModes DefaultVTXMMode
		{
			get { return _defaultVTXMMode; }
			set { _defaultVTXMMode = value; }
		}

		public String LastVersionCheckedString { get; set; }

		/// <summary>The venue file opened last.</summary>
		public string LastOpenedVenueFile { get; set; }

		/// <summary>The panels are docked in the main window.</summary>
		public bool DockPanels { get; set; }

		public SubwooferModes DefaultAmpModeS25
		{
			get { return _defaultAmpModeS25; }
			set { _defaultAmpModeS25 = value; }
		}

		public SubwooferModes DefaultAmpModeS28
		{
			get { return _defaultAmpModeS28; }
			set { _defaultAmpModeS28 = value; }
		}

		public SubwooferModes DefaultAmpModeG28
		{
			get { return _defaultAmpModeG28; }
			set { _defaultAmpModeG28 = value; }
		}





		/// <summary>
		/// Builds a single-line JSON object with one member per property, for example
		/// {"DockPanels":true,"DefaultVTXMMode":"Sm_MIC_Plus_DMX",...}; indexers and write-only
		/// properties are skipped.
		/// </summary>
		public string ToJsonString()
		{
			// Use a reflection-based approach to build a JSON representation of all public properties.
			var sb = new StringBuilder(4096);
			sb.Append('{');

			var properties = _cachedProperties.Value;
			bool first = true;
			foreach (var prop in properties)
			{
				if (prop.GetIndexParameters().Length != 0 || !prop.CanRead)
					continue;

				try
				{
					// GetValue runs before the separator is written, so a property whose getter
					// throws is dropped without leaving a stray comma; first flips only once a
					// value has been read.
					object val = prop.GetValue(this, null);
					if (!first) sb.Append(',');
					first = false;

					sb.Append('\"');
					sb.Append(prop.Name);
					sb.Append("\":");
					AppendJsonValue(sb, val, prop.PropertyType);
				}
				catch
				{
					// Ignore properties that cannot be read (shouldn't normally happen)
				}
			}
			sb.Append('}');
			return sb.ToString();
		}

		/// <summary>
		/// Picks the JSON form from the declared type passed in, not from the value's runtime type,
		/// except for list items, which pass their own runtime type. A null value becomes null
		/// whatever its type.
		/// </summary>
		private static void AppendJsonValue(StringBuilder sb, object value, Type type)
		{
			if (value == null)
			{
				sb.Append("null");
				return;
			}

			// Handle common primitive types first
			if (type == typeof(string))
			{
				sb.Append('\"');
				AppendEscapedString(sb, (string)value);
				sb.Append('\"');
				return;
			}
			if (type == typeof(bool))
			{
				sb.Append((bool)value ? "true" : "false");
				return;
			}
			if (type == typeof(int) || type == typeof(long) || type == typeof(short) ||
					type == typeof(byte) || type == typeof(uint) || type == typeof(ulong) || type == typeof(ushort))
			{
				sb.Append(value.ToString());
				return;
			}
			if (type == typeof(float) || type == typeof(double) || type == typeof(decimal))
			{
				sb.Append(value.ToString());
				return;
			}
			// Enums are written as their member name in quotes, such as "G" for SubwooferModes.G,
			// not as the underlying number.
			if (type.IsEnum)
			{
				sb.Append('\"');
				sb.Append(value.ToString());
				sb.Append('\"');
				return;
			}
			if (type == typeof(Guid))
			{
				sb.Append('\"');
				sb.Append(value.ToString());
				sb.Append('\"');
				return;
			}
			// Size and Point become their System.Drawing text, such as "{Width=10, Height=20}", as
			// a quoted string rather than a nested object.
			if (type == typeof(Size) || type == typeof(Point))
			{
				sb.Append('\"');
				sb.Append(value.ToString());
				sb.Append('\"');
				return;
			}

			// Collections/Lists
			var list = value as IList;
			if (list != null)
			{
				sb.Append('[');
				for (int i = 0; i < list.Count; i++)
				{
					if (i > 0) sb.Append(',');
					var item = list[i];
					AppendJsonValue(sb, item, item?.GetType() ?? typeof(object));
				}
				sb.Append(']');
				return;
			}

			// Fallback to ToString or place holder (e.g. for complex types)
			if (type.IsClass)
			{
				sb.Append('\"');
				sb.Append("[");
				sb.Append(type.Name);
				sb.Append("]");
				sb.Append('\"');
				return;
			}

			sb.Append('\"');
			sb.Append(value.ToString());
			sb.Append('\"');
		}

		/// <summary>
		/// Writes str with JSON escaping but without the surrounding quotes, which the caller adds;
		/// null or empty input writes nothing, giving "".
		/// </summary>
		private static void AppendEscapedString(StringBuilder sb, string str)
		{
			if (string.IsNullOrEmpty(str))
				return;

			foreach (var c in str)
			{
				switch (c)
				{
					case '\"': sb.Append("\\\""); break;
					case '\\': sb.Append("\\\\"); break;
					case '\b': sb.Append("\\b"); break;
					case '\f': sb.Append("\\f"); break;
					case '\n': sb.Append("\\n"); break;
					case '\r': sb.Append("\\r"); break;
					case '\t': sb.Append("\\t"); break;
					case '\v': sb.Append("\\u000b"); break;
					default:
					if (c < ' ')
						sb.AppendFormat("\\u{0:x4}", (int)c);
					else
						sb.Append(c);
					break;
				}
			}
		}
		

/// <summary>
/// Lazy in its default thread-safe mode builds the array once, even if several threads call
/// ToJsonString at the same time; only public instance properties are included, so statics and
/// private fields never appear in the JSON.
/// </summary>
private static readonly Lazy<PropertyInfo[]> _cachedProperties = new Lazy<PropertyInfo[]>(() => 
	typeof(PMPreferences).GetProperties(BindingFlags.Public | BindingFlags.Instance));
		#region private variables
		private const string REGISTRY_KEY = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows NT\CurrentVersion\Windows";
		private const string USER_REGISTRY_VALUE = "USERProcessHandleQuota";
		private const string GDI_REGISTRY_VALUE = "GDIProcessHandleQuota";
		#endregion

		private bool _specifyHiQnetAddOnAutoAmp;
		private bool _isMeasurementTabEnabled;
		private bool _showDeviceNames;
		private bool _automaticZoomFitEnabled;

		private bool _matchDevicesUsesVenueNodeAddresses;
		private bool _matchDevicesUsesVenueRackNames;
		private bool _openNetworkAdapter;
		private VTX_V20Modes _defaultVTXV20mode;
		private SmallboxModes _defaultVRX900Mode;
		/// <summary>
		/// A new instance starts with ShowDPDAEducation, PreventComputerFromSleep and
		/// ShowContainerNames on and the three subwoofer amp modes at G; fields without
		/// initializers start false or at their enum's zero value.
		/// </summary>
		private byte _dpdaVersion = 0x2A;
		private bool _showDPDAEducation = true;
		private String _defaultRack = "<Let PM decide>";
		private bool _preventComputerFromSleep = true;
		private bool _showContainerNames = true;
		private SmallboxModes _defaultVTXMMode = SmallboxModes.Sm_MIC_Plus_DMX;
		private SubwooferModes _defaultAmpModeS25 = SubwooferModes.G;
		private SubwooferModes _defaultAmpModeS28 = SubwooferModes.G;
		private SubwooferModes _defaultAmpModeG28 = SubwooferModes.G;

    }// End class
} 
