using System.Linq;

namespace LACModel
{
	/// <summary>
	/// The boxes of one array and its placement. Speakers always holds MaxBoxes models (a GSoE
	/// project may have 144 boxes); NumBoxes says how many are in use. Boxes are stored top down,
	/// so a ground stack (whose filter rows FileIO keeps in reverse box order) is walked from its
	/// last stored box, the one on the floor, upwards.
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

		private bool IsGroundStack { get { return ClusterType == ClusterType.GroundStack; } }
		public int IndexOfFirstBox { get { return IsGroundStack && NumBoxes > 0 ? NumBoxes - 1 : 0; } }
		/// <summary>
		/// The step from one box to the next, from the first box towards the one at the end.
		/// </summary>
		public int TraverseOneBox { get { return IsGroundStack ? -1 : 1; } }
		public bool IsWithinBoundary(int index) { return index >= 0 && index < NumBoxes; }
		public SpeakerModel FirstBox { get { return Speakers[IndexOfFirstBox]; } }
		/// <summary>
		/// The box at the other end from the first one; the first box when there are none.
		/// </summary>
		public SpeakerModel BoxAtEnd { get { return Speakers[IsGroundStack || NumBoxes == 0 ? 0 : NumBoxes - 1]; } }
	}
}
