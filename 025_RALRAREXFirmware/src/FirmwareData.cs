/*
 * Container for one firmware image: its bytes, file name, path, version and a validity flag. The
 * copy constructor clones the byte array, and ToString gives a summary only when the data is
 * marked valid.
 */
using System;
using System.Text;

namespace RALRAREX.Firmware
{
    public class FirmwareData
    {
        public String BinFileName { get; set; }
        public String BinPathname { get; set; }
        public FirmwareVersion Version = new FirmwareVersion();
        public Byte[] Data;
        private bool _Valid;

        public FirmwareData()
        {

        }
        /// <summary>
        /// Other and Other.Data must be non-null, because Clone is called on Data. BinPathname is
        /// not copied, so it stays null on the new object until it is set.
        /// </summary>
        public FirmwareData(FirmwareData Other)
        {
            Version = Other.Version;
            Data = (Byte[])Other.Data.Clone();
            _Valid = Other.Valid;
            BinFileName = Other.BinFileName;
        }
        public bool Valid
        {
            get { return _Valid; }
            set { _Valid = value; }
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
                
            // When the data is not marked valid, this falls back to the default object string
            // instead of the summary.
            if(Valid)
            {
                builder.Append("FirmwareData: ");
                builder.Append(Version.ToString());
                builder.Append(" BinFileName: ");
                builder.Append(BinFileName);
                builder.Append(" BinPathName: ");
                builder.Append(BinPathname);
                return builder.ToString();
            }
            else
                return base.ToString();
        }


    };
}
