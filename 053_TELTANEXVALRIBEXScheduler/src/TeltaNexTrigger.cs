/*
 * Keeps an event identifier and a target object address for a trigger, on top of a storage object
 * built from a class id and an address. The copy constructor reuses the source's class id, address
 * and parent and copies both fields. The Explorer overrides return fixed values and are hidden
 * from property grids.
 */
using System;
using Utilities;

namespace TELTANEX.VALRIBEX.Scheduler
{
	public class TeltaNexTrigger : TELTANEX.VALRIBEX.Storage.Object
	{
		protected Guid _eventId;
		protected IQNetAddress _eventObjAddress;

		protected enum TeltaNexTriggerAttributes
		{
			StartDateTime = 3,
			Recurrence = 4,
			Id = 5,
			ObjectAddress = 6
		}

		public TeltaNexTrigger(ushort classid, UInt32 address) :
			base(classid, address)
		{}

		public TeltaNexTrigger(ushort classid, UInt32 address, object parent) :
			base(classid, address, parent)
		{}

		public TeltaNexTrigger(TeltaNexTrigger inTrigger) :
			base(inTrigger.ClassID, inTrigger.Address, inTrigger.Parent)
		{
			_eventId = inTrigger._eventId;
			_eventObjAddress = inTrigger._eventObjAddress;
		}

		public Guid EventId
		{
			get
			{
				return _eventId;
			}

			set
			{
				_eventId = value;
			}
		}

		/// <summary>
		/// Being virtual, a subclass may compute this address instead of returning the stored
		/// field.
		/// </summary>
		public virtual IQNetAddress EventObjectAddress
		{
			get
			{
				return _eventObjAddress;
			}

			set
			{
				_eventObjAddress = value;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public override bool ExplorerLaunchPanels
		{
			get
			{
				return false;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public override bool ExplorerExclude
		{
			get
			{
				return true;
			}
		}
	}
}
