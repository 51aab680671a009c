using AccessControl;
using System;
using System.Linq;
using System.Collections.Generic;
using TELTANEX.VALRIBEX.Storage;
using Foundation;
using Foundation.Interfaces;

namespace CyriTix
{
    /// <summary>
    /// Class intended to be the base for all Crown NodeManager classes.
    /// </summary>
    public class CrownBaseNodeManager : NodeManager
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="classID">Seldevel Product ClassID</param>
        /// <param name="node">Owning node</param>
        public CrownBaseNodeManager(UInt16 classID, Node node) : base(classID, node, (IVenueElementKey)null)
        {
        }

        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="nm">Base node manager to copy.</param>
        public CrownBaseNodeManager(NodeManager nm) : base(nm)
        {
        }

        #endregion Constructor

        #region Members

        /// <summary>
        /// Return an array of the Access Control Device Functions defined for the object.  The AccessControlDevices property will
        /// call this virtual method to add the functions to its object.
        /// Override from NodeManager.
        /// </summary>
        /// <returns>An ACDeviceFunctionInfo array containing all object functions.</returns>
        public override AccessControlDeviceFunctionInfo[] GetACDeviceFunctions()
        {
            // skip the first function
            var funcs = base.GetACDeviceFunctions();
            // The result drops the first base function and shifts the rest down one slot, so an
            // array of length n yields n - 1 entries; an empty base array would make the length -1
            // and throw.
            var retVal = new AccessControlDeviceFunctionInfo[funcs.Length - 1];
            for (int i = 0; i < funcs.Length - 1; i++)
            {
                // Index i + 1 skips base entry 0; for a base array of four, entries 1, 2 and 3
                // land in slots 0, 1 and 2.
                retVal[i] = funcs[i+1];
            }

            return retVal;
        }

        /// <summary>
        /// Build a list of SV IDs and associated attribute codes for Set Many / Get Many Attributes messages.
        /// </summary>
        /// <param name="svList">Out parameter containing a list of SV IDs.</param>
        /// <param name="attrList">Out parameter containing a list of attribute codes.</param>
        private void BuildSVAttributeList(out UInt16[] svList, out UInt16[][] attrList)
        {
            var sVs = new List<UInt16>();
            var attributes = new List<UInt16[]>();

            // Only settings that are not developer parameters, sensors or firmware-only are
            // listed, in ID order, so both the send and the get requests cover the same IDs in the
            // same order.
            var updatableSVs = from CrownBaseSV csv in this.StateVariables.IDOrderedCollection
                               where csv.DevParam == false && csv.IsSensor == false && csv.FirmwareOnly == false
                               select csv;
            foreach (var ubSV in updatableSVs)
            {
                sVs.Add(ubSV.ID);
                // Each ID gets its own three-code array, eatMin, eatMax then eatStepSize, so the attribute
                // list stays index-aligned with the ID list.
                attributes.Add(new UInt16[] { (UInt16)eAttributeType.eatMin, (UInt16)eAttributeType.eatMax, (UInt16)eAttributeType.eatStepSize });
            }

            svList = sVs.ToArray();
            attrList = attributes.ToArray();
        }

        /// <summary>
        /// Send the current min / max / stepsize values to the processor.
        /// </summary>
        public void SendSetSVAttributes()
        {
            UInt16[] ids;
            UInt16[][] attributes;
            BuildSVAttributeList(out ids, out attributes);
            // No request is sent when no setting qualifies, which avoids an empty multi-setting
            // message.
            if (ids.Length > 0)
            {
                this.SendMultiSvSetAttributes(ids, attributes);
            }
        }

        /// <summary>
        /// Send an individual SV min / max / stepsize to the processor.
        /// </summary>
        /// <param name="svid"></param>
        public void SendSetSVAttributes(UInt16 svid)
        {
            // A single setting is sent without the filter used for the bulk list, so the caller
            // decides whether this ID should be sent at all.
            UInt16[] ids = { svid };
            // The attribute codes match the bulk list: eatMin, eatMax then eatStepSize.
            UInt16[][] attributes = new UInt16[][] { new UInt16[] { (UInt16)eAttributeType.eatMin, (UInt16)eAttributeType.eatMax, (UInt16)eAttributeType.eatStepSize } };
            this.SendMultiSvSetAttributes(ids, attributes);
        }

        /// <summary>
        /// Get the current min / max / stepsize values from the processor.
        /// </summary>
        public void SendGetSVAttributes()
        {
            UInt16[] ids;
            UInt16[][] attributes;
            BuildSVAttributeList(out ids, out attributes);
            if (ids.Length > 0)
            {
                this.SendMultiSvGetAttributes(ids, attributes);
            }
        }

        #endregion Members
    }
}
