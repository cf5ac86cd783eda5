/*
 * Gives each assembly-parts operation a fixed signed 32-bit code: get/set pairs for the part
 * number and for assembly, production and test info, plus calls for the number of parts and a part
 * number.
 */
namespace SOLLALIO.StdInterfaces.AssemblyParts {
    internal enum eAssemblyPartsFunctionCodes : int
    {
        eAssemblyPartsFC_get_PartNumber = 934567541,
        eAssemblyPartsFC_set_PartNumber = 933080041,
        eAssemblyPartsFC_getNumberOfParts = -6847698,
        eAssemblyPartsFC_getPartNumber = -1876535529,
        eAssemblyPartsFC_getAssemblyInfo = -1742195592,
        eAssemblyPartsFC_setAssemblyInfo = -1745968156,
        eAssemblyPartsFC_getProductionInfo = -579481811,
        eAssemblyPartsFC_setProductionInfo = -595841983,
        eAssemblyPartsFC_getTestInfo = 1647216546,
        eAssemblyPartsFC_setTestInfo = 1647236582
    }

}
