/*
 * Assigns a fixed signed 32-bit code to each locale-manager operation. These cover read-only
 * Selection values and the actual date-time, get/set pairs for selectors, display formats, the
 * SI-only switch and the country code, a day count, and calls that set display-format defaults,
 * date, time and a customizable date-time.
 */
namespace SOLLALIO.StdInterfaces.CommonLocaleManager {
    /// <summary>
    /// The underlying type is int, so casting a member to int yields exactly the listed value,
    /// whatever the member's position. No member is 0, so
    /// default(eCommonLocaleManagerFunctionCodes) or an unset field matches no named operation.
    /// </summary>
    internal enum eCommonLocaleManagerFunctionCodes : int
    {
        /// <summary>
        /// The Selection entries have only getters, while each Selector entry of the same unit
        /// below has both a getter and a setter.
        /// </summary>
        eCommonLocaleManagerFC_get_SelectionCurrentOutput = -828264489,
        eCommonLocaleManagerFC_get_SelectionSensor = -238890500,
        eCommonLocaleManagerFC_get_SelectionTemperature = 1338776753,
        eCommonLocaleManagerFC_get_SelectionLength = -330508454,
        eCommonLocaleManagerFC_get_SelectionVoltage = 1816240006,
        eCommonLocaleManagerFC_get_ActualDateTime = -1344939042,
        eCommonLocaleManagerFC_get_SelectorCurrentOutput = 1513134496,
        eCommonLocaleManagerFC_set_SelectorCurrentOutput = -170409797,
        eCommonLocaleManagerFC_get_SelectorSensor = 1401776009,
        eCommonLocaleManagerFC_set_SelectorSensor = 1411285173,
        eCommonLocaleManagerFC_get_SelectorTemperature = -1481711170,
        eCommonLocaleManagerFC_set_SelectorTemperature = -1176304662,
        eCommonLocaleManagerFC_get_SelectorLength = 931883111,
        eCommonLocaleManagerFC_set_SelectorLength = 939031739,
        eCommonLocaleManagerFC_get_SelectorVoltage = 842821988,
        eCommonLocaleManagerFC_set_SelectorVoltage = 828082352,
        eCommonLocaleManagerFC_get_FormatCurrent = -249314928,
        eCommonLocaleManagerFC_set_FormatCurrent = -238355756,
        eCommonLocaleManagerFC_get_FormatDetectorValue = -1367077196,
        eCommonLocaleManagerFC_set_FormatDetectorValue = -497013720,
        eCommonLocaleManagerFC_get_FormatTemperature = -1610110541,
        eCommonLocaleManagerFC_set_FormatTemperature = -634254337,
        eCommonLocaleManagerFC_get_FormatLength = 974806782,
        eCommonLocaleManagerFC_set_FormatLength = 975269954,
        eCommonLocaleManagerFC_get_FormatVoltage = 342942584,
        eCommonLocaleManagerFC_set_FormatVoltage = 362552500,
        eCommonLocaleManagerFC_get_SIonly = 1973319836,
        eCommonLocaleManagerFC_set_SIonly = 1973338312,
        eCommonLocaleManagerFC_get_CountryCode = -1928148852,
        eCommonLocaleManagerFC_set_CountryCode = -1915512192,
        eCommonLocaleManagerFC_get_NumberOfDays = 1040290619,
        /// <summary>
        /// setDisplayFormatDefaults, setDate and setTime have no get_ counterpart here.
        /// getCustomizableDateTime and setCustomizableDateTime are a pair written as plain calls
        /// rather than get_/set_ properties.
        /// </summary>
        eCommonLocaleManagerFC_setDisplayFormatDefaults = -1184604717,
        eCommonLocaleManagerFC_setDate = -583728601,
        eCommonLocaleManagerFC_setTime = 1569456671,
        eCommonLocaleManagerFC_getCustomizableDateTime = 248104267,
        eCommonLocaleManagerFC_setCustomizableDateTime = -2056897696
    }

}
