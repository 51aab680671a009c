using System;
using System.Collections.Generic; //needed for the List<> collection type
using System.Linq;

using Foundation;
using TELTANEX.VALRIBEX.Storage;


namespace VALVAVEL.telvero.UberRack
{
	/// <summary>
	/// PresetUberRackObject is the base class for all Preset objects that the backplane handles
	/// </summary>
	public class PresetUberRackObject : UberRackObject
	{
		public PresetUberRackObject( ushort classID, byte col, byte row, VirtualDevice vd ) : base( classID, col, row, vd )
		{
		}
		
		/// <summary>
		/// Creates and returns an instance of this class
		/// </summary>
		/// <param name="col">horizontal position</param>
		/// <param name="row">vertical position</param>
		/// <param name="vd">the virtual device to attach this modcard object to</param>
		/// <returns>an instance of this object</returns>
		static public PresetUberRackObject CreateInstance( uint len, byte col, byte row, VirtualDevice vd )
		{
			return new PresetUberRackObject( 231, col, row, vd );
		}

		/// <summary>
		/// copy constructor
		/// </summary>
		/// <param name="obj">object to copy from</param>
		public PresetUberRackObject( PresetUberRackObject obj ) : base( obj )
		{
		}

		public override bool isSameClass( ushort classID )
		{
			// Matches only the class ID that CreateInstance passes to the constructor.
			if ( classID == 231 )
				return true;

			return false;
		}

		/// <summary>
		/// Validates changes sent to the state variables.
		/// </summary>
		/// <param name="val">The value they are being set to.</param>
		/// <param name="sv">The state variable.</param>
		public override object ValidateSVs( object val, StateVariable sv )
		{
			// Assumes index 0 holds the low bound and index 1 the high bound; a different order
			// would clamp the wrong variable.
			UberRackSV lowSV = (UberRackSV)StateVariables[ 0 ];
			UberRackSV highSV = (UberRackSV)StateVariables[ 1 ];

			if( sv == lowSV )
			{
				// Compares in unit values, not raw values, so the bound check matches what the
				// user sees.
				double newLow = sv.ValueToUnitValue( val );
				double high = highSV.UnitValue;

				// Clamps a low value above the current high back to the high, so the pair never
				// crosses; e.g. high 3.0 and a requested low 5.0 stores 3.0.
				return newLow > high ? sv.UnitValueToValue( high ) : val;
			}
			else
			{
				double low = lowSV.UnitValue;

				// Any variable other than the low one is treated as the high bound and clamped up
				// to the current low; e.g. low 2.0 and a requested high 1.0 stores 2.0.
				return sv.ValueToUnitValue( val ) < low ? sv.UnitValueToValue( low ) : val;
			}
		}

		public override UberRackObject.ObjectType Type
		{
			get { return UberRackObject.ObjectType.None; }
		}
		
		public override UInt32 len
		{
			get
			{
				return 1;
			}
		}
		
	}
	
	/// <summary>
	/// MeterUberRackObject is the base class for all Meter objects that the backplane handles
	/// </summary>
	public class MeterUberRackObject : UberRackObject
	{
		public MeterUberRackObject( ushort classID, byte col, byte row, VirtualDevice vd ) : base( classID, col, row, vd )
		{
		}
		
		/// <summary>
		/// Creates and returns an instance of this class
		/// </summary>
		/// <param name="col">horizontal position</param>
		/// <param name="row">vertical position</param>
		/// <param name="vd">the virtual device to attach this modcard object to</param>
		/// <returns>an instance of this object</returns>
		static public MeterUberRackObject CreateInstance( uint len, byte col, byte row, VirtualDevice vd )
		{
			return new MeterUberRackObject( 245, col, row, vd );
		}

		/// <summary>
		/// copy constructor
		/// </summary>
		/// <param name="obj">object to copy from</param>
		public MeterUberRackObject( MeterUberRackObject obj ) : base( obj )
		{
		}

		public override bool isSameClass( ushort classID )
		{
			// Matches only the class ID that CreateInstance passes to the constructor.
			if ( classID == 245 )
				return true;

			return false;
		}

		public override UberRackObject.ObjectType Type
		{
			get { return UberRackObject.ObjectType.None; }
		}

		public override Foundation.eObjectIcons ExplorerIcon
		{
			get
			{
				return Foundation.eObjectIcons.esOrange;
			}
		}

		public override UInt32 len
		{
			get
			{
				return 1;
			}
		}
		
		/// <summary>
		/// With meter subscription on, the base class handles the attach; otherwise only ATTACHABLE
		/// variables are counted here so SubscribeMeters knows whether any display needs data.
		/// </summary>
		public override void SvAttached(object Sender, StateVariable sv, int count)
		{
			// Check for the metering flag
			if ( ( (UberRackNode) Node ).SubscribeToMeters )
			{
				base.SvAttached(Sender, sv, count);
			}
			else
			{
				// checking for the ATTACHABLE flag (not METING) because we are activley subscribing.
				if ( ( sv.Flags & SVFlags.ATTACHABLE ) != 0 )
					this._AttachedSensorCount++;
			}
		}
		/// <summary>
		/// Must mirror SvAttached exactly, or the attached count drifts and meters stay subscribed
		/// or never subscribe.
		/// </summary>
		public override void SvDetached( object Sender, StateVariable sv, int count )
		{
			// Check for the metering flag
			if( ( (UberRackNode)Node ).SubscribeToMeters )
			{
				base.SvDetached( Sender, sv, count );
			}
			else
			{
				// checking for the ATTACHABLE flag (not METING) because we are activley subscribing.
				if( ( sv.Flags & SVFlags.ATTACHABLE ) != 0 )
					this._AttachedSensorCount--;
			}
		}

		/// <summary>
		/// subscribe for our state variables
		/// </summary>
		public void SubscribeMeters()
		{
			// Sends nothing when no display is attached, so idle meters create no traffic.
			if ( this._AttachedSensorCount > 0 )
				Messaging.SendSvSubscribeAll( Messaging.MyAddress, TELTANEX.VALRIBEX.Messaging.Protocol.SubscribeFlags.METTING, 10, true, this.IQAddress, Messaging.MyAddress );
		}

		/// <summary>
		/// unsubscribe for our state variables
		/// </summary>
		public void UnsubscribeMeters()
		{
			// Uses the same count test as SubscribeMeters, so an unsubscribe is sent only when a
			// subscribe would have been sent for the same count.
			if ( this._AttachedSensorCount > 0 )
				Messaging.SendSvUnSubscribeAll( Messaging.MyAddress, TELTANEX.VALRIBEX.Messaging.Protocol.SubscribeFlags.METTING, this.IQAddress, Messaging.MyAddress);
		}
	}

}
