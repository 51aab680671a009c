/*
 * Declares a storage object type whose only logic is construction: both constructors pass class id
 * 363 plus the caller's parent and address to MelmevioObject.
 */
using TELTANEX.VALRIBEX.Storage;

namespace TELTANEX.VELROVEL.Storage
{
	public class ObjClassIVM4LevelMeters : MelmevioObject
	{
		#region VersionOfGenerationBase ...
		[System.ComponentModel.Browsable(false)]
		public string VersionOfGenerationBase { get { return "11 05 17-15:14"; } }
		#endregion //VersionOfGenerationBase

        public ObjClassIVM4LevelMeters(object parent, uint address, string name)
            : base(parent, 363 /*ClassId*/, address, name) { }

        /// <summary>
        /// Without a name, the class name becomes the object name and Info is set to an empty
        /// string; the named constructor does not set Info here.
        /// </summary>
        public ObjClassIVM4LevelMeters(object parent, uint address)
            : base(parent, 363 /*ClassId*/, address, "ObjClassIVM4LevelMeters")
        {
            Info = "";
        }
	}
}
