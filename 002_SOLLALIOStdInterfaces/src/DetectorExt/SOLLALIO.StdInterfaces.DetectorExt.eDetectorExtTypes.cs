namespace SOLLALIO.StdInterfaces.DetectorExt {
    /// <summary>
    /// The underlying type is int and no member is 0, so default(eDetectorExtFunctionCodes) matches
    /// none of these operations.
    /// </summary>
    internal enum eDetectorExtFunctionCodes : int
    {
        /// <summary>
        /// Mode and SubMode have only getters here, while ModeSwitch1, SubModeSwitch1 and
        /// SubModeSwitch2 each have a get/set pair.
        /// </summary>
        eDetectorExtFC_get_Mode = 535202652,
        eDetectorExtFC_get_ModeSwitch1 = -1126558748,
        eDetectorExtFC_set_ModeSwitch1 = -1129134832,
        eDetectorExtFC_get_SubMode = 661172937,
        eDetectorExtFC_get_SubModeSwitch1 = 1640871991,
        eDetectorExtFC_set_SubModeSwitch1 = 1632939915,
        eDetectorExtFC_get_SubModeSwitch2 = 1640806455,
        eDetectorExtFC_set_SubModeSwitch2 = 1633005451,
        eDetectorExtFC_get_TimeConstBiasVoltageAvg = 1067529336,
        eDetectorExtFC_set_TimeConstBiasVoltageAvg = -461234728,
        eDetectorExtFC_get_TimeConstMeas = 1392926150,
        eDetectorExtFC_set_TimeConstMeas = 1374419418,
        eDetectorExtFC_get_TimeConstCtrl = 1911654582,
        eDetectorExtFC_set_TimeConstCtrl = 1927750882,
        /// <summary>
        /// The Cosmic time constant comes in _1 and _2 variants, unlike the single Meas and Ctrl
        /// constants, while ZeroTimeOutCosmic below is a single pair.
        /// </summary>
        eDetectorExtFC_get_TimeConstCosmic_1 = 1075293446,
        eDetectorExtFC_set_TimeConstCosmic_1 = 1710280274,
        eDetectorExtFC_get_TimeConstCosmic_2 = 1075293447,
        eDetectorExtFC_set_TimeConstCosmic_2 = 1710280275,
        eDetectorExtFC_get_ZeroTimeOutMeas = 719184684,
        eDetectorExtFC_set_ZeroTimeOutMeas = 673997528,
        eDetectorExtFC_get_ZeroTimeOutCtrl = -1564035024,
        eDetectorExtFC_set_ZeroTimeOutCtrl = -1611188228,
        eDetectorExtFC_get_ZeroTimeOutCosmic = -845826647,
        eDetectorExtFC_set_ZeroTimeOutCosmic = 1897409894,
        /// <summary>
        /// Members ending in 1 and 2 form two parallel sets of PileUp, Ratio, LowLimit and
        /// HighLimit. The gap between a 1 and 2 value differs per setting (3 for LowLimit, 196608
        /// in size for Ratio), so one set's code can't be computed from the other's by a fixed
        /// offset.
        /// </summary>
        eDetectorExtFC_get_PileUp1 = 353838448,
        eDetectorExtFC_set_PileUp1 = 353856956,
        eDetectorExtFC_get_Ratio1 = -1759773233,
        eDetectorExtFC_set_Ratio1 = -1759754501,
        eDetectorExtFC_get_LowLimit1 = -1536536323,
        eDetectorExtFC_set_LowLimit1 = -1535965591,
        eDetectorExtFC_get_HighLimit1 = 989693871,
        eDetectorExtFC_set_HighLimit1 = 996415923,
        eDetectorExtFC_get_PileUp2 = -1212245493,
        eDetectorExtFC_set_PileUp2 = -1212226985,
        eDetectorExtFC_get_Ratio2 = -1759969841,
        eDetectorExtFC_set_Ratio2 = -1759951109,
        eDetectorExtFC_get_LowLimit2 = -1536536320,
        eDetectorExtFC_set_LowLimit2 = -1535965588,
        eDetectorExtFC_get_HighLimit2 = 989759407,
        eDetectorExtFC_set_HighLimit2 = 996612531,
        eDetectorExtFC_get_P1 = 1804188453,
        eDetectorExtFC_set_P1 = 1804189017,
        eDetectorExtFC_get_I1 = 1804188478,
        eDetectorExtFC_set_I1 = 1804188994,
        eDetectorExtFC_get_P1_Out = -112288940,
        eDetectorExtFC_get_I1_Out = -112288217,
        eDetectorExtFC_get_PI1_Out = 1329344598,
        eDetectorExtFC_get_P2 = 1804385061,
        eDetectorExtFC_set_P2 = 1804385625,
        eDetectorExtFC_get_I2 = 1804385086,
        eDetectorExtFC_set_I2 = 1804385602,
        eDetectorExtFC_get_P2_Out = -101082284,
        eDetectorExtFC_get_I2_Out = -101081561,
        eDetectorExtFC_get_PI2_Out = -1453241139,
        /// <summary>
        /// The temperature limits are read-only. isArranged and reArrange are the only members here
        /// without a get_ or set_ prefix.
        /// </summary>
        eDetectorExtFC_get_LowerTempLimit = -1618776094,
        eDetectorExtFC_get_UpperTempLimit = 97521009,
        eDetectorExtFC_isArranged = 1119497755,
        eDetectorExtFC_reArrange = 251933341
    }

}
