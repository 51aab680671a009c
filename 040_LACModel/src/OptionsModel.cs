/*
 * Holds application settings as change-notifying properties and converts some of them to and from
 * the units the user sees. Each setter returns early when the new value equals the current one;
 * otherwise it stores the value and raises PropertyChanged for its own name and for any computed
 * names that depend on it, so bound views refresh both raw and displayed values. Switching Units
 * raises notifications for every unit-dependent property at once. The three converters are created
 * in the constructor with a reference back to this model, and the Displayed* getters and Set*
 * methods route values through them.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using LACUtilities;


namespace LACModel
{
	public class OptionsModel : INotifyPropertyChanged, IUnits
	{
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// CallerMemberName fills in the caller's name only when the argument is omitted; the
		/// setters here pass names explicitly, including the names of computed properties they
		/// affect.
		/// </summary>
		public virtual void OnPropertyChanged([CallerMemberName] string propertyName = "")
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		public bool SnapToGrid
		{
			get { return snapToGrid; }
			set
			{
				if (snapToGrid == value)
					return;
				snapToGrid = value;
				OnPropertyChanged("SnapToGrid");
			}
		}

		public float GridSize
		{
			get { return gridSize; }
			set
			{
				if (gridSize == value)
					return;
				gridSize = value;
				// DisplayedGridSize is computed from GridSize, so both names are raised when the
				// grid size changes.
				OnPropertyChanged("DisplayedGridSize");
				OnPropertyChanged("GridSize");
			}
		}

		public IsobarType Isobars
		{
			get { return isobars; }
			set
			{
				if (isobars == value)
					return;
				isobars = value;
				OnPropertyChanged("Isobars");

			}
		}

		public DataUnits Units
		{
			get { return units; }
			set
			{
				if (units == value)
					return;
				units = value;
				// Every computed property whose value depends on the unit system is announced
				// here; a new unit-dependent property must be added to this list or bound views
				// will show stale values.
				OnPropertyChanged("IsImperial");
				OnPropertyChanged("UnitsCF");
				OnPropertyChanged("WeightInImperial");
				OnPropertyChanged("DisplayedTemperature");
				OnPropertyChanged("DisplayedSittingHt");
				OnPropertyChanged("DisplayedStandingHt");
				OnPropertyChanged("DisplayedGridSize");
				OnPropertyChanged("Units");
			}
		}

		public const float M2Ft = 3.281f;
		/// <summary>
		/// Length factor for the current units: Imperial gives 3.281 (M2Ft) and Metric gives 1.
		/// </summary>
		public float UnitsCF
		{
			get { return Units == DataUnits.Imperial ? M2Ft : 1; }
		}
		public const float kg2lbl = 2.2046f;//1kg/lbl conversion factor 
		/// <summary>
		/// Returns 1 when Units is Imperial and the factor 2.2046 when Units is Metric.
		/// </summary>
		public float WeightInImperial
		{
			get { return Units == DataUnits.Imperial ? 1 : kg2lbl; }
		}

		public bool IsImperial
		{
			get { return Units == DataUnits.Imperial; }
			set
			{
				// Delegates to Units, whose setter already raises IsImperial and every other
				// unit-dependent name; the raise below adds one more IsImperial notification.
				if (IsImperial == value)
					return;
				Units = value ? DataUnits.Imperial : DataUnits.Metric;
				OnPropertyChanged("IsImperial");
			}
		}
		public float Temperature
		{
			get { return temperature; }
			set
			{
				if (temperature == value)
					return;
				temperature = value;
				OnPropertyChanged("DisplayedTemperature");
				OnPropertyChanged("Temperature");
			}
		}
		public float Humidity
		{
			get { return humidity; }
			set
			{
				if (humidity == value)
					return;
				humidity = value;
				OnPropertyChanged("Humidity");
			}
		}
		public float SittingHt
		{
			get { return sittingHt; }
			set
			{
				if (sittingHt == value)
					return;
				sittingHt = value;
				OnPropertyChanged("DisplayedSittingHt");
				OnPropertyChanged("SittingHt");
			}
		}
		public float StandingHt
		{
			get { return standingHt; }
			set
			{
				if (standingHt == value)
					return;
				standingHt = value;
				OnPropertyChanged("DisplayedStandingHt");
				OnPropertyChanged("StandingHt");
			}
		}
		public bool EnableCoverageShadowing
		{
			get { return enableCoverageShadowing; }
			set
			{
				if (enableCoverageShadowing == value)
					return;
				enableCoverageShadowing = value;
				OnPropertyChanged("EnableCoverageShadowing");
			}
		}
		public bool ShowErrorMessagesInAcousticalMappingPage
		{
			get { return showErrorMessagesInAcousticalMappingPage; }
			set
			{
				if (showErrorMessagesInAcousticalMappingPage == value)
					return;
				showErrorMessagesInAcousticalMappingPage = value;
				OnPropertyChanged("ShowErrorMessagesInAcousticalMappingPage");
			}
		}
		public bool ShowRayShadowing
		{
			get { return showRayShadowing; }
			set
			{
				if (showRayShadowing == value)
					return;
				showRayShadowing = value;
				OnPropertyChanged("ShowRayShadowing");
			}
		}
		public bool AutomaticallyCheckUpdatesOnStart
		{
			get { return automaticallyCheckUpdatesOnStart; }
			set
			{
				if (automaticallyCheckUpdatesOnStart == value)
					return;
				automaticallyCheckUpdatesOnStart = value;
				OnPropertyChanged("AutomaticallyCheckUpdatesOnStart");
			}
		}
		public bool AutomaticallyCalculateSPLMapping
		{
			get { return automaticallyCalculateSPLMapping; }
			set
			{
				if (automaticallyCalculateSPLMapping == value)
					return;
				automaticallyCalculateSPLMapping = value;
				OnPropertyChanged("AutomaticallyCalculateSPLMapping");
			}
		}

		public SplMappingStepsEnum SPLMappingStep
		{
			get { return splMappingStep; }
			set
			{
				if (splMappingStep == value)
					return;
				splMappingStep = value;
				OnPropertyChanged("SPLMappingStep");
			}
		}

		public SplMappingStepsEnum GSoESPLMappingStep
		{
			get { return griddleMappingStep; }
			set
			{
				if (griddleMappingStep == value)
					return;
				griddleMappingStep = value;
				OnPropertyChanged("GSoESPLMappingStep");
			}
		}

		public bool AutoSaveProjectName
		{
			get { return autoSaveProjectName; }
			set
			{
				if (autoSaveProjectName == value)
					return;
				autoSaveProjectName = value;
				OnPropertyChanged("AutoSaveProjectName");
			}
		}

		public bool AutoSaveProjectDate
		{
			get { return autoSaveProjectDate; }
			set
			{
				if (autoSaveProjectDate == value)
					return;
				autoSaveProjectDate = value;
				OnPropertyChanged("AutoSaveProjectDate");
			}
		}

		public UserInterfaceTheme Theme
		{
			get { return theme; }
			set
			{
				if (theme == value)
					return;
				theme = value;
				OnPropertyChanged("Theme");
			}
		}

		#region What gets displayed in main window          
		/// <summary>
		/// Built once in the constructor with this model passed in; they are get-only and never
		/// replaced.
		/// </summary>
		public UnitConverterWithLabel distanceConverter { get; }
		public UnitConverterWithLabel weightConverter { get; }
		public TemperatureConverter temperatureConverter { get; }

		public static string DegreeSymbol = "°";

		/// <summary>
		/// Stored Temperature is passed through temperatureConverter on every read; nothing is
		/// cached, so the result follows later changes.
		/// </summary>
		public double DisplayedTemperature => temperatureConverter.ToUserUnits(Temperature);

		/// <summary>
		/// Converts the incoming value with the static FromUserUnits, using the caller's
		/// isDataImperial flag rather than the current Units setting.
		/// </summary>
		public void SetTemperature(bool isDataImperial, float srcTemperature)
		{
			Temperature = TemperatureConverter.FromUserUnits(isDataImperial, srcTemperature);
		
			// Raises DisplayedTemperature even when the converted value equals the stored one and
			// the Temperature setter returned early.
			OnPropertyChanged("DisplayedTemperature");
		}

		public double DisplayedSittingHt => distanceConverter.ToUserUnits(SittingHt);
		public void SetSittingHt(float srcSittingHt)
		{
			// distanceConverter turns the user-entered length into the stored value before the
			// setter runs; the SittingHt raise below fires even when nothing changed.
			SittingHt = distanceConverter.FromUserUnits(srcSittingHt);

			OnPropertyChanged("SittingHt");
		}

		public double DisplayedStandingHt => distanceConverter.ToUserUnits(StandingHt);

		public void SetStandingHt(float srcStandingHt)
		{
			// Same conversion and unconditional StandingHt raise as SetSittingHt.
			StandingHt = distanceConverter.FromUserUnits(srcStandingHt);

			OnPropertyChanged("StandingHt");
		}

		public double DisplayedGridSize => distanceConverter.ToUserUnits(GridSize);

		public void SetGridSize(float srcGridSize)
		{
			// Same pattern for the grid: converted through distanceConverter, then GridSize is
			// raised whether or not it changed.
			GridSize = distanceConverter.FromUserUnits(srcGridSize);
			OnPropertyChanged("GridSize");
		}
		#endregion


		#region Instance Variables
		private float gridSize = 0.5F;
		private IsobarType isobars = IsobarType.Isobars036;
		private DataUnits units = DataUnits.Imperial;

		private float temperature = 22F; //celsius
		private float humidity = 50.0F; // %
		private float sittingHt = 1.2F;
		private float standingHt = 1.7F;
		private bool enableCoverageShadowing = true;
		private bool showErrorMessagesInAcousticalMappingPage = true;
		private bool showRayShadowing = true;
		private bool automaticallyCheckUpdatesOnStart = true;
		private bool automaticallyCalculateSPLMapping = true;
		private bool snapToGrid;
		private SplMappingStepsEnum splMappingStep;
		private SplMappingStepsEnum griddleMappingStep;
		private bool autoSaveProjectName;
		private bool autoSaveProjectDate;
		private UserInterfaceTheme theme;

		#endregion

		/// <summary>
		/// Field initializers run before this body, so the converters are built while Units still
		/// holds its Imperial default.
		/// </summary>
		public OptionsModel()
		{
			distanceConverter = new UnitConverterWithLabel(M2Ft, this, " m", "'");
			weightConverter = new UnitConverterWithLabel(kg2lbl, this, " kg", " lbs");
			temperatureConverter = new TemperatureConverter(this);
		}

	}

}
