/*
 * Gives each device operation a fixed signed 32-bit code: identity values, time, device state,
 * NE107 status and a reset. get_Time and set_Time have the same values as the Plateau enum's Time
 * members.
 */
namespace SOLLALIO.StdInterfaces.Device {
    internal enum eDeviceFunctionCodes : int
    {
        eDeviceFC_get_UniqueId = -1400155672,
        eDeviceFC_get_SerialNr = -1968229322,
        eDeviceFC_set_SerialNr = -1968210838,
        eDeviceFC_get_IdentNr = 1020159200,
        eDeviceFC_set_IdentNr = 1020176204,
        eDeviceFC_get_ProductName = 1101080657,
        eDeviceFC_get_ServiceTag = -750798625,
        eDeviceFC_set_ServiceTag = -750319533,
        eDeviceFC_get_Time = -675044170,
        eDeviceFC_set_Time = -675043598,
        eDeviceFC_get_DeviceState = 1322702021,
        eDeviceFC_get_NE107_Status = 506812185,
        eDeviceFC_reset = 1636124867
    }

}
