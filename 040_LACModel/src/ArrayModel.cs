using System.Linq;

namespace LACModel
{
	/// <summary>
	/// The boxes of one array and its placement. Speakers always holds MaxBoxes models (a GSoE
	/// project may have 144 boxes); NumBoxes says how many are in use. Boxes are stored from the
	/// one at the rigging on, index 0 being the top box of a flown array and the bottom box of a
	/// ground stack.
	/// </summary>
	public class ArrayModel
	{
		public const int MaxBoxes = 144;
		public const ClusterType DEFAULT_CLUSTERTYPE = ClusterType.Flown;

		public SpeakerModel[] Speakers = Enumerable.Range(0, MaxBoxes).Select(i => new SpeakerModel()).ToArray();
		public ClusterType ClusterType { get; set; }
		public int NumBoxes { get; set; }
		/// <summary>
		/// Tilt of the first box in degrees.
		/// </summary>
		public float Angle { get; set; }
		public float HorDistTop { get; set; }
		public float VerDistTop { get; set; }
		public bool HorizontalGSoEBoxes { get; set; }

		public ArrayModel() : this(DEFAULT_CLUSTERTYPE) { }
		public ArrayModel(ClusterType clusterType) { ClusterType = clusterType; }

		public bool IsFlown { get { return ClusterType == ClusterType.Flown || ClusterType == ClusterType.FlownSubs; } }
		/// <summary>
		/// Full-range speakers and subs together among the boxes in use.
		/// </summary>
		public bool IsMixed { get { var boxes = Speakers.Take(NumBoxes); return boxes.Any(s => s.IsSpeaker) && boxes.Any(s => s.IsSub); } }

		public int IndexOfFirstBox { get { return 0; } }
		/// <summary>
		/// The step from one box to the next, from the first box towards the one at the end.
		/// </summary>
		public int TraverseOneBox { get { return 1; } }
		public bool IsWithinBoundary(int index) { return index >= 0 && index < NumBoxes; }
		public SpeakerModel FirstBox { get { return Speakers[IndexOfFirstBox]; } }
		/// <summary>
		/// The last box in use; the first box when there are none.
		/// </summary>
		public SpeakerModel BoxAtEnd { get { return Speakers[NumBoxes > 0 ? NumBoxes - 1 : IndexOfFirstBox]; } }
	}
}
