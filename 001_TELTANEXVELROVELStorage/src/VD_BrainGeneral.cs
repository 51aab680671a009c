/*
 * Builds the virtual device for one slot with three child objects, each created with this device
 * as parent and registered both in the inherited Objects list and in ObjectsDict. Typed properties
 * keep direct handles to the three children. Dispose reverses the setup in a fixed order: it
 * disposes and empties the inherited Devices list, empties and drops the dictionary, and only then
 * calls the base Dispose.
 */
using System;
using System.Collections.Generic;
using TELTANEX.VALRIBEX.Storage;

namespace TELTANEX.VELROVEL.Storage
{
	public class VD_BrainGeneral : VELROVELVirtualDevice
	{
		#region private member ...
		/// <summary>
		/// Filled only by the constructor and set to null by Dispose.
		/// </summary>
		Dictionary <int, MelmevioObject> m_objectsDict;
		Obj_Brain_Generic m_Obj_Brain_Generic;
		Obj_Brain_Device m_Obj_Brain_Device;
		Obj_Brain_Meters m_Obj_Brain_Meters;
		#endregion // private member

		#region VersionOfGenerationBase ...
		[System.ComponentModel.Browsable(false)]
		public string VersionOfGeneration { get { return "11 05 17-15:14"; } }
		#endregion // VersionOfGenerationBase

		#region ObjectsDict ...
		/// <summary>
		/// Dictionary of all nodes in this node manager
		/// key: Nr. des Match-Knotens, value: MelmevioKnotenObjekt (1.Level)
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.ReadOnly(true)]
		public Dictionary<int, MelmevioObject> ObjectsDict
		{
			get { return m_objectsDict; }
			private set { m_objectsDict = value; }
		}
		#endregion // ObjectsDict

		#region Obj_Brain_Generic ...
		[System.ComponentModel.Browsable(false)]
		public Obj_Brain_Generic Obj_Brain_Generic
		{
			get { return m_Obj_Brain_Generic; }
			// The setters replace only the field; a new object assigned here is not added to
			// Objects or ObjectsDict, which keep the earlier one.
			set { m_Obj_Brain_Generic = value; }
		}
		#endregion // Obj_Brain_Generic

		#region Obj_Brain_Device ...
		[System.ComponentModel.Browsable(false)]
		public Obj_Brain_Device Obj_Brain_Device
		{
			get { return m_Obj_Brain_Device; }
			set { m_Obj_Brain_Device = value; }
		}
		#endregion // Obj_Brain_Device

		#region Obj_Brain_Meters ...
		[System.ComponentModel.Browsable(false)]
		public Obj_Brain_Meters Obj_Brain_Meters
		{
			get { return m_Obj_Brain_Meters; }
			set { m_Obj_Brain_Meters = value; }
		}
		#endregion // Obj_Brain_Meters

		#region void Dispose() ...
		public override void Dispose()
		{
            
			// stop watching our objects
            if( Devices != null )
            { 
                // Null entries in Devices are skipped rather than disposed.
                foreach( VELROVELDevice dev in Devices )
                { 
                    if( dev != null )
                    { 
                        dev.Dispose();
                    } // if( dev != null )
                } // foreach( VELROVELDevice dev in Devices )
                Devices.Clear();
            }
            // After this block ObjectsDict returns null, so nothing may use it once the device is
            // disposed.
            if (m_objectsDict != null)
            {
                m_objectsDict.Clear();
                m_objectsDict = null;
            }
			
			base.Dispose();
		} // void Dispose()
		#endregion // void Dispose()


        #region VD_BrainGeneral ...
        /// <summary>generiert von ObjectEditor</summary>
        public VD_BrainGeneral(Node node, byte index)
			: base(
			701,
            index,
			node)
		{
			// For example, index 3 gives the name "BrainGeneral Slot 3".
			Name = "BrainGeneral Slot " + index.ToString();
            // The dictionary has to exist before the first Add below.
            ObjectsDict = new Dictionary<int, MelmevioObject>();
			Obj_Brain_Generic = new Obj_Brain_Generic(this);
			this.Objects.Add(Obj_Brain_Generic);
			// The key is the count before the add, so the children get keys 0, 1 and 2 in creation
			// order; reordering these lines changes which child has which key.
			ObjectsDict.Add(ObjectsDict.Count, Obj_Brain_Generic);
			Obj_Brain_Device = new Obj_Brain_Device(this);
			this.Objects.Add(Obj_Brain_Device);
			ObjectsDict.Add(ObjectsDict.Count, Obj_Brain_Device);
			Obj_Brain_Meters = new Obj_Brain_Meters(this);
			this.Objects.Add(Obj_Brain_Meters);
			ObjectsDict.Add(ObjectsDict.Count, Obj_Brain_Meters);
		}
		#endregion // VD_BrainGeneral
	} // class VD_BrainGeneral
} 
