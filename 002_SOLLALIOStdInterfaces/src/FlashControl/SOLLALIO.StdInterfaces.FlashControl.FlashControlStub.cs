/*
 * Defines the application info record, the reset codes and the client proxy of the FlashControl
 * interface. Each proxy method makes one call with its function code, writes arguments in a fixed
 * order and reads results in that same order. The sApplicationInfo fields travel as name, version,
 * build number and device type in both directions. Byte arrays travel as an Int32 count followed
 * by the bytes.
 */
using Selrelix.SOLLALIO.EmbeddedORB;

namespace SOLLALIO.StdInterfaces.FlashControl {
    /// <summary>
    /// Application info as the boot loader stores it beside the application.
    /// </summary>
    public struct sApplicationInfo
    {
        public sApplicationInfo(string name, string version, string buildNr, byte deviceType)
        {
            Name = name;
            Version = version;
            BuildNr = buildNr;
            DeviceType = deviceType;
        }

        public string Name { get; set; }
        public string Version { get; set; }
        public string BuildNr { get; set; }
        public byte DeviceType { get; set; }
    }

    /// <summary>
    /// Reset codes of Device.reset.
    /// </summary>
    public enum sResetTypes : int
    {
        RESET_IDLE = 0,
        RESET_SOFT = 1,
        RESET_FACTORY = 2,
        RESET_MASTER = 3,
        RESET_REPAIR = 4,
        RESET_DELIVERY = 5
    }

    /// <summary>
    /// Client proxy of the device's FlashControl interface.
    /// </summary>
    public class FlashControlStub : ORB_Stub
    {
        public sApplicationInfo getApplicationInfo()
        {
            var result = call((int)eFlashControlFunctionCodes.eFlashControlFC_getApplicationInfo);
            // C# evaluates constructor arguments left to right, so the three strings and the byte
            // are read in reply order.
            return new sApplicationInfo(result.ReadString(), result.ReadString(), result.ReadString(), result.ReadByte());
        }

        public void setApplicationInfo(sApplicationInfo info)
        {
            call((int)eFlashControlFunctionCodes.eFlashControlFC_setApplicationInfo, arguments =>
            {
                // A null string is sent as an empty one, which also covers a default
                // sApplicationInfo, whose three strings are null.
                arguments.Write(info.Name ?? "");
                arguments.Write(info.Version ?? "");
                arguments.Write(info.BuildNr ?? "");
                arguments.Write(info.DeviceType);
            });
        }

        public byte[] getDeviceTypes()
        {
            var result = call((int)eFlashControlFunctionCodes.eFlashControlFC_getDeviceTypes);
            // ReadInt32 runs first and gives the count that ReadBytes then reads.
            return result.ReadBytes(result.ReadInt32());
        }

        public void setDeviceTypes(byte[] types, string authorization)
        {
            call((int)eFlashControlFunctionCodes.eFlashControlFC_setDeviceTypes, arguments =>
            {
                // The types array must not be null, because its Length is written before the
                // bytes, and the authorization string follows them.
                arguments.Write(types.Length);
                arguments.Write(types);
                arguments.Write(authorization);
            });
        }

        public uint getDeviceId()
        {
            return call((int)eFlashControlFunctionCodes.eFlashControlFC_getDeviceId).ReadUInt32();
        }

        public void setDeviceId(uint id, string authorization)
        {
            // The id is written first and the authorization string second.
            call((int)eFlashControlFunctionCodes.eFlashControlFC_setDeviceId, arguments =>
            {
                arguments.Write(id);
                arguments.Write(authorization);
            });
        }

        public void startBootLoader() => call((int)eFlashControlFunctionCodes.eFlashControlFC_startBootLoader);

        public void startApplication() => call((int)eFlashControlFunctionCodes.eFlashControlFC_startApplication);

        public void eraseApplicationInfo() => call((int)eFlashControlFunctionCodes.eFlashControlFC_eraseApplicationInfo);

        public void writeApplication(byte[] packet)
        {
            call((int)eFlashControlFunctionCodes.eFlashControlFC_writeApplication, arguments =>
            {
                arguments.Write(packet.Length);
                arguments.Write(packet);
            });
        }
    }
}
