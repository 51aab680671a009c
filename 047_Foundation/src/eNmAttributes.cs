namespace Foundation
{
    /// <summary>
    /// Attribute numbers of a device's node manager (attribute messages, ATTRIB_DATA.ID): the
    /// HiQnet names and the older NMATTR_ID names of one attribute are aliases of one value.
    /// Numbers fit a byte, as callers cast them through one.
    /// </summary>
    public enum eNmAttributes : ushort
    {
        NMATTR_ID_CLASS_NAME = 0,
        HiQnetAttribute_NodeClassName = NMATTR_ID_CLASS_NAME,
        NMATTR_ID_OBJ_NAME = 1,
        HiQnetAttribute_NodeLabel = NMATTR_ID_OBJ_NAME,
        NMATTR_ID_SHORT_NAME = 2,
        NMATTR_ID_VENUE_CHECKSUM = 3,
        NMATTR_ID_VENUE_VERSION = 4,
        NMATTR_ID_VENUE_KEY = 5,
        NMATTR_ID_MAX_MSG_SIZE_INBOUND = 6,
        NMATTR_ID_LOCATE_ON_OFF = 7,
        HiQnetAttribute_NodeMac = 8,
        NmDnstrmDevSerialNumber = 9,
        NmDnstrmDevSwid = 10,
        NmDnstrmDevReadOnly = 11,
        NmDnstrmDevSaveState = 12,
        NmDnstrmDevRelocatable = 13,
        NmDnstrmDevIOPortInfo = 14,
        NmDnstrmDevAuthentication = 15,
        NmDnstrmDevConfigState = 16,
        NmDnstrmDevCurrentState = 17,
        NmDnstrmDevListData = 18,
        NmDnstrmDevContainerId = 19,
        NmDnstrmDevContainerPosition = 20,
        NmDnstrmDevContainerType = 21,
        NmDnstrmDevContainerGuid = 22
    }
}
