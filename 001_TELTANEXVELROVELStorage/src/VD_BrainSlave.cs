/*
 * Builds the virtual device for one slot holding a single child object, created with this device
 * as parent and registered in the inherited Objects list and in ObjectsDict. Dispose first
 * disposes and empties the inherited Devices list, then empties and drops the dictionary, then
 * calls the base Dispose.
 */
using System;
using System.Collections.Generic;
using TELTANEX.VALRIBEX.Storage;

namespace TELTANEX.VELROVEL.Storage
{
	public class VD_BrainSlave : VELROVELVirtualDevice
	{
		#region private member ...
		/// <summary>
		/// Created by the constructor and set to null by Dispose.
		/// </summary>
		Dictionary <int, MelmevioObject> m_objectsDict;
		Obj_Brain_Slave m_Obj_Brain_Slave;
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

		#region Obj_Brain_Slave ...
		[System.ComponentModel.Browsable(false)]
		public Obj_Brain_Slave Obj_Brain_Slave
		{
			get { return m_Obj_Brain_Slave; }
			// Assigning a new object here does not register it in Objects or ObjectsDict.
			set { m_Obj_Brain_Slave = value; }
		}
		#endregion // Obj_Brain_Slave

		#region void Dispose() ...
		public override void Dispose()
		{
            
			// stop watching our objects
            if( Devices != null )
            { 
                // Null entries in Devices are skipped.
                foreach( VELROVELDevice dev in Devices )
                { 
                    if( dev != null )
                    { 
                        dev.Dispose();
                    } // if( dev != null )
                } // foreach( VELROVELDevice dev in Devices )
                Devices.Clear();
            }
            // After this block ObjectsDict returns null.
            if (m_objectsDict != null)
            {
                m_objectsDict.Clear();
                m_objectsDict = null;
            }
			
			base.Dispose();
		} // void Dispose()
		#endregion // void Dispose()


        #region VD_BrainSlave ...
        /// <summary>generiert von ObjectEditor</summary>
        public VD_BrainSlave(Node node, byte index)
			: base(
			702,
            index,
			node)
		{
			// For example, index 0 gives "BrainSlave Slot 0".
			Name = "BrainSlave Slot " + index.ToString();
            ObjectsDict = new Dictionary<int, MelmevioObject>();
			Obj_Brain_Slave = new Obj_Brain_Slave(this);
			this.Objects.Add(Obj_Brain_Slave);
			// The dictionary is empty at this point, so the child gets key 0.
			ObjectsDict.Add(ObjectsDict.Count, Obj_Brain_Slave);
		}
		#endregion // VD_BrainSlave
	} // class VD_BrainSlave
} 
