// A plain stand-in for the embedded device: serves the ORB requests of FlashLoader on loopback TCP and
// UDP and, when given one, a serial port. Options: --port 4945 --serial <path> --baud 115200
// --address 0x10 --prefix <location prefix> --password <password for device types and id>
using System;
using System.Globalization;
using System.Threading;

namespace DeviceStandIn
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            int port = 4945, baud = 115200;
            string serial = null, prefix = "", password = "service";
            uint address = 0x10;
            for (var i = 0; i + 1 < args.Length; i += 2)
            {
                var value = args[i + 1];
                switch (args[i])
                {
                    case "--port": port = int.Parse(value); break;
                    case "--serial": serial = value; break;
                    case "--baud": baud = int.Parse(value); break;
                    case "--address": address = uint.Parse(value.Replace("0x", ""), NumberStyles.HexNumber); break;
                    case "--prefix": prefix = value; break;
                    case "--password": password = value; break;
                    default:
                        Console.Error.WriteLine("Unknown option " + args[i]);
                        return 2;
                }
            }

            new Device(address, prefix, password).Serve(port, serial, baud);
            Console.WriteLine($"Device stand-in 0x{address:X} (prefix '{prefix}') on 127.0.0.1:{port} TCP+UDP" + (serial != null ? " and " + serial : ""));
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
