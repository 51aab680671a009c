/*
 * Firmware package descriptor that derives, from a package type and a class ID fixed at
 * construction, the upload file name, the site command string and an approximate write time used
 * for progress reporting. All three derived values come from switches on the package type; the
 * class ID only changes the result for application packages. Types that no switch lists give an
 * empty string or a time of zero. The descriptor also carries a private copy of the firmware bytes
 * plus a free-form path and version string.
 */
using System;
using System.IO;
using Foundation;
using Foundation.Interfaces;

namespace RALRAREX.Firmware
{
    public class BinFile : IBinFile
    {
        /// <summary>
        /// Type and class ID have no setters, so every derived name, command and time stays the
        /// same for the life of the object.
        /// </summary>
        public BinFile(UInt16 ClassID, PackageType Type) 
        {
            _type = Type;
            _classID = ClassID;
        }

        /// <summary>
        /// Static so a caller can get a file name without building a BinFile; FTPName delegates
        /// here with the stored fields. For example, APPLICATION with class ID 316 gives
        /// "EC4B.img", while APPLICATION with an ID that is neither listed nor a server ID gives
        /// "App.Bin".
        /// </summary>
        public static String BinName(PackageType type, UInt16 classID)
        {
            switch (type)
            {
                case PackageType.PROGRAM_ID_BOOT:
                case PackageType.PROGRAM_ID_SECONDARY_BOOT:
                    return "Boot.Bin";
                case PackageType.PROGRAM_ID_APPLICATION:
                    // The four explicit class IDs are tested before IsContrioServer, so if one of
                    // them also counted as a server, its image name would win.
                    if (classID == 317)
                    {
                        return "EC4BV.img";
                    }
                    if (classID == 313)
                    {
                        return "ECV.img";
                    }
                    if (classID == 316)
                    {
                        return "EC4B.img";
                    }
                    if (classID == 318)
                    {
                        return "EC8BV.img";
                    }
                    if (RALRAREXNodeIDHelpers.IsContrioServer(classID))
                    {
                        return "AudioArchitect.exe";
                    }
                    return "App.Bin";
                case PackageType.PROGRAM_ID_COBRANET_48K:
                case PackageType.PROGRAM_ID_COBRANET_96K:
                case PackageType.PROGRAM_ID_COBRANET_48K_REVJ:
                case PackageType.PROGRAM_ID_COBRANET_96K_REVJ:
                case PackageType.PROGRAM_ID_COBRANET_48K_2:
                case PackageType.PROGRAM_ID_COBRANET_48K_REVJ_2:
                    return "Cobranet.Bin";
                case PackageType.PROGRAM_ID_AEC_CARD:
                case PackageType.PROGRAM_ID_AEC2_CARD:
                    return "Aec.Bin";
                case PackageType.PROGRAM_ID_FPGA:
                    return "FPGA.Bin";
                case PackageType.PROGRAM_ID_HYBRID_CARD:
                    return "Hybrid.Bin";
                case PackageType.PROGRAM_ID_AVBX:
                    return "AVBX.Bin";
                case PackageType.PROGRAM_ID_AVBX_UBOOT:
                    return "AVBUBOOT.Bin";
                case PackageType.PROGRAM_ID_AVBX_UBOOT_ENV:
                    return "AVBXENV.Bin";
                case PackageType.PROGRAM_ID_VOIP_CARD:
                    return "Voip.Bin";
            }
            // Reached by any package type not listed above, so the caller gets an empty name
            // rather than an exception.
            return "";
        }
        
        public string FTPName
        {
            get { return BinName(_type, _classID); }
        }

