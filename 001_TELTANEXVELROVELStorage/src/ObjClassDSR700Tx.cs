/*
 * Declares a storage object type whose constructors both hand class id 370, with the caller's
 * parent and address, to MelmevioObject.
 */
using TELTANEX.VALRIBEX.Storage;

namespace TELTANEX.VELROVEL.Storage
{
	public class ObjClassDSR700Tx : MelmevioObject
	{
		#region VersionOfGenerationBase ...
		[System.ComponentModel.Browsable(false)]
		public string VersionOfGenerationBase { get { return "11 05 17-15:14"; } }
		#endregion //VersionOfGenerationBase

        public ObjClassDSR700Tx(object parent, uint address, string name)
            : base(parent, 370 /*ClassId*/, address, name) { }

        /// <summary>
        /// Without a name, the class name is used as the object name and Info is set to an empty
        /// string; the named constructor leaves Info to the base.
        /// </summary>
        public ObjClassDSR700Tx(object parent, uint address)
            : base(parent, 370 /*ClassId*/, address, "ObjClassDSR700Tx")
        {
            Info = "";
        }
	}
}
