/*
 * Assigns fixed signed 32-bit codes to flash-control operations. These cover a settable module
 * number, the module count, device id and types, and bootloader and application info. They also
 * cover erasing application info, writing the application, and starting the application or
 * bootloader.
 */
namespace SOLLALIO.StdInterfaces.FlashControl {
    internal enum eFlashControlFunctionCodes : int
    {
        /// <summary>
        /// get_/set_ModuleNumber is a property pair, while getModuleNumber below is a separate call
        /// with its own value.
        /// </summary>
        eFlashControlFC_get_ModuleNumber = 596699538,
        eFlashControlFC_set_ModuleNumber = 597270430,
        eFlashControlFC_getNumberOfModules = 286059378,
        eFlashControlFC_getModuleNumber = 1456470992,
        eFlashControlFC_getDeviceId = 546660023,
        eFlashControlFC_setDeviceId = 546680075,
        eFlashControlFC_getDeviceTypes = -808618148,
        eFlashControlFC_setDeviceTypes = -809791368,
        eFlashControlFC_getBootLoaderInfo = -1008347537,
        eFlashControlFC_getApplicationInfo = -1262094314,
        eFlashControlFC_setApplicationInfo = -1339927478,
        eFlashControlFC_eraseApplicationInfo = 727309292,
        eFlashControlFC_writeApplication = -905981606,
        eFlashControlFC_startApplication = 1065321102,
        eFlashControlFC_startBootLoader = -2004067741,
        eFlashControlFC_startBootLoaderOrigin = 349260135
    }

}
