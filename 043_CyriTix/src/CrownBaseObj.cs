using System;
using System.Linq;
using System.Collections.Generic;
using System.Xml.Linq;
using TELTANEX.VALRIBEX.Storage;
using Foundation;
using Foundation.Interfaces;
using Utilities;
using Object = TELTANEX.VALRIBEX.Storage.Object;

namespace CyriTix
{
    /// <summary>
    /// Class intended to be the base for all Crown object classes. The object address packs
    /// panel, class and channel (BraveRia.MakeObjectAddress), the channel in the low byte.
    /// </summary>
    public class CrownBaseObj : Object
    {
        #region Constructor(s)

        public CrownBaseObj(UInt16 classid, UInt32 address, object parent)
            : base(classid, address, parent)
        {
        }

        public CrownBaseObj(Object o)
            : base(o)
        {
        }

        #endregion // Constructor(s)

        #region Properties

        /// <summary>
        /// The channel of the object: the low byte of its address (BraveRia.ExtractChannel).
        /// </summary>
        public byte Channel
        {
            get { return (byte)(Address % (1 << 16) % (1 << 8)); }
        }

        /// <summary>
        /// The address as its three bytes, as BraveRia.SplitObjectAddress splits it.
        /// </summary>
        public string ObjectAddress
        {
            get { return string.Format("{0}.{1}.{2}", (byte)(Address >> 16), (byte)(Address % (1 << 16) >> 8), (byte)(Address % (1 << 8))); }
        }

        /// <summary>
        /// The node of the object, as the venue sees it.
        /// </summary>
        public INode INode
        {
            get { return Node; }
        }

        #endregion // Properties

        #region Members

        public bool ContainsSVID(UInt16 svid)
        {
            return StateVariables.Contains(svid);
        }

        /// <summary>
        /// Lists the settings whose min / max / stepsize the processor takes, as
        /// CrownBaseNodeManager does for the node's own settings.
        /// </summary>
        public void BuildSVAttributeList(out UInt16[] svList, out UInt16[][] attrList)
        {
            var updatableSVs = from CrownBaseSV csv in this.StateVariables.IDOrderedCollection
                               where csv.DevParam == false && csv.IsSensor == false && csv.FirmwareOnly == false
                               select csv;
            svList = updatableSVs.Select(sv => sv.ID).ToArray();
            attrList = svList.Select(id => new UInt16[] { (UInt16)eAttributeType.eatMin, (UInt16)eAttributeType.eatMax, (UInt16)eAttributeType.eatStepSize }).ToArray();
        }

        /// <summary>
        /// Send an individual SV min / max / stepsize to the processor.
        /// </summary>
        public void SendSetSVAttributes(UInt16 svid)
        {
            UInt16[] ids = { svid };
            UInt16[][] attributes = new UInt16[][] { new UInt16[] { (UInt16)eAttributeType.eatMin, (UInt16)eAttributeType.eatMax, (UInt16)eAttributeType.eatStepSize } };
            this.SendMultiSvSetAttributes(ids, attributes);
        }

        /// <summary>
        /// Re-addresses a panel layout element for this object's node; a device whose objects
        /// address their panels otherwise overrides it.
        /// </summary>
        public virtual void UpdatePanelAddress(XElement el, ushort classID, FormId formId, byte channel)
        {
            BraveRia.UpdatePanelAddress(el, classID, formId, channel);
        }

        #endregion // Members
    }
}
