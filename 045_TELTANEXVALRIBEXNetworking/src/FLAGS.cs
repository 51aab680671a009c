using System;

namespace TELTANEX.VALRIBEX.Networking {
    /// <summary>
    /// Valid bit-flag combinations
    /// </summary>
    public class FLAGS {

        /// <summary>
        /// These are single-bit masks meant to be OR-ed together in one 16-bit flags word; each
        /// value occupies a distinct bit from 0x0001 up to 0x0100.
        /// </summary>
        public static UInt16 IQMSGFLAG_REQACK         = 0x0001; // It is required that an acknowledgement for the request be sent
        /// <summary>
        /// The fields are static but not readonly, so any code can reassign a flag value at run
        /// time and change it for every user of this class.
        /// </summary>
        public static UInt16 IQMSGFLAG_ACK            = 0x0002; // This packet is an acknowledgement packet
        public static UInt16 IQMSGFLAG_INFORMATION    = 0x0004; // This packet is an information packet
        public static UInt16 IQMSGFLAG_ERROR          = 0x0008; // This packet is an error processing notice
        public static UInt16 IQMSGFLAG_EVENT          = 0x0010; // Subscription event generated report
        public static UInt16 IQMSGFLAG_GUARANTEED     = 0x0020; // This message is to be sent using guaranteed delivery
        public static UInt16 IQMSGFLAG_MULTIPART      = 0x0040; // This message is one of a multi-part IQNet command
        public static UInt16 IQMSGFLAG_ACCESSRIGHTS   = 0x0080; // Declares that the OID is an accessrights value
        public static UInt16 IQMSGFLAG_SESSION_NO     = 0x0100; // Declares that a return message does not contain a packet-id

    }

}
