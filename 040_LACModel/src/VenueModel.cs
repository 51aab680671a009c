/*
 * Holds the venue layout: up to 24 planes, a snapshot copy of them, nine frequency probes, a
 * range-finder point and display flags. Only the first NumPlanes entries of VenuePlanes are in
 * use, and DeletePlane shifts planes down to keep them packed. CopyPlanes refreshes
 * VenuePlanesCpy, and CheckPlaneCoords compares against it to detect coordinate edits. Probes
 * refer to planes by index, so deleting or resizing a plane also renumbers, moves or clears the
 * probes on it.
 */
using LACUtilities;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace LACModel
{
	public class VenueModel : INotifyPropertyChanged
	{
		public const int MaxPlanes = 24;
		public const int MaxProbes = 8;

		public VenuePlaneModel[] VenuePlanes = new VenuePlaneModel[MaxPlanes];
		public VenuePlaneModel[] VenuePlanesCpy = new VenuePlaneModel[MaxPlanes];

		public bool ShowArray = false;
		public bool ShowPlaneLabels = true;
		public bool IsDisplayCoordinates = true;
		public bool LockPlanes = false;

		/// <summary>
		/// Indexes 0 to 7 are individual probes; the extra index MaxProbes (8) backs ShowProbeAvg
		/// through its enabled flag, and the per-probe loops below stop before it.
		/// </summary>
		public ProbeModel[] FreqProbes = new ProbeModel[MaxProbes + 1];
		public PointFModel RangeFinderPt = new PointFModel();
		private int numPlanes = 0;

		#region observability hooks

		public event PropertyChangedEventHandler PropertyChanged;

		public virtual void OnPropertyChanged([CallerMemberName] string propertyName = "")
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
		#endregion

		public int NumPlanes
		{
			get { return numPlanes; }
			set
			{
				if (numPlanes == value) { return; }
				numPlanes = value;
				OnPropertyChanged("NumPlanes");
			}
		}

		public bool ShowProbeAvg
		{
			get { return FreqProbes[MaxProbes].enabled; }
			set
			{
				if (ShowProbeAvg == value) { return; }
				FreqProbes[MaxProbes].enabled = value;
				OnPropertyChanged("ShowProbeAvg");
			}
		}

		public VenueModel()
		{                    // Create the probes, the venue planes are created in the InitPlanesAndProbes routine             
			// Probes are created before InitPlanesAndProbes is called, because that method calls
			// Clear on each of them.
			for (var i = 0; i < FreqProbes.Length; ++i) { FreqProbes[i] = new ProbeModel(); }
			InitPlanesAndProbes();
		}

		public void InitPlanesAndProbes()
		{
			// Create the venue planes
			for (var i = 0; i < MaxPlanes; ++i) { VenuePlanes[i] = new VenuePlaneModel(); VenuePlanesCpy[i] = new VenuePlaneModel(); }

			VenuePlanes[0].InitFloor(3.048F, 0, 38.1F, 1.524F);
			NumPlanes = 1;

			// Initialize the frequency probes.
			for (var i = 0; i < FreqProbes.Length; ++i) { FreqProbes[i].Clear(); }

			// Only the first eight probes get a color; the probe at index 8 keeps whatever color
			// it already had.
			FreqProbes[0].color = ColorUtility.Instance.GetColor("FreqProbe1Color");
			FreqProbes[1].color = ColorUtility.Instance.GetColor("FreqProbe2Color");
			FreqProbes[2].color = ColorUtility.Instance.GetColor("FreqProbe3Color");
			FreqProbes[3].color = ColorUtility.Instance.GetColor("FreqProbe4Color");
			FreqProbes[4].color = ColorUtility.Instance.GetColor("FreqProbe5Color");
			FreqProbes[5].color = ColorUtility.Instance.GetColor("FreqProbe6Color");
			FreqProbes[6].color = ColorUtility.Instance.GetColor("FreqProbe7Color");
			FreqProbes[7].color = ColorUtility.Instance.GetColor("FreqProbe8Color");
		}

		public void InitGSoEPlanes()
		{
			// Overwrites the first four plane objects in place, so it relies on the planes created
			// by InitPlanesAndProbes; planes from index 4 up keep their old values.
			VenuePlanes[0].InitFloor(-1.524F, 6.096F, -1.524F, -6.096F);
			VenuePlanes[1].InitFloor(-5.7912F, 6.096F, -1.524F, 6.096F);
			VenuePlanes[2].InitFloor(-5.7912F, -6.096F, -1.524F, -6.096F);
			VenuePlanes[3].InitFloor(-5.7912F, 6.096F, -5.7912F, -6.096F);
			NumPlanes = 4;
		}

		public void CopyPlanes()
		{
			for (var i = 0; i < NumPlanes; ++i) { VenuePlanes[i].CopyInto(VenuePlanesCpy[i]); }
		}

		public void CopyInto(VenueModel vmDest)
		{
			PropertyHelper.CopyFrom(vmDest, this);

			// Duplicate the venue planes into the show file settings object.
			for (var i = 0; i < NumPlanes; ++i) { VenuePlanes[i].CopyInto(vmDest.VenuePlanes[i]); }

			// Duplicate the probes
			for (var i = 0; i < FreqProbes.Length; ++i) { FreqProbes[i].CopyInto(vmDest.FreqProbes[i]); }

			// RangeFinderPt is assigned by reference, so both models share one PointFModel object
			// afterwards, unlike the planes and probes, which are copied field by field.
			vmDest.RangeFinderPt = RangeFinderPt;
			vmDest.ShowArray = ShowArray;
			vmDest.ShowPlaneLabels = ShowPlaneLabels;
			vmDest.LockPlanes = LockPlanes;
			vmDest.IsDisplayCoordinates = IsDisplayCoordinates;
		}

		public bool CheckPlaneCoords()
		{
			// Check if any coords have changed from the last 'Apply'
			for (var j = 0; j < NumPlanes; ++j)
			{
				for (int i = 0; i < 4; i++)
				{
					// Uses exact float comparison over the four floor coordinates; it returns true
					// at the first mismatch and false when no in-use plane differs.
					if (VenuePlanes[j].CoordValFloor(i) != VenuePlanesCpy[j].CoordValFloor(i))
					{
						return true;
					}
				}
			}
			return false;
		}

		public void DeletePlane(int index)
		{
			if (NumPlanes == 1) { return; }

			//delete any probes in that plane
			for (var i = 0; i < MaxProbes; ++i)
			{
				if (ProbePlane(i) != index) { continue; }
				FreqProbes[i].Clear();
			}

			// Move the planes above the selected plane down
			for (var i = index; i < NumPlanes - 1; ++i)
			{
				VenuePlanes[i + 1].CopyInto(VenuePlanes[i]);
				for (var j = 0; j < MaxProbes; ++j)
				{
					if (ProbePlane(j) != i + 1) { continue; }
					FreqProbes[j].plane = i;
				}
			}

			// Set the top plane to the default 
			VenuePlanes[NumPlanes - 1].Zero();
			VenuePlanes[NumPlanes - 1].PlaneType = PlaneTypeEnum.Listening;
			VenuePlanes[NumPlanes - 1].IsStandingHt = true;

			NumPlanes--;
		}

		public int ProbePlane(int probeIndex)
		{
			return FreqProbes[probeIndex].plane;
		}

		public void DisableProbes()
		{
			foreach (ProbeModel probe in FreqProbes) { probe.Clear(); }
		}

		public bool CheckThatProbesStillWithinPlane(int i)
		{
			var retval = false;
			float planeLength = VenuePlanes[i].Length();
			double angle = VenuePlanes[i].Angle();

			for (var j = 0; j < MaxProbes; ++j)
			{
				ProbeModel probe = FreqProbes[j];
				if (!probe.enabled || probe.plane != i) { continue; }
				var prbDist = (float)FreqProbes[j].PosDist();
				// Keeps the probe's distance from the origin but puts it on the plane's current
				// angle, which Math.Cos and Math.Sin take as radians: a probe at (3, 4) on a plane
				// of length 10 and angle 0 moves to (5, 0), while a probe beyond the plane's
				// length is cleared.
				if (prbDist < planeLength)
				{
					probe.pos.X = (float)(prbDist * System.Math.Cos(angle));
					probe.pos.Y = (float)(prbDist * System.Math.Sin(angle));
				}
				else { probe.Clear(); }
				// The result is true when any enabled probe was on plane i, whether it was moved
				// or cleared.
				retval = true;
			}
			return retval;
		}
	}
}
