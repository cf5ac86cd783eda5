// Stand-in for the outside embedded ORB library's command-line link factory: -serial, -tcp [UDP], -usb.
using System;
using System.Collections.Generic;
using System.IO.Ports;
using Selrelix.SOLLALIO.EmbeddedORB.Communication.USB;

namespace Selrelix.SOLLALIO.EmbeddedORB.Communication.Factory.CommandLineOrbCommFactory
{
    public class CmdLineFactory
    {
        internal CmdLineFactory(string[] options, Func<string, int, string, Tuple<ORB_Communication, string>> create)
        {
            Options = options;
            Create = create;
        }

        /// <summary>The switch and its arguments, as -HELP prints them.</summary>
        public string[] Options { get; }

        /// <summary>(first argument, second argument as number, optional third) to the link and its description, or null.</summary>
        internal Func<string, int, string, Tuple<ORB_Communication, string>> Create { get; }
    }

    public class CmdLineOrbCommFactory
    {
        public List<CmdLineFactory> CmdLineFactoryList { get; } = new List<CmdLineFactory>
        {
            new CmdLineFactory(new[] { "-serial", "<PortName>", "<Baudrate>" }, (port, baud, _) =>
                Tuple.Create(ORB_CommunicationFactory.createSerial(port, baud, Parity.None), $"Serial {port} @ {baud} Baud")),
            new CmdLineFactory(new[] { "-tcp", "<IpAddress>", "<Port>", "[UDP]" }, (address, port, udp) =>
                udp.Equals("UDP", StringComparison.OrdinalIgnoreCase)
                    ? Tuple.Create(ORB_CommunicationFactory.createUDP(address, port), $"UDP {address}:{port}")
                    : Tuple.Create(ORB_CommunicationFactory.createTCP(address, port), $"TCP {address}:{port}")),
            new CmdLineFactory(new[] { "-usb", "<DeviceIndex>", "<Baudrate>" }, (index, baud, _) =>
            {
                var devices = SerialPortUSB.listAvailableDevices();
                if (!int.TryParse(index, out var i) || i < 0 || i >= devices.Count)
                    return null;
                return Tuple.Create(ORB_CommunicationFactory.createUSB(devices[i], baud, Parity.None), $"USB #{i} {devices[i]} @ {baud} Baud");
            })
        };

        /// <summary>
        /// Finds the first known switch anywhere in args and creates its link; null when no switch
        /// with valid arguments is found.
        /// </summary>
        public ORB_Communication ParseAndCreateOrbComm(string[] args, ref string connectionInfo)
        {
            foreach (var factory in CmdLineFactoryList)
            {
                var index = Array.IndexOf(args, factory.Options[0]);
                if (index < 0 || index + 2 >= args.Length || !int.TryParse(args[index + 2], out var number))
                    continue;
                var created = factory.Create(args[index + 1], number, index + 3 < args.Length ? args[index + 3] : "");
                if (created == null)
                    return null;
                connectionInfo = created.Item2;
                return created.Item1;
            }
            return null;
        }
    }
}
