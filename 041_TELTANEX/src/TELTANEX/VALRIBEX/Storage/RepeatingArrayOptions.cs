/*
 * Holds the layout options of a repeating array (count, symmetry, orientations, hardware linking)
 * and raises change notifications as they change. Every constructor routes through one private
 * constructor that keeps only the options that apply to the array type and resets the others.
 * Symmetry alone drives the Aliase flags: the property setter, the constructors and FromXml all
 * change it through SetSymmetryOption. ToXml writes the options as attributes of one element;
 * FromXml reads that element back from its parent, and also accepts an older attribute set or no
 * element at all.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Foundation;
using Foundation.Enumerations;
using Foundation.Interfaces;
using Utilities;

namespace TELTANEX.VALRIBEX.Storage
{
	public class RepeatingArrayOptions : NotificationBase, IRepeatingArrayOptions, ILinqXml
	{
		/// <summary>
		/// Leaves the count at 0 and every other option at the private constructor's defaults.
		/// </summary>
		public RepeatingArrayOptions(DroppedArrayType arrayType): this(arrayType, false) { }
		public RepeatingArrayOptions(DroppedArrayType arrayType, int repeatingArrayCount) : this(arrayType, true, repeatingArrayCount) { }

		/// <summary>
		/// A call with only a type and a count binds to the two-parameter overload above, not this
		/// one, because C# prefers the candidate that needs no default arguments.
		/// IsMixedOrientation is set only after the chained constructor has run.
		/// </summary>
		public RepeatingArrayOptions(DroppedArrayType arrayType, int repeatingArrayCount, RATSymmetry symmetry = RATSymmetry.InsideOut, RepeatingArrayOrientation repeatingArrayOrientation = RepeatingArrayOrientation.Suspended, bool linkHardwareConfiguration = true, DistributedSubwooferOrientation distributedSubwooferOrientation = DistributedSubwooferOrientation.Row, bool isMixedOrientation = false):
			this(arrayType, false, repeatingArrayCount, symmetry, repeatingArrayOrientation, linkHardwareConfiguration, distributedSubwooferOrientation)
		{
			IsMixedOrientation = isMixedOrientation;
		}

		/// <summary>
		/// Copies the interface values through the private constructor, so the type rules there
		/// still apply; IsMixedOrientation is not copied and stays false.
		/// </summary>
		public RepeatingArrayOptions(IRepeatingArrayOptions oldRepeatingArrayOptions): this(oldRepeatingArrayOptions.ArrayType, false, oldRepeatingArrayOptions.RepeatingArrayCount, oldRepeatingArrayOptions.Symmetry, oldRepeatingArrayOptions.RepeatingArrayOrientation, oldRepeatingArrayOptions.LinkHardwareConfiguration, oldRepeatingArrayOptions.DistributedSubwooferOrientation)
		{
		}

		/// <summary>
		/// Count and symmetry are always taken from the arguments. The orientation and link options
		/// depend on the array type, and for an array type that is neither repeating kind they keep
		/// their field defaults of false and the enums' zero values.
		/// </summary>
		private RepeatingArrayOptions(DroppedArrayType arrayType, bool isEnabled, int repeatingArrayCount = 0, RATSymmetry symmetry = RATSymmetry.InsideOut, RepeatingArrayOrientation repeatingArrayOrientation = RepeatingArrayOrientation.Suspended, bool linkHardwareConfiguration = true, DistributedSubwooferOrientation distributedSubwooferOrientation = DistributedSubwooferOrientation.Row)
		{
			ArrayType = arrayType;
			RepeatingArrayCount = repeatingArrayCount;
			Symmetry = symmetry;

			// For a traditional array, LinkHardwareConfiguration is forced true and the subwoofer
			// orientation forced to Row whatever was passed, so passing linkHardwareConfiguration
			// false still yields true.
			if (arrayType == DroppedArrayType.RepeatingArrayTraditional)
			{
				RepeatingArrayOrientation = repeatingArrayOrientation;
				LinkHardwareConfiguration = true;
				DistributedSubwooferOrientation = DistributedSubwooferOrientation.Row; // need to default this one otherwise it is sometimes picking up values from a DSW
			}
			else if (arrayType == DroppedArrayType.RepeatingArrayDistributedSubwoofer)
			{
				// For a distributed subwoofer array, the array orientation is forced to Suspended,
				// while the link and subwoofer orientation come from the arguments.
				RepeatingArrayOrientation = RepeatingArrayOrientation.Suspended; // need to default this one otherwise it is sometimes picking up values from a RAT
				LinkHardwareConfiguration = linkHardwareConfiguration;
				DistributedSubwooferOrientation = distributedSubwooferOrientation;
			}
		}

		public DroppedArrayType ArrayType { get; private set; }

		public bool IsSuspendedRAT { get { return RepeatingArrayOrientation == RepeatingArrayOrientation.Suspended; } }
		public bool IsRowDSW { get { return DistributedSubwooferOrientation == DistributedSubwooferOrientation.Row; } }
		public bool HasInsideOutSymmetry { get { return Symmetry == RATSymmetry.InsideOut; } }
		public bool IsMixedOrientation { get; set; }

		//Repeating Array Traditional options
		private int _repeatingArrayCount;
		public int RepeatingArrayCount
		{
			get
			{
				return _repeatingArrayCount;
			}

			set
			{
				_repeatingArrayCount = value;
				OnPropertyChanged("RepeatingArrayCount");
			}
		}

		private RATSymmetry _symmetry;

		public RATSymmetry Symmetry
		{
			get
			{
				return _symmetry;
			}

			set
			{
				SetSymmetryOption(value);
			}
		}

		private RepeatingArrayOrientation _repeatingArrayOrientation;

		public RepeatingArrayOrientation RepeatingArrayOrientation
		{
			get
			{
				return _repeatingArrayOrientation;
			}

			set
			{
				_repeatingArrayOrientation = value;
				OnPropertyChanged("RepeatingArrayOrientation");
			}
		}


		//Distributed Subwoofer options
		private bool _linkHardwareConfiguration;

		public bool LinkHardwareConfiguration
		{
			get
			{
				return _linkHardwareConfiguration;
			}

			set
			{
				_linkHardwareConfiguration = value;
				OnPropertyChanged("LinkHardwareConfiguration");
			}
		}

		private DistributedSubwooferOrientation _distributedSubwooferOrientation;

		public DistributedSubwooferOrientation DistributedSubwooferOrientation
		{
			get
			{
				return _distributedSubwooferOrientation;
			}

			set
			{
				_distributedSubwooferOrientation = value;
				OnPropertyChanged("DistributedSubwooferOrientation");
			}
		}

		/// <summary>
		/// Set only by the legacy branch of FromXml.
		/// </summary>
		public bool IsSymmetryModified { get; private set; }

		/// <summary>
		/// These flags start as InsideOut would set them and change only through SetSymmetryOption,
		/// so they always follow Symmetry.
		/// </summary>
		public bool AliaseAmplificationOptions { get; private set; } = true;
		public bool AliaseArrayCircuiting { get; private set; } = true;
		public bool AliaseDelayAdjustments { get; private set; } = true;
		public bool AliaseGainAdjustments { get; private set; } = true;
		public bool AliseArrayCalibrationSettings { get; private set; } = true;
		public bool AliaseInputSourceSelection { get; private set; }

		#region public Functions -------------------------------------------

		/// <summary>
		/// ArrayType, RepeatingArrayCount and the Aliase flags are not stored. Enums are written as
		/// member names and booleans as true or false, which is the form FromXml parses back.
		/// </summary>
		public XElement ToXml()
		{
			XElement repeatingArrayOptions = new XElement("RepeatingArrayOptions");
			repeatingArrayOptions.Add(new XAttribute("RATSymmetry", Symmetry));
			repeatingArrayOptions.Add(new XAttribute("RepeatingArrayOrientation", RepeatingArrayOrientation));
			repeatingArrayOptions.Add(new XAttribute("LinkHardwareConfiguration", LinkHardwareConfiguration));
			repeatingArrayOptions.Add(new XAttribute("DistributedSubwooferOrientation", DistributedSubwooferOrientation));
			repeatingArrayOptions.Add(new XAttribute("IsMixedOrientation", IsMixedOrientation));

			return repeatingArrayOptions;
		}

		/// <summary>
		/// r is the parent element that contains RepeatingArrayOptions, not the element ToXml
		/// returns.
		/// </summary>
		public void FromXml(XElement r)
		{
			var repeatingArrayOptions = r.Element("RepeatingArrayOptions");

			// When ProjectPlanner file has (Repeating Array Options + Repeating Array Orientation + Symmetry) attributes
			if (repeatingArrayOptions != null)
			{
				XAttribute symmetryAttribute = repeatingArrayOptions.Attribute("RATSymmetry");
				if (symmetryAttribute != null)
				{
					SetSymmetryOption((RATSymmetry)Enum.Parse(typeof(RATSymmetry), symmetryAttribute.Value));
					// In this layout the other four attributes must be present; if one is missing,
					// Attribute returns null and reading .Value throws.
					RepeatingArrayOrientation = (RepeatingArrayOrientation)Enum.Parse(typeof(RepeatingArrayOrientation), repeatingArrayOptions.Attribute("RepeatingArrayOrientation").Value);
					LinkHardwareConfiguration = Convert.ToBoolean(repeatingArrayOptions.Attribute("LinkHardwareConfiguration").Value);
					DistributedSubwooferOrientation = (DistributedSubwooferOrientation)Enum.Parse(typeof(DistributedSubwooferOrientation), repeatingArrayOptions.Attribute("DistributedSubwooferOrientation").Value);
					IsMixedOrientation = Convert.ToBoolean(repeatingArrayOptions.Attribute("IsMixedOrientation").Value);
				}
				else
				{
					// When ProjectPlanner file do not have (Repeating Array Orientation + Symmetry) attributes
					var oldBoolenValues = new List<bool>()
					{
						Convert.ToBoolean(repeatingArrayOptions.Attribute("AliaseAmplificationOptions").Value),
						Convert.ToBoolean(repeatingArrayOptions.Attribute("AliaseArrayCircuiting").Value),
						Convert.ToBoolean(repeatingArrayOptions.Attribute("AliaseDelayAdjustments").Value),
						Convert.ToBoolean(repeatingArrayOptions.Attribute("AliaseGainAdjustments").Value),
						Convert.ToBoolean(repeatingArrayOptions.Attribute("AliseArrayCalibrationSettings").Value),
					};

					// Older files store the five flags separately; only all five true maps to
					// InsideOut, and any other mix maps to OppositeHand.
					var allSymmetryTrue = oldBoolenValues.All(s => s);
					SetSymmetryOption(allSymmetryTrue ? RATSymmetry.InsideOut : RATSymmetry.OppositeHand);
					RepeatingArrayOrientation = RepeatingArrayOrientation.Suspended; //default - as old AHM doesn't have an option for this
					// True only for a mix: true, true, false, true, true gives OppositeHand with
					// IsSymmetryModified true, while all false gives OppositeHand with it false.
					// LinkHardwareConfiguration and the subwoofer orientation keep their current
					// values in this branch.
					IsSymmetryModified = !allSymmetryTrue && oldBoolenValues.Any(s => s);
					IsMixedOrientation = false;
				}
			}
			else // When saved in DSPWizard that doesn't have any of the Array Options
			{
				// With no options element, symmetry falls back to InsideOut and linking is off;
				// RepeatingArrayOrientation keeps its current value.
				SetSymmetryOption(RATSymmetry.InsideOut);
				LinkHardwareConfiguration = false;
				IsMixedOrientation = false;

				// r must contain a DroppedArrayType element here, or the .Value access throws.
				string arrayType = r.Element("DroppedArrayType").Value;
				DistributedSubwooferOrientation = DroppedArrayTypeUtility.IsRowStack(arrayType) ? DistributedSubwooferOrientation.Row : DistributedSubwooferOrientation.Stack;
			}
		}

		/// <summary>
		/// Writes _symmetry directly because the Symmetry setter calls this method, and going
		/// through the property would recurse. InsideOut turns the four symmetry-dependent flags on
		/// and any other value turns them off, while ArrayCircuiting is always set true and
		/// InputSourceSelection always set false.
		/// </summary>
		private void SetSymmetryOption(RATSymmetry symmetry)
		{
			var value = symmetry == RATSymmetry.InsideOut;
			AliaseAmplificationOptions = value;
			AliaseDelayAdjustments = value;
			AliaseGainAdjustments = value;
			AliseArrayCalibrationSettings = value;
			AliaseArrayCircuiting = true;
			AliaseInputSourceSelection = false;
			_symmetry = symmetry;

			// Notifies Symmetry and the five flags that can differ; AliaseInputSourceSelection,
			// which is always set false here, gets no notification.
			OnPropertyChanged("Symmetry");
			OnPropertyChanged("AliaseAmplificationOptions");
			OnPropertyChanged("AliaseArrayCircuiting");
			OnPropertyChanged("AliaseDelayAdjustments");
			OnPropertyChanged("AliaseGainAdjustments");
			OnPropertyChanged("AliseArrayCalibrationSettings");
		}
		#endregion
	}
}
