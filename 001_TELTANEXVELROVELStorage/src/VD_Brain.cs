using System.Collections.Generic;
using TELTANEX.VALRIBEX.Storage;

namespace TELTANEX.VELROVEL.Storage
{
	/// <summary>
	/// Node manager created with id 700 and named "Brain". The constructor never creates
	/// ObjectsDict, so it stays null unless it is assigned.
	/// </summary>
	public class VD_Brain : VELROVELNodeManager
	{
		#region private member ...
		Dictionary <int, MelmevioObject> m_objectsDict;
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

		#region void Dispose() ...
		public override void Dispose()
		{
			// stop watching our objects
            if( m_objectsDict != null )
            { 
                // Clearing and then nulling makes a repeated Dispose skip this block.
                m_objectsDict.Clear();
                m_objectsDict = null;
            }
			
			// The base is disposed last, after this class has released its own dictionary.
			base.Dispose();
		} // void Dispose()
		#endregion // void Dispose()


        #region VD_Brain ...
        /// <summary>generiert von ObjectEditor</summary>
		public VD_Brain(Node node)
			: base(
			700,
			node)
		{
			Name = "Brain";
		}
		#endregion // VD_Brain

	} // class VD_Brain
} 
