/*
 * Assigns fixed signed 32-bit codes to plateau operations. These cover settable start, end, step
 * and time, operating-point status and defaults, and reading stored tables and their entries. They
 * also cover starting, stopping or polling a plateau run and starting the operating point.
 */
namespace SOLLALIO.StdInterfaces.Plateau {
    internal enum ePlateauFunctionCodes : int
    {
        ePlateauFC_get_Start = 1934593870,
        ePlateauFC_set_Start = 1934612378,
        ePlateauFC_get_End = -1828680876,
        ePlateauFC_set_End = -1828680336,
        ePlateauFC_get_Step = 835583969,
        ePlateauFC_set_Step = 835584533,
        ePlateauFC_get_Time = -675044170,
        ePlateauFC_set_Time = -675043598,
        ePlateauFC_get_OperatingPointStatus = 170527751,
        ePlateauFC_setDefaults = -130459383,
        ePlateauFC_getNumberOfTables = 1015266053,
        ePlateauFC_getTableDate = 1703477955,
        ePlateauFC_getTableTimeStamp = -1675688382,
        ePlateauFC_getNumberOfTableEntries = -1744575509,
        /// <summary>
        /// getTableEntry has the same value as the SiPM enum's getTableEntry, just as get_/set_Time
        /// match the Device enum.
        /// </summary>
        ePlateauFC_getTableEntry = 803214100,
        ePlateauFC_getTableEntryExt = 951849026,
        ePlateauFC_startPlateau = -100429933,
        ePlateauFC_stopPlateau = 665638309,
        ePlateauFC_isPlateauRunning = -1350304882,
        ePlateauFC_startOperatingPoint = 793893504
    }

}
