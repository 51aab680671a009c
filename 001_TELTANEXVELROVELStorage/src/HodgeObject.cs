using System.ComponentModel;
using Object = TELTANEX.VALRIBEX.Storage.Object;

namespace TELTANEX.VELROVEL.Storage
{
    /// <summary>
    /// Base of the generated wireless objects: a Storage object with a class id, address and
    /// name under its parent (a virtual device or another object).
    /// </summary>
    public class HodgeObject : Object
    {
        public HodgeObject(object parent, ushort classId, uint address, string name)
            : base(classId, address, parent)
        {
            Name = name;
        }

        /// <summary>Describing text shown as help for this object.</summary>
        [Browsable(false)]
        public string Info { get; set; }

        /// <summary>True keeps the object out of the explorer tree.</summary>
        [Browsable(false)]
        public bool ExplorerExcludeHelper { get; set; }

        public override bool ExplorerExclude
        {
            get { return ExplorerExcludeHelper; }
        }
    }
}
