/*
 * Declares a storage object type whose constructors both hand class id 362, with the caller's
 * parent and address, to MelmevioObject.
 */
using TELTANEX.VALRIBEX.Storage;

namespace TELTANEX.VELROVEL.Storage
{
	public class ObjClassIVM4Audio : MelmevioObject
	{
		#region VersionOfGenerationBase ...
		[System.ComponentModel.Browsable(false)]
		public string VersionOfGenerationBase { get { return "11 05 17-15:14"; } }
		#endregion //VersionOfGenerationBase

        public ObjClassIVM4Audio(object parent, uint address, string name)
            : base(parent, 362 /*ClassId*/, address, name) { }

        /// <summary>
        /// Without a name, the class name is used as the object name and Info is set to an empty
        /// string; the named constructor leaves Info to the base.
        /// </summary>
        public ObjClassIVM4Audio(object parent, uint address)
            : base(parent, 362 /*ClassId*/, address, "ObjClassIVM4Audio")
        {
            Info = "";
        }
	}
}
