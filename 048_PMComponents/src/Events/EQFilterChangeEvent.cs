/*
 * Two message types, each carrying only a group's Guid.
 */
using System;

namespace PMComponents.Events
{
	public class EQFilterChangedEvent
	{
		public Guid GroupGuid { get; set; }
	}
	public class CalibrationFilterChangedEvent
	{
		public Guid GroupGuid { get; set; }
	}
}
