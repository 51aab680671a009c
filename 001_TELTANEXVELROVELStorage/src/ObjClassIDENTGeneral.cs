/*
 * Declares a storage object type whose only logic is construction: both constructors pass class id
 * 366 plus the caller's parent and address to MelmevioObject.
 */
using TELTANEX.VALRIBEX.Storage;

namespace TELTANEX.VELROVEL.Storage
{
	public class ObjClassIDENTGeneral : MelmevioObject
	{
		#region VersionOfGenerationBase ...
		[System.ComponentModel.Browsable(false)]
		public string VersionOfGenerationBase { get { return "11 05 17-15:14"; } }
		#endregion //VersionOfGenerationBase

        public ObjClassIDENTGeneral(object parent, uint address, string name)
            : base(parent, 366 /*ClassId*/, address, name) { }

        /// <summary>
        /// Without a name, the class name becomes the object name and Info is set to an empty
        /// string; the named constructor does not set Info here.
        /// </summary>
        public ObjClassIDENTGeneral(object parent, uint address)
            : base(parent, 366 /*ClassId*/, address, "ObjClassIDENTGeneral")
        {
            Info = "";
        }
	}
}
