/*
 * Builds a node manager with one settings object, created with this manager as parent and
 * registered both in the inherited Objects list and in ObjectsDict. Unlike the slot devices,
 * Dispose here touches no Devices list: it only empties and drops the dictionary before calling
 * the base Dispose.
 */
using System;
using System.Collections.Generic;
using TELTANEX.VALRIBEX.Storage;

namespace TELTANEX.VELROVEL.Storage
{
	public class VD_McFly : VELROVELNodeManager
	{
		#region private member ...
		Dictionary <int, MelmevioObject> m_objectsDict;
		Obj_McFly_Channel_1_Settings m_channel1Settings;
		#endregion // private member

		#region VersionOfGenerationBase ...
		[System.ComponentModel.Browsable(false)]
		public string VersionOfGeneration { get { return "14 10 09-12:39"; } }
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

		#region Channel1Settings ...
		public Obj_McFly_Channel_1_Settings Channel1Settings
		{
			get { return m_channel1Settings; }
			// Replacing the object through this setter leaves the old one in Objects and
			// ObjectsDict.
			set { m_channel1Settings = value; }
		}
		#endregion // Channel1Settings

		#region void Dispose() ...
		/// <summary>
		/// After this runs, ObjectsDict returns null.
		/// </summary>
		public override void Dispose()
		{
			// stop watching our objects
            if( m_objectsDict != null )
            { 
                m_objectsDict.Clear();
                m_objectsDict = null;
            }
			
			base.Dispose();
		} // void Dispose()
		#endregion // void Dispose()


        #region VD_McFly ...
        /// <summary>generiert von ObjectEditor</summary>
		public VD_McFly(Node node)
			: base(
			215,
			node)
		{
			Name = "McFly";
			ObjectsDict = new Dictionary<int, MelmevioObject>();
			Channel1Settings = new Obj_McFly_Channel_1_Settings(this);
			this.Objects.Add(Channel1Settings);
			// The dictionary is new and empty, so the settings object is stored under key 0.
			ObjectsDict.Add(ObjectsDict.Count, Channel1Settings);
		}
		#endregion // VD_McFly
	} // class VD_McFly
}
