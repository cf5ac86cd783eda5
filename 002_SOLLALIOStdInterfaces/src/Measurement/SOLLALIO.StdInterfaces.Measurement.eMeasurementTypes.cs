/*
 * Assigns fixed signed 32-bit codes to measurement operations: tick and system time, PV unit,
 * description and damping value, and calls returning radiometry data and the PV. Only SystemTime
 * and PV_DampingValue have setters.
 */
namespace SOLLALIO.StdInterfaces.Measurement {
    internal enum eMeasurementFunctionCodes : int
    {
        eMeasurementFC_get_TickTime = -1454747868,
        eMeasurementFC_get_SystemTime = -827308001,
        eMeasurementFC_set_SystemTime = -826829229,
        eMeasurementFC_get_PV_Unit = -1067620147,
        eMeasurementFC_get_PV_Description = -1793305655,
        eMeasurementFC_get_PV_DampingValue = 101621004,
        eMeasurementFC_set_PV_DampingValue = 102347072,
        eMeasurementFC_getRadiometryData = -1266534931,
        eMeasurementFC_getPV = -535446753
    }

}
