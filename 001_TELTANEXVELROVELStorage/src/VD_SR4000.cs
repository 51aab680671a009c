/*
 * Defines a slot device that only supplies type code 201 and an indexed name, such as "SR4000 Slot
 * 1", to its shared base. Its Dispose adds nothing to the base cleanup.
 */
using System.ComponentModel;

namespace TELTANEX.VELROVEL.Storage
{
    /// <summary>
    /// VD (SLOT device): “SR4000 Slot n” 
    /// </summary>
    public class VD_SR4000 : VD_SR4x00
    {

        //version of generation-line
        [Browsable(false)]
        public string VersionOfGeneration
        {
            get
            {
                return "11 05 17-15:14";
            }

        }

        /// <summary>
        /// This base takes the node, the type code and the slot index in that order.
        /// </summary>
        public VD_SR4000(TELTANEX.VALRIBEX.Storage.Node node, byte index)
            : base(node, 201, (byte)index)
        {
            this.Name = "SR4000 Slot " + index;
        }

        public override void Dispose()
        {
            base.Dispose();
        }

    }
}
