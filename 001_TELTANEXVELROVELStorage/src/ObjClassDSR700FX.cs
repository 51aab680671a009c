/*
 * Declares a storage object type whose constructors both hand class id 372, with the caller's
 * parent and address, to MelmevioObject.
 */
using TELTANEX.VALRIBEX.Storage;

namespace TELTANEX.VELROVEL.Storage
{
	public class ObjClassDSR700FX : MelmevioObject
	{
		#region VersionOfGenerationBase ...
		[System.ComponentModel.Browsable(false)]
		public string VersionOfGenerationBase { get { return "11 05 17-15:14"; } }
		#endregion //VersionOfGenerationBase

        public ObjClassDSR700FX(object parent, uint address, string name)
            : base(parent, 372 /*ClassId*/, address, name) { }

        /// <summary>
        /// Without a name, the class name is used as the object name and Info is set to an empty
        /// string; the named constructor leaves Info to the base.
        /// </summary>
        public ObjClassDSR700FX(object parent, uint address)
            : base(parent, 372 /*ClassId*/, address, "ObjClassDSR700FX")
        {
            Info = "";
        }
	}
}
