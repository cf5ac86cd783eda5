/*
 * Assigns fixed signed 32-bit codes to temperature operations: average, minimum and maximum
 * readings, a settable time constant, resetting extremes, sensor count and a getTemperature call.
 */
namespace SOLLALIO.StdInterfaces.Temperature {
    internal enum eTemperatureFunctionCodes : int
    {
        eTemperatureFC_get_AvgTemperature = -917324940,
        eTemperatureFC_get_MinTemperature = 922003712,
        eTemperatureFC_get_MaxTemperature = 257487162,
        eTemperatureFC_get_TimeConst = -1079300685,
        eTemperatureFC_set_TimeConst = -1078681849,
        eTemperatureFC_resetExtremes = 330194768,
        eTemperatureFC_getNumberOfSensors = 1455597415,
        eTemperatureFC_getTemperature = -967113238
    }

}
