using Selrelix.SOLLALIO.EmbeddedORB;

namespace SOLLALIO.StdInterfaces.Device {
    /// <summary>
    /// Client proxy of the device's Device interface.
    /// </summary>
    public class DeviceStub : ORB_Stub
    {
        public void reset(int resetCode)
        {
            call((int)eDeviceFunctionCodes.eDeviceFC_reset, arguments => arguments.Write(resetCode));
        }
    }
}
