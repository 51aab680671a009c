using System.Collections.Generic;
using TELTANEX.VALRIBEX.Networking;

namespace TELTANEX.VALRIBEX.Storage
{
	/// <summary>
	/// The venue recalls a device holds, in the order it reports them: each venue recall number
	/// with the local recalls it maps to.
	/// </summary>
	public class VenueTable
	{
		private List<VenueRecall> _Collection = new List<VenueRecall>();

		public List<VenueRecall> Collection
		{
			get { return _Collection; }
		}

		/// <summary>
		/// Rebuilds the table from the device's mappings; mappings of one venue recall number
		/// become the actions of one venue recall, each recalling its local preset in the given
		/// virtual device.
		/// </summary>
		public void Load(VenueMapping[] mappings, byte vdIndex, eAction localAction)
		{
			_Collection.Clear();
			foreach (VenueMapping m in mappings)
			{
				VenueRecall vr = _Collection.Find(r => r.uVenueRecall == m.VenueRecall);
				if (vr == null)
				{
					vr = new VenueRecall(m.VenueRecall);
					_Collection.Add(vr);
				}
				vr.Actions.Add(new Action(m.LocalRecall.ToString(), m.LocalRecall, vdIndex, localAction));
			}
		}
	}
}