        /// <summary>
        /// String used for header site commands for updating this package type.
        /// </summary>
        public string SiteCommand
        {
            // Unlike BinName, this ignores the class ID, so every application package uses the
            // same command even though its file name varies. The two boot types also share a
            // single command.
            get
            {
                switch (_type)
                {
                    case PackageType.PROGRAM_ID_BOOT:
                    case PackageType.PROGRAM_ID_SECONDARY_BOOT:
                        return "SITE UPBOOT";
                    case PackageType.PROGRAM_ID_APPLICATION:
                        return "SITE UPAPP";
                    case PackageType.PROGRAM_ID_COBRANET_48K:
                    case PackageType.PROGRAM_ID_COBRANET_96K:
                    case PackageType.PROGRAM_ID_COBRANET_48K_REVJ:
                    case PackageType.PROGRAM_ID_COBRANET_96K_REVJ:
                    case PackageType.PROGRAM_ID_COBRANET_48K_2:
                    case PackageType.PROGRAM_ID_COBRANET_48K_REVJ_2:
                        return "SITE UPCOBRANET";
                    case PackageType.PROGRAM_ID_AEC_CARD:
                    case PackageType.PROGRAM_ID_AEC2_CARD:
                        return "SITE UPAECCARDS";
                    case PackageType.PROGRAM_ID_FPGA:
                        return "SITE UPFPGA";
                    case PackageType.PROGRAM_ID_HYBRID_CARD:
                        return "SITE UPHYBRIDCARDS";
                    case PackageType.PROGRAM_ID_AVBX:
                        return "SITE UPAVBX";
                    case PackageType.PROGRAM_ID_AVBX_UBOOT:
                        return "SITE UPAVBXUBOOT";
                    case PackageType.PROGRAM_ID_AVBX_UBOOT_ENV:
                        return "SITE UPAVBXENV";
                    case PackageType.PROGRAM_ID_VOIP_CARD:
                        return "SITE UPVOIPCARDS";
                    default:
                        return "";
                }
            }
        }

        /// <summary>
        /// Approximate time to write certain firmware.
        /// Used by Progress Bars to keep from stalling towards the end of transmission.
        /// </summary>
        public int ApproximateTime
        {
            get
            {
                // Starting at zero means any package type the switch does not list reports a time
                // of zero.
                int time = 0;
                switch (_type)
                {
                    case PackageType.PROGRAM_ID_BOOT:
                    case PackageType.PROGRAM_ID_SECONDARY_BOOT:
                        time = 290000;
                        break;
                    case PackageType.PROGRAM_ID_APPLICATION:
                        // For application packages, class IDs 5, 10 and 11 get the longer figure.
                        // For example, class ID 10 yields 245000 and class ID 313 yields 145000.
                        if (_classID == 5 || _classID == 10 ||
                            _classID == 11)
                        {
                            time = 245000;
                        }
                        else
                        {
                            time = 145000;
                        }
                        break;
                    case PackageType.PROGRAM_ID_COBRANET_48K:
                    case PackageType.PROGRAM_ID_COBRANET_96K:
                    case PackageType.PROGRAM_ID_COBRANET_48K_REVJ:
                    case PackageType.PROGRAM_ID_COBRANET_96K_REVJ:
                    case PackageType.PROGRAM_ID_COBRANET_48K_2:
                    case PackageType.PROGRAM_ID_COBRANET_48K_REVJ_2:
                        time = 137000;
                        break;
                    case PackageType.PROGRAM_ID_AEC_CARD:
                    case PackageType.PROGRAM_ID_AEC2_CARD:
                        time = 148000;
                        break;
                    case PackageType.PROGRAM_ID_FPGA:
                        time = 110000;
                        break;
                    case PackageType.PROGRAM_ID_HYBRID_CARD:
                        time = 35000;
                        break;
                    case PackageType.PROGRAM_ID_AVBX:
                        time = 430000;
                        break;
                    case PackageType.PROGRAM_ID_AVBX_UBOOT:
                        time = 345000;
                        break;
                    case PackageType.PROGRAM_ID_AVBX_UBOOT_ENV:
                        // Shares the same figure as the AVBX_UBOOT case above.
                        time = 345000;
                        break;
                    case PackageType.PROGRAM_ID_VOIP_CARD:
                        time = 150000;
                        break;
                }
                return time;
            }
        }

        #region IBinFile

        // Properties
        public Byte[] File
        {
            get { return _file; }
            // Stores a fresh copy, so later changes to the caller's array do not reach the stored
            // bytes. A null assignment is ignored and keeps the previous content, which is null if
            // nothing was ever set. The getter, however, hands out the internal array itself, so
            // changes made through it are kept.
            set 
            {
                Byte[] temp = value;
                if (temp != null)
                {
                    _file = new Byte[temp.Length];
                    Array.Copy(temp, _file, temp.Length);
                }
            }
        }
        public String Pathname 
        {
            get;
            set;
        } 
        public String Version 
        {
            get;
            set;
        }

        #endregion

        #region Private Members

        /// <summary>
        /// This field and _classID are written only by the constructor and are read by every
        /// derived property.
        /// </summary>
        private PackageType _type;
        private UInt16 _classID;
        private Byte[] _file;

        #endregion
    }
}
