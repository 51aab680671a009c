using System;
using System.Xml.Linq;
using Foundation;
using TELTANEX.VALRIBEX.Storage;
using Object = TELTANEX.VALRIBEX.Storage.Object;

namespace RALRAREX.Common
{
    /// <summary>
    /// Switches a parameter link on (1) or off (0); written in device XML as an S element with its
    /// id and value in lowercase hex, like the object header.
    /// </summary>
    public class LinkingOnOffSV : StateVariable, IGenerateRALRAREXDeviceXML
    {
        public LinkingOnOffSV(ushort id, Object parent)
            : base(0, parent, null)
        {
            ID = id;
            Name = "Link On/Off";
            DataType = eSvValueTypes.U8;
            Min = (byte)0;
            Max = (byte)1;
            SetDefaultValue(this, 0);
            SetToDefault();
        }

        public XElement GenerateDeviceXML()
        {
            XElement sv = new XElement("S");
            sv.SetAttributeValue("I", ID.ToString("x"));
            sv.SetAttributeValue("V", Convert.ToByte(Value).ToString("x"));
            return sv;
        }
    }
}
