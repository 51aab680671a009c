/*
 * Declares a storage object type whose code only fixes construction: both constructors pass class
 * id 373 to MelmevioObject along with the caller's parent and address.
 */
using TELTANEX.VALRIBEX.Storage;

namespace TELTANEX.VELROVEL.Storage
{
	public class ObjClassDSR700Channel : MelmevioObject
	{
		#region VersionOfGenerationBase ...
		[System.ComponentModel.Browsable(false)]
		public string VersionOfGenerationBase { get { return "11 05 17-15:14"; } }
		#endregion //VersionOfGenerationBase

        public ObjClassDSR700Channel(object parent, uint address, string name)
            : base(parent, 373 /*ClassId*/, address, name) { }

        /// <summary>
        /// Without a name, the class name becomes the object name and Info is set to an empty
        /// string; the named constructor does not set Info here.
        /// </summary>
        public ObjClassDSR700Channel(object parent, uint address)
            : base(parent, 373 /*ClassId*/, address, "ObjClassDSR700Channel")
        {
            Info = "";
        }
	}
}
