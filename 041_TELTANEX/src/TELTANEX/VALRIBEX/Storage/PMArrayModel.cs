using TELTANEX.VALRIBEX.Storage.Interfaces;
using Foundation;
using System;
using Foundation.Interfaces;
using System.Xml.Linq;
using System.Linq;

namespace TELTANEX.VALRIBEX.Storage
{
	/// <summary>
	/// This class extends the a nested collection of Speaker Array
	/// objects to behave as a PM (Portable Matrix) Array.
	/// Specifically, it is identified as being a contiguully-populated
	/// grid via the associated interface, and it always inverts the
	/// Y axis.
	/// </summary>
	public class PMArrayModel : StackableSpeakerContainer
	{
		public string XmlLabel => XML_LABEL;

		/// <summary>
		/// An array stacked on the end of a line array is drawn turned a quarter turn; any other
		/// array is drawn as it is.
		/// </summary>
		public System.Windows.Media.Transform StackedOnEndTransform =>
			IsStackedOnEnd ? (System.Windows.Media.Transform)new System.Windows.Media.RotateTransform(90) : System.Windows.Media.Transform.Identity;

		/// <summary>
		/// This is always a PM Array
		/// </summary>
		public override DeviceContainerType ContainerType => DeviceContainerType.PMArray;

		#region Constructors

		/// <summary>
		/// Primary constructor
		/// </summary>
		/// <param name="name">The Nickname for the associated device</param>
		/// <param name="key">An IEquatable key that uniquely identifies this instance</param>
		/// <param name="invertYAxis">Determines if the Y Axis should be inverted</param>
		/// <param name="isStackedOnEnd">Determines if the array is stacked on the end of a line array</param>
		public PMArrayModel(string name, IVenueElementKey key = null, bool invertYAxis = true, bool isStackedOnEnd = false) : base(name, key, invertYAxis, isStackedOnEnd)
		{
			// Letters are checked in order C, R, L, so a name holding more than one of them takes
			// the first match; "LCR" gives Center. The match is case-sensitive.
			if (name.Contains("C"))
			{
				AssociatedRackOrientation = HouseOrientation.Center;
			}
			else if (name.Contains("R"))
			{
				AssociatedRackOrientation = HouseOrientation.Right;
			}
			else if (name.Contains("L"))
			{
				AssociatedRackOrientation = HouseOrientation.Left;
			}
			else if (isStackedOnEnd)
			{
				AssociatedRackOrientation = HouseOrientation.Center;
			}
			else
			{
				AssociatedRackOrientation = HouseOrientation.None;
			}
		}

		private bool _disposed = false;

		#endregion

		#region Overrides

		/// <summary>
		/// Traditional IDispoable class pattern
		/// </summary>
		public override void Dispose()
		{
			// Guards against a second Dispose call disposing the base twice.
			if (!_disposed)
			{
				base.Dispose();
				_disposed = true;
			}
		}

		/// <summary>
		/// Do we need to spawn a LAL at any point?
		/// </summary>
		public virtual bool IsLACCompatible
		{
			get
			{
				// True only when the helper finds every speaker in this array suits the line-array
				// option.
				return SpeakerArrayHelpers.AllLACCompatible(this); ;
			}
		}

		protected override void AssignNewRackTemplate(IRackTemplate newRackTemplate = null)
		{
			SpeakerArrayHelpers.AssignRackTemplate(ref _rackTemplate, newRackTemplate, this);
		}

		/// <summary>
		/// Assigns and keeps track of Owner data (Speaker Array)
		/// </summary>
		/// <param name="n">The model object that will physically reside in the Pan/Tilt container</param>
		public override void Add(IVenueItem n)
		{
			base.Add(n);
		}

		/// <summary>
		/// Removes an item from the IArrayModel
		/// </summary>
		/// <param name="item">The item to remove</param>
		public override void Remove(IVenueItem item)
		{
			// A null item is ignored rather than passed to the base.
			if (item == null)
				return;

			base.Remove(item);
		}

		/// <summary>
		/// PM arrays never keep an empty column: a request of 0 or a negative count becomes 1
		/// before the base resize runs.
		/// </summary>
		public override void ResizeColumn(int index, int rows)
		{
			// Set a minimum count of 1 for PM arrays
			if (rows < 1)
				rows = 1;

			base.ResizeColumn(index, rows);
		}

		/// <summary>
		/// The Type and IsStackedOnEnd attributes are set before the base class adds its data, so
		/// the base can still overwrite them.
		/// </summary>
		protected override void AddUniqueXmlData(XElement element)
		{
			element.SetAttributeValue("Type", XmlLabel);
			element.SetAttributeValue("IsStackedOnEnd", IsStackedOnEnd.ToString());
			base.AddUniqueXmlData(element);
		}

		public override void FromXml(XElement element)
		{
			base.FromXml(element);
		}

		#endregion
	}
}
