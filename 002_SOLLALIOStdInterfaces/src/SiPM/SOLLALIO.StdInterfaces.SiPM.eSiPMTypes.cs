/*
 * Assigns fixed signed 32-bit codes to SiPM table operations (count, reset, get, set, validate)
 * and a voltage query.
 */
namespace SOLLALIO.StdInterfaces.SiPM {
    internal enum eSiPMFunctionCodes : int
    {
        eSiPMFC_getNumberOfEntries = 436738958,
        eSiPMFC_resetTableEntries = 723870629,
        eSiPMFC_getTableEntry = 803214100,
        eSiPMFC_setTableEntry = 803867712,
        eSiPMFC_validateTable = 662117416,
        eSiPMFC_getVoltage = 1731853586
    }

}
