/*
 * Lists the fixed signed 32-bit code for each detector operation. These cover the detector code
 * and descriptor, and the bias-voltage state with its default and manual setpoints and their Ref
 * and Temp readouts. They also cover measured bias voltage and current, and raw, filtered and
 * threshold readings for the Meas, Ctrl and Cosmic channels.
 */
namespace SOLLALIO.StdInterfaces.Detector {
    /// <summary>
    /// No member is 0, so the enum's default value names no operation; casting a member to int
    /// gives the listed value unchanged.
    /// </summary>
    internal enum eDetectorFunctionCodes : int
    {
        eDetectorFC_get_Code = 535202646,
        eDetectorFC_set_Code = 535203178,
        eDetectorFC_get_Descriptor = 342874579,
        /// <summary>
        /// BiasVoltageState, BiasVoltageStateDef, BiasVoltageDefault and BiasVoltageManual have
        /// setters. Their Ref and Temp readouts and the measured voltages and currents below have
        /// only getters.
        /// </summary>
        eDetectorFC_get_BiasVoltageState = -677863897,
        eDetectorFC_set_BiasVoltageState = -675828293,
        eDetectorFC_get_BiasVoltageStateDef = 496909989,
        eDetectorFC_set_BiasVoltageStateDef = 563953969,
        eDetectorFC_get_BiasVoltageDefault = 352678188,
        eDetectorFC_set_BiasVoltageDefault = 416313176,
        eDetectorFC_get_BiasVoltageDefaultRef = 468496138,
        eDetectorFC_get_BiasVoltageDefaultTemp = 1280308063,
        eDetectorFC_get_BiasVoltageManual = -462975548,
        eDetectorFC_set_BiasVoltageManual = -391476488,
        eDetectorFC_get_BiasVoltageManualRef = 1221570811,
        eDetectorFC_get_BiasVoltageManualTemp = 888703359,
        eDetectorFC_get_BiasVoltage = -467100794,
        eDetectorFC_get_BiasVoltageAvg = 1243584359,
        eDetectorFC_get_BiasVoltageFb1 = -1098344581,
        eDetectorFC_get_BiasVoltageFb2 = -1098541189,
        eDetectorFC_get_BiasCurrent = 1760985400,
        eDetectorFC_get_BiasCurrentAvg = 1514352225,
        eDetectorFC_get_BiasCurrentFb1 = -1585435059,
        eDetectorFC_get_BiasCurrentFb2 = -1585500595,
        /// <summary>
        /// Count-rate and threshold readings are read-only. Thresholds are changed through
        /// setThresholdMeas, setThresholdCtrl and setThresholdCosmic, which have no get_ member of
        /// the same name; their Fb1/Fb2 values are read back separately.
        /// </summary>
        eDetectorFC_get_RawMeasCps1 = 1632645962,
        eDetectorFC_get_RawMeasCps2 = 1229361435,
        eDetectorFC_get_FilteredMeasCps = -232193420,
        eDetectorFC_get_ThresholdMeasFb1 = 380251293,
        eDetectorFC_get_ThresholdMeasFb2 = -1576063843,
        eDetectorFC_get_RawCtrlCps1 = 1995641302,
        eDetectorFC_get_RawCtrlCps2 = 429557361,
        eDetectorFC_get_FilteredCtrlCps = -1919908847,
        eDetectorFC_get_ThresholdCtrlFb1 = 1464132217,
        eDetectorFC_get_ThresholdCtrlFb2 = -874519943,
        /// <summary>
        /// The Cosmic channel has two filtered readings, FilteredCosmicCps1 and FilteredCosmicCps2,
        /// where Meas and Ctrl have one each.
        /// </summary>
        eDetectorFC_get_RawCosmicCps1 = 2108659288,
        eDetectorFC_get_RawCosmicCps2 = 2108659291,
        eDetectorFC_get_FilteredCosmicCps1 = -1294076186,
        eDetectorFC_get_FilteredCosmicCps2 = -1294010650,
        eDetectorFC_get_ThresholdCosmicFb1 = -1861310099,
        eDetectorFC_get_ThresholdCosmicFb2 = -1861375635,
        eDetectorFC_setThresholdMeas = 633328620,
        eDetectorFC_setThresholdCtrl = 2014292235,
        eDetectorFC_setThresholdCosmic = -1109014035
    }

}
