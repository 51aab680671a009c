/*
 * Holds one block of float samples together with its SAPI data type and a size value.
 */
using System.Xml.Serialization;
using Foundation;
using Foundation.Interfaces;

namespace Measurement
{
    public class DataBlockStructure : IDataBlockStructure
    {
        public SAPI_DATA_TYPE DataType { get; set; }
        public int Size { get; set; }
        public float[] Data { get; set; }
    }
}
