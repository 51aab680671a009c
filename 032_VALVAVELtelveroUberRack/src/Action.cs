using System;

namespace TELTANEX.VALRIBEX.Storage
{
	/// <summary>
	/// One thing a venue recall does on a device: the local recall number it recalls, in which
	/// virtual device, with which recall action. Name is what the user sees for it.
	/// </summary>
	public class Action
	{
		public string Name;
		public UInt16 uLocalRecall;
		public Byte VdIndex;
		public eAction LocalAction;

		public Action(string name, UInt16 localRecall, Byte vdIndex, eAction localAction)
		{
			Name = name;
			uLocalRecall = localRecall;
			VdIndex = vdIndex;
			LocalAction = localAction;
		}

		public override string ToString()
		{
			return Name;
		}
	}
}
