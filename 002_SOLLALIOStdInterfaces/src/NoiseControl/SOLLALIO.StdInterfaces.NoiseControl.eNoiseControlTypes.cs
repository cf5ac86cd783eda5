/*
 * Assigns fixed signed 32-bit codes to noise-control operations. These cover an enable flag,
 * nominal, Fb and step thresholds, and raw Meas and noise count rates. They also cover min and max
 * noise counts, the ratio with its warning and alarm levels, and a multiplicator and offset.
 */
namespace SOLLALIO.StdInterfaces.NoiseControl {
    internal enum eNoiseControlFunctionCodes : int
    {
        eNoiseControlFC_get_Enabled = -724229434,
        eNoiseControlFC_set_Enabled = -724211638,
        /// <summary>
        /// ThresholdNominal, ThresholdFb, RawMeasCps, RawNoiseCps and Ratio are read-only; Enabled,
        /// ThresholdStep, the noise limits, the warning and alarm ratios, Multiplicator and Offset
        /// all have get/set pairs.
        /// </summary>
        eNoiseControlFC_get_ThresholdNominal = -2090217196,
        eNoiseControlFC_get_ThresholdFb = 35422383,
        eNoiseControlFC_get_ThresholdStep = -706008088,
        eNoiseControlFC_set_ThresholdStep = -620704772,
        eNoiseControlFC_get_RawMeasCps = -681634970,
        eNoiseControlFC_get_RawNoiseCps = -1787542533,
        eNoiseControlFC_get_MinNoiseCps = -1357765169,
        eNoiseControlFC_set_MinNoiseCps = -1342514077,
        eNoiseControlFC_get_MaxNoiseCps = -121779175,
        eNoiseControlFC_set_MaxNoiseCps = -121208147,
        eNoiseControlFC_get_Ratio = -1762984497,
        eNoiseControlFC_get_WarningRatio = 2042183638,
        eNoiseControlFC_set_WarningRatio = 2040705298,
        eNoiseControlFC_get_AlarmRatio = 660434316,
        eNoiseControlFC_set_AlarmRatio = 659833736,
        eNoiseControlFC_get_Multiplicator = -1148047035,
        eNoiseControlFC_set_Multiplicator = -1124875519,
        eNoiseControlFC_get_Offset = 2002018670,
        eNoiseControlFC_set_Offset = 2002035970
    }

}
