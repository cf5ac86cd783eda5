/*
 * Assigns fixed signed 32-bit codes to RID count-rate readings, a settable time constant,
 * read-only Fb1/Fb2 thresholds and a setThreshold call.
 */
namespace SOLLALIO.StdInterfaces.RID {
    internal enum eRIDFunctionCodes : int
    {
        eRIDFC_get_RawCps1 = 1048830066,
        eRIDFC_get_RawCps2 = -1680053289,
        eRIDFC_get_FilteredCps = 1047251209,
        eRIDFC_get_TimeConstant = -1217440851,
        eRIDFC_set_TimeConstant = -1216953087,
        eRIDFC_get_ThresholdFb1 = -1066958673,
        eRIDFC_get_ThresholdFb2 = 889356463,
        eRIDFC_setThreshold = -195343659
    }

}
