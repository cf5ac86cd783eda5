// Stand-in for the outside embedded ORB library's USB (FTDI D2XX) support. The D2XX driver is a
// device driver: here the serial ports named in the environment variable D2XX_STANDIN_PORTS
// (separated by ':') are listed as USB devices and opened as serial ports.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Selrelix.SOLLALIO.EmbeddedORB.Communication.USB
{
    public class D2XX_DeviceInfo
    {
        public string Description { get; internal set; }
        public string SerialNumber { get; internal set; }
        public uint LocationId { get; internal set; }
        internal string PortName { get; set; }
    }

    public static class D2XX_Driver
    {
        public static List<D2XX_DeviceInfo> listAvailableDevices()
        {
            var ports = (Environment.GetEnvironmentVariable("D2XX_STANDIN_PORTS") ?? "")
                .Split(new[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
            return ports.Select((port, index) => new D2XX_DeviceInfo
            {
                Description = "USB Serial Port",
                SerialNumber = port,
                LocationId = (uint)index,
                PortName = port
            }).ToList();
        }
    }

    public class SerialPortUSB_Info
    {
        internal SerialPortUSB_Info(D2XX_DeviceInfo device)
        {
            Device = device;
        }

        internal D2XX_DeviceInfo Device { get; }

        public override string ToString() => Device.Description + " [" + Device.SerialNumber + "]";
    }

    public static class SerialPortUSB
    {
        public static List<SerialPortUSB_Info> listAvailableDevices()
        {
            return D2XX_Driver.listAvailableDevices().Select(device => new SerialPortUSB_Info(device)).ToList();
        }
    }
}
