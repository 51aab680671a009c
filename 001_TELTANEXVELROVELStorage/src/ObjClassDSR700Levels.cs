/*
 * Declares a storage object type whose only logic is construction: both constructors pass class id
 * 369 plus the caller's parent and address to MelmevioObject.
 */
using TELTANEX.VALRIBEX.Storage;

namespace TELTANEX.VELROVEL.Storage
{
	public class ObjClassDSR700Levels : MelmevioObject
	{
		#region VersionOfGenerationBase ...
		[System.ComponentModel.Browsable(false)]
		public string VersionOfGenerationBase { get { return "11 05 17-15:14"; } }
		#endregion //VersionOfGenerationBase

        public ObjClassDSR700Levels(object parent, uint address, string name)
            : base(parent, 369 /*ClassId*/, address, name) { }

        /// <summary>
        /// Without a name, the class name becomes the object name and Info is set to an empty
        /// string; the named constructor does not set Info here.
        /// </summary>
        public ObjClassDSR700Levels(object parent, uint address)
            : base(parent, 369 /*ClassId*/, address, "ObjClassDSR700Levels")
        {
            Info = "";
        }
	}
}
