/*
 * Gives each payload type a numeric code, in a low block from 0 to 8 and a high block from 0x100
 * to 0x130.
 */
namespace HiQnetLib.Packet.Payload
{
    public enum HiQPayloadType
    {
        /// <summary>
        /// DISCOINFO through GOODBYE take 0 to 7 implicitly, so the explicit HELLO = 8 matches the
        /// value it would get anyway.
        /// </summary>
        DISCOINFO,
        DISCOFAILSAFE,
        GETNETWORKINFO,
        SETPROXY,
        REQUESTADDRESS,
        ADDRESSUSED,
        SETADDRESS,
        GOODBYE,
        HELLO = 8,
        /// <summary>
        /// The high block starts at 0x100, and codes 0x108 to 0x10a are left unassigned.
        /// </summary>
        MULTISVSET = 0x100,
        MULTIOBJECTSVSET = 0x101,
        MULTISVSETPERCENT = 0x102,
        MULTISVGET = 0x103,
        MULTISVGETPERCENT = 0x104,
        MULTISVGETVALUESTRING = 0x105,
        MULTISVBUMP = 0x106,
        MULTISVBUMPPERCENT = 0x107,
        MULTISVGETATTRIBUTES = 0x10b,
        MULTISVSETATTRIBUTES = 0x10c,
        GETATTRIBUTES = 0x10d,
        /// <summary>
        /// Decimal 270 equals 0x10e, so this entry stays in order between 0x10d and 0x10f.
        /// </summary>
        SETATTRIBUTES = 270,
        MULTISVSUBSCRIBE = 0x10f,
        MULTISVSUBSCRIBESTRING = 0x110,
        MULTISVSUBSCRIBEPERCENT = 0x111,
        MULTISVUNSUBSCRIBE = 0x112,
        SVSUBSCRIBEALL = 0x113,
        SVUNSUBSCRIBEALL = 0x114,
        SUBSCRIBEEVENTLOG = 0x115,
        ERRORSUBSCRIPTIONDATA = 0x116,
        CREATEVD = 0x117,
        ENDCREATEVD = 280,
        DESCRIBEVD = 0x119,
        GETVDLIST = 0x11a,
        SETSVLIST = 0x11b,
        GETSVLIST = 0x11c,
        SETOBJECTLIST = 0x11d,
        GETOBJECTLIST = 286,
        /// <summary>
        /// Codes 0x11f to 0x122 are skipped after GETOBJECTLIST, whose decimal 286 is 0x11e.
        /// </summary>
        GETCONTROLTABLE = 0x123,
        STORE = 0x124,
        RECALL = 0x125,
        SETVENUETABLE = 0x126,
        GETVENUETABLE = 0x127,
        GETCONFIGURATIONSTATE = 0x128,
        LOCATE = 0x129,
        RESET = 0x12a,
        UNSUBSCRIBEEVENTLOG = 0x12b,
        REQUESTEVENTLOG = 300,
        STARTFLASHSESSION = 0x12d,
        ENDFLASHSESSION = 0x12e,
        FLASHERASE = 0x12f,
        FLASHWRITE = 0x130,
    }
}
